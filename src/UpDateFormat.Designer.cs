namespace POS
{
    partial class UpDateFormat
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

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckBoxLocalSet = new System.Windows.Forms.CheckBox();
            this.chkGrid = new System.Windows.Forms.CheckBox();
            this.chkReport = new System.Windows.Forms.CheckBox();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolLab = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckBoxLocalSet);
            this.groupBox1.Controls.Add(this.chkGrid);
            this.groupBox1.Controls.Add(this.chkReport);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(226, 114);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "上传项目";
            // 
            // ckBoxLocalSet
            // 
            this.ckBoxLocalSet.AutoSize = true;
            this.ckBoxLocalSet.Checked = true;
            this.ckBoxLocalSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckBoxLocalSet.Location = new System.Drawing.Point(31, 80);
            this.ckBoxLocalSet.Name = "ckBoxLocalSet";
            this.ckBoxLocalSet.Size = new System.Drawing.Size(96, 16);
            this.ckBoxLocalSet.TabIndex = 2;
            this.ckBoxLocalSet.Text = "本地参数格式";
            this.ckBoxLocalSet.UseVisualStyleBackColor = true;
            // 
            // chkGrid
            // 
            this.chkGrid.AutoSize = true;
            this.chkGrid.Checked = true;
            this.chkGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGrid.Location = new System.Drawing.Point(31, 51);
            this.chkGrid.Name = "chkGrid";
            this.chkGrid.Size = new System.Drawing.Size(96, 16);
            this.chkGrid.TabIndex = 1;
            this.chkGrid.Text = "本地表格格式";
            this.chkGrid.UseVisualStyleBackColor = true;
            // 
            // chkReport
            // 
            this.chkReport.AutoSize = true;
            this.chkReport.Checked = true;
            this.chkReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReport.Location = new System.Drawing.Point(31, 22);
            this.chkReport.Name = "chkReport";
            this.chkReport.Size = new System.Drawing.Size(120, 16);
            this.chkReport.TabIndex = 0;
            this.chkReport.Text = "本地单据小票格式";
            this.chkReport.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(171, 138);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(67, 26);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "取 消";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Location = new System.Drawing.Point(82, 138);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(67, 26);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确 定";
            this.btnOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolLab});
            this.statusStrip.Location = new System.Drawing.Point(0, 176);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(259, 22);
            this.statusStrip.TabIndex = 9;
            this.statusStrip.Text = "statusStrip";
            // 
            // toolLab
            // 
            this.toolLab.ForeColor = System.Drawing.Color.Blue;
            this.toolLab.Name = "toolLab";
            this.toolLab.Size = new System.Drawing.Size(244, 17);
            this.toolLab.Spring = true;
            this.toolLab.Text = "  ";
            this.toolLab.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpDateFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(259, 198);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UpDateFormat";
            this.Text = "上传本地格式";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UpDateFormat_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkGrid;
        private System.Windows.Forms.CheckBox chkReport;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolLab;
        private System.Windows.Forms.CheckBox ckBoxLocalSet;
    }
}
