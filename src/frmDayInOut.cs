namespace POS
{
	/// <summary>
	/// 区域日进销存报表: the day-history report (opening stock, in, out, sold, closing per goods) over every
	/// shop of this shop's area (t_Shop.F_AreaNum).
	/// </summary>
	public class frmDayInOut : POS.ReportClass.frmDayHistoryReport
	{
		public frmDayInOut()
		{
			this.Name = "frmDayInOut";
			this.Text = "区域日进销存报表";
		}

		protected override string ShopCond(string sShop)
		{
			return " in (select F_ShopNum from t_Shop where F_AreaNum in (select F_AreaNum from t_Shop where F_ShopNum" + base.ShopCond(sShop) + "))";
		}
	}
}
