/*
 * Shows the blood relatives of one chosen person, with kinship degree and blood share, and prints
 * them as a framed table. Choosing a name in 個人名CB runs 個人名CB_SelectedIndexChanged, which walks
 * al_PERSONAL in the shared Program.L upward through al_upper and then downward through al_lower,
 * storing blood, kinship and b_ON on each person. set_親等照会LV filters and sorts the reached people
 * into s_al_親等, and DISP_DATA fills the ListView from it. For printing, DrawPrint lays out every
 * page into s_al_print on page 0, and 血統表Doc_PrintPage steps s_i_page through them. Options,
 * fonts, colours and printer choice live in Program.L.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace 家系
{
    /// <summary>
    /// One instance is published through s_Form_血統照会 when it loads, and the main form's s_血統照会
    /// reference is cleared when it closes.
    /// </summary>
    public class 血統照会 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lower bounds enforced by the Resize handler; with their default of 0 the handler never
        /// clamps.
        /// </summary>
        public int		sc_Width_Min;
        public int		sc_Height_Min;
        /// <summary>
        /// Set to the running instance in the Load handler.
        /// </summary>
        public static 血統照会 s_Form_血統照会;

        /// <summary>
        /// Combo text captured by set_個人名CB at each rebuild; Load writes it back into the combo
        /// before the first rebuild.
        /// </summary>
        public string s_個人名 = "";
        /// <summary>
        /// Filtered, sorted QUEUE entries parallel to 個人名CB.Items: STR[0] name, STR[1] birthday
        /// text, STR[2] death text, STR[3] reading, INT[0] suffix, INT[1] index into al_PERSONAL. A
        /// combo index is therefore used directly as an index here.
        /// </summary>
        public ArrayList s_al_個人名 = new ArrayList();
        /// <summary>
        /// Relatives in display order; row n of 親等照会LV comes from entry n, which the row-click
        /// handler, the clipboard export and DrawPrint rely on. INT[0] kinship, INT[1] al_PERSONAL
        /// index, DM[0] blood, STR[0] name, STR[3] birthday text.
        /// </summary>
        public ArrayList s_al_親等 = new ArrayList();
        /// <summary>
        /// Paper size taken from a dialog's printable area when custom paper is chosen; 0 means
        /// none was captured, and the custom override in the apply-settings blocks is then skipped.
        /// </summary>
        public int s_custom_width = 0;
        public int s_custom_height = 0;
        /// <summary>
        /// Page margins, computed by DrawPrint when it builds page 0; later pages reuse them.
        /// </summary>
        public int s_left_margin = 0;
        public int s_top_margin = 0;
        public int s_right_margin = 0;
        public int s_bottom_margin = 0;
        /// <summary>
        /// Row heights for the four print fonts, measured by DrawPrint on page 0.
        /// </summary>
        public int s_head_hight = 0;
        public int s_head_midasi = 0;
        public int s_line_hight = 0;
        public int s_line_midasi = 0;
        /// <summary>
        /// Header date string, rebuilt on every DrawPrint call.
        /// </summary>
        public string s_head_date = "";
        /// <summary>
        /// Layout cursors that DrawPrint advances as it places columns (X) and blocks (Y).
        /// </summary>
        public int s_detail_X = 0;
        public int s_detail_Y = 0;
        /// <summary>
        /// Used as the pen width of each page's frame rectangle and as the frame inset.
        /// </summary>
        public int s_sotowaku = 2;
        /// <summary>
        /// Number of one-pixel lines drawn across the frame below the subject block, also added to
        /// the gap after that block.
        /// </summary>
        public int s_nakawaku = 2;
        /// <summary>
        /// Number of one-pixel lines drawn under each heading row and between relative rows;
        /// row-height sums count it once per gap.
        /// </summary>
        public int s_meisai = 1;
        /// <summary>
        /// Number of one-pixel vertical lines drawn at each column separator.
        /// </summary>
        public int s_tate = 1;
        /// <summary>
        /// Page rectangle used for layout, widened to the visible clip bounds for custom paper.
        /// </summary>
        public System.Drawing.Rectangle s_md;
        public System.Drawing.Rectangle s_detail;
        /// <summary>
        /// One Program.PRINT per page, each holding that page's drawing commands in al_line; filled
        /// when page 0 is drawn.
        /// </summary>
        public ArrayList s_al_print = new ArrayList();
        /// <summary>
        /// Index of the page the next PrintPage call draws, and the page count; both are reset to 0
        /// before preview or print and after the last page.
        /// </summary>
        public int s_i_page = 0;
        public int s_i_page_max = 0;
        /// <summary>
        /// Re-entry guard for the page setup, preview and print handlers; set before a dialog opens
        /// and cleared on each exit path, including exceptions.
        /// </summary>
        public bool s_print = false;
        /// <summary>
        /// True until Load finishes; while true, set_個人名CB reselects the current person after
        /// rebuilding the list. 読みCB_CheckedChanged raises it briefly for the same effect.
        /// </summary>
        public bool s_first = true;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel データクリアL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ListView 親等照会LV;
        private System.Windows.Forms.ColumnHeader NO;
        private System.Windows.Forms.ColumnHeader 姓名;
        internal System.Windows.Forms.ColumnHeader 親等;
        private System.Windows.Forms.ColumnHeader 濃さ;
        private System.Windows.Forms.ColumnHeader 誕生日;
        private System.Windows.Forms.ColumnHeader 年齢;
        private System.Windows.Forms.ColumnHeader 死亡日;
        private System.Windows.Forms.ColumnHeader 備考;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox 生存者のみCB;
        private System.Windows.Forms.CheckBox 分数表示CB;
        private System.Windows.Forms.CheckBox 読みCB;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton 濃さ誕生日順RB;
        private System.Windows.Forms.RadioButton 濃さ親等順RB;
        private System.Windows.Forms.RadioButton 誕生日逆順RB;
        private System.Windows.Forms.RadioButton 親等誕生日逆順RB;
        private System.Windows.Forms.RadioButton 誕生日順RB;
        private System.Windows.Forms.RadioButton 親等誕生日順RB;
        private System.Windows.Forms.ComboBox 個人名CB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument 血統表Doc;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label 主人公見出しL;
        private System.Windows.Forms.Label 血縁者見出しL;
        private System.Windows.Forms.Label 主人公明細L;
        private System.Windows.Forms.Label 血縁者明細L;
        private System.Windows.Forms.ToolStripDropDownButton ヘルプTSDDB;
        private System.Windows.Forms.ToolStripMenuItem ヘルプTSMI;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報TSMI;
        private System.Windows.Forms.ToolStripDropDownButton 印刷TSDDB;
        private System.Windows.Forms.ToolStripMenuItem 血統表ページ設定TSMI;
        private System.Windows.Forms.ToolStripMenuItem 血統表プレビューTSMI;
        private System.Windows.Forms.ToolStripMenuItem 血統表印刷TSMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button クリップポートB;
        private System.Windows.Forms.CheckBox 和暦表示CB;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;

        public 血統照会()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout; besides placing controls it wires the event handlers below,
        /// starts 分数表示CB checked, and connects 血統表Doc.PrintPage to 血統表Doc_PrintPage.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(血統照会));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.印刷TSDDB = new System.Windows.Forms.ToolStripDropDownButton();
            this.血統表ページ設定TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.血統表プレビューTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.血統表印刷TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.データクリアL = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ヘルプTSDDB = new System.Windows.Forms.ToolStripDropDownButton();
            this.ヘルプTSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報TSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.親等照会LV = new System.Windows.Forms.ListView();
            this.NO = new System.Windows.Forms.ColumnHeader();
            this.姓名 = new System.Windows.Forms.ColumnHeader();
            this.親等 = new System.Windows.Forms.ColumnHeader();
            this.濃さ = new System.Windows.Forms.ColumnHeader();
            this.誕生日 = new System.Windows.Forms.ColumnHeader();
            this.年齢 = new System.Windows.Forms.ColumnHeader();
            this.死亡日 = new System.Windows.Forms.ColumnHeader();
            this.備考 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.和暦表示CB = new System.Windows.Forms.CheckBox();
            this.血縁者明細L = new System.Windows.Forms.Label();
            this.血縁者見出しL = new System.Windows.Forms.Label();
            this.主人公明細L = new System.Windows.Forms.Label();
            this.主人公見出しL = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.生存者のみCB = new System.Windows.Forms.CheckBox();
            this.分数表示CB = new System.Windows.Forms.CheckBox();
            this.読みCB = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.濃さ誕生日順RB = new System.Windows.Forms.RadioButton();
            this.濃さ親等順RB = new System.Windows.Forms.RadioButton();
            this.誕生日逆順RB = new System.Windows.Forms.RadioButton();
            this.親等誕生日逆順RB = new System.Windows.Forms.RadioButton();
            this.誕生日順RB = new System.Windows.Forms.RadioButton();
            this.親等誕生日順RB = new System.Windows.Forms.RadioButton();
            this.個人名CB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.血統表Doc = new System.Drawing.Printing.PrintDocument();
            this.クリップポートB = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.印刷TSDDB,
                this.toolStripSeparator2,
                this.データクリアL,
                this.toolStripSeparator4,
                this.ヘルプTSDDB,
                this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(724, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            //
            // 印刷TSDDB
            //
            this.印刷TSDDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.血統表ページ設定TSMI,
                this.血統表プレビューTSMI,
                this.血統表印刷TSMI});
            this.印刷TSDDB.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.印刷TSDDB.Image = global::家系.Properties.Resources.printer;
            this.印刷TSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.印刷TSDDB.Name = "印刷TSDDB";
            this.印刷TSDDB.Size = new System.Drawing.Size(61, 22);
            this.印刷TSDDB.Text = "印刷";
            this.印刷TSDDB.ToolTipText = "血統表を印刷します。";
            this.印刷TSDDB.MouseEnter += new System.EventHandler(this.印刷TSDDB_MouseEnter);
            //
            // 血統表ページ設定TSMI
            //
            this.血統表ページ設定TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.血統表ページ設定TSMI.Image = global::家系.Properties.Resources.PrintSetupHS;
            this.血統表ページ設定TSMI.Name = "血統表ページ設定TSMI";
            this.血統表ページ設定TSMI.Size = new System.Drawing.Size(172, 22);
            this.血統表ページ設定TSMI.Text = "血統表ページ設定";
            this.血統表ページ設定TSMI.ToolTipText = "血統表のページ設定をします。";
            this.血統表ページ設定TSMI.Click += new System.EventHandler(this.血統表ページ設定TSMI_Click);
            //
            // 血統表プレビューTSMI
            //
            this.血統表プレビューTSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.血統表プレビューTSMI.Image = global::家系.Properties.Resources.PrintPreviewHS;
            this.血統表プレビューTSMI.Name = "血統表プレビューTSMI";
            this.血統表プレビューTSMI.Size = new System.Drawing.Size(172, 22);
            this.血統表プレビューTSMI.Text = "血統表プレビュー";
            this.血統表プレビューTSMI.ToolTipText = "血統表をプレビューします。";
            this.血統表プレビューTSMI.Click += new System.EventHandler(this.血統表プレビューTSMI_Click);
            //
            // 血統表印刷TSMI
            //
            this.血統表印刷TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.血統表印刷TSMI.Image = global::家系.Properties.Resources.printer;
            this.血統表印刷TSMI.Name = "血統表印刷TSMI";
            this.血統表印刷TSMI.Size = new System.Drawing.Size(172, 22);
            this.血統表印刷TSMI.Text = "血統表印刷";
            this.血統表印刷TSMI.ToolTipText = "血統表を印刷します。";
            this.血統表印刷TSMI.Click += new System.EventHandler(this.血統表印刷TSMI_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            //
            // データクリアL
            //
            this.データクリアL.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.データクリアL.Name = "データクリアL";
            this.データクリアL.Size = new System.Drawing.Size(80, 22);
            this.データクリアL.Text = "データクリア";
            this.データクリアL.ToolTipText = "入力されている「名前」をクリアします。";
            this.データクリアL.Click += new System.EventHandler(this.データクリアL_Click);
            this.データクリアL.MouseEnter += new System.EventHandler(this.データクリアL_MouseEnter);
            //
            // toolStripSeparator4
            //
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            //
            // ヘルプTSDDB
            //
            this.ヘルプTSDDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ヘルプTSMI,
                this.バージョン情報TSMI});
            this.ヘルプTSDDB.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.ヘルプTSDDB.Image = global::家系.Properties.Resources.help;
            this.ヘルプTSDDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ヘルプTSDDB.Name = "ヘルプTSDDB";
            this.ヘルプTSDDB.Size = new System.Drawing.Size(73, 22);
            this.ヘルプTSDDB.Text = "ヘルプ";
            this.ヘルプTSDDB.ToolTipText = "ヘルプとバージョンを表示します。";
            this.ヘルプTSDDB.MouseEnter += new System.EventHandler(this.ヘルプTSDDB_MouseEnter);
            //
            // ヘルプTSMI
            //
            this.ヘルプTSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.ヘルプTSMI.Image = global::家系.Properties.Resources.help;
            this.ヘルプTSMI.Name = "ヘルプTSMI";
            this.ヘルプTSMI.Size = new System.Drawing.Size(160, 22);
            this.ヘルプTSMI.Text = "ヘルプ";
            this.ヘルプTSMI.ToolTipText = "ヘルプを表示します。";
            this.ヘルプTSMI.Click += new System.EventHandler(this.ヘルプTSMI_Click);
            //
            // バージョン情報TSMI
            //
            this.バージョン情報TSMI.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.バージョン情報TSMI.Name = "バージョン情報TSMI";
            this.バージョン情報TSMI.Size = new System.Drawing.Size(160, 22);
            this.バージョン情報TSMI.Text = "バージョン情報";
            this.バージョン情報TSMI.ToolTipText = "バージョン情報を表示します。";
            this.バージョン情報TSMI.Click += new System.EventHandler(this.バージョン情報TSMI_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            //
            // 親等照会LV
            //
            this.親等照会LV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.親等照会LV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.NO,
                this.姓名,
                this.親等,
                this.濃さ,
                this.誕生日,
                this.年齢,
                this.死亡日,
                this.備考});
            this.親等照会LV.FullRowSelect = true;
            this.親等照会LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.親等照会LV.Location = new System.Drawing.Point(4, 55);
            this.親等照会LV.MultiSelect = false;
            this.親等照会LV.Name = "親等照会LV";
            this.親等照会LV.Size = new System.Drawing.Size(464, 249);
            this.親等照会LV.TabIndex = 38;
            this.toolTip1.SetToolTip(this.親等照会LV, "・主人公よりの親等と血統を表示します。\r\n・明細行をクリックしますと、主人公になります。");
            this.親等照会LV.UseCompatibleStateImageBehavior = false;
            this.親等照会LV.View = System.Windows.Forms.View.Details;
            this.親等照会LV.SelectedIndexChanged += new System.EventHandler(this.親等照会LV_SelectedIndexChanged);
            //
            // NO
            //
            this.NO.Text = "NO";
            this.NO.Width = 34;
            //
            // 姓名
            //
            this.姓名.Text = "姓名";
            //
            // 親等
            //
            this.親等.Text = "親等";
            this.親等.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.親等.Width = 44;
            //
            // 濃さ
            //
            this.濃さ.Text = "濃さ";
            //
            // 誕生日
            //
            this.誕生日.Text = "誕生日";
            //
            // 年齢
            //
            this.年齢.Text = "満年齢";
            //
            // 死亡日
            //
            this.死亡日.Text = "死亡日";
            //
            // 備考
            //
            this.備考.Text = "備考";
            //
            // groupBox2
            //
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.和暦表示CB);
            this.groupBox2.Controls.Add(this.血縁者明細L);
            this.groupBox2.Controls.Add(this.血縁者見出しL);
            this.groupBox2.Controls.Add(this.主人公明細L);
            this.groupBox2.Controls.Add(this.主人公見出しL);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.生存者のみCB);
            this.groupBox2.Controls.Add(this.分数表示CB);
            this.groupBox2.Controls.Add(this.読みCB);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(474, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(244, 263);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "表示条件";
            //
            // 和暦表示CB
            //
            this.和暦表示CB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.和暦表示CB.AutoSize = true;
            this.和暦表示CB.Location = new System.Drawing.Point(14, 34);
            this.和暦表示CB.Name = "和暦表示CB";
            this.和暦表示CB.Size = new System.Drawing.Size(72, 16);
            this.和暦表示CB.TabIndex = 57;
            this.和暦表示CB.Text = "和暦表示";
            this.toolTip1.SetToolTip(this.和暦表示CB, "・チェックしますと、和暦表示になります。");
            this.和暦表示CB.UseVisualStyleBackColor = true;
            this.和暦表示CB.CheckedChanged += new System.EventHandler(this.和暦表示CB_CheckedChanged);
            //
            // 血縁者明細L
            //
            this.血縁者明細L.AutoSize = true;
            this.血縁者明細L.Location = new System.Drawing.Point(122, 203);
            this.血縁者明細L.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.血縁者明細L.Name = "血縁者明細L";
            this.血縁者明細L.Size = new System.Drawing.Size(65, 12);
            this.血縁者明細L.TabIndex = 56;
            this.血縁者明細L.Text = "血縁者明細";
            this.toolTip1.SetToolTip(this.血縁者明細L, "・印刷時の血縁者明細のフォントと色を指定します。\r\n・ラベル左クリックでフォント、右クリックで色を設定します。\r\n・用紙幅に収まらない時は、フォントサイズを小さくします。");
            this.血縁者明細L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.血縁者明細L_MouseClick);
            //
            // 血縁者見出しL
            //
            this.血縁者見出しL.AutoSize = true;
            this.血縁者見出しL.Location = new System.Drawing.Point(13, 203);
            this.血縁者見出しL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.血縁者見出しL.Name = "血縁者見出しL";
            this.血縁者見出しL.Size = new System.Drawing.Size(74, 12);
            this.血縁者見出しL.TabIndex = 55;
            this.血縁者見出しL.Text = "血縁者見出し";
            this.toolTip1.SetToolTip(this.血縁者見出しL, "・印刷時の血縁者見出しのフォントと色を指定します。\r\n・ラベル左クリックでフォント、右クリックで色を設定します。\r\n・用紙幅に収まらない時は、フォントサイズを小さくします。");
            this.血縁者見出しL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.血縁者見出しL_MouseClick);
            //
            // 主人公明細L
            //
            this.主人公明細L.AutoSize = true;
            this.主人公明細L.Location = new System.Drawing.Point(122, 150);
            this.主人公明細L.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.主人公明細L.Name = "主人公明細L";
            this.主人公明細L.Size = new System.Drawing.Size(65, 12);
            this.主人公明細L.TabIndex = 54;
            this.主人公明細L.Text = "主人公明細";
            this.toolTip1.SetToolTip(this.主人公明細L, "・印刷時の主人公明細のフォントと色を指定します。\r\n・ラベル左クリックでフォント、右クリックで色を設定します。\r\n・用紙幅に収まらない時は、フォントサイズを小さくします。");
            this.主人公明細L.MouseClick += new System.Windows.Forms.MouseEventHandler(this.主人公明細L_MouseClick);
            //
            // 主人公見出しL
            //
            this.主人公見出しL.AutoSize = true;
            this.主人公見出しL.Location = new System.Drawing.Point(14, 150);
            this.主人公見出しL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.主人公見出しL.Name = "主人公見出しL";
            this.主人公見出しL.Size = new System.Drawing.Size(74, 12);
            this.主人公見出しL.TabIndex = 53;
            this.主人公見出しL.Text = "主人公見出し";
            this.toolTip1.SetToolTip(this.主人公見出しL, "・印刷時の主人公見出しのフォントと色を指定します。\r\n・ラベル左クリックでフォント、右クリックで色を設定します。\r\n・用紙幅に収まらない時は、フォントサイズを小さくします。");
            this.主人公見出しL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.主人公見出しL_MouseClick);
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("ＭＳ ゴシック", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label9.Location = new System.Drawing.Point(96, 132);
            this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(145, 8);
            this.label9.TabIndex = 52;
            this.label9.Text = "(左クリック:フォント 右クリック:色)";
            //
            // 生存者のみCB
            //
            this.生存者のみCB.AutoSize = true;
            this.生存者のみCB.Location = new System.Drawing.Point(134, 35);
            this.生存者のみCB.Name = "生存者のみCB";
            this.生存者のみCB.Size = new System.Drawing.Size(81, 16);
            this.生存者のみCB.TabIndex = 50;
            this.生存者のみCB.Text = "生存者のみ";
            this.toolTip1.SetToolTip(this.生存者のみCB, "・チェックしますと、生存者のみの表示になります。");
            this.生存者のみCB.UseVisualStyleBackColor = true;
            this.生存者のみCB.CheckedChanged += new System.EventHandler(this.生存者のみCB_CheckedChanged);
            //
            // 分数表示CB
            //
            this.分数表示CB.AutoSize = true;
            this.分数表示CB.Checked = true;
            this.分数表示CB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.分数表示CB.Location = new System.Drawing.Point(134, 16);
            this.分数表示CB.Name = "分数表示CB";
            this.分数表示CB.Size = new System.Drawing.Size(72, 16);
            this.分数表示CB.TabIndex = 49;
            this.分数表示CB.Text = "分数表示";
            this.toolTip1.SetToolTip(this.分数表示CB, "・チェックしますと、「濃さ」(血統)が分数になります。");
            this.分数表示CB.UseVisualStyleBackColor = true;
            this.分数表示CB.CheckedChanged += new System.EventHandler(this.分数表示CB_CheckedChanged);
            //
            // 読みCB
            //
            this.読みCB.AutoSize = true;
            this.読みCB.Location = new System.Drawing.Point(14, 16);
            this.読みCB.Name = "読みCB";
            this.読みCB.Size = new System.Drawing.Size(80, 16);
            this.読みCB.TabIndex = 48;
            this.読みCB.Text = "読みを併記";
            this.toolTip1.SetToolTip(this.読みCB, "・チェックしますと、「読み」が表示されます。");
            this.読みCB.UseVisualStyleBackColor = true;
            this.読みCB.CheckedChanged += new System.EventHandler(this.読みCB_CheckedChanged);
            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.濃さ誕生日順RB);
            this.groupBox3.Controls.Add(this.濃さ親等順RB);
            this.groupBox3.Controls.Add(this.誕生日逆順RB);
            this.groupBox3.Controls.Add(this.親等誕生日逆順RB);
            this.groupBox3.Controls.Add(this.誕生日順RB);
            this.groupBox3.Controls.Add(this.親等誕生日順RB);
            this.groupBox3.Location = new System.Drawing.Point(6, 52);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(232, 74);
            this.groupBox3.TabIndex = 33;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "表示順";
            //
            // 濃さ誕生日順RB
            //
            this.濃さ誕生日順RB.AutoSize = true;
            this.濃さ誕生日順RB.Location = new System.Drawing.Point(130, 52);
            this.濃さ誕生日順RB.Name = "濃さ誕生日順RB";
            this.濃さ誕生日順RB.Size = new System.Drawing.Size(93, 16);
            this.濃さ誕生日順RB.TabIndex = 5;
            this.濃さ誕生日順RB.TabStop = true;
            this.濃さ誕生日順RB.Text = "濃さ,誕生日順";
            this.toolTip1.SetToolTip(this.濃さ誕生日順RB, "・選択しますと、濃さ,誕生日順になります。");
            this.濃さ誕生日順RB.UseVisualStyleBackColor = true;
            this.濃さ誕生日順RB.CheckedChanged += new System.EventHandler(this.濃さ誕生日順RB_CheckedChanged);
            //
            // 濃さ親等順RB
            //
            this.濃さ親等順RB.AutoSize = true;
            this.濃さ親等順RB.Location = new System.Drawing.Point(10, 55);
            this.濃さ親等順RB.Name = "濃さ親等順RB";
            this.濃さ親等順RB.Size = new System.Drawing.Size(81, 16);
            this.濃さ親等順RB.TabIndex = 4;
            this.濃さ親等順RB.TabStop = true;
            this.濃さ親等順RB.Text = "濃さ,親等順";
            this.toolTip1.SetToolTip(this.濃さ親等順RB, "・選択しますと、濃さ,親等順になります。");
            this.濃さ親等順RB.UseVisualStyleBackColor = true;
            this.濃さ親等順RB.CheckedChanged += new System.EventHandler(this.濃さ親等順RB_CheckedChanged);
            //
            // 誕生日逆順RB
            //
            this.誕生日逆順RB.AutoSize = true;
            this.誕生日逆順RB.Location = new System.Drawing.Point(130, 33);
            this.誕生日逆順RB.Name = "誕生日逆順RB";
            this.誕生日逆順RB.Size = new System.Drawing.Size(83, 16);
            this.誕生日逆順RB.TabIndex = 3;
            this.誕生日逆順RB.TabStop = true;
            this.誕生日逆順RB.Text = "誕生日逆順";
            this.toolTip1.SetToolTip(this.誕生日逆順RB, "・選択しますと、誕生日の逆順になります。");
            this.誕生日逆順RB.UseVisualStyleBackColor = true;
            this.誕生日逆順RB.CheckedChanged += new System.EventHandler(this.誕生日逆順RB_CheckedChanged);
            //
            // 親等誕生日逆順RB
            //
            this.親等誕生日逆順RB.AutoSize = true;
            this.親等誕生日逆順RB.Location = new System.Drawing.Point(10, 36);
            this.親等誕生日逆順RB.Name = "親等誕生日逆順RB";
            this.親等誕生日逆順RB.Size = new System.Drawing.Size(109, 16);
            this.親等誕生日逆順RB.TabIndex = 2;
            this.親等誕生日逆順RB.TabStop = true;
            this.親等誕生日逆順RB.Text = "親等,誕生日逆順";
            this.toolTip1.SetToolTip(this.親等誕生日逆順RB, "・選択しますと、親等,誕生日の逆順になります。");
            this.親等誕生日逆順RB.UseVisualStyleBackColor = true;
            this.親等誕生日逆順RB.CheckedChanged += new System.EventHandler(this.親等誕生日逆順RB_CheckedChanged);
            //
            // 誕生日順RB
            //
            this.誕生日順RB.AutoSize = true;
            this.誕生日順RB.Location = new System.Drawing.Point(130, 14);
            this.誕生日順RB.Name = "誕生日順RB";
            this.誕生日順RB.Size = new System.Drawing.Size(71, 16);
            this.誕生日順RB.TabIndex = 1;
            this.誕生日順RB.TabStop = true;
            this.誕生日順RB.Text = "誕生日順";
            this.toolTip1.SetToolTip(this.誕生日順RB, "・選択しますと、誕生日順になります。");
            this.誕生日順RB.UseVisualStyleBackColor = true;
            this.誕生日順RB.CheckedChanged += new System.EventHandler(this.誕生日順RB_CheckedChanged);
            //
            // 親等誕生日順RB
            //
            this.親等誕生日順RB.AutoSize = true;
            this.親等誕生日順RB.Location = new System.Drawing.Point(9, 15);
            this.親等誕生日順RB.Name = "親等誕生日順RB";
            this.親等誕生日順RB.Size = new System.Drawing.Size(97, 16);
            this.親等誕生日順RB.TabIndex = 0;
            this.親等誕生日順RB.TabStop = true;
            this.親等誕生日順RB.Text = "親等,誕生日順";
            this.toolTip1.SetToolTip(this.親等誕生日順RB, "・選択しますと、親等,誕生日順になります。");
            this.親等誕生日順RB.UseVisualStyleBackColor = true;
            this.親等誕生日順RB.CheckedChanged += new System.EventHandler(this.親等誕生日順RB_CheckedChanged);
            //
            // 個人名CB
            //
            this.個人名CB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.個人名CB.FormattingEnabled = true;
            this.個人名CB.Location = new System.Drawing.Point(36, 32);
            this.個人名CB.MaxDropDownItems = 30;
            this.個人名CB.Name = "個人名CB";
            this.個人名CB.Size = new System.Drawing.Size(350, 20);
            this.個人名CB.TabIndex = 36;
            this.toolTip1.SetToolTip(this.個人名CB, "・プルダウンリストより照会者を選択します。\r\n・入力した文字と一致する名前が表示されます。");
            this.個人名CB.SelectedIndexChanged += new System.EventHandler(this.個人名CB_SelectedIndexChanged);
            this.個人名CB.TextUpdate += new System.EventHandler(this.個人名CB_TextUpdate);
            this.個人名CB.TextChanged += new System.EventHandler(this.個人名CB_TextChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 35;
            this.label2.Text = "名前：";
            this.toolTip1.SetToolTip(this.label2, "・プルダウンリストより照会者を選択します。\r\n・入力した文字と一致する名前が表示されます。");
            //
            // printPreviewDialog1
            //
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            //
            // printDialog1
            //
            this.printDialog1.UseEXDialog = true;
            //
            // 血統表Doc
            //
            this.血統表Doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.血統表Doc_PrintPage);
            //
            // クリップポートB
            //
            this.クリップポートB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.クリップポートB.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.クリップポートB.Location = new System.Drawing.Point(392, 30);
            this.クリップポートB.Name = "クリップポートB";
            this.クリップポートB.Size = new System.Drawing.Size(76, 23);
            this.クリップポートB.TabIndex = 39;
            this.クリップポートB.Text = "クリップボード";
            this.toolTip1.SetToolTip(this.クリップポートB, "・照会内容をクリップボード経由で、EXCELに貼り付けます。");
            this.クリップポートB.UseVisualStyleBackColor = true;
            this.クリップポートB.Click += new System.EventHandler(this.クリップポートB_Click);
            //
            // 血統照会
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 306);
            this.Controls.Add(this.クリップポートB);
            this.Controls.Add(this.親等照会LV);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.個人名CB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "血統照会";
            this.Text = "血統照会";
            this.toolTip1.SetToolTip(this, "・主人公からの血統(血の濃さ)を照会します。\r\n・婚姻関係は、血のつながりはありません。\r\n・先祖へ直系を辿り、子孫へ傍系を辿ります。");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.血統照会_FormClosed);
            this.Load += new System.EventHandler(this.血統照会_Load);
            this.Resize += new System.EventHandler(this.血統照会_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Restores the saved options before filling the combo. Setting a CheckBox or RadioButton
        /// here fires its CheckedChanged handler when the value changes, so the ListView may be
        /// rebuilt several times during load while s_first is still true.
        /// </summary>
        private void 血統照会_Load(object sender, System.EventArgs e)
        {
            Program.L		l = Program.L.GetInstance();

            // The Owner assignment makes this window an owned form of the main family-tree form.
            s_Form_血統照会   =   this;
            Owner             =   (Form)myRoots.s_Form_家系図;

            // Printer and paper are restored before any print action can run; see Set_Printer.
            Set_Printer();

            // Putting the saved name back into the combo lets set_個人名CB filter by it.
            個人名CB.Text          = s_個人名;
            読みCB.Checked         = l.b_読み;
            和暦表示CB.Checked     = l.b_和暦表示;
            分数表示CB.Checked     = l.血統_b_分数表示;
            生存者のみCB.Checked   = l.血統_b_生存者のみ;

            // Values 1 to 6 map to the six sort options; any other value leaves every radio button
            // unchecked, and set_親等照会LV then keeps al_PERSONAL order.
            switch (l.血統_i_sort) {
                case 1: 親等誕生日順RB.Checked     = true;     break;
                case 2: 親等誕生日逆順RB.Checked   = true;     break;
                case 3: 誕生日順RB.Checked         = true;     break;
                case 4: 誕生日逆順RB.Checked       = true;     break;
                case 5: 濃さ親等順RB.Checked       = true;     break;
                case 6: 濃さ誕生日順RB.Checked     = true;     break;
            }

            // Runs while s_first is still true, so the current person (ks.human) is selected after
            // the rebuild, which fires the blood calculation.
            set_個人名CB();

            // Each sample label shows its print font and colour, with a back colour derived from
            // the fore colour by Program.Reverse_Color against the control colour.
            主人公見出しL.Font      = l.血統_f_head_head;
            主人公見出しL.ForeColor = l.血統_c_head_head;
            主人公見出しL.BackColor = Program.Reverse_Color(主人公見出しL.ForeColor, SystemColors.Control);

            主人公明細L.Font        = l.血統_f_head_detail;
            主人公明細L.ForeColor   = l.血統_c_head_detail;
            主人公明細L.BackColor   = Program.Reverse_Color(主人公明細L.ForeColor, SystemColors.Control);

            血縁者見出しL.Font      = l.血統_f_detail_head;
            血縁者見出しL.ForeColor = l.血統_c_detail_head;
            血縁者見出しL.BackColor = Program.Reverse_Color(血縁者見出しL.ForeColor, SystemColors.Control);

            血縁者明細L.Font        = l.血統_f_detail_detail;
            血縁者明細L.ForeColor   = l.血統_c_detail_detail;
            血縁者明細L.BackColor   = Program.Reverse_Color(血縁者明細L.ForeColor, SystemColors.Control);

            // From here on, rebuilding the name list no longer selects a person by itself.
            s_first = false;    // 先頭

        }

        /// <summary>
        /// Keeps the form at least sc_Width_Min wide and sc_Height_Min high.
        /// </summary>
        private void 血統照会_Resize(object sender, System.EventArgs e)
        {
            if (this.Width<sc_Width_Min) {
                this.Width       = sc_Width_Min;
            }
            if (this.Height<sc_Height_Min) {
                this.Height      = sc_Height_Min;
            }
        }

        /// <summary>
        /// Restores the saved printer and paper for 血統表Doc. A non-empty saved name is applied
        /// first; if the document then reports that printer, the saved paper is looked up by name
        /// in the refreshed 血統_al_paper, otherwise the saved name is cleared. Only with a printer
        /// name and a found paper index are size, orientation and custom size pushed into
        /// DefaultPageSettings.
        /// </summary>
        public void Set_Printer()
        {
            int         i_pos;
            Program.L   l = Program.L.GetInstance();

            if (l.血統_st_PrinterName != "") Reset_Printer();
            // With an empty saved name this compares against the document's current printer, and a
            // mismatch simply leaves the name empty.
            if (l.血統_st_PrinterName == 血統表Doc.PrinterSettings.PrinterName) {
                Get_PaperSizes();
                // 血統_al_paper is a copy of PrinterSettings.PaperSizes in the same order, so the
                // position found here also indexes PaperSizes below; -1 means the saved paper was
                // not found.
                i_pos = 0;
                l.血統_i_PaperSize_pos = -1;
                foreach (PaperSize paper in l.血統_al_paper) {
                    if (paper.PaperName == l.血統_papersize.PaperName) {
                        l.血統_i_PaperSize_pos = i_pos;
                        break;
                    }
                    i_pos++;
                }
            }
            else {
                l.血統_st_PrinterName     = "";
            }

            if (l.血統_st_PrinterName != "" && l.血統_i_PaperSize_pos != -1 ) {
                血統表Doc.DefaultPageSettings.PaperSize   = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos];
                // The RawKind of the listed size is kept so it can be copied onto a replacement
                // custom PaperSize.
                i_pos = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos].RawKind;
                // 血統_b_tate true means portrait, that is Landscape false.
                if (l.血統_b_tate)  血統表Doc.DefaultPageSettings.Landscape  = false;
                else               血統表Doc.DefaultPageSettings.Landscape  = true;
                // For custom paper a new PaperSize built from the captured width and height
                // replaces the listed one, but only once a dialog has filled s_custom_width.
                if (l.血統_papersize.Kind == PaperKind.Custom) {
                    if (s_custom_width != 0) {
                        血統表Doc.DefaultPageSettings.PaperSize = new PaperSize(l.血統_papersize.PaperName,  s_custom_width,  s_custom_height);
                        血統表Doc.DefaultPageSettings.PaperSize.RawKind   = i_pos;
                    }
                }

            }
        }

        /// <summary>
        /// Replaces the shared 血統_al_paper with the current printer's paper sizes, in PaperSizes
        /// order, so positions in both match.
        /// </summary>
        public void Get_PaperSizes()
        {
            Program.L   l = Program.L.GetInstance();

            l.血統_al_paper.Clear();
            foreach (PaperSize Paper in 血統表Doc.PrinterSettings.PaperSizes){
                l.血統_al_paper.Add(Paper);
            }

        }

        /// <summary>
        /// Applies the saved paper index, which must be a valid position in PaperSizes rather than
        /// -1.
        /// </summary>
        public void Set_PaperSize()
        {
            Program.L   l = Program.L.GetInstance();

            血統表Doc.DefaultPageSettings.PaperSize   =  血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos];
        }

        /// <summary>
        /// Records the document's current printer as the saved printer name.
        /// </summary>
        public void Set_PrinterName()
        {
            Program.L   l = Program.L.GetInstance();

            l.血統_st_PrinterName = 血統表Doc.PrinterSettings.PrinterName;
        }

        /// <summary>
        /// Points 血統表Doc at the saved printer and reloads the paper list; callers rely on
        /// 血統_al_paper matching that printer afterwards.
        /// </summary>
        public void Reset_Printer()
        {
            Program.L   l = Program.L.GetInstance();

            血統表Doc.PrinterSettings.PrinterName  = l.血統_st_PrinterName;
            Get_PaperSizes();
        }

        /// <summary>
        /// Clears the main form's reference to this window.
        /// </summary>
        private void 血統照会_FormClosed(object sender, FormClosedEventArgs e)
        {
            myRoots.s_Form_家系図.s_血統照会  = null;
        }

	
	/// <summary>
	/// Rebuilds 個人名CB's items from al_PERSONAL, keeping only names that start with the typed text
	/// (trimmed and passed through Program.Omit_space), sorted by name in the current culture and
	/// then by suffix. s_al_個人名 is rebuilt in the same order, so a combo index reaches the person
	/// through its INT[1]. The selection is always cleared, and is restored only while s_first is
	/// true.
	/// </summary>
	public void set_個人名CB()
	{
		int 		ii,jj;
		string 		stx_search="";
		string		stx_name="";
		Program.L l = Program.L.GetInstance();

		// Item text carries the suffix and reading after the name, so once it is longer than the
		// bare name it is cut back to the name; the prefix filter then matches, and the name is
		// kept in stx_search for reselection.
		if (個人名CB.SelectedIndex!=-1) {
			Program.QUEUE 	q=(Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];

			if (個人名CB.Text.Length>q.STR[0].Length) {
				個人名CB.Text=stx_search=q.STR[0];
			}
		}
		s_個人名=個人名CB.Text;

		s_al_個人名.Clear();
		// An empty filter keeps every person.
		stx_name=Program.Omit_space(個人名CB.Text.Trim());
		// ii counts every person, kept or skipped, so q.INT[1] is the person's index in
		// al_PERSONAL.
		ii=0;
		Program.QUEUE	q1;
		foreach (Program.PERSONAL p in l.al_PERSONAL) {
			Program.QUEUE q=new Program.QUEUE();
			q.STR[0]=p.p.name;
			q.STR[1]=p.birthday.MOJI;
			q.STR[2]=p.deathday.MOJI;
			q.STR[3]=p.reading;
			q.INT[0]=p.p.suffix;
			q.INT[1]=ii;
			
			if (stx_name!="") {
				// Names shorter than the filter cannot start with it; testing length first also
				// keeps the Substring call in range.
				if (p.p.name.Length<stx_name.Length) {
					ii++;
					continue;
				}
				if (p.p.name.Substring(0,stx_name.Length)!=stx_name) {
					ii++;
					continue;
				}
			}
			// Insertion sort: the new entry goes before the first entry whose name compares
			// greater, or whose name is equal with a larger suffix; otherwise it is appended.
			// Equal name and suffix keep al_PERSONAL order.
			if (s_al_個人名.Count==0)  {
				s_al_個人名.Add(q);
				ii++;
			}
			else {
				jj=0;
				foreach (object o in s_al_個人名) {
					q1=(Program.QUEUE)o;
					if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)>0 ||
					   (q1.STR[0]==q.STR[0] && q1.INT[0]>q.INT[0])) {
						s_al_個人名.Insert(jj,q);
						break;
					}
					jj++;
					if (jj==s_al_個人名.Count) {
						s_al_個人名.Add(q);
						break;
					}
				}
				ii++;
			}
		}

		// Display text: the name, then "(suffix)" when the suffix is non-zero, then "(reading)"
		// when readings are shown and one exists.
		個人名CB.Items.Clear();
		ii=jj=0;
		int kk=-1;
		foreach (object o in s_al_個人名) {
			q1=(Program.QUEUE)o;
			stx_name=q1.STR[0];
			if (q1.INT[0]!=0)  stx_name=stx_name+"("+Convert.ToString(q1.INT[0])+")";
			if (l.b_読み && q1.STR[3]!="")  stx_name=stx_name+"("+q1.STR[3]+")";
			個人名CB.Items.Add(stx_name);
			// kk keeps whichever match comes last in list order, whether it matched the current
			// person's index or stx_search.
			if (s_first) {
				if (l.ks.human.i_al_pos==q1.INT[1])  kk=ii;
				if (stx_search==q1.STR[0])           kk=ii;
			}
			ii++;
		}
		// Because the index is cleared first, assigning a found kk below changes the selection and
		// fires SelectedIndexChanged, which reruns the calculation.
		個人名CB.SelectedIndex=-1;
		if (s_first && kk!=-1) {
			個人名CB.SelectedIndex=kk;
		}
	}

        /// <summary>
        /// Opens the print menu when the pointer enters it.
        /// </summary>
        private void 印刷TSDDB_MouseEnter(object sender, System.EventArgs e)
        {
            印刷TSDDB.ShowDropDown();
        }

        /// <summary>
        /// Shows the page-setup dialog on 血統表Doc with the saved settings applied first, then saves
        /// orientation, printer and paper back to Program.L.
        /// </summary>
        private void 血統表ページ設定TSMI_Click(object sender, System.EventArgs e)
        {
            int             i_pos;
            string          st;
            Program.L       l = Program.L.GetInstance();

            try {
                // Ignored while another print dialog from this form is open.
                if (s_print) return;
                s_print = true;

                // Same apply step as in Set_Printer, repeated so the dialog opens with the saved
                // paper and orientation.
                if (l.血統_st_PrinterName != "" && l.血統_i_PaperSize_pos != -1 ) {
                    血統表Doc.DefaultPageSettings.PaperSize   = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos];
                    i_pos = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos].RawKind;
                    if (l.血統_b_tate)  血統表Doc.DefaultPageSettings.Landscape  = false;
                    else               血統表Doc.DefaultPageSettings.Landscape  = true;
                    if (l.血統_papersize.Kind == PaperKind.Custom) {
                        if (s_custom_width != 0) {
                            血統表Doc.DefaultPageSettings.PaperSize           = new PaperSize(l.papersize.PaperName,  s_custom_width,  s_custom_height);
                            血統表Doc.DefaultPageSettings.PaperSize.RawKind   = i_pos;
                        }
                    }
                }

                pageSetupDialog1.Document      = 血統表Doc;
                if (pageSetupDialog1.ShowDialog()==DialogResult.OK) {

                    // Outside Unix the document's margins are multiplied by 2.54 here, and
                    // DrawPrint divides them by 2.54 again. Example: a margin of 100 becomes 254,
                    // and DrawPrint reads back 100.
                    if (Environment.OSVersion.Platform != PlatformID.Unix) {//Mono の PageSetupDialog は余白を 1/100 インチのまま返す
                        i_pos = (int)(血統表Doc.DefaultPageSettings.Margins.Left*2.54);
                        血統表Doc.DefaultPageSettings.Margins.Left     = i_pos;
                        i_pos = (int)(血統表Doc.DefaultPageSettings.Margins.Right*2.54);
                        血統表Doc.DefaultPageSettings.Margins.Right    = i_pos;
                        i_pos = (int)(血統表Doc.DefaultPageSettings.Margins.Top*2.54);
                        血統表Doc.DefaultPageSettings.Margins.Top      = i_pos;
                        i_pos = (int)(血統表Doc.DefaultPageSettings.Margins.Bottom*2.54);
                        血統表Doc.DefaultPageSettings.Margins.Bottom   = i_pos;
                    }

                    // A custom paper size is taken from the printable area and used by later apply
                    // steps.
                    if (pageSetupDialog1.PageSettings.PaperSize.Kind == PaperKind.Custom) {
                        s_custom_width    = (int)pageSetupDialog1.PageSettings.PrintableArea.Width;
                        s_custom_height   = (int)pageSetupDialog1.PageSettings.PrintableArea.Height;
                    }
                    // Orientation is saved as 血統_b_tate, true for portrait.
                    if (pageSetupDialog1.PageSettings.Landscape)  l.血統_b_tate    = false;
                    else                                                              l.血統_b_tate    = true;

                    // The paper name is read before any printer reset so it can be looked up in
                    // the reloaded list.
                    st    = pageSetupDialog1.PageSettings.PaperSize.PaperName;
                    // On a printer change the new name is saved and the paper list reloaded for
                    // it.
                    if (血統表Doc.PrinterSettings.PrinterName != l.st_PrinterName) {
                        l.血統_st_PrinterName      = pageSetupDialog1.PrinterSettings.PrinterName;
                        Reset_Printer();
                    }

                    // Finds the chosen paper by name; reaching the end sets the index to -1, while
                    // with an empty list the loop body never runs and the old index stays.
                    i_pos=0;
                    foreach (PaperSize paper in l.血統_al_paper) {
                        if (paper.PaperName == st) {
                            l.血統_papersize             = paper;
                            l.血統_i_PaperSize_pos       = i_pos;
                            break;
                        }
                        i_pos ++;
                        if (i_pos==l.血統_al_paper.Count) {
                            l.血統_i_PaperSize_pos       = -1;
                            break;
                        }
                    }

                    // The dialog's page settings are kept only when the paper was found in the
                    // list.
                    if (l.血統_i_PaperSize_pos!=-1) {
                        血統表Doc.DefaultPageSettings  = pageSetupDialog1.PageSettings;
                    }
                }
                // Cleared on the OK and Cancel paths alike, so the menus respond again.
                s_print = false;
            }
            catch (Exception ex) {
                // Any exception is shown with its stack trace and the guard is released.
                DialogResult r = MessageBox.Show("例外が発生しました。\n例外の発生源："+ex.StackTrace+"\n例外の内容："+ex.Message,"エラー", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                s_print = false;
            }

        }

        /// <summary>
        /// Shows the print preview of 血統表Doc after resetting the page counters and applying the
        /// saved paper and orientation; the preview calls 血統表Doc_PrintPage for each page.
        /// </summary>
        private void 血統表プレビューTSMI_Click(object sender, System.EventArgs e)
        {
            int             i_pos;
            Program.L       l = Program.L.GetInstance();

            try {
                if (s_print) return;
                s_print = true;

                // Pages are rebuilt from page 0 on each preview; a leftover index would make
                // DrawPrint skip the rebuild and replay a stale page.
                s_i_page = s_i_page_max = 0;
                if (l.血統_st_PrinterName != "" && l.血統_i_PaperSize_pos != -1 ) {
                    血統表Doc.DefaultPageSettings.PaperSize   = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos];
                    i_pos = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos].RawKind;
                    if (l.血統_b_tate)  血統表Doc.DefaultPageSettings.Landscape  = false;
                    else               血統表Doc.DefaultPageSettings.Landscape  = true;
                    if (l.血統_papersize.Kind == PaperKind.Custom) {
                        if (s_custom_width != 0) {
                            血統表Doc.DefaultPageSettings.PaperSize           = new PaperSize(l.血統_papersize.PaperName,  s_custom_width,  s_custom_height);
                            血統表Doc.DefaultPageSettings.PaperSize.RawKind   = i_pos;
                        }
                    }
                }
                printPreviewDialog1.Document = 血統表Doc;
                printPreviewDialog1.Width = 600;
                printPreviewDialog1.Height = 600;
                PrintController pc = 血統表Doc.PrintController;//Mono の印刷プレビューは PrintController を戻さない(戻さないと後の印刷が出力されない)
                printPreviewDialog1.ShowDialog();
                血統表Doc.PrintController = pc;
                s_print = false;
            }
            catch (Exception ex) {
                DialogResult r = MessageBox.Show("例外が発生しました。\n例外の発生源："+ex.StackTrace+"\n例外の内容："+ex.Message,"エラー", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                s_print = false;
            }
        }

        /// <summary>
        /// Prints 血統表Doc after the print dialog, then saves the orientation, printer and paper that
        /// were used.
        /// </summary>
        private void 血統表印刷TSMI_Click(object sender, System.EventArgs e)
        {
            int             i_pos;
            Program.L       l = Program.L.GetInstance();

            try {

                // Checked before the guard is taken, so this return leaves s_print untouched.
                if (親等照会LV.Items.Count==0) {
                    MessageBox.Show("血統表データが在りません。","エラー");
                    return;
                }
                 if (s_print) return;
                 s_print = true;

                 s_i_page = s_i_page_max = 0;
                 if (l.血統_st_PrinterName != "" && l.血統_i_PaperSize_pos != -1 ) {
                     血統表Doc.DefaultPageSettings.PaperSize   = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos];
                     i_pos = 血統表Doc.PrinterSettings.PaperSizes[l.血統_i_PaperSize_pos].RawKind;
                     if (l.血統_b_tate)  血統表Doc.DefaultPageSettings.Landscape  = false;
                     else               血統表Doc.DefaultPageSettings.Landscape  = true;
                     if (l.血統_papersize.Kind == PaperKind.Custom) {
                         if (s_custom_width != 0) {
                             血統表Doc.DefaultPageSettings.PaperSize           = new PaperSize(l.血統_papersize.PaperName,  s_custom_width,  s_custom_height);
                             血統表Doc.DefaultPageSettings.PaperSize.RawKind   = i_pos;
                         }
                     }
                 }

                 printDialog1.Document = 血統表Doc;
                 PrintController pc = 血統表Doc.PrintController;//Mono は印刷ダイアログと印刷の後に PrintController を戻さない(戻さないと後のプレビューが印刷される)
                 if (printDialog1.ShowDialog()==DialogResult.OK) {
                     // The dialog's printer settings replace the document's, so printing goes to
                     // the printer chosen there.
                     血統表Doc.PrinterSettings              = printDialog1.PrinterSettings;

                     // As in page setup, a custom paper size comes from the printable area.
                     if (printDialog1.PrinterSettings.DefaultPageSettings.PaperSize.Kind == PaperKind.Custom) {
                         s_custom_width    = (int)printDialog1.PrinterSettings.DefaultPageSettings.PrintableArea.Width;
                          s_custom_height   = (int)printDialog1.PrinterSettings.DefaultPageSettings.PrintableArea.Height;
                     }

                    // Print drives PrintPage once per page until HasMorePages is false.
                    血統表Doc.Print();
                    血統表Doc.PrintController = pc;

                     // Orientation and printer are saved after printing; a changed printer reloads
                     // 血統_al_paper before the paper lookup below.
                     if (血統表Doc.DefaultPageSettings.Landscape)  l.血統_b_tate    = false;
                     else                                         l.血統_b_tate    = true;
                     if (printDialog1.PrinterSettings.PrinterName != l.血統_st_PrinterName) {
                         l.血統_st_PrinterName      = printDialog1.PrinterSettings.PrinterName;
                         Reset_Printer();
                     }

                     i_pos=0;
                     // The index starts at -1 so an unmatched paper name leaves it unset.
                     l.血統_i_PaperSize_pos       = -1;
                     foreach (PaperSize paper in l.血統_al_paper) {
                         if (paper.PaperName == printDialog1.PrinterSettings.DefaultPageSettings.PaperSize.PaperName) {
                             l.血統_papersize             = paper;
                             l.血統_i_PaperSize_pos       = i_pos;
                             break;
                         }
                         i_pos ++;
                     }
                 }
                 s_print = false;
            }
            catch (Exception ex) {
                DialogResult r = MessageBox.Show("例外が発生しました。\n例外の発生源："+ex.StackTrace+"\n例外の内容："+ex.Message,"エラー", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                s_print = false;
            }
        }

        /// <summary>
        /// Draws one page, through myRoots.Mono印刷 when it handles the page and directly through
        /// DrawPrint otherwise, then advances the page index. Example with three pages
        /// (s_i_page_max 3): the calls see s_i_page 0, 1 and 2; after the third, 2 &lt; 2 fails, so
        /// HasMorePages is false and both counters return to 0. If DrawPrint returned before
        /// setting s_i_page_max, 0 &lt; -1 fails and the job ends after one page.
        /// </summary>
        private void 血統表Doc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (!myRoots.Mono印刷(sender, e, DrawPrint)) DrawPrint(sender,  e);
            if (s_i_page<s_i_page_max-1) {
                e.HasMorePages  = true;
                s_i_page ++;
            }
            else {
                e.HasMorePages  = false;
                s_i_page = s_i_page_max = 0;
            }
        }

        /// <summary>
        /// Closes both toolbar drop-downs when the pointer reaches the clear label.
        /// </summary>
        private void データクリアL_MouseEnter(object sender, System.EventArgs e)
        {
            印刷TSDDB.HideDropDown();
            ヘルプTSDDB.HideDropDown();
        }

        /// <summary>
        /// Clears the name filter and the result list; with s_first false the rebuilt combo lists
        /// everyone and selects nobody.
        /// </summary>
        private void データクリアL_Click(object sender, System.EventArgs e)
        {
            個人名CB.Text       = "";
            set_個人名CB();
            親等照会LV.Items.Clear();
        }

        private void ヘルプTSDDB_MouseEnter(object sender, System.EventArgs e)
        {
            ヘルプTSDDB.ShowDropDown();
        }

        /// <summary>
        /// Opens a help file from the program folder: with no .chm file nothing happens, with
        /// exactly one it is opened directly, and with more the user picks one. Under Unix the file
        /// is opened through Program.ファイル起動, elsewhere through Help.ShowHelp.
        /// </summary>
        private void ヘルプTSMI_Click(object sender, System.EventArgs e)
        {
            int             i;
            string          st = "";
            string          st1 = "";
            Program.L       l = Program.L.GetInstance();

            i = 0;
            string[] stx1 = System.IO.Directory.GetFiles(Application.StartupPath);
            foreach (string stx in stx1) {
                st1 = Path.GetExtension(stx);
                // The extension compare ignores case; st ends up holding the last .chm found,
                // which is used only when there is exactly one.
                if (st1.ToLower() == ".chm") {
                    st = stx;
                    i ++;
                }
            }

            if (i == 0)  return;

            if (i == 1) {
                if (Environment.OSVersion.Platform == PlatformID.Unix) Program.ファイル起動(st);
                else Help.ShowHelp(this, st);
            }
            else {
                using (OpenFileDialog dialog = new OpenFileDialog()) {
                    dialog.Title                 = "ヘルプファイルを選択して下さい。";
                    dialog.InitialDirectory      = Application.StartupPath;
                    dialog.Filter                = "All files (*.chm)|*.chm";
                    dialog.Multiselect           = false;
                    if (dialog.ShowDialog()==DialogResult.OK) {
                        if (Environment.OSVersion.Platform == PlatformID.Unix) Program.ファイル起動(dialog.FileName);
                        else Help.ShowHelp(this, dialog.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a single version window on the main form: created and shown once, otherwise
        /// brought to the front.
        /// </summary>
        private void バージョン情報TSMI_Click(object sender, System.EventArgs e)
        {
            if (myRoots.s_Form_家系図.s_バージョン情報==null) {
                myRoots.s_Form_家系図.s_バージョン情報               = new バージョン情報();
                myRoots.s_Form_家系図.s_バージョン情報.Show();
            }
            else {
                myRoots.s_Form_家系図.s_バージョン情報.Activate();
            }
        }

        /// <summary>
        /// Recomputes kinship and blood share for every person relative to the chosen one, then
        /// refreshes the list. All persons are reset first, and the chosen one starts with blood 1
        /// and kinship 0. An upward pass passes half of each person's blood to every parent; a
        /// downward pass marks children, sets kinship and assigns blood from siblings and parents.
        /// b_expand_upper and b_expand_lower record who each pass has finished.
        /// </summary>
        private void 個人名CB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int                     i,j,l_LLC,l_HLC;
            bool                    b_retry;
            Decimal                 d;
            Program.QUEUE           q,q1;
            Program.PERSONAL        p,p1,p3,pp1,pp2,pp3;
            ArrayList               al = new ArrayList();
            Program.L               l = Program.L.GetInstance();

            // With no selection or no data the previous results stay as they are.
            if (個人名CB.SelectedIndex==-1) return;
            if (l.al_PERSONAL.Count==0) return;

            // The combo index maps straight into s_al_個人名 because both are built in the same
            // order.
            q=(Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];

            // kinship Int32.MaxValue stands for not yet reached; the chosen person is matched by
            // name and suffix.
            foreach (Program.PERSONAL p2 in l.al_PERSONAL) {
                p2.blood    = 0;
                p2.b_expand_upper     = p2.b_expand_lower    = false;
                p2.b_complete         = false;
                p2.b_ON               = false;
                p2.kinship            = Int32.MaxValue;
                p2.al_complete.Clear();
                if (p2.p.name==q.STR[0] && p2.p.suffix==q.INT[0]) {
                    p2.blood      = 1;
                    p2.b_ON       = true;
                    p2.kinship    = 0;
                }
            }

            // Upward pass: each round expands the reached, unexpanded person with the largest LLC.
            // Because a parent's LLC is below the child's (see the assert), a person is expanded
            // only after every reached child has passed blood to it.
            while (true) {
                i       = -1;
                l_LLC   = Int32.MinValue;
                for (j=0;j<l.al_PERSONAL.Count;j++) {
                    p=(Program.PERSONAL)l.al_PERSONAL[j];
                    if (p.b_ON==false)  continue;
                    if (p.b_expand_upper==true)  continue;
                    // Strict comparison, so on equal LLC the earliest person in al_PERSONAL is
                    // taken.
                    if (l_LLC<p.LLC) {
                        i      = j;
                        l_LLC  = p.LLC;
                    }
                }
                if (i==-1) break;
                else {
                    p1=(Program.PERSONAL)l.al_PERSONAL[i];

                    System.Diagnostics.Debug.WriteLine("上方向START("+p1.p.org_name+"_"+Convert.ToString(p1.p.suffix)+" HLC="+Convert.ToString(p1.HLC)+" LLC="+Convert.ToString(p1.LLC)+")親等("+Convert.ToString(p1.kinship)+")血("+Convert.ToString(p1.blood)+")");

                    // q1.INT[3] is the parent's index in al_PERSONAL.
                    foreach (object o in p1.al_upper) {
                        q1  = (Program.QUEUE)o;
                        p3  = (Program.PERSONAL)l.al_PERSONAL[q1.INT[3]];
                        // Checks, in debug builds only, the ordering that the upward pass depends
                        // on.
                        System.Diagnostics.Debug.Assert(p1.LLC>p3.LLC);

                        p3.b_ON       = true;
                        // Contributions add up over paths. Example: the chosen person (1) gives
                        // each parent 0.5 and each grandparent 0.25; a grandparent reached along
                        // two lines gets 0.25 + 0.25 = 0.5.
                        p3.blood      = p3.blood+p1.blood*(decimal)0.5;     // 各自加算、子は半分の血
                        // Kinship keeps the shortest path: one more than the child's.
                        if (p3.kinship==Int32.MaxValue || p3.kinship>p1.kinship+1) p3.kinship    = p1.kinship+1;

                        System.Diagnostics.Debug.WriteLine("親("+p3.p.org_name+")親等("+Convert.ToString(p3.kinship)+")血("+Convert.ToString(p3.blood)+")");
                    }
                    // Marking the person expanded makes the next round pick someone else; the loop
                    // ends when no reached person is left unexpanded.
                    p1.b_expand_upper    = true;
                }
            }

            // Downward pass: each round expands the reached, unexpanded person with the smallest
            // LLC, so ancestors are handled before their descendants.
            while (true) {
                i       = -1;
                l_LLC   = Int32.MaxValue;
                for (j=0;j<l.al_PERSONAL.Count;j++) {
                    p=(Program.PERSONAL)l.al_PERSONAL[j];
                    if (p.b_ON==false)  continue;
                    if (p.b_expand_lower==true)  continue;
                    if (l_LLC>p.LLC) {
                        i      = j;
                        l_LLC  = p.LLC;
                    }
                }
                if (i==-1) break;
                else {
                    p1=(Program.PERSONAL)l.al_PERSONAL[i];

                    // Children are only marked and given kinship here; their blood is set when
                    // they are expanded in a later round.
                    foreach (object o in p1.al_lower) {
                        q1  = (Program.QUEUE)o;
                        p3  = (Program.PERSONAL)l.al_PERSONAL[q1.INT[3]];
                        p3.b_ON       = true;
                        if (p3.kinship==Int32.MaxValue || p3.kinship>p1.kinship+1) p3.kinship    = p1.kinship+1;
                    }
                    // d starts at the person's current blood and may be raised to a sibling's
                    // larger value; l_HLC only feeds the debug output.
                    d       = p1.blood;
                    l_HLC   = p1.kinship;

                    // With two listed parents, pp1 and pp2 are al_upper[0] and al_upper[1]. The
                    // siblings handled are pp1's children whose second listed parent is pp2. The
                    // loop brings this person and those siblings to the largest blood among them,
                    // restarting after each raise until nothing changes.
                    if (p1.al_upper.Count==2) {     // 本人か、傍系扱いかの判定
                        q      =(Program.QUEUE)p1.al_upper[0];
                        pp1    = (Program.PERSONAL)l.al_PERSONAL[q.INT[3]];
                        q      =(Program.QUEUE)p1.al_upper[1];
                        pp2    = (Program.PERSONAL)l.al_PERSONAL[q.INT[3]];
                        while (true) {
                            b_retry = false;
                            foreach (object o in pp1.al_lower) {         // 兄弟
                                q    = (Program.QUEUE)o;
                                p3   = (Program.PERSONAL)l.al_PERSONAL[q.INT[3]];
                                // This person is raised to d only after d was raised by a sibling,
                                // since d starts at its own value.
                                if (p3.i_al_pos==p1.i_al_pos) {     // 本人
                                    if (p3.blood<d) {
                                        p3.blood    = d;
                                        System.Diagnostics.Debug.WriteLine("兄弟より("+p3.p.org_name+")親等("+Convert.ToString(p3.kinship)+")血("+Convert.ToString(p3.blood)+")");
                                        b_retry = true;
                                        break;
                                    }
                                }
                                else if (p3.al_upper.Count==2) {        // 傍系
                                    q    = (Program.QUEUE)p3.al_upper[1];
                                    pp3  = (Program.PERSONAL)l.al_PERSONAL[q.INT[3]];
                                    // Children of pp1 with a different second parent are left
                                    // alone.
                                    if (pp2.i_al_pos!=pp3.i_al_pos)  continue;
                                    if (p3.blood==d)  continue;
                                    // A sibling with more blood raises d and the scan restarts, so
                                    // earlier siblings and this person are updated too.
                                    if (p3.blood>d) {
                                        d    = p3.blood;
                                        b_retry = true;
                                        break;
                                    }
                                    p3.blood    = d;
                                    p3.b_ON     = true;

                                    System.Diagnostics.Debug.WriteLine("兄弟より("+p3.p.org_name+")親等("+Convert.ToString(p3.kinship)+")血("+Convert.ToString(p3.blood)+")");
                                }
                            }
                            if (!b_retry)  break;
                        }

                        // Still zero after the sibling pass means neither an ancestor nor a
                        // sibling supplied blood, so the person gets the mean of the parents'
                        // values. Example: a child of the chosen person (1) and a spouse (0) gets
                        // (1 + 0) × 0.5 = 0.5.
                        if (p1.blood==0) {
                            p1.blood    = (pp1.blood+pp2.blood)*(decimal)0.5;
                        }

                    }
                    // With one listed parent the same equalizing runs among pp1's children that
                    // also have one listed parent. Persons with no or more than two listed parents
                    // keep whatever blood they already have.
                    if (p1.al_upper.Count==1) {     // 旦那扱いの判定
                        q      = (Program.QUEUE)p1.al_upper[0];
                        pp1    = (Program.PERSONAL)l.al_PERSONAL[q.INT[3]];
                        while (true) {
                            b_retry = false;
                            foreach (object o in pp1.al_lower) {         // 兄弟
                                q    = (Program.QUEUE)o;
                                p3   = (Program.PERSONAL)l.al_PERSONAL[q.INT[3]];
                                if (p3.i_al_pos==p1.i_al_pos) {     // 本人
                                    if (p3.blood<d) {
                                        p3.blood    = d;
                                        System.Diagnostics.Debug.WriteLine("兄弟より("+p3.p.org_name+")親等("+Convert.ToString(p3.kinship)+")血("+Convert.ToString(p3.blood)+")");
                                        b_retry = true;
                                        break;
                                    }
                                }
                                else if (p3.al_upper.Count==1) {        // 実の者
                                    if (p3.blood==d)  continue;
                                    if (p3.blood>d) {
                                        d    = p3.blood;
                                        b_retry = true;
                                        break;
                                    }
                                    p3.blood    = d;
                                    p3.b_ON     = true;

                                    System.Diagnostics.Debug.WriteLine("兄弟へ("+p3.p.org_name+")親等("+Convert.ToString(p3.kinship)+")血("+Convert.ToString(p3.blood)+")");
                                }
                            }
                            if (!b_retry)  break;
                        }

                        // Blood still zero after the sibling pass becomes half the single
                        // parent's.
                        if (p1.blood==0) {
                            p1.blood    = pp1.blood*(decimal)0.5;
                        }
                    }

                    System.Diagnostics.Debug.WriteLine("下方向START("+p1.p.org_name+"_"+Convert.ToString(p1.p.suffix)+" HLC="+Convert.ToString(p1.HLC)+" LLC="+Convert.ToString(p1.LLC)+")親等("+Convert.ToString(l_HLC)+" to "+Convert.ToString(p1.kinship)+")血("+Convert.ToString(d)+" to "+Convert.ToString(p1.blood)+")");
                    p1.b_expand_lower    = true;
                }
            }

            // Rebuilds the list from the fresh values.
            set_親等照会LV();

        }

	/// <summary>
	/// Collects the reached relatives into s_al_親等 in the order chosen by the radio buttons and
	/// hands them to DISP_DATA.
	/// </summary>
	public void set_親等照会LV()
	{
		int 		ii;
		Program.L		l = Program.L.GetInstance();

		// Syncs the checkbox with the shared flag; if they differ this fires
		// 和暦表示CB_CheckedChanged, which calls this method again.
		和暦表示CB.Checked   = l.b_和暦表示;
		親等照会LV.Items.Clear();
		s_al_親等.Clear();
        		// Only reached persons qualify; the chosen person (kinship 0) and anyone with zero
        		// blood, such as a spouse, are left out, and so is anyone with alive_flag 0 when
        		// only the living are shown.
        		foreach (Program.PERSONAL p in l.al_PERSONAL) {
			if (p.b_ON==false)   continue;
			if (p.kinship==0)    continue;
			if (p.blood==0)      continue;
			if (l.血統_b_生存者のみ && p.alive_flag==0)  continue;

            			Program.QUEUE q=new Program.QUEUE();
            			q.INT[0]    = p.kinship;
            			q.INT[1]    = p.i_al_pos;
            			q.DM[0]     = p.blood;
            			q.STR[0]    = p.p.name;
            			q.STR[1]    = p.reading;
			q.STR[3]    = p.birthday.MOJI;
			q.STR[4]    = p.deathday.MOJI;

			// Insertion sort: each new entry goes before the first existing entry it should
			// precede, otherwise it is appended, so entries with equal keys keep al_PERSONAL
			// order.
			if (s_al_親等.Count==0) {
				s_al_親等.Add(q);
			}
			else {
				ii=0;
				foreach (Program.QUEUE q1 in s_al_親等) {
					// Kinship ascending, then birthday text ascending, then name ascending, all by
					// current-culture string compare. Birthdays compare as text, so an empty
					// birthday sorts before any non-empty one.
					if (親等誕生日順RB.Checked) {     // 親等誕生日順RB
						if (q1.INT[0]!=0 && q.INT[0]!=0) {
							if (q1.INT[0]>q.INT[0])  {
								s_al_親等.Insert(ii,q);
								break;
							}
							if (q1.INT[0]==q.INT[0]) {
								if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
									s_al_親等.Insert(ii,q);
									break;
								}
								if (q1.STR[3]==q.STR[3]) {
									if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
										s_al_親等.Insert(ii,q);
										break;
									}
								}
							}
							ii++;
							if (ii==s_al_親等.Count) {
								s_al_親等.Add(q);
								break;
							}
						}

						else if (q1.INT[0]==0 && q.INT[0]!=0) {   // 主役だけ最後の場合
							s_al_親等.Insert(ii,q);
								break;
						}
						else if (q1.INT[0]!=0 && q.INT[0]==0) {   // 主役だけ最後の場合
							ii++;
							if (ii==s_al_親等.Count) {
								s_al_親等.Add(q);
								break;
							}
						}
						else {
							if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
								s_al_親等.Insert(ii,q);
								break;
							}
							if (q1.STR[3]==q.STR[3]) {
								if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
									s_al_親等.Insert(ii,q);
									break;
								}
							}
							ii++;
							if (ii==s_al_親等.Count) {
								s_al_親等.Add(q);
								break;
							}
						}
					}
					else if (親等誕生日逆順RB.Checked) {   // 親等誕生日逆順RB
						// Reverse of the order above: kinship descending, then birthday text and
						// name descending.
						if (q1.INT[0]!=0 && q.INT[0]!=0) {
							if (q1.INT[0]<q.INT[0])  {
								s_al_親等.Insert(ii,q);
								break;
							}
							if (q1.INT[0]==q.INT[0]) {
								if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)<0)  {
									s_al_親等.Insert(ii,q);
									break;
								}
								if (q1.STR[3]==q.STR[3]) {
									if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)<0)  {
										s_al_親等.Insert(ii,q);
										break;
									}
								}
							}
							ii++;
							if (ii==s_al_親等.Count) {
								s_al_親等.Add(q);
								break;
							}
						}

						else if (q1.INT[0]==0 && q.INT[0]!=0) {   // 主役だけ最後の場合
							s_al_親等.Insert(ii,q);
								break;
						}
						else if (q1.INT[0]!=0 && q.INT[0]==0) {   // 主役だけ最後の場合
							ii++;
							if (ii==s_al_親等.Count) {
								s_al_親等.Add(q);
								break;
							}
						}
						else {
							if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)<0)  {
								s_al_親等.Insert(ii,q);
								break;
							}
							if (q1.STR[3]==q.STR[3]) {
								if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)<0)  {
									s_al_親等.Insert(ii,q);
									break;
								}
							}
							ii++;
							if (ii==s_al_親等.Count) {
								s_al_親等.Add(q);
								break;
							}
						}
					}
					else if (誕生日順RB.Checked) {
						// Birthday text ascending, then name ascending.
						if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
							s_al_親等.Insert(ii,q);
							break;
						}
						if (q1.STR[3]==q.STR[3]) {
							if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
								s_al_親等.Insert(ii,q);
								break;
							}
						}
						ii++;
						if (ii==s_al_親等.Count) {
							s_al_親等.Add(q);
							break;
						}
					}
					else if (誕生日逆順RB.Checked) {
						// Birthday text descending, then name descending.
						if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)<0)  {
							s_al_親等.Insert(ii,q);
							break;
						}
						if (q1.STR[3]==q.STR[3]) {
							if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)<0)  {
								s_al_親等.Insert(ii,q);
								break;
							}
						}
						ii++;
						if (ii==s_al_親等.Count) {
							s_al_親等.Add(q);
							break;
						}
					}
					else if (濃さ親等順RB.Checked) {
						// Blood descending; equal blood falls back to kinship, birthday text and
						// name, all ascending.
						if (q1.DM[0]<q.DM[0])  {
							s_al_親等.Insert(ii,q);
							break;
						}
						if (q1.DM[0]==q.DM[0]) {
							if (q1.INT[0]!=0 && q.INT[0]!=0) {
								if (q1.INT[0]>q.INT[0])  {
									s_al_親等.Insert(ii,q);
									break;
								}
								if (q1.INT[0]==q.INT[0]) {
									if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
										s_al_親等.Insert(ii,q);
										break;
									}
									if (q1.STR[3]==q.STR[3]) {
										if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
											s_al_親等.Insert(ii,q);
											break;
										}
									}
								}
								ii++;
								if (ii==s_al_親等.Count) {
									s_al_親等.Add(q);
									break;
								}
								// continue skips the shared ii++ below, which would otherwise step
								// the position twice.
								continue;
							}

							else if (q1.INT[0]==0 && q.INT[0]!=0) {   // 主役だけ最後の場合
								s_al_親等.Insert(ii,q);
								break;
							}
							else if (q1.INT[0]!=0 && q.INT[0]==0) {   // 主役だけ最後の場合
								ii++;
								if (ii==s_al_親等.Count) {
									s_al_親等.Add(q);
									break;
								}
								continue;
							}
						}
						ii++;
						if (ii==s_al_親等.Count) {
							s_al_親等.Add(q);
							break;
						}
					}
					else if (濃さ誕生日順RB.Checked) {
						// Blood descending, then birthday text and name ascending.
						if (q1.DM[0]<q.DM[0])  {
							s_al_親等.Insert(ii,q);
							break;
						}
						if (q1.DM[0]==q.DM[0]) {
							if (String.Compare(q1.STR[3],q.STR[3],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
								s_al_親等.Insert(ii,q);
								break;
							}
							if (q1.STR[3]==q.STR[3]) {
								if (String.Compare(q1.STR[0],q.STR[0],false,System.Globalization.CultureInfo.CurrentCulture)>0)  {
									s_al_親等.Insert(ii,q);
									break;
								}
							}
						}
						ii++;
						if (ii==s_al_親等.Count) {
							s_al_親等.Add(q);
							break;
						}
					}
					else {
						// With no sort option selected, entries are appended in al_PERSONAL order.
						ii++;
						if (ii==s_al_親等.Count) {
							s_al_親等.Add(q);
							break;
						}
					}
                    				}
			}
		}
		// DISP_DATA adds rows to the ListView cleared above.
		DISP_DATA();
	}

	
	/// <summary>
	/// Adds one ListView row per s_al_親等 entry, in order: number, name, kinship, blood share,
	/// birthday, age, death day and remarks, using the shared display flags.
	/// </summary>
	private void DISP_DATA()
	{
		int 		i,j;
		decimal 	d1,d2;
		String 		st;
		String 		st2,st3;
		ListViewItem	l;
		Program.L		myL = Program.L.GetInstance();

		// Width of the total count, used to left-pad row numbers with spaces. Example: with 12
		// entries, row 1 becomes " 1".
		st=Convert.ToString(s_al_親等.Count);

		i=0;
		foreach (Program.QUEUE q in s_al_親等) {
			// q.INT[1] looks up the full PERSONAL record.
			Program.PERSONAL p=(Program.PERSONAL)myL.al_PERSONAL[q.INT[1]];
			i++;
			st2=Convert.ToString(i);
			st3 = "";
            			if (st.Length > st2.Length){
				for (j=0;j<st.Length-st2.Length;j++) st3=st3+" ";
			}
			st3=st3+st2;

			l=new ListViewItem(st3);
			st3                 = q.STR[0];
			// Same name form as the combo: suffix in brackets when non-zero, then the reading when
			// shown.
			if (p.p.suffix!=0)  st3=st3+"("+Convert.ToString(p.p.suffix)+")";
			if (myL.b_読み && p.reading!="")  st3=st3+"("+p.reading+")";

			l.SubItems.Add(st3);
			l.SubItems.Add(Convert.ToString(p.kinship));

			// Fraction form: start from denominator 2^kinship, double both parts until the
			// numerator is whole, then halve both while the numerator is even. Example: kinship 3
			// and blood 0.375 give 8 and 3, shown "3/8"; kinship 2 and blood 0.5 give 4 and 2,
			// reduced to "1/2"; a denominator reduced to 1 shows "1". The halving loop needs
			// non-zero blood, which the filter in set_親等照会LV ensures.
			if (myL.血統_b_分数表示) {
				d1=(decimal)Math.Pow(2,p.kinship);
				d2=d1*p.blood;
				while (true) {
					if ((int)d2==d2)  break;
					d1    = d1*2;
					d2    = d2*2;
				}

				while (Math.IEEERemainder((double)d2,2)==0) {
					d2    = d2/2;
					d1    = d1/2;
				}
				if (d1==1)
					l.SubItems.Add("1");
				else
					l.SubItems.Add(Convert.ToString((double)d2)+"/"+Convert.ToString((double)d1));
			}
			else
				l.SubItems.Add(Convert.ToString(p.blood));

			// The era form uses the WAREKI text, otherwise the MOJI text.
			if (myL.b_和暦表示)  l.SubItems.Add(p.birthday.WAREKI);
			             else    l.SubItems.Add(p.birthday.MOJI);

			// Age -1 leaves the cell blank.
			if (p.age!=-1)       l.SubItems.Add(Convert.ToString(p.age)+"歳");
			             else    l.SubItems.Add("");
			             
			if (myL.b_和暦表示)  l.SubItems.Add(p.deathday.WAREKI);
			             else    l.SubItems.Add(p.deathday.MOJI);
			l.SubItems.Add(p.remarks);
			親等照会LV.Items.Add(l);		// add to ListView
		}

		// Width -2 makes the ListView size each column automatically once the rows are in.
		foreach (ColumnHeader Col in 親等照会LV.Columns){
			Col.Width    =  -2;
		}

	}

        /// <summary>
        /// Once typing leaves no item selected, the old results are removed from the list.
        /// </summary>
        private void 個人名CB_TextChanged(object sender, System.EventArgs e)
        {
            if (個人名CB.SelectedIndex==-1) {
                if (親等照会LV.Items.Count>0)  親等照会LV.Items.Clear();
            }
        }

        /// <summary>
        /// Each edit refilters the dropdown list by the typed prefix; the caret is then put back at
        /// the end of the text.
        /// </summary>
        private void 個人名CB_TextUpdate(object sender, System.EventArgs e)
        {
            set_個人名CB();
            個人名CB.SelectionStart   = 個人名CB.Text.Length;
        }

        /// <summary>
        /// Copies the subject and the relatives table to the clipboard as tab-separated lines
        /// ending in CR LF, with the same name, date, age and blood formats as the ListView: a
        /// header and row for the subject, a blank line, then the numbered relatives in s_al_親等
        /// order. Passing true to SetDataObject keeps the data after the program exits.
        /// </summary>
        private void クリップポートB_Click(object sender, System.EventArgs e)
        {
            int                 i;
            decimal             d1,d2;
            string              st,st1;
            Program.QUEUE       q;
            Program.PERSONAL    p;
            Program.L           l = Program.L.GetInstance();

            // Without a chosen subject nothing is copied.
            if (個人名CB.SelectedIndex==-1) return;

            st  = "主人公\t誕生日\t満年齢\t死亡日\t備考\r\n";
            // The subject comes from the combo's selected entry, via its al_PERSONAL index.
            q   = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
            p   = (Program.PERSONAL)l.al_PERSONAL[q.INT[1]];

            st1 = q.STR[0];
            if (p.p.suffix!=0)  st1     = st1+"("+Convert.ToString(p.p.suffix)+")";
            if (l.b_読み && p.reading!="")  st1=st1+"("+p.reading+")";
            st  = st+st1;
            if (l.b_和暦表示) st        = st+"\t"+p.birthday.WAREKI;
            else              st        = st+"\t"+p.birthday.MOJI;
            if (p.age!=-1)    st        = st+"\t"+Convert.ToString(p.age)+"歳";
            else              st        = st+"\t";
            if (l.b_和暦表示) st        = st+"\t"+p.deathday.WAREKI;
            else              st        = st+"\t"+p.deathday.MOJI;
            st  = st+"\t"+p.remarks;
            st  = st+"\r\n";
            st  = st+"\r\n";

            i = 0;
            // Column headers of the relatives table, in ListView order.
            st  = st+"NO\t姓名\t親等\t濃さ\t誕生日\t";
            st  = st+"満年齢\t死亡日\t備考\r\n";
            foreach (Program.QUEUE q1 in s_al_親等) {
                p   = (Program.PERSONAL)l.al_PERSONAL[q1.INT[1]];
                i++;
                st  = st+Convert.ToString(i);
                st1 = q1.STR[0];
                if (p.p.suffix!=0)  st1     = st1+"("+Convert.ToString(p.p.suffix)+")";
                if (l.b_読み && p.reading!="")  st1=st1+"("+p.reading+")";
                st  = st+"\t"+st1;
                st  = st+"\t"+Convert.ToString(p.kinship);
                // Same fraction reduction as in DISP_DATA; here a space precedes the fraction
                // inside the cell.
                if (l.血統_b_分数表示) {
                    d1=(decimal)Math.Pow(2,p.kinship);
                    d2=d1*p.blood;
                    while (true) {
                        if ((int)d2==d2)  break;
                        d1    = d1*2;
                        d2    = d2*2;
                    }

                    while (Math.IEEERemainder((double)d2,2)==0) {
                        d2    = d2/2;
                        d1    = d1/2;
                    }
                    if (d1==1)
                        st    = st+"\t1";
                    else
                        st    = st+"\t "+Convert.ToString((double)d2)+"/"+Convert.ToString(d1);
                }
                else
                    st        = st+"\t"+Convert.ToString(p.blood);
                if (l.b_和暦表示) st        = st+"\t"+p.birthday.WAREKI;
                else              st        = st+"\t"+p.birthday.MOJI;
                if (p.age!=-1)    st        = st+"\t"+Convert.ToString(p.age)+"歳";
                else              st        = st+"\t";
                if (l.b_和暦表示) st        = st+"\t"+p.deathday.WAREKI;
                else              st        = st+"\t"+p.deathday.MOJI;
                st              = st+"\t"+p.remarks;
                st              = st+"\r\n";
            }

            Clipboard.SetDataObject(st,true);

        }

        /// <summary>
        /// Stores the reading flag and rebuilds the name list with readings shown or hidden.
        /// s_first is forced true so set_個人名CB reselects the current person, and is left true only
        /// if it already was, as during Load.
        /// </summary>
        private void 読みCB_CheckedChanged(object sender, System.EventArgs e)
        {
            bool        bol = false;
            Program.L l   = Program.L.GetInstance();

            if (s_first) bol   = true;

            l.b_読み    = 読みCB.Checked;
            s_first     = true;
            set_個人名CB();

            if (!bol) s_first   = false;

            set_親等照会LV();
        }

        /// <summary>
        /// Changes the shared era flag and refreshes every view that shows dates: this list, the
        /// open 個人照会, 行事照会 and 表示条件 forms, and the main drawing.
        /// </summary>
        private void 和暦表示CB_CheckedChanged(object sender, System.EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            l.b_和暦表示        = 和暦表示CB.Checked;

            set_親等照会LV();
            if (myRoots.s_Form_家系図.s_個人照会!=null)   myRoots.s_Form_家系図.s_個人照会.set_個人名CB();
            if (myRoots.s_Form_家系図.s_行事照会!=null)   myRoots.s_Form_家系図.s_行事照会.set_行事LV();
            if (myRoots.s_Form_家系図.s_表示条件!=null)   myRoots.s_Form_家系図.s_表示条件.Invalidate();

            myRoots.s_Form_家系図.Draw();

        }

        /// <summary>
        /// Stores the shared flag and rebuilds the list to switch between fraction and decimal.
        /// </summary>
        private void 分数表示CB_CheckedChanged(object sender, System.EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            l.血統_b_分数表示        = 分数表示CB.Checked;

            set_親等照会LV();
        }

        /// <summary>
        /// Stores the shared flag and rebuilds the list with or without persons whose alive_flag is
        /// 0.
        /// </summary>
        private void 生存者のみCB_CheckedChanged(object sender, System.EventArgs e)
        {
            Program.L l = Program.L.GetInstance();

            l.血統_b_生存者のみ      = 生存者のみCB.Checked;

            set_親等照会LV();
        }

        /// <summary>
        /// Only the newly checked button rebuilds; the one being unchecked also fires, so a switch
        /// of option rebuilds once rather than twice.
        /// </summary>
        private void 親等誕生日順RB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (親等誕生日順RB.Checked)  set_親等照会LV();
        }

        private void 親等誕生日逆順RB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (親等誕生日逆順RB.Checked)  set_親等照会LV();
        }

        private void 誕生日順RB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (誕生日順RB.Checked)  set_親等照会LV();
        }

        private void 誕生日逆順RB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (誕生日逆順RB.Checked)  set_親等照会LV();
        }

        private void 濃さ親等順RB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (濃さ親等順RB.Checked)  set_親等照会LV();
        }

        private void 濃さ誕生日順RB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (濃さ誕生日順RB.Checked)  set_親等照会LV();
        }

        /// <summary>
        /// Draws one page of the lineage table. On page 0 it lays out every page in advance as
        /// Program.PRINT commands in s_al_print, with data_kind 1 text, 2 solid line, 3 rectangle
        /// and 4 dotted line; each call then draws the commands of page s_i_page. The first page
        /// carries the subject block, and relatives are split across pages by what fits above the
        /// bottom margin. If a table cannot fit the paper width a message is shown and nothing is
        /// drawn.
        /// </summary>
        private void DrawPrint(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            int             i,j,l;
            int             k = 0;
            decimal         d1,d2;
            string          st;
            Size            size,size_midasi,size1;
            Size            size1_midasi;
            ArrayList       al = new ArrayList();
            ArrayList       al_kaigyo = new ArrayList();
            ArrayList       al_keraku = new ArrayList();
            Pen             pen,pen1,pen2;
            Program.PRINT               print;
            Program.PRINT_DETAIL        pd,pd1;
            Program.QUEUE               q;
            Program.PERSONAL            p;
            Program.L                   l_data = Program.L.GetInstance();
            Program.QUEUE               q1;
            Graphics                    myG;
            RectangleF                  rectf;
            Program.PRINT               print1;
            Program.PRINT               print2;
            SolidBrush                  sb;

            try {
                // With no subject or no relatives nothing is drawn and s_i_page_max stays 0, which
                // ends the job in 血統表Doc_PrintPage.
                if (個人名CB.SelectedIndex==-1)  return;
                if (s_al_親等.Count==0) return;
                // al_keraku holds the rows still to place; rows that do not fit move to al_kaigyo
                // for the next page.
                foreach (object o in s_al_親等) {
                    q1 = (Program.QUEUE)o;
                    al_keraku.Add(q1);
                }

                pen1                      = new System.Drawing.Pen(System.Drawing.Color.Black);
                pen2                      = new System.Drawing.Pen(System.Drawing.Color.Black);
                pen2.DashStyle            = System.Drawing.Drawing2D.DashStyle.Dash;

                // Builds a year-month-day string from fixed character positions, so it expects the
                // current culture's date text to start with a four-digit year, then two-digit
                // month and day at those positions.
                st                        = Convert.ToString(DateTime.Today);
                s_head_date               = st.Substring(0,4)+"-"+st.Substring(5,2)+"-"+st.Substring(8,2);


                myG = e.Graphics;

                if (s_i_page==0) {
                    s_al_print.Clear();

                    // Margins are divided by 2.54, undoing the scaling applied in the page-setup
                    // handler.
                    s_left_margin        = (int)(e.PageSettings.Margins.Left/2.54);
                    s_top_margin         = (int)(e.PageSettings.Margins.Top/2.54);
                    s_right_margin       = (int)(e.PageSettings.Margins.Right/2.54);
                    s_bottom_margin      = (int)(e.PageSettings.Margins.Bottom/2.54);
                    s_md                 = e.PageBounds;
                    // Kind 0 is PaperKind.Custom; with a captured custom size the layout area
                    // grows to the visible clip bounds.
                    if ((int)l_data.血統_papersize.Kind==0 && s_custom_width!=0) {
                        rectf            = e.Graphics.VisibleClipBounds;
                        if (s_md.Width < (int)rectf.Width)    s_md.Width   = (int)rectf.Width;
                        if (s_md.Height < (int)rectf.Height) s_md.Height  = (int)rectf.Height;
                    }

            			// Row heights are the measured height of a sample string in each of the
            			// four fonts, plus 3.
            			st          = "血統";
                    size_midasi = Program.文字列大きさ(myG,st,l_data.血統_f_head_head);
                    size        = Program.文字列大きさ(myG,st,l_data.血統_f_head_detail);
                    size1_midasi= Program.文字列大きさ(myG,st,l_data.血統_f_detail_head);
                    size1       = Program.文字列大きさ(myG,st,l_data.血統_f_detail_detail);
                    s_head_midasi    = size_midasi.Height+3;
                    s_head_hight     = size.Height+3;
                    s_line_midasi    = size1_midasi.Height+3;
                    s_line_hight     = size1.Height+3;

                    s_detail_Y  = s_top_margin;

                    // print1 is the page being built; its rect is the frame, whose height is set
                    // when the page is closed.
                    print1           = new Program.PRINT();
                    s_al_print.Add(print1);

                    size             = Program.文字列大きさ(myG,s_head_date,l_data.血統_f_head_head);
                    s_detail_Y  += size.Height+2;
                    // The frame starts below the date line, inset by half the frame pen width, and
                    // spans the page width minus both margins and one pen width.
                    print1.rect         = new Rectangle(s_left_margin+s_sotowaku/2, s_detail_Y+s_sotowaku/2, s_md.Width-(s_left_margin+s_right_margin+s_sotowaku), 0);
                    s_detail_Y  += s_sotowaku;

                    q                = (Program.QUEUE)s_al_個人名[個人名CB.SelectedIndex];
                    p                = (Program.PERSONAL)l_data.al_PERSONAL[q.INT[1]];

                    print            = new Program.PRINT();
                    print1.al_line.Add(print);
                    print.st         = p.p.name;
                    if (p.p.suffix!=0)  print.st        = print.st+"("+Convert.ToString(p.p.suffix)+")";
                    print.data_kind  = 1;   // data
                    // The subject's name is drawn at 1.3 times the subject-detail font size, left
                    // of the subject table; s_detail_X then starts after it.
                    print.font       = new Font(l_data.血統_f_head_detail.Name  ,(float)(l_data.血統_f_head_detail.Size*1.3)  ,l_data.血統_f_head_detail.Style);
                    print.color      = l_data.血統_c_head_detail;
                    print.p_pos      = new Point(s_left_margin+s_sotowaku+2,s_detail_Y+4);
                    size             = Program.文字列大きさ(myG,print.st,print.font);
                    s_detail_X  = s_left_margin+s_sotowaku+2+size.Width+2;


                    al.Clear(); 
                    // Subject heading row: where a value exists the label is the spaced variant,
                    // otherwise the plain one.
                    pd              = new Program.PRINT_DETAIL();             // 血統始祖／読み／性別／生日／年齢／命日／備考
                    al.Add(pd);
                    pd.font         = l_data.血統_f_head_head;
                    if (p.reading=="")  pd.st[0]   = "読み";
                    else                pd.st[0]   = "読\u3000\u3000\u3000\u3000み";
                    pd.st[1]        = "性別";
                    if (p.birthday.MOJI=="")  pd.st[2]   = "誕生日";
                    else                      pd.st[2]   = "誕\u3000生\u3000日";
                    pd.st[3]        = "満年齢";
                    if (p.deathday.MOJI=="")  pd.st[4]   = "死亡日";
                    else                      pd.st[4]   = "死\u3000亡\u3000日";
                    pd.st[5]        = "備考";
                    for (i=0;i<=5;i++)  pd.centering[i]  = 1;

                            // Subject value row, in the same six columns as the heading.
                            pd              = new Program.PRINT_DETAIL();							// 名前／読み／性別／親等／濃さ／生日／年齢／命日／備考
                    al.Add(pd);
                    pd.font         = l_data.血統_f_head_detail;

                    pd.st[0]        = p.reading;
                    pd.st[1]        = p.sex;
                    pd.centering[1] = 1;
                    if (p.age==-1)  pd.st[3]   = "";
                    else            pd.st[3]   = Convert.ToString(p.age)+"歳";

                    if (l_data.b_和暦表示) {
                        if (p.birthday.MOJI=="")  pd.st[2]   = "";
                        else                      pd.st[2]   = p.birthday.WAREKI;
                        if (p.deathday.MOJI=="")  pd.st[4]   = "";
                        else                      pd.st[4]   = p.deathday.WAREKI;
                    }
                    else {
                        if (p.birthday.MOJI=="")  pd.st[2]   = "";
                        else                      pd.st[2]   = p.birthday.MOJI;
                        if (p.deathday.MOJI=="")  pd.st[4]   = "";
                        else                      pd.st[4]   = p.deathday.MOJI;
                    }
                    pd.st[5]  = p.remarks;

                    // Width left for the six columns to the right of the name.
                    i         = s_md.Width-(s_detail_X+s_tate*6+s_sotowaku);

                    // Set_明細行 fills lenmax with column widths and may shorten remarks; a non-zero
                    // result means the row could not fit.
                    j=Set_明細行(myG,al,i,6);
                    if (j!=0) {
                        MessageBox.Show("明細行が1行に収まりません。フォントサイズを小さくして下さい。","エラー");
                        return;
                    }

                    // Lines under the subject heading, from the table start to the frame's right
                    // edge.
                    for(i=0;i<s_meisai;i++) {
                        print          = new Program.PRINT();
                        print.data_kind      = 2;   // 実線
                        print.p_pos          = new Point(s_detail_X,s_detail_Y+s_head_midasi+i);
                        print.p_pos2         = new Point(print1.rect.X+print1.rect.Width,print.p_pos.Y);
                        print.width          = 1;
                        print1.al_line.Add(print);
                    }
                    // Lines across the whole frame below the subject value row.
                    for(i=0;i<s_nakawaku;i++) {
                        print          = new Program.PRINT();
                        print.data_kind      = 2;   // 実線
                        print.p_pos          = new Point(print1.rect.X,s_detail_Y+s_head_midasi+s_meisai+s_head_hight+i);
                        print.p_pos2         = new Point(print1.rect.X+print1.rect.Width,print.p_pos.Y);
                        print.width          = 1;
                        print1.al_line.Add(print);
                    }

                    pd              = (Program.PRINT_DETAIL)al[0];							// 見出行
                    pd1             = (Program.PRINT_DETAIL)al[1];
                    // Per column: vertical separator lines, then the heading text and the value
                    // text, each boxed to the column width; the last column reaches the frame's
                    // right edge.
                    for (i=0;i<=5;i++) {
                        for (j=0;j<s_tate;j++) {
                            print          = new Program.PRINT();
                            print.data_kind      = 2;   // 実線
                            print.p_pos          = new Point(s_detail_X+j,s_detail_Y-1);
                            print.p_pos2         = new Point(print.p_pos.X,s_detail_Y+s_head_midasi+s_meisai+s_head_hight);
                            print.width          = 1;
                            print1.al_line.Add(print);
                        }
                        s_detail_X  += s_tate+2;
    
                        print              = new Program.PRINT();
                        print.st           = pd.st[i];
                        print.centering    = pd.centering[i];
                        print.data_kind    = 1;   // 文字列
                        print.font         = pd.font;
                        print.color        = l_data.血統_c_head_head;
                        print.p_pos        = new Point(s_detail_X,s_detail_Y+2);
                        if (i==5)   print.p_pos2        = new Point(print1.rect.X+print1.rect.Width-2,print.p_pos.Y);
                        else        print.p_pos2        = new Point(print.p_pos.X+pd.lenmax[i]+2,print.p_pos.Y);
                        print1.al_line.Add(print);

                        print              = new Program.PRINT();
                        print.st           = pd1.st[i];
                        print.centering    = pd1.centering[i];
                        print.data_kind    = 1;   // 文字列
                        print.font         = pd1.font;
                        print.color        = l_data.血統_c_head_detail;
                        print.p_pos        = new Point(s_detail_X,s_detail_Y+s_head_midasi+s_nakawaku+2);
                        print.p_pos2       = new Point(print.p_pos.X+pd.lenmax[i]+2,print.p_pos.Y);
                        print1.al_line.Add(print);
                        
                        s_detail_X  += pd.lenmax[i]+2;
                    }
                    // Moves below the subject block.
                    s_detail_Y  += s_head_midasi+s_meisai+s_head_hight+s_nakawaku;

                    al_kaigyo.Clear();
                    while (true) {
                        // Height of a table holding every remaining row: heading, its lines, the
                        // rows and one line gap between rows. Example: heading 15, one line, three
                        // rows of 15 gives 15 + 1 + 45 + 2 = 63. While that overflows the bottom
                        // margin, the last row moves to the front of al_kaigyo, so the overflow
                        // keeps its order on the next page.
                        i           = s_line_midasi+s_meisai+s_line_hight*al_keraku.Count+s_meisai*(al_keraku.Count-1);
                        if (s_detail_Y+i>s_md.Height-s_bottom_margin) {
                            j                    = al_keraku.Count-1;
                            q1                   = new Program.QUEUE();
                            q1                   = (Program.QUEUE)al_keraku[j];
                            al_kaigyo.Insert(0,q1);
                            al_keraku.RemoveAt(j);
                            if (al_keraku.Count>0) continue;
                            System.Diagnostics.Debug.Assert(false);
                        }

                        // The relatives table starts at the frame's left edge.
                        s_detail_X  = s_left_margin+s_sotowaku;
                        al.Clear();							// 見出行
                        // Heading row of ten columns, followed below by one PRINT_DETAIL per row.
                        pd               = new Program.PRINT_DETAIL();             // 血統始祖／読み／性別／生日／年齢／命日／備考
                        al.Add(pd);
                        pd.font          = l_data.血統_f_detail_head;
                        pd.st[0]         = "No";
                        pd.st[1]         = "姓\u3000\u3000名";
                        pd.st[2]         = "読\u3000\u3000\u3000\u3000み";
                        pd.st[3]         = "性別";
                        pd.st[4]         = "親等";
                        pd.st[5]         = "濃さ";
                        pd.st[6]         = "誕\u3000生\u3000日";
                        pd.st[7]         = "満年齢";
                        pd.st[8]         = "死\u3000亡\u3000日";
                        pd.st[9]         = "備考";
                        for (i=0;i<=9;i++)  pd.centering[i]  = 1;
                        
                        foreach (object o in al_keraku) {
                            q                = (Program.QUEUE)o;
                                    pd              = new Program.PRINT_DETAIL();							// 名前／読み／性別／親等／濃さ／生日／年齢／命日／備考
                            al.Add(pd);
                            pd.font         = l_data.血統_f_detail_detail;

                            // k is declared outside the page loop, so row numbers continue across
                            // pages; centering 2 right-aligns them.
                            k++;
                            pd.st[0]        = Convert.ToString(k);
                            pd.centering[0] = 2;
                            p               = (Program.PERSONAL)l_data.al_PERSONAL[q.INT[1]];
                            pd.st[1]        = p.p.name;
                            if (p.p.suffix!=0)  pd.st[1]       = pd.st[1]+"("+Convert.ToString(p.p.suffix)+")";
                            pd.st[2]        = p.reading;
                            pd.st[3]        = p.sex;
                            pd.centering[3] = 1;
                            pd.st[4]        = Convert.ToString(p.kinship);
                            pd.centering[4] = 1;

                            // Same fraction reduction as in DISP_DATA.
                            if (l_data.血統_b_分数表示) {
                                d1    = (decimal)Math.Pow(2,p.kinship);
                                d2    = d1*p.blood;
                                while (true) {
                                    if ((int)d2==d2)  break;
                                    d1    = d1*2;
                                    d2    = d2*2;
                                }

                                while (Math.IEEERemainder((double)d2,2)==0) {
                                    d2    = d2/2;
                                    d1    = d1/2;
                                }
                                if (d1==1)
                                    pd.st[5]    = "1";
                                else
                                    pd.st[5]    = Convert.ToString((double)d2)+"/"+Convert.ToString((double)d1);
                            }
                            else
                                pd.st[5]        = Convert.ToString(p.blood);
                            pd.centering[5] = 1;

                            if (p.age==-1)  pd.st[7]   = "";
                            else            pd.st[7]   = Convert.ToString(p.age)+"歳";
                            // The era form uses the WAREKI text, otherwise the MOJI text; an empty
                            // source leaves the cell blank.
                            if (l_data.b_和暦表示) {
                                if (p.birthday.WAREKI=="")  pd.st[6]   = "";
                                else                        pd.st[6]   = p.birthday.WAREKI;
                                if (p.deathday.WAREKI=="")  pd.st[8]   = "";
                                else                        pd.st[8]   = p.deathday.WAREKI;
                            }
                            else {
                                if (p.birthday.MOJI=="")  pd.st[6]   = "";
                                else                      pd.st[6]   = p.birthday.MOJI;
                                if (p.deathday.MOJI=="")  pd.st[8]   = "";
                                else                      pd.st[8]   = p.deathday.MOJI;
                            }
                            pd.st[9]      = p.remarks;
                        }

                        // Width left for the ten columns across the page.
                        i         = s_md.Width-(s_detail_X+s_tate*9+s_sotowaku);

                        // A non-zero result means even shortened remarks cannot fit, and the page
                        // is abandoned.
                        j=Set_明細行(myG,al,i,10);
                        if (j!=0) {
                            MessageBox.Show("明細行が1行に収まりません。フォントサイズを小さくして下さい。","エラー");
                            return;
                        }

                        for(i=0;i<s_meisai;i++) {
                            print          = new Program.PRINT();
                            print.data_kind      = 2;   // 実線
                            print.p_pos          = new Point(s_detail_X,s_detail_Y+s_line_midasi+i);
                            print.p_pos2         = new Point(print1.rect.X+print1.rect.Width,print.p_pos.Y);
                            print.width          = 1;
                            print1.al_line.Add(print);
                        }
                        // Dotted lines between data rows: n rows have n - 1 gaps, which is
                        // al.Count - 2 because al also holds the heading.
                        for (i=0;i<al.Count-2;i++) {
                            for(j=0;j<s_meisai;j++) {
                                print          = new Program.PRINT();
                                print.data_kind      = 4;   // 点線
                                print.p_pos          = new Point(print1.rect.X,s_detail_Y+s_line_midasi+s_meisai+s_line_hight*(i+1)+s_meisai*(i)+j);
                                print.p_pos2         = new Point(print1.rect.X+print1.rect.Width,print.p_pos.Y);
                                print.width          = 1;
                                print1.al_line.Add(print);
                            }
                        }

                        // Columns are drawn left to right, each filled top to bottom: the heading
                        // and then every row, with tops advanced by the heading or row height plus
                        // the line gap.
                        pd              = (Program.PRINT_DETAIL)al[0];							// 見出行
                        for (i=0;i<=9;i++) {
                            s_detail_X  += 2;
                            l            = s_detail_Y;
                            for (j=0;j<al.Count;j++) {
                                pd1              = (Program.PRINT_DETAIL)al[j];
                                print            = new Program.PRINT();
                                print.st         = pd1.st[i];
                                print.data_kind  = 1;   // 文字列
                                print.centering  = pd1.centering[i];
                                print.font       = pd1.font;
                                if (j==0)   print.color      = l_data.血統_c_detail_head;
                                else        print.color      = l_data.血統_c_detail_detail;
                                print.p_pos      = new Point(s_detail_X,l+2);
                                if (i==9)   print.p_pos2     = new Point(print1.rect.X+print1.rect.Width-2,print.p_pos.Y);
                                else        print.p_pos2     = new Point(s_detail_X+pd.lenmax[i]+2,print.p_pos.Y);
                                print1.al_line.Add(print);
                                if (j==0)   l  += s_line_midasi+s_meisai;
                                else        l  += s_line_hight+s_meisai;
                            }
                            // Separators follow every column but the last, whose text runs to the
                            // frame edge.
                            if (i!=9) {
                                s_detail_X  += pd.lenmax[i]+2;
                                for(j=0;j<s_tate;j++) {
                                    print          = new Program.PRINT();
                                    print.data_kind      = 2;   // 実線
                                    print.p_pos          = new Point(s_detail_X+j,s_detail_Y-1);
                                    print.p_pos2         = new Point(print.p_pos.X,s_detail_Y+s_line_midasi+s_meisai+s_line_hight*(al.Count-1)+s_meisai*(al.Count-2));
                                    print.width          = s_tate;
                                    print1.al_line.Add(print);
                                }
                                s_detail_X  += s_tate;
                            }
                        }

                        // Advances past the table and the gap after it.
                        s_detail_Y  += s_line_midasi+s_meisai+s_line_hight*(al.Count-1)+s_meisai*(al.Count-2)+s_nakawaku;

                        // Rows are left over: close this page's frame as a rectangle command, open
                        // a new page whose frame starts below the date line, and continue with the
                        // leftover rows.
                        if (al_kaigyo.Count>0) {
                            print1.rect.Height  = s_detail_Y-print1.rect.Y-1;
                            print1.rect.X       = print1.rect.X+1;
                            print               = new Program.PRINT();
                            print.rect          = print1.rect;
                            print.data_kind     = 3;   // 長方形
                            print.width         = s_sotowaku;
                            print1.al_line.Add(print);

                            s_detail_Y          = s_top_margin;

                            print1              = new Program.PRINT();
                            s_al_print.Add(print1);

                            size                = Program.文字列大きさ(myG,s_head_date,l_data.血統_f_head_head);
                            s_detail_Y         += size.Height+2;
                            print1.rect         = new Rectangle(s_left_margin+s_sotowaku/2, s_detail_Y+s_sotowaku/2, s_md.Width-(s_left_margin+s_right_margin+s_sotowaku), 0);
                            s_detail_Y         += s_sotowaku;

                            al_keraku.Clear();
                            foreach (object o in al_kaigyo) {
                                q                = (Program.QUEUE)o;
                                al_keraku.Add(q);
                            }
                            al_kaigyo.Clear();
                        }
                        else {
                            break;
                        }

                    }

                    // Closes the last page's frame.
                    print1.rect.Height  = s_detail_Y-print1.rect.Y-1;
                    print1.rect.X       = print1.rect.X+1;
                    print               = new Program.PRINT();
                    print.rect          = print1.rect;
                    print.data_kind     = 3;   // 長方形
                    print.width         = s_sotowaku;
                    print1.al_line.Add(print);

                    // Page count used by 血統表Doc_PrintPage to decide when the job ends.
                    s_i_page_max      = s_al_print.Count;

            		// Each page gets the date at the right margin; with several pages it also
            		// shows "( page / total )".
            		j  = 1;
                    foreach (object o in s_al_print) {
                        print2       = (Program.PRINT)o;

                        print        = new Program.PRINT();
                        print.st     = s_head_date;
                        print.data_kind    = 1;   // 文字列
                        print.font   = l_data.血統_f_head_head;
                        print.color  = l_data.血統_c_head_head;

                        if (s_i_page_max>1) {
                            print.st = print.st+"\u3000( "+Convert.ToString(j)+" / "+Convert.ToString(s_i_page_max)+" )";
                        }
                        size         = Program.文字列大きさ(myG,print.st,l_data.血統_f_head_head);
                        print.p_pos  = new Point(s_md.Width-s_right_margin-size.Width,s_top_margin);
                        print2.al_line.Add(print);
                        j ++;
                    }


                }

                // Replays the stored commands of the current page; text commands are changed in
                // place, shortened and shifted, as they are drawn.
                print           = (Program.PRINT)s_al_print[s_i_page];
                j=0;
                foreach (object o in print.al_line) {
                    print2 = (Program.PRINT)o;

                    switch (print2.data_kind) {
                        case 1:     // 文字列
                            // Text wider than its box loses characters from the end until it fits
                            // or is empty.
                            if (print2.p_pos2.X-print2.p_pos.X>0) {
                                while (true) {
                                    size     = Program.文字列大きさ(myG,print2.st,print2.font);      // SIZE
                                    if (print2.p_pos2.X-print2.p_pos.X<size.Width) {
                                        if (print2.st.Length>0) {
                                            print2.st   = print2.st.Substring(0,print2.st.Length-1);
                                            continue;
                                        }
                                    }
                                    break;
                                }
                            }
                            sb = new SolidBrush(print2.color);
                    	    // Centering 1 centres the text in its box. The 備考 heading gets
                    	    // full-width spaces inserted before its last character until it is at
                    	    // least half the box wide, is drawn centred, and the break skips the
                    	    // plain draw below.
                    	    if (print2.centering==1) {
                    		    if (print2.st=="備考") {    // 備考欄
                    			    st=print2.st;
                    			    while(true) {
                        				    size   = Program.文字列大きさ(myG,st,print2.font);      // SIZE
                    				    if ((print2.p_pos2.X-print2.p_pos.X)/2<size.Width) break;
                    				    st  = st.Substring(0,st.Length-1)+"\u3000"+st.Substring(st.Length-1);
                    			    }
                                    size   = Program.文字列大きさ(myG,st,print2.font);      // SIZE
                    			    if ((print2.p_pos2.X-print2.p_pos.X)/2-size.Width/2>0)   print2.p_pos.X  += (print2.p_pos2.X-print2.p_pos.X)/2-size.Width/2;
                                    myG.DrawString(st, print2.font,sb, print2.p_pos);
                                    break;
                    		    }
                    		    else {
                    			    size   = Program.文字列大きさ(myG,print2.st,print2.font);   // SIZE
                    			    if ((print2.p_pos2.X-print2.p_pos.X)/2-size.Width/2>0)   print2.p_pos.X  += (print2.p_pos2.X-print2.p_pos.X)/2-size.Width/2;
                    		    }
                    	    }
                    	    // Centering 2 right-aligns, leaving one pixel at the right edge.
                    	    if (print2.centering==2) {
                    		    size   = Program.文字列大きさ(myG,print2.st,print2.font);   // SIZE
                    		    if (print2.p_pos2.X-1-size.Width-print2.p_pos.X>0)   print2.p_pos.X  += print2.p_pos2.X-1-size.Width-print2.p_pos.X;
                    	    }
                            myG.DrawString(print2.st, print2.font, sb, print2.p_pos);
                            break;
                        case 2:     // 線
                            // Solid lines share one black pen; dotted lines use the dashed pen.
                            myG.DrawLine(pen1, print2.p_pos, print2.p_pos2);
                            break;
                        case 3:     // 長方形
                            // The frame rectangle uses its own pen width from print2.width.
                            pen       = new Pen(Color.Black);
                            pen.Width = (float)print2.width;
                            myG.DrawRectangle(pen, print2.rect);
                            break;
                        case 4:     // 点線
                            myG.DrawLine(pen2, print2.p_pos, print2.p_pos2);
                            break;
                    }
                    j++;
                }

            }
            catch (Exception ex) {
                DialogResult result = MessageBox.Show("例外が発生しました。例外の発生源："+ex.StackTrace+"\n例外の内容："+ex.Message,"エラー", MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Sizes the columns of a table for width imax: for each of the first ctr columns, lenmax
        /// becomes the widest text in that column across all rows. The total is those widths plus
        /// s_tate and 4 pixels per column. If too wide and the last column is 備考, one character is
        /// cut from a widest remark and everything is measured again. Returns 0 when it fits, 1
        /// when it cannot.
        /// </summary>
        private int Set_明細行(Graphics myG, ArrayList al, int imax , int ctr)
        {
            int                 i,j,k;
            bool                b_cut;
            string              st;
            Program.PRINT_DETAIL        pd,pd1;
            Size                size;
            Program.PRINT_DETAIL        pd2;

            try {
                while (true) {
                    for(i=0;i<al.Count;i++) {
                        pd   = (Program.PRINT_DETAIL)al[i];
                        for(j=0;j<ctr;j++) {
                            st              = pd.st[j];
                            size            = Program.文字列大きさ(myG,st,pd.font);      // SIZE
                            pd.len[j]    = pd.lenmax[j]   = size.Width;
                            // Each row raises earlier rows' lenmax and is raised by them, so after
                            // the pass every row holds the column maximum; only al[0] is read
                            // below.
                            for(k=0;k<i;k++) {
                                pd1              = (Program.PRINT_DETAIL)al[k];
                                if (pd1.lenmax[j]<pd.lenmax[j])  pd1.lenmax[j] = pd.lenmax[j];
                                if (pd1.lenmax[j]>pd.lenmax[j])  pd.lenmax[j] = pd1.lenmax[j];
                            }
                        }
                    }

                    i         = 0;
                    pd        = (Program.PRINT_DETAIL)al[0];
                    for(j=0;j<ctr;j++) i +=  pd.lenmax[j];
                    i         += s_tate*ctr;
                    i         += 4*ctr;

                    if (i<=imax)  break;

                    // Only a 備考 column may be shortened; any other overflow fails.
                    if (pd.st[ctr-1]!="備考")   return 1;

                    b_cut = false;
                    foreach (object o in al) {
                        pd2 = (Program.PRINT_DETAIL)o;
                        // Length over 2 spares the two-character heading; len equal to lenmax
                        // picks a row whose remark is the widest. Example: remarks 80 and 120
                        // pixels wide: the 120 one loses a character each round until another
                        // becomes widest or the table fits.
                        if (pd2.st[ctr-1].Length>2) {
                            if (pd2.len[ctr-1]==pd2.lenmax[ctr-1]) {
                                pd2.st[ctr-1]    = pd2.st[ctr-1].Substring(0,pd2.st[ctr-1].Length-1);
                                b_cut = true;
                                break;
                            }
                        }
                    }
                    // No remark left to shorten, so the table cannot fit.
                    if (!b_cut)  return 1;
                }
                return 0;
            }
            catch (Exception ex) {
                DialogResult result = MessageBox.Show("例外が発生しました。例外の発生源："+ex.StackTrace+"\n例外の内容："+ex.Message,"エラー", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                // Exceptions are reported and count as not fitting.
                return 1;
            }
        }

        /// <summary>
        /// Makes the clicked relative the new subject by selecting them in 個人名CB, which reruns the
        /// calculation. If the current name filter hides them, the filter is cleared and the full
        /// list searched again.
        /// </summary>
        private void 親等照会LV_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (親等照会LV.SelectedIndices.Count!=1) return;

            int ii;
            int s=親等照会LV.SelectedIndices[0];
            // Row index s matches the s_al_親等 entry because DISP_DATA adds rows in that order.
            Program.QUEUE q=(Program.QUEUE)s_al_親等[s];
            
            ii=0;
            foreach (object o in s_al_個人名) {
                Program.QUEUE q1=(Program.QUEUE)o;
                
                // Matching is by al_PERSONAL index, so persons with equal names are told apart.
                if (q1.INT[1]==q.INT[1])    {
                    個人名CB.SelectedIndex=ii;
                    return;
                }
                ii++;
            }

            // Clearing the text and rebuilding with s_first false lists everyone and selects
            // nobody until the loop below picks the relative.
            個人名CB.Text="";

            set_個人名CB();
            ii=0;
            foreach (object o in s_al_個人名) {
                Program.QUEUE q1=(Program.QUEUE)o;
                
                if (q1.INT[1]==q.INT[1])    {
                    個人名CB.SelectedIndex=ii;
                    return;
                }
                ii++;
            }

        }

        /// <summary>
        /// Right click picks the subject heading's print colour, any other click its font; both are
        /// stored in Program.L and shown on the label.
        /// </summary>
        private void 主人公見出しL_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Program.L     l = Program.L.GetInstance();

            if (e.Button == MouseButtons.Right) {
                using (ColorDialog d = new ColorDialog())
                {
                    d.Color     = l.血統_c_head_head;
                    if (d.ShowDialog() == DialogResult.OK)    {
                        主人公見出しL.ForeColor                   = l.血統_c_head_head   = d.Color;
                        主人公見出しL.BackColor                   = Program.Reverse_Color(主人公見出しL.ForeColor, SystemColors.Control);
                    }
                }
            }
            else {
                using (FontDialog myFontDialog = new FontDialog()) {
                    myFontDialog.Font  = l.血統_f_head_head;
                    if (myFontDialog.ShowDialog()==DialogResult.OK) {
                        主人公見出しL.Font       = l.血統_f_head_head      = myFontDialog.Font;
                    }
                }
            }

        }

        /// <summary>
        /// Same as the subject heading label, for the subject detail font and colour.
        /// </summary>
        private void 主人公明細L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Program.L     l = Program.L.GetInstance();

            if (e.Button == MouseButtons.Right) {
                using (ColorDialog d = new ColorDialog()) {
                    d.Color     = l.血統_c_head_detail;
                    if (d.ShowDialog() == DialogResult.OK)    {
                        主人公明細L.ForeColor                   = l.血統_c_head_detail   = d.Color;
                        主人公明細L.BackColor                   = Program.Reverse_Color(主人公明細L.ForeColor, SystemColors.Control);
                    }
                }
            }
            else {
                using (FontDialog myFontDialog = new FontDialog()) {
                    myFontDialog.Font  = l.血統_f_head_detail;
                    if (myFontDialog.ShowDialog()==DialogResult.OK) {
                        主人公明細L.Font       = l.血統_f_head_detail      = myFontDialog.Font;
                    }
                }
            }

        }

        /// <summary>
        /// Same as the subject heading label, for the relatives heading font and colour.
        /// </summary>
        private void 血縁者見出しL_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Program.L     l = Program.L.GetInstance();

            if (e.Button == MouseButtons.Right) {
                using (ColorDialog d = new ColorDialog()) {
                    d.Color     = l.血統_c_detail_head;
                    if (d.ShowDialog() == DialogResult.OK)    {
                        血縁者見出しL.ForeColor                   = l.血統_c_detail_head   = d.Color;
                        血縁者見出しL.BackColor                   = Program.Reverse_Color(血縁者見出しL.ForeColor, SystemColors.Control);
                    }
                }
            }
            else {
                using (FontDialog myFontDialog = new FontDialog()) {
                    myFontDialog.Font  = l.血統_f_detail_head;
                    if (myFontDialog.ShowDialog()==DialogResult.OK) {
                        血縁者見出しL.Font       = l.血統_f_detail_head      = myFontDialog.Font;
                    }
                }
            }

        }

        /// <summary>
        /// Same as the subject heading label, for the relatives detail font and colour.
        /// </summary>
        private void 血縁者明細L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Program.L     l = Program.L.GetInstance();

            if (e.Button == MouseButtons.Right) {
                using (ColorDialog d = new ColorDialog()) {
                    d.Color     = l.血統_c_detail_detail;
                    if (d.ShowDialog() == DialogResult.OK)    {
                        血縁者明細L.ForeColor               = l.血統_c_detail_detail   = d.Color;
                        血縁者明細L.BackColor               = Program.Reverse_Color(血縁者明細L.ForeColor, SystemColors.Control);
                    }
                }
            }
            else {
                using (FontDialog myFontDialog = new FontDialog()) {
                    myFontDialog.Font  = l.血統_f_detail_detail;
                    if (myFontDialog.ShowDialog()==DialogResult.OK) {
                        血縁者明細L.Font       = l.血統_f_detail_detail      = myFontDialog.Font;
                    }
                }
            }

        }
	}
}
