/*
 * Issues a member card from a form built in code. AddRow stacks a caption and editor 30 pixels
 * apart from iTop, and the buttons and form height follow the final iTop. Load fills the card
 * types and sets the expiry default. Save requires card number, name and type, refuses a number
 * GetVIP already finds, inserts the member row and clears the form for the next card.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;
using VIP.VIPClass;

namespace POS
{
	/// <summary>
	/// VIP卡发放: issues a new card to a new member (a t_VIPClient row sent by this shop, state 正常).
	/// </summary>
	public class frmVipInfo : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private TextEdit txtVIPNum = new TextEdit(), txtName = new TextEdit(), txtTel = new TextEdit(), txtAdr = new TextEdit();
		private LookUpEdit luType = new LookUpEdit();
		private DateEdit dtBorn = new DateEdit(), dtEnd = new DateEdit();
		private SimpleButton btSave = new SimpleButton(), btClose = new SimpleButton();
		/// <summary>
		/// Running top of the next row: it starts at 15, and after seven rows it is 225, so the
		/// buttons sit at 230 and the client height is 265.
		/// </summary>
		private int iTop = 15;

		public frmVipInfo()
		{
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			AddRow("卡号:", txtVIPNum);
			AddRow("姓名:", txtName);
			AddRow("卡类型:", luType);
			AddRow("电话:", txtTel);
			AddRow("地址:", txtAdr);
			AddRow("生日:", dtBorn);
			AddRow("有效期至:", dtEnd);
			this.btSave.Text = "发卡(&S)";
			this.btSave.SetBounds(124, iTop + 5, 75, 23);
			this.btSave.Click += new EventHandler(this.btSave_Click);
			this.btClose.Text = "关闭(&C)";
			this.btClose.SetBounds(205, iTop + 5, 75, 23);
			this.btClose.Click += new EventHandler(this.btClose_Click);
			this.Controls.Add(btSave);
			this.Controls.Add(btClose);
			this.ClientSize = new Size(310, iTop + 40);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "frmVipInfo";
			this.Text = "VIP卡发放";
			this.KeyDown += new KeyEventHandler(this.frmVipInfo_KeyDown);
			this.Load += new EventHandler(this.frmVipInfo_Load);
		}

		private void AddRow(string strCaption, Control c)
		{
			LabelControl lb = new LabelControl();
			lb.Text = strCaption;
			lb.Location = new Point(20, iTop + 4);
			c.SetBounds(100, iTop, 180, 21);
			// Enter moves to the next editor, so the form can be filled from the keyboard.
			if (c is BaseEdit) ((BaseEdit)c).EnterMoveNextControl = true;
			this.Controls.Add(lb);
			this.Controls.Add(c);
			iTop += 30;
		}

		private void frmVipInfo_Load(object sender, EventArgs e)
		{
			// If the types cannot be read, luType has no source, its EditValue stays null and
			// every save is refused.
			DataSet ds = new Base().GetDs("select F_VIPTypeNum,F_VIPType from t_VIPType order by F_VIPTypeNum");
			if (ds != null)
			{
				luType.Properties.DisplayMember = "F_VIPType";
				luType.Properties.ValueMember = "F_VIPTypeNum";
				luType.Properties.DataSource = ds.Tables[0];
			}
			// Default expiry is the server's current date, at 00:00, one year on.
			dtEnd.DateTime = SysVar.GetDateTime().Date.AddYears(1);
		}

		/// <summary>
		/// An empty editor gives null; otherwise the date without its time is used.
		/// </summary>
		private static object DateSQL(DateEdit d)
		{
			return d.EditValue == null ? (object)null : d.DateTime.Date;
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			string strNum = txtVIPNum.Text.Trim();
			if (strNum == "" || txtName.Text.Trim() == "" || luType.EditValue == null)
			{
				POS.Class.BaseClass.YcMsg("卡号、姓名和卡类型不能为空！");
				return;
			}
			if (frmVIPCard.GetVIP(strNum) != null)
			{
				POS.Class.BaseClass.YcErrMsg("卡号【" + strNum + "】已存在！");
				txtVIPNum.SelectAll();
				txtVIPNum.Focus();
				return;
			}
			// The new member gets F_Flag 1 and zero for F_Cent, F_VIPMoney and F_Money.
			// F_BeginDate and F_ReworkDate come from the database server's getdate(), and the shop
			// is recorded as the sender.
			string strSQL = "insert into t_VIPClient (F_VIPNum,F_VIPName,F_VIPTypeNum,F_Tel,F_Adr,F_BornDate,F_BeginDate,F_EndDate,"
				+ "F_Flag,F_SendShop,F_Cent,F_VIPMoney,F_Money,F_ReworkDate) values (@p0,@p1,@p2,@p3,@p4,@p5,getdate(),@p6,1,@p7,0,0,0,getdate())";
			// Only a result of 0 continues; any other value returns with the fields still filled.
			if (new Base().ExecuteSQL(strSQL, strNum, txtName.Text.Trim(), luType.EditValue.ToString(), txtTel.Text.Trim(), txtAdr.Text.Trim(),
				DateSQL(dtBorn), DateSQL(dtEnd), SysVar.sShopID ?? "") != 0) return;
			SysClass.WriteRecord(this.Text, strNum);
			POS.Class.BaseClass.YcMsg("会员【" + txtName.Text.Trim() + "】发卡成功！");
			// Card type and expiry are kept, so several cards of the same type can be issued in a
			// row.
			txtVIPNum.Text = txtName.Text = txtTel.Text = txtAdr.Text = "";
			dtBorn.EditValue = null;
			txtVIPNum.Focus();
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmVipInfo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
