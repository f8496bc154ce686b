// Printing helpers of the own base library: the data handed to the report engine.
using System;
using System.Data;

namespace BaseClass
{
    public class sysPrint
    {
        /// <summary>Non-zero when the program is being closed on purpose (no exit question).</summary>
        public static int iNormalClose = 0;

        /// <summary>The data the next report prints.</summary>
        public static DataSet dsPrint;

        public void SetPrintData(DataSet ds)
        {
            dsPrint = ds;
        }
    }

    public class BillPrint
    {
        /// <summary>Opens report <paramref name="report"/> in the report engine's designer with the
        /// data given to sysPrint.SetPrintData; names and values are ';'-separated lists.</summary>
        public static string RMDesigner(IntPtr owner, string con, string report, string paramNames, string paramValues)
        {
            return RMEngine.Reports.Design(report, con, paramNames, paramValues, sysPrint.dsPrint);
        }
    }
}
