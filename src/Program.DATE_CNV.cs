/*
 * Converts between typed dates and an absolute day count, and maps that count to era-and-month
 * text drawn from a calendar table, alongside plain record classes for children and drawing.
 * DATE_CNV parses "Y", "Y/M" or "Y/M/D" text in MOJI into DATE, a count of days from January 1 of
 * year 0 using the leap rules in LEAP. TO_STRING then rebuilds MOJI and fills WAREKI through
 * 換暦_Search. The table lives in L.GetInstance().al_元号 as contiguous c換暦 spans: 換暦_Set appends
 * spans one input line at a time and must run before any lookup can return text, and 和暦_Set
 * afterwards groups the loaded spans by era into al_和暦. 換暦_Search binary-searches the spans, and
 * for days after the last span it counts 令和 years itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Diagnostics;


namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// Record whose NAME fields are created with each instance, so father, mother and child are
        /// never null right after construction; the numeric fields start at 0 and b_nop at false.
        /// </summary>
        public class CHILD
        {
            public int            line        = 0;
            public NAME           father  = new NAME();
            public NAME           mother  = new NAME();
            public int            seq         = 0;
            public NAME           child   = new NAME();
            public short          blood_relation  = 0;
            public bool           b_nop       = false;
        };

        /// <summary>
        /// Mutable date holder with two entry paths: set MOJI and call INP_DATE_CHECK, or set DATE
        /// and call TO_DATE. Both paths finish in TO_STRING, so MOJI, YEAR/MONTH/DAY, DATE and
        /// WAREKI agree afterwards.
        /// </summary>
        public class DATE_CNV
        {
            /// <summary>
            /// Date text in the form Y, Y/M or Y/M/D; read by INP_DATE_CHECK and rewritten in
            /// normalised form by TO_STRING, which drops spaces and leading zeros (" 2001/03/05"
            /// becomes "2001/3/5").
            /// </summary>
            public string         MOJI        = "";
            /// <summary>
            /// Era-calendar text from 換暦_Search, or a copy of MOJI when the table has nothing for
            /// DATE; left untouched when DAY is 0.
            /// </summary>
            public string         WAREKI      = "";
            public int            YEAR        = 0;
            public int            MONTH       = 0;
            public int            DAY         = 0;
            /// <summary>
            /// Day count where 0 is January 1 of year 0; written by ABS_DATE and read by TO_DATE.
            /// </summary>
            public int            DATE        = 0;
            /// <summary>
            /// Output precision: F.年 prints only the year, F.月 year and month, F.通常 the full date.
            /// INP_DATE_CHECK sets the first two from the shape of the input, and TO_STRING passes
            /// the same value on to 換暦_Search.
            /// </summary>
            public int            形式        = (int)F.通常;

            /// <summary>
            /// Parser scratch state kept on the instance between the steps of INP_DATE_CHECK; err
            /// holds the message for the stage being parsed so the catch block can report where
            /// conversion failed.
            /// </summary>
            private int           pos;
            private string        err = null;
            private string        ws  = null;

            /// <summary>
            /// Recomputes DATE from YEAR, MONTH and DAY without validating them: 365 or 366 for
            /// each year before YEAR, then the months before MONTH, then DAY - 1. Example: 1/3/1
            /// gives 366 for year 0 (divisible by 400, so leap), plus 31 + 28 for January and
            /// February of year 1, plus 0, so DATE = 425. The year loop runs YEAR times, so cost
            /// grows with the year.
            /// </summary>
            public void ABS_DATE()
            {
                int           sum = 0;
                int           yy;

                DATE = 0;
                for (yy = 0; YEAR > yy; yy++)
                {
                    // LEAP returns February's length rather than a flag, so 28 means a 365-day
                    // year.
                    if (LEAP(yy) == 28)
                        DATE += 365;
                    else
                        DATE += 366;
                }
                // Each test adds a whole month once MONTH is past it; February uses LEAP(YEAR), so
                // only the target year's leap status matters here.
                if (MONTH > 1 )  sum += 31;
                if (MONTH > 2 )  sum += LEAP(YEAR);
                if (MONTH > 3 )  sum += 31;
                if (MONTH > 4 )  sum += 30;
                if (MONTH > 5 )  sum += 31;
                if (MONTH > 6 )  sum += 30;
                if (MONTH > 7 )  sum += 31;
                if (MONTH > 8 )  sum += 31;
                if (MONTH > 9 )  sum += 30;
                if (MONTH > 10 ) sum += 31;
                if (MONTH > 11 ) sum += 30;
                // DAY is 1-based while DATE counts from 0, hence the minus one.
                sum += DAY - 1;
                DATE += sum;
                
                return;
            }
            /// <summary>
            /// Parses MOJI and returns null on success or an error message on failure. YEAR, MONTH,
            /// DAY and DATE are zeroed first, so blank input returns null with DAY 0, which
            /// TO_STRING treats as no date. Accepted shapes are Y (形式 F.年, read as January 1), Y/M
            /// (形式 F.月, read as day 1) and Y/M/D. In the day part, anything after the first space
            /// is ignored, so "2000/2/29 10:00" reads day 29. On success ABS_DATE and TO_STRING
            /// run, so MOJI comes back normalised and WAREKI filled.
            /// </summary>
            public string INP_DATE_CHECK()
            {
                try
                {
                    DATE = 0;
                    DAY = 0;
                    MONTH = 0;
                    YEAR = 0;
                    ws = MOJI.Trim();
                    if (ws == "")
                        return null;
                    // err is set before each conversion, so a FormatException or OverflowException
                    // from Convert.ToInt32 is reported together with the stage it happened in.
                    err = "西暦-数値変換エラー";
                    pos = ws.IndexOf("/");
                    if (pos == -1)
                    {
                        YEAR = Convert.ToInt32(ws);
                        // Negative years are rejected; year 0 is allowed and counts as a leap year
                        // in LEAP.
                        if (YEAR < 0)
                        {
                            err = "紀元前は指定出来ません。";
                            return err;
                        }
                        形式 = (int)F.年;
                        DAY = 1;
                        MONTH = 1;
                        ABS_DATE();
                        TO_STRING();
                        return null;
                    }
                    // Text before the first slash is the year; the rest, trimmed, is parsed again
                    // for month and day.
                    YEAR = Convert.ToInt32(ws.Substring(0, pos));
                    if (YEAR < 0)
                    {
                        err = "紀元前は指定出来ません。";
                        return err;
                    }

                    ws = ws.Substring(pos + 1).Trim();
                    err = "月-数値変換エラー";
                    pos = ws.IndexOf("/");

                    if (pos == -1)
                    {
                        MONTH = Convert.ToInt32(ws);
                        if (MONTH < 1 || MONTH > 12)
                        {
                            err = "月(1～12)エラー";
                            return err;
                        }
                        形式 = (int)F.月;
                        DAY = 1;
                        ABS_DATE();
                        TO_STRING();
                        return null;
                    }
                    MONTH = Convert.ToInt32(ws.Substring(0, pos));
                    if (MONTH < 1 || MONTH > 12)
                    {
                        err = "月(1～12)エラー";
                        return err;
                    }
                    ws = ws.Substring(pos + 1).Trim();
                    err = "日-数値変換エラー";
                    // Only the first space-separated token is used as the day.
                    pos = ws.IndexOf(" ");
                    if (pos != -1)
                        ws = ws.Substring(0,pos).Trim();
                    DAY = Convert.ToInt32(ws);
                    if (DAY < 1 || DAY > 31)
                    {
                        err = "日(1～31)エラー";
                        return err;
                    }

                    // Thirty-day months reject 31; the other months were already bounded by the 1
                    // to 31 check above.
                    if (MONTH == 4 || MONTH == 6 || MONTH == 9 || MONTH == 11)
                    {
                        if (DAY > 30)
                        {
                            err = "日(>30)エラー";
                            return err;
                        }
                    }
                    // February's limit follows LEAP(YEAR): 2000/2/29 passes, while 1900/2/29 fails
                    // with 28 named in the message.
                    if (MONTH == 2)
                    {
                        int z;
                        z = LEAP(YEAR);
                        if (DAY > z)
                        {
                            err = "日(>" + z.ToString() + ")エラー";
                            return err;
                        }
                    }

                    // DATE is computed here and again inside TO_STRING; both calls give the same
                    // value for the validated fields.
                    ABS_DATE();
                    TO_STRING();

                    return null;

                }
                catch (Exception e)
                {
                    // The stage message in err is prefixed to the exception text. On any failure
                    // DAY, MONTH and YEAR keep whatever was parsed before the error, and
                    // SHIFT_DATE relies on that when it steps DAY back.
                    return err + e;
                }
            }
            /// <summary>
            /// Returns February's day count under Gregorian rules applied to every year: 29 when
            /// divisible by 4, except centuries not divisible by 400. Examples: 2024 gives 29, 1900
            /// gives 28, 2000 gives 29, and 0 gives 29.
            /// </summary>
            public int LEAP(int year)
            {
                if (year % 4 != 0)
                    return 28;
                if (year % 400 == 0)
                    return 29;
                if (year % 100 == 0)
                    return 28;
                return 29;
            }
            /// <summary>
            /// Returns the length of a month in a year and is used by 換暦_Set to size Gregorian
            /// spans. February uses the static Program.LEAP, not this class's LEAP. Any month
            /// number outside the 31-day list that is not 2 returns 30, including out-of-range
            /// values such as 0 or 13.
            /// </summary>
            public int 月の日数(int year, int month)
            {
                int z=31;
                if (month == 1 || month == 3 || month == 5 || month == 7 || month == 8 || month == 10 || month == 12)
                    return 31;
                else if (month == 2)
                {
                    if (Program.LEAP(year) == 29)
                        z = 29;
                    else
                        z = 28;
                    return z;
                }
                else
                    return 30;
            }
            /// <summary>
            /// Inverse of ABS_DATE. It peels whole years off DATE while the remainder is at least
            /// that year's length, turns the remainder into a 1-based day of the year, then
            /// subtracts month lengths until the day fits. Example: DATE 425 leaves 59 after year
            /// 0's 366 days, so YEAR is 1. Day 60 minus 31 is 29, which exceeds LEAP(1) = 28 and
            /// leaves 1, giving 1/3/1. 形式 is not changed, so the result is formatted at whatever
            /// precision was set before.
            /// </summary>
            public void TO_DATE()
            {
                int           d;

                d = DATE;
                YEAR = 0;
                MONTH = 0;
                DAY = 0;

                // A negative DATE breaks out at once: DATE -1 gives DAY 0, which makes TO_STRING
                // blank MOJI, and lower values give a negative DAY in January.
                while (true)
                {
                    if (LEAP(YEAR) == 28)
                    {
                        if (d < 365)
                            break;
                        YEAR++;
                        d -= 365;
                    }
                    else
                    {
                        if (d < 366)
                            break;
                        YEAR++;
                        d -= 366;
                    }
                }
                // Converts the 0-based remainder to a 1-based day so the <= comparisons below line
                // up with month lengths.
                d += 1;
                // 1月
                if (d <= 31)
                {
                    MONTH = 1;
                    DAY = d;
                    TO_STRING();
                    return ;
                }
                d -= 31;
                // 2月
                if (d <= LEAP(YEAR))
                {
                    MONTH = 2;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= LEAP(YEAR);
                // 3月
                if (d <= 31)
                {
                    MONTH = 3;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 31;
                // 4月
                if (d <= 30)
                {
                    MONTH = 4;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 30;
                // 5月
                if (d <= 31)
                {
                    MONTH = 5;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 31;
                // 6月
                if (d <= 30)
                {
                    MONTH = 6;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 30;
                // 7月
                if (d <= 31)
                {
                    MONTH = 7;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 31;
                // 8月
                if (d <= 31)
                {
                    MONTH = 8;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 31;
                // 9月
                if (d <= 30)
                {
                    MONTH = 9;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 30;
                // 10月
                if (d <= 31)
                {
                    MONTH = 10;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 31;
                // 11月
                if (d <= 30)
                {
                    MONTH = 11;
                    DAY = d;
                    TO_STRING();
                    return;
                }
                d -= 30;
                // 12月
                MONTH = 12;
                DAY = d;
                TO_STRING();
                return;
            }
            /// <summary>
            /// Rebuilds MOJI from YEAR, MONTH and DAY at the precision in 形式, then recomputes DATE
            /// with ABS_DATE and looks up WAREKI. DAY 0 means no date: MOJI becomes empty and DATE
            /// and WAREKI stay as they were. A 形式 value outside the three cases leaves MOJI
            /// unchanged but still refreshes DATE and WAREKI.
            /// </summary>
            public void TO_STRING()
            {
                if (DAY == 0)
                    MOJI = "";
                else
                {
                    switch (形式)
                    {
                        case (int)F.通常:
                            MOJI = Convert.ToString(YEAR) + "/"
                                 + Convert.ToString(MONTH) + "/"
                                 + Convert.ToString(DAY);
                            break;
                        case (int)F.月:
                            MOJI = Convert.ToString(YEAR) + "/" + Convert.ToString(MONTH);
                            break;
                        case (int)F.年:
                            MOJI = Convert.ToString(YEAR);
                            break;
                    }
                    ABS_DATE();
                    // The lookup uses the same precision as MOJI. An empty result, for example
                    // from an empty table or a DATE before the first span, falls back to MOJI.
                    WAREKI = 換暦_Search(DATE, 形式);
                    if (WAREKI == "")
                        WAREKI = MOJI;
                }
                return ;
            }
            /// <summary>
            /// Returns a new DATE_CNV holding 基's date moved by 年数 years; 基 itself is not modified.
            /// The copy is parsed from 基.MOJI, so its 形式 follows the text's shape, and any error
            /// from that first parse is ignored. A shifted day that does not exist is stepped back
            /// until it validates: 2000/2/29 shifted by 1 becomes 2001/2/29, fails the February
            /// check, and ends as 2001/2/28.
            /// </summary>
            public DATE_CNV SHIFT_DATE(
                DATE_CNV 基
               ,int      年数
                )
            {
                string    st;
                DATE_CNV  dt = new DATE_CNV();

                dt.MOJI = 基.MOJI;
                st = dt.INP_DATE_CHECK();

                // A zero shift returns the freshly parsed copy without revalidation.
                if(年数==0)
                    return dt;

                dt.YEAR += 年数;

                while (true)
                {
                    // TO_STRING writes the shifted YEAR into MOJI so that INP_DATE_CHECK can
                    // validate it. When that check fails, the parsed DAY stays in place, so the
                    // decrement below works on the rejected day.
                    dt.TO_STRING();
                    st = dt.INP_DATE_CHECK();
                    if (st == null)
                        break;
                    dt.DAY--;
                    if (dt.DAY < 1)
                    {

                        // Reaching day 0 means no day validated, as happens when the shifted year
                        // is negative and the check fails before DAY is parsed. The assertion only
                        // fires in debug builds, and the partly adjusted object is still returned.
                        Debug.Assert(false, "日付エラー" + 基.MOJI);
                        break;
                    }
                }
                return dt;
            }
        }// CLASS DATE_CNV

        /// <summary>
        /// Record joining two DRAW_UNIT objects; side, displace and kind default to 0, and u1 and
        /// u2 to null until set.
        /// </summary>
        public class DRAW_CONNECT
        {
            public short         side;              // 描画の向き
            public int           displace;          // 描画の移動
            public short         kind;
            public DRAW_UNIT     u1;
            public DRAW_UNIT     u2;
            /// <summary>
            /// The members have explicit, non-consecutive values (3, 4, 5, 7, 9), so reordering
            /// them does not change their numbers.
            /// </summary>
            public enum connect_kind
            {
                U親子線 = 3,    // 親の横から子へ
                下側線 = 4,
                破線 = 5,       // 養子から養親へ
                Ｙ線 = 7,       // 子から両親へ
                T親子線 = 9,    // Tから子へ
            }
        }
        /// <summary>
        /// Per-generation drawing state. The four ArrayList fields are created with each instance,
        /// so they start empty rather than null; the numeric fields default to 0.
        /// </summary>
        public class DRAW_LEVEL
        {
            public short         kind;              // LEVEL_LINE等
            public int           level;             // 世代
            public int           center;            // 世代の中心
            public ArrayList     al_assign = new ArrayList();   // 描画すべき集合の配置が決定？
            public ArrayList     al_line = new ArrayList();     // 描画すべき線
            public int           min;               // 描画すべき幅の左
            public int           max;               // 描画すべき幅の右
            public ArrayList     al_上移動 = new ArrayList();   // 描画する前世代と、移動すべき配置のリスト
            public ArrayList     al_下移動 = new ArrayList();   // 描画した次世代と、移動すべき配置のリスト
        }
        /// <summary>
        /// Upper and lower numbered endpoints with positions; every field defaults to 0 until
        /// assigned.
        /// </summary>
        public class DRAW_LINE
        {
            public int         upper_no;
            public int         upper_pos;
            public int         lower_no;
            public int         lower_pos;
            public short       kind;       // LT_LINE,LT_COUSIN,LT_PARTNER,LT_SPOUSE
        }
        /// <summary>
        /// A unit with left and right neighbours and a span value for each side; the unit fields
        /// default to null and the spans to 0.
        /// </summary>
        public class DRAW_SIDES
        {
            public DRAW_UNIT     left;
            public int           left_span;
            public DRAW_UNIT     u;
            public DRAW_UNIT     right;
            public int           right_span;
        }
        /// <summary>
        /// text starts as an empty string and sizeF as a zero SizeF, so both can be read before
        /// they are assigned.
        /// </summary>
        public class DRAW_TEXT
        {
            public string        text = "";
            public SizeF         sizeF = new SizeF();
            public bool          space = false;       // スペース？
            public bool          b_rotation = false;  // 回転用
        }

        /// <summary>
        /// Maps absolute day v to era text from al_元号. Each c換暦 entry covers days from グレゴリオ絶対日 up
        /// to but not including グレゴリオ絶対日 + 日数, and the entries are expected to be ascending and
        /// contiguous. The text is 元号 + "年" + 月 + "月" + day, cut back to year-month or year by 形式.
        /// The day is 開始日 + v - グレゴリオ絶対日, so for a span starting at day 1000 with 開始日 1, v = 1004
        /// gives day 5.
        /// </summary>
        public static string 換暦_Search(
            int    v,
            int    形式)
        {            
            int f, t, n;
            string a;
            c換暦  dt;
            DATE_CNV dt2 = new DATE_CNV();

            L l = L.GetInstance();

            // An empty table gives "", which TO_STRING replaces with MOJI.
            if (l.al_元号.Count == 0)
                return "";
            f = 0;
            dt = (c換暦)l.al_元号[f];
            if (dt.グレゴリオ絶対日 > v)
                return "";
            if (dt.グレゴリオ絶対日 == v)
            {
                switch (形式)
                {
                    case (int)F.通常:
                        return dt.元号 + "年" + dt.月 + "月" + Convert.ToString(dt.開始日) + "日";
                    case (int)F.月:
                        return dt.元号 + "年" + dt.月 + "月";
                    case (int)F.年:
                        return dt.元号 + "年";
                }
            }

            // Days before or at the first start have already returned, so this test alone places v
            // inside the first span.
            if (dt.グレゴリオ絶対日 + dt.日数 > v)
            {
                switch (形式)
                {
                    case (int)F.通常:
                        return dt.元号 + "年" + dt.月 + "月" + Convert.ToString(dt.開始日 + v - dt.グレゴリオ絶対日) + "日";
                    case (int)F.月:
                        return dt.元号 + "年" + dt.月 + "月";
                    case (int)F.年:
                        return dt.元号 + "年";
                }
            }

            // t starts at the last index. If v falls before the last span, the search below keeps
            // f on a span ending at or before v and t on a span starting after v.
            t = l.al_元号.Count - 1;
            dt = (c換暦)l.al_元号[t];
            if (dt.グレゴリオ絶対日 == v)
            {
                switch (形式)
                {
                    case (int)F.通常:
                        return dt.元号 + "年" + dt.月 + "月" + Convert.ToString(dt.開始日) + "日";
                    case (int)F.月:
                        return dt.元号 + "年" + dt.月 + "月";
                    case (int)F.年:
                        return dt.元号 + "年";
                }
            }

            // The strict lower bound matters only for clarity here, since a v equal to the last
            // start has just returned.
            if (dt.グレゴリオ絶対日 + dt.日数 > v && dt.グレゴリオ絶対日 < v)
            {
                switch (形式)
                {
                    case (int)F.通常:
                        return dt.元号 + "年" + dt.月 + "月" + Convert.ToString(dt.開始日 + v - dt.グレゴリオ絶対日) + "日";
                    case (int)F.月:
                        return dt.元号 + "年" + dt.月 + "月";
                    case (int)F.年:
                        return dt.元号 + "年";
                }
            }

            // Days at or past the end of the last span are counted forward as 令和 years. v becomes
            // a 1-based day after that end, and years are peeled off starting from Gregorian year
            // 2020 as era year 2, each sized by LEAP. Example: v equal to the end gives day 1, so
            // 令和2年1月1日. v = end + 366 gives day 367, which exceeds 2020's 366 days and leaves day
            // 1 of era year 3.
            if (dt.グレゴリオ絶対日 + dt.日数 <= v)     // 令和
            {
                a = "令和";
                v = v - (dt.グレゴリオ絶対日 + dt.日数) +1;
                t = 2;
                n = 2020;
                while (true)
                {
                    if (dt2.LEAP(n) == 28)
                    {
                        if (v <= 365)
                            break;
                        n++;
                        t++;
                        v -= 365;
                    }
                    else
                    {
                        if (v <= 366)
                            break;
                        n++;
                        t++;
                        v -= 366;
                    }
                }
                a += Convert.ToString(t) + "年";
                // The month walk mirrors TO_DATE. 形式 values other than F.月 and F.年 take the
                // full-date path through default.
                switch (形式)
                {
                    case (int)F.通常:
                    default:
                        if (v <= 31)
                            a += "1月" + Convert.ToString(v) +"日";
                        else
                        {
                            v -= 31;
                            if (v <= dt2.LEAP(n))
                                a += "2月" + Convert.ToString(v) +"日";
                            else
                            {
                                v -= dt2.LEAP(n);
                                if (v <= 31)
                                    a += "3月" + Convert.ToString(v) + "日";
                                else
                                {
                                    v -= 31;
                                    if (v <= 30)
                                        a += "4月" + Convert.ToString(v) + "日";
                                    else
                                    {
                                        v -= 30;
                                        if (v <= 31)
                                            a += "5月" + Convert.ToString(v) + "日";
                                        else
                                        {
                                            v -= 31;
                                            if (v <= 30)
                                                a += "6月" + Convert.ToString(v) + "日";
                                            else
                                            {
                                                v -= 30;
                                                if (v <= 31)
                                                    a += "7月" + Convert.ToString(v) + "日";
                                                else
                                                {
                                                    v -= 31;
                                                    if (v <= 31)
                                                        a += "8月" + Convert.ToString(v) + "日";
                                                    else
                                                    {
                                                        v -= 31;
                                                        if (v <= 30)
                                                            a += "9月" + Convert.ToString(v) + "日";
                                                        else
                                                        {
                                                            v -= 30;
                                                            if (v <= 31)
                                                                a += "10月" + Convert.ToString(v) + "日";
                                                            else
                                                            {
                                                                v -= 31;
                                                                if (v <= 30)
                                                                    a += "11月" + Convert.ToString(v) + "日";
                                                                else
                                                                {
                                                                    v -= 30;
                                                                    a += "12月" + Convert.ToString(v) + "日";
                                                                }
                                                                    
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    // Month precision returns as soon as the remaining day fits a month, using the
                    // February length of year n.
                    case (int)F.月:
                        if (v <= 31)
                            return a +"1月";
                        v -= 31;
                        if (v <= dt2.LEAP(n))
                            return a + "2月";
                        v -= dt2.LEAP(n);
                        if (v <= 31)
                            return a + "3月";
                        v -= 31;
                        if (v <= 30)
                            return a + "4月";
                        v -= 30;
                        if (v <= 31)
                            return a + "5月";
                        v -= 31;
                        if (v <= 30)
                            return a + "6月";
                        v -= 30;
                        if (v <= 31)
                            return a + "7月";
                        v -= 31;
                        if (v <= 31)
                            return a + "8月";
                        v -= 31;
                        if (v <= 30)
                            return a + "9月";
                        v -= 30;
                        if (v <= 31)
                            return a + "10月";
                        v -= 31;
                        if (v <= 30)
                            return a + "11月";
                        v -= 30;
                        return a + "12月";
                    case (int)F.年:
                        return a;
                }
                return a;
            }

            // Binary search over the spans between f and t. It ends only by returning, which
            // relies on contiguous spans so that some span contains v; 換暦_Set asserts that
            // contiguity.
            while (true)
            {
                // (t - f) / 2 is integer division before the cast, so Math.Ceiling has nothing to
                // round and n is the lower midpoint; with f = 0 and t = 5, n = 2.
                n = (int)Math.Ceiling((double)((t - f) / 2) + f);
                dt = (c換暦)l.al_元号[n];
                if (dt.グレゴリオ絶対日 == v)
                {
                    switch (形式)
                    {
                        case(int)F.通常:
                            return dt.元号 + "年" + dt.月 + "月" + Convert.ToString(dt.開始日) + "日";
                        case (int)F.月:
                            return dt.元号 + "年" + dt.月 + "月";
                        case (int)F.年:
                            return dt.元号 + "年";
                    }
                }

                if(dt.グレゴリオ絶対日 + dt.日数 > v && dt.グレゴリオ絶対日 < v )
                {
                    switch (形式)
                    {
                        case (int)F.通常:
                            return dt.元号 + "年" + dt.月 + "月" + Convert.ToString(dt.開始日+v-dt.グレゴリオ絶対日)+"日";
                        case (int)F.月:
                            return dt.元号 + "年" + dt.月 + "月";
                        case (int)F.年:
                            return dt.元号 + "年";
                    }
                }

                // While t - f is at least 2, n lies strictly between f and t, so the range shrinks
                // on every pass. The assertions flag a range that has narrowed to neighbours
                // without a match.
                if (dt.グレゴリオ絶対日 > v )
                {
                    Debug.Assert(f < n - 1);
                    t = n;
                }
                else
                {
                    Debug.Assert(t > n + 1);
                    f = n;
                }
            }
        }

        /// <summary>
        /// Parses one table line and appends c換暦 spans to al_元号; the two-character prefix selects
        /// the layout. Fields are comma-separated and read left to right with IndexOf and
        /// Substring. Each layout's first start is checked against the end of the last loaded span,
        /// which keeps the table contiguous for 換暦_Search. A line shorter than two characters
        /// throws from Substring, and an unknown prefix only trips the final debug assertion.
        /// </summary>
        public static void 換暦_Set(string st)
        {
            int nn, _mm, bb, k, m, p, n;
            string   s;
            ArrayList  al = new ArrayList();
            c換暦  dt, dt2;
            DATE_CNV  x = new DATE_CNV();

            L l = L.GetInstance();

            s = st;
            switch (s.Substring(0,2))
            {
                // "1:" carries start day, era, first-day number, month label and length, then
                // optional month-label and length pairs. The first span may begin mid-month
                // through 開始日; each later span starts where the previous one ended, with 開始日 1.
                // Example: 1:100,E,15,3,16,4,30 gives month 3 from day 100, numbered from 15, for
                // 16 days, then month 4 from day 116 for 30 days.
                case "1:":
                    s = s.Substring(2);
                    dt = new c換暦();
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.グレゴリオ絶対日 = Convert.ToInt32(s.Substring(0, p));
                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.元号 = s.Substring(0, p);
                    Debug.Assert(dt.元号 != "");
                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.開始日 = Convert.ToInt32(s.Substring(0, p));
                    Debug.Assert((dt.開始日 > 0));

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.月 = s.Substring(0, p);
                    Debug.Assert(dt.月 != "");

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    if (p == -1)
                        dt.日数 = Convert.ToInt32(s);
                    else
                        dt.日数 = Convert.ToInt32(s.Substring(0, p));
                    Debug.Assert((dt.日数 > 0));
                    // Only this layout tolerates an empty table; the other layouts read the last
                    // span unconditionally.
                    if (l.al_元号.Count != 0)
                    {
                        dt2 = (c換暦)l.al_元号[l.al_元号.Count - 1];
                        Debug.Assert(dt2.グレゴリオ絶対日 + dt2.日数 == dt.グレゴリオ絶対日);
                    }
                    l.al_元号.Add(dt);
                    // k tracks the running start day for the extra month pairs.
                    k = dt.グレゴリオ絶対日 + dt.日数;
                    while (p != -1)
                    {
                        s = s.Substring(p + 1);
                        dt2 = new c換暦();
                        p = s.IndexOf(",");
                        Debug.Assert(p != -1);
                        dt2.月 = s.Substring(0, p);
                        Debug.Assert(dt.月 != "");
                        s = s.Substring(p + 1);
                        p = s.IndexOf(",");
                        if (p == -1)
                            dt2.日数 = Convert.ToInt32(s);
                        else
                            dt2.日数 = Convert.ToInt32(s.Substring(0, p));
                        dt2.グレゴリオ絶対日 = k;
                        k += dt2.日数;
                        dt2.元号 = dt.元号;
                        dt2.開始日 = 1;
                        l.al_元号.Add(dt2);
                    }
                    return ;
                // "2:" carries start day, era, then month numbers with 29 days; the remaining
                // months from 1 to 12 get 30. Twelve spans labelled "1" to "12" are appended back
                // to back, with dt reused as the running start.
                case "2:":
                    s = s.Substring(2);
                    dt = new c換暦();
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.グレゴリオ絶対日 = Convert.ToInt32(s.Substring(0, p));
                    dt2 = (c換暦)l.al_元号[l.al_元号.Count - 1];
                    Debug.Assert(dt2.グレゴリオ絶対日 + dt2.日数 == dt.グレゴリオ絶対日);

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.元号 = s.Substring(0, p);
                    Debug.Assert(dt.元号 != "");
                    while (p != -1)
                    {
                        s = s.Substring(p + 1);
                        p = s.IndexOf(",");
                        if(p==-1)
                            al.Add(Convert.ToInt32(s));
                        else
                            al.Add(Convert.ToInt32(s.Substring(0,p)));
                    }
                    // The inner scan stops at the first number above m, so the list must be
                    // ascending or later entries are missed. Example: the list 2,5 makes months 2
                    // and 5 have 29 days, giving a year of 29*2 + 30*10 = 358 days.
                    for (m = 1; m < 13; m++)
                    {
                        n = 0;
                        foreach (int z in al)
                        {
                            if (z == m)
                            {
                                n = 1;
                                break;
                            }
                            if (z > m)
                                break;
                        }
                        dt2 = new c換暦();
                        if (n == 1)
                            dt2.日数 = 29;
                        else
                            dt2.日数 = 30;
                        // dt.グレゴリオ絶対日 advances by each month's length, so the next span starts
                        // where this one ends.
                        dt2.グレゴリオ絶対日 = dt.グレゴリオ絶対日;
                        dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;
                        dt.日数 = dt2.日数;
                        dt2.元号 = dt.元号;
                        dt2.開始日 = 1;
                        dt2.月 = Convert.ToString(m);
                        l.al_元号.Add(dt2);
                    }
                    return;
                // "3:" works like "2:" but has an extra field bb after the era, which must be 1 to
                // 12. The month bb is followed by a 29-day month labelled "閏" plus that number,
                // giving thirteen spans.
                case "3:":
                    s = s.Substring(2);
                    dt = new c換暦();
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.グレゴリオ絶対日 = Convert.ToInt32(s.Substring(0, p));
                    dt2 = (c換暦)l.al_元号[l.al_元号.Count - 1];
                    Debug.Assert(dt2.グレゴリオ絶対日 + dt2.日数 == dt.グレゴリオ絶対日);

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.元号 = s.Substring(0, p);
                    Debug.Assert(dt.元号 != "");
                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    bb = Convert.ToInt32(s.Substring(0, p));
                    if (bb > 0)
                    {
                        Debug.Assert((bb < 13));
                    }
                    else
                    {
                        Debug.Assert(false);
                    }

                    while (p != -1)
                    {
                        s = s.Substring(p + 1);
                        p = s.IndexOf(",");
                        if (p == -1)
                            al.Add(Convert.ToInt32(s));
                        else
                            al.Add(Convert.ToInt32(s.Substring(0, p)));
                    }
                    for (m = 1; m < 13; m++)
                    {
                        n = 0;
                        foreach (int z in al)
                        {
                            if (z == m)
                            {
                                n = 1;
                                break;
                            }
                            if (z > m)
                                break;
                        }
                        dt2 = new c換暦();
                        if (n == 1)
                            dt2.日数 = 29;
                        else
                            dt2.日数 = 30;
                        dt2.グレゴリオ絶対日 = dt.グレゴリオ絶対日;
                        dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;
                        dt.日数 = dt2.日数;
                        dt2.元号 = dt.元号;
                        dt2.開始日 = 1;
                        dt2.月 = Convert.ToString(m);
                        l.al_元号.Add(dt2);
                        // The inserted month is appended right after month bb and moves the
                        // running start on, so months after it shift by 29 days.
                        if (bb == m)
                        {
                            dt2 = new c換暦();
                            dt2.日数 = 29;
                            dt2.グレゴリオ絶対日 = dt.グレゴリオ絶対日;
                            dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;
                            dt.日数 = dt2.日数;
                            dt2.元号 = dt.元号;
                            dt2.開始日 = 1;
                            dt2.月 = "閏" + Convert.ToString(m);
                            l.al_元号.Add(dt2);
                        }
                    }
                    return;
                // "4:" matches "3:" except that the month inserted after bb has 30 days.
                case "4:":
                    s = s.Substring(2);
                    dt = new c換暦();
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.グレゴリオ絶対日 = Convert.ToInt32(s.Substring(0, p));
                    dt2 = (c換暦)l.al_元号[l.al_元号.Count - 1];
                    Debug.Assert(dt2.グレゴリオ絶対日 + dt2.日数 == dt.グレゴリオ絶対日);

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.元号 = s.Substring(0, p);
                    Debug.Assert(dt.元号 != "");
                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    bb = Convert.ToInt32(s.Substring(0, p));
                    if (bb > 0)
                    {
                        Debug.Assert((bb < 13));
                    }
                    else
                    {
                        Debug.Assert(false);
                    }

                    while (p != -1)
                    {
                        s = s.Substring(p + 1);
                        p = s.IndexOf(",");
                        if (p == -1)
                            al.Add(Convert.ToInt32(s));
                        else
                            al.Add(Convert.ToInt32(s.Substring(0, p)));
                    }
                    for (m = 1; m < 13; m++)
                    {
                        n = 0;
                        foreach (int z in al)
                        {
                            if (z == m)
                            {
                                n = 1;
                                break;
                            }
                            if (z > m)
                                break;
                        }
                        dt2 = new c換暦();
                        if (n == 1)
                            dt2.日数 = 29;
                        else
                            dt2.日数 = 30;
                        dt2.グレゴリオ絶対日 = dt.グレゴリオ絶対日;
                        dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;
                        dt.日数 = dt2.日数;
                        dt2.元号 = dt.元号;
                        dt2.開始日 = 1;
                        dt2.月 = Convert.ToString(m);
                        l.al_元号.Add(dt2);
                        if (bb == m)
                        {
                            dt2 = new c換暦();
                            dt2.日数 = 30;
                            dt2.グレゴリオ絶対日 = dt.グレゴリオ絶対日;
                            dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;
                            dt.日数 = dt2.日数;
                            dt2.元号 = dt.元号;
                            dt2.開始日 = 1;
                            dt2.月 = "閏" + Convert.ToString(m);
                            l.al_元号.Add(dt2);
                        }
                    }
                    return;

                // "5:" carries first year nn, era, and the first and last era years bb and _mm;
                // its start is taken from the end of the last span. For each era year k from bb to
                // _mm it appends twelve Gregorian months sized by 月の日数 for year nn, labels them 元号
                // followed by k, stores nn in 西暦, then advances nn by one. Example: bb 3 and _mm 4
                // give 24 spans, labelled era+"3" then era+"4".
                case "5:":
                    s = s.Substring(2);
                    dt = new c換暦();
                    dt2 = (c換暦)l.al_元号[l.al_元号.Count - 1];
                    dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;

                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    nn = Convert.ToInt32(s.Substring(0, p));

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    dt.元号 = s.Substring(0, p);
                    Debug.Assert(dt.元号 != "");

                    s = s.Substring(p + 1);
                    p = s.IndexOf(",");
                    Debug.Assert(p != -1);
                    bb = Convert.ToInt32(s.Substring(0, p));
                    s = s.Substring(p + 1);
                    _mm = Convert.ToInt32(s);
                    for (k = bb; k <= _mm; k++, nn++)
                        for (m = 1; m < 13; m++)
                        {
                            dt2 = new c換暦();
                            dt2.グレゴリオ絶対日 = dt.グレゴリオ絶対日;
                            dt2.元号 = dt.元号 + Convert.ToString(k);
                            dt2.日数 = x.月の日数(nn, m);
                            dt2.月 = Convert.ToString(m);
                            dt2.開始日 = 1;
                            dt2.西暦 = nn;
                            l.al_元号.Add(dt2);
                            dt.グレゴリオ絶対日 = dt2.グレゴリオ絶対日 + dt2.日数;
                        }
                    return;
            }
            // Reached only for an unrecognised prefix; nothing is appended.
            Debug.Assert(false);
            return;
        }
        /// <summary>
        /// Builds al_和暦 from the loaded spans as a three-level QUEUE tree: era, then each era-year
        /// label, then its month spans. It also records each era's lowest and highest Gregorian
        /// YEAR. Spans are walked once in table order, so an era's spans must be adjacent and its
        /// first label must end in "元". Any exception, such as an index error from an empty table,
        /// is shown in a message box and leaves al_和暦 partly built.
        /// </summary>
        public static void 和暦_Set()
        {
            int d;
            c換暦 dt;
            QUEUE これ, dt2, dt3, dt4, dt5;
            DATE_CNV aa = new DATE_CNV();
            
            L l=L.GetInstance();
            d = 0;
            try
            {
                while (true)
                {
                    dt = (c換暦)l.al_元号[d];
                    Debug.Assert(dt.元号.LastIndexOf("元") == dt.元号.Length - 1, "エラー");
                    これ = new QUEUE();
                    // The era node's STR[0] is the label without its final "元" and serves as the
                    // prefix that later labels must share.
                    これ.STR[0] = dt.元号.Substring(0, dt.元号.Length - 1);
                    l.al_和暦.Add(これ);
                    while (true)
                    {
                        // One node for each distinct 元号 label: STR[0] holds the full label and
                        // STR[1] the part after the base name.
                        dt2 = new QUEUE();
                        これ.al_右.Add(dt2);
                        dt2.STR[0] = dt.元号;
                        dt2.STR[1] = dt.元号.Substring(これ.STR[0].Length);
                        // Consecutive spans with the same label become month nodes holding month
                        // label, start day, first-day number and length. Reaching the end of the
                        // table jumps straight to end_roop.
                        while (dt2.STR[0] == dt.元号)
                        {
                            dt3 = new QUEUE();
                            dt3.STR[0] = dt.月;
                            dt3.INT[0] = dt.グレゴリオ絶対日;
                            dt3.INT[1] = dt.開始日;
                            dt3.INT[2] = dt.日数;
                            dt2.al_右.Add(dt3);
                            d++;
                            if (d == l.al_元号.Count)
                                goto end_roop;
                            dt = (c換暦)l.al_元号[d];
                        }
                        // A label no longer than the base name, or one that does not start with
                        // it, begins a new era, and the outer loop then asserts that it ends in
                        // "元".
                        if (dt.元号.Length - 1 < これ.STR[0].Length || これ.STR[0] != dt.元号.Substring(0, これ.STR[0].Length))
                            break;
                    }
                }
                // Year range for each era: INT[0] holds the smallest YEAR and INT[1] the largest,
                // with 0 in INT[0] treated as unset.
                end_roop:
                foreach (QUEUE qq in l.al_和暦)
                {
                    dt4 = (QUEUE)qq.al_右[0];
                    dt5 = (QUEUE)dt4.al_右[0];

                    // TO_DATE turns the first month's start day into YEAR; it also runs TO_STRING
                    // and therefore a 換暦_Search lookup each time.
                    aa.DATE = dt5.INT[0];
                    aa.TO_DATE();
                    if (qq.INT[0] > aa.YEAR || qq.INT[0] == 0)
                        qq.INT[0] = aa.YEAR;

                    if (qq.INT[1] < aa.YEAR)
                        qq.INT[1] = aa.YEAR;

                    dt4 = (QUEUE)qq.al_右[qq.al_右.Count - 1];
                    dt5 = (QUEUE)dt4.al_右[dt4.al_右.Count - 1];

                    // The end point is start + 開始日 - 1 + 日数; a span starting at day S with 開始日 1
                    // and 日数 30 gives S + 30, the first day after the span.
                    aa.DATE = dt5.INT[0] + dt5.INT[1] - 1 + dt5.INT[2];
                    aa.TO_DATE();
                    if (qq.INT[0] > aa.YEAR || qq.INT[0] == 0)
                        qq.INT[0] = aa.YEAR;
                    if (qq.INT[1] < aa.YEAR)
                        qq.INT[1] = aa.YEAR;
                }
            }
            catch (Exception e)
            {
                // Failures are reported to the user rather than rethrown, so the caller continues
                // with whatever was built.
                DialogResult result =
                 MessageBox.Show("例外が発生しました。例外の発生源：" + e.StackTrace + "\n例外の内容：" + e.Message,
                   "エラー",
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Exclamation);
            }

            return;
        }
    }
}
