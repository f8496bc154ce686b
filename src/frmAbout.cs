/*
 * Shows the software name, the running assembly's version, the supplier phone numbers and the web
 * address, all taken from SysVar, and opens the registration form on request. The labels are
 * filled in at Load, so they have no text from the designer. OK closes the dialog through its
 * DialogResult, and F1 opens help.
 */
using System;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 关于: 软件名称、版本、供应商电话与网址; 注册按钮打开软件注册
	/// </summary>
	public class frmAbout : BaseClass.frmDialog{
		private DevExpress.XtraEditors.LabelControl lblName;
		private DevExpress.XtraEditors.LabelControl lblVersion;
		private DevExpress.XtraEditors.LabelControl lblTel;
		private DevExpress.XtraEditors.LabelControl lblUrl;
		private DevExpress.XtraEditors.SimpleButton sbReg;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private System.ComponentModel.IContainer components = null;

		public frmAbout(){
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent(){
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.lblVersion = new DevExpress.XtraEditors.LabelControl();
			this.lblTel = new DevExpress.XtraEditors.LabelControl();
			this.lblUrl = new DevExpress.XtraEditors.LabelControl();
			this.sbReg = new DevExpress.XtraEditors.SimpleButton();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
			this.lblName.Appearance.Options.UseFont = true;
			this.lblName.Location = new System.Drawing.Point(20, 20);
			this.lblName.Name = "lblName";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(20, 55);
			this.lblVersion.Name = "lblVersion";
			// 
			// lblTel
			// 
			this.lblTel.Location = new System.Drawing.Point(20, 80);
			this.lblTel.Name = "lblTel";
			// 
			// lblUrl
			// 
			this.lblUrl.Location = new System.Drawing.Point(20, 105);
			this.lblUrl.Name = "lblUrl";
			// 
			// sbReg
			// 
			this.sbReg.Location = new System.Drawing.Point(130, 140);
			this.sbReg.Name = "sbReg";
			this.sbReg.Size = new System.Drawing.Size(75, 25);
			this.sbReg.TabIndex = 1;
			this.sbReg.Text = "注 册";
			this.sbReg.Click += new System.EventHandler(this.sbReg_Click);
			// 
			// sbOK
			// 
			this.sbOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbOK.Location = new System.Drawing.Point(215, 140);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(75, 25);
			this.sbOK.TabIndex = 0;
			this.sbOK.Text = "确 定";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.sbOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(305, 178);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblTel);
			this.Controls.Add(this.lblUrl);
			this.Controls.Add(this.sbReg);
			this.Controls.Add(this.sbOK);
			this.Name = "frmAbout";
			this.Text = "关于";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAbout_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void frmAbout_Load(object sender, EventArgs e){
			this.Text = "关于 " + SysVar.SoftName;
			lblName.Text = SysVar.SoftName;
			lblVersion.Text = "版本: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			// The second phone number is added after two spaces only when Tel2 is not an empty
			// string.
			lblTel.Text = "电话: " + SysVar.Tel1 + (SysVar.Tel2 == "" ? "" : "  " + SysVar.Tel2);
			lblUrl.Text = "网址: " + SysVar.Url;
		}

		private void sbReg_Click(object sender, EventArgs e){
			// The registration form opens modally over this dialog and is disposed as soon as it
			// closes.
			frmSysReg ofrm = new frmSysReg();
			ofrm.ShowDialog();
			ofrm.Dispose();
		}

		private void frmAbout_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
		}
	}
}
