/*
 * Lists active members whose card end date falls between now and a number of days ahead. The
 * number of days comes from t_PosParm, falling back to 10. The chosen period is ignored. With a
 * setting in Set.INI the list is narrowed to shops sharing this shop's F_MClientNum.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 会员卡到期提醒: the active members whose card ends within t_PosParm.FVIPDateNum days (default 10):
	/// the rows frmMain's reminder counts.
	/// </summary>
	public class frmVIPInfoQuery : BaseClass.frmReportEx
	{
		public frmVIPInfoQuery()
		{
			this.panelControl1.Visible = false;
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmVIPInfoQuery";
			this.Text = "会员卡到期提醒";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sDate = "";
			// With iConnect 1 the parameter is read from the remote server and database named in
			// SysVar, otherwise locally. The member query below makes the same choice.
			DataSet dsParm = SysVar.iConnect == 1 ? new Base().GetRemoteDsEx("select FVIPDateNum from t_PosParm", SysVar.sRemotServer, SysVar.sRemotDB) : new Base().GetDs("select FVIPDateNum from t_PosParm");
			if (dsParm != null && dsParm.Tables[0].Rows.Count > 0) sDate = dsParm.Tables[0].Rows[0]["FVIPDateNum"].ToString();
			DateTime dtBegin = SysVar.GetDateTime(), dtLast = dtBegin.AddDays(sDate.Length == 0 ? 10 : Convert.ToDouble(sDate));
			string strSQL = "select F_VIPNum,F_VIPName,F_VIPType,F_Tel,F_EndDate,F_VIPMoney,F_Cent,F_SendShop from V_VipInfo";
			// With selectOneShop = 1 and a nonzero iVersionFlag, members are kept only if their
			// issuing shop is not of type '001' and shares this shop's F_MClientNum.
			if (SysVar.IniReadValue("System", "selectOneShop", SysVar.sPath + "Set.INI") == "1" && SysVar.iVersionFlag != 0)
				strSQL += " as a inner join (select F_ShopNum from t_Shop where F_ShopTypeNum<>'001' and F_MClientNum in( select F_MClientNum from t_Shop where F_ShopNum=@p0)) as b  on a.F_SendShop=b.F_ShopNum";
			strSQL += " where F_EndDate between @p1 and @p2 and F_Flag = 1 order by F_EndDate";
			// The shop ID always fills @p0, even when the shop join that uses it was not added.
			object[] args = { SysVar.sShopID ?? "", dtBegin, dtLast };
			DataSet ds = SysVar.iConnect == 1 ? new Base().GetRemoteDsEx(strSQL, SysVar.sRemotServer, SysVar.sRemotDB, args) : new Base().GetDs(strSQL, args);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
