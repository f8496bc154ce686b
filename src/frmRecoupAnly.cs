/*
 * Reports each goods and size that this shop sold more of in the period than it now holds in
 * storage, with the shortfall as the quantity to restock.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 补货分析: goods whose stock is below their sales in the period.
	/// </summary>
	public class frmRecoupAnly : BaseClass.frmReportEx
	{
		public frmRecoupAnly()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmRecoupAnly";
			this.Text = "补货分析";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Sales are summed per goods and size from till bills whose number begins with the
			// shop ID. Stock is summed per goods and size from the shop's storage rows, and a
			// missing stock row counts as 0. Example: sold 5 with stock 2 gives F_RecoupQty 3,
			// sold 5 with no stock row gives 5, and sold 5 with stock 5 is left out.
			string strSQL = "select a.F_GoodsNum,g.F_GoodsName,a.F_SizeNum,a.F_Qty F_SellQty,isnull(c.F_Num,0) F_Num,a.F_Qty-isnull(c.F_Num,0) F_RecoupQty "
				+ "from (select d.F_GoodsNum,d.F_SizeNum,sum(d.F_Qty) F_Qty from t_PosDetail d inner join t_Pos p on d.F_BillNum = p.F_BillNum "
				+ "where left(p.F_BillNum,4) = @p0 and p.F_BillDate between @p1 and @p2 group by d.F_GoodsNum,d.F_SizeNum) a "
				+ "left join (select F_GoodsNum,F_SizeNum,sum(F_Num) F_Num from t_StorageGoodsDetail where F_ShopNum = @p0 group by F_GoodsNum,F_SizeNum) c "
				+ "on a.F_GoodsNum = c.F_GoodsNum and a.F_SizeNum = c.F_SizeNum left join t_Goods g on a.F_GoodsNum = g.F_GoodsNum "
				+ "where isnull(c.F_Num,0) < a.F_Qty order by a.F_GoodsNum,a.F_SizeNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
