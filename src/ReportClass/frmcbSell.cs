/*
 * Sums this shop's bills in the period by day. Each row has the bill count, each kind of payment
 * and the total.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 实收金额汇总表: this shop's takings (t_Pos) by kind of payment and day.
	/// </summary>
	public class frmcbSell : BaseClass.frmReportEx
	{
		public frmcbSell()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmcbSell";
			this.Text = "实收金额汇总表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Style 120 cuts the bill date to yyyy-mm-dd, so grouping is by day. Cash is net of
			// F_DifMoney, and every amount counts null as 0. Example: cash 100 with diff 20 gives
			// 80.
			string strSQL = "select convert(varchar(10),F_BillDate,120) F_Date,count(*) F_BillCount,"
				+ "sum(isnull(F_CashMoney,0)-isnull(F_DifMoney,0)) F_CashMoney,sum(isnull(F_CardMoney,0)) F_CardMoney,"
				+ "sum(isnull(F_FullMoney,0)) F_FullMoney,sum(isnull(F_YhjMoney,0)) F_YhjMoney,sum(isnull(F_OwnMoney,0)) F_OwnMoney,"
				+ "sum(isnull(F_OrderMoney,0)) F_OrderMoney,sum(isnull(F_CentToMoney,0)) F_CentToMoney,sum(isnull(F_Money,0)) F_Money "
				+ "from t_Pos where left(F_BillNum,4) = @p0 and F_BillDate between @p1 and @p2 "
				+ "group by convert(varchar(10),F_BillDate,120) order by F_Date";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
