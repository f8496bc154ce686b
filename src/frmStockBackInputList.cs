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
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_ProviderNum,b.F_ProviderName,a.F_Qty,a.F_Money,a.F_Remark "
				+ "from t_StockBackInput a left join t_Provider b on a.F_ProviderNum = b.F_ProviderNum "
				+ "where a.F_ShopNum = @p0 and a.F_BillDate between @p1 and @p2 order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
