/*
 * Shared helpers that reset the singleton Program.L and load workbooks and ini files through the
 * program's own readers. They also start the main form, draw it to a bitmap, build minimal xlsx
 * files, reach private members by reflection and dismiss message boxes. Because L keeps all state
 * in one static instance, parallel test runs are disabled for the whole assembly, and each test
 * resets L first through 新規L, directly or via 見本L, 主画面 or 条件設定を開く. The readers report errors
 * through l.st_ERR, which the helpers clear before each call and then return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using Xunit;
using 家系;

// Program.L は全状態を持つ単一のインスタンスなので、テストは並行させない。
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 家系.Tests
{
    /// <summary>テスト毎に L を作り直し、見本のブックを読む。</summary>
    public static class 共通
    {
        /// <summary>
        /// Folder named sample beside the test assembly, holding sample.xlsx, sample.ini and a
        /// Files subfolder.
        /// </summary>
        public static readonly string 見本 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
        /// <summary>このテスト実行の作業フォルダ（「.」を含まない）。</summary>
        public static readonly string 作業 = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "myRootsTests" + System.Diagnostics.Process.GetCurrentProcess().Id)).FullName;

        public static Program.L 新規L()
        {
            // Overwrites the private static field link with a new L, so the following GetInstance
            // returns a fresh object. This must happen before any GetInstance call in the test.
            typeof(Program.L).GetField("link", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Program.L());
            // Sets MYROOTS_EXCEL to an assembly-qualified type name in the myRoots.stubs assembly
            // before any workbook is read.
            Environment.SetEnvironmentVariable("MYROOTS_EXCEL", "Excel.Application, myRoots.stubs");
            Program.L l = Program.L.GetInstance();
            Program.換暦_Initial();
            Program.和暦_Set();
            return l;
        }

        /// <summary>ブックを GET_EXCEL で読む（st_ERR を返す）。</summary>
        public static string 読込(string ブック)
        {
            Program.L l = Program.L.GetInstance();
            l.st_FILE = ブック;
            // Clearing st_ERR keeps a message left from an earlier call from being mistaken for
            // this one; null means the load succeeded.
            l.st_ERR = null;
            Program.GET_EXCEL();
            return l.st_ERR;
        }

        /// <summary>見本のブックと ini を読んだ L。</summary>
        public static Program.L 見本L()
        {
            Program.L l = 新規L();
            Assert.Null(読込(Path.Combine(見本, "sample.xlsx")));
            Assert.Null(ini読込(File.ReadAllText(Path.Combine(見本, "sample.ini"), Encoding.GetEncoding(932))));
            // Sets the start position to 山田太郎's index in al_PERSONAL; IndexOf gives -1 if that
            // person is missing.
            l.i_al_pos_start = l.al_PERSONAL.IndexOf(人(l, "山田太郎"));
            l.st_INIFILE_NAME = "sample";
            return l;
        }

        /// <summary>ini の文字列を CP932 で書いて Get_ini_File で読む（st_ERR を返す）。</summary>
        public static string ini読込(string 内容)
        {
            Program.L l = Program.L.GetInstance();
            l.st_INIFILE_PATH = Path.Combine(作業, "test.ini");
            File.WriteAllText(l.st_INIFILE_PATH, 内容, Encoding.GetEncoding(932));
            l.st_ERR = null;
            // Get_ini_File must not show any message box. Its errors are expected only in st_ERR.
            Assert.Empty(箱(Program.Get_ini_File));
            return l.st_ERR;
        }

        /// <summary>見本を読んで起動した主画面（Load 済み、表示はしない）。</summary>
        public static myRoots 主画面()
        {
            見本L();
            myRoots f = new myRoots();
            // Load runs inside 箱, so any message box it raises is closed and makes the assertion
            // fail instead of blocking the run.
            Assert.Empty(箱(() => 呼ぶ(f, "家系図_Load", f, EventArgs.Empty)));
            return f;
        }

        /// <summary>主画面から条件設定を開く（その変更で再描画する状態）。</summary>
        public static 条件設定 条件設定を開く(out myRoots f)
        {
            f = 主画面();
            // A lambda cannot capture an out parameter, so the form is copied to a local first.
            myRoots m = f;
            Assert.Empty(箱(() => 呼ぶ(m, "条件設定SL_Click", m, EventArgs.Empty)));
            return f.s_表示条件;
        }

        /// <summary>主画面の Draw(Graphics) で Bitmap に描く。</summary>
        public static Bitmap 描画(myRoots f)
        {
            Bitmap b = new Bitmap(1500, 1000);
            // Any message box raised while drawing fails the test with that box's text.
            using (Graphics g = Graphics.FromImage(b)) 箱(() => f.Draw(g)).ForEach(m => Assert.Fail(m));
            return b;
        }

        /// <summary>ListView の行を「列\t列…」の文字列で。</summary>
        public static string[] 行(ListView lv)
        {
            return lv.Items.Cast<ListViewItem>().Select(i => string.Join("\t", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        /// <summary>描かれた人の単位（l.al_data）。</summary>
        public static Program.DRAW_UNIT 単位(string 名前)
        {
            foreach (Program.DRAW_UNIT u in Program.L.GetInstance().al_data)
                if ((u.kind == 1 || u.kind == 3) && u.k.human.p.org_name == 名前) return u;
            return null;
        }

        public static Program.PERSONAL 人(Program.L l, string 名前)
        {
            foreach (Program.PERSONAL p in l.al_PERSONAL) if (p.p.org_name == 名前) return p;
            return null;
        }

        /// <summary>家系シート 1 枚の小さな xlsx（行は「,」区切り、先頭は見出し）を作る。</summary>
        public static string ブック作成(params string[] 行一覧)
        {
            string ファイル = Path.Combine(作業, "test.xlsx");
            // ZipFile.Open in Create mode fails if the file already exists, so the previous test's
            // book is deleted first.
            File.Delete(ファイル);
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < 行一覧.Length; r++)
            {
                sb.Append("<row r=\"" + (r + 1) + "\">");
                string[] セル = 行一覧[r].Split(',');
                for (int c = 0; c < セル.Length; c++)
                    if (セル[c] != "") sb.Append("<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + セル[c] + "</t></is></c>");
                sb.Append("</row>");
            }
            using (ZipArchive zip = ZipFile.Open(ファイル, ZipArchiveMode.Create))
            {
                // The smallest package the reader is given: content types, a workbook with one
                // sheet named 家系, and the relationship to sheet1.xml.
                書く(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"xml\" ContentType=\"application/xml\"/></Types>");
                書く(zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"家系\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                書く(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                書く(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + sb + "</sheetData></worksheet>");
            }
            return ファイル;
        }

        private static void 書く(ZipArchive zip, string 名前, string xml)
        {
            // Disposing the writer flushes and closes the entry stream before the next entry is
            // created.
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(名前).Open())) w.Write(xml);
        }

        const BindingFlags 全 = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>フォームの private なメソッド（イベント処理）を呼ぶ。</summary>
        public static object 呼ぶ(object o, string 名前, params object[] 引数)
        {
            try { return o.GetType().GetMethod(名前, 全).Invoke(o, 引数); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>フォームの private なフィールド（コントロール）。</summary>
        public static T 欄<T>(object o, string 名前)
        {
            return (T)o.GetType().GetField(名前, 全).GetValue(o);
        }

        /// <summary>処理中に出た MessageBox を閉じ（答え があればそれを返して）、その「題:本文」の一覧を返す
        /// （xvfb の下で止まらないように）。他のモーダル画面には 画面 を一度呼ぶ。</summary>
        public static List<string> 箱(Action 処理, DialogResult 答え = DialogResult.None, Action<Form> 画面 = null)
        {
            List<string> 一覧 = new List<string>();
            List<Form> 済 = new List<Form>();
            // A WinForms timer fires on the UI thread. A modal dialog runs its own message loop,
            // so Tick still fires while 処理 is blocked inside it.
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += (o, e) =>
                {
                    // OpenForms is copied to an array because closing forms inside the loop
                    // changes the collection.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            一覧.Add(f.Text + ":" + 欄<string>(f, "msgbox_text"));
                            // Setting DialogResult ends a modal box with that answer; without an
                            // answer the box is just closed.
                            if (答え != DialogResult.None) f.DialogResult = 答え; else f.Close();
                        }
                        else if (f.Modal && 画面 != null && !済.Contains(f))
                        {
                            // Each other modal form is passed to 画面 only once, tracked in 済, even
                            // though the timer keeps ticking while it is open.
                            済.Add(f);
                            画面(f);
                        }
                };
                t.Start();
                // The timer runs only while 処理 is running and is disposed once it returns.
                処理();
            }
            return 一覧;
        }
    }
}
