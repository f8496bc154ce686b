using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 日进销存报表: per goods, this shop's stock at the start of the period, what came in and went out
	/// (transfers, sales) in it, and the stock at its end (worked back from the stock now).
	/// </summary>
	public class frmDayHistoryReport : BaseClass.frmReportEx
	{
		public frmDayHistoryReport()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmDayHistoryReport";
			this.Text = "日进销存报表";
		}

		/// <summary>
		/// The stock now (F_Kind 0) and the movements with signed quantities (1 transfer received, 2 transfer
		/// out, 3 sale) of the shops that strShop selects; strShop follows each shop column, e.g. "=@p0".
		/// </summary>
		internal static string MoveSQL(string strShop)
		{
			return "select 0 F_Kind,'' F_BillNum,null F_Date,F_GoodsNum,F_SizeNum,F_Num F_Qty,0 F_Money from t_StorageGoodsDetail where F_ShopNum" + strShop
				+ " union all select 1,a.F_BillNum,a.F_BillDate,d.F_GoodsNum,d.F_SizeNum,d.F_Qty,0 from t_Exchange a inner join t_ExchangeDetail d on a.F_BillNum = d.F_BillNum where a.F_Finish = 1 and a.F_InShop" + strShop
				+ " union all select 2,a.F_BillNum,a.F_BillDate,d.F_GoodsNum,d.F_SizeNum,-d.F_Qty,0 from t_Exchange a inner join t_ExchangeDetail d on a.F_BillNum = d.F_BillNum where a.F_Flag = 1 and a.F_OutShop" + strShop
				+ " union all select 3,a.F_BillNum,a.F_BillDate,d.F_GoodsNum,d.F_SizeNum,-d.F_Qty,d.F_Money from t_Pos a inner join t_PosDetail d on a.F_BillNum = d.F_BillNum where left(a.F_BillNum,4)" + strShop;
		}

		/// <summary>The shops the report covers: this shop.</summary>
		protected virtual string ShopCond(string sShop)
		{
			return "=@p0";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			string sIn = "m.F_Date between @p1 and @p2";
			string strSQL = "select m.F_GoodsNum,g.F_GoodsName,"
				+ "sum(case when m.F_Kind = 0 then m.F_Qty when m.F_Date >= @p1 then -m.F_Qty else 0 end) F_BeginQty,"
				+ "sum(case when m.F_Kind = 1 and " + sIn + " then m.F_Qty else 0 end) F_InQty,"
				+ "sum(case when m.F_Kind = 2 and " + sIn + " then -m.F_Qty else 0 end) F_OutQty,"
				+ "sum(case when m.F_Kind = 3 and " + sIn + " then -m.F_Qty else 0 end) F_SaleQty,"
				+ "sum(case when m.F_Kind = 0 then m.F_Qty when m.F_Date > @p2 then -m.F_Qty else 0 end) F_EndQty "
				+ "from (" + MoveSQL(ShopCond(sShop)) + ") m left join t_Goods g on m.F_GoodsNum = g.F_GoodsNum "
				+ "group by m.F_GoodsNum,g.F_GoodsName order by m.F_GoodsNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
