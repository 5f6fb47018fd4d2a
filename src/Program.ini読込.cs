/*
 * Loads the settings from the ini file at l_L.st_INIFILE_PATH into the shared L singleton, and
 * registers reference folders through Add_PATH. Get_ini_File first empties the repeatable lists
 * and resets a subset of scalar settings. It then reads the file line by line, skips blanks and
 * ';' comments, records section headers, joins multi-line "テキスト" entries, strips surrounding
 * quotes and splits each line at its first '=' into l_L.st_KEY and l_L.st_VALUE. One large switch
 * checks each key and writes the result into L, appending to a list for keys that may repeat. A
 * failed check puts a message in l_L.st_ERR and returns at once, keeping whatever earlier lines
 * already set; exceptions are shown in a message box instead.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// Reports its outcome only through shared state: l_L.st_ERR receives a message when a
        /// check fails, and an exception is shown in a dialog. st_ERR is assigned only on failure
        /// and is never cleared here, so a caller that reads it afterwards must clear it before the
        /// call. Every early return inside the try block still passes through the finally block, so
        /// the reader and stream are closed on every path.
        /// </summary>
        public static void Get_ini_File()
        {
            // i32_tmp1 is reused for two jobs: the position of a separator ('=' or ',') and the
            // parsed value of an integer key. Each case assigns it before reading it, so no value
            // carries over from one line to the next.
            int i32_tmp1, i32_tmp2, i32_tmp3, i32_tmp4;
            // f_tmp1 receives the font size of a 付随情報 entry from CHECK_SINGLE. It is a float
            // because it is passed straight to the System.Drawing.Font constructor.
            float f_tmp1 = 0;
            // dec_tmp1 holds every line-width value (結合線幅, 主人公線幅, 男性線幅 and the rest). These are
            // parsed with Convert.ToDecimal, so the 0.1 lower bound compares exactly, with no
            // binary rounding.
            decimal dec_tmp1;
            // ARGB components for 付随情報 entries. They are shared across all such keys in one call,
            // but each entry overwrites all four before FromArgb is called, because every
            // CHECK_INT32 either sets its target or ends the method.
            int i_A = 0, i_R = 0, i_G = 0, i_B = 0;
            // st_next is a one-line lookahead. When a multi-line テキスト entry is joined, the first
            // line that is not part of it has already been read, so it is parked here and
            // processed on the next pass instead of calling ReadLine again.
            string st_next = null, st_tmp, st_tmp1;
            // st_tmp2 receives each single field that CHECK_STRING extracts from a compound value,
            // typically "Y" or another word. The PATH case also uses it to hold the absolute path.
            string st_tmp2 = "";
            // st_tmp3 keeps the font name of a 付随情報 entry apart from st_tmp2, because st_tmp2 is
            // overwritten by the following フォントスタイル field.
            string st_tmp3 = "";
            // b_OK becomes true once ReadLine has returned null. The main loop runs until then, so
            // it doubles as the end-of-file flag.
            bool b_OK = false;
            System.IO.FileStream objFs = null;
            System.IO.StreamReader objSr = null;
            // One DATE_CNV instance, named the same as its type, serves the 基準日 check. Its MOJI
            // property is set before INP_DATE_CHECK is called.
            DATE_CNV DATE_CNV = new DATE_CNV();
            // All parsed settings go into this shared L instance, so they are visible to the rest
            // of the program as soon as each line is processed.
            L l_L = L.GetInstance();
            try
            {
                // The lists filled by repeatable keys are emptied first. Re-reading the file
                // therefore replaces their contents instead of appending a second copy of every
                // entry.
                l_L.al_HEADER.Clear();
                l_L.al_お七夜.Clear();
                l_L.al_お宮参り.Clear();
                l_L.al_御百日祝い.Clear();
                l_L.al_初正月.Clear();
                l_L.al_誕生日.Clear();
                l_L.al_初節句.Clear();
                l_L.al_七五三等.Clear();
                l_L.al_幼稚園入園.Clear();
                l_L.al_保育園対象年齢.Clear();
                l_L.al_小学校入学.Clear();
                l_L.al_学校.Clear();
                l_L.al_成人祝い.Clear();
                l_L.al_長寿祝い.Clear();
                l_L.al_長寿項目.Clear();
                l_L.al_年忌.Clear();
                l_L.al_年忌項目.Clear();
                l_L.al_PATH.Clear();
                l_L.al_image.Clear();
                l_L.al_icon.Clear();
                // A new QUEUE replaces the old holder of the left and right 付随情報 lists, so detail
                // entries from an earlier read cannot be reached through s_付随情報 any more.
                l_L.s_付随情報.付随位置 = new QUEUE();
                // These scalar defaults apply whenever the file omits the matching key. Settings
                // that are not reset here, such as b_prioritize_man, colours, fonts and paper
                // sizes, keep whatever value they held before this call when their key is absent.
                l_L.b_全付随情報出力 = true;
                l_L.b_参照出力 = true;
                l_L.b_強調塗潰し = false;
                l_L.b_強調表示 = false;
                l_L.b_縦表示 = true;
                l_L.b_氏名左寄せ = false;
                l_L.b_参照名 = true;
                l_L.b_URL = true;
                l_L.st_基準日 = "";
                l_L.b_年齢死亡者を除く = false;
                l_L.i_行間 = 0;
                l_L.b_和暦基準日 = true;
                l_L.b_年齢小数 = true;
                l_L.b_満接頭文字 = true;
                l_L.i_縁間 = 0;
                l_L.i_氏名上下縁間 = 3;
                l_L.i_氏名左右縁間 = 1;
                l_L.b_全角基準日 = true;
                l_L.b_same_printer = true;
                l_L.d_補正係数 = 1.0f;
                l_L.d_倍率 = 1.0f;
                l_L.b_縦均等 = true;
                l_L.b_横均等 = true;
                l_L.i_上余白 = 0;
                l_L.i_左余白 = 0;

                // Opens the file read-only. A missing file or a denied access raises an exception
                // that the catch block below turns into a message box, and st_ERR is left
                // untouched on that path.
                objFs = new System.IO.FileStream(l_L.st_INIFILE_PATH, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // Code page 932 is the Japanese Shift_JIS code page, so the file is decoded as
                // that encoding rather than as UTF-8.
                objSr = new System.IO.StreamReader(objFs, System.Text.Encoding.GetEncoding(932));
                st_next = null;

                // The first line is read before the loop. A null result means an empty file, so
                // b_OK is set and the loop body never runs.
                st_tmp = objSr.ReadLine();
                if (st_tmp == null) b_OK = true;
                // Each pass handles the line in st_tmp and then fetches the next one, either from
                // the st_next lookahead or from the reader. The two continue statements skip the
                // fetch at the bottom only after they have already loaded st_tmp themselves.
                while (b_OK != true)
                {
                    // Empty lines are ignored. They fall through to the fetch at the bottom of the
                    // loop.
                    if (st_tmp == "") { }
                    else
                    {
                        // A line beginning with ';' is a comment. The four accepted section
                        // headers are stored in l_L.st_SECTION, but the key switch below does not
                        // look at that field, so any key is accepted under any section.
                        if (st_tmp.StartsWith(";")) { }
                        else if (st_tmp == "[家系図]") l_L.st_SECTION = st_tmp;
                        else if (st_tmp == "[血統表]") l_L.st_SECTION = st_tmp;
                        else if (st_tmp == "[行事照会]") l_L.st_SECTION = st_tmp;
                        else if (st_tmp == "[付随情報]") l_L.st_SECTION = st_tmp;
                        else if (st_tmp == "[付属情報]") { l_L.st_ERR = "iniファイルの「付属」を全て「付随」にして下さい。"; return; }
                        else
                        {
                            /* 「テキスト」は複数行を結合して一行とする。*/
                            if (st_tmp.Length >= 5)
                            {
                                // "\"テキスト" is five characters: the opening quote plus テキスト. A line
                                // starting with it may continue over several physical lines, and
                                // all of them are gathered into st_tmp before the key is split.
                                if (st_tmp.Substring(0, 5) == "\"テキスト")
                                {
                                    // Gathers continuation lines until one looks like the start of
                                    // another entry or the file ends. Blank lines and lines
                                    // containing '=' are gathered too, because only the three
                                    // prefixes tested below end the block.
                                    while (true)
                                    {
                                        st_next = objSr.ReadLine();
                                        // Reaching the end of the file inside a テキスト block sets
                                        // b_OK. The text gathered so far is still processed below,
                                        // and the loop then ends without another read.
                                        if (st_next == null) { b_OK = true; break; }
                                        // A line starting with "\"テキスト", "\"読み併記" or "[血統表]" ends
                                        // the block. That line stays in st_next and becomes the
                                        // next st_tmp, so it is not lost. Other section headers
                                        // and ordinary keys do not end the block and are gathered
                                        // into the text.
                                        if (st_next.Length >= 5 && (st_next.Substring(0, 5) == "\"テキスト" || st_next.Substring(0, 5) == "\"読み併記" || st_next.Substring(0, 5) == "[血統表]"))
                                            break;
                                        // Gathered lines are joined with CR LF. For example,
                                        // "\"テキスト1=a" followed by "b\"" becomes
                                        // "\"テキスト1=a\r\nb\"", and after quote removal the value is
                                        // "a\r\nb".
                                        st_tmp +=  "\r\n" + st_next;
                                    }
                                }
                            }

                            /* 先頭の「"」と最後の「"」を削除する。*/
                            if (st_tmp.Substring(0, 1) == "\"")
                            {
                                // The leading and trailing quotes are removed independently, so a
                                // line with only one of them still loses that one. Quotes inside
                                // the line are kept.
                                st_tmp = st_tmp.Substring(1);
                            }
                            if (st_tmp.Substring(st_tmp.Length - 1, 1) == "\"")
                            {
                                st_tmp = st_tmp.Substring(0, st_tmp.Length - 1);
                            }

                            // The split happens at the first '=' only, so a value may itself
                            // contain '='. For example, "テキスト2=x=y" yields the key テキスト2 and the
                            // value x=y.
                            i32_tmp1 = st_tmp.IndexOf("=");
                            if (i32_tmp1 == -1)
                            {
                                // A line with no '=' is skipped. When b_OK is already set there is
                                // nothing more to read, and the continue then ends the loop
                                // through the while condition.
                                if (b_OK != true)
                                {
                                    // This mirrors the fetch at the bottom of the loop: a parked
                                    // lookahead line is used before the reader is asked for a new
                                    // one. Both paths load st_tmp before the continue, so no line
                                    // is skipped twice.
                                    if (st_next != null) { st_tmp = st_next; st_next = null; }
                                    else { st_tmp = objSr.ReadLine(); if (st_tmp == null) b_OK = true; }
                                }
                                continue;
                            }
                            // The key is kept exactly as written, with no trimming. "主人公 =x"
                            // therefore produces the key "主人公 ", which matches no case and ends up
                            // as an unknown-key error.
                            l_L.st_KEY = st_tmp.Substring(0, i32_tmp1);
                            l_L.st_VALUE = st_tmp.Substring(i32_tmp1 + 1);

                            // Keys are matched exactly and case-sensitively. Every branch either
                            // stores a value and breaks, or sets st_ERR and returns, so the first
                            // invalid line stops all further parsing.
                            switch (l_L.st_KEY)
                            {
                                case "主人公":
                                    // set_NAME fills l_L.personal.p from the value. A non-null
                                    // result is taken as error text and is placed inside the
                                    // message.
                                    st_tmp1 = set_NAME(l_L.st_VALUE, ref l_L.personal.p);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「主人公」がエラー(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "優先表示":
                                    // Keys of this form accept exactly two words. Anything else,
                                    // including an empty value, is an error rather than a fallback
                                    // to a default.
                                    if (l_L.st_VALUE == "父系") l_L.b_prioritize_man = true;
                                    else if (l_L.st_VALUE == "母系") l_L.b_prioritize_man = false;
                                    else { l_L.st_ERR = "iniファイルの「優先表示」の設定がエラーです。"; return; }
                                    break;
                                case "生存者二重枠":
                                    if (l_L.st_VALUE == "二重枠") l_L.b_alive_double = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_alive_double = false;
                                    else { l_L.st_ERR = "iniファイルの「生存者二重枠」の設定がエラーです。"; return; }
                                    break;
                                case "生存者背景塗潰し":
                                    if (l_L.st_VALUE == "塗潰し") l_L.b_alive_back = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_alive_back = false;
                                    else { l_L.st_ERR = "iniファイルの「生存者背景塗潰し」の設定がエラーです。"; return; }
                                    break;
                                case "生存者背景色":
                                    // GET_ARGB writes a colour into the referenced field and
                                    // returns null on success. Otherwise its returned text is
                                    // embedded in st_ERR. The same pattern is used by every colour
                                    // key below.
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_alive_back);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「生存者背景色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "死亡者二重枠":
                                    if (l_L.st_VALUE == "二重枠") l_L.b_dead_double = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_dead_double = false;
                                    else { l_L.st_ERR = "iniファイルの「死亡者二重枠」の設定がエラーです。"; return; }
                                    break;
                                case "死亡者背景塗潰し":
                                    if (l_L.st_VALUE == "塗潰し") l_L.b_dead_back = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_dead_back = false;
                                    else { l_L.st_ERR = "iniファイルの「死亡者背景塗潰し」の設定がエラーです。"; return; }
                                    break;
                                case "死亡者背景色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_dead_back);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「死亡者背景色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "回転文字":
                                    // The value is stored as-is with no check, so an empty value
                                    // gives an empty string.
                                    l_L.st_rotation_char = l_L.st_VALUE;
                                    break;
                                case "補正係数":
                                    try { l_L.d_補正係数 = Convert.ToDouble(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「補正係数」が数値変換エラーです。"; return; }
                                    if (l_L.d_補正係数 < 0.5 || l_L.d_補正係数 > 2.0) { l_L.st_ERR = "iniファイルの「補正係数」が 0.5～2 以外(" + l_L.st_VALUE + ")です。"; return; }
                                    break;
                                case "再描画時再読込":
                                    if (l_L.st_VALUE == "再読込") l_L.b_reread = true;
                                    else if (l_L.st_VALUE == "無視") l_L.b_reread = false;
                                    else { l_L.st_ERR = "iniファイルの「再描画時再読込」の設定がエラーです。"; return; }
                                    break;
                                case "氏名高さ(半分)":
                                    // The half-size integer keys use the same pattern:
                                    // Convert.ToInt32 (a non-numeric or out-of-range value throws
                                    // and is reported as a conversion error), then a lower bound.
                                    // Here the bound is 20, and there is no upper bound.
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「氏名高さ(半分)」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 20) { l_L.st_ERR = "iniファイルの「氏名高さ(半分)」が20未満です。"; return; }
                                    l_L.i_Unit_Text_HightH = (int)i32_tmp1;
                                    break;
                                case "氏名幅(半分)":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「氏名幅(半分)」が数値変換エラーです。"; return; }
                                    // The lower bounds differ by key: 氏名幅 needs at least 3, 婚姻幅
                                    // and 氏名間隔 at least 2, and 親子結合高さ at least 5.
                                    if (i32_tmp1 < 3) { l_L.st_ERR = "iniファイルの「氏名幅(半分)」が3未満です。"; return; }
                                    l_L.i_Unit_Text_WidthH = (int)i32_tmp1;
                                    break;
                                case "婚姻幅(半分)":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「婚姻幅(半分)」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 2) { l_L.st_ERR = "iniファイルの「婚姻幅(半分)」が2未満です。"; return; }
                                    l_L.i_Unit_T_WidthH = (int)i32_tmp1;
                                    break;
                                case "氏名間隔":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「氏名間隔」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 2) { l_L.st_ERR = "iniファイルの「氏名間隔」が2未満です。"; return; }
                                    l_L.i_Unit_Text_Side_Space = (int)i32_tmp1;
                                    break;
                                case "親子結合高さ":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「親子結合高さ」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 5) { l_L.st_ERR = "iniファイルの「親子結合高さ」が5未満です。"; return; }
                                    l_L.i_Unit_Line_HightH = (int)i32_tmp1;
                                    break;
                                case "結合線色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_connect);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「結合線色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "結合線幅":
                                    // Line widths are decimals in the closed range 0.1 to 100. For
                                    // example, "0.1" passes, while "0.05" and "100.5" fail.
                                    try { dec_tmp1 = Convert.ToDecimal(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「結合線幅」が数値変換エラーです。"; return; }
                                    if (dec_tmp1 < 0.1m || dec_tmp1 > 100) { l_L.st_ERR = "iniファイルの「結合線幅」が 0.1～100 以外です。"; return; }
                                    l_L.d_connect_Width = dec_tmp1;
                                    break;
                                case "主人公枠表示":
                                    // The frame keys accept only 表示 or 無し, which map to true and
                                    // false.
                                    if (l_L.st_VALUE == "表示") l_L.b_frame = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_frame = false;
                                    else { l_L.st_ERR = "iniファイルの「主人公枠表示」の設定がエラーです。"; return; }
                                    break;
                                case "男性枠表示":
                                    if (l_L.st_VALUE == "表示") l_L.b_man_frame = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_man_frame = false;
                                    else { l_L.st_ERR = "iniファイルの「男性枠表示」の設定がエラーです。"; return; }
                                    break;
                                case "女性枠表示":
                                    if (l_L.st_VALUE == "表示") l_L.b_woman_frame = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_woman_frame = false;
                                    else { l_L.st_ERR = "iniファイルの「女性枠表示」の設定がエラーです。"; return; }
                                    break;
                                case "強調枠表示":
                                    if (l_L.st_VALUE == "表示") l_L.b_強調_frame = true;
                                    else if (l_L.st_VALUE == "無し") l_L.b_強調_frame = false;
                                    else { l_L.st_ERR = "iniファイルの「強調枠表示」の設定がエラーです。"; return; }
                                    break;
                                case "数字枠":
                                    // The numeric frame style is stored as a code: 丸 gives 1 and
                                    // 四角 gives 2.
                                    if (l_L.st_VALUE == "丸") l_L.i_ref = 1;
                                    else if (l_L.st_VALUE == "四角") l_L.i_ref = 2;
                                    else { l_L.st_ERR = "iniファイルの「数字枠」の設定がエラーです。"; return; }
                                    break;
                                case "主人公線種":
                                    // Line styles map to codes 1 through 5 in this order: 実線, 点線,
                                    // 破線, 一点鎖線, 二点鎖線. The same mapping is repeated for the 男性, 女性,
                                    // 強調 and 付随枠 line keys.
                                    switch (l_L.st_VALUE)
                                    {
                                        case "実線": l_L.i_line_kind = 1; break;
                                        case "点線": l_L.i_line_kind = 2; break;
                                        case "破線": l_L.i_line_kind = 3; break;
                                        case "一点鎖線": l_L.i_line_kind = 4; break;
                                        case "二点鎖線": l_L.i_line_kind = 5; break;
                                        default: l_L.st_ERR = "iniファイルの「主人公線種」の設定がエラーです。"; return;
                                    }
                                    break;
                                case "主人公線色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_line);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「主人公線色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "主人公線幅":
                                    try { dec_tmp1 = Convert.ToDecimal(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「主人公線幅」が数値変換エラーです。"; return; }
                                    if (dec_tmp1 < 0.1m || dec_tmp1 > 100) { l_L.st_ERR = "iniファイルの「主人公線幅」が 0.1～100 以外です。"; return; }
                                    l_L.d_line_span = dec_tmp1;
                                    break;
                                case "男性線種":
                                    switch (l_L.st_VALUE)
                                    {
                                        case "実線": l_L.i_line_kind_man = 1; break;
                                        case "点線": l_L.i_line_kind_man = 2; break;
                                        case "破線": l_L.i_line_kind_man = 3; break;
                                        case "一点鎖線": l_L.i_line_kind_man = 4; break;
                                        case "二点鎖線": l_L.i_line_kind_man = 5; break;
                                        default: l_L.st_ERR = "iniファイルの「男性線種」の設定がエラーです。"; return;
                                    }
                                    break;
                                case "男性線色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_line_man);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「男性線色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "男性線幅":
                                    try { dec_tmp1 = Convert.ToDecimal(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「男性線幅」が数値変換エラーです。"; return; }
                                    if (dec_tmp1 < 0.1m || dec_tmp1 > 100) { l_L.st_ERR = "iniファイルの「男性線幅」が 0.1～100 以外です。"; return; }
                                    l_L.d_line_span_man = dec_tmp1;
                                    break;
                                case "女性線種":
                                    switch (l_L.st_VALUE)
                                    {
                                        case "実線": l_L.i_line_kind_woman = 1; break;
                                        case "点線": l_L.i_line_kind_woman = 2; break;
                                        case "破線": l_L.i_line_kind_woman = 3; break;
                                        case "一点鎖線": l_L.i_line_kind_woman = 4; break;
                                        case "二点鎖線": l_L.i_line_kind_woman = 5; break;
                                        default: l_L.st_ERR = "iniファイルの「女性線種」の設定がエラーです。"; return;
                                    }
                                    break;
                                case "女性線色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_line_woman);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「女性線色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "女性線幅":
                                    try { dec_tmp1 = Convert.ToDecimal(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「女性線幅」が数値変換エラーです。"; return; }
                                    if (dec_tmp1 < 0.1m || dec_tmp1 > 100) { l_L.st_ERR = "iniファイルの「女性線幅」が 0.1～100 以外です。"; return; }
                                    l_L.d_line_span_woman = dec_tmp1;
                                    break;
                                case "強調線種":
                                    switch (l_L.st_VALUE)
                                    {
                                        case "実線": l_L.i_強調_kind = 1; break;
                                        case "点線": l_L.i_強調_kind = 2; break;
                                        case "破線": l_L.i_強調_kind = 3; break;
                                        case "一点鎖線": l_L.i_強調_kind = 4; break;
                                        case "二点鎖線": l_L.i_強調_kind = 5; break;
                                        default: l_L.st_ERR = "iniファイルの「強調線種」の設定がエラーです。"; return;
                                    }
                                    break;
                                case "強調線色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_強調線色);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「強調線色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "強調線幅":
                                    try { dec_tmp1 = Convert.ToDecimal(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「強調線幅」が数値変換エラーです。"; return; }
                                    if (dec_tmp1 < 0.1m || dec_tmp1 > 100) { l_L.st_ERR = "iniファイルの「強調線幅」が 0.1～100 以外です。"; return; }
                                    l_L.d_強調_span = dec_tmp1;
                                    break;
                                case "主人公フォント":
                                    // GET_Font builds the referenced font from the value and
                                    // returns null on success. Otherwise the returned text becomes
                                    // part of st_ERR. Every font key below uses this helper.
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.f_name);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「主人公フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "男性フォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.f_man_name);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「男性フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "女性フォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.f_woman_name);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「女性フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "強調フォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.f_強調);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「強調フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "丸文字フォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.f_marumoji);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「丸文字フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統主人公見出しフォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.血統_f_head_head);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統主人公見出しフォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統主人公明細フォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.血統_f_head_detail);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統主人公明細フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統血縁者見出しフォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.血統_f_detail_head);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統血縁者見出しフォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統血縁者明細フォント":
                                    st_tmp1 = GET_Font(l_L.st_VALUE, ref l_L.血統_f_detail_detail);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統血縁者明細フォント」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "主人公色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_name);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「主人公色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "男性色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_man_name);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「男性色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "女性色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_woman_name);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「女性色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "強調色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_強調);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「強調色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "強調塗潰し色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_強調_back);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「強調塗潰し色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "丸文字色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_marumoji);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「丸文字色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統主人公見出し色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.血統_c_head_head);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統主人公見出し色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統主人公明細色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.血統_c_head_detail);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統主人公明細色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統血縁者見出し色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.血統_c_detail_head);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統血縁者見出し色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "血統血縁者明細色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.血統_c_detail_detail);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「血統主人血縁者色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;

                                case "上余白":
                                    // Both margins are integers from 0 to 9990 inclusive. The
                                    // defaults reset above are 0.
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「上余白」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 0 || i32_tmp1 > 9990) { l_L.st_ERR = "iniファイルの「上余白」が0～9990以外です。"; return; }
                                    l_L.i_上余白 = (int)i32_tmp1;
                                    break;
                                case "左余白":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「左余白」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 0 || i32_tmp1 > 9990) { l_L.st_ERR = "iniファイルの「左余白」が0～9990以外です。"; return; }
                                    l_L.i_左余白 = (int)i32_tmp1;
                                    break;
                                case "印刷イメージ表示":
                                    // 印刷イメージ sets b_same_printer to true and 画面 sets it to false.
                                    // Any other word is an error.
                                    if (l_L.st_VALUE == "印刷イメージ") l_L.b_same_printer = true;
                                    else if (l_L.st_VALUE == "画面") l_L.b_same_printer = false;
                                    else { l_L.st_ERR = "iniファイルの「印刷イメージ表示」の設定がエラーです。"; return; }
                                    break;
                                case "縦均等":
                                    // Unlike most two-valued keys, anything other than 均等 quietly
                                    // sets the flag to false instead of raising an error.
                                    if (l_L.st_VALUE == "均等") l_L.b_縦均等 = true;
                                    else l_L.b_縦均等 = false;
                                    break;
                                case "横均等":
                                    if (l_L.st_VALUE == "均等") l_L.b_横均等 = true;
                                    else l_L.b_横均等 = false;
                                    break;

                                case "用紙":
                                    // 用紙 is a comma list of printer name, paper name, width,
                                    // height and orientation. For example, "P,A4,827,1169,縦" gives
                                    // printer "P", paper name "A4", width 827, height 1169 and
                                    // b_tate true. Each IndexOf result of 0 means an empty field,
                                    // and -1 means a missing later field.
                                    st_tmp1 = l_L.st_VALUE;
                                    if (string.IsNullOrEmpty(st_tmp1) == true) { l_L.st_ERR = "iniファイルの「用紙」が設定されていません。"; return; }
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「用紙」の「プリンタ名」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「用紙」の「用紙名」が設定されていません。"; return; }
                                    l_L.st_PrinterName = st_tmp1.Substring(0, i32_tmp1);
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「用紙」の「用紙名」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「用紙」の「横サイズ」が設定されていません。"; return; }
                                    // The paper fields are collected in a local PAPERSIZE first
                                    // and are copied into l_L.papersize only by set_papersize.
                                    PAPERSIZE PAPERSIZE1 = new PAPERSIZE();
                                    PAPERSIZE1.PaperName = st_tmp1.Substring(0, i32_tmp1);
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「用紙」の「横サイズ」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「用紙」の「縦サイズ」が設定されていません。"; return; }
                                    // Convert.ToInt32 accepts surrounding whitespace but throws on
                                    // decimals or letters. The catch turns that exception into the
                                    // size message.
                                    try { PAPERSIZE1.Width = Convert.ToInt32(st_tmp1.Substring(0, i32_tmp1)); }
                                    catch { l_L.st_ERR = "iniファイルの「用紙」の「縦サイズ」が数値エラー(10<)です。"; return; }
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「用紙」の「横サイズ」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「用紙」の「用紙方向」が設定されていません。"; return; }
                                    try { PAPERSIZE1.Height = Convert.ToInt32(st_tmp1.Substring(0, i32_tmp1)); }
                                    catch { l_L.st_ERR = "iniファイルの「用紙」の「横サイズ」が数値エラー(10<)です。"; return; }
                                    // A non-null result from set_papersize is already error text,
                                    // so it is stored in st_ERR directly and the method returns.
                                    l_L.st_ERR = set_papersize(PAPERSIZE1, ref l_L.papersize);
                                    if (l_L.st_ERR != null) return;
                                    // Both sizes must be greater than 10. They are checked after
                                    // set_papersize, so the values it stored remain in
                                    // l_L.papersize when this check fails.
                                    if (!(l_L.papersize.Width > 10)) { l_L.st_ERR = "iniファイルの「用紙」の「縦サイズ」が数値エラー(10<)です。"; return; }
                                    if (!(l_L.papersize.Height > 10)) { l_L.st_ERR = "iniファイルの「用紙」の「横サイズ」が数値エラー(10<)です。"; return; }
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    // The orientation is whatever follows the fourth comma, and it
                                    // must be exactly 縦 or 横. Extra commas or trailing spaces make
                                    // it fail.
                                    switch (st_tmp1)
                                    {
                                        case "縦": l_L.b_tate = true; break;
                                        case "横": l_L.b_tate = false; break;
                                        default: l_L.st_ERR = "iniファイルの「用紙」の「用紙方向」がエラーです。"; return;
                                    }
                                    break;
                                case "血統用紙":
                                    st_tmp1 = l_L.st_VALUE;
                                    if (string.IsNullOrEmpty(st_tmp1) == true) { l_L.st_ERR = "iniファイルの「血統用紙」が設定されていません。"; return; }
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「プリンタ名」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「用紙名」が設定されていません。"; return; }
                                    // 血統用紙 uses the same five-field layout as 用紙, but writes
                                    // straight into l_L.血統_st_PrinterName and l_L.血統_papersize
                                    // instead of going through set_papersize.
                                    l_L.血統_st_PrinterName = st_tmp1.Substring(0, i32_tmp1);
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「用紙名」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「横サイズ」が設定されていません。"; return; }
                                    // System.Drawing.Printing.PaperSize lets PaperName, Width and
                                    // Height be set only when Kind is Custom, and throws
                                    // otherwise. A size from the (name, width, height) constructor
                                    // is Custom, so a standard size is first replaced by one that
                                    // keeps the current dimensions.
                                    if (l_L.血統_papersize.Kind != System.Drawing.Printing.PaperKind.Custom)
                                    {
                                        l_L.血統_papersize = new System.Drawing.Printing.PaperSize("myPaper", l_L.血統_papersize.Width, l_L.血統_papersize.Height);
                                    }
                                    l_L.血統_papersize.PaperName = st_tmp1.Substring(0, i32_tmp1);
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「横サイズ」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「縦サイズ」が設定されていません。"; return; }
                                    try { l_L.血統_papersize.Width = Convert.ToInt32(st_tmp1.Substring(0, i32_tmp1)); }
                                    catch { l_L.st_ERR = "iniファイルの「血統用紙」の「縦サイズ」が数値エラー(10<)です。"; return; }
                                    // The width is stored before it is checked, so a value of 10
                                    // or less stays in l_L.血統_papersize when the method returns
                                    // with the error. The height below follows the same order.
                                    if (l_L.血統_papersize.Width <= 10) { l_L.st_ERR = "iniファイルの「血統用紙」の「縦サイズ」が数値エラー(10<)です。"; return; }
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    i32_tmp1 = st_tmp1.IndexOf(",");
                                    if (i32_tmp1 == 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「縦サイズ」が設定されていません。"; return; }
                                    if (i32_tmp1 < 0) { l_L.st_ERR = "iniファイルの「血統用紙」の「用紙方向」が設定されていません。"; return; }
                                    try { l_L.血統_papersize.Height = Convert.ToInt32(st_tmp1.Substring(0, i32_tmp1)); }
                                    catch { l_L.st_ERR = "iniファイルの「血統用紙」の「縦サイズ」が数値エラー(10<)です。"; return; }
                                    if (l_L.血統_papersize.Height <= 10) { l_L.st_ERR = "iniファイルの「血統用紙」の「縦サイズ」が数値エラー(10<)です。"; return; }
                                    st_tmp1 = st_tmp1.Substring(i32_tmp1 + 1);
                                    // The remainder after the fourth comma must be exactly 縦 or 横,
                                    // which sets l_L.血統_b_tate.
                                    switch (st_tmp1)
                                    {
                                        case "縦": l_L.血統_b_tate = true; break;
                                        case "横": l_L.血統_b_tate = false; break;
                                        default: l_L.st_ERR = "iniファイルの「血統用紙」の「用紙方向」がエラーです。"; return;
                                    }
                                    break;

                                case "読み併記":
                                    // Yes/no keys of this form treat only an uppercase "Y" as
                                    // true. "y", "N", an empty value or any other text all set
                                    // false without an error.
                                    if (l_L.st_VALUE == "Y") l_L.b_読み = true;
                                    else l_L.b_読み = false;
                                    break;
                                case "和暦表示":
                                    if (l_L.st_VALUE == "Y") l_L.b_和暦表示 = true;
                                    else l_L.b_和暦表示 = false;
                                    break;
                                case "読込上限サイズ":
                                    // Accepts 10 through 9999.
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「読込上限サイズ」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 10 || i32_tmp1 > 9999) { l_L.st_ERR = "iniファイルの「読込上限サイズ」が10～9999以外です。"; return; }
                                    // l_L.al_画像ファイル is emptied only when it already has entries
                                    // and the new limit differs from the stored one. Re-reading an
                                    // unchanged value leaves the list as it is.
                                    if (l_L.al_画像ファイル.Count > 0 && l_L.i_読込上限サイズ != (int)i32_tmp1) l_L.al_画像ファイル.Clear();
                                    l_L.i_読込上限サイズ = (int)i32_tmp1;
                                    break;
                                case "読込格納サイズ":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「読込格納サイズ」が数値変換エラーです。"; return; }
                                    // Accepts 10 through 4096, and empties al_画像ファイル under the
                                    // same rule as 読込上限サイズ.
                                    if (i32_tmp1 < 10 || i32_tmp1 > 4096) { l_L.st_ERR = "iniファイルの「読込格納サイズ」が10～4096以外です。"; return; }
                                    if (l_L.al_画像ファイル.Count > 0 && l_L.i_読込格納サイズ != (int)i32_tmp1) l_L.al_画像ファイル.Clear();
                                    l_L.i_読込格納サイズ = (int)i32_tmp1;
                                    break;
                                case "強調塗潰し":
                                    if (l_L.st_VALUE == "Y") l_L.b_強調塗潰し = true;
                                    else l_L.b_強調塗潰し = false;
                                    break;
                                case "強調表示":
                                    if (l_L.st_VALUE == "Y") l_L.b_強調表示 = true;
                                    else l_L.b_強調表示 = false;
                                    break;
                                case "縦表示":
                                    if (l_L.st_VALUE == "Y") l_L.b_縦表示 = true;
                                    else l_L.b_縦表示 = false;
                                    break;
                                case "氏名左寄せ":
                                    if (l_L.st_VALUE == "Y") l_L.b_氏名左寄せ = true;
                                    else l_L.b_氏名左寄せ = false;
                                    break;
                                case "基準日":
                                    // The raw value is stored before it is checked, so l_L.st_基準日
                                    // holds it even when the date check fails. An empty value or
                                    // the literal "$処理日" is accepted without any date check.
                                    l_L.st_基準日 = l_L.st_VALUE;
                                    if (l_L.st_基準日 == "" || l_L.st_基準日 == "$処理日") break;
                                    DATE_CNV.MOJI = l_L.st_基準日;
                                    // INP_DATE_CHECK validates the text in MOJI. A non-null result
                                    // is error text and is embedded in st_ERR.
                                    st_tmp1 = DATE_CNV.INP_DATE_CHECK();
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「基準日」の設定が(" + st_tmp1 + ")のエラーです。"; return; }
                                    break;
                                case "年齢死亡者を除く":
                                    if (l_L.st_VALUE == "Y") l_L.b_年齢死亡者を除く = true;
                                    else l_L.b_年齢死亡者を除く = false;
                                    break;
                                case "行間":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「行間」が数値変換エラーです。"; return; }
                                    // The line spacing may be negative, down to -20, and goes up
                                    // to 2000.
                                    if (i32_tmp1 < -20 || i32_tmp1 > 2000) { l_L.st_ERR = "iniファイルの「行間」が -20～2000 以外です。"; return; }
                                    l_L.i_行間 = (int)i32_tmp1;
                                    break;
                                case "和暦基準日":
                                    if (l_L.st_VALUE == "Y") l_L.b_和暦基準日 = true;
                                    else l_L.b_和暦基準日 = false;
                                    break;
                                case "全角基準日":
                                    if (l_L.st_VALUE == "Y") l_L.b_全角基準日 = true;
                                    else l_L.b_全角基準日 = false;
                                    break;
                                case "年齢小数":
                                    if (l_L.st_VALUE == "Y") l_L.b_年齢小数 = true;
                                    else l_L.b_年齢小数 = false;
                                    break;
                                case "満接頭文字":
                                    if (l_L.st_VALUE == "Y") l_L.b_満接頭文字 = true;
                                    else l_L.b_満接頭文字 = false;
                                    break;
                                case "縁間":
                                    // 縁間 accepts 0 to 200. The two 氏名 edge keys below accept 0 to
                                    // 20 each.
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「縁間」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 0 || i32_tmp1 > 200) { l_L.st_ERR = "iniファイルの「縁間」が 0～200 以外です。"; return; }
                                    l_L.i_縁間 = (int)i32_tmp1;
                                    break;
                                case "氏名上下縁間":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「氏名上下縁間」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 0 || i32_tmp1 > 20) { l_L.st_ERR = "iniファイルの「氏名上下縁間」が 0～20 以外です。"; return; }
                                    l_L.i_氏名上下縁間 = (int)i32_tmp1;
                                    break;
                                case "氏名左右縁間":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「氏名左右縁間」が数値変換エラーです。"; return; }
                                    if (i32_tmp1 < 0 || i32_tmp1 > 20) { l_L.st_ERR = "iniファイルの「氏名左右縁間」が 0～20 以外です。"; return; }
                                    l_L.i_氏名左右縁間 = (int)i32_tmp1;
                                    break;

                                // The old 付属 key names are rejected with the same renaming message
                                // as the old section header, whatever their value.
                                case "付属枠表示":
                                case "付属枠色":
                                case "付属枠線種":
                                case "付属枠線幅":
                                case "全付属情報出力":
                                    l_L.st_ERR = "iniファイルの「付属」を全て「付随」にして下さい。";
                                    return;
                                case "付随枠表示":
                                    // "Y" turns the 付随 frame on; any other value turns it off.
                                    if (l_L.st_VALUE == "Y") l_L.b_info_frame = true;
                                    else l_L.b_info_frame = false;
                                    break;
                                case "付随枠色":
                                    st_tmp1 = GET_ARGB(l_L.st_VALUE, ref l_L.c_info);
                                    if (st_tmp1 != null) { l_L.st_ERR = "iniファイルの「付随枠色」の設定が(" + st_tmp1 + ")です。"; return; }
                                    break;
                                case "付随枠線種":
                                    switch (l_L.st_VALUE)
                                    {
                                        case "実線": l_L.i_line_kind_info = 1; break;
                                        case "点線": l_L.i_line_kind_info = 2; break;
                                        case "破線": l_L.i_line_kind_info = 3; break;
                                        case "一点鎖線": l_L.i_line_kind_info = 4; break;
                                        case "二点鎖線": l_L.i_line_kind_info = 5; break;
                                        default: l_L.st_ERR = "iniファイルの「付随枠線種」の設定がエラーです。"; return;
                                    }
                                    break;
                                case "付随枠線幅":
                                    // The 付随 frame width follows the same 0.1 to 100 decimal range
                                    // as the other line widths.
                                    try { dec_tmp1 = Convert.ToDecimal(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「付随枠線幅」が数値変換エラーです。"; return; }
                                    if (dec_tmp1 < 0.1m || dec_tmp1 > 100) { l_L.st_ERR = "iniファイルの「付随枠線幅」が 0.1～100 以外です。"; return; }
                                    l_L.d_info_Width = dec_tmp1;
                                    break;
                                case "全付随情報出力":
                                    if (l_L.st_VALUE == "Y") l_L.b_全付随情報出力 = true;
                                    else l_L.b_全付随情報出力 = false;
                                    break;
                                case "参照出力":
                                    if (l_L.st_VALUE == "Y") l_L.b_参照出力 = true;
                                    else l_L.b_参照出力 = false;
                                    break;
                                case "URL":
                                    if (l_L.st_VALUE == "Y") l_L.b_URL = true;
                                    else l_L.b_URL = false;
                                    break;
                                case "参照名":
                                    if (l_L.st_VALUE == "Y") l_L.b_参照名 = true;
                                    else l_L.b_参照名 = false;
                                    break;
                                case "PATH":
                                    // An empty PATH value is ignored. That guarantees Add_PATH
                                    // never receives an empty string, which its last-character
                                    // test needs.
                                    st_tmp1 = l_L.st_VALUE;
                                    if (st_tmp1 == "") break;
                                    i32_tmp1 = st_tmp1.IndexOf(":");
                                    // The path counts as relative when it contains no ':' and is
                                    // not a rooted path on a Unix platform. A relative path is
                                    // resolved against the program's startup folder. Anything else
                                    // is treated as absolute and used unchanged.
                                    if (i32_tmp1 == -1 && !(Environment.OSVersion.Platform == PlatformID.Unix && System.IO.Path.IsPathRooted(st_tmp1)))
                                    {
                                        // The path is built as StartupPath + "\\" + value. For
                                        // example, the value 画像 becomes StartupPath\画像, and that
                                        // absolute form is what gets tested for existence.
                                        st_tmp2 = System.Windows.Forms.Application.StartupPath + "\\" + st_tmp1;
                                        if (!System.IO.Directory.Exists(st_tmp2))
                                        {
                                            // When the folder is missing, the user decides: No
                                            // stops loading with the cancellation message, and Yes
                                            // goes on to the next line without registering this
                                            // relative path.
                                            var dialogresult = System.Windows.Forms.MessageBox.Show("パス(" + st_tmp2 + ")が存在しません。処理を続けますか？", "警告", System.Windows.Forms.MessageBoxButtons.YesNo,
                                            System.Windows.Forms.MessageBoxIcon.Warning);
                                            if (dialogresult == System.Windows.Forms.DialogResult.No)
                                            {
                                                l_L.st_ERR = "処理が中止されました。"; return;
                                            }
                                        }
                                        else
                                        {
                                            // Only an existing relative folder is registered, as
                                            // the pair (value as written, absolute form).
                                            Add_PATH(st_tmp1, st_tmp2);
                                        }
                                    }
                                    else
                                    {
                                        if (!System.IO.Directory.Exists(st_tmp1))
                                        {
                                            // The same Yes/No prompt appears for a missing
                                            // absolute folder. No stops loading.
                                            var dialogresult = System.Windows.Forms.MessageBox.Show("パス(" + st_tmp1 + ")が存在しません。処理を続けますか？", "警告", System.Windows.Forms.MessageBoxButtons.YesNo,
                                            System.Windows.Forms.MessageBoxIcon.Warning);
                                            if (dialogresult == System.Windows.Forms.DialogResult.No) { l_L.st_ERR = "処理が中止されました。"; return; }
                                        }
                                        // An absolute path is registered even when the user chose
                                        // to continue past a missing folder. The written and
                                        // absolute forms are the same string here.
                                        Add_PATH(st_tmp1, st_tmp1);
                                    }
                                    break;

                                /* 行事照会 */
                                case "行事":
                                    // 行事 packs many named fields into one value. The CHECK_STRING
                                    // and CHECK_INT32 helpers read them in a fixed order, each
                                    // call naming the field it expects and the field that should
                                    // follow, and st_tmp1 carries the unread remainder from one
                                    // call to the next.
                                    st_tmp1 = l_L.st_VALUE;
                                    // A false result from a helper ends the method at once. This
                                    // method sets no st_ERR of its own on that path.
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "以降全て", "名前順") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_以降全て = true; else l_L.b_以降全て = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "名前順", "誕生日") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_名前順 = true; else l_L.b_名前順 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "誕生日", "誕生日死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_誕生日 = true; else l_L.b_誕生日 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "誕生日死亡者を除く", "誕生日上限年齢") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_誕生日死亡者を除く = true; else l_L.b_誕生日死亡者を除く = false;
                                    // CHECK_INT32 writes directly into the referenced L field. The
                                    // range check that follows therefore runs on the stored value,
                                    // which stays in L when the check fails.
                                    if (CHECK_INT32(ref st_tmp1, ref l_L.i_誕生日上限年齢, "誕生日上限年齢", "七五三等") == false) return;
                                    if (l_L.i_誕生日上限年齢 < 0 || l_L.i_誕生日上限年齢 > 10000) { l_L.st_ERR = "iniファイルの「誕生日上限年齢」が0～10000以外です。"; return; }
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "七五三等", "七五三満年齢") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_七五三 = true; else l_L.b_七五三 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "七五三満年齢", "男子三歳") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_七五三満年齢 = true; else l_L.b_七五三満年齢 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "男子三歳", "長寿祝い") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_男子三歳 = true; else l_L.b_男子三歳 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "長寿祝い", "年忌") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_長寿祝い = true; else l_L.b_長寿祝い = false;
                                    // 年忌 is requested with an empty name for the next field, so
                                    // the value may stop here. In that case st_tmp1 is empty, and
                                    // the break below leaves every later event setting at its
                                    // previous value.
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "年忌", "") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_年忌 = true; else l_L.b_年忌 = false;
                                    if (st_tmp1 == "") break;
                                    // When text remains, the second group must be complete,
                                    // starting with 照会年度 in the range 0 to 9999.
                                    if (CHECK_INT32(ref st_tmp1, ref l_L.i_照会年度, "照会年度", "お七夜") == false) return;
                                    if (l_L.i_照会年度 < 0 || l_L.i_照会年度 > 9999) { l_L.st_ERR = "iniファイルの「照会年度」が0～9999以外です。"; return; }
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "お七夜", "お七夜死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_お七夜 = true; else l_L.b_お七夜 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "お七夜死亡者を除く", "お宮参り") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_お七夜死亡者を除く = true; else l_L.b_お七夜死亡者を除く = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "お宮参り", "お宮参り死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_お宮参り = true; else l_L.b_お宮参り = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "お宮参り死亡者を除く", "お宮参り男の子日数") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_お宮参り死亡者を除く = true; else l_L.b_お宮参り死亡者を除く = false;
                                    // Both お宮参り day counts must lie in 30 to 99.
                                    if (CHECK_INT32(ref st_tmp1, ref l_L.i_お宮参り男の子日数, "お宮参り男の子日数", "お宮参り女の子日数") == false) return;
                                    if (l_L.i_お宮参り男の子日数 < 30 || l_L.i_お宮参り男の子日数 > 99) { l_L.st_ERR = "iniファイルの「お宮参り男の子日数」が30～99以外です。"; return; }
                                    if (CHECK_INT32(ref st_tmp1, ref l_L.i_お宮参り女の子日数, "お宮参り女の子日数", "御百日祝い") == false) return;
                                    if (l_L.i_お宮参り女の子日数 < 30 || l_L.i_お宮参り女の子日数 > 99) { l_L.st_ERR = "iniファイルの「お宮参り女の子日数」が30～99以外です。"; return; }
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "御百日祝い", "御百日祝い死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_御百日祝い = true; else l_L.b_御百日祝い = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "御百日祝い死亡者を除く", "御百日祝い日数") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_御百日祝い死亡者を除く = true; else l_L.b_御百日祝い死亡者を除く = false;
                                    // The day count of 御百日祝い is kept as text and must be exactly
                                    // one of the three words listed in the check below.
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "御百日祝い日数", "初正月") == false) return;
                                    l_L.st_御百日祝い日数 = st_tmp2;
                                    if (l_L.st_御百日祝い日数 != "百日目" && l_L.st_御百日祝い日数 != "百十日目" && l_L.st_御百日祝い日数 != "百二十日目") { l_L.st_ERR = "iniファイルの「御百日祝い日数」が'百日目','百十日目','百二十日目' 以外です。"; return; }
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "初正月", "初正月死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_初正月 = true; else l_L.b_初正月 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "初正月死亡者を除く", "初節句") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_初正月死亡者を除く = true; else l_L.b_初正月死亡者を除く = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "初節句", "初節句死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_初節句 = true; else l_L.b_初節句 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "初節句死亡者を除く", "七五三死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_初節句死亡者を除く = true; else l_L.b_初節句死亡者を除く = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "七五三死亡者を除く", "幼稚園入園") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_七五三死亡者を除く = true; else l_L.b_七五三死亡者を除く = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "幼稚園入園", "幼稚園死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_幼稚園入園 = true; else l_L.b_幼稚園入園 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "幼稚園死亡者を除く", "学校入学") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_幼稚園死亡者を除く = true; else l_L.b_幼稚園死亡者を除く = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "学校入学", "学校死亡者を除く") == false) return;
                                    // The 学校入学 field sets b_小学校入学, and 学校死亡者を除く sets b_小学校死亡者を除く.
                                    if (st_tmp2 == "Y") l_L.b_小学校入学 = true; else l_L.b_小学校入学 = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "学校死亡者を除く", "成人祝い") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_小学校死亡者を除く = true; else l_L.b_小学校死亡者を除く = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "成人祝い", "成人祝い死亡者を除く") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_成人祝い = true; else l_L.b_成人祝い = false;
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "成人祝い死亡者を除く", "指定成人の日") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_成人祝い死亡者を除く = true; else l_L.b_成人祝い死亡者を除く = false;
                                    // 指定成人の日 is read twice: first as a Y flag stored in b_指定日, and
                                    // then, after the month, as the day number stored in
                                    // d_成人の日.DAY.
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "指定成人の日", "指定成人の月") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_指定日 = true; else l_L.b_指定日 = false;
                                    if (CHECK_INT32(ref st_tmp1, ref l_L.d_成人の日.MONTH, "指定成人の月", "指定成人の日") == false) return;
                                    // The month must lie in 0 to 12 and the day in 0 to 31.
                                    if (l_L.d_成人の日.MONTH < 0 || l_L.d_成人の日.MONTH > 12) { l_L.st_ERR = "iniファイルの「指定成人の日の月」が1～12以外です。"; return; }
                                    if (CHECK_INT32(ref st_tmp1, ref l_L.d_成人の日.DAY, "指定成人の日", "長寿祝い死亡者を除") == false) return;
                                    if (l_L.d_成人の日.DAY < 0 || l_L.d_成人の日.DAY > 31) { l_L.st_ERR = "iniファイルの「指定成人の日の日」が1～31以外です。"; return; }
                                    // February is capped at 28 even in leap years, so 2/29 is
                                    // rejected. Months 4, 6, 9 and 11 are capped at 30, so 4/31
                                    // fails.
                                    if (l_L.d_成人の日.MONTH == 2 && l_L.d_成人の日.DAY > 28) { l_L.st_ERR = "iniファイルの「2月の指定成人の日の日」が1～28以外です。"; return; }
                                    if (l_L.d_成人の日.MONTH == 4 || l_L.d_成人の日.MONTH == 6 || l_L.d_成人の日.MONTH == 9 || l_L.d_成人の日.MONTH == 11)
                                        if (l_L.d_成人の日.DAY > 30) { l_L.st_ERR = "iniファイルの「指定成人の日の日」が1～30以外です。"; return; }

                                    // 長寿祝い死亡者を除く is the last field and is followed by an empty
                                    // name.
                                    if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "長寿祝い死亡者を除く", "") == false) return;
                                    if (st_tmp2 == "Y") l_L.b_長寿祝い死亡者を除く = true; else l_L.b_長寿祝い死亡者を除く = false;
                                    break;
                                case "保育園対象年齢":
                                    try { i32_tmp1 = Convert.ToInt32(l_L.st_VALUE); }
                                    catch { l_L.st_ERR = "iniファイルの「保育園対象年齢」が数値変換エラーです。"; return; }
                                    // Each occurrence appends one age from 0 to 5, so repeating
                                    // the key builds a list. Duplicates are kept.
                                    if (i32_tmp1 < 0 || i32_tmp1 > 5) { l_L.st_ERR = "iniファイルの「保育園対象年齢」が0～5以外です。"; return; }
                                    l_L.al_保育園対象年齢.Add((int)i32_tmp1);
                                    break;
                                case "お七夜":
                                    // These event keys repeat: each line appends its raw value to
                                    // the matching list in file order, with no check. Duplicates
                                    // are kept, and the lists were emptied at the start of the
                                    // call.
                                    l_L.al_お七夜.Add(l_L.st_VALUE);
                                    break;
                                case "お宮参り":
                                    l_L.al_お宮参り.Add(l_L.st_VALUE);
                                    break;
                                case "御百日祝い":
                                    l_L.al_御百日祝い.Add(l_L.st_VALUE);
                                    break;
                                case "初正月":
                                    l_L.al_初正月.Add(l_L.st_VALUE);
                                    break;
                                case "誕生日":
                                    l_L.al_誕生日.Add(l_L.st_VALUE);
                                    break;
                                case "初節句":
                                    l_L.al_初節句.Add(l_L.st_VALUE);
                                    break;
                                case "七五三等":
                                    l_L.al_七五三等.Add(l_L.st_VALUE);
                                    break;
                                case "幼稚園入園":
                                    l_L.al_幼稚園入園.Add(l_L.st_VALUE);
                                    break;
                                case "小学校入学":
                                    l_L.al_小学校入学.Add(l_L.st_VALUE);
                                    break;
                                case "学校":
                                    // 学校 must be one of exactly six school names, and each valid
                                    // line appends one entry. Any other name is an error.
                                    if (l_L.st_VALUE != "小学校" && l_L.st_VALUE != "中学校" && l_L.st_VALUE != "高等学校" && l_L.st_VALUE != "高等専門学校" && l_L.st_VALUE != "短期大学" && l_L.st_VALUE != "大学")
                                    { l_L.st_ERR = "iniファイルの「学校」が想定値以外です。"; return; }
                                    l_L.al_学校.Add(l_L.st_VALUE);
                                    break;
                                case "成人祝い":
                                    l_L.al_成人祝い.Add(l_L.st_VALUE);
                                    break;
                                case "長寿祝い":
                                    l_L.al_長寿祝い.Add(l_L.st_VALUE);
                                    break;
                                case "長寿項目":
                                    l_L.al_長寿項目.Add(l_L.st_VALUE);
                                    break;
                                case "年忌":
                                    l_L.al_年忌.Add(l_L.st_VALUE);
                                    break;
                                case "年忌項目":
                                    l_L.al_年忌項目.Add(l_L.st_VALUE);
                                    break;
                                default:
                                    // Keys such as 左付随情報1 or 右付随情報3 need at least one character
                                    // after the five-character prefix. The prefix decides whether
                                    // the entry goes to the left or the right list.
                                    if (l_L.st_KEY.Length >= 6 && (l_L.st_KEY.Substring(0, 5) == "左付随情報" || l_L.st_KEY.Substring(0, 5) == "右付随情報"))
                                    {
                                        st_tmp1 = l_L.st_VALUE;
                                        // A new detail object is filled field by field from the
                                        // value. It is added to a list only after every field has
                                        // passed, so a failing entry is never stored.
                                        付随情報明細 付随情報明細1 = new 付随情報明細();
                                        // The fields are read in this order: 出力, 列, 種類, 位置, 高さ, 幅,
                                        // 縦位置, 幅自動, 横書き, 漢数字, 全角変換, フォント名, フォントサイズ, フォントスタイル, then
                                        // A, R, G and B.
                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "出力", "列") == false) return;
                                        if (st_tmp2 == "Y") 付随情報明細1.OUT = true; else 付随情報明細1.OUT = false;
                                        // 列 is read with an empty field name. It may be empty;
                                        // otherwise string.Compare must place it from "B" to "Z",
                                        // so a single letter B through Z passes and A fails.
                                        if (CHECK_STRING(ref st_tmp1, ref 付随情報明細1.列, "", "種類") == false) return;
                                        if (付随情報明細1.列 != "" && (string.Compare(付随情報明細1.列, "B") < 0 || string.Compare(付随情報明細1.列, "Z") > 0))
                                        { l_L.st_ERR = "付随情報.列「" + 付随情報明細1.列 + "」がエラーです。"; return; }

                                        if (CHECK_STRING(ref st_tmp1, ref 付随情報明細1.種類, "種類", "位置") == false) return;
                                        // 種類 must be one of ten words, 文章 through 空白. Any other
                                        // word is reported with the offending value.
                                        if (付随情報明細1.種類 != "文章" && 付随情報明細1.種類 != "画像" && 付随情報明細1.種類 != "誕生日" && 付随情報明細1.種類 != "死亡日" && 付随情報明細1.種類 != "満年齢" && 付随情報明細1.種類 != "読み" && 付随情報明細1.種類 != "備考" && 付随情報明細1.種類 != "参照" && 付随情報明細1.種類 != "URL" && 付随情報明細1.種類 != "空白")
                                        { l_L.st_ERR = "付随情報.種類「" + 付随情報明細1.種類 + "」がエラーです。"; return; }

                                        // The numeric limits are: 位置 from 0 to 99, 高さ from 1 to
                                        // 100, 幅 at least 1 with no upper bound, and 縦位置 from 0 to
                                        // 3.
                                        if (CHECK_INT32(ref st_tmp1, ref 付随情報明細1.位置, "位置", "高さ") == false) return;
                                        if (付随情報明細1.位置 < 0 || 付随情報明細1.位置 > 99)
                                        { l_L.st_ERR = "付随情報.位置「" + Convert.ToString(付随情報明細1.位置) + "」が0～99以外のエラーです。"; return; }

                                        if (CHECK_INT32(ref st_tmp1, ref 付随情報明細1.高さ, "高さ", "幅") == false) return;
                                        if (付随情報明細1.高さ < 1 || 付随情報明細1.高さ > 100)
                                        { l_L.st_ERR = "付随情報.高さ「" + Convert.ToString(付随情報明細1.高さ) + "」が1～100以外のエラーです。"; return; }

                                        if (CHECK_INT32(ref st_tmp1, ref 付随情報明細1.幅, "幅", "縦位置") == false) return;
                                        if (付随情報明細1.幅 < 1)
                                        { l_L.st_ERR = "付随情報.幅「" + Convert.ToString(付随情報明細1.幅) + "」が1～以外のエラーです。"; return; }

                                        if (CHECK_INT32(ref st_tmp1, ref 付随情報明細1.i_縦位置, "縦位置", "幅自動") == false) return;
                                        if (付随情報明細1.i_縦位置 < 0 || 付随情報明細1.i_縦位置 > 3)
                                        { l_L.st_ERR = "付随情報.縦位置「" + Convert.ToString(付随情報明細1.i_縦位置) + "」が0～3以外のエラーです。"; return; }

                                        // The four flags that follow are true only for "Y", like
                                        // the other yes/no fields.
                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "幅自動", "横書き") == false) return;
                                        if (st_tmp2 == "Y") 付随情報明細1.b_幅自動 = true; else 付随情報明細1.b_幅自動 = false;

                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "横書き", "漢数字") == false) return;
                                        if (st_tmp2 == "Y") 付随情報明細1.b_横書き = true; else 付随情報明細1.b_横書き = false;

                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "漢数字", "全角変換") == false) return;
                                        if (st_tmp2 == "Y") 付随情報明細1.b_漢数字 = true; else 付随情報明細1.b_漢数字 = false;

                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "全角変換", "フォント名") == false) return;
                                        if (st_tmp2 == "Y") 付随情報明細1.b_全角変換 = true; else 付随情報明細1.b_全角変換 = false;

                                        // The font name is held in st_tmp3 until the size is
                                        // known, because a Font needs both to be created.
                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp3, "フォント名", "フォントサイズ") == false) return;

                                        if (CHECK_SINGLE(ref st_tmp1, ref f_tmp1, "フォントサイズ", "フォントスタイル") == false) return;
                                        // A font size below 3 is rejected, and there is no upper
                                        // limit.
                                        if (f_tmp1 < 3) { l_L.st_ERR = "付随情報.サイズ値3～以外のエラーです。"; return; }
                                        // GDI+ substitutes another family when the requested one
                                        // is not installed. The resulting Name then differs, and
                                        // the user is warned but loading continues with the
                                        // substitute.
                                        付随情報明細1.FONT = new System.Drawing.Font(st_tmp3, f_tmp1);
                                        if (付随情報明細1.FONT.Name != st_tmp3)
                                        {
                                            System.Windows.Forms.MessageBox.Show("フォント名("
                                                + st_tmp3 + ")は、("
                                                + 付随情報明細1.FONT.Name + ")に置き換えます。", "警告");
                                        }
                                        if (CHECK_STRING(ref st_tmp1, ref st_tmp2, "フォントスタイル", "A値") == false) return;
                                        // set_font_style applies the style text to the font just
                                        // created. Any non-zero result is reported as a style
                                        // error.
                                        i32_tmp1 = set_font_style(ref 付随情報明細1.FONT, st_tmp2);
                                        if (i32_tmp1 != 0) { l_L.st_ERR = "フォントスタイルエラーです。"; return; }

                                        // Each of A, R, G and B must lie in 0 to 255 before
                                        // Color.FromArgb is called, so FromArgb never receives an
                                        // out-of-range component.
                                        if (CHECK_INT32(ref st_tmp1, ref i_A, "A値", "R値") == false) return;
                                        if (i_A < 0 || i_A > 255) { l_L.st_ERR = "A値0～255以外です。"; return; }
                                        if (CHECK_INT32(ref st_tmp1, ref i_R, "R値", "G値") == false) return;
                                        if (i_R < 0 || i_R > 255) { l_L.st_ERR = "R値0～255以外です。"; return; }
                                        if (CHECK_INT32(ref st_tmp1, ref i_G, "G値", "B値") == false) return;
                                        if (i_G < 0 || i_G > 255) { l_L.st_ERR = "G値0～255以外です。"; return; }
                                        if (CHECK_INT32(ref st_tmp1, ref i_B, "B値", "") == false) return;
                                        if (i_B < 0 || i_B > 255) { l_L.st_ERR = "B値0～255以外です。"; return; }
                                        付随情報明細1.COLOR = System.Drawing.Color.FromArgb(i_A, i_R, i_G, i_B);

                                        // The key prefix decides the list, so entries are stored
                                        // in the order their lines appear in the file.
                                        if (l_L.st_KEY.Substring(0, 5) == "左付随情報") l_L.s_付随情報.付随位置.al_左.Add(付随情報明細1);
                                        else l_L.s_付随情報.付随位置.al_右.Add(付随情報明細1);
                                    }
                                    else
                                    {
                                        // Any remaining key must be at least five characters long
                                        // and begin with テキスト, for example テキスト1. Any other key is
                                        // reported as an unknown item, so typos stop the load.
                                        if (l_L.st_KEY.Length < 5 || l_L.st_KEY.Substring(0, 4) != "テキスト")
                                        {
                                            l_L.st_ERR = "iniファイルの項目「" + l_L.st_KEY + "」がエラーです。";
                                            return;
                                        }

                                        HEADER HEADER1 = new HEADER();
                                        // GET_HEADER parses the value into HEADER1 and returns
                                        // null on success, and only then is the header appended.
                                        // Reusing st_tmp for its result does not disturb the loop,
                                        // because the fetch below replaces st_tmp before it is
                                        // read again.
                                        st_tmp = GET_HEADER(l_L.st_VALUE, ref HEADER1);
                                        if (st_tmp == null) l_L.al_HEADER.Add(HEADER1);
                                        else { l_L.st_ERR = "iniファイルの「テキスト」の設定が(" + st_tmp + ")です。"; return; }
                                        break;
                                    }
                                    break;
                            }
                        }
                    }
                    // Moves to the next line. A parked lookahead line from a テキスト block is taken
                    // first, and the reader is used only when none is waiting. After end of file
                    // nothing is read, and the loop ends.
                    if (b_OK != true)
                    {
                        if (st_next != null)
                        {
                            st_tmp = st_next;
                            st_next = null;
                            continue;
                        }
                        st_tmp = objSr.ReadLine();
                        if (st_tmp == null) b_OK = true;
                    }
                }
            }
            catch (Exception objEx)
            {
                // Any exception, such as a missing file or a bad string position, is shown with
                // its stack trace and message. The method then returns without setting st_ERR, so
                // settings read before the failure stay in place.
                var dialogresult = System.Windows.Forms.MessageBox.Show("例外が発生しました。"
                + "例外の発生源：" + objEx.StackTrace + "\n" + "例外の内容：" + objEx.Message, "エラー",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);


                return;
            }
            finally
            {
                // The reader is closed before the stream it wraps. Both are null-checked because
                // the exception may happen before either one exists.
                if (objSr != null) objSr.Close();
                if (objFs != null) objFs.Close();
            }

            return;
        }

        ///	<summary>
        ///	参照パスを登録する。(st_tmp1:指定パス、st_tmp2:絶対パス、登録済みは無視)
        ///	</summary>
        public static void Add_PATH(string st_tmp1, string st_tmp2)
        {
            // Both arguments must be non-empty, since their last character is read. The PATH case
            // guarantees this by ignoring an empty value.
            L l_L = L.GetInstance();

            // A trailing backslash is added when missing, so "画像" and "画像\" are stored and
            // compared in the same form.
            if (st_tmp1.Substring(st_tmp1.Length - 1, 1) != "\\") st_tmp1 += "\\";
            if (st_tmp2.Substring(st_tmp2.Length - 1, 1) != "\\") st_tmp2 += "\\";
            // The pair is a duplicate only when both the written and the absolute form match,
            // compared case-insensitively with ToLower. The same written path with a different
            // absolute form is added as a new entry.
            foreach (QUEUE Q2 in l_L.al_PATH)
            {
                if (Q2.STR[0].ToLower() == st_tmp1.ToLower() && Q2.STR[1].ToLower() == st_tmp2.ToLower()) return;
            }

            // The new entry stores the written form in STR[0] and the absolute form in STR[1], in
            // the order the duplicate check above reads them.
            QUEUE Q1 = new QUEUE();
            Q1.STR[0] = st_tmp1;
            Q1.STR[1] = st_tmp2;
            l_L.al_PATH.Add(Q1);
        }
    }
}
