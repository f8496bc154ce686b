/*
 * Lists active members whose points reach a threshold read from Set.INI, highest first. It takes
 * the same remote-or-local and shop-group choices as the card-expiry reminder. The chosen period
 * is ignored.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 会员积分提醒: the active members whose points reach Set.INI VIPCent (default 5000): the rows
	/// frmMain's reminder counts.
	/// </summary>
	public class frmVipCentQuery : BaseClass.frmReportEx
	{
		public frmVipCentQuery()
		{
			this.panelControl1.Visible = false;
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmVipCentQuery";
			this.Text = "会员积分提醒";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string kk = SysVar.IniReadValue("Database", "VIPCent", SysVar.sPath + "Set.INI");
			double dVIPCent = kk.Length == 0 ? 5000 : Convert.ToDouble(kk);
			string strSQL = "select F_VIPNum,F_VIPName,F_VIPType,F_Tel,F_Cent,F_SendShop from V_VipInfo";
			// The shop-group join is added only when selectOneShop is 1 and iVersionFlag is
			// nonzero. Without it, members of every shop are listed.
			if (SysVar.IniReadValue("System", "selectOneShop", SysVar.sPath + "Set.INI") == "1" && SysVar.iVersionFlag != 0)
				strSQL += " as a inner join (select F_ShopNum from t_Shop where F_ShopTypeNum<>'001' and F_MClientNum in( select F_MClientNum from t_Shop where F_ShopNum=@p0)) as b  on a.F_SendShop=b.F_ShopNum";
			strSQL += " where F_Cent >= @p1 and F_Flag = 1 order by F_Cent desc";
			// The threshold is passed as a decimal for @p1. The shop ID fills @p0 whether or not
			// the join uses it.
			object[] args = { SysVar.sShopID ?? "", Convert.ToDecimal(dVIPCent) };
			DataSet ds = SysVar.iConnect == 1 ? new Base().GetRemoteDsEx(strSQL, SysVar.sRemotServer, SysVar.sRemotDB, args) : new Base().GetDs(strSQL, args);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
