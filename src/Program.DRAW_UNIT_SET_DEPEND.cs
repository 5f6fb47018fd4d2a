/*
 * Links repeated appearances of one person in the family-tree layout, collects groups of layout
 * units and shifts units leftward. The two DRAW_UNIT_SET_DEPEND overloads find another HUMAN unit
 * for the same person (matched by human.i_al_pos) and turn the given unit into a DEPEND unit that
 * shares its connector number. DRAW_UNIT_SET_GROUP gathers a unit's group, and chained neighbour
 * groups, into a list of QUEUE records. DRAW_UNIT_SHIFT_LEFT stores pending shifts in each unit's
 * value and locks decided units with b_lock9. It then works through the levels' al_下移動 and al_上移動
 * queues and applies all shifts at once. All methods share the singleton L and its al_data and
 * al_level lists.
 */
using System.Collections;


namespace 家系
{
    public static partial class Program
    {

        /// <summary>
        /// 同一人物の単位が既にあるか
        /// </summary>
        /// <param name="wk"></param>
        /// <returns></returns>
        public static bool DRAW_UNIT_SET_DEPEND_check(KINSHIP wk)
        {
            L l = L.GetInstance();
            // Returns true at the first HUMAN unit whose person has wk's i_al_pos. Units of other
            // kinds and units with no KINSHIP are skipped, and an empty al_data gives false.
            foreach (DRAW_UNIT u2 in l.al_data)
            {
                if (u2.kind != (int)EKIND_UNIT.HUMAN)
                    continue;
                if (u2.k == null)
                    continue;
                if (u2.k.human.i_al_pos == wk.human.i_al_pos)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 同一人物の単位を連結する
        /// </summary>
        /// <param name="u"></param>
        public static void DRAW_UNIT_SET_DEPEND(DRAW_UNIT u)
        {
            int work;
            DRAW_SIDES sides;
            // u.k must be set, because its human.i_al_pos is read for every candidate.
            L l = L.GetInstance();

            // A unit that is already DEPEND is left unchanged, so calling twice neither takes a
            // second connector nor trims the rectangle again.
            if (u.kind == (int)EKIND_UNIT.DEPEND)
                return;
            foreach (DRAW_UNIT u2 in l.al_data)
            {
                if (u2.kind != (int)EKIND_UNIT.HUMAN)
                    continue;
                if (u2.k == null)
                    continue;
                // u itself is excluded by comparing no, so only a different unit for the same
                // person can match.
                if (u2.k.human.i_al_pos == u.k.human.i_al_pos && u2.no != u.no)
                {
                    // Connector 0 means the matched unit has no number yet. A fresh one comes from
                    // the shared counter l.i_connector. Example: counter 4 and u2 unlinked, so u2
                    // and u both get 5; a later duplicate reuses 5.
                    if (u2.connector == 0)
                    {
                        l.i_connector++;
                        u2.connector = l.i_connector;
                    }
                    u.kind = (int)EKIND_UNIT.DEPEND;
                    u.connector = u2.connector;
                    // rect_area is measured from the unit centre, so it is compared with
                    // ±i_Unit_Text_WidthH. Any part wider than that half text width is handed to a
                    // neighbouring SPACE unit.
                    sides = DRAW_UNIT_GET_SIDES(u);
                    // Example: half width 30 and Left -50 give work 20. X becomes -30, Width
                    // shrinks by 20 and the left space widens by 20. Nothing happens when there is
                    // no left neighbour or it is not a SPACE.
                    if (u.rect_area.Left < -l.i_Unit_Text_WidthH && sides.left != null && sides.left.kind == (int)EKIND_UNIT.SPACE)
                    {
                        work = -l.i_Unit_Text_WidthH - u.rect_area.Left;
                        u.rect_area.X += work;
                        u.rect_area.Width -= work;
                        sides.left.rect_area.Width += work;
                    }
                    // Example: Right 70 with half width 30 gives work 40. u's Width drops by 40,
                    // so Right becomes 30. The right space moves its X left by 40 and widens by
                    // 40, so its own right edge stays where it was.
                    if (u.rect_area.Right > l.i_Unit_Text_WidthH && sides.right != null && sides.right.kind == (int)EKIND_UNIT.SPACE)
                    {
                        work = u.rect_area.Right - l.i_Unit_Text_WidthH;
                        u.rect_area.Width -= work;
                        sides.right.rect_area.X -= work;
                        sides.right.rect_area.Width += work;
                    }
                    // Only the first match is used; later units for the same person are not
                    // visited.
                    return;
                }
            }
        }

        /// <summary>
        /// 同一人物の単位を連結する(既存分のみ)
        /// </summary>
        /// <param name="u"></param>
        /// <param name="kizon"></param>
        public static void DRAW_UNIT_SET_DEPEND(DRAW_UNIT u, int kizon)
        {
            // count is the 1-based position of the current al_data entry; only the first kizon
            // entries are candidates.
            int count = 0;
            int work;
            DRAW_SIDES sides;
            L l = L.GetInstance();

            if (u.kind == (int)EKIND_UNIT.DEPEND)
                return;
            foreach (DRAW_UNIT u2 in l.al_data)
            {
                count++;
                // Example: kizon 3 checks entries 0, 1 and 2 and returns on the fourth. A kizon of
                // 0 or less returns at once without linking.
                if (count > kizon)
                    return;
                if (u2.kind != (int)EKIND_UNIT.HUMAN)
                    continue;
                if (u2.k == null)
                    continue;
                if (u2.k.human.i_al_pos == u.k.human.i_al_pos && u2.no != u.no)
                {
                    if (u2.connector == 0)
                    {
                        l.i_connector++;
                        u2.connector = l.i_connector;
                    }
                    // From here on, the link and trim match the one-argument overload; only the
                    // search range differs.
                    u.connector = u2.connector;
                    u.kind = (int)EKIND_UNIT.DEPEND;
                    sides = DRAW_UNIT_GET_SIDES(u);
                    if (u.rect_area.Left < -l.i_Unit_Text_WidthH && sides.left != null && sides.left.kind == (int)EKIND_UNIT.SPACE)
                    {
                        work = -l.i_Unit_Text_WidthH - u.rect_area.Left;
                        u.rect_area.X += work;
                        u.rect_area.Width -= work;
                        sides.left.rect_area.Width += work;
                    }
                    if (u.rect_area.Right > l.i_Unit_Text_WidthH && sides.right != null && sides.right.kind == (int)EKIND_UNIT.SPACE)
                    {
                        work = u.rect_area.Right - l.i_Unit_Text_WidthH;
                        u.rect_area.Width -= work;
                        sides.right.rect_area.X -= work;
                        sides.right.rect_area.Width += work;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 単位のグループを求める
        /// </summary>
        /// <param name="rl"></param>
        /// <param name="u"></param>
        /// <param name="al"></param>
        public static void DRAW_UNIT_SET_GROUP(int rl, DRAW_UNIT u, ArrayList al)
        {
            // al receives one QUEUE per unit: INT[0] is the unit index in al_data, INT[1] is 1 for
            // u's own group or 2 for a neighbour group, INT[2] is the group flag, INT[3] is a link
            // count and INT[4] is the unit kind.
            int i;
            int next = -1;
            ArrayList al_group = new ArrayList();
            DRAW_LEVEL level = DRAW_LEVEL_GET(u.level);
            DRAW_SIDES sides;
            DRAW_UNIT u2 = null;
            DRAW_UNIT u3;
            QUEUE q, q2;
            L l = L.GetInstance();

            // al is cleared first, so entries from an earlier call never mix in.
            al.Clear();
            // al_group ends up holding u's group. INT[1] and INT[2] of each entry are -1 or a unit
            // index that must appear in the next group to the left or right.
            sides = DRAW_UNIT_GET_GROUP_SIDES(u, al_group);
            // If any member has INT[3] == 1, every member gets it, so the whole group reports the
            // flag together.
            foreach (QUEUE qq in al_group)
            {
                if (qq.INT[3] == 1)
                {
                    foreach (QUEUE qq2 in al_group)
                        qq2.INT[3] = 1;
                    break;
                }
            }
            // rl == -1 collects leftward. This branch always ends in a return, so the code after
            // it handles every other rl as the rightward case.
            if (rl == -1)
            {
                // Takes members from the group start up to and including u, in order. For u's own
                // group, INT[3] counts both al_bottom and al_top.
                foreach (QUEUE qq in al_group)
                {
                    u3 = (DRAW_UNIT)l.al_data[qq.INT[0]];
                    q = new QUEUE();
                    q.INT[0] = qq.INT[0];
                    q.INT[1] = 1;
                    q.INT[2] = qq.INT[3];
                    q.INT[3] = u3.al_bottom.Count + u3.al_top.Count;
                    q.INT[4] = u3.kind;
                    al.Add(q);
                    if (qq.INT[0] == u.no)
                        break;
                }
                // Leftward growth stops when there is no neighbour, the neighbour has b_lock set,
                // or IS_定間隔 rejects left_span.
                if (sides.left == null) return;
                if (sides.left.b_lock) return;
                if (!IS_定間隔(sides.left_span)) return;
                // next is the last INT[1] in the group that is not -1; if there is none, there is
                // no link to follow.
                next = -1;
                foreach (QUEUE qq in al_group)
                {
                    if (qq.INT[1] != -1)
                        next = qq.INT[1];
                }
                if (next == -1) return;
                u2 = sides.left;
                while (true)
                {
                    sides = DRAW_UNIT_GET_GROUP_SIDES(u2, al_group);
                    foreach (QUEUE qq in al_group)
                    {
                        if (qq.INT[3] == 1)
                        {
                            foreach (QUEUE qq2 in al_group)
                                qq2.INT[3] = 1;
                            break;
                        }
                    }
                    // The neighbour group must contain the unit named by next. Otherwise the chain
                    // is broken and collection ends without adding that group.
                    for (i = 0; i < al_group.Count; i++)
                    {
                        q2 = (QUEUE)al_group[i];
                        if (q2.INT[0] == next)
                            break;
                        if (i == al_group.Count - 1)
                            return;
                    }
                    // Inserting at index i for i = 0, 1, … places the whole neighbour group in
                    // front of what al already holds, keeping the group's order. Neighbour entries
                    // count only al_bottom.
                    for (i = 0; i < al_group.Count; i++)
                    {
                        q2 = (QUEUE)al_group[i];
                        u3 = (DRAW_UNIT)l.al_data[q2.INT[0]];
                        q = new QUEUE();
                        q.INT[0] = q2.INT[0];
                        q.INT[1] = 2;
                        q.INT[2] = q2.INT[3];
                        q.INT[3] = u3.al_bottom.Count;
                        q.INT[4] = u3.kind;
                        al.Insert(i, q);
                    }
                    // next is recomputed from the group just added, so each pass follows the chain
                    // one group further left.
                    next = -1;
                    foreach (QUEUE qq in al_group)
                    {
                        if (qq.INT[1] != -1)
                            next = qq.INT[1];
                    }
                    if (next == -1) return;
                    if (sides.left == null) return;
                    if (sides.left.b_lock) return;
                    if (!IS_定間隔(sides.left_span)) return;
                    u2 = sides.left;
                }
            }
            // Walking al_group from its end and inserting each entry at index 0 leaves u through
            // the last member in their original order. Example: group [a, u, b] inserts b, then u,
            // giving [u, b].
            for (i = al_group.Count - 1; i >= 0; i--)
            {
                q2 = (QUEUE)al_group[i];
                u3 = (DRAW_UNIT)l.al_data[q2.INT[0]];
                q = new QUEUE();
                q.INT[0] = q2.INT[0];
                q.INT[1] = 1;
                q.INT[2] = q2.INT[3];
                q.INT[3] = u3.al_bottom.Count + u3.al_top.Count;
                q.INT[4] = u3.kind;
                al.Insert(0, q);
                if (q2.INT[0] == u.no)
                    break;
            }
            // Rightward growth mirrors the left side. It uses sides.right, right_span and INT[2]
            // as the link, and appends neighbour groups at the end, so al runs left to right.
            if (sides.right == null) return;
            if (sides.right.b_lock) return;
            if (!IS_定間隔(sides.right_span)) return;
            next = -1;
            foreach (QUEUE qq in al_group)
            {
                if (qq.INT[2] != -1)
                    next = qq.INT[2];
            }
            if (next == -1) return;
            u2 = sides.right;
            while (true)
            {
                sides = DRAW_UNIT_GET_GROUP_SIDES(u2, al_group);
                foreach (QUEUE qq in al_group)
                {
                    if (qq.INT[3] == 1)
                    {
                        foreach (QUEUE qq2 in al_group)
                            qq2.INT[3] = 1;
                        break;
                    }
                }
                for (i = 0; i < al_group.Count; i++)
                {
                    q2 = (QUEUE)al_group[i];
                    if (q2.INT[0] == next)
                        break;
                    if (i == al_group.Count - 1)
                        return;
                }
                for (i = 0; i < al_group.Count; i++)
                {
                    q2 = (QUEUE)al_group[i];
                    u3 = (DRAW_UNIT)l.al_data[q2.INT[0]];
                    q = new QUEUE();
                    q.INT[0] = q2.INT[0];
                    q.INT[1] = 2;
                    q.INT[2] = q2.INT[3];
                    q.INT[3] = u3.al_bottom.Count;
                    q.INT[4] = u3.kind;
                    al.Add(q);
                }
                next = -1;
                foreach (QUEUE qq in al_group)
                {
                    if (qq.INT[2] != -1)
                        next = qq.INT[2];
                }
                if (next == -1) return;
                if (sides.right == null) return;
                if (sides.right.b_lock) return;
                if (!IS_定間隔(sides.right_span)) return;
                u2 = sides.right;
            }
        }

        /// <summary>
        /// 単位を移動する(左へ)
        /// </summary>
        /// <param name="u"></param>
        /// <param name="value"></param>
        public static void DRAW_UNIT_SHIFT_LEFT(DRAW_UNIT u, int value)
        {
            // value is a pending leftward shift. Units keep it in their value field, and it is
            // applied to p_center.X only in the final loop, so every overlap test below subtracts
            // value to check the future position.
            int work;

            int i位置1 = -1;
            int i位置2 = -1;
            ArrayList al = new ArrayList();
            L l = L.GetInstance();

            // b_lock9 marks units whose move is already decided within one call. Every unit is
            // unlocked at the end, so u must start unlocked.
            System.Diagnostics.Debug.Assert(u.b_lock9 == false, "移動基固定");

            DRAW_LEVEL level;
            DRAW_LEVEL level2;
            DRAW_LEVEL level3;
            if (u.kind == (int)EKIND_UNIT.SPACE)
                System.Diagnostics.Debug.WriteLine("　　　　　左移動 no =" + u.no + " 値=" + value + " L=" + u.level);
            else
                System.Diagnostics.Debug.WriteLine("　　　　　左移動 no =" + u.no + " " + u.k.human.p.name + " 値=" + value + " L=" + u.level);

            // i位置1 is u's index in al_level and i位置2 its index in that level's al_assign.
            DRAW_UNIT_GET_位置(u, ref i位置1, ref i位置2);
            level = (DRAW_LEVEL)l.al_level[i位置1];
            if (i位置1 >= 2)
                level2 = (DRAW_LEVEL)l.al_level[i位置1 - 2];
            else
                level2 = null;
            if (i位置1 < l.al_level.Count - 2)
                level3 = (DRAW_LEVEL)l.al_level[i位置1 + 2];
            else
                level3 = null;

            DRAW_UNIT u2, u3, u4;

            // A SPACE absorbs the shift by walking right through space/unit pairs at i and i+1.
            // Where a unit cannot move, a space is widened instead of moving what lies beyond it.
            if (u.kind == (int)EKIND_UNIT.SPACE)
            {
                for (int i = i位置2; ; i += 2)
                {
                    u2 = (DRAW_UNIT)level.al_assign[i];
                    // A locked space ends the walk. If it is not u, it is stretched leftward (X -=
                    // value, Width += value), so its right edge stays put.
                    if (u2.b_lock9)
                    {					//スペースの右の移動基が固定されてたら
                        if (i > i位置2)
                        {	//2個め以降のスペース
                            u2.rect_area.X -= value;
                            u2.rect_area.Width += value;
                            u2.b_移動 = true;
                            u2.b_lock9 = true;
                        }
                        break;
                    }
                    u3 = (DRAW_UNIT)level.al_assign[i + 1];

                    // When the unit after the space is locked or has right or adopted children,
                    // the space widens on its right. u's centre still moves by value below, so its
                    // right edge ends where it was. Example: value 10 and Width 40 give Width 50
                    // with the centre 10 further left.
                    if (u3.b_lock9 || (u3.i_右子数 > 0 || u3.i_養子数 > 0))
                    {
                        u2.rect_area.Width += value;
                        u2.b_移動 = true;
                        u2.b_lock9 = true;
                        u3.b_lock9 = true;
                        if (i != i位置2)
                            al.Add(u2);
                        break;
                    }
                    // A unit with 親 set or a nonzero i_養親数 passes the shift on through 移動_親連動
                    // before it is collected.
                    if (u3.親 == true || u3.i_養親数 > 0)
                        移動_親連動(-1, u3, value);
                    al.Add(u2);
                    al.Add(u3);
                    // The chain continues only while the unit has 右連れ合い set.
                    if (!u3.右連れ合い)
                        break;
                }
                foreach (DRAW_UNIT uu in al)
                {
                    uu.value = value;
                    uu.b_移動 = true;
                    uu.b_lock9 = true;
                }
            }
            else {

                // For a human unit, the 右連れ合い chain to its right moves with it pair by pair: the
                // gap at i+1, then the next unit at i+2.
                if (u.右連れ合い == true)
                {
                    for (int i = i位置2; ; i += 2)
                    {
                        u2 = (DRAW_UNIT)level.al_assign[i + 1];
                        if (u2.b_lock9)
                        {					//スペースの右の移動基が固定されてたら
                            u2.rect_area.X -= value;
                            u2.rect_area.Width += value;
                            u2.b_移動 = true;
                            break;
                        }
                        u3 = (DRAW_UNIT)level.al_assign[i + 2];
                        if (u3.b_lock9)
                            break;

                        // A next unit with children, 親 or adoptive links stays where it is. The
                        // gap before it is stretched leftward instead, so only the near side
                        // moves.
                        if (u3.i_左子数 > 0 || u3.i_右子数 > 0 || u3.親 == true || u3.i_養親数 > 0 || u3.i_養子数 > 0)
                        {
                            u2.rect_area.X -= value;
                            u2.rect_area.Width += value;
                            u2.b_移動 = true;
                            u2.b_lock9 = true;
                            break;
                        }
                        al.Add(u2);
                        al.Add(u3);
                        if (!u3.右連れ合い)
                            break;
                    }
                    foreach (DRAW_UNIT uu in al)
                    {
                        uu.value = value;
                        uu.b_移動 = true;
                        uu.b_lock9 = true;
                    }
                }
            
            }
            //-----------------行の移動先固定
            for (int i = level.al_assign.Count - 1; i > i位置2; i--)
            {
                // Locks every unit to the right of u in the row so that no later step moves them.
                // Units collected above already carry their value.
                u2 = (DRAW_UNIT)level.al_assign[i];
                u2.b_lock9 = true;
            }
            //----------------単位移動
            for (int i = i位置2; i >= 0; i--)
            {
                // Moves u and then its left neighbours by value, passing the shift to parents,
                // adoptive links and left children; right children are not passed here.
                u2 = (DRAW_UNIT)level.al_assign[i];
                u2.value = value;
                u2.b_移動 = true;
                u2.b_lock9 = true;
                if (u2.親 || u2.i_養親数 > 0)
                    移動_親連動(-1, u2, value);
                if (u2.i_養子数 > 0)
                    移動_養子連動(u2, value);
                if (u2.i_左子数 > 0)
                    移動_子連動(-1, u2, value);

                if (i == 0)
                    break;
                // A unit with 左連れ合い set always drags its left neighbour along without the overlap
                // test.
                if (u2.左連れ合い) continue;
                u3 = (DRAW_UNIT)level.al_assign[i - 1];
                if (u3.b_lock9) break;
                // The push stops once the left neighbour, plus side spacing, no longer reaches
                // u2's new left edge. Example: neighbour centre 100, Right 20 and spacing 10 give
                // 130; u2 centre 150, value 15 and Left -20 give 115; 130 > 115, so the neighbour
                // is pushed too.
                if (!(u3.p_center.X + u3.rect_area.Right + l.i_Unit_Text_Side_Space > u2.p_center.X - u2.value + u2.rect_area.Left))
                    break;
            }
            // Handles one queued entry per pass: INT[1] is the unit index and INT[2] the amount.
            // al_下移動 lists are scanned from level 0 upward and are served before any al_上移動 list.
            // The loop repeats until a pass finds both kinds empty.
            while (true)
            {
                bool b_再処理 = false;
                for (int i = 0; i < l.al_level.Count; i++)
                {
                    level = (DRAW_LEVEL)l.al_level[i];
                    if (level.al_下移動.Count == 0) continue;
                    b_再処理 = true;
                    QUEUE q;
                    // Takes the most recently added entry of the first non-empty level.
                    q = (QUEUE)level.al_下移動[level.al_下移動.Count - 1];
                    level.al_下移動.RemoveAt(level.al_下移動.Count - 1);

                    u2 = (DRAW_UNIT)l.al_data[q.INT[1]];
                    DRAW_UNIT_GET_位置(u2, ref i位置1, ref i位置2);
                    set_左移動先固定(level, i位置2, q.INT[2]);

                    // An already locked unit just drops its entry. b_再処理 is still true, so the
                    // while loop continues with the next entry.
                    if (u2.b_lock9)
                        break;	//固定済
                    //--------------------------------------------------------------------------------------

                    work = 0;
                    // Collects the units between u2 and the nearest moving unit to its right.
                    // Scanning from the row's right end, once a unit with a nonzero value is seen,
                    // each later unit with value 0 is taken. Example: values 0, 0, 7, 0 at indexes
                    // 4..7, with u2 at 3, collect units 5 and 4.
                    al.Clear();
                    for (int k = (int)level.al_assign.Count - 1; k > i位置2; k--)
                    {
                        u3 = (DRAW_UNIT)level.al_assign[k];
                        if (u3.value != 0)
                            work = 1;
                        if (u3.value == 0 && work == 1)
                            al.Add(u3);
                    }
                    if (al.Count > 0)
                    {
                        // These units fill the gap up to the moving block. They take the queued
                        // amount and pass it on in every direction, right children included.
                        foreach (DRAW_UNIT uu in al)
                        {
                            uu.value = q.INT[2];
                            uu.b_移動 = true;
                            uu.b_lock9 = true;
                            if (uu.親 || uu.i_養親数 > 0)
                                移動_親連動(-1, uu, q.INT[2]);
                            if (uu.i_養子数 > 0)
                                移動_養子連動(uu, q.INT[2]);
                            if (uu.i_左子数 > 0)
                                移動_子連動(-1, uu, q.INT[2]);
                            if (uu.i_右子数 > 0)
                                移動_子連動(1, uu, q.INT[2]);
                        }
                    }
                    else
                    {
                        // With no gap to fill, u2's 右連れ合い chain is handled as at the start. The
                        // difference is that a locked gap is stretched only while it is not moving
                        // and still touches the unit before it.
                        if (u2.右連れ合い == true)
                        {
                            for (int k = i位置2; ; k += 2)
                            {
                                u3 = (DRAW_UNIT)level.al_assign[k + 1];
                                if (u3.b_lock9)
                                {
                                    u4 = (DRAW_UNIT)level.al_assign[k];
                                    if (u3.value == 0 && u4.p_center.X + u4.rect_area.Right == u3.p_center.X + u3.rect_area.Left)
                                    {
                                        u3.rect_area.X -= q.INT[2];
                                        u3.rect_area.Width += q.INT[2];
                                    }
                                    break;
                                }
                                u4 = (DRAW_UNIT)level.al_assign[k + 2];
                                // A locked next unit that already moves ends the chain without
                                // touching the gap.
                                if(u4.b_lock9 && u4.value != 0)
                                {
                                    break;
                                }
                                // A next unit that is locked or has parent links stays. u2 moves
                                // and the gap stretches leftward; the stretch is recorded in i_伸_X
                                // and i_伸_Width so the final loop can revert it if the gap also
                                // gets a value.
                                if (u4.b_lock9 || u4.i_養親数 > 0 || u4.親)
                                {	//固定済!? 

                                    u2.value = q.INT[2];
                                    u2.b_移動 = true;
                                    u2.b_lock9 = true;
                                    u3.rect_area.X -= q.INT[2];
                                    u3.i_伸_X = -q.INT[2];
                                    u3.rect_area.Width += q.INT[2];
                                    u3.i_伸_Width = q.INT[2];
                                    u3.b_移動 = true;
                                    u3.b_lock9 = true;
                                    u4.b_移動 = true;
                                    u4.b_lock9 = true;
                                    break;
                                }
                                al.Add(u3);
                                al.Add(u4);
                                if (!u4.右連れ合い)
                                    break;
                            }
                            foreach (DRAW_UNIT uuu in al)
                            {
                                uuu.value = q.INT[2];
                                uuu.b_移動 = true;
                                uuu.b_lock9 = true;
                            }
                        }
                    }
                    // Pushes u2 and its left neighbours by the queued amount. Unlike the first
                    // push, this one also passes the shift to right children, and 左連れ合い gets no
                    // exemption from the overlap test.
                    work = q.INT[2];
                    for (int k = i位置2; k >= 0; k--)
                    {
                        u3 = (DRAW_UNIT)level.al_assign[k];
                        u3.value = work;
                        u3.b_移動 = true;
                        u3.b_lock9 = true;
                        if (u3.親 || u3.i_養親数 > 0)
                            移動_親連動(-1, u3, work);
                        if (u3.i_養子数 > 0)
                            移動_養子連動(u3, work);
                        if (u3.i_左子数 > 0)
                            移動_子連動(-1, u3, work);
                        if (u3.i_右子数 > 0)
                            移動_子連動(1, u3, work);

                        if (k == 0)
                            break;
                        u4 = (DRAW_UNIT)level.al_assign[k - 1];
                        if (u4.b_lock9 == true)
                            break;
                        if (!(u4.p_center.X + u4.rect_area.Right + l.i_Unit_Text_Side_Space > u3.p_center.X - work + u3.rect_area.Left))
                        {
                            // When the neighbour is clear, it is locked as a boundary only if this
                            // level has no queued down moves left.
                            if (level.al_下移動.Count > 0) break;
                            u4.b_lock9 = true;
                            break;
                        }
                        bool b_found = false;
                        // A neighbour with its own queued entry gets this amount written into it,
                        // and the push stops; that entry continues the move on a later pass.
                        foreach (QUEUE qq in level.al_下移動)
                        {
                            if (qq.INT[1] == u4.no)
                            {
                                qq.INT[2] = work;
                                b_found = true;
                                break;
                            }
                        }
                        if (b_found)
                            break;
                    }
                    // Only one entry is handled per pass of the while loop.
                    break;
                }
                if (b_再処理)
                    continue;
                // Upward queues are scanned from the last level down, and only when no level has
                // an al_下移動 entry left.
                for (int i = l.al_level.Count - 1; i >= 0; i--)
                {
                    level = (DRAW_LEVEL)l.al_level[i];
                    if (level.al_上移動.Count == 0) continue;
                    b_再処理 = true;
                    QUEUE q;
                    q = (QUEUE)level.al_上移動[level.al_上移動.Count - 1];
                    level.al_上移動.RemoveAt(level.al_上移動.Count - 1);

                    u2 = (DRAW_UNIT)l.al_data[q.INT[1]];
                    DRAW_UNIT_GET_位置(u2, ref i位置1, ref i位置2);
                    // A SPACE taken from al_上移動 is settled in this block, which ends the pass with
                    // its own break.
                    if (u2.kind == (int)EKIND_UNIT.SPACE)
                    {
                        work = 0;
                        al.Clear();
                        for (int k = (int)level.al_assign.Count - 1; k > i位置2; k--)
                        {
                            u3 = (DRAW_UNIT)level.al_assign[k];
                            if (u3.value != 0)
                                work = 1;
                            if (u3.value == 0 && work == 1)
                                al.Add(u3);

                        }
                        if (al.Count > 0)
                        {
                            // The space itself joins the gap-filling units.
                            al.Add(u2);
                            foreach (DRAW_UNIT uu in al)
                            {
                                uu.value = q.INT[2];
                                uu.b_移動 = true;
                                uu.b_lock9 = true;
                                if (uu.親 || uu.i_養親数 > 0)
                                    移動_親連動(-1, uu, q.INT[2]);
                                if (uu.i_養子数 > 0)
                                    移動_養子連動(uu, q.INT[2]);
                                if (uu.i_左子数 > 0)
                                    移動_子連動(-1, uu, q.INT[2]);
                                if (uu.i_右子数 > 0)
                                    移動_子連動(1, uu, q.INT[2]);
                            }
                        }
                        else
                        {
                            u3 = (DRAW_UNIT)level.al_assign[i位置2 + 1];
                            if (u3.b_lock9 && u3.value != 0)
                            {
                                u2.value = q.INT[2];
                                u2.b_移動 = true;
                                u2.b_lock9 = true;
                            }
                            else
                            {
                                // && binds tighter than ||. The space is stretched when the right
                                // unit is locked and stationary, or has right or adopted children:
                                // its centre moves left by the amount and its width grows by the
                                // same, recorded in i_伸 and i_伸_Width.
                                if (u3.b_lock9 && u3.value == 0 || u3.i_右子数 > 0 || u3.i_養子数 > 0)
                                {
                                    u2.p_center.X -= q.INT[2];
                                    u2.i_伸 = -q.INT[2];
                                    u2.rect_area.Width += q.INT[2];
                                    u2.i_伸_Width = q.INT[2];
                                    u2.b_移動 = true;
                                    u2.b_lock9 = true;
                                }
                                else
                                {
                                    // Otherwise the space/unit pair walk from the SPACE case above
                                    // runs with the queued amount.
                                    for (int k = i位置2; ; k += 2)
                                    {
                                        u3 = (DRAW_UNIT)level.al_assign[k];
                                        if (u3.b_lock9)
                                        {
                                            if (k > i位置2)
                                            {
                                                u3.rect_area.X -= q.INT[2];
                                                u3.rect_area.Width += q.INT[2];
                                            }
                                            break;
                                        }
                                        u4 = (DRAW_UNIT)level.al_assign[k + 1];
                                        if (u4.b_lock9)
                                        {	//連れ合い先未定義
                                            if (k > i位置2)
                                            {
                                                u3.rect_area.X -= q.INT[2];
                                                u3.rect_area.Width += q.INT[2];
                                            }
                                            break;
                                        }
                                        if (u4.i_右子数 > 0 || u4.i_養子数 > 0)
                                        {
                                            u3.p_center.X -= q.INT[2];
                                            u3.i_伸 = -q.INT[2];
                                            u3.rect_area.Width += q.INT[2];
                                            u3.i_伸_Width = q.INT[2];
                                            u3.b_移動 = true;
                                            u3.b_lock9 = true;
                                            break;
                                        }
                                        if (u4.親 == true || u4.i_養親数 > 0)
                                            移動_親連動(-1, u4, q.INT[2]);
                                        al.Add(u3);
                                        al.Add(u4);
                                        if (!u4.右連れ合い)
                                            break;
                                    }
                                    foreach (DRAW_UNIT uu in al)
                                    {
                                        uu.value = q.INT[2];
                                        uu.b_移動 = true;
                                        uu.b_lock9 = true;
                                    }
                                }
                            }
                        }
                        work = q.INT[2];
                        // Starts at i位置2 - 1 because the space was settled above. A unit with its
                        // own queued up entry takes this amount and ends the push. Right children
                        // are not passed the shift.
                        for (int k = i位置2 - 1; k >= 0; k--)
                        {
                            u3 = (DRAW_UNIT)level.al_assign[k];
                            bool b_found = false;
                            foreach (QUEUE qq in level.al_上移動)
                            {
                                if (qq.INT[1] == u3.no)
                                {
                                    qq.INT[2] = work;
                                    b_found = true;
                                    break;
                                }
                            }
                            if (b_found)
                                break;
                            u3.value = work;
                            u3.b_移動 = true;
                            u3.b_lock9 = true;
                            if (u3.親 || u3.i_養親数 > 0)
                                移動_親連動(-1, u3, work);
                            if (u3.i_養子数 > 0)
                                移動_養子連動(u3, work);
                            if (u3.i_左子数 > 0)
                                移動_子連動(-1, u3, work);

                            if (k == 0)
                                break;

                            if (u3.左連れ合い == true)
                                continue;

                            u4 = (DRAW_UNIT)level.al_assign[k - 1];
                            if (u4.b_lock9 == true)
                                break;
                            if (!(u4.p_center.X + u4.rect_area.Right + l.i_Unit_Text_Side_Space > u3.p_center.X - work + u3.rect_area.Left))
                            {
                                if (IS_SHIFT(u4) == true) break;
                                break;
                            }
                        }

                        break;
                    }
                    // Non-space units follow the same gap fill and 右連れ合い chain as the down queue.
                    work = 0;
                    al.Clear();
                    for (int k = (int)level.al_assign.Count - 1; k > i位置2; k--)
                    {
                        u3 = (DRAW_UNIT)level.al_assign[k];
                        if (u3.value != 0)
                            work = 1;
                        if (u3.value == 0 && work == 1)
                            al.Add(u3);
                    }
                    if (al.Count > 0)
                    {
                        foreach (DRAW_UNIT uu in al)
                        {
                            uu.value = q.INT[2];
                            uu.b_移動 = true;
                            uu.b_lock9 = true;
                            if (uu.親 || uu.i_養親数 > 0)
                                移動_親連動(-1, uu, q.INT[2]);
                            if (uu.i_養子数 > 0)
                                移動_養子連動(uu, q.INT[2]);
                            if (uu.i_左子数 > 0)
                                移動_子連動(-1, uu, q.INT[2]);
                            if (uu.i_右子数 > 0)
                                移動_子連動(1, uu, q.INT[2]);
                        }
                    }
                    else
                    {
                        if (u2.右連れ合い == true)
                        {
                            for (int k = i位置2; ; k += 2)
                            {
                                u3 = (DRAW_UNIT)level.al_assign[k + 1];
                                // Unlike the down-queue chain, this one stops at once at a gap
                                // that already moves or is stretched.
                                if (u3.value != 0 || u3.i_伸 != 0)
                                    break;
                                if (u3.b_lock9)
                                {
                                    u3.rect_area.X -= q.INT[2];
                                    u3.rect_area.Width += q.INT[2];
                                    break;
                                }
                                u4 = (DRAW_UNIT)level.al_assign[k + 2];
                                if (u4.b_lock9)
                                {	//連れ合い先未定義
                                    u3.rect_area.X -= q.INT[2];
                                    u3.rect_area.Width += q.INT[2];
                                    break;
                                }
                                // A next unit with any children, 親 or adoptive link stays, and the
                                // gap is stretched leftward with the stretch recorded for the
                                // final loop.
                                if (u4.i_左子数 > 0 || u4.i_右子数 > 0 || u4.親 == true || u4.i_養親数 > 0 || u4.i_養子数 > 0)
                                {
                                    u3.rect_area.X -= q.INT[2];
                                    u3.i_伸_X = -q.INT[2];
                                    u3.rect_area.Width += q.INT[2];
                                    u3.i_伸_Width = q.INT[2];
                                    u3.b_移動 = true;
                                    u3.b_lock9 = true;
                                    break;
                                }
                                al.Add(u3);
                                al.Add(u4);
                                if (!u4.右連れ合い)
                                    break;
                            }
                            foreach (DRAW_UNIT uu in al)
                            {
                                uu.value = q.INT[2];
                                uu.b_移動 = true;
                                uu.b_lock9 = true;
                            }
                        }
                    }

                    work = q.INT[2];
                    // The push includes u2 itself, and a queued up entry on the way takes the
                    // amount and ends it. When the left neighbour is clear, it stays unlocked if
                    // IS_SHIFT returns true and is locked otherwise.
                    for (int k = i位置2; k >= 0; k--)
                    {
                        u3 = (DRAW_UNIT)level.al_assign[k];
                        bool b_found = false;
                        foreach (QUEUE qq in level.al_上移動)
                        {
                            if (qq.INT[1] == u3.no)
                            {
                                qq.INT[2] = work;
                                b_found = true;
                                break;
                            }
                        }
                        if (b_found)
                            break;
                        u3.value = q.INT[2];
                        u3.b_移動 = true;
                        u3.b_lock9 = true;
                        if (u3.親 || u3.i_養親数 > 0)
                            移動_親連動(-1, u3, work);
                        if (u3.i_養子数 > 0)
                            移動_養子連動(u3, work);
                        if (u3.i_左子数 > 0)
                            移動_子連動(-1, u3, work);

                        if (k == 0)
                            break;

                        if (u3.左連れ合い == true)
                            continue;
                        u4 = (DRAW_UNIT)level.al_assign[k - 1];
                        if (u4.b_lock9 == true)
                            break;
                        if (!(u4.p_center.X + u4.rect_area.Right + l.i_Unit_Text_Side_Space > u3.p_center.X - work + u3.rect_area.Left))
                        {
                            if (IS_SHIFT(u4) == true) break;
                            u4.b_lock9 = true;
                            break;
                        }
                    }
                    break;
                }
                if (b_再処理)
                    continue;
                // Reached only when both queue kinds are empty.
                break;


            }
            // Applies all pending moves. For each unit with a value, any recorded stretch is
            // undone first, then the centre moves left by value. Example: a gap stretched with
            // i_伸_X -8 and i_伸_Width 8 that also got value 8 regains its old rectangle, and only
            // its centre moves 8 left.
            foreach (DRAW_UNIT uu in l.al_data)
            {
                if (uu.value != 0)
                {
                    if (uu.i_伸_Width != 0)
                    {
                        uu.p_center.X -= uu.i_伸;
                        uu.rect_area.X -= uu.i_伸_X;
                        uu.rect_area.Width -= uu.i_伸_Width;
                    }
                    uu.p_center.X -= uu.value;
                    uu.value = 0;
                    uu.b_移動 = true;
                }
                // Every unit is unlocked and its stretch record cleared, while b_移動 stays set on
                // units that moved.
                uu.b_lock9 = false;
                uu.i_伸_X = uu.i_伸_Width = uu.i_伸 = 0;
            }
        }
    }
}
