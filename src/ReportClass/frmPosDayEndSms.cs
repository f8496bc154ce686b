using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 前台短信报表: the day-end messages this shop sent in the period (t_SmsSend rows of kind 1, F_Flag 1 = sent).
	/// </summary>
	public class frmPosDayEndSms : BaseClass.frmReportEx
	{
		public frmPosDayEndSms()
		{
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmPosDayEndSms";
			this.Text = "前台短信报表";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select F_Date,F_UID,F_Name,F_Mobile,F_Content,F_Flag from t_SmsSend "
				+ "where F_Kind = 1 and F_ShopNum = @p0 and F_Date between @p1 and @p2 order by F_Date";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
