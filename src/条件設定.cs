/*
 * A settings form that copies values from the Program.L singleton into its controls and keeps a
 * static reference to itself. On Load it records its minimum size, then calls 表示条件設定 to fill the
 * printer, paper, person, frame, line and font controls, and then fills the fixed-info,
 * attached-info, age and spacing fields. The field s_first is true during the first fill, so
 * set_個人名CB preselects the current person only then. Paint refreshes the image size fields from
 * the selected header each time it runs. The list helpers rebuild combo boxes from lists held in
 * l, filtering persons by a typed prefix and fonts by a typed substring.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Drawing.Printing;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace 家系
{
	public partial class 条件設定 : System.Windows.Forms.Form
	{

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// InitializeComponent creates the controls, so it must run before Load or any helper
		/// touches them.
		/// </summary>
		public 条件設定()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Set to this instance in Load, so other code can reach the open form through the class.
		/// </summary>
		public static 条件設定 s_Form_表示条件;

		/// <summary>
		/// Load captures the form's initial size here, and Resize keeps the form from shrinking
		/// below it.
		/// </summary>
		public int sc_Width_Min, sc_Height_Min;
		/// <summary>
		/// Load sets this to the distance from the top of テキストTB to the bottom of the 固定情報TB tab
		/// page.
		/// </summary>
		public int sc_テキストTB_Height;
		/// <summary>
		/// Holds the combo text as it was when set_個人名CB last ran.
		/// </summary>
		public string s_個人名 = "";
		private System.Windows.Forms.ComboBox 個人名CB;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Button 保存B;
		private System.Windows.Forms.CheckBox 父系優先CB;
		private System.Windows.Forms.CheckBox 生存者二重枠CB;
		private System.Windows.Forms.Label 生存者背景塗潰しL;
		private System.Windows.Forms.CheckBox 生存者背景塗潰しCB;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox 枠指定GB;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton 四角RB;
		private System.Windows.Forms.RadioButton 丸RB;
		private System.Windows.Forms.CheckBox 主人公枠表示CB;
		private System.Windows.Forms.Label 結合線種L;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label 女性線種L;
		private System.Windows.Forms.Label 男性線種L;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label 主人公線種L;
		private System.Windows.Forms.ListBox 女性線種LB;
		private System.Windows.Forms.ListBox 男性線種LB;
		private System.Windows.Forms.ListBox 主人公線種LB;
		private System.Windows.Forms.TextBox 親子結合高さTB;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox 氏名間隔TB;
		private System.Windows.Forms.TextBox 婚姻幅TB;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox 女性枠表示CB;
		private System.Windows.Forms.CheckBox 男性枠表示CB;
		private System.Windows.Forms.TextBox 氏名幅TB;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox 氏名高さTB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripMenuItem 行追加ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 行削除ToolStripMenuItem;
		private System.Windows.Forms.TextBox 回転文字TB;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox 再読み込みCB;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button 切替;
		internal System.Windows.Forms.Button 新規保存B;
		private System.Windows.Forms.Button EXCEL切替B;
		private System.Windows.Forms.Label 死亡者背景塗潰しL;
		private System.Windows.Forms.CheckBox 死亡者背景塗潰しCB;
		private System.Windows.Forms.CheckBox 死亡者二重枠CB;
		private System.Windows.Forms.TabControl TAB;
		private System.Windows.Forms.TabPage 固定情報TB;
		private System.Windows.Forms.TabPage フォント色指定TB;
		private System.Windows.Forms.ListView フォントLV;
		private System.Windows.Forms.ColumnHeader 項目;
		private System.Windows.Forms.ColumnHeader フォント名;
		private System.Windows.Forms.ColumnHeader スタイル;
		private System.Windows.Forms.ColumnHeader サイズ;
		private System.Windows.Forms.StatusStrip ステータスSS;
		private System.Windows.Forms.ToolStripStatusLabel ステータスTSSL;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabPage 付随情報TB;
		private System.Windows.Forms.Button 付随次データB;
		private System.Windows.Forms.Button 付随前データB;
		private System.Windows.Forms.Label 付随件数L;
		private System.Windows.Forms.TextBox 付随NOTB;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ComboBox 付随左右CB;
		private System.Windows.Forms.PictureBox 付随PB;
		private System.Windows.Forms.Label 左右L;
		private System.Windows.Forms.ComboBox 付随列CB;
		private System.Windows.Forms.ComboBox 付随種類CB;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox 付随幅TB;
		private System.Windows.Forms.Label 位置幅L;
		private System.Windows.Forms.TextBox 付随高さTB;
		private System.Windows.Forms.Label 位置高さL;
		private System.Windows.Forms.TextBox 付随位置TB;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.CheckBox 付随幅自動CB;
		private System.Windows.Forms.CheckBox 付随横書きCB;
		private System.Windows.Forms.Label 付随テキスト表示L;
		private System.Windows.Forms.Button 付随削除B;
		private System.Windows.Forms.Button 付随確定B;
		private System.Windows.Forms.CheckBox 付随漢数字CB;
		private System.Windows.Forms.CheckBox 付随出力CB;
		private System.Windows.Forms.ComboBox 付随縦位置CB;
		private System.Windows.Forms.Label 縦横位置L;
		private System.Windows.Forms.CheckBox 付随枠表示CB;
		private System.Windows.Forms.TabPage 線表示TB;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.ListBox 付随線種LB;
		private System.Windows.Forms.Label 付随線種L;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.ListBox 結合線種LB;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox 付随全角変換CB;
		private System.Windows.Forms.CheckBox 和暦表示CB;
		private System.Windows.Forms.CheckBox 全付随情報出力B;
		private System.Windows.Forms.Label サイズL;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.CheckBox 強調塗潰しCB;
		private System.Windows.Forms.Label 強調塗潰しL;
		private System.Windows.Forms.CheckBox 強調表示CB;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.CheckBox 強調枠表示CB;
		private System.Windows.Forms.Label 強調線種L;
		private System.Windows.Forms.ListBox 強調線種LB;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.CheckBox 参照出力CB;
		private System.Windows.Forms.CheckBox 参照名表示CB;
		private System.Windows.Forms.Button 順番変更B;
		private System.Windows.Forms.TabPage 年齢TB;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.CheckBox 縦表示CB;
		private System.Windows.Forms.CheckBox 氏名左寄せCB;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.CheckBox 死亡者を除くCB;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox 基準日TB;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox 満表示CB;
		private System.Windows.Forms.CheckBox 小数表示CB;
		private System.Windows.Forms.CheckBox 基準日和暦表示CB;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox 行間TB;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox 氏名左右縁間TB;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.TextBox 氏名上下縁間TB;
		private System.Windows.Forms.TextBox 縁間TB;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.CheckBox 基準日全角表示CB;
		private System.Windows.Forms.Button 右上B;
		private System.Windows.Forms.Button 左下B;
		private System.Windows.Forms.NumericUpDown 主人公線幅NUD;
		private System.Windows.Forms.NumericUpDown 強調線幅NUD;
		private System.Windows.Forms.NumericUpDown 付随線幅NUD;
		private System.Windows.Forms.NumericUpDown 結合線幅NUD;
		private System.Windows.Forms.NumericUpDown 女性線幅NUD;
		private System.Windows.Forms.NumericUpDown 男性線幅NUD;
		private System.Windows.Forms.TabPage 印刷指定TB;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton 横RB;
		private System.Windows.Forms.RadioButton 縦RB;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.ComboBox 用紙CB;
		private System.Windows.Forms.ComboBox プリンタCB;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox 上余白TB;
		private System.Windows.Forms.Label 上余白L;
		private System.Windows.Forms.PictureBox 画像PB;
		private System.Windows.Forms.Button 縮小B;
		private System.Windows.Forms.Button 拡大B;
		private System.Windows.Forms.Button 削除B;
		private System.Windows.Forms.Button 確定B;
		private System.Windows.Forms.NumericUpDown 高さUD;
		private System.Windows.Forms.NumericUpDown 幅UD;
		private System.Windows.Forms.Label 高さL;
		private System.Windows.Forms.Label 幅L;
		private System.Windows.Forms.ComboBox 参照ファイル名CB;
		private System.Windows.Forms.Label 参照ファイル名L;
		private System.Windows.Forms.CheckBox 横書きCB;
		private System.Windows.Forms.Label テキスト表示L;
		private System.Windows.Forms.CheckBox 印刷対象CB;
		private System.Windows.Forms.Button 次データB;
		private System.Windows.Forms.Button 前データB;
		private System.Windows.Forms.CheckBox 画像データCB;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label 件数L;
		private System.Windows.Forms.TextBox TEXTNOTB;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox テキストTB;
		private System.Windows.Forms.CheckBox 印刷イメージ表示;
		private System.Windows.Forms.ComboBox 倍率CB;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.NumericUpDown 補正係数NUD;
		private System.Windows.Forms.CheckBox 縦均等CB;
		private System.Windows.Forms.ComboBox 現フォントCB;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.ComboBox 新フォントCB;
		private System.Windows.Forms.Button 一括変更B;
		private System.Windows.Forms.Button 追加B;
		private System.Windows.Forms.TextBox 左余白TB;
		private System.Windows.Forms.Label 左余白L;
		private System.Windows.Forms.CheckBox 横均等CB;
		private System.Windows.Forms.NumericUpDown 縦位置NUD;
		private System.Windows.Forms.NumericUpDown 横位置NUD;
		private System.Windows.Forms.CheckBox 背景CB;
		private System.Windows.Forms.CheckBox URLCB;

		/// <summary>
		/// Win32 call that writes a string under a section and key in the named INI file.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern uint WritePrivateProfileString(string lpApplicationName, string lpEntryName, string lpEntryString, string lpFileName);

		#endregion

		/// <summary>
		/// These hold the text values that Paint last wrote into the matching controls.
		/// </summary>
		public string s_old_縦位置NUD = "";
		public string s_old_横位置NUD = "";
		public string s_old_高さUD = "";
		public string s_old_幅UD = "";
		public string s_old_倍率CB = "";
		/// <summary>
		/// Filled by set_個人名CB with QUEUE entries sorted by name, then suffix. STR[0] is the name,
		/// STR[1] the display text, INT[0] the suffix, and INT[1] the index in l.al_PERSONAL. Combo
		/// item i corresponds to entry i.
		/// </summary>
		public ArrayList s_al_個人名 = new ArrayList();
		/// <summary>
		/// True while the form fills itself. set_個人名CB preselects the current person only while it
		/// is set.
		/// </summary>
		public bool s_first = true;
		/// <summary>
		/// A 1-based position in l.al_HEADER. At 0 or out of range, Paint reads the image size from
		/// s_HEADER instead.
		/// </summary>
		public int s_no = 0;
		/// <summary>
		/// Paint sets this to true while it writes the size controls and resets it afterwards.
		/// </summary>
		public bool s_b_代入 = false;
		public bool s_from_myExp = false;
		public Program.HEADER s_HEADER = new Program.HEADER();
		public Program.付随情報明細 s_付随情報明細 = new Program.付随情報明細();
		public bool b_IN = false;
		/// <summary>
		/// Load sets this to 0 when no attached positions exist on either side, and to 1 otherwise.
		/// </summary>
		public int s_付随_no = 0;
		public Program.QUEUE s_割付 = new Program.QUEUE();
		public Program.QUEUE s_位置 = new Program.QUEUE();
		/// <summary>
		/// Font names gathered by set_フォントLV and font names filtered by set_新フォントCB. The two combo
		/// boxes are filled from these lists.
		/// </summary>
		public ArrayList s_al_現フォント = new ArrayList();
		public ArrayList s_al_新フォント = new ArrayList();
		private System.ComponentModel.IContainer components = null;

		private void 表示条件_Load(object sender, System.EventArgs e)
		{

			Program.L l = Program.L.GetInstance();

			s_Form_表示条件 = this;

			// The main form becomes the owner, so this window stays in front of it.
			this.Owner = myRoots.s_Form_家系図;
			新規保存B.Enabled = 保存B.Enabled = false;
			// The initial designer size becomes the minimum that Resize enforces.
			sc_Width_Min = this.Width;
			sc_Height_Min = this.Height;
			sc_テキストTB_Height = 固定情報TB.Size.Height - テキストTB.Location.Y;
			表示条件設定();
			// Start on the first header when any exist; otherwise 0 selects the blank s_HEADER.
			if(l.al_HEADER.Count == 0) s_no = 0;
			else s_no = 1;
			set_固定情報();
			s_first = true;
			// With no attached positions on the right or the left, the controls get fixed default
			// selections and the flags of a fresh s_付随情報明細.
			if(l.s_付随情報.付随位置.al_右.Count == 0 && l.s_付随情報.付随位置.al_左.Count == 0)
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
				// Otherwise start on the first entry, on the right side if it has any entries,
				// else on the left.
				s_付随_no = 1;
				if(l.s_付随情報.付随位置.al_右.Count != 0) 付随左右CB.SelectedIndex = 1;
				else 付随左右CB.SelectedIndex = 0;
			}
			set_付随情報();
			基準日TB.Text = l.st_基準日;
			死亡者を除くCB.Checked = l.b_年齢死亡者を除く;
			行間TB.Text = Convert.ToString(l.i_行間);
			基準日和暦表示CB.Checked = l.b_和暦基準日;
			基準日全角表示CB.Checked = l.b_全角基準日;
			小数表示CB.Checked = l.b_年齢小数;
			満表示CB.Checked = l.b_満接頭文字;
			縁間TB.Text = Convert.ToString(l.i_縁間);
			氏名上下縁間TB.Text = Convert.ToString(l.i_氏名上下縁間);
			氏名左右縁間TB.Text = Convert.ToString(l.i_氏名左右縁間);

			// The fill is done, so later rebuilds of the person list no longer force a selection.
			s_first = false;
		}

		public void 表示条件設定()
		{

			Program.L l = Program.L.GetInstance();

			// Runs before set_用紙CB, which builds the paper list from l.al_paper.
			myRoots.s_Form_家系図.Get_PaperSizes();
			縦均等CB.Checked = l.b_縦均等;
			上余白TB.Text = Convert.ToString(l.i_上余白);
			横均等CB.Checked = l.b_横均等;
			左余白TB.Text = Convert.ToString(l.i_左余白);
			set_プリンタCB();
			set_用紙CB();
			if(l.b_tate) 縦RB.Checked = true;
			else 横RB.Checked = true;
			印刷イメージ表示.Checked = l.b_same_printer;
			補正係数NUD.Value = (decimal)l.d_補正係数;
			// The stored factor is shown as a percentage; for example, 0.75 becomes "75%".
			倍率CB.Text = Convert.ToString(l.d_倍率 * 100) + "%";

			// When org_name is non-empty, the current person's name goes into the combo text.
			// set_個人名CB then uses that text as its prefix filter.
			if(l.personal.p.org_name != "")
			{
				個人名CB.Text = l.personal.p.name;
			}
			set_個人名CB();


			if(l.b_prioritize_man) 父系優先CB.Checked = true;
			else 父系優先CB.Checked = false;
			if(l.b_alive_double) 生存者二重枠CB.Checked = true;
			else 生存者二重枠CB.Checked = false;
			if(l.b_alive_back) 生存者背景塗潰しCB.Checked = true;
			else 生存者背景塗潰しCB.Checked = false;
			生存者背景塗潰しL.ForeColor = l.c_alive_back;
			// Each colour label shows the stored colour as ForeColor, with a BackColor derived
			// from it by Program.Reverse_Color.
			生存者背景塗潰しL.BackColor = Program.Reverse_Color(生存者背景塗潰しL.ForeColor, SystemColors.Control);
			if(l.b_dead_double) 死亡者二重枠CB.Checked = true;
			else 死亡者二重枠CB.Checked = false;
			if(l.b_dead_back) 死亡者背景塗潰しCB.Checked = true;
			else 死亡者背景塗潰しCB.Checked = false;
			死亡者背景塗潰しL.ForeColor = l.c_dead_back;
			強調塗潰しCB.Checked = l.b_強調塗潰し;
			強調塗潰しL.ForeColor = l.c_強調_back;
			強調塗潰しL.BackColor = Program.Reverse_Color(強調塗潰しL.ForeColor, SystemColors.Control);
			強調表示CB.Checked = l.b_強調表示;
			回転文字TB.Text = l.st_rotation_char;
			if(l.b_same_printer) 印刷イメージ表示.Checked = true;
			else 印刷イメージ表示.Checked = false;
			if(l.b_reread) 再読み込みCB.Checked = true;
			else 再読み込みCB.Checked = false;
			氏名高さTB.Text = Convert.ToString(l.i_Unit_Text_HightH);
			氏名幅TB.Text = Convert.ToString(l.i_Unit_Text_WidthH);
			婚姻幅TB.Text = Convert.ToString(l.i_Unit_T_WidthH);
			氏名間隔TB.Text = Convert.ToString(l.i_Unit_Text_Side_Space);
			親子結合高さTB.Text = Convert.ToString(l.i_Unit_Line_HightH);
			// An i_ref of 1 selects the round shape; any other value selects the square shape.
			if(l.i_ref == 1) 丸RB.Checked = true;
			else 四角RB.Checked = true;
			set_フォントLV();

			主人公枠表示CB.Checked = l.b_frame;
			主人公線種L.ForeColor = l.c_line;
			主人公線種L.BackColor = Program.Reverse_Color(主人公線種L.ForeColor, SystemColors.Control);
			// Line kinds are stored 1-based and list indexes are 0-based, so kind 1 selects row 0.
			// A kind of 0 clears the selection, and a kind above the row count makes ListBox
			// throw.
			主人公線種LB.SelectedIndex = l.i_line_kind - 1;
			// NumericUpDown.Value throws if the stored width lies outside the control's Minimum
			// and Maximum.
			主人公線幅NUD.Value = (decimal)l.d_line_span;
			男性枠表示CB.Checked = l.b_man_frame;
			男性線種L.ForeColor = l.c_line_man;
			男性線種L.BackColor = Program.Reverse_Color(男性線種L.ForeColor, SystemColors.Control);
			男性線種LB.SelectedIndex = l.i_line_kind_man - 1;
			男性線幅NUD.Value = (decimal)l.d_line_span_man;
			女性枠表示CB.Checked = l.b_woman_frame;
			女性線種L.ForeColor = l.c_line_woman;
			女性線種L.BackColor = Program.Reverse_Color(女性線種L.ForeColor, SystemColors.Control);
			女性線種LB.SelectedIndex = l.i_line_kind_woman - 1;
			女性線幅NUD.Value = (decimal)l.d_line_span_woman;
			強調枠表示CB.Checked = l.b_強調_frame;
			強調線種L.ForeColor = l.c_強調線色;
			強調線種L.BackColor = Program.Reverse_Color(強調線種L.ForeColor, SystemColors.Control);
			強調線種LB.SelectedIndex = l.i_強調_kind - 1;
			強調線幅NUD.Value = (decimal)l.d_強調_span;

			結合線種L.ForeColor = l.c_connect;
			結合線種L.BackColor = Program.Reverse_Color(結合線種L.ForeColor, SystemColors.Control);
			結合線種LB.SelectedIndex = l.i_line_kind_connect - 1;
			結合線幅NUD.Value = (decimal)l.d_connect_Width;
			付随枠表示CB.Checked = l.b_info_frame;
			付随線種L.ForeColor = l.c_info;
			付随線種L.BackColor = Program.Reverse_Color(付随線種L.ForeColor, SystemColors.Control);
			付随線種LB.SelectedIndex = l.i_line_kind_info - 1;
			付随線幅NUD.Value = (decimal)l.d_info_Width;
			ステータスTSSL.Text = "";
			// Cleared here as well, so a later call to this method does not reselect the person.
			s_first = false;
		}

		private void 表示条件_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Clears the main form's reference to this form when it closes.
			myRoots.s_Form_家系図.s_表示条件 = null;
		}

		private void 条件設定_Resize(object sender, System.EventArgs e)
		{
			// The width and height are clamped independently, so shrinking one does not affect the
			// other.
			if(this.Width < sc_Width_Min) this.Width = sc_Width_Min;
			if(this.Height < sc_Height_Min) this.Height = sc_Height_Min;
		}

		private void 表示条件_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			Program.HEADER hd1;
			Program.L l = Program.L.GetInstance();

			和暦表示CB.Checked = l.b_和暦表示;
			// The title shows the name of the INI file in use.
			this.Text = "条件設定(" + l.st_INIFILE_NAME + ")";
			s_b_代入 = true;
			// The current position texts are saved before the size fields are rewritten.
			s_old_縦位置NUD = 縦位置NUD.Text;
			s_old_横位置NUD = 横位置NUD.Text;
			// Only an s_no from 1 to the header count reads that header's image size; for example,
			// with s_no 0 the sizes come from s_HEADER.
			if(s_no <= l.al_HEADER.Count && s_no >= 1)
			{
				hd1 = (Program.HEADER)l.al_HEADER[s_no - 1];
				高さUD.Text = s_old_高さUD = Convert.ToString(hd1.画像高さ);
				幅UD.Text = s_old_幅UD = Convert.ToString(hd1.画像幅);
			}
			else
			{
				高さUD.Text = s_old_高さUD = Convert.ToString(s_HEADER.画像高さ);
				幅UD.Text = s_old_幅UD = Convert.ToString(s_HEADER.画像幅);
			}
			s_b_代入 = false;
			// Reordering needs at least two headers, so the button is hidden for 0 or 1.
			if(l.al_HEADER.Count < 2) 順番変更B.Visible = false;
			else 順番変更B.Visible = true;
		}


		/// <summary>
		/// Rebuilds the printer list from l.al_PRINTER and selects the entry equal to
		/// l.st_PrinterName; if several entries are equal, the last one wins.
		/// </summary>
		public void set_プリンタCB()
		{

			int i1 = 0;
			Program.L l = Program.L.GetInstance();

			プリンタCB.Items.Clear();

			foreach(string st1 in l.al_PRINTER)
			{
				プリンタCB.Items.Add(st1);
				if(st1 == l.st_PrinterName)
				{
					プリンタCB.SelectedIndex = i1;
					プリンタCB.Text = st1;
				}
				i1++;
			}
			// With no match, the text is blanked so the combo does not show a stale printer name.
			if(プリンタCB.SelectedIndex == -1) プリンタCB.Text = "";
		}

		/// <summary>
		/// Rebuilds the paper list from l.al_paper and selects the entry whose name matches
		/// l.papersize.
		/// </summary>
		public void set_用紙CB()
		{

			short s1;
			string st1;
			Program.L l = Program.L.GetInstance();

			用紙CB.Items.Clear();

			for(s1 = 0; s1 < l.al_paper.Count; s1++)
			{
				PaperSize pp1 = (PaperSize)l.al_paper[s1];
				st1 = pp1.PaperName + " ";
				// PaperSize measures in hundredths of an inch, so multiplying by 2.54 and dividing
				// by 10 gives millimetres. For example, a width of 850 becomes 215.9 and rounds to
				// 216.
				if(pp1.Kind == PaperKind.Custom)
					st1 = st1 + Convert.ToString(Math.Round(pp1.Width * 2.54 / 10)) + " x " + Convert.ToString(Math.Round(pp1.Height * 2.54 / 10)) + " mm";
				用紙CB.Items.Add(st1);
				// A match is found by name only. Its index is also written back to
				// l.i_PaperSize_pos, and the combo text is set to the bare name, without the size
				// suffix.
				if(pp1.PaperName == l.papersize.PaperName)
				{
					用紙CB.SelectedIndex = s1;
					l.i_PaperSize_pos = s1;
					用紙CB.Text = pp1.PaperName;
				}
			}
			if(用紙CB.SelectedIndex == -1) 用紙CB.Text = "";
			// The orientation buttons follow l.b_tate again after the list is rebuilt.
			if(l.b_tate) 縦RB.Checked = true;
			else 横RB.Checked = true;
		}

		/// <summary>
		/// Rebuilds the person combo from l.al_PERSONAL, keeping only names that start with the
		/// typed text, sorted by name and then suffix.
		/// </summary>
		public void set_個人名CB()
		{

			int i1, i2;
			string st1;
			Program.L l = Program.L.GetInstance();

			s_個人名 = 個人名CB.Text;
			s_al_個人名.Clear();
			// The filter is the typed text, trimmed and passed through Program.Omit_space. If it
			// is empty, every person is kept.
			st1 = Program.Omit_space(個人名CB.Text.Trim());
			i1 = 0;
			foreach(Program.PERSONAL pp1 in l.al_PERSONAL)
			{
				Program.QUEUE qu1 = new Program.QUEUE();
				qu1.STR[0] = qu1.STR[1] = pp1.p.name;
				qu1.INT[0] = pp1.p.suffix;
				qu1.INT[1] = i1;
				// A non-zero suffix is appended for display; for example, a name with suffix 2
				// appears as the name followed by "(2)".
				if(qu1.INT[0] != 0) qu1.STR[1] += "(" + Convert.ToString(qu1.INT[0]) + ")";
				if(st1 != "")
				{
					// A name shorter than the filter, or one whose leading characters differ from
					// it, is skipped. i1 still advances, so INT[1] stays the index in
					// l.al_PERSONAL.
					if(pp1.p.name.Length < st1.Length)
					{
						i1++;
						continue;
					}
					if(pp1.p.name.Substring(0, st1.Length) != st1)
					{
						i1++;
						continue;
					}
				}

				if(s_al_個人名.Count == 0)
				{
					s_al_個人名.Add(qu1);
					i1++;
				}
				else
				{
					// Insertion sort: the entry goes before the first existing entry with a
					// greater name, or with an equal name and a larger suffix. Otherwise it is
					// appended. For example, adding A(2) to [A(0), B(0)] places it between them,
					// and exact duplicates go after existing ones.
					i2 = 0;
					foreach(Program.QUEUE qu2 in s_al_個人名)
					{
						// String.Compare with two strings uses the current culture's ordering.
						if(String.Compare(qu2.STR[0], qu1.STR[0]) > 0 || qu2.STR[0] == qu1.STR[0] && qu2.INT[0] > qu1.INT[0])
						{
							s_al_個人名.Insert(i2, qu1);
							break;
						}
						i2++;
						if(i2 == s_al_個人名.Count)
						{
							s_al_個人名.Add(qu1);
							break;
						}
					}
					i1++;
				}
			}

			個人名CB.Items.Clear();

			i1 = 0;
			i2 = -1;
			foreach(Program.QUEUE qu1 in s_al_個人名)
			{
				個人名CB.Items.Add(qu1.STR[1]);
				// Only during the first fill does the loop look for the entry whose name and
				// suffix both equal the current person's.
				if(s_first)
				{
					if(qu1.STR[0] == l.personal.p.name && qu1.INT[0] == l.personal.p.suffix) i2 = i1;
				}
				i1++;
			}
			// Outside the first fill, or when no entry matched, no item is selected.
			個人名CB.SelectedIndex = -1;
			if(s_first && i2 != -1)
			{
				個人名CB.SelectedIndex = i2;
			}
		}


		/// <summary>
		/// Fills the font list with five fixed rows, each showing the font name, style text and
		/// size in its stored colour, and then gathers the distinct font names in use.
		/// </summary>
		public void set_フォントLV()
		{

			ListViewItem li1;
			Program.L l = Program.L.GetInstance();

			フォントLV.Items.Clear();
			li1 = new ListViewItem("主人公表示");
			li1.SubItems.Add(l.f_name.Name);
			li1.SubItems.Add(Program.edit_font_style_文字(l.f_name));
			li1.SubItems.Add(Convert.ToString(l.f_name.Size));
			li1.ForeColor = l.c_name;
			フォントLV.Items.Add(li1);
			li1 = new ListViewItem("男性表示");
			li1.SubItems.Add(l.f_man_name.Name);
			li1.SubItems.Add(Program.edit_font_style_文字(l.f_man_name));
			li1.SubItems.Add(Convert.ToString(l.f_man_name.Size));
			li1.ForeColor = l.c_man_name;
			フォントLV.Items.Add(li1);
			li1 = new ListViewItem("女性表示");
			li1.SubItems.Add(l.f_woman_name.Name);
			li1.SubItems.Add(Program.edit_font_style_文字(l.f_woman_name));
			li1.SubItems.Add(Convert.ToString(l.f_woman_name.Size));
			li1.ForeColor = l.c_woman_name;
			フォントLV.Items.Add(li1);
			li1 = new ListViewItem("強調表示");
			li1.SubItems.Add(l.f_強調.Name);
			li1.SubItems.Add(Program.edit_font_style_文字(l.f_強調));
			li1.SubItems.Add(Convert.ToString(l.f_強調.Size));
			li1.ForeColor = l.c_強調;
			フォントLV.Items.Add(li1);
			li1 = new ListViewItem("結合数字表示");
			li1.SubItems.Add(l.f_marumoji.Name);
			li1.SubItems.Add(Program.edit_font_style_文字(l.f_marumoji));
			li1.SubItems.Add(Convert.ToString(l.f_marumoji.Size));
			li1.ForeColor = l.c_marumoji;
			フォントLV.Items.Add(li1);
			foreach(ColumnHeader ch1 in フォントLV.Columns)
			{
				// A width of -2 makes the ListView size each column automatically.
				ch1.Width = -2;
			}
			現フォントCB.Items.Clear();
			s_al_現フォント.Clear();
			// Names come from the five display fonts first, then from each header whose KIND is 1.
			Program.Add_ArrayList_String(s_al_現フォント, l.f_name.Name);
			Program.Add_ArrayList_String(s_al_現フォント, l.f_man_name.Name);
			Program.Add_ArrayList_String(s_al_現フォント, l.f_woman_name.Name);
			Program.Add_ArrayList_String(s_al_現フォント, l.f_強調.Name);
			Program.Add_ArrayList_String(s_al_現フォント, l.f_marumoji.Name);
			foreach(Program.HEADER hd1 in l.al_HEADER)
			{
				if(hd1.KIND != 1) continue;
				Program.Add_ArrayList_String(s_al_現フォント, hd1.FONT.Name);
			}
			foreach(string st1 in s_al_現フォント)
			{
				現フォントCB.Items.Add(st1);
			}

			// The replacement-font list is rebuilt afterwards, using the text currently typed in
			// 新フォントCB.
			set_新フォントCB();
		}

		/// <summary>
		/// Filters the registered fonts by a case-insensitive substring match on the typed text and
		/// refills 新フォントCB with the result.
		/// </summary>
		public void set_新フォントCB()
		{
			s_al_新フォント.Clear();
			int i;
			string st1, st2, st3;
			foreach(string st4 in myRoots.s_Form_家系図.s_al_登録フォント)
			{
				st3 = (string)st4;
				// An empty or blank filter keeps every registered font.
				if(新フォントCB.Text.Trim() == "") { s_al_新フォント.Add(st3); }
				else
				{
					st1 = st3.ToLower();
					// Both sides are lowercased and passed through StrConv Narrow, which turns
					// full-width characters into half-width ones. For example, full-width "ＭＳ"
					// then matches a font named "MS Gothic".
					st1 = Microsoft.VisualBasic.Strings.StrConv(st1, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
					st2 = 新フォントCB.Text.Trim().ToLower();
					st2 = Microsoft.VisualBasic.Strings.StrConv(st2, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
					// A font name shorter than the filter cannot contain it.
					if(st1.Length < st2.Length) { continue; }
					// Every start position is tried; the first match adds the font once and stops
					// the search.
					for(i = 0; i < (st1.Length - st2.Length + 1); i++)
					{
						if(st1.Substring(i, st2.Length) == st2) { s_al_新フォント.Add(st3); break; }
						else { continue; }
					}
				}
			}
			// The combo items are replaced by the filtered list in the order the fonts were
			// registered.
			新フォントCB.Items.Clear();
			foreach(string st4 in s_al_新フォント)
			{
				st3 = (string)st4;
				新フォントCB.Items.Add(st3);
			}
		}

	}
}
