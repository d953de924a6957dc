/*
 * Drives the editor window. The palette on the left lists every block BlockInfo knows, and the
 * middle list holds the chosen layers. The right side edits the MinecraftOption that, with the
 * layers, becomes the preset string in the bottom text box. Settings are read in Load and written
 * back in FormClosing, and the BlockInfo events are subscribed for that same span. Most edits go
 * through UpdateView, which rebuilds the layer list and then calls UpdateResult. The checkbox,
 * biome and property grid handlers call UpdateResult alone, because the rows themselves do not
 * change.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MinecraftSuperFlatEdit.Minecraft;

namespace MinecraftSuperFlatEdit
{
    public partial class MainForm : Form
    {
        const string LAYER_FILTER = "レイヤー (*.bin)|*.bin|すべてのファイル (*.*)|*.*";

        /// <summary>
        /// 設定
        /// </summary>
        AppSetting setting = new AppSetting();

        /// <summary>
        /// レイヤー (先頭が一番下)
        /// </summary>
        BlockList layers = new BlockList();

        /// <summary>
        /// 構造物などのオプション
        /// </summary>
        MinecraftOption option = new MinecraftOption();

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定ファイルのパス
        /// </summary>
        private static string SettingPath
        {
            get { return Path.Combine(AppSetting.APP_PATH, AppSetting.APP_SETTING_FILENAME); }
        }

        /// <summary>
        /// 一覧と結果に使うIDのバージョン
        /// </summary>
        private string IDVer
        {
            // Name of the ResultFormat enum member, such as "Var1_7" or "Var1_8", which BlockInfo
            // uses as the key when choosing which ID to show or output.
            get { return setting.ResultFormat.ToString(); }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // 設定の読み込み
            setting = setting.Load(SettingPath);
            // Size and location are applied before WindowState, so a window restored as maximized
            // still has its normal bounds to return to.
            Size = setting.WindowsSize;
            Location = setting.WindowsLocation;
            WindowState = setting.WindowState;

            foreach (AppSetting.MinecraftVar v in Enum.GetValues(typeof(AppSetting.MinecraftVar)))
                versionComboBox.Items.Add(v);
            // Setting SelectedItem raises versionComboBox_SelectedIndexChanged, which writes
            // ResultFormat back and calls BlockInfo.Change before the BlockInfo handlers below are
            // attached.
            versionComboBox.SelectedItem = setting.ResultFormat;

            // バイオーム
            biome.Load(setting.BiomeFile);
            biomeComboBox.Items.AddRange(biome.getBiomes().ToArray());
            // Matches the option's biome number against the loaded items; selecting one raises
            // biomeComboBox_SelectedIndexChanged, which writes the same number back and refreshes
            // the result.
            SelectBiome();
            propertyGrid1.SelectedObject = option;

            // アイコン
            if (setting.IconShow && BlockImage.Load(Path.Combine(AppSetting.APP_PATH, "BlockImage.png"),
                                                    Path.Combine(AppSetting.APP_PATH, "BlockImage.txt")))
                paletteListView.SmallImageList = imageList1;

            // ブロック情報
            BlockInfo.BlockInfoChange += BlockInfo_BlockInfoChange;
            // Both handlers are attached before the Load call so that events raised by this first
            // load reach the form and fill the palette.
            BlockInfo.BlockLoadError += BlockInfo_BlockLoadError;
            BlockInfo.Load(Path.Combine(AppSetting.APP_PATH, "Blocks.xml"));
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With ExitDialog off the form closes without asking; answering No cancels the close
            // and also skips saving the settings.
            if (setting.ExitDialog
                && MessageBox.Show(this, "終了しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // ウィンドウの状態を保存 (最小化は保存しない)
            setting.WindowState = (WindowState == FormWindowState.Minimized) ? FormWindowState.Normal : WindowState;
            // While maximized or minimized, Bounds reflects that state, so RestoreBounds supplies
            // the normal-window rectangle that gets stored.
            Rectangle bounds = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;
            setting.WindowsLocation = bounds.Location;
            setting.WindowsSize = bounds.Size;
            setting.Save(SettingPath);

            // BlockInfo is static, so its events would keep a reference to this form after it
            // closes unless the handlers are removed.
            BlockInfo.BlockInfoChange -= BlockInfo_BlockInfoChange;
            BlockInfo.BlockLoadError -= BlockInfo_BlockLoadError;
        }

        /// <summary>
        /// ブロック情報が変わったらブロック一覧を作り直す
        /// </summary>
        private void BlockInfo_BlockInfoChange(object sender, EventArgs e)
        {
            paletteListView.BeginUpdate();
            paletteListView.Items.Clear();
            imageList1.Images.Clear();
            foreach (ListViewItem item in BlockInfo.GetListviewItems(BlockInfo.Blocks, IDVer))
            {
                // With PrefixHide set, an ID such as "minecraft:stone" is shown as "stone"; IDs
                // without the prefix are left unchanged.
                if (setting.PrefixHide)
                    item.SubItems[1].Text = item.SubItems[1].Text.Replace("minecraft:", "");
                // SmallImageList is set in Load only when icons are enabled and BlockImage loaded,
                // so images are added only in that case, keyed by the block name.
                if (paletteListView.SmallImageList != null)
                {
                    imageList1.Images.Add(item.Text, BlockImage.GetImage(item.Text));
                    item.ImageKey = item.Text;
                }
                paletteListView.Items.Add(item);
            }
            paletteListView.EndUpdate();
            // The layer list shows IDs in the same version, so it is rebuilt as well.
            UpdateView();
        }

        private void BlockInfo_BlockLoadError(object sender, BlockInfo.LoadError e)
        {
            MessageBox.Show(this, e.ErrorMessage + "\r\n" + e.FileName, "ブロック情報の読み込みエラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// レイヤー一覧と結果を更新
        /// </summary>
        private void UpdateView()
        {
            layerListView.BeginUpdate();
            layerListView.Items.Clear();
            layerListView.Items.AddRange(BlockInfo.GetListviewItems(layers, IDVer, ShowType.MainSubToggle));
            layerListView.EndUpdate();
            UpdateResult();
        }

        /// <summary>
        /// 結果の文字列を更新
        /// </summary>
        private void UpdateResult()
        {
            resultTextBox.Text = BlockInfo.ToMinecraftFormat(layers, option, IDVer);
        }

        /// <summary>
        /// オプションのバイオームをコンボボックスで選択
        /// </summary>
        private void SelectBiome()
        {
            // Compares as strings, e.g. an item Id "1" against OptionBiome 1; if nothing matches,
            // the current selection stays as it was.
            foreach (biome.item i in biomeComboBox.Items)
            {
                if (i.Id == option.OptionBiome.ToString())
                    biomeComboBox.SelectedItem = i;
            }
        }

        //追加
        private void addButton_Click(object sender, EventArgs e)
        {
            Block block;
            // Typed text takes precedence over the palette selection; the text box is cleared only
            // after a block was found.
            if (!string.IsNullOrEmpty(blockTextBox.InputText))
            {
                // 入力されたブロック名またはID
                block = BlockInfo.GetBlockInstance(blockTextBox.InputText, IDVer);
                if (block == null)
                {
                    MessageBox.Show(this, "ブロック「" + blockTextBox.InputText + "」が見つかりません。", "追加",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                blockTextBox.InputText = "";
            }
            else if (paletteListView.SelectedItems.Count > 0)
                block = (Block)paletteListView.SelectedItems[0].Tag;
            else
                return;

            // Lookups and palette tags hand out shared Block instances, so the count goes on a
            // copy; otherwise every layer of that block would share one Count and isShow. The
            // numeric control limits Count to 1..256.
            block = block.Clone();
            block.Count = (int)countNumericUpDown.Value;
            // Top inserts at index 0 of layers; any other position appends at the end.
            if (setting.AddPosition == AppSetting.Positon.Top)
                layers.Insert(0, block);
            else
                layers.Add(block);
            UpdateView();
        }

        //削除
        private void removeButton_Click(object sender, EventArgs e)
        {
            // Each row's Tag is the Block held in layers, so removing it takes that layer out of
            // the list.
            foreach (ListViewItem item in layerListView.SelectedItems)
                layers.Remove((Block)item.Tag);
            UpdateView();
        }

        private void layerListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ((Block)e.Item.Tag).isShow = e.Item.Checked;
            UpdateResult();
        }

        private void biomeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The biome item Id is parsed as a 16-bit number, e.g. "1" becomes 1.
            option.OptionBiome = Int16.Parse(((biome.item)biomeComboBox.SelectedItem).Id);
            UpdateResult();
        }

        private void versionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            setting.ResultFormat = (AppSetting.MinecraftVar)versionComboBox.SelectedItem;
            // ResultFormat changes what IDVer returns; refreshing the palette and layers is left
            // to BlockInfo.Change rather than done here.
            BlockInfo.Change();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The biome may have been edited in the grid, so the combo box is brought back in line
            // with it.
            SelectBiome();
            UpdateResult();
        }

        //コピー
        private void copyButton_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(resultTextBox.Text);
            if (setting.CopySound)
                System.Media.SystemSounds.Asterisk.Play();
        }

        //ブロック情報を開く
        private void openBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "ブロック情報 (*.xml;*.txt)|*.xml;*.txt|すべてのファイル (*.*)|*.*";
                // BlockInfo.Load decides between XML and text table; failures are reported through
                // BlockLoadError.
                if (ofd.ShowDialog(this) == DialogResult.OK)
                    BlockInfo.Load(ofd.FileName);
            }
        }

        //レイヤーを開く
        private void openLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = LAYER_FILTER;
                if (ofd.ShowDialog(this) != DialogResult.OK)
                    return;
                // Loading replaces both the layers and the option objects, so the property grid
                // must be pointed at the new option and the biome combo resynchronised before the
                // view is rebuilt.
                BlockInfoSave save = new BlockInfoSave();
                save.Load(ofd.FileName);
                layers = save.Blocks;
                option = save.Option;
                propertyGrid1.SelectedObject = option;
                SelectBiome();
                UpdateView();
            }
        }

        //レイヤーを保存
        private void saveLayerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = LAYER_FILTER;
                // Layers and option are written together so that opening the file later restores
                // both.
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    new BlockInfoSave(layers, option).Save(sfd.FileName);
            }
        }

        //終了
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
