/*
 * Shared POS services: permission and parameter lookups, bill numbering, data transfer between the
 * local Access database and the servers, month-end checks, logging, money rounding, customer
 * display and cash drawer, SMS queueing, and login or lock dialogs. Queries go through small
 * helpers that pick a source: PosData for session data, the local database, the current server, or
 * headquarters. The helpers turn any exception into null, so callers test for null instead of
 * catching. SynData2 runs SynDataSale before SynData, so offline sales go up before the local
 * reference tables are replaced. Shop, user and connection state come from SysVar's static fields,
 * which its static constructor fills from Set.INI.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace POS.Class
{
    /// <summary>
    /// 系统公用类: 权限、参数、单号、本地同步、月结、日志、取舍、设备、短信、登录与锁定
    /// </summary>
    public class SysClass
    {
        /// <summary>程序版本号(与数据库 t_SoftInfo.F_Version 比较)</summary>
        public const string Version = "7.5";

        // 带参数(@p0, @p1 ...)查询, 出错返回 null. Get: 前台数据(随联机/脱机); Loc: 本地库; Cur: 当前服务器; Hq: 总部
        internal static DataTable Get(string sql, params object[] args)
        {
            // Only the first result table is returned. Any failure, including a result with no
            // tables, yields null.
            try { return PosData.Query(sql, args).Tables[0]; }
            catch { return null; }
        }

        /// <summary>
        /// When local is true, the local database connection string is used and server and db are
        /// ignored. Otherwise the connection string is built from server and db. Errors become
        /// null, as in Get.
        /// </summary>
        static DataTable GetAt(bool local, string server, string db, string sql, params object[] args)
        {
            try { return Base.Fill(local, local ? SysVar.LocalConStr() : Base.ConStr(server, db), sql, args).Tables[0]; }
            catch { return null; }
        }

        /// <summary>
        /// Loc reads the local database. Cur reads the current server, which SysVar sets to
        /// headquarters online and to LocalServer offline. Hq always reads headquarters.
        /// </summary>
        static DataTable Loc(string sql, params object[] args) { return GetAt(true, null, null, sql, args); }
        static DataTable Cur(string sql, params object[] args) { return GetAt(false, SysVar.sServer, SysVar.sDB, sql, args); }
        static DataTable Hq(string sql, params object[] args) { return GetAt(false, SysVar.sRemotServer, SysVar.sRemotDB, sql, args); }

        // 当前服务器执行, 出错提示
        static bool CurExec(string sql, params object[] args)
        {
            // Unlike the query helpers, this shows a failure to the user through YcErrMsg and
            // returns false, so callers can stop a multi-step sequence.
            try { Base.Exec(false, Base.ConStr(SysVar.sServer, SysVar.sDB), sql, args); return true; }
            catch (Exception e) { BaseClass.YcErrMsg(e.Message); return false; }
        }

        /// <summary>
        /// Reads a database flag value. Null and DBNull are false and a bool is used as is. Numeric
        /// text is true when nonzero, so "1" and "-1" are true and "0" is false. Otherwise only
        /// text that parses as True counts as true.
        /// </summary>
        static bool IsTrue(object o)
        {
            if (o == null || o == DBNull.Value) return false;
            if (o is bool) return (bool)o;
            string s = o.ToString().Trim();
            decimal d;
            if (decimal.TryParse(s, out d)) return d != 0;
            bool b;
            return bool.TryParse(s, out b) && b;
        }

        #region 权限
        /// <summary>用户 uid 所属组在 t_PosRight 中名为 right 的权限列为真</summary>
        public bool GetRight(string uid, string right)
        {
            // Joins the user to the permission row of their group and reads only the first row. An
            // unknown uid, or a group with no permission row, has no rights.
            DataTable dt = Get("select b.* from t_PosUser a inner join t_PosRight b on a.F_Group = b.F_Group where a.F_UID = @p0", uid);
            if (dt == null || dt.Rows.Count == 0) return false;
            // Matches the column name ignoring case. An unknown permission name returns false
            // instead of throwing.
            foreach (DataColumn c in dt.Columns)
                if (string.Equals(c.ColumnName, right, StringComparison.OrdinalIgnoreCase))
                    return IsTrue(dt.Rows[0][c]);
            return false;
        }

        /// <summary>当前登录用户的权限</summary>
        public bool TestRight(string right)
        {
            return GetRight(SysVar.sUID, right);
        }
        #endregion

        #region 参数
        /// <summary>t_PosParm 中名为 parm 的参数列为真</summary>
        public bool GetBoolParm(string parm)
        {
            // t_PosParm is read as one row of flag columns, and only the first row counts. An
            // empty table or a failed read makes every parameter false.
            DataTable dt = Get("select * from t_PosParm");
            if (dt == null || dt.Rows.Count == 0) return false;
            foreach (DataColumn c in dt.Columns)
                if (string.Equals(c.ColumnName, parm, StringComparison.OrdinalIgnoreCase))
                    return IsTrue(dt.Rows[0][c]);
            return false;
        }
        #endregion

        #region 单号
        // 单号: 店铺号 + 年(yy) + 类别 + 月日(MMdd) [+ 收银点] + 4位流水
        static string NextBill(string head, params DataTable[] sets)
        {
            // Keeps only numbers that are head plus exactly four digits, and takes the highest
            // serial across all tables. For example, serials up to 0007 give head + "0008". Null
            // tables from failed queries are skipped, and no matches gives 0001. Serial 9999
            // formats as 10000.
            int max = 0;
            foreach (DataTable dt in sets)
            {
                if (dt == null) continue;
                foreach (DataRow r in dt.Rows)
                {
                    string s = r[0].ToString();
                    int n;
                    if (s.Length == head.Length + 4 && s.StartsWith(head) && int.TryParse(s.Substring(head.Length), out n) && n > max)
                        max = n;
                }
            }
            return head + (max + 1).ToString("0000");
        }

        /// <summary>联机: 服务器上该类单据(LS 销售, DJ 订金单, CZ 充值)的下一个单号</summary>
        public string GetMaxBill(string prefix)
        {
            // Server time is used for the number, with the local clock as fallback when the server
            // cannot be reached.
            DateTime now = SysVar.GetDateTime();
            string head = SysVar.sShopID + now.ToString("yy") + prefix + now.ToString("MMdd");
            // The prefix picks the table: DJ for t_PosOrderBill, CZ for t_VIPMRecord, PD for
            // t_CheckInput and TS for t_StockBackInput. LS and any other prefix use t_Pos.
            string table = prefix == "DJ" ? "t_PosOrderBill" : prefix == "CZ" ? "t_VIPMRecord" : prefix == "PD" ? "t_CheckInput" : prefix == "TS" ? "t_StockBackInput" : "t_Pos";
            // The like pattern plus the length filter limit max() to today's bills in this format.
            // With equal lengths, the text maximum is also the highest serial. No match returns
            // one NULL row, which gives 0001. A failed query becomes an exception; without it the
            // series would restart at 0001.
            DataTable dt = Cur("select max(F_BillNum) from " + table + " where F_BillNum like @p0 and len(F_BillNum) = @p1", head + "%", head.Length + 4);
            if (dt == null) throw new Exception("获取单号失败！");
            return NextBill(head, dt);
        }

        /// <summary>脱机: 本地库(t_Bill/t_Pos)中该日期的下一个单号</summary>
        public string GetLocalMaxBill(DateTime date)
        {
            // Offline numbers add the till tag sTag after the date, so each till gets its own
            // series. Both t_Bill and t_Pos are scanned, and the highest serial in either wins.
            string head = SysVar.sShopID + date.ToString("yy") + "LS" + date.ToString("MMdd") + SysVar.sTag;
            return NextBill(head,
                Loc("select F_BillNum from t_Bill where F_BillNum like @p0", head + "%"),
                Loc("select F_BillNum from t_Pos where F_BillNum like @p0", head + "%"));
        }
        #endregion

        #region 本地同步
        /// <summary>本地库中还有未上传的销售单</summary>
        public bool TestLocalBill()
        {
            // Any row in local t_Pos is a pending offline sale, since SynDataSale deletes each
            // bill locally once the server has it. A failed read reports none.
            DataTable dt = Loc("select count(*) from t_Pos");
            return dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Pairs a one-character flag with a headquarters table. SysVar.sData holds the flags of
        /// tables to download, and this array's order sets the order of the all-tables string.
        /// </summary>
        static readonly string[,] Flags = {
            {"1","t_PosParm"},{"2","t_PosUserGroup"},{"3","t_PosUser"},{"4","t_PosUserShop"},{"5","t_PosRight"},
            {"6","t_RightForm"},{"7","t_RightFormDetail"},{"8","t_RightFormDetailOfUser"},{"a","t_Shop"},{"b","t_ShopFlag"},
            {"c","t_DepartMent"},{"d","t_Area"},{"e","t_Position"},{"f","t_StorageName"},{"g","t_Employee"},{"h","t_SizeGroup"},
            {"i","t_Size"},{"j","t_Unit"},{"k","t_Boon"},{"l","t_ShopType"},{"m","t_VIPType"},{"n","t_VIPClient"},
            {"o","t_Provider"},{"p","t_Client"},{"q","t_Goods"},{"s","t_Style"},{"t","t_Color"},{"u","t_Brand"},
            {"v","t_TypeParent"},{"w","t_TypeGroup"},{"x","t_Type"},{"y","t_PromSale"}};

        /// <summary>
        /// 求自 dtStart 以来总部有变动的资料, 把对应标志写入 SysVar.sData.
        /// 首次(1900年前)全部下载; 表无 F_ReworkDate 或查询失败时也下载.
        /// </summary>
        public void GetNewData(DateTime dtStart)
        {
            string all = "", sql = "";
            for (int i = 0; i < Flags.GetLength(0); i++) all += Flags[i, 0];
            // Starts with every flag, so each early return below leaves a full download requested.
            SysVar.sData = all;
            // A start date on or before the 1900 cutoff means no earlier sync, so everything is
            // downloaded.
            if (dtStart <= new DateTime(1900, 1, 1)) return;
            // Finds tables that have an F_ReworkDate column. Tables without it cannot be checked
            // for changes and are always flagged.
            DataTable cols = Hq("select TABLE_NAME from INFORMATION_SCHEMA.COLUMNS where lower(COLUMN_NAME) = 'f_reworkdate'");
            if (cols == null) return;
            string s = "";
            // Builds one union-all query with one count per checkable table. For example: select
            // 'q' as F_Flag, count(*) as F_Count from t_Goods where F_ReworkDate >= @p0.
            for (int i = 0; i < Flags.GetLength(0); i++)
            {
                bool has = false;
                foreach (DataRow r in cols.Rows) has |= string.Equals(r[0].ToString(), Flags[i, 1], StringComparison.OrdinalIgnoreCase);
                if (!has) s += Flags[i, 0];
                else sql += (sql == "" ? "" : " union all ") + "select '" + Flags[i, 0] + "' as F_Flag, count(*) as F_Count from " + Flags[i, 1] + " where F_ReworkDate >= @p0";
            }
            if (sql == "") return;
            DataTable dt = Hq(sql, dtStart);
            // If the count query fails, the full flag list set earlier stays.
            if (dt == null) return;
            foreach (DataRow r in dt.Rows)
                if (Convert.ToInt32(r[1]) > 0) s += r[0].ToString();
            // The result lists the always-flagged tables first, then the changed ones in query row
            // order.
            SysVar.sData = s;
        }

        /// <summary>
        /// Tables copied to the local database for offline login and permissions. They are
        /// processed in this order.
        /// </summary>
        static readonly string[] UserTables = { "t_PosParm", "t_PosUserGroup", "t_PosUser", "t_PosUserShop", "t_PosRight", "t_Shop" };

        /// <summary>把总部的参数、用户、权限、店铺资料同步到本地库(脱机登录与权限用); 总部连不上时不变</summary>
        public void SynData(string path)
        {
            foreach (string t in UserTables)
            {
                // A headquarters read failure returns at once. Tables already processed stay
                // replaced and later ones are left untouched.
                DataTable dt = Hq("select * from " + t);
                if (dt == null) return;
                DataSet ds = dt.DataSet;
                // Marking each row Added makes the save insert it instead of treating it as
                // unchanged.
                foreach (DataRow r in dt.Rows) r.SetAdded();
                // The local table is emptied first, and the rows are saved only when the delete
                // returns an empty string. The where 1=2 select matches no rows, so it supplies
                // only the column layout.
                if (PosData.ExecuteLocalSQL("delete from " + t) == "")
                    PosData.SaveLocalData(ds, "select * from " + t + " where 1=2");
            }
        }

        /// <summary>
        /// The four tables of one sale, all keyed by F_BillNum. A bill is copied across all four
        /// together.
        /// </summary>
        static readonly string[] SaleTables = { "t_Pos", "t_PosDetail", "t_PosProm", "t_PosShare" };

        /// <summary>联机时把本地库的脱机销售单上传到当前服务器(已存在的单跳过), 更新库存后从本地删除; 只上传不下传</summary>
        public void SynDataSale(string path)
        {
            // Runs only online (iConnect 0).
            if (SysVar.iConnect != 0) return;
            DataTable bills = Loc("select F_BillNum from t_Pos");
            if (bills == null) return;
            foreach (DataRow br in bills.Rows)
            {
                string bill = br[0].ToString();
                // Checks whether the bill is already on the server. If it is, the bill is not sent
                // again but is still deleted locally below. Any failure returns and leaves this
                // bill and later ones local for the next run.
                DataTable on = Cur("select count(*) from t_Pos where F_BillNum = @p0", bill);
                if (on == null) return;
                if (Convert.ToInt32(on.Rows[0][0]) == 0)
                {
                    DataSet[] sets = new DataSet[SaleTables.Length];
                    string[] sqls = new string[SaleTables.Length];
                    // Reads the bill's rows from each sale table and marks them Added so the save
                    // inserts them. Each is paired with an empty-result select that supplies the
                    // schema.
                    for (int i = 0; i < SaleTables.Length; i++)
                    {
                        DataTable dt = Loc("select * from " + SaleTables[i] + " where F_BillNum = @p0", bill);
                        if (dt == null) return;
                        foreach (DataRow r in dt.Rows) r.SetAdded();
                        sets[i] = dt.DataSet;
                        sqls[i] = "select * from " + SaleTables[i] + " where 1=2";
                    }
                    // All four tables go to the server in one Base.Save call. On error the bill
                    // stays local and syncing stops.
                    try { Base.Save(false, Base.ConStr(SysVar.sServer, SysVar.sDB), sets, sqls); }
                    catch (Exception e) { BaseClass.YcErrMsg(e.Message); return; }
                    // Updates server stock for the bill with type LS. If that fails, the local
                    // rows are kept and syncing stops.
                    if (!CurExec("sp_UpdateStorage 'LS', @p0", bill)) return;
                }
                // Local rows are deleted table by table after the server has the bill. A failure
                // stops syncing and leaves the remaining rows, and the next run sees the bill on
                // the server and retries only the delete.
                foreach (string t in SaleTables)
                    try { Base.Exec(true, SysVar.LocalConStr(), "delete from " + t + " where F_BillNum = @p0", bill); }
                    catch { return; }
            }
        }

        /// <summary>刷新: 上传本地脱机单并同步本地资料</summary>
        public void SynData2(string path)
        {
            SynDataSale(path);
            SynData(path);
        }
        #endregion

        #region 月结、查询日期、日志
        /// <summary>该日期所在月份已月结(t_StorageCheckMain 有本店或全部店铺该月 YYMM 的记录)</summary>
        public static bool IsMonthCheck(DateTime date)
        {
            // YYMM is matched as yyyyMM text; a date in month 3 gives the four-digit year followed
            // by 03. A row counts when there is no F_ShopNum column, the shop is blank, or it is
            // this shop. A failed query counts as not closed.
            DataTable dt = Get("select * from t_StorageCheckMain where YYMM = @p0", date.ToString("yyyyMM"));
            if (dt == null) return false;
            foreach (DataRow r in dt.Rows)
                if (!dt.Columns.Contains("F_ShopNum") || r["F_ShopNum"].ToString() == "" || r["F_ShopNum"].ToString() == SysVar.sShopID)
                    return true;
            return false;
        }

        /// <summary>查询日期是否合法</summary>
        public bool TestQueryDate(DateTime dtStart, DateTime dtEnd)
        {
            if (dtStart > dtEnd)
            {
                BaseClass.YcMsg("开始日期不能大于结束日期！");
                return false;
            }
            return true;
        }

        /// <summary>写操作日志 t_OperateLog</summary>
        public static void WriteRecord(string form, string action)
        {
            // Goes through CurExec, so a logging failure shows a message but does not throw. The
            // timestamp is server time.
            CurExec("insert into t_OperateLog(F_Date, F_ShopNum, F_UID, F_UName, F_Form, F_Action) values(@p0, @p1, @p2, @p3, @p4, @p5)",
                SysVar.GetDateTime(), SysVar.sShopID, SysVar.sUID, SysVar.sUName, form, action);
        }
        #endregion

        #region 取舍、库存、版本、打印
        /// <summary>
        /// 金额取舍: tiny 为保留的小数位数(0 到元, 1 到角, 2 到分);
        /// keep 为方式: 0 四舍五入, 1 舍去, 2 进位.
        /// </summary>
        public decimal GetTiny(decimal value, int tiny, int keep)
        {
            // tiny is clamped to 0–4, and f becomes 10 to the power tiny; tiny 2 gives 100.
            if (tiny < 0) tiny = 0;
            if (tiny > 4) tiny = 4;
            decimal f = 1;
            for (int i = 0; i < tiny; i++) f *= 10;
            switch (keep)
            {
                // Truncate drops digits toward zero. With tiny 1, 12.37 becomes 123.7, then 123,
                // then 12.3.
                case 1: return decimal.Truncate(value * f) / f;
                // Rounds away from zero. With tiny 1, 12.31 becomes 123.1, then 124, then 12.4;
                // -12.31 becomes -12.4 through Floor.
                case 2: return (value < 0 ? decimal.Floor(value * f) : decimal.Ceiling(value * f)) / f;
                // Any other keep value rounds half away from zero. With tiny 1, 12.25 gives 12.3,
                // where banker's rounding would give 12.2.
                default: return Math.Round(value, tiny, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>本店该仓库该货品库存不足 qty 时提示并返回 false</summary>
        public bool TestStorageQty(string storageNum, string goodsNum, string goodsName, int qty)
        {
            // Sums every detail row for this shop, warehouse and goods. A sum over no rows is
            // DBNull and is read as 0 stock. A failed query returns true.
            DataTable dt = Get("select sum(F_Num) from t_StorageGoodsDetail where F_ShopNum = @p0 and F_StorageNum = @p1 and F_GoodsNum = @p2",
                SysVar.sShopID, storageNum, goodsNum);
            if (dt == null || dt.Rows.Count == 0) return true;
            decimal n = dt.Rows[0][0] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0][0]);
            if (n >= qty) return true;
            BaseClass.YcMsg("货品【" + goodsName + "】库存不足，当前库存为" + n.ToString("0") + "！");
            return false;
        }

        /// <summary>程序版本与当前帐套数据库版本(t_SoftInfo.F_Version)一致</summary>
        public bool DoCheckVersion()
        {
            // Compares the trimmed first-row version text exactly with Version. A failed query or
            // an empty table counts as a mismatch.
            DataTable dt = Cur("select F_Version from t_SoftInfo");
            return dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString().Trim() == Version;
        }

        /// <summary>把销售单主表、明细交给打印, 返回明细行数</summary>
        public int SetPosPrintData(DataSet dsMaster, DataSet dsDetail, string vipName, string printUid, string formName)
        {
            // Works on copies, so the caller's tables are not changed by the added columns. Every
            // master row gets the member name and printer uid.
            DataSet ds = new DataSet(formName);
            DataTable m = dsMaster.Tables[0].Copy();
            m.TableName = "t_Pos";
            if (!m.Columns.Contains("F_VIPName")) m.Columns.Add("F_VIPName");
            if (!m.Columns.Contains("F_PrintUid")) m.Columns.Add("F_PrintUid");
            foreach (DataRow r in m.Rows) { r["F_VIPName"] = vipName; r["F_PrintUid"] = printUid; }
            ds.Tables.Add(m);
            DataTable d = dsDetail.Tables[0].Copy();
            d.TableName = "t_PosDetail";
            ds.Tables.Add(d);
            // The table names t_Pos and t_PosDetail match what SysVar.NoCtlPrintWrite looks for in
            // sysPrint.dsPrint.
            new global::BaseClass.sysPrint().SetPrintData(ds);
            return d.Rows.Count;
        }
        #endregion

        #region 设备
        /// <summary>
        /// Does nothing unless Set.INI [Database] SetLED is 1. A blank LEDPort uses COM1, and kind
        /// tells the display which figure to show.
        /// </summary>
        static void Led(string kind, string value)
        {
            string ini = SysVar.sPath + "Set.INI";
            if (SysVar.IniReadValue("Database", "SetLED", ini) != "1") return;
            string port = SysVar.IniReadValue("Database", "LEDPort", ini);
            Devices.LedDisplay.Show(port == "" ? "COM1" : port, kind, value);
        }

        /// <summary>顾客显示屏: 找零</summary>
        public void SetLDDif(string value) { Led("Dif", value); }
        /// <summary>顾客显示屏: 总额</summary>
        public void SetLDTotal(string value) { Led("Total", value); }
        /// <summary>顾客显示屏: 现金</summary>
        public void SetLDMoney(string value) { Led("Money", value); }

        /// <summary>打开钱箱(本地参数 CashBox=1), 钱箱接在打印口 LPT</summary>
        public void SetCom()
        {
            // Opens the drawer only when CashBox is 1. A blank LPT setting gives LPT1; otherwise
            // the number is appended, so 2 gives LPT2.
            string ini = SysVar.sPath + "Set.INI";
            if (SysVar.IniReadValue("Database", "CashBox", ini) != "1") return;
            string lpt = SysVar.IniReadValue("Database", "LPT", ini);
            Devices.CashDrawer.Open("LPT" + (lpt == "" ? "1" : lpt));
        }
        #endregion

        #region 短信
        /// <summary>会员手机号</summary>
        public string DoGetTelByVIPNum(string vipNum)
        {
            // Returns the trimmed phone of the first matching member. No match or a failed query
            // gives an empty string.
            DataTable dt = Get("select F_Tel from t_VIPClient where F_VIPNum = @p0", vipNum);
            return dt == null || dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString().Trim();
        }

        /// <summary>记录待发短信(t_SmsSend, 每个号码一行, 同批共用 F_SmsID), id 返回批号</summary>
        public bool DoSaveSms(string text, string[] names, string[] mobiles, int kind, ref decimal id)
        {
            // The batch number is the current maximum plus 1, or 1 when t_SmsSend is empty. id is
            // set before any insert runs.
            DataTable dt = Cur("select isnull(max(F_SmsID), 0) + 1 from t_SmsSend");
            if (dt == null) return false;
            id = Convert.ToDecimal(dt.Rows[0][0]);
            // Writes one row per mobile, all with the same id. Names are matched by index and are
            // blank when names is null or shorter. An insert failure returns false and leaves
            // earlier rows written.
            for (int i = 0; i < mobiles.Length; i++)
            {
                string name = names != null && i < names.Length ? names[i] : "";
                if (!CurExec("insert into t_SmsSend(F_SmsID, F_Date, F_ShopNum, F_UID, F_Name, F_Mobile, F_Content, F_Kind, F_Flag) values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 0)",
                    id, SysVar.GetDateTime(), SysVar.sShopID, SysVar.sUID, name, mobiles[i], text, kind))
                    return false;
            }
            return true;
        }

        /// <summary>标记该批短信已发送</summary>
        public void DoUpFlag(decimal id)
        {
            // Marks every row of the batch as sent; rows are stored with F_Flag 0 by DoSaveSms.
            CurExec("update t_SmsSend set F_Flag = 1 where F_SmsID = @p0", id);
        }
        #endregion

        #region 登录、锁定
        /// <summary>登录(bReLogin: 系统运行中重新登录, 可取消而保留原用户). 成功返回 1, 否则 0</summary>
        public int ReLogin(bool bReLogin)
        {
            // Opens the dialog in normal mode with Cancel allowed; only the title changes for a
            // re-login. OK returns 1 and any other result returns 0.
            using (frmLogin f = new frmLogin())
            {
                f.bLock = false;
                f.bCanCancel = true;
                if (bReLogin) f.Text = "重新登录";
                return f.ShowDialog() == DialogResult.OK ? 1 : 0;
            }
        }

        /// <summary>锁定系统: 只有当前用户输入正确密码才解锁(bCanCancel 为真时可取消). 解锁返回 true</summary>
        public bool LockSys(bool bCanCancel)
        {
            // Opens the same dialog in lock mode. Whether Cancel is allowed is left to the caller.
            using (frmLogin f = new frmLogin())
            {
                f.bLock = true;
                f.bCanCancel = bCanCancel;
                return f.ShowDialog() == DialogResult.OK;
            }
        }
        #endregion
    }
}
