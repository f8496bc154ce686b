/*
 * Shows this shop's sales in the chosen period as one row per goods: quantity, takings, cost and
 * profit. The query reruns whenever the date control reports a change. F1 opens help for this form
 * and Esc closes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS.ReportClass
{
	/// <summary>
	/// 损益分析表: per goods, this shop's takings in the period less their cost (t_PosDetail).
	/// </summary>
	public class frmProfitLoss : BaseClass.frmReport
	{
		public frmProfitLoss()
		{
			this.ucDate.RefreshDateChanged += new Component.RefreshDateEventHandler(this.ucDate_RefreshDateChanged);
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmProfitLoss";
			this.Text = "损益分析表";
			this.KeyDown += new KeyEventHandler(this.frmProfitLoss_KeyDown);
		}

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			string sShop = SysVar.sShopID ?? "";
			// A bill belongs to the shop when the first four characters of its number equal the
			// shop ID. A detail row with no cost price counts as cost 0, so its whole amount shows
			// as profit. Example: qty 2, money 100 and cost price 30 give cost 60 and profit 40.
			string strSQL = "select d.F_GoodsNum,g.F_GoodsName,sum(d.F_Qty) F_Qty,sum(d.F_Money) F_Money,"
				+ "sum(isnull(d.F_CostPrice,0)*d.F_Qty) F_CostMoney,sum(d.F_Money-isnull(d.F_CostPrice,0)*d.F_Qty) F_Profit "
				+ "from t_Pos a inner join t_PosDetail d on a.F_BillNum = d.F_BillNum left join t_Goods g on d.F_GoodsNum = g.F_GoodsNum "
				+ "where left(a.F_BillNum,4) = @p0 and a.F_BillDate between @p1 and @p2 "
				+ "group by d.F_GoodsNum,g.F_GoodsName order by d.F_GoodsNum";
			DataSet ds = new Base().GetDs(strSQL, sShop, ldtStart, ldtEnd);
			if (ds == null) return;
			gcReport.DataSource = ds.Tables[0].DefaultView;
		}

		private void ucDate_RefreshDateChanged(object sender, EventArgs e)
		{
			// Reruns the report with the start and end the date control now holds.
			Retrieve(ucDate.dtStart, ucDate.dtEnd);
		}

		private void frmProfitLoss_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				// The help dialog is modal, gets this form's Name, and is disposed once it closes.
				frmHelpMe f = new frmHelpMe();
				f.strName = this.Name;
				f.ShowDialog();
				f.Dispose();
			}
			if (e.KeyCode == Keys.Escape) this.Close();
		}
	}
}
