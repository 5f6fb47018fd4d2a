/*
 * Builds the drawing units for the partners of one unit u and for the children each pair shares.
 * For every KINSHIP from GET_PARTNER_ALL it reuses or creates a partner unit ou and a connector
 * unit v, on u's right side (branch 1), its left side (branch 2) or as a new three-unit group
 * (SPAN_NUKA). It then moves units until the children's row fits the window that
 * DRAW_UNIT_SPAN_LOWER reports, creates or reuses the child units and links them with connectors,
 * lines and al_set QUEUE records, all changed in place. The DEBUG define keeps this file's Debug
 * calls active.
 */
#define DEBUG
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;

namespace 家系 
{
    public partial class myRoots : Form
    {
        /// <summary>
        /// Takes one DRAW_UNIT u and returns nothing; all work is done through side effects. It
        /// adds units through the Program *_GET helpers, changes p_center and rect_area values of
        /// existing units, appends DRAW_CONNECT objects to al_connect lists and DRAW_LINE objects
        /// to the level fetched for u.level + 1, and adds QUEUE records to the al_set lists of the
        /// humans involved. Each partner KINSHIP is either skipped by the al_set check or ends in
        /// exactly one of the three drawing paths.
        /// </summary>
        void DRAW_ADD_PARTNER(Program.DRAW_UNIT u)
        {
            // i has two uses: first it is the index of the al_set scan, then it is the side
            // selector 1, 2 or 3 set by the branch choice, and the i == 1 and i == 2 tests read
            // only the second use. n sums child widths. dx holds a width or spacing whose meaning
            // depends on the branch. no captures l.al_data.Count just before each batch of child
            // units is created, and k is the index of the last child.
            int i, j, k, n, p_left, p_right, p_top, p_bottom, dx, no;
            // left and right are rewritten through ref by every DRAW_UNIT_SPAN_LOWER call. The
            // code gives special meaning to right == int.MinValue (the branch choice switches to
            // 3), to left == int.MaxValue together with right == int.MinValue (jump to SPAN_NUKA),
            // and to left == int.MinValue or right == int.MaxValue (the end-child reuse tests are
            // refused).
            int left = 0, right = 0;
            // Only X is used on these Points. dP.X carries the distance of the pending move or
            // shift. center_L.X and center_R.X bound the span the children need, and center_R.X is
            // also reused as a scratch value holding the room available for a partial move.
            Point dP = new Point();
            Point center_L = new Point();
            Point center_R = new Point();
            Point[] posit = null;
            // After each call that receives one of these lists, the code reads the list back:
            // al_below_same holds the partner KINSHIPs, al_assign the units a *_GET helper hands
            // back (read by index straight after each call), and sisters the KINSHIPs that
            // GET_CHILD_ALL reports for the current pair, read in list order.
            ArrayList al_below_same = new ArrayList();
            ArrayList al_assign = new ArrayList();
            ArrayList sisters = new ArrayList();
            Font ft;
            Color cl;
            Program.DRAW_LEVEL draw_level, draw_level_N1, draw_level_N2;
            // The two same_partner units start as fresh DRAW_UNIT objects because C# requires ref
            // arguments to be definitely assigned. After DRAW_UNIT_SPAN_LOWER they are whatever
            // the call wrote back; the code tests them for null before it compares their k or sets
            // their b_lock9.
            Program.DRAW_UNIT o, ou, v, labelid
                , before_same_partner = new Program.DRAW_UNIT()
                , after_same_partner = new Program.DRAW_UNIT()
                ;
            Program.DRAW_SIDES s, ss;
            // The shared list al_data, the size constants i_Unit_T_WidthH, i_Unit_Text_WidthH and
            // i_Unit_Text_Side_Space, the fonts, the colours, the l.ks KINSHIP and the i_connector
            // counter used below are all read through this one object.
            Program.L l = Program.L.GetInstance();
            Program.KINSHIP k2, k3;
            Program.QUEUE q, q1;
            Program.DRAW_CONNECT c121, c122, c123, c124;
            Program.DRAW_CONNECT c131, c132, c133, c134;
            Program.DRAW_CONNECT c01, c02, c03, c04, c05, c06
                , c07, c08, c09, c10, c11, c12, c13, c14
                , ct, ctt
                ;
            Program.DRAW_LINE line;

            // b_lock starts cleared on every unit in l.al_data. The child-row loops below clear it
            // again at the start of each pass, set it on u, v and ou before each
            // DRAW_UNIT_SPAN_LOWER call, and clear those three once the loop ends. b_lock9, which
            // is set before each shift call, is a separate flag.
            foreach (Program.DRAW_UNIT v_temp in l.al_data)
            {
                v_temp.b_lock = false;
            }

            // Three level objects are fetched once. draw_level (u.level) supplies the al_assign
            // order used to mark units before shifts. draw_level_N1 (u.level + 1) collects every
            // DRAW_LINE added here. draw_level_N2 (u.level + 2) supplies the level number the
            // child units are created at and a second al_assign list that some shifts also mark.
            draw_level = Program.DRAW_LEVEL_GET(u.level);
            draw_level_N1 = Program.DRAW_LEVEL_GET(u.level + 1);
            draw_level_N2 = Program.DRAW_LEVEL_GET(u.level + 2);

            // When GET_PARTNER_ALL leaves al_below_same empty the method returns at once, so the
            // only lasting effect of the call is the b_lock reset above.
            Program.GET_PARTNER_ALL(u, al_below_same);
            if (al_below_same.Count == 0)
                return;

            // Each iteration handles one partner KINSHIP, copied into k2. Every drawing path ends
            // with continue or reaches the end of the body, so later partners see the positions,
            // connectors and al_set records left by earlier ones.
            foreach (Program.KINSHIP KKK in al_below_same)
            {
                k2 = KKK;

                // s is recomputed for each partner because an earlier iteration may have shifted u
                // or its neighbours. s.left, s.right and their spans decide both the reuse test
                // and the gap checks in the branches below.
                s = Program.DRAW_UNIT_GET_SIDES(u);

                // Looks in u's al_set for a QUEUE that names k2 (STR[0] name, INT[0] suffix) with
                // INT[1] == 3, the shape of record this method writes for each drawn pair.
                // Stopping early leaves i below Count and the partner is skipped. Running to the
                // end leaves i == Count and drawing proceeds. An empty al_set gives i == 0 ==
                // Count, so drawing proceeds.
                for (i = 0; i < u.k.human.al_set.Count; i++)
                {
                    q1 = (Program.QUEUE)u.k.human.al_set[i];
                    if (q1.STR[0] == k2.human.p.name
                        && q1.INT[0] == k2.human.p.suffix
                        && q1.INT[1] == 3
                    )
                        break;
                }
                if (i < u.k.human.al_set.Count)
                    continue;

                // The argument order follows u's sex value: when it equals "男", u.k goes first and
                // k2 second; otherwise k2 goes first. After this call only sisters.Count and its
                // items, cast to KINSHIP in list order, are used, and the first and last items are
                // compared with the units that SPAN_LOWER returns.
                if (u.k.human.sex == "男")
                    Program.GET_CHILD_ALL(u.k, k2, sisters);
                else
                    Program.GET_CHILD_ALL(k2, u.k, sisters);

                // Chooses i: 1 uses u's right side, 2 its left side, and 3 sends the partner to
                // SPAN_NUKA. With sex "男" an empty al_left is tried first; with any other value an
                // empty al_right is tried first; with both lists non-empty the choice is 3.
                // Example: with both lists empty, "男" gives i = 2 and any other value gives i = 1.
                if (u.k.human.sex == "男")
                {
                    if (u.al_left.Count == 0)
                    {
                        i = 2;
                        if (sisters.Count != 0)
                        {
                            // When there are children, SPAN_LOWER is probed from u in the
                            // direction the partner would take, -1 here for the left. A result of
                            // right == int.MinValue turns the choice into 3, so these children are
                            // placed through SPAN_NUKA. The bounds and units from this probe are
                            // not reused, because each drawing path calls SPAN_LOWER again from v
                            // before reading them.
                            Program.DRAW_UNIT_SPAN_LOWER(u, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);
                            if (right == int.MinValue)
                                i = 3;
                        }
                    }
                    else if (u.al_right.Count == 0)
                    {
                        i = 1;
                        if (sisters.Count != 0)
                        {
                            // The same probe toward +1 for the right side. Again only the
                            // int.MinValue result for right is looked at here.
                            Program.DRAW_UNIT_SPAN_LOWER(u, 1, ref left, ref before_same_partner, ref right, ref after_same_partner);
                            if (right == int.MinValue)
                                i = 3;
                        }
                    }
                    else
                        i = 3;
                }
                else
                {
                    // For any sex value other than "男" the order is mirrored: an empty al_right is
                    // tried before an empty al_left, so such a u takes a partner on its right
                    // whenever both sides are free.
                    if (u.al_right.Count == 0)
                    {
                        i = 1;
                        if (sisters.Count != 0)
                        {
                            Program.DRAW_UNIT_SPAN_LOWER(u, 1, ref left, ref before_same_partner, ref right, ref after_same_partner);
                            if (right == int.MinValue)
                                i = 3;
                        }
                    }
                    else if (u.al_left.Count == 0)
                    {
                        i = 2;
                        if (sisters.Count != 0)
                        {
                            Program.DRAW_UNIT_SPAN_LOWER(u, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);
                            if (right == int.MinValue)
                                i = 3;
                        }
                    }
                    else
                        i = 3;
                }

                // Branch 1 puts k2 on the s.right side of u. It first obtains v and ou (reused or
                // new), links u and ou and records the pair. If there are children, it fits and
                // links them under v through one of three sub-paths: reuse the last child, reuse
                // the first child, or create all of them (FIXED).
                if (i == 1)
                {
                    // A right neighbour is expected to sit at a non-zero span. The assertion stays
                    // active because DEBUG is defined at the top of this file.
                    Debug.Assert(s.right == null || s.right_span != 0);
                    // When the unit already standing at s.right carries k2's name and suffix, that
                    // unit becomes ou instead of a new one being made, and only a T connector is
                    // inserted between u and it.
                    if (s.right != null
                        && s.right.k.human.p.name == k2.human.p.name
                        && s.right.k.human.p.suffix == k2.human.p.suffix
                    )
                    {
                        // The reused neighbour needs a gap of at least two i_Unit_T_WidthH for the
                        // connector. Example: i_Unit_T_WidthH = 10 gives dx = 20; a right_span of
                        // 12 leaves dP.X = 8 to open up, while a span of 20 or more skips the
                        // shift.
                        dx = l.i_Unit_T_WidthH * 2;
                        if (s.right_span < dx)
                        {
                            dP.X = dx - s.right_span;
                            // This direction rule recurs throughout the method. For a non-negative
                            // u.p_center.X the gap is opened by pushing the right-hand unit
                            // further right; for a negative one, by pushing u further left. Units
                            // passed over get b_lock9 first, so the flags are already set when
                            // DRAW_UNIT_SHIFT_RIGHT or DRAW_UNIT_SHIFT_LEFT runs.
                            if (u.p_center.X >= 0)
                            {
                                // Marks every unit that comes before s.right in
                                // draw_level.al_assign order. The loop stops at the first unit
                                // whose no equals s.right.no, so s.right and everything after it
                                // stay unmarked. If no unit matches, every unit in the list is
                                // marked.
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                {
                                    if (v_temp.no == s.right.no)
                                        break;
                                    v_temp.b_lock9 = true;
                                }
                                Program.DRAW_UNIT_SHIFT_RIGHT(s.right, dP.X);
                            }
                            else
                            {
                                // Here the marking is by position instead: each unit on this level
                                // whose p_center.X is greater than u's gets b_lock9, and then u is
                                // shifted left by dP.X.
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > u.p_center.X)
                                        v_temp.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(u, dP.X);
                            }
                            // The shift changes the spans, so s is read again. The width test
                            // below and the ou lookup both use the refreshed s.right_span and
                            // s.right.
                            s = Program.DRAW_UNIT_GET_SIDES(u);
                        }

                        // The connector unit is read back from al_assign[0] and coloured with
                        // l.c_connect through DRAW_COLOR_SET.
                        Program.DRAW_UNIT_RIGHT_T_GET(u, al_assign);

                        v = (Program.DRAW_UNIT)al_assign[0];
                        cl = l.c_connect;
                        v.color_iti = Program.DRAW_COLOR_SET(cl);
                        // A gap wider than the minimum is bridged by stretching v. Example: a
                        // right_span of 30 with dx 20 adds 10 to v.rect_area.Width; a span equal
                        // to dx leaves the width unchanged.
                        if (s.right_span > dx)
                            v.rect_area.Width += s.right_span - dx;

                        // ou is fetched from l.al_data using s.right.no as the index, so the unit
                        // at that position is treated as the neighbour itself. Its k is then
                        // replaced by k2.
                        ou = (Program.DRAW_UNIT)l.al_data[s.right.no];
                        ou.k = k2;
                    }
                    else
                    {
                        // Width of the new partner unit: a fixed 2 * i_Unit_Text_WidthH when
                        // DRAW_UNIT_SET_DEPEND_check(k2) is true, otherwise INT[1] - INT[0] from
                        // k2's 付随 record. Example: INT[0] = -30 and INT[1] = 30 give dx = 60.
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                            dx = l.i_Unit_Text_WidthH * 2;
                        else
                            dx = -k2.human.付随.INT[0]
                            + k2.human.付随.INT[1];

                        // A right neighbour must leave room for the T connector, the partner and
                        // one side space. Example: i_Unit_T_WidthH 10, dx 60 and
                        // i_Unit_Text_Side_Space 8 need 20 + 60 + 8 = 88, so a right_span of 50
                        // gives dP.X = 38. With no right neighbour nothing is shifted.
                        if (s.right != null
                            && s.right_span < l.i_Unit_T_WidthH * 2 + dx + l.i_Unit_Text_Side_Space)
                        {
                            dP.X
                                = l.i_Unit_T_WidthH * 2
                                + dx
                                + l.i_Unit_Text_Side_Space
                                - s.right_span;
                            // Same direction rule as in the reuse case: a non-negative
                            // u.p_center.X pushes s.right right after marking the units before it,
                            // and a negative one pushes u left after marking every unit right of
                            // u. s is not refreshed here; it is next read after one of the layout
                            // loops recomputes it.
                            if (u.p_center.X >= 0)
                            {
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                {
                                    if (v_temp.no == s.right.no)
                                        break;
                                    v_temp.b_lock9 = true;
                                }
                                Program.DRAW_UNIT_SHIFT_RIGHT(s.right, dP.X);
                            }
                            else
                            {
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > u.p_center.X)
                                        v_temp.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(u, dP.X);
                            }
                        }

                        // posit holds one extent pair for the partner, and X + Y equals the dx
                        // used above: either 2 * i_Unit_Text_WidthH split evenly, or -INT[0] and
                        // INT[1] from 付随. Example: INT[0] = -30 and INT[1] = 30 give X = 30 and Y
                        // = 30, a total of 60.
                        posit = new Point[1];
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                        {
                            posit[0].X = l.i_Unit_Text_WidthH;
                            posit[0].Y = l.i_Unit_Text_WidthH;
                        }
                        else
                        {
                            posit[0].X = -k2.human.付随.INT[0];
                            posit[0].Y = k2.human.付随.INT[1];
                        }
                        // The results are read back by index: the connector from al_assign[0] and
                        // the new partner from al_assign[1]. The false argument is passed as it
                        // stands.
                        Program.DRAW_UNIT_RIGHT_PARTNER_GET(
                            u
                            , al_assign
                            , false
                            , posit
                        );

                        v = (Program.DRAW_UNIT)al_assign[0];
                        cl = l.c_connect;
                        v.color_iti = Program.DRAW_COLOR_SET(cl);

                        ou = (Program.DRAW_UNIT)al_assign[1];
                        ou.k = k2;
                        // This font and colour choice is repeated for every person unit in the
                        // method. The KINSHIP whose name and suffix equal l.ks gets f_name and
                        // c_name. Otherwise the sex value picks the man or woman pair, and any
                        // value other than "男" falls to the woman pair.
                        if (ou.k.human.p.name == l.ks.human.p.name
                            && ou.k.human.p.suffix == l.ks.human.p.suffix
                        )
                        {
                            ft = l.f_name;
                            cl = l.c_name;
                        }
                        else
                        {
                            if (ou.k.human.sex == "男")
                            {
                                ft = l.f_man_name;
                                cl = l.c_man_name;
                            }
                            else
                            {
                                ft = l.f_woman_name;
                                cl = l.c_woman_name;
                            }
                        }
                        ou.font_iti = Program.DRAW_FONT_SET(ft);
                        ou.color_iti = Program.DRAW_COLOR_SET(cl);
                        // DRAW_UNIT_SET_DEPEND is called here with the unit alone, while the child
                        // units below also pass no.
                        Program.DRAW_UNIT_SET_DEPEND(ou);
                    }

                    /*
                     * S1_2
                     */
                    p_right = Program.DRAW_POINT_RIGHT_GET(u);

                    // Links u and ou both ways. c121 sits on u at side 1 with u's right point
                    // p_right, kind 2, and points at ou. c122 sits on ou at side 3 with ou's left
                    // point p_left, kind 6, and points back. Both points keep these values for
                    // every child connector in this branch, so the p_left connector always goes on
                    // ou and the p_right one on u.
                    c121 = new Program.DRAW_CONNECT();
                    c121.side = 1;
                    c121.displace = p_right;
                    c121.kind = 2;
                    c121.u1 = ou;
                    u.al_connect.Add(c121);

                    p_left = Program.DRAW_POINT_LEFT_GET(ou);

                    c122 = new Program.DRAW_CONNECT();
                    c122.side = 3;
                    c122.displace = p_left;
                    c122.kind = 6;
                    c122.u1 = u;
                    ou.al_connect.Add(c122);

                    // The 右連れ合い and 左連れ合い flags follow the actual p_center.X order after any
                    // shift, not the branch taken. Equal X values set ou's 右連れ合い and u's 左連れ合い.
                    if (u.p_center.X < ou.p_center.X)
                    {
                        u.右連れ合い = true;
                        ou.左連れ合い = true;
                    }
                    else
                    {
                        ou.右連れ合い = true;
                        u.左連れ合い = true;
                    }

                    // Records the pair on both humans with INT[1] == 3. The scan at the top of the
                    // loop looks in u.k.human.al_set for exactly this shape, so the same pair is
                    // not drawn again from u's record; the second record puts the same shape into
                    // ou's al_set.
                    q = new Program.QUEUE();
                    q.STR[0] = ou.k.human.p.name;
                    q.INT[0] = ou.k.human.p.suffix;
                    q.INT[1] = 3;
                    u.k.human.al_set.Add(q);

                    q = new Program.QUEUE();
                    q.STR[0] = u.k.human.p.name;
                    q.INT[0] = u.k.human.p.suffix;
                    q.INT[1] = 3;
                    ou.k.human.al_set.Add(q);

                    // Trace output only, active because of the DEBUG define. It prints the
                    // partner's name and suffix, then its unit no and level.
                    Debug.WriteLine(" PARTNER1(" + ou.k.human.p.name + "_" + Convert.ToString(ou.k.human.p.suffix) + ") " + Convert.ToString(ou.no) + "-L:" + Convert.ToString(ou.level));

                    // With no children the partner is complete, and the loop moves on to the next
                    // KINSHIP.
                    if (sisters.Count == 0)
                        continue;

                    // Re-measures the lower window from v in direction +1. left and right bound
                    // the space the children may use. before_same_partner and after_same_partner
                    // are the two units that the code then compares with the first and last child.
                    Program.DRAW_UNIT_SPAN_LOWER(v, 1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                    // Both sentinels at once send control to SPAN_NUKA, past the end of branch 2.
                    // There a further group is built through DRAW_UNIT_LEFT_UTU_GET, and the
                    // children hang from that group's connector instead of from v.
                    if (left == int.MaxValue && right == int.MinValue)
                        goto SPAN_NUKA;
                    // From here on the children hang from v. b_child is set, and p_bottom, v's
                    // bottom point, becomes the upper end of every DRAW_LINE added in this branch.
                    v.b_child = true;
                    p_bottom = Program.DRAW_POINT_BOTTOM_GET(v);
                    // k3 is the last child. If it matches after_same_partner by name and suffix,
                    // that unit already stands in the row; it is reused and the other children are
                    // created beside it. A right of int.MaxValue, or a null after_same_partner or
                    // k, rules this out.
                    k = sisters.Count - 1;
                    k3 = (Program.KINSHIP)sisters[k];
                    if (right != int.MaxValue
                        && after_same_partner != null
                        && after_same_partner.k != null
                        && k3.human.p.name == after_same_partner.k.human.p.name
                        && k3.human.p.suffix == after_same_partner.k.human.p.suffix
                    )
                    {
                        // A matching unit that already has entries in al_top is not reused.
                        // Control jumps to FIXED, which creates every child anew and lays out the
                        // row from scratch.
                        if (after_same_partner.al_top.Count > 0)
                            goto FIXED;
                        // A single child that already exists needs no layout. It is only linked to
                        // u, ou and v, and the loop then continues with the next partner.
                        if (sisters.Count == 1)
                        {
                            /* S2_1new */
                            c131 = new Program.DRAW_CONNECT();
                            // c131 sits on ou at side 3 and c132 on u at side 1. Both point to the
                            // reused child with kind 3 and use p_left from ou and p_right from u.
                            c131.side = 3;
                            c131.displace = p_left;
                            c131.kind = 3;
                            c131.u1 = after_same_partner;
                            ou.al_connect.Add(c131);

                            c132 = new Program.DRAW_CONNECT();
                            c132.side = 1;
                            c132.displace = p_right;
                            c132.kind = 3;
                            c132.u1 = after_same_partner;
                            u.al_connect.Add(c132);

                            // p_top, the child's top point, is used twice: as the displace of the
                            // child's own connector and as the lower end of the line from v.
                            p_top = Program.DRAW_POINT_TOP_GET(
                                after_same_partner
                            );

                            // c133 sits on the child at side 0 with kind 7. Its u1 and u2 are
                            // filled in just below, once the order of the pair is known.
                            c133 = new Program.DRAW_CONNECT();
                            c133.side = 0;
                            c133.displace = p_top;
                            c133.kind = 7;
                            after_same_partner.al_connect.Add(c133);

                            // u1 takes whichever of u and ou has the greater p_center.X, and u2
                            // takes the other; on equal values u becomes u1. The child counters
                            // are set to sisters.Count, here 1, on the facing sides of the pair:
                            // u's i_右子数 and ou's i_左子数 when u is on the left.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c133.u1 = ou;
                                c133.u2 = u;
                                u.i_右子数 = sisters.Count;
                                ou.i_左子数 = sisters.Count;
                            }
                            else
                            {
                                c133.u1 = u;
                                c133.u2 = ou;
                                ou.i_右子数 = sisters.Count;
                                u.i_左子数 = sisters.Count;
                            }

                            // Sets the child's 親 flag, stores v.no in 親NO and keeps v itself in
                            // nt, so the child refers to the connector unit it hangs from.
                            after_same_partner.親 = true;
                            after_same_partner.親NO = v.no;
                            after_same_partner.nt = v;

                            // The vertical line joins v (upper_no, at p_bottom) to the child
                            // (lower_no, at p_top) with kind 1. It is stored on draw_level_N1, the
                            // level fetched for u.level + 1, while the children belong to the
                            // level of draw_level_N2.
                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = after_same_partner.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            // c134 sits on v at side 2 with kind 9 and displace 0 and points down
                            // to the child, so v ends up holding one such connector per child.
                            c134 = new Program.DRAW_CONNECT();
                            c134.u1 = after_same_partner;
                            c134.side = 2;
                            c134.displace = 0;
                            c134.kind = 9;
                            v.al_connect.Add(c134);

                            // The same five al_set records follow every child link. u and ou each
                            // get another INT[1] == 3 record for the other, on top of those
                            // written when the pair was drawn. The child gets an INT[1] == 1
                            // record for each of the two. One INT[1] == 2 record naming the child
                            // is added to both u's and ou's lists, and that QUEUE is a single
                            // object shared by both lists.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            after_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            after_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = after_same_partner.k.human.p.name;
                            q.INT[0] = after_same_partner.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            // This partner is finished, and the FIXED path is not entered.
                            continue;
                        }//if (sisters.Count == 1)

                        // Layout loop for the case where the last child already exists. Each pass
                        // re-measures the window, computes the span the remaining children need
                        // around v, and either breaks when it fits or moves units by dP.X and
                        // tries again. The loop leaves only through break, so progress depends on
                        // each move changing left, right or v's position.
                        while (true)
                        {
                            // Each pass starts with b_lock cleared on every unit, then locks u, v
                            // and ou before SPAN_LOWER is called. The three are unlocked only
                            // after the loop.
                            foreach (Program.DRAW_UNIT v_temp in l.al_data)
                            {
                                v_temp.b_lock = false;
                            }
                            // s is refreshed on every pass because the moves below change u's
                            // spans, and the free-move tests read s.left and s.left_span.
                            s = Program.DRAW_UNIT_GET_SIDES(u);
                            u.b_lock = true;
                            v.b_lock = true;
                            ou.b_lock = true;
                            Program.DRAW_UNIT_SPAN_LOWER(v, 1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                            // n sums the widths of every child except the last, which already has
                            // a unit: 2 * i_Unit_Text_WidthH for a child that passes
                            // DRAW_UNIT_SET_DEPEND_check, otherwise INT[1] - INT[0] from its 付随
                            // record.
                            n = 0;
                            for (j = 0; j < sisters.Count - 1; j++)
                            {
                                k3 = (Program.KINSHIP)sisters[j];
                                if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                                    n = n + l.i_Unit_Text_WidthH * 2;
                                else
                                    n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                            }

                            // Adds one side space between each adjacent pair of the Count - 1 new
                            // children, which makes Count - 2 gaps. Example: three children whose
                            // first two are 40 and 60 wide, with side space 8, give n = 100 and dx
                            // = 100 + 8 = 108.
                            dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 2);

                            // A positive odd dx is rounded up to an even number so that dx / 2
                            // splits it exactly: 107 becomes 108, and each half is 54.
                            if (dx % 2 == 1)
                                dx++;

                            // The needed span is centred on v and padded by one side space on each
                            // side. Example: v.p_center.X 200, dx 108 and side space 8 give
                            // center_L 138 and center_R 262.
                            center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                            center_R.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;

                            // The row fits when the padded span lies inside [left, right]. In the
                            // example, a left of 150 fails on the left side by 12.
                            if (left <= center_L.X && center_R.X <= right)
                                break;
                            else
                            {
                                // For a non-negative u.p_center.X this block corrects only by
                                // moving things rightwards, and it always ends in continue or
                                // break. The leftward code after it therefore runs only for a
                                // negative u.p_center.X.
                                if (u.p_center.X >= 0)
                                {
                                    // Left overflow: dP.X is how far center_L falls short of left,
                                    // 12 in the example above.
                                    if (center_L.X < left)
                                    {
                                        dP.X = left - center_L.X;
                                        // u, v and ou may move together without a shift call only
                                        // when u has no 左連れ合い flag, a zero i_左子数, no 親 flag, and
                                        // zero 養親数 and 養子数. Otherwise the code falls through to
                                        // the locked shift below.
                                        if (!u.左連れ合い
                                            && u.i_左子数 == 0
                                            && !u.親
                                            && u.i_養親数 == 0
                                            && u.i_養子数 == 0
                                        )
                                        {
                                            // ss describes ou's neighbours. With nothing to ou's
                                            // right, the trio moves the full dP.X, and b_移動 is set
                                            // on each moved unit.
                                            ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                            if (ss.right == null)
                                            {
                                                // A left neighbour of u that sits at zero span has
                                                // its rect_area.Width grown by the same distance the
                                                // trio moves.
                                                if (s.left != null
                                                    && s.left_span == 0
                                                )
                                                    s.left.rect_area.Width += dP.X;
                                                u.p_center.X += dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X += dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += dP.X;
                                                ou.b_移動 = true;
                                                continue;
                                            }
                                            // With a right neighbour beside ou, the trio may move
                                            // only into the room beyond one side space, and
                                            // center_R.X is reused to hold that room. Example: a
                                            // right_span of 20 with side space 8 gives 12, so a
                                            // dP.X of 30 moves the trio 12 and the loop
                                            // re-measures, while a dP.X of 10 moves it the full
                                            // 10. A right_span at or below the side space goes on
                                            // to the shift below.
                                            if (ss.right_span > l.i_Unit_Text_Side_Space)
                                            {
                                                center_R.X = ss.right_span - l.i_Unit_Text_Side_Space;
                                                if (center_R.X < dP.X)
                                                {
                                                    if (s.left != null
                                                        && s.left_span == 0
                                                    )
                                                        s.left.rect_area.Width += center_R.X;
                                                    u.p_center.X += center_R.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += center_R.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += center_R.X;
                                                    ou.b_移動 = true;
                                                }
                                                else
                                                {
                                                    if (s.left != null
                                                        && s.left_span == 0
                                                    )
                                                        s.left.rect_area.Width += dP.X;
                                                    u.p_center.X += dP.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += dP.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += dP.X;
                                                    ou.b_移動 = true;
                                                }
                                                continue;
                                            }
                                        }

                                        // Fallback: before_same_partner, when present, and every
                                        // unit ahead of u in draw_level.al_assign get b_lock9.
                                        // Then u is passed to DRAW_UNIT_SHIFT_RIGHT with dP.X, and
                                        // the loop re-measures.
                                        if (before_same_partner != null)
                                            before_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == u.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(u, dP.X);
                                        continue;
                                    }//if (center_L.X < left)

                                    // Right overflow: dP.X is how far center_R passes right.
                                    // before_same_partner and the units ahead of
                                    // after_same_partner in draw_level.al_assign get b_lock9, then
                                    // after_same_partner is shifted right. If after_same_partner
                                    // is not found in that list, every unit in it is marked.
                                    if (right < center_R.X)
                                    {
                                        dP.X = center_R.X - right;

                                        if (before_same_partner != null)
                                            before_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == after_same_partner.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                                        continue;
                                    }//if (right < center_R.X)

                                    break;
                                }//if(u.p_center.X >= 0)

                                /*if others*/
                                if (right < center_R.X)
                                {
                                    // For a negative u.p_center.X, a right overflow is corrected
                                    // by moving leftwards, first through the same free-move test
                                    // as on the positive side.
                                    dP.X = center_R.X - right;

                                    if (!u.左連れ合い
                                        && u.i_左子数 == 0
                                        && !u.親
                                        && u.i_養親数 == 0
                                        && u.i_養子数 == 0
                                    )
                                    {
                                        // ss is read so that ou's right neighbour can be adjusted,
                                        // while the room test reads s.left, u's left neighbour.
                                        ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                        // Nothing to u's left: the trio moves the full dP.X left.
                                        // A zero-span right neighbour of ou has X lowered and
                                        // Width raised by dP.X, so its right edge X + Width stays
                                        // where it was. Example: X 100, Width 40 and dP.X 10 give
                                        // X 90 and Width 50, and the right edge is still 140.
                                        if (s.left == null)
                                        {
                                            if (ss.right != null
                                              && ss.right_span == 0
                                            )
                                            {
                                                ss.right.rect_area.X -= dP.X;
                                                ss.right.rect_area.Width += dP.X;
                                            }
                                            ou.p_center.X -= dP.X;
                                            ou.b_移動 = true;
                                            v.p_center.X -= dP.X;
                                            v.b_移動 = true;
                                            u.p_center.X -= dP.X;
                                            u.b_移動 = true;
                                            continue;
                                        }
                                        // The room on the left is left_span minus one side space.
                                        // The trio moves by that room when it is smaller than dP.X
                                        // and by dP.X otherwise, and the loop then re-measures.
                                        if (s.left_span > l.i_Unit_Text_Side_Space)
                                        {
                                            center_R.X = s.left_span - l.i_Unit_Text_Side_Space;
                                            if (center_R.X < dP.X)
                                            {
                                                if (ss.right != null
                                                  && ss.right_span == 0
                                                )
                                                {
                                                    ss.right.rect_area.X -= dP.X;
                                                    ss.right.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X -= center_R.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= center_R.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= center_R.X;
                                                ou.b_移動 = true;
                                            }
                                            else
                                            {
                                                if (ss.right != null
                                                  && ss.right_span == 0
                                                )
                                                {
                                                    ss.right.rect_area.X -= dP.X;
                                                    ss.right.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X -= dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= dP.X;
                                                ou.b_移動 = true;
                                            }
                                            continue;
                                        }
                                    }

                                    // Fallback for a leftward move: after_same_partner and every
                                    // unit on this level right of ou get b_lock9, then ou is
                                    // shifted left by dP.X.
                                    if (after_same_partner != null)
                                        after_same_partner.b_lock9 = true;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > ou.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(ou, dP.X);
                                    continue;
                                }// if (right < center_R.X)

                                // With a negative u.p_center.X, a left overflow is corrected by
                                // shifting before_same_partner left after marking
                                // after_same_partner and every unit to the right of
                                // before_same_partner.
                                if (center_L.X < left)
                                {
                                    dP.X = left - center_L.X;

                                    if (after_same_partner != null)
                                        after_same_partner.b_lock9 = true;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > before_same_partner.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                                    continue;
                                }//if (center_L.X < left)

                                break;
                            }//else
                        }//while (true)

                        // b_lock on u, v and ou is cleared once the loop breaks. Since each pass
                        // cleared all other units, every b_lock is now clear.
                        u.b_lock = false;
                        v.b_lock = false;
                        ou.b_lock = false;
                        // no is taken from l.al_data.Count before DRAW_UNIT_DIRECT_N_GET runs, and
                        // it is passed to every DRAW_UNIT_SET_DEPEND call for the new children.
                        no = l.al_data.Count;
                        // Holds one extent pair per new child, in sisters order without the last
                        // child. Each pair's X + Y equals the width that was summed into n for
                        // that child.
                        posit = new Point[sisters.Count - 1];
                        for (j = 0; j < sisters.Count - 1; j++)
                        {
                            k3 = (Program.KINSHIP)sisters[j];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                            {
                                posit[j].X = l.i_Unit_Text_WidthH;
                                posit[j].Y = l.i_Unit_Text_WidthH;
                            }
                            else
                            {
                                posit[j].X = -k3.human.付随.INT[0];
                                posit[j].Y = k3.human.付随.INT[1];
                            }
                        }
                        // Creates the new children on the level number of draw_level_N2, around
                        // v.p_center.X, using posit for their extents. The loop below reads them
                        // from al_assign in the same order as sisters.
                        Program.DRAW_UNIT_DIRECT_N_GET(
                            draw_level_N2.level
                            , v.p_center.X
                            , posit
                            , al_assign
                        );
                        // DRAW_UNIT_SET_BROTHER receives the whole batch before the units get
                        // their kind, k, font and colour.
                        Program.DRAW_UNIT_SET_BROTHER(al_assign);

                        // Each new unit gets kind 1, its KINSHIP, a font and a colour, and then
                        // the same set of links as the single-child case: c131 on ou, c132 on u,
                        // c133 on the child, a DRAW_LINE from v, and c134 on v.
                        for (j = 0; j < sisters.Count - 1; j++)
                        {
                            o = (Program.DRAW_UNIT)al_assign[j];
                            o.kind = 1;
                            o.k = (Program.KINSHIP)sisters[j];
                            if (o.k.human.p.name == l.ks.human.p.name
                                && o.k.human.p.suffix == l.ks.human.p.suffix
                            )
                            {
                                ft = l.f_name;
                                cl = l.c_name;
                            }
                            else
                            {
                                if (o.k.human.sex == "男")
                                {
                                    ft = l.f_man_name;
                                    cl = l.c_man_name;
                                }
                                else
                                {
                                    ft = l.f_woman_name;
                                    cl = l.c_woman_name;
                                }
                            }
                            o.font_iti = Program.DRAW_FONT_SET(ft);
                            o.color_iti = Program.DRAW_COLOR_SET(cl);

                            /*
                             * S2_1
                             */
                            c131 = new Program.DRAW_CONNECT();
                            c131.side = 3;
                            c131.displace = p_left;
                            c131.kind = 3;
                            c131.u1 = o;
                            ou.al_connect.Add(c131);

                            c132 = new Program.DRAW_CONNECT();
                            c132.side = 1;
                            c132.displace = p_right;
                            c132.kind = 3;
                            c132.u1 = o;
                            u.al_connect.Add(c132);

                            p_top = Program.DRAW_POINT_TOP_GET(o);

                            c133 = new Program.DRAW_CONNECT();
                            c133.side = 0;
                            c133.displace = p_top;
                            c133.kind = 7;
                            o.al_connect.Add(c133);

                            // As in the single-child case, the counters are assigned
                            // sisters.Count, so they also count the reused last child. Writing
                            // them again on every pass leaves the same value.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c133.u1 = ou;
                                c133.u2 = u;
                                u.i_右子数 = sisters.Count;
                                ou.i_左子数 = sisters.Count;
                            }
                            else
                            {
                                c133.u1 = u;
                                c133.u2 = ou;
                                ou.i_右子数 = sisters.Count;
                                u.i_左子数 = sisters.Count;
                            }

                            // Each child records v both as 親NO and as nt, as for the reused child.
                            o.親 = true;
                            o.親NO = v.no;
                            o.nt = v;

                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = o.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            c134 = new Program.DRAW_CONNECT();
                            c134.u1 = o;
                            c134.side = 2;
                            c134.displace = 0;
                            c134.kind = 9;
                            v.al_connect.Add(c134);

                            // SET_DEPEND receives no, the l.al_data count taken before this batch
                            // was created.
                            Program.DRAW_UNIT_SET_DEPEND(o, no);

                            // The same five records per child as before; u and ou gain a further
                            // INT[1] == 3 record for each child.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = o.k.human.p.name;
                            q.INT[0] = o.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            // Trace line for each created child, naming the child and its unit no
                            // and level.
                            Debug.WriteLine(" CHILD4(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                        }//for (j = 0; j < sisters.Count - 1; j++)

                        /* 
                         * S2_2
                         */
                        c121 = new Program.DRAW_CONNECT();
                        // After the new children, the reused last child, after_same_partner, gets
                        // the same connectors, parent fields, line and records, so every child is
                        // linked whether it was created or found.
                        c121.side = 3;
                        c121.displace = p_left;
                        c121.kind = 3;
                        c121.u1 = after_same_partner;
                        ou.al_connect.Add(c121);

                        c122 = new Program.DRAW_CONNECT();
                        c122.side = 1;
                        c122.displace = p_right;
                        c122.kind = 3;
                        c122.u1 = after_same_partner;
                        u.al_connect.Add(c122);

                        p_top = Program.DRAW_POINT_TOP_GET(
                            after_same_partner
                        );

                        c123 = new Program.DRAW_CONNECT();
                        c123.side = 0;
                        c123.displace = p_top;
                        c123.kind = 7;
                        after_same_partner.al_connect.Add(c123);

                        if (u.p_center.X < ou.p_center.X)
                        {
                            c123.u1 = ou;
                            c123.u2 = u;
                            // The counters again equal sisters.Count, which includes this reused
                            // child.
                            u.i_右子数 = sisters.Count;
                            ou.i_左子数 = sisters.Count;
                        }
                        else
                        {
                            c123.u1 = u;
                            c123.u2 = ou;
                            ou.i_右子数 = sisters.Count;
                            u.i_左子数 = sisters.Count;
                        }

                        after_same_partner.親 = true;
                        after_same_partner.親NO = v.no;
                        after_same_partner.nt = v;

                        line = new Program.DRAW_LINE();
                        line.upper_no = v.no;
                        line.upper_pos = p_bottom;
                        line.lower_no = after_same_partner.no;
                        line.lower_pos = p_top;
                        line.kind = 1;
                        draw_level_N1.al_line.Add(line);

                        c124 = new Program.DRAW_CONNECT();
                        c124.u1 = after_same_partner;
                        c124.side = 2;
                        c124.displace = 0;
                        c124.kind = 9;
                        v.al_connect.Add(c124);

                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 3;
                        u.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 1;
                        after_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 3;
                        ou.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 1;
                        after_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = after_same_partner.k.human.p.name;
                        q.INT[0] = after_same_partner.k.human.p.suffix;
                        q.INT[1] = 2;
                        u.k.human.al_set.Add(q);
                        ou.k.human.al_set.Add(q);

                        // This sub-path ends the partner, and FIXED is not reached.
                        continue;
                    }
                    // No reuse at the end of the row, so k3 becomes the first child and the mirror
                    // test checks whether before_same_partner already carries it. A left of
                    // int.MinValue, or a null before_same_partner or k, rules this out.
                    k3 = (Program.KINSHIP)sisters[0];
                    if (left != int.MinValue
                        && before_same_partner != null
                        && before_same_partner.k != null
                        && k3.human.p.name == before_same_partner.k.human.p.name
                        && k3.human.p.suffix == before_same_partner.k.human.p.suffix
                    )
                    {
                        // As at the other end, a matching unit with al_top entries sends control
                        // to FIXED instead of being reused.
                        if (before_same_partner.al_top.Count > 0)
                            goto FIXED;
                        // A single child that already stands as before_same_partner is only
                        // linked, with no layout pass.
                        if (sisters.Count == 1)
                        {
                            /*
                             * S3_1new
                             */
                            c131 = new Program.DRAW_CONNECT();
                            // c131 and c132 use p_left (ou) and p_right (u) just as in the
                            // last-child paths, now pointing to before_same_partner.
                            c131.side = 3;
                            c131.displace = p_left;
                            c131.kind = 3;
                            c131.u1 = before_same_partner;
                            ou.al_connect.Add(c131);

                            c132 = new Program.DRAW_CONNECT();
                            c132.side = 1;
                            c132.displace = p_right;
                            c132.kind = 3;
                            c132.u1 = before_same_partner;
                            u.al_connect.Add(c132);

                            p_top = Program.DRAW_POINT_TOP_GET(
                                before_same_partner
                            );

                            c133 = new Program.DRAW_CONNECT();
                            c133.side = 0;
                            c133.displace = p_top;
                            c133.kind = 7;
                            before_same_partner.al_connect.Add(c133);

                            // Same ordering rule: the unit with the greater p_center.X becomes u1
                            // and the counters take sisters.Count.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c133.u1 = ou;
                                c133.u2 = u;
                                u.i_右子数 = sisters.Count;
                                ou.i_左子数 = sisters.Count;
                            }
                            else
                            {
                                c133.u1 = u;
                                c133.u2 = ou;
                                ou.i_右子数 = sisters.Count;
                                u.i_左子数 = sisters.Count;
                            }

                            before_same_partner.親 = true;
                            before_same_partner.親NO = v.no;
                            before_same_partner.nt = v;
                            // Line from v's bottom to before_same_partner's top, stored with the
                            // other lines on draw_level_N1.
                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = before_same_partner.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            c134 = new Program.DRAW_CONNECT();
                            c134.u1 = before_same_partner;
                            c134.side = 2;
                            c134.displace = 0;
                            c134.kind = 9;
                            v.al_connect.Add(c134);

                            // The five records, with before_same_partner as the child.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            before_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            before_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = before_same_partner.k.human.p.name;
                            q.INT[0] = before_same_partner.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            continue;
                        }//if (sisters.Count == 1)

                        // Layout loop for a reused first child. The fit test and the moves are the
                        // same as in the last-child loop, but the width sum skips sisters[0]
                        // instead of the last child.
                        while (true)
                        {
                            foreach (Program.DRAW_UNIT v_temp in l.al_data)
                            {
                                v_temp.b_lock = false;
                            }
                            s = Program.DRAW_UNIT_GET_SIDES(u);
                            u.b_lock = true;
                            v.b_lock = true;
                            ou.b_lock = true;
                            Program.DRAW_UNIT_SPAN_LOWER(v, 1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                            n = 0;
                            // Sums sisters[1] through sisters[Count - 1]. Example: four children,
                            // each 40 wide, give n = 120 and dx = 120 + 2 *
                            // i_Unit_Text_Side_Space.
                            for (j = 1; j < sisters.Count; j++)
                            {
                                k3 = (Program.KINSHIP)sisters[j];
                                if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                                    n = n + l.i_Unit_Text_WidthH * 2;
                                else
                                    n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                            }
                            // Count - 1 children are placed, so there are Count - 2 gaps, as in
                            // the last-child loop.
                            dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 2);

                            if (dx % 2 == 1)
                                dx++;

                            center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                            center_R.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;

                            // A fitting span breaks out; otherwise one of the moves below runs and
                            // the loop re-measures.
                            if (left <= center_L.X && center_R.X <= right)
                                break;
                            else
                            {
                                // For a non-negative u.p_center.X, the left overflow is handled
                                // first by a free move of the trio and then by shifting u; a right
                                // overflow is handled by shifting after_same_partner.
                                if (u.p_center.X >= 0)
                                {
                                    if (center_L.X < left)
                                    {
                                        // Example: center_L 138 against a left of 150 gives dP.X =
                                        // 12.
                                        dP.X = left - center_L.X;

                                        // Free-move gate: u has no 左連れ合い flag, a zero i_左子数, no 親
                                        // flag, and zero 養親数 and 養子数.
                                        if (!u.左連れ合い
                                            && u.i_左子数 == 0
                                            && !u.親
                                            && u.i_養親数 == 0
                                            && u.i_養子数 == 0
                                        )
                                        {
                                            ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                            // With nothing to ou's right, the trio moves the full
                                            // dP.X, and u's zero-span left neighbour widens by the
                                            // same amount.
                                            if (ss.right == null)
                                            {
                                                if (s.left != null
                                                    && s.left_span == 0
                                                )
                                                    s.left.rect_area.Width += dP.X;
                                                u.p_center.X += dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X += dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += dP.X;
                                                ou.b_移動 = true;
                                                continue;
                                            }
                                            // Partial move limited to ou's right_span minus one
                                            // side space, after which the loop re-measures.
                                            if (ss.right_span > l.i_Unit_Text_Side_Space)
                                            {
                                                center_R.X = ss.right_span - l.i_Unit_Text_Side_Space;
                                                if (center_R.X < dP.X)
                                                {
                                                    if (s.left != null
                                                        && s.left_span == 0
                                                    )
                                                        s.left.rect_area.Width += center_R.X;
                                                    u.p_center.X += center_R.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += center_R.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += center_R.X;
                                                    ou.b_移動 = true;
                                                }
                                                else
                                                {
                                                    if (s.left != null
                                                        && s.left_span == 0
                                                    )
                                                        s.left.rect_area.Width += dP.X;
                                                    u.p_center.X += dP.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += dP.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += dP.X;
                                                    ou.b_移動 = true;
                                                }
                                                continue;
                                            }
                                        }

                                        // Fallback: the units ahead of u in draw_level.al_assign,
                                        // plus before_same_partner, get b_lock9 before u is
                                        // shifted right.
                                        if (before_same_partner != null)
                                            before_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == u.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(u, dP.X);
                                        continue;
                                    }

                                    // Right overflow on the non-negative side: after_same_partner
                                    // is shifted right after the units ahead of it and
                                    // before_same_partner are marked.
                                    if (right < center_R.X)
                                    {
                                        dP.X = center_R.X - right;

                                        if (before_same_partner != null)
                                            before_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == after_same_partner.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                                        continue;
                                    }

                                    break;
                                }//if(u.p_center.X >= 0)

                                /*if the others*/
                                if (right < center_R.X)
                                {
                                    // Negative u.p_center.X with a right overflow: the trio moves
                                    // left when the gate allows it, otherwise ou is shifted left.
                                    dP.X = center_R.X - right;

                                    if (!u.左連れ合い
                                        && u.i_左子数 == 0
                                        && !u.親
                                        && u.i_養親数 == 0
                                        && u.i_養子数 == 0
                                    )
                                    {
                                        ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                        // Nothing to u's left: full move left, and ou's zero-span
                                        // right neighbour keeps its right edge by taking dP.X off
                                        // X and adding it to Width.
                                        if (s.left == null)
                                        {
                                            if (ss.right != null
                                                && ss.right_span == 0
                                            )
                                            {
                                                ss.right.rect_area.X -= dP.X;
                                                ss.right.rect_area.Width += dP.X;
                                            }
                                            ou.p_center.X -= dP.X;
                                            ou.b_移動 = true;
                                            v.p_center.X -= dP.X;
                                            v.b_移動 = true;
                                            u.p_center.X -= dP.X;
                                            u.b_移動 = true;
                                            continue;
                                        }
                                        // The room on the left is s.left_span minus one side
                                        // space; the trio moves by the smaller of the room and
                                        // dP.X.
                                        if (s.left_span > l.i_Unit_Text_Side_Space)
                                        {
                                            center_R.X = s.left_span - l.i_Unit_Text_Side_Space;
                                            if (center_R.X < dP.X)
                                            {
                                                if (ss.right != null
                                                    && ss.right_span == 0
                                                )
                                                {
                                                    // Here the zero-span neighbour's X and Width change
                                                    // by center_R.X, the same distance the trio moves,
                                                    // so its right edge still stays fixed.
                                                    ss.right.rect_area.X -= center_R.X;
                                                    ss.right.rect_area.Width += center_R.X;
                                                }
                                                u.p_center.X -= center_R.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= center_R.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= center_R.X;
                                                ou.b_移動 = true;
                                            }
                                            else
                                            {
                                                if (ss.right != null
                                                    && ss.right_span == 0
                                                )
                                                {
                                                    ss.right.rect_area.X -= dP.X;
                                                    ss.right.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X -= dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= dP.X;
                                                ou.b_移動 = true;
                                            }
                                            continue;
                                        }
                                    }

                                    // Fallback: after_same_partner and every unit right of ou get
                                    // b_lock9, then ou is shifted left.
                                    if (after_same_partner != null)
                                        after_same_partner.b_lock9 = true;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > ou.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(ou, dP.X);
                                    continue;
                                }//  if (right < center_R.X)

                                // Left overflow with a negative u.p_center.X: before_same_partner
                                // is shifted left after the units to its right are marked.
                                if (center_L.X < left)
                                {
                                    dP.X = left - center_L.X;

                                    if (after_same_partner != null)
                                        after_same_partner.b_lock9 = true;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > before_same_partner.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                                    continue;
                                }//if (center_L.X < left)

                                break;
                            }//else
                        }//while (true)

                        // All b_lock flags are clear again once the three are unlocked.
                        u.b_lock = false;
                        v.b_lock = false;
                        ou.b_lock = false;

                        // no is taken before this batch is created, as in the last-child path.
                        no = l.al_data.Count;
                        // posit is indexed j - 1 because sisters[0] is the reused child:
                        // sisters[1] fills posit[0], and the array holds Count - 1 pairs.
                        posit = new Point[sisters.Count - 1];
                        for (j = 1; j < sisters.Count; j++)
                        {
                            k3 = (Program.KINSHIP)sisters[j];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                            {
                                posit[j - 1].X = l.i_Unit_Text_WidthH;
                                posit[j - 1].Y = l.i_Unit_Text_WidthH;
                            }
                            else
                            {
                                posit[j - 1].X = -k3.human.付随.INT[0];
                                posit[j - 1].Y = k3.human.付随.INT[1];
                            }
                        }

                        // Creates Count - 1 units around v.p_center.X on the level of
                        // draw_level_N2.
                        Program.DRAW_UNIT_DIRECT_N_GET(
                            draw_level_N2.level
                            , v.p_center.X
                            , posit
                            , al_assign
                        );

                        Program.DRAW_UNIT_SET_BROTHER(al_assign);

                        // o comes from al_assign[j - 1] and its KINSHIP from sisters[j], keeping
                        // the offset of one place that posit used.
                        for (j = 1; j < sisters.Count; j++)
                        {
                            o = (Program.DRAW_UNIT)al_assign[j - 1];
                            o.kind = 1;
                            o.k = (Program.KINSHIP)sisters[j];

                            if (o.k.human.p.name == l.ks.human.p.name
                                && o.k.human.p.suffix == l.ks.human.p.suffix
                            )
                            {
                                ft = l.f_name;
                                cl = l.c_name;
                            }
                            else
                            {
                                if (o.k.human.sex == "男")
                                {
                                    ft = l.f_man_name;
                                    cl = l.c_man_name;
                                }
                                else
                                {
                                    ft = l.f_woman_name;
                                    cl = l.c_woman_name;
                                }
                            }
                            o.font_iti = Program.DRAW_FONT_SET(ft);
                            o.color_iti = Program.DRAW_COLOR_SET(cl);

                            /*
                             * S3_1
                             */
                            c131 = new Program.DRAW_CONNECT();
                            // Same child links as in the last-child path: ou gets the p_left
                            // connector and u gets the p_right connector.
                            c131.side = 3;
                            c131.displace = p_left;
                            c131.kind = 3;
                            c131.u1 = o;
                            ou.al_connect.Add(c131);

                            c132 = new Program.DRAW_CONNECT();
                            c132.side = 1;
                            c132.displace = p_right;
                            c132.kind = 3;
                            c132.u1 = o;
                            u.al_connect.Add(c132);

                            p_top = Program.DRAW_POINT_TOP_GET(o);

                            c133 = new Program.DRAW_CONNECT();
                            c133.side = 0;
                            c133.displace = p_top;
                            c133.kind = 7;
                            o.al_connect.Add(c133);

                            // u1 is the parent with the larger p_center.X, and both counters
                            // become sisters.Count.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c133.u1 = ou;
                                c133.u2 = u;
                                u.i_右子数 = sisters.Count;
                                ou.i_左子数 = sisters.Count;
                            }
                            else
                            {
                                c133.u1 = u;
                                c133.u2 = ou;
                                ou.i_右子数 = sisters.Count;
                                u.i_左子数 = sisters.Count;
                            }

                            o.親 = true;
                            o.親NO = v.no;
                            o.nt = v;

                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = o.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            c134 = new Program.DRAW_CONNECT();
                            c134.u1 = o;
                            c134.side = 2;
                            c134.displace = 0;
                            c134.kind = 9;
                            v.al_connect.Add(c134);

                            // SET_DEPEND for each created child, with no taken before the batch.
                            Program.DRAW_UNIT_SET_DEPEND(o, no);

                            // The five al_set records, as for every child.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = o.k.human.p.name;
                            q.INT[0] = o.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            Debug.WriteLine(" CHILD5(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                        }

                        /*
                         * S3_2
                         */
                        c121 = new Program.DRAW_CONNECT();
                        // Finally the reused first child, before_same_partner, is linked like the
                        // new ones, so the whole row hangs from v.
                        c121.side = 3;
                        c121.displace = p_left;
                        c121.kind = 3;
                        c121.u1 = before_same_partner;
                        ou.al_connect.Add(c121);

                        c122 = new Program.DRAW_CONNECT();
                        c122.side = 1;
                        c122.displace = p_right;
                        c122.kind = 3;
                        c122.u1 = before_same_partner;
                        u.al_connect.Add(c122);

                        p_top = Program.DRAW_POINT_TOP_GET(
                            before_same_partner
                        );

                        c123 = new Program.DRAW_CONNECT();
                        c123.side = 0;
                        c123.displace = p_top;
                        c123.kind = 7;
                        before_same_partner.al_connect.Add(c123);

                        if (u.p_center.X < ou.p_center.X)
                        {
                            c123.u1 = ou;
                            c123.u2 = u;
                            // The counters equal sisters.Count, which includes
                            // before_same_partner.
                            u.i_右子数 = sisters.Count;
                            ou.i_左子数 = sisters.Count;
                        }
                        else
                        {
                            c123.u1 = u;
                            c123.u2 = ou;
                            ou.i_右子数 = sisters.Count;
                            u.i_左子数 = sisters.Count;
                        }

                        before_same_partner.親 = true;
                        before_same_partner.親NO = v.no;
                        before_same_partner.nt = v;

                        // Line for the reused first child, from p_bottom on v to its top point.
                        line = new Program.DRAW_LINE();
                        line.upper_no = v.no;
                        line.upper_pos = p_bottom;
                        line.lower_no = before_same_partner.no;
                        line.lower_pos = p_top;
                        line.kind = 1;
                        draw_level_N1.al_line.Add(line);

                        c124 = new Program.DRAW_CONNECT();
                        c124.u1 = before_same_partner;
                        c124.side = 2;
                        c124.displace = 0;
                        c124.kind = 9;
                        v.al_connect.Add(c124);

                        // The five records again, for the reused first child.
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 3;
                        u.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 1;
                        before_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 3;
                        ou.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 1;
                        before_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = before_same_partner.k.human.p.name;
                        q.INT[0] = before_same_partner.k.human.p.suffix;
                        q.INT[1] = 2;
                        u.k.human.al_set.Add(q);
                        ou.k.human.al_set.Add(q);

                        // This sub-path ends the partner.
                        continue;
                    }
                // FIXED is reached by falling through when neither end child already exists, and
                // by goto from either reuse test when the matching unit has al_top entries. Every
                // child is created here, so the width sum covers the whole sisters list.
                FIXED:
                    while (true)
                    {
                        /*
                         * S4_1
                         */
                        s = Program.DRAW_UNIT_GET_SIDES(u);

                        // Each pass clears b_lock everywhere and relocks u, v and ou before
                        // re-measuring from v; s has just been refreshed from u.
                        foreach (Program.DRAW_UNIT v_temp in l.al_data)
                        {
                            v_temp.b_lock = false;
                        }

                        u.b_lock = true;
                        v.b_lock = true;
                        ou.b_lock = true;
                        Program.DRAW_UNIT_SPAN_LOWER(v, 1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                        n = 0;
                        // n covers every child. Example: three children 40, 60 and 40 wide with
                        // side space 8 give n = 140 and dx = 140 + 8 * 2 = 156, with halves of 78.
                        for (j = 0; j < sisters.Count; j++)
                        {
                            k3 = (Program.KINSHIP)sisters[j];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                                n = n + l.i_Unit_Text_WidthH * 2;
                            else
                                n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                        }
                        // Count - 1 gaps, since all Count children are placed.
                        dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 1);

                        if (dx % 2 == 1)
                            dx++;

                        // Example: v.p_center.X 200 gives center_L = 200 - 78 - 8 = 114 and
                        // center_R = 286.
                        center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                        center_R.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;

                        if (left <= center_L.X && center_R.X <= right)
                            break;
                        else
                        {
                            // For a non-negative u.p_center.X the block moves things only
                            // rightwards and always ends in continue or break.
                            if (u.p_center.X >= 0)
                            {
                                // Because center_R can never pass a right of int.MaxValue, a
                                // failed fit with that value always comes from the left side, so
                                // dP.X = left - center_L.X is positive on either test.
                                if (center_L.X < left || right == int.MaxValue)
                                {
                                    dP.X = left - center_L.X;
                                    // Free-move gate, the same as in the reuse loops, checked on
                                    // u's left-side flags and counts.
                                    if (!u.左連れ合い
                                    && u.i_左子数 == 0
                                    && !u.親
                                    && u.i_養親数 == 0
                                    && u.i_養子数 == 0
                                    )
                                    {
                                        ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                        // With nothing to ou's right, the trio moves dP.X, and u's
                                        // zero-span left neighbour widens by the same amount.
                                        if (ss.right == null)
                                        {
                                            if (s.left != null
                                                && s.left_span == 0
                                            )
                                                s.left.rect_area.Width += dP.X;
                                            u.p_center.X += dP.X;
                                            u.b_移動 = true;
                                            v.p_center.X += dP.X;
                                            v.b_移動 = true;
                                            ou.p_center.X += dP.X;
                                            ou.b_移動 = true;
                                            continue;
                                        }
                                        // Partial move by ou's right_span minus one side space
                                        // when that is smaller than dP.X.
                                        if (ss.right_span > l.i_Unit_Text_Side_Space)
                                        {
                                            center_R.X = ss.right_span - l.i_Unit_Text_Side_Space;
                                            if (center_R.X < dP.X)
                                            {
                                                if (s.left != null
                                                    && s.left_span == 0
                                                )
                                                    s.left.rect_area.Width += center_R.X;
                                                u.p_center.X += center_R.X;
                                                u.b_移動 = true;
                                                v.p_center.X += center_R.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += center_R.X;
                                                ou.b_移動 = true;
                                            }
                                            else
                                            {
                                                if (s.left != null
                                                    && s.left_span == 0
                                                )
                                                    s.left.rect_area.Width += dP.X;
                                                u.p_center.X += dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X += dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += dP.X;
                                                ou.b_移動 = true;
                                            }
                                            continue;
                                        }
                                    }

                                    // Fallback: the units ahead of u in draw_level.al_assign and u
                                    // itself get b_lock9, then v, not u, is passed to
                                    // DRAW_UNIT_SHIFT_RIGHT.
                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    {
                                        if (v_temp.no == u.no)
                                            break;
                                        v_temp.b_lock9 = true;
                                    }

                                    u.b_lock9 = true;
                                    Program.DRAW_UNIT_SHIFT_RIGHT(v, dP.X);
                                    continue;
                                }// if (center_L.X < left || right == int.MaxValue)

                                // Right overflow: draw_level units ahead of ou and draw_level_N2
                                // units ahead of after_same_partner get b_lock9, then
                                // after_same_partner is shifted right by dP.X.
                                if (right < center_R.X)
                                {
                                    dP.X = center_R.X - right;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    {
                                        if (v_temp.no == ou.no)
                                            break;
                                        v_temp.b_lock9 = true;
                                    }
                                    foreach (Program.DRAW_UNIT v_temp in draw_level_N2.al_assign)
                                    {
                                        if (v_temp.no == after_same_partner.no)
                                            break;
                                        v_temp.b_lock9 = true;
                                    }
                                    Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                                    continue;
                                }// if (right < center_R.X)

                                // Neither correction applied on the non-negative side, so the loop
                                // stops.
                                break;
                            }// if(u.p_center.X >= 0)

                            /*if the others*/
                            if (right < center_R.X)
                            {
                                // Negative u.p_center.X with a right overflow: the gated free move
                                // to the left is tried first.
                                dP.X = center_R.X - right;
                                if (!u.左連れ合い
                                && u.i_左子数 == 0
                                && !u.親
                                && u.i_養親数 == 0
                                && u.i_養子数 == 0
                                )
                                {
                                    ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                    // Nothing to u's left: the full move to the left, with ou's
                                    // zero-span right neighbour keeping its right edge.
                                    if (s.left == null)
                                    {
                                        if (ss.right != null
                                            && ss.right_span == 0
                                        )
                                        {
                                            ss.right.rect_area.X -= dP.X;
                                            ss.right.rect_area.Width += dP.X;
                                        }
                                        ou.p_center.X -= dP.X;
                                        ou.b_移動 = true;
                                        v.p_center.X -= dP.X;
                                        v.b_移動 = true;
                                        u.p_center.X -= dP.X;
                                        u.b_移動 = true;
                                        continue;
                                    }
                                    // Partial move to the left, limited by s.left_span minus one
                                    // side space.
                                    if (s.left_span > l.i_Unit_Text_Side_Space)
                                    {
                                        center_R.X = s.left_span - l.i_Unit_Text_Side_Space;
                                        if (center_R.X < dP.X)
                                        {
                                            if (ss.right != null
                                                && ss.right_span == 0
                                            )
                                            {
                                                ss.right.rect_area.X -= center_R.X;
                                                ss.right.rect_area.Width += center_R.X;
                                            }
                                            u.p_center.X -= center_R.X;
                                            u.b_移動 = true;
                                            v.p_center.X -= center_R.X;
                                            v.b_移動 = true;
                                            ou.p_center.X -= center_R.X;
                                            ou.b_移動 = true;
                                        }
                                        else
                                        {
                                            if (ss.right != null
                                                && ss.right_span == 0
                                            )
                                            {
                                                ss.right.rect_area.X -= dP.X;
                                                ss.right.rect_area.Width += dP.X;
                                            }
                                            u.p_center.X -= dP.X;
                                            u.b_移動 = true;
                                            v.p_center.X -= dP.X;
                                            v.b_移動 = true;
                                            ou.p_center.X -= dP.X;
                                            ou.b_移動 = true;
                                        }
                                        continue;
                                    }
                                }

                                // Fallback: every draw_level unit right of v, and ou itself, get
                                // b_lock9, then v is shifted left.
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > v.p_center.X)
                                        v_temp.b_lock9 = true;
                                ou.b_lock9 = true;

                                Program.DRAW_UNIT_SHIFT_LEFT(v, dP.X);
                                continue;
                            }// if (right < center_R.X)

                            // Left overflow on the negative side: units right of u on draw_level
                            // and right of before_same_partner on draw_level_N2 get b_lock9, then
                            // before_same_partner is shifted left.
                            if (center_L.X < left)
                            {
                                dP.X = left - center_L.X;

                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > u.p_center.X)
                                        v_temp.b_lock9 = true;
                                foreach (Program.DRAW_UNIT v_temp in draw_level_N2.al_assign)
                                    if (v_temp.p_center.X > before_same_partner.p_center.X)
                                        v_temp.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                                continue;
                            }//if (center_L.X < left)

                            break;
                        }//else
                    }//while (true)
                    // The trio is unlocked after the fit.
                    u.b_lock = false;
                    v.b_lock = false;
                    ou.b_lock = false;
                    // no is taken before DRAW_UNIT_DIRECT_N_GET creates the full row.
                    no = l.al_data.Count;
                    // One extent pair per child, for every child in sisters order.
                    posit = new Point[sisters.Count];
                    for (j = 0; j < sisters.Count; j++)
                    {
                        k3 = (Program.KINSHIP)sisters[j];
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                        {
                            posit[j].X = l.i_Unit_Text_WidthH;
                            posit[j].Y = l.i_Unit_Text_WidthH;
                        }
                        else
                        {
                            posit[j].X = -k3.human.付随.INT[0];
                            posit[j].Y = k3.human.付随.INT[1];
                        }
                    }

                    // Creates all Count children around v.p_center.X on the level of
                    // draw_level_N2.
                    Program.DRAW_UNIT_DIRECT_N_GET(
                        draw_level_N2.level
                        , v.p_center.X
                        , posit
                        , al_assign
                    );

                    Program.DRAW_UNIT_SET_BROTHER(al_assign);

                    // Links every created child exactly as in the other paths; posit, al_assign
                    // and sisters share the same index j.
                    for (j = 0; j < sisters.Count; j++)
                    {
                        o = (Program.DRAW_UNIT)al_assign[j];
                        o.kind = 1;
                        o.k = (Program.KINSHIP)sisters[j];
                        if (o.k.human.p.name == l.ks.human.p.name
                          && o.k.human.p.suffix == l.ks.human.p.suffix
                        )
                        {
                            ft = l.f_name;
                            cl = l.c_name;
                        }
                        else
                        {
                            if (o.k.human.sex == "男")
                            {
                                ft = l.f_man_name;
                                cl = l.c_man_name;
                            }
                            else
                            {
                                ft = l.f_woman_name;
                                cl = l.c_woman_name;
                            }
                        }
                        o.font_iti = Program.DRAW_FONT_SET(ft);
                        o.color_iti = Program.DRAW_COLOR_SET(cl);
                        /*
                         * S5_1
                         */
                        c131 = new Program.DRAW_CONNECT();
                        // The p_left connector goes on ou and the p_right connector on u, both
                        // kind 3 and pointing to the child.
                        c131.side = 3;
                        c131.displace = p_left;
                        c131.kind = 3;
                        c131.u1 = o;
                        ou.al_connect.Add(c131);

                        c132 = new Program.DRAW_CONNECT();
                        c132.side = 1;
                        c132.displace = p_right;
                        c132.kind = 3;
                        c132.u1 = o;
                        u.al_connect.Add(c132);

                        p_top = Program.DRAW_POINT_TOP_GET(o);
                        c133 = new Program.DRAW_CONNECT();
                        c133.side = 0;
                        c133.displace = p_top;
                        c133.kind = 7;
                        o.al_connect.Add(c133);

                        // The ordering of u1 and u2 and the counter assignment are the same as
                        // elsewhere.
                        if (u.p_center.X < ou.p_center.X)
                        {
                            c133.u1 = ou;
                            c133.u2 = u;
                            u.i_右子数 = sisters.Count;
                            ou.i_左子数 = sisters.Count;
                        }
                        else
                        {
                            c133.u1 = u;
                            c133.u2 = ou;
                            ou.i_右子数 = sisters.Count;
                            u.i_左子数 = sisters.Count;
                        }

                        o.親 = true;
                        o.親NO = v.no;
                        o.nt = v;

                        line = new Program.DRAW_LINE();
                        line.upper_no = v.no;
                        line.upper_pos = p_bottom;
                        line.lower_no = o.no;
                        line.lower_pos = p_top;
                        line.kind = 1;
                        draw_level_N1.al_line.Add(line);

                        c134 = new Program.DRAW_CONNECT();
                        c134.u1 = o;
                        c134.side = 2;
                        c134.displace = 0;
                        c134.kind = 9;
                        v.al_connect.Add(c134);

                        // SET_DEPEND with the pre-batch count no.
                        Program.DRAW_UNIT_SET_DEPEND(o, no);

                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 3;
                        u.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 1;
                        o.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 3;
                        ou.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 1;
                        o.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = o.k.human.p.name;
                        q.INT[0] = o.k.human.p.suffix;
                        q.INT[1] = 2;
                        u.k.human.al_set.Add(q);
                        ou.k.human.al_set.Add(q);

                        Debug.WriteLine(" CHILD6(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                    }
                    // Branch 1 is complete for this partner.
                    continue;
                }//if (i == 1)

                // Branch 2 mirrors branch 1 on u's s.left side. It uses DRAW_UNIT_LEFT_T_GET or
                // DRAW_UNIT_LEFT_PARTNER_GET, probes SPAN_LOWER in direction -1, gates free moves
                // on u's right-side flags, and calls set_婚姻関係固定 in some fallbacks. Its reuse paths
                // lead to FIXED2.
                if (i == 2)
                {
                    // A left neighbour is expected to have a non-zero span; the check is active
                    // because DEBUG is defined.
                    Debug.Assert(s.left == null || s.left_span != 0);
                    // Reuse test: the unit at s.left already carries k2's name and suffix.
                    if (s.left != null
                        && s.left.k.human.p.name == k2.human.p.name
                        && s.left.k.human.p.suffix == k2.human.p.suffix
                    )
                    {
                        // Minimum connector gap of 2 * i_Unit_T_WidthH. Example: 20 needed and a
                        // left_span of 14 give dP.X = 6.
                        dx = l.i_Unit_T_WidthH * 2;
                        if (s.left_span < dx)
                        {
                            dP.X = dx - s.left_span;
                            // Non-negative side: the units ahead of u are marked and u is shifted
                            // right, away from s.left. Negative side: the units right of s.left
                            // are marked and s.left is shifted left. Either way the gap widens by
                            // dP.X.
                            if (u.p_center.X >= 0)
                            {
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                {
                                    if (v_temp.no == u.no)
                                        break;
                                    v_temp.b_lock9 = true;
                                }
                                Program.DRAW_UNIT_SHIFT_RIGHT(u, dP.X);
                            }
                            else
                            {
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > s.left.p_center.X)
                                        v_temp.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(s.left, dP.X);
                            }
                            // s is refreshed because the shift changed left_span, which the
                            // widening test below reads.
                            s = Program.DRAW_UNIT_GET_SIDES(u);
                        }

                        // The T connector is read back from al_assign[0].
                        Program.DRAW_UNIT_LEFT_T_GET(u, al_assign);

                        v = (Program.DRAW_UNIT)al_assign[0];
                        cl = l.c_connect;
                        v.color_iti = Program.DRAW_COLOR_SET(cl);
                        // v is widened leftwards: X moves left by the surplus and Width grows by
                        // the same amount, so v's right edge stays put. Example: a left_span of 30
                        // with dx 20 gives X -= 10 and Width += 10.
                        if (s.left_span > dx)
                        {
                            v.rect_area.X -= s.left_span - dx;
                            v.rect_area.Width += s.left_span - dx;
                        }

                        // ou is the existing left neighbour, fetched from l.al_data by s.left.no,
                        // and its k becomes k2.
                        ou = (Program.DRAW_UNIT)l.al_data[s.left.no];
                        ou.k = k2;
                    }
                    else
                    {
                        // Width of the new left partner, computed as in branch 1.
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                            dx = l.i_Unit_Text_WidthH * 2;
                        else
                            dx = -k2.human.付随.INT[0]
                            + k2.human.付随.INT[1];

                        // Required left gap: the connector, the partner width and one side space.
                        // Example: 20 + 60 + 8 = 88 against a left_span of 50 gives dP.X = 38.
                        if (s.left != null
                            && s.left_span < l.i_Unit_T_WidthH * 2 + dx + l.i_Unit_Text_Side_Space)
                        {
                            dP.X
                                = l.i_Unit_T_WidthH * 2
                                + dx
                                + l.i_Unit_Text_Side_Space
                                - s.left_span;
                            // u is shifted right on the non-negative side; s.left is shifted left
                            // on the negative side.
                            if (u.p_center.X >= 0)
                            {
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                {
                                    if (v_temp.no == u.no)
                                        break;
                                    v_temp.b_lock9 = true;
                                }
                                Program.DRAW_UNIT_SHIFT_RIGHT(u, dP.X);
                            }
                            else
                            {
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > s.left.p_center.X)
                                        v_temp.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(s.left, dP.X);
                            }
                        }

                        // A single extent pair for the new partner; X + Y equals dx.
                        posit = new Point[1];
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                        {
                            posit[0].X = l.i_Unit_Text_WidthH;
                            posit[0].Y = l.i_Unit_Text_WidthH;
                        }
                        else
                        {
                            posit[0].X = -k2.human.付随.INT[0];
                            posit[0].Y = k2.human.付随.INT[1];
                        }
                        // The connector is read back at al_assign[0] and the new partner at
                        // al_assign[1].
                        Program.DRAW_UNIT_LEFT_PARTNER_GET(
                            u
                            , al_assign
                            , false
                            , posit
                        );

                        v = (Program.DRAW_UNIT)al_assign[0];
                        cl = l.c_connect;
                        v.color_iti = Program.DRAW_COLOR_SET(cl);

                        // ou takes k2, and then its font and colour by the l.ks match or by sex.
                        ou = (Program.DRAW_UNIT)al_assign[1];
                        ou.k = k2;
                        if (ou.k.human.p.name == l.ks.human.p.name
                            && ou.k.human.p.suffix == l.ks.human.p.suffix
                        )
                        {
                            ft = l.f_name;
                            cl = l.c_name;
                        }
                        else
                        {
                            if (ou.k.human.sex == "男")
                            {
                                ft = l.f_man_name;
                                cl = l.c_man_name;
                            }
                            else
                            {
                                ft = l.f_woman_name;
                                cl = l.c_woman_name;
                            }
                        }
                        ou.font_iti = Program.DRAW_FONT_SET(ft);
                        ou.color_iti = Program.DRAW_COLOR_SET(cl);
                        // SET_DEPEND for the new partner, with the unit alone.
                        Program.DRAW_UNIT_SET_DEPEND(ou);
                    }

                    // Here p_left is u's left point and p_right is ou's right point, the reverse
                    // of branch 1. The child connectors below therefore put the p_left one on u
                    // and the p_right one on ou.
                    p_left = Program.DRAW_POINT_LEFT_GET(u);

                    // c01 on u at side 3, kind 2, pointing to ou.
                    c01 = new Program.DRAW_CONNECT();
                    c01.side = 3;
                    c01.displace = p_left;
                    c01.kind = 2;
                    c01.u1 = ou;
                    u.al_connect.Add(c01);

                    p_right = Program.DRAW_POINT_RIGHT_GET(ou);

                    // c02 on ou at side 1, kind 6, pointing back to u.
                    c02 = new Program.DRAW_CONNECT();
                    c02.side = 1;
                    c02.displace = p_right;
                    c02.kind = 6;
                    c02.u1 = u;
                    ou.al_connect.Add(c02);

                    // The flags follow the actual order of p_center.X, as in branch 1.
                    if (u.p_center.X < ou.p_center.X)
                    {
                        u.右連れ合い = true;
                        ou.左連れ合い = true;
                    }
                    else
                    {
                        ou.右連れ合い = true;
                        u.左連れ合い = true;
                    }

                    // The INT[1] == 3 pair records that the al_set scan at the top of the loop
                    // checks.
                    q = new Program.QUEUE();
                    q.STR[0] = ou.k.human.p.name;
                    q.INT[0] = ou.k.human.p.suffix;
                    q.INT[1] = 3;
                    u.k.human.al_set.Add(q);

                    q = new Program.QUEUE();
                    q.STR[0] = u.k.human.p.name;
                    q.INT[0] = u.k.human.p.suffix;
                    q.INT[1] = 3;
                    ou.k.human.al_set.Add(q);

                    // Trace of the left partner's name, suffix, unit no and level.
                    Debug.WriteLine(" PARTNER(" + ou.k.human.p.name + Convert.ToString(ou.k.human.p.suffix) + " " + Convert.ToString(ou.no) + "-L:" + Convert.ToString(ou.level));

                    // With no children the partner is done.
                    if (sisters.Count == 0)
                        continue;

                    // Re-measures the window from v in direction -1.
                    Program.DRAW_UNIT_SPAN_LOWER(v, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                    // Both sentinels send this partner's children to SPAN_NUKA.
                    if (left == int.MaxValue && right == int.MinValue)
                        goto SPAN_NUKA;
                    // The children hang from v, and p_bottom is taken once for all the lines.
                    v.b_child = true;
                    p_bottom = Program.DRAW_POINT_BOTTOM_GET(v);
                    k = sisters.Count - 1;
                    k3 = (Program.KINSHIP)sisters[k];
                    // Last-child reuse test, the same as in branch 1.
                    if (right != int.MaxValue
                        && after_same_partner != null
                        && after_same_partner.k != null
                        && k3.human.p.name == after_same_partner.k.human.p.name
                        && k3.human.p.suffix == after_same_partner.k.human.p.suffix
                    )
                    {
                        // A matching unit with al_top entries sends control to FIXED2.
                        if (after_same_partner.al_top.Count > 0)
                            goto FIXED2;
                        // A single reused child is only linked.
                        if (sisters.Count == 1)
                        {
                            // c03 on u (p_left) and c04 on ou (p_right), both kind 3, pointing to
                            // the reused child.
                            c03 = new Program.DRAW_CONNECT();
                            c03.side = 3;
                            c03.displace = p_left;
                            c03.kind = 3;
                            c03.u1 = after_same_partner;
                            u.al_connect.Add(c03);

                            c04 = new Program.DRAW_CONNECT();
                            c04.side = 1;
                            c04.displace = p_right;
                            c04.kind = 3;
                            c04.u1 = after_same_partner;
                            ou.al_connect.Add(c04);

                            p_top = Program.DRAW_POINT_TOP_GET(
                                after_same_partner
                            );

                            // c05 on the child at side 0, kind 7; its u1 and u2 follow the order
                            // of p_center.X.
                            c05 = new Program.DRAW_CONNECT();
                            c05.side = 0;
                            c05.displace = p_top;
                            c05.kind = 7;
                            after_same_partner.al_connect.Add(c05);

                            // u1 is the unit with the greater p_center.X, and the counters take
                            // sisters.Count.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c05.u1 = ou;
                                c05.u2 = u;
                                u.i_右子数 = sisters.Count;
                                ou.i_左子数 = sisters.Count;
                            }
                            else
                            {
                                c05.u1 = u;
                                c05.u2 = ou;
                                ou.i_右子数 = sisters.Count;
                                u.i_左子数 = sisters.Count;
                            }

                            // The child's 親, 親NO and nt fields point at v.
                            after_same_partner.親 = true;
                            after_same_partner.親NO = v.no;
                            after_same_partner.nt = v;
                            // Line from v to the child, kind 1, on draw_level_N1.
                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = after_same_partner.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            // c06 on v at side 2, kind 9, pointing down to the child.
                            c06 = new Program.DRAW_CONNECT();
                            c06.u1 = after_same_partner;
                            c06.side = 2;
                            c06.displace = 0;
                            c06.kind = 9;
                            v.al_connect.Add(c06);

                            // The five al_set records for the pair and the child.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            after_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            after_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = after_same_partner.k.human.p.name;
                            q.INT[0] = after_same_partner.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            // This partner is done.
                            continue;
                        }//if (sisters.Count == 1)

                        // Layout loop for a reused last child on the left branch, with the same
                        // fit test as branch 1.
                        while (true)
                        {
                            foreach (Program.DRAW_UNIT v_temp in l.al_data)
                            {
                                v_temp.b_lock = false;
                            }
                            s = Program.DRAW_UNIT_GET_SIDES(u);
                            u.b_lock = true;
                            v.b_lock = true;
                            ou.b_lock = true;
                            Program.DRAW_UNIT_SPAN_LOWER(v, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                            // Widths of every child but the last.
                            n = 0;
                            for (j = 0; j < sisters.Count - 1; j++)
                            {
                                k3 = (Program.KINSHIP)sisters[j];
                                if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                                    n = n + l.i_Unit_Text_WidthH * 2;
                                else
                                    n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                            }
                            // dx uses Count - 2 gaps for the Count - 1 new children.
                            dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 2);

                            if (dx % 2 == 1)
                                dx++;

                            // The span is centred on v and padded with one side space on each
                            // side.
                            center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                            center_R.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;

                            if (left <= center_L.X && center_R.X <= right)
                                break;
                            else
                            {
                                // Non-negative u.p_center.X: only rightward corrections, ending in
                                // continue or break.
                                if (u.p_center.X >= 0)
                                {
                                    // Left overflow distance.
                                    if (center_L.X < left)
                                    {
                                        dP.X = left - center_L.X;

                                        // Free-move gate on u's right-side state: no 右連れ合い flag, a
                                        // zero i_右子数, no 親 flag, and zero 養親数 and 養子数.
                                        if (!u.右連れ合い
                                            && u.i_右子数 == 0
                                            && !u.親
                                            && u.i_養親数 == 0
                                            && u.i_養子数 == 0
                                        )
                                        {
                                            // ss is read for ou's left neighbour. If u has nothing
                                            // to its right, the trio moves dP.X and ou's zero-span
                                            // left neighbour widens by the same amount.
                                            ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                            if (s.right == null)
                                            {
                                                if (ss.left != null
                                                    && ss.left_span == 0
                                                )
                                                {
                                                    ss.left.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X += dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X += dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += dP.X;
                                                ou.b_移動 = true;
                                                continue;
                                            }
                                            // The room is u's right_span minus one side space, and
                                            // the trio moves by the smaller of the room and dP.X.
                                            if (s.right_span > l.i_Unit_Text_Side_Space)
                                            {
                                                center_R.X = s.right_span - l.i_Unit_Text_Side_Space;
                                                if (center_R.X < dP.X)
                                                {
                                                    if (ss.left != null
                                                        && ss.left_span == 0
                                                    )
                                                        ss.left.rect_area.Width += center_R.X;
                                                    u.p_center.X += center_R.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += center_R.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += center_R.X;
                                                    ou.b_移動 = true;
                                                }
                                                else
                                                {
                                                    if (ss.left != null
                                                        && ss.left_span == 0
                                                    )
                                                        ss.left.rect_area.Width += dP.X;
                                                    u.p_center.X += dP.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += dP.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += dP.X;
                                                    ou.b_移動 = true;
                                                }
                                                continue;
                                            }

                                            // Inside the gate, with no room to the right:
                                            // before_same_partner and the units ahead of ou get
                                            // b_lock9, then ou is shifted right.
                                            if (before_same_partner != null)
                                                before_same_partner.b_lock9 = true;

                                            foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                            {
                                                if (v_temp.no == ou.no)
                                                    break;
                                                v_temp.b_lock9 = true;
                                            }

                                            Program.DRAW_UNIT_SHIFT_RIGHT(ou, dP.X);
                                            continue;
                                        }

                                        // Outside the gate, before_same_partner gets b_lock9 and
                                        // is passed to set_婚姻関係固定 with -1, then ou is shifted
                                        // right without marking al_assign.
                                        if (before_same_partner != null)
                                        {
                                            before_same_partner.b_lock9 = true;
                                            Program.set_婚姻関係固定(before_same_partner, -1);
                                        }
                                        Program.DRAW_UNIT_SHIFT_RIGHT(ou, dP.X);
                                        continue;
                                    }

                                    // Right overflow: the units ahead of u on draw_level and ahead
                                    // of after_same_partner on draw_level_N2 get b_lock9, then
                                    // after_same_partner is shifted right.
                                    if (right < center_R.X)
                                    {
                                        dP.X = center_R.X - right;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == u.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }
                                        foreach (Program.DRAW_UNIT v_temp in draw_level_N2.al_assign)
                                        {
                                            if (v_temp.no == after_same_partner.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                                        continue;
                                    }

                                    break;
                                }//if(u.p_center.X >= 0)

                                /*if others*/
                                if (right < center_R.X)
                                {
                                    // Negative u.p_center.X with a right overflow.
                                    dP.X = center_R.X - right;

                                    // The same gate on the right-side state.
                                    if (!u.右連れ合い
                                        && u.i_右子数 == 0
                                        && !u.親
                                        && u.i_養親数 == 0
                                        && u.i_養子数 == 0
                                    )
                                    {
                                        ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                        // Nothing to ou's left: the full move to the left, and u's
                                        // zero-span right neighbour keeps its right edge by taking
                                        // dP.X off X and adding it to Width.
                                        if (ss.left == null)
                                        {
                                            if (s.right != null
                                                && s.right_span == 0
                                            )
                                            {
                                                s.right.rect_area.X -= dP.X;
                                                s.right.rect_area.Width += dP.X;
                                            }
                                            u.p_center.X -= dP.X;
                                            u.b_移動 = true;
                                            v.p_center.X -= dP.X;
                                            v.b_移動 = true;
                                            ou.p_center.X -= dP.X;
                                            ou.b_移動 = true;
                                            continue;
                                        }
                                        // Partial move to the left by ou's left_span minus one
                                        // side space.
                                        if (ss.left_span > l.i_Unit_Text_Side_Space)
                                        {
                                            center_R.X = ss.left_span - l.i_Unit_Text_Side_Space;
                                            if (center_R.X < dP.X)
                                            {
                                                if (s.right != null
                                                    && s.right_span == 0
                                                )
                                                {
                                                    s.right.rect_area.X -= center_R.X;
                                                    s.right.rect_area.Width += center_R.X;
                                                }
                                                u.p_center.X -= center_R.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= center_R.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= center_R.X;
                                                ou.b_移動 = true;
                                            }
                                            else
                                            {
                                                if (s.right != null
                                                    && s.right_span == 0
                                                )
                                                {
                                                    s.right.rect_area.X -= dP.X;
                                                    s.right.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X -= dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= dP.X;
                                                ou.b_移動 = true;
                                            }
                                            continue;
                                        }

                                        // Inside the gate, with no room: after_same_partner and
                                        // the units right of u get b_lock9, and u is shifted left.
                                        if (after_same_partner != null)
                                            after_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                            if (v_temp.p_center.X > u.p_center.X)
                                                v_temp.b_lock9 = true;

                                        Program.DRAW_UNIT_SHIFT_LEFT(u, dP.X);
                                        continue;
                                    }

                                    // Outside the gate, after_same_partner also goes through
                                    // set_婚姻関係固定 with 1 before the same marking and the shift of
                                    // u.
                                    if (after_same_partner != null)
                                    {
                                        after_same_partner.b_lock9 = true;
                                        Program.set_婚姻関係固定(after_same_partner, 1);
                                    }

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > u.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(u, dP.X);
                                    continue;
                                }//  if (right < center_R.X)

                                // Left overflow on the negative side: units right of
                                // before_same_partner on both levels get b_lock9, then
                                // before_same_partner is shifted left.
                                if (center_L.X < left)
                                {
                                    dP.X = left - center_L.X;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > before_same_partner.p_center.X)
                                            v_temp.b_lock9 = true;
                                    foreach (Program.DRAW_UNIT v_temp in draw_level_N2.al_assign)
                                        if (v_temp.p_center.X > before_same_partner.p_center.X)
                                            v_temp.b_lock9 = true;
                                    Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                                    continue;
                                }//if (center_L.X < left)

                                break;
                            }//else
                        }//while (true)

                        // Unlock once the row fits.
                        u.b_lock = false;
                        v.b_lock = false;
                        ou.b_lock = false;

                        no = l.al_data.Count;
                        // Extents for the Count - 1 new children.
                        posit = new Point[sisters.Count - 1];
                        for (j = 0; j < sisters.Count - 1; j++)
                        {
                            k3 = (Program.KINSHIP)sisters[j];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                            {
                                posit[j].X = l.i_Unit_Text_WidthH;
                                posit[j].Y = l.i_Unit_Text_WidthH;
                            }
                            else
                            {
                                posit[j].X = -k3.human.付随.INT[0];
                                posit[j].Y = k3.human.付随.INT[1];
                            }
                        }
                        // Creates them around v on the level of draw_level_N2.
                        Program.DRAW_UNIT_DIRECT_N_GET(
                            draw_level_N2.level
                            , v.p_center.X
                            , posit
                            , al_assign
                        );
                        Program.DRAW_UNIT_SET_BROTHER(al_assign);

                        // Links each new child, with c03 on u and c04 on ou.
                        for (j = 0; j < sisters.Count - 1; j++)
                        {
                            o = (Program.DRAW_UNIT)al_assign[j];
                            o.kind = 1;
                            o.k = (Program.KINSHIP)sisters[j];

                            if (o.k.human.p.name == l.ks.human.p.name
                            && o.k.human.p.suffix == l.ks.human.p.suffix
                            )
                            {
                                ft = l.f_name;
                                cl = l.c_name;
                            }
                            else
                            {
                                if (o.k.human.sex == "男")
                                {
                                    ft = l.f_man_name;
                                    cl = l.c_man_name;
                                }
                                else
                                {
                                    ft = l.f_woman_name;
                                    cl = l.c_woman_name;
                                }
                            }
                            o.font_iti = Program.DRAW_FONT_SET(ft);
                            o.color_iti = Program.DRAW_COLOR_SET(cl);

                            c03 = new Program.DRAW_CONNECT();
                            c03.side = 3;
                            c03.displace = p_left;
                            c03.kind = 3;
                            c03.u1 = o;
                            u.al_connect.Add(c03);

                            c04 = new Program.DRAW_CONNECT();
                            c04.side = 1;
                            c04.displace = p_right;
                            c04.kind = 3;
                            c04.u1 = o;
                            ou.al_connect.Add(c04);

                            p_top = Program.DRAW_POINT_TOP_GET(o);

                            c05 = new Program.DRAW_CONNECT();
                            c05.side = 0;
                            c05.displace = p_top;
                            c05.kind = 7;
                            o.al_connect.Add(c05);

                            // Here the counters are incremented per child. The reused child's
                            // block after the loop then assigns sisters.Count to the same
                            // counters, so the final values match the other paths.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c05.u1 = ou;
                                c05.u2 = u;
                                u.i_右子数++;
                                ou.i_左子数++;
                            }
                            else
                            {
                                ou.i_右子数++;
                                u.i_左子数++;
                                c05.u1 = u;
                                c05.u2 = ou;
                            }

                            o.親 = true;
                            o.親NO = v.no;
                            o.nt = v;

                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = o.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            c06 = new Program.DRAW_CONNECT();
                            c06.u1 = o;
                            c06.side = 2;
                            c06.displace = 0;
                            c06.kind = 9;
                            v.al_connect.Add(c06);

                            // SET_DEPEND with the pre-batch no.
                            Program.DRAW_UNIT_SET_DEPEND(o, no);

                            // The five al_set records for this child.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = o.k.human.p.name;
                            q.INT[0] = o.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            Debug.WriteLine(" CHILD7(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                        }//for (j = 0; j < sisters.Count - 1; j++)

                        // Links the reused last child the same way.
                        c07 = new Program.DRAW_CONNECT();
                        c07.side = 3;
                        c07.displace = p_left;
                        c07.kind = 3;
                        c07.u1 = after_same_partner;
                        u.al_connect.Add(c07);

                        c08 = new Program.DRAW_CONNECT();
                        c08.side = 1;
                        c08.displace = p_right;
                        c08.kind = 3;
                        c08.u1 = after_same_partner;
                        ou.al_connect.Add(c08);

                        p_top = Program.DRAW_POINT_TOP_GET(after_same_partner
                        );

                        c09 = new Program.DRAW_CONNECT();
                        c09.side = 0;
                        c09.displace = p_top;
                        c09.kind = 7;
                        after_same_partner.al_connect.Add(c09);

                        // The counters become sisters.Count, replacing the per-child increments.
                        if (u.p_center.X < ou.p_center.X)
                        {
                            c09.u1 = ou;
                            c09.u2 = u;
                            u.i_右子数 = sisters.Count;
                            ou.i_左子数 = sisters.Count;
                        }
                        else
                        {
                            c09.u1 = u;
                            c09.u2 = ou;
                            ou.i_右子数 = sisters.Count;
                            u.i_左子数 = sisters.Count;
                        }

                        after_same_partner.親 = true;
                        after_same_partner.親NO = v.no;
                        after_same_partner.nt = v;

                        line = new Program.DRAW_LINE();
                        line.upper_no = v.no;
                        line.upper_pos = p_bottom;
                        line.lower_no = after_same_partner.no;
                        line.lower_pos = p_top;
                        line.kind = 1;
                        draw_level_N1.al_line.Add(line);

                        c10 = new Program.DRAW_CONNECT();
                        c10.u1 = after_same_partner;
                        c10.side = 2;
                        c10.displace = 0;
                        c10.kind = 9;
                        v.al_connect.Add(c10);

                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 3;
                        u.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 1;
                        after_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 3;
                        ou.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 1;
                        after_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = after_same_partner.k.human.p.name;
                        q.INT[0] = after_same_partner.k.human.p.suffix;
                        q.INT[1] = 2;
                        u.k.human.al_set.Add(q);
                        ou.k.human.al_set.Add(q);

                        // This partner is done.
                        continue;
                    }
                    // First-child reuse test on the left branch.
                    k3 = (Program.KINSHIP)sisters[0];
                    if (left != int.MinValue
                        && before_same_partner != null
                        && before_same_partner.k != null
                        && k3.human.p.name == before_same_partner.k.human.p.name
                        && k3.human.p.suffix == before_same_partner.k.human.p.suffix
                    )
                    {
                        // A matching unit with al_top entries goes to FIXED2.
                        if (before_same_partner.al_top.Count > 0)
                            goto FIXED2;
                        // A single reused first child is only linked.
                        if (sisters.Count == 1)
                        {
                            c03 = new Program.DRAW_CONNECT();
                            c03.side = 3;
                            c03.displace = p_left;
                            c03.kind = 3;
                            c03.u1 = before_same_partner;
                            u.al_connect.Add(c03);

                            c04 = new Program.DRAW_CONNECT();
                            c04.side = 1;
                            c04.displace = p_right;
                            c04.kind = 3;
                            c04.u1 = before_same_partner;
                            ou.al_connect.Add(c04);

                            p_top = Program.DRAW_POINT_TOP_GET(before_same_partner);

                            c05 = new Program.DRAW_CONNECT();
                            c05.side = 0;
                            c05.displace = p_top;
                            c05.kind = 7;
                            before_same_partner.al_connect.Add(c05);

                            // Here the counters are written before u1 and u2; the two are
                            // independent, so the order does not matter.
                            if (u.p_center.X < ou.p_center.X)
                            {
                                c05.u1 = ou;
                                c05.u2 = u;
                                u.i_右子数 = sisters.Count;
                                ou.i_左子数 = sisters.Count;
                            }
                            else
                            {
                                ou.i_右子数 = sisters.Count;
                                u.i_左子数 = sisters.Count;
                                c05.u1 = u;
                                c05.u2 = ou;
                            }

                            // The child's parent fields and its line from v.
                            before_same_partner.親 = true;
                            before_same_partner.親NO = v.no;
                            before_same_partner.nt = v;
                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = before_same_partner.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            c06 = new Program.DRAW_CONNECT();
                            c06.u1 = before_same_partner;
                            c06.side = 2;
                            c06.displace = 0;
                            c06.kind = 9;
                            v.al_connect.Add(c06);

                            // The five records.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            before_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            before_same_partner.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = before_same_partner.k.human.p.name;
                            q.INT[0] = before_same_partner.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            // This partner is done.
                            continue;
                        }//if (sisters.Count == 1)

                        // Layout loop for a reused first child on the left branch.
                        while (true)
                        {
                            foreach (Program.DRAW_UNIT v_temp in l.al_data)
                            {
                                v_temp.b_lock = false;
                            }
                            s = Program.DRAW_UNIT_GET_SIDES(u);
                            u.b_lock = true;
                            v.b_lock = true;
                            ou.b_lock = true;
                            Program.DRAW_UNIT_SPAN_LOWER(v, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                            n = 0;
                            // Widths from sisters[1] onwards.
                            for (j = 1; j < sisters.Count; j++)
                            {
                                k3 = (Program.KINSHIP)sisters[j];
                                if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                                    n = n + l.i_Unit_Text_WidthH * 2;
                                else
                                    n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                            }
                            // Count - 2 gaps.
                            dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 2);

                            if (dx % 2 == 1)
                                dx++;

                            center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                            center_R.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;

                            if (left <= center_L.X && center_R.X <= right)
                                break;
                            else
                            {
                                // Non-negative side: rightward corrections only.
                                if (u.p_center.X >= 0)
                                {
                                    if (center_L.X < left)
                                    {
                                        dP.X = left - center_L.X;

                                        // The gate on u's right-side state.
                                        if (!u.右連れ合い
                                            && u.i_右子数 == 0
                                            && !u.親
                                            && u.i_養親数 == 0
                                            && u.i_養子数 == 0
                                        )
                                        {
                                            ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                            // No right neighbour of u: full move, and ou's
                                            // zero-span left neighbour widens.
                                            if (s.right == null)
                                            {
                                                if (ss.left != null
                                                    && ss.left_span == 0
                                                )
                                                {
                                                    ss.left.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X += dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X += dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += dP.X;
                                                ou.b_移動 = true;
                                                continue;
                                            }
                                            // Partial move bounded by u's right_span minus one
                                            // side space.
                                            if (s.right_span > l.i_Unit_Text_Side_Space)
                                            {
                                                center_R.X = s.right_span - l.i_Unit_Text_Side_Space;
                                                if (center_R.X < dP.X)
                                                {
                                                    if (ss.left != null
                                                        && ss.left_span == 0
                                                    )
                                                        ss.left.rect_area.Width += center_R.X;
                                                    u.p_center.X += center_R.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += center_R.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += center_R.X;
                                                    ou.b_移動 = true;
                                                }
                                                else
                                                {
                                                    if (ss.left != null
                                                        && ss.left_span == 0
                                                    )
                                                        ss.left.rect_area.Width += dP.X;
                                                    u.p_center.X += dP.X;
                                                    u.b_移動 = true;
                                                    v.p_center.X += dP.X;
                                                    v.b_移動 = true;
                                                    ou.p_center.X += dP.X;
                                                    ou.b_移動 = true;
                                                }
                                                continue;
                                            }
                                        }

                                        // Fallback: before_same_partner gets b_lock9 and goes
                                        // through set_婚姻関係固定 with -1, the units ahead of ou are
                                        // marked, and ou is shifted right.
                                        if (before_same_partner != null)
                                        {
                                            before_same_partner.b_lock9 = true;
                                            Program.set_婚姻関係固定(before_same_partner, -1);
                                        }

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == ou.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(ou, dP.X);
                                        continue;
                                    }

                                    // Right overflow: before_same_partner and the units ahead of
                                    // after_same_partner get b_lock9, then after_same_partner is
                                    // shifted right.
                                    if (right < center_R.X)
                                    {
                                        dP.X = center_R.X - right;

                                        if (before_same_partner != null)
                                            before_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        {
                                            if (v_temp.no == after_same_partner.no)
                                                break;
                                            v_temp.b_lock9 = true;
                                        }

                                        Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                                        continue;
                                    }

                                    break;
                                }//if(u.p_center.X >= 0)

                                /*if the others*/
                                if (right < center_R.X)
                                {
                                    // Negative side with a right overflow.
                                    dP.X = center_R.X - right;

                                    if (!u.右連れ合い
                                        && u.i_右子数 == 0
                                        && !u.親
                                        && u.i_養親数 == 0
                                        && u.i_養子数 == 0
                                    )
                                    {
                                        ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                        // No left neighbour of ou: full move to the left, with u's
                                        // zero-span right neighbour keeping its right edge.
                                        if (ss.left == null)
                                        {
                                            if (s.right != null
                                                && s.right_span == 0
                                            )
                                            {
                                                s.right.rect_area.X -= dP.X;
                                                s.right.rect_area.Width += dP.X;
                                            }
                                            u.p_center.X -= dP.X;
                                            u.b_移動 = true;
                                            v.p_center.X -= dP.X;
                                            v.b_移動 = true;
                                            ou.p_center.X -= dP.X;
                                            ou.b_移動 = true;
                                            continue;
                                        }
                                        // Partial move to the left by ou's left_span minus one
                                        // side space.
                                        if (ss.left_span > l.i_Unit_Text_Side_Space)
                                        {
                                            center_R.X = ss.left_span - l.i_Unit_Text_Side_Space;
                                            if (center_R.X < dP.X)
                                            {
                                                if (s.right != null
                                                    && s.right_span == 0
                                                )
                                                {
                                                    s.right.rect_area.X -= center_R.X;
                                                    s.right.rect_area.Width += center_R.X;
                                                }
                                                u.p_center.X -= center_R.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= center_R.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= center_R.X;
                                                ou.b_移動 = true;
                                            }
                                            else
                                            {
                                                if (s.right != null
                                                    && s.right_span == 0
                                                )
                                                {
                                                    s.right.rect_area.X -= dP.X;
                                                    s.right.rect_area.Width += dP.X;
                                                }
                                                u.p_center.X -= dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X -= dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X -= dP.X;
                                                ou.b_移動 = true;
                                            }
                                            continue;
                                        }

                                        // Inside the gate: after_same_partner and the units right
                                        // of u are marked, then u is shifted left.
                                        if (after_same_partner != null)
                                            after_same_partner.b_lock9 = true;

                                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                            if (v_temp.p_center.X > u.p_center.X)
                                                v_temp.b_lock9 = true;

                                        Program.DRAW_UNIT_SHIFT_LEFT(u, dP.X);
                                        continue;
                                    }

                                    // Outside the gate: set_婚姻関係固定 with 1 on after_same_partner,
                                    // then the same marking and the shift of u.
                                    if (after_same_partner != null)
                                    {
                                        after_same_partner.b_lock9 = true;
                                        Program.set_婚姻関係固定(after_same_partner, 1);
                                    }

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > u.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(u, dP.X);
                                    continue;
                                }//  if (right < center_R.X)

                                // Left overflow: before_same_partner is shifted left after
                                // marking.
                                if (center_L.X < left)
                                {
                                    dP.X = left - center_L.X;

                                    if (after_same_partner != null)
                                        after_same_partner.b_lock9 = true;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                        if (v_temp.p_center.X > before_same_partner.p_center.X)
                                            v_temp.b_lock9 = true;

                                    Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                                    continue;
                                }//if (center_L.X < left)

                                break;
                            }//else
                        }//while (true)

                        // Unlock the trio.
                        u.b_lock = false;
                        v.b_lock = false;
                        ou.b_lock = false;
                        no = l.al_data.Count;
                        // posit is offset by one, because sisters[0] is the reused unit.
                        posit = new Point[sisters.Count - 1];
                        for (j = 1; j < sisters.Count; j++)
                        {
                            k3 = (Program.KINSHIP)sisters[j];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                            {
                                posit[j - 1].X = l.i_Unit_Text_WidthH;
                                posit[j - 1].Y = l.i_Unit_Text_WidthH;
                            }
                            else
                            {
                                posit[j - 1].X = -k3.human.付随.INT[0];
                                posit[j - 1].Y = k3.human.付随.INT[1];
                            }
                        }

                        // Creates Count - 1 units.
                        Program.DRAW_UNIT_DIRECT_N_GET(
                            draw_level_N2.level
                            , v.p_center.X
                            , posit
                            , al_assign
                        );

                        Program.DRAW_UNIT_SET_BROTHER(al_assign);

                        // o is al_assign[j - 1] and its KINSHIP is sisters[j].
                        for (j = 1; j < sisters.Count; j++)
                        {
                            o = (Program.DRAW_UNIT)al_assign[j - 1];
                            o.kind = 1;
                            o.k = (Program.KINSHIP)sisters[j];
                            if (o.k.human.p.name == l.ks.human.p.name
                                && o.k.human.p.suffix == l.ks.human.p.suffix
                            )
                            {
                                ft = l.f_name;
                                cl = l.c_name;
                            }
                            else
                            {
                                if (o.k.human.sex == "男")
                                {
                                    ft = l.f_man_name;
                                    cl = l.c_man_name;
                                }
                                else
                                {
                                    ft = l.f_woman_name;
                                    cl = l.c_woman_name;
                                }
                            }
                            o.font_iti = Program.DRAW_FONT_SET(ft);
                            o.color_iti = Program.DRAW_COLOR_SET(cl);

                            c03 = new Program.DRAW_CONNECT();
                            c03.side = 3;
                            c03.displace = p_left;
                            c03.kind = 3;
                            c03.u1 = o;
                            u.al_connect.Add(c03);

                            c04 = new Program.DRAW_CONNECT();
                            c04.side = 1;
                            c04.displace = p_right;
                            c04.kind = 3;
                            c04.u1 = o;
                            ou.al_connect.Add(c04);

                            p_top = Program.DRAW_POINT_TOP_GET(
                                o
                            );

                            // In this loop c05 always names u as u1 and ou as u2, without the
                            // p_center.X comparison, and the child counters are not touched; they
                            // are set once after the loop, in the reused first child's block.
                            c05 = new Program.DRAW_CONNECT();
                            c05.side = 0;
                            c05.displace = p_top;
                            c05.kind = 7;
                            c05.u1 = u;
                            c05.u2 = ou;
                            o.al_connect.Add(c05);

                            o.親 = true;
                            o.親NO = v.no;
                            o.nt = v;
                            line = new Program.DRAW_LINE();
                            line.upper_no = v.no;
                            line.upper_pos = p_bottom;
                            line.lower_no = o.no;
                            line.lower_pos = p_top;
                            line.kind = 1;
                            draw_level_N1.al_line.Add(line);

                            c06 = new Program.DRAW_CONNECT();
                            c06.u1 = o;
                            c06.side = 2;
                            c06.displace = 0;
                            c06.kind = 9;
                            v.al_connect.Add(c06);

                            // SET_DEPEND with the pre-batch no.
                            Program.DRAW_UNIT_SET_DEPEND(o, no);

                            // The five records for this child.
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 3;
                            u.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = ou.k.human.p.name;
                            q.INT[0] = ou.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 3;
                            ou.k.human.al_set.Add(q);
                            q = new Program.QUEUE();
                            q.STR[0] = u.k.human.p.name;
                            q.INT[0] = u.k.human.p.suffix;
                            q.INT[1] = 1;
                            o.k.human.al_set.Add(q);

                            q = new Program.QUEUE();
                            q.STR[0] = o.k.human.p.name;
                            q.INT[0] = o.k.human.p.suffix;
                            q.INT[1] = 2;
                            u.k.human.al_set.Add(q);
                            ou.k.human.al_set.Add(q);

                            Debug.WriteLine(" CHILD8(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                        }

                        // Links the reused first child.
                        c10 = new Program.DRAW_CONNECT();
                        c10.side = 3;
                        c10.displace = p_left;
                        c10.kind = 3;
                        c10.u1 = before_same_partner;
                        u.al_connect.Add(c10);

                        c11 = new Program.DRAW_CONNECT();
                        c11.side = 1;
                        c11.displace = p_right;
                        c11.kind = 3;
                        c11.u1 = before_same_partner;
                        ou.al_connect.Add(c11);

                        p_top = Program.DRAW_POINT_TOP_GET(
                            before_same_partner
                        );

                        c12 = new Program.DRAW_CONNECT();
                        c12.side = 0;
                        c12.displace = p_top;
                        c12.kind = 7;
                        before_same_partner.al_connect.Add(c12);

                        // The ordering of u1 and u2 by p_center.X, and the counters set to
                        // sisters.Count.
                        if (u.p_center.X < ou.p_center.X)
                        {
                            c12.u1 = ou;
                            c12.u2 = u;
                            u.i_右子数 = sisters.Count;
                            ou.i_左子数 = sisters.Count;
                        }
                        else
                        {
                            c12.u1 = u;
                            c12.u2 = ou;
                            ou.i_右子数 = sisters.Count;
                            u.i_左子数 = sisters.Count;
                        }

                        before_same_partner.親 = true;
                        before_same_partner.親NO = v.no;
                        before_same_partner.nt = v;

                        line = new Program.DRAW_LINE();
                        line.upper_no = v.no;
                        line.upper_pos = p_bottom;
                        line.lower_no = before_same_partner.no;
                        line.lower_pos = p_top;
                        line.kind = 1;
                        draw_level_N1.al_line.Add(line);

                        c13 = new Program.DRAW_CONNECT();
                        c13.u1 = before_same_partner;
                        c13.side = 2;
                        c13.displace = 0;
                        c13.kind = 9;
                        v.al_connect.Add(c13);

                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 3;
                        u.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 1;
                        before_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 3;
                        ou.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 1;
                        before_same_partner.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = before_same_partner.k.human.p.name;
                        q.INT[0] = before_same_partner.k.human.p.suffix;
                        q.INT[1] = 2;
                        u.k.human.al_set.Add(q);
                        ou.k.human.al_set.Add(q);

                        // This partner is done.
                        continue;
                    }
                // FIXED2 creates every child on the left branch. It is reached by falling through
                // or by goto from either reuse test.
                FIXED2:
                    while (true)
                    {
                        foreach (Program.DRAW_UNIT v_temp in l.al_data)
                        {
                            v_temp.b_lock = false;
                        }
                        s = Program.DRAW_UNIT_GET_SIDES(u);

                        u.b_lock = true;
                        v.b_lock = true;
                        ou.b_lock = true;
                        // Re-measures from v in direction -1 while u, v and ou are locked.
                        Program.DRAW_UNIT_SPAN_LOWER(v, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                        n = 0;
                        // All children are summed.
                        for (j = 0; j < sisters.Count; j++)
                        {
                            k3 = (Program.KINSHIP)sisters[j];
                            if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                                n = n + l.i_Unit_Text_WidthH * 2;
                            else
                                n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                        }
                        // Count - 1 gaps.
                        dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 1);

                        if (dx % 2 == 1)
                            dx++;

                        center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                        center_R.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;

                        if (left <= center_L.X && center_R.X <= right)
                            break;
                        else
                        {
                            // A left of int.MinValue also routes the pass through the rightward
                            // block, even for a negative u.p_center.X.
                            if (u.p_center.X >= 0 || left == int.MinValue)
                            {
                                if (center_L.X < left)
                                {
                                    dP.X = left - center_L.X;
                                    // The gate on u's right-side state.
                                    if (!u.右連れ合い
                                     && u.i_右子数 == 0
                                     && !u.親
                                     && u.i_養親数 == 0
                                     && u.i_養子数 == 0
                                    )
                                    {
                                        ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                        // No right neighbour of u: full move, and ou's zero-span
                                        // left neighbour widens.
                                        if (s.right == null)
                                        {
                                            if (ss.left != null
                                                && ss.left_span == 0
                                            )
                                            {
                                                ss.left.rect_area.Width += dP.X;
                                            }
                                            u.p_center.X += dP.X;
                                            u.b_移動 = true;
                                            v.p_center.X += dP.X;
                                            v.b_移動 = true;
                                            ou.p_center.X += dP.X;
                                            ou.b_移動 = true;
                                            continue;
                                        }
                                        // Partial move bounded by u's right_span minus one side
                                        // space.
                                        if (s.right_span > l.i_Unit_Text_Side_Space)
                                        {
                                            center_R.X = s.right_span - l.i_Unit_Text_Side_Space;
                                            if (center_R.X < dP.X)
                                            {
                                                if (ss.left != null
                                                    && ss.left_span == 0
                                                )
                                                    ss.left.rect_area.Width += center_R.X;
                                                u.p_center.X += center_R.X;
                                                u.b_移動 = true;
                                                v.p_center.X += center_R.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += center_R.X;
                                                ou.b_移動 = true;
                                            }
                                            else
                                            {
                                                if (ss.left != null
                                                    && ss.left_span == 0
                                                )
                                                    ss.left.rect_area.Width += dP.X;
                                                u.p_center.X += dP.X;
                                                u.b_移動 = true;
                                                v.p_center.X += dP.X;
                                                v.b_移動 = true;
                                                ou.p_center.X += dP.X;
                                                ou.b_移動 = true;
                                            }
                                            continue;
                                        }
                                    }

                                    // Fallback: the units ahead of v in draw_level.al_assign, and
                                    // ou, get b_lock9, then v is shifted right.
                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    {
                                        if (v_temp.no == v.no)
                                            break;
                                        v_temp.b_lock9 = true;
                                    }

                                    ou.b_lock9 = true;
                                    Program.DRAW_UNIT_SHIFT_RIGHT(v, dP.X);
                                    continue;
                                }//if (center_L.X < left)

                                // Right overflow: units ahead of u on draw_level and ahead of
                                // after_same_partner on draw_level_N2 are marked, then
                                // after_same_partner is shifted right.
                                if (right < center_R.X)
                                {
                                    dP.X = center_R.X - right;

                                    foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    {
                                        if (v_temp.no == u.no)
                                            break;
                                        v_temp.b_lock9 = true;
                                    }

                                    foreach (Program.DRAW_UNIT v_temp in draw_level_N2.al_assign)
                                    {
                                        if (v_temp.no == after_same_partner.no)
                                            break;
                                        v_temp.b_lock9 = true;
                                    }

                                    Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                                    continue;
                                }// if (right < center_R.X)

                                break;
                            }// if(u.p_center.X >= 0 || left == int.MinValue)

                            /*if the others*/
                            if (right < center_R.X)
                            {
                                // Negative side with a right overflow.
                                dP.X = center_R.X - right;

                                if (!u.右連れ合い
                                    && u.i_右子数 == 0
                                    && !u.親
                                    && u.i_養親数 == 0
                                    && u.i_養子数 == 0
                                )
                                {
                                    ss = Program.DRAW_UNIT_GET_SIDES(ou);
                                    // No left neighbour of ou: full move to the left, with u's
                                    // zero-span right neighbour keeping its right edge.
                                    if (ss.left == null)
                                    {
                                        if (s.right != null
                                            && s.right_span == 0
                                        )
                                        {
                                            s.right.rect_area.X -= dP.X;
                                            s.right.rect_area.Width += dP.X;
                                        }
                                        u.p_center.X -= dP.X;
                                        u.b_移動 = true;
                                        v.p_center.X -= dP.X;
                                        v.b_移動 = true;
                                        ou.p_center.X -= dP.X;
                                        ou.b_移動 = true;
                                        continue;
                                    }
                                    // Partial move to the left bounded by ou's left_span.
                                    if (ss.left_span > l.i_Unit_Text_Side_Space)
                                    {
                                        center_R.X = ss.left_span - l.i_Unit_Text_Side_Space;
                                        if (center_R.X < dP.X)
                                        {
                                            if (s.right != null
                                                && s.right_span == 0
                                            )
                                            {
                                                s.right.rect_area.X -= center_R.X;
                                                s.right.rect_area.Width += center_R.X;
                                            }
                                            u.p_center.X -= center_R.X;
                                            u.b_移動 = true;
                                            v.p_center.X -= center_R.X;
                                            v.b_移動 = true;
                                            ou.p_center.X -= center_R.X;
                                            ou.b_移動 = true;
                                        }
                                        else
                                        {
                                            if (s.right != null
                                                && s.right_span == 0
                                            )
                                            {
                                                s.right.rect_area.X -= dP.X;
                                                s.right.rect_area.Width += dP.X;
                                            }
                                            u.p_center.X -= dP.X;
                                            u.b_移動 = true;
                                            v.p_center.X -= dP.X;
                                            v.b_移動 = true;
                                            ou.p_center.X -= dP.X;
                                            ou.b_移動 = true;
                                        }
                                        continue;
                                    }
                                }

                                // Fallback: units right of v, and u, get b_lock9, then v is
                                // shifted left.
                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > v.p_center.X)
                                        v_temp.b_lock9 = true;
                                u.b_lock9 = true;

                                Program.DRAW_UNIT_SHIFT_LEFT(v, dP.X);
                                continue;
                            }// if (right < center_R.X)

                            // Left overflow: only draw_level units right of before_same_partner
                            // are marked before it is shifted left.
                            if (center_L.X < left)
                            {
                                dP.X = left - center_L.X;

                                foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                                    if (v_temp.p_center.X > before_same_partner.p_center.X)
                                        v_temp.b_lock9 = true;
                                Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                                continue;
                            }//if (center_L.X < left)

                            break;
                        }//else
                    }//while (true)
                    // Unlock once the row fits.
                    u.b_lock = false;
                    v.b_lock = false;
                    ou.b_lock = false;
                    // no is taken before creation.
                    no = l.al_data.Count;
                    posit = new Point[sisters.Count];
                    for (j = 0; j < sisters.Count; j++)
                    {
                        k3 = (Program.KINSHIP)sisters[j];
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                        {
                            posit[j].X = l.i_Unit_Text_WidthH;
                            posit[j].Y = l.i_Unit_Text_WidthH;
                        }
                        else
                        {
                            posit[j].X = -k3.human.付随.INT[0];
                            posit[j].Y = k3.human.付随.INT[1];
                        }
                    }

                    // Creates all Count children around v.
                    Program.DRAW_UNIT_DIRECT_N_GET(
                        draw_level_N2.level
                        , v.p_center.X
                        , posit
                        , al_assign
                    );

                    Program.DRAW_UNIT_SET_BROTHER(al_assign);

                    // Links every child, with c03 on u and c04 on ou.
                    for (j = 0; j < sisters.Count; j++)
                    {
                        o = (Program.DRAW_UNIT)al_assign[j];
                        o.kind = 1;
                        o.k = (Program.KINSHIP)sisters[j];
                        if (o.k.human.p.name == l.ks.human.p.name
                          && o.k.human.p.suffix == l.ks.human.p.suffix
                        )
                        {
                            ft = l.f_name;
                            cl = l.c_name;
                        }
                        else
                        {
                            if (o.k.human.sex == "男")
                            {
                                ft = l.f_man_name;
                                cl = l.c_man_name;
                            }
                            else
                            {
                                ft = l.f_woman_name;
                                cl = l.c_woman_name;
                            }
                        }
                        o.font_iti = Program.DRAW_FONT_SET(ft);
                        o.color_iti = Program.DRAW_COLOR_SET(cl);
                        c03 = new Program.DRAW_CONNECT();
                        c03.side = 3;
                        c03.displace = p_left;
                        c03.kind = 3;
                        c03.u1 = o;
                        u.al_connect.Add(c03);

                        c04 = new Program.DRAW_CONNECT();
                        c04.side = 1;
                        c04.displace = p_right;
                        c04.kind = 3;
                        c04.u1 = o;
                        ou.al_connect.Add(c04);

                        p_top = Program.DRAW_POINT_TOP_GET(o);
                        c05 = new Program.DRAW_CONNECT();
                        c05.side = 0;
                        c05.displace = p_top;
                        c05.kind = 7;
                        o.al_connect.Add(c05);

                        if (u.p_center.X < ou.p_center.X)
                        {
                            c05.u1 = ou;
                            c05.u2 = u;
                            u.i_右子数 = sisters.Count;
                            ou.i_左子数 = sisters.Count;
                        }
                        else
                        {
                            c05.u1 = u;
                            c05.u2 = ou;
                            ou.i_右子数 = sisters.Count;
                            u.i_左子数 = sisters.Count;
                        }

                        o.親 = true;
                        o.親NO = v.no;
                        o.nt = v;

                        line = new Program.DRAW_LINE();
                        line.upper_no = v.no;
                        line.upper_pos = p_bottom;
                        line.lower_no = o.no;
                        line.lower_pos = p_top;
                        line.kind = 1;
                        draw_level_N1.al_line.Add(line);

                        c06 = new Program.DRAW_CONNECT();
                        c06.u1 = o;
                        c06.side = 2;
                        c06.displace = 0;
                        c06.kind = 9;
                        v.al_connect.Add(c06);

                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 3;
                        u.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = ou.k.human.p.name;
                        q.INT[0] = ou.k.human.p.suffix;
                        q.INT[1] = 1;
                        o.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 3;
                        ou.k.human.al_set.Add(q);
                        q = new Program.QUEUE();
                        q.STR[0] = u.k.human.p.name;
                        q.INT[0] = u.k.human.p.suffix;
                        q.INT[1] = 1;
                        o.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = o.k.human.p.name;
                        q.INT[0] = o.k.human.p.suffix;
                        q.INT[1] = 2;
                        u.k.human.al_set.Add(q);
                        ou.k.human.al_set.Add(q);

                        Debug.WriteLine(" CHILD9(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                        // Here SET_DEPEND runs after the trace line, at the end of each child's
                        // links.
                        Program.DRAW_UNIT_SET_DEPEND(o, no);
                    }
                    // Branch 2 is complete for this partner.
                    continue;
                }//if (i == 2)

            /* ********************
             * S6
             ***********************/
            SPAN_NUKA:
                if (u.connector == 0)
                {
                    // SPAN_NUKA is reached by falling through when i == 3, and by goto from branch
                    // 1 or 2 when the window comes back with both sentinels. u gets a connector
                    // number only the first time: l.i_connector is incremented and copied, so a u
                    // that already has a non-zero connector keeps it and the counter is left
                    // unchanged.
                    l.i_connector++;
                    u.connector = l.i_connector;
                }

                // Two extent pairs. For "男", posit[0] gets the fixed i_Unit_Text_WidthH extents
                // used for the copy of u and posit[1] gets k2's extents; otherwise the two swap.
                // This matches the order in which al_assign[0] and al_assign[2] are read below.
                posit = new Point[2];
                if (u.k.human.sex == "男")
                {
                    posit[0].X = l.i_Unit_Text_WidthH;
                    posit[0].Y = l.i_Unit_Text_WidthH;
                    if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                    {
                        posit[1].X = l.i_Unit_Text_WidthH;
                        posit[1].Y = l.i_Unit_Text_WidthH;
                    }
                    else
                    {
                        posit[1].X = -k2.human.付随.INT[0];
                        posit[1].Y = k2.human.付随.INT[1];
                    }
                }
                else
                {
                    if (Program.DRAW_UNIT_SET_DEPEND_check(k2))
                    {
                        posit[0].X = l.i_Unit_Text_WidthH;
                        posit[0].Y = l.i_Unit_Text_WidthH;
                    }
                    else
                    {
                        posit[0].X = -k2.human.付随.INT[0];
                        posit[0].Y = k2.human.付随.INT[1];
                    }
                    posit[1].X = l.i_Unit_Text_WidthH;
                    posit[1].Y = l.i_Unit_Text_WidthH;
                }
                // Creates a group on u.level whose three units are read back at indices 0, 1 and
                // 2.
                Program.DRAW_UNIT_LEFT_UTU_GET(
                    u.level
                    , al_assign
                    , posit
                );
                // For "男", index 0 becomes a kind-3 copy of u, sharing u.k, u.connector and u's
                // font and colour indices, and index 2 becomes k2's unit. Otherwise index 0 is
                // k2's unit and index 2 is the kind-3 copy. Index 1 is the connector v in both
                // cases.
                if (u.k.human.sex == "男")
                {
                    labelid = (Program.DRAW_UNIT)al_assign[0];
                    labelid.kind = 3;
                    labelid.k = u.k;
                    labelid.connector = u.connector;
                    labelid.font_iti = u.font_iti;
                    labelid.color_iti = u.color_iti;

                    // v is coloured with l.c_connect.
                    v = (Program.DRAW_UNIT)al_assign[1];
                    cl = l.c_connect;
                    v.color_iti = Program.DRAW_COLOR_SET(cl);

                    // k2's unit gets its font and colour by the l.ks match or by sex.
                    ou = (Program.DRAW_UNIT)al_assign[2];
                    ou.k = k2;
                    if (ou.k.human.p.name == l.ks.human.p.name
                    && ou.k.human.p.suffix == l.ks.human.p.suffix
                    )
                    {
                        ft = l.f_name;
                        cl = l.c_name;
                    }
                    else
                    {
                        if (ou.k.human.sex == "男")
                        {
                            ft = l.f_man_name;
                            cl = l.c_man_name;
                        }
                        else
                        {
                            ft = l.f_woman_name;
                            cl = l.c_woman_name;
                        }
                    }
                    ou.font_iti = Program.DRAW_FONT_SET(ft);
                    ou.color_iti = Program.DRAW_COLOR_SET(cl);

                    // p_left is labelid's left point and p_right is ou's right point. Both are
                    // reused by the child connectors c11 and c12 below.
                    p_left = Program.DRAW_POINT_LEFT_GET(
                        labelid
                    );

                    // ct on labelid at side 3, kind 2, pointing to ou; ctt on ou at side 1, kind
                    // 6, pointing back.
                    ct = new Program.DRAW_CONNECT();
                    ct.side = 3;
                    ct.displace = p_left;
                    ct.kind = 2;
                    ct.u1 = ou;
                    labelid.al_connect.Add(ct);

                    p_right = Program.DRAW_POINT_RIGHT_GET(
                        ou
                    );

                    ctt = new Program.DRAW_CONNECT();
                    ctt.side = 1;
                    ctt.displace = p_right;
                    ctt.kind = 6;
                    ctt.u1 = labelid;
                    ou.al_connect.Add(ctt);

                    // The flags follow the order of p_center.X between labelid and ou.
                    if (labelid.p_center.X < ou.p_center.X)
                    {
                        labelid.右連れ合い = true;
                        ou.左連れ合い = true;
                    }
                    else
                    {
                        ou.右連れ合い = true;
                        labelid.左連れ合い = true;
                    }
                }
                else
                {
                    // The other sex case: labelid is k2's unit, with its own font and colour.
                    labelid = (Program.DRAW_UNIT)al_assign[0];
                    labelid.k = k2;
                    if (labelid.k.human.p.name == l.ks.human.p.name
                    && labelid.k.human.p.suffix == l.ks.human.p.suffix
                    )
                    {
                        ft = l.f_name;
                        cl = l.c_name;
                    }
                    else
                    {
                        if (labelid.k.human.sex == "男")
                        {
                            ft = l.f_man_name;
                            cl = l.c_man_name;
                        }
                        else
                        {
                            ft = l.f_woman_name;
                            cl = l.c_woman_name;
                        }
                    }
                    labelid.font_iti = Program.DRAW_FONT_SET(ft);
                    labelid.color_iti = Program.DRAW_COLOR_SET(cl);

                    v = (Program.DRAW_UNIT)al_assign[1];
                    cl = l.c_connect;
                    v.color_iti = Program.DRAW_COLOR_SET(cl);

                    // ou is the kind-3 copy of u and takes u's connector number.
                    ou = (Program.DRAW_UNIT)al_assign[2];
                    ou.connector = u.connector;
                    ou.kind = 3;
                    ou.k = u.k;
                    if (ou.k.human.p.name == l.ks.human.p.name
                    && ou.k.human.p.suffix == l.ks.human.p.suffix
                    )
                    {
                        ft = l.f_name;
                        cl = l.c_name;
                    }
                    else
                    {
                        if (ou.k.human.sex == "男")
                        {
                            ft = l.f_man_name;
                            cl = l.c_man_name;
                        }
                        else
                        {
                            ft = l.f_woman_name;
                            cl = l.c_woman_name;
                        }
                    }
                    ou.font_iti = Program.DRAW_FONT_SET(ft);
                    ou.color_iti = Program.DRAW_COLOR_SET(cl);

                    p_left = Program.DRAW_POINT_LEFT_GET(
                        labelid
                    );

                    ct = new Program.DRAW_CONNECT();
                    ct.side = 3;
                    ct.displace = p_left;
                    ct.kind = 2;
                    ct.u1 = ou;
                    labelid.al_connect.Add(ct);

                    p_right = Program.DRAW_POINT_RIGHT_GET(ou);

                    ctt = new Program.DRAW_CONNECT();
                    ctt.side = 1;
                    ctt.displace = p_right;
                    ctt.kind = 6;
                    ctt.u1 = labelid;
                    ou.al_connect.Add(ctt);

                    if (labelid.p_center.X < ou.p_center.X)
                    {
                        labelid.右連れ合い = true;
                        ou.左連れ合い = true;
                    }
                    else
                    {
                        ou.右連れ合い = true;
                        labelid.左連れ合い = true;
                    }
                }
                // SET_DEPEND is called for both person units of the group.
                Program.DRAW_UNIT_SET_DEPEND(labelid);
                Program.DRAW_UNIT_SET_DEPEND(ou);

                // The pair records are written through labelid.k and ou.k, which in both sex cases
                // are u.k and k2, so the al_set scan at the top sees this pair as drawn.
                q = new Program.QUEUE();
                q.STR[0] = ou.k.human.p.name;
                q.INT[0] = ou.k.human.p.suffix;
                q.INT[1] = 3;
                labelid.k.human.al_set.Add(q);
                q = new Program.QUEUE();
                q.STR[0] = labelid.k.human.p.name;
                q.INT[0] = labelid.k.human.p.suffix;
                q.INT[1] = 3;
                ou.k.human.al_set.Add(q);

                // Trace lines for both units of the group.
                Debug.WriteLine(" PARTNER3(" + labelid.k.human.p.name + "_" + Convert.ToString(labelid.k.human.p.suffix) + ") " + Convert.ToString(labelid.no) + "-L:" + Convert.ToString(labelid.level));
                Debug.WriteLine(" PARTNER3(" + ou.k.human.p.name + "_" + Convert.ToString(ou.k.human.p.suffix) + ") " + Convert.ToString(ou.no) + "-L:" + Convert.ToString(ou.level));

                // With no children the group is complete.
                if (sisters.Count == 0)
                    continue;

                // The children hang from the group's connector v, and p_bottom is its bottom
                // point.
                v.b_child = true;
                p_bottom = Program.DRAW_POINT_BOTTOM_GET(v);

                // Layout loop for the group's children, with the same termination rule: it exits
                // only through break.
                while (true)
                {
                    foreach (Program.DRAW_UNIT v_temp in l.al_data)
                    {
                        v_temp.b_lock = false;
                    }

                    // Re-measures from v in direction -1; unlike the branch loops, no unit is
                    // locked first.
                    Program.DRAW_UNIT_SPAN_LOWER(v, -1, ref left, ref before_same_partner, ref right, ref after_same_partner);

                    n = 0;
                    for (j = 0; j < sisters.Count; j++)
                    {
                        k3 = (Program.KINSHIP)sisters[j];
                        if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                            n = n + l.i_Unit_Text_WidthH * 2;
                        else
                            n = n + (-k3.human.付随.INT[0] + k3.human.付随.INT[1]);
                    }
                    // The full width of all children plus Count - 1 gaps, rounded up to even.
                    dx = n + l.i_Unit_Text_Side_Space * (sisters.Count - 1);

                    if (dx % 2 == 1)
                        dx++;

                    // The window is narrower than the row, for example left 100, right 180 and dx
                    // 108. The group is then moved left so that the row ends at the first unit of
                    // draw_level_N2, and the loop stops.
                    if (right - left < dx)
                    {
                        o = (Program.DRAW_UNIT)draw_level_N2.al_assign[0];
                        // Example: o.p_center.X 20, rect_area.Left -30, side space 8, dx 60 and
                        // v.p_center.X 100 give dP.X = 100 - (20 - 30 - 8 - 30) = 148. v ends at
                        // -48, and -48 + 30 + 8 = -10 equals 20 - 30, the first unit's left side.
                        // A dP.X of zero or less leaves the group in place.
                        dP.X = v.p_center.X - (o.p_center.X + o.rect_area.Left - l.i_Unit_Text_Side_Space - dx / 2);
                        if (dP.X > 0)
                        {
                            labelid.p_center.X -= dP.X;
                            v.p_center.X -= dP.X;
                            ou.p_center.X -= dP.X;
                        }
                        break;
                    }

                    // On the non-negative side, with a real left bound, corrections only move
                    // things rightwards.
                    if (v.p_center.X >= 0 && left != int.MinValue)
                    {
                        // Left overflow: before_same_partner and the units ahead of ou get
                        // b_lock9, then ou is shifted right.
                        center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                        if (center_L.X < left)
                        {
                            dP.X = left - center_L.X;

                            if (before_same_partner != null)
                                before_same_partner.b_lock9 = true;

                            foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                            {
                                if (v_temp.no == ou.no)
                                    break;
                                v_temp.b_lock9 = true;
                            }

                            Program.DRAW_UNIT_SHIFT_RIGHT(ou, dP.X);
                            continue;
                        }

                        // center_L.X is reused here for the right end of the span.
                        center_L.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;
                        if (center_L.X > right)
                        {
                            dP.X = center_L.X - right;

                            if (before_same_partner != null)
                                before_same_partner.b_lock9 = true;

                            foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                            {
                                if (v_temp.no == after_same_partner.no)
                                    break;
                                v_temp.b_lock9 = true;
                            }

                            Program.DRAW_UNIT_SHIFT_RIGHT(after_same_partner, dP.X);
                            continue;
                        }

                        // Both ends fit, so the loop stops.
                        break;
                    }

                    // Otherwise a right overflow shifts labelid left after marking
                    // after_same_partner and every unit right of labelid.
                    center_L.X = v.p_center.X + dx / 2 + l.i_Unit_Text_Side_Space;
                    if (center_L.X > right)
                    {
                        dP.X = center_L.X - right;

                        if (after_same_partner != null)
                            after_same_partner.b_lock9 = true;

                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                            if (v_temp.p_center.X > labelid.p_center.X)
                                v_temp.b_lock9 = true;

                        Program.DRAW_UNIT_SHIFT_LEFT(labelid, dP.X);
                        continue;
                    }

                    // A left overflow shifts before_same_partner left after marking the units to
                    // its right.
                    center_L.X = v.p_center.X - dx / 2 - l.i_Unit_Text_Side_Space;
                    if (center_L.X < left)
                    {
                        dP.X = left - center_L.X;

                        if (after_same_partner != null)
                            after_same_partner.b_lock9 = true;

                        foreach (Program.DRAW_UNIT v_temp in draw_level.al_assign)
                            if (v_temp.p_center.X > before_same_partner.p_center.X)
                                v_temp.b_lock9 = true;

                        Program.DRAW_UNIT_SHIFT_LEFT(before_same_partner, dP.X);
                        continue;
                    }

                    break;
                }//while (true)

                // no is taken before the children are created.
                no = l.al_data.Count;
                posit = new Point[sisters.Count];
                for (j = 0; j < sisters.Count; j++)
                {
                    k3 = (Program.KINSHIP)sisters[j];
                    if (Program.DRAW_UNIT_SET_DEPEND_check(k3))
                    {
                        posit[j].X = l.i_Unit_Text_WidthH;
                        posit[j].Y = l.i_Unit_Text_WidthH;
                    }
                    else
                    {
                        posit[j].X = -k3.human.付随.INT[0];
                        posit[j].Y = k3.human.付随.INT[1];
                    }
                }

                // Creates all children around v on the level of draw_level_N2.
                Program.DRAW_UNIT_DIRECT_N_GET(
                    draw_level_N2.level
                    , v.p_center.X
                    , posit
                    , al_assign
                );

                // DRAW_UNIT_SET_BROTHER receives the new row before each unit is set up.
                Program.DRAW_UNIT_SET_BROTHER(al_assign);

                /*********
                 * S7
                 **********/
                for (j = 0; j < sisters.Count; j++)
                {
                    o = (Program.DRAW_UNIT)al_assign[j];
                    o.kind = 1;
                    o.k = (Program.KINSHIP)sisters[j];
                    if (o.k.human.p.name == l.ks.human.p.name
                    && o.k.human.p.suffix == l.ks.human.p.suffix
                    )
                    {
                        ft = l.f_name;
                        cl = l.c_name;
                    }
                    else
                    {
                        if (o.k.human.sex == "男")
                        {
                            ft = l.f_man_name;
                            cl = l.c_man_name;
                        }
                        else
                        {
                            ft = l.f_woman_name;
                            cl = l.c_woman_name;
                        }
                    }
                    o.font_iti = Program.DRAW_FONT_SET(ft);
                    o.color_iti = Program.DRAW_COLOR_SET(cl);
                    // c11 goes on labelid with its left point, and c12 on ou with its right point,
                    // both kind 3 and pointing to the child.
                    c11 = new Program.DRAW_CONNECT();
                    c11.side = 3;
                    c11.displace = p_left;
                    c11.kind = 3;
                    c11.u1 = o;
                    labelid.al_connect.Add(c11);

                    c12 = new Program.DRAW_CONNECT();
                    c12.side = 1;
                    c12.displace = p_right;
                    c12.kind = 3;
                    c12.u1 = o;
                    ou.al_connect.Add(c12);

                    p_top = Program.DRAW_POINT_TOP_GET(
                            o);
                    // c13 on the child at side 0, kind 7; u1 is whichever of labelid and ou has
                    // the greater p_center.X.
                    c13 = new Program.DRAW_CONNECT();
                    c13.side = 0;
                    c13.displace = p_top;
                    c13.kind = 7;
                    o.al_connect.Add(c13);

                    // The counters on labelid and ou take sisters.Count.
                    if (labelid.p_center.X < ou.p_center.X)
                    {
                        c13.u1 = ou;
                        c13.u2 = labelid;
                        labelid.i_右子数 = sisters.Count;
                        ou.i_左子数 = sisters.Count;
                    }
                    else
                    {
                        c13.u1 = labelid;
                        c13.u2 = ou;
                        ou.i_右子数 = sisters.Count;
                        labelid.i_左子数 = sisters.Count;
                    }

                    // The child's parent fields point at the group's connector v.
                    o.親 = true;
                    o.親NO = v.no;
                    o.nt = v;

                    // Line from v down to the child, on draw_level_N1.
                    line = new Program.DRAW_LINE();
                    line.upper_no = v.no;
                    line.upper_pos = p_bottom;
                    line.lower_no = o.no;
                    line.lower_pos = p_top;
                    line.kind = 1;
                    draw_level_N1.al_line.Add(line);

                    // c14 on v, pointing down to the child.
                    c14 = new Program.DRAW_CONNECT();
                    c14.u1 = o;
                    c14.side = 2;
                    c14.displace = 0;
                    c14.kind = 9;
                    v.al_connect.Add(c14);

                    // SET_DEPEND with the pre-batch no.
                    Program.DRAW_UNIT_SET_DEPEND(o, no);

                    // The five records, written through labelid.k and ou.k for the pair.
                    q = new Program.QUEUE();
                    q.STR[0] = ou.k.human.p.name;
                    q.INT[0] = ou.k.human.p.suffix;
                    q.INT[1] = 3;
                    labelid.k.human.al_set.Add(q);
                    q = new Program.QUEUE();
                    q.STR[0] = ou.k.human.p.name;
                    q.INT[0] = ou.k.human.p.suffix;
                    q.INT[1] = 1;
                    o.k.human.al_set.Add(q);

                    q = new Program.QUEUE();
                    q.STR[0] = labelid.k.human.p.name;
                    q.INT[0] = labelid.k.human.p.suffix;
                    q.INT[1] = 3;
                    ou.k.human.al_set.Add(q);
                    q = new Program.QUEUE();
                    q.STR[0] = labelid.k.human.p.name;
                    q.INT[0] = labelid.k.human.p.suffix;
                    q.INT[1] = 1;
                    o.k.human.al_set.Add(q);

                    q = new Program.QUEUE();
                    q.STR[0] = o.k.human.p.name;
                    q.INT[0] = o.k.human.p.suffix;
                    q.INT[1] = 2;
                    labelid.k.human.al_set.Add(q);
                    ou.k.human.al_set.Add(q);

                    // Trace line for each child of the group.
                    Debug.WriteLine(" CHILD10(" + o.k.human.p.name + "_" + Convert.ToString(o.k.human.p.suffix) + ") " + Convert.ToString(o.no) + "-L:" + Convert.ToString(o.level));
                }
            }//foreach
        }
    }
}
