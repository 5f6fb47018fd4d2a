/*
 * Plain data records nested in the static partial Program class: a family-tree drawing layout,
 * person and kinship data, print layout, header and attached-info display settings, and the saved
 * option set. Most classes are public fields with defaults and no logic, and every list is an
 * untyped ArrayList, so element types are set only by the code that fills them. Records nest by
 * reference: DRAW_UNIT points to a KINSHIP, which owns a PERSONAL, which owns a NAME, two DATE_CNV
 * and a QUEUE; SAVE owns a 付随情報, which owns another QUEUE. HEADER, QUEUE and 付随情報明細 pair a copy
 * method with a same method, and PERSONAL and NAME have COPY, so callers can duplicate and compare
 * settings field by field instead of sharing references.
 */
using System;
using System.Collections;
using System.Drawing;

namespace 家系 {
    public static partial class Program {
        /// <summary>
        /// One node of the drawing layout. Its position, rectangle, five neighbour lists and many
        /// counters and flags are filled in by layout code outside this class. Every instance
        /// starts with its own empty lists, so adding to one unit's list never changes another
        /// unit.
        /// </summary>
        public class DRAW_UNIT {
            public int no = 0;
            public short kind = 0;
            public const short TYPE_CENTER = 2;    // kind 夫婦間のT(人なし)
            /// <summary>
            /// 夫婦 has the value 2, the same as TYPE_CENTER, so (short)k_kind_State.夫婦 equals
            /// TYPE_CENTER when compared with kind.
            /// </summary>
            public enum k_kind_State { 夫婦 = 2 }
            public int kinship = 0;
            public int level = 0;
            public int disp_level = 0;
            public Point p_center = new Point();
            public Rectangle rect_area = new Rectangle();
            public ArrayList al_connect = new ArrayList();
            public ArrayList al_top = new ArrayList();
            public ArrayList al_bottom = new ArrayList();
            public ArrayList al_left = new ArrayList();
            public ArrayList al_right = new ArrayList();
            public bool b_child = false;
            public int connector = 0;
            public int value = 0;
            public bool 親 = false;
            public int i_養親数 = 0;
            public bool 右連れ合い = false;
            public int i_右子数 = 0;
            public bool 左連れ合い = false;
            public int i_左子数 = 0;
            public int i_養子数 = 0;
            /// <summary>
            /// Starts at -1, not 0 like most counters here, and -1 lies outside every zero-based
            /// index.
            /// </summary>
            public int 親NO = -1;
            public int 左腕 = 0;
            public int 右腕 = 0;
            public DRAW_UNIT() { }
            /// <summary>
            /// Null until assigned, so a unit can exist with no person data attached.
            /// </summary>
            public KINSHIP k = null;
            public int font_iti = 0;
            public int color_iti = 0;
            public bool b_end = false;
            public bool b_end2 = false;
            public bool b_lock = false;
            public bool b_lock9 = false;
            public bool b_移動 = false;
            /// <summary>
            /// A reference to another DRAW_UNIT, null by default; assigning it links two units
            /// without copying either.
            /// </summary>
            public DRAW_UNIT nt = null;
            /// <summary>
            /// elder and younger both start at -1, like 親NO and i_島, rather than 0.
            /// </summary>
            public int elder = -1;
            public int younger = -1;
            public int i_島 = -1;
            public int i_伸_X = 0;
            public int i_伸_Width = 0;
            public int i_伸 = 0;
            //氏名全体表示用
            public Rectangle rc = new Rectangle(0, 0, 0, 0);
            /// <summary>
            /// Both rectangles start with zero position and size, the same as a default Rectangle.
            /// </summary>
            public Rectangle rc_氏名 = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Groups a base unit, an optional parent unit and a list of entries in al_NO. Both unit
        /// references stay null until set, and 整形 starts false.
        /// </summary>
        public class DRAW_範囲 {
            public DRAW_UNIT 基 = null;
            public ArrayList al_NO = new ArrayList();
            public DRAW_UNIT 親 = null;
            public bool 整形 = false;
        }

