/*
 * Menu and keyboard handlers for the main POS window, mostly wired to navigation-bar links and
 * toolbar items. Each handler follows the same path: build a SysClass, check the current user's
 * right by code through GetRight(SysVar.sUID, ...) or TestRight(...), then open a modal form and
 * dispose it when the dialog closes. Shared settings in SysVar decide which branch runs: iConnect
 * gates online-only actions, strSysSchemeNum "102" turns several features off, and iMulti_Lan
 * picks the script of the reminder keywords. ExeWake turns a picked reminder line into the
 * matching form, and most of its branches end by calling StandBy to refresh the main window.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Printing;
using POS.Class;
using POS.ReportClass;
using BaseClass;

namespace POS
{
	public partial class frmMain : BaseClass.frmBase
    {
        /// <summary>
        /// 执行提示
        /// </summary>
        public void ExeWake(DevExpress.XtraEditors.ImageListBoxControl sender)
        {
            // A negative SelectedIndex means nothing is picked, so there is no reminder line to
            // route.
            if (sender.SelectedIndex < 0) return;
            // SelectedItem is read through ToString() by every branch below, so a null item must
            // stop here.
            if (sender.SelectedItem == null) return;
            // Keywords searched for in the picked reminder text; their wording has to match the
            // text of the reminder lines for a branch to be chosen.
            string strNoAttempt = "未入库", strNoFin = "完成收货"
                , strNoOrder = "未生成调拨单" , strVipTimeLimit = "会员即将到期"
                , strVipBirthday = "会员即将生日" , strNoMatchOrder = "未生成配送通知单"
                , strNoConfirmation = "配送通知单待确认" , strVipCent = "会员积分";
            // When iMulti_Lan is 1 the same keywords are swapped for their traditional-character
            // forms, so the matching works on reminder lines written in that script.
            if (SysVar.iMulti_Lan == 1)
            {
                // Each keyword is replaced one by one, so every branch below sees the script
                // picked above.
                strNoAttempt = "未入庫"; strNoFin = "完成收貨";
                strNoOrder = "未生成調撥單"; strVipTimeLimit = "會員即將到期";
                strVipBirthday = "會員即將生日"; strNoMatchOrder = "未生成配送通知單";
                strNoConfirmation = "配送通知單待確認"; strVipCent = "會員積分";
            }
            //调用未入库提示窗口
            if (sender.SelectedItem.ToString().IndexOf(strNoAttempt) > 0)
            {//未入库
                // Scheme "102" shows the not-supported message and opens nothing; the same gate
                // repeats in several branches below.
                if (SysVar.strSysSchemeNum == "102")
                {
                    POS.Class.BaseClass.YcMsg("本版本不支持，请联系供应商！");
                }
                else
                {
                    SysClass sys = new SysClass();
                    // Right code "F9" must be held before the pending-receipt form opens; without
                    // it the method returns and StandBy is not called.
                    if (!sys.GetRight(SysVar.sUID, "F9"))
                    {
                        POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                        return;
                    }
                    frmAttemperTmp form = new frmAttemperTmp();
                    // ShowDialog(this) makes the main window the owner of this dialog. The other
                    // branches call ShowDialog() with no owner.
                    form.ShowDialog(this);
                    // A form shown with ShowDialog is not disposed when it closes, so each branch
                    // calls Dispose itself after the dialog returns.
                    form.Dispose();
                    // StandBy runs after the dialog closes so the reminder list on the main window
                    // is refreshed.
                    StandBy();
                }
            }
            else if (sender.SelectedItem.ToString().IndexOf(strNoFin) > 0)
            {//完成收货
                if (SysVar.strSysSchemeNum == "102")
                {
                    POS.Class.BaseClass.YcMsg("本版本不支持，请联系供应商！");
                }
                else
                {
                    // No rights check comes before this form, only the scheme gate above.
                    frmNoFinishEx form = new frmNoFinishEx();
                    form.ShowDialog();
                    form.Dispose();
                    StandBy();
                }
            }
            else if (sender.SelectedItem.ToString().IndexOf(strNoOrder) > 0)
            {//未形成调拨单
                if (SysVar.strSysSchemeNum == "102")
                {
                    POS.Class.BaseClass.YcMsg("本版本不支持，请联系供应商！");
                }
                else
                {
                    frmAttemperOrder form = new frmAttemperOrder();
                    form.ShowDialog();
                    form.Dispose();
                    StandBy();
                }
            }
            else if (sender.SelectedItem.ToString().IndexOf(strVipTimeLimit) > 0)
            {//会员即将到期
                SysClass sys = new SysClass();
                // Expiring-member reminders need right "FVIPDateAWake"; other rights are not
                // checked here.
                if (!sys.GetRight(SysVar.sUID, "FVIPDateAWake"))
                {
                    POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                    return;
                }
                POS.ReportClass.frmVIPInfoQuery form = new POS.ReportClass.frmVIPInfoQuery();
                form.ShowDialog();
                form.Dispose();
                StandBy();
            }
            else if (sender.SelectedItem.ToString().IndexOf(strVipBirthday) > 0)
            {//会员即将生日
                // The birthday reminder opens with no scheme gate and no rights check.
                POS.ReportClass.frmBirthdayReminder form = new POS.ReportClass.frmBirthdayReminder();
                form.ShowDialog();
                form.Dispose();
                StandBy();
            }
            else if (sender.SelectedItem.ToString().IndexOf(strNoMatchOrder) > 0)
            {//未生成配送通知单
                if (SysVar.strSysSchemeNum == "102")
                {
                    POS.Class.BaseClass.YcMsg("本版本不支持，请联系供应商！");
                }
                else
                {
                    SysClass sys = new SysClass();
                    // Needs right "FMatchOrderUn". This branch and the next one return without
                    // calling StandBy.
                    if (!sys.GetRight(SysVar.sUID, "FMatchOrderUn"))
                    {
                        POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                        return;
                    }
                    frmNoExchageOrder form = new frmNoExchageOrder();
                    form.ShowDialog();
                    form.Dispose();
                }
            }
            else if (sender.SelectedItem.ToString().IndexOf(strNoConfirmation) > 0)
            {//配送通知单待确认
                if (SysVar.strSysSchemeNum == "102")
                {
                    POS.Class.BaseClass.YcMsg("本版本不支持，请联系供应商！");
                }
                else
                {
                    // Opens with no rights check once the scheme gate passes, and does not refresh
                    // the list afterwards.
                    frmConfirmationSheet form = new frmConfirmationSheet();
                    form.ShowDialog();
                    form.Dispose();
                }
            }
            else if (sender.SelectedItem.ToString().IndexOf(strVipCent) > 0)
            {//会员积分
                // The points reminder is allowed by the key VIPCentAwoke in section Database of
                // Set.INI under SysVar.sPath, not by a user right.
                string sTemp = SysVar.IniReadValue("Database", "VIPCentAwoke", SysVar.sPath + "Set.INI");
                // A missing or empty value counts as "0", so the reminder stays off unless the INI
                // file sets it.
                if (sTemp.Length == 0) sTemp = "0";
                // Only the exact text "0" blocks; any other value, such as "1" or "yes", lets the
                // form open.
                if (sTemp == "0")
                {
                    POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                    return;
                }
                POS.ReportClass.frmVipCentQuery form = new POS.ReportClass.frmVipCentQuery();
                form.ShowDialog();
                form.Dispose();
                StandBy();
            }
        }

        private void lbStandBy_DoubleClick(object sender, System.EventArgs e)
        {
            // Reminders run only when iConnect is 0. Any other value shows the message asking the
            // user to connect first.
            if (SysVar.iConnect == 0)
                ExeWake(lbStandBy);
            else
                POS.Class.BaseClass.YcMsg("请先联机,再操作！！");
        }

        private void NavBarCode_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//商品资料
            frmGoods form = new frmGoods();
            form.ShowDialog();
            form.Dispose();
        }

        private void NavExit_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//退出
            // Closing goes through frmMain_FormClosing, which may ask for confirmation and cancel.
            this.Close();
        }
        
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The confirmation is skipped when sysPrint.iNormalClose is non-zero or bExit is set,
            // so a close started by the program does not stop to ask the user.
            if (BaseClass.sysPrint.iNormalClose == 0 && bExit == false)
            {
                // Answering No sets e.Cancel, which keeps the main window open; any other answer
                // lets the close go on.
                if (POS.Class.BaseClass.YcMsgBox2("真的退出本系统吗？") == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void NavModePsw_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // An iConnect of 1 is treated as offline, per the message shown, and password changes
            // are refused.
            if (SysVar.iConnect == 1)
            {
                POS.Class.BaseClass.YcMsg("脱机不能执行此操作!~");
                return;
            }
            frmUpdatePsw form = new frmUpdatePsw();
            // The current user's ID and name are passed to the form before it is shown, so it
            // changes that user's password.
            form.strUpdateUID = SysVar.sUID;
            form.strUpdateUName = SysVar.sUName;
            form.ShowDialog();
            form.Dispose();
        }

        private void NavReLogin_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Only a ReLogin result of 1 reloads the main window. frmMain_Load is called directly
            // with null arguments to refresh it for the new login.
            if (sys.ReLogin(true) == 1)
                frmMain_Load(null, null);
        }

        private void navOtherAccept_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Other receipts need right "F14"; the same code is not reused by any other handler
            // here.
            if (!sys.GetRight(SysVar.sUID, "F14"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmOtherAccept form = new frmOtherAccept();
            form.ShowDialog();
            form.Dispose();
        }

        private void navRecoup_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Right "F13" guards both the recoup list and the recoup analysis handler below.
            if (!sys.GetRight(SysVar.sUID, "F13"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmRecoupList form = new frmRecoupList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navStorageSum_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // The day history report needs right "FDateInOut".
            if (!sys.GetRight(SysVar.sUID, "FDateInOut"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.ReportClass.frmDayHistoryReport form = new POS.ReportClass.frmDayHistoryReport();
            form.ShowDialog();
            form.Dispose();
        }

        private void navAbout_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            frmAbout form = new frmAbout();
            form.ShowDialog();
            form.Dispose();
        }

        private void navChangeCard_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "FPatchCard"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmChangeCard form = new frmChangeCard();
            form.ShowDialog();
            form.Dispose();
        }

        private void navChangeStatus_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "FChageCardStatus"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmChangeCardStatus form = new frmChangeCardStatus();
            form.ShowDialog();
            form.Dispose();
        }

        private void navChangeType_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "FChageCardType"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmChangeCardType form = new frmChangeCardType();
            form.ShowDialog();
            form.Dispose();
        }

        private void navChangeCent_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "FChageCardCent"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            // The parameter F_ChageCardCent picks between two points-change forms: when it is true
            // the form working by card type opens, otherwise the per-card form opens.
            if (sys.GetBoolParm("F_ChageCardCent"))
            {
                frmChangeCardCentOfTypeParent form = new frmChangeCardCentOfTypeParent();
                form.ShowDialog();
                form.Dispose();
            }
            else
            {
                frmChangeCardCent form = new frmChangeCardCent();
                form.ShowDialog();
                form.Dispose();
            }
        }

        private void navSendCard_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Issuing member cards needs right "F5".
            if (!sys.GetRight(SysVar.sUID, "F5"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmVipInfo form = new frmVipInfo();
            form.ShowDialog();
            form.Dispose();
        }

        private void navRecoupAnly_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "F13"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmRecoupAnly form = new frmRecoupAnly();
            form.ShowDialog();
            form.Dispose();
        }

        private void navLock_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Only when LockSys(false) returns true is frmMain_Load run again, here with the
            // link's sender and a null event argument.
            if (sys.LockSys(false))
                frmMain_Load(sender, null);
        }

        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // A new SysClass, and below a new PosClass, is built on every key press, whichever key
            // was pressed.
            SysClass sy = new SysClass();
            if (e.Control && e.KeyCode == Keys.F12)
            {
                // Ctrl+F12 locks the system but ignores the result of LockSys and always rewrites
                // the four status-bar captions from SysVar, so a change of user or shop shows at
                // once.
                sy.LockSys(false);
                brShop.Caption = "店铺:" + SysVar.sShopName;
                brTag.Caption = "机器码:" + SysVar.sTag;
                brUser.Caption = "用户:" + SysVar.sUName;
                // The date shown comes from SysVar.GetDateTime rather than the local clock call.
                brDate.Caption = "日期:" + SysVar.GetDateTime().ToLongDateString();
            }
            // F1 opens help with the key "PosMain", whatever modifier keys are held.
            if (e.KeyCode == Keys.F1)
            {
                frmHelpMe form = new frmHelpMe();
                form.strName = "PosMain";
                form.ShowDialog();
                form.Dispose();
            }

            PosClass sysPos = new PosClass();
            // Ctrl+L switches to the local source and Ctrl+R to the remote one. Both then run
            // SetStatusParm and StandBy so the status bar and reminder list follow the new source.
            if (e.Control && e.KeyCode == Keys.L)
            {
                sysPos.ChangeToLocal(null);
                SetStatusParm();
                StandBy();
            }
            else if(e.Control && e.KeyCode == Keys.R)
            {
                sysPos.ChangeToRemoting(null);
                SetStatusParm();
                StandBy();
            }
        }

        private void navAttemperReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // The scheme gate is checked before the right, so under scheme "102" the user sees the
            // not-supported message even without right "F32".
            if (SysVar.strSysSchemeNum == "102")
            {
                POS.Class.BaseClass.YcMsg("本版本不支持，请联系供应商！");
                return;
            }
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "F32"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.ReportClass.frmAttemperReport form = new POS.ReportClass.frmAttemperReport();
            form.ShowDialog();
            form.Dispose();
        }

        private void navStoreInOut_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // The stock in/out list needs right "FStyleInOut".
            if (!sys.GetRight(SysVar.sUID, "FStyleInOut"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.ReportClass.StorageListFrm form = new POS.ReportClass.StorageListFrm();
            form.ShowDialog();
            form.Dispose();
        }

        private void navRecoupReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "F33"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.ReportClass.frmRecoupReport form = new POS.ReportClass.frmRecoupReport();
            form.ShowDialog();
            form.Dispose();
        }

        private void navStoreReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // The stock report needs right "F123".
            if (!sys.GetRight(SysVar.sUID, "F123"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.ReportClass.StorageInfoFrm form = new POS.ReportClass.StorageInfoFrm();
            form.ShowDialog();
            form.Dispose();
        }

        private void navGenVip_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Building member cards needs right "FVIPBuild".
            if (!sys.GetRight(SysVar.sUID, "FVIPBuild"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmGenVIP form = new frmGenVIP();
            form.ShowDialog();
            form.Dispose();
        }

        private void navCheckPre1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // This link needs right "FPrepare"; navCheckPre2 below opens the same form with no
            // check.
            if (!sys.GetRight(SysVar.sUID, "FPrepare"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmCheckPre form = new frmCheckPre();
            form.ShowDialog();
            form.Dispose();
        }

        private void navCheckPre2_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Opens the check-preparation form with no rights check.
            frmCheckPre form = new frmCheckPre();
            form.ShowDialog();
            form.Dispose();
        }

        private void navBeginCheck_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//开始盘点
            SysClass sys = new SysClass();
            // Starting and ending a stock count both open frmSetCheck under the same right,
            // "FCheckBegEnd".
            if (!sys.GetRight(SysVar.sUID, "FCheckBegEnd"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmSetCheck form = new frmSetCheck();
            form.ShowDialog();
            form.Dispose();
        }

        private void navEndCheck_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//结束盘点
            // Ending a count first looks for a t_LockCheck row for this shop. A null shop ID
            // becomes an empty string, and each single quote is doubled so the ID stays one SQL
            // string literal.
            string strSql = "select * from t_LockCheck where F_ShopNum = '" + (SysVar.sShopID ?? "").Replace("'", "''") + "'";
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet ds = myBase.GetDs(strSql);
            // No row means no count was started, so the user is told and the form is not opened.
            // This check runs before the rights check.
            if (ds.Tables[0].Rows.Count == 0)
            {
                POS.Class.BaseClass.YcMsg("未设定开始盘点状态！");
                return;
            }
            
            SysClass sys = new SysClass();
            if (!sys.GetRight(SysVar.sUID, "FCheckBegEnd"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmSetCheck form = new frmSetCheck();
            form.ShowDialog();
            form.Dispose();
        }

        private void navCheck1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//盘点单
            SysClass sys = new SysClass();
            // These two links use TestRight("F10") rather than GetRight, and both open the same
            // count list form.
            if (!sys.TestRight("F10"))
            {
                POS.Class.BaseClass.YcMsg("你沒的操作盘点单权限！");
                return;
            }
            frmCheckList form = new frmCheckList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navCheckResult_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//盘点库存结果
            SysClass sys = new SysClass();
            if (!sys.TestRight("F10"))
            {
                POS.Class.BaseClass.YcMsg("你沒的操作盘点单权限！");
                return;
            }
            frmCheckList form = new frmCheckList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navCheckInput1_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//盘点录入
            SysClass sys = new SysClass();
            // Count entry needs right "FCheckInput"; navCheckInput2 opens the same list with no
            // check.
            if (!sys.GetRight(SysVar.sUID, "FCheckInput"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmCheckInputList form = new frmCheckInputList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navCheckInput2_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//盘点录入
            // Opens the count entry list with no rights check.
            frmCheckInputList form = new frmCheckInputList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navComCheck_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // When TestRight fails the handler returns without a message of its own; the same
            // holds for navZeroStore, navEmpInfo and nvGoodsAnalyseEx.
            if (!sys.TestRight("FComCheck"))
            {
                return;
            }
            frmComCheck form = new frmComCheck();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// 修改操作员密码
        /// </summary>
        private void EditEmpPsw()
        {
            // Shared by the navigation link and the toolbar item; only the toolbar path checks
            // iConnect first.
            frmEmpPsw form = new frmEmpPsw();
            form.ShowDialog();
            form.Dispose();
        }
        private void navEmpPsw_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            EditEmpPsw();
        }

        private void navZeroStore_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.TestRight("FZeroStore"))
            {
                return;
            }
            frmZeroStore form = new frmZeroStore();
            form.ShowDialog();
            form.Dispose();
        }

        private void navDayInOut_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            frmDayInOut form = new frmDayInOut();
            form.ShowDialog();
            form.Dispose();
        }

        private void navUpData_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            frmUpData form = new frmUpData();
            form.ShowDialog();
            form.Dispose();
        }

        private void barAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The toolbar About item reuses the navigation handler and passes nulls, which that
            // handler does not read.
            navAbout_LinkClicked(null, null);
        }

        private void navDownData_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            frmDownData form = new frmDownData();
            form.ShowDialog();
            form.Dispose();
        }

        private void navEmpInfo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.TestRight("FEmpScheme"))
            {
                return;
            }
            POS.ReportClass.frmEmpInfoReport form = new POS.ReportClass.frmEmpInfoReport();
            form.ShowDialog();
            form.Dispose();
        }

        private void barEmpPsw_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The toolbar path refuses offline use (iConnect 1) before calling EditEmpPsw; the
            // navigation link does not check this.
            if (SysVar.iConnect == 1)
            {
                POS.Class.BaseClass.YcMsg("脱机不能执行此操作!~");
                return;
            }
            EditEmpPsw();
        }

        private void barExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void navVIPFill_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Topping up member value needs right "FFullValue".
            if (!sys.GetRight(SysVar.sUID, "FFullValue"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmVIPFillMoney form = new frmVIPFillMoney();
            form.ShowDialog();
            form.Dispose();
        }

        private void navStockIn_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Purchase receipt needs right "F39" through TestRight and shows its own refusal
            // message.
            if (!sys.TestRight("F39"))
            {
                POS.Class.BaseClass.YcMsg("你沒的操作采购入库权限！");
                return;
            }
            frmStockInList form = new frmStockInList();
            // bNeedBuyer comes from the FNeedBuyer parameter and must be set before ShowDialog,
            // because the dialog runs inside that call; the order and return lists below do the
            // same.
            form.bNeedBuyer = sys.GetBoolParm ("FNeedBuyer");
            form.ShowDialog();
            form.Dispose();
        }

        private void navStockOrder_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.TestRight("F134"))
            {
                POS.Class.BaseClass.YcMsg("你沒的操作采购订单权限！");
                return;
            }
            frmStockOrderList form = new frmStockOrderList();
            form.bNeedBuyer = sys.GetBoolParm("FNeedBuyer");
            form.ShowDialog();
            form.Dispose();
        }

        private void navStockPay_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Purchase payment needs right "F62" and does not take the bNeedBuyer setting.
            if (!sys.TestRight("F62"))
            {
                POS.Class.BaseClass.YcMsg("你沒的操作采购付款权限！");
                return;
            }
            frmStockPayList form = new frmStockPayList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navStockBack_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            if (!sys.TestRight("F61"))
            {
                POS.Class.BaseClass.YcMsg("你沒的操作采购退货权限！");
                return;
            }
            frmStockBackList form = new frmStockBackList();
            form.bNeedBuyer = sys.GetBoolParm("FNeedBuyer");
            form.ShowDialog();
            form.Dispose();
        }

        private void navUpReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // Uploading report formats needs a connection (iConnect not 1) and then right
            // "FPosFormatUpdate"; downloading below uses "FPosFormatDown".
            if (SysVar.iConnect == 1)
            {
                POS.Class.BaseClass.YcMsg("脱机不能执行此操作!~");
                return;
            }
            SysClass sys = new SysClass();
            if (!sys.TestRight("FPosFormatUpdate"))
            {
                POS.Class.BaseClass.YcMsg("你沒有操作此功能的权限！");
                return;
            }
            UpDateFormat form = new UpDateFormat();
            form.ShowDialog();
            form.Dispose();
        }

        private void navDownReport_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (SysVar.iConnect == 1)
            {
                POS.Class.BaseClass.YcMsg("脱机不能执行此操作！");
                return;
            }
            SysClass sys = new SysClass();
            if (!sys.TestRight("FPosFormatDown"))
            {
                POS.Class.BaseClass.YcMsg("你沒有操作此功能的权限！");
                return;
            }
            DownFormat form = new DownFormat();
            form.ShowDialog();
            form.Dispose();
        }

        private void navVIPFillRecord_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // The top-up record report needs right "FVIPFillRecord".
            if (!sys.GetRight(SysVar.sUID, "FVIPFillRecord"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            POS.ReportClass.frmVIPFillRecordRpt form = new POS.ReportClass.frmVIPFillRecordRpt();
            form.ShowDialog();
            form.Dispose();
        }

        private void navPriceChange_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // The price list needs right "F63".
            if (!sys.GetRight(SysVar.sUID, "F63"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            frmPriceList form = new frmPriceList();
            form.ShowDialog();
            form.Dispose();
        }

        private void navParmSale_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {//特价提醒
            SysClass sys = new SysClass();
            // Special-price reminders need right "F37".
            if (!sys.GetRight(SysVar.sUID, "F37"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                return;
            }
            PromSaleFrm form = new PromSaleFrm();
            form.ShowDialog();
            form.Dispose();
        }
        
        private void btnMsg_Click(object sender, System.EventArgs e)
        {//提示图标
            // DoShowMsg returns a message count. Setting iNewMsgCount to the same value makes both
            // counters agree, so code comparing them sees no new messages until iNewMsgCount
            // changes.
            iOldMsgCount = DoShowMsg();
            iNewMsgCount = iOldMsgCount;
        }

        private void uDate1_RefreshData(object sender, System.EventArgs e)
        {//刷新按钮
            //提示信息
            iOldMsgCount = DoShowMsg();
            // The refresh button resets the counters the same way as the message icon.
            iNewMsgCount = iOldMsgCount;
        }

        private void nvGoodsAnalyseEx_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            SysClass sys = new SysClass();
            // Goods analysis needs right "F140" and opens nothing when TestRight fails.
            if (!sys.TestRight("F140"))
            {
                return;
            }
            frmGoodsAnalyseEx form = new frmGoodsAnalyseEx();
            form.ShowDialog();
            form.Dispose();
        }
    }
}
