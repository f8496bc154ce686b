using POS.Class;

namespace POS
{
	/// <summary>
	/// 促销管理: the promotions that apply to this shop (t_PromSale via t_PromSaleDept).
	/// </summary>
	public class PromSaleFrm : BaseClass.frmList
	{
		public PromSaleFrm()
		{
			this.Name = "PromSaleFrm";
			this.Text = "促销管理";
		}

		protected override void Retrieve()
		{
			string strSQL = "select a.* from t_PromSale a inner join t_PromSaleDept b on a.FAID = b.FAID "
				+ "where b.FShopNum = @p0 order by a.FAID";
			Fill(strSQL, SysVar.sShopID ?? "");
		}
	}
}
