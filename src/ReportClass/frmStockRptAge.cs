/*
 * Gives one row per supplier of this shop. It shows received goods money split into four age
 * bands, total received, total paid and what is still owed, all up to the period's end.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 应付账龄分析: per supplier, the goods received (t_StockIn) up to the period's end by age, what was paid (t_StockPay) and what is still owed.
	/// </summary>
	public class frmStockRptAge : BaseClass.frmReportEx
	{
		public frmStockRptAge()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmStockRptAge";
			this.Text = "应付账龄分析";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Age is the number of days from a bill date to the period's end. A receipt dated 45
			// days before it lands in F_Age60 (over 30, up to 60).
			string strAge = "datediff(day,x.F_BillDate,@p1)";
			string strSQL = "select x.F_ProviderNum,p.F_ProviderName,"
				+ "sum(case when " + strAge + " <= 30 then x.F_InMoney else 0 end) F_Age30,"
				+ "sum(case when " + strAge + " > 30 and " + strAge + " <= 60 then x.F_InMoney else 0 end) F_Age60,"
				+ "sum(case when " + strAge + " > 60 and " + strAge + " <= 90 then x.F_InMoney else 0 end) F_Age90,"
				+ "sum(case when " + strAge + " > 90 then x.F_InMoney else 0 end) F_AgeOver90,"
				+ "sum(x.F_InMoney) F_InMoney,sum(x.F_PayMoney) F_PayMoney,sum(x.F_InMoney-x.F_PayMoney) F_OweMoney from "
				+ "(select F_ProviderNum,F_BillDate,isnull(F_Money,0) F_InMoney,0 F_PayMoney from t_StockIn where F_ShopNum = @p0 and F_BillDate <= @p1 "
				+ "union all select F_ProviderNum,F_BillDate,0,isnull(F_Money,0) from t_StockPay where F_ShopNum = @p0 and F_BillDate <= @p1) x "
				+ "left join t_Provider p on x.F_ProviderNum = p.F_ProviderNum group by x.F_ProviderNum,p.F_ProviderName order by x.F_ProviderNum";
			// Only the shop (@p0) and the period's end (@p1) are passed. The period's start is not
			// used, so all history up to the end counts.
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
