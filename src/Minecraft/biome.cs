/*
 * Keeps one shared, static list of biome entries read from a text file of id=name lines. Load
 * finds the file, clears the list and refills it. getBiomes hands callers that same list object,
 * so it reflects the latest successful load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace MinecraftSuperFlatEdit.Minecraft
{
    public class biome
    {
        public class item {
            public item(string id,string name,int other) {
                Id = id;
                Name = name;
                Other = other;
            }

            public override string ToString()
            {
                // An entry read from "4=ab$" displays as "4|ab".
                return Id + "|" + Name;
            }

            /// <summary>
            /// バイオームの値
            /// </summary>
            public string Id { get; private set; }
            /// <summary>
            /// バイオームの名前
            /// </summary>
            public string Name { get; private set; }
            /// <summary>
            /// 末尾の < $ > の数
            /// </summary>
            public int Other { get; private set; }
        }

        /// <summary>
        /// バイオーム一覧
        /// </summary>
        static List<item> biomes;

        static biome()
        {
            biomes = new List<item>();
        }

        public static bool Load(string fileName)
        {
            string searchname;

            // The name is tried as given, then under AppSetting.APP_PATH. If neither exists the
            // method returns false and keeps the previous list.
            if (File.Exists(fileName))
            {
                searchname = fileName;
            }
            else
            {
                string temp = Path.Combine(AppSetting.APP_PATH, fileName);
                if (File.Exists(temp))
                {
                    searchname = temp;
                }
                else
                    return false;
            }

            // Clearing happens only after a file is found, so a failed lookup never empties the
            // list.
            biomes.Clear();
            using (StreamReader sr = new StreamReader(searchname, Encoding.Default))
            {
                string line = string.Empty;
                while (sr.Peek() >= 0)
                {
                    line = sr.ReadLine();
                    // Lines are not trimmed here, so a comment must start at the first column to
                    // be skipped.
                    if (!line.StartsWith("//") && line.IndexOf('=') != -1)
                    {
                        // "4=ab$$" gives Id "4", Name "ab" and Other 2, the count being the length
                        // lost by removing every '$'. Text after a second '=' is dropped.
                        string[] t = line.Split('=');
                        // $の文字数を数える
                        int other = t[1].Length - t[1].Replace("$", "").Length;
                        // $は表示に不要なので排除
                        item i = new item(t[0], t[1].Replace("$", ""), other);
                        biomes.Add(i);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// バイオーム一覧を取得します
        /// </summary>
        /// <returns></returns>
        public static List<item> getBiomes()
        {
            return biomes;
        }

        public static bool Other { get; set; }
    }
}
