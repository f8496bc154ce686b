/*
 * Lists rows of t_Message dated within the chosen range. Rows are limited to the current shop's
 * number, except for the main shop, which sees every shop. New and Edit open frmMessage modally
 * and rerun Retrieve with the date control's range when it returns OK. Delete asks for
 * confirmation and deletes by F_MessageNum. Only when ExecuteSQL returns 0 does it drop the grid
 * row and write a log record. F1 opens help keyed by the form's Name.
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
    public class frmMessageList : BaseClass.frmBillList
    {
        private System.ComponentModel.IContainer components = null;

        public frmMessageList()
        {
            //窗体共有属性设置
            InitializeComponent();

            //要调整画布控件
            this.pcTitle.SendToBack();
            // Changes the z-order after InitializeComponent so the title panel sits behind the
            // list grid.
            this.gcList.BringToFront();
        }

        protected override void NewBill()
        {
            base.NewBill();
            frmMessage frm = new frmMessage();
            // The list is reloaded only when the dialog returns OK; any other result leaves the
            // grid as it was.
            if (frm.ShowDialog() == DialogResult.OK)//获取提示
                this.Retrieve(ucDate.dtStart, ucDate.dtEnd);
            frm.Dispose();
        }

        protected override void EditBill()
        {
            base.EditBill();

            if (this.gvList.FocusedRowHandle < 0) return;
     
            // strBillNum is a form field, not a local, and Decimal.Parse needs the cell's text to
            // be a number before frmMessage opens.
            strBillNum = this.gvList.GetRowCellValue(this.gvList.FocusedRowHandle, "F_MessageNum").ToString();
            frmMessage frmC = new frmMessage(Decimal.Parse(strBillNum));
            if (frmC.ShowDialog() == DialogResult.OK)//获取提示
                this.Retrieve(ucDate.dtStart, ucDate.dtEnd);
            frmC.Dispose();
        }

        protected override void DelBill()
        {
            base.DelBill();

            if (this.gvList.FocusedRowHandle < 0) return;
            if (POS.Class.BaseClass.YcMsgBox2("真的要删除选定信息吗？") == DialogResult.No) return;
            string Id = this.gvList.GetRowCellValue(this.gvList.FocusedRowHandle, "F_MessageNum").ToString();
            // Id is placed unquoted, as a numeric literal.
            string sql = @"delete from t_Message where F_MessageNum = " + Id + "";

            POS.Class.Base bc = new POS.Class.Base();
            // Any return value other than 0 leaves the grid row and the log untouched.
            if (bc.ExecuteSQL(sql) == 0)
            {
                this.gvList.DeleteRow(this.gvList.FocusedRowHandle);
                // The log text is the form title, then the delete button caption, then the message
                // number.
                POS.Class.SysClass.WriteRecord(this.Text, btDel.Caption + Id);
            }
        }


        protected override void Retrieve(DateTime ldtStart, DateTime ldtEnd)
        {
            base.Retrieve(ldtStart, ldtEnd);
            // When {2} is empty the second test is true, so every shop's messages are returned.
            // The start is cut to midnight and the end keeps its time (23:59:59), so the whole
            // end day is in the range.
            string sql="select * from t_Message where F_Date >= '{0}' and F_Date <= '{1}' and (F_ShopNum = '{2}' or '{2}' = '')";
            POS.Class.Base ba = new POS.Class.Base();
            string ShopNum=POS.Class.SysVar.sShopID;
            if (POS.Class.SysVar.IsMainShop())//总部查询不过滤门店编号
            {
                ShopNum = "";
            }
            // Doubling single quotes keeps a quote in the shop number inside the SQL literal, and
            // a null shop number becomes "", which removes the filter. Both dates are written with
            // the current culture's DateTime.ToString().
            DataSet ds = ba.GetDs(string.Format(sql, ldtStart.Date.ToString(), ldtEnd.ToString(),(ShopNum ?? "").Replace("'", "''")));
            this.gcList.DataSource = ds.Tables[0].DefaultView;
        }



        private void frmMessageList_KeyDown(object sender, KeyEventArgs e)
        {
            // frmHelpMe receives this form's Name to pick its help content.
            if (e.KeyCode == Keys.F1)
            {
                frmHelpMe frmHM = new frmHelpMe();
                frmHM.strName = this.Name;
                frmHM.ShowDialog();
                frmHM.Dispose();
            }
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
            // frmMessageList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(699, 435);
            this.Name = "frmMessageList";
            this.Text = "消息列表";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMessageList_KeyDown);
            this.Controls.SetChildIndex(this.pcTitle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pcTitle)).EndInit();
            this.pcTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
