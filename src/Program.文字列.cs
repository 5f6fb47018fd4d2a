/*
 * Text layout helpers for names and headers. A string is split into lines and then into text
 * elements, with the lines reversed for vertical writing, and a HEADER's text extent is measured
 * with the scaled font. Small helpers rotate rectangles and points, pick a readable sample
 * background colour and clamp decimals.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// 文字列を描いた時の大きさ（空白も含める）
        /// </summary>
        public static Size 文字列大きさ(Graphics g, string s, Font f)
        {
            // GenericTypographic removes the default padding, and MeasureTrailingSpaces keeps
            // trailing blanks in the measured width.
            StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // Size.Ceiling rounds each dimension up so the measured text is never clipped.
            return Size.Ceiling(g.MeasureString(s, f, new PointF(0, 0), sf));
        }

        /// <summary>
        /// 文字列を行毎の QUEUE（STR[0]=行）に分け、各行の al_左 に一文字毎の QUEUE（STR[0]=文字）を入れる
        /// </summary>
        public static void SEP_STRING(string s, ArrayList al)
        {
            QUEUE q, q1;
            TextElementEnumerator te;

            al.Clear();
            // An empty string yields no lines at all rather than one empty line.
            if (s == "")
                return;
            // CRLF is normalised to LF before splitting, so "a\r\nb" gives two lines.
            foreach (string st in s.Replace("\r\n", "\n").Split('\n'))
            {
                q = new QUEUE();
                q.STR[0] = st;
                // Text elements keep surrogate pairs and combining marks together as single
                // characters.
                te = StringInfo.GetTextElementEnumerator(st);
                while (te.MoveNext())
                {
                    q1 = new QUEUE();
                    q1.STR[0] = te.GetTextElement();
                    q.al_左.Add(q1);
                }
                al.Add(q);
            }
        }

        /// <summary>
        /// 行の並びを逆にする（縦書きは右の行から並ぶ）
        /// </summary>
        public static string Reverse_行(string s)
        {
            // For example, "a\nb\nc" becomes "c\r\nb\r\na".
            string[] lines = s.Replace("\r\n", "\n").Split('\n');
            Array.Reverse(lines);
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// 半角を全角に変換する
        /// </summary>
        public static string 全角変換(string s)
        {
            return Microsoft.VisualBasic.Strings.StrConv(s, Microsoft.VisualBasic.VbStrConv.Wide, 0);
        }

        /// <summary>
        /// 縦書きで90度回転させる文字か（回転文字）
        /// </summary>
        public static bool IS_回転文字(string c)
        {
            L l = L.GetInstance();
            // This is a substring test, so a multi-character c matches when it appears anywhere in
            // the setting.
            return l.st_rotation_char.Contains(c);
        }

        /// <summary>
        /// 固定情報(文字)の描画範囲 p.X=幅 p.Y=高さ（al を渡すと行・文字毎の QUEUE をそこに残す）
        /// </summary>
        public static void SET_文字範囲算出(HEADER h, Graphics g, ref Point p, ArrayList al = null)
        {
            string str = h.TEXT;
            Font myFont = BIAS_Font(h.FONT);

            if (al == null)
                al = new ArrayList();
            Edit_基準日変換(ref str);
            // Lines are reversed before splitting, so for vertical text al ends up holding the
            // lines in reversed order.
            if (!h.横書き)
                str = Reverse_行(str);
            SEP_STRING(str, al);
            p = new Point(0, 0);
            if (h.横書き)
            {
                Calc_横書き_文字幅計算(g, al, myFont);
                foreach (QUEUE w in al)
                {
                    // Horizontal extent takes the widest line (INT[3]) and sums INT[0]+INT[1] per
                    // line; the vertical branch swaps the two axes.
                    if (p.X < w.INT[3])
                        p.X = w.INT[3];
                    p.Y += (w.INT[0] + w.INT[1]);
                }
            }
            else
            {
                Calc_縦書き_文字幅計算(g, al, myFont);
                foreach (QUEUE w in al)
                {
                    p.X += (w.INT[0] + w.INT[1]);
                    if (p.Y < w.INT[3])
                        p.Y = w.INT[3];
                }
            }
            // Only a scaled copy is disposed; while printing, BIAS_Font returns h.FONT itself,
            // which must stay alive.
            if (myFont != h.FONT) myFont.Dispose();
        }

        /// <summary>
        /// 縦表示でない時、矩形を横向きの表示座標にする（Set_座標と同じ変換）
        /// </summary>
        public static Rectangle Rotation_Rectangle(Rectangle r)
        {
            L l = L.GetInstance();
            if (l.b_縦表示)
                return r;
            // For example, with p_範囲.X 100, the rectangle (10, 20, 30, 5) becomes (20, 60, 5, 30).
            return new Rectangle(r.Y, l.p_範囲.X - r.Right, r.Height, r.Width);
        }

        /// <summary>
        /// 点を90度回転する (x, y) → (y, -x)
        /// </summary>
        public static Point Rotation_Point(Point p)
        {
            return new Point(p.Y, -p.X);
        }

        /// <summary>
        /// 見本ラベルの背景色：文字色が背景色に近い時は背景色を反転する
        /// </summary>
        public static Color Reverse_Color(Color fore, Color back)
        {
            // For example, fore (0,0,0) and back (20,20,20) differ by 60 in total, which is below
            // 96, so (235,235,235) is returned.
            if (Math.Abs(fore.R - back.R) + Math.Abs(fore.G - back.G) + Math.Abs(fore.B - back.B) < 96)
                return Color.FromArgb(255 - back.R, 255 - back.G, 255 - back.B);
            return back;
        }

        /// <summary>
        /// 値を min～max に収める
        /// </summary>
        public static decimal Span_Decimal(decimal v, decimal min, decimal max)
        {
            // If min exceeds max, a value below min returns min.
            if (v < min)
                return min;
            if (v > max)
                return max;
            return v;
        }
    }
}
