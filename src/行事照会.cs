/*
 * Shows a form that lists family events for the people in the shared person list, each with a
 * computed date. The events are birth celebrations, school entries, the coming-of-age ceremony,
 * longevity celebrations and memorial rites. Settings live in the singleton from
 * Program.L.GetInstance(): the Load handler copies them into the controls, and the change handlers
 * write each control back and call set_行事LV to rebuild. set_行事LV clears s_al, appends one
 * Program.QUEUE row per event that passes the year filter, sorts the rows in place and copies them
 * into the ListView. The clipboard button reads the same s_al, so it exports exactly what was last
 * shown. The people who count for each event are chosen in a separate 対象条件 form reached through
 * myRoots.s_Form_家系図.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace 家系 {
	public class 行事照会 : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton 日付順RB;
		private System.Windows.Forms.RadioButton 名前順RB;
		private System.Windows.Forms.CheckBox 以降CB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button 対象条件B;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.NumericUpDown 年度NUD;
		private System.Windows.Forms.Button クリップポートB;
		private System.Windows.Forms.ListBox 行事LB;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader 名前;
		private System.Windows.Forms.ColumnHeader 年忌;
		private System.Windows.Forms.ColumnHeader 日付;
		private System.Windows.Forms.ListView 行事LV;
		private System.Windows.Forms.CheckBox 和暦表示CB;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Static handle to this form, assigned when the form loads.
		/// </summary>
		public static 行事照会 s_Form_行事照会 = null;
		/// <summary>
		/// Stays true until the Load handler finishes. While it is true, the list-box handler
		/// ignores selection changes, so restoring the saved selection one item at a time cannot
		/// write half-restored flags back to the settings.
		/// </summary>
		public bool s_first = true;
		/// <summary>
		/// Form size captured in the Load handler; the Resize handler treats these two values as
		/// the minimum width and height.
		/// </summary>
		public int sc_Width_Min = 0;
		public int sc_Height_Min = 0;
		/// <summary>
		/// Rows from the last rebuild, as Program.QUEUE objects. INT[0] holds an event category
		/// code, where 31 marks memorial rites and is drawn black. INT[1] holds the event's
		/// absolute day number, which the sort uses. STR[0] holds the person's name, STR[1] the
		/// event label and STR[2] the formatted date.
		/// </summary>
		public System.Collections.ArrayList s_al = new System.Collections.ArrayList();

		public 行事照会() {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container, which owns the tooltip, before the base form disposes
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(行事照会));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.日付順RB = new System.Windows.Forms.RadioButton();
			this.名前順RB = new System.Windows.Forms.RadioButton();
			this.以降CB = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.対象条件B = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.年度NUD = new System.Windows.Forms.NumericUpDown();
			this.クリップポートB = new System.Windows.Forms.Button();
			this.行事LB = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.和暦表示CB = new System.Windows.Forms.CheckBox();
			this.名前 = new System.Windows.Forms.ColumnHeader();
			this.年忌 = new System.Windows.Forms.ColumnHeader();
			this.日付 = new System.Windows.Forms.ColumnHeader();
			this.行事LV = new System.Windows.Forms.ListView();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.年度NUD)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.LightCyan;
			this.groupBox1.Controls.Add(this.日付順RB);
			this.groupBox1.Controls.Add(this.名前順RB);
			this.groupBox1.Location = new System.Drawing.Point(201, 3);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox1.Size = new System.Drawing.Size(70, 55);
			this.groupBox1.TabIndex = 64;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "表示順";
			this.toolTip1.SetToolTip(this.groupBox1, "照会データの表示順を指定します。");
			// 
			// 日付順RB
			// 
			this.日付順RB.AutoSize = true;
			this.日付順RB.Checked = true;
			this.日付順RB.Location = new System.Drawing.Point(6, 35);
			this.日付順RB.Margin = new System.Windows.Forms.Padding(2);
			this.日付順RB.Name = "日付順RB";
			this.日付順RB.Size = new System.Drawing.Size(59, 16);
			this.日付順RB.TabIndex = 48;
			this.日付順RB.TabStop = true;
			this.日付順RB.Text = "日付順";
			this.toolTip1.SetToolTip(this.日付順RB, "日付、名前順に表示します。");
			this.日付順RB.UseVisualStyleBackColor = true;
			// 
			// 名前順RB
			// 
			this.名前順RB.AutoSize = true;
			this.名前順RB.Location = new System.Drawing.Point(6, 15);
			this.名前順RB.Margin = new System.Windows.Forms.Padding(2);
			this.名前順RB.Name = "名前順RB";
			this.名前順RB.Size = new System.Drawing.Size(59, 16);
			this.名前順RB.TabIndex = 47;
			this.名前順RB.Text = "名前順";
			this.toolTip1.SetToolTip(this.名前順RB, "名前、日付順に表示します。");
			this.名前順RB.UseVisualStyleBackColor = true;
			this.名前順RB.CheckedChanged += new System.EventHandler(this.名前順RB_CheckedChanged);
			// 
			// 以降CB
			// 
			this.以降CB.AutoSize = true;
			this.以降CB.Checked = true;
			this.以降CB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.以降CB.Location = new System.Drawing.Point(105, 4);
			this.以降CB.Margin = new System.Windows.Forms.Padding(2);
			this.以降CB.Name = "以降CB";
			this.以降CB.Size = new System.Drawing.Size(69, 16);
			this.以降CB.TabIndex = 58;
			this.以降CB.Text = "以降全て";
			this.toolTip1.SetToolTip(this.以降CB, "チェックしますと、指定年度以降全てが表示されます。");
			this.以降CB.UseVisualStyleBackColor = true;
			this.以降CB.CheckedChanged += new System.EventHandler(this.以降CB_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 56;
			this.label1.Text = "年度：";
			this.toolTip1.SetToolTip(this.label1, "・照会する年度を指定します。\r\n・0～9999 迄設定できます。");
			// 
			// 対象条件B
			// 
			this.対象条件B.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.対象条件B.Location = new System.Drawing.Point(275, 4);
			this.対象条件B.Name = "対象条件B";
			this.対象条件B.Size = new System.Drawing.Size(76, 35);
			this.対象条件B.TabIndex = 65;
			this.対象条件B.Text = "照会条件\r\n設 \u3000 \u3000定";
			this.toolTip1.SetToolTip(this.対象条件B, "照会する対象者と、選択条件を設定します。");
			this.対象条件B.UseVisualStyleBackColor = true;
			this.対象条件B.Click += new System.EventHandler(this.対象条件B_Click);
			// 
			// 年度NUD
			// 
			this.年度NUD.Location = new System.Drawing.Point(35, 2);
			this.年度NUD.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.年度NUD.Name = "年度NUD";
			this.年度NUD.Size = new System.Drawing.Size(63, 19);
			this.年度NUD.TabIndex = 66;
			this.年度NUD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.年度NUD, "・照会する年度を指定します。\r\n・0～9999 迄設定できます。");
			this.年度NUD.ValueChanged += new System.EventHandler(this.年度NUD_ValueChanged_1);
			// 
			// クリップポートB
			// 
			this.クリップポートB.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.クリップポートB.Location = new System.Drawing.Point(274, 40);
			this.クリップポートB.Name = "クリップポートB";
			this.クリップポートB.Size = new System.Drawing.Size(76, 35);
			this.クリップポートB.TabIndex = 67;
			this.クリップポートB.Text = "クリップボード";
			this.toolTip1.SetToolTip(this.クリップポートB, "・照会内容をクリップボード経由で、EXCELに貼り付けます。");
			this.クリップポートB.UseVisualStyleBackColor = true;
			this.クリップポートB.Click += new System.EventHandler(this.クリップポートB_Click);
			// 
			// 行事LB
			// 
			this.行事LB.FormattingEnabled = true;
			this.行事LB.ItemHeight = 12;
			this.行事LB.Items.AddRange(new object[] {
            "お七夜",
            "お宮参り",
            "御百日祝い・お食い初め",
            "初正月",
            "誕生日",
            "初節句",
            "七五三",
            "幼稚園・保育園入園",
            "学校入学",
            "成人の日",
            "長寿祝い",
            "忌日・年忌"});
			this.行事LB.Location = new System.Drawing.Point(35, 22);
			this.行事LB.Name = "行事LB";
			this.行事LB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.行事LB.Size = new System.Drawing.Size(160, 88);
			this.行事LB.TabIndex = 68;
			this.toolTip1.SetToolTip(this.行事LB, "・照会する行事を指定します。\r\n・複数選択出来ます。\r\n・Shift キー、Ctrl キー、および方向キーを使用して項目を選択できます。");
			this.行事LB.SelectedIndexChanged += new System.EventHandler(this.行事LB_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 24);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 12);
			this.label2.TabIndex = 69;
			this.label2.Text = "照会：";
			this.toolTip1.SetToolTip(this.label2, "・照会する行事を指定します。\r\n・複数選択出来ます。");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label3.Location = new System.Drawing.Point(196, 86);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(135, 22);
			this.label3.TabIndex = 70;
			this.label3.Text = "(Ctrlキーを押下しながらの\r\nクリックにより選択/解除します)";
			this.toolTip1.SetToolTip(this.label3, "・照会する行事を指定します。\r\n・複数選択出来ます。");
			// 
			// 和暦表示CB
			// 
			this.和暦表示CB.AutoSize = true;
			this.和暦表示CB.Location = new System.Drawing.Point(202, 63);
			this.和暦表示CB.Name = "和暦表示CB";
			this.和暦表示CB.Size = new System.Drawing.Size(72, 16);
			this.和暦表示CB.TabIndex = 71;
			this.和暦表示CB.Text = "和暦表示";
			this.toolTip1.SetToolTip(this.和暦表示CB, "・チェックしますと、和暦表示になります。");
			this.和暦表示CB.UseVisualStyleBackColor = true;
			this.和暦表示CB.CheckedChanged += new System.EventHandler(this.和暦表示CB_CheckedChanged);
			// 
			// 名前
			// 
			this.名前.Text = "名前";
			// 
			// 年忌
			// 
			this.年忌.Text = "行事";
			// 
			// 日付
			// 
			this.日付.Text = "日付";
			// 
			// 行事LV
			// 
			this.行事LV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.行事LV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.名前,
            this.年忌,
            this.日付});
			this.行事LV.FullRowSelect = true;
			this.行事LV.GridLines = true;
			this.行事LV.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.行事LV.Location = new System.Drawing.Point(2, 113);
			this.行事LV.Margin = new System.Windows.Forms.Padding(2);
			this.行事LV.Name = "行事LV";
			this.行事LV.Size = new System.Drawing.Size(349, 173);
			this.行事LV.TabIndex = 57;
			this.行事LV.UseCompatibleStateImageBehavior = false;
			this.行事LV.View = System.Windows.Forms.View.Details;
			// 
			// 行事照会
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(353, 286);
			this.Controls.Add(this.和暦表示CB);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.行事LB);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.クリップポートB);
			this.Controls.Add(this.年度NUD);
			this.Controls.Add(this.対象条件B);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.以降CB);
			this.Controls.Add(this.行事LV);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "行事照会";
			this.Text = "行事照会";
			this.toolTip1.SetToolTip(this, "・行事の予定を表示します。\r\n・対象者及び対象条件を設定します。\r\n・結果をクリップボードへコピー出来ます。");
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.行事照会_FormClosed);
			this.Load += new System.EventHandler(this.行事照会_Load);
			this.Resize += new System.EventHandler(this.行事照会_Resize);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.年度NUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Registers this form, makes the main family-tree form its owner and records the minimum
		/// size. It then restores every control from the shared settings and builds the list.
		/// </summary>
		private void 行事照会_Load(object sender, System.EventArgs e) {
			Program.L l_l = Program.L.GetInstance();

			s_Form_行事照会 = this;
			Owner = myRoots.s_Form_家系図;
			sc_Width_Min = Width;
			sc_Height_Min = Height;

			// An i_照会年度 of -1 means no year has been chosen, so the current year is stored and
			// used. Setting 年度NUD.Value and 以降CB.Checked fires their change handlers when the
			// value differs, and each of those handlers rebuilds the list.
			if (l_l.i_照会年度 == -1) l_l.i_照会年度 = DateTime.Today.Year;
			年度NUD.Value = l_l.i_照会年度;
			以降CB.Checked = l_l.b_以降全て;
			// Items 0 to 11 of 行事LB map in order to the twelve event flags.
			// 行事LB_SelectedIndexChanged reads them back with the same mapping, so adding or
			// reordering items means changing both places. s_first is still true here, so these
			// SetSelected calls write nothing back.
			if (l_l.b_お七夜) 行事LB.SetSelected(0, true);
			else 行事LB.SetSelected(0, false);
			if (l_l.b_お宮参り) 行事LB.SetSelected(1, true);
			else 行事LB.SetSelected(1, false);
			if (l_l.b_御百日祝い) 行事LB.SetSelected(2, true);
			else 行事LB.SetSelected(2, false);
			if (l_l.b_初正月) 行事LB.SetSelected(3, true);
			else 行事LB.SetSelected(3, false);
			if (l_l.b_誕生日) 行事LB.SetSelected(4, true);
			else 行事LB.SetSelected(4, false);
			if (l_l.b_初節句) 行事LB.SetSelected(5, true);
			else 行事LB.SetSelected(5, false);
			if (l_l.b_七五三) 行事LB.SetSelected(6, true);
			else 行事LB.SetSelected(6, false);
			if (l_l.b_幼稚園入園) 行事LB.SetSelected(7, true);
			else 行事LB.SetSelected(7, false);
			if (l_l.b_小学校入学) 行事LB.SetSelected(8, true);
			else 行事LB.SetSelected(8, false);
			if (l_l.b_成人祝い) 行事LB.SetSelected(9, true);
			else 行事LB.SetSelected(9, false);
			if (l_l.b_長寿祝い) 行事LB.SetSelected(10, true);
			else 行事LB.SetSelected(10, false);
			if (l_l.b_年忌) 行事LB.SetSelected(11, true);
			else 行事LB.SetSelected(11, false);

			// Only 名前順RB has a CheckedChanged handler, but checking either button changes 名前順RB's
			// state, so the sort choice reaches the handler either way when it changes.
			if (l_l.b_名前順) 名前順RB.Checked = true;
			else 日付順RB.Checked = true;
			和暦表示CB.Checked = l_l.b_和暦表示;

			// This explicit rebuild covers the case where no handler fired because every restored
			// value matched the designer's initial value.
			set_行事LV();

			s_first = false;
		}

		/// <summary>
		/// Closes the condition form if it is open. It also clears the main form's reference to
		/// this form, so the next request creates a new instance.
		/// </summary>
		private void 行事照会_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
			if (myRoots.s_Form_家系図.s_対象条件 != null) myRoots.s_Form_家系図.s_対象条件.Close();
			myRoots.s_Form_家系図.s_行事照会=null;
		}

		/// <summary>
		/// Clamps the size so the window cannot shrink below the size it had when it loaded.
		/// </summary>
		private void 行事照会_Resize(object sender, System.EventArgs e) {
			if (Width < sc_Width_Min) Width = sc_Width_Min;
			if (Height < sc_Height_Min) Height = sc_Height_Min;
		}

		/// <summary>
		/// Rebuilds s_al and the ListView from scratch. Each event block runs only when its flag is
		/// set and its name list is non-empty. Each block considers only people whose org_name
		/// exactly matches an entry in that list, reusing l_cnt as the found flag. A row is kept
		/// when its year equals 年度NUD's value, or, with 以降全て set, when it is any later year. The
		/// rows are then sorted by the radio-button choice and shown.
		/// </summary>
		public void set_行事LV() {
			int l_cnt, i, j;

			Program.DATE_CNV l_dt = new Program.DATE_CNV();
			Program.DATE_CNV l_work_dt = new Program.DATE_CNV();
			Program.QUEUE l_queue;
			Program.QUEUE p, q;
			// r is scratch storage for swapping row contents during the sort; its own contents are
			// never displayed.
			Program.QUEUE r = new Program.QUEUE();

			Program.L l_l = Program.L.GetInstance();

			s_al.Clear();
			行事LV.Items.Clear();
			// With no people, both s_al and the ListView stay empty.
			if (l_l.al_PERSONAL.Count == 0) return;

			//	お七夜
			if (l_l.b_お七夜 && l_l.al_お七夜.Count != 0) {
				// People are visited in al_PERSONAL order, and rows are appended event by event;
				// ordering happens only in the sort at the end.
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					// A zero birthday DATE means no birthday is recorded, so no birth-based date
					// can be computed. Every birth-based block skips such people, and also skips
					// the deceased when that event's exclusion flag is set.
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_お七夜死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_お七夜) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					// The date moves through the absolute day number. TO_DATE refreshes the year,
					// month and day fields from DATE, so adding 6 to DATE lands six days after the
					// birthday, even across month and year ends.
					l_dt.DATE = l_p.birthday.DATE;
					l_dt.TO_DATE();
					l_dt.DATE += 6;
					l_dt.TO_DATE();
					// This is the year filter every block applies. Earlier years are dropped, and
					// later years survive only when 以降全て is set.
					if (l_dt.YEAR < Convert.ToInt32(年度NUD.Value)) continue;
					if (!l_l.b_以降全て && l_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) continue;
					l_queue = new Program.QUEUE();
					s_al.Add(l_queue);
					l_queue.INT[0] = 0;
					l_queue.INT[1] = l_dt.DATE;
					l_queue.STR[0] = l_p.p.org_name;
					l_queue.STR[1] = "お七夜";
					if (l_l.b_和暦表示) l_queue.STR[2] = l_dt.WAREKI;
					else l_queue.STR[2] = l_dt.MOJI;
				}
			}

			//	お宮参り
			if (l_l.b_お宮参り && l_l.al_お宮参り.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_お宮参り死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_お宮参り) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					l_dt.DATE = l_p.birthday.DATE;
					l_dt.TO_DATE();
					// The day counts come from settings and count the birthday as day one, so a
					// setting of 31 gives the birthday plus 30. Any sex value other than 男 uses
					// the girls' count.
					if (l_p.sex == "男") l_dt.DATE += l_l.i_お宮参り男の子日数 - 1;
					else l_dt.DATE += l_l.i_お宮参り女の子日数 - 1;
					l_dt.TO_DATE();
					if (l_dt.YEAR < Convert.ToInt32(年度NUD.Value)) continue;
					if (!l_l.b_以降全て && l_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) continue;
					l_queue = new Program.QUEUE();
					s_al.Add(l_queue);
					l_queue.INT[0] = 10;
					l_queue.INT[1] = l_dt.DATE;
					l_queue.STR[0] = l_p.p.org_name;
					l_queue.STR[1] = "お宮参り";
					if (l_l.b_和暦表示) l_queue.STR[2] = l_dt.WAREKI;
					else l_queue.STR[2] = l_dt.MOJI;
				}
			}

			//	御百日祝い
			if (l_l.b_御百日祝い && l_l.al_御百日祝い.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_御百日祝い死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_御百日祝い) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					l_dt.DATE = l_p.birthday.DATE;
					l_dt.TO_DATE();
					// A setting that matches none of the three cases leaves the date on the
					// birthday itself.
					switch (l_l.st_御百日祝い日数) {
						case "百日目":
							l_dt.DATE += 99;
							break;
						case "百十日目":
							l_dt.DATE += 109;
							break;
						case "百二十日目":
							l_dt.DATE += 119;
							break;
					}
					l_dt.TO_DATE();
					if (l_dt.YEAR < Convert.ToInt32(年度NUD.Value)) continue;
					if (!l_l.b_以降全て && l_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) continue;
					l_queue = new Program.QUEUE();
					s_al.Add(l_queue);
					l_queue.INT[0] = 20;
					l_queue.INT[1] = l_dt.DATE;
					l_queue.STR[0] = l_p.p.org_name;
					l_queue.STR[1] = "御百日祝い";
					if (l_l.b_和暦表示) l_queue.STR[2] = l_dt.WAREKI;
					else l_queue.STR[2] = l_dt.MOJI;
				}
			}

			//	初正月
			if (l_l.b_初正月 && l_l.al_初正月.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_初正月死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_初正月) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					l_dt.DATE = l_p.birthday.DATE;
					l_dt.TO_DATE();
					// Moves to 1 January of the next calendar year. ABS_DATE rebuilds DATE from
					// the fields, and TO_DATE refreshes the fields from it. A birth on 2023-06-10
					// gives 2024-01-01, and a 1 January birthday also moves to the following year.
					l_dt.YEAR++;
					l_dt.MONTH = 1;
					l_dt.DAY = 1;
					l_dt.ABS_DATE();
					l_dt.TO_DATE();
					if (l_dt.YEAR < Convert.ToInt32(年度NUD.Value)) continue;
					if (!l_l.b_以降全て && l_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) continue;
					l_queue = new Program.QUEUE();
					s_al.Add(l_queue);
					l_queue.INT[0] = 30;
					l_queue.INT[1] = l_dt.DATE;
					l_queue.STR[0] = l_p.p.org_name;
					l_queue.STR[1] = "初正月";
					if (l_l.b_和暦表示) l_queue.STR[2] = l_dt.WAREKI;
					else l_queue.STR[2] = l_dt.MOJI;
				}
			}

			//	誕生日
			if (l_l.b_誕生日 && l_l.al_誕生日.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_誕生日死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_誕生日) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					// Here l_cnt becomes the age, running from 1 to i_誕生日上限年齢. SHIFT_DATE is asked
					// for that offset from the birthday on each pass.
					l_cnt = 1;
					while (l_cnt <= l_l.i_誕生日上限年齢) {
						l_dt.MOJI = l_p.birthday.MOJI;
						l_work_dt = l_dt.SHIFT_DATE(l_dt, l_cnt);
						// An age whose date falls outside the year filter is passed over without
						// adding a row.
						if (l_work_dt.YEAR < Convert.ToInt32(年度NUD.Value) || (!l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value))) {
							l_cnt++;
							continue;
						}
						l_queue = new Program.QUEUE();
						s_al.Add(l_queue);
						l_queue.INT[0] = 40;
						l_queue.INT[1] = l_work_dt.DATE;
						l_queue.STR[0] = l_p.p.org_name;
						l_queue.STR[1] = "満" + Convert.ToString(l_cnt) + "歳";
						if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
						else l_queue.STR[2] = l_work_dt.MOJI;
						// Without 以降全て, the loop stops after the first row it adds.
						if (!l_l.b_以降全て) break;
						l_cnt++;
					}
				}
			}

			//	初節句
			if (l_l.b_初節句 && l_l.al_初節句.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_初節句死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_初節句) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					l_dt.DATE = l_p.birthday.DATE;
					l_dt.TO_DATE();
					// A boy's first festival is 5 May of his birth year if he was born before that
					// day, otherwise 5 May of the next year. Any other sex value uses 3 March the
					// same way. A girl born 2024-03-02 gets 2024-03-03, and one born 2024-03-03
					// gets 2025-03-03.
					if (l_p.sex == "男") {
						if (l_dt.MONTH >  5 || (l_dt.MONTH == 5 && l_dt.DAY >= 5)) l_dt.YEAR++;
						l_dt.MONTH = 5;
						l_dt.DAY = 5;
					}
					else {	//	l_p.sex == "女"
						if (l_dt.MONTH > 3 || (l_dt.MONTH == 3 && l_dt.DAY >= 3)) l_dt.YEAR++;
						l_dt.MONTH = 3;
						l_dt.DAY = 3;
					}
					l_dt.ABS_DATE();
					l_dt.TO_DATE();
					if (l_dt.YEAR < Convert.ToInt32(年度NUD.Value)) continue;
					if (!l_l.b_以降全て && l_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) continue;
					l_queue = new Program.QUEUE();
					s_al.Add(l_queue);
					l_queue.INT[0] = 50;
					l_queue.INT[1] = l_dt.DATE;
					l_queue.STR[0] = l_p.p.org_name;
					l_queue.STR[1] = "初節句";
					if (l_l.b_和暦表示) l_queue.STR[2] = l_dt.WAREKI;
					else l_queue.STR[2] = l_dt.MOJI;
				}
			}

			//	七五三
			if (l_l.b_七五三 && l_l.al_七五三等.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_七五三死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_七五三等) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;

					// Birthdays before 15 November use offsets one smaller than birthdays on or
					// after it. With 満年齢 set, the offsets are 3, 5 and 7 before the cutoff and 4,
					// 6 and 8 after it; otherwise they are 2, 4, 6 and 3, 5, 7. Each row's date is
					// then moved to 15 November of the shifted year, and the year filter is
					// written out inline.
					if (l_p.birthday.MONTH < 11 || (l_p.birthday.MONTH == 11 && l_p.birthday.DAY < 15)) {
						l_dt.MOJI = l_p.birthday.MOJI;
						if (l_l.b_七五三満年齢) {
							l_work_dt = l_dt.SHIFT_DATE(l_dt,3);
							// The three-year row goes to girls, and to boys only when b_男子三歳 is
							// set. The five-year row is only for 男 and the seven-year row only for
							// 女, so a sex value other than these two gets no 七五三 row.
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && (l_p.sex == "女" || (l_p.sex == "男" && l_l.b_男子三歳)) ) {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(満三歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,5);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "男") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(満五歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,7);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "女") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(満七歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
						}
						else {
							l_work_dt = l_dt.SHIFT_DATE(l_dt,2);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && (l_p.sex == "女" || (l_p.sex == "男" && l_l.b_男子三歳)) ) {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(数え三歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,4);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "男") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(数え五歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,6);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "女") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(数え七歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
						}
					}
					else {
						// Born on or after 15 November, so each offset is one more than the
						// matching one in the branch above.
						l_dt.MOJI = l_p.birthday.MOJI;
						if (l_l.b_七五三満年齢) {
							l_work_dt = l_dt.SHIFT_DATE(l_dt,4);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && (l_p.sex == "女" || (l_p.sex == "男" && l_l.b_男子三歳)) ) {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(満三歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,6);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "男") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(満五歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,8);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "女") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(満七歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
						}
						else {
							l_work_dt = l_dt.SHIFT_DATE(l_dt,3);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && (l_p.sex == "女" || (l_p.sex == "男" && l_l.b_男子三歳)) ) {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(数え三歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,5);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "男") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(数え五歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
							l_work_dt = l_dt.SHIFT_DATE(l_dt,7);
							if ((l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) && l_p.sex == "女") {
								l_queue = new Program.QUEUE();
								s_al.Add(l_queue);
								l_queue.INT[0] = 60;
								l_queue.STR[0] = l_p.p.org_name;
								l_queue.STR[1] = "七五三(数え七歳)";
								l_work_dt.MONTH = 11;
								l_work_dt.DAY = 15;
								l_work_dt.TO_STRING();
								if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
								else l_queue.STR[2] = l_work_dt.MOJI;
								l_queue.INT[1] =l_work_dt.DATE;
							}
						}
					}
				}
			}

			//	幼稚園

			if (l_l.b_幼稚園入園 && l_l.al_幼稚園入園.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_幼稚園死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_幼稚園入園) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					// Adds one row per age in al_保育園対象年齢. A child born before 2 April is shifted
					// by the age itself, and any later birthday by the age plus one. For example,
					// age 1 for a child born in May uses offset 2.
					foreach (int sl in l_l.al_保育園対象年齢) {
						l_dt.MOJI = l_p.birthday.MOJI;
						if (l_p.birthday.MONTH < 4 || (l_p.birthday.MONTH == 4 && l_p.birthday.DAY < 2)) {
							l_work_dt = l_dt.SHIFT_DATE(l_dt,sl);
						}
						else {
							l_work_dt = l_dt.SHIFT_DATE(l_dt,sl+1);
						}
						// Skips a shifted date that is not after the birthday, such as age 0 for a
						// child born before 2 April, whose offset is zero.
						if (l_work_dt.DATE <= l_p.birthday.DATE) continue;
						if (l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) {
							l_queue = new Program.QUEUE();
							s_al.Add(l_queue);
							l_queue.INT[0] = 70;
							l_queue.STR[0] = l_p.p.org_name;
							// Only ages 0 to 5 get a label prefix before 入園 is appended.
							switch (sl) {
								case 0:
									l_queue.STR[1] = "０歳児";
									break;
								case 1:
									l_queue.STR[1] = "１歳児";
									break;
								case 2:
									l_queue.STR[1] = "２歳児";
									break;
								case 3:
									l_queue.STR[1] = "３歳児(年少)";
									break;
								case 4:
									l_queue.STR[1] = "４歳児(年中)";
									break;
								case 5:
									l_queue.STR[1] = "５歳児(年長)";
									break;
							}
							l_queue.STR[1] += "入園";
							// The displayed date is 1 April of the shifted year.
							l_work_dt.MONTH = 4;
							l_work_dt.DAY = 1;
							l_work_dt.TO_STRING();
							if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
							else l_queue.STR[2] = l_work_dt.MOJI;
							l_queue.INT[1] =l_work_dt.DATE;
						}
					}
				}
			}

			//	小学校

			if (l_l.b_小学校入学 && l_l.al_小学校入学.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_小学校死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_小学校入学) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					foreach (String sl in l_l.al_学校) {
						l_dt.MOJI = l_p.birthday.MOJI;
						// Uses the same 2 April split as kindergarten. The offsets are 6, 12, 15
						// and 18 for birthdays before 2 April and one more each for later ones.
						// High school and technical college share an offset, as do junior college
						// and university.
						if (l_p.birthday.MONTH < 4 || (l_p.birthday.MONTH == 4 && l_p.birthday.DAY < 2)) {
							switch (sl) {
								case "小学校":
									l_cnt = 6;
									break;
								case "中学校":
									l_cnt = 12;
									break;
								case "高等学校":
								case "高等専門学校":
									l_cnt = 15;
									break;
								case "短期大学":
								case "大学":
									l_cnt = 18;
									break;
							}
						}
						else {
							switch (sl) {
								case "小学校":
									l_cnt = 7;
									break;
								case "中学校":
									l_cnt = 13;
									break;
								case "高等学校":
								case "高等専門学校":
									l_cnt = 16;
									break;
								case "短期大学":
								case "大学":
									l_cnt = 19;
									break;
							}
						}
						l_work_dt = l_dt.SHIFT_DATE(l_dt,l_cnt);
						if (l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) {
							l_queue = new Program.QUEUE();
							s_al.Add(l_queue);
							l_queue.INT[0] = 80;
							l_queue.STR[0] = l_p.p.org_name;
							// The school name from al_学校 becomes the label, with 入学 appended.
							l_queue.STR[1] = sl + "入学";
							l_work_dt.MONTH = 4;
							l_work_dt.DAY = 1;
							l_work_dt.TO_STRING();
							if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
							else l_queue.STR[2] = l_work_dt.MOJI;
							l_queue.INT[1] =l_work_dt.DATE;
						}
					}
				}
			}

			//	成人祝い
			if (l_l.b_成人祝い && l_l.al_成人祝い.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_成人祝い死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_成人祝い) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					// INP_DATE_CHECK runs on the birthday string before any field changes. The
					// date is then moved to 2 April of the year the person's school year began: a
					// birth on 2005-03-10 gives 2004-04-02, and one on 2005-05-10 gives
					// 2005-04-02.
					l_dt.MOJI = l_p.birthday.MOJI;
					l_dt.INP_DATE_CHECK();
					if (l_p.birthday.MONTH < 4 || (l_p.birthday.MONTH == 4 && l_p.birthday.DAY < 2)) {
						l_dt.YEAR--;
					}
					l_dt.MONTH=4;
					l_dt.DAY = 2;
					l_dt.TO_STRING();
					// With b_指定日 set, the shift from that 2 April is 20 and the ceremony falls on
					// a configured month and day. A zero month or day defaults to 15 August, and
					// that default is written into the shared settings. A configured date before 2
					// April moves one more year ahead.
					if (l_l.b_指定日) {
						l_work_dt = l_dt.SHIFT_DATE(l_dt,20);
						if (l_l.d_成人の日.MONTH == 0) l_l.d_成人の日.MONTH = 8;
						if (l_l.d_成人の日.DAY == 0) l_l.d_成人の日.DAY = 15;
						if (l_l.d_成人の日.MONTH < 4 || (l_l.d_成人の日.MONTH == 4 && l_l.d_成人の日.DAY == 1) ) {
							l_work_dt.YEAR++;
						}
						l_work_dt.MONTH = l_l.d_成人の日.MONTH;
						l_work_dt.DAY = l_l.d_成人の日.DAY;
						l_work_dt.TO_STRING();
					}
					else {
						// Otherwise the shift from the same 2 April is 21. Years before 2000 get
						// 15 January, and later years get a January day derived from DATE % 7 of 1
						// January.
						l_work_dt = l_dt.SHIFT_DATE(l_dt,21);
						if (l_work_dt.YEAR < 2000) {
							l_work_dt.MONTH = 1;
							l_work_dt.DAY = 15;
						}
						else {
							l_work_dt.MONTH = 1;
							l_work_dt.DAY = 1;
							l_work_dt.TO_STRING();
							// A remainder below 3 adds 9 minus the remainder to day 1, and any
							// other remainder adds 16 minus it. A remainder of 0 gives 10 January,
							// 2 gives 8 January, 3 gives 14 January and 6 gives 11 January.
							l_cnt = l_work_dt.DATE % 7;
							if (l_cnt < 3) l_work_dt.DAY += 9 - l_cnt;
							else l_work_dt.DAY += 16 - l_cnt;
						}
					}
					if (l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) {
						l_queue = new Program.QUEUE();
						s_al.Add(l_queue);
						l_queue.INT[0] = 90;
						l_queue.STR[0] = l_p.p.org_name;
						l_queue.STR[1] = "成人式";
						l_work_dt.TO_STRING();
						if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
						else l_queue.STR[2] = l_work_dt.MOJI;
						l_queue.INT[1] =l_work_dt.DATE;
					}
				}
			}

			//	長寿祝い
			if (l_l.b_長寿祝い && l_l.al_長寿項目.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					if (l_p.birthday.DATE == 0) continue;
					if (l_l.b_長寿祝い死亡者を除く && l_p.deathday.DATE != 0) continue;
					l_cnt=0;
					// Target people come from al_長寿祝い. The block itself is gated on al_長寿項目, the
					// list of selected celebrations.
					foreach (String s in l_l.al_長寿祝い) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					// Each selected celebration label is matched exactly, and its SHIFT_DATE
					// offset is the age written in the label. An unknown label sets l_cnt to 1 and
					// is skipped.
					foreach (String sl in l_l.al_長寿項目) {
						l_dt.MOJI = l_p.birthday.MOJI;
						l_cnt = 0;
						switch (sl) {
							case "還暦(60歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,60);
								break;
							case "緑寿(66歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,66);
								break;
							case "古希・古稀(70歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,70);
								break;
							case "喜寿(77歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,77);
								break;
							case "傘寿(80歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,80);
								break;
							case "米寿(88歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,88);
								break;
							case "卒寿・卆寿(90歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,90);
								break;
							case "白寿(99歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,99);
								break;
							case "百寿(100歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,100);
								break;
							case "茶寿(108歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,108);
								break;
							case "皇寿(111歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,111);
								break;
							case "大還暦(120歳)":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,120);
								break;
							default:
								l_cnt = 1;
								break;
						}
						if (l_cnt == 1) continue;
						if (l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) {
							l_queue = new Program.QUEUE();
							s_al.Add(l_queue);
							l_queue.INT[0] = 80;
							l_queue.STR[0] = l_p.p.org_name;
							l_queue.STR[1] = sl;
							if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
							else l_queue.STR[2] = l_work_dt.MOJI;
							l_queue.INT[1] =l_work_dt.DATE;
						}
					}
				}
			}

			//	年忌
			if (l_l.b_年忌 && l_l.al_年忌項目.Count != 0) {
				foreach (Program.PERSONAL l_p in l_l.al_PERSONAL) {
					// Memorial rites are dated from the death date, so people without one are
					// skipped.
					if (l_p.deathday.DATE == 0) continue;
					l_cnt=0;
					foreach (String s in l_l.al_年忌) {
						if (s == l_p.p.org_name) {
							l_cnt = 1;
							break;
						}
					}
					if (l_cnt == 0) continue;
					foreach (String sl in l_l.al_年忌項目) {
						// Both scratch dates are reset from the death-date string for every rite.
						// Day-count rites add to the absolute day number, counting the death day
						// as day one: 初七日 is the death date plus 6 and 四十九日 is plus 48. Yearly
						// rites use SHIFT_DATE with an offset one less than the number in the
						// name, except 一周忌, which uses 1. For example, 三回忌 uses 2 and 五十回忌 uses
						// 49.
						l_dt.MOJI = l_work_dt.MOJI = l_p.deathday.MOJI;
						l_cnt = 0;
						switch (sl) {
							case "初七日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 6;
								l_work_dt.TO_DATE();
								break;
							case "二七日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 13;
								l_work_dt.TO_DATE();
								break;
							case "三七日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 20;
								l_work_dt.TO_DATE();
								break;
							case "四七日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 27;
								l_work_dt.TO_DATE();
								break;
							case "五七日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 34;
								l_work_dt.TO_DATE();
								break;
							case "六七日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 41;
								l_work_dt.TO_DATE();
								break;
							case "四十九日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 48;
								l_work_dt.TO_DATE();
								break;
							case "百ケ日":
								l_work_dt.INP_DATE_CHECK();
								l_work_dt.DATE += 99;
								l_work_dt.TO_DATE();
								break;
							case "一周忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt,1);
								break;
							case "三回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 2);
								break;
							case "七回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 6);
								break;
							case "十三回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 12);
								break;
							case "十七回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 16);
								break;
							case "二十三回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 22);
								break;
							case "二十五回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 24);
								break;
							case "二十七回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 26);
								break;
							case "三十三回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 32);
								break;
							case "三十七回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 36);
								break;
							case "五十回忌":
								l_work_dt = l_dt.SHIFT_DATE(l_dt, 49);
								break;
							default:
								l_cnt = 1;
								break;
						}
						if (l_cnt == 1) continue;
						if (l_work_dt.YEAR == Convert.ToInt32(年度NUD.Value) || (l_l.b_以降全て && l_work_dt.YEAR >  Convert.ToInt32(年度NUD.Value)) ) {
							l_queue = new Program.QUEUE();
							s_al.Add(l_queue);
							// Code 31 is the only category the list draws in black.
							l_queue.INT[0] = 31;
							l_queue.STR[0] = l_p.p.org_name;
							l_queue.STR[1] = sl;
							if (l_l.b_和暦表示) l_queue.STR[2] = l_work_dt.WAREKI;
							else l_queue.STR[2] = l_work_dt.MOJI;
							l_queue.INT[1] =l_work_dt.DATE;
						}
					}
				}
			}


			// Both sorts swap the contents of the rows at positions i and j through the scratch
			// row r, rather than swapping the objects. After a swap, j is reset to i, so the inner
			// loop rescans the rest of the list against the new row at i. Name order compares
			// STR[0] case-sensitively in the current culture, and exactly equal names are ordered
			// by INT[1].
			if (名前順RB.Checked) {
				for (i = 0; i < s_al.Count - 1; i++) {
					p = (Program.QUEUE)s_al[i];
					for (j = i + 1; j < s_al.Count; j++) {
						q = (Program.QUEUE)s_al[j];
						if (String.Compare(p.STR[0], q.STR[0], false, System.Globalization.CultureInfo.CurrentCulture) > 0) {
							for (l_cnt = 0; l_cnt < 3; l_cnt++) r.STR[l_cnt] = p.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) p.STR[l_cnt] = q.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) q.STR[l_cnt] = r.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) r.INT[l_cnt] = p.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) p.INT[l_cnt] = q.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) q.INT[l_cnt] = r.INT[l_cnt];
							j = i;
						}
						else if (p.STR[0] == q.STR[0] && p.INT[1] > q.INT[1]) {
							for (l_cnt = 0; l_cnt < 3; l_cnt++) r.STR[l_cnt] = p.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) p.STR[l_cnt] = q.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) q.STR[l_cnt] = r.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) r.INT[l_cnt] = p.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) p.INT[l_cnt] = q.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) q.INT[l_cnt] = r.INT[l_cnt];
							j = i;
						}
					}
				}
			}
			else {
				// Date order sorts by INT[1], and rows with the same date are ordered by name in
				// the current culture.
				for (i = 0; i < s_al.Count - 1; i++) {
					p = (Program.QUEUE)s_al[i];
					for (j = i + 1; j < s_al.Count; j++) {
						q = (Program.QUEUE)s_al[j];
						if (p.INT[1] > q.INT[1]) {
							for (l_cnt = 0; l_cnt < 3; l_cnt++) r.STR[l_cnt] = p.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) p.STR[l_cnt] = q.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) q.STR[l_cnt] = r.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) r.INT[l_cnt] = p.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) p.INT[l_cnt] = q.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) q.INT[l_cnt] = r.INT[l_cnt];
							j = i;
						}
						else if (p.INT[1] == q.INT[1] && String.Compare(p.STR[0], q.STR[0], false, System.Globalization.CultureInfo.CurrentCulture) > 0) {
							for (l_cnt = 0; l_cnt < 3; l_cnt++) r.STR[l_cnt] = p.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) p.STR[l_cnt] = q.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 3; l_cnt++) q.STR[l_cnt] = r.STR[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) r.INT[l_cnt] = p.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) p.INT[l_cnt] = q.INT[l_cnt];
							for (l_cnt = 0; l_cnt < 2; l_cnt++) q.INT[l_cnt] = r.INT[l_cnt];
							j = i;
						}
					}
				}
			}

			// Rows appear in s_al order, with memorial rites in black and everything else in red.
			foreach (Program.QUEUE l_q in s_al) {
				System.Windows.Forms.ListViewItem li = new ListViewItem(l_q.STR[0]);
				li.SubItems.Add(l_q.STR[1]);
				li.SubItems.Add(l_q.STR[2]);
				if (l_q.INT[0] == 31) li.ForeColor = Color.Black;
				else li.ForeColor = Color.Red;
				行事LV.Items.Add(li);
			}

			// A width of -2 makes the ListView size each column to its header and contents, and
			// the last column also fills the remaining width.
			foreach (ColumnHeader ch in 行事LV.Columns) {
				ch.Width = -2;
			}
		}

		private void 年度NUD_ValueChanged_1(object sender, System.EventArgs e) {
			Program.L l_l = Program.L.GetInstance();

			// Stores the chosen year in the shared settings before rebuilding; the designer limits
			// the control to 0 through 9999.
			l_l.i_照会年度 = Convert.ToInt32(年度NUD.Value);
			set_行事LV();
		}

		private void 以降CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L l_l = Program.L.GetInstance();

			// Stores the later-years flag so the next rebuild and the next Load use it.
			l_l.b_以降全て = 以降CB.Checked;
			set_行事LV();
		}

		private void 行事LB_SelectedIndexChanged(object sender, System.EventArgs e) {
			Program.L l_l = Program.L.GetInstance();

			// Ignored while Load restores the selection. After that, every item's state is written
			// back, not only the one that changed.
			if (s_first) return;

			l_l.b_お七夜	    = 行事LB.GetSelected(0);
			l_l.b_お宮参り	    = 行事LB.GetSelected(1);
			l_l.b_御百日祝い    = 行事LB.GetSelected(2);
			l_l.b_初正月	    = 行事LB.GetSelected(3);
			l_l.b_誕生日	    = 行事LB.GetSelected(4);
			l_l.b_初節句	    = 行事LB.GetSelected(5);
			l_l.b_七五三	    = 行事LB.GetSelected(6);
			l_l.b_幼稚園入園    = 行事LB.GetSelected(7);
			l_l.b_小学校入学    = 行事LB.GetSelected(8);
			l_l.b_成人祝い	    = 行事LB.GetSelected(9);
			l_l.b_長寿祝い	    = 行事LB.GetSelected(10);
			l_l.b_年忌			= 行事LB.GetSelected(11);
			
			set_行事LV();
		}

		/// <summary>
		/// The Japanese-era flag is shared. Besides rebuilding this list, the handler refreshes any
		/// open individual and lineage query forms, invalidates the display-condition form and
		/// redraws the main family-tree form.
		/// </summary>
		private void 和暦表示CB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L l_l = Program.L.GetInstance();

			l_l.b_和暦表示 = 和暦表示CB.Checked;
			set_行事LV();
			if (myRoots.s_Form_家系図.s_個人照会 != null) myRoots.s_Form_家系図.s_個人照会.set_個人名CB();
			if (myRoots.s_Form_家系図.s_血統照会 != null) myRoots.s_Form_家系図.s_血統照会.set_親等照会LV();
			if (myRoots.s_Form_家系図.s_表示条件 != null) myRoots.s_Form_家系図.s_表示条件.Invalidate();
			myRoots.s_Form_家系図.Draw();
		}

		/// <summary>
		/// Keeps a single condition form. If none is open, it creates one placed at this form's
		/// right edge; otherwise it brings the open one forward.
		/// </summary>
		private void 対象条件B_Click(object sender, System.EventArgs e) {
			if (myRoots.s_Form_家系図.s_対象条件 == null) {
				myRoots.s_Form_家系図.s_対象条件 = new 対象条件();
				myRoots.s_Form_家系図.s_対象条件.s_location = new Point(Location.X + Width, Location.Y);
				myRoots.s_Form_家系図.s_対象条件.Show();
			}
			else myRoots.s_Form_家系図.s_対象条件.Focus();
		}

		/// <summary>
		/// Does nothing when the list is empty. Otherwise it copies the rows as tab-separated text
		/// with a header line and CRLF line ends, so a spreadsheet pastes them into columns. The
		/// true argument keeps the data on the clipboard after the program exits.
		/// </summary>
		private void クリップポートB_Click(object sender, System.EventArgs e) {
			if (s_al.Count == 0) return;
			String clip = "名前\t行事\t日付\r\n";
			foreach (Program.QUEUE l_q in s_al) {
				clip += l_q.STR[0] + "\t" + l_q.STR[1] + "\t" + l_q.STR[2] + "\r\n";
			}
			Clipboard.SetDataObject(clip, true);
		}

		/// <summary>
		/// Fires whenever either radio button is chosen, because choosing 日付順 unchecks this one. It
		/// stores the order in the settings and rebuilds the list.
		/// </summary>
		private void 名前順RB_CheckedChanged(object sender, System.EventArgs e) {
			Program.L l_l = Program.L.GetInstance();

			l_l.b_名前順 = 名前順RB.Checked;
			set_行事LV();
		}
	}
}
