/*
 * Serves 32-pixel block icons cut from one sprite sheet. Load reads the sheet and a text map of
 * name=column,row entries into shared static fields. GetImage then copies the matching tile into a
 * new bitmap. Load must run first, because both fields start as null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace MinecraftSuperFlatEdit
{
    public static class BlockImage
    {
        #region フィールド

        static Bitmap Img = null;
        static Dictionary<String, Point> ImageAttach = null;

        #endregion

        #region プロパティ

        public static bool isLoadImage
        {
            get;
            set;
        }

        #endregion

        #region 初期化

        static BlockImage()
        {
            isLoadImage = false;
        }

        #endregion

        #region メソッド

        public static bool Load(String fileName, String imageAttach)
        {
            // The map is cleared before any check, so after a failed Load every name lookup
            // returns a blank bitmap, while an earlier sheet stays in Img.
            ImageAttach = new Dictionary<string, Point>();
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                Img = new Bitmap(fileName);
            }
            catch (Exception)
            {
                return false;
            }

            // The map file is read with the system default encoding. A missing map file throws
            // here and is not caught.
            using (StreamReader sr = new StreamReader(imageAttach, Encoding.Default))
            {
                FileInfo fi = new FileInfo(imageAttach);
                // The limit is 128*1024 = 131072 bytes; a file of exactly that size is also
                // rejected.
                if (128 * 1024 <= fi.Length)
                    throw new FileLoadException("ファイルサイズが許容値128KBを超えています。");
                while (0 <= sr.Peek())
                {
                    String buf = sr.ReadLine();
                    buf = buf.Trim();
                    // Comment lines and lines without '=' are skipped, and the first entry for a
                    // duplicate key wins. "stone=1,0" maps "stone" to (1,0). A non-numeric value
                    // throws FormatException.
                    if (!buf.StartsWith("//")
                        && buf.IndexOf("=") != -1
                        && !ImageAttach.ContainsKey(buf.Split('=')[0]))
                    {
                        String[] tmpStr = buf.Split('=')[1].Split(',');
                        ImageAttach.Add(buf.Split('=')[0], new Point(int.Parse(tmpStr[0]),
                                                                     int.Parse(tmpStr[1])));
                    }
                }
                isLoadImage = true;
                return true;
            }
        }

        public static Bitmap GetImage(String Name)
        {
            // A blank or unknown name yields an empty 32x32 bitmap instead of throwing.
            if (0 < Name.Trim().Length && ImageAttach.ContainsKey(Name))
                return imgTrim(ImageAttach[Name]);
            return new Bitmap(32, 32);
        }

        public static Bitmap GetImage(Point Index)
        {
            return imgTrim(Index);
        }

        private static Bitmap imgTrim(Point index)
        {
            // The tile keeps the sheet's pixel format. The caller owns the returned bitmap.
            Bitmap tmp = new Bitmap(32, 32, Img.PixelFormat);
            Graphics g = Graphics.FromImage(tmp);
            // Tile (2,3) is read from the source rectangle x=64, y=96, width 32, height 32.
            Rectangle srcLtrb = new Rectangle(32 * index.X, 32 * index.Y,
                                              32, 32);
            Rectangle drawLtrb = new Rectangle(0, 0, 32, 32);
            g.DrawImage(Img, drawLtrb, srcLtrb, GraphicsUnit.Pixel);
            g.Dispose();
            return tmp;
        }

        #endregion
    }
}
