/*
 * Runs the shift handover (交班) on the main form, plus a few navigation handlers and disposal.
 * Relief first checks the F65 right. It then looks for today's day-start row in t_ShopInit. If
 * that row is missing, Relief tries to rebuild it from the local PosData.mdb history. If it
 * cannot, it opens the day-start dialog and stops. Local bills that have not been uploaded also
 * stop the handover and start an upload. Only after both checks does frmRelief open. An OK result
 * there unlocks the system and reloads the main form.
 */
using System;
using POS.Class;
using System.Windows.Forms;
using Stock.StockClass;

namespace POS
{
	public partial class frmMain : BaseClass.frmBase
	{
		#region  交班
		private void Relief()
		{
            SysClass SC = new SysClass();

            // A failed F65 right check ends the handover before anything else runs.
            if (!SC.TestRight("F65")) return;
            //检查日始情况
            System.DateTime dt = SysVar.GetDateTime();

            // Year, month and day are compared separately, so the time part of F_Date is ignored.
            // A row stamped in the afternoon still matches a morning check.
            string StrSql = "Select * from t_ShopInit Where F_ShopNum = '" + SqlText(SysVar.sShopID) + "'"
            + " and F_Tag = '" + SqlText(SysVar.sTag) + "' and DatePart(year,F_Date) = " + dt.Year.ToString() + " and datePart(month,F_Date) = " + dt.Month.ToString() + " and datePart(day,F_Date) = " + dt.Day.ToString();
            if (!POS.Class.BaseClass.ReCordExists(StrSql))
            {
                if (System.IO.File.Exists(POS.Class.SysVar.sLocDBPath + "PosData.mdb"))
                {
                    // The local Access history is queried with its own year/month/day functions
                    // and only for rows flagged IsInit=-1.
                    StrSql = "Select * from t_ShopInitHistory Where IsInit=-1 and F_ShopNum = '" + SqlText(SysVar.sShopID) + "'" + " and F_Tag = '" + SqlText(SysVar.sTag) + "' and year(F_Date) = " + dt.Year.ToString() + " and month(F_Date) = " + dt.Month.ToString() + " and day(F_Date) = " + dt.Day.ToString();

                    System.Data.DataSet dsHistory;
                    dsHistory = PosData.GetLocalDataSet(StrSql);
                    if (dsHistory.Tables[0].Rows.Count > 0)
                    {
                        // Only the first matching history row is used. It is copied into
                        // t_ShopInit, and then a second history row is added with IsInit=1 and
                        // F_CommitMoney 0. The original row is left unchanged.
                        System.Data.DataRow dr = dsHistory.Tables[0].Rows[0];
                        StrSql = "insert into t_ShopInit(F_Date,F_Tag,F_ShopNum,F_Money) values('" + System.Convert.ToDateTime(dr["F_Date"]).ToString() + "','" + SqlText(dr["F_Tag"].ToString()) + "','" + SqlText(dr["F_ShopNum"].ToString()) + "'," + dr["F_Money"].ToString() + ")";
                        PosData.ExecutePosSQL(StrSql);
                        StrSql="Insert into t_ShopInitHistory(F_ShopNum,F_Tag,F_Date,F_Opertor,F_Money,F_CommitMoney,IsInit) Values('"+
                            SqlText(dr["F_ShopNum"].ToString())+"','"+SqlText(dr["F_Tag"].ToString())+"','"+System.Convert.ToDateTime(dr["F_Date"]).ToString()+
                            "','"+SqlText(dr["F_Opertor"].ToString())+"',"+dr["F_Money"].ToString()+",0,1)";
                        PosData.ExecutePosSQL(StrSql);
                    }
                    else
                    {
                        // With no day-start found, the day-start dialog is shown and Relief
                        // returns without checking again, so the user has to start the handover
                        // again.
                        POS.Class.BaseClass.YcMsg("还没有作日始,请你先作日始!~");
                        frmDayInit DayInit1 = new frmDayInit();
                        DayInit1.ShowDialog();
                        DayInit1.Dispose();
                        return;
                    }
                }
                else
                {
                    POS.Class.BaseClass.YcMsg("还没有作日始,请你先作日始!~");
                    frmDayInit DayInit1 = new frmDayInit();
                    DayInit1.ShowDialog();
                    DayInit1.Dispose();
                    return;
                }
            }
            // Pending local bills block the handover. UpData runs and Relief returns, so frmRelief
            // is not opened in the same call.
            if (System.IO.File.Exists(POS.Class.SysVar.sLocDBPath + "PosData.mdb"))
            {
                if (SC.TestLocalBill())
                {
                    POS.Class.BaseClass.YcMsg("本地还有单未上传，请先现在上传本地数据?");
                    UpData();
                    return;
                }
            }
            frmRelief relief1 = new frmRelief();
            // Only an OK result unlocks the system and reruns frmMain_Load with null arguments.
            // The dialog is disposed whatever the result.
            if (relief1.ShowDialog() == DialogResult.OK)
            {
                SC.LockSys(false);
                frmMain_Load(null, null);
            }
            relief1.Dispose();
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal. Null becomes an
		/// empty string instead of throwing.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private void navRelief_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			Relief();
		}
		#endregion

		private void navDayEnd_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DayEnd();
		}

        private void BarItmBackInput_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            frmStockBackInputList BackInputLst = new frmStockBackInputList();
            BackInputLst.ShowDialog();
            BackInputLst.Dispose();
        }
        private void navChangeVipTypeCent_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            POS.Class.SysClass SC = new POS.Class.SysClass();
            // This handler checks the right with GetRight for the current user ID and shows its
            // own denial message, unlike Relief's TestRight check.
            if (!SC.GetRight(SysVar.sUID, "FChageCardCent"))
            {

                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            VIP.VIPClass.frmChangeVIPTypeCent f = new VIP.VIPClass.frmChangeVIPTypeCent();
            f.ShowDialog();
            f.Dispose();
        }

		/// <summary>
		/// The designer component container is released only on an explicit Dispose call, then base
		/// disposal always runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
