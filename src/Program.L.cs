/*
 * Declares a native-layout record for shell file information and a nested class, L, whose public
 * fields hold defaults for laying out framed entries, connecting lines, fonts and colours,
 * printing and paper choice, lineage display, date-based event lists and object-typed automation
 * handles. L has no methods here. Each field is set by its initializer when an instance is built,
 * and other code reads and writes the fields directly, so all coordination happens through this
 * shared mutable state. A private static field creates one instance when L's static initialization
 * runs, which also allocates all its Font and Bitmap objects. The collections are untyped
 * ArrayLists, so each reader must cast elements back to whatever type the writer stored.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.IO;
using static 家系.Program;
namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// Mirrors the Win32 SHFILEINFO structure. A C# struct defaults to sequential layout, so
        /// field order, field types and the fixed buffer sizes must all match the native
        /// definition. Reordering, adding or resizing a field would shift every later offset and
        /// corrupt the data exchanged with native code. nint keeps the handle pointer-sized in both
        /// 32-bit and 64-bit processes.
        /// </summary>
        private struct SHFILEINFO
        {
            public nint hIcon;                    // アイコンのハンドル
            public int iIcon;                    // アイコンのIndex
            public uint dwAttributes;           // フォルダ属性
            /// <summary>
            /// ByValTStr embeds a fixed in-line buffer of 260 characters rather than a pointer, and
            /// a longer managed string is truncated when marshaled. No CharSet is given, so the
            /// runtime's default ANSI marshaling applies, and any native function used with this
            /// struct must expect the same character width.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;        // ファイル名
            /// <summary>
            /// Follows the same in-line buffer rule with 80 characters. Both buffers count toward
            /// the struct's size, so changing either SizeConst changes Marshal.SizeOf for the whole
            /// struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
        public partial class L
        {
            public string st_FILE = null;
            /// <summary>
            /// A default-constructed DateTime equals DateTime.MinValue, which is earlier than any
            /// real file timestamp, so any actual time compares as newer until this field is
            /// assigned.
            /// </summary>
            public DateTime s_INIFILE_time = new DateTime();
            public string st_INIFILE_PATH = "";
            public string st_INIFILE_NAME = "";
            public string st_SECTION = null; //情報保存書式UTF-16
            public string st_KEY = null;
            public string st_VALUE = null; //情報保存書式UTF-16
            public long l_excel_length = 0;
            public System.IO.DriveInfo dInfo = null;
            public int i_range_max = 1000;
            /// <summary>
            /// Set one below Int32.MaxValue, so this value plus one is still a valid int instead of
            /// wrapping around to Int32.MinValue.
            /// </summary>
            public int i_excel_line_max = Int32.MaxValue - 1;
            /// <summary>
            /// ArrayList stores object, so value types such as int or Point are boxed when added
            /// and need a cast when read. A wrong cast fails only at run time, with
            /// InvalidCastException.
            /// </summary>
            public ArrayList al_ini_Files = new ArrayList();
            public bool b_stop = false;
            public ArrayList al_PERSONAL = new ArrayList();
            public ArrayList al_CHILD = new ArrayList();       //ソート前のデータ格納用
            public ArrayList al_HEADER = new ArrayList();      //見出用
            public ArrayList al_PRINTER = new ArrayList();
            public ArrayList al_PATH = new ArrayList();
            public ArrayList al_image = new ArrayList();
            public ArrayList al_icon = new ArrayList();
            public ArrayList al_font = new ArrayList();
            public ArrayList al_color = new ArrayList();
            public string st_rotation_char = "";
            public PERSONAL personal = new PERSONAL();
            /// <summary>
            /// Starts at -1, which is not a valid ArrayList index, so using it as an index before a
            /// real position is assigned throws ArgumentOutOfRangeException.
            /// </summary>
            public int i_al_pos_start = -1;                 //差込跡を再生するための開始pos
            public KINSHIP ks = new KINSHIP();
            public ArrayList al_level = new ArrayList();    //0～5層
            public ArrayList al_data = new ArrayList();     //ハッシュテーブル
            public int i_Unit_Text_WidthH = 10; //区画の左右の隙間補正値
            public int i_Unit_Text_HightH = 70; //区画の縦寸法
            public int i_Unit_Text_Upper_Space = 3; //区画の上隙間補正値/2
            public int i_Unit_Text_Side_Space = 10; //区画の左右隙間
            public int i_Unit_T_WidthH = 8; //円形文字欄のはみだし補正
            public int i_Unit_T_Bar_HightH = 2; //区画の罫線補正値
            public int i_Unit_Line_HightH = 20; //区画の縦線補正値
            public bool b_frame = true; //現在の行に引き出し線を造る
            public bool b_man_frame = true; //現在の行に引き出し線を造る
            public bool b_woman_frame = true; //現在の行に引き出し線を造る
            public bool b_info_frame = true; //現在の行に引き出し線を造る
            public bool b_inquery_single = true;    //照会者を実線にする
            public bool b_alive_double = false;
            public bool b_alive_back = true;
            public bool b_dead_double = false;
            public bool b_dead_back = false;
            public bool b_prioritize_man = true;
            /// <summary>
            /// Each instance allocates its own Font objects, which hold GDI resources until
            /// disposed. If the named face is not installed, GDI+ substitutes a fallback font
            /// instead of throwing, so text may render in a different face without any error.
            /// </summary>
            public Font f_name = new Font("MS UI Gothic", 9, FontStyle.Regular);
            public Font f_man_name = new Font("MS UI Gothic", 9, FontStyle.Regular);
            public Font f_woman_name = new Font("MS UI Gothic", 9, FontStyle.Regular);
            public Font f_marumoji = new Font("MS UI Gothic", 9, FontStyle.Regular);
            /// <summary>
            /// FromArgb with alpha 255 gives an opaque colour with the same ARGB value as
            /// Color.Black, but the result is not a named colour. Comparing it with == against
            /// Color.Black therefore returns false, so compare ToArgb() values when checking
            /// colours.
            /// </summary>
            public Color c_name = Color.FromArgb(255, Color.Black);
            public Color c_man_name = Color.FromArgb(255, Color.Blue);
            public Color c_woman_name = Color.FromArgb(255, Color.Red);
            public Color c_marumoji = Color.FromArgb(255, Color.Black);
            public Color c_alive_back = Color.FromArgb(255, Color.Green);
            public Color c_dead_back = Color.FromArgb(255, Color.Green);
            public int i_line_kind = 1;     //主線&親子&姉妹線の線印
            public int i_line_kind_man = 1; //父線の線印
            public int i_line_kind_woman = 1;   //母線の線印
            public int i_line_kind_connect = 1; //連結線の線印
            public int i_line_kind_info = 1;    //付随情報開始線の線印
            /// <summary>
            /// Widths are stored as decimal and must be converted before building a Pen, for
            /// example (float)d_line_span gives 2.0f.
            /// </summary>
            public decimal d_line_span = new decimal(2);    //主線&親子&姉妹線の線幅
            public decimal d_line_span_man = new decimal(1);    //父線の線幅
            public decimal d_line_span_woman = new decimal(1);  //母線の線幅
            public decimal d_connect_Width = new decimal(1); //p.6 連結線の線幅
            public decimal d_info_Width = new decimal(1);    //付随情報開始線の線幅
            public int i_ref = 1;
            public Color c_line = Color.FromArgb(255, Color.Black);     //主線&親子&姉妹線の線色
            public Color c_line_man = Color.FromArgb(255, Color.Blue);  //父線の線色
            public Color c_line_woman = Color.FromArgb(255, Color.Red); //母線の線色
            public Color c_connect = Color.FromArgb(255, Color.Black);  //連結線の線色
            public Color c_info = Color.FromArgb(255, Color.Black);  //付随情報開始線の線色
            public ArrayList al_paper = new ArrayList();
            /// <summary>
            /// A parameterless PaperSize has zero width and height, so real dimensions must be
            /// assigned before it is used for page layout. The same applies to 血統_papersize.
            /// </summary>
            public PaperSize papersize = new PaperSize();
            public string st_PrinterName = "";
            public int i_PaperSize_pos = -1;
            public bool b_tate = true;      //縦表示
            public bool b_same_printer = true; //同じプリンタを使い続ける
            public double d_補正係数 = 1.0;      //印刷結果の補正
            public double d_倍率 = 1.0;
            public bool b_縦均等 = true;
            public bool b_横均等 = true;
            public int i_上余白 = 0;
            public int i_左余白 = 0;
            public int i_al_data = 0;
            public int i_connector = 0;      //枠の起創げ書始点
            public Point p_bias = new Point();
            public bool b_reread = true;
            public bool b_読み = false;
            public bool b_用紙 = true;
            public Point p_ゼロ座標原寸 = new Point();
            public Point p_ゼロ座標 = new Point();
            public Point p_範囲 = new Point();
            public Point p_範囲原寸 = new Point();
            public bool b_印刷 = false;
            public bool 血統_b_分数表示 = true;     //分数表示
            public bool 血統_b_生存者のみ = false;    //生存者&既知人のみ
            public int 血統_i_sort = 5;
            public ArrayList 血統_al_paper = new ArrayList();
            public PaperSize 血統_papersize = new PaperSize();
            public string 血統_st_PrinterName = "";
            public int 血統_i_PaperSize_pos = -1;
            public bool 血統_b_tate = true;      //縦表示
            public Font 血統_f_head_head = new Font("MS UI Gothic", 12, FontStyle.Regular);
            public Font 血統_f_head_detail = new Font("MS UI Gothic", 18, FontStyle.Regular);
            public Font 血統_f_detail_head = new Font("MS UI Gothic", 10, FontStyle.Regular);
            public Font 血統_f_detail_detail = new Font("MS UI Gothic", 12, FontStyle.Regular);
            public Color 血統_c_head_head = Color.FromArgb(255, Color.Black);
            public Color 血統_c_head_detail = Color.FromArgb(255, Color.Black);
            public Color 血統_c_detail_head = Color.FromArgb(255, Color.Black);
            public Color 血統_c_detail_detail = Color.FromArgb(255, Color.Black);

            /// <summary>
            /// Read from SystemInformation once, when the instance is constructed. A later change
            /// to system metrics is not reflected here unless the field is reassigned.
            /// </summary>
            public int i_HorizontalScrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
            public int i_VerticalScrollBarWidth = SystemInformation.VerticalScrollBarWidth;
            public string st_題名 = "myRoots";
            public ArrayList al_元号 = new ArrayList();
            public bool b_和暦表示 = false;
            public int i_前回データ数 = 0;
            public bool b_島表示 = true;
            public bool b_debug = false;
            public ArrayList al_LOOP = new ArrayList();
            public bool b_LOOP = false;
            public ArrayList al_画像ファイル = new ArrayList();
            public bool b_以降全て = true;
            public bool b_名前順 = true;
            /// <summary>
            /// Evaluated at construction and then fixed, so an instance built just before a year
            /// boundary keeps the earlier year until the field is reset.
            /// </summary>
            public int i_照会年度 = System.DateTime.Today.Year;            //照会年度
            public bool b_お七夜 = true;
            public ArrayList al_お七夜 = new ArrayList();
            public bool b_お七夜死亡者を除く = false;
            public bool b_お宮参り = true;
            public ArrayList al_お宮参り = new ArrayList();
            public bool b_お宮参り死亡者を除く = false;
            public int i_お宮参り男の子日数 = 31;
            public int i_お宮参り女の子日数 = 32;
            public bool b_御百日祝い = true;
            public ArrayList al_御百日祝い = new ArrayList();
            public bool b_御百日祝い死亡者を除く = false;
            public string st_御百日祝い日数 = "百日目";
            public bool b_初正月 = true;
            public ArrayList al_初正月 = new ArrayList();
            public bool b_初正月死亡者を除く = false;
            public bool b_誕生日 = true;
            public ArrayList al_誕生日 = new ArrayList();
            public bool b_誕生日死亡者を除く = false;
            public int i_誕生日上限年齢 = 100;
            public bool b_初節句 = true;
            public ArrayList al_初節句 = new ArrayList();
            public bool b_初節句死亡者を除く = false;
            public bool b_七五三 = true;          //満年齢ではないので注意
            public ArrayList al_七五三等 = new ArrayList();
            public bool b_七五三死亡者を除く = false;
            public bool b_七五三満年齢 = false;
            public bool b_男子三歳 = false;
            public bool b_幼稚園入園 = true;
            public ArrayList al_幼稚園入園 = new ArrayList();
            public bool b_幼稚園死亡者を除く = false;
            public ArrayList al_保育園対象年齢 = new ArrayList();
            public bool b_小学校入学 = true;
            public ArrayList al_小学校入学 = new ArrayList();
            public bool b_小学校死亡者を除く = false;
            public ArrayList al_学校 = new ArrayList();
            public bool b_成人祝い = true;
            public ArrayList al_成人祝い = new ArrayList();
            public bool b_成人祝い死亡者を除く = false;
            public bool b_指定日 = false;
            public DATE_CNV d_成人の日 = new DATE_CNV();
            public bool b_長寿祝い = true;
            public ArrayList al_長寿祝い = new ArrayList();
            public bool b_長寿祝い死亡者を除く = false;
            public ArrayList al_長寿項目 = new ArrayList();
            public bool b_年忌 = true;
            public ArrayList al_年忌 = new ArrayList();
            public ArrayList al_年忌項目 = new ArrayList();
            public 付随情報 s_付随情報 = new 付随情報();
            public ArrayList al_FONT_SIZE = new ArrayList();
            public bool b_起動 = true;
            public bool b_全付随情報出力 = true;
            public bool b_参照出力 = true;
            public bool b_URL = true;
            public ArrayList al_和暦 = new ArrayList();
            public bool b_強調見出し = false;
            public bool b_強調塗潰し = false;
            public bool b_強調表示 = false;
            public Color c_強調_back = Color.FromArgb(255, Color.Green);
            public Font f_強調 = new Font("MS UI Gothic", 9, FontStyle.Regular);
            public Color c_強調 = Color.FromArgb(255, Color.Black);
            public Color c_強調線色 = Color.FromArgb(255, Color.Black);
            public bool b_強調_frame = true;
            public int i_強調_kind = 1;
            public decimal d_強調_span = new decimal(2);
            public bool b_縦表示 = true;
            public Point p_表示枠 = new Point();
            public bool b_氏名左寄せ = false;
            public bool b_参照名 = true;
            public ArrayList al_付随除外 = new ArrayList();
            public int i_読込上限サイズ = 600;
            public int i_読込格納サイズ = 40;
            public string st_基準日 = "";
            public bool b_年齢死亡者を除く = false;
            public int i_行間 = 0;
            public bool b_和暦基準日 = true;
            public bool b_年齢小数 = true;
            public bool b_満接頭文字 = true;
            public int i_縁間 = 0;
            public int i_氏名上下縁間 = 3;
            public int i_氏名左右縁間 = 1;
            public bool b_全角基準日 = true;
            /// <summary>
            /// Also starts at -1, outside any valid index, like i_al_pos_start and the paper-size
            /// positions.
            /// </summary>
            public int i_POS = -1;
            public ArrayList al_SAVE = new ArrayList();
            public string st_ERR = null;
            public int i_old_data_count = 0;
            public Point p_max_size = Point.Empty;
            /// <summary>
            /// Builds a separate Bitmap from the resource image at construction. Each L instance
            /// owns its own bitmap, which holds GDI resources until disposed.
            /// </summary>
            public Bitmap FOLD_ICON = new Bitmap(家系.Properties.Resources.error);
            /// <summary>
            /// Two parallel groups of fields, each made of two flags and two points, all starting
            /// cleared as false and Point.Empty.
            /// </summary>
            public bool ML_on = false;
            public bool ML_move = false;
            public Point ML_point = Point.Empty;
            public Point ML2_point = Point.Empty;
            public bool MR_on = false;
            public bool MR_move = false;
            public Point MR_point = Point.Empty;
            public Point MR2_point = Point.Empty;
            public int i_エクセルID = -1;
            /// <summary>
            /// All are typed as object and start as null. Members of the objects stored here can
            /// only be reached through reflection or dynamic binding, with no compile-time
            /// checking.
            /// </summary>
            public Type objClassType = null;
            public object objApp = null;
            public object objBook = null;
            public object objBooks = null;
            public object objSheets = null;
            public object objSheet = null;
            public object objSheetName = null;
            /// <summary>
            /// Declared without an access modifier, so it is private and only code inside L can
            /// reach it. It is created when L's static initialization runs, and creating it runs
            /// every field initializer above, including the font and bitmap allocations.
            /// </summary>
            static L link = new L();
        }
    }
}
