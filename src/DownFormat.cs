/*
 * Lets the user replace this terminal's local bill and receipt print layouts with the set held in
 * t_ReportTmp. The OK button asks for confirmation, then locks both buttons while DownReport runs
 * and unlocks them afterwards. DownReport reads the layouts, clears the local t_Report table and
 * inserts every row read, reporting progress in the status bar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 下载服务器格式: 把服务器上传的单据报表格式(t_ReportTmp)下载到本地库 t_Report, 与 UpDateFormat 相对
	/// </summary>
	public class DownFormat : BaseClass.frmBase{
		private System.Windows.Forms.GroupBox groupBox1;
		private DevExpress.XtraEditors.LabelControl lblReport;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel toolLab;
		private System.ComponentModel.IContainer components = null;

		public DownFormat(){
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblReport = new DevExpress.XtraEditors.LabelControl();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolLab = new System.Windows.Forms.ToolStripStatusLabel();
			this.groupBox1.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblReport);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(226, 70);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "下载项目";
			// 
			// lblReport
			// 
			this.lblReport.Location = new System.Drawing.Point(31, 32);
			this.lblReport.Name = "lblReport";
			this.lblReport.Text = "服务器单据小票格式";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(82, 92);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确 定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(163, 92);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "取 消";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolLab});
			this.statusStrip.Name = "statusStrip";
			// 
			// toolLab
			// 
			this.toolLab.Name = "toolLab";
			// 
			// DownFormat
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(250, 150);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.statusStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "DownFormat";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "下载服务器格式";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DownFormat_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void btnOK_Click(object sender, EventArgs e){
			if (Class.BaseClass.YcMsgBox("下载格式将用服务器格式替换本地格式，你真的要进行此操作吗?") != DialogResult.Yes) return;
			try{
				// Both buttons stay disabled for the whole download so the form cannot be closed
				// or the download started again midway; the finally block re-enables them even if
				// DownReport throws.
				this.btnOK.Enabled = false;
				this.btnClose.Enabled = false;
				this.DownReport();
			}
			finally{
				this.btnOK.Enabled = true;
				this.btnClose.Enabled = true;
			}
		}

		/// <summary>
		/// 服务器 t_ReportTmp 的全部格式替换本地 t_Report
		/// </summary>
		private void DownReport(){
			this.toolLab.Text = "正在下载单据报表格式!~";
			// Lets the status label repaint before the blocking query runs.
			Application.DoEvents();
			DataSet ds = new Base().GetDs("select FType,FName,FReport,FDefault from t_ReportTmp");
			if (ds == null) return;
			if (ds.Tables[0].Rows.Count == 0){
				this.toolLab.Text = "服务器上没有单据报表格式!~";
				return;
			}
			// Rows just filled are in the Unchanged state, so the save would write nothing;
			// marking them Added makes it insert every row.
			foreach (DataRow dr in ds.Tables[0].Rows) dr.SetAdded();
			string strErr = PosData.ExecuteLocalSQL("delete from t_Report");
			// The save runs only when the delete reported no error, because each call returns ""
			// on success.
			if (strErr == "") strErr = PosData.SaveLocalData(ds, "select FType,FName,FReport,FDefault from t_Report");
			if (strErr != ""){
				Class.BaseClass.YcErrMsg(strErr);
				return;
			}
			this.toolLab.Text = "单据报表格式下载完成!~";
		}

		private void btnClose_Click(object sender, EventArgs e){
			this.Close();
		}

		private void DownFormat_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}
	}
}
