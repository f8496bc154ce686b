namespace POS
{
    partial class frmDownData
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
            this.progress = new System.Windows.Forms.ProgressBar();
            this.sbDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lbFlag = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDB = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtServer = new DevExpress.XtraEditors.TextEdit();
            this.chkGoods = new DevExpress.XtraEditors.CheckEdit();
            this.DStart = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.chkShop = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGoods.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShop.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(12, 67);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(339, 20);
            this.progress.Step = 1;
            this.progress.TabIndex = 0;
            // 
            // sbDown
            // 
            this.sbDown.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbDown.Appearance.Options.UseFont = true;
            this.sbDown.Location = new System.Drawing.Point(66, 157);
            this.sbDown.Name = "sbDown";
            this.sbDown.Size = new System.Drawing.Size(75, 23);
            this.sbDown.TabIndex = 1;
            this.sbDown.Text = "开始下载";
            this.sbDown.Click += new System.EventHandler(this.sbDown_Click);
            // 
            // sbCancel
            // 
            this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbCancel.Appearance.Options.UseFont = true;
            this.sbCancel.Location = new System.Drawing.Point(242, 157);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(75, 23);
            this.sbCancel.TabIndex = 2;
            this.sbCancel.Text = "关闭";
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // lbFlag
            // 
            this.lbFlag.AutoSize = true;
            this.lbFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lbFlag.Location = new System.Drawing.Point(107, 102);
            this.lbFlag.Name = "lbFlag";
            this.lbFlag.Size = new System.Drawing.Size(53, 12);
            this.lbFlag.TabIndex = 3;
            this.lbFlag.Text = "        ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "本地数据库:";
            // 
            // txtDB
            // 
            this.txtDB.EditValue = "\\LocalData\\PosData";
            this.txtDB.Enabled = false;
            this.txtDB.Location = new System.Drawing.Point(89, 36);
            this.txtDB.Name = "txtDB";
            this.txtDB.Size = new System.Drawing.Size(123, 21);
            this.txtDB.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "服务器:";
            // 
            // txtServer
            // 
            this.txtServer.EditValue = "127.0.0.1";
            this.txtServer.Enabled = false;
            this.txtServer.Location = new System.Drawing.Point(89, 4);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(187, 21);
            this.txtServer.TabIndex = 7;
            // 
            // chkGoods
            // 
            this.chkGoods.EditValue = true;
            this.chkGoods.Location = new System.Drawing.Point(265, 120);
            this.chkGoods.Name = "chkGoods";
            this.chkGoods.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.chkGoods.Properties.Appearance.Options.UseForeColor = true;
            this.chkGoods.Properties.Caption = "最新货品";
            this.chkGoods.Size = new System.Drawing.Size(69, 19);
            this.chkGoods.TabIndex = 23;
            // 
            // DStart
            // 
            this.DStart.EditValue = new System.DateTime(2008, 10, 14, 14, 47, 33, 0);
            this.DStart.EnterMoveNextControl = true;
            this.DStart.Location = new System.Drawing.Point(106, 118);
            this.DStart.Name = "DStart";
            this.DStart.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.DStart.Properties.Appearance.Options.UseBackColor = true;
            this.DStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DStart.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.DStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.DStart.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.DStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.DStart.Properties.Mask.EditMask = "F";
            this.DStart.Size = new System.Drawing.Size(143, 21);
            this.DStart.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(17, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "最后下载时间:";
            // 
            // chkShop
            // 
            this.chkShop.Location = new System.Drawing.Point(218, 36);
            this.chkShop.Name = "chkShop";
            this.chkShop.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.chkShop.Properties.Appearance.Options.UseForeColor = true;
            this.chkShop.Properties.Caption = "所有门店库存";
            this.chkShop.Size = new System.Drawing.Size(116, 19);
            this.chkShop.TabIndex = 26;
            // 
            // frmDownData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(363, 192);
            this.Controls.Add(this.chkShop);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.DStart);
            this.Controls.Add(this.chkGoods);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbFlag);
            this.Controls.Add(this.sbCancel);
            this.Controls.Add(this.sbDown);
            this.Controls.Add(this.progress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmDownData";
            this.ShowInTaskbar = true;
            this.Text = "资料下载";
            this.Load += new System.EventHandler(this.frmDownData_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownData_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownData_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDownData_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGoods.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShop.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar progress;
        private DevExpress.XtraEditors.SimpleButton sbDown;
        private DevExpress.XtraEditors.SimpleButton sbCancel;
        private System.Windows.Forms.Label lbFlag;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtDB;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtServer;
        private DevExpress.XtraEditors.CheckEdit chkGoods;
        protected DevExpress.XtraEditors.DateEdit DStart;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit chkShop;
    }
}
