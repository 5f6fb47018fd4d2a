/*
 * Handles mouse dragging on the 表示PB picture box for the header item chosen by s_データ選択_pos. s_move
 * picks the action: moving the whole item (10) or dragging its top (0), right (1), bottom (2) or
 * left (3) edge, and MouseUp sets it back to -1 to stop. Text items (KIND 1) are resized by
 * stepping the font size one point at a time and re-measuring, while other items change 画像幅 and
 * 画像高さ and keep the image's aspect ratio. Positions pass through the shared L instance's ML_point
 * and ML2_point, and each applied change refreshes s_表示条件, calls Program.Add_SAVE and repaints.
 * The same partial class also opens reference or image windows for a path, toggles the 付随除外 window
 * and disposes components.
 */
namespace 家系
{
    partial class myRoots
    {
        /// <summary>
        /// マウスが位置したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 表示PB_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // i_dis holds the target measured extent, in pixels, that the font-stepping loops aim
            // for.
            int i_dis = 0;						// 移動量
            int i_vert = 0;
            int i_horiz = 0;
            // Program.SET_文字範囲算出 fills this with the measured text size: X is compared as width, Y
            // as height.
            System.Drawing.Point p_rect = new System.Drawing.Point();			// 表示ページの文字最大サイズ

            // i_new tracks the font size to apply at the end and i_old is the size at entry, so
            // i_old != i_new shows that a text resize happened.
            float i_new = 0;
            float i_old = 0;

            // The Graphics object is only used to measure text at candidate font sizes, and the
            // using block disposes it on every return below, early ones included.
            using (System.Drawing.Graphics objGrap = 表示PB.CreateGraphics())		// 最大文字サイズ算出
            {

            Program.L l_ = Program.L.GetInstance();

            // Nothing is done without a selected item or an active drag mode; because MouseUp sets
            // s_move to -1, moves after release stop here.
            if (s_データ選択_pos == -1) return;
            if (s_move == -1) return;

            Program.HEADER h_ = (Program.HEADER)l_.al_HEADER[s_データ選択_pos];

            // Every loop starts stepping from the current size, so its first measurement is of the
            // unchanged text.
            float i_idx = h_.FONT.Size;
            System.Drawing.Font f_元 = h_.FONT;					// 取消用の SAVE も参照するので解放しない
            i_old = i_idx; i_new = i_idx;

            // b_ON is a reentrancy guard, and every path after it clears it before returning; if
            // one did not, all later moves would be ignored.
            if (b_ON == true) return;
            b_ON = true;

            // In edge modes ML_point is overwritten below with an edge coordinate, so this
            // compares against whatever the last handled move stored.
            if (l_.ML_point.X == e.X && l_.ML_point.Y == e.Y)
            {
                b_ON = false; return;
            }
            l_.ML2_point = new System.Drawing.Point(e.X, e.Y);

            // Mode 10 moves the item. LEFT and TOP are in units of 1/10000 of the box width and
            // height: with Width 800 and the pointer 8 px to the right, i_horiz = (0 - 8) * 10000
            // / 800 = -100, so LEFT grows by 100. Integer division truncates, so a 1 px move on
            // that box shifts the item 12 units.
            if (s_move == 10)
            {
                i_horiz = (l_.ML_point.X - l_.ML2_point.X) * 10000 / 表示PB.Width;
                i_vert = (l_.ML_point.Y - l_.ML2_point.Y) * 10000 / 表示PB.Height;
                System.Diagnostics.Debug.WriteLine(i_horiz + " " + i_vert);

                h_.LEFT -= i_horiz;
                // LEFT is clamped to 0..9990 so the item's origin stays inside the box.
                if (h_.LEFT < 0) h_.LEFT = 0;
                if (h_.LEFT > 9990) h_.LEFT = 9990;

                h_.TOP -= i_vert;
                if (h_.TOP < 0) h_.TOP = 0;
                if (h_.TOP > 9990) h_.TOP = 9990;

                // Both points are reset to the pointer so the next move event measures only the
                // new step.
                l_.ML_point = new System.Drawing.Point(e.X, e.Y);
                l_.ML2_point = new System.Drawing.Point(e.X, e.Y);

                // Each applied change is passed to the 表示条件 window if it is open, recorded with
                // Add_SAVE and repainted.
                if (this.s_表示条件 != null) this.s_表示条件.set_固定情報();
                Program.Add_SAVE();
                表示PB.Invalidate();
                b_ON = false;
                return;
            }

            else if (s_move == 0)
            {
                // For the top edge, ML_point.Y becomes the item's current top pixel while
                // ML2_point.Y is the pointer, so their difference is how far the edge has been
                // dragged.
                l_.ML_point.Y = h_.範囲.Top;
                if (l_.ML_point.Y == l_.ML2_point.Y)
                {
                    b_ON = false; return;
                }

                // The pointer's Y is converted to the same 1/10000 units as TOP; if the two are
                // equal, the edge has not moved in stored units.
                i_vert = e.Y * 10000 / 表示PB.Height;
                if (h_.TOP == i_vert)
                {
                    b_ON = false;
                    return;
                }

                // A TOP larger than the pointer means the edge is dragged upward, which enlarges
                // the item.
                if (h_.TOP > i_vert)
                {
                    if (h_.KIND == 1)
                    {
                        // Target height = current height plus the upward drag. Example: height 40,
                        // top at 100 and pointer at 90 give 50. Sizes 12→40, 13→44, 14→48 and
                        // 15→52 stop the loop at 15, and 14 is applied, the largest size still
                        // under the target.
                        i_dis = h_.範囲.Height + l_.ML_point.Y - l_.ML2_point.Y;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.Y < i_dis)
                            {
                                i_new = i_idx; i_idx++;
                            }
                        }
                        while (p_rect.Y < i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                        // TOP follows the pointer only if the font actually changed, so a drag too
                        // small for one point step leaves the item where it is.
                        if (i_old != i_new) h_.TOP = i_vert;
                    }
                    else
                    {
                        // The image is not grown past the top of the box.
                        if (i_vert <= 0)
                        {
                            b_ON = false;
                            return;
                        }

                        // The height grows by the TOP difference, in TOP's 1/10000 units, and the
                        // width is rescaled from the image's own width and height.
                        h_.画像高さ += h_.TOP - i_vert;
                        h_.TOP = i_vert;
                        h_.画像幅 = h_.画像高さ * h_.image.Width / h_.image.Height;
                    }
                }
                else
                {
                    if (h_.KIND == 1)
                    {
                        // When shrinking, sizes step down while the measured height still exceeds
                        // the target. i_new is only set on sizes that were too tall, so the
                        // applied size is the last one above the target. Example: target 35 with
                        // 12→40, 11→37, 10→33 applies 11. Stepping stops at size 3.
                        i_dis = h_.範囲.Height + l_.ML_point.Y - l_.ML2_point.Y;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.Y > i_dis)
                            {
                                i_new = i_idx;
                                if (i_idx <= 3) break;
                                i_idx--;
                            }
                        }
                        while (p_rect.Y > i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                        if (i_old != i_new) h_.TOP = i_vert;
                    }
                    else
                    {
                        // Images of height 10 or less are not shrunk further, and the clamp below
                        // sets i_vert to 画像高さ + TOP - 10, which leaves the height at exactly 10.
                        if (h_.画像高さ <= 10)
                        {
                            b_ON = false;
                            return;
                        }
                        if ((h_.画像高さ - (i_vert - h_.TOP)) < 10)
                        {
                            i_vert = h_.画像高さ + h_.TOP - 10;
                        }
                        h_.画像高さ -= (i_vert - h_.TOP);
                        h_.TOP = i_vert;
                        h_.画像幅 = h_.画像高さ * h_.image.Width / h_.image.Height;
                    }
                }

