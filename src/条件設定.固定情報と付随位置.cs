/*
 * Handles the events of a settings form that edits two sets of data held in the Program.L
 * singleton: the fixed-information list al_HEADER, addressed by the 1-based s_no, and the left and
 * right attached-information lists al_左 and al_右, addressed by the 1-based s_付随_no and chosen by
 * 付随左右CB (index 0 is left, any other index right). When the index points at an existing entry,
 * edits go straight into that list object; otherwise they land in the working copies s_HEADER or
 * s_付随情報明細, which 確定B_Click later copies into the header list or which set_付随情報 shows for a new
 * slot. Most handlers then call Program.Add_SAVE and call 再描画 only when both s_from_myExp and
 * s_first are false. Three flags stop the handlers from feeding back into each other when code
 * sets control values: s_b_代入 for the linked width and height boxes, b_IN for the zoom buttons,
 * and s_first while set_付随情報 refills the attached-information controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;


namespace 家系{
	public partial class 条件設定 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Keeps the displayed height in the image's aspect ratio when the width changes, and
		/// stores the width as an int in the selected header or, with no header selected, in
		/// s_HEADER. Example: width 300 on a 600×400 image gives a height of 300 * 400 / 600 = 200.
		/// </summary>
		private void 幅UD_ValueChanged(object sender, System.EventArgs e)
		{
            // d_値 only receives the parsed number; the parse itself is the check that the typed
            // text is numeric.
            double d_値;
            decimal d_画像高さ;

            Program.HEADER g_HEADER;

            Program.L        g_L                = Program.L.GetInstance();

            // Text validation runs only when the box text differs from s_old_幅UD; an empty or
            // unparseable text shows an error and leaves every header untouched.
            if ( this.s_old_幅UD != this.幅UD.Text)
            {
                // Trim makes a box holding only spaces count as empty.
                if ( this.幅UD.Text.Trim() == "")
                {
                    MessageBox.Show ( "幅数値を入力して下さい。","エラー" );
                    return;
                }
                try { 
                    d_値 = Convert.ToDouble ( this.幅UD.Text );
                }
                catch
                {
                    MessageBox.Show ( "幅数値を入力して下さい。", "エラー" );
                    return;
                }
            }
            // s_no is 1-based, so 0 or a value beyond the list count means no stored header is
            // selected and the else branch works on the working copy s_HEADER.
            if ( g_L.al_HEADER.Count >= this.s_no && this.s_no >= 1 )
            {
                g_HEADER        =(Program.HEADER)g_L.al_HEADER[this.s_no - 1];
                g_HEADER.画像幅 = (int)this.幅UD.Value;

                // Without an image there is no ratio to keep, so the width is stored but nothing
                // is saved or redrawn.
                if ( g_HEADER.image == null )
                {
                    return;
                }
                // s_b_代入 is true when this change came from the height handler or a zoom button
                // setting 幅UD.Value; returning here after the width is stored stops the two boxes
                // from recalculating each other in a loop.
                if ( this.s_b_代入 )
                {
                    return;
                }
                this.s_b_代入 = true;
                // Decimal arithmetic keeps the fraction until the height is passed to
                // Program.Span_Decimal with 10 and 10000.
                d_画像高さ    = this.幅UD.Value * (decimal)g_HEADER.image.Height / (decimal)g_HEADER.image.Width;
                // When this changes 高さUD.Value, 高さUD_ValueChanged stores the new height in the
                // same header and returns at its s_b_代入 check instead of recomputing the width.
                this.高さUD.Value = Program.Span_Decimal ( d_画像高さ, 10, 10000 );
                this.s_b_代入 = false;
            }
            else
            {
                this.s_HEADER.画像幅 = (int)this.幅UD.Value;

                if ( this.s_b_代入 )
                {
                    return;
                }

                this.s_b_代入 = true;

                // With no image in the working copy the height simply mirrors the width, so width
                // 120 gives 120 before Span_Decimal.
                if ( this.s_HEADER.image == null )
                {
                    d_画像高さ  = this.幅UD.Value;
                }
                else
                {
                    d_画像高さ  = this.幅UD.Value * (decimal)this.s_HEADER.image.Height / (decimal)this.s_HEADER.image.Width;
                }
                this.高さUD.Value = Program.Span_Decimal ( d_画像高さ, 10, 10000 );
                this.s_b_代入 = false;
            }
            // Reached only by a call that recalculated the other box; nested calls triggered by
            // that box return earlier, so saving and redrawing happen once per user change.
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }

        /// <summary>
        /// Mirror of the width handler: stores the height as an int and derives the width as height
        /// * image width / image height. Example: height 200 on a 600×400 image gives a width of
        /// 200 * 600 / 400 = 300.
        /// </summary>
        private void 高さUD_ValueChanged(object sender, System.EventArgs e)
        {
            double d_値;
            decimal d_画像幅;

            Program.HEADER g_HEADER;

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.s_old_高さUD != this.高さUD.Text)
            {
                if ( this.高さUD.Text.Trim() == "")
                {
                    MessageBox.Show ( "高さ数値を入力して下さい。","エラー" );
                    return;
                }
                try { 
                    d_値 = Convert.ToDouble ( this.高さUD.Text );
                }
                catch
                {
                    MessageBox.Show ( "高さ数値を入力して下さい。", "エラー" );
                    return;
                }
            }
            if ( g_L.al_HEADER.Count >= this.s_no && this.s_no >= 1 )
            {
                g_HEADER        =(Program.HEADER)g_L.al_HEADER[this.s_no - 1];
                g_HEADER.画像高さ = (int)this.高さUD.Value;

                if ( g_HEADER.image == null )
                {
                    return;
                }
                if ( this.s_b_代入 )
                {
                    return;
                }
                this.s_b_代入 = true;
                d_画像幅    = this.高さUD.Value * (decimal)g_HEADER.image.Width / (decimal)g_HEADER.image.Height;
                this.幅UD.Value = Program.Span_Decimal ( d_画像幅, 10, 10000 );
                this.s_b_代入 = false;
            }
            else
            {
                this.s_HEADER.画像高さ = (int)this.高さUD.Value;

                if ( this.s_b_代入 )
                {
                    return;
                }

                this.s_b_代入 = true;

                // With no image in s_HEADER the width copies the height.
                if ( this.s_HEADER.image == null )
                {
                    d_画像幅  = this.高さUD.Value;
                }
                else
                {
                    d_画像幅  = this.高さUD.Value * (decimal)this.s_HEADER.image.Width / (decimal)this.s_HEADER.image.Height;
                }
                this.幅UD.Value = Program.Span_Decimal ( d_画像幅, 10, 10000 );
                this.s_b_代入 = false;
            }
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }
		/// <summary>
		/// Grows the width by 1% of its current value, at least 1, and derives the height from the
		/// image ratio.
		/// </summary>
		private void 拡大B_Click(object sender, System.EventArgs e)
		{
            decimal    d_画像幅;
            decimal    d_画像高さ;
            Program.HEADER g_HEADER;

            Program.L        g_L                = Program.L.GetInstance();

            // b_IN is shared by 拡大B_Click and 縮小B_Click; a click arriving while one is still
            // running is ignored, so the flag has to be cleared on every exit after it is set.
            if ( b_IN )
            {
                return;
            }
            b_IN = true;

            // Set before changing 幅UD.Value so that the triggered width handler only stores the
            // value and returns, leaving the height calculation to this method.
            this.s_b_代入 = true;

            // Example: width 400 gives a step of 4 and a new width of 404; width 50 gives 0.5,
            // which is raised to the minimum step of 1, giving 51.
            d_画像幅 = (this.幅UD.Value * 1 / 100);

            if ( d_画像幅 < 1 )
            {
                d_画像幅 = 1;
            }

            this.幅UD.Value = this.幅UD.Value + d_画像幅;
            if ( g_L.al_HEADER.Count >= this.s_no && this.s_no >= 1 )
            {
                g_HEADER                = (Program.HEADER)g_L.al_HEADER[this.s_no - 1];
                g_HEADER.画像幅 = (int)this.幅UD.Value;

                // Both flags are cleared on this early exit; leaving b_IN set would make every
                // later zoom click return at once.
                if ( g_HEADER.image == null )
                {
                    this.s_b_代入 = false;
                    b_IN = false;
                    return;
                }
                // Same ratio formula as the width handler; setting 高さUD.Value lets the height
                // handler store 画像高さ, and it stops at s_b_代入.
                d_画像高さ      = this.幅UD.Value * (decimal)g_HEADER.image.Height / (decimal)g_HEADER.image.Width;
                this.高さUD.Value = Program.Span_Decimal ( d_画像高さ, 10, 10000 );
            }
            else
            {
                this.s_HEADER.画像幅 = (int)this.幅UD.Value;

                if ( this.s_HEADER.image == null )
                {
                    this.s_b_代入 = false;
                    b_IN = false;
                    return;
                }

                d_画像高さ      = this.幅UD.Value * (decimal)this.s_HEADER.image.Height / (decimal)this.s_HEADER.image.Width;
                this.高さUD.Value = Program.Span_Decimal ( d_画像高さ, 10, 10000 );
            }
            // Cleared before saving and redrawing so later user edits of either box recalculate
            // normally.
            this.s_b_代入 = false;
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
            b_IN = false;
		}
		/// <summary>
		/// Shrinks the width by 1% of its value, at least 1, but never below 10, then derives the
		/// height the same way as 拡大B_Click.
		/// </summary>
		private void 縮小B_Click(object sender, System.EventArgs e)
		{
            decimal    d_画像幅;
            decimal    d_画像高さ;

            Program.HEADER g_HEADER;

            Program.L        g_L                = Program.L.GetInstance();

            if ( b_IN )
            {
                return;
            }
            b_IN = true;

            this.s_b_代入 = true;

            d_画像幅 = ( this.幅UD.Value * 1 / 100);

            if ( d_画像幅 < 1 )
            {
                d_画像幅 = 1;
            }
            // Example: width 500 shrinks by 5 to 495; width 10.5 would become 9.5, so it is set to
            // 10 instead.
            if ( this.幅UD.Value - d_画像幅 < 10 )
            {
                this.幅UD.Value = 10;
            }
            else
            {
                this.幅UD.Value = this.幅UD.Value - d_画像幅;
            }

            if ( g_L.al_HEADER.Count >= this.s_no && this.s_no >= 1 )
            {
                g_HEADER                = (Program.HEADER)g_L.al_HEADER[this.s_no - 1];
                g_HEADER.画像幅 = (int)this.幅UD.Value;

                if ( g_HEADER.image == null )
                {
                    this.s_b_代入 = false;
                    b_IN = false;
                    return;
                }
                d_画像高さ      = this.幅UD.Value * (decimal)g_HEADER.image.Height / (decimal)g_HEADER.image.Width;
                this.高さUD.Value = Program.Span_Decimal ( d_画像高さ, 10, 10000 );
            }
            else
            {
                this.s_HEADER.画像幅 = (int)this.幅UD.Value;

                if ( this.s_HEADER.image == null )
                {
                    this.s_b_代入 = false;
                    b_IN = false;
                    return;
                }

                d_画像高さ      = this.幅UD.Value * (decimal)this.s_HEADER.image.Height / (decimal)this.s_HEADER.image.Width;
                this.高さUD.Value = Program.Span_Decimal ( d_画像高さ, 10, 10000 );
            }
            this.s_b_代入 = false;
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
            b_IN = false;
		}
		/// <summary>
		/// Removes the selected header after a Yes/No question titled with g_L.st_題名; answering No
		/// returns without saving or redrawing.
		/// </summary>
		private void 削除B_Click(object sender, System.EventArgs e)
		{
            DialogResult    d_RESULT;

            Program.HEADER g_HEADER;

            Program.L        g_L                = Program.L.GetInstance();

            // Without a selected header there is nothing to confirm or remove.
            if ( g_L.al_HEADER.Count >= this.s_no && this.s_no >= 1 )
            {
                g_HEADER        =(Program.HEADER)g_L.al_HEADER[this.s_no - 1];

                d_RESULT        = MessageBox.Show ( Convert.ToString ( this.s_no ) + "件目の固定情報が削除されます。", g_L.st_題名, MessageBoxButtons.YesNo );
                if ( d_RESULT!=System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                // Removal shifts later headers down by one, so the same s_no now names the
                // following entry; set_固定情報 is called afterwards.
                g_L.al_HEADER.RemoveAt ( this.s_no - 1 );
                set_固定情報();
            }
            // Saving and redrawing also run when s_no selects no header and nothing was removed.
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }
		/// <summary>
		/// Validates every field into s_HEADER, then copies s_HEADER into the selected header or
		/// appends a new one. Fields are written as they pass, so a later validation error returns
		/// with s_no and earlier fields of s_HEADER already changed but nothing copied into the
		/// list.
		/// </summary>
		private void 確定B_Click(object sender, System.EventArgs e)
		{
            int        i_値;

            Program.HEADER g_HEADER;

            Program.L        g_L                = Program.L.GetInstance();

            DialogResult    d_result;

            // A blank number box sets s_no to 0, which falls into the append branch below.
            if ( this.TEXTNOTB.Text.Trim() == "" )
            {
                this.s_no = 0;
            }
            else
            {
                try {
                    i_値 = Convert.ToInt32 ( this.TEXTNOTB.Text );
                }
                catch {
                    d_result = MessageBox.Show ( "固定情報NOが 数字(1～)以外です。", "エラー" );
                    return;
                }
                if ( i_値 <= 0 )
                {
                    d_result = MessageBox.Show ( "固定情報NOが 数字(1～)以外です。", "エラー" );
                    return;
                }
                this.s_no = i_値;
            }
            // 縦位置 and 横位置 must each parse as integers from 0 to 9990; they become TOP and LEFT.
            try {
                i_値 = Convert.ToInt32 ( this.縦位置NUD.Text );
            }
            catch {
                d_result = MessageBox.Show ( "縦位置が 数字(0～9990)以外です。", "エラー" );
                return;
            }
            if ( i_値 < 0 || i_値 > 9990 )
            {
                d_result = MessageBox.Show ( "縦位置が 想定値(0～9990)以外です。", "エラー" );
                return;
            }
            s_HEADER.TOP = i_値;
            try {
                i_値 = Convert.ToInt32 ( this.横位置NUD.Text );
            }
            catch {
                d_result = MessageBox.Show ( "横位置が 数字(0～9990)以外です。", "エラー" );
                return;
            }
            if ( i_値 < 0 || i_値 > 9990 )
            {
                d_result = MessageBox.Show ( "横位置が 想定値(0～9990)以外です。", "エラー" );
                return;
            }
            s_HEADER.LEFT = i_値;
            s_HEADER.OUT        = this.印刷対象CB.Checked;
            s_HEADER.背景       = this.背景CB.Checked;
            // KIND records the entry type: 2 when the image box is checked, 1 for text.
            if ( this.画像データCB.Checked == true )
            {
                s_HEADER.KIND = 2;
            }
            else
            {
                s_HEADER.KIND = 1;
            }
            
            // The image branch fills only the file name and size fields and the text branch only
            // 横書き and TEXT, so the other type's fields keep whatever s_HEADER already held.
            if ( this.画像データCB.Checked == true )
            {
                if ( this.参照ファイル名CB.SelectedIndex == -1 )
                {
                    d_result = MessageBox.Show ( "画像ファイルが選択されていません。", "エラー" );
                    return;
                }
                s_HEADER.下位パスファイル名 = (string)this.参照ファイル名CB.SelectedItem;
                // Convert.ToInt32 on the box text rejects non-integer text, and anything below 10
                // is refused, the same floor 縮小B_Click uses.
                try {
                    i_値 = Convert.ToInt32 ( this.幅UD.Text );
                }
                catch {
                    d_result = MessageBox.Show ( "表示画像幅が 数字(10～)以外です。", "エラー" );
                    return;
                }
                if ( i_値 < 10 )
                {
                    d_result = MessageBox.Show ( "表示画像幅が 数字(10～)以外です。", "エラー" );
                    return;
                }
                s_HEADER.画像幅 = i_値;

                try {
                    i_値 = Convert.ToInt32 ( this.高さUD.Text );
                }
                catch {
                    d_result = MessageBox.Show ( "表示画像高さが 数字(10～)以外です。", "エラー" );
                    return;
                }
                if ( i_値 < 10 )
                {
                    d_result = MessageBox.Show ( "表示画像高さが 数字(10～)以外です。", "エラー" );
                    return;
                }
                s_HEADER.画像高さ = i_値;
            }
            else
            {
                // Text entries need non-blank text; spaces alone count as blank.
                if ( this.テキストTB.Text.Trim() == "" )
                {
                    d_result = MessageBox.Show ( "テキストが設定されていません。", "エラー" );
                    return;
                }
                s_HEADER.横書き     = this.横書きCB.Checked;
                s_HEADER.TEXT       = this.テキストTB.Text;
            }
            // g_HEADER.copy is called on the object already in the list, so the list keeps that
            // object at its position; an s_no beyond the count appends instead. Example: with 3
            // headers and s_no 7 the new header becomes the 4th.
            if ( g_L.al_HEADER.Count >= this.s_no && this.s_no >= 1 )
            {
                g_HEADER        =(Program.HEADER)g_L.al_HEADER[this.s_no - 1];
                g_HEADER.copy ( s_HEADER );
            }
            else
            {
                Program.HEADER g_HEADER_n = new Program.HEADER();

                g_HEADER_n.copy ( s_HEADER );
                g_L.al_HEADER.Add ( g_HEADER_n );
                // s_no becomes the 1-based position of the appended header, 4 in that example, so
                // later edits address it.
                this.s_no               = g_L.al_HEADER.Count;
            }
            set_固定情報();
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }

        /// <summary>
        /// Switching sides selects entry 1 of that side's list, or slot 0 with a cleared number box
        /// when the list is empty, then refreshes the controls; nothing happens without a selection
        /// or while s_first is true.
        /// </summary>
        private void 付随左右CB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Program.L          g_L                = Program.L.GetInstance();

            if ( this.付随左右CB.SelectedIndex == -1 )
            {
                return;
            }

            if ( s_first == true )
            {
                return;
            }

            // Index 0 is the left list; every other index uses the right list.
            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                if ( g_L.s_付随情報.付随位置.al_左.Count == 0 )
                {
                    this.s_付随_no = 0;
                    this.付随NOTB.Text = "";
                }
                else
                {
                    this.s_付随_no = 1;
                }
            }
            else
            {
                if ( g_L.s_付随情報.付随位置.al_右.Count == 0 )
                {
                    this.s_付随_no = 0;
                    this.付随NOTB.Text = "";
                }
                else
                {
                    this.s_付随_no = 1;
                }
            }
            this.set_付随情報();

        }
        /// <summary>
        /// Refreshes every attached-information control for the chosen side from entry s_付随_no, or
        /// from the working copy s_付随情報明細 when s_付随_no is 0 or past the end, and sets which
        /// navigation and move buttons are enabled.
        /// </summary>
        public void set_付随情報()
        {
            bool   b_firstWK;

            Program.付随情報明細 g_付随情報明細;

            Program.L        g_L                = Program.L.GetInstance();

            // s_first is held true while the controls are filled, so the handlers that test it,
            // such as the position and height handlers, store the displayed values in s_付随情報明細 but
            // skip clamping, saving and redrawing. It is set back below only if it was false on
            // entry, so a nested call leaves an outer caller's true in place.
            b_firstWK = this.s_first;
            this.s_first = true;

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                this.付随件数L.Text = Convert.ToString ( g_L.s_付随情報.付随位置.al_左.Count ) + "件";

                // New-slot state: list empty, number past the end, or number 0. The working copy
                // is shown, 前データ stays usable whenever the list has entries so the user can step
                // back to the last one, and both move buttons are off because no stored entry is
                // selected.
                if ( g_L.s_付随情報.付随位置.al_左.Count == 0 
                     || g_L.s_付随情報.付随位置.al_左.Count < this.s_付随_no 
                     || this.s_付随_no == 0 )
                {
                    if ( this.s_付随_no != 0 ) 
                    {
                        this.付随NOTB.Text = Convert.ToString ( this.s_付随_no );
                    }
                    if ( g_L.s_付随情報.付随位置.al_左.Count == 0 ) 
                    {
                        this.付随前データB.Enabled = false;
                    }
                    else
                    {
                        this.付随前データB.Enabled = true;
                    }
                    this.付随列CB.Text          = this.s_付随情報明細.列;
                    this.付随種類CB.Text        = this.s_付随情報明細.種類;
                    this.付随位置TB.Text        = Convert.ToString ( this.s_付随情報明細.位置 );
                    this.付随高さTB.Text        = Convert.ToString ( this.s_付随情報明細.高さ );
                    this.付随幅TB.Text          = Convert.ToString ( this.s_付随情報明細.幅 );
                    this.付随幅自動CB.Checked   = this.s_付随情報明細.b_幅自動;
                    this.付随縦位置CB.SelectedIndex = this.s_付随情報明細.i_縦位置;
                    this.付随横書きCB.Checked   = this.s_付随情報明細.b_横書き;
                    this.付随漢数字CB.Checked   = this.s_付随情報明細.b_漢数字;
                    this.付随出力CB.Checked     = this.s_付随情報明細.OUT;
                    this.付随全角変換CB.Checked = this.s_付随情報明細.b_全角変換;
                    this.サイズL.Text           = "サイズ：" + Convert.ToString ( this.s_付随情報明細.FONT.Size );
                    // The sample label uses the font name and style at a fixed size 9; the real
                    // size appears only as text in サイズL.
                    this.付随テキスト表示L.Font  = new Font ( this.s_付随情報明細.FONT.Name, 9, this.s_付随情報明細.FONT.Style );
                    this.付随テキスト表示L.ForeColor = this.s_付随情報明細.COLOR;
                    this.左下B.Enabled          = this.右上B.Enabled = false;
                }

                // For a stored entry in the left list, 左下B moves it to a higher index and 右上B to a
                // lower one, so 右上B is off for entry 1 and 左下B for the last entry. Example: with 3
                // entries, entry 2 enables both and entry 3 disables 左下B.
                if ( this.s_付随_no <= g_L.s_付随情報.付随位置.al_左.Count && this.s_付随_no >= 1 )
                {
                    if ( this.s_付随_no <= 1 )
                    {
                        this.付随前データB.Enabled = false;
                        this.右上B.Enabled = false;
                        if ( g_L.s_付随情報.付随位置.al_左.Count == 1 ) 
                        {
                            this.左下B.Enabled = false;
                        }
                        else
                        {
                            this.左下B.Enabled = true;
                        }
                    }
                    else
                    {
                        this.付随前データB.Enabled = true;
                        if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_左.Count ) 
                        {
                            this.左下B.Enabled = false;
                        }
                        else
                        {
                            this.左下B.Enabled = true;
                        }
                        this.右上B.Enabled          = true;
                    }

                    // s_付随_no is 1-based, so entry n is read from index n - 1.
                    g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                    this.付随NOTB.Text = Convert.ToString ( this.s_付随_no );
                    this.付随列CB.Text          = g_付随情報明細.列;
                    this.付随種類CB.Text        = g_付随情報明細.種類;
                    this.付随位置TB.Text        = Convert.ToString ( g_付随情報明細.位置 );
                    this.付随高さTB.Text        = Convert.ToString ( g_付随情報明細.高さ );
                    this.付随幅TB.Text          = Convert.ToString ( g_付随情報明細.幅 );
                    this.付随幅自動CB.Checked   = g_付随情報明細.b_幅自動;
                    this.付随縦位置CB.SelectedIndex = g_付随情報明細.i_縦位置;
                    this.付随横書きCB.Checked   = g_付随情報明細.b_横書き;
                    this.付随漢数字CB.Checked   = g_付随情報明細.b_漢数字;
                    this.付随出力CB.Checked     = g_付随情報明細.OUT;
                    this.付随全角変換CB.Checked = g_付随情報明細.b_全角変換;
                    this.サイズL.Text           = "サイズ：" + Convert.ToString ( g_付随情報明細.FONT.Size );
                    this.付随テキスト表示L.Font  = new Font ( g_付随情報明細.FONT.Name, 9, g_付随情報明細.FONT.Style );
                    this.付随テキスト表示L.ForeColor = g_付随情報明細.COLOR;
                }
            }
            else
            {
                this.付随件数L.Text = Convert.ToString ( g_L.s_付随情報.付随位置.al_右.Count ) + "件";

                if ( g_L.s_付随情報.付随位置.al_右.Count == 0 
                     || g_L.s_付随情報.付随位置.al_右.Count < this.s_付随_no 
                     || this.s_付随_no == 0 )
                {
                    if ( this.s_付随_no != 0 ) 
                    {
                        this.付随NOTB.Text = Convert.ToString ( this.s_付随_no );
                    }
                    if ( g_L.s_付随情報.付随位置.al_右.Count == 0 ) 
                    {
                        this.付随前データB.Enabled = false;
                    }
                    else
                    {
                        this.付随前データB.Enabled = true;
                    }
                    this.付随列CB.Text          = this.s_付随情報明細.列;
                    this.付随種類CB.Text        = this.s_付随情報明細.種類;
                    this.付随位置TB.Text        = Convert.ToString ( this.s_付随情報明細.位置 );
                    this.付随高さTB.Text        = Convert.ToString ( this.s_付随情報明細.高さ );
                    this.付随幅TB.Text          = Convert.ToString ( this.s_付随情報明細.幅 );
                    this.付随幅自動CB.Checked   = this.s_付随情報明細.b_幅自動;
                    this.付随縦位置CB.SelectedIndex = this.s_付随情報明細.i_縦位置;
                    this.付随横書きCB.Checked   = this.s_付随情報明細.b_横書き;
                    this.付随漢数字CB.Checked   = this.s_付随情報明細.b_漢数字;
                    this.付随出力CB.Checked     = this.s_付随情報明細.OUT;
                    this.付随全角変換CB.Checked = this.s_付随情報明細.b_全角変換;
                    this.サイズL.Text           = "サイズ：" + Convert.ToString ( this.s_付随情報明細.FONT.Size );
                    this.付随テキスト表示L.Font  = new Font ( this.s_付随情報明細.FONT.Name, 9, this.s_付随情報明細.FONT.Style );
                    this.付随テキスト表示L.ForeColor = this.s_付随情報明細.COLOR;
                    this.左下B.Enabled          = this.右上B.Enabled = false;
                }

                // The right list uses the opposite mapping: 右上B moves an entry to a higher index
                // and 左下B to a lower one, so 左下B is off for entry 1 and 右上B for the last entry.
                if ( this.s_付随_no <= g_L.s_付随情報.付随位置.al_右.Count && this.s_付随_no >= 1 )
                {
                    if ( this.s_付随_no <= 1 )
                    {
                        this.付随前データB.Enabled = false;
                        this.左下B.Enabled = false;
                        if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_右.Count ) 
                        {
                            this.右上B.Enabled = false;
                        }
                        else
                        {
                            this.右上B.Enabled = true;
                        }
                    }
                    else
                    {
                        this.付随前データB.Enabled = true;
                        if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_右.Count ) 
                        {
                            this.右上B.Enabled = false;
                        }
                        else
                        {
                            this.右上B.Enabled = true;
                        }
                        this.左下B.Enabled          = true;
                    }

                    g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                    this.付随NOTB.Text = Convert.ToString ( this.s_付随_no );
                    this.付随列CB.Text          = g_付随情報明細.列;
                    this.付随種類CB.Text        = g_付随情報明細.種類;
                    this.付随位置TB.Text        = Convert.ToString ( g_付随情報明細.位置 );
                    this.付随高さTB.Text        = Convert.ToString ( g_付随情報明細.高さ );
                    this.付随幅TB.Text          = Convert.ToString ( g_付随情報明細.幅 );
                    this.付随幅自動CB.Checked   = g_付随情報明細.b_幅自動;
                    this.付随縦位置CB.SelectedIndex = g_付随情報明細.i_縦位置;
                    this.付随横書きCB.Checked   = g_付随情報明細.b_横書き;
                    this.付随漢数字CB.Checked   = g_付随情報明細.b_漢数字;
                    this.付随出力CB.Checked     = g_付随情報明細.OUT;
                    this.付随全角変換CB.Checked = g_付随情報明細.b_全角変換;
                    this.サイズL.Text           = "サイズ：" + Convert.ToString ( g_付随情報明細.FONT.Size );
                    this.付随テキスト表示L.Font  = new Font ( g_付随情報明細.FONT.Name, 9, g_付随情報明細.FONT.Style );
                    this.付随テキスト表示L.ForeColor = g_付随情報明細.COLOR;
                }
            }

            // The global output flags of g_L are shown on every refresh, whichever side or entry
            // is selected.
            this.全付随情報出力B.Checked = g_L.b_全付随情報出力;
            this.参照出力CB.Checked = g_L.b_参照出力;
            this.URLCB.Checked = g_L.b_URL;
            this.参照名表示CB.Checked = g_L.b_参照名;
            this.和暦表示CB.Checked = g_L.b_和暦表示;
            this.縦表示CB.Checked = g_L.b_縦表示;
            this.氏名左寄せCB.Checked = g_L.b_氏名左寄せ;
            set_縦横見出し();

            if ( b_firstWK == false )
            {
                this.s_first = false;
            }
            // Invalidate queues a repaint of 付随PB once all values are in place.
            this.付随PB.Invalidate();
        }

        /// <summary>
        /// Turns the number box into s_付随_no: blank means 0 (the new slot), a non-number shows an
        /// error and leaves s_付随_no unchanged, and 0 or less clears the box and sets 0.
        /// </summary>
        private void 付随NOTB_TextChanged(object sender, System.EventArgs e)
        {
            int        i_値;

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随NOTB.Text.Trim() == "" )
            {
                this.s_付随_no = 0;
            }
            else
            {
                try {
                    i_値 = Convert.ToInt32 ( this.付随NOTB.Text );
                }
                catch {
                    DialogResult    d_result = MessageBox.Show ( "付随情報NOが 数字(1～25)以外です。", "エラー" );
                    return;
                }
                if ( i_値 <= 0 )
                {
                    this.付随NOTB.Text = "";
                    this.s_付随_no = 0;
                }
                else
                {
                    // s_付随_no takes the typed value before the check below; a value beyond Count +
                    // 1, the first unused slot, is rewritten in the box as Count + 1, and that
                    // rewrite passes through this handler again. Example: 3 left entries and 9
                    // typed leave the box showing 4.
                    this.s_付随_no = i_値;
                    if ( this.付随左右CB.SelectedIndex == 0 )
                    {
                        if ( i_値 > g_L.s_付随情報.付随位置.al_左.Count + 1 )
                        {
                            i_値 = g_L.s_付随情報.付随位置.al_左.Count + 1;
                            this.付随NOTB.Text = Convert.ToString ( i_値 );
                        }
                    }
                    else
                    {
                        if ( i_値 > g_L.s_付随情報.付随位置.al_右.Count + 1 )
                        {
                            i_値 = g_L.s_付随情報.付随位置.al_右.Count + 1;
                            this.付随NOTB.Text = Convert.ToString ( i_値 );
                        }
                    }
                    // While set_付随情報 is filling the box s_first is already true, so no nested
                    // refresh starts; otherwise the refresh runs with s_first held true and then
                    // released.
                    if ( this.s_first == false )
                    {
                        this.s_first = true;
                        set_付随情報();
                        this.s_first = false;
                    }
                    // Add_SAVE runs for every accepted positive number, also when only navigating,
                    // but no redraw is requested.
                    Program.Add_SAVE();
                }
            }
        }

        /// <summary>
        /// From the blank new-slot state, writes the list count into the number box so its
        /// TextChanged handler selects the last entry; otherwise steps back one, stopping at 1.
        /// Example: with 3 entries and slot 4 showing, one click selects entry 3. With no side
        /// chosen it only refreshes.
        /// </summary>
        private void 付随前データB_Click(object sender, System.EventArgs e)
        {
            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                if ( g_L.s_付随情報.付随位置.al_左.Count != 0 ) 
                {
                    if ( this.付随NOTB.Text.Trim() == "" )
                    {
                        this.付随NOTB.Text = Convert.ToString ( g_L.s_付随情報.付随位置.al_左.Count );
                    }
                    else if ( this.s_付随_no > 1 )
                    {
                        this.s_付随_no--;
                    }
                }
            }
            else if ( this.付随左右CB.SelectedIndex != -1 )
            {
                if ( g_L.s_付随情報.付随位置.al_右.Count != 0 ) 
                {
                    if ( this.付随NOTB.Text.Trim() == "" )
                    {
                        this.付随NOTB.Text = Convert.ToString ( g_L.s_付随情報.付随位置.al_右.Count );
                    }
                    else if ( this.s_付随_no > 1 )
                    {
                        this.s_付随_no--;
                    }
                }
            }

            set_付随情報();
        }

        /// <summary>
        /// Steps forward one entry; at or past the last entry it clears the box and sets 0, the
        /// new-slot state, so repeated clicks run through the list, then the new slot, then entry 1
        /// again.
        /// </summary>
        private void 付随次データB_Click(object sender, System.EventArgs e)
        {
            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_左.Count )
                {
                    this.付随NOTB.Text = "";
                    this.s_付随_no = 0;
                }
                else
                {
                    this.s_付随_no++;
                    set_付随情報();
                }
            }
            else if ( this.付随左右CB.SelectedIndex != -1 )
            {
                if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_右.Count )
                {
                    this.付随NOTB.Text = "";
                    this.s_付随_no = 0;
                }
                else
                {
                    this.s_付随_no++;
                }
            }
            set_付随情報();
        }

        /// <summary>
        /// Exchanges the selected entry with a neighbour and moves the selection with it: in the
        /// left list with the next entry, in the right list with the previous one. The exchange
        /// runs through three copy calls with the scratch object g_付随情報明細_2 rather than reordering
        /// the list. Example: left [A, B, C] with entry 2 selected becomes [A, C, B] with entry 3
        /// selected.
        /// </summary>
        private void 左下B_Click(object sender, System.EventArgs e)
        {
            Program.付随情報明細 g_付随情報明細 = new Program.付随情報明細();
            Program.付随情報明細 g_付随情報明細_1 = new Program.付随情報明細();
            Program.付随情報明細 g_付随情報明細_2 = new Program.付随情報明細();

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                // The last entry, or a position beyond it, has no next entry to exchange with.
                if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_左.Count )
                {
                    return;
                }
                g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                g_付随情報明細_1 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no];
                g_付随情報明細_2.copy ( g_付随情報明細 );
                g_付随情報明細.copy ( g_付随情報明細_1 );
                g_付随情報明細_1.copy ( g_付随情報明細_2 );
                this.s_付随_no++;
            }
            else
            {
                // The right list needs an entry before the selected one, so entry 1 and positions
                // past the end are refused.
                if ( this.s_付随_no <= 1 )
                {
                    return;
                }
                if ( this.s_付随_no > g_L.s_付随情報.付随位置.al_右.Count )
                {
                    return;
                }
                g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 2];
                g_付随情報明細_1 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                g_付随情報明細_2.copy ( g_付随情報明細 );
                g_付随情報明細.copy ( g_付随情報明細_1 );
                g_付随情報明細_1.copy ( g_付随情報明細_2 );
                this.s_付随_no--;
            }
            set_付随情報();
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }

        /// <summary>
        /// Mirror of 左下B_Click: the left list exchanges with the previous entry and the right list
        /// with the next one. Example: right [A, B, C] with entry 1 selected becomes [B, A, C] with
        /// entry 2 selected.
        /// </summary>
        private void 右上B_Click(object sender, System.EventArgs e)
        {
            Program.付随情報明細 g_付随情報明細 = new Program.付随情報明細();
            Program.付随情報明細 g_付随情報明細_1 = new Program.付随情報明細();
            Program.付随情報明細 g_付随情報明細_2 = new Program.付随情報明細();

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                if ( this.s_付随_no <= 1 )
                {
                    return;
                }
                if ( this.s_付随_no > g_L.s_付随情報.付随位置.al_左.Count )
                {
                    return;
                }
                g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 2];
                g_付随情報明細_1 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                g_付随情報明細_2.copy ( g_付随情報明細 );
                g_付随情報明細.copy ( g_付随情報明細_1 );
                g_付随情報明細_1.copy ( g_付随情報明細_2 );
                this.s_付随_no--;
            }
            else
            {
                if ( this.s_付随_no >= g_L.s_付随情報.付随位置.al_右.Count )
                {
                    return;
                }
                g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                g_付随情報明細_1 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no];
                g_付随情報明細_2.copy ( g_付随情報明細 );
                g_付随情報明細.copy ( g_付随情報明細_1 );
                g_付随情報明細_1.copy ( g_付随情報明細_2 );
                this.s_付随_no++;
            }
            set_付随情報();
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }

        /// <summary>
        /// Writes the chosen 列 only into the selected stored entry; the working copy s_付随情報明細 is
        /// not changed here. Saving and redrawing run even when no entry is selected.
        /// </summary>
        private void 付随列CB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Program.付随情報明細 g_付随情報明細;

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随列CB.SelectedIndex == -1 )
            {
                return;
            }

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                if ( this.s_付随_no > 0 
                     && this.s_付随_no <= g_L.s_付随情報.付随位置.al_左.Count )
                {
                    g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                    g_付随情報明細.列 = (string)this.付随列CB.SelectedItem;
                }
            }
            else
            {
                if ( this.s_付随_no > 0 
                     && this.s_付随_no <= g_L.s_付随情報.付随位置.al_右.Count )
                {
                    g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                    g_付随情報明細.列 = (string)this.付随列CB.SelectedItem;
                }
            }
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }

        /// <summary>
        /// Writes 種類 to the working copy first and then to the selected stored entry, so a new slot
        /// also keeps the choice. It does not test s_first before saving.
        /// </summary>
        private void 付随種類CB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Program.付随情報明細 g_付随情報明細;

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随左右CB.SelectedIndex == -1 )
            {
                return;
            }

            s_付随情報明細.種類 = (string)this.付随種類CB.SelectedItem;

            if ( this.付随左右CB.SelectedIndex == 0 )
            {
                if ( g_L.s_付随情報.付随位置.al_左.Count >= this.s_付随_no 
                     && this.s_付随_no >= 1 )
                {
                    g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                    g_付随情報明細.種類 = (string)this.付随種類CB.SelectedItem;
                }
            }
            else
            {
                if ( g_L.s_付随情報.付随位置.al_右.Count >= this.s_付随_no 
                     && this.s_付随_no >= 1 )
                {
                    g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                    g_付随情報明細.種類 = (string)this.付随種類CB.SelectedItem;
                }
            }
            Program.Add_SAVE();

            if ( s_from_myExp == false && this.s_first == false )
            {
                再描画();
            }
        }

        /// <summary>
        /// Accepts a position from 0 to 99 into the working copy and keeps 位置 + 高さ at most 100 by
        /// lowering the height. Because the position stops at 99, a lowered height is at least 1,
        /// inside the height box's range.
        /// </summary>
        private void 付随位置TB_TextChanged(object sender, System.EventArgs e)
        {
            int    i_値;

            Program.付随情報明細 g_付随情報明細;

            Program.L        g_L                = Program.L.GetInstance();

            // A blank box only shows the message; it changes no value and saves nothing.
            if ( this.付随位置TB.Text.Trim() == "" )
            {
                MessageBox.Show ( "付随位置数値(0～99)を入力して下さい。","エラー" );
            }
            else
            {
                try {
                    i_値 = Convert.ToInt32 ( this.付随位置TB.Text );
                }
                catch {
                    MessageBox.Show ( "付随位置数値(0～99)を入力して下さい。","エラー" );
                    return;
                }
                if ( i_値 < 0 || i_値 > 99 )
                {
                    MessageBox.Show ( "付随位置数値(0～99)を入力して下さい。", "エラー" );
                }
                else
                {
                    this.s_付随情報明細.位置 = i_値;

                    // While s_first is true, as during a refill by set_付随情報, the value is only
                    // copied into the working copy; clamping, storing in the list and saving are
                    // skipped.
                    if ( s_first == true )
                    {
                        return;
                    }

                    // Example: position 70 with height 40 sums to 110, so the height becomes 30.
                    // s_first is raised around the text update so the height handler only stores
                    // 30 and does not adjust the position back.
                    if ( i_値 + this.s_付随情報明細.高さ > 100 )
                    {
                        this.s_first = true;
                        this.s_付随情報明細.高さ = 100 - i_値;
                        this.付随高さTB.Text = Convert.ToString ( this.s_付随情報明細.高さ );
                        this.s_first = false;
                    }

                    // Without a side nothing is stored in a list and nothing is saved.
                    if ( this.付随左右CB.SelectedIndex == -1 )
                    {
                        return;
                    }

                    if ( this.付随左右CB.SelectedIndex == 0 )
                    {
                        if ( g_L.s_付随情報.付随位置.al_左.Count >= this.s_付随_no 
                             && this.s_付随_no >= 1 )
                        {
                            g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                            g_付随情報明細.位置 = i_値;
                            // Both values go into the entry because the height may just have been
                            // lowered.
                            g_付随情報明細.高さ = this.s_付随情報明細.高さ;
                        }
                    }
                    else
                    {
                        if ( g_L.s_付随情報.付随位置.al_右.Count >= this.s_付随_no 
                             && this.s_付随_no >= 1 )
                        {
                            g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                            g_付随情報明細.位置 = i_値;
                            g_付随情報明細.高さ = this.s_付随情報明細.高さ;
                        }
                    }
                    Program.Add_SAVE();

                    if ( s_from_myExp == false && this.s_first == false )
                    {
                        再描画();
                    }
                }
            }
        }

        /// <summary>
        /// Accepts a height from 1 to 100 into the working copy and keeps 位置 + 高さ at most 100 by
        /// lowering the position. Example: height 100 with position 20 moves the position to 0.
        /// </summary>
        private void 付随高さTB_TextChanged(object sender, System.EventArgs e)
        {
            int    i_値;

            Program.付随情報明細 g_付随情報明細;

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随高さTB.Text.Trim() == "" )
            {
                MessageBox.Show ( "付随高さ数値(1～100)を入力して下さい。","エラー" );
            }
            else
            {
                try {
                    i_値 = Convert.ToInt32 ( this.付随高さTB.Text );
                }
                catch {
                    MessageBox.Show ( "付随高さ数値(1～100)を入力して下さい。", "エラー" );
                    return;
                }
                if ( i_値 < 1 || i_値 > 100 )
                {
                    MessageBox.Show ( "付随高さ数値(1～100)を入力して下さい。", "エラー" );
                }
                else
                {
                    this.s_付随情報明細.高さ = i_値;

                    if ( s_first == true )
                    {
                        return;
                    }

                    if ( i_値 + this.s_付随情報明細.位置 > 100 )
                    {
                        // s_first is raised so the position handler only stores the new position
                        // in the working copy rather than clamping the height again.
                        this.s_first = true;
                        this.s_付随情報明細.位置 = 100 - i_値;
                        this.付随位置TB.Text = Convert.ToString ( this.s_付随情報明細.位置 );
                        this.s_first = false;
                    }

                    if ( this.付随左右CB.SelectedIndex == -1 )
                    {
                        return;
                    }

                    if ( this.付随左右CB.SelectedIndex == 0 )
                    {
                        if ( g_L.s_付随情報.付随位置.al_左.Count >= this.s_付随_no 
                             && this.s_付随_no >= 1 )
                        {
                            g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                            g_付随情報明細.高さ = i_値;
                        }
                    }
                    else
                    {
                        if ( g_L.s_付随情報.付随位置.al_右.Count >= this.s_付随_no 
                             && this.s_付随_no >= 1 )
                        {
                            g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                            g_付随情報明細.高さ = i_値;
                        }
                    }
                    Program.Add_SAVE();

                    if ( s_from_myExp == false && this.s_first == false )
                    {
                        再描画();
                    }
                }
            }
        }

        /// <summary>
        /// Accepts any width of 1 or more into the working copy and the selected entry. Unlike
        /// position and height there is no s_first check before saving, so a refill that sets this
        /// box also calls Add_SAVE; only the redraw waits for s_first to be false.
        /// </summary>
        private void 付随幅TB_TextChanged(object sender, System.EventArgs e)
        {
            int    i_値;

            Program.付随情報明細 g_付随情報明細;

            Program.L        g_L                = Program.L.GetInstance();

            if ( this.付随幅TB.Text.Trim() == "" )
            {
                MessageBox.Show ( "付随幅数値(1～)を入力して下さい。","エラー" );
            }
            else
            {
                try {
                    i_値 = Convert.ToInt32 ( this.付随幅TB.Text );
                }
                catch {
                    MessageBox.Show ( "付随幅数値(1～)を入力して下さい。", "エラー" );
                    return;
                }
                // Zero or negative widths are refused with a message and change nothing.
                if ( i_値 < 1 )
                {
                    MessageBox.Show ( "付随幅数値(1～)を入力して下さい。", "エラー" );
                }
                else
                {
                    this.s_付随情報明細.幅 = i_値;

                    if ( this.付随左右CB.SelectedIndex == -1 )
                    {
                        return;
                    }

                    if ( this.付随左右CB.SelectedIndex == 0 )
                    {
                        if ( g_L.s_付随情報.付随位置.al_左.Count >= this.s_付随_no 
                             && this.s_付随_no >= 1 )
                        {
                            g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_左[this.s_付随_no - 1];
                            g_付随情報明細.幅 = i_値;
                        }
                    }
                    else
                    {
                        if ( g_L.s_付随情報.付随位置.al_右.Count >= this.s_付随_no 
                             && this.s_付随_no >= 1 )
                        {
                            g_付随情報明細 = (Program.付随情報明細)g_L.s_付随情報.付随位置.al_右[this.s_付随_no - 1];
                            g_付随情報明細.幅 = i_値;
                        }
                    }
                    Program.Add_SAVE();

                    if ( s_from_myExp == false && this.s_first == false )
                    {
                        再描画();
                    }
                }
            }
        }
    }
}
