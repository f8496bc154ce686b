using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 盘点数据合并: adds this shop's entered counts not yet merged (t_CheckInput) into the count snapshot t_CheckStock and marks them merged.
	/// </summary>
	public class frmComCheck : BaseClass.frmDialog
	{
		private System.Windows.Forms.Label lbInfo;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;

		public frmComCheck()
		{
			InitializeComponent();
		}

		private void frmComCheck_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select count(*) F_Count,isnull(sum(F_Qty),0) F_Qty from t_CheckInput where isnull(F_Flag,0) = 0 and F_ShopNum = '" + (SysVar.sShopID ?? "").Replace("'", "''") + "'");
			if (ds == null) return;
			lbInfo.Text = "本店有" + ds.Tables[0].Rows[0]["F_Count"].ToString() + "条盘点录入数据未合并，共" + ds.Tables[0].Rows[0]["F_Qty"].ToString() + "件。";
		}

		private void sbOK_Click(object sender, EventArgs e)
		{
			if (POS.Class.BaseClass.YcMsgBox2("确认要合并盘点数据吗？") == DialogResult.No) return;
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string sNew = "from t_CheckInput b where isnull(b.F_Flag,0) = 0 and b.F_ShopNum = '" + sShop + "'";
			string sKey = " and b.F_StorageNum = c.F_StorageNum and b.F_GoodsNum = c.F_GoodsNum and b.F_SizeNum = c.F_SizeNum";
			Base ob = new Base();
			if (ob.ExecuteSQL("update t_CheckStock set F_CheckNum = isnull(F_CheckNum,0) + (select sum(b.F_Qty) " + sNew
				+ " and b.F_StorageNum = t_CheckStock.F_StorageNum and b.F_GoodsNum = t_CheckStock.F_GoodsNum and b.F_SizeNum = t_CheckStock.F_SizeNum) "
				+ "where F_ShopNum = '" + sShop + "' and exists (select 1 " + sNew
				+ " and b.F_StorageNum = t_CheckStock.F_StorageNum and b.F_GoodsNum = t_CheckStock.F_GoodsNum and b.F_SizeNum = t_CheckStock.F_SizeNum)") != 0) return;
			if (ob.ExecuteSQL("insert into t_CheckStock(F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num,F_CheckNum,F_Date) "
				+ "select b.F_ShopNum,b.F_StorageNum,b.F_GoodsNum,b.F_SizeNum,0,sum(b.F_Qty),'" + SysVar.GetDateTime().ToString("yyyy-MM-dd HH:mm:ss") + "' " + sNew
				+ " and not exists (select 1 from t_CheckStock c where c.F_ShopNum = b.F_ShopNum" + sKey + ") "
				+ "group by b.F_ShopNum,b.F_StorageNum,b.F_GoodsNum,b.F_SizeNum") != 0) return;
			if (ob.ExecuteSQL("update t_CheckInput set F_Flag = 1 where isnull(F_Flag,0) = 0 and F_ShopNum = '" + sShop + "'") != 0) return;
			SysClass.WriteRecord(this.Text, sbOK.Text);
			POS.Class.BaseClass.YcMsg("盘点数据合并完成！");
			this.DialogResult = DialogResult.OK;
		}

		private void sbCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmComCheck_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				frmHelpMe f = new frmHelpMe();
				f.strName = this.Name;
				f.ShowDialog();
				f.Dispose();
			}
			if (e.KeyCode == Keys.Escape) this.Close();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.lbInfo = new System.Windows.Forms.Label();
			this.sbOK = new DevExpress.XtraEditors.SimpleButton();
			this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.lbInfo.Location = new System.Drawing.Point(20, 20);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(320, 60);
			this.sbOK.Location = new System.Drawing.Point(160, 96);
			this.sbOK.Name = "sbOK";
			this.sbOK.Size = new System.Drawing.Size(80, 24);
			this.sbOK.Text = "合并(&O)";
			this.sbOK.Click += new EventHandler(this.sbOK_Click);
			this.sbCancel.Location = new System.Drawing.Point(256, 96);
			this.sbCancel.Name = "sbCancel";
			this.sbCancel.Size = new System.Drawing.Size(80, 24);
			this.sbCancel.Text = "取消(&C)";
			this.sbCancel.Click += new EventHandler(this.sbCancel_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(360, 136);
			this.Controls.Add(this.lbInfo);
			this.Controls.Add(this.sbOK);
			this.Controls.Add(this.sbCancel);
			this.Name = "frmComCheck";
			this.Text = "盘点数据合并";
			this.Load += new EventHandler(this.frmComCheck_Load);
			this.KeyDown += new KeyEventHandler(this.frmComCheck_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
