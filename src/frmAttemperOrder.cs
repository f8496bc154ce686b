using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 未生成调拨单: delivery request lines still having unshipped quantity (frmMain's GetExchangeOrder query as rows).
	/// </summary>
	public class frmAttemperOrder : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbClose;

		public frmAttemperOrder()
		{
			InitializeComponent();
		}

		private void DataBind()
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string strSQL = "select a.F_BillNum,a.F_InShop,b.F_GoodsNum,b.F_SizeNum,b.F_Num,isnull(c.Qty,0) F_SendQty,b.F_Num-isnull(c.Qty,0) F_LeftQty "
				+ "from t_ExchangeOrder a inner join t_ExchangeOrderDetail b "
				+ "on a.F_BillNum = b.F_BillNum and a.F_Flag = 1 and isnull(a.F_OffFlag,0) = 0 and isnull(b.F_Num,0) > 0 "
				+ "left join (select a.F_GoodsNum,a.F_SizeNum,sum(a.F_Qty) Qty,a.F_LinkBill from t_ExchangeDetail a "
				+ "inner join t_Exchange b on a.F_BillNum = b.F_BillNum and b.F_Flag = 1 "
				+ "and isnull(F_Qty,0) > 0 and a.F_LinkBill like '%EO%' group by a.F_GoodsNum,a.F_SizeNum,a.F_LinkBill "
				+ ") c on a.F_BillNum = c.F_LinkBill and b.F_GoodsNum = c.F_GoodsNum and b.F_SizeNum = c.F_SizeNum "
				+ "where b.F_Num > isnull(c.Qty,0) and a.F_OutShop = '" + sShop + "' and substring(a.F_BillNum,7,2) = 'EO' order by a.F_BillNum";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcMain.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmAttemperOrder_Load(object sender, EventArgs e)
		{
			DataBind();
		}

		private void sbClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmAttemperOrder_KeyDown(object sender, KeyEventArgs e)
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
			this.Name = "frmAttemperOrder";
			this.Text = "未生成调拨单的配送申请";
			this.Load += new EventHandler(this.frmAttemperOrder_Load);
			this.KeyDown += new KeyEventHandler(this.frmAttemperOrder_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
