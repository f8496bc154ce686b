/*
 * Summarises, per partner shop, the confirmed shop-to-shop transfers (F_Type 0 or null) that the
 * current shop sent or received in a date range. It shows quantities, plus money valued at the
 * detail prices.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 调拨对账单: confirmed transfers with each other shop in the period, quantities and money out and in.
	/// </summary>
	public class frmClientAccountFH : BaseClass.frmReportEx
	{
		public frmClientAccountFH()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmClientAccountFH";
			this.Text = "调拨对账单";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// The partner is the in-shop when this shop sent the bill and the out-shop otherwise,
			// so both directions with one shop fall in one row. For example, sending 3 at 10 and
			// receiving 2 at 10 gives out 3/30 and in 2/20. A null price counts as zero money.
			string strSQL = "select s.F_ShopNum,s.F_ShopName,"
				+ "sum(case when a.F_OutShop = @p0 then b.F_Qty else 0 end) F_OutQty,"
				+ "sum(case when a.F_OutShop = @p0 then b.F_Qty*isnull(b.F_Price,0) else 0 end) F_OutMoney,"
				+ "sum(case when a.F_InShop = @p0 then b.F_Qty else 0 end) F_InQty,"
				+ "sum(case when a.F_InShop = @p0 then b.F_Qty*isnull(b.F_Price,0) else 0 end) F_InMoney "
				+ "from t_Exchange a inner join t_ExchangeDetail b on a.F_BillNum = b.F_BillNum "
				+ "inner join t_Shop s on s.F_ShopNum = case when a.F_OutShop = @p0 then a.F_InShop else a.F_OutShop end "
				+ "where a.F_Flag = 1 and isnull(a.F_Type,0) = 0 and (a.F_OutShop = @p0 or a.F_InShop = @p0) and a.F_BillDate between @p1 and @p2 "
				+ "group by s.F_ShopNum,s.F_ShopName order by s.F_ShopNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
