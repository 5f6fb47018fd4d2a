/*
 * Handles the settings form's layout, printing and fixed-information controls, writing each new
 * value into the instance from Program.L.GetInstance() and then calling Program.Add_SAVE. Most
 * handlers finish through 再描画, which repaints 付随PB and, unless s_from_myExp is set, calls Draw on
 * myRoots.s_Form_家系図. Two guard flags shape the flow: s_first suppresses redraws, and s_from_myExp
 * keeps printer, paper and redraw calls away from the diagram form. The fixed-information entries
 * are addressed by the 1-based s_no into al_HEADER. When s_no is 0 or past the end, edits go only
 * to the working copy s_HEADER. Layout-affecting handlers reset s_old_p to (0,0) before redrawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;

namespace 家系 {
    public partial class 条件設定 : Form {
        private void 再描画() {
            // The status text is cleared even when s_first stops the redraw, so a stale message
            // never outlives a settings change.
            ステータスTSSL.Text = "";
            if (s_first) return;
            付随PB.Invalidate();
            if (!s_from_myExp) {
                // s_from_表示条件 is true only for the length of the Draw call, and is put back to
                // false afterwards.
                myRoots.s_Form_家系図.s_from_表示条件 = true;
                myRoots.s_Form_家系図.s_center = true; myRoots.s_Form_家系図.s_center = false;
                myRoots.s_Form_家系図.Draw();
                myRoots.s_Form_家系図.s_from_表示条件 = false;
            }
        }

        private void 父系優先CB_Click(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();
            // The flag copies the checkbox state, so a click that unchecks the box stores false.
            if (父系優先CB.Checked) x.b_prioritize_man = true; else x.b_prioritize_man = false;
            Program.Add_SAVE();
            再描画();
        }
        private void 生存者二重枠CB_Click(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (生存者二重枠CB.Checked) x.b_alive_double = true; else x.b_alive_double = false;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 生存者背景塗潰しCB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (生存者背景塗潰しCB.Checked) x.b_alive_back = true; else x.b_alive_back = false;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 生存者背景塗潰しL_MouseClick(object sender, MouseEventArgs e) {
            Program.L x = Program.L.GetInstance();

            // A right click picks a new fill color, and any other button toggles the matching
            // checkbox.
            if (e.Button == MouseButtons.Right) {
                ColorDialog cd = new ColorDialog();
                cd.Color = x.c_alive_back;
                if (cd.ShowDialog() == DialogResult.OK) {
                    生存者背景塗潰しL.ForeColor = cd.Color;
                    // The label previews the chosen color as its text color and uses
                    // Program.Reverse_Color against the control color as its background.
                    生存者背景塗潰しL.BackColor = Program.Reverse_Color(生存者背景塗潰しL.ForeColor, SystemColors.Control);
                    x.c_alive_back = cd.Color;
                    if (!s_first) 再描画();
                }
            } else {
                // This inverts the stored flag rather than the checkbox, then sets Checked. The
                // resulting CheckedChanged event stores the flag, saves and redraws.
                if (x.b_alive_back) 生存者背景塗潰しCB.Checked = false;
                else 生存者背景塗潰しCB.Checked = true;
            }
            // Add_SAVE runs on every click, including a cancelled color dialog or a plain toggle.
            Program.Add_SAVE();
        }
        private void 死亡者二重枠CB_Click(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (死亡者二重枠CB.Checked) x.b_dead_double = true; else x.b_dead_double = false;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 死亡者背景塗潰しCB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (死亡者背景塗潰しCB.Checked) x.b_dead_back = true; else x.b_dead_back = false;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 死亡者背景塗潰しL_MouseClick(object sender, MouseEventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (e.Button == MouseButtons.Right) {
                ColorDialog cd = new ColorDialog();
                cd.Color = x.c_dead_back;
                if (cd.ShowDialog() == DialogResult.OK) {
                    死亡者背景塗潰しL.ForeColor = cd.Color;
                    死亡者背景塗潰しL.BackColor = Program.Reverse_Color(死亡者背景塗潰しL.ForeColor, SystemColors.Control);
                    x.c_dead_back = cd.Color;
                    if (!s_first) 再描画();
                }
            } else {
                // The toggle mirrors the living-person label: changing Checked routes through
                // 死亡者背景塗潰しCB_CheckedChanged to store b_dead_back.
                if (x.b_dead_back) 死亡者背景塗潰しCB.Checked = false;
                else 死亡者背景塗潰しCB.Checked = true;
            }
            Program.Add_SAVE();
        }
        private void 強調塗潰しCB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (強調塗潰しCB.Checked) x.b_強調塗潰し = true; else x.b_強調塗潰し = false;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 強調塗潰しL_MouseClick(object sender, MouseEventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (e.Button == MouseButtons.Right) {
                ColorDialog cd = new ColorDialog();
                cd.Color = x.c_強調_back;
                if (cd.ShowDialog() == DialogResult.OK) {
                    強調塗潰しL.ForeColor = cd.Color;
                    強調塗潰しL.BackColor = Program.Reverse_Color(強調塗潰しL.ForeColor, SystemColors.Control);
                    x.c_強調_back = cd.Color;
                    if (!s_first) 再描画();
                }
            } else {
                // Changing Checked raises 強調塗潰しCB_CheckedChanged, which stores b_強調塗潰し and
                // triggers the redraw.
                if (x.b_強調塗潰し) 強調塗潰しCB.Checked = false;
                else 強調塗潰しCB.Checked = true;
            }
            Program.Add_SAVE();
        }
        private void 強調表示CB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (強調表示CB.Checked) x.b_強調表示 = true; else x.b_強調表示 = false;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 回転文字TB_TextChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // Every keystroke stores the text as typed, including an empty string, and then saves
            // and redraws.
            x.st_rotation_char = 回転文字TB.Text;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 再読み込みCB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // This handler only stores b_reread; it neither calls Add_SAVE nor redraws.
            if (再読み込みCB.Checked) x.b_reread = true; else x.b_reread = false;
        }
        private void 氏名高さTB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            // A blank box is ignored so the user can clear the field while typing without getting
            // an error.
            if (氏名高さTB.Text.Trim() == "") return;
            // Non-numeric text shows a message and keeps the previous value.
            try { i = Convert.ToInt32(氏名高さTB.Text); } catch {
                MessageBox.Show("氏名高さ(半分)(20以上)を入力して下さい。", "エラー");
                return;
            }
            // Values under 20 are dropped silently, so typing "25" passes through "2", which is
            // ignored, before 25 is stored.
            if (i < 20) return;
            x.i_Unit_Text_HightH = i;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 氏名幅TB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            if (氏名幅TB.Text.Trim() == "") return;
            try { i = Convert.ToInt32(氏名幅TB.Text); } catch {
                MessageBox.Show("氏名幅(半分)(3以上)を入力して下さい。", "エラー");
                return;
            }
            // The minimum here is 3, and smaller numbers are ignored without a message.
            if (i < 3) return;
            x.i_Unit_Text_WidthH = i;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 婚姻幅TB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            if (婚姻幅TB.Text.Trim() == "") return;
            try { i = Convert.ToInt32(婚姻幅TB.Text); } catch {
                MessageBox.Show("婚姻幅(半分)(2以上)を入力して下さい。", "エラー");
                return;
            }
            // Values under 2 leave i_Unit_T_WidthH unchanged.
            if (i < 2) return;
            x.i_Unit_T_WidthH = i;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 氏名間隔TB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            if (氏名間隔TB.Text.Trim() == "") return;
            try { i = Convert.ToInt32(氏名間隔TB.Text); } catch {
                MessageBox.Show("氏名間隔(2以上)を入力して下さい。", "エラー");
                return;
            }
            // The spacing must be at least 2. A value of 1 or 0 is ignored without any message.
            if (i < 2) return;
            x.i_Unit_Text_Side_Space = i;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 親子結合高さTB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            if (親子結合高さTB.Text.Trim() == "") return;
            try { i = Convert.ToInt32(親子結合高さTB.Text); } catch {
                MessageBox.Show("親子結合高さ(5以上)を入力して下さい。", "エラー");
                return;
            }
            // Connector heights under 5 are ignored without feedback.
            if (i < 5) return;
            x.i_Unit_Line_HightH = i;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 丸RB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // i_ref is 1 while 丸RB is checked and 2 otherwise, so any other radio button in the
            // group maps to 2.
            if (丸RB.Checked) x.i_ref = 1; else x.i_ref = 2;
            Program.Add_SAVE();
            if (!s_first) 再描画();
        }
        private void 縦均等CB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            x.b_縦均等 = 縦均等CB.Checked;
            // Resetting s_old_p to the origin goes with every layout change in this file.
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 上余白TB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            if (上余白TB.Text.Trim() == "") return;
            try { i = Convert.ToInt32(上余白TB.Text); } catch {
                MessageBox.Show("上余白(0～9990)を入力して下さい。", "エラー");
                return;
            }
            // Unlike the size fields, an out-of-range margin shows a message. For example, 10000
            // is rejected and -5 also fails this check.
            if (i < 0 || i > 9990) {
                MessageBox.Show("上余白(0～9990)を入力して下さい。", "エラー");
                return;
            }
            x.i_上余白 = i;
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 横均等CB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            x.b_横均等 = 横均等CB.Checked;
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 左余白TB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            if (左余白TB.Text.Trim() == "") return;
            try { i = Convert.ToInt32(左余白TB.Text); } catch {
                MessageBox.Show("左余白(0～9990)を入力して下さい。", "エラー");
                return;
            }
            if (i < 0 || i > 9990) {
                MessageBox.Show("左余白(0～9990)を入力して下さい。", "エラー");
                return;
            }
            x.i_左余白 = i;
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void プリンタCB_SelectedIndexChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // The handler returns when the selection is cleared (index -1), so clearing the list
            // changes nothing.
            if (プリンタCB.SelectedIndex == -1) return;
            x.st_PrinterName = (string)プリンタCB.SelectedItem;
            // Reset_Printer runs only when the change did not come from s_from_myExp. The paper
            // list is then rebuilt for the new printer by set_用紙CB.
            if (!s_from_myExp) myRoots.s_Form_家系図.Reset_Printer();
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            set_用紙CB();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 用紙CB_SelectedIndexChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (用紙CB.SelectedIndex == -1) return;
            // al_paper is indexed in step with the 用紙CB items, so the selected index picks the
            // matching PaperSize.
            x.papersize = (PaperSize)x.al_paper[用紙CB.SelectedIndex];
            // Only a custom paper kind carries its own height and width into the diagram form. Any
            // standard kind sets both custom fields to 0.
            if (x.papersize.Kind == PaperKind.Custom) {
                myRoots.s_Form_家系図.s_custom_height = x.papersize.Height;
                myRoots.s_Form_家系図.s_custom_width = x.papersize.Width;
            } else myRoots.s_Form_家系図.s_custom_height = myRoots.s_Form_家系図.s_custom_width = 0;

            if (!s_from_myExp) myRoots.s_Form_家系図.Set_PrinterName();
            // i_PaperSize_pos records the combo index so the same entry can be found again.
            x.i_PaperSize_pos = 用紙CB.SelectedIndex;
            // The diagram form's paper size is set only while b_same_printer is on, meaning
            // 印刷イメージ表示 is checked.
            if (x.b_same_printer) {
                if (!s_from_myExp) myRoots.s_Form_家系図.Set_PaperSize();
            }
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 縦RB_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // b_tate is true only while 縦RB is checked.
            x.b_tate = 縦RB.Checked;
            Program.Add_SAVE();
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 印刷イメージ表示_CheckedChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (印刷イメージ表示.Checked) x.b_same_printer = true; else x.b_same_printer = false;
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 倍率CB_KeyDown(object sender, KeyEventArgs e) {
            Program.L x = Program.L.GetInstance();

            // KeyValue 13 is the Enter key, so the zoom text is applied only on Enter and ignored
            // while being typed.
            if (e.KeyValue != 13) return;
            if (!Check_倍率CB()) return;
            // After a successful check, the normalized text becomes the fallback that later
            // invalid input is restored to.
            s_old_倍率CB = 倍率CB.Text;

            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            if (!s_from_myExp && !s_first) 再描画();
        }
        /// <summary>
        /// Parses the zoom combo text into d_倍率. The seven preset labels map directly, and any
        /// other text is read as a percentage. It returns false and restores s_old_倍率CB after
        /// showing a message when the text is not a positive integer percent. A blank box is
        /// restored and accepted.
        /// </summary>
        private bool Check_倍率CB() {
            string s;
            int i;
            Program.L x = Program.L.GetInstance();

            if (倍率CB.Text.Trim() == "") {
                倍率CB.Text = s_old_倍率CB;
                return true;
            }
            switch (倍率CB.Text) {
                case "200%": x.d_倍率 = 2.0; return true;
                case "150%": x.d_倍率 = 1.5; return true;
                case "100%": x.d_倍率 = 1.0; return true;
                case "75%": x.d_倍率 = 0.75; return true;
                case "50%": x.d_倍率 = 0.50; return true;
                case "25%": x.d_倍率 = 0.25; return true;
                case "10%": x.d_倍率 = 0.10; return true;
            }
            s = 倍率CB.Text; s.TrimEnd('%');
            if (s.Substring(s.Length - 1, 1) == "%") s = s.Substring(0, s.Length - 1);
            if (s.Length > 0 && s.Substring(s.Length - 1, 1) == "％") s = s.Substring(0, s.Length - 1);
            // Input consisting of just "%" becomes empty here and is rejected.
            if (s == "") {
                倍率CB.Text = s_old_倍率CB;
                MessageBox.Show("倍率％(正の整数)を入力して下さい。", "エラー");
                return false;
            }
            // Text such as "8.5" or "abc" fails the integer conversion, and the previous text is
            // put back.
            try { i = Convert.ToInt32(s); } catch {
                倍率CB.Text = s_old_倍率CB;
                MessageBox.Show("倍率％(正の整数)を入力して下さい。", "エラー");
                return false;
            }
            if (i <= 0) {
                倍率CB.Text = s_old_倍率CB;
                MessageBox.Show("倍率％(正の整数)を入力して下さい。", "エラー");
                return false;
            }
            // Integer division is avoided by casting first: 80 becomes 0.8, and 5 becomes 0.05.
            x.d_倍率 = (double)i / 100;
            if (x.d_倍率 <= 0) {
                倍率CB.Text = s_old_倍率CB;
                MessageBox.Show("倍率％(正の整数)を入力して下さい。", "エラー");
                return false;
            }
            // The box is rewritten from the stored factor, so "080" is shown again as "80%".
            倍率CB.Text = Convert.ToString((double)x.d_倍率 * 100) + "%";
            倍率CB.Refresh();
            return true;
        }
        private void 倍率CB_SelectedIndexChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            if (倍率CB.SelectedIndex == -1) return;
            // The selected item is recorded as the fallback before checking, so a failed check
            // restores the item the user just picked.
            s_old_倍率CB = (string)倍率CB.SelectedItem;
            if (Check_倍率CB()) s_old_倍率CB = 倍率CB.Text;

            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        public void 倍率変更() {
            Program.L x = Program.L.GetInstance();

            // This shows the stored factor as a percentage, so 0.75 displays as "75%". It does not
            // update s_old_倍率CB.
            倍率CB.Text = Convert.ToString((double)x.d_倍率 * 100) + "%";
        }
        private void 補正係数NUD_ValueChanged(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // The NumericUpDown decimal is converted to double for storage.
            x.d_補正係数 = (double)補正係数NUD.Value;
            myRoots.s_Form_家系図.s_old_p = new Point(0, 0);

            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 順番変更B_Click(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // Reordering needs at least two entries, and with fewer the button does nothing.
            if (x.al_HEADER.Count < 2) return;
            固定情報順番変更 f = new 固定情報順番変更();
            // The reorder dialog opens modally at the current mouse position.
            f.s_location = Control.MousePosition;
            f.ShowDialog();
        }
        private void TEXTNOTB_TextChanged(object sender, EventArgs e) {
            int i;
            Program.L x = Program.L.GetInstance();

            // A blank number selects no stored entry (s_no 0), so edits go to s_HEADER only.
            if (TEXTNOTB.Text.Trim() == "") {
                s_no = 0; return;
            }
            try { i = Convert.ToInt32(TEXTNOTB.Text); } catch {
                DialogResult result = MessageBox.Show("固定情報NOが 数字(1～)以外です。", "エラー");
                return;
            }
            // Zero or negative numbers clear the box, which re-enters this handler through the
            // blank branch.
            if (i <= 0) { TEXTNOTB.Text = ""; s_no = 0; return; }
            // The upper bound is one past the last entry, the slot for a new item. With 3 entries,
            // typing 9 becomes 4, and the box text is rewritten to "4".
            if (i > x.al_HEADER.Count + 1) {
                i = x.al_HEADER.Count + 1;
                TEXTNOTB.Text = Convert.ToString(i);
            }
            s_no = i;
            // s_first is raised around set_固定情報 so that control changes it causes do not save or
            // redraw on their own. The flag is restored afterwards.
            if(!s_first) {
                s_first = true;
                set_固定情報();
                s_first = false;
            }
            Program.Add_SAVE();
        }
        private void 画像データCB_CheckedChanged(object sender, EventArgs e) {
            int i, j;
            string s;
            Program.HEADER header;
            Program.QUEUE queue;
            Program.L x = Program.L.GetInstance();

            // KIND 2 marks image data and KIND 1 marks text, and the working copy s_HEADER always
            // follows the checkbox.
            if (画像データCB.Checked) s_HEADER.KIND = 2; else s_HEADER.KIND = 1;
            // A stored entry is updated only when s_no lies in 1..Count. Otherwise only s_HEADER
            // changes.
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                if (画像データCB.Checked) {
                    header.KIND = 2;
                    Program.GET_画像ファイル();
                    // With no image files found, the box is unchecked. That re-enters this handler
                    // and sets KIND back to 1.
                    if (x.al_画像ファイル.Count == 0) {
                        MessageBox.Show("画像ファイルが在りません。", "警告");
                        画像データCB.Checked = false;
                        return;
                    }
                    参照ファイル名CB.Items.Clear();
                    i = -1;
                    for (j = 0; j < x.al_画像ファイル.Count; j++) {
                        queue = (Program.QUEUE)x.al_画像ファイル[j];
                        // Only files whose INT[0] is 1 are listed. The index of the one matching
                        // s_HEADER's file name is remembered, and it stays -1 when none matches.
                        if (queue.INT[0] != 1) continue;
                        s = queue.STR[0];
                        if (s == s_HEADER.下位パスファイル名) i = 参照ファイル名CB.Items.Count;
                        参照ファイル名CB.Items.Add(s);
                    }
                    // An index of -1 leaves the list with no selection, and then
                    // 参照ファイル名CB_SelectedIndexChanged returns at once.
                    参照ファイル名CB.SelectedIndex = i;
                } else header.KIND = 1;
            } else {
                if (画像データCB.Checked) {
                    s_HEADER.KIND = 2;
                    Program.GET_画像ファイル();
                    if (x.al_画像ファイル.Count == 0) {
                        MessageBox.Show("画像ファイルが在りません。", "警告");
                        画像データCB.Checked = false;
                        return;
                    }
                    参照ファイル名CB.Items.Clear();
                    i = -1;
                    for (j = 0; j < x.al_画像ファイル.Count; j++) {
                        queue = (Program.QUEUE)x.al_画像ファイル[j];
                        if (queue.INT[0] != 1) continue;
                        s = queue.STR[0];
                        if (s == s_HEADER.下位パスファイル名) i = 参照ファイル名CB.Items.Count;
                        参照ファイル名CB.Items.Add(s);
                    }
                    参照ファイル名CB.SelectedIndex = i;
                } else s_HEADER.KIND = 1;
            }
            if(!s_first) {
                s_first = true;
                set_固定情報();
                s_first = false;
            }
            Program.Add_SAVE();
            // This redraw test runs after s_first has been restored, so the redraw happens unless
            // the handler was entered while s_first was already set.
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 縦位置NUD_ValueChanged(object sender, EventArgs e) {
            int i = 0;
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // The control's Text is read instead of Value, so an empty or non-numeric edit is
            // reported.
            if (縦位置NUD.Text.Trim() == "") {
                MessageBox.Show("縦位置数値を入力して下さい。", "エラー");
                return;
            } 
            try { i = Convert.ToInt32(縦位置NUD.Text); } catch {
                MessageBox.Show("縦位置数値を入力して下さい。", "エラー");
                return;
            }
            // Positions outside 0..9990 show a message and change nothing.
            if (i < 0 || i > 9990) {
                DialogResult result = MessageBox.Show("縦位置が 想定値(0～9990)以外です。", "エラー");
                return;
            }
            s_HEADER.TOP = i;
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                // An unchanged position returns before Add_SAVE and before the redraw.
                if (header.TOP == i) return;
                header.TOP = i;
            }
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 横位置NUD_ValueChanged(object sender, EventArgs e) {
            int i = 0;
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            if (横位置NUD.Text.Trim() == "") {
                MessageBox.Show("横位置数値を入力して下さい。", "エラー");
                return;
            } 
            try { i = Convert.ToInt32(横位置NUD.Text); } catch {
                MessageBox.Show("横位置数値を入力して下さい。", "エラー");
                return;
            }
            if (i < 0 || i > 9990) {
                DialogResult result = MessageBox.Show("横位置が 想定値(0～9990)以外です。", "エラー");
                return;
            }
            // s_HEADER.LEFT is always updated first, and the stored entry only when s_no addresses
            // one.
            s_HEADER.LEFT = i;
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                if (header.LEFT == i) return;
                header.LEFT = i;
            }
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 前データB_Click(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // With no entries the button does nothing.
            if (x.al_HEADER.Count == 0) return;
            // With no number shown, this jumps to the last entry by setting TEXTNOTB, whose
            // TextChanged handler sets s_no to Count and loads it.
            if (TEXTNOTB.Text.Trim() == "") {
                TEXTNOTB.Text = Convert.ToString(x.al_HEADER.Count);
                return;
            }
            // The first entry (s_no 1) is the lower bound.
            if (s_no <= 1) return;
            前データB.Enabled = 前データB.Enabled = false;
            s_no--;
            this.Cursor = Cursors.WaitCursor;
            set_固定情報();
            this.Cursor = Cursors.Default;
        }
        private void 次データB_Click(object sender, EventArgs e) {
            Program.L x = Program.L.GetInstance();

            // Moving past the last entry clears the form to a blank new entry with s_no 0 instead
            // of wrapping.
            if (s_no >= x.al_HEADER.Count) {
                // Clearing the box also raises TEXTNOTB_TextChanged, which sets s_no to 0.
                TEXTNOTB.Text = "";
                s_HEADER.TEXT = テキストTB.Text = "";
                参照ファイル名CB.SelectedIndex = -1;
                s_HEADER.image = null;
                s_no = 0;
                画像PB.Invalidate();
            } else {
                // Otherwise the next entry is loaded, with a wait cursor shown during set_固定情報.
                前データB.Enabled = 前データB.Enabled = false;
                s_no++;
                this.Cursor = Cursors.WaitCursor;
                set_固定情報();
                this.Cursor = Cursors.Default;
            }
        }

        private void 追加B_Click(object sender, EventArgs e) {
            // This clears the same fields as stepping past the last entry, and then also reloads
            // the controls through set_固定情報.
            TEXTNOTB.Text = "";
            s_HEADER.TEXT = テキストTB.Text = "";
            参照ファイル名CB.SelectedIndex = -1;
            s_HEADER.image = null;
            s_no = 0;
            画像PB.Invalidate();
            this.Cursor = Cursors.WaitCursor;
            set_固定情報();
            this.Cursor = Cursors.Default;
        }
        private void 印刷対象CB_CheckedChanged(object sender, EventArgs e) {
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // While s_first is set, set_固定情報 is filling the controls, so changes are not written
            // back.
            if (s_first) return;
            s_HEADER.OUT = 印刷対象CB.Checked;
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                // The stored entry gets the flag only when s_no is within 1..Count.
                header.OUT = 印刷対象CB.Checked;
            } 
            set_固定情報();
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 背景CB_CheckedChanged(object sender, EventArgs e) {
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // The same s_first guard as 印刷対象CB applies.
            if (s_first) return;
            s_HEADER.背景 = 背景CB.Checked;
            if ( x.al_HEADER.Count >= s_no && s_no >= 1 ) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                header.背景 = 背景CB.Checked;
            }
            set_固定情報();
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 横書きCB_CheckedChanged(object sender, EventArgs e) {
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // Unlike the two checkboxes above, this handler has no s_first guard. It writes 横書き
            // even while controls are being filled.
            s_HEADER.横書き = 横書きCB.Checked;
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                header.横書き = 横書きCB.Checked;
            }
            set_固定情報();
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void テキスト表示L_MouseClick(object sender, MouseEventArgs e) {
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // A right click edits the text color, and any other click edits the font.
            if (e.Button == MouseButtons.Right) {
                ColorDialog cd = new ColorDialog();
                cd.Color = s_HEADER.COLOR;
                if (cd.ShowDialog() == DialogResult.OK) {
                    s_HEADER.COLOR = cd.Color;
                    テキスト表示L.ForeColor = cd.Color;
                    if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                        header = (Program.HEADER)x.al_HEADER[s_no - 1];
                        header.COLOR = cd.Color;
                    }
                }
            } else {
                FontDialog fd = new FontDialog();
                fd.Font = s_HEADER.FONT;
                if (fd.ShowDialog() == DialogResult.OK) {
                    s_HEADER.FONT = fd.Font;
                    // The preview label keeps the chosen face and style but is fixed at 9 points,
                    // while s_HEADER keeps the full font with its size.
                    テキスト表示L.Font = new System.Drawing.Font(fd.Font.Name , 9, fd.Font.Style);
                    if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                        header = (Program.HEADER)x.al_HEADER[s_no - 1];
                        header.FONT = fd.Font ;
                    }
                }
            }
            set_固定情報();
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();
        }
        private void 参照ファイル名CB_SelectedIndexChanged(object sender, EventArgs e) {
            decimal kakio ;
            string path, filename;
            Bitmap bm;
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // The handler returns when there is no selection, which happens when the list is
            // cleared or no listed file matches.
            if (参照ファイル名CB.SelectedIndex == -1) return;
            画像PB.Visible = true;
            filename = (string)参照ファイル名CB.SelectedItem;
            // Image files are looked up under a Files folder beside the executable. The
            // backslashes are swapped for the platform separator before loading.
            path = Application.StartupPath + @"\Files\" + filename;
            // bm is copied from wk and wk is disposed, so the file opened by wk is released while
            // the copy stays usable.
            using (Bitmap wk = new Bitmap(path.Replace('\\', System.IO.Path.DirectorySeparatorChar))) {
                bm = new Bitmap(wk);
            }
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                header.パス = path;
                header.下位パスファイル名 = filename;
                // A stored entry with no image yet starts at width 100, and one that has an image
                // keeps its 画像幅.
                if (header.image == null) 幅UD.Value = 100;
                else 幅UD.Value = header.画像幅;
                header.画像幅 = (int)幅UD.Value;
                header.image = bm;
                // s_b_代入 is true exactly while 高さUD.Value is assigned here.
                s_b_代入 = true;
                // Height keeps the bitmap's aspect ratio in integer math. For example, width 100
                // with a 400x300 bitmap gives 100*300/400 = 75.
                header.画像高さ = header.画像幅 * bm.Height / bm.Width;
                kakio = header.画像高さ;
                // Only the control value is raised to 10. A very wide 1000x50 bitmap gives a
                // height of 5, which stays stored while 10 is shown.
                if (kakio < 10) kakio = 10;
                高さUD.Value = kakio;
                s_b_代入 = false;
            } else {
                s_HEADER.下位パスファイル名 = filename;
                s_HEADER.パス = path;
                // For the working copy, 幅UD is reset to 100 only when no image was loaded.
                // Otherwise the current 幅UD value is kept.
                if (s_HEADER.image == null) 幅UD.Value = 100;
                s_HEADER.画像幅 = (int)幅UD.Value;
                s_HEADER.image = bm;
                s_b_代入 = true;
                s_HEADER.画像高さ = s_HEADER.画像幅 * bm.Height / bm.Width;
                kakio = s_HEADER.画像高さ;
                if (kakio < 10) kakio = 10;
                高さUD.Value = kakio;
                s_b_代入 = false;
            }
            画像PB.Invalidate();
            Program.Add_SAVE();
            if (!s_from_myExp && !s_first) 再描画();

        }
        private void 画像PB_Paint(object sender, PaintEventArgs e) {
            double double_temp;
            Program.HEADER header;
            Program.L x = Program.L.GetInstance();

            // The box is cleared first, so an entry without an image shows as empty.
            e.Graphics.Clear(画像PB.BackColor);
            if (画像PB.Visible == false) return;
            if (x.al_HEADER.Count >= s_no && s_no >= 1) {
                header = (Program.HEADER)x.al_HEADER[s_no - 1];
                if (header.image == null) return;
                // The scale divisor is the larger of the height and width ratios, so the whole
                // image fits. A 400x200 image in a 100x100 box gives ratios 2 and 4, and it is
                // drawn at 100x50 from the top-left corner.
                double_temp = (double)header.image.Height / (double)画像PB.Height;
                if (double_temp < (double)header.image.Width / 画像PB.Width) double_temp = (double)header.image.Width / 画像PB.Width ;
                e.Graphics.DrawImage(header.image, 0, 0
                   , (int)(header.image.Width / double_temp), (int)(header.image.Height / double_temp));
            } else {
                // When s_no does not address a stored entry, the working copy's image is previewed
                // instead.
                if (s_HEADER.image == null) return;
                double_temp = (double)s_HEADER.image.Height / (double)画像PB.Height;
                if (double_temp < (double)s_HEADER.image.Width / 画像PB.Width) double_temp = (double)s_HEADER.image.Width / 画像PB.Width;
                e.Graphics.DrawImage(s_HEADER.image, 0, 0
                   , (int)(s_HEADER.image.Width / double_temp), (int)(s_HEADER.image.Height / double_temp));
            }
        }
    }
}
