/*
 * Opens connections through a provider factory chosen from app settings, either the local database
 * or the SQL server, and runs queries, statements and transactional saves on them. The internal
 * static helpers are the core shared with BaseClass. The public instance methods use the current
 * server in SysVar or a given one, catch every exception, and return null, -1 or false; all but
 * GetRemoteDsEx and IsConn also show the error through BaseClass.YcErrMsg. Each call opens and
 * disposes its own connection, so no connection is kept between calls. SQL text names its values
 * @p0, @p1 …, and Cmd adapts them for the local provider.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace POS.Class
{
    /// <summary>
    /// 数据访问: 当前服务器(SysVar.sServer / SysVar.sDB), 出错时提示并返回 null / -1
    /// </summary>
    public class Base
    {
        #region 连接(供 BaseClass, PosData, OleHelper 共用)
        /// <summary>local: 本地库 PosData.mdb, 否则 SQL 服务器</summary>
        internal static DbProviderFactory Factory(bool local)
        {
            // The provider invariant names come from the appSettings keys OleDbProvider and
            // SqlProvider. A missing key falls back to System.Data.OleDb or System.Data.SqlClient,
            // and GetFactory throws when the named provider is not registered.
            return DbProviderFactories.GetFactory(local
                ? ConfigurationManager.AppSettings["OleDbProvider"] ?? "System.Data.OleDb"
                : ConfigurationManager.AppSettings["SqlProvider"] ?? "System.Data.SqlClient");
        }

        internal static string ConStr(string server, string db)
        {
            // Only server connections are built here, from the server and database names, the
            // fixed login and SysVar.sPwd; local connections use a string the caller supplies.
            return "Data Source=" + server + ";Initial Catalog=" + db + ";User ID=sa;Password=" + SysVar.sPwd;
        }

        internal static DbConnection Open(bool local, string con)
        {
            // Open returns a connection that is already open, and the caller owns it; Fill, Exec,
            // Save and IsConn each dispose it through using.
            DbConnection cn = Factory(local).CreateConnection();
            cn.ConnectionString = con;
            cn.Open();
            return cn;
        }

        /// <summary>参数写作 @p0, @p1 ...(本地库换成 ?, 按出现的次序传值)</summary>
        internal static DbCommand Cmd(DbConnection cn, bool local, string sql, object[] args)
        {
            DbCommand cmd = cn.CreateCommand();
            // For the local provider with values, marks records every @pN in the text in the order
            // it appears. For the server, or when there are no values, the text and the parameter
            // names stay as given.
            MatchCollection marks = local && args.Length > 0 ? Regex.Matches(sql, @"@p(\d+)") : null;
            cmd.CommandText = marks != null ? Regex.Replace(sql, @"@p\d+", "?") : sql;
            for (int i = 0; i < (marks != null ? marks.Count : args.Length); i++)
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@p" + i;
                // Example: local, sql "a=@p1 or b=@p0 or c=@p1", args {x, y} gives the text "a=?
                // or b=? or c=?" and three values in order y, x, y. On the server the same args
                // become @p0=x and @p1=y, bound by name. A null value is sent as DBNull, and a
                // mark whose number is not below args.Length throws.
                p.Value = args[marks != null ? int.Parse(marks[i].Groups[1].Value) : i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        internal static DataSet Fill(bool local, string con, string sql, params object[] args)
        {
            using (DbConnection cn = Open(local, con))
            {
                DbDataAdapter da = Factory(local).CreateDataAdapter();
                da.SelectCommand = Cmd(cn, local, sql, args);
                DataSet ds = new DataSet();
                // The adapter fills from the already open connection; the using block closes it
                // once the rows have been copied into ds.
                da.Fill(ds);
                return ds;
            }
        }

        internal static int Exec(bool local, string con, string sql, params object[] args)
        {
            // ExecuteNonQuery's affected-row count is returned here, but the public wrappers
            // discard it.
            using (DbConnection cn = Open(local, con))
                return Cmd(cn, local, sql, args).ExecuteNonQuery();
        }

        /// <summary>
        /// 在一个事务中保存各数据集的首表(按对应的查询语句生成增删改), 全部成功或全部回滚
        /// </summary>
        internal static void Save(bool local, string con, DataSet[] sets, string[] sqls, params object[] args)
        {
            DbProviderFactory f = Factory(local);
            using (DbConnection cn = Open(local, con))
            using (DbTransaction tr = cn.BeginTransaction())
            {
                // sets and sqls are parallel arrays: sqls[i] is the select describing sets[i]'s
                // first table, and the same args feed every select. A null set, or one with no
                // tables, is skipped.
                for (int i = 0; i < sets.Length; i++)
                {
                    if (sets[i] == null || sets[i].Tables.Count == 0) continue;
                    DataTable t = sets[i].Tables[0];
                    DbDataAdapter da = f.CreateDataAdapter();
                    // Rows keep their Added, Modified or Deleted state after Update. If a later
                    // table fails and the transaction rolls back, every data set still holds its
                    // pending changes; they are accepted only after Commit.
                    da.AcceptChangesDuringUpdate = false;
                    da.SelectCommand = Cmd(cn, local, sqls[i], args);
                    da.SelectCommand.Transaction = tr;
                    DbCommandBuilder cb = f.CreateCommandBuilder();
                    cb.DataAdapter = da;
                    // OverwriteChanges makes the generated update and delete commands match rows
                    // by primary key only, not by the original values of every column.
                    cb.ConflictOption = ConflictOption.OverwriteChanges;
                    // A command is generated only when the table has changes of that kind, and
                    // each one joins the shared transaction tr.
                    if (t.GetChanges(DataRowState.Added) != null) { da.InsertCommand = cb.GetInsertCommand(); da.InsertCommand.Transaction = tr; }
                    if (t.GetChanges(DataRowState.Modified) != null) { da.UpdateCommand = cb.GetUpdateCommand(); da.UpdateCommand.Transaction = tr; }
                    if (t.GetChanges(DataRowState.Deleted) != null) { da.DeleteCommand = cb.GetDeleteCommand(); da.DeleteCommand.Transaction = tr; }
                    da.Update(t);
                }
                // Any exception before this point leaves tr uncommitted, and disposing it rolls
                // back, so either all tables are saved or none is.
                tr.Commit();
            }
            foreach (DataSet ds in sets)
                if (ds != null) ds.AcceptChanges();
        }

        static string CurCon()
        {
            return ConStr(SysVar.sServer, SysVar.sDB);
        }
        #endregion

        /// <summary>
        /// 能否连上当前服务器
        /// </summary>
        public static bool IsConn()
        {
            try
            {
                // Returns true only if a connection to the current server opens and closes; any
                // exception, including a bad provider setting, gives false with no message.
                using (Open(false, CurCon())) return true;
            }
            catch
            {
                return false;
            }
        }

        public DataSet GetDs(string sql, params object[] args)
        {
            return GetRemoteDs(sql, SysVar.sServer, SysVar.sDB, args);
        }

        /// <summary>
        /// 查询指定服务器/数据库, 出错时提示并返回 null
        /// </summary>
        public DataSet GetRemoteDs(string sql, string server, string db, params object[] args)
        {
            try
            {
                return Fill(false, ConStr(server, db), sql, args);
            }
            catch (Exception e)
            {
                BaseClass.YcErrMsg(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 查询指定服务器/数据库, 出错时不提示, 返回 null
        /// </summary>
        public DataSet GetRemoteDsEx(string sql, string server, string db, params object[] args)
        {
            try
            {
                return Fill(false, ConStr(server, db), sql, args);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 执行语句: 成功 0, 失败 -1
        /// </summary>
        public int ExecuteSQL(string sql, params object[] args)
        {
            try
            {
                // The row count is ignored, so a statement that matches no rows still returns 0.
                Exec(false, CurCon(), sql, args);
                return 0;
            }
            catch (Exception e)
            {
                BaseClass.YcErrMsg(e.Message);
                return -1;
            }
        }

        /// <summary>
        /// 保存数据集: 成功 0, 失败 -1
        /// </summary>
        public int SaveData(DataSet ds, string sql, params object[] args)
        {
            try
            {
                // Saves only ds's first table, in one transaction; on failure ds keeps its pending
                // changes.
                Save(false, CurCon(), new DataSet[] { ds }, new string[] { sql }, args);
                return 0;
            }
            catch (Exception e)
            {
                BaseClass.YcErrMsg(e.Message);
                return -1;
            }
        }

        public class TableClass
        {
            /// <summary>
            /// 建列: B 逻辑, D 数值, I 整数, T 日期, 其它 字符(iSize 为长度)
            /// </summary>
            public static DataColumn CreateColumn(string sName, string sType, bool bFlag, int iSize = 0)
            {
                DataColumn c = new DataColumn(sName);
                // The type codes are case-sensitive single letters. Any other code, "" included,
                // keeps DataColumn's default string type, capped at iSize characters when iSize >
                // 0; for example ("F_Name", "S", false, 20) gives a string column with MaxLength
                // 20.
                switch (sType)
                {
                    case "B": c.DataType = typeof(bool); break;
                    case "D": c.DataType = typeof(decimal); break;
                    case "I": c.DataType = typeof(int); break;
                    case "T": c.DataType = typeof(DateTime); break;
                    default: if (iSize > 0) c.MaxLength = iSize; break;
                }
                return c;
            }
        }
    }
}
