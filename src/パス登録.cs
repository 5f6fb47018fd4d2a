using System;
using System.Drawing;
using System.Windows.Forms;

namespace 家系
{
	public partial class パス登録 : Form
	{
		public パス登録()
		{
		}
	}
}
