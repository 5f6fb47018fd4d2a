/*
 * Static helpers shared across the partial Program class, most of them reading settings from the
 * object returned by L.GetInstance(). One group changes layout: it slides the units of one island
 * sideways across the kind-1 levels, resizing the kind-2 units at island borders, and it nudges
 * text rectangles away from drawn lines. Another group measures text for vertical and horizontal
 * layout, using blank widths from FONT_Get_Blank. The rest parse or format values: comma-separated
 * ini fields consumed one at a time with failures reported in L.st_ERR, ARGB strings, font style
 * labels, kanji numerals, a sorted unique string list, ages, and the ini files in the startup
 * folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace 家系
{
    public static partial class Program
    {

        #region "島の移動"

        /// <summary>
        /// Shifts every unit whose i_島 equals 島no by 移動値 along X in each level of kind 1; levels of
        /// other kinds are not touched. rect_area is handled as an offset from p_center: its Left
        /// is negative, its Right positive, and neither may come closer to the center than
        /// i_Unit_T_WidthH. A unit whose neighbours are missing or in the same island simply moves.
        /// A kind-2 unit at an island border keeps the edge facing the other island in place while
        /// its center moves. Any other unit at a border moves whole, and the adjacent kind-2 unit
        /// of the other island grows or shrinks to follow it.
        /// </summary>
        public static void 島移動(int 島no, int 移動値)
        {
            int n, jm, i;
            DRAW_UNIT unit_before, unit, next;
            // i_Unit_T_WidthH, read from the shared settings object, is the smallest distance
            // allowed between a kind-2 unit's center and either side of its rect_area.
            L l = L.GetInstance();

            for (n = 0; n < l.al_level.Count; n++)
            {
                DRAW_LEVEL level = (DRAW_LEVEL)l.al_level[n];
                if (level.kind != 1)
                {
                    continue;
                }

                for (jm = 0; jm < level.al_assign.Count; jm++)
                {
                    // unit_before and next are the neighbouring entries in al_assign; a null at
                    // either end of the list is treated like a neighbour in the same island in the
                    // test below.
                    if (jm == 0) unit_before = null;
                    else unit_before = (DRAW_UNIT)level.al_assign[jm - 1];
                    unit = (DRAW_UNIT)level.al_assign[jm];
                    if (jm == level.al_assign.Count - 1) next = null;
                    else next = (DRAW_UNIT)level.al_assign[jm + 1];

                    if (unit.i_島 != 島no) continue;

                    // Inside the island or at a list end: because rect_area is relative to
                    // p_center, moving the center moves the whole unit.
                    if ((unit_before == null || unit_before.i_島 == 島no) && (next == null || next.i_島 == 島no))
                    {
                        unit.p_center.X += 移動値;
                        continue;
                    }

                    // Kind-2 unit on an island border: rect_area is resized so that the side
                    // touching the other island stays at the same absolute position while p_center
                    // moves.
                    if (unit.kind == 2L)
                    {
                        // Both neighbours belong to other islands: the rectangle stays where it is
                        // and only the center travels inside it. The shift is capped where the
                        // center would come within i_Unit_T_WidthH of an edge.
                        if (unit_before != null && unit_before.i_島 != 島no && next != null && next.i_島 != 島no)
                        {
                            if (移動値 > 0)
                            {
                                Debug.Assert(unit.rect_area.Width >= l.i_Unit_T_WidthH * 2 + 移動値);
                                // Moving right with room to spare: with Right 30, half-width 10
                                // and a move of 15, X drops by 15 and Right becomes 15. Center
                                // plus Right is unchanged, so the absolute rectangle stays put.
                                if (unit.rect_area.Right - 移動値 >= l.i_Unit_T_WidthH)
                                {
                                    unit.rect_area.X -= 移動値;
                                    unit.p_center.X += 移動値;
                                }
                                else
                                {
                                    // Not enough room: the move is cut to Right minus the
                                    // half-width. Right 30, half-width 10 and a move of 25 give i
                                    // = 20, which leaves Right at exactly 10.
                                    i = unit.rect_area.Right - l.i_Unit_T_WidthH;
                                    unit.rect_area.X -= i;
                                    unit.p_center.X += i;
                                }
                            }
                            else
                            {
                                Debug.Assert(unit.rect_area.Width >= l.i_Unit_T_WidthH * 2 - 移動値);
                                // Moving left, 移動値 is negative, so -Left + 移動値 is the distance
                                // that would remain between the center and Left after the move.
                                if (-unit.rect_area.Left + 移動値 >= l.i_Unit_T_WidthH)
                                {
                                    unit.rect_area.X -= 移動値;
                                    unit.p_center.X += 移動値;
                                }
                                else
                                {
                                    // Clamped left move: the center goes only i, leaving Left at
                                    // exactly minus the half-width. Left -15, half-width 10 and a
                                    // move of -20 give i = 5.
                                    i = -unit.rect_area.Left - l.i_Unit_T_WidthH;
                                    unit.rect_area.X += i;
                                    unit.p_center.X -= i;
                                }
                            }
                        }
                        else if (unit_before != null && unit_before.i_島 != 島no)
                        {
                            if (移動値 > 0)
                            {
                                unit.rect_area.X -= 移動値;
                                unit.rect_area.Width += 移動値;
                                unit.p_center.X += 移動値;
                            }
                            else
                            {
                                // Moving left shrinks the unit from its left side. The assertion
                                // expects the width to exceed twice the half-width by at least the
                                // move distance.
                                Debug.Assert(unit.rect_area.Width >= l.i_Unit_T_WidthH * 2 - 移動値);
                                if (-unit.rect_area.Left + 移動値 >= l.i_Unit_T_WidthH)
                                {
                                    unit.rect_area.X -= 移動値;
                                    unit.rect_area.Width += 移動値;
                                    unit.p_center.X += 移動値;
                                }
                                else
                                {
                                    // Clamped: the center moves only i, keeping Left at minus the
                                    // half-width, while Width is still reduced by the full move
                                    // distance.
                                    i = -unit.rect_area.Left - l.i_Unit_T_WidthH;
                                    unit.rect_area.X += i;
                                    unit.rect_area.Width += 移動値;
                                    unit.p_center.X -= i;
                                }
                            }
                        }
                        else if (next != null && next.i_島 != 島no)
                        {
                            if (移動値 > 0)
                            {
                                Debug.Assert(unit.rect_area.Width >= l.i_Unit_T_WidthH * 2 + 移動値);
                                // Right 30, half-width 10 and a move of 5: Width shrinks by 5,
                                // Right becomes 25 and the center moves 5, so the absolute right
                                // edge does not move.
                                if (unit.rect_area.Right - 移動値 >= l.i_Unit_T_WidthH)
                                {
                                    unit.p_center.X += 移動値;
                                    unit.rect_area.Width -= 移動値;
                                }
                                else
                                {
                                    // Clamped: the center moves only i = Right minus half-width. X
                                    // absorbs the rest of the move and Width still drops by 移動値,
                                    // leaving Right at exactly the half-width.
                                    i = unit.rect_area.Right - l.i_Unit_T_WidthH;
                                    unit.rect_area.X += 移動値 - i;
                                    unit.rect_area.Width -= 移動値;
                                    unit.p_center.X += i;
                                }
                            }
                            else
                            {
                                unit.rect_area.Width += -移動値;
                                unit.p_center.X -= -移動値;
                            }
                        }
                        else
                        {
                            // Not reached: units without a foreign neighbour were already handled
                            // by the earlier test.
                            Debug.Assert(false, "論理エラー");
                        }
                    }
                    else
                    {
                        // Units of other kinds keep their shape and always move by the full
                        // amount. A kind-2 neighbour from another island is resized instead.
                        unit.p_center.X += 移動値;
                        // A foreign kind-2 unit on the left keeps its left edge and reaches up to
                        // this unit, so its Width follows the move.
                        if (unit_before != null && unit_before.i_島 != 島no && unit_before.kind == 2L)
                        {
                            if (移動値 > 0)
                            {
                                unit_before.rect_area.Width += 移動値;
                            }
                            else
                            {
                                Debug.Assert(unit_before.rect_area.Width >= l.i_Unit_T_WidthH * 2 + -移動値);
                                // Shrinking: if Right would end closer to its center than the
                                // half-width, the center and X are pushed by i so that Right ends
                                // at exactly i_Unit_T_WidthH after the width cut below. Right 12,
                                // half-width 10 and a move of -5 give i = 3, and Right = 12 + 3 -
                                // 5 = 10.
                                if (!(unit_before.rect_area.Right - -移動値 >= l.i_Unit_T_WidthH))
                                {
                                    i = l.i_Unit_T_WidthH - (unit_before.rect_area.Right - -移動値);
                                    unit_before.p_center.X -= i;
                                    unit_before.rect_area.X += i;
                                }
                                unit_before.rect_area.Width -= -移動値;
                            }
                        }

                        // A foreign kind-2 unit on the right keeps its right edge, so its left
                        // side follows this unit.
                        if (next != null && next.i_島 != 島no && next.kind == 2L)
                        {
                            if (移動値 > 0)
                            {
                                Debug.Assert(next.rect_area.Width >= l.i_Unit_T_WidthH * 2 + 移動値);
                                // Moving right narrows it from the left. When Left would come
                                // within the half-width of its center, X is pinned at minus the
                                // half-width and the center takes the overflow i. Left -12,
                                // half-width 10 and a move of 5 give i = 10 + 5 - 12 = 3.
                                if (-next.rect_area.Left - 移動値 >= l.i_Unit_T_WidthH)
                                {
                                    next.rect_area.X += 移動値;
                                    next.rect_area.Width -= 移動値;
                                }
                                else
                                {
                                    i = l.i_Unit_T_WidthH + 移動値 - -next.rect_area.Left;
                                    next.p_center.X += i;
                                    next.rect_area.X = -l.i_Unit_T_WidthH;
                                    next.rect_area.Width -= 移動値;
                                }
                            }
                            else
                            {
                                // Moving left widens it leftwards by the move distance, with Right
                                // unchanged.
                                next.rect_area.X -= -移動値;
                                next.rect_area.Width += -移動値;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region "線補正"

        /// <summary>
        /// Moves an attached rectangle further left only when its right edge sits exactly at minus
        /// i_Unit_Text_WidthH, so that it lies beyond half of p.d_線幅 plus one. A line width of 3
        /// gives Ceiling(1.5) = 2 and a shift of 3. A line width of 0 or a rectangle anywhere else
        /// is left alone.
        /// </summary>
        public static void 左線補正(付随データ d, PERSONAL p)
        {
            int num;
            L l = L.GetInstance();
            if (d.矩形.Right != -l.i_Unit_Text_WidthH)
                return;

            if (p.d_線幅 == 0d)
                return;
            num = (int)Math.Ceiling(p.d_線幅 / 2d);
            d.矩形.X -= num + 1;
        }

        /// <summary>
        /// Mirror of 左線補正 for a rectangle whose left edge is exactly at i_Unit_Text_WidthH; it
        /// shifts right by the same Ceiling(d_線幅 / 2) + 1.
        /// </summary>
        public static void 右線補正(付随データ d, PERSONAL p)
        {
            int num;
            L l = L.GetInstance();
            if (d.矩形.Left != l.i_Unit_Text_WidthH)
                return;

            if (p.d_線幅 == 0d)
                return;
            num = (int)Math.Ceiling(p.d_線幅 / 2d);
            d.矩形.X += num + 1;
        }

        #endregion


        /// <summary>
        /// Inserts st before the first entry that compares greater under the current culture,
        /// case-sensitively, so a list already in that order stays sorted. An entry equal by
        /// ordinal string equality stops the scan without inserting, which keeps values unique. If
        /// no entry is greater, st is appended. Into ["a", "c"], "b" lands at index 1 and a second
        /// "c" is dropped.
        /// </summary>
        public static void Add_ArrayList_String(ArrayList al, string st)
        {
            int num;

            // An empty list takes st directly; the loop below reads al[num] and so needs at least
            // one entry.
            if (al.Count == 0)
            {
                al.Add(st);
                return;
            }
            num = 0;
            while (true)
            {
                if (string.Compare((string)al[num], st, false, System.Globalization.CultureInfo.CurrentCulture) > 0)
                {
                    al.Insert(num, st);
                    return;
                }
                if ((string)al[num] == st)
                    return;

                if (num == al.Count - 1)
                    break;
                num++;
            }
            al.Add(st);
        }

        /// <summary>
        /// Sets wp.age to the age in years, with one decimal truncated, from the birthday to
        /// deathday, or to today when no death day is stored. Whole years are counted by stepping
        /// the end date's YEAR back one at a time. The remaining part year is the difference of the
        /// DATE values divided by 365 or 366.
        /// </summary>
        public static void CALC_AGE(PERSONAL wp)
        {
            int num;
            bool flag;
            DATE_CNV d_c_date_cnv;
            string str1;

            flag = false;
            // -1 is the value left by every early return before counting starts: birth day 0,
            // alive_flag 0 with no death day, an end date failing INP_DATE_CHECK, or a birthday
            // later than the end date.
            wp.age = -1;
            if (wp.birthday.DAY == 0)
                return;
            if (wp.alive_flag == 0 && wp.deathday.DAY == 0)
                return;

            d_c_date_cnv = new DATE_CNV();
            // Today's date is loaded through its MOJI text, while a death date is set field by
            // field and passed through TO_STRING before the same check. A non-null result from
            // INP_DATE_CHECK ends the method.
            if (wp.deathday.DAY == 0L)
            {
                d_c_date_cnv.MOJI = DateTime.Today.ToString();
                str1 = d_c_date_cnv.INP_DATE_CHECK();
                if (str1 != null)
                    return;
            }
            else
            {
                d_c_date_cnv.YEAR = wp.deathday.YEAR;
                d_c_date_cnv.MONTH = wp.deathday.MONTH;
                d_c_date_cnv.DAY = wp.deathday.DAY;
                d_c_date_cnv.TO_STRING();
                str1 = d_c_date_cnv.INP_DATE_CHECK();
                if (str1 != null)
                    return;
            }

            if (wp.birthday.DATE > d_c_date_cnv.DATE)
                return;

            // An end date of 29 February is remembered, so that each year stepped back below falls
            // to the 28th in years where LEAP does not return 29.
            if (d_c_date_cnv.MONTH == 2 && d_c_date_cnv.DAY == 29)
                flag = true;
            wp.age = 0;
            while (true)
            {
                // While the end year is at least two past the birth year, at least one full year
                // lies between the dates, so it is counted and the end year steps back. This
                // repeats until the gap is one year or less.
                if (!(wp.birthday.YEAR + 2 > d_c_date_cnv.YEAR))
                {
                    wp.age++;
                    d_c_date_cnv.YEAR--;
                    if (flag)
                    {
                        if (LEAP(d_c_date_cnv.YEAR) == 29)
                            d_c_date_cnv.DAY = 29;
                        else
                            d_c_date_cnv.DAY = 28;
                    }
                    continue;
                }
                // One year apart: a full year still remains if the end month is later, or the
                // month is the same and the day is later. An equal day finishes with a whole
                // number of years.
                if (wp.birthday.YEAR + 1 == d_c_date_cnv.YEAR)
                {
                    if (wp.birthday.MONTH < d_c_date_cnv.MONTH)
                    {
                        wp.age++;
                        d_c_date_cnv.YEAR--;
                        if (flag)
                        {
                            if (LEAP(d_c_date_cnv.YEAR) == 29)
                                d_c_date_cnv.DAY = 29;
                            else
                                d_c_date_cnv.DAY = 28;
                        }
                        continue;
                    }
                    if (wp.birthday.MONTH == d_c_date_cnv.MONTH)
                    {
                        if (wp.birthday.DAY < d_c_date_cnv.DAY)
                        {
                            wp.age++;
                            d_c_date_cnv.YEAR--;
                            if (flag)
                            {
                                if (LEAP(d_c_date_cnv.YEAR) == 29)
                                    d_c_date_cnv.DAY = 29;
                                else
                                    d_c_date_cnv.DAY = 28;
                            }
                            continue;
                        }
                        if (wp.birthday.DAY == d_c_date_cnv.DAY)
                        {
                            wp.age++;
                            return;
                        }
                    }
                    // Less than a year remains, across a new year. The edited date passes again
                    // through TO_STRING and INP_DATE_CHECK before DATE is read; a failure returns
                    // with only the whole years counted so far.
                    d_c_date_cnv.TO_STRING();
                    str1 = d_c_date_cnv.INP_DATE_CHECK();
                    if (str1 != null)
                        return;
                    // The divisor becomes 366 when the birth year is a leap year and the birthday
                    // falls before 29 February, or when the end year is a leap year and the end
                    // date falls after 28 February.
                    num = 365;
                    if (LEAP(wp.birthday.YEAR) == 29 && (wp.birthday.MONTH < 2 || wp.birthday.MONTH == 2 && wp.birthday.DAY < 29))
                        num = 366;
                    if (LEAP(d_c_date_cnv.YEAR) == 29 && (d_c_date_cnv.MONTH > 2 || d_c_date_cnv.MONTH == 2 && d_c_date_cnv.DAY > 28))
                        num = 366;
                    // The fraction is truncated to one decimal: 295 days over 365 gives
                    // Floor(8.08) / 10 = 0.8.
                    wp.age += Math.Floor((double)(d_c_date_cnv.DATE - wp.birthday.DATE) / num * 10d) / 10d;
                    return;
                }
                // End date in the birth year itself: the remaining days are divided the same way.
                d_c_date_cnv.TO_STRING();
                str1 = d_c_date_cnv.INP_DATE_CHECK();
                if (str1 != null)
                    return;
                num = 365;
                // Here 366 applies for a leap birth year when the birthday is in January, or when
                // it is in February before the 29th and the end date is after 28 February.
                if (LEAP(wp.birthday.YEAR) == 29 && (wp.birthday.MONTH < 2 || wp.birthday.MONTH == 2 && wp.birthday.DAY < 29 && (d_c_date_cnv.MONTH > 2 || d_c_date_cnv.MONTH == 2 && d_c_date_cnv.DAY > 28)))
                    num = 366;
                wp.age += Math.Floor((double)(d_c_date_cnv.DATE - wp.birthday.DATE) / num * 10d) / 10d;
                break;
            }
        }

        #region "文字幅計算"

        /// <summary>
        /// Measures each QUEUE in al for vertical writing. For every entry in q.al_左, INT[0]
        /// receives its extent across the column and INT[1] its length down it. The parent's INT[0]
        /// becomes the largest cross extent and INT[3] the total length. A column with no entries
        /// still gets the full-width blank as its width. Every column but the last gets, in INT[1],
        /// a gap equal to the font height scaled by the percentage l.i_行間. INT[2] is only cleared.
        /// </summary>
        public static void Calc_縦書き_文字幅計算(Graphics myG, ArrayList al, Font font)
        {
            int num;
            Size s = new Size();

            // X, Width and Y of this rectangle carry the half-width blank, the full-width blank
            // and the line height, measured once per call.
            Rectangle FONT_Get_Blank = Program.FONT_Get_Blank(myG, font);

            L l = L.GetInstance();
            num = 0;

            foreach (QUEUE q in al)
            {
                q.INT[0] = (q.INT[1] = (q.INT[2] = (q.INT[3] = 0)));
                if (q.al_左.Count == 0L)
                    q.INT[0] = FONT_Get_Blank.Width;
                else
                {
                    foreach (QUEUE q1 in q.al_左)
                    {
                        q1.INT[0] = (q1.INT[1] = 0);
                        s = Program.文字列大きさ(myG, q1.STR[0], font);
                        // An ASCII space takes a full-width blank across the column but advances
                        // only the half-width blank's length.
                        if (q1.STR[0] == " ")
                        {
                            q1.INT[0] = FONT_Get_Blank.Width;
                            q1.INT[1] = FONT_Get_Blank.X;
                        }
                        else if (q1.STR[0] == "　")
                        {
                            q1.INT[0] = FONT_Get_Blank.Width;
                            q1.INT[1] = FONT_Get_Blank.Width;
                        }
                        else if (IS_回転文字(q1.STR[0]))
                        {
                            q1.INT[0] = s.Height;
                            q1.INT[1] = s.Width;
                        }
                        else
                        {
                            q1.INT[0] = s.Width;
                            q1.INT[1] = s.Height;
                        }

                        q.INT[3] += q1.INT[1];
                        if (q.INT[0] < q1.INT[0])
                            q.INT[0] = q1.INT[0];
                    }
                }

                num++;
                // Line height 20 and i_行間 50 give a gap of 20 * 50 / 100 = 10; integer division
                // drops any remainder.
                if (num < al.Count)
                    q.INT[1] = FONT_Get_Blank.Y * l.i_行間 / 100;
            }
        }

        /// <summary>
        /// Horizontal counterpart. Each QUEUE gets the height and width of its STR[0] in INT[0] and
        /// INT[3]. INT[4] is the summed widths of the STR[0] of its al_左 entries, each width also
        /// kept in that entry's INT[0]. INT[1] is the gap after it, set for every QUEUE except the
        /// last. INT[2] is only cleared.
        /// </summary>
        public static void Calc_横書き_文字幅計算(Graphics myG, ArrayList al, Font font)
        {
            int num;
            Size s = new Size();
            L l = L.GetInstance();
            num = 0;

            foreach (QUEUE q in al)
            {
                q.INT[0] = (q.INT[1] = (q.INT[2] = (q.INT[3] = (q.INT[4] = 0))));
                s = Program.文字列大きさ(myG, q.STR[0x0], font);
                q.INT[0] = s.Height;
                q.INT[3] = s.Width;

                if (q.al_左.Count > 0L)
                {
                    foreach (QUEUE q2 in q.al_左)
                    {
                        q2.INT[0] = (q2.INT[1] = 0);
                        s = Program.文字列大きさ(myG, q2.STR[0], font);
                        q2.INT[0] = s.Width;
                        q.INT[4] += q2.INT[0];
                    }
                }

                num++;
                // s holds the size measured last: that of the final al_左 entry when there are
                // entries, otherwise that of q.STR[0]. Its height times l.i_行間 / 100 becomes the
                // gap.
                if (num < al.Count)
                    q.INT[1] = s.Height * l.i_行間 / 100;
            }
        }

        #endregion

        #region "INI文字列から値をセット"

        /// <summary>
        /// Consumes the first comma-separated field of ws into fo and leaves the rest in ws. On
        /// failure it returns false with a message in l.st_ERR, and fo and ws stay as they were. sm
        /// names this field: when non-empty, an empty field is an error; when empty, an empty field
        /// yields 0. sn names the field expected next: when non-empty, ws must still contain a
        /// comma. "1.5,2" gives fo 1.5 and ws "2".
        /// </summary>
        public static bool CHECK_SINGLE(ref string ws, ref float fo, string sm, string sn)
        {
            int pos;
            L l = L.GetInstance();

            if (ws == "")
            {
                l.st_ERR = "Iniデータがありません。";
                return false;
            }

            pos = ws.IndexOf(",");
            if (pos == -1)
            {
                // The last field has been reached while sn says another one should follow.
                if (sn != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sn, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    try
                    {
                        // Convert.ToSingle follows the current culture, so the accepted decimal
                        // separator depends on system settings.
                        fo = Convert.ToSingle(ws);
                    }
                    catch
                    {
                        l.st_ERR = string.Concat("iniファイルの「", sm, "」が数値エラーです。(", ws, ")");
                        return false;
                    }
                    // The last field is used up, so a further call on this ws reports that no data
                    // is left.
                    ws = "";
                    return true;
                }
            }

            else if (pos == 0)
            {
                // A leading comma means this field is empty.
                if (sm != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    fo = 0;
                    if (ws.Length == 1)
                        ws = "";
                    else
                        ws = ws.Substring(1);
                    return true;
                }
            }

            else
            {
                try
                {
                    fo = Convert.ToSingle(ws.Substring(0, pos));
                }
                catch
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が数値エラーです。(", ws, ")");
                    return false;
                }
                ws = ws.Substring(pos + 1);
                return true;
            }
        }

        /// <summary>
        /// Same contract as CHECK_SINGLE, with a double result.
        /// </summary>
        public static bool CHECK_DOUBLE(ref string ws, ref double fo, string sm, string sn)
        {
            int pos;
            L l = L.GetInstance();

            if (ws == "")
            {
                l.st_ERR = "Iniデータがありません。";
                return false;
            }

            pos = ws.IndexOf(",");
            if (pos == -1)
            {
                if (sn != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sn, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    try
                    {
                        fo = Convert.ToDouble(ws);
                    }
                    catch
                    {
                        l.st_ERR = string.Concat("iniファイルの「", sm, "」が数値エラーです。(", ws, ")");
                        return false;
                    }
                    ws = "";
                    return true;
                }
            }

            else if (pos == 0L)
            {
                if (sm != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    fo = 0;
                    if (ws.Length == 1L)
                        ws = "";
                    else
                        ws = ws.Substring(1);
                    return true;
                }
            }

            else
            {
                try
                {
                    fo = Convert.ToDouble(ws.Substring(0, pos));
                }
                catch
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が数値エラーです。(", ws, ")");
                    return false;
                }
                ws = ws.Substring(pos + 1);
                return true;
            }
        }

        /// <summary>
        /// Same contract as CHECK_SINGLE for an Int32. Text such as "1.5", or a value outside the
        /// Int32 range, fails the conversion and reports the integer error for sm.
        /// </summary>
        public static bool CHECK_INT32(ref string ws, ref int io, string sm, string sn)
        {
            int pos;
            L l = L.GetInstance();

            if (ws == "")
            {
                l.st_ERR = "Iniデータがありません。";
                return false;
            }

            pos = ws.IndexOf(",");
            if (pos == -1)
            {
                if (sn != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sn, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    try
                    {
                        io = Convert.ToInt32(ws);
                    }
                    catch
                    {
                        l.st_ERR = string.Concat("iniファイルの「", sm, "」が整数エラーです。(", ws, ")");
                        return false;
                    }
                    ws = "";
                    return true;
                }
            }

            else if (pos == 0)
            {
                if (sm != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    io = 0;
                    if (ws.Length == 1)
                        ws = "";
                    else
                        ws = ws.Substring(1);
                    return true;
                }
            }

            else
            {
                try
                {
                    io = Convert.ToInt32(ws.Substring(0, pos));
                }
                catch
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が整数エラーです。(", ws, ")");
                    return false;
                }
                ws = ws.Substring(pos + 1);
                return true;
            }
        }

        /// <summary>
        /// Same field handling as CHECK_SINGLE, but the text is taken as is, without conversion. It
        /// fails only on empty input, a missing next field, or an empty field while sm is set;
        /// whitespace is kept.
        /// </summary>
        public static bool CHECK_STRING(ref string ws, ref string so, string sm, string sn)
        {
            int pos;
            L l = L.GetInstance();

            if (ws == "")
            {
                l.st_ERR = "iniデータがありません。";
                return false;
            }

            pos = ws.IndexOf(",");
            if (pos == -1)
            {
                if (sn != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sn, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    so = ws;
                    ws = "";
                    return true;
                }
            }

            else if (pos == 0)
            {
                if (sm != "")
                {
                    l.st_ERR = string.Concat("iniファイルの「", sm, "」が設定されていません。(", ws, ")");
                    return false;
                }
                else
                {
                    so = "";
                    if (ws.Length == 1)
                        ws = "";
                    else
                        ws = ws.Substring(1);
                    return true;
                }
            }

            else
            {
                so = ws.Substring(0, pos);
                ws = ws.Substring(pos + 1);
                return true;
            }

        }

        #endregion

        /// <summary>
        /// Removes the first backslash from ws and returns a message about it. Only when there is
        /// no backslash does it remove the first single quote instead. One character goes per call
        /// and null means ws holds neither, so clearing several takes repeated calls.
        /// </summary>
        public static string Check_omit_CHAR(ref string ws)
        {
            int pos;
            pos = ws.IndexOf('\\');
            if (pos != -1)
            {
                ws = ws.Substring(0, pos) + ws.Substring(pos + 1);
                return "'\\'記号は使用出来ません。";
            }
            pos = ws.IndexOf("'");
            if (pos != -1)
            {
                ws = ws.Substring(0, pos) + ws.Substring(pos + 1);
                return "(')記号は使用出来ません。";
            }
            return null;
        }

        #region "漢数字変換"

        /// <summary>
        /// Rewrites each run of digits in 文字 as a kanji numeral with 万 and 億 units, copying other
        /// characters as they are. Full-width digits are mapped to ASCII first, so both kinds are
        /// read alike. "第12005号" becomes "第一万二千五号", and "007" becomes "七".
        /// </summary>
        public static string Convert_漢数字変換(string 文字)
        {
            int num, num2, num3;
            string str, str2, str3, str4;
            bool flag;
            flag = false;
            str2 = (str = 文字);
            str3 = "";
            num = 0;
            while (true)
            {
                // The first pass sets flag when some character compares between "0" and "9" under
                // the current culture; without one, the input is returned unchanged below.
                if (!(num < str.Length))
                    break;
                if ((string.Compare(str[num].ToString(), "0", false, System.Globalization.CultureInfo.CurrentCulture) < 0 || string.Compare(str[num].ToString(), "9", false, System.Globalization.CultureInfo.CurrentCulture) > 0))
                {
                    str3 = string.Concat(str3, str[num]);
                }
                else
                {
                    switch (str[num].ToString())
                    {
                        case "0":
                            str3 += "〇";
                            break;
                        case "０":
                            str3 += "〇";
                            break;
                        case "1":
                            str3 += "一";
                            break;
                        case "１":
                            str3 += "一";
                            break;
                        case "2":
                            str3 += "二";
                            break;
                        case "２":
                            str3 += "二";
                            break;
                        case "3":
                            str3 += "三";
                            break;
                        case "３":
                            str3 += "三";
                            break;
                        case "4":
                            str3 += "四";
                            break;
                        case "４":
                            str3 += "四";
                            break;
                        case "5":
                            str3 += "五";
                            break;
                        case "５":
                            str3 += "五";
                            break;
                        case "6":
                            str3 += "六";
                            break;
                        case "６":
                            str3 += "六";
                            break;
                        case "7":
                            str3 += "七";
                            break;
                        case "７":
                            str3 += "七";
                            break;
                        case "8":
                            str3 += "八";
                            break;
                        case "８":
                            str3 += "八";
                            break;
                        case "9":
                            str3 += "九";
                            break;
                        case "９":
                            str3 += "九";
                            break;
                    }
                    flag = true;
                }
                num++;
            }
            if (!flag)
            {
                return str2;
            }
            str4 = "";
            // Each full-width digit is mapped to the ASCII digit at the same offset from '０', so
            // Convert.ToInt32 can read it.
            for (int k = 0; k < 10; k++) str = str.Replace((char)('０' + k), (char)('0' + k));
            while (true)
            {
                // Non-digit characters are copied one at a time; copying the final character
                // completes the result.
                if ((string.Compare(str[0].ToString(), "0", false, System.Globalization.CultureInfo.CurrentCulture) < 0 || string.Compare(str[0].ToString(), "9", false, System.Globalization.CultureInfo.CurrentCulture) > 0))
                {
                    str4 = string.Concat(str4, str[0]);
                    if (1 == str.Length)
                    {
                        return str4;
                    }
                    str = str.Substring(1);
                }
                else
                {
                    // num ends at the index of the last digit in the run that starts at str[0].
                    num = 0;
                    while (true)
                    {
                        if (!(str.Length > num + 1))
                        {
                            break;
                        }
                        if ((string.Compare(str[num + 1].ToString(), "0", false, System.Globalization.CultureInfo.CurrentCulture) < 0 || string.Compare(str[num + 1].ToString(), "9", false, System.Globalization.CultureInfo.CurrentCulture) > 0))
                        {
                            break;
                        }
                        num++;
                    }
                    try
                    {
                        // A run beyond 2147483647 throws here, and the text built so far is
                        // returned without the rest.
                        num2 = Convert.ToInt32(str.Substring(0, num + 1));
                    }
                    catch
                    {
                        return str4;
                    }
                    // Splits the value into its 億 part, its 万 part and the remainder below 10000,
                    // each written by Convert_漢数字変換2. A run of zeros only, such as "00", becomes a
                    // single 〇.
                    while (true)
                    {
                        if (num2 == 0)
                        {
                            str4 += "〇";
                            break;
                        }
                        if (num2 >= 100000000)
                        {
                            num3 = num2 / 100000000;
                            num2 %= 100000000;
                            str4 = str4 + Convert_漢数字変換2(num3) + "億";
                            continue;
                        }
                        if (num2 >= 10000)
                        {
                            num3 = num2 / 10000;
                            num2 %= 10000;
                            str4 = str4 + Convert_漢数字変換2(num3) + "万";
                            continue;
                        }
                        str4 += Convert_漢数字変換2(num2);
                        break;
                    }
                    // Stop when the digit run reaches the end of the string; otherwise continue
                    // with what follows it.
                    if (str.Length == num + 1)
                    {
                        break;
                    }
                    str = str.Substring(num + 1);
                }
            }
            return str4;
        }

        /// <summary>
        /// Writes 0 to 9999 in kanji by greedily taking the thousands, hundreds and tens places and
        /// then the units digit. 1000, 100 and 10 are written as 千, 百 and 十, without 一. 2305 gives
        /// 二千, then 三百, no tens, then 五, i.e. 二千三百五. Zero gives an empty string. Convert_漢数字変換
        /// passes nothing larger, since an Int32's 億 quotient is at most 21.
        /// </summary>
        public static string Convert_漢数字変換2(int 値)
        {
            int num;
            string str;
            str = "";
            num = 値;
            while (true)
            {
                if (num >= 9000)
                {
                    str += "九千";
                    num -= 9000;
                }
                else if (num >= 8000)
                {
                    str += "八千";
                    num -= 8000;
                }
                else if (num >= 7000)
                {
                    str += "七千";
                    num -= 7000;
                }
                else if (num >= 6000)
                {
                    str += "六千";
                    num -= 6000;
                }
                else if (num >= 5000)
                {
                    str += "五千";
                    num -= 5000;
                }
                else if (num >= 4000)
                {
                    str += "四千";
                    num -= 4000;
                }
                else if (num >= 3000)
                {
                    str += "三千";
                    num -= 3000;
                }
                else if (num >= 2000)
                {
                    str += "二千";
                    num -= 2000;
                }
                else if (num >= 1000)
                {
                    str += "千";
                    num -= 1000;
                }
                else if (num >= 900)
                {
                    str += "九百";
                    num -= 900;
                }
                else if (num >= 800)
                {
                    str += "八百";
                    num -= 800;
                }
                else if (num >= 700)
                {
                    str += "七百";
                    num -= 700;
                }
                else if (num >= 600)
                {
                    str += "六百";
                    num -= 600;
                }
                else if (num >= 500)
                {
                    str += "五百";
                    num -= 500;
                }
                else if (num >= 400)
                {
                    str += "四百";
                    num -= 400;
                }
                else if (num >= 300)
                {
                    str += "三百";
                    num -= 300;
                }
                else if (num >= 200)
                {
                    str += "二百";
                    num -= 200;
                }
                else if (num >= 100)
                {
                    str += "百";
                    num -= 100;
                }
                else if (num >= 90)
                {
                    str += "九十";
                    num -= 90;
                }
                else if (num >= 80)
                {
                    str += "八十";
                    num -= 80;
                }
                else if (num >= 70)
                {
                    str += "七十";
                    num -= 70;
                }
                else if (num >= 60)
                {
                    str += "六十";
                    num -= 60;
                }
                else if (num >= 50)
                {
                    str += "五十";
                    num -= 50;
                }
                else if (num >= 40)
                {
                    str += "四十";
                    num -= 40;
                }
                else if (num >= 30)
                {
                    str += "三十";
                    num -= 30;
                }
                else if (num >= 20)
                {
                    str += "二十";
                    num -= 20;
                }
                else if (num >= 10)
                {
                    str += "十";
                    num -= 10;
                }
                else if (num == 9)
                {
                    str += "九";
                    break;
                }
                else if (num == 8)
                {
                    str += "八";
                    break;
                }
                else if (num == 7)
                {
                    str += "七";
                    break;
                }
                else if (num == 6)
                {
                    str += "六";
                    break;
                }
                else if (num == 5)
                {
                    str += "五";
                    break;
                }
                else if (num == 4)
                {
                    str += "四";
                    break;
                }
                else if (num == 3)
                {
                    str += "三";
                    break;
                }
                else if (num == 2)
                {
                    str += "二";
                    break;
                }
                else if (num == 1)
                {
                    str += "一";
                    break;
                }
                else
                    break;
            }
            return str;
        }

        #endregion

        /// <summary>
        /// Builds a '|'-joined style name from the font flags. It starts with Bold, with Italic
        /// when only italic, or with Regular when neither bold nor italic. It then appends Italic,
        /// Strikeout and Underline in that order. A bold italic underlined font gives
        /// "Bold|Italic|Underline"; an underlined plain font gives "Regular|Underline".
        /// </summary>
        public static string edit_font_style(Font f)
        {
            string str1 = null;
            if (!f.Bold && !f.Italic)
                str1 = "Regular";
            if (f.Bold)
                str1 = "Bold";
            if (f.Italic)
                if (str1 == null)
                    str1 = "Italic";
                else
                    str1 += "|Italic";
            if (f.Strikeout)
                if (str1 == null)
                    str1 = "Strikeout";
                else
                    str1 += "|Strikeout";
            if (f.Underline)
                if (str1 == null)
                    str1 = "Underline";
                else
                    str1 += "|Underline";
            return str1;
        }

        /// <summary>
        /// Same rules as edit_font_style, with Japanese labels joined by spaces; a bold italic font
        /// gives "太字 斜体".
        /// </summary>
        public static string edit_font_style_文字(Font f)
        {
            string str1 = null;
            if (!f.Bold && !f.Italic)
                str1 = "標準";
            if (f.Bold)
                str1 = "太字";
            if (f.Italic)
                if (str1 == null)
                    str1 = "斜体";
                else
                    str1 += " 斜体";
            if (f.Strikeout)
                if (str1 == null)
                    str1 = "取り消し線";
                else
                    str1 += " 取り消し線";
            if (f.Underline)
                if (str1 == null)
                    str1 = "下線";
                else
                    str1 += " 下線";
            return str1;
        }

        public static Rectangle FONT_Get_Blank(Graphics g, Font font)
        {
            Rectangle rect = new Rectangle();


            Size sizeA = 文字列大きさ(g, "AA", font);
            Size sizeA_A = 文字列大きさ(g, "A A", font);
            Size sizeA禁A = 文字列大きさ(g, "A　A", font);

            rect = new Rectangle(sizeA_A.Width - sizeA.Width, sizeA.Height, sizeA禁A.Width - sizeA.Width, 0);

            return rect;
        }

        /// <summary>
        /// Parses "A,R,G,B", optionally wrapped in double quotes, into wc and returns null. On a
        /// problem it returns a short Japanese message and leaves wc unchanged. Each component must
        /// be 0 to 255, and an empty A, R or G field is taken as 0. "\"255,10,20,30\"" gives alpha
        /// 255, red 10, green 20 and blue 30.
        /// </summary>
        public static string GET_ARGB(string ws, ref Color wc)
        {
            int a, b, r, g;
            if (ws == null)
                return "値無し";
            else if (ws == "")
                return "値無し";
            else
            {
                a = r = g = b = 0;
                if (ws.Substring(0, 1) == "\"")
                {
                    ws = ws.Substring(1);
                }
                if (ws.Substring(ws.Length - 1, 1) == "\"")
                {
                    ws = ws.Substring(0, ws.Length - 1);
                }


                int pos = ws.IndexOf(",");
                // With no comma after A, R is absent, so the message names R; the later messages
                // likewise name the value that is missing.
                if (pos == -1)
                    return "R値無し";
                else
                {
                    if (pos > 0)
                    {
                        try
                        {
                            a = Convert.ToInt32(ws.Substring(0, pos));
                        }
                        catch
                        {
                            return "A値変換エラー";
                        }
                    }

                    if (a < 0 || a > 255)
                        return "A値0～255以外";
                    else
                    {
                        ws = ws.Substring(pos + 1);
                        pos = ws.IndexOf(",");
                        if (pos == -1)
                            return "G値無し";
                        else
                        {
                            if (pos > 0)
                            {
                                try
                                {
                                    r = Convert.ToInt32(ws.Substring(0, pos));
                                }
                                catch
                                {
                                    return "R値変換エラー";
                                }
                            }

                            if (r < 0 || r > 255)
                                return "R値0～255以外";
                            else
                            {
                                ws = ws.Substring(pos + 1);
                                pos = ws.IndexOf(",");
                                if (pos == -1)
                                    return "B値無し";
                                else
                                {
                                    if (pos > 0)
                                    {
                                        try
                                        {
                                            g = Convert.ToInt32(ws.Substring(0, pos));
                                        }
                                        catch
                                        {
                                            return "G値変換エラー";
                                        }
                                    }

                                    if (g < 0 || g > 255)
                                        return "G値0～255以外";
                                    else
                                    {
                                        ws = ws.Substring(pos + 1);
                                        if (pos > 0)
                                        {
                                            try
                                            {
                                                b = Convert.ToInt32(ws);
                                            }
                                            catch
                                            {
                                                return "B値変換エラー";
                                            }
                                        }

                                        if (b < 0 || b > 255)
                                            return "B値0～255以外";
                                        else
                                        {
                                            // Color.FromArgb takes alpha, red, green and blue in
                                            // the field order; the local g holds green, not a
                                            // Graphics.
                                            wc = Color.FromArgb(a, r, g, b);
                                            return null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #region "ini-FILE"

        ///	<summary>
        ///	APPパスを調べる。その配下の*.iniを対象。
        ///	</summary>
        public static void Get_ini_Files()
        {
            string dirpath;
            L l = L.GetInstance();
            // al_ini_Files is rebuilt from scratch on each call.
            l.al_ini_Files.Clear();

            dirpath = Application.StartupPath;

            string[] files = System.IO.Directory.GetFiles(dirpath, "*.ini");
            string fpath;
            for (int n = 0; n < files.Length; n++)
            {
                fpath = files[n];
                // Only an extension equal to lowercase ".ini" passes this ordinal test, so a file
                // named "X.INI" is skipped.
                if (Path.GetExtension(fpath) != ".ini")
                {
                    continue;
                }

                dirpath = Path.GetFileName(fpath);

                // Stores the bare name by dropping the last four characters, so "sample.ini"
                // becomes "sample".
                l.al_ini_Files.Add(dirpath.Substring(0, dirpath.Length - 4));
            }
        }

        #endregion
    }
}
