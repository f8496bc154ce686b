/*
 * Reports, for a date range, the deliveries to and the payments from every shop that shares the
 * current shop's F_MClientNum. Retrieve unions approved transfer totals with t_ExchangeIncome
 * payments and binds the result to the report grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 加盟应收账簿: deliveries to the shops of this shop's franchisee and their payments (t_ExchangeIncome) in the period.
	/// </summary>
	public class frmMatchAccount : BaseClass.frmReportEx
	{
		public frmMatchAccount()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmMatchAccount";
			this.Text = "加盟应收账簿";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Subquery for every shop with the same F_MClientNum as @p0, which includes the shop
			// itself. @p0 is the shop and @p1/@p2 are the period bounds, passed to GetDs in that
			// order.
			string strShops = "(select c.F_ShopNum from t_Shop c inner join t_Shop d on c.F_MClientNum = d.F_MClientNum where d.F_ShopNum = @p0) ";
			// Delivery rows carry the summed F_Qty * F_Price in F_Money with 0 paid, e.g. 3 at 10
			// plus 2 at 5 gives 40. Payment rows carry 0 in F_Money and their amount in
			// F_PayMoney. A NULL price counts as 0, and "order by 1" sorts by bill date.
			string strSQL = "select a.F_BillDate,a.F_BillNum,a.F_InShop F_ShopNum,'配送' F_Type,sum(b.F_Qty*isnull(b.F_Price,0)) F_Money,0 F_PayMoney "
				+ "from t_Exchange a inner join t_ExchangeDetail b on a.F_BillNum = b.F_BillNum "
				+ "where a.F_Flag = 1 and isnull(a.F_Type,0) = 0 and a.F_BillDate between @p1 and @p2 "
				+ "and (a.F_InShop = @p0 or a.F_InShop in " + strShops + ") group by a.F_BillDate,a.F_BillNum,a.F_InShop "
				+ "union all select F_BillDate,F_BillNum,F_ShopNum,'收款',0,F_Money from t_ExchangeIncome "
				+ "where F_BillDate between @p1 and @p2 and (F_ShopNum = @p0 or F_ShopNum in " + strShops + ") order by 1";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			// A null DataSet leaves the grid as it was.
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
