/*
 * Moves a member to a new card number. The new number is rejected if it is empty, equal to the old
 * one, or already held by a member. Otherwise t_VIPClient is updated, and the base form's card box
 * is set to the new number.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using VIP.VIPClass;

namespace POS
{
	/// <summary>
	/// 补换卡: moves a member to a new card number (t_VIPClient.F_VIPNum).
	/// </summary>
	public class frmChangeCard : frmVIPCard
	{
		private TextEdit txtNewNum = new TextEdit();

		public frmChangeCard()
		{
			AddRow("新卡号:", txtNewNum);
			this.Name = "frmChangeCard";
			this.Text = "补换卡";
		}

		protected override bool DoOK(DataRow dr)
		{
			string strOld = dr["F_VIPNum"].ToString(), strNew = txtNewNum.Text.Trim();
			if (strNew == "" || strNew == strOld)
			{
				POS.Class.BaseClass.YcMsg("请输入新卡号！");
				txtNewNum.Focus();
				return false;
			}
			if (GetVIP(strNew) != null)
			{
				POS.Class.BaseClass.YcErrMsg("新卡号【" + strNew + "】已存在！");
				txtNewNum.SelectAll();
				txtNewNum.Focus();
				return false;
			}
			// A non-zero result is treated as failure, and the new-number box keeps its text.
			if (new POS.Class.Base().ExecuteSQL("update t_VIPClient set F_VIPNum = @p0,F_ReworkDate = getdate() where F_VIPNum = @p1", strNew, strOld) != 0)
				return false;
			POS.Class.BaseClass.YcMsg("会员【" + dr["F_VIPName"] + "】已换为新卡【" + strNew + "】！");
			txtVIPNum.Text = strNew;
			txtNewNum.Text = "";
			return true;
		}
	}
}