        public class FONT {
            public string FONT_NAME = "";
            public string st_font_style = "";
            /// <summary>
            /// Stays null until assigned, so code must assign or check it before indexing.
            /// </summary>
            public float[] sin_height = null;
            public int si = 3;
        }

        /// <summary>
        /// Settings for one header text or picture item. The text fields and the picture fields (背景
        /// onward) live in the same record, and KIND starts at 1.
        /// </summary>
        public class HEADER {
            public int KIND = 1;
            public int TOP = 0;
            public int LEFT = 0;
            /// <summary>
            /// Each HEADER constructs its own Font, but copy later replaces this reference with the
            /// source's Font object rather than a new one.
            /// </summary>
            public Font FONT = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color COLOR = Color.Black;
            public string TEXT = "";
            public bool OUT = true;
            //絵
            public bool 背景 = false;
            public bool 横書き = true;
            public string 下位パスファイル名 = "";
            public Bitmap image = null;
            public int 画像幅 = 100;
            public int 画像高さ = 100;
            public Rectangle 範囲 = new Rectangle(0, 0, 0, 0);
            public string パス = "";
            /// <summary>
            /// Copies every field from w. FONT is a reference, so after copy both headers hold the
            /// same Font object, while 範囲 is a Rectangle struct and is copied by value.
            /// </summary>
            public void copy(HEADER w) {
                KIND = w.KIND;
                TOP = w.TOP;
                LEFT = w.LEFT;
                this.FONT = w.FONT;
                COLOR = w.COLOR;
                TEXT = w.TEXT;
                OUT = w.OUT;
                背景 = w.背景;
                横書き = w.横書き;
                下位パスファイル名 = w.下位パスファイル名;
                // The bitmap is cloned, so disposing the source image leaves this one usable. When
                // w.image is null, this header's current image is kept as it was.
                if (w.image != null) image = (Bitmap)w.image.Clone();
                画像幅 = w.画像幅;
                画像高さ = w.画像高さ;
                範囲 = w.範囲;
                パス = w.パス;
            }
            /// <summary>
            /// Value equality over the settings fields. Fonts match when name, size and style
            /// match, even if they are different Font objects. image and 範囲 are not compared, so
            /// headers that differ only there count as the same. Both FONT fields must be non-null.
            /// </summary>
            public bool same(HEADER w) {
                // The chain stops at the first field that differs, e.g. two headers with equal
                // KIND but TOP 0 and 10 return false at the TOP test without reading the rest.
                if (w.KIND != KIND) return false;
                else if (w.TOP != TOP) return false;
                else if (w.LEFT != LEFT) return false;
                else if (w.FONT.Name != FONT.Name) return false;
                else if (w.FONT.Size != FONT.Size) return false;
                else if (w.FONT.Style != FONT.Style) return false;
                else if (w.COLOR != COLOR) return false;
                else if (w.TEXT != TEXT) return false;
                else if (w.OUT != OUT) return false;
                else if (w.背景 != 背景) return false;
                else if (w.横書き != 横書き) return false;
                else if (w.下位パスファイル名 != 下位パスファイル名) return false;
                else if (w.画像幅 != 画像幅) return false;
                else if (w.画像高さ != 画像高さ) return false;
                else if (w.パス != パス) return false;
                else return true;
            }
        }

        public class IMAGE {
            public Bitmap image = null;
            public Bitmap icon = null;
            public string path = "";
        }

        /// <summary>
        /// Each KINSHIP creates its own PERSONAL, so human is never null unless it is replaced.
        /// </summary>
        public class KINSHIP {
            public PERSONAL human = new PERSONAL();
            public int seq = 0;
            public int kinship = 0;
            public short blood_relation = 0;
        }

