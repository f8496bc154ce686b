using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 货品条码: goods with their sizes and barcodes (t_Goods, t_GoodsDetail); the box filters by number, name or barcode.
	/// </summary>
	public class frmGoods : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbClose;
		private DevExpress.XtraEditors.TextEdit txtKey;
		private DevExpress.XtraEditors.SimpleButton sbQuery;

		public frmGoods()
		{
			InitializeComponent();
		}

		private void DataBind()
		{
			string sKey = (txtKey.Text ?? "").Trim().Replace("'", "''");
			string strSQL = "select a.F_GoodsNum,b.F_GoodsName,a.F_SizeNum,c.F_SizeName,a.F_Entry from t_GoodsDetail a "
				+ "inner join t_Goods b on a.F_GoodsNum = b.F_GoodsNum left join t_Size c on a.F_SizeNum = c.F_SizeNum "
				+ "where a.F_GoodsNum like '%" + sKey + "%' or b.F_GoodsName like '%" + sKey + "%' or a.F_Entry like '%" + sKey + "%' "
				+ "order by a.F_GoodsNum,a.F_SizeNum";
			DataSet ds = new Base().GetDs(strSQL);
			if (ds == null) return;
			gcMain.DataSource = ds.Tables[0].DefaultView;
		}

		private void sbQuery_Click(object sender, EventArgs e)
		{
			DataBind();
		}

		private void txtKey_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter) DataBind();
		}

		private void frmGoods_Load(object sender, EventArgs e)
		{
			DataBind();
		}

		private void sbClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmGoods_KeyDown(object sender, KeyEventArgs e)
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
			this.gcMain = new DevExpress.XtraGrid.GridControl();
			this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbClose = new DevExpress.XtraEditors.SimpleButton();
			this.txtKey = new DevExpress.XtraEditors.TextEdit();
			this.sbQuery = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			this.gcMain.Dock = DockStyle.Fill;
			this.gcMain.MainView = this.gvMain;
			this.gcMain.Name = "gcMain";
			this.gvMain.GridControl = this.gcMain;
			this.gvMain.Name = "gvMain";
			this.gvMain.OptionsBehavior.Editable = false;
			this.gvMain.OptionsView.ShowGroupPanel = false;
			this.panelControl1.Controls.Add(this.sbClose);
			this.panelControl1.Dock = DockStyle.Bottom;
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(700, 40);
			this.sbClose.Location = new System.Drawing.Point(600, 8);
			this.sbClose.Name = "sbClose";
			this.sbClose.Size = new System.Drawing.Size(80, 24);
			this.sbClose.Text = "关闭(&C)";
			this.sbClose.Click += new EventHandler(this.sbClose_Click);
			this.panelControl1.Controls.Add(this.txtKey);
			this.panelControl1.Controls.Add(this.sbQuery);
			this.txtKey.Location = new System.Drawing.Point(12, 10);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(200, 21);
			this.txtKey.KeyDown += new KeyEventHandler(this.txtKey_KeyDown);
			this.sbQuery.Location = new System.Drawing.Point(220, 8);
			this.sbQuery.Name = "sbQuery";
			this.sbQuery.Size = new System.Drawing.Size(80, 24);
			this.sbQuery.Text = "查询(&Q)";
			this.sbQuery.Click += new EventHandler(this.sbQuery_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(700, 420);
			this.Controls.Add(this.gcMain);
			this.Controls.Add(this.panelControl1);
			this.Name = "frmGoods";
			this.Text = "货品条码";
			this.Load += new EventHandler(this.frmGoods_Load);
			this.KeyDown += new KeyEventHandler(this.frmGoods_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
