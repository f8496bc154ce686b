/*
 * Lists members who have a phone number and whose birthday falls between today and a number of
 * days ahead read from Set.INI. The birthday is compared as a month-and-day string, and the query
 * can be limited by a member flag and, optionally, by shop group.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// VIP生日提醒: the members whose birthday falls within the next Set.INI VIPBirdayRemd days (default 5),
	/// with a phone number and the F_Flag that VIPState selects (2 = any): the rows frmMain's reminder counts.
	/// </summary>
	public class frmBirthdayReminder : BaseClass.frmReportEx
	{
		public frmBirthdayReminder()
		{
			this.panelControl1.Visible = false;
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmBirthdayReminder";
			this.Text = "VIP生日提醒";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string strNum = SysVar.IniReadValue("Database", "VIPBirdayRemd", SysVar.sPath + "Set.INI");
			// An empty setting means 5 days; a non-integer such as "7.5" is cut at the dot to "7".
			if (strNum.Length == 0) strNum = "5";
			else if (!SysVar.IsInt(strNum)) strNum = strNum.Split('.')[0];
			string strVIPState = SysVar.IniReadValue("Database", "VIPState", SysVar.sPath + "Set.INI");
			int iVIPState;
			// An unreadable VIPState falls back to 1; the value 2 matches every flag.
			if (!int.TryParse(strVIPState, out iVIPState)) iVIPState = 1;
			DateTime dtNow = SysVar.GetDateTime(), dtLast = dtNow.AddDays(Convert.ToInt32(strNum));
			string strMD = "substring(Convert(varchar(10),F_BornDate,120),6,2)+substring(Convert(varchar(10),F_BornDate,120),9,2)";
			string strSQL = "select F_VIPNum,F_VIPName,F_VIPType,F_Tel,F_BornDate,F_SendShop from V_VipInfo";
			if (SysVar.IniReadValue("System", "selectOneShop", SysVar.sPath + "Set.INI") == "1" && SysVar.iVersionFlag != 0)
				strSQL += " as a inner join (select F_ShopNum from t_Shop where F_ShopTypeNum<>'001' and F_MClientNum in( select F_MClientNum from t_Shop where F_ShopNum=@p0)) as b  on a.F_SendShop=b.F_ShopNum";
			// With 5 days on 29 December the window ends on 3 January, so the years differ and
			// "or" gives MMdd >= 1229 or <= 0103; within one year "and" keeps the range between
			// the two.
			strSQL += " where len(F_Tel)>0 and (" + strMD + " >= @p1 "
				+ (dtNow.Year != dtLast.Year ? "or " : "and ") + strMD + " <= @p2)"
				+ " and (F_Flag=@p3 or @p3=2) order by " + strMD;
			object[] args = { SysVar.sShopID ?? "", dtNow.ToString("MMdd"), dtLast.ToString("MMdd"), iVIPState };
			// When iConnect is 1 the members are read from the remote server and database set in
			// SysVar; otherwise the default connection is used.
			DataSet ds = SysVar.iConnect == 1 ? new Base().GetRemoteDsEx(strSQL, SysVar.sRemotServer, SysVar.sRemotDB, args) : new Base().GetDs(strSQL, args);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