        public class NAME {
            public string org_name = "";
            public string name = "";
            public int suffix = 0;
            /// <summary>
            /// Copies all three fields, so afterwards this NAME matches w while still being a
            /// separate object.
            /// </summary>
            public void COPY(NAME w) {
                org_name = w.org_name;
                name = w.name;
                suffix = w.suffix;
            }
        }

        public class PAPERSIZE {
            public string PaperName = "";
            public int Width = 0;
            public int Height = 0;
        }

        /// <summary>
        /// One person's record. The first group holds identity and dates, the second (after 関係情報)
        /// holds relationship and expansion state, and 付随 holds extra values in a QUEUE.
        /// </summary>
        public class PERSONAL {
            public int line = 0;
            public NAME p = new NAME();
            public string reading = "";
            public string sex = "";
            public DATE_CNV birthday = new DATE_CNV();
            public DATE_CNV deathday = new DATE_CNV();
            public int alive_flag = 0;
            public bool b_強調 = false;
            public string remarks = "";
            /// <summary>
            /// -1 by default rather than 0.
            /// </summary>
            public double age = -1;
            /// <summary>
            /// Starts at -1, outside every zero-based position.
            /// </summary>
            public int i_al_pos = -1;
            public ArrayList al_set = new ArrayList();
            public ArrayList al_upper = new ArrayList();
            public ArrayList al_lower = new ArrayList();
            //関係情報
            public int kinship = 0;
            public decimal blood = 0;
            public bool b_ON = false;
            public bool b_complete = false;
            public bool b_expand_upper = false;
            public bool b_expand_lower = false;
            public ArrayList al_expand_lower_id = new ArrayList();
            public ArrayList al_complete = new ArrayList();
            public int LLC = 0;
            public int HLC = 0;
            public ArrayList al_upper_personal = new ArrayList();
            public string st_kan = "";
            /// <summary>
            /// Each person gets its own QUEUE, so changing one person's 付随 arrays leaves every
            /// other person unchanged.
            /// </summary>
            public QUEUE 付随 = new QUEUE();
            public double d_線幅 = 1;
            /// <summary>
            /// Copies only name, reading, sex, the two dates, alive_flag, remarks and age. line,
            /// the relationship fields, every list, 付随, b_強調 and d_線幅 keep their current values.
            /// </summary>
            public void COPY(PERSONAL w) {
                p.org_name = w.p.org_name;
                p.name = w.p.name;
                p.suffix = w.p.suffix;
                reading = w.reading;
                sex = w.sex;
                // Dates are copied part by part into this person's existing DATE_CNV objects, so
                // the two persons do not end up sharing one date object.
                birthday.YEAR = w.birthday.YEAR;
                birthday.MONTH = w.birthday.MONTH;
                birthday.DAY = w.birthday.DAY;
                birthday.DATE = w.birthday.DATE;
                deathday.YEAR = w.deathday.YEAR;
                deathday.MONTH = w.deathday.MONTH;
                deathday.DAY = w.deathday.DAY;
                deathday.DATE = w.deathday.DATE;
                alive_flag = w.alive_flag;
                remarks = w.remarks;
                age = w.age;
            }
        }

        /// <summary>
        /// A point with double coordinates, all starting at 0. Copy and Same work on coordinates,
        /// not object identity.
        /// </summary>
        public class PointD {
            public double X = 0;
            public double Y = 0;
            public PointD() { X = Y = 0; }
            public PointD(double x, double y) { X = x; Y = y; }
            /// <summary>
            /// Going through a string keeps the float's printed decimal value. For example, 0.1f
            /// cast straight to double gives 0.10000000149011612, but "0.1" parsed back gives 0.1.
            /// Both conversions use the current culture, so they parse back consistently.
            /// </summary>
            public PointD(float x, float y) {
                X = Convert.ToDouble(Convert.ToString(x));
                Y = Convert.ToDouble(Convert.ToString(y));
            }
            /// <summary>
            /// Builds a separate point with the same coordinates, so later changes to p do not
            /// affect it.
            /// </summary>
            public PointD(PointD p) {
                X = p.X;
                Y = p.Y;
            }
            public void Copy(PointD p) {
                X = p.X;
                Y = p.Y;
            }
            /// <summary>
            /// Exact comparison with no tolerance, so 0.1 and 0.1000000001 are different points. If
            /// either coordinate is NaN, it returns false.
            /// </summary>
            public bool Same(PointD p) {
                if (X == p.X && Y == p.Y) return true;
                else return false;
            }
        }

