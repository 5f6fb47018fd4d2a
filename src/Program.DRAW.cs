/*
 * Drawing and layout helpers that read and update the shared state returned by L.GetInstance().
 * They scale rectangles for screen output, check spacing between neighbouring units in each kind-1
 * level, and pool colours and fonts into indexed lists. They also find or create levels in
 * al_level and hand out attach points on units that DRAW_GET_POINT later turns into coordinates.
 * The number-label and connector drawing methods swap their axes according to b_縦表示.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using System.Drawing;
using System.Drawing.Printing;
using Microsoft.VisualBasic;



namespace 家系
{
	public static partial class Program
	{
		/// <summary>
		/// When printing, the rectangle is returned unchanged. Otherwise every field is multiplied
		/// by d_倍率 * d_補正係数 and truncated, e.g. X=100 with factors 1.5 and 1.0 gives 150.
		/// </summary>
		static public Rectangle BIAS_Rectangle(Rectangle rect)
		{
			L g = L.GetInstance();
			if (g.b_印刷)
				return rect;
			else
			return( new Rectangle(
				(int)((double)rect.X * g.d_倍率 * g.d_補正係数),
				(int)((double)rect.Y * g.d_倍率 * g.d_補正係数),
				(int)((double)rect.Width * g.d_倍率 * g.d_補正係数),
				(int)((double)rect.Height * g.d_倍率 * g.d_補正係数))
				);


		}


		/// <summary>
		/// Walks each kind-1 level's al_assign in order and measures the gap from each unit to its
		/// previous and next neighbour. Gaps narrower than i_Unit_Text_Side_Space are flagged, and
		/// kind-2 units must touch both neighbours exactly. Only the first failure raises an
		/// assert, because b_debug is then set and stays set.
		/// </summary>
		static public void DATA_CHECK()
		{
			int i, j, k;
			int tasu = 0;	// 締まっていたらNOT_OK
			string s;
			DRAW_UNIT b, c, d;
			L g = L.GetInstance();
			foreach (DRAW_LEVEL l in g.al_level)
			{
				if (l.kind != 1)
					continue;
				for (i = 0; i < l.al_assign.Count; i++)
				{
					if (i == 0)
						b = null;
					else
						b = (DRAW_UNIT)l.al_assign[i - 1];
					c = (DRAW_UNIT)l.al_assign[i];
					if (i == l.al_assign.Count - 1)
						d = null;
					else
						d = (DRAW_UNIT)l.al_assign[i + 1];

					s = " no=" + c.no + " level=" + c.level + " kind=" + c.kind + " pos=" + i;
					// A missing neighbour leaves its gap at -1.
					j = k = -1;
					if (b != null)
						j = c.rect_area.Left + c.p_center.X - b.rect_area.Right - b.p_center.X;
					if (d != null)
						k = d.rect_area.Left + d.p_center.X - c.rect_area.Right - c.p_center.X;

					// Between two units that are not kind 2, any narrow gap is an error, including
					// a gap of 0.
					if (b != null && b.kind != 2 && c.kind != 2 && j < g.i_Unit_Text_Side_Space)
					{
						tasu = 1;
						if (g.b_debug == false)
						{
							Debug.Assert(false, "幅エラー" + s);
							g.b_debug = true;
						}
					}
					// For any kind, a gap of exactly 0 passes this test, but a positive gap below
					// the minimum does not.
					if (b != null && j != 0 && j < g.i_Unit_Text_Side_Space)
					{
						tasu = 1;
						if (g.b_debug == false)
						{
							Debug.Assert(false, "幅エラー" + s);
							g.b_debug = true;
						}
					}
					if (d != null && d.kind != 2 && c.kind != 2 && k < g.i_Unit_Text_Side_Space)
					{
						tasu = 1;
						if (g.b_debug == false)
						{
							Debug.Assert(false, "幅エラー" + s);
							g.b_debug = true;
						}
					}
					if (d != null && k != 0 && k < g.i_Unit_Text_Side_Space)
					{
						tasu = 1;
						if (g.b_debug == false)
						{
							Debug.Assert(false, "幅エラー" + s);
							g.b_debug = true;
						}
					}
					if (c.kind == 2)
					{
						if (j != 0)
						{
							tasu = 1;
							if (g.b_debug == false)
							{
								Debug.Assert(false, "Tユニットエラー" + s);
								g.b_debug = true;
							}
						}
						if (k != 0)
						{
							tasu = 1;
							if (g.b_debug == false)
							{
								Debug.Assert(false, "Tユニットエラー" + s);
								g.b_debug = true;
							}

						}
					}
				}
			}
			// The OK message is written only when b_島表示 is on and no check set tasu.
			if (g.b_島表示)
			{
				if (tasu == 0)
					Debug.WriteLine("  間隔チェック OK ");
			}
		}
		/// <summary>
		/// Linear search by A, R, G and B, so a named colour matches an unnamed one with equal
		/// components. Returns the existing index, or appends and returns the new last index.
		/// </summary>
		static public int DRAW_COLOR_SET(System.Drawing.Color color)
		{
			int i;
			L g = L.GetInstance();
			i = 0;
			foreach (Color c in g.al_color)
			{
				if (c.A == color.A && c.R == color.R && c.G == color.G && c.B == color.B)
					return ( i );
				++i;

			}
			// Stores an unnamed colour rebuilt from the packed ARGB value.
			Color dcol = Color.FromArgb(color.ToArgb());
			g.al_color.Add(dcol);
			return ( g.al_color.Count - 1);


		}
		/// <summary>
		/// A match needs the same name (case-sensitive, current culture), size and style. Otherwise
		/// a new Font built from those three values is appended and its index returned.
		/// </summary>
		static public int DRAW_FONT_SET(System.Drawing.Font font)
		{
			int i;
			L g = L.GetInstance();
			i = 0;
			foreach (Font f in g.al_font)
			{
				if (String.Compare(f.Name, font.Name, false, System.Globalization.CultureInfo.CurrentCulture) == 0 &&
					f.Size == font.Size &&
					f.Style == font.Style )
					return ( i );
				++i;

			}
			Font dfont = new Font(font.Name, font.Size, font.Style);
			g.al_font.Add(dfont);
			return ( g.al_font.Count - 1);


		}
		/// <summary>
		/// Looks up unit no in al_data. For iti 1 (top) or 3 (bottom), X is the attach offset
		/// stored at pos plus the unit centre plus p_bias.X, and Y is one text half-height above or
		/// below the centre. Any other iti returns (0,0).
		/// </summary>
		static public Point DRAW_GET_POINT(int no, short iti, int pos)
		{
			// no ユニットのno
			// iti 取り出す場所１top 3bottom
			// pos さしの位置
			Point p = new Point();
			DRAW_UNIT u;
			L g = L.GetInstance();
			u = (DRAW_UNIT )g.al_data[no];

			switch (iti)
			{
				case 1:	// 上
					p.X = (Int32 )u.al_top[pos] + u.p_center.X + g.p_bias.X;
					p.Y = u.p_center.Y - g.i_Unit_Text_HightH + g.p_bias.Y;
					break;
				case 3:	// 下
					p.X = (Int32 )u.al_bottom[pos] + u.p_center.X + g.p_bias.X;
					p.Y = u.p_center.Y +  + g.i_Unit_Text_HightH + g.p_bias.Y;
					break;
			}
			return( p );
		}
		/// <summary>
		/// Draws v as text inside a rectangle. In vertical mode it is centred on p; otherwise its
		/// right edge sits at p.X and it is centred vertically. The box starts one pixel above and
		/// left of the text and is 3 pixels wider.
		/// </summary>
		static public void DRAW_KAKUMOJI_CENTER(Graphics g, Font font, Color color, Point p, int v)
		{
			Point d;
			SolidBrush	brush = new SolidBrush(color);
			Pen pen = new Pen(color);
			Size size;
			L l = L.GetInstance();

			string s = Convert.ToString(v);
			size = 文字列大きさ(g, s, font);
			if (l.b_縦表示)
				d = new Point(p.X - size.Width / 2 -1, p.Y - size.Height / 2);
			else
				d = new Point( p.X - size.Width , p.Y - size.Height / 2 +1);
			g.DrawString(s, font, (System.Drawing.Brush)brush, d);
			g.DrawRectangle(pen, d.X - 1, d.Y - 1 , size.Width + 3, size.Height);
		}
		/// <summary>
		/// In vertical mode the text is centred horizontally with its bottom at p.Y. Otherwise it
		/// ends 3 pixels left of p.X, centred vertically.
		/// </summary>
		static public void DRAW_KAKUMOJI_RIGHT_TOP(Graphics g, Font font, Color color, Point p, int v)
		{
			Point d;
			SolidBrush	brush = new SolidBrush(color);
			Pen pen = new Pen(color);
			Size size;
			L l = L.GetInstance();

			string s = Convert.ToString(v);
			size = 文字列大きさ(g, s, font);
			if (l.b_縦表示)
				d = new Point(p.X - size.Width / 2 -1 , p.Y - size.Height);
			else
				d = new Point(p.X - size.Width -3 , p.Y - size.Height / 2);
			g.DrawString(s, font, (System.Drawing.Brush)brush, d);
			g.DrawRectangle(pen, d.X - 1, d.Y - 1 , size.Width + 3, size.Height);
		}

		/// <summary>
		/// Returns the level numbered il, creating one if needed. A new level is inserted before
		/// the first level with a higher number, or appended, so an ascending al_level stays
		/// ascending. The centre works out to il * (line + text half-height): with step 30, il=4
		/// gives 120, il=3 gives 90 and il=-3 gives -90. Even levels are kind 1 and odd levels kind
		/// 2.
		/// </summary>
		static public DRAW_LEVEL DRAW_LEVEL_GET(int il )
		{
			int i,j;
			DRAW_LEVEL l;
			L g = L.GetInstance();
			j = 0;
			foreach (DRAW_LEVEL z in g.al_level)
			{

				if (z.level == il)
					return z;
				else if (z.level > il)
				{
					l = new DRAW_LEVEL();
					l.level = il;
					i = il / 2;
					if (il % 2 == 0)
					{
						l.kind = 1;
						l.center =i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
					}
					else
					{
						l.kind = 2;
						// Integer division truncates toward zero (-1/2 is 0), so negative odd
						// levels subtract one step instead of adding it.
						if (l.level > 0)
						{
							l.center = g.i_Unit_Line_HightH + g.i_Unit_Text_HightH + 
								i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
						}
						else
						{
							l.center =  -(g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) + 
								i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
						}
					}
					g.al_level.Insert(j, l);
					return l;
				}
				++j;
			}

			l = new DRAW_LEVEL();
			l.level = il;
			i = il / 2;
			if (il % 2 == 0)
			{
				l.kind = 1;
				l.center =i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
			}
			else
			{
				l.kind = 2;
				if (l.level > 0)
				{
					l.center = g.i_Unit_Line_HightH + g.i_Unit_Text_HightH + 
						i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
				}
				else
				{
					l.center =  -(g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) + 
						i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
				}
			}
			g.al_level.Add(l);
			return l;

		}
		/// <summary>
		/// Same lookup and creation, but it also returns the level's index in al_level through pos.
		/// </summary>
		static public DRAW_LEVEL DRAW_LEVEL_GET(int il ,ref int pos)
		{
			int i,j;
			DRAW_LEVEL l;
			L g = L.GetInstance();
			j = 0;
			foreach (DRAW_LEVEL z in g.al_level)
			{

				if (z.level == il)
				{
					pos = j;
					return z;
				}
				else if (z.level > il)
				{
					l = new DRAW_LEVEL();
					l.level = il;
					i = il / 2;
					if (il % 2 == 0)
					{
						l.kind = 1;
						l.center =i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
					}
					else
					{
						l.kind = 2;
						if (l.level > 0)
						{
							l.center = g.i_Unit_Line_HightH + g.i_Unit_Text_HightH + 
								i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
						}
						else
						{
							l.center =  -(g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) + 
								i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
						}
					}
					g.al_level.Insert(j, l);
					// Entries at j and after shift one place later, so indexes held from earlier
					// lookups may now be stale.
					pos = j;
					return l;
				}
				++j;
			}

			l = new DRAW_LEVEL();
			l.level = il;
			i = il / 2;
			if (il % 2 == 0)
			{
				l.kind = 1;
				l.center =i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
			}
			else
			{
				l.kind = 2;
				if (l.level > 0)
				{
					l.center = g.i_Unit_Line_HightH + g.i_Unit_Text_HightH + 
						i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
				}
				else
				{
					l.center =  -(g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) + 
						i * (g.i_Unit_Line_HightH + g.i_Unit_Text_HightH) * 2;
				}
			}
			g.al_level.Add(l);
			pos = g.al_level.Count - 1;
			return l;

		}
		/// <summary>
		/// Draws a straight line when the points line up on the main axis. Otherwise it draws a
		/// three-segment elbow through the midpoint. For example, vertical mode with (10,0) and
		/// (50,40) goes (10,0),(10,20),(50,20),(50,40).
		/// </summary>
		static public void DRAW_LINE_CONNECT(Graphics g, Pen p, Point p1, Point p2)
		{
			int n;
			Point[] p3 = new Point[4];
			L l = L.GetInstance();
			if (l.b_縦表示)
			{
				// A one-pixel difference is snapped away so that it draws a straight line, not a
				// tiny elbow. p2 is a value copy, so the caller's point is unchanged.
				if (p1.X > p2.X && p1.X == p2.X + 1) p2.X = p1.X;
				if (p1.X < p2.X && p1.X == p2.X - 1) p2.X = p1.X;
				if (p1.X == p2.X)
				{
					g.DrawLine(p, p1, p2);
					return;
				}
				n = (p1.Y + p2.Y) / 2;
				p3[0] = p1;
				p3[1] = new Point(p1.X, n);
				p3[2] = new Point(p2.X, n);
				p3[3] = p2;
			}
			else
			{
				if (p1.Y > p2.Y && p1.Y == p2.Y + 1) p2.Y = p1.Y;
				if (p1.Y < p2.Y && p1.Y == p2.Y - 1) p2.Y = p1.Y;
				if (p1.Y == p2.Y)
				{
					g.DrawLine(p, p1, p2);
					return;
				}
				n = (p1.X + p2.X) / 2;
				p3[0] = p1;
				p3[1] = new Point(n, p1.Y);
				p3[2] = new Point(n, p2.Y);
				p3[3] = p2;
			}

			g.DrawLines(p, p3);
		}
		/// <summary>
		/// Same placement idea as the boxed label but slightly offset, with an ellipse around the
		/// text. For fonts above 7 points the ellipse starts one pixel higher.
		/// </summary>
		static public void DRAW_MARUMOJI_CENTER(Graphics g, Font font, Color color, Point p, int v)
		{
			Point d;
			SolidBrush brush = new SolidBrush(color);
			Pen pen = new Pen(color);
			Size size;
			L l = L.GetInstance();

			string s = Convert.ToString(v);
			size = 文字列大きさ(g, s, font);
			if (l.b_縦表示)
				d = new Point(p.X - size.Width / 2 -2, p.Y - size.Height / 2);
			else
				d = new Point(p.X - size.Width -1 , p.Y - size.Height / 2 +1);
			g.DrawString(s, font, (System.Drawing.Brush)brush, d);
			if (font.Size > 7)
				g.DrawEllipse(pen, d.X - 1 , d.Y - 1 , size.Width + 4, size.Height + 1);
			else
				g.DrawEllipse(pen, d.X - 1, d.Y , size.Width + 4, size.Height + 1);

		}
		static public void DRAW_MARUMOJI_RIGHT_TOP(Graphics g, Font font, Color color, Point p, int v)
		{
			Point d;
			SolidBrush brush = new SolidBrush(color);
			Pen pen = new Pen(color);
			Size size;
			L l = L.GetInstance();

			string s = Convert.ToString(v);
			size = 文字列大きさ(g, s, font);
			if (l.b_縦表示)
				d = new Point(p.X - size.Width / 2 -2, p.Y - size.Height);
			else
				d = new Point(p.X -size.Width -3, p.Y - size.Height / 2);
			g.DrawString(s, font, (System.Drawing.Brush)brush, d);
			if (font.Size > 7)
				g.DrawEllipse(pen, d.X - 1 , d.Y - 1 , size.Width + 4, size.Height + 1);
			else
				g.DrawEllipse(pen, d.X - 1, d.Y , size.Width + 4, size.Height + 1);

		}
		/// <summary>
		/// Each call appends the next bottom attach offset from the centre X and returns its index
		/// for DRAW_GET_POINT. The offsets are 0, then +i_Unit_Text_WidthH/2, then its negative,
		/// e.g. 0, 20, -20 for 40. A fourth call asserts and adds nothing.
		/// </summary>
		static public int DRAW_POINT_BOTTOM_GET(DRAW_UNIT u)
		{
			int irc;
			L l = L.GetInstance();
			switch (u.al_bottom.Count)
			{
				case 0:
					irc = 0;
					u.al_bottom.Add(irc);
					return (0);

				case 1:
					irc = (int)((double)l.i_Unit_Text_WidthH / 2.0 );
					u.al_bottom.Add(irc);
					return (1);
				case 2:
					irc = -(int)((double)l.i_Unit_Text_WidthH / 2.0 );
					u.al_bottom.Add(irc);
					return (2);
				default:
					Debug.Assert(false);
					return (0);
			}
		}
		/// <summary>
		/// The second and third calls append Y positions at 75% and 25% of rect_area's height below
		/// its Top, e.g. height 40 and top -20 give 10 and -10. A fourth call asserts.
		/// </summary>
		static public int DRAW_POINT_LEFT_GET(DRAW_UNIT u)
		{
			int irc;
			switch (u.al_left.Count)
			{
				case 0:
					irc = (int )((double)u.rect_area.Height * 0.5) + u.rect_area.Top;
					irc = (0);
					u.al_left.Add(irc);
					return (0);
				case 1:
					irc = (int )((double)u.rect_area.Height * 0.75) + u.rect_area.Top;
					u.al_left.Add(irc);
					return (1);
				case 2:
					irc = (int )((double)u.rect_area.Height * 0.25) + u.rect_area.Top;
					u.al_left.Add(irc);
					return (2);
				default:
					Debug.Assert(false);
					return (0);
			}
		}
		/// <summary>
		/// Appends Y positions at 50%, 75% and then 25% of the unit height, measured from
		/// rect_area.Top, and returns the new index. It supports at most three points.
		/// </summary>
		static public int DRAW_POINT_RIGHT_GET(DRAW_UNIT u)
		{

			int irc;
			switch (u.al_right.Count)
			{
				case 0:
					irc = (int )((double)u.rect_area.Height * 0.5) + u.rect_area.Top;
					u.al_right.Add(irc);
					return (0);
				case 1:
					irc = (int )((double)u.rect_area.Height * 0.75) + u.rect_area.Top;
					u.al_right.Add(irc);
					return (1);
				case 2:
					irc = (int )((double)u.rect_area.Height * 0.25) + u.rect_area.Top;
					u.al_right.Add(irc);
					return (2);
				default:
					Debug.Assert(false);
					return (0);
			}

		}
		/// <summary>
		/// Same sequence as the bottom version, 0 then ±i_Unit_Text_WidthH/2, stored in al_top for
		/// top connections.
		/// </summary>
		static public int DRAW_POINT_TOP_GET(DRAW_UNIT u)
		{
			int irc;
			L l = L.GetInstance();
			switch (u.al_top.Count)
			{
				case 0:
					irc = 0;
					u.al_top.Add(irc);
					return ( 0);
				case 1:
					irc = (int)((double)l.i_Unit_Text_WidthH / 2.0 );
					u.al_top.Add(irc);
					return (1);
				case 2:
					irc = -(int)((double)l.i_Unit_Text_WidthH / 2.0 );
					u.al_top.Add(irc);
					return (2);
				default:
					Debug.Assert(false);
					return (0);
			}
		}
	}
}
