using System.Data;
using System.Windows.Forms;
using POS.Class;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace POS.Tests
{
    /// <summary>Signs in through the program's own login dialog, as the start does.</summary>
    public static class Session
    {
        public static void SignIn(string uid = "admin", string psw = "123")
        {
            if (SysVar.sUID == uid)
                return;
            SysVar.sUID = "";
            using (new Ui(f =>
            {
                Ui.Get<DevExpress.XtraEditors.TextEdit>(f, "txtUID").Text = uid;
                Ui.Get<DevExpress.XtraEditors.TextEdit>(f, "txtPsw").Text = psw;
                Ui.Call(f, "txtUID_Leave", null, null);
                Ui.Call(f, "btnOK_Click", null, null);
            }))
                Assert.Equal(1, new SysClass().ReLogin(false));
            Assert.Equal(uid, SysVar.sUID);
        }

        /// <summary>Signs in and shows the main window as the start does; the windows its load opens
        /// (licence notice, lost members) are answered.</summary>
        public static frmMain Main(string uid = "admin")
        {
            SignIn(uid);
            frmMain m = new frmMain();
            using (new Ui())
            {
                m.Show();
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            }
            return m;
        }

        /// <summary>A value from the current server.</summary>
        public static object Scalar(string sql, params object[] args)
        {
            DataSet ds = new Base().GetDs(sql, args);
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0];
        }
    }
}
