/*
 * Attaches adopted children to a unit in the family-tree layout and runs the per-unit addition
 * passes in a fixed order. CHECK_ALL_DATA clears the b_lock9 marks, then calls the partner,
 * parent, adopted-child and adoptive-parent passes in turn. Before each pass it calls
 * Program.DRAW_RESET when the unit count no longer matches the stored count. It stops as soon as
 * b_stop is set. DRAW_ADD_CHILD_ADOPT makes room under the adoptive parent, creates or reuses the
 * child units two levels down and links both sides. It records the links in each person's al_set,
 * which later calls check so the same link is not added twice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;

namespace 家系
{
	public partial class myRoots : System.Windows.Forms.Form
	{
		/// <summary>
		/// Always returns 0, whether a pass set b_stop or all four passes finished, so callers
		/// learn about a stop only through b_stop itself.
		/// </summary>
		private Int32 CHECK_ALL_DATA(Program.DRAW_UNIT u)
		{
			Program.L l = Program.L.GetInstance();
			Debug.WriteLine("CHECK " + Convert.ToString(s_cnt) + " (" + u.k.human.p.name + ")" + Convert.ToString(u.k.human.p.suffix) + "=" + Convert.ToString(u.no) + "-L:" + Convert.ToString(u.level));
			foreach (Program.DRAW_UNIT lu in l.al_data)
			{
				// The shift calls below use b_lock9 to decide which units stay put, so marks left
				// over from an earlier unit must be cleared first.
				lu.b_lock9 = false;
			}

			// Each pass may append units to al_data, so the count is compared before every pass
			// and after the last one; DRAW_RESET runs only when it has changed.
			if (l.i_前回データ数 != l.al_data.Count)
				Program.DRAW_RESET();
			DRAW_ADD_PARTNER(u);
			// Once b_stop is set, the later passes are skipped for this unit.
			if (this.b_stop == true)
				return 0;

			if (l.i_前回データ数 != l.al_data.Count)
				Program.DRAW_RESET();
			DRAW_ADD_PARENT(u);
			if (this.b_stop == true)
				return 0;

			if (l.i_前回データ数 != l.al_data.Count)
				Program.DRAW_RESET();
			DRAW_ADD_CHILD_ADOPT(u);
			if (this.b_stop == true)
				return 0;

			if (l.i_前回データ数 != l.al_data.Count)
				Program.DRAW_RESET();
			DRAW_ADD_PARENT_ADOPT(u);
			if (this.b_stop == true)
				return 0;

			if (l.i_前回データ数 != l.al_data.Count)
				Program.DRAW_RESET();

			return 0;
		}

		/// <summary>
		/// Has three outcomes. A single adoptee already drawn two levels down can be reused and
		/// linked by moving the parent sideways. Otherwise the gap under the parent, or under
		/// another unit of the same person, is widened until all adoptees fit. If no such unit has
		/// a gap below it, a kind-3 connector unit is created on the parent's level and the
		/// children hang from it.
		/// </summary>
		private void DRAW_ADD_CHILD_ADOPT(Program.DRAW_UNIT oya)
		{
			Int32 i = 0;
			Int32 j = 0;
			Int32 h = 0;
			Int32 l = 0;
			Int32 m = 0;
			Int32 n = 0;
			Int32 o = 0;
			Int32 first_no = 0;
			Int32 max_no = 0;
			bool b_skip = false;
			bool b_none = false;
			Point sp = new Point();
			Point p2 = new Point();
			Point p = new Point();
			Point p3 = new Point();
			Point[] size = null;
			ArrayList al_no = new ArrayList();
			ArrayList al_kin = new ArrayList();
			Font f_temp;
			Color c_temp;

			Program.DRAW_LEVEL dl0;
			Program.DRAW_LEVEL dl1;
			Program.DRAW_LEVEL dl2;
			Program.KINSHIP k;//各兄弟一時cp;
			Program.DRAW_UNIT du1;
			Program.DRAW_UNIT du2;
			Program.DRAW_UNIT du3;
			Program.DRAW_UNIT span1 = new Program.DRAW_UNIT(), span2 = new Program.DRAW_UNIT();
			Program.DRAW_SIDES ds;
			Program.DRAW_CONNECT dc1, dc2;
			Program.DRAW_LINE dl;
			Program.QUEUE q;

			Program.L l2 = Program.L.GetInstance();

			// Returns without drawing anything when the person has no adopted children.
			Program.GET_CHILD_ADOPT_ALL(oya.k, al_kin);
			if (al_kin.Count == 0)
				return;

			// n records whether the parent's al_set already names the adoptees: 1 if a match is
			// found, 0 if a scan ends without one. The asserts require every adoptee to agree. An
			// empty al_set leaves n at -1, and drawing goes ahead.
			n = -1;
			foreach (Program.KINSHIP ki in al_kin)
			{
				o = 0;
				foreach (Program.QUEUE qe in oya.k.human.al_set)
				{
					if (qe.STR[0] == ki.human.p.name && qe.INT[0] == ki.human.p.suffix)
					{
						System.Diagnostics.Debug.Assert(n != 0);
						n = 1;
						break;
					}
					o++;
					if (o == oya.k.human.al_set.Count)
					{
						System.Diagnostics.Debug.Assert(n != 1);
						n = 0;
						break;
					}
				}
			}
			// The adoptees are already linked, for example by an earlier call for another unit of
			// the same person.
			if (n == 1)
				return;



			Program.DRAW_UNIT du;
			foreach (Program.DRAW_UNIT tdu in l2.al_data)
			{
				du = tdu;
				// b_lock is cleared on every unit so that only the units locked below are held
				// during shifting.
				du.b_lock = false;
			}

			du1 = oya;

			//検索レベルの取得
			dl0 = Program.DRAW_LEVEL_GET(du1.level);
			// Lines are stored on the level just below the parent, and the child units sit two
			// levels below it.
			dl1 = Program.DRAW_LEVEL_GET(du1.level + 1);
			dl2 = Program.DRAW_LEVEL_GET(du1.level + 2);

			m = al_kin.Count;

			// Reuse is tried only when there is exactly one adoptee and the parent has nothing
			// below it yet.
			if (m == 1 && du1.al_bottom.Count == 0)
			{
				k = (Program.KINSHIP)al_kin[0];
				foreach (Program.DRAW_UNIT tdu in dl2.al_assign)
				{
					du2 = tdu;
					if (du2.kind == 2)
					{
						;
					}
					else if (du2.k.human.p.name == k.human.p.name && du2.k.human.p.suffix == k.human.p.suffix)
					{
						// The matching unit already has a unit above it, so it is not reused.
						// b_skip also leaves al_no empty, so no other unit of the parent is tried
						// later.
						if (du2.al_top.Count != 0)
						{
							b_skip = true;
							break;
						}


						// i and j come back as the left and right bounds of the span at X 0 under
						// the parent; span1 and span2 are the units that bound it.
						Program.DRAW_UNIT_SPAN_LOWER(oya, 0, ref i, ref span1, ref j, ref span2);
						// Edges are taken as rect_area plus p_center.X. The candidate is used only
						// when its right edge equals i or its left edge equals j; otherwise the
						// search ends with the break below.
						if (((du2.rect_area.Right + du2.p_center.X) == i) || ((du2.rect_area.Left + du2.p_center.X) == j))
						{
							// When the centers already line up, the link is made with no movement.
							if ((du1.p_center.X) == (du2.p_center.X))
							{

								// Linking adds a side-2, kind-1 connect on the parent at its
								// bottom point and a side-0, kind-5 connect on the child at its
								// top point. It also adds a line on the middle level, of kind 1
								// for blood_relation 1 and kind 3 otherwise.
								du2.親NO = du1.no;

								l = Program.DRAW_POINT_BOTTOM_GET(du1);
								dc1 = new Program.DRAW_CONNECT();
								dc1.side = 2;
								dc1.displace = l;
								dc1.kind = 1;
								dc1.u1 = du2;
								du1.al_connect.Add(dc1);
								du1.i_養子数++;

								m = Program.DRAW_POINT_TOP_GET(du2);
								dc2 = new Program.DRAW_CONNECT();
								dc2.side = 0;
								dc2.displace = m;
								dc2.kind = 5;
								dc2.u1 = du1;
								du2.al_connect.Add(dc2);
								du2.i_養親数++;

								dl = new Program.DRAW_LINE();
								dl.upper_no = du1.no;
								dl.upper_pos = l;
								dl.lower_no = du2.no;
								dl.lower_pos = m;
								if (((Program.KINSHIP)al_kin[0]).blood_relation == 1)
									dl.kind = 1;
								else
									dl.kind = 3;
								dl1.al_line.Add(dl);

								// The parent's al_set gets the child's name and suffix with tag 5,
								// and the child's al_set gets the parent's with tag 4. The
								// early-return scan compares only the name and suffix.
								q = new Program.QUEUE();
								q.STR[0] = du2.k.human.p.name;
								q.INT[0] = du2.k.human.p.suffix;
								q.INT[1] = 5;
								du1.k.human.al_set.Add(q);

								q = new Program.QUEUE();
								q.STR[0] = du1.k.human.p.name;
								q.INT[0] = du1.k.human.p.suffix;
								q.INT[1] = 4;
								du2.k.human.al_set.Add(q);

								Debug.WriteLine(" CHILDADAPT1(" + du2.k.human.p.name + "_" + Convert.ToString(du2.k.human.p.suffix) + ") " + Convert.ToString(du2.no) + "-L:" + Convert.ToString(du2.level));
								return;
							}
							else if ((du1.p_center.X) < (du2.p_center.X))
							{
								// The parent is left of the child, so it is shifted right by the
								// gap between the centers. span2 is locked, and so is every unit
								// ahead of the parent on its level. For example, parent center 40
								// and child center 70 give a shift of 30.
								p.X = du1.rect_area.Left + du1.p_center.X;
								p3.X = du2.p_center.X - du1.p_center.X;
								du3 = span2;
								du3.b_lock = true;
								foreach (Program.DRAW_UNIT tdu2 in dl0.al_assign)
								{
									du = tdu2;
									if (du.no == du1.no)
									{
										break;
									}
									du.b_lock9 = true;
								}
								Program.DRAW_UNIT_SHIFT_RIGHT(du1, p3.X);

								l = Program.DRAW_POINT_BOTTOM_GET(du1);

								du2.親NO = du1.no;

								dc1 = new Program.DRAW_CONNECT();
								dc1.side = 2;
								dc1.displace = l;
								dc1.kind = 1;
								dc1.u1 = du2;
								du1.al_connect.Add(dc1);
								du1.i_養子数++;

								m = Program.DRAW_POINT_TOP_GET(du2);
								dc2 = new Program.DRAW_CONNECT();
								dc2.side = 0;
								dc2.displace = m;
								dc2.kind = 5;
								dc2.u1 = du1;
								du2.al_connect.Add(dc2);
								du2.i_養親数++;

								dl = new Program.DRAW_LINE();
								dl.upper_no = du1.no;
								dl.upper_pos = l;
								dl.lower_no = du2.no;
								dl.lower_pos = m;
								if (((Program.KINSHIP)al_kin[0]).blood_relation == 1)
									dl.kind = 1;
								else
									dl.kind = 3;
								dl1.al_line.Add(dl);

								q = new Program.QUEUE();
								q.STR[0] = du2.k.human.p.name;
								q.INT[0] = du2.k.human.p.suffix;
								q.INT[1] = 5;
								du1.k.human.al_set.Add(q);

								q = new Program.QUEUE();
								q.STR[0] = du1.k.human.p.name;
								q.INT[0] = du1.k.human.p.suffix;
								q.INT[1] = 4;
								du2.k.human.al_set.Add(q);

								Debug.WriteLine(" CHILDADAPT2(" + du2.k.human.p.name + "_" + Convert.ToString(du2.k.human.p.suffix) + ") " + Convert.ToString(du2.no) + "-L:" + Convert.ToString(du2.level));

								return;
							}
							else
							{

								// Mirror case: the parent is shifted left by the gap between the
								// centers, with span1 locked and every unit to its right marked.
								p.X = du1.rect_area.Right + du1.p_center.X;
								p3.X = du1.p_center.X - du2.p_center.X;
								du3 = span1;
								du3.b_lock = true;
								foreach (Program.DRAW_UNIT tdu2 in dl0.al_assign)
								{
									du = tdu2;
									if (du.p_center.X > du1.p_center.X)
									{
										du.b_lock9 = true;
									}
								}
								Program.DRAW_UNIT_SHIFT_LEFT(du1, p3.X);

								l = Program.DRAW_POINT_BOTTOM_GET(du1);

								du2.親NO = du1.no;

								dc1 = new Program.DRAW_CONNECT();
								dc1.side = 2;
								dc1.displace = l;
								dc1.kind = 1;
								dc1.u1 = du2;
								du1.al_connect.Add(dc1);
								du1.i_養子数++;

								m = Program.DRAW_POINT_TOP_GET(du2);
								dc2 = new Program.DRAW_CONNECT();
								dc2.side = 0;
								dc2.displace = m;
								dc2.kind = 5;
								dc2.u1 = du1;
								du2.al_connect.Add(dc2);
								du2.i_養親数++;

								dl = new Program.DRAW_LINE();
								dl.upper_no = du1.no;
								dl.upper_pos = l;
								dl.lower_no = du2.no;
								dl.lower_pos = m;
								if (((Program.KINSHIP)al_kin[0]).blood_relation == 1)
									dl.kind = 1;
								else
									dl.kind = 3;
								dl1.al_line.Add(dl);

								q = new Program.QUEUE();
								q.STR[0] = du2.k.human.p.name;
								q.INT[0] = du2.k.human.p.suffix;
								q.INT[1] = 5;
								du1.k.human.al_set.Add(q);

								q = new Program.QUEUE();
								q.STR[0] = du1.k.human.p.name;
								q.INT[0] = du1.k.human.p.suffix;
								q.INT[1] = 4;
								du2.k.human.al_set.Add(q);

								Debug.WriteLine(" CHILDADAPT3(" + du2.k.human.p.name + "_" + Convert.ToString(du2.k.human.p.suffix) + ") " + Convert.ToString(du2.no) + "-L:" + Convert.ToString(du2.level));
								return;
							}
						}
						// The matching unit was found but did not border the span, so a fresh
						// layout follows.
						break;
					}
				}
			}

			// Gathers the numbers of other non-kind-2 units drawn for the same person as the
			// parent; they serve as fallback hosts when the parent has no span below it.
			if (b_skip == false)
			{
				//l2.al_data内で該当名戸籍No取得
				al_no.Clear();
				foreach (Program.DRAW_UNIT tdu in l2.al_data)
				{
					du2 = tdu;
					if (du2.no == oya.no)
					{
						;
					}
					else if (du2.kind == 2)
					{
						;
					}
					else if (du2.k.human.p.name == oya.k.human.p.name && du2.k.human.p.suffix == oya.k.human.p.suffix)
					{
						al_no.Add(du2.no);
					}
				}
			}

			// Each pass either adjusts positions and repeats or breaks out. It breaks when the
			// children fit between i and j, or when no host is left.
			while (true)
			{
				ds = Program.DRAW_UNIT_GET_SIDES(oya);


				//該当unit(s)を含むspanを得る
				Program.DRAW_UNIT_SPAN_LOWER(oya, oya.p_center.X, ref i, ref span1, ref j, ref span2);

				// A j of int.MinValue means there is no span below this unit, so the next stored
				// unit of the same person becomes the host and the levels are fetched again.
				if (j == int.MinValue)
				{
					//親に下がる
					if (al_no.Count < 1)
					{
						b_none = true;
						break;
					}
					// Unit numbers are used directly as indexes into al_data.
					oya = (Program.DRAW_UNIT)(l2.al_data[((Int32)al_no[0])]);
					al_no.RemoveAt(0);
					dl0 = Program.DRAW_LEVEL_GET(oya.level);
					dl1 = Program.DRAW_LEVEL_GET(oya.level + 1);
					dl2 = Program.DRAW_LEVEL_GET(oya.level + 2);
					continue;
				}
				oya.b_lock = true;
				oya.b_lock9 = true;

				l = 0;
				n = 0;
				// Each adoptee's width is INT[1] minus INT[0] from 付随, with the left extent stored
				// as a negative offset.
				for (; n < m; n++)
				{
					k = (Program.KINSHIP)al_kin[n];
					l = l - k.human.付随.INT[0] + k.human.付随.INT[1];
				}

				//追加成員の合計の幅を得る
				l = l + l2.i_Unit_Text_Side_Space * (m - 1);
				// Worked example: two adoptees of width 40 and a side space of 5 give 80 + 5 = 85,
				// which is rounded to 86 so that half of it is a whole number.
				if ((l % 2) == 1)
					l = l + 1;

				// With those numbers and center 0, the needed range runs from sp.X = -48 to p2.X =
				// 48, one side space beyond the children on each side.
				sp.X = oya.p_center.X - l / 2 - l2.i_Unit_Text_Side_Space;
				p2.X = sp.X + l + l2.i_Unit_Text_Side_Space * 2;

				//スペースが作れるか？
				if ((ds.right == null) ||
					(ds.right_span >= l2.i_Unit_Text_Side_Space))
				{
					// The needed range starts left of i while the right side has room. When there
					// is slack to the right, the right neighbour is trimmed first and the parent
					// moves right.
					if (sp.X < i)
					{
						if (p2.X < j)
						{
							p.X = j - p2.X;
							// Trimming only happens when the right neighbour touches directly,
							// with a zero span. The move is capped so that the neighbour keeps at
							// least i_Unit_T_WidthH.
							if ((ds.right != null) && (ds.right_span == 0))
							{
								if (Math.Abs(ds.right.rect_area.X) > (l2.i_Unit_T_WidthH))
								{
									p3.X = Math.Abs(ds.right.rect_area.X) - (l2.i_Unit_T_WidthH);
									if (p.X > p3.X)
										p.X = p3.X;


									ds.right.rect_area.X = ds.right.rect_area.X + p.X;
									ds.right.rect_area.Width = ds.right.rect_area.Width - p.X;

									oya.p_center.X = oya.p_center.X + p.X;
									oya.b_移動 = true;

									//unitが切りそろえられた分だけspanを短かくする
									if (ds.left == null)
										continue;
									if (ds.left_span != 0)
										continue;

									ds.left.rect_area.Width = ds.left.rect_area.Width + p.X;
									continue;
								}
							}


						}

						// Without trimming, the parent is shifted right by the shortfall i - sp.X.
						// Units before it on its level are marked so they stay put.
						p.X = i - sp.X;
						foreach (Program.DRAW_UNIT tdu in dl0.al_assign)
						{
							du = tdu;
							if (du.no == oya.no)
							{
								break;
							}
							du.b_lock9 = true;
						}
						oya.b_lock9 = false;
						Program.DRAW_UNIT_SHIFT_RIGHT(oya, p.X);
					}
					else if (j < p2.X)
					{
						//uRGhがuunit2より長い時
						p.X = p2.X - j;
						// The needed range passes j, so the lower-level unit span2 and the units
						// after it are pushed right by p2.X - j.
						foreach (Program.DRAW_UNIT tdu in dl2.al_assign)
						{
							du = tdu;
							if (du.no == span2.no)
							{
								break;
							}
							du.b_lock9 = true;
						}
						Program.DRAW_UNIT_SHIFT_RIGHT(span2, p.X);
					}
					else
					{
						// The range fits inside the span.
						break;
					}
				}
				else
				{
					// The right side has no free room. The left side is tried, using the mirror of
					// the steps above.
					if (j < p2.X)
					{
						if (sp.X < i)
						{
							//uRGwがUunitwより長い時
							p.X = i - sp.X;
							// The touching left neighbour is shortened, down to no less than
							// i_Unit_T_WidthH, and the parent moves left by the same amount.
							if ((ds.left != null) && (ds.left_span == 0))
							{
								if (ds.left.rect_area.Right > (l2.i_Unit_T_WidthH))
								{
									p3.X = ds.left.rect_area.Right - (l2.i_Unit_T_WidthH);
									if (p.X > p3.X)
										p.X = p3.X;

									ds.left.rect_area.Width = ds.left.rect_area.Width - p.X;

									oya.p_center.X = oya.p_center.X - p.X;

									if (ds.right == null)
										continue;
									if (ds.right_span != 0)
										continue;

									ds.right.rect_area.X = ds.right.rect_area.X - p.X;
									ds.right.rect_area.Width = ds.right.rect_area.Width + p.X;
									continue;
								}
							}
						}

						// The parent is shifted left by the overshoot p2.X - j, while units right
						// of it on its level are marked to hold.
						p.X = p2.X - j;
						foreach (Program.DRAW_UNIT tdu in dl0.al_assign)
						{
							du = tdu;
							if (du.p_center.X > oya.p_center.X)
							{
								du.b_lock9 = true;
							}
						}
						oya.b_lock9 = false;
						Program.DRAW_UNIT_SHIFT_LEFT(oya, p.X);
					}
					else if (sp.X < i)
					{
						//uRGwがUunitwより長い時
						p.X = i - sp.X;
						// The needed range starts left of i, so span1 and the lower units left of
						// it are pushed left.
						foreach (Program.DRAW_UNIT tdu in dl2.al_assign)
						{
							du = tdu;
							if (du.p_center.X > span1.p_center.X)
							{
								du.b_lock9 = true;
							}
						}
						Program.DRAW_UNIT_SHIFT_LEFT(span1, p.X);
					}
					else
					{
						break;
					}
				}
			}

			// A host with enough room was found, so the child units are created directly under it.
			if (b_none == false)
			{
				oya.b_lock = false;
				oya.b_lock9 = false;

				l = Program.DRAW_POINT_BOTTOM_GET(oya);
				// The current data count is handed to DRAW_UNIT_SET_DEPEND for each child.
				first_no = l2.al_data.Count;

				//データサイズを配列で得られる様にする
				size = new Point[m];
				o = 0;
				for (; o < m; o++)
				{
					k = (Program.KINSHIP)al_kin[o];
					size[o].X = -k.human.付随.INT[0];
					size[o].Y = k.human.付随.INT[1];
				}

				// After this call, positions 0 to m-1 of al_no are read as the new child units, in
				// the same order as al_kin.
				Program.DRAW_UNIT_DIRECT_N_GET(dl2.level, oya.p_center.X, size, al_no);
				Program.DRAW_UNIT_SET_BROTHER(al_no);


				o = 0;
				for (; o < m; o++)
				{
					du3 = (Program.DRAW_UNIT)al_no[o];

					du3.k = (Program.KINSHIP)al_kin[o];


					// Children whose name and suffix match l2.ks get the name font and colour.
					// Others get the man style when sex is "男" and the woman style otherwise.
					if (du3.k.human.p.name == l2.ks.human.p.name && du3.k.human.p.suffix == l2.ks.human.p.suffix)
					{
						f_temp = l2.f_name;
						c_temp = l2.c_name;
					}
					else
					{
						if (du3.k.human.sex == "男")
						{
							f_temp = l2.f_man_name;
							c_temp = l2.c_man_name;
						}
						else
						{
							f_temp = l2.f_woman_name;
							c_temp = l2.c_woman_name;
						}
					}

					du3.font_iti = Program.DRAW_FONT_SET(f_temp);
					du3.color_iti = Program.DRAW_COLOR_SET(c_temp);
					du3.親NO = oya.no;

					dc1 = new Program.DRAW_CONNECT();
					dc1.side = 2;
					dc1.displace = l;
					dc1.kind = 1;
					dc1.u1 = du3;
					oya.al_connect.Add(dc1);
					oya.i_養子数++;

					h = Program.DRAW_POINT_TOP_GET(du3);
					dc2 = new Program.DRAW_CONNECT();
					dc2.side = 0;
					dc2.displace = h;
					dc2.kind = 5;
					dc2.u1 = oya;
					du3.al_connect.Add(dc2);
					du3.i_養親数++;

					dl = new Program.DRAW_LINE();
					dl.upper_no = oya.no;
					dl.upper_pos = l;
					dl.lower_no = du3.no;
					dl.lower_pos = h;
					if (du3.k.blood_relation == 1)
						dl.kind = 1;
					else
						dl.kind = 3;
					dl1.al_line.Add(dl);

					// first_no is passed along with each new child.
					Program.DRAW_UNIT_SET_DEPEND(du3, first_no);


					q = new Program.QUEUE();
					q.STR[0] = du3.k.human.p.name;
					q.INT[0] = du3.k.human.p.suffix;
					q.INT[1] = 5;
					oya.k.human.al_set.Add(q);

					q = new Program.QUEUE();
					q.STR[0] = oya.k.human.p.name;
					q.INT[0] = oya.k.human.p.suffix;
					q.INT[1] = 4;
					du3.k.human.al_set.Add(q);

					Debug.WriteLine(" CHILDADAPT4(" + du3.k.human.p.name + "_" + Convert.ToString(du3.k.human.p.suffix) + ") " + Convert.ToString(du3.no) + "-L:" + Convert.ToString(du3.level));
				}
				return;
			}

			//存在しない場合
			//アタリ判定
			size = new Point[1];
			// No unit of the person has a span below it. A kind-3 unit as wide as the text width
			// is placed on the parent's level to carry the children.
			size[0].X = l2.i_Unit_Text_WidthH;
			size[0].Y = l2.i_Unit_Text_WidthH;

			Program.DRAW_UNITS_GET(al_no, dl0, size, oya.p_center.X, ref max_no);
			du = (Program.DRAW_UNIT)al_no[0];
			du.kind = 3;
			// The parent and the new unit share a connector number. A new one is taken from
			// l2.i_connector only when the parent has none.
			if (oya.connector == 0)
			{
				l2.i_connector = l2.i_connector + 1;
				oya.connector = l2.i_connector;
			}
			du.connector = oya.connector;
			du.k = oya.k;
			du.font_iti = oya.font_iti;
			du.color_iti = oya.color_iti;

			// The newly placed unit is expected to have a span below it.
			Program.DRAW_UNIT_SPAN_LOWER(du, du.p_center.X, ref i, ref span1, ref j, ref span2);
			System.Diagnostics.Debug.Assert(j != int.MinValue);

			//追加成員の合計の幅を得る
			l = 0;
			n = 0;
			for (; n < m; n++)
			{
				k = (Program.KINSHIP)al_kin[n];
				l = l - k.human.付随.INT[0] + k.human.付随.INT[1];
			}
			l = l + l2.i_Unit_Text_Side_Space * (m - 1);

			l = Program.DRAW_POINT_BOTTOM_GET(du);

			first_no = l2.al_data.Count;

			//unit_Direct_Nomalに必要なデータを生成する
			size = new Point[m];
			n = 0;
			for (; n < m; n++)
			{
				k = (Program.KINSHIP)al_kin[n];
				size[n].X = -k.human.付随.INT[0];
				size[n].Y = k.human.付随.INT[1];
			}

			// The children are placed two levels down around the connector's center; max_no
			// receives a position from DRAW_UNITS_GET.
			Program.DRAW_UNITS_GET(al_no, dl2, size, du.p_center.X, ref max_no);
			Program.DRAW_UNIT_SET_BROTHER(al_no);

			// At or right of zero, both end up at the larger of the two values: with center 100
			// and max_no 80 the children move by +20, and with center 60 the connector moves to
			// 80. Left of zero, the smaller value is used instead.
			if (du.p_center.X != max_no)
			{
				if (du.p_center.X >= 0)
				{
					if (du.p_center.X > max_no)
					{
						foreach (Program.DRAW_UNIT tdu in al_no)
						{
							du2 = tdu;
							du2.p_center.X = du2.p_center.X + du.p_center.X - max_no;
							du2.b_移動 = true;
						}
					}
					else
					{
						du.p_center.X = du.p_center.X + max_no - du.p_center.X;
						du.b_移動 = true;
					}
				}
				else
				{
					if (du.p_center.X < max_no)
					{
						foreach (Program.DRAW_UNIT tdu in al_no)
						{
							du2 = tdu;
							du2.p_center.X = du2.p_center.X - (max_no - du.p_center.X);
							du2.b_移動 = true;
						}
					}
					else
					{
						du.p_center.X = du.p_center.X - (du.p_center.X - max_no);
						du.b_移動 = true;
					}
				}
			}

			// Each child is linked to the connector unit rather than the parent, in the same way
			// as in the direct case.
			o = 0;
			for (; o < m; o++)
			{
				du3 = (Program.DRAW_UNIT)al_no[o];

				du3.k = (Program.KINSHIP)al_kin[o];


				if (du3.k.human.p.name == l2.ks.human.p.name && du3.k.human.p.suffix == l2.ks.human.p.suffix)
				{
					f_temp = l2.f_name;
					c_temp = l2.c_name;
				}
				else
				{
					if (du3.k.human.sex == "男")
					{
						f_temp = l2.f_man_name;
						c_temp = l2.c_man_name;
					}
					else
					{
						f_temp = l2.f_woman_name;
						c_temp = l2.c_woman_name;
					}
				}

				du3.font_iti = Program.DRAW_FONT_SET(f_temp);
				du3.color_iti = Program.DRAW_COLOR_SET(c_temp);
				du3.親NO = du.no;

				dc1 = new Program.DRAW_CONNECT();
				dc1.side = 2;
				dc1.displace = l;
				dc1.kind = 1;
				dc1.u1 = du3;
				du.al_connect.Add(dc1);
				du.i_養子数++;

				h = Program.DRAW_POINT_TOP_GET(du3);
				dc2 = new Program.DRAW_CONNECT();
				dc2.side = 0;
				dc2.displace = h;
				dc2.kind = 5;
				dc2.u1 = du;
				du3.al_connect.Add(dc2);
				du3.i_養親数++;

				dl = new Program.DRAW_LINE();
				dl.upper_no = du.no;
				dl.upper_pos = l;
				dl.lower_no = du3.no;
				dl.lower_pos = h;
				if (du3.k.blood_relation == 1)
					dl.kind = 1;
				else
					dl.kind = 3;
				dl1.al_line.Add(dl);

				Program.DRAW_UNIT_SET_DEPEND(du3, first_no);


				q = new Program.QUEUE();
				q.STR[0] = du3.k.human.p.name;
				q.INT[0] = du3.k.human.p.suffix;
				q.INT[1] = 5;
				du.k.human.al_set.Add(q);

				q = new Program.QUEUE();
				q.STR[0] = du.k.human.p.name;
				q.INT[0] = du.k.human.p.suffix;
				q.INT[1] = 4;
				du3.k.human.al_set.Add(q);

				Debug.WriteLine(" CHILDADAPT5(" + du3.k.human.p.name + "_" + Convert.ToString(du3.k.human.p.suffix) + ") " + Convert.ToString(du3.no) + "-L:" + Convert.ToString(du3.level));
			}
		}
	}
}
