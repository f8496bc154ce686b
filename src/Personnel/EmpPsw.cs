using System.Data;
using POS.Class;

namespace Personnel.Template
{
	/// <summary>
	/// An employee's clock password (t_Employee.F_KQPsw), kept like the users' passwords: the first 28
	/// characters of the MD5 hex; empty when none is set.
	/// </summary>
	public static class EmpPsw
	{
		public static string Hash(string strPsw)
		{
			if (string.IsNullOrEmpty(strPsw)) return "";
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strPsw, "MD5").Substring(0, 28);
		}

		/// <summary>
		/// The name of employee strNum when strPsw is his clock password; null when there is no such
		/// employee or the password is wrong.
		/// </summary>
		public static string Check(string strNum, string strPsw)
		{
			DataSet ds = new Base().GetDs("select F_EmployeeName,F_KQPsw from t_Employee where F_EmployeeNum = @p0", strNum ?? "");
			if (ds == null || ds.Tables[0].Rows.Count == 0) return null;
			DataRow dr = ds.Tables[0].Rows[0];
			return dr["F_KQPsw"].ToString() == Hash(strPsw) ? dr["F_EmployeeName"].ToString() : null;
		}
	}
}
