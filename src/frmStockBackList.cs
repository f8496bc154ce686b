using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 采购退货: the shop's goods returned to suppliers in the period (t_StockBack); the buyer column shows when bNeedBuyer.
	/// </summary>
	public class frmStockBackList : BaseClass.frmBillListEx
	{
		/// <summary>采购员必填(FNeedBuyer): the list shows the buyer.</summary>
		public bool bNeedBuyer = false;

		public frmStockBackList()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmStockBackList";
			this.Text = "采购退货";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_ProviderNum,b.F_ProviderName,a.F_Qty,a.F_Money," + (bNeedBuyer ? "a.F_Buyer," : "") + "a.F_Remark "
				+ "from t_StockBack a left join t_Provider b on a.F_ProviderNum = b.F_ProviderNum "
				+ "where a.F_ShopNum = @p0 and a.F_BillDate between @p1 and @p2 order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
