using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 收银点: lists t_ShopFlag, the tills of this shop.
	/// </summary>
	public class frmShopFlagList : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcList;
		private DevExpress.XtraGrid.Views.Grid.GridView gvList;

		public frmShopFlagList()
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
			this.Name = "frmShopFlagList";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "收银点";
			this.KeyDown += new KeyEventHandler(this.frmShopFlagList_KeyDown);
			this.Load += new EventHandler(this.frmShopFlagList_Load);
		}

		private void frmShopFlagList_Load(object sender, EventArgs e)
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			DataSet ds = new Base().GetDs("select F_Flag,F_FlagName from t_ShopFlag where F_ShopNum = '" + sShop + "' order by F_Flag");
			if (ds != null) gcList.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmShopFlagList_KeyDown(object sender, KeyEventArgs e)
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
