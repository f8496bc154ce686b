/*
 * Records the day-start float for this shop and register. DoOk checks the server's t_ShopInit for
 * a row already dated today for the same shop and register, and stops if one exists. Otherwise it
 * saves a t_ShopInit row and a t_ShopInitHistory row in one Save call. If PosData.mdb exists, it
 * also writes a history row to the local database. The day start counts as done if either the
 * server or the local save worked. dtNow is read once at load and stamps every row, so all rows
 * carry the same time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 日始: 登记本店本收银点当天的备用金(服务器 t_ShopInit、交班记录 t_ShopInitHistory, 本地库留一条日始记录)
	/// </summary>
	public class frmDayInit : BaseClass.frmDialog{
		private DevExpress.XtraEditors.LabelControl lblShop;
		private DevExpress.XtraEditors.LabelControl lblTag;
		private DevExpress.XtraEditors.LabelControl lblDate;
		private DevExpress.XtraEditors.LabelControl lblMoney;
		private DevExpress.XtraEditors.SpinEdit spMoney;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;

		public frmDayInit(){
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
			this.lblShop = new DevExpress.XtraEditors.LabelControl();
			this.lblTag = new DevExpress.XtraEditors.LabelControl();
			this.lblDate = new DevExpress.XtraEditors.LabelControl();
			this.lblMoney = new DevExpress.XtraEditors.LabelControl();
			this.spMoney = new DevExpress.XtraEditors.SpinEdit();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblShop
			// 
			this.lblShop.Location = new System.Drawing.Point(20, 18);
			this.lblShop.Name = "lblShop";
			// 
			// lblTag
			// 
			this.lblTag.Location = new System.Drawing.Point(20, 44);
			this.lblTag.Name = "lblTag";
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(20, 70);
			this.lblDate.Name = "lblDate";
			// 
			// lblMoney
			// 
			this.lblMoney.Location = new System.Drawing.Point(20, 99);
			this.lblMoney.Name = "lblMoney";
			this.lblMoney.Text = "备用金:";
			// 
			// spMoney
			// 
			this.spMoney.Location = new System.Drawing.Point(80, 95);
			this.spMoney.Name = "spMoney";
			this.spMoney.Properties.MaxValue = new decimal(100000000);
			this.spMoney.Size = new System.Drawing.Size(150, 21);
			this.spMoney.TabIndex = 0;
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(70, 135);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(77, 25);
			this.sbOK.TabIndex = 1;
			this.sbOK.Text = "确 定(F5)";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbCancel.Location = new System.Drawing.Point(160, 135);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(77, 25);
			this.sbCancel.TabIndex = 2;
			this.sbCancel.Text = "取 消(Esc)";
			// 
			// frmDayInit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.CancelButton = this.sbCancel;
			this.ClientSize = new System.Drawing.Size(260, 175);
			this.Controls.Add(this.lblShop);
			this.Controls.Add(this.lblTag);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.lblMoney);
			this.Controls.Add(this.spMoney);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.sbCancel);
			this.Name = "frmDayInit";
			this.Text = "日始";
			this.Load += new System.EventHandler(this.frmDayInit_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDayInit_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private DateTime dtNow;

		private void frmDayInit_Load(object sender, EventArgs e){
			dtNow = SysVar.GetDateTime();
			lblShop.Text = "店  铺: " + SysVar.sShopName;
			lblTag.Text = "收银点: " + SysVar.sTag;
			lblDate.Text = "日  期: " + dtNow.ToString("yyyy-MM-dd");
		}

		private void DoOk(){
			// Only a blank entry is refused; a float of zero is accepted.
			if (spMoney.Text.Trim() == ""){
				Class.BaseClass.YcMsg("请填写备用金！");
				spMoney.Focus();
				return;
			}
			DateTime d = dtNow.Date;
			string strCon = Base.ConStr(SysVar.sServer, SysVar.sDB);
			string strErr = "";
			bool bSaved = false;
			try{
				// The window from d to d plus one day matches any time stamp on today's date for
				// this shop and register.
				DataSet ds = Base.Fill(false, strCon, "select * from t_ShopInit where F_ShopNum = @p0 and F_Tag = @p1 and F_Date >= @p2 and F_Date < @p3", SysVar.sShopID, SysVar.sTag, d, d.AddDays(1));
				if (ds.Tables[0].Rows.Count > 0){
					Class.BaseClass.YcMsg("今天已经作过日始！");
					// A repeated day start closes the dialog as cancelled and saves nothing
					// locally either.
					this.DialogResult = DialogResult.Cancel;
					return;
				}
				DataRow dr = ds.Tables[0].NewRow();
				dr["F_ShopNum"] = SysVar.sShopID;
				dr["F_Tag"] = SysVar.sTag;
				dr["F_Date"] = dtNow;
				dr["F_Money"] = spMoney.Value;
				ds.Tables[0].Rows.Add(dr);
				DataSet dsHis = Base.Fill(false, strCon, "select * from t_ShopInitHistory where 1=2");
				dsHis.Tables[0].Rows.Add(this.NewHistory(dsHis.Tables[0]));
				Base.Save(false, strCon, new DataSet[] { ds, dsHis }, new string[] { "select * from t_ShopInit where 1=2", "select * from t_ShopInitHistory where 1=2" });
				bSaved = true;
			}
			catch (Exception ex){
				// The server error is kept and not shown yet, so that the local save below still
				// runs.
				strErr = ex.Message;
			}
			//本地库的日始记录(IsInit): 服务器未保存时, 交班据此补写服务器
			if (System.IO.File.Exists(SysVar.sLocDBPath + "PosData.mdb")){
				DataSet dsLoc = PosData.GetLocalDataSet("select * from t_ShopInitHistory where 1=2");
				if (dsLoc != null){
					dsLoc.Tables[0].Rows.Add(this.NewHistory(dsLoc.Tables[0]));
					string s = PosData.SaveLocalData(dsLoc, "select * from t_ShopInitHistory where 1=2");
					// A local save alone is enough to report success; any errors from both saves
					// are joined in the failure message.
					if (s == "") bSaved = true;
					else strErr += " " + s;
				}
			}
			if (!bSaved){
				Class.BaseClass.YcErrMsg("日始保存失败：" + strErr);
				return;
			}
			Class.BaseClass.YcMsg("日始完成！");
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Builds the history row used for both the server and the local database. It carries the
		/// entered float, F_CommitMoney 0 and IsInit set to true.
		/// </summary>
		private DataRow NewHistory(DataTable dt){
			DataRow dr = dt.NewRow();
			dr["F_ShopNum"] = SysVar.sShopID;
			dr["F_Tag"] = SysVar.sTag;
			dr["F_Date"] = dtNow;
			dr["F_Opertor"] = SysVar.sUName;
			dr["F_Money"] = spMoney.Value;
			dr["F_CommitMoney"] = 0;
			dr["IsInit"] = true;
			return dr;
		}

		private void sbOK_Click(object sender, EventArgs e){
			this.DoOk();
		}

		private void frmDayInit_KeyDown(object sender, KeyEventArgs e){
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.F5)
				this.DoOk();
		}
	}
}
