/*
 * Lays out and paints the units of a tree drawing. DRAW_UNITS_GET places new units on a level and
 * keeps that level's al_assign list sorted by X. DRAW_UNIT_SPAN_LOWER reads those sorted lists and
 * the lines of the level in between to find a free horizontal gap below a unit. The text and
 * attached-data routines paint names, images and notes at unit positions. All of them share the
 * singleton from L.GetInstance(), whose al_data list is indexed by each unit's no, and the helpers
 * at the end turn date placeholders and ages into display strings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace 家系
{
	public static partial class Program
	{
		/// <summary>
		/// Finds the free X range on the level two below cu. It is bounded by that level's units
		/// (ll) and by the lines of the level in between (ul). pl/pr are the bounds and wl/wr the
		/// units that set them; MinValue or MaxValue with a null unit means that side is open, and
		/// pl=MaxValue with pr=MinValue means no room. A negative side prefers the left, otherwise
		/// the right.
		/// </summary>
		public static void DRAW_UNIT_SPAN_LOWER(DRAW_UNIT cu, Int32 side,	ref Int32 pl,	ref DRAW_UNIT wl, ref Int32 pr,	ref DRAW_UNIT wr)
		{
			//次レベルの線端変換
			Int32 id,ilo,ilp;
			DRAW_LEVEL ul,ll;
			DRAW_UNIT du,lu;
			DRAW_SIDES ds;
			L L = L.GetInstance();

			ul=DRAW_LEVEL_GET(cu.level+1);
			ll=DRAW_LEVEL_GET(cu.level+2);
			wl=null;
			wr=null;
			ilo=ilp=-1;
			pl=Int32.MinValue;
			pr=Int32.MaxValue;
			if(ll.al_assign.Count==0) return;
			// First pass over the X-sorted units: units wholly left of cu move pl rightward, and a
			// unit covering cu's X stops the scan and jumps to the full search at l4, as does
			// reaching the end.
			for(id=0;id<ll.al_assign.Count;id++){
				lu=(DRAW_UNIT)ll.al_assign[id];
				if(lu.rect_area.Left+lu.p_center.X<=cu.p_center.X && lu.rect_area.Right+lu.p_center.X>=cu.p_center.X){//外部外
					break;
				}else if(lu.rect_area.Right+lu.p_center.X<cu.p_center.X){
					pl=lu.rect_area.Right+lu.p_center.X;
					wl=lu;
				}else if(lu.rect_area.Left+lu.p_center.X>cu.p_center.X){
					pr=lu.rect_area.Left+lu.p_center.X;
					wr=lu;
					// The first unit right of cu gives the gap directly, but only if no
					// middle-level line crosses cu's X.
					if(ul.al_line.Count==0) return;
					foreach(DRAW_LINE h in ul.al_line){
						du=(DRAW_UNIT)L.al_data[h.upper_no];
						lu=(DRAW_UNIT)L.al_data[h.lower_no];
						// A line crosses cu's column when its upper and lower ends lie on opposite
						// sides of, or on, cu's X, in either direction.
						if(du.p_center.X<=cu.p_center.X && lu.p_center.X>=cu.p_center.X) goto l4;
						if(du.p_center.X>=cu.p_center.X && lu.p_center.X<=cu.p_center.X) goto l4;
					}
					return;
				}
			}
			l4:
			pl=Int32.MinValue;
			pr=Int32.MaxValue;
			wl=null;
			wr=null;
			// Without middle-level lines only row neighbours matter; DRAW_UNIT_GET_SIDES gives
			// each unit's neighbours and gaps, and a gap of 0 means touching units that act as one
			// block.
			if(ul.al_line.Count==0){//オス
				for(id=0;id<ll.al_assign.Count;id++){
					lu=(DRAW_UNIT)ll.al_assign[id];
					ds=DRAW_UNIT_GET_SIDES(lu);//横間
					if(ds.left==null){
						// Since && binds before ||, the leftmost unit opens the gap leftward when
						// cu is left of it, or when cu is not right of its right edge and side is
						// negative.
						if(cu.p_center.X<lu.rect_area.Left+lu.p_center.X || cu.p_center.X<=lu.rect_area.Right+lu.p_center.X && side<0){
							pl=Int32.MinValue;
							wl=null;
							pr=lu.rect_area.Left+lu.p_center.X;
							wr=(DRAW_UNIT)L.al_data[lu.no];
							return;
						}
					}
					if(ds.right==null){
						if(lu.rect_area.Right+lu.p_center.X<cu.p_center.X ||	lu.rect_area.Left+lu.p_center.X<=cu.p_center.X && 0<=side){
							pl=lu.rect_area.Right+lu.p_center.X;
							wl=(DRAW_UNIT)L.al_data[lu.no];
							pr=Int32.MaxValue;
							wr=null;
							return;
						}
					}
					// cu lies in the gap just left of lu, which cannot be leftmost here, so the
					// gap runs from the left neighbour's right edge to lu's left edge.
					if(cu.p_center.X<lu.rect_area.Left+lu.p_center.X){//右につっけ
						Debug.Assert(!(ds.left==null));
						Debug.Assert(!(ds.left_span==0));
						pl=ds.left.rect_area.Right+ds.left.p_center.X;
						wl=(DRAW_UNIT)L.al_data[ds.left.no];
						pr=lu.rect_area.Left+lu.p_center.X;
						wr=(DRAW_UNIT)L.al_data[lu.no];
						return;
					}
					// cu is over lu: walk right, or left when side is negative, across touching
					// neighbours until a positive gap or the row's end is found.
					if(lu.rect_area.Left+lu.p_center.X<=cu.p_center.X && cu.p_center.X<=lu.rect_area.Right+lu.p_center.X){//中・あるなら左右
						if(0>side) goto l2l;
						//右
						l2r:
						if(ds.right==null){
							pl=lu.rect_area.Right+lu.p_center.X;
							wl=(DRAW_UNIT)L.al_data[lu.no];
							pr=Int32.MaxValue;
							wr=null;
							return;
						}
						if(ds.right_span>0){
							pl=lu.rect_area.Right+lu.p_center.X;
							wl=(DRAW_UNIT)L.al_data[lu.no];
							pr=ds.right.rect_area.Left+ds.right.p_center.X;
							wr=(DRAW_UNIT)L.al_data[ds.right.no];
							return;
						}
						lu=(DRAW_UNIT)L.al_data[ds.right.no];
						ds=DRAW_UNIT_GET_SIDES(lu);
						goto l2r;
						//左
						l2l:
						if(ds.left==null){
							pl=Int32.MinValue;
							wl=null;
							pr=lu.rect_area.Left+lu.p_center.X;
							wr=(DRAW_UNIT)L.al_data[lu.no];
							return;
						}
						if(ds.left_span>0){
							pl=ds.left.rect_area.Right+ds.left.p_center.X;
							wl=(DRAW_UNIT)L.al_data[ds.left.no];
							pr=lu.rect_area.Left+lu.p_center.X;
							wr=(DRAW_UNIT)L.al_data[lu.no];
							return;
						}
						lu=(DRAW_UNIT)L.al_data[ds.left.no];
						ds=DRAW_UNIT_GET_SIDES(lu);
						goto l2l;
					}
				}
			}
			// With lines present, lines whose upper unit is left of cu push pl to the largest
			// lower-unit right edge, the rest pull pr to the smallest left edge; ilo and ilp keep
			// the upper unit behind each bound.
			if(side<0){//左
				foreach(DRAW_LINE h in ul.al_line){
					du=(DRAW_UNIT)L.al_data[h.upper_no];
					lu=(DRAW_UNIT)L.al_data[h.lower_no];
					if(du.p_center.X<cu.p_center.X){
						if(pl<lu.p_center.X+lu.rect_area.Right){
							pl=lu.p_center.X+lu.rect_area.Right;
							wl=(DRAW_UNIT)L.al_data[lu.no];
							ilo=du.no;
						}
					}else{
						if(pr>lu.p_center.X+lu.rect_area.Left){
							pr=lu.p_center.X+lu.rect_area.Left;
							wr=(DRAW_UNIT)L.al_data[lu.no];
							ilp=du.no;
						}
					}
				}
			}else{//右
				foreach(DRAW_LINE h in ul.al_line){
					du=(DRAW_UNIT)L.al_data[h.upper_no];
					lu=(DRAW_UNIT)L.al_data[h.lower_no];
					if(!(du.p_center.X>cu.p_center.X)){
						if(pl<lu.p_center.X+lu.rect_area.Right){
							pl=lu.p_center.X+lu.rect_area.Right;
							wl=(DRAW_UNIT)L.al_data[lu.no];
							ilo=du.no;
						}
					}else{
						if(pr>lu.p_center.X+lu.rect_area.Left){
							pr=lu.p_center.X+lu.rect_area.Left;
							wr=(DRAW_UNIT)L.al_data[lu.no];
							ilp=du.no;
						}
					}
				}
			}
			// Both bounds from lines of the same upper unit put cu inside that unit's fan of
			// lines, so no span is reported.
			if(wl!=null && wr!=null && ilo==ilp){
				pl=Int32.MaxValue;
				pr=Int32.MinValue;
				return;
			}
			// Gaps under i_Unit_Text_Side_Space are too narrow: each bound is moved across such
			// neighbours until a wide gap is found, the row end opens that side, or pl meets pr
			// and no span remains.
			if(wr!=null){
				while(true){
					ds=DRAW_UNIT_GET_SIDES(wr);
					if(ds.left==null){
						pl=Int32.MinValue;
						wl=null;
						return;
					}
					if(ds.left_span>=L.i_Unit_Text_Side_Space){
						break;
					}
					pr=ds.left.rect_area.Left+ds.left.p_center.X;
					if(pl>=pr){
						pl=Int32.MaxValue;
						pr=Int32.MinValue;
						return;
					}
					wr=(DRAW_UNIT)L.al_data[ds.left.no];
				}
			}
			if(wl!=null){
				while(true){
					ds=DRAW_UNIT_GET_SIDES(wl);
					if(ds.right==null){
						pr=Int32.MaxValue;
						wr=null;
						return;
					}
					if(ds.right_span>=L.i_Unit_Text_Side_Space){
						break;
					}
					pl=ds.right.rect_area.Right+ds.right.p_center.X;
					if(pl>=pr){
						pl=Int32.MaxValue;
						pr=Int32.MinValue;
						return;
					}
					wl=(DRAW_UNIT)L.al_data[ds.right.no];
				}
			}
			if(wl==null && wr==null) return;
			int il=0,ir=0;
			// The nearer bounding unit picks the side to settle on; e.g. cu at X=100, wl at 40 and
			// wr at 180 give il=60 and ir=80, so the left walk runs, and equal distances go left
			// only when side is not negative.
			if(wl!=null) il=Math.Abs(cu.p_center.X-wl.p_center.X);
			if(wr!=null) ir=Math.Abs(cu.p_center.X-wr.p_center.X);
			if(wl!=null && (wr==null || ir>il || ir==il && side>=0)){//左
				// Step over touching neighbours; the first real gap beside the walked unit becomes
				// the span, with its width taken from right_span or left_span.
				while(true){
					ds=DRAW_UNIT_GET_SIDES(wl);
					if(ds.right==null){//右ない
						pr=Int32.MaxValue;
						wr=null;
						break;
					}
					if(ds.right_span==0){
						pl=ds.right.rect_area.Right+ds.right.p_center.X;
						if(pl>=pr){
							pl=Int32.MaxValue;
							pr=Int32.MinValue;
							break;
						}
						wl=(DRAW_UNIT)L.al_data[ds.right.no];
					}else{
						pr=ds.right.rect_area.Left+ds.right.p_center.X;
						wr=(DRAW_UNIT)L.al_data[ds.right.no];
						pl=pr-ds.right_span;
						break;
					}
				}
			}else{
				while(true){
					ds=DRAW_UNIT_GET_SIDES(wr);
					if(ds.left==null){//左ない
						pl=Int32.MinValue;
						wl=null;
						break;
					}
					if(ds.left_span==0){
						pr=ds.left.rect_area.Left+ds.left.p_center.X;
						if(pl>=pr){
							pl=Int32.MaxValue;
							pr=Int32.MinValue;
							break;
						}
						wr=(DRAW_UNIT)L.al_data[ds.left.no];
					}else{
						pl=ds.left.rect_area.Right+ds.left.p_center.X;
						wl=(DRAW_UNIT)L.al_data[ds.left.no];
						pr=pl+ds.left_span;
						break;
					}
				}
			}
		}
		/// <summary>
		/// Creates one unit per entry of p, where p[i].X is the extent left of the centre and
		/// p[i].Y the extent right of it. The units are added to al and to level.al_assign, and cx
		/// is set to the middle of the new group's extent.
		/// </summary>
		public static void DRAW_UNITS_GET(ArrayList al, DRAW_LEVEL level,	 Point[] p, Int32 center, ref Int32 cx)
		{
			Int32 id,ic,icw,iblen;
			Int32 ifnt=0;
			Int32 icnt=p.Length;
			DRAW_UNIT du;
			L L = L.GetInstance();

			Debug.Assert((icnt>0));
			al.Clear();
			iblen=0;
			foreach(Point x in p){
				iblen+=x.X+x.Y;
			}
			// Group width is the unit widths plus one side space between neighbours, rounded up to
			// even; e.g. p={(10,20),(15,15)} with a space of 5 gives 65, rounded to 66, so the
			// group starts 33 left of center.
			id=iblen+L.i_Unit_Text_Side_Space*(icnt-1);
			if(id%2==1) id++;
			ic=center-id/2;
			// On a non-empty level center only picks a direction: zero or more appends after the
			// rightmost unit, and a negative value ends the group one side space before the
			// leftmost.
			if(level.al_assign.Count!=0){
				if(!(center<0)){
					du=(DRAW_UNIT)level.al_assign[level.al_assign.Count-1];
					ic=du.p_center.X+du.rect_area.Right+L.i_Unit_Text_Side_Space;
				}else{
					du=(DRAW_UNIT)level.al_assign[0];
					ic=du.p_center.X+du.rect_area.Left-L.i_Unit_Text_Side_Space-id;
				}
			}
			for(id=0;id<icnt;id++){
				du=new DRAW_UNIT();
				du.level=level.level;
				du.p_center.X=ic+p[id].X;
				du.p_center.Y=level.center;
				du.rect_area=new Rectangle(-p[id].X,-L.i_Unit_Text_HightH,p[id].X+p[id].Y,L.i_Unit_Text_HightH*2);
				du.kind=1;
				if(id==0) ifnt=du.p_center.X+du.rect_area.Left;
				if(id==icnt-1){
					cx=(ifnt+du.p_center.X+du.rect_area.Right)/2;
				}
				al.Add(du);
				// The unit goes before the first one with a larger X, so al_assign stays ascending
				// and equal X lands after existing units.
				if(level.al_assign.Count==0){
					level.al_assign.Add(du);
				}else{
					icw=0;
					foreach(DRAW_UNIT d in level.al_assign){
						if(d.p_center.X>du.p_center.X){
							level.al_assign.Insert(icw,du);
							break;
						}
						icw++;
						if(icw==level.al_assign.Count){
							level.al_assign.Add(du);
							break;
						}
					}
				}
				// Other routines fetch units as L.al_data[no], so the counter and the list must
				// advance together.
				du.no=L.i_al_data++;
				L.al_data.Add(du);
				ic+=p[id].X+p[id].Y+L.i_Unit_Text_Side_Space;
			}
		}
		/// <summary>
		/// Draws text centred in rect with its characters spread evenly, vertically when L.b_縦表示 is
		/// set. Returns 0 after drawing or when there is nothing to draw, and -1 when the text does
		/// not fit even at a 4-point font. Shrinking builds new Font objects, so the caller's font
		/// is untouched.
		/// </summary>
		public static Int32 DRAW_TEXT_EVEN(Graphics g, string text, Font font,Color color,Rectangle rect)
		{
			//高さは大体Right-Leftだからフォントをきつく
			RectangleF l = new RectangleF();
			L L = L.GetInstance();

			StringFormat x1=new StringFormat();
			x1.LineAlignment=StringAlignment.Center;
			x1.Alignment=StringAlignment.Center;
			StringFormat x2=new StringFormat();
			x2.LineAlignment=StringAlignment.Center;
			x2.Alignment=StringAlignment.Center;
			x2.FormatFlags=StringFormatFlags.DirectionVertical;//centertextが効かない！??????

			SolidBrush b=new SolidBrush(color);
			ArrayList v=new ArrayList();
			QUEUE q=new QUEUE(),p;//縦「左」を横 ; x左 y右 z中心
			if(text.Trim()=="") return 0;
			SEP_STRING(text,v);//unit_text,本体は禁止で"$基準日" "$名前"
			if(v.Count==0) return 0;//改行だけは許す
			if(L.b_縦表示){
				// Re-measures after each 1-point shrink; vertical mode checks INT[3] against the
				// height and INT[0] against the width, the reverse of horizontal mode.
				while(true){
					Calc_縦書き_文字幅計算(g,v,font);
					q=(QUEUE)v[0];
					if(q.INT[3]+L.i_氏名上下縁間*2>rect.Height){
						if(font.Size>4){
							font=new Font(font.Name,font.Size-1,font.Style);
							continue;
						}
						return -1;
					}
					if(q.INT[0]+L.i_氏名左右縁間*2>rect.Width){
						if(font.Size>4){
							font=new Font(font.Name,font.Size-1,font.Style);
							continue;
						}
						return -1;
					}
					break;
				}
				// Spare space iw is shared among character gaps: each gap takes iw divided by the
				// gaps left, and the last takes the rest; e.g. iw=10 over four characters gives 3,
				// 3 and 4.
				Int32 iw=rect.Height-1-L.i_氏名上下縁間*2-q.INT[3];//間
				Int32 ix=+(rect.Right+rect.Left)/2-1,iy=rect.Top+1+L.i_氏名上下縁間,iz;
				for(Int32 i=0;i<q.al_左.Count;i++){
					p=(QUEUE)q.al_左[i];
					// IS_回転文字 characters are drawn rotated 90 degrees; spaces are not drawn but
					// still advance.
					if(IS_回転文字(p.STR[0])){
						g.TranslateTransform(ix+1,iy);
						g.RotateTransform(90);
						l=new RectangleF(1,-p.INT[0]/2-1,p.INT[1],p.INT[0]);
						g.DrawString(p.STR[0],font,b,l,x1);
						g.ResetTransform();
					}else if(p.STR[0]!=" " && p.STR[0]!="　"){
						l=new RectangleF(0,0,p.INT[0],p.INT[1]);
						g.TranslateTransform(ix-(p.INT[0]+1)/2,iy);//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
						g.DrawString(p.STR[0],font,b,l,x2);
						g.ResetTransform();
					}
					iy+=p.INT[1];
					if(i==q.al_左.Count-1) break;
					if(i==q.al_左.Count-2){
						iy+=iw;iw=0;
					}else{
						iz=iw/(q.al_左.Count-i-1);
						iy+=iz;iw-=iz;
					}
				}
			}else{
				while(true){
					Calc_横書き_文字幅計算(g,v,font);
					q=(QUEUE)v[0];
					if(q.INT[0]+L.i_氏名上下縁間*2>rect.Height){
						if(font.Size>4){
							font=new Font(font.Name,font.Size-1,font.Style);
							continue;
						}
						return -1;
					}
					if(q.INT[3]+L.i_氏名左右縁間*2>rect.Width){
						if(font.Size>4){
							font=new Font(font.Name,font.Size-1,font.Style);
							continue;
						}
						return -1;
					}
					break;
				}
				Int32 iw=rect.Width-4-L.i_氏名左右縁間*2-q.INT[4];//間
				Int32 ix=rect.Left+L.i_氏名左右縁間,iy=(rect.Top+rect.Bottom)/2,iz;
				if(L.b_氏名左寄せ){
					g.DrawString(q.STR[0],font,b,ix,iy-q.INT[0]/2);
				}else{
				for(Int32 i=0;i<q.al_左.Count;i++){
					p=(QUEUE)q.al_左[i];
					g.DrawString(p.STR[0],font,b,ix-1,iy-q.INT[0]/2);
					if(i==q.al_左.Count-1) break;
					ix+=p.INT[0];
					if(i==q.al_左.Count-2){
						ix+=iw;iw=0;
					}else{
						iz=iw/(q.al_左.Count-i-1);
						ix+=iz;iw-=iz;
					}
				}
				}
			}
			return 0;
		}
		/// <summary>
		/// Paints one attached item for a unit. Its 矩形 is relative to the unit centre: the code
		/// adds the centre and L.p_bias, converts with Rotation_Rectangle or BIAS_Int32, then adds
		/// origin p, the full-size origin when printing.
		/// </summary>
		public static void DRAW_付随情報(Graphics myG,付随データ データ,DRAW_UNIT ユニット)//function
		{
			Int32 ix=0,iy=0;
			Int32 id,ic,icx;
			Point p;
			String st;
			Rectangle r = new Rectangle();
			StringFormat x2=new StringFormat();
			x2.FormatFlags=StringFormatFlags.DirectionVertical;//centertextが効かない！??????
			if(Environment.OSVersion.Platform==PlatformID.Unix) x2.LineAlignment=StringAlignment.Far;//libgdiplus は縦書きの行の上下が逆

			Brush b=new SolidBrush(データ.明細.COLOR);
			Font f=new Font("MS UI Gothic",8,FontStyle.Regular);
			QUEUE q;
			L L = L.GetInstance();

			if(L.b_印刷){
				p=L.p_ゼロ座標原寸;
			}else{
				p=L.p_ゼロ座標;
			}

			// Image kinds store the drawn rectangle in 表示枠, except an unloaded 画像 (index -1),
			// which returns first.
			if(データ.種類=="画像" || データ.種類=="URL" || データ.種類=="参照"){
				r=データ.矩形;
				r.X+=ユニット.p_center.X+L.p_bias.X;
				r.Y+=ユニット.p_center.Y+L.p_bias.Y;
				r=Rotation_Rectangle(r);
				r=BIAS_Rectangle(r);
				r.X+=p.X;
				r.Y+=p.Y;
				if(データ.種類=="画像"){
					if(データ.al_画像ファイル_位置==-1) return;
					q=(QUEUE)L.al_画像ファイル[データ.al_画像ファイル_位置];
					myG.DrawImage(q.IMAGE,r);
				}else{
					myG.DrawImage(データ.image,r);
				}
				データ.表示枠=r;
				// The name after the last backslash shrinks its font down to 6 points, then loses
				// trailing characters; if one character still does not fit, nothing is drawn.
				if(データ.種類=="参照" && L.b_参照名){
					st=データ.path;
					ix=st.LastIndexOf("\\");
					Debug.Assert(!(ix==-1));
					st=st.Substring(ix+1);
					Size size;
					while(true){
						size=文字列大きさ(myG,st,f);
						if(r.Width<size.Width){
							if(f.Size>6){
								f=new Font("MS UI Gothic",f.Size-1,FontStyle.Regular);
							}else{
								if(st.Length>1){
									st=st.Substring(0,st.Length-1);
								}else break;
							}
						}else{
							myG.DrawString(st,f,new SolidBrush(Color.Black),r.X,r.Y);
							break;
						}
					}
				}
			}else{
				if(データ.種類=="空白") return;
				QUEUE qa;
				if(L.b_縦表示){
					if(データ.明細.b_横書き){
						ix=L.i_縁間+データ.矩形.X+ユニット.p_center.X+L.p_bias.X;
						ix=BIAS_Int32(ix)+p.X;
						id=0;
						foreach(QUEUE x in データ.al){//文字
							qa=(QUEUE)x;
							id+=qa.INT[0]+qa.INT[1];
						}
						// i_縦位置 2 centres one line or spreads spare height across several lines; 0
						// centres the block, 1 puts it at the top, other values at the bottom.
						if(データ.明細.i_縦位置==2){
							if(データ.al.Count==1){
								q=(QUEUE)データ.al[0];
								iy=データ.矩形.Y+ユニット.p_center.Y+L.p_bias.Y+データ.矩形.Height/2-q.INT[0]/2;
								iy=BIAS_Int32(iy)+p.Y;
								DRAW_付随情報_横書き(myG,q,b,データ.明細.FONT,ix,iy);
							}else{
								iy=L.i_縁間+データ.矩形.Y+ユニット.p_center.Y+L.p_bias.Y;
								iy=BIAS_Int32(iy)+p.Y;
								icx=データ.矩形.Height-L.i_縁間*2-id+1;
								for(Int32 i=0;i<データ.al.Count;i++){//文字
									q=(QUEUE)データ.al[i];
									DRAW_付随情報_横書き(myG,q,b,データ.明細.FONT,ix,iy);
									if(i==データ.al.Count-1) break;
									iy+=BIAS_Int32(q.INT[0]+q.INT[1]);
									if(icx>0){
										if(i==データ.al.Count-2){
											iy+=BIAS_Int32(icx);icx=0;
										}else{
											ic=icx/(データ.al.Count-i-1);
											iy+=BIAS_Int32(ic);icx-=ic;
										}
									}
								}
							}
						}else{
							if(データ.明細.i_縦位置==0) iy=L.i_縁間+データ.矩形.Y+ユニット.p_center.Y+L.p_bias.Y+(データ.矩形.Height-id-L.i_縁間*2)/2;
							else if(データ.明細.i_縦位置==1) iy=L.i_縁間+データ.矩形.Y+ユニット.p_center.Y+L.p_bias.Y;
							else iy=-L.i_縁間+データ.矩形.Bottom+ユニット.p_center.Y+L.p_bias.Y-id;
							iy=BIAS_Int32(iy)+p.Y;
							foreach(QUEUE x in データ.al){//文字
								qa=(QUEUE)x;
								DRAW_付随情報_横書き(myG,qa,b,データ.明細.FONT,ix,iy);
								iy+=BIAS_Int32(qa.INT[0]+qa.INT[1]);
							}
						}
					}else{//縦
						// Columns advance left to right, starting at the left margin with b_幅自動,
						// otherwise shifted so the block ends at the right edge.
						if(データ.明細.b_幅自動){
							ix=L.i_縁間+データ.矩形.X+ユニット.p_center.X+L.p_bias.X;
							ix=BIAS_Int32(ix)+p.X;
						}else{
							id=0;
							foreach(QUEUE x in データ.al){//文字
								qa=(QUEUE)x;
								id+=qa.INT[0]+qa.INT[1];
							}
							ix=L.i_縁間+データ.矩形.Right+ユニット.p_center.X+L.p_bias.X-id;
							ix=BIAS_Int32(ix)+p.X;
						}
						foreach(QUEUE x in データ.al){//文字
							qa=(QUEUE)x;
							iy=データ.矩形.Y+ユニット.p_center.Y+L.p_bias.Y+qa.INT[2];
							iy=BIAS_Int32(iy)+p.Y;
							id=0;
							QUEUE qz;
							// Each character's INT[3] is overwritten with its running offset from
							// the column top, so drawing changes the QUEUE entries.
							foreach(QUEUE p1 in qa.al_左){//回転文字上下端　上下寄せ
								qz=(QUEUE)p1;
								qz.INT[3]=id;
								id+=qz.INT[1]+qz.INT[2];
							}
							foreach(QUEUE p2 in qa.al_左){//回転文字上下端
								qz=(QUEUE)p2;
								ic=iy+BIAS_Int32(qz.INT[3]);
								if(IS_回転文字(qz.STR[0])){
									myG.TranslateTransform(ix+BIAS_Int32(qa.INT[0]+1),ic);
									myG.RotateTransform(90);
									myG.DrawString(qz.STR[0],BIAS_Font(データ.明細.FONT),b,0,0);
									myG.ResetTransform();
								}else if(qz.STR[0]!=" " && qz.STR[0]!="　"){
									myG.TranslateTransform(ix,ic);//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
									myG.DrawString(qz.STR[0],BIAS_Font(データ.明細.FONT),b,0,0,x2);
									myG.ResetTransform();
								}
							}
							ix+=BIAS_Int32(qa.INT[0]+qa.INT[1]);
						}
					}
				}else{//横書き//回転
					r=new Rectangle(データ.矩形.X+ユニット.p_center.X+L.p_bias.X,データ.矩形.Y+ユニット.p_center.Y+L.p_bias.Y,データ.矩形.Width,データ.矩形.Height);
					r=Rotation_Rectangle(r);
					if(データ.明細.b_横書き){//横
						ix=r.Left+L.i_縁間;
						id=0;
						foreach(QUEUE x in データ.al){//文字
							qa=(QUEUE)x;
							id+=qa.INT[0]+qa.INT[1];
						}
						icx=r.Width-L.i_縁間*2-id+1;
						// 0 centres the summed width, 3 right-aligns it, and 2 later spreads icx
						// between columns.
						if(データ.明細.i_縦位置==0) ix=(r.Left+r.Right)/2-id/2;
						if(データ.明細.i_縦位置==3) ix=r.Right-L.i_縁間-id;
						ix=BIAS_Int32(ix)+p.X;
						id=0;
						foreach(QUEUE x in データ.al){//文字
							qa=(QUEUE)x;
							iy=r.Top+L.i_縁間;
							iy=BIAS_Int32(iy)+p.Y;
							if(qa.STR[0]!=""){
								for(Int32 i=0;i<qa.al_左.Count;i++){//回転文字
									q=(QUEUE)qa.al_左[i];
									if(データ.明細.i_縦位置==2 && qa.al_左.Count==1 && i==0){
										iy=r.Top+r.Width/2-q.INT[1]/2;
										iy=BIAS_Int32(iy)+p.Y;
									}
									if(IS_回転文字(q.STR[0])){
										myG.TranslateTransform(ix+(qa.INT[0]+q.INT[0])/2,iy);
										myG.RotateTransform(90);
										myG.DrawString(q.STR[0],BIAS_Font(データ.明細.FONT),b,0,0);
										myG.ResetTransform();
									}else if(q.STR[0]!=" " && q.STR[0]!="　"){
										myG.TranslateTransform(ix,iy);//縦書きは原点に描く(libgdiplus は縦書きの描画位置の縦横を取り違える)
										myG.DrawString(q.STR[0],BIAS_Font(データ.明細.FONT),b,0,0,x2);
										myG.ResetTransform();
									}
									iy+=BIAS_Int32(q.INT[1]);
								}
							}
							ix+=BIAS_Int32(qa.INT[0]+qa.INT[1]);
							id++;
							if(データ.明細.i_縦位置==2){
								if(id==データ.al.Count) break;
								if(id==データ.al.Count-1){
									ix+=BIAS_Int32(icx);icx=0;
								}else{
									ic=icx/(データ.al.Count-id);
									ix+=BIAS_Int32(ic);
									icx-=ic;
								}
							}
						}
					}else{//縦ｙ
						iy=r.Top+L.i_縁間;
						iy=BIAS_Int32(iy)+p.Y;
						foreach(QUEUE x in データ.al){
							qa=(QUEUE)x;
							if(qa.STR[0]==""){
								iy+=BIAS_Int32(qa.INT[0]+qa.INT[1]);
							}else{
								if(データ.明細.i_縦位置!=2 && データ.明細.i_縦位置!=3){
									if(データ.明細.i_縦位置==0) ix=(r.Left+r.Right)/2-qa.INT[3]/2;
									else ix=L.i_縁間+r.Left;
									ix=BIAS_Int32(ix)+p.X;
									myG.DrawString(qa.STR[0],BIAS_Font(データ.明細.FONT),b,ix,iy);
								}else{
									if(qa.al_左.Count==1){
										if(データ.明細.i_縦位置==2) ix=(r.Left+r.Right)/2-qa.INT[3]/2;
										else ix=r.Right-L.i_縁間-qa.INT[3];
										ix=BIAS_Int32(ix)+p.X;
										myG.DrawString(qa.STR[0],BIAS_Font(データ.明細.FONT),b,ix,iy);
									}else{
										if(データ.明細.i_縦位置==2){
											ix=r.X+L.i_縁間;icx=r.Width-2-qa.INT[4];
										}else{
											ix=r.Right-L.i_縁間-qa.INT[4]-2;icx=0;
										}
										ix=BIAS_Int32(ix)+p.X;
										for(Int32 i=0;i<qa.al_左.Count;i++){
											q=(QUEUE)qa.al_左[i];
											myG.DrawString(q.STR[0],BIAS_Font(データ.明細.FONT),b,ix,iy);
											if(i==qa.al_左.Count-1) break;
											ix+=BIAS_Int32(q.INT[0]);
											if(icx>0){
												if(i==qa.al_左.Count-2){
													ix+=BIAS_Int32(icx);icx=0;
												}else{
													ic=icx/(qa.al_左.Count-i-1);
													ix+=BIAS_Int32(ic);
													icx-=ic;
												}
											}
										}
									}
								}
								iy+=BIAS_Int32(qa.INT[0]+qa.INT[1]);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Draws q's al_左 entries left to right, advancing by the biased INT[0]+INT[1]; callers
		/// pass coordinates already biased and offset.
		/// </summary>
		public static void DRAW_付随情報_横書き(Graphics myG,QUEUE q,Brush ブラシ,Font font,Int32 ix,Int32 iy)//procedure
		{
			Int32 id=ix;
			QUEUE p;
			foreach(QUEUE x in q.al_左){
				p=(QUEUE)x;
				myG.DrawString(p.STR[0],BIAS_Font(font),ブラシ,id,iy);
				id+=BIAS_Int32(p.INT[0]+p.INT[1]);
			}
		}
		/// <summary>
		/// Replaces $基準日 (L.st_基準日, or today when that is empty or $処理日) and $処理日 (today) with a
		/// date string, but only when INP_DATE_CHECK returns null. With L.b_和暦基準日 set, WAREKI is
		/// converted by 全角変換; otherwise MOJI is used.
		/// </summary>
		public static void Edit_基準日変換(ref string s)
		{
			String  st;
			DATE_CNV di = new DATE_CNV();
			L L = L.GetInstance();

			if(s=="$基準日"){
				if(L.st_基準日=="" || L.st_基準日=="$処理日") di.MOJI=DateTime.Today.ToString();
				else di.MOJI=L.st_基準日;
				st=di.INP_DATE_CHECK();
				if(st==null){//文字変換
					if(L.b_和暦基準日){
						s=di.WAREKI;
						s=全角変換(s);
					}else s=di.MOJI;
				}
			}
			if(s=="$処理日"){
				di.MOJI=DateTime.Today.ToString();
				st=di.INP_DATE_CHECK();
				if(st==null){//文字変換
					if(L.b_和暦基準日){
						s=di.WAREKI;
						s=全角変換(s);
					}else s=di.MOJI;
				}
			}
		}
		/// <summary>
		/// Without L.b_年齢小数 the cast truncates, so 45.9 with the prefix flag on gives 満45歳; every
		/// path returns true.
		/// </summary>
		public static bool Edit_満年齢(double 年齢,ref string s)
		{
			L L = L.GetInstance();

			s="";
			if(L.b_満接頭文字) s="満";
			else s="";
			if(L.b_年齢小数){
				s=s+System.Convert.ToString(年齢);
			}else{
				s=s+System.Convert.ToString((Int32)年齢);
			}
			s=s+"歳";
			return true;
		}
	}
}
