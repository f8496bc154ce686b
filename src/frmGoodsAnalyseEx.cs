/*
 * Builds a per-goods report for the current shop. It shows the quantity received and the quantity
 * and money sold within the chosen dates, beside the current stock. All figures are summed from
 * the movement rows that frmDayHistoryReport.MoveSQL supplies for this shop.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 商品进销综合分析: per goods, what this shop received and sold in the period and what it holds now.
	/// </summary>
	public class frmGoodsAnalyseEx : BaseClass.frmReportEx
	{
		public frmGoodsAnalyseEx()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmGoodsAnalyseEx";
			this.Text = "商品进销综合分析";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Kind 1 counts as received and kind 3 as sold, both within @p1..@p2. The sold
			// quantity is negated so that sales show as positive. Kind 0 is summed with no date
			// filter, so the stock column is not limited to the period.
			string strSQL = "select m.F_GoodsNum,g.F_GoodsName,"
				+ "sum(case when m.F_Kind = 1 and m.F_Date between @p1 and @p2 then m.F_Qty else 0 end) F_InQty,"
				+ "sum(case when m.F_Kind = 3 and m.F_Date between @p1 and @p2 then -m.F_Qty else 0 end) F_SaleQty,"
				+ "sum(case when m.F_Kind = 3 and m.F_Date between @p1 and @p2 then m.F_Money else 0 end) F_SaleMoney,"
				+ "sum(case when m.F_Kind = 0 then m.F_Qty else 0 end) F_StockQty from ("
				+ POS.ReportClass.frmDayHistoryReport.MoveSQL("=@p0") + ") m left join t_Goods g on m.F_GoodsNum = g.F_GoodsNum "
				+ "group by m.F_GoodsNum,g.F_GoodsName order by m.F_GoodsNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
