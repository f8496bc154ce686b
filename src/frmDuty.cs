/*
 * A clock-in window laid out in code. The constructor stacks three labelled editors with AddRow,
 * then places the buttons and sets the height from the running iTop. OK checks the number and
 * password through EmpPsw.Check, which returns the employee's name or null. On success it inserts
 * a t_Duty row stamped with the database's getdate() and the chosen 上班 or 下班 text. It then clears
 * the fields for the next employee. The form stays open between punches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Personnel.Template;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 考勤打卡: an employee clocks in or out at this shop with his clock password (a t_Duty row:
	/// shop, employee number, server time, 上班/下班).
	/// </summary>
	public class frmDuty : BaseClass.frmDialog
	{
		private System.ComponentModel.IContainer components = null;
		private TextEdit txtEmpNum = new TextEdit(), txtPsw = new TextEdit();
		private ComboBoxEdit cbFlag = new ComboBoxEdit();
		private SimpleButton btOK = new SimpleButton(), btCancel = new SimpleButton();
		private int iTop = 15;

		public frmDuty()
		{
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.txtPsw.Properties.PasswordChar = '*';
			this.cbFlag.Properties.Items.AddRange(new object[] { "上班", "下班" });
			this.cbFlag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// The default comes from the hour of SysVar's time: an hour of 11 selects 上班, and 12
			// or later selects 下班.
			this.cbFlag.SelectedIndex = SysVar.GetDateTime().Hour < 12 ? 0 : 1;
			AddRow("员工编号:", txtEmpNum);
			AddRow("打卡密码:", txtPsw);
			AddRow("标志:", cbFlag);
			this.btOK.Text = "打卡(&O)";
			this.btOK.SetBounds(124, iTop + 5, 75, 23);
			this.btOK.Click += new EventHandler(this.btOK_Click);
			this.btCancel.Text = "关闭(&C)";
			this.btCancel.SetBounds(205, iTop + 5, 75, 23);
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			this.Controls.Add(btOK);
			this.Controls.Add(btCancel);
			this.ClientSize = new Size(310, iTop + 40);
			this.Name = "frmDuty";
			this.Text = "考勤打卡";
			this.KeyDown += new KeyEventHandler(this.frmDuty_KeyDown);
		}

		/// <summary>
		/// Each call places a row 30 pixels below the previous one. After three rows iTop is 105,
		/// so the buttons sit at y 110 and the client height is 145.
		/// </summary>
		private void AddRow(string strCaption, Control c)
		{
			LabelControl lb = new LabelControl();
			lb.Text = strCaption;
			lb.Location = new Point(20, iTop + 4);
			c.SetBounds(100, iTop, 180, 21);
			((BaseEdit)c).EnterMoveNextControl = true;
			this.Controls.Add(lb);
			this.Controls.Add(c);
			iTop += 30;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			string strNum = txtEmpNum.Text.Trim();
			if (strNum == "")
			{
				POS.Class.BaseClass.YcMsg("员工编号不能为空！");
				txtEmpNum.Focus();
				return;
			}
			string strName = EmpPsw.Check(strNum, txtPsw.Text);
			if (strName == null)
			{
				POS.Class.BaseClass.YcErrMsg("员工编号或打卡密码错误！");
				txtPsw.SelectAll();
				txtPsw.Focus();
				return;
			}
			// A non-zero result leaves the entered number and password in place so the punch can
			// be retried.
			if (new Base().ExecuteSQL("insert into t_Duty (F_ShopNum,F_UID,F_Date,F_Type) values (@p0,@p1,getdate(),@p2)",
				SysVar.sShopID ?? "", strNum, cbFlag.Text) != 0) return;
			POS.Class.BaseClass.YcMsg("员工【" + strName + "】" + cbFlag.Text + "打卡成功！");
			txtEmpNum.Text = txtPsw.Text = "";
			txtEmpNum.Focus();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmDuty_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
