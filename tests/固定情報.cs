/*
 * Tests the 条件設定 settings form opened from the main form. It covers adding and reordering fixed
 * information, defining attachment entries, saving the ini with Save_ini_File and reading it back,
 * and switching ini files. Handlers are called through reflection, and control values are set on
 * fields fetched by name. 共通.箱 captures message boxes and, for the reorder window, drives the
 * nested modal form through its 画面 callback. Each test closes the settings form at the end.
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
    /// <summary>条件設定の画面: 固定情報・付随情報の定義と ini の保存・切替（J32-J38）。</summary>
    public class 固定情報と保存
    {
        /// <summary>
        /// Opens a new entry, fills its text and confirms it. The assertion requires that
        /// confirming raised no message box.
        /// </summary>
        static void 固定情報を追加(条件設定 s, string 文)
        {
            共通.呼ぶ(s, "追加B_Click", s, EventArgs.Empty);
            共通.欄<TextBox>(s, "テキストTB").Text = 文;
            Assert.Empty(共通.箱(() => 共通.呼ぶ(s, "確定B_Click", s, EventArgs.Empty)));
        }

        // J32: 固定情報（テキスト）を追加して確定すると al_HEADER に入る（テキスト無しはエラー表示）
        [Fact]
        public void J32_固定情報の編集()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            固定情報を追加(s, "山田家");
            Program.HEADER h = (Program.HEADER)l.al_HEADER.Cast<Program.HEADER>().Single();
            Assert.Equal("山田家", h.TEXT);
            Assert.Equal(1, h.KIND);
            共通.欄<TextBox>(s, "テキストTB").Text = "";
            Assert.Equal(new[] { "エラー:テキストが設定されていません。" }, 共通.箱(() => 共通.呼ぶ(s, "確定B_Click", s, EventArgs.Empty)));
            s.Close();
        }

        // J33: 固定情報順番変更で下へ移すと、固定情報の順が入れ替わる
        [Fact]
        public void J33_固定情報順番変更()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            固定情報を追加(s, "一");
            固定情報を追加(s, "二");
            // The callback runs once when the modal reorder window appears. It selects the first
            // row, moves it down and closes the window, which lets 順番変更B_Click return.
            共通.箱(() => 共通.呼ぶ(s, "順番変更B_Click", s, EventArgs.Empty), 画面: g =>
            {
                共通.欄<ListView>(g, "データLV").Items[0].Selected = true;
                共通.呼ぶ(g, "下B_Click", g, EventArgs.Empty);
                g.Close();
            });
            Assert.Equal(new[] { "二", "一" }, l.al_HEADER.Cast<Program.HEADER>().Select(h => h.TEXT).ToArray());
            s.Close();
        }

        // J34: 付随情報の定義を確定すると、その側の一覧に加わる（列と種類の組合せを検査）
        [Fact]
        public void J34_付随情報の定義()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            int 前 = l.s_付随情報.付随位置.al_左.Count;
            // Left side with no number, an empty column and the kind 文章 is rejected, because
            // without a column only the kinds named in the message are allowed.
            共通.欄<ComboBox>(s, "付随左右CB").SelectedIndex = 0;
            共通.欄<TextBox>(s, "付随NOTB").Text = "";
            共通.欄<ComboBox>(s, "付随列CB").SelectedItem = "";
            共通.欄<ComboBox>(s, "付随種類CB").SelectedItem = "文章";
            Assert.Equal(new[] { "エラー:種類が「誕生日」,「死亡日」,「満年齢」,「読み」,「備考」,「URL」及び「空白」以外です。" },
                共通.箱(() => 共通.呼ぶ(s, "付随確定B_Click", s, EventArgs.Empty)));
            共通.欄<ComboBox>(s, "付随種類CB").SelectedItem = "読み";
            Assert.Empty(共通.箱(() => 共通.呼ぶ(s, "付随確定B_Click", s, EventArgs.Empty)));
            // The accepted definition is added at the end of the left list, at index 前.
            Assert.Equal(前 + 1, l.s_付随情報.付随位置.al_左.Count);
            Assert.Equal("読み", ((Program.付随情報明細)l.s_付随情報.付随位置.al_左[前]).種類);
            s.Close();
        }

        // J36: 保存（Save_ini_File）した ini を読み直すと同じ設定になる
        [Fact]
        public void J36_保存して読み直す()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            // First throws if no fixed drive exists.
            l.dInfo = DriveInfo.GetDrives().First(d => d.DriveType == DriveType.Fixed);
            固定情報を追加(s, "山田家\r\n家系図");
            共通.欄<CheckBox>(s, "父系優先CB").Checked = false;
            // Setting Checked in code does not raise Click, so the handler is called by hand so
            // that the form takes up the change.
            共通.呼ぶ(s, "父系優先CB_Click", s, EventArgs.Empty);
            共通.欄<TextBox>(s, "氏名高さTB").Text = "50";
            l.al_お七夜.Add("山田健");
            l.i_縁間 = 25;
            l.i_氏名上下縁間 = 5;
            l.i_氏名左右縁間 = 2;
            Assert.Empty(共通.箱(() => 共通.呼ぶ(s, "保存B_Click", s, EventArgs.Empty)));
            // The saved ini is read back as CP932, the same encoding the readers use.
            string ini = File.ReadAllText(l.st_INIFILE_PATH, Encoding.GetEncoding(932));
            Assert.Contains("\"優先表示=母系\"\r\n", ini);
            s.Close();

            // Resetting L and reloading only the saved text ensures every checked value comes from
            // the file and not from leftover state.
            共通.新規L();
            Assert.Null(共通.ini読込(ini));
            l = Program.L.GetInstance();
            Assert.False(l.b_prioritize_man);
            Assert.Equal(50, l.i_Unit_Text_HightH);
            Assert.Equal("山田太郎", l.personal.p.org_name);
            Assert.Equal("山田家\r\n家系図", ((Program.HEADER)l.al_HEADER[0]).TEXT);
            Assert.Equal(new object[] { "山田健" }, l.al_お七夜.ToArray());
            Assert.Equal(new[] { 25, 5, 2 }, new[] { l.i_縁間, l.i_氏名上下縁間, l.i_氏名左右縁間 });
            // The sample defines 1 left and 4 right attachments, so a total of 5 shows the save
            // kept all definitions.
            Assert.Equal(5, l.s_付随情報.付随位置.al_左.Count + l.s_付随情報.付随位置.al_右.Count);
        }

        // J38: 切替で ini が無くなっていれば警告し、今の設定のまま続ける
        [Fact]
        public void J38_条件ファイル切替()
        {
            条件設定 s = 共通.条件設定を開く(out myRoots f);
            Program.L l = Program.L.GetInstance();
            // After the warning, the ini path is emptied, but the protagonist loaded from the
            // sample stays as it was.
            Assert.Equal(new[] { "警告:ini_Fileが削除されました。" }, 共通.箱(() => 共通.呼ぶ(s, "切替_Click", s, EventArgs.Empty)));
            Assert.Equal("", l.st_INIFILE_PATH);
            Assert.Equal("山田太郎", l.personal.p.org_name);
            s.Close();
        }
    }
}