                l_.ML_point = new System.Drawing.Point(e.X, e.Y);
                l_.ML2_point = new System.Drawing.Point(e.X, e.Y);
                if (this.s_表示条件 != null) this.s_表示条件.set_固定情報();
                Program.Add_SAVE();
                表示PB.Invalidate();
                b_ON = false;
            }

            else if (s_move == 1)
            {
                // For the right edge, i_horiz = right edge minus pointer X in pixels; a positive
                // value means an inward drag, which shrinks the item.
                l_.ML_point.X = h_.範囲.Right;
                if (l_.ML_point.X == l_.ML2_point.X)
                {
                    b_ON = false; return;
                }

                i_horiz = l_.ML_point.X - l_.ML2_point.X;
                if (i_horiz > 0)
                {
                    if (h_.KIND == 1)
                    {
                        // Target width = current width minus the inward drag. As in the top edge's
                        // shrinking branch, the last size still wider than the target is kept,
                        // with a floor of 3.
                        i_dis = h_.範囲.Width - i_horiz;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.X > i_dis)
                            {
                                i_new = i_idx;
                                if (i_idx <= 3) break;
                                i_idx--;
                            }
                        }
                        while (p_rect.X > i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                    }
                    else
                    {
                        if (h_.画像幅 <= 10)
                        {
                            b_ON = false;
                            return;
                        }
                        // The width is kept at 10 or more: a width of 30 dragged in by 25 is cut
                        // by only 20. The height then follows the image's ratio.
                        if ((h_.画像幅 - i_horiz) < 10)
                        {
                            i_horiz = h_.画像幅 - 10;
                        }
                        h_.画像幅 -= i_horiz;
                        h_.画像高さ = h_.画像幅 * h_.image.Height / h_.image.Width;
                    }
                }
                else
                {
                    if (h_.KIND == 1)
                    {
                        // i_horiz is negative here, so the target is wider than the current width;
                        // sizes step up, and the largest one measured under the target is applied.
                        i_dis = h_.範囲.Width - i_horiz;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.X < i_dis)
                            {
                                i_new = i_idx; i_idx++;
                            }
                        }
                        while (p_rect.X < i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                    }
                    else
                    {
                        // Subtracting the negative difference widens the image.
                        h_.画像幅 -= i_horiz;
                        h_.画像高さ = h_.画像幅 * h_.image.Height / h_.image.Width;
                    }
                }
                l_.ML_point = new System.Drawing.Point(e.X, e.Y);
                l_.ML2_point = new System.Drawing.Point(e.X, e.Y);
                if (this.s_表示条件 != null) this.s_表示条件.set_固定情報();
                Program.Add_SAVE();
                表示PB.Invalidate();
                b_ON = false;
            }

            else if (s_move == 2)
            {
                // For the bottom edge, a positive i_vert means the pointer is above the bottom, so
                // the item shrinks and its top stays put.
                l_.ML_point.Y = h_.範囲.Bottom;
                if (l_.ML_point.Y == l_.ML2_point.Y)
                {
                    b_ON = false; return;
                }

                i_vert = l_.ML_point.Y - l_.ML2_point.Y;
                if (i_vert > 0)
                {
                    if (h_.KIND == 1)
                    {
                        // Same step-down search on height, with the same floor of 3.
                        i_dis = h_.範囲.Height - i_vert;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.Y > i_dis)
                            {
                                i_new = i_idx;
                                if (i_idx <= 3) break;
                                i_idx--;
                            }
                        }
                        while (p_rect.Y > i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                    }
                    else
                    {
                        if (h_.画像高さ <= 10)
                        {
                            b_ON = false;
                            return;
                        }
                        if ((h_.画像高さ - i_vert) < 10)
                        {
                            i_vert = h_.画像高さ - 10;
                        }
                        h_.画像高さ -= i_vert;
                        h_.画像幅 = h_.画像高さ * h_.image.Width / h_.image.Height;
                    }
                }
                else
                {
                    if (h_.KIND == 1)
                    {
                        i_dis = h_.範囲.Height - i_vert;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            // Unlike the other growing loops this one uses <=, so a size whose
                            // height equals the target exactly is also accepted.
                            if (p_rect.Y <= i_dis)
                            {
                                i_new = i_idx; i_idx++;
                            }
                        }
                        while (p_rect.Y <= i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                    }
                    else
                    {
                        h_.画像高さ -= i_vert;
                        h_.画像幅 = h_.画像高さ * h_.image.Width / h_.image.Height;
                    }
                }
                l_.ML_point = new System.Drawing.Point(e.X, e.Y);
                l_.ML2_point = new System.Drawing.Point(e.X, e.Y);
                if (this.s_表示条件 != null) this.s_表示条件.set_固定情報();
                Program.Add_SAVE();
                表示PB.Invalidate();
                b_ON = false;
            }

            else if (s_move == 3)
            {
                // The left edge mirrors the top edge: the pointer X is converted to LEFT's 1/10000
                // units, and LEFT moves with the edge while the right side stays.
                l_.ML_point.X = h_.範囲.Left;
                if (l_.ML_point.X == l_.ML2_point.X)
                {
                    b_ON = false; return;
                }

                i_horiz = e.X * 10000 / 表示PB.Width;
                if (h_.LEFT == i_horiz)
                {
                    b_ON = false;
                    return;
                }

                if (h_.LEFT > i_horiz)
                {
                    if (h_.KIND == 1)
                    {
                        // Target width = current width plus the leftward drag in pixels.
                        i_dis = h_.範囲.Width + l_.ML_point.X - l_.ML2_point.X;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.X < i_dis)
                            {
                                i_new = i_idx; i_idx++;
                            }
                        }
                        while (p_rect.X < i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                        // LEFT moves to the pointer only when the font size changed.
                        if (i_old != i_new) h_.LEFT = i_horiz;
                    }
                    else
                    {
                        if (i_horiz <= 0)
                        {
                            b_ON = false;
                            return;
                        }

                        h_.画像幅 += h_.LEFT - i_horiz;
                        h_.LEFT = i_horiz;
                        h_.画像高さ = h_.画像幅 * h_.image.Height / h_.image.Width;
                    }
                }
                else
                {
                    if (h_.KIND == 1)
                    {
                        i_dis = h_.範囲.Width + l_.ML_point.X - l_.ML2_point.X;
                        do
                        {
                            文字サイズ変更(h_, i_idx, f_元);
                            Program.SET_文字範囲算出(h_, objGrap, ref p_rect);
                            if (p_rect.X > i_dis)
                            {
                                i_new = i_idx;
                                if (i_idx <= 3) break;
                                i_idx--;
                            }
                        }
                        while (p_rect.X > i_dis);
                        文字サイズ変更(h_, i_new, f_元);
                        if (i_old != i_new) h_.LEFT = i_horiz;
                    }
                    else
                    {
                        if (h_.画像幅 <= 10)
                        {
                            b_ON = false;
                            return;
                        }
                        // The clamp leaves the width at exactly 10 by placing LEFT 10 units before
                        // the right side.
                        if ((h_.画像幅 - (i_horiz - h_.LEFT)) < 10)
                        {
                            i_horiz = h_.画像幅 + h_.LEFT - 10;
                        }
                        h_.画像幅 -= (i_horiz - h_.LEFT);
                        h_.LEFT = i_horiz;
                        h_.画像高さ = h_.画像幅 * h_.image.Height / h_.image.Width;
                    }
                }

                l_.ML_point = new System.Drawing.Point(e.X, e.Y);
                l_.ML2_point = new System.Drawing.Point(e.X, e.Y);
                if (this.s_表示条件 != null) this.s_表示条件.set_固定情報();
                Program.Add_SAVE();
                表示PB.Invalidate();
                b_ON = false;
            }
            else
            {
                // Any other s_move value does nothing, but the guard must still be released.
                b_ON = false;
            }
            }
        }

        /// <summary>
        /// 固定情報の文字サイズを替え、この移動で作った旧フォントを解放する
        /// </summary>
        private static void 文字サイズ変更(Program.HEADER h_, float i_size, System.Drawing.Font f_元)
        {
            // The replaced font is disposed unless it is f_元, the font the item had when this move
            // began.
            System.Drawing.Font f_旧 = h_.FONT;
            h_.FONT = new System.Drawing.Font(f_旧.Name, i_size, f_旧.Style);
            if (f_旧 != f_元) f_旧.Dispose();
        }

        /// <summary>
        /// マウスキー解放
        /// 該当画像のサイズ・位置情報で画面更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 表示PB_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Program.L l_ = Program.L.GetInstance();
            this.Cursor = System.Windows.Forms.Cursors.Default;
            // -1 makes MouseMove return at once until a new drag mode is set.
            s_move = -1;
            表示PB.Invalidate();
        }

        /// <summary>
        /// 参照を表示する
        /// </summary>
        /// <param name="path"></param>
        public void 参照表示(string path, System.Drawing.Rectangle rect)
        {
            int i_idx;

            // The screen position of the cursor is handed to whichever window opens.
            System.Drawing.Point PTInt = System.Windows.Forms.Cursor.Position;

            // A path with no dot anywhere in it opens the 参照ファイル window.
            i_idx = path.IndexOf(".");
            if (i_idx == -1)
            {
                参照ファイル rF = new 参照ファイル();
                rF.s_path = path;
                rF.s_pos = PTInt;
                rF.Show();
            }
            else
            {
                try
                {
                    // Backslashes are switched to the platform separator before loading, and
                    // whether the file loads as a Bitmap decides if it is shown as an image.
                    using (var sourceImage = new System.Drawing.Bitmap(path.Replace('\\', System.IO.Path.DirectorySeparatorChar)))
                    {
                        var image = new System.Drawing.Bitmap(sourceImage);
                    }
                    // The window receives the path as given, without the separator change, plus
                    // the rectangle and the cursor position.
                    画像表示 bF = new 画像表示();
                    bF.s_path = path;
                    bF.s_rect = rect;
                    bF.s_pos = PTInt;
                    bF.Show();
                }
                catch
                {
                    // Any failure while loading or opening the image window falls back to
                    // Program.ファイル起動 with the path.
                    Program.ファイル起動(path);
                }
            }
        }
        /// <summary>
        /// 付随除外の表示・非表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void statusStrip1_Click(object sender, System.EventArgs e)
        {
            Program.L l_ = Program.L.GetInstance();

            // With no 付随除外 entries the window is closed if one exists; otherwise it is created on
            // first use or has its list refreshed.
            if (l_.al_付随除外.Count == 0)
            {
                if (this.s_付随除外 != null) this.s_付随除外.Close();
            }
            else
            {
                if (this.s_付随除外 == null)
                {
                    this.s_付随除外 = new 付随除外();
                    this.s_付随除外.Show();
                }
                else
                    this.s_付随除外.Disp_データLV();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposal is explicit, and the base form then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }
    }
}
