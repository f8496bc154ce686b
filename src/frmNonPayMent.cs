/*
 * A small notice dialog built in code rather than in a designer file: a fixed first line, a second
 * label for the caller to fill, and one OK button.
 */
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Pay-per-use notice shown at sign-in; the caller writes the days and uses left into label2.
    /// </summary>
    public class frmNonPayMent : BaseClass.frmDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        /// <summary>
        /// label2 is public and starts with no text; whatever the caller writes there before
        /// showing the dialog appears under the fixed line.
        /// </summary>
        public Label label2;
        private Button btnOK;

        public frmNonPayMent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Text = "本系统为按次付费版本。";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 48);
            // The button carries DialogResult and is also the AcceptButton, so a click or Enter
            // closes a modal showing with DialogResult.OK without any handler.
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(150, 86);
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(380, 124);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.btnOK });
            this.Name = "frmNonPayMent";
            this.Text = "提示";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
