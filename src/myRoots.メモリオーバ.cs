using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;

namespace 家系
{
    public partial class myRoots : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns false when the size estimate fits in available physical memory; otherwise warns
        /// the user, halves the shared scale factor and returns true.
        /// </summary>
        bool メモリオーバ(System.Drawing.Point p)
        {
            Program.L L1 = Program.L.GetInstance();
            // The long casts keep width times height from overflowing int before the multiply by
            // 32; 1000×1000 gives 32,000,000.
            double bit = (long)p.X * (long)p.Y *32;
            long TotalPhysical;
            long AvailablePhysical;
            long TotalVirtual;
            long AvailableVirtual;

            ComputerInfo objComputerInfo = new ComputerInfo();

            TotalPhysical = (long)objComputerInfo.TotalPhysicalMemory;
            AvailablePhysical = (long)objComputerInfo.AvailablePhysicalMemory;


            TotalVirtual = (long)objComputerInfo.TotalVirtualMemory;
            AvailableVirtual = (long)objComputerInfo.AvailableVirtualMemory;



            if (bit < AvailablePhysical) return false;
            MessageBox.Show("現在の倍率(" +Convert.ToString(L1.d_倍率) + ")では十分なメモリが有りません。\n倍率を半分に設定しますので\n「再描画メニュー」をクリックして下さい。","エラー");
            // Halving truncates to two decimals: 1.5 becomes 0.75, then 0.75 becomes 0.37.
            L1.d_倍率 = Math.Floor(L1.d_倍率 * 100.0 / 2.0) / 100.0;
            if(s_表示条件 != null )s_表示条件.倍率変更();
            // Resets the stored point to the origin.
            s_old_p = new Point(0,0);
            return true;

        }


    }
}
