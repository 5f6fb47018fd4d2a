/*
 * Places the adoptive parents of a drawn unit u on the level numbered u.level - 2, together with
 * their whole row of adoptive children on u's own level. A parent is skipped when u's person
 * already records it in al_set. An already drawn parent unit is first handed to
 * DRAW_ADOPT_KO_TO_OYA, and is skipped when that returns 0. Otherwise a new parent unit is made,
 * and the parent or u is moved sideways so the connecting line is straight. Connection records,
 * DRAW_LINE entries on level u.level - 1 and paired QUEUE entries on both persons are then added.
 * When u has no top connections and DRAW_UNIT_SPAN_UPPER gives usable bounds, u's co-adoptees are
 * built to its left and right; otherwise the L40 block builds the parent and a full child row
 * centred under it, widening the parent level until the row fits.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Management;
using System.Diagnostics;

namespace 家系
{
	public partial class myRoots : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns nothing. The results are the units handed back in ka by the DRAW_UNIT getters,
		/// plus the connection, line and queue records added to them. It returns at once when u's
		/// person has no adoptive parents.
		/// </summary>
		private void DRAW_ADD_PARENT_ADOPT( Program.DRAW_UNIT u )
		{
			// These single-letter ints are reused for unrelated things: i is a found flag, then a
			// distance or a loop index; k is a row width, then a connection point; j is a return
			// code, then a unit count.
			int i, j, k, l, m, n, lw;
			int ln = 0, rn = 0, dp = 0;
			// Only the X of w1 and w2 is ever set or read, as scratch values.
			Point w1 = new Point(), w2 = new Point();
			Point[] p = null;
			ArrayList ka = new ArrayList();
			ArrayList wa = new ArrayList();
			ArrayList wb = new ArrayList();
		
			Font wf;
			Color wc;
			Program.DRAW_LEVEL lu, lv, lt;
			Program.KINSHIP k1;
			Program.DRAW_UNIT u1, u2, u3, w3;
			Program.DRAW_UNIT w1u = new Program.DRAW_UNIT();
			Program.DRAW_UNIT w2u = new Program.DRAW_UNIT();
			Program.DRAW_SIDES sd;
			Program.QUEUE q;
			Program.L lrt = Program.L.GetInstance();
			Program.DRAW_UNIT ww;
			Program.DRAW_CONNECT c1;
			Program.DRAW_CONNECT c2;
			Program.DRAW_LINE l1;
			Program.DRAW_CONNECT c3;
			Program.DRAW_CONNECT c4;
			Program.DRAW_LINE l2;
			Program.DRAW_CONNECT c5;
			Program.DRAW_CONNECT c6;
			Program.DRAW_LINE l3;
			Program.DRAW_CONNECT c7;
			Program.DRAW_CONNECT c8;
			Program.DRAW_LINE l4;
		
			// Clears b_lock on every unit before any layout work; the widening loop further down
			// clears it again on each pass.
			foreach(Program.DRAW_UNIT wu in lrt.al_data)
			{
				ww = (Program.DRAW_UNIT)wu;
				ww.b_lock = false;
			}
			// wa receives the KINSHIP records of u's adoptive parents. lu, lv and lt below are the
			// levels u.level - 2, u.level - 1 and u's own level.
			Program.GET_PARENT_ADOPT_ALL( u, wa );
			if( wa.Count == 0 ) return;
			lu = Program.DRAW_LEVEL_GET( u.level - 2 );
			lv = Program.DRAW_LEVEL_GET( u.level - 1 );
			lt = Program.DRAW_LEVEL_GET( u.level );

			// Each adoptive parent is handled on its own. Apart from the early skips, an iteration
			// ends either at the continue after the span-based placement or by running through the
			// L40 block.
			foreach( Program.KINSHIP k5 in wa )
			{
				// Skips a parent whose name and suffix already sit in u's al_set. The type 4 entry
				// added to the child further down is what makes a later call for the same pair do
				// nothing.
				i = 0;
				foreach( Program.QUEUE q1 in u.k.human.al_set )
				{
					if( q1.STR[0] == k5.human.p.name && q1.INT[0] == k5.human.p.suffix )
					{
						i = 1;
						break;
					}
				}
				if( i == 1 )
				{
					continue;
				}

				//u1 = 生成する単位線を母とする単位線
				u1 = null;
				// Looks for an already drawn unit of this parent, ignoring kind 2 units; the first
				// match is used.
				foreach( Program.DRAW_UNIT w5 in lrt.al_data )
				{
					if( w5.kind == 2 )
					{
						continue;
					}
					if( w5.k.human.p.name == k5.human.p.name && w5.k.human.p.suffix == k5.human.p.suffix )
					{
						u1 = w5;
						break;
					}
				}
				// wb lists all adoptive children of this parent, in the order the row below is
				// built.
				Program.GET_CHILD_ADOPT_ALL( k5, wb );
				Debug.Assert( wb.Count != 0 );
				// An existing parent unit goes to DRAW_ADOPT_KO_TO_OYA. A 0 result skips this
				// parent, and any other result goes on to place a new parent unit.
				if( u1 != null )
				{
					j = DRAW_ADOPT_KO_TO_OYA( u, u1 );
					if( j == 0 )
					{
						continue;
					}
				}

				//連子がいるか調べる
				n = m = 0;
				// n counts the children before u in wb, and m those after it. Example: wb = [A, u,
				// B, C] stops at u with n = 1 and m = 4 - 1 - 1 = 2. If u is not found, n ends as
				// wb.Count and m stays 0.
				foreach( Program.KINSHIP k4 in wb )
				{
					if( k4.human.p.name == u.k.human.p.name && k4.human.p.suffix == u.k.human.p.suffix )
					{
						m = wb.Count - n - 1;
						break;
					}
					n++;
				}
				if( u.al_top.Count == 0 )
				{
					//養子列の左右端を得る。
					Program.DRAW_UNIT_SPAN_UPPER( u, n, m, ref ln, ref rn );
					// These tests send the work to L40 in three cases: when ln is int.MaxValue and
					// rn is int.MinValue; when ln is int.MaxValue although n siblings must go
					// left; or when rn is int.MinValue although m must go right.
					if( ln == int.MaxValue && rn == int.MinValue )
					{
						goto L40;
					}
					if( ln == int.MaxValue && n > 0 )
					{
						goto L40;
					}
					if( rn == int.MinValue && m > 0 )
					{
						goto L40;
					}

					// p[0] holds the new unit's extent left (X) and right (Y) of its centre. When
					// DRAW_UNIT_SET_DEPEND_check holds, both are i_Unit_Text_WidthH; otherwise
					// they are the 付随 values, with the left one sign-flipped.
					p = new Point[1];
					if( Program.DRAW_UNIT_SET_DEPEND_check( k5 ) )
					{
						p[0].X = lrt.i_Unit_Text_WidthH;
						p[0].Y = lrt.i_Unit_Text_WidthH;
					}
					else
					{
						//付随 dpはこのパラメタの負値
						p[0].X = -k5.human.付随.INT[0];
						p[0].Y = k5.human.付随.INT[1];
					}

					//養親の上に養子を生成する
					if( rn != int.MaxValue )
					{
						// With rn not int.MaxValue, the parent is requested between ln and rn by
						// DRAW_UNIT_LEFT_U_GET. This same test picks the alignment branch below.
						Program.DRAW_UNIT_LEFT_U_GET( lu.level, ln, rn, ka, p );
					}
					else
					{
						if( ln == int.MinValue )
						{
							//最上位レベルで一番左にいる養子を生成する
							w2.X = u.p_center.X + u.rect_area.Left - lrt.i_Unit_Text_Side_Space;
							// When ln is int.MinValue, u's left edge less the side spacing stands
							// in for it.
							Program.DRAW_UNIT_RIGHT_U_GET( lu.level, w2.X, rn, ka, p );
						}
						else
						{
							Program.DRAW_UNIT_RIGHT_U_GET( lu.level, ln, rn, ka, p );
						}
					}

					// ka[0] is the new adoptive parent. Its font and colour come from the name
					// settings when it is the person lrt.ks, from the male settings for sex "男",
					// and from the female settings for anything else.
					u2 = (Program.DRAW_UNIT)ka[0];
					u2.k = k5;
					if( u2.k.human.p.name == lrt.ks.human.p.name && u2.k.human.p.suffix == lrt.ks.human.p.suffix )
					{
						wf = lrt.f_name;
						wc = lrt.c_name;
					}
					else
					{
						if( u2.k.human.sex == "男" )
						{
							wf = lrt.f_man_name;
							wc = lrt.c_man_name;
						}
						else
						{
							wf = lrt.f_woman_name;
							wc = lrt.c_woman_name;
						}
					}
					u2.font_iti = Program.DRAW_FONT_SET( wf );
					u2.color_iti = Program.DRAW_COLOR_SET( wc );

					//依存度数の処理
					Program.DRAW_UNIT_SET_DEPEND( u2 );

					//養子を横に移動させて親子関係が直線になるようにする x
					if( u.p_center.X != u2.p_center.X )
					{
						// Lines the parent up over u. In this branch, a parent right of u is moved
						// left; otherwise u is moved left under the parent.
						if( rn != int.MaxValue )
						{
							//養子を右に移動させる
							if( u.p_center.X < u2.p_center.X )
							{
								// i is capped so u2's left edge keeps i_Unit_Text_Side_Space from
								// its left neighbour u3. Example: centres 100 and 60 give i = 40.
								// With u2's left edge at 80, u3's right edge at 70 and spacing 4,
								// the cap is 80 - 70 - 4 = 6, so u2 moves only 6.
								i = u2.p_center.X - u.p_center.X;
								u3 = Program.DRAW_UNIT_GET_LEFT( u2 );
								if( u3 == null )
								{
									u2.p_center.X -= i;
									u2.b_移動 = true;
								}
								else
								{
									if( i > u2.rect_area.Left + u2.p_center.X - ( u3.p_center.X + u3.rect_area.Right ) - lrt.i_Unit_Text_Side_Space )
									{
										i = u2.rect_area.Left + u2.p_center.X - ( u3.p_center.X + u3.rect_area.Right ) - lrt.i_Unit_Text_Side_Space;
									}
									u2.p_center.X -= i;
									u2.b_移動 = true;
								}
							}
							else
							{
								// When u has nothing below and its left side unit is kind 2 with
								// left_span 0, u first moves by shrinking that side unit, by at
								// most its Right minus i_Unit_T_WidthH. A matching kind 2 right
								// side unit grows at its left end so its right edge stays put.
								if( u.al_bottom.Count == 0 )
								{
									sd = Program.DRAW_UNIT_GET_SIDES( u );
									if( sd != null && sd.left != null && sd.left.kind == 2 && sd.left_span == 0 )
									{
										w1.X = u.p_center.X - u2.p_center.X;
										w2.X = sd.left.rect_area.Right - lrt.i_Unit_T_WidthH;
										if( w2.X > 0 )
										{
											if( w1.X <= w2.X )
											{
												sd.left.rect_area.Width -= w1.X;
												u.p_center.X -= w1.X;
												u.b_移動 = true;
												if( sd.right != null && sd.right.kind == 2 && sd.right_span == 0 )
												{
													sd.right.rect_area.X -= w1.X;
													sd.right.rect_area.Width += w1.X;
												}
											}
											else
											{
												sd.left.rect_area.Width -= w2.X;
												u.p_center.X -= w2.X;
												u.b_移動 = true;
												if( sd.right != null && sd.right.kind == 2 && sd.right_span == 0 )
												{
													sd.right.rect_area.X -= w2.X;
													sd.right.rect_area.Width += w2.X;
												}
											}
										}
									}
								}

								// Any distance still left is closed by DRAW_UNIT_SHIFT_LEFT on u,
								// after b_lock9 is set on every unit of u's level whose centre
								// lies right of u.
								w1.X = u.p_center.X - u2.p_center.X;
								if( w1.X > 0 )
								{
									foreach( Program.DRAW_UNIT w6 in lt.al_assign )
									{
										w3 = (Program.DRAW_UNIT)w6;
										if( w3.p_center.X <= u.p_center.X )
										{
											continue;
										}
										w3.b_lock9 = true;
									}
									Program.DRAW_UNIT_SHIFT_LEFT( u, w1.X );
								}
							}
						}
						else
						{
							// Mirror of the branch above for a parent placed by
							// DRAW_UNIT_RIGHT_U_GET: a parent left of u moves right, capped by its
							// right neighbour's left edge less the spacing.
							if( u.p_center.X > u2.p_center.X )
							{
								i = u.p_center.X - u2.p_center.X;
								u3 = Program.DRAW_UNIT_GET_RIGHT( u2 );
								if( u3 == null )
								{
									u2.p_center.X += i;
									u2.b_移動 = true;
								}
								else
								{
									if( i > u3.rect_area.Left + u3.p_center.X - ( u2.p_center.X + u2.rect_area.Right ) - lrt.i_Unit_Text_Side_Space )
									{
										i = u3.rect_area.Left + u3.p_center.X - ( u2.p_center.X + u2.rect_area.Right ) - lrt.i_Unit_Text_Side_Space;
									}
									u2.p_center.X += i;
									u2.b_移動 = true;
								}
							}
							else
							{
								// Mirror of the side-unit shrink. The right side unit gives up
								// room at its left end, limited by the absolute value of its X
								// minus i_Unit_T_WidthH, and a kind 2 left side unit widens to
								// follow u.
								if( u.al_bottom.Count == 0 )
								{
									sd = Program.DRAW_UNIT_GET_SIDES( u );
									if( sd != null && sd.right != null && sd.right.kind == 2 && sd.right_span == 0 )
									{
										w1.X = u2.p_center.X - u.p_center.X;
										w2.X = Math.Abs( sd.right.rect_area.X ) - lrt.i_Unit_T_WidthH;
										if( w2.X > 0 )
										{
											if( w1.X <= w2.X )
											{
												sd.right.rect_area.X += w1.X;
												sd.right.rect_area.Width -= w1.X;
												u.p_center.X += w1.X;
												u.b_移動 = true;
												if( sd.left != null && sd.left.kind == 2 && sd.left_span == 0 )
												{
													sd.left.rect_area.Width += w1.X;
												}
											}
											else
											{
												sd.right.rect_area.X += w2.X;
												sd.right.rect_area.Width -= w2.X;
												u.p_center.X += w2.X;
												u.b_移動 = true;
												if( sd.left != null && sd.left.kind == 2 && sd.left_span == 0 )
												{
													sd.left.rect_area.Width += w2.X;
												}
											}
										}
									}
								}

								// The remaining distance moves u right. b_lock9 is set on the
								// units listed before u in lt.al_assign; the loop stops at u's own
								// number.
								w1.X = u2.p_center.X - u.p_center.X;
								if( w1.X > 0 )
								{
									foreach( Program.DRAW_UNIT w6 in lt.al_assign )
									{
										w3 = (Program.DRAW_UNIT)w6;
										if( w3.no == u.no )
										{
											break;
										}
										w3.b_lock9 = true;
									}
									Program.DRAW_UNIT_SHIFT_RIGHT( u, w1.X );
								}
							}
						}
					}

					//養親と養子を線で連結する
					lw = Program.DRAW_POINT_BOTTOM_GET( u2 );

					// u takes u2 as its parent number. The connection on u2 (side 2, kind 1) and
					// the one on u (side 0, kind 5) form a pair, using u2's bottom point lw and
					// u's top point k.
					u.親NO = u2.no;
					k = Program.DRAW_POINT_TOP_GET( u );

					c1 = new Program.DRAW_CONNECT();
					c1.side = 2;
					c1.displace = lw;
					c1.kind = 1;
					c1.u1 = u;
					u2.al_connect.Add( c1 );

					c2 = new Program.DRAW_CONNECT();
					c2.side = 0;
					c2.displace = k;
					c2.kind = 5;
					c2.u1 = u2;
					u.al_connect.Add( c2 );

					// The counters and the DRAW_LINE on the middle level lv record the same link.
					// The line kind is 1 when the parent's blood_relation is 1, and 3 otherwise.
					u2.i_養子数++;
					u.i_養親数++;

					l1 = new Program.DRAW_LINE();
					l1.upper_no = u2.no;
					l1.upper_pos = lw;
					l1.lower_no = u.no;
					l1.lower_pos = k;
					if( u2.k.blood_relation == 1 )
					{
						l1.kind = 1;
					}
					else
					{
						l1.kind = 3;
					}
					lv.al_line.Add( l1 );

					// Two queue entries mark the pair on both persons: type 5 on the parent names
					// the child, and type 4 on the child names the parent.
					q = new Program.QUEUE();
					q.STR[0] = u.k.human.p.name;
					q.INT[0] = u.k.human.p.suffix;
					q.INT[1] = 5;	//配下の養子数を意味する
					u2.k.human.al_set.Add( q );
					q = new Program.QUEUE();
					q.STR[0] = u2.k.human.p.name;
					q.INT[0] = u2.k.human.p.suffix;
					q.INT[1] = 4;	//養親子数を意味する
					u.k.human.al_set.Add( q );
					Debug.WriteLine( " PARENTADAPT8(" + u2.k.human.p.name + "_" + Convert.ToString( u2.k.human.p.suffix ) + ") " + Convert.ToString( u2.no ) + "-L:" + Convert.ToString( u2.level ) );

					//自分（u）の連列を生成する x
					if( n > 0 )
					{
						// l sums the widths of the n siblings left of u. k adds a spacing at each
						// outer end plus one between neighbours, rounded up to even so k / 2 is
						// exact. Example: two standard siblings of half width 20 with spacing 5
						// give l = 80 and k = 10 + 80 + 5 = 95, made 96.
						l = 0;
						for( i = 0; i < n; i++ )
						{
							k1 = (Program.KINSHIP)wb[i];
							if( Program.DRAW_UNIT_SET_DEPEND_check( k1 ) )
							{
								l += lrt.i_Unit_Text_WidthH * 2;
							}
							else
							{
								//付随 dpは付随の左右の長さの合計
								l += -k1.human.付随.INT[0] + k1.human.付随.INT[1];
							}
						}
						k = lrt.i_Unit_Text_Side_Space * 2 + l + lrt.i_Unit_Text_Side_Space * (n - 1);
						if( k % 2 == 1 )
						{
							k++;
						}

						//配置すべき左のユニットを求める
						sd = Program.DRAW_UNIT_GET_SIDES( u );
						// Walks left through neighbours joined with left_span 0. sd.u ends as the
						// leftmost unit of that touching group, and sd.left as the unit beyond the
						// gap, or null.
						while( true )
						{
							if( sd.left == null )
							{
								break;
							}
							if( sd.left_span != 0 )
							{
								break;
							}
							sd = Program.DRAW_UNIT_GET_SIDES( sd.left );
						}
						// If a row of width k would overlap sd.left, that unit is shifted left by
						// the overlap, with b_lock9 set on the level's units right of it.
						if( sd.left != null )
						{
							w1.X = sd.u.rect_area.Left + sd.u.p_center.X - k;
							w2.X = sd.u.rect_area.Left + sd.u.p_center.X;
							if( sd.left.rect_area.Right + sd.left.p_center.X > w1.X )
							{
								w2.X = sd.left.rect_area.Right + sd.left.p_center.X - w1.X;
								foreach( Program.DRAW_UNIT w6 in lt.al_assign )
								{
									w3 = (Program.DRAW_UNIT)w6;
									if( w3.p_center.X <= sd.left.p_center.X )
									{
										continue;
									}
									w3.b_lock9 = true;
								}
								Program.DRAW_UNIT_SHIFT_LEFT( sd.left, w2.X );
							}
						}
						// The row's centre lies k / 2 left of sd.u's left edge.
						w2.X = sd.u.rect_area.Left + sd.u.p_center.X - k / 2;

						//養子列のメンバを設定
						j = lrt.al_data.Count;
						// j keeps the unit count from before the row is made and is passed to
						// DRAW_UNIT_SET_DEPEND for each member.
						p = new Point[n];
						for( i = 0; i < n; i++ )
						{
							k1 = (Program.KINSHIP)wb[i];
							if( Program.DRAW_UNIT_SET_DEPEND_check( k1 ) )
							{
								p[i].X = lrt.i_Unit_Text_WidthH;
								p[i].Y = lrt.i_Unit_Text_WidthH;
							}
							else
							{
								//付随 dpはこのパラメタの負値
								p[i].X = -k1.human.付随.INT[0];
								p[i].Y = k1.human.付随.INT[1];
							}
						}

						//index１が配下の兄弟
						Program.DRAW_UNIT_DIRECT_N_GET( u.level, w2.X, p, ka );
						// The new units are chained as brothers. The last one, nearest u, is
						// linked to u through younger and elder.
						Program.DRAW_UNIT_SET_BROTHER( ka );
						u1 = (Program.DRAW_UNIT)ka[n - 1];
						u.younger = u1.no;
						u1.elder = u.no;

						//配下の養子列
						for( i = 0; i < n; i++ )
						{
							// Each sibling gets kind 1 and its KINSHIP from wb in the same order.
							// It also gets the same connection, line and queue records as u, all
							// hanging from the parent's bottom point lw.
							u1 = (Program.DRAW_UNIT)ka[i];
							u1.kind = 1;
							u1.k = (Program.KINSHIP)wb[i];
							if( u1.k.human.p.name == lrt.ks.human.p.name && u1.k.human.p.suffix == lrt.ks.human.p.suffix )
							{
								wf = lrt.f_name;
								wc = lrt.c_name;
							}
							else
							{
								if( u1.k.human.sex == "男" )
								{
									wf = lrt.f_man_name;
									wc = lrt.c_man_name;
								}
								else
								{
									wf = lrt.f_woman_name;
									wc = lrt.c_woman_name;
								}
							}
							u1.font_iti = Program.DRAW_FONT_SET( wf );
							u1.color_iti = Program.DRAW_COLOR_SET( wc );
							u1.親NO = u2.no;
					
							c3 = new Program.DRAW_CONNECT();
							c3.side = 2;
							c3.displace = lw;
							c3.kind = 1;
							c3.u1 = u1;
							u2.al_connect.Add( c3 );

							k = Program.DRAW_POINT_TOP_GET( u1 );
					
							c4 = new Program.DRAW_CONNECT();
							c4.side = 0;
							c4.displace = k;
							c4.kind = 5;
							c4.u1 = u2;
							u1.al_connect.Add( c4 );

							u2.i_養子数++;
							u1.i_養親数++;

							l2 = new Program.DRAW_LINE();
							l2.upper_no = u2.no;
							l2.upper_pos = lw;
							l2.lower_no = u1.no;
							l2.lower_pos = k;
							if( u1.k.blood_relation == 1 )
							{
								l2.kind = 1;
							}
							else
							{
								l2.kind = 3;
							}
							lv.al_line.Add( l2 );
							
							//依存度数の処理
							Program.DRAW_UNIT_SET_DEPEND( u1, j );

							q = new Program.QUEUE();
							q.STR[0] = u1.k.human.p.name;
							q.INT[0] = u1.k.human.p.suffix;
							q.INT[1] = 5;	//配下の養子数を意味する
							u2.k.human.al_set.Add( q );
							q = new Program.QUEUE();
							q.STR[0] = u2.k.human.p.name;
							q.INT[0] = u2.k.human.p.suffix;
							q.INT[1] = 4;	//養親子数を意味する
							u1.k.human.al_set.Add( q );
							Debug.WriteLine( "  CHILDADAPT10(" + u1.k.human.p.name + "_" + Convert.ToString( u1.k.human.p.suffix ) + ") " + Convert.ToString( u1.no ) + "-L:" + Convert.ToString( u1.level ) );
						}
					}

					//自分（u）の右の連列を生成する　x
					if( m > 0 )
					{
						// The right-hand row, built from the last m entries of wb, mirrors the
						// left row. It uses width k, walks right through right_span 0 neighbours,
						// shifts sd.right right on overlap, and centres k / 2 past sd.u's right
						// edge.
						l = 0;
						for( i = 0; i < m; i++ )
						{
							k1 = (Program.KINSHIP)wb[wb.Count - m + i];
							if( Program.DRAW_UNIT_SET_DEPEND_check( k1 ) )
							{
								l += lrt.i_Unit_Text_WidthH * 2;
							}
							else
							{
								//付随 dpは付随の左右の長さの合計
								l += -k1.human.付随.INT[0] + k1.human.付随.INT[1];
							}
						}
						k = lrt.i_Unit_Text_Side_Space * 2 + l + lrt.i_Unit_Text_Side_Space * (m - 1);
						if( k % 2 == 1 )
						{
							k++;
						}

						//配置すべき右のユニットを求める
						sd = Program.DRAW_UNIT_GET_SIDES( u );
						while( true )
						{
							if( sd.right == null )
							{
								break;
							}
							if( sd.right_span != 0 )
							{
								break;
							}
							sd = Program.DRAW_UNIT_GET_SIDES( sd.right );
						}
						// Here b_lock9 goes to the units listed before sd.right in lt.al_assign.
						if( sd.right != null )
						{
							w1.X = sd.u.rect_area.Right + sd.u.p_center.X + k;
							w2.X = sd.u.rect_area.Right + sd.u.p_center.X;
							if( sd.right.rect_area.Left + sd.right.p_center.X < w1.X )
							{
								w2.X = w1.X - ( sd.right.rect_area.Left + sd.right.p_center.X );
								foreach( Program.DRAW_UNIT w6 in lt.al_assign )
								{
									w3 = (Program.DRAW_UNIT)w6;
									if( w3.no == sd.right.no )
									{
										break;
									}
									w3.b_lock9 = true;
								}
								Program.DRAW_UNIT_SHIFT_RIGHT( sd.right, w2.X );
							}
						}
						w2.X = sd.u.rect_area.Right + sd.u.p_center.X + k / 2;

						//養子列のメンバを設定
						j = lrt.al_data.Count;
						p = new Point[m];
						for( i = 0; i < m; i++ )
						{
							k1 = (Program.KINSHIP)wb[wb.Count - m + i];
							if( Program.DRAW_UNIT_SET_DEPEND_check( k1 ) )
							{
								p[i].X = lrt.i_Unit_Text_WidthH;
								p[i].Y = lrt.i_Unit_Text_WidthH;
							}
							else
							{
								//付随 dpはこのパラメタの負値
								p[i].X = -k1.human.付随.INT[0];
								p[i].Y = k1.human.付随.INT[1];
							}
						}

						//index１が配下の兄弟
						Program.DRAW_UNIT_DIRECT_N_GET( u.level, w2.X, p, ka );
						Program.DRAW_UNIT_SET_BROTHER( ka );
						// ka[0], nearest u on the right, is linked to u through elder and younger.
						u1 = (Program.DRAW_UNIT)ka[0];
						u.elder = u1.no;
						u1.younger = u.no;

						//配下の養子列
						for( i = 0; i < m; i++ )
						{
							// Members take wb entries from index wb.Count - m onward. Example:
							// with four children and m = 2, these are indices 2 and 3.
							u1 = (Program.DRAW_UNIT)ka[i];
							u1.kind = 1;
							u1.k = (Program.KINSHIP)wb[wb.Count - m + i];
							if( u1.k.human.p.name == lrt.ks.human.p.name && u1.k.human.p.suffix == lrt.ks.human.p.suffix )
							{
								wf = lrt.f_name;
								wc = lrt.c_name;
							}
							else
							{
								if( u1.k.human.sex == "男" )
								{
									wf = lrt.f_man_name;
									wc = lrt.c_man_name;
								}
								else
								{
									wf = lrt.f_woman_name;
									wc = lrt.c_woman_name;
								}
							}
							u1.font_iti = Program.DRAW_FONT_SET( wf );
							u1.color_iti = Program.DRAW_COLOR_SET( wc );
							u1.親NO = u2.no;

							c5 = new Program.DRAW_CONNECT();
							c5.side = 2;
							c5.displace = lw;
							c5.kind = 1;
							c5.u1 = u1;
							u2.al_connect.Add( c5 );

							k = Program.DRAW_POINT_TOP_GET( u1 );

							c6 = new Program.DRAW_CONNECT();
							c6.side = 0;
							c6.displace = k;
							c6.kind = 5;
							c6.u1 = u2;
							u1.al_connect.Add( c6 );

							u2.i_養子数++;
							u1.i_養親数++;

							l3 = new Program.DRAW_LINE();
							l3.upper_no = u2.no;
							l3.upper_pos = lw;
							l3.lower_no = u1.no;
							l3.lower_pos = k;
							if( u1.k.blood_relation == 1 )
							{
								l3.kind = 1;
							}
							else
							{
								l3.kind = 3;
							}
							lv.al_line.Add( l3 );

							//依存度数の処理
							Program.DRAW_UNIT_SET_DEPEND( u1, j );

							q = new Program.QUEUE();
							q.STR[0] = u1.k.human.p.name;
							q.INT[0] = u1.k.human.p.suffix;
							q.INT[1] = 5;	//配下の養子数を意味する
							u2.k.human.al_set.Add( q );
							q = new Program.QUEUE();
							q.STR[0] = u2.k.human.p.name;
							q.INT[0] = u2.k.human.p.suffix;
							q.INT[1] = 4;	//養親子数を意味する
							u1.k.human.al_set.Add( q );						
							Debug.WriteLine( "  CHILDADAPT11(" + u1.k.human.p.name + "_" + Convert.ToString( u1.k.human.p.suffix ) + ") " + Convert.ToString( u1.no ) + "-L:" + Convert.ToString( u1.level ) );
						}
					}
					// L40 is reached only when u already has top connections or a span test above
					// jumped to it.
					continue;
				}
L40:
				//一人目の親または子としての位置を定める
				if( u.connector == 0 )
				{
					// Gives u a connector number from the shared counter if it has none. The copy
					// of u made in the row below takes the same number.
					lrt.i_connector ++;
					u.connector = lrt.i_connector;
				}

				p = new Point[1];
				if( Program.DRAW_UNIT_SET_DEPEND_check( k5 ) )
				{
					p[0].X = lrt.i_Unit_Text_WidthH;
					p[0].Y = lrt.i_Unit_Text_WidthH;
				}
				else
				{
					//付随 dpはこのパラメタの負値
					p[0].X = -k5.human.付随.INT[0];
					p[0].Y = k5.human.付随.INT[1];
				}

				// The new parent comes from DRAW_UNITS_GET on level lu, passing 0 when u's centre
				// is at or right of zero and -1 when it is left of zero.
				if( u.p_center.X >= 0 )
				{
					Program.DRAW_UNITS_GET( ka, lu, p, 0, ref dp );
				}
				else
				{
					Program.DRAW_UNITS_GET( ka, lu, p, -1, ref dp );
				}
				u2 = (Program.DRAW_UNIT)ka[0];
				u2.kind = 1;
				u2.k = k5;
				if( u2.k.human.p.name == lrt.ks.human.p.name && u2.k.human.p.suffix == lrt.ks.human.p.suffix )
				{
					wf = lrt.f_name;
					wc = lrt.c_name;
				}
				else
				{
					if( u2.k.human.sex == "男" )
					{
						wf = lrt.f_man_name;
						wc = lrt.c_man_name;
					}
					else
					{
						wf = lrt.f_woman_name;
						wc = lrt.c_woman_name;
					}
				}
				u2.font_iti = Program.DRAW_FONT_SET( wf );
				u2.color_iti = Program.DRAW_COLOR_SET( wc );

				//依存度数の処理
				Program.DRAW_UNIT_SET_DEPEND( u2 );

				// lw is the parent's bottom attach point, shared by every child connection below.
				lw = Program.DRAW_POINT_BOTTOM_GET( u2 );
				
				// An empty child list ends the whole method, not just this parent.
				if( wb.Count == 0 )
				{
					return;
				}

				// k is the full child row width: every child's width plus one spacing between
				// neighbours, rounded up to even. Example: three standard children of half width
				// 20 with spacing 10 give dp = 120 and k = 140.
				dp = 0;
				for( i = 0; i < wb.Count; i++ )
				{
					k1 = (Program.KINSHIP)wb[i];
					if( Program.DRAW_UNIT_SET_DEPEND_check( k1 ) )
					{
						dp += lrt.i_Unit_Text_WidthH * 2;
					}
					else
					{
						//付随 dpは付随の左右の長さの合計
						dp += -k1.human.付随.INT[0] + k1.human.付随.INT[1];
					}
				}
				k = dp + lrt.i_Unit_Text_Side_Space * ( wb.Count - 1 );
				if( k % 2 == 1 )
				{
					k ++;
				}

				//養親子を中心にして養子達が生成出来ない場合にはふやかす
				while( true )
				{
					// Repeats until the row fits between the bounds ln and rn from
					// DRAW_UNIT_SPAN_LOWER. The row spans k / 2 plus one spacing on each side of
					// the parent's centre. w1u and w2u are the units that call also returns.
					foreach( Program.DRAW_UNIT w6 in lrt.al_data )
					{
						w6.b_lock = false;
					}

					sd = Program.DRAW_UNIT_GET_SIDES( u2 );
					if( u.p_center.X >= 0 )
					{
						Program.DRAW_UNIT_SPAN_LOWER( u2, 1, ref ln, ref w1u, ref rn, ref w2u );	
					}
					else
					{
						Program.DRAW_UNIT_SPAN_LOWER( u2, -1, ref ln, ref w1u, ref rn, ref w2u );	
					}
					// A parent that lies past a bound is snapped to it, and the loop runs again.
					// This covers a parent with no right neighbour whose left edge is below ln,
					// and a parent with a right but no left neighbour whose right edge is above
					// rn.
					if( sd.right == null && u2.rect_area.Left + u2.p_center.X < ln )
					{
						u2.p_center.X = ln - u2.rect_area.Left;
						u2.b_移動 = true;
					}
					else if( sd.right != null && sd.left == null && u2.rect_area.Right + u2.p_center.X > rn )
					{
						u2.p_center.X = rn - u2.rect_area.Right;
						u2.b_移動 = true;
					}
					else
					{
						// For a centre at or right of zero, the left end is checked first and
						// fixed by moving the parent right; a right overflow is then fixed by
						// moving w2u right. Example: centre 100, k = 140 and spacing 10 give ends
						// 20 and 180, so with ln = 30 the parent moves right by 10.
						if( u2.p_center.X >= 0 )
						{
							w1.X = u2.p_center.X - k / 2 - lrt.i_Unit_Text_Side_Space;
							if( w1.X < ln )
							{
								w2.X = ln - w1.X;
								foreach( Program.DRAW_UNIT w6 in lu.al_assign )
								{
									w3 = (Program.DRAW_UNIT)w6;
									if( w3.no == u2.no )
									{
										break;
									}
									w3.b_lock9 = true;
								}
								Program.DRAW_UNIT_SHIFT_RIGHT( u2, w2.X );
							}
							else
							{
								w1.X = u2.p_center.X + k / 2 + lrt.i_Unit_Text_Side_Space;
								if( w1.X > rn )
								{
									w2.X = w1.X - rn;
									foreach( Program.DRAW_UNIT w6 in lu.al_assign )
									{
										w3 = (Program.DRAW_UNIT)w6;
										if( w3.no == w2u.no )
										{
											break;
										}
										w3.b_lock9 = true;
									}
									Program.DRAW_UNIT_SHIFT_RIGHT( w2u, w2.X );
								}
								else
								{
									break;
								}
							}
						}
						else
						{
							// For a negative centre the order flips: a right overflow moves the
							// parent left, then a left shortfall moves w1u left. The loop ends
							// once both ends fit.
							w1.X = u2.p_center.X + k / 2 + lrt.i_Unit_Text_Side_Space;
							if( w1.X > rn )
							{
								w2.X = w1.X - rn;
								foreach( Program.DRAW_UNIT w6 in lu.al_assign )
								{
									w3 = (Program.DRAW_UNIT)w6;
									if( w3.p_center.X <= u2.p_center.X )
									{
										continue;
									}
									w3.b_lock9 = true;
								}
								Program.DRAW_UNIT_SHIFT_LEFT( u2, w2.X );
							}
							else
							{
								w1.X = u2.p_center.X - k / 2 - lrt.i_Unit_Text_Side_Space;
								if( w1.X >= ln )
								{
									break;
								}
								w2.X = ln - w1.X;
								foreach( Program.DRAW_UNIT w6 in lu.al_assign )
								{
									w3 = (Program.DRAW_UNIT)w6;
									if( w3.p_center.X <= w1u.p_center.X )
									{
										continue;
									}
									w3.b_lock9 = true;
								}
								Program.DRAW_UNIT_SHIFT_LEFT( w1u, w2.X );
							}
						}		
					}
				}

				// w2.X - w1.X equals k plus two spacings.
				w1.X = u2.p_center.X - k / 2 - lrt.i_Unit_Text_Side_Space;
				w2.X = w1.X + k + lrt.i_Unit_Text_Side_Space * 2;
				//w2.X - w1.Xが連子列の長さ

				//ここに連列のメンバを設定
				j = lrt.al_data.Count;
				// The member standing for u takes the standard half widths, whatever its 付随
				// values.
				p = new Point[wb.Count];
				for( i = 0; i < wb.Count; i++ )
				{
					k1 = (Program.KINSHIP)wb[i];
					if( Program.DRAW_UNIT_SET_DEPEND_check( k1 ) || ( k1.human.p.name == u.k.human.p.name && k1.human.p.suffix == u.k.human.p.suffix ) )
					{
						p[i].X = lrt.i_Unit_Text_WidthH;
						p[i].Y = lrt.i_Unit_Text_WidthH;
					}
					else
					{
						//付随 dpはこのパラメタの負値
						p[i].X = -k1.human.付随.INT[0];
						p[i].Y = k1.human.付随.INT[1];
					}
				}
				//index１が配下の兄弟
				Program.DRAW_UNIT_DIRECT_N_GET( u.level, u2.p_center.X, p, ka );
				
				// The row of wb.Count units is centred on the parent's X on u's level and chained
				// as brothers.
				Program.DRAW_UNIT_SET_BROTHER( ka );

				//養子列
				for( i = 0; i < wb.Count; i++ )
				{
					u1 = (Program.DRAW_UNIT)ka[i];
					u1.kind = 1;
					u1.k = (Program.KINSHIP)wb[i];
					// The member standing for u becomes kind 3 and takes u's connector number,
					// tying it to u. Every other member stays kind 1.
					if( u1.k.human.p.name == u.k.human.p.name && u1.k.human.p.suffix == u.k.human.p.suffix )
					{
						u1.kind = 3;
						u1.connector = u.connector;
					}
					if( u1.k.human.p.name == lrt.ks.human.p.name && u1.k.human.p.suffix == lrt.ks.human.p.suffix )
					{
						wf = lrt.f_name;
						wc = lrt.c_name;
					}
					else
					{
						if( u1.k.human.sex == "男" )
						{
							wf = lrt.f_man_name;
							wc = lrt.c_man_name;
						}
						else
						{
							wf = lrt.f_woman_name;
							wc = lrt.c_woman_name;
						}
					}
					u1.font_iti = Program.DRAW_FONT_SET( wf );
					u1.color_iti = Program.DRAW_COLOR_SET( wc );

					// Each member is linked to the parent the same way u is in the span-based
					// path. Here the line kind comes from the member's own blood_relation.
					c7 = new Program.DRAW_CONNECT();
					c7.side = 2;
					c7.displace = lw;
					c7.kind = 1;
					c7.u1 = u1;
					u2.al_connect.Add( c7 );

					k = Program.DRAW_POINT_TOP_GET( u1 );
					
					c8 = new Program.DRAW_CONNECT();
					c8.side = 0;
					c8.displace = k;
					c8.kind = 5;
					c8.u1 = u2;
					u1.al_connect.Add( c8 );

					u2.i_養子数++;
					u1.親NO = u2.no;
					u1.i_養親数++;

					l4 = new Program.DRAW_LINE();
					l4.upper_no = u2.no;
					l4.upper_pos = lw;
					l4.lower_no = u1.no;
					l4.lower_pos = k;
					if( u1.k.blood_relation == 1 )
					{
						l4.kind = 1;
					}
					else
					{
						l4.kind = 3;
					}
					lv.al_line.Add( l4 );

					//依存度数の処理
					Program.DRAW_UNIT_SET_DEPEND( u1, j );

					// These are the same paired type 5 and type 4 entries as before. The Debug
					// line names the parent, not the member.
					q = new Program.QUEUE();
					q.STR[0] = u1.k.human.p.name;
					q.INT[0] = u1.k.human.p.suffix;
					q.INT[1] = 5;	//配下の養子数を意味する
					u2.k.human.al_set.Add( q );
					q = new Program.QUEUE();
					q.STR[0] = u2.k.human.p.name;
					q.INT[0] = u2.k.human.p.suffix;
					q.INT[1] = 4;	//養親子数を意味する
					u1.k.human.al_set.Add( q );
					Debug.WriteLine( "  CHILDADAPT5(" + u2.k.human.p.name + "_" + Convert.ToString( u2.k.human.p.suffix ) + ") " + Convert.ToString( u2.no ) + "-L:" + Convert.ToString( u2.level ) );
				}
			}
		}
	}
}
