using POS.Class;

namespace POS
{
	/// <summary>
	/// 完成收货: transfers out of this shop that the receiving shop has not finished (the rows frmMain's StandBy counts).
	/// </summary>
	public class frmNoFinishEx : BaseClass.frmList
	{
		public frmNoFinishEx()
		{
			this.Name = "frmNoFinishEx";
			this.Text = "未完成收货的调出单";
		}

		protected override void Retrieve()
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InShop,c.F_ShopName F_InShopName,a.F_InStorage,"
				+ "(select sum(d.F_Qty) from t_ExchangeDetail d where d.F_BillNum = a.F_BillNum) F_Qty "
				+ "from t_Exchange a left join t_Shop b on a.F_OutShop = b.F_ShopNum left join t_Shop c on a.F_InShop = c.F_ShopNum "
				+ "where a.F_OutShop = @p0 and isnull(a.F_Flag,0) = 1 and isnull(a.F_Finish,0) = 0 and isnull(a.F_OffFlag,0) = 0 and isnull(a.F_Type,0) = 0 "
				+ (new SysClass().GetBoolParm("F_HeadCheck") ? "and isnull(a.F_HeadCheck,0) = 1 " : "")
				+ "order by a.F_BillDate";
			Fill(strSQL, sShop);
		}
	}
}
