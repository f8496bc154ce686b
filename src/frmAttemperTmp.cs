using POS.Class;

namespace POS
{
	/// <summary>
	/// 未入库: transfers into this shop not yet received (the rows frmMain's StandBy counts); 入库 adds the focused one's quantities to the shop's stock and sets its F_Finish.
	/// </summary>
	public class frmAttemperTmp : BaseClass.frmListOK
	{
		public frmAttemperTmp()
		{
			this.sbOK.Text = "入库(&S)";
			this.sAsk = "确认该调拨单已收货入库吗？";
			// 入库: the bill's quantities go into the receiving shop's stock (F_InStorage, else the shop's storage), then it is marked received
			string sIn = "(select e.F_InShop,isnull(nullif(e.F_InStorage,''),(select min(s.F_StorageNum) from t_StorageName s where s.F_ShopNum = e.F_InShop)) F_StorageNum,"
				+ "x.F_GoodsNum,x.F_SizeNum,sum(x.F_Qty) F_Qty from t_Exchange e inner join t_ExchangeDetail x on e.F_BillNum = x.F_BillNum "
				+ "where e.F_BillNum = @p0 and isnull(e.F_Finish,0) = 0 group by e.F_InShop,e.F_InStorage,x.F_GoodsNum,x.F_SizeNum) d";
			string sKey = "t_StorageGoodsDetail.F_ShopNum = d.F_InShop and t_StorageGoodsDetail.F_StorageNum = d.F_StorageNum "
				+ "and t_StorageGoodsDetail.F_GoodsNum = d.F_GoodsNum and t_StorageGoodsDetail.F_SizeNum = d.F_SizeNum";
			this.sMark = "insert into t_StorageGoodsDetail(F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num) select d.F_InShop,d.F_StorageNum,d.F_GoodsNum,d.F_SizeNum,0 from "
				+ sIn + " where not exists (select 1 from t_StorageGoodsDetail where " + sKey + "); "
				+ "update t_StorageGoodsDetail set F_Num = isnull(t_StorageGoodsDetail.F_Num,0) + d.F_Qty from " + sIn + " where " + sKey + "; "
				+ "update t_Exchange set F_Finish = 1 where F_BillNum = @p0";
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
