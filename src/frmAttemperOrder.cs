/*
 * Lists each delivery-request line sent from the current shop that is confirmed and not closed,
 * and whose requested quantity is still above what linked confirmed transfers have shipped.
 */
using POS.Class;

namespace POS
{
	/// <summary>
	/// 未生成调拨单: delivery request lines still having unshipped quantity (frmMain's GetExchangeOrder query as rows).
	/// </summary>
	public class frmAttemperOrder : BaseClass.frmList
	{
		public frmAttemperOrder()
		{
			this.Name = "frmAttemperOrder";
			this.Text = "未生成调拨单的配送申请";
		}

		protected override void Retrieve()
		{
			string sShop = SysVar.sShopID ?? "";
			// Shipped quantity is summed per request bill, goods and size from confirmed transfer
			// details whose link contains EO. For example, 10 requested with 4 shipped gives
			// F_SendQty 4 and F_LeftQty 6, and a fully shipped line is dropped by the where
			// clause. Only bill numbers with EO at characters 7–8 count.
			string strSQL = "select a.F_BillNum,a.F_InShop,b.F_GoodsNum,b.F_SizeNum,b.F_Num,isnull(c.Qty,0) F_SendQty,b.F_Num-isnull(c.Qty,0) F_LeftQty "
				+ "from t_ExchangeOrder a inner join t_ExchangeOrderDetail b "
				+ "on a.F_BillNum = b.F_BillNum and a.F_Flag = 1 and isnull(a.F_OffFlag,0) = 0 and isnull(b.F_Num,0) > 0 "
				+ "left join (select a.F_GoodsNum,a.F_SizeNum,sum(a.F_Qty) Qty,a.F_LinkBill from t_ExchangeDetail a "
				+ "inner join t_Exchange b on a.F_BillNum = b.F_BillNum and b.F_Flag = 1 "
				+ "and isnull(F_Qty,0) > 0 and a.F_LinkBill like '%EO%' group by a.F_GoodsNum,a.F_SizeNum,a.F_LinkBill "
				+ ") c on a.F_BillNum = c.F_LinkBill and b.F_GoodsNum = c.F_GoodsNum and b.F_SizeNum = c.F_SizeNum "
				+ "where b.F_Num > isnull(c.Qty,0) and a.F_OutShop = @p0 and substring(a.F_BillNum,7,2) = 'EO' order by a.F_BillNum";
			Fill(strSQL, sShop);
		}
	}
}
