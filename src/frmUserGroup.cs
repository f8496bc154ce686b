using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 用户组: lists t_PosUserGroup, the user groups of this shop.
	/// </summary>
	public class frmUserGroup : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcList;
		private DevExpress.XtraGrid.Views.Grid.GridView gvList;

		public frmUserGroup()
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
			this.Name = "frmUserGroup";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "用户组";
			this.KeyDown += new KeyEventHandler(this.frmUserGroup_KeyDown);
			this.Load += new EventHandler(this.frmUserGroup_Load);
		}

		private void frmUserGroup_Load(object sender, EventArgs e)
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			DataSet ds = new Base().GetDs("select F_Group,F_ShopNum from t_PosUserGroup where F_ShopNum = '" + sShop + "' order by F_Group");
			if (ds != null) gcList.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmUserGroup_KeyDown(object sender, KeyEventArgs e)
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