        /// <summary>
        /// One print item. Its Point, Color and Rectangle fields start zero-valued and its date, st
        /// and font start null, so print code must fill them before use.
        /// </summary>
        public class PRINT {
            public Point p_pos;
            public Point p_pos2;
            public Color color;
            public Rectangle rect;
            public int group_id = 0;
            public int page = 0;
            public int total_page = 0;
            public Point p_header = new Point();
            public Point p_header_under_line = new Point();
            public Point p_header_under_line_e = new Point();
            public string head_data = "";
            public ArrayList al_line = new ArrayList();
            public int kind = 0;
            public string date = null;
            public string st = null;
            public int data_kind = 0;
            public Font font = null;
            public int width = 0;
            public int centering = 0;
        }

        /// <summary>
        /// Four parallel arrays of exactly 10 entries each, so index 10 or above throws. The
        /// strings in st start out null.
        /// </summary>
        public class PRINT_DETAIL {
            public Font font = null;
            public int[] len = new int[10];
            public int[] lenmax = new int[10];
            public string[] st = new string[10];
            public int[] centering = new int[10];
        }

        /// <summary>
        /// A general-purpose holder of fixed-size typed arrays (10 ints, 2 longs, 4 doubles, 11
        /// strings, 2 decimals) plus two lists, two sizes and two bitmaps. copy and same cover only
        /// the five arrays.
        /// </summary>
        public class QUEUE {
            public int[] INT = new int[10];
            public long[] BIGINT = new long[2];
            public double[] DOUBLE = new double[4];
            public string[] STR = new string[11];
            public decimal[] DM = new decimal[2];
            public ArrayList al_左 = new ArrayList();
            public ArrayList al_右 = new ArrayList();
            public SizeF TEXT = new SizeF();
            public SizeF REAL = new SizeF();
            public Bitmap IMAGE = null;
            public Bitmap ICON = null;
            /// <summary>
            /// Loops use w's array lengths to index this object's arrays, so copy needs this
            /// object's arrays to be at least as long as w's. Both start with equal sizes. The
            /// lists, sizes and bitmaps are not copied.
            /// </summary>
            public void copy(QUEUE w) {
                for (int i = 0; i < w.INT.Length; i++) INT[i] = w.INT[i];
                for (int i = 0; i < w.BIGINT.Length; i++) BIGINT[i] = w.BIGINT[i];
                for (int i = 0; i < w.DOUBLE.Length; i++) DOUBLE[i] = w.DOUBLE[i];
                for (int i = 0; i < w.STR.Length; i++) STR[i] = w.STR[i];
                for (int i = 0; i < w.DM.Length; i++) DM[i] = w.DM[i];
            }
            /// <summary>
            /// A length mismatch in any array returns false before its elements are compared. The
            /// lists, sizes and bitmaps are ignored.
            /// </summary>
            public bool same(QUEUE w) {
                if (w.INT.Length != INT.Length) return false;
                else for (int i = 0; i < w.INT.Length; i++) if (w.INT[i] != INT[i]) return false;
                if (w.BIGINT.Length != BIGINT.Length) return false;
                else for (int i = 0; i < w.BIGINT.Length; i++) if (w.BIGINT[i] != BIGINT[i]) return false;
                if (w.DOUBLE.Length != DOUBLE.Length) return false;
                else for (int i = 0; i < w.DOUBLE.Length; i++) if (w.DOUBLE[i] != DOUBLE[i]) return false;
                if (w.STR.Length != STR.Length) return false;
                else for (int i = 0; i < w.STR.Length; i++) if (w.STR[i] != STR[i]) return false;
                if (w.DM.Length != DM.Length) return false;
                else for (int i = 0; i < w.DM.Length; i++) if (w.DM[i] != DM[i]) return false;
                return true;
            }
        }

