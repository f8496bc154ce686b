// Stands in for the ADO.NET providers System.Data.SqlClient (SQL Server) and System.Data.OleDb with Jet
// (the till's Access file): factories, connection and transaction that reach PostgreSQL through Npgsql.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Npgsql;

namespace PgBridge
{
    public sealed class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();
        public override DbConnection CreateConnection() => new BridgeConnection();
        public override DbCommand CreateCommand() => new BridgeCommand();
        public override DbParameter CreateParameter() => new BridgeParameter();
        public override DbDataAdapter CreateDataAdapter() => new BridgeDataAdapter();
        public override DbCommandBuilder CreateCommandBuilder() => new BridgeCommandBuilder();
        /// <summary>
        /// Gives a plain DbConnectionStringBuilder, where the real SqlClientFactory gives a
        /// SqlConnectionStringBuilder.
        /// </summary>
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }

    public sealed class OleDbFactory : DbProviderFactory
    {
        public static readonly OleDbFactory Instance = new OleDbFactory();
        public override DbConnection CreateConnection() => new BridgeConnection();
        public override DbCommand CreateCommand() => new BridgeCommand();
        public override DbParameter CreateParameter() => new BridgeParameter();
        public override DbDataAdapter CreateDataAdapter() => new BridgeDataAdapter();
        public override DbCommandBuilder CreateCommandBuilder() => new BridgeCommandBuilder();
        /// <summary>
        /// Gives a plain DbConnectionStringBuilder, where the real OleDbFactory gives an
        /// OleDbConnectionStringBuilder.
        /// </summary>
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }

    public sealed class BridgeConnection : DbConnection
    {
        static readonly ConcurrentDictionary<string, Dictionary<string, string>> Known = new ConcurrentDictionary<string, Dictionary<string, string>>();
        internal readonly NpgsqlConnection Pg = new NpgsqlConnection();
        internal BridgeTransaction Tx;
        internal Dictionary<string, string> Names = new Dictionary<string, string>();
        string cs = "", db = "", host = "";

        public BridgeConnection() { }
        public BridgeConnection(string connectionString) { ConnectionString = connectionString; }

        // Data Source=host[\inst][,port];Initial Catalog=X  → database lower(X);  …Data Source=dir\PosData.mdb → mdb_posdata
        public override string ConnectionString
        {
            get => cs;
            set
            {
                cs = value ?? "";
                var b = new DbConnectionStringBuilder { ConnectionString = cs };
                string Get(string k) => b.TryGetValue(k, out var v) ? v.ToString() : "";
                var src = Get("Data Source"); if (src == "") src = Get("Server");
                var cat = Get("Initial Catalog"); if (cat == "") cat = Get("Database");
                string pgdb;
                if (src.EndsWith(".mdb", StringComparison.OrdinalIgnoreCase) || Get("Provider").IndexOf("Jet", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    db = src;
                    pgdb = "mdb_" + Path.GetFileNameWithoutExtension(src.Replace('\\', '/')).ToLowerInvariant();
                    host = "localhost";
                }
                else
                {
                    db = cat; pgdb = cat.ToLowerInvariant();
                    host = src.Split('\\', ',')[0].Trim();
                    if (host == "" || host == "." || host.Equals("(local)", StringComparison.OrdinalIgnoreCase)) host = "localhost";
                }
                string Env(string k, string d) => string.IsNullOrEmpty(Environment.GetEnvironmentVariable(k)) ? d : Environment.GetEnvironmentVariable(k);
                // The string's user, password, timeout and any instance name or port are ignored.
                // Login comes from PGUSER and PGPASSWORD (default postgres), the port from PGPORT,
                // and the timeout is fixed at 5 seconds, whereas SqlConnection and OleDbConnection
                // use the string's own values.
                Pg.ConnectionString = new NpgsqlConnectionStringBuilder
                {
                    Host = host, Port = int.Parse(Env("PGPORT", "5432")), Database = pgdb,
                    Username = Env("PGUSER", "postgres"), Password = Env("PGPASSWORD", "postgres"), Timeout = 5, Enlist = false
                }.ConnectionString;
            }
        }

        public override string Database => db;
        public override string DataSource => host;
        public override string ServerVersion => Pg.State == ConnectionState.Open ? Pg.ServerVersion : "";
        public override ConnectionState State => Pg.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed;
        public override void ChangeDatabase(string databaseName) { Pg.ChangeDatabase(databaseName.ToLowerInvariant()); db = databaseName; LoadNames(); }
        public override void Close() { Tx = null; Pg.Close(); }
        public override void Open() { Pg.Open(); LoadNames(); }
        protected override DbCommand CreateDbCommand() => new BridgeCommand { Connection = this };
        protected override DbTransaction BeginDbTransaction(IsolationLevel il)
            => Tx = new BridgeTransaction(this, Pg.BeginTransaction(il == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : il));
        protected override void Dispose(bool disposing) { if (disposing) Pg.Dispose(); base.Dispose(disposing); }

        // casing of the schema's identifiers (table pgbridge_names, filled by db/setup.sh), read once per database
        void LoadNames()
        {
            Names = Known.GetOrAdd(Pg.Host + "/" + Pg.Database, _ =>
            {
                var d = new Dictionary<string, string>();
                using (var c = new NpgsqlCommand("select name from pgbridge_names where to_regclass('pgbridge_names') is not null", Pg))
                {
                    try { using (var r = c.ExecuteReader()) while (r.Read()) { var n = r.GetString(0); if (!d.ContainsKey(n.ToLowerInvariant())) d[n.ToLowerInvariant()] = n; } }
                    catch (PostgresException) { }
                }
                return d;
            });
        }

        public override DataTable GetSchema(string collectionName) => GetSchema(collectionName, null);

        // "Tables": TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE (TABLE / VIEW) of the public schema
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            // For "Tables" the restriction values are ignored, unlike SqlConnection and
            // OleDbConnection, which filter by them. Any other collection is answered by Npgsql,
            // so its columns follow PostgreSQL rather than SQL Server or Jet.
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase)) return Pg.GetSchema(collectionName, restrictionValues);
            var t = new DataTable("Tables");
            foreach (var c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) t.Columns.Add(c);
            using (var c = new NpgsqlCommand("select table_name, table_type from information_schema.tables where table_schema = 'public' and table_name <> 'pgbridge_names' order by 1", Pg, Tx?.Inner))
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    var n = r.GetString(0);
                    t.Rows.Add(db, null, Names.TryGetValue(n, out var m) ? m : n, r.GetString(1) == "VIEW" ? "VIEW" : "TABLE");
                }
            return t;
        }
    }

    public sealed class BridgeTransaction : DbTransaction
    {
        readonly BridgeConnection conn;
        internal readonly NpgsqlTransaction Inner;
        internal BridgeTransaction(BridgeConnection c, NpgsqlTransaction t) { conn = c; Inner = t; }
        protected override DbConnection DbConnection => conn;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() { Inner.Commit(); Done(); }
        public override void Rollback() { Inner.Rollback(); Done(); }
        void Done() { if (conn.Tx == this) conn.Tx = null; }
        protected override void Dispose(bool disposing) { if (disposing) { Inner.Dispose(); Done(); } base.Dispose(disposing); }
    }
}
