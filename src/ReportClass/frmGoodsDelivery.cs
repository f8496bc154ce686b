/*
 * Compares, for each request line to or from this shop dated in the period, the requested quantity
 * with the total actually sent on confirmed transfers linked to that request. Requests of bill
 * type '002' are left out.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 货品配送差异表: requested quantities (t_ExchangeOrderDetail) against those sent (t_ExchangeDetail) for requests to or from this shop in the period.
	/// </summary>
	public class frmGoodsDelivery : BaseClass.frmReportEx
	{
		public frmGoodsDelivery()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmGoodsDelivery";
			this.Text = "货品配送差异表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// The subquery sums the sent quantities for each linked request, goods item and size
			// over transfers with F_Flag 1. A line with nothing sent gets 0, so a request for 10
			// with nothing sent shows a difference of 10.
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,a.F_InShop,b.F_GoodsNum,g.F_GoodsName,b.F_SizeNum,b.F_Num,isnull(c.F_Qty,0) F_SendQty,b.F_Num-isnull(c.F_Qty,0) F_DifQty "
				+ "from t_ExchangeOrder a inner join t_ExchangeOrderDetail b on a.F_BillNum = b.F_BillNum "
				+ "left join (select x.F_LinkBill,x.F_GoodsNum,x.F_SizeNum,sum(x.F_Qty) F_Qty from t_ExchangeDetail x "
				+ "inner join t_Exchange y on x.F_BillNum = y.F_BillNum and y.F_Flag = 1 group by x.F_LinkBill,x.F_GoodsNum,x.F_SizeNum) c "
				+ "on a.F_BillNum = c.F_LinkBill and b.F_GoodsNum = c.F_GoodsNum and b.F_SizeNum = c.F_SizeNum left join t_Goods g on b.F_GoodsNum = g.F_GoodsNum "
				+ "where a.F_BillType <> '002' and (a.F_InShop = @p0 or a.F_OutShop = @p0) and a.F_BillDate between @p1 and @p2 order by a.F_BillNum,b.F_GoodsNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
