using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public class 参照ファイル : Form
	{
		public static 参照ファイル s_Form_参照ファイル;
		public System.Collections.ArrayList s_al = new System.Collections.ArrayList();

		public Point s_pos = new Point();
		public string s_path;

		private ListView 参照ファイルLV;
		private ColumnHeader ファイル名;
		private ColumnHeader パス;
		private ColumnHeader 種類;
		private IContainer components = null;

		public 参照ファイル()
		{
			InitializeComponent();
		}

		private void 参照ファイル_Load(object sender, EventArgs e)
		{
			int i;

			Program.IMAGE b = new Program.IMAGE();
			Program.L g = Program.L.GetInstance();

			s_Form_参照ファイル = this;
			this.Owner = myRoots.s_Form_家系図;
			this.Location = s_pos;

			string[] a;
			// Searches every subfolder. If nothing is found it returns before clearing, so the
			// previous s_al contents stay.
			a = System.IO.Directory.GetFiles(s_path,"*.*",System.IO.SearchOption.AllDirectories);
			if (a.Length == 0) return;

			s_al.Clear();

			foreach (string s in a)
			{
				// Skips any path with "~" anywhere in it, folder names included.
				i = s.IndexOf("~");
				if (i != -1) continue;

				Program.QUEUE d = new Program.QUEUE();
				d.STR[0] = s;
				d.STR[1] = System.IO.Path.GetFileName(s);
				// Compared in lower case, so "Desktop.INI" is skipped too.
				if( d.STR[1].ToLower() == "desktop.ini" ){
					continue;
				}
				d.STR[2] = System.IO.Path.GetExtension(s);
				s_al.Add(d);
			}

			参照ファイルLV.Items.Clear();
			ImageList imageList = new ImageList();
			参照ファイルLV.SmallImageList = imageList;
			参照ファイルLV.LargeImageList = imageList;

			i = 0;
			foreach (Program.QUEUE d in s_al)
			{
				b.path = d.STR[0];
				Program.GET_ICON_FILE(b);
				if (b.icon == null)
				{
					imageList.Images.Add(SystemIcons.Question);
				}
				else
				{
					imageList.Images.Add(b.icon);
				}

				// Exactly one image is added per entry above, so i is both the image index and the
				// row index.
				ListViewItem li = new ListViewItem(d.STR[1], i);

				try
				{
					// A file that loads as a Bitmap is labelled 画像. Anything that throws,
					// including unreadable images, becomes 起動.
					using (Bitmap bmp = new Bitmap(d.STR[0].Replace('\\', System.IO.Path.DirectorySeparatorChar)))
					{
						li.SubItems.Add("画像");
					}
				}
				catch
				{
					li.SubItems.Add("起動");
				}
				li.SubItems.Add(d.STR[0]);
				参照ファイルLV.Items.Add(li);

				i++;
			}


			foreach (ColumnHeader c in 参照ファイルLV.Columns)
			{
				// -2 sizes each column to the wider of its header and its content.
				c.Width = -2;
			}

			if (参照ファイルLV.Items.Count == 0) return;

			Rectangle r = new Rectangle();
			r = 参照ファイルLV.Items[0].Bounds;

			// Window height needed to show every row. E.g. border 4, caption 23, first row Y 25,
			// row height 17, 5 rows, scroll bar 17 gives 8+23+4+25+85+17 = 162.
			i = SystemInformation.FrameBorderSize.Height * 2 + SystemInformation.CaptionHeight + 4 + r.Y + r.Height * s_al.Count + SystemInformation.HorizontalScrollBarHeight;
			if (this.Height < i)
			{
				// Only grows the window, capped at p_max_size.Y.
				if (i > g.p_max_size.Y) i = g.p_max_size.Y;
				this.Height = i;
			}
			// Moves the window back so it stays inside p_max_size.
			if ( this.Location.Y + this.Height > g.p_max_size.Y) this.Location = new Point(this.Location.X ,g.p_max_size.Y - this.Height);
			if (this.Location.X + this.Width > g.p_max_size.X) this.Location = new Point(g.p_max_size.X - this.Width ,this.Location.Y);
		}

		private void 参照ファイルLV_SelectedIndexChanged(object sender, EventArgs e)
		{
			Program.QUEUE	d;

			if (参照ファイルLV.SelectedIndices.Count == 0) return;

			System.Windows.Forms.ListView.SelectedIndexCollection sic = 参照ファイルLV.SelectedIndices;
			// s_al and the list rows share one order, so the row index maps straight to s_al.
			d = (Program.QUEUE)s_al[sic[0]];

			myRoots.s_Form_家系図.参照表示( d.STR[0] , new Rectangle(this.Location , this.Size) );
			// Clearing lets the same file be chosen again. The re-entered event sees no selection
			// and returns.
			参照ファイルLV.SelectedIndices.Clear();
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(参照ファイル));
			this.参照ファイルLV = new ListView();
			this.ファイル名 = new ColumnHeader();
			this.種類 = new ColumnHeader();
			this.パス = new ColumnHeader();
			this.SuspendLayout();
			//
			// 参照ファイルLV
			//
			this.参照ファイルLV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.参照ファイルLV.Columns.AddRange(new ColumnHeader[] {
				this.ファイル名,
				this.種類,
				this.パス});
			this.参照ファイルLV.FullRowSelect = true;
			this.参照ファイルLV.GridLines = true;
			this.参照ファイルLV.Location = new Point(0, 0);
			this.参照ファイルLV.MultiSelect = false;
			this.参照ファイルLV.Name = "参照ファイルLV";
			this.参照ファイルLV.Size = new Size(192, 94);
			this.参照ファイルLV.TabIndex = 2;
			this.参照ファイルLV.UseCompatibleStateImageBehavior = false;
			this.参照ファイルLV.View = View.Details;
			this.参照ファイルLV.SelectedIndexChanged += new EventHandler(this.参照ファイルLV_SelectedIndexChanged);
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
			// 参照ファイル
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(194, 94);
			this.Controls.Add(this.参照ファイルLV);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "参照ファイル";
			this.Text = "参照ファイル";
			this.Load += new EventHandler(this.参照ファイル_Load);
			this.ResumeLayout(false);
		}
	}
}
