/*
 * Edits this shop's own t_Shop row. The constructor lays the controls out in code. The Load
 * handler fills the area and shop-type lookups and then the row's fields. Save writes the fields
 * back with an update keyed on SysVar.sShopID. A successful save also updates the session's shop
 * name and phone and logs the change. If the row is missing, Save is disabled.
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
	/// 门店设置: shows this shop's own row of t_Shop (SysVar.sShopID) and saves its fields.
	/// </summary>
	public class frmSetShopRight : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private TextEdit txtShopNum = new TextEdit(), txtShopName = new TextEdit(), txtTel = new TextEdit(), txtMClient = new TextEdit();
		private LookUpEdit luArea = new LookUpEdit(), luShopType = new LookUpEdit();
		private CheckEdit ckUse = new CheckEdit();
		private SimpleButton btSave = new SimpleButton(), btClose = new SimpleButton();
		/// <summary>
		/// Running top of the next row. AddRow advances it by 30, and the buttons and the form
		/// height are placed from its final value.
		/// </summary>
		private int iTop = 15;

		public frmSetShopRight()
		{
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.txtShopNum.Properties.ReadOnly = true;
			this.ckUse.Text = "启用";
			// Seven rows starting at iTop 15 leave iTop at 225, so the buttons sit at y 230 and
			// the client height is 265.
			AddRow("店铺编号:", txtShopNum);
			AddRow("店铺名称:", txtShopName);
			AddRow("电话:", txtTel);
			AddRow("区域:", luArea);
			AddRow("店铺类型:", luShopType);
			AddRow("加盟商:", txtMClient);
			AddRow("", ckUse);
			this.btSave.Text = "保存(&S)";
			this.btSave.SetBounds(124, iTop + 5, 75, 23);
			this.btSave.Click += new EventHandler(this.btSave_Click);
			this.btClose.Text = "关闭(&C)";
			this.btClose.SetBounds(205, iTop + 5, 75, 23);
			this.btClose.Click += new EventHandler(this.btClose_Click);
			this.Controls.Add(btSave);
			this.Controls.Add(btClose);
			this.ClientSize = new Size(310, iTop + 40);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "frmSetShopRight";
			this.Text = "门店设置";
			this.KeyDown += new KeyEventHandler(this.frmSetShopRight_KeyDown);
			this.Load += new EventHandler(this.frmSetShopRight_Load);
		}

		/// <summary>
		/// The caption sits 4 pixels below the row top so that it lines up with the 21-pixel-high
		/// editor at x 100.
		/// </summary>
		private void AddRow(string strCaption, Control c)
		{
			LabelControl lb = new LabelControl();
			lb.Text = strCaption;
			lb.Location = new Point(20, iTop + 4);
			c.SetBounds(100, iTop, 180, 21);
			this.Controls.Add(lb);
			this.Controls.Add(c);
			iTop += 30;
		}

		/// <summary>
		/// If GetDs returns null, the lookup is left without a data source and without member
		/// names.
		/// </summary>
		private static void SetLookUp(LookUpEdit lu, string strSQL, string strValue, string strDisplay)
		{
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			lu.Properties.DisplayMember = strDisplay;
			lu.Properties.ValueMember = strValue;
			lu.Properties.DataSource = ds.Tables[0];
		}

		private void frmSetShopRight_Load(object sender, EventArgs e)
		{
			// The lookups are bound first so that the values assigned below have a list to resolve
			// against.
			SetLookUp(luArea, "select F_AreaNum,F_AreaName from t_Area order by F_AreaNum", "F_AreaNum", "F_AreaName");
			SetLookUp(luShopType, "select F_ShopTypeNum,F_ShopTypeName from t_ShopType order by F_ShopTypeNum", "F_ShopTypeNum", "F_ShopTypeName");
			DataSet ds = new Base().GetDs("select * from t_Shop where F_ShopNum = @p0", SysVar.sShopID ?? "");
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				POS.Class.BaseClass.YcErrMsg("店铺【" + SysVar.sShopID + "】不存在！");
				btSave.Enabled = false;
				return;
			}
			DataRow dr = ds.Tables[0].Rows[0];
			txtShopNum.Text = dr["F_ShopNum"].ToString();
			txtShopName.Text = dr["F_ShopName"].ToString();
			txtTel.Text = dr["F_Tel"].ToString();
			txtMClient.Text = dr["F_MClientNum"].ToString();
			// DBNull becomes null so that the lookup shows empty instead of holding a DBNull
			// value.
			luArea.EditValue = dr["F_AreaNum"] == DBNull.Value ? null : dr["F_AreaNum"];
			luShopType.EditValue = dr["F_ShopTypeNum"] == DBNull.Value ? null : dr["F_ShopTypeNum"];
			ckUse.Checked = SysVar.IsBoo(dr["F_Use"]);
		}

		private void btSave_Click(object sender, EventArgs e)
		{
			if (txtShopName.Text.Trim() == "")
			{
				POS.Class.BaseClass.YcMsg("店铺名称不能为空！");
				txtShopName.Focus();
				return;
			}
			string strSQL = "update t_Shop set F_ShopName = @p0,F_Tel = @p1,F_AreaNum = @p2,F_ShopTypeNum = @p3,F_MClientNum = @p4,F_Use = @p5"
				+ ",F_ReworkDate = getdate() where F_ShopNum = @p6";
			// An empty lookup is written as null and the text fields are trimmed. Any non-zero
			// result from ExecuteSQL ends the save before SysVar is touched. The change date comes
			// from the server's getdate().
			if (new Base().ExecuteSQL(strSQL, txtShopName.Text.Trim(), txtTel.Text.Trim(), luArea.EditValue == null ? null : luArea.EditValue.ToString(),
				luShopType.EditValue == null ? null : luShopType.EditValue.ToString(), txtMClient.Text.Trim(), ckUse.Checked, SysVar.sShopID ?? "") != 0) return;
			// Only the name and phone are copied into the session; the other fields change in the
			// database only.
			SysVar.sShopName = txtShopName.Text.Trim();
			SysVar.sShopTel = txtTel.Text.Trim();
			SysClass.WriteRecord(this.Text, SysVar.sShopID);
			POS.Class.BaseClass.YcMsg("门店设置保存成功！");
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmSetShopRight_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1) BaseClass.frmList.Help(this);
			// The F1 and Escape checks run independently on every key.
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
