/*
 * Menu, redraw and print handlers of the main form, all sharing state through the singleton
 * returned by Program.L.GetInstance(). REDO steps forward in the saved-state history and copies
 * that snapshot back into the singleton's settings and lists, then refreshes the 条件設定 window if it
 * is open. The redraw handler can re-read the Excel file, reloads image files, refreshes the open
 * inquiry windows and calls Draw. Page setup, preview and print first apply the stored printer,
 * paper index and orientation to 家系図Doc, guarded by the s_print flag. After their dialogs they
 * write orientation, printer name and paper index back to the singleton. Draw checks the stored
 * printer name against the known printers, recomputes the paper index, updates the 条件設定 combos and
 * repaints 表示PB.
 */
namespace 家系
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;

    public partial class myRoots : Form
    {
        /// <summary>
        /// Moves one step forward in the history list s_L.al_SAVE and restores the snapshot at the
        /// new position into the singleton. i_POS == -1 means there is no history at all. At the
        /// last entry there is nothing to redo. Example: with Count 3, i_POS 1 becomes 2 and entry
        /// 2 is restored; with i_POS already 2 the method returns at once.
        /// </summary>
        private void REDO()
        {
            Program.L s_L = Program.L.GetInstance();
            if (s_L.i_POS == -1)
                return;
            // Count - 1 is the index of the newest snapshot, so i_POS must stay below it before it
            // can be incremented.
            if (s_L.i_POS >= s_L.al_SAVE.Count - 1)
                return;
            s_L.i_POS++;

            Program.SAVE saveD;

            Program.QUEUE queue;
            Program.HEADER s_HEADER;
            Program.付随情報明細 s_付随情報明細;


            // Read after the increment, so the restored state is the one at the new position and
            // not the one being left.
            saveD = (Program.SAVE)s_L.al_SAVE[s_L.i_POS];

            // org_name is set first so the name changes even when no record matches. The loop then
            // copies the first person in al_PERSONAL with that name, and their i_al_pos becomes
            // the drawing start. With no match, i_al_pos_start keeps its previous value.
            s_L.personal.p.org_name = saveD.主人公;
            foreach (Program.PERSONAL p in s_L.al_PERSONAL) if (p.p.org_name == saveD.主人公) { s_L.personal.COPY(p); s_L.i_al_pos_start = p.i_al_pos; break; }
            s_L.b_prioritize_man = saveD.優先表示;
            s_L.b_alive_double = saveD.生存者二重枠;
            s_L.b_alive_back = saveD.生存者背景塗潰し;
            s_L.c_alive_back = saveD.生存者背景色;
            s_L.b_dead_double = saveD.死亡者二重枠;
            s_L.b_dead_back = saveD.死亡者背景塗潰し;
            s_L.c_dead_back = saveD.死亡者背景色;
            s_L.st_rotation_char = saveD.回転文字;
            s_L.b_reread = saveD.再描画時再読込;

            // The half height, half width and spacing values restored here are layout sizes that
            // the drawing code reads from the singleton on the next paint.
            s_L.i_Unit_Text_HightH = saveD.氏名高さ半分;
            s_L.i_Unit_Text_WidthH = saveD.氏名幅半分;
            s_L.i_Unit_T_WidthH = saveD.婚姻幅半分;
            s_L.i_Unit_Text_Side_Space = saveD.氏名間隔;
            s_L.i_Unit_Line_HightH = saveD.親子結合高さ;
            s_L.c_connect = saveD.結合線色;
            s_L.d_connect_Width = saveD.結合線幅;

            s_L.b_frame = saveD.主人公枠表示;
            s_L.b_man_frame = saveD.男性枠表示;
            s_L.b_woman_frame = saveD.女性枠表示;
            s_L.i_line_kind = saveD.主人公線種;
            s_L.c_line = saveD.主人公線色;
            s_L.d_line_span = saveD.主人公線幅;
            s_L.i_line_kind_man = saveD.男性線種;
            s_L.c_line_man = saveD.男性線色;
            s_L.d_line_span_man = saveD.男性線幅;
            s_L.i_line_kind_woman = saveD.女性線種;
            s_L.c_line_woman = saveD.女性線色;
            s_L.d_line_span_woman = saveD.女性線幅;
            s_L.i_ref = saveD.数字枠;
            s_L.f_name = saveD.主人公フォント;
            s_L.c_name = saveD.主人公色;
            s_L.f_man_name = saveD.男性フォント;
            s_L.c_man_name = saveD.男性色;
            s_L.f_woman_name = saveD.女性フォント;
            s_L.c_woman_name = saveD.女性色;
            s_L.f_marumoji = saveD.丸文字フォント;
            s_L.c_marumoji = saveD.丸文字色;
            s_L.f_強調 = saveD.強調フォント;
            s_L.c_強調 = saveD.強調色;
            s_L.b_強調_frame = saveD.強調枠表示;
            s_L.i_強調_kind = saveD.強調線種;
            s_L.c_強調線色 = saveD.強調線色;
            s_L.d_強調_span = saveD.強調線幅;
            s_L.b_info_frame = saveD.付随枠表示;
            s_L.c_info = saveD.付随枠色;
            s_L.i_line_kind_info = saveD.付随枠線種;
            s_L.d_info_Width = saveD.付随枠線幅;
            s_L.i_上余白 = saveD.上余白;
            s_L.i_左余白 = saveD.左余白;

            // Only the printer name and paper size object are restored here. Draw later checks
            // them against the printers and paper sizes actually available.
            s_L.st_PrinterName = saveD.プリンタ名;
            s_L.papersize = saveD.papersize;

            s_L.b_tate = saveD.用紙縦横;
            s_L.b_読み = saveD.読み併記;
            s_L.b_和暦表示 = saveD.和暦表示;
            s_L.b_強調塗潰し = saveD.強調塗潰し;
            s_L.c_強調_back = saveD.強調塗潰し色;
            s_L.b_強調表示 = saveD.強調表示;
            s_L.b_縦表示 = saveD.縦表示;
            s_L.b_氏名左寄せ = saveD.氏名左寄せ;

            // The live list is cleared, then refilled with new QUEUE objects filled through
            // copy(), so the singleton and the snapshot hold distinct instances rather than
            // sharing the snapshot's own objects.
            s_L.al_PATH.Clear();
            foreach (Program.QUEUE q in saveD.al_PATH)
            {
                queue = new Program.QUEUE();
                queue.copy(q);
                s_L.al_PATH.Add(queue);
            }
            // Header entries are rebuilt the same way as the path queue: cleared first, then a new
            // HEADER is filled by copy() for each saved entry.
            s_L.al_HEADER.Clear();
            foreach (Program.HEADER h in saveD.al_HEADER)
            {
                s_HEADER = new Program.HEADER();
                s_HEADER.copy(h);
                s_L.al_HEADER.Add(s_HEADER);
            }
            s_L.血統_f_head_head = saveD.血統主人公見出しフォント;
            s_L.血統_c_head_head = saveD.血統主人公見出し色;

            s_L.血統_f_head_detail = saveD.血統主人公明細フォント;
            s_L.血統_c_head_detail = saveD.血統主人公明細色;

            s_L.血統_f_detail_head = saveD.血統血縁者見出しフォント;
            s_L.血統_c_detail_head = saveD.血統血縁者見出し色;

            s_L.血統_f_detail_detail = saveD.血統血縁者明細フォント;
            s_L.血統_c_detail_detail = saveD.血統血縁者明細色;

            s_L.血統_st_PrinterName = saveD.血統_st_PrinterName;
            s_L.血統_papersize = saveD.血統_papersize;
            s_L.血統_b_tate = saveD.血統用紙;

            s_L.b_以降全て = saveD.以降全て;
            s_L.b_名前順 = saveD.名前順;
            s_L.b_誕生日 = saveD.誕生日;
            s_L.b_誕生日死亡者を除く = saveD.誕生日死亡者を除く;
            s_L.i_誕生日上限年齢 = saveD.誕生日上限年齢;

            s_L.b_七五三 = saveD.七五三;
            s_L.b_七五三満年齢 = saveD.七五三満年齢;
            s_L.b_男子三歳 = saveD.男子三歳;
            s_L.b_長寿祝い = saveD.長寿祝い;
            s_L.b_年忌 = saveD.年忌;

            s_L.b_お七夜 = saveD.お七夜;
            s_L.b_お七夜死亡者を除く = saveD.お七夜死亡者を除く;

            s_L.b_お宮参り = saveD.お宮参り;
            s_L.b_お宮参り死亡者を除く = saveD.お宮参り死亡者を除く;
            s_L.i_お宮参り男の子日数 = saveD.お宮参り男の子日数;
            s_L.i_お宮参り女の子日数 = saveD.お宮参り女の子日数;

            s_L.b_御百日祝い = saveD.御百日祝い;
            s_L.b_御百日祝い死亡者を除く = saveD.御百日祝い死亡者を除く;
            s_L.st_御百日祝い日数 = saveD.御百日祝い日数;

            s_L.b_初正月 = saveD.初正月;
            s_L.b_初正月死亡者を除く = saveD.初正月死亡者を除く;
            s_L.b_初節句 = saveD.初節句;
            s_L.b_初節句死亡者を除く = saveD.初節句死亡者を除く;
            s_L.b_七五三死亡者を除く = saveD.七五三死亡者を除く;
            s_L.b_幼稚園入園 = saveD.幼稚園入園;
            s_L.b_幼稚園死亡者を除く = saveD.幼稚園死亡者を除く;
            s_L.b_小学校入学 = saveD.小学校入学;
            s_L.b_小学校死亡者を除く = saveD.小学校死亡者を除く;
            s_L.b_成人祝い = saveD.成人祝い;
            s_L.b_成人祝い死亡者を除く = saveD.成人祝い死亡者を除く;
            s_L.b_指定日 = saveD.指定日;
            // Only month and day are assigned, field by field, onto the existing d_成人の日 value
            // rather than replacing it.
            s_L.d_成人の日.MONTH = saveD.成人の日.MONTH;
            s_L.d_成人の日.DAY = saveD.成人の日.DAY;
            s_L.b_長寿祝い死亡者を除く = saveD.長寿祝い死亡者を除く;

            // Each event list is cleared before refilling, so entries from the state being left do
            // not remain. The strings themselves are added as they are.
            s_L.al_お七夜.Clear();
            foreach (string str in saveD.al_お七夜)
            {
                s_L.al_お七夜.Add(str);
            }

            s_L.al_お宮参り.Clear();
            foreach (string str2 in saveD.al_お宮参り)
            {
                s_L.al_お宮参り.Add(str2);
            }

            s_L.al_御百日祝い.Clear();
            foreach (string str3 in saveD.al_御百日祝い)
            {
                s_L.al_御百日祝い.Add(str3);
            }

            s_L.al_初正月.Clear();
            foreach (string str4 in saveD.al_初正月)
            {
                s_L.al_初正月.Add(str4);
            }

            s_L.al_誕生日.Clear();
            foreach (string str5 in saveD.al_誕生日)
            {
                s_L.al_誕生日.Add(str5);
            }

            s_L.al_初節句.Clear();
            foreach (string str6 in saveD.al_初節句)
            {
                s_L.al_初節句.Add(str6);
            }

            s_L.al_七五三等.Clear();
            foreach (string str7 in saveD.al_七五三等)
            {
                s_L.al_七五三等.Add(str7);
            }

            s_L.al_幼稚園入園.Clear();
            foreach (string str8 in saveD.al_幼稚園入園)
            {
                s_L.al_幼稚園入園.Add(str8);
            }

            // Unlike the neighbouring lists, this one holds int values taken from the snapshot's
            // al_保育園対象年齢.
            s_L.al_保育園対象年齢.Clear();
            foreach (int num in saveD.al_保育園対象年齢)
            {
                s_L.al_保育園対象年齢.Add(num);
            }

            s_L.al_小学校入学.Clear();
            foreach (string str9 in saveD.al_小学校入学)
            {
                s_L.al_小学校入学.Add(str9);
            }

            s_L.al_学校.Clear();
            foreach (string str10 in saveD.al_学校)
            {
                s_L.al_学校.Add(str10);
            }
            s_L.al_成人祝い.Clear();
            foreach (string str11 in saveD.al_成人祝い)
            {
                s_L.al_成人祝い.Add(str11);
            }

            s_L.al_長寿祝い.Clear();
            foreach (string str12 in saveD.al_長寿祝い)
            {
                s_L.al_長寿祝い.Add(str12);
            }

            s_L.al_長寿項目.Clear();
            foreach (string str13 in saveD.al_長寿項目)
            {
                s_L.al_長寿項目.Add(str13);
            }

            s_L.al_年忌.Clear();
            foreach (string str14 in saveD.al_年忌)
            {
                s_L.al_年忌.Add(str14);
            }

            s_L.al_年忌項目.Clear();
            foreach (string str15 in saveD.al_年忌項目)
            {
                s_L.al_年忌項目.Add(str15);
            }

            s_L.b_全付随情報出力 = saveD.全付随情報出力;
            s_L.b_参照出力 = saveD.参照出力;
            s_L.b_URL = saveD.URL;
            s_L.b_参照名 = saveD.参照名;

            // Both side lists of 付随位置 are emptied before the rebuild. Each saved detail is then
            // copied into a new 付随情報明細 instance through copy().
            s_L.s_付随情報.付随位置.al_右.Clear();
            s_L.s_付随情報.付随位置.al_左.Clear();
            foreach (Program.付随情報明細 s_1明細 in saveD.付随情報.付随位置.al_右)
            {
                s_付随情報明細 = new Program.付随情報明細();
                s_付随情報明細.copy(s_1明細);
                s_L.s_付随情報.付随位置.al_右.Add(s_付随情報明細);
            }
            foreach (Program.付随情報明細 s_2明細 in saveD.付随情報.付随位置.al_左)
            {
                s_付随情報明細 = new Program.付随情報明細();
                s_付随情報明細.copy(s_2明細);
                s_L.s_付随情報.付随位置.al_左.Add(s_付随情報明細);
            }

            s_L.i_読込上限サイズ = saveD.読込上限サイズ;
            s_L.i_読込格納サイズ = saveD.読込格納サイズ;
            s_L.st_基準日 = saveD.st_基準日;
            s_L.b_年齢死亡者を除く = saveD.b_年齢死亡者を除く;
            s_L.i_行間 = saveD.i_行間;
            s_L.b_和暦基準日 = saveD.b_和暦基準日;
            s_L.b_年齢小数 = saveD.b_年齢小数;
            s_L.b_満接頭文字 = saveD.b_満接頭文字;
            s_L.i_縁間 = saveD.i_縁間;
            s_L.i_氏名上下縁間 = saveD.i_氏名上下縁間;
            s_L.i_氏名左右縁間 = saveD.i_氏名左右縁間;
            s_L.b_same_printer = saveD.印刷イメージ表示;
            s_L.b_全角基準日 = saveD.b_全角基準日;
            s_L.d_補正係数 = saveD.d_補正係数;
            s_L.d_倍率 = saveD.d_倍率;
            s_L.b_縦均等 = saveD.b_縦均等;
            s_L.b_横均等 = saveD.b_横均等;

            // When the 条件設定 window is open, its display conditions, fixed information and attached
            // information are reloaded from the restored singleton. s_from_myExp is true only
            // while these three calls run and is reset to false afterwards.
            if (s_表示条件 != null)
            {
                s_表示条件.s_from_myExp = true;
                s_表示条件.表示条件設定();
                s_表示条件.set_固定情報();
                s_表示条件.set_付随情報();
                s_表示条件.s_from_myExp = false;
            }

            Cursor = Cursors.Default;

            // Invalidate only queues a repaint. 表示PB_Paint then draws with the settings restored
            // above.
            表示PB.Invalidate();
        }

        /// <summary>
        /// Hovering over this item closes the print and help drop-downs, which open on hover and
        /// would otherwise stay open.
        /// </summary>
        private void 条件設定SL_MouseEnter(object sender, EventArgs e)
        {
            this.印刷TSDDB.HideDropDown();
            this.ヘルプTSDDM.HideDropDown();
        }

        /// <summary>
        /// Keeps a single 条件設定 window: it is created only while the field is null, and a later
        /// click just focuses it. s_from_myExp is raised only around Show.
        /// </summary>
        private void 条件設定SL_Click(object sender, EventArgs e)
        {
            if (s_表示条件 == null)
            {
                s_表示条件 = new 条件設定();
                s_表示条件.s_from_myExp = true;
                s_表示条件.Show();
                s_表示条件.s_from_myExp = false;
            }
            else
            {
                s_表示条件.Focus();
            }
        }

        private void 再描画L_MouseEnter(object sender, EventArgs e)
        {
            this.印刷TSDDB.HideDropDown();
            this.ヘルプTSDDM.HideDropDown();
        }
        /// <summary>
        /// Rebuilds the view. The Excel file is re-read only when b_reread is set, image files are
        /// always reloaded, and the open inquiry windows refresh their lists before Draw runs. Any
        /// exception is shown with its stack trace and message, and b_ERR_FLAG is cleared on that
        /// path too.
        /// </summary>
        private void 再描画L_Click(object sender, EventArgs e)
        {
            long l_length;

            bool b_ERR_FLAG = false;

            ArrayList al_FIRST_DATA = new ArrayList();
            ArrayList al_NEW_DATA = new ArrayList();

            Program.L s_L = Program.L.GetInstance();

            try
            {
                // Resets the stored previous point to (0,0) before the redraw.
                s_old_p = new Point();

                if (b_ERR_FLAG)
                {
                    return;
                }
                else
                {
                    b_ERR_FLAG = true;
                }

                // With b_reread false, the data already in memory is drawn as it is. Otherwise a
                // missing st_FILE only produces a message, and drawing continues with the old
                // data.
                if (s_L.b_reread == false)
                {
                }
                else
                {
                    FileInfo s_1 = new FileInfo(s_L.st_FILE);
                    if (s_1.Exists == false)
                    {
                        MessageBox.Show("EXCELファイル(" + s_L.st_FILE + ") が存在しません。");
                    }
                    else
                    {
                        l_length = s_1.Length;    

                        // GET_EXCEL reports problems through s_L.st_ERR rather than by throwing,
                        // so a non-null value is shown here and the redraw still goes on.
                        Program.GET_EXCEL();       

                        if (s_L.st_ERR != null)
                        {
                            MessageBox.Show(s_L.st_ERR);
                        }
                    }
                }

                // Runs whether or not the Excel file was re-read.
                Program.GET_画像ファイル();

                s_draw = false;

                // Each inquiry window is updated only if it is open, so that its person combo or
                // event list matches the data just loaded.
                if (s_表示条件 != null) 
                    s_表示条件.set_個人名CB();

                if (s_個人照会 != null) 
                    s_個人照会.set_個人名CB();

                if (s_血統照会 != null) 
                    s_血統照会.set_個人名CB();

                if (s_行事照会 != null) 
                    s_行事照会.set_行事LV();

                Cursor = Cursors.Default;

                // Draw ends with 表示PB.Refresh, which repaints synchronously rather than queuing an
                // invalidate.
                Draw();

                b_ERR_FLAG = false;
            }
            catch (Exception err)
            {
                DialogResult res = MessageBox.Show("例外が発生しました。"
                + "例外の発生源：" + err.StackTrace + "\n" + "例外の内容：" + err.Message, "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                b_ERR_FLAG = false;
            }
        }

        /// <summary>
        /// Opens the print menu as soon as the pointer enters it, without a click.
        /// </summary>
        private void 印刷TSDDB_MouseEnter(object sender, EventArgs e)
        {
            印刷TSDDB.ShowDropDown();
        }

        #region "印刷設定"

        /// <summary>
        /// Page setup. s_print blocks re-entry while a print dialog is in progress. It is set
        /// before the try and cleared on both the normal and the exception path; the early return
        /// happens before it is set.
        /// </summary>
        private void 家系図ページ設定TSMI_Click(object sender, EventArgs e)
        {
            int i_kind;

            Program.L s_L = Program.L.GetInstance();

            if (s_print == true)
                return;

            s_print = true;

            int i_margin;

            try
            {
                // The stored paper is applied only when a printer name is stored and the paper
                // index is valid. The index points into PrinterSettings.PaperSizes, the collection
                // that Get_PaperSizes copies into al_paper in the same order.
                if (s_L.st_PrinterName != "" &&
                    s_L.i_PaperSize_pos != -1)
                {
                    家系図Doc.DefaultPageSettings.PaperSize = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos];
                    i_kind = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos].RawKind;

                    // b_tate true means portrait, so Landscape is always set to its negation.
                    if (s_L.b_tate == true)
                        家系図Doc.DefaultPageSettings.Landscape = false;
                    else
                        家系図Doc.DefaultPageSettings.Landscape = true;

                    // For a custom size, the PaperSize is rebuilt from the captured s_custom_width
                    // and s_custom_height, keeping the RawKind of the selected entry. A width of 0
                    // means no custom size has been captured yet, so the collection entry is kept.
                    if (s_L.papersize.Kind == PaperKind.Custom)
                    {
                        if (s_custom_width != 0)
                        {
                            家系図Doc.DefaultPageSettings.PaperSize
                            = new PaperSize(s_L.papersize.PaperName, s_custom_width, s_custom_height);
                            家系図Doc.DefaultPageSettings.PaperSize.RawKind = i_kind;
                        }
                    }
                }

                pageSetupDialog1.Document = 家系図Doc;

                if (pageSetupDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (Environment.OSVersion.Platform != PlatformID.Unix)//Mono の PageSetupDialog は余白を 1/100 インチのまま返す
                    {
                        // Example: a left margin of 39 becomes (int)(39 * 2.54) = 99. The cast
                        // truncates, so the fraction is dropped.
                        i_margin = (int)(家系図Doc.DefaultPageSettings.Margins.Left * 2.54);
                        家系図Doc.DefaultPageSettings.Margins.Left = i_margin; 
                        i_margin = (int)(家系図Doc.DefaultPageSettings.Margins.Right * 2.54); 
                        家系図Doc.DefaultPageSettings.Margins.Right = i_margin; 
                        i_margin = (int)(家系図Doc.DefaultPageSettings.Margins.Top * 2.54); 
                        家系図Doc.DefaultPageSettings.Margins.Top = i_margin; 
                        i_margin = (int)(家系図Doc.DefaultPageSettings.Margins.Bottom * 2.54); 
                        家系図Doc.DefaultPageSettings.Margins.Bottom = i_margin;
                    }

                    // The custom size is remembered as the printable area, truncated to int, so
                    // the block before the next dialog can rebuild it.
                    if (pageSetupDialog1.PageSettings.PaperSize.Kind == PaperKind.Custom)
                    {
                        s_custom_width = (int)pageSetupDialog1.PageSettings.PrintableArea.Width;
                        s_custom_height = (int)pageSetupDialog1.PageSettings.PrintableArea.Height;
                    }

                    if (pageSetupDialog1.PageSettings.Landscape == true)
                        s_L.b_tate = false;
                    else
                        s_L.b_tate = true;

                    string st_PaperName = pageSetupDialog1.PageSettings.PaperSize.PaperName;

                    // The document's printer is compared with the stored name. On a change, the
                    // dialog's printer is stored and Reset_Printer reloads al_paper, so the paper
                    // search below runs over the new printer's sizes.
                    if (家系図Doc.PrinterSettings.PrinterName != s_L.st_PrinterName)
                    {
                        s_L.st_PrinterName = pageSetupDialog1.PrinterSettings.PrinterName;
                        Reset_Printer();

                        if (s_表示条件 != null)
                        {
                            if (s_from_表示条件 == false)
                            {
                                s_表示条件.s_from_myExp = true;
                                s_表示条件.set_プリンタCB();
                                s_表示条件.s_from_myExp = false;
                            }
                        }
                    }

                    // Linear search of al_paper by PaperName. Example: for [A4, B5, Letter] with
                    // B5 selected, the index becomes 1. For a name not in the list, i reaches
                    // Count (3) after Letter and the index becomes -1. With an empty al_paper the
                    // body never runs and the index keeps its earlier value.
                    int i = 0;

                    foreach (PaperSize ps in s_L.al_paper)
                    {
                        if (ps.PaperName == st_PaperName)
                        {
                            s_L.papersize = ps;
                            s_L.i_PaperSize_pos = i;
                            break;
                        }
                        i++;
                        if (i == s_L.al_paper.Count)
                        {
                            s_L.i_PaperSize_pos = -1;
                            break;
                        }
                    }

                    // The dialog's page settings become the document default only when the paper
                    // was found. The 条件設定 paper combo is refreshed unless s_from_表示条件 is set.
                    if (s_L.i_PaperSize_pos != -1)
                    {
                        家系図Doc.DefaultPageSettings = pageSetupDialog1.PageSettings;

                        if (s_表示条件 != null)
                        {
                            if (s_from_表示条件 == false)
                            {
                                s_表示条件.s_from_myExp = true;
                                s_表示条件.set_用紙CB();
                                s_表示条件.s_from_myExp = false;
                            }
                        }
                    }
                }

                // When the screen follows the printer image (b_same_printer, restored from
                // 印刷イメージ表示), the view is redrawn for the new page.
                if (s_L.b_same_printer == true)
                    Draw();

                s_print = false;
            }
            catch (Exception err)
            {
                DialogResult res = MessageBox.Show("例外が発生しました。\n"
                + "例外の発生源：" + err.StackTrace + "\n" + "例外の内容：" + err.Message, "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                s_print = false;
            }
        }

        /// <summary>
        /// Print preview. The stored printer, paper and orientation are applied the same way as in
        /// page setup. Here the s_print check sits inside the try, and the flag is cleared after
        /// the dialog or after an exception.
        /// </summary>
        private void 家系図プレビューTSMI_Click(object sender, EventArgs e)
        {
            int i_kind;

            Program.L s_L = Program.L.GetInstance();

            try
            {
                if (s_print == true)
                    return;

                s_print = true;

                if (s_L.st_PrinterName != "" &&
                    s_L.i_PaperSize_pos != -1)
                {
                    家系図Doc.DefaultPageSettings.PaperSize = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos];
                    i_kind = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos].RawKind;

                    if (s_L.b_tate == true)
                        家系図Doc.DefaultPageSettings.Landscape = false;
                    else
                        家系図Doc.DefaultPageSettings.Landscape = true;

                    if (s_L.papersize.Kind == PaperKind.Custom)
                    {
                        if (s_custom_width != 0)
                        {
                            家系図Doc.DefaultPageSettings.PaperSize
                           = new PaperSize(s_L.papersize.PaperName, s_custom_width, s_custom_height);
                            家系図Doc.DefaultPageSettings.PaperSize.RawKind = i_kind;
                        }
                    }
                }

                // The preview dialog is opened at a fixed 600 by 600 size.
                printPreviewDialog1.Document = 家系図Doc;
                printPreviewDialog1.Width = 600;
                printPreviewDialog1.Height = 600;
                PrintController pc = 家系図Doc.PrintController;//Mono の印刷プレビューは PrintController を戻さない(戻さないと後の印刷が出力されない)
                printPreviewDialog1.ShowDialog();
                // Restored right after the modal dialog closes, before s_print is cleared.
                家系図Doc.PrintController = pc;
                s_print = false;
            }
            catch (Exception err)
            {
                DialogResult res = MessageBox.Show("例外が発生しました。\n"
                + "例外の発生源：" + err.StackTrace + "\n" + "例外の内容：" + err.Message, "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                s_print = false;
            }
        }

        /// <summary>
        /// Prints through printDialog1. The stored page settings are applied first; after OK, the
        /// chosen printer, orientation and paper are written back to the singleton. s_print is
        /// cleared whether the dialog is confirmed or cancelled.
        /// </summary>
        private void 家系図印刷TSMI_Click(object sender, EventArgs e)
        {
            int i_kind;

            Program.L s_L = Program.L.GetInstance();

            if (s_print == true)
                return;

            s_print = true;

            try
            {
            if (s_L.st_PrinterName != "" &&
                s_L.i_PaperSize_pos != -1)
            {
                家系図Doc.DefaultPageSettings.PaperSize = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos];
                i_kind = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos].RawKind;

                if (s_L.b_tate == true)
                    家系図Doc.DefaultPageSettings.Landscape = false;
                else
                    家系図Doc.DefaultPageSettings.Landscape = true;

                if (s_L.papersize.Kind == PaperKind.Custom)
                {
                    if (s_custom_width != 0)
                    {
                        家系図Doc.DefaultPageSettings.PaperSize
                        = new PaperSize(s_L.papersize.PaperName, s_custom_width, s_custom_height);
                        家系図Doc.DefaultPageSettings.PaperSize.RawKind = i_kind;
                    }
                }
            }

            printDialog1.Document = 家系図Doc;
            PrintController pc = 家系図Doc.PrintController;//Mono は印刷ダイアログと印刷の後に PrintController を戻さない(戻さないと後のプレビューが印刷される)

            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // The dialog's printer settings replace the document's before Print, so the job
                // goes to the printer the user chose.
                家系図Doc.PrinterSettings = printDialog1.PrinterSettings;

                // As in page setup, a custom paper size is captured as the printable area,
                // truncated to int.
                if (printDialog1.PrinterSettings.DefaultPageSettings.PaperSize.Kind == PaperKind.Custom)
                {
                    s_custom_width = (int)printDialog1.PrinterSettings.DefaultPageSettings.PrintableArea.Width;
                    s_custom_height = (int)printDialog1.PrinterSettings.DefaultPageSettings.PrintableArea.Height;
                }

                家系図Doc.Print();
                家系図Doc.PrintController = pc;

                // Orientation is read from the document's default page settings after printing and
                // stored as b_tate, its inverse.
                if (家系図Doc.DefaultPageSettings.Landscape == true)
                    s_L.b_tate = false;
                else
                    s_L.b_tate = true;

                if (printDialog1.PrinterSettings.PrinterName != s_L.st_PrinterName)
                {
                    s_L.st_PrinterName = printDialog1.PrinterSettings.PrinterName;
                    Reset_Printer();
                }

                int i = 0;
                // The index is reset to -1 before the search, so a paper name the printer list
                // does not contain leaves it at -1. Page setup instead handles this case inside
                // the loop.
                s_L.i_PaperSize_pos = -1;

                foreach (PaperSize ps in s_L.al_paper)
                {
                    if (ps.PaperName == printDialog1.PrinterSettings.DefaultPageSettings.PaperSize.PaperName)
                    {
                        s_L.papersize = ps;
                        s_L.i_PaperSize_pos = i;
                        break;
                    }
                    i++;
                }

                if (s_L.i_PaperSize_pos != -1)
                {

                    // Besides refreshing the paper combo, the 条件設定 window is invalidated so it
                    // repaints with the new selection.
                    if (s_表示条件 != null)
                    {
                        if (s_from_表示条件 == false)
                        {
                            s_表示条件.s_from_myExp = true;
                            s_表示条件.set_用紙CB();
                            s_表示条件.Invalidate();
                            s_表示条件.s_from_myExp = false;
                        }
                    }

                }

                // The view is redrawn only when it mirrors the printer image.
                if (s_L.b_same_printer == true)
                    Draw();
            }
            s_print = false;
            }
            catch (Exception err)
            {
                DialogResult res = MessageBox.Show("例外が発生しました。\n"
                + "例外の発生源：" + err.StackTrace + "\n" + "例外の内容：" + err.Message, "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                s_print = false;
            }
        }

        #endregion

        /// <summary>
        /// Hovering over this item hides the print and help drop-downs.
        /// </summary>
        private void 血統TSL_MouseEnter(object sender, EventArgs e)
        {
            this.印刷TSDDB.HideDropDown();
            this.ヘルプTSDDM.HideDropDown();
        }

        /// <summary>
        /// Single 血統照会 window: it is created and shown only while the field is null, and later
        /// clicks focus it.
        /// </summary>
        private void 血統TSL_Click(object sender, EventArgs e)
        {
            if (s_血統照会 == null)
            {
                s_血統照会 = new 血統照会();
                s_血統照会.Show();
            }
            else
            {
                s_血統照会.Focus();
            }
        }

        /// <summary>
        /// Hovering over this item hides the print and help drop-downs.
        /// </summary>
        private void 行事照会L_MouseEnter(object sender, EventArgs e)
        {
            this.印刷TSDDB.HideDropDown();
            this.ヘルプTSDDM.HideDropDown();
        }

        /// <summary>
        /// Single 行事照会 window, created on the first click and focused afterwards.
        /// </summary>
        private void 行事照会L_Click(object sender, EventArgs e)
        {
            if (s_行事照会 == null)
            {
                s_行事照会 = new 行事照会();
                s_行事照会.Show();
            }
            else
            {
                s_行事照会.Focus();
            }
        }

        /// <summary>
        /// Opens the help menu on hover.
        /// </summary>
        private void ヘルプTSDDM_MouseEnter(object sender, EventArgs e)
        {
            ヘルプTSDDM.ShowDropDown();
        }

        /// <summary>
        /// Finds help files (.chm or .pdf) anywhere under the startup folder, skipping files inside
        /// folders registered in al_PATH. With no hit nothing happens. With one hit the file is
        /// opened directly. With several, a file dialog opens in the folder of the first hit.
        /// </summary>
        private void ヘルプTSMI_Click(object sender, EventArgs e)
        {
            int i_hit = 0;
            int i_kind = 0;
            string st_temp;
            string st_filename = "";
            string st_hit = "";

            Program.L s_L = Program.L.GetInstance();

            // Searches recursively, so every subfolder of the startup folder is scanned.
            string[] st_Files = Directory.GetFiles(Application.StartupPath, "*", SearchOption.AllDirectories);

            foreach (string st in st_Files)
            {
                st_temp = Path.GetExtension(st);
                if (st_temp.ToLower() != ".chm" && st_temp.ToLower() != ".pdf")
                    continue;
                i_kind = 0;
                foreach (Program.QUEUE queue in s_L.al_PATH)
                {
                    // The length check keeps Substring inside the string, and paths of equal
                    // length are never compared. Example: a registered folder "C:\data" (7
                    // characters) matches "C:\data\a.pdf" because its first 7 characters are
                    // equal, ignoring case, so the file is skipped.
                    if (queue.STR[1].Length < st.Length)
                    {
                        // Backslashes in the registered path are converted to the platform
                        // separator so the prefix test also works on Unix paths.
                        if (queue.STR[1].Replace('\\', Path.DirectorySeparatorChar).ToLower() == st.Substring(0, queue.STR[1].Length).ToLower())
                        {
                            i_kind = 1;
                            break;
                        }
                    }
                }
                if (i_kind == 1)
                    continue;
                // Only the first hit is kept. i_hit counts all hits so the choice below can tell
                // one from several.
                if (st_hit == "")
                    st_hit = st;
                i_hit++;
            }

            if (i_hit == 0)
                return;
            else
            {
                if (i_hit == 1)
                {
                    // On Unix the file is handed to Program.ファイル起動; elsewhere Help.ShowHelp opens
                    // it.
                    if (Environment.OSVersion.Platform == PlatformID.Unix) Program.ファイル起動(st_hit);
                    else Help.ShowHelp(this, st_hit);
                }
                else
                {
                    st_temp = Path.GetDirectoryName(st_hit);
                    OpenFileDialog ofg = new OpenFileDialog();

                    try
                    {
                        ofg.Title = "ヘルプファイルを選択して下さい。";
                        ofg.InitialDirectory = st_temp;
                        ofg.Filter = "All files (*.chm;*.pdf)|*.chm;*.pdf";
                        ofg.Multiselect = false;

                        if (ofg.ShowDialog() == DialogResult.OK)
                        {
                            st_temp = Path.GetExtension(ofg.FileName);

                            // Only a .chm file on a non-Unix platform goes to Help.ShowHelp. A
                            // .pdf, or any file on Unix, is launched with Program.ファイル起動.
                            if (st_temp.ToLower() == ".chm" && Environment.OSVersion.Platform != PlatformID.Unix)
                                Help.ShowHelp(this, ofg.FileName);
                            else
                                Program.ファイル起動(@ofg.FileName);

                            return;
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the try, including the early return after a
                        // successful choice, so the dialog is always disposed.
                        if (ofg != null)
                            ((IDisposable)ofg).Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Single version window; a second click brings the existing one to the front with
        /// Activate.
        /// </summary>
        private void バージョン情報TSMI_Click(object sender, EventArgs e)
        {
            if (s_バージョン情報 == null)
            {
                s_バージョン情報 = new バージョン情報();
                s_バージョン情報.Show();
            }
            else
            {
                s_バージョン情報.Activate();
            }
        }

        /// <summary>
        /// Single era-conversion window, created once and activated afterwards.
        /// </summary>
        private void 和暦変換TSMI_Click(object sender, EventArgs e)
        {
            if (s_和暦変換 == null)
            {
                s_和暦変換 = new 和暦変換();
                s_和暦変換.Show();
            }
            else
            {
                s_和暦変換.Activate();
            }
        }

        /// <summary>
        /// Single path registration window, created once and activated afterwards.
        /// </summary>
        private void パス登録TSMI_Click(object sender, EventArgs e)
        {
            if (s_パス登録 == null)
            {
                s_パス登録 = new パス登録();
                s_パス登録.Show();
            }
            else
            {
                s_パス登録.Activate();
            }
        }

        /// <summary>
        /// With no image files loaded, an open image window is closed and nothing new is created.
        /// Otherwise the window is created on first use, or its list is rebuilt through Disp_データLV.
        /// </summary>
        private void 画像ファイル_Click(object sender, EventArgs e)
        {
            Program.L s_L = Program.L.GetInstance();

            if (s_L.al_画像ファイル.Count == 0)
            {
                if (s_画像ファイル != null)
                    s_画像ファイル.Close();
            }
            else
            {
                if (s_画像ファイル == null)
                {
                    s_画像ファイル = new 画像ファイル();
                    s_画像ファイル.Show();
                }
                else
                {
                    s_画像ファイル.Disp_データLV();
                }
            }
        }

        /// <summary>
        /// Every repaint of 表示PB goes through here, so both Invalidate and Refresh end up drawing
        /// with the paint event's Graphics. Debug.WriteLine is compiled only in DEBUG builds.
        /// </summary>
        private void 表示PB_Paint(object sender, PaintEventArgs e)
        {
            Debug.WriteLine("START Paint Draw()");

            Draw(e.Graphics);

        }

        /// <summary>
        /// Mono印刷 returns true when it has already drawn the page through DrawPrint; only otherwise
        /// is DrawPrint called directly on the printer's Graphics.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!Mono印刷(sender, e, DrawPrint)) DrawPrint(sender, e);
        }

        //Mono(libgdiplus)はプリンタの Graphics で文字の位置と大きさを図形と違えて描くので、プレビューと同じくビットマップに描いて貼る
        internal static bool Mono印刷(object sender, PrintPageEventArgs e, PrintPageEventHandler 描画)
        {
            // Returns false, so the caller draws directly, when not running on Mono (the
            // Mono.Runtime type is absent) or when the controller is a preview.
            if (Type.GetType("Mono.Runtime") == null || ((PrintDocument)sender).PrintController.IsPreview) return false;
            // The bitmap is as large as the page bounds. At 100 dpi, one pixel matches one unit of
            // the 1/100-inch page coordinates. Example: an 850 by 1100 page gives an 850 by 1100
            // pixel bitmap.
            using (Bitmap bmp = new Bitmap(e.PageBounds.Width, e.PageBounds.Height))
            {
                bmp.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    // The drawing routine gets the bitmap's Graphics with the original bounds and
                    // settings. HasMorePages is copied back so multi-page output still continues.
                    PrintPageEventArgs e2 = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
                    描画(sender, e2);
                    e.HasMorePages = e2.HasMorePages;
                }
                // The finished bitmap is scaled onto the page bounds of the real printer Graphics.
                e.Graphics.DrawImage(bmp, e.PageBounds);
            }
            return true;
        }

        /// <summary>
        /// Rebuilds al_paper from the current printer's paper sizes in the same order, so an index
        /// into al_paper is also valid for PrinterSettings.PaperSizes.
        /// </summary>
        public void Get_PaperSizes()
        {
            Program.L s_L = Program.L.GetInstance();

            s_L.al_paper.Clear();

            foreach (PaperSize ps in 家系図Doc.PrinterSettings.PaperSizes)
            {
                s_L.al_paper.Add(ps);
            }
        }

        /// <summary>
        /// Applies the stored paper index to the document. -1 means no matching paper, and the
        /// current setting is left unchanged.
        /// </summary>
        public void Set_PaperSize()
        {
            Program.L s_L = Program.L.GetInstance();

            if (s_L.i_PaperSize_pos == -1)
                return;

            家系図Doc.DefaultPageSettings.PaperSize
            = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos];
        }

        /// <summary>
        /// Copies the document's current printer name into the singleton.
        /// </summary>
        public void Set_PrinterName()
        {
            Program.L s_L = Program.L.GetInstance();

            s_L.st_PrinterName = 家系図Doc.PrinterSettings.PrinterName;
        }

        /// <summary>
        /// The printer name must be set before Get_PaperSizes, otherwise al_paper would still list
        /// the previous printer's sizes.
        /// </summary>
        public void Reset_Printer()
        {
            Program.L s_L = Program.L.GetInstance();

            家系図Doc.PrinterSettings.PrinterName = s_L.st_PrinterName;
            Get_PaperSizes();
        }

        /// <summary>
        /// Checks the stored printer and paper against what is actually available and applies them
        /// to 家系図Doc. It then updates the 条件設定 combos and repaints 表示PB at once.
        /// </summary>
        public void Draw()
        {
            Debug.WriteLine("START Draw()");

            int i;

            Program.L s_L = Program.L.GetInstance();

            if (s_L.st_PrinterName != "")
            {
                i = 0;
                // A stored name missing from al_PRINTER triggers a warning and is cleared.
                // Example: with [P1, P2] and a stored P3, i reaches Count (2) after P2. With an
                // empty al_PRINTER the loop never runs and the name is kept.
                foreach (string st in s_L.al_PRINTER)
                {
                    if (st == s_L.st_PrinterName)
                    {
                        break;
                    }
                    i++;
                    if (i == s_L.al_PRINTER.Count)
                    {
                        MessageBox.Show("保存されているプリンタ名(" + s_L.st_PrinterName + ")は無視されます。", "警告");
                        s_L.st_PrinterName = "";
                    }
                }
            }

            // Switches the document to the stored printer when they differ, which also reloads
            // al_paper.
            if (s_L.st_PrinterName != "")
            {
                if (家系図Doc.PrinterSettings.PrinterName != s_L.st_PrinterName)
                    Reset_Printer();
            }

            // Only when the document really uses the stored printer is the paper index recomputed,
            // by name, from the fresh list; a name not found leaves -1. Otherwise the stored
            // printer name is cleared, so the blocks below skip the stored settings.
            if (s_L.st_PrinterName == 家系図Doc.PrinterSettings.PrinterName)
            {
                Get_PaperSizes();
                i = 0;
                s_L.i_PaperSize_pos = -1;
                foreach (PaperSize ps in s_L.al_paper)
                {
                    if (ps.PaperName == s_L.papersize.PaperName)
                    {
                        s_L.i_PaperSize_pos = i;
                        break;
                    }
                    i++;
                }
            }
            else
            {
                s_L.st_PrinterName = "";
            }

            // Same application of paper, orientation and custom size as in the print handlers, run
            // only with a valid printer and paper index.
            if (s_L.st_PrinterName != "" &&
                s_L.i_PaperSize_pos != -1)
            {
                家系図Doc.DefaultPageSettings.PaperSize
                = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos];

                int i_kind = 家系図Doc.PrinterSettings.PaperSizes[s_L.i_PaperSize_pos].RawKind;

                if (s_L.b_tate == true)
                    家系図Doc.DefaultPageSettings.Landscape = false;
                else
                    家系図Doc.DefaultPageSettings.Landscape = true;

                if (s_L.papersize.Kind == PaperKind.Custom)
                {
                    if (s_custom_width != 0)
                    {
                        家系図Doc.DefaultPageSettings.PaperSize
                        = new PaperSize(s_L.papersize.PaperName, s_custom_width, s_custom_height);
                        家系図Doc.DefaultPageSettings.PaperSize.RawKind = i_kind;
                    }
                }
            }

            Set_PaperSize();


            // The 条件設定 printer and paper combos are refreshed unless the call comes from that
            // window itself (s_from_表示条件).
            if (s_表示条件 != null)
            {
                if (s_from_表示条件 == false)
                {
                    s_表示条件.s_from_myExp = true;
                    s_表示条件.set_プリンタCB();
                    s_表示条件.set_用紙CB();
                    s_表示条件.s_from_myExp = false;
                }
            }

            // Refresh repaints immediately, so 表示PB_Paint draws with the printer and paper settled
            // above.
            表示PB.Refresh();
        }
    }
}
