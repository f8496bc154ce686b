// Stands in for SqlCommand/OleDbCommand, their parameters, data reader, data adapter and command builder:
// runs the rewritten SQL through Npgsql and gives results back as SQL Server / Access would
// (the code's column casing, bit as bool, int counts, a procedure's refcursors as result sets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Npgsql;

namespace PgBridge
{
    public sealed class BridgeCommand : DbCommand
    {
        BridgeConnection conn;
        readonly BridgeParameterCollection pars = new BridgeParameterCollection();
        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        /// <summary>
        /// UpdatedRowSource starts as None here and DesignTimeVisible as false, where SqlCommand
        /// starts with Both and true.
        /// </summary>
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => conn; set => conn = (BridgeConnection)value; }
        protected override DbParameterCollection DbParameterCollection => pars;
        protected override DbTransaction DbTransaction { get; set; }
        /// <summary>
        /// Cancel and Prepare do nothing here, where SqlCommand tries to cancel a running command
        /// or prepare it on the server.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new BridgeParameter();
        public override int ExecuteNonQuery() => Run(CommandBehavior.Default).RecordsAffected;
        public override object ExecuteScalar()
        {
            var r = Run(CommandBehavior.Default);
            return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(behavior);

        BridgeReader Run(CommandBehavior behavior)
        {
            if (conn == null || conn.State != ConnectionState.Open) throw new InvalidOperationException("ExecuteReader 要求已打开且可用的连接。");
            Rewritten rw;
            // ReturnValue parameters are dropped, and output parameters are sent as inputs whose
            // Value is never filled back, unlike SqlCommand; a procedure's arguments go by
            // position, not by name.
            var ps = pars.List.Where(p => p.Direction != ParameterDirection.ReturnValue).ToList();
            if (CommandType == CommandType.StoredProcedure)
            {
                rw = Rewriter.Rewrite("select 1");
                rw.Proc = true;
                rw.Sql = "select * from " + CommandText + "(" + string.Join(", ", ps.Select((p, i) => "@p" + (i + 1))) + ")";
                rw.Marks = ps.Count;
            }
            else rw = Rewriter.Rewrite(CommandText);
            // With no Transaction set, the connection's open transaction is used, where SqlCommand
            // throws if its connection has a pending transaction that the command was not given.
            var tx = ((BridgeTransaction)DbTransaction ?? conn.Tx)?.Inner;
            NpgsqlTransaction own = null;
            if (rw.Proc && tx == null) tx = own = conn.Pg.BeginTransaction();   // refcursors live until the transaction ends
            var sets = new List<Result>();
            int affected;
            try
            {
                var cursors = new List<string>();
                using (var c = new NpgsqlCommand(rw.Sql, conn.Pg, tx) { CommandTimeout = CommandTimeout })
                {
                    for (int i = 0; i < ps.Count; i++) c.Parameters.Add(ps[i].ToPg(rw.Marks > 0 ? "p" + (i + 1) : null));
                    // Only SchemaOnly and KeyInfo reach Npgsql, and SequentialAccess, SingleRow
                    // and SingleResult are ignored; every row of every result is read into memory
                    // before the reader is returned, where SqlDataReader streams.
                    using (var r = c.ExecuteReader(behavior & (CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo)))
                    {
                        do
                        {
                            if (r.FieldCount == 0) continue;
                            var tn = r.GetDataTypeName(0);
                            if (r.FieldCount == 1 && (tn == "refcursor" || tn == "void")) { while (r.Read()) if (tn == "refcursor" && !r.IsDBNull(0)) cursors.Add(r.GetString(0)); }
                            else sets.Add(Load(r, behavior, rw));
                        } while (r.NextResult());
                        affected = r.RecordsAffected;
                    }
                    foreach (var cur in cursors)
                        using (var f = new NpgsqlCommand("fetch all from \"" + cur.Replace("\"", "\"\"") + "\"", conn.Pg, tx))
                        using (var r = f.ExecuteReader(behavior & CommandBehavior.KeyInfo))
                            sets.Add(Load(r, behavior, rw));
                }
                own?.Commit();
            }
            catch { own?.Rollback(); throw; }
            return new BridgeReader(sets, affected, (behavior & CommandBehavior.CloseConnection) != 0 ? conn : null);
        }

        // the code's casing for a folded name: the command's identifiers, then the schema's, then words in its strings
        string Name(string n, Rewritten rw)
        {
            if (n.Any(char.IsUpper)) return n;
            return rw.Names.TryGetValue(n, out var m) || conn.Names.TryGetValue(n, out m) || rw.Literals.TryGetValue(n, out m) ? m : n;
        }

        Result Load(NpgsqlDataReader r, CommandBehavior behavior, Rewritten rw)
        {
            int n = r.FieldCount;
            var res = new Result { Names = new string[n], Types = new Type[n], TypeNames = new string[n] };
            for (int i = 0; i < n; i++)
            {
                res.Names[i] = Name(r.GetName(i), rw);
                res.TypeNames[i] = r.GetDataTypeName(i);
                var t = r.GetFieldType(i);
                // Every bigint column is reported as int and each value is narrowed with checked,
                // so a value past the Int32 range throws OverflowException; SqlDataReader gives
                // long for bigint.
                res.Types[i] = t == typeof(long) ? typeof(int) : t;   // SQL Server gives int for count(), sum(int)
            }
            if ((behavior & (CommandBehavior.KeyInfo | CommandBehavior.SchemaOnly)) != 0)
            {
                res.Schema = r.GetSchemaTable()?.Copy();
                if (res.Schema != null)
                    for (int i = 0; i < res.Schema.Rows.Count && i < n; i++)
                    {
                        var row = res.Schema.Rows[i];
                        row["ColumnName"] = res.Names[i];
                        if (res.Schema.Columns.Contains("BaseColumnName") && row["BaseColumnName"] is string b) row["BaseColumnName"] = Name(b, rw);
                        row["DataType"] = res.Types[i];
                    }
            }
            while (r.Read())
            {
                var v = new object[n];
                for (int i = 0; i < n; i++)
                {
                    v[i] = r.IsDBNull(i) ? DBNull.Value : r.GetValue(i);
                    if (v[i] is long l) v[i] = checked((int)l);
                }
                res.Rows.Add(v);
            }
            return res;
        }
    }

