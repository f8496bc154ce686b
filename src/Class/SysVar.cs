/*
 * Holds the program's session state in static fields, and the static constructor loads them from
 * Set.INI in the program folder before the class is first used. The INI helpers read and rewrite
 * the file line by line as UTF-8, match section and key names ignoring case, and resolve the file
 * name itself ignoring case. Other helpers ask the current server for its clock and for shop
 * facts. The instance part builds a plain-text receipt from the sale tables and t_PosPrint
 * settings, writes it to a file, then sends it to a printer port. NoCtlPrintWrite must run before
 * NoCtlPrintPos on the same instance, because the file path is kept in an instance field.
 * Real-time transfer events are appended as tab-separated lines to a log file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace POS.Class
{
    /// <summary>
    /// 系统变量: 当前会话(门店、用户、服务器、数据库)与本地参数 Set.INI 的读写
    /// </summary>
    public class SysVar
    {
        #region 会话与参数
        /// <summary>程序目录(带结尾分隔符)</summary>
        public static string sPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        /// <summary>本地库 PosData.mdb 所在目录</summary>
        public static string sLocDBPath = sPath + "LocalData" + Path.DirectorySeparatorChar;
        /// <summary>当前服务器/数据库(联机为总部, 脱机为 LocalServer)</summary>
        public static string sServer = "", sDB = "";
        /// <summary>总部服务器/数据库</summary>
        public static string sRemotServer = "", sRemotDB = "";
        /// <summary>数据库密码(用户 sa)</summary>
        public static string sPwd = "";
        /// <summary>
        /// sTag identifies the till. It becomes part of offline bill numbers and keys the daily
        /// close in PosDayEnd.
        /// </summary>
        public static string sShopID = "", sShopName = "", sShopTel = "", sTag = "";
        public static string sUID = "", sUName = "", sGroup = "";
        /// <summary>待下载资料的标志(SysClass.GetNewData 设置)</summary>
        public static string sData = "";
        /// <summary>"0" 直接打印, "1" 预览</summary>
        public static string sPrint = "0";
        /// <summary>0 联机, 1 脱机</summary>
        public static int iConnect = 0;
        /// <summary>0 自营, 其它 加盟</summary>
        public static int iVersionFlag = 0;
        /// <summary>1 繁体界面</summary>
        public static int iMulti_Lan = 0;
        /// <summary>
        /// LoadSettings keeps intDetectTime at 10 or more and iRefreshTime within 30–1440, with 60
        /// as its fallback.
        /// </summary>
        public static int iRefreshTime = 60, intDetectTime = 10;
        public static bool bOpenRefresh = false;
        public static string strSysSchemeNum = "";
        public static string strOpenPrint = "0", strPrintMode = "0", strPosHotkey = "0", strSetProm = "1", strAutoDetect = "0";
        public static string strSmsIsReg = "0", strSmsID = "", strSmsPSW = "", strSmsSign = "";
        public static string strSendSMS = "0", strFullMoneySendSms = "0", strConsumeSendSms = "0";
        public static string SoftName = "", SoftSName = "", Tel1 = "", Tel2 = "", Url = "";

        /// <summary>报表数据源连接串(当前服务器)</summary>
        public static string sCon { get { return Base.ConStr(sServer, sDB); } }

        /// <summary>
        /// Field initializers run first, so sPath and sLocDBPath are already set when the settings
        /// are read.
        /// </summary>
        static SysVar() { LoadSettings(); }

        /// <summary>
        /// 读 Set.INI 到系统变量(程序启动时调用)
        /// </summary>
        public static void LoadSettings()
        {
            string ini = sPath + "Set.INI";
            sRemotServer = IniReadValue("Database", "RemoteServer", ini);
            // The database name is the headquarters one even offline; only sServer switches.
            sRemotDB = sDB = IniReadValue("Database", "RemoteDB", ini);
            sPwd = IniReadValue("Database", "Password", ini);
            // Only the exact text "1" means offline. Anything else, including a missing key, means
            // online.
            iConnect = IniReadValue("Database", "intNetState", ini) == "1" ? 1 : 0;
            sServer = iConnect == 0 ? sRemotServer : IniReadValue("Database", "LocalServer", ini);
            if (sServer == "") sServer = "127.0.0.1";
            sShopID = IniReadValue("Database", "ShopID", ini);
            sTag = IniReadValue("Database", "Tag", ini);
            iMulti_Lan = IniReadValue("System", "Multi_Lan", ini) == "1" ? 1 : 0;
            string s = IniReadValue("Database", "Priview", ini);
            sPrint = s == "" ? "0" : s;
            strOpenPrint = IniReadValue("Database", "OpenPrinter", ini);
            s = IniReadValue("Database", "PrintMode", ini);
            strPrintMode = s == "" ? "0" : s;
            s = IniReadValue("Database", "strPosHotkey", ini);
            strPosHotkey = s == "" ? "0" : s;
            s = IniReadValue("Database", "strAutoDetect", ini);
            strAutoDetect = s == "" ? "0" : s;
            s = IniReadValue("Database", "strDetectTime", ini);
            // IsInt accepts blank, hence the extra check. Values below 10 are raised to 10, so 5
            // gives 10. Text that is not a number also gives 10.
            intDetectTime = IsInt(s) && s != "" ? Math.Max(10, Convert.ToInt32(s)) : 10;
            bOpenRefresh = IniReadValue("System", "OpenRefresh", ini) == "1";
            s = IniReadValue("System", "RefreshTime", ini);
            // Out-of-range values fall back to 60 instead of being clamped. So 20 and 1500 give
            // 60, while 120 stays 120.
            iRefreshTime = IsInt(s) && s != "" && Convert.ToInt32(s) >= 30 && Convert.ToInt32(s) <= 1440 ? Convert.ToInt32(s) : 60;
        }
        #endregion

        #region INI 文件
        /// <summary>
        /// Where the separator is '/', backslashes are converted. If the file is absent, a file in
        /// the same folder whose name differs only in case is used; failing that, the path is
        /// returned unchanged so a write can create it.
        /// </summary>
        static string FixPath(string path)
        {
            if (Path.DirectorySeparatorChar != '\\') path = path.Replace('\\', '/');
            if (File.Exists(path)) return path;
            string dir = Path.GetDirectoryName(path);
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileName(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) return f;
            return path;
        }

        static List<string> ReadLines(string path)
        {
            // A missing file reads as no lines, so lookups return "" and writes start a new file.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
        }

        static bool IsSection(string line, string section)
        {
            line = line.Trim();
            // The name between the brackets is trimmed and compared ignoring case, so "[ database
            // ]" matches Database.
            return line.StartsWith("[") && line.EndsWith("]") && string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        static string KeyOf(string line)
        {
            int i = line.IndexOf('=');
            // Lines without '=' and comment lines starting with ';' return null, which never
            // equals a key.
            return i < 0 || line.TrimStart().StartsWith(";") ? null : line.Substring(0, i).Trim();
        }

        /// <summary>
        /// 读 INI 值, 没有时返回 ""
        /// </summary>
        public static string IniReadValue(string Section, string Key, string path)
        {
            bool bIn = false;
            foreach (string line in ReadLines(FixPath(path)))
            {
                // Every header line resets the in-section flag, so only keys in the requested
                // section match. The first match wins, and its value is everything after the first
                // '=', trimmed.
                if (line.Trim().StartsWith("[")) { bIn = IsSection(line, Section); continue; }
                if (bIn && string.Equals(KeyOf(line), Key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        /// <summary>
        /// 读较长的 INI 值
        /// </summary>
        public static string IniReadValue2(string Section, string Key, string path)
        {
            // Behaves exactly like IniReadValue; the whole line is read either way.
            return IniReadValue(Section, Key, path);
        }

        /// <summary>
        /// 写 INI 值, 保留其它行
        /// </summary>
        public static void IniWriteValue(string Section, string Key, string Value, string path)
        {
            path = FixPath(path);
            List<string> lines = ReadLines(path);
            // iSec is the index of the target header, and iEnd is where its section ends: the next
            // header, or the end of the file.
            int iSec = -1, iEnd = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Trim().StartsWith("["))
                {
                    // The first header after the target section ends the search. An existing key
                    // is rewritten in place and the file is saved as UTF-8 without a BOM.
                    if (iSec >= 0) { iEnd = i; break; }
                    if (IsSection(lines[i], Section)) iSec = i;
                }
                else if (iSec >= 0 && string.Equals(KeyOf(lines[i]), Key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = Key + "=" + Value;
                    File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
                    return;
                }
            }
            // A missing section header is appended at the end of the file.
            if (iSec < 0) { lines.Add("[" + Section + "]"); iEnd = lines.Count; }
            while (iEnd > iSec + 1 && lines[iEnd - 1].Trim() == "") iEnd--;
            // The key goes after the section's last non-blank line. For [A], x=1, a blank line and
            // [B], it lands right after x=1 and the blank line stays before [B].
            lines.Insert(iEnd, Key + "=" + Value);
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }
        #endregion

        #region 公用函数
        /// <summary>
        /// 当前服务器的时间
        /// </summary>
        public static DateTime GetDateTime()
        {
            try
            {
                // Reads getdate() from the current server; any failure returns the local clock.
                return Convert.ToDateTime(Base.Fill(false, Base.ConStr(sServer, sDB), "select getdate()").Tables[0].Rows[0][0]);
            }
            catch
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 是否整数("" 也算)
        /// </summary>
        public static bool IsInt(string str)
        {
            int i;
            // Null and empty count as integers, so callers needing a number must also check for
            // empty. Text outside int range is not an integer.
            return str == null || str == "" || int.TryParse(str, out i);
        }

        /// <summary>
        /// 是否为真(True / 1 / -1)
        /// </summary>
        public static bool IsBoo(object obj)
        {
            string s = Convert.ToString(obj).Trim();
            // After trimming, "1", "-1" and "true" in any case are true. Null converts to "" and
            // is false.
            return s == "1" || s == "-1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 金额文本格式化(两位小数)
        /// </summary>
        public static string DoCheckStr(string str)
        {
            decimal d;
            // Numbers get two decimals and other text is returned unchanged, so "12.5" gives
            // "12.50" and "abc" stays "abc".
            return decimal.TryParse(str, out d) ? d.ToString("0.00") : str;
        }

        /// <summary>
        /// 本地库 PosData.mdb 的连接串
        /// </summary>
        public static string LocalConStr()
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sLocDBPath + "PosData.mdb";
        }

        static DataTable Shop(string sql)
        {
            try { return Base.Fill(false, Base.ConStr(sServer, sDB), sql, sShopID).Tables[0]; }
            catch { return new DataTable(); }
        }

        /// <summary>
        /// 本店是否总部(编号最小的店铺)
        /// </summary>
        public static bool IsMainShop()
        {
            // True only when this shop's number equals the smallest F_ShopNum in t_Shop.
            return Shop("select F_ShopNum from t_Shop where F_ShopNum = @p0 and F_ShopNum = (select min(F_ShopNum) from t_Shop)").Rows.Count > 0;
        }

        /// <summary>
        /// 本店所属客户编号(t_Shop.F_MClientNum)
        /// </summary>
        public static string GetMClient()
        {
            DataTable t = Shop("select F_MClientNum from t_Shop where F_ShopNum = @p0");
            return t.Rows.Count > 0 ? t.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// 本机今天是否已日结(t_DayCount)
        /// </summary>
        public static bool PosDayEnd()
        {
            try
            {
                DateTime d = GetDateTime().Date;
                // Checks the server's current day as the range from midnight up to, but not
                // including, the next midnight, for this shop and till. Any error counts as not
                // closed.
                return PosData.Query("select F_Date from t_DayCount where F_ShopNum = @p0 and F_Tag = @p1 and F_Date >= @p2 and F_Date < @p3", sShopID, sTag, d, d.AddDays(1)).Tables[0].Rows.Count > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 手机号码检测(iFlag 1: 手机)
        /// </summary>
        public bool TestTel(int iFlag, string strTel)
        {
            strTel = (strTel ?? "").Trim();
            // Null is treated as empty. Mode 1 needs exactly 11 digits starting with 1; any other
            // mode accepts 7 to 13 digits or hyphens.
            if (iFlag == 1) return System.Text.RegularExpressions.Regex.IsMatch(strTel, @"^1\d{10}$");
            return System.Text.RegularExpressions.Regex.IsMatch(strTel, @"^[\d\-]{7,13}$");
        }
        #endregion

        #region 报表打印
        static DataSet PrintData()
        {
            // The shared print DataSet on sysPrint. NoCtlPrintWrite uses it only when it holds the
            // requested bill.
            return global::BaseClass.sysPrint.dsPrint;
        }

        public static string RMPrint(IntPtr hwnd, string sCon, string sReport, string sParmNames, string sParmValues, int iCopy)
        {
            return RMEngine.Reports.Print(sReport, sCon, sParmNames, sParmValues, iCopy, PrintData());
        }

        public static string RMPreview(IntPtr hwnd, string sCon, string sReport, string sParmNames, string sParmValues)
        {
            return RMEngine.Reports.Preview(sReport, sCon, sParmNames, sParmValues, PrintData());
        }
        #endregion

        #region 无驱动打印
        /// <summary>
        /// Receipt file path set by NoCtlPrintWrite and read by NoCtlPrintPos on the same instance.
        /// </summary>
        string sPrintFile = "";

        /// <summary>
        /// 按 t_PosPrint 与 Set.INI(GoodsInfo, IsPrintUid) 写小票文本.
        /// alInf: 充值卡余额, 打印标志, 会员名, 电话, 地址, 标志, 积分
        /// </summary>
        public void NoCtlPrintWrite(string sBillNum, string sFile, ArrayList alInf)
        {
            string ini = sPath + "Set.INI";
            // Backslashes become the platform separator, and one Replace pass turns each doubled
            // separator into one. For example, dir\\pos.txt becomes dir/pos.txt where the
            // separator is '/'.
            sPrintFile = sFile.Replace('\\', Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar.ToString() + Path.DirectorySeparatorChar, Path.DirectorySeparatorChar.ToString());
            DataSet ds = PrintData();
            DataTable tM, tD;
            // Uses the in-memory print data only when it has both tables and its first master row
            // is this bill. Otherwise both tables are read by bill number.
            if (ds != null && ds.Tables.Contains("t_Pos") && ds.Tables.Contains("t_PosDetail") && ds.Tables["t_Pos"].Rows.Count > 0
                && ds.Tables["t_Pos"].Rows[0]["F_BillNum"].ToString() == sBillNum)
            {
                tM = ds.Tables["t_Pos"];
                tD = ds.Tables["t_PosDetail"];
            }
            else
            {
                tM = PosData.Query("select * from t_Pos where F_BillNum = @p0", sBillNum).Tables[0];
                tD = PosData.Query("select * from t_PosDetail where F_BillNum = @p0", sBillNum).Tables[0];
            }
            DataTable tP = PosData.Query("select * from t_PosPrint where F_ShopNum = @p0", sShopID).Tables[0];
            // p is the shop's receipt-layout row. When it is missing, every Flag check is false
            // and the optional lines are left out.
            DataRow p = tP.Rows.Count > 0 ? tP.Rows[0] : null;
            DataRow m = tM.Rows.Count > 0 ? tM.Rows[0] : null;
            bool bUid = IniReadValue("Database", "IsPrintUid", ini) == "1";
            string sGoods = IniReadValue("Database", "GoodsInfo", ini);
            // GoodsInfo is a string of digits 1–8 that picks goodsCols by position. The default
            // "78" prints goods number and name, and "156" prints brand, color and size.
            if (sGoods == "") sGoods = "78";
            string[] goodsCols = { "F_BrandName", "F_TypeGroup", "F_TypeName", "F_StyleName", "F_ColorName", "F_Size", "F_GoodsNum", "F_GoodsName" };

            StringBuilder sb = new StringBuilder();
            string sLine = new string('-', 32);
            sb.AppendLine(sShopName);
            if (sShopTel != "") sb.AppendLine("电话:" + sShopTel);
            sb.AppendLine("单号:" + sBillNum);
            sb.AppendLine("日期:" + (m != null ? m["F_BillDate"].ToString() : GetDateTime().ToString()));
            // Shows the login uid when IsPrintUid is 1. Otherwise it shows the bill's F_Opertor,
            // or the session user name when there is no bill row.
            if (Flag(p, "F_UID")) sb.AppendLine("收银员:" + (bUid ? sUID : (m != null ? m["F_Opertor"].ToString() : sUName)));
            sb.AppendLine(sLine);
            foreach (DataRow d in tD.Rows)
            {
                StringBuilder g = new StringBuilder();
                for (int i = 0; i < goodsCols.Length; i++)
                    if (sGoods.IndexOf((i + 1).ToString()) >= 0 && tD.Columns.Contains(goodsCols[i]))
                        g.Append(d[goodsCols[i]].ToString()).Append(' ');
                sb.AppendLine(g.ToString().TrimEnd());
                // Prints quantity × price = amount, followed by discount and salesperson when
                // those flags are on.
                sb.Append("  " + Num(d["F_Qty"]) + " x " + Num(d["F_Price"]) + " = " + Num(d["F_Money"]));
                if (Flag(p, "F_Discount")) sb.Append("  折扣:" + Num(d["F_Discount"]));
                if (Flag(p, "F_SaleMan")) sb.Append("  销售员:" + d["F_SaleMan"]);
                sb.AppendLine();
            }
            sb.AppendLine(sLine);
            // Each row holds a t_PosPrint flag column, a label and a t_Pos value column. A line
            // prints only when the flag is on, the column exists and the value is not empty.
            string[,] items = {
                { "F_Cash", "现金", "F_CashMoney" }, { "F_Card", "刷卡", "F_CardMoney" }, { "F_FullMoney", "充值卡消费金额", "F_FullMoney" },
                { "F_Yhj", "现金券", "F_YhjMoney" }, { "F_Deposit", "订金", "F_OrderMoney" }, { "F_OrderBill", "订金单编号", "F_OrderBill" },
                { "F_OwnMoney", "VIP挂帐", "F_OwnMoney" }, { "F_OddMent", "抹零金额", "F_OddMent" }, { "F_Fact", "实收", "F_FactMoney" },
                { "F_Odd", "找零", "F_DifMoney" }, { "F_PayMode", "支付方式", "F_PayMode" }, { "F_Boon", "现金券编号", "F_Boon" },
                { "F_OtherMoney", "现金券张数", "F_OtherMoney" }, { "F_Other1Money", "返还现金", "F_Other1Money" },
                { "F_Other2Money", "返还优惠券额", "F_Other2Money" }, { "F_CentToMoney", "积分换金额", "F_CentToMoney" },
                { "F_Bc", "班次", "F_Bc" }, { "F_VipNum", "卡号", "F_VIPNum" }, { "F_VIPType", "卡类型", "F_VIPType" },
                { "F_Memo", "说明", "F_Memo" } };
            for (int i = 0; i < items.GetLength(0); i++)
                if (m != null && Flag(p, items[i, 0]) && tM.Columns.Contains(items[i, 2]) && m[items[i, 2]].ToString() != "")
                    sb.AppendLine(items[i, 1] + ":" + Num(m[items[i, 2]]));
            string sVip = m != null ? m["F_VIPNum"].ToString() : "";
            // The member block needs a member number on the bill and at least seven alInf entries,
            // indexed as listed in the summary.
            if (sVip != "" && alInf != null && alInf.Count >= 7)
            {
                if (Flag(p, "F_VIPName")) sb.AppendLine("会员:" + alInf[2]);
                if (Flag(p, "F_VIPTel")) sb.AppendLine("电话:" + alInf[3]);
                if (Flag(p, "F_VIPAdr")) sb.AppendLine("地址:" + alInf[4]);
                if (Flag(p, "F_Cent")) sb.AppendLine("现有积分:" + Num(alInf[6]));
                // Balance is alInf[0] minus this bill's F_FullMoney, so 500 and 120 give 380.
                // Values that cannot be parsed count as 0.
                if (Flag(p, "F_FullMoneyYe") && m != null)
                    sb.AppendLine("充值卡余额:" + Num(Dec(alInf[0]) - Dec(m["F_FullMoney"])));
            }
            if (p != null && p["F_Remark"].ToString().Trim() != "") sb.AppendLine(p["F_Remark"].ToString());
            // Overwrites the file with the whole receipt text.
            File.WriteAllText(sPrintFile, sb.ToString());
        }

        static bool Flag(DataRow p, string col)
        {
            // A missing row or column counts as off.
            return p != null && p.Table.Columns.Contains(col) && IsBoo(p[col]);
        }

        static decimal Dec(object o)
        {
            decimal d;
            return decimal.TryParse(Convert.ToString(o), out d) ? d : 0;
        }

        static string Num(object o)
        {
            decimal d;
            // Numbers print without trailing zeros, so 12.50 gives 12.5 and 3.00 gives 3. Other
            // text is unchanged.
            return decimal.TryParse(Convert.ToString(o), out d) ? d.ToString("0.##") : Convert.ToString(o);
        }

        /// <summary>
        /// 把小票文本送到打印口(Set.INI LPT: 1-5 为 LPT1-5, 6-10 为 COM1-5)
        /// </summary>
        public void NoCtlPrintPos()
        {
            // Does nothing until NoCtlPrintWrite has written an existing file on this instance.
            if (sPrintFile == "" || !File.Exists(sPrintFile)) return;
            int i;
            // A missing, invalid or below-1 setting uses 1. Values 1–5 map to LPT1–LPT5 and
            // anything higher to COM(i-5), so 7 gives COM2.
            if (!int.TryParse(IniReadValue("Database", "LPT", sPath + "Set.INI"), out i) || i < 1) i = 1;
            Devices.ReceiptPort.Write(i <= 5 ? "LPT" + i : "COM" + (i - 5), File.ReadAllText(sPrintFile));
        }
        #endregion

        #region 实时传输
        static void Feed(string line)
        {
            // Creates the Feed folder when needed and appends one line per event to sent.log,
            // stamped with the local clock.
            string dir = Path.Combine(sPath, "Feed");
            Directory.CreateDirectory(dir);
            File.AppendAllText(Path.Combine(dir, "sent.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + line + Environment.NewLine);
        }

        /// <summary>实时传输: 销售明细</summary>
        public static void SendRetail(string sBillNum, string sItemId, double dQty, double dPrice, double dMoney, double dDiscount)
        {
            // Numbers are written with the current culture's default formatting.
            Feed("Retail\t" + sBillNum + "\t" + sItemId + "\t" + dQty + "\t" + dPrice + "\t" + dMoney + "\t" + dDiscount);
        }

        /// <summary>实时传输: 付款方式</summary>
        public static void SendPayment(string sBillNum, string sPayCode, double dMoney)
        {
            Feed("Payment\t" + sBillNum + "\t" + sPayCode + "\t" + dMoney);
        }

        /// <summary>实时传输: 单据完成, 返回 0</summary>
        public static int SendFinish(string sBillNum, DateTime dtDate, DateTime dtTime)
        {
            Feed("Finish\t" + sBillNum + "\t" + dtDate.ToString("yyyy-MM-dd") + "\t" + dtTime.ToString("HH:mm:ss"));
            // Returns 0 once the line is written; a file error from Feed is thrown to the caller
            // instead.
            return 0;
        }
        #endregion
    }
}
