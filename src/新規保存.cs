/*
 * Dialog that asks for a new ini file name and checks it. On success it stores the full path
 * beside the executable and the bare name on the shared L instance, then closes. Cancelling closes
 * without changing either value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 新規保存 : Form
	{
		private Label ファイル名L;
		private TextBox ファイル名TB;
		private Button 保存B;
		private Button 取消B;
		private ToolTip toolTip1;
		private IContainer components = null;

		public 新規保存()
		{
			InitializeComponent();
		}

		private void 保存B_Click(object sender, EventArgs e)
		{
			string st, file;
			Program.L l = Program.L.GetInstance();

			file = ファイル名TB.Text.Trim();
			if (file == "")
			{
				MessageBox.Show("ファイル名を入力して下さい。", "エラー");
				return;
			}
			// Check_omit_CHAR may rewrite file through its ref parameter; a non-null result is an
			// error message to show.
			st = Program.Check_omit_CHAR(ref file);
			if (st != null)
			{
				MessageBox.Show(st, "エラー");
				return;
			}
			if (file.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
			{
				MessageBox.Show("ファイル名に使用出来ない記号が在ります。", "エラー");
				return;
			}
			// Get_ini_Files runs before the loop over l.al_ini_Files, and names are compared
			// ignoring case.
			Program.Get_ini_Files();
			foreach (string n in l.al_ini_Files)
			{
				if (n.ToLower() == file.ToLower())
				{
					MessageBox.Show("ini_File(" + file + ")は既に在ります。", "エラー");
					return;
				}
			}
			l.st_INIFILE_PATH = Application.StartupPath + "\\" + file + ".ini";
			l.st_INIFILE_NAME = file;
			this.Close();
		}

		private void 取消B_Click(object sender, EventArgs e)
		{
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

		/// <summary>
		/// The AcceptButton and CancelButton set below make Enter save and Esc cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.ファイル名L = new Label();
			this.ファイル名TB = new TextBox();
			this.保存B = new Button();
			this.取消B = new Button();
			this.toolTip1 = new ToolTip(this.components);
			this.SuspendLayout();
			//
			// ファイル名L
			//
			this.ファイル名L.AutoSize = true;
			this.ファイル名L.Location = new Point(8, 12);
			this.ファイル名L.Name = "ファイル名L";
			this.ファイル名L.Size = new Size(59, 12);
			this.ファイル名L.TabIndex = 0;
			this.ファイル名L.Text = "ファイル名：";
			//
			// ファイル名TB
			//
			this.ファイル名TB.Location = new Point(72, 9);
			this.ファイル名TB.Name = "ファイル名TB";
			this.ファイル名TB.Size = new Size(200, 19);
			this.ファイル名TB.TabIndex = 1;
			this.toolTip1.SetToolTip(this.ファイル名TB, "・新しいini_Fileの名前(拡張子「.ini」は不要)を入力します。\r\n・実行ファイルと同一のフォルダに保存します。");
			//
			// 保存B
			//
			this.保存B.Location = new Point(116, 38);
			this.保存B.Name = "保存B";
			this.保存B.Size = new Size(75, 23);
			this.保存B.TabIndex = 2;
			this.保存B.Text = "保存";
			this.保存B.UseVisualStyleBackColor = true;
			this.保存B.Click += new EventHandler(this.保存B_Click);
			//
			// 取消B
			//
			this.取消B.Location = new Point(197, 38);
			this.取消B.Name = "取消B";
			this.取消B.Size = new Size(75, 23);
			this.取消B.TabIndex = 3;
			this.取消B.Text = "取消";
			this.取消B.UseVisualStyleBackColor = true;
			this.取消B.Click += new EventHandler(this.取消B_Click);
			//
			// 新規保存
			//
			this.AcceptButton = this.保存B;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.取消B;
			this.ClientSize = new Size(280, 69);
			this.Controls.Add(this.取消B);
			this.Controls.Add(this.保存B);
			this.Controls.Add(this.ファイル名TB);
			this.Controls.Add(this.ファイル名L);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "新規保存";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "新規保存";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
