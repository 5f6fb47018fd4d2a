/*
 * Converts between Western and era dates using Program.DATE_CNV and the era table al_和暦 of the
 * Program.L singleton. Western to era treats a non-null INP_DATE_CHECK result as error text and
 * otherwise reads WAREKI. Era to Western walks the table from era to year to month nodes through
 * al_右. A year absent from the table falls back to counting on from the last era.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 和暦変換 : Form
	{
		private Label 西暦L;
		private Label 和暦L;
		private TextBox 西暦TB;
		private TextBox 和暦TB;
		private Button 和暦変換B;
		private Button 西暦変換B;
		private ToolTip toolTip1;
		private IContainer components = null;

		public 和暦変換()
		{
			InitializeComponent();
		}

		private void 和暦変換_Load(object sender, EventArgs e)
		{
			this.Owner = myRoots.s_Form_家系図;
		}

		private void 和暦変換_FormClosed(object sender, FormClosedEventArgs e)
		{
			myRoots.s_Form_家系図.s_和暦変換 = null;
		}

		// 西暦 → 和暦
		private void 和暦変換B_Click(object sender, EventArgs e)
		{
			string st;
			Program.DATE_CNV dt = new Program.DATE_CNV();

			dt.MOJI = 西暦TB.Text;
			st = dt.INP_DATE_CHECK();
			if (st != null)
			{
				MessageBox.Show("西暦がエラーです(" + st + ")。", "エラー");
				return;
			}
			和暦TB.Text = dt.WAREKI;
		}

		// 和暦 → 西暦
		private void 西暦変換B_Click(object sender, EventArgs e)
		{
			int pos, 日;
			string ws, 年, 月;
			Program.QUEUE 年Q = null, 月Q = null, 元号Q;
			Program.DATE_CNV dt = new Program.DATE_CNV();
			Program.L l = Program.L.GetInstance();

			ws = 和暦TB.Text.Trim();
			if (ws == "") return;
			try
			{
				// If 年, 月 or 日 is missing, IndexOf gives -1 and Substring throws, so the catch
				// below leads to the error message. A non-numeric day fails the same way.
				pos = ws.IndexOf("年");
				年 = ws.Substring(0, pos);
				ws = ws.Substring(pos + 1);
				pos = ws.IndexOf("月");
				月 = ws.Substring(0, pos);
				ws = ws.Substring(pos + 1);
				pos = ws.IndexOf("日");
				日 = Convert.ToInt32(ws.Substring(0, pos));

				// 元号(年) → 月 → 日
				foreach (Program.QUEUE q1 in l.al_和暦)
				{
					foreach (Program.QUEUE q2 in q1.al_右)
					{
						// There is no break, so when several year nodes match, the last one wins.
						if (q2.STR[0] == 年) 年Q = q2;
					}
				}
				if (年Q != null)
				{
					foreach (Program.QUEUE q3 in 年Q.al_右)
					{
						if (q3.STR[0] == 月) 月Q = q3;
					}
					if (月Q != null && 日 >= 月Q.INT[1] && 日 < 月Q.INT[1] + 月Q.INT[2])
					{
						// The range check makes INT[1] the month's first day number and INT[2] its
						// day count, with INT[0] the DATE of day INT[1]. For example, INT[1]=1,
						// INT[2]=30 and 日=15 give DATE = INT[0]+14.
						dt.DATE = 月Q.INT[0] + 日 - 月Q.INT[1];
						dt.TO_DATE();
						西暦TB.Text = dt.MOJI;
						return;
					}
				}
				else
				{
					// 換暦の後(令和2年以降)は、グレゴリオ暦
					元号Q = (Program.QUEUE)l.al_和暦[l.al_和暦.Count - 1];
					if (年.StartsWith(元号Q.STR[0]))
					{
						// The year is INT[0] + n - 1, so if that INT[0] were 2019, "令和3" would
						// give 2021. The result is accepted only if converting it back reproduces
						// the input text exactly.
						dt.MOJI = Convert.ToString(元号Q.INT[0] + Convert.ToInt32(年.Substring(元号Q.STR[0].Length)) - 1)
								+ "/" + 月 + "/" + Convert.ToString(日);
						if (dt.INP_DATE_CHECK() == null && dt.WAREKI == 和暦TB.Text.Trim())
						{
							西暦TB.Text = dt.MOJI;
							return;
						}
					}
				}
			}
			catch
			{
			}
			MessageBox.Show("和暦(" + 和暦TB.Text + ")がエラーです。", "エラー");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.西暦L = new Label();
			this.和暦L = new Label();
			this.西暦TB = new TextBox();
			this.和暦TB = new TextBox();
			this.和暦変換B = new Button();
			this.西暦変換B = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.SuspendLayout();
			//
			// 西暦L
			//
			this.西暦L.AutoSize = true;
			this.西暦L.Location = new Point(8, 12);
			this.西暦L.Name = "西暦L";
			this.西暦L.Size = new Size(35, 12);
			this.西暦L.TabIndex = 0;
			this.西暦L.Text = "西暦：";
			//
			// 西暦TB
			//
			this.西暦TB.Location = new Point(48, 9);
			this.西暦TB.Name = "西暦TB";
			this.西暦TB.Size = new Size(150, 19);
			this.西暦TB.TabIndex = 1;
			this.toolTip1.SetToolTip(this.西暦TB, "西暦(グレゴリオ暦)を「年/月/日」で入力します。\r\n例：1950/4/1");
			//
			// 和暦変換B
			//
			this.和暦変換B.Location = new Point(204, 7);
			this.和暦変換B.Name = "和暦変換B";
			this.和暦変換B.Size = new Size(75, 23);
			this.和暦変換B.TabIndex = 2;
			this.和暦変換B.Text = "和暦へ";
			this.toolTip1.SetToolTip(this.和暦変換B, "西暦を和暦(元号)に変換します。");
			this.和暦変換B.UseVisualStyleBackColor = true;
			this.和暦変換B.Click += new EventHandler(this.和暦変換B_Click);
			//
			// 和暦L
			//
			this.和暦L.AutoSize = true;
			this.和暦L.Location = new Point(8, 41);
			this.和暦L.Name = "和暦L";
			this.和暦L.Size = new Size(35, 12);
			this.和暦L.TabIndex = 3;
			this.和暦L.Text = "和暦：";
			//
			// 和暦TB
			//
			this.和暦TB.Location = new Point(48, 38);
			this.和暦TB.Name = "和暦TB";
			this.和暦TB.Size = new Size(150, 19);
			this.和暦TB.TabIndex = 4;
			this.toolTip1.SetToolTip(this.和暦TB, "和暦を「元号年月日」で入力します。\r\n例：昭和25年4月1日");
			//
			// 西暦変換B
			//
			this.西暦変換B.Location = new Point(204, 36);
			this.西暦変換B.Name = "西暦変換B";
			this.西暦変換B.Size = new Size(75, 23);
			this.西暦変換B.TabIndex = 5;
			this.西暦変換B.Text = "西暦へ";
			this.toolTip1.SetToolTip(this.西暦変換B, "和暦(元号)を西暦に変換します。");
			this.西暦変換B.UseVisualStyleBackColor = true;
			this.西暦変換B.Click += new EventHandler(this.西暦変換B_Click);
			//
			// 和暦変換
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(287, 67);
			this.Controls.Add(this.西暦変換B);
			this.Controls.Add(this.和暦TB);
			this.Controls.Add(this.和暦L);
			this.Controls.Add(this.和暦変換B);
			this.Controls.Add(this.西暦TB);
			this.Controls.Add(this.西暦L);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "和暦変換";
			this.Text = "和暦変換";
			this.FormClosed += new FormClosedEventHandler(this.和暦変換_FormClosed);
			this.Load += new EventHandler(this.和暦変換_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
