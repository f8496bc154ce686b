/*
 * Adds or edits one t_BuyInfo record for the current shop, holding a date and a deal description.
 * At Load, the row whose F_ID equals decID is read into a binding source that feeds the date and
 * memo editors; when bFlag is false, a new row is added with today's date and the shop. On OK the
 * inputs are checked, a new row gets the next F_ID, and the data set is saved with decID selecting
 * the row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 店铺成交信息: 新增(bFlag false)或修改(bFlag true, F_ID = decID)一条 t_BuyInfo
	/// </summary>
	public class frmBuyInfo : BaseClass.frmBase{
		private DevExpress.XtraEditors.LabelControl lblShop;
		private DevExpress.XtraEditors.LabelControl lblDate;
		private DevExpress.XtraEditors.LabelControl lblRemark;
		private DevExpress.XtraEditors.TextEdit txtShop;
		private DevExpress.XtraEditors.DateEdit dtBillDate;
		private DevExpress.XtraEditors.MemoEdit meRemark;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.Windows.Forms.BindingSource binEdit;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// False means a new record, and true means edit the row whose F_ID is decID. Both are read
		/// at Load, so they must be set before the form is shown.
		/// </summary>
		public bool bFlag = false;
		public decimal decID = 0;

		public frmBuyInfo(){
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
			this.components = new System.ComponentModel.Container();
			this.lblShop = new DevExpress.XtraEditors.LabelControl();
			this.lblDate = new DevExpress.XtraEditors.LabelControl();
			this.lblRemark = new DevExpress.XtraEditors.LabelControl();
			this.txtShop = new DevExpress.XtraEditors.TextEdit();
			this.dtBillDate = new DevExpress.XtraEditors.DateEdit();
			this.meRemark = new DevExpress.XtraEditors.MemoEdit();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			this.binEdit = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.txtShop.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBillDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.meRemark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.binEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// lblShop
			// 
			this.lblShop.Location = new System.Drawing.Point(16, 19);
			this.lblShop.Name = "lblShop";
			this.lblShop.Text = "店铺:";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(16, 47);
			this.lblDate.Name = "lblDate";
			this.lblDate.Text = "日期:";
			// 
			// lblRemark
			// 
			this.lblRemark.Location = new System.Drawing.Point(16, 75);
			this.lblRemark.Name = "lblRemark";
			this.lblRemark.Text = "成交信息:";
			// 
			// txtShop
			// 
			this.txtShop.Enabled = false;
			this.txtShop.Location = new System.Drawing.Point(80, 16);
			this.txtShop.Name = "txtShop";
			this.txtShop.Size = new System.Drawing.Size(200, 21);
			this.txtShop.TabIndex = 0;
			// 
			// dtBillDate
			// 
			this.dtBillDate.Location = new System.Drawing.Point(80, 44);
			this.dtBillDate.Name = "dtBillDate";
			this.dtBillDate.Size = new System.Drawing.Size(200, 21);
			this.dtBillDate.TabIndex = 1;
			// 
			// meRemark
			// 
			this.meRemark.Location = new System.Drawing.Point(80, 72);
			this.meRemark.Name = "meRemark";
			this.meRemark.Properties.MaxLength = 200;
			this.meRemark.Size = new System.Drawing.Size(200, 80);
			this.meRemark.TabIndex = 2;
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(120, 165);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(77, 25);
			this.sbOK.TabIndex = 3;
			this.sbOK.Text = "确 定(F5)";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbCancel.Location = new System.Drawing.Point(203, 165);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(77, 25);
			this.sbCancel.TabIndex = 4;
			this.sbCancel.Text = "取 消(Esc)";
			// 
			// frmBuyInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(300, 205);
			this.Controls.Add(this.lblShop);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblRemark);
			this.Controls.Add(this.txtShop);
			this.Controls.Add(this.dtBillDate);
			this.Controls.Add(this.meRemark);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.sbCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmBuyInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "店铺成交信息";
			this.Load += new System.EventHandler(this.frmBuyInfo_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBuyInfo_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.txtShop.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtBillDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.meRemark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.binEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// 加载数据: 修改时读 F_ID = decID 的行, 新增时加一条空行
		/// </summary>
		private void frmBuyInfo_Load(object sender, EventArgs e){
			txtShop.Text = SysVar.sShopName;
			Base Bobj = new Base();
			// For a new record decID is still 0, and this query mainly supplies the column layout
			// for the row added below.
			DataSet dsEdit = Bobj.GetDs("select * from t_BuyInfo where F_ID = @p0", decID);
			if (dsEdit == null) return;
			binEdit.DataSource = dsEdit.Tables[0].DefaultView;
			dtBillDate.DataBindings.Add("EditValue", binEdit, "F_BillDate");
			meRemark.DataBindings.Add("EditValue", binEdit, "F_Remark");
			if (!bFlag){
				binEdit.AddNew();
				DataRow nRow = ((DataRowView)binEdit.Current).Row;
				nRow["F_BillDate"] = SysVar.GetDateTime().Date;
				nRow["F_ShopNum"] = SysVar.sShopID;
				binEdit.EndEdit();
			}
		}

		private void DoOk(){
			if (binEdit.DataSource == null) return;
			if (this.dtBillDate.Text.Length == 0){
				Class.BaseClass.YcMsg("请选择日期！");
				this.dtBillDate.Focus();
				return;
			}
			if (this.meRemark.Text.Trim().Length == 0){
				Class.BaseClass.YcMsg("请填写成交信息！");
				this.meRemark.Focus();
				return;
			}
			//判断是否已经月结
			if (SysClass.IsMonthCheck(this.dtBillDate.DateTime)){
				Class.BaseClass.YcMsg("该月已结帐，不能保存！");
				return;
			}
			Base Bobj = new Base();
			//先取编辑框的值: 给行赋值时绑定会把行的值写回编辑框
			DateTime dtDate = this.dtBillDate.DateTime;
			string strRemark = this.meRemark.Text.Trim();
			DataRow nRow = ((DataRowView)binEdit.Current).Row;
			nRow["F_BillDate"] = dtDate;
			nRow["F_Remark"] = strRemark;
			if (!bFlag){
				//取编码最大值
				DataSet dsMax = Bobj.GetDs("select isnull(max(F_ID),0)+1 as F_Max from t_BuyInfo");
				if (dsMax == null) return;
				// The next ID is the maximum plus one. For example, existing IDs 1 to 7 give 8,
				// and an empty table gives 1.
				decimal decMax = Convert.ToDecimal(dsMax.Tables[0].Rows[0]["F_Max"]);
				nRow["F_ID"] = decMax;
				//保存语句按 decID 选行, 须先赋值
				this.decID = decMax;
			}
			binEdit.EndEdit();
			DataSet dsAll = ((DataView)binEdit.DataSource).Table.DataSet;
			// Only a result of 0 sets DialogResult to OK and closes the form; any other result
			// leaves the form open.
			if (Bobj.SaveData(dsAll, "select * from t_BuyInfo where F_ID = @p0", decID) == 0)
				this.DialogResult = DialogResult.OK;
		}

		private void sbOK_Click(object sender, EventArgs e){
			this.DoOk();
		}

		private void frmBuyInfo_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.F5)
				this.DoOk();
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}
	}
}
