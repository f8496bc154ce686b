/*
 * Changes an employee's clock password in a dialog laid out in code. AddRow stacks four text
 * editors 30 pixels apart, and the buttons and height follow iTop. OK checks in order: the new
 * password and its confirmation match, the new password is not empty, and the old one passes
 * EmpPsw.Check. Only then is EmpPsw.Hash of the new password stored, with the server time in
 * F_ReworkDate. The form closes only after a successful update.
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
	/// 修改打卡密码: an employee changes his clock password (t_Employee.F_KQPsw) after giving the old one.
	/// </summary>
	public class frmEmpPsw : BaseClass.frmDialog
	{
		private System.ComponentModel.IContainer components = null;
		private TextEdit txtEmpNum = new TextEdit(), txtOld = new TextEdit(), txtNew = new TextEdit(), txtNew2 = new TextEdit();
		private SimpleButton btOK = new SimpleButton(), btCancel = new SimpleButton();
		private int iTop = 15;

		public frmEmpPsw()
		{
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.txtOld.Properties.PasswordChar = this.txtNew.Properties.PasswordChar = this.txtNew2.Properties.PasswordChar = '*';
			AddRow("员工编号:", txtEmpNum);
			AddRow("原密码:", txtOld);
			AddRow("新密码:", txtNew);
			AddRow("校验新密码:", txtNew2);
			this.btOK.Text = "确定(&O)";
			this.btOK.SetBounds(124, iTop + 5, 75, 23);
			this.btOK.Click += new EventHandler(this.btOK_Click);
			this.btCancel.Text = "取消(&C)";
			this.btCancel.SetBounds(205, iTop + 5, 75, 23);
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			this.Controls.Add(btOK);
			this.Controls.Add(btCancel);
			this.ClientSize = new Size(310, iTop + 40);
			this.Name = "frmEmpPsw";
			this.Text = "修改打卡密码";
			this.KeyDown += new KeyEventHandler(this.frmEmpPsw_KeyDown);
		}

		private void AddRow(string strCaption, TextEdit c)
		{
			LabelControl lb = new LabelControl();
			lb.Text = strCaption;
			lb.Location = new Point(20, iTop + 4);
			c.SetBounds(100, iTop, 180, 21);
			c.EnterMoveNextControl = true;
			this.Controls.Add(lb);
			this.Controls.Add(c);
			iTop += 30;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			string strNum = txtEmpNum.Text.Trim();
			// The match is checked before emptiness, so two blank fields pass this test and are
			// caught by the next one.
			if (txtNew.Text != txtNew2.Text)
			{
				POS.Class.BaseClass.YcErrMsg("校验密码错误！");
				txtNew2.SelectAll();
				txtNew2.Focus();
			}
			else if (txtNew.Text == "")
			{
				POS.Class.BaseClass.YcMsg("新密码不能够为空！");
				txtNew.Focus();
			}
			else if (EmpPsw.Check(strNum, txtOld.Text) == null)
			{
				POS.Class.BaseClass.YcErrMsg("员工编号或原密码错误！");
				txtOld.SelectAll();
				txtOld.Focus();
			}
			else if (new Base().ExecuteSQL("update t_Employee set F_KQPsw = @p0,F_ReworkDate = getdate() where F_EmployeeNum = @p1", EmpPsw.Hash(txtNew.Text), strNum) == 0)
			{
				POS.Class.BaseClass.YcMsg("员工【" + strNum + "】打卡密码修改成功！");
				this.Close();
			}
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmEmpPsw_KeyDown(object sender, KeyEventArgs e)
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
