/*
 * Starts a desktop program that finds a spreadsheet workbook next to the executable, opens it in
 * Excel through late-bound COM calls, reads its sheets, and then shows the main window. Main picks
 * the executable's drive and the workbook, asking the user to choose when several exist, and then
 * calls INITIAL. INITIAL calls GET_EXCEL, picks and loads an ini file, and sets the starting
 * record. Each method fetches the object returned by L.GetInstance() and passes results through
 * its fields, with st_ERR and b_stop used to signal failure or cancellation. After the window
 * closes, Main quits Excel and kills its process by the stored id.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// Index values for GetSystemMetrics: 0 returns the primary screen width in pixels and 1
        /// returns its height.
        /// </summary>
        public const int SM_CXSCREEN = 0;
        public const int SM_CYSCREEN = 1;
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetSystemMetrics(int nIndex);
        // ファイル・URLを関連付けで開く（Unixでは xdg-open に渡す）
        public static void ファイル起動(string path)
        {
            // The path is wrapped in quotes so that spaces do not split it into several arguments,
            // and backslashes are turned into forward slashes for Unix paths.
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", "\"" + path.Replace('\\', '/') + "\"");
            else Process.Start(path);
        }
        [DllImport("SHELL32")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
        private const uint SHGFI_ICON = 0x100; //アイコンを取得
        private const uint SHGFI_LARGEICON = 0x0; //大きいアイコンを取得
        private const uint SHGFI_SMALLICON = 0x1; //小さいアイコンを取得
        private const uint SHGFI_JUMBO = 0x2;       //特大アイコンを取得
        private const uint SHGFI_OPENICON = 0x000000004;    /*オープンアイコンを取得*/
        private const uint SHGFI_TYPENAME = 0x000000400;    /*ファイルの種類を取得*/
        public const int LINE_SENSOR_WIDTH = 3; // ロボットからのチェックで、線の検査の直線性チェックのための幅

        /// <summary>
        /// A single-threaded apartment is needed for the COM calls into Excel and for WinForms
        /// dialogs such as OpenFileDialog.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            int i;
            int j;
            string st_file = null;
            string st_initial_path;
            string st_name;
            FileInfo excel_file_Info;
            L l = L.GetInstance();

                // アプリケーションのドライブを取得
            try
            {
                換暦_Initial();
                和暦_Set();

                // Stores the primary screen size, for example 1920×1080, as a Point.
                l.p_max_size = new Point(GetSystemMetrics(SM_CXSCREEN), GetSystemMetrics(SM_CYSCREEN));

                Application.EnableVisualStyles();
                l.FOLD_ICON = 家系.Properties.Resources.folder_document2;

                var assm = System.Reflection.Assembly.GetEntryAssembly();
                string location = assm.Location;
   
                var exeinfo = new System.IO.FileInfo(location);
                // Records whether the executable file itself carries the read-only attribute.
                l.b_IsReadOnly = exeinfo.IsReadOnly;


                st_initial_path = Application.StartupPath;
                j = 0;
                // The drive whose name is the longest prefix of the startup path wins, so "/home"
                // (length 5) beats "/" (length 1) for a path like "/home/u/app"; j holds the best
                // length so far and is reused later as a workbook counter.
                foreach (DriveInfo dInfo in DriveInfo.GetDrives())
                {   // 実行ファイルのパスが始まるドライブ（Unixでは最も長いマウント先）
                    // An empty name would match every path through StartsWith, so startup stops
                    // instead.
                    st_name = dInfo.Name; if (st_name == "") { MessageBox.Show("ドライブ名が取得出来ません。");return; }
                    if (st_initial_path.StartsWith(st_name, StringComparison.OrdinalIgnoreCase) && st_name.Length > j)
                    {
                        l.dInfo = dInfo;
                        j = st_name.Length;
                    }
                }
                if (l.dInfo == null) { MessageBox.Show("アプリケーションを開始した実行可能ファイルのドライブが取得出来ません。");return; }
                j = 0;

                string[] files = System.IO.Directory.GetFiles(Application.StartupPath);

                foreach (string file in files)
                {
                    st_initial_path = System.IO.Path.GetFileName(file);

                    // The length check keeps Substring(0, 2) from throwing on a one-character
                    // name; names starting with "~$" are skipped as temporary files.
                    if (st_initial_path.Length > 1 && st_initial_path.Substring(0, 2) == "~$")
                    {
                        //一時ファイル
                    }
                    else
                    {
                        st_initial_path = System.IO.Path.GetExtension(file);
                        // The extension is compared in lower case, so ".XLSX" also counts; st_file
                        // keeps the last match and j counts all matches.
                        if (st_initial_path.ToLower() == ".xls" || st_initial_path.ToLower() == ".xlsb" || st_initial_path.ToLower() == ".xlsm" || st_initial_path.ToLower() == ".xlsx")
                        {
                            st_file = file;
                            j++;
                        }
                    }
                }

                // With exactly one workbook, st_file is used as found; with none startup ends;
                // with several the user chooses in a dialog, which may also browse outside the
                // startup folder.
                if (j == 0)
                {
                    System.Windows.Forms.MessageBox.Show("myRoots絆:EXCELファイルが存在しません。");
                    return;
                }
                else if (j > 1)
                {
                    using (OpenFileDialog ofd = new OpenFileDialog())
                    {
                        ofd.Title = "myRootsファイルを選択して下さい。";
                        ofd.InitialDirectory = Application.StartupPath;
                        ofd.Filter = "myRoots Excel Files (*.xls;*.xlsb;*.xlsm;*.xlsx)|*.xls;*.xlsb;*.xlsm;*.xlsx";
                        //Excelのみ対象
                        ofd.Multiselect = false;//複数選択禁止

                        if (ofd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            System.Windows.Forms.MessageBox.Show("myRoots絆:EXCELファイルが選択されませんでした。");
                            return;
                        }
                        st_file = ofd.FileName;
                    }
                }
                l.st_FILE = st_file;

                excel_file_Info = new FileInfo(st_file);
                // Keeps the workbook's size in bytes.
                l.l_excel_length = excel_file_Info.Length;


                INITIAL();
                // The error is shown only when b_stop is not set; when b_stop is set, the window
                // is also skipped below.
                if (!l.b_stop && l.st_ERR != null)
                {
                    MessageBox.Show(l.st_ERR);
                }
                else
                {
                    // The image file list is loaded only if it is still empty.
                    if (l.al_画像ファイル.Count == 0) GET_画像ファイル();
                    if (!l.b_stop)
                    {
                        Application.Run(new myRoots());
                    }
                }

                // Runs after the window closes or after an error message, and needs objApp to have
                // been created by GET_EXCEL.
                l.objApp.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, l.objApp, null);
                l.objApp = null;
                // プロセスIDからプロセスを取得
                Process[] ps = Process.GetProcesses();
                // The process list is checked first because GetProcessById throws when no process
                // has that id; the kill ends Excel even if Quit left it running.
                foreach (Process p in ps)
                {
                    if (p.Id == l.i_エクセルID)
                    {
                        Process p2 = System.Diagnostics.Process.GetProcessById(l.i_エクセルID);
                        p2.Kill();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("例外が発生しました。\n" + "例外の発生源：" + ex.StackTrace + "\n例外の内容：" + ex.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Opens the workbook through GET_EXCEL, then settles which ini file to use. With no ini
        /// files it returns with an empty path. With one it builds the path directly. With several
        /// it relies on the INIファイル選択 dialog and stops if b_stop is set. After loading the ini
        /// file, it sets i_al_pos_start to the index of the record whose org_name matches the
        /// chosen person.
        /// </summary>
        public static void INITIAL()
        {
            int i;
            string files;
            L l = L.GetInstance();
            try
            {
                GET_EXCEL();
                if (l.st_ERR != null) return;

                l.st_INIFILE_PATH = "";
                Get_ini_Files();
                if (l.al_ini_Files.Count == 0) return;
                if (l.al_ini_Files.Count == 1)
                {
                    files = (string)l.al_ini_Files[0];
                    // For an entry "家系A" this gives StartupPath + "\家系A.ini"; the separator is a
                    // hard-coded backslash.
                    l.st_INIFILE_PATH = Application.StartupPath + "\\" + (string)files + ".ini";
                    l.st_INIFILE_NAME = (string)files;

                }
                else
                {
                    INIファイル選択 sql = new INIファイル選択();
                    sql.ShowDialog();
                    if (l.b_stop) return;
                }
                Get_ini_File();
                if (l.st_ERR != null) return;

                if (l.al_PERSONAL.Count > 0)
                {
                    // An empty name means no person is chosen, so the list starts at index 0.
                    if (l.personal.p.org_name == "")
                        l.i_al_pos_start = 0;
                    else
                    {
                        i = 0;
                        // i counts the records already checked, and a match stops the loop. For 3
                        // records with no match, i reaches 3 on the last record, so the message is
                        // shown, index 0 is used, and the stored name is overwritten with the
                        // first record's name.
                        foreach (PERSONAL xxx in l.al_PERSONAL)
                        {
                            if (xxx.p.org_name == l.personal.p.org_name) { l.i_al_pos_start = i; break; }
                            i++;
                            if (i == l.al_PERSONAL.Count)
                            {
                                System.Windows.Forms.MessageBox.Show("指定主人公が未登録のため先頭に位置付けます。");
                                l.i_al_pos_start = 0;
                                PERSONAL wk2 = (PERSONAL)l.al_PERSONAL[l.i_al_pos_start];
                                l.personal.p.org_name = wk2.p.org_name;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show("例外が発生しました。\n" + "例外の発生源：" + ex.StackTrace + "\n例外の内容：" + ex.Message, "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                // Setting st_ERR lets Main show the failure instead of opening the window.
                l.st_ERR = "Error: " + ex.Message;
            }

        }
        /// <summary>
        /// Starts Excel if needed, opens the workbook with one retry, and finds the family sheet,
        /// falling back to another sheet by name. It also reads the "付随情報" sheet into al_付随情報. It
        /// then releases the sheet, sheets, book and books COM references but keeps objApp for Main
        /// to quit.
        /// </summary>
        public static void GET_EXCEL()
        {
            int i;
            int j;
            int k;
            int l2;
            bool b_end;
            string wk_sheet_name;
            string wk_sheet_name_2;
            string wk_sheet_name_3;
            object[] args;
            object[,] xlValues = null;
            L l = L.GetInstance();
            object wk;
            QUEUE wkQUEUE;

            // A new Excel instance is created only when none is held, after killing any process
            // still carrying the previously stored id.
            if (l.objApp == null)
            {
                //　前回のエクセルのプロセスが強制終了出来なかったケース
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    if (p.Id == l.i_エクセルID)
                    {
                        Process p2 = System.Diagnostics.Process.GetProcessById(l.i_エクセルID);
                        p2.Kill();
                        break;
                    }
                }
                // Excelのインスタンス作成
                l.objClassType = Environment.GetEnvironmentVariable("MYROOTS_EXCEL") == null ? Type.GetTypeFromProgID("Excel.Application") : Type.GetType(Environment.GetEnvironmentVariable("MYROOTS_EXCEL"), true);
                l.objApp = Activator.CreateInstance(l.objClassType);
                l.i_エクセルID = エクセルプロセス取得();
                // Debug.Assert is active only in debug builds, so release builds go on even when
                // the id is -1.
                Debug.Assert(l.i_エクセルID != -1, "エクセル起動エラー");
                args = new object[] { true };

                l.objApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, l.objApp, args);
            }
            l.objBooks = l.objApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, l.objApp, null);

            i = 0;
            // The first attempt passes 13 arguments and the retry passes 15, which matches the
            // full Workbooks.Open parameter list; all arguments except the file name are
            // Type.Missing so that Excel uses its defaults.
            while (true)
            {
                try
                {
                    if (i == 0) args = new object[13];
                    else args = new object[15];

                    for (j = 0; j < args.Length; j++)
                    {
                        args[j] = System.Type.Missing;
                    }
                    args[0] = l.st_FILE;
                    l.objBook = l.objBooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, l.objBooks, args);
                }
                catch (Exception ex)
                {
                    // Only the first failure is retried, after releasing any held book reference;
                    // a second failure stores the exception text in st_ERR and returns.
                    if (i == 0)
                    {     // Excelのポインタにゴミが残っている可能性があるので、Excelクローズして再実行
                        i = 1;
                        if (l.objBook != null)
                        {
                            if (Marshal.IsComObject(l.objBook)) Marshal.ReleaseComObject(l.objBook);
                            l.objSheets = null;
                        }
                        continue;
                    }
                    l.st_ERR = "BOOK が在りません。" + ex;
                    return;
                }
                break;
            }

            l.objSheets = l.objBook.GetType().InvokeMember("Sheets", BindingFlags.GetProperty, null, l.objBook, null);
            // wk_sheet_name_2 is the sheet being looked for, wk_sheet_name_3 keeps the first sheet
            // that is neither the target nor "付随情報", and wk_sheet_name is set once the family
            // sheet has been read.
            wk_sheet_name = wk_sheet_name_2 = wk_sheet_name_3 = "";
            wk_sheet_name_2 = "家系";

            while(true)
            { 
                // 家系シートの取得
                l.s_付随情報.al_付随情報.Clear();
                foreach (object objSheet in (IEnumerable)l.objSheets)
                {
                    l.objSheetName = objSheet.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, objSheet, null);
                    if ((string)l.objSheetName == wk_sheet_name_2)
                    {
                        args = new object[] { true };
                        l.objApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, l.objApp, args);
                        l.objApp.GetType().InvokeMember("UserControl", BindingFlags.SetProperty, null, l.objApp, args);
                        objSheet.GetType().InvokeMember("Activate", BindingFlags.GetProperty, null, objSheet, null);
                        l.objSheet = objSheet;

                        // Cleared so that only an error raised by GET_DATA stops the method here.
                        l.st_ERR = null;
                        GET_DATA(); // 家系データの取得
                        if (l.st_ERR != null) return;

                        wk_sheet_name = wk_sheet_name_2;
                    }
                    else if ((string)l.objSheetName == "付随情報")
                    {
                        l.objSheet = objSheet;

                        // The sheet is read in blocks of i_range_max rows over columns A to Z,
                        // capped at i_excel_line_max; with a block size of 100 the first block is
                        // A1:Z100 and the next starts at row 101.
                        i = 1;
                        b_end = false;
                        while (true)
                        {
                            args = new object[2];
                            args[0] = "A" + Convert.ToString(i);
                            j = i + l.i_range_max - 1;
                            if (j > l.i_excel_line_max) j = l.i_excel_line_max;
                            args[1] = "Z" + Convert.ToString(j);
                            wk = l.objSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, l.objSheet, args);
                            args = new object[1];
                            args[0] = Missing.Value;
                            // The returned array is indexed from 1, as the row and column loops
                            // assume.
                            xlValues = (object[,])wk.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, wk, args);
                            for (k = 1; k <= j - i + 1; k++)
                            {

                                // The first empty cell in column A ends the whole read, and rows
                                // whose column A reads "見出し" are skipped.
                                if (xlValues[k, 1] == null) { b_end = true; break; }
                                if (xlValues[k, 1].ToString() == "見出し") continue;
                                wkQUEUE = new QUEUE();
                                l.s_付随情報.al_付随情報.Add(wkQUEUE);
                                wkQUEUE.STR[0] = xlValues[k, 1].ToString();
                                // Column A goes into STR[0], and columns B to Z add 25 strings to
                                // al_左, with empty cells stored as "".
                                for (l2 = 2; l2 <= 26; l2++)
                                {
                                    if (xlValues[k, l2] == null)
                                        wkQUEUE.al_左.Add("");
                                    else
                                        wkQUEUE.al_左.Add(xlValues[k, l2].ToString());
                                }
                            }
                            if (b_end) break;

                            i = j + 1;

                            // Stops before the next row number could exceed the int range.
                            if (i == Int32.MaxValue) break;
                        }
                    }
                    else
                    {
                        if (wk_sheet_name_3 == "") wk_sheet_name_3 = (string)l.objSheetName;
                    }
                }

                if (wk_sheet_name != "") break;

                // When "家系" is missing, the next pass looks for the first other sheet. For sheets
                // "A" and "付随情報", the second pass reads "A". When there is no other sheet, the
                // fallback name stays "" and the following pass reports the error.
                if (wk_sheet_name_3 != wk_sheet_name_2)
                {
                    wk_sheet_name_2 = wk_sheet_name_3;
                }
                else
                {
                    l.st_ERR = "家系シート が在りません。";
                    return;
                }

            }

            // References are released from sheet down to the Books collection; the workbook is not
            // closed here, and objApp stays alive for Main.
            if (l.objSheet != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(l.objSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(l.objSheet);
                l.objSheet = null;
            }
            if (l.objSheets != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(l.objSheets)) System.Runtime.InteropServices.Marshal.ReleaseComObject(l.objSheets);
                l.objSheets = null;
            }
            if (l.objBook != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(l.objBook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(l.objBook);
                l.objBook = null;
            }
            if (l.objBooks != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(l.objBooks)) System.Runtime.InteropServices.Marshal.ReleaseComObject(l.objBooks);
                l.objBooks = null;
            }
        }

    }
}
