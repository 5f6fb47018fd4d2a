/*
 * Lists al_画像ファイル of the Program.L singleton with a 32×32 thumbnail per entry and edits two
 * limits: i_読込上限サイズ in pixels and i_読込格納サイズ in M. 確定 stores both values, calls Program.GET_画像ファイル
 * to rebuild the list, redisplays it, saves with Program.Add_SAVE and redraws the main form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 画像ファイル : Form
	{
		private ListView データLV;
		private ColumnHeader ファイル名;
		private ColumnHeader 種類;
		private ColumnHeader パス;
		private Label 読込上限サイズL;
		private NumericUpDown 読込上限サイズNUD;
		private Label 読込格納サイズL;
		private NumericUpDown 読込格納サイズNUD;
		private Button 確定B;
		private IContainer components = null;

		public 画像ファイル()
		{
			InitializeComponent();
		}

		private void 画像ファイル_Load(object sender, EventArgs e)
		{
			this.Owner = myRoots.s_Form_家系図;
			Disp_データLV();
		}

		private void 画像ファイル_FormClosed(object sender, FormClosedEventArgs e)
		{
			myRoots.s_Form_家系図.s_画像ファイル = null;
		}

		private void 確定B_Click(object sender, EventArgs e)
		{
			Program.L l = Program.L.GetInstance();

			l.i_読込上限サイズ = (int)読込上限サイズNUD.Value;
			l.i_読込格納サイズ = (int)読込格納サイズNUD.Value;
			Program.GET_画像ファイル();
			Disp_データLV();
			Program.Add_SAVE();
			myRoots.s_Form_家系図.Draw();
		}

		public void Disp_データLV()
		{
			int i;
			Program.L l = Program.L.GetInstance();

			// Assigning a stored value outside 10–9999 or 10–4096 makes NumericUpDown throw
			// ArgumentOutOfRangeException.
			読込上限サイズNUD.Value = l.i_読込上限サイズ;
			読込格納サイズNUD.Value = l.i_読込格納サイズ;
			データLV.Items.Clear();
			ImageList imageList = new ImageList();
			imageList.ColorDepth = ColorDepth.Depth32Bit;
			imageList.ImageSize = new Size(32, 32);
			データLV.SmallImageList = imageList;

			i = 0;
			foreach (Program.QUEUE q in l.al_画像ファイル)
			{
				if (q.IMAGE == null)
				{
					imageList.Images.Add(SystemIcons.Question);
				}
				else
				{
					imageList.Images.Add(q.IMAGE);
				}

				// Images are added in the same order as rows, so the counter i is each row's image
				// index. An entry without IMAGE gets the question icon, which keeps that
				// alignment.
				ListViewItem li = new ListViewItem(q.STR[0], i);
				if (q.INT[0] == 1)
					li.SubItems.Add("画像");
				else
					li.SubItems.Add("対象外");
				li.SubItems.Add(q.STR[1]);
				データLV.Items.Add(li);

				i++;
			}

			foreach (ColumnHeader c in データLV.Columns)
			{
				c.Width = -2;
			}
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
			this.データLV = new ListView();
			this.ファイル名 = new ColumnHeader();
			this.種類 = new ColumnHeader();
			this.パス = new ColumnHeader();
			this.読込上限サイズL = new Label();
			this.読込上限サイズNUD = new NumericUpDown();
			this.読込格納サイズL = new Label();
			this.読込格納サイズNUD = new NumericUpDown();
			this.確定B = new Button();
			((ISupportInitialize)(this.読込上限サイズNUD)).BeginInit();
			((ISupportInitialize)(this.読込格納サイズNUD)).BeginInit();
			this.SuspendLayout();
			//
			// データLV
			//
			this.データLV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.データLV.Columns.AddRange(new ColumnHeader[] {
				this.ファイル名,
				this.種類,
				this.パス});
			this.データLV.FullRowSelect = true;
			this.データLV.GridLines = true;
			this.データLV.Location = new Point(0, 0);
			this.データLV.MultiSelect = false;
			this.データLV.Name = "データLV";
			this.データLV.Size = new Size(480, 200);
			this.データLV.TabIndex = 0;
			this.データLV.UseCompatibleStateImageBehavior = false;
			this.データLV.View = View.Details;
			//
			// ファイル名
			//
			this.ファイル名.Text = "ファイル名";
			//
			// 種類
			//
			this.種類.Text = "種類";
			//
			// パス
			//
			this.パス.Text = "パス";
			//
			// 読込上限サイズL
			//
			this.読込上限サイズL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.読込上限サイズL.AutoSize = true;
			this.読込上限サイズL.Location = new Point(8, 211);
			this.読込上限サイズL.Name = "読込上限サイズL";
			this.読込上限サイズL.Text = "読込上限サイズ(ピクセル)：";
			//
			// 読込上限サイズNUD
			//
			this.読込上限サイズNUD.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.読込上限サイズNUD.Location = new Point(160, 208);
			this.読込上限サイズNUD.Maximum = 9999;
			this.読込上限サイズNUD.Minimum = 10;
			this.読込上限サイズNUD.Name = "読込上限サイズNUD";
			this.読込上限サイズNUD.Size = new Size(60, 19);
			this.読込上限サイズNUD.TabIndex = 1;
			this.読込上限サイズNUD.Value = 600;
			//
			// 読込格納サイズL
			//
			this.読込格納サイズL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.読込格納サイズL.AutoSize = true;
			this.読込格納サイズL.Location = new Point(232, 211);
			this.読込格納サイズL.Name = "読込格納サイズL";
			this.読込格納サイズL.Text = "読込格納サイズ(M)：";
			//
			// 読込格納サイズNUD
			//
			this.読込格納サイズNUD.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.読込格納サイズNUD.Location = new Point(350, 208);
			this.読込格納サイズNUD.Maximum = 4096;
			this.読込格納サイズNUD.Minimum = 10;
			this.読込格納サイズNUD.Name = "読込格納サイズNUD";
			this.読込格納サイズNUD.Size = new Size(60, 19);
			this.読込格納サイズNUD.TabIndex = 2;
			this.読込格納サイズNUD.Value = 40;
			//
			// 確定B
			//
			this.確定B.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.確定B.Location = new Point(417, 206);
			this.確定B.Name = "確定B";
			this.確定B.Size = new Size(55, 23);
			this.確定B.TabIndex = 3;
			this.確定B.Text = "確定";
			this.確定B.UseVisualStyleBackColor = true;
			this.確定B.Click += new EventHandler(this.確定B_Click);
			//
			// 画像ファイル
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(480, 235);
			this.Controls.Add(this.確定B);
			this.Controls.Add(this.読込格納サイズNUD);
			this.Controls.Add(this.読込格納サイズL);
			this.Controls.Add(this.読込上限サイズNUD);
			this.Controls.Add(this.読込上限サイズL);
			this.Controls.Add(this.データLV);
			this.Name = "画像ファイル";
			this.Text = "画像ファイル";
			this.FormClosed += new FormClosedEventHandler(this.画像ファイル_FormClosed);
			this.Load += new EventHandler(this.画像ファイル_Load);
			((ISupportInitialize)(this.読込上限サイズNUD)).EndInit();
			((ISupportInitialize)(this.読込格納サイズNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
