/*
 * Login dialog, which also serves as the unlock prompt when bLock is set. In normal mode, the
 * shops the typed user may enter are loaded into the shop lookup, the password is checked, and on
 * success the user and shop details are copied into SysVar. In lock mode the user ID and shop are
 * fixed and only the password is checked. SysVar is left as it was. With bCanCancel false, the
 * window cannot be cancelled or closed by the user until login succeeds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POS.Class;

namespace POS
{
    /// <summary>
    /// 用户登录 / 系统锁定
    /// </summary>
    public class frmLogin : BaseClass.frmDialog
    {
        /// <summary>锁定: 只能由当前用户输入密码解锁</summary>
        public bool bLock = false;
        /// <summary>可否取消</summary>
        public bool bCanCancel = true;

        private System.ComponentModel.IContainer components = null;
        private Label lbUID, lbPsw, lbShop;
        private DevExpress.XtraEditors.TextEdit txtUID, txtPsw;
        private DevExpress.XtraEditors.LookUpEdit lueShop;
        private DevExpress.XtraEditors.SimpleButton btnOK, btnCancel;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lbUID = new Label(); lbPsw = new Label(); lbShop = new Label();
            txtUID = new DevExpress.XtraEditors.TextEdit();
            txtPsw = new DevExpress.XtraEditors.TextEdit();
            lueShop = new DevExpress.XtraEditors.LookUpEdit();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            SuspendLayout();
            lbUID.Text = "用户编号:"; lbUID.Location = new System.Drawing.Point(24, 27); lbUID.AutoSize = true;
            lbPsw.Text = "密    码:"; lbPsw.Location = new System.Drawing.Point(24, 62); lbPsw.AutoSize = true;
            lbShop.Text = "店    铺:"; lbShop.Location = new System.Drawing.Point(24, 97); lbShop.AutoSize = true;
            txtUID.Name = "txtUID"; txtUID.Location = new System.Drawing.Point(100, 24); txtUID.Size = new System.Drawing.Size(180, 21); txtUID.TabIndex = 0;
            txtUID.Leave += new EventHandler(txtUID_Leave);
            txtPsw.Name = "txtPsw"; txtPsw.Location = new System.Drawing.Point(100, 59); txtPsw.Size = new System.Drawing.Size(180, 21); txtPsw.TabIndex = 1;
            txtPsw.Properties.PasswordChar = '*';
            lueShop.Name = "lueShop"; lueShop.Location = new System.Drawing.Point(100, 94); lueShop.Size = new System.Drawing.Size(180, 21); lueShop.TabIndex = 2;
            lueShop.Properties.ValueMember = "F_ShopNum";
            lueShop.Properties.DisplayMember = "F_ShopName";
            lueShop.Properties.NullText = "";
            btnOK.Name = "btnOK"; btnOK.Text = "确 定(&O)"; btnOK.Location = new System.Drawing.Point(100, 134); btnOK.Size = new System.Drawing.Size(85, 25); btnOK.TabIndex = 3;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Name = "btnCancel"; btnCancel.Text = "取 消(Esc)"; btnCancel.Location = new System.Drawing.Point(195, 134); btnCancel.Size = new System.Drawing.Size(85, 25); btnCancel.TabIndex = 4;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new System.Drawing.Size(310, 180);
            Controls.AddRange(new Control[] { lbUID, lbPsw, lbShop, txtUID, txtPsw, lueShop, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false; MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "frmLogin";
            Text = "用户登录";
            Load += new EventHandler(frmLogin_Load);
            KeyDown += new KeyEventHandler(frmLogin_KeyDown);
            FormClosing += new FormClosingEventHandler(frmLogin_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private void frmLogin_Load(object sender, EventArgs e)
        {
            // Starts with the current user, so a lock prompt or a re-login only needs the
            // password.
            txtUID.Text = SysVar.sUID ?? "";
            if (bLock)
            {
                Text = "系统已锁定，请输入密码解锁";
                txtUID.Enabled = false;
                lueShop.Enabled = false;
                btnCancel.Enabled = bCanCancel;
            }
            // Runs in lock mode too, so the disabled shop box still shows the shop for the fixed
            // user.
            DoBindShop();
            if (txtUID.Text == "") txtUID.Focus(); else txtPsw.Focus();
        }

        // 用户可登录的店铺
        private void DoBindShop()
        {
            DataTable dt = SysClass.Get("select a.F_ShopNum, b.F_ShopName from t_PosUserShop a inner join t_Shop b on a.F_ShopNum = b.F_ShopNum where a.F_Selected = 1 and a.F_UID = @p0 order by a.F_ShopNum", txtUID.Text.Trim());
            if (dt == null) return;
            lueShop.Properties.DataSource = dt.DefaultView;
            object shop = null;
            // Prefers the shop already in SysVar.sShopID if this user may enter it, otherwise the
            // first shop listed. If there are no rows, the lookup is left empty and btnOK_Click
            // refuses the login.
            foreach (DataRow r in dt.Rows)
                if (r["F_ShopNum"].ToString() == SysVar.sShopID) shop = r["F_ShopNum"];
            if (shop == null && dt.Rows.Count > 0) shop = dt.Rows[0]["F_ShopNum"];
            lueShop.EditValue = shop;
        }

        private void txtUID_Leave(object sender, EventArgs e)
        {
            // Reloads the shops whenever the user ID box loses focus, so the list follows the
            // typed user.
            if (!bLock) DoBindShop();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string uid = txtUID.Text.Trim();
            if (uid == "")
            {
                POS.Class.BaseClass.YcMsg("请输入用户编号！");
                txtUID.Focus();
                return;
            }
            // A null table is taken to mean the database could not be reached, which is reported
            // differently from an unknown user.
            DataTable dt = SysClass.Get("select * from t_PosUser where F_UID = @p0", uid);
            if (dt == null)
            {
                POS.Class.BaseClass.YcMsg("连接数据库失败！");
                return;
            }
            if (dt.Rows.Count == 0)
            {
                POS.Class.BaseClass.YcMsg("用户【" + uid + "】不存在！");
                txtUID.Focus();
                return;
            }
            DataRow dr = dt.Rows[0];
            // Hashes the typed password with MD5 into a hex string and compares its first 28
            // characters with the trimmed stored F_Psw.
            string psw = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(txtPsw.Text, "MD5").Substring(0, 28);
            if (dr["F_Psw"].ToString().Trim() != psw)
            {
                POS.Class.BaseClass.YcMsg("密码错误！");
                txtPsw.Text = "";
                txtPsw.Focus();
                return;
            }
            // In lock mode the shop and session values are skipped, so unlocking only confirms the
            // password.
            if (!bLock)
            {
                if (lueShop.EditValue == null || lueShop.EditValue.ToString() == "")
                {
                    POS.Class.BaseClass.YcMsg("用户【" + uid + "】没有可登录的店铺！");
                    return;
                }
                string shop = lueShop.EditValue.ToString();
                DataTable dtShop = SysClass.Get("select * from t_Shop where F_ShopNum = @p0", shop);
                if (dtShop == null || dtShop.Rows.Count == 0) return;
                DataRow rs = dtShop.Rows[0];
                SysVar.sUID = uid;
                SysVar.sUName = dr["F_Name"].ToString();
                SysVar.sGroup = dr["F_Group"].ToString();
                SysVar.sShopID = shop;
                // iVersionFlag becomes 2 when the shop's F_ShopTypeNum is "002", and 0 for any
                // other type.
                SysVar.iVersionFlag = rs["F_ShopTypeNum"].ToString() == "002" ? 2 : 0;
                SysVar.sShopName = rs["F_ShopName"].ToString();
                // F_Tel is read only if the t_Shop result has that column; otherwise the phone is
                // empty.
                SysVar.sShopTel = rs.Table.Columns.Contains("F_Tel") ? rs["F_Tel"].ToString() : "";
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When cancelling is not allowed, the button and Esc do nothing.
            if (bCanCancel) DialogResult = DialogResult.Cancel;
        }

        private void frmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the user box moves to the password box; anywhere else, or in lock mode,
                // it submits.
                if (txtUID.ContainsFocus && !bLock) txtPsw.Focus();
                else btnOK_Click(null, null);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
                e.Handled = true;
            }
        }

        // 锁定时只有密码正确才能关闭
        private void frmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks a user close, such as from the title bar, when cancelling is not allowed and
            // no successful login has set DialogResult to OK.
            if (DialogResult != DialogResult.OK && !bCanCancel && e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
