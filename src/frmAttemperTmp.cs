using POS.Class;

namespace POS
{
	/// <summary>
	/// 未入库: transfers into this shop not yet received (the rows frmMain's StandBy counts); 入库 sets the focused one's F_Finish.
	/// </summary>
	public class frmAttemperTmp : BaseClass.frmListOK
	{
		public frmAttemperTmp()
		{
			this.sbOK.Text = "入库(&S)";
			this.sAsk = "确认该调拨单已收货入库吗？";
			this.sMark = "update t_Exchange set F_Finish = 1 where F_BillNum = @p0";
			this.Name = "frmAttemperTmp";
			this.Text = "调拨单入库";
		}

		protected override void Retrieve()
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InShop,c.F_ShopName F_InShopName,a.F_InStorage,"
				+ "(select sum(d.F_Qty) from t_ExchangeDetail d where d.F_BillNum = a.F_BillNum) F_Qty "
				+ "from t_Exchange a left join t_Shop b on a.F_OutShop = b.F_ShopNum left join t_Shop c on a.F_InShop = c.F_ShopNum "
				+ "where a.F_Flag = 1 and a.F_Type = 0 and isnull(a.F_Finish,0) = 0 and isnull(a.F_OffFlag,0) = 0 "
				+ (new SysClass().GetBoolParm("F_HeadCheck") ? "and isnull(a.F_HeadCheck,0) = 1 " : "")
				+ "and a.F_InShop = @p0 order by a.F_BillDate";
			Fill(strSQL, sShop);
		}
	}
}
