/*
 * Counts this shop's t_BuyInfo records for each day of the period, one row per day that has at
 * least one record.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 成交指数分析: this shop's t_BuyInfo records counted by day in the period.
	/// </summary>
	public class frmBuyInfoRpt : BaseClass.frmReportEx
	{
		public frmBuyInfoRpt()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmBuyInfoRpt";
			this.Text = "成交指数分析";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Style 120 gives yyyy-mm-dd hh:mi:ss, and varchar(10) keeps only the date, so records
			// are grouped by calendar day; days without records produce no row.
			string strSQL = "select convert(varchar(10),F_BillDate,120) F_Date,count(*) F_Count from t_BuyInfo "
				+ "where F_ShopNum = @p0 and F_BillDate between @p1 and @p2 "
				+ "group by convert(varchar(10),F_BillDate,120) order by F_Date";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
