using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class 画像ファイル : Form
	{
		public 画像ファイル()
		{
		}
	}
}
