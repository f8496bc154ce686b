using POS.Class;

namespace POS
{
	/// <summary>
	/// 收银点: lists t_ShopFlag, the tills of this shop.
	/// </summary>
	public class frmShopFlagList : BaseClass.frmList
	{
		public frmShopFlagList()
		{
			this.Name = "frmShopFlagList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "收银点";
		}

		protected override void Retrieve()
		{
			string sShop = SysVar.sShopID ?? "";
			Fill("select F_Flag,F_FlagName from t_ShopFlag where F_ShopNum = @p0 order by F_Flag", sShop);
		}
	}
}
