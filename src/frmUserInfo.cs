/*
 * Dialog that creates or edits one row of t_PosUser. The caller sets strUserNum and booEdit before
 * showing it. Load fetches that user's row into a DataSet, binds the code, name and group editors
 * to it through bsUser, and fills the group lookup from t_PosUserGroup. In add mode an empty row
 * carrying strUserNum is appended; in edit mode the code field is locked. OK, by button or F5,
 * validates the three fields, writes the shop number and, for new users only, a default password
 * hash into row 0, then saves the DataSet through SaveData and ends with DialogResult.OK on
 * success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


namespace POS
{
    public class frmUserInfo : BaseClass.frmBase
    {
        //定义局部变量
        public string strUserNum = "";              //用户补码
        /// <summary>
        /// true edits the fetched row and locks the code field; false appends a new row and gives
        /// it the default password.
        /// </summary>
        public bool booEdit = false;                //是否编辑
        public string strGroupNum = "";             //用户组

        /// <summary>
        /// Used by Load to read and by DoOk to save, so the DataSet that is saved is the one this
        /// helper filled.
        /// </summary>
        private POS.Class.Base myClass = new POS.Class.Base();

        //定义控件
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.Label lblUserNum;
        private DevExpress.XtraEditors.TextEdit txtEdUserName;
        public DevExpress.XtraEditors.TextEdit txtEdUserNum;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.GroupBox gpBox1;
        private DevExpress.XtraEditors.SimpleButton smpBtnEsc;
        private DevExpress.XtraEditors.SimpleButton smpBtnOK;
        public DevExpress.XtraEditors.LookUpEdit LupEdGroup;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bsUser;
        private System.Data.DataSet dsUser;
        private System.Data.DataTable dtUser;
        private System.Data.DataColumn dtColUID;
        private System.Data.DataColumn dtColName;
        private System.Data.DataColumn dtGroupNum;
        private System.Data.DataColumn dtColPsw;
        private System.Data.DataSet dsGroup;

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

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtEdUserNum = new DevExpress.XtraEditors.TextEdit();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.lblUserNum = new System.Windows.Forms.Label();
            this.txtEdUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblUserName = new System.Windows.Forms.Label();
            this.gpBox1 = new System.Windows.Forms.GroupBox();
            this.smpBtnEsc = new DevExpress.XtraEditors.SimpleButton();
            this.smpBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.bsUser = new System.Windows.Forms.BindingSource(this.components);
            this.dsUser = new System.Data.DataSet();
            this.dtUser = new System.Data.DataTable();
            this.dtColUID = new System.Data.DataColumn();
            this.dtColName = new System.Data.DataColumn();
            this.dtGroupNum = new System.Data.DataColumn();
            this.dtColPsw = new System.Data.DataColumn();
            this.LupEdGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.dsGroup = new System.Data.DataSet();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdUserNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LupEdGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // txtEdUserNum
            // 
            this.txtEdUserNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsUser, "F_UID", true));
            this.txtEdUserNum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "F_UID", true));
            this.txtEdUserNum.EnterMoveNextControl = true;
            this.txtEdUserNum.Location = new System.Drawing.Point(95, 15);
            this.txtEdUserNum.Name = "txtEdUserNum";
            this.txtEdUserNum.Size = new System.Drawing.Size(130, 21);
            this.txtEdUserNum.TabIndex = 1;
            // 
            // bsUser
            // 
            this.bsUser.DataMember = "t_User";
            this.bsUser.DataSource = this.dsUser;
            // 
            // dsUser
            // 
            this.dsUser.DataSetName = "NewDataSet";
            this.dsUser.Tables.AddRange(new System.Data.DataTable[] {
            this.dtUser});
            // 
            // dtUser
            // 
            this.dtUser.Columns.AddRange(new System.Data.DataColumn[] {
            this.dtColUID,
            this.dtColName,
            this.dtGroupNum,
            this.dtColPsw});
            this.dtUser.TableName = "t_User";
            // 
            // dtColUID
            // 
            this.dtColUID.ColumnName = "F_UID";
            // 
            // dtColName
            // 
            this.dtColName.ColumnName = "F_Name";
            // 
            // dtGroupNum
            // 
            this.dtGroupNum.ColumnName = "F_Group";
            // 
            // dtColPsw
            // 
            this.dtColPsw.ColumnName = "F_Psw";
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(30, 90);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(47, 12);
            this.lblGroupName.TabIndex = 87;
            this.lblGroupName.Text = "所属组:";
            // 
            // lblUserNum
            // 
            this.lblUserNum.AutoSize = true;
            this.lblUserNum.Location = new System.Drawing.Point(30, 20);
            this.lblUserNum.Name = "lblUserNum";
            this.lblUserNum.Size = new System.Drawing.Size(59, 12);
            this.lblUserNum.TabIndex = 86;
            this.lblUserNum.Text = "用户代码:";
            // 
            // txtEdUserName
            // 
            this.txtEdUserName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsUser, "F_Name", true));
            this.txtEdUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsUser, "F_Name", true));
            this.txtEdUserName.EnterMoveNextControl = true;
            this.txtEdUserName.Location = new System.Drawing.Point(95, 50);
            this.txtEdUserName.Name = "txtEdUserName";
            this.txtEdUserName.Size = new System.Drawing.Size(130, 21);
            this.txtEdUserName.TabIndex = 2;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(30, 55);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(59, 12);
            this.lblUserName.TabIndex = 85;
            this.lblUserName.Text = "用户名称:";
            // 
            // gpBox1
            // 
            this.gpBox1.Location = new System.Drawing.Point(12, 112);
            this.gpBox1.Name = "gpBox1";
            this.gpBox1.Size = new System.Drawing.Size(285, 8);
            this.gpBox1.TabIndex = 91;
            this.gpBox1.TabStop = false;
            // 
            // smpBtnEsc
            // 
            this.smpBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.smpBtnEsc.Appearance.Options.UseFont = true;
            this.smpBtnEsc.Location = new System.Drawing.Point(185, 132);
            this.smpBtnEsc.Name = "smpBtnEsc";
            this.smpBtnEsc.Size = new System.Drawing.Size(74, 28);
            this.smpBtnEsc.TabIndex = 6;
            this.smpBtnEsc.Text = "取 消(Esc)";
            this.smpBtnEsc.Click += new System.EventHandler(this.smpBtnEsc_Click);
            // 
            // smpBtnOK
            // 
            this.smpBtnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.smpBtnOK.Appearance.Options.UseFont = true;
            this.smpBtnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.smpBtnOK.Location = new System.Drawing.Point(105, 132);
            this.smpBtnOK.Name = "smpBtnOK";
            this.smpBtnOK.Size = new System.Drawing.Size(74, 28);
            this.smpBtnOK.TabIndex = 5;
            this.smpBtnOK.Text = " 确 定(F5)";
            this.smpBtnOK.Click += new System.EventHandler(this.smpBtnOK_Click);
            // 
            // LupEdGroup
            // 
            this.LupEdGroup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bsUser, "F_Group", true));
            this.LupEdGroup.EditValue = "";
            this.LupEdGroup.EnterMoveNextControl = true;
            this.LupEdGroup.Location = new System.Drawing.Point(95, 85);
            this.LupEdGroup.Name = "LupEdGroup";
            this.LupEdGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LupEdGroup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("F_Group")});
            this.LupEdGroup.Properties.NullText = "";
            this.LupEdGroup.Properties.PopupWidth = 130;
            this.LupEdGroup.Properties.ShowFooter = false;
            this.LupEdGroup.Properties.ShowHeader = false;
            this.LupEdGroup.Properties.ShowLines = false;
            this.LupEdGroup.Size = new System.Drawing.Size(130, 21);
            this.LupEdGroup.TabIndex = 3;
            // 
            // dsGroup
            // 
            this.dsGroup.DataSetName = "NewDataSet";
            // 
            // frmUserInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(311, 187);
            this.Controls.Add(this.LupEdGroup);
            this.Controls.Add(this.gpBox1);
            this.Controls.Add(this.smpBtnEsc);
            this.Controls.Add(this.smpBtnOK);
            this.Controls.Add(this.txtEdUserNum);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.lblUserNum);
            this.Controls.Add(this.txtEdUserName);
            this.Controls.Add(this.lblUserName);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserInfo";
            this.Text = "用户信息";
            this.Load += new System.EventHandler(this.frmUserInfo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUserInfo_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtEdUserNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LupEdGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public frmUserInfo()
        {
            InitializeComponent();
            bsUser.DataMember = ""; bsUser.DataSource = dtUser;    // Mono reads the list before dsUser gets its table
        }

        private static string QuoteSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void frmUserInfo_Load(object sender, EventArgs e)
        {
            //初始化数据
            dsUser = myClass.GetDs("select * from t_PosUser where F_UID='" + QuoteSql(strUserNum) + "'");
            // Replaces the designer's data with the query result's DefaultView; DoOk casts
            // DataSource back to DataView, so saving relies on Load having run first.
            bsUser.DataSource = dsUser.Tables[0].DefaultView;

            DoBindGroup();                                  //绑定用户组

            // Edit mode expects the query to have returned the user's row, since DoOk writes to
            // row 0.
            if (booEdit == true)
            {
                this.Text = "用户信息--编辑";
                txtEdUserNum.Enabled = false;
            }
            else
            {
                this.Text = "用户信息--新增";
                DoAdd();
            }
        }

        /// <summary>
        /// When the query found no row, the appended row becomes row 0, the row DoOk fills and
        /// saves.
        /// </summary>
        private void DoAdd()
        {
            DataRow drInit = dsUser.Tables[0].NewRow();
            drInit["F_UID"] = strUserNum;
            dsUser.Tables[0].Rows.Add(drInit);
            // Commits any pending binding edit so the new row is the one the editors show.
            bsUser.EndEdit();
        }

        private void DoBindGroup()
        {
            string strSql = "select * from t_PosUserGroup";
            // A nonzero iVersionFlag limits the groups to the current shop sShopID; 0 lists every
            // group.
            if (POS.Class.SysVar.iVersionFlag != 0) //多店使用
            {
                strSql = "select * from t_PosUserGroup where F_ShopNum = '" + QuoteSql(POS.Class.SysVar.sShopID) + "'";
            }

            dsGroup = PosData.GetPosDataSet(strSql);
            LupEdGroup.Properties.DataSource = dsGroup.Tables[0].DefaultView;
            // Value and display are both F_Group, so the bound F_Group column stores exactly the
            // group name shown in the list.
            LupEdGroup.Properties.ValueMember = "F_Group";
            LupEdGroup.Properties.DisplayMember = "F_Group";
        }

        private void smpBtnOK_Click(object sender, EventArgs e)
        {
            DoOk();
        }

        private void DoOk()
        {
            // Fields are checked in screen order, and focus goes to the first empty one.
            if (txtEdUserNum.Text.Length == 0)
            {
                POS.Class.BaseClass.YcMsg("用户代码不能够为空！");
                txtEdUserNum.Focus();
            }
            else if (txtEdUserName.Text.Length == 0)
            {
                POS.Class.BaseClass.YcMsg("用户名称不能够为空！");
                txtEdUserName.Focus();
            }
            else if (LupEdGroup.Text.Length == 0)
            {
                POS.Class.BaseClass.YcMsg("所属组不能够为空！");
                LupEdGroup.Focus();
            }
            else
            {
                // Pushes the editor values into the bound row before it is read and saved.
                bsUser.EndEdit();
                DataSet ds = ((DataView)bsUser.DataSource).Table.DataSet;

                // New users get the hash of the literal "123", cut to 28 characters the same way
                // frmUpdatePsw compares it; editing keeps the existing F_Psw.
                String encryptPwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("123", "MD5").Substring(0, 28);
                if (booEdit == false)
                    ds.Tables[0].Rows[0]["F_Psw"] = encryptPwd;
                // Written on every save, so editing a user also sets it to the current shop.
                ds.Tables[0].Rows[0]["F_ShopNum"] = POS.Class.SysVar.sShopID;      //存储编号
                // SaveData receives the whole DataSet along with the select for strUserNum; a
                // result of 0 counts as success, and anything else leaves the dialog open.
                int iResult = myClass.SaveData(ds, "select * from t_PosUser where F_UID='" + QuoteSql(strUserNum) + "'");
                if (iResult == 0)
                {
                    if (booEdit == false)
                        POS.Class.BaseClass.YcMsg("新用户资料创建成功！");

                    // Setting DialogResult closes a form shown with ShowDialog; edits close
                    // without a message.
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        private void smpBtnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmUserInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 runs the same validation and save as the OK button.
            if (e.KeyCode == Keys.F5)
            {
                DoOk();
            }
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
