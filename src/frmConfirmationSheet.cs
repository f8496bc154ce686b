using POS.Class;

namespace POS
{
	/// <summary>
	/// 配送通知单待确认: delivery notices to this shop not yet confirmed (the rows frmMain's DoConfirmationSheet counts); 确认 sets F_Flag.
	/// </summary>
	public class frmConfirmationSheet : BaseClass.frmListOK
	{
		public frmConfirmationSheet()
		{
			this.sbOK.Text = "确认(&S)";
			this.sAsk = "确认该配送通知单吗？";
			this.sMark = "update t_ExchangeOrder set F_Flag = 1 where F_BillNum = @p0";
			this.Name = "frmConfirmationSheet";
			this.Text = "配送通知单确认";
		}

		protected override void Retrieve()
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InStorage,"
				+ "(select sum(d.F_Num) from t_ExchangeOrderDetail d where d.F_BillNum = a.F_BillNum) F_Num "
				+ "from t_ExchangeOrder a left join t_Shop b on a.F_OutShop = b.F_ShopNum "
				+ "where a.F_BillType = '002' and isnull(a.F_Flag,0) = 0 and a.F_InShop = @p0 order by a.F_BillNum";
			Fill(strSQL, sShop);
		}
	}
}
