/*
 * Runs the main window of a shop point-of-sale client, driven by static settings in SysVar. On
 * load it sets the status bar and hides or shows navigation links by edition code, franchise flag
 * and connection mode. It then queues the standby refresh and, on the first load only, the licence
 * and expiry checks. Helper queries fill the standby list with pending-order and expiring-member
 * notices and fill the notice box with shop messages. Every query goes to the remote database when
 * SysVar.iConnect is 1 and to the local one otherwise. Each navigation link checks a right code
 * before opening its form as a modal dialog.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors;
using POS.Class;


namespace POS
{
    using BaseClass = POS.Class.BaseClass;

    public partial class frmMain : global::BaseClass.frmBase
    {

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; a null becomes
        /// an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        private void GetExchangeOrder()
        {
            // Counts distinct bills flagged 1 and not marked off that this shop sends out and
            // whose number has EO at characters 7 to 8. A bill counts while some detail line's
            // F_Num is larger than the summed F_Qty of flagged exchange lines linked to it for the
            // same goods and size. For example, 5 ordered and 3 already moved still counts; 5 and
            // 5 does not.
            string strSQL = @" select count(distinct b.F_BillNum)  F_Count from t_ExchangeOrder a inner join t_ExchangeOrderDetail b 
 on a.F_BillNum = b.F_BillNum  and a.F_Flag = 1 and isnull(a.F_OffFlag,0) = 0 and isnull(b.F_Num ,0) > 0
 left join (
 select a.F_GoodsNum,a.F_SizeNum,sum(a.F_Qty) Qty,a.F_LinkBill from t_ExchangeDetail a 
 inner join t_Exchange b on a.F_BillNum = b.F_BillNum and b.F_Flag = 1 
  and isnull(F_Qty,0) > 0 and a.F_LinkBill like '%EO%' group by a.F_GoodsNum,a.F_SizeNum,a.F_LinkBill 
 ) c on  a.F_BillNum = c.F_LinkBill and b.F_GoodsNum = c.F_GoodsNum and b.F_SizeNum = c.F_SizeNum
 where b.F_Num > isnull(c.Qty,0) 
 and a.F_OutShop = '" + EscapeSqlText(SysVar.sShopID) + "' and substring(a.F_BillNum,7,2)='EO'";
            POS.Class.Base pbase = new POS.Class.Base();
            DataSet dsExchangeOrder;
            if (SysVar.iConnect==1)
                dsExchangeOrder = pbase.GetRemoteDsEx(strSQL, SysVar.sRemotServer, SysVar.sRemotDB);
            else
                dsExchangeOrder = pbase.GetDs(strSQL);

            if (dsExchangeOrder == null)
                return;
            // The count query returns a single row, so only row 0 is read.
            if (dsExchangeOrder.Tables[0].Rows.Count > 0)
            {
                //申请单记录数
                int iCount = Convert.ToInt32(dsExchangeOrder.Tables[0].Rows[0]["F_Count"]);
                if (iCount > 0)
                {
                    // Image index 0 marks this notice in lbStandBy; DoVIPWake uses index 1 for its
                    // own notice.
                    DevExpress.XtraEditors.Controls.ImageListBoxItem o_OrderItem = new DevExpress.XtraEditors.Controls.ImageListBoxItem();
                    //标题
                    if (SysVar.iMulti_Lan == 1)
                        o_OrderItem.Value = BaseClass.ToZh_Hk("你有" + iCount.ToString() + "张配送申请单未生成调拨单！！");
                    else
                        o_OrderItem.Value = "你有" + iCount.ToString() + "张配送申请单未生成调拨单！！";

                    o_OrderItem.ImageIndex = 0;
                    lbStandBy.Items.Add(o_OrderItem);
                }
            }
            dsExchangeOrder.Dispose();

        }

        private void DoVIPWake()
        {

            string strSQL;
            POS.Class.Base pbase = new POS.Class.Base();
            DataSet dsVIPWake;
            string sVIPDateNum = "";
            double dVIPDateNum;

            // A failing parameter query is swallowed, so the look-ahead falls back to the default
            // below.
            try
            {
                DataSet ds = new DataSet();
                if (SysVar.iConnect == 1)
                    ds = pbase.GetRemoteDsEx("select FVIPDateNum from t_PosParm", SysVar.sRemotServer, SysVar.sRemotDB);
                else
                    ds = myBaseZX.GetDs("select FVIPDateNum from t_PosParm");
                if (ds != null)
                    if (ds.Tables[0].Rows.Count > 0)
                        sVIPDateNum = ds.Tables[0].Rows[0]["FVIPDateNum"].ToString();
            }
            catch { }
            // An empty or missing FVIPDateNum means a 10-day window. For example, with a value of
            // 10 on 1 June, members ending between 1 and 11 June are counted.
            if (sVIPDateNum.Length == 0)
                dVIPDateNum = 10;
            else
                dVIPDateNum = Convert.ToDouble(sVIPDateNum);

            DateTime beginDate = SysVar.GetDateTime();
            DateTime lastDate = beginDate.AddDays(dVIPDateNum);

            string selectOneShop = SysVar.IniReadValue("System", "selectOneShop", SysVar.sPath + "Set.INI");
            // This branch applies when the INI option is 1 and the store is not self-operated. It
            // counts active members whose sending shop shares this shop's F_MClientNum, excluding
            // shops of type '001'. Otherwise it counts every active member ending in the window.
            if (selectOneShop == "1" && SysVar.iVersionFlag != 0)
            {
                strSQL = "select count(*) as F_Count from V_VipInfo as a inner join (select F_ShopNum from t_Shop where F_ShopTypeNum<>'001' and "
                + "F_MClientNum in( select F_MClientNum from t_Shop where F_ShopNum='" + EscapeSqlText(SysVar.sShopID) + "')) as b  on a.F_SendShop=b.F_ShopNum Where a.F_EndDate between "
                + "'" + beginDate + "' and '" + lastDate + "' and a.F_Flag = 1";
            }
            else
            {
                strSQL = "Select count(*) as F_Count from V_VipInfo Where F_EndDate between '" + beginDate + "' and '" + lastDate + "' and F_Flag = 1";
            }
            if (SysVar.iConnect==1)
                dsVIPWake = pbase.GetRemoteDsEx(strSQL, SysVar.sRemotServer, SysVar.sRemotDB);
            else
                dsVIPWake = pbase.GetDs(strSQL);

            if (dsVIPWake == null)
                return;
            if (dsVIPWake.Tables[0].Rows.Count > 0)
            {
                //会员总记录数
                int iCount = Convert.ToInt32(dsVIPWake.Tables[0].Rows[0]["F_Count"]);
                if (iCount > 0)
                {
                    DevExpress.XtraEditors.Controls.ImageListBoxItem o_VIPWake = new DevExpress.XtraEditors.Controls.ImageListBoxItem();
                    //标题
                    if (SysVar.iMulti_Lan == 1)
                        o_VIPWake.Value = BaseClass.ToZh_Hk("你有" + iCount.ToString() + "个会员即将到期！！");
                    else
                        o_VIPWake.Value = "你有" + iCount.ToString() + "个会员即将到期！！";

                    o_VIPWake.ImageIndex = 1;
                    lbStandBy.Items.Add(o_VIPWake);
                }
            }
            dsVIPWake.Dispose();

        }

        /// <summary>
        /// Rebuilds meNotify from this shop's messages whose date falls in the uDate1 range and
        /// that have either not ended or carry an end date before 2000-01-01. It returns the number
        /// of messages found.
        /// </summary>
        private int DoShowMsg()
        {
            string strSQL;


            strSQL = @"select * from t_Message a,t_MessageDetail b where a.F_MessageNum = b.F_MessageNum and b.F_ShopNum = '" + EscapeSqlText(SysVar.sShopID)
                + "' and a.F_Date BETWEEN '" + uDate1.BeginDate + @"' and '" + uDate1.EndDate + @"' and (a.F_EndDate < '2000-01-01' or a.F_EndDate >='" + SysVar.GetDateTime() + @"') 
 order by a.F_MessageNum Desc" ;
            DataSet ds = null;
            POS.Class.Base pbase = new POS.Class.Base();
            if (SysVar.iConnect==1)
                ds = pbase.GetRemoteDsEx(strSQL, SysVar.sRemotServer, SysVar.sRemotDB);
            else
                ds = pbase.GetDs(strSQL);
            // A failed query keeps the box and the count shown before.
            if (ds == null)
                return iOldMsgCount;
            meNotify.Text = "";
            int i = 0;
            foreach (DataRow rowMsg in ds.Tables[0].Rows)
            {
                // Each message after the first is preceded by three CR LF pairs, leaving two blank
                // lines between messages.
                if (i != 0)
                {
                    meNotify.Text = meNotify.Text + (char)13 + (char)10 + (char)13 + (char)10 + (char)13 + (char)10;
                }
                meNotify.Text = meNotify.Text + "主题:(" + Convert.ToDateTime(rowMsg["F_Date"]).ToString() + ")" + (char)13 + (char)10
                    + "    " + rowMsg["F_MainPoint"].ToString() + (char)13 + (char)10
                    + "内容:" + (char)13 + (char)10
                    + "    " + rowMsg["F_Message"].ToString();
                i++;
            }
            int iCount = 0;
            iCount = ds.Tables[0].Rows.Count;
            ds.Dispose();

            return iCount;
        }

        /// <summary>
        /// Refreshes the status-bar captions from SysVar, converting them through ToZh_Hk when
        /// multi-language is on. When iConnect is 0 it shows the full navigation set and labels the
        /// status online; any other value hides those links and labels it offline.
        /// </summary>
        public void SetStatusParm()
        {
            if (SysVar.iMulti_Lan == 1)
            {
                brShop.Caption = BaseClass.ToZh_Hk("店铺:" + SysVar.sShopName);
                brTag.Caption = BaseClass.ToZh_Hk("机器码:" + SysVar.sTag);
                brUser.Caption = BaseClass.ToZh_Hk("用户:" + SysVar.sUName);
                brDate.Caption = BaseClass.ToZh_Hk("日期:" + SysVar.GetDateTime().ToLongDateString());
            }
            else
            {
                brShop.Caption = "店铺:" + SysVar.sShopName;
                brTag.Caption = "机器码:" + SysVar.sTag;
                brUser.Caption = "用户:" + SysVar.sUName;
                brDate.Caption = "日期:" + SysVar.GetDateTime().ToLongDateString();
            }
            if (SysVar.iConnect == 0)
            {
                navOtherBusiness.Visible = true;
                navStoreCheck.Visible = true;
                navVIP.Visible = true;
                navPersonnel.Visible = true;
                // Editions 101 and 102 never show navPersonnel, even online.
                if (SysVar.strSysSchemeNum == "101" || SysVar.strSysSchemeNum == "102")
                    navPersonnel.Visible = false;
                NavModePsw.Visible = true;
                NavBarCode.Visible = true;
                navStock.Visible = true;
                navReport.Visible = true;
                navUpReport.Visible = true;
                navDownReport.Visible = true;
                if (SysVar.iMulti_Lan == 1)
                    brStatus.Caption = BaseClass.ToZh_Hk("状态:联机模式");
                else
                    brStatus.Caption = "状态:联机模式";
            }
            else
            {
                navOtherBusiness.Visible = false;
                navStoreCheck.Visible = false;
                navVIP.Visible = false;
                navPersonnel.Visible = false;
                NavModePsw.Visible = false;
                NavBarCode.Visible = false;
                navStock.Visible = false;
                navReport.Visible = false;
                navUpReport.Visible = false;
                navDownReport.Visible = false;
                if (SysVar.iMulti_Lan == 1)
                    brStatus.Caption = BaseClass.ToZh_Hk("状态:脱机模式");
                else
                    brStatus.Caption = "状态:脱机模式";
            }
        }

        /// <summary>
        /// Reopens SetStatusParm after the POS dialog closes, so captions such as the date and user
        /// are current again.
        /// </summary>
        private void NavPos_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass psys = new SysClass();
            if (false == psys.GetRight(SysVar.sUID, "FPOS"))
            {
                BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.frmPos f = new frmPos();
            f.ShowDialog();
            f.Dispose();
            SetStatusParm();
        }

        private void frmMain_Load(object sender, System.EventArgs e)
        {
            SetStatusParm();

            // The message timer starts only when OpenRefresh is 1, but its interval is set in
            // every case.
            string nRefresh_Flag = SysVar.IniReadValue("System", "OpenRefresh", SysVar.sPath + "Set.INI");
            if (nRefresh_Flag == "1")
            {
                SysVar.bOpenRefresh = true;
                tmMsg.Enabled = true;
                tmMsg.Start();
            }
            string StrRefreshTime = SysVar.IniReadValue("System", "RefreshTime", SysVar.sPath + "Set.INI");
            int iRefreshTime = 60;
            // RefreshTime is in minutes and is used only when it lies between 30 and 1440;
            // otherwise 60 is kept. For example, "20" gives 60 minutes, while "120" gives 120
            // minutes, which is 7,200,000 ms.
            if (SysVar.IsInt(StrRefreshTime) && StrRefreshTime != "")
            {
                if (Convert.ToInt32(StrRefreshTime) >= 30 && Convert.ToInt32(StrRefreshTime) <= 1440)
                    iRefreshTime = Convert.ToInt32(StrRefreshTime);
            }
            SysVar.iRefreshTime = iRefreshTime;
            tmMsg.Interval = 1000 * 60 * SysVar.iRefreshTime;
            // BeginInvoke defers StandBy until the message loop runs after Load, so the form can
            // appear first.
            this.BeginInvoke(new BeginInvokeDelegate(StandBy));

            POS.Class.PosClass.DoLocalSet();
            navBar.ActiveGroup = navPosManage;

            //判断是否有锁定的VIP
            if (SysVar.iConnect == 0)
                DoLostVIP();


            //初始化皮肤
            InitSkins();
            //处理权限菜单隐藏情况
            DoNever();
            // The window title is set here and may be overwritten by the store-type branch below.
            // ToZh_Hk is applied to it only at the end of Load, so that conversion must stay last.
            DataSet dsName = new DataSet();
            string strScriptName = "";
            if (SysVar.iConnect==0)
            {
                dsName = myBaseZX.GetDs("select * from t_SysScheme where F_Num='" + EscapeSqlText(SysVar.strSysSchemeNum) + "'");
                if (dsName != null)
                {
                    if (dsName.Tables[0].Rows.Count > 0)
                    {
                        strScriptName = dsName.Tables[0].Rows[0]["F_Name"].ToString();
                        if (!string.IsNullOrEmpty(SysVar.SoftName))
                            this.Text = SysVar.SoftName + "※" + strScriptName + "※";
                        else
                            this.Text = "服装管理系统(V7.5)※" + strScriptName + "※";
                    }
                }
            }
            else
            {
                //系统脚本编码：101标准版、102普及版、107专业版
                if (SysVar.strSysSchemeNum == "107")
                    strScriptName = "专业连锁版";
                else if (SysVar.strSysSchemeNum == "101")
                    strScriptName = "标准版";
                else if (SysVar.strSysSchemeNum == "102")
                    strScriptName = "单店普及版";

                if (!string.IsNullOrEmpty(SysVar.SoftName))
                    this.Text = SysVar.SoftName + "※" + strScriptName + "※";
                else
                    this.Text = "服装管理系统(V7.5)※" + strScriptName + "※";
            }
            // Editions 101 and 102 hide the advanced links, and 102 hides a further set. Any other
            // edition instead sets up the links for franchise or self-operated stores.
            if (SysVar.strSysSchemeNum == "101" || SysVar.strSysSchemeNum == "102")
            {
                navPersonnel.Visible = false;
                navBeginCheck.Visible = false;
                navEndCheck.Visible = false;
                navParmSale.Visible = false;
                navEmpInfo.Visible = false;
                //销售折扣分析
                nvGoodsAnalyseEx.Visible = false;
                navPromSaleReport.Visible = false;
                //营业员销售计划达成率
                navTargetAnly.Visible = false;
                navStockPay.Visible = false;
                navExchangeOrder.Visible = false;
                navRecoup.Visible = false;
                navRecoupAnly.Visible = false;
                navRecoupReport.Visible = false;
                navBuyInfo.Visible = false;  //备货登记
                navBuyInfoRpt.Visible = false;
                if (SysVar.strSysSchemeNum == "102")
                {
                    navAttemperEx.Visible = false;
                    navCheckInput1.Visible = false;
                    navComCheck.Visible = false;  //盘点比较
                    navVIPFill.Visible = false;
                    navVIPFillRecord.Visible = false;
                }
            }
            else
            {
                if (SysVar.iVersionFlag != 0)
                {
                    if (!string.IsNullOrEmpty(SysVar.SoftName))
                        this.Text = SysVar.SoftName + "※" + strScriptName + "(加盟店)※";
                    else
                        this.Text = "服装管理系统(V7.5)※" + strScriptName + "(加盟店)※";
                    // This branch runs after DoNever, so the management bar items it re-shows stay
                    // visible only for franchise stores in connection mode 0. Moving DoNever below
                    // it would hide them again.
                    if (SysVar.iConnect == 0)
                    {
                        navStockRptAge.Visible = true;
                        //报表隐藏
                        navStock.Visible = false;
                        navRecoupAnly.Visible = false;
                        navRecoup.Visible = false;
                        navRecoupReport.Visible = false;
                        if (SysVar.iMulti_Lan == 1)
                        {
                            NavExchange.Caption = "配送收退貨";
                            navExchangeOrder.Caption = "配送訂單";
                        }
                        else
                        {
                            NavExchange.Caption = "配送收退货";
                            navExchangeOrder.Caption = "配送订单";
                        }
                        navClientAccountFH.Visible = true;
                        barGroupManage.Visibility = BarItemVisibility.Always;
                        barUserManage.Visibility = BarItemVisibility.Always;
                        barMatchClient.Visibility = BarItemVisibility.Always;
                        barShop.Visibility = BarItemVisibility.Always;
                        barBtnItmFlag.Visibility = BarItemVisibility.Always;
                        barMatchAccount.Visible = true;
                        barStorage.Visibility = BarItemVisibility.Always;
                        btnDepartment.Visibility = BarItemVisibility.Always;
                        btnEmployee.Visibility = BarItemVisibility.Always;
                        navExchangeIncome.Visible = true;
                    }
                }
                else if (SysVar.iVersionFlag == 0)
                {
                    if (!string.IsNullOrEmpty(SysVar.SoftName))
                        this.Text = SysVar.SoftName + "※" + strScriptName + "(自营店)※";
                    else
                        this.Text = "服装管理系统(V7.5)※" + strScriptName + "(自营店)※";
                    if (SysVar.iConnect == 0)
                    {
                        navStockRptAge.Visible = false;
                        if (SysVar.iMulti_Lan == 1)
                        {
                            NavExchange.Caption = "調撥單";
                            navExchangeOrder.Caption = "配送申請單";
                        }
                        else
                        {
                            NavExchange.Caption = "调拨单";
                            navExchangeOrder.Caption = "配送申请单";
                        }
                        navStock.Visible = true;
                        navRecoupAnly.Visible = true;
                        navRecoup.Visible = true;
                        navRecoupReport.Visible = true;
                        navClientAccountFH.Visible = false;
                        barMatchAccount.Visible = false;
                        navExchangeIncome.Visible = false;
                    }
                }
            }


            POS.Class.SysClass p_sys = new POS.Class.SysClass();
            if (SysVar.iVersionFlag == 0 && p_sys.GetBoolParm("FNeedBuyer"))
                BarItmBackInput.Visible = true;
            else
                BarItmBackInput.Visible = false;

            if (SysVar.strSmsIsReg == "1")
                navPosDateEndSms.Visible = true;
            else
                navPosDateEndSms.Visible = false;

            // The licence and expiry checks are queued only on the first load in connection mode
            // 0. Clearing the flag afterwards makes any later Load skip them.
            if (SysVar.iConnect == 0 && booIsFirstLogin)
            {
                this.BeginInvoke(new BeginInvokeDelegate(DoNoPayMent));
                this.BeginInvoke(new BeginInvokeDelegate(DoAwoke));

            }
            booIsFirstLogin = false;

            this.navCostPriceDetail.Visible = p_sys.GetRight(SysVar.sUID, "F133");

            //多国语言转换
            if (SysVar.iMulti_Lan == 1)
                this.Text = BaseClass.ToZh_Hk(this.Text);
        }

        /// <summary>
        /// Reads the usage licence from the first row of t_NonPayMent. When it is activated, the
        /// method shows the days and uses left, then either exits the application or records one
        /// more use.
        /// </summary>
        private void DoNoPayMent()
        {
            DataSet ds = PosData.GetPosDataSet(@"select Activated,AcDate,cast(iDate as int) iDate,cast(iNum as int) as iNum,cast(iUsedNum as int) iUsedNum from t_NonPayMent");
            if (ds == null)
                return;
            if (!(ds.Tables[0].Rows.Count > 0))
                return;
            if (ds.Tables[0].Columns.Contains("Activated") && ds.Tables[0].Columns.Contains("AcDate"))
            {
                bool activated = Convert.ToBoolean(ds.Tables[0].Rows[0]["Activated"]);
                if (activated)
                {
                    DateTime dateActivate = Convert.ToDateTime(ds.Tables[0].Rows[0]["AcDate"]);
                    int iDate = Convert.ToInt32(ds.Tables[0].Rows[0]["iDate"].ToString());
                    // Both dates are cut to midnight, so TotalDays is a whole number. For example,
                    // activation on 1 March with iDate 30 ends on 31 March; on 25 March that
                    // leaves 6 days.
                    TimeSpan tspan = dateActivate.AddDays(iDate).Date - SysVar.GetDateTime().Date;
                    int iSpace = Convert.ToInt32(tspan.TotalDays.ToString());
                    int iNum = Convert.ToInt32(ds.Tables[0].Rows[0]["iNum"]);
                    int iUsedNum = Convert.ToInt32(ds.Tables[0].Rows[0]["iUsedNum"]);
                    int iLeftNum = iNum - iUsedNum;

                    frmNonPayMent fnp = new frmNonPayMent();
                    fnp.label2.Text = "还可以使用" + iSpace + "天，共" + iLeftNum + "次，请及时与供应商";
                    fnp.ShowDialog();
                    fnp.Dispose();

                    // Reaching zero days or zero uses sets bExit and exits after the dialog is
                    // closed. Otherwise iUsedNum goes up by one in every row of the table. For
                    // example, with iNum 50 and 49 used, this start shows 1 use left and stores
                    // 50, so the next start exits.
                    if (iSpace <= 0 || iLeftNum <= 0)
                    {
                        bExit = true;
                        Application.Exit();
                    }
                    else
                    {
                        int iLeftUsed = iUsedNum + 1;
                        myBaseZX.ExecuteSQL("update t_NonPayMent set iUsedNum=" + iLeftUsed);
                    }

                }
            }
            ds.Dispose();
        }

        private void DoAwoke()
        {
            DataSet ds = PosData.GetPosDataSet("select EndDate from t_Awoke");
            if (ds == null) return ;
            // Only the first row is read; the notice form appears when EndDate is less than one
            // month from now, or has already passed.
            DateTime endDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["EndDate"].ToString());
            if (endDate < SysVar.GetDateTime().AddMonths(1))
            {
                frmTestInfo fti = new frmTestInfo();
                fti.ShowDialog();
                fti.Dispose();
            }
        }

        /// <summary>
        /// Hides the management bar items by default; frmMain_Load re-shows them only for franchise
        /// stores in connection mode 0.
        /// </summary>
        public void DoNever()
        {
            barGroupManage.Visibility = BarItemVisibility.Never;
            barUserManage.Visibility = BarItemVisibility.Never;
            barMatchClient.Visibility = BarItemVisibility.Never;
            barShop.Visibility = BarItemVisibility.Never;
            barBtnItmFlag.Visibility = BarItemVisibility.Never;
            barMatchAccount.Visible = false;
            barStorage.Visibility = BarItemVisibility.Never;
            btnDepartment.Visibility = BarItemVisibility.Never;
            btnEmployee.Visibility = BarItemVisibility.Never;
        }

        private void DoLostVIP()
        {
            // Finds member clients who still hold a positive balance and whose set overdue date,
            // after 2000-01-01, is already past. The notice form opens only when at least one such
            // client exists.
            string strSQL = "SELECT F_VIPNum FROM t_VIPClient WHERE F_VIPMoney>0 AND F_OverDate>'2000-01-01' and F_OverDate <'" + SysVar.GetDateTime().ToString() + "'";

            DataSet ds = PosData.GetPosDataSet(strSQL);
            if (ds == null) return;
            if (ds.Tables[0].Rows.Count > 0)
            {
                frmLostVIPInfo frmLost = new frmLostVIPInfo();
                frmLost.ShowDialog();
                frmLost.Dispose();
            }
        }

        private void NavExchange_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Edition 102 is refused before the right check is made. Franchise stores
            // (iVersionFlag not 0) get the join list and self-operated stores get the plain
            // exchange list.
            if (SysVar.strSysSchemeNum == "102")
            {
                BaseClass.YcMsg("本版本不支持，请联系供应商！");
                return;
            }
            SysClass psys = new SysClass();
            if (false == psys.GetRight(SysVar.sUID, "F9"))
            {
                BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            if (SysVar.iVersionFlag != 0)

            {
                ExchangeClass.frmExchangeJoinList fe = new POS.ExchangeClass.frmExchangeJoinList();
                fe.ShowDialog();
                fe.Dispose();
            }
            else
            {
                POS.frmExchangeList fe = new POS.frmExchangeList();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        private void NavKQ_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass psys = new SysClass();
            if (false == psys.GetRight(SysVar.sUID, "F35"))
            {

                BaseClass.YcMsg("你没有此功能权限！");
                return;
            }

            frmDuty fd = new POS.frmDuty();
            fd.ShowDialog();
            fd.Dispose();
        }

        private void NavDutyReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass psys = new SysClass();
            if (false == psys.GetRight(SysVar.sUID, "F36"))
            {

                BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmDutyReport fkq = new frmDutyReport();
            fkq.ShowDialog();
            fkq.Dispose();
        }

        private void NavDayReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {

            SysClass psys = new SysClass();
            if (false == psys.GetRight(SysVar.sUID, "F117"))
            {

                BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmDayReport fp = new frmDayReport();
            fp.ShowDialog();
            fp.Dispose();

        }

        private void NavStorageInfo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {

            SysClass psys = new SysClass();
            if (false == psys.GetRight(SysVar.sUID, "F123"))
            {

                BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.frmStorageInfoNew f = new POS.frmStorageInfoNew();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Shows frmFlag without blocking and forces a repaint with Update before the synchronous
        /// SynData2 call. On an error the message is shown and StandBy is skipped. frmFlag is
        /// disposed either way.
        /// </summary>
        private void btnRefreshStandBy_Click(object sender, System.EventArgs e)
        {
            SysClass psys = new SysClass();
            frmFlag ff = new POS.frmFlag();
            try
            {
                ff.Show();
                ff.Update();
                psys.SynData2(SysVar.sPath);

            }
            catch (Exception ex)
            {
                BaseClass.YcErrMsg(ex.Message);
                return;
            }
            finally
            {
                ff.Dispose();
            }
            StandBy();
        }


    }
}
