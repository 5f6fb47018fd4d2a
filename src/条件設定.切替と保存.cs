/*
 * Fills this settings form's controls from the shared Program.L state, reloads that state from
 * another Excel workbook or ini file, and writes the current settings back to an ini file. The
 * s_first flag is shared across these methods: it is set while controls are being filled so that
 * change handlers skip redrawing, and it is cleared before 再描画 is called. s_no is a 1-based index
 * into l.al_HEADER, with 0 meaning no entry. Both reload paths follow the same order: 表示条件設定,
 * choose s_no, set_固定情報, set_付随情報, clear s_first, then 再描画.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using File = System.IO.File;
using Path = System.IO.Path;
using Microsoft.VisualBasic;
using 家系;

#pragma warning disable CS0169, CS0414

namespace 家系
{
    public partial class 条件設定 : Form
    {
        /// <summary>
        /// Shows header entry s_no, or the s_HEADER template when there is no such entry. In either
        /// case it switches between the text controls (KIND 1) and the image controls (any other
        /// KIND).
        /// </summary>
        public void set_固定情報()
        {
            int i, index, index1;
            string st, st1;
            Program.HEADER h;
            Program.QUEUE q;
            Program.L l = Program.L.GetInstance();
            // Suppresses redraws from the change handlers that fire while the controls below are
            // being set.
            s_first = true;
            件数L.Text = l.al_HEADER.Count + "件";
            // This covers an empty list, a number past the end, or number 0. For example, with 3
            // headers, s_no of 5 or 0 lands here, while s_no of 2 goes to the next branch.
            if (l.al_HEADER.Count == 0 ||
                l.al_HEADER.Count < s_no   ||
                s_no             == 0)
            {
                // A number past the end is still shown, so the user sees which new entry is being
                // edited. A number of 0 leaves the box as it was.
                if (s_no != 0) TEXTNOTB.Text = Convert.ToString(s_no);
                if (l.al_HEADER.Count == 0) 前データB.Enabled = false;
                else 前データB.Enabled = true;
                縦位置NUD.Text = Convert.ToString(s_HEADER.TOP);
                横位置NUD.Text = Convert.ToString(s_HEADER.LEFT);
                印刷対象CB.Checked = true;
                背景CB.Checked = false;
                // Fields not set in this branch, such as the text and the image size, keep
                // whatever the controls held before.
                if (s_HEADER.KIND == 1)
                {
                    画像データCB.Checked = false;
                    横書きCB.Visible = true;
                    横書きCB.Checked = s_HEADER.横書き;
                    テキスト表示L.Visible = true;
                    // Builds a label such as "Name(style)(12)" for a 12-point font; the style part
                    // comes from Program.edit_font_style_文字.
                    string[] strArray1 = {s_HEADER.FONT.Name, "(", Program.edit_font_style_文字(s_HEADER.FONT), ")(",
                        Convert.ToString(s_HEADER.FONT.Size), ")"};
                    st = String.Concat(strArray1);
                    テキストTB.Visible = true;
                    テキスト表示L.Text = st;
                    // The preview keeps the font's name and style but draws at a fixed 9 points so
                    // it fits in the label.
                    テキスト表示L.Font = new Font(s_HEADER.FONT.Name, 9f, s_HEADER.FONT.Style);
                    テキスト表示L.ForeColor = s_HEADER.COLOR;
                    テキストTB.Size = new Size(テキストTB.Width, sc_テキストTB_Height);
                    参照ファイル名L.Visible = false;
                    参照ファイル名CB.Visible = false;
                    画像PB.Visible = false;
                    幅L.Visible = false;
                    幅UD.Visible = false;
                    高さL.Visible = false;
                    高さUD.Visible = false;
                    拡大B.Visible = false;
                    縮小B.Visible = false;
                }
                else
                {
                    // Refreshes l.al_画像ファイル before the selectable image names are listed.
                    Program.GET_画像ファイル();
                    if (l.al_画像ファイル.Count == 0)
                    {
                        MessageBox.Show("画像ファイルが在りません。", "警告");
                        画像データCB.Checked = false;
                        return;
                    }
                    // Remembers the current choice so it stays selected after the list is rebuilt,
                    // if it is still listed.
                    st1 = (string)参照ファイル名CB.SelectedItem;
                    index = -1;
                    参照ファイル名CB.Items.Clear();
                    for (i = 0; i < l.al_画像ファイル.Count; i++)
                    {
                        q = (Program.QUEUE)l.al_画像ファイル[i];
                        // Only entries whose INT[0] is 1 are offered. The index is counted in
                        // combo items, not in list positions, so skipped entries do not shift it.
                        if (q.INT[0] != 1) continue;
                        st = q.STR[0];
                        if (st == st1) index = 参照ファイル名CB.Items.Count;
                        参照ファイル名CB.Items.Add(st);
                    }
                    // An index of -1 leaves the combo with no selection when the previous name is
                    // no longer listed.
                    参照ファイル名CB.SelectedIndex = index;
                    画像データCB.Checked = true;
                    横書きCB.Visible = false;
                    テキストTB.Visible = false;
                    テキスト表示L.Visible = false;
                    参照ファイル名L.Visible = true;
                    参照ファイル名CB.Visible = true;
                    画像PB.Visible = true;
                    幅L.Visible = true;
                    幅UD.Visible = true;
                    高さL.Visible = true;
                    高さUD.Visible = true;
                    拡大B.Visible = true;
                    縮小B.Visible = true;
                }
                s_first = false;
                return;
            }
            // The entry is loaded from the list at position s_no - 1, so entry 1 is element 0.
            if (s_no <= l.al_HEADER.Count &&
                s_no >= 1)
            {
                // There is no earlier entry to move to from the first one.
                if (s_no <= 1) 前データB.Enabled = false;
                else 前データB.Enabled = true;
                h = (Program.HEADER)l.al_HEADER[s_no - 1];
                TEXTNOTB.Text = Convert.ToString(s_no);
                if (h.KIND == 1) 画像データCB.Checked = false;
                else 画像データCB.Checked = true;
                印刷対象CB.Checked = h.OUT;
                背景CB.Checked = h.背景;
                縦位置NUD.Text = Convert.ToString(h.TOP);
                横位置NUD.Text = Convert.ToString(h.LEFT);
                if (h.KIND == 1)
                {
                    横書きCB.Visible = true;
                    横書きCB.Checked = h.横書き;
                    // The entry's font is copied into the s_HEADER template, so a later font
                    // change starts from this entry's font.
                    s_HEADER.FONT = h.FONT;
                    テキスト表示L.Visible = true;
                    string[] strArray2 = { h.FONT.Name, "(", Program.edit_font_style_文字(h.FONT), ")(", Convert.ToString(h.FONT.Size), ")" };
                    st = String.Concat(strArray2);
                    テキストTB.Visible = true;
                    テキスト表示L.Text = st;
                    テキスト表示L.Font = new Font(h.FONT.Name, 9f, h.FONT.Style);
                    テキスト表示L.ForeColor = h.COLOR;
                    テキストTB.Text = h.TEXT;
                    テキストTB.Size = new Size(テキストTB.Width, sc_テキストTB_Height);
                    参照ファイル名L.Visible = false;
                    参照ファイル名CB.Visible = false;
                    画像PB.Visible = false;
                    幅L.Visible = false;
                    幅UD.Visible = false;
                    高さL.Visible = false;
                    高さUD.Visible = false;
                    拡大B.Visible = false;
                    縮小B.Visible = false;
                }
                else
                {
                    Program.GET_画像ファイル();
                    if (l.al_画像ファイル.Count == 0)
                    {
                        MessageBox.Show("画像ファイルが在りません。", "警告");
                        画像データCB.Checked = false;
                        return;
                    }
                    参照ファイル名CB.Items.Clear();
                    index = -1;
                    for (i = 0; i < l.al_画像ファイル.Count; i++)
                    {
                        q = (Program.QUEUE)l.al_画像ファイル[i];
                        if (q.INT[0] != 1) continue;
                        st = q.STR[0];
                        // Preselects the entry's stored image name. It stays -1 if that file is
                        // not among the listed images.
                        if (st == h.下位パスファイル名) index = 参照ファイル名CB.Items.Count;
                        参照ファイル名CB.Items.Add(st);
                    }
                    参照ファイル名CB.SelectedIndex = index;
                    横書きCB.Visible = false;
                    テキストTB.Visible = false;
                    テキスト表示L.Visible = false;
                    参照ファイル名L.Visible = true;
                    参照ファイル名CB.Visible = true;
                    画像PB.Visible = true;
                    幅L.Visible = true;
                    幅UD.Visible = true;
                    // The stored size goes through Program.Span_Decimal with the limits 10 and
                    // 10000 before being assigned to the up-down control.
                    幅UD.Value = Program.Span_Decimal(h.画像幅, 10, 10000);
                    高さL.Visible = true;
                    高さUD.Visible = true;
                    高さUD.Value = Program.Span_Decimal(h.画像高さ, 10, 10000);
                    拡大B.Visible = true;
                    縮小B.Visible = true;
                }
                s_first = false;
                return;
            }
            // Reached only when s_no is negative and headers exist; every other value returns from
            // one of the branches above.
            Invalidate();
        }

        /// <summary>
        /// Relabels the attachment controls and their tooltips for vertical (l.b_縦表示) or horizontal
        /// layout. The chosen positions are kept across the switch.
        /// </summary>
        public void set_縦横見出し()
        {
            int index1, index2;
            Program.L l = Program.L.GetInstance();
            // Items.Clear resets the selection, so both indexes are saved first. Both layouts use
            // two and four items in matching order, so index 0 maps "左" to "下" and index 1 maps
            // "右" to "上".
            index1 = 付随左右CB.SelectedIndex;
            index2 = 付随縦位置CB.SelectedIndex;
            if (l.b_縦表示)
            {
                左右L.Text = "左右：";
                toolTip1.SetToolTip(左右L, "「付随情報」の 左側か右側かを指定します。");
                付随左右CB.Items.Clear();
                付随左右CB.Items.AddRange(new object[2]
                {
          "左",
          "右"
                });
                toolTip1.SetToolTip(付随左右CB, "「付随情報」の 左側か右側かを指定します。");
                位置高さL.Text = "高さ：";
                toolTip1.SetToolTip(位置高さL, "氏名高さに対する「高さ」を 1～100 で指定します。");
                位置幅L.Text = "　幅：";
                toolTip1.SetToolTip(位置幅L, "氏名幅に対する「幅」を 1～ (%)で指定します。");
                縦横位置L.Text = "縦位置：";
                toolTip1.SetToolTip(縦横位置L, "・文字の表示方法を設定します。\r\n・中央・・・・中心より上下に等しい高さにします\r\n・上詰め・・・上端より表示します\r\n・均等・・・・均等に割付ます\r\n・下詰め・・・下端につけて表示します\r\n");
                付随縦位置CB.Items.Clear();
                付随縦位置CB.Items.AddRange(new object[4]
                {
          "中央",
          "上詰め",
          "均等",
          "下詰め"
                });
                toolTip1.SetToolTip(付随縦位置CB, "・中央・・・・中心より上下に等しい高さにします\r\n・上詰め・・・上端より表示します\r\n・均等・・・・均等に割付ます\r\n・下詰め・・・下端につけて表示します\r\n");
                付随横書きCB.Text = "横書き";
                toolTip1.SetToolTip(付随横書きCB, "チェックしますと、テキストが横書きになります。");
                // This is set only in the vertical layout; the horizontal branch leaves TabStop as
                // it was.
                付随PB.TabStop = false;
                toolTip1.SetToolTip(付随PB, "・現在の割付情報が、中心の黒枠の左右に表示されます。\r\n・「空色」の塗潰しは、処理中の枠です。\r\n・「緑色」の枠は「誕生日」、「死亡日」、「満年齢」、「読み」または「備考」です。\r\n・「青色」の枠は、「文章等」です。\r\n・「赤色」の枠は、「画像」です。\r\n・「紫色」の枠は、「参照」です。\r\n・「黄色」の枠は、「URL」です。\r\n・「灰色」の2点鎖線枠は、「空白」です。");
                左下B.Text = "←";
                toolTip1.SetToolTip(左下B, "左のデータと入替ます。");
                右上B.Text = "→";
                toolTip1.SetToolTip(右上B, "右のデータと入替ます。");
            }
            else
            {
                左右L.Text = "上下：";
                toolTip1.SetToolTip(左右L, "「付随情報」の 上側か下側かを指定します。");
                付随左右CB.Items.Clear();
                付随左右CB.Items.AddRange(new object[2]
                {
          "下",
          "上"
                });
                toolTip1.SetToolTip(付随左右CB, "「付随情報」の 上側か下側かを指定します。");
                位置高さL.Text = "　幅：";
                toolTip1.SetToolTip(位置高さL, "氏名幅に対する「幅」を 1～100 で指定します。");
                位置幅L.Text = "高さ：";
                toolTip1.SetToolTip(位置幅L, "氏名高さに対する「高さ」を 1～ (%)で指定します。");
                縦横位置L.Text = "横位置：";
                toolTip1.SetToolTip(縦横位置L, "・文字の表示方法を設定します。\r\n・中央・・・・中心より左右に等しい幅にします\r\n・左詰め・・・左端より表示します\r\n・均等・・・・均等に割付ます\r\n・右詰め・・・右端につけて表示します\r\n");
                付随縦位置CB.Items.Clear();
                付随縦位置CB.Items.AddRange(new object[4]
                {
          "中央",
          "左詰め",
          "均等",
          "右詰め"
                });
                toolTip1.SetToolTip(付随縦位置CB, "・中央・・・・中心より左右に等しい高さにします\r\n・左詰め・・・左端より表示します\r\n・均等・・・・均等に割付ます\r\n・右詰め・・・右端につけて表示します\r\n");
                付随横書きCB.Text = "縦書き";
                toolTip1.SetToolTip(付随横書きCB, "チェックしますと、テキストが縦書きになります。");
                toolTip1.SetToolTip(付随PB, "・現在の割付情報が、中心の黒枠の上下に表示されます。\r\n・「空色」の塗潰しは、処理中の枠です。\r\n・「緑色」の枠は「誕生日」、「死亡日」、「満年齢」、「読み」または「備考」です。\r\n・「青色」の枠は、「文章等」です。\r\n・「赤色」の枠は、「画像」です。\r\n・「紫色」の枠は、「参照」です。\r\n・「黄色」の枠は、「URL」です。\r\n・「灰色」の2点鎖線枠は、「空白」です。");
                左下B.Text = "↓";
                toolTip1.SetToolTip(左下B, "下のデータと入替ます。");
                右上B.Text = "↑";
                toolTip1.SetToolTip(右上B, "上のデータと入替ます。");
            }
            // The previous flag is restored rather than simply cleared, so a caller that is itself
            // filling controls keeps its suppression.
            bool b_first = s_first;
            s_first = true;
            付随左右CB.SelectedIndex = index1;
            付随縦位置CB.SelectedIndex = index2;
            s_first = b_first;
        }

        // 処理：　　　個人名設定　変更

        private void 個人名CB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's items are filled from s_al_個人名 in the same order, so the selected index
            // addresses the same QUEUE entry.
            Program.L l = Program.L.GetInstance();
            if (個人名CB.SelectedIndex == -1)
            {
                return;
            }
            Program.QUEUE q = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
            // The list shows STR[1], but after selection the box text becomes STR[0]. INT[1]
            // becomes the starting position in l.i_al_pos_start.
            s_個人名 = 個人名CB.Text = q.STR[0];
            l.i_al_pos_start = q.INT[1];
            if (!s_first)
            {
                再描画();
            }
        }

        // 処理：　　　個人名設定　変更

        private void 個人名CB_TextChanged(object sender, EventArgs e)
        {
            // Blank typed text is ignored. Any other free text rebuilds the list through
            // set_個人名CB.
            if (個人名CB.SelectedIndex == -1)
            {
                string t_st = 個人名CB.Text.Trim();
                if (t_st == "")
                {
                    return;
                }
                set_個人名CB();
                // Rebuilding the items moves the caret, so it is placed back at the end to let
                // typing continue.
                個人名CB.SelectionStart = 個人名CB.Text.Length;
            }
            else
            {
                Program.QUEUE q = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
                // Keeps the text equal to STR[0] of the selected entry whenever the text changes
                // while an item is selected.
                s_個人名 = 個人名CB.Text = q.STR[0];
            }
        }

        // 処理：　　　個人名設定　変更

        private void 個人名CB_TextUpdate(object sender, EventArgs e)
        {
            // TextUpdate fires on user edits, so the list is rebuilt here even while an item is
            // still selected.
            set_個人名CB();
            個人名CB.SelectionStart = 個人名CB.Text.Length;
        }

        /// <summary>
        /// Lists the STR[1] of every entry in s_al_個人名 and selects the entry whose STR[1] equals
        /// st.
        /// </summary>
        public void Set_主人公(string st)
        {
            int index1 = -1, index2 = 0;
            個人名CB.Items.Clear();
            foreach (Program.QUEUE q in s_al_個人名)
            {
                個人名CB.Items.Add(q.STR[1]);
            }
            個人名CB.Text = st;
            // The loop does not stop at a match, so with duplicate names the last one is selected.
            // If there is no match the index stays -1 and the typed text remains.
            foreach (Program.QUEUE q in s_al_個人名)
            {
                if (q.STR[1] == st)
                {
                    index1 = index2;
                }
                    ++index2;
            }
            // A real index raises SelectedIndexChanged, which replaces the text with STR[0] and
            // redraws unless s_first is set.
            個人名CB.SelectedIndex = index1;
        }

        /// <summary>
        /// Replaces the running Excel instance with a new one for a workbook in the startup folder,
        /// then reloads all settings from it.
        /// </summary>
        private void EXCEL切替B_Click(object sender, EventArgs e)
        {
            // 関数の初期設定
            int i_counter;
            string st_csvFilePath = "";
            string[] fileArray;
            string st_dummy;
            object[] s_ObjPara = new object[1];
            FileInfo f_Info;
            Program.L l = Program.L.GetInstance();
            l.al_image.Clear();
            l.al_icon.Clear();
            i_counter = 0;
            fileArray = Directory.GetFiles(Application.StartupPath);
            foreach (string fileName in fileArray)
            {
                st_dummy = Path.GetFileName(fileName);
                // The length check keeps Substring(0, 2) from throwing on one-character names.
                // Names starting with "~$" are Excel's lock files and are skipped.
                if (st_dummy.Length > 1)
                {
                    if (st_dummy.Substring(0, 2) == "~$") continue;
                }
                st_dummy = Path.GetExtension(fileName);
                switch (st_dummy.ToLower())
                {
                    case ".xls":
                    case ".xlsb":
                    case ".xlsm":
                    case ".xlsx":
                        // With exactly one workbook, this path is used directly; with several, the
                        // dialog below chooses.
                        st_csvFilePath = fileName;
                        ++i_counter;
                        continue;
                    default:
                        continue;
                }
            }
            if (i_counter == 0)
            {
                MessageBox.Show("myRoots EXCELファイルが存在しません。");
                return;
            }
            // The saved list and its position are reset here, before the user can cancel the
            // dialog.
            l.al_SAVE.Clear();
            l.i_POS = -1;
            if (i_counter > 1)
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = "myRootsファイルを選択して下さい。";
                    openFileDialog.InitialDirectory = Application.StartupPath;
                    openFileDialog.Filter =
                        "myRoots Excel Files (*.xls;*.xlsb;*.xlsm;*.xlsx)|*.xls;*.xlsb;*.xlsm;*.xlsx";
                    openFileDialog.Multiselect = false;
                    if (openFileDialog.ShowDialog() != DialogResult.OK)
                    {
                        MessageBox.Show("EXCELファイルが選択されませんでした。");
                        return;
                    }
                    st_csvFilePath = openFileDialog.FileName;
                }
            }
            if (myRoots.s_Form_家系図.s_付随除外 != null)
                myRoots.s_Form_家系図.s_付随除外.Close();
            // Excel is closed through late-bound COM calls first. Its recorded process is then
            // killed if it is still running.
            l.objApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, l.objApp, null);
            l.objApp = null;

            Process[] processes = Process.GetProcesses();
            // Scanning the running processes first avoids Process.GetProcessById, which throws
            // when no process has that id.
            foreach (Process p in processes)
            {
                if (p.Id == l.i_エクセルID)
                {
                    Process proc = Process.GetProcessById(l.i_エクセルID);
                    proc.Kill();
                    break;
                }
            }
            // The MYROOTS_EXCEL environment variable, when set, names a .NET type to create in
            // place of the Excel ProgID. GetType is told to throw if that type is not found.
            l.objClassType = Environment.GetEnvironmentVariable("MYROOTS_EXCEL") == null ? Type.GetTypeFromProgID("Excel.Application") : Type.GetType(Environment.GetEnvironmentVariable("MYROOTS_EXCEL"), true);
            l.objApp = Activator.CreateInstance(l.objClassType);
            l.i_エクセルID = Program.エクセルプロセス取得();
            Debug.Assert(l.i_エクセルID != -1, "エクセル起動エラー");
            s_ObjPara[0] = true;
            l.objApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, l.objApp, s_ObjPara);
            l.st_FILE = st_csvFilePath;
            f_Info = new FileInfo(st_csvFilePath);
            l.l_excel_length = f_Info.Length;
            Program.INITIAL();
            // An error from INITIAL is shown and stops the refresh. In that case the 血統照会 window
            // is also left open.
            if (!l.b_stop)
            {
                if (l.st_ERR != null)
                {
                    MessageBox.Show(l.st_ERR);
                    return;
                }
                s_first = true;
                表示条件設定();
                if (l.al_HEADER.Count == 0) s_no = 0;
                else s_no = 1;
                set_固定情報();
                // When the workbook has no attachment entries on either side, the editors get
                // defaults: right side, first column, kind index 3, and vertical index 1.
                // Otherwise editing starts at entry 1 on the right side if it has entries, else on
                // the left.
                if (l.s_付随情報.付随位置.al_右.Count == 0 && l.s_付随情報.付随位置.al_左.Count == 0)
                {
                    付随左右CB.SelectedIndex = 1;
                    付随列CB.SelectedIndex = 0;
                    付随種類CB.SelectedIndex = 3;
                    付随幅自動CB.Checked = s_付随情報明細.b_幅自動;
                    付随縦位置CB.SelectedIndex = 1;
                    付随横書きCB.Checked = s_付随情報明細.b_横書き;
                    付随漢数字CB.Checked = s_付随情報明細.b_漢数字;
                    付随出力CB.Checked = s_付随情報明細.OUT;
                    付随全角変換CB.Checked = s_付随情報明細.b_全角変換;
                }
                else
                {
                    s_付随_no = 1;
                    if (l.s_付随情報.付随位置.al_右.Count != 0)
                        付随左右CB.SelectedIndex = 1;
                    else
                        付随左右CB.SelectedIndex = 0;
                }
                set_付随情報();
                s_first = false;
                再描画();
            }
            // This window is closed after a load, including when l.b_stop was set.
            if (myRoots.s_Form_家系図.s_血統照会　!=　null)
                myRoots.s_Form_家系図.s_血統照会.Close();
        }

        // 処理：　　　切替

        private void 切替_Click(object sender, EventArgs e)
        {
            int index;
            string st;
            Program.L l = Program.L.GetInstance();
            l.al_SAVE.Clear();
            l.i_POS = -1;
            // Keeps the current path so that an empty file list can tell "never had a file" from
            // "file was deleted".
            st = l.st_INIFILE_PATH;
            Program.Get_ini_Files();
            if (l.al_ini_Files.Count == 0)
            {
                if (st == "")
                {
                    return;
                }
                MessageBox.Show("ini_Fileが削除されました。", "警告");
                l.st_INIFILE_PATH = l.st_INIFILE_NAME = "";
            }
            else
            {
                if (l.al_ini_Files.Count == 1)
                {
                    st = (string)l.al_ini_Files[0];
                    // The file's base name is turned into a full path; for example "abc" becomes
                    // "<startup folder>\abc.ini".
                    l.st_INIFILE_PATH = Application.StartupPath + "\\" + st + ".ini";
                    l.st_INIFILE_NAME = st;
                }
                else
                {
                    INIファイル選択 ini = new INIファイル選択();
                    ini.ShowDialog();
                    // The selection dialog is expected to set the ini path. l.b_stop is cleared
                    // after it closes.
                    l.b_stop = false;
                }
                Program.Get_ini_File();
                if (l.st_ERR != null)
                {
                    MessageBox.Show("ini_Fileがエラーです(" + l.st_ERR  +")。", "エラー");
                    l.st_ERR = null;
                }
                else
                {
                    if (l.al_PERSONAL.Count > 0)
                    {
                        // An empty org_name starts from person 0. Otherwise the start is the index
                        // of the first person with the same org_name.
                        if (l.personal.p.org_name == "")
                        {
                            l.i_al_pos_start = 0;
                        }
                        else
                        {
                            index = 0;
                            foreach (Program.PERSONAL p in l.al_PERSONAL)
                            {
                                if (p.p.org_name == l.personal.p.org_name)
                                {
                                    l.i_al_pos_start = index;
                                    break;
                                }
                                // The counter is checked right after incrementing, so the
                                // missing-person message appears only after the last person fails
                                // to match. The stored name is then changed to the first person's
                                // name.
                                ++index;
                                if (index == l.al_PERSONAL.Count)
                                {
                                    MessageBox.Show("指定主人公が未登録のため先頭に位置付けます。");
                                    l.i_al_pos_start = 0;
                                    Program.PERSONAL q = (Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start];
                                    l.personal.p.org_name = q.p.org_name;
                                    break;
                                }
                            }
                        }
                    }
                    // The image list is loaded only if it is still empty, so an existing list is
                    // not reloaded.
                    if (l.al_画像ファイル.Count == 0) Program.GET_画像ファイル();
                    if (myRoots.s_Form_家系図.s_付随除外 != null)
                        myRoots.s_Form_家系図.s_付随除外.Close();
                    s_first = true;
                    表示条件設定();
                    if (l.al_HEADER.Count == 0) s_no = 0;
                    else s_no = 1;
                    set_固定情報();
                    set_付随情報();
                    s_first = false;
                    再描画();
                }
            }
        }

        // 処理：　　　保存

        private void 保存B_Click(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();
            if (l.st_INIFILE_PATH == "")
            {
                新規保存_Click(sender, e);
                return;
            }
            // Writing is allowed only on fixed or removable drives, and only when the startup
            // folder is not marked read-only.
            if (l.dInfo.DriveType != DriveType.Fixed &&
                l.dInfo.DriveType != DriveType.Removable)
            {
                MessageBox.Show("書き込み不可ドライブのため、iniファイルに出力出来ません。");
                return;
            }
            FileAttributes t_at = File.GetAttributes(Application.StartupPath);
            if ((t_at & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("書き込み不可(CD等)のため、iniファイルに出力出来ません。");
                return;
            }
            Save_ini_File();
            再描画();
            ステータスTSSL.Text = "設定条件が保存されました。";
            Invalidate();
        }

        // 処理：　　　新規保存

        private void 新規保存_Click(object sender, EventArgs e)
        {
            Program.L l = Program.L.GetInstance();
            if (l.dInfo.DriveType != DriveType.Fixed &&
                l.dInfo.DriveType != DriveType.Removable)
            {
                MessageBox.Show("書き込み不可ドライブのため、iniファイルに出力出来ません。");
                return;
            }
            FileAttributes t_at = File.GetAttributes(Application.StartupPath);
            if ((t_at & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("書き込み不可(CD等)のため、iniファイルに出力出来ません。");
                return;
            }
            新規保存 f = new 新規保存();
            f.ShowDialog();
            f.Dispose();
            // Writes only if the dialog left an ini path set.
            if (l.st_INIFILE_PATH != "") Save_ini_File();
            再描画();
            ステータスTSSL.Text = "設定条件が保存されました。";
            Invalidate();
        }
    }
}
