using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 盘点数据准备: takes a snapshot of this shop's stock (t_StorageGoodsDetail) into t_CheckStock, replacing the previous one.
	/// </summary>
	public class frmCheckPre : BaseClass.frmDialog
	{
		private System.Windows.Forms.Label lbInfo;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;

		public frmCheckPre()
		{
			InitializeComponent();
		}

		private void frmCheckPre_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select count(*) F_Count from t_StorageGoodsDetail where F_ShopNum = '" + (SysVar.sShopID ?? "").Replace("'", "''") + "'");
			if (ds == null) return;
			lbInfo.Text = "本店现有" + ds.Tables[0].Rows[0]["F_Count"].ToString() + "条库存记录。\n准备后将以当前库存作为盘点的账面数量，原有的盘点数据将被清除。";
		}

		private void sbOK_Click(object sender, EventArgs e)
		{
			if (POS.Class.BaseClass.YcMsgBox2("确认要准备盘点数据吗？") == DialogResult.No) return;
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			Base ob = new Base();
			if (ob.ExecuteSQL("delete from t_CheckStock where F_ShopNum = '" + sShop + "'") != 0) return;
			if (ob.ExecuteSQL("insert into t_CheckStock(F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num,F_CheckNum,F_Date) "
				+ "select F_ShopNum,F_StorageNum,F_GoodsNum,F_SizeNum,F_Num,0,'" + SysVar.GetDateTime().ToString("yyyy-MM-dd HH:mm:ss") + "' "
				+ "from t_StorageGoodsDetail where F_ShopNum = '" + sShop + "'") != 0) return;
			SysClass.WriteRecord(this.Text, sbOK.Text);
			POS.Class.BaseClass.YcMsg("盘点数据准备完成！");
			this.DialogResult = DialogResult.OK;
		}

		private void sbCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmCheckPre_KeyDown(object sender, KeyEventArgs e)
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
			this.sbOK.Text = "准备(&O)";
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
			this.Name = "frmCheckPre";
			this.Text = "盘点数据准备";
			this.Load += new EventHandler(this.frmCheckPre_Load);
			this.KeyDown += new KeyEventHandler(this.frmCheckPre_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
