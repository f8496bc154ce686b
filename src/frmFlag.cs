using System.Drawing;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// "Please wait" window shown (Show + Update) while a long job runs on the UI thread; label1
    /// carries the caller's text.
    /// </summary>
    public class frmFlag : BaseClass.frmBase
    {
        public System.Windows.Forms.Label label1;
        /// <summary>Set by the caller (false when switching back online).</summary>
        public bool boo = true;

        public frmFlag()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label1.Dock = DockStyle.Fill;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Text = "正在处理数据，请稍候...";
            this.ClientSize = new Size(360, 80);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Name = "frmFlag";
            this.Text = "请稍候";
            this.UseWaitCursor = true;
        }
    }
}
