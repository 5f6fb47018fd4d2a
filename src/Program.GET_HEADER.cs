/*
 * Turns settings text into drawing objects. LEAP and 換暦_Initial hand work to the date-conversion
 * code, and GET_Font with set_font_style rebuild a Font from a "name,size,style" string.
 * set_papersize copies a stored paper size, and GET_HEADER parses one fixed-information entry into
 * a HEADER. The parsing methods return null on success and an error string otherwise. GET_Font
 * writes its ref output only on success, while GET_HEADER fills HEADER fields one by one and can
 * return an error with the HEADER partly filled.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace 家系
{
    public static partial class Program
    {
        // 日付の精度（DATE_CNV.形式）
        public enum F
        {
            通常,       // 年月日
            月,         // 年月
            年,         // 年
        }

        public static int LEAP(int year)
        {
            // Creates a fresh DATE_CNV for each call and returns its answer unchanged.
            return new DATE_CNV().LEAP(year);
        }

        public static void 換暦_Initial()
        {
            // 換暦データ（換暦_Set の形式、グレゴリオ絶対日は DATE_CNV.ABS_DATE の値）
            //   1:絶対日,元号,開始日,月,日数[,月,日数…]
            //   5:西暦年,元号,開始年,終了年
            // 令和2年以降は 換暦_Search が計算する。
            string[] 換暦データ =
            {
                "1:698554,大正元,30,7,2,8,31,9,30,10,31,11,30,12,31",
                "5:1913,大正,2,14",
                "1:703457,大正15,1,1,31,2,28,3,31,4,30,5,31,6,30,7,31,8,31,9,30,10,31,11,30,12,24",
                "1:703815,昭和元,25,12,7",
                "5:1927,昭和,2,63",
                "1:726468,昭和64,1,1,7",
                "1:726475,平成元,8,1,24,2,28,3,31,4,30,5,31,6,30,7,31,8,31,9,30,10,31,11,30,12,31",
                "5:1990,平成,2,30",
                "1:737425,平成31,1,1,31,2,28,3,31,4,30",
                "1:737545,令和元,1,5,31,6,30,7,31,8,31,9,30,10,31,11,30,12,31",
            };

            // Each string goes to 換暦_Set in table order, one era segment per entry in the format
            // described above.
            foreach (string st in 換暦データ)
                換暦_Set(st);
        }

        // 「フォント名,サイズ,スタイル」（edit_font_style の形式）からフォントを作る
        public static string GET_Font(string ws, ref Font wf)
        {
            int pos;
            float size;
            string name;
            Font f;

            // Checks run in the order name, size, style, and the first failure returns its message
            // with wf unchanged. Example: "MS UI Gothic,9,Bold|Italic" gives name "MS UI Gothic",
            // size 9 and style text "Bold|Italic".
            if (ws == null || ws == "")
                return "値無し";
            pos = ws.IndexOf(",");
            if (pos == -1)
                return "サイズ無し";
            if (pos == 0)
                return "フォント名無し";
            name = ws.Substring(0, pos);
            // From here ws holds "size,style", and the next comma separates the size from the
            // style.
            ws = ws.Substring(pos + 1);
            pos = ws.IndexOf(",");
            if (pos == -1)
                return "スタイル無し";
            try
            {
                size = Convert.ToSingle(ws.Substring(0, pos));
            }
            catch
            {
                return "サイズ変換エラー";
            }
            // Sizes below 3 points are rejected, so a value such as 2.5 returns an error instead
            // of a font.
            if (size < 3)
                return "サイズ値3～以外";
            f = new Font(name, size);
            // When the named font is not installed, GDI+ substitutes another family; the user is
            // warned and parsing continues with the substitute.
            if (f.Name != name)
            {
                MessageBox.Show("フォント名("
                    + name + ")は、("
                    + f.Name + ")に置き換えます。", "警告");
            }
            // set_font_style replaces f with a styled copy; a non-zero result means a style word
            // was not recognised.
            if (set_font_style(ref f, ws.Substring(pos + 1)) != 0)
                return "フォントスタイルエラー";
            wf = f;
            return null;
        }

        // edit_font_style の逆（"Regular" または "Bold|Italic|Strikeout|Underline" の組合せ）
        public static int set_font_style(ref Font f, string style)
        {
            FontStyle fs = FontStyle.Regular;

            // Tokens are OR-ed together, so "Bold|Underline" sets both. An empty style string
            // splits into one empty token, which falls to default and returns 1.
            foreach (string s in style.Split('|'))
            {
                switch (s)
                {
                    case "Regular":
                        break;
                    case "Bold":
                        fs |= FontStyle.Bold;
                        break;
                    case "Italic":
                        fs |= FontStyle.Italic;
                        break;
                    case "Strikeout":
                        fs |= FontStyle.Strikeout;
                        break;
                    case "Underline":
                        fs |= FontStyle.Underline;
                        break;
                    default:
                        // Returning here leaves f as it was.
                        return 1;
                }
            }
            f = new Font(f, fs);
            return 0;
        }

        // iniの「用紙」の用紙名・サイズを設定する
        public static string set_papersize(PAPERSIZE src, ref PaperSize dst)
        {
            // Width and Height can only be assigned on a custom PaperSize. A standard size is
            // therefore first replaced with a custom one of the same dimensions, and then the
            // values from src are copied in.
            if (dst.Kind != PaperKind.Custom)
            {
                dst = new PaperSize("myPaper", dst.Width, dst.Height);
            }
            dst.PaperName = src.PaperName;
            dst.Width = src.Width;
            dst.Height = src.Height;
            return null;
        }

        // iniの「テキストN」（固定情報）を HEADER に設定する（Save_ini_File の逆）
        public static string GET_HEADER(string ws, ref HEADER h)
        {
            string st = "", st_name = "", st_size = "", st_style = "";
            string st_A = "", st_R = "", st_G = "", st_B = "";
            L l = L.GetInstance();

            // Each CHECK_STRING or CHECK_INT32 call passes a field's label together with the label
            // that follows it, so the labels must appear in this order. ws is passed by ref, and
            // what remains after 画像高さ is the text or the file name.
            if (CHECK_STRING(ref ws, ref st, "印刷対象", "背景") == false) return l.st_ERR;
            // Only the value "5" marks the entry for printing; any other value, including an empty
            // one, clears it.
            if (st == "5") h.OUT = true; else h.OUT = false;
            if (CHECK_STRING(ref ws, ref st, "背景", "TOP") == false) return l.st_ERR;
            if (st == "Y") h.背景 = true; else h.背景 = false;
            if (CHECK_INT32(ref ws, ref h.TOP, "TOP", "LEFT") == false) return l.st_ERR;
            if (CHECK_INT32(ref ws, ref h.LEFT, "LEFT", "フォント名") == false) return l.st_ERR;

            if (CHECK_STRING(ref ws, ref st_name, "フォント名", "フォントサイズ") == false) return l.st_ERR;
            if (CHECK_STRING(ref ws, ref st_size, "フォントサイズ", "フォントスタイル") == false) return l.st_ERR;
            if (CHECK_STRING(ref ws, ref st_style, "フォントスタイル", "A値") == false) return l.st_ERR;
            // The three font parts are joined back into the comma form GET_Font expects, and its
            // error text is passed straight to the caller.
            st = GET_Font(st_name + "," + st_size + "," + st_style, ref h.FONT);
            if (st != null) return st;

            if (CHECK_STRING(ref ws, ref st_A, "A値", "R値") == false) return l.st_ERR;
            if (CHECK_STRING(ref ws, ref st_R, "R値", "G値") == false) return l.st_ERR;
            if (CHECK_STRING(ref ws, ref st_G, "G値", "B値") == false) return l.st_ERR;
            if (CHECK_STRING(ref ws, ref st_B, "B値", "横書き") == false) return l.st_ERR;
            // The four colour parts are joined the same way for GET_ARGB, and its error is passed
            // on unchanged.
            st = GET_ARGB(st_A + "," + st_R + "," + st_G + "," + st_B, ref h.COLOR);
            if (st != null) return st;

            if (CHECK_STRING(ref ws, ref st, "横書き", "種類") == false) return l.st_ERR;
            if (st == "Y") h.横書き = true; else h.横書き = false;
            if (CHECK_STRING(ref ws, ref st, "種類", "画像幅") == false) return l.st_ERR;
            // Any value other than "画像" is treated as text (KIND 1).
            if (st == "画像") h.KIND = 2; else h.KIND = 1;
            if (CHECK_INT32(ref ws, ref h.画像幅, "画像幅", "画像高さ") == false) return l.st_ERR;
            if (CHECK_INT32(ref ws, ref h.画像高さ, "画像高さ", "テキスト") == false) return l.st_ERR;

            // 残りは、画像なら Files 以下のファイル名、テキストならその文（「,」や改行を含む）
            if (h.KIND == 2)
            {
                h.下位パスファイル名 = ws;
                // The path is stored with backslashes and converted to the platform separator only
                // when the file is opened.
                h.パス = Application.StartupPath + @"\Files\" + ws;
                try
                {
                    // Copying the bitmap lets the file-backed wk be disposed at the end of the
                    // using block, so the file is not held open while h.image is in use.
                    using (Bitmap wk = new Bitmap(h.パス.Replace('\\', System.IO.Path.DirectorySeparatorChar)))
                    {
                        h.image = new Bitmap(wk);
                    }
                }
                catch
                {
                    h.image = null;     // 画像が無い時は 付随除外 に表示される
                }
            }
            else
                h.TEXT = ws;
            return null;
        }
    }
}
