/*
 * Holds the user's preferences as a plain property bag that is stored as XML. The constructor
 * fills in the defaults. Save serializes the whole instance to a file. Load reads one back, or
 * falls back to a fresh default instance when the file is missing or unreadable. Failures are
 * written to the error log in the startup folder that the constants here name. Load returns a new
 * object instead of filling the current one, so callers must keep its return value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MinecraftSuperFlatEdit
{
    public class AppSetting
    {
        #region 定数

        /// <summary>
        /// Read once when the type is initialized; ErrorProcessor builds the error log path from
        /// this and APP_ERROR_FILENAME.
        /// </summary>
        public static readonly string APP_PATH = Application.StartupPath;
        public static readonly string APP_SETTING_FILENAME = "MinecraftSuperFlatEdit.dat";
        public static readonly string APP_ERROR_FILENAME = "ApplicationError.txt";

        #endregion

        public AppSetting()
        {
            // ここで設定されてるのデフォ値
            // 基本的に設定を保持するインスタンスなので大体以下の角いプロパティを
            // 定義しています。

            WindowsSize = new Size(850, 550);
            WindowState = FormWindowState.Normal;
            // WindowsSize must already be set because this line reads it. With a 1920x1040 work
            // area the window is centered at (960-425, 520-275) = (535, 245).
            WindowsLocation = new Point(((Screen.PrimaryScreen.WorkingArea.Width / 2) - (WindowsSize.Width / 2)),
                                        ((Screen.PrimaryScreen.WorkingArea.Height / 2) - (WindowsSize.Height / 2)));
            PrefixHide = true;
            ExitDialog = true;
            AutoUpdateMode = AppSetting.UpdateMode.Notice;
            CopySound = true;
            AddPosition = AppSetting.Positon.Bottom;
            ControlBoxShow = false;
            ResultShow = false;

            BiomeFile = "biome.txt";

            Custom_BlockSplitStr = ",";
            Custom_CountSplitStr = "*";
            Custom_FormatStr = "3;{Block};{Biome};{Options}";
        }

        /// <summary>
        /// Properties not set in the constructor start at their CLR defaults: false,
        /// DateTime.MinValue, Var1_7 for ResultFormat and null for AppSettingFileName.
        /// XmlSerializer builds the object through the public parameterless constructor, so any
        /// property absent from the file keeps its constructor default.
        /// </summary>
        public bool LastStateKeep { get; set; }

        public DateTime LastOpenDate { get; set; }

        public UpdateMode AutoUpdateMode { get; set; }

        public Positon AddPosition { get; set; }

        public bool ExitDialog { get; set; }

        public bool PrefixHide { get; set; }

        public bool BlockHightlight { get; set; }

        public MinecraftVar ResultFormat { get; set; }
        public string AppSettingFileName { get; set; }
        public Point WindowsLocation { get; set; }
        public FormWindowState WindowState { get; set; }
        public Size WindowsSize { get; set; }
        public bool CopySound { get; set; }
        public bool IconShow { get; set; }
        public bool ResultShow { get; set; }
        public bool ControlBoxShow { get; set; }
        public string BiomeFile { get; set; }
        public string Custom_CountSplitStr { get; set; }
        public string Custom_BlockSplitStr { get; set; }
        public string Custom_FormatStr { get; set; }
        public bool CustomFormat { get; set; }

        #region 列挙体

        public enum MinecraftVar
        {
            Var1_7,
            Var1_8,
            file,
        }

        public enum Positon
        {
            Top,
            Bottom
        }

        public enum UpdateMode
        {
            Auto,
            Notice,
            None,
        }

        #endregion

        #region メソッド

        public void Save(string fileName)
        {
            try
            {
                // Uses the runtime type, so a derived instance is serialized with its own
                // serializer.
                var xs = new XmlSerializer(this.GetType());
                // FileMode.Create overwrites an existing file. Only InvalidOperationException, the
                // wrapper XmlSerializer throws, is caught, so I/O errors such as a missing folder
                // reach the caller.
                using (var fs = new FileStream(fileName, FileMode.Create))
                    xs.Serialize(fs, this);
            }
            catch (InvalidOperationException ex)
            {
                ErrorProcessor.ErrorWrite(ex, "設定ファイルの保存中にエラーが発生しました。");
                Console.WriteLine("AppSetting Save ERROR : \t" + ex.Message);
            }
        }

        public AppSetting Load(string fileName)
        {
            // A missing file is not treated as an error and nothing is logged.
            if (!File.Exists(fileName))
                return new AppSetting();

            try
            {
                var xs = new XmlSerializer(this.GetType());
                // Any failure, such as a malformed file or a locked file, is logged and replaced
                // by defaults, so callers always get an instance.
                using (var fs = new FileStream(fileName, FileMode.Open))
                    return (AppSetting)xs.Deserialize(fs);
            }
            catch (Exception ex)
            {
                ErrorProcessor.ErrorWrite(ex, "設定の読み込み中にエラーが発生しました。");
                return new AppSetting();
            }
        }

        #endregion
    }
}
