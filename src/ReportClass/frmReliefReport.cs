/*
 * Lists this shop's t_ShopInitHistory rows in the period by date: tag, operator, money, committed
 * money and the IsInit flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 前台交班记录表: this shop's day starts and shift handovers in the period (t_ShopInitHistory).
	/// </summary>
	public class frmReliefReport : BaseClass.frmReportEx
	{
		public frmReliefReport()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmReliefReport";
			this.Text = "前台交班记录表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// Filters on F_ShopNum itself, not on the bill-number prefix that the sales reports
			// use.
			string strSQL = "select F_Date,F_Tag,F_Opertor,F_Money,F_CommitMoney,IsInit from t_ShopInitHistory "
				+ "where F_ShopNum = @p0 and F_Date between @p1 and @p2 order by F_Date";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
