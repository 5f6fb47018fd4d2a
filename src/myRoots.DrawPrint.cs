/*
 * Draws one printed page of a chart of persons from layout and style values read through
 * Program.L.GetInstance(). It builds the pens from the style settings, then paints in layers.
 * First come the headers marked 背景, then the connecting lines and kind-2 bars of every level, then
 * each unit's boxes, name text and connector markers, and last the remaining headers, so each
 * layer covers the ones before it. Unit coordinates pass through Set_座標 or Rotation_Rectangle and
 * then get p_ゼロ座標原寸 added. The area and name rectangles computed here are stored back on each unit
 * before its 付随 data is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Management;

namespace 家系
{
    public partial class myRoots : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles one PrintPage event and draws straight into e.Graphics. Nothing here sets
        /// e.HasMorePages, which defaults to false, so each call yields one page. Any exception in
        /// the body stops the rest of the drawing for this page, is shown in a message box and is
        /// not rethrown.
        /// </summary>
        public void DrawPrint(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int i0, j0;
            int i, text_len;
            string s_bk;
            // Scratch points reused across the passes. p_pos1 and p_pos2 hold the bounds, then
            // line ends, then bar ends, while p_wk1 and p_wk2 hold the converted page positions of
            // the bar ends.
            Point p_pos = new Point(), p_pos1 = new Point(), p_pos2 = new Point(), p_wk1 = new Point(), p_wk2 = new Point();
            Rectangle rc_wk;
            ArrayList al_tmp = new ArrayList(), al_tmp2 = new ArrayList();
            Font f_家系図;
            Font f_既定;
            Color c_家系図, c_既定;
            SolidBrush b_家系図, b_既定;
            // Both formats center the text on the given point. verticalFormat also sets
            // DirectionVertical so a glyph is laid out top to bottom, while stringFormat_tate is
            // used only under a 90 degree rotation.
            StringFormat stringFormat_tate = new StringFormat();
            stringFormat_tate.LineAlignment = StringAlignment.Center;
            stringFormat_tate.Alignment = StringAlignment.Center;
            StringFormat verticalFormat = new StringFormat();
            verticalFormat.LineAlignment = StringAlignment.Center;
            verticalFormat.Alignment = StringAlignment.Center;
            verticalFormat.FormatFlags = StringFormatFlags.DirectionVertical;
            Program.DRAW_LEVEL dl;
            Program.付随データ 付随wk = new Program.付随データ();
            // Every layout, style and flag value below is read from this instance, and the unit
            // rectangles of the second pass are written back onto its units.
            Program.L l = Program.L.GetInstance();
            
            try {
                // Set before any drawing and cleared in the finally block, so it is true exactly
                // while this handler runs, even when drawing throws.
                l.b_印刷 = true;

                // Line kind 1 to 5 selects Solid, Dot, Dash, DashDot or DashDotDot. Any other
                // value leaves the pen at its default solid style. The same mapping is repeated
                // for the man, woman, emphasis, connect and info pens, and each width is the
                // stored double cast to float.
                Pen p_black_thin = new Pen(l.c_line);
                p_black_thin.Width = (float)(l.d_line_span);
                switch(l.i_line_kind) {
                    case 1: p_black_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
                    case 2: p_black_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case 3: p_black_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case 4: p_black_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case 5: p_black_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                // Frame pen for units whose sex is "男" when they are not the start person and not
                // emphasised.
                Pen p_blue_thin = new Pen(l.c_line_man);
                p_blue_thin.Width = (float)(l.d_line_span_man);
                switch(l.i_line_kind_man) {
                    case 1: p_blue_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
                    case 2: p_blue_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case 3: p_blue_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case 4: p_blue_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case 5: p_blue_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                // Frame pen for units whose sex is "女", under the same conditions as the "男" pen.
                Pen p_red_thin = new Pen(l.c_line_woman);
                p_red_thin.Width = (float)(l.d_line_span_woman);
                switch(l.i_line_kind_woman) {
                    case 1: p_red_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
                    case 2: p_red_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case 3: p_red_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case 4: p_red_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case 5: p_red_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                // Frame pen for emphasised units, used instead of the general or sex pens when
                // emphasis display is on.
                Pen p_kyoutyou_thin = new Pen(l.c_強調線色);
                p_kyoutyou_thin.Width = (float)(l.d_強調_span);
                switch(l.i_強調_kind) {
                    case 1: p_kyoutyou_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
                    case 2: p_kyoutyou_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case 3: p_kyoutyou_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case 4: p_kyoutyou_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case 5: p_kyoutyou_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                // Pen for every connecting line except kind 3, and for the kind-2 double bars and
                // the child drop line.
                Pen p_connect_thin = new Pen(l.c_connect);
                p_connect_thin.Width = (float)(l.d_connect_Width);
                switch(l.i_line_kind_connect) {
                    case 1: p_connect_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
                    case 2: p_connect_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case 3: p_connect_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case 4: p_connect_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case 5: p_connect_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }
                // Same color and width as the connect pen but always dashed, whatever
                // i_line_kind_connect says. It is used only for lines of kind 3.
                Pen p_xconnect_thin = new Pen(l.c_connect);
                p_xconnect_thin.Width = (float)(l.d_connect_Width);
                p_xconnect_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Pen for the frame drawn around a unit's whole area when that unit has 付随 data.
                Pen p_info_thin = new Pen(l.c_info);
             //  付随情報の枠線を作る
                p_info_thin.Width = (float)(l.d_info_Width);
                switch(l.i_line_kind_info) {
                    case 1: p_info_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid; break;
                    case 2: p_info_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                    case 3: p_info_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                    case 4: p_info_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                    case 5: p_info_thin.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
                }

                // Only the height of this size is read below, as the top of each vertical header
                // column.
                Rectangle papers_size = e.PageBounds;
                // PaperKind value 0 is Custom. The custom size replaces the page bounds only when
                // both custom dimensions are nonzero; otherwise PageBounds stays.
                if ((int)l.papersize.Kind == 0 && s_custom_width != 0 && s_custom_height != 0) {
                    papers_size.Height = s_custom_height;
                    papers_size.Width = s_custom_width;
                }

            //  描画範囲を求める
                p_pos1 = new Point(int.MaxValue, int.MaxValue);
                // Starting from the extreme int values makes the first unit set all four bounds.
                // With no units at all they keep these extremes.
                p_pos2 = new Point(int.MinValue, int.MinValue);
                foreach (Program.DRAW_LEVEL dl0 in l.al_level) {
                    foreach (Program.DRAW_UNIT du in dl0.al_assign) {
                        // A unit's area is stored relative to its center, so its page left edge is
                        // p_center.X + rect_area.X. For a center of 500, rect_area.X of -60 and
                        // width 120, the left is 440 and the right is 560.
                        if (p_pos1.X > du.p_center.X + du.rect_area.X) p_pos1.X = du.p_center.X + du.rect_area.X;
                        if (p_pos2.X < du.p_center.X + du.rect_area.X + du.rect_area.Width) p_pos2.X = du.p_center.X + du.rect_area.X + du.rect_area.Width;
                        if (p_pos1.Y > du.p_center.Y + du.rect_area.Y) p_pos1.Y = du.p_center.Y + du.rect_area.Y;
                        if (p_pos2.Y < du.p_center.Y + du.rect_area.Y + du.rect_area.Height) p_pos2.Y = du.p_center.Y + du.rect_area.Y + du.rect_area.Height;
                    }
                }
            //  ヘッダーの描画(注釈文行、背景にする)
                if (l.al_HEADER.Count > 0) {
                    // The first header pass takes only headers with both OUT and 背景 set, before
                    // any person is drawn, so everything drawn later covers them.
                    foreach (Program.HEADER hd in l.al_HEADER) {
                        if (!hd.OUT) continue;
                        if (!hd.背景) continue;
                        // KIND 1 is drawn as text. Any other KIND is drawn as hd.image, and
                        // nothing is drawn if the image is null.
                        if (hd.KIND == 1) {
                            if (hd.TEXT != "") {
                                b_既定 = new SolidBrush(hd.COLOR);
                                s_bk = hd.TEXT;
                                // s_bk is a copy, so the conversion and reversal do not change
                                // hd.TEXT itself.
                                Program.Edit_基準日変換(ref s_bk);
                                if (!hd.横書き) s_bk = Program.Reverse_行(s_bk);
                                // 付随wk is one object reused for every text header in both passes.
                                // Its 矩形 is set to the largest possible Rectangle before each
                                // split.
                                付随wk.矩形 = new Rectangle(new Point(0, 0), new Size(int.MaxValue, int.MaxValue));
                                // SEP_STRING puts the text's QUEUE entries into 付随wk.al. If it
                                // yields none, the header is skipped.
                                Program.SEP_STRING(s_bk, 付随wk.al);
                                if (付随wk.al.Count == 0) { continue; }
                                // LEFT and TOP are scaled by 10000, so the origin is that fraction
                                // of p_範囲原寸. With p_範囲原寸.X of 4000 and LEFT of 2500, i0 is
                                // 4000*2500/10000 = 1000. Multiplying before dividing keeps small
                                // fractions from truncating to zero.
                                i0 = (l.p_範囲原寸.X) * hd.LEFT / 10000;
                                j0 = (l.p_範囲原寸.Y) * hd.TOP / 10000;
                                if (hd.横書き) {
                                    // The width calculation fills each line's INT values for this
                                    // font; they are read below to step down the page.
                                    Program.Calc_横書き_文字幅計算(e.Graphics, 付随wk.al, hd.FONT);
                                    foreach (Program.QUEUE w in 付随wk.al) {   //  左側を表示
                                        // Each line is drawn from its top-left corner, and j0 then
                                        // moves down by that line's INT[0] plus INT[1].
                                        e.Graphics.DrawString(w.STR[0], hd.FONT, b_既定, i0, j0);
                                        j0 += (w.INT[0] + w.INT[1]);
                                    }
                                } else {   //  縦書き
                                    // For vertical text each QUEUE entry is one column whose
                                    // characters sit in al_左. INT[0] is halved to find the column
                                    // center, and INT[0] plus INT[1] is the step to the next
                                    // column.
                                    Program.Calc_縦書き_文字幅計算(e.Graphics, 付随wk.al, hd.FONT);
                                    foreach (Program.QUEUE w in 付随wk.al) {   //  左側を表示
                                        // Each column starts again at this top, which uses
                                        // papers_size.Height rather than the p_範囲原寸.Y used for the
                                        // first j0.
                                        j0 = (papers_size.Height * hd.TOP) / 10000;
                                        foreach (Program.QUEUE y in w.al_左) {
                                            // A rotated character is drawn by moving the origin to
                                            // the column center at j0 and turning 90 degrees
                                            // clockwise, so the rotated x axis points down the
                                            // page. Drawing at x = INT[0]/2 then centers the glyph
                                            // half a column width below j0. For a column 20 wide
                                            // at i0 100 and j0 300, the glyph center lands at
                                            // (110, 310).
                                            if (Program.IS_回転文字(y.STR[0])) {    //  回転文字
                                                e.Graphics.TranslateTransform((float)(i0 + w.INT[0] / 2), (float)j0);
                                                e.Graphics.RotateTransform(90);
                                                //  文字の四角形の中央(1文字の場合は中央になるように回転して中央に描く)
                                                e.Graphics.DrawString(y.STR[0], hd.FONT, b_既定, (float)(w.INT[0] / 2), 0, stringFormat_tate);
                                                // Clears the translate and rotate so the next
                                                // character starts from page coordinates instead of
                                                // adding to this transform.
                                                e.Graphics.ResetTransform();
                                            } else {
                                                //  文字の四角形の中央(1文字の場合は中央になるように描く)
                                                if (y.STR[0] != " " && y.STR[0] != "　") {
                                                    // Other characters are centered at the column center
                                                    // and half their advance INT[1] below j0. The
                                                    // divisions are integer, so 15/2 gives 7. Half- and
                                                    // full-width spaces are not drawn but still take
                                                    // their advance.
                                                    e.Graphics.TranslateTransform((float)(i0 + w.INT[0] / 2), (float)(j0 + y.INT[1] / 2));//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
                                                    e.Graphics.DrawString(y.STR[0], hd.FONT, b_既定, 0, 0, verticalFormat);
                                                    e.Graphics.ResetTransform();
                                                }
                                            }
                                            // Every character moves j0 down by its INT[1], whether
                                            // it was drawn or not.
                                            j0 += (y.INT[1]);
                                        }
                                        // The next column starts to the right by this column's
                                        // INT[0] plus INT[1].
                                        i0 += (w.INT[0] + w.INT[1]);
                                    }
                                }
                            }
                        }
                        else {
                            if (hd.image != null) {
                                // Image headers use the same 1/10000 position as text headers and
                                // are drawn at their stored width and height.
                                e.Graphics.DrawImage(hd.image, (l.p_範囲原寸.X) * hd.LEFT / 10000, (l.p_範囲原寸.Y) * hd.TOP / 10000, hd.画像幅, hd.画像高さ);
                            }
                        }
                    }
                }

                // Persons are drawn only when al_PERSONAL has entries. The entry at i_al_pos_start
                // is stored in l.ks.human, and units whose human has the same i_al_pos get the
                // start-person styling below.
                if (l.al_PERSONAL.Count > 0) {
                    l.ks.human = (Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start];
                    int d;
                    // The first pass over all levels draws only lines and bars, so the fills,
                    // frames and names of the second pass are painted over line ends.
                    for (d = 0; d < l.al_level.Count; d++) {
                        dl = (Program.DRAW_LEVEL)l.al_level[d];
                        foreach (Program.DRAW_LINE dline in dl.al_line) {
                            // Each end is resolved from the unit number and position held on the
                            // line, converted with Set_座標 and moved by p_ゼロ座標原寸 into page
                            // coordinates.
                            p_pos1 = Program.DRAW_GET_POINT(dline.upper_no, 3, dline.upper_pos);
                            p_pos2 = Program.DRAW_GET_POINT(dline.lower_no, 1, dline.lower_pos);
                            p_pos1 = Program.Set_座標(p_pos1);
                            p_pos1.X += l.p_ゼロ座標原寸.X;
                            p_pos1.Y += l.p_ゼロ座標原寸.Y;
                            p_pos2 = Program.Set_座標(p_pos2);
                            p_pos2.X += l.p_ゼロ座標原寸.X;
                            p_pos2.Y += l.p_ゼロ座標原寸.Y;
                            // Kind 3 lines use the dashed pen, and every other kind uses the
                            // connect pen.
                            switch(dline.kind) {
                                case 3:
                                    Program.DRAW_LINE_CONNECT(e.Graphics, p_xconnect_thin, p_pos1, p_pos2);
                                    break;
                                default:
                                    Program.DRAW_LINE_CONNECT(e.Graphics, p_connect_thin, p_pos1, p_pos2);
                                    break;
                            }
                        }
                        // Only kind-2 units draw anything in this pass.
                        foreach (Program.DRAW_UNIT du in dl.al_assign) {
                            // A kind-2 unit draws two horizontal bars across its area, the first
                            // HightH above the center and the second 2*HightH plus the line width
                            // lower. For a center Y of 100, HightH of 3, width 1 and no bias, the
                            // bars are at Y 97 and 104.
                            if (du.kind == 2) {
                                p_pos1.X = du.p_center.X + du.rect_area.Left + l.p_bias.X;
                                p_pos2.X = du.p_center.X + du.rect_area.Right + l.p_bias.X;
                                // Both ends share one Y, so the bar is horizontal before
                                // conversion.
                                p_pos1.Y = (p_pos2.Y = du.p_center.Y - l.i_Unit_T_Bar_HightH + l.p_bias.Y);
                                p_wk1 = Program.Set_座標(p_pos1);
                                p_wk1.X += l.p_ゼロ座標原寸.X;
                                p_wk1.Y += l.p_ゼロ座標原寸.Y;
                                p_wk2 = Program.Set_座標(p_pos2);
                                p_wk2.X += l.p_ゼロ座標原寸.X;
                                p_wk2.Y += l.p_ゼロ座標原寸.Y;
                                e.Graphics.DrawLine(p_connect_thin, p_wk1, p_wk2);
                                // The width is cast to int, so a width of 1.5 adds only 1.
                                p_pos1.Y = p_pos1.Y + l.i_Unit_T_Bar_HightH * 2 + (int)l.d_connect_Width;
                                p_pos2.Y = p_pos2.Y + l.i_Unit_T_Bar_HightH * 2 + (int)l.d_connect_Width;
                                p_wk1 = Program.Set_座標(p_pos1);
                                p_wk1.X += l.p_ゼロ座標原寸.X;
                                p_wk1.Y += l.p_ゼロ座標原寸.Y;
                                p_wk2 = Program.Set_座標(p_pos2);
                                p_wk2.X += l.p_ゼロ座標原寸.X;
                                p_wk2.Y += l.p_ゼロ座標原寸.Y;
                                e.Graphics.DrawLine(p_connect_thin, p_wk1, p_wk2);
                                // With b_child set, a vertical line drops at the center X from
                                // just below the lower bar to the bottom of the unit area. In the
                                // example above it runs from 104 to 100 + rect_area.Bottom.
                                if (du.b_child) {
                                    p_pos2.X = (p_pos1.X = du.p_center.X + l.p_bias.X);
                                    p_pos1.Y = du.p_center.Y + l.i_Unit_T_Bar_HightH + (int)l.d_connect_Width + l.p_bias.Y;
                                    p_pos2.Y = du.p_center.Y + du.rect_area.Bottom + l.p_bias.Y;
                                    p_wk1 = Program.Set_座標(p_pos1);
                                    p_wk1.X += l.p_ゼロ座標原寸.X;
                                    p_wk1.Y += l.p_ゼロ座標原寸.Y;
                                    p_wk2 = Program.Set_座標(p_pos2);
                                    p_wk2.X += l.p_ゼロ座標原寸.X;
                                    p_wk2.Y += l.p_ゼロ座標原寸.Y;
                                    Program.DRAW_LINE_CONNECT(e.Graphics, p_connect_thin, p_wk1, p_wk2);
                                }
                            }
                        }
                    }
                    // The second pass draws the units of every level. Units whose k is null are
                    // skipped.
                    for (d = 0; d < l.al_level.Count; d++) {
                    dl = (Program.DRAW_LEVEL)l.al_level[d];
                    foreach (Program.DRAW_UNIT du in dl.al_assign) {
                        if (du.k == null) { continue; }
                        switch(du.kind) {
                            case 1:
                                // rc covers the unit's whole area, including the room for 付随 data.
                                // After Rotation_Rectangle it is moved by the zero offset, as the
                                // lines were.
                                du.rc = new Rectangle(du.p_center.X + du.rect_area.X + l.p_bias.X, du.p_center.Y + du.rect_area.Y + l.p_bias.Y, du.rect_area.Width, du.rect_area.Height);
                                du.rc = Program.Rotation_Rectangle(du.rc);
                                du.rc.X += l.p_ゼロ座標原寸.X;
                                du.rc.Y += l.p_ゼロ座標原寸.Y;
                            //  氏名が入る空間を作る
                                du.rc_氏名 = new Rectangle(du.p_center.X - l.i_Unit_Text_WidthH + l.p_bias.X, du.p_center.Y - l.i_Unit_Text_HightH + l.p_bias.Y, l.i_Unit_Text_WidthH * 2, l.i_Unit_Text_HightH * 2);
                                du.rc_氏名 = Program.Rotation_Rectangle(du.rc_氏名);
                                du.rc_氏名.X += l.p_ゼロ座標原寸.X;
                                du.rc_氏名.Y += l.p_ゼロ座標原寸.Y;
                                // Units whose human matches the start person by i_al_pos take this
                                // branch.
                                if (du.k.human.i_al_pos == l.ks.human.i_al_pos) {    //  しルべーの人なら色を変えて描く
                                    // The info frame goes around rc only when the human has 付随
                                    // data on either side, b_info_frame is on, and rc differs from
                                    // the name box.
                                    if ((du.k.human.付随.al_右.Count > 0 || du.k.human.付随.al_左.Count > 0) && l.b_info_frame) {
                                        if (du.rc != du.rc_氏名) e.Graphics.DrawRectangle(p_info_thin, du.rc);
                                    }
                                    // The fill comes before any frame so the frame stays visible.
                                    // The emphasis fill wins. Otherwise an alive_flag of 1 selects
                                    // the alive color and any other value the dead color, each
                                    // only if its own flag is on.
                                    if (l.b_強調見出し && l.b_強調塗潰し && du.k.human.b_強調) {
                                        b_既定 = new SolidBrush(l.c_強調_back);
                                        e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                    } else {
                                        if (l.b_alive_back && du.k.human.alive_flag == 1) {
                                            b_既定 = new SolidBrush(l.c_alive_back);
                                            e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                        }
                                        if (l.b_dead_back && du.k.human.alive_flag != 1) {
                                            b_既定 = new SolidBrush(l.c_dead_back);
                                            e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                        }
                                    }
                                    // The emphasis frame needs b_強調見出し, b_強調表示 and the human's
                                    // b_強調, while the fill above needs b_強調塗潰し instead, so either
                                    // can apply without the other.
                                    if (l.b_強調見出し && l.b_強調表示 && du.k.human.b_強調) {
                                        if (l.b_強調_frame) {
                                            e.Graphics.DrawRectangle(p_kyoutyou_thin, du.rc_氏名);
                                            // The inner box of a double frame is inset on every
                                            // side by the truncated pen width plus one. For a name
                                            // box of (10, 20, 100, 40) and width 2 it is (13, 23,
                                            // 94, 34).
                                            rc_wk = new Rectangle(du.rc_氏名.X + (int)p_kyoutyou_thin.Width + 1, du.rc_氏名.Y + (int)p_kyoutyou_thin.Width + 1, du.rc_氏名.Width - (int)p_kyoutyou_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_kyoutyou_thin.Width * 2 - 2);
                                            if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                                e.Graphics.DrawRectangle(p_kyoutyou_thin, rc_wk);
                                            }
                                            if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                                e.Graphics.DrawRectangle(p_kyoutyou_thin, rc_wk);
                                            }
                                        }
                                    } else {
                                        // Without emphasis the start person is framed with the
                                        // general pen, whatever the sex.
                                        if (l.b_frame) {
                                            e.Graphics.DrawRectangle(p_black_thin, du.rc_氏名);
                                            rc_wk = new Rectangle(du.rc_氏名.X + (int)p_black_thin.Width + 1, du.rc_氏名.Y + (int)p_black_thin.Width + 1, du.rc_氏名.Width - (int)p_black_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_black_thin.Width * 2 - 2);
                                            if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                                e.Graphics.DrawRectangle(p_black_thin, rc_wk);
                                            }
                                            if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                                e.Graphics.DrawRectangle(p_black_thin, rc_wk);
                                            }
                                        }
                                    }
                                    // Right-side entries are drawn before left-side ones, each
                                    // with the unit whose rc and rc_氏名 were just set.
                                    if (du.k.human.付随.al_右.Count > 0 || du.k.human.付随.al_左.Count > 0) {
                                        foreach (Program.付随データ 付随 in du.k.human.付随.al_右) {
                                            Program.DRAW_付随情報(e.Graphics, 付随, du);
                                        }
                                        foreach (Program.付随データ 付随 in du.k.human.付随.al_左) {
                                            Program.DRAW_付随情報(e.Graphics, 付随, du);
                                        }
                                    }
                                } else {    //  しルべー以外の人ならそのまま描く
                                    // Same steps as for the start person, except that frames
                                    // without emphasis are chosen by sex.
                                    if ((du.k.human.付随.al_右.Count > 0 || du.k.human.付随.al_左.Count > 0) && l.b_info_frame) {
                                        if (du.rc != du.rc_氏名) e.Graphics.DrawRectangle(p_info_thin, du.rc);
                                    }
                                    if (l.b_強調見出し && l.b_強調塗潰し && du.k.human.b_強調) {
                                        b_既定 = new SolidBrush(l.c_強調_back);
                                        e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                    } else {
                                        if (l.b_alive_back && du.k.human.alive_flag == 1) {
                                            b_既定 = new SolidBrush(l.c_alive_back);
                                            e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                        }
                                        if (l.b_dead_back && du.k.human.alive_flag != 1) {
                                            b_既定 = new SolidBrush(l.c_dead_back);
                                            e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                        }
                                    }
                                    if (l.b_強調見出し && l.b_強調表示 && du.k.human.b_強調) {
                                        if (l.b_強調_frame) {
                                            e.Graphics.DrawRectangle(p_kyoutyou_thin, du.rc_氏名);
                                            rc_wk = new Rectangle(du.rc_氏名.X + (int)p_kyoutyou_thin.Width + 1, du.rc_氏名.Y + (int)p_kyoutyou_thin.Width + 1, du.rc_氏名.Width - (int)p_kyoutyou_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_kyoutyou_thin.Width * 2 - 2);
                                            if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                                e.Graphics.DrawRectangle(p_kyoutyou_thin, rc_wk);
                                            }
                                            if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                                e.Graphics.DrawRectangle(p_kyoutyou_thin, rc_wk);
                                            }
                                        }
                                    } else {
                                        // Only "男" and "女" get a frame here. Any other sex value
                                        // leaves the name box unframed unless it is emphasised.
                                        if (du.k.human.sex == "男" && l.b_man_frame) {
                                            e.Graphics.DrawRectangle(p_blue_thin, du.rc_氏名);
                                            rc_wk = new Rectangle(du.rc_氏名.X + (int)p_blue_thin.Width + 1, du.rc_氏名.Y + (int)p_blue_thin.Width + 1, du.rc_氏名.Width - (int)p_blue_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_blue_thin.Width * 2 - 2);
                                            if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                                e.Graphics.DrawRectangle(p_blue_thin, rc_wk);
                                            }
                                            if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                                e.Graphics.DrawRectangle(p_blue_thin, rc_wk);
                                            }
                                        }
                                        if (du.k.human.sex == "女" && l.b_woman_frame) {
                                            e.Graphics.DrawRectangle(p_red_thin, du.rc_氏名);
                                            rc_wk = new Rectangle(du.rc_氏名.X + (int)p_red_thin.Width + 1, du.rc_氏名.Y + (int)p_red_thin.Width + 1, du.rc_氏名.Width - (int)p_red_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_red_thin.Width * 2 - 2);
                                            if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                                e.Graphics.DrawRectangle(p_red_thin, rc_wk);
                                            }
                                            if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                                e.Graphics.DrawRectangle(p_red_thin, rc_wk);
                                            }
                                        }
                                    }
                                    if (du.k.human.付随.al_右.Count > 0 || du.k.human.付随.al_左.Count > 0) {
                                        foreach (Program.付随データ 付随 in du.k.human.付随.al_右) {
                                            Program.DRAW_付随情報(e.Graphics, 付随, du);
                                        }
                                        foreach (Program.付随データ 付随 in du.k.human.付随.al_左) {
                                            Program.DRAW_付随情報(e.Graphics, 付随, du);
                                        }
                                    }
                                }
                                // Emphasised names use f_強調 and c_強調. Others use the font and
                                // color at du.font_iti and du.color_iti in al_font and al_color.
                                if (l.b_強調見出し && l.b_強調表示 && du.k.human.b_強調) {
                                    b_既定 = new SolidBrush(l.c_強調);
                                    f_既定 = l.f_強調;
                                    c_既定 = l.c_強調;
                                    text_len = Program.DRAW_TEXT_EVEN(e.Graphics, du.k.human.p.name, f_既定, c_既定, du.rc_氏名);
                                } else {
                                    b_既定 = new SolidBrush((Color)l.al_color[du.color_iti]);
                                    f_既定 = (Font)l.al_font[du.font_iti];
                                    c_既定 = (Color)l.al_color[du.color_iti];
                                    text_len = Program.DRAW_TEXT_EVEN(e.Graphics, du.k.human.p.name, f_既定, c_既定, du.rc_氏名);
                                }
                                // A nonzero connector is drawn at the right top of the name, with
                                // X at the right edge of the name box and Y at the top of the unit
                                // area. An i_ref of 1 selects the MARUMOJI routine, and any other
                                // value the KAKUMOJI routine.
                                if (du.connector != 0) {
                                    f_家系図 = l.f_marumoji;
                                    c_家系図 = l.c_marumoji;
                                    b_家系図 = new SolidBrush(c_家系図);
                                    p_pos = new Point(du.p_center.X + l.i_Unit_Text_WidthH + l.p_bias.X, du.p_center.Y + du.rect_area.Y + l.p_bias.Y);
                                    p_pos = Program.Set_座標(p_pos);
                                    p_pos.X += l.p_ゼロ座標原寸.X;
                                    p_pos.Y += l.p_ゼロ座標原寸.Y;
                                    if (l.i_ref == 1) {
                                        Program.DRAW_MARUMOJI_RIGHT_TOP(e.Graphics, f_家系図, c_家系図, p_pos, du.connector);
                                    } else {
                                        Program.DRAW_KAKUMOJI_RIGHT_TOP(e.Graphics, f_家系図, c_家系図, p_pos, du.connector);
                                    }
                                }
                                break;
                            // Kind 3 units get the same rc and name box as kind 1 but no emphasis,
                            // info frame, 付随 data or name text. They show the fill, the frame and
                            // the connector number at their center.
                            case 3:
                                if (du.k == null) continue;

                                du.rc = new Rectangle(du.p_center.X + du.rect_area.X + l.p_bias.X, du.p_center.Y + du.rect_area.Y + l.p_bias.Y, du.rect_area.Width, du.rect_area.Height);
                                du.rc = Program.Rotation_Rectangle(du.rc);
                                du.rc.X += l.p_ゼロ座標原寸.X;
                                du.rc.Y += l.p_ゼロ座標原寸.Y;
                            //  氏名が入る空間を作る
                                du.rc_氏名 = new Rectangle(du.p_center.X - l.i_Unit_Text_WidthH + l.p_bias.X, du.p_center.Y - l.i_Unit_Text_HightH + l.p_bias.Y, l.i_Unit_Text_WidthH * 2, l.i_Unit_Text_HightH * 2);
                                du.rc_氏名 = Program.Rotation_Rectangle(du.rc_氏名);
                                du.rc_氏名.X += l.p_ゼロ座標原寸.X;
                                du.rc_氏名.Y += l.p_ゼロ座標原寸.Y;
                            //  枠を引く
                                if (du.k != null && du.k.human.i_al_pos == (l.ks.human.i_al_pos)) {
                                    if (l.b_alive_back && du.k.human.alive_flag == 1) {
                                        b_既定 = new SolidBrush(l.c_alive_back);
                                        e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                    }
                                    if (l.b_dead_back && du.k.human.alive_flag != 1) {
                                        b_既定 = new SolidBrush(l.c_dead_back);
                                        e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                    }
                                    if (l.b_frame) {
                                        e.Graphics.DrawRectangle(p_black_thin, du.rc_氏名);
                                        rc_wk = new Rectangle(du.rc_氏名.X + (int)p_black_thin.Width + 1, du.rc_氏名.Y + (int)p_black_thin.Width + 1, du.rc_氏名.Width - (int)p_black_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_black_thin.Width * 2 - 2);
                                        if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                            e.Graphics.DrawRectangle(p_black_thin, rc_wk);
                                        }
                                        if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                            e.Graphics.DrawRectangle(p_black_thin, rc_wk);
                                        }
                                    }
                                } else {    //  しルべー以外の人ならそのまま描く
                                    if (l.b_alive_back && du.k.human.alive_flag == 1) {
                                        b_既定 = new SolidBrush(l.c_alive_back);
                                        e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                    }
                                    if (l.b_dead_back && du.k.human.alive_flag != 1) {
                                        b_既定 = new SolidBrush(l.c_dead_back);
                                        e.Graphics.FillRectangle(b_既定, du.rc_氏名);
                                    }
                                    if (du.k.human.sex == "男" && l.b_man_frame) {
                                        e.Graphics.DrawRectangle(p_blue_thin, du.rc_氏名);
                                        rc_wk = new Rectangle(du.rc_氏名.X + (int)p_blue_thin.Width + 1, du.rc_氏名.Y + (int)p_blue_thin.Width + 1, du.rc_氏名.Width - (int)p_blue_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_blue_thin.Width * 2 - 2);
                                        if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                            e.Graphics.DrawRectangle(p_blue_thin, rc_wk);
                                        }
                                        if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                            e.Graphics.DrawRectangle(p_blue_thin, rc_wk);
                                        }
                                    }
                                    if (du.k.human.sex == "女" && l.b_woman_frame) {
                                        e.Graphics.DrawRectangle(p_red_thin, du.rc_氏名);
                                        rc_wk = new Rectangle(du.rc_氏名.X + (int)p_red_thin.Width + 1, du.rc_氏名.Y + (int)p_red_thin.Width + 1, du.rc_氏名.Width - (int)p_red_thin.Width * 2 - 2, du.rc_氏名.Height - (int)p_red_thin.Width * 2 - 2);
                                        if (l.b_alive_double && du.k.human.alive_flag == 1) {
                                            e.Graphics.DrawRectangle(p_red_thin, rc_wk);
                                        }
                                        if (l.b_dead_double && du.k.human.alive_flag != 1) {
                                            e.Graphics.DrawRectangle(p_red_thin, rc_wk);
                                        }
                                    }
                                }
                                b_既定 = new SolidBrush((Color)l.al_color[du.color_iti]);
                                f_家系図 = l.f_marumoji;
                                c_家系図 = l.c_marumoji;
                                // The marker position is p_center itself, after the bias, Set_座標
                                // and the zero offset.
                                p_pos.X = du.p_center.X + l.p_bias.X;
                                p_pos.Y = du.p_center.Y + l.p_bias.Y;
                                p_pos = Program.Set_座標(p_pos);
                                p_pos.X += l.p_ゼロ座標原寸.X;
                                p_pos.Y += l.p_ゼロ座標原寸.Y;
                                if (l.i_ref == 1) {
                                    Program.DRAW_MARUMOJI_CENTER(e.Graphics, f_家系図, c_家系図, p_pos, du.connector);
                                } else {
                                    Program.DRAW_KAKUMOJI_CENTER(e.Graphics, f_家系図, c_家系図, p_pos, du.connector);
                                }
                            break;
                        }
                    }
                }
                }
            //  ヘッダーの描画(注釈文行)
                if (l.al_HEADER.Count > 0) {
                    // The second header pass draws the headers that are OUT but not 背景, after all
                    // persons, so they sit on top. Its steps match the first pass.
                    foreach (Program.HEADER hd in l.al_HEADER) {
                        if (!hd.OUT) continue;
                        if (hd.背景) continue;
                        if (hd.KIND == 1) {
                            if (hd.TEXT != "") {
                                b_既定 = new SolidBrush(hd.COLOR);
                                s_bk = hd.TEXT;
                                Program.Edit_基準日変換(ref s_bk);
                                if (!hd.横書き) s_bk = Program.Reverse_行(s_bk);
                                付随wk.矩形 = new Rectangle(new Point(0, 0), new Size(int.MaxValue, int.MaxValue));
                                Program.SEP_STRING(s_bk, 付随wk.al);
                                if (付随wk.al.Count == 0) { continue; }
                                i0 = (l.p_範囲原寸.X) * hd.LEFT / 10000;
                                j0 = (l.p_範囲原寸.Y) * hd.TOP / 10000;
                                if (hd.横書き) {
                                    Program.Calc_横書き_文字幅計算(e.Graphics, 付随wk.al, hd.FONT);
                                    foreach (Program.QUEUE w in 付随wk.al) {   //  左側を表示
                                        e.Graphics.DrawString(w.STR[0], hd.FONT, b_既定, i0, j0);
                                        j0 += (w.INT[0] + w.INT[1]);
                                    }
                                } else {   //  縦書き
                                    Program.Calc_縦書き_文字幅計算(e.Graphics, 付随wk.al, hd.FONT);
                                    foreach (Program.QUEUE w in 付随wk.al) {   //  左側を表示
                                        j0 = (papers_size.Height * hd.TOP) / 10000;
                                        foreach (Program.QUEUE y in w.al_左) {
                                            if (Program.IS_回転文字(y.STR[0])) {    //  回転文字
                                                e.Graphics.TranslateTransform((float)(i0 + w.INT[0] / 2), (float)j0);
                                                e.Graphics.RotateTransform(90);
                                                //  文字の四角形の中央(1文字の場合は中央になるように回転して中央に描く)
                                                e.Graphics.DrawString(y.STR[0], hd.FONT, b_既定, (float)(w.INT[0] / 2), 0, stringFormat_tate);
                                                e.Graphics.ResetTransform();
                                            } else {
                                                //  文字の四角形の中央(1文字の場合は中央になるように描く)
                                                if (y.STR[0] != " " && y.STR[0] != "　") {
                                                    e.Graphics.TranslateTransform((float)(i0 + w.INT[0] / 2), (float)(j0 + y.INT[1] / 2));//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
                                                    e.Graphics.DrawString(y.STR[0], hd.FONT, b_既定, 0, 0, verticalFormat);
                                                    e.Graphics.ResetTransform();
                                                }
                                            }
                                            j0 += (y.INT[1]);
                                        }
                                        i0 += (w.INT[0] + w.INT[1]);
                                    }
                                }
                            }
                        }
                        else {
                            if (hd.image != null) {
                                e.Graphics.DrawImage(hd.image, (l.p_範囲原寸.X) * hd.LEFT / 10000, (l.p_範囲原寸.Y) * hd.TOP / 10000, hd.画像幅, hd.画像高さ);
                            }
                        }
                    }
                }
            
            } catch (System.Exception err) {

                // The box shows the exception's stack trace and message. Because nothing is
                // rethrown, the page keeps whatever was drawn before the failure.
                DialogResult answer = MessageBox.Show("例外が発生しました。\n例外の発生源：" + err.StackTrace
                                                     + "\n例外の内容：" + err.Message, "エラー",
                                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);

            } finally {
                // Runs after the catch too, so a failed page does not leave the flag set.
                l.b_印刷 = false;
            }
        }
    }
}
