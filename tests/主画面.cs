/*
 * Tests the main form myRoots by calling its private event handlers through reflection, after
 * 共通.主画面 has loaded the sample data and run 家系図_Load without showing the form. Most tests draw
 * once with 共通.描画, which computes layout rectangles such as 表示枠, 範囲 and rc_氏名. They then build
 * mouse and key events at the centres or edges of those rectangles. Message boxes are captured by
 * 共通.箱 and compared as "title:body" strings. The tests cover rereading the workbook, URL and path
 * attachments, image display, dragging fixed information and Ctrl-click positioning.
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
    /// <summary>主画面の再描画と、固定情報・付随情報のマウス操作（J04, J09-J12）。</summary>
    public class 主画面
    {
        // J04: 再描画でブックを読み直す（編集した行が家系図に出る）
        [Fact]
        public void J04_再描画で読み直す()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            // The replacement book has three people: 山田桜 is the child of the other two, and 山田一郎
            // from the sample is absent. A correct redraw must therefore reflect this book and not
            // the sample.
            l.st_FILE = 共通.ブック作成("父親名,母親名,順序,子名,読み,性別,誕生日,死亡日,生存フラグ", ",,,山田太郎,,男", ",,,山田花子,,女", "山田太郎,山田花子,1,山田桜,,女");
            // An empty list means the redraw handler showed no message box.
            Assert.Empty(共通.箱(() => 共通.呼ぶ(f, "再描画L_Click", f, EventArgs.Empty)));
            Assert.Equal(3, l.al_PERSONAL.Count);
            // Drawing fills l.al_data, which 単位 searches. Without this step 単位 would find no
            // units.
            共通.描画(f);
            Assert.NotNull(共通.単位("山田桜"));
            Assert.Null(共通.単位("山田一郎"));
        }

        /// <summary>
        /// Adds a text fixed-info entry (KIND 1) at LEFT/TOP 1000 and draws it, so h.範囲 holds
        /// screen coordinates before the caller computes click points from it.
        /// </summary>
        static Program.HEADER 固定情報(myRoots f)
        {
            Program.HEADER h = new Program.HEADER();
            h.TEXT = "山田家";
            h.KIND = 1;
            h.OUT = true;
            h.LEFT = h.TOP = 1000;
            h.FONT = new Font("IPAゴシック", 20);
            h.COLOR = Color.Black;
            Program.L.GetInstance().al_HEADER.Add(h);
            共通.描画(f);
            return h;
        }

        // J09: 付随の URL をダブルクリック: http/https でなければエラー表示（開かない）
        [Fact]
        public void J09_URLを開く()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            ((Program.QUEUE)l.s_付随情報.al_付随情報[0]).al_左[3] = "ftp:/example";   // 山田一郎 の E列
            共通.描画(f);
            Program.付随データ url = 共通.単位("山田一郎").k.human.付随.al_右.Cast<Program.付随データ>().Single(t => t.種類 == "URL");
            // The centre of the URL's display box makes the double click land inside it. The ftp
            // scheme is neither http nor https, so an error message is expected instead of a link
            // opening.
            Point c = new Point(url.表示枠.X + url.表示枠.Width / 2, url.表示枠.Y + url.表示枠.Height / 2);
            Assert.Equal(new[] { "エラー:URL(ftp:/example)がエラーです。" },
                共通.箱(() => 共通.呼ぶ(f, "表示PB_MouseDoubleClick", f, new MouseEventArgs(MouseButtons.Left, 2, c.X, c.Y, 0))));
        }

        // J09: 左側の付随の URL もダブルクリックで開く（http/https でないのでエラー表示）
        [Fact]
        public void 左側のURLを開く()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            // The first left-side definition is turned into a URL on column E, so the same ftp
            // value now also appears on the left side of 山田一郎.
            Program.付随情報明細 左 = (Program.付随情報明細)l.s_付随情報.付随位置.al_左[0];
            左.種類 = "URL";
            左.列 = "E";
            ((Program.QUEUE)l.s_付随情報.al_付随情報[0]).al_左[3] = "ftp:/example";   // 山田一郎 の E列
            共通.描画(f);
            Program.付随データ url = 共通.単位("山田一郎").k.human.付随.al_左.Cast<Program.付随データ>().Single(t => t.種類 == "URL");
            // A left-side attachment must end at or before the left edge of the name box.
            Assert.True(url.表示枠.Right <= 共通.単位("山田一郎").rc_氏名.Left, "氏名枠の左に無い");
            Assert.Equal(new[] { "エラー:URL(ftp:/example)がエラーです。" }, 共通.箱(() => 共通.呼ぶ(f, "表示PB_MouseDoubleClick", f,
                new MouseEventArgs(MouseButtons.Left, 2, url.表示枠.X + url.表示枠.Width / 2, url.表示枠.Y + url.表示枠.Height / 2, 0))));
        }

        // J03/J08: Unix の絶対パスの参照（左はファイル、右はフォルダ）も描かれ、付随除外にならない
        [Fact]
        public void 絶対パスの参照()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            ((Program.付随情報明細)l.s_付随情報.付随位置.al_左[0]).種類 = "参照";   // B列
            Program.QUEUE 一郎 = (Program.QUEUE)l.s_付随情報.al_付随情報[0];
            string 画像 = Path.Combine(共通.見本, "Files", "ichiro.png");
            一郎.al_左[0] = 画像;
            File.WriteAllText(Path.Combine(共通.作業, "経歴.txt"), "経歴");
            一郎.al_左[2] = 共通.作業;                                                // D列
            共通.描画(f);
            Program.DRAW_UNIT u = 共通.単位("山田一郎");
            Assert.Contains(u.k.human.付随.al_左.Cast<Program.付随データ>(), t => t.種類 == "参照" && t.path == 画像);
            Assert.Contains(u.k.human.付随.al_右.Cast<Program.付随データ>(), t => t.種類 == "参照" && t.path == 共通.作業);
            // al_付随除外 holds (name, kind) pairs left out of the drawing; neither reference may
            // appear there for 山田一郎.
            Assert.DoesNotContain(l.al_付随除外.Cast<Program.QUEUE>(), q => q.STR[0] == "山田一郎" && q.STR[1] == "参照");
        }

        // J10: 固定情報の画像をダブルクリックすると、画像表示が画像を窓に合わせて出す
        [Fact]
        public void J10_画像表示()
        {
            myRoots f = 共通.主画面();
            Program.HEADER h = new Program.HEADER();
            h.KIND = 2;
            h.OUT = true;
            h.LEFT = h.TOP = 1000;
            h.パス = Path.Combine(共通.見本, "Files", "ichiro.png");
            h.image = new Bitmap(h.パス);
            h.画像幅 = h.画像高さ = 50;
            h.FONT = new Font("IPAゴシック", 9);
            Program.L.GetInstance().al_HEADER.Add(h);
            共通.描画(f);
            // Clearing the static form reference makes the next read return the window opened by
            // this double click, not one left from an earlier test.
            画像表示.s_Form_画像表示 = null;
            Point c = new Point(h.範囲.X + h.範囲.Width / 2, h.範囲.Y + h.範囲.Height / 2);
            共通.呼ぶ(f, "表示PB_MouseDoubleClick", f, new MouseEventArgs(MouseButtons.Left, 2, c.X, c.Y, 0));
            画像表示 g = 画像表示.s_Form_画像表示;
            Assert.Equal(h.image.Size, g.image.Size);
            PictureBox pb = 共通.欄<PictureBox>(g, "画像PB");
            // s_倍率 is the zoom used to fit the image inside the PictureBox. One pixel of slack
            // allows for rounding.
            Assert.True(g.image.Width * g.s_倍率 <= pb.Width + 1 && g.image.Height * g.s_倍率 <= pb.Height + 1);
            g.Close();
        }

        // J11: 固定情報を選んでドラッグすると、位置（1/10000）が動く
        [Fact]
        public void J11_固定情報のドラッグ()
        {
            myRoots f = 共通.主画面();
            Program.HEADER h = 固定情報(f);
            Point c = new Point(h.範囲.X + h.範囲.Width / 2, h.範囲.Y + h.範囲.Height / 2);
            MouseEventArgs 押 = new MouseEventArgs(MouseButtons.Left, 1, c.X, c.Y, 0);
            // The first press and release selects the entry; the second press inside it grabs it.
            // A 100-pixel move to the right followed by release should change only LEFT, leaving
            // TOP at 1000.
            共通.呼ぶ(f, "表示PB_MouseDown", f, 押);        // 選択
            共通.呼ぶ(f, "表示PB_MouseUp", f, 押);
            共通.呼ぶ(f, "表示PB_MouseDown", f, 押);        // 内側を掴む
            共通.呼ぶ(f, "表示PB_MouseMove", f, new MouseEventArgs(MouseButtons.Left, 0, c.X + 100, c.Y, 0));
            共通.呼ぶ(f, "表示PB_MouseUp", f, 押);
            Assert.True(h.LEFT > 1000);
            Assert.Equal(1000, h.TOP);
        }

        // J11: 下端を掴んで動かない向きのキー（Left）を押しても、その後のキーが飲まれない
        [Fact]
        public void ドラッグ中の他のキー()
        {
            myRoots f = 共通.主画面();
            Program.HEADER h = 固定情報(f);
            MouseEventArgs 中 = new MouseEventArgs(MouseButtons.Left, 1, h.範囲.X + h.範囲.Width / 2, h.範囲.Y + h.範囲.Height / 2, 0);
            共通.呼ぶ(f, "表示PB_MouseDown", f, 中);        // 選択
            共通.呼ぶ(f, "表示PB_MouseUp", f, 中);
            // Pressing exactly on 範囲.Bottom grabs the bottom edge, which the form records as
            // s_move 2.
            共通.呼ぶ(f, "表示PB_MouseDown", f, new MouseEventArgs(MouseButtons.Left, 1, 中.X, h.範囲.Bottom, 0));
            Assert.Equal(2, f.s_move);                      // 下端
            // Left cannot move a bottom edge. b_KEY false shows the key was not kept as pressed,
            // so later keys still get through.
            共通.呼ぶ(f, "myRoots_KeyDown", f, new KeyEventArgs(Keys.Left));
            Assert.False(f.b_KEY);
        }

        // J12: 条件設定を開いて Ctrl + クリックすると、選択中の固定情報がその位置に移る
        [Fact]
        public void J12_固定情報の位置指定()
        {
            myRoots f = 共通.主画面();
            Program.HEADER h = 固定情報(f);
            共通.箱(() => 共通.呼ぶ(f, "条件設定SL_Click", f, EventArgs.Empty));
            // s_no 1 selects the first fixed-info entry, which is the one just added. Ctrl is set
            // through s_key_Ctrl rather than through a key event.
            f.s_表示条件.s_no = 1;
            PictureBox pb = 共通.欄<PictureBox>(f, "表示PB");
            f.s_key_Ctrl = true;
            // Positions are in 1/10000 of the picture box. A click at half the width and a quarter
            // of the height gives LEFT 5000 and TOP 2500.
            共通.呼ぶ(f, "表示PB_MouseClick", f, new MouseEventArgs(MouseButtons.Left, 1, pb.Width / 2, pb.Height / 4, 0));
            Assert.Equal(5000, h.LEFT);
            Assert.Equal(2500, h.TOP);
            f.s_表示条件.Close();
        }
    }
}
