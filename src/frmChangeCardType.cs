/*
 * Gives a member card another type, chosen from a lookup filled with the t_VIPType rows when the
 * form loads. An empty choice or the card's current type is rejected; otherwise the card's type
 * and change date are updated.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using VIP.VIPClass;

namespace POS
{
	/// <summary>
	/// 改变类型: gives a member card another card type (t_VIPClient.F_VIPTypeNum).
	/// </summary>
	public class frmChangeCardType : frmVIPCard
	{
		private LookUpEdit luType = new LookUpEdit();

		public frmChangeCardType()
		{
			AddRow("新类型:", luType);
			this.Name = "frmChangeCardType";
			this.Text = "改变类型";
			this.Load += new EventHandler(this.frmChangeCardType_Load);
		}

		private void frmChangeCardType_Load(object sender, EventArgs e)
		{
			// If the query returns null, the lookup is left without a data source.
			DataSet ds = new POS.Class.Base().GetDs("select F_VIPTypeNum,F_VIPType from t_VIPType order by F_VIPTypeNum");
			if (ds == null) return;
			luType.Properties.DisplayMember = "F_VIPType";
			luType.Properties.ValueMember = "F_VIPTypeNum";
			luType.Properties.DataSource = ds.Tables[0];
		}

		protected override bool DoOK(DataRow dr)
		{
			if (luType.EditValue == null)
			{
				POS.Class.BaseClass.YcMsg("请选择新类型！");
				return false;
			}
			string strType = luType.EditValue.ToString();
			// The comparison is made as text, so the stored type code and the lookup value must
			// format the same way to count as equal.
			if (dr["F_VIPTypeNum"].ToString() == strType)
			{
				POS.Class.BaseClass.YcMsg("该卡已是此类型！");
				return false;
			}
			if (new POS.Class.Base().ExecuteSQL("update t_VIPClient set F_VIPTypeNum = @p0,F_ReworkDate = getdate() where F_VIPNum = @p1", strType, dr["F_VIPNum"].ToString()) != 0)
				return false;
			POS.Class.BaseClass.YcMsg("卡【" + dr["F_VIPNum"] + "】已改为" + luType.Text + "！");
			return true;
		}
	}
}
