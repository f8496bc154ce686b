using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 未入库: transfers into this shop not yet received (the rows frmMain's StandBy counts); 入库 sets the focused one's F_Finish.
	/// </summary>
	public class frmAttemperTmp : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbClose;

		public frmAttemperTmp()
		{
			InitializeComponent();
		}

		private void DataBind()
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InShop,c.F_ShopName F_InShopName,a.F_InStorage,"
				+ "(select sum(d.F_Qty) from t_ExchangeDetail d where d.F_BillNum = a.F_BillNum) F_Qty "
				+ "from t_Exchange a left join t_Shop b on a.F_OutShop = b.F_ShopNum left join t_Shop c on a.F_InShop = c.F_ShopNum "
				+ "where a.F_Flag = 1 and a.F_Type = 0 and isnull(a.F_Finish,0) = 0 and isnull(a.F_OffFlag,0) = 0 "
				+ (new SysClass().GetBoolParm("F_HeadCheck") ? "and isnull(a.F_HeadCheck,0) = 1 " : "")
				+ "and a.F_InShop = '" + sShop + "' order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcMain.DataSource = ds.Tables[0].DefaultView;
		}

		private void sbOK_Click(object sender, EventArgs e)
		{
			if (gvMain.FocusedRowHandle < 0) return;
			string sBill = gvMain.GetFocusedRowCellValue("F_BillNum").ToString();
			if (POS.Class.BaseClass.YcMsgBox2("确认该调拨单已收货入库吗？") == DialogResult.No) return;
			if (new Base().ExecuteSQL("update t_Exchange set F_Finish = 1 where F_BillNum = '" + sBill.Replace("'", "''") + "'") == 0)
			{
				SysClass.WriteRecord(this.Text, sbOK.Text + sBill);
				DataBind();
			}
		}

		private void frmAttemperTmp_Load(object sender, EventArgs e)
		{
			DataBind();
		}

		private void sbClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmAttemperTmp_KeyDown(object sender, KeyEventArgs e)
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
			this.sbOK.Text = "入库(&S)";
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
			this.Name = "frmAttemperTmp";
			this.Text = "调拨单入库";
			this.Load += new EventHandler(this.frmAttemperTmp_Load);
			this.KeyDown += new KeyEventHandler(this.frmAttemperTmp_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
