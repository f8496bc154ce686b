/*
 * A small modal dialog that captures one line of input: a place, a goods item with its size, and a
 * quantity. It is shown with a title, a caption for the place, and a two-column table of places.
 * On OK it checks the inputs and resolves the goods against t_GoodsDetail. It then exposes the
 * result through the public fields and closes with DialogResult.OK, so the caller reads sPlaceNum,
 * sGoodsNum, sSizeNum and decQty only after an OK result.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 货品数量录入: one line for a storage or supplier chosen in lupPlace (dtPlace: number, name), goods by barcode or
	/// goods number + size (number or name), and a quantity. OK (F5) refuses goods that do not exist; the list saves the line.
	/// </summary>
	public class frmGoodsInput : BaseClass.frmDialog
	{
		private LookUpEdit lupPlace;
		private TextEdit txtCode;
		private TextEdit txtSize;
		private SpinEdit spQty;
		private SimpleButton sbOK;
		private string sPlaceName;

		public string sPlaceNum, sGoodsNum, sSizeNum;
		public decimal decQty;

		/// <summary>
		/// dtPlace must have at least two columns: the first holds the value returned in sPlaceNum,
		/// and the second is the text shown in the lookup.
		/// </summary>
		public frmGoodsInput(string sTitle, string sPlace, DataTable dtPlace)
		{
			this.sPlaceName = sPlace;
			string[] labels = { sPlace + ":", "条码/货号:", "尺码:", "数量:" };
			for (int i = 0; i < labels.Length; i++)
				this.Controls.Add(new LabelControl { Text = labels[i], Location = new Point(16, 19 + i * 28), AutoSize = true });
			this.lupPlace = new LookUpEdit { Name = "lupPlace", Location = new Point(96, 16), Size = new Size(180, 21) };
			this.lupPlace.Properties.DataSource = dtPlace.DefaultView;
			this.lupPlace.Properties.ValueMember = dtPlace.Columns[0].ColumnName;
			this.lupPlace.Properties.DisplayMember = dtPlace.Columns[1].ColumnName;
			// The first place is preselected. With an empty table nothing is selected, and DoOk
			// asks for a choice.
			if (dtPlace.Rows.Count > 0) this.lupPlace.EditValue = dtPlace.Rows[0][0];
			this.txtCode = new TextEdit { Name = "txtCode", Location = new Point(96, 44), Size = new Size(180, 21) };
			this.txtSize = new TextEdit { Name = "txtSize", Location = new Point(96, 72), Size = new Size(180, 21) };
			this.spQty = new SpinEdit { Name = "spQty", Location = new Point(96, 100), Size = new Size(180, 21) };
			this.spQty.Value = 1;
			this.sbOK = new SimpleButton { Name = "sbOK", Text = "确 定(F5)", Location = new Point(116, 134), Size = new Size(77, 25) };
			this.sbOK.Click += delegate { DoOk(); };
			SimpleButton sbCancel = new SimpleButton { Text = "取 消(Esc)", Location = new Point(199, 134), Size = new Size(77, 25), DialogResult = DialogResult.Cancel };
			this.Controls.AddRange(new Control[] { this.lupPlace, this.txtCode, this.txtSize, this.spQty, this.sbOK, sbCancel });
			this.ClientSize = new Size(296, 172);
			this.Name = "frmGoodsInput";
			this.Text = sTitle;
		}

		/// <summary>
		/// Shared by the OK button and F5.
		/// </summary>
		private void DoOk()
		{
			if (lupPlace.EditValue == null || lupPlace.EditValue == DBNull.Value)
			{
				POS.Class.BaseClass.YcMsg("请选择" + sPlaceName + "！");
				return;
			}
			// Only zero is refused here; any other quantity is passed back as entered.
			if (spQty.Value == 0)
			{
				POS.Class.BaseClass.YcMsg("数量不能为0！");
				return;
			}
			// A barcode match on F_Entry ignores the size box. Otherwise the code box is read as a
			// goods number, and the size box may hold either the size number or the size name.
			// When several rows match, the first one is used.
			DataSet ds = new Base().GetDs("select d.F_GoodsNum,d.F_SizeNum from t_GoodsDetail d left join t_Size z on d.F_SizeNum = z.F_SizeNum "
				+ "where d.F_Entry = @p0 or (d.F_GoodsNum = @p0 and (d.F_SizeNum = @p1 or z.F_SizeName = @p1))", txtCode.Text.Trim(), txtSize.Text.Trim());
			if (ds == null) return;
			if (ds.Tables[0].Rows.Count == 0)
			{
				POS.Class.BaseClass.YcMsg("没有此货品！");
				txtCode.Focus();
				return;
			}
			sPlaceNum = lupPlace.EditValue.ToString();
			sGoodsNum = ds.Tables[0].Rows[0]["F_GoodsNum"].ToString();
			sSizeNum = ds.Tables[0].Rows[0]["F_SizeNum"].ToString();
			decQty = spQty.Value;
			// Setting DialogResult closes the modal dialog; the output fields are already filled
			// at this point.
			this.DialogResult = DialogResult.OK;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F5) DoOk();
		}
	}
}
