/*
 * Lists delivery-notice bills of type '002' where this shop sends or receives and the date is in
 * the chosen range. Each row has both shop names and the bill's total quantity, which is a null
 * total when the bill has no detail lines.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 配货管理: delivery notices (t_ExchangeOrder F_BillType '002') to or from this shop in the period.
	/// </summary>
	public class frmShopExchageGoods : BaseClass.frmBillListEx
	{
		public frmShopExchageGoods()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmShopExchageGoods";
			this.Text = "配货管理";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			// An invalid range stops the method here, before the base list or the query runs.
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InShop,c.F_ShopName F_InShopName,a.F_Flag,a.F_EndFlag,"
				+ "(select sum(d.F_Num) from t_ExchangeOrderDetail d where d.F_BillNum = a.F_BillNum) F_Num "
				+ "from t_ExchangeOrder a left join t_Shop b on a.F_OutShop = b.F_ShopNum left join t_Shop c on a.F_InShop = c.F_ShopNum "
				+ "where a.F_BillType = '002' and (a.F_InShop = @p0 or a.F_OutShop = @p0) and a.F_BillDate between @p1 and @p2 order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
