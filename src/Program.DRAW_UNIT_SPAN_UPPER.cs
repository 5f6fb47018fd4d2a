/*
 * Computes, for unit cu, an open horizontal window (pl, pr) on the level two above it, bounded by
 * units there whose connections reach cu's level on the left or on the right. The bounds start
 * unbounded and are narrowed, then walked outward through neighbours from DRAW_UNIT_GET_SIDES
 * until a gap is wide enough. Whenever the window closes, pl becomes int.MaxValue and pr becomes
 * int.MinValue. A nonzero cl or cr also closes a side when cu's touching chain on that side holds
 * a unit with al_top entries.
 */
using System.Windows.Forms;
using System.Management;

namespace 家系
{
	static partial class Program
	{
		/// <summary>
		/// よつ移動
		///		右だけは動かなくするように
		/// </summary>
		public static void DRAW_UNIT_SPAN_UPPER(DRAW_UNIT cu, int cl, int cr, ref int pl, ref int pr)
		{
			int tl, tr;
			DRAW_UNIT u, u2, du_left = null, du_right = null;
			DRAW_SIDES ds;

			L l = L.GetInstance();
			DRAW_LEVEL drl = DRAW_LEVEL_GET(cu.level - 2);

			pl = int.MinValue;
			pr = int.MaxValue;
			// tl and tr record whether a left bound or a right bound has been found yet.
			tl = tr = 0;
			foreach (DRAW_UNIT w in drl.al_assign)
				foreach (DRAW_CONNECT dc in w.al_connect)
				{
					// An endpoint on cu's level to the left of cu makes w a left bound, and the
					// rightmost right edge wins; otherwise w is a right bound, and the leftmost
					// left edge wins. Once both sides are known and they meet or cross, the window
					// is empty.
					if (dc.u1.level == cu.level)
					{
						if (dc.u1.p_center.X < cu.p_center.X)
						{
							if (pl < w.p_center.X + w.rect_area.Right)
							{
								pl = w.p_center.X + w.rect_area.Right;
								du_left = (DRAW_UNIT)l.al_data[w.no];
							}
							tl = 1;
							if (tr == 1 && pl >= pr)
							{
								pl = int.MaxValue;
								pr = int.MinValue;
								return;
							}
						}
						else
						{
							if (pr > w.p_center.X + w.rect_area.Left)
							{
								pr = w.p_center.X + w.rect_area.Left;
								du_right = (DRAW_UNIT)l.al_data[w.no];
							}
							tr = 1;
							if (tl == 1 && pl >= pr)
							{
								pl = int.MaxValue;
								pr = int.MinValue;
								return;
							}
						}
					}
					// The second endpoint is optional and is tested the same way.
					if (dc.u2 == null)
						continue;
					if (dc.u2.level == cu.level)
					{
						if (dc.u2.p_center.X < cu.p_center.X)
						{
							if (pl < w.p_center.X + w.rect_area.Right)
							{
								pl = w.p_center.X + w.rect_area.Right;
								du_left = (DRAW_UNIT)l.al_data[w.no];
							}
							tl = 1;
							if (tr == 1 && pl >= pr)
							{
								pl = int.MaxValue;
								pr = int.MinValue;
								return;
							}
						}
						else
						{
							if (pr > w.p_center.X + w.rect_area.Left)
							{
								pr = w.p_center.X + w.rect_area.Left;
								du_right = (DRAW_UNIT)l.al_data[w.no];
							}
							tr = 1;
							if (tl == 1 && pl >= pr)
							{
								pl = int.MaxValue;
								pr = int.MinValue;
								return;
							}
						}
					}
				}
			if (pl != int.MinValue)
			{
				for (; ; )
				{
					ds = DRAW_UNIT_GET_SIDES(du_left);
					if (ds.right == null)
					{	//pr が 無限に設定されて、corector なし
						pr = int.MaxValue;
						du_right = null;
						break;
					}
					// Gap check: the space to du_left's right neighbour must be at least twice the
					// side space plus du_left's width; for example, a side space of 5 and a width
					// of 40 need a span of 50.
					if (!(ds.right_span < l.i_Unit_Text_Side_Space * 2 + du_left.rect_area.Width))
					{
						// If the gap is wide enough but its far unit still lies left of cu's
						// center, the left bound just moves past that unit; otherwise the window
						// becomes that gap, ending at the neighbour's left edge.
						if (ds.right.rect_area.Right + ds.right.p_center.X < cu.p_center.X)
						{
							pl = ds.right.rect_area.Right + ds.right.p_center.X;
							if (pl < pr)
							{
								du_left = ds.right;
								continue;
							}
							else
							{
								pl = int.MaxValue;
								pr = int.MinValue;
								return;
							}
						}
						pr = ds.right.rect_area.Left + ds.right.p_center.X;
						du_right = (DRAW_UNIT)l.al_data[ds.right.no];
						pl = pr - ds.right_span;
						break;
					}
					// If the gap is too narrow, the left bound skips past the neighbour and the
					// walk repeats, unless the bounds have crossed.
					pl = ds.right.rect_area.Right + ds.right.p_center.X;
					if (pl < pr)
						du_left = (DRAW_UNIT)l.al_data[ds.right.no];
					else
					{
						pl = int.MaxValue;
						pr = int.MinValue;
						return;
					}
				}
			}
			if (pr != int.MaxValue)
			{
				for (; ; )
				{
					// The same walk, mirrored, runs leftward from the right bound.
					ds = DRAW_UNIT_GET_SIDES(du_right);
					if (ds.left == null)
					{	//pl が 無限に設定されて、corector なし
						pl = int.MinValue;
						du_left = null;
						break;
					}
					if (!(ds.left_span < l.i_Unit_Text_Side_Space * 2 + du_right.rect_area.Width))
					{
						if (ds.left.rect_area.Left + ds.left.p_center.X > cu.p_center.X)
						{
							pr = ds.left.rect_area.Left + ds.left.p_center.X;
							if (pl < pr)
							{
								du_right = ds.left;
								continue;
							}
							else
							{
								pl = int.MaxValue;
								pr = int.MinValue;
								return;
							}
						}
						pl = ds.left.rect_area.Right + ds.left.p_center.X;
						du_left = (DRAW_UNIT)l.al_data[ds.left.no];
						pr = pl + ds.left_span;
						break;
					}
					pr = ds.left.rect_area.Left + ds.left.p_center.X;
					if (pl < pr)
						du_right = (DRAW_UNIT)l.al_data[ds.left.no];
					else
					{
						pl = int.MaxValue;
						pr = int.MinValue;
						return;
					}
				}
			}

			//左
			//	左連れ合いの場合、左に移動出来ない
			if (cl != 0)
			{
				u = cu;
				for (; (u2 = DRAW_UNIT_GET_LEFT(u)) != null; )
				{
					// Touching edges mark a left partner; the walk passes through center-kind
					// units and closes the left side at a partner that has al_top entries.
					if (u2.rect_area.Right + u2.p_center.X == u.rect_area.Left + u.p_center.X)
					{	//左連れ合い
						u = u2;
						if (u.kind == DRAW_UNIT.TYPE_CENTER)
							continue;
						if (u.al_top.Count > 0)
						{	//背景がある人と左連れ合い
							pl = int.MaxValue;
							return;
						}
					}
					else
					{	//左連れ合いじゃない
						break;
					}
				}
			}

			//固定
			//右
			//	右連れ合いの場合、右にさがれない
			if (cr != 0)
			{
				u = cu;
				for (; (u2 = DRAW_UNIT_GET_RIGHT(u)) != null; )
				{
					if (u2.rect_area.Left + u2.p_center.X == u.rect_area.Right + u.p_center.X)
					{	//右連れ合い
						u = u2;
						if (u.kind == DRAW_UNIT.TYPE_CENTER)
							continue;
						if (u.al_top.Count > 0)
						{
							// Here only pr is closed, and the walk stops without returning.
							pr = int.MinValue;
							break;
						}
					}
					else
					{	//右連れ合いじゃない
						break;
					}
				}
			}
		}
	}
}
