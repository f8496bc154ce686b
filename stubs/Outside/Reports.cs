// Stand-in for the report engine (RMEngine): renders what it was asked to print (report, parameters, data rows) as a text file under Reports/ and returns its path.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace RMEngine
{
    public static class Reports
    {
        public static string Print(string report, string connection, string paramNames, string paramValues, int copies, DataSet data)
        {
            return Render("Print", report, paramNames, paramValues, copies, data);
        }

        public static string Preview(string report, string connection, string paramNames, string paramValues, DataSet data)
        {
            return Render("Preview", report, paramNames, paramValues, 1, data);
        }

        public static string Design(string report, string connection, string paramNames, string paramValues, DataSet data)
        {
            return Render("Design", report, paramNames, paramValues, 1, data);
        }

        static string Render(string mode, string report, string names, string values, int copies, DataSet data)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(mode + ": " + report + "  copies: " + copies);
            string[] n = (names ?? "").Split(';'), v = (values ?? "").Split(';');
            for (int i = 0; i < n.Length; i++)
                if (n[i] != "") sb.AppendLine(n[i] + " = " + (i < v.Length ? v[i] : ""));
            if (data != null)
                foreach (DataTable t in data.Tables)
                {
                    sb.AppendLine("[" + t.TableName + "]");
                    string[] cols = new string[t.Columns.Count];
                    for (int i = 0; i < cols.Length; i++) cols[i] = t.Columns[i].ColumnName;
                    sb.AppendLine(string.Join("\t", cols));
                    foreach (DataRow r in t.Rows)
                        sb.AppendLine(string.Join("\t", Array.ConvertAll(r.ItemArray, o => Convert.ToString(o))));
                }
            string file = Path.Combine(Outside.Log.Dir("Reports"), report + "_" + mode + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt");
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
            return file;
        }
    }
}
