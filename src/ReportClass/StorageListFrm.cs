using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 仓库流水帐: this shop's stock movements in the period: transfers in and out (t_Exchange) and sales (t_Pos), one row per bill line.
	/// </summary>
	public class StorageListFrm : BaseClass.frmReportEx
	{
		public StorageListFrm()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "StorageListFrm";
			this.Text = "仓库流水帐";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select m.F_Date,m.F_BillNum,case m.F_Kind when 1 then '调入' when 2 then '调出' else '销售' end F_Type,m.F_GoodsNum,g.F_GoodsName,m.F_SizeNum,m.F_Qty from ("
				+ frmDayHistoryReport.MoveSQL("=@p0") + ") m left join t_Goods g on m.F_GoodsNum = g.F_GoodsNum "
				+ "where m.F_Kind > 0 and m.F_Date between @p1 and @p2 order by m.F_Date,m.F_BillNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
