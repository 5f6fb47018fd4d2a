/*
 * Finds the running process named EXCEL with the latest start time, skipping this program's own
 * process, and returns its ID or -1 when there is none.
 */
using System;
using System.Diagnostics;

namespace 家系
{
    public static partial class Program
    {
        /// <summary>
        /// 今起動したエクセル（最も新しく起動した EXCEL プロセス）のプロセスIDを返す。無い時は -1。
        /// </summary>
        public static int エクセルプロセス取得()
        {
            int i_id = -1;
            DateTime dt_start = DateTime.MinValue;
            int i_自分 = Process.GetCurrentProcess().Id;

            foreach (Process p in Process.GetProcessesByName("EXCEL"))
            {
                if (p.Id == i_自分) continue;
                // The first candidate is always taken; a later one replaces it only when it
                // started more recently.
                if (i_id == -1 || p.StartTime > dt_start)
                {
                    i_id = p.Id;
                    dt_start = p.StartTime;
                }
            }
            return i_id;
        }
    }
}
