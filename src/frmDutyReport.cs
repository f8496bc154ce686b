/*
 * Lists the rows a stored procedure returns for a date range, the current shop ID and the current
 * user ID, bound to the inherited report grid. Retrieve runs whenever the date control signals a
 * refresh or the hidden combo's selection changes. Each time it uses the date control's current
 * start and end. F1 opens a help dialog keyed by the form's Name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace POS
{
	public class frmDutyReport : BaseClass.frmReport
	{
		private DevExpress.XtraEditors.ComboBoxEdit cbFlag;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components = null;

		public frmDutyReport()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#region 查询

		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			POS.Class.Base ls=new POS.Class.Base();
			
			// The arguments go in the order start, end, shop ID, user ID; a null ID becomes an
			// empty quoted string.
			DataSet ds=ls.GetDs("sp_KQDetail '"+ldtStart.ToString()
				+"','"+ldtEnd.ToString()
				+"','"+(POS.Class.SysVar.sShopID==null?null:POS.Class.SysVar.sShopID.Replace("'","''"))
				+"','"+(POS.Class.SysVar.sUID==null?null:POS.Class.SysVar.sUID.Replace("'","''"))
				+"'");

			gcReport.DataSource=ds.Tables[0].DefaultView;
		}
		#endregion
		private void cbFlag_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Retrieve(ucDate.dtStart,ucDate.dtEnd);
		}

		private void ucDate_RefreshDateChanged(object sender, System.EventArgs e)
		{
			Retrieve(ucDate.dtStart,ucDate.dtEnd);
		}
		private void frmDutyReport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.F1)
			{
				frmHelpMe f=new frmHelpMe();
				f.strName=this.Name;
				f.ShowDialog();
				// ShowDialog does not dispose the form when it closes, so it is disposed here.
				f.Dispose();
			}
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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
			this.label1 = new System.Windows.Forms.Label();
			this.cbFlag = new DevExpress.XtraEditors.ComboBoxEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbFlag.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.Controls.Add(this.cbFlag);
			this.panelControl1.Controls.Add(this.label1);
			this.panelControl1.Location = new System.Drawing.Point(0, 25);
			this.panelControl1.Controls.SetChildIndex(this.label1, 0);
			this.panelControl1.Controls.SetChildIndex(this.cbFlag, 0);
			this.panelControl1.Controls.SetChildIndex(this.ucDate, 0);
			this.ucDate.Size = new System.Drawing.Size(442, 28);
			this.ucDate.RefreshDateChanged += new Component.RefreshDateEventHandler(this.ucDate_RefreshDateChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(473, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "标志:";
			this.label1.Visible = false;
			// 
			// cbFlag
			// 
			this.cbFlag.EditValue = "上班";
			this.cbFlag.Location = new System.Drawing.Point(514, 10);
			this.cbFlag.Name = "cbFlag";
			this.cbFlag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbFlag.Properties.Items.AddRange(new object[] {
																   "上班",
																   "下班"});
			this.cbFlag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbFlag.Size = new System.Drawing.Size(83, 21);
			this.cbFlag.TabIndex = 2;
			this.cbFlag.Visible = false;
			this.cbFlag.SelectedIndexChanged += new System.EventHandler(this.cbFlag_SelectedIndexChanged);
			// 
			// frmDutyReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmDutyReport";
			this.Text = "考勤情况表";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDutyReport_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbFlag.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
