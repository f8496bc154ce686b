/*
 * Deducts exchanged points from a member card. The card must be active (F_Flag 1), and the amount
 * must be positive and no more than the card's points. The balance update runs first, and then a
 * t_VIPCent record with the negative amount is written. Remark is virtual, so a subclass can
 * change the recorded text.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using VIP.VIPClass;

namespace POS
{
	/// <summary>
	/// 积分兑换: takes the points a member exchanges off his card (t_VIPClient.F_Cent) and records them
	/// (t_VIPCent, negative F_Cent).
	/// </summary>
	public class frmChangeCardCent : frmVIPCard
	{
		protected SpinEdit spCent = new SpinEdit();
		protected TextEdit txtRemark = new TextEdit();

		public frmChangeCardCent()
		{
			AddRow("兑换积分:", spCent);
			AddRow("备注:", txtRemark);
			this.Name = "frmChangeCardCent";
			this.Text = "积分兑换";
		}

		/// <summary>The text recorded with the exchange (t_VIPCent.F_Remark).</summary>
		protected virtual string Remark()
		{
			// The outer Trim removes the trailing space when no remark is typed, so an empty
			// remark records just 积分兑换.
			return ("积分兑换 " + txtRemark.Text.Trim()).Trim();
		}

		protected override bool DoOK(DataRow dr)
		{
			// A null point balance counts as 0, so any positive exchange on that card fails the
			// balance check.
			decimal decCent = spCent.Value, decOld = dr["F_Cent"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["F_Cent"]);
			if (dr["F_Flag"].ToString() != "1")
			{
				POS.Class.BaseClass.YcErrMsg("该卡已停用，不能兑换积分！");
				return false;
			}
			if (decCent <= 0)
			{
				POS.Class.BaseClass.YcMsg("兑换积分必须大于0！");
				spCent.Focus();
				return false;
			}
			if (decCent > decOld)
			{
				POS.Class.BaseClass.YcErrMsg("积分不足！现有积分" + decOld.ToString("0.##"));
				spCent.Focus();
				return false;
			}
			string strNum = dr["F_VIPNum"].ToString();
			POS.Class.Base b = new POS.Class.Base();
			if (b.ExecuteSQL("update t_VIPClient set F_Cent = F_Cent - @p0,F_ReworkDate = getdate() where F_VIPNum = @p1", decCent, strNum) != 0)
				return false;
			b.ExecuteSQL("insert into t_VIPCent (F_Date,F_VIPNum,F_Cent,F_Remark) values (getdate(),@p0,-@p1,@p2)", strNum, decCent, Remark());
			POS.Class.BaseClass.YcMsg("会员【" + dr["F_VIPName"] + "】兑换积分" + decCent.ToString("0.##") + "，剩余积分" + (decOld - decCent).ToString("0.##") + "！");
			spCent.Value = 0;
			txtRemark.Text = "";
			return true;
		}
	}
}
