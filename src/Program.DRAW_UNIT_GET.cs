/*
 * Works on the per-level lists of drawing units reached through L.GetInstance(): finds a unit's
 * neighbours and the gaps to them, finds its level and slot index, inserts new T, U and partner
 * units into a level's al_assign list, and moves runs of units sideways. Every edge is p_center.X
 * plus rect_area.Left or Right, and each gap is one unit's left edge minus the right edge of the
 * unit before it, checked against l.i_Unit_Text_Side_Space. The creation helpers give each new
 * unit the current l.i_al_data as no and append it to l.al_data, and the move helpers later fetch
 * units through l.al_data[x.no], so no must stay equal to the list index. Moved units get b_移動
 * set; DRAW_UNIT_PULL_RIGHT also uses value and b_lock9 as temporary marks that it applies and
 * clears before returning. The UTU builders place one unit first and then call a PARTNER helper,
 * so the T and partner are laid out against the unit just placed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Runtime.CompilerServices;
using 家系;
using System.Drawing;

namespace 家系
{
    static public partial class Program
    {
        //-------------------------------------------------------------------------
        /// <summary>
        /// 指定要素の前後要素の取得 同列優先
        /// </summary>
        //-------------------------------------------------------------------------
        static public DRAW_SIDES DRAW_UNIT_GET_GROUP_SIDES(DRAW_UNIT cu, ArrayList al)
        {
            int i,j;
            DRAW_UNIT    u1,u3,u;
            DRAW_SIDES    su = new DRAW_SIDES();
            QUEUE        qu;
            L            l = L.GetInstance();

            // al is output only: it is emptied here and ends holding one QUEUE for each unit of
            // the touching run around cu, each with no, younger and elder in INT[0], INT[1] and
            // INT[2].
            al.Clear();
            su.u = cu;
            DRAW_LEVEL    total = DRAW_LEVEL_GET(cu.level);

            // Linear search of cu's level for the entry with the same no; the first match builds
            // the result, so su.u ends as the list's own instance.
            for(i=0 ; i< total.al_assign.Count ; i++)
            {
                u1 = (DRAW_UNIT)total.al_assign[i];
                if(u1.no != cu.no)
                {
                    continue;
                }
                su.u = u1;
                //--------------------------------------
                // 引数は結果但し旧DEBUGOUT一時表示用
                //--------------------------------------
                qu = new QUEUE();
                // The matched unit's record goes in first; left-side records are later inserted at
                // index 0 and right-side records appended, so al reads left to right.
                al.Add(qu);
                qu.INT[0] = u1.no;
                qu.INT[1] = u1.younger;
                qu.INT[2] = u1.elder;
                //--------------------------------------
                // 左
                //--------------------------------------
                if(i == 0)
                {
                    // A unit at index 0 has nothing to its left, so su.left stays null and
                    // left_span is not assigned.
                    su.left = null;
                }else{
                    u3 = u1;
                    // Walks left while each unit's right edge exactly equals the left edge of the
                    // unit after it; touching units belong to the group. Example: u3's left edge
                    // is 100; a unit whose right edge is 100 continues the walk, one ending at 90
                    // stops it with su.left set to it and left_span 10.
                    for(j=i-1 ; j>=0 ;j--)
                    {
                        u = (DRAW_UNIT)total.al_assign[j];
                        if(u.p_center.X + u.rect_area.Right != u3.p_center.X + u3.rect_area.Left)
                        {
                            su.left        = u;
                            // The span is positive as long as the level is ordered by X without
                            // overlap; an overlap or misordering gives zero or less and trips the
                            // assertion.
                            su.left_span = u3.p_center.X + u3.rect_area.Left - (u.p_center.X + u.rect_area.Right);
                            Debug.Assert(su.left_span >0,"順序エラー");
                            break;
                        }
                        //--------------------------------------
                        // 引数は結果但し旧DEBUGOUT一時表示用
                        //--------------------------------------
                        qu = new QUEUE();
                        al.Insert(0,qu);
                        qu.INT[0] = u.no;
                        qu.INT[1] = u.younger;
                        qu.INT[2] = u.elder;
                        // Reaching index 0 while every unit still touches means the whole left
                        // side is one block, so there is no separate left neighbour.
                        if(j == 0)
                        {
                            su.left = null;
                            break;
                        }
                        u3 = u;
                    }
                }
                //--------------------------------------
                // 右
                //--------------------------------------
                if(i == total.al_assign.Count -1)
                {
                    // The last entry has no right neighbour, so right_span is not assigned.
                    su.right = null;
                }else{
                    u3 = u1;
                    // Mirror of the left walk: it continues while u3's right edge meets u's left
                    // edge and appends touching units to al; the first gap gives su.right and
                    // right_span.
                    for(j=i+1 ; j< total.al_assign.Count ;j++)
                    {
                        u = (DRAW_UNIT)total.al_assign[j];
                        if(u3.p_center.X + u3.rect_area.Right != u.p_center.X + u.rect_area.Left)
                        {
                            su.right        = u;
                            su.right_span = u.p_center.X + u.rect_area.Left - (u3.p_center.X + u3.rect_area.Right);
                            Debug.Assert(su.right_span>0,"順序エラー");
                            break;
                        }
                        //--------------------------------------
                        // 引数は結果但し旧DEBUGOUT一時表示用
                        //--------------------------------------
                        qu = new QUEUE();
                        al.Add(qu);
                        qu.INT[0] = u.no;
                        qu.INT[1] = u.younger;
                        qu.INT[2] = u.elder;
                        // Every unit up to the end of the level touches, so right stays null.
                        if(j == total.al_assign.Count -1)
                        {
                            su.right = null;
                            break;
                        }
                        u3 = u;
                    }
                }
                return su;
            }
            // Reached only when no entry in cu's level has cu.no; after the assertion a release
            // build returns null.
            Debug.Assert(false);
            return null;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 指定要素の前後要素の取得
        /// </summary>
        //-------------------------------------------------------------------------
        static public DRAW_SIDES DRAW_UNIT_GET_SIDES(DRAW_UNIT cu)
        {
            int            i;
            DRAW_UNIT    u;
            DRAW_SIDES    su = new DRAW_SIDES();
            L            l = L.GetInstance();

            su.u = cu;
            DRAW_LEVEL    total = DRAW_LEVEL_GET(cu.level);

            // Single left-to-right pass: su.left trails one entry behind, so at the match it
            // already holds the direct predecessor, or null if the match is first.
            for(i=0 ; i< total.al_assign.Count ; i++)
            {
                u = (DRAW_UNIT)total.al_assign[i];
                su.u = u;
                if(u.no == cu.no)
                {
                    // The next entry, if any, is the right neighbour; touching units are not
                    // skipped here, so a span can be zero.
                    if(i < total.al_assign.Count - 1)
                        su.right = (DRAW_UNIT)total.al_assign[i+1];

                    // Gap = (u.p_center.X + u.rect_area.Left) − (left.p_center.X +
                    // left.rect_area.Right). Example: a left unit at centre 50 with Right 20 ends
                    // at 70, u at centre 100 with Left −20 starts at 80, so left_span is 10.
                    if(su.left != null)
                        su.left_span = u.rect_area.Left + u.p_center.X - su.left.rect_area.Right  - su.left.p_center.X;

                    // Same formula on the right side; with no right neighbour right_span is not
                    // assigned.
                    if(su.right != null)
                        su.right_span = su.right.rect_area.Left + su.right.p_center.X - u.rect_area.Right - u.p_center.X;
                    return su;
                }
                su.left = u;
            }
            // Only reached when cu.no is not in its level's list; returns null after the
            // assertion.
            Debug.Assert(false);
            return null;

        }
        //-------------------------------------------------------------------------
        // 指定要素の前後要素の取得
        // 2011/2/7追加
        //-------------------------------------------------------------------------
        static public DRAW_SIDES DRAW_UNIT_GET_SIDES(DRAW_UNIT cu ,ref int pos)
        {
            int            i;
            DRAW_UNIT    u;
            DRAW_SIDES    su = new DRAW_SIDES();
            L            l = L.GetInstance();

            su.u = cu;
            DRAW_LEVEL    total = DRAW_LEVEL_GET(cu.level);

            // Same scan as the overload without pos; only the extra index output differs.
            for(i=0 ; i< total.al_assign.Count ; i++)
            {
                u = (DRAW_UNIT)total.al_assign[i];
                su.u = u;
                if(u.no == cu.no)
                {
                    // pos receives the match's slot index in al_assign; on a miss it keeps the
                    // value the caller passed.
                    pos = i;
                    if(i < total.al_assign.Count - 1)
                        su.right = (DRAW_UNIT)total.al_assign[i+1];

                    if(su.left != null)
                        su.left_span = u.rect_area.Left + u.p_center.X - su.left.rect_area.Right  - su.left.p_center.X;

                    if(su.right != null)
                        su.right_span = su.right.rect_area.Left + su.right.p_center.X - u.rect_area.Right - u.p_center.X;
                    return su;
                }
                su.left = u;
            }
            Debug.Assert(false);
            return null;

        }
        //-------------------------------------------------------------------------
        /// <summary>
        /// 左下位開始列の取得
        /// </summary>
        //-------------------------------------------------------------------------
        static public DRAW_UNIT DRAW_UNIT_GET_下位左側開始取得(DRAW_UNIT uu)
        {
            DRAW_UNIT    u2 = new DRAW_UNIT() ;
            L            l = L.GetInstance();
            int            i,n;
            DRAW_UNIT    u1;

            u2 = null;
            // n holds the largest cc.u1.p_center.X seen so far and u2 the unit that had it.
            n = Int32.MinValue; // なるべく小さい値
            DRAW_LEVEL    total = DRAW_LEVEL_GET(uu.level);

            //--------------------------------------------------------
            // 破線より右は対象外
            //--------------------------------------------------------
            for(i= total.al_assign.Count -1; i>=0 ; i--)
            {
                // Scanning from the last entry toward the first, units whose centre lies right of
                // uu are skipped, so uu itself and the units left of it are tried, nearest first.
                u1 = (DRAW_UNIT)total.al_assign[i];
                if(u1.p_center.X > uu.p_center.X)
                 {
                    continue;
                }

                //------------------------------------------------------------
                // 指定要素に対しての最左値取得
                
                foreach(DRAW_CONNECT cc in u1.al_connect)
                {
                    // Only U親子線 and T親子線 connections count; among them the cc.u1 with the largest
                    // p_center.X wins, and an equal X replaces the earlier pick because only a
                    // strictly smaller value is skipped.
                    if((cc.kind != (int)DRAW_CONNECT.connect_kind.U親子線) && 
                       (cc.kind != (int)DRAW_CONNECT.connect_kind.T親子線) )
                       continue;
                    
                    if(n > cc.u1.p_center.X)
                        continue;
                    n = cc.u1.p_center.X;
                    u2 = cc.u1;
                }
                //------------------------------------------------------------
                if(u2 != null)
                    return u2;
            }
            // null when no unit at or left of uu has a U親子線 or T親子線 connection; otherwise the loop
            // already returned at the first such unit, counting from uu.
            return null;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 右下位開始列の取得
        /// </summary>
        //-------------------------------------------------------------------------
        static public DRAW_UNIT DRAW_UNIT_GET_下位右側開始取得(DRAW_UNIT uu)
        {
            DRAW_UNIT    u2 = new DRAW_UNIT() ;
            L            l = L.GetInstance();
            int            n;
            DRAW_UNIT    u1;

            // u2 stays null until a qualifying connection is found; n tracks the smallest
            // cc.u1.p_center.X seen so far.
            u2 = null;
            n = Int32.MaxValue; // なるべく大きい値
            DRAW_LEVEL    total = DRAW_LEVEL_GET(uu.level);

            // Forward scan; units whose centre is left of uu are skipped, so uu and the units
            // right of it are tried in list order.
            foreach(DRAW_UNIT iu in total.al_assign)
            {
                u1 = (DRAW_UNIT)iu;

                if(u1.p_center.X < uu.p_center.X)
                 {
                    continue;
                }

                //--------------------------------------------------------
                // 指定要素に対しての最右値取得
                //--------------------------------------------------------
                foreach(DRAW_CONNECT cc in u1.al_connect)
                {
                    // Mirror of the left version: of the U親子線 and T親子線 connections the smallest
                    // cc.u1.p_center.X wins, ties going to the later one, and the first unit that
                    // has any such connection ends the search.
                    if(( cc.kind != (int)DRAW_CONNECT.connect_kind.U親子線)
                       && (cc.kind != (int)DRAW_CONNECT.connect_kind.T親子線) )
                       continue;

                    if( n < cc.u1.p_center.X )
                        continue;
                    n = cc.u1.p_center.X;
                    u2 = cc.u1;
                }
                //------------------------------------------------------------
                if(u2 != null)
                    return u2;

            }
            // null when no unit at or right of uu has such a connection.
            return null;
        }

        //-------------------------------------------------------------------------
        // 指定unitの位置を取得
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_GET_位置(DRAW_UNIT u,  ref int level, ref int assign)
        {
            int i,j;
            L            l = L.GetInstance();

            //--------------------------------------------
            // allevelはレベルの昇順に格納されている
            for(i=0 ; i<l.al_level.Count ; i++)
            {
                // Levels are matched by their level value, but the number written back is the
                // position in l.al_level, which DRAW_UNIT_PULL_RIGHT then uses to index that list
                // directly.
                DRAW_LEVEL     dt = (DRAW_LEVEL)l.al_level[i];
                if(dt.level == u.level)
                {
                    level = i; // index値のこと
                    // Matches by no; if the level matches but the unit is not in it, the outer
                    // loop carries on through the remaining levels.
                    for(j=0 ; j< dt.al_assign.Count ; j++)
                    {
                        if( ((DRAW_UNIT)dt.al_assign[j]).no == u.no)
                        {
                            assign = j;
                            return ;
                        }
                    }
                }
            }
            // With no match both ref values keep what the caller set, so a release-build caller
            // reads its own initial values.
            Debug.Assert( false,"位置エラー");

        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 左移行同胞線
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_LEFT_PARTNER_GET(DRAW_UNIT u,ArrayList al, bool shift,Point[] p)
        {
            int i;
            L        l = L.GetInstance();
            DRAW_LEVEL total;
            DRAW_UNIT    pp, newpp = new DRAW_UNIT();
            DRAW_UNIT    ppo = new DRAW_UNIT();

            // p[0] describes the new partner unit: X is its reach left of centre and Y its reach
            // right of centre, as in the rect_area built below.
            Debug.Assert(p[0].X > 0);
            // al is output only and ends as [newpp, ppo].
            al.Clear();
            total = DRAW_LEVEL_GET(u.level);

            //-------------------------------------------------------
            // 挿入位置検索
            //-------------------------------------------------------
            newpp.p_center.Y = ppo.p_center.Y = u.p_center.Y;
            // newpp is a T-width unit whose right edge lands exactly on u's left edge: its centre
            // is u's left edge minus i_Unit_T_WidthH.
            newpp.p_center.X = u.p_center.X + u.rect_area.Left - l.i_Unit_T_WidthH;
            newpp.b_移動 = true;

            // ppo sits directly left of newpp, its right reach p[0].Y ending at newpp's left edge.
            // Example: u centre 500 with Left −40, T half width 10, p[0] = (30,20): newpp centre
            // 450 spans 440..460, ppo centre 420 spans 390..440.
            ppo.p_center.X = newpp.p_center.X - l.i_Unit_T_WidthH - p[0].Y;
            ppo.b_移動 = true;
            // Both positions are worked out before any shifting, and u itself is never shifted
            // because its X is not less than its own, so the new units stay against u.
            for(i=0 ; i< total.al_assign.Count ; i++)
            {
                pp = (DRAW_UNIT)total.al_assign[i];
                if(shift)
                {
                    // With shift, each unit left of u that is reached before the break moves left
                    // by the width of both new units (30 + 20 + 20 = 70 in the example), opening
                    // exactly the room they take.
                    if(pp.p_center.X < u.p_center.X)
                                pp.p_center.X -=    p[0].X + p[0].Y                // 横幅
                                                +l.i_Unit_T_WidthH*2;
                    pp.b_移動 = true;
                }
                // The insertion point is the first entry whose centre is not left of u, normally u
                // itself; if there is none, nothing is inserted, but the units are still numbered
                // and registered.
                if(pp.p_center.X < u.p_center.X)
                    continue;
                total.al_assign.Insert(i, newpp);
                // Inserting newpp and then ppo at the same index gives the order ppo, newpp, u,
                // keeping al_assign in X order.
                total.al_assign.Insert(i, ppo);
                break;
            }
            //--------------------------------------------------------
            newpp.rect_area = new Rectangle( -l.i_Unit_T_WidthH,-l.i_Unit_Text_HightH, l.i_Unit_T_WidthH*2,l.i_Unit_Text_HightH*2);
            // ppo's rectangle runs from −p[0].X to +p[0].Y with the full text height, so its width
            // is p[0].X + p[0].Y.
            ppo.rect_area =    new Rectangle(       -p[0].X,-l.i_Unit_Text_HightH, p[0].X + p[0].Y ,l.i_Unit_Text_HightH*2);


            al.Add(newpp);
            al.Add(ppo);

            //--------------------------------------------------------
            newpp.no = l.i_al_data;
            // Each new unit takes the counter as no before it is advanced and is appended to
            // l.al_data, newpp before ppo, so they get consecutive numbers.
            l.i_al_data ++;
            l.al_data.Add(newpp);

            ppo.no = l.i_al_data;
            l.i_al_data ++;
            l.al_data.Add(ppo);

            newpp.level = ppo.level = u.level;
            // newpp gets kind 2 and ppo kind 1, the same kinds the T and U builders give their
            // units.
            newpp.kind = 2;
            ppo.kind = 1;
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 左移行T作成
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_LEFT_T_GET(DRAW_UNIT u,ArrayList al)
        {
            int i;
            L        l = L.GetInstance();
            DRAW_LEVEL total;
            DRAW_UNIT pp = new DRAW_UNIT();

            al.Clear();
            total = DRAW_LEVEL_GET(u.level);

            //-------------------------------------------------------
            // 挿入位置検索
            //-------------------------------------------------------
            pp.p_center.Y = u.p_center.Y                        ;
            // Same placement as newpp in DRAW_UNIT_LEFT_PARTNER_GET: a T-width unit whose right
            // edge touches u's left edge. No units are shifted, so any overlap with a left
            // neighbour stays as it is.
            pp.p_center.X = u.p_center.X + u.rect_area.Left - l.i_Unit_T_WidthH;
            pp.b_移動 = true;

            // Inserted before the first entry whose centre is not left of u, keeping X order when
            // u is in the list; without such an entry pp is only numbered and registered.
            for(i=0 ; i< total.al_assign.Count ; i++)
            {
                DRAW_UNIT pT = (DRAW_UNIT)total.al_assign[i];

                if(pT.p_center.X < u.p_center.X)
                    continue;
                total.al_assign.Insert(i, pp);
                break;
            }
            //--------------------------------------------------------
            pp.rect_area = new Rectangle(
                                     -l.i_Unit_T_WidthH,
                                     -l.i_Unit_Text_HightH, 
                                    l.i_Unit_T_WidthH*2,
                                    l.i_Unit_Text_HightH*2);

            al.Add(pp);

            //--------------------------------------------------------
            pp.no = l.i_al_data;
            // pp.no takes the counter before it is advanced, then pp is appended to l.al_data.
            l.i_al_data ++;
            l.al_data.Add(pp);

            pp.level     = u.level;
            pp.kind     = 2;

        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 左移行U作成
        ///     通常は1個目の指定文字列要素の左側にU字をつくる
        ///     指定位置の行をシフトする場合は
        ///     空き無視の指定位置はそのままの位置にして、右側シフトで行の位置を確保する
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_LEFT_U_GET(int level,int pl, int pr,ArrayList al,Point[] p)
        {
            int            len,i;

            L            l = L.GetInstance();
            DRAW_LEVEL     total;
            Point[]     pcenter = null;
            ArrayList     tal     = new ArrayList();

            // al is output and ends with the single new U unit.
            al.Clear();
            //--------------------------
            total = DRAW_LEVEL_GET(level);
            //--------------------------
            // 挿入位置検索
            len = l.i_Unit_Text_Side_Space*2
                  + p[0].X + p[0].Y;

            // len is the room the new unit needs between pl and pr: its width p[0].X + p[0].Y plus
            // a side space on each side; if pr − len falls left of pl the shortfall is pl − (pr −
            // len). Example: pl 100, pr 180, side space 10, p[0] = (30,40): len 90, pr − len 90,
            // shortfall 10.
            if(pr - len < pl)
            {
                len = pl - (pr - len);
                //-------------------------------------------------------
                // 左の同siteを左にシフトさせて間隔を保持する
                //-------------------------------------------------------
                foreach(DRAW_UNIT iu in total.al_assign)
                {
                    // Only the first unit whose right edge is exactly pl is shifted; if none
                    // matches, the gap stays short.
                    if(iu.p_center.X + iu.rect_area.Right != pl)
                        continue;
                    DRAW_UNIT_SHIFT_LEFT(iu,len);
                    break;
                }

            }
            // The value passed on is pr minus one side space minus half the width rounded up: 180
            // − 10 − 71/2 = 135 in the example. It depends only on pr, which the shift leaves in
            // place.
            len = pr - l.i_Unit_Text_Side_Space - ((p[0].X + p[0].Y + 1)/2);
            pcenter = new Point[1];
            pcenter[0].X = p[0].X;
            pcenter[0].Y = p[0].Y;
            DRAW_UNIT_DIRECT_N_GET(level,
                                    len,
                                    pcenter,
                                    tal);
            // The first unit DRAW_UNIT_DIRECT_N_GET put in tal is taken as the result and marked
            // kind 1.
            DRAW_UNIT pp = (DRAW_UNIT) tal[0];
            pp.kind = 1;
            al.Add(tal[0]);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 左移行UTU作成
        ///     
        ///     通常は2個目の指定文字列要素の左側にU字をつくる
        ///     指定位置の行を右側にU左側にTをつくりシフトする場合は
        ///     空き無視して、指定値位置に集約してからシフトする
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_LEFT_UTU_GET(int level, ArrayList al, Point[] p)
        {
            int                 i      = 0;
            L                 l      = L.GetInstance();
            DRAW_LEVEL         total;
            Point[]             pcenter = null;
            ArrayList             tal        = new ArrayList();

            // Both widths must be positive: p[0] for the unit placed through DRAW_UNITS_GET, p[1]
            // for the partner built by DRAW_UNIT_LEFT_PARTNER_GET.
            Debug.Assert(p[0].X > 0 && p[1].X > 0);
            al.Clear();
            total = DRAW_LEVEL_GET(level);

            pcenter = new Point[1];
            pcenter[0].X = p[0].X;
            pcenter[0].Y = p[0].Y;
            // i goes in by ref starting at 0; only tal[0] is read afterwards.
            DRAW_UNITS_GET(
                tal,
                total,
                pcenter,
                -1,
                ref i);
            DRAW_UNIT pp = (DRAW_UNIT) tal[0];
            pp.kind = 1;
            al.Add(tal[0]);

            pcenter = new Point[1];
            pcenter[0].X = p[1].X;
            pcenter[0].Y = p[1].Y;
            // With shift true, units left of pp are pushed left to make room for the T and
            // partner; tal is reused and is cleared inside, so it now holds [T, partner].
            DRAW_UNIT_LEFT_PARTNER_GET(pp,tal,true,pcenter);
            // al ends as [pp, T, partner].
            al.Add(tal[0]);
            al.Add(tal[1]);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 左移行UTU作成 左間隔指定
        ///     通常は2個目の指定文字列要素の左側にU字をつくる
        ///     指定位置の行を右側にU左側にTをつくりシフトする場合は
        ///     空き無視して、指定値位置に集約してからシフトする
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_LEFT_UTU_GET(int level,int pl, int pr,ArrayList al,Point[] p)
        {
            int              i,len;
            Point[]          pcenter = null;
            L                l = L.GetInstance();
            DRAW_LEVEL       total;
            ArrayList          tal = new ArrayList();

            al.Clear();

            total = DRAW_LEVEL_GET(level);

            // len is the width of the whole run: both unit widths, the T width 2 × i_Unit_T_WidthH
            // and a side space at each end. Example: side space 10, p[0] = (30,40), p[1] =
            // (25,25), T half width 10: len = 20 + 70 + 50 + 20 = 160.
            len = l.i_Unit_Text_Side_Space*2
                    + p[0].X + p[0].Y   // Unit横幅+配偶者横幅
                                +p[1].X + p[1].Y // Unit横幅+配偶者横幅
                    + l.i_Unit_T_WidthH*2;
            // If pr − len falls left of pl, the first unit ending exactly at pl moves left by the
            // shortfall; with pl 100 and pr 200 that is 100 − 40 = 60.
            if(pr - len < pl)
            {
                len = pl - (pr - len);
                //--------------------------------------------
                // 同siteを左にシフトさせて間隔を作る
                //--------------------------------------------
                foreach(DRAW_UNIT iu in total.al_assign)
                {
                    if(iu.p_center.X + iu.rect_area.Right != pl)
                        continue;
                    DRAW_UNIT_SHIFT_LEFT(iu,len);
                    break;
                }

            }
            // This variant passes pr − side space − p[0].Y rather than half the width; with the
            // example numbers and pr 300 that is 300 − 10 − 40 = 250.
            len = pr - l.i_Unit_Text_Side_Space - p[0].Y;
            pcenter = new Point[1];
            pcenter[0].X = p[0].X;
            pcenter[0].Y = p[0].Y;
            DRAW_UNIT_DIRECT_N_GET(level,len,pcenter,    tal);

            DRAW_UNIT pp = (DRAW_UNIT) tal[0];
            pp.kind = 1;
            al.Add(tal[0]);

            pcenter = new Point[1];
            pcenter[0].X = p[1].X;
            pcenter[0].Y = p[1].Y;
            // shift is false because any room was made on the left before the unit was placed; the
            // T and partner go to pp's left and al ends as [pp, T, partner].
            DRAW_UNIT_LEFT_PARTNER_GET(pp,tal,false,pcenter);
            al.Add(tal[0]);
            al.Add(tal[1]);

        }

        //-------------------------------------------------------------------------
        // 外部要素とｓの位置調整
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_MOVE_LEFT(DRAW_UNIT u, int value)
        {
            int                i;
            ArrayList        al_list    = new ArrayList();
            L                l        = L.GetInstance();
            DRAW_LEVEL         total;
            DRAW_SIDES        sides;

            //------------------------------------------------
            // まずは最左要素まで移動値を算出する
            //------------------------------------------------
            al_list.Clear();
            // al_list collects the units whose levels get shifted, starting with u.
            al_list.Add(u);
            // First pass: follows DRAW_UNIT_GET_下位右側開始取得 from the last collected unit until it
            // returns null, clamping value to what each found unit's left gap allows.
            while(true)
            {
                DRAW_UNIT    u2 ;
                u2 = (DRAW_UNIT)al_list[al_list.Count -1];

                u2 =  DRAW_UNIT_GET_下位右側開始取得(u2);
                if(u2 == null)
                {
                    break;
                }
                sides = DRAW_UNIT_GET_SIDES(u2);
                // A left gap already at or below the side space means nothing may move, and the
                // method returns before changing anything.
                if(sides.left_span <= l.i_Unit_Text_Side_Space)
                    return ; // 移動の必要なし
                // value shrinks to the room beyond the side space. Example: value 30, side space
                // 10, gaps 25 then 50: the first clamps value to 15, the second leaves it.
                if(sides.left_span - l.i_Unit_Text_Side_Space < value)
                    value = sides.left_span - l.i_Unit_Text_Side_Space;
                al_list.Add(u2);
            }
            //------------------------------------------------
            // 気に元に寝Unitを検索して移動する
            //------------------------------------------------
            while(true)
            {
                // Second pass: u2 is reset each round, and the level of the front unit al_list[0]
                // is searched for a linked unit to prepend.
                DRAW_UNIT    u1,u2 = null;
                u1 = (DRAW_UNIT)al_list[0];
                total = DRAW_LEVEL_GET(u1.level);

                for(i=0 ; i< total.al_assign.Count ; i++)
                {
                    var pp = (DRAW_UNIT)total.al_assign[i];
                    // Entries left of u1 are skipped; from u1 rightwards the first unit that
                    // yields a match is used, and units with no 破線, Ｙ線 or 下側線 connection just let
                    // the scan continue.
                    if(pp.p_center.X < u1.p_center.X)
                    {
                        continue;
                    }
                    //-----------------------------------------------
                    // 移動対象外はループを抜け上位レベルを検索
                    //-----------------------------------------------
                    foreach(DRAW_CONNECT cpp in pp.al_connect)
                    {
                        if((cpp.kind != 	(int)DRAW_CONNECT.connect_kind.破線) &&
                            (cpp.kind != 	(int)DRAW_CONNECT.connect_kind.Ｙ線) &&
                            (cpp.kind != 	(int)DRAW_CONNECT.connect_kind.下側線) 
                                )
                           continue;

                        if(cpp.u1 != null)
                        {
                            // Both ends of each such connection are fetched from l.al_data by no,
                            // and the one with the smallest p_center.X is kept.
                            var pp3 = (DRAW_UNIT)l.al_data[cpp.u1.no];
                            if(u2 == null)
                                u2 = pp3;
                            else if(u2.p_center.X > pp3.p_center.X)
                                u2 = pp3;

                        }
                        if(cpp.u2 != null)
                        {
                            var pp4 = (DRAW_UNIT)l.al_data[cpp.u2.no];
                            if(u2 == null)
                                u2 = pp4;
                            else if(u2.p_center.X > pp4.p_center.X)
                                u2 = pp4;

                        }
                    }
                    if(u2 != null)
                    {
                        sides = DRAW_UNIT_GET_SIDES(u2);
                        // A candidate with a left neighbour within the side space ends the second
                        // pass without being added; value is not changed in this pass.
                        if(sides.left != null && sides.left_span <= l.i_Unit_Text_Side_Space)
                        {
                            u2 = null;
                            break;
                        }
                        // The candidate goes to the front, so the next round searches its level.
                        al_list.Insert(0, u2);
                        break;
                    }
                }
                //------------------------------------------------
                // 下位レベル検査
                //------------------------------------------------
                if(u2 == null)
                {
                    break;
                }
            }

            //------------------------------------------------
            // 移動処理
            //------------------------------------------------
            foreach(DRAW_UNIT u2 in al_list)
            {
                //-------------------------------------------------
                // 要素を移動
                //-------------------------------------------------
                total = DRAW_LEVEL_GET(u2.level);
                // For each collected unit its level is shifted from the last entry back to and
                // including that unit, so the unit and everything right of it move left by value
                // and are marked moved.
                for(i = total.al_assign.Count-1 ; i>=0 ; i--)
                {
                    DRAW_UNIT u3 = (DRAW_UNIT)total.al_assign[i];
                    u3.p_center.X -= value;
                    u3. b_移動 = true;
                    if(u3.no == u2.no)
                    {
                        break;
                    }
                }
            }
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 場外の要素をシフトする
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_MOVE_RIGHT(DRAW_UNIT u, int value)
        {
            int                i;
            ArrayList        al_list = new ArrayList();
            L                l = L.GetInstance();
            DRAW_LEVEL         total;
            DRAW_SIDES         sides;

            //------------------------------------------------
            // まずは最右レベルまで移動値を算出する
            //------------------------------------------------
            al_list.Clear();
            // Mirror of DRAW_UNIT_MOVE_LEFT: the chain follows DRAW_UNIT_GET_下位左側開始取得 and value is
            // clamped by right gaps.
            al_list.Add(u);
            while(true)
            {
                DRAW_UNIT    u2 ;
                u2    = (DRAW_UNIT)al_list[al_list.Count -1];

                u2    =  DRAW_UNIT_GET_下位左側開始取得(u2);
                if(u2 == null)
                {
                    break;
                }
                sides = DRAW_UNIT_GET_SIDES(u2);
                // A right gap at or below the side space ends the method with nothing moved;
                // otherwise value shrinks to right_span − side space when that is smaller.
                if(sides.right_span <= l.i_Unit_Text_Side_Space)
                    return ; // 移動の必要なし
                if(sides.right_span - l.i_Unit_Text_Side_Space < value)
                    value = sides.right_span - l.i_Unit_Text_Side_Space;
                al_list.Add(u2);
            }

            //------------------------------------------------
            // 気に元に寝Unitを検索して移動する
            //------------------------------------------------
            while(true)
            {
                DRAW_UNIT    u1,u2 = null;
                u1 = (DRAW_UNIT)al_list[0];
                total = DRAW_LEVEL_GET(u1.level);

                // Scans from the right end, skipping units right of u1, and keeps the linked unit
                // with the largest p_center.X among 破線, Ｙ線 and 下側線 connections.
                for(i=total.al_assign.Count-1 ; i>=0 ; i--)
                {
                    DRAW_UNIT pp = (DRAW_UNIT)total.al_assign[i];
                    if(pp.p_center.X > u1.p_center.X)
                    {
                        continue;
                    }
                    //-----------------------------------------------
                    // 移動対象外はループを抜け上位レベルを検索
                    //-----------------------------------------------
                    foreach(DRAW_CONNECT cc in pp.al_connect)
                    {
                        if((cc.kind != 	(int)DRAW_CONNECT.connect_kind.破線) &&
                            (cc.kind != 	(int)DRAW_CONNECT.connect_kind.Ｙ線) &&
                            (cc.kind != 	(int)DRAW_CONNECT.connect_kind.下側線) )
                            continue;

                        if(cc.u1 != null)
                        {
                            var pp3 = (DRAW_UNIT)l.al_data[cc.u1.no];
                            if(u2 == null)
                                u2 = pp3;
                            else if(u2.p_center.X < pp3.p_center.X)
                                u2 = pp3;

                        }
                        if(cc.u2 != null)
                        {
                            var pp4 = (DRAW_UNIT)l.al_data[cc.u2.no];
                            if(u2 == null)
                                u2 = pp4;
                            else if(u2.p_center.X < pp4.p_center.X)
                                u2 = pp4;

                        }
                    }
                    if(u2 != null)
                    {
                        sides = DRAW_UNIT_GET_SIDES(u2);
                        // A candidate whose right neighbour is within the side space ends the
                        // second pass without being added.
                        if(sides.right != null && sides.right_span <= l.i_Unit_Text_Side_Space)
                        {
                            u2 = null;
                            break;
                        }
                        al_list.Insert(0, u2);
                        break;
                    }
                }
                if(u2 == null)
                {
                    break;
                }
            }

            //------------------------------------------------
            // 移動処理
            //------------------------------------------------
            foreach(DRAW_UNIT u1 in al_list)
            {
                total = DRAW_LEVEL_GET(u1.level);
                // Each collected level is shifted from its first entry up to and including the
                // collected unit, so that unit and everything left of it move right by value.
                foreach(DRAW_UNIT u3 in total.al_assign)
                {
                    u3.p_center.X +=  value; 
                    u3. b_移動 = true;
                    if(u3.no == u1.no)
                        break;
                }
            }
        }

        //-------------------------------------------------------
        // 場外の要素を引と寄せる 2010/2/15
        // 
        //-------------------------------------------------------
        /// <summary>
        /// 場外の要素を引と寄せる
        ///         
        /// 注意事項：
        ///         ここで移動する要素の共接線は上位レベルの前がけで作成しますので注意下さい
        ///         故に前掛け線を移動しても影響はいたしません。
        ///         
        /// </summary>
        static public void DRAW_UNIT_PULL_RIGHT(DRAW_UNIT u, int value,ArrayList al_島)
        {
            int            i, j, lv = -1, as2 = -1;
            DRAW_LEVEL     total, total2, total3;
            DRAW_UNIT     pp, pp2, pp3;
            QUEUE        qu = default(QUEUE);

            L             l             = L.GetInstance();

            // Trace output only; the 夫婦 branch leaves out the name.
            if(u.kind ==  (int)DRAW_UNIT.k_kind_State.夫婦)
                System.Diagnostics
                    .Debug
                    .WriteLine("　　　　　右引き寄せ no =" + 
                                    u.no + 
                                    " 値=" + value + 
                                    " L=" + u.level );
            else
                System.Diagnostics
                    .Debug
                    .WriteLine("　　　　　右引き寄せ no =" + 
                                    u.no +  
                                    " " + u.k.human.p.name  + 
                                    " 値=" + value + 
                                    " L=" + u.level );

            //-------------------------------------------------------------
            // Index値を取得する
            //-------------------------------------------------------------
            DRAW_UNIT_GET_位置(u,ref lv, ref as2);
            // lv is the index into l.al_level returned by DRAW_UNIT_GET_位置, not the level value.
            total = (DRAW_LEVEL) l.al_level[lv];

            if(lv < 2)
                total2 = null;
            else
                total2 = (DRAW_LEVEL) l.al_level[lv - 2];

            if(lv >= l.al_level.Count - 2)
                total3 = null;
            else
                total3 = (DRAW_LEVEL) l.al_level[lv + 2];

            // Units left of u are locked, so this run and later runs in this level stop at them
            // and never pull them.
            for(i=0 ;i< as2 ; i++)
            {
                pp = (DRAW_UNIT) total.al_assign[i];
                pp.b_lock9 = true;
            }

            // Marks a run from u rightwards: each unit gets the pending shift in value plus b_移動
            // and b_lock9, and the run moves on to the next unit only while that one is unlocked
            // and IS_定間隔関連 holds for the pair.
            for(i=as2 ; i< total.al_assign.Count ; i++)
            {
                pp = (DRAW_UNIT) total.al_assign[i];
                // The shift is stored, not applied, so every IS_定間隔関連 check in this method sees
                // the original positions, and because value is assigned rather than added a unit
                // reached twice still moves only once.
                pp.value = value;
                pp. b_移動 = true;
                pp. b_lock9 = true;

                if( i == total.al_assign.Count - 1)
                    break;
                pp2 = (DRAW_UNIT) total.al_assign[i + 1];
                if( pp2.b_lock9 )
                    break;
                if( ! IS_定間隔関連(pp,pp2))
                    break;
            }

            while(true)
            { 
                // Scans levels from the last index down, handles one al_上移動 entry from the first
                // level that has any, then starts again from the last level; the loop ends only
                // when every level's queue is empty.
                for(i=l.al_level.Count - 1 ; i>=0 ; i--)
                {
                    total = l.al_level[i] as DRAW_LEVEL;
                    if(total.al_上移動.Count == 0)
                        continue;

                    qu = total.al_上移動[0] as QUEUE;
                    total.al_上移動.RemoveAt(0);
                    // INT[1] of the queued entry is used as an index into l.al_data to find the
                    // unit the run starts from.
                    pp3 = (DRAW_UNIT) l.al_data[qu.INT[1]];
                    // as2 becomes that unit's slot index, and the run is then marked in the level
                    // whose queue held the entry.
                    DRAW_UNIT_GET_位置(pp3,ref lv, ref as2);

                    for(j=as2 ; j< total.al_assign.Count ; j++)
                    {
                        pp = (DRAW_UNIT) total.al_assign[j];
                        pp.value = value;
                        pp. b_移動 = true;
                        pp. b_lock9 = true;

                        // Depending on 親, i_養親数, i_養子数 and i_左子数, the matching 移動_ helpers are
                        // also called with the same value for the marked unit.
                        if(pp.親 || pp.i_養親数 > 0)
                            移動_親連動(-1,pp,value);

                        if(pp.i_養子数 > 0) 
                            移動_養子連動(pp,value);

                        if(pp.i_左子数 > 0) 
                            移動_子連動(-1,pp,value);

                        if( j == total.al_assign.Count - 1)
                            break;
                        pp2 = (DRAW_UNIT) total.al_assign[j + 1];
                        if( pp2.b_lock9 )
                            break;
                        if( ! IS_定間隔関連(pp,pp2))
                            break;

                    }
                    break;
                }
                // i < 0 means the scan found no queued entry in any level.
                if(i < 0)
                    break; 
            }

            // Applies every stored shift at once, resets value to 0 and clears b_lock9 on every
            // unit, so no marks carry into the next call.
            foreach(DRAW_UNIT ppx in l.al_data)
            {
                if(ppx.value != 0)
                {
                    ppx.p_center.X += ppx.value;
                    ppx.value = 0;
                    ppx. b_移動 = true;
                }
                ppx. b_lock9 = false;
            }
            // DATA_CHECK runs only after the positions are final.
            DATA_CHECK();
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 右移行同胞線
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_RIGHT_PARTNER_GET(DRAW_UNIT u,ArrayList al, bool shift,Point[] p)
        {
            int i;
            L        l = L.GetInstance();
            DRAW_LEVEL total;
            DRAW_UNIT    pp,newpp = new DRAW_UNIT();
            DRAW_UNIT ppo = new DRAW_UNIT();

            al.Clear();
            total = DRAW_LEVEL_GET(u.level);
            //-------------------------------------------------------
            // 挿入位置検索
            //-------------------------------------------------------
            newpp.p_center.Y = ppo.p_center.Y = u.p_center.Y                        ;
            // newpp's left edge lands on u's right edge: its centre is u's right edge plus
            // i_Unit_T_WidthH.
            newpp.p_center.X = u.p_center.X + u.rect_area.Right + l.i_Unit_T_WidthH;
            newpp.b_移動 = true;

            // ppo's left reach p[0].X starts at newpp's right edge. Example: u centre 500 with
            // Right 40, T half width 10, p[0] = (30,20): newpp centre 550 spans 540..560, ppo
            // centre 590 spans 560..610.
            ppo.p_center.X = newpp.p_center.X + l.i_Unit_T_WidthH + p[0].X ;
            ppo.b_移動 = true;
            // Scans from the right; with shift, each unit right of u reached before the break
            // moves right by p[0].X + p[0].Y + 2 × i_Unit_T_WidthH, the width of both new units.
            for(i = total.al_assign.Count -1 ; i>= 0 ; i--)
            {
                pp = (DRAW_UNIT)total.al_assign[i];
                if(shift)
                {
                    if(pp.p_center.X > u.p_center.X)
                        pp.p_center.X +=    p[0].X + p[0].Y                // 横幅
                                                + l.i_Unit_T_WidthH*2;
                    pp.b_移動 = true;
                }
                if(pp.p_center.X > u.p_center.X)
                    continue;
                // Inserted after the last entry whose centre is not right of u, giving u, newpp,
                // ppo; if no entry qualifies, nothing is inserted.
                total.al_assign.Insert(i+1, newpp);
                total.al_assign.Insert(i+2, ppo);
                break;
            }
            //--------------------------------------------------------
            newpp.rect_area = new Rectangle(    -l.i_Unit_T_WidthH,
                                                -l.i_Unit_Text_HightH, 
                                                l.i_Unit_T_WidthH*2,
                                                l.i_Unit_Text_HightH*2);
            ppo.rect_area =    new Rectangle(   -p[0].X,
                                                -l.i_Unit_Text_HightH, 
                                                p[0].X + p[0].Y ,
                                                l.i_Unit_Text_HightH*2);


            al.Add(newpp);
            al.Add(ppo);
            //--------------------------------------------------------
            newpp.no =  l.i_al_data;
            // Numbers come from the counter, newpp first and then ppo, each appended to l.al_data;
            // al ends as [newpp, ppo].
            l.i_al_data ++;
            l.al_data.Add(newpp);

            ppo.no =   l.i_al_data;
            l.i_al_data ++;
            l.al_data.Add(ppo);

            newpp.level = ppo.level = u.level;
            newpp.kind     = 2;
            ppo.kind      = 1;

        }



        //-------------------------------------------------------------------------
        /// <summary>
        /// 右移行T作成
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_RIGHT_T_GET(DRAW_UNIT u,ArrayList al)
        {
            int i;
            L        l = L.GetInstance();
            DRAW_LEVEL total;
            DRAW_UNIT pp = new DRAW_UNIT();

            al.Clear();
            total = DRAW_LEVEL_GET(u.level);

            //-------------------------------------------------------
            // 挿入位置検索
            //-------------------------------------------------------
            pp.p_center.Y = u.p_center.Y                        ;
            // A T-width unit touching u's right edge; no units are shifted.
            pp.p_center.X = u.p_center.X + u.rect_area.Right + l.i_Unit_T_WidthH;
            pp.b_移動 = true;

            // Inserted right after the last entry whose centre is not right of u.
            for(i = total.al_assign.Count -1 ; i>= 0 ; i--)
            {
                var pT = (DRAW_UNIT)total.al_assign[i];
                if(pT.p_center.X > u.p_center.X)
                    continue;
                total.al_assign.Insert(i+1, pp);
                break;
            }
            //--------------------------------------------------------
            pp.rect_area = new Rectangle(    -l.i_Unit_T_WidthH,
                                             -l.i_Unit_Text_HightH, 
                                            l.i_Unit_T_WidthH*2,
                                            l.i_Unit_Text_HightH*2);
            al.Add(pp);
            //--------------------------------------------------------
            pp.no = l.i_al_data;
            // pp.no takes the counter before it is advanced, then pp is appended to l.al_data.
            l.i_al_data ++;
            l.al_data.Add(pp);
            pp.level     = u.level;
            pp.kind     = 2;

        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 右移行U作成/指定された位置に作成する
        ///     通常は1個目の指定文字列要素
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_RIGHT_U_GET(int level, int pl,int pr,ArrayList al,Point[] p)
        {
            int             i, len;
            Point[]        pcenter = null;
            L            l = L.GetInstance();
            DRAW_LEVEL     total;
            ArrayList    tal = new ArrayList();

            al.Clear();

            total = DRAW_LEVEL_GET(level);

            // Needed room is the unit width plus two side spaces; if pl + len passes pr, the unit
            // whose left edge is exactly pr moves right by the excess. Example: pl 100, pr 180,
            // side space 10, p[0] = (30,40): len 90, excess 10.
            len = l.i_Unit_Text_Side_Space*2
                + p[0].X + p[0].Y // 自分
                ;
            if(pl + len > pr)
            {
                len = pl + len - pr;
                //--------------------------------------------
                // 右の同siteを右にシフトさせて間隔を作る
                //--------------------------------------------
                foreach(DRAW_UNIT iu in total.al_assign)
                {
                    if(iu.p_center.X + iu.rect_area.Left != pr)
                        continue;
                    DRAW_UNIT_SHIFT_RIGHT(iu,len);
                    break;
                }

            }
            // The value passed is pl + side space + half the width rounded up: 100 + 10 + 35 = 145
            // in the example; it depends only on pl, which the shift does not move.
            len = pl + l.i_Unit_Text_Side_Space + ((p[0].X + p[0].Y +1)/2);
            pcenter = new Point[1];
            pcenter[0].X = p[0].X;
            pcenter[0].Y = p[0].Y;
            DRAW_UNIT_DIRECT_N_GET(level,   // まずは左から配置するための処置
                                    len,
                                    pcenter,
                                    tal);
            // The first unit in tal becomes the result and is marked kind 1.
            DRAW_UNIT pp = (DRAW_UNIT)tal[0];
            pp.kind = 1;
            al.Add(tal[0]);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 右移行UTU作成
        ///     通常は2個目の指定文字列要素
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_RIGHT_UTU_GET(int level,ArrayList al, Point[] p)
        {
            int        i       = 0;

            L            l           = L.GetInstance();
            DRAW_LEVEL     total                = null;
            Point[]        pcenter = null;
            ArrayList    tal                    = new ArrayList();

            Debug.Assert(p[0].X > 0 && p[1].X > 0);
            al.Clear();

            //-----------------------
            total = DRAW_LEVEL_GET(level);
            //-----------------------

            pcenter = new Point[1];
            pcenter[0].X = p[0].X;
            pcenter[0].Y = p[0].Y;
            // Same as the left variant except DRAW_UNITS_GET gets 0 instead of −1; i is a ref
            // argument that is not read afterwards.
            DRAW_UNITS_GET(
                tal,
                total,
                pcenter,
                0,
                ref i);

            DRAW_UNIT pp = (DRAW_UNIT)tal[0];
            pp.kind = 1;
            al.Add(tal[0]);

            pcenter = new Point[1];
            pcenter[0].X = p[1].X;
            pcenter[0].Y = p[1].Y;
            // With shift true, units right of pp are pushed right to make room; al ends as [pp, T,
            // partner].
            DRAW_UNIT_RIGHT_PARTNER_GET(
                pp,
                tal,
                true,
                pcenter
                );
            al.Add(tal[0]);
            al.Add(tal[1]);
        }

        //-------------------------------------------------------------------------
        /// <summary>
        /// 右移行UTU作成
        ///     通常は2個目の指定文字列要素
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_RIGHT_UTU_GET( int level,int pl, int pr,ArrayList al, Point[] p)
        {
            int            i, len;
            Point[]        pcenter = null;

            L            l = L.GetInstance();
            DRAW_LEVEL     total;
            ArrayList    tal = new ArrayList();

            Debug.Assert(p[0].X > 0 && p[1].X > 0);
            al.Clear();

            total = DRAW_LEVEL_GET(level);

            //------------------------------------------------
            // 右側に自分の位置があるかを検討する
            //------------------------------------------------
            len = l.i_Unit_Text_Side_Space*2
                    + p[0].X + p[0].Y   // Unit横幅
                    + p[1].X + p[1].Y   // 仮オブジェクト横幅
                    + l.i_Unit_T_WidthH*2;
            // len covers both unit widths, the T width and two side spaces; if that does not fit
            // between pl and pr, the first unit starting exactly at pr moves right by pl + len −
            // pr.
            if(pl + len > pr)
            {
                len = pl + len - pr;

                //--------------------------------------------
                // 左の同siteを右にシフトさせて間隔を作る
                //--------------------------------------------
                foreach(DRAW_UNIT iu in total.al_assign)
                {
                    if(iu.p_center.X + iu.rect_area.Left != pr)
                        continue;
                    DRAW_UNIT_SHIFT_RIGHT(iu,len);
                    break;
                }
            }
            // The value passed is pl + side space + p[0].X; with pl 100, side space 10 and p[0].X
            // 30 that is 140.
            len = pl + l.i_Unit_Text_Side_Space + p[0].X;
            //------------------------------------------------
            // 新しい位置を決定
            //------------------------------------------------
            pcenter = new Point[1];
            pcenter[0].X = p[0].X;
            pcenter[0].Y = p[0].Y;

            DRAW_UNIT_DIRECT_N_GET(level,len,pcenter,tal);
            DRAW_UNIT uuu = (DRAW_UNIT)tal[0];
            uuu.kind = 1;
            al.Add(tal[0]);

            pcenter = new Point[1];
            pcenter[0].X = p[1].X;
            pcenter[0].Y = p[1].Y;
            // shift is false because the room was made before placing; al ends as [unit, T,
            // partner].
            DRAW_UNIT_RIGHT_PARTNER_GET(uuu,
                                       tal,
                                       false,   // シフトなし
                                       pcenter);
            al.Add(tal[0]);
            al.Add(tal[1]);

        }


        //-------------------------------------------------------------------------
        /// <summary>
        /// DRAW_UNITのbrother関係のlinkを作る  listの前後格納unitをlinkする
        /// </summary>
        //-------------------------------------------------------------------------
        static public void DRAW_UNIT_SET_BROTHER(ArrayList al)
        {
            // An empty list changes nothing.
            if(al.Count <= 0)
                return ;

            // Links neighbours by no in list order: each unit's younger is the previous entry and
            // its elder the next. The first unit's younger and the last unit's elder are not
            // written and keep their old values, so a one-element list is left as it was.
            for(int i = 0 ; i <  al.Count ; i++)
            {
                var uu = (DRAW_UNIT) al[i];
                if(i > 0)
                {
                    var uu2 = (DRAW_UNIT)al[i-1];
                    uu.younger = uu2.no;
                }
                if(i < al.Count - 1)
                {
                    var uu3 = (DRAW_UNIT)al[i+1];
                    uu.elder = uu3.no;
                }
            }
        }

    }
}
