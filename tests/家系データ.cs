/*
 * Tests the workbook reader, GET_EXCEL followed by GET_DATA, on the bundled sample and on small
 * sheets built by 共通.ブック作成. It also checks age calculation and date validation. Theory rows join
 * several data rows with "|", which are split into separate sheet rows after the header, so the
 * first data row is sheet row 2. Each row error is matched by its exact st_ERR text, while date
 * checks compare only the start of the message.
 */
using System.IO;
using Xunit;
using 家系;

namespace 家系.Tests
{
    /// <summary>J01 起動・データ読込, J04 再描画 の読込と、GET_DATA の規則。</summary>
    public class 家系データ
    {
        /// <summary>
        /// Columns A to K. Column K may instead be 強調, which moves 備考 to column L.
        /// </summary>
        const string 見出し = "父親名,母親名,順序,子名,読み,性別,誕生日,死亡日,生存フラグ,実養子,備考";

        // J01: GET_EXCEL → GET_DATA が見本の家系シートと付随情報シートを読む
        [Fact]
        public void J01_見本のブックを読む()
        {
            Program.L l = 共通.新規L();
            Assert.Null(共通.読込(Path.Combine(共通.見本, "sample.xlsx")));
            Assert.Equal(9, l.al_PERSONAL.Count);
            Program.PERSONAL 翔 = 共通.人(l, "山田翔"), 一郎 = 共通.人(l, "山田一郎");
            Assert.Equal("男", 翔.sex);
            Assert.Equal("やまだしょう", 翔.reading);
            // Two parents above 山田翔, the adoptive 太郎 and 春子, as the comment states, and HLC is 1
            // for him.
            Assert.Equal(2, 翔.al_upper.Count);            // 養親 太郎 と 春子
            Assert.Equal(1, 翔.HLC);
            Assert.Equal(2, 一郎.al_lower.Count);
            Assert.Equal("2010/3/1", 一郎.deathday.MOJI);
            Assert.Equal(0, 一郎.alive_flag);
            Assert.Equal(2, l.s_付随情報.al_付随情報.Count);
            Program.QUEUE 付随 = (Program.QUEUE)l.s_付随情報.al_付随情報[0];
            Assert.Equal("山田一郎", 付随.STR[0]);
            Assert.Equal("農業を営む", 付随.al_左[0]);
        }

        // GET_DATA: 不正な行は、その行番号と項目を示す st_ERR で止まる
        [Theory]
        [InlineData(",,,山田(x),,男", "家系シートの2行目の「子名」がエラー(添え字変換エラー)です。")]
        [InlineData(",,,山田(0),,男", "家系シートの2行目の「子名」がエラー(添え字1～以外)です。")]
        [InlineData(",,x,山田,,男", "家系シートの2行目の「順序」がエラー(x)です。")]
        [InlineData(",,,山田,,X", "家系シートの2行目の「性別」が「男」もくは「女」でありません。")]
        [InlineData(",,,山田", "家系シートの2行目の「性別」が未設定です。")]
        [InlineData("父,母,,,よみ", "家系シートの2行目の子名無設定の時、「読み」がエラーです。")]
        [InlineData(",,,山田,,男,1950/2/30", "家系シートの2行目の「誕生日」がエラーです(日(>28)エラー)。")]
        [InlineData(",,,山田,,男,1950/1/1,1949/1/1", "家系シートの2行目の「死亡日」が「誕生日」より前です。")]
        [InlineData(",,,山田,,男,,,2", "家系シートの2行目の「生存フラグ」がエラーです。")]
        [InlineData("父,母,1,子,,男,,,,養子", "家系シートの2行目の養子関係は1名毎です。")]
        [InlineData(",,,山田,,男|,,,山田,,女", "家系シートの3行目がエラー(性別不一致)です。")]
        [InlineData(",,,花,,女|花,,1,子,,男,,,,実子", "家系シートの3行目の「父親名」がエラー(性別不一致)です。")]
        [InlineData("父,母,1,子,,男|父2,,1,子,,,,,,養子", "家系シートの2行目の子名が3人以上の親を持っています。")]
        [InlineData("父,母,1,子,,男|父2,母2,1,子,,男", "家系シートの3行目の子名が複数の両親を持っています。")]
        [InlineData("甲,乙,1,丙,,男|丙,丁,1,甲,,男", "家系シートの2行目の(丙)と(甲)の親子関係がループしています。")]
        public void GET_DATA_行エラー(string 行, string 期待)
        {
            共通.新規L();
            // For example, "父,母,1,子,,男|父2,母2,1,子,,男" becomes the header plus two rows. The second
            // row sits at sheet row 3, the row the error names.
            string[] 行一覧 = (見出し + "|" + 行).Split('|');
            Assert.Equal(期待, 共通.読込(共通.ブック作成(行一覧)));
        }

