/*
 * Lists and maintains the counted quantities entered for the current shop in a date range. New
 * lines come from a goods-input dialog that offers this shop's storages, and they are inserted
 * with a fresh PD bill number and the user's name. Only lines whose F_Flag is unset can be
 * deleted. After a successful insert or delete, the list reloads with the date control's current
 * range.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 盘点数据录入: the counted quantities entered for this shop in the period (t_CheckInput).
	/// </summary>
	public class frmCheckInputList : BaseClass.frmBillListEx
	{
		public frmCheckInputList()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmCheckInputList";
			this.Text = "盘点数据录入";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_StorageNum,s.F_StorageName,a.F_GoodsNum,g.F_GoodsName,a.F_SizeNum,a.F_Qty,a.F_Opertor,a.F_Flag "
				+ "from t_CheckInput a left join t_StorageName s on a.F_StorageNum = s.F_StorageNum left join t_Goods g on a.F_GoodsNum = g.F_GoodsNum "
				+ "where a.F_ShopNum = @p0 and a.F_BillDate between @p1 and @p2 order by a.F_BillNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}

		/// <summary>新增: one counted line (storage, goods, quantity), not yet merged.</summary>
		protected override void NewBill()
		{
			DataSet ds = new Base().GetDs("select F_StorageNum,F_StorageName from t_StorageName where F_ShopNum = @p0 order by F_StorageNum", SysVar.sShopID ?? "");
			if (ds == null) return;
			using (frmGoodsInput f = new frmGoodsInput(this.Text, "仓库", ds.Tables[0]))
			{
				if (f.ShowDialog() != DialogResult.OK) return;
				// Each insert takes its own number from GetMaxBill("PD"), so every entered line
				// becomes a separate bill. The storage picked in the dialog comes back as
				// sPlaceNum.
				if (new Base().ExecuteSQL("insert into t_CheckInput(F_BillNum,F_BillDate,F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Qty,F_Opertor) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
					new SysClass().GetMaxBill("PD"), SysVar.GetDateTime(), SysVar.sShopID ?? "", f.sPlaceNum, f.sGoodsNum, f.sSizeNum, f.decQty, SysVar.sUName ?? "") == 0)
					Retrieve(ucDate.dtStart, ucDate.dtEnd);
			}
		}

		/// <summary>删除: the focused line, when it is not merged yet.</summary>
		protected override void DelBill()
		{
			DataRow dr = gvList.GetDataRow(gvList.FocusedRowHandle);
			if (dr == null) return;
			// A null flag counts as not merged. The delete repeats the check with isnull(F_Flag,0)
			// = 0, so a line merged after the list loaded is not removed.
			if (dr["F_Flag"] != DBNull.Value && Convert.ToBoolean(dr["F_Flag"]))
			{
				POS.Class.BaseClass.YcMsg("该盘点数据已合并，不能删除！");
				return;
			}
			if (POS.Class.BaseClass.YcMsgBox2("确认要删除该盘点数据吗？") != DialogResult.Yes) return;
			if (new Base().ExecuteSQL("delete from t_CheckInput where F_BillNum = @p0 and isnull(F_Flag,0) = 0", dr["F_BillNum"].ToString()) == 0)
				Retrieve(ucDate.dtStart, ucDate.dtEnd);
		}
	}
}
