/*
 * A voucher entry dialog that subclasses configure by setting iFlag, sUsed (a count query taking
 * the number as @p0) and sUsedMsg. On load it binds the grid to a t_UseBoon-shaped table: a copy
 * when the grid already holds a DataView, otherwise a fresh query result. Enter in the number box
 * calls AddBoon, and Delete removes the focused row. OK returns DialogResult.OK with the grid
 * bound to the edited table, so the caller reads the vouchers through the public gridControl1.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
	/// <summary>
	/// 现金券: the cashier types voucher numbers into rows of the t_UseBoon shape (F_Flag iFlag);
	/// a number is refused when sUsed (its count query) finds it, with the message sUsedMsg.
	/// Base of 收券 and 发券.
	/// </summary>
	public class frmFav : BaseClass.frmDialog
	{
		public DevExpress.XtraGrid.GridControl gridControl1;
		public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colBoonNum;
		private DevExpress.XtraGrid.Columns.GridColumn colMoney;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.TextEdit txtBoonNum;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colBoonNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMoney = new DevExpress.XtraGrid.Columns.GridColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.txtBoonNum = new DevExpress.XtraEditors.TextEdit();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBoonNum.Properties)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "现金券号:";
			// 
			// txtBoonNum
			// 
			this.txtBoonNum.Location = new System.Drawing.Point(75, 10);
			this.txtBoonNum.Name = "txtBoonNum";
			this.txtBoonNum.Size = new System.Drawing.Size(160, 21);
			this.txtBoonNum.TabIndex = 1;
			this.txtBoonNum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoonNum_KeyDown);
			// 
			// gridControl1
			// 
			this.gridControl1.Location = new System.Drawing.Point(8, 40);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(300, 200);
			this.gridControl1.TabIndex = 2;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colBoonNum, this.colMoney});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			this.colBoonNum.Caption = "现金券号";
			this.colBoonNum.FieldName = "F_BoonNum";
			this.colBoonNum.Name = "colBoonNum";
			this.colBoonNum.VisibleIndex = 0;
			this.colBoonNum.Width = 150;
			this.colMoney.Caption = "金额";
			this.colMoney.FieldName = "F_Money";
			this.colMoney.Name = "colMoney";
			this.colMoney.SummaryItem.DisplayFormat = "{0:0.00}";
			this.colMoney.SummaryItem.FieldName = "F_Money";
			this.colMoney.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colMoney.VisibleIndex = 1;
			this.colMoney.Width = 100;
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(144, 248);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(75, 23);
			this.sbOK.TabIndex = 3;
			this.sbOK.Text = "确定";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.Location = new System.Drawing.Point(233, 248);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(75, 23);
			this.sbCancel.TabIndex = 4;
			this.sbCancel.Text = "取消";
			this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 5;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Text = "回车:加入现金券  Del:删除现金券";
			// 
			// frmFav
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(316, 302);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.sbCancel);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.txtBoonNum);
			this.Controls.Add(this.label1);
			this.Load += new System.EventHandler(this.frmFav_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFav_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBoonNum.Properties)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The table being edited. It stays null if loading failed, in which case AddBoon and OK do
		/// nothing.
		/// </summary>
		private DataTable dtBoon = null;
		protected int iFlag;
		protected string sUsed, sUsedMsg;

		public frmFav()
		{
			InitializeComponent();
		}

		private void frmFav_Load(object sender, System.EventArgs e)
		{
			// Rows kept from an earlier F5/F6 are edited on a copy, so cancelling leaves the caller's
			// set as it was; a first call starts from the empty t_UseBoon shape.
			try
			{
				// Copying the whole DataSet, not the bound table, means deletes and additions made
				// here do not reach the rows the grid showed before.
				if (gridControl1.DataSource is DataView)
					dtBoon = ((DataView)gridControl1.DataSource).Table.DataSet.Copy().Tables[0];
				else
					dtBoon = PosData.Query("select * from t_UseBoon where F_BoonNum = ''").Tables[0];
				gridControl1.DataSource = dtBoon.DefaultView;
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
			}
			txtBoonNum.Focus();
		}

		/// <summary>
		/// 加入现金券: the number must be a voucher of t_Boon, not found by sUsed and not in the list.
		/// </summary>
		private void AddBoon()
		{
			string strNum = txtBoonNum.Text.Trim();
			if (strNum == "" || dtBoon == null) return;
			try
			{
				// Doubling single quotes keeps a number containing one from breaking the Select
				// filter. The duplicate check needs no database round trip.
				if (dtBoon.Select("F_BoonNum = '" + strNum.Replace("'", "''") + "'").Length > 0)
				{
					POS.Class.BaseClass.YcMsg("此现金券已录入！");
				}
				else
				{
					DataTable dt = PosData.Query("select F_Money from t_Boon where F_BoonNum = @p0", strNum).Tables[0];
					if (dt.Rows.Count == 0)
						POS.Class.BaseClass.YcMsg("此现金券不存在！");
					else if (Convert.ToInt32(PosData.Query(sUsed, strNum).Tables[0].Rows[0][0]) > 0)
						POS.Class.BaseClass.YcMsg(sUsedMsg);
					else
					{
						DataRow dr = dtBoon.NewRow();
						dr["F_BoonNum"] = strNum;
						// The amount always comes from t_Boon, and the flag from the subclass's
						// iFlag.
						dr["F_Money"] = dt.Rows[0]["F_Money"];
						dr["F_Flag"] = iFlag;
						dtBoon.Rows.Add(dr);
					}
				}
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
			}
			// Selecting the text after every outcome, errors included, lets the next scan replace
			// it.
			txtBoonNum.SelectAll();
			txtBoonNum.Focus();
		}

		private void txtBoonNum_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) AddBoon();
		}

		private void gridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Negative row handles are not data rows, so only a focused real row can be deleted.
			if (e.KeyCode == Keys.Delete && gridView1.FocusedRowHandle >= 0)
				gridView1.DeleteRow(gridView1.FocusedRowHandle);
		}

		private void sbOK_Click(object sender, System.EventArgs e)
		{
			if (dtBoon == null) return;
			DialogResult = DialogResult.OK;
		}

		private void sbCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmFav_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			else if (e.KeyCode == Keys.Escape)
			{
				// The key is marked handled before closing, so it is not processed further.
				e.Handled = true;
				this.Close();
			}
		}
	}
}
