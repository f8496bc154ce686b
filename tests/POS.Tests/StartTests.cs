using System.Windows.Forms;
using POS.Class;
using Xunit;

namespace POS.Tests
{
    /// <summary>The start: account set, then sign-in.</summary>
    public class StartTests
    {
        [Fact]
        public void AccountSetIsChosenAndVersionChecked()
        {
            frmAccount fa = new frmAccount();
            DialogResult dr;
            // Presses OK once the account form shows, so ShowDialog returns without user input.
            using (new Ui(f => Ui.Call(f, "sbOK_Click", null, null)))
                dr = fa.ShowDialog();
            Assert.Equal(DialogResult.OK, dr);
            Assert.Equal("POSDB", SysVar.sDB);
        }

        [Fact]
        public void SignInWithWrongPasswordIsRefused()
        {
            SysVar.sUID = "";
            using (Ui ui = new Ui(f =>
            {
                Ui.Get<DevExpress.XtraEditors.TextEdit>(f, "txtUID").Text = "admin";
                Ui.Get<DevExpress.XtraEditors.TextEdit>(f, "txtPsw").Text = "999";
                Ui.Call(f, "btnOK_Click", null, null);
                // Cancel closes the form after the refusal; without it ReLogin would not return.
                Ui.Call(f, "btnCancel_Click", null, null);
            }, Ui.Ok))
            {
                // A refused sign-in returns 0 and shows a message.
                Assert.Equal(0, new SysClass().ReLogin(false));
                Assert.NotEmpty(ui.Messages);
            }
            // A proper sign-in afterwards sets the shop again.
            Session.SignIn();
            Assert.Equal("0002", SysVar.sShopID);
        }
    }
}
