using POS.Class;

namespace POS
{
	/// <summary>
	/// 员工: lists t_Employee, the employees of this shop.
	/// </summary>
	public class frmEmp : BaseClass.frmList
	{
		public frmEmp()
		{
			this.Name = "frmEmp";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "员工";
		}

		protected override void Retrieve()
		{
			Fill("select F_EmployeeNum,F_EmployeeName from t_Employee where F_ShopNum = @p0 order by F_EmployeeNum", SysVar.sShopID ?? "");
		}
	}
}
