/*
 * Lists the t_BuyInfo records of the current shop for a date range in the inherited grid, and
 * routes the base list form's new, edit and delete actions. New and edit open the frmBuyInfo
 * dialog and re-query the list only when sIsAutoRefresh is "1"; delete runs a direct SQL delete
 * and removes the grid row itself. After each query the row matching the base class's shared
 * strBillNum is refocused. F1 opens help and Escape closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	public class frmBuyInfoList : BaseClass.frmBillList{
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Id of the record last created or edited; NewBill reads it back from the dialog's decID
		/// after the dialog closes with OK.
		/// </summary>
		private decimal decCurID ;
		
		public frmBuyInfoList(){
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
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent(){
            ((System.ComponentModel.ISupportInitialize)(this.pcTitle)).BeginInit();
            this.pcTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcTitle
            // 
            this.pcTitle.Location = new System.Drawing.Point(0, 25);
            // 
            // frmBuyInfoList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(699, 435);
            this.Name = "frmBuyInfoList";
            this.Text = "店铺成交信息";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBuyInfoList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pcTitle)).EndInit();
            this.pcTitle.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region 基本函数
		#region --新增单据
		protected override void NewBill(){
			base.NewBill();

			frmBuyInfo ofrm=new frmBuyInfo();
			// NewBill passes bFlag false with id 0, while EditBill passes true with the focused
			// row's F_ID, so the dialog tells the two cases apart by these fields.
			ofrm.bFlag=false;
			ofrm.decID=0;
			if(ofrm.ShowDialog()==DialogResult.OK){
				if(this.sIsAutoRefresh=="1"){
					this.decCurID=ofrm.decID;
                    Retrieve(ucDate.dtStart, ucDate.dtEnd);
				}
			}
			ofrm.Dispose();
		}
		#endregion

		#region --修改单据
		protected override void EditBill(){
			base.EditBill();

			// Both guards are needed: an empty grid or a negative focused handle leaves no row to
			// read F_ID from.
			if (gvList.RowCount==0)return;
			if (gvList.FocusedRowHandle<0)return;
			decCurID=System.Convert.ToDecimal(gvList.GetRowCellValue(gvList.FocusedRowHandle,"F_ID"));

			frmBuyInfo ofrm=new frmBuyInfo();
			ofrm.bFlag=true;
			ofrm.decID=decCurID;
			if(ofrm.ShowDialog()==DialogResult.OK)
                if (this.sIsAutoRefresh == "1")Retrieve(ucDate.dtStart, ucDate.dtEnd);
			ofrm.Dispose();
		}
		#endregion

		#region --删除单据
		protected override void DelBill(){
			base.DelBill();

			if (gvList.FocusedRowHandle<0)return;
			//读取月份是否结帐状态
			if (SysClass.IsMonthCheck(System.Convert.ToDateTime(gvList.GetFocusedRowCellValue("F_BillDate")))) {
				POS.Class.BaseClass.YcMsg("该月已结帐，不能删除！");
				return;
			}
            //删除选定单据
                if (POS.Class.BaseClass.YcMsgBox2("真的要删除选定单据吗？") == DialogResult.No) return;
			string strID=gvList.GetFocusedRowCellValue("F_ID").ToString();
			
				
			string strSQL="delete from t_BuyInfo where F_ID = "+strID;				
			Base ob=new Base();
			int a=ob.ExecuteSQL(strSQL);
			if (a==0) {
				gvList.DeleteRow(gvList.FocusedRowHandle);				
                SysClass.WriteRecord(this.Text, this.btDel.Caption + strID);
			}
			
		}
		#endregion

		#region --检索单据
		protected override void Retrieve(DateTime ldtStart,DateTime ldtEnd){
			base.Retrieve(ldtStart,ldtEnd);

			string strSQL;
			
			Base ob=new Base();
			
			strSQL="select * from t_BuyInfo ";
            // Filters to the shop in SysVar.sShopID and to F_BillDate within both bounds
            // inclusive; the shop id passes through SqlText, and the dates are written with
            // DateTime.ToString in the current culture's format.
            strSQL += "Where F_ShopNum = '" + SqlText(POS.Class.SysVar.sShopID) + "' and F_BillDate >= '" + ldtStart.ToString() + "' and F_BillDate <= '" + ldtEnd.ToString() + "'";//店铺编号

			DataSet ds=ob.GetDs(strSQL);
			gcList.DataSource=ds.Tables[0].DefaultView;
			
			//设置焦点行号
			int rowHandle=gvList.LocateByValue(0,this.gvList.Columns.ColumnByFieldName("F_ID"),BaseClass.frmBillList.strBillNum);
			if (rowHandle>=0) {
				gvList.FocusedRowHandle = rowHandle;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Makes a value fit inside a single-quoted SQL literal by doubling each quote, e.g. O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			if (value == null) return "";
			return value.Replace("'", "''");
		}

		private void frmBuyInfoList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.F1)
			{
				frmHelpMe ofrm=new frmHelpMe();
				ofrm.strName=this.Name;
				ofrm.ShowDialog();
				ofrm.Dispose();
			}
			if(e.KeyCode ==Keys.Escape)
				this.Close();
		}
	}
}
