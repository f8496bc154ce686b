namespace POS
{
	/// <summary>
	/// 发券: the cashier types the numbers of the vouchers handed to the customer. Each row has the
	/// t_UseBoon shape (F_Flag 0 = issued); frmBalance saves the rows with the bill.
	/// </summary>
	public class frmFavSend : frmFav
	{
		private System.Windows.Forms.Label lblBackYhj;
		/// <summary>退货应退券额: shown to the cashier, who issues vouchers for it</summary>
		public decimal decBackYhj = 0;

		public frmFavSend()
		{
			this.lblBackYhj = new System.Windows.Forms.Label();
			this.lblBackYhj.AutoSize = true;
			this.lblBackYhj.Location = new System.Drawing.Point(10, 253);
			this.lblBackYhj.Name = "lblBackYhj";
			this.lblBackYhj.TabIndex = 6;
			this.Controls.Add(this.lblBackYhj);
			this.iFlag = 0;
			this.sUsed = "select count(*) from t_UseBoon where F_BoonNum = @p0";
			this.sUsedMsg = "此现金券已发放或已使用！";
			this.Name = "frmFavSend";
			this.Text = "发放现金券";
			this.Load += delegate { if (decBackYhj != 0) lblBackYhj.Text = "退货应退券额:" + decBackYhj.ToString("0.00"); };
		}
	}
}
