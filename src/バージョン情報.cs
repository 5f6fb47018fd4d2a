/*
 * On Load the dialog takes the main form in myRoots.s_Form_家系図 as its owner and fills two
 * auto-sized labels with Application.ProductName and the executing assembly's four-part version.
 * On close it sets the main form's s_バージョン情報 back to null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class バージョン情報 : Form
	{
		private Label 製品名L;
		private Label バージョンL;
		private IContainer components = null;

		public バージョン情報()
		{
			InitializeComponent();
		}

		private void バージョン情報_Load(object sender, EventArgs e)
		{
			this.Owner = myRoots.s_Form_家系図;
			製品名L.Text = Application.ProductName;
			バージョンL.Text = "バージョン " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private void バージョン情報_FormClosed(object sender, FormClosedEventArgs e)
		{
			myRoots.s_Form_家系図.s_バージョン情報 = null;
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
			this.製品名L = new Label();
			this.バージョンL = new Label();
			this.SuspendLayout();
			//
			// 製品名L
			//
			this.製品名L.AutoSize = true;
			this.製品名L.Location = new Point(20, 16);
			this.製品名L.Name = "製品名L";
			this.製品名L.Size = new Size(0, 12);
			this.製品名L.TabIndex = 0;
			//
			// バージョンL
			//
			this.バージョンL.AutoSize = true;
			this.バージョンL.Location = new Point(20, 40);
			this.バージョンL.Name = "バージョンL";
			this.バージョンL.Size = new Size(0, 12);
			this.バージョンL.TabIndex = 1;
			//
			// バージョン情報
			//
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(240, 68);
			this.Controls.Add(this.バージョンL);
			this.Controls.Add(this.製品名L);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "バージョン情報";
			this.ShowInTaskbar = false;
			this.Text = "バージョン情報";
			this.FormClosed += new FormClosedEventHandler(this.バージョン情報_FormClosed);
			this.Load += new EventHandler(this.バージョン情報_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
