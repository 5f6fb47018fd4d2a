/*
 * Keeps registered folders in al_PATH of the Program.L singleton, each QUEUE holding the typed
 * path in STR[0] and the resolved one in STR[1]. Adding resolves the folder and checks that it
 * exists before calling Program.Add_PATH. Adding and deleting then both call Program.Add_SAVE,
 * rebuild the list and redraw the main form. Disp_パスLV adds rows in al_PATH order, so a selected
 * row's index is also its al_PATH index, which deletion relies on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class パス登録 : Form
	{
		private Label パスL;
		private TextBox パスTB;
		private Button 追加B;
		private Button 削除B;
		private ListView パスLV;
		private ColumnHeader 登録パス;
		private ColumnHeader 実パス;
		private ToolTip toolTip1;
		private IContainer components = null;

		public パス登録()
		{
			InitializeComponent();
		}

		private void パス登録_Load(object sender, EventArgs e)
		{
			this.Owner = myRoots.s_Form_家系図;
			Disp_パスLV();
		}

		private void パス登録_FormClosed(object sender, FormClosedEventArgs e)
		{
			myRoots.s_Form_家系図.s_パス登録 = null;
		}

		private void Disp_パスLV()
		{
			Program.L l = Program.L.GetInstance();

			パスLV.Items.Clear();
			foreach (Program.QUEUE q in l.al_PATH)
			{
				ListViewItem i;
				i = new ListViewItem(q.STR[0]);
				i.SubItems.Add(q.STR[1]);
				パスLV.Items.Add(i);
			}
			foreach (ColumnHeader c in パスLV.Columns)
			{
				c.Width = -2;
			}
		}

		private void 追加B_Click(object sender, EventArgs e)
		{
			string st_tmp1, st_tmp2;

			st_tmp1 = パスTB.Text.Trim();
			if (st_tmp1 == "") return;
			// A path with no colon counts as relative to the executable's folder, except a rooted
			// path on Unix. So "data" becomes StartupPath + "\data", while "D:\x", or "/home/x" on
			// Unix, is kept as typed.
			if (st_tmp1.IndexOf(":") == -1 && !(Environment.OSVersion.Platform == PlatformID.Unix && System.IO.Path.IsPathRooted(st_tmp1)))
				st_tmp2 = Application.StartupPath + "\\" + st_tmp1;
			else
				st_tmp2 = st_tmp1;
			if (!System.IO.Directory.Exists(st_tmp2))
			{
				MessageBox.Show("パス(" + st_tmp2 + ")が存在しません。", "警告");
				return;
			}
			Program.Add_PATH(st_tmp1, st_tmp2);
			Program.Add_SAVE();
			パスTB.Text = "";
			Disp_パスLV();
			myRoots.s_Form_家系図.Draw();
		}

		private void 削除B_Click(object sender, EventArgs e)
		{
			Program.L l = Program.L.GetInstance();

			if (パスLV.SelectedIndices.Count == 0) return;
			l.al_PATH.RemoveAt(パスLV.SelectedIndices[0]);
			Program.Add_SAVE();
			Disp_パスLV();
			myRoots.s_Form_家系図.Draw();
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
			this.パスL = new Label();
			this.パスTB = new TextBox();
			this.追加B = new Button();
			this.削除B = new Button();
			this.パスLV = new ListView();
			this.登録パス = new ColumnHeader();
			this.実パス = new ColumnHeader();
			this.toolTip1 = new ToolTip(this.components);
			this.SuspendLayout();
			//
			// パスL
			//
			this.パスL.AutoSize = true;
			this.パスL.Location = new Point(4, 9);
			this.パスL.Name = "パスL";
			this.パスL.Size = new Size(35, 12);
			this.パスL.TabIndex = 0;
			this.パスL.Text = "パス：";
			//
			// パスTB
			//
			this.パスTB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.パスTB.Location = new Point(40, 6);
			this.パスTB.Name = "パスTB";
			this.パスTB.Size = new Size(252, 19);
			this.パスTB.TabIndex = 1;
			this.toolTip1.SetToolTip(this.パスTB, "・「参照」するフォルダのパスを入力します。\r\n・「:」の無いパスは、実行ファイルのフォルダからの相対パスです。");
			//
			// 追加B
			//
			this.追加B.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.追加B.Location = new Point(298, 4);
			this.追加B.Name = "追加B";
			this.追加B.Size = new Size(50, 23);
			this.追加B.TabIndex = 2;
			this.追加B.Text = "追加";
			this.toolTip1.SetToolTip(this.追加B, "入力したパスを登録します。");
			this.追加B.UseVisualStyleBackColor = true;
			this.追加B.Click += new EventHandler(this.追加B_Click);
			//
			// 削除B
			//
			this.削除B.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.削除B.Location = new Point(354, 4);
			this.削除B.Name = "削除B";
			this.削除B.Size = new Size(50, 23);
			this.削除B.TabIndex = 3;
			this.削除B.Text = "削除";
			this.toolTip1.SetToolTip(this.削除B, "選択したパスを登録から外します。");
			this.削除B.UseVisualStyleBackColor = true;
			this.削除B.Click += new EventHandler(this.削除B_Click);
			//
			// パスLV
			//
			this.パスLV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.パスLV.Columns.AddRange(new ColumnHeader[] {
				this.登録パス,
				this.実パス});
			this.パスLV.FullRowSelect = true;
			this.パスLV.GridLines = true;
			this.パスLV.HideSelection = false;
			this.パスLV.Location = new Point(0, 32);
			this.パスLV.MultiSelect = false;
			this.パスLV.Name = "パスLV";
			this.パスLV.Size = new Size(410, 110);
			this.パスLV.TabIndex = 4;
			this.パスLV.UseCompatibleStateImageBehavior = false;
			this.パスLV.View = View.Details;
			//
			// 登録パス
			//
			this.登録パス.Text = "登録パス";
			//
			// 実パス
			//
			this.実パス.Text = "実パス";
			//
			// パス登録
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(410, 142);
			this.Controls.Add(this.パスLV);
			this.Controls.Add(this.削除B);
			this.Controls.Add(this.追加B);
			this.Controls.Add(this.パスTB);
			this.Controls.Add(this.パスL);
			this.Name = "パス登録";
			this.Text = "パス登録";
			this.FormClosed += new FormClosedEventHandler(this.パス登録_FormClosed);
			this.Load += new EventHandler(this.パス登録_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
