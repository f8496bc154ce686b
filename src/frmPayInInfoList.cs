/*
 * Lists t_PayInInfo bills for the current shop within the chosen date range, once
 * SysClass.TestQueryDate accepts the date control's range. New and Edit open frmPayInInfo with
 * bEdit and decID set. When it returns OK and sIsAutoRefresh is "1", the list reloads and
 * refocuses the bill held in decCurID. Delete is refused when IsMonthCheck reports the bill's
 * month, then asks for confirmation and deletes by F_Id. F1 opens help, and Escape closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace POS
{
    public class frmPayInInfoList : BaseClass.frmBillList
    {
        /// <summary>
        /// Written by NewBill and EditBill, read by Retrieve to refocus a row; it starts at 0.
        /// </summary>
        private decimal decCurID = 0;    //记录当前行id
        private System.ComponentModel.IContainer components = null;
        
        public frmPayInInfoList()
        {
            //窗体共有属性设置
            InitializeComponent();
        }

        protected override void NewBill()
        {
            base.NewBill();
            //打开单据详细信息窗口
            POS.frmPayInInfo frm = new POS.frmPayInInfo();
            frm.bEdit = false; //设置打开的dialog窗口的类型，新增false
            // decID 0 together with bEdit false opens the dialog for a new bill.
            frm.decID = 0;//设置要打开的新增单据窗口的id，几个窗体合为一个时起作用

            // ShowDialog runs in every case; with OK but sIsAutoRefresh other than "1", neither
            // decCurID nor the grid changes.
            if (frm.ShowDialog() == DialogResult.OK && sIsAutoRefresh == "1")//获取提示
            {
                //重新定位窗口
                decCurID = frm.decID;
                this.Retrieve(ucDate.dtStart, ucDate.dtEnd);
            }

            frm.Dispose();                    //释放资源
        }

        protected override void EditBill()
        {
            base.EditBill();

            if (gvList.RowCount == 0) return;
            if (this.gvList.FocusedRowHandle < 0) return;

            // decCurID is set before the dialog opens, so it keeps this bill even if the user
            // cancels.
            decCurID = Convert.ToDecimal(gvList.GetRowCellValue(gvList.FocusedRowHandle, "F_Id"));

            //打开单据详细信息窗口
            POS.frmPayInInfo frm = new POS.frmPayInInfo();
            frm.bEdit = true;
            frm.decID = decCurID;
           

            if (frm.ShowDialog() == DialogResult.OK && sIsAutoRefresh == "1")//获取提示
                this.Retrieve(ucDate.dtStart, ucDate.dtEnd);

            frm.Dispose();

        }

        protected override void DelBill()
        {
            base.DelBill();


            if (this.gvList.FocusedRowHandle < 0) return;

            // The closed-month check uses the focused bill's F_BillDate and runs before the
            // confirmation prompt.
            if (POS.Class.SysClass.IsMonthCheck(Convert.ToDateTime(this.gvList.GetFocusedRowCellValue("F_BillDate"))))
            {
                POS.Class.BaseClass.YcMsg("该月已结帐，不能删除！");
                return;
            }

            if (POS.Class.BaseClass.YcMsgBox2("真的要删除选定单据吗？") == DialogResult.No) return;
            string Id = this.gvList.GetFocusedRowCellValue("F_Id").ToString();
            string sql = @"delete from t_PayInInfo where F_Id = " + Id + "";

            POS.Class.Base bc = new POS.Class.Base();
            // Only a 0 from ExecuteSQL removes the grid row and writes the log entry "title +
            // delete caption + Id".
            if (bc.ExecuteSQL(sql) == 0)
            {
                this.gvList.DeleteRow(this.gvList.FocusedRowHandle);
                POS.Class.SysClass.WriteRecord(this.Text, btDel.Caption + Id);
            }


        }



        protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
        {
            POS.Class.SysClass dh = new POS.Class.SysClass();
            // The check reads ucDate's range, not the parameters; when it fails, nothing is
            // queried and base.Retrieve is not called.
            if (!dh.TestQueryDate(ucDate.dtStart, ucDate.dtEnd)) return;//验证查询日期
            base.Retrieve(ldtStart, ldtEnd);
            string sql;
            POS.Class.Base bc = new POS.Class.Base();
            sql = "select * from t_PayInInfo ";
            // Quotes are doubled, and a null shop ID becomes an empty string.
            sql += "Where F_ShopNum = '" + (POS.Class.SysVar.sShopID ?? "").Replace("'", "''")+"'";
            // Unlike the message list, the start keeps its time-of-day; both bounds use the
            // culture-dependent DateTime.ToString().
            sql += " and F_BillDate >= '" + ldtStart.ToString() + "'" + " and F_BillDate <= '" + ldtEnd.ToString() + "'";
            DataSet ds = bc.GetDs(sql);
            this.gcList.DataSource = ds.Tables[0].DefaultView;

            // The row matching decCurID (the bill just added or edited) in F_Id gets focus. When no
            // row matches, focus stays where the new data source left it.
            int intRow = this.gvList.LocateByValue(0, this.gvList.Columns.ColumnByFieldName("F_Id"), decCurID);
            if (intRow >= 0)
            {
                gvList.FocusedRowHandle = intRow;
            }
        }

        private void frmPayInInfoList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                frmHelpMe frmHM = new frmHelpMe();
                frmHM.strName = this.Name;
                frmHM.ShowDialog();
                frmHM.Dispose();
            }

            // Escape closes the list after any F1 help dialog has been dismissed.
            if (e.KeyCode == Keys.Escape) this.Close();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pcTitle)).BeginInit();
            this.pcTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcTitle
            // 
            this.pcTitle.Location = new System.Drawing.Point(0, 25);
            // 
            // frmPayInInfoList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(699, 435);
            this.Name = "frmPayInInfoList";
            this.Text = "门店交款信息";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPayInInfoList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pcTitle)).EndInit();
            this.pcTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
