using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 员工提成报表: per salesman, the bills and takings shared to him on this shop's bills in the period (t_PosShare).
	/// </summary>
	public class frmEmpInfoReport : BaseClass.frmReportEx
	{
		public frmEmpInfoReport()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmEmpInfoReport";
			this.Text = "员工提成报表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select s.F_SaleMan,count(distinct s.F_BillNum) F_BillCount,sum(s.F_Money) F_Money "
				+ "from t_PosShare s inner join t_Pos a on s.F_BillNum = a.F_BillNum "
				+ "where left(a.F_BillNum,4) = @p0 and a.F_BillDate between @p1 and @p2 "
				+ "group by s.F_SaleMan order by s.F_SaleMan";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
