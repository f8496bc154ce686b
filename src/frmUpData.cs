/*
 * Uploads sales saved offline in the local database to the server and removes them locally. Load
 * lists the bills in local t_Pos. The upload button or F5 runs DoUpData, which walks those bills
 * one at a time. For a bill the server lacks, it copies the bill's rows from each table in
 * strTables, in that array's order, and runs sp_UpdateStorage. It then deletes the bill's local
 * rows. The list is reloaded after the loop, whether it finished or stopped on an error.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 数据上传: 把本地库(PosData.mdb)中脱机保存的销售单上传到当前服务器, 更新服务器库存后从本地删除
	/// </summary>
	public class frmUpData : BaseClass.frmBase{
		private DevExpress.XtraGrid.GridControl gcBill;
		private DevExpress.XtraGrid.Views.Grid.GridView gvBill;
		private DevExpress.XtraGrid.Columns.GridColumn colBillNum;
		private DevExpress.XtraGrid.Columns.GridColumn colBillDate;
		private DevExpress.XtraGrid.Columns.GridColumn colOpertor;
		private DevExpress.XtraGrid.Columns.GridColumn colMoney;
		private DevExpress.XtraEditors.PanelControl pnlBottom;
		private DevExpress.XtraEditors.LabelControl lblMsg;
		private DevExpress.XtraEditors.SimpleButton sbUp;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;

		//脱机销售保存的表(frmBalance), 都以 F_BillNum 关联
		private static readonly string[] strTables = { "t_Pos", "t_PosDetail", "t_PosProm", "t_PosShare", "t_UseBoon", "t_VIPMRecord" };

		public frmUpData(){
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
			this.gcBill = new DevExpress.XtraGrid.GridControl();
			this.gvBill = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colBillNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBillDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOpertor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMoney = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
			this.lblMsg = new DevExpress.XtraEditors.LabelControl();
			this.sbUp = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gcBill)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBill)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// gcBill
			// 
			this.gcBill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcBill.MainView = this.gvBill;
			this.gcBill.Name = "gcBill";
			this.gcBill.TabIndex = 0;
			this.gcBill.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvBill});
			// 
			// gvBill
			// 
			this.gvBill.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colBillNum,
			this.colBillDate,
			this.colOpertor,
			this.colMoney});
			this.gvBill.Name = "gvBill";
			this.gvBill.OptionsBehavior.Editable = false;
			this.gvBill.OptionsView.ShowGroupPanel = false;
			// 
			// colBillNum
			// 
			this.colBillNum.Caption = "单据编号";
			this.colBillNum.FieldName = "F_BillNum";
			this.colBillNum.Name = "colBillNum";
			this.colBillNum.Visible = true;
			this.colBillNum.VisibleIndex = 0;
			// 
			// colBillDate
			// 
			this.colBillDate.Caption = "销售日期";
			this.colBillDate.FieldName = "F_BillDate";
			this.colBillDate.Name = "colBillDate";
			this.colBillDate.Visible = true;
			this.colBillDate.VisibleIndex = 1;
			// 
			// colOpertor
			// 
			this.colOpertor.Caption = "收银员";
			this.colOpertor.FieldName = "F_Opertor";
			this.colOpertor.Name = "colOpertor";
			this.colOpertor.Visible = true;
			this.colOpertor.VisibleIndex = 2;
			// 
			// colMoney
			// 
			this.colMoney.Caption = "金额";
			this.colMoney.FieldName = "F_Money";
			this.colMoney.Name = "colMoney";
			this.colMoney.Visible = true;
			this.colMoney.VisibleIndex = 3;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.lblMsg);
			this.pnlBottom.Controls.Add(this.sbUp);
			this.pnlBottom.Controls.Add(this.sbCancel);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(480, 39);
			this.pnlBottom.TabIndex = 1;
			// 
			// lblMsg
			// 
			this.lblMsg.Location = new System.Drawing.Point(10, 13);
			this.lblMsg.Name = "lblMsg";
			// 
			// sbUp
			// 
			this.sbUp.Location = new System.Drawing.Point(300, 7);
			this.sbUp.Name = "sbUp";
			this.sbUp.Size = new System.Drawing.Size(77, 25);
			this.sbUp.TabIndex = 0;
			this.sbUp.Text = "上 传(F5)";
			this.sbUp.Click += new System.EventHandler(this.sbUp_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.Location = new System.Drawing.Point(390, 7);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(77, 25);
			this.sbCancel.TabIndex = 1;
			this.sbCancel.Text = "取 消(Esc)";
			this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
			// 
			// frmUpData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Controls.Add(this.gcBill);
			this.Controls.Add(this.pnlBottom);
			this.MaximizeBox = false;
			this.Name = "frmUpData";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据上传";
			this.Load += new System.EventHandler(this.frmUpData_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUpData_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gcBill)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvBill)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmUpData_Load(object sender, EventArgs e){
			this.DoRetrieve();
		}

		/// <summary>
		/// 列出本地未上传的单据
		/// </summary>
		private void DoRetrieve(){
			// Uploaded bills are deleted locally, so every row still in local t_Pos counts as not
			// uploaded.
			DataSet ds = PosData.GetLocalDataSet("select F_BillNum,F_BillDate,F_Opertor,F_Money from t_Pos order by F_BillNum");
			if (ds == null){
				lblMsg.Text = "无法打开本地数据库！";
				sbUp.Enabled = false;
				return;
			}
			gcBill.DataSource = ds.Tables[0].DefaultView;
			lblMsg.Text = "本地未上传单据: " + ds.Tables[0].Rows.Count.ToString() + " 张";
			sbUp.Enabled = ds.Tables[0].Rows.Count > 0;
		}

		private void DoUpData(){
			DataSet dsBill = PosData.GetLocalDataSet("select F_BillNum from t_Pos order by F_BillNum");
			if (dsBill == null) return;
			string strCon = Base.ConStr(SysVar.sServer, SysVar.sDB);
			int iCount = 0;
			try{
				foreach (DataRow drBill in dsBill.Tables[0].Rows){
					string strBill = drBill["F_BillNum"].ToString();
					lblMsg.Text = "正在上传 " + strBill + " ......";
					Application.DoEvents();
					//服务器上已有该单(上次已上传)时只删除本地
					if (Base.Fill(false, strCon, "select F_BillNum from t_Pos where F_BillNum = @p0", strBill).Tables[0].Rows.Count == 0){
						DataSet[] dsSave = new DataSet[strTables.Length];
						string[] strSql = new string[strTables.Length];
						for (int i = 0; i < strTables.Length; i++){
							// Each table's rows for the bill are read from the local database into
							// their own DataSet, which becomes that table's entry in dsSave.
							DataTable dt = Base.Fill(true, SysVar.LocalConStr(), "select * from " + strTables[i] + " where F_BillNum = @p0", strBill).Tables[0];
							//自增列(t_PosProm.Aid)由服务器生成
							if (dt.Columns.Contains("Aid")) dt.Columns.Remove("Aid");
							string strCols = "";
							// Builds the column list without Aid; for example, columns A and B
							// give "select A,B from t_PosDetail where 1=2", which returns no rows
							// but gives the shape of the server table to save into.
							foreach (DataColumn dc in dt.Columns) strCols += (strCols == "" ? "" : ",") + dc.ColumnName;
							// Rows are marked Added so that saving them into the server's table
							// inserts them as new rows.
							foreach (DataRow dr in dt.Rows) dr.SetAdded();
							dsSave[i] = dt.DataSet;
							strSql[i] = "select " + strCols + " from " + strTables[i] + " where 1=2";
						}
						//一张单的各表在一个事务中保存
						Base.Save(false, strCon, dsSave, strSql);
						Base.Exec(false, strCon, "sp_UpdateStorage 'LS', @p0", strBill);
					}
					// Local rows are removed both for bills just copied and for bills the server
					// already had.
					foreach (string strTable in strTables)
						Base.Exec(true, SysVar.LocalConStr(), "delete from " + strTable + " where F_BillNum = @p0", strBill);
					iCount++;
				}
				Class.BaseClass.YcMsg("本地数据上传完成，共上传 " + iCount.ToString() + " 张单据！");
			}
			catch (Exception ex){
				// An exception stops the loop at the failing bill: earlier bills are already
				// uploaded and deleted, while that bill and the rest stay local for the next run.
				Class.BaseClass.YcErrMsg("数据上传失败：" + ex.Message);
			}
			finally{
				this.DoRetrieve();
			}
		}

		private void sbUp_Click(object sender, EventArgs e){
			// This check also makes F5 do nothing while sbUp is disabled. If DoUpData returns
			// before its try because the local read fails, sbUp stays disabled; otherwise
			// DoRetrieve re-enables it only when local bills remain.
			if (!sbUp.Enabled) return;
			sbUp.Enabled = false;
			sbCancel.Enabled = false;
			try{
				this.DoUpData();
			}
			finally{
				sbCancel.Enabled = true;
			}
		}

		private void sbCancel_Click(object sender, EventArgs e){
			this.Close();
		}

		private void frmUpData_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.F5)
				this.sbUp_Click(null, null);
			if (e.KeyCode == Keys.Escape && sbCancel.Enabled)
				this.Close();
		}
	}
}
