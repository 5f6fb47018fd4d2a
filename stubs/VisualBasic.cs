// Microsoft.VisualBasic の代役（Debian の Mono には無い）。
// 本体が呼ぶ Strings.StrConv（Wide / Narrow）と Devices.ComputerInfo（メモリ量）だけを持つ。
// 全角・半角の変換は実際に行い、メモリ量はこのマシンの /proc/meminfo から読む。
using System;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic
{
	public enum VbStrConv
	{
		None = 0,
		Wide = 4,
		Narrow = 8,
	}

	public static class Strings
	{
		// 半角カナ（U+FF61～U+FF9F）と同じ並びの全角文字
		const string 全角カナ = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
		const string 濁音可 = "カキクケコサシスセソタチツテトハヒフヘホ";
		const string 半濁音可 = "ハヒフヘホ";

		/// <summary>
		/// LocaleID is ignored and only Wide and Narrow change the text. The real StrConv applies
		/// the locale and offers further conversions.
		/// </summary>
		public static string StrConv(string str, VbStrConv Conversion, int LocaleID = 0)
		{
			if (str == null) return null;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				if (Conversion == VbStrConv.Wide)
				{
					if (c == ' ') c = '　';
					else if (c >= '!' && c <= '~') c = (char)(c - '!' + '！');
					else if (c >= '\uFF61' && c <= '\uFF9F')
					{
						c = 全角カナ[c - '\uFF61'];
						char n = i + 1 < str.Length ? str[i + 1] : '\0';
						if (n == 'ﾞ' && 濁音可.IndexOf(c) >= 0) { c++; i++; }
						else if (n == 'ﾞ' && c == 'ウ') { c = 'ヴ'; i++; }
						else if (n == 'ﾟ' && 半濁音可.IndexOf(c) >= 0) { c += (char)2; i++; }
					}
				}
				else if (Conversion == VbStrConv.Narrow)
				{
					if (c == '　') c = ' ';
					else if (c >= '！' && c <= '～') c = (char)(c - '！' + '!');
					else if (c == 'ヴ') { sb.Append("ｳﾞ"); continue; }
					else if (全角カナ.IndexOf(c) >= 0) c = (char)('\uFF61' + 全角カナ.IndexOf(c));
					else if (濁音可.IndexOf((char)(c - 1)) >= 0) { sb.Append((char)('\uFF61' + 全角カナ.IndexOf((char)(c - 1)))).Append('ﾞ'); continue; }
					else if (半濁音可.IndexOf((char)(c - 2)) >= 0) { sb.Append((char)('\uFF61' + 全角カナ.IndexOf((char)(c - 2)))).Append('ﾟ'); continue; }
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}

namespace Microsoft.VisualBasic.Devices
{
	public class ComputerInfo
	{
		public ulong TotalPhysicalMemory { get { return 値("MemTotal:"); } }
		public ulong AvailablePhysicalMemory { get { return 値("MemAvailable:"); } }
		/// <summary>
		/// This stub returns RAM plus swap, whereas the real TotalVirtualMemory reports the
		/// process's virtual address space.
		/// </summary>
		public ulong TotalVirtualMemory { get { return 値("MemTotal:") + 値("SwapTotal:"); } }
		public ulong AvailableVirtualMemory { get { return 値("MemAvailable:") + 値("SwapFree:"); } }

		// /proc/meminfo の「項目: n kB」をバイトで返す
		static ulong 値(string 項目)
		{
			foreach (string 行 in File.ReadAllLines("/proc/meminfo"))
				if (行.StartsWith(項目))
					return ulong.Parse(行.Substring(項目.Length).Replace("kB", "").Trim()) * 1024;
			return 0;
		}
	}
}

namespace Microsoft.VisualBasic.CompilerServices
{
	// 本体の using が名前空間を求めるだけで、型は呼ばれない。
	internal static class 名前空間 { }
}
