/*
 * The main window of a family-tree program. Settings and data live in the shared singleton
 * returned by Program.L.GetInstance(). On load it collects installed fonts that have a regular
 * style and the printer names reported by WMI. It then checks the saved printer and paper size
 * against them, applies the page settings to the print document, and finds the saved main person
 * in the personal list. Keyboard input maps Ctrl+Z and Ctrl+Y to undo and redo, and turns arrow
 * keys into one-pixel cursor nudges. UNDO steps l.i_POS back by one and copies that entry of
 * l.al_SAVE back into the singleton before repainting.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Management;
using System.Drawing.Printing;

namespace 家系
{
	public partial class myRoots : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set in Load to the form's width and height as they are when it first loads.
		/// </summary>
		public int sc_Width_Min;
		public int sc_Height_Min;
		public 条件設定 s_表示条件 = null;
		public 個人照会 s_個人照会 = null;
		public 血統照会 s_血統照会 = null;
		public 行事照会 s_行事照会 = null;
		public 対象条件 s_対象条件 = null;
		public 和暦変換 s_和暦変換 = null;
		public パス登録 s_パス登録 = null;
		public バージョン情報 s_バージョン情報 = null;
		public 付随除外 s_付随除外 = null;
		public 画像ファイル s_画像ファイル = null;
		public bool s_from_表示条件 = false;
		public bool s_key_Alt =　false;
		public bool s_key_Ctrl = false;
		public bool s_key_Shift = false;
		public bool s_key_End = false;
		public bool s_key_Esc = false;
		public bool s_key_Home = false;
		public bool s_key_F1 =false;
		public bool s_key_F2 = false;
		public bool b_ON = false;
		/// <summary>
		/// Re-entrancy flag for the arrow-key handling in KeyDown. While it is true, further key
		/// presses are suppressed instead of handled.
		/// </summary>
		public bool b_KEY = false;
		public int s_custom_width = 0;
		public int s_custom_height = 0;
		public bool s_draw = false;
		public bool s_print = false;
		public System.Drawing.Point s_old_p = new Point();
		public bool s_skip = false;
		public bool s_first = true;
		public bool s_center = true;
		public int s_cnt = 0;
		public bool s_b_Draw = false;
		public bool s_b_Draw2 = false;
		public bool b_stop = false;
		/// <summary>
		/// Index into l.al_HEADER of the selected entry. A value of -1 makes KeyDown skip all arrow
		/// handling.
		/// </summary>
		public int s_データ選択_pos = -1;
		/// <summary>
		/// Arrow-key mode read by KeyDown. With -1, nothing happens. With 10, all four directions
		/// work; with 0 or 2, only Up and Down; with 1 or 3, only Left and Right.
		/// </summary>
		public int s_move = -1;
		/// <summary>
		/// Assigned the running instance in Load, so the form can be reached through this static
		/// field.
		/// </summary>
		public static myRoots s_Form_家系図;
        private System.Windows.Forms.PictureBox 表示PB;
        public ArrayList al_付随除外 = new ArrayList();
		/// <summary>
		/// Filled in Load with the names of installed font families that support FontStyle.Regular.
		/// </summary>
		public ArrayList s_al_登録フォント = new ArrayList();

		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Drawing.Printing.PrintDocument 家系図Doc;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.Panel 表示P;
		private System.Windows.Forms.ToolStrip メニューTS;
        private System.Windows.Forms.ToolStripLabel 終了SL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel 条件設定SL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripLabel 再描画L;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripLabel 血統TSL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton ヘルプTSDDM;
        private System.Windows.Forms.ToolStripMenuItem ヘルプTSMI;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報TSMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripDropDownButton 印刷TSDDB;
        private System.Windows.Forms.ToolStripMenuItem 家系図ページ設定TSMI;
        private System.Windows.Forms.ToolStripMenuItem 家系図プレビューTSMI;
        private System.Windows.Forms.ToolStripMenuItem 家系図印刷TSMI;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripLabel 行事照会L;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel ステータスL;
        private System.Windows.Forms.ToolStripMenuItem 和暦変換TSMI;
        private System.Windows.Forms.ToolStripMenuItem パス登録TSMI;
        private System.Windows.Forms.ToolStripLabel UNDOL;
        private System.Windows.Forms.ToolStripLabel REDOL;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 画像ファイル;
        private System.ComponentModel.IContainer components = null;

        public myRoots()
		{
			InitializeComponent();
			// Painting happens entirely in WM_PAINT into a double buffer, with no separate
			// background erase. UpdateStyles applies the new styles to the existing window handle.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
		}

		private void 家系図_Load(object sender, System.EventArgs e)
		{
			int pos;
			Program.L l = 家系.Program.L.GetInstance();
			s_Form_家系図 = this;
			sc_Width_Min = this.Width;
			sc_Height_Min = this.Height;
			// The maximum size is the working area (excluding the taskbar) of the screen that
			// currently holds the form.
			l.p_max_size = new System.Drawing.Point(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);

			// WMI query for installed printers; the "Name" property of each result goes into
			// l.al_PRINTER below.
			ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_Printer");
			ManagementObjectCollection collection = searcher.Get();
			s_al_登録フォント.Clear();
			System.Drawing.Text.InstalledFontCollection insfonts = new System.Drawing.Text.InstalledFontCollection();
			System.Drawing.FontFamily[] fonts = insfonts.Families;
			foreach (System.Drawing.FontFamily font in fonts)
            {
				// Families without a regular style are left out, because constructing a Font with
				// an unavailable style throws an ArgumentException.
				if (font.IsStyleAvailable(System.Drawing.FontStyle.Regular)) s_al_登録フォント.Add(font.Name);
			}
			l.al_PRINTER.Clear();
			foreach (ManagementObject obj in collection)
			{
				l.al_PRINTER.Add(obj["Name"]);
			}
			searcher.Dispose();
			// With no printer found, the saved printer name is cleared, so the printer and paper
			// steps below fall to their empty-name paths.
			if (l.al_PRINTER.Count == 0)
			{
				MessageBox.Show("実行パソコンには「プリンタ」が接続されていません。", "警告");
				l.st_PrinterName = "";
			}
			// Linear search for the saved name. pos counts mismatches, and once it equals the list
			// size every entry has failed. Example: list [A, B] and saved C gives pos 1, then 2 ==
			// Count, so C is dropped with a warning.
			if (l.st_PrinterName != "")
			{
				pos = 0;
				foreach (string st in l.al_PRINTER)
				{
					if (st == l.st_PrinterName) break; else pos++;
					if (pos == l.al_PRINTER.Count)
					{
						MessageBox.Show("保存されているプリンタ名(" + l.st_PrinterName + ")は無視されます。", "警告");
						l.st_PrinterName = "";
					}
				}
			}
			if (l.st_PrinterName != "") Reset_Printer();
			// Paper sizes are looked up only when the document's printer matches the saved name.
			// Otherwise the name is cleared. If no paper name matches, l.i_PaperSize_pos keeps
			// whatever value it already had.
			if (l.st_PrinterName == this.家系図Doc.PrinterSettings.PrinterName)
			{
				Get_PaperSizes();
				pos = 0;
				foreach (PaperSize p in l.al_paper)
				{
					if (p.PaperName == l.papersize.PaperName)
					{
						l.i_PaperSize_pos = pos;
						break;
					}
					else pos++;
				}
			}
			else l.st_PrinterName = "";
			if (l.st_PrinterName != "" && l.i_PaperSize_pos != -1)
			{
				// The index found in l.al_paper is used directly on PrinterSettings.PaperSizes, so
				// both lists must be in the same order.
				this.家系図Doc.DefaultPageSettings.PaperSize = this.家系図Doc.PrinterSettings.PaperSizes[l.i_PaperSize_pos];
				// pos is reused to hold the printer's RawKind, so the custom PaperSize built below
				// keeps the printer's own paper code.
				pos = this.家系図Doc.PrinterSettings.PaperSizes[l.i_PaperSize_pos].RawKind;
				// l.b_tate true means portrait, and false means landscape.
				if (l.b_tate) this.家系図Doc.DefaultPageSettings.Landscape = false; else this.家系図Doc.DefaultPageSettings.Landscape = true;
				if (l.papersize.Kind == PaperKind.Custom)
				{
					// A custom paper size is replaced only when a custom width is set. PaperSize
					// dimensions are in hundredths of an inch.
					if (this.s_custom_width != 0)
					{
						this.家系図Doc.DefaultPageSettings.PaperSize = new PaperSize(l.papersize.PaperName, s_custom_width, s_custom_height);
						this.家系図Doc.DefaultPageSettings.PaperSize.RawKind = pos;
					}
				}
 			}
			// Sets the start index of the personal list from the saved main person's name. An
			// empty name starts at index 0.
			if (l.al_PERSONAL.Count > 0)
			{
				if (l.personal.p.org_name == "") l.i_al_pos_start = 0;
				else
				{
					pos = 0;
					foreach (Program.PERSONAL p in l.al_PERSONAL)
					{
						if (p.p.org_name == l.personal.p.org_name)
						{
							l.i_al_pos_start = pos;
							break;
						}
						else pos++;
						// Checked after the match test, so reaching Count means no entry matched.
						// The first entry then becomes the main person and its name is written
						// back into l.personal. Example: three entries, no match, pos goes 1, 2,
						// 3, and index 0 is chosen.
						if (pos == l.al_PERSONAL.Count)
						{
							MessageBox.Show("指定主人公が未登録のため先頭に位置付けます。");
							l.i_al_pos_start = 0;
							Program.PERSONAL top = (Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start];
							l.personal.p.org_name = top.p.org_name;
							break;
						}
					}
				}
			}
			// When print-image display is on and a printer is set, the form is moved to the
			// top-left corner of the screen.
			if (l.b_same_printer && l.st_PrinterName != "") this.Location = new System.Drawing.Point(0, 0);
			Program.Add_SAVE();
		}

		private void myRoots_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			System.Drawing.Point p = new System.Drawing.Point();
			Program.HEADER hd;
			System.Drawing.Graphics g = this.表示PB.CreateGraphics();
			Program.L l = 家系.Program.L.GetInstance();
			// Ctrl+Y and Ctrl+Z are tested before this call updates the modifier flags. They rely
			// on s_key_Ctrl having been set by the earlier KeyDown for the Ctrl key itself.
			if (e.KeyCode == Keys.Y)
			{
				if (s_key_Ctrl)
				{
					REDO();
					return;
				}
			}
			if (e.KeyCode == Keys.Z)
			{
				if (s_key_Ctrl)
				{
					UNDO();
					return;
				}
			}
			// Only the Ctrl flag is cleared again, in KeyUp.
			if (e.Alt)s_key_Alt = true;
			if (e.Control)s_key_Ctrl = true;
			if (e.Shift)s_key_Shift = true;
			if (s_データ選択_pos == -1)return;
			if (s_move == -1)return;
			// Handling is guarded by b_KEY. Every branch that returns resets it first, so a later
			// key is not locked out.
			if (b_KEY)
			{
				e.SuppressKeyPress = true;
				return;
			}
			else
			{
				b_KEY = true;
				hd = (Program.HEADER)l.al_HEADER[s_データ選択_pos];
				// Moves the screen cursor one pixel down in modes 10, 0 and 2, and suppresses the
				// key so the control does not process it too.
				if (e.KeyCode == Keys.Down)
				{
					if (s_move == 10)
					{
						p = new Point(MousePosition.X, MousePosition.Y + 1);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
					if (s_move == 0)
					{
						p = new Point(MousePosition.X, MousePosition.Y + 1);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
					if (s_move == 2)
					{
						p = new Point(MousePosition.X, MousePosition.Y + 1);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
				}
				// Moves the cursor one pixel up in the same modes as Down.
				if (e.KeyCode == Keys.Up)
				{
					if (s_move == 10)
					{
						p = new Point(MousePosition.X, MousePosition.Y - 1);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
					if (s_move == 0)
					{
						p = new Point(MousePosition.X, MousePosition.Y - 1);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
					if (s_move == 2)
					{
						p = new Point(MousePosition.X, MousePosition.Y - 1);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
				}
				// Horizontal moves are allowed in modes 10, 1 and 3. Right adds one pixel to the
				// cursor's X.
				if (e.KeyCode == Keys.Right)
				{
					if (s_move == 10)
					{
						p = new Point(MousePosition.X + 1, MousePosition.Y);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
					if (s_move == 1)
					{
						p = new Point(MousePosition.X + 1, MousePosition.Y);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
					if (s_move == 3)
					{
						p = new Point(MousePosition.X + 1, MousePosition.Y);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
						return;
					}
				}
				// Left subtracts one pixel from X in the horizontal modes. This branch falls
				// through to the reset below instead of returning.
				if (e.KeyCode == Keys.Left)
				{
					if (s_move == 10)
					{
						p = new Point(MousePosition.X - 1, MousePosition.Y);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
					}
					else if (s_move == 1)
					{
						p = new Point(MousePosition.X - 1, MousePosition.Y);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
					}
					else if (s_move == 3)
					{
						p = new Point(MousePosition.X - 1, MousePosition.Y);
						Cursor.Position = p;
						e.SuppressKeyPress = true;
						b_KEY = false;
					}
					else { }
				}
				// Clears the guard for keys that matched no branch above.
				b_KEY = false;
			}
		}

		private void myRoots_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Clears the Ctrl flag only when the released key event no longer carries the Control
			// modifier.
			if (!e.Control)
			{
                if (s_key_Ctrl)
                {
					s_key_Ctrl = false;
				}
			}
		}

		private void 終了SL_MouseEnter(object sender, System.EventArgs e)
		{
			// Closes both open drop-down menus as soon as the pointer reaches the exit label.
			印刷TSDDB.HideDropDown();
			ヘルプTSDDM.HideDropDown();
		}

		private void 終了SL_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Performs the same action as Ctrl+Z.
		/// </summary>
		private void UNDOL_Click(object sender, System.EventArgs e)
		{
			UNDO();
		}

		/// <summary>
		/// Restores the previous entry in l.al_SAVE into the shared settings. Scalars are assigned
		/// directly, and each list is cleared and refilled. The open settings dialog is refreshed
		/// and the picture box is invalidated so the change shows.
		/// </summary>
		private void UNDO()
		{
			Program.QUEUE _PATH;
			Program.HEADER _HEADER;
			Program.SAVE s;
			Program.付随情報明細 fj;
			Program.L l = 家系.Program.L.GetInstance();
			// There must be an earlier entry to return to. Example: with l.i_POS 3, it becomes 2
			// and al_SAVE[2] is restored. With 0, nothing happens.
			if (l.i_POS < 1) return;
			l.i_POS--;
			s = (Program.SAVE)l.al_SAVE[l.i_POS];

			l.personal.p.org_name = s.主人公;
			// Copies the matching person into l.personal and takes its start index from
			// p.i_al_pos. If no name matches, only the name field changes.
			foreach (Program.PERSONAL p in l.al_PERSONAL) if (p.p.org_name == s.主人公) { l.personal.COPY(p); l.i_al_pos_start = p.i_al_pos; break; }
			l.b_prioritize_man = s.優先表示;
			l.b_alive_double = s.生存者二重枠;
			l.b_alive_back = s.生存者背景塗潰し;
			l.c_alive_back = s.生存者背景色;
			l.b_dead_double = s.死亡者二重枠;
			l.b_dead_back = s.死亡者背景塗潰し;
			l.c_dead_back = s.死亡者背景色;
			l.st_rotation_char = s.回転文字;
			l.b_reread = s.再描画時再読込;
			l.i_Unit_Text_HightH = s.氏名高さ半分;
			l.i_Unit_Text_WidthH = s.氏名幅半分;
			l.i_Unit_T_WidthH = s.婚姻幅半分;
			l.i_Unit_Text_Side_Space = s.氏名間隔;
			l.i_Unit_Line_HightH = s.親子結合高さ;
			l.c_connect = s.結合線色;
			l.d_connect_Width = s.結合線幅;
			l.b_frame = s.主人公枠表示;
			l.b_man_frame = s.男性枠表示;
			l.b_woman_frame = s.女性枠表示;
			l.i_line_kind = s.主人公線種;
			l.c_line = s.主人公線色;
			l.d_line_span = s.主人公線幅;
			l.i_line_kind_man = s.男性線種;
			l.c_line_man = s.男性線色;
			l.d_line_span_man = s.男性線幅;
			l.i_line_kind_woman = s.女性線種;
			l.c_line_woman = s.女性線色;
			l.d_line_span_woman = s.女性線幅;
			l.i_ref = s.数字枠;
			l.f_name = s.主人公フォント;
			l.c_name = s.主人公色;
			l.f_man_name = s.男性フォント;
			l.c_man_name = s.男性色;
			l.f_woman_name = s.女性フォント;
			l.c_woman_name = s.女性色;
			l.f_marumoji = s.丸文字フォント;
			l.c_marumoji = s.丸文字色;
			l.f_強調 = s.強調フォント;
			l.c_強調 = s.強調色;
			l.b_強調_frame = s.強調枠表示;
			l.i_強調_kind = s.強調線種;
			l.c_強調線色 = s.強調線色;
			l.d_強調_span = s.強調線幅;
			l.b_info_frame = s.付随枠表示;
			l.c_info = s.付随枠色;
			l.i_line_kind_info = s.付随枠線種;
			l.d_info_Width = s.付随枠線幅;
			l.i_上余白 = s.上余白;
			l.i_左余白 = s.左余白;
			l.st_PrinterName = s.プリンタ名;
			l.papersize = s.papersize;
			l.b_tate = s.用紙縦横;
			l.b_読み = s.読み併記;
			l.b_和暦表示 = s.和暦表示;
			l.b_強調塗潰し = s.強調塗潰し;
			l.c_強調_back = s.強調塗潰し色;
			l.b_強調表示 = s.強調表示;
			l.b_縦表示 = s.縦表示;
			l.b_氏名左寄せ = s.氏名左寄せ;
			// Each restored path entry is a new QUEUE filled by copy(). The snapshot's own objects
			// are not added, so later edits leave the saved entry unchanged.
			l.al_PATH.Clear();
			foreach (Program.QUEUE q in s.al_PATH)
			{
				_PATH = new Program.QUEUE();
				_PATH.copy(q);
				l.al_PATH.Add(_PATH);
			}
			// Headers are rebuilt the same way, with new HEADER objects filled from the saved
			// ones.
			l.al_HEADER.Clear();
			foreach (Program.HEADER h in s.al_HEADER)
			{
				_HEADER = new Program.HEADER();
				_HEADER.copy(h);
				l.al_HEADER.Add(_HEADER);
			}
			l.血統_f_head_head = s.血統主人公見出しフォント;
			l.血統_c_head_head = s.血統主人公見出し色;
			l.血統_f_head_detail = s.血統主人公明細フォント;
			l.血統_c_head_detail = s.血統主人公明細色;
			l.血統_f_detail_head = s.血統血縁者見出しフォント;
			l.血統_c_detail_head = s.血統血縁者見出し色;
			l.血統_f_detail_detail = s.血統血縁者明細フォント;
			l.血統_c_detail_detail = s.血統血縁者明細色;
			l.血統_st_PrinterName = s.血統_st_PrinterName;
			l.血統_papersize = s.血統_papersize;
			l.血統_b_tate = s.血統用紙;
			l.b_以降全て = s.以降全て;
			l.b_名前順 = s.名前順;
			l.b_誕生日 = s.誕生日;
			l.b_誕生日死亡者を除く = s.誕生日死亡者を除く;
			l.i_誕生日上限年齢 = s.誕生日上限年齢;
			l.b_七五三 = s.七五三;
			l.b_七五三満年齢 = s.七五三満年齢;
			l.b_男子三歳 = s.男子三歳;
			l.b_長寿祝い = s.長寿祝い;
			l.b_年忌 = s.年忌;
			l.b_お七夜 = s.お七夜;
			l.b_お七夜死亡者を除く = s.お七夜死亡者を除く;
			l.b_お宮参り = s.お宮参り;
			l.b_お宮参り死亡者を除く = s.お宮参り死亡者を除く;
			l.i_お宮参り男の子日数 = s.お宮参り男の子日数;
			l.i_お宮参り女の子日数 = s.お宮参り女の子日数;
			l.b_御百日祝い = s.御百日祝い;
			l.b_御百日祝い死亡者を除く = s.御百日祝い死亡者を除く;
			l.st_御百日祝い日数 = s.御百日祝い日数;
			l.b_初正月 = s.初正月;
			l.b_初正月死亡者を除く = s.初正月死亡者を除く;
			l.b_初節句 = s.初節句;
			l.b_初節句死亡者を除く = s.初節句死亡者を除く;
			l.b_七五三死亡者を除く = s.七五三死亡者を除く;
			l.b_幼稚園入園 = s.幼稚園入園;
			l.b_幼稚園死亡者を除く = s.幼稚園死亡者を除く;
			l.b_小学校入学 = s.小学校入学;
			l.b_小学校死亡者を除く = s.小学校死亡者を除く;
			l.b_成人祝い = s.成人祝い;
			l.b_成人祝い死亡者を除く = s.成人祝い死亡者を除く;
			l.b_指定日 = s.指定日;
			// Month and day are copied field by field into the existing l.d_成人の日 value.
			l.d_成人の日.MONTH = s.成人の日.MONTH;
			l.d_成人の日.DAY = s.成人の日.DAY;
			l.b_長寿祝い死亡者を除く = s.長寿祝い死亡者を除く;
			// Each event list is emptied and refilled element by element from the snapshot's list.
			l.al_お七夜.Clear();
			foreach (string st in s.al_お七夜)
			{
				l.al_お七夜.Add(st);
			}
			l.al_お宮参り.Clear();
			foreach (string st in s.al_お宮参り)
			{
				l.al_お宮参り.Add(st);
			}
			l.al_御百日祝い.Clear();
			foreach (string st in s.al_御百日祝い)
			{
				l.al_御百日祝い.Add(st);
			}
			l.al_初正月.Clear();
			foreach (string st in s.al_初正月)
			{
				l.al_初正月.Add(st);
			}
			l.al_誕生日.Clear();
			foreach (string st in s.al_誕生日)
			{
				l.al_誕生日.Add(st);
			}
			l.al_初節句.Clear();
			foreach (string st in s.al_初節句)
			{
				l.al_初節句.Add(st);
			}
			l.al_七五三等.Clear();
			foreach (string st in s.al_七五三等)
			{
				l.al_七五三等.Add(st);
			}
			l.al_幼稚園入園.Clear();
			foreach (string st in s.al_幼稚園入園)
			{
				l.al_幼稚園入園.Add(st);
			}
			l.al_保育園対象年齢.Clear();
			// The ages in this list are ints rather than strings, but they are restored the same
			// way.
			foreach (int i in s.al_保育園対象年齢) l.al_保育園対象年齢.Add(i);
			l.al_小学校入学.Clear();
			foreach (string st in s.al_小学校入学)
			{
				l.al_小学校入学.Add(st);
			}
			l.al_学校.Clear();
			foreach (string st in s.al_学校)
			{
				l.al_学校.Add(st);
			}
			l.al_成人祝い.Clear();
			foreach (string st in s.al_成人祝い)
			{
				l.al_成人祝い.Add(st);
			}
			l.al_長寿祝い.Clear();
			foreach (string st in s.al_長寿祝い)
			{
				l.al_長寿祝い.Add(st);
			}
			l.al_長寿項目.Clear();
			foreach (string st in s.al_長寿項目)
			{
				l.al_長寿項目.Add(st);
			}
			l.al_年忌.Clear();
			foreach (string st in s.al_年忌)
			{
				l.al_年忌.Add(st);
			}
			l.al_年忌項目.Clear();
			foreach (string st in s.al_年忌項目)
			{
				l.al_年忌項目.Add(st);
			}
			l.b_全付随情報出力 = s.全付随情報出力;
			l.b_参照出力 = s.参照出力;
			l.b_URL = s.URL;
			l.b_参照名 = s.参照名;
			// Both sides of the attached-info positions are emptied first, then refilled with new
			// detail objects copied from the snapshot.
			l.s_付随情報.付随位置.al_右.Clear();
			l.s_付随情報.付随位置.al_左.Clear();
			foreach (Program.付随情報明細 set in s.付随情報.付随位置.al_右)
			{
				fj = set;
				Program.付随情報明細 put = new Program.付随情報明細();
				put.copy(fj);
				l.s_付随情報.付随位置.al_右.Add(put);
			}
			foreach (Program.付随情報明細 set in s.付随情報.付随位置.al_左)
			{
				fj = set;
				Program.付随情報明細 put = new Program.付随情報明細();
				put.copy(fj);
				l.s_付随情報.付随位置.al_左.Add(put);
			}
			l.i_読込上限サイズ = s.読込上限サイズ;
			l.i_読込格納サイズ = s.読込格納サイズ;
			l.st_基準日 = s.st_基準日;
			l.b_年齢死亡者を除く = s.b_年齢死亡者を除く;
			l.i_行間 = s.i_行間;
			l.b_和暦基準日 = s.b_和暦基準日;
			l.b_年齢小数 = s.b_年齢小数;
			l.b_満接頭文字 = s.b_満接頭文字;
			l.i_縁間 = s.i_縁間;
			l.i_氏名上下縁間 = s.i_氏名上下縁間;
			l.i_氏名左右縁間 = s.i_氏名左右縁間;
			l.b_全角基準日 = s.b_全角基準日;
			l.b_same_printer = s.印刷イメージ表示;
			l.d_補正係数 = s.d_補正係数;
			l.d_倍率 = s.d_倍率;
			l.b_縦均等 = s.b_縦均等;
			l.b_横均等 = s.b_横均等;
			// Refreshes the settings dialog only if it is open. s_from_myExp is true for the
			// duration of the four refresh calls and false again afterward.
			if (s_表示条件 != null)
			{
				s_表示条件.s_from_myExp = true;
				s_表示条件.表示条件設定();
				s_表示条件.set_固定情報();
				s_表示条件.set_付随情報();
				s_表示条件.s_from_myExp = false;
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			// Invalidating the picture box queues a repaint with the restored settings.
			表示PB.Invalidate();
		}

		private void REDOL_Click(object sender, System.EventArgs e)
		{
			REDO();
		}
	}
}
