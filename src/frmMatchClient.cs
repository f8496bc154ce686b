namespace POS
{
	/// <summary>
	/// 加盟商: lists t_MatchClient with each franchise client's name (t_Client).
	/// </summary>
	public class frmMatchClient : BaseClass.frmList
	{
		public frmMatchClient()
		{
			this.Name = "frmMatchClient";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "加盟商";
		}

		protected override void Retrieve()
		{
			Fill("select a.F_MClientNum,c.F_ClientName,a.F_PClientNum from t_MatchClient a left join t_Client c on a.F_MClientNum = c.F_ClientNum order by a.F_MClientNum");
		}
	}
}
