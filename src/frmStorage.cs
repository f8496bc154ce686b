using POS.Class;

namespace POS
{
	/// <summary>
	/// 仓库: lists t_StorageName, the storages of this shop.
	/// </summary>
	public class frmStorage : BaseClass.frmList
	{
		public frmStorage()
		{
			this.Name = "frmStorage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "仓库";
		}

		protected override void Retrieve()
		{
			Fill("select F_StorageNum,F_StorageName from t_StorageName where F_ShopNum = @p0 order by F_StorageNum", SysVar.sShopID ?? "");
		}
	}
}
