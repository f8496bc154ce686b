/*
 * Toggles this shop's stock-count lock. Retrieve reads t_LockCheck for the shop and sets the
 * prompt, the button text and the confirmation question for either ending or starting a count.
 * Execute then deletes or inserts the lock row to match.
 */
using System;
using System.Data;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 开始盘点 / 结束盘点: sets this shop's count lock (a t_LockCheck row) when there is none, clears it when there is one.
	/// </summary>
	public class frmSetCheck : BaseClass.frmStep
	{
		private bool bLocked = false;

		public frmSetCheck()
		{
			this.sbOK.Text = "开始盘点(&O)";
			this.sAsk = "确认要开始盘点吗？";
			this.Name = "frmSetCheck";
			this.Text = "开始/结束盘点";
		}

		protected override void Retrieve()
		{
			DataSet ds = new Base().GetDs("select * from t_LockCheck where F_ShopNum = @p0", SysVar.sShopID ?? "");
			if (ds == null) return;
			// Any row counts as locked. With duplicate rows only the first row's date is shown,
			// and ending the count deletes them all.
			bLocked = ds.Tables[0].Rows.Count > 0;
			if (bLocked)
			{
				lbInfo.Text = "本店正在盘点(" + ds.Tables[0].Rows[0]["F_Date"].ToString() + "开始)。\n结束盘点后将解除盘点状态。";
				sbOK.Text = "结束盘点(&O)";
			}
			else
			{
				lbInfo.Text = "本店未处于盘点状态。\n开始盘点后本店进入盘点状态。";
				sbOK.Text = "开始盘点(&O)";
			}
			sAsk = "确认要" + (bLocked ? "结束" : "开始") + "盘点吗？";
		}

		protected override bool Execute()
		{
			string sShop = SysVar.sShopID ?? "";
			// Success is taken as ExecuteSQL returning 0.
			if (bLocked) return new Base().ExecuteSQL("delete from t_LockCheck where F_ShopNum = @p0", sShop) == 0;
			DateTime dtNow = SysVar.GetDateTime();
			return new Base().ExecuteSQL("insert into t_LockCheck(F_ShopNum,F_Date,F_Opertor) values(@p0,@p1,@p2)",
				sShop, dtNow, SysVar.sUName ?? "") == 0;
		}
	}
}
