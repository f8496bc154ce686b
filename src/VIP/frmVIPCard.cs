using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;

namespace VIP.VIPClass
{
	/// <summary>
	/// What the member dialogs share: captioned rows added top-down (AddRow), OK (runs OK()) and Cancel
	/// (the subclass adds them where they come in the tab order) under them; F1 shows the form's help.
	/// </summary>
	public class frmVIPRows : BaseClass.frmDialog
	{
		private System.ComponentModel.IContainer components = null;
		protected SimpleButton btOK = new SimpleButton(), btCancel = new SimpleButton();
		protected int iTop = 15;

		public frmVIPRows()
		{
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.btOK.Text = "确定(&O)";
			this.btOK.Click += new EventHandler(this.btOK_Click);
			this.btCancel.Text = "取消(&C)";
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			this.KeyDown += new KeyEventHandler(this.frmVIPRows_KeyDown);
		}

		/// <summary>Adds a caption and its editor as the next row.</summary>
		protected void AddRow(string strCaption, Control c)
		{
			LabelControl lb = new LabelControl();
			lb.Text = strCaption;
			lb.Location = new Point(20, iTop + 4);
			c.SetBounds(100, iTop, 180, 21);
			this.Controls.Add(lb);
			this.Controls.Add(c);
			iTop += 30;
		}

		protected override void OnLoad(EventArgs e)
		{
			btOK.SetBounds(124, iTop + 5, 75, 23);
			btCancel.SetBounds(205, iTop + 5, 75, 23);
			this.ClientSize = new Size(310, iTop + 40);
			base.OnLoad(e);
		}

		/// <summary>What OK does.</summary>
		protected virtual void OK() { }

		private void btOK_Click(object sender, EventArgs e)
		{
			OK();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmVIPRows_KeyDown(object sender, KeyEventArgs e)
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

	/// <summary>
	/// What the member-card dialogs share: the card number (its member is shown when the field is left),
	/// the rows a subclass adds under it, OK and Cancel. OK finds the card in V_VipInfo and hands its row
	/// to DoOK, which makes the change.
	/// </summary>
	public class frmVIPCard : frmVIPRows
	{
		protected TextEdit txtVIPNum = new TextEdit();
		protected LabelControl lbInfo = new LabelControl();

		public frmVIPCard()
		{
			AddRow("卡号:", txtVIPNum);
			this.txtVIPNum.Leave += new EventHandler(this.txtVIPNum_Leave);
			this.lbInfo.ForeColor = SystemColors.HotTrack;
			this.lbInfo.Location = new Point(20, iTop);
			this.Controls.Add(lbInfo);
			iTop += 25;
			this.Controls.Add(btOK);
			this.Controls.Add(btCancel);
		}

		/// <summary>The member holding card strNum (V_VipInfo), null when there is none.</summary>
		public static DataRow GetVIP(string strNum)
		{
			DataSet ds = new Base().GetDs("select * from V_VipInfo where F_VIPNum = @p0", strNum);
			return ds == null || ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0];
		}

		private void txtVIPNum_Leave(object sender, EventArgs e)
		{
			DataRow dr = GetVIP(txtVIPNum.Text.Trim());
			lbInfo.Text = dr == null ? "" : "会员:" + dr["F_VIPName"] + "  类型:" + dr["F_VIPType"] + "  积分:" + dr["F_Cent"]
				+ "  状态:" + (dr["F_Flag"].ToString() == "1" ? "正常" : "停用");
		}

		/// <summary>Makes the dialog's change for member dr; true when it was made.</summary>
		protected virtual bool DoOK(DataRow dr)
		{
			return false;
		}

		protected override void OK()
		{
			string strNum = txtVIPNum.Text.Trim();
			if (strNum == "")
			{
				POS.Class.BaseClass.YcMsg("卡号不能为空！");
				txtVIPNum.Focus();
				return;
			}
			DataRow dr = GetVIP(strNum);
			if (dr == null)
			{
				POS.Class.BaseClass.YcErrMsg("卡号【" + strNum + "】不存在！");
				txtVIPNum.SelectAll();
				txtVIPNum.Focus();
				return;
			}
			if (DoOK(dr))
			{
				SysClass.WriteRecord(this.Text, strNum);
				txtVIPNum_Leave(null, null);
			}
		}
	}
}
