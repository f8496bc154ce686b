/*
 * A WinForms dialog that shows one VIP member's details and offers extra views of the same member.
 * Its labels and strVIPNum are public, so a caller can fill them before showing it. The photo and
 * signature buttons query t_VIPClient by strVIPNum and bind the result into a modal ShowPhotoFrm.
 * The report button passes strVIPNum on to frmVipPosSellReport, and Load disables that button when
 * SysVar.iConnect is 1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BaseClass;
using DevExpress.XtraEditors;

namespace POS
{
	public class frmPosVIP : frmBase
	{
		public DevExpress.XtraEditors.LabelControl lblVIP;
		public DevExpress.XtraEditors.LabelControl lblName;
		public DevExpress.XtraEditors.LabelControl lblCent;
		public DevExpress.XtraEditors.LabelControl lblMoney;
		public DevExpress.XtraEditors.LabelControl lblOwnMoney;
		public DevExpress.XtraEditors.LabelControl lblVIPMoney;
		public DevExpress.XtraEditors.LabelControl lblFullValue;
		public DevExpress.XtraEditors.LabelControl lblVIPType;
		public DevExpress.XtraEditors.LabelControl lblDis;
		public DevExpress.XtraEditors.LabelControl lblTel;
		public DevExpress.XtraEditors.LabelControl lblOtherDis;
		public System.Windows.Forms.PictureBox pcBoxTitle;
		private DevExpress.XtraEditors.GroupControl gcBg;
		private DevExpress.XtraEditors.GroupControl gcMain;
		public DevExpress.XtraEditors.SimpleButton spBtnEsc;
		public DevExpress.XtraEditors.SimpleButton spBtnQm;
		public DevExpress.XtraEditors.SimpleButton spBtnImg;
		public DevExpress.XtraEditors.SimpleButton spBtnXg;
		public DevExpress.XtraEditors.LabelControl lblRemark;
		public System.Windows.Forms.RichTextBox TxtBoxRemark;
		/// <summary>
		/// Member number shared by both queries and the report dialog; the queries turn null into
		/// an empty string before quoting.
		/// </summary>
		public string strVIPNum = "";
		private System.ComponentModel.IContainer components = null;

		public frmPosVIP()
		{
			InitializeComponent();
		}

		private void frmPosVIP_Load(object sender, System.EventArgs e)
		{
			// The report button stays enabled for any iConnect value other than 1.
			if (POS.Class.SysVar.iConnect == 1)
				spBtnXg.Enabled = false;
			else
				spBtnXg.Enabled = true;
		}
		private void spBtnXg_Click(object sender, System.EventArgs e)
		{
			// ShowDialog does not dispose the modal form, so it is disposed once the report is
			// closed.
			POS.ReportClass.frmVipPosSellReport  frm = new POS.ReportClass.frmVipPosSellReport ();
			frm.strVIPNum = strVIPNum;
			frm.ShowDialog();
			frm.Dispose();
		}
		private void spBtnImg_Click(object sender, System.EventArgs e)
		{
			// Single quotes are doubled so the number cannot end the SQL literal, e.g. A'1 becomes
			// 'A''1'.
			string strSql = "select F_Photo from t_VIPClient where F_VIPNum='" + (strVIPNum ?? "").Replace("'", "''") + "'";
            System.Data.DataSet ds = PosData.GetPosDataSet(strSql);
			ShowPhotoFrm frmImg = new ShowPhotoFrm();
			// With formatting enabled, the binding converts the F_Photo column value into an
			// Image; if no row matches, the view is empty and no image is shown.
			frmImg.bindPhoto.DataSource = ds.Tables[0].DefaultView;
			frmImg.edtPhoto.DataBindings.Add(new System.Windows.Forms.Binding("Image", frmImg.bindPhoto, "F_Photo", true));
			frmImg.ShowDialog();
			frmImg.Dispose();
		}
		private void spBtnQm_Click(object sender, System.EventArgs e)
		{
			// Same flow as the photo button, but it reads and binds the F_Sign column.
			string strSql = "select F_Sign from t_VIPClient where F_VIPNum='" + (strVIPNum ?? "").Replace("'", "''") + "'";
            System.Data.DataSet ds = PosData.GetPosDataSet(strSql);
			ShowPhotoFrm frmImg = new ShowPhotoFrm();
			frmImg.bindPhoto.DataSource = ds.Tables[0].DefaultView;
			frmImg.edtPhoto.DataBindings.Add(new System.Windows.Forms.Binding("Image", frmImg.bindPhoto, "F_Sign", true));
			frmImg.ShowDialog();
			frmImg.Dispose();
		}

		private void spBtnEsc_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmPosVIP_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never creates components, so it stays null and this branch is
			// skipped.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region 设计器生成的代码
		/// <summary>
		/// gcBg fills the form and holds the four buttons, the title picture and gcMain; the Load
		/// and KeyDown handlers are attached at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPosVIP));
			this.pcBoxTitle = new System.Windows.Forms.PictureBox();
			this.lblVIP = new DevExpress.XtraEditors.LabelControl();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.lblCent = new DevExpress.XtraEditors.LabelControl();
			this.lblMoney = new DevExpress.XtraEditors.LabelControl();
			this.lblOwnMoney = new DevExpress.XtraEditors.LabelControl();
			this.lblVIPMoney = new DevExpress.XtraEditors.LabelControl();
			this.lblFullValue = new DevExpress.XtraEditors.LabelControl();
			this.lblVIPType = new DevExpress.XtraEditors.LabelControl();
			this.lblDis = new DevExpress.XtraEditors.LabelControl();
			this.lblTel = new DevExpress.XtraEditors.LabelControl();
			this.lblOtherDis = new DevExpress.XtraEditors.LabelControl();
			this.gcBg = new DevExpress.XtraEditors.GroupControl();
			this.spBtnEsc = new DevExpress.XtraEditors.SimpleButton();
			this.spBtnQm = new DevExpress.XtraEditors.SimpleButton();
			this.spBtnImg = new DevExpress.XtraEditors.SimpleButton();
			this.spBtnXg = new DevExpress.XtraEditors.SimpleButton();
			this.gcMain = new DevExpress.XtraEditors.GroupControl();
			this.lblRemark = new DevExpress.XtraEditors.LabelControl();
			this.TxtBoxRemark = new System.Windows.Forms.RichTextBox();
			((System.ComponentModel.ISupportInitialize)(this.pcBoxTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gcBg)).BeginInit();
			this.gcBg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
			this.gcMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pcBoxTitle
			// 
			this.pcBoxTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pcBoxTitle.BackgroundImage")));
			this.pcBoxTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pcBoxTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pcBoxTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.pcBoxTitle.Location = new System.Drawing.Point(2, 2);
			this.pcBoxTitle.Name = "pcBoxTitle";
			this.pcBoxTitle.Size = new System.Drawing.Size(382, 37);
			this.pcBoxTitle.TabIndex = 0;
			this.pcBoxTitle.TabStop = false;
			// 
			// lblVIP
			// 
			this.lblVIP.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVIP.Appearance.Options.UseFont = true;
			this.lblVIP.Location = new System.Drawing.Point(6, 5);
			this.lblVIP.Name = "lblVIP";
			this.lblVIP.Size = new System.Drawing.Size(65, 14);
			this.lblVIP.TabIndex = 1;
			this.lblVIP.Text = "会员卡号：";
			// 
			// lblName
			// 
			this.lblName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.Appearance.Options.UseFont = true;
			this.lblName.Location = new System.Drawing.Point(216, 5);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(65, 14);
			this.lblName.TabIndex = 2;
			this.lblName.Text = "会员名称：";
			// 
			// lblCent
			// 
			this.lblCent.Location = new System.Drawing.Point(6, 28);
			this.lblCent.Name = "lblCent";
			this.lblCent.Size = new System.Drawing.Size(60, 14);
			this.lblCent.TabIndex = 3;
			this.lblCent.Text = "会员积分：";
			// 
			// lblMoney
			// 
			this.lblMoney.Location = new System.Drawing.Point(216, 28);
			this.lblMoney.Name = "lblMoney";
			this.lblMoney.Size = new System.Drawing.Size(60, 14);
			this.lblMoney.TabIndex = 4;
			this.lblMoney.Text = "消费金额：";
			// 
			// lblOwnMoney
			// 
			this.lblOwnMoney.Location = new System.Drawing.Point(216, 120);
			this.lblOwnMoney.Name = "lblOwnMoney";
			this.lblOwnMoney.Size = new System.Drawing.Size(60, 14);
			this.lblOwnMoney.TabIndex = 5;
			this.lblOwnMoney.Text = "欠款金额：";
			// 
			// lblVIPMoney
			// 
			this.lblVIPMoney.Location = new System.Drawing.Point(6, 51);
			this.lblVIPMoney.Name = "lblVIPMoney";
			this.lblVIPMoney.Size = new System.Drawing.Size(60, 14);
			this.lblVIPMoney.TabIndex = 6;
			this.lblVIPMoney.Text = "剩余金额：";
			// 
			// lblFullValue
			// 
			this.lblFullValue.Location = new System.Drawing.Point(216, 74);
			this.lblFullValue.Name = "lblFullVale";
			this.lblFullValue.Size = new System.Drawing.Size(60, 14);
			this.lblFullValue.TabIndex = 8;
			this.lblFullValue.Text = "充  值 卡：";
			// 
			// lblVIPType
			// 
			this.lblVIPType.Location = new System.Drawing.Point(216, 51);
			this.lblVIPType.Name = "lblVIPType";
			this.lblVIPType.Size = new System.Drawing.Size(60, 14);
			this.lblVIPType.TabIndex = 7;
			this.lblVIPType.Text = "会员类型：";
			// 
			// lblDis
			// 
			this.lblDis.Location = new System.Drawing.Point(6, 97);
			this.lblDis.Name = "lblDis";
			this.lblDis.Size = new System.Drawing.Size(60, 14);
			this.lblDis.TabIndex = 10;
			this.lblDis.Text = "正价折扣：";
			// 
			// lblTel
			// 
			this.lblTel.Location = new System.Drawing.Point(6, 74);
			this.lblTel.Name = "lblTel";
			this.lblTel.Size = new System.Drawing.Size(60, 14);
			this.lblTel.TabIndex = 9;
			this.lblTel.Text = "联系电话：";
			// 
			// lblOtherDis
			// 
			this.lblOtherDis.Location = new System.Drawing.Point(216, 97);
			this.lblOtherDis.Name = "lblOtherDis";
			this.lblOtherDis.Size = new System.Drawing.Size(60, 14);
			this.lblOtherDis.TabIndex = 11;
			this.lblOtherDis.Text = "特价折扣：";
			// 
			// gcBg
			// 
			this.gcBg.Controls.Add(this.spBtnEsc);
			this.gcBg.Controls.Add(this.spBtnQm);
			this.gcBg.Controls.Add(this.spBtnImg);
			this.gcBg.Controls.Add(this.spBtnXg);
			this.gcBg.Controls.Add(this.gcMain);
			this.gcBg.Controls.Add(this.pcBoxTitle);
			this.gcBg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcBg.Location = new System.Drawing.Point(0, 0);
			this.gcBg.Name = "gcBg";
			this.gcBg.ShowCaption = false;
			this.gcBg.Size = new System.Drawing.Size(386, 322);
			this.gcBg.TabIndex = 13;
			this.gcBg.Text = "groupControl1";
			// 
			// spBtnEsc
			// 
			this.spBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.spBtnEsc.Appearance.Options.UseFont = true;
			this.spBtnEsc.Location = new System.Drawing.Point(296, 295);
			this.spBtnEsc.Name = "spBtnEsc";
			this.spBtnEsc.Size = new System.Drawing.Size(62, 23);
			this.spBtnEsc.TabIndex = 27;
			this.spBtnEsc.Text = "关闭(Esc)";
			this.spBtnEsc.Click += new System.EventHandler(this.spBtnEsc_Click);
			// 
			// spBtnQm
			// 
			this.spBtnQm.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.spBtnQm.Appearance.Options.UseFont = true;
			this.spBtnQm.Location = new System.Drawing.Point(166, 294);
			this.spBtnQm.Name = "spBtnQm";
			this.spBtnQm.Size = new System.Drawing.Size(62, 23);
			this.spBtnQm.TabIndex = 26;
			this.spBtnQm.Text = "个性签名";
			this.spBtnQm.Click += new System.EventHandler(this.spBtnQm_Click);
			// 
			// spBtnImg
			// 
			this.spBtnImg.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.spBtnImg.Appearance.Options.UseFont = true;
			this.spBtnImg.Location = new System.Drawing.Point(86, 295);
			this.spBtnImg.Name = "spBtnImg";
			this.spBtnImg.Size = new System.Drawing.Size(62, 23);
			this.spBtnImg.TabIndex = 25;
			this.spBtnImg.Text = "会员照片";
			this.spBtnImg.Click += new System.EventHandler(this.spBtnImg_Click);
			// 
			// spBtnXg
			// 
			this.spBtnXg.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.spBtnXg.Appearance.Options.UseFont = true;
			this.spBtnXg.Location = new System.Drawing.Point(5, 295);
			this.spBtnXg.Name = "spBtnXg";
			this.spBtnXg.Size = new System.Drawing.Size(62, 23);
			this.spBtnXg.TabIndex = 24;
			this.spBtnXg.Text = "消费习惯";
			this.spBtnXg.Click += new System.EventHandler(this.spBtnXg_Click);
			// 
			// gcMain
			// 
			this.gcMain.Controls.Add(this.lblRemark);
			this.gcMain.Controls.Add(this.TxtBoxRemark);
			this.gcMain.Controls.Add(this.lblVIP);
			this.gcMain.Controls.Add(this.lblVIPType);
			this.gcMain.Controls.Add(this.lblVIPMoney);
			this.gcMain.Controls.Add(this.lblFullValue);
			this.gcMain.Controls.Add(this.lblName);
			this.gcMain.Controls.Add(this.lblOwnMoney);
			this.gcMain.Controls.Add(this.lblOtherDis);
			this.gcMain.Controls.Add(this.lblTel);
			this.gcMain.Controls.Add(this.lblCent);
			this.gcMain.Controls.Add(this.lblMoney);
			this.gcMain.Controls.Add(this.lblDis);
			this.gcMain.Location = new System.Drawing.Point(5, 45);
			this.gcMain.Name = "gvMain";
			this.gcMain.ShowCaption = false;
			this.gcMain.Size = new System.Drawing.Size(376, 243);
			this.gcMain.TabIndex = 13;
			// 
			// lblRemark
			// 
			this.lblRemark.Location = new System.Drawing.Point(6, 120);
			this.lblRemark.Name = "lblRemark";
			this.lblRemark.Size = new System.Drawing.Size(60, 14);
			this.lblRemark.TabIndex = 13;
			this.lblRemark.Text = "备      注：";
			// 
			// TxtBoxRemark
			// 
			this.TxtBoxRemark.BackColor = System.Drawing.Color.White;
			this.TxtBoxRemark.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TxtBoxRemark.Location = new System.Drawing.Point(7, 146);
			this.TxtBoxRemark.Name = "TxtBoxRemark";
			this.TxtBoxRemark.ReadOnly = true;
			this.TxtBoxRemark.Size = new System.Drawing.Size(362, 92);
			this.TxtBoxRemark.TabIndex = 12;
			this.TxtBoxRemark.Text = "";
			// 
			// frmPosVIP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(386, 322);
			this.Controls.Add(this.gcBg);
			this.MaximizeBox = false;
			this.Name = "frmPosVIP";
			this.Text = "会员信息";
			this.Load += new System.EventHandler(this.frmPosVIP_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPosVIP_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pcBoxTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gcBg)).EndInit();
			this.gcBg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
			this.gcMain.ResumeLayout(false);
			this.gcMain.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
