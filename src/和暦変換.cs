using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 和暦変換 : Form
	{
		public 和暦変換()
		{
		}
	}
}
