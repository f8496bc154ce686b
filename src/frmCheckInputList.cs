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
	}
}
