using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace MinecraftSuperFlatEdit
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem openLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ListView paletteListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ImageList imageList1;
        private MinecraftSuperFlatEdit.WaterMarkTextBox blockTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown countNumericUpDown;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.ListView layerListView;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox biomeComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox versionComboBox;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.TextBox resultTextBox;
        private System.Windows.Forms.Button copyButton;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            menuStrip1 = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            openBlockToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            openLayerToolStripMenuItem = new ToolStripMenuItem();
            saveLayerToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            exitToolStripMenuItem = new ToolStripMenuItem();
            paletteListView = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            imageList1 = new ImageList(components);
            blockTextBox = new MinecraftSuperFlatEdit.WaterMarkTextBox();
            label1 = new Label();
            countNumericUpDown = new NumericUpDown();
            addButton = new Button();
            removeButton = new Button();
            layerListView = new ListView();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            label2 = new Label();
            biomeComboBox = new ComboBox();
            label3 = new Label();
            versionComboBox = new ComboBox();
            propertyGrid1 = new PropertyGrid();
            resultTextBox = new TextBox();
            copyButton = new Button();
            menuStrip1.SuspendLayout();
            ((ISupportInitialize)countNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(834, 24);
            menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openBlockToolStripMenuItem, toolStripSeparator1, openLayerToolStripMenuItem, saveLayerToolStripMenuItem, toolStripSeparator2, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // openBlockToolStripMenuItem
            // 
            openBlockToolStripMenuItem.Name = "openBlockToolStripMenuItem";
            openBlockToolStripMenuItem.Text = "ブロック情報を開く(&B)...";
            openBlockToolStripMenuItem.Click += openBlockToolStripMenuItem_Click;
            // 
            // openLayerToolStripMenuItem
            // 
            openLayerToolStripMenuItem.Name = "openLayerToolStripMenuItem";
            openLayerToolStripMenuItem.Text = "レイヤーを開く(&O)...";
            openLayerToolStripMenuItem.Click += openLayerToolStripMenuItem_Click;
            // 
            // saveLayerToolStripMenuItem
            // 
            saveLayerToolStripMenuItem.Name = "saveLayerToolStripMenuItem";
            saveLayerToolStripMenuItem.Text = "レイヤーを保存(&S)...";
            saveLayerToolStripMenuItem.Click += saveLayerToolStripMenuItem_Click;
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Text = "終了(&X)";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            // 
            // paletteListView
            // 
            paletteListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            paletteListView.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2 });
            paletteListView.FullRowSelect = true;
            paletteListView.HideSelection = false;
            paletteListView.Location = new Point(12, 30);
            paletteListView.MultiSelect = false;
            paletteListView.Name = "paletteListView";
            paletteListView.ShowItemToolTips = true;
            paletteListView.Size = new Size(220, 430);
            paletteListView.TabIndex = 1;
            paletteListView.UseCompatibleStateImageBehavior = false;
            paletteListView.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "ブロック名";
            columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "ID";
            columnHeader2.Width = 80;
            // 
            // imageList1
            // 
            imageList1.ColorDepth = ColorDepth.Depth32Bit;
            imageList1.ImageSize = new Size(16, 16);
            // 
            // blockTextBox
            // 
            blockTextBox.HelpText = "ブロック名またはID";
            blockTextBox.Location = new Point(240, 30);
            blockTextBox.Name = "blockTextBox";
            blockTextBox.Size = new Size(150, 19);
            blockTextBox.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(240, 60);
            label1.Name = "label1";
            label1.Size = new Size(29, 12);
            label1.TabIndex = 3;
            label1.Text = "個数";
            // 
            // countNumericUpDown
            // 
            countNumericUpDown.Location = new Point(275, 57);
            countNumericUpDown.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            countNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            countNumericUpDown.Name = "countNumericUpDown";
            countNumericUpDown.Size = new Size(115, 19);
            countNumericUpDown.TabIndex = 4;
            countNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // addButton
            // 
            addButton.Location = new Point(240, 84);
            addButton.Name = "addButton";
            addButton.Size = new Size(150, 23);
            addButton.TabIndex = 5;
            addButton.Text = "追加 →";
            addButton.UseVisualStyleBackColor = true;
            addButton.Click += addButton_Click;
            // 
            // removeButton
            // 
            removeButton.Location = new Point(240, 113);
            removeButton.Name = "removeButton";
            removeButton.Size = new Size(150, 23);
            removeButton.TabIndex = 6;
            removeButton.Text = "← 削除";
            removeButton.UseVisualStyleBackColor = true;
            removeButton.Click += removeButton_Click;
            // 
            // layerListView
            // 
            layerListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            layerListView.CheckBoxes = true;
            layerListView.Columns.AddRange(new ColumnHeader[] { columnHeader3, columnHeader4, columnHeader5 });
            layerListView.FullRowSelect = true;
            layerListView.HideSelection = false;
            layerListView.Location = new Point(398, 30);
            layerListView.Name = "layerListView";
            layerListView.ShowItemToolTips = true;
            layerListView.Size = new Size(210, 430);
            layerListView.TabIndex = 7;
            layerListView.UseCompatibleStateImageBehavior = false;
            layerListView.View = View.Details;
            layerListView.ItemChecked += layerListView_ItemChecked;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "個数";
            columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            columnHeader4.Text = "ID";
            columnHeader4.Width = 80;
            // 
            // columnHeader5
            // 
            columnHeader5.Text = "ブロック名";
            columnHeader5.Width = 75;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(616, 33);
            label2.Name = "label2";
            label2.Size = new Size(53, 12);
            label2.TabIndex = 8;
            label2.Text = "バイオーム";
            // 
            // biomeComboBox
            // 
            biomeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            biomeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            biomeComboBox.Location = new Point(675, 30);
            biomeComboBox.Name = "biomeComboBox";
            biomeComboBox.Size = new Size(147, 20);
            biomeComboBox.TabIndex = 9;
            biomeComboBox.SelectedIndexChanged += biomeComboBox_SelectedIndexChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(616, 59);
            label3.Name = "label3";
            label3.Size = new Size(47, 12);
            label3.TabIndex = 10;
            label3.Text = "IDの形式";
            // 
            // versionComboBox
            // 
            versionComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            versionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            versionComboBox.Location = new Point(675, 56);
            versionComboBox.Name = "versionComboBox";
            versionComboBox.Size = new Size(147, 20);
            versionComboBox.TabIndex = 11;
            versionComboBox.SelectedIndexChanged += versionComboBox_SelectedIndexChanged;
            // 
            // propertyGrid1
            // 
            propertyGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            propertyGrid1.Location = new Point(616, 84);
            propertyGrid1.Name = "propertyGrid1";
            propertyGrid1.Size = new Size(206, 376);
            propertyGrid1.TabIndex = 12;
            propertyGrid1.ToolbarVisible = false;
            propertyGrid1.PropertyValueChanged += propertyGrid1_PropertyValueChanged;
            // 
            // resultTextBox
            // 
            resultTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            resultTextBox.Location = new Point(12, 470);
            resultTextBox.Name = "resultTextBox";
            resultTextBox.ReadOnly = true;
            resultTextBox.Size = new Size(729, 19);
            resultTextBox.TabIndex = 13;
            // 
            // copyButton
            // 
            copyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            copyButton.Location = new Point(747, 468);
            copyButton.Name = "copyButton";
            copyButton.Size = new Size(75, 23);
            copyButton.TabIndex = 14;
            copyButton.Text = "コピー";
            copyButton.UseVisualStyleBackColor = true;
            copyButton.Click += copyButton_Click;
            // 
            // MainForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(834, 501);
            Controls.Add(copyButton);
            Controls.Add(resultTextBox);
            Controls.Add(propertyGrid1);
            Controls.Add(versionComboBox);
            Controls.Add(label3);
            Controls.Add(biomeComboBox);
            Controls.Add(label2);
            Controls.Add(layerListView);
            Controls.Add(removeButton);
            Controls.Add(addButton);
            Controls.Add(countNumericUpDown);
            Controls.Add(label1);
            Controls.Add(blockTextBox);
            Controls.Add(paletteListView);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "MainForm";
            StartPosition = FormStartPosition.Manual;
            Text = "MinecraftSuperFlatEdit";
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ((ISupportInitialize)countNumericUpDown).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
