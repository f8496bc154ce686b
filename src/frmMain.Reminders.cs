/*
 * Builds the main form's reminder list and its skin menu. The constructor applies the skin saved
 * in Set.INI and sets up the frmMsg popup. InitSkins fills the iPaintStyle submenu from a fixed
 * list of skins, and OnSkinClick applies the chosen skin and saves it. StandBy clears lbStandBy
 * and runs a chain of count queries: DoConfirmationSheet, DoNoExchangeOrder, DoBirthdayReminder
 * and DoVIPCentQuery each append at most one item when their count is above zero. Each query goes
 * to the remote database when SysVar.iConnect is 1 and to the local one otherwise.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;

namespace POS
{
    public partial class frmMain : BaseClass.frmBase
    {
        private bool bExit = false;
        private POS.Class.Base myBaseZX = new POS.Class.Base();
        private bool booIsFirstLogin = true;
        /// <summary>
        /// Popup message window built and configured in the constructor; its title, content, close
        /// and select clicks are routed to handlers of this form.
        /// </summary>
        private YcMsg.frmYcMsg frmMsg = null;
        /// <summary>
        /// StandBy sets both counters to the value DoShowMsg returns, so they are equal right after
        /// every StandBy run that reaches its end.
        /// </summary>
        private int iOldMsgCount = 0;
        private int iNewMsgCount = 0;

        public frmMain()
        {
            InitializeComponent();

            // Restores the skin name stored under System/Theme in Set.INI, the same key
            // OnSkinClick writes, so a chosen skin is reapplied on the next start.
            defaultLookAndFeel.LookAndFeel.SkinName = POS.Class.SysVar.IniReadValue("System", "Theme", POS.Class.SysVar.sPath + "Set.INI");

            // When iMulti_Lan is 1, the bar manager and the navigation bar are passed once to the
            // Hk conversion helpers; the reminder texts take the matching ToZh_Hk path one message
            // at a time.
            if (POS.Class.SysVar.iMulti_Lan == 1)
            {
                POS.Class.BaseClass.DoBarManagerToHk(barManager);
                POS.Class.BaseClass.DoNarBToHk(navBar);
            }
            ///MSN信息提示
            frmMsg = new YcMsg.frmYcMsg();
            frmMsg.SetBackgroundBitmap(POS.Properties.Resources.skin, Color.FromArgb(255, 0, 255));
            frmMsg.SetCloseBitmap(POS.Properties.Resources.close, Color.FromArgb(255, 0, 255), new Point(212, 5));
            frmMsg.SetSelectBitmap(POS.Properties.Resources.Select, Color.FromArgb(255, 0, 255), new Point(172, 128));
            frmMsg.TitleRectangle = new Rectangle(5, 35, 215, 13);
            frmMsg.ContentRectangle = new Rectangle(10, 40, 228, 60);
            // All four popup events are attached only here, in the constructor, to handlers of
            // this form.
            frmMsg.TitleClick += new EventHandler(TitleClick);
            frmMsg.ContentClick += new EventHandler(ContentClick);
            frmMsg.CloseClick += new EventHandler(CloseClick);
            frmMsg.SelectClick += new EventHandler(SelectClick);
        }

        /// <summary>
        /// 初始化皮肤
        /// </summary>
        private void InitSkins()
        {
            // Whitelist of ten skin names. Only skins that are both registered with SkinManager
            // and named here get a menu entry, and StringCollection.IndexOf needs an exact match,
            // including case and spaces.
            StringCollection strSkinName = new StringCollection();
            strSkinName.Add("Caramel");
            strSkinName.Add("Money Twins");
            strSkinName.Add("Lilian");
            strSkinName.Add("The Asphalt World");
            strSkinName.Add("iMaginary");
            strSkinName.Add("Coffee");
            strSkinName.Add("Liquid Sky");
            strSkinName.Add("London Liquid Sky");
            strSkinName.Add("Glass Oceans");
            strSkinName.Add("Stardust");

            // The bar manager is forced to finish its setup before the submenu is rebuilt;
            // ClearLinks empties the submenu first, so a second InitSkins call does not show every
            // entry twice.
            barManager.ForceInitialize();
            iPaintStyle.ClearLinks();

            // Menu order follows SkinManager.Default.Skins, not the list above; a listed name with
            // no registered skin never appears.
            foreach (DevExpress.Skins.SkinContainer skinCont in DevExpress.Skins.SkinManager.Default.Skins)
            {
                if (strSkinName.IndexOf(skinCont.SkinName) == -1) continue;

                // The item caption is the skin name itself, and OnSkinClick reads it back to
                // select the skin.
                DevExpress.XtraBars.BarButtonItem item = new DevExpress.XtraBars.BarButtonItem(barManager, skinCont.SkinName);
                iPaintStyle.AddItem(item);

                item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnSkinClick);
            }
        }

        /// <summary>
        /// 菜单操作 选择皮肤事件。
        /// </summary>
        private void OnSkinClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The caption is the exact skin name set in InitSkins, e.g. "Coffee".
            string strName = e.Item.Caption;
            // SetSkinStyle changes the default look-and-feel for the whole application; the bar
            // controller's PaintStyleName is then set to an empty string.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(strName);
            barManager.GetController().PaintStyleName = "";

            // The submenu caption and hint show the active skin, and an ImageIndex of -1 removes
            // its image.
            iPaintStyle.Caption = e.Item.Caption;
            iPaintStyle.Hint = iPaintStyle.Caption;
            iPaintStyle.ImageIndex = -1;

            // Saving to System/Theme in Set.INI is what the constructor reads back on the next
            // start.
            POS.Class.SysVar.IniWriteValue("System", "Theme", e.Item.Caption, POS.Class.SysVar.sPath + "Set.INI");
        }

        /// <summary>
        /// Rebuilds the reminder list from scratch in a fixed order: inbound transfer count,
        /// outbound transfer count, GetExchangeOrder, DoNoExchangeOrder, DoConfirmationSheet,
        /// DoVIPWake, DoBirthdayReminder, DoVIPCentQuery, then DoShowMsg. If either of the first
        /// two queries yields a null DataSet, the method returns at once. None of the later
        /// reminders then run, and the message counters keep their old values.
        /// </summary>
        public void StandBy()
        {
            string strSql;

            POS.Class.SysClass sysclass = new POS.Class.SysClass();
            // Both variants count t_Exchange rows with F_Flag 1 and F_Type 0 that are not finished
            // and not off, where this shop is the receiving F_InShop. When the F_HeadCheck
            // parameter is on, only rows whose F_HeadCheck is 1 are counted.
            if (sysclass.GetBoolParm("F_HeadCheck"))
                strSql = "select count(*) as F_Count from t_Exchange where F_Flag = 1 and F_Type = 0 and isnull(F_Finish,0) = 0 and isnull(F_OffFlag,0) = 0 and isnull(F_HeadCheck,0) = 1 and F_InShop = '" + POS.Class.SysVar.sShopID + "'";
            else
                strSql = "select count(*) as F_Count from t_Exchange where F_Flag = 1 and F_Type = 0 and isnull(F_Finish,0) = 0 and isnull(F_OffFlag,0) = 0 and F_InShop = '" + POS.Class.SysVar.sShopID + "'";

            // The list is cleared before anything is added; every later step only appends to it.
            lbStandBy.Items.Clear();
            
            // One Base instance serves both transfer queries.
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet ds;

            // An iConnect value of 1 sends the query to SysVar.sRemotServer / sRemotDB through
            // GetRemoteDsEx; any other value uses the local GetDs.
            if (POS.Class.SysVar.iConnect == 1)
                ds = myBase.GetRemoteDsEx(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            else
                ds = myBase.GetDs(strSql);

            // A null DataSet ends the whole refresh here and leaves lbStandBy empty.
            if (ds == null)
                return;

            int iNum;
            DevExpress.XtraEditors.Controls.ImageListBoxItem itm;
            // A count(*) query without grouping yields one row, so a count of 0 is what normally
            // skips the reminder; the Rows.Count check only guards against an empty table.
            if (ds.Tables[0].Rows.Count > 0)
            {
                iNum = Convert.ToInt32(ds.Tables[0].Rows[0]["F_Count"]);
                if (iNum > 0)
                {
                    itm = new DevExpress.XtraEditors.Controls.ImageListBoxItem();

                    // The count is embedded in the text, e.g. 3 gives 你有3张调拔单未入库！！. Under
                    // iMulti_Lan 1 that text is first passed through ToZh_Hk.
                    if (POS.Class.SysVar.iMulti_Lan == 1)
                        itm.Value = POS.Class.BaseClass.ToZh_Hk("你有" + iNum.ToString() + "张调拔单未入库！！");
                    else
                        itm.Value = "你有" + iNum.ToString() + "张调拔单未入库！！";

                    // Image 0 marks the transfer and distribution reminders; the member reminders
                    // further down use image 1.
                    itm.ImageIndex = 0;
                    lbStandBy.Items.Add(itm);
                }
            }
            // The first DataSet is disposed before ds is reused for the second query.
            ds.Dispose();

            // This mirrors the first count from the sending side, with this shop as F_OutShop.
            // Here a NULL F_Type is read as 0 and included, whereas the first query's F_Type = 0
            // leaves NULL rows out.
            strSql = " select count(*) as F_Count from t_Exchange "
                  + " Where F_OutShop = '" + POS.Class.SysVar.sShopID + "' and isnull(F_Flag,0) = 1 and isnull(F_Finish,0) = 0 and isnull(F_OffFlag,0) = 0 and isnull(F_Type,0) = 0 ";

            // The F_HeadCheck parameter is read again and, when it is on, appends the same
            // HeadCheck filter that the first query uses.
            if (sysclass.GetBoolParm("F_HeadCheck"))
                strSql += " and isnull(F_HeadCheck,0) = 1 ";

            if (POS.Class.SysVar.iConnect == 1)
                ds = myBase.GetRemoteDsEx(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            else
                ds = myBase.GetDs(strSql);

            // A null result here also ends StandBy, after the inbound reminder may already have
            // been added.
            if (ds == null)
                return;

            if (ds.Tables[0].Rows.Count > 0)
            {
                iNum = Convert.ToInt32(ds.Tables[0].Rows[0]["F_Count"]);
                if (iNum > 0)
                {
                    itm = new DevExpress.XtraEditors.Controls.ImageListBoxItem();

                    if (POS.Class.SysVar.iMulti_Lan == 1)
                        itm.Value = POS.Class.BaseClass.ToZh_Hk("本店还剩" + iNum.ToString() + "张调出单未完成收货！！");
                    else
                        itm.Value = "本店还剩" + iNum.ToString() + "张调出单未完成收货！！";

                    itm.ImageIndex = 0;
                    lbStandBy.Items.Add(itm);
                }
            }
            ds.Dispose();

            // The remaining reminders are appended in this order, so their items appear below the
            // two transfer lines.
            GetExchangeOrder();

            DoNoExchangeOrder();

            DoConfirmationSheet();  //未确认的配送通知单

            DoVIPWake();//VIP取机

            DoBirthdayReminder();//会员生日提醒。

            DoVIPCentQuery();//会员消费提醒。

            // DoShowMsg's return value becomes the starting value of both message counters.
            iOldMsgCount = DoShowMsg();
            iNewMsgCount = iOldMsgCount;
        }
        /// <summary>
        /// 未确认的配送通知单
        /// </summary>
        private void DoConfirmationSheet()
        {
            // When this condition holds, the query always goes to the local GetDs; when iConnect
            // is not 0, this reminder adds nothing.
            if (POS.Class.SysVar.iConnect == 0) //只在主机显示
            {
                // Counts distribution notices of bill type '002' that are still at F_Flag 0 (NULL
                // counts as 0) and whose receiving shop is this shop.
                string strSql = "SELECT count(F_BillNum) as F_Count from t_ExchangeOrder  where F_BillType='002' and isnull(F_Flag,0)=0  and F_InShop='" + POS.Class.SysVar.sShopID + "'";
                POS.Class.Base myBase = new POS.Class.Base();
                DataSet ds = myBase.GetDs(strSql);
                // A null result skips only this reminder; StandBy goes on with its next step.
                if (ds == null) return;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    int iNum = Convert.ToInt32(ds.Tables[0].Rows[0]["F_Count"]);
                    if (iNum > 0)
                    {
                        DevExpress.XtraEditors.Controls.ImageListBoxItem itm;
                        itm = new DevExpress.XtraEditors.Controls.ImageListBoxItem();

                        if (POS.Class.SysVar.iMulti_Lan == 1)
                            itm.Value = POS.Class.BaseClass.ToZh_Hk("你有" + iNum.ToString() + "张配送通知单待确认！！");
                        else
                            itm.Value = "你有" + iNum.ToString() + "张配送通知单待确认！！";

                        itm.ImageIndex = 0;
                        lbStandBy.Items.Add(itm);
                    }
                }
            }
        }
        /// <summary>
        /// 配送申请待生成配送单提醒
        /// </summary>
        private void DoNoExchangeOrder()
        {
            // Both guards return without a message. The FSourceBill system parameter must be on,
            // and the current user SysVar.sUID must hold the FMatchOrderUn right.
            POS.Class.SysClass sysclass = new POS.Class.SysClass();
            if (!sysclass.GetBoolParm("FSourceBill")) //配送不需要配送单,而是直接从申请单生成调拔单
                return;
            if (!sysclass.GetRight(POS.Class.SysVar.sUID, "FMatchOrderUn"))
                return;
            // Counts t_ExchangeOrder rows of bill type '001' or '003' that are flagged 1, not
            // ended, not off, and sent from this shop. The four left joins add no condition to the
            // where clause.
            string strSql = "select count(a.F_BillNum) as F_Count "
                          + "from t_ExchangeOrder a "
                          + "left join t_Shop b on a.F_OutShop = b.F_ShopNum "
                          + "left join t_Shop c on a.F_InShop = c.F_ShopNum "
                          + "left join t_StorageName d on a.F_OutStorage = d.F_StorageNum "
                          + "left join t_StorageName e on a.F_InStorage = e.F_StorageNum "
                          + "where isnull(a.F_Flag,0) = 1 and isnull(a.F_EndFlag,0) = 0 and (a.F_BillType ='001' or a.F_BillType ='003')   and isnull(a.F_OffFlag,0) = 0 and a.F_OutShop='" + POS.Class.SysVar.sShopID + "'";

            POS.Class.Base myBase = new POS.Class.Base();
            DataSet ds;

            // Same remote-or-local choice as in StandBy.
            if (POS.Class.SysVar.iConnect == 1)
                ds = myBase.GetRemoteDsEx(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            else
                ds = myBase.GetDs(strSql);

            // Returning here ends only this helper; the caller continues with the next reminder.
            if (ds == null)
                return;

            if (ds.Tables[0].Rows.Count > 0)
            {
                int iNum = Convert.ToInt32(ds.Tables[0].Rows[0]["F_Count"]);
                if (iNum > 0)
                {
                    DevExpress.XtraEditors.Controls.ImageListBoxItem itm;
                    itm = new DevExpress.XtraEditors.Controls.ImageListBoxItem();

                    if (POS.Class.SysVar.iMulti_Lan == 1)
                        itm.Value = POS.Class.BaseClass.ToZh_Hk("你有" + iNum.ToString() + "张配送申请单未生成配送通知单！！");
                    else
                        itm.Value = "你有" + iNum.ToString() + "张配送申请单未生成配送通知单！！";

                    itm.ImageIndex = 0;
                    lbStandBy.Items.Add(itm);
                }
            }
            ds.Dispose();
        }
        /// <summary>
        /// 会员生日提醒
        /// </summary>
        private void DoBirthdayReminder()
        {

            // Number of days ahead in which birthdays are looked for, read from
            // Database/VIPBirdayRemd in Set.INI; an empty value means 5.
            string strNum = POS.Class.SysVar.IniReadValue("Database", "VIPBirdayRemd", POS.Class.SysVar.sPath + "Set.INI");

            string[] s;
            if (strNum.Length == 0)
            {
                strNum = "5";
            }
            else
            {
                // A value that is not an integer is cut at the first '.', so "7.5" becomes "7"
                // before the Convert.ToInt32 below.
                if (!POS.Class.SysVar.IsInt(strNum))
                {
                    s = strNum.Split('.');
                    strNum = s[0];
                }
            }
            // VIPState is checked later, inside each branch, after the date filter has been added
            // to the SQL.
            string strVIPState = POS.Class.SysVar.IniReadValue("Database", "VIPState", POS.Class.SysVar.sPath + "Set.INI");
            int iVIPState;

            int iDayOfPre = Convert.ToInt32(strNum);
            string strStMonth, strStDay;
            string strEdMonth, strEdDay;
            string strStartDay, strLastDay, strSysDate;
            string strStYear;//今年开始年份
            string strLastYear;//今年到期日期
            // The start key is today's month and day as a four-character MMDD string, e.g. "0310".
            // The end key is built the same way for today plus iDayOfPre days.
            strStYear = POS.Class.SysVar.GetDateTime().ToString("yyyy");
            strStMonth = POS.Class.SysVar.GetDateTime().ToString("MM");
            strStDay = POS.Class.SysVar.GetDateTime().ToString("dd");
            strStartDay = strStMonth + strStDay;

            strLastYear = POS.Class.SysVar.GetDateTime().AddDays(iDayOfPre).ToString("yyyy");
            strEdMonth = POS.Class.SysVar.GetDateTime().AddDays(iDayOfPre).ToString("MM");
            strEdDay = POS.Class.SysVar.GetDateTime().AddDays(iDayOfPre).ToString("dd");
            strLastDay = strEdMonth + strEdDay;
            strSysDate = POS.Class.SysVar.GetDateTime().ToShortDateString();
            int iYearWrap = 0;
            // When the window crosses into the next year, the end key is smaller than the start
            // key, e.g. start "1229" and end "0103" for 5 days. iYearWrap 1 then switches the SQL
            // from an AND range to an OR.
            if (strStYear != strLastYear)
                iYearWrap = 1;

            string strSql;

            //只处理本地会员,网络会员不做跟踪计划.

            string strIsMatchToClient = "";
            strIsMatchToClient = POS.Class.SysVar.IniReadValue("System", "selectOneShop", POS.Class.SysVar.sPath + "Set.INI");

            // With selectOneShop "1" and a non-zero iVersionFlag, only members whose F_SendShop
            // has the same F_MClientNum as this shop and a shop type other than '001' are counted.
            // Otherwise all of V_VipInfo is searched, and both branches require a non-empty F_Tel.
            if (strIsMatchToClient == "1" && POS.Class.SysVar.iVersionFlag != 0)
            {
                strSql = "select count(F_VIPNum) as F_Count from V_VipInfo  as a inner join (select F_ShopNum from t_Shop where F_ShopTypeNum<>'001' and F_MClientNum in( select F_MClientNum from t_Shop where F_ShopNum='" + POS.Class.SysVar.sShopID + "')) as b  on a.F_SendShop=b.F_ShopNum where len(F_Tel)>0 ";
                if (iYearWrap == 0)
                {
                    // Style 120 renders F_BornDate as yyyy-mm-dd, so characters 6-7 hold the month
                    // and 9-10 the day. Joined, they form an MMDD string that is compared as text
                    // with the keys, which works because both sides always have four digits.
                    strSql = strSql + "and substring(Convert(varchar(10),F_BornDate,120),6,2)+substring(Convert(varchar (10),F_BornDate,120),9,2) >= '" + strStartDay + "' ";
                    strSql = strSql + "and substring(Convert(varchar(10),F_BornDate,120),6,2) +substring(Convert(varchar(10),F_BornDate,120),9,2) <= '" + strLastDay + "' ";
                }
                else
                {
                    // In the wrapped case a birthday matches if it falls on or after the start key
                    // or on or before the end key. For example, "1230" and "0102" both match for
                    // start "1229" and end "0103".
                    strSql = strSql + "and (substring(Convert(varchar(10),F_BornDate,120),6,2)+substring(Convert(varchar (10),F_BornDate,120),9,2) >= '" + strStartDay + "' ";
                    strSql = strSql + "or substring(Convert(varchar(10),F_BornDate,120),6,2) +substring(Convert(varchar(10),F_BornDate,120),9,2) <= '" + strLastDay + "') ";
                }

                // An empty or non-integer VIPState falls back to "1".
                if (strVIPState == "")
                    strVIPState = "1";
                if (!int.TryParse(strVIPState, out iVIPState))
                    strVIPState = "1";

                // A state of 2 makes the second half of the OR always true, so members with any
                // F_Flag are counted. Any other integer n counts only F_Flag = n, e.g. "0" gives
                // (F_Flag=0 or 0=2).
                strSql = strSql + " and (F_Flag=" + strVIPState + " or " + strVIPState + "=2)";
            }
            else
            {
                // Same date and state filters without the shop restriction; the trailing "and" in
                // this prefix is completed by the date condition added next.
                strSql = "select count(F_VIPNum) as F_Count from V_VipInfo  where len(F_Tel)>0 and ";
                if (iYearWrap == 0)
                {
                    strSql = strSql + " substring(Convert(varchar(10),F_BornDate,120),6,2)+substring(Convert(varchar (10),F_BornDate,120),9,2) >= '" + strStartDay + "' ";
                    strSql = strSql + " and substring(Convert(varchar(10),F_BornDate,120),6,2) +substring(Convert(varchar(10),F_BornDate,120),9,2) <= '" + strLastDay + "' ";
                }
                else
                {
                    strSql = strSql + " (substring(Convert(varchar(10),F_BornDate,120),6,2)+substring(Convert(varchar (10),F_BornDate,120),9,2) >= '" + strStartDay + "' ";
                    strSql = strSql + " or substring(Convert(varchar(10),F_BornDate,120),6,2) +substring(Convert(varchar(10),F_BornDate,120),9,2) <= '" + strLastDay + "') ";
                }

                if (strVIPState == "")
                    strVIPState = "1";
                if (!int.TryParse(strVIPState, out iVIPState))
                    strVIPState = "1";

                strSql = strSql + " and (F_Flag=" + strVIPState + " or " + strVIPState + "=2)";
            }
          

            POS.Class.Base myBase = new POS.Class.Base();
            // This empty DataSet is replaced by the query result just below.
            DataSet ds = new DataSet();

            if (POS.Class.SysVar.iConnect == 1)
                ds = myBase.GetRemoteDsEx(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            else
                ds = myBase.GetDs(strSql);

            // A null result skips only the birthday line.
            if (ds == null)
                return;

            if (ds.Tables[0].Rows.Count > 0)
            {
                int iNum = Convert.ToInt32(ds.Tables[0].Rows[0]["F_Count"]);
                if (iNum > 0)
                {
                    DevExpress.XtraEditors.Controls.ImageListBoxItem itm;
                    itm = new DevExpress.XtraEditors.Controls.ImageListBoxItem();

                    if (POS.Class.SysVar.iMulti_Lan == 1)
                        itm.Value = POS.Class.BaseClass.ToZh_Hk("你有" + iNum.ToString() + "个会员即将生日！！");
                    else
                        itm.Value = "你有" + iNum.ToString() + "个会员即将生日！！";

                    // Image 1 marks the member reminders.
                    itm.ImageIndex = 1;
                    lbStandBy.Items.Add(itm);
                }
            }

        }
        /// <summary>
        /// 判断会员积分是否达到设置范围。
        /// </summary>
        private void DoVIPCentQuery()
        {
            POS.Class.Base myBase = new POS.Class.Base();
            string strSql;
            DataSet dsSql;

            string strVIPCent = "";
            // Point threshold read from Database/VIPCent in Set.INI; it is 5000 when the value is
            // empty.
            strVIPCent = POS.Class.SysVar.IniReadValue("Database", "VIPCent", POS.Class.SysVar.sPath + "Set.INI");
            Double dVIPCent;
            if (strVIPCent.Length == 0)
                dVIPCent = 5000;
            else
                dVIPCent = Convert.ToDouble(strVIPCent);

            // VIPCentAwoke acts as the on switch. An empty value is treated as "0", and "0"
            // returns before any query, so the reminder runs only for some other value.
            string strVIPCentAwoke = POS.Class.SysVar.IniReadValue("Database", "VIPCentAwoke", POS.Class.SysVar.sPath + "Set.INI");

            if (strVIPCentAwoke.Length == 0)
                strVIPCentAwoke = "0";

            if (strVIPCentAwoke == "0")
                return;
            string strSelectOneShop = POS.Class.SysVar.IniReadValue("System","selectOneShop",POS.Class.SysVar.sPath + "Set.INI");
            // Same shop restriction as in DoBirthdayReminder: members sent from shops that share
            // this shop's F_MClientNum and have a type other than '001'.
            if (strSelectOneShop == "1" && POS.Class.SysVar.iVersionFlag != 0)
            {
                // Counts members with F_Flag 1 whose F_Cent is at least the threshold. dVIPCent is
                // written into the SQL as text, so 5000 gives F_Cent >= 5000.
                strSql = "select count(*) as F_Count from V_VipInfo as a inner join (select F_ShopNum from t_Shop where F_ShopTypeNum<>'001' and F_MClientNum in( select F_MClientNum from t_Shop where F_ShopNum='" + POS.Class.SysVar.sShopID + "')) as b  on  a.F_SendShop=b.F_ShopNum Where a.F_Cent >= " + dVIPCent + " and a.F_Flag = 1";
            }
            else
            {
                strSql = "Select count(*) as F_Count from V_VipInfo Where F_Cent >= " + dVIPCent + " and F_Flag = 1";
            }

            if (POS.Class.SysVar.iConnect == 1)
                dsSql = myBase.GetRemoteDsEx(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            else
                dsSql = myBase.GetDs(strSql);

            if (dsSql == null)
                return;

            if (dsSql.Tables[0].Rows.Count > 0)
            {
                // The threshold also appears in the message, e.g. 12 members at 5000 give
                // 你有12个会员积分达到5000分！！.
                int iNum = Convert.ToInt32(dsSql.Tables[0].Rows[0]["F_Count"]);
                if (iNum > 0)
                {
                    DevExpress.XtraEditors.Controls.ImageListBoxItem itm;

                    itm = new DevExpress.XtraEditors.Controls.ImageListBoxItem();

                    if (POS.Class.SysVar.iMulti_Lan == 1)
                        itm.Value = POS.Class.BaseClass.ToZh_Hk("你有" + iNum.ToString() + "個會員積分達到" + dVIPCent + "分！！"); //系统繁体
                    else
                        itm.Value = "你有" + iNum.ToString() + "个会员积分达到" + dVIPCent + "分！！";//原先简体
                    
                    itm.ImageIndex = 1;
                    lbStandBy.Items.Add(itm);
                }
            }
            dsSql.Dispose();
        }
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        #region 相关控件申明
        private DevExpress.XtraNavBar.NavBarGroup navPosManage;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraNavBar.NavBarGroup navOtherBusiness;
        private DevExpress.XtraNavBar.NavBarGroup navPersonnel;
        private DevExpress.XtraNavBar.NavBarGroup navReport;
        private DevExpress.XtraNavBar.NavBarItem NavPos;
        private DevExpress.XtraNavBar.NavBarItem NavExchange;
        private DevExpress.XtraNavBar.NavBarItem NavDayReport;
        private DevExpress.XtraNavBar.NavBarItem NavKQ;
        private DevExpress.XtraNavBar.NavBarItem NavDutyReport;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem brShop;
        private DevExpress.XtraBars.BarStaticItem brTag;
        private DevExpress.XtraBars.BarStaticItem brUser;

        private DevExpress.XtraEditors.MemoEdit meNotify;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnRefreshStandBy;
        private System.Windows.Forms.Label lblStandBy;
        private DevExpress.XtraBars.BarSubItem barFileMenu;
        private DevExpress.XtraNavBar.NavBarItem NavStorageInfo;
        private DevExpress.XtraNavBar.NavBarItem NavBarCode;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraNavBar.NavBarGroup navSystem;
        private DevExpress.XtraNavBar.NavBarItem NavModePsw;
        private DevExpress.XtraNavBar.NavBarItem NavReLogin;
        private DevExpress.XtraNavBar.NavBarItem NavExit;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label lblNotify;
        private DevExpress.XtraNavBar.NavBarControl navBar;
        private DevExpress.XtraBars.BarStaticItem brDate;
        private DevExpress.XtraNavBar.NavBarItem navOtherAccept;
        private DevExpress.XtraNavBar.NavBarItem navRecoup;
        private DevExpress.XtraNavBar.NavBarItem navStorageSum;
        private DevExpress.XtraNavBar.NavBarItem navAbout;
        private DevExpress.XtraNavBar.NavBarGroup navVIP;
        private DevExpress.XtraNavBar.NavBarItem navChangeCard;
        private DevExpress.XtraNavBar.NavBarItem navChangeStatus;
        private DevExpress.XtraNavBar.NavBarItem navChangeType;
        private DevExpress.XtraNavBar.NavBarItem navChangeCent;
        private DevExpress.XtraNavBar.NavBarItem navSendCard;
        private DevExpress.XtraNavBar.NavBarItem navRecoupAnly;
        private DevExpress.XtraNavBar.NavBarItem navAttemperReport;
        private DevExpress.XtraNavBar.NavBarItem navLock;
        private DevExpress.XtraNavBar.NavBarItem navStoreInOut;
        private DevExpress.XtraNavBar.NavBarItem navStoreReport;
        private DevExpress.XtraNavBar.NavBarItem navGenVip;
        private DevExpress.XtraNavBar.NavBarItem navSellInfo;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraNavBar.NavBarGroup navStoreCheck;
        private DevExpress.XtraNavBar.NavBarGroup navCheckOther;
        private DevExpress.XtraNavBar.NavBarItem navCheckPre1;
        private DevExpress.XtraNavBar.NavBarItem navCheckInput1;
        private DevExpress.XtraNavBar.NavBarItem navComCheck;
        private DevExpress.XtraNavBar.NavBarItem navCheck1;
        private DevExpress.XtraNavBar.NavBarItem navCheckPre2;
        private DevExpress.XtraNavBar.NavBarItem navBeginCheck;
        private DevExpress.XtraNavBar.NavBarItem navCheckInput2;
        private DevExpress.XtraNavBar.NavBarItem navEndCheck;
        private DevExpress.XtraNavBar.NavBarItem navCheckResult;
        private DevExpress.XtraNavBar.NavBarItem navEmpPsw;
        private DevExpress.XtraNavBar.NavBarItem navZeroStore;
        private DevExpress.XtraNavBar.NavBarItem navDayInOut;
        private DevExpress.XtraNavBar.NavBarItem navUpData;
        private DevExpress.XtraBars.BarStaticItem brStatus;
        private DevExpress.XtraBars.BarSubItem barHelpMenu;
        private DevExpress.XtraBars.BarButtonItem barHelpTopics;
        private DevExpress.XtraBars.BarButtonItem barAbout;
        private DevExpress.XtraNavBar.NavBarItem navDownData;
        private DevExpress.XtraNavBar.NavBarItem navEmpInfo;
        private DevExpress.XtraBars.BarButtonItem barEmpPsw;
        private DevExpress.XtraBars.BarButtonItem barExit;
        /// <summary>
        /// Its skin name is set from Set.INI in the constructor.
        /// </summary>
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraNavBar.NavBarItem navVIPFill;
        private DevExpress.XtraNavBar.NavBarGroup navStock;
        private DevExpress.XtraNavBar.NavBarItem navStockOrder;
        private DevExpress.XtraNavBar.NavBarItem navStockIn;
        private DevExpress.XtraNavBar.NavBarItem navStockPay;
        private DevExpress.XtraNavBar.NavBarItem navStockBack;
        private DevExpress.XtraNavBar.NavBarItem navUpReport;
        private DevExpress.XtraNavBar.NavBarItem navDownReport;
        /// <summary>
        /// The public list that StandBy fills with ImageListBoxItem entries, using image 0 or 1.
        /// </summary>
        public DevExpress.XtraEditors.ImageListBoxControl lbStandBy;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navVIPFillRecord;
        private DevExpress.XtraNavBar.NavBarItem navPriceChange;
        private DevExpress.XtraNavBar.NavBarItem navParmSale;
        private DevExpress.XtraEditors.SimpleButton btnMsg;
        private uDateControl.uDate uDate1;
        private DevExpress.XtraNavBar.NavBarItem nvGoodsAnalyseEx;
        private DevExpress.XtraNavBar.NavBarItem navPromSaleReport;
        private DevExpress.XtraNavBar.NavBarItem navBuyInfo;
        private System.Windows.Forms.Timer timerDog;
        private DevExpress.XtraNavBar.NavBarItem navcbSell;
        private DevExpress.XtraNavBar.NavBarItem navBuyInfoRpt;
        private DevExpress.XtraNavBar.NavBarItem nvVIPInfoQuery;
        private DevExpress.XtraNavBar.NavBarItem navRecoupReport;
        private DevExpress.XtraNavBar.NavBarItem navTargetAnly;
        private DevExpress.XtraNavBar.NavBarItem navExchangeOrder;
        private DevExpress.XtraNavBar.NavBarItem navAttemperEx;
        private DevExpress.XtraNavBar.NavBarItem navExchangeIncome;
        private DevExpress.XtraEditors.HyperLinkEdit linkMessage;
        private DevExpress.XtraNavBar.NavBarItem navClientAccountFH;
        private DevExpress.XtraBars.BarButtonItem barUserManage;
        private DevExpress.XtraBars.BarButtonItem barGroupManage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraNavBar.NavBarItem navProfitLoss;
        private DevExpress.XtraNavBar.NavBarItem navStockRptAge;
        private DevExpress.XtraNavBar.NavBarItem navPosDelete;
        private DevExpress.XtraBars.BarButtonItem btnDepartment;
        private DevExpress.XtraBars.BarButtonItem btnEmployee;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barStorage;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barMatchClient;
        private DevExpress.XtraBars.BarButtonItem barShop;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barLocalSetting;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraNavBar.NavBarItem barMatchAccount;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraNavBar.NavBarItem navBirthdayReminder;
        private DevExpress.XtraNavBar.NavBarItem navPosDateEndSms;
        private DevExpress.XtraNavBar.NavBarItem navBarGoodsDiversity;
        private DevExpress.XtraNavBar.NavBarItem navBarLocalSetting;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barBtnItmFlag;
        private DevExpress.XtraNavBar.NavBarItem navAccess;
        private DevExpress.XtraNavBar.NavBarItem navAccessDel;
        private DevExpress.XtraNavBar.NavBarItem navBarItemSetShopRight;
        private DevExpress.XtraNavBar.NavBarItem NavPayInInfo;
        private DevExpress.XtraNavBar.NavBarItem navPayInInfoReport;
        /// <summary>
        /// Submenu rebuilt by InitSkins and relabelled by OnSkinClick.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem iPaintStyle;
        private DevExpress.XtraNavBar.NavBarItem BarItemVIPSellReport;
        private DevExpress.XtraNavBar.NavBarItem navBarVipCentQuery;
        private System.Windows.Forms.Timer tmMsg;
        private DevExpress.XtraEditors.HyperLinkEdit LinkEditRefersh;
        private DevExpress.XtraNavBar.NavBarItem navCostPriceDetail;
        private DevExpress.XtraNavBar.NavBarItem navShopExchageGoods;
        private DevExpress.XtraNavBar.NavBarItem navReliefReport;
        private DevExpress.XtraNavBar.NavBarItem navRelief;
        private DevExpress.XtraNavBar.NavBarItem navDayEnd;
        private DevExpress.XtraNavBar.NavBarItem BarItmBackInput;
        private DevExpress.XtraNavBar.NavBarItem navChangeVipTypeCent;

        #endregion
    
    }
}
