using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 未生成配送通知单: delivery requests without a delivery notice (frmMain's DoNoExchangeOrder query as rows).
	/// </summary>
	public class frmNoExchageOrder : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbClose;

		public frmNoExchageOrder()
		{
			InitializeComponent();
		}

		private void DataBind()
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string strSQL = "select a.F_BillNum,a.F_BillType,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InShop,c.F_ShopName F_InShopName,"
				+ "a.F_OutStorage,d.F_StorageName F_OutStorageName,a.F_InStorage,e.F_StorageName F_InStorageName "
				+ "from t_ExchangeOrder a "
				+ "left join t_Shop b on a.F_OutShop = b.F_ShopNum "
				+ "left join t_Shop c on a.F_InShop = c.F_ShopNum "
				+ "left join t_StorageName d on a.F_OutStorage = d.F_StorageNum "
				+ "left join t_StorageName e on a.F_InStorage = e.F_StorageNum "
				+ "where isnull(a.F_Flag,0) = 1 and isnull(a.F_EndFlag,0) = 0 and (a.F_BillType = '001' or a.F_BillType = '003') and isnull(a.F_OffFlag,0) = 0 "
				+ "and a.F_OutShop = '" + sShop + "' order by a.F_BillNum";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcMain.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmNoExchageOrder_Load(object sender, EventArgs e)
		{
			DataBind();
		}

		private void sbClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmNoExchageOrder_KeyDown(object sender, KeyEventArgs e)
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

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.gcMain = new DevExpress.XtraGrid.GridControl();
			this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbClose = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.gcMain.Dock = DockStyle.Fill;
			this.gcMain.MainView = this.gvMain;
			this.gcMain.Name = "gcMain";
			this.gvMain.GridControl = this.gcMain;
			this.gvMain.Name = "gvMain";
			this.gvMain.OptionsBehavior.Editable = false;
			this.gvMain.OptionsView.ShowGroupPanel = false;
			this.panelControl1.Controls.Add(this.sbClose);
			this.panelControl1.Dock = DockStyle.Bottom;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(700, 40);
			this.sbClose.Location = new System.Drawing.Point(600, 8);
			this.sbClose.Name = "sbClose";
			this.sbClose.Size = new System.Drawing.Size(80, 24);
			this.sbClose.Text = "关闭(&C)";
			this.sbClose.Click += new EventHandler(this.sbClose_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(700, 420);
			this.Controls.Add(this.gcMain);
			this.Controls.Add(this.panelControl1);
			this.Name = "frmNoExchageOrder";
			this.Text = "未生成配送通知单的配送申请";
			this.Load += new EventHandler(this.frmNoExchageOrder_Load);
			this.KeyDown += new KeyEventHandler(this.frmNoExchageOrder_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
