namespace POS
{
    partial class frmSetShop
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GCUserShop = new DevExpress.XtraGrid.GridControl();
            this.GVUserShop = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdColShopNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdShopName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GCUserShop2 = new DevExpress.XtraGrid.GridControl();
            this.GVUserShop2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.smpBtnEsc = new DevExpress.XtraEditors.SimpleButton();
            this.smpBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblTitle2 = new System.Windows.Forms.Label();
            this.lblTitle1 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.spBtnDelAll = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.bsUserShop1 = new System.Windows.Forms.BindingSource(this.components);
            this.dsUserShop1 = new System.Data.DataSet();
            this.bsUserShop2 = new System.Windows.Forms.BindingSource(this.components);
            this.dsUserShop2 = new System.Data.DataSet();
            ((System.ComponentModel.ISupportInitialize)(this.GCUserShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUserShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCUserShop2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUserShop2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserShop1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserShop1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserShop2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserShop2)).BeginInit();
            this.SuspendLayout();
            // 
            // GCUserShop
            // 
            this.GCUserShop.Dock = System.Windows.Forms.DockStyle.Left;
            this.GCUserShop.EmbeddedNavigator.Name = "";
            this.GCUserShop.Location = new System.Drawing.Point(0, 29);
            this.GCUserShop.MainView = this.GVUserShop;
            this.GCUserShop.Name = "GCUserShop";
            this.GCUserShop.Size = new System.Drawing.Size(231, 297);
            this.GCUserShop.TabIndex = 18;
            this.GCUserShop.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GVUserShop});
            // 
            // GVUserShop
            // 
            this.GVUserShop.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.GVUserShop.Appearance.FocusedCell.Options.UseBackColor = true;
            this.GVUserShop.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.GVUserShop.Appearance.FocusedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.GVUserShop.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.Appearance.Row.Options.UseTextOptions = true;
            this.GVUserShop.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.GVUserShop.AppearancePrint.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdColShopNum,
            this.gdShopName});
            this.GVUserShop.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GVUserShop.GridControl = this.GCUserShop;
            this.GVUserShop.Name = "GVUserShop";
            this.GVUserShop.OptionsBehavior.Editable = false;
            this.GVUserShop.OptionsView.ColumnAutoWidth = false;
            this.GVUserShop.OptionsView.ShowAutoFilterRow = true;
            this.GVUserShop.OptionsView.ShowGroupPanel = false;
            // 
            // gdColShopNum
            // 
            this.gdColShopNum.Caption = "门店编号";
            this.gdColShopNum.FieldName = "F_ShopNum";
            this.gdColShopNum.Name = "gdColShopNum";
            this.gdColShopNum.Visible = true;
            this.gdColShopNum.VisibleIndex = 0;
            // 
            // gdShopName
            // 
            this.gdShopName.Caption = "门店名称";
            this.gdShopName.FieldName = "F_ShopName";
            this.gdShopName.Name = "gdShopName";
            this.gdShopName.Visible = true;
            this.gdShopName.VisibleIndex = 1;
            this.gdShopName.Width = 110;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "门店名称";
            this.gridColumn1.FieldName = "F_ShopName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 80;
            // 
            // GCUserShop2
            // 
            this.GCUserShop2.Dock = System.Windows.Forms.DockStyle.Right;
            this.GCUserShop2.EmbeddedNavigator.Name = "";
            this.GCUserShop2.Location = new System.Drawing.Point(293, 29);
            this.GCUserShop2.MainView = this.GVUserShop2;
            this.GCUserShop2.Name = "GCUserShop2";
            this.GCUserShop2.Size = new System.Drawing.Size(231, 297);
            this.GCUserShop2.TabIndex = 19;
            this.GCUserShop2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GVUserShop2});
            // 
            // GVUserShop2
            // 
            this.GVUserShop2.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.GVUserShop2.Appearance.FocusedCell.Options.UseBackColor = true;
            this.GVUserShop2.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.GVUserShop2.Appearance.FocusedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.GVUserShop2.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop2.Appearance.Row.Options.UseTextOptions = true;
            this.GVUserShop2.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop2.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.GVUserShop2.AppearancePrint.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3});
            this.GVUserShop2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GVUserShop2.GridControl = this.GCUserShop2;
            this.GVUserShop2.Name = "GVUserShop2";
            this.GVUserShop2.OptionsBehavior.Editable = false;
            this.GVUserShop2.OptionsView.ColumnAutoWidth = false;
            this.GVUserShop2.OptionsView.ShowAutoFilterRow = true;
            this.GVUserShop2.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "门店编号";
            this.gridColumn2.FieldName = "F_ShopNum";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "门店名称";
            this.gridColumn3.FieldName = "F_ShopName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 110;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.smpBtnEsc);
            this.panelControl2.Controls.Add(this.smpBtnOK);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 326);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(524, 35);
            this.panelControl2.TabIndex = 21;
            this.panelControl2.Text = "panelControl2";
            // 
            // smpBtnEsc
            // 
            this.smpBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smpBtnEsc.Appearance.Options.UseFont = true;
            this.smpBtnEsc.Location = new System.Drawing.Point(418, 4);
            this.smpBtnEsc.Name = "smpBtnEsc";
            this.smpBtnEsc.Size = new System.Drawing.Size(81, 26);
            this.smpBtnEsc.TabIndex = 8;
            this.smpBtnEsc.Text = "取 消(Esc)";
            this.smpBtnEsc.Click += new System.EventHandler(this.smpBtnEsc_Click);
            // 
            // smpBtnOK
            // 
            this.smpBtnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smpBtnOK.Appearance.Options.UseFont = true;
            this.smpBtnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.smpBtnOK.Location = new System.Drawing.Point(324, 4);
            this.smpBtnOK.Name = "smpBtnOK";
            this.smpBtnOK.Size = new System.Drawing.Size(81, 26);
            this.smpBtnOK.TabIndex = 7;
            this.smpBtnOK.Text = " 确 定(F5)";
            this.smpBtnOK.Click += new System.EventHandler(this.smpBtnOK_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblTitle2);
            this.panelControl1.Controls.Add(this.lblTitle1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(524, 29);
            this.panelControl1.TabIndex = 22;
            this.panelControl1.Text = "panelControl1";
            // 
            // lblTitle2
            // 
            this.lblTitle2.AutoSize = true;
            this.lblTitle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle2.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle2.Location = new System.Drawing.Point(302, 9);
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Size = new System.Drawing.Size(94, 15);
            this.lblTitle2.TabIndex = 90;
            this.lblTitle2.Text = "可操作门店列表:";
            // 
            // lblTitle1
            // 
            this.lblTitle1.AutoSize = true;
            this.lblTitle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle1.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle1.Location = new System.Drawing.Point(7, 9);
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Size = new System.Drawing.Size(94, 15);
            this.lblTitle1.TabIndex = 89;
            this.lblTitle1.Text = "可添加门店列表:";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.Controls.Add(this.spBtnDelAll);
            this.panelControl3.Controls.Add(this.spBtnDel);
            this.panelControl3.Controls.Add(this.spBtnAddAll);
            this.panelControl3.Controls.Add(this.spBtnAdd);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(231, 29);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(62, 297);
            this.panelControl3.TabIndex = 23;
            this.panelControl3.Text = "panelControl3";
            // 
            // spBtnDelAll
            // 
            this.spBtnDelAll.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.spBtnDelAll.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnDelAll.Appearance.Options.UseBackColor = true;
            this.spBtnDelAll.Appearance.Options.UseFont = true;
            this.spBtnDelAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnDelAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.spBtnDelAll.Location = new System.Drawing.Point(7, 194);
            this.spBtnDelAll.Name = "spBtnDelAll";
            this.spBtnDelAll.Size = new System.Drawing.Size(49, 18);
            this.spBtnDelAll.TabIndex = 12;
            this.spBtnDelAll.Text = "全 删";
            this.spBtnDelAll.Click += new System.EventHandler(this.spBtnDelAll_Click);
            // 
            // spBtnDel
            // 
            this.spBtnDel.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.spBtnDel.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnDel.Appearance.Options.UseBackColor = true;
            this.spBtnDel.Appearance.Options.UseFont = true;
            this.spBtnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnDel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.spBtnDel.Location = new System.Drawing.Point(7, 151);
            this.spBtnDel.Name = "spBtnDel";
            this.spBtnDel.Size = new System.Drawing.Size(49, 18);
            this.spBtnDel.TabIndex = 11;
            this.spBtnDel.Text = "删 除";
            this.spBtnDel.Click += new System.EventHandler(this.spBtnDel_Click);
            // 
            // spBtnAddAll
            // 
            this.spBtnAddAll.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.spBtnAddAll.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnAddAll.Appearance.Options.UseBackColor = true;
            this.spBtnAddAll.Appearance.Options.UseFont = true;
            this.spBtnAddAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnAddAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.spBtnAddAll.Location = new System.Drawing.Point(7, 85);
            this.spBtnAddAll.Name = "spBtnAddAll";
            this.spBtnAddAll.Size = new System.Drawing.Size(49, 18);
            this.spBtnAddAll.TabIndex = 10;
            this.spBtnAddAll.Text = "全 添";
            this.spBtnAddAll.Click += new System.EventHandler(this.spBtnAddAll_Click);
            // 
            // spBtnAdd
            // 
            this.spBtnAdd.Appearance.BackColor = System.Drawing.SystemColors.ControlLight;
            this.spBtnAdd.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnAdd.Appearance.Options.UseBackColor = true;
            this.spBtnAdd.Appearance.Options.UseFont = true;
            this.spBtnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.spBtnAdd.Location = new System.Drawing.Point(7, 44);
            this.spBtnAdd.Name = "spBtnAdd";
            this.spBtnAdd.Size = new System.Drawing.Size(49, 18);
            this.spBtnAdd.TabIndex = 9;
            this.spBtnAdd.Text = "添 加";
            this.spBtnAdd.Click += new System.EventHandler(this.spBtnAdd_Click);
            // 
            // dsUserShop1
            // 
            this.dsUserShop1.DataSetName = "NewDataSet";
            // 
            // dsUserShop2
            // 
            this.dsUserShop2.DataSetName = "NewDataSet";
            // 
            // frmSetShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(524, 361);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.GCUserShop2);
            this.Controls.Add(this.GCUserShop);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetShop";
            this.Text = "用户门店";
            this.Load += new System.EventHandler(this.frmSetShop_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetShop_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.GCUserShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUserShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GCUserShop2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUserShop2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsUserShop1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserShop1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserShop2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserShop2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl GCUserShop;
        private DevExpress.XtraGrid.Views.Grid.GridView GVUserShop;
        private DevExpress.XtraGrid.Columns.GridColumn gdColShopNum;
        private DevExpress.XtraGrid.Columns.GridColumn gdShopName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.GridControl GCUserShop2;
        private DevExpress.XtraGrid.Views.Grid.GridView GVUserShop2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.BindingSource bsUserShop1;
        private System.Data.DataSet dsUserShop1;
        private System.Windows.Forms.BindingSource bsUserShop2;
        private System.Data.DataSet dsUserShop2;
        private System.Windows.Forms.Label lblTitle2;
        private System.Windows.Forms.Label lblTitle1;
        private DevExpress.XtraEditors.SimpleButton smpBtnEsc;
        private DevExpress.XtraEditors.SimpleButton smpBtnOK;
        private DevExpress.XtraEditors.SimpleButton spBtnDelAll;
        private DevExpress.XtraEditors.SimpleButton spBtnDel;
        private DevExpress.XtraEditors.SimpleButton spBtnAddAll;
        private DevExpress.XtraEditors.SimpleButton spBtnAdd;
    }
}
