/*
 * Keeps a startup entry for this program under the current user's Run registry key, with the
 * executable path as its value. DoCheckRegedit reads the entry and, when iFlag is 1 and the value
 * differs, passes the rewrite to DoAutoStart, which writes or removes it.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace POS.Class
{
    /// <summary>
    /// 随系统启动(当前用户注册表 Run 项)
    /// </summary>
    public static class SysAutoStart
    {
        const string sRun = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>iFlag 为 1 且 Run 项不是本程序时写入</summary>
        public static void DoCheckRegedit(int iFlag, string sName)
        {
            // CreateSubKey opens the key, or creates it if absent. A missing value reads as empty,
            // which differs from the path and so causes a write.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(sRun))
                if (iFlag == 1 && (string)key.GetValue(sName, "") != Application.ExecutablePath)
                    DoAutoStart(1, sName);
        }

        /// <summary>iFlag 1 写入 Run 项, 0 删除</summary>
        public static void DoAutoStart(int iFlag, string sName)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(sRun))
            {
                if (iFlag == 1) key.SetValue(sName, Application.ExecutablePath);
                else key.DeleteValue(sName, false);
            }
        }
    }
}
