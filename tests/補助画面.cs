/*
 * Tests for the smaller windows opened from the main form: ini selection, the file reference list,
 * help, version, era conversion, path registration, the image list and the list of attached info
 * that could not be drawn. Each test drives the window through its handlers and checks Program.L
 * or the window's list view. The help test puts a small xdg-open script on PATH so the file handed
 * to it is written to a record file, then restores PATH and removes its files even if a check
 * fails.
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
    /// <summary>主画面から開く補助の画面（J02, J08, J18-J23）。</summary>
    public class 補助画面
    {
        // J02: INIファイル選択で選んだ ini がその後読む ini になる（選ばずに閉じると中止）
        [Fact]
        public void J02_INIファイル選択()
        {
            共通.主画面();
            Program.L l = Program.L.GetInstance();
            l.al_ini_Files.AddRange(new[] { "家族", "親族" });
            INIファイル選択 s = new INIファイル選択();
            s.Show();
            ListView lv = 共通.欄<ListView>(s, "ファイル選択LV");
            Assert.Equal(2, lv.Items.Count);
            // Selecting the second row sets the ini name and a path under StartupPath at once, and
            // leaves b_stop false.
            lv.Items[1].Selected = true;
            Assert.Equal("親族", l.st_INIFILE_NAME);
            Assert.Equal(Application.StartupPath + "\\親族.ini", l.st_INIFILE_PATH);
            Assert.False(l.b_stop);
            // A second window closed with nothing selected sets b_stop.
            s = new INIファイル選択();
            s.Show();
            s.Close();
            Assert.True(l.b_stop);
        }

        // J08: 参照のフォルダ（付随情報の解決と同じ「\」区切り）を開くと、その下のファイルを一覧にし、画像は画像と分ける
        [Fact]
        public void J08_参照を開く()
        {
            myRoots f = 共通.主画面();
            string 資料 = Path.Combine(共通.作業, "資料", "一郎");     // 「.」の無いパスがフォルダ
            Directory.CreateDirectory(資料);
            File.Copy(Path.Combine(共通.見本, "資料", "一郎", "経歴.txt"), Path.Combine(資料, "経歴.txt"), true);
            File.Copy(Path.Combine(共通.見本, "Files", "ichiro.png"), Path.Combine(資料, "写真.png"), true);
            // Clearing the static reference first ensures the window read below is the one 参照表示
            // creates.
            参照ファイル.s_Form_参照ファイル = null;
            f.参照表示(共通.作業 + "\\資料\\一郎", Rectangle.Empty);
            参照ファイル r = 参照ファイル.s_Form_参照ファイル;
            string[] 行 = 共通.行(共通.欄<ListView>(r, "参照ファイルLV"));
            // Each row starts with the file name and its kind: the text file is opened with the
            // start action, the png is shown as an image.
            Assert.Contains(行, i => i.StartsWith("経歴.txt\t起動\t"));
            Assert.Contains(行, i => i.StartsWith("写真.png\t画像\t"));
            r.Close();
        }
    

        // J18: ヘルプの .chm は（Unix では xdg-open に）渡し、ヘルプビューアのエラーを出さない: 血統照会の 1 つ、主画面で選んだもの
        [Fact]
        public void J18_ヘルプ()
        {
            myRoots f = 共通.主画面();
            string 記録 = Path.Combine(共通.作業, "開いた"), chm = Path.Combine(Application.StartupPath, "myRoots.chm");
            Func<string> 開いた = () =>
            {
                // Waits up to 50 × 100 ms (5 s) for the script to write, then 100 ms more so the
                // write can finish. The record file is deleted after reading so the next wait
                // starts clean.
                for (int i = 0; i < 50 && !File.Exists(記録); i++) System.Threading.Thread.Sleep(100);
                System.Threading.Thread.Sleep(100);
                string 中身 = File.ReadAllText(記録).Trim();
                File.Delete(記録);
                return 中身;
            };
            // The script writes its first argument into the record file, so the test can see which
            // file help passed on.
            File.WriteAllText(Path.Combine(共通.作業, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + 記録 + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(共通.作業, "xdg-open")).WaitForExit();
            string PATH = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", 共通.作業 + ":" + PATH);
            try
            {
                // An empty chm is enough, since only its path reaches xdg-open.
                File.WriteAllText(chm, "");
                血統照会 s = new 血統照会();
                s.Show();
                Assert.Empty(共通.箱(() => 共通.呼ぶ(s, "ヘルプTSMI_Click", s, EventArgs.Empty)));
                s.Close();
                Assert.Equal(chm, 開いた());
                // With a pdf next to the chm, the main form offers a file dialog. The callback
                // types the chm path into the dialog's private name field and presses its open
                // button.
                File.WriteAllText(Path.ChangeExtension(chm, "pdf"), "");        // 2 つ: 選ぶ画面で chm を選ぶ
                Assert.Empty(共通.箱(() => 共通.呼ぶ(f, "ヘルプTSMI_Click", f, EventArgs.Empty), DialogResult.None, d =>
                {
                    CommonDialog o = 共通.欄<CommonDialog>(d, "owner");
                    System.Reflection.BindingFlags 非公開 = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", 非公開).GetValue(o)).Text = chm;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", 非公開).GetValue(o)).PerformClick();
                }));
                Assert.Equal(chm, 開いた());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", PATH);
                File.Delete(chm);
                File.Delete(Path.ChangeExtension(chm, "pdf"));
            }
        }

        // J19: バージョン情報に製品名と版が出る
        [Fact]
        public void J19_バージョン情報()
        {
            myRoots f = 共通.主画面();
            共通.呼ぶ(f, "バージョン情報TSMI_Click", f, EventArgs.Empty);
            Form v = f.s_バージョン情報;
            Assert.Equal("myRoots", 共通.欄<Label>(v, "製品名L").Text);
            Assert.StartsWith("バージョン 1.0.0", 共通.欄<Label>(v, "バージョンL").Text);
            v.Close();
        }

        // J20: 和暦変換で西暦 → 和暦、和暦 → 西暦
        [Fact]
        public void J20_和暦変換()
        {
            myRoots f = 共通.主画面();
            共通.呼ぶ(f, "和暦変換TSMI_Click", f, EventArgs.Empty);
            和暦変換 w = f.s_和暦変換;
            共通.欄<TextBox>(w, "西暦TB").Text = "1989/1/8";
            共通.呼ぶ(w, "和暦変換B_Click", w, EventArgs.Empty);
            Assert.Equal("平成元年1月8日", 共通.欄<TextBox>(w, "和暦TB").Text);
            共通.欄<TextBox>(w, "和暦TB").Text = "昭和20年8月15日";
            Assert.Empty(共通.箱(() => 共通.呼ぶ(w, "西暦変換B_Click", w, EventArgs.Empty)));
            Assert.Equal("1945/8/15", 共通.欄<TextBox>(w, "西暦TB").Text);
            共通.欄<TextBox>(w, "和暦TB").Text = "令和6年2月29日";
            Assert.Empty(共通.箱(() => 共通.呼ぶ(w, "西暦変換B_Click", w, EventArgs.Empty)));
            Assert.Equal("2024/2/29", 共通.欄<TextBox>(w, "西暦TB").Text);
            w.Close();
        }

        // J21: パス登録は在るフォルダだけを PATH に加える（無いフォルダは警告して加えない）。絶対パスはそのまま
        [Fact]
        public void J21_パス登録()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            共通.呼ぶ(f, "パス登録TSMI_Click", f, EventArgs.Empty);
            パス登録 p = f.s_パス登録;
            共通.欄<TextBox>(p, "パスTB").Text = "無いフォルダ";
            // A relative path is resolved against StartupPath. A missing folder gives one warning
            // and is not added to either the list or al_PATH.
            Assert.Equal(new[] { "警告:パス(" + Application.StartupPath + "\\無いフォルダ)が存在しません。" }, 共通.箱(() => 共通.呼ぶ(p, "追加B_Click", p, EventArgs.Empty)));
            Assert.Empty(l.al_PATH);
            Assert.Empty(共通.欄<ListView>(p, "パスLV").Items);
            共通.欄<TextBox>(p, "パスTB").Text = 共通.作業;
            Assert.Empty(共通.箱(() => 共通.呼ぶ(p, "追加B_Click", p, EventArgs.Empty)));
            // An absolute folder is kept as given, with a backslash appended.
            Assert.Equal(共通.作業 + "\\", ((Program.QUEUE)l.al_PATH[0]).STR[1]);
            p.Close();
        }

        // J22: 画像ファイルの画面が Files の画像の一覧を出す
        [Fact]
        public void J22_画像ファイル()
        {
            myRoots f = 共通.主画面();
            Program.L l = Program.L.GetInstance();
            // The entry carries the file name, its full path, the loaded image and an INT[0] of 1,
            // and the list row shows name, kind and path.
            Program.QUEUE q = new Program.QUEUE();
            q.STR[0] = "ichiro.png";
            q.STR[1] = Path.Combine(共通.見本, "Files", "ichiro.png");
            q.IMAGE = new Bitmap(q.STR[1]);
            q.INT[0] = 1;
            l.al_画像ファイル.Add(q);
            共通.呼ぶ(f, "画像ファイル_Click", f, EventArgs.Empty);
            Assert.Equal(new[] { "ichiro.png\t画像\t" + q.STR[1] }, 共通.行(共通.欄<ListView>(f.s_画像ファイル, "データLV")));
            f.s_画像ファイル.Close();
        }

        // J23: 描けなかった付随情報を、ステータスバーのクリックで一覧にする
        [Fact]
        public void J23_付随除外()
        {
            myRoots f = 共通.主画面();
            共通.描画(f);
            Program.L l = Program.L.GetInstance();
            // The sample has attached info that cannot be drawn, so drawing leaves at least one
            // entry here.
            Assert.NotEmpty(l.al_付随除外);
            共通.呼ぶ(f, "statusStrip1_Click", f, EventArgs.Empty);
            string[] 行 = 共通.行(共通.欄<ListView>(f.s_付随除外, "データLV"));
            // One list row per excluded entry.
            Assert.Equal(l.al_付随除外.Count, 行.Length);
            Assert.Contains(行, r => r.StartsWith("山田一郎\t画像"));
            f.s_付随除外.Close();
        }
    }
}
