// Stands in for System.Management (WMI, Windows only): answers the printer query (Win32_Printer) from
// the printers this machine knows; SetDefaultPrinter keeps the chosen printer as the default.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace System.Management
{
    public class ManagementObject
    {
        internal static string DefaultPrinter = "";
        readonly Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(string name) { props["Name"] = name; }

        public object this[string name] { get { object v; props.TryGetValue(name, out v); return v; } }

        public object InvokeMethod(string method, object[] args)
        {
            // Only the name is recorded; Windows' default printer is not changed, unlike the WMI
            // method.
            if (method == "SetDefaultPrinter")
                DefaultPrinter = (string)props["Name"];
            return 0;
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        internal readonly List<ManagementObject> items = new List<ManagementObject>();
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public void Dispose() { }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        readonly string query;

        public ManagementObjectSearcher(string queryString) { query = queryString; }

        public ManagementObjectCollection Get()
        {
            ManagementObjectCollection c = new ManagementObjectCollection();
            // Any WHERE clause is ignored, so each installed printer is returned.
            if (query.IndexOf("Win32_Printer", StringComparison.OrdinalIgnoreCase) < 0)
                return c;
            try
            {
                foreach (string name in PrinterSettings.InstalledPrinters)
                    c.items.Add(new ManagementObject(name));
            }
            catch (Exception) { }
            return c;
        }

        public void Dispose() { }
    }
}
