/*
 * Lists the goods lines of bills in the period, with the member's name from t_VIPClient. The
 * columns carry Chinese aliases and rows are sorted by card, date and line. It covers either one
 * card or every bill that has a card.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 会员消费明细: the goods a member (strVIPNum; every member when empty) bought in the period
	/// (t_Pos, t_PosDetail).
	/// </summary>
	public class frmVipPosSellReport : BaseClass.frmReportEx
	{
		/// <summary>会员卡号(空: 全部会员)</summary>
		public string strVIPNum = "";

		public frmVipPosSellReport()
		{
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Name = "frmVipPosSellReport";
			this.Text = "会员消费明细";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string strSql = "select a.F_VIPNum as 会员卡号,c.F_VIPName as 会员姓名,a.F_BillNum as 单号,a.F_BillDate as 日期,"
				+ "b.F_GoodsNum as 货号,b.F_GoodsName as 品名,b.F_SizeNum as 尺码,b.F_Price as 单价,b.F_Qty as 数量,"
				+ "b.F_Money as 金额,b.F_Flag as 状态 "
				+ "from (t_Pos a inner join t_PosDetail b on a.F_BillNum = b.F_BillNum) "
				+ "left join t_VIPClient c on a.F_VIPNum = c.F_VIPNum "
				+ "where a.F_BillDate >= @p0 and a.F_BillDate <= @p1 and ";
			// When strVIPNum is empty, @p2 is '' and the condition <> '' keeps only bills with a
			// non-empty card number. Null numbers drop out too. The title then shows no card.
			if ((strVIPNum ?? "") == "")
			{
				strSql += "a.F_VIPNum <> @p2 ";
				this.Text = "会员消费明细";
			}
			else
			{
				strSql += "a.F_VIPNum = @p2 ";
				this.Text = "会员消费明细[" + strVIPNum + "]";
			}
			strSql += "order by a.F_VIPNum,a.F_BillDate,b.F_Aid";
			try
			{
				// This report fills through Base.Fill against the local server and database in
				// SysVar. Any exception is shown as an error message and leaves the grid as it
				// was.
				gcReport.DataSource = Base.Fill(false, Base.ConStr(SysVar.sServer, SysVar.sDB), strSql, ldtStart, ldtEnd, strVIPNum ?? "").Tables[0].DefaultView;
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
			}
		}
	}
}
