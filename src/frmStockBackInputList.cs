/*
 * Lists and maintains the shop's purchase-return requests. Retrieve shows the requests in the date
 * range with supplier and goods names. NewBill inserts one request chosen in frmGoodsInput, and
 * DelBill removes the focused one. Both refresh the list when ExecuteSQL returns 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS;
using POS.Class;

namespace Stock.StockClass
{
	/// <summary>
	/// 采购退货录入: the shop's return requests entered by the shop in the period (t_StockBackInput).
	/// </summary>
	public class frmStockBackInputList : BaseClass.frmBillListEx
	{
		public frmStockBackInputList()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmStockBackInputList";
			this.Text = "采购退货录入";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_ProviderNum,b.F_ProviderName,a.F_GoodsNum,g.F_GoodsName,a.F_SizeNum,a.F_Qty,a.F_Money,a.F_Remark "
				+ "from t_StockBackInput a left join t_Provider b on a.F_ProviderNum = b.F_ProviderNum left join t_Goods g on a.F_GoodsNum = g.F_GoodsNum "
				+ "where a.F_ShopNum = @p0 and a.F_BillDate between @p1 and @p2 order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}

		/// <summary>新增: a return request for one goods to a supplier, its money at the shop's cost price.</summary>
		protected override void NewBill()
		{
			DataSet ds = new Base().GetDs("select F_ProviderNum,F_ProviderName from t_Provider order by F_ProviderNum");
			if (ds == null) return;
			// frmGoodsInput is given the supplier table to choose from, and its sPlaceNum is used
			// as the supplier number.
			using (frmGoodsInput f = new frmGoodsInput(this.Text, "供应商", ds.Tables[0]))
			{
				if (f.ShowDialog() != DialogResult.OK) return;
				// The insert selects from t_GoodsPrice through max(), so it always yields exactly
				// one row. The money is the quantity times the shop's cost price, or 0 when the
				// goods has no price row for this shop. Example: a quantity of 3 at a cost of
				// 25.00 gives 75.00.
				if (new Base().ExecuteSQL("insert into t_StockBackInput(F_BillNum,F_BillDate,F_ShopNum,F_ProviderNum,F_GoodsNum,F_SizeNum,F_Qty,F_Money) "
					+ "select @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p6 * isnull(max(F_CostPrice),0) from t_GoodsPrice where F_GoodsNum = @p4 and F_ShopNum = @p2",
					new SysClass().GetMaxBill("TS"), SysVar.GetDateTime(), SysVar.sShopID ?? "", f.sPlaceNum, f.sGoodsNum, f.sSizeNum, f.decQty) == 0)
					Retrieve(ucDate.dtStart, ucDate.dtEnd);
			}
		}

		/// <summary>删除: the focused return request.</summary>
		protected override void DelBill()
		{
			DataRow dr = gvList.GetDataRow(gvList.FocusedRowHandle);
			if (dr == null) return;
			if (POS.Class.BaseClass.YcMsgBox2("确认要删除该退货申请吗？") != DialogResult.Yes) return;
			// Every row with that bill number is deleted, and only after a Yes confirmation.
			if (new Base().ExecuteSQL("delete from t_StockBackInput where F_BillNum = @p0", dr["F_BillNum"].ToString()) == 0)
				Retrieve(ucDate.dtStart, ucDate.dtEnd);
		}
	}
}
