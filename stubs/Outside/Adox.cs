// Stand-in for the ADOX/ADODB COM libraries: lists the tables of the till's local store through ADO.NET (DbProviderFactories + GetSchema("Tables")).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace ADODB
{
    public interface Connection
    {
        void Open(string connectionString, object userId, object password, int options);
        void Close();
    }

    public class ConnectionClass : Connection
    {
        internal DbConnection Db;

        /// <summary>
        /// userId, password and options are ignored, unlike ADODB, which passes the first two to
        /// the provider; the provider comes from the OleDbProvider app setting.
        /// </summary>
        public void Open(string connectionString, object userId, object password, int options)
        {
            Db = DbProviderFactories.GetFactory(ConfigurationManager.AppSettings["OleDbProvider"] ?? "System.Data.OleDb").CreateConnection();
            Db.ConnectionString = connectionString;
            Db.Open();
        }

        public void Close()
        {
            if (Db != null) Db.Close();
        }
    }
}

namespace ADOX
{
    public class Table
    {
        public string Name { get; set; }
    }

    public class Tables
    {
        readonly List<Table> list = new List<Table>();
        internal Tables(IEnumerable<Table> items) { list.AddRange(items); }
        public int Count { get { return list.Count; } }
        /// <summary>
        /// An unknown name gives null here, where the ADOX collection raises an error.
        /// </summary>
        public Table this[object index] { get { return index is string ? list.Find(t => t.Name == (string)index) : list[Convert.ToInt32(index)]; } }
    }

    public interface Catalog
    {
        object ActiveConnection { get; set; }
        Tables Tables { get; }
    }

    public class CatalogClass : Catalog
    {
        object conn;

        public object ActiveConnection { get { return conn; } set { conn = value; } }

        public Tables Tables
        {
            get
            {
                List<Table> items = new List<Table>();
                ADODB.ConnectionClass c = conn as ADODB.ConnectionClass;
                if (c == null || c.Db == null) throw new InvalidOperationException("ActiveConnection is not open.");
                DataTable schema = c.Db.GetSchema("Tables");
                DataColumn name = null;
                foreach (DataColumn col in schema.Columns)
                    if (string.Equals(col.ColumnName, "TABLE_NAME", StringComparison.OrdinalIgnoreCase)) name = col;
                foreach (DataRow r in schema.Rows)
                    items.Add(new Table { Name = r[name].ToString() });
                return new Tables(items);
            }
        }
    }
}
