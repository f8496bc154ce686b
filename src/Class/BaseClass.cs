/*
 * Static helpers the forms call directly. Message boxes are titled with SysVar.SoftName, and their
 * text and title pass through ToZh_Hk, which turns Simplified into Traditional Chinese when
 * SysVar.iMulti_Lan is 1. The same conversion is applied to DevExpress bar and nav bar captions.
 * Data access on the current server goes through Base's internal Fill, Exec and Save. Unlike
 * Base's public methods, these data helpers show no message: GetDataSet returns null, while
 * ExecuteSQL and SaveData return the exception text, with "" meaning success. The last region
 * maintains the local database.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace POS.Class
{
    /// <summary>
    /// 公用函数: 提示框、繁体转换、当前服务器的数据访问(出错返回 null / 错误文本)、本地库维护
    /// </summary>
    public static class BaseClass
    {
        #region 提示框
        static string Caption()
        {
            // An empty SoftName gives the default title; either way the title is converted like
            // the message.
            return ToZh_Hk(SysVar.SoftName == "" ? "系统提示" : SysVar.SoftName);
        }

        public static void YcMsg(string sMsg)
        {
            MessageBox.Show(ToZh_Hk(sMsg), Caption(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void YcErrMsg(string sMsg)
        {
            MessageBox.Show(ToZh_Hk(sMsg), Caption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>是/否, 默认"是"</summary>
        public static DialogResult YcMsgBox(string sMsg)
        {
            return MessageBox.Show(ToZh_Hk(sMsg), Caption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>是/否, 默认"否"</summary>
        public static DialogResult YcMsgBox2(string sMsg)
        {
            // Button2 is the default button, so pressing Enter answers No; frmListOK and frmStep
            // ask with this before they change data.
            return MessageBox.Show(ToZh_Hk(sMsg), Caption(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
        #endregion

        #region 繁体
        /// <summary>
        /// 繁体界面(SysVar.iMulti_Lan == 1)时把简体转为繁体
        /// </summary>
        public static string ToZh_Hk(string str)
        {
            // Null or empty text, or any interface language other than 1, returns the input
            // unchanged.
            if (SysVar.iMulti_Lan != 1 || string.IsNullOrEmpty(str)) return str;
            try
            {
                // If the conversion throws, the unconverted text is returned instead of an
                // exception reaching the message box.
                return Microsoft.VisualBasic.Strings.StrConv(str, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0x0804);
            }
            catch
            {
                return str;
            }
        }

        public static void DoBarManagerToHk(DevExpress.XtraBars.BarManager bm)
        {
            // Captions are rewritten in place on the existing items, so this has to run after the
            // bar items have been created.
            foreach (DevExpress.XtraBars.BarItem item in bm.Items)
                item.Caption = ToZh_Hk(item.Caption);
        }

        public static void DoNarBToHk(DevExpress.XtraNavBar.NavBarControl nb)
        {
            // Group captions are converted first, then item captions; nothing but the captions
            // changes.
            foreach (DevExpress.XtraNavBar.NavBarGroup g in nb.Groups)
                g.Caption = ToZh_Hk(g.Caption);
            foreach (DevExpress.XtraNavBar.NavBarItem item in nb.Items)
                item.Caption = ToZh_Hk(item.Caption);
        }
        #endregion

        #region 数据访问(当前服务器)
        static string CurCon()
        {
            return Base.ConStr(SysVar.sServer, SysVar.sDB);
        }

        /// <summary>查询, 失败返回 null</summary>
        public static DataSet GetDataSet(string sql, params object[] args)
        {
            try
            {
                // Any failure, including one to connect, returns null with no message shown.
                return Base.Fill(false, CurCon(), sql, args);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>执行语句, 成功返回 "", 否则错误信息</summary>
        public static string ExecuteSQL(string sql, params object[] args)
        {
            try
            {
                Base.Exec(false, CurCon(), sql, args);
                return "";
            }
            catch (Exception e)
            {
                // Only the exception's message goes back to the caller, who decides whether to
                // show it.
                return e.Message;
            }
        }

        /// <summary>保存数据集, 成功返回 "", 否则错误信息</summary>
        public static string SaveData(DataSet ds, string sql, params object[] args)
        {
            try
            {
                Base.Save(false, CurCon(), new DataSet[] { ds }, new string[] { sql }, args);
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>查询是否有记录</summary>
        public static bool ReCordExists(string sql, params object[] args)
        {
            DataSet ds = GetDataSet(sql, args);
            // A failed query also gives false, so the caller cannot tell "no rows" from "query
            // failed".
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }
        #endregion

        #region 本地库
        /// <summary>
        /// 压缩本地库
        /// </summary>
        public static bool CompactAccessDB(string sCon, string sFile)
        {
            try
            {
                // Opens through the local provider with the caller's connection string and runs
                // VACUUM on that connection. Any exception, whether from opening or from the
                // command, returns false.
                using (DbConnection cn = Base.Open(true, sCon))
                using (DbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = "VACUUM";
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 清空本地库的单据表(本地单据已全部上传时)
        /// </summary>
        public static void DoAccessDbDel()
        {
            // Each table is emptied by its own statement, in the order listed; what a failing
            // statement does is left to PosData.ExecuteLocalSQL.
            foreach (string t in new string[] { "t_Pos", "t_PosDetail", "t_PosProm", "t_PosShare", "t_UseBoon", "t_Bill" })
                PosData.ExecuteLocalSQL("delete from " + t);
        }
        #endregion
    }
}
