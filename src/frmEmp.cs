using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 员工: lists t_Employee, the employees of this shop.
	/// </summary>
	public class frmEmp : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcList;
		private DevExpress.XtraGrid.Views.Grid.GridView gvList;

		public frmEmp()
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
			this.Name = "frmEmp";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "员工";
			this.KeyDown += new KeyEventHandler(this.frmEmp_KeyDown);
			this.Load += new EventHandler(this.frmEmp_Load);
		}

		private void frmEmp_Load(object sender, EventArgs e)
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			DataSet ds = new Base().GetDs("select F_EmployeeNum,F_EmployeeName from t_Employee where F_ShopNum = '" + sShop + "' order by F_EmployeeNum");
			if (ds != null) gcList.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmEmp_KeyDown(object sender, KeyEventArgs e)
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
