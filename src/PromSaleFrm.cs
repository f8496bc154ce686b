using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 促销管理: the promotions that apply to this shop (t_PromSale via t_PromSaleDept).
	/// </summary>
	public class PromSaleFrm : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbClose;

		public PromSaleFrm()
		{
			InitializeComponent();
		}

		private void DataBind()
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string strSQL = "select a.* from t_PromSale a inner join t_PromSaleDept b on a.FAID = b.FAID "
				+ "where b.FShopNum = '" + sShop + "' order by a.FAID";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcMain.DataSource = ds.Tables[0].DefaultView;
		}

		private void PromSaleFrm_Load(object sender, EventArgs e)
		{
			DataBind();
		}

		private void sbClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void PromSaleFrm_KeyDown(object sender, KeyEventArgs e)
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
			this.Name = "PromSaleFrm";
			this.Text = "促销管理";
			this.Load += new EventHandler(this.PromSaleFrm_Load);
			this.KeyDown += new KeyEventHandler(this.PromSaleFrm_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
