namespace POS
{
	/// <summary>
	/// 收券: the cashier types the numbers of the vouchers the customer pays with. Each row has the
	/// t_UseBoon shape (F_Flag 1 = taken back); frmBalance saves the rows with the bill and reads
	/// the F_Money total from the grid's summary.
	/// </summary>
	public class frmFavBack : frmFav
	{
		public frmFavBack()
		{
			this.iFlag = 1;
			this.sUsed = "select count(*) from t_UseBoon where F_BoonNum = @p0 and F_Flag = 1";
			this.sUsedMsg = "此现金券已使用！";
			this.Name = "frmFavBack";
			this.Text = "收取现金券";
		}
	}
}
