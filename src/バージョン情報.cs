using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class バージョン情報 : Form
	{
		public バージョン情報()
		{
		}
	}
}
