/*
 * Report of this shop's t_StorageGoodsDetail rows whose quantity is zero or below, named through
 * the storage, goods and size tables. Retrieve ignores both period dates, and the constructor
 * hides panelControl1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 货品估清表: this shop's goods sizes whose stock is zero or below (t_StorageGoodsDetail); the period is not used.
	/// </summary>
	public class frmZeroStore : BaseClass.frmReportEx
	{
		public frmZeroStore()
		{
			this.panelControl1.Visible = false;
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmZeroStore";
			this.Text = "货品估清表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// isnull lists a null quantity as zero stock, and the left joins keep rows whose
			// storage, goods or size has no name row. The order puts each goods item's sizes
			// together across storages.
			string strSQL = "select a.F_StorageNum,n.F_StorageName,a.F_GoodsNum,g.F_GoodsName,a.F_SizeNum,z.F_SizeName,a.F_Num "
				+ "from t_StorageGoodsDetail a left join t_StorageName n on a.F_StorageNum = n.F_StorageNum "
				+ "left join t_Goods g on a.F_GoodsNum = g.F_GoodsNum left join t_Size z on a.F_SizeNum = z.F_SizeNum "
				+ "where a.F_ShopNum = @p0 and isnull(a.F_Num,0) <= 0 order by a.F_GoodsNum,a.F_SizeNum";
			DataSet ds = new Base().GetDs(strSQL, sShop);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
