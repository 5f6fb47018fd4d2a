/*
 * Lays out the horizontal positions of drawn units one level row at a time, from the lowest level
 * upward, so each level can take in the groups built on the level beneath it. DRAW_RESET gives
 * every unit on a level its own range and stores the free space on each side in its arm fields. It
 * then folds in the child ranges under their parents and keeps shifting, merging and recentring
 * ranges until each parent sits over the midpoint of its outer children, starting over whenever a
 * parent itself has to move. All shared state lives on the instance returned by L.GetInstance():
 * the level list, the unit list indexed by unit number, the spacing constants and the loop and
 * debug flags. The smaller methods find a unit's outermost children, even out a T unit's halves,
 * create and place new text units around a centre point, and return a unit's neighbours on its
 * row.
 */
#define DEBUG

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using Microsoft.Win32;
using System.Collections;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// Runs the whole layout pass. It returns at once when there are fewer than two levels, and
        /// on finishing it stores the unit count in i_前回データ数. Three labels steer control: ReDraw
        /// rebuilds everything after a parent unit is shifted, LOOP_1_JUMP reruns the T-unit and
        /// centring passes for the current level, and LOOP_2_JUMP reruns only the final gap-closing
        /// pass.
        /// </summary>
        public static void DRAW_RESET()
        {
            int i, j, center, assign_w, w, cp;
            // Island numbers are handed out from 1 for each rebuild, so the -1 written at ReDraw
            // always means a unit has not been reached yet.
            int s島NO = 0;
            int i_level;
            DRAW_範囲 wr, next_wr;
            DRAW_UNIT cu;
            DRAW_UNIT wu1 = null, wu2 = null;
            // Each QUEUE here carries the two values filled in by GET_横間隔. Going by how the
            // results are used, INT[0] is the room a range has to move left and INT[1] the room to
            // move right. Both are seeded with int.MaxValue before every call.
            QUEUE wq1, wq2, wq3, qq;
            DRAW_SIDES zsides;
            string strW;
            // al_range holds the current level's ranges in row order, and oldal_range holds the
            // ranges of the level processed just before.
            ArrayList al_range = new ArrayList();
            ArrayList oldal_range = new ArrayList();
            // Declared before the ReDraw label, so whatever 再NO除外 records in it survives every
            // restart of the layout.
            ArrayList al_再no配置除外 = new ArrayList();
            L l = L.GetInstance(); 

            // With zero or one level there is no parent and child pair to arrange.
            if (l.al_level.Count <= 1) return;
            l.i_step = 0;
        // Every restart comes back here and recomputes from scratch: island numbers go back to -1,
        // and both arms go back to int.MaxValue, which the code treats as unlimited room.
        ReDraw:
            foreach (DRAW_UNIT du in l.al_data)
            {
                du.i_島 = -1;
                du.右腕 = du.左腕 = int.MaxValue;
            }

            s島NO = 1;

            // Levels are walked from the last index down to 0, so a level's children are always
            // ranged before the level that holds their parents. Levels that are not kind 1, or
            // that have nothing assigned, are skipped and do not replace oldal_range.
            for (i_level = l.al_level.Count - 1; i_level >= 0; i_level--)
            {
                DRAW_LEVEL levelu = (DRAW_LEVEL)l.al_level[i_level];
                if (levelu.kind != 1) continue;
                if (levelu.al_assign.Count == 0) continue;

                // The ranges built for the previously processed level become the child ranges that
                // may be folded into this level's parents.
                oldal_range.Clear();
                foreach (DRAW_範囲 wu in al_range) oldal_range.Add(wu);
                al_range.Clear();
                i = 0;
                while (i < levelu.al_assign.Count)
                {
                    // wu1 and wu2 are the row neighbours on each side; each is null at the
                    // matching end of the row.
                    if (i > 0) wu1 = (DRAW_UNIT)levelu.al_assign[i - 1];
                    else wu1 = null;
                    if (i < levelu.al_assign.Count - 1) wu2 = (DRAW_UNIT)levelu.al_assign[i + 1];
                    else wu2 = null;
                    wr = new DRAW_範囲();
                    al_range.Add(wr);
                    // Each unit starts as a one-member range with a fresh island number. 親 is
                    // looked up by indexing al_data with 親NO, which relies on unit numbers
                    // matching positions in al_data.
                    wr.基 = (DRAW_UNIT)levelu.al_assign[i]; wr.基.i_島 = s島NO; wr.al_NO.Add(wr.基.no);
                    if (wr.基.親NO == -1) wr.親 = null;
                    else wr.親 = (DRAW_UNIT)l.al_data[wr.基.親NO];
                    // For a T unit (kind 2), each arm is how far its rectangle reaches beyond
                    // i_Unit_T_WidthH on that side. For example, Left -30 with i_Unit_T_WidthH 10
                    // gives 左腕 20, and a side no longer than that value gives 0.
                    s島NO++;
                    // T文の場合
                    if (wr.基.kind == 2)
                    {
                        // 左
                        if (-wr.基.rect_area.Left > l.i_Unit_T_WidthH)
                            wr.基.左腕 = -wr.基.rect_area.Left - l.i_Unit_T_WidthH;
                        else
                            wr.基.左腕 = 0;
                        // 右
                        if (wr.基.rect_area.Right > l.i_Unit_T_WidthH)
                            wr.基.右腕 = wr.基.rect_area.Right - l.i_Unit_T_WidthH;
                        else
                            wr.基.右腕 = 0;
                    }
                    else
                    {
                        // For other units, an arm is the free gap to the neighbour on that side.
                        // At either end of the row there is no neighbour, so the arm is
                        // int.MaxValue.
                        if (wu1 == null)
                            wr.基.左腕 = int.MaxValue;
                        else
                        {
                            if (wu1.kind == 2)
                            {
                                // When the left neighbour is a T unit, the arm takes that
                                // neighbour's own overhang to the right of i_Unit_T_WidthH, or 0
                                // without one, rather than a distance between the two units.
                                if (wu1.rect_area.Right > l.i_Unit_T_WidthH)
                                    wr.基.左腕 = wu1.rect_area.Right - l.i_Unit_T_WidthH;
                                else
                                    wr.基.左腕 = 0;
                            }
                            else
                            {
                                // The gap is measured from the neighbour's right edge plus
                                // i_Unit_Text_Side_Space to this unit's left edge. For example,
                                // neighbour centre 100 with Right 20 and side space 10 reaches
                                // 130; this centre 160 with Left -20 starts at 140, so 左腕 is 10.
                                // Overlap or touching gives 0.
                                if (wu1.p_center.X + wu1.rect_area.Right + l.i_Unit_Text_Side_Space < wr.基.p_center.X + wr.基.rect_area.Left)
                                    wr.基.左腕 = wr.基.p_center.X + wr.基.rect_area.Left -
                                        (wu1.p_center.X + wu1.rect_area.Right + l.i_Unit_Text_Side_Space);
                                else
                                    wr.基.左腕 = 0;
                            }
                        }
                        if (wu2 == null)
                            wr.基.右腕 = int.MaxValue;
                        else
                        {
                            if (wu2.kind == 2)
                            {
                                // When the right neighbour is a T unit, the arm is that
                                // neighbour's overhang to the left of i_Unit_T_WidthH, or 0.
                                if (-wu2.rect_area.Left > l.i_Unit_T_WidthH)
                                    wr.基.右腕 = -wu2.rect_area.Left - l.i_Unit_T_WidthH;
                                else
                                    wr.基.右腕 = 0;
                            }
                            else
                            {
                                // Mirror of the left case: the gap runs from this unit's right
                                // edge to the neighbour's left edge less the side space, and is
                                // clamped at 0.
                                if (wu2.p_center.X + wu2.rect_area.Left - l.i_Unit_Text_Side_Space > wr.基.p_center.X + wr.基.rect_area.Right)
                                    wr.基.右腕 = wu2.p_center.X + wu2.rect_area.Left - l.i_Unit_Text_Side_Space
                                         - (wr.基.p_center.X + wr.基.rect_area.Right);
                                else
                                    wr.基.右腕 = 0;
                            }
                        }
                    }
                    i++;
                }
                // Each child range from the level below is folded into the range whose base is its
                // parent. The child's unit numbers are appended, and the parent base takes the
                // child's island number, so when several child ranges share a parent the last one
                // processed decides the number.
                foreach (DRAW_範囲 wr1 in oldal_range)
                {
                    if (wr1.親 == null) continue;
                    foreach (DRAW_範囲 wr2 in al_range)
                    {
                        if (wr2.基.no == wr1.親.no)
                        {// 統合
                            foreach (int wi1 in wr1.al_NO) wr2.al_NO.Add(wi1);
                            wr2.基.i_島 = wr1.基.i_島;
                            // 親が左になった場合で統合グループが子グループ1つのグループを中央化
                            if (wr2.基.親NO == -1 && wr2.基.kind != 2 && wr2.基.al_connect.Count == 1
                                && wr2.基.p_center.X != wr1.基.p_center.X)
                            {
                                // Only a root parent (親NO -1) that is not a T unit, has exactly
                                // one connection and is off-centre from its child is pulled to the
                                // child's X, and only when the arm on that side is strictly larger
                                // than the distance. For example, parent at 200 and child at 150
                                // give cp 50; with 左腕 60 the parent moves to 150, 左腕 becomes 10
                                // and 右腕 grows by 50.
                                if (wr2.基.p_center.X > wr1.基.p_center.X)
                                {
                                    cp = wr2.基.p_center.X - wr1.基.p_center.X;
                                    if (wr2.基.左腕 > cp)
                                    {
                                        wr2.基.p_center.X -= cp;
                                        wr2.基.左腕 -= cp; wr2.基.右腕 += cp;
                                    }
                                }
                                else
                                {
                                    // Child to the right of the parent: the same pull happens
                                    // toward the right, limited by 右腕.
                                    cp = wr1.基.p_center.X - wr2.基.p_center.X;
                                    if (wr2.基.右腕 > cp)
                                    {
                                        wr2.基.p_center.X += cp;
                                        wr2.基.右腕 -= cp; wr2.基.左腕 += cp;
                                    }
                                }
                            }
                        }
                    }
                }

                // 送ってデバック出力
                if (l.b_島表示)
                {
                    // Prints every kind 1 level, not only the current one, each time a level is
                    // processed. Each line is "L=" and the level number, then island,number,X for
                    // each unit in row order.
                    foreach (DRAW_LEVEL wlevel in l.al_level)
                    {
                        if (wlevel.kind != 1) continue;
                        strW = "L=" + System.Convert.ToString(wlevel.level) + " ";
                        foreach (DRAW_UNIT wu3 in wlevel.al_assign)
                        {
                            cu = wu3;
                            strW += cu.i_島 + "," + cu.no + "," + cu.p_center.X + " ";
                        }
                        Debug.WriteLine(strW);
                    }
                }
                // SLOOP
            LOOP_1_JUMP:
                // 一時デバック出力
                if (l.b_島表示)
                {
                    // i_step counts passes through LOOP_1_JUMP only while island display is on.
                    l.i_step++;
                }
                // Every pass first calls set_横間隔修正 on the level, before any gaps are read.
                set_横間隔修正(levelu);

                // Ｔ文と養子の場合
                // 各グループ分
                if (al_range.Count <= 1)
                { //1islandグループ化の場合があるためreturnせず
                    // al_assign is non-empty, so at least one range exists. With exactly one, only
                    // the parent centring below is handled, and the level then falls through to
                    // LOOP_2_JUMP.
                    wr = (DRAW_範囲)al_range[0];
                    if (wr.整形) goto LOOP_2_JUMP;
                    if(wr.親==null)goto LOOP_2_JUMP;
                    DRAW_子領域設定(wr.親, ref wu1, ref wu2);
                    // center is the midpoint of the parent's leftmost and rightmost children on
                    // the level below. A parent within 1 of it counts as centred, which absorbs
                    // the rounding of the integer division.
                    center = (wu1.p_center.X + wu2.p_center.X) / 2;
                    if (wr.親.p_center.X <= center + 1 && wr.親.p_center.X >= center - 1)
                        goto LOOP_2_JUMP;
                    // 選択範囲移動の場合と親移動の場合
                    QUEUE wq = new QUEUE();
                    wq.INT[1] = int.MaxValue; wq.INT[0] = int.MaxValue;
                    GET_横間隔(wq, wr);
                    // assign_w is how far the children must move to sit under the parent; positive
                    // means to the right. For example, parent at 120 and center 100 give 20, which
                    // needs INT[1] of at least 20 for a single shift.
                    assign_w = wr.親.p_center.X - center;
                    if ((assign_w > 0 && wq.INT[1] >= assign_w) ||
                        (assign_w < 0 && wq.INT[0] >= -assign_w))
                    {// 一括移動
                        set_範囲移動(wr, assign_w);
                    }
                    else
                    {
                        // 足りな部分を移動NOで移動し、残り足りな部分を範囲移動
                        
                        if (assign_w > 0 && wq.INT[1] > 0)
                        {// 右移動の場合
                            // With only part of the room available, the range moves as far as its
                            // room allows and the pass restarts, so the next round sees a smaller
                            // assign_w.
                            set_範囲移動(wr, wq.INT[1]);
                            goto LOOP_1_JUMP;
                        }
                        else if (assign_w < 0 && wq.INT[0] > 0)
                        {// 左移動の場合
                            set_範囲移動(wr, -wq.INT[0]);
                            goto LOOP_1_JUMP;
                        }
                        else
                        {
                            // 移動アイランド
                            if (wr.親.kind != 2 && wr.親.al_left.Count == 0 &&
                                wr.親.al_right.Count == 0 && wr.親.al_top.Count == 0)
                            {
                                // When the range cannot move at all, the parent moves to center
                                // instead, but only if it is not a T unit and has no left, right
                                // or top links.
                                wr.親.p_center.X -= assign_w;
                            }
                        }
                    }
                }
                else
                {
                    // First pass over several ranges: it handles T-unit ranges that lie between
                    // two neighbours and skips any whose neighbours both have parents. Gaps are
                    // read for the T range and for both neighbours.
                    for (i = 0; i < al_range.Count; i++)
                    {
                        wr = (DRAW_範囲)al_range[i];
                        if (wr.基.kind != 2) continue;
                        next_wr = (DRAW_範囲)al_range[i + 1];
                        DRAW_範囲 prior_wr = (DRAW_範囲)al_range[i - 1];
                        if (next_wr.親 != null && prior_wr.親 != null) continue;
                        wq1 = new QUEUE();
                        wq1.INT[1] = int.MaxValue; wq1.INT[0] = int.MaxValue;
                        GET_横間隔(wq1, wr);

                        wq2 = new QUEUE();
                        wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                        GET_横間隔(wq2, prior_wr);

                        wq3 = new QUEUE();
                        wq3.INT[1] = int.MaxValue; wq3.INT[0] = int.MaxValue;
                        GET_横間隔(wq3, next_wr);

                        // A T range counts as tight when its rectangle is exactly twice
                        // i_Unit_T_WidthH wide or it has no room on either side. In that case the
                        // neighbours are pulled against it and merged with it.
                        if (wr.基.rect_area.Width == l.i_Unit_T_WidthH * 2 ||
                            (wq1.INT[0] == 0 && wq1.INT[1] == 0))
                        {
                            // Used when the next range has a parent or the previous one has none.
                            // The previous range is pushed right and the next one pulled left by
                            // their full room, with both gaps re-read after each shift, and then
                            // the T range is merged with next_wr.
                            if (next_wr.親 != null || prior_wr.親 == null)
                            {
                                if (wq2.INT[1] > 0)
                                {
                                    set_範囲移動(prior_wr, wq2.INT[1]);
                                    set_横間隔修正(levelu);
                                    wq2 = new QUEUE();
                                    wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                                    GET_横間隔(wq2, prior_wr);
                                    wq3 = new QUEUE();
                                    wq3.INT[1] = int.MaxValue; wq3.INT[0] = int.MaxValue;
                                    GET_横間隔(wq3, next_wr);
                                }
                                if (wq3.INT[0] > 0)
                                {
                                    set_範囲移動(next_wr, -wq3.INT[0]);
                                    set_横間隔修正(levelu);
                                    wq2 = new QUEUE();
                                    wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                                    GET_横間隔(wq2, prior_wr);
                                    wq3 = new QUEUE();
                                    wq3.INT[1] = int.MaxValue; wq3.INT[0] = int.MaxValue;
                                    GET_横間隔(wq3, next_wr);
                                }
                                set_島統合(next_wr, wr);
                            
                                set_横間隔修正(levelu);
                                if (prior_wr.親 != null)
                                {
                                    // prior_wr has a parent, so it stays a range of its own and
                                    // only the T range's slot goes.
                                    al_range.RemoveAt(i);
                                    goto LOOP_1_JUMP;
                                }
                                else // prior_wr == null
                                {
                                    // prior_wr has no parent, so it is pushed right by any room it
                                    // has left and merged into next_wr as well.
                                    if (wq2.INT[1] > 0)
                                    {
                                        set_範囲移動(prior_wr, wq2.INT[1]);
                                    }
                                    set_島統合(next_wr, prior_wr);
                                    set_横間隔修正(levelu);
                                    al_range.RemoveAt(i);
                                    // Index i is removed before i - 1 so the lower index still
                                    // points at the right entry.
                                    al_range.RemoveAt(i - 1);
                                    goto LOOP_1_JUMP;
                                }
                            }
                            else
                            {
                                // Here next_wr has no parent and prior_wr has one. The T range and
                                // then next_wr are merged with prior_wr, with next_wr first pulled
                                // left by its room; the higher slot is removed first.
                                set_島統合(prior_wr, wr);
                                if (wq3.INT[0] > 0)
                                {
                                    set_範囲移動(next_wr, -wq3.INT[0]);
                                }
                                set_島統合(prior_wr, next_wr);
                                set_横間隔修正(levelu);
                                al_range.RemoveAt(i + 1);
                                al_range.RemoveAt(i);
                                goto LOOP_1_JUMP;
                            }
                        }
                        else
                        {
                            if (next_wr.親 != null || prior_wr.親 == null)
                            {
                                // T range with room: a next range whose base has no 養親数 is first
                                // pulled left by all of its left room, and the pass restarts.
                                if (next_wr.基.i_養親数==0 && wq3.INT[0] > 0)
                                {
                                    set_範囲移動(next_wr, -wq3.INT[0]);
                                    set_横間隔修正(levelu);
                                    goto LOOP_1_JUMP;
                                }
                                else if (wq2.INT[1] == 0 || wq1.INT[0] == 0)
                                {
                                    // When either the previous range or the T range is blocked on
                                    // the facing side, the T range first uses up its right room;
                                    // once that is 0, it is merged with next_wr.
                                    if (wq1.INT[1] > 0)
                                    {
                                        set_範囲移動(wr, wq1.INT[1]);
                                        set_横間隔修正(levelu);
                                        goto LOOP_1_JUMP;
                                    }
                                    set_島統合(next_wr, wr);
                                    set_横間隔修正(levelu);
                                    if (prior_wr.親 != null)
                                    {
                                        al_range.RemoveAt(i);
                                        goto LOOP_1_JUMP;
                                    }
                                    else // prior_wr == null
                                    {
                                        if (wq2.INT[1] > 0)
                                        {
                                            set_範囲移動(prior_wr, wq2.INT[1]);
                                        }
                                        set_島統合(next_wr, prior_wr);
                                        set_横間隔修正(levelu);
                                        al_range.RemoveAt(i);
                                        al_range.RemoveAt(i - 1);
                                        goto LOOP_1_JUMP;
                                    }
                                }
                                else
                                {
                                    // Otherwise prior_wr is pushed right by the smaller of the T
                                    // range's left room and its own right room. For example, T
                                    // left room 8 and prior right room 5 move prior_wr right by 5.
                                    if (wq1.INT[0] > wq2.INT[1])
                                        j = wq2.INT[1];
                                    else
                                        j = wq1.INT[0];
                                    set_範囲移動(prior_wr, j);

                                    set_島統合(next_wr, wr);
                                    set_横間隔修正(levelu);
                                    if (prior_wr.親 != null)
                                    {
                                        al_range.RemoveAt(i);
                                        goto LOOP_1_JUMP;
                                    }
                                    else // prior_wr == null
                                    {
                                        set_島統合(next_wr, prior_wr);
                                        set_横間隔修正(levelu);
                                        al_range.RemoveAt(i);
                                        al_range.RemoveAt(i - 1);
                                        goto LOOP_1_JUMP;
                                    }
                                }
                            }
                            else
                            {
                                // next_wr has no parent and prior_wr has one. If the T range
                                // cannot move right or next_wr cannot move left, this T range is
                                // left for now.
                                if (wq3.INT[0] == 0 || wq1.INT[1] == 0)
                                    continue;
                                else
                                {
                                    // next_wr is pulled left by the smaller of the two rooms. For
                                    // example, T right room 4 and next left room 9 give 4; then
                                    // the T range and next_wr both join prior_wr.
                                    if (wq1.INT[1] > wq3.INT[0])
                                        j = wq3.INT[0];
                                    else
                                        j = wq1.INT[1];
                                    set_範囲移動(next_wr, -j);

                                    set_島統合(prior_wr, wr);
                                    set_島統合(prior_wr, next_wr);
                                    set_横間隔修正(levelu);
                                    al_range.RemoveAt(i + 1);
                                    al_range.RemoveAt(i);
                                    goto LOOP_1_JUMP;
                                }
                            }
                        }
                    }

                    // 整形SLOOP
                    for (i = 0; i < al_range.Count; i++)
                    {
                        // Second pass: each unsettled range with a parent is centred under that
                        // parent. 整形 marks a range already centred so later passes leave it alone.
                        wr = (DRAW_範囲)al_range[i];
                        if (wr.整形) continue;
                        if (wr.親 == null) continue;

                        DRAW_子領域設定(wr.親, ref wu1, ref wu2);
                        center = (wu1.p_center.X + wu2.p_center.X) / 2;
                        // j walks forward over the following ranges whose base lies within the
                        // parent's child span and stops at a range with another parent, so j - i
                        // counts the extra ranges sharing this parent.
                        j = i;
                        while (j < al_range.Count - 1)
                        {
                            next_wr = (DRAW_範囲)al_range[j + 1];
                            if (next_wr.基.p_center.X > wu2.p_center.X) break;
                            // A parentless range inside the span is merged into the range just
                            // before it when it has no left room, and pulled left by its room
                            // otherwise. Either way the pass restarts.
                            if (next_wr.親 == null)
                            {
                                wq2 = new QUEUE();
                                wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                                GET_横間隔(wq2, next_wr);
                                if (wq2.INT[0] == 0)
                                {
                                    DRAW_範囲 me_wr = (DRAW_範囲)al_range[j];
                                    set_島統合(me_wr, next_wr);
                                    al_range.RemoveAt(j + 1);
                                    goto LOOP_1_JUMP;
                                }
                                else
                                    set_範囲移動(next_wr, -wq2.INT[0]);
                                goto LOOP_1_JUMP;
                            }
                            else if (next_wr.親.no != wr.親.no) break;
                            j++;
                            if (j >= al_range.Count - 1) break;
                        }
                        if (j == i)
                        {
                            // One range for this parent: a parent within 1 of center marks the
                            // range settled; otherwise the range or the parent has to move.
                            if (wr.親.p_center.X <= center + 1 && wr.親.p_center.X >= center - 1)
                                wr.整形 = true;
                            else
                            {//移動SLOOP
                                QUEUE wq = new QUEUE();
                                wq.INT[1] = int.MaxValue; wq.INT[0] = int.MaxValue;
                                GET_横間隔(wq, wr);
                                // w is signed. A positive w needs right room INT[1], a negative
                                // one needs left room INT[0], and in both cases the range moves by
                                // w itself.
                                w = wr.親.p_center.X - center;
                                if (w > 0 && wq.INT[1] >= w)
                                {// 一括移動
                                    set_範囲移動(wr, w);
                                    set_横間隔修正(levelu);
                                }
                                else if (w < 0 && wq.INT[0] >= -w)
                                {// 一括移動
                                    set_範囲移動(wr, w);
                                    set_横間隔修正(levelu);
                                }
                                else
                                {// 移動NO配置
                                    // Without enough room the parent moves instead. The parent
                                    // number and the negated w are passed to 再NO除外 with
                                    // al_再no配置除外, and this range is skipped when that returns
                                    // true. Otherwise the unit on the parent's right gets b_lock9,
                                    // set_固定島NO runs on the range, the parent is shifted left by
                                    // w, and the whole layout restarts from ReDraw.
                                    if (w > 0)
                                    {
                                        qq = new QUEUE();
                                        qq.INT[0] = wr.親.no; qq.INT[1] = -w;
                                        if (再NO除外(qq, al_再no配置除外))
                                            continue;
                                        zsides = DRAW_UNIT_GET_SIDES(wr.親);
                                        if (zsides.right != null) zsides.right.b_lock9 = true;
                                        set_固定島NO(wr);
                                        DRAW_UNIT_SHIFT_LEFT(wr.親, w);
                                        goto ReDraw;
                                    }
                                    else
                                    {
                                        // Mirror for a negative w: the unit on the parent's left
                                        // gets b_lock9 and the parent is shifted right by -w.
                                        qq = new QUEUE();
                                        qq.INT[0] = wr.親.no; qq.INT[1] = -w;
                                        if (再NO除外(qq, al_再no配置除外))
                                            continue;
                                        zsides = DRAW_UNIT_GET_SIDES(wr.親);
                                        if (zsides.left != null) zsides.left.b_lock9 = true;
                                        set_固定島NO(wr);
                                        DRAW_UNIT_SHIFT_RIGHT(wr.親, -w);
                                        goto ReDraw;
                                    }
                                }
                            }
                        }
                        else if (j == i + 1)
                        {
                            // Exactly two ranges share the parent.
                            next_wr = (DRAW_範囲)al_range[i + 1];
                            wq1 = new QUEUE();
                            wq1.INT[1] = int.MaxValue; wq1.INT[0] = int.MaxValue;
                            GET_横間隔(wq1, wr);
                            wq2 = new QUEUE();
                            wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                            GET_横間隔(wq2, next_wr);
                            // When the two ranges touch, wr is merged with next_wr and its slot i
                            // is removed, so next_wr now sits at index i.
                            if (wq1.INT[1] == 0 && wq2.INT[0] == 0)
                            {// 次のwrは次に中央に配置させる
                                set_島統合(next_wr, wr);
                                al_range.RemoveAt(i);
                                set_横間隔修正(levelu);
                                wq2 = new QUEUE();
                                wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                                GET_横間隔(wq2, next_wr);
                                // With the merged range already within 1 of center, it is marked
                                // settled.
                                if (next_wr.親.p_center.X <= center + 1 && next_wr.親.p_center.X >= center - 1)
                                {
                                    next_wr.整形 = true;
                                    goto LOOP_1_JUMP;
                                }
                                else
                                {// 次のwrとの間隔を取りながら移動
                                    // Parent right of center: next_wr moves right by the full
                                    // offset if its right room covers it and is then marked
                                    // settled; otherwise it moves by whatever room it has. With no
                                    // room at all, the parent is moved left and the layout
                                    // restarts.
                                    if (next_wr.親.p_center.X > center)
                                    {
                                        if (wq2.INT[1] >= next_wr.親.p_center.X - center)
                                        {
                                            set_範囲移動(next_wr, next_wr.親.p_center.X - center);
                                            set_横間隔修正(levelu);
                                            next_wr.整形 = true;
                                            // b_LOOP chooses between recomputing gaps and carrying
                                            // on with the for loop, and restarting the pass at
                                            // LOOP_1_JUMP. The same choice recurs below.
                                            if (l.b_LOOP)
                                            {
                                                {
                                                    set_横間隔修正(levelu);
                                                    continue;
                                                }
                                            }
                                            else
                                                goto LOOP_1_JUMP;
                                        }
                                        else if (wq2.INT[1] > 0)
                                        {
                                            set_範囲移動(next_wr, wq2.INT[1]);
                                            set_横間隔修正(levelu);
                                            if (l.b_LOOP)
                                            {
                                                {
                                                    set_横間隔修正(levelu);
                                                    continue;
                                                }
                                            }
                                            else
                                                goto LOOP_1_JUMP;
                                        }
                                        else
                                        {// 親Noを中央へ移動
                                            qq = new QUEUE();
                                            qq.INT[0] = next_wr.親.no; qq.INT[1] = next_wr.親.p_center.X - center;
                                            if (再NO除外(qq, al_再no配置除外))
                                                continue;
                                            zsides = DRAW_UNIT_GET_SIDES(next_wr.親);
                                            if (zsides.right != null) zsides.right.b_lock9 = true;
                                            set_固定島NO(next_wr);
                                            DRAW_UNIT_SHIFT_LEFT(next_wr.親, next_wr.親.p_center.X - center);
                                            set_横間隔修正(levelu);
                                            goto ReDraw;
                                        }
                                    }
                                    else
                                    {
                                        // Parent left of center: the offset parent X minus center
                                        // is negative here, so the shift below moves next_wr left.
                                        if (wq2.INT[0] >= center - next_wr.親.p_center.X)
                                        {
                                            set_範囲移動(next_wr, next_wr.親.p_center.X - center);
                                            set_横間隔修正(levelu);
                                            next_wr.整形 = true;
                                            if (l.b_LOOP)
                                            {
                                                {
                                                    set_横間隔修正(levelu);
                                                    continue;
                                                }
                                            }
                                            else
                                                goto LOOP_1_JUMP;
                                        }
                                        else if (wq2.INT[0] > 0)
                                        {
                                            set_範囲移動(next_wr, -wq2.INT[0]);
                                            if (l.b_LOOP)
                                            {
                                                {
                                                    set_横間隔修正(levelu);
                                                    continue;
                                                }
                                            }
                                            else
                                                goto LOOP_1_JUMP;
                                        }
                                        else
                                        {// 親Noを中央へ移動
                                            // No left room: the parent moves right by center minus
                                            // its X, guarded by 再NO除外 in the same way.
                                            qq = new QUEUE();
                                            qq.INT[0] = next_wr.親.no; qq.INT[1] = center - next_wr.親.p_center.X;
                                            if (再NO除外(qq, al_再no配置除外))
                                                continue;
                                            zsides = DRAW_UNIT_GET_SIDES(next_wr.親);
                                            if (zsides.left != null) zsides.left.b_lock9 = true;
                                            set_固定島NO(next_wr);
                                            DRAW_UNIT_SHIFT_RIGHT(next_wr.親, center - next_wr.親.p_center.X);
                                            set_横間隔修正(levelu);
                                            goto ReDraw;
                                        }
                                    }
                                }
                            }
                            else // 多い方を優先移動
                            { 
                                // The two ranges do not touch. The gap between them is closed by
                                // moving one range by its full room, chosen in this order: wr
                                // unbounded on the left, next_wr unbounded on the right, wr
                                // blocked on the left, next_wr blocked on the right, then
                                // whichever room is larger. For example, wr right room 12 and
                                // next_wr left room 7 move wr right by 12.
                                if (wq1.INT[0] == int.MaxValue && wq1.INT[1] > 0)
                                {
                                    set_範囲移動(wr, wq1.INT[1]);
                                    if (l.b_LOOP)
                                    {
                                        {
                                            set_横間隔修正(levelu);
                                            continue;
                                        }
                                    }
                                    else
                                        goto LOOP_1_JUMP;
                                }
                                if (wq2.INT[0] > 0 && wq2.INT[1]== int.MaxValue)
                                {
                                    set_範囲移動(next_wr, -wq2.INT[0]);
                                    if (l.b_LOOP)
                                    {
                                        {
                                            set_横間隔修正(levelu);
                                            continue;
                                        }
                                    }
                                    else
                                        goto LOOP_1_JUMP;
                                }
                                if (wq1.INT[0] == 0 && wq2.INT[0] > 0)
                                {
                                    set_範囲移動(next_wr, -wq2.INT[0]);
                                    if (l.b_LOOP)
                                    {
                                        {
                                            set_横間隔修正(levelu);
                                            continue;
                                        }
                                    }
                                    else
                                        goto LOOP_1_JUMP;
                                }
                                if (wq1.INT[1] > 0 && wq2.INT[1] == 0)
                                {
                                    set_範囲移動(wr, wq1.INT[1]);
                                    if (l.b_LOOP)
                                    {
                                        {
                                            set_横間隔修正(levelu);
                                            continue;
                                        }
                                    }
                                    else
                                        goto LOOP_1_JUMP;
                                }
                                if (wq1.INT[1] > wq2.INT[0])
                                {
                                    set_範囲移動(wr, wq1.INT[1]);
                                    if (l.b_LOOP)
                                    {
                                        {
                                            set_横間隔修正(levelu);
                                            continue;
                                        }
                                    }
                                    else
                                        goto LOOP_1_JUMP;
                                }
                                // Fallback when the right room of wr is not larger: next_wr takes
                                // the move.
                                set_範囲移動(next_wr, -wq2.INT[0]);
                                if (l.b_LOOP)
                                {
                                    {
                                        set_横間隔修正(levelu);
                                        continue;
                                    }
                                }
                                else
                                    goto LOOP_1_JUMP;
                            }
                        }
                        else
                        {
                            // Three or more ranges share the parent. Working from the rightmost,
                            // each range's left neighbour is merged into it when it has no right
                            // room, or pushed right by its room otherwise. The pair at i and i + 1
                            // is left to later passes.
                            for (; j > i + 1; j--)
                            {
                                wr = (DRAW_範囲)al_range[j];
                                DRAW_範囲 prior_wr = (DRAW_範囲)al_range[j - 1];
                                wq1 = new QUEUE();
                                wq1.INT[1] = int.MaxValue; wq1.INT[0] = int.MaxValue;
                                GET_横間隔(wq1, wr);
                                wq2 = new QUEUE();
                                wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                                GET_横間隔(wq2, prior_wr);
                                if (wq2.INT[1] == 0)
                                {// 統合
                                    set_島統合(wr, prior_wr);
                                    set_横間隔修正(levelu);
                                    // The neighbour now belongs to wr, so its slot j - 1 is
                                    // dropped.
                                    al_range.RemoveAt(j - 1);
                                    goto LOOP_1_JUMP;
                                }
                                else if (wq2.INT[1] > 0)
                                {
                                    set_範囲移動(prior_wr, wq2.INT[1]);
                                    if (l.b_LOOP)
                                    {
                                        set_横間隔修正(levelu);
                                    }
                                    else
                                        goto LOOP_1_JUMP;
                                }
                            }
                        }
                    }
                }
            // 残りの間隔
            LOOP_2_JUMP:
                set_横間隔修正(levelu);
                // Final pass: closes the gaps left between ranges where at least one side has no
                // parent. A merge restarts only this pass.
                for (i = 0; i < al_range.Count; i++)
                {
                    wr = (DRAW_範囲)al_range[i];
                    wq1 = new QUEUE();
                    wq1.INT[1] = int.MaxValue; wq1.INT[0] = int.MaxValue;
                    GET_横間隔(wq1, wr);
                    if (i == al_range.Count - 1)
                    {
                        // For the last range: a single range or one with a parent stays put, and
                        // so does one already touching on the left.
                        if (al_range.Count == 1) continue;
                        if (wr.親 != null) continue;
                        if (wq1.INT[0] == 0) continue;
                        // A parentless last range slides left by all of its left room.
                        set_範囲移動(wr, -wq1.INT[0]);
                        set_横間隔修正(levelu);
                    }
                    else
                    {
                        next_wr = (DRAW_範囲)al_range[i + 1];
                        // Two neighbouring ranges that both have parents are not touched here.
                        if (wr.親 != null && next_wr.親 != null) continue;

                        wq2 = new QUEUE();
                        wq2.INT[1] = int.MaxValue; wq2.INT[0] = int.MaxValue;
                        GET_横間隔(wq2, next_wr);
                        // wr has no right room. A parentless next_wr is first pulled left if it
                        // still has left room, and otherwise merged into wr; a next_wr with a
                        // parent takes wr into itself instead.
                        if (wq1.INT[1] == 0)
                        {// 間隔調整
                            if (next_wr.親 == null)
                            {
                                if (wq2.INT[0] > 0)
                                {
                                    set_範囲移動(next_wr, -wq2.INT[0]);
                                    if (l.b_LOOP)
                                    {
                                        set_横間隔修正(levelu);
                                        continue;
                                    }
                                    else
                                        goto LOOP_2_JUMP;
                                }
                                set_島統合(wr, next_wr);
                                set_横間隔修正(levelu);
                                al_range.RemoveAt(i + 1);
                                goto LOOP_2_JUMP;
                            }
                            else
                            {
                                set_島統合(next_wr, wr);
                                set_横間隔修正(levelu);
                                al_range.RemoveAt(i);
                                goto LOOP_2_JUMP;
                            }
                        }// wq2->0の場合
                        else
                        {
                            if (wr.親 == null)
                            {
                                // A parentless wr moves right by all its right room, but stays
                                // where it is when its left room is 0.
                                if (wq1.INT[0] == 0) continue;
                                set_範囲移動(wr, wq1.INT[1]);
                                if (l.b_LOOP)
                                {
                                    set_横間隔修正(levelu);
                                    continue;
                                }
                                else
                                    goto LOOP_2_JUMP;
                            }
                            else if(wq2.INT[0] != 0)
                            {// 親区域
                                // A wr with a parent stays, and a parentless next_wr with left
                                // room is pulled left toward it.
                                if (next_wr.親 == null)
                                {
                                    set_範囲移動(next_wr, -wq2.INT[0]);
                                    if (l.b_LOOP)
                                    {
                                        set_横間隔修正(levelu);
                                    }
                                    else goto LOOP_2_JUMP;
                                }
                            }
                        }
                    }
                }
            }

            // Runs only after every level has been processed without a restart.
            l.i_前回データ数 = l.al_data.Count;
        }
        /// <summary>
        /// Returns false as soon as a unit in island 島.INT[0] has its leftmost or rightmost child
        /// in another island. Only T units marked b_child and non-T units with i_養子数 above 0 are
        /// checked, units whose children cannot be found are skipped, and true means every checked
        /// unit passed.
        /// </summary>
        public static bool DRAW_内側寄せチェック(QUEUE 島, int v)
        {
            DRAW_UNIT start = null;
            DRAW_UNIT end = null;
            L l = L.GetInstance();

            foreach (DRAW_UNIT du in l.al_data)
            {
                if (du.i_島 != 島.INT[0]) continue;
                if (du.kind == 2 && du.b_child)
                {
                    DRAW_子領域設定(du, ref start, ref end);
                    // DRAW_子領域設定 sets both ends or neither, so testing both for null is enough
                    // before reading i_島.
                    if (start == null && end == null)
                        continue;
                    if (start.i_島 != 島.INT[0]) return (false);
                    if (end.i_島 != 島.INT[0]) return (false);
                }
                // T units are finished at this point, so they never reach the 養子 check below.
                if (du.kind == 2) continue;
                // 養子の場合
                if (du.i_養子数 > 0)
                {
                    DRAW_子領域設定(du, ref start, ref end);
                    if (start == null && end == null)
                        continue;
                    if (start.i_島 != 島.INT[0]) return (false);
                    if (end.i_島 != 島.INT[0]) return (false);
                }
            }
            return (true) ;
        }
        /// <summary>
        /// Finds xu's children by scanning the line list of the level after the index that
        /// DRAW_UNIT_GET_位置 reports for xu. It keeps the lower units with the smallest and largest
        /// X, and both stay null when xu has no line. On equal X the first one found is kept. That
        /// next level must exist in al_level.
        /// </summary>
        public static void DRAW_子領域設定(DRAW_UNIT xu, ref DRAW_UNIT wu_min, ref DRAW_UNIT wu_max)
        {
            int index = -1, index_left = -1;
            DRAW_UNIT wu;
            L l = L.GetInstance();

            DRAW_UNIT_GET_位置(xu, ref index, ref index_left);
            DRAW_LEVEL levelu = (DRAW_LEVEL)l.al_level[index + 1];
            wu_min = wu_max = null;
            foreach (DRAW_LINE linesu in levelu.al_line)
            {
                if (linesu.upper_no == xu.no)
                {
                    if (wu_min == null)
                    {
                        // The first matching line sets both ends to the same unit, so a single
                        // child gives wu_min equal to wu_max.
                        wu_min = (DRAW_UNIT)l.al_data[linesu.lower_no];
                        wu_max = (DRAW_UNIT)l.al_data[linesu.lower_no];
                    }
                    else
                    {
                        wu = (DRAW_UNIT)l.al_data[linesu.lower_no];
                        if (wu_min.p_center.X > wu.p_center.X)
                            wu_min = (DRAW_UNIT)l.al_data[linesu.lower_no];
                        if (wu_max.p_center.X < wu.p_center.X)
                            wu_max = (DRAW_UNIT)l.al_data[linesu.lower_no];
                    }
                }
            }
        }
        /// <summary>
        /// Moves a T unit's centre so that each half of its rectangle is at least i_Unit_T_WidthH,
        /// without moving the rectangle on screen: whatever the centre gains, X gives back. For
        /// example, with i_Unit_T_WidthH 10, X -4 and centre 100, the centre becomes 106 and X -10,
        /// so the left edge stays at 96.
        /// </summary>
        public static void DRAW_T整形(ref DRAW_UNIT wu)
        {
            L l = L.GetInstance();

            // These asserts, like the Debug.WriteLine calls above, are compiled in because the
            // file defines DEBUG at its top. The width check also means at most one of the two
            // corrections below can apply.
            Debug.Assert(wu.kind == 2, "Tエラー");
            Debug.Assert(wu.rect_area.Width >= l.i_Unit_T_WidthH * 2, "T幅エラー");
            if (-wu.rect_area.X < l.i_Unit_T_WidthH)
            {
                wu.p_center.X += l.i_Unit_T_WidthH + wu.rect_area.X;
                wu.rect_area.X = -l.i_Unit_T_WidthH;
            }
            if (wu.rect_area.Right < l.i_Unit_T_WidthH)
            {
                // Right half too short: the centre moves left and X moves right by the same
                // amount, so the right half becomes exactly i_Unit_T_WidthH.
                wu.p_center.X -= l.i_Unit_T_WidthH - wu.rect_area.Right;
                wu.rect_area.X += l.i_Unit_T_WidthH - wu.rect_area.Right;
            }

        }
        // 未割当文名の生成＆配置
        public static void DRAW_UNIT_DIRECT_N_GET(int level, int cp, Point[] p, ArrayList al)
        {
            // Creates one kind 1 unit for each entry of p on the given level, laid out left to
            // right with i_Unit_Text_Side_Space between them and the whole row centred on cp. In
            // each point, X is the unit's extent left of its centre and Y its extent right of it.
            // The new units are returned through al, which is cleared first, in the order of p.
            int i, sum, w, x, j;
            int k = p.Length;
            DRAW_UNIT cu;
            DRAW_LEVEL levelu;
            L l = L.GetInstance();

            Debug.Assert(k > 0);
            al.Clear();
            levelu = DRAW_LEVEL_GET(level);
            sum = 0;
            foreach (Point wp in p)
                sum += wp.X + wp.Y;
            // トータル名前サイズ計算
            w = sum + l.i_Unit_Text_Side_Space * (k - 1);
            // Example: cp 100, points (10,10) and (20,20), side space 5. sum is 60 and w is 65, so
            // x starts at 68. The first centre is 78, spanning 68 to 88; x then becomes 93, and
            // the second centre is 113, spanning 93 to 133.
            x = cp - w / 2;
            for (i = 0; i < k; i++)
            {
                cu = new DRAW_UNIT();
                cu.p_center.Y = levelu.center;
                cu.p_center.X = x + p[i].X;
                cu.b_移動 = true;
                // The rectangle is relative to the centre: it starts p.X to the left, is p.X + p.Y
                // wide, and is i_Unit_Text_HightH tall on each side of the centre.
                cu.rect_area = new Rectangle(-p[i].X, -l.i_Unit_Text_HightH, p[i].X + p[i].Y, l.i_Unit_Text_HightH * 2);

                if (levelu.al_assign.Count == 0)
                    levelu.al_assign.Add(cu);
                else
                {
                    // Each unit goes into al_assign before the first unit with a greater X, which
                    // keeps the row sorted. A unit with equal X goes after the existing one, and a
                    // unit beyond all others is appended.
                    j = 0;
                    foreach (DRAW_UNIT wu in levelu.al_assign)
                    {
                        if (wu.p_center.X > cu.p_center.X)
                        {
                            levelu.al_assign.Insert(j, cu);
                            break;
                        }
                        j++;
                        if (j == levelu.al_assign.Count)
                        {
                            levelu.al_assign.Add(cu);
                            break;
                        }
                    }
                }

                al.Add(cu);
                // The unit number is taken from the i_al_data counter at the same moment the unit
                // is appended to al_data, because code here finds a unit by using its number as an
                // index into al_data.
                cu.no = l.i_al_data;
                l.i_al_data++;
                l.al_data.Add(cu);
                cu.level = level;
                cu.kind = 1;
                // x advances past this unit's full width plus one side space, to the left edge of
                // the next unit.
                x += p[i].X + p[i].Y + l.i_Unit_Text_Side_Space;
            }
        }
        // Unit名文の左端、右端を探す
        public static DRAW_UNIT DRAW_UNIT_GET_LEFT(DRAW_UNIT cu)
        {
            // Returns the unit just before cu in its level's al_assign, matched by unit number. It
            // returns null when cu is first, and the row's last unit when cu is not in the row.
            DRAW_UNIT wu = new DRAW_UNIT();
            wu = null;

            DRAW_LEVEL wlevel = DRAW_LEVEL_GET(cu.level);
            foreach (DRAW_UNIT wu1 in wlevel.al_assign)
            {
                if (wu1.no == cu.no) return wu;
                wu = wu1;
            }
            return wu;
        }
        /// <summary>
        /// Mirror of DRAW_UNIT_GET_LEFT that scans from the end: it returns the unit just after cu,
        /// null when cu is last, and the row's first unit when cu is absent.
        /// </summary>
        public static DRAW_UNIT DRAW_UNIT_GET_RIGHT(DRAW_UNIT cu)
        {
            int i;
            DRAW_UNIT wu;
            DRAW_UNIT wuw = new DRAW_UNIT();
            L l = L.GetInstance();

            wuw = null;

            DRAW_LEVEL levelu = DRAW_LEVEL_GET(cu.level);
            for (i = levelu.al_assign.Count - 1; i >= 0; i--)
            {
                wu = (DRAW_UNIT)levelu.al_assign[i];
                if (wu.no == cu.no) return wuw;
                wuw = wu;
            }
            return wuw;
        }
    }
}
