/*
 * Event handlers for a settings form that copy what the user picks into the shared settings object
 * returned by Program.L.GetInstance(). Most handlers follow one pattern: read or validate a
 * control, write the value into that object, call Program.Add_SAVE(), then call 再描画() unless
 * s_from_myExp or s_first is set. 付随確定B_Click is the exception in size: it checks a whole group of
 * fields into the working object s_付随情報明細, then either overwrites an entry in the left or right
 * list or appends a new one. The font list handler and 一括変更B_Click use five fixed font and color
 * settings in the same order: name, man name, woman name, 強調, marumoji.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 条件設定 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Checks the fields in a fixed order and stops at the first bad one with a message. Each
        /// field is written into s_付随情報明細 as soon as it passes, so a later failure returns with
        /// earlier fields already changed there. Nothing reaches the stored lists until every check
        /// has passed.
        /// </summary>
        private void 付随確定B_Click(object sender, System.EventArgs e)
		{
			int	f_i;
			Program.付随情報明細 f_付随情報明細;
			Program.L f_L=Program.L.GetInstance();

			// Checked first because the side picked here decides, at the end, which list the entry
			// goes to.
			if ( 付随左右CB.SelectedIndex == -1 ) {
				MessageBox.Show("表示する側を選択して下さい。","エラー");
				return;
			}

			//付随_no
			if ( 付随NOTB.Text.Trim() == "" ) {
				// An empty number means 0. Later the 1-based bounds check fails for 0, so the
				// entry is appended as a new item.
				s_付随_no = 0;
			}
			else {
				try {
					// Convert.ToInt32 throws on text that is not a number or is outside the int
					// range. The catch treats both cases as invalid input.
					f_i = Convert.ToInt32(付随NOTB.Text);
				}
				catch {
					System.Windows.Forms.DialogResult f_dr = MessageBox.Show("付随情報NOが 数字(1～25)以外です。","エラー");
					return;
				}
				// Allowed range is 1 to 25, so "0" and "26" are rejected here.
				if ( f_i <= 0 || f_i >25 ) {
					System.Windows.Forms.DialogResult f_dr = MessageBox.Show("付随情報NOが 数字(1～25)以外です。","エラー");
					return;
				}
				s_付随_no = f_i;
			}

			//列
			if ( 付随列CB.SelectedIndex == -1 ) {
				System.Windows.Forms.DialogResult f_dr = MessageBox.Show("列(B～Z,空白)が選択されていません。","エラー");
				return;
			}
			// The selected item's text is stored. An empty string here means no column was chosen,
			// which the 種類 rule below depends on.
			s_付随情報明細.列 = 付随列CB.SelectedItem.ToString();

			//種類
			if ( 付随種類CB.SelectedIndex == -1 ) {
				System.Windows.Forms.DialogResult f_dr = MessageBox.Show("種類が選択されていません。","エラー");
				return;
			}
			s_付随情報明細.種類 = 付随種類CB.SelectedItem.ToString();
			// 円内列あり
			if (s_付随情報明細.列 == "") {
				if ( s_付随情報明細.種類 != "誕生日" && s_付随情報明細.種類 != "死亡日" && s_付随情報明細.種類!= "満年齢"
                            && s_付随情報明細.種類!= "読み" && s_付随情報明細.種類!= "備考" && s_付随情報明細.種類!= "URL" && s_付随情報明細.種類!= "空白" ) {
					System.Windows.Forms.DialogResult f_dr = MessageBox.Show("種類が「誕生日」,「死亡日」,「満年齢」,「読み」,「備考」,「URL」及び「空白」以外です。","エラー");
					return;
				}
			}
				// 円内列なし
				else 	{
				if ( s_付随情報明細.種類 == "誕生日" || s_付随情報明細.種類 == "死亡日" || s_付随情報明細.種類== "満年齢" 
                            || s_付随情報明細.種類 == "読み" || s_付随情報明細.種類 == "備考" || s_付随情報明細.種類 == "空白" ) {
					System.Windows.Forms.DialogResult f_dr = MessageBox.Show("種類が「誕生日」,「死亡日」,「満年齢」,「読み」,「備考」及び「空白」です。","エラー");
					return;
				}
			}

			//付随位置
			if ( 付随位置TB.Text.Trim() == "") {
				MessageBox.Show("付随位置数値(0～99)を入力して下さい。","エラー");
				return;
			}
			try {
				f_i = Convert.ToInt32(付随位置TB.Text);
			}
			catch {
				MessageBox.Show("付随位置数値(0～99)を入力して下さい。","エラー");
				return;
			}
			// Position allows 0 to 99, unlike height and width, which start at 1.
			if ( f_i < 0 || f_i >99) {
				MessageBox.Show("付随位置数値(0～99)を入力して下さい。","エラー");
				return;
			}
			s_付随情報明細.位置 = f_i;

			//付随高さ
			if ( 付随高さTB.Text.Trim() == "") {
				MessageBox.Show("付随高さ数値(1～100)を入力して下さい。","エラー");
				return;
			}
			try {
				f_i = Convert.ToInt32(付随高さTB.Text);
			}
			catch {
				MessageBox.Show("付随高さ数値(1～100)を入力して下さい。","エラー");
				return;
			}
			if ( f_i < 1 || f_i > 100) {
				MessageBox.Show("付随高さ数値(1～100)を入力して下さい。","エラー");
				return;
			}
			// Height is stored before the combined check below, so when that check fails the
			// height is already in s_付随情報明細.
			s_付随情報明細.高さ = f_i;
			// Position plus height may be at most 100. Example: position 60 with height 40 gives
			// 100 and passes; height 41 gives 101 and is rejected.
			if ( s_付随情報明細.位置 + s_付随情報明細.高さ > 100) {
				MessageBox.Show("付随位置+高さが　数値(100)を超えています。","エラー");
				return;
			}

			//付随幅
			if ( 付随幅TB.Text.Trim() == "") {
				MessageBox.Show("付随幅数値(1～)を入力して下さい。","エラー");
				return;
			}
			try {
				f_i = Convert.ToInt32(付随幅TB.Text);
			}
			catch {
				MessageBox.Show("付随幅数値(1～)を入力して下さい。","エラー");
				return;
			}
			// Width has only a lower bound of 1; no maximum is checked.
			if ( f_i < 1) {
				MessageBox.Show("付随幅数値(1～)を入力して下さい。","エラー");
				return;
			}
			s_付随情報明細.幅 = f_i;
			s_付随情報明細.b_幅自動 = 付随幅自動CB.Checked;

			//縦位置
			if ( 付随縦位置CB.SelectedIndex == -1) {
				MessageBox.Show("縦位置を選択して下さい。","エラー");
				return;
			}
            // Stores the index, not the item text, so the order of items in 付随縦位置CB decides the
            // stored meaning.
            s_付随情報明細.i_縦位置 = 付随縦位置CB.SelectedIndex;

			//横書き
			s_付随情報明細.b_横書き = 付随横書きCB.Checked;
			s_付随情報明細.b_漢数字 = 付随漢数字CB.Checked;
			s_付随情報明細.OUT = 付随出力CB.Checked;
            s_付随情報明細.b_全角変換 = 付随全角変換CB.Checked;

			//付随情報データ格納

			if ( 付随左右CB.SelectedIndex == 0 ) {
				// A number from 1 to Count overwrites the existing entry in place; the 1-based
				// number becomes a 0-based index. Anything else appends. Example: with 3 entries,
				// number 2 updates index 1, while 0 or 7 appends a 4th entry and sets s_付随_no to
				// 4.
				if ( f_L.s_付随情報.付随位置.al_左.Count>=s_付随_no && s_付随_no>=1 ) {
					f_付随情報明細 = (Program.付随情報明細)f_L.s_付随情報.付随位置.al_左[s_付随_no-1];
					f_付随情報明細.copy( s_付随情報明細 );
				}
				else {
                    // A new object receives the values, so the list never holds s_付随情報明細 itself.
                    Program.付随情報明細 f_d = new Program.付随情報明細();
                    f_d.copy( s_付随情報明細 );
                    f_L.s_付随情報.付随位置.al_左.Add(f_d);
					// s_付随_no is updated to the appended entry's 1-based position, so a second
					// click on the confirm button updates that entry instead of adding another.
					s_付随_no = f_L.s_付随情報.付随位置.al_左.Count;
				}
			}
				// 右
			else {
				if ( f_L.s_付随情報.付随位置.al_右.Count>=s_付随_no && s_付随_no>=1 ) {
					f_付随情報明細 = (Program.付随情報明細)f_L.s_付随情報.付随位置.al_右[s_付随_no-1];
					f_付随情報明細.copy( s_付随情報明細 );
				}
				else {
                    Program.付随情報明細 f_d = new Program.付随情報明細();
	                f_d.copy( s_付随情報明細 );
	                f_L.s_付随情報.付随位置.al_右.Add(f_d);
					s_付随_no = f_L.s_付随情報.付随位置.al_右.Count;
				}
			}
			// Called after s_付随_no may have been changed by an append.
			set_付随情報();

			Program.Add_SAVE();

			// The redraw is skipped while s_from_myExp or s_first is set; the settings are still
			// saved through Add_SAVE above.
			if ( !s_from_myExp && !s_first ) {
				再描画();
			}
		}

		/// <summary>
		/// A right click edits the color of the clicked row; any other button edits its font. Rows
		/// 0 to 4 map to the five font and color settings. Each dialog is preloaded with the
		/// current value, and the setting changes only when the user presses OK. A row index above
		/// 4 leaves the dialog at its default and writes nothing.
		/// </summary>
		private void フォントLV_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L=Program.L.GetInstance();

			System.Windows.Forms.ListViewHitTestInfo f_LH = フォントLV.HitTest( e.X, e.Y );

			if ( e.Button == System.Windows.Forms.MouseButtons.Right ) {
				System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
				switch ( f_LH.Item.Index ) {
					case 0: f_cd.Color = f_L.c_name;
						break;
					case 1:  f_cd.Color = f_L.c_man_name;
						break;
					case 2:  f_cd.Color = f_L.c_woman_name;
						break;
					case 3:  f_cd.Color = f_L.c_強調;
						break;
					case 4:  f_cd.Color = f_L.c_marumoji;
						break;
				}
				if ( f_cd.ShowDialog() == DialogResult.OK ) {
					switch ( f_LH.Item.Index ) {
						case 0:  f_L.c_name = f_cd.Color;
							break;
						case 1:  f_L.c_man_name = f_cd.Color;
							break;
						case 2:  f_L.c_woman_name = f_cd.Color;
							break;
						case 3:  f_L.c_強調 = f_cd.Color;
							break;
						case 4:  f_L.c_marumoji = f_cd.Color;
							break;
					}
				}
			}
			else {
				System.Windows.Forms.FontDialog f_fd = new System.Windows.Forms.FontDialog();
				switch ( f_LH.Item.Index ) {
					case 0:  f_fd.Font = f_L.f_name;
						break;
					case 1:  f_fd.Font = f_L.f_man_name;
						break;
					case 2:  f_fd.Font = f_L.f_woman_name;
						break;
					case 3:  f_fd.Font = f_L.f_強調;
						break;
					case 4:  f_fd.Font = f_L.f_marumoji;
						break;
				}
				if ( f_fd.ShowDialog() == DialogResult.OK ) {
					switch ( f_LH.Item.Index ) {
						case 0:  f_L.f_name = f_fd.Font;
							break;
						case 1:  f_L.f_man_name = f_fd.Font;
							break;
						case 2:  f_L.f_woman_name = f_fd.Font;
							break;
						case 3:  f_L.f_強調 = f_fd.Font;
							break;
						case 4:  f_L.f_marumoji = f_fd.Font;
							break;
					}
				}
			}
			// The list is refilled here even when the dialog was cancelled.
			set_フォントLV();

			Program.Add_SAVE();

			// This redraw checks only s_first, not s_from_myExp.
			if ( !s_first ) 再描画();
		}

		private void 新フォントCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Returns in either case; this handler has no effect.
			if ( 新フォントCB.SelectedIndex == -1 ) return;
		}

		private void 新フォントCB_TextChanged(object sender, System.EventArgs e)
		{
			// Runs only while the typed text matches no item. After set_新フォントCB, the caret is put
			// back at the end of the text so typing continues from there.
			if ( 新フォントCB.SelectedIndex == -1 ) {
				set_新フォントCB();
				新フォントCB.SelectionStart = 新フォントCB.Text.Length;
			}
		}

		private void 一括変更B_Click(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();

			// Both boxes need a selection and non-empty text, and the two must differ; otherwise
			// the method returns silently.
			if ( 現フォントCB.SelectedIndex == -1 ) return;
			if ( 新フォントCB.SelectedIndex == -1 ) return;
			if ( 現フォントCB.Text == "" ) return;
			if ( 新フォントCB.Text == "" ) return;
			if ( 現フォントCB.Text == 新フォントCB.Text ) return;

            DialogResult dr = MessageBox.Show("現フォント(" + 現フォントCB.Text + ")が\n" + "新フォント(" + 新フォントCB.Text + ") に変更されます。", f_L.st_題名, 
                                     MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if ( dr == DialogResult.Yes ) {
				// Font.Name is the family name. A match is replaced with the new family and the
				// same size and style. Example: family A at 12pt bold becomes family B at 12pt
				// bold.
				if ( f_L.f_name.Name == 現フォントCB.Text ) f_L.f_name = new System.Drawing.Font(新フォントCB.Text, f_L.f_name.Size, f_L.f_name.Style);
				if ( f_L.f_man_name.Name == 現フォントCB.Text ) f_L.f_man_name = new System.Drawing.Font(新フォントCB.Text, f_L.f_man_name.Size, f_L.f_man_name.Style);
				if ( f_L.f_woman_name.Name == 現フォントCB.Text ) f_L.f_woman_name = new System.Drawing.Font(新フォントCB.Text, f_L.f_woman_name.Size, f_L.f_woman_name.Style);
				if ( f_L.f_強調.Name == 現フォントCB.Text ) f_L.f_強調 = new System.Drawing.Font(新フォントCB.Text, f_L.f_強調.Size, f_L.f_強調.Style);
				if ( f_L.f_marumoji.Name == 現フォントCB.Text ) f_L.f_marumoji = new System.Drawing.Font(新フォントCB.Text, f_L.f_marumoji.Size, f_L.f_marumoji.Style);
                // Header fonts are checked the same way, so each header using the current family
                // is also switched.
                foreach ( Program.HEADER f_HH in f_L.al_HEADER ) {
					if ( f_HH.FONT.Name == 現フォントCB.Text ) f_HH.FONT = new System.Drawing.Font(新フォントCB.Text, f_HH.FONT.Size, f_HH.FONT.Style);
				}

				set_フォントLV();

				Program.Add_SAVE();

				// Saving and refreshing the list happen only when the user answers Yes.
				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

		private void 主人公枠表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_frame = 主人公枠表示CB.Checked;
			
			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 主人公線種L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
			f_cd.Color = f_L.c_line;
			if ( f_cd.ShowDialog() == DialogResult.OK ) {
				主人公線種L.ForeColor = f_cd.Color;
				// The label shows the chosen color as its text color. Its background is computed
				// from that color by Program.Reverse_Color with SystemColors.Control.
				主人公線種L.BackColor = Program.Reverse_Color( 主人公線種L.ForeColor, SystemColors.Control );
				f_L.c_line = f_cd.Color;
				
				Program.Add_SAVE();

				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

        private void 主人公線種LB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			// SelectedIndex is -1 while nothing is selected; that case is ignored so no invalid
			// kind is stored.
			if ( 主人公線種LB.SelectedIndex == -1 ) return;
			// Line kinds are stored 1-based: list row 0 is saved as 1. The other line-kind
			// handlers follow the same rule.
			f_L.i_line_kind = 主人公線種LB.SelectedIndex + 1;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 主人公線幅NUD_ValueChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			// NumericUpDown.Value is a decimal and is stored unchanged; its limits come from the
			// control's own settings.
			f_L.d_line_span = 主人公線幅NUD.Value;

			Program.Add_SAVE();

            if (!s_from_myExp && !s_first) 再描画();
		}

		private void 男性枠表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_man_frame = 男性枠表示CB.Checked;
			
			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 男性線種L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
			f_cd.Color = f_L.c_line_man;
			if ( f_cd.ShowDialog() == DialogResult.OK ) {
				男性線種L.ForeColor = f_cd.Color;
				男性線種L.BackColor = Program.Reverse_Color( 男性線種L.ForeColor, SystemColors.Control );
				f_L.c_line_man = f_cd.Color;
				
				Program.Add_SAVE();

				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

        private void 男性線種LB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			if ( 男性線種LB.SelectedIndex == -1 ) return;
			f_L.i_line_kind_man = 男性線種LB.SelectedIndex + 1;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

        private void 男性線幅NUD_ValueChanged(object sender, System.EventArgs e)
        {
            Program.L f_L = Program.L.GetInstance();
            f_L.d_line_span_man = 男性線幅NUD.Value;

            Program.Add_SAVE();

            if (!s_from_myExp && !s_first) 再描画();
        }

		private void 女性枠表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_woman_frame = 女性枠表示CB.Checked;
			
			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 女性線種L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
			f_cd.Color = f_L.c_line_woman;
			if ( f_cd.ShowDialog() == DialogResult.OK ) {
				女性線種L.ForeColor = f_cd.Color;
				女性線種L.BackColor = Program.Reverse_Color( 女性線種L.ForeColor, SystemColors.Control );
				f_L.c_line_woman = f_cd.Color;
				
				Program.Add_SAVE();

				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

        private void 女性線種LB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			if ( 女性線種LB.SelectedIndex == -1 ) return;
			f_L.i_line_kind_woman = 女性線種LB.SelectedIndex + 1;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

        private void 女性線幅NUD_ValueChanged(object sender, System.EventArgs e)
        {
            Program.L f_L = Program.L.GetInstance();
            f_L.d_line_span_woman = 女性線幅NUD.Value;

            Program.Add_SAVE();

            if (!s_from_myExp && !s_first) 再描画();
        }

        private void 強調枠表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_強調_frame = 強調枠表示CB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 強調線種L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
			f_cd.Color = f_L.c_強調線色;
			if ( f_cd.ShowDialog() == DialogResult.OK ) {
				強調線種L.ForeColor = f_cd.Color;
				強調線種L.BackColor = Program.Reverse_Color( 強調線種L.ForeColor, SystemColors.Control );
				f_L.c_強調線色 = f_cd.Color;

				Program.Add_SAVE();

				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

        private void 強調線種LB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			if ( 強調線種LB.SelectedIndex == -1 ) return;
			f_L.i_強調_kind = 強調線種LB.SelectedIndex + 1;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

        private void 強調線幅NUD_ValueChanged(object sender, System.EventArgs e)
        {
            Program.L f_L = Program.L.GetInstance();
            f_L.d_強調_span = 強調線幅NUD.Value;

            Program.Add_SAVE();

            if (!s_from_myExp && !s_first) 再描画();
        }

		private void 結合線色L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
			f_cd.Color = f_L.c_connect;
			if ( f_cd.ShowDialog() == DialogResult.OK ) {
				// The chosen color is shown on 結合線種L, although the click handler belongs to 結合線色L.
				結合線種L.ForeColor = f_cd.Color;
				結合線種L.BackColor = Program.Reverse_Color( 結合線種L.ForeColor, SystemColors.Control );
				f_L.c_connect = f_cd.Color;

				Program.Add_SAVE();

				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

        private void 結合線種LB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			if ( 結合線種LB.SelectedIndex == -1 ) return;
			f_L.i_line_kind_connect = 結合線種LB.SelectedIndex + 1;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

        private void 結合線幅NUD_ValueChanged(object sender, System.EventArgs e)
        {
            Program.L f_L = Program.L.GetInstance();
            f_L.d_connect_Width = 結合線幅NUD.Value;

            Program.Add_SAVE();

            if (!s_from_myExp && !s_first) 再描画();
        }

		private void 付随枠表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_info_frame = 付随枠表示CB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 付随線色L_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			System.Windows.Forms.ColorDialog f_cd = new System.Windows.Forms.ColorDialog();
			f_cd.Color = f_L.c_info;
			if ( f_cd.ShowDialog() == DialogResult.OK ) {
				// The chosen color is shown on 付随線種L, although the click handler belongs to 付随線色L.
				付随線種L.ForeColor = f_cd.Color;
				付随線種L.BackColor = Program.Reverse_Color( 付随線種L.ForeColor, SystemColors.Control );
				f_L.c_info = f_cd.Color;

				Program.Add_SAVE();

				if ( !s_from_myExp && !s_first ) 再描画();
			}
		}

        private void 付随線種LB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			if ( 付随線種LB.SelectedIndex == -1 ) return;
			f_L.i_line_kind_info = 付随線種LB.SelectedIndex + 1;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

        private void 付随線幅NUD_ValueChanged(object sender, System.EventArgs e)
        {
            Program.L f_L = Program.L.GetInstance();
            f_L.d_info_Width = 付随線幅NUD.Value;

            Program.Add_SAVE();

            if (!s_from_myExp && !s_first) 再描画();
        }

		private void 縦表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_縦表示 = 縦表示CB.Checked;

			// The headings are reset before the redraw, and myRoots.s_Form_家系図.s_old_p is put back
			// to (0,0).
			set_縦横見出し();
			myRoots.s_Form_家系図.s_old_p = new Point(0,0);

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 氏名左寄せCB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_氏名左寄せ = 氏名左寄せCB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 基準日TB_TextChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			// The text is stored as typed on every change, with no format check.
			f_L.st_基準日 = 基準日TB.Text;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 死亡者を除くCB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_年齢死亡者を除く = 死亡者を除くCB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 行間TB_TextChanged(object sender, System.EventArgs e)
		{
			int	f_i;
			Program.L f_L = Program.L.GetInstance();

			// Empty text and a lone "-" are skipped without a message, so a negative value can be
			// typed one character at a time.
			if ( 行間TB.Text.Trim() == "") return;
			if ( 行間TB.Text.Trim() == "-" ) return;
			try {
				f_i = Convert.ToInt32(行間TB.Text);
				// Allowed range is -20 to 2000. Example: "-5" is stored, while "-30" or "2500"
				// shows the message and keeps the previous value. Because this runs on every
				// keystroke, the message can appear part-way through typing.
				if ( f_i < -20 || f_i >2000) {
					MessageBox.Show("行間の割合(フォントサイズの%)(-20～2000)を入力して下さい。","エラー");
					return;
				}
			}
			catch {
				MessageBox.Show("行間の割合(フォントサイズの%)(-20～2000)を入力して下さい。","エラー");
				return;
			}
			f_L.i_行間 = f_i;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 縁間TB_TextChanged(object sender, System.EventArgs e)
		{
			int	f_i;
			Program.L f_L = Program.L.GetInstance();

			// Unlike 行間, a lone "-" is not skipped, so typing it shows the error at once.
			if ( 縁間TB.Text.Trim() == "") return;
			try {
				f_i = Convert.ToInt32(縁間TB.Text);
				// Accepts 0 to 200 pixels.
				if ( f_i < 0 || f_i >200) {
					MessageBox.Show("付随文字情報の縁と文字との間隔をピクセル値(0～200) を入力して下さい。","エラー");
					return;
				}
			}
			catch {
				MessageBox.Show("付随文字情報の縁と文字との間隔をピクセル値(0～200) を入力して下さい。","エラー");
				return;
			}
			f_L.i_縁間 = f_i;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 氏名上下縁間TB_TextChanged(object sender, System.EventArgs e)
		{
			int	f_i;
			Program.L f_L = Program.L.GetInstance();

			if ( 氏名上下縁間TB.Text.Trim() == "") return;
			try {
				f_i = Convert.ToInt32(氏名上下縁間TB.Text);
				// Accepts 0 to 20 pixels, the same range used for the left and right margin below.
				if ( f_i < 0 || f_i >20) {
					MessageBox.Show("氏名の上下の縁と文字との間隔をピクセル値(0～20) を入力して下さい。","エラー");
					return;
				}
			}
			catch {
				MessageBox.Show("氏名の上下の縁と文字との間隔をピクセル値(0～20) を入力して下さい。","エラー");
				return;
			}
			f_L.i_氏名上下縁間 = f_i;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 氏名左右縁間TB_TextChanged(object sender, System.EventArgs e)
		{
			int	f_i;
			Program.L f_L = Program.L.GetInstance();

			if ( 氏名左右縁間TB.Text.Trim() == "") return;
			try {
				f_i = Convert.ToInt32(氏名左右縁間TB.Text);
				if ( f_i < 0 || f_i >20) {
					MessageBox.Show("氏名の左右の縁と文字との間隔をピクセル値(0～20) を入力して下さい。","エラー");
					return;
				}
			}
			catch {
				MessageBox.Show("氏名の左右の縁と文字との間隔をピクセル値(0～20) を入力して下さい。","エラー");
				return;
			}
			f_L.i_氏名左右縁間 = f_i;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 基準日和暦表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_和暦基準日 = 基準日和暦表示CB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 基準日全角表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_全角基準日 = 基準日全角表示CB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 満表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_満接頭文字 = 満表示CB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		private void 小数表示CB_CheckedChanged(object sender, System.EventArgs e)
		{
			Program.L f_L = Program.L.GetInstance();
			f_L.b_年齢小数 = 小数表示CB.Checked;

			Program.Add_SAVE();

			if ( !s_from_myExp && !s_first ) 再描画();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only when disposing is true. base.Dispose runs in every
			// case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
