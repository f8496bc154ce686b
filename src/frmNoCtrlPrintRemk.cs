/*
 * Lets the user pick, add, edit and delete print remark schemes stored in t_PosPrintRemark, and
 * hands the chosen F_Order back through the static frmNoCtrlPrint.intOrder. Load reads that field
 * to focus the current scheme. Adding or editing opens frmNoCtrlPrintRemk2 modally and reloads the
 * list on OK. Choosing by button, double-click or F5 writes the focused order back and closes the
 * form with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;
namespace POS{
	/// <summary>
	/// 无驱动打印 备注方案: 列出 t_PosPrintRemark, 新增/修改(frmNoCtrlPrintRemk2)、删除, 选中的方案号放入 frmNoCtrlPrint.intOrder
	/// </summary>
	public class frmNoCtrlPrintRemk : BaseClass.frmBase{
		private DevExpress.XtraGrid.GridControl gcRemark;
		private DevExpress.XtraGrid.Views.Grid.GridView gvRemark;
		private DevExpress.XtraGrid.Columns.GridColumn colOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colRemark;
		private DevExpress.XtraEditors.PanelControl pnlBottom;
		private DevExpress.XtraEditors.SimpleButton sbNew;
		private DevExpress.XtraEditors.SimpleButton sbEdit;
		private DevExpress.XtraEditors.SimpleButton sbDel;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;

		POS.Class.Base myBase = new POS.Class.Base();

		public frmNoCtrlPrintRemk(){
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
			this.gcRemark = new DevExpress.XtraGrid.GridControl();
			this.gvRemark = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
			this.sbNew = new DevExpress.XtraEditors.SimpleButton();
			this.sbEdit = new DevExpress.XtraEditors.SimpleButton();
			this.sbDel = new DevExpress.XtraEditors.SimpleButton();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gcRemark)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvRemark)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// gcRemark
			// 
			this.gcRemark.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcRemark.MainView = this.gvRemark;
			this.gcRemark.Name = "gcRemark";
			this.gcRemark.TabIndex = 0;
			this.gcRemark.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvRemark});
			// 
			// gvRemark
			// 
			this.gvRemark.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colOrder,
			this.colRemark});
			this.gvRemark.Name = "gvRemark";
			this.gvRemark.OptionsBehavior.Editable = false;
			this.gvRemark.OptionsView.ShowGroupPanel = false;
			this.gvRemark.DoubleClick += new System.EventHandler(this.gvRemark_DoubleClick);
			// 
			// colOrder
			// 
			this.colOrder.Caption = "方案号";
			this.colOrder.FieldName = "F_Order";
			this.colOrder.Name = "colOrder";
			this.colOrder.Visible = true;
			this.colOrder.VisibleIndex = 0;
			this.colOrder.Width = 60;
			// 
			// colRemark
			// 
			this.colRemark.Caption = "备注方案内容";
			this.colRemark.FieldName = "F_Remark";
			this.colRemark.Name = "colRemark";
			this.colRemark.Visible = true;
			this.colRemark.VisibleIndex = 1;
			this.colRemark.Width = 300;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.sbNew);
			this.pnlBottom.Controls.Add(this.sbEdit);
			this.pnlBottom.Controls.Add(this.sbDel);
			this.pnlBottom.Controls.Add(this.sbOK);
			this.pnlBottom.Controls.Add(this.sbCancel);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(420, 39);
			this.pnlBottom.TabIndex = 1;
			// 
			// sbNew
			// 
			this.sbNew.Location = new System.Drawing.Point(8, 7);
			this.sbNew.Name = "sbNew";
			this.sbNew.Size = new System.Drawing.Size(71, 25);
			this.sbNew.TabIndex = 0;
			this.sbNew.Text = "新 增";
			this.sbNew.Click += new System.EventHandler(this.sbNew_Click);
			// 
			// sbEdit
			// 
			this.sbEdit.Location = new System.Drawing.Point(85, 7);
			this.sbEdit.Name = "sbEdit";
			this.sbEdit.Size = new System.Drawing.Size(71, 25);
			this.sbEdit.TabIndex = 1;
			this.sbEdit.Text = "修 改";
			this.sbEdit.Click += new System.EventHandler(this.sbEdit_Click);
			// 
			// sbDel
			// 
			this.sbDel.Location = new System.Drawing.Point(162, 7);
			this.sbDel.Name = "sbDel";
			this.sbDel.Size = new System.Drawing.Size(71, 25);
			this.sbDel.TabIndex = 2;
			this.sbDel.Text = "删 除";
			this.sbDel.Click += new System.EventHandler(this.sbDel_Click);
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(262, 7);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(71, 25);
			this.sbOK.TabIndex = 3;
			this.sbOK.Text = "选 择(F5)";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbCancel.Location = new System.Drawing.Point(339, 7);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(71, 25);
			this.sbCancel.TabIndex = 4;
			this.sbCancel.Text = "取 消(Esc)";
			// 
			// frmNoCtrlPrintRemk
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(420, 260);
			this.Controls.Add(this.gcRemark);
			this.Controls.Add(this.pnlBottom);
			this.MaximizeBox = false;
			this.Name = "frmNoCtrlPrintRemk";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "无驱动打印备注方案";
			this.Load += new System.EventHandler(this.frmNoCtrlPrintRemk_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmNoCtrlPrintRemk_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gcRemark)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvRemark)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmNoCtrlPrintRemk_Load(object sender, EventArgs e){
			this.DoRetrieve(frmNoCtrlPrint.intOrder);
		}

		/// <summary>
		/// 读取备注方案, 焦点放在方案号 intOrder 所在行
		/// </summary>
		private void DoRetrieve(int intOrder){
			// Rows come back sorted by F_Order. When intOrder is not found, LocateByValue returns
			// a negative handle and the focus is left where the grid put it.
			DataSet ds = myBase.GetDs("select F_Order,F_Remark from t_PosPrintRemark order by F_Order");
			if (ds == null) return;
			gcRemark.DataSource = ds.Tables[0].DefaultView;
			int rowHandle = gvRemark.LocateByValue(0, colOrder, intOrder);
			if (rowHandle >= 0) gvRemark.FocusedRowHandle = rowHandle;
		}

		//焦点行的方案号, 无则 -1
		private int CurOrder(){
			// Returns -1 when no row is focused or the grid is empty; every caller treats a
			// negative value as "nothing selected".
			if (gvRemark.FocusedRowHandle < 0 || gvRemark.RowCount == 0) return -1;
			return Convert.ToInt32(gvRemark.GetFocusedRowCellValue("F_Order"));
		}

		private void DoEdit(bool booEdit){
			int intOrder = CurOrder();
			// Editing needs a focused row. Adding does not, and it passes order 0 to the editor.
			if (booEdit && intOrder < 0) return;
			frmNoCtrlPrintRemk2 ofrm = new frmNoCtrlPrintRemk2();
			ofrm.booEdit = booEdit;
			ofrm.intOrder = booEdit ? intOrder : 0;
			if (ofrm.ShowDialog() == DialogResult.OK){
				// The reload refocuses the row that was focused before; after an edit, that is the
				// edited scheme.
				this.DoRetrieve(intOrder);
				//新增的方案排在最后
				if (!booEdit) gvRemark.MoveLast();
			}
			ofrm.Dispose();
		}

		private void DoDel(){
			int intOrder = CurOrder();
			if (intOrder < 0) return;
			if (Class.BaseClass.YcMsgBox2("真的要删除选定的备注方案吗？") == DialogResult.No) return;
			// The grid row is removed only when ExecuteSQL returns 0; any other return value
			// leaves the grid unchanged.
			if (myBase.ExecuteSQL("delete from t_PosPrintRemark where F_Order=@p0", intOrder) == 0)
				gvRemark.DeleteRow(gvRemark.FocusedRowHandle);
		}

		private void DoOk(){
			int intOrder = CurOrder();
			if (intOrder < 0){
				Class.BaseClass.YcMsg("请选择备注方案！");
				return;
			}
			// Writing the static field is how the caller learns the choice; setting DialogResult
			// then closes the modal form.
			frmNoCtrlPrint.intOrder = intOrder;
			this.DialogResult = DialogResult.OK;
		}

		private void sbNew_Click(object sender, EventArgs e){
			this.DoEdit(false);
		}

		private void sbEdit_Click(object sender, EventArgs e){
			this.DoEdit(true);
		}

		private void sbDel_Click(object sender, EventArgs e){
			this.DoDel();
		}

		private void sbOK_Click(object sender, EventArgs e){
			this.DoOk();
		}

		private void gvRemark_DoubleClick(object sender, EventArgs e){
			this.DoOk();
		}

		private void frmNoCtrlPrintRemk_KeyDown(object sender, KeyEventArgs e){
			// F1 opens help, F5 chooses like the OK button, and Esc closes the form without
			// choosing.
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			if (e.KeyCode == Keys.F5)
				this.DoOk();
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}
	}
}
