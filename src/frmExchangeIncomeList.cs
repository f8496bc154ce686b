/*
 * Lists this shop's delivery payment bills from t_ExchangeIncome dated within the chosen range,
 * oldest first. TestQueryDate must accept the range before the base Retrieve runs and the grid is
 * refilled. A null dataset leaves the grid as it was.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 配送收款单: the shop's payments for deliveries in the period (t_ExchangeIncome).
	/// </summary>
	public class frmExchangeIncomeList : BaseClass.frmBillListEx
	{
		public frmExchangeIncomeList()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmExchangeIncomeList";
			this.Text = "配送收款单";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select F_BillNum,F_BillDate,F_Money,F_Remark from t_ExchangeIncome "
				+ "where F_ShopNum = @p0 and F_BillDate between @p1 and @p2 order by F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
