/*
 * Lists the shop's other income and expense entries dated within the chosen period, with item and
 * item type names. TestQueryDate must accept the range before the base Retrieve runs and the query
 * is made.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 收支管理: the shop's other income and expense entries in the period (t_OtherAccept).
	/// </summary>
	public class frmOtherAccept : BaseClass.frmBillListEx
	{
		public frmOtherAccept()
		{
			this.ClientSize = new System.Drawing.Size(760, 460);
			this.Name = "frmOtherAccept";
			this.Text = "收支管理";
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			if (!new SysClass().TestQueryDate(ldtStart, ldtEnd)) return;
			base.Retrieve(ldtStart, ldtEnd);
			string sShop = SysVar.sShopID ?? "";
			string strSQL = "select a.F_BillNum,a.F_BillDate,t.F_ItemTypeName,a.F_ItemNum,i.F_ItemName,a.F_Money,a.F_Remark from t_OtherAccept a "
				+ "left join t_Item i on a.F_ItemNum = i.F_ItemNum left join t_ItemType t on i.F_ItemTypeNum = t.F_ItemTypeNum "
				+ "where a.F_ShopNum = @p0 and a.F_BillDate between @p1 and @p2 order by a.F_BillDate";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			// When GetDs returns null, the grid keeps whatever it showed before.
			if (ds == null) return;
			gcList.DataSource = ds.Tables[0].DefaultView;
		}
	}
}
