// Base forms of the program's windows (own base library).
using System.Drawing;
using System.Windows.Forms;

namespace BaseClass
{
    /// <summary>
    /// Base of every window: the form sees keys before the focused editor (KeyPreview), so each
    /// subclass's KeyDown handler gets F1/F5/Esc; 宋体 9pt, the font the designers measured with.
    /// </summary>
    public class frmBase : Form
    {
        public frmBase()
        {
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Dialog: fixed border, centred on the screen, no taskbar button; Esc closes it when the
    /// subclass's own key handler has not taken the key.
    /// </summary>
    public class frmDialog : frmBase
    {
        public frmDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Escape && !IsDisposed) Close();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
