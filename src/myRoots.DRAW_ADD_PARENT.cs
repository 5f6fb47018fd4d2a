/*
 * Places the father and mother of an already drawn person above that person, with a connector unit
 * between the couple, and adds the person's brothers and sisters. Every new link is recorded in
 * the drawing lists and in each person's al_set. DRAW_ADD_PARENT first returns early when a parent
 * is missing or both are already recorded. It then finds where the person stands among the
 * couple's children, which gives x elder and y younger siblings to add. When a span passes the
 * tests and the unit has no al_top entries, the couple is fitted two levels up, neighbours are
 * shifted, and siblings are built left and right of the existing unit. Otherwise a fallback builds
 * the couple with DRAW_UNIT_RIGHT_UTU_GET or DRAW_UNIT_LEFT_UTU_GET and lays out every child
 * beneath it, including a second unit for the person linked to the first by a shared connector
 * number.
 */
using System;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Collections;

using System.Data.SqlClient;

using System.Data.OleDb;

using System.Management;

using System.Diagnostics;

using System.Drawing.Text;

namespace 家系
{
	public partial class myRoots : Form
    {
        /// <summary>
        /// u.no indexes li.al_data, so u3 starts as the stored unit at that index. u3 may later be
        /// replaced by another unit of the same person. Positions are centres (p_center) with
        /// rect_area offsets relative to them, so an edge is always rect_area.Left or Right plus
        /// p_center.X.
        /// </summary>
        private void DRAW_ADD_PARENT(Program.DRAW_UNIT u)
        {
            // q sums the two parents' box widths, and p adds side spaces and connector half-widths
            // to get the span the couple needs. Both are reused later for sibling widths. r is
            // first a match count and later the top anchor returned by DRAW_POINT_TOP_GET.
            int k, p, q, r;
            // ls and res receive bounds from DRAW_UNIT_SPAN_UPPER, and each branch below compares
            // them with int.MaxValue or int.MinValue. les receives the X that DRAW_UNITS_GET
            // reports in the fallback.
            int ls = 0;
            int les = 0;
            int res = 0;
            int x, y;
            int i_left, i_right, i_bottom, n;
            // Only the X members of v1 to v4 are used, as scratch values for required edges,
            // overlaps and the centre handed to DRAW_UNIT_DIRECT_N_GET.
            Point v1 = new Point(), v2 = new Point(), v3 = new Point(), v4 = new Point();
            Point[] pi = null;
            // alu is handed to each helper that creates units and is read back by index right
            // after the call. alk holds the couple's children in the order GET_CHILD_ALL gives
            // them.
            ArrayList alu = new ArrayList();
            ArrayList alk = new ArrayList();

            Font f;
            Color c;
            Program.DRAW_LEVEL dlc, dlp, dlpp;
            Program.KINSHIP k1 = null;

            Program.DRAW_UNIT u1, u2, u3;
            Program.DRAW_UNIT un1 = null;  // null は出ないハズ・・
            Program.DRAW_UNIT un2 = null;

            Program.KINSHIP k2 = null;
            Program.DRAW_SIDES a;
            Program.QUEUE qu;
            // li is the shared instance from Program.L.GetInstance(). Its al_data is indexed by
            // each unit's no, which is how u3 is looked up from u and from uu.
            Program.L li = Program.L.GetInstance();
            // When b_line stays true, the while loop below is skipped and only the fallback layout
            // runs.
            bool b_line;
            bool b_retry;

            // COUPL SET

            u3 = (Program.DRAW_UNIT)li.al_data[u.no];
            // GET_PARENT fills k1 and k2 through ref. The assert and the later font choice treat
            // k1 as the male parent and k2 as the other.
            Program.GET_PARENT(u3, ref k1, ref k2);
            if (k1 == null || k2 == null) return;
            Debug.Assert(k1.human.sex == "男");

            // r counts how many of the two parents already appear in u.k's al_set with tag 1. A
            // count of two means both links exist, so nothing is added. A count of one passes the
            // return but trips the assert in a debug build.
            r = 0;
            foreach (Program.QUEUE q1 in u.k.human.al_set)
            {
                if (q1.STR[0] == k1.human.p.name && q1.INT[0] == k1.human.p.suffix && q1.INT[1] == 1) r++;
                if (q1.STR[0] == k2.human.p.name && q1.INT[0] == k2.human.p.suffix && q1.INT[1] == 1) r++;
            }
            if (r >= 2) return;
            // 1個の可能性はあり
            foreach (Program.DRAW_UNIT u4 in li.al_data)
            {
                // b_lock is cleared on every stored unit before any shifting starts in this
                // method.
                u4.b_lock = false;
            }
            Debug.Assert(r == 0);

            // CHILD SET
            // 配置されている子供を退避
            Program.GET_CHILD_ALL(k1, k2, alk);
            // The loop below finds u3's person in alk by name and suffix. It leaves x as the
            // number of children before that person and y as the number after.
            Debug.Assert(alk.Count > 0);
            x = y = 0;
            foreach (Program.KINSHIP k3 in alk)
            {
                if (k3.human.p.name == u3.k.human.p.name && k3.human.p.suffix == u3.k.human.p.suffix)
                {
                    // With four children and the person at index 1, x stops at 1 and y = 4 - 1 - 1
                    // = 2. If the person is never found, x ends at alk.Count, y stays 0 and the
                    // assert below fails.
                    y = alk.Count - x - 1;
                    break;
                }
                x++;
            }
            Debug.Assert(y + x + 1 == alk.Count);

            // DRAW_UNIT_SPAN_UPPER is asked about u with the elder and younger sibling counts and
            // reports the two bounds through ls and res.
            Program.DRAW_UNIT_SPAN_UPPER(u, x, y, ref ls, ref res);
            b_line = false;
            // The span is refused in three cases: both bounds sit at their extremes, ls is
            // int.MaxValue while elder siblings must go left, or res is int.MinValue while younger
            // siblings must go right.
            if (ls == int.MaxValue && res == int.MinValue) b_line = true;
            if (ls == int.MaxValue && x > 0) b_line = true;
            if (res == int.MinValue && y > 0) b_line = true;
            if (b_line)
            {
                // Other units of the same person, matched by name and suffix, skipping kind 2 and
                // u itself, are tried with the same three tests. The first that passes becomes u3
                // and clears b_line.
                foreach (Program.DRAW_UNIT uu in li.al_data)
                {
                    if (uu.kind == 2) continue;
                    if (uu.no == u.no) continue;
                    if (uu.k.human.p.name != u.k.human.p.name || uu.k.human.p.suffix != u.k.human.p.suffix) continue;
                    Program.DRAW_UNIT_SPAN_UPPER(uu, x, y, ref ls, ref res);
                    if (ls == int.MaxValue && res == int.MinValue) continue;
                    if (ls == int.MaxValue && x > 0) continue;
                    if (res == int.MinValue && y > 0) continue;
                    u3 = (Program.DRAW_UNIT)li.al_data[uu.no];
                    b_line = false;
                    break;
                }
            }
            // The body normally runs once. A neighbour shift asks for a retry with continue. The
            // loop ends by the return after everything is placed, or by the break when u3 has
            // al_top entries, which leads to the fallback.
            while (!b_line)
            {
                q = 0;
                // Example: father 付随 INT[0] = -30 and INT[1] = 30 gives width 60. A mother passing
                // DRAW_UNIT_SET_DEPEND_check with i_Unit_Text_WidthH = 25 gives 50. With side
                // space 10 and i_Unit_T_WidthH 5, q = 110 and p = 110 + 20 + 10 = 140.
                if (Program.DRAW_UNIT_SET_DEPEND_check(k1)) q += li.i_Unit_Text_WidthH * 2;
                else q += -k1.human.付随.INT[0] + k1.human.付随.INT[1];
                if (Program.DRAW_UNIT_SET_DEPEND_check(k2)) q += li.i_Unit_Text_WidthH * 2;
                else q += -k2.human.付随.INT[0] + k2.human.付随.INT[1];
                p = q + li.i_Unit_Text_Side_Space * 2 + li.i_Unit_T_WidthH * 2;

                // Bounds are recomputed for u3 on every pass because a retry shift moves units.
                // dlc is u3's level, dlp the level above that receives the lines, and dlpp two
                // levels up, where the couple is created.
                Program.DRAW_UNIT_SPAN_UPPER(u3, x, y, ref ls, ref res);
                dlc = Program.DRAW_LEVEL_GET(u3.level);
                dlp = Program.DRAW_LEVEL_GET(u3.level - 1);
                dlpp = Program.DRAW_LEVEL_GET(u3.level - 2);

                // Only a unit with an empty al_top is fitted in place. Any other unit takes the
                // break at the end of the loop.
                if (u3.al_top.Count == 0)
                {
                    // res other than int.MaxValue leads to the DRAW_UNIT_LEFT_UTU_GET path. The
                    // else branch further down uses DRAW_UNIT_RIGHT_UTU_GET.
                    if (res != int.MaxValue)
                    {
                        // When res - ls is smaller than p, the dlpp units are scanned from the end
                        // of al_assign. Those with a centre right of ls get b_lock9, and the first
                        // at or left of ls is shifted left by the shortfall. Example: ls 100, res
                        // 200, p 240 shifts it by 40, then the loop retries.
                        if (res - ls < p && ls != int.MinValue)
                        {
                            b_retry = false;
                            for (k = dlpp.al_assign.Count - 1; k >= 0; k--)
                            {
                                u1 = (Program.DRAW_UNIT)dlpp.al_assign[k];
                                if (u1.p_center.X > ls)
                                {
                                    u1.b_lock9 = true;
                                    continue;
                                }
                                v2.X = p - (res - ls);
                                u3.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(u1, v2.X);
                                b_retry = true;
                                break;
                            }
                            // If no dlpp unit lies at or left of ls, nothing moves and the narrow
                            // span is used as it is.
                            if (b_retry) continue;
                        }

                        // pi[0] describes the father and pi[1] the mother by their 付随 bounds, with
                        // X negated so it holds the left extent. These match alu[0] and alu[2]
                        // read back below.
                        pi = new Point[2];
                        pi[0].X = -k1.human.付随.INT[0]; pi[0].Y = k1.human.付随.INT[1];
                        pi[1].X = -k2.human.付随.INT[0]; pi[1].Y = k2.human.付随.INT[1];
                        Program.DRAW_UNIT_LEFT_UTU_GET(dlpp.level, ls, res, alu, pi);

                        // The three units come back as father box, connector and mother box, in
                        // that order.
                        un1 = (Program.DRAW_UNIT)alu[0];
                        u1 = (Program.DRAW_UNIT)alu[1];
                        un2 = (Program.DRAW_UNIT)alu[2];
                        if (ls != int.MinValue)
                        {
                            // i_left and i_right bound u3's centre so that the mother's box (un2,
                            // left of the connector) and the father's box (un1, right of it) stay
                            // inside ls..res with a side space. The assert fires when the span
                            // cannot hold both.
                            i_left = ls + li.i_Unit_Text_Side_Space + un2.rect_area.Width + li.i_Unit_T_WidthH;
                            i_right = res - li.i_Unit_Text_Side_Space - un1.rect_area.Width - li.i_Unit_T_WidthH;
                            Debug.Assert(i_left <= i_right, "スパンエラー");
                            // Each pass moves u3 toward the allowed range with
                            // DRAW_UNIT_SHIFT_RIGHT or DRAW_UNIT_SHIFT_LEFT and tests again. The
                            // loop exits only when the centre lies between i_left and i_right.
                            while (true)
                            {
                                if (u3.p_center.X < i_left)
                                {
                                    // Before a right shift, the units listed before u3 in
                                    // dlc.al_assign get b_lock9. Before a left shift, the units
                                    // whose centre is right of u3 get it. b_移動 then marks u3 as
                                    // moved.
                                    foreach (Program.DRAW_UNIT uu in dlc.al_assign)
                                    {
                                        if (uu.no == u3.no) break;
                                        uu.b_lock9 = true;
                                    }
                                    Program.DRAW_UNIT_SHIFT_RIGHT(u3, i_left - u3.p_center.X);
                                    u3.b_移動 = true;
                                }
                                else if (u3.p_center.X > i_right)
                                {
                                    foreach (Program.DRAW_UNIT uu in dlc.al_assign)
                                    {
                                        if (uu.p_center.X <= u3.p_center.X) continue;
                                        uu.b_lock9 = true;
                                    }
                                    Program.DRAW_UNIT_SHIFT_LEFT(u3, u3.p_center.X - i_right);
                                    u3.b_移動 = true;
                                }
                                else
                                {
                                    // The connector sits straight above u3, un2's right edge lands
                                    // i_Unit_T_WidthH left of it, and un1's left edge the same
                                    // distance right. Example: u3 at 300, half-width 5,
                                    // un2.rect_area.Right 30 and un1.rect_area.Left -30 give 265,
                                    // 300 and 335.
                                    u1.p_center.X = u3.p_center.X;
                                    un2.p_center.X = u1.p_center.X - li.i_Unit_T_WidthH - un2.rect_area.Right;
                                    un1.p_center.X = u1.p_center.X + li.i_Unit_T_WidthH - un1.rect_area.Left;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // With ls at int.MinValue there is no left bound, so only the right
                            // limit is enforced and u3 can only be moved left.
                            i_right = res - li.i_Unit_Text_Side_Space - un1.rect_area.Width - li.i_Unit_T_WidthH;
                            while (true)
                            {
                                if (u3.p_center.X > i_right)
                                {
                                    foreach (Program.DRAW_UNIT uu in dlc.al_assign)
                                    {
                                        if (uu.p_center.X <= u3.p_center.X) continue;
                                        uu.b_lock9 = true;
                                    }
                                    Program.DRAW_UNIT_SHIFT_LEFT(u3, u3.p_center.X - i_right);
                                    u3.b_移動 = true;
                                }
                                else
                                {
                                    u1.p_center.X = u3.p_center.X;
                                    un2.p_center.X = u1.p_center.X - li.i_Unit_T_WidthH - un2.rect_area.Right;
                                    un1.p_center.X = u1.p_center.X + li.i_Unit_T_WidthH - un1.rect_area.Left;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With res at int.MaxValue, pi[0] now holds the mother and pi[1] the
                        // father. A person passing DRAW_UNIT_SET_DEPEND_check gets
                        // i_Unit_Text_WidthH on both sides instead of the 付随 bounds.
                        pi = new Point[2];
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                        {
                            pi[0].X = li.i_Unit_Text_WidthH; pi[0].Y = li.i_Unit_Text_WidthH;
                        }
                        else
                        {
                            pi[0].X = -k2.human.付随.INT[0]; pi[0].Y = k2.human.付随.INT[1];
                        }

                        if (Program.DRAW_UNIT_SET_DEPEND_check(k1))
                        {
                            pi[1].X = li.i_Unit_Text_WidthH; pi[1].Y = li.i_Unit_Text_WidthH;
                        }
                        else
                        {
                            pi[1].X = -k1.human.付随.INT[0]; pi[1].Y = k1.human.付随.INT[1];
                        }

                        if (ls == int.MinValue)
                        {
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k2)) q = li.i_Unit_Text_WidthH * 2;
                            else q = -k2.human.付随.INT[0] + k2.human.付随.INT[1];
                            // Without a left bound, a left limit is built from u3's centre minus
                            // the connector half-width, the mother's width and a side space.
                            // Example: 300 - 5 - 60 - 10 = 225.
                            v1.X = u3.p_center.X - li.i_Unit_T_WidthH - q - li.i_Unit_Text_Side_Space;
                            Program.DRAW_UNIT_RIGHT_UTU_GET(dlpp.level, v1.X, res, alu, pi);
                        }
                        else
                            Program.DRAW_UNIT_RIGHT_UTU_GET(dlpp.level, ls, res, alu, pi);

                        // DRAW_UNIT_RIGHT_UTU_GET returns mother, connector, father, the reverse
                        // of the LEFT_UTU_GET order. The same un1/u1/un2 roles are kept by reading
                        // the indexes the other way round.
                        un1 = (Program.DRAW_UNIT)alu[2];
                        u1 = (Program.DRAW_UNIT)alu[1];
                        un2 = (Program.DRAW_UNIT)alu[0];
                        // Without a left bound the couple is centred on u3 directly. Otherwise u3
                        // is only pushed right until the mother's box clears ls.
                        if (ls == int.MinValue)
                        {
                            u1.p_center.X = u3.p_center.X;
                            un2.p_center.X = u1.p_center.X - li.i_Unit_T_WidthH - un2.rect_area.Right;
                            un1.p_center.X = u1.p_center.X + li.i_Unit_T_WidthH - un1.rect_area.Left;
                        }
                        else
                        {
                            i_left = ls + li.i_Unit_Text_Side_Space + un2.rect_area.Width + li.i_Unit_T_WidthH;
                            while (true)
                            {
                                if (u3.p_center.X < i_left)
                                {
                                    foreach (Program.DRAW_UNIT uu in dlc.al_assign)
                                    {
                                        if (uu.no == u3.no) break;
                                        uu.b_lock9 = true;
                                    }
                                    Program.DRAW_UNIT_SHIFT_RIGHT(u3, i_left - u3.p_center.X);
                                    u3.b_移動 = true;
                                }
                                else
                                {
                                    u1.p_center.X = u3.p_center.X;
                                    un2.p_center.X = u1.p_center.X - li.i_Unit_T_WidthH - un2.rect_area.Right;
                                    un1.p_center.X = u1.p_center.X + li.i_Unit_T_WidthH - un1.rect_area.Left;
                                    break;
                                }
                            }
                        }
                    }
                    // 表示開始
                    un1.kind = 1;
                    // Both in-place branches meet here. un1 becomes the father and un2 the mother.
                    // Font and colour come from f_name and c_name when the person matches li.ks by
                    // name and suffix, otherwise from the male or female pair chosen by sex.
                    un1.k = k1;

                    if (un1.k.human.p.name == li.ks.human.p.name && un1.k.human.p.suffix == li.ks.human.p.suffix)
                    {
                        f = li.f_name; c = li.c_name;
                    }
                    else
                    {
                        if (un1.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                        else { f = li.f_woman_name; c = li.c_woman_name; }
                    }
                    un1.font_iti = Program.DRAW_FONT_SET(f);
                    un1.color_iti = Program.DRAW_COLOR_SET(c);
                    Program.DRAW_UNIT_SET_DEPEND(un1);

                    // c is reloaded with c_connect because it was last set for the father. The
                    // connector u1 gets only a colour here.
                    c = li.c_connect;
                    u1.color_iti = Program.DRAW_COLOR_SET(c);

                    un2.k = k2;

                    if (un2.k.human.p.name == li.ks.human.p.name && un2.k.human.p.suffix == li.ks.human.p.suffix)
                    {
                        f = li.f_name; c = li.c_name;
                    }
                    else
                    {
                        if (un2.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                        else { f = li.f_woman_name; c = li.c_woman_name; }
                    }
                    un2.font_iti = Program.DRAW_FONT_SET(f);
                    un2.color_iti = Program.DRAW_COLOR_SET(c);
                    Program.DRAW_UNIT_SET_DEPEND(un2);

                    // The couple is linked both ways. d1 on the father (side 3, kind 2) points to
                    // the mother, using the displacement from DRAW_POINT_LEFT_GET. d2 on the
                    // mother (side 1, kind 6) points back using DRAW_POINT_RIGHT_GET.
                    i_left = Program.DRAW_POINT_LEFT_GET(un1);
                    Program.DRAW_CONNECT d1 = new Program.DRAW_CONNECT();
                    d1.side = 3;
                    d1.displace = i_left;
                    d1.kind = 2;
                    d1.u1 = un2;
                    un1.al_connect.Add(d1);

                    i_right = Program.DRAW_POINT_RIGHT_GET(un2);
                    Program.DRAW_CONNECT d2 = new Program.DRAW_CONNECT();
                    d2.side = 1;
                    d2.displace = i_right;
                    d2.kind = 6;
                    d2.u1 = un1;
                    un2.al_connect.Add(d2);

                    // b_child is set on the connector before DRAW_POINT_BOTTOM_GET gives i_bottom,
                    // the anchor every parent-child line below starts from.
                    u1.b_child = true;
                    i_bottom = Program.DRAW_POINT_BOTTOM_GET(u1);

                    // d3 and d4 tie u3 to each parent with kind 3, reusing the i_left and i_right
                    // displacements of the couple links.
                    Program.DRAW_CONNECT d3 = new Program.DRAW_CONNECT();
                    d3.side = 3;
                    d3.displace = i_left;
                    d3.kind = 3;
                    d3.u1 = u3;
                    un1.al_connect.Add(d3);

                    Program.DRAW_CONNECT d4 = new Program.DRAW_CONNECT();
                    d4.side = 1;
                    d4.displace = i_right;
                    d4.kind = 3;
                    d4.u1 = u3;
                    un2.al_connect.Add(d4);


                    // 夫婦は1つのエンティティに接続する
                    r = Program.DRAW_POINT_TOP_GET(u3);
                    // d5 hangs the couple on u3's top anchor r. Its u1 is the parent whose centre
                    // is further right and u2 the other; on equal centres un1 counts as the left
                    // one. The left parent gains 右連れ合い and an i_右子数 increment, the right one 左連れ合い
                    // and i_左子数.
                    Program.DRAW_CONNECT d5 = new Program.DRAW_CONNECT();
                    d5.side = 0;
                    d5.displace = r;
                    d5.kind = 7;
                    u3.al_connect.Add(d5);

                    // 左右を決定している
                    if (un2.p_center.X < un1.p_center.X)
                    {
                        d5.u1 = un1; d5.u2 = un2;
                        un2.右連れ合い = true;
                        un2.i_右子数++;
                        un1.左連れ合い = true;
                        un1.i_左子数++;
                    }
                    else
                    {
                        d5.u1 = un2; d5.u2 = un1;
                        un1.右連れ合い = true;
                        un1.i_右子数++;
                        un2.左連れ合い = true;
                        un2.i_左子数++;
                    }

                    // 線を引いてしまう
                    u3.親 = true;
                    // u3 records the connector as its parent through 親, 親NO and nt. A kind 1 line
                    // from the connector's bottom to u3's top goes onto dlp.
                    u3.親NO = u1.no;
                    u3.nt = u1;

                    Program.DRAW_LINE l1 = new Program.DRAW_LINE();
                    l1.upper_no = u1.no;
                    l1.upper_pos = i_bottom;
                    l1.lower_no = u3.no;
                    l1.lower_pos = r;
                    l1.kind = 1;
                    dlp.al_line.Add(l1);

                    // 親であるかどうかはこれで判定

                    d1 = new Program.DRAW_CONNECT();
                    // d1 is reassigned to a new object. The connector gets a kind 9 link on side 2
                    // pointing down at u3.
                    d1.u1 = u3;
                    d1.side = 2;
                    d1.displace = 0;
                    d1.kind = 9;
                    u1.al_connect.Add(d1);

                    // al_set entries are QUEUE records keyed by STR[0] name and INT[0] suffix,
                    // with INT[1] as tag. Tag 1 on the child is what the check at the top counts.
                    // Tag 2 on both parents names the child, and tag 3 on each parent names the
                    // other.
                    qu = new Program.QUEUE();
                    qu.STR[0] = un2.k.human.p.name;
                    qu.INT[0] = un2.k.human.p.suffix;
                    qu.INT[1] = 3;
                    un1.k.human.al_set.Add(qu);


                    qu = new Program.QUEUE();
                    qu.STR[0] = un2.k.human.p.name;
                    qu.INT[0] = un2.k.human.p.suffix;
                    qu.INT[1] = 1;
                    u3.k.human.al_set.Add(qu);

                    qu = new Program.QUEUE();
                    qu.STR[0] = u3.k.human.p.name;
                    qu.INT[0] = u3.k.human.p.suffix;
                    qu.INT[1] = 2;
                    un1.k.human.al_set.Add(qu);
                    // One QUEUE instance is added to both parents' al_set, so both lists share the
                    // same object.
                    un2.k.human.al_set.Add(qu);

                    qu = new Program.QUEUE();
                    qu.STR[0] = un1.k.human.p.name;
                    qu.INT[0] = un1.k.human.p.suffix;
                    qu.INT[1] = 3;
                    un2.k.human.al_set.Add(qu);

                    qu = new Program.QUEUE();
                    qu.STR[0] = un1.k.human.p.name;
                    qu.INT[0] = un1.k.human.p.suffix;
                    qu.INT[1] = 1;
                    u3.k.human.al_set.Add(qu);

                    // The debug tags PARENT1, CHILD1 and CHILD2 come from the in-place path, and
                    // PARENT2 and CHILD3 from the fallback.
                    System.Diagnostics.Debug.WriteLine(" PARENT1(" + un1.k.human.p.name + "_" + Convert.ToString(un1.k.human.p.suffix) + ") " + Convert.ToString(un1.no) + "-L:" + Convert.ToString(un1.level));
                    System.Diagnostics.Debug.WriteLine(" PARENT1(" + un2.k.human.p.name + "_" + Convert.ToString(un2.k.human.p.suffix) + ") " + Convert.ToString(un2.no) + "-L:" + Convert.ToString(un2.level));

                    // 上の兄弟
                    if (x > 0)
                    {
                        // Elder siblings go left of u3. Their widths plus a side space at each end
                        // and one between each pair give p, rounded up to even so p / 2 is exact.
                        // Two widths of 60 with side space 10 give 20 + 120 + 10 = 150.
                        q = 0;
                        for (k = 0; k < x; k++)
                        {
                            // k2 is reused as the loop variable from here on, so the mother is
                            // reached only through un2.k after this point.
                            k2 = (Program.KINSHIP)alk[k];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k2)) q += li.i_Unit_Text_WidthH * 2;
                            else q += -k2.human.付随.INT[0] + k2.human.付随.INT[1];
                        }
                        p = li.i_Unit_Text_Side_Space * 2 + q + li.i_Unit_Text_Side_Space * (x-1);
                        if(p%2==1)p++;
                        // GET_SIDES is applied to u3 and then to each left neighbour while
                        // left_span is 0. It stops at a left_span that is not 0 or at no left
                        // neighbour, leaving a.u as the unit reached.
                        a = Program.DRAW_UNIT_GET_SIDES(u3);

                        // 左端を見つける
                        while (true)
                        {
                            if (a.left == null)
                            {
                                break;
                            }
                            if (a.left_span != 0)
                            {
                                break;
                            }
                            a = Program.DRAW_UNIT_GET_SIDES(a.left);
                        }

                        if (a.left != null)
                        {
                            // If the neighbour's right edge reaches into the p-wide strip before
                            // a.u's left edge, the neighbour is shifted left by the overlap after
                            // units right of it are locked. Example: left edge 400, p 150,
                            // neighbour edge 280 gives v1 250 and a shift of 30.
                            v1.X = a.u.rect_area.Left + a.u.p_center.X - p;
                            v2.X = a.u.rect_area.Left + a.u.p_center.X;
                            if (a.left.rect_area.Right + a.left.p_center.X > v1.X)
                            {
                                v3.X = a.left.rect_area.Right + a.left.p_center.X - v1.X;
                                foreach (Program.DRAW_UNIT uu in dlc.al_assign)
                                {
                                    if (uu.p_center.X <= a.left.p_center.X) continue;
                                    uu.b_lock9 = true;
                                }
                                Program.DRAW_UNIT_SHIFT_LEFT(a.left, v3.X);
                            }
                        }
                        // v4.X is the middle of that strip, 400 - 75 = 325 in the example, and is
                        // the centre passed to DRAW_UNIT_DIRECT_N_GET.
                        v4.X = a.u.rect_area.Left + a.u.p_center.X - p / 2;

                        // 配置された子供たち
                        n = li.al_data.Count;
                        pi = new Point[x];
                        for (k = 0; k < x; k++)
                        {
                            k2 = (Program.KINSHIP)alk[k];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                            {
                                pi[k].X = li.i_Unit_Text_WidthH; pi[k].Y = li.i_Unit_Text_WidthH;
                            }
                            else
                            {
                                pi[k].X = -k2.human.付随.INT[0]; pi[k].Y = k2.human.付随.INT[1];
                            }
                        }
                        // DRAW_UNIT_DIRECT_N_GET creates units on u3's level around v4.X from the
                        // pi boxes, and DRAW_UNIT_SET_BROTHER is applied to them. alu[k] is later
                        // paired with alk[k].
                        Program.DRAW_UNIT_DIRECT_N_GET(u3.level, v4.X, pi, alu);
                        Program.DRAW_UNIT_SET_BROTHER(alu);
                        // 年齢順
                        u2 = (Program.DRAW_UNIT)alu[x - 1];
                        u3.younger = u2.no;
                        u2.elder = u3.no;

                        // Each elder sibling gets the same setup as u3: person and style, kind 3
                        // links from both parents, an ordered kind 7 top link, the 親 fields, a
                        // kind 1 line on dlp and a kind 9 link from the connector.
                        for (k = 0; k < x; k++)
                        {
                            u2 = (Program.DRAW_UNIT)alu[k];
                            u2.kind = 1;

                            u2.k = (Program.KINSHIP)alk[k];
                            if (u2.k.human.p.name == li.ks.human.p.name && u2.k.human.p.suffix == li.ks.human.p.suffix)
                            {
                                f = li.f_name; c = li.c_name;
                            }
                            else
                            {
                                if (u2.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                                else { f = li.f_woman_name; c = li.c_woman_name; }
                            }
                            u2.font_iti = Program.DRAW_FONT_SET(f);
                            u2.color_iti = Program.DRAW_COLOR_SET(c);


                            Program.DRAW_CONNECT d6 = new Program.DRAW_CONNECT();
                            d6.side = 3;
                            d6.displace = i_left;
                            d6.kind = 3;
                            d6.u1 = u2;
                            un1.al_connect.Add(d6);

                            Program.DRAW_CONNECT d7 = new Program.DRAW_CONNECT();
                            d7.side = 1;
                            d7.displace = i_right;
                            d7.kind = 3;
                            d7.u1 = u2;
                            un2.al_connect.Add(d7);

                            // 夫婦は1つのエンティティに接続する
                            r = Program.DRAW_POINT_TOP_GET(u2);
                            Program.DRAW_CONNECT d8 = new Program.DRAW_CONNECT();
                            d8.side = 0;
                            d8.displace = r;
                            d8.kind = 7;
                            u2.al_connect.Add(d8);

                            // 左右を決定している
                            if (un2.p_center.X < un1.p_center.X)
                            {
                                d8.u1 = un1; d8.u2 = un2;
                                un2.右連れ合い = true;
                                un2.i_右子数++;
                                un1.左連れ合い = true;
                                un1.i_左子数++;
                            }
                            else
                            {
                                d8.u1 = un2; d8.u2 = un1;
                                un1.右連れ合い = true;
                                un1.i_右子数++;
                                un2.左連れ合い = true;
                                un2.i_左子数++;
                            }

                            u2.親 = true;
                            u2.親NO = u1.no;
                            u2.nt = u1;

                            Program.DRAW_LINE l2 = new Program.DRAW_LINE();
                            l2.upper_no = u1.no;
                            l2.upper_pos = i_bottom;
                            l2.lower_no = u2.no;
                            l2.lower_pos = r;
                            l2.kind = 1;
                            dlp.al_line.Add(l2);

                            Program.DRAW_CONNECT d9 = new Program.DRAW_CONNECT();
                            d9.u1 = u2;
                            d9.side = 2;
                            d9.displace = 0;
                            d9.kind = 9;
                            u1.al_connect.Add(d9);

                            // 婚外子を配置する枠の配置
                            Program.DRAW_UNIT_SET_DEPEND(u2, n);

                            // The same five al_set records as for u3 are written, with u2 in place
                            // of u3. The partner records with tag 3 are added again on every pass.
                            qu = new Program.QUEUE();
                            qu.STR[0] = un2.k.human.p.name;
                            qu.INT[0] = un2.k.human.p.suffix;
                            qu.INT[1] = 3;
                            un1.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un2.k.human.p.name;
                            qu.INT[0] = un2.k.human.p.suffix;
                            qu.INT[1] = 1;
                            u2.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = u2.k.human.p.name;
                            qu.INT[0] = u2.k.human.p.suffix;
                            qu.INT[1] = 2;
                            un1.k.human.al_set.Add(qu);
                            un2.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un1.k.human.p.name;
                            qu.INT[0] = un1.k.human.p.suffix;
                            qu.INT[1] = 3;
                            un2.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un1.k.human.p.name;
                            qu.INT[0] = un1.k.human.p.suffix;
                            qu.INT[1] = 1;
                            u2.k.human.al_set.Add(qu);

                            System.Diagnostics.Debug.WriteLine(" CHILD1(" + u2.k.human.p.name + "_" + Convert.ToString(u2.k.human.p.suffix) + ") " + Convert.ToString(u2.no) + "-L:" + Convert.ToString(u2.level));
                        }
                    }

                    // Younger siblings mirror the elder case on the right, reading the last y
                    // entries of alk. With five children and y = 2 they are alk[3] and alk[4].
                    if (y > 0)
                    {
                        q = 0;
                        for (k = 0; k < y; k++)
                        {
                            k2 = (Program.KINSHIP)alk[alk.Count - y + k];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k2)) q += li.i_Unit_Text_WidthH * 2;
                            else q += -k2.human.付随.INT[0] + k2.human.付随.INT[1];
                        }
                        p = li.i_Unit_Text_Side_Space * 2 + q + li.i_Unit_Text_Side_Space * (y - 1);
                        if (p % 2 == 1) p++;
                        a = Program.DRAW_UNIT_GET_SIDES(u3);

                        // 右端を見つける
                        while (true)
                        {
                            // The walk goes right until a right_span that is not 0 or no right
                            // neighbour.
                            if (a.right == null)
                            {
                                break;
                            }
                            if (a.right_span != 0)
                            {
                                break;
                            }
                            a = Program.DRAW_UNIT_GET_SIDES(a.right);
                        }

                        if (a.right != null)
                        {
                            // A right neighbour reaching into the p-wide strip past a.u's right
                            // edge is shifted right by the overlap. Before that, the units listed
                            // ahead of it in dlc.al_assign are locked.
                            v1.X = a.u.rect_area.Right + a.u.p_center.X + p;
                            v2.X = a.u.rect_area.Right + a.u.p_center.X;
                            if (a.right.rect_area.Left + a.right.p_center.X < v1.X)
                            {
                                v3.X = v1.X - (a.right.rect_area.Left + a.right.p_center.X);
                                foreach (Program.DRAW_UNIT uu in dlc.al_assign)
                                {
                                    if (uu.no == a.right.no) break;
                                    uu.b_lock9 = true;
                                }
                                Program.DRAW_UNIT_SHIFT_RIGHT(a.right, v3.X);
                            }
                        }
                        // v4.X is the middle of the strip right of a.u. A right edge of 500 and p
                        // of 150 give 575.
                        v4.X = a.u.rect_area.Right + a.u.p_center.X + p / 2;

                        // 配置された子供たち
                        n = li.al_data.Count;
                        pi = new Point[y];
                        for (k = 0; k < y; k++)
                        {
                            k2 = (Program.KINSHIP)alk[alk.Count - y + k];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                            {
                                pi[k].X = li.i_Unit_Text_WidthH; pi[k].Y = li.i_Unit_Text_WidthH;
                            }
                            else
                            {
                                pi[k].X = -k2.human.付随.INT[0]; pi[k].Y = k2.human.付随.INT[1];
                            }
                        }
                        Program.DRAW_UNIT_DIRECT_N_GET(u3.level, v4.X, pi, alu);
                        Program.DRAW_UNIT_SET_BROTHER(alu);
                        // 年齢順
                        u2 = (Program.DRAW_UNIT)alu[0];
                        u3.elder = u2.no;
                        u2.younger = u3.no;

                        for (k = 0; k < y; k++)
                        {
                            u2 = (Program.DRAW_UNIT)alu[k];
                            u2.kind = 1;

                            // The index alk.Count - y + k keeps alu[k] paired with the matching
                            // younger child.
                            u2.k = (Program.KINSHIP)alk[alk.Count-y+k];
                            if (u2.k.human.p.name == li.ks.human.p.name && u2.k.human.p.suffix == li.ks.human.p.suffix)
                            {
                                f = li.f_name; c = li.c_name;
                            }
                            else
                            {
                                if (u2.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                                else { f = li.f_woman_name; c = li.c_woman_name; }
                            }
                            u2.font_iti = Program.DRAW_FONT_SET(f);
                            u2.color_iti = Program.DRAW_COLOR_SET(c);

                            Program.DRAW_CONNECT d6 = new Program.DRAW_CONNECT();
                            d6.side = 3;
                            d6.displace = i_left;
                            d6.kind = 3;
                            d6.u1 = u2;
                            un1.al_connect.Add(d6);

                            Program.DRAW_CONNECT d7 = new Program.DRAW_CONNECT();
                            d7.side = 1;
                            d7.displace = i_right;
                            d7.kind = 3;
                            d7.u1 = u2;
                            un2.al_connect.Add(d7);

                            // 夫婦は1つのエンティティに接続する
                            r = Program.DRAW_POINT_TOP_GET(u2);
                            Program.DRAW_CONNECT d8 = new Program.DRAW_CONNECT();
                            d8.side = 0;
                            d8.displace = r;
                            d8.kind = 7;
                            u2.al_connect.Add(d8);

                            // 左右を決定している
                            if (un2.p_center.X < un1.p_center.X)
                            {
                                d8.u1 = un1; d8.u2 = un2;
                                un2.右連れ合い = true;
                                un2.i_右子数++;
                                un1.左連れ合い = true;
                                un1.i_左子数++;
                            }
                            else
                            {
                                d8.u1 = un2; d8.u2 = un1;
                                un1.右連れ合い = true;
                                un1.i_右子数++;
                                un2.左連れ合い = true;
                                un2.i_左子数++;
                            }

                            u2.親 = true;
                            u2.親NO = u1.no;
                            u2.nt = u1;

                            Program.DRAW_LINE l2 = new Program.DRAW_LINE();
                            l2.upper_no = u1.no;
                            l2.upper_pos = i_bottom;
                            l2.lower_no = u2.no;
                            l2.lower_pos = r;
                            l2.kind = 1;
                            dlp.al_line.Add(l2);

                            Program.DRAW_CONNECT d9 = new Program.DRAW_CONNECT();
                            d9.u1 = u2;
                            d9.side = 2;
                            d9.displace = 0;
                            d9.kind = 9;
                            u1.al_connect.Add(d9);

                            // 婚外子を配置する枠の配置
                            Program.DRAW_UNIT_SET_DEPEND(u2, n);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un2.k.human.p.name;
                            qu.INT[0] = un2.k.human.p.suffix;
                            qu.INT[1] = 3;
                            un1.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un2.k.human.p.name;
                            qu.INT[0] = un2.k.human.p.suffix;
                            qu.INT[1] = 1;
                            u2.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = u2.k.human.p.name;
                            qu.INT[0] = u2.k.human.p.suffix;
                            qu.INT[1] = 2;
                            un1.k.human.al_set.Add(qu);
                            un2.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un1.k.human.p.name;
                            qu.INT[0] = un1.k.human.p.suffix;
                            qu.INT[1] = 3;
                            un2.k.human.al_set.Add(qu);

                            qu = new Program.QUEUE();
                            qu.STR[0] = un1.k.human.p.name;
                            qu.INT[0] = un1.k.human.p.suffix;
                            qu.INT[1] = 1;
                            u2.k.human.al_set.Add(qu);

                            System.Diagnostics.Debug.WriteLine(" CHILD2(" + u2.k.human.p.name + "_" + Convert.ToString(u2.k.human.p.suffix) + ") " + Convert.ToString(u2.no) + "-L:" + Convert.ToString(u2.level));
                        }
                    }
                    // Everything was placed around the existing u3, so the fallback below is
                    // skipped.
                    return;
                }
                // Reached only when u3 has al_top entries, and it falls through to the fallback.
                break;
            }

            // The fallback is reached when b_line stayed true or u3 had al_top entries. k1 and k2
            // still hold the father and mother, because the loops that overwrite k2 run only on
            // the returning path.
            dlc = Program.DRAW_LEVEL_GET(u3.level);
            dlp = Program.DRAW_LEVEL_GET(u3.level - 1);
            dlpp = Program.DRAW_LEVEL_GET(u3.level - 2);

            // 最初に作った人が子供を作る場合は子供が決定できないからconnectorが0になる
            pi = new Point[2];
            if (u3.connector == 0)
            {
                // li.i_connector is a running counter. u3 takes the next value, and the unit
                // created for u3's person among the children copies it below.
                li.i_connector++;
                u3.connector = li.i_connector;
            }

            // A centre at or right of 0 uses DRAW_UNIT_RIGHT_UTU_GET with the mother in pi[0], and
            // a negative centre uses DRAW_UNIT_LEFT_UTU_GET with the father in pi[0]. These
            // overloads take no bounds, and each pi index matches the alu index of the same
            // parent.
            if (u3.p_center.X >= 0)
            {
                if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                {
                    pi[0].X = li.i_Unit_Text_WidthH; pi[0].Y = li.i_Unit_Text_WidthH;
                }
                else
                {
                    pi[0].X = -k2.human.付随.INT[0]; pi[0].Y = k2.human.付随.INT[1];
                }

                if (Program.DRAW_UNIT_SET_DEPEND_check(k1))
                {
                    pi[1].X = li.i_Unit_Text_WidthH; pi[1].Y = li.i_Unit_Text_WidthH;
                }
                else
                {
                    pi[1].X = -k1.human.付随.INT[0]; pi[1].Y = k1.human.付随.INT[1];
                }

                Program.DRAW_UNIT_RIGHT_UTU_GET(dlpp.level, alu, pi);
                un1 = (Program.DRAW_UNIT)alu[2];
                u1 = (Program.DRAW_UNIT)alu[1];
                un2 = (Program.DRAW_UNIT)alu[0];
            }
            else
            {
                if (Program.DRAW_UNIT_SET_DEPEND_check(k1))
                {
                    pi[0].X = li.i_Unit_Text_WidthH; pi[0].Y = li.i_Unit_Text_WidthH;
                }
                else
                {
                    pi[0].X = -k1.human.付随.INT[0]; pi[0].Y = k1.human.付随.INT[1];
                }

                if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                {
                    pi[1].X = li.i_Unit_Text_WidthH; pi[1].Y = li.i_Unit_Text_WidthH;
                }
                else
                {
                    pi[1].X = -k2.human.付随.INT[0]; pi[1].Y = k2.human.付随.INT[1];
                }
                Program.DRAW_UNIT_LEFT_UTU_GET(dlpp.level, alu, pi);
                un1 = (Program.DRAW_UNIT)alu[0];
                u1 = (Program.DRAW_UNIT)alu[1];
                un2 = (Program.DRAW_UNIT)alu[2];
            }

            // 表示開始
            un1.kind = 1;

            // The styling and DRAW_UNIT_SET_DEPEND steps mirror the in-place path. c is switched
            // to c_connect for the connector after the father's colour is used.
            un1.k = k1;

            if (un1.k.human.p.name == li.ks.human.p.name && un1.k.human.p.suffix == li.ks.human.p.suffix)
            {
                f = li.f_name; c = li.c_name;
            }
            else
            {
                if (un1.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                else { f = li.f_woman_name; c = li.c_woman_name; }
            }
            un1.font_iti = Program.DRAW_FONT_SET(f);

            un1.color_iti = Program.DRAW_COLOR_SET(c);

            c = li.c_connect;
            Program.DRAW_UNIT_SET_DEPEND(un1);

            u1.color_iti = Program.DRAW_COLOR_SET(c);

            un2.k = k2;

            if (un2.k.human.p.name == li.ks.human.p.name && un2.k.human.p.suffix == li.ks.human.p.suffix)
            {
                f = li.f_name; c = li.c_name;
            }
            else
            {
                if (un2.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                else { f = li.f_woman_name; c = li.c_woman_name; }
            }
            un2.font_iti = Program.DRAW_FONT_SET(f);

            un2.color_iti = Program.DRAW_COLOR_SET(c);
            Program.DRAW_UNIT_SET_DEPEND(un2);

            // The partner links use the same sides and kinds as d1 and d2 in the in-place path.
            i_left = Program.DRAW_POINT_LEFT_GET(un1);
            Program.DRAW_CONNECT d10 = new Program.DRAW_CONNECT();
            d10.side = 3;
            d10.displace = i_left;
            d10.kind = 2;
            d10.u1 = un2;
            un1.al_connect.Add(d10);

            i_right = Program.DRAW_POINT_RIGHT_GET(un2);
            Program.DRAW_CONNECT d11 = new Program.DRAW_CONNECT();
            d11.side = 1;
            d11.displace = i_right;
            d11.kind = 6;
            d11.u1 = un1;
            un2.al_connect.Add(d11);

            // 左右を決定している
            if (un2.p_center.X < un1.p_center.X)
            {
                // The side counts are assigned alk.Count at once instead of counted up, since
                // every child of the couple is laid out below in one loop.
                un2.右連れ合い = true;
                un2.i_右子数 = alk.Count;
                un1.左連れ合い = true;
                un1.i_左子数 = alk.Count;
            }
            else
            {
                un1.右連れ合い = true;
                un1.i_右子数 = alk.Count;
                un2.左連れ合い = true;
                un2.i_左子数 = alk.Count;
            }

            // Only partner records (tag 3) are written here. The per-child loop adds them again
            // along with the parent and child records.
            qu = new Program.QUEUE();
            qu.STR[0] = un2.k.human.p.name;
            qu.INT[0] = un2.k.human.p.suffix;
            qu.INT[1] = 3;
            un1.k.human.al_set.Add(qu);

            qu = new Program.QUEUE();
            qu.STR[0] = un1.k.human.p.name;
            qu.INT[0] = un1.k.human.p.suffix;
            qu.INT[1] = 3;
            un2.k.human.al_set.Add(qu);

            System.Diagnostics.Debug.WriteLine(" PARENT2(" + un1.k.human.p.name + "_" + Convert.ToString(un1.k.human.p.suffix) + ") " + Convert.ToString(un1.no) + "-L:" + Convert.ToString(un1.level));
            System.Diagnostics.Debug.WriteLine(" PARENT2(" + un2.k.human.p.name + "_" + Convert.ToString(un2.k.human.p.suffix) + ") " + Convert.ToString(un2.no) + "-L:" + Convert.ToString(un2.level));

            // With an empty alk the method stops here, leaving only the couple drawn.
            if (alk.Count == 0) return;

            // 父母の子供
            u1.b_child = true;
            i_bottom = Program.DRAW_POINT_BOTTOM_GET(u1);

            // 配置された子供たち
            n = li.al_data.Count;
            // Every child, u3's own person included, gets a pi box. That person and anyone passing
            // DRAW_UNIT_SET_DEPEND_check use i_Unit_Text_WidthH on both sides.
            pi = new Point[alk.Count];
            for (k = 0; k < alk.Count; k++)
            {
                k2 = (Program.KINSHIP)alk[k];
                if (Program.DRAW_UNIT_SET_DEPEND_check(k2) || (k2.human.p.name == u3.k.human.p.name && k2.human.p.suffix == u3.k.human.p.suffix))
                {
                    pi[k].X = li.i_Unit_Text_WidthH; pi[k].Y = li.i_Unit_Text_WidthH;
                }
                else
                {
                    pi[k].X = -k2.human.付随.INT[0]; pi[k].Y = k2.human.付随.INT[1];
                }
            }
            // DRAW_UNITS_GET creates the child units on u3's level around u3's centre. It returns
            // in les the X that the block below compares with the connector's centre.
            Program.DRAW_UNITS_GET(alu, dlc, pi, u3.p_center.X, ref les);
            Program.DRAW_UNIT_SET_BROTHER(alu);

            // 親の位置を調整
            // 1か所を起点にもう片方を動かしてはそちらの親が移動してしまう
            if (!(u1.p_center.X == les))
            {
                if (u3.p_center.X >= 0)
                {
                    if (u1.p_center.X > les)
                    {
                        foreach (Program.DRAW_UNIT uu in alu)
                        {
                            uu.p_center.X += u1.p_center.X - les;
                            uu.b_移動 = true;
                        }
                    }
                    else
                    {
                        un2.p_center.X += les - u1.p_center.X;
                        un2.b_移動 = true;
                        un1.p_center.X += les - u1.p_center.X;
                        un1.b_移動 = true;
                        // u1 moves last because the two lines above take their offset from its old
                        // centre. Moving it first would make their offset zero.
                        u1.p_center.X += les - u1.p_center.X;
                        u1.b_移動 = true;
                    }
                }
                else
                {
                    if (u1.p_center.X < les)
                    {
                        foreach (Program.DRAW_UNIT uu in alu)
                        {
                            uu.p_center.X -= les - u1.p_center.X;
                            uu.b_移動 = true;
                        }
                    }
                    else
                    {
                        un2.p_center.X -= u1.p_center.X - les;
                        un2.b_移動 = true;
                        un1.p_center.X -= u1.p_center.X - les;
                        un1.b_移動 = true;
                        // As on the right side, u1 must move last so un2 and un1 use the offset
                        // from its old centre.
                        u1.p_center.X -= u1.p_center.X - les;
                        u1.b_移動 = true;
                    }
                }
            }
            // Children are paired with alu by index. Each child gets the same links as in the
            // in-place path, but the side counts are left alone.
            for (int i = 0; i < alk.Count; i++)
            {
                u2 = (Program.DRAW_UNIT)alu[i];
                u2.kind = 1;
                u2.k = (Program.KINSHIP)alk[i];

                // The unit for u3's own person takes u3.connector, given a value above if it was
                // 0, and becomes kind 3.
                if (u2.k.human.p.name == u3.k.human.p.name && u2.k.human.p.suffix == u3.k.human.p.suffix)
                {
                    // 本人は2重
                    u2.kind = 3;
                    u2.connector = u3.connector;
                }

                if (u2.k.human.p.name == li.ks.human.p.name && u2.k.human.p.suffix == li.ks.human.p.suffix)
                {
                    f = li.f_name; c = li.c_name;
                }
                else
                {
                    if (u2.k.human.sex == "男") { f = li.f_man_name; c = li.c_man_name; }
                    else { f = li.f_woman_name; c = li.c_woman_name; }
                }
                u2.font_iti = Program.DRAW_FONT_SET(f);
                u2.color_iti = Program.DRAW_COLOR_SET(c);


                Program.DRAW_CONNECT d6 = new Program.DRAW_CONNECT();
                d6.side = 3;
                d6.displace = i_left;
                d6.kind = 3;
                d6.u1 = u2;
                un1.al_connect.Add(d6);

                Program.DRAW_CONNECT d7 = new Program.DRAW_CONNECT();
                d7.side = 1;
                d7.displace = i_right;
                d7.kind = 3;
                d7.u1 = u2;
                un2.al_connect.Add(d7);

                // 夫婦は1つのエンティティに接続する
                r = Program.DRAW_POINT_TOP_GET(u2);
                // The kind 7 link uses the same right-parent-first order as before, but no side
                // count is incremented because the counts were already set to alk.Count.
                Program.DRAW_CONNECT d8 = new Program.DRAW_CONNECT();
                d8.side = 0;
                d8.displace = r;
                d8.kind = 7;
                if (un2.p_center.X < un1.p_center.X)
                {
                    d8.u1 = un1; d8.u2 = un2;
                }
                else
                {
                    d8.u1 = un2; d8.u2 = un1;
                }
                u2.al_connect.Add(d8);

                u2.親 = true;
                u2.親NO = u1.no;
                u2.nt = u1;

                // Each child line runs from the connector's bottom anchor i_bottom down to the
                // child's top anchor r on dlp.
                Program.DRAW_LINE l2 = new Program.DRAW_LINE();
                l2.upper_no = u1.no;
                l2.upper_pos = i_bottom;
                l2.lower_no = u2.no;
                l2.lower_pos = r;
                l2.kind = 1;
                dlp.al_line.Add(l2);

                Program.DRAW_CONNECT d9 = new Program.DRAW_CONNECT();
                d9.u1 = u2;
                d9.side = 2;
                d9.displace = 0;
                d9.kind = 9;
                u1.al_connect.Add(d9);


                // 婚外子を配置する枠の配置
                Program.DRAW_UNIT_SET_DEPEND(u2, n);

                // The five al_set records match the other paths, so the duplicate check at the top
                // sees both parents with tag 1 on every child placed here.
                qu = new Program.QUEUE();
                qu.STR[0] = un2.k.human.p.name;
                qu.INT[0] = un2.k.human.p.suffix;
                qu.INT[1] = 3;
                un1.k.human.al_set.Add(qu);

                qu = new Program.QUEUE();
                qu.STR[0] = un2.k.human.p.name;
                qu.INT[0] = un2.k.human.p.suffix;
                qu.INT[1] = 1;
                u2.k.human.al_set.Add(qu);

                qu = new Program.QUEUE();
                qu.STR[0] = u2.k.human.p.name;
                qu.INT[0] = u2.k.human.p.suffix;
                qu.INT[1] = 2;
                un1.k.human.al_set.Add(qu);
                un2.k.human.al_set.Add(qu);

                qu = new Program.QUEUE();
                qu.STR[0] = un1.k.human.p.name;
                qu.INT[0] = un1.k.human.p.suffix;
                qu.INT[1] = 3;
                un2.k.human.al_set.Add(qu);

                qu = new Program.QUEUE();
                qu.STR[0] = un1.k.human.p.name;
                qu.INT[0] = un1.k.human.p.suffix;
                qu.INT[1] = 1;
                u2.k.human.al_set.Add(qu);

                System.Diagnostics.Debug.WriteLine(" CHILD3(" + u2.k.human.p.name + "_" + Convert.ToString(u2.k.human.p.suffix) + ") " + Convert.ToString(u2.no) + "-L:" + Convert.ToString(u2.level));
            }

        }

    }
}
