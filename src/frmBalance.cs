/*
 * Shows the checkout step of a sale and turns it into a saved bill. Before the dialog is shown,
 * the sale lines, member data and flags are placed in its public fields and editors. Editing cash,
 * card, stored value or credit spreads the unpaid rest over the other tenders, and CalRest then
 * works out the change. Enter or F12 on a tender field calls SaveData. SaveData validates the
 * split, takes a bill number, and writes the bill, lines, promotions, commission and voucher rows
 * in one batch; it then updates stock, member balance and points, prints, may upgrade the member
 * type, and closes with OK. Every query has two forms: one for the online database (iConnect 0)
 * and one for the local offline database (iConnect 1).
 */
using System;
using System.Drawing;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace POS
{
    #region ////////////收款界面/////
    /// <summary>
    /// Checkout dialog built on the project's base dialog. SaveData sets DialogResult to OK once a
    /// bill is written, which closes the form when it was shown modally.
    /// </summary>
    public class frmBalance : BaseClass.frmDialog
    {
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6; 
        private System.Windows.Forms.Label label7; 
        /// <summary>
        /// 总金额
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spTotal;
        /// <summary>
        /// 现金
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spCash;
        /// <summary>
        /// 刷卡
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spCard;
        /// <summary>
        /// 挂账
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spOwn;
        /// <summary>
        /// 现金券额
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spBoon;
        /// <summary>
        /// 找零
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spDif;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// 订金
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spOrder;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// 抹零
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spOddMent;
        /// <summary>
        /// 整单抹零
        /// </summary>
        public decimal dOddMent1 = 0;                                //2005-07-27 新增 整单抹零和货品抹零分开进行判别
        /// <summary>
        /// 货品抹零或会员商品折扣抹零
        /// </summary>
        public decimal dOddMent = 0;
        /// <summary>
        /// The sale form behind this dialog. SaveData refuses to run while its bIsSaved is set and
        /// sets it right after the bill tables are written. F8 calls its VipCent.
        /// </summary>
        public frmPos myPos;
        /// <summary>
        /// 会员号
        /// </summary>
        public string sVIPNum = "";
        /// <summary>
        /// 会员名字
        /// </summary>
        public string sVipName = "";
        /// <summary>
        /// 会员手机
        /// </summary>
        public string strVIPTel = "";
        /// <summary>
        /// 会员地址
        /// </summary>
        public string strVIPAdr = "";
        /// <summary>
        /// 是否发送短信
        /// </summary>
        public bool bSendSms = false;
        /// <summary>
        /// 会员类别
        /// </summary>
        public string sVipType = "";

        /// <summary>
        /// Sale lines. SaveData reads Tables[0] row by row for salesman, storage, goods, size,
        /// quantity, prices and discounts. It copies them into the detail table and also uses them
        /// for the offline stock update and the real-time transfer.
        /// </summary>
        public System.Data.DataSet dsPosDetail;
        /// <summary>
        /// 销售提成
        /// </summary>
        public System.Data.DataSet dsPosShare;
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal dMoney;
        
        /// <summary>
        /// Number of voucher rows in whichever of the F5 or F6 dialogs was confirmed last. Saved as
        /// F_OtherMoney of the bill.
        /// </summary>
        private int intBoonQty = 0;
        /// <summary>
        /// Loaded by TestVIPType from the member type's F_UDYEAR. When positive, SaveData skips the
        /// type upgrade once more calendar months than this have passed since the member's
        /// F_BeginDate.
        /// </summary>
        private int intUDYEAR = 0;
        /// <summary>
        /// 挂账额度
        /// </summary>
        public decimal dOwnLimit = 0;
        /// <summary>
        /// Promotion rows prepared before checkout. SaveData stamps each with the new bill number
        /// and saves them as the third table of the batch.
        /// </summary>
        public System.Data.DataSet dsSaveProm;
        /// <summary>
        /// 充值卡倍增
        /// </summary>
        public bool bIsFullMoney = false;
 
        //2008-08-11自动减去会员积分
        public bool bAutoLessCent = false;
        /// <summary>
        /// Points taken off by DoAutoLessCent when bAutoLessCent is set. The offline point accrual
        /// also subtracts this amount from the spend before dividing by the rate.
        /// </summary>
        public decimal decLessCent = 0;

        /// <summary>
        /// Stored-value card amount, enabled only when bIsFullMoney is set. spCard_EditValueChanged
        /// can fill it with the unpaid rest, and its own change handler then pushes what remains
        /// into spOwn.
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spFullMoney;         //2005-02-18
        private System.Windows.Forms.Label label8;                  //2005-02-18
        private System.Windows.Forms.Label label11;                 //2005-02-18
        /// <summary>
        /// Vouchers handed out; stays null until the F5 dialog returns OK. Together with dsBackFav
        /// it decides how many tables SaveData sends.
        /// </summary>
        private System.Data.DataSet dsSendFav = null;
        /// <summary>
        /// Vouchers taken back; stays null until the F6 dialog returns OK, which also sets
        /// intBoonQty and spBoon from that grid.
        /// </summary>
        private System.Data.DataSet dsBackFav = null;

        //2005-03-17
        /// <summary>
        /// 把整单补价当着现金回来,主要为上OA使用
        /// </summary>
        public bool bFullMoneyToCash = false;

        //2005-03-30
        /// <summary>
        /// 条码
        /// </summary>
        public string sBC = "";

        /// <summary>
        /// 累计积分
        /// </summary>
        public decimal dCent = 0;                       //对于开锅多倍积分起作用

        /// <summary>
        /// 当次积分
        /// </summary>
        public decimal dUPCent = 0;
        /// <summary>
        /// 订金单号
        /// </summary>
        public string sOrderID = "";

        //2005-06-08 
        /// <summary>
        /// 整单退货金额
        /// </summary>
        public decimal decBackMoney = 0;
        /// <summary>
        /// 退货退现金等额抵用券
        /// </summary>
        public decimal decBackYhj = 0;

        /// <summary>
        /// 找零转积分
        /// </summary>
        public decimal decCentToMoney = 0;
        /// <summary>
        /// 会员充值卡余额
        /// </summary>
        public decimal decVIPMoney = 0;
        /// <summary>
        /// 会员充值卡新余额
        /// </summary>
        public decimal decVIPNewMoney = 0;
        /// <summary>
        /// 形成的单据ID
        /// </summary>
        string sBillID;                 
        /// <summary>
        /// 这个值用于判断是否日结后的销售,如果是,记到次日
        /// </summary>
        bool bIsDayEnd = false;
        /// <summary>
        /// Bill date. SaveData replaces this initial value with the current time, or with 06:00 of
        /// the next day when the sale comes after day end.
        /// </summary>
        DateTime tNewDate = POS.Class.SysVar.GetDateTime();

        //2005-10-11 在特定打印小票自动打印两份;
        public string strPrintUid = "0";
        private System.ComponentModel.IContainer components = null;

        public frmBalance()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 把文本值转成SQL字符串常量的内容
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null becomes the empty string. Member numbers, bill numbers, group
            // names and stock keys pass through it before being joined into SQL.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获得销售单上得销售人员,以便计算他们的业绩
        /// </summary>
        /// <returns>返回值:销售员</returns>
        private ArrayList GetSaleMan()  
        {
            // Collects sales staff in row order, adding a name only when it differs from the
            // previous added one. Repeats therefore merge only when adjacent: rows A, A, B, A give
            // A, B, A. Because strMan starts empty, leading rows with no salesman are skipped.
            // Each entry later gets an equal share of the commission amount.
            ArrayList al = new ArrayList();
            string strMan = "";
            DataTable dtb = dsPosDetail.Tables[0];
            foreach ( DataRow dr in dtb.Rows)
            {
                if(dr["F_SaleMan"].ToString()!=strMan)
                {
                    strMan = dr["F_SaleMan"].ToString();
                    al.Add(dr["F_SaleMan"]);
                }
            }
            // Reached only when every row has an empty F_SaleMan (DBNull also reads as empty). The
            // lines then get one blank salesman to carry the share; an empty table gives an empty
            // list and no commission rows.
            if(al.Count==0 && dtb.Rows.Count>0)
                al.Add("");
            return al;
        }

        /// <summary>
        /// 检查会员是否达到充值卡金额
        /// </summary>
        /// <returns></returns>
        private bool TestVIPType()
        {
            // Tells whether the member's type is a stored-value type by reading F_FullValue of
            // t_VIPType, with null read as 0 and any nonzero value counted as true. When true it
            // also loads the card balance into decVIPMoney. Whenever the type row exists it sets
            // intUDYEAR. An unknown type returns false and changes nothing.
            DataSet dsVIPType;
            string strSql = "";
            // The online form uses isnull(x,0). The offline form uses the local database's
            // IIF(isnull(x),0,x), which gives the same null-to-zero result; the same pairing
            // recurs in every two-form query below.
            if (POS.Class.SysVar.iConnect == 0)
                strSql = "select isnull(F_FullValue,0) as F_FullValue, isnull(F_UDYEAR,0) as F_UDYEAR from t_VIPType where F_VIPTypeNum = '" + SqlText(sVipType) + "'";
            else
                strSql = "select IIF(isnull(a.F_FullValue),0,a.F_FullValue) as F_FullValue, IIF(isnull(a.F_UDYEAR),0,a.F_UDYEAR) as F_UDYEAR from t_VIPType a where a.F_VIPTypeNum = '" + SqlText(sVipType) + "'";
            dsVIPType = PosData.GetPosDataSet (strSql);
            if (dsVIPType.Tables[0].Rows.Count == 0)
                return false;
            else
            {
                if (Convert.ToBoolean(dsVIPType.Tables[0].Rows[0][0]))
                {
                    if (POS.Class.SysVar.iConnect == 0)
                        strSql = "select isnull(F_VIPMoney,0) as F_VIPMoney from t_VIPClient where F_VIPNum = '" + SqlText(sVIPNum) + "'";
                    else
                        strSql = "select IIF(isnull(a.F_VIPMoney),0,a.F_VIPMoney) as F_VIPMoney from t_VIPClient a where a.F_VIPNum = '" + SqlText(sVIPNum) + "'";
                    DataSet dsVip = PosData.GetPosDataSet(strSql);
                    // Expects the member row to exist. With no row, the index throws and the
                    // exception reaches SaveData's catch.
                    decVIPMoney = Convert.ToDecimal(dsVip.Tables[0].Rows[0]["F_VIPMoney"]);//获取充值卡余额
                }
                intUDYEAR = Convert.ToInt32(dsVIPType.Tables[0].Rows[0]["F_UDYEAR"]);
                return Convert.ToBoolean(dsVIPType.Tables[0].Rows[0][0]);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private bool bSaving = false;           //防止重复提交
        /// <summary>
        /// Set when SaveData throws and not cleared anywhere in this form. While it is set,
        /// SaveData's finally leaves bSaving true, so the key handlers stop calling SaveData for
        /// this dialog.
        /// </summary>
        private bool bException = false;       //异常标志   
        /// <summary>
        /// Saves the bill in one pass: checks, bill number and date, row sets, stored-value checks,
        /// one multi-table save, then order, stock, cash drawer, member updates, printing, type
        /// upgrade, real-time transfer and DialogResult OK. A failed check shows a message and
        /// returns before the bill tables are written. The finally clause then clears bSaving so
        /// the key can be pressed again.
        /// </summary>
        private void SaveData()
        {
            string sFirCode = "";
            string sLstCode = "";
            #region ///////////////条件检查//////////////
            bSaving = true;
            try
            {
                // Commission rows are added to this copy, not to dsPosShare, so each call starts
                // again from the rows that were passed in.
                DataSet dsCopy = dsPosShare.Copy();     //2005-03-29 在保存订金时,再拷一份用于提成
                #region ///////月结检查////////
                // Refuses to save once the current month has been closed.
                if (POS.Class.SysClass.IsMonthCheck(POS.Class.SysVar.GetDateTime()))
                {
                    POS.Class.BaseClass.YcMsg("该月已结帐，单据不能保存！");
                    return;
                }
                #endregion

                #region ///////是否被保存过//////
                // Guards against a second save of the same sale. bIsSaved is set as soon as the
                // batch write succeeds.
                if (myPos.bIsSaved)
                {
                    POS.Class.BaseClass.YcMsg("本单已保存过，不能再保存！");
                    return;
                }
                #endregion

                #region ///////数值检验//////////
                if (spCard.Value < 0)
                {
                    POS.Class.BaseClass.YcErrMsg("刷卡不能小于零！");
                    spCard.SelectAll();
                    return;
                }
                if (spDif.Value < 0)
                {
                    POS.Class.BaseClass.YcErrMsg("找零不能小于零！");
                    spCash.SelectAll();
                    return;
                }

                //2005-02-11
                if (spDif.Value > 1000)
                {
                    POS.Class.BaseClass.YcErrMsg("找零不能大于1000！");
                    spCash.SelectAll();
                    return;
                }

                if (spBoon.Value < 0)
                {
                    POS.Class.BaseClass.YcErrMsg("现金券额不能小于零！");
                    return;
                }
                // Checks the oddment against the operator group's limit. TestOddMent shows its own
                // message when it fails.
                if (TestOddMent() == false)
                {
                    return;
                }
                if (spCard.Value > 0 && spCash.Value < 0)
                {
                    POS.Class.BaseClass.YcErrMsg("刷卡时现金不能小于零！");
                    spCash.SelectAll();
                    return;
                }

                //2005-06-23                    //现金券额消费时不能找零
                if (spBoon.Value > 0 && spCash.Value == 0 && spDif.Value > 0)
                {
                    POS.Class.BaseClass.YcErrMsg("现金券额消费时不能找零！");
                    spCash.SelectAll();
                    return;
                }

                //2006-02-17
                if (spBoon.Value > 0 && spBoon.Value > spTotal.Value && (spCash.Value > 0 || spCard.Value > 0 || spFullMoney.Value > 0 || spOwn.Value > 0))
                {
                    POS.Class.BaseClass.YcErrMsg("现金券额已大于总金额，不用再付钱！");
                    spCash.SelectAll();
                    return;
                }

                if (spOwn.Value > 0 && spDif.Value > 0)
                {
                    POS.Class.BaseClass.YcErrMsg("挂账时不能找零！");
                    spCash.SelectAll();
                    return;
                }
                //2005-04-05
                if (spOwn.Value > dOwnLimit && dOwnLimit > 0)
                {
                    POS.Class.BaseClass.YcErrMsg("此会员可挂账金额为[" + dOwnLimit.ToString() + "]元！！");
                    spOwn.SelectAll();
                    return;
                }
                //2005-04-05
                if (spOwn.Value > 0 && dOwnLimit < 0)
                {
                    POS.Class.BaseClass.YcErrMsg("此会员可挂账金额为[0]元！！");
                    spOwn.SelectAll();
                    return;
                }
                // Change must come out of cash. In the normal mode the stored-value amount is
                // first taken off cash: cash 100, stored 20, change 90 fails because 80 < 90. With
                // bFullMoneyToCash, cash alone is compared. On failure the split is reset so cash
                // covers the total minus vouchers, and also minus stored value in the second mode.
                if (!bFullMoneyToCash)
                {
                    if (spCash.Value - spFullMoney.Value < spDif.Value && spDif.Value > 0)
                    {
                        POS.Class.BaseClass.YcErrMsg("找零不能大于现金额！~");
                        spDif.Value = 0;
                        spCard.Value = 0;
                        spOwn.Value = 0;
                        spCash.Value = spTotal.Value - spBoon.Value;
                        spCash.SelectAll();
                        return;
                    }
                }
                else
                {
                    if (spCash.Value < spDif.Value && spDif.Value > 0)
                    {
                        POS.Class.BaseClass.YcErrMsg("找零不能大于现金额！~");
                        spDif.Value = 0;
                        spCard.Value = 0;
                        spOwn.Value = 0;
                        spCash.Value = spTotal.Value - spFullMoney.Value - spBoon.Value;
                        spCash.SelectAll();
                        return;
                    }
                }
                
                //现金券额消费时允许修现金卷大于单张货品金额时的消费
                if (spTotal.Value != spCash.Value + spCard.Value + spFullMoney.Value  + spOwn.Value - spDif.Value + spBoon.Value)
                {
                    if (spBoon.Value == 0)
                    {
                        POS.Class.BaseClass.YcErrMsg("总金额和实付款金额不一致!~");
                        spCash.SelectAll();
                        return;
                    }
                    if (spBoon.Value > 0)
                    {
                        if (spTotal.Value > spCash.Value + spCard.Value + spFullMoney.Value + spOwn.Value - spDif.Value + spBoon.Value)
                        {
                            POS.Class.BaseClass.YcErrMsg("总金额和实付款金额不一致!~");
                            spCash.SelectAll();
                            return;
                        }

                        //2005-06-09 加上如果现金卷超过单张货品金额时的处理能正常进行
                        if (spBoon.Value < spTotal.Value && spCard.Value + spFullMoney.Value + spOwn.Value - spDif.Value + spBoon.Value > spTotal.Value)
                        {
                            POS.Class.BaseClass.YcErrMsg("总金额和实付款金额不一致!~");
                            if (spCard.Enabled)
                                spCard.SelectAll();
                            else
                                spCash.SelectAll();
                            return;
                        }
                    }
                }
                #endregion
                POS.Class.SysClass sys = new POS.Class.SysClass();
                // When SetLED in Set.INI is 1, the change amount is sent to the customer display.
                string sLED = POS.Class.SysVar.IniReadValue("Database", "SetLED", POS.Class.SysVar.sPath + "Set.INI");
                if (sLED == "1")
                {
                   sys.SetLDDif(spDif.Value.ToString());//找零
                }

                #region ///////Sql执行数据条件及执行//////
                int iCount;
                // Sets the batch size and which voucher set fills the fifth slot. The default is 4
                // tables: bill, lines, promotions, commission. Only sent or only returned vouchers
                // give 5, with iNo 2 or 3 naming the set; both give 6, sent fifth and returned
                // sixth.
                int iSql = 4;
                int iNo = 1;
                //2005-03-22 换券退货时少执行一次操作
                if (dsSendFav != null && dsBackFav != null)
                {
                    iSql = 6;
                    iNo = 4;
                }
                if (dsSendFav != null && dsBackFav == null) //单纯发券
                {
                    iNo = 2;
                    iSql = 5;
                }
                if (dsSendFav == null && dsBackFav != null) //单纯退券
                {
                    iNo = 3;
                    iSql = 5;
                }
                // The bill's voucher range runs from the first to the last F_BoonNum of the
                // voucher rows. When both sets exist, the returned set overwrites the range from
                // the sent set.
                if (dsSendFav != null)
                {
                    if (dsSendFav.Tables[0].Rows.Count > 0)
                    {
                        sFirCode = dsSendFav.Tables[0].Rows[0]["F_BoonNum"].ToString();
                        sLstCode = dsSendFav.Tables[0].Rows[dsSendFav.Tables[0].Rows.Count - 1]["F_BoonNum"].ToString();
                    }
                }
                if (dsBackFav != null)
                {
                    if (dsBackFav.Tables[0].Rows.Count > 0)
                    {
                        sFirCode = dsBackFav.Tables[0].Rows[0]["F_BoonNum"].ToString();
                        sLstCode = dsBackFav.Tables[0].Rows[dsBackFav.Tables[0].Rows.Count - 1]["F_BoonNum"].ToString();
                    }
                }

                string strGet;
                if (POS.Class.SysVar.iConnect == 0)
                    strGet = "LS";
                else
                    strGet = "BS";
                bIsDayEnd = POS.Class.SysVar.PosDayEnd();
                tNewDate = POS.Class.SysVar.GetDateTime();
                
                // After day end the bill is dated the next day at 06:00, e.g. a sale at 22:15
                // after closing is stamped 06:00 the following morning. The date is rebuilt from
                // year, month and day text, so the time part is fixed.
                if (bIsDayEnd)           //日结后的销售,记到次日
                {
                    tNewDate = tNewDate.AddDays(1);
                    string strY = tNewDate.Year.ToString();
                    string strM = tNewDate.Month.ToString().PadLeft(2, '0');
                    string strD = tNewDate.Day.ToString().PadLeft(2, '0');
                    string s = strY + "-" + strM + "-" + strD + " 06:00:00";
                    tNewDate = Convert.ToDateTime(s);
                }
                //获取当前的最大单号
                if (POS.Class.SysVar.iConnect == 1)
                {
                    sBillID = sys.GetLocalMaxBill(tNewDate); //脱机从本地数据库表(t_Bill)中调用存储过程获取最大单号
                }
                else
                {
                    sBillID = sys.GetMaxBill(strGet);  //联机调用后台数据库中的存储过程,获取最大的单据编号
                }
               

                //生成存储条件
                #region //////////主表条件//////////
                POS.Class.Base base00 = new POS.Class.Base();
                // Selecting rows with an empty bill number yields the t_Pos schema, and the new
                // row is built on it. Each table in the batch is prepared the same way.
                string strSql0 = "select * from t_Pos where F_BillNum = ''";
                DataSet dsAddData = PosData.GetPosDataSet(strSql0);
                DataRow dr = dsAddData.Tables[0].NewRow();
                dr["F_BillNum"] = sBillID;
                dr["F_BillDate"] = tNewDate;
                dr["F_Opertor"] = POS.Class.SysVar.sUName;
                // Payment mode is always written as cash and discount as 100; the actual split is
                // kept in the separate money columns.
                dr["F_PayMode"] = "现金";
                dr["F_Discount"] = 100;
                dr["F_Money"] = spTotal.Value;
                dr["F_CashMoney"] = spCash.Value;
                dr["F_CardMoney"] = spCard.Value;
                dr["F_OwnMoney"] = spOwn.Value;
                // Total oddment is item plus whole-bill oddment. F_FactMoney repeats the cash
                // amount.
                dr["F_OddMent"] = dOddMent + dOddMent1;
                dr["F_FactMoney"] = spCash.Value;
                dr["F_DifMoney"] = spDif.Value;
                dr["F_YhjMoney"] = spBoon.Value;
                dr["F_FullMoney"] = spFullMoney.Value;
                dr["F_OrderMoney"] = spOrder.Value;
                dr["F_OrderBill"] = sOrderID;
                dr["F_VIPNum"] = sVIPNum;
                if (sFirCode != "")
                    dr["F_Boon"] = sFirCode + "至" + sLstCode;    //现金券
                dr["F_OtherMoney"] = intBoonQty;                 //现金券张数
                dr["F_Other1Money"] = decBackMoney;              //退货额
                dr["F_Other2Money"] = decBackYhj;                //退货退出等额券金额
                dr["F_VIPType"] = sVipType;                      //会员类别编号
                //2005-03-29
                dr["F_Bc"] = sBC;
                dr["F_CentToMoney"] = decCentToMoney;
                if (bIsDayEnd)
                    dr["F_Memo"] = "日结后销售单,时间:" + POS.Class.SysVar.GetDateTime().ToString();     //在这里做个标记，以后要是出了问题容易找到原因
                dsAddData.Tables[0].Rows.Add(dr);
                #endregion
                #region //////////提成/////////
                // Commission base is oddment + vouchers + returned goods + deposit, split equally
                // among the salesmen from GetSaleMan. Example: 2 + 50 + 0 + 0 = 52 over two staff
                // gives 26 each.
                decimal dShareMoney = dOddMent + dOddMent1 + spBoon.Value + decBackMoney + spOrder.Value;       
                ArrayList alSaleMan = GetSaleMan();
                if (alSaleMan.Count > 0)
                {
                    decimal dShare = dShareMoney / alSaleMan.Count;      //开销售提成的表
                    DataTable dt = dsCopy.Tables[0];
                    for (int i = 0; i < alSaleMan.Count; i++)
                    {
                        DataRow drSale = dt.NewRow();
                        drSale["F_BillNum"] = sBillID;
                        drSale["F_SaleMan"] = alSaleMan[i];
                        drSale["F_Money"] = dShare;
                        dt.Rows.Add(drSale);
                    }
                }
                #endregion

                #region ///////////////////促销存储条件//////////////////
                // Promotion rows only get the bill number here; they are saved as the third table
                // of the batch.
                if (dsSaveProm != null)
                {
                    foreach (DataRow drSaveProm in dsSaveProm.Tables[0].Rows)
                    {
                        drSaveProm.BeginEdit();
                        drSaveProm["F_BillNum"] = sBillID;
                        drSaveProm.EndEdit();
                    }
                }
                #endregion

                #region //////////从表条件/////////
                string strSql1 = "select * from t_PosDetail where F_BillNum = ''";
                DataSet dsAddDataDetail = PosData.GetPosDataSet(strSql1);
                // Detail rows copy the sale lines column by column, numbered in F_Aid from 1. Each
                // line is given the bill's member number.
                iCount = dsPosDetail.Tables[0].Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataRow drD = dsAddDataDetail.Tables[0].NewRow();
                    drD["F_Aid"] = i + 1;
                    drD["F_BillNum"] = sBillID;
                    drD["F_StorageNum"] = dsPosDetail.Tables[0].Rows[i]["F_StorageNum"];
                    drD["F_GoodsNum"] = dsPosDetail.Tables[0].Rows[i]["F_GoodsNum"];
                    drD["F_GoodsName"] = dsPosDetail.Tables[0].Rows[i]["F_GoodsName"];
                    drD["F_SizeNum"] = dsPosDetail.Tables[0].Rows[i]["F_SizeNum"];
                    drD["F_Discount"] = dsPosDetail.Tables[0].Rows[i]["F_Discount"];
                    drD["F_OldPrice"] = dsPosDetail.Tables[0].Rows[i]["F_OldPrice"];
                    drD["F_Price"] = dsPosDetail.Tables[0].Rows[i]["F_Price"];


                    drD["F_CostPrice"] = dsPosDetail.Tables[0].Rows[i]["F_CostPrice"];
                    drD["F_Qty"] = dsPosDetail.Tables[0].Rows[i]["F_Qty"];
                    drD["F_Money"] = dsPosDetail.Tables[0].Rows[i]["F_Money"];
                    drD["F_mlMoney"] = dsPosDetail.Tables[0].Rows[i]["F_mlMoney"]; //赠送的折扣
                    drD["F_SaleMan"] = dsPosDetail.Tables[0].Rows[i]["F_SaleMan"];
                    drD["F_Opertor"] = dsPosDetail.Tables[0].Rows[i]["F_Opertor"];
                    drD["F_Remark"] = dsPosDetail.Tables[0].Rows[i]["F_Remark"];
                    drD["F_Flag"] = dsPosDetail.Tables[0].Rows[i]["F_Flag"];
                    drD["F_ManQty"] = dsPosDetail.Tables[0].Rows[i]["F_ManQty"];

                    //以下内容是新增加的,主要为支持充值卡优惠率的情况
                    drD["F_VIPDis"] = dsPosDetail.Tables[0].Rows[i]["F_VIPDis"];
                    drD["F_VIPNum"] = sVIPNum;
                    drD["F_dzr"] = dsPosDetail.Tables[0].Rows[i]["F_dzr"];
                    drD["F_OnlyCode"] = dsPosDetail.Tables[0].Rows[i]["F_OnlyCode"];
                    //不积分过账积分
                    drD["F_NoCent"] = dsPosDetail.Tables[0].Rows[i]["F_NoCent"];
                    dsAddDataDetail.Tables[0].Rows.Add(drD);
                }
                #endregion

                // The arrays are matched by index: dsAddDataSet[i] is saved into the table that
                // strCon[i] selects.
                System.Data.DataSet[] dsAddDataSet = new System.Data.DataSet[iSql];
                string[] strCon = new string[iSql];

                for (int i = 0; i < iSql; i++)
                {
                    switch (i)
                    {
                        case 0:
                            dsAddDataSet[i] = dsAddData;
                            strCon[i] = "select * from t_Pos where F_BillNum = ''";
                            break;
                        case 1:
                            dsAddDataSet[i] = dsAddDataDetail;
                            strCon[i] = "select * from t_PosDetail where F_BillNum = ''";
                            break;

                        //2005-04-01 添加促销存储条件
                        case 2:
                            dsAddDataSet[i] = dsSaveProm;
                            strCon[i] = "select * from t_PosProm where Aid = 0";
                            break;

                        //2005-03-29促成提成
                        case 3:
                            dsAddDataSet[i] = dsCopy;
                            strCon[i] = "select * from t_PosShare where F_BillNum = ''";
                            break;
                        case 4:
                            if (iNo == 2 || iNo == 4)
                                dsAddDataSet[i] = dsSendFav;
                            else
                                dsAddDataSet[i] = dsBackFav;
                            strCon[i] = "select * from t_UseBoon where F_BoonNum = ''";
                            break;
                        case 5:
                            dsAddDataSet[i] = dsBackFav;
                            strCon[i] = "select * from t_UseBoon where F_BoonNum = ''";
                            break;

                    }
                }
                #endregion
                #region //从表与主表的更新//

                // Stored-value checks run after all rows are built but before the save. A
                // stored-value member gets no change unless bFullMoneyToCash is set, and a balance
                // below spFullMoney stops the save. Online, the operator may top up (needing the
                // FFullValue right) and DoVIPMoney reloads the balance, but this call still
                // returns and checkout must be confirmed again.
                if (sVIPNum != "")
                {
                    //2005-05-03   充值卡相应功能存储条件
                    if (TestVIPType())
                    {
                        if (spDif.Value > 0 && !bFullMoneyToCash)
                        {
                            POS.Class.BaseClass.YcMsg("充值卡不能找零！");
                            return;
                        }
                        if (decVIPMoney < spFullMoney.Value)
                        {
                            if (POS.Class.SysVar.iConnect == 0)
                            {
                                if (POS.Class.BaseClass.YcMsgBox("充值卡余额不足,是否充值？") == DialogResult.Yes)
                                {
                                    POS.Class.SysClass sysR = new POS.Class.SysClass();
                                    if (!sysR.GetRight(POS.Class.SysVar.sUID, "FFullValue"))
                                    {
                                        POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                                        return;
                                    }
                                    frmVIPFillMoney myVipFillMon = new frmVIPFillMoney();
                                    myVipFillMon.strVipNum = sVIPNum;
                                    myVipFillMon.ShowDialog();
                                    myVipFillMon.Dispose();

                                    //2005-06-08 
                                    DoVIPMoney();
                                }
                            }
                            else
                            {
                                POS.Class.BaseClass.YcMsg("充值卡余额不足，当前余额为：" + decVIPMoney + "。");
                            }
                            return;
                        }
                    }
                }

                #endregion

                #region //销存信息的更新//

                //2005-06-06  修补网络数据库和本地BILL的同步
                if (POS.Class.SysVar.iConnect == 1)
                {
                    // Offline, t_Bill keeps one row per date holding the last bill number used. It
                    // is updated if the row exists and inserted if not; after day end the date is
                    // the next day the bill is numbered for. The #...# delimiters are the date
                    // literal syntax of the local database.
                    if (sBillID.Length > 0)
                    {
                        string sSql = "";
                        //2005-06-09
                        sSql = "select * from t_Bill Where F_BillDate =#" + tNewDate.ToString("yyyy-MM-dd") + "#";
                        DataSet dsTest2 = PosData.GetPosDataSet(sSql);
                        if (dsTest2.Tables[0].Rows.Count > 0)
                        {
                            sSql = "update t_Bill set F_BillNum = '" + SqlText(sBillID) + "' Where F_BillDate =#" + tNewDate.ToString("yyyy-MM-dd") + "#";
                        }
                        else
                        {
                            sSql = "insert into t_Bill(F_BillDate, F_BillNum)  values(#" + tNewDate.ToString("yyyy-MM-dd") + "#,'" + SqlText(sBillID) + "')";
                        }
                        PosData.ExecutePosSQL(sSql);
                    }
                }

                // All batch tables go in one call. An empty string means success; any other text
                // is shown as the error and nothing further is done.
                string strErr = PosData.SavePosMuteData(dsAddDataSet, strCon);
                if (strErr.Length == 0)
                {
                    #region ///////表赋值、数据库存储及更新////////////
                    // Marked saved at once, so a later call is refused even if a following step
                    // fails.
                    myPos.bIsSaved = true;

                    string strSql;
                    // Online, stock is updated by the server procedure. Offline, each line's
                    // quantity is subtracted locally. Everything that follows runs only when that
                    // step returns an empty string; any other text is shown as the error.
                    if (POS.Class.SysVar.iConnect == 0)
                        strSql = POS.Class.BaseClass.ExecuteSQL("sp_UpdateStorage 'LS','" + SqlText(sBillID) + "'");
                    else
                    {
                        //2005-07-16 脱机时更新本地库存
                        UpDateStorage(dsPosDetail);
                        strSql = "";
                    }
                    if (strSql.Length == 0)
                    {
                    // A bill paid against a deposit marks that deposit order as finished.
                    if (sOrderID != "")       //订金完成
                    {
                        string strTemp = "update t_PosOrderBill set F_Finish = 1 where F_BillNum = '" + SqlText(sOrderID) + "'";
                        PosData.ExecutePosSQL(strTemp);
                    }

                    //2005-02-08 增加打开钱箱		///收银机信息中开钱箱这部分不能注释，否则会导致收银时不能打开钱箱////
                    if (sys.GetBoolParm("F_Cashbox"))
                    {
                        if (sys.GetRight(POS.Class.SysVar.sUID, "F74"))   //判断权限
                        {
                            sys.SetCom();
                        }
                    }

                    // The tender editors stay locked during the member updates and printing and
                    // are unlocked again in the finally block below.
                    spCash.Enabled = false;
                    spCard.Enabled = false;
                    if (sVIPNum != "")
                        spOwn.Enabled = false;
                    #endregion

                    #region //////相应功能的执行////
                    if (sVIPNum != "")
                    {
                        // Offline, the stored-value balance is reduced and a usage record is
                        // written locally. decVIPNewMoney holds the balance minus this payment,
                        // e.g. 300 − 120 = 180. On the online path these statements are not run
                        // here.
                        if (POS.Class.SysVar.iConnect == 1)//脱机处理
                        {
                            if (TestVIPType())
                            {
                                strSql = "update t_VIPClient set F_VIPMoney = F_VIPMoney - " + spFullMoney.Value.ToString() + " where F_VIPNum = '" + SqlText(sVIPNum) + "'";
                                PosData.ExecutePosSQL(strSql);
                                strSql = "insert into t_VIPMRecord(F_BillNum,F_VIPNum,F_Money) values('" + SqlText(sBillID) + "','" + SqlText(sVIPNum) + "'," + spFullMoney.Value.ToString() + ")";
                                PosData.ExecutePosSQL(strSql);
                                decVIPNewMoney = decVIPMoney - spFullMoney.Value;
                            }

                            #region///////会员积分自动处理///////
                            
                            // Offline point accrual: points = (total + deposit − decLessCent) /
                            // member type's F_MoneyOfCent, and total + deposit is added to
                            // F_Money. Example: total 300, deposit 100, no deduction, rate 10
                            // gives 40 points. A rate of 0 or a missing row skips the update.
                            decimal decMoneyOfCent = 0;
                            DataSet dsVIP = PosData.GetLocalDataSet("select IIF(isnull(b.F_MoneyOfCent),0,b.F_MoneyOfCent) from t_VIPClient as a inner join t_VIPType as b on a.F_VIPTypeNum=b.F_VIPTypeNum where a.F_VIPNum='" + SqlText(sVIPNum) + "'");
                            if (dsVIP != null)
                            {
                                if (dsVIP.Tables[0].Rows.Count > 0)
                                {
                                    decMoneyOfCent = Convert.ToDecimal(dsVIP.Tables[0].Rows[0][0]);
                                    if (decMoneyOfCent != 0)
                                    {
                                        decimal decValue = spTotal.Value + spOrder.Value;
                                        decimal decCent = (decValue - decLessCent) / decMoneyOfCent;//2008-08-11被减积分需从累计积分中除去
                                        string mString = "";
                                        //2005-09-26
                                        mString = "update t_VIPClient set F_Money = IIF(isnull(F_Money),0,F_Money)+" + decValue + ", ";
                                        mString += "F_Cent  = IIF(isnull(F_Cent),0,F_Cent)+ " + decCent + "," ;
                                        mString += "F_ReworkDate = Now,F_latelyBuy=Now ";//2005-10-20
                                        mString = mString + " where F_VipNum = '" + SqlText(sVIPNum) + "' ";
                                        PosData.ExecutePosSQL(mString);
                                    }
                                }
                            }
                             
                            #endregion
                        }
                        else if (POS.Class.SysVar.iConnect == 0)
                        {
                            DoSendSms();
                        }
                        // Runs on both paths but does nothing unless bAutoLessCent is set.
                        DoAutoLessCent();
                    }
                    #endregion

                    #region //////打印功能的实现///////
                    try
                    {
                        // Runs only when printing is enabled. An F_Cent column is added to the
                        // bill row so the receipt can show points: the member's stored total when
                        // there is a member, otherwise dCent.
                        if (POS.Class.SysVar.strOpenPrint == "1")  //如果支持打印则打印
                        {
                            //2005-03-22
                            DataColumn dcCent = new DataColumn();
                            dcCent.ColumnName = "F_Cent";
                            dcCent.DataType = System.Type.GetType("System.Decimal");
                            dsAddData.Tables[0].Columns.Add(dcCent);
                            DataRow drPrint = dsAddData.Tables[0].Rows[0];
                            drPrint.BeginEdit();
                            if (sVIPNum.Length > 0)
                            {
                                drPrint["F_Cent"] = GetVipCent(sVIPNum);
                            }
                            else
                                drPrint["F_Cent"] = dCent;
                            drPrint.EndEdit();

                            string isPrintCode;
                            string strPrintSql;
                            // With isPrintCode 1 the query also joins t_GoodsDetail for F_Entry.
                            // Otherwise F_Entry is an empty constant, so both forms return the
                            // same columns.
                            isPrintCode = POS.Class.SysVar.IniReadValue("System", "isPrintCode", POS.Class.SysVar.sPath + "Set.INI");
                            if (isPrintCode == "1")
                            {
                                if (POS.Class.SysVar.iConnect == 0)
                                    strPrintSql = "SELECT a.*, b.F_UnitName, b.F_BrandName, b.F_TypeParent, b.F_TypeGroup, b.F_TypeName, b.F_StyleName, b.F_ColorName,b.F_ColorName, d.F_SizeName AS F_Size,  c.F_StorageName AS F_StorageName, 0 AS FAID, 0.00 AS F_VIPPrice, 0.00 AS F_OldMoney, 0 AS F_VIPProm, b.F_Other,e.F_Entry  FROM dbo.t_PosDetail a INNER JOIN dbo.v_tGoods b ON a.F_GoodsNum = b.F_GoodsNum INNER JOIN dbo.t_StorageName c ON a.F_StorageNum = c.F_StorageNum INNER JOIN dbo.t_Size d ON a.F_SizeNum = d.F_SizeNum INNER JOIN t_GoodsDetail e on a.F_GoodsNum=e.F_GoodsNum and a.F_SizeNum=e.F_SizeNum WHERE a.F_BillNum = '" + SqlText(sBillID) + "'";
                                else//脱机时打印小票
                                    strPrintSql = "SELECT t_PosDetail.*, v_tGoods.F_UnitName,v_tGoods.F_ColorName,v_tGoods.F_BrandName, v_tGoods.F_TypeParent,v_tGoods.F_TypeGroup,v_tGoods.F_TypeName,v_tGoods.F_StyleName, v_tGoods.F_ColorName,t_Size.F_SizeName AS F_Size,t_StorageName.F_StorageName AS F_StorageName, 0 as FAID,0.00 as F_VIPPrice,0.00 as F_OldMoney,0 as F_VIPProm, v_tGoods.F_Other,t_GoodsDetail.F_Entry  FROM ((((t_PosDetail INNER JOIN v_tGoods ON t_PosDetail.F_GoodsNum = v_tGoods.F_GoodsNum)  INNER JOIN t_StorageName on t_PosDetail.F_StorageNum = t_StorageName.F_StorageNum) INNER JOIN t_Size ON t_PosDetail.F_SizeNum = t_Size.F_SizeNum) ) Left JOIN t_GoodsDetail on t_PosDetail.F_GoodsNum=t_GoodsDetail.F_GoodsNum  and t_PosDetail.F_SizeNum=t_GoodsDetail.F_SizeNum  Where t_PosDetail.F_BillNum = '" + SqlText(sBillID) + "'";
                            }
                            else
                            {
                                if (POS.Class.SysVar.iConnect == 0)
                                    strPrintSql = "SELECT a.*, b.F_UnitName, b.F_BrandName, b.F_TypeParent, b.F_TypeGroup, b.F_TypeName, b.F_StyleName, b.F_ColorName,b.F_ColorName, d.F_SizeName AS F_Size,  c.F_StorageName AS F_StorageName, 0 AS FAID, 0.00 AS F_VIPPrice, 0.00 AS F_OldMoney, 0 AS F_VIPProm, b.F_Other,'' as F_Entry  FROM dbo.t_PosDetail a INNER JOIN dbo.v_tGoods b ON a.F_GoodsNum = b.F_GoodsNum INNER JOIN dbo.t_StorageName c ON a.F_StorageNum = c.F_StorageNum INNER JOIN dbo.t_Size d ON a.F_SizeNum = d.F_SizeNum WHERE a.F_BillNum = '" + SqlText(sBillID) + "'";
                                else
                                    strPrintSql = "SELECT t_PosDetail.*, v_tGoods.F_UnitName,v_tGoods.F_ColorName,v_tGoods.F_BrandName, v_tGoods.F_TypeParent,v_tGoods.F_TypeGroup,v_tGoods.F_TypeName,v_tGoods.F_StyleName, v_tGoods.F_ColorName,t_Size.F_SizeName AS F_Size,t_StorageName.F_StorageName AS F_StorageName, 0 as FAID,0.00 as F_VIPPrice,0.00 as F_OldMoney,0 as F_VIPProm, v_tGoods.F_Other,'' as F_Entry  FROM ((((t_PosDetail INNER JOIN v_tGoods ON t_PosDetail.F_GoodsNum = v_tGoods.F_GoodsNum)  INNER JOIN t_StorageName on t_PosDetail.F_StorageNum = t_StorageName.F_StorageNum) INNER JOIN t_Size ON t_PosDetail.F_SizeNum = t_Size.F_SizeNum)) Where t_PosDetail.F_BillNum = '" + SqlText(sBillID) + "'";
                            }
                            DataSet dsPrint = PosData.GetPosDataSet(strPrintSql);

                            int iMark;
                            iMark = sys.SetPosPrintData(dsAddData, dsPrint, sVipName, strPrintUid, this.Name);
                            string strClientInf;
                            // Report parameters are one semicolon-separated list of quoted values,
                            // in the order of the ten names passed with it: bill, shop, user, shop
                            // name, shop phone, balance, print flag 0, member name, phone,
                            // address.
                            strClientInf = "'" + sBillID + "';'" + POS.Class.SysVar.sShopID + "';'" + POS.Class.SysVar.sUID + "';'" + POS.Class.SysVar.sShopName + "';'" + POS.Class.SysVar.sShopTel + "''";
                            strClientInf += ";'" + decVIPMoney + "';'0';'" + sVipName + "';'" + strVIPTel + "';'" + strVIPAdr + "'";
                            //在这里打印2份(如果需要的话)
                            string strCopy = POS.Class.SysVar.IniReadValue("Database", "Copy", POS.Class.SysVar.sPath + "Set.INI");
                            // Copy count comes from Set.INI and defaults to 1. sPrint 0 prints
                            // that many copies; sPrint 1 shows a single preview instead.
                            int iCopy = 1;
                            if (strCopy != "")
                                iCopy = Convert.ToInt32(strCopy);
                            if (POS.Class.SysVar.strPrintMode == "0")  //报表
                            {
                                //sCon连接数据源
                                switch (POS.Class.SysVar.sPrint)
                                {
                                    case "0":
                                        POS.Class.SysVar.RMPrint(this.Handle, POS.Class.SysVar.sCon, "frmShowBill", "BillNum;Shop;UID;ShopName;ShopTel;VIPMoney;PrintFlag;VIPName;VIPTel;VIPAdr", strClientInf, iCopy);
                                        break;
                                    case "1":                                
                                        POS.Class.SysVar.RMPreview(this.Handle, POS.Class.SysVar.sCon, "frmShowBill", "BillNum;Shop;UID;ShopName;ShopTel;VIPMoney;PrintFlag;VIPName;VIPTel;VIPAdr", strClientInf);
                                        break;
                                }
                            }
                            else
                            {
                                // In non-report mode the receipt is written to POS.txt with member
                                // data and points, then sent to the printer iCopy times.
                                POS.Class.SysVar cSysVar = new POS.Class.SysVar();
                                ArrayList alInf = new ArrayList();
                                alInf.Add(decVIPMoney.ToString());
                                alInf.Add("0");
                                alInf.Add(sVipName);
                                alInf.Add(strVIPTel);
                                alInf.Add(strVIPAdr);
                                alInf.Add("1");
                                alInf.Add(dCent);
                                cSysVar.NoCtlPrintWrite(sBillID, POS.Class.SysVar.sPath + "\\POS.txt", alInf);
                                int iLPT;
                                iLPT = Convert.ToInt32(POS.Class.SysVar.IniReadValue("Database", "LPT", POS.Class.SysVar.sPath + "Set.INI"));
                                for (int i = 0; i < iCopy; i++)
                                    cSysVar.NoCtlPrintPos();
                            }
                            
                        }
                       }
                    finally
                    {
                        // The upgrade, the real-time transfer and the closing result below all sit
                        // inside this finally block. They still run when printing throws, after
                        // which the exception reaches the outer catch.
                        spCash.Enabled = true;
                        spCard.Enabled = true;
                        if (sVIPNum != "")
                            spOwn.Enabled = true;
                    #endregion

                    #region//这部分是要升就一级了///
                    // Type upgrade, tried only when there is a member and dUPCent is positive.
                    // With an F_UDYEAR limit, months are counted by calendar month: begin in month
                    // 11, now month 1 two years later gives 24 − 10 = 14. Over the limit, no
                    // upgrade happens. Otherwise the member moves to F_UDVIPTypeNum once their
                    // F_Cent has reached dUPCent.
                    if (sVIPNum != "" && dUPCent > 0)
                    {
                        bool bUpgrade = true;                        
                        if (intUDYEAR > 0)
                        {
                            string strSql11 = "Select F_BeginDate From t_VIPClient Where F_VIPNum = '" + SqlText(sVIPNum) + "'";
                            //2005-11-07
                            DataSet dsUP11 = PosData.GetPosDataSet(strSql11);
                            DateTime dtBegin = Convert.ToDateTime(dsUP11.Tables[0].Rows[0][0]);
                            int iMonths = (POS.Class.SysVar.GetDateTime().Year - dtBegin.Year) * 12 + (POS.Class.SysVar.GetDateTime().Month - dtBegin.Month);
                            if (iMonths > intUDYEAR)
                            {
                                this.DialogResult = DialogResult.OK;
                                bUpgrade = false;
                            }
                        }
                        if (bUpgrade)
                        {
                            string strSql2Up = "select a.F_Cent,b.F_VIPType,b.F_UDVIPTypeNum,(select F_VIPType from t_VIPType where F_VIPTypeNum = b.F_UDVIPTypeNum) as F_UDVIP,b.F_MoneyOfCent from t_VIPClient a Inner Join t_VIPType b on a.F_VIPTypeNum  = b.F_VIPTypeNum Where a.F_VIPNum = '" + SqlText(sVIPNum) + "'";
                            DataSet dsUP = PosData.GetPosDataSet(strSql2Up);
                            if (dsUP.Tables[0].Rows.Count > 0)
                            {
                                // A blank F_Cent skips the upgrade.
                                if (dsUP.Tables[0].Rows[0]["F_Cent"].ToString().Length > 0 && dUPCent <= Convert.ToDecimal(dsUP.Tables[0].Rows[0]["F_Cent"]))
                                {
                                    string strSql2 = "update t_VIPClient set F_VIPTypeNum = '" + SqlText(dsUP.Tables[0].Rows[0]["F_UDVIPTypeNum"].ToString()) + "' where F_VIPNum = '" + SqlText(sVIPNum) + "'";
                                    if (PosData.ExecutePosSQL(strSql2).Length == 0)
                                        POS.Class.BaseClass.YcMsg("恭喜，该VIP客户已由【" + dsUP.Tables[0].Rows[0]["F_VIPType"].ToString() + "】升级为【" + dsUP.Tables[0].Rows[0]["F_UDVIP"].ToString() + "】！");
                                }
                            }
                        }
                    }
                    #endregion

                    #region//发送实时传输xml文件::
                    
                    // Real-time transfer when Heading is 1. Each line is sent with goods plus size
                    // as the item id and a combined discount of discount × VIP discount / 100 (90
                    // × 95 / 100 = 85.5). Each nonzero tender follows under its own code, with
                    // cash as cash + oddment − change. Last comes the finish call, whose bill time
                    // is passed through text to drop fractions of a second.
                    string sHeading = POS.Class.SysVar.IniReadValue("System", "Heading", POS.Class.SysVar.sPath + "Set.INI");
                    if (sHeading == "1")         //1为支持实时传输
                    {
                        foreach (DataRow drRetail in dsPosDetail.Tables[0].Rows)
                        {
                            string strItemId = drRetail["F_GoodsNum"].ToString() + drRetail["F_SizeNum"].ToString();
                            double dQty = Convert.ToDouble(drRetail["F_Qty"]);
                            double dPrice = Convert.ToDouble(drRetail["F_Price"]);
                            double dLineMoney = Convert.ToDouble(drRetail["F_Money"]);
                            double dDiscount = Convert.ToDouble(drRetail["F_Discount"]);
                            double dVIPDiscount = Convert.ToDouble(drRetail["F_VIPDis"]);
                            POS.Class.SysVar.SendRetail(sBillID, strItemId, dQty, dPrice, dLineMoney, dDiscount * dVIPDiscount / 100);
                        }
                        double dCash = Convert.ToDouble(spCash.Value) + Convert.ToDouble(spOddMent.Value) - Convert.ToDouble(spDif.Value);
                        if (dCash != 0)
                            POS.Class.SysVar.SendPayment(sBillID, "001", dCash);
                        if (Convert.ToDouble(spCard.Value) != 0)
                            POS.Class.SysVar.SendPayment(sBillID, "002", Convert.ToDouble(spCard.Value));
                        if (Convert.ToDouble(spFullMoney.Value) != 0)
                            POS.Class.SysVar.SendPayment(sBillID, "003", Convert.ToDouble(spFullMoney.Value));
                        if (Convert.ToDouble(spOrder.Value) != 0)
                            POS.Class.SysVar.SendPayment(sBillID, "004", Convert.ToDouble(spOrder.Value));
                        if (Convert.ToDouble(spOwn.Value) != 0)
                            POS.Class.SysVar.SendPayment(sBillID, "005", Convert.ToDouble(spOwn.Value));
                        if (Convert.ToDouble(spBoon.Value) != 0)
                            POS.Class.SysVar.SendPayment(sBillID, "006", Convert.ToDouble(spBoon.Value));
                        int iFinish = POS.Class.SysVar.SendFinish(sBillID, Convert.ToDateTime(tNewDate.ToString("yyyy.MM.dd HH:mm:ss")), Convert.ToDateTime(tNewDate.ToString("yyyy.MM.dd HH:mm:ss")));
                    }
                    #endregion

                    this.DialogResult = DialogResult.OK;        //关闭界面
                    }
                    }
                    else
                        POS.Class.BaseClass.YcErrMsg(strSql);
                }
                else
                {
                    POS.Class.BaseClass.YcErrMsg(strErr);
                }
                #endregion
            }
            catch (Exception er)
            {
                POS.Class.BaseClass.YcErrMsg(er.Message);
                bException = true;
            }
            finally
            {
                if (!bException)
                    bSaving = false;
            }
            
            #endregion
        }

        /// <summary>
        /// 自动减积分
        /// </summary>
        private void DoAutoLessCent()
        {
            // Takes decLessCent points off the member after the sale. Online, one batch lowers
            // F_Cent and writes a negative t_VIPCent record. Offline, no deduction is made; a
            // GB2312 note with card, name and points overwrites VIPCent.txt and is opened with its
            // associated program. Any error is swallowed.
            if (!bAutoLessCent) return;
            try
            {
                if (POS.Class.SysVar.iConnect == 0)
                {
                    POS.Class.Base mBase = new POS.Class.Base();
                    string strSql = "update t_VIPClient set F_Cent = F_Cent - " + decLessCent + " where F_VIPNum = '" + SqlText(sVIPNum) + "' ";
                    strSql += "insert into t_VIPCent(F_Date,F_VIPNum,F_Cent,F_Remark) ";
                    strSql += "values('" + POS.Class.SysVar.GetDateTime() + "','" + SqlText(sVIPNum) + "','" + -decLessCent + "','使用会员累计积分达标后的自动减积分.')";
                    mBase.ExecuteSQL(strSql);
                }
                else
                {
                    //生成一个记录文件记录这个过程
                    string sPath = POS.Class.SysVar.sPath + "\\VIPCent.txt";
                    StreamWriter sw = new StreamWriter(sPath, false, System.Text.Encoding.GetEncoding("gb2312"));
                    sw.WriteLine("会员卡:" + sVIPNum + "  会员名:" + sVipName + "  应减积分:" + decLessCent);
                    sw.WriteLine("");
                    sw.WriteLine("温馨提示：脱机情况下，促销方案\"会员累计积分\"达标后，自动减积分功能未能自动完成。");
                    sw.WriteLine("");
                    sw.WriteLine("   建议操作员将此会员信息记录到一个专用文档上，然后等联机后，通过手动减积分完成此功能。");
                    sw.WriteLine("");
                    sw.Flush();
                    sw.Close();
                    //2005-08-07
                    if (File.Exists(sPath))
                    {
                        Process.Start(sPath);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 检查抹零金额
        /// </summary>
        /// <returns></returns>
        private bool TestOddMent()
        {
            // Checks the bill's total oddment against the operator group's t_PosRight row. A null
            // FDisLim1 counts as 0, and the limit applies only when FMode1 is 限定. Example: limit 5
            // with oddments 3 + 4 = 7 fails with a message, while any other mode passes. Expects
            // the group row to exist.
            decimal decLimit;
            decimal decOdd = dOddMent + dOddMent1;
            string strSql = "select FMode1,FDisLim1 from t_PosRight where F_Group = '" + SqlText(POS.Class.SysVar.sGroup) + "'";
            DataSet dsRight = PosData.GetPosDataSet(strSql);
            if (dsRight.Tables[0].Rows[0]["FDisLim1"] == System.DBNull.Value)
                decLimit = 0;
            else
                decLimit = Convert.ToDecimal(dsRight.Tables[0].Rows[0]["FDisLim1"]);
            if (dsRight.Tables[0].Rows[0]["FMode1"].ToString() == "限定")   
            {
                if (dOddMent + dOddMent1 > decLimit)
                {
                    POS.Class.BaseClass.YcMsg("抹零金额" + decOdd.ToString() + "不能大于" + decLimit.ToString() + ",其中货品抹零：" + dOddMent1.ToString() + ",整单抹零：" + dOddMent.ToString());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the member's current F_Cent, with null as 0, for the receipt. The {0} placeholder
        /// receives the escaped member number. Expects the member row to exist.
        /// </summary>
        private decimal GetVipCent(string VipNum)
        {
            string strSql="";
            if (POS.Class.SysVar.iConnect == 0)
                strSql="select isnull(F_Cent,0) from t_VIPClient where F_VipNum = '{0}'";
            else
                strSql = "select IIF(isnull(a.F_Cent),0,a.F_Cent) as F_Cent from t_VIPClient a where a.F_VipNum = '{0}'";
            DataSet ds = PosData.GetPosDataSet(string.Format(strSql,SqlText(VipNum)));
            return Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
        }

        /// <summary>
        /// Reloads the stored-value balance after a top-up into both this dialog and the static
        /// frmPos.decVIPMoney, so both hold the same amount.
        /// </summary>
        private void DoVIPMoney()
        {
            string strSql="";
            if (POS.Class.SysVar.iConnect == 0)
                strSql="select isnull(F_VIPMoney,0) as F_VIPMoney from t_VIPClient where F_VIPNum = '" + SqlText(sVIPNum) + "'";
            else
                strSql="select IIF(isnull(a.F_VIPMoney),0,a.F_VIPMoney) as F_VIPMoney from t_VIPClient a where a.F_VIPNum = '" + SqlText(sVIPNum) + "'";
            DataSet dsVIP = PosData.GetPosDataSet(strSql);
            decVIPMoney = Convert.ToDecimal(dsVIP.Tables[0].Rows[0]["F_VIPMoney"]);
            frmPos.decVIPMoney = Convert.ToDecimal(dsVIP.Tables[0].Rows[0]["F_VIPMoney"]);
        }

        #region ///////键盘响应///////////
        
        /// <summary>
        /// Hotkey mode 0 saves on Enter and mode 1 on F12. Cash equal to the total saves at once.
        /// Otherwise saving needs bFullMoneyToCash or negative cash, and cash + stored − change +
        /// vouchers + oddment must equal the total. bSaving blocks a second call while one is
        /// running.
        /// </summary>
        private void spCash_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((POS.Class.SysVar.strPosHotkey == "0" && e.KeyCode == Keys.Return) || (POS.Class.SysVar.strPosHotkey == "1" && e.KeyCode == Keys.F12))
            {
                if (spCash.Value == spTotal.Value)
                {
                    if (bSaving)
                        return;
                    SaveData();
                }
                else
                {
                    if (this.bFullMoneyToCash || spCash.Value < 0)              //2005-03-22 整单补价豁免
                    {
                        if (spCash.Value + spFullMoney.Value - spDif.Value + spBoon.Value + spOddMent.Value == spTotal.Value)
                        {
                            if (bSaving)
                                return;
                            SaveData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter or F12 on the card field saves only while the credit field is disabled; otherwise
        /// this handler does nothing.
        /// </summary>
        private void spCard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((POS.Class.SysVar.strPosHotkey=="0" && e.KeyCode == Keys.Return && !spOwn.Enabled) || (POS.Class.SysVar.strPosHotkey=="1" && e.KeyCode == Keys.F12 && !spOwn.Enabled))
            {
                if (bSaving)
                    return;
                SaveData();
            }
        }
        /// <summary>
        /// Saves straight from the credit field; all balance checks are left to SaveData.
        /// </summary>
        private void spOwn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((POS.Class.SysVar.strPosHotkey=="0" && e.KeyCode == Keys.Return) || (POS.Class.SysVar.strPosHotkey=="1" && e.KeyCode == Keys.F12))
            {
                if (bSaving)
                    return;
                SaveData();
            }
        }

        /// <summary>
        /// Form-level keys, matching the hint in label8: Esc closes, F1 opens help, and F5 to F10
        /// run the voucher, points, card-edit and erase functions.
        /// </summary>
        private void frmBalance_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.F1)
            {
                frmHelpMe myHelp = new frmHelpMe();
                myHelp.strName = this.Name;
                myHelp.ShowDialog();
                myHelp.Dispose();
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 loads any earlier sent vouchers into the dialog and passes decBackYhj. On OK
                // it keeps the grid's data set as dsSendFav and its row count as intBoonQty.
                // spBoon is left unchanged.
                frmFavSend myFD = new frmFavSend();
                if (!object.Equals(dsSendFav, null))
                    myFD.gridControl1.DataSource =dsSendFav.Tables[0].DefaultView;
                myFD.decBackYhj = decBackYhj;
                if (myFD.ShowDialog(this) == DialogResult.OK)
                {
                    dsSendFav = ((DataView)myFD.gridControl1.DataSource).Table.DataSet;
                    intBoonQty = dsSendFav.Tables[0].Rows.Count;
                }
                myFD.Dispose();
                spCash.SelectAll();
            }
            else if (e.KeyCode == Keys.F6)
            {                
                // F6 on OK sets spBoon from the grid's F_Money summary text and rebalances.
                // Example: dMoney 200 with vouchers 50 sets cash to 150. With stored value in use,
                // the vouchers are taken off spFullMoney instead, and vouchers above dMoney set
                // cash to 0.
                frmFavBack myFB = new frmFavBack();
                if (!object.Equals(dsBackFav, null))
                    myFB.gridControl1.DataSource = dsBackFav.Tables[0].DefaultView;
                if (myFB.ShowDialog(this) == DialogResult.OK)
                {
                    dsBackFav = ((DataView)myFB.gridControl1.DataSource).Table.DataSet;
                    intBoonQty = dsBackFav.Tables[0].Rows.Count;
                    this.spBoon.Text = myFB.gridView1.Columns["F_Money"].SummaryText;
                    if (dMoney - this.spBoon.Value < 0)
                        spCash.Value = 0;
                    else
                    {
                        if (this.spFullMoney.Value > 0)
                            spFullMoney.Value -= spBoon.Value;
                        else
                            spCash.Value = dMoney - this.spBoon.Value;
                    }
                    CalRest();
                }
                myFB.Dispose();
                spCash.SelectAll();
            }
            else if (e.KeyCode == Keys.F7)
            {
                // F7 needs right F_YhjMoney and sets the voucher amount directly. It rebalances as
                // F6 does, except that cash is zeroed only when dMoney is positive.
                POS.Class.SysClass sys = new POS.Class.SysClass();
                if (!sys.GetRight(POS.Class.SysVar.sUID, "F_YhjMoney"))
                {
                    POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                    return;
                }
                frmYhjMoney myYhj = new frmYhjMoney();
                if (myYhj.ShowDialog() == DialogResult.OK)
                {
                    spBoon.EditValue = myYhj.spMoney.EditValue;
                    if (this.dMoney - this.spBoon.Value < 0 && this.dMoney > 0)
                        spCash.Value = 0;
                    else
                    {
                        if (this.spFullMoney.Value > 0)
                            spFullMoney.Value -= spBoon.Value;
                        else
                            spCash.Value = this.dMoney - this.spBoon.Value;
                    }
                }
                myYhj.Dispose();
                spCash.SelectAll();
            }
            else if (e.KeyCode == Keys.F8)
            {
                // F8 points deduction runs online only.
                if (POS.Class.SysVar.iConnect == 1)
                {
                    POS.Class.BaseClass.YcMsg("脱机不能执行此操作!~");
                    return;
                }
                myPos.VipCent();
            }
            else if (e.KeyCode == Keys.F10)
            {
                // F10 erase needs right F3. The oddment is dMoney minus the amount entered: 128.6
                // erased to 128 gives 0.6. Total and cash then become 128, card and credit 0, and
                // the display gets the new total.
                POS.Class.SysClass sys = new POS.Class.SysClass();
                if (!sys.TestRight("F3"))
                    return;
                frmErase myEra = new frmErase();
                myEra.chkEditCheck.Visible = false;
                myEra.spErase.Location = new Point(myEra.spErase.Location.X, myEra.spErase.Location.Y - 10);
                myEra.decMoney = this.dMoney;
                myEra.spErase.Value = spTotal.Value;
                if (myEra.ShowDialog() == DialogResult.OK)
                {
                    this.dOddMent = dMoney - myEra.spErase.Value;
                    spOddMent.Value = dOddMent;
                    spTotal.Value = myEra.spErase.Value;
                    spCash.Value = myEra.spErase.Value;
                    spCard.Value = 0;
                    spOwn.Value = 0;
                    CalRest();
                    spCash.SelectAll();
                    spCash.Focus();
                    string sLED = POS.Class.SysVar.IniReadValue("Database", "SetLED", POS.Class.SysVar.sPath + "Set.INI");
                    if (sLED == "1")
                    {
                        sys.SetLDTotal(spTotal.Value.ToString());//总额
                    }
                }
                myEra.Dispose();
            }
            else if (e.KeyCode == Keys.F9)          //2005-03-17
            {
                // F9 needs right F_EditCard. It makes the card amount typeable again after Shown
                // hid its text editor.
                POS.Class.SysClass sys = new POS.Class.SysClass();
                if (!sys.TestRight("F_EditCard"))
                {
                    POS.Class.BaseClass.YcMsg("你没有此功能权限！");
                    return;
                }
                spCard.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                spCard.Select();
            }
        }
        
        #endregion

        /// <summary>
        /// 重计算
        /// </summary>
        private void CalRest() 
        {
            // Change = paid − total, rounded to 2 places, where paid is cash + card + credit +
            // stored + vouchers; cash 100 on total 87.5 gives 12.5. With F_Expiate on, any voucher
            // forces change 0. With it off, change is 0 only when vouchers exceed the total or are
            // used with no cash.
            decimal dCash = spCash.Value;
            decimal dCard = spCard.Value;
            decimal dOwn = spOwn.Value;
            decimal dFull = spFullMoney.Value;
            decimal dPaid = dCash + dCard + dOwn + dFull+spBoon.Value;
            decimal dTotal = spTotal.Value;

            POS.Class.SysClass mycls = new POS.Class.SysClass();
            if (mycls.GetBoolParm("F_Expiate"))                //找零计算
            {
                if (spBoon.Value > 0)       //现金券
                    spDif.Value = 0;
                else
                    spDif.Value = Math.Round(dPaid - dTotal,2);
            }
            else
            {
                if (spBoon.Value > 0 && spBoon.Value > spTotal.Value)       //现金券大于总金额
                    spDif.Value = 0;
                else if (spBoon.Value > 0 && dCash == 0)               //现金券不大于总金额但现金为零
                    spDif.Value = 0;
                else spDif.Value = Math.Round(dPaid - dTotal, 2);
            }
        }

        #region///////////计算找零与自动填序字段//////
        /// <summary>
        /// Puts whatever cash and vouchers leave unpaid on the card: total 200, cash 150 gives card
        /// 50 and clears credit and stored value. With bFullMoneyToCash the stored value also
        /// counts, so total 200, cash 100, stored 60 gives card 40. Overpaying or negative cash
        /// sets card to 0. The card change runs spCard_EditValueChanged, which may refill credit or
        /// stored value.
        /// </summary>
        private void spCash_EditValueChanged(object sender, System.EventArgs e)
        {
            decimal dTotal;
            decimal dCash;
            decimal dFull = 0;
            dTotal = spTotal.Value;
            dCash = spCash.Value;
            decimal dBoon =spBoon.Value;
            if (!bFullMoneyToCash)
            {
                if (dTotal - dCash - dBoon > 0 && dCash >= 0)
                {
                    spCard.Value = dTotal - dCash - dBoon;
                    spOwn.Value = 0;
                    spFullMoney.Value = 0;
                }
                else
                {
                    spCard.Value = 0;
                    spOwn.Value = 0;
                }
            }
            else
            {
                if (spFullMoney.Value.ToString().Length > 0)
                    dFull = spFullMoney.Value;
                if (dTotal - dCash - dBoon - dFull > 0 && dCash >= 0)
                {
                    spCard.Value = dTotal - dCash - dBoon - dFull;
                    spOwn.Value = 0;
                }
                else
                {
                    spCard.Value = 0;
                    spOwn.Value = 0;
                }
            }
            CalRest();
        }

        /// <summary>
        /// While credit is enabled, the rest after cash, card and vouchers goes to credit: total
        /// 200, cash 100, card 60 gives 40. When bIsFullMoney is set it goes to stored value
        /// instead, unless bFullMoneyToCash is set.
        /// </summary>
        private void spCard_EditValueChanged(object sender, System.EventArgs e)
        {
            if (spOwn.Enabled)
            {
                decimal dTotal = spTotal.Value;
                decimal dCash = spCash.Value;
                decimal dCard = spCard.Value;
                decimal dBoon = spBoon.Value;
                if (!bIsFullMoney)  
                    spOwn.Value = dTotal - dCash - dCard - dBoon;
                else
                {
                    if(!bFullMoneyToCash)
                        spFullMoney.Value = dTotal - dCash - dCard - dBoon;
                }
            }
            CalRest();
        }
        /// <summary>
        /// Credit and voucher edits only refresh the change amount.
        /// </summary>
        private void spOwn_EditValueChanged(object sender, System.EventArgs e)
        {
            CalRest();
        }
        private void spBoon_EditValueChanged(object sender, System.EventArgs e)
        {
            CalRest();
        }   
        #endregion

        /// <summary>
        /// Offline stock update. Each sale line looks up its shop, storage, goods and size row in
        /// t_StorageGoodsDetail and subtracts the line quantity, with null stock counted as 0. When
        /// no row exists, one is inserted instead. Each line takes one query and one statement.
        /// </summary>
        private void UpDateStorage(DataSet ds)
        {
            int iCount = ds.Tables[0].Rows.Count;

            string strShopNum;
            string strFromStorage;
            string strGoodsNum;
            string strSizeNum;
            string strSql;
            decimal dQty;
            for (int i = 0; i < iCount; i++)
            {
                strShopNum = SqlText(POS.Class.SysVar.sShopID);
                strFromStorage = SqlText(ds.Tables[0].Rows[i]["F_StorageNum"].ToString());
                strGoodsNum = SqlText(ds.Tables[0].Rows[i]["F_GoodsNum"].ToString());
                strSizeNum = SqlText(ds.Tables[0].Rows[i]["F_SizeNum"].ToString());
                dQty = Convert.ToDecimal(ds.Tables[0].Rows[i]["F_Qty"]);
                DataSet dsTest1;
                strSql = "select * from t_StorageGoodsDetail where F_ShopNum = '" + strShopNum + "' and F_StorageNum = '" + strFromStorage + "' and F_GoodsNum = '" + strGoodsNum + "'and F_SizeNum ='" + strSizeNum + "'";
                dsTest1 = PosData.GetPosDataSet(strSql);
                if (dsTest1.Tables[0].Rows.Count > 0)
                {
                    strSql = "update t_StorageGoodsDetail set F_Num = IIF(isnull(F_Num),0,F_Num) - " + dQty + " where F_ShopNum = '" + strShopNum + "' and F_StorageNum = '" + strFromStorage + "' and F_GoodsNum = '" + strGoodsNum + "' and F_SizeNum ='" + strSizeNum + "'";
                }
                else
                {
                    strSql = "insert into t_StorageGoodsDetail(F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num)  values('" + strShopNum + "','" + strFromStorage + "','" + strGoodsNum + "','" + strSizeNum + "'," + dQty + ")";
                }
                PosData.ExecutePosSQL(strSql);
            }
        }
        
        /// <summary>
        /// A negative amount due disables the card field. With SetLED 1 the total goes to the
        /// display. With the FEditCard parameter on, the card amount cannot be typed until F9. When
        /// bIsFullMoney is set the stored-value field is enabled and, unless bFullMoneyToCash,
        /// focused with its text selected.
        /// </summary>
        private void frmBalance_Shown(object sender, System.EventArgs e)
        {
            if (dMoney < 0)
                spCard.Enabled = false;
            //2005-06-13
            string sLED = POS.Class.SysVar.IniReadValue("Database", "SetLED", POS.Class.SysVar.sPath + "Set.INI");
            POS.Class.SysClass sys = new POS.Class.SysClass();
            if (sLED == "1")
            {
                sys.SetLDTotal(spTotal.Value.ToString());//总额
            }
            if (sys.GetBoolParm("FEditCard"))
            {
                spCard.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            }

            if (bIsFullMoney)
            {
                spFullMoney.Enabled = true;
                if (!bFullMoneyToCash)
                {
                    spFullMoney.Select();
                    spFullMoney.SelectAll();
                }
            }
        }

        /// <summary>
        /// Saves when the stored value alone equals the total. In bFullMoneyToCash mode it also
        /// saves when cash + stored − change + vouchers + oddment equals the total.
        /// </summary>
        private void spFullMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((POS.Class.SysVar.strPosHotkey == "0" && e.KeyCode == Keys.Return) || (POS.Class.SysVar.strPosHotkey == "1" && e.KeyCode == Keys.F12))
            {
                if(spFullMoney.Value==spTotal.Value)
                {
                    if (bSaving)
                        return;
                    SaveData();
                }
                else
                {
                    if(bFullMoneyToCash)
                    {
                        if(spCash.Value+spFullMoney.Value-spDif.Value+spBoon.Value+spOddMent.Value==spTotal.Value)
                        {
                            if (bSaving)
                                return;
                            SaveData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// While credit is enabled, the rest goes to credit: total 200, cash 50, card 0, stored 120
        /// gives credit 30.
        /// </summary>
        private void spFullMoney_EditValueChanged(object sender, System.EventArgs e)
        {
            if (spOwn.Enabled)
            {
                decimal dTotal = spTotal.Value;
                decimal dCash = spCash.Value;
                decimal dCard = spCard.Value;
                decimal dFull;
                decimal dBoon = spBoon.Value;
                dFull = spFullMoney.Value;
            
                spOwn.Value = dTotal - dCash- dCard - dBoon - dFull;
            }
            CalRest();
        }

        /// <summary>
        /// With SetLED 1, the cash amount is sent to the display when focus leaves the field.
        /// </summary>
        private void spCash_Leave(object sender, System.EventArgs e)
        {
            //2005-06-13
            string sLED = POS.Class.SysVar.IniReadValue("Database", "SetLED", POS.Class.SysVar.sPath + "Set.INI");
            if (sLED == "1")
            {
                POS.Class.SysClass sys = new POS.Class.SysClass();
                sys.SetLDMoney(spCash.Value.ToString());//现金
            }
        }

        /// <summary>
        /// Click and Enter handlers select the whole value, so typing replaces it rather than
        /// appending.
        /// </summary>
        private void spCash_Click(object sender, System.EventArgs e)
        {
            spCash.SelectAll();
        }

        private void spCard_Click(object sender, System.EventArgs e)
        {
            spCard.SelectAll();
        }

        private void spFullMoney_Click(object sender, System.EventArgs e)
        {
            spFullMoney.SelectAll();
        }

        private void spOwn_Click(object sender, System.EventArgs e)
        {
            spOwn.SelectAll();
        }

        private void spCash_Enter(object sender, System.EventArgs e)
        {
            spCash.SelectAll();
        }

        private void spCard_Enter(object sender, System.EventArgs e)
        {
            spCard.SelectAll(); 
        }

        private void frmBalance_Load(object sender, System.EventArgs e)
        {
            Process[] processes = Process.GetProcessesByName("cmd");
            foreach (Process p in processes)
            {
                p.Kill();
            }
        }
        #region ////////自动发送短信///////
        /// <summary>
        /// Called only on the online path. A consumption SMS goes out only when strConsumeSendSms
        /// and strSmsIsReg are both 1, bSendSms is set and the member's phone passes TestTel. The
        /// text gives the stored-value amount and decVIPMoney minus it as the new balance. The
        /// message is stored through DoSaveSms first, then sent; a return attribute of 0 on the
        /// reply's root marks it as sent.
        /// </summary>
        private void DoSendSms()
        {
            if (POS.Class.SysVar.strConsumeSendSms != "1")
                return;
            if (POS.Class.SysVar.strSmsIsReg != "1")
                return;
            if (!bSendSms)
                return;

            string strTel = "";
            POS.Class.SysClass sys = new POS.Class.SysClass();
            strTel = sys.DoGetTelByVIPNum(sVIPNum);
            POS.Class.SysVar  mySys = new POS.Class.SysVar();
            if (!mySys.TestTel(1, strTel))
                return;
            string strIn = "";
            decimal decId = 0;
            strIn += "尊贵的会员" + sVipName + "您好，您于" + POS.Class.SysVar.GetDateTime() + "使用了会员卡消费，本次会员卡消费" + spFullMoney.Value + "元，";
            strIn += "消费后金额为" + (decVIPMoney - spFullMoney.Value) + "元。" + POS.Class.SysVar.sShopName + "，感谢您的使用！";
            POS.Class.SysClass SyClass = new POS.Class.SysClass();
            string[] strArrM = { strTel };
            string[] strArrP = { sVipName};
            bool bSaved = SyClass.DoSaveSms(strIn, strArrP, strArrM, 3, ref decId);
            if (bSaved)
            {
                string strOut = SmsDll.SMSClass.DoSendMsg(POS.Class.SysVar.strSmsID, POS.Class.SysVar.strSmsPSW, strTel, strIn, "");
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.LoadXml(strOut);
                string strResult = doc.SelectSingleNode("/root/@return").Value;
                if (strResult.Equals("0"))
                    SyClass.DoUpFlag(decId);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. spTotal, spOwn, spBoon, spDif, spOrder, spOddMent and spFullMoney start
        /// disabled, leaving cash and card as the editable tenders, and the card's text cannot be
        /// typed. The change, key, click, enter and leave handlers are attached here, along with
        /// the form's Load, Shown and KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.spTotal = new DevExpress.XtraEditors.SpinEdit();
            this.spCash = new DevExpress.XtraEditors.SpinEdit();
            this.spCard = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.spOwn = new DevExpress.XtraEditors.SpinEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.spBoon = new DevExpress.XtraEditors.SpinEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.spDif = new DevExpress.XtraEditors.SpinEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.spOrder = new DevExpress.XtraEditors.SpinEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.spOddMent = new DevExpress.XtraEditors.SpinEdit();
            this.spFullMoney = new DevExpress.XtraEditors.SpinEdit();
            this.label11 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spOwn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBoon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDif.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spOddMent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spFullMoney.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.LimeGreen;
            this.panelControl1.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.panelControl1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.label7);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(517, 54);
            this.panelControl1.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("楷体_GB2312", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(87, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(360, 27);
            this.label7.TabIndex = 0;
            this.label7.Text = "多谢惠顾，欢迎下次光临！";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 33);
            this.label1.TabIndex = 1;
            this.label1.Text = "总 金 额:";
            // 
            // spTotal
            // 
            this.spTotal.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spTotal.Enabled = false;
            this.spTotal.Location = new System.Drawing.Point(161, 70);
            this.spTotal.Name = "spTotal";
            this.spTotal.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spTotal.Properties.Appearance.Options.UseFont = true;
            this.spTotal.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spTotal.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spTotal.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spTotal.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spTotal.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spTotal.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spTotal.Size = new System.Drawing.Size(337, 46);
            this.spTotal.TabIndex = 2;
            // 
            // spCash
            // 
            this.spCash.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spCash.EnterMoveNextControl = true;
            this.spCash.Location = new System.Drawing.Point(161, 127);
            this.spCash.Name = "spCash";
            this.spCash.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spCash.Properties.Appearance.Options.UseFont = true;
            this.spCash.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spCash.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spCash.Size = new System.Drawing.Size(124, 46);
            this.spCash.TabIndex = 3;
            this.spCash.EditValueChanged += new System.EventHandler(this.spCash_EditValueChanged);
            this.spCash.Leave += new System.EventHandler(this.spCash_Leave);
            this.spCash.Enter += new System.EventHandler(this.spCash_Enter);
            this.spCash.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spCash_KeyDown);
            this.spCash.Click += new System.EventHandler(this.spCash_Click);
            // 
            // spCard
            // 
            this.spCard.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spCard.EnterMoveNextControl = true;
            this.spCard.Location = new System.Drawing.Point(384, 127);
            this.spCard.Name = "spCard";
            this.spCard.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spCard.Properties.Appearance.Options.UseFont = true;
            this.spCard.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spCard.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spCard.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.spCard.Size = new System.Drawing.Size(114, 46);
            this.spCard.TabIndex = 4;
            this.spCard.EditValueChanged += new System.EventHandler(this.spCard_EditValueChanged);
            this.spCard.Enter += new System.EventHandler(this.spCard_Enter);
            this.spCard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spCard_KeyDown);
            this.spCard.Click += new System.EventHandler(this.spCard_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(2, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 33);
            this.label2.TabIndex = 5;
            this.label2.Text = "现    金:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(291, 135);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 33);
            this.label3.TabIndex = 6;
            this.label3.Text = "刷卡:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(2, 246);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(166, 33);
            this.label4.TabIndex = 7;
            this.label4.Text = "挂    帐:";
            // 
            // spOwn
            // 
            this.spOwn.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spOwn.Enabled = false;
            this.spOwn.Location = new System.Drawing.Point(161, 241);
            this.spOwn.Name = "spOwn";
            this.spOwn.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spOwn.Properties.Appearance.Options.UseFont = true;
            this.spOwn.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spOwn.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spOwn.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spOwn.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spOwn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spOwn.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spOwn.Size = new System.Drawing.Size(124, 46);
            this.spOwn.TabIndex = 7;
            this.spOwn.EditValueChanged += new System.EventHandler(this.spOwn_EditValueChanged);
            this.spOwn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spOwn_KeyDown);
            this.spOwn.Click += new System.EventHandler(this.spOwn_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(2, 303);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(164, 33);
            this.label5.TabIndex = 9;
            this.label5.Text = "现金券额:";
            // 
            // spBoon
            // 
            this.spBoon.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spBoon.Enabled = false;
            this.spBoon.Location = new System.Drawing.Point(161, 298);
            this.spBoon.Name = "spBoon";
            this.spBoon.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spBoon.Properties.Appearance.Options.UseFont = true;
            this.spBoon.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spBoon.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spBoon.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spBoon.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spBoon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spBoon.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spBoon.Size = new System.Drawing.Size(124, 46);
            this.spBoon.TabIndex = 9;
            this.spBoon.EditValueChanged += new System.EventHandler(this.spBoon_EditValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(291, 303);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(98, 33);
            this.label6.TabIndex = 11;
            this.label6.Text = "找零:";
            // 
            // spDif
            // 
            this.spDif.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spDif.Enabled = false;
            this.spDif.Location = new System.Drawing.Point(384, 298);
            this.spDif.Name = "spDif";
            this.spDif.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spDif.Properties.Appearance.Options.UseFont = true;
            this.spDif.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spDif.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spDif.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spDif.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spDif.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spDif.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spDif.Size = new System.Drawing.Size(114, 46);
            this.spDif.TabIndex = 10;
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.Bisque;
            this.panelControl2.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControl2.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.Controls.Add(this.label8);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 357);
            this.panelControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(517, 23);
            this.panelControl2.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(2, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(513, 19);
            this.label8.TabIndex = 2;
            this.label8.Text = "注:F5:现金券发放;F6:现金券回收;F7:现金券额;F8:VIP冲减积分;F9:修改刷卡金额;F10:抹零.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(291, 192);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(98, 33);
            this.label9.TabIndex = 14;
            this.label9.Text = "订金:";
            // 
            // spOrder
            // 
            this.spOrder.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spOrder.Enabled = false;
            this.spOrder.EnterMoveNextControl = true;
            this.spOrder.Location = new System.Drawing.Point(384, 187);
            this.spOrder.Name = "spOrder";
            this.spOrder.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spOrder.Properties.Appearance.Options.UseFont = true;
            this.spOrder.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spOrder.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spOrder.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spOrder.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spOrder.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spOrder.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spOrder.Size = new System.Drawing.Size(114, 46);
            this.spOrder.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(291, 246);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(98, 33);
            this.label10.TabIndex = 16;
            this.label10.Text = "抹零:";
            // 
            // spOddMent
            // 
            this.spOddMent.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spOddMent.Enabled = false;
            this.spOddMent.EnterMoveNextControl = true;
            this.spOddMent.Location = new System.Drawing.Point(384, 241);
            this.spOddMent.Name = "spOddMent";
            this.spOddMent.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spOddMent.Properties.Appearance.Options.UseFont = true;
            this.spOddMent.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spOddMent.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spOddMent.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spOddMent.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spOddMent.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spOddMent.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spOddMent.Size = new System.Drawing.Size(114, 46);
            this.spOddMent.TabIndex = 8;
            // 
            // spFullMoney
            // 
            this.spFullMoney.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spFullMoney.Enabled = false;
            this.spFullMoney.EnterMoveNextControl = true;
            this.spFullMoney.Location = new System.Drawing.Point(161, 187);
            this.spFullMoney.Name = "spFullMoney";
            this.spFullMoney.Properties.Appearance.Font = new System.Drawing.Font("宋体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spFullMoney.Properties.Appearance.Options.UseFont = true;
            this.spFullMoney.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.spFullMoney.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.spFullMoney.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.spFullMoney.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spFullMoney.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spFullMoney.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spFullMoney.Size = new System.Drawing.Size(124, 46);
            this.spFullMoney.TabIndex = 5;
            this.spFullMoney.EditValueChanged += new System.EventHandler(this.spFullMoney_EditValueChanged);
            this.spFullMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spFullMoney_KeyDown);
            this.spFullMoney.Click += new System.EventHandler(this.spFullMoney_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Font = new System.Drawing.Font("楷体_GB2312", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label11.Location = new System.Drawing.Point(2, 192);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(165, 33);
            this.label11.TabIndex = 18;
            this.label11.Text = "充 值 卡:";
            // 
            // frmBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(517, 380);
            this.Controls.Add(this.spFullMoney);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.spCard);
            this.Controls.Add(this.spOddMent);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.spOrder);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.spCash);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.spDif);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.spBoon);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.spOwn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.spTotal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmBalance";
            this.Text = "收款结算";
            this.Load += new System.EventHandler(this.frmBalance_Load);
            this.Shown += new System.EventHandler(this.frmBalance_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spOwn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBoon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spDif.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spOddMent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spFullMoney.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
    #endregion
}
