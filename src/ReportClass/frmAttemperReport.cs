/*
 * Totals, for each goods item and size, the quantities this shop sent out and received on
 * confirmed transfers of type 0 (null counts as 0) dated within the period.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 调拔报表: goods transferred out of and into this shop in the period (t_Exchange, t_ExchangeDetail).
	/// </summary>
	public class frmAttemperReport : BaseClass.frmReportEx
	{
		public frmAttemperReport()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmAttemperReport";
			this.Text = "调拔报表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Each detail line adds its quantity to the out or the in column according to which
			// side this shop is on. A bill with this shop on both sides counts in both columns.
			string strSQL = "select b.F_GoodsNum,g.F_GoodsName,b.F_SizeNum,"
				+ "sum(case when a.F_OutShop = @p0 then b.F_Qty else 0 end) F_OutQty,"
				+ "sum(case when a.F_InShop = @p0 then b.F_Qty else 0 end) F_InQty "
				+ "from t_Exchange a inner join t_ExchangeDetail b on a.F_BillNum = b.F_BillNum left join t_Goods g on b.F_GoodsNum = g.F_GoodsNum "
				+ "where a.F_Flag = 1 and isnull(a.F_Type,0) = 0 and (a.F_OutShop = @p0 or a.F_InShop = @p0) and a.F_BillDate between @p1 and @p2 "
				+ "group by b.F_GoodsNum,g.F_GoodsName,b.F_SizeNum order by b.F_GoodsNum,b.F_SizeNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
