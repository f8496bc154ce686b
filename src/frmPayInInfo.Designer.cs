namespace POS
{
    partial class frmPayInInfo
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayInInfo));
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.spBtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.spGetData = new DevExpress.XtraEditors.SimpleButton();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbOK = new DevExpress.XtraEditors.SimpleButton();
            this.spMoney = new DevExpress.XtraEditors.SpinEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBillMan = new DevExpress.XtraEditors.TextEdit();
            this.meRemark = new DevExpress.XtraEditors.MemoEdit();
            this.spCard = new DevExpress.XtraEditors.SpinEdit();
            this.spCash = new DevExpress.XtraEditors.SpinEdit();
            this.binEdit = new System.Windows.Forms.BindingSource(this.components);
            this.lupShop = new DevExpress.XtraEditors.LookUpEdit();
            this.dtBillDate = new DevExpress.XtraEditors.DateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.spEditOutMoney = new DevExpress.XtraEditors.SpinEdit();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillMan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lupShop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBillDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBillDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEditOutMoney.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Appearance.BackColor = System.Drawing.Color.FloralWhite;
            this.pnlBottom.Appearance.Options.UseBackColor = true;
            this.pnlBottom.Controls.Add(this.spBtnPrint);
            this.pnlBottom.Controls.Add(this.spGetData);
            this.pnlBottom.Controls.Add(this.sbCancel);
            this.pnlBottom.Controls.Add(this.sbOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 274);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(407, 39);
            this.pnlBottom.TabIndex = 49;
            // 
            // spBtnPrint
            // 
            this.spBtnPrint.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnPrint.Appearance.Options.UseFont = true;
            this.spBtnPrint.Image = ((System.Drawing.Image)(resources.GetObject("spBtnPrint.Image")));
            this.spBtnPrint.Location = new System.Drawing.Point(102, 7);
            this.spBtnPrint.Name = "spBtnPrint";
            this.spBtnPrint.Size = new System.Drawing.Size(64, 25);
            this.spBtnPrint.TabIndex = 7;
            this.spBtnPrint.Text = "打印";
            this.spBtnPrint.Click += new System.EventHandler(this.spBtnPrint_Click);
            // 
            // spGetData
            // 
            this.spGetData.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spGetData.Appearance.Options.UseFont = true;
            this.spGetData.Image = ((System.Drawing.Image)(resources.GetObject("spGetData.Image")));
            this.spGetData.Location = new System.Drawing.Point(16, 7);
            this.spGetData.Name = "spGetData";
            this.spGetData.Size = new System.Drawing.Size(80, 25);
            this.spGetData.TabIndex = 4;
            this.spGetData.Text = "自动取数";
            this.spGetData.Click += new System.EventHandler(this.spGetData_Click);
            // 
            // sbCancel
            // 
            this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbCancel.Appearance.Options.UseFont = true;
            this.sbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbCancel.Image = ((System.Drawing.Image)(resources.GetObject("sbCancel.Image")));
            this.sbCancel.Location = new System.Drawing.Point(311, 7);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(83, 25);
            this.sbCancel.TabIndex = 6;
            this.sbCancel.Text = "取消(ESC)";
            // 
            // sbOK
            // 
            this.sbOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbOK.Appearance.Options.UseFont = true;
            this.sbOK.Image = ((System.Drawing.Image)(resources.GetObject("sbOK.Image")));
            this.sbOK.Location = new System.Drawing.Point(204, 7);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new System.Drawing.Size(74, 25);
            this.sbOK.TabIndex = 5;
            this.sbOK.Text = "确定(F5)";
            this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
            // 
            // spMoney
            // 
            this.spMoney.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spMoney.Enabled = false;
            this.spMoney.EnterMoveNextControl = true;
            this.spMoney.Location = new System.Drawing.Point(73, 141);
            this.spMoney.Name = "spMoeny";
            this.spMoney.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spMoney.Size = new System.Drawing.Size(117, 21);
            this.spMoney.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 146);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 48;
            this.label8.Text = "总 金 额:";
            // 
            // pnlTop
            // 
            this.pnlTop.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTop.Appearance.Options.UseBackColor = true;
            this.pnlTop.Controls.Add(this.label3);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(407, 38);
            this.pnlTop.TabIndex = 47;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("隶书", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 19);
            this.label3.TabIndex = 17;
            this.label3.Text = "店铺交款信息";
            // 
            // txtBillMan
            // 
            this.txtBillMan.Enabled = false;
            this.txtBillMan.Location = new System.Drawing.Point(277, 111);
            this.txtBillMan.Name = "txtReworker";
            this.txtBillMan.Size = new System.Drawing.Size(117, 21);
            this.txtBillMan.TabIndex = 46;
            // 
            // meRemark
            // 
            this.meRemark.Location = new System.Drawing.Point(73, 173);
            this.meRemark.Name = "meRemark";
            this.meRemark.Size = new System.Drawing.Size(321, 86);
            this.meRemark.TabIndex = 3;
            // 
            // spCard
            // 
            this.spCard.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spCard.EnterMoveNextControl = true;
            this.spCard.Location = new System.Drawing.Point(73, 81);
            this.spCard.Name = "spCard";
            this.spCard.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spCard.Size = new System.Drawing.Size(117, 21);
            this.spCard.TabIndex = 1;
            this.spCard.EditValueChanged += new System.EventHandler(this.spCard_EditValueChanged);
            // 
            // spCash
            // 
            this.spCash.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spCash.EnterMoveNextControl = true;
            this.spCash.Location = new System.Drawing.Point(73, 51);
            this.spCash.Name = "spCash";
            this.spCash.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spCash.Size = new System.Drawing.Size(117, 21);
            this.spCash.TabIndex = 0;
            this.spCash.EditValueChanged += new System.EventHandler(this.spCash_EditValueChanged);
            // 
            // lupShop
            // 
            this.lupShop.Enabled = false;
            this.lupShop.EnterMoveNextControl = true;
            this.lupShop.Location = new System.Drawing.Point(277, 51);
            this.lupShop.Name = "lupShop";
            this.lupShop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lupShop.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("F_ShopName", "F_ShopName", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
            this.lupShop.Properties.NullText = "";
            this.lupShop.Properties.ShowFooter = false;
            this.lupShop.Properties.ShowHeader = false;
            this.lupShop.Size = new System.Drawing.Size(117, 21);
            this.lupShop.TabIndex = 39;
            // 
            // dtBillDate
            // 
            this.dtBillDate.EditValue = null;
            this.dtBillDate.Enabled = false;
            this.dtBillDate.EnterMoveNextControl = true;
            this.dtBillDate.Location = new System.Drawing.Point(277, 81);
            this.dtBillDate.Name = "dtBillDate";
            this.dtBillDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtBillDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtBillDate.Size = new System.Drawing.Size(117, 21);
            this.dtBillDate.TabIndex = 38;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(219, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 45;
            this.label7.Text = "开 单 人:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 44;
            this.label6.Text = "备    注:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 43;
            this.label5.Text = "刷卡金额:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 42;
            this.label4.Text = "实收现金:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(219, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 41;
            this.label2.Text = "店    铺:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(219, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 40;
            this.label1.Text = "日    期:";
            // 
            // spEditOutMoney
            // 
            this.spEditOutMoney.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spEditOutMoney.EnterMoveNextControl = true;
            this.spEditOutMoney.Location = new System.Drawing.Point(73, 111);
            this.spEditOutMoney.Name = "spEditOutMoney";
            this.spEditOutMoney.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEditOutMoney.Size = new System.Drawing.Size(117, 21);
            this.spEditOutMoney.TabIndex = 2;
            this.spEditOutMoney.EditValueChanged += new System.EventHandler(this.spEditOutMoney_EditValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 12);
            this.label9.TabIndex = 51;
            this.label9.Text = "支出金额:";
            // 
            // frmPayInInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(407, 313);
            this.Controls.Add(this.spEditOutMoney);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.spMoney);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.txtBillMan);
            this.Controls.Add(this.spCard);
            this.Controls.Add(this.spCash);
            this.Controls.Add(this.lupShop);
            this.Controls.Add(this.dtBillDate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.meRemark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmPayInInfo";
            this.Text = "店铺交款信息";
            this.Load += new System.EventHandler(this.frmPayInInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBillMan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lupShop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBillDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBillDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEditOutMoney.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton sbCancel;
        private DevExpress.XtraEditors.SimpleButton sbOK;
        private DevExpress.XtraEditors.SpinEdit spMoney;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit txtBillMan;
        private DevExpress.XtraEditors.MemoEdit meRemark;
        private DevExpress.XtraEditors.SpinEdit spCard;
        private DevExpress.XtraEditors.SpinEdit spCash;
        private System.Windows.Forms.BindingSource binEdit;
        private DevExpress.XtraEditors.LookUpEdit lupShop;
        private DevExpress.XtraEditors.DateEdit dtBillDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton spGetData;
        private DevExpress.XtraEditors.SpinEdit spEditOutMoney;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.SimpleButton spBtnPrint;
    }
}
