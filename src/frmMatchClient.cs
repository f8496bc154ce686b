using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 加盟商: lists t_MatchClient with each franchise client's name (t_Client).
	/// </summary>
	public class frmMatchClient : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcList;
		private DevExpress.XtraGrid.Views.Grid.GridView gvList;

		public frmMatchClient()
		{
			this.gcList = new DevExpress.XtraGrid.GridControl();
			this.gvList = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcList.MainView = this.gvList;
			this.gcList.Dock = DockStyle.Fill;
			this.gvList.GridControl = this.gcList;
			this.gvList.OptionsBehavior.Editable = false;
			this.gvList.OptionsView.ShowGroupPanel = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.gcList);
			this.Name = "frmMatchClient";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "加盟商";
			this.KeyDown += new KeyEventHandler(this.frmMatchClient_KeyDown);
			this.Load += new EventHandler(this.frmMatchClient_Load);
		}

		private void frmMatchClient_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select a.F_MClientNum,c.F_ClientName,a.F_PClientNum from t_MatchClient a left join t_Client c on a.F_MClientNum = c.F_ClientNum order by a.F_MClientNum");
			if (ds != null) gcList.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmMatchClient_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				frmHelpMe f = new frmHelpMe();
				f.strName = this.Name;
				f.ShowDialog();
				f.Dispose();
			}
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