        /// <summary>
        /// The whole saved option set: drawing colours and borders, fonts, printer, lineage
        /// printout, calendar and celebration choices, attached-info output and miscellaneous
        /// values. Each group starts after a Japanese section comment.
        /// </summary>
        public class SAVE {
            public string 主人公 = "";
            // カラー事前
            public bool 優先表示 = true;
            public bool 生存者二重枠 = true;
            public bool 生存者背景塗潰し = true;
            public Color 生存者背景色 = Color.Black;
            public bool 死亡者二重枠 = true;
            public bool 死亡者背景塗潰し = true;
            public Color 死亡者背景色 = Color.Black;
            public string 回転文字 = "";
            public bool 印刷イメージ表示 = true;
            public bool 再描画時再読込 = true;
            public int 氏名高さ半分 = 0;
            public int 氏名幅半分 = 0;
            public int 婚姻幅半分 = 0;
            public int 氏名間隔 = 0;
            public int 親子結合高さ = 0;
            public Color 結合線色 = Color.Black;
            public decimal 結合線幅 = 0;
            public bool 主人公枠表示 = true;
            public bool 男性枠表示 = true;
            public bool 女性枠表示 = true;
            public int 主人公線種 = 0;
            public Color 主人公線色 = Color.Black;
            public decimal 主人公線幅 = 0;
            public int 男性線種 = 0;
            public Color 男性線色 = Color.Black;
            public decimal 男性線幅 = 0;
            public int 女性線種 = 0;
            public Color 女性線色 = Color.Black;
            public decimal 女性線幅 = 0;
            public int 数字枠 = 0;
            /// <summary>
            /// Each SAVE constructs its own Font objects for every font setting, so two SAVE
            /// instances never share a font by default.
            /// </summary>
            public Font 主人公フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 主人公色 = Color.Black;
            public Font 男性フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 男性色 = Color.Black;
            public Font 女性フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 女性色 = Color.Black;
            public Font 丸文字フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 丸文字色 = Color.Black;
            public Font 強調フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 強調色 = Color.Black;
            public bool 強調枠表示 = true;
            public int 強調線種 = 0;
            public Color 強調線色 = Color.Black;
            public decimal 強調線幅 = 0;
            public bool 付随枠表示 = true;
            public Color 付随枠色 = Color.Black;
            public int 付随枠線種 = 0;
            public decimal 付随枠線幅 = 0;
            //プリンタ
            public int 上余白 = 0;
            public int 左余白 = 0;
            public string プリンタ名 = "";
            /// <summary>
            /// Starts as a default PaperSize until a printer choice is stored.
            /// </summary>
            public System.Drawing.Printing.PaperSize papersize = new System.Drawing.Printing.PaperSize();
            public bool 用紙縦横 = true;
            public bool 読み併記 = true;
            public bool 和暦表示 = true;
            public bool 強調塗潰し = true;
            public Color 強調塗潰し色 = Color.Black;
            public bool 強調表示 = true;
            public bool 縦表示 = true;
            public bool 氏名左寄せ = true;
            //参照ファイル、背景画像
            public ArrayList al_PATH = new ArrayList();
            public ArrayList al_HEADER = new ArrayList();
            //血統
            public Font 血統主人公見出しフォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 血統主人公見出し色 = Color.Black;
            public Font 血統主人公明細フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 血統主人公明細色 = Color.Black;
            public Font 血統血縁者見出しフォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 血統血縁者見出し色 = Color.Black;
            public Font 血統血縁者明細フォント = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color 血統血縁者明細色 = Color.Black;
            public string 血統_st_PrinterName = "";
            public System.Drawing.Printing.PaperSize 血統_papersize = new System.Drawing.Printing.PaperSize();
            public bool 血統用紙 = true;
            //カレンダー
            public bool 以降全て = true;
            public bool 名前順 = true;
            public bool 誕生日 = true;
            public bool 誕生日死亡者を除く = true;
            public int 誕生日上限年齢 = 0;
            public bool 七五三 = true;
            public bool 七五三満年齢 = true;
            public bool 男子三歳 = true;
            public bool 長寿祝い = true;
            public bool 年忌 = true;
            //お祝い等
            public bool お七夜 = true;
            public bool お七夜死亡者を除く = true;
            public bool お宮参り = true;
            public bool お宮参り死亡者を除く = true;
            public int お宮参り男の子日数 = 0;
            public int お宮参り女の子日数 = 0;
            public bool 御百日祝い = true;
            public bool 御百日祝い死亡者を除く = true;
            public string 御百日祝い日数 = "";
            public bool 初正月 = true;
            public bool 初正月死亡者を除く = true;
            public bool 初節句 = true;
            public bool 初節句死亡者を除く = true;
            public bool 七五三死亡者を除く = true;
            public bool 幼稚園入園 = true;
            public bool 幼稚園死亡者を除く = true;
            public bool 小学校入学 = true;
            public bool 小学校死亡者を除く = true;
            public bool 成人祝い = true;
            public bool 成人祝い死亡者を除く = true;
            public bool 指定日 = true;
            public DATE_CNV 成人の日 = new DATE_CNV();
            public bool 長寿祝い死亡者を除く = true;
            //体系
            public ArrayList al_お七夜 = new ArrayList();
            public ArrayList al_お宮参り = new ArrayList();
            public ArrayList al_御百日祝い = new ArrayList();
            public ArrayList al_初正月 = new ArrayList();
            public ArrayList al_誕生日 = new ArrayList();
            public ArrayList al_初節句 = new ArrayList();
            public ArrayList al_七五三等 = new ArrayList();
            public ArrayList al_幼稚園入園 = new ArrayList();
            public ArrayList al_保育園対象年齢 = new ArrayList();
            public ArrayList al_小学校入学 = new ArrayList();
            public ArrayList al_学校 = new ArrayList();
            public ArrayList al_成人祝い = new ArrayList();
            public ArrayList al_長寿祝い = new ArrayList();
            public ArrayList al_長寿項目 = new ArrayList();
            public ArrayList al_年忌 = new ArrayList();
            public ArrayList al_年忌項目 = new ArrayList();
            //付随情報
            public bool 全付随情報出力 = true;
            public bool 参照出力 = true;
            public bool URL = true;
            public bool 参照名 = true;
            //付随情報
            public 付随情報 付随情報 = new 付随情報();
            //その他
            public int 読込上限サイズ = 600;
            public int 読込格納サイズ = 40;
            public string st_基準日 = "";
            public bool b_年齢死亡者を除く = false;
            public int i_行間 = 0;
            public bool b_和暦基準日 = true;
            public bool b_年齢小数 = true;
            public bool b_満接頭文字 = true;
            public int i_縁間 = 0;
            /// <summary>
            /// The two name-margin values start at 3 and 1, unlike the neighbouring int settings
            /// that start at 0.
            /// </summary>
            public int i_氏名上下縁間 = 3;
            public int i_氏名左右縁間 = 1;
            public bool b_全角基準日 = true;
            public bool b_same_printer = true;
            public double d_補正係数 = 1;
            public double d_倍率 = 1;
            public bool b_縦均等 = true;
            public bool b_横均等 = true;
        }

