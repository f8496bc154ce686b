using POS.Class;

namespace POS
{
	/// <summary>
	/// 用户组: lists t_PosUserGroup, the user groups of this shop.
	/// </summary>
	public class frmUserGroup : BaseClass.frmList
	{
		public frmUserGroup()
		{
			this.Name = "frmUserGroup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "用户组";
		}

		protected override void Retrieve()
		{
			Fill("select F_Group,F_ShopNum from t_PosUserGroup where F_ShopNum = @p0 order by F_Group", SysVar.sShopID ?? "");
		}
	}
}
