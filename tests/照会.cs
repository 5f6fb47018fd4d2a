/*
 * Tests for the three inquiry windows: person, events and lineage. Each window is reached the way
 * a user reaches it: a right-click on a drawn name box, a menu handler, or a name chosen in a
 * combo box. The tests read the window's list views as tab-joined rows through 共通.行 and check the
 * clipboard text the copy buttons write. The Japanese-era conversion behind the date display is
 * tested on its own against era boundaries and partial dates.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 家系;

namespace 家系.Tests
{
    /// <summary>個人照会・行事照会・血統照会。</summary>
    public class 照会
    {
        /// <summary>
        /// Draws first so the draw units exist, then right-clicks two pixels inside the whole unit
        /// rectangle rc (not only the name box). set_個人照会 is then called directly so the lists are
        /// filled before the test reads them.
        /// </summary>
        static 個人照会 個人照会を開く(myRoots f, string 名前)
        {
            共通.描画(f);
            Rectangle r = 共通.単位(名前).rc;
            共通.呼ぶ(f, "表示PB_MouseClick", f, new MouseEventArgs(MouseButtons.Right, 1, r.X + 2, r.Y + 2, 0));
            共通.呼ぶ(f.s_個人照会, "set_個人照会");
            return f.s_個人照会;
        }

        // J06: 氏名枠の右クリックで個人照会を開き、本人・伴侶・子（母毎に順序順、母はシートに出た順）・父母を並べる
        [Fact]
        public void J06_個人照会()
        {
            myRoots f = 共通.主画面();
            個人照会 s = 個人照会を開く(f, "山田太郎");
            Assert.StartsWith("男　やまだたろう　誕生日(1955/4/1)　", 共通.欄<TextBox>(s, "個人TB").Text);
            Assert.Equal("山田春子", 共通.欄<ListView>(s, "伴侶照会LV").Items[0].SubItems[1].Text);
            // The third column of each child row holds the name.
            Assert.Equal(new[] { "山田健", "山田優子", "山田翔" }, 共通.行(共通.欄<ListView>(s, "子供照会LV")).Select(r => r.Split('\t')[2]).ToArray());
            Assert.Equal(new[] { "山田一郎", "山田花子" }, 共通.行(共通.欄<ListView>(s, "父母照会LV")).Select(r => r.Split('\t')[1]).ToArray());
            s.Close();
        }

        // J06: 伴侶が二人の時、子は母（女性なら父）毎にまとまり、同じ親の子は順序順（シートの行の順によらない）
        [Fact]
        public void 個人照会の子の順()
        {
            myRoots f = 共通.主画面();
            // A sheet is built from header plus rows: four parents first, then children whose rows
            // mix the two mothers and the two fathers. Row order therefore differs from the
            // expected grouping.
            Program.L.GetInstance().st_FILE = 共通.ブック作成("父親名,母親名,順序,子名,読み,性別,誕生日,死亡日,生存フラグ", ",,,田中一郎,,男", ",,,花子,,女", ",,,良子,,女", ",,,鈴木,,男",
                "田中一郎,花子,1,次郎,,男", "田中一郎,良子,1,健一,,男", "鈴木,花子,1,五郎,,男", "田中一郎,花子,2,三郎,,男", "田中一郎,良子,2,四郎,,男", "鈴木,花子,2,六郎,,男");
            // The redraw reloads from the workbook just set in st_FILE and must finish without
            // messages.
            Assert.Empty(共通.箱(() => 共通.呼ぶ(f, "再描画L_Click", f, EventArgs.Empty)));
            // 田中一郎's children group by mother in sheet order: 花子's 次郎 (1) and 三郎 (2) come before
            // 良子's 健一 (1) and 四郎 (2). For 花子 the grouping is by father: 田中一郎 first, then 鈴木.
            foreach (var (親, 子) in new[] { ("田中一郎", new[] { "次郎", "三郎", "健一", "四郎" }), ("花子", new[] { "次郎", "三郎", "五郎", "六郎" }) })
            {
                個人照会 s = 個人照会を開く(f, 親);
                Assert.Equal(子, 共通.行(共通.欄<ListView>(s, "子供照会LV")).Select(r => r.Split('\t')[2]).ToArray());
                s.Close();
            }
        }

        // J07: 個人照会の内容をタブ区切りでクリップボードへ
        [Fact]
        public void J07_個人照会のクリップボード()
        {
            myRoots f = 共通.主画面();
            個人照会 s = 個人照会を開く(f, "山田健");
            共通.呼ぶ(s, "クリップポートB_Click", s, EventArgs.Empty);
            string t = Clipboard.GetText();
            // The copied text is tab-separated with CRLF line ends. The person block starts with
            // its header row.
            Assert.StartsWith("主人公\t誕生日\t満年齢\t死亡日\t備考\r\n山田健\t1985/2/14\t", t);
            Assert.Contains("NO\t伴侶名\t満年齢\t誕生日\t死亡日\t備考\r\n", t);
            s.Close();
        }

        // J35: 和暦表示で日付を元号で表す（換暦_Search）
        [Fact]
        public void J35_和暦表示()
        {
            myRoots f = 共通.主画面();
            個人照会 s = 個人照会を開く(f, "山田健");
            共通.欄<CheckBox>(s, "和暦表示CB").Checked = true;
            // The list is rebuilt after the checkbox changes so the text shows the era form. The
            // birthday 1985/2/14 becomes 昭和60年2月14日.
            共通.呼ぶ(s, "set_個人照会");
            Assert.True(Program.L.GetInstance().b_和暦表示);
            Assert.Contains("誕生日(昭和60年2月14日)", 共通.欄<TextBox>(s, "個人TB").Text);
            s.Close();
        }

        // 換暦_Search: 元号の境目（改元の日は新元号の元年）と、年・月だけの形式
        [Theory]
        [InlineData("1989/1/7", "昭和64年1月7日")]
        [InlineData("1989/1/8", "平成元年1月8日")]
        [InlineData("1912/7/30", "大正元年7月30日")]
        [InlineData("1950/4/1", "昭和25年4月1日")]
        [InlineData("1989/2", "平成元年2月")]
        [InlineData("1926", "大正15年")]
        [InlineData("2019/4/30", "平成31年4月30日")]
        [InlineData("2019/5/1", "令和元年5月1日")]
        [InlineData("2024/2/29", "令和6年2月29日")]
        public void 和暦の境目(string 西暦, string 和暦)
        {
            // Starts from a fresh Program.L so era settings left by earlier tests do not leak in.
            共通.新規L();
            Program.DATE_CNV d = new Program.DATE_CNV();
            d.MOJI = 西暦;
            // INP_DATE_CHECK returns null for valid input and fills DATE and 形式. 形式 records
            // whether the text gave a year only, a year and month, or a full date, so "1926"
            // becomes just 大正15年.
            Assert.Null(d.INP_DATE_CHECK());
            Assert.Equal(和暦, Program.換暦_Search(d.DATE, d.形式));
        }

        static 行事照会 行事照会を開く(myRoots f)
        {
            Program.L l = Program.L.GetInstance();
            // Only events in the year 2000 are listed, and b_以降全て is cleared so later years are
            // left out.
            l.i_照会年度 = 2000;
            l.b_以降全て = false;
            共通.呼ぶ(f, "行事照会L_Click", f, EventArgs.Empty);
            return f.s_行事照会;
        }

        // J40: 行事照会が対象者の行事を照会年度で並べる（見本 ini: 誕生日=山田健）
        [Fact]
        public void J40_行事照会()
        {
            myRoots f = 共通.主画面();
            行事照会 s = 行事照会を開く(f);
            // 山田健, born 1985/2/14, turns 15 on 2000/2/14.
            Assert.Equal(new[] { "山田健\t満15歳\t2000/2/14" }, 共通.行(共通.欄<ListView>(s, "行事LV")));
            s.Close();
        }

        // J41: 対象条件で行事（お七夜）の対象者を選ぶと、行事照会に加わる
        [Fact]
        public void J41_対象条件()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            行事照会 s = 行事照会を開く(f);
            Program.PERSONAL 健 = 共通.人(l, "山田健");
            // Setting MOJI and then calling INP_DATE_CHECK is the same order the era tests use
            // before DATE is read.
            健.birthday.MOJI = "1999/12/28";
            健.birthday.INP_DATE_CHECK();
            共通.呼ぶ(s, "対象条件B_Click", s, EventArgs.Empty);
            対象条件 t = f.s_対象条件;
            共通.欄<ComboBox>(t, "行事CB").SelectedIndex = 0;             // お七夜
            ListBox 対象者 = 共通.欄<ListBox>(t, "対象者LB");
            対象者.SetSelected(対象者.Items.IndexOf("山田健"), true);
            // Selecting the person adds him to al_お七夜, and the event list refreshes. Born
            // 1999/12/28, his seventh night counted from the birth day is 2000/1/3.
            Assert.Equal(new object[] { "山田健" }, l.al_お七夜.ToArray());
            Assert.Contains("山田健\tお七夜\t2000/1/3", 共通.行(共通.欄<ListView>(s, "行事LV")));
            s.Close();
        }

        // J41: 対象条件の長寿祝いで選べる「喜寿(77歳)」が行事照会に出る
        [Fact]
        public void 長寿祝いの喜寿()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            // Long-life celebrations must be switched on for such events to be listed.
            l.b_長寿祝い = true;
            行事照会 s = 行事照会を開く(f);
            Program.PERSONAL 一郎 = 共通.人(l, "山田一郎");
            一郎.birthday.MOJI = "1923/5/5";
            一郎.birthday.INP_DATE_CHECK();
            共通.呼ぶ(s, "対象条件B_Click", s, EventArgs.Empty);
            対象条件 t = f.s_対象条件;
            共通.欄<ComboBox>(t, "行事CB").SelectedIndex = 10;            // 長寿祝い
            ListBox 対象者 = 共通.欄<ListBox>(t, "対象者LB"), 項目 = 共通.欄<ListBox>(t, "項目LB");
            対象者.SetSelected(対象者.Items.IndexOf("山田一郎"), true);
            項目.SetSelected(項目.Items.IndexOf("喜寿(77歳)"), true);
            // Born 1923/5/5, the person reaches 77 on 2000/5/5, which falls inside the queried
            // year.
            Assert.Contains("山田一郎\t喜寿(77歳)\t2000/5/5", 共通.行(共通.欄<ListView>(s, "行事LV")));
            s.Close();
        }

        // J42: 行事照会の一覧をクリップボードへ
        [Fact]
        public void J42_行事照会のクリップボード()
        {
            myRoots f = 共通.主画面();
            行事照会 s = 行事照会を開く(f);
            共通.呼ぶ(s, "クリップポートB_Click", s, EventArgs.Empty);
            // The copy holds a header row and one CRLF-ended line per event.
            Assert.Equal("名前\t行事\t日付\r\n山田健\t満15歳\t2000/2/14\r\n", Clipboard.GetText());
            s.Close();
        }

        static 血統照会 血統照会を開く(myRoots f, string 名前)
        {
            共通.呼ぶ(f, "血統TSL_Click", f, EventArgs.Empty);
            血統照会 s = f.s_血統照会;
            ComboBox cb = 共通.欄<ComboBox>(s, "個人名CB");
            // Choosing the name fills the lineage list. No separate call is needed.
            cb.SelectedIndex = cb.Items.IndexOf(名前);
            return s;
        }

        // J43: 血統照会が血縁者の親等と濃さ（共有する先祖の割合: 兄弟は本人、叔父は親と同じ）を並べ、婚姻の相手は除く
        [Fact]
        public void J43_血統照会()
        {
            myRoots f = 共通.主画面();
            血統照会 s = 血統照会を開く(f, "山田健");
            // Skip(1).Take(3) keeps the name, the degree and the shared-ancestor ratio, and drops
            // the leading column.
            string[] 行 = 共通.行(共通.欄<ListView>(s, "親等照会LV")).Select(r => string.Join("\t", r.Split('\t').Skip(1).Take(3))).ToArray();
            // Parents and uncle share 1/2 and the grandfather 1/4, while the sibling shares the
            // same ancestors, giving 1.
            foreach (string 期待 in new[] { "山田太郎\t1\t1/2", "山田春子\t1\t1/2", "山田一郎\t2\t1/4", "山田優子\t2\t1", "山田次郎\t3\t1/2" })
                Assert.Contains(期待, 行);
            Assert.DoesNotContain(行, r => r.StartsWith("山田冬美"));
            s.Close();
        }

        // J44: 血統照会の一覧をクリップボードへ
        [Fact]
        public void J44_血統照会のクリップボード()
        {
            myRoots f = 共通.主画面();
            血統照会 s = 血統照会を開く(f, "山田健");
            共通.呼ぶ(s, "クリップポートB_Click", s, EventArgs.Empty);
            string t = Clipboard.GetText();
            Assert.StartsWith("主人公\t誕生日\t満年齢\t死亡日\t備考\r\n山田健\t1985/2/14\t", t);
            Assert.Contains("山田次郎", t);
            s.Close();
        }

        // J46: 血統表の印刷ページ（DrawPrint）が表を描き、1 ページに収まる
        [Fact]
        public void J46_血統表を印刷する()
        {
            myRoots f = 共通.主画面();
            血統照会 s = 血統照会を開く(f, "山田健");
            Bitmap b = new Bitmap(827, 1169);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                var e = new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), new System.Drawing.Printing.PageSettings());
                // The handler is called with the window's own PrintDocument as sender and must
                // draw without messages on one page.
                Assert.Empty(共通.箱(() => 共通.呼ぶ(s, "血統表Doc_PrintPage", 共通.欄<System.Drawing.Printing.PrintDocument>(s, "血統表Doc"), e)));
                Assert.False(e.HasMorePages);
            }
            int 黒 = 0;
            // Only the top 400 rows are scanned, every third column, since the table header and
            // first rows are drawn there. More than 200 dark samples means lines and text were
            // drawn.
            for (int y = 0; y < 400; y++)
                for (int x = 0; x < b.Width; x += 3)
                    if (b.GetPixel(x, y).GetBrightness() < 0.3) 黒++;
            Assert.True(黒 > 200, "表が描かれていない");
            s.Close();
        }
    }
}
