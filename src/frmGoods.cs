/*
 * Lists every goods size together with its goods name, size name and barcode. The key box filters
 * the list, and the query button or Enter runs the search. An empty key matches everything.
 */
using System;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 货品条码: goods with their sizes and barcodes (t_Goods, t_GoodsDetail); the box filters by number, name or barcode.
	/// </summary>
	public class frmGoods : BaseClass.frmList
	{
		private DevExpress.XtraEditors.TextEdit txtKey;
		private DevExpress.XtraEditors.SimpleButton sbQuery;

		public frmGoods()
		{
			InitializeComponent();
		}

		protected override void Retrieve()
		{
			// A null key is treated as empty, so the pattern becomes "%%" and all rows match.
			string sKey = (txtKey.Text ?? "").Trim();
			string strSQL = "select a.F_GoodsNum,b.F_GoodsName,a.F_SizeNum,c.F_SizeName,a.F_Entry from t_GoodsDetail a "
				+ "inner join t_Goods b on a.F_GoodsNum = b.F_GoodsNum left join t_Size c on a.F_SizeNum = c.F_SizeNum "
				+ "where a.F_GoodsNum like @p0 or b.F_GoodsName like @p0 or a.F_Entry like @p0 "
				+ "order by a.F_GoodsNum,a.F_SizeNum";
			// The one pattern, @p0, is applied to the goods number, the goods name and the
			// barcode; a row that matches any of them is shown.
			Fill(strSQL, "%" + sKey + "%");
		}

		private void sbQuery_Click(object sender, EventArgs e)
		{
			Retrieve();
		}

		private void txtKey_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) Retrieve();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.txtKey = new DevExpress.XtraEditors.TextEdit();
			this.sbQuery = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.panelControl1.Controls.Add(this.txtKey);
			this.panelControl1.Controls.Add(this.sbQuery);
			this.txtKey.Location = new System.Drawing.Point(12, 10);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(200, 21);
			this.txtKey.KeyDown += new KeyEventHandler(this.txtKey_KeyDown);
			this.sbQuery.Location = new System.Drawing.Point(220, 8);
			this.sbQuery.Name = "sbQuery";
			this.sbQuery.Size = new System.Drawing.Size(80, 24);
			this.sbQuery.Text = "查询(&Q)";
			this.sbQuery.Click += new EventHandler(this.sbQuery_Click);
			this.Name = "frmGoods";
			this.Text = "货品条码";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
