/*
 * Lays out and links ko units under an oya unit in the family-tree drawing, and handles mouse
 * input on the 表示PB picture box. DRAW_ADOPT_KO_TO_OYA either draws one direct line when nothing
 * crosses its path, or repeatedly shifts units until the combined width of all related children
 * fits under oya, then has DRAW_UNIT_DIRECT_N_GET supply units and wires connects, lines and QUEUE
 * records on both sides. The click, double-click and mouse-down handlers hit-test the pointer
 * against unit rectangles, attachment rectangles and header 範囲 areas. They share the singleton
 * Program.L, the header selection index s_データ選択_pos (-1 means none), the edit mode s_move and the
 * re-entry flag b_ON.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.Drawing.Printing;

namespace 家系
{
    public partial class myRoots : System.Windows.Forms.Form
    {

        // 養子を親に結びつける
        private int DRAW_ADOPT_KO_TO_OYA(Program.DRAW_UNIT ko, Program.DRAW_UNIT oya)
        {
            // pos is first the index of ko within al_relation and is later reused as a loop index;
            // set_len and set_len2 are reused in turn for attach offsets, summed widths and shift
            // distances.
            int pos,
                pos1,
                len,
                data_len,
                set_len,
                set_len2,
                span_left = 0,
                span_right = 0;
            Point pos_oya = new Point(),
                  pos_ko = new Point(),
                  pos_upper = new Point(),
                  pos_lower = new Point();
            Point[] org_;
            ArrayList al = new ArrayList();
            ArrayList al_relation = new ArrayList();
            Font f;
            Color c;
            Program.DRAW_LEVEL lvl, lvl2, lvl3;
            Program.KINSHIP k;
            Program.DRAW_UNIT u;
            Program.DRAW_UNIT u2 = new Program.DRAW_UNIT();
            Program.DRAW_UNIT u3 = new Program.DRAW_UNIT();
            Program.QUEUE q;
            Program.L l = Program.L.GetInstance();
            Program.DRAW_UNIT u4;
            Program.DRAW_CONNECT c2, c3;
            Program.DRAW_LINE s;
            Program.DRAW_CONNECT c4, c5;
            Program.DRAW_LINE s2;


            // Every unit in l.al_data starts this call with b_lock false; the shift branches in
            // the loop below clear oya.b_lock again after each move.
            foreach (Program.DRAW_UNIT h in l.al_data)
            {
                h.b_lock = false;
            }

            //養子数を求める
            Program.GET_CHILD_ADOPT_ALL(oya.k, al_relation);
            // GET_CHILD_ADOPT_ALL fills al_relation from oya's kinship. The loop stops at the
            // entry whose name equals ko's; if none matches, pos reaches Count on the last step
            // and the Debug.Assert fires in debug builds.
            pos = 0;
            foreach (Program.KINSHIP k2 in al_relation)
            {
                if (k2.human.p.name == ko.k.human.p.name)
                {
                    break;  //子を発見
                }
                pos++;
                System.Diagnostics.Debug.Assert(pos < al_relation.Count);
            }
            // len is the number of related entries; it sizes the width sum and the org_ array
            // below.
            len = al_relation.Count;

            // lvl is oya's own level, lvl2 the next level down, which holds the connecting lines,
            // and lvl3 starts as ko's level but is replaced inside the loop by the level two below
            // oya.
            lvl = Program.DRAW_LEVEL_GET(oya.level);     //養子＋配偶者のレベル
            lvl2 = Program.DRAW_LEVEL_GET(oya.level + 1);        //養子のレベル
            lvl3 = Program.DRAW_LEVEL_GET(ko.level);

            // The direct-line shortcut applies only when ko sits exactly two levels below oya and
            // there is at most one related entry, e.g. oya.level 3 and ko.level 5; k falls back to
            // ko.k when al_relation is empty so the line kind can still be chosen.
            if (ko.level - 2 == oya.level)
            {
                //元が養子のときの処理
                if (al_relation.Count <= 1)
                {
                    bool b_hit = false;
                    k = (al_relation.Count == 0) ? ko.k : (Program.KINSHIP)al_relation[0];

                    //中心座標を求める
                    pos_oya.X = oya.p_center.X;
                    pos_ko.X = ko.p_center.X;

                    // Looks for an existing line on lvl2 whose horizontal extent overlaps the
                    // straight path between the oya and ko centres. A line that already joins this
                    // same pair ends the method with 0, and other lines ending at ko are ignored.
                    foreach (Program.DRAW_LINE dl in lvl2.al_line)
                    {
                        if ((dl.lower_no == ko.no) && (dl.upper_no == oya.no))
                        {
                            return 0;   //一旦放置されたものになった場合
                        }

                        if (dl.lower_no == ko.no)
                        {
                            continue;
                        }
                        u = (Program.DRAW_UNIT)l.al_data[dl.upper_no];
                        pos_upper.X = u.p_center.X;

                        u = (Program.DRAW_UNIT)l.al_data[dl.lower_no];
                        pos_lower.X = u.p_center.X;

                        // Example with oya at X 100 and ko at 300: a line from upper 150 to lower
                        // 250 passes both tests and counts as a hit, while a line from upper 320
                        // to lower 400 is skipped because ko's 300 is not right of 320. The
                        // left-side branch mirrors these tests.
                        if (pos_oya.X < pos_ko.X)
                        {
                            //右側
                            if (pos_upper.X < pos_lower.X)
                            {
                                if (pos_ko.X <= pos_upper.X)
                                {
                                    continue;
                                }
                                if (pos_lower.X <= pos_oya.X)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (pos_ko.X <= pos_lower.X)
                                {
                                    continue;
                                }
                                if (pos_upper.X <= pos_oya.X)
                                {
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            //左側
                            if (pos_upper.X < pos_lower.X)
                            {
                                if (pos_oya.X <= pos_upper.X)
                                {
                                    continue;
                                }
                                if (pos_lower.X <= pos_ko.X)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (pos_oya.X <= pos_lower.X)
                                {
                                    continue;
                                }
                                if (pos_upper.X <= pos_ko.X)
                                {
                                    continue;
                                }
                            }
                        }
                        // The first overlapping line is enough; the scan stops and the direct link
                        // is not made.
                        b_hit = true;
                        break;
                    }

                    //何も無いか、以下のとき
                    if (!b_hit &&
                        (oya.al_bottom.Count == 0) &&
                        (ko.al_top.Count == 0))
                    {
                        // The direct link is made only when no line overlaps, oya has no al_bottom
                        // entries and ko has no al_top entries. set_len is the attach offset on
                        // oya's bottom and set_len2 the offset on ko's top.
                        set_len = Program.DRAW_POINT_BOTTOM_GET(oya);
                        set_len2 = Program.DRAW_POINT_TOP_GET(ko);

                        // oya gets a side-2, kind-1 connect pointing at ko and ko gets a side-0,
                        // kind-5 connect pointing back. The counters i_養子数 and i_養親数 count these,
                        // and ko.親NO records oya.no. The per-unit loop at the end builds the same
                        // pair.
                        c3 = new Program.DRAW_CONNECT();
                        c3.side = 2;
                        c3.displace = set_len;
                        c3.kind = 1;
                        c3.u1 = ko;
                        oya.al_connect.Add(c3);
                        oya.i_養子数++;
                        ko.親NO = oya.no;

                        c2 = new Program.DRAW_CONNECT();
                        c2.side = 0;
                        c2.displace = set_len2;
                        c2.kind = 5;
                        c2.u1 = oya;
                        ko.al_connect.Add(c2);
                        ko.i_養親数++;

                        // The line runs from oya's bottom offset to ko's top offset and is stored
                        // on lvl2; its kind is 1 when blood_relation equals 1, otherwise 3.
                        s = new Program.DRAW_LINE();
                        s.upper_no = oya.no;
                        s.upper_pos = set_len;
                        s.lower_no = ko.no;
                        s.lower_pos = set_len2;
                        if (k.blood_relation == 1)
                        {
                            s.kind = 1;
                        }
                        else
                        {
                            s.kind = 3;
                        }
                        lvl2.al_line.Add(s);


                        // Each person gets a QUEUE in al_set naming the other by name and suffix,
                        // with INT[1] set to 2 on oya's record and 1 on ko's record.
                        q = new Program.QUEUE();
                        q.STR[0] = ko.k.human.p.name;
                        q.INT[0] = ko.k.human.p.suffix;
                        q.INT[1] = 2;
                        oya.k.human.al_set.Add(q);

                        q = new Program.QUEUE();
                        q.STR[0] = oya.k.human.p.name;
                        q.INT[0] = oya.k.human.p.suffix;
                        q.INT[1] = 1;
                        ko.k.human.al_set.Add(q);
                        System.Diagnostics.Debug.WriteLine("  CHILDADAPT(" + ko.k.human.p.name + System.Convert.ToString(ko.k.human.p.suffix) +
                            " " + System.Convert.ToString(ko.no) + "-L:" + System.Convert.ToString(ko.level));

                        // On this path no new units are created; the existing ko unit is linked in
                        // place.
                        return 0;
                    }
                }
            }
            //
            //同じ人物の他の表示を集める
            //            
            al.Clear();
            // al collects the no values of other units showing oya's name and suffix, skipping oya
            // itself and any unit of kind 2. It is handed to DRAW_UNIT_DIRECT_N_GET, after which
            // its first org_.Length entries are read as DRAW_UNIT objects.
            foreach (Program.DRAW_UNIT u5 in l.al_data)
            {
                if (u5.no == oya.no)
                {
                    continue;
                }
                if (u5.kind == 2)
                {
                    continue;
                }

                if ((u5.k.human.p.name == oya.k.human.p.name) &&
                    (u5.k.human.p.suffix == oya.k.human.p.suffix))
                {
                    al.Add(u5.no);
                }
            }

            // Each pass re-reads the span under oya, recomputes the band the children need, and
            // either shifts one unit and loops again or breaks once the band fits. The span must
            // be fetched again after every shift because a shift changes the centres it depends
            // on.
            while (true)
            {
                lvl3 = Program.DRAW_LEVEL_GET(oya.level + 2);
                // A connector value of 0 means ko has none yet; the shared counter l.i_connector
                // is advanced and its new value assigned, so each ko gets a distinct number once.
                if (ko.connector == 0)
                {
                    l.i_connector++;
                    ko.connector = l.i_connector;
                }
                // If oya already has bottom entries and a kind-1 connect to a unit with ko's name
                // and suffix, that unit becomes kind 3 and takes ko's connector, and no new units
                // are made.
                if (oya.al_bottom.Count > 0)
                {
                    foreach (Program.DRAW_CONNECT c6 in oya.al_connect)
                    {
                        if (c6.kind == 1)
                        {                                   //養子
                            if ((c6.u1.k.human.p.name == ko.k.human.p.name) &&
                                (c6.u1.k.human.p.suffix == ko.k.human.p.suffix))
                            {
                                c6.u1.kind = 3;
                                c6.u1.connector = ko.connector;
                                return 0;
                            }
                        }
                    }
                }

                // DRAW_UNIT_SPAN_LOWER returns the left and right limits around oya's centre and
                // the edge units u2 and u3; a span_right of int.MinValue is treated as no
                // descendants and the method returns 1.
                Program.DRAW_UNIT_SPAN_LOWER(oya, oya.p_center.X, ref span_left, ref u2, ref span_right, ref u3);

                if (span_right == int.MinValue)
                {
                    //エラー、子孫がない
                    return 1;
                }
                // Sums the width of every related entry: 2 × i_Unit_Text_WidthH when
                // DRAW_UNIT_SET_DEPEND_check passes, else INT[1] − INT[0] of 付随. Example: WidthH
                // 20 gives 40, and INT[0] −15 with INT[1] 25 gives 40; set_len is 80, and with a
                // side space of 10, set_len2 is 80 + 10 × 1 = 90.
                set_len = 0;
                pos = 0;
                for (; pos < len; pos++)
                {
                    k = (Program.KINSHIP)al_relation[pos];
                    if (Program.DRAW_UNIT_SET_DEPEND_check(k))
                    {
                        set_len += l.i_Unit_Text_WidthH * 2;
                    }
                    else
                    {
                        set_len += -k.human.付随.INT[0] + k.human.付随.INT[1];
                    }
                }
                // With len 0, set_len2 becomes minus one side space, since nothing is summed and
                // (len − 1) is −1.
                set_len2 = set_len + l.i_Unit_Text_Side_Space * (len - 1);

                // An odd positive total is rounded up to even so that set_len2 / 2 halves it
                // exactly.
                if (set_len2 % 2 == 1)
                {
                    set_len2++;
                }

                // For a centre at or right of 0, pos_oya is the band's left edge and pos_ko its
                // right edge. Example: centre 200, set_len2 90, space 10 gives pos_oya 200 − 45 −
                // 10 = 145 and pos_ko 145 + 90 + 20 = 255, so the band [145, 255] must lie within
                // [span_left, span_right].
                if (oya.p_center.X >= 0)
                {   //右側にひかれている場合
                    pos_oya.X = oya.p_center.X - set_len2 / 2 - l.i_Unit_Text_Side_Space;
                    pos_ko.X = pos_oya.X + set_len2 + l.i_Unit_Text_Side_Space * 2;

                    // Left overflow: with span_left 160 and pos_oya 145 the shift is 15. If oya
                    // has al_left entries, oya and the lvl3 units right of u2 get b_lock9 and u2
                    // moves left. Otherwise the lvl units listed before oya get b_lock9 and oya
                    // moves right.
                    if (pos_oya.X < span_left)
                    {
                        if (oya.al_left.Count > 0)
                        {
                            set_len = span_left - pos_oya.X;

                            oya.b_lock9 = true;
                            foreach (Program.DRAW_UNIT u7 in lvl3.al_assign)
                            {
                                u4 = (Program.DRAW_UNIT)u7;
                                if (u4.p_center.X > u2.p_center.X)
                                {
                                    u4.b_lock9 = true;
                                }
                            }
                            Program.DRAW_UNIT_SHIFT_LEFT(u2, set_len);
                            oya.b_lock = false;
                            continue;
                        }
                        else
                        {
                            set_len = span_left - pos_oya.X;

                            foreach (Program.DRAW_UNIT u8 in lvl.al_assign)
                            {
                                u4 = (Program.DRAW_UNIT)u8;
                                if (u4.no == oya.no)
                                {
                                    break;
                                }
                                u4.b_lock9 = true;
                            }
                            Program.DRAW_UNIT_SHIFT_RIGHT(oya, set_len);
                            oya.b_lock = false;
                            continue;
                        }
                    }
                    else if (pos_ko.X > span_right)
                    {
                        // Right overflow: with pos_ko 255 and span_right 240 the shift is 15. oya
                        // and the lvl3 units listed before u3 get b_lock9, and u3 moves right.
                        set_len = pos_ko.X - span_right;

                        oya.b_lock9 = true;
                        foreach (Program.DRAW_UNIT u9 in lvl3.al_assign)
                        {
                            u4 = (Program.DRAW_UNIT)u9;
                            if (u4.no == u3.no)
                            {
                                break;
                            }
                            u4.b_lock9 = true;
                        }
                        Program.DRAW_UNIT_SHIFT_RIGHT(u3, set_len);
                        oya.b_lock = false;
                        continue;
                    }
                    else
                    {
                        // The band fits inside the span, so layout stops shifting.
                        break;
                    }
                }
                else
                {
                    // For a negative centre the band is mirrored: pos_oya is the right edge and
                    // pos_ko the left. Example: centre −200 gives pos_oya −200 + 45 + 10 = −145
                    // and pos_ko −145 − 90 − 20 = −255.
                    pos_oya.X = oya.p_center.X + set_len2 / 2 + l.i_Unit_Text_Side_Space;
                    pos_ko.X = pos_oya.X - set_len2 - l.i_Unit_Text_Side_Space * 2;

                    if (pos_oya.X > span_right)
                    {
                        // Right overflow on oya's side: with al_right entries, u3 moves right
                        // while oya and the lvl3 units before u3 are marked b_lock9. Otherwise the
                        // lvl units right of oya are marked and oya moves left.
                        if (oya.al_right.Count > 0)
                        {
                            set_len = pos_oya.X - span_right;

                            oya.b_lock9 = true;
                            foreach (Program.DRAW_UNIT u10 in lvl3.al_assign)
                            {
                                u4 = (Program.DRAW_UNIT)u10;
                                if (u4.no == u3.no)
                                {
                                    break;
                                }
                                u4.b_lock9 = true;
                            }
                            Program.DRAW_UNIT_SHIFT_RIGHT(u3, set_len);
                        }
                        else
                        {
                            set_len = pos_oya.X - span_right;

                            foreach (Program.DRAW_UNIT u11 in lvl.al_assign)
                            {
                                u4 = (Program.DRAW_UNIT)u11;
                                if (u4.p_center.X > oya.p_center.X)
                                {
                                    u4.b_lock9 = true;
                                }
                            }
                            Program.DRAW_UNIT_SHIFT_LEFT(oya, set_len);
                            oya.b_lock = false;
                        }
                    }
                    else if (pos_ko.X < span_left)
                    {
                        // Left overflow on ko's side: oya and the lvl3 units right of u2 are
                        // marked b_lock9 and u2 moves left by the gap, after which the loop
                        // re-checks.
                        set_len = span_left - pos_ko.X;

                        oya.b_lock9 = true;
                        foreach (Program.DRAW_UNIT u12 in lvl3.al_assign)
                        {
                            u4 = (Program.DRAW_UNIT)u12;
                            if (u4.p_center.X > u2.p_center.X)
                            {
                                u4.b_lock9 = true;
                            }
                        }
                        Program.DRAW_UNIT_SHIFT_LEFT(u2, set_len);
                        oya.b_lock = false;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            pos_oya.X = oya.p_center.X - set_len2 / 2 - l.i_Unit_Text_Side_Space;
            pos_ko.X = pos_oya.X + set_len2 + l.i_Unit_Text_Side_Space * 2;

            // pos1 is oya's bottom attach offset, used unchanged for every connect and line added
            // below.
            pos1 = Program.DRAW_POINT_BOTTOM_GET(oya);

            // data_len is the unit count taken before DRAW_UNIT_DIRECT_N_GET runs, and is passed
            // unchanged to DRAW_UNIT_SET_DEPEND for each unit.
            data_len = l.al_data.Count;

            // org_ holds one Point per unit to place. Checked entries and ko's own entry use
            // i_Unit_Text_WidthH for both X and Y; the others use −INT[0] and INT[1], e.g. −15 and
            // 25 give (15, 25), matching the width counted earlier. An empty al_relation yields a
            // single point for ko.
            if (al_relation.Count == 0)
            {
                org_ = new Point[1];
                org_[0].X = l.i_Unit_Text_WidthH;
                org_[0].Y = l.i_Unit_Text_WidthH;
            }
            else
            {
                org_ = new Point[len];
                for (pos = 0; pos < len; pos++)
                {
                    k = (Program.KINSHIP)al_relation[pos];
                    if (Program.DRAW_UNIT_SET_DEPEND_check(k) ||
                        ((k.human.p.name == ko.k.human.p.name) &&
                        (k.human.p.suffix == ko.k.human.p.suffix)))
                    {
                        org_[pos].X = l.i_Unit_Text_WidthH;
                        org_[pos].Y = l.i_Unit_Text_WidthH;
                    }
                    else
                    {
                        org_[pos].X = -(k.human.付随.INT[0]);
                        org_[pos].Y = k.human.付随.INT[1];
                    }
                }
            }

            // The units are requested on lvl3's level around oya's centre using the org_ extents;
            // the loop below reads one unit from al for each org_ entry.
            Program.DRAW_UNIT_DIRECT_N_GET(lvl3.level, oya.p_center.X, org_, al);

            // 養子を加える
            for (pos = 0; pos < org_.Length; pos++)
            {
                // Each unit takes the kinship at the same index in al_relation, or ko.k when the
                // list is empty. The unit matching ko's name and suffix becomes kind 3 and shares
                // ko's connector.
                u = (Program.DRAW_UNIT)al[pos];
                if (al_relation.Count == 0)
                {
                    u.k = ko.k;
                }
                else
                {
                    u.k = (Program.KINSHIP)al_relation[pos];
                }
                if ((u.k.human.p.name == ko.k.human.p.name) &&
                    (u.k.human.p.suffix == ko.k.human.p.suffix))
                {
                    u.kind = 3;
                    u.connector = ko.connector;
                }

                // Units for the person in l.ks use f_name and c_name. Others use the man fonts
                // when sex equals "男" and the woman fonts for any other value, including an empty
                // one.
                if ((u.k.human.p.name == l.ks.human.p.name) &&
                    (u.k.human.p.suffix == l.ks.human.p.suffix))
                {
                    f = l.f_name;
                    c = l.c_name;
                }
                else
                {
                    if (u.k.human.sex == "男")
                    {
                        f = l.f_man_name;
                        c = l.c_man_name;
                    }
                    else
                    {
                        f = l.f_woman_name;
                        c = l.c_woman_name;
                    }
                }
                u.font_iti = Program.DRAW_FONT_SET(f);
                u.color_iti = Program.DRAW_COLOR_SET(c);

                // Builds the same connect pair, counters and 親NO as the direct path, but every
                // connect on oya shares pos1 while each unit uses its own top offset.
                c4 = new Program.DRAW_CONNECT();
                c4.side = 2;
                c4.displace = pos1;
                c4.kind = 1;
                c4.u1 = u;
                oya.al_connect.Add(c4);
                oya.i_養子数++;

                set_len2 = Program.DRAW_POINT_TOP_GET(u);
                c5 = new Program.DRAW_CONNECT();
                c5.side = 0;
                c5.displace = set_len2;
                c5.kind = 5;
                c5.u1 = oya;
                u.al_connect.Add(c5);
                u.i_養親数++;
                u.親NO = oya.no;

                s2 = new Program.DRAW_LINE();
                s2.upper_no = oya.no;
                s2.upper_pos = pos1;
                s2.lower_no = u.no;
                s2.lower_pos = set_len2;
                // The line kind follows the unit's own kinship: 1 when blood_relation equals 1,
                // otherwise 3.
                if (u.k.blood_relation == 1)
                {
                    s2.kind = 1;
                }
                else
                {
                    s2.kind = 3;
                }
                lvl2.al_line.Add(s2);

                // Runs after the connects and line exist for this unit, with the pre-placement
                // unit count data_len.
                Program.DRAW_UNIT_SET_DEPEND(u, data_len);

                // The same pair of QUEUE records as in the direct path, with INT[1] 2 on oya's
                // side and 1 on the unit's side.
                q = new Program.QUEUE();
                q.STR[0] = u.k.human.p.name;
                q.INT[0] = u.k.human.p.suffix;
                q.INT[1] = 2;
                oya.k.human.al_set.Add(q);

                q = new Program.QUEUE();
                q.STR[0] = oya.k.human.p.name;
                q.INT[0] = oya.k.human.p.suffix;
                q.INT[1] = 1;
                u.k.human.al_set.Add(q);
                System.Diagnostics.Debug.WriteLine("  CHILDADAPT5(" + u.k.human.p.name + "_" + System.Convert.ToString(u.k.human.p.suffix) + ") " +
                    System.Convert.ToString(u.no) + "-L:" + System.Convert.ToString(u.level));
            }

            // Returns 0 whenever layout completes; the only return of 1 is the empty-span case
            // above.
            return 0;
        }
        //
        //クリックイベントの処理
        //
        private void 表示PB_MouseClick(object sender, MouseEventArgs e)
        {
            int x, y;
            string par;
            bool b_flag = false;
            bool b_lock = true;
            Program.HEADER h;
            Program.L l = Program.L.GetInstance();
            //
            // click後に消す処理
            //
            if (s_データ選択_pos != -1)
            {
                // While a header is selected, a click within 3 pixels of its 範囲 leaves the
                // selection alone and does nothing else. A click elsewhere clears the selection to
                // −1 and repaints before normal handling.
                h = (Program.HEADER)l.al_HEADER[s_データ選択_pos];
                if ((h.範囲.Left - 3 <= e.Location.X) && (h.範囲.Right + 3 >= e.Location.X) &&
                    (h.範囲.Top - 3 <= e.Location.Y) && (h.範囲.Bottom + 3 >= e.Location.Y))
                {
                    return;
                }
                s_データ選択_pos = -1;
                表示PB.Invalidate();
            }



            if (!b_lock)
            {
                return;
            }
            b_lock = false;
            if (e.Button == MouseButtons.Left)
            {
                //
                // 設定ウインドウの固定情報を変更する。
                //
                if (s_key_Ctrl)
                {
                    // Ctrl with the left button places a header; it needs s_表示条件. The click is
                    // scaled to 0–10000 of 表示PB's size and clamped to 0–9990. Example: X 300 on a
                    // width of 600 gives 5000, and X 600 gives 10000, clamped to 9990.
                    if (s_表示条件 == null)
                    {
                        return;
                    }
                    x = (e.Location.X * 10000) / 表示PB.Width;
                    y = (e.Location.Y * 10000) / 表示PB.Height;
                    if (x < 0)
                    {
                        x = 0;
                    }
                    if (x > (10000 - 10))
                    {
                        x = 10000 - 10;
                    }
                    if (y < 0)
                    {
                        y = 0;
                    }
                    if (y > (10000 - 10))
                    {
                        y = 10000 - 10;
                    }

                    // s_no is 1-based: with no headers, or s_no outside 1..Count, the position
                    // goes into s_表示条件.s_HEADER; otherwise it goes into the header at s_no − 1.
                    // Add_SAVE runs before set_固定情報, which is called with s_from_myExp true and
                    // reset to false afterwards; only the second branch redraws.
                    if ((l.al_HEADER.Count == 0) || (s_表示条件.s_no < 1) || (s_表示条件.s_no > l.al_HEADER.Count))
                    {
                        s_表示条件.s_HEADER.LEFT = x;
                        s_表示条件.s_HEADER.TOP = y;
                        Program.Add_SAVE();

                        s_表示条件.s_from_myExp = true;
                        s_表示条件.set_固定情報();
                        s_表示条件.s_from_myExp = false;
                        b_lock = true;
                    }
                    else
                    {
                        h = (Program.HEADER)l.al_HEADER[s_表示条件.s_no - 1];
                        h.LEFT = x;
                        h.TOP = y;
                        Program.Add_SAVE();

                        s_表示条件.s_from_myExp = true;
                        s_表示条件.set_固定情報();
                        s_表示条件.s_from_myExp = false;
                        Draw();
                        b_lock = true;
                    }
                    return;
                }

                // Only units of kind 1 or 3 whose rc contains the click are considered, edges
                // inclusive; the first unit that handles the click ends the method.
                foreach (Program.DRAW_UNIT u2 in l.al_data)
                {
                    if ((u2.kind != 1) && (u2.kind != 3))
                    {
                        continue;
                    }

                    if ((u2.rc.X > e.X) || (u2.rc.Right < e.X) ||
                        (u2.rc.Y > e.Y) || (u2.rc.Bottom < e.Y))
                    {
                        continue;
                    }

                    // A click on the name area makes that person the start position and sets
                    // s_center. It copies the PERSONAL with the same org_name into l.personal.
                    // With s_表示条件 open, the name goes there, with "(suffix)" appended when suffix
                    // is non-zero, e.g. suffix 2 adds "(2)". The view is redrawn only when nothing
                    // was handed to s_表示条件.
                    if ((u2.rc_氏名.X <= e.X) && (e.X <= u2.rc_氏名.Right) &&
                        (u2.rc_氏名.Y <= e.Y) && (e.Y <= u2.rc_氏名.Bottom))
                    {
                        // 個人の情報表示を変更する
                        l.i_al_pos_start = u2.k.human.i_al_pos;
                        s_center = true;

                        x = 0;
                        foreach (Program.PERSONAL p in l.al_PERSONAL)
                        {
                            if (p.p.org_name == u2.k.human.p.org_name)
                            {
                                l.personal.COPY(p);
                                if (s_表示条件 != null)
                                {
                                    par = p.p.org_name;
                                    if (l.personal.p.suffix != 0)
                                    {
                                        par =
                                            par +
                                            "(" + System.Convert.ToString(l.personal.p.suffix) + ")";
                                    }
                                    s_表示条件.Set_主人公(par);
                                    b_flag = true;
                                }
                                break;
                            }
                            x++;
                        }
                        if (!b_flag)
                        {
                            Draw();
                            表示P.Invalidate();
                        }
                        b_lock = true;
                        Program.Add_SAVE();
                        return;
                    }
                    //
                    // 左付随
                    //
                    foreach (Program.付随データ t in u2.k.human.付随.al_左)
                    {
                        // Only attachments of kind "参照" react to clicks; the first one whose
                        // rectangle contains the point opens 参照表示 and ends the handler.
                        if (t.種類 != "参照")
                        {
                            //文章参照のみ
                            continue;
                        }
                        // In 縦表示 mode the attachment rectangle is placed at rc plus (矩形 −
                        // rect_area), e.g. rc.X 100, 矩形.X 40, rect_area.X 30 gives a left edge of
                        // 110. Otherwise the axes are swapped: X comes from 矩形.Y, Y from
                        // rect_area.Right − 矩形.Right, and width and height trade places.
                        if (l.b_縦表示)
                        {
                            if ((u2.rc.X + t.矩形.X - u2.rect_area.X) > e.X ||
                                (u2.rc.X + t.矩形.X - u2.rect_area.X + t.矩形.Width) < e.X ||
                                (u2.rc.Y + t.矩形.Y - u2.rect_area.Y) > e.Y ||
                                (u2.rc.Y + t.矩形.Y - u2.rect_area.Y + t.矩形.Height) < e.Y)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if ((u2.rc.X + t.矩形.Y - u2.rect_area.Y) > e.X ||
                                (u2.rc.X + t.矩形.Y - u2.rect_area.Y + t.矩形.Height) < e.X ||
                                (u2.rc.Y - t.矩形.Right + u2.rect_area.Right) > e.Y ||
                                (u2.rc.Y - t.矩形.Right + u2.rect_area.Right + t.矩形.Width) < e.Y)
                            {
                                continue;
                            }
                        }
                        参照表示(t.path, new Rectangle());
                        b_lock = true;
                        return;
                    }
                    //
                    // 右付随
                    //
                    foreach (Program.付随データ t in u2.k.human.付随.al_右)
                    {
                        // The right-side list uses the same type filter and the same two
                        // coordinate mappings as the left side, and is checked only when no left
                        // attachment matched.
                        if (t.種類 != "参照")
                        {
                            //文章参照のみ
                            continue;
                        }
                        if (l.b_縦表示)
                        {
                            if ((u2.rc.X + t.矩形.X - u2.rect_area.X) > e.X ||
                                (u2.rc.X + t.矩形.X - u2.rect_area.X + t.矩形.Width) < e.X ||
                                (u2.rc.Y + t.矩形.Y - u2.rect_area.Y) > e.Y ||
                                (u2.rc.Y + t.矩形.Y - u2.rect_area.Y + t.矩形.Height) < e.Y)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if ((u2.rc.X + t.矩形.Y - u2.rect_area.Y) > e.X ||
                                (u2.rc.X + t.矩形.Y - u2.rect_area.Y + t.矩形.Height) < e.X ||
                                (u2.rc.Y - t.矩形.Right + u2.rect_area.Right) > e.Y ||
                                (u2.rc.Y - t.矩形.Right + u2.rect_area.Right + t.矩形.Width) < e.Y)
                            {
                                continue;
                            }
                        }
                        参照表示(t.path, new Rectangle());
                        b_lock = true;
                        return;
                    }
                }
                b_lock = true;
            }

            // A right click on a unit of kind 1 or 3 shows that person in 個人照会. The form is
            // created and shown once and kept in s_Form_家系図.s_個人照会; later clicks reuse it by
            // setting name and suffix, calling set_個人名CB and repainting.
            if (e.Button == MouseButtons.Right)
            {
                // 個人照会ウインドウを表示
                foreach (Program.DRAW_UNIT u3 in l.al_data)
                {
                    if ((u3.kind == 1) || (u3.kind == 3))
                    {
                        if ((u3.rc.X <= e.X) && (e.X <= u3.rc.Right) &&
                            (u3.rc.Y <= e.Y) && (e.Y <= u3.rc.Bottom))
                        {
                            if (s_Form_家系図.s_個人照会 == null)
                            {
                                s_Form_家系図.s_個人照会 = new 個人照会();
                                s_Form_家系図.s_個人照会.s_個人_name = u3.k.human.p.name;
                                s_Form_家系図.s_個人照会.s_個人_suffix = u3.k.human.p.suffix;
                                s_Form_家系図.s_個人照会.Show();
                            }
                            else
                            {
                                s_Form_家系図.s_個人照会.s_個人_name = u3.k.human.p.name;
                                s_Form_家系図.s_個人照会.s_個人_suffix = u3.k.human.p.suffix;
                                s_Form_家系図.s_個人照会.set_個人名CB();
                                s_Form_家系図.s_個人照会.Invalidate();
                            }
                            b_lock = true;
                            return;
                        }
                    }
                }
            }
            b_lock = true;
        }
        //----------------------------------------------------------------------------
        //----------------------------------------------------------------------------
        //      マウスが表示PB上に来たときの処理
        //----------------------------------------------------------------------------
        //----------------------------------------------------------------------------
        private void 表示PB_MouseEnter(object sender, System.EventArgs e)
        {
            // Focusing the form whenever the pointer enters 表示PB lets keyboard input reach this
            // form while the user works over the picture.
            this.Focus();
        }
        //
        //ダブルクリックイベントの処理
        //
        private void 表示PB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Cursor.Position is in screen coordinates and is passed as 画像表示's s_pos, while e.X
            // and e.Y are 表示PB client coordinates used for hit-testing.
            Point appoint = Cursor.Position;
            Program.L l = Program.L.GetInstance();

            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            //----------------------------------------------------------------------------
            //付隨情報=URL
            //----------------------------------------------------------------------------
            foreach (Program.DRAW_LEVEL q2 in l.al_level)
            {
                // Scans kind-1 units that have kinship and attachments, combining the right list
                // first and then the left. Only "画像" and "URL" attachments are hit-tested against
                // 表示枠, and the first match ends the handler.
                foreach (Program.DRAW_UNIT u in q2.al_assign)
                {
                    if (u.k == null)
                    {
                        continue;
                    }
                    if (u.kind != 1)
                    {
                        continue;
                    }
                    if ((u.k.human.付随.al_右.Count == 0) &&
                        (u.k.human.付随.al_左.Count == 0))
                    {
                        continue;
                    }

                    ArrayList al_両側 = new ArrayList(u.k.human.付随.al_右);
                    al_両側.AddRange(u.k.human.付随.al_左);
                    foreach (Program.付随データ tt in al_両側)
                    {
                        if ((tt.種類 != "画像") &&
                            (tt.種類 != "URL"))
                        {
                            //絵で表示されているもの
                            continue;
                        }
                        if ((tt.表示枠.Left > e.X) ||
                            (tt.表示枠.Right < e.X) ||
                            (tt.表示枠.Top > e.Y) ||
                            (tt.表示枠.Bottom < e.Y))
                        {
                            continue;
                        }
                        if (tt.種類 == "URL")
                        {
                            Uri uri;
                            // A URL is opened only if it parses as absolute with an http or https
                            // scheme. A parse failure, a wrong scheme or an exception from ファイル起動
                            // all show the same error message and return.
                            if (!Uri.TryCreate(tt.テキスト, UriKind.Absolute, out uri) ||
                                ((uri.Scheme != Uri.UriSchemeHttp) && (uri.Scheme != Uri.UriSchemeHttps)))
                            {
                                System.Windows.Forms.MessageBox.Show("URL(" + tt.テキスト + ")がエラーです。",
                                    "エラー", System.Windows.Forms.MessageBoxButtons.OK);
                                return;
                            }
                            try
                            {
                                Program.ファイル起動(tt.テキスト);
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show("URL(" + tt.テキスト + ")がエラーです。",
                                    "エラー", System.Windows.Forms.MessageBoxButtons.OK);
                                return;
                            }
                            return;
                        }
                        // An image hit opens a non-modal 画像表示 with the attachment's path and 矩形
                        // near the cursor.
                        画像表示 f = new 画像表示();
                        f.s_path = tt.path;
                        f.s_rect = tt.矩形;
                        f.s_pos = appoint;
                        f.Show();
                        return;
                    }
                }
            }
            //
            //見出しの画像のとき
            //
            foreach (Program.HEADER h in l.al_HEADER)
            {
                // Header images are hit-tested only when OUT is true, KIND is not 1 and image is
                // set. The first header containing the point opens 画像表示 and clears the header
                // selection.
                if (h.OUT == false)
                {
                    continue;
                }

                if (h.KIND == 1)
                {
                    continue;
                }

                if (h.image == null)
                {
                    continue;
                }
                if ((h.範囲.Left > e.X) || (h.範囲.Right < e.X) ||
                    (h.範囲.Top > e.Y) || (h.範囲.Bottom < e.Y))
                {
                    continue;
                }
                画像表示 f = new 画像表示();
                f.s_path = h.パス;
                f.s_rect = h.範囲;
                f.s_pos = appoint;
                f.Show();
                s_データ選択_pos = -1;
                break;
            }
        }
        //----------------------------------------------------------------------------
        //
        //left : (10000==全体) - width : (10000==全体)
        //
        //----------------------------------------------------------------------------
        private void 表示PB_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int x, y;
            Point p;
            ArrayList al_menu = new ArrayList();
            Program.HEADER h;
            Program.QUEUE q;
            Program.L l;
            データ選択 form;

            p = new Point(e.Location.X, e.Location.Y);
            l = Program.L.GetInstance();
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            //
            // 見出し編集
            //
            if (l.al_HEADER.Count == 0)
            {
                return;
            }

            // b_ON guards against re-entry. It is set here and cleared on every later exit, so a
            // return added below must also clear it.
            if (b_ON)
            {
                return;
            }
            b_ON = true;

            l.ML_point = new Point(e.X, e.Y);
            s_move = -1;
            if (s_データ選択_pos != -1)
            {
                // Within 3 pixels of the selected header, zones are tested in order: top edge
                // (s_move 0), right (1), bottom (2), left (3), then interior (10, which also
                // records ML2_point). Order decides overlaps: with Left 100, Top 50 and Right 200,
                // a click at (200, 50) picks the top edge. Margin corners such as (97, 47) match
                // no zone and fall through to deselect.
                h = (Program.HEADER)l.al_HEADER[s_データ選択_pos];
                if ((h.範囲.Left - 3 <= p.X) && (h.範囲.Right + 3 >= p.X) &&
                    (h.範囲.Top - 3 <= p.Y) && (h.範囲.Bottom + 3 >= p.Y))
                {
                    if ((h.範囲.Left - 1 <= p.X) && (h.範囲.Right + 1 >= p.X) &&
                        (h.範囲.Top - 3 <= p.Y) && (h.範囲.Top + 3 >= p.Y))
                    {
                        s_move = 0;
                        表示PB.Invalidate();
                        this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                        b_ON = false;
                        return;
                    }
                    if ((h.範囲.Right - 3 <= p.X) && (h.範囲.Right + 3 >= p.X) &&
                        (h.範囲.Top - 1 <= p.Y) && (h.範囲.Bottom + 1 >= p.Y))
                    {
                        s_move = 1;
                        表示PB.Invalidate();
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                        b_ON = false;
                        return;
                    }
                    if ((h.範囲.Left - 1 <= p.X) && (h.範囲.Right + 1 >= p.X) &&
                        (h.範囲.Bottom - 3 <= p.Y) && (h.範囲.Bottom + 3 >= p.Y))
                    {
                        s_move = 2;
                        表示PB.Invalidate();
                        this.Cursor = System.Windows.Forms.Cursors.SizeNS;
                        b_ON = false;
                        return;
                    }
                    if ((h.範囲.Left - 3 <= p.X) && (h.範囲.Left + 3 >= p.X) &&
                        (h.範囲.Top - 1 <= p.Y) && (h.範囲.Bottom + 1 >= p.Y))
                    {
                        s_move = 3;
                        表示PB.Invalidate();
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                        b_ON = false;
                        return;
                    }
                    if ((h.範囲.Left <= p.X) && (h.範囲.Right >= p.X) &&
                        (h.範囲.Top <= p.Y) && (h.範囲.Bottom >= p.Y))
                    {
                        s_move = 10;
                        l.ML_point = l.ML2_point = new Point(e.X, e.Y);
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        b_ON = false;
                        return;
                    }
                }
                s_データ選択_pos = -1;
                表示PB.Invalidate();
            }

            x = (e.Location.X * 10000) / 表示PB.Width;
            y = (e.Location.Y * 10000) / 表示PB.Height;
            // Collects the indices of visible (OUT) headers whose 範囲 contains the click, storing
            // each in QUEUE.INT[0]. KIND 1 headers are always tested; other kinds only when image
            // is set.
            for (int i = 0; i < l.al_HEADER.Count; i++)
            {
                h = (Program.HEADER)l.al_HEADER[i];
                if (h.OUT == false)
                {
                    continue;
                }

                if (h.KIND == 1)
                {
                    if ((h.範囲.Left <= e.Location.X) && (h.範囲.Right >= e.Location.X) &&
                        (h.範囲.Top <= e.Location.Y) && (h.範囲.Bottom >= e.Location.Y))
                    {
                        q = new Program.QUEUE();
                        q.INT[0] = i;
                        al_menu.Add(q);
                    }
                }
                else
                {
                    if (h.image == null)
                    {
                        continue;
                    }
                    if ((h.範囲.Left <= e.Location.X) && (h.範囲.Right >= e.Location.X) &&
                        (h.範囲.Top <= e.Location.Y) && (h.範囲.Bottom >= e.Location.Y))
                    {
                        q = new Program.QUEUE();
                        q.INT[0] = i;
                        al_menu.Add(q);
                    }
                    continue;
                }
            }
            // No candidate leaves the selection empty. Several candidates open the modal データ選択
            // list at the cursor, and s_データ選択_pos still at −1 afterwards counts as no choice. A
            // single candidate is selected directly.
            if (al_menu.Count == 0)
            {
                b_ON = false;
                return;
            }
            if (al_menu.Count > 1)
            {
                form = new データ選択();
                form.s_location = Cursor.Position;
                form.s_al.Clear();
                foreach (Program.QUEUE qq in al_menu)
                    form.s_al.Add(qq);
                form.ShowDialog();
                if (s_データ選択_pos == -1)
                {
                    b_ON = false;
                    return;
                }
            }
            else
            {
                q = (Program.QUEUE)al_menu[0];
                s_データ選択_pos = q.INT[0];
            }
            // Repaints so the selected header's state is drawn.
            表示PB.Invalidate();
            b_ON = false;
        }
    }
}