    internal sealed class Result
    {
        public string[] Names; public Type[] Types; public string[] TypeNames; public DataTable Schema;
        public List<object[]> Rows = new List<object[]>();
    }

    public sealed class BridgeReader : DbDataReader
    {
        readonly List<Result> sets; readonly int affected; readonly DbConnection owner;
        int si, ri = -1; bool closed;
        internal BridgeReader(List<Result> s, int a, DbConnection closeWith) { sets = s; affected = a; owner = closeWith; }
        Result Cur => si < sets.Count ? sets[si] : null;
        object[] Row => Cur.Rows[ri];
        public override int Depth => 0;
        public override int FieldCount => Cur?.Names.Length ?? 0;
        public override bool HasRows => Cur != null && Cur.Rows.Count > 0;
        public override bool IsClosed => closed;
        public override int RecordsAffected => affected;
        public override object this[int i] => GetValue(i);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override void Close() { closed = true; owner?.Close(); }
        public override bool NextResult() { ri = -1; return ++si < sets.Count; }
        public override bool Read() => Cur != null && ++ri < Cur.Rows.Count;
        public override string GetName(int i) => Cur.Names[i];
        public override Type GetFieldType(int i) => Cur.Types[i];
        public override string GetDataTypeName(int i) => Cur.TypeNames[i];
        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(Cur.Names, n => n == name);
            if (i < 0) i = Array.FindIndex(Cur.Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }
        public override object GetValue(int i) => Row[i];
        public override int GetValues(object[] values) { int n = Math.Min(values.Length, FieldCount); Array.Copy(Row, values, n); return n; }
        public override bool IsDBNull(int i) => Row[i] == DBNull.Value;
        /// <summary>
        /// The typed getters convert the stored value, where SqlDataReader throws
        /// InvalidCastException when the column holds another type.
        /// </summary>
        public override bool GetBoolean(int i) => Convert.ToBoolean(Row[i]);
        public override byte GetByte(int i) => Convert.ToByte(Row[i]);
        public override char GetChar(int i) => Convert.ToChar(Row[i]);
        public override DateTime GetDateTime(int i) => Convert.ToDateTime(Row[i]);
        public override decimal GetDecimal(int i) => Convert.ToDecimal(Row[i]);
        public override double GetDouble(int i) => Convert.ToDouble(Row[i]);
        public override float GetFloat(int i) => Convert.ToSingle(Row[i]);
        public override Guid GetGuid(int i) => (Guid)Row[i];
        public override short GetInt16(int i) => Convert.ToInt16(Row[i]);
        public override int GetInt32(int i) => Convert.ToInt32(Row[i]);
        public override long GetInt64(int i) => Convert.ToInt64(Row[i]);
        public override string GetString(int i) => Convert.ToString(Row[i]);
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length)
        {
            var b = (byte[])Row[i];
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - offset));
            Array.Copy(b, offset, buffer, bufferOffset, n);
            return n;
        }
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length)
        {
            var s = GetString(i);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - offset));
            s.CopyTo((int)offset, buffer, bufferOffset, n);
            return n;
        }
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override DataTable GetSchemaTable()
        {
            if (Cur == null) return null;
            if (Cur.Schema != null) return Cur.Schema;
            // Without KeyInfo or SchemaOnly, the schema is built with six columns only, with
            // ColumnSize -1, AllowDBNull true and IsKey false, unlike SqlDataReader's full schema
            // table.
            var t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string)); t.Columns.Add("ColumnOrdinal", typeof(int)); t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type)); t.Columns.Add("AllowDBNull", typeof(bool)); t.Columns.Add("IsKey", typeof(bool));
            for (int i = 0; i < FieldCount; i++) t.Rows.Add(Cur.Names[i], i, -1, Cur.Types[i], true, false);
            return t;
        }
    }

    public sealed class BridgeParameter : DbParameter
    {
        DbType type = DbType.String; bool typed;
        public override DbType DbType { get => type; set { type = value; typed = true; } }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { type = DbType.String; typed = false; }

        internal NpgsqlParameter ToPg(string name)
        {
            var p = new NpgsqlParameter { ParameterName = name ?? ParameterName.TrimStart('@', ':', '?'), Value = Value ?? DBNull.Value };
            if (typed) p.DbType = type;
            if (p.Value is string s && typed && type != DbType.String && type != DbType.AnsiString && type != DbType.StringFixedLength
                && type != DbType.AnsiStringFixedLength && s.Length == 0) p.Value = DBNull.Value;   // '' into a number/date column
            return p;
        }
    }

    public sealed class BridgeParameterCollection : DbParameterCollection
    {
        internal readonly List<BridgeParameter> List = new List<BridgeParameter>();
        public override int Count => List.Count;
        public override object SyncRoot => List;
        public override int Add(object value) { List.Add((BridgeParameter)value); return List.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => List.Clear();
        public override bool Contains(object value) => List.Contains(value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)List).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => List.GetEnumerator();
        public override int IndexOf(object value) => List.IndexOf((BridgeParameter)value);
        public override int IndexOf(string name) => List.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name?.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => List.Insert(index, (BridgeParameter)value);
        public override void Remove(object value) => List.Remove((BridgeParameter)value);
        public override void RemoveAt(int index) => List.RemoveAt(index);
        public override void RemoveAt(string name) => List.RemoveAt(IndexOf(name));
        protected override DbParameter GetParameter(int index) => List[index];
        protected override DbParameter GetParameter(string name) => List[IndexOf(name)];
        protected override void SetParameter(int index, DbParameter value) => List[index] = (BridgeParameter)value;
        protected override void SetParameter(string name, DbParameter value) => List[IndexOf(name)] = (BridgeParameter)value;
        public BridgeParameter AddWithValue(string name, object value) { var p = new BridgeParameter { ParameterName = name, Value = value }; Add(p); return p; }
    }

    public sealed class BridgeDataAdapter : DbDataAdapter
    {
        public BridgeDataAdapter() { }
        public BridgeDataAdapter(DbCommand select) { SelectCommand = select; }
        /// <summary>
        /// Only RowUpdating is offered; there is no RowUpdated event, which SqlDataAdapter raises
        /// after each row.
        /// </summary>
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;
        protected override void OnRowUpdating(RowUpdatingEventArgs value) => RowUpdating?.Invoke(this, value);
    }

    // builds INSERT/UPDATE/DELETE from the select's key information (primary key from pg_catalog via Npgsql)
    public sealed class BridgeCommandBuilder : DbCommandBuilder
    {
        /// <summary>
        /// Identifiers are written unquoted, where SqlCommandBuilder wraps them in square brackets.
        /// </summary>
        public BridgeCommandBuilder() { QuotePrefix = ""; QuoteSuffix = ""; }
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, System.Data.StatementType statementType, bool whereClause)
        {
            var t = row["DataType"] as Type;
            if (t == null) return;
            if (t == typeof(bool)) parameter.DbType = DbType.Boolean;
            else if (t == typeof(int)) parameter.DbType = DbType.Int32;
            else if (t == typeof(short)) parameter.DbType = DbType.Int16;
            else if (t == typeof(long)) parameter.DbType = DbType.Int64;
            else if (t == typeof(decimal)) parameter.DbType = DbType.Decimal;
            else if (t == typeof(double)) parameter.DbType = DbType.Double;
            else if (t == typeof(float)) parameter.DbType = DbType.Single;
            else if (t == typeof(DateTime)) parameter.DbType = DbType.DateTime;
            else if (t == typeof(byte[])) parameter.DbType = DbType.Binary;
            else if (t == typeof(string)) parameter.DbType = DbType.String;
        }
        protected override string GetParameterName(int parameterOrdinal) => "@p" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => "@" + parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => "@p" + parameterOrdinal;
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = (BridgeDataAdapter)adapter;
            if (adapter == DataAdapter) a.RowUpdating -= Handler; else a.RowUpdating += Handler;
        }
        void Handler(object sender, RowUpdatingEventArgs e) => RowUpdatingHandler(e);
    }
}
