// Microsoft Excel（ProgID "Excel.Application" の COM オブジェクト）の代役。
// myRoots が Type.InvokeMember で遅延バインド呼出しする所だけに答える:
//   Application.Visible / UserControl（設定）, Workbooks, Quit()
//   Workbooks.Open(ファイル名, 残りは Type.Missing の 13 または 15 引数)
//   Workbook.Sheets（IEnumerable, 何度でも列挙出来る）
//   Worksheet.Name, Activate（GetProperty で呼ばれる）, Range(開始, 終了)（引数付きプロパティ）
//   Range.Item(Missing) → Excel の Value と同じ 1 始まりの object[,]（空セル null, 文字列 string, 数値 double, 日付 DateTime）
// ブックは Open の度に ExcelDataReader（.xls/.xlsx/.xlsm/.xlsb）で読み直すので、保存した変更が再描画で見える。
// 本体は環境変数 MYROOTS_EXCEL="Excel.Application, myRoots.stubs" の時にこれを作る。
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ExcelDataReader;

namespace Excel
{
    /// <summary>Excel.Application の代役。</summary>
    public class Application
    {
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        /// <summary>
        /// Quit does nothing here, unlike Excel, where it closes the application.
        /// </summary>
        public void Quit() { }
    }

    /// <summary>Workbooks コレクションの代役。Open だけ。</summary>
    public class Workbooks
    {
        /// <summary>
        /// Only the file name is used. The remaining arguments are ignored, whereas Excel's
        /// Workbooks.Open uses them for options such as read-only or a password.
        /// </summary>
        public Workbook Open(params object[] 引数)
        {
            return new Workbook((string)引数[0]);
        }
    }

    /// <summary>Workbook の代役。開いた時にブック全体を読む。</summary>
    public class Workbook
    {
        public IEnumerable Sheets { get; }

        public Workbook(string ファイル名)
        {
            List<Worksheet> シート一覧 = new List<Worksheet>();
            using (FileStream fs = new FileStream(ファイル名, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs))
            {
                do
                {
                    Worksheet sheet = new Worksheet(reader.Name);
                    while (reader.Read())
                    {
                        object[] 行 = new object[reader.FieldCount];
                        for (int i = 0; i < 行.Length; i++) 行[i] = reader.GetValue(i);
                        sheet.行一覧.Add(行);
                    }
                    シート一覧.Add(sheet);
                } while (reader.NextResult());
            }
            Sheets = シート一覧;
        }
    }

    /// <summary>Worksheet の代役。</summary>
    public class Worksheet
    {
        internal List<object[]> 行一覧 = new List<object[]>();

        public string Name { get; }
        /// <summary>
        /// Activate only returns true, unlike Excel, where it makes the sheet the active one.
        /// </summary>
        public object Activate => true;

        public Worksheet(string name) { Name = name; }

        /// <summary>Range("A1", "L1000") のような 2 引数の Range。</summary>
        [IndexerName("Range")]
        public Range this[object 開始, object 終了]
        {
            get
            {
                int 行1, 列1, 行2, 列2;
                セル番地((string)開始, out 行1, out 列1);
                セル番地((string)終了, out 行2, out 列2);
                object[,] 値 = (object[,])Array.CreateInstance(typeof(object), new int[] { 行2 - 行1 + 1, 列2 - 列1 + 1 }, new int[] { 1, 1 });
                for (int r = 行1; r <= 行2 && r <= 行一覧.Count; r++)
                {
                    object[] 行 = 行一覧[r - 1];
                    for (int c = 列1; c <= 列2 && c <= 行.Length; c++)
                        値[r - 行1 + 1, c - 列1 + 1] = 行[c - 1];
                }
                return new Range(値);
            }
        }

        // "AB12" → 行 12, 列 28（1 始まり）
        private static void セル番地(string 番地, out int 行, out int 列)
        {
            int i = 0;
            列 = 0;
            while (i < 番地.Length && char.IsLetter(番地[i]))
            {
                列 = 列 * 26 + (char.ToUpperInvariant(番地[i]) - 'A' + 1);
                i++;
            }
            行 = int.Parse(番地.Substring(i));
        }
    }

    /// <summary>Range の代役。Item(Missing) で値の配列を返す。</summary>
    public class Range
    {
        private readonly object[,] 値;

        public Range(object[,] 値) { this.値 = 値; }

        public object[,] this[[Optional] object 引数] => 値;
    }
}
