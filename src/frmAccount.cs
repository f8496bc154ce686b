/*
 * Shows the account sets from Master.dbo.t_FZAccount that have FVisible = 1 in a grid and focuses
 * the row whose FID matches the "Account" key saved in Set.INI. OK, a double-click or Enter on the
 * grid all go through SelectAccount. SelectAccount copies the row's FDBName into SysVar.sDB and
 * writes its FID back to the INI file. A version check then decides whether the dialog closes with
 * OK. Ctrl+Shift+F5 swaps the grid between visible and hidden account sets.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;

namespace POS
{
	public class frmAccount : BaseClass.frmBase
	{
		private DevExpress.XtraGrid.GridControl gcMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMain;
		private System.ComponentModel.IContainer components = null;

		public frmAccount()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		/// <summary>
		/// Loads the grid, then restores the last chosen account from the INI file; an empty INI
		/// value leaves the focus where binding put it.
		/// </summary>
		private void DataBind()
        {
            string sql = "select * from Master.dbo.t_FZAccount where FVisible = 1";
            POS.Class.Base base1 = new POS.Class.Base();
            DataSet ds = base1.GetDs(sql);
            this.gcMain.DataSource = ds.Tables[0].DefaultView;          

			string curAccount=POS.Class.SysVar.IniReadValue("Database", "Account", POS.Class.SysVar.sPath+"Set.INI");
			// LocateByDisplayText searches the FID column from row 0 for the saved text.
			if(curAccount.Length>0)
				this.gvMain.FocusedRowHandle = this.gvMain.LocateByDisplayText(0,this.gvMain.Columns.ColumnByFieldName("FID"),curAccount);
        }
		private DevExpress.Utils.Frames.ApplicationCaption lbCaption;

        private bool SelectAccount()
        {
            // A negative handle means no data row is focused, so nothing is stored.
            if(gvMain.FocusedRowHandle < 0) return false;
            DataRow row = gvMain.GetDataRow(gvMain.FocusedRowHandle);
            // sDB and the INI entry change here, before the caller runs the version check, so they
            // stay changed even if that check fails.
            POS.Class.SysVar.sDB = row["FDBName"].ToString();
            POS.Class.SysVar.IniWriteValue("Database", "Account", row["FID"].ToString(), POS.Class.SysVar.sPath + "Set.INI");
            return true;
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POS.frmAccount));
            this.gcMain = new DevExpress.XtraGrid.GridControl();
            this.gvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lbCaption = new DevExpress.Utils.Frames.ApplicationCaption();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gcMain
            // 
            this.gcMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // embeddedNavigator
            // 
            this.gcMain.EmbeddedNavigator.Name = "";
            this.gcMain.Location = new System.Drawing.Point(0, 50);
            this.gcMain.MainView = this.gvMain;
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(391, 179);
            this.gcMain.TabIndex = 0;
            this.gcMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMain});
            this.gcMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gcMain_KeyDown);
            // 
            // gvMain
            // 
            this.gvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsBehavior.Editable = false;
            this.gvMain.OptionsCustomization.AllowFilter = false;
            this.gvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.gvMain.OptionsView.ShowIndicator = false;
            this.gvMain.DoubleClick += new System.EventHandler(this.gvMain_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn1.Caption = "帐套代码";
            this.gridColumn1.FieldName = "FID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 228;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = "帐套名称";
            this.gridColumn2.FieldName = "FName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 615;
            // 
            // lbCaption
            // 
            this.lbCaption.BackColor = System.Drawing.Color.SteelBlue;
            this.lbCaption.BackColor2 = System.Drawing.Color.Turquoise;
            this.lbCaption.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbCaption.Font2 = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCaption.Location = new System.Drawing.Point(0, 0);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(545, 49);
            this.lbCaption.TabIndex = 4;
            this.lbCaption.TabStop = false;
            this.lbCaption.Text = "选择帐套";
            this.lbCaption.Text2 = "   服 装 鞋 业 管 理 系 统";
            // 
            // sbCancel
            // 
            this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbCancel.Appearance.Options.UseFont = true;
            this.sbCancel.Image = global::POS.Properties.Resources._13;
            this.sbCancel.Location = new System.Drawing.Point(291, 6);
            this.sbCancel.Name = "simpleButton1";
            this.sbCancel.Size = new System.Drawing.Size(75, 25);
            this.sbCancel.TabIndex = 1;
            this.sbCancel.Text = "取 消";
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // sbOK
            // 
            this.sbOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbOK.Appearance.Options.UseFont = true;
            this.sbOK.Image = ((System.Drawing.Image)(resources.GetObject("sbOK.Image")));
            this.sbOK.Location = new System.Drawing.Point(185, 6);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new System.Drawing.Size(75, 25);
            this.sbOK.TabIndex = 0;
            this.sbOK.Text = "确 定";
            this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.sbCancel);
            this.panelControl1.Controls.Add(this.sbOK);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 229);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(391, 36);
            this.panelControl1.TabIndex = 5;
            // 
            // frmAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(391, 265);
            this.Controls.Add(this.gcMain);
            this.Controls.Add(this.lbCaption);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmAccount";
            this.ShowInTaskbar = true;
            this.Text = "选择帐套";
            this.Load += new System.EventHandler(this.frmAccount_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAccount_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private DevExpress.XtraEditors.SimpleButton sbCancel;
        private DevExpress.XtraEditors.SimpleButton sbOK;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.PanelControl panelControl1;

		/// <summary>
		/// Closes without setting DialogResult, so a caller waiting on ShowDialog does not get OK.
		/// </summary>
		private void sbCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void sbOK_Click(object sender, System.EventArgs e)
        {
            // The account must be stored first; only then is the client/server version check run.
            if (SelectAccount())
            {
                POS.Class.SysClass bc = new POS.Class.SysClass();
                //判断是否服务端数据库版本与客户端版本一致

                if (bc.DoCheckVersion())
                    this.DialogResult = DialogResult.OK;
                else {
                    POS.Class.BaseClass.YcMsg("当前版本号不正确！");
                }
            }
        }

        private void frmAccount_Load(object sender, System.EventArgs e)
        {
            // Skips the database query while the form is open in the designer.
            if (!this.DesignMode)
                DataBind();
        }

        private void gvMain_DoubleClick(object sender, System.EventArgs e)
        {
            if (gvMain.FocusedRowHandle < 0) return;
            // The sender and args are passed as null, which works because sbOK_Click does not read
            // them.
            sbOK_Click(null, null);
        }

        private void gcMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)//回车确定
            {
                // Enter is sent through the double-click handler, so it gets the same focused-row
                // check.
                gvMain_DoubleClick(null, null);
            }
        }
        /// <summary>
        /// 控制可见帐套与隐藏帐套的切换显示
        /// </summary>
        int intFlag = 0;
        /// <summary>
        /// Each Ctrl+Shift+F5 reloads the grid from the other FVisible set: with intFlag 0 it shows
        /// FVisible = 0 and sets 1, and with 1 it shows FVisible = 1 and sets 0. The INI row is not
        /// refocused after a reload.
        /// </summary>
        private void frmAccount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string sql = "";
            if (e.Shift && e.Control && e.KeyCode == Keys.F5)
            {
                if (intFlag == 1)
                {
                    //只显示可见帐套
                    sql = "select * from Master.dbo.t_FZAccount where FVisible = 1";
                    POS.Class.Base base1 = new POS.Class.Base();
                    DataSet ds = base1.GetDs(sql);
                    this.gcMain.DataSource = ds.Tables[0].DefaultView;
                    intFlag = 0;
                }
                else
                {
                    //显示隐藏帐套
                    sql = "select * from Master.dbo.t_FZAccount where FVisible = 0";
                    POS.Class.Base base1 = new POS.Class.Base();
                    DataSet ds = base1.GetDs(sql);
                    this.gcMain.DataSource = ds.Tables[0].DefaultView;
                    intFlag = 1;
                }
                
            }

        }

       
    }
}
