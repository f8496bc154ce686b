using System.Data;

namespace POS.Class
{
    /// <summary>
    /// 本地库 PosData.mdb 查询
    /// </summary>
    public class OleHelper
    {
        /// <summary>查询本地库, 失败返回 null</summary>
        public DataSet GetQuery(string sql)
        {
            return PosData.GetLocalDataSet(sql);
        }
    }
}
