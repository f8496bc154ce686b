/*
 * Merges this shop's unmerged count entries into the count snapshot with three SQL statements run
 * in a fixed order. First, each existing t_CheckStock row whose storage, goods and size match
 * pending entries gets their summed quantity added. Then one row is inserted for each remaining
 * key, with book quantity 0 and the current system time. Last, the entries are flagged as merged.
 * Retrieve only reports how many entries and pieces are pending. Flagging must stay last, because
 * both the update and the insert read only entries whose F_Flag is 0 or null.
 */
using System;
using System.Data;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 盘点数据合并: adds this shop's entered counts not yet merged (t_CheckInput) into the count snapshot t_CheckStock and marks them merged.
	/// </summary>
	public class frmComCheck : BaseClass.frmStep
	{
		public frmComCheck()
		{
			this.sbOK.Text = "合并(&O)";
			this.sAsk = "确认要合并盘点数据吗？";
			this.sDone = "盘点数据合并完成！";
			this.Name = "frmComCheck";
			this.Text = "盘点数据合并";
		}

		protected override void Retrieve()
		{
			// The isnull on the sum makes the message show 0 pieces when no entries are pending.
			DataSet ds = new Base().GetDs("select count(*) F_Count,isnull(sum(F_Qty),0) F_Qty from t_CheckInput where isnull(F_Flag,0) = 0 and F_ShopNum = @p0", SysVar.sShopID ?? "");
			if (ds == null) return;
			lbInfo.Text = "本店有" + ds.Tables[0].Rows[0]["F_Count"].ToString() + "条盘点录入数据未合并，共" + ds.Tables[0].Rows[0]["F_Qty"].ToString() + "件。";
		}

		protected override bool Execute()
		{
			string sShop = SysVar.sShopID ?? "";
			string sNew = "from t_CheckInput b where isnull(b.F_Flag,0) = 0 and b.F_ShopNum = @p0";
			string sKey = " and b.F_StorageNum = c.F_StorageNum and b.F_GoodsNum = c.F_GoodsNum and b.F_SizeNum = c.F_SizeNum";
			Base ob = new Base();
			// The exists clause limits the update to keys that have pending entries. Without it,
			// the subquery's null sum would turn F_CheckNum into null for every other row.
			// Example: F_CheckNum 5 with pending entries 3 and 2 becomes 10.
			if (ob.ExecuteSQL("update t_CheckStock set F_CheckNum = isnull(F_CheckNum,0) + (select sum(b.F_Qty) " + sNew
				+ " and b.F_StorageNum = t_CheckStock.F_StorageNum and b.F_GoodsNum = t_CheckStock.F_GoodsNum and b.F_SizeNum = t_CheckStock.F_SizeNum) "
				+ "where F_ShopNum = @p0 and exists (select 1 " + sNew
				+ " and b.F_StorageNum = t_CheckStock.F_StorageNum and b.F_GoodsNum = t_CheckStock.F_GoodsNum and b.F_SizeNum = t_CheckStock.F_SizeNum)", sShop) != 0) return false;
			DateTime dtNow = SysVar.GetDateTime();
			// This runs after the update, so keys just updated are excluded by not exists and
			// counted only once. Grouping inserts one row per key; for example, two entries of 4
			// and 1 for a new key insert a single row with F_CheckNum 5.
			if (ob.ExecuteSQL("insert into t_CheckStock(F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num,F_CheckNum,F_Date) "
				+ "select b.F_ShopNum,b.F_StorageNum,b.F_GoodsNum,b.F_SizeNum,0,sum(b.F_Qty),@p1 " + sNew
				+ " and not exists (select 1 from t_CheckStock c where c.F_ShopNum = b.F_ShopNum" + sKey + ") "
				+ "group by b.F_ShopNum,b.F_StorageNum,b.F_GoodsNum,b.F_SizeNum", sShop, dtNow) != 0) return false;
			// The merge reports success only if marking the entries also succeeds.
			return ob.ExecuteSQL("update t_CheckInput set F_Flag = 1 where isnull(F_Flag,0) = 0 and F_ShopNum = @p0", sShop) == 0;
		}
	}
}
