using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 前台交班记录表: this shop's day starts and shift handovers in the period (t_ShopInitHistory).
	/// </summary>
	public class frmReliefReport : BaseClass.frmReport
	{
		public frmReliefReport()
		{
			this.ucDate.RefreshDateChanged += new Component.RefreshDateEventHandler(this.ucDate_RefreshDateChanged);
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmReliefReport";
			this.Text = "前台交班记录表";
			this.KeyDown += new KeyEventHandler(this.frmReliefReport_KeyDown);
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string sStart = ldtStart.ToString("yyyy-MM-dd HH:mm:ss"), sEnd = ldtEnd.ToString("yyyy-MM-dd HH:mm:ss");
			string strSQL = "select F_Date,F_Tag,F_Opertor,F_Money,F_CommitMoney,IsInit from t_ShopInitHistory "
				+ "where F_ShopNum = '" + sShop + "' and F_Date between '" + sStart + "' and '" + sEnd + "' order by F_Date";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}

		private void ucDate_RefreshDateChanged(object sender, EventArgs e)
		{
			Retrieve(ucDate.dtStart, ucDate.dtEnd);
		}

		private void frmReliefReport_KeyDown(object sender, KeyEventArgs e)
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
	}
}
