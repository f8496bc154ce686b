/*
 * Fills the inherited report grid for a date range. When the date control raises its refresh
 * event, the handler passes the control's start and end to Retrieve. Retrieve calls a stored
 * procedure with the current shop ID and both dates, then binds the first result table to the
 * grid. Pressing F1 opens a help dialog keyed by the form's Name.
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
	public class frmDayReport : BaseClass.frmReport
	{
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
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.Location = new System.Drawing.Point(0, 25);
			this.ucDate.Size = new System.Drawing.Size(451, 28);
			this.ucDate.RefreshDateChanged += new Component.RefreshDateEventHandler(this.ucDate_RefreshDateChanged);
			// 
			// frmDayReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(732, 474);
			this.Name = "frmDayReport";
			this.Text = "货品销售日报表";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDayReport_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components = null;

		public frmDayReport()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		#region 查询
		protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
		{
			// A null shop ID concatenates as an empty string, so the procedure receives '';
			// doubling single quotes keeps the ID inside its quoted literal.
			string lSelect="sp_DayReport '"+
				(POS.Class.SysVar.sShopID==null?null:POS.Class.SysVar.sShopID.Replace("'","''"))+"','"+
				ldtStart.ToString()+"','"+
				ldtEnd.ToString()+"'";

            POS.Class.Base ls=new POS.Class.Base();

			DataSet ds=ls.GetDs(lSelect);

			gcReport.DataSource=ds.Tables[0].DefaultView;
		} 
		#endregion
		private void ucDate_RefreshDateChanged(object sender, System.EventArgs e)
		{
			Retrieve(ucDate.dtStart,ucDate.dtEnd);
		}
		private void frmDayReport_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.F1)
			{
				frmHelpMe f=new frmHelpMe();
				f.strName=this.Name;
				f.ShowDialog();
				f.Dispose();
			}
		}
	}
}
