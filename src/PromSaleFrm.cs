/*
 * Shows the promotions linked to this shop in a grid. The constructor builds seven columns from
 * name and caption pairs, and Retrieve fills the grid through an inner join on the
 * shop-to-promotion table.
 */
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
			// Entries come in pairs: fields[i*2] is the column name and fields[i*2+1] its caption,
			// so there are twice as many entries as widths.
			string[] fields = { "FAID", "编号", "FName", "促销名称", "FPromCon", "促销条件", "FPromMode", "促销方式",
				"FBeginDate", "开始日期", "FEndDate", "结束日期", "FUse", "启用" };
			int[] widths = { 50, 190, 60, 60, 120, 120, 50 };
			for (int i = 0; i < widths.Length; i++)
			{
				DevExpress.XtraGrid.Columns.GridColumn col = new DevExpress.XtraGrid.Columns.GridColumn();
				col.FieldName = fields[i * 2];
				col.Caption = fields[i * 2 + 1];
				col.Width = widths[i];
				col.VisibleIndex = i;
				this.gvMain.Columns.Add(col);
			}
		}

		protected override void Retrieve()
		{
			// A promotion appears once for each t_PromSaleDept row that links it to this shop.
			string strSQL = "select a.* from t_PromSale a inner join t_PromSaleDept b on a.FAID = b.FAID "
				+ "where b.FShopNum = @p0 order by a.FAID";
			Fill(strSQL, SysVar.sShopID ?? "");
		}
	}
}
