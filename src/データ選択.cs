/*
 * Lets the user pick one entry from s_al in a small list window, then writes that entry's INT[0]
 * to s_Form_家系図.s_データ選択_pos and closes. Callers fill s_al and s_location before showing the form.
 * On load, each entry's INT[0] indexes al_HEADER to show that header's kind and its text or file
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public class データ選択 : Form
	{
		public static データ選択 s_Form_データ選択;
		public System.Collections.ArrayList s_al = new System.Collections.ArrayList();
		public Point s_location;

		private Label label1;
		private ListView データLV;
		private ColumnHeader NO;
		private ColumnHeader 種別;
		private ColumnHeader データ;
		private ToolTip toolTip1;
		private IContainer components = null;

		public データ選択()
		{
			InitializeComponent();
		}

		private void データ選択_Load(object sender, EventArgs e)
		{
			Program.HEADER	d;

			Program.L	f = Program.L.GetInstance();

			s_Form_データ選択 = this;
			this.Owner = myRoots.s_Form_家系図;
			this.Location = s_location;
			// Resetting to -1 first means closing without a pick, including the empty case below,
			// leaves -1.
			myRoots.s_Form_家系図.s_データ選択_pos = -1;

			if( s_al.Count == 0 ){
				this.Close();
				return;
			}

			データLV.Items.Clear();

			foreach (Program.QUEUE g in s_al)
			{
				d = (Program.HEADER)f.al_HEADER[g.INT[0]];

				ListViewItem i;
				i = new ListViewItem(g.INT[0].ToString());
				// Kinds other than 1 and 2 get a row with only the NO column.
				switch (d.KIND)
				{
					case 1:
						i.SubItems.Add("テキスト");
						i.SubItems.Add(d.TEXT);
						break;
					case 2:
						i.SubItems.Add("画像");
						i.SubItems.Add(d.下位パスファイル名);
						break;
				}
				データLV.Items.Add(i);
			}

			foreach (ColumnHeader c in データLV.Columns)
			{
				c.Width = -2;
			}
		}

		private void データLV_SelectedIndexChanged(object sender, EventArgs e)
		{
			Program.QUEUE	d;

			if (データLV.SelectedIndices.Count == 0) return;

			System.Windows.Forms.ListView.SelectedIndexCollection sic = データLV.SelectedIndices;
			// Row indices match s_al because load adds exactly one row per entry, in order.
			d = (Program.QUEUE)s_al[sic[0]];

			myRoots.s_Form_家系図.s_データ選択_pos = d.INT[0];
			this.Close();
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(データ選択));
			this.label1 = new Label();
			this.データLV = new ListView();
			this.NO = new ColumnHeader();
			this.種別 = new ColumnHeader();
			this.データ = new ColumnHeader();
			this.toolTip1 = new ToolTip(this.components);
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(21, 3);
			this.label1.Name = "label1";
			this.label1.Size = new Size(122, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "データを選択して下さい。";
			//
			// データLV
			//
			this.データLV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.データLV.Columns.AddRange(new ColumnHeader[] {
				this.NO,
				this.種別,
				this.データ});
			this.データLV.FullRowSelect = true;
			this.データLV.GridLines = true;
			this.データLV.Location = new Point(1, 18);
			this.データLV.MultiSelect = false;
			this.データLV.Name = "データLV";
			this.データLV.Size = new Size(397, 75);
			this.データLV.TabIndex = 5;
			this.toolTip1.SetToolTip(this.データLV, "変更対象データを選択して下さい。");
			this.データLV.UseCompatibleStateImageBehavior = false;
			this.データLV.View = View.Details;
			this.データLV.SelectedIndexChanged += new EventHandler(this.データLV_SelectedIndexChanged);
			//
			// NO
			//
			this.NO.Text = "NO";
			//
			// 種別
			//
			this.種別.Text = "種別";
			//
			// データ
			//
			this.データ.Text = "データ";
			//
			// データ選択
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(398, 92);
			this.Controls.Add(this.データLV);
			this.Controls.Add(this.label1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "データ選択";
			this.Text = "データ選択";
			this.Load += new EventHandler(this.データ選択_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
