/*
 * Shows every QUEUE in al_付随除外 of the Program.L singleton as one read-only row of four columns,
 * taken from STR[0] through STR[3], so each entry needs at least four strings. Disp_データLV is
 * public and clears the list before refilling it, so calling it again refreshes an open window.
 * Closing sets the main form's s_付随除外 to null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 付随除外 : Form
	{
		private ListView データLV;
		private ColumnHeader 氏名;
		private ColumnHeader 種類;
		private ColumnHeader 列;
		private ColumnHeader データ;
		private ToolTip toolTip1;
		private IContainer components = null;

		public 付随除外()
		{
			InitializeComponent();
		}

		private void 付随除外_Load(object sender, EventArgs e)
		{
			this.Owner = myRoots.s_Form_家系図;
			Disp_データLV();
		}

		private void 付随除外_FormClosed(object sender, FormClosedEventArgs e)
		{
			myRoots.s_Form_家系図.s_付随除外 = null;
		}

		public void Disp_データLV()
		{
			Program.L l = Program.L.GetInstance();

			データLV.Items.Clear();
			foreach (Program.QUEUE q in l.al_付随除外)
			{
				ListViewItem i;
				i = new ListViewItem(q.STR[0]);
				i.SubItems.Add(q.STR[1]);
				i.SubItems.Add(q.STR[2]);
				i.SubItems.Add(q.STR[3]);
				データLV.Items.Add(i);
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
			this.components = new Container();
			this.データLV = new ListView();
			this.氏名 = new ColumnHeader();
			this.種類 = new ColumnHeader();
			this.列 = new ColumnHeader();
			this.データ = new ColumnHeader();
			this.toolTip1 = new ToolTip(this.components);
			this.SuspendLayout();
			//
			// データLV
			//
			this.データLV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.データLV.Columns.AddRange(new ColumnHeader[] {
				this.氏名,
				this.種類,
				this.列,
				this.データ});
			this.データLV.FullRowSelect = true;
			this.データLV.GridLines = true;
			this.データLV.Location = new Point(0, 0);
			this.データLV.MultiSelect = false;
			this.データLV.Name = "データLV";
			this.データLV.Size = new Size(400, 120);
			this.データLV.TabIndex = 0;
			this.toolTip1.SetToolTip(this.データLV, "家系図に表示されていない付随情報です。");
			this.データLV.UseCompatibleStateImageBehavior = false;
			this.データLV.View = View.Details;
			//
			// 氏名
			//
			this.氏名.Text = "氏名";
			//
			// 種類
			//
			this.種類.Text = "種類";
			//
			// 列
			//
			this.列.Text = "列";
			//
			// データ
			//
			this.データ.Text = "データ";
			//
			// 付随除外
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(400, 120);
			this.Controls.Add(this.データLV);
			this.Name = "付随除外";
			this.Text = "付随除外";
			this.FormClosed += new FormClosedEventHandler(this.付随除外_FormClosed);
			this.Load += new EventHandler(this.付随除外_Load);
			this.ResumeLayout(false);
		}
	}
}
