/*
 * Helpers that merge person records, join and lock groups of drawing units by island, work out
 * free horizontal space beside units, queue linked units for shifting, and size boxes for attached
 * text. Most state is on the object from L.GetInstance(): al_PERSONAL, al_data indexed by unit
 * number, al_level holding the rows, al_LOOP and al_付随除外. set_範囲移動 logs each island shift in
 * al_LOOP and refuses a shift already tried both ways by the same amount. The 移動_*連動 routines find
 * linked units two levels up or down and pass them to 上移動追加 or 下移動追加, which append them with their
 * shift to the level's al_上移動 or al_下移動. b_lock9 marks units that most queueing steps skip;
 * set_付随情報_テキスト fixes the output rectangle's X and width, or returns false when the text will not
 * fit.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;

namespace 家系
{
	//------------------------------------------------------------------------------------
	// DRAW_ROOTS の操作を行う
	//------------------------------------------------------------------------------------
	public static partial class Program
	{
		#region 子ルーチン チェック系
		//========================================================================
		// ＲＯＯＴ 同名チェック
		//------------------------------------------------------------------------
		// ［引　数］
		// wp			個人データ
		// 
		// ［戻り値］
		// "" OR エラー文字列
		//========================================================================
		public static string set_PERSONAL(PERSONAL wp)
		{
			string s;
			L l = L.GetInstance();

			// With an empty list the record is appended at once; i_al_pos stores the index it will
			// occupy, which equals the count before Add.
			if( l.al_PERSONAL.Count == 0 ){
				wp.i_al_pos = l.al_PERSONAL.Count;
				CALC_AGE(wp);
				l.al_PERSONAL.Add(wp);
				return null;
			}
			// A record matches only when name and suffix are both equal; the first match is merged
			// into and no new entry is added.
			foreach( PERSONAL p in l.al_PERSONAL ){
				if( p.p.name == wp.p.name &&
						p.p.suffix == wp.p.suffix ){
					// Each field follows one rule: an empty incoming value changes nothing, an
					// empty stored value is filled, and two different non-empty values end the
					// merge with an error string, leaving fields merged before that point changed.
					if( wp.reading != "" ){
						if( p.reading != "" && p.reading != wp.reading )
							return "読み不一致";
						p.reading = wp.reading;
					}
					if( wp.sex != "" ){
						if( p.sex != "" && p.sex != wp.sex )
							return "性別不一致";
						p.sex = wp.sex;
					}
					if( wp.birthday.MOJI != "" ){
						if( p.birthday.MOJI != "" && p.birthday.MOJI != wp.birthday.MOJI )
							return "誕生日不一致";
						p.birthday.MOJI = wp.birthday.MOJI;
						// INP_DATE_CHECK re-parses the copied text; the assert expects null and is
						// dropped in release builds, where the result is ignored.
						s = p.birthday.INP_DATE_CHECK();
						Debug.Assert(s==null);
					}
					if( wp.deathday.MOJI != "" ){
						if( p.deathday.MOJI != "" && p.deathday.MOJI != wp.deathday.MOJI )
							return "死亡日不一致";
						p.deathday.MOJI = wp.deathday.MOJI;
						s = p.deathday.INP_DATE_CHECK();
						Debug.Assert(s==null);
					}
					// alive_flag is taken from the incoming record only while the stored flag is
					// still 0, so a non-zero stored flag is never overwritten.
					if( p.alive_flag == 0 ){
						if( wp.alive_flag != 0 )
							p.alive_flag = wp.alive_flag;
					}
					// A merge can switch b_強調 on but never off.
					if( wp.b_強調 )
						p.b_強調 = true;
					if( wp.remarks != "" ){
						if( p.remarks != "" && p.remarks != wp.remarks )
							return "備考不一致";
						p.remarks = wp.remarks;
					}
					// Age is recomputed on the merged record because either date may have just
					// been filled.
					CALC_AGE(p);
					return null;
				}
			}
			wp.i_al_pos = l.al_PERSONAL.Count;
			CALC_AGE(wp);
			l.al_PERSONAL.Add(wp);
			return null;
		}
		//========================================================================
		// 島統合
		//------------------------------------------------------------------------
		public static void set_島統合( DRAW_範囲 基, DRAW_範囲 統合 )
		{
			int min, no;
			DRAW_UNIT u;
			L l = L.GetInstance();

			// Both islands end up with the smaller id; for example 基 on island 5 and 統合 on island
			// 3 give every unit island 3.
			if( 基.基.i_島 < 統合.基.i_島 )
				min = 基.基.i_島;
			else
				min = 統合.基.i_島;
			// Unit numbers of 統合 are appended to 基.al_NO, so 基 then covers both ranges; 統合.al_NO
			// is left as it was.
			foreach( Object o in 統合.al_NO ){
				no = (int)o;
				u = (DRAW_UNIT)l.al_data[no];
				基.al_NO.Add(no);
			}
			// al_NO values index al_data; every unit in the combined list, old and newly added,
			// receives the island id.
			foreach( Object o in 基.al_NO ){
				no = (int)o;
				u = (DRAW_UNIT)l.al_data[no];
				// 島を確定する
				u.i_島 = min;
			}
		}
		#endregion

		#region 子ルーチン 移動系
		//========================================================================
		// 婚姻関係 固定
		//------------------------------------------------------------------------
		// ［引　数］
		// u		基準となるユニット
		// －１は左、それ以外は右
		//========================================================================
		public static void set_婚姻関係固定( DRAW_UNIT u, int 方向 )
		{
			// -1 walks left and any other value walks right, starting from u's neighbour; u itself
			// is not locked here.
			DRAW_UNIT u2 = u;
			DRAW_SIDES ss;

			if( 方向 == -1 ){
				for(;;){
					ss = DRAW_UNIT_GET_SIDES(u2);
					// The walk stops at the row end or at the first adjacent pair where neither
					// unit is kind 2, so it locks a run of units chained through kind-2 units.
					if( ss.left == null )
						break;
					if( u2.kind != 2 && ss.left.kind != 2 )
						break;
					ss.left.b_lock9 = true;
					u2 = ss.left;
				}
			} else {
				for(;;){
					ss = DRAW_UNIT_GET_SIDES(u2);
					if( ss.right == null )
						break;
					if( u2.kind != 2 && ss.right.kind != 2 )
						break;
					ss.right.b_lock9 = true;
					u2 = ss.right;
				}
			}
		}
		//========================================================================
		// 横間隔修正
		//========================================================================
		public static void set_横間隔修正( DRAW_LEVEL レベル )
		{
			int i;
			DRAW_LEVEL level;
			DRAW_UNIT u, l, r;
			L t = L.GetInstance();

			// Levels are visited from the last index down, stopping at the first level whose
			// number is below レベル.level, so the stop relies on level numbers not rising as the
			// index falls.
			for( i=t.al_level.Count-1; i>=0; --i ){
				level = (DRAW_LEVEL)t.al_level[i];
				// Levels other than kind 1, or with nothing assigned, are skipped without ending
				// the loop.
				if( level.kind != 1 || level.al_assign.Count == 0 )
					continue;
				if( level.level < レベル.level )// 確定位置で抜ける
					break;
				// For each unit, 左腕 and 右腕 hold the free space toward each neighbour: -1 when the
				// neighbour is in the same island, 0x7FFFFFFF at a row end, otherwise the gap
				// clamped at 0.
				for( int j=0; j<level.al_assign.Count; j++ ){
					if( j > 0 )
						l = (DRAW_UNIT)level.al_assign[j-1];// 左側
					else
						l = null;
					u = (DRAW_UNIT)level.al_assign[j];
					if( j < level.al_assign.Count-1 )
						r = (DRAW_UNIT)level.al_assign[j+1];// 右側
					else
						r = null;
					// A kind-2 unit's arm is how far its rect_area reaches past i_Unit_T_WidthH on
					// that side; rect_area offsets are added to p_center, so Left is negated to
					// get a width.
					if( u.kind == 2 ){
						if( l.i_島 == u.i_島 )
							u.左腕 = -1;
						else {
							if( -u.rect_area.Left > t.i_Unit_T_WidthH )
								u.左腕 = -u.rect_area.Left - t.i_Unit_T_WidthH;
							else
								u.左腕 = 0;
						}
						if( r.i_島 == u.i_島 )
							u.右腕 = -1;
						else {
							if( u.rect_area.Right > t.i_Unit_T_WidthH )
								u.右腕 = u.rect_area.Right - t.i_Unit_T_WidthH;
							else
								u.右腕 = 0;
						}
					} else {
						if( l == null )
							u.左腕 = 0x7FFFFFFF;
						else if( l.i_島 == u.i_島 )
							u.左腕 = -1;
						else {
							// A kind-2 neighbour contributes only its overhang beyond
							// i_Unit_T_WidthH, not an edge-to-edge gap.
							if( l.kind == 2 ){
								if( l.rect_area.Right > t.i_Unit_T_WidthH )
									u.左腕 = l.rect_area.Right - t.i_Unit_T_WidthH;
								else
									u.左腕 = 0;
							} else {
								// Example: l at X 100 with Right 20 plus side space 10 ends at
								// 130, u at X 200 with Left -30 starts at 170, so 左腕 is 40.
								if( l.p_center.X + l.rect_area.Right + t.i_Unit_Text_Side_Space <
										u.p_center.X + u.rect_area.Left )
									u.左腕 = u.p_center.X + u.rect_area.Left -
											(l.p_center.X + l.rect_area.Right + t.i_Unit_Text_Side_Space);
								else
									u.左腕 = 0;
							}
						}
						if( r == null )
							u.右腕 = 0x7FFFFFFF;
						else if( r.i_島 == u.i_島 )
							u.右腕 = -1;
						else {
							if( r.kind == 2 ){
								if( -r.rect_area.Left > t.i_Unit_T_WidthH )
									u.右腕 = -r.rect_area.Left - t.i_Unit_T_WidthH;
								else
									u.右腕 = 0;
							} else {
								// Mirror of the left case: the right neighbour's left edge less
								// side space, minus u's right edge.
								if( r.p_center.X + r.rect_area.Left - t.i_Unit_Text_Side_Space >
										u.p_center.X + u.rect_area.Right )
									u.右腕 = r.p_center.X + r.rect_area.Left - t.i_Unit_Text_Side_Space -
											(u.p_center.X + u.rect_area.Right);
								else
									u.右腕 = 0;
							}
						}
					}
				}
			}
		}
		//========================================================================
		// 島移動
		//------------------------------------------------------------------------
		public static void set_範囲移動( DRAW_範囲 範囲, int 値 )
		{
			int i;
			L l = L.GetInstance();

			// b_LOOP is cleared first and set again only when this call is skipped, so after the
			// call it reflects only this call.
			l.b_LOOP = false;
			// The first unit in al_NO gives the key for loop detection (unit no, level, island,
			// size of shift), so al_NO must hold at least one number.
			int no = (int)範囲.al_NO[0];
			DRAW_UNIT u = (DRAW_UNIT)l.al_data[no];
			QUEUE q = new QUEUE();
			q.INT[0] = u.no;
			q.INT[1] = u.level;
			q.INT[2] = u.i_島;
			// INT[4] records a positive shift and INT[5] a negative one of the same size, so an
			// entry shows which directions have been tried.
			q.INT[3] = Math.Abs(値);
			if( 値 > 0 )
				q.INT[4] = 値;
			else
				q.INT[5] = 値;

			i = 0;
			// Example: +8 adds an entry with INT[4]=8; a later -8 on the same unit and island
			// fills INT[5]=-8 and still moves; a third ±8 finds both set, is skipped and sets
			// b_LOOP.
			foreach( QUEUE q2 in l.al_LOOP ){
				if( q2.INT[0] == q.INT[0] &&
						q2.INT[1] == q.INT[1] &&
						q2.INT[2] == q.INT[2] &&
						q2.INT[3] == q.INT[3] ){
					if( q2.INT[4] != 0 && q2.INT[5] != 0 ){
						Debug.WriteLine("  範囲移動 SKIP" +
								" L=" + u.level + 
								" no=" + no + 
								" 島=" + u.i_島 +
								" 値=" + 値 +
								" step=" + l.i_step );
						l.b_LOOP = true;
						return;
					}
					if( 値 > 0 )
						q2.INT[4] = 値;
					else
						q2.INT[5] = 値;
					// i marks that an existing entry was updated, so no duplicate entry is added.
					i = 1;
					break;
				}
			}
			if( i == 0 )
				l.al_LOOP.Add(q);
			Debug.WriteLine("  範囲移動" +
					" L=" + u.level + 
					" no=" + no + 
					" 島=" + u.i_島 +
					" 値=" + 値 +
					" step=" + l.i_step );

			// Only calls that were not skipped reach 島移動, passing the first unit's island and the
			// signed value.
			島移動( u.i_島, 値 );
		}
		#endregion
		//========================================================================
		// 固定島NO
		//========================================================================
		public static void set_固定島NO( DRAW_範囲 範囲 )
		{
			DRAW_UNIT u;
			L l = L.GetInstance();

			// Every unit in the range is locked, whatever its current state.
			foreach( int no in 範囲.al_NO ){
				u = (DRAW_UNIT)l.al_data[no];
				u.b_lock9 = true;
			}
		}

		//========================================================================
		// 左移動先固定
		//========================================================================
		public static void set_左移動先固定( DRAW_LEVEL level, int pos, int 値 )
		{
			int i;
			DRAW_UNIT l, r;
			L t = L.GetInstance();

			// Scans adjacent pairs from index 0 up to pos, spreading locks rightward: a locked
			// left unit locks its unlocked right neighbour when either is kind 2 or when the right
			// one moved left by 値 would come within i_Unit_Text_Side_Space of the left one.
			for( i=0; i<pos; i++ ){
				l = (DRAW_UNIT)level.al_assign[i];		// 左
				if( l.b_lock9 == false )
					continue;
				r = (DRAW_UNIT)level.al_assign[i+1];//右
				if( r.b_lock9 )
					continue;
				if( l.kind == 2 || r.kind == 2 ){
					r.b_lock9 = true;
					continue;
				}
				// Example: l ends at 150, r starts at 170, side space 10 and 値 15 give a limit of
				// 145, so r is locked; with 値 5 the limit is 155 and the scan stops.
				if( l.p_center.X + l.rect_area.Right >
						r.p_center.X + r.rect_area.Left -
						t.i_Unit_Text_Side_Space - 値 )
					r.b_lock9 = true;
				else
					break;// では誰が原因か判らないので、移動できないときは最初から再設定
			}
		}
		//========================================================================
		// 右移動先固定
		//========================================================================
		public static void set_右移動先固定( DRAW_LEVEL level, int pos, int 値 )
		{
			L t = L.GetInstance();

			// Mirror of set_左移動先固定 from the row end down to pos+1; here l is the right-hand unit
			// and r its left neighbour, and the gap is reduced by 値 in the same way.
			for( int i=level.al_assign.Count-1; i>pos; i-- ){
				DRAW_UNIT l = (DRAW_UNIT)level.al_assign[i];	// 右
				if( l.b_lock9 == false )
					continue;
				DRAW_UNIT r = (DRAW_UNIT)level.al_assign[i-1];//左
				if( r.b_lock9 )
					continue;
				if( l.kind == 2 || r.kind == 2 ){
					r.b_lock9 = true;
					continue;
				}
				if( r.p_center.X + r.rect_area.Right >
						l.p_center.X + l.rect_area.Left - t.i_Unit_Text_Side_Space - 値 )
					r.b_lock9 = true;
				else
					break;// では誰が原因か判らないので、移動できないときは最初から再設定
			}
		}

		//========================================================================
		// 付随情報 テキスト
		//------------------------------------------------------------------------
		// ［引　数］
		// Graphics	対象画面
		// 出力		描写位置
		// 左右		true=左 false=右
		//
		// ［戻り値］
		// true		描画OK
		// false	描画NG
		//========================================================================
		public static bool set_付随情報_テキスト(Graphics myG, 
				付随データ 出力,
				付随情報明細 付随情報明細,
				bool 左右)
		{
			int i, w = 0;
			int w2, w3;
			string s;
			L l = L.GetInstance();

			// A 空白 item only reserves width: 幅 is a percent of twice i_Unit_Text_WidthH, so 50 and
			// 40 give 40.
			if( 付随情報明細.種類 == "空白" ){
				w = l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100;
				// 左右 true grows the box leftward by moving X back by the width; false keeps X and
				// grows right; every branch below repeats this.
				if( 左右 ){
					出力.矩形.X -= w;
					出力.矩形.Width = w;
					出力.明細.copy(付随情報明細);
				} else {
					出力.矩形.Width = w;
					出力.明細.copy(付随情報明細);
				}
				return true;
			}

			s = 出力.テキスト;
			// Empty text returns false and leaves the rectangle untouched.
			if( s == "" )
				return false;

			// Conversions run before splitting in this order: numerals, line reversal (vertical
			// writing on a vertical display only), then full-width.
			if( 付随情報明細.b_漢数字 == true )
				s = Convert_漢数字変換(s);

			if( 付随情報明細.b_横書き == false && l.b_縦表示 == true )
				s = Reverse_行(s);

			if( 付随情報明細.b_全角変換 == true )
				s = 全角変換(s);

			// SEP_STRING fills 出力.al with QUEUE entries; the measuring routines then set their INT
			// fields, which the branches below sum.
			SEP_STRING(s,出力.al);

			// Four layouts follow from display direction and writing direction; each sums
			// INT[0]+INT[1] over entries as one extent, takes a per-entry field as the other, and
			// checks both against the rectangle.
			if( l.b_縦表示 ){
				if( 付随情報明細.b_横書き ){
					Calc_横書き_文字幅計算(myG, 出力.al, 付随情報明細.FONT);
					w2 = 0;
					w3 = 0;
					foreach( QUEUE q in 出力.al ){
						w2 += q.INT[0] + q.INT[1];
						if( w3 < q.INT[4] )
							w3 = q.INT[4];
					}
					// The summed extent must fit within Height less i_縁間 on both sides.
					if( w2 > 出力.矩形.Height - l.i_縁間*2 )
						return false;
					// With a fixed width, the widest entry (INT[4]) plus margins and 2 must fit
					// the percent width, which then becomes the box width; an auto width is the
					// widest entry plus margins and 2.
					if( 付随情報明細.b_幅自動 == false ){
						if( w3 + l.i_縁間*2+2 > l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100 )
							return false;
						w3 = l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100;
					} else
						w3 += l.i_縁間*2+2;

					if( 左右 ){
						出力.矩形.X -= w3;
						出力.矩形.Width = w3;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					} else {
						出力.矩形.Width = w3;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					}
				} else {
					Calc_縦書き_文字幅計算(myG, 出力.al, 付随情報明細.FONT);
					w = 0;
					foreach( QUEUE q in 出力.al ){
						// Each entry's INT[3] plus both margins must fit the height; one entry too
						// tall rejects the whole text.
						if( 出力.矩形.Height < q.INT[3] + l.i_縁間*2 )
							return false;
						w += q.INT[0] + q.INT[1];
					}
					if( 付随情報明細.b_幅自動 == false ){
						if( w + l.i_縁間*2  > l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100 )
							return false;
						w = l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100;
					} else
						w += l.i_縁間*2+1;

					if( 左右 ){
						出力.矩形.X -= w;
						出力.矩形.Width = w;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					} else {
						出力.矩形.Width = w;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					}

					// INT[2] is an offset down the box chosen by i_縦位置: 0 centres within the
					// margins, 1 starts at the top margin, 3 pushes to the bottom, 2 spreads spare
					// space between the al_左 sub-entries.
					foreach( QUEUE q in 出力.al ){
						// Sub-entry offsets are zeroed first so old values do not remain when case
						// 2 gives up or another case applies.
						foreach( QUEUE q2 in q.al_左 )
							q2.INT[2] = 0;
						switch( 付随情報明細.i_縦位置 ){
						case 0:
							q.INT[2] = l.i_縁間 + ( 出力.矩形.Height - q.INT[3] ) / 2;
							break;
						case 1:
							q.INT[2] = l.i_縁間;
							break;
						case 2:
							if( q.al_左.Count == 1 )
								q.INT[2] = ( 出力.矩形.Height - q.INT[3] ) / 2;
							else {
								q.INT[2] = l.i_縁間;
								w = 出力.矩形.Height - l.i_縁間*2 - q.INT[3] - 1;
								// With no spare space the sub-entries keep offset 0 and the entry
								// stays at the top margin.
								if( w < 1 ){
									break;
								}
								// Spare space is split evenly over the remaining gaps, the last
								// gap taking the rest: Height 100, margin 5 and INT[3] 60 give w
								// 29, and four sub-entries get 9, 10 and 10 while the fourth keeps
								// 0.
								for( i=0; i<q.al_左.Count-1; i++ ){
									if( q.al_左.Count-i-1 == 1 ){
										((QUEUE)q.al_左[i]).INT[2] = w;
										break;
									}
									((QUEUE)q.al_左[i]).INT[2] = w / (q.al_左.Count-i-1);
									w -= ((QUEUE)q.al_左[i]).INT[2];
								}
							}
							break;
						case 3:
							q.INT[2] = 出力.矩形.Height - q.INT[3] - l.i_縁間*2 - 2;
							break;
						}
					}
				}
			} else {
				if( 付随情報明細.b_横書き ){
					// On a horizontal display the measuring routines are swapped: horizontal
					// writing is measured with Calc_縦書き_文字幅計算 and INT[3] gives the width.
					Calc_縦書き_文字幅計算(myG, 出力.al, 付随情報明細.FONT);
					w2 = 0;
					w3 = 0;
					foreach( QUEUE q in 出力.al ){
						w2 += q.INT[0] + q.INT[1];
						if( w3 < q.INT[3] )
							w3 = q.INT[3];
					}
					if( 出力.矩形.Height < w2 + l.i_縁間*2 )
						return false;

					if( 付随情報明細.b_幅自動 == false ){
						w = l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100;
						if( w < w3 + l.i_縁間*2 )
							return false;
						w3 = w;
					} else
						w3 += l.i_縁間*2 + 2;

					if( 左右 ){
						出力.矩形.X -= w3;
						出力.矩形.Width = w3;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					} else {
						出力.矩形.Width = w3;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					}
				} else { // 文字幅
					Calc_横書き_文字幅計算(myG, 出力.al, 付随情報明細.FONT);
					// w starts at both margins, so an auto width is the content plus margins with
					// no +2 pad.
					w = l.i_縁間*2;
					foreach( QUEUE q in 出力.al ){
						if( q.INT[3] + l.i_縁間*2 > 出力.矩形.Height )
							return false;
						w += q.INT[0] + q.INT[1];
					}
					if( 付随情報明細.b_幅自動 ==  false ){
						w2 = l.i_Unit_Text_WidthH * 2 * 付随情報明細.幅 / 100;
						if( w2 < w + l.i_縁間*2 )
						return false;
						w = w2;
					}
					if( 左右 ){
						出力.矩形.X -= w;
						出力.矩形.Width = w;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					} else {
						出力.矩形.Width = w;
						出力.明細.copy(付随情報明細);
						出力.明細.FONT = 付随情報明細.FONT;
					}
				}
			}
			return true;
		}
		//========================================================================
		// 付随情報位置設定
		//========================================================================
		public static int set_付随情報位置設定( string s )
		{
			// Maps a letter to its position counting from B: "B" gives 0, "D" gives 2, and text
			// not found gives -1; IndexOf matches substrings, so "CD" gives 1.
			string ws = "BCDEFGHIJKLMNOPQRSTUVWXYZ";

			return ws.IndexOf(s);
		}
		//========================================================================
		// 付随情報除外情報設定
		//========================================================================
		public static void set_付随除外情報設定(付随情報明細 cf, string name, string cs)
		{
			int i;
			QUEUE q,q2;
			L l = L.GetInstance();

			// al_付随除外 is kept in ascending order of name+列+種類 (STR[0]+STR[2]+STR[1]); each entry
			// stores name, 種類, 列 and cs in STR[0] to STR[3].
			if( l.al_付随除外.Count == 0 ){
				q = new QUEUE();
				q.STR[0] = name;
				q.STR[1] = cf.種類;
				q.STR[2] = cf.列;
				q.STR[3] = cs;
				l.al_付随除外.Add(q);
				return;
			}
			// The new entry goes before the first entry whose key compares greater, so it lands
			// after any equal keys, or is appended when none is greater.
			for( i=0; i<l.al_付随除外.Count; i++ ){
				q2 = (QUEUE)l.al_付随除外[i];
				// string.Compare uses the current culture's rules, so the order is not ordinal
				// code-point order.
				if( string.Compare(q2.STR[0]+q2.STR[2]+q2.STR[1],
						name+cf.列+cf.種類) > 0 ){
					q = new QUEUE();
					q.STR[0] = name;
					q.STR[1] = cf.種類;
					q.STR[2] = cf.列;
					q.STR[3] = cs;
					l.al_付随除外.Insert(i,q);
					return;
				}
				if( i == l.al_付随除外.Count-1 ){
					q = new QUEUE();
					q.STR[0] = name;
					q.STR[1] = cf.種類;
					q.STR[2] = cf.列;
					q.STR[3] = cs;
					l.al_付随除外.Add(q);
					return;
				}
			}
			return;
		}
		/// <summary>
		/// On a vertical display the point is returned as a copy; otherwise it is rotated by
		/// Rotation_Point and its Y shifted by p_範囲.X.
		/// </summary>
		public static Point Set_座標(Point p)
		{
			Point p2 = new Point();
			L l = L.GetInstance();

			p2 = new Point(p.X, p.Y );
			if( l.b_縦表示 == false ){
				p2 = Rotation_Point( p2 );
				p2 = new Point(p2.X, p2.Y + l.p_範囲.X );
			}
			return p2;
		}

		//========================================================================
		// 親諸々連動
		//========================================================================
		public static void 移動_親連動( int rl, DRAW_UNIT u, int value )
		{
			int i = -1;
			int j = -1;
			int k = -1;
			DRAW_SIDES ss;
			DRAW_LEVEL lv, lv3;
			L l = L.GetInstance();

			// DRAW_UNIT_GET_位置 sets i to u's index in al_level and j to its index in that level;
			// the level above is taken two indexes back, or null when i is below 2.
			DRAW_UNIT_GET_位置( u, ref i, ref j );
			lv = (DRAW_LEVEL)l.al_level[i];
			if( i < 2 )
				lv3 = null;
			else
				lv3 = (DRAW_LEVEL)l.al_level[i-2];
			// Only kind 4, 5 and 7 connections pull a unit on the level above along.
			foreach( DRAW_CONNECT c in u.al_connect ){
				if( c.kind != 4 &&
						c.kind != 5 &&
						c.kind != 7 )
					continue;

				// For kind 7 the target is a neighbour of c.u1: its right neighbour when c.u1 lies
				// left of c.u2, otherwise its left neighbour.
				if( c.kind == 7 ){
					ss = DRAW_UNIT_GET_SIDES( c.u1, ref k );
					// A left move (rl -1) only queues targets not right of u, a right move only
					// targets not left of u; locked targets are skipped.
					if( rl == -1 ){
						if( c.u1.p_center.X < c.u2.p_center.X ){
							if( u.p_center.X < ss.right.p_center.X )
								continue;
							if( ss.right.b_lock9 )
								continue;
							上移動追加( rl, lv3, ss.right, value );
						} else {
							if( u.p_center.X < ss.left.p_center.X )
								continue;
							if( ss.left.b_lock9 )
								continue;
							上移動追加( rl, lv3, ss.left, value );
						}
						continue;
					}
					if( c.u1.p_center.X < c.u2.p_center.X ){
						if( u.p_center.X > ss.right.p_center.X )
							continue;
						if( ss.right.b_lock9 )
							continue;
						上移動追加( rl, lv3, ss.right, value );
					} else {
						if( u.p_center.X > ss.left.p_center.X )
							continue;
						if( ss.left.b_lock9 )
							continue;
						上移動追加( rl, lv3, ss.left, value );
					}
				} else {
					// Kinds 4 and 5 target c.u1 directly with the same side and lock tests.
					if( rl == -1 ){
						if( u.p_center.X < c.u1.p_center.X )
							continue;
						if( c.u1.b_lock9 )
							continue;
						上移動追加( rl, lv3, c.u1, value );
					} else {
						if( u.p_center.X > c.u1.p_center.X )
							continue;
						if( c.u1.b_lock9 )
							continue;
						上移動追加( rl, lv3, c.u1, value );
					}
				}
			}
		}
		//========================================================================
		// 子諸々連動
		//========================================================================
		public static void 移動_子連動( int rl, DRAW_UNIT u, int value )
		{
			int i = -1;
			int j = -1;
			DRAW_LEVEL lv, lv2, lv3;
			DRAW_UNIT u2;
			L l = L.GetInstance();

			DRAW_UNIT_GET_位置( u, ref i, ref j );
			lv = (DRAW_LEVEL)l.al_level[i];
			// Two levels must follow u's level; otherwise nothing is queued.
			if( i >= l.al_level.Count-2 )
				return;
			lv2 = (DRAW_LEVEL)l.al_level[i+1];
			lv3 = (DRAW_LEVEL)l.al_level[i+2];
			// u2 is u's neighbour on the side of the move; the asserts require that it exists.
			if( rl == -1 ){
				Debug.Assert(j>0,"位置エラー");
				u2 = (DRAW_UNIT)lv.al_assign[j-1];
			} else {
				Debug.Assert( j < lv.al_assign.Count-1, "位置エラー");
				u2 = (DRAW_UNIT)lv.al_assign[j+1];
			}
			// For each kind-3 connection, c.u1 is queued on level i+2 only when level i+1 holds a
			// line from u2 down to c.u1 and c.u1 is unlocked; the first matching line ends the
			// search.
			foreach( DRAW_CONNECT c in u.al_connect ){
				if( c.kind != 3 )
					continue;

				foreach( DRAW_LINE dl in lv2.al_line ){
					if( dl.upper_no == u2.no && dl.lower_no == c.u1.no ){
						if( c.u1.b_lock9 )
							break;
						下移動追加( lv3, c.u1, value );
						break;
					}
				}
			}
		}
		//========================================================================
		// 養子連動
		//========================================================================
		public static void 移動_養子連動( DRAW_UNIT u, int value )
		{
			int i=-1,j=-1;
			DRAW_LEVEL lv, lv3;
			L l = L.GetInstance();

			DRAW_UNIT_GET_位置(u, ref i, ref j);
			lv = (DRAW_LEVEL)l.al_level[i];
			if( i >= l.al_level.Count-2 )
				return;
			lv3 = (DRAW_LEVEL)l.al_level[i+2];
			// Kind-1 connections queue their unlocked c.u1 on the level two below.
			foreach( DRAW_CONNECT c in u.al_connect ){
				if( c.kind != 1 )
					continue;

				if( c.u1.b_lock9 )
					continue;

				下移動追加( lv3, c.u1, value );
			}
		}
		//========================================================================
		// 上移動追加
		//========================================================================
		public static void 上移動追加( int rl, DRAW_LEVEL l, DRAW_UNIT u, int value )
		{
			int i;
			bool b_check = false;
			QUEUE wq;
			// u is always queued with its X, no and value; further units are added on the side
			// chosen by rl.
			if( rl == -1 ){
				wq = new QUEUE();
				wq.INT[0] = u.p_center.X;
				wq.INT[1] = u.no;
				wq.INT[2] = value;
				配列追加( l.al_上移動, wq );
				// Left move: scans from the right end and stops at u's X, so the break treats
				// al_assign as ordered by X; once a unit with non-zero value is passed, later
				// unlocked units with value 0 are queued too.
				for( i=l.al_assign.Count-1; i>=0; i-- ){
					DRAW_UNIT u2 = (DRAW_UNIT)l.al_assign[i];
					if( u2.p_center.X <= u.p_center.X )
						break;
					if( u2.value != 0 ){
						b_check = true;
						continue;
					}
					if( u2.b_lock9 )
						continue;
					if( b_check == false )
						continue;
					wq = new QUEUE();
					wq.INT[0] = u2.p_center.X;
					wq.INT[1] = u2.no;
					wq.INT[2] = value;
					配列追加( l.al_上移動, wq );
				}
			} else {
				wq = new QUEUE();
				wq.INT[0] = u.p_center.X;
				wq.INT[1] = u.no;
				wq.INT[2] = value;
				配列追加( l.al_上移動, wq );
				// Right move mirrors this from the left end up to u's X.
				foreach( DRAW_UNIT u2 in l.al_assign ){
					if( u2.p_center.X >= u.p_center.X )
						break;
					if( u2.value != 0 ){
						b_check = true;
						continue;
					}
					if( u2.b_lock9 )
						continue;
					if( b_check == false )
						continue;
					wq = new QUEUE();
					wq.INT[0] = u2.p_center.X;
					wq.INT[1] = u2.no;
					wq.INT[2] = value;
					配列追加( l.al_上移動, wq );
				}
			}
		}
		//========================================================================
		// 下移動追加
		//========================================================================
		public static void 下移動追加( DRAW_LEVEL l, DRAW_UNIT u, int value )
		{
			int i, j, k;
			bool b_check = false;
			QUEUE wq;

			wq = new QUEUE();
			wq.INT[0] = u.p_center.X;
			wq.INT[1] = u.no;
			wq.INT[2] = value;
			配列追加( l.al_下移動, wq );
			// j will hold the index of the first unit left of u with a non-zero value.
			j = -1;
			for( i=0; i<l.al_assign.Count; i++ ){
				DRAW_UNIT u2 = (DRAW_UNIT)l.al_assign[i];
				// u is found by equal X rather than identity, so the first unit at that X ends the
				// left scan.
				if( u2.p_center.X == u.p_center.X ){
					// Zero-value units from j up to u are queued; for values 0,5,0,[u],0,7,0 this
					// queues index 2, and the right pass queues index 4.
					if( b_check ){
						for( k=j; k<i; k++ ){
							u2 = (DRAW_UNIT)l.al_assign[k];
							if( u2.value != 0 )
								continue;
							wq = new QUEUE();
							wq.INT[0] = u2.p_center.X;
							wq.INT[1] = u2.no;
							wq.INT[2] = value;
							配列追加( l.al_下移動, wq );
						}
					}
					b_check = false;
					// The right pass scans from the end toward u and, after the first non-zero
					// unit, queues each zero-value unit nearer u; no lock test is made here.
					for( k=l.al_assign.Count-1; k>i; k-- ){
						u2 = (DRAW_UNIT)l.al_assign[k];
						if( u2.value != 0 && b_check == false ){
							b_check = true;
							continue;
						} else
						if( b_check && u2.value == 0 ){
							wq = new QUEUE();
							wq.INT[0] = u2.p_center.X;
							wq.INT[1] = u2.no;
							wq.INT[2] = value;
							配列追加( l.al_下移動, wq );
						}
					}
					break;
				} else {
					if( u2.value != 0 && b_check == false ){
						b_check = true;
						j = i;
					} else {
						continue;
					}
				}
			}
		}
		//========================================================================
		// 再NO除外
		//========================================================================
		public static bool 再NO除外(QUEUE wq, ArrayList al)
		{
			// Returns true without adding when an entry already has the same INT[0]; otherwise wq
			// is appended and false returned, so entries added here have distinct INT[0] values.
			foreach( QUEUE q in al ){
				if( q.INT[0] == wq.INT[0] ){
					Debug.WriteLine( " 除外 =" + q.INT[0] + " " + q.INT[1] );
					return true;
				}
				if( q.INT[0] == wq.INT[0] ){
					Debug.WriteLine( " 除外 =" + q.INT[0] + " " + q.INT[1] );
					return true;
				}
			}
			al.Add(wq);
			return false;
		}
	}
}
