/*
 * Exercises the block table, layer grouping, layer files, biome list and preset string through the
 * static BlockInfo and biome classes, using files copied beside the test assembly. Because tests
 * swap BlockInfo's table, Layer reloads Blocks.xml on every call instead of relying on the order
 * the tests run in.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using MinecraftSuperFlatEdit.Minecraft;
using Xunit;

// フォームと静的な BlockInfo を使うため順に実行する
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinecraftSuperFlatEdit.Tests
{
    public class BlockDataTests
    {
        static string Shipped(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        static Block Layer(string name, int count)
        {
            BlockInfo.Load(Shipped("Blocks.xml"));
            // Clone keeps the count off the shared table instance, which GetBlockInstance returns
            // for every lookup of the same block.
            Block b = BlockInfo.GetBlockInstance(name, "Var1_7").Clone();
            b.Count = count;
            return b;
        }

        [Fact]
        public void ShippedXmlListsIdsOfAskedVersion()
        {
            Assert.True(BlockInfo.Load(Shipped("Blocks.xml")));

            var v17 = BlockInfo.GetListviewItems(BlockInfo.Blocks, "Var1_7");
            Assert.Equal(12, v17.Length);
            Assert.Equal("1", v17.Single(i => i.Text == "Stone").SubItems[1].Text);
            var v18 = BlockInfo.GetListviewItems(BlockInfo.Blocks, "Var1_8");
            Assert.Equal("minecraft:stone", v18.Single(i => i.Text == "Stone").SubItems[1].Text);

            // 名前でもそのバージョンのIDでも同じブロック
            Assert.Same(BlockInfo.GetBlockInstance("Stone", "Var1_8"), BlockInfo.GetBlockInstance("minecraft:stone", "Var1_8"));
            // Lookups by ID use only the asked version, so the Var1_7 ID "1" is not found under
            // Var1_8.
            Assert.Null(BlockInfo.GetBlockInstance("1", "Var1_8"));

            // 個数のあるブロックのみ
            var active = BlockInfo.GetListviewItems(new BlockList { Layer("Dirt", 0), Layer("Stone", 2) }, "Var1_7", ShowType.ActiveItem);
            Assert.Equal(new[] { "Stone" }, active.Select(i => i.Text));
        }

        [Fact]
        public void TextTableTakesVersionFromDialog()
        {
            // 作業フォルダになく実行ファイルのフォルダにある表を名前だけで開く
            string name = Guid.NewGuid() + ".txt";
            string path = Path.Combine(Application.StartupPath, name);
            File.WriteAllText(path, "// コメント\nWool=35\nStone=1\n");
            // BlockInfo.Load blocks inside the modal dialog's message loop; a Forms timer keeps
            // ticking there, finds the dialog, picks "file" and presses OK.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<VersionSelectDialog>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                ((ComboBox)dialog.Controls["comboBox1"]).SelectedItem = "file";
                ((Button)dialog.Controls["okButton"]).PerformClick();
            };
            timer.Start();
            try
            {
                Assert.True(BlockInfo.Load(name));
            }
            finally
            {
                timer.Dispose();
                File.Delete(path);
            }

            // Lines are read as Name=ID in file order with the // line skipped, and each ID is
            // stored under the chosen version key.
            Assert.Equal(new[] { "Wool", "Stone" }, BlockInfo.Blocks.Select(b => b.Name));
            Assert.Equal("35", BlockInfo.GetBlockInstance("Wool", "file").Ids["file"]);
        }

        [Fact]
        public void MissingOrBadTableIsReported()
        {
            BlockInfo.LoadError error = null;
            EventHandler<BlockInfo.LoadError> handler = (s, e) => error = e;
            BlockInfo.BlockLoadError += handler;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                Assert.False(BlockInfo.Load("nothing-here.txt"));
                Assert.Equal("ファイルが存在しません", error.ErrorMessage);

                // 読めない XML と MinecrftBlocks のない XML は失敗として知らせ、今の表を残す
                BlockInfo.Load(Shipped("Blocks.xml"));
                // One input is truncated XML and the other lacks MinecrftBlocks; both must fail
                // and report the path.
                foreach (string xml in new[] { "<Blocks><MinecrftBlocks>", "<Blocks><Other /></Blocks>" })
                {
                    error = null;
                    File.WriteAllText(path, xml);
                    Assert.False(BlockInfo.Load(path));
                    Assert.Equal(path, error.FileName);
                }
                // 12 is the size of the shipped table, showing that the failed loads kept it.
                Assert.Equal(12, BlockInfo.Blocks.Count);
            }
            finally
            {
                BlockInfo.BlockLoadError -= handler;
                File.Delete(path);
            }
        }

        [Fact]
        public void GroupingMergesOnlyAdjacentSameBlocks()
        {
            var list = new BlockList { Layer("Dirt", 1), Layer("Dirt", 2), Layer("Stone", 1),
                                       Layer("Dirt", 3), Layer("Dirt", 1), Layer("Dirt", 1) };
            // The two Dirt runs stay separate because Stone lies between them: 1+2 gives 3, and
            // 3+1+1 gives 5.
            list.Grouping();
            Assert.Equal(new[] { "Dirt:3", "Stone:1", "Dirt:5" }, list.Select(b => b.Name + ":" + b.Count));
        }

        [Fact]
        public void LayerSetSurvivesSaveAndLoad()
        {
            Block bedrock = Layer("Bedrock", 1);
            bedrock.isShow = false;
            var option = new MinecraftOption { OptionBiome = 4, OptionVillage = true };
            string path = Path.GetTempFileName();
            try
            {
                new BlockInfoSave(new BlockList { bedrock, Layer("Stone", 2) }, option).Save(path);
                var loaded = new BlockInfoSave();
                loaded.Load(path);
                // The hidden Bedrock is saved but left out of the string, while biome 4 and the
                // village with its default size and distance come through.
                Assert.Equal("3;2*minecraft:stone;4;village(size=1 distance=32)",
                             BlockInfo.ToMinecraftFormat(loaded.Blocks, loaded.Option, "Var1_8"));
                // Both layers, the hidden one included, survive the round trip.
                Assert.Equal(2, loaded.Blocks.Count);

                // レイヤーの型でないものは復帰しない
                using (FileStream fs = File.Create(path))
                    new BinaryFormatter().Serialize(fs, new System.Collections.ArrayList());
                // A file holding some other serialized type must throw rather than load.
                Assert.Throws<SerializationException>(() => new BlockInfoSave().Load(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void BiomeListLoads()
        {
            Assert.True(biome.Load(Shipped("biome.txt")));
            Assert.Equal("Plains", biome.getBiomes().Single(b => b.Id == "1").Name);
            Assert.False(biome.Load("nothing-here.txt"));
        }

        [Fact]
        public void PresetHasShownLayersWithIdsOfVersion()
        {
            Block hidden = Layer("Stone", 1);
            hidden.isShow = false;
            Block old = new Block { Name = "Old", Count = 1 };
            old.Ids.Add("Var1_7", "95");
            var layers = new BlockList { Layer("Bedrock", 1), Layer("Dirt", 2), hidden, old, Layer("Grass", 1) };

            // Under Var1_7, count 2 becomes 2*3, the hidden Stone disappears, and Old contributes
            // its 95; under Var1_8 Old has no ID and is dropped.
            Assert.Equal("3;7,2*3,95,2;1;", BlockInfo.ToMinecraftFormat(layers, new MinecraftOption(), "Var1_7"));
            Assert.Equal("3;minecraft:bedrock,2*minecraft:dirt,minecraft:grass;1;",
                         BlockInfo.ToMinecraftFormat(layers, new MinecraftOption(), "Var1_8"));
        }

        [Fact]
        public void PresetListsStructuresInOrderInInvariantCulture()
        {
            var option = new MinecraftOption
            {
                OptionVillage = true, OptionVillageSize = 1.5, OptionMineshaft = true, OptionStronghold = true,
                OptionBiome_1 = true, OptionDungeon = true, OptionDecoration = true, OptionLake = true,
                OptionLava_Lake = true, OptionOceanmonument = true,
            };
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German culture writes 1.5 as 1,5, so the expected string proves that numbers are
            // formatted invariantly.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The expected string fixes the order of the structures and the default parameters
                // each one carries.
                Assert.Equal("3;;1;village(size=1.5 distance=32),mineshaft(chance=0.01),"
                             + "stronghold(distance=32 count=3 spread=3),biome_1(distance=32),dungeon,decoration,"
                             + "lake,lava_lake,oceanmonument(spacing=32 separation=5)",
                             BlockInfo.ToMinecraftFormat(new BlockList(), option, "Var1_7"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
