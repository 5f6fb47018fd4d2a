/*
 * Loads a bitmap from s_path and shows part of it in a picture box, with panning by a left-button
 * drag and zooming by a vertical track bar. s_画像中心 holds the image point drawn at the centre of
 * the box, and s_倍率 holds screen pixels per image pixel. Paint derives the source rectangle from
 * these two values and clips it to the image. Load places the window on the screen that contains
 * s_pos, beside s_rect when one is given. It then picks a zoom that fits the whole image and sets
 * the track bar to match through s_係数.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;


namespace 家系
{
	/// <summary>
	/// 画像表示 の概要の説明です。
	/// </summary>
	public class 画像表示 : System.Windows.Forms.Form
	{
		public static 画像表示 s_Form_画像表示;
		public Point s_pos;
		public Rectangle s_rect;
		public string s_path;
		/// <summary>
		/// Load copies the file's bitmap into this field and disposes the original inside the using
		/// block.
		/// </summary>
		public Bitmap image=null;
		public double s_倍率=1.0;
		public Point s_画像中心=new Point();
		/// <summary>
		/// Set once in Load as 50 / fit zoom; track bar value v then gives zoom (301 - v) / s_係数,
		/// so lower values enlarge the image.
		/// </summary>
		public double s_係数;

		public bool s_ML_on=false;
		public Point s_ML_point=Point.Empty;

		private System.Windows.Forms.TrackBar 拡大TB;
		private System.Windows.Forms.PictureBox 画像PB;
		///// <summary>
		///// 必要なデザイナ変数です。
		///// </summary>
		private System.ComponentModel.IContainer components = null;
		public 画像表示()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		private void 画像表示_Load(object sender, System.EventArgs e)
		{
			Program.L s=Program.L.GetInstance();
			int tbv;
			double rw,rh;
			Screen sc;
			s_Form_画像表示=this;
			this.Owner=(Form)myRoots.s_Form_家系図;
			Screen[] scs=Screen.AllScreens;
			// If no screen's bounds contain s_pos, the first screen is used.
			sc=scs[0];
			for(int i=0;i<scs.Length;i++)
			{
				if(scs[i].Bounds.Left<=s_pos.X &&
					scs[i].Bounds.Right>=s_pos.X &&
					scs[i].Bounds.Top<=s_pos.Y &&
					scs[i].Bounds.Bottom>= s_pos.Y)
				{
					sc=scs[i];
					break;
				}
			}
			// A zero width means no rectangle was given, so the window goes at s_pos and is pulled
			// back inside the screen's bottom and right edges.
			if(s_rect.Width==0)
			{
				this.Location=s_pos;
				if(this.Location.Y+this.Height > sc.Bounds.Bottom)
					this.Location=new Point(this.Location.X,sc.Bounds.Bottom-this.Height);
				if(this.Location.X+this.Width > sc.Bounds.Right)
				{
					this.Location=new Point(sc.Bounds.Right-this.Width,this.Location.Y);
				}
			}
			else
			{
				// The window's left edge is kept at or right of the rectangle; if that overflows
				// the screen, the window moves left by its own width plus the rectangle's width,
				// to the rectangle's other side.
				if(s_pos.X < s_rect.Right)
					s_pos.X = s_rect.Right;
				this.Location=s_pos;
				if(this.Location.Y+this.Height > sc.Bounds.Bottom)
					this.Location=new Point(this.Location.X,sc.Bounds.Bottom-this.Height);
				if(this.Location.X+this.Width > sc.Bounds.Right)
				{
					this.Location=new Point(this.Location.X-this.Width-s_rect.Width,this.Location.Y);
				}
			}
			Debug.WriteLine(s_pos+" "+s_rect+" "+Location);
			Bitmap img=new Bitmap(s_path.Replace('\\',System.IO.Path.DirectorySeparatorChar));
			using(img)
			{
				this.image=new Bitmap(img);
			}
			this.s_画像中心=new Point(image.Width/2,image.Height/2);
			// Dividing by the larger ratio fits the whole image; e.g. a 1000x500 image in a
			// 381x342 box gives rw≈2.62, rh≈1.46 and a zoom of about 0.381.
			rw=((double)image.Width)/((double)this.画像PB.Width);
			rh=((double)image.Height)/((double)this.画像PB.Height);
			if(rw > rh)
				s_倍率=1/rw;
			else
				s_倍率=1/rh;
			s_係数=50/s_倍率;
			// Since s_係数 is 50 / s_倍率, this is 300 - 50 = 250 apart from rounding, and the clamps
			// keep it within 1..300.
			tbv=300-(int)(s_倍率 * s_係数);
			if(tbv>300) tbv=300;
			if(tbv<1) tbv=1;
			this.拡大TB.Value=tbv;
			this.画像PB.Invalidate();
		}

		private void 画像PB_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			GraphicsUnit units=GraphicsUnit.Pixel;
			e.Graphics.Clear(Color.White);
			Rectangle dest=new Rectangle(0,0,this.画像PB.Width,this.画像PB.Height);
			// The source size is the box size divided by the zoom, centred on s_画像中心; e.g. a box
			// 381 wide at zoom 0.5 covers 762 image pixels.
			Rectangle src=new Rectangle((int)(s_画像中心.X-画像PB.Width/ s_倍率/2),(int)(s_画像中心.Y-画像PB.Height/ s_倍率/2),(int)(画像PB.Width/ s_倍率),(int)(画像PB.Height/ s_倍率));
			// Where the source starts left of the image, the destination is shifted right by the
			// same amount in screen pixels and narrowed, so the scale stays unchanged.
			if(src.X<0)
			{
				dest.X-=(int)(src.X*s_倍率);
				dest.Width+=(int)(src.X*s_倍率);
				src.Width+=src.X;
				src.X=0;
			}
			// Any overflow past the right edge is trimmed from both rectangles in their own units.
			if(src.X+src.Width>image.Width)
			{
				dest.Width-=(int)((src.X+src.Width-image.Width)*s_倍率);
				src.Width=image.Width-src.X;
			}
			if(src.Y<0)
			{
				dest.Y-=(int)(src.Y*s_倍率);
				dest.Height+=(int)(src.Y*s_倍率);
				src.Height+=src.Y;
				src.Y=0;
			}
			if(src.Y+src.Height>image.Height)
			{
				dest.Height-=(int)((src.Y+src.Height-image.Height)*s_倍率);
				src.Height=image.Height-src.Y;
			}
			// Only the clipped part is drawn, leaving the white from Clear around the image edges.
			e.Graphics.DrawImage(image,dest,src,units);
		}

		private void 画像PB_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button!=MouseButtons.Left)return;
			s_ML_on=true;
			s_ML_point=new Point(e.X,e.Y);
		}

		private void 画像PB_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!s_ML_on)return;
			// The centre moves against the mouse, scaled to image pixels: a 10 px move right at
			// zoom 2 shifts the centre 5 px left.
			if(s_ML_point.X!=e.X)
			{
				s_画像中心.X+=(int)((s_ML_point.X-e.X)/s_倍率);
			}
			if(s_ML_point.Y!=e.Y)
			{
				s_画像中心.Y+=(int)((s_ML_point.Y-e.Y)/s_倍率);
			}
			Debug.WriteLine(s_ML_point+","+e.Location);
			// Storing the last point makes each move apply only the delta since the previous
			// event.
			s_ML_point=new Point(e.X,e.Y);
			画像PB.Invalidate();
		}

		private void 画像PB_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			s_ML_on=false;
		}

		private void 拡大TB_Scroll(object sender, System.EventArgs e)
		{
			// This applies the same mapping as Load in reverse, turning the track bar value back
			// into a zoom.
			s_倍率=(301-拡大TB.Value)/s_係数;
			画像PB.Invalidate();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(画像表示));
			this.拡大TB = new System.Windows.Forms.TrackBar();
			this.画像PB = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.拡大TB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.画像PB)).BeginInit();
			this.SuspendLayout();
			// 
			// 拡大TB
			// 
			this.拡大TB.Dock = System.Windows.Forms.DockStyle.Right;
			this.拡大TB.LargeChange = 1;
			this.拡大TB.Location = new Point(383, 0);
			this.拡大TB.Maximum = 300;
			this.拡大TB.Minimum = 1;
			this.拡大TB.Name = "拡大TB";
			this.拡大TB.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.拡大TB.Size = new Size(45, 342);
			this.拡大TB.TabIndex = 4;
			this.拡大TB.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.拡大TB.Value = 250;
			this.拡大TB.Scroll += new System.EventHandler(this.拡大TB_Scroll);
			// 画像PB
			// 
			this.画像PB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.画像PB.Location = new System.Drawing.Point(0, 0);
			this.画像PB.Name = "画像PB";
			this.画像PB.Size = new System.Drawing.Size(381, 342);
			this.画像PB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.画像PB.TabIndex = 6;
			this.画像PB.TabStop = false;
			this.画像PB.Paint += new System.Windows.Forms.PaintEventHandler(this.画像PB_Paint);
			this.画像PB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.画像PB_MouseDown);
			this.画像PB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.画像PB_MouseMove);
			this.画像PB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.画像PB_MouseUp);
			// 
			// 画像表示
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(428, 342);
			this.Controls.Add(this.画像PB);
			this.Controls.Add(this.拡大TB);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "画像表示";
			this.Text = "画像表示";
			this.Load += new System.EventHandler(this.画像表示_Load);
			((System.ComponentModel.ISupportInitialize)(this.拡大TB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.画像PB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
