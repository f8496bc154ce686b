/*
 * Lets the cashier pick one item from a promotion's gift pool. On load the grid is filled with
 * each goods and size of this shop that has stock above zero and a goods number in
 * t_PromMode1Goods for intAid, together with the shop's price. OK, double-click and Enter all go
 * through DoOK. DoOK closes with OK only when a data row is focused, and the caller then reads
 * that row through the public gridView1.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace POS
{
	/// <summary>
	/// 促销赠送/优惠购买货品选择: the in-stock goods of the promotion's gift pool (t_PromMode1Goods);
	/// PromSale reads the focused row of gridView1 after OK.
	/// </summary>
	public class frmSaleGoods : BaseClass.frmDialog
	{
		private DevExpress.XtraGrid.GridControl gridControl1;
		public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colStorageName;
		private DevExpress.XtraGrid.Columns.GridColumn colGoodsNum;
		private DevExpress.XtraGrid.Columns.GridColumn colGoodsName;
		private DevExpress.XtraGrid.Columns.GridColumn colSizeName;
		private DevExpress.XtraGrid.Columns.GridColumn colBrandName;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colNum;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private System.ComponentModel.IContainer components = null;
		/// <summary>促销编号(t_PromSale.FAID)</summary>
		public int intAid = 0;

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
			this.colStorageName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colGoodsNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colGoodsName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSizeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBrandName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNum = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			this.gridControl1.Location = new System.Drawing.Point(8, 8);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.Size = new System.Drawing.Size(560, 260);
			this.gridControl1.TabIndex = 0;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colStorageName, this.colGoodsNum, this.colGoodsName, this.colSizeName, this.colBrandName, this.colPrice, this.colNum});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			this.colStorageName.Caption = "仓库";
			this.colStorageName.FieldName = "F_StorageName";
			this.colStorageName.Name = "colStorageName";
			this.colStorageName.VisibleIndex = 0;
			this.colGoodsNum.Caption = "货号";
			this.colGoodsNum.FieldName = "F_GoodsNum";
			this.colGoodsNum.Name = "colGoodsNum";
			this.colGoodsNum.VisibleIndex = 1;
			this.colGoodsName.Caption = "品名";
			this.colGoodsName.FieldName = "F_GoodsName";
			this.colGoodsName.Name = "colGoodsName";
			this.colGoodsName.VisibleIndex = 2;
			this.colGoodsName.Width = 120;
			this.colSizeName.Caption = "尺码";
			this.colSizeName.FieldName = "F_SizeName";
			this.colSizeName.Name = "colSizeName";
			this.colSizeName.VisibleIndex = 3;
			this.colSizeName.Width = 50;
			this.colBrandName.Caption = "品牌";
			this.colBrandName.FieldName = "F_BrandName";
			this.colBrandName.Name = "colBrandName";
			this.colBrandName.VisibleIndex = 4;
			this.colPrice.Caption = "零售价";
			this.colPrice.FieldName = "F_Price";
			this.colPrice.Name = "colPrice";
			this.colPrice.VisibleIndex = 5;
			this.colPrice.Width = 60;
			this.colNum.Caption = "库存";
			this.colNum.FieldName = "F_Num";
			this.colNum.Name = "colNum";
			this.colNum.VisibleIndex = 6;
			this.colNum.Width = 50;
			// 
			// sbOK
			// 
			this.sbOK.Location = new System.Drawing.Point(404, 276);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(75, 23);
			this.sbOK.TabIndex = 1;
			this.sbOK.Text = "确定";
			this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
			// 
			// sbCancel
			// 
			this.sbCancel.Location = new System.Drawing.Point(493, 276);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(75, 23);
			this.sbCancel.TabIndex = 2;
			this.sbCancel.Text = "取消";
			this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
			// 
			// frmSaleGoods
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(576, 307);
			this.Controls.Add(this.sbCancel);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.gridControl1);
			this.Name = "frmSaleGoods";
			this.Text = "选择促销货品";
			this.Load += new System.EventHandler(this.frmSaleGoods_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSaleGoods_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		public frmSaleGoods()
		{
			InitializeComponent();
		}

		private void frmSaleGoods_Load(object sender, System.EventArgs e)
		{
			// Online this reads the server, offline the local store, so the joins are nested in
			// parentheses as Access wants them.
			string strSql = "select a.F_StorageNum,s.F_StorageName,a.F_GoodsNum,g.F_GoodsName,g.F_UnitName,g.F_BrandName,"
				+ "g.F_TypeGroup,g.F_TypeName,g.F_StyleName,p.F_Price,p.F_CostPrice,a.F_SizeNum,z.F_SizeName,g.F_Dec,a.F_Num "
				+ "from ((((V_GoodsInfo a inner join t_PromMode1Goods m on a.F_GoodsNum = m.FGoodsNum) "
				+ "inner join v_tGoods g on a.F_GoodsNum = g.F_GoodsNum) "
				+ "inner join t_StorageName s on a.F_StorageNum = s.F_StorageNum) "
				+ "inner join t_Size z on a.F_SizeNum = z.F_SizeNum) "
				+ "inner join t_GoodsPrice p on (a.F_GoodsNum = p.F_GoodsNum and a.F_ShopNum = p.F_ShopNum) "
				+ "where m.FAID = @p0 and a.F_ShopNum = @p1 and a.F_Num > 0 order by a.F_GoodsNum,a.F_SizeNum";
			try
			{
				// A failed query shows the error and leaves the grid without data, and the dialog
				// stays open.
				gridControl1.DataSource = PosData.Query(strSql, intAid, POS.Class.SysVar.sShopID ?? "").Tables[0].DefaultView;
			}
			catch (Exception ex)
			{
				POS.Class.BaseClass.YcErrMsg(ex.Message);
			}
		}

		/// <summary>
		/// 确定: a row must be focused, PromSale takes it as the gift line.
		/// </summary>
		private void DoOK()
		{
			// A negative handle means no row is focused or a non-data row is focused. GetDataRow
			// also catches a handle with no DataRow behind it.
			if (gridView1.FocusedRowHandle < 0 || gridView1.GetDataRow(gridView1.FocusedRowHandle) == null)
			{
				POS.Class.BaseClass.YcMsg("请选择促销货品！");
				return;
			}
			DialogResult = DialogResult.OK;
		}

		private void sbOK_Click(object sender, System.EventArgs e)
		{
			DoOK();
		}

		private void sbCancel_Click(object sender, System.EventArgs e)
		{
			// Closing a modal dialog without setting OK gives the caller Cancel.
			this.Close();
		}

		private void gridView1_DoubleClick(object sender, System.EventArgs e)
		{
			DoOK();
		}

		private void frmSaleGoods_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			else if (e.KeyCode == Keys.Enter)
			{
				// Enter and Escape are marked handled so that no other handler acts on them.
				e.Handled = true;
				DoOK();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				this.Close();
			}
		}
	}
}
