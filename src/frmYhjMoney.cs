/*
 * Small dialog that asks for a cash voucher amount in a SpinEdit starting at zero. Pressing Enter
 * in it sets DialogResult to OK, which closes the modal dialog, and the caller then reads the
 * public spMoney. KeyPreview lets the form's own handler see F1 first, which opens help for this
 * form's name, and Escape, which closes the form.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace POS
{
    public class frmYhjMoney : BaseClass.frmBase
    {
        #region 设计器生成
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
            this.spMoney = new DevExpress.XtraEditors.SpinEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spMoney
            // 
            this.spMoney.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spMoney.Location = new System.Drawing.Point(27, 33);
            this.spMoney.Name = "spMoney";
            this.spMoney.Size = new System.Drawing.Size(146, 21);
            this.spMoney.TabIndex = 0;
            this.spMoney.KeyDown += new System.Windows.Forms.KeyEventHandler(this.spMoney_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请输入现金券额:";
            // 
            // frmYhjMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(201, 81);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.spMoney);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYhjMoney";
            this.Text = "现金券额";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmYhjMoney_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.spMoney.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region 变量
        #region 控件变量
        /// <summary>
        /// Public so the caller can read the entered amount after ShowDialog returns.
        /// </summary>
        public DevExpress.XtraEditors.SpinEdit spMoney;
        private System.Windows.Forms.Label label1;
        #endregion
        #endregion
        public frmYhjMoney()
        {
            InitializeComponent();
        }

        #region 事件
        private void frmYhjMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                frmHelpMe frmHelp = new frmHelpMe();
                frmHelp.strName = this.Name;
                frmHelp.ShowDialog();
                frmHelp.Dispose();
            }
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private void spMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter) this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
