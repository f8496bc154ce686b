/*
 * Lists department numbers and names from t_DepartMent, ordered by number, in a form centred on
 * the screen.
 */
namespace POS
{
	/// <summary>
	/// 部门: lists t_DepartMent, the departments.
	/// </summary>
	public class frmDept : BaseClass.frmList
	{
		public frmDept()
		{
			this.Name = "frmDept";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "部门";
		}

		protected override void Retrieve()
		{
			Fill("select F_DepartmentNum,F_DepartmentName from t_DepartMent order by F_DepartmentNum");
		}
	}
}