        // GET_DATA: 見出しの検査（K列は 備考 か 強調、強調の時は L列が 備考）
        [Theory]
        [InlineData("父親名,母親名,順序,子名,読み,性別,誕生日,死亡日,生存,実養子", "見出しが「生存フラグ」ではありません。")]
        [InlineData(見出し + "X", "見出しが「備考」,「強調」ではありません。")]
        [InlineData("父親名,母親名,順序,子名,読み,性別,誕生日,死亡日,生存フラグ,実養子,強調,メモ", "見出しが「備考」ではありません。")]
        public void GET_DATA_見出しエラー(string 見出し行, string 期待)
        {
            共通.新規L();
            Assert.Equal(期待, 共通.読込(共通.ブック作成(見出し行, ",,,山田,,男")));
        }

        // GET_DATA: 強調見出しの時、K列 1 で強調、L列が備考。実養子の空欄は片親なら養子
        [Fact]
        public void GET_DATA_強調列と片親の養子()
        {
            Program.L l = 共通.新規L();
            // 強調 is inserted before 備考, giving 12 columns. In the data row, K is 1 (emphasised), L
            // is メモ (remarks), and 実養子 is empty with only a father given, which makes
            // blood_relation 0.
            Assert.Null(共通.読込(共通.ブック作成(見出し.Replace("備考", "強調,備考"), ",,,父,,男", "父,,1,子,,男,1950/4/1,,1,,1,メモ")));
            Program.PERSONAL 子 = 共通.人(l, "子");
            Assert.True(子.b_強調);
            Assert.Equal("メモ", 子.remarks);
            Assert.Equal(0, ((Program.CHILD)l.al_CHILD[0]).blood_relation);
        }

        // CALC_AGE: 2 月 29 日に亡くなった人も、閏年でない年に戻って小数の満年齢
        [Fact]
        public void 満年齢_2月29日に死亡()
        {
            共通.新規L();
            Program.PERSONAL p = new Program.PERSONAL();
            p.birthday.MOJI = "1950/10/10";
            p.deathday.MOJI = "2020/2/29";
            Assert.Null(p.birthday.INP_DATE_CHECK());
            Assert.Null(p.deathday.INP_DATE_CHECK());
            Program.CALC_AGE(p);
            // Only one decimal is expected: 69 whole years from 1950/10/10, plus the part of the
            // year up to 2020/2/29.
            Assert.Equal(69.3, p.age);
        }

        // set_PERSONAL: ブックの最初の人も、読込で満年齢を算出する
        [Fact]
        public void 満年齢_最初の人()
        {
            Program.L l = 共通.新規L();
            Assert.Null(共通.読込(共通.ブック作成(見出し, ",,,山田,,男,1950/1/1,2000/1/1,0")));
            // 1950/1/1 to 2000/1/1 is exactly 50 years. The person is in the book's first data
            // row.
            Assert.Equal(50, 共通.人(l, "山田").age);
        }

        // 日付の検査（DATE_CNV.INP_DATE_CHECK）: 年・年月・年月日、閏年
        [Theory]
        [InlineData("2000/2/29", null)]
        [InlineData("1900/2/29", "日(>28)エラー")]
        [InlineData("2004/2/30", "日(>29)エラー")]
        [InlineData("1999/4/31", "日(>30)エラー")]
        [InlineData("1999/1/32", "日(1～31)エラー")]
        [InlineData("1999/13", "月(1～12)エラー")]
        [InlineData("-5", "紀元前は指定出来ません。")]
        [InlineData("昭和30", "西暦-数値変換エラー")]
        [InlineData("1999/x", "月-数値変換エラー")]
        [InlineData("1999/1/x", "日-数値変換エラー")]
        public void 日付の検査(string 日付, string 期待)
        {
            共通.新規L();
            Program.DATE_CNV d = new Program.DATE_CNV();
            d.MOJI = 日付;
            string 結果 = d.INP_DATE_CHECK();
            // A valid date returns null. For invalid ones only the start of the message is
            // compared, so any further text after it does not matter.
            if (期待 == null) Assert.Null(結果);
            else Assert.StartsWith(期待, 結果);
        }
    }
}
