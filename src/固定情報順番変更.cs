/*
 * Lists the entries of the shared al_HEADER list, shown as text or image kinds, and lets the user
 * swap the selected entry with its neighbour. Each swap exchanges the two HEADER entries' data
 * through a temporary HEADER via copy, refreshes the 表示条件 form if one is open, and rebuilds the
 * list. It then reselects the moved row, redraws the main 家系図 form and calls Program.Add_SAVE.
 * Selecting a row passes its 1-based number to the 表示条件 form. The form registers itself in a
 * static field on load and takes its owner and position there.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace 家系
{
	/// <summary>
	/// 固定情報順番変更 の概要の説明です。
	/// </summary>
	public class 固定情報順番変更 : System.Windows.Forms.Form
	{
		public static 固定情報順番変更 s_Form_固定情報順番変更;
		/// <summary>
		/// The caller sets this before showing the form, and Load applies it as the window
		/// position.
		/// </summary>
		public Point s_location;
		public ArrayList s_al = new ArrayList();
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView データLV;
		private System.Windows.Forms.ColumnHeader NO;
		private System.Windows.Forms.ColumnHeader 種別;
		private System.Windows.Forms.ColumnHeader データ;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button 上B;
		private System.Windows.Forms.Button 下B;
		///// <summary>
		///// 必要なデザイナ変数です。
		///// </summary>
		private System.ComponentModel.IContainer components = null;
		public 固定情報順番変更()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		private void 固定情報順番変更_Load(object sender, System.EventArgs e)
		{
			Program.L s=Program.L.GetInstance() ;
			s_Form_固定情報順番変更=this;
			this.Owner=(Form)myRoots.s_Form_家系図;
			this.Location=s_location;
			// With fewer than two entries there is nothing to reorder, so the form closes itself
			// during Load.
			if(s.al_HEADER.Count<2)
			{
				Close();
				return;
			}
			データ表示LV設定();
		}

		private void データ表示LV設定()
		{
			Program.L s=Program.L.GetInstance() ;
			Program.HEADER h;
			データLV.Items.Clear();
			// Every row is rebuilt from al_HEADER; the NO column is the 1-based position in that
			// list.
			for(int i=0;i<s.al_HEADER.Count;i++)
			{
				h=(Program.HEADER)s.al_HEADER[i];
				ListViewItem item=new ListViewItem(Convert.ToString(i+1));
				// KIND 1 shows its text and KIND 2 shows 下位パスファイル名; any other kind gets only the
				// number column.
				switch(h.KIND)
				{
					case	1:
						item.SubItems.Add("テキスト");
						item.SubItems.Add(h.TEXT);
						break;
					case	2:
						item.SubItems.Add("画像");
						item.SubItems.Add(h.下位パスファイル名);
						break;
				}
				データLV.Items.Add(item);
			}
			foreach(ColumnHeader c in データLV.Columns)
			{
				// A width of -2 makes the ListView size each column to fit both its header and its
				// contents.
				c.Width = -2;
			}
		}

		private void 上B_Click(object sender, System.EventArgs e)
		{
			int idx;
			Program.HEADER s_h,m_h,temp_h;
			Program.L s=Program.L.GetInstance() ;
			if(データLV.SelectedIndices.Count == 0)return;
			ListView.SelectedIndexCollection c=データLV.SelectedIndices;
			idx=c[0];
			// The top row (index 0) has nowhere to move up.
			if(idx<1)return;
			s_h=(Program.HEADER)s.al_HEADER[idx];
			m_h=(Program.HEADER)s.al_HEADER[idx-1];
			// The entries stay at the same indexes in al_HEADER; their data is exchanged with
			// three copy calls through temp_h.
			temp_h=new Program.HEADER();
			temp_h.copy(m_h);
			m_h.copy(s_h);
			s_h.copy(temp_h);
			if(myRoots.s_Form_家系図.s_表示条件!=null)myRoots.s_Form_家系図.s_表示条件.set_固定情報();
			// Rebuilding clears the selection, so the moved row is reselected and focused, and
			// repeated clicks keep moving the same entry.
			データ表示LV設定();
			データLV.Items[idx-1].Focused = true;
			データLV.Items[idx-1].Selected = true;
			データLV.Focus();
			myRoots.s_Form_家系図.Draw();
			Program.Add_SAVE();

		}

		private void 下B_Click(object sender, System.EventArgs e)
		{
			int idx;
			Program.HEADER s_h,m_h,temp_h;
			Program.L s=Program.L.GetInstance() ;
			if(データLV.SelectedIndices.Count == 0)return;
			ListView.SelectedIndexCollection c=データLV.SelectedIndices;
			idx=c[0];
			// The last row cannot move down; with 5 entries, index 4 is greater than 3 and the
			// handler returns.
			if(idx > s.al_HEADER.Count-2)return;
			s_h=(Program.HEADER)s.al_HEADER[idx];
			m_h=(Program.HEADER)s.al_HEADER[idx+1];
			temp_h=new Program.HEADER();
			temp_h.copy(m_h);
			m_h.copy(s_h);
			s_h.copy(temp_h);
			if(myRoots.s_Form_家系図.s_表示条件!=null)myRoots.s_Form_家系図.s_表示条件.set_固定情報();
			データ表示LV設定();
			データLV.Items[idx+1].Focused = true;
			データLV.Items[idx+1].Selected = true;
			データLV.Focus();
			myRoots.s_Form_家系図.Draw();
			Program.Add_SAVE();
		}

		private void データLV_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L s=Program.L.GetInstance() ;
			int idx;
			if(データLV.SelectedIndices.Count == 0)return;
			ListView.SelectedIndexCollection c=データLV.SelectedIndices;
			idx=c[0];
			if(myRoots.s_Form_家系図.s_表示条件!=null)
			{
				// s_no gets the same 1-based number shown in the NO column.
				myRoots.s_Form_家系図.s_表示条件.s_no=idx+1;
				myRoots.s_Form_家系図.s_表示条件.set_固定情報();
			}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(固定情報順番変更));
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.データLV = new System.Windows.Forms.ListView();
			this.NO = new System.Windows.Forms.ColumnHeader();
			this.種別 = new System.Windows.Forms.ColumnHeader();
			this.データ = new System.Windows.Forms.ColumnHeader();
			this.上B = new System.Windows.Forms.Button();
			this.下B = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// データLV
			// 
			this.データLV.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)
            );
			this.データLV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NO,
            this.種別,
            this.データ});
			this.データLV.FullRowSelect = true;
			this.データLV.GridLines = true;
			this.データLV.Location = new System.Drawing.Point(1, 18);
			this.データLV.MultiSelect = false;
			this.データLV.Name = "データLV";
			this.データLV.Size = new System.Drawing.Size(254, 107);
			this.データLV.TabIndex = 6;
			this.toolTip1.SetToolTip(this.データLV, "変更対象データを選択して下さい。");
			this.データLV.UseCompatibleStateImageBehavior = false;
			this.データLV.View = System.Windows.Forms.View.Details;
			this.データLV.SelectedIndexChanged += new System.EventHandler(this.データLV_SelectedIndexChanged);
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
			// 上B
			// 
			this.上B.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.上B.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.上B.Location = new System.Drawing.Point(158, 128);
			this.上B.Name = "上B";
			this.上B.Size = new System.Drawing.Size(45, 25);
			this.上B.TabIndex = 35;
			this.上B.Text = "↑";
			this.toolTip1.SetToolTip(this.上B, "選択行を上に入れ替ます。");
			this.上B.UseVisualStyleBackColor = true;
			this.上B.Click += new System.EventHandler(this.上B_Click);
			// 
			// 下B
			// 
			this.下B.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.下B.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.下B.Location = new System.Drawing.Point(209, 128);
			this.下B.Name = "下B";
			this.下B.Size = new System.Drawing.Size(45, 25);
			this.下B.TabIndex = 36;
			this.下B.Text = "↓";
			this.toolTip1.SetToolTip(this.下B, "選択行を下に入れ替ます。");
			this.下B.UseVisualStyleBackColor = true;
			this.下B.Click += new System.EventHandler(this.下B_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(29, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(161, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "表示する順番を変更して下さい。";
			// 
			// label2
			// 
			this.label2.Anchor = ((AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(0, 132);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(159, 12);
			this.label2.TabIndex = 7;
			this.label2.Text = "選択している行を入れ替へます。";
			// 
			// 固定情報順番変更
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(256, 153);
			this.Controls.Add(this.下B);
			this.Controls.Add(this.上B);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.データLV);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "固定情報順番変更";
			this.Text = "固定情報順番変更";
			this.Load += new System.EventHandler(this.固定情報順番変更_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
