/*
 * Lists the top-ups recorded at this shop in the period, by date, with the member's name, type and
 * stored money from V_VipInfo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 充值卡报表: the stored-value top-ups made at this shop in the period (t_VIPMRecord rows with this F_ShopNum).
	/// </summary>
	public class frmVIPFillRecordRpt : BaseClass.frmReportEx
	{
		public frmVIPFillRecordRpt()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmVIPFillRecordRpt";
			this.Text = "充值卡报表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// The left join keeps a top-up whose card is missing from V_VipInfo, with null member
			// columns. The v columns come from the view at query time, not from the top-up row.
			string strSQL = "select a.F_Date,a.F_BillNum,a.F_VIPNum,v.F_VIPName,v.F_VIPType,a.F_Money,v.F_VIPMoney,a.F_Opertor "
				+ "from t_VIPMRecord a left join V_VipInfo v on a.F_VIPNum = v.F_VIPNum "
				+ "where a.F_ShopNum = @p0 "
				+ "and a.F_Date between @p1 and @p2 order by a.F_Date";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
