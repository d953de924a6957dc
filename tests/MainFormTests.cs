/*
 * xUnit tests that drive MainForm and ExceptionForm directly, without a message loop of their own.
 * Each test instance redirects AppSetting.APP_PATH to the test output folder and writes a settings
 * file there with ExitDialog set to false; Dispose deletes it. The tests find controls by name,
 * simulate input, and check three things: the generated preset string, a setting that persists
 * across form instances, and the text of the exception form.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MinecraftSuperFlatEdit.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a freshly written settings
        /// file that is removed afterwards.
        /// </summary>
        readonly string settingPath;

        public MainFormTests()
        {
            // テストホストの代わりにテストの出力フォルダを実行ファイルのフォルダとする
            typeof(AppSetting).GetField("APP_PATH").SetValue(null, AppDomain.CurrentDomain.BaseDirectory);
            // This must follow the reflection assignment, because the path is built from the
            // redirected APP_PATH.
            settingPath = Path.Combine(AppSetting.APP_PATH, AppSetting.APP_SETTING_FILENAME);
            AppSetting setting = new AppSetting();
            setting.ExitDialog = false;
            setting.Save(settingPath);
        }

        public void Dispose()
        {
            File.Delete(settingPath);
        }

        /// <summary>
        /// The search descends into nested containers. Single throws when a name matches no control
        /// or several, so a renamed control fails the test at once.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void MainWindowBuildsPresetFromLayers()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                var palette = Find<ListView>(form, "paletteListView");
                var add = Find<Button>(form, "addButton");
                // The palette starts with twelve entries.
                Assert.Equal(12, palette.Items.Count);

                Find<WaterMarkTextBox>(form, "blockTextBox").InputText = "Bedrock";
                add.PerformClick();
                palette.Items.Cast<ListViewItem>().Single(i => i.Text == "Dirt").Selected = true;
                add.PerformClick();
                // The second click on Dirt adds to the existing layer rather than creating a new
                // one, so there are two layers, not three.
                add.PerformClick();
                var biomes = Find<ComboBox>(form, "biomeComboBox");
                biomes.SelectedItem = biomes.Items.Cast<Minecraft.biome.item>().Single(b => b.Name == "Forest");
                // Version 3, then bedrock (id 7), then two dirt (2*3), then Forest as biome 4.
                Assert.Equal("3;7,2*3;4;", Find<TextBox>(form, "resultTextBox").Text);

                var layers = Find<ListView>(form, "layerListView");
                Assert.Equal(2, layers.Items.Count);
                // An unchecked layer is left out of the result string.
                layers.Items[0].Checked = false;
                Assert.Equal("3;2*3;4;", Find<TextBox>(form, "resultTextBox").Text);

                // 入力欄にフォーカスがあるまま追加しても入力中の名前を使う
                var box = Find<WaterMarkTextBox>(form, "blockTextBox");
                box.Focus();
                // Setting Text while focused, instead of InputText, checks that the typed name is
                // still read. Stone is appended as id 1.
                box.Text = "Stone";
                add.PerformClick();
                Assert.Equal("3;2*3,1;4;", Find<TextBox>(form, "resultTextBox").Text);
                form.Close();
            }
        }

        [Fact]
        public void ChosenVersionIsKeptAcrossStarts()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Find<ComboBox>(form, "versionComboBox").SelectedItem = AppSetting.MinecraftVar.Var1_8;
                form.Close();
            }
            // The choice is on disk by the time the form has closed.
            Assert.Equal(AppSetting.MinecraftVar.Var1_8, new AppSetting().Load(settingPath).ResultFormat);

            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(AppSetting.MinecraftVar.Var1_8, Find<ComboBox>(form, "versionComboBox").SelectedItem);
                // 接頭辞 minecraft: を省略して表示
                var stone = Find<ListView>(form, "paletteListView").Items.Cast<ListViewItem>().Single(i => i.Text == "Stone");
                Assert.Equal("stone", stone.SubItems[1].Text);
                form.Close();
            }
        }

        [Fact]
        public void ExceptionFormShowsMessageAndDetails()
        {
            Exception ex;
            // The exception is thrown and caught so that it carries a stack trace for the details
            // box.
            try
            {
                throw new InvalidOperationException("テスト例外");
            }
            catch (Exception e)
            {
                ex = e;
            }
            using (var form = new ExceptionForm(new ThreadExceptionEventArgs(ex)))
            {
                Assert.Equal("テスト例外", form.Controls["textBox1"].Text);
                Assert.Contains("System.InvalidOperationException", form.Controls["textBox2"].Text);
            }
            // The other constructor overload is checked too; its details include an
            // application-info section.
            using (var form = new ExceptionForm(new UnhandledExceptionEventArgs(ex, false)))
            {
                Assert.Equal("テスト例外", form.Controls["textBox1"].Text);
                Assert.Contains("--- ApplicationInfo ---", form.Controls["textBox2"].Text);
            }
        }
    }
}
