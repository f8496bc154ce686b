/*
 * Adds a goods-category picker, filled from t_TypeParent on load, to the points-exchange form; the
 * chosen category's name leads the remark, and OK is refused until one is picked.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;

namespace POS
{
	/// <summary>
	/// 积分兑换 (by goods category, parameter F_ChageCardCent): the points exchange, naming the goods
	/// category (t_TypeParent) the points are exchanged for in the record.
	/// </summary>
	public class frmChangeCardCentOfTypeParent : frmChangeCardCent
	{
		private LookUpEdit luTypeParent = new LookUpEdit();

		public frmChangeCardCentOfTypeParent()
		{
			AddRow("兑换大类:", luTypeParent);
			this.Name = "frmChangeCardCentOfTypeParent";
			this.Load += new EventHandler(this.frmChangeCardCentOfTypeParent_Load);
		}

		private void frmChangeCardCentOfTypeParent_Load(object sender, EventArgs e)
		{
			DataSet ds = new POS.Class.Base().GetDs("select F_TypeParentNum,F_TypeParentName from t_TypeParent order by F_TypeParentNum");
			// A null DataSet leaves the picker with no data source.
			if (ds == null) return;
			luTypeParent.Properties.DisplayMember = "F_TypeParentName";
			luTypeParent.Properties.ValueMember = "F_TypeParentNum";
			luTypeParent.Properties.DataSource = ds.Tables[0];
		}

		protected override string Remark()
		{
			// The outer Trim drops the trailing space when the remark is empty, giving just
			// 积分兑换(name).
			return ("积分兑换(" + luTypeParent.Text + ") " + txtRemark.Text.Trim()).Trim();
		}

		protected override bool DoOK(DataRow dr)
		{
			// Checked first so base.DoOK never runs without a category.
			if (luTypeParent.EditValue == null)
			{
				POS.Class.BaseClass.YcMsg("请选择兑换大类！");
				return false;
			}
			return base.DoOK(dr);
		}
	}
}
