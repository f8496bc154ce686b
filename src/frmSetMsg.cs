/*
 * Edits the timed-refresh settings kept in the System section of Set.INI under SysVar.sPath. On
 * load, frmSetMsg_Load reads OpenRefresh and RefreshTime into the check box and the spin editor.
 * The check box's CheckedChanged handler enables the spin editor only while refresh is on. On OK,
 * btnOk_Click writes both values back to the file and also copies them into SysVar.bOpenRefresh
 * and SysVar.iRefreshTime, so the running program uses the new settings without rereading the INI
 * file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
    /// <summary>
    /// 系统设置.
    /// </summary>
    public class frmSetMsg : BaseClass.frmBase
    {
        #region 
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmSetMsg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        #region
        private DevExpress.XtraEditors.CheckEdit chkEditOpen;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lelMsg;
        private DevExpress.XtraEditors.SpinEdit spEditTime;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton spBtnClose;

        #endregion


        /// <summary>
        /// Saves the dialog state: OpenRefresh is stored as "1" or "0", and RefreshTime as the spin
        /// editor's value, which the editor's MinValue and MaxValue keep between 30 and 1440
        /// minutes.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            string sOpenRefresh = "0";
            if (chkEditOpen.Checked == true)
            {
                sOpenRefresh = "1";
                SysVar.bOpenRefresh = true;
            }
            else
                SysVar.bOpenRefresh = false;

            SysVar.IniWriteValue("System", "OpenRefresh", sOpenRefresh, SysVar.sPath + "Set.INI");
            SysVar.IniWriteValue("System", "RefreshTime", spEditTime.EditValue.ToString(), SysVar.sPath + "Set.INI");
            SysVar.iRefreshTime = Convert.ToInt32(spEditTime.EditValue);
            DialogResult = DialogResult.OK;
        }

        private void spBtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any OpenRefresh value other than "1" leaves the box unchecked, so the spin editor stays
        /// disabled, as InitializeComponent sets it.
        /// </summary>
        private void frmSetMsg_Load(object sender, System.EventArgs e)
        {
            string sReadValue;
            sReadValue = SysVar.IniReadValue("System", "OpenRefresh", SysVar.sPath + "Set.INI");
            if (sReadValue == "1") chkEditOpen.Checked = true;

            sReadValue = SysVar.IniReadValue("System", "RefreshTime", SysVar.sPath + "Set.INI");
            // RefreshTime falls back to 60 unless it is a non-empty integer from 30 to 1440; for
            // example "15" or "abc" give 60, while "120" gives 120.
            int iTime=60;
            if ((SysVar.IsInt(sReadValue) == true) && (sReadValue != ""))
            {
                if ((Convert.ToInt32(sReadValue) >= 30) && (Convert.ToInt32(sReadValue) <= 1440))
                    iTime=Convert.ToInt32(sReadValue);
            }
            spEditTime.EditValue = iTime;
        }

        /// <summary>
        /// Checking the box during load also runs this handler, which is how a stored "1" enables
        /// the spin editor.
        /// </summary>
        private void chkEditOpen_CheckedChanged(object sender, System.EventArgs e)
        {
            spEditTime.Enabled = chkEditOpen.Checked;
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, before the base form
            // releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkEditOpen = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.spEditTime = new DevExpress.XtraEditors.SpinEdit();
            this.lelMsg = new System.Windows.Forms.Label();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditOpen.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEditTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEditOpen
            // 
            this.chkEditOpen.Location = new System.Drawing.Point(16, 20);
            this.chkEditOpen.Name = "chkEditOpen";
            this.chkEditOpen.Properties.Caption = "开启定时刷新";
            this.chkEditOpen.Size = new System.Drawing.Size(101, 19);
            this.chkEditOpen.TabIndex = 0;
            this.chkEditOpen.CheckedChanged += new System.EventHandler(this.chkEditOpen_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.spEditTime);
            this.groupBox1.Controls.Add(this.lelMsg);
            this.groupBox1.Controls.Add(this.chkEditOpen);
            this.groupBox1.Location = new System.Drawing.Point(8, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 99);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(159, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "分钟";
            // 
            // spEditTime
            // 
            this.spEditTime.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spEditTime.Enabled = false;
            this.spEditTime.EnterMoveNextControl = true;
            this.spEditTime.Location = new System.Drawing.Point(76, 54);
            this.spEditTime.Name = "spEditTime";
            this.spEditTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEditTime.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spEditTime.Properties.IsFloatValue = false;
            this.spEditTime.Properties.Mask.EditMask = "N00";
            this.spEditTime.Properties.MaxValue = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.spEditTime.Properties.MinValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spEditTime.Size = new System.Drawing.Size(77, 21);
            this.spEditTime.TabIndex = 17;
            // 
            // lelMsg
            // 
            this.lelMsg.AutoSize = true;
            this.lelMsg.Location = new System.Drawing.Point(16, 59);
            this.lelMsg.Name = "lelMsg";
            this.lelMsg.Size = new System.Drawing.Size(65, 12);
            this.lelMsg.TabIndex = 1;
            this.lelMsg.Text = "刷新间隔：";
            // 
            // btnOk
            // 
            this.btnOk.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Location = new System.Drawing.Point(106, 114);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(55, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "确 定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // spBtnClose
            // 
            this.spBtnClose.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.spBtnClose.Appearance.Options.UseFont = true;
            this.spBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.spBtnClose.Location = new System.Drawing.Point(181, 114);
            this.spBtnClose.Name = "spBtnClose";
            this.spBtnClose.Size = new System.Drawing.Size(55, 23);
            this.spBtnClose.TabIndex = 9;
            this.spBtnClose.Text = "关 闭";
            this.spBtnClose.Click += new System.EventHandler(this.spBtnClose_Click);
            // 
            // frmSetMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(263, 146);
            this.Controls.Add(this.spBtnClose);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmSetMsg";
            this.Text = "消息刷新间隔";
            this.Load += new System.EventHandler(this.frmSetMsg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditOpen.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEditTime.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
