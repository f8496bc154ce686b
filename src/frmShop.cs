using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 店铺: lists t_Shop with area and shop type names.
	/// </summary>
	public class frmShop : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcList;
		private DevExpress.XtraGrid.Views.Grid.GridView gvList;

		public frmShop()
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
			this.Name = "frmShop";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "店铺";
			this.KeyDown += new KeyEventHandler(this.frmShop_KeyDown);
			this.Load += new EventHandler(this.frmShop_Load);
		}

		private void frmShop_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select a.F_ShopNum,a.F_ShopName,a.F_Use,a.F_MClientNum,r.F_AreaName,t.F_ShopTypeName from t_Shop a left join t_Area r on a.F_AreaNum = r.F_AreaNum "
				+ "left join t_ShopType t on a.F_ShopTypeNum = t.F_ShopTypeNum order by a.F_ShopNum");
			if (ds != null) gcList.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmShop_KeyDown(object sender, KeyEventArgs e)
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
