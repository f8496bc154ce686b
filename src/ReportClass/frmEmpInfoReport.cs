using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 员工提成报表: per salesman, the bills and takings shared to him on this shop's bills in the period (t_PosShare).
	/// </summary>
	public class frmEmpInfoReport : BaseClass.frmReport
	{
		public frmEmpInfoReport()
		{
			this.ucDate.RefreshDateChanged += new Component.RefreshDateEventHandler(this.ucDate_RefreshDateChanged);
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmEmpInfoReport";
			this.Text = "员工提成报表";
			this.KeyDown += new KeyEventHandler(this.frmEmpInfoReport_KeyDown);
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string sStart = ldtStart.ToString("yyyy-MM-dd HH:mm:ss"), sEnd = ldtEnd.ToString("yyyy-MM-dd HH:mm:ss");
			string strSQL = "select s.F_SaleMan,count(distinct s.F_BillNum) F_BillCount,sum(s.F_Money) F_Money "
				+ "from t_PosShare s inner join t_Pos a on s.F_BillNum = a.F_BillNum "
				+ "where left(a.F_BillNum,4) = '" + sShop + "' and a.F_BillDate between '" + sStart + "' and '" + sEnd + "' "
				+ "group by s.F_SaleMan order by s.F_SaleMan";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}

		private void ucDate_RefreshDateChanged(object sender, EventArgs e)
		{
			Retrieve(ucDate.dtStart, ucDate.dtEnd);
		}

		private void frmEmpInfoReport_KeyDown(object sender, KeyEventArgs e)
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
