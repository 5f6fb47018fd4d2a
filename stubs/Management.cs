// System.Management の代役（Mono の WMI は NotImplementedException を投げる）。
// 本体が発行する "Select * from Win32_Printer" だけに、このマシンのプリンタ
// （System.Drawing.Printing.PrinterSettings.InstalledPrinters、CUPS）で答える。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace System.Management
{
	public class ManagementObject
	{
		readonly Dictionary<string, object> 属性 = new Dictionary<string, object>();
		public object this[string propertyName] { get { return 属性[propertyName]; } internal set { 属性[propertyName] = value; } }
	}

	public class ManagementObjectCollection : IEnumerable
	{
		internal readonly List<ManagementObject> 一覧 = new List<ManagementObject>();
		public IEnumerator GetEnumerator() { return 一覧.GetEnumerator(); }
	}

	public class ManagementObjectSearcher : IDisposable
	{
		readonly string 照会;
		public ManagementObjectSearcher(string queryString) { 照会 = queryString; }

		public ManagementObjectCollection Get()
		{
			// Any query that does not end in "from Win32_Printer" throws NotSupportedException
			// here, whereas real WMI runs any WQL query.
			if (!照会.Trim().EndsWith("from Win32_Printer", StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException(照会);
			ManagementObjectCollection c = new ManagementObjectCollection();
			foreach (string 名前 in PrinterSettings.InstalledPrinters)
			{
				ManagementObject o = new ManagementObject();
				o["Name"] = 名前;
				c.一覧.Add(o);
			}
			return c;
		}

		public void Dispose() { }
	}
}
