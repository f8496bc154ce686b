/*
 * Takes points off every active member of the chosen card type issued in the chosen date range. It
 * confirms the count with the user first. A log row goes to t_VIPCent for each member before the
 * balances change, and the action is recorded once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;

namespace VIP.VIPClass
{
	/// <summary>
	/// 时间段冲减积分: takes points off the active members of one card type whose card was issued in a
	/// period (t_VIPClient.F_BeginDate): the given points each (0 = all), never below zero, each deduction
	/// recorded in t_VIPCent.
	/// </summary>
	public class frmChangeVIPTypeCent : frmVIPRows
	{
		private LookUpEdit luType = new LookUpEdit();
		private DateEdit dtStart = new DateEdit(), dtEnd = new DateEdit();
		private SpinEdit spCent = new SpinEdit();
		private TextEdit txtRemark = new TextEdit();

		public frmChangeVIPTypeCent()
		{
			// The rows are added top-down in this order, which also sets their tab order.
			AddRow("卡类型:", luType);
			AddRow("发卡日期从:", dtStart);
			AddRow("至:", dtEnd);
			AddRow("冲减积分:", spCent);
			AddRow("备注:", txtRemark);
			LabelControl lb = new LabelControl();
			lb.Text = "(冲减积分为0时冲减全部积分)";
			lb.ForeColor = SystemColors.HotTrack;
			// The hint sits just under the last row because AddRow has already moved iTop on. The
			// extra 15 pixels leave room for it before the buttons.
			lb.Location = new Point(100, iTop - 4);
			this.Controls.Add(lb);
			iTop += 15;
			// The buttons are added after the rows and hint so that they come last in tab order.
			this.Controls.Add(btOK);
			this.Controls.Add(btCancel);
			this.Name = "frmChangeVIPTypeCent";
			this.Text = "时间段冲减积分";
			this.Load += new EventHandler(this.frmChangeVIPTypeCent_Load);
		}

		private void frmChangeVIPTypeCent_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select F_VIPTypeNum,F_VIPType from t_VIPType order by F_VIPTypeNum");
			if (ds != null)
			{
				luType.Properties.DisplayMember = "F_VIPType";
				luType.Properties.ValueMember = "F_VIPTypeNum";
				luType.Properties.DataSource = ds.Tables[0];
			}
			DateTime dt = SysVar.GetDateTime().Date;
			// The issue range defaults to the year up to today.
			dtStart.DateTime = dt.AddYears(-1);
			dtEnd.DateTime = dt;
		}

		protected override void OK()
		{
			// Check type and dates first: OK stops early when any is missing.
			if (luType.EditValue == null || dtStart.EditValue == null || dtEnd.EditValue == null)
			{
				POS.Class.BaseClass.YcMsg("请选择卡类型和发卡日期！");
				return;
			}
			if (spCent.Value < 0)
			{
				POS.Class.BaseClass.YcMsg("冲减积分不能小于0！");
				return;
			}
			string strWhere = " from t_VIPClient where F_Flag = 1 and F_Cent > 0 and F_VIPTypeNum = @p0 and F_BeginDate >= @p1 and F_BeginDate < @p2";
			Base b = new Base();
			// Passing the day after the end date with a < comparison takes in every time on the
			// end day. The args fill @p0 to @p3 in order.
			object[] args = { luType.EditValue.ToString(), dtStart.DateTime.Date, dtEnd.DateTime.Date.AddDays(1), spCent.Value };
			// The count uses only the first three args. F_Cent > 0 leaves out members who have no
			// points to take.
			DataSet ds = b.GetDs("select count(*)" + strWhere, args[0], args[1], args[2]);
			if (ds == null) return;
			int iCount = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
			if (iCount == 0)
			{
				POS.Class.BaseClass.YcMsg("没有符合条件的会员！");
				return;
			}
			if (POS.Class.BaseClass.YcMsgBox2("共" + iCount + "个会员，确定冲减积分吗？") == DialogResult.No) return;
			// With 0 the whole balance is taken. Otherwise the smaller of balance and the given
			// points is taken, so no member goes below zero. Example: given 100, a balance of 80
			// loses 80 and a balance of 300 loses 100.
			string strTake = spCent.Value == 0 ? "F_Cent" : "case when F_Cent < @p3 then F_Cent else @p3 end";
			string strRemark = ("时间段冲减积分 " + txtRemark.Text.Trim()).Trim();
			// The log is written before the update because both compute the amount from the
			// current F_Cent and match on F_Cent > 0. A nonzero result from ExecuteSQL ends OK
			// here, with no record or message.
			if (b.ExecuteSQL("insert into t_VIPCent (F_Date,F_VIPNum,F_Cent,F_Remark) select getdate(),F_VIPNum,-(" + strTake + "),@p4" + strWhere, args[0], args[1], args[2], args[3], strRemark) != 0) return;
			// The substring drops " from t_VIPClient", leaving " where ..." for the update. args
			// supplies @p0 to @p3.
			if (b.ExecuteSQL("update t_VIPClient set F_Cent = F_Cent - (" + strTake + "),F_ReworkDate = getdate()" + strWhere.Substring(" from t_VIPClient".Length), args) != 0) return;
			// The record stores the form title and the card type's text with the member count.
			SysClass.WriteRecord(this.Text, luType.Text + " " + iCount);
			POS.Class.BaseClass.YcMsg("已冲减" + iCount + "个会员的积分！");
		}
	}
}
