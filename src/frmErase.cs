/*
 * Shows a round-off dialog in which the cashier enters the amount to charge after dropping the odd
 * change. Ticking the check box (or pressing F5) fills in decTMoney, and unticking it restores the
 * full total decMoney. On OK the gap between decMoney and the entered value is checked against the
 * limit in t_PosRight for the current user group. The result stays in the public spErase and
 * chkEditCheck controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace POS
{
	/// <summary>
	/// Summary description for frmErase.
	/// </summary>
	public class frmErase : BaseClass.frmDialog
	{
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		public DevExpress.XtraEditors.SpinEdit spErase;
		private System.Windows.Forms.GroupBox groupBox1;
		public DevExpress.XtraEditors.CheckEdit chkEditCheck;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.ComponentModel.IContainer components = null;
		public decimal decMoney = 0;//合计金额
		public decimal decTMoney = 0;//可抹零金额
		
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.spErase = new DevExpress.XtraEditors.SpinEdit();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkEditCheck = new DevExpress.XtraEditors.CheckEdit();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.spErase.Properties)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEditCheck.Properties)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// spErase
			// 
			this.spErase.EditValue = new decimal(new int[] {
															   0,
															   0,
															   0,
															   0});
			this.spErase.EnterMoveNextControl = true;
			this.spErase.Location = new System.Drawing.Point(20, 39);
			this.spErase.Name = "spErase";
			this.spErase.Size = new System.Drawing.Size(139, 21);
			this.spErase.TabIndex = 2;
			// 
			// sbOK
			// 
			this.sbOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sbOK.Appearance.Options.UseFont = true;
			this.sbOK.Location = new System.Drawing.Point(57, 79);
			this.sbOK.Name = "simpleButton1";
			this.sbOK.Size = new System.Drawing.Size(62, 23);
			this.sbOK.TabIndex = 3;
			this.sbOK.Text = "确定";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.sbCancel.Appearance.Options.UseFont = true;
			this.sbCancel.Location = new System.Drawing.Point(134, 79);
			this.sbCancel.Name = "simpleButton2";
			this.sbCancel.Size = new System.Drawing.Size(62, 23);
			this.sbCancel.TabIndex = 4;
			this.sbCancel.Text = "取消";
			this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkEditCheck);
			this.groupBox1.Controls.Add(this.spErase);
			this.groupBox1.Location = new System.Drawing.Point(18, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(180, 66);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "请输入抹零后金额:";
			// 
			// chkEditCheck
			// 
			this.chkEditCheck.Location = new System.Drawing.Point(19, 14);
			this.chkEditCheck.Name = "chkEditCheck";
			this.chkEditCheck.Properties.Caption = "是否针对当前所有货品";
			this.chkEditCheck.Size = new System.Drawing.Size(147, 19);
			this.chkEditCheck.TabIndex = 1;
			this.chkEditCheck.CheckedChanged += new System.EventHandler(this.chkEditCheck_CheckedChanged);
			this.chkEditCheck.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkEditCheck_KeyDown);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						  this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 107);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(216, 22);
			this.statusStrip1.TabIndex = 5;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(143, 17);
			this.toolStripStatusLabel1.Text = "F5:是否针对当前所有货品";
			// 
			// frmErase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(216, 129);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.sbCancel);
			this.Controls.Add(this.sbOK);
			this.MaximizeBox = false;
			this.Name = "frmErase";
			this.Text = "抹零";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmErase_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.spErase.Properties)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkEditCheck.Properties)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// 构造
		/// </summary>
		public frmErase()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 提交
		/// </summary>
		private void sbOK_Click(object sender, System.EventArgs e)
		{
			decimal LdecLimit,LdecOdd;
			String SQL = "select FMode1,FDisLim1 from t_PosRight where F_Group = '"+(POS.Class.SysVar.sGroup ?? "").Replace("'","''")+"'";
			DataSet ds = PosData.GetPosDataSet(SQL);
			// A null limit counts as zero, so in the restricted mode any positive round-off is
			// then refused.
			if(ds.Tables[0].Rows[0]["FDisLim1"] == System.DBNull.Value) LdecLimit = 0;
			else LdecLimit = Convert.ToDecimal(ds.Tables[0].Rows[0]["FDisLim1"]);
			// For example, decMoney 105.60 and an entry of 105 give 0.60, which is rejected when
			// FDisLim1 is 0.50 and the mode is restricted. In any other mode no limit is applied.
			LdecOdd = decMoney - spErase.Value;
			if(ds.Tables[0].Rows[0]["FMode1"].ToString()=="限定")
			{
				if(LdecOdd>LdecLimit)
				{
					POS.Class.BaseClass.YcMsg("抹零金额不能大于"+LdecLimit.ToString()+"！");
					spErase.SelectAll();
					spErase.Focus();
					return;
				}
			}
			// Setting DialogResult closes the modal dialog with OK; the accepted amount remains in
			// spErase.Value.
			DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// 取消
		/// </summary>
		private void sbCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmErase_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.F1)
			{
				POS.frmHelpMe frm = new POS.frmHelpMe();
				frm.strName = this.Name;
				frm.ShowDialog();
				frm.Dispose();
			}
			else if(e.KeyCode == System.Windows.Forms.Keys.F5)
			{
				// Changing Checked raises chkEditCheck_CheckedChanged, so F5 also overwrites the
				// spin value.
				if(chkEditCheck.Checked)
					chkEditCheck.Checked = false;
				else
					chkEditCheck.Checked = true;
			}
			if(e.KeyCode==Keys.Escape)
				Close();
		}

		private void chkEditCheck_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter on the check box moves focus on as Tab does, in the same way
			// EnterMoveNextControl works on spErase.
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
				SendKeys.Send("{TAB}");
		}

		private void chkEditCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// Any value already typed is replaced whenever the box changes state.
			if(chkEditCheck.Checked) 
				spErase.Value = decTMoney;
			else
				spErase.Value = decMoney;
		}
	}
}
