/*
 * Registers this machine for the software. On load, the read-only machine code comes from
 * HardwareInfo.GetHDid, and btnReg_Click checks the typed registration code against a value
 * derived from that machine code. A code that passes is stored in two places: as a registry value
 * under a subkey of HKEY_LOCAL_MACHINE\Software, named by the machine code, and as a row in
 * t_SysReg. DoCheckIsReg and DoReg wrap the registry reads and writes and turn any exception into
 * false. btnReg_Click sets the dialog result to OK only after every step succeeds; each failure
 * shows a message and returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using POS.Class;
using System.Web.UI;
using System.Web.Security;
using BaseClass;


namespace POS
{
    /// <summary>
    /// 软件注册类
    /// </summary>
    public class frmSysReg : BaseClass.frmDialog
    {
        #region 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmSysReg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        private System.Windows.Forms.Button btnReg;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraEditors.TextEdit txtEdMachineCode;
        private DevExpress.XtraEditors.TextEdit txtEdRegKey;
        private System.Windows.Forms.Label lblMachineCode;
        private System.Windows.Forms.Label lblRegKey;
        private System.Windows.Forms.Label lblReadMe;
        private System.Windows.Forms.Label lblReadMe2;
        private System.Windows.Forms.Label lblReadMe3;
        private System.Windows.Forms.GroupBox gpReg;

        /// <summary>
        /// 注册软件
        /// </summary>
        private void btnReg_Click(object sender, System.EventArgs e)
        {
            string sMachineCode = txtEdMachineCode.Text.Trim();
            // The expected value is hashed twice: the MD5 hex of the machine code is cut to 28
            // characters, then the MD5 of that string is cut again to 28. The typed code passes
            // only if its own MD5, truncated the same way, equals this result.
            string sKey = FormsAuthentication.HashPasswordForStoringInConfigFile(sMachineCode, "MD5").Substring(0, 28);
            string sRealKey = FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "MD5").Substring(0, 28);
            string sRegKey = txtEdRegKey.Text.Trim();
            // sMyKey is the hashed form of the typed code, not the code itself, and it is what the
            // registry and the database receive.
            string sMyKey = FormsAuthentication.HashPasswordForStoringInConfigFile(sRegKey, "MD5").Substring(0, 28);
            //比较注册码与真正的Key是否一致
            if (sRealKey != sMyKey)
            {
                Class.BaseClass.YcErrMsg("注册码不合法！");
                return;
            }
            //检查是否已经注册
            if (DoCheckIsReg(sMachineCode))
            {
                //删除相应的注册表,重新注册
                try
                {
                    // An existing value for this machine code is removed first. If the subkey
                    // cannot be opened for writing, the error is reported and registration stops.
                    RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\BraneTix", true);
                    rk.DeleteValue(sMachineCode);
                    rk.Close();
                }
                catch
                {
                    Class.BaseClass.YcErrMsg("删除注册表中的已存在信息失败！");
                    return;
                }
            }

            //注册
            if (!DoReg(sMachineCode, sMyKey))
            {
                Class.BaseClass.YcErrMsg("注册表中的注册信息创建失败！");
                return;
            }

            //写入数据库
            Class.Base clsBase = new Base();
            string sSql = "insert into t_SysReg(F_CreateDate,F_MachineCode,F_RegKey) values('" + PosData.GetPosDateTime() + "','" + sMachineCode + "','" + sMyKey + "')";
            // ExecuteSQL returning 0 counts as success; any other result aborts, and the registry
            // value written above stays in place.
            if (clsBase.ExecuteSQL(sSql) != 0)
            {
                Class.BaseClass.YcErrMsg("注册失败！");
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消注册
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.None;
        }

        private void frmSysReg_Load(object sender, System.EventArgs e)
        {
            BaseClass.Class.HardwareInfo hardver = new BaseClass.Class.HardwareInfo();
            txtEdMachineCode.Text = hardver.GetHDid();
        }
        /// <summary>
        /// 检验是否已经被注册
        /// </summary>
        private bool DoCheckIsReg(string strKey)
        {
            // Returns true only when a value named exactly strKey exists under the subkey. If the
            // subkey is missing, OpenSubKey returns null and the call on it throws. Opening for
            // write without the needed rights also throws. In both cases the catch reports false.
            bool bDo = false;
            try
            {
                RegistryKey RegKeyLocalMachine = Registry.LocalMachine;
                RegistryKey RegKeySoft = RegKeyLocalMachine.OpenSubKey("Software", true);
                RegistryKey RegInfor = RegKeySoft.OpenSubKey("BraneTix", true);

                //读项值
                string[] sName = RegInfor.GetValueNames();
                foreach (string sValue in sName)
                {
                    if (sValue == strKey)
                    {
                        RegKeyLocalMachine.Close();
                        bDo = true;
                        break;
                    }
                }
            }
            catch
            {
                bDo = false;
            }

            return bDo;

        }
        /// <summary>
        /// 注册软件
        /// </summary>
        private bool DoReg(string strKey, string strValue)
        {
            bool bDo = false;
            try
            {
                RegistryKey RegKeyLocalMachine = Registry.LocalMachine;
                // CreateSubKey opens the subkey if it exists or creates it, so this also works on
                // a first registration. SetValue overwrites any value of the same name, and a
                // failure such as missing rights returns false.
                RegistryKey RegKeySoft = RegKeyLocalMachine.CreateSubKey("Software\\BraneTix");
                RegKeySoft.SetValue(strKey, strValue);
                bDo = true;

            }
            catch
            {
                bDo = false;
            }

            return bDo;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call; the base dialog then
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
            this.btnReg = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtEdMachineCode = new DevExpress.XtraEditors.TextEdit();
            this.txtEdRegKey = new DevExpress.XtraEditors.TextEdit();
            this.lblMachineCode = new System.Windows.Forms.Label();
            this.lblRegKey = new System.Windows.Forms.Label();
            this.lblReadMe = new System.Windows.Forms.Label();
            this.lblReadMe2 = new System.Windows.Forms.Label();
            this.lblReadMe3 = new System.Windows.Forms.Label();
            this.gpReg = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdMachineCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdRegKey.Properties)).BeginInit();
            this.gpReg.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(76, 113);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.TabIndex = 0;
            this.btnReg.Text = "注册";
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(176, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtEdMachineCode
            // 
            this.txtEdMachineCode.Location = new System.Drawing.Point(52, 28);
            this.txtEdMachineCode.Name = "txtEdMachineCode";
            this.txtEdMachineCode.Properties.ReadOnly = true;
            this.txtEdMachineCode.Size = new System.Drawing.Size(230, 21);
            this.txtEdMachineCode.TabIndex = 2;
            // 
            // txtEdRegKey
            // 
            this.txtEdRegKey.Location = new System.Drawing.Point(52, 71);
            this.txtEdRegKey.Name = "txtEdRegKey";
            this.txtEdRegKey.Size = new System.Drawing.Size(230, 21);
            this.txtEdRegKey.TabIndex = 3;
            // 
            // lblMachineCode
            // 
            this.lblMachineCode.AutoSize = true;
            this.lblMachineCode.Location = new System.Drawing.Point(1, 33);
            this.lblMachineCode.Name = "lblMachineCode";
            this.lblMachineCode.Size = new System.Drawing.Size(53, 12);
            this.lblMachineCode.TabIndex = 4;
            this.lblMachineCode.Text = "机器码：";
            // 
            // lblRegKey
            // 
            this.lblRegKey.AutoSize = true;
            this.lblRegKey.Location = new System.Drawing.Point(1, 76);
            this.lblRegKey.Name = "lblRegKey";
            this.lblRegKey.Size = new System.Drawing.Size(53, 12);
            this.lblRegKey.TabIndex = 5;
            this.lblRegKey.Text = "注册码：";
            // 
            // lblReadMe
            // 
            this.lblReadMe.AutoSize = true;
            this.lblReadMe.ForeColor = System.Drawing.Color.Red;
            this.lblReadMe.Location = new System.Drawing.Point(43, 170);
            this.lblReadMe.Name = "lblReadMe";
            this.lblReadMe.Size = new System.Drawing.Size(65, 12);
            this.lblReadMe.TabIndex = 7;
            this.lblReadMe.Text = "操作说明：";
            // 
            // lblReadMe2
            // 
            this.lblReadMe2.AutoSize = true;
            this.lblReadMe2.ForeColor = System.Drawing.Color.Green;
            this.lblReadMe2.Location = new System.Drawing.Point(103, 170);
            this.lblReadMe2.Name = "lblReadMe2";
            this.lblReadMe2.Size = new System.Drawing.Size(137, 12);
            this.lblReadMe2.TabIndex = 8;
            this.lblReadMe2.Text = "将机器码发送给供应商，";
            // 
            // lblReadMe3
            // 
            this.lblReadMe3.AutoSize = true;
            this.lblReadMe3.ForeColor = System.Drawing.Color.Green;
            this.lblReadMe3.Location = new System.Drawing.Point(43, 193);
            this.lblReadMe3.Name = "lblReadMe3";
            this.lblReadMe3.Size = new System.Drawing.Size(197, 12);
            this.lblReadMe3.TabIndex = 9;
            this.lblReadMe3.Text = "注册码将由供应商根据机器码生成。";
            // 
            // gpReg
            // 
            this.gpReg.Controls.Add(this.txtEdRegKey);
            this.gpReg.Controls.Add(this.btnReg);
            this.gpReg.Controls.Add(this.btnCancel);
            this.gpReg.Controls.Add(this.txtEdMachineCode);
            this.gpReg.Controls.Add(this.lblMachineCode);
            this.gpReg.Controls.Add(this.lblRegKey);
            this.gpReg.Location = new System.Drawing.Point(12, 12);
            this.gpReg.Name = "gpReg";
            this.gpReg.Size = new System.Drawing.Size(288, 145);
            this.gpReg.TabIndex = 10;
            this.gpReg.TabStop = false;
            // 
            // frmSysReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(314, 209);
            this.Controls.Add(this.gpReg);
            this.Controls.Add(this.lblReadMe3);
            this.Controls.Add(this.lblReadMe2);
            this.Controls.Add(this.lblReadMe);
            this.MaximizeBox = false;
            this.Name = "frmSysReg";
            this.ShowInTaskbar = true;
            this.Text = "软件机器码注册";
            this.Load += new System.EventHandler(this.frmSysReg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtEdMachineCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdRegKey.Properties)).EndInit();
            this.gpReg.ResumeLayout(false);
            this.gpReg.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
