/*
 * Shows the current shop's count lines whose preparation date falls in the range, with book
 * quantity, counted quantity and their difference. The range is validated before the base class
 * and the grid are updated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 盘点单 / 盘点结果: counted against stock for this shop's counts prepared in the period (t_CheckStock).
	/// </summary>
	public class frmCheckList : BaseClass.frmBillListEx
	{
		public frmCheckList()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmCheckList";
			this.Text = "盘点单";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			// F_DifNum is counted minus book. For example, book 5 and counted 3 give -2.
			string strSQL = "select a.F_Date,a.F_StorageNum,s.F_StorageName,a.F_GoodsNum,g.F_GoodsName,a.F_SizeNum,a.F_Num,a.F_CheckNum,a.F_CheckNum-a.F_Num F_DifNum "
				+ "from t_CheckStock a left join t_StorageName s on a.F_StorageNum = s.F_StorageNum left join t_Goods g on a.F_GoodsNum = g.F_GoodsNum "
				+ "where a.F_ShopNum = @p0 and a.F_Date between @p1 and @p2 order by a.F_StorageNum,a.F_GoodsNum,a.F_SizeNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
