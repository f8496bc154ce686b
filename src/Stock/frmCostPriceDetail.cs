/*
 * Lists this shop's priced goods from t_GoodsPrice with name, cost price, price, stock held and
 * stock value at cost. The chosen period is not used.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace Stock
{
	/// <summary>
	/// 货品成本明细表: the shop's goods with cost price, price, stock and stock cost.
	/// </summary>
	public class frmCostPriceDetail : BaseClass.frmReportEx
	{
		public frmCostPriceDetail()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmCostPriceDetail";
			this.Text = "货品成本明细表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Stock is totalled per goods before joining, so goods with several detail rows stay
			// one line. Goods with no stock, or no cost price, show 0 stock money.
			string strSQL = "select a.F_GoodsNum,b.F_GoodsName,a.F_CostPrice,a.F_Price,isnull(c.F_Num,0) F_Num,isnull(c.F_Num,0)*isnull(a.F_CostPrice,0) F_CostMoney "
				+ "from t_GoodsPrice a left join t_Goods b on a.F_GoodsNum = b.F_GoodsNum "
				+ "left join (select F_GoodsNum,sum(F_Num) F_Num from t_StorageGoodsDetail where F_ShopNum = @p0 group by F_GoodsNum) c on a.F_GoodsNum = c.F_GoodsNum "
				+ "where a.F_ShopNum = @p0 order by a.F_GoodsNum";
			DataSet ds = new Base().GetDs(strSQL, sShop);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
