/*
 * Loads block definitions into a static name-to-value dictionary from "key=value" lines and offers
 * lookups and list-view rows over it. The static constructor copies the embedded Blocks resource
 * into a temporary file and loads it through BlockInfoLoad, the same path a user-chosen file
 * takes. Each load replaces the dictionary and raises BlockInfoChange on success or BlockLoadError
 * on failure, with the dictionary as sender. GetName, GetId, GetBlockInfo and getListViewItems all
 * read that one dictionary, so they see whatever the latest load left there.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using MinecraftSuperFlatEdit.Properties;

namespace MinecraftSuperFlatEdit.Minecraft
{
    public static class Blocks
    {
        /// <summary>ブロック情報の読み込み成功時に実行されます。</summary>
        public static event EventHandler BlockInfoChange;
        /// <summary>ブロックデータファイルの読み込みでエラー発生時に実行されます</summary>
        public static event EventHandler<LoadError> BlockLoadError;

        /// <summary>ブロックデータ</summary>
        private static Dictionary<string, string> BlockData;

        // コンストラクタ
        static Blocks()
        {
            // 一時ファイルパスを取得する 
            string tmpFilePath = Path.GetTempFileName();
            // BOM付きUTF-8で書くので、Encoding.Default で読む側も BOM から UTF-8 と判別する
            using (StreamWriter sw = new StreamWriter(tmpFilePath, true, Encoding.UTF8))
            {
                // This header starts with "//", so the loader skips it as a comment line.
                sw.WriteLine("//tempファイル 削除OK");
                sw.WriteLine(MinecraftSuperFlatEdit.Properties.Resources.Blocks);
            }
            // Subscribing to either event runs this constructor before the handler is added, so
            // this first load raises its events with no handlers attached.
            BlockInfoLoad(tmpFilePath);
            File.Delete(tmpFilePath);   // 用がないので削除
        }

        /// <summary>ブロック情報を読み込みます。</summary>
        public static bool BlockInfoLoad(string fileName)
        {
            // 辞書をリフレッシュする
            BlockData = new Dictionary<string, string>();
            BlockData.Clear();

            try
            {
                // A name not found as given is retried relative to the application's startup
                // folder.
                if (!File.Exists(fileName))
                    fileName = Path.Combine(Application.StartupPath, fileName);
                if (!File.Exists(fileName))
                    throw new ApplicationException("ファイルが存在しません");

                StreamReader sr = new StreamReader(fileName, Encoding.Default);
                try
                {
                    FileInfo obj = new FileInfo(fileName);
                    long fsize   = obj.Length;
                    // The limit is 128 KB, which is 131072 bytes. A file of exactly 131072 bytes
                    // is still accepted.
                    if (fsize > 131072L)   // ブロックファイルの最大サイズは128KB
                        throw new FileLoadException("ファイルサイズが許容値128KBを超えています。");

                    while (sr.Peek() >= 0)
                    {
                        // 文字列を１行読み込む
                        string currentLine = sr.ReadLine();
                        currentLine = currentLine.Trim();
                        // Only non-comment lines containing "=" become entries, so blank lines are
                        // skipped too.
                        if (!currentLine.StartsWith("//") && currentLine.IndexOf("=") != -1)
                        {
                            // "stone=minecraft:stone" gives key "stone" and value
                            // "minecraft:stone"; for "a=b=c" only "b" is kept. A repeated key
                            // makes Add throw, which ends the load as failed with the entries read
                            // so far left in place.
                            BlockData.Add(currentLine.Split('=')[0], currentLine.Split('=')[1]);
                        }
                    }
                }
                finally
                {
                    if (sr != null)
                        sr.Dispose();
                }
            }
            catch (Exception e)
            {
                System.Media.SystemSounds.Exclamation.Play();
                if (BlockLoadError != null)
                {
                    // The reported file name may be the startup-folder path built above rather
                    // than the name passed in.
                    BlockLoadError(GetAllBlock(), new LoadError(e.Message, fileName));
                }
                return false;
            }


            // ブロック情報が０件だった場合
            if (BlockData.Count <= 0)
            {
                if (BlockLoadError != null)
                    BlockLoadError(GetAllBlock(), new LoadError("ファイルにブロック情報がありません。", fileName));

                return false;
            }
            else
            {
                // 正常処理
                if (BlockInfoChange != null)
                {
                    BlockInfoChange(GetAllBlock(), null);
                }
                return true;
            }
        }


        /// <summary>Dictionaryから検索する</summary>
        public static string GetName(string s)
        {
            // This is a reverse lookup from value to key by linear scan. The first match in
            // enumeration order wins, and "undefined" comes back when nothing matches.
            foreach (KeyValuePair<string, string> v in BlockData)
            {
                if (v.Value == s)
                    return v.Key;
            }
            return "undefined";
        }


        /// <summary>Dictionaryから検索する</summary>
        public static string GetId(string s)
        {
            // This is a key lookup done by scanning, returning "undefined" for a missing key.
            foreach (KeyValuePair<string, string> v in BlockData)
            {
                if (v.Key == s)
                    return v.Value;
            }
            return "undefined";
        }


        /// <summary>檻の中から特定のもののkey, valueを返す</summary>
        public static KeyValuePair<string, string> GetBlockInfo(string s)
        {
            int i = 0;

            // Numeric input such as "1", or "35:4" below, is treated as a value: it becomes the
            // pair's key, and the pair's value is the dictionary key that maps to it.
            if (int.TryParse(s, out i))
                return new KeyValuePair<string, string>(s, GetName(s));

            if (s.IndexOf(':') != -1)
            {
                string[] id = s.Split(':');
                int a = 0, b = 0;

                // With three or more parts, as in "35:4:1", only the first two are checked.
                if (int.TryParse(id[0], out a) && int.TryParse(id[1], out b))
                    return new KeyValuePair<string, string>(s, GetName(s));
            }

            // Any other text is taken as a dictionary key and paired with its value.
            return new KeyValuePair<string, string>(GetId(s), s);
        }


        public static Dictionary<string, string> GetAllBlock()
        {
            return BlockData;
        }


        public static ListViewItem[] getListViewItems()
        {
            return getListViewItems(false);
        }


        /// <summary>
        /// Rows follow dictionary enumeration order. The main text is the key cut to 255
        /// characters, and the tooltip shows the full key and value.
        /// </summary>
        public static ListViewItem[] getListViewItems(bool NoPrefixs)
        {
            // ブロック情報が無かった場合は例外
            if (BlockData.Count <= 0)
                throw new ApplicationException("ブロック情報が読み込まれていないため、リストビューを更新できません。");

            // 結果
            List<ListViewItem> result = new List<ListViewItem>();

            foreach (KeyValuePair<string, string> v in BlockData)
            {
                // 任意の文字数を超える場合は整形
                string key  = (v.Key.Length <= 255) ? v.Key : v.Key.Substring(0, 255);

                ListViewItem obj = new ListViewItem(key);
                // When NoPrefixs is true, every "minecraft:" occurrence is removed from the
                // displayed value.
                obj.SubItems.Add((!NoPrefixs) ? v.Value : v.Value.Replace("minecraft:", ""));
                obj.ToolTipText  = v.Key + " (" + v.Value + ")";
                result.Add(obj);
            }
            return result.ToArray();
        }
    }


    /// <summary>
    /// Carries the failure message and the file path that a failed load reports through
    /// BlockLoadError.
    /// </summary>
    public class LoadError : EventArgs
    {
        public LoadError()
        {
        }

        public LoadError(string message, string filename)
        {
            ErrorMessage = message;
            FileName = filename;
        }

        public string ErrorMessage { get; set; }

        public string FileName { get; set; }
    }
}
