/*
 * Dialog that changes the password of one POS user, whose code and name the caller puts in
 * strUpdateUID and strUpdateUName before showing it. On load the header label shows both. On OK,
 * the new and confirmation entries must match and must not be empty. The stored F_Psw of that user
 * in t_PosUser is then compared with the truncated MD5 hash of the old entry and, on a match,
 * replaced by the same kind of hash of the new entry. F1 opens a help form keyed by this form's
 * Name, and Escape closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace POS
{
    public class frmUpdatePsw : BaseClass.frmDialog
    {
        /// <summary>
        /// Must be set before the form loads, because it keys both the lookup and the update in
        /// sbOK_Click.
        /// </summary>
        public string strUpdateUID = "";                     //用户代码
        public string strUpdateUName = "";                 //用户名称

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUser;
        private DevExpress.XtraEditors.TextEdit txtOldPsw;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit txtNewPsw;
        private DevExpress.XtraEditors.TextEdit txtCheckPsw;
        private DevExpress.XtraEditors.SimpleButton sbOK;
        private DevExpress.XtraEditors.SimpleButton sbCancel;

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
            this.lblUser = new System.Windows.Forms.Label();
            this.txtOldPsw = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNewPsw = new DevExpress.XtraEditors.TextEdit();
            this.txtCheckPsw = new DevExpress.XtraEditors.TextEdit();
            this.sbOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPsw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPsw.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckPsw.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblUser.Location = new System.Drawing.Point(64, 9);
            this.lblUser.Name = "label1";
            this.lblUser.Size = new System.Drawing.Size(41, 12);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "label1";
            // 
            // txtOldPsw
            // 
            this.txtOldPsw.EditValue = "";
            this.txtOldPsw.EnterMoveNextControl = true;
            this.txtOldPsw.Location = new System.Drawing.Point(105, 47);
            this.txtOldPsw.Name = "textEdit1";
            this.txtOldPsw.Properties.PasswordChar = '*';
            this.txtOldPsw.Size = new System.Drawing.Size(153, 21);
            this.txtOldPsw.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "原密码:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "新密码:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(26, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "校验新密码:";
            // 
            // txtNewPsw
            // 
            this.txtNewPsw.EnterMoveNextControl = true;
            this.txtNewPsw.Location = new System.Drawing.Point(105, 74);
            this.txtNewPsw.Name = "textEdit2";
            this.txtNewPsw.Properties.PasswordChar = '*';
            this.txtNewPsw.Size = new System.Drawing.Size(153, 21);
            this.txtNewPsw.TabIndex = 2;
            // 
            // txtCheckPsw
            // 
            this.txtCheckPsw.EnterMoveNextControl = true;
            this.txtCheckPsw.Location = new System.Drawing.Point(105, 101);
            this.txtCheckPsw.Name = "textEdit3";
            this.txtCheckPsw.Properties.PasswordChar = '*';
            this.txtCheckPsw.Size = new System.Drawing.Size(153, 21);
            this.txtCheckPsw.TabIndex = 3;
            // 
            // sbOK
            // 
            this.sbOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.sbOK.Appearance.Options.UseFont = true;
            this.sbOK.Location = new System.Drawing.Point(102, 142);
            this.sbOK.Name = "simpleButton1";
            this.sbOK.Size = new System.Drawing.Size(75, 23);
            this.sbOK.TabIndex = 7;
            this.sbOK.Text = "确定(&O)";
            this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
            // 
            // sbCancel
            // 
            this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.sbCancel.Appearance.Options.UseFont = true;
            this.sbCancel.Location = new System.Drawing.Point(183, 142);
            this.sbCancel.Name = "simpleButton2";
            this.sbCancel.Size = new System.Drawing.Size(75, 23);
            this.sbCancel.TabIndex = 8;
            this.sbCancel.Text = "取消(&C)";
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // frmUpdatePsw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(286, 179);
            this.Controls.Add(this.sbCancel);
            this.Controls.Add(this.sbOK);
            this.Controls.Add(this.txtCheckPsw);
            this.Controls.Add(this.txtNewPsw);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtOldPsw);
            this.Controls.Add(this.lblUser);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdatePsw";
            this.Text = "修改密码";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUpdatePsw_KeyDown);
            this.Load += new System.EventHandler(this.frmUpdatePsw_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtOldPsw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewPsw.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCheckPsw.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public frmUpdatePsw()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null yields an empty string.
        /// </summary>
        private static string QuoteSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void sbCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmUpdatePsw_Load(object sender, EventArgs e)
        {
            lblUser.Text = "用户【" + strUpdateUName + "】(" + strUpdateUID + ")";
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            // The mismatch check runs first, so the empty check below is only reached when both
            // entries are equal, and it then simply means the new password is empty.
            if (txtNewPsw.Text != txtCheckPsw.Text)
            {
                POS.Class.BaseClass.YcErrMsg("校验密码错误！");
                txtCheckPsw.SelectAll();
                txtCheckPsw.Focus();
            }
            else if (txtNewPsw.Text == "" && txtCheckPsw.Text == "")
            {
                POS.Class.BaseClass.YcMsg("新密码不能够为空！");
                txtNewPsw.Focus();
            }
            else
            {
                POS.Class.Base myClass = new POS.Class.Base();
                // Reads the current hash; if no row matches the code, the click ends without any
                // message.
                DataSet ds1 = myClass.GetDs("select F_Psw from t_PosUser where F_UID='" + QuoteSql(strUpdateUID) + "'");
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    // The hash is 32 uppercase hex characters and only the first 28 are kept, the
                    // same form frmUserInfo stores for new users, so old and new hashes must both
                    // be cut to 28 or the comparison and later logins would not match.
                    String encryptPwdOld = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtOldPsw.EditValue.ToString(), "MD5").Substring(0, 28);
                    if (ds1.Tables[0].Rows[0]["F_Psw"].ToString() == encryptPwdOld)
                    {
                        String encryptPwdNew = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtNewPsw.EditValue.ToString(), "MD5").Substring(0, 28);
                        // A return of 0 from ExecuteSQL is treated as success; any other value
                        // leaves the dialog open with no message.
                        if (myClass.ExecuteSQL("update t_PosUser set F_Psw = '" + encryptPwdNew + "' where F_UID = '" + QuoteSql(strUpdateUID) + "'") == 0)
                        {
                            POS.Class.BaseClass.YcMsg("用户【" + strUpdateUName + "】密码修改成功！");
                            this.Close();
                        }
                    }
                    else
                    {
                        POS.Class.BaseClass.YcErrMsg("原密码错误！");
                        txtOldPsw.SelectAll();
                        txtOldPsw.Focus();
                    }
                }
            }

        }

        private void frmUpdatePsw_KeyDown(object sender, KeyEventArgs e)
        {
            // The help form is modal and is disposed as soon as it closes.
            if (e.KeyCode == Keys.F1)
            {
                frmHelpMe myFrme = new frmHelpMe();
                myFrme.strName = this.Name;
                myFrme.ShowDialog();
                myFrme.Dispose();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
