/*
 * Dialog that words a licence notice from the first EndDate row of t_Awoke. On load it reads the
 * table, and returns with the label empty if the DataSet is null or has no rows. Otherwise it
 * compares the date with the time from SysVar.GetDateTime and picks either the expired wording or
 * the coming-expiry wording. The OK button answers Enter and closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Licence notice: shows the end date of use from t_Awoke when it is past or less than a month away.
    /// </summary>
    public class frmTestInfo : BaseClass.frmDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button btnOK;

        public frmTestInfo()
        {
            this.label1 = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 24);
            // With DialogResult set, a click closes a modally shown dialog without any Click
            // handler.
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(150, 80);
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(380, 118);
            this.Controls.AddRange(new Control[] { this.label1, this.btnOK });
            this.Name = "frmTestInfo";
            this.Text = "使用期限提示";
            this.Load += new EventHandler(this.frmTestInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmTestInfo_Load(object sender, EventArgs e)
        {
            DataSet ds = PosData.GetPosDataSet("select EndDate from t_Awoke");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return;
            DateTime endDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"]);
            // The comparison includes the time of day, so an end date equal to or later than now
            // takes the second, not-yet-expired message.
            if (endDate < POS.Class.SysVar.GetDateTime())
                label1.Text = "本软件的使用期限已于" + endDate.ToLongDateString() + "到期，请及时与供应商联系！";
            else
                label1.Text = "本软件的使用期限将于" + endDate.ToLongDateString() + "到期，请及时与供应商联系！";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
