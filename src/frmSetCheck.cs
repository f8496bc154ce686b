using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 开始盘点 / 结束盘点: sets this shop's count lock (a t_LockCheck row) when there is none, clears it when there is one.
	/// </summary>
	public class frmSetCheck : BaseClass.frmDialog
	{
		private System.Windows.Forms.Label lbInfo;
		private DevExpress.XtraEditors.SimpleButton sbOK;
		private DevExpress.XtraEditors.SimpleButton sbCancel;
		private bool bLocked = false;

		public frmSetCheck()
		{
			InitializeComponent();
		}

		private void frmSetCheck_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select * from t_LockCheck where F_ShopNum = '" + (SysVar.sShopID ?? "").Replace("'", "''") + "'");
			if (ds == null) return;
			bLocked = ds.Tables[0].Rows.Count > 0;
			if (bLocked)
			{
				lbInfo.Text = "本店正在盘点(" + ds.Tables[0].Rows[0]["F_Date"].ToString() + "开始)。\n结束盘点后将解除盘点状态。";
				sbOK.Text = "结束盘点(&O)";
			}
			else
			{
				lbInfo.Text = "本店未处于盘点状态。\n开始盘点后本店进入盘点状态。";
				sbOK.Text = "开始盘点(&O)";
			}
		}

		private void sbOK_Click(object sender, EventArgs e)
		{
			if (POS.Class.BaseClass.YcMsgBox2("确认要" + (bLocked ? "结束" : "开始") + "盘点吗？") == DialogResult.No) return;
			string sShop = (SysVar.sShopID ?? "").Replace("'", "''");
			string strSQL = bLocked ? "delete from t_LockCheck where F_ShopNum = '" + sShop + "'"
				: "insert into t_LockCheck(F_ShopNum,F_Date,F_Opertor) values('" + sShop + "','"
				+ SysVar.GetDateTime().ToString("yyyy-MM-dd HH:mm:ss") + "','" + (SysVar.sUName ?? "").Replace("'", "''") + "')";
			if (new Base().ExecuteSQL(strSQL) != 0) return;
			SysClass.WriteRecord(this.Text, sbOK.Text);
			this.DialogResult = DialogResult.OK;
		}

		private void sbCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmSetCheck_KeyDown(object sender, KeyEventArgs e)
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
			this.sbOK.Text = "开始盘点(&O)";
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
			this.Name = "frmSetCheck";
			this.Text = "开始/结束盘点";
			this.Load += new EventHandler(this.frmSetCheck_Load);
			this.KeyDown += new KeyEventHandler(this.frmSetCheck_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
