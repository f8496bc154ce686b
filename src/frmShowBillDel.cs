/*
 * Reports the voided till bills for this shop dated in the chosen range, ordered by date, with
 * operator, quantity and money.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 前台作废单查询: the bills voided at this shop's tills in the period (t_PosDel).
	/// </summary>
	public class frmShowBillDel : BaseClass.frmReportEx
	{
		public frmShowBillDel()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmShowBillDel";
			this.Text = "前台作废单查询";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select F_BillNum,F_BillDate,F_Opertor,F_Qty,F_Money from t_PosDel "
				+ "where F_ShopNum = @p0 and F_BillDate between @p1 and @p2 order by F_BillDate";
			// No range check is made before the query, and a null DataSet leaves the grid as it
			// was.
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
