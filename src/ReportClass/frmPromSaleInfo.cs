/*
 * For each promotion (FAID) used on this shop's bills in the period, counts the distinct bills and
 * sums their money. A promotion missing from t_PromSale still shows, with a null name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 货品促销情况表: the promotions used on this shop's bills in the period (t_PosProm).
	/// </summary>
	public class frmPromSaleInfo : BaseClass.frmReportEx
	{
		public frmPromSaleInfo()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmPromSaleInfo";
			this.Text = "货品促销情况表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// count(distinct) keeps a bill at one in F_BillCount even when it has several
			// t_PosProm rows for the same promotion.
			string strSQL = "select p.FAID,s.FName,count(distinct p.F_BillNum) F_BillCount,sum(b.F_Money) F_Money "
				+ "from t_PosProm p inner join t_Pos b on p.F_BillNum = b.F_BillNum left join t_PromSale s on p.FAID = s.FAID "
				+ "where left(b.F_BillNum,4) = @p0 and b.F_BillDate between @p1 and @p2 "
				+ "group by p.FAID,s.FName order by p.FAID";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
