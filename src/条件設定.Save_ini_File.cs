/*
 * Checks the layout numbers typed into the settings form, copies them into the shared settings
 * singleton, and then rewrites the whole ini file from that singleton's current state. Checking
 * runs first, and any bad entry shows a message and returns before the file is opened; entries
 * already checked have by then been copied into the singleton. The file is written in a fixed
 * order: a [家系図] section, a [血統表] section, a [行事照会] section and a [付随情報] section, with each
 * setting as one double-quoted "key=value" line. Only after the writer closes without an exception
 * are the singleton's save list and position reset and the status bar updated.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace 家系
{
	/// <summary>
	/// 条件設定 の概要の説明です。
	/// </summary>
	public partial class 条件設定 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every setting is read and written through the instance returned by
		/// Program.L.GetInstance. Nothing is returned, and success shows only in the status text
		/// set at the end.
		/// </summary>
		public void Save_ini_File(){
		
			// i_cnt has three uses in turn: the parsed value of each text box, the loop index in
			// the duplicate-character removal, and the 1-based counter for the numbered テキスト and
			// 付随情報 keys.
			Int32	i_cnt,j_cnt;
			string	st;
			FileStream	fs;
			StreamWriter	sw;
			// cnv is used only to check the 基準日 string before anything is written.
			Program.DATE_CNV	cnv = new Program.DATE_CNV();
			Program.L			L01 = Program.L.GetInstance();

			// The wait cursor is put back to the default only at the end of a successful save.
			this.Cursor = Cursors.WaitCursor;

			// An empty box skips its check and leaves the stored value untouched, so the file gets
			// whatever value the singleton already holds. A non-empty box must parse as Int32;
			// Convert.ToInt32 throws on text such as "12a" or on values beyond Int32, and that
			// throw is caught and shown with the same message as a value below the minimum.
			if(this.氏名高さTB.Text!=""){
				try{
					i_cnt=Convert.ToInt32(this.氏名高さTB.Text);
				}catch{
					MessageBox.Show("氏名高さ(半分)(20以上)を入力して下さい。","エラー");
					return;
				}
				if(i_cnt<20){
					MessageBox.Show("氏名高さ(半分)(20以上)を入力して下さい。","エラー");
					return;
				}
				// The value is stored right away, before the later boxes are checked. If a later
				// box fails, this new value stays in the singleton even though no file is written.
				L01.i_Unit_Text_HightH = i_cnt;
			}
			
			if(this.氏名幅TB.Text!=""){
				try{
					i_cnt=Convert.ToInt32(this.氏名幅TB.Text);
				}catch{
					MessageBox.Show("氏名幅(半分)(3以上)を入力して下さい。","エラー");
					return;
				}
				// The minimum is inclusive: "2" is rejected and "3" is accepted.
				if(i_cnt<3){
					MessageBox.Show("氏名幅(半分)(3以上)を入力して下さい。","エラー");
					return;
				}
				L01.i_Unit_Text_WidthH = i_cnt;
			}
					
			if(this.婚姻幅TB.Text!=""){
				try{
					i_cnt=Convert.ToInt32(this.婚姻幅TB.Text);
				}catch{
					MessageBox.Show("婚姻幅(半分)(2以上)を入力して下さい。","エラー");
					return;
				}
				if(i_cnt<2){
					MessageBox.Show("婚姻幅(半分)(2以上)を入力して下さい。","エラー");
					return;
				}
				L01.i_Unit_T_WidthH = i_cnt;
			}
			
			if(this.氏名間隔TB.Text!=""){
				try{
					i_cnt=Convert.ToInt32(this.氏名間隔TB.Text);
				}catch{
					MessageBox.Show("氏名間隔(2以上)を入力して下さい。","エラー");
					return;
				}
				if(i_cnt<2){
					MessageBox.Show("氏名間隔(2以上)を入力して下さい。","エラー");
					return;
				}
				L01.i_Unit_Text_Side_Space = i_cnt;
			}
			
			if(this.親子結合高さTB.Text!=""){
				try{
					i_cnt=Convert.ToInt32(this.親子結合高さTB.Text);
				}catch{
					MessageBox.Show("親子結合高さ(5以上)を入力して下さい。","エラー");
					return;
				}
				if(i_cnt<5){
					MessageBox.Show("親子結合高さ(5以上)を入力して下さい。","エラー");
					return;
				}
				L01.i_Unit_Line_HightH = i_cnt;
			}
			
			// This is the only box with an upper bound, 0 through 9990 inclusive; both "-1" and
			// "9991" are rejected.
			if(this.上余白TB.Text!=""){
				try{
					i_cnt=Convert.ToInt32(this.上余白TB.Text);
				}catch{
					MessageBox.Show("上余白(0～9990)を入力して下さい。","エラー");
					return;
				}
				if(i_cnt<0 || i_cnt>9990){
					MessageBox.Show("上余白(0～9990)を入力して下さい。","エラー");
					return;
				}
				L01.i_上余白 = i_cnt;
			}
			// An empty 基準日 or the literal token "$処理日" skips the date check. Any other text is
			// passed to DATE_CNV through MOJI, and a non-null return from INP_DATE_CHECK is
			// treated as error text: it is placed in the message and the save is cancelled.
			if(L01.st_基準日!="" && L01.st_基準日!="$処理日"){
				cnv.MOJI = L01.st_基準日;
				st = cnv.INP_DATE_CHECK();
				if(st!=null){
					MessageBox.Show("「基準日」の設定が(" + st + ")のエラーです。","エラー");
					return;
				}
			}
			// Removes repeated characters from st_rotation_char, keeping the first occurrence of
			// each. Each pass finds the first pair i<j with equal characters, cuts out the one at
			// j and jumps to L1 to start a new pass; a pass that finds no pair reaches the break.
			// Example: "ABAB" becomes "ABB" (i=0, j=2), then "AB" (i=1, j=2), and the third pass
			// finds no pair and stops. A string shorter than 2 leaves at once.
			for(;;){
				if(L01.st_rotation_char.Length<2){
					break;
				}
				for(i_cnt=0;i_cnt<L01.st_rotation_char.Length-1;i_cnt++){
					for(j_cnt=i_cnt+1;j_cnt<L01.st_rotation_char.Length;j_cnt++){
						// Characters are compared one UTF-16 unit at a time through
						// Substring(x,1).
						if(L01.st_rotation_char.Substring(i_cnt,1)==L01.st_rotation_char.Substring(j_cnt,1)){
							L01.st_rotation_char = L01.st_rotation_char.Substring(0,j_cnt) + L01.st_rotation_char.Substring(j_cnt+1);
							// L1 is the empty statement at the end of the outer loop body, so the
							// jump starts a new pass over the shortened string, and the loop
							// bounds are re-read from its new Length.
							goto L1;
						}
					}
				}
				break;
			L1:;
			}
			
			// Any exception from here until the writer is closed is caught below. The message box
			// shows the stack trace and message, and the method returns without the post-save
			// resets.
			try{
				// With no path set, the file defaults to myRoots.ini in the application's startup
				// folder, and the name is recorded as well.
				if(L01.st_INIFILE_PATH==""){
					L01.st_INIFILE_PATH = Application.StartupPath + @"\myRoots.ini";
					L01.st_INIFILE_NAME = "myRoots";
				}
				FileInfo	INI=new FileInfo(L01.st_INIFILE_PATH);
				// FileMode.Truncate needs an existing file, so a missing file is first created
				// empty and closed. The reopen with Truncate then discards any old contents before
				// writing.
				if(INI.Exists==false){
					fs = new FileStream(L01.st_INIFILE_PATH,FileMode.Create,FileAccess.Write);
					fs.Close();
				}
				fs = new FileStream(L01.st_INIFILE_PATH,FileMode.Truncate,FileAccess.Write);
				// Code page 932 (Shift_JIS) is used, so the Japanese keys and values are stored in
				// that encoding, and anything reading the file has to decode it the same way.
				sw = new StreamWriter(fs,System.Text.Encoding.GetEncoding(932));
				sw.NewLine = "\r\n";	// iniはCRLF（Mono では既定が LF）

				st = "[家系図]";
				sw.WriteLine(st);
				// Each setting line wraps the whole key=value pair in double quotes, not just the
				// value.
				st = "\"主人公=" + L01.personal.p.org_name + "\"";
				sw.WriteLine(st);
				if (L01.b_prioritize_man == true){
					st = "\"優先表示=父系\"";
				}else{
					st = "\"優先表示=母系\"";
				}
				sw.WriteLine(st);
				if (L01.b_alive_double == true){
					st = "\"生存者二重枠=二重枠\"";
				}else{
					st = "\"生存者二重枠=無し\"";
				}
				sw.WriteLine(st);
				if (L01.b_alive_back == true){
					st = "\"生存者背景塗潰し=塗潰し\"";
				}else{
					st = "\"生存者背景塗潰し=無し\"";
				}
				sw.WriteLine(st);
				// Colors are written as four decimal components in A,R,G,B order; for example,
				// opaque red becomes "255,255,0,0".
				st = "\"生存者背景色=" + Convert.ToString(L01.c_alive_back.A) + "," + Convert.ToString(L01.c_alive_back.R) + "," + Convert.ToString(L01.c_alive_back.G) + "," + Convert.ToString(L01.c_alive_back.B) + "\"";
				sw.WriteLine(st);
				if (L01.b_dead_double == true){
					st = "\"死亡者二重枠=二重枠\"";
				}else{
					st = "\"死亡者二重枠=無し\"";
				}
				sw.WriteLine(st);
				if (L01.b_dead_back == true){
					st = "\"死亡者背景塗潰し=塗潰し\"";
				}else{
					st = "\"死亡者背景塗潰し=無し\"";
				}
				sw.WriteLine(st);
				st = "\"死亡者背景色=" + Convert.ToString(L01.c_dead_back.A)  + "," + Convert.ToString(L01.c_dead_back.R) + "," + Convert.ToString(L01.c_dead_back.G) + "," + Convert.ToString(L01.c_dead_back.B) + "\"";
				sw.WriteLine(st);
				st = "\"回転文字=" + L01.st_rotation_char + "\"";
				sw.WriteLine(st);
				if(L01.b_same_printer==true){
					st = "\"印刷イメージ表示=印刷イメージ\"";
				}else{
					st = "\"印刷イメージ表示=画面\"";
				}
				sw.WriteLine(st);
				// The 補正係数 line is written only when the value is nonzero, so a zero coefficient
				// leaves no such key in the file.
				if(L01.d_補正係数!=0){
					st = "\"補正係数=" + Convert.ToString(L01.d_補正係数) + "\"";
					sw.WriteLine(st);
				}
				if(L01.b_縦均等==true){
					st = "\"縦均等=均等\"";
				}else{
					st = "\"縦均等=指定\"";
				}
				sw.WriteLine(st);
				if(L01.b_横均等==true){
					st = "\"横均等=均等\"";
				}else{
					st = "\"横均等=指定\"";
				}
				sw.WriteLine(st);
				if(L01.b_reread==true){
					st = "\"再描画時再読込=再読込\"";
				}else{
					st = "\"再描画時再読込=無視\"";
				}
				sw.WriteLine(st);
				st = "\"氏名高さ(半分)=" + Convert.ToString(L01.i_Unit_Text_HightH) + "\"";
				sw.WriteLine(st);
				st = "\"氏名幅(半分)=" + Convert.ToString(L01.i_Unit_Text_WidthH) + "\"";
				sw.WriteLine(st);
				st = "\"婚姻幅(半分)=" + Convert.ToString(L01.i_Unit_T_WidthH) + "\"";
				sw.WriteLine(st);
				st = "\"氏名間隔=" + Convert.ToString(L01.i_Unit_Text_Side_Space) + "\"";
				sw.WriteLine(st);
				st = "\"親子結合高さ=" + Convert.ToString(L01.i_Unit_Line_HightH) + "\"";
				sw.WriteLine(st);
				st = "\"結合線色=" + Convert.ToString(L01.c_connect.A) + "," + Convert.ToString(L01.c_connect.R) + "," + Convert.ToString(L01.c_connect.G) + "," + Convert.ToString(L01.c_connect.B) + "\"";
				sw.WriteLine(st);
				st = "\"結合線幅=" + Convert.ToString(L01.d_connect_Width) + "\"";
				sw.WriteLine(st);

				
				if(L01.b_frame){
					st = "\"主人公枠表示=表示\"";
				}else{
					st = "\"主人公枠表示=無し\"";
				}
				sw.WriteLine(st);
				if(L01.b_man_frame){
					st = "\"男性枠表示=表示\"";
				}else{
					st = "\"男性枠表示=無し\"";
				}
				sw.WriteLine(st);
				if(L01.b_woman_frame){
					st = "\"女性枠表示=表示\"";
				}else{
					st = "\"女性枠表示=無し\"";
				}
				sw.WriteLine(st);
				// Line kinds 1 to 5 map to 実線, 点線, 破線, 一点鎖線 and 二点鎖線, and the name is stored
				// rather than the number. The same mapping is repeated for the 男性, 女性, 強調 and 付随枠
				// line kinds.
				switch (L01.i_line_kind){
				case 1:
					st = "実線";
					break;
				case 2:
					st = "点線";
					break;
				case 3:
					st = "破線";
					break;
				case 4:
					st = "一点鎖線";
					break;
				case 5:
					st = "二点鎖線";
					break;
				}
				sw.WriteLine("\"主人公線種=" + st + "\"");
				st = "\"主人公線色=" + Convert.ToString(L01.c_line.A) + "," + Convert.ToString(L01.c_line.R) + "," + Convert.ToString(L01.c_line.G) + "," + Convert.ToString(L01.c_line.B) + "\"";
				sw.WriteLine(st);
				st = "\"主人公線幅=" + Convert.ToString(L01.d_line_span) + "\"";
				sw.WriteLine(st);

				switch (L01.i_line_kind_man){
				case 1:
					st = "実線";
					break;
				case 2:
					st = "点線";
					break;
				case 3:
					st = "破線";
					break;
				case 4:
					st = "一点鎖線";
					break;
				case 5:
					st = "二点鎖線";
					break;
				}
				sw.WriteLine("\"男性線種=" + st + "\"");
				st = "\"男性線色=" + Convert.ToString(L01.c_line_man.A) + "," + Convert.ToString(L01.c_line_man.R) + "," + Convert.ToString(L01.c_line_man.G) + "," + Convert.ToString(L01.c_line_man.B) + "\"";
				sw.WriteLine(st);
				st = "\"男性線幅=" + Convert.ToString(L01.d_line_span_man) + "\"";
				sw.WriteLine(st);

				switch (L01.i_line_kind_woman){
				case 1:
					st = "実線";
					break;
				case 2:
					st = "点線";
					break;
				case 3:
					st = "破線";
					break;
				case 4:
					st = "一点鎖線";
					break;
				case 5:
					st = "二点鎖線";
					break;
				}
				sw.WriteLine("\"女性線種=" + st + "\"");
				st = "\"女性線色=" + Convert.ToString(L01.c_line_woman.A) + "," + Convert.ToString(L01.c_line_woman.R) + "," + Convert.ToString(L01.c_line_woman.G) + "," + Convert.ToString(L01.c_line_woman.B) + "\"";
				sw.WriteLine(st);
				st = "\"女性線幅=" + Convert.ToString(L01.d_line_span_woman) + "\"";
				sw.WriteLine(st);
				
				// Only the value 1 writes 丸; every other value writes 四角.
				if(L01.i_ref==1){
					st = "\"数字枠=丸\"";
				}else{
					st = "\"数字枠=四角\"";
				}
				sw.WriteLine(st);
				
				// Fonts are written as name, size and the text from Program.edit_font_style,
				// separated by commas. Size goes through Convert.ToString, so its decimal format
				// follows the current culture.
				st = "\"主人公フォント=" + L01.f_name.Name + "," + Convert.ToString(L01.f_name.Size) + "," + Program.edit_font_style(L01.f_name) + "\"";
				sw.WriteLine(st);
				st = "\"主人公色=" + Convert.ToString(L01.c_name.A) + "," + Convert.ToString(L01.c_name.R) + "," + Convert.ToString(L01.c_name.G) + "," + Convert.ToString(L01.c_name.B) + "\"";
				sw.WriteLine(st);
				st = "\"男性フォント=" + L01.f_man_name.Name + "," + Convert.ToString(L01.f_man_name.Size) + "," + Program.edit_font_style(L01.f_man_name) + "\"";
				sw.WriteLine(st);
				st = "\"男性色=" + Convert.ToString(L01.c_man_name.A) + "," + Convert.ToString(L01.c_man_name.R) + "," + Convert.ToString(L01.c_man_name.G) + "," + Convert.ToString(L01.c_man_name.B) + "\"";
				sw.WriteLine(st);
				st = "\"女性フォント=" + L01.f_woman_name.Name + "," + Convert.ToString(L01.f_woman_name.Size) + "," + Program.edit_font_style(L01.f_woman_name) + "\"";
				sw.WriteLine(st);
				st = "\"女性色=" + Convert.ToString(L01.c_woman_name.A) + "," + Convert.ToString(L01.c_woman_name.R) + "," + Convert.ToString(L01.c_woman_name.G) + "," + Convert.ToString(L01.c_woman_name.B) + "\"";
				sw.WriteLine(st);
				st = "\"丸文字フォント=" + L01.f_marumoji.Name + "," + Convert.ToString(L01.f_marumoji.Size) + "," + Program.edit_font_style(L01.f_marumoji) + "\"";
				sw.WriteLine(st);
				st = "\"丸文字色=" + Convert.ToString(L01.c_marumoji.A) + "," + Convert.ToString(L01.c_marumoji.R) + "," + Convert.ToString(L01.c_marumoji.G) + "," + Convert.ToString(L01.c_marumoji.B) + "\"";
				sw.WriteLine(st);
				st = "\"強調フォント=" + L01.f_強調.Name + "," + Convert.ToString(L01.f_強調.Size) + "," + Program.edit_font_style(L01.f_強調) + "\"";
				sw.WriteLine(st);
				st = "\"強調色=" + Convert.ToString(L01.c_強調.A)  + "," + Convert.ToString(L01.c_強調.R) + "," + Convert.ToString(L01.c_強調.G) + "," + Convert.ToString(L01.c_強調.B) + "\"";
				sw.WriteLine(st);
				if(L01.b_強調_frame){
					st = "\"強調枠表示=表示\"";
				}else{
					st = "\"強調枠表示=無し\"";
				}
				sw.WriteLine(st);
				switch (L01.i_強調_kind){
				case 1:
					st = "実線";
					break;
				case 2:
					st = "点線";
					break;
				case 3:
					st = "破線";
					break;
				case 4:
					st = "一点鎖線";
					break;
				case 5:
					st = "二点鎖線";
					break;
				}
				sw.WriteLine("\"強調線種=" + st + "\"");
				st = "\"強調線色=" + Convert.ToString(L01.c_強調線色.A)  + "," + Convert.ToString(L01.c_強調線色.R) + "," + Convert.ToString(L01.c_強調線色.G) + "," + Convert.ToString(L01.c_強調線色.B) + "\"";
				sw.WriteLine(st);
				st = "\"強調線幅=" + Convert.ToString(L01.d_強調_span) + "\"";
				sw.WriteLine(st);


				// From here on, most on/off settings are written as Y or N instead of the
				// descriptive words used above.
				if(L01.b_info_frame){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"付随枠表示=" + st + "\"");
				st = "\"付随枠色=" + Convert.ToString(L01.c_info.A) + "," + Convert.ToString(L01.c_info.R) + "," + Convert.ToString(L01.c_info.G) + "," + Convert.ToString(L01.c_info.B) + "\"";
				sw.WriteLine(st);
				switch (L01.i_line_kind_info){
				case 1:
					st = "実線";
					break;
				case 2:
					st = "点線";
					break;
				case 3:
					st = "破線";
					break;
				case 4:
					st = "一点鎖線";
					break;
				case 5:
					st = "二点鎖線";
					break;
				}
				sw.WriteLine("\"付随枠線種=" + st + "\"");
				st = "\"付随枠線幅=" + Convert.ToString(L01.d_info_Width) + "\"";
				sw.WriteLine(st);

				st = "\"上余白=" + Convert.ToString(L01.i_上余白) + "\"";
				sw.WriteLine(st);
				
				st = "\"左余白=" + Convert.ToString(L01.i_左余白) + "\"";
				sw.WriteLine(st);
				
				// The 用紙 line is written only when both the printer name and the paper name are
				// non-empty. It holds printer, paper name, width, height, and then 縦 or 横 from
				// b_tate.
				if(L01.st_PrinterName!="" && L01.papersize.PaperName!=""){
					st = L01.st_PrinterName + "," + L01.papersize.PaperName + "," + Convert.ToString(L01.papersize.Width) + "," + Convert.ToString(L01.papersize.Height) + ",";
					if(L01.b_tate == true){
						st += "縦";
					}else{
						st += "横";
					}
					sw.WriteLine("\"用紙=" + st + "\"");
				}
				if(L01.b_読み==true){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"読み併記=" + st + "\"");
				if(L01.b_和暦表示==true){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"和暦表示=" + st + "\"");

				st = Convert.ToString(L01.i_読込上限サイズ);
				sw.WriteLine("\"読込上限サイズ=" + st + "\"");

				st = Convert.ToString(L01.i_読込格納サイズ);
				sw.WriteLine("\"読込格納サイズ=" + st + "\"");

				if(L01.b_強調塗潰し==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"強調塗潰し=" + st + "\"");
				st="\"強調塗潰し色=" + Convert.ToString(L01.c_強調_back.A) + "," + Convert.ToString(L01.c_強調_back.R) + "," + Convert.ToString(L01.c_強調_back.G) + "," + Convert.ToString(L01.c_強調_back.B);
				sw.WriteLine(st);
				if(L01.b_強調表示==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"強調表示=" + st + "\"");
				if(L01.b_縦表示==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"縦表示=" + st + "\"");
				if(L01.b_氏名左寄せ==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"氏名左寄せ=" + st + "\"");
				sw.WriteLine("\"基準日=" + L01.st_基準日 + "\"");
				if (L01.b_年齢死亡者を除く==true){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"年齢死亡者を除く=" + st + "\"");
				st = "\"行間=" + Convert.ToString(L01.i_行間) + "\"";
				sw.WriteLine(st);
				if (L01.b_和暦基準日==true ){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"和暦基準日=" + st + "\"");
				if (L01.b_全角基準日==true ){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"全角基準日=" + st + "\"");
				if (L01.b_年齢小数==true ){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"年齢小数=" + st + "\"");
				if (L01.b_満接頭文字==true ){
					st = "Y";
				}else{
					st = "N";
				}
				sw.WriteLine("\"満接頭文字=" + st + "\"");
				st = "\"縁間=" + Convert.ToString(L01.i_縁間) + "\"";
				sw.WriteLine(st);
				st = "\"氏名上下縁間=" + Convert.ToString(L01.i_氏名上下縁間) + "\"";
				sw.WriteLine(st);
				st = "\"氏名左右縁間=" + Convert.ToString(L01.i_氏名左右縁間) + "\"";
				sw.WriteLine(st);
				// One PATH line is written for each entry of al_PATH, using element 0 of that
				// entry's STR.
				foreach(Program.QUEUE q2 in L01.al_PATH){
					sw.WriteLine("\"PATH=" + q2.STR[0] + "\"");
				}
				
				// Header entries are numbered from 1 in list order as テキスト1, テキスト2 and so on. The
				// numbers are assigned fresh on each save, so removing an entry renumbers every
				// entry after it.
				i_cnt=1;
				foreach(Program.HEADER hdr in L01.al_HEADER){
					// The fields, in order, are: 5 or 4 from OUT, Y/N background, TOP, LEFT, font
					// name, size and style, A,R,G,B, Y/N horizontal, 画像 or テキスト from KIND, image
					// width and height, and finally the file name when KIND is 2 or the text
					// otherwise. For example, an output header without background at TOP 10 and
					// LEFT 20 begins "5,N,10,20,".
					if(hdr.OUT==true){
						st = "5";
					}else{
						st = "4";
					}
					if(hdr.背景==true){
						st = st + ",Y";
					}else{
						st = st + ",N";
					}
					st = st + "," + Convert.ToString(hdr.TOP);
					st = st + "," + Convert.ToString(hdr.LEFT);
					st = st + "," + hdr.FONT.Name + "," + Convert.ToString(hdr.FONT.Size) + "," + Program.edit_font_style(hdr.FONT);
					st = st + "," + Convert.ToString(hdr.COLOR.A) + "," + Convert.ToString(hdr.COLOR.R) + "," + Convert.ToString(hdr.COLOR.G) + "," + Convert.ToString(hdr.COLOR.B);
					if(hdr.横書き==true){
						st = st + ",Y";
					}else{
						st = st + ",N";
					}
					if(hdr.KIND==2){
						st = st + ",画像";
					}else{
						st = st + ",テキスト";
					}
					st = st + "," + Convert.ToString(hdr.画像幅);
					st = st + "," + Convert.ToString(hdr.画像高さ);
					if(hdr.KIND==2){
						st = st + "," + hdr.下位パスファイル名;
					}else{
						st = st + "," + hdr.TEXT;
					}
					// In the verbatim strings, "" stands for one double quote, which opens and
					// closes the line.
					sw.WriteLine(@"""テキスト" + Convert.ToString(i_cnt) + "=" + st + @"""");
					++i_cnt;
				}

				// This section holds four font and color pairs, for the headings and details of
				// the main person and of relatives. An optional 血統用紙 line follows, written under
				// the same non-empty rule as 用紙.
				st="[血統表]";
				sw.WriteLine(st);

				st = "\"血統主人公見出しフォント=" + L01.血統_f_head_head.Name + "," + Convert.ToString(L01.血統_f_head_head.Size) + "," + Program.edit_font_style(L01.血統_f_head_head) + "\"";
				sw.WriteLine(st);
				st = "\"血統主人公見出し色=" + Convert.ToString(L01.血統_c_head_head.A) + "," + Convert.ToString(L01.血統_c_head_head.R) + "," + Convert.ToString(L01.血統_c_head_head.G) + "," + Convert.ToString(L01.血統_c_head_head.B) + "\"";
				sw.WriteLine(st);
				st = "\"血統主人公明細フォント=" + L01.血統_f_head_detail.Name + "," + Convert.ToString(L01.血統_f_head_detail.Size) + "," + Program.edit_font_style(L01.血統_f_head_detail) + "\"";
				sw.WriteLine(st);
				st = "\"血統主人公明細色=" + Convert.ToString(L01.血統_c_head_detail.A) + "," + Convert.ToString(L01.血統_c_head_detail.R) + "," + Convert.ToString(L01.血統_c_head_detail.G) + "," + Convert.ToString(L01.血統_c_head_detail.B) + "\"";
				sw.WriteLine(st);
				st = "\"血統血縁者見出しフォント=" + L01.血統_f_detail_head.Name + "," + Convert.ToString(L01.血統_f_detail_head.Size) + "," + Program.edit_font_style(L01.血統_f_detail_head) + "\"";
				sw.WriteLine(st);
				st = "\"血統血縁者見出し色=" + Convert.ToString(L01.血統_c_detail_head.A) + "," + Convert.ToString(L01.血統_c_detail_head.R) + "," + Convert.ToString(L01.血統_c_detail_head.G) + "," + Convert.ToString(L01.血統_c_detail_head.B) + "\"";
				sw.WriteLine(st);
				st = "\"血統血縁者明細フォント=" + L01.血統_f_detail_detail.Name + "," + Convert.ToString(L01.血統_f_detail_detail.Size) + "," + Program.edit_font_style(L01.血統_f_detail_detail) + "\"";
				sw.WriteLine(st);
				st = "\"血統血縁者明細色=" + Convert.ToString(L01.血統_c_detail_detail.A) + "," + Convert.ToString(L01.血統_c_detail_detail.R) + "," + Convert.ToString(L01.血統_c_detail_detail.G) + "," + Convert.ToString(L01.血統_c_detail_detail.B) + "\"";
				sw.WriteLine(st);

				if(L01.血統_st_PrinterName!="" && L01.血統_papersize.PaperName!=""){
					st = L01.血統_st_PrinterName + "," + L01.血統_papersize.PaperName + "," + Convert.ToString(L01.血統_papersize.Width) + "," + Convert.ToString(L01.血統_papersize.Height) + ",";
					if(L01.血統_b_tate == true){
						st += "縦";
					}else{
						st += "横";
					}
					sw.WriteLine("\"血統用紙=" + st + "\"");
				}
				
				st="[行事照会]";
				sw.WriteLine(st);
				// All 行事照会 options go into one 行事 line as a comma list in a fixed positional
				// order. Y/N flags are interleaved with the values 誕生日上限年齢, 照会年度, the two お宮参り day
				// counts, the 御百日祝い日数 string and the 成人の日 month and day. A reader must take the
				// fields by position, so inserting one here shifts every later field.
				st = "\"行事=";
				if(L01.b_以降全て==true){
					st += "Y";
				}else{
					st += "N";
				}
				if(L01.b_名前順==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_誕生日==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_誕生日死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				st = st + "," + Convert.ToString(L01.i_誕生日上限年齢);
				if(L01.b_七五三==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_七五三満年齢==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_男子三歳==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_長寿祝い==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_年忌==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				st = st + "," + Convert.ToString(L01.i_照会年度);
				if(L01.b_お七夜==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_お七夜死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_お宮参り==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_お宮参り死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				st = st + "," + Convert.ToString(L01.i_お宮参り男の子日数);
				st = st + "," + Convert.ToString(L01.i_お宮参り女の子日数);
				if(L01.b_御百日祝い==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_御百日祝い死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				st = st + "," + L01.st_御百日祝い日数;
				if(L01.b_初正月==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_初正月死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_初節句==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_初節句死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_七五三死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_幼稚園入園==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_幼稚園死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_小学校入学==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_小学校死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_成人祝い==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_成人祝い死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				if(L01.b_指定日==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				st = st + "," + Convert.ToString(L01.d_成人の日.MONTH);
				st = st + "," + Convert.ToString(L01.d_成人の日.DAY);
				if(L01.b_長寿祝い死亡者を除く==true){
					st += ",Y";
				}else{
					st += ",N";
				}
				// The closing quote of the 行事 line is added only here, after its last field.
				sw.WriteLine(st + "\"");
						
				// Each list writes one line per element under the same repeated key, in list
				// order. An empty list writes no line for its key.
				foreach(string st2 in L01.al_お七夜){
					sw.WriteLine("\"お七夜=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_お宮参り){
					sw.WriteLine("\"お宮参り=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_御百日祝い){
					sw.WriteLine("\"御百日祝い=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_初正月){
					sw.WriteLine("\"初正月=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_誕生日){
					sw.WriteLine("\"誕生日=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_初節句){
					sw.WriteLine("\"初節句=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_七五三等){
					sw.WriteLine("\"七五三等=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_幼稚園入園){
					sw.WriteLine("\"幼稚園入園=" + st2 + "\"");
				}
				// This is the only list holding ints; each element is converted with
				// Convert.ToString before writing.
				foreach(int i2 in L01.al_保育園対象年齢){
					sw.WriteLine("\"保育園対象年齢=" + Convert.ToString(i2) + "\"");
				}
				foreach(string st2 in L01.al_小学校入学){
					sw.WriteLine("\"小学校入学=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_学校){
					sw.WriteLine("\"学校=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_成人祝い){
					sw.WriteLine("\"成人祝い=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_長寿祝い){
					sw.WriteLine("\"長寿祝い=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_長寿項目){
					sw.WriteLine("\"長寿項目=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_年忌){
					sw.WriteLine("\"年忌=" + st2 + "\"");
				}
				foreach(string st2 in L01.al_年忌項目){
					sw.WriteLine("\"年忌項目=" + st2 + "\"");
				}

				if(L01.b_全付随情報出力==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"全付随情報出力=" + st + "\"");
				if(L01.b_参照出力==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"参照出力=" + st + "\"");
				
				if(L01.b_参照名==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"参照名=" + st + "\"");
				if(L01.b_URL==true){
					st="Y";
				}else{
					st="N";
				}
				sw.WriteLine("\"URL=" + st + "\"");
				
				// Left and right entries are numbered separately, each starting from 1.
				st="[付随情報]";
				sw.WriteLine(st);
				i_cnt=1;
				// The fields, in order, are: Y/N from OUT, 列, 種類, 位置, 高さ, 幅, i_縦位置, four Y/N flags
				// (auto width, horizontal, kanji numerals, full-width), then font and A,R,G,B
				// color.
				foreach(Program.付随情報明細 hdr in L01.s_付随情報.付随位置.al_左){
					st = "\"左付随情報" + Convert.ToString(i_cnt) + "=";
					if(hdr.OUT==true){
						st += "Y";
					}else{
						st += "N";
					}
					st = st + "," + hdr.列;
					st = st + "," + hdr.種類;
					st = st + "," + Convert.ToString(hdr.位置);
					st = st + "," + Convert.ToString(hdr.高さ);
					st = st + "," + Convert.ToString(hdr.幅);
					st = st + "," + Convert.ToString(hdr.i_縦位置);
					if(hdr.b_幅自動==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					if(hdr.b_横書き==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					if(hdr.b_漢数字==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					if(hdr.b_全角変換==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					st = st + "," + hdr.FONT.Name + "," + Convert.ToString(hdr.FONT.Size) + "," + Program.edit_font_style(hdr.FONT);
					st = st + "," + Convert.ToString(hdr.COLOR.A) + "," + Convert.ToString(hdr.COLOR.R) + "," + Convert.ToString(hdr.COLOR.G) + "," + Convert.ToString(hdr.COLOR.B);
					sw.WriteLine(st + @"""");
					++i_cnt;
				}
				i_cnt=1;
				// This loop builds the same field layout as the left-side loop above under 右付随情報
				// keys, so a change to one format has to be made in both.
				foreach(Program.付随情報明細 hdr in L01.s_付随情報.付随位置.al_右){
					st = "\"右付随情報" + Convert.ToString(i_cnt) + "=";
					if(hdr.OUT==true){
						st += "Y";
					}else{
						st += "N";
					}
					st = st + "," + hdr.列;
					st = st + "," + hdr.種類;
					st = st + "," + Convert.ToString(hdr.位置);
					st = st + "," + Convert.ToString(hdr.高さ);
					st = st + "," + Convert.ToString(hdr.幅);
					st = st + "," + Convert.ToString(hdr.i_縦位置);
					if(hdr.b_幅自動==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					if(hdr.b_横書き==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					if(hdr.b_漢数字==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					if(hdr.b_全角変換==true){
						st += ",Y";
					}else{
						st += ",N";
					}
					st = st + "," + hdr.FONT.Name + "," + Convert.ToString(hdr.FONT.Size) + "," + Program.edit_font_style(hdr.FONT);
					st = st + "," + Convert.ToString(hdr.COLOR.A) + "," + Convert.ToString(hdr.COLOR.R) + "," + Convert.ToString(hdr.COLOR.G) + "," + Convert.ToString(hdr.COLOR.B);
					sw.WriteLine(st + @"""");
					++i_cnt;
				}


				// The writer is closed before the stream; closing sw flushes its buffered text
				// into fs.
				sw.Close();
				fs.Close();
			}catch(Exception ex){
				DialogResult msgRET = MessageBox.Show("例外が発生しました。" + "例外の発生源：" + ex.StackTrace + "\n例外の内容：" + ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// This point is reached only when the file was written without an exception. al_SAVE
			// is cleared and i_POS is set to -1.
			L01.al_SAVE.Clear();
			L01.i_POS = -1;
			ステータスTSSL.Text = "設定条件が保存されました。";
			this.Cursor = Cursors.Default;
		}		
	}
}
