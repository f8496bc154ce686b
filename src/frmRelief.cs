/*
 * Records a cashier's shift handover. On load it shows the day's float and the cash this cashier
 * took since the last handover today, and it suggests their sum as the amount to hand over. On OK
 * it appends one handover row to t_ShopInitHistory holding the float read at load and the amount
 * entered. The button and F5 both go through DoOk.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 员工换班: 当前收银员交出的现金记入交班记录 t_ShopInitHistory
	/// </summary>
	public class frmRelief : BaseClass.frmDialog{
		private DevExpress.XtraEditors.LabelControl lblUser;
		private DevExpress.XtraEditors.LabelControl lblInit;
		private DevExpress.XtraEditors.LabelControl lblCash;
		private DevExpress.XtraEditors.LabelControl lblCommit;
		private DevExpress.XtraEditors.SpinEdit spCommit;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;

		public frmRelief(){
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
			this.lblUser = new DevExpress.XtraEditors.LabelControl();
			this.lblInit = new DevExpress.XtraEditors.LabelControl();
			this.lblCash = new DevExpress.XtraEditors.LabelControl();
			this.lblCommit = new DevExpress.XtraEditors.LabelControl();
			this.spCommit = new DevExpress.XtraEditors.SpinEdit();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.spCommit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(20, 18);
			this.lblUser.Name = "lblUser";
			// 
			// lblInit
			// 
			this.lblInit.Location = new System.Drawing.Point(20, 44);
			this.lblInit.Name = "lblInit";
			// 
			// lblCash
			// 
			this.lblCash.Location = new System.Drawing.Point(20, 70);
			this.lblCash.Name = "lblCash";
			// 
			// lblCommit
			// 
			this.lblCommit.Location = new System.Drawing.Point(20, 99);
			this.lblCommit.Name = "lblCommit";
			this.lblCommit.Text = "交班金额:";
			// 
			// spCommit
			// 
			this.spCommit.Location = new System.Drawing.Point(90, 95);
			this.spCommit.Name = "spCommit";
			this.spCommit.Properties.MaxValue = new decimal(100000000);
			this.spCommit.Properties.MinValue = new decimal(-100000000);
			this.spCommit.Size = new System.Drawing.Size(150, 21);
			this.spCommit.TabIndex = 0;
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(75, 135);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(77, 25);
			this.sbOK.TabIndex = 1;
			this.sbOK.Text = "交 班(F5)";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbCancel.Location = new System.Drawing.Point(165, 135);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(77, 25);
			this.sbCancel.TabIndex = 2;
			this.sbCancel.Text = "取 消(Esc)";
			// 
			// frmRelief
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CancelButton = this.sbCancel;
			this.ClientSize = new System.Drawing.Size(270, 175);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.lblInit);
			this.Controls.Add(this.lblCash);
			this.Controls.Add(this.lblCommit);
			this.Controls.Add(this.spCommit);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.sbCancel);
			this.Name = "frmRelief";
			this.Text = "员工换班";
			this.Load += new System.EventHandler(this.frmRelief_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRelief_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.spCommit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Server time captured at load; it is the upper bound of the cash window.
		/// </summary>
		private DateTime dtNow;
		//当天日始的备用金
		private decimal decInit = 0;

		/// <summary>
		/// 备用金取当天日始; 本班现金为上次交班(或当天零点)以来本收银员的现金收入(减找零)
		/// </summary>
		private void frmRelief_Load(object sender, EventArgs e){
			dtNow = SysVar.GetDateTime();
			DateTime d = dtNow.Date;
			decimal decCash = 0;
			try{
				string strCon = Base.ConStr(SysVar.sServer, SysVar.sDB);
				// The float is the sum of today's t_ShopInit rows for this shop and till tag,
				// counting from midnight up to, but not including, the next midnight.
				DataTable dt = Base.Fill(false, strCon, "select isnull(sum(F_Money),0) from t_ShopInit where F_ShopNum = @p0 and F_Tag = @p1 and F_Date >= @p2 and F_Date < @p3", SysVar.sShopID, SysVar.sTag, d, d.AddDays(1)).Tables[0];
				decInit = Convert.ToDecimal(dt.Rows[0][0]);
				dt = Base.Fill(false, strCon, "select max(F_Date) from t_ShopInitHistory where F_ShopNum = @p0 and F_Tag = @p1 and IsInit = 0 and F_Date >= @p2 and F_Date < @p3", SysVar.sShopID, SysVar.sTag, d, d.AddDays(1)).Tables[0];
				// With no handover yet today the cash window starts at midnight, otherwise at the
				// latest handover time. Example: a handover at 14:00 makes the window 14:00 to
				// now.
				DateTime dtFrom = dt.Rows[0][0] == DBNull.Value ? d : Convert.ToDateTime(dt.Rows[0][0]);
				// Bills are matched to this shop by the first four characters of the bill number,
				// and to this cashier by operator name.
				dt = Base.Fill(false, strCon, "select isnull(sum(F_CashMoney),0) - isnull(sum(F_DifMoney),0) from t_Pos where left(F_BillNum,4) = @p0 and F_Opertor = @p1 and F_BillDate >= @p2 and F_BillDate <= @p3", SysVar.sShopID, SysVar.sUName, dtFrom, dtNow).Tables[0];
				decCash = Convert.ToDecimal(dt.Rows[0][0]);
			}
			catch (Exception ex){
				// After a failure the labels are still filled, using the values read before the
				// failure and zero for the rest.
				Class.BaseClass.YcErrMsg(ex.Message);
			}
			lblUser.Text = "收 银 员: " + SysVar.sUName;
			lblInit.Text = "备 用 金: " + decInit.ToString("0.00");
			lblCash.Text = "本班现金: " + decCash.ToString("0.00");
			// Example: a float of 200.00 and cash of 1350.50 suggest 1550.50.
			spCommit.Value = decInit + decCash;
		}

		private void DoOk(){
			if (spCommit.Text.Trim() == ""){
				Class.BaseClass.YcMsg("请填写交班金额！");
				spCommit.Focus();
				return;
			}
			// The where 1=2 query returns the table's schema with no rows, which gives an empty
			// table to add the new row to.
			DataSet ds = Class.BaseClass.GetDataSet("select * from t_ShopInitHistory where 1=2");
			if (ds == null){
				Class.BaseClass.YcErrMsg("无法连接服务器，不能交班！");
				return;
			}
			DataRow dr = ds.Tables[0].NewRow();
			dr["F_ShopNum"] = SysVar.sShopID;
			dr["F_Tag"] = SysVar.sTag;
			dr["F_Date"] = SysVar.GetDateTime();
			dr["F_Opertor"] = SysVar.sUName;
			dr["F_Money"] = decInit;
			dr["F_CommitMoney"] = spCommit.Value;
			// IsInit false marks a handover row, and the load query looks for exactly these rows
			// to find the start of the next window.
			dr["IsInit"] = false;
			ds.Tables[0].Rows.Add(dr);
			string strErr = Class.BaseClass.SaveData(ds, "select * from t_ShopInitHistory where 1=2");
			if (strErr != ""){
				Class.BaseClass.YcErrMsg(strErr);
				return;
			}
			Class.BaseClass.YcMsg("交班完成！");
			this.DialogResult = DialogResult.OK;
		}

		private void sbOK_Click(object sender, EventArgs e){
			this.DoOk();
		}

		private void frmRelief_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.F5)
				this.DoOk();
		}
	}
}
