/*
 * Shows the names in the shared Program.L instance's al_ini_Files as tiles and lets the user pick
 * one with a click. Load fills the list, then sizes and centres the window from p_max_size so the
 * tiles fit. The click handler writes the chosen file's path and name back to the shared instance,
 * sets s_select and closes the form. FormClosing sets b_stop when the form closes without a pick,
 * and Resize keeps the window at least the size recorded at load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 家系
{
	/// <summary>
	/// INIファイル選択 の概要の説明です。
	/// </summary>
	public class INIファイル選択 : System.Windows.Forms.Form
	{
		public int sc_Width_Min;
		public int sc_Height_Min;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ListView ファイル選択LV;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Only the selection handler sets this, and FormClosing reads it to tell a pick from a
		/// plain close.
		/// </summary>
		public bool s_select=false;
		private System.ComponentModel.IContainer components = null;

		public INIファイル選択()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		private void INIファイル選択_Load(object sender, System.EventArgs e)
		{
			int height;
			int rows;
			int Spacing_x=8;
			int Spacing_y=0;
			Program.L s=Program.L.GetInstance() ;
			// Pushes the window down so its top is not above the frame border plus the caption and
			// tool-window caption heights.
			if( this.Location.Y < SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight + SystemInformation.ToolWindowCaptionHeight )
				this.Location = new Point( this.Location.X,SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight + SystemInformation.ToolWindowCaptionHeight );

			// The designer size is captured before the tile fitting below, and it becomes the
			// minimum that Resize enforces.
			sc_Width_Min=this.Width;
			sc_Height_Min=this.Height;

			ファイル選択LV.Clear();
			foreach(string n in s.al_ini_Files)
			{
				ファイル選択LV.Items.Add(n);
			}
			Size sz=ファイル選択LV.ClientSize;
			// Counts how many tiles, each tile width plus 8 of spacing, fit across p_max_size.X,
			// capped at the item count; e.g. 1000 / (92+8) = 10.
			rows= s.p_max_size.X /(ファイル選択LV.TileSize.Width+Spacing_x);
			if(rows>ファイル選択LV.Items.Count)
				rows=ファイル選択LV.Items.Count;
			// Here height holds a width: the window is widened to fit that many tiles plus 8.
			height=8+rows*(ファイル選択LV.TileSize.Width+Spacing_x);
			if(this.Width<height)	this.Width=height;
			height=this.Width/(ファイル選択LV.TileSize.Width+Spacing_x);
			// Ceiling division from the final width: at 10 tiles per row, 23 items need (23+9)/10
			// = 3 rows.
			rows=(ファイル選択LV.Items.Count+height-1)/height;
			height=18+SystemInformation.CaptionHeight+this.statusStrip1.Height+rows*ファイル選択LV.TileSize.Height+SystemInformation.HorizontalScrollBarHeight+Spacing_y;
			if(height>s.p_max_size.Y) height=s.p_max_size.Y;
			if(this.Height<height)	this.Height=height;
			// Centres the window within p_max_size.
			this.Location = new Point( (s.p_max_size.X-this.Width)/2,(s.p_max_size.Y-this.Height)/2);


		}

		private void INIファイル選択_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Program.L s=Program.L.GetInstance() ;
			if(s_select==false)s.b_stop=true;

		}

		private void INIファイル選択_Resize(object sender, System.EventArgs e)
		{
			if(this.Width<sc_Width_Min)this.Width=sc_Width_Min;
			if(this.Height<sc_Height_Min)this.Height=sc_Height_Min;
		}

		private void ファイル選択LV_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L s=Program.L.GetInstance() ;
			int idx;
			string file;
			ListView.SelectedIndexCollection c=ファイル選択LV.SelectedIndices;
			idx=c[0];
			// Load added the items in al_ini_Files order, so the list index maps straight back to
			// the name.
			file=(string)s.al_ini_Files[idx];
			// The path is built as the startup folder, a backslash, the name and ".ini".
			s.st_INIFILE_PATH=Application.StartupPath  + "\\" + file +".ini";
			s.st_INIFILE_NAME=file;
			// This is set before Close, so FormClosing does not set b_stop for a real pick.
			s_select=true;
			Cursor=Cursors.WaitCursor;
			this.Close();
		}



		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INIファイル選択));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.ファイル選択LV = new System.Windows.Forms.ListView();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 32);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(302, 23);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(284, 18);
			this.toolStripStatusLabel1.Text = "処理対象のファイルをクリックで選択して下さい。";
			// 
			// ファイル選択LV
			// 
			this.ファイル選択LV.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)
            );
			this.ファイル選択LV.Location = new System.Drawing.Point(0, -1);
			this.ファイル選択LV.MultiSelect = false;
			this.ファイル選択LV.Name = "ファイル選択LV";
			this.ファイル選択LV.Size = new System.Drawing.Size(302, 30);
			this.ファイル選択LV.TabIndex = 1;
			this.toolTip1.SetToolTip(this.ファイル選択LV, "・複数のINI_Fileより、クリックで選択します。");
			this.ファイル選択LV.UseCompatibleStateImageBehavior = false;
			this.ファイル選択LV.View = System.Windows.Forms.View.Tile;
			this.ファイル選択LV.SelectedIndexChanged += new System.EventHandler(this.ファイル選択LV_SelectedIndexChanged);
			// 
			// INIファイル選択
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(302, 55);
			this.Controls.Add(this.ファイル選択LV);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "INIファイル選択";
			this.Text = "INIファイル選択";
			this.toolTip1.SetToolTip(this, "・起動条件が格納されているini_Fileを選択します。\r\n・描画条件等を変更した時は、更新保存します。");
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.INIファイル選択_FormClosing);
			this.Load += new System.EventHandler(this.INIファイル選択_Load);
			this.Resize += new System.EventHandler(this.INIファイル選択_Resize);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
