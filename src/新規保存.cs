using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 新規保存 : Form
	{
		public 新規保存()
		{
		}
	}
}
