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

		public void Disp_データLV()
		{
			int i;
			Program.L l = Program.L.GetInstance();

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
			this.データLV.Size = new Size(400, 200);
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
			// 画像ファイル
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(400, 200);
			this.Controls.Add(this.データLV);
			this.Name = "画像ファイル";
			this.Text = "画像ファイル";
			this.FormClosed += new FormClosedEventHandler(this.画像ファイル_FormClosed);
			this.Load += new EventHandler(this.画像ファイル_Load);
			this.ResumeLayout(false);
		}
	}
}
