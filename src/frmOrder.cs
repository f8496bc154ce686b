/*
 * Edits one deposit order and its goods lines. Load reads the header only in edit mode, then fills
 * dtLines with the order's lines and binds it to the grid. Enter in txtCode runs FindGoods, which
 * adds the piece at once when the code names one goods-and-size pair, or fills cbSize when it
 * names several; Enter in cbSize then adds the chosen size. DoSave checks the lines, the deposit
 * and the member card, then writes the header, replaces all lines in one batch and closes the form
 * with OK.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 订金单: enters (psBill "") or edits (pbFlag, psBill) one deposit order, t_PosOrderBill with its
	/// goods lines t_PosOrderBillDetail. Saving returns DialogResult.OK.
	/// </summary>
	public class frmOrder : BaseClass.frmBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblDate;
		private DevExpress.XtraEditors.TextEdit txtBill;
		private DevExpress.XtraEditors.TextEdit txtVipNum;
		private DevExpress.XtraEditors.SpinEdit spMoney;
		private DevExpress.XtraEditors.TextEdit txtCode;
		private DevExpress.XtraEditors.ComboBoxEdit cbSize;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colGoodsNum;
		private DevExpress.XtraGrid.Columns.GridColumn colGoodsName;
		private DevExpress.XtraGrid.Columns.GridColumn colSizeName;
		private DevExpress.XtraGrid.Columns.GridColumn colQty;
		private DevExpress.XtraEditors.SimpleButton sbSave;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.ComponentModel.IContainer components = null;
		/// <summary>单号("" 为新单)</summary>
		public string psBill = "";
		/// <summary>修改已有单据</summary>
		public bool pbFlag = false;
		/// <summary>
		/// Grid rows, including F_SizeNum, which has no grid column but is needed for matching and
		/// saving. It stays null if Load's query throws, and FindGoods and DoSave then do nothing.
		/// </summary>
		private DataTable dtLines = null;
		/// <summary>
		/// Rows from the last lookup that matched several sizes; cbSize item i is row i, and
		/// AddLine sets it back to null.
		/// </summary>
		private DataTable dtSizes = null;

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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblDate = new System.Windows.Forms.Label();
			this.txtBill = new DevExpress.XtraEditors.TextEdit();
			this.txtVipNum = new DevExpress.XtraEditors.TextEdit();
			this.spMoney = new DevExpress.XtraEditors.SpinEdit();
			this.txtCode = new DevExpress.XtraEditors.TextEdit();
			this.cbSize = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colGoodsNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colGoodsName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSizeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sbSave = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			((System.ComponentModel.ISupportInitialize)(this.txtBill.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVipNum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1..label6
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "单    号:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(262, 15);
			this.label2.Name = "label2";
			this.label2.Text = "日    期:";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 44);
			this.label3.Name = "label3";
			this.label3.Text = "会员卡号:";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(262, 44);
			this.label4.Name = "label4";
			this.label4.Text = "订    金:";
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 73);
			this.label5.Name = "label5";
			this.label5.Text = "条码/货号:";
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(262, 73);
			this.label6.Name = "label6";
			this.label6.Text = "尺    码:";
			// 
			// lblDate
			// 
			this.lblDate.AutoSize = true;
			this.lblDate.Location = new System.Drawing.Point(330, 15);
			this.lblDate.Name = "lblDate";
			// 
			// txtBill
			// 
			this.txtBill.Location = new System.Drawing.Point(80, 11);
			this.txtBill.Name = "txtBill";
			this.txtBill.Properties.ReadOnly = true;
			this.txtBill.Size = new System.Drawing.Size(160, 21);
			this.txtBill.TabStop = false;
			// 
			// txtVipNum
			// 
			this.txtVipNum.EnterMoveNextControl = true;
			this.txtVipNum.Location = new System.Drawing.Point(80, 40);
			this.txtVipNum.Name = "txtVipNum";
			this.txtVipNum.Size = new System.Drawing.Size(160, 21);
			this.txtVipNum.TabIndex = 0;
			// 
			// spMoney
			// 
			this.spMoney.EditValue = new decimal(new int[] {0, 0, 0, 0});
			this.spMoney.EnterMoveNextControl = true;
			this.spMoney.Location = new System.Drawing.Point(330, 40);
			this.spMoney.Name = "spMoney";
			this.spMoney.Size = new System.Drawing.Size(120, 21);
			this.spMoney.TabIndex = 1;
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(80, 69);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(160, 21);
			this.txtCode.TabIndex = 2;
			this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
			// 
			// cbSize
			// 
			this.cbSize.Location = new System.Drawing.Point(330, 69);
			this.cbSize.Name = "cbSize";
			this.cbSize.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbSize.Size = new System.Drawing.Size(120, 21);
			this.cbSize.TabIndex = 3;
			this.cbSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSize_KeyDown);
			// 
			// gridControl1
			// 
			this.gridControl1.Location = new System.Drawing.Point(8, 100);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(504, 220);
			this.gridControl1.TabIndex = 4;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colGoodsNum, this.colGoodsName, this.colSizeName, this.colQty});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			this.colGoodsNum.Caption = "货号";
			this.colGoodsNum.FieldName = "F_GoodsNum";
			this.colGoodsNum.Name = "colGoodsNum";
			this.colGoodsNum.OptionsColumn.AllowEdit = false;
			this.colGoodsNum.VisibleIndex = 0;
			this.colGoodsNum.Width = 100;
			this.colGoodsName.Caption = "品名";
			this.colGoodsName.FieldName = "F_GoodsName";
			this.colGoodsName.Name = "colGoodsName";
			this.colGoodsName.OptionsColumn.AllowEdit = false;
			this.colGoodsName.VisibleIndex = 1;
			this.colGoodsName.Width = 180;
			this.colSizeName.Caption = "尺码";
			this.colSizeName.FieldName = "F_SizeName";
			this.colSizeName.Name = "colSizeName";
			this.colSizeName.OptionsColumn.AllowEdit = false;
			this.colSizeName.VisibleIndex = 2;
			this.colSizeName.Width = 80;
			this.colQty.Caption = "数量";
			this.colQty.FieldName = "F_Qty";
			this.colQty.Name = "colQty";
			this.colQty.VisibleIndex = 3;
			this.colQty.Width = 80;
			// 
			// sbSave
			// 
			this.sbSave.Location = new System.Drawing.Point(356, 328);
			this.sbSave.Name = "sbSave";
			this.sbSave.Size = new System.Drawing.Size(75, 23);
			this.sbSave.TabIndex = 5;
			this.sbSave.Text = "保存";
			this.sbSave.Click += new System.EventHandler(this.sbSave_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.Location = new System.Drawing.Point(437, 328);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(75, 23);
			this.sbCancel.TabIndex = 6;
			this.sbCancel.Text = "取消";
			this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.TabIndex = 7;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Text = "回车:加入货品  Del:删除货品  F1:帮助";
			// 
			// frmOrder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(520, 382);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.sbCancel);
			this.Controls.Add(this.sbSave);
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.cbSize);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.spMoney);
			this.Controls.Add(this.txtVipNum);
			this.Controls.Add(this.txtBill);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOrder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "订金录入";
			this.Load += new System.EventHandler(this.frmOrder_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmOrder_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.txtBill.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVipNum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public frmOrder()
		{
			InitializeComponent();
		}

		static DataTable GetTable(string strSql, params object[] args)
		{
			return Base.Fill(false, Base.ConStr(SysVar.sServer, SysVar.sDB), strSql, args).Tables[0];
		}

		private void frmOrder_Load(object sender, System.EventArgs e)
		{
			// A caller may have set psBill to null; making it "" keeps the comparisons below and
			// in DoSave working.
			psBill = psBill ?? "";
			lblDate.Text = SysVar.GetDateTime().ToString("yyyy-MM-dd");
			try
			{
				// Only an existing order in edit mode has a header to load. For a new order the
				// line query below still runs, so dtLines has its columns before the first
				// AddLine.
				if (pbFlag && psBill != "")
				{
					DataTable dt = GetTable("select * from t_PosOrderBill where F_BillNum = @p0", psBill);
					if (dt.Rows.Count == 0)
					{
						POS.Class.BaseClass.YcMsg("此单据不存在！");
						Close();
						return;
					}
					DataRow dr = dt.Rows[0];
					txtBill.Text = psBill;
					if (dr["F_BillDate"] != DBNull.Value) lblDate.Text = Convert.ToDateTime(dr["F_BillDate"]).ToString("yyyy-MM-dd");
					txtVipNum.Text = dr["F_VIPNum"].ToString();
					spMoney.EditValue = dr["F_Money"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["F_Money"]);
					// A finished order (already taken into a sale) is shown but cannot be saved.
					if (dr["F_Finish"] != DBNull.Value && Convert.ToBoolean(dr["F_Finish"]))
					{
						sbSave.Enabled = false;
						this.Text += "(已完成)";
					}
				}
				// The left joins keep a line whose goods or size has no name row, showing it with
				// a blank name.
				dtLines = GetTable("select a.F_GoodsNum,g.F_GoodsName,a.F_SizeNum,z.F_SizeName,a.F_Qty "
					+ "from (t_PosOrderBillDetail a left join v_tGoods g on a.F_GoodsNum = g.F_GoodsNum) "
					+ "left join t_Size z on a.F_SizeNum = z.F_SizeNum where a.F_BillNum = @p0 order by a.F_GoodsNum,a.F_SizeNum", psBill);
				// The grid is bound through the view, so deleting in the grid removes a new row or
				// marks a loaded one Deleted, which DoSave skips.
				gridControl1.DataSource = dtLines.DefaultView;
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
			}
		}

		/// <summary>
		/// 查找货品: a barcode (t_GoodsDetail.F_Entry) gives goods and size at once; a goods code
		/// with several sizes lets the cashier pick the size in cbSize.
		/// </summary>
		private void FindGoods()
		{
			string strCode = txtCode.Text.Trim();
			if (strCode == "" || dtLines == null) return;
			string strSql = "select d.F_GoodsNum,g.F_GoodsName,d.F_SizeNum,z.F_SizeName "
				+ "from (t_GoodsDetail d inner join v_tGoods g on d.F_GoodsNum = g.F_GoodsNum) "
				+ "inner join t_Size z on d.F_SizeNum = z.F_SizeNum where ";
			DataTable dt;
			try
			{
				// A barcode is tried first, and the text is tried as a goods code only if nothing
				// matches. Example: a barcode gives one row with its size, while a goods code with
				// three sizes gives three rows in size order. The inner joins leave out details
				// whose goods or size row is missing.
				dt = GetTable(strSql + "d.F_Entry = @p0", strCode);
				if (dt.Rows.Count == 0) dt = GetTable(strSql + "d.F_GoodsNum = @p0 order by d.F_SizeNum", strCode);
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
				return;
			}
			if (dt.Rows.Count == 0)
			{
				POS.Class.BaseClass.YcMsg("没有此货品！");
				txtCode.SelectAll();
				return;
			}
			if (dt.Rows.Count == 1)
			{
				AddLine(dt.Rows[0]);
				return;
			}
			// With several sizes, cbSize lists the names in the same order as the dtSizes rows, so
			// cbSize_KeyDown can use SelectedIndex as the row index.
			dtSizes = dt;
			cbSize.Properties.Items.Clear();
			foreach (DataRow dr in dt.Rows) cbSize.Properties.Items.Add(dr["F_SizeName"].ToString());
			cbSize.SelectedIndex = 0;
			cbSize.Focus();
		}

		/// <summary>
		/// 加入货品: one more piece of the goods and size (a new line for a new pair).
		/// </summary>
		private void AddLine(DataRow drGoods)
		{
			// Doubling single quotes keeps a quote in a code from breaking the Select filter.
			// Scanning the same barcode twice gives one line with quantity 2, not two lines.
			DataRow[] drs = dtLines.Select("F_GoodsNum = '" + drGoods["F_GoodsNum"].ToString().Replace("'", "''")
				+ "' and F_SizeNum = '" + drGoods["F_SizeNum"].ToString().Replace("'", "''") + "'");
			if (drs.Length > 0)
				drs[0]["F_Qty"] = (drs[0]["F_Qty"] == DBNull.Value ? 0 : Convert.ToInt32(drs[0]["F_Qty"])) + 1;
			else
			{
				DataRow dr = dtLines.NewRow();
				dr["F_GoodsNum"] = drGoods["F_GoodsNum"];
				dr["F_GoodsName"] = drGoods["F_GoodsName"];
				dr["F_SizeNum"] = drGoods["F_SizeNum"];
				dr["F_SizeName"] = drGoods["F_SizeName"];
				dr["F_Qty"] = 1;
				dtLines.Rows.Add(dr);
			}
			dtSizes = null;
			cbSize.Properties.Items.Clear();
			cbSize.EditValue = null;
			txtCode.Text = "";
			txtCode.Focus();
		}

		/// <summary>
		/// 保存: header and lines in one batch; a new order takes its number from GetMaxBill("DJ").
		/// </summary>
		private void DoSave()
		{
			if (dtLines == null) return;
			gridView1.PostEditor();
			ArrayList lines = new ArrayList();
			foreach (DataRow dr in dtLines.Rows)
			{
				if (dr.RowState == DataRowState.Deleted) continue;
				// A single line with an empty, zero or negative quantity stops the whole save.
				if (dr["F_Qty"] == DBNull.Value || Convert.ToInt32(dr["F_Qty"]) <= 0)
				{
					POS.Class.BaseClass.YcMsg("订货数量必须大于零！");
					return;
				}
				lines.Add(dr);
			}
			if (lines.Count == 0)
			{
				POS.Class.BaseClass.YcMsg("请输入订货货品！");
				txtCode.Focus();
				return;
			}
			if (spMoney.Value <= 0)
			{
				POS.Class.BaseClass.YcMsg("订金不能为零！");
				spMoney.SelectAll();
				spMoney.Focus();
				return;
			}
			string strVip = txtVipNum.Text.Trim();
			try
			{
				if (strVip != "" && GetTable("select F_VIPNum from t_VIPClient where F_VIPNum = @p0", strVip).Rows.Count == 0)
				{
					POS.Class.BaseClass.YcMsg("此会员卡号不存在！");
					txtVipNum.SelectAll();
					txtVipNum.Focus();
					return;
				}
				bool bNew = !pbFlag || psBill == "";
				string strBill = psBill;
				if (bNew)
				{
					strBill = new SysClass().GetMaxBill("DJ");
				}
				ArrayList args = new ArrayList();
				StringBuilder sb = new StringBuilder();
				if (bNew)
				{
					sb.Append("insert into t_PosOrderBill (F_BillNum,F_BillDate,F_Money,F_VIPNum,F_Opertor,F_Finish) values (@p0,@p1,@p2,@p3,@p4,@p5); ");
					args.AddRange(new object[] { strBill, SysVar.GetDateTime(), spMoney.Value, strVip, SysVar.sUName ?? "", false });
				}
				else
				{
					sb.Append("update t_PosOrderBill set F_Money = @p0,F_VIPNum = @p1 where F_BillNum = @p2; ");
					args.AddRange(new object[] { spMoney.Value, strVip, strBill });
				}
				// Placeholder numbers continue from args.Count, so each statement's names match
				// the values appended after it. Example: a new order has six header values,
				// @p0..@p5, so the delete uses @p6, the first line @p7..@p10 and the second
				// @p11..@p14; an update has three, so its delete uses @p3. Lines are deleted and
				// inserted again rather than compared.
				sb.Append("delete from t_PosOrderBillDetail where F_BillNum = @p" + args.Count + "; ");
				args.Add(strBill);
				foreach (DataRow dr in lines)
				{
					int i = args.Count;
					sb.Append("insert into t_PosOrderBillDetail (F_BillNum,F_GoodsNum,F_SizeNum,F_Qty) values (@p" + i + ",@p" + (i + 1) + ",@p" + (i + 2) + ",@p" + (i + 3) + "); ");
					args.AddRange(new object[] { strBill, dr["F_GoodsNum"].ToString(), dr["F_SizeNum"].ToString(), Convert.ToInt32(dr["F_Qty"]) });
				}
				// All statements go in one Exec call. If it throws, the error is shown and the
				// form stays open with psBill unchanged.
				Base.Exec(false, Base.ConStr(SysVar.sServer, SysVar.sDB), sb.ToString(), args.ToArray());
				// The saved number is kept in psBill so a caller can read it after
				// DialogResult.OK.
				psBill = strBill;
				txtBill.Text = strBill;
				SysClass.WriteRecord(this.Text, (bNew ? "新增" : "修改") + strBill);
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
				return;
			}
			DialogResult = DialogResult.OK;
		}

		private void txtCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) FindGoods();
		}

		private void cbSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Acts only while a multi-size lookup is pending and a size is chosen.
			if (e.KeyCode == Keys.Enter && dtSizes != null && cbSize.SelectedIndex >= 0)
				AddLine(dtSizes.Rows[cbSize.SelectedIndex]);
		}

		private void gridView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Raised only when no cell editor is open, so Delete inside a quantity edit stays there.
			if (e.KeyCode == Keys.Delete && gridView1.FocusedRowHandle >= 0)
				gridView1.DeleteRow(gridView1.FocusedRowHandle);
		}

		private void sbSave_Click(object sender, System.EventArgs e)
		{
			DoSave();
		}

		private void sbCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmOrder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			// Esc closes without saving, so a modal caller does not get DialogResult.OK.
			if (e.KeyCode == Keys.Escape) this.Close();
		}
	}
}
