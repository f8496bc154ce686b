/*
 * Shows one row per month with a target in t_ShopTarget for this shop and the period. Each row has
 * the target, the takings of that month from t_Pos, and the percentage reached.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 目标达成分析: per month of the period, this shop's takings (t_Pos) against its target (t_ShopTarget).
	/// </summary>
	public class frmTargetAnly : BaseClass.frmReportEx
	{
		public frmTargetAnly()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmTargetAnly";
			this.Text = "目标达成分析";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Takings for a month are summed from bills whose number starts with the target's
			// shop. F_Rate is takings as a percentage of target, rounded to two decimals, and 0
			// when the target is not above 0. Example: 12000 against 10000 gives 120.
			string strSQL = "select x.F_Year,x.F_Month,x.F_Target,x.F_Money,"
				+ "case when x.F_Target > 0 then round(x.F_Money*100/x.F_Target,2) else 0 end F_Rate from "
				+ "(select t.F_Year,t.F_Month,t.F_Money F_Target,(select isnull(sum(b.F_Money),0) from t_Pos b "
				+ "where left(b.F_BillNum,4) = t.F_ShopNum and year(b.F_BillDate) = t.F_Year and month(b.F_BillDate) = t.F_Month) F_Money "
				+ "from t_ShopTarget t where t.F_ShopNum = @p0 and t.F_Year*100+t.F_Month between "
				+ "@p1 and @p2) x order by x.F_Year,x.F_Month";
			// Year and month are packed as year*100+month, so a plain between compares months in
			// order, even across a year end. Whole months count, whatever the days of the chosen
			// dates.
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart.Year * 100 + ldtStart.Month, ldtEnd.Year * 100 + ldtEnd.Month);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
