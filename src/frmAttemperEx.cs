/*
 * Lists the storage-to-storage moves sent out of the current shop within a date range, with both
 * storage names and each bill's total quantity. The range is validated first, then the base class
 * gets the range, and then the grid is bound to the query result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 移仓单: moves between this shop's storages (t_Exchange F_Type 1) in the period.
	/// </summary>
	public class frmAttemperEx : BaseClass.frmBillListEx
	{
		public frmAttemperEx()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmAttemperEx";
			this.Text = "移仓单";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			// An invalid range returns before base.Retrieve runs, and the grid's data source is
			// left as it was.
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			// The quantity is a correlated sum over the bill's detail lines. The left joins keep
			// bills whose storage codes have no name row.
			string strSQL = "select a.F_BillNum,a.F_BillDate,a.F_OutStorage,b.F_StorageName F_OutStorageName,a.F_InStorage,c.F_StorageName F_InStorageName,a.F_Flag,"
				+ "(select sum(d.F_Qty) from t_ExchangeDetail d where d.F_BillNum = a.F_BillNum) F_Qty "
				+ "from t_Exchange a left join t_StorageName b on a.F_OutStorage = b.F_StorageNum left join t_StorageName c on a.F_InStorage = c.F_StorageNum "
				+ "where a.F_Type = 1 and a.F_OutShop = @p0 and a.F_BillDate between @p1 and @p2 order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
