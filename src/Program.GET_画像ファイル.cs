/*
 * Builds and queries caches kept on the shared L instance. GET_画像ファイル rescans the Files folder
 * into l.al_画像ファイル, and GET_IMAGE searches that list by relative path, so it finds nothing until a
 * scan has marked entries as loaded. GET_ICON_FILE and GET_ICON_FOLDER fill an IMAGE's icon;
 * GET_ICON_FILE caches each extracted icon in l.al_icon by path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// 実行ファイルと同じフォルダの「Files」フォルダ内のファイルを l.al_画像ファイル に読み直す（1ファイル1QUEUE）。
        /// STR[0]=Files からの相対パス、STR[1]=フルパス、INT[0]=1:読込済 0:画像でない 2:読込格納サイズを超えるため未読込、
        /// IMAGE=縦横とも読込上限サイズ（ピクセル）以下に縮小した画像。格納する画像の合計は読込格納サイズ（Mバイト）まで。
        /// </summary>
        public static void GET_画像ファイル()
        {
            long l_格納 = 0;
            long l_大きさ;
            double d_率;
            Size sz;
            L l = L.GetInstance();

            // The list is cleared first, so a missing Files folder leaves it empty.
            l.al_画像ファイル.Clear();
            string st_dir = Path.Combine(Application.StartupPath, "Files");
            if (!Directory.Exists(st_dir)) return;
            string[] files = Directory.GetFiles(st_dir, "*", SearchOption.AllDirectories);
            // Sorting fixes the list order, and with it which files fit within the size budget, on
            // every run.
            Array.Sort(files);
            foreach (string st_file in files)
            {
                QUEUE q = new QUEUE();
                // Cuts off the folder path and its separator, leaving a relative path such as
                // "sub\a.png".
                q.STR[0] = st_file.Substring(st_dir.Length + 1);
                q.STR[1] = st_file;
                try
                {
                    using (Bitmap wk = new Bitmap(st_file))
                    {
                        sz = wk.Size;
                        // Scales so the longer side fits the limit: with a limit of 1000, a
                        // 4000x3000 image gives 0.25 and 1000x750. Images already within the limit
                        // keep their size, and Math.Max keeps each side at least 1 pixel.
                        d_率 = (double)l.i_読込上限サイズ / Math.Max(sz.Width, sz.Height);
                        if (d_率 < 1.0) sz = new Size(Math.Max(1, (int)(sz.Width * d_率)), Math.Max(1, (int)(sz.Height * d_率)));
                        // Memory is estimated at 4 bytes per pixel, so 1000x750 counts as
                        // 3,000,000 bytes. Long arithmetic keeps large images and the megabyte
                        // total from overflowing int.
                        l_大きさ = (long)sz.Width * sz.Height * 4;
                        if (l_格納 + l_大きさ > (long)l.i_読込格納サイズ * 1024 * 1024)
                        {
                            // The loop continues, so a later, smaller file can still fit after a
                            // large one is skipped.
                            q.INT[0] = 2;
                        }
                        else
                        {
                            q.IMAGE = new Bitmap(wk, sz);
                            q.INT[0] = 1;
                            l_格納 += l_大きさ;
                        }
                    }
                }
                catch
                {
                    // Files that cannot be opened as a Bitmap are still listed, marked 0.
                    q.INT[0] = 0;
                }
                l.al_画像ファイル.Add(q);
            }
        }

        /// <summary>
        /// l.al_画像ファイル で読込済の、Files からの相対パスが name の位置を返す。無い時は -1。
        /// </summary>
        public static int GET_IMAGE(string name)
        {
            L l = L.GetInstance();

            for (int i = 0; i < l.al_画像ファイル.Count; i++)
            {
                QUEUE q = (QUEUE)l.al_画像ファイル[i];
                // The match is exact and case-sensitive, and entries marked 0 or 2 are never
                // returned.
                if (q.INT[0] == 1 && q.STR[0] == name) return i;
            }
            return -1;
        }

        /// <summary>
        /// img.path のファイルの関連付けのアイコンを img.icon に入れて 0 を返す。ファイルが無い（取れない）時は 1（icon は null のまま）。
        /// 取ったアイコンは l.al_icon（IMAGE の path と icon）に溜め、同じパスには再利用する。
        /// </summary>
        public static int GET_ICON_FILE(IMAGE img)
        {
            L l = L.GetInstance();

            if (!File.Exists(img.path)) return 1;
            // A cache hit gives the same Bitmap object to every IMAGE with that path.
            foreach (IMAGE w in l.al_icon)
            {
                if (w.path == img.path)
                {
                    img.icon = w.icon;
                    return 0;
                }
            }
            try
            {
                // ToBitmap produces a separate bitmap, so disposing the Icon afterwards leaves
                // img.icon usable.
                using (Icon ic = Icon.ExtractAssociatedIcon(img.path))
                {
                    img.icon = ic.ToBitmap();
                }
            }
            catch
            {
                // Failures are not cached, so the next call tries the path again.
                return 1;
            }
            IMAGE c = new IMAGE();
            c.path = img.path;
            c.icon = img.icon;
            l.al_icon.Add(c);
            return 0;
        }

        /// <summary>
        /// img.path がフォルダなら img.icon にフォルダのアイコン（l.FOLD_ICON）を入れて 0 を返す。無い時は 1（icon は null のまま）。
        /// </summary>
        public static int GET_ICON_FOLDER(IMAGE img)
        {
            if (!Directory.Exists(img.path)) return 1;
            img.icon = L.GetInstance().FOLD_ICON;
            return 0;
        }
    }
}
