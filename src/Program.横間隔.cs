/*
 * Spacing helpers for the horizontal layout of DRAW_UNITs. They find the smallest arm gaps in a
 * range, test whether neighbours already sit at the configured spacing, and keep an ordered list
 * of units to shift with no duplicates.
 */
using System.Collections;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// 単位(DRAW_UNIT.kind)の種類
        /// </summary>
        public enum EKIND_UNIT
        {
            HUMAN = 1,      // 人
            SPACE = 2,      // 夫婦間のT(人なし)
            DEPEND = 3,     // 同一人物の再掲(connector で連結)
        }

        /// <summary>
        /// 範囲(島)の左右の空き(最小値)を求める
        ///     q.INT[0] = 左腕の最小、q.INT[1] = 右腕の最小(呼出側で int.MaxValue に初期化)
        ///     -1(同じ島の隣)は除外
        /// </summary>
        public static void GET_横間隔(QUEUE q, DRAW_範囲 r)
        {
            DRAW_UNIT u;
            L l = L.GetInstance();

            // Takes the minimum over every unit in the range; if every arm is -1, the caller's
            // int.MaxValue values remain.
            foreach (int no in r.al_NO)
            {
                u = (DRAW_UNIT)l.al_data[no];
                if (u.左腕 != -1 && u.左腕 < q.INT[0])
                    q.INT[0] = u.左腕;
                if (u.右腕 != -1 && u.右腕 < q.INT[1])
                    q.INT[1] = u.右腕;
            }
        }

        /// <summary>
        /// 隣との間隔が定間隔(氏名間隔)以下か　(移動の必要なし＝詰まっている)
        /// </summary>
        public static bool IS_定間隔(int span)
        {
            L l = L.GetInstance();

            // Zero and negative spans, where units touch or overlap, also count as packed.
            return span <= l.i_Unit_Text_Side_Space;
        }

        /// <summary>
        /// 右の単位が左の単位に接しているか定間隔で並んでいるか　(一緒に移動する)
        /// </summary>
        public static bool IS_定間隔関連(DRAW_UNIT left, DRAW_UNIT right)
        {
            // The gap runs from the left unit's right edge to the right unit's left edge, each
            // edge being centre X plus its rectangle offset.
            return IS_定間隔(right.p_center.X + right.rect_area.Left - (left.p_center.X + left.rect_area.Right));
        }

        /// <summary>
        /// 連動して移動する関係(子・養子・親・養親)を持つか
        /// </summary>
        public static bool IS_SHIFT(DRAW_UNIT u)
        {
            return u.i_左子数 > 0 || u.i_右子数 > 0 || u.親 || u.i_養親数 > 0 || u.i_養子数 > 0;
        }

        /// <summary>
        /// 移動リストへ追加　INT[0](位置)の昇順、同じ単位(INT[1])は追加しない
        /// </summary>
        public static void 配列追加(ArrayList al, QUEUE q)
        {
            int num;

            // A queue whose INT[1] is already listed is dropped, even if its position differs.
            for (num = 0; num < al.Count; num++)
            {
                if (((QUEUE)al[num]).INT[1] == q.INT[1])
                    return;
            }
            for (num = 0; num < al.Count; num++)
            {
                // The new queue goes before the first larger INT[0], so equal positions keep
                // arrival order; [10,30] plus 20 gives [10,20,30].
                if (((QUEUE)al[num]).INT[0] > q.INT[0])
                {
                    al.Insert(num, q);
                    return;
                }
            }
            al.Add(q);
        }
    }
}
