/*
 * Offers every MinecraftVar name with the first one preselected, and returns the chosen name, such
 * as "file", through Result.
 */
using System;
using System.Windows.Forms;

namespace MinecraftSuperFlatEdit
{
    /// <summary>
    /// テキスト形式のブロック情報ファイルのIDバージョンを選ぶダイアログ
    /// </summary>
    public partial class VersionSelectDialog : Form
    {
        public VersionSelectDialog()
        {
            InitializeComponent();
            comboBox1.Items.AddRange(Enum.GetNames(typeof(AppSetting.MinecraftVar)));
            comboBox1.SelectedIndex = 0;
        }

        /// <summary>
        /// 選択されたバージョン名
        /// </summary>
        public string Result
        {
            get { return (string)comboBox1.SelectedItem; }
        }
    }
}
