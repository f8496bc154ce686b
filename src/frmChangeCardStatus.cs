/*
 * Switches a member card between active and disabled. The combo's first item maps to F_Flag 1 and
 * the second to 0. Choosing the state the card already has is rejected before any update.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using VIP.VIPClass;

namespace POS
{
	/// <summary>
	/// 改变状态: sets a member card's state (t_VIPClient.F_Flag: 1 正常, 0 停用).
	/// </summary>
	public class frmChangeCardStatus : frmVIPCard
	{
		private ComboBoxEdit cbFlag = new ComboBoxEdit();

		public frmChangeCardStatus()
		{
			this.cbFlag.Properties.Items.AddRange(new object[] { "正常", "停用" });
			this.cbFlag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbFlag.SelectedIndex = 0;
			AddRow("新状态:", cbFlag);
			this.Name = "frmChangeCardStatus";
			this.Text = "改变状态";
		}

		protected override bool DoOK(DataRow dr)
		{
			// Index 0 (正常) gives 1 and index 1 (停用) gives 0. The comparison is made as text
			// against the row's F_Flag, for example "1" against "1".
			int iFlag = cbFlag.SelectedIndex == 0 ? 1 : 0;
			if (dr["F_Flag"].ToString() == iFlag.ToString())
			{
				POS.Class.BaseClass.YcMsg("该卡已是" + cbFlag.Text + "状态！");
				return false;
			}
			if (new POS.Class.Base().ExecuteSQL("update t_VIPClient set F_Flag = @p0,F_ReworkDate = getdate() where F_VIPNum = @p1", iFlag, dr["F_VIPNum"].ToString()) != 0)
				return false;
			POS.Class.BaseClass.YcMsg("卡【" + dr["F_VIPNum"] + "】已改为" + cbFlag.Text + "！");
			return true;
		}
	}
}
