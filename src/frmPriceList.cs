/*
 * Lists the price changes recorded for the current shop with a change date in the chosen range,
 * joined to goods names and ordered by that date. Retrieve checks the range, lets the base list
 * run, then rebinds gcList.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 调价单: the shop's goods prices changed in the period (t_GoodsPrice).
	/// </summary>
	public class frmPriceList : BaseClass.frmBillListEx
	{
		public frmPriceList()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmPriceList";
			this.Text = "调价单";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			// A null shop ID is passed as an empty string, so the query parameter is never null.
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_GoodsNum,b.F_GoodsName,a.F_Price,a.F_VIPPrice,a.F_ReworkDate from t_GoodsPrice a "
				+ "left join t_Goods b on a.F_GoodsNum = b.F_GoodsNum "
				+ "where a.F_ShopNum = @p0 and a.F_ReworkDate between @p1 and @p2 order by a.F_ReworkDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			// A null DataSet leaves the grid showing its previous data.
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
