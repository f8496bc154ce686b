/*
 * Starts the program: settings load first, then the account dialog and the sign-in each can end
 * it, and only when both succeed does the main window run.
 */
using System;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
    static class Program
    {
        /// <summary>
        /// Settings from Set.INI, the account set, sign-in, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            SysVar.LoadSettings();
            frmAccount fa = new frmAccount();
            DialogResult dr = fa.ShowDialog();
            fa.Dispose();
            if (dr != DialogResult.OK)
                return;
            // Any result other than 1 ends the program before the main window opens.
            if (new SysClass().ReLogin(false) != 1)
                return;
            PosClass.DoGetSoftInfo();
            Application.Run(new frmMain());
        }
    }
}
