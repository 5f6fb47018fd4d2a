/*
 * Tests how Get_ini_File fills the shared Program.L from ini text, and how malformed entries stop
 * the load with a specific st_ERR message. The ini text reaches the reader through 共通.ini読込, which
 * writes it as CP932 to a work file. The sample test loads the bundled workbook and ini together.
 * The format test starts from a fresh L and checks the parsed font, colour, paper and fixed-text
 * values. The error theory puts each single line under a [家系図] section and compares the returned
 * message exactly.
 */
using System.Drawing;
using Xunit;
using 家系;

namespace 家系.Tests
{
    /// <summary>J01 の ini 読込（Get_ini_File）と、その規則・エラー。</summary>
    public class ini
    {
        // J01: 見本の ini（CP932）から 主人公・行事・付随情報 を読む
        [Fact]
        public void J01_見本のiniを読む()
        {
            // 見本L reads both sample.xlsx and sample.ini, so these assertions mix values from the
            // workbook and from the ini.
            Program.L l = 共通.見本L();
            Assert.Equal("山田太郎", l.personal.p.org_name);
            Assert.False(l.b_same_printer);                       // 印刷イメージ表示=画面
            Assert.Equal(new object[] { "山田健" }, l.al_誕生日.ToArray());
            Assert.False(l.b_誕生日死亡者を除く);
            Assert.Single(l.s_付随情報.付随位置.al_左);
            Assert.Equal(4, l.s_付随情報.付随位置.al_右.Count);
            // Index 1 of the right-side list is the image entry of the sample, and the cast
            // expects al_右 to hold 付随情報明細 items.
            Program.付随情報明細 画像 = (Program.付随情報明細)l.s_付随情報.付随位置.al_右[1];
            Assert.Equal("C", 画像.列);
            Assert.Equal("画像", 画像.種類);
            Assert.Equal(40, 画像.高さ);
        }

        // ini の値の書式: フォント（GET_Font）、色、用紙（set_papersize）、固定情報（GET_HEADER）、主人公の添え字
        [Fact]
        public void ini_書式の読込()
        {
            Program.L l = 共通.新規L();
            // "山田(2)" splits into name 山田 and suffix 2. The テキスト1 value contains a CRLF inside its
            // quotes, and the reader must keep it as part of the text, not treat it as the end of
            // the entry.
            Assert.Null(共通.ini読込("\"主人公=山田(2)\"\r\n\"主人公フォント=IPAゴシック,12,Bold|Italic\"\r\n\"男性色=255,1,2,3\"\r\n"
                + "\"用紙=PDF,A4,827,1169,横\"\r\n\"テキスト1=5,N,100,200,IPAゴシック,10,Regular,255,0,0,0,Y,テキスト,0,0,一行目\r\n二行目\"\r\n"));
            Assert.Equal("山田", l.personal.p.name);
            Assert.Equal(2, l.personal.p.suffix);
            Assert.Equal(12f, l.f_name.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, l.f_name.Style);
            Assert.Equal(Color.FromArgb(255, 1, 2, 3), l.c_man_name);
            Assert.Equal("PDF", l.st_PrinterName);
            Assert.Equal("A4", l.papersize.PaperName);
            Assert.Equal(1169, l.papersize.Height);
            Assert.False(l.b_tate);
            Program.HEADER h = (Program.HEADER)l.al_HEADER[0];
            Assert.Equal("一行目\r\n二行目", h.TEXT);
            // 200 is the fourth comma field of テキスト1. The error case "テキスト1=5,N,100" stops after
            // three fields and reports LEFT as unset.
            Assert.Equal(200, h.LEFT);
            Assert.True(h.OUT);
        }

        // ini の誤りは st_ERR で読込を止める
        [Theory]
        [InlineData("[付属情報]", "iniファイルの「付属」を全て「付随」にして下さい。")]
        [InlineData("\"不明=1\"", "iniファイルの項目「不明」がエラーです。")]
        [InlineData("\"主人公=山田(x)\"", "iniファイルの「主人公」がエラー(添え字変換エラー)です。")]
        [InlineData("\"優先表示=長男\"", "iniファイルの「優先表示」の設定がエラーです。")]
        [InlineData("\"男性色=255,0,300,0\"", "iniファイルの「男性色」の設定が(G値0～255以外)です。")]
        [InlineData("\"補正係数=3\"", "iniファイルの「補正係数」が 0.5～2 以外(3)です。")]
        [InlineData("\"氏名高さ(半分)=10\"", "iniファイルの「氏名高さ(半分)」が20未満です。")]
        [InlineData("\"主人公フォント=IPAゴシック,9,Fat\"", "iniファイルの「主人公フォント」の設定が(フォントスタイルエラー)です。")]
        [InlineData("\"用紙=PDF,A4,827,1169,斜め\"", "iniファイルの「用紙」の「用紙方向」がエラーです。")]
        [InlineData("\"行事=Y,Y,Y,N,20000,Y,N,N,Y,Y\"", "iniファイルの「誕生日上限年齢」が0～10000以外です。")]
        [InlineData("\"学校=塾\"", "iniファイルの「学校」が想定値以外です。")]
        [InlineData("\"左付随情報1=Y,A,文章,0,100,100,1,Y,N,Y,Y,IPAゴシック,9,Regular,255,0,0,0\"", "付随情報.列「A」がエラーです。")]
        [InlineData("\"右付随情報1=Y,,誕生日,0,30,100,1,Y,N,N,N,IPAゴシック,9,Fat,255,0,0,0\"", "フォントスタイルエラーです。")]
        [InlineData("\"テキスト1=5,N,100\"", "iniファイルの「テキスト」の設定が(iniファイルの「LEFT」が設定されていません。(100))です。")]
        public void ini_エラー(string 行, string 期待)
        {
            // Resetting L keeps settings from an earlier test from leaking into this one, so only
            // the single line under test can raise the error.
            共通.新規L();
            Assert.Equal(期待, 共通.ini読込("[家系図]\r\n" + 行 + "\r\n"));
        }
    }
}
