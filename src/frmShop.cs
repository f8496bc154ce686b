namespace POS
{
	/// <summary>
	/// 店铺: lists t_Shop with area and shop type names.
	/// </summary>
	public class frmShop : BaseClass.frmList
	{
		public frmShop()
		{
			this.Name = "frmShop";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "店铺";
		}

		protected override void Retrieve()
		{
			Fill("select a.F_ShopNum,a.F_ShopName,a.F_Use,a.F_MClientNum,r.F_AreaName,t.F_ShopTypeName from t_Shop a left join t_Area r on a.F_AreaNum = r.F_AreaNum "
				+ "left join t_ShopType t on a.F_ShopTypeNum = t.F_ShopTypeNum order by a.F_ShopNum");
		}
	}
}
