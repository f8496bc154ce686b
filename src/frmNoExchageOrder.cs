/*
 * Lists this shop's outgoing exchange orders of bill type 001 or 003 that have F_Flag 1, no end
 * flag and no off flag, with the shop and storage names looked up for both sides. isnull treats a
 * missing flag as 0, and rows are ordered by bill number.
 */
using POS.Class;

namespace POS
{
	/// <summary>
	/// 未生成配送通知单: delivery requests without a delivery notice (frmMain's DoNoExchangeOrder query as rows).
	/// </summary>
	public class frmNoExchageOrder : BaseClass.frmList
	{
		public frmNoExchageOrder()
		{
			this.Name = "frmNoExchageOrder";
			this.Text = "未生成配送通知单的配送申请";
		}

		protected override void Retrieve()
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillType,a.F_OutShop,b.F_ShopName F_OutShopName,a.F_InShop,c.F_ShopName F_InShopName,"
				+ "a.F_OutStorage,d.F_StorageName F_OutStorageName,a.F_InStorage,e.F_StorageName F_InStorageName "
				+ "from t_ExchangeOrder a "
				+ "left join t_Shop b on a.F_OutShop = b.F_ShopNum "
				+ "left join t_Shop c on a.F_InShop = c.F_ShopNum "
				+ "left join t_StorageName d on a.F_OutStorage = d.F_StorageNum "
				+ "left join t_StorageName e on a.F_InStorage = e.F_StorageNum "
				+ "where isnull(a.F_Flag,0) = 1 and isnull(a.F_EndFlag,0) = 0 and (a.F_BillType = '001' or a.F_BillType = '003') and isnull(a.F_OffFlag,0) = 0 "
				+ "and a.F_OutShop = @p0 order by a.F_BillNum";
			// The shop id is the one argument, standing for @p0.
			Fill(strSQL, sShop);
		}
	}
}
