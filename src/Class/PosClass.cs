/*
 * Switches the POS between offline mode (SysVar.iConnect = 1, local server) and online mode
 * (iConnect = 0, remote server), and loads startup settings into the shared SysVar globals. Both
 * switch methods follow the same path: confirm with the user, show a progress form, set iConnect,
 * pick the server address from Set.INI, recompute the shop type, run the SysClass sync, refresh
 * the POS form, and finally call DoAutoDetect. DoAutoDetect records the mode in Set.INI and turns
 * the form's reconnect timer on or off. DoLocalSet and DoGetSoftInfo copy INI values and database
 * rows into SysVar, and DoGetSoftInfo caches its row as XML for offline use.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;

using System.IO;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;

namespace POS.Class
{
    public class PosClass
    {
        /// <summary>
        /// Native wininet call that only reports whether a network connection exists; the reserved
        /// argument must be 0.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint="InternetGetConnectedState")]
        private static extern bool InternetGetConnectedState(out int connectionDescription, int reservedValue) ;

        /// <summary>
        /// 转换当前数据库为本地库
        /// </summary>
        public void ChangeToLocal(frmPos myPos)
        {
            //状态为脱机，直接返回
            if (SysVar.iConnect == 1)
            {
                // Already offline, so the method returns before any dialog or sync.
                return;
            }

            //询问是否切换
            if (BaseClass.YcMsgBox2("真的要将系统从【联机模式】切换成【脱机模式】吗？") == DialogResult.No)
            {
                return;
            }

            // The progress form is painted at once with Update because the work below runs on this
            // same thread and blocks normal repainting.
            frmFlag f = new frmFlag();
            f.label1.Text = "正在为【脱机模式】准备数据，请稍待...";  
            f.Show();
            f.Update();
            
            try
            {
                // The flag is set first so that the rest of this method and the DoAutoDetect call
                // in finally see offline mode; if the sync throws, the flag stays at 1.
                SysVar.iConnect = 1;

                //获得SQL服务器
                string sLocal = SysVar.IniReadValue("Database", "LocalServer", SysVar.sPath + "Set.INI");
                // An empty LocalServer entry falls back to the loopback address.
                if (sLocal == "") SysVar.sServer = "127.0.0.1";
                else SysVar.sServer = sLocal;

                // Runs after sServer is changed, so the shop type is recomputed under the new
                // mode.
                DoSetShopType();

                //数据同步
                SysClass my = new SysClass();
                my.SynData(SysVar.sPath);
                my.SynDataSale(SysVar.sPath);

                // A null form is allowed; then only the global state and the INI file change.
                if (myPos != null)
                {
                    myPos.IniData();
                    myPos.NewBill();
                }
            }
            finally
            {
                // Placed in finally so that the INI state and the timer follow iConnect even when
                // the sync throws; the exception still propagates after the form is disposed.
                DoAutoDetect(myPos);

                f.Dispose();
            }
            
        }

        /// <summary>
        /// 转换当前数据库为远程库
        /// </summary>
        public void ChangeToRemoting(frmPos myPos)
        {
            //状态为联机，直接返回
            if (SysVar.iConnect == 0)
            {
                return;
            }

            //询问是否切换
            if (BaseClass.YcMsgBox2("真的要将系统从【脱机模式】切换成【联机模式】吗？") == DialogResult.No)
            {
                return;
            }

            frmFlag f = new frmFlag();
            f.boo = false;
            f.label1.Text = "正在为【联机模式】准备数据，请稍待...";
            f.Show();
            f.Update();
            try
            {
                // Mirrors ChangeToLocal, but in the opposite direction: the flag is set before
                // reading RemoteServer, and an empty value again falls back to loopback.
                SysVar.iConnect = 0;


                //获得SQL服务器
                string sRemote = SysVar.IniReadValue("Database", "RemoteServer", SysVar.sPath + "Set.INI");
                if (sRemote == "") SysVar.sServer = "127.0.0.1";
                else SysVar.sServer = sRemote;

                DoSetShopType();

                //数据同步
                SysClass my = new SysClass();
                my.SynData(SysVar.sPath);
                my.SynDataSale(SysVar.sPath);

                if (myPos != null)
                {
                    myPos.IniData();
                    myPos.NewBill();
                }
            }
            finally
            {
                // As in ChangeToLocal, this runs even on failure; with iConnect at 0, it writes
                // intNetState 0 and stops the timer.
                DoAutoDetect(myPos);

                f.Dispose();
            } 
            
    
        }

        /// <summary>
        /// Sets iVersionFlag to 2 when the current shop is type '002' and to 0 otherwise, including
        /// when the query finds no row.
        /// </summary>
        private void DoSetShopType()
        {
            if (IsJoin(SysVar.sShopID))
            {
                SysVar.iVersionFlag = 2;
            }
            else
                SysVar.iVersionFlag = 0;
        }

        private bool IsJoin(string ShopNum)
        {
            // Single quotes are doubled before the ID is embedded in the SQL, so O'Neil becomes
            // O''Neil, and a null shop ID is treated as an empty string.
            return BaseClass.ReCordExists(String.Format("select F_ShopNum from t_Shop where F_ShopNum = '{0}' and F_ShopTypeNum = '002'", (ShopNum ?? "").Replace("'", "''")));

        }

        /// <summary>
        /// 判断网络是否通畅
        /// </summary>
        /// <returns></returns>
        public static bool IsConnected()
        {
            int iDescription = 0;
            // The connection-description flags are discarded; only the boolean result is used.
            return InternetGetConnectedState(out iDescription, 0);


        }

        /// <summary>
        /// 联网判断。先看看网络通不通，再看能不能连上服务器
        /// </summary>
        /// <returns></returns>
        public static bool IsConn()
        {
            // Stays false unless both checks pass; the server check is skipped entirely when
            // wininet reports no connection.
            bool isConn = false;
            if (IsConnected())//如果网络通，就判断能不能连上服务器
            {
                if (Base.IsConn())
                {
                    isConn = true;
                }

            }


            return isConn;
        }

        /// <summary>
        /// 初始化自动检测断线
        /// </summary>
        /// <param name="objFrm"></param>
        public static void DoAutoDetect(frmPos objFrm)
        {
            // Offline: the INI file gets 1 even when no form is passed, and the timer is armed at
            // intDetectTime minutes, so 10 becomes 600000 ms.
            if (SysVar.iConnect == 1)//脱机
            {
                SysVar.IniWriteValue("Database", "intNetState", "1", SysVar.sPath + "Set.INI");
                if (objFrm == null)
                    return;
                objFrm.timer1.Interval = SysVar.intDetectTime * 60000;
                objFrm.timer1.Enabled = true;
                return;
            }
            // Online: the INI file records 0 and the reconnect timer is stopped.
            SysVar.IniWriteValue("Database", "intNetState", "0", SysVar.sPath + "Set.INI");
            if (objFrm != null)
                objFrm.timer1.Enabled = false;


        }

        /// <summary>
        /// 初始设置
        /// </summary>
        public static void DoLocalSet()
        {
            //打印
            SysVar.strOpenPrint = SysVar.IniReadValue("Database", "OpenPrinter", SysVar.sPath + "Set.INI");
            SysVar.strPrintMode = SysVar.IniReadValue("Database", "PrintMode", SysVar.sPath + "Set.INI");
            SysVar.strPosHotkey = SysVar.IniReadValue("Database", "strPosHotkey", SysVar.sPath + "Set.INI");
            // A missing hotkey setting defaults to "0" in memory only.
            if (SysVar.strPosHotkey == "") SysVar.strPosHotkey = "0";


            string cLPT = SysVar.IniReadValue("Database", "LPT", SysVar.sPath + "Set.INI");
            // A missing LPT entry is written back as "1" but is not stored in SysVar.
            if (cLPT == "")
            {
                SysVar.IniWriteValue("Database", "LPT", "1", SysVar.sPath + "Set.INI");
            }


            // SMS registration is queried only online; offline, the strSms fields keep whatever
            // values they already had.
            if (SysVar.iConnect == 0)//联网
            {
                Base myBase = new Base();
                string strSql = "select * from t_smsReg";
                DataSet ds = myBase.GetDs(strSql);
                // Only the first registration row is used. Below, each empty SMS switch defaults
                // to "0" and is written back, so the INI file ends up holding explicit values.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    SysVar.strSmsIsReg = "1";
                    SysVar.strSmsID = ds.Tables[0].Rows[0]["F_RegNo"].ToString();
                    SysVar.strSmsPSW = ds.Tables[0].Rows[0]["F_RegPsw"].ToString();
                    SysVar.strSmsSign = ds.Tables[0].Rows[0]["F_Sign"].ToString();
                    SysVar.strSendSMS = SysVar.IniReadValue("Database", "strSendSMS", SysVar.sPath + "Set.INI");
                    if (SysVar.strSendSMS == "")
                    {
                        SysVar.strSendSMS = "0";
                        SysVar.IniWriteValue("Database", "strSendSMS", "0", SysVar.sPath + "Set.INI");
                    }
                    SysVar.strFullMoneySendSms = SysVar.IniReadValue("Database", "strFullMoneySendSms", SysVar.sPath + "Set.INI");
                    if (SysVar.strFullMoneySendSms == "")
                    {
                        SysVar.strFullMoneySendSms = "0";
                        SysVar.IniWriteValue("Database", "strFullMoneySendSms", "0", SysVar.sPath + "Set.INI");
                    }
                    SysVar.strConsumeSendSms = SysVar.IniReadValue("Database", "strConsumeSendSms", SysVar.sPath + "Set.INI");
                    if (SysVar.strConsumeSendSms == "")
                    {
                        SysVar.strConsumeSendSms = "0";
                        SysVar.IniWriteValue("Database", "strConsumeSendSms", "0", SysVar.sPath + "Set.INI");
                    }
                }
                else
                {
                    SysVar.strSmsIsReg = "0";
                }

            }

            //断线重连
            SysVar.strAutoDetect = SysVar.IniReadValue("Database", "strAutoDetect", SysVar.sPath + "Set.INI");
            if (SysVar.strAutoDetect == "") SysVar.strAutoDetect = "0";
            // The detection interval defaults to 10 minutes and is clamped to at least 10, so "3"
            // becomes 10; a non-numeric value makes Convert.ToInt32 throw a FormatException.
            string DetectTime = SysVar.IniReadValue("Database", "strDetectTime", SysVar.sPath + "Set.INI");
            if (DetectTime == "") DetectTime = "10";
            SysVar.intDetectTime = Convert.ToInt32(DetectTime);
            if (SysVar.intDetectTime < 10) SysVar.intDetectTime = 10;
        }

        public static void DoGetSoftInfo()
        {
            // Online reads the database; offline reads the cached XML. A missing file leaves an
            // empty DataSet, which the Tables.Count check below skips.
            DataSet ds = new DataSet();
            if (SysVar.iConnect == 0)
                ds = BaseClass.GetDataSet("select top 1 * from t_SoftInfo");
            else
            {
                if (File.Exists(SysVar.sPath + "\\t_SoftInfo.xml"))
                    ds.ReadXml(SysVar.sPath + "\\t_SoftInfo.xml");
            }
            if (ds != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow drNew = ds.Tables[0].Rows[0];
                    // Each DBNull column is mapped to an empty string rather than the text
                    // ToString would give.
                    if (drNew["F_SoftName"] == DBNull.Value)
                        SysVar.SoftName = "";
                    else
                        SysVar.SoftName = drNew["F_SoftName"].ToString();

                    if (drNew["F_SoftSName"] == DBNull.Value)
                        SysVar.SoftSName = "";
                    else
                        SysVar.SoftSName = drNew["F_SoftSName"].ToString();

                    if (drNew["F_Tel1"] == DBNull.Value)
                        SysVar.Tel1 = "";
                    else
                        SysVar.Tel1 = drNew["F_Tel1"].ToString();

                    if (drNew["F_Tel2"] == DBNull.Value)
                        SysVar.Tel2 = "";
                    else
                        SysVar.Tel2 = drNew["F_Tel2"].ToString();

                    if (drNew["F_Url"] == DBNull.Value)
                        SysVar.Url = "";
                    else
                        SysVar.Url = drNew["F_Url"].ToString();

                    // Rewrites the cache whenever a row was found, including when that row was
                    // just read from the same file offline.
                    ds.WriteXml(SysVar.sPath + "\\t_SoftInfo.xml");
                }
            }
        }
    }
}
