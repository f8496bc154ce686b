using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 配送通知单待确认: delivery notices to this shop not yet confirmed (the rows frmMain's DoConfirmationSheet counts); 确认 sets F_Flag.
	/// </summary>
	public class frmConfirmationSheet : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbClose;

		public frmConfirmationSheet()
		{
			InitializeComponent();
		}

		private void DataBind()
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InStorage,"
				+ "(select sum(d.F_Num) from t_ExchangeOrderDetail d where d.F_BillNum = a.F_BillNum) F_Num "
				+ "from t_ExchangeOrder a left join t_Shop b on a.F_OutShop = b.F_ShopNum "
				+ "where a.F_BillType = '002' and isnull(a.F_Flag,0) = 0 and a.F_InShop = '" + sShop + "' order by a.F_BillNum";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcMain.DataSource = ds.Tables[0].DefaultView;
		}

		private void sbOK_Click(object sender, EventArgs e)
		{
			if (gvMain.FocusedRowHandle < 0) return;
			string sBill = gvMain.GetFocusedRowCellValue("F_BillNum").ToString();
			if (POS.Class.BaseClass.YcMsgBox2("确认该配送通知单吗？") == DialogResult.No) return;
			if (new Base().ExecuteSQL("update t_ExchangeOrder set F_Flag = 1 where F_BillNum = '" + sBill.Replace("'", "''") + "'") == 0)
			{
				SysClass.WriteRecord(this.Text, sbOK.Text + sBill);
				DataBind();
			}
		}

		private void frmConfirmationSheet_Load(object sender, EventArgs e)
		{
			DataBind();
		}

		private void sbClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmConfirmationSheet_KeyDown(object sender, KeyEventArgs e)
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
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbClose = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.gcMain.Dock = DockStyle.Fill;
			this.gcMain.MainView = this.gvMain;
			this.gcMain.Name = "gcMain";
			this.gvMain.GridControl = this.gcMain;
			this.gvMain.Name = "gvMain";
			this.gvMain.OptionsBehavior.Editable = false;
			this.gvMain.OptionsView.ShowGroupPanel = false;
			this.panelControl1.Controls.Add(this.sbOK);
			this.panelControl1.Controls.Add(this.sbClose);
			this.panelControl1.Dock = DockStyle.Bottom;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(700, 40);
			this.sbOK.Location = new System.Drawing.Point(510, 8);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(80, 24);
			this.sbOK.Text = "确认(&S)";
			this.sbOK.Click += new EventHandler(this.sbOK_Click);
			this.sbClose.Location = new System.Drawing.Point(600, 8);
			this.sbClose.Name = "sbClose";
			this.sbClose.Size = new System.Drawing.Size(80, 24);
			this.sbClose.Text = "关闭(&C)";
			this.sbClose.Click += new EventHandler(this.sbClose_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(700, 420);
			this.Controls.Add(this.gcMain);
			this.Controls.Add(this.panelControl1);
			this.Name = "frmConfirmationSheet";
			this.Text = "配送通知单确认";
			this.Load += new EventHandler(this.frmConfirmationSheet_Load);
			this.KeyDown += new KeyEventHandler(this.frmConfirmationSheet_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
