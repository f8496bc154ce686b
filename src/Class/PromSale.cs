/*
 * Applies the configured promotions to the current receipt and shows the results on the POS form.
 * SetProm is the entry point: it first resets promotion flags and goods prices, then sends each
 * promotion row to DoExecuteProm, which picks SellOneSendOne, PromSaleGoods or PromSaleOther by
 * the row's FPromCon value. Each of these edits the goods rows in place (F_Price, F_Discount,
 * F_VIPDis, F_VIPProm, F_Flag, F_Money), then calls the form's SetVIPInfo or CalMoney. They also
 * set the three flags FAdjustUse, FEvalUse and FHasUse on the promotion row. SetOtherProm later
 * reads those flags to decide whether a gift or discounted-purchase line may be added through a
 * goods-picking dialog. DoOnlyDay gates most promotions by weekday and time of day, and the
 * decSumMoney field carries a running total between goods rows within one PromSaleGoods call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseClass;
using DevExpress.XtraGrid.Views.Base;

namespace POS.Class
{
    /// <summary>
    /// Holds state between calls only in decSumMoney, which PromSaleGoods zeroes at its start and
    /// SetGoodsStatus adds to. One instance should not run two promotion passes at once.
    /// </summary>
    class PromSale
    {
        /// <summary>
        /// 设置促销参数
        /// </summary>
        /// <param name="dsGoods">POS当前小票单数据</param>
        /// <param name="dsPromSale">所有的促销信息数据</param>
        /// <param name="dsPromData">所有的POS促销信息数据</param>
        /// <param name="myPos"></param>
        public void SetProm(DataSet dsGoods, DataSet dsPromSale,
            DataSet dsPromData, frmPos myPos)
        {
            // The two flags choose among three outcomes. booPromSale true runs every promotion.
            // booPromSale false with bNoAutoProm true runs only the hand-activated one. Both false
            // leaves the receipt and the promotion table untouched.
            if (!myPos.booPromSale)//不执行促销参数
            {
                if (myPos.bNoAutoProm)//会员价促销执行次数=0
                {
                    // DoReSetPromNoAuto restores every goods row to its old price. It also clears
                    // FEvalUse and FHasUse but keeps FAdjustUse, so the cashier's manual choice
                    // survives into the Select below.
                    DoReSetPromNoAuto(dsGoods, dsPromSale, myPos);//促销信息全部不执行

                    // Exactly one hand-activated promotion is needed. With zero or with several
                    // rows still marked FAdjustUse, nothing is executed and the receipt stays at
                    // plain prices.
                    DataRow[] drNoAuto = dsPromSale.Tables[0].Select("FAdjustUse = 1");
                    if (drNoAuto.Length == 1)
                        DoExecuteProm(dsGoods, dsPromSale, dsPromData, myPos, drNoAuto[0]);

                    // Commits the flag edits made while executing, so the promotion grid shows
                    // them as the current values.
                    dsPromSale.AcceptChanges();
                }
            }
            else
            {//执行促销参数
                // Resetting first makes every pass start from original prices. Without it, a
                // discount applied on the previous pass would be applied again on top of itself.
                DoReSetProm(dsGoods, dsPromSale, myPos);//促销信息执行前初始化

                DataTable dt = dsPromSale.Tables[0];
                // Promotions run in table order, and later ones can overwrite prices, discounts
                // and the cash or boon text boxes set by earlier ones. SellOneSendOne also clears
                // FHasUse on every promotion row. Reordering dsPromSale rows therefore changes the
                // outcome.
                foreach (DataRow dr in dt.Rows)
                {
                    DoExecuteProm(dsGoods, dsPromSale, dsPromData, myPos, dr);//执行每条促销信息
                }

                dsPromSale.AcceptChanges();
            }
        }

        /// <summary>
        /// 促销参数执行前初始化。价格数据重置
        /// </summary>
        /// <param name="dsGoods">POS当前小票单数据</param>
        /// <param name="dsPromSale">所有的促销信息数据</param>
        /// <param name="myPos"></param>
        private void DoReSetProm(DataSet dsGoods, DataSet dsPromSale, frmPos myPos)
        {
            // When bChangeVip is set this method does nothing: promotion flags are kept and goods
            // rows are not reset, because the return below follows straight away.
            if (!myPos.bChangeVip)
                ReSetProm(dsPromSale, myPos);//促销信息初始化
            if (myPos.bChangeVip)//VIP变更只初始化货品价格
                return;
            // With the system setting equal to the string "0", promotion flags are cleared but
            // goods keep whatever price and discount they already carry.
            if (SysVar.strSetProm == "0")
                return;
            foreach (DataRow myDr in dsGoods.Tables[0].Rows)
            {
                // Only rows whose flag contains the substring "促销" are reset. That catches "促销优惠",
                // "促销打折", "促销赠送", "促销优惠购买" and "促销减免". It does not catch "优惠减免", "手动打折", "退货" or
                // "正常", which keep their current values.
                if (myDr["F_Flag"].ToString().IndexOf("促销") > -1)
                {
                    myDr.BeginEdit();
                    // The row goes back to F_OldPrice, which every promotion path here treats as
                    // the undiscounted price.
                    if (myDr["F_OldPrice"] != myDr["F_Price"])
                        myDr["F_Price"] = myDr["F_OldPrice"];//货品价格初始化

                    // 100 is the neutral value for both discount columns throughout this class;
                    // the code divides F_VIPDis by 100 to get a rate. F_VIPProm 0 is the same
                    // state the promotion paths set before handing a row to SetVIPInfo.
                    myDr["F_Discount"] = 100;
                    myDr["F_VIPProm"] = 0;
                    myDr["F_Flag"] = "正常";

                    myDr.EndEdit();

                    // Called after EndEdit so the form sees the committed reset values when it
                    // reapplies member information to the row.
                    myPos.SetVIPInfo(myDr);
                }
            }
            // Accepting changes on the whole goods set marks the reset prices as the current
            // values before any promotion runs.
            dsGoods.AcceptChanges();
        }

        /// <summary>
        /// 促销参数执行前初始化。价格数据重置（不启用）
        /// </summary>
        /// <param name="dsGoods">POS当前小票单数据</param>
        /// <param name="dsPromSale">所有的促销信息数据</param>
        /// <param name="myPos"></param>
        public void DoReSetPromNoAuto(DataSet dsGoods, DataSet dsPromSale, frmPos myPos)
        {
            // Clears the boon and cash boxes that the full-reduction and full-gift promotions
            // fill. A negative decBackMoney is then written back into the cash box, so a
            // back-calculated cash figure is kept.
            myPos.txtBoon.Text = "";//优惠金额
            myPos.txtCash.Text = "";//付现金额
            if (myPos.decBackMoney < 0)
                myPos.txtCash.Text = myPos.decBackMoney.ToString();//反算现金

            DataTable dt = dsPromSale.Tables[0];
            DataRow drProm;
            foreach (DataRow dr in dt.Rows)
            {
                // Both branches clear FEvalUse and FHasUse. The first rewrites FAdjustUse with the
                // value it already has, so FAdjustUse survives unchanged while the other two flags
                // end up false on every row.
                if (Convert.ToBoolean(dr["FAdjustUse"]))//手工激活状态的促销信息初始化
                {
                    dr["FAdjustUse"] = true;
                    dr["FEvalUse"] = false;
                    dr["FHasUse"] = false;
                }
                else
                {
                    dr["FAdjustUse"] = false;
                    dr["FEvalUse"] = false;
                    dr["FHasUse"] = false;
                }
            }
            dsPromSale.AcceptChanges();

            // Rebinds the promotion grid to the default view so the cleared flags are displayed.
            myPos.gPromSale.DataSource = dsPromSale.Tables[0].DefaultView;
            // Unlike DoReSetProm, this resets every goods row whatever its flag, including manual
            // discounts and returns. Each row gets its old price, discount 100, F_VIPProm 0 and
            // the flag "正常".
            foreach (DataRow myDr in dsGoods.Tables[0].Rows)
            {
                drProm = myDr;
                drProm.BeginEdit();
                if (drProm["F_OldPrice"] != drProm["F_Price"])
                    drProm["F_Price"] = drProm["F_OldPrice"];//货品价格初始化

                drProm["F_Discount"] = 100;

                drProm["F_VIPProm"] = 0;
                drProm["F_Flag"] = "正常";

                drProm.EndEdit();

                myPos.SetVIPInfo(drProm);
            }
            dsGoods.AcceptChanges();
        }

        /// <summary>
        /// 执行促销信息
        /// </summary>
        /// <param name="dsGoods">POS当前小票单数据</param>
        /// <param name="dsPromSale">所有的促销信息数据</param>
        /// <param name="dsPromData">所有的POS促销信息数据</param>
        /// <param name="myPos"></param>
        /// <param name="dr">每条促销信息</param>
        private void DoExecuteProm(DataSet dsGoods, DataSet dsPromSale, DataSet dsPromData, frmPos myPos, DataRow dr)
        {
            // FPromCon picks the handler. 6 goes to SellOneSendOne. 1 and 5 go to PromSaleGoods,
            // which gets only the FAID and looks the promotion row up again. Every other value
            // goes to PromSaleOther with the row itself.
            if (Convert.ToInt32(dr["FPromCon"]) == 6)
            {//买一送一
                SellOneSendOne(dr, myPos, dsPromSale);
            }
            else if (Convert.ToInt32(dr["FPromCon"]) == 1 || Convert.ToInt32(dr["FPromCon"]) == 5)
            {//根据货品促销（指定数量买卖and投票）
                PromSaleGoods(dsGoods, dsPromSale, dsPromData, Convert.ToInt32(dr["FAID"]), myPos);
            }
            else
            {//根据POS促销（购物满额、按数量、购物积分）
                PromSaleOther(dsGoods, dsPromSale, dr, myPos);
            }
        }

        /// <summary>
        /// 促销信息初始化：POS界面初始化
        /// </summary>
        /// <param name="myPos"></param>
        public void ReSetPosMain(frmPos myPos)
        {
            // Clears the boon and cash boxes, then restores a negative decBackMoney into the cash
            // box. Most branches call this when FManyPromSale is false, so a non-stacking
            // promotion replaces amounts written by earlier promotions instead of adding to them.
            myPos.txtBoon.Text = "";
            myPos.txtCash.Text = "";
            if (myPos.decBackMoney < 0)
                myPos.txtCash.Text = myPos.decBackMoney.ToString();//反算现金
        }

        /// <summary>
        /// 促销信息初始化
        /// </summary>
        /// <param name="dsPromSale"></param>
        public void ReSetProm(DataSet dsPromSale, frmPos myPos)
        {
            // Same box handling as ReSetPosMain, followed by clearing all three flags on every
            // promotion row.
            myPos.txtBoon.Text = "";//优惠金额
            myPos.txtCash.Text = "";//付现金额
            if (myPos.decBackMoney < 0)
                myPos.txtCash.Text = myPos.decBackMoney.ToString();//反算现金

            DataTable dt = dsPromSale.Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                dr["FAdjustUse"] = false;
                dr["FEvalUse"] = false;
                dr["FHasUse"] = false;
            }
            dsPromSale.AcceptChanges();

            myPos.gPromSale.DataSource = dsPromSale.Tables[0].DefaultView;
        }

        /// <summary>
        /// 根据货品促销
        /// </summary>
        /// <param name="dsGoods">POS当前小票单数据</param>
        /// <param name="dsPromSale">所有的促销信息数据</param>
        /// <param name="dsPromData">所有的POS促销信息数据</param>
        /// <param name="Aid">当前促销信息ID</param>
        /// <param name="myPos"></param>
        private void PromSaleGoods(DataSet dsGoods, DataSet dsPromSale, DataSet dsPromData, int Aid, frmPos myPos)
        {
            // Walks the receipt row by row and evaluates the single promotion identified by Aid
            // against each row. Every return inside the loop leaves the whole method, not just the
            // current row. Later goods rows stay untouched, and the grid rebinding at the end is
            // skipped.
            int intGoodsQty = 0;
            int intMode = 0;
            bool booProm = false;
            string strVIP = "";
            DataRow[] drs = null;
            // Starts the running total that SetGoodsStatus uses to correct rounding when a bundle
            // price is spread over several rows, so totals from an earlier call never leak in.
            decSumMoney = 0;

            foreach (DataRow drGoods in dsGoods.Tables[0].Rows)
            {
                booProm = false;

                // Rows the cashier discounted by hand are left alone by goods-based promotions.
                if (drGoods["F_Flag"].ToString() == "手动打折")
                    continue;
                // Looked up again for each goods row. If no promotion row has this FAID, the
                // method returns at the first goods row.
                DataRow[] drPromSale = dsPromSale.Tables[0].Select("FAID = " + Aid.ToString());
                if (drPromSale.Length == 0)
                    return;
                // FUseClient limits who qualifies: 1 returns when no member number is set, 2
                // returns when one is set. A null or any other value lets everyone through.
                if (drPromSale[0]["FUseClient"] != DBNull.Value)
                {
                    if (Convert.ToInt32(drPromSale[0]["FUseClient"]) == 1 &&
                        myPos.strVipNum == "")
                        return;

                    if (Convert.ToInt32(drPromSale[0]["FUseClient"]) == 2 &&
                        myPos.strVipNum != "")
                        return;
                }
                // This branch prices individual goods from dsProm5Goods. It returns at once if
                // that set has no table or if DoOnlyDay rejects the promotion at the current time.
                if (Convert.ToInt32(drPromSale[0]["FPromCon"]) == 5)
                {
                    if (myPos.dsProm5Goods.Tables.Count == 0)
                        return;
                    if (!DoOnlyDay(drPromSale[0]))
                        return;
                    DataTable prom5Goods = myPos.dsProm5Goods.Tables[0];
                    DataRow[] drRows = prom5Goods.Select("(FAID ='" + Aid.ToString() +
                        "') and (FGoodsNum = '" + drGoods["F_GoodsNum"].ToString() + "')");
                    // A goods row qualifies only when dsProm5Goods lists its F_GoodsNum under this
                    // FAID. A match sets FAdjustUse even when no price is stored for it.
                    if (drRows.Length > 0)
                    {
                        drPromSale[0]["FAdjustUse"] = true;
                        // Only rows with a stored price get the new price, the flag "促销优惠" and the
                        // FEvalUse and FHasUse marks. When FManyPromSale is false the discount is
                        // reset to 100 and the cash and boon boxes are cleared, so this price does
                        // not stack with an earlier discount.
                        if (drRows[0]["F_Price"] != DBNull.Value)
                        {
                            drGoods.BeginEdit();
                            drGoods["F_Price"] = drRows[0]["F_Price"];
                            if (!Convert.ToBoolean(drPromSale[0]["FManyPromSale"]))
                            {
                                drGoods["F_Discount"] = 100;

                                ReSetPosMain(myPos);//初始化POS界面
                            }
                            drGoods["F_Flag"] = "促销优惠";
                            drGoods.EndEdit();

                            // Modes 1 and 2 clear F_VIPProm and let SetVIPInfo reapply member
                            // data. Modes 6 and 7 read a per-mode flag column whose name is built
                            // from the mode number, with 6 mapped to 5. For example, mode 6 reads
                            // "FMode5VIPDis" and mode 7 reads "FMode7VIPDis".
                            intMode = Convert.ToInt32(drPromSale[0]["FPromMode"]);
                            if (intMode == 1 || intMode == 2)
                            {
                                drGoods.BeginEdit();
                                drGoods["F_VIPProm"] = 0;//初始化会员促销状态
                                drGoods.EndEdit();
                                myPos.SetVIPInfo(drGoods);
                            }
                            if (intMode == 6 || intMode == 7)
                            {
                                if (intMode == 6) intMode = 5;
                                strVIP = "FMode" + intMode.ToString() + "VIPDis";

                                // A false flag marks the row through SetVIPFlag (F_VIPProm 1,
                                // F_VIPDis 100). A true flag clears F_VIPProm, calls SetVIPInfo
                                // and recalculates the row.
                                if (!Convert.ToBoolean(drPromSale[0][strVIP]))
                                {
                                    SetVIPFlag(drGoods);
                                }
                                else
                                {
                                    drGoods.BeginEdit();
                                    drGoods["F_VIPProm"] = 0;//初始化会员促销状态
                                    drGoods.EndEdit();
                                    myPos.SetVIPInfo(drGoods);
                                    myPos.CalMoney(drGoods);
                                }
                            }

                            // FCon5VIPDis runs after the mode-specific handling and decides the
                            // row's final member state. Null or false gives SetVIPFlag. True sets
                            // F_VIPProm 0 and copies the form's decRate into F_VIPDis.
                            bool booCon5VIPDis = false;
                            if (drPromSale[0]["FCon5VIPDis"] != DBNull.Value)
                                booCon5VIPDis = Convert.ToBoolean(drPromSale[0]["FCon5VIPDis"]);

                            if (!booCon5VIPDis)
                            {
                                SetVIPFlag(drGoods);
                            }
                            else
                            {
                                drGoods.BeginEdit();
                                drGoods["F_VIPProm"] = 0;
                                drGoods["F_VIPDis"] = myPos.decRate;
                                drGoods.EndEdit();
                                myPos.SetVIPInfo(drGoods);
                            }
                            // F_VIPDis is treated as a percentage; a null value leaves the rate at
                            // 1.
                            decimal decVIPRate = 1;
                            if (drGoods["F_VIPDis"] != DBNull.Value)
                                decVIPRate = Convert.ToDecimal(drGoods["F_VIPDis"]) / 100;
                            SysClass mySys = new SysClass();
                            // The amount is the stored promotion price times quantity times the
                            // member rate, passed through GetTiny with the form's intTiny and
                            // intKeep. Example: price 50, quantity 2 and F_VIPDis 90 give 50 × 2 ×
                            // 0.9 = 90 before GetTiny.
                            drGoods["F_Money"] =
                                mySys.GetTiny(Convert.ToDecimal(drRows[0]["F_Price"]) * Convert.ToDecimal(drGoods["F_Qty"]) * decVIPRate,
                                myPos.intTiny, myPos.intKeep);
                            myPos.CalMoney(drGoods);
                            drPromSale[0]["FEvalUse"] = true;
                            drPromSale[0]["FHasUse"] = true;
                        }
                    }
                }
                else if (Convert.ToInt32(drPromSale[0]["FPromCon"]) == 1)
                {
                    #region 根据货品数量
                    //是否只在有效期内执行与判断促销执行时间
                    if (!DoOnlyDay(drPromSale[0]))
                        return;

                    // Condition rows are matched on promotion, shop and goods number, so only
                    // goods configured for this shop take part.
                    drs = dsPromData.Tables[0].Select("(FAID = '" + Aid.ToString() + "') " +
                        "and (FShopNum = '" + SysVar.sShopID + "') " +
                        "and (FGoodsNum = '" + drGoods["F_GoodsNum"].ToString() + "')");//促销条件是否出现

                    if (drs.Length > 0)
                    {
                        // FAdjustUse marks the promotion as relevant to this receipt even when its
                        // quantity threshold is not reached.
                        drPromSale[0]["FAdjustUse"] = true;

                        //累计小票上相同促销编码混码的数量
                        if (Convert.ToInt32(drs[0]["FCon1Flag"]) == 1)
                        {
                            // FCon1Flag 1 counts only this row's quantity. Any other value lets
                            // GetGoodsQty add up every qualifying row on the receipt, excluding
                            // gifts, discounted purchases and returns. For example, rows of 2 and
                            // 3 give 5.
                            intGoodsQty = Convert.ToInt32(drGoods["F_Qty"]);
                        }
                        else
                        {
                            intGoodsQty = GetGoodsQty(Convert.ToInt32(drs[0]["FAID"]), dsGoods, dsPromData);
                        }
                        // Mode 3 works from a tier table sorted by ascending quantity. The loop
                        // keeps only the last tier whose quantity the count reaches, which is the
                        // highest tier reached. Example: tiers 2, 5 and 10 with a count of 6
                        // select the tier at 5. An empty result means no tier applies.
                        intMode = Convert.ToInt32(drPromSale[0]["FPromMode"]);
                        if (intMode == 3)
                        {
                            #region 按数量打折
                            DataTable dataTable = DoGetTabMode3(drs[0], 1);
                            DataTable newTable = dataTable.Clone();
                            foreach (DataRow row in dataTable.Rows)
                            {
                                if (Convert.ToDecimal(row["FMode3Qty"]) <= intGoodsQty)
                                {
                                    newTable.Clear();
                                    newTable.ImportRow(row);
                                }
                            }
                            if (newTable.Rows.Count == 1)
                            {
                                // A tier that was reached marks FEvalUse and sets booProm for
                                // every tier type. The actual price or discount change is made
                                // later in SetGoodsStatus.
                                if (Convert.ToInt32(newTable.Rows[0]["FMode3Type"]) == 0)
                                {
                                    if (Convert.ToDecimal(newTable.Rows[0]["FMode3Qty"]) <= intGoodsQty)
                                    {
                                        drPromSale[0]["FEvalUse"] = true;
                                        booProm = true;
                                    }
                                    else
                                    {
                                        drGoods.BeginEdit();
                                        drGoods["F_Price"] = drGoods["F_OldPrice"];
                                        drGoods["F_Flag"] = "正常";
                                        drGoods.EndEdit();

                                        myPos.SetVIPInfo(drGoods);
                                        myPos.CalMoney(drGoods);
                                    }
                                }
                                else
                                {
                                    drPromSale[0]["FEvalUse"] = true;
                                    booProm = true;
                                }
                            }
                            #endregion
                        }
                        else if (intMode == 5)
                        {
                            #region 订货投票

                            // Mode 5 uses the same highest-reached-tier selection, on a table that
                            // always holds at least the base tier built from FCon1Qty and
                            // FMode5Money.
                            DataTable dataTable = DoGetTabMode5(drs[0], 1);
                            DataTable newTable = dataTable.Clone();
                            foreach (DataRow row in dataTable.Rows)
                            {
                                if (Convert.ToDecimal(row["FMode5Qty"]) <= intGoodsQty)
                                {
                                    newTable.Clear();
                                    newTable.ImportRow(row);
                                }
                            }
                            if (newTable.Rows.Count == 1)
                            {
                                drPromSale[0]["FEvalUse"] = true;
                                booProm = true;
                            }
                            #endregion
                        }
                        else
                        {
                            // All other modes use one threshold. The promotion applies when the
                            // counted quantity is at least FCon1Qty.
                            if (intGoodsQty >= Convert.ToInt32(drs[0]["FCon1Qty"]))//达到限购数
                            {
                                drPromSale[0]["FEvalUse"] = true;
                                booProm = true;
                            }
                        }
                        // Member handling repeats the rules of the FPromCon 5 branch before
                        // SetGoodsStatus changes the price. SetGoodsStatus runs inside BeginEdit
                        // and EndEdit, so CalMoney afterwards sees the committed row.
                        if (booProm)
                        {
                            if (intMode == 1 || intMode == 2)
                            {
                                drGoods.BeginEdit();
                                drGoods["F_VIPProm"] = 0;//初始化会员促销状态
                                drGoods.EndEdit();
                                myPos.SetVIPInfo(drGoods);
                            }
                            if (intMode == 6 || intMode == 7)
                            {
                                if (intMode == 6) intMode = 5;
                                strVIP = "FMode" + intMode.ToString() + "VIPDis";

                                if (!Convert.ToBoolean(drPromSale[0][strVIP]))
                                {
                                    SetVIPFlag(drGoods);
                                }
                                else
                                {
                                    drGoods.BeginEdit();
                                    drGoods["F_VIPProm"] = 0;//初始化会员促销状态
                                    drGoods.EndEdit();
                                    myPos.SetVIPInfo(drGoods);
                                }
                            }

                            drGoods.BeginEdit();
                            // intGoodsQty may be a receipt-wide total rather than this row's
                            // quantity. SetGoodsStatus uses it for tier selection, multiples and
                            // spreading bundle prices.
                            SetGoodsStatus(booProm, drGoods, drPromSale[0], myPos, intGoodsQty);//设置货品状态
                            drGoods.EndEdit();
                            myPos.CalMoney(drGoods);
                        }
                    }
                    #endregion
                }
            }
            // Both grids are rebound only when the loop finishes without an early return.
            myPos.gPromSale.DataSource = dsPromSale.Tables[0].DefaultView;
            myPos.gcMain.DataSource = dsGoods.Tables[0].DefaultView;
        }

        /// <summary>
        /// Clears FHasUse on every promotion except the one whose FAID, compared as text, equals
        /// strAID, then commits the changes.
        /// </summary>
        private void SetOtherNoHasUse(DataSet dsPromSale, string strAID)
        {
            DataTable dt = dsPromSale.Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["FAID"].ToString() != strAID)
                    dr["FHasUse"] = false;
            }
            dsPromSale.AcceptChanges();
        }

        /// <summary>
        /// 设置货品状态：折扣、付现金额（引用型DataSet）
        /// </summary>
        /// <param name="bFlag">true:执行；false:没执行</param>
        /// <param name="drGoods">当前操作货品</param>
        /// <param name="drPromSale">促销信息</param>
        /// <param name="myPos"></param>
        /// <param name="intQty">货品数量</param>
        private void SetGoodsStatus(bool bFlag, DataRow drGoods, DataRow drPromSale, frmPos myPos, int intQty)
        {
            // DoOnlyDay is checked again here, so a row passed in with bFlag true still falls into
            // the reset branch outside the allowed day or time.
            if (bFlag && DoOnlyDay(drPromSale))
            {
                drPromSale["FHasUse"] = true;

                // Mode 5 ignores return rows. It picks the highest tier reached by intQty and
                // writes that tier's amount into the cash box. Each qualifying row rewrites the
                // same box, so the amount is not multiplied by the number of rows. The flag "优惠减免"
                // has no "促销" in it, so DoReSetProm does not reset these rows.
                if (Convert.ToInt32(drPromSale["FPromMode"]) == 5)
                {
                    #region 满减投票
                    if (drGoods["F_Flag"].ToString() != "退货")
                    {
                        DataTable dataTable = DoGetTabMode5(drPromSale, 1);
                        DataTable newTable = dataTable.Clone();
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (Convert.ToDecimal(row["FMode5Qty"]) <= intQty)
                            {
                                newTable.Clear();
                                newTable.ImportRow(row);
                            }
                        }
                        if (newTable.Rows.Count == 1)
                        {
                            if (!Convert.ToBoolean(drPromSale["FManyPromSale"]))
                            {
                                drGoods["F_Discount"] = 100;
                                drGoods["F_Price"] = drGoods["F_OldPrice"];

                                ReSetPosMain(myPos);//初始化POS界面
                            }
                            drGoods["F_Flag"] = "优惠减免";
                            myPos.CalMoney(drGoods);

                            myPos.txtCash.Text = newTable.Rows[0]["FMode5Money"].ToString();
                        }
                    }
                    #endregion
                }
                else if (Convert.ToInt32(drPromSale["FPromMode"]) == 6)//满减
                {
                    // Mode 6 puts a reduction into the cash box. When FMode6Check is true the
                    // amount is multiplied by whole multiples of FCon1Qty. Example: quantity 7,
                    // FCon1Qty 3 and FMode6Money 10 give 7 / 3 = 2 multiples, so 20. A zero
                    // FCon1Qty throws DivideByZeroException.
                    if (!Convert.ToBoolean(drPromSale["FManyPromSale"]))
                    {
                        drGoods["F_Discount"] = 100;

                        drGoods["F_Price"] = drGoods["F_OldPrice"];

                        ReSetPosMain(myPos);//初始化POS界面
                    }
                    if (drPromSale["FMode6Check"] != DBNull.Value)
                    {
                        if (Convert.ToBoolean(drPromSale["FMode6Check"]))//1：按倍数
                        {
                            int intTimes = intQty / Convert.ToInt32(drPromSale["FCon1Qty"]);
                            decimal dec = Convert.ToDecimal(drPromSale["FMode6Money"]) * intTimes;
                            myPos.txtCash.Text = dec.ToString();
                        }
                        else
                            myPos.txtCash.Text = drPromSale["FMode6Money"].ToString();
                    }
                    else
                        myPos.txtCash.Text = drPromSale["FMode6Money"].ToString();
                }
                else if (Convert.ToInt32(drPromSale["FPromMode"]) == 7)//满赠
                {
                    // Mode 7 sets the member state from FMode7VIPDis, recalculates the row, then
                    // writes the gift value into the boon box. It uses the same multiple rule
                    // against FCon1Qty. A null FMode7Money goes to the final else, whose text is
                    // the empty string from DBNull.
                    if (!Convert.ToBoolean(drPromSale["FMode7VIPDis"]))
                    {
                        SetVIPFlag(drGoods);
                    }
                    else
                    {
                        drGoods.BeginEdit();
                        drGoods["F_VIPProm"] = 0;
                        drGoods.EndEdit();
                        myPos.SetVIPInfo(drGoods);
                    }
                    myPos.CalMoney(drGoods);

                    if (!Convert.ToBoolean(drPromSale["FManyPromSale"]))
                    {
                        drGoods["F_Discount"] = 100;

                        drGoods["F_Price"] = drGoods["F_OldPrice"];

                        ReSetPosMain(myPos);//初始化POS界面
                    }

                    if (drPromSale["FMode7Money"] != DBNull.Value)
                    {
                        if (drPromSale["FMode7Check"] != DBNull.Value && Convert.ToBoolean(drPromSale["FMode7Check"]))//1：按倍数
                        {
                            int iTimes = intQty / Convert.ToInt32(drPromSale["FCon1Qty"]);
                            decimal dec = Convert.ToDecimal(drPromSale["FMode7Money"]) * iTimes;
                            myPos.txtBoon.Text = dec.ToString();
                        }
                        else
                            myPos.txtBoon.Text = drPromSale["FMode7Money"].ToString();
                    }
                    else
                        myPos.txtBoon.Text = drPromSale["FMode7Money"].ToString();
                }
                else if (Convert.ToInt32(drPromSale["FPromMode"]) == 3)
                {
                    #region 按数量打折
                    // Mode 3 skips return rows and rebuilds the tier table from FCon1Qty and the
                    // FMode3 tier columns.
                    if (drGoods["F_Flag"].ToString() != "退货")
                    {
                        DataTable dataTable = DoGetTabMode3(drPromSale, 1);
                        DataTable newTable = dataTable.Clone();
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (Convert.ToDecimal(row["FMode3Qty"]) <= intQty)
                            {
                                newTable.Clear();
                                newTable.ImportRow(row);
                            }
                        }
                        // A price-change tier (FMode3Type 0) applies only when the quantity equals
                        // the tier quantity exactly; any other type applies once the quantity
                        // reaches it. Example: a type 0 tier at 3 applies to a quantity of 3 but
                        // not to 4. This is stricter than the reached-or-exceeded test used in
                        // PromSaleGoods.
                        bool booFlag = false;
                        if (newTable.Rows.Count == 1)
                        {
                            if (Convert.ToInt32(newTable.Rows[0]["FMode3Type"]) == 0)
                            {
                                if (Convert.ToDecimal(newTable.Rows[0]["FMode3Qty"]) == intQty)
                                    booFlag = true;
                            }
                            else
                                booFlag = true;
                        }

                        if (booFlag)
                        {
                            // Only the cash and boon boxes are cleared here; the price is then set
                            // by the branch below.
                            if (!Convert.ToBoolean(drPromSale["FManyPromSale"]))
                            {
                                ReSetPosMain(myPos);
                            }
                            if (Convert.ToInt32(newTable.Rows[0]["FMode3Type"]) == 0)//0：转价；其它：打折
                            {
                                #region 汇总型促销平摊的单价信息
                                SysClass mySys = new SysClass();
                                // FMode3Money is the total price for the tier quantity, so the
                                // unit price is that total divided by intQty, passed to GetTiny
                                // with precision 2. Example: a total of 100 over quantity 3 gives
                                // 33.333…, which GetTiny then reduces.
                                decimal decPrice = mySys.GetTiny(Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) / intQty, 2, myPos.intKeep);
                                drGoods["F_Price"] = decPrice;
                                drGoods["F_Discount"] = 100;
                                drGoods["F_Flag"] = "促销优惠";
                                
                                // FCon1Flag "1" means the tier quantity belongs to this row alone,
                                // so the row's amount is the whole tier total, scaled by F_VIPDis
                                // / 100 when a member rate is set.
                                if (drPromSale["FCon1Flag"].ToString() == "1")//按系统单
                                {
                                    if(drGoods["F_VIPDis"] == DBNull.Value)
                                        drGoods["F_Money"] = mySys.GetTiny(Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]),
                                            myPos.intTiny, myPos.intKeep);
                                    else 
                                    {
                                        decimal decVIPRate = Convert.ToDecimal(drGoods["F_VIPDis"]) / 100;
                                        drGoods["F_Money"] =
                                            mySys.GetTiny(Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) * decVIPRate,
                                            myPos.intTiny, myPos.intKeep);
                                    }
                                }
                                else
                                {
                                    //进行计算时都会进行取舍运算，会造成所有货品的合计低于或高于促销金额。最后修正一下。
                                    decimal decVIPRate = 1;
                                    // For receipt-wide counts each row gets unit price × its own
                                    // quantity, and decSumMoney adds these across rows within the
                                    // same PromSaleGoods call.
                                    if (drGoods["F_VIPDis"] != DBNull.Value)
                                        decVIPRate = Convert.ToDecimal(drGoods["F_VIPDis"]) / 100;

                                    decimal dec = decPrice * Convert.ToDecimal(drGoods["F_Qty"]);
                                    if (decVIPRate == 1)
                                    {
                                        decimal decMoney = mySys.GetTiny(dec, myPos.intTiny, myPos.intKeep);
                                        decSumMoney += decMoney;
                                        drGoods["F_Money"] = decMoney;

                                        // Once the running total lands within half a unit price of
                                        // the tier total, the difference is taken off this row so
                                        // the rows add up exactly. Example: rows of quantity 1 at
                                        // 33.33 give 33.33, 66.66, 99.99. Only 99.99 lies between
                                        // 100 − 16.665 and 100 + 16.665, so the third row becomes
                                        // 33.33 + 0.01 = 33.34.
                                        if (Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) - decPrice / 2 < decSumMoney &&
                                            decSumMoney < Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) + decPrice / 2)
                                        {//整单修正单件平摊后的差价
                                            decimal decDiffer = decSumMoney - Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]);
                                            if (decDiffer != 0)
                                                drGoods["F_Money"] = mySys.GetTiny(Convert.ToDecimal(drGoods["F_Money"]) - decDiffer,
                                                    myPos.intTiny, myPos.intKeep);
                                        }
                                    }
                                    else
                                        {
                                            // Member rows take unit price × quantity × member
                                            // rate, and the running total is not updated for them.
                                            drGoods["F_Money"] = mySys.GetTiny(dec * decVIPRate,
                                                myPos.intTiny, myPos.intKeep);
                                        }
                                }
                                #endregion
                            }
                            else
                            {//使用折扣
                                #region 使用折扣不使用会员价时根据大小决定使用何种促销
                                // Discount tiers store the discount percentage in FMode3Money;
                                // null falls back to 100.
                                decimal decDis = 100;
                                if (newTable.Rows[0]["FMode3Money"] != DBNull.Value)
                                    decDis = Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]);//促销折扣
                                decimal decVIPDis = 100;
                                if (drGoods["F_VIPDis"] != DBNull.Value)
                                    decVIPDis = Convert.ToDecimal(drGoods["F_VIPDis"]);//会员折扣
                                SysClass mySys = new SysClass();
                                // Unless both system parameters F_VIPTowDis and F_VipDis are true,
                                // only one discount survives: whichever is smaller, and so cuts
                                // the price more. Example: promotion 90 and member 85 keep 85 and
                                // reset the promotion to 100. A tie keeps the promotion discount
                                // and resets the member one.
                                if (!(mySys.GetBoolParm("F_VIPTowDis") && mySys.GetBoolParm("F_VipDis")))
                                {
                                    if (decDis > decVIPDis)
                                        decDis = 100;
                                    else
                                        decVIPDis = 100;
                                }

                                // For a non-stacking promotion the price goes back to F_OldPrice,
                                // so the discount works on the undiscounted price.
                                if (!Convert.ToBoolean(drPromSale["FManyPromSale"]))
                                {
                                    drGoods["F_Price"] = drGoods["F_OldPrice"];
                                }
                                drGoods["F_Discount"] = decDis;
                                drGoods["F_VIPDis"] = decVIPDis;
                                drGoods["F_Flag"] = "促销打折";

                                myPos.CalMoney(drGoods);
                                #endregion
                            }
                        }
                    }
                    #endregion
                }
                else if (Convert.ToInt32(drPromSale["FPromMode"]) == 4)
                {
                    #region 促销价
                    // Mode 4 sets FMode4Price as the row price on non-return rows and
                    // recalculates.
                    if (drGoods["F_Flag"].ToString() != "退货")
                    {
                        if (!Convert.ToBoolean(drPromSale["FManyPromSale"]))
                        {
                            drGoods["F_Discount"] = 100;//不累加：初始化
                            drGoods["F_Price"] = drGoods["F_OldPrice"];

                            ReSetPosMain(myPos);//初始化POS界面
                        }
                        drGoods["F_Price"] = drPromSale["FMode4Price"];
                        drGoods["F_Flag"] = "促销优惠";

                        myPos.CalMoney(drGoods);
                    }
                    #endregion
                }
            }
            else
            {
                #region 不执行促销信息，让促销初始化
                // Rows with negative quantity are left as they are when the promotion is not
                // applied.
                if (Convert.ToInt32(drGoods["F_Qty"]) < 0)//退货
                    return;
                if (Convert.ToInt32(drPromSale["FPromMode"]) == 3)//按数量打折
                {
                    // The discount is kept if any other promotion in the same table has already
                    // applied a goods-quantity discount (FHasUse true, FPromCon 1, FPromMode 3).
                    // Otherwise a non-normal row with a discount other than 100 goes back to
                    // discount 100 and "正常".
                    DataRow[] drRow = drPromSale.Table.Select("(FHasUse = 1) and (FPromCon = 1) and (FPromMode = 3)");
                    if (drRow.Length == 0)
                    {
                        if (drGoods["F_Flag"].ToString() != "正常" &&
                            Convert.ToDecimal(drGoods["F_Discount"]) != 100)//初始化折扣
                        {
                            drGoods["F_Discount"] = 100;
                            drGoods["F_Flag"] = "正常";
                            myPos.CalMoney(drGoods);
                        }
                    }
                }
                // A non-normal row whose price differs by value from F_OldPrice goes back to the
                // old price and "正常".
                if (Convert.ToInt32(drPromSale["FPromMode"]) == 4)
                {//促销价
                    if (drGoods["F_Flag"].ToString() != "正常" &&
                        !drGoods["F_Price"].Equals(drGoods["F_OldPrice"]))//初始化价格
                    {
                        drGoods["F_Price"] = drGoods["F_OldPrice"];
                        drGoods["F_Flag"] = "正常";
                        myPos.CalMoney(drGoods);
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// 根据POS促销
        /// </summary>
        /// <param name="dsGoods">POS当前小票单数据</param>
        /// <param name="dsPromSale">所有的促销信息数据</param>
        /// <param name="drProm">当前促销信息</param>
        /// <param name="myPos"></param>
        private void PromSaleOther(DataSet dsGoods, DataSet dsPromSale, DataRow drProm, frmPos myPos)
        {
            // Handles receipt-wide conditions: amount spent (FPromCon 2), total quantity (3) and
            // member points (4). Each FPromMode block is tested in turn, and the FUseClient gate
            // works as in PromSaleGoods.
            bool booFlag = false;
            decimal decMoney = 0;//促销条件-满额/购物积分
            if (drProm["FUseClient"] != DBNull.Value)
            {
                if (Convert.ToInt32(drProm["FUseClient"]) == 1 &&
                    myPos.strVipNum == "")
                    return;

                if (Convert.ToInt32(drProm["FUseClient"]) == 2 &&
                    myPos.strVipNum != "")
                    return;
            }
            // Modes 1 and 2 only mark the promotion here; the gift or discounted-purchase line is
            // added later by SetOtherProm, which requires all three flags true. All three flags
            // are cleared first so a promotion that stops qualifying is unmarked.
            if (Convert.ToInt32(drProm["FPromMode"]) == 1 || Convert.ToInt32(drProm["FPromMode"]) == 2)
            {
                #region [半价买，免费买]
                booFlag = false;
                drProm["FAdjustUse"] = false;
                drProm["FEvalUse"] = false;
                drProm["FHasUse"] = false;

                if (Convert.ToInt32(drProm["FPromCon"]) == 2)//购物满额
                {
                    // FOtherMode 0 measures the whole receipt through GetGoodsMoney; any other
                    // value counts only the goods listed for this promotion in dsPromOtherGoods.
                    if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                    {
                        decMoney = GetGoodsMoney(dsGoods, drProm, myPos);
                    }
                    else
                        decMoney = GetPromMoney(dsGoods, drProm, myPos);

                    if (decMoney >= Convert.ToDecimal(drProm["FCon2Money"]))
                        booFlag = true;
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 3)//按数量打折
                {
                    // The quantity total is read from the F_Qty summary of the form's main grid
                    // view, not from dsGoods. The grid must already show the current receipt.
                    if (Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue) >=
                        Convert.ToDecimal(drProm["FCon3Qty"]))
                        booFlag = true;
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 4)//累计购物积分
                {
                    decimal decConCent = 0;//促销条件-购物积分
                    if (drProm["FCon4Cent"] != DBNull.Value)
                        decConCent = Convert.ToDecimal(drProm["FCon4Cent"]);
                    // The points condition also needs a non-empty member number; a null FCon4Cent
                    // counts as a threshold of 0.
                    if (myPos.decCent >= decConCent && myPos.strVipNum.Length > 0)
                        booFlag = true;
                }
                // FAdjustUse is set whether or not the condition holds, so the promotion counts as
                // considered for this receipt.
                drProm["FAdjustUse"] = true;
                if (booFlag && DoOnlyDay(drProm))
                {
                    // Both modes give every goods row F_VIPProm 0 and reapply member data before
                    // the promotion is marked used, so member pricing is back in place when the
                    // extra line is added.
                    if (Convert.ToInt32(drProm["FPromMode"]) == 1)
                    {
                        foreach (DataRow myDr in dsGoods.Tables[0].Rows)
                        {
                            myDr.BeginEdit();
                            myDr["F_VIPProm"] = 0;//初始化会员促销状态（再给予会员促销就好操作）
                            myDr.EndEdit();
                            myPos.SetVIPInfo(myDr);
                        }
                    }
                    if (Convert.ToInt32(drProm["FPromMode"]) == 2)
                    {
                        foreach (DataRow myDr in dsGoods.Tables[0].Rows)
                        {
                            myDr.BeginEdit();
                            myDr["F_VIPProm"] = 0;//初始化会员促销状态
                            myDr.EndEdit();

                            myPos.SetVIPInfo(myDr);
                        }
                    }

                    drProm["FEvalUse"] = true;
                    drProm["FHasUse"] = true;
                }
                #endregion
            }
            if (Convert.ToInt32(drProm["FPromMode"]) == 3)
            {
                #region 促销打折

                booFlag = false;
                // When the amount condition is met and FOtherMode is not 0, the discount FMode3Dis
                // goes only to the listed goods through SetGoodsDisPriceEx, and the method returns
                // at once.
                if (Convert.ToInt32(drProm["FPromCon"]) == 2)//购物满额
                {
                    if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                    {
                        decMoney = GetGoodsMoney(dsGoods, drProm, myPos);
                    }
                    else
                        decMoney = GetPromMoney(dsGoods, drProm, myPos);

                    if (decMoney >= Convert.ToDecimal(drProm["FCon2Money"]))
                    {
                        if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                            booFlag = true;
                        else
                        {
                            SetPromStatus(drProm);
                            SetGoodsDisPriceEx(dsGoods, drProm, Convert.ToDecimal(drProm["FMode3Dis"]), 0, 0, myPos);
                            return;
                        }
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 3)//按数量打折
                {
                    // A null FCon3Qty disables the quantity condition. Otherwise the tier is
                    // picked from the grid's quantity total, and a price-change tier again needs
                    // an exact quantity match.
                    if (drProm["FCon3Qty"] == DBNull.Value)
                    {
                        booFlag = false;
                    }
                    else
                    {
                        decimal iQty = Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue);
                        DataTable dataTable = DoGetTabMode3(drProm, 3);
                        DataTable newTable = dataTable.Clone();
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (Convert.ToDecimal(row["FMode3Qty"]) <= iQty)
                            {
                                newTable.Clear();
                                newTable.ImportRow(row);
                            }
                        }
                        booFlag = false;
                        if (newTable.Rows.Count == 1)
                        {
                            if (Convert.ToInt32(newTable.Rows[0]["FMode3Type"]) == 0)
                            {//转价
                                if (Convert.ToDecimal(newTable.Rows[0]["FMode3Qty"]) == iQty)
                                {
                                    drProm["FEvalUse"] = true;
                                    booFlag = true;
                                }
                            }
                            else
                            {//使用折扣
                                drProm["FEvalUse"] = true;
                                booFlag = true;
                            }
                        }
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 4)//累计购物积分
                {
                    decimal decConCent = 0;//促销条件-购物积分
                    if (drProm["FCon4Cent"] != DBNull.Value)
                        decConCent = Convert.ToDecimal(drProm["FCon4Cent"]);

                    if (myPos.decCent >= decConCent && myPos.strVipNum.Length > 0)
                        booFlag = true;
                }


                // FPromCon 3 applies the chosen tier to every goods row. Any other met condition
                // applies the flat discount FMode3Dis through SetGoodsDisPrice.
                if (booFlag && DoOnlyDay(drProm)) //规则符合
                {
                    SetPromStatus(drProm);
                    if (Convert.ToInt32(drProm["FPromCon"]) == 3)
                    {
                        decimal iQty = Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue);
                        // The tier table is rebuilt and the tier selected again from the current
                        // grid total, the same way as in the check above.
                        DataTable dataTable = DoGetTabMode3(drProm, 3);
                        DataTable newTable = dataTable.Clone();
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (Convert.ToDecimal(row["FMode3Qty"]) <= iQty)
                            {
                                newTable.Clear();
                                newTable.ImportRow(row);
                            }
                        }
                        if (newTable.Rows.Count == 1)
                        {
                            bool flag = false;//规则符在该小票上是否能出现
                            foreach (DataRow row in dsGoods.Tables[0].Rows)
                            {
                                decimal iQty2 = Convert.ToDecimal(row["F_Qty"]);
                                // This loop covers return rows as well. A non-stacking promotion
                                // resets each row's discount and price before the tier is applied.
                                if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                                {
                                    row["F_Discount"] = 100;

                                    row["F_Price"] = row["F_OldPrice"];

                                    ReSetPosMain(myPos);//初始化POS界面
                                }
                                if (Convert.ToInt32(newTable.Rows[0]["FMode3Type"]) == 0)
                                {
                                    SysClass mySys = new SysClass();
                                    // A price-change tier spreads its total evenly over the
                                    // receipt quantity. For example, 100 over a total quantity of
                                    // 4 gives 25 per unit, passed to GetTiny with precision 2.
                                    decimal decPrice = mySys.GetTiny(Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) / iQty, 2, myPos.intKeep);
                                    row["F_Price"] = decPrice;
                                    row["F_Discount"] = 100;
                                    row["F_Flag"] = "促销优惠";

                                    myPos.CalMoney(row);
                                    flag = true;
                                }
                                else
                                {
                                    // A discount tier puts every row at its old price with the
                                    // tier percentage as F_Discount.
                                    row["F_Price"] = row["F_OldPrice"];
                                    row["F_Discount"] = newTable.Rows[0]["FMode3Money"];
                                    row["F_Flag"] = "促销打折";

                                    myPos.CalMoney(row);
                                }
                            }
                            if (flag)
                            {
                                // After a price-change tier, the receipt's F_Money total is
                                // compared with the tier total. Any rounding gap goes onto the
                                // first row. Example: three rows at 33.33 give 99.99, so the first
                                // row rises by 0.01 and the receipt totals 100.
                                decMoney = Convert.ToDecimal(dsGoods.Tables[0].Compute("sum(F_Money)", "true"));
                                //单件平摊促销价且小票只有一行数据时，会出现总金额与促销金额不一致的问题
                                if (Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) != decMoney)
                                {
                                    SysClass mySys = new SysClass();
                                    decimal decMoney1 = Convert.ToDecimal(dsGoods.Tables[0].Rows[0]["F_Money"]);
                                    dsGoods.Tables[0].Rows[0]["F_Money"] = mySys.GetTiny(decMoney1 + Convert.ToDecimal(newTable.Rows[0]["FMode3Money"]) - decMoney,
                                                        myPos.intTiny, myPos.intKeep);//解决单件平摊计算会出现的不齐问题
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                        {
                            ReSetPosMain(myPos);
                        }
                        // Passing 0 as the flag makes SetGoodsDisPrice write FMode3Dis as the
                        // discount and leave the price alone.
                        SetGoodsDisPrice(dsGoods, Convert.ToDecimal(drProm["FMode3Dis"]), 0, 0, myPos, drProm);
                    }
                }
                #endregion
            }
            // Mode 4 follows the mode 3 pattern but sets the price FMode4Price instead of a
            // discount (flag argument 1). The points condition compares against FCon4Cent
            // directly.
            if (Convert.ToInt32(drProm["FPromMode"]) == 4)
            {
                #region 促销价
                booFlag = false;
                if (Convert.ToInt32(drProm["FPromCon"]) == 2)//购物满额
                {
                    if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                    {
                        decMoney = GetGoodsMoney(dsGoods, drProm, myPos);
                    }
                    else
                        decMoney = GetPromMoney(dsGoods, drProm, myPos);

                    if (decMoney >= Convert.ToDecimal(drProm["FCon2Money"]))
                    {
                        if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                            booFlag = true;
                        else
                        {
                            SetPromStatus(drProm);//设置促销执行状态
                            // With FOtherMode not 0, only the listed goods get the promotion
                            // price, and the method returns at once.
                            SetGoodsDisPriceEx(dsGoods, drProm, 0, Convert.ToDecimal(drProm["FMode4Price"]), 1, myPos);
                            return;
                        }
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 3)//按数量打折
                {
                    if (Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue) >=
                        Convert.ToDecimal(drProm["FCon3Qty"]))
                        booFlag = true;
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 4)//累计购物积分
                {
                    if (myPos.decCent >= Convert.ToDecimal(drProm["FCon4Cent"]))
                        booFlag = true;
                }

                if (booFlag && DoOnlyDay(drProm))
                {
                    SetPromStatus(drProm);//设置促销执行状态
                    // Every goods row, return rows included, receives FMode4Price and the flag
                    // "促销打折".
                    SetGoodsDisPrice(dsGoods, 0, Convert.ToDecimal(drProm["FMode4Price"]), 1, myPos, drProm);//设置货品促销后状态
                }
                #endregion
            }
            if (Convert.ToInt32(drProm["FPromMode"]) == 5)
            {
                #region 满减投票
                booFlag = false;
                DataTable newTable = new DataTable();


                if (Convert.ToInt32(drProm["FPromCon"]) == 1)
                {
                    int intGoodsQty = 0;

                    // For FCon1Flag 1 the quantity comes from the row focused in the main grid, so
                    // the result depends on which line the cashier has selected.
                    if (Convert.ToInt32(drProm["FCon1Flag"]) == 1)
                    {
                        DataRow drCur = myPos.gvMain.GetDataRow(myPos.gvMain.FocusedRowHandle);
                        intGoodsQty = Convert.ToInt32(drCur["F_Qty"]);
                    }
                    else
                        intGoodsQty = GetGoodsQty(Convert.ToInt32(drProm["FAID"]), dsGoods, dsPromSale);

                    // The tier table is always built with flag 3, so the base tier's quantity
                    // comes from FCon3Qty for both conditions. The highest tier reached is kept as
                    // before.
                    DataTable dataTable = DoGetTabMode5(drProm, 3);
                    newTable = dataTable.Clone();
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (Convert.ToDecimal(row["FMode5Qty"]) <= intGoodsQty)
                        {
                            newTable.Clear();
                            newTable.ImportRow(row);
                        }
                    }
                    if (newTable.Rows.Count == 1)
                        booFlag = true;
                }

                if (Convert.ToInt32(drProm["FPromCon"]) == 3)
                {
                    // The grid summary is converted through its text form to an int before tier
                    // selection.
                    int iQty = Convert.ToInt32(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue.ToString());
                    DataTable dataTable = DoGetTabMode5(drProm, 3);
                    newTable = dataTable.Clone();
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (Convert.ToDecimal(row["FMode5Qty"]) <= iQty)
                        {
                            newTable.Clear();
                            newTable.ImportRow(row);
                        }
                    }
                    if (newTable.Rows.Count == 1)
                        booFlag = true;
                }
                // Every non-return row is flagged "促销减免" and recalculated, and the cash box shows
                // the chosen tier's amount.
                if (booFlag && DoOnlyDay(drProm))
                {
                    SetPromStatus(drProm);

                    foreach (DataRow row in dsGoods.Tables[0].Rows)
                    {
                        if (row["F_Flag"].ToString() != "退货")
                        {
                            if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                            {
                                row["F_Discount"] = 100;//不累加：初始化
                                row["F_Price"] = row["F_OldPrice"];

                                ReSetPosMain(myPos);//初始化POS界面
                            }
                            row["F_Flag"] = "促销减免";
                            myPos.CalMoney(row);

                            myPos.txtCash.Text = newTable.Rows[0]["FMode5Money"].ToString();
                        }
                    }
                }
                #endregion
            }
            // Mode 6 works out a reduction amount in decMoney1 and, if the promotion applies,
            // writes it to the cash box.
            if (Convert.ToInt32(drProm["FPromMode"]) == 6)
            {
                #region 满减
                booFlag = false;
                decimal decMoney1 = 0;
                if (Convert.ToInt32(drProm["FPromCon"]) == 2)//购物满额
                {
                    if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                    {
                        decMoney = GetGoodsMoney(dsGoods, drProm, myPos);
                    }
                    else
                        decMoney = GetPromMoney(dsGoods, drProm, myPos);

                    if (decMoney >= Convert.ToDecimal(drProm["FCon2Money"]))
                    {
                        decMoney1 = Convert.ToDecimal(drProm["FMode6Money"]);
                        if (Convert.ToBoolean(drProm["FMode6Check"]))//按倍数
                        {
                            // With FMode6Check the reduction is multiplied by whole multiples of
                            // the threshold. Example: 250 spent, FCon2Money 100 and FMode6Money 20
                            // give Math.Floor(2.5) = 2 multiples, so 40.
                            decMoney1 = Math.Floor(decMoney / Convert.ToDecimal(drProm["FCon2Money"])) * decMoney1;
                        }
                        booFlag = true;
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 3)//按数量打折
                {
                    if (Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue) >=
                        Convert.ToDecimal(drProm["FCon3Qty"]))
                    {
                        decMoney1 = Convert.ToDecimal(drProm["FMode6Money"]);
                        if (Convert.ToBoolean(drProm["FMode6Check"]))//按倍数
                        {
                            // Same multiple rule on the grid quantity total. Example: 7 items,
                            // FCon3Qty 3 and FMode6Money 10 give 2 × 10 = 20.
                            decMoney1 = Math.Floor(Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue) /
                                Convert.ToDecimal(drProm["FCon3Qty"])) * decMoney1;
                        }
                        booFlag = true;
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 4)//累计购物积分
                {
                    decimal decConCent = 0;//促销条件-购物积分
                    if (drProm["FCon4Cent"] != DBNull.Value)
                        decConCent = Convert.ToDecimal(drProm["FCon4Cent"]);
                    if (myPos.decCent >= decConCent && myPos.strVipNum.Length > 0)
                    {
                        if (Convert.ToBoolean(drProm["FMode6Check"]))//按倍数
                        {
                            int iTimes = 0;
                            // Points and threshold are each rounded to whole numbers before
                            // integer division. A zero threshold gives 0 multiples, so no
                            // reduction.
                            if (decConCent != 0)
                                iTimes = Convert.ToInt32(myPos.decCent) / Convert.ToInt32(decConCent);
                            decMoney1 = Convert.ToDecimal(drProm["FMode6Money"]) * iTimes;
                        }
                        else
                            decMoney1 = Convert.ToDecimal(drProm["FMode6Money"]);

                        booFlag = true;
                    }
                }

                if (booFlag && DoOnlyDay(drProm))
                {
                    // A non-stacking reduction first clears the boxes and puts every row back at
                    // its old price with discount 100.
                    if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                    {
                        ReSetPosMain(myPos);

                        foreach (DataRow row in dsGoods.Tables[0].Rows)
                        {
                            row["F_Discount"] = 100;
                            row["F_Price"] = row["F_OldPrice"];
                        }
                    }
                    // Mode 6 reads its member flag from FMode5VIPDis, matching the mode 6 to 5
                    // mapping in PromSaleGoods. False marks every row through SetVIPFlag; true
                    // clears F_VIPProm and reapplies member data. Every row is recalculated either
                    // way.
                    if (!Convert.ToBoolean(drProm["FMode5VIPDis"]))
                    {
                        foreach (DataRow row in dsGoods.Tables[0].Rows)
                        {
                            SetVIPFlag(row);

                            myPos.CalMoney(row);
                        }
                    }
                    else
                    {
                        foreach (DataRow row in dsGoods.Tables[0].Rows)
                        {
                            row.BeginEdit();
                            row["F_VIPProm"] = 0;
                            row.EndEdit();
                            myPos.SetVIPInfo(row);
                            myPos.CalMoney(row);
                        }
                    }

                    SetPromStatus(drProm);
                    // A zero reduction leaves the cash box empty. A negative decBackMoney still
                    // overrides whatever was written.
                    if (decMoney1 == 0)
                        myPos.txtCash.Text = "";
                    else
                    {
                        myPos.txtCash.Text = decMoney1.ToString();
                    }
                    if (myPos.decBackMoney < 0)
                        myPos.txtCash.Text = myPos.decBackMoney.ToString();//反算现金
                }

                #endregion
            }
            // Mode 7 mirrors mode 6 with the FMode7 columns and FMode7VIPDis, but writes the gift
            // value into the boon box instead of the cash box.
            if (Convert.ToInt32(drProm["FPromMode"]) == 7)
            {
                #region 满赠
                booFlag = false;
                decimal decMoney1 = 0;
                if (Convert.ToInt32(drProm["FPromCon"]) == 2)//购物满额
                {
                    if (Convert.ToInt32(drProm["FOtherMode"]) == 0)
                    {
                        decMoney = GetGoodsMoney(dsGoods, drProm, myPos);
                    }
                    else
                        decMoney = GetPromMoney(dsGoods, drProm, myPos);

                    if (decMoney >= Convert.ToDecimal(drProm["FCon2Money"]))
                    {
                        decMoney1 = Convert.ToDecimal(drProm["FMode7Money"]);
                        if (Convert.ToBoolean(drProm["FMode7Check"]))//按倍数
                        {
                            // Example: 320 spent, FCon2Money 100 and FMode7Money 15 give 3
                            // multiples, so 45.
                            decMoney1 = Math.Floor(decMoney / Convert.ToDecimal(drProm["FCon2Money"])) * decMoney1;
                        }
                        booFlag = true;
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 3)//按数量打折
                {
                    if (Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue) >=
                        Convert.ToDecimal(drProm["FCon3Qty"]))
                    {
                        decMoney1 = Convert.ToDecimal(drProm["FMode7Money"]);
                        if (Convert.ToBoolean(drProm["FMode7Check"]))//按倍数
                        {
                            decMoney1 = Math.Floor(Convert.ToDecimal(myPos.gvMain.Columns["F_Qty"].SummaryItem.SummaryValue) /
                                Convert.ToDecimal(drProm["FCon3Qty"])) * decMoney1;
                        }
                        booFlag = true;
                    }
                }
                if (Convert.ToInt32(drProm["FPromCon"]) == 4)//累计购物积分
                {
                    decimal decConCent = 0;//促销条件-购物积分
                    if (drProm["FCon4Cent"] != DBNull.Value)
                        decConCent = Convert.ToDecimal(drProm["FCon4Cent"]);
                    if (myPos.decCent >= decConCent)
                    {
                        if (Convert.ToBoolean(drProm["FMode7Check"]))//按倍数
                        {
                            // Points and threshold are each rounded to whole numbers before
                            // integer division. A zero threshold gives 0 multiples, so no gift.
                            int iTimes = 0;
                            if (decConCent != 0)
                                iTimes = Convert.ToInt32(myPos.decCent) / Convert.ToInt32(decConCent);
                            decMoney1 = Convert.ToDecimal(drProm["FMode7Money"]) * iTimes;
                        }
                        else
                            decMoney1 = Convert.ToDecimal(drProm["FMode7Money"]);

                        booFlag = true;
                    }
                }

                if (booFlag && DoOnlyDay(drProm))
                {
                    if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                    {
                        ReSetPosMain(myPos);

                        foreach (DataRow row in dsGoods.Tables[0].Rows)
                        {
                            row["F_Discount"] = 100;
                            row["F_Price"] = row["F_OldPrice"];
                        }
                    }
                    if (!Convert.ToBoolean(drProm["FMode7VIPDis"]))
                    {
                        foreach (DataRow row in dsGoods.Tables[0].Rows)
                        {
                            SetVIPFlag(row);

                            myPos.CalMoney(row);
                        }
                    }
                    else
                    {
                        foreach (DataRow row in dsGoods.Tables[0].Rows)
                        {
                            row.BeginEdit();
                            row["F_VIPProm"] = 0;
                            row.EndEdit();
                            myPos.SetVIPInfo(row);
                            myPos.CalMoney(row);
                        }
                    }

                    SetPromStatus(drProm);
                    // A zero value leaves the boon box empty.
                    if (decMoney1 == 0)
                        myPos.txtBoon.Text = "";
                    else
                        myPos.txtBoon.Text = decMoney1.ToString();
                }

                #endregion
            }
        }

        /// <summary>
        /// 根据设置规则获取金额
        /// </summary>
        /// <param name="dsGoods"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private decimal GetPromMoney(DataSet dsGoods, DataRow dr, frmPos myPos)
        {
            // Adds up F_Money for receipt rows listed for this promotion in the form's
            // dsPromOtherGoods. With FOtherGoods other than 0, rows whose price no longer equals
            // F_OldPrice are left out. Example: a full-price row of 100 plus a row discounted to
            // 80 sum to 180, or 100 when discounted rows are excluded. Negative return amounts
            // lower the total.
            decimal decMoney = 0;
            DataTable dt = myPos.dsPromOtherGoods.Tables[0];
            foreach (DataRow myDr in dsGoods.Tables[0].Rows)
            {
                // FAID is inserted into the filter without quotes, so it is compared as a number
                // there.
                if (dt.Select("(FAID = " + dr["FAID"].ToString() + ") and " +
                    "(FGoodsNum = '" + myDr["F_GoodsNum"].ToString() + "')").Length > 0)
                {
                    if (Convert.ToInt32(dr["FOtherGoods"]) == 0)
                        decMoney = decMoney + Convert.ToDecimal(myDr["F_Money"]);
                    else
                    {
                        if (Convert.ToDecimal(myDr["F_OldPrice"]) == Convert.ToDecimal(myDr["F_Price"]))
                            decMoney = decMoney + Convert.ToDecimal(myDr["F_Money"]);
                    }
                }
            }
            return decMoney;
        }

        /// <summary>
        /// 全部货品每一行的单价
        /// </summary>
        /// <param name="dsGoods"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        private decimal GetGoodsMoney(DataSet dsGoods, DataRow dr, frmPos myPos)
        {
            // Same summing rule as GetPromMoney but over every receipt row, with no goods list;
            // gift and return rows are included.
            decimal decMoney = 0;
            foreach (DataRow myDr in dsGoods.Tables[0].Rows)
            {
                if (Convert.ToInt32(dr["FOtherGoods"]) == 0)
                    decMoney = decMoney + Convert.ToDecimal(myDr["F_Money"]);
                else
                {
                    if (Convert.ToDecimal(myDr["F_OldPrice"]) == Convert.ToDecimal(myDr["F_Price"]))
                        decMoney = decMoney + Convert.ToDecimal(myDr["F_Money"]);
                }
            }
            return decMoney;
        }

        /// <summary>
        /// 设置促销条件执行的状态：true
        /// </summary>
        /// <param name="drProm"></param>
        private void SetPromStatus(DataRow drProm)
        {
            // Marks a promotion as applicable, evaluated and used together, which is the state
            // SetOtherProm requires before it adds a line.
            drProm["FAdjustUse"] = true;
            drProm["FEvalUse"] = true;
            drProm["FHasUse"] = true;
        }

        private int GetGoodsQty(int Aid, DataSet dsGoods, DataSet dsPromData)
        {
            // Adds up F_Qty over the receipt rows configured for this promotion and shop in the
            // condition set. Gift, discounted-purchase and return rows are skipped. Example:
            // qualifying rows of 2 and 3 plus a gift row of 1 give 5.
            int iHuiZongCount = 0;
            DataRow[] drs = null;
            foreach (DataRow drGoods in dsGoods.Tables[0].Rows)
            {
                if (drGoods["F_Flag"].ToString() == "促销赠送")
                    continue;
                if (drGoods["F_Flag"].ToString() == "促销优惠购买")
                    continue;
                if (drGoods["F_Flag"].ToString() == "退货")
                    continue;

                drs = dsPromData.Tables[0].Select("(FAID = '" + Aid.ToString() + "') " +
                    "and (FShopNum = '" + SysVar.sShopID + "') " +
                    "and (FGoodsNum = '" + drGoods["F_GoodsNum"].ToString() + "')");//促销条件是否出现
                if (drs.Length > 0)
                {
                    iHuiZongCount += Convert.ToInt32(drGoods["F_Qty"]);
                }
            }

            return iHuiZongCount;
        }

        /// <summary>
        /// 设置货品的折扣价格
        /// </summary>
        /// <param name="dsGoods"></param>
        /// <param name="decDis"></param>
        /// <param name="decPrice"></param>
        private void SetGoodsDisPrice(DataSet dsGoods, decimal decDis, decimal decPrice,
            int intFlag, frmPos myPos, DataRow drProm)
        {
            // Applies one value to every goods row, return rows included. Flag 0 writes decDis as
            // the discount; any other value writes decPrice as the price. Every row gets "促销打折"
            // and is recalculated. A non-stacking promotion first puts each row back at discount
            // 100 and its old price.
            foreach (DataRow myDr in dsGoods.Tables[0].Rows)
            {
                if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                {
                    myDr["F_Discount"] = 100;

                    myDr["F_Price"] = myDr["F_OldPrice"];

                    ReSetPosMain(myPos);//初始化POS界面
                }
                if (intFlag == 0)
                    myDr["F_Discount"] = decDis;
                else
                    myDr["F_Price"] = decPrice;

                myDr["F_Flag"] = "促销打折";
                myPos.CalMoney(myDr);
            }
        }

        /// <summary>
        /// 促销条件是全部货品
        /// </summary>
        /// <param name="dsGoods"></param>
        /// <param name="drProm"></param>
        /// <param name="decDis"></param>
        private void SetGoodsDisPriceEx(DataSet dsGoods, DataRow drProm, decimal decDis, decimal decPrice,
            int intFlag, frmPos myPos)
        {
            // Like SetGoodsDisPrice but limited to rows listed for this promotion in
            // dsPromOtherGoods. CalMoney still runs on every row, including those left unchanged.
            DataTable dt = myPos.dsPromOtherGoods.Tables[0];
            foreach (DataRow myDr in dsGoods.Tables[0].Rows)
            {
                if (dt.Select("(FAID = " + drProm["FAID"].ToString() + ") and " +
                    "(FGoodsNum = '" + myDr["F_GoodsNum"].ToString() + "')").Length > 0)
                {
                    if (!Convert.ToBoolean(drProm["FManyPromSale"]))
                    {
                        myDr["F_Discount"] = 100;

                        myDr["F_Price"] = myDr["F_OldPrice"];

                        ReSetPosMain(myPos);//初始化POS界面
                    }
                    if (intFlag == 0)
                        myDr["F_Discount"] = decDis;
                    else
                        myDr["F_Price"] = decPrice;

                    myDr["F_Flag"] = "促销打折";
                }
                myPos.CalMoney(myDr);
            }
        }

        /// <summary>
        /// 设置促销信息后促销执行：开单生成赠送数据行数
        /// </summary>
        /// <param name="dsGoods">当前POS小票数据</param>
        /// <param name="dsPromSale">所有促销信息数据</param>
        /// <param name="dsPromData">所有POS小票促销信息数据</param>
        /// <param name="dr">当前促销信息数据</param>
        public void SetOtherProm(DataSet dsGoods, DataSet dsPromSale,
            DataSet dsPromData, DataRow dr, frmPos myPos)
        {
            // Adds the gift (mode 1) or discounted-purchase (mode 2) line for a promotion that
            // PromSaleOther or PromSaleGoods has already marked. Nothing happens unless
            // FAdjustUse, FEvalUse and FHasUse are all true.
            int iCon = 0;
            int iMode = 0;
            int iAID = 0;
            string strBuyGoodsNum = "";
            DataRow[] drs = null;
            bool booFlag = false;

            if (dsPromSale.Tables[0].Rows.Count == 0)
                return;
            if (Convert.ToBoolean(dr["FAdjustUse"]) &&
                Convert.ToBoolean(dr["FEvalUse"]) &&
                Convert.ToBoolean(dr["FHasUse"]))
            {
                iCon = Convert.ToInt32(dr["FPromCon"]);
                iMode = Convert.ToInt32(dr["FPromMode"]);
                iAID = Convert.ToInt32(dr["FAid"]);
                /////////////////计算赠送数量限制
                if (iMode <= 2)
                {
                    // For modes up to 2, except FPromCon 5, a cap is worked out first: the number
                    // of extra lines the condition allows, compared with how many are already on
                    // the receipt.
                    if (iCon != 5)
                    {
                        // Lists in-stock goods for this shop that are linked to the promotion
                        // through t_PromMode1Goods. Only existing extra lines for these goods
                        // count toward the cap.
                        string sGivenSQL = "SELECT DISTINCT g.F_StorageNum, g.F_GoodsNum, g.F_SizeNum, g.F_Num ";
                        sGivenSQL += "FROM V_GoodsInfo g ";
                        sGivenSQL += "INNER JOIN t_PromMode1Goods p ON g.F_GoodsNum = p.FGoodsNum ";
                        sGivenSQL += "where g.F_Num>0 and g.F_ShopNum = '" + SysVar.sShopID + "' ";
                        sGivenSQL += "and FAID=" + iAID.ToString();
                        DataSet ds = PosData.GetPosDataSet(sGivenSQL);

                        // Works on a copy of the receipt, so counting existing extra lines leaves
                        // dsGoods untouched.
                        DataSet mydsGoods = dsGoods.Copy();
                        decimal decGivenQty = 0;
                        string sFlag = "促销赠送";
                        if (iMode == 2)
                            sFlag = "促销优惠购买";
                        foreach (DataRow drGoods in mydsGoods.Tables[0].Rows)
                        {
                            // Mode 1 counts lines flagged "促销赠送"; mode 2 counts "促销优惠购买".
                            if (drGoods["F_Flag"].ToString() == sFlag)
                            {
                                string strGoodsNum = drGoods["F_GoodsNum"].ToString();
                                DataRow[] drRows = ds.Tables[0].Select("F_GoodsNum='" + strGoodsNum + "'");
                                if (drRows.Length > 0)
                                    decGivenQty += Convert.ToDecimal(drGoods["F_Qty"]);
                            }
                        }

                        // iGiftQty is the number of extra items per condition met. booMulti, from
                        // the FMode1Check or FMode2Check column, multiplies it by how many times
                        // the condition is met.
                        int iMaxQty = 0;//赠送总数量
                        decimal decConQty = 0;//促销
                        int iGiftQty = 0;
                        bool booMulti = false;
                        if (iMode == 1)
                        {
                            if (dr["FMode1Qty"] != DBNull.Value)
                                iGiftQty = Convert.ToInt32(dr["FMode1Qty"]);
                            if (dr["FMode1Check"] != DBNull.Value)
                                booMulti = Convert.ToBoolean(dr["FMode1Check"]);
                        }
                        else if (iMode == 2)
                        {
                            if (dr["FMode2Qty"] != DBNull.Value)
                                iGiftQty = Convert.ToInt32(dr["FMode2Qty"]);
                            if (dr["FMode2Check"] != DBNull.Value)
                                booMulti = Convert.ToBoolean(dr["FMode2Check"]);
                        }

                        if (iCon == 1)
                        {
                            if (dr["FCon1Qty"] != DBNull.Value)
                                decConQty = Convert.ToInt32(dr["FCon1Qty"]);
                            // With FCon1Flag 1 each qualifying row is measured on its own.
                            // Example: FCon1Qty 2, one gift each time and a row of 5 give 5 / 2 =
                            // 2 gifts; a row of 1 adds none. A zero FCon1Qty with multiples throws
                            // DivideByZeroException.
                            if (Convert.ToInt32(dr["FCon1Flag"]) == 1)//按系统单
                            {
                                foreach (DataRow mydr in dsGoods.Tables[0].Rows)
                                {
                                    string strFlag = mydr["F_Flag"].ToString();
                                    if (strFlag != "促销赠送" && strFlag != "促销优惠购买")
                                    {
                                        string sSql = "(FAID = '" + iAID.ToString() + "') " +
                                            "and (FShopNum = '" + SysVar.sShopID + "') " +
                                            "and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "') ";
                                        if (dsPromData.Tables[0].Select(sSql).Length > 0)
                                        {
                                            if (decConQty > Convert.ToDecimal(mydr["F_Qty"]))
                                                continue;
                                            if (booMulti)
                                            {
                                                int iTimes = Convert.ToInt32(mydr["F_Qty"]) / Convert.ToInt32(decConQty);
                                                iMaxQty += (iTimes * iGiftQty);
                                            }
                                            else
                                            {
                                                iMaxQty += iGiftQty;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the qualifying quantities are pooled through
                                // GetGoodsQty. Example: 2 + 3 = 5 against FCon1Qty 2 gives 2
                                // multiples.
                                int iHZQty = GetGoodsQty(iAID, dsGoods, dsPromData);
                                if (decConQty <= iHZQty)
                                {
                                    if (booMulti)
                                    {
                                        int iTimes = iHZQty / Convert.ToInt32(decConQty);
                                        iMaxQty = (iTimes * iGiftQty);
                                    }
                                    else
                                    {
                                        iMaxQty = iGiftQty;
                                    }
                                }
                            }
                        }
                        else if (iCon == 2)
                        {
                            // The amount threshold is rounded to a whole number before comparison.
                            if (dr["FCon2Money"] != DBNull.Value)
                                decConQty = Convert.ToInt32(dr["FCon2Money"]);
                            if (Convert.ToInt32(dr["FOtherMode"]) == 0)
                            {
                                object obj = null;
                                // Receipt-wide totals leave out extra lines already added; with
                                // FOtherGoods not 0, discounted rows are left out too. An empty
                                // match gives DBNull, which is treated as 0.
                                if (Convert.ToInt32(dr["FOtherGoods"]) == 0)
                                    obj = dsGoods.Tables[0].Compute("Sum(F_Money)",
                                         "F_Flag <> '促销优惠购买' and F_Flag <> '促销赠送'");
                                else
                                    obj = dsGoods.Tables[0].Compute("Sum(F_Money)",
                                         "F_Flag <> '促销优惠购买' and F_Flag <> '促销赠送' and F_OldPrice = F_Price");
                                if (obj == DBNull.Value)
                                    obj = 0;
                                decimal decHZMoney = Convert.ToDecimal(obj);
                                if (decHZMoney >= decConQty)
                                {
                                    if (booMulti)
                                        iMaxQty = Convert.ToInt32(Math.Floor(decHZMoney / decConQty)) * iGiftQty;
                                    else
                                        iMaxQty = iGiftQty;
                                }
                            }
                            else
                            {
                                // For FOtherMode not 0, only goods listed in dsPromOtherGoods
                                // count, and extra lines are skipped.
                                decimal decHZMoney = 0;
                                foreach (DataRow mydr in dsGoods.Tables[0].Rows)
                                {
                                    DataTable myPromOtherGoodsTab = myPos.dsPromOtherGoods.Tables[0];
                                    if (myPromOtherGoodsTab.Select("(FAID = " + iAID + ") and " +
                                        "(FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')").Length > 0)
                                    {
                                        if (mydr["F_Flag"].ToString() == "促销赠送" ||
                                            mydr["F_Flag"].ToString() == "促销优惠购买")
                                        {
                                            continue;
                                        }
                                        if (Convert.ToInt32(dr["FOtherGoods"]) == 0)
                                            decHZMoney = decHZMoney + Convert.ToDecimal(mydr["F_Money"]);
                                        else
                                        {
                                            if (Convert.ToDecimal(mydr["F_OldPrice"]) == Convert.ToDecimal(mydr["F_Price"]))
                                                decHZMoney = decHZMoney + Convert.ToDecimal(mydr["F_Money"]);
                                        }
                                    }
                                }

                                if (decHZMoney >= decConQty)
                                {
                                    if (booMulti)
                                        iMaxQty = Convert.ToInt32(Math.Floor(decHZMoney / decConQty)) * iGiftQty;
                                    else
                                        iMaxQty = iGiftQty;
                                }
                            }
                        }
                        else if (iCon == 3)//按数量
                        {
                            if (dr["FCon3Qty"] != DBNull.Value)
                                decConQty = Convert.ToInt32(dr["FCon3Qty"]);
                            // Total quantity excludes extra lines; DBNull from an empty result
                            // counts as 0.
                            object obj = dsGoods.Tables[0].Compute("Sum(F_Qty)",
                                "F_Flag <> '促销优惠购买' and F_Flag <> '促销赠送'");
                            if (obj == DBNull.Value)
                                obj = 0;
                            int iQty = Convert.ToInt32(obj);
                            if (iQty >= decConQty)
                            {
                                if (booMulti)
                                    iMaxQty = iQty / Convert.ToInt32(decConQty) * iGiftQty;
                                else
                                    iMaxQty = iGiftQty;
                            }
                        }
                        else if (iCon == 4)//购物积分
                        {
                            // Points use the form's decCent; with multiples, a zero threshold
                            // gives a cap of 0.
                            if (dr["FCon4Cent"] != DBNull.Value)
                                decConQty = Convert.ToInt32(dr["FCon4Cent"]);
                            if (myPos.decCent >= decConQty)
                            {
                                if (booMulti)
                                    iMaxQty = decConQty == 0 ? 0 : Convert.ToInt32(myPos.decCent) / Convert.ToInt32(decConQty) * iGiftQty;
                                else
                                    iMaxQty = iGiftQty;
                            }
                        }
                        // When the condition is not met the cap stays 0, so even an empty receipt
                        // of extra lines hits this message and no dialog opens.
                        if (decGivenQty >= iMaxQty)
                        {
                            BaseClass.YcMsg("赠送货品的数量已达到最大值！");
                            return;
                        }
                    }
                }
                if (iMode == 1)//赠品
                {
                    strBuyGoodsNum = dr["FMode1GID"].ToString();
                    // The dialog is given the promotion id. When the cashier confirms with OK, the
                    // row focused in its grid becomes the new line.
                    POS.frmSaleGoods myfrm = new POS.frmSaleGoods();
                    myfrm.intAid = iAID;

                    if (myfrm.ShowDialog() == DialogResult.OK)//选择了促销赠送的货品
                    {
                        // Before the new line is added, member handling is applied to the rows
                        // that satisfy the promotion's condition. FPromCon 3, 4 and 6 cover every
                        // row; 1, 2 and 5 cover only goods in the matching list.
                        foreach (DataRow mydr in dsGoods.Tables[0].Rows)
                        {
                            booFlag = false;
                            if (iCon == 1)
                            {
                                DataTable myPromDataTab = dsPromData.Tables[0];
                                string sSql = "(FAID = '" + iAID.ToString() + "') " +
                                    "and (FShopNum = '" + SysVar.sShopID + "') " +
                                    "and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')";
                                drs = myPromDataTab.Select(sSql);
                                if (drs.Length > 0)
                                    booFlag = true;
                                else
                                    booFlag = false;

                            }
                            if (iCon == 2)
                            {
                                if (Convert.ToInt32(dr["FOtherMode"]) == 0)
                                    booFlag = true;
                                else
                                {
                                    DataTable myPromOtherGoodsTab = myPos.dsPromOtherGoods.Tables[0];
                                    string sSql = "(FAID = '" + iAID.ToString() + "') and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')";
                                    drs = myPromOtherGoodsTab.Select(sSql);
                                    if (drs.Length > 0)
                                        booFlag = true;
                                    else
                                        booFlag = false;
                                }
                            }
                            if (iCon == 3 || iCon == 4 || iCon == 6) booFlag = true;
                            //该条件的货品，把会员折扣与促销折扣设置在一起
                            if (iCon == 5)
                            {
                                DataTable myProm5GoodsTab = myPos.dsProm5Goods.Tables[0];//会员指定货品
                                string sSql = "(FAID ='" + iAID.ToString() + "') and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')";
                                drs = myProm5GoodsTab.Select(sSql);
                                if (drs.Length > 0)
                                    booFlag = true;
                                else
                                    booFlag = false;
                            }

                            if (booFlag)
                            {
                                // FMode1VIPDis false marks the row through SetVIPFlag and
                                // recalculates it; true clears F_VIPProm and lets SetVIPInfo
                                // reapply member data.
                                if (!Convert.ToBoolean(dr["FMode1VIPDis"]))
                                {
                                    SetVIPFlag(mydr);
                                    myPos.CalMoney(mydr);
                                }
                                else
                                {
                                    mydr.BeginEdit();
                                    mydr["F_VIPProm"] = 0;//初始化会员促销状态
                                    mydr.EndEdit();
                                    myPos.SetVIPInfo(mydr);
                                }
                            }
                        } 
                        DataRow drCur = myfrm.gridView1.GetDataRow(myfrm.gridView1.FocusedRowHandle);
                        DataRow dr1 = dsGoods.Tables[0].NewRow();
                        dr1["f_StorageNum"] = drCur["F_StorageNum"];
                        dr1["f_StorageName"] = drCur["f_StorageName"];
                        dr1["f_GoodsNum"] = drCur["f_GoodsNum"];
                        dr1["f_GoodsName"] = drCur["f_GoodsName"];
                        dr1["F_UnitName"] = drCur["F_UnitName"];
                        dr1["F_BrandName"] = drCur["F_BrandName"];
                        dr1["F_TypeGroup"] = drCur["F_TypeGroup"];
                        dr1["F_TypeName"] = drCur["F_TypeName"];
                        dr1["F_StyleName"] = drCur["F_StyleName"];
                        // The gift line has price 0 and quantity 1. F_OldPrice keeps the goods'
                        // selling price from the dialog row, and F_VIPProm 1 with F_VIPDis 100
                        // keeps member discounts off it.
                        dr1["F_Price"] = 0;
                        dr1["F_OldPrice"] = drCur["F_Price"];
                        dr1["F_CostPrice"] = drCur["F_CostPrice"];
                        dr1["F_VIPProm"] = 1;
                        dr1["F_NoCent"] = 0;
                        dr1["F_Qty"] = 1;
                        dr1["F_Discount"] = 100;
                        dr1["F_SizeNum"] = drCur["F_SizeNum"];
                        dr1["F_Size"] = drCur["F_SizeName"];
                        dr1["F_Opertor"] = SysVar.sUName;
                        dr1["F_SaleMan"] = myPos.txtSaleMan.Text;
                        dr1["F_VIPDis"] = 100;
                        dr1["F_VIPNum"] = myPos.strVipNum;
                        // The "促销赠送" flag is what GetGoodsQty, the cap count and the receipt-wide
                        // totals use to leave this line out.
                        dr1["F_Flag"] = "促销赠送";
                        if (drCur["F_Dec"] == DBNull.Value)
                            dr1["F_Dec"] = 0;
                        else
                            dr1["F_Dec"] = drCur["F_Dec"];

                        // The row is added before CalMoney so the form recalculates it as part of
                        // the receipt.
                        dsGoods.Tables[0].Rows.Add(dr1);
                        myPos.CalMoney(dr1);
                        dr["FHasUse"] = true;
                        SysClass mySys = new SysClass();
                        // When SysVar.iConnect is 0 and the F_DownStorage parameter is on, stock
                        // for the added item is checked through TestStorageQty.
                        if (SysVar.iConnect == 0 && mySys.GetBoolParm("F_DownStorage"))
                        {
                            mySys.TestStorageQty(dr1["F_StorageNum"].ToString(),
                                dr1["f_GoodsNum"].ToString(), dr1["F_GoodsName"].ToString(),
                                Convert.ToInt32(dr1["F_Qty"]));
                        }
                        myPos.bIsPresent = true;
                    }
                    // The dialog is disposed whether or not the cashier confirmed.
                    myfrm.Dispose();
                }
                else if (iMode == 2)//买赠品
                {
                    #region 买赠品
                    strBuyGoodsNum = dr["FMode2GID"].ToString();
                    POS.frmSaleGoods myfrm = new POS.frmSaleGoods();
                    myfrm.intAid = iAID;
                    if (myfrm.ShowDialog() == DialogResult.OK)//选择了促销赠送的货品
                    {
                        foreach (DataRow mydr in dsGoods.Tables[0].Rows)
                        {
                            booFlag = false;
                            if (iCon == 1)
                            {
                                DataTable myPromDataTab = dsPromData.Tables[0];
                                string sSql = "(FAID = '" + iAID.ToString() + "') " +
                                    "and (FShopNum = '" + SysVar.sShopID + "') " +
                                    "and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')";
                                drs = myPromDataTab.Select(sSql);
                                if (drs.Length > 0)
                                    booFlag = true;
                                else
                                    booFlag = false;
                            }
                            if (iCon == 2)
                            {
                                if (Convert.ToInt32(dr["FOtherMode"]) == 0)
                                    booFlag = true;
                                else
                                {
                                    DataTable myPromOtherGoodsTab = myPos.dsPromOtherGoods.Tables[0];
                                    string sSql = "(FAID = '" + iAID.ToString() + "') and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')";
                                    drs = myPromOtherGoodsTab.Select(sSql);
                                    if (drs.Length > 0)
                                        booFlag = true;
                                    else
                                        booFlag = false;
                                }
                            }
                            if (iCon == 3 || iCon == 4 || iCon == 6) booFlag = true;
                            if (iCon == 5)
                            {
                                DataTable myProm5GoodsTab = myPos.dsProm5Goods.Tables[0];
                                string sSql = "(FAID ='" + iAID.ToString() + "') and (FGoodsNum = '" + mydr["F_GoodsNum"].ToString() + "')";
                                drs = myProm5GoodsTab.Select(sSql);
                                if (drs.Length > 0)
                                    booFlag = true;
                                else
                                    booFlag = false;
                            }

                            if (booFlag)
                            {
                                if (!Convert.ToBoolean(dr["FMode2VIPDis"]))
                                {
                                    SetVIPFlag(mydr);
                                    myPos.CalMoney(mydr);
                                }
                                else
                                {
                                    mydr.BeginEdit();
                                    mydr["F_VIPProm"] = 0;//初始化会员促销状态
                                    mydr.EndEdit();
                                    myPos.SetVIPInfo(mydr);
                                }
                            }
                        }

                        DataRow drCur = myfrm.gridView1.GetDataRow(myfrm.gridView1.FocusedRowHandle);
                        DataRow dr1 = dsGoods.Tables[0].NewRow();
                        dr1["f_StorageNum"] = drCur["F_StorageNum"];
                        dr1["f_StorageName"] = drCur["f_StorageName"];
                        dr1["f_GoodsNum"] = drCur["f_GoodsNum"];
                        dr1["f_GoodsName"] = drCur["f_GoodsName"];
                        dr1["F_UnitName"] = drCur["F_UnitName"];
                        dr1["F_BrandName"] = drCur["F_BrandName"];
                        dr1["F_TypeGroup"] = drCur["F_TypeGroup"];
                        dr1["F_TypeName"] = drCur["F_TypeName"];
                        dr1["F_StyleName"] = drCur["F_StyleName"];
                        dr1["F_OldPrice"] = drCur["F_Price"];
                        dr1["F_CostPrice"] = drCur["F_CostPrice"];
                        // With FMode2Flag 1 the line keeps its normal price and takes FMode2Dis as
                        // discount; otherwise it is sold at FMode2Price with discount 100.
                        if (Convert.ToInt32(dr["FMode2Flag"]) == 1) //使用折扣
                        {
                            dr1["F_Discount"] = dr["FMode2Dis"];
                            dr1["F_Price"] = drCur["F_Price"];
                        }
                        else//使用促销价
                        {
                            dr1["F_Price"] = dr["FMode2Price"];
                            dr1["F_Discount"] = 100;
                        }
                        dr1["F_Qty"] = 1;
                        dr1["F_SizeNum"] = drCur["F_SizeNum"];
                        dr1["F_Size"] = drCur["F_SizeName"];
                        dr1["F_Opertor"] = SysVar.sUName;
                        dr1["F_SaleMan"] = myPos.txtSaleMan.Text;
                        dr1["F_VIPDis"] = 100;
                        dr1["F_VIPNum"] = myPos.strVipNum;
                        dr1["F_VIPProm"] = 1;
                        // Flagged "促销优惠购买" so the same exclusions as for gift lines apply.
                        dr1["F_Flag"] = "促销优惠购买";

                        dsGoods.Tables[0].Rows.Add(dr1);
                        myPos.CalMoney(dr1);
                        dr["FHasUse"] = true;
                        SysClass mySys = new SysClass();
                        if (SysVar.iConnect == 0 && mySys.GetBoolParm("F_DownStorage"))
                        {
                            mySys.TestStorageQty(dr1["F_StorageNum"].ToString(),
                                dr1["f_GoodsNum"].ToString(), dr1["F_GoodsName"].ToString(),
                                Convert.ToInt32(dr1["F_Qty"]));
                        }
                        myPos.bIsPresent = true;
                    }
                    myfrm.Dispose();
                    #endregion
                }
            }
        }

        /// <summary>
        /// 设置货品会员状态信息
        /// </summary>
        /// <param name="dr">货品信息</param>
        private void SetVIPFlag(DataRow dr)
        {
            // Sets F_VIPProm 1 and the neutral F_VIPDis 100 inside one edit. SetVIPInfo and
            // CalMoney are not called here, so callers recalculate the row themselves.
            dr.BeginEdit();
            dr["F_VIPProm"] = 1;
            dr["F_VIPDis"] = 100;
            dr.EndEdit();
        }

        /// <summary>
        /// 执行买一送一促销
        /// </summary>
        /// <param name="drProm">当前促销类型信息</param>
        /// <param name="myPos"></param>
        private void SellOneSendOne(DataRow drProm, frmPos myPos, DataSet dsPromSale)
        {
            //是否只在有效期内执行与判断促销执行时间
            if (!DoOnlyDay(drProm))
                return;

            //按数量区分会员/非会员执行
            if (drProm["FUseClient"] != DBNull.Value)
            {
                // FUseClient is checked only after DoOnlyDay; the rules are the same as elsewhere.
                if (Convert.ToInt32(drProm["FUseClient"]) == 1 &&
                    myPos.strVipNum == "")
                    return;

                if (Convert.ToInt32(drProm["FUseClient"]) == 2 &&
                    myPos.strVipNum != "")
                    return;
            }

            decimal decMaxPrice = 0;
            DataRow drCurMax = null;
            DataTable dtGoods = null;
            int iCount = 0;
            // Null FCon6VIPPrice and FCon6NewPrice both count as false.
            bool booVIPPrice = false;//取消:会员自动套用会员折扣促销价//true：会员自动套用促销价，不使用会员折扣
            if (drProm["FCon6VIPPrice"] == DBNull.Value)
                booVIPPrice = false;
            else
                booVIPPrice = Convert.ToBoolean(drProm["FCon6VIPPrice"]);
            bool booNewPrice = false;
            if (drProm["FCon6NewPrice"] == DBNull.Value)
                booNewPrice = false;
            else
                booNewPrice = Convert.ToBoolean(drProm["FCon6NewPrice"]);
            SysClass mySys = new SysClass();
            // The F_VipDis system parameter decides whether rows handled with FCon6VIPPrice get
            // the form's member rate back.
            bool booVipDis = mySys.GetBoolParm("F_VipDis");//会员打折和会员价同时使用，代表会员价不能享受折扣打折

            // FCon6Flag 1 treats goods listed in dsProm6Goods as candidates and gives away the
            // cheapest; any other value gives away everything except the most expensive sold row.
            if (Convert.ToInt32(drProm["FCon6Flag"]) == 1)//全部商品
            {
                #region 全部商品
                // Rows are read from the table behind the main grid's DataView, not from a dsGoods
                // argument, so the grid must be bound to the current receipt.
                dtGoods = ((DataView)myPos.gcMain.DataSource).Table;
                if (!booNewPrice)
                {
                    foreach (DataRow row in dtGoods.Rows)
                    {
                        // Without new prices, candidates are listed rows with a positive quantity.
                        // The lowest F_OldPrice wins, and on ties the later row. Example: listed
                        // rows at 100, 60 and 80 make the 60 row free.
                        if (Convert.ToDecimal(row["F_Qty"].ToString()) > 0)
                        {
                            DataRow[] dr2 = myPos.dsProm6Goods.Tables[0].Select("FGoodsNum = '" + row["F_GoodsNum"].ToString() +
                                "' and FAID=" + drProm["FAID"].ToString());
                            if (dr2.Length > 0)
                            {
                                iCount++;
                                if (iCount == 1)
                                    decMaxPrice = Convert.ToDecimal(row["F_OldPrice"]);
                                if (Convert.ToDecimal(row["F_OldPrice"]) <= decMaxPrice)
                                {
                                    decMaxPrice = Convert.ToDecimal(row["F_OldPrice"]);
                                    drCurMax = row;
                                }
                            }
                        }
                    }
                    // At least two candidates are needed; with one, nothing changes and no flags
                    // are set.
                    if (drCurMax != null && iCount >= 2)
                    {
                        // Clearing FHasUse on every promotion first leaves this one as the only
                        // promotion marked used.
                        foreach (DataRow dr1 in dsPromSale.Tables[0].Rows)
                        {
                            dr1["FHasUse"] = false;
                        }
                        drProm["FAdjustUse"] = true;
                        drProm["FEvalUse"] = true;
                        drProm["FHasUse"] = true;
                        myPos.bIsPresent = true;
                        foreach (DataRow row in dtGoods.Rows)
                        {
                            // The chosen row becomes a zero-priced "促销赠送" line with member
                            // discount off.
                            if (row == drCurMax && Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                            {
                                row.BeginEdit();
                                row["F_Price"] = 0;
                                row["F_Discount"] = 100;
                                row["F_VIPDis"] = 100;
                                row["F_VIPProm"] = 1;
                                row["F_Flag"] = "促销赠送";
                                row.EndEdit();
                                myPos.CalMoney(row);
                            }
                            else
                            {
                                // Every other row with a non-negative quantity, whether listed or
                                // not, goes back to its old price, discount 100 and "正常".
                                if (Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                                {
                                    row.BeginEdit();
                                    row["F_Discount"] = 100;
                                    row["F_Price"] = row["F_OldPrice"];
                                    // Without FCon6VIPPrice, member discounts are turned off on
                                    // these rows. With it, a row at F_VIPDis 100 gets decRate and
                                    // F_VIPProm 0 back, but only when F_VipDis is on.
                                    if (!booVIPPrice)
                                    {
                                        row["F_VIPDis"] = 100;
                                        row["F_VIPProm"] = 1;
                                    }
                                    else
                                    {
                                        if (Convert.ToDecimal(row["F_VIPDis"]) == 100 && booVIPPrice != false)
                                        {
                                            if (booVipDis)
                                            {
                                                row["F_VIPProm"] = 0;
                                                row["F_VIPDis"] = myPos.decRate;
                                            }
                                        }
                                    }
                                    row["F_Flag"] = "正常";
                                    row.EndEdit();
                                    myPos.CalMoney(row);
                                }
                            }
                        }
                    }
                }
                else
                {
                    iCount = 0;
                    // With new prices, each listed row with a non-negative quantity, zero
                    // included, first takes its F_NewPrice, and the lowest new price is given
                    // away.
                    foreach (DataRow row in dtGoods.Rows)
                    {
                        DataRow[] dr2 = myPos.dsProm6Goods.Tables[0].Select("FGoodsNum = '" + row["F_GoodsNum"].ToString() +
                                "' and FAID=" + drProm["FAID"].ToString());
                        if (dr2.Length > 0)
                        {
                            if (Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                            {
                                row["F_Price"] = dr2[0]["F_NewPrice"];
                                iCount++;
                                if (iCount == 1)
                                    decMaxPrice = Convert.ToDecimal(row["F_Price"]);
                                if (Convert.ToDecimal(row["F_Price"]) <= decMaxPrice)
                                {
                                    decMaxPrice = Convert.ToDecimal(row["F_Price"]);
                                    drCurMax = row;
                                }
                            }
                        }
                    }
                    if (drCurMax != null && iCount >= 2)
                    {
                        foreach (DataRow dr1 in dsPromSale.Tables[0].Rows)
                        {
                            dr1["FHasUse"] = false;
                        }
                        drProm["FAdjustUse"] = true;
                        drProm["FEvalUse"] = true;
                        drProm["FHasUse"] = true;
                        myPos.bIsPresent = true;
                        foreach (DataRow row in dtGoods.Rows)
                        {
                            if (row == drCurMax && Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                            {
                                row.BeginEdit();
                                row["F_Price"] = 0;
                                row["F_Discount"] = 100;
                                row["F_VIPDis"] = 100;
                                row["F_VIPProm"] = 1;
                                row["F_Flag"] = "促销赠送";
                                row.EndEdit();
                                myPos.CalMoney(row);
                            }
                            else
                            {
                                // Here the other rows keep the new price instead of returning to
                                // F_OldPrice.
                                if (Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                                {
                                    row.BeginEdit();
                                    row["F_Discount"] = 100;
                                    if (!booVIPPrice)
                                    {
                                        row["F_VIPDis"] = 100;
                                        row["F_VIPProm"] = 1;
                                    }
                                    else
                                    {
                                        if (Convert.ToDecimal(row["F_VIPDis"]) == 100 && booVIPPrice != false)
                                        {
                                            if (booVipDis)
                                            {
                                                row["F_VIPProm"] = 0;
                                                // Rows whose price equals the old price get decRate;
                                                // rows repriced by F_NewPrice get decOtherRate.
                                                if (row["F_Price"].Equals(row["F_OldPrice"]))
                                                    row["F_VIPDis"] = myPos.decRate;
                                                else
                                                    row["F_VIPDis"] = myPos.decOtherRate;
                                            }
                                        }
                                    }
                                    row["F_Flag"] = "正常";
                                    row.EndEdit();
                                    myPos.CalMoney(row);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region 指定货品
                dtGoods = ((DataView)myPos.gcMain.DataSource).Table;

                // Needs at least two table rows and at least two with positive quantity, so a
                // single sale cannot give itself away.
                if (dtGoods.Rows.Count < 2)
                    return;
                DataRow[] dr5 = dtGoods.Select("F_Qty > 0");
                if (dr5.Length < 2)
                    return;
                foreach (DataRow row in dtGoods.Rows)
                {
                    // decMaxPrice starts at 0 and the test is >=, so the first sold row always
                    // qualifies and the highest original price wins; on ties the later row wins.
                    // drCurMax is therefore never null here. Only rows with a positive quantity
                    // take part, so a return line is never chosen as the paid item.
                    if (Convert.ToDecimal(row["F_Qty"]) > 0 && Convert.ToDecimal(row["F_OldPrice"]) >= decMaxPrice) //货品原价
                    {
                        decMaxPrice = Convert.ToDecimal(row["F_OldPrice"]);
                        drCurMax = row;
                    }
                }
                if (drCurMax != null)//最高的是买点
                {
                    foreach (DataRow dr1 in dsPromSale.Tables[0].Rows)
                    {
                        dr1["FHasUse"] = false;
                    }
                    drProm["FAdjustUse"] = true;
                    drProm["FEvalUse"] = true;
                    drProm["FHasUse"] = true;
                    myPos.bIsPresent = true;
                    // Every row other than the chosen one with a non-negative quantity, zero
                    // included, becomes a free "促销赠送" line; this branch does not check
                    // dsProm6Goods.
                    foreach (DataRow row in dtGoods.Rows)
                    {
                        if (row != drCurMax && Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                        {
                            row.BeginEdit();
                            row["F_Price"] = 0;
                            row["F_Discount"] = 100;
                            row["F_VIPDis"] = 100;
                            row["F_VIPProm"] = 1;
                            row["F_Flag"] = "促销赠送";
                            row.EndEdit();
                            myPos.CalMoney(row);
                        }
                        else
                        {
                            // The paid row goes back to its old price with discount 100, and its
                            // member handling follows the same FCon6VIPPrice and F_VipDis rules as
                            // the all-goods branch.
                            if (Convert.ToDecimal(row["F_Qty"].ToString()) >= 0)
                            {
                                row.BeginEdit();
                                row["F_Discount"] = 100;
                                row["F_Price"] = row["F_OldPrice"];
                                if (!booVIPPrice)
                                {
                                    row["F_VIPDis"] = 100;
                                    row["F_VIPProm"] = 1;
                                }
                                else
                                {
                                    if (Convert.ToDecimal(row["F_VIPDis"]) == 100 && booVIPPrice != false)
                                    {
                                        if (booVipDis)
                                        {
                                            row["F_VIPDis"] = myPos.decRate;
                                            row["F_VIPProm"] = 0;
                                        }
                                    }
                                }
                                row["F_Flag"] = "正常";
                                row.EndEdit();
                                myPos.CalMoney(row);
                            }
                        }
                    }
                }
                #endregion
            }

        }

        #region [计算促销金额型转价]
        /// <summary>
        /// Running F_Money total for rows priced from a spread bundle total. PromSaleGoods zeroes
        /// it at the start of each call, and SetGoodsStatus adds to it for the rounding correction.
        /// </summary>
        private decimal decSumMoney = 0;

        /// <summary>
        /// 获取某条促销数据中转价数据
        /// </summary>
        /// <param name="drProm"></param>
        /// <returns></returns>
        private DataTable DoGetTabMode3(DataRow drProm, int iConFlag)
        {
            // Builds a small tier table. FMode3Chk, FMode3Qty, FMode3Money and FMode3Type are the
            // columns the mode 3 callers read.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode3Chk", "B", false));
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode3Qty", "D", false, 18));
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode3Money", "D", false, 18));
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode3Type", "I", false, 18));

            DataRow row;
            // A base discount tier is added only when FMode3Dis lies strictly between 0 and 100.
            // Its type -1 is not 0, so callers treat it as a discount, never a price change.
            if (Convert.ToDecimal(drProm["FMode3Dis"]) > 0 && Convert.ToDecimal(drProm["FMode3Dis"]) < 100)
            {
                row = dataTable.NewRow();
                row["FMode3Chk"] = 1;
                // Flag 1 takes the base tier quantity from FCon1Qty (goods condition); any other
                // value takes FCon3Qty (receipt quantity).
                if (iConFlag == 1)
                    row["FMode3Qty"] = drProm["FCon1Qty"].ToString();
                else
                    row["FMode3Qty"] = drProm["FCon3Qty"].ToString();//总数量
                row["FMode3Money"] = Convert.ToDecimal(drProm["FMode3Dis"].ToString());
                row["FMode3Type"] = -1;
                dataTable.Rows.Add(row);
            }
            // Up to three extra tiers come from the numbered FMode3 columns and are added only
            // when their check column is true. A null check column skips the tier.
            if (drProm["FMode3Chk1"] != DBNull.Value)
            {
                if (Convert.ToBoolean(drProm["FMode3Chk1"]))
                {
                    row = dataTable.NewRow();
                    row["FMode3Chk"] = drProm["FMode3Chk1"];
                    row["FMode3Qty"] = drProm["FMode3Qty1"].ToString();
                    row["FMode3Money"] = Convert.ToDecimal(drProm["FMode3Money1"].ToString());
                    row["FMode3Type"] = Convert.ToInt32(drProm["FMode3Type1"].ToString());
                    dataTable.Rows.Add(row);
                }
            }
            if (drProm["FMode3Chk2"] != DBNull.Value)
            {
                if (Convert.ToBoolean(drProm["FMode3Chk2"]))
                {
                    row = dataTable.NewRow();
                    row["FMode3Chk"] = drProm["FMode3Chk2"];
                    row["FMode3Qty"] = drProm["FMode3Qty2"].ToString();
                    row["FMode3Money"] = Convert.ToDecimal(drProm["FMode3Money2"].ToString());
                    row["FMode3Type"] = Convert.ToInt32(drProm["FMode3Type2"].ToString());
                    dataTable.Rows.Add(row);
                }
            }
            if (drProm["FMode3Chk3"] != DBNull.Value)
            {
                if (Convert.ToBoolean(drProm["FMode3Chk3"]))
                {
                    row = dataTable.NewRow();
                    row["FMode3Chk"] = drProm["FMode3Chk3"];
                    row["FMode3Qty"] = drProm["FMode3Qty3"].ToString();
                    row["FMode3Money"] = Convert.ToDecimal(drProm["FMode3Money3"].ToString());
                    row["FMode3Type"] = Convert.ToInt32(drProm["FMode3Type3"].ToString());
                    dataTable.Rows.Add(row);
                }
            }

            dataTable.AcceptChanges();
            DataView dataView = dataTable.DefaultView;
            // Callers keep the last tier not above the quantity, so ascending sort by FMode3Qty
            // makes that the highest tier reached. Example: tiers 5, 2 and 10 become 2, 5, 10.
            dataView.Sort = "FMode3Qty ASC";
            DataTable newTable = dataView.ToTable();
            return newTable;
        }

        /// <summary>
        /// 获取某条促销信息数据的满减投票数据（不能转价）
        /// </summary>
        /// <param name="drProm"></param>
        /// <returns></returns>
        private DataTable DoGetTabMode5(DataRow drProm, int iConFlag)
        {
            // Builds the tier table for mode 5 reductions. Every tier is a fixed amount, with no
            // type column and so no price-change option.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode5Chk", "B", false));
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode5Qty", "D", false, 18));
            dataTable.Columns.Add(Base.TableClass.CreateColumn("FMode5Money", "D", false, 18));

            // The base tier is always added, unlike in DoGetTabMode3. An empty FMode5Money makes
            // Convert.ToDecimal throw here.
            DataRow row = dataTable.NewRow();
            row["FMode5Chk"] = 1;
            if (iConFlag == 1)
                row["FMode5Qty"] = drProm["FCon1Qty"].ToString();
            else
                row["FMode5Qty"] = drProm["FCon3Qty"].ToString();//总数量
            row["FMode5Money"] = Convert.ToDecimal(drProm["FMode5Money"].ToString());
            dataTable.Rows.Add(row);

            // The second and third tiers are added only when FMode5Chk2 and FMode5Chk3 are true.
            if (drProm["FMode5Chk2"] != DBNull.Value)
            {
                if (Convert.ToBoolean(drProm["FMode5Chk2"]))
                {
                    row = dataTable.NewRow();
                    row["FMode5Chk"] = drProm["FMode5Chk2"];
                    row["FMode5Qty"] = drProm["FMode5Qty2"].ToString();
                    row["FMode5Money"] = Convert.ToDecimal(drProm["FMode5Money2"].ToString());
                    dataTable.Rows.Add(row);
                }
            }
            if (drProm["FMode5Chk3"] != DBNull.Value)
            {
                if (Convert.ToBoolean(drProm["FMode5Chk3"]))
                {
                    row = dataTable.NewRow();
                    row["FMode5Chk"] = drProm["FMode5Chk3"];
                    row["FMode5Qty"] = drProm["FMode5Qty3"].ToString();
                    row["FMode5Money"] = Convert.ToDecimal(drProm["FMode5Money3"].ToString());
                    dataTable.Rows.Add(row);
                }
            }

            dataTable.AcceptChanges();
            DataView dataView = dataTable.DefaultView;
            // Sorted by ascending quantity for the same highest-reached-tier selection.
            dataView.Sort = "FMode5Qty ASC";
            DataTable newTable = dataView.ToTable();
            return newTable;
        }

        #endregion

        #region [促销时间是否执行处理]
        /// <summary>
        /// Returns whether a promotion may run now. FOnlyDay limits it to weekdays listed in FDay,
        /// FOnlyTime to the window FBeginTime–FEndTime, and with neither set it always runs.
        /// </summary>
        private bool DoOnlyDay(DataRow drPromSale)
        {
            bool blnFOnlyDay = false;
            bool blnDayMatch = false;
            bool blnFOnlyTime = false;
            bool blnTimeMatch = false;
            if (drPromSale["FOnlyDay"] != DBNull.Value)
                blnFOnlyDay = Convert.ToBoolean(drPromSale["FOnlyDay"]);
            if (drPromSale["FOnlyTime"] != DBNull.Value)
                blnFOnlyTime = Convert.ToBoolean(drPromSale["FOnlyTime"]);

            if (blnFOnlyDay)
            {
                // The weekday comes from PosData.GetPosDateTime. FDay is searched for a digit, 1
                // for Monday up to 7 for Sunday. Example: FDay "135" matches Monday, Wednesday and
                // Friday.
                DayOfWeek dayofWeek = PosData.GetPosDateTime().DayOfWeek;
                string strDay = drPromSale["FDay"].ToString();
                switch (dayofWeek)
                {
                    case DayOfWeek.Monday:
                        if (strDay.Contains("1"))
                            blnDayMatch = true;
                        break;
                    case DayOfWeek.Tuesday:
                        if (strDay.Contains("2"))
                            blnDayMatch = true;
                        break;
                    case DayOfWeek.Wednesday:
                        if (strDay.Contains("3"))
                            blnDayMatch = true;
                        break;
                    case DayOfWeek.Thursday:
                        if (strDay.Contains("4"))
                            blnDayMatch = true;
                        break;
                    case DayOfWeek.Friday:
                        if (strDay.Contains("5"))
                            blnDayMatch = true;
                        break;
                    case DayOfWeek.Saturday:
                        if (strDay.Contains("6"))
                            blnDayMatch = true;
                        break;
                    case DayOfWeek.Sunday:
                        if (strDay.Contains("7"))
                            blnDayMatch = true;
                        break;
                    default: break;
                }
            }
            if (blnFOnlyTime)
            {
                // All three times are moved onto one fixed date at minute resolution, so only hour
                // and minute are compared. The window includes both ends. Example: 09:00–21:00
                // admits 21:00 but not 21:01. A window with begin later than end never matches.
                DateTime dtNow = Convert.ToDateTime("1990-01-01 " + PosData.GetPosDateTime().ToString("HH:mm") + ":00");
                DateTime dtBegin = Convert.ToDateTime("1990-01-01 " + Convert.ToDateTime(drPromSale["FBeginTime"]).ToString("HH:mm") + ":00");
                DateTime dtEnd = Convert.ToDateTime("1990-01-01 " + Convert.ToDateTime(drPromSale["FEndTime"]).ToString("HH:mm") + ":00");

                if (dtBegin <= dtNow && dtNow <= dtEnd)
                    blnTimeMatch = true;
            }
            bool flag = false;
            // Both limits need both matches. With only the weekday limit, the day must match;
            // blnTimeMatch is still false there, so the extra test always holds. With only the
            // time limit, the time must match.
            if (blnFOnlyDay && blnFOnlyTime)
            {
                if (blnDayMatch && blnTimeMatch)
                    flag = true;
            }
            else if (!blnFOnlyDay && !blnFOnlyTime)
            {
                flag = true;
            }
            else if (blnFOnlyDay && !blnFOnlyTime)
            {
                if (blnDayMatch && !blnTimeMatch)
                    flag = true;
            }
            else if (!blnFOnlyDay && blnFOnlyTime)
            {
                if (!blnDayMatch && blnTimeMatch)
                    flag = true;
            }
            return flag;
        }
        #endregion
    }
}
