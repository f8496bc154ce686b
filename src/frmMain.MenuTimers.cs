/*
 * Handlers on the main POS form's navigation bar and menu bar check a user right through SysClass,
 * then open a modal dialog and dispose it once it closes. Two timers do background work. timerDog
 * checks a hardware key according to the NewDog setting in Set.INI and ends the process if the
 * check fails; on a random tick it also calls DoIsEndDate, which reads t_Awoke and may show error
 * boxes or exit. tmMsg polls for messages and pops up the count that arrived since the previous
 * tick. DayEnd refuses to run while local bills are not uploaded, and afterwards calls TestDayEnd.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Data;
using System.Threading; 
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Blending;
using DevExpress.XtraNavBar;
using POS.Class;
using System.Data.OleDb; 
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;

namespace POS
{
	using BaseClass = POS.Class.BaseClass;

	public partial class frmMain : global::BaseClass.frmBase
	{
		/// <summary>
		/// Opens the VIP info query only when GetRight confirms that the signed-in user SysVar.sUID
		/// holds the FVIPDateAWake right; otherwise it shows the no-permission message. Most
		/// handlers below share this shape and differ only in the right code and the form they
		/// open.
		/// </summary>
		private void nvVIPInfoQuery_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FVIPDateAWake"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmVIPInfoQuery f = new POS.ReportClass.frmVIPInfoQuery();
				// ShowDialog blocks until the user closes the form, so the Dispose on the next
				// line runs only after the dialog is finished. A form shown modally is not
				// disposed when it closes, which is why Dispose is called explicitly.
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navPromSaleReport_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FPromSaleInfo"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmPromSaleInfo f = new POS.ReportClass.frmPromSaleInfo();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navBuyInfo_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
            // TestRight takes only the right code, and the current user is not passed here. On
            // failure this handler returns without showing any message of its own.
            if (!sys.TestRight("FBuyInfo")) return;
			frmBuyInfoList f = new frmBuyInfoList();
			f.ShowDialog();
			f.Dispose();
		}

		/// <summary>
		/// Runs the hardware-key check on every tick and, on some online ticks, the expiry check in
		/// DoIsEndDate.
		/// </summary>
		private void timerDog_Tick(object sender, EventArgs e)
		{
			SysClass sys = new SysClass();
			// NewDog comes from the Database section of Set.INI in the program folder. A value of
			// "3" skips the key check entirely. "1" selects TestDogEx and "2" selects CheckNt112.
			// Any other value, including an empty one, falls through to TestDog.
			string NewDog = SysVar.IniReadValue("Database", "NewDog", SysVar.sPath + "Set.INI");
            if (NewDog != "3")
            {
                if (NewDog == "1")
                {
                    // strSysSchemeNum is passed by ref, so the check can set the scheme number
                    // that navBarGoodsDiversity later compares with "102".
                    if (!DogDll.DogClass.TestDogEx(ref SysVar.strSysSchemeNum))
                    {
                        // bExit is set before the current process is killed.
                        bExit = true;
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        Application.Exit();
                        return;
                    }
                }
                else if (NewDog == "2")
                {
                    if (!DogDll.DogClass.CheckNt112(ref SysVar.strSysSchemeNum))
                    {
                        bExit = true;
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        Application.Exit();
                        return;
                    }
                }
                else
                {
                    if (!DogDll.DogClass.TestDog(ref SysVar.strSysSchemeNum))
                    {
                        bExit = true;
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        Application.Exit();
                        return;
                    }
                }
            }
			// Messages elsewhere in this class treat iConnect 1 as offline, so the expiry check is
			// only attempted while online. Next(0,10) returns 0 to 9, so intTest equals 4 on
			// roughly one tick in ten.
			if (SysVar.iConnect == 0)
			{
				Random rd = new Random();
				int intTest = rd.Next(0, 10);
				if (intTest == 4)
					DoIsEndDate();							
			}
		}

		/// <summary>
		/// Reads the single t_Awoke row. If the bWarn flag is already set, it shows error boxes and
		/// may exit. Otherwise it either stores a random grace period or raises bWarn once that
		/// grace period has passed after EndDate.
		/// </summary>
		private void DoIsEndDate()
		{
			DataSet ds = PosData.GetPosDataSet("Select BuyDate,EndDate,baWake,bWarn,Cast(WarnDate as int) as waDate from t_Awoke");
			if (ds == null) return;
			// Only the first row is used. If t_Awoke has no rows, Rows[0] throws
			// IndexOutOfRangeException.
			DataRow objRow = ds.Tables[0].Rows[0]; 
			// The query selects baWake, but DataTable column lookup ignores case, so "bAWake"
			// finds it. When that flag is false, nothing else happens.
			if (!SysVar.IsBoo(objRow["bAWake"])) return; 
			Random rd = new Random();
			if (SysVar.IsBoo(objRow["bWarn"].ToString())) 
			{			
				// Each pass shows the message for index a and draws c from 0 to 19. When c equals
				// a, b decides the outcome: 0 returns at once and 1 asks the application to exit.
				// For example, with a=3, c=3 and b=0, the method returns after the fourth message
				// box. Application.Exit does not leave this method, so the loop and the steps
				// below keep running after it.
				for(int a=0; a<20; a++)
				{
					int b = rd.Next(0,2);
					int c = rd.Next(0,20);
					DoDefineError(a);
					if (c == a)
					{
						if (b == 0)
						{
							return;
						}
						else
						{
							bExit = true;
							Application.Exit();
						}
					}						
				}
			}
			// An empty or zero WarnDate means no grace period has been chosen yet.
			int intWarnDate = 0;
			if (objRow["waDate"].ToString()=="" || objRow["waDate"].ToString()=="0")
			{
				// Next(56) yields 0 to 55, so the stored grace period is 35 to 90 days. For
				// example, a draw of 10 stores 45.
				intWarnDate = 35 + rd.Next(56); 
				PosData.ExecutePosSQL("Update t_Awoke set WarnDate=" + intWarnDate);
			}
			else
			{
				intWarnDate = Convert.ToInt32(objRow["waDate"].ToString());
				DateTime dtmEndDate = Convert.ToDateTime(objRow["EndDate"].ToString());
				// Once the current time passes EndDate plus the stored number of days, bWarn is
				// set to 1. The next call that gets past the bAWake test then enters the message
				// loop above. For example, with WarnDate 45, this happens from the 46th day after
				// EndDate.
				if (SysVar.GetDateTime() > dtmEndDate.AddDays(intWarnDate))
				{
					PosData.ExecutePosSQL("Update t_Awoke set bWarn=1");
				}
				ds.Dispose();
			}
		}

		/// <summary>
		/// Maps an index to one of twenty fixed texts and shows it through YcErrMsg. Indexes
		/// outside 0 to 19 repeat the text of case 0, but the only caller passes 0 to 19.
		/// </summary>
		private void DoDefineError(int intErrorIdx)
		{
			switch(intErrorIdx)
			{
				case 0:
					BaseClass.YcErrMsg("Cannot load an IDAPI service library！");
					break;
				case 1:
					BaseClass.YcErrMsg("IDEX IS READ ONLY,Duplicate tag value！");
					break;
				case 2:
					BaseClass.YcErrMsg("Multiple records found, but only one was expected！");
					break;
				case 3:
					BaseClass.YcErrMsg("Incompatible Types: String and Pchar！");
					break;
				case 4:
					BaseClass.YcErrMsg("Error，Type not allowed in OLE Automation call！");
					break;
				case 5:
					BaseClass.YcErrMsg("Error, EXPORTS allowed only at global scope EXPORTS！");
					break;
				case 6:
					BaseClass.YcErrMsg("Abstract methods must be virtual or dynamic！");
					break;
				case 7:
					BaseClass.YcErrMsg("Thread local variables cannot be ABSOLUTE ！");
					break;
				case 8:
					BaseClass.YcErrMsg("EXPORTS allowed only at global scope EXPORTS！");
					break;
				case 9:
					BaseClass.YcErrMsg("Dynamic methods and message handlers not allowed in OLE automation section！");
					break;
				case 10:
					BaseClass.YcErrMsg("Cannot initialize thread local variables！");
					break;
				case 11:
					BaseClass.YcErrMsg("ICircular unit reference to <Unitname> ！");
					break;
				case 12:
					BaseClass.YcErrMsg("Class or object types only allowed in type section！");
					break;
				case 13:
					BaseClass.YcErrMsg("Constant expression violates subrange bounds aa Constant object cannot be passed as var parameter！");
					break;
				case 14:
					BaseClass.YcErrMsg("Error，Could not load RLINK32.DLL, Continue...！");
					break;
				case 15:
					BaseClass.YcErrMsg("Field definition not allowed after methods or properties！");
					break;
				case 16:
					BaseClass.YcErrMsg("Illegal type in Read/Readln statement, AISE Inaccessible value！");
					break;
				case 17:
					BaseClass.YcErrMsg("Missing operator or semicolon,Method identifier expected ！");
					break;
				case 18:
					BaseClass.YcErrMsg("Order of fields in record constant differs from declaration ！");
					break;
				case 19:
					BaseClass.YcErrMsg("Unexpected end of file in comment started on line <Number>！");
					break;
				default:
					BaseClass.YcErrMsg("Cannot load an IDAPI service library！");
					break;

			}
		}

		/// <summary>
		/// Right F28 gates the report opened here.
		/// </summary>
		private void navcbSell_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F28"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmcbSell f = new POS.ReportClass.frmcbSell();
				f.ShowDialog();
				f.Dispose();
			}

		}

		private void navBuyInfoRpt_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FBuyInfoRpt"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmBuyInfoRpt f = new POS.ReportClass.frmBuyInfoRpt();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Right F33 gates the recoup report.
		/// </summary>
		private void navRecoupReport_LinkClicked_1(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F33"))
			{
				BaseClass.YcMsg("你没有此功能权限！");	
			}
			else
			{
				POS.ReportClass.frmRecoupReport f = new POS.ReportClass.frmRecoupReport();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void barHelpTopics_ItemClick(object sender, ItemClickEventArgs e)
		{
			string strFileName = "PosHelp.chm";
			// The help file is named without a folder.
			Help.ShowHelp(this, strFileName);
		}

		private void navTargetAnly_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FTarget"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmTargetAnly f = new POS.ReportClass.frmTargetAnly();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navExchangeOrder_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FExchangeOrder"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmExchangeOrderList f = new frmExchangeOrderList();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Right F9 gates frmAttemperEx.
		/// </summary>
		private void navAttemperEx_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F9"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmAttemperEx f = new frmAttemperEx();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Opens the exchange income list without any right check.
		/// </summary>
		private void navExchangeIncome_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
				frmExchangeIncomeList f = new frmExchangeIncomeList();
				f.ShowDialog();
				f.Dispose();
		}

		/// <summary>
		/// Requires an online connection (iConnect not 1) and then right F38 before the message
		/// list opens.
		/// </summary>
		private void linkMessage_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			if (SysVar.iConnect == 1)
			{
				BaseClass.YcMsg("请先联机,再操作！！");
			}
			else
			{
				SysClass sys = new SysClass();
				if (!sys.GetRight(SysVar.sUID, "F38"))
				{
					BaseClass.YcMsg("你没有此功能权限！");
				}
				else
				{
					frmMessageList f = new frmMessageList();
					f.ShowDialog();
					f.Dispose();
				}
			}
		}

		private void navClientAccountFH_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FAccountFH"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmClientAccountFH f = new frmClientAccountFH();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// User management requires right F18, and group management below requires F17.
		/// </summary>
		private void barUserManage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F18"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmUser f = new frmUser();
				f.ShowDialog();
				f.Dispose();
			}

		}

		private void barGroupManage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F17"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmUserGroup f = new frmUserGroup();
				f.ShowDialog();
				f.Dispose();
			}


		}

		private void navProfitLoss_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F125"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmProfitLoss f = new POS.ReportClass.frmProfitLoss();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navStockRptAge_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FStockRptAge"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmStockRptAge f = new POS.ReportClass.frmStockRptAge();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Deleting bills is refused while offline (iConnect 1) and then requires right F8.
		/// </summary>
		private void navPosDelete_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if (SysVar.iConnect == 1)
			{
				BaseClass.YcMsg("脱机不能执行此操作!~");
				return;
			}
			else
			{
				SysClass sys = new SysClass();
				if (!sys.GetRight(SysVar.sUID, "F8"))
				{
					BaseClass.YcMsg("你没有此功能权限！");
				}
				else
				{
					frmShowBillDel f = new frmShowBillDel();
					f.ShowDialog();
					f.Dispose();
				}
			}
		}
    
		/// <summary>
		/// Department, employee and storage setup require rights F42, F46 and F45 respectively.
		/// </summary>
		private void btnDepartment_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F42"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmDept f = new frmDept();
				f.ShowDialog();
				f.Dispose();
			}

		}
		
		private void btnEmployee_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F46"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmEmp f = new frmEmp();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void barStorage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F45"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmStorage f = new frmStorage();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void barMatchClient_ItemClick(object sender, ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FMatchClient"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmMatchClient f = new frmMatchClient();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Right F41 also gates barBtnItmFlag_ItemClick, so one right covers both the shop form and
		/// the shop flag list.
		/// </summary>
		private void barShop_ItemClick(object sender, ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F41"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmShop f = new frmShop();
				f.ShowDialog();
				f.Dispose();
			}
		}
		
		/// <summary>
		/// This has the same right and form as navBarLocalSetting_LinkClicked, so the menu item and
		/// the navigation link behave identically.
		/// </summary>
		private void barLocalSetting_ItemClick(object sender, ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FPosSysSet"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmLocalSetting f = new frmLocalSetting();
				f.ShowDialog();
				f.Dispose();
			}
		}
 
		private void barMatchAccount_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FMatchAccount"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmMatchAccount f = new frmMatchAccount();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Opens the birthday reminder without any right check.
		/// </summary>
		private void navBirthdayReminder_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
				POS.ReportClass.frmBirthdayReminder f = new POS.ReportClass.frmBirthdayReminder();
				f.ShowDialog();
				f.Dispose();
		}

		private void navPosDateEndSms_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FPosDayEndSms"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmPosDayEndSms f = new POS.ReportClass.frmPosDayEndSms();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// The scheme number filled in by the key check blocks this feature when it equals "102",
		/// and that test happens before the right check.
		/// </summary>
		private void navBarGoodsDiversity_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if (SysVar.strSysSchemeNum == "102")
			{
				BaseClass.YcMsg("本版本不支持，请联系供应商！");
				return;
			}
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F32"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmGoodsDelivery f = new POS.ReportClass.frmGoodsDelivery();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navBarLocalSetting_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "FPosSysSet"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmLocalSetting f = new frmLocalSetting();
				f.ShowDialog();
				f.Dispose();
			}

		}
		
		private void barBtnItmFlag_ItemClick(object sender, ItemClickEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F41"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmShopFlagList f = new frmShopFlagList();
				f.ShowDialog();
				f.Dispose();
			}
		}


		/// <summary>
		/// Compacts the local PosData.mdb only after the user answers Yes. No right check is made.
		/// The prompt asks the user to confirm that the POS sales screen is closed.
		/// </summary>
		private void navAccess_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
				if (BaseClass.YcMsgBox("你确认要执行此操作吗(请确认POS销售界面没有被打开)?")==DialogResult.Yes)
				{
					BaseClass.CompactAccessDB(SysVar.LocalConStr(),SysVar.sLocDBPath + "PosData.mdb");
					BaseClass.YcMsg("压缩本地数据成功!~");
				}
			
		}

		/// <summary>
		/// Requires right F25 and a second confirmation through YcMsgBox2 before the local data is
		/// deleted.
		/// </summary>
		private void navAccessDel_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID,"F25"))
			{
				BaseClass.YcMsg("你没有此权限!~");
				return;
			}
			
			if (BaseClass.YcMsgBox2("你确认要删除本地数据吗(请确认POS销售界面没有被打开)?")==DialogResult.Yes)
			{
				try
				{
					// The wait cursor is restored in the finally block even if DoAccessDbDel
					// throws. In that case the exception skips the success message.
					this.Cursor=Cursors.WaitCursor;

					BaseClass.DoAccessDbDel();
				}
				finally
				{
					this.Cursor=Cursors.Default;
				}

				BaseClass.YcMsg("本地数据删除成功!~");
			}
		}

		

		/// <summary>
		/// Right F24 gates the shop-right setup form.
		/// </summary>
		private void navBarItemSetShopRight_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID,"F24"))
			{
				BaseClass.YcMsg("你没有此权限!~");
				return;
			}
			
			frmSetShopRight f = new frmSetShopRight();
			f.ShowDialog();
			f.Dispose();
		}

		/// <summary>
		/// Restores the date-list choice from MsgSelectIdx in Set.INI. An empty value, a
		/// non-integer or a number outside 1 to 8 falls back to 1. The stored value is one-based
		/// and the list index is zero-based, so "3" selects index 2 and "9" selects index 0.
		/// </summary>
		private void uDate1_Load(object sender, System.EventArgs e)
		{
			string Idx = SysVar.IniReadValue("Database","MsgSelectIdx", SysVar.sPath + "Set.INI");
			if (Idx.Length==0) Idx="1";
			int iIdx = 1;
			if (SysVar.IsInt(Idx)) iIdx = Convert.ToInt32(Idx);
			if (iIdx <= 0 || iIdx > 8) iIdx=1; 
			uDate1.DateList.SelectedIndex = iIdx-1;
		}

		/// <summary>
		/// The pay-in list and pay-in report use TestRight with F_ShopPayIn and F_ShopPayInRep.
		/// Like navBuyInfo, they show no message of their own on failure.
		/// </summary>
		private void NavPayInInfo_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.TestRight("F_ShopPayIn")) return;
			frmPayInInfoList f = new frmPayInInfoList();
			f.ShowDialog();
			f.Dispose();
		}

		private void navPayInInfoReport_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.TestRight("F_ShopPayInRep")) return;
			POS.ReportClass.frmPayInInfoReport f = new POS.ReportClass.frmPayInInfoReport();
			f.ShowDialog();
			f.Dispose();
		}

		private void BarItemVIPSellReport_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.TestRight("F136")) return;
			POS.ReportClass.frmVipPosSellReport f = new POS.ReportClass.frmVipPosSellReport();
			f.ShowDialog();
			f.Dispose();
		}

		/// <summary>
		/// This is gated by the VIPCentAwoke INI value rather than by a user right. A missing or
		/// "0" value shows the no-permission message, and any other value opens the query.
		/// </summary>
		private void navBarVipCentQuery_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			string sVipCent = SysVar.IniReadValue("Database","VIPCentAwoke", SysVar.sPath + "Set.INI");
			if (sVipCent.Length==0) sVipCent="0";
			if(sVipCent=="0")
			{
				BaseClass.YcMsg("你没有此功能权限！");
				return;
			}
			POS.ReportClass.frmVipCentQuery f = new POS.ReportClass.frmVipCentQuery();
			f.ShowDialog();
			f.Dispose();
		}

		private void tmMsg_Tick(object sender, EventArgs e)
		{
			// The interval is reset on every tick to iRefreshTime minutes, so the first tick uses
			// whatever interval the timer already had. For example, an iRefreshTime of 5 gives
			// 300000 ms.
			tmMsg.Interval = 60000*SysVar.iRefreshTime;
			iNewMsgCount = DoShowMsg();
			// A popup appears only when the count grows. For example, going from 3 to 5 reports 2
			// new messages.
			if (iNewMsgCount - iOldMsgCount > 0)
			{
				frmMsg.CloseClickable = true;
				frmMsg.TitleClickable =false;
				frmMsg.EnableSelectionRectangle = false;
				frmMsg.KeepVisibleOnMousOver= true;
				frmMsg.ReShowOnMouseOver = true;

				frmMsg.Show("新消息提醒",  "     你收到" + (iNewMsgCount - iOldMsgCount ) + "条新的消息，请注意查收！",500 , 30000 , 500);
			}
			// The baseline is updated on every tick, so a drop in the count (such as messages
			// being read) lowers it, and later growth is measured from the new value.
			iOldMsgCount = iNewMsgCount;
		}

		private void LinkEditRefersh_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
			frmSetMsg f = new frmSetMsg();
			// The message timer is switched on or off from SysVar.bOpenRefresh only when the
			// settings dialog returns OK.
			if (f.ShowDialog()==DialogResult.OK) this.tmMsg.Enabled=SysVar.bOpenRefresh;
			f.Dispose();
		}

		private void CloseClick(object obj,EventArgs ea)
		{
		}
	
		private void TitleClick(object obj,EventArgs ea)
		{
		}
		
		private void ContentClick(object obj,EventArgs ea)
		{
		}

		/// <summary>
		/// Opens the message viewer modelessly for the zero-based date choice currently selected in
		/// uDate1. The form is not disposed here.
		/// </summary>
		private void SelectClick(object obj,EventArgs ea)
		{
			frmMsgShow frm= new frmMsgShow(uDate1.DateList.SelectedIndex);
			frm.Show();
		}

		private void navCostPriceDetail_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F133"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				Stock.frmCostPriceDetail f = new Stock.frmCostPriceDetail();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navShopExchageGoods_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F77"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				frmShopExchageGoods f = new frmShopExchageGoods();
				f.ShowDialog();
				f.Dispose();
			}
		}

		private void navReliefReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			SysClass sys = new SysClass();
			if (!sys.GetRight(SysVar.sUID, "F120"))
			{
				BaseClass.YcMsg("你没有此功能权限！");
			}
			else
			{
				POS.ReportClass.frmReliefReport f = new POS.ReportClass.frmReliefReport();
				f.ShowDialog();
				f.Dispose();
			}
		}

		/// <summary>
		/// Requires right F66. If the local PosData.mdb exists and TestLocalBill reports unsent
		/// bills, the user is told to upload them first. The upload form opens and the method
		/// returns without running day end, so day end has to be started again afterwards.
		/// </summary>
		private void DayEnd()
		{
			SysClass sys = new SysClass();
			if (!sys.TestRight("F66"))
			{
				BaseClass.YcMsg("你没有权限！");
				return;
			}
			else
			{

				if (System.IO.File.Exists(SysVar.sLocDBPath + "PosData.mdb"))
				{
					if (sys.TestLocalBill())
					{
						BaseClass.YcMsg("本地还有单未上传，请先现在上传本地数据！");
						UpData();
						return;
					}
					
				}
                
                
				frmDayEnd f = new frmDayEnd();
				f.ShowDialog();
				f.Dispose();

				// Runs only after the day-end dialog has closed.
				TestDayEnd();
			}
		}
		/// <summary>
		/// Looks up today's t_DayCount row for this shop and tag, but only when the F_POSOfEnd
		/// parameter is on.
		/// </summary>
		private void TestDayEnd()
		{
			SysClass sys = new SysClass();
			if (sys.GetBoolParm("F_POSOfEnd"))
			{
				string strSQL ;
				// Null shop ids and tags become empty strings, and single quotes are doubled so
				// the values stay inside the SQL string literals.
				string strShopID = (SysVar.sShopID ?? "").Replace("'", "''");
				string strTag = (SysVar.sTag ?? "").Replace("'", "''");
				// When online, the date goes in quoted. When offline (iConnect 1), it is wrapped
				// in # as Access date literals require. In both cases ToShortDateString uses the
				// current culture's format.
				if (SysVar.iConnect == 0)
				{
					strSQL = "select * from t_DayCount where F_Date = '"+ SysVar.GetDateTime().ToShortDateString() +"' and F_ShopNum = '"+strShopID+"' and F_Tag='"+strTag+"'";
				}
				else
				{
					strSQL = "select * from t_DayCount where F_Date =#"+ SysVar.GetDateTime().ToShortDateString() +"# and F_ShopNum = '"+strShopID+"' and F_Tag='"+strTag+"'";
				}

				DataSet ds = PosData.GetPosDataSet(strSQL);
			}
		}

		/// <summary>
		/// Shows the upload form modally and always returns true. DayEnd ignores the result.
		/// </summary>
		private bool UpData()
		{
			frmUpData f = new frmUpData();
			f.ShowDialog();
			f.Dispose();
			return true;
		}
	
	}
}
