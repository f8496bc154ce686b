namespace POS
{
	/// <summary>
	/// 库存查询: this shop's stock per storage, goods and size (the stock report under the query menu).
	/// </summary>
	public class frmStorageInfoNew : POS.ReportClass.StorageInfoFrm
	{
		public frmStorageInfoNew()
		{
			this.Name = "frmStorageInfoNew";
			this.Text = "库存查询";
		}
	}
}
