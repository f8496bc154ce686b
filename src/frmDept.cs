using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
	/// <summary>
	/// 部门: lists t_DepartMent, the departments.
	/// </summary>
	public class frmDept : BaseClass.frmBase
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl gcList;
		private DevExpress.XtraGrid.Views.Grid.GridView gvList;

		public frmDept()
		{
			this.gcList = new DevExpress.XtraGrid.GridControl();
			this.gvList = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcList.MainView = this.gvList;
			this.gcList.Dock = DockStyle.Fill;
			this.gvList.GridControl = this.gcList;
			this.gvList.OptionsBehavior.Editable = false;
			this.gvList.OptionsView.ShowGroupPanel = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.gcList);
			this.Name = "frmDept";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "部门";
			this.KeyDown += new KeyEventHandler(this.frmDept_KeyDown);
			this.Load += new EventHandler(this.frmDept_Load);
		}

		private void frmDept_Load(object sender, EventArgs e)
		{
			DataSet ds = new Base().GetDs("select F_DepartmentNum,F_DepartmentName from t_DepartMent order by F_DepartmentNum");
			if (ds != null) gcList.DataSource = ds.Tables[0].DefaultView;
		}

		private void frmDept_KeyDown(object sender, KeyEventArgs e)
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
