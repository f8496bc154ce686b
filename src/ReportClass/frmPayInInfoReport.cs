/*
 * Lists the hand-ins from t_PayInInfo whose bill date falls in the chosen period. It gives one row
 * per shop, with the number of hand-ins and the summed cash, card, out and total money. Unlike the
 * other period reports here, it is not limited to this shop.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 交款信息报表: hand-ins of the period (t_PayInInfo) summed by shop.
	/// </summary>
	public class frmPayInInfoReport : BaseClass.frmReportEx
	{
		public frmPayInInfoReport()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmPayInInfoReport";
			this.Text = "交款信息报表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			// The left join keeps hand-ins whose shop is missing from t_Shop, showing a null name.
			// F_ShopName is grouped as well so that it can be selected.
			string strSQL = "select a.F_ShopNum,s.F_ShopName,count(*) F_Count,sum(a.F_Cash) F_Cash,sum(a.F_Card) F_Card,"
				+ "sum(a.F_OutMoney) F_OutMoney,sum(a.F_Money) F_Money from t_PayInInfo a left join t_Shop s on a.F_ShopNum = s.F_ShopNum "
				+ "where a.F_BillDate between @p0 and @p1 group by a.F_ShopNum,s.F_ShopName order by a.F_ShopNum";
			DataSet ds = new Base().GetDs(strSQL, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
