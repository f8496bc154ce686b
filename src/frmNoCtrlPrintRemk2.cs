/*
 * Dialog for adding or editing one remark text in t_PosPrintRemark, selected by F_Order. The
 * caller sets booEdit and intOrder before showing it; Load queries the matching rows and, when
 * adding, appends a blank row for the text box to bind to. OK or F5 writes the typed text into
 * that row and saves the table, closing with DialogResult.OK only if the save does not return -1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 无驱动状态下打印  备注方案2
	/// </summary>
	public class frmNoCtrlPrintRemk2 : BaseClass.frmBase{
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label lblTitle;
		private DevExpress.XtraEditors.SimpleButton smpBtnEsc;
		private DevExpress.XtraEditors.SimpleButton smpBtnOK;

		private System.Data.DataSet ds;
		private System.Data.DataTable dt;
		private System.Data.DataColumn F_Remark;
		private System.Windows.Forms.BindingSource bidSource;
		private System.Data.DataColumn F_Order;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Read only in the Load handler, so both fields must be set before the form is shown.
		/// </summary>
		public bool booEdit=false;
		public int intOrder=0;

		POS.Class.Base myBase = new POS.Class.Base();
		
		public frmNoCtrlPrintRemk2(){

			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.smpBtnEsc = new DevExpress.XtraEditors.SimpleButton();
			this.smpBtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.ds = new System.Data.DataSet();
			this.dt = new System.Data.DataTable();
			this.F_Remark = new System.Data.DataColumn();
			this.bidSource = new System.Windows.Forms.BindingSource(this.components);
			this.F_Order = new System.Data.DataColumn();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bidSource)).BeginInit();
			this.SuspendLayout();
			// 
			// txtRemark
			// 
			this.txtRemark.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bidSource, "F_Remark", true));
			this.txtRemark.Font = new System.Drawing.Font("Tahoma", 9F);
			this.txtRemark.Location = new System.Drawing.Point(14, 33);
			this.txtRemark.MaxLength = 200;
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtRemark.Size = new System.Drawing.Size(317, 93);
			this.txtRemark.TabIndex = 24;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(16, 13);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(149, 12);
			this.lblTitle.TabIndex = 25;
			this.lblTitle.Text = "备注方案内容(200字以内):";
			// 
			// smpBtnEsc
			// 
			this.smpBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.smpBtnEsc.Appearance.Options.UseFont = true;
			this.smpBtnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.smpBtnEsc.Location = new System.Drawing.Point(260, 137);
			this.smpBtnEsc.Name = "smpBtnEsc";
			this.smpBtnEsc.Size = new System.Drawing.Size(71, 25);
			this.smpBtnEsc.TabIndex = 113;
			this.smpBtnEsc.Text = "取 消(Esc)";
			this.smpBtnEsc.Click += new System.EventHandler(this.smpBtnEsc_Click);
			// 
			// smpBtnOK
			// 
			this.smpBtnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.smpBtnOK.Appearance.Options.UseFont = true;
			this.smpBtnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.smpBtnOK.Location = new System.Drawing.Point(174, 137);
			this.smpBtnOK.Name = "smpBtnOK";
			this.smpBtnOK.Size = new System.Drawing.Size(71, 25);
			this.smpBtnOK.TabIndex = 112;
			this.smpBtnOK.Text = " 确 定(F5)";
			this.smpBtnOK.Click += new System.EventHandler(this.smpBtnOK_Click);
			// 
			// ds
			// 
			this.ds.DataSetName = "ds";
			this.ds.Tables.AddRange(new System.Data.DataTable[] {
			this.dt});
			// 
			// dt
			// 
			this.dt.Columns.AddRange(new System.Data.DataColumn[] {
			this.F_Remark,
			this.F_Order});
			this.dt.TableName = "dt";
			// 
			// F_Remark
			// 
			this.F_Remark.ColumnName = "F_Remark";
			// 
			// bidSource
			// 
			this.bidSource.DataSource = this.ds;
			this.bidSource.DataMember = "dt";
			// 
			// F_Order
			// 
			this.F_Order.ColumnName = "F_Order";
			// 
			// frmNoCtrlPrintRemk2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(345, 174);
			this.Controls.Add(this.smpBtnEsc);
			this.Controls.Add(this.smpBtnOK);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.txtRemark);
			this.MaximizeBox = false;
			this.Name = "frmNoCtrlPrintRemk2";
			this.Text = "无驱动打印备注方案";
			this.Load += new System.EventHandler(this.frmNoCtrlPrintRemk2_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNoCtrlPrintRemk2_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bidSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void frmNoCtrlPrintRemk2_Load(object sender, System.EventArgs e)
		{
			if (booEdit==true)
			{
				this.DoEdit();
			}
			else
			{
				this.DoNew();
			}
		}

		private void DoEdit()
		{
			this.Text="无驱动打印备注方案--编辑";
			string strSQL="select * from t_PosPrintRemark where F_Order="+intOrder;
			this.DoBindDt(strSQL);

		}

		private void DoNew()
		{
			this.Text="无驱动打印备注方案--新增";
			string strSQL="select * from t_PosPrintRemark where F_Order="+intOrder;
			this.DoBindDt(strSQL);
			// The appended blank row becomes the binding source's current item, so txtRemark edits
			// it instead of any loaded row.
			DataRow dr=ds.Tables[0].NewRow();
			ds.Tables[0].Rows.Add(dr);
			bidSource.EndEdit();
		}

		private void DoBindDt(string strSQL)
		{
			// Replaces the designer-built DataSet with the query result and rebinds to its first
			// table's view, so the design-time dt table no longer feeds the text box.
			ds=myBase.GetDs(strSQL);
			bidSource.DataSource=ds.Tables[0].DefaultView;
		}

		private void DoOk()
		{
			// Trimming means text made only of spaces is rejected as well.
			if (txtRemark.Text.Trim()=="")
			{
				POS.Class.BaseClass.YcMsg("请填写备注方案内容！");
				txtRemark.Focus();
				return;
			}
			string strSQL="select * from t_PosPrintRemark where F_Order="+intOrder;
			txtRemark.DataBindings[0].WriteValue(); // Mono: EndEdit does not pull the typed remark
			bidSource.EndEdit();
			// The bound view's table belongs to the DataSet that DoBindDt loaded, so this local
			// name shadows the field but refers to the same data.
			DataSet ds=((DataView)bidSource.DataSource).Table.DataSet;

			// On -1 the form stays open and keeps the typed text.
			if (myBase.SaveData(ds,strSQL)==-1) return;

			// Setting DialogResult on a modal form closes it and reports OK to the caller.
			this.DialogResult=DialogResult.OK;

		}

		private void frmNoCtrlPrintRemk2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.F5)
			{
				this.DoOk();
			}
			// Closing here without a result leaves the caller's ShowDialog returning Cancel.
			if(e.KeyCode ==Keys.Escape)
				this.Close();
		}

		private void smpBtnOK_Click(object sender, System.EventArgs e)
		{
			this.DoOk();
		}

		private void smpBtnEsc_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
