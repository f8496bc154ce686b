/*
 * Routes the terminal's data calls to one of two databases. When SysVar.iConnect is 1 they go to
 * the local store; otherwise they go to the server named by SysVar.sServer and sDB. The Pos
 * methods follow that switch, while the Local methods always use the local store. Query lets
 * exceptions escape; the Get, Exec and Save wrappers catch them, returning null or the error
 * message, and return "" on success.
 */
using System;
using System.Data;
using POS.Class;

namespace POS
{
    /// <summary>
    /// 前台数据: 联机(SysVar.iConnect == 0)时为当前服务器, 脱机时为本地库 PosData.mdb.
    /// 查询失败返回 null, 执行/保存返回 "" 或错误信息
    /// </summary>
    public static class PosData
    {
        /// <summary>
        /// True means offline: the connection string is the local one and GetPosDateTime uses the
        /// machine clock.
        /// </summary>
        static bool Local { get { return SysVar.iConnect == 1; } }

        static string Con(bool local)
        {
            return local ? SysVar.LocalConStr() : Base.ConStr(SysVar.sServer, SysVar.sDB);
        }

        /// <summary>带参数(@p0, @p1 ...)查询前台数据, 出错抛出异常</summary>
        internal static DataSet Query(string sql, params object[] args)
        {
            // Unlike GetPosDataSet, a failure here is not caught and reaches the caller.
            return Base.Fill(Local, Con(Local), sql, args);
        }

        static DataSet Get(bool local, string sql, object[] args)
        {
            try
            {
                return Base.Fill(local, Con(local), sql, args);
            }
            catch
            {
                // Any failure, including a bad connection or bad SQL, becomes null, so callers
                // check for null and get no error message.
                return null;
            }
        }

        static string Exec(bool local, string sql, object[] args)
        {
            try
            {
                Base.Exec(local, Con(local), sql, args);
                return "";
            }
            catch (Exception e)
            {
                // Only the message is kept; an empty string always means success.
                return e.Message;
            }
        }

        static string Save(bool local, DataSet[] sets, string[] sqls, params object[] args)
        {
            try
            {
                Base.Save(local, Con(local), sets, sqls, args);
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public static DataSet GetPosDataSet(string sql, params object[] args) { return Get(Local, sql, args); }

        public static string ExecutePosSQL(string sql, params object[] args) { return Exec(Local, sql, args); }

        /// <summary>
        /// The single set and SQL are wrapped in one-element arrays so the same multi-set Save path
        /// handles them.
        /// </summary>
        public static string SavePosData(DataSet ds, string sql, params object[] args) { return Save(Local, new DataSet[] { ds }, new string[] { sql }, args); }

        /// <summary>在一个事务中保存多个数据集(空的跳过), 全部成功或全部回滚</summary>
        public static string SavePosMuteData(DataSet[] sets, string[] sqls) { return Save(Local, sets, sqls); }

        public static DataSet GetLocalDataSet(string sql, params object[] args) { return Get(true, sql, args); }

        public static string ExecuteLocalSQL(string sql, params object[] args) { return Exec(true, sql, args); }

        public static string SaveLocalData(DataSet ds, string sql, params object[] args) { return Save(true, new DataSet[] { ds }, new string[] { sql }, args); }

        /// <summary>联机取服务器时间, 脱机取本机时间</summary>
        public static DateTime GetPosDateTime()
        {
            return Local ? DateTime.Now : SysVar.GetDateTime();
        }
    }
}
