/*
 * Tests for the settings dialog (条件設定). Each test opens the dialog over a freshly built main form
 * and sets a control by its field name. It then reads the effect straight from Program.L or from a
 * redrawn bitmap. The same Program.L instance is updated as each control changes, so most tests
 * need no apply button. Invalid numeric input is checked through the message texts that 共通.箱
 * collects. Tests that expect no message assert that the collection is empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using 家系;

namespace 家系.Tests
{
    /// <summary>条件設定の画面: 表示・寸法・フォント・線・年齢・印刷の指定（J24-J31）。</summary>
    public class 条件設定画面
    {
        // J24: 条件設定を開くと、各欄に今の設定が出て、その後の変更で主画面を描き直す
        [Fact]
        public void J24_条件設定を開く()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            // s_from_myExp is false because this dialog was opened from the main form.
            Assert.False(s.s_from_myExp);
            Assert.Equal("70", 共通.欄<TextBox>(s, "氏名高さTB").Text);
            Assert.Equal("山田太郎", 共通.欄<ComboBox>(s, "個人名CB").Text);
            Assert.True(共通.欄<CheckBox>(s, "父系優先CB").Checked);
            Assert.False(共通.欄<CheckBox>(s, "印刷イメージ表示").Checked);
            // Nothing has been edited yet, so the save button starts disabled.
            Assert.False(共通.欄<Button>(s, "保存B").Enabled);
            s.Close();
        }

        // J24: 主人公に添え字があっても、個人名CB はその人を選んで開く
        [Fact]
        public void 添え字のある主人公()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            Program.PERSONAL 健 = 共通.人(l, "山田健");
            // The suffix is set both in org_name and in suffix, the same way a duplicate name
            // carries its number. COPY then makes this person the current main person.
            健.p.org_name = "山田健(2)";
            健.p.suffix = 2;
            l.personal.COPY(健);
            Assert.Empty(共通.箱(() => 共通.呼ぶ(f, "条件設定SL_Click", f, EventArgs.Empty)));
            ComboBox cb = 共通.欄<ComboBox>(f.s_表示条件, "個人名CB");
            Assert.Contains("山田健(2)", cb.Items.Cast<string>());
            // The list entry keeps the "(2)" form, but the box text shows the bare name.
            Assert.Equal("山田健", cb.Text);
            f.s_表示条件.Close();
        }

        // J25: 個人名CB に打った前方一致で絞り込み、選んだ人を主人公にする
        [Fact]
        public void J25_主人公の指定()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            ComboBox cb = 共通.欄<ComboBox>(s, "個人名CB");
            // Clearing the selection first makes the typed text act as a filter and not as the
            // chosen item.
            cb.SelectedIndex = -1;
            cb.Text = "山田";                                       // 打った前方一致で絞り込む
            共通.呼ぶ(s, "個人名CB_TextUpdate", s, EventArgs.Empty);
            // All nine sample people start with 山田, so the prefix keeps the whole list.
            Assert.Equal(9, cb.Items.Count);
            // Choosing the item is enough to change the main person, with no confirm step.
            cb.SelectedIndex = cb.Items.IndexOf("山田健");
            Program.L l = Program.L.GetInstance();
            Assert.Equal("山田健", ((Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start]).p.org_name);
            s.Close();
        }

        // J26: 生存者背景塗潰しを外すと、生存者の枠が塗られない
        [Fact]
        public void J26_表示形式()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            共通.欄<CheckBox>(s, "生存者背景塗潰しCB").Checked = false;
            // Unchecking updates b_alive_back at once. The redraw below then leaves the living
            // person's box without the green fill.
            Assert.False(Program.L.GetInstance().b_alive_back);
            Bitmap b = 共通.描画(f);
            Rectangle r = 共通.単位("山田太郎").rc_氏名;
            Assert.NotEqual(Color.Green.ToArgb(), b.GetPixel(r.X + 2, r.Y + 2).ToArgb());
            s.Close();
        }

        // J27: 氏名枠の寸法（数でない値はエラー表示、最小未満は無視）
        [Fact]
        public void J27_氏名枠寸法()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            TextBox tb = 共通.欄<TextBox>(s, "氏名高さTB");
            Assert.Empty(共通.箱(() => tb.Text = "40"));
            Assert.Equal(40, l.i_Unit_Text_HightH);
            // 19 is below the minimum of 20, so it is dropped without a message and the earlier
            // value of 40 stays.
            Assert.Empty(共通.箱(() => tb.Text = "19"));
            Assert.Equal(40, l.i_Unit_Text_HightH);
            // Text that is not a number produces exactly one error message, which names the field
            // and its lower limit.
            Assert.Equal(new[] { "エラー:氏名高さ(半分)(20以上)を入力して下さい。" }, 共通.箱(() => tb.Text = "x"));
            s.Close();
        }

        // J28: フォントの一括変更（確認で「はい」）で、そのフォントの所が皆変わる
        [Fact]
        public void J28_フォント一括変更()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            string 現 = l.f_man_name.Name;
            ComboBox 現CB = 共通.欄<ComboBox>(s, "現フォントCB"), 新CB = 共通.欄<ComboBox>(s, "新フォントCB");
            // The current-font list is set to the font used for men's names. After the single
            // confirmation is answered Yes, every font slot that used it changes, including the
            // women's name font.
            現CB.SelectedIndex = 現CB.Items.IndexOf(現);
            新CB.SelectedIndex = 新CB.Items.IndexOf("IPA明朝");
            Assert.Single(共通.箱(() => 共通.呼ぶ(s, "一括変更B_Click", s, EventArgs.Empty), DialogResult.Yes));
            Assert.Equal("IPA明朝", l.f_man_name.Name);
            Assert.Equal("IPA明朝", l.f_woman_name.Name);
            s.Close();
        }

        // J29: 線種の選択（1 実線 … 5 二点鎖線）
        [Fact]
        public void J29_線表示()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            // The list index is zero-based and the stored kind starts at 1: index 2 becomes
            // i_line_kind 3.
            共通.欄<ListBox>(s, "主人公線種LB").SelectedIndex = 2;
            Assert.Equal(3, Program.L.GetInstance().i_line_kind);
            s.Close();
        }

        // J30: 縦表示を外すと横書きの家系図（氏名枠が横長）になる
        [Fact]
        public void J30_縦横表示()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            共通.欄<CheckBox>(s, "縦表示CB").Checked = false;
            共通.描画(f);
            Rectangle r = 共通.単位("山田太郎").rc_氏名;
            // In horizontal mode the name box is wider than it is tall.
            Assert.True(r.Width > r.Height);
            // 3000 is above the allowed 2000, so the line-spacing field reports its range.
            Assert.Equal(new[] { "エラー:行間の割合(フォントサイズの%)(-20～2000)を入力して下さい。" }, 共通.箱(() => 共通.欄<TextBox>(s, "行間TB").Text = "3000"));
            s.Close();
        }

        // J30: 縦表示を切り替えても、付随情報の明細の縦位置は変わらず、見ている明細もそのまま
        [Fact]
        public void 縦表示の切替と付随の縦位置()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            // The left/right box selects which list of attached-info items the dialog edits: index
            // 1 is the right side.
            共通.欄<ComboBox>(s, "付随左右CB").SelectedIndex = 1;               // 右の 1 件目
            共通.呼ぶ(s, "付随次データB_Click", s, EventArgs.Empty);             // 2 件目
            Assert.Equal(2, s.s_付随_no);
            int 一件目 = ((Program.付随情報明細)l.s_付随情報.付随位置.al_右[0]).i_縦位置;
            // 3 minus the first item's position always differs from that position for whole
            // numbers (for example 1 becomes 2), so the second item gets a different value from
            // the first.
            共通.欄<ComboBox>(s, "付随縦位置CB").SelectedIndex = 3 - 一件目;
            // Toggling vertical mode off and on must keep the item number being viewed and must
            // not move either item's vertical position.
            共通.欄<CheckBox>(s, "縦表示CB").Checked = false;
            共通.欄<CheckBox>(s, "縦表示CB").Checked = true;
            Assert.Equal(2, s.s_付随_no);
            Assert.Equal(一件目, ((Program.付随情報明細)l.s_付随情報.付随位置.al_右[0]).i_縦位置);
            Assert.Equal(3 - 一件目, ((Program.付随情報明細)l.s_付随情報.付随位置.al_右[1]).i_縦位置);
            s.Close();
        }

        // J31: 余白は 0～9990（外れるとエラー表示）
        [Fact]
        public void J31_印刷指定()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            TextBox tb = 共通.欄<TextBox>(s, "上余白TB");
            Assert.Empty(共通.箱(() => tb.Text = "500"));
            Assert.Equal(500, Program.L.GetInstance().i_上余白);
            // 9991 is one past the upper limit of 9990.
            Assert.Equal(new[] { "エラー:上余白(0～9990)を入力して下さい。" }, 共通.箱(() => tb.Text = "9991"));
            s.Close();
        }
    }
}
