/*
 * Shows a read-only grid of members who still have stored value but whose expiry date has already
 * passed. The list is loaded once when the form opens. This is the same condition that frmMain's
 * DoLostVIP uses to count them.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Lists the members whose stored value has passed its expiry date (the query frmMain's DoLostVIP counts).
    /// </summary>
    public class frmLostVIPInfo : BaseClass.frmDialog
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public frmLostVIPInfo()
        {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridView1.OptionsBehavior.Editable = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.Controls.Add(this.gridControl1);
            this.Name = "frmLostVIPInfo";
            this.Text = "储值已过期的会员";
            this.Load += new EventHandler(this.frmLostVIPInfo_Load);
        }

        private void frmLostVIPInfo_Load(object sender, EventArgs e)
        {
            // The cut-off is the time given by SysVar.GetDateTime, passed to the query as @p0.
            DateTime dtNow = POS.Class.SysVar.GetDateTime();
            // Selects members with a positive F_VIPMoney and an F_OverDate that is above the fixed
            // lower bound and earlier than @p0. Expiry dates at or below that bound are left out.
            string strSQL = "SELECT F_VIPNum,F_VIPName,F_Tel,F_VIPMoney,F_OverDate FROM t_VIPClient WHERE F_VIPMoney>0 AND F_OverDate>'2000-01-01' and F_OverDate <@p0";
            DataSet ds = PosData.GetPosDataSet(strSQL, dtNow);
            // If the query returns no DataSet, the grid stays empty and no message is shown.
            if (ds != null)
                gridControl1.DataSource = ds.Tables[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
