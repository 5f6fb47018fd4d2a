using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 付随除外 : Form
	{
		public 付随除外()
		{
		}
	}
}
