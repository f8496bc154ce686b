/*
 * Prepares a stock count. Retrieve reports how many stock records the shop has, and Execute
 * replaces the shop's t_CheckStock rows with a copy of its current stock. Each copied row keeps
 * the stock quantity as the book figure, starts with a counted quantity of 0, and carries the
 * preparation time.
 */
using System;
using System.Data;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 盘点数据准备: takes a snapshot of this shop's stock (t_StorageGoodsDetail) into t_CheckStock, replacing the previous one.
	/// </summary>
	public class frmCheckPre : BaseClass.frmStep
	{
		public frmCheckPre()
		{
			this.sbOK.Text = "准备(&O)";
			this.sAsk = "确认要准备盘点数据吗？";
			this.sDone = "盘点数据准备完成！";
			this.Name = "frmCheckPre";
			this.Text = "盘点数据准备";
		}

		protected override void Retrieve()
		{
			DataSet ds = new Base().GetDs("select count(*) F_Count from t_StorageGoodsDetail where F_ShopNum = @p0", SysVar.sShopID ?? "");
			if (ds == null) return;
			lbInfo.Text = "本店现有" + ds.Tables[0].Rows[0]["F_Count"].ToString() + "条库存记录。\n准备后将以当前库存作为盘点的账面数量，原有的盘点数据将被清除。";
		}

		protected override bool Execute()
		{
			string sShop = SysVar.sShopID ?? "";
			Base ob = new Base();
			// The delete must succeed first. If it returns non-zero, Execute stops before the
			// insert.
			if (ob.ExecuteSQL("delete from t_CheckStock where F_ShopNum = @p0", sShop) != 0) return false;
			DateTime dtNow = SysVar.GetDateTime();
			return ob.ExecuteSQL("insert into t_CheckStock(F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num,F_CheckNum,F_Date) "
				+ "select F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num,0,@p1 "
				+ "from t_StorageGoodsDetail where F_ShopNum = @p0", sShop, dtNow) == 0;
		}
	}
}
