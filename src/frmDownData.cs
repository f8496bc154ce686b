/*
 * Copies reference data from a remote server database into the local database on a background
 * thread and shows the progress in the form. sbDown_Click starts SynData on thread t. SynData
 * first checks the remote server's identity, then downloads a fixed sequence of tables. Each table
 * is either fully reloaded (GetSaveData, GetSaveDataEx) or, when chkGoods is checked, updated
 * incrementally by the Syn* methods, which fetch only rows changed since dtStart. Every step
 * advances the progress bar, and the first failing step ends the run, so tables after it keep
 * their old contents. Load fills DStart from the local t_DownTime; closing saves the ini settings
 * and can stop a running download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace POS
{
    public partial class frmDownData : BaseClass.frmBase
    {

        #region --参数

        /// <summary>
        /// Optional owning POS form. When it is set, it is refreshed after a successful download
        /// and reinitialised when the form closes with no download running.
        /// </summary>
        public frmPos myPos;
        /// <summary>
        /// Worker thread running SynData. sbDown_Click starts a new one only when no earlier thread
        /// is still alive, and FormClosing uses it to pause or abort a running download.
        /// </summary>
        private Thread t;
        /// <summary>
        /// Shop list read from the local t_Shop by whichever per-shop loop ran last. It is reread
        /// inside each of those loops, so no state carries over between them.
        /// </summary>
        private DataSet dsShop;
        /// <summary>
        /// Lower bound for every incremental query. Load replaces this value with the local
        /// last-download time, and SynData replaces it again from DStart when a run starts.
        /// </summary>
        private DateTime dtStart = Convert.ToDateTime("1900-1-1");
        #endregion

        #region --Constructor
        public frmDownData()
        {
            InitializeComponent();


        }
        #endregion

        #region --取服务器数据

        //取服务器基本数据
        private void SynData()
        {
            string ss = "";
            // All three values come from Set.INI in the application path; the remote server and
            // database named here are used only for the identity check and the server-time query.
            string ServerName = Class.SysVar.IniReadValue("Database", "RemoteServer", Class.SysVar.sPath + "Set.INI");
            string DBName = Class.SysVar.IniReadValue("Database", "RemoteDB", Class.SysVar.sPath + "Set.INI");
            string iServerID = Class.SysVar.IniReadValue("ServerList", "Server1", Class.SysVar.sPath + "Set.INI");
            // When no Server1 entry exists, the expected identity falls back to the RemoteServer
            // name.
            if (iServerID.Length == 0) iServerID = ServerName;


            Class.Base bDSBase = new Class.Base();
            DataSet dsTemp = bDSBase.GetRemoteDs("select * from t_DownTime", ServerName, DBName);
            // A failed query, an empty remote t_DownTime or a DBNull F_Server is treated as an
            // empty string, which fails the check below.
            if (dsTemp == null || dsTemp.Tables[0].Rows.Count == 0 || dsTemp.Tables[0].Rows[0]["F_Server"] == DBNull.Value) ss = ""; else ss = dsTemp.Tables[0].Rows[0]["F_Server"].ToString();



            // The download goes ahead only when the F_Server value stored in the remote t_DownTime
            // is non-empty and exactly equals the expected identity; otherwise nothing local is
            // touched.
            if (ss != iServerID || ss == "")
            {
                Class.BaseClass.YcMsg("远程服务器不合法,请联系供应商！");
            }
            else
            {
                // This lets SynData, which runs on t rather than the UI thread, set progress and
                // label properties directly without the cross-thread check raising.
                Control.CheckForIllegalCrossThreadCalls = false;

                try
                {
                //更新参数临时变量
                dtStart = DStart.DateTime;
                // Whatever GetNewData does with dtStart, it runs before any table is downloaded.
                Class.SysClass mysys = new Class.SysClass();
                mysys.GetNewData(dtStart);

                //取远程时间
                dsTemp = bDSBase.GetRemoteDs("select GetDate() as FDate", ServerName, DBName);
                // The server clock is read before downloading starts and is written to the local
                // t_DownTime only at the end. Rows changed on the server while this run is in
                // progress therefore have F_ReworkDate at or after this time and fall into the
                // next incremental run.
                DateTime tmpTime = Convert.ToDateTime(dsTemp.Tables[0].Rows[0][0]);

                string dataflag = Class.SysVar.sData;
                // sData holds one letter for each optional table group. The fixed allowance of 21
                // covers the 17 unconditional steps that advance the bar, plus the two extra steps
                // flag q can add. Example: sData "abq" with chkGoods checked gives Maximum 24 and
                // 17+1+1+3 = 22 steps; the bar is then filled at the end.
                progress.Maximum = dataflag.Length + 21;
                progress.Value = 0;
                lbFlag.Text = "正在下载资料，请稍待......";
                lbFlag.Update();
                this.Update();

                    // Steps run strictly in this order, and each one returns on failure. Tables
                    // reloaded before the failing step keep their new data, and tables after it
                    // keep their old data.
                    if (!GetSaveData("系统参数", "t_PosParm", 0)) return;
                    if (!GetSaveData("用户组资料", "t_PosUserGroup", 0)) return;
                    // ExecuteLocalSQL returns an error text, so a non-empty result counts as
                    // failure, just as it does inside GetSaveData.
                    if (PosData.ExecuteLocalSQL("delete from t_RightFormDetailOfUser").Length != 0) return;
                    if (!GetSaveData("用户资料", "t_PosUser", 0)) return;
                    if (!GetSaveData("用户所属店铺", "t_PosUserShop", 0)) return;
                    if (!GetSaveData("用户组权限", "t_PosRight", 0)) return;
                    if (!GetSaveData("明细权限1", "t_RightForm", 0)) return;
                    if (!GetSaveData("明细权限2", "t_RightFormDetail", 0)) return;
                    if (!GetSaveData("明细权限3", "t_RightFormDetailOfUser", 0)) return;

                    //下载标识
                    if (dataflag.Contains("a")) if (!GetSaveData("店铺资料", "t_Shop", 0)) return;
                    if (dataflag.Contains("b")) if (!GetSaveData("收银店资料", "t_ShopFlag", 0)) return;
                    if (dataflag.Contains("c")) if (!GetSaveData("部门资料", "t_DepartMent", 0)) return;
                    if (dataflag.Contains("d")) if (!GetSaveData("区域资料", "t_Area", 0)) return;
                    if (dataflag.Contains("e")) if (!GetSaveData("职位资料", "t_Position", 0)) return;
                    if (dataflag.Contains("f")) if (!GetSaveData("仓库资料", "t_StorageName", 0)) return;
                    if (dataflag.Contains("g")) if (!GetSaveData("员工资料", "t_Employee", 0)) return;

                    if (!GetSaveData("辅助尺码资料", "t_SizeTmp", 0)) return;
                    if (dataflag.Contains("h")) if (!GetSaveData("尺码组资料", "t_SizeGroup", 0)) return;
                    if (dataflag.Contains("i")) if (!GetSaveData("尺码资料", "t_Size", 0)) return;
                    if (dataflag.Contains("j")) if (!GetSaveData("计量单位资料", "t_Unit", 0)) return;
                    if (dataflag.Contains("k")) if (!GetSaveData("优惠券资料", "t_Boon", 0)) return;
                    if (dataflag.Contains("l")) if (!GetSaveData("店铺类型资料", "t_ShopType", 0)) return;
                    if (dataflag.Contains("m")) if (!GetSaveData("VIP类型资料", "t_VIPType", 0)) return;
                    if (dataflag.Contains("n"))
                    {
                        // A checked chkGoods switches the flagged groups from a full reload to an
                        // incremental update limited to rows changed since dtStart.
                        if (chkGoods.Checked)
                        {
                            if (!SynVipClient()) return;
                        }
                        else
                        {
                            if (!GetSaveData("VIP资料", "t_VIPClient", 0)) return;
                        }
                    }

                    if (!GetSaveData("收付款方式资料", "t_PayType", 0)) return;
                    if (!GetSaveData("核算项目类型资料", "t_ItemType", 0)) return;
                    if (!GetSaveData("核算项目资料", "t_Item", 0)) return;
                    if (!GetSaveData("班次资料", "t_BC", 0)) return;
                    if (dataflag.Contains("o")) if (!GetSaveData("供应商资料", "t_Provider", 0)) return;
                    if (dataflag.Contains("p")) if (!GetSaveData("客户资料", "t_Client", 0)) return;

                    if (dataflag.Contains("s"))
                    {
                        if (chkGoods.Checked)
                        {
                            if (!SynInfo("款式资料", "t_Style", "F_StyleNum")) return;
                        }
                        else
                        {
                            if (!GetSaveData("款式资料", "t_Style", 0)) return;
                        }

                    }
                    if (dataflag.Contains("t"))
                    {
                        if (chkGoods.Checked)
                        {
                            if (!SynInfo("颜色资料", "t_Color", "F_ColorNum")) return;
                        }
                        else
                        {
                            if (!GetSaveData("颜色资料", "t_Color", 0)) return;
                        }
                    }
                    if (dataflag.Contains("u"))
                    {
                        if (chkGoods.Checked)
                        {
                            if (!SynInfo("品牌资料", "t_Brand", "F_BrandNum")) return;
                        }
                        else
                        {
                            if (!GetSaveData("品牌资料", "t_Brand", 0)) return;
                        }
                    }

                  
                    // t_TypeParent, t_TypeGroup and t_TypeTmp are fully reloaded even when
                    // chkGoods is checked; only styles, colours, brands, goods and VIP clients
                    // have incremental paths.
                    if (dataflag.Contains("v")) if (!GetSaveData("区域资料", "t_TypeParent", 0)) return;
                    if (dataflag.Contains("w")) if (!GetSaveData("大类资料", "t_TypeGroup", 0)) return;
                    if (!GetSaveData("辅助小类资料", "t_TypeTmp", 0)) return;
                    if (dataflag.Contains("x")) if (!GetSaveData("小类资料", "t_Type", 0)) return;


                    if (dataflag.Contains("q"))
                    {
                        if (chkGoods.Checked)
                        {
                            // SynGoods must finish before the barcode and price steps. Those
                            // queries select goods by the same F_ReworkDate bound on the server,
                            // so the three stay consistent.
                            if (!SynGoods()) return;
                        }
                        else
                        {
                            if (!GetSaveData("货品资料", "t_Goods", 0)) return;
                        }

                        if (chkGoods.Checked)
                        {
                            if (!SynGoodsDetail()) return;
                        }
                        else
                        {
                            // Passing 1 keeps this full reload from advancing the bar.
                            if (!GetSaveData("货品条码资料", "t_GoodsDetail", 1)) return;
                        }


                        // An unchecked chkShop limits prices to this shop; a checked one loops
                        // over every shop in the local t_Shop, which flag a may have just
                        // reloaded.
                        if (!chkShop.Checked)
                        {
                            if (chkGoods.Checked)
                            {
                                if (!SynGoodsPrice()) return;
                            }
                            else
                            {
                                if (!GetSaveData("货品价格资料", "t_GoodsPrice", 1)) return;
                            }

                        }


                        else
                        {
                            if (chkGoods.Checked)
                            {
                                if (!SynAllGoodsPrice()) return;
                            }
                            else
                            {
                                if (!GetAllGoodsPrice()) return;
                            }

                        }

                    }

                    if (!GetSaveData("促销资料", "t_PromSale", 0)) return;
                    // Passing 1 keeps each of these promotion detail reloads from advancing the
                    // bar; only t_PromSale is counted.
                    if (!GetSaveData("促销货品资料", "t_PromSaleGoods", 1)) return;
                    if (!GetSaveData("促销部门资料", "t_PromSaleDept", 1)) return;
                    if (!GetSaveData("促销其它资料1", "t_PromMode1Goods", 1)) return;
                    if (!GetSaveData("促销其它资料2", "t_PromOtherGoods", 1)) return;
                    if (!GetSaveData("促销其它资料5", "t_PromSale5Goods", 1)) return;
                    if (!GetSaveData("促销其它资料6", "t_PromSale6Goods", 1)) return;  

                    if (!chkShop.Checked)
                    {
                        // The server query keeps only this shop's stock, while the delete clears
                        // every local stock row.
                        if (!GetSaveDataEx("库存资料", "Select * from t_StorageGoodsDetail Where F_ShopNum='" +  Class.SysVar.sShopID + "'", "Delete from t_StorageGoodsDetail")) return;
                    }
                    else
                    {
                        if (!SynAllGoodsStorage()) return;
                    }

                    // The grouping yields one row per YYMM. Each MIN is taken independently per
                    // column, so a single output row can combine values from different source
                    // rows.
                    string strSQL, strDelSQL;
                    //注意YYMM是关键字
                    strSQL = "SELECT MIN(F_Date) AS F_Date, MIN(F_GoodsNum) AS F_GoodsNum, MIN(F_ShopNum) " +
                        "AS F_ShopNum, MIN(F_StorageNum) AS F_StorageNum, MIN(F_SizeNum) AS F_SizeNum, MIN(F_Num) AS F_Num, YYMM, " +
                        "MIN(F_Price) AS F_Price FROM dbo.t_StorageCheck  WHERE F_ShopNum = '" + Class.SysVar.sShopID + "' AND F_Date >='" + dtStart.ToString() + "' GROUP BY YYMM";

                    // The local database takes Access-style #date# literals, while the server
                    // query uses a quoted string. Both use dtStart.ToString() in the current
                    // culture.
                    strDelSQL = "Delete from t_StorageCheck WHERE F_Date >=#" + dtStart.ToString() + "#";
                    if (!GetSaveDataEx("月结库存资料", strSQL, strDelSQL)) return;


                    // The error text is not checked here. If this write fails, the next Load reads
                    // the old time, and the next incremental run starts from that earlier point.
                    PosData.ExecuteLocalSQL("update t_DownTime set F_Time = '" + tmpTime.ToString() + "'");

                    //刷新内存
                    mysys = new Class.SysClass();
                    // With an owning POS form, only its status is refreshed; otherwise SysClass
                    // reloads its data from dtStart.
                    if (myPos != null)
                    {
                        myPos.RefresStatus();
                    }
                    else
                    {
                        mysys.GetNewData(dtStart);
                    }


                    lbFlag.Text = "正在处理脱机资料，请稍待...";
                    lbFlag.Update();


                    mysys.SynData(Class.SysVar.sPath);//同步
                    mysys.SynDataSale(Class.SysVar.sPath); //同步脱机后台上传过来的前台脱机销售数据（只可上传过来不可再传向后台，否则会死循环）


                    // The bar is filled here because the number of steps actually taken is usually
                    // below Maximum.
                    progress.Value = progress.Maximum;
                    lbFlag.Text = "资料下载完成！！";
                    lbFlag.Update();
                }
                catch (Exception ex)
                {
                    // SynData runs on t, so this aborts the running thread itself; the finally
                    // block below still runs before the thread ends.
                    Class.BaseClass.YcErrMsg(ex.Message);
                    t.Abort();
                }
                finally
                {
                    // Both buttons are re-enabled on every exit path, including a failed identity
                    // check that skips the try block.
                    sbDown.Enabled = true;
                    sbCancel.Enabled = true;
                }
            }

        }

        /// <summary>
        /// 下载服务器资料
        /// </summary>
        private bool GetSaveData(string sTag, string sTable, int iFlag)
        {
            // Full reload of one table. All remote rows are fetched and every row is marked Added,
            // so an adapter-style save inserts them instead of skipping them as Unchanged. The
            // local table is emptied only after the fetch. If the delete fails, false is returned
            // and the local table is left unchanged. If the insert fails, the table stays empty
            // and false stops SynData.
            string sql = "select * from " + sTable;
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
            }

            string strSQL = "delete from " + sTable;
            if (PosData.ExecuteLocalSQL(strSQL).Length != 0) return false;
            if (PosData.SaveLocalData(ds, sql).Length == 0)
            {
                Application.DoEvents();
                // Only iFlag 0 advances the bar; every other value leaves it unchanged, and such
                // steps are not counted in Maximum.
                if (iFlag == 0) progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 直接通过Sql来下载
        /// </summary>
        private bool GetSaveDataEx(string sTag, string strSQL, string strDelSQL)
        {
            // Works like GetSaveData but takes the caller's own select and delete statements, so
            // the reload can cover a filtered subset. It always advances the bar by one step.
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(strSQL, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
            }

            if (PosData.ExecuteLocalSQL(strDelSQL).Length != 0) return false;
            if (PosData.SaveLocalData(ds, strSQL).Length == 0)
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 下载所有门店的货品库存
        /// </summary>
        private bool SynAllGoodsStorage()
        {
            string strSQL, strDelSQL;
            DataSet dsTemp;
            Class.Base bDSBase = new Class.Base();

            //获取本地所有门店
            dsShop = PosData.GetLocalDataSet("SELECT F_ShopNum, F_ShopName FROM t_Shop ");

            foreach (DataRow dr in dsShop.Tables[0].Rows)
            {
                strSQL = "select * from t_StorageGoodsDetail Where F_ShopNum='" + dr["F_ShopNum"].ToString() + "'";

                lbFlag.Text = "正在下载门店:[" + dr["F_ShopNum"].ToString() + "]的货品库存表";
                lbFlag.Update();

                dsTemp = bDSBase.GetRemoteDs(strSQL, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);
                foreach (DataRow xrow in dsTemp.Tables[0].Rows)
                {
                    xrow.SetAdded();
                }

                strDelSQL = "Delete from t_StorageGoodsDetail Where F_ShopNum='" + dr["F_ShopNum"].ToString() + "'";

                if (PosData.ExecuteLocalSQL(strDelSQL).Length != 0) return false;

                if (PosData.SaveLocalData(dsTemp, strSQL).Length > 0) return false;

            }

            // The bar advances once for the whole loop, not once per shop.
            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }

        /// <summary>
        /// 同步VIP资料
        /// </summary>
        private bool SynVipClient()
        {
            // Only cards with a non-zero (or non-null) F_Flag that changed since dtStart are
            // fetched; local cards that match neither condition are kept.
            string sql = "Select * from t_VIPClient Where isnull(F_Flag,0) <>0 and F_ReworkDate >='" + dtStart.ToString() + "'";
            lbFlag.Text = "正在同步VIP卡资料";
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            // t_TmpNum serves as a scratch list of changed keys. Clearing it first ensures the
            // join delete below removes only keys from this run.
            PosData.ExecuteLocalSQL("Delete From t_TmpNum");

            DataSet dsTemp = PosData.GetLocalDataSet("Select F_Num from t_TmpNum");

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
                // Rows created with NewRow and added to the table are already in the Added state,
                // so the save inserts them without SetAdded.
                DataRow xrow = dsTemp.Tables[0].NewRow();
                xrow["F_Num"] = row["F_VIPNum"];
                dsTemp.Tables[0].Rows.Add(xrow);

            }
            PosData.SaveLocalData(dsTemp, "Select F_Num from t_TmpNum");
            // The join deletes the local copy of every fetched card, so the insert below replaces
            // those cards instead of adding them a second time.
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_VIPClient AS a INNER JOIN t_TmpNum AS b ON a.F_VIPNum = b.F_Num");


            // The always-false WHERE names t_VIPClient's columns without matching any existing
            // row.
            if (PosData.SaveLocalData(ds, "Select * from t_VIPClient Where 1=2").Length == 0)
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 直接通过服务器款号，颜色号更新
        /// </summary>
        private bool SynInfo(string sTag, string strtable, string strNum)
        {
            // Generic incremental update keyed by strNum. Example: SynInfo("颜色资料", "t_Color",
            // "F_ColorNum") fetches colours changed since dtStart, lists their F_ColorNum values
            // in t_TmpNum, deletes the matching local colours and then inserts the fetched rows.
            // strtable and strNum are placed into the SQL text as given.
            string sql = "select * from " + strtable + " where F_ReworkDate >='" + dtStart.ToString() + "'";
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            PosData.ExecuteLocalSQL("Delete From t_TmpNum");

            DataSet dsTemp = PosData.GetLocalDataSet("Select F_Num from t_TmpNum");

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
                DataRow xrow = dsTemp.Tables[0].NewRow();
                xrow["F_Num"] = row[strNum];
                dsTemp.Tables[0].Rows.Add(xrow);

            }
            PosData.SaveLocalData(dsTemp, "Select F_Num from t_TmpNum");
            // The key column name is used on the local table side only; on the scratch side the
            // column is always F_Num.
            PosData.ExecuteLocalSQL("DELETE a.* FROM " + strtable + " AS a INNER JOIN t_TmpNum AS b ON a." + strNum + " = b.F_Num");

            if (PosData.SaveLocalData(ds, "select * from " + strtable + " Where 1=2").Length == 0)
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 下载货品
        /// </summary>
        private bool SynGoods()
        {
            // Uses the same pattern as SynInfo, but with its own scratch table t_GoodsTmp, keyed
            // on F_GoodsNum.
            string sql = "select * from t_Goods where F_ReworkDate >='" + dtStart.ToString() + "'";
            lbFlag.Text = "正在同步货品资料";
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            //先删除
            PosData.ExecuteLocalSQL("Delete From t_GoodsTmp");

            DataSet dsTemp = PosData.GetLocalDataSet("Select F_GoodsNum from t_GoodsTmp");

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
                DataRow xrow = dsTemp.Tables[0].NewRow();
                xrow["F_GoodsNum"] = row["F_GoodsNum"];
                dsTemp.Tables[0].Rows.Add(xrow);

            }
            PosData.SaveLocalData(dsTemp, "Select F_GoodsNum from t_GoodsTmp");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_Goods AS a INNER JOIN t_GoodsTmp AS b ON a.F_GoodsNum = b.F_GoodsNum");

            if (PosData.SaveLocalData(ds, "select * from t_Goods Where 1=2").Length == 0)
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }


        //更新货品条码
        private bool SynGoodsDetail()
        {

            // Barcodes are selected through the server's t_Goods change date rather than a date of
            // their own. No local rows are deleted first; the fetched rows are only inserted.
            string sql = "select * from t_GoodsDetail where F_GoodsNum in  (select F_GoodsNum from t_Goods where F_ReworkDate>='" + dtStart.ToString() + "')";
            lbFlag.Text = "正在下载货品条码";
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
            }

            if (PosData.SaveLocalData(ds, "select * from t_GoodsDetail where 1=2").Length == 0)
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }

        /// <summary>
        /// 下本店货品价格表
        /// </summary>
        private bool SynGoodsPrice()
        {
            // Limited both to goods changed since dtStart and to this shop's number. As with
            // barcodes, the fetched rows are inserted without deleting any local price rows.
            string sql = "select * from t_GoodsPrice where F_GoodsNum in " +
                " (select F_GoodsNum from t_Goods where F_ReworkDate>='" + dtStart.ToString() + "') and F_ShopNum='" + Class.SysVar.sShopID + "'";

            lbFlag.Text = "正在下载本店货品价格表";
            lbFlag.Update();

            Class.Base bDSBase = new Class.Base();
            DataSet ds = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                row.SetAdded();
            }

            if (PosData.SaveLocalData(ds, "select * from t_GoodsPrice where 1=2").Length == 0)
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else return false;
        }


        /// <summary>
        /// 下载所有门店价格表，只取最新货品价格
        /// </summary>
        private bool SynAllGoodsPrice()
        {
            string sql;
            DataSet dsTemp;
            Class.Base bDSBase = new Class.Base();

            //获取本地所有门店
            dsShop = PosData.GetLocalDataSet("SELECT F_ShopNum, F_ShopName FROM t_Shop ");

            foreach (DataRow dr in dsShop.Tables[0].Rows)
            {
                // Same filter as SynGoodsPrice, run once per shop in the local t_Shop. The bar
                // advances once after the loop, and the first failed save returns false with the
                // earlier shops already written.
                sql = "select * from t_GoodsPrice where F_GoodsNum in " +
                                " (select F_GoodsNum from t_Goods where F_ReworkDate>='" + dtStart.ToString() + "') and F_ShopNum='" + dr["F_ShopNum"].ToString() + "'";

                lbFlag.Text = "正在下载门店:[" + dr["F_ShopNum"].ToString() + "]的货品价格表";
                lbFlag.Update();

                dsTemp = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);
                foreach (DataRow xrow in dsTemp.Tables[0].Rows)
                {
                    xrow.SetAdded();
                }

                if (PosData.SaveLocalData(dsTemp, "select * from t_GoodsPrice Where 1=2").Length > 0) return false;

            }

            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }

        //下载所有门店库存价格表
        private bool GetAllGoodsPrice()
        {
            string sql;
            DataSet dsTemp;
            Class.Base bDSBase = new Class.Base();

            //获取本地所有门店
            dsShop = PosData.GetLocalDataSet("SELECT F_ShopNum, F_ShopName FROM t_Shop ");

            foreach (DataRow dr in dsShop.Tables[0].Rows)
            {
                // Takes every price row for each shop with no date filter. The rows are inserted
                // without clearing t_GoodsPrice first.
                sql = "select * from t_GoodsPrice where F_ShopNum='" + dr["F_ShopNum"].ToString() + "'";

                lbFlag.Text = "正在下载门店:[" + dr["F_ShopNum"].ToString() + "]的货品价格表";
                lbFlag.Update();

                dsTemp = bDSBase.GetRemoteDs(sql, Class.SysVar.sRemotServer, Class.SysVar.sRemotDB);
                foreach (DataRow xrow in dsTemp.Tables[0].Rows)
                {
                    xrow.SetAdded();
                }

                if (PosData.SaveLocalData(dsTemp, "select * from t_GoodsPrice Where 1=2").Length > 0) return false;

            }

            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }





        #endregion

        #region --退出
        private void sbCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region --下载
        private void sbDown_Click(object sender, EventArgs e)
        {
            // A second click while a download is still running is ignored, so at most one SynData
            // thread runs at a time from this form.
            if (t != null && t.IsAlive) return;
            if (Class.BaseClass.YcMsgBox2("真的要将服务器基本数据下载到本地吗？") == DialogResult.No) return;
            // SynData runs off the UI thread, which keeps the form's own events, including
            // closing, responsive during the download.
            t = new Thread(new ThreadStart(this.SynData));
            t.Start();
        }
        #endregion

        #region --关闭前事件
        private void frmDownData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The server name and the all-shops choice are written before the running-thread
            // check, so they are saved even when the close is cancelled.
            Class.SysVar.IniWriteValue("Database", "RemoteServer", txtServer.Text, Class.SysVar.sPath + "Set.INI");

            string strAllShop = "0";
            if (chkShop.Checked) strAllShop = "1";
            Class.SysVar.IniWriteValue("Database", "AllShop", strAllShop, Class.SysVar.sPath + "Set.INI");

            if (t == null) return;
            if (t.IsAlive)
            {
                // The worker is paused while the question is shown. Answering No resumes it and
                // cancels the close; answering Yes resumes it and then aborts it.
                t.Suspend();
                if (Class.BaseClass.YcMsgBox2("你要中止当前的操作吗？") == DialogResult.No)
                {
                    t.Resume();
                    e.Cancel = true;
                }
                else
                {
                    t.Resume();
                    t.Abort();
                }

            }
            else
            {
                // The owning POS form is reinitialised only when a download thread exists and has
                // already finished.
                if (myPos != null) myPos.IniData();
            }

        }
        #endregion

        #region --启动
        private void frmDownData_Load(object sender, EventArgs e)
        {
            txtServer.Text = Class.SysVar.IniReadValue("Database", "RemoteServer", Class.SysVar.sPath + "Set.INI");
            // Reads the first row of the local t_DownTime and expects that row to exist with an
            // F_Time value, because SynData writes the last server time back to the same table.
            DataSet dsDownTime = PosData.GetLocalDataSet("select * from t_DownTime");
            dtStart = Convert.ToDateTime(dsDownTime.Tables[0].Rows[0]["F_Time"]);
            DStart.DateTime = dtStart;

            string strAllShop = Class.SysVar.IniReadValue("Database", "AllShop", Class.SysVar.sPath + "Set.INI");
            // Any value other than "1" leaves chkShop unchecked, as the designer set it.
            if (strAllShop == "1") chkShop.Checked = true;
        }
        #endregion

        #region--快捷键
        //快捷键
        private void frmDownData_KeyDown(object sender, KeyEventArgs e)
        {
            //退出
            if (e.KeyCode == Keys.Escape)
            {
                // Close goes through FormClosing, so Escape gets the same settings save and
                // running-download prompt as the close button.
                this.Close();
            }
            if (e.KeyCode == Keys.F1)
            {
                frmHelpMe mView = new frmHelpMe();
                // The help form is given this form's Name, and it is disposed as soon as the modal
                // dialog returns.
                mView.strName = this.Name;
                mView.ShowDialog();
                mView.Dispose();

            }
        }
        #endregion


        #region //销毁
        private void frmDownData_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion

        #region --本地表
        //判断本地表是否存在
        private bool TableExist(string sTable)
        {
            // Opens a separate ADO connection to the local database and scans the catalog's tables
            // one by one. The name comparison is exact and case-sensitive, and the connection is
            // closed before returning.
            ADOX.Catalog catalog = new ADOX.CatalogClass();
            ADODB.Connection conn = new ADODB.ConnectionClass();
            conn.Open(Class.SysVar.LocalConStr(), null, null, -1);
            catalog.ActiveConnection = conn;

            bool bExist = false;
            int iCount = catalog.Tables.Count;
            for (int i = 0; i < iCount; i++)
            {
                if (catalog.Tables[i].Name == sTable)
                {
                    bExist = true;
                    break;
                }
            }
            conn.Close();
            return bExist;
        }

        //根据数据集生成本地表
        private void GenColumn(DataSet ds)
        {
            string strSQL = "";
            string strType = "";
            foreach (DataTable table in ds.Tables)
            {
                // Builds one CREATE TABLE per DataTable from its column types. Example: a table T
                // with F_Id (Int32) and F_UnitName (String) gives "Create table T(F_Id
                // Integer,F_UnitName varchar(240))".
                strSQL = "Create table " + table.TableName + "(";
                foreach (DataColumn col in table.Columns)
                {
                    // A type missing from this switch keeps the strType of the previous column;
                    // for the first column that is an empty string.
                    switch (col.DataType.ToString())
                    {
                        case "System.String":
                            if (col.ColumnName == "F_UnitName") strType = "varchar(240)";
                            else strType = "varchar(60)";
                            break;
                        case "System.DateTime":
                            strType = "datetime";
                            break;
                        case "System.Decimal":
                            strType = "Number";
                            break;
                        case "System.Int32":
                            strType = "Integer";
                            break;
                        case "System.Int16":
                            strType = "Integer";
                            break;
                        case "System.Boolean":
                            strType = "bit";
                            break;
                    }
                    strSQL = strSQL + col.ColumnName + " " + strType + ",";
                }
                // Drops the trailing comma left by the last column before the closing parenthesis
                // is added.
                strSQL = strSQL.Remove(strSQL.Length - 1) + ")";
                // The error text returned by ExecuteLocalSQL is not checked, so the loop continues
                // with the next table even if this one fails.
                PosData.ExecuteLocalSQL(strSQL);
            }
        }
        #endregion
    }
}
