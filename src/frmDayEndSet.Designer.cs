namespace POS
{
    partial class frmDayEndSet
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.chkEditBrand = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditTypeParent = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditTypeGroup = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditType = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.spBtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnCacel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditTypeParent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditTypeGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditType.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkEditBrand
            // 
            this.chkEditBrand.Location = new System.Drawing.Point(14, 29);
            this.chkEditBrand.Name = "chkEditBrand";
            this.chkEditBrand.Properties.Caption = "品牌";
            this.chkEditBrand.Size = new System.Drawing.Size(48, 19);
            this.chkEditBrand.TabIndex = 0;
            // 
            // chkEditTypeParent
            // 
            this.chkEditTypeParent.Location = new System.Drawing.Point(85, 29);
            this.chkEditTypeParent.Name = "chkEditTypeParent";
            this.chkEditTypeParent.Properties.Caption = "区域";
            this.chkEditTypeParent.Size = new System.Drawing.Size(48, 19);
            this.chkEditTypeParent.TabIndex = 1;
            // 
            // chkEditTypeGroup
            // 
            this.chkEditTypeGroup.Location = new System.Drawing.Point(156, 29);
            this.chkEditTypeGroup.Name = "chkEditTypeGroup";
            this.chkEditTypeGroup.Properties.Caption = "大类";
            this.chkEditTypeGroup.Size = new System.Drawing.Size(48, 19);
            this.chkEditTypeGroup.TabIndex = 2;
            // 
            // chkEditType
            // 
            this.chkEditType.Location = new System.Drawing.Point(227, 29);
            this.chkEditType.Name = "chkEditType";
            this.chkEditType.Properties.Caption = "小类";
            this.chkEditType.Size = new System.Drawing.Size(48, 19);
            this.chkEditType.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkEditTypeGroup);
            this.groupBox1.Controls.Add(this.chkEditBrand);
            this.groupBox1.Controls.Add(this.chkEditTypeParent);
            this.groupBox1.Controls.Add(this.chkEditType);
            this.groupBox1.Location = new System.Drawing.Point(4, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(283, 77);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "日结短信内容自定义";
            // 
            // spBtnOk
            // 
            this.spBtnOk.Image = global::POS.Properties.Resources.Set2;
            this.spBtnOk.Location = new System.Drawing.Point(110, 103);
            this.spBtnOk.Name = "spBtnOk";
            this.spBtnOk.Size = new System.Drawing.Size(77, 23);
            this.spBtnOk.TabIndex = 5;
            this.spBtnOk.Text = "确定(F5)";
            this.spBtnOk.Click += new System.EventHandler(this.spBtnOk_Click);
            // 
            // spBtnCacel
            // 
            this.spBtnCacel.Location = new System.Drawing.Point(207, 103);
            this.spBtnCacel.Name = "spBtnCacel";
            this.spBtnCacel.Size = new System.Drawing.Size(75, 23);
            this.spBtnCacel.TabIndex = 8;
            this.spBtnCacel.Text = "取消(Esc)";
            this.spBtnCacel.Click += new System.EventHandler(this.spBtnCacel_Click);
            // 
            // frmDayEndSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(294, 138);
            this.Controls.Add(this.spBtnCacel);
            this.Controls.Add(this.spBtnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDayEndSet";
            this.Text = "日结短信内容自定义";
            this.Load += new System.EventHandler(this.frmDayEndSet_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDayEndSet_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditTypeParent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditTypeGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditType.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkEditBrand;
        private DevExpress.XtraEditors.CheckEdit chkEditTypeParent;
        private DevExpress.XtraEditors.CheckEdit chkEditTypeGroup;
        private DevExpress.XtraEditors.CheckEdit chkEditType;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton spBtnOk;
        private DevExpress.XtraEditors.SimpleButton spBtnCacel;
    }
}
