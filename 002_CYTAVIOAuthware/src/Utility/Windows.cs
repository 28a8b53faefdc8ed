/*
 * Restarts the machine by launching shutdown.exe with the restart flag and a zero-second delay.
 */
using System.Diagnostics;

namespace CYTAVIO.Authware.Utility
{
    /// <summary>
    /// 系统操作
    /// </summary>
    public static class Windows
    {
        /// <summary>
        /// 立即重启计算机
        /// </summary>
        public static void Reboot()
        {
            Process.Start("shutdown.exe", "/r /t 0");
        }
    }
}
