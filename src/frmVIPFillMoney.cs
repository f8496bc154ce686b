/*
 * Tops up a member's stored value. With a card handed in, Load fixes the card and shows the
 * member; otherwise Enter in the card box looks it up. Enter in the amount box or OK runs DoSave,
 * which looks the card up again, requires a positive amount and takes a bill number with prefix
 * "CZ". It writes the balance and the record, logs the action and may send an SMS. ShowVip fills
 * decVIPMoney and strVipName, which DoSave and DoSendSms read for the message texts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// VIP卡充值: adds money to a member's stored value (t_VIPClient.F_VIPMoney) and records the
	/// top-up in t_VIPMRecord. Opened by frmBalance with the sale's card in strVipNum, or from the
	/// main menu with no card.
	/// </summary>
	public class frmVIPFillMoney : BaseClass.frmBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblMoney;
		private DevExpress.XtraEditors.TextEdit txtVipNum;
		private DevExpress.XtraEditors.SpinEdit spMoney;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;
		/// <summary>会员卡号(空: 由收银员输入)</summary>
		public string strVipNum = "";
		/// <summary>
		/// Balance from the last successful ShowVip; the new balance is shown as this plus the
		/// top-up without a reread, e.g. 100.00 + 50 gives 150.00.
		/// </summary>
		private decimal decVIPMoney = 0;
		private string strVipName = "";

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblMoney = new System.Windows.Forms.Label();
			this.txtVipNum = new DevExpress.XtraEditors.TextEdit();
			this.spMoney = new DevExpress.XtraEditors.SpinEdit();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.txtVipNum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1..label4
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Text = "会员卡号:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(20, 50);
			this.label2.Name = "label2";
			this.label2.Text = "会员姓名:";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 78);
			this.label3.Name = "label3";
			this.label3.Text = "当前余额:";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 108);
			this.label4.Name = "label4";
			this.label4.Text = "充值金额:";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(90, 50);
			this.lblName.Name = "lblName";
			// 
			// lblMoney
			// 
			this.lblMoney.AutoSize = true;
			this.lblMoney.Location = new System.Drawing.Point(90, 78);
			this.lblMoney.Name = "lblMoney";
			// 
			// txtVipNum
			// 
			this.txtVipNum.Location = new System.Drawing.Point(90, 16);
			this.txtVipNum.Name = "txtVipNum";
			this.txtVipNum.Size = new System.Drawing.Size(150, 21);
			this.txtVipNum.TabIndex = 0;
			this.txtVipNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVipNum_KeyDown);
			// 
			// spMoney
			// 
			this.spMoney.EditValue = new decimal(new int[] {0, 0, 0, 0});
			this.spMoney.Location = new System.Drawing.Point(90, 104);
			this.spMoney.Name = "spMoney";
			this.spMoney.Size = new System.Drawing.Size(150, 21);
			this.spMoney.TabIndex = 1;
			this.spMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spMoney_KeyDown);
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(84, 142);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(75, 23);
			this.sbOK.TabIndex = 2;
			this.sbOK.Text = "确定";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.Location = new System.Drawing.Point(165, 142);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(75, 23);
			this.sbCancel.TabIndex = 3;
			this.sbCancel.Text = "取消";
			this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
			// 
			// frmVIPFillMoney
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(264, 180);
			this.Controls.Add(this.sbCancel);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.spMoney);
			this.Controls.Add(this.txtVipNum);
			this.Controls.Add(this.lblMoney);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmVIPFillMoney";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VIP卡充值";
			this.Load += new System.EventHandler(this.frmVIPFillMoney_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVIPFillMoney_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.txtVipNum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public frmVIPFillMoney()
		{
			InitializeComponent();
		}

		static string Con()
		{
			return Base.ConStr(SysVar.sServer, SysVar.sDB);
		}

		private void frmVIPFillMoney_Load(object sender, System.EventArgs e)
		{
			// A card handed over by the sale is fixed; otherwise the cashier types one.
			if ((strVipNum ?? "") != "")
			{
				txtVipNum.Text = strVipNum;
				txtVipNum.Properties.ReadOnly = true;
				// Focus moves to the amount only for a known card; for an unknown card the box
				// stays read-only, so another card cannot be typed.
				if (ShowVip()) spMoney.Focus();
			}
		}

		/// <summary>
		/// 显示会员: name and balance of the card typed; false (with a message) for an unknown card.
		/// </summary>
		private bool ShowVip()
		{
			// The labels are cleared first, but decVIPMoney and strVipName change only when a card
			// is found.
			lblName.Text = "";
			lblMoney.Text = "";
			string strNum = txtVipNum.Text.Trim();
			if (strNum == "") return false;
			DataTable dt;
			try
			{
				dt = Base.Fill(false, Con(), "select F_VIPName,F_VIPMoney from t_VIPClient where F_VIPNum = @p0", strNum).Tables[0];
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
				return false;
			}
			if (dt.Rows.Count == 0)
			{
				POS.Class.BaseClass.YcMsg("此会员卡号不存在！");
				txtVipNum.SelectAll();
				txtVipNum.Focus();
				return false;
			}
			strVipName = dt.Rows[0]["F_VIPName"].ToString();
			// A null balance counts as 0, as the isnull in the update does.
			decVIPMoney = dt.Rows[0]["F_VIPMoney"] == DBNull.Value ? 0 : Convert.ToDecimal(dt.Rows[0]["F_VIPMoney"]);
			lblName.Text = strVipName;
			lblMoney.Text = decVIPMoney.ToString("0.00");
			return true;
		}

		/// <summary>
		/// 充值: the balance and the top-up record are written in one batch.
		/// </summary>
		private void DoSave()
		{
			// The card is read again right before saving, so the balance shown afterwards is the
			// one at save time.
			if (!ShowVip()) return;
			if (spMoney.Value <= 0)
			{
				POS.Class.BaseClass.YcMsg("充值金额必须大于零！");
				spMoney.SelectAll();
				spMoney.Focus();
				return;
			}
			string strNum = txtVipNum.Text.Trim();
			decimal decMoney = spMoney.Value;
			try
			{
				string strBill = new SysClass().GetMaxBill("CZ");
				// Arguments bind in order to @p0..@p7: the amount is both @p0 and @p4, and the
				// card number is both @p1 and @p3.
				Base.Exec(false, Con(), "update t_VIPClient set F_VIPMoney = isnull(F_VIPMoney,0) + @p0 where F_VIPNum = @p1; "
					+ "insert into t_VIPMRecord (F_BillNum,F_VIPNum,F_Money,F_Date,F_ShopNum,F_Opertor) values (@p2,@p3,@p4,@p5,@p6,@p7)",
					decMoney, strNum, strBill, strNum, decMoney, SysVar.GetDateTime(), SysVar.sShopID ?? "", SysVar.sUName ?? "");
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
				return;
			}
			// Logging and the SMS run only after the write succeeded; errors from sending or from
			// reading the reply are caught inside DoSendSms.
			SysClass.WriteRecord(this.Text, strNum + ":" + decMoney.ToString("0.00"));
			DoSendSms(strNum, decMoney);
			POS.Class.BaseClass.YcMsg("充值成功，当前余额为：" + (decVIPMoney + decMoney).ToString("0.00") + "元。");
			// When shown with ShowDialog, setting DialogResult closes the form and returns OK to
			// the caller.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// 充值短信: sent when the till's setting asks for it and the SMS service is registered.
		/// </summary>
		private void DoSendSms(string strNum, decimal decMoney)
		{
			// Both settings must be the string "1".
			if (SysVar.strFullMoneySendSms != "1" || SysVar.strSmsIsReg != "1") return;
			SysClass sys = new SysClass();
			string strTel = sys.DoGetTelByVIPNum(strNum);
			if (!new SysVar().TestTel(1, strTel)) return;
			string strIn = "尊贵的会员" + strVipName + "您好，您于" + SysVar.GetDateTime() + "为会员卡充值" + decMoney.ToString("0.00")
				+ "元，充值后金额为" + (decVIPMoney + decMoney).ToString("0.00") + "元。" + SysVar.sShopName + "，感谢您的使用！";
			decimal decId = 0;
			// The message is stored first and its id is returned in decId; if storing fails,
			// nothing is sent.
			if (!sys.DoSaveSms(strIn, new string[] { strVipName }, new string[] { strTel }, 2, ref decId)) return;
			try
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(SmsDll.SMSClass.DoSendMsg(SysVar.strSmsID, SysVar.strSmsPSW, strTel, strIn, ""));
				// Only a return attribute of "0" in the reply marks the stored message via
				// DoUpFlag; any other value leaves it unmarked.
				if (doc.SelectSingleNode("/root/@return").Value == "0") sys.DoUpFlag(decId);
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
			}
		}

		private void txtVipNum_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && ShowVip()) spMoney.Focus();
		}

		private void spMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) DoSave();
		}

		private void sbOK_Click(object sender, System.EventArgs e)
		{
			DoSave();
		}

		private void sbCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmVIPFillMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.Escape) this.Close();
		}
	}
}