        /// <summary>
        /// A plain record with no logic. Fields start empty or zero until filled.
        /// </summary>
        public class c換暦 {
            public int グレゴリオ絶対日 = 0;
            public string 元号 = "";
            public string 月 = "";
            public int 開始日 = 0;
            public int 日数 = 0;
            public int 西暦 = 0;
        }

        /// <summary>
        /// Pairs a list of entries with a QUEUE of extra values, each created per instance.
        /// </summary>
        public class 付随情報 {
            public ArrayList al_付随情報 = new ArrayList();
            public QUEUE 付随位置 = new QUEUE();
        }

        /// <summary>
        /// Display settings for one attached-info item, with the same copy and same pattern as
        /// HEADER.
        /// </summary>
        public class 付随情報明細 {
            public string 列 = "";
            public string 種類 = "";
            public int 位置 = 0;
            public int 高さ = 100;
            public int 幅 = 100;
            public bool b_幅自動 = true;
            public int i_縦位置 = 0;
            public bool b_横書き = false;
            public bool b_漢数字 = true;
            public bool b_全角変換 = true;
            public Font FONT = new Font("MS UI Gothic", 9F, FontStyle.Regular);
            public Color COLOR = Color.Black;
            public bool OUT = true;
            /// <summary>
            /// Copies every field. FONT is copied by reference, so both objects then share one
            /// Font.
            /// </summary>
            public void copy(付随情報明細 w) {
                列 = w.列;
                種類 = w.種類;
                位置 = w.位置;
                高さ = w.高さ;
                幅 = w.幅;
                b_幅自動 = w.b_幅自動;
                i_縦位置 = w.i_縦位置;
                b_横書き = w.b_横書き;
                b_漢数字 = w.b_漢数字;
                b_全角変換 = w.b_全角変換;
                this.FONT = w.FONT;
                COLOR = w.COLOR;
                OUT = w.OUT;
            }
            /// <summary>
            /// Compares every field. As in HEADER, fonts match on name, size and style, and both
            /// FONT fields must be non-null.
            /// </summary>
            public bool same(付随情報明細 w) {
                if (w.列 != 列) return false;
                else if (w.種類 != 種類) return false;
                else if (w.位置 != 位置) return false;
                else if (w.高さ != 高さ) return false;
                else if (w.幅 != 幅) return false;
                else if (w.b_幅自動 != b_幅自動) return false;
                else if (w.i_縦位置 != i_縦位置) return false;
                else if (w.b_横書き != b_横書き) return false;
                else if (w.b_漢数字 != b_漢数字) return false;
                else if (w.b_全角変換 != b_全角変換) return false;
                else if (w.FONT.Name != FONT.Name) return false;
                else if (w.FONT.Size != FONT.Size) return false;
                else if (w.FONT.Style != FONT.Style) return false;
                else if (w.COLOR != COLOR) return false;
                else if (w.OUT != OUT) return false;
                else return true;
            }
        }

        /// <summary>
        /// One attached-info item with its display settings, data and layout rectangles. Its own
        /// 付随情報明細 is created per instance.
        /// </summary>
        public class 付随データ {
            public Rectangle 矩形 = new Rectangle();
            public ArrayList al = new ArrayList();
            public 付随情報明細 明細 = new 付随情報明細();
            public string 種類 = "";
            public Bitmap image = null;
            public string テキスト = "";
            public string path = "";
            /// <summary>
            /// -1 by default, outside every zero-based position.
            /// </summary>
            public int al_画像ファイル_位置 = -1;
            public Rectangle 表示枠 = new Rectangle();
        }
        public partial class L {
            public bool b_IsReadOnly;
            public int i_step;
            /// <summary>
            /// Returns the current value of link without creating anything, so every caller gets
            /// the same reference until link is reassigned.
            /// </summary>
            public static L GetInstance() {
                return link;
            }
        }
    }
}
