/*
 * Records the live settings held by the singleton L as an undo/redo history and scales drawing
 * sizes by the display magnification. Add_SAVE compares the live settings with the entry at cursor
 * l.i_POS in l.al_SAVE, field by field and list by list, and returns without change when all
 * match. Otherwise it drops every entry after the cursor, appends a new SAVE filled from the same
 * fields, and moves the cursor onto it. The BIAS_ helpers multiply a font size, int, decimal or
 * point by d_倍率 × d_補正係数, and return the value unchanged while b_印刷 is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing ;
using System.Management ;
using Microsoft.VisualBasic;
using System.Drawing;
using System.Xml.Serialization;

namespace 家系
{
    public static partial class Program
    {
        #region ADDSA2015/03/07時点
        /// <summary>
        /// 処理結果を元にSAVE値を作成、Queueに登録
        /// </summary>
        public static void Add_SAVE()
        {
            // L holds every live setting; al_SAVE is the history list and i_POS the index of the
            // current entry, with -1 meaning no entry is current.
            L l = L.GetInstance();
            // The duplicate check runs only when there is history and a current entry; in every
            // other case control falls through to the append path below.
            if (l.al_SAVE.Count != 0 && l.i_POS != -1)
            {
                // Each operand compares one saved field of the current entry with its live
                // counterpart, and && stops at the first mismatch, so the loops below never run
                // when any setting differs. Strings and Color compare by value, while Font, a
                // class without an == overload, compares by reference. papersize is compared by
                // name, width and height rather than as a whole object. The final al_PATH.Count
                // test lets the loop below index both lists without a range check.
                if (((SAVE)l.al_SAVE[l.i_POS]).主人公 == l.personal.p.org_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).優先表示 == l.b_prioritize_man &&
                    ((SAVE)l.al_SAVE[l.i_POS]).生存者二重枠 == l.b_alive_double &&
                    ((SAVE)l.al_SAVE[l.i_POS]).生存者背景塗潰し == l.b_alive_back &&
                    ((SAVE)l.al_SAVE[l.i_POS]).生存者背景色 == l.c_alive_back &&
                    ((SAVE)l.al_SAVE[l.i_POS]).死亡者二重枠 == l.b_dead_double &&
                    ((SAVE)l.al_SAVE[l.i_POS]).死亡者背景塗潰し == l.b_dead_back &&
                    ((SAVE)l.al_SAVE[l.i_POS]).死亡者背景色 == l.c_dead_back &&
                    ((SAVE)l.al_SAVE[l.i_POS]).回転文字 == l.st_rotation_char &&
                    ((SAVE)l.al_SAVE[l.i_POS]).再描画時再読込 == l.b_reread &&
                    ((SAVE)l.al_SAVE[l.i_POS]).氏名高さ半分 == l.i_Unit_Text_HightH &&
                    ((SAVE)l.al_SAVE[l.i_POS]).氏名幅半分 == l.i_Unit_Text_WidthH &&
                    ((SAVE)l.al_SAVE[l.i_POS]).婚姻幅半分 == l.i_Unit_T_WidthH &&
                    ((SAVE)l.al_SAVE[l.i_POS]).氏名間隔 == l.i_Unit_Text_Side_Space &&
                    ((SAVE)l.al_SAVE[l.i_POS]).親子結合高さ == l.i_Unit_Line_HightH &&
                    ((SAVE)l.al_SAVE[l.i_POS]).結合線色 == l.c_connect &&
                    ((SAVE)l.al_SAVE[l.i_POS]).結合線幅 == l.d_connect_Width &&
                    ((SAVE)l.al_SAVE[l.i_POS]).主人公枠表示 == l.b_frame &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男性枠表示 == l.b_man_frame &&
                    ((SAVE)l.al_SAVE[l.i_POS]).女性枠表示 == l.b_woman_frame &&
                    ((SAVE)l.al_SAVE[l.i_POS]).主人公線種 == l.i_line_kind &&
                    ((SAVE)l.al_SAVE[l.i_POS]).主人公線色 == l.c_line &&
                    ((SAVE)l.al_SAVE[l.i_POS]).主人公線幅 == l.d_line_span &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男性線種 == l.i_line_kind_man &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男性線色 == l.c_line_man &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男性線幅 == l.d_line_span_man &&
                    ((SAVE)l.al_SAVE[l.i_POS]).女性線種 == l.i_line_kind_woman &&
                    ((SAVE)l.al_SAVE[l.i_POS]).女性線色 == l.c_line_woman &&
                    ((SAVE)l.al_SAVE[l.i_POS]).女性線幅 == l.d_line_span_woman &&
                    ((SAVE)l.al_SAVE[l.i_POS]).数字枠 == l.i_ref &&
                    ((SAVE)l.al_SAVE[l.i_POS]).主人公フォント == l.f_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).主人公色 == l.c_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男性フォント == l.f_man_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男性色 == l.c_man_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).女性フォント == l.f_woman_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).女性色 == l.c_woman_name &&
                    ((SAVE)l.al_SAVE[l.i_POS]).丸文字フォント == l.f_marumoji &&
                    ((SAVE)l.al_SAVE[l.i_POS]).丸文字色 == l.c_marumoji &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調フォント == l.f_強調 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調色 == l.c_強調 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調枠表示 == l.b_強調_frame &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調線種 == l.i_強調_kind &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調線色 == l.c_強調線色 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調線幅 == l.d_強調_span &&
                    ((SAVE)l.al_SAVE[l.i_POS]).付随枠表示 == l.b_info_frame &&
                    ((SAVE)l.al_SAVE[l.i_POS]).付随枠色 == l.c_info &&
                    ((SAVE)l.al_SAVE[l.i_POS]).付随枠線種 == l.i_line_kind_info &&
                    ((SAVE)l.al_SAVE[l.i_POS]).付随枠線幅 == l.d_info_Width &&
                    ((SAVE)l.al_SAVE[l.i_POS]).上余白 == l.i_上余白 && ((SAVE)l.al_SAVE[l.i_POS]).左余白 == l.i_左余白 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).プリンタ名 == l.st_PrinterName &&
                   ((SAVE)l.al_SAVE[l.i_POS]).papersize.PaperName == l.papersize.PaperName && ((SAVE)l.al_SAVE[l.i_POS]).papersize.Width == l.papersize.Width
                    && ((SAVE)l.al_SAVE[l.i_POS]).papersize.Height == l.papersize.Height &&
                    ((SAVE)l.al_SAVE[l.i_POS]).用紙縦横 == l.b_tate &&
                    ((SAVE)l.al_SAVE[l.i_POS]).読み併記 == l.b_読み &&
                    ((SAVE)l.al_SAVE[l.i_POS]).和暦表示 == l.b_和暦表示 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調塗潰し == l.b_強調塗潰し &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調塗潰し色 == l.c_強調 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).強調表示 == l.b_強調表示 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).縦表示 == l.b_縦表示 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).氏名左寄せ == l.b_氏名左寄せ &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_PATH.Count == l.al_PATH.Count
                    ) {
                    // b_same starts true and is cleared on the first differing element; every loop
                    // below also tests it, so checking stops as soon as one difference is found.
                    bool b_same = true;
                    QUEUE q1, q2;
                    // Elements are compared pairwise at the same index, so the same QUEUE items in
                    // a different order count as a change.
                    for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_PATH.Count; i++)
                    {
                        q1 = (QUEUE)((SAVE)l.al_SAVE[l.i_POS]).al_PATH[i];
                        q2 = (QUEUE)l.al_PATH[i];
                        // Equality of a path element is decided by QUEUE.same, not by reference.
                        if (q1.same(q2) == false) b_same = false;
                    }
                    // The HEADER count is not part of the condition above, so it is checked here;
                    // a different count sets b_same to false without comparing elements.
                    if (((SAVE)l.al_SAVE[l.i_POS]).al_HEADER.Count == l.al_HEADER.Count)
                    {
                        HEADER head1, head2;
                        for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_HEADER.Count; i++)
                        {
                            head1 = (HEADER)((SAVE)l.al_SAVE[l.i_POS]).al_HEADER[i];
                            head2 = (HEADER)l.al_HEADER[i];
                            if (head1.same(head2) == false) b_same = false;
                        }
                    }
                    else b_same = false;
                    //以下血統の処理。
                    if (b_same && ((SAVE)l.al_SAVE[l.i_POS]).血統主人公見出しフォント == l.血統_f_head_head &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統主人公見出し色 == l.血統_c_head_head &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統主人公明細フォント == l.血統_f_head_detail &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統主人公明細色 == l.血統_c_head_detail &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統血縁者見出しフォント == l.血統_f_detail_head &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統血縁者見出し色 == l.血統_c_detail_head &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統血縁者明細フォント == l.血統_f_detail_detail &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統血縁者明細色 == l.血統_c_detail_detail &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統_st_PrinterName == l.血統_st_PrinterName &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統_papersize.PaperName == l.血統_papersize.PaperName &&
                     ((SAVE)l.al_SAVE[l.i_POS]).血統_papersize.Width == l.血統_papersize.Width
                     && ((SAVE)l.al_SAVE[l.i_POS]).血統_papersize.Height == l.血統_papersize.Height &&
                    ((SAVE)l.al_SAVE[l.i_POS]).血統用紙 == l.血統_b_tate &&
                    ((SAVE)l.al_SAVE[l.i_POS]).以降全て == l.b_以降全て &&
                    ((SAVE)l.al_SAVE[l.i_POS]).名前順 == l.b_名前順 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).誕生日 == l.b_誕生日 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).誕生日死亡者を除く == l.b_誕生日死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).誕生日上限年齢 == l.i_誕生日上限年齢 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).七五三 == l.b_七五三 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).七五三満年齢 == l.b_七五三満年齢 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).男子三歳 == l.b_男子三歳 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).長寿祝い == l.b_長寿祝い &&
                    ((SAVE)l.al_SAVE[l.i_POS]).年忌 == l.b_年忌 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).お七夜 == l.b_お七夜 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).お七夜死亡者を除く == l.b_お七夜死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).お宮参り == l.b_お宮参り &&
                    ((SAVE)l.al_SAVE[l.i_POS]).お宮参り死亡者を除く == l.b_お宮参り死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).お宮参り男の子日数 == l.i_お宮参り男の子日数 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).お宮参り女の子日数 == l.i_お宮参り女の子日数 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).御百日祝い == l.b_御百日祝い &&
                    ((SAVE)l.al_SAVE[l.i_POS]).御百日祝い死亡者を除く == l.b_御百日祝い死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).御百日祝い日数 == l.st_御百日祝い日数 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).初正月 == l.b_初正月 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).初正月死亡者を除く == l.b_初正月死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).初節句 == l.b_初節句 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).初節句死亡者を除く == l.b_初節句死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).七五三死亡者を除く == l.b_七五三死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).幼稚園入園 == l.b_幼稚園入園 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).幼稚園死亡者を除く == l.b_幼稚園死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).小学校入学 == l.b_小学校入学 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).小学校死亡者を除く == l.b_小学校死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).成人祝い == l.b_成人祝い &&
                    ((SAVE)l.al_SAVE[l.i_POS]).成人祝い死亡者を除く == l.b_成人祝い死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).指定日 == l.b_指定日 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).成人の日.MONTH == l.d_成人の日.MONTH &&
                    ((SAVE)l.al_SAVE[l.i_POS]).成人の日.DAY == l.d_成人の日.DAY &&
                    ((SAVE)l.al_SAVE[l.i_POS]).長寿祝い死亡者を除く == l.b_長寿祝い死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_お七夜.Count == l.al_お七夜.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_お宮参り.Count == l.al_お宮参り.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_御百日祝い.Count == l.al_御百日祝い.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_初正月.Count == l.al_初正月.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_誕生日.Count == l.al_誕生日.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_初節句.Count == l.al_初節句.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_七五三等.Count == l.al_七五三等.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_幼稚園入園.Count == l.al_幼稚園入園.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_保育園対象年齢.Count == l.al_保育園対象年齢.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_小学校入学.Count == l.al_小学校入学.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_学校.Count == l.al_学校.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_成人祝い.Count == l.al_成人祝い.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_長寿祝い.Count == l.al_長寿祝い.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_長寿項目.Count == l.al_長寿項目.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_年忌.Count == l.al_年忌.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).al_年忌項目.Count == l.al_年忌項目.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).全付随情報出力 == l.b_全付随情報出力 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).参照出力 == l.b_参照出力 && ((SAVE)l.al_SAVE[l.i_POS]).URL == l.b_URL &&
                    ((SAVE)l.al_SAVE[l.i_POS]).参照名 == l.b_参照名 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_右.Count == l.s_付随情報.付随位置.al_右.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_左.Count == l.s_付随情報.付随位置.al_左.Count &&
                    ((SAVE)l.al_SAVE[l.i_POS]).読込上限サイズ == l.i_読込上限サイズ &&
                    ((SAVE)l.al_SAVE[l.i_POS]).読込格納サイズ == l.i_読込格納サイズ &&
                    ((SAVE)l.al_SAVE[l.i_POS]).st_基準日 == l.st_基準日 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).b_年齢死亡者を除く == l.b_年齢死亡者を除く &&
                    ((SAVE)l.al_SAVE[l.i_POS]).i_行間 == l.i_行間 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).b_和暦基準日 == l.b_和暦基準日 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).b_年齢小数 == l.b_年齢小数 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).b_満接頭文字 == l.b_満接頭文字 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).i_縁間 == l.i_縁間 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).i_氏名上下縁間 == l.i_氏名上下縁間 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).i_氏名左右縁間 == l.i_氏名左右縁間 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).印刷イメージ表示 == l.b_same_printer &&
                    ((SAVE)l.al_SAVE[l.i_POS]).b_全角基準日 == l.b_全角基準日 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).d_補正係数 == l.d_補正係数 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).d_倍率 == l.d_倍率 &&
                    ((SAVE)l.al_SAVE[l.i_POS]).b_縦均等 == l.b_縦均等 && ((SAVE)l.al_SAVE[l.i_POS]).b_横均等 == l.b_横均等) {
                        // This block runs only when paths and headers matched and every
                        // second-stage setting and list count matched. The counts were therefore
                        // already equal in the condition above, so each loop indexes both lists in
                        // range.
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_お七夜.Count == l.al_お七夜.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_お七夜.Count; i++)
                            {
                                // The (string) casts make != use string value comparison; on the
                                // raw ArrayList elements, typed as object, != would compare
                                // references.
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_お七夜[i] != (string)l.al_お七夜[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_お宮参り.Count == l.al_お宮参り.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_お宮参り.Count; i++)
                            {
                                // Each list below follows the same pattern: element-wise,
                                // order-sensitive comparison that clears b_same on the first
                                // difference.
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_お宮参り[i] != (string)l.al_お宮参り[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_御百日祝い.Count == l.al_御百日祝い.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_御百日祝い.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_御百日祝い[i] != (string)l.al_御百日祝い[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_初正月.Count == l.al_初正月.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_初正月.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_初正月[i] != (string)l.al_初正月[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_誕生日.Count == l.al_誕生日.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_誕生日.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_誕生日[i] != (string)l.al_誕生日[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_初節句.Count == l.al_初節句.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_初節句.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_初節句[i] != (string)l.al_初節句[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_七五三等.Count == l.al_七五三等.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_七五三等.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_七五三等[i] != (string)l.al_七五三等[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_幼稚園入園.Count == l.al_幼稚園入園.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_幼稚園入園.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_幼稚園入園[i] != (string)l.al_幼稚園入園[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_保育園対象年齢.Count == l.al_保育園対象年齢.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_保育園対象年齢.Count; i++)
                            {
                                // This list holds boxed ints, and the (int) casts unbox them so
                                // the values are compared rather than the box objects.
                                if ((int)((SAVE)l.al_SAVE[l.i_POS]).al_保育園対象年齢[i] != (int)l.al_保育園対象年齢[i]) b_same = false;
                            }
                        }
                        else b_same = false;

                        if (((SAVE)l.al_SAVE[l.i_POS]).al_小学校入学.Count == l.al_小学校入学.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_小学校入学.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_小学校入学[i] != (string)l.al_小学校入学[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_学校.Count == l.al_学校.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_学校.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_学校[i] != (string)l.al_学校[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_成人祝い.Count == l.al_成人祝い.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_成人祝い.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_成人祝い[i] != (string)l.al_成人祝い[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_長寿祝い.Count == l.al_長寿祝い.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_長寿祝い.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_長寿祝い[i] != (string)l.al_長寿祝い[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_長寿項目.Count == l.al_長寿項目.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_長寿項目.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_長寿項目[i] != (string)l.al_長寿項目[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_年忌.Count == l.al_年忌.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_年忌.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_年忌[i] != (string)l.al_年忌[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).al_年忌項目.Count == l.al_年忌項目.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).al_年忌項目.Count; i++)
                            {
                                if ((string)((SAVE)l.al_SAVE[l.i_POS]).al_年忌項目[i] != (string)l.al_年忌項目[i]) b_same = false;
                            }
                        }
                        else b_same = false;
                        //付随情報。
                        付随情報明細 s1, s2;
                        // Attached-information entries are compared with 付随情報明細.same, the
                        // right-side list first and then the left-side list, in order.
                        if (((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_右.Count == l.s_付随情報.付随位置.al_右.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_右.Count; i++)
                            {
                                s1 = (付随情報明細)((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_右[i];
                                s2 = (付随情報明細)l.s_付随情報.付随位置.al_右[i];
                                if (s1.same(s2) == false) b_same = false;
                            }
                        }
                        else b_same = false;
                        if (((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_左.Count == l.s_付随情報.付随位置.al_左.Count)
                        {
                            for (int i = 0; b_same && i < ((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_左.Count; i++)
                            {
                                s1 = (付随情報明細)((SAVE)l.al_SAVE[l.i_POS]).付随情報.付随位置.al_左[i];
                                s2 = (付随情報明細)l.s_付随情報.付随位置.al_左[i];
                                if (s1.same(s2) == false) b_same = false;
                            }
                        }
                        else b_same = false;
                        // Everything matched, so the live state already equals the current entry:
                        // nothing is added and i_POS stays where it is.
                        if (b_same) return;
                    }
                }
            }

            //処理結果が違っているなら次へ。
            if (l.al_SAVE.Count > 0 && (l.al_SAVE.Count - 1) > l.i_POS)
            {
                //現在の場所と末端を比較して末端の方が多ければ、現在位置から末端までを消す。=他に帰ってから新たな編集に移ったとき、消失する。
                for (int i = l.al_SAVE.Count - 1; i > l.i_POS; i--)
                {
                    // Removal runs from the end downward so earlier indexes do not shift during
                    // the loop. For example, with Count 5 and i_POS 2, indexes 4 and 3 are
                    // removed, Count becomes 3, and the new entry below lands at index 3.
                    l.al_SAVE.RemoveAt(i);
                }
            }
            // The new entry always goes at the end, after any entries past the cursor have been
            // dropped.
            SAVE s = new SAVE();
            l.al_SAVE.Add(s);
            // The cursor is set to the new last entry, so one call to Add_SAVE always ends with
            // i_POS == Count - 1 unless it returned early.
            l.i_POS = l.al_SAVE.Count - 1;
            // Once at least two entries exist (i_POS > 0), both save buttons on the
            // display-condition form are enabled. The null check skips this when that form does
            // not exist.
            if (l.i_POS > 0 && myRoots.s_Form_家系図.s_表示条件 != null) myRoots.s_Form_家系図.s_表示条件.新規保存B.Enabled = myRoots.s_Form_家系図.s_表示条件.保存B.Enabled = true;
            // The fields assigned here mirror the comparisons above one for one. A setting added
            // to one side must be added to the other, or equal states would be saved twice or
            // changes would be missed.
            s.主人公 = l.personal.p.org_name;
            s.優先表示 = l.b_prioritize_man;
            s.生存者二重枠 = l.b_alive_double;
            s.生存者背景塗潰し = l.b_alive_back;
            s.生存者背景色 = l.c_alive_back;
            s.死亡者二重枠 = l.b_dead_double;
            s.死亡者背景塗潰し = l.b_dead_back;
            s.死亡者背景色 = l.c_dead_back;
            s.回転文字 = l.st_rotation_char;
            s.再描画時再読込 = l.b_reread;
            s.氏名高さ半分 = l.i_Unit_Text_HightH;
            s.氏名幅半分 = l.i_Unit_Text_WidthH;
            s.婚姻幅半分 = l.i_Unit_T_WidthH;
            s.氏名間隔 = l.i_Unit_Text_Side_Space;
            s.親子結合高さ = l.i_Unit_Line_HightH;
            s.結合線色 = l.c_connect;
            s.結合線幅 = l.d_connect_Width;
            s.主人公枠表示 = l.b_frame;
            s.男性枠表示 = l.b_man_frame;
            s.女性枠表示 = l.b_woman_frame;
            s.主人公線種 = l.i_line_kind;
            s.主人公線色 = l.c_line;
            s.主人公線幅 = l.d_line_span;
            s.男性線種 = l.i_line_kind_man;
            s.男性線色 = l.c_line_man;
            s.男性線幅 = l.d_line_span_man;
            s.女性線種 = l.i_line_kind_woman;
            s.女性線色 = l.c_line_woman;
            s.女性線幅 = l.d_line_span_woman;
            s.数字枠 = l.i_ref;
            s.主人公フォント = l.f_name;
            s.主人公色 = l.c_name;
            s.男性フォント = l.f_man_name;
            s.男性色 = l.c_man_name;
            s.女性フォント = l.f_woman_name;
            s.女性色 = l.c_woman_name;
            s.丸文字フォント = l.f_marumoji;
            s.丸文字色 = l.c_marumoji;
            s.強調フォント = l.f_強調;
            s.強調色 = l.c_強調;
            s.強調枠表示 = l.b_強調_frame;
            s.強調線種 = l.i_強調_kind;
            s.強調線色 = l.c_強調線色;
            s.強調線幅 = l.d_強調_span;
            s.付随枠表示 = l.b_info_frame;
            s.付随枠色 = l.c_info;
            s.付随枠線種 = l.i_line_kind_info;
            s.付随枠線幅 = l.d_info_Width;
            s.上余白 = l.i_上余白;
            s.左余白 = l.i_左余白;
            s.プリンタ名 = l.st_PrinterName;
            // The paper size is stored as assigned; the comparison above checks its name, width
            // and height instead of object identity.
            s.papersize = l.papersize;
            s.用紙縦横 = l.b_tate;
            s.読み併記 = l.b_読み;
            s.和暦表示 = l.b_和暦表示;
            s.強調塗潰し = l.b_強調塗潰し;
            s.強調塗潰し色 = l.c_強調;
            s.強調表示 = l.b_強調表示;
            s.縦表示 = l.b_縦表示;
            s.氏名左寄せ = l.b_氏名左寄せ;
            // Clearing before filling makes the entry hold exactly the live items in the same
            // order, whatever the new SAVE started with.
            s.al_PATH.Clear();
            foreach (QUEUE q1 in l.al_PATH)
            {

                // Each path element goes into a new QUEUE filled by copy, so the saved list holds
                // its own QUEUE objects rather than the live ones.
                QUEUE q = new QUEUE();
                q.copy(q1);
                s.al_PATH.Add(q);

            }
            s.al_HEADER.Clear();
            foreach (HEADER h1 in l.al_HEADER)
            {
                // Headers are stored the same way: a new HEADER per live entry, filled by copy.
                HEADER h = new HEADER();
                h.copy(h1);
                s.al_HEADER.Add(h);
            }
            s.血統主人公見出しフォント = l.血統_f_head_head;
            s.血統主人公見出し色 = l.血統_c_head_head;
            s.血統主人公明細フォント = l.血統_f_head_detail;
            s.血統主人公明細色 = l.血統_c_head_detail;
            s.血統血縁者見出しフォント = l.血統_f_detail_head;
            s.血統血縁者見出し色 = l.血統_c_detail_head;
            s.血統血縁者明細フォント = l.血統_f_detail_detail;
            s.血統血縁者明細色 = l.血統_c_detail_detail;
            s.血統_st_PrinterName = l.血統_st_PrinterName;
            s.血統_papersize = l.血統_papersize;
            s.血統用紙 = l.血統_b_tate;
            s.以降全て = l.b_以降全て;
            s.名前順 = l.b_名前順;
            s.誕生日 = l.b_誕生日;
            s.誕生日死亡者を除く = l.b_誕生日死亡者を除く;
            s.誕生日上限年齢 = l.i_誕生日上限年齢;
            s.七五三 = l.b_七五三;
            s.七五三満年齢 = l.b_七五三満年齢;
            s.男子三歳 = l.b_男子三歳;
            s.長寿祝い = l.b_長寿祝い;
            s.年忌 = l.b_年忌;
            s.お七夜 = l.b_お七夜;
            s.お七夜死亡者を除く = l.b_お七夜死亡者を除く;
            s.お宮参り = l.b_お宮参り;
            s.お宮参り死亡者を除く = l.b_お宮参り死亡者を除く;
            s.お宮参り男の子日数 = l.i_お宮参り男の子日数;
            s.お宮参り女の子日数 = l.i_お宮参り女の子日数;
            s.御百日祝い = l.b_御百日祝い;
            s.御百日祝い死亡者を除く = l.b_御百日祝い死亡者を除く;
            s.御百日祝い日数 = l.st_御百日祝い日数;
            s.初正月 = l.b_初正月;
            s.初正月死亡者を除く = l.b_初正月死亡者を除く;
            s.初節句 = l.b_初節句;
            s.初節句死亡者を除く = l.b_初節句死亡者を除く;
            s.七五三死亡者を除く = l.b_七五三死亡者を除く;
            s.幼稚園入園 = l.b_幼稚園入園;
            s.幼稚園死亡者を除く = l.b_幼稚園死亡者を除く;
            s.小学校入学 = l.b_小学校入学;
            s.小学校死亡者を除く = l.b_小学校死亡者を除く;
            s.成人祝い = l.b_成人祝い;
            s.成人祝い死亡者を除く = l.b_成人祝い死亡者を除く;
            s.指定日 = l.b_指定日;
            s.成人の日.MONTH = l.d_成人の日.MONTH;
            s.成人の日.DAY = l.d_成人の日.DAY;
            s.長寿祝い死亡者を除く = l.b_長寿祝い死亡者を除く;
            // The string lists are rebuilt by adding each live string in order; strings cannot be
            // changed in place, so sharing them with the live lists does not tie the two together.
            s.al_お七夜.Clear();
            foreach (string st in l.al_お七夜) s.al_お七夜.Add(st);
            s.al_お宮参り.Clear();
            foreach (string st in l.al_お宮参り) s.al_お宮参り.Add(st);
            s.al_御百日祝い.Clear();
            foreach (string st in l.al_御百日祝い) s.al_御百日祝い.Add(st);
            s.al_初正月.Clear();
            foreach (string st in l.al_初正月) s.al_初正月.Add(st);
            s.al_誕生日.Clear();
            foreach (string st in l.al_誕生日) s.al_誕生日.Add(st);
            s.al_初節句.Clear();
            foreach (string st in l.al_初節句) s.al_初節句.Add(st);
            s.al_七五三等.Clear();
            foreach (string st in l.al_七五三等) s.al_七五三等.Add(st);
            s.al_幼稚園入園.Clear();
            foreach (string st in l.al_幼稚園入園) s.al_幼稚園入園.Add(st);
            s.al_保育園対象年齢.Clear();
            // The nursery-age list holds ints, which are boxed again as they are added.
            foreach (int i in l.al_保育園対象年齢) s.al_保育園対象年齢.Add(i);
            s.al_小学校入学.Clear();
            foreach (string st in l.al_小学校入学) s.al_小学校入学.Add(st);
            s.al_学校.Clear();
            foreach (string st in l.al_学校) s.al_学校.Add(st);
            s.al_成人祝い.Clear();
            foreach (string st in l.al_成人祝い) s.al_成人祝い.Add(st);
            s.al_長寿祝い.Clear();
            foreach (string st in l.al_長寿祝い) s.al_長寿祝い.Add(st);
            s.al_長寿項目.Clear();
            foreach (string st in l.al_長寿項目) s.al_長寿項目.Add(st);
            s.al_年忌.Clear();
            foreach (string st in l.al_年忌) s.al_年忌.Add(st);
            s.al_年忌項目.Clear();
            foreach (string st in l.al_年忌項目) s.al_年忌項目.Add(st);
            s.全付随情報出力 = l.b_全付随情報出力;
            s.参照出力 = l.b_参照出力;
            s.URL = l.b_URL;
            s.参照名 = l.b_参照名;

            // Both attached-information side lists are emptied before being refilled, so the saved
            // entry mirrors the live right and left lists exactly.
            s.付随情報.付随位置.al_右.Clear();
            s.付随情報.付随位置.al_左.Clear();

            foreach (付随情報明細 s1 in l.s_付随情報.付随位置.al_右)
            {
                // A new 付随情報明細 is created per entry and filled by copy, keeping the saved detail
                // objects separate from the live ones.
                付随情報明細 s2 = new 付随情報明細();
                s2.copy(s1);
                s.付随情報.付随位置.al_右.Add(s2);
            }
            foreach (付随情報明細 s1 in l.s_付随情報.付随位置.al_左)
            {
                付随情報明細 s2 = new 付随情報明細();
                s2.copy(s1);
                s.付随情報.付随位置.al_左.Add(s2);
            }

            // The remaining scalar settings are copied after the lists; their order does not
            // matter, as each assignment is independent.
            s.読込上限サイズ = l.i_読込上限サイズ;
            s.読込格納サイズ = l.i_読込格納サイズ;

            s.st_基準日 = l.st_基準日;
            s.b_年齢死亡者を除く = l.b_年齢死亡者を除く;
            s.i_行間 = l.i_行間;
            s.b_和暦基準日 = l.b_和暦基準日;
            s.b_年齢小数 = l.b_年齢小数;
            s.b_満接頭文字 = l.b_満接頭文字;
            s.i_縁間 = l.i_縁間;
            s.i_氏名上下縁間 = l.i_氏名上下縁間;
            s.i_氏名左右縁間 = l.i_氏名左右縁間;
            // The printer-image flag is stored from b_same_printer, which is the same pair the
            // comparison above checks.
            s.印刷イメージ表示 = l.b_same_printer;
            s.b_全角基準日 = l.b_全角基準日;
            s.d_補正係数 = l.d_補正係数;
            s.d_倍率 = l.d_倍率;
            s.b_縦均等 = l.b_縦均等;
            s.b_横均等 = l.b_横均等;
        }
        #endregion

        /// <summary>
        /// 操作単位倍率により補正したフォントを返す
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static Font BIAS_Font(Font f)
        {
            Font font;
            L l = L.GetInstance();
            // While printing, the caller's own Font is returned unscaled; a caller must not
            // dispose it then, which is why SET_文字範囲算出 disposes only when the returned font
            // differs from the original.
            if (l.b_印刷) return f;
            // The size is multiplied by both factors. For example, size 10 with d_倍率 1.5 and
            // d_補正係数 0.8 gives 12.
            float fi = (float)((double)f.Size * l.d_倍率 * l.d_補正係数);

            // The size is floored at 0.1 because the Font constructor rejects sizes that are zero
            // or negative, which a zero or tiny factor would produce.
            if (fi < 0.1) fi = 0.1f;
            // A new Font is created on every call outside printing, and the caller owns it and
            // must dispose it.
            font = new Font(f.FontFamily, fi, f.Style);
            return font;
        }

        /// <summary>
        /// Intを操作単位倍率にて補正して返す
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static int BIAS_Int32(int i)
        {
            L l = L.GetInstance();
            // The result is truncated toward zero, not rounded. For example, 7 × 1.5 × 1.0 = 10.5
            // returns 10.
            if (l.b_印刷) return i;
            else return (int)((double)i * l.d_倍率 * l.d_補正係数);
        }
        /// <summary>
        /// The decimal is converted to double for scaling and then to float; while printing it is
        /// only converted.
        /// </summary>
        public static float BIAS_float(decimal d)
        {
            L l = L.GetInstance();
            if (l.b_印刷) return (float)d;
            else return (float)((double)d * l.d_倍率 * l.d_補正係数);
        }
        /// <summary>
        /// Pointを操作単位倍率にて補正して返す
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Point BIAS_Point(Point p)
        {
            // X and Y are scaled separately and each truncated, so (7, 3) at factor 1.5 becomes
            // (10, 4).
            L l = L.GetInstance();
            if (l.b_印刷) return p;
            else return new Point((int)((double)p.X * l.d_倍率 * l.d_補正係数), (int)((double)p.Y * l.d_倍率 * l.d_補正係数));
        }

    }

}
