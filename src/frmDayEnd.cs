/*
 * Closes the sales day for this shop. On load it sums today's t_Pos bills whose number begins with
 * the shop id into one row, drSum, and shows it as a list of names and amounts. On F5 or the
 * button, it writes that row into t_DayCount together with the shop, register, operator and time.
 * strKinds links the summary query's columns, the grid rows and the t_DayCount columns. A new
 * payment kind therefore needs a matching entry in all three. DoOk refuses when PosDayEnd reports
 * the day already closed or when loading failed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 日结终算: 本店当天销售(t_Pos)按付款方式汇总, 存入 t_DayCount; 日结后的销售记到次日
	/// </summary>
	public class frmDayEnd : BaseClass.frmDialog{
		private DevExpress.XtraGrid.GridControl gcDay;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDay;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colMoney;
		private DevExpress.XtraEditors.LabelControl lblDate;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;

		//t_DayCount 的金额列及名称, 与汇总语句的列一致
		private static readonly string[,] strKinds = {
			{"F_Money","应收金额"},{"F_CashMoney","现金"},{"F_CardMoney","刷卡"},{"F_FullMoney","储值卡"},
			{"F_YhjMoney","代金券"},{"F_OwnMoney","挂账"},{"F_OrderMoney","订金"}};

		public frmDayEnd(){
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
			this.gcDay = new DevExpress.XtraGrid.GridControl();
			this.gvDay = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMoney = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lblDate = new DevExpress.XtraEditors.LabelControl();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gcDay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvDay)).BeginInit();
			this.SuspendLayout();
			// 
			// gcDay
			// 
			this.gcDay.Location = new System.Drawing.Point(12, 34);
			this.gcDay.MainView = this.gvDay;
			this.gcDay.Name = "gcDay";
			this.gcDay.Size = new System.Drawing.Size(276, 200);
			this.gcDay.TabIndex = 0;
			this.gcDay.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvDay});
			// 
			// gvDay
			// 
			this.gvDay.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colName,
			this.colMoney});
			this.gvDay.Name = "gvDay";
			this.gvDay.OptionsBehavior.Editable = false;
			this.gvDay.OptionsView.ShowGroupPanel = false;
			// 
			// colName
			// 
			this.colName.Caption = "付款方式";
			this.colName.FieldName = "F_Name";
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			// 
			// colMoney
			// 
			this.colMoney.Caption = "金额";
			this.colMoney.FieldName = "F_Money";
			this.colMoney.Name = "colMoney";
			this.colMoney.Visible = true;
			this.colMoney.VisibleIndex = 1;
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(12, 12);
			this.lblDate.Name = "lblDate";
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(120, 245);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(77, 25);
			this.sbOK.TabIndex = 1;
			this.sbOK.Text = "日 结(F5)";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbCancel.Location = new System.Drawing.Point(211, 245);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(77, 25);
			this.sbCancel.TabIndex = 2;
			this.sbCancel.Text = "取 消(Esc)";
			// 
			// frmDayEnd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CancelButton = this.sbCancel;
			this.ClientSize = new System.Drawing.Size(300, 282);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.gcDay);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.sbCancel);
			this.Name = "frmDayEnd";
			this.Text = "日结终算";
			this.Load += new System.EventHandler(this.frmDayEnd_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDayEnd_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gcDay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvDay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		//当天汇总(单数及各付款方式金额)
		private DataRow drSum;

		private void frmDayEnd_Load(object sender, EventArgs e){
			// Only the date part is kept, so the range from d up to d plus one day covers the
			// whole day at any clock time.
			DateTime d = SysVar.GetDateTime().Date;
			lblDate.Text = SysVar.sShopName + "  " + d.ToString("yyyy-MM-dd") + (SysVar.PosDayEnd() ? "  (已日结)" : "");
			try{
				//脱机单已上传, 当天的单都在当前服务器
				drSum = Base.Fill(false, Base.ConStr(SysVar.sServer, SysVar.sDB),
					"select count(*) as F_BillCount, isnull(sum(F_Money),0) as F_Money, isnull(sum(F_CashMoney),0) - isnull(sum(F_DifMoney),0) as F_CashMoney, "
					+ "isnull(sum(F_CardMoney),0) as F_CardMoney, isnull(sum(F_FullMoney),0) as F_FullMoney, isnull(sum(F_YhjMoney),0) as F_YhjMoney, "
					+ "isnull(sum(F_OwnMoney),0) as F_OwnMoney, isnull(sum(F_OrderMoney),0) as F_OrderMoney from t_Pos "
					+ "where left(F_BillNum,4) = @p0 and F_BillDate >= @p1 and F_BillDate < @p2", SysVar.sShopID, d, d.AddDays(1)).Tables[0].Rows[0];
			}
			catch (Exception ex){
				// drSum stays null here. That disables the button, and it also makes F5 do
				// nothing, because DoOk checks for null.
				Class.BaseClass.YcErrMsg(ex.Message);
				sbOK.Enabled = false;
				return;
			}
			DataTable dt = new DataTable();
			dt.Columns.Add("F_Name");
			dt.Columns.Add("F_Money", typeof(decimal));
			// The bill count goes first, followed by one row per strKinds entry in array order.
			// The cash row shows cash minus F_DifMoney, as summed in the query.
			dt.Rows.Add("单数", drSum["F_BillCount"]);
			for (int i = 0; i < strKinds.GetLength(0); i++)
				dt.Rows.Add(strKinds[i, 1], drSum[strKinds[i, 0]]);
			gcDay.DataSource = dt.DefaultView;
		}

		private void DoOk(){
			if (drSum == null) return;
			// The check runs again at save time, so a close made after this dialog opened is still
			// caught.
			if (SysVar.PosDayEnd()){
				Class.BaseClass.YcMsg("今天已经日结，不能重复日结！");
				return;
			}
			if (Class.BaseClass.YcMsgBox2("日结后，今天的销售将记到次日，确定要日结吗？") == DialogResult.No) return;
			// The where 1=2 clause returns no rows but gives t_DayCount's schema for the new row.
			DataSet ds = PosData.GetPosDataSet("select * from t_DayCount where 1=2");
			if (ds == null){
				Class.BaseClass.YcErrMsg("日结失败！");
				return;
			}
			DataRow dr = ds.Tables[0].NewRow();
			dr["F_Date"] = SysVar.GetDateTime();
			dr["F_ShopNum"] = SysVar.sShopID;
			dr["F_Tag"] = SysVar.sTag;
			dr["F_Opertor"] = SysVar.sUName;
			dr["F_BillCount"] = drSum["F_BillCount"];
			// Amounts are copied from the totals computed at load time; sales made after the
			// dialog opened are not included.
			for (int i = 0; i < strKinds.GetLength(0); i++)
				dr[strKinds[i, 0]] = drSum[strKinds[i, 0]];
			ds.Tables[0].Rows.Add(dr);
			// An empty string from SavePosData means success; anything else is shown as the error
			// and the dialog stays open.
			string strErr = PosData.SavePosData(ds, "select * from t_DayCount where 1=2");
			if (strErr != ""){
				Class.BaseClass.YcErrMsg(strErr);
				return;
			}
			Class.BaseClass.YcMsg("日结完成！");
			this.DialogResult = DialogResult.OK;
		}

		private void sbOK_Click(object sender, EventArgs e){
			this.DoOk();
		}

		private void frmDayEnd_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.F5)
				this.DoOk();
		}
	}
}
