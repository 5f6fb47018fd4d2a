using System.IO;
using Xunit;
using 家系;

namespace 家系.Tests
{
    public class 起動
    {
        // J01: GET_EXCEL → GET_DATA が見本の家系シートと付随情報シートを読む
        [Fact]
        public void J01_見本のブックを読む()
        {
            Program.L l = 共通.新規L();
            Assert.Null(共通.読込(Path.Combine(共通.見本, "sample.xlsx")));
            Assert.Equal(9, l.al_PERSONAL.Count);
            Program.PERSONAL 翔 = 共通.人(l, "山田翔");
            Assert.Equal("男", 翔.sex);
            Assert.Equal(2, l.s_付随情報.al_付随情報.Count);
            System.Console.WriteLine(System.Windows.Forms.Application.StartupPath);
        }
    }
}
