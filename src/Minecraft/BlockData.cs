/*
 * Holds the block catalogue and layer settings used to build preset strings. BlockInfo keeps one
 * shared static Blocks list. Load fills it from either a name=ID text file or an XML file, reports
 * success through BlockInfoChange and reports failure through BlockLoadError. Other code reads the
 * list through GetAllBlock, GetBlockInstance and GetListviewItems. ToMinecraftFormat turns a layer
 * list plus a MinecraftOption into semicolon-separated preset text. BlockInfoSave writes a layer
 * list and its options to a binary file and reads them back, accepting only a fixed set of types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace MinecraftSuperFlatEdit.Minecraft
{
    /// <summary>
    /// ブロック情報を表す
    /// </summary>
    [Serializable]
    public class Block
    {
        /// <summary>
        /// A new block starts visible, with an empty version-to-ID dictionary, so a fresh instance
        /// can be filled through Ids.Add without further setup.
        /// </summary>
        public Block()
        {
            Ids = new Dictionary<string, string>();
            isShow = true;
        }

        /// <summary>
        /// 表示の有無
        /// </summary>
        public bool isShow { get; set; }
        /// <summary>
        /// ブロック名を取得または設定します
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 個数を取得または設定します
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 対応ブロック値辞書を取得または設定します
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Ids { get; set; }
        public int AddId { get; set; }
        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the same Ids dictionary, so adding or
        /// changing an ID on the clone also changes it on the original, while Name, Count and
        /// isShow are independent values.
        /// </summary>
        public Block Clone()
        {
            return (Block)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// ブロック情報コレクションを保持する静的クラス
    /// </summary>
    public static class BlockInfo
    {
        /// <summary>
        /// Both events are static and raised with a null sender. BlockInfoChange is raised after a
        /// successful load or a call to Change, and its event data is also null.
        /// </summary>
        public static event EventHandler BlockInfoChange;
        /// <summary>
        /// Carries the message and path of a failed load; each Load call raises it at most once.
        /// </summary>
        public static event EventHandler<LoadError> BlockLoadError;

        /// <summary>
        /// ブロックアイテムを取得または設定します
        /// </summary>
        public static BlockList Blocks { get; set; }

        /// <summary>
        /// ブロック情報ファイルを読み込む
        /// </summary>
        /// <param name="path">ファイルへのパス</param>
        /// <returns>成否</returns>
        public static bool Load(string path)
        {
            // Any path ending in xml (case-sensitive) goes to LoadXml. If that fails, the error
            // event gets a generic message and the text-format parsing below is not attempted.
            if (path.EndsWith("xml")) {
                if (LoadXml(path))
                    return true;
                if (BlockLoadError != null)
                {
                    BlockLoadError(null, new LoadError("ブロック情報を読み込めません。", path));
                }
                return false;
            }
            // コレクションクリア
            Blocks = new BlockList();
            // Blocks is replaced before anything is read, so after any failure or cancel below,
            // the shared list is empty or holds only the lines read so far.
            Blocks.Clear();
            try
            {
                // ファイル確認
                if (!File.Exists(path))
                {
                    // A name not found relative to the working directory is retried under the
                    // application's startup folder.
                    path = Path.Combine(Application.StartupPath, path);
                }
                if (!File.Exists(path))
                    throw new System.ApplicationException("ファイルが存在しません");

                // ストリームリーダー
                using (StreamReader sr = new StreamReader(path, Encoding.Default))
                {
                    // 読み込んだ情報が過大な場合例外を投げる
                    FileInfo fi = new FileInfo(path);
                    // 256 * 1024 = 262144 bytes. A larger file throws before any line is read, and
                    // the catch below reports that message.
                    if (fi.Length > 256 * 1024)
                    {
                        throw new FileLoadException("ファイルサイズが許容値256KBを超えています。");
                    }

                    // バージョンを取得
                    string ver;
                    // Text files carry no version, so the user picks one and every ID read from
                    // this file is stored under that key. Cancelling returns false without raising
                    // an error event, leaving Blocks empty.
                    VersionSelectDialog vs = new VersionSelectDialog();
                    if (vs.ShowDialog() == DialogResult.OK)
                        ver = vs.Result;
                    else
                        return false;

                    // ファイルを一行ずつ読む
                    while (sr.Peek() >= 0)
                    {
                        // 1列を読み込む
                        string line = sr.ReadLine();
                        // Trimming means indented comment lines are still skipped by the // check
                        // below.
                        line = line.Trim();

                        // インスタンス化
                        if (!line.StartsWith("//") && line.IndexOf("=") != -1)
                        {
                            // Block クラスを作る
                            Block info = new Block()
                            {
                                Name = line.Split('=')[0],
                            };
                            // Only the text before the first '=' becomes the name, and only the
                            // text between the first and second '=' becomes the ID. The parts
                            // themselves are not trimmed, so "stone = 1" gives the name "stone "
                            // and the ID " 1".
                            info.Ids.Add(ver, line.Split('=')[1]);
                            Blocks.Add(info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception above, including a missing file or the size limit, plays the
                // warning sound and is reported with its own message.
                System.Media.SystemSounds.Exclamation.Play();
                if (BlockLoadError != null)
                {
                    BlockLoadError(null, new LoadError(ex.Message, path));
                }
                return false;
            }
            // A readable file with no name=value lines still counts as a failure.
            if (Blocks.Count <= 0)
            {
                if (BlockLoadError != null)
                {
                    BlockLoadError(null, new LoadError("ファイルにブロック情報がありません。", path));
                }
                return false;
            }
            if (BlockInfoChange != null)
            {
                // ブロック情報変更通知
                BlockInfoChange(null, null);
            }
            return true;
        }

        public static bool LoadXml(string path)
        {
            // Only the given path is checked here, without the startup-folder fallback used for
            // text files. This check and a parse failure both return false and leave Blocks as it
            // was.
            if (!File.Exists(path))
                return false;

            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            try
            {
                doc.Load(path);
            }
            catch (Exception)
            {
                return false;
            }

            // The indexer returns the first child element of the document element with this exact
            // name, so the entries sit one level below the root.
            var root = doc.DocumentElement["MinecrftBlocks"];
            if (root == null)
                return false;

            // The shared list is replaced only once the expected section has been found.
            Blocks = new BlockList();
            Blocks.Clear();

            // Each entry is expected to contain a Name element with a Value child and an Id
            // element; these indexers return null when an element is absent.
            foreach (XmlElement node in root) {
                Block item = new Block();
                item.Name = node["Name"]["Value"].InnerText;
                foreach (XmlElement nodeId in node["Id"]) {
                    var nodeVer = nodeId.GetAttribute("Ver");
                    // If an entry lists the same Ver twice, the first value is kept and later ones
                    // are ignored, so Dictionary.Add never sees a duplicate key.
                    if (!item.Ids.ContainsKey(nodeVer)) {
                        item.Ids.Add(nodeVer, nodeId.InnerText);
                    }
                }
                Blocks.Add(item);
            }

            if (BlockInfoChange != null) {
                // ブロック情報変更通知
                BlockInfoChange(null, null);
            }
            return true ;

        }

        /// <summary>
        /// レイヤーとオプションからスーパーフラットのプリセット文字列を生成
        /// </summary>
        /// <param name="blocks">レイヤー (先頭が一番下)</param>
        /// <param name="option">オプション</param>
        /// <param name="IDVer">対応バージョン</param>
        /// <returns>プリセット文字列</returns>
        public static string ToMinecraftFormat(BlockList blocks,MinecraftOption option, string IDVer) {
            // Invariant culture keeps '.' as the decimal point in formatted doubles, so the
            // default mineshaft chance is written as chance=0.01 in any locale.
            var inv = System.Globalization.CultureInfo.InvariantCulture;

            // 表示されていてIDのあるブロックのみ
            List<string> layers = new List<string>();
            foreach (Block i in blocks) {
                // Layers follow list order, skipping hidden blocks and blocks with no ID for the
                // requested version.
                if (i.isShow && i.Ids.ContainsKey(IDVer)) {
                    // A count above 1 is written as count*ID, so Count 3 with ID "2" gives "3*2".
                    // Counts of 1 or less emit the bare ID, so every shown block with an ID adds
                    // one entry.
                    layers.Add(i.Count > 1 ? i.Count + "*" + i.Ids[IDVer] : i.Ids[IDVer]);
                }
            }

            // 構造物
            List<string> structures = new List<string>();
            // Each enabled option appends one entry in this fixed order. Entries are comma-joined,
            // and the parameters inside an entry are space-separated.
            if (option.OptionVillage)
                structures.Add(string.Format(inv, "village(size={0} distance={1})", option.OptionVillageSize, option.OptionVillageDistance));
            if (option.OptionMineshaft)
                structures.Add(string.Format(inv, "mineshaft(chance={0})", option.OptionMineshaftChance));
            if (option.OptionStronghold)
                structures.Add(string.Format(inv, "stronghold(distance={0} count={1} spread={2})", option.OptionStrongholdDistance, option.OptionStrongholdCount, option.OptionStrongholdSpread));
            if (option.OptionBiome_1)
                structures.Add(string.Format(inv, "biome_1(distance={0})", option.OptionBiome_1Distance));
            if (option.OptionDungeon)
                structures.Add("dungeon");
            if (option.OptionDecoration)
                structures.Add("decoration");
            if (option.OptionLake)
                structures.Add("lake");
            if (option.OptionLava_Lake)
                structures.Add("lava_lake");
            if (option.OptionOceanmonument)
                structures.Add(string.Format(inv, "oceanmonument(spacing={0} separation={1})", option.OptionOceanmonumentSpacing, option.OptionOceanmonumentSeparation));

            // The result is version;layers;biome;structures. With default options and two shown
            // blocks, ID "7" with Count 1 and ID "3" with Count 2, this traces to "3;7,2*3;1;".
            // The last part is empty because every structure flag starts false.
            return string.Format(inv, "{0};{1};{2};{3}", option.OptionVersion, string.Join(",", layers), option.OptionBiome, string.Join(",", structures));
        }

        /// <summary>
        /// ブロック情報からListViewを生成
        /// </summary>
        /// <param name="from">元になるブロック一覧</param>
        /// <param name="IDVer">対応バージョン</param>
        /// <param name="show">表示する項目</param>
        /// <returns></returns>
        public static ListViewItem[] GetListviewItems(BlockList from, string IDVer, ShowType show = ShowType.All)
        {
            // A null source yields null rather than an empty array, so callers must check the
            // result.
            if (from == null)
                return null;

            // グループ化
            from.Grouping();

            // 変換
            Block[] blocks = from.ToArray();
            List<ListViewItem> l = new List<ListViewItem>();

            // Blocksを Listviewに追加していく
            foreach (Block i in blocks)
            {
                // フィルター
                if ((show == ShowType.ChecksItem) && !i.isShow)
                    continue;

                // The filters compare show for equality, not by flag bits. ChecksItem (1) drops
                // unchecked blocks and ActiveItem (2) drops blocks with Count below 1, while
                // MainSubToggle (3), although it equals 1|2, applies neither filter and lists
                // every block.
                if ((show == ShowType.ActiveItem) && (i.Count < 1))
                    continue;

                // ListViewitemの作成
                ListViewItem item = new ListViewItem();

                // 表示フラグ
                if ((show & ShowType.MainSubToggle) == ShowType.MainSubToggle)
                {
                    // ブロックIDの追加
                    if (i.Ids.ContainsKey(IDVer))
                    {
                        // This branch runs only when both low bits are set, in practice show == 3.
                        // The row then reads Count, ID, Name, because Text is always the first
                        // column and the sub-items added here follow it, whenever Text is
                        // assigned.
                        item.SubItems.Add(i.Ids[IDVer]);
                    }
                    else
                    {
                        // Blocks lacking an ID for this version still get a row, marked with this
                        // placeholder.
                        item.SubItems.Add("[Unknown]");
                    }
                    // 個数とブロック名の追加
                    item.Text = i.Count.ToString();
                    item.SubItems.Add(i.Name);
                }
                else
                {
                    // ブロック名の追加
                    item.Text = i.Name;

                    // ブロックIDの追加
                    if (i.Ids.ContainsKey(IDVer))
                    {
                        // Outside the toggle mode the row reads Name, ID.
                        item.SubItems.Add(i.Ids[IDVer]);
                    }
                    else
                    {
                        item.SubItems.Add("[Unknown]");
                    }
                }

                // ブロック名 (ブロックID) ツールチップテキスト
                if (i.Ids.ContainsKey(IDVer))
                {
                    // A block named "stone" with ID "1" under version "v" gives "stone (1) (v)".
                    // Blocks without an ID for the version get no tooltip.
                    item.ToolTipText = i.Name + " (" + i.Ids[IDVer] + ") (" + IDVer + ")";
                }

                // ブロックのインスタンスをタグに収納
                item.Tag = i;

                // 表示フラグ
                item.Checked = i.isShow;

                // Add
                l.Add(item);
            }

            return l.ToArray();
        }

        /// <summary>
        /// 全てのブロックを列挙します
        /// </summary>
        /// <returns>ブロック配列</returns>
        public static Block[] GetAllBlock()
        {
            return Blocks.ToArray();
        }

        /// <summary>
        /// 指定のブロック名からインスタンスを取得する
        /// </summary>
        /// <param name="BlockName">ブロック名</param>
        /// <param name="IDVer">対応バージョン</param>
        /// <returns>ブロックのインスタンス</returns>
        public static Block GetBlockInstance(string BlockName, string IDVer)
        {
            // Returns the first block in list order that matches on its trimmed name, or on an
            // exact ID under the given version. A search string equal to one block's name and
            // another block's ID returns whichever comes first. Null means no match.
            foreach (Block i in Blocks.ToArray())
            {
                if (i.Name.Trim() == BlockName.Trim())
                {
                    return i;
                }
                else if (i.Ids.ContainsKey(IDVer) && i.Ids[IDVer] == BlockName)
                {
                    return i;
                }
            }
            return null;
        }

        /// <summary>
        /// ブロック情報の変更イベントを外部的に発生させる。
        /// </summary>
        public static void Change()
        {
            // Lets callers that edit Blocks directly announce the change the same way a successful
            // load does.
            if (BlockInfoChange != null)
            {
                // ブロック情報変更通知
                BlockInfoChange(null, null);
            }
        }

        /// <summary>
        /// エラー通知用クラス
        /// </summary>
        public class LoadError : EventArgs
        {
            public LoadError() { }
            public LoadError(string message, string filename)
            {
                ErrorMessage = message ;
                FileName = filename ;
            }

            public string ErrorMessage { get; set; }
            public string FileName { get; set; }
        }
    }

    /// <summary>
    /// Bundles a layer list with its options so both can be written to and restored from one binary
    /// file.
    /// </summary>
    [Serializable]
    public class BlockInfoSave
    {
        /// <summary>
        /// 簡単なバイナリシリアライザ
        /// </summary>
        /// <param name="blocks"></param>
        public BlockInfoSave(BlockList blocks, MinecraftOption option)
        {
            // The instance keeps references to the passed list and options, so later edits to
            // those objects are what Save writes.
            Blocks = blocks;
            Option = option;
        }

        public BlockInfoSave()
        {
            // A default instance has an empty layer list and options at their constructor
            // defaults.
            Blocks = new BlockList();
            Option = new MinecraftOption();
        }


        /// <summary>
        /// ブロックリスト分け
        /// </summary>
        public BlockList Blocks { get; set; }
        
        /// <summary>
        /// オプション
        /// </summary>
        public MinecraftOption Option { get; set; }

        /// <summary>
        /// 指定のパスに保存
        /// </summary>
        /// <param name="path"></param>
        public void Save(string path)
        {
            // 適当に保存
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
            = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // FileMode.Create overwrites an existing file, and the whole object, both properties
            // included, is written.
            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create))
            {
                formatter.Serialize(fs, this);
            }
        }

        /// <summary>
        /// 指定のパスから復帰
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            BlockInfoSave TmpSaveClass;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter
            = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // The binder limits which types the stream may name; any other type aborts
            // deserialization with an exception.
            formatter.Binder = new LayerBinder();
            using (System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open))
            {
                TmpSaveClass = (BlockInfoSave)formatter.Deserialize(fs);
            }

            // The properties are assigned only after deserialization succeeds, so a failed read
            // leaves this instance's Blocks and Option unchanged.
            Option = TmpSaveClass.Option;
            Blocks = TmpSaveClass.Blocks;
        }

        /// <summary>
        /// レイヤーファイルに保存される型のみ復帰を許可する
        /// </summary>
        private class LayerBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Dictionary&lt;string,string&gt; serializes its entries as KeyValuePair items
            /// together with its comparer, so those types are needed to restore Block.Ids.
            /// </summary>
            static readonly Type[] allowed = {
                typeof(BlockInfoSave), typeof(BlockList), typeof(Block), typeof(MinecraftOption),
                typeof(Dictionary<string, string>), typeof(KeyValuePair<string, string>), EqualityComparer<string>.Default.GetType(),
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // A name that cannot be resolved makes Type.GetType return null, which is not in
                // the list and is rejected as well.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (Array.IndexOf(allowed, type) < 0)
                    throw new System.Runtime.Serialization.SerializationException("レイヤーファイルに不明な型があります: " + typeName);
                return type;
            }
        }
    }

    /// <summary>
    /// Settings for the non-layer parts of the preset; ToMinecraftFormat reads every property here
    /// except SplitChar.
    /// </summary>
    [Serializable]
    public class MinecraftOption
    {
        /// <summary>
        /// The defaults give a preset header of version 3 and biome 1 with every structure off.
        /// Distances and counts reach the output only once their flag is on. Flags not set here
        /// (dungeon, decoration, the lakes, biome_1) start as false.
        /// </summary>
        public MinecraftOption()
        {
            //基本のオプション
            OptionVersion = 3;
            OptionBiome = 1;
            // SByte holds -128 to 127, so the village distance cannot be set above 127.
            OptionVillageDistance = 32;
            OptionStrongholdCount = 3;
            OptionMineshaftChance = 0.01;
            OptionVillageSize = 1.0;
            OptionMineshaft = false;
            OptionVillage = false;
            OptionStronghold = false;
            OptionOceanmonument = false;

            //追加されたオプション
            OptionStrongholdDistance = 32;
            OptionStrongholdSpread = 3;
            OptionBiome_1Distance = 32;

            //追加されたオプションのオプション
            OptionOceanmonumentSeparation = 5;
            // Written as spacing= and separation= inside the ocean monument entry, with defaults
            // of 32 and 5.
            OptionOceanmonumentSpacing = 32;
        }

        /// <summary>
        /// Minecraftのバージョン
        /// </summary>
        public SByte OptionVersion { get; set; }

        /// <summary>
        /// バイオーム
        /// </summary>
        public Int16 OptionBiome { get; set; }

        //[Minecraft 1.9 ~]
        /// <summary>
        /// 村が生成されるかどうか
        /// </summary>
        public Boolean OptionVillage { get; set; }

        //[Minecraft 1.9 ~]
        /// <summary>
        /// 村のサイズ
        /// </summary>
        public double OptionVillageSize { get; set; }

        //[Minecraft 1.9 ~]
        /// <summary>
        /// 村同士の最低距離
        /// </summary>
        public SByte OptionVillageDistance { get; set; }

        //[Minecraft 1.9 ~]
        /// <summary>
        /// Minecraftの抗坑道が生成されるかどうか
        /// </summary>
        public Boolean OptionMineshaft { get; set; }

        /// <summary>
        /// Minecraftの抗坑道のチャンスの最大値
        /// </summary>
        public double OptionMineshaftChance { get; set; }

        /// <summary>
        /// 要塞が生成されるかどうか
        /// </summary>
        public Boolean OptionStronghold { get; set; }

        /// <summary>
        /// 要塞の生成個数
        /// </summary>
        public Int32 OptionStrongholdCount { get; set; }

        /// <summary>
        /// Written as distance= in the stronghold entry when OptionStronghold is on; the default is
        /// 32.
        /// </summary>
        public Int32 OptionStrongholdDistance { get; set; }

        /// <summary>
        /// Written as spread= in the stronghold entry; the default is 3.
        /// </summary>
        public Int32 OptionStrongholdSpread { get; set; }

        /// <summary>
        /// 海底神殿が生成されるかどうか
        /// </summary>
        public Boolean OptionBiome_1 { get; set; }

        /// <summary>
        /// 海底神殿 - 海底都市同士の最低距離
        /// </summary>
        public Int32 OptionBiome_1Distance { get; set; }

        //[Minecraft 1.9 ~]
        public Boolean OptionDungeon { get; set; }

        /// <summary>
        /// These three flags add bare entries (decoration, lake, lava_lake) with no parameters.
        /// </summary>
        public Boolean OptionDecoration { get; set; }
        public Boolean OptionLake { get; set; }
        public Boolean OptionLava_Lake { get; set; }

        /// <summary>
        /// 海底都市が生成されるかどうか
        /// </summary>
        public Boolean OptionOceanmonument { get; set; }

        /// <summary>
        /// 海底神殿の海底都市の最大距離, (見でMin値15)
        /// </summary>
        public Int32 OptionOceanmonumentSpacing { get; set; }

        /// <summary>
        /// Minecraftの次の海底神殿の海底都市までの最低距離
        /// </summary>
        public Int32 OptionOceanmonumentSeparation { get; set; }

        public char SplitChar { get; set; }
    }
}
