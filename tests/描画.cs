/*
 * Tests for the main tree screen. Each test builds the main form with the sample data and draws it
 * through the shared helpers, then checks the result. The checks cover the layout of the name
 * boxes, the green fill for people who are alive, switching the main person by left-click, the
 * Add_SAVE history that UNDO/REDO and Ctrl+Z/Ctrl+Y walk, and the printed page. Everything is read
 * from the single Program.L instance that the form and the test share.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using 家系;

namespace 家系.Tests
{
    /// <summary>主画面の描画・クリック・元に戻す・印刷。</summary>
    public class 描画
    {
        // J03: Draw が 9 人の氏名枠を並べ、生存者を背景色（緑）で塗る
        [Fact]
        public void J03_家系図を描く()
        {
            myRoots f = 共通.主画面();
            Bitmap b = 共通.描画(f);
            Program.L l = Program.L.GetInstance();
            // Every person loaded into al_PERSONAL must have a draw unit after drawing, so a
            // person the layout skipped fails here.
            foreach (Program.PERSONAL p in l.al_PERSONAL) Assert.NotNull(共通.単位(p.p.org_name));
            Program.DRAW_UNIT 太郎 = 共通.単位("山田太郎"), 健 = 共通.単位("山田健"), 一郎 = 共通.単位("山田一郎");
            Assert.True(太郎.rc_氏名.Bottom < 健.rc_氏名.Top);     // 子は親の下
            Assert.True(一郎.rc_氏名.Bottom < 太郎.rc_氏名.Top);
            // The pixel two in from the box corner sits inside the border, so it shows the fill
            // colour and not the frame.
            Assert.Equal(Color.Green.ToArgb(), b.GetPixel(太郎.rc_氏名.X + 2, 太郎.rc_氏名.Y + 2).ToArgb());
            Assert.NotEqual(Color.Green.ToArgb(), b.GetPixel(一郎.rc_氏名.X + 2, 一郎.rc_氏名.Y + 2).ToArgb());
            Assert.StartsWith("myRoots(sample)", f.Text);
        }

        // J05: 氏名枠の左クリックで、その人が主人公になる
        [Fact]
        public void J05_主人公切替()
        {
            myRoots f = 共通.主画面();
            共通.描画(f);
            Program.L l = Program.L.GetInstance();
            Rectangle r = 共通.単位("山田健").rc_氏名;
            // The history count is taken before the click so the test can prove that switching the
            // main person adds exactly one Add_SAVE entry.
            int 前 = l.al_SAVE.Count;
            共通.箱(() => 共通.呼ぶ(f, "表示PB_MouseClick", f, new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0)));
            Assert.Equal("山田健", ((Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start]).p.org_name);
            Assert.Equal("山田健", l.personal.p.org_name);
            Assert.Equal(前 + 1, l.al_SAVE.Count);
        }

        // J13: Add_SAVE の履歴を UNDO / REDO で行き来する
        [Fact]
        public void J13_元に戻すとやり直し()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            // Changing these two settings and then calling Add_SAVE pushes a new history entry on
            // top of the state the form loaded with (height 70, paternal priority on).
            l.i_Unit_Text_HightH = 40;
            l.b_prioritize_man = false;
            Program.Add_SAVE();
            共通.呼ぶ(f, "UNDO");
            Assert.Equal(70, l.i_Unit_Text_HightH);
            Assert.True(l.b_prioritize_man);
            // A second UNDO is already at the oldest entry, so the height stays 70 and does not
            // wrap or fail.
            共通.呼ぶ(f, "UNDO");                          // 先頭では何もしない
            Assert.Equal(70, l.i_Unit_Text_HightH);
            共通.呼ぶ(f, "REDO");
            Assert.Equal(40, l.i_Unit_Text_HightH);
            Assert.False(l.b_prioritize_man);
        }

        // J05/J13: 主人公の切替を Ctrl+Z で戻すと前の主人公に、Ctrl+Y で選んだ人に戻り、誰の名前も変わらない
        [Fact]
        public void 主人公の切替を元に戻す()
        {
            myRoots f = 共通.主画面();
            共通.描画(f);
            Program.L l = Program.L.GetInstance();
            Rectangle r = 共通.単位("山田健").rc_氏名;
            共通.箱(() => 共通.呼ぶ(f, "表示PB_MouseClick", f, new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0)));
            // A bare ControlKey press is sent first, the way a real Ctrl+Z arrives, so the handler
            // has to cope with the modifier key on its own.
            共通.呼ぶ(f, "myRoots_KeyDown", f, new KeyEventArgs(Keys.ControlKey | Keys.Control));
            共通.呼ぶ(f, "myRoots_KeyDown", f, new KeyEventArgs(Keys.Z | Keys.Control));
            Assert.Equal("山田太郎", ((Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start]).p.org_name);
            // Undo must restore the earlier main person without duplicating his entry or dropping
            // the person who was selected.
            Assert.Single(l.al_PERSONAL.Cast<Program.PERSONAL>(), p => p.p.org_name == "山田太郎");
            Assert.NotNull(共通.人(l, "山田健"));
            共通.呼ぶ(f, "myRoots_KeyDown", f, new KeyEventArgs(Keys.Y | Keys.Control));
            Assert.Equal("山田健", ((Program.PERSONAL)l.al_PERSONAL[l.i_al_pos_start]).p.org_name);
        }

        // J16/J17: DrawPrint が用紙の Graphics に家系図を描く
        [Fact]
        public void J16_印刷ページを描く()
        {
            myRoots f = 共通.主画面();
            共通.描画(f);
            // The bitmap is 827×1169, about an A4 sheet at 100 dpi. The margin bounds of 50 leave
            // a 727×1069 drawing area.
            Bitmap b = new Bitmap(827, 1169);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.Clear(Color.White);
                PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 727, 1069), new Rectangle(0, 0, 827, 1169), new PageSettings());
                Assert.Empty(共通.箱(() => f.DrawPrint(f, e)));
                Assert.False(e.HasMorePages);
            }
            int 緑 = 0;
            // Every second pixel in each direction is sampled (about 414×585 points). More than
            // 100 green samples means the living people's filled boxes reached the page.
            for (int x = 0; x < b.Width; x += 2)
                for (int y = 0; y < b.Height; y += 2)
                    if (b.GetPixel(x, y).ToArgb() == Color.Green.ToArgb()) 緑++;
            Assert.True(緑 > 100, "生存者の背景が印刷されない");
        }
    }
}
