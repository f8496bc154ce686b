/*
 * Downloads master data from a remote database into the local store the POS works from, driven by
 * a small dialog. Pressing the download button, or opening the form with AutoDown set in Set.INI,
 * runs SynData on a separate thread. SynData checks the remote server name, then walks a fixed
 * list of tables, each gated by a character of SysVar.sData and by the offline and local-data
 * settings. Each table is fetched either in full (clear the local table, then insert, optionally
 * page by page) or incrementally (rows with F_ReworkDate at or after the start time, with local
 * rows of the same keys deleted before inserting); the latest-data checkbox picks the mode. The
 * helpers share dtStart, strSQL, bIsPage and iPageNum, which the Load handler fills from
 * t_DownTime and Set.INI; a helper returning false stops the run, and a finished run stores the
 * server time in t_DownTime as the next start point.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
namespace POS
{
    public class frmDownDataNew : BaseClass.frmBase
    {
        /// <summary>
        /// Its Maximum is set at the start of each run, and each completed table step adds one to
        /// Value.
        /// </summary>
        private ProgressBar progress;
        private DevExpress.XtraEditors.SimpleButton sbDown;
        /// <summary>
        /// Shows the current step; SynData also compares its final text with the completion message
        /// to decide whether the run succeeded.
        /// </summary>
        private System.Windows.Forms.Label lbFlag;
        /// <summary>
        /// When checked, the helpers fetch only rows changed since dtStart; unchecking it moves the
        /// date picker to the full-download sentinel.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkGoods;
        /// <summary>
        /// Its value is copied into dtStart when a run starts; the designer disables it, and
        /// Ctrl+F8 is the only shown way to enable it.
        /// </summary>
        protected DevExpress.XtraEditors.DateEdit DStart;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Gates the VIP, stock and local goods downloads; its state is written back to Set.INI as
        /// UseOffLine when the form closes.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ckEditIsUseOffLine;
        /// <summary>
        /// Closes the form; SynData disables it while tables are being written and re-enables it
        /// when the run ends.
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton sbCancel;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        protected override void Dispose(bool disposing)
        {//表单释放
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //初始化窗体
        private void InitializeComponent()
        {
            this.progress = new System.Windows.Forms.ProgressBar();
            this.lbFlag = new System.Windows.Forms.Label();
            this.chkGoods = new DevExpress.XtraEditors.CheckEdit();
            this.DStart = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbDown = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.ckEditIsUseOffLine = new DevExpress.XtraEditors.CheckEdit();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.chkGoods.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DStart.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditIsUseOffLine.Properties)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(18, 30);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(300, 26);
            this.progress.Step = 1;
            this.progress.TabIndex = 0;
            // 
            // lbFlag
            // 
            this.lbFlag.AutoSize = true;
            this.lbFlag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.lbFlag.Location = new System.Drawing.Point(109, 62);
            this.lbFlag.Name = "lbFlag";
            this.lbFlag.Size = new System.Drawing.Size(53, 12);
            this.lbFlag.TabIndex = 3;
            this.lbFlag.Text = "        ";
            // 
            // chkGoods
            // 
            this.chkGoods.EditValue = true;
            this.chkGoods.Enabled = false;
            this.chkGoods.Location = new System.Drawing.Point(250, 82);
            this.chkGoods.Name = "chkGoods";
            this.chkGoods.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.chkGoods.Properties.Appearance.Options.UseForeColor = true;
            this.chkGoods.Properties.Caption = "最新资料";
            this.chkGoods.Size = new System.Drawing.Size(69, 22);
            this.chkGoods.TabIndex = 23;
            this.chkGoods.CheckedChanged += new System.EventHandler(this.chkGoods_CheckedChanged);
            // 
            // DStart
            // 
            this.DStart.EditValue = new System.DateTime(2008, 10, 14, 14, 47, 33, 0);
            this.DStart.Enabled = false;
            this.DStart.EnterMoveNextControl = true;
            this.DStart.Location = new System.Drawing.Point(101, 82);
            this.DStart.Name = "DStart";
            this.DStart.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.DStart.Properties.Appearance.Options.UseBackColor = true;
            this.DStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DStart.Properties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.DStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.DStart.Properties.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.DStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.DStart.Properties.Mask.EditMask = "G";
            this.DStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DStart.Size = new System.Drawing.Size(143, 21);
            this.DStart.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(19, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "最后下载时间:";
            // 
            // sbCancel
            // 
            this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbCancel.Appearance.Options.UseFont = true;
            this.sbCancel.Image = global::POS.Properties.Resources._13;
            this.sbCancel.Location = new System.Drawing.Point(251, 115);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(63, 25);
            this.sbCancel.TabIndex = 2;
            this.sbCancel.Text = "关 闭";
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // sbDown
            // 
            this.sbDown.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbDown.Appearance.Options.UseFont = true;
            this.sbDown.Image = global::POS.Properties.Resources.auto_width;
            this.sbDown.Location = new System.Drawing.Point(135, 115);
            this.sbDown.Name = "sbDown";
            this.sbDown.Size = new System.Drawing.Size(63, 25);
            this.sbDown.TabIndex = 1;
            this.sbDown.Text = "下 载";
            this.sbDown.Click += new System.EventHandler(this.sbDown_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(27, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 16);
            this.label1.TabIndex = 26;
            this.label1.Text = "下载服务器最新数据需要1,2分钟：";
            // 
            // ckEditIsUseOffLine
            // 
            this.ckEditIsUseOffLine.Enabled = false;
            this.ckEditIsUseOffLine.Location = new System.Drawing.Point(21, 116);
            this.ckEditIsUseOffLine.Name = "ckEditIsUseOffLine";
            this.ckEditIsUseOffLine.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.ckEditIsUseOffLine.Properties.Appearance.Options.UseForeColor = true;
            this.ckEditIsUseOffLine.Properties.Caption = "是否使用脱机";
            this.ckEditIsUseOffLine.Size = new System.Drawing.Size(98, 22);
            this.ckEditIsUseOffLine.TabIndex = 27;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 150);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(337, 22);
            this.statusStrip1.TabIndex = 28;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Green;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLabel1.Text = "说明：";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(107, 17);
            this.toolStripStatusLabel2.Text = "Ctrl+F8:更改状态;";
            // 
            // frmDownDataNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(337, 172);
            this.ControlBox = false;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ckEditIsUseOffLine);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DStart);
            this.Controls.Add(this.chkGoods);
            this.Controls.Add(this.lbFlag);
            this.Controls.Add(this.sbCancel);
            this.Controls.Add(this.sbDown);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDownDataNew";
            this.ShowInTaskbar = true;
            this.Text = "基础资料下载";
            this.Load += new System.EventHandler(this.frmDownDataNew_Load);
            this.Shown += new System.EventHandler(this.frmDownDataNew_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownDataNew_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDownDataNew_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDownDataNew_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.chkGoods.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DStart.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditIsUseOffLine.Properties)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        //局部变量定义
        private System.ComponentModel.IContainer components = null;//构件容器
        /// <summary>
        /// Start of the incremental window; a value at or before 1900-01-01 is treated as a full
        /// download, and Load sets it from t_DownTime or to 1890-01-01.
        /// </summary>
        private DateTime dtStart = Convert.ToDateTime("1900-1-1");//最后下载时间
        /// <summary>
        /// Scratch query text shared by SynData, SynPromSale and DoUpDate, so each overwrites what
        /// the other left.
        /// </summary>
        private string strSQL = "";
        /// <summary>
        /// Scratch delete statement that SynData builds and passes to GetSaveDataEx.
        /// </summary>
        private string strDel = "";
        /// <summary>
        /// Read from Set.INI Page/IsPage in Load; when true, full downloads of the larger tables go
        /// through the paged GetSaveData2.
        /// </summary>
        private bool bIsPage = true;
        /// <summary>
        /// Rows per page for GetSaveData2, read from Set.INI Page/PageNum with 2000 as the
        /// fallback.
        /// </summary>
        private int iPageNum = 2000;
        /// <summary>
        /// Copy of SysVar.sData; each character present in it enables the table step tied to that
        /// character.
        /// </summary>
        private string sFlag = "";
        /// <summary>
        /// Shop list read from local t_Shop by the per-shop helpers and reused across their loops.
        /// </summary>
        private DataSet dsShop;
        public frmDownDataNew()//构造函数
        {
            InitializeComponent();//初始化窗体
        }
        /// <summary>
        /// 下载数据过程
        /// </summary>
        private void SynData()
        {//同步数据
            // The worker thread writes to labels, the progress bar and buttons directly; this
            // static switch turns off the WinForms cross-thread check for the whole application.
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
            // Reading the picker here means a date changed through Ctrl+F8 or the checkbox applies
            // to this run, and every helper reads the field set here.
            dtStart = DStart.DateTime;
            POS.Class.SysClass cl = new POS.Class.SysClass();

            #region 资料下载到本地

            // Local data is wiped only for a full download by a user who passes GetRight with this
            // right code; otherwise existing local rows stay and are overwritten table by table.
            if (dtStart <= Convert.ToDateTime("1900-01-01") && cl.GetRight(POS.Class.SysVar.sUID, "F25"))
            {
                // Pending local bills are offered for upload first, through the modal frmUpData,
                // so they can be sent before the wipe.
                if (cl.TestLocalBill())
                {
                    if (POS.Class.BaseClass.YcMsgBox2("本地还有单未上传，是否现在上传？") == DialogResult.Yes)
                    {
                        frmUpData myUpData = new frmUpData();
                        myUpData.ShowDialog();
                        myUpData.Dispose();
                    }
                }

                // The check is repeated because the user may decline or the upload may leave
                // bills; the local database is cleared only when none remain, so the wipe never
                // runs over unsent bills.
                if (cl.TestLocalBill() == false)
                {//测试是否可以执行删除表
                    lbFlag.Text = "正在清空本地数据库...";
                    lbFlag.Update();
                    this.Update();
                    POS.Class.BaseClass.DoAccessDbDel();
                }
            }
            //剔除部分资料的下载，不需要的信息下载回来也无意义
            string strErr = "";
            // Remote server and database names used for the server-name check and the server clock
            // query.
            string svrName = POS.Class.SysVar.IniReadValue("Database", "RemoteServer", POS.Class.SysVar.sPath + "Set.INI");
            string BaseName = POS.Class.SysVar.IniReadValue("Database", "RemoteDB", POS.Class.SysVar.sPath + "Set.INI");

            // Expected server name comes from ServerList/Server1, falling back to the RemoteServer
            // value when that entry is empty.
            string ServerName = POS.Class.SysVar.IniReadValue("ServerList", "Server1", POS.Class.SysVar.sPath + "Set.INI");
            if (ServerName.Length == 0) ServerName = svrName;
            POS.Class.Base base1 = new POS.Class.Base();
            // The remote t_DownTime row holds the server name the remote side was registered with.
            DataSet dsFromServerName = base1.GetRemoteDs("select * from t_DownTime", svrName, BaseName);
            // A failed query, no rows or a null F_Server all leave strErr empty, which the next
            // test rejects.
            if (dsFromServerName == null || dsFromServerName.Tables[0].Rows.Count == 0 || dsFromServerName.Tables[0].Rows[0]["F_Server"] == DBNull.Value)
            {
                strErr = "";
            }
            else
            {
                strErr = dsFromServerName.Tables[0].Rows[0]["F_Server"].ToString();
            }
            // For example, Server1 set to A while the remote F_Server holds B is rejected; this
            // return comes before the try, so its finally does not run and only the close button
            // is re-enabled here.
            if (strErr != ServerName || strErr == "")
            {//已经重置门店               
                POS.Class.BaseClass.YcMsg("远程服务器不合法,请联系供应商！");
                sbCancel.Enabled = true;
                return;
            }
            else//继续资料下载过程
            {
            try
            {
            cl.GetNewData(dtStart);
            
            #region 下载数据

            POS.Class.Base baseClass = new POS.Class.Base();
            // The server clock is read before any table is fetched and stored as the next start at
            // the end, so rows changed during the download satisfy F_ReworkDate >= start and are
            // fetched again next time.
            DataSet dsServer = baseClass.GetRemoteDs("select GetDate() as FDate", svrName, BaseName);
            DateTime dtSvrDate = Convert.ToDateTime(dsServer.Tables[0].Rows[0][0]);
            sFlag = POS.Class.SysVar.sData;
            // For example, an sData of "12ab" gives a Maximum of 13.
            progress.Maximum = sFlag.Length + 9;
            progress.Value = 0;
            lbFlag.Text = "正在下载资料，请稍待......";
            lbFlag.Update();
            this.Update();

                // Closing through the button is blocked while tables are written; the finally
                // below re-enables it.
                sbCancel.Enabled = false;
                // The parameters are fetched when flag 1 is set or the local table is empty,
                // because later steps read F_UseOnlyCode from the first row of local t_PosParm.
                DataSet PosDs = PosData.GetLocalDataSet("select * from t_PosParm");
                if (sFlag.Contains("1") || PosDs.Tables[0].Rows.Count == 0 )
                   if (!GetSaveData("系统参数", "t_PosParm", 0)) return;
                // Each step runs only when its flag character is present, and UpTable picks
                // incremental or full mode from the checkbox; the first false return ends the run,
                // so later tables and t_DownTime are left unchanged.
                if (sFlag.Contains("2")) if (!UpTable("用户组资料", "t_PosUserGroup", "F_Group")) return;
                if (sFlag.Contains("3")) if (!UpTable("用户资料", "t_PosUser", "F_UID")) return;
                // Tables keyed by two columns use the two-key overload, so incremental deletes
                // match on both columns rather than on one.
                if (sFlag.Contains("4")) if (!UpTable("用户所属店铺", "t_PosUserShop", "F_UID", "F_ShopNum")) return;
                if (sFlag.Contains("5")) if (!UpTable("用户组权限", "t_PosRight", "F_Group")) return;
                if (sFlag.Contains("6")) if (!UpTable("明细权限1", "t_RightForm", "F_Name")) return;
                if (sFlag.Contains("7")) if (!UpTable("明细权限2", "t_RightFormDetail", "F_Name", "F_ColName")) return;
                // Per-user detail rights are keyed by three columns; every branch here limits them
                // to users listed for this shop in t_PosUserShop, through special cases inside
                // SynInfo, GetSaveData and GetSaveData2.
                if (sFlag.Contains("8"))
                {
                     if (chkGoods.Checked)
                     {
                         if (!SynInfo("明细权限3", "t_RightFormDetailOfUser", "F_Name", "F_ColName", "F_UserNum")) return;
                     }
                     else
                     {
                        if (!bIsPage)
                        {
                            if (!GetSaveData("明细权限3", "t_RightFormDetailOfUser", 0)) return;
                        }
                        else
                        {
                            if (!GetSaveData2("明细权限3", "t_RightFormDetailOfUser", 0, "F_Name,F_ColName,F_UserNum", ""))
                                return;
                        }
                     }
                }
                if (sFlag.Contains("a")) if (!UpTable("店铺资料", "t_Shop", "F_ShopNum")) return;
                if (sFlag.Contains("b")) if (!UpTable("收银点资料", "t_ShopFlag", "F_Flag")) return;
                if (sFlag.Contains("c")) if (!UpTable("部门资料", "t_DepartMent", "F_DepartmentNum")) return;
                if (sFlag.Contains("d")) if (!UpTable("地区资料", "t_Area", "F_AreaNum")) return;
                if (sFlag.Contains("e")) if (!UpTable("职位资料", "t_Position", "F_PositionNum")) return;
                if (sFlag.Contains("f")) if (!UpTable("仓库资料", "t_StorageName", "F_StorageNum")) return;
                if (sFlag.Contains("g")) if (!UpTable("员工资料", "t_Employee", "F_EmployeeNum")) return;
                if (sFlag.Contains("h")) if (!UpTable("尺码组资料", "t_SizeGroup", "F_SizeGroupNum")) return;
                if (sFlag.Contains("i")) if (!UpTable("尺码资料", "t_Size", "F_SizeNum")) return;
                if (sFlag.Contains("j")) if (!UpTable("计量单位资料", "t_Unit", "F_UnitNum")) return;
                if (sFlag.Contains("k")) if (!UpTable("优惠券资料", "t_Boon", "F_BoonNum")) return;
                // Shop types have no incremental path and are reloaded in full whenever flag l is
                // set.
                if (sFlag.Contains("l")) if (!GetSaveData("店铺类型资料", "t_ShopType", 0)) return;
                // VIP types and VIP cards are downloaded only when the offline option is checked.
                if (ckEditIsUseOffLine.Checked)
                {
                    if (sFlag.Contains("m")) if (!GetSaveData("VIP类型资料", "t_VIPType", 0)) return;
                    if (sFlag.Contains("n"))
                    {
                        if (chkGoods.Checked)
                        {
                            if (!SynVipClient()) return;
                        }
                        else
                        {
                            if (!bIsPage)
                            {
                                if (!GetSaveData("VIP资料", "t_VIPClient", 0)) return;
                            }
                            else
                            {
                                #region 只要本店的VIP就允许下
                                // With selectOneShop set to 1 and a nonzero iVersionFlag, only
                                // VIPs whose F_SendShop equals this shop ID are fetched.
                                string selOne = POS.Class.SysVar.IniReadValue("System", "selectOneShop", POS.Class.SysVar.sPath + "Set.INI");
                                if (selOne == "1" && POS.Class.SysVar.iVersionFlag != 0)
                                {
                                    // Quotes are doubled because GetSaveData2 places this where
                                    // clause inside a quoted argument of its stored procedure
                                    // call; the count query for t_VIPClient is built separately
                                    // there and does not use this text.
                                    if (!GetSaveData2("VIP资料", "t_VIPClient", 0, "F_VIPNum", "F_Flag = 1 and isnull(F_SendShop,'''')=''" + POS.Class.SysVar.sShopID + "''"))
                                        return;
                                }
                                else
                                {
                                    if (!GetSaveData2("VIP资料", "t_VIPClient", 0, "F_VIPNum", "F_Flag = 1")) return;
                                }
                                #endregion
                            }
                        }
                    }
                }
                // These four tables are reloaded in full on every run that gets this far, whatever
                // the flags or the checkbox say.
                if (!GetSaveData("收付款方式资料", "t_PayType", 0)) return;
                if (!GetSaveData("核算项目类型资料", "t_ItemType", 0)) return;
                if (!GetSaveData("核算项目资料", "t_Item", 0)) return;
                if (!GetSaveData("班次资料", "t_BC", 0)) return;

                if (sFlag.Contains("o")) if (!UpTable("供应商资料", "t_Provider", "F_ProviderNum")) return;
                if (sFlag.Contains("p")) if (!UpTable("客户资料", "t_Client", "F_ClientNum")) return;
                // Styles use UpTable2 so a full download can be paged, ordered by F_StyleNum.
                if (sFlag.Contains("s")) if (!UpTable2("款式资料", "t_Style", "F_StyleNum")) return;
                if (sFlag.Contains("t")) if (!UpTable("颜色资料", "t_Color", "F_ColorNum")) return;
                
                if (sFlag.Contains("u")) if (!UpTable("品牌资料", "t_Brand", "F_BrandNum")) return;
                if (sFlag.Contains("v")) if (!UpTable("区域资料", "t_TypeParent", "F_TypeParentNum")) return;
                if (sFlag.Contains("w")) if (!UpTable("大类资料", "t_TypeGroup", "F_TypeGroupNum")) return;
                if (sFlag.Contains("x")) if (!UpTable("小类资料", "t_Type", "F_TypeNum")) return;
                // Goods, barcodes, prices and unique codes are kept locally when IsLocalData is 1
                // or the offline option is checked.
                string IsLocalData = POS.Class.SysVar.IniReadValue("System", "IsLocalData", POS.Class.SysVar.sPath + "Set.INI");
                if (IsLocalData == "1" || ckEditIsUseOffLine.Checked)
                {
                    #region 本地存
                    if (sFlag.Contains("q"))
                    {
                        // Incremental goods use SynGoods; a full download either clears and
                        // reloads enabled goods through GetSaveDataEx or pages them through
                        // GetSaveData2.
                        if (chkGoods.Checked)
                        {
                            if (!SynGoods()) return;
                        }
                        else
                        {
                            if(!bIsPage)
                            {
                                strDel = "Delete from t_Goods";
                                strSQL = "Select * from t_Goods Where F_Use=1 ";
                                if (!GetSaveDataEx("货品资料", strSQL, strDel)) return;
                            }
                            else
                            {
                                if (!GetSaveData2("货品资料", "t_Goods", 0, "F_GoodsNum", "F_Use=1")) return;
                            }
                        }

                        // Incremental barcodes cover only goods whose F_ReworkDate is at or after
                        // dtStart; SynGoodsEx inserts them and deletes nothing first.
                        if (chkGoods.Checked)
                        {
                            strSQL = "select a.* from t_GoodsDetail a inner join (select F_GoodsNum from t_Goods where F_ReworkDate>='"
                                + dtStart.ToString() + "' and F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum ";
                            if (!SynGoodsEx("最新货品条码", strSQL, "t_GoodsDetail")) return;
                        }
                        else
                        {
                            if (!bIsPage)
                            {
                                strSQL = "select a.* from t_GoodsDetail a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum ";
                                if (!SynGoodsEx("货品条码", strSQL, "t_GoodsDetail")) return;
                            }
                            else
                            {
                                if (!GetSaveData2("货品条码", "t_GoodsDetail", 0, "F_GoodsNum,F_SizeNum", "")) return;
                            }
                        }

                        // Only price rows for this shop are fetched, in both incremental and full
                        // modes.
                        if (chkGoods.Checked)
                        {
                            strSQL = "select a.* from t_GoodsPrice a inner join (select F_GoodsNum from t_Goods where F_ReworkDate>='"
                                + dtStart.ToString() + "' and F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='"
                                + POS.Class.SysVar.sShopID + "'";
                            if (!SynGoodsEx("本店最新价格表", strSQL, "t_GoodsPrice")) return;
                        }
                        else
                        {
                            if (!bIsPage)
                            {
                                strSQL = "select a.* from t_GoodsPrice a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='"
                                    + POS.Class.SysVar.sShopID + "'";
                                if (!SynGoodsEx("本店价格表", strSQL, "t_GoodsPrice")) return;
                            }
                            else
                            {
                                if (!GetSaveData2("本店价格表", "t_GoodsPrice", 0, "F_GoodsNum,F_ShopNum", "")) return;
                            }
                        }

                        // Unique codes are fetched only when the first local t_PosParm row enables
                        // F_UseOnlyCode; that row exists because of the parameter step above.
                        DataSet dslocal = PosData.GetLocalDataSet("select * from t_PosParm");
                        if (Convert.ToBoolean(dslocal.Tables[0].Rows[0]["F_UseOnlyCode"]))
                        {
                            if (chkGoods.Checked)
                            {
                                strSQL = "select a.* from t_GoodsOnlyCode a inner join (select F_GoodsNum from t_Goods where F_ReworkDate>='"
                                    + dtStart.ToString() + "' and F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='"
                                    + POS.Class.SysVar.sShopID + "'";
                                if (!SynGoodsEx("本店最新唯一码", strSQL, "t_GoodsOnlyCode")) return;
                            }
                            else
                            {
                                if (!bIsPage)
                                {
                                    strSQL = "select a.* from t_GoodsOnlyCode a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='"
                                        + POS.Class.SysVar.sShopID + "'";
                                    if (!SynGoodsEx("本店唯一码", strSQL, "t_GoodsOnlyCode")) return;
                                }
                                else
                                {
                                    if (!GetSaveData2("本店唯一码", "t_GoodsOnlyCode", 0, "F_OnlyCode", "")) return;
                                    
                                }
                            }
                        }

                    }
                    else
                    {//删除过程,如果有标记为删除的码则删除本地的码
                        // Without flag q the goods tables are not refreshed, but goods listed
                        // remotely as deleted since dtStart are still removed: their numbers go
                        // into t_GoodsTmp and a join delete drops the matching local goods.
                        string strDelSql = "Select distinct F_GoodsNum from t_Goods_deleted where F_ReworkDate >='" + dtStart.ToString() + "'";
                        DataSet dsDbf = base1.GetRemoteDs(strDelSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                        PosData.ExecuteLocalSQL("Delete From t_GoodsTmp");
                        foreach (DataRow d in dsDbf.Tables[0].Rows)
                        {
                            // Rows filled from a query are Unchanged; SetAdded marks them Added so
                            // the save inserts them into the local table.
                            d.SetAdded();
                        }
                        PosData.SaveLocalData(dsDbf, "Select F_GoodsNum from t_GoodsTmp");
                        PosData.ExecuteLocalSQL("DELETE a.* FROM t_Goods AS a INNER JOIN t_GoodsTmp AS b ON a.F_GoodsNum = b.F_GoodsNum");                        
                    }
                    // After an incremental run, local price rows belonging to other shops are
                    // handed to DoUpDate, which fetches this shop's rows for those goods and
                    // deletes the others.
                    if (chkGoods.Checked)
                    {
                        DataSet dsPriceOther = PosData.GetLocalDataSet("select F_GoodsNum from t_GoodsPrice where F_ShopNum <> '" + POS.Class.SysVar.sShopID + "'");
                        // These returns leave the try early: the finally still re-enables the
                        // buttons, but the completion text is not set and DialogResult stays
                        // unchanged.
                        if (dsPriceOther == null) return;
                        if (dsPriceOther.Tables.Count == 0) return;
                        if (dsPriceOther.Tables[0].Rows.Count > 0)
                        {
                            DoUpDate(dsPriceOther, "t_GoodsPrice");
                        }

                        DataSet dslocal = PosData.GetLocalDataSet("select * from t_PosParm");
                        if (Convert.ToBoolean(dslocal.Tables[0].Rows[0]["F_UseOnlyCode"]))
                        {
                            // Same treatment for unique codes of other shops, only when
                            // F_UseOnlyCode is on.
                            DataSet dsUniqueCodeOther = PosData.GetLocalDataSet("select * from t_GoodsOnlyCode where F_ShopNum <> '" + POS.Class.SysVar.sShopID + "'");
                            if (dsUniqueCodeOther == null) return;
                            if (dsUniqueCodeOther.Tables.Count == 0) return;
                            if (dsUniqueCodeOther.Tables[0].Rows.Count > 0)
                            {
                                DoUpDate(dsUniqueCodeOther, "t_GoodsOnlyCode");
                            }

                        }
                    }

                    #endregion
                }
                #region 将远程库存下载到本地，由前台POS机统计
                // Stock rows are kept locally only with the offline option checked.
                if (ckEditIsUseOffLine.Checked)
                {
                    if (chkGoods.Checked)
                    {
                        // Incremental stock rows are matched on goods, shop, storage and size
                        // before being replaced.
                        if (!SynInfo("本店最新库存资料", "t_StorageGoodsDetail", "F_GoodsNum", "F_ShopNum", "F_StorageNum", "F_SizeNum")) return;
                    }
                    else
                    {
                        // A full stock download clears the whole local table but reads back only
                        // this shop's rows.
                        strDel = "Delete from t_StorageGoodsDetail";
                        strSQL = "Select * from t_StorageGoodsDetail Where F_ShopNum='" + POS.Class.SysVar.sShopID + "'";
                        if (!GetSaveDataEx("本店所有库存资料", strSQL, strDel)) return;
                    }
                }
                #endregion
                // The local month-end table is replaced by remote rows whose YYMM equals the
                // server date as yyyyMM; a server date in the third month of a year gives that
                // year's four digits followed by 03.
                strDel = "Delete from t_StorageCheckMain";
                strSQL = "select YYMM from t_StorageCheckMain Where YYMM='" + dtSvrDate.ToString("yyyyMM") + "'";
                if (!GetSaveDataEx("月结库存资料", strSQL, strDel)) return;

                // With flag y, promotions are synced incrementally or fully for this shop; without
                // it, local promotions are only pruned.
                if (sFlag.Contains("y"))
                {
                    if (chkGoods.Checked)
                    {
                        if (!SynPromSale()) return;
                        
                    }
                    else
                    {
                        if (!SynPromSaleOneShop()) return;
                    }
                }
                else
                {
                    // Without flag y, a full download clears local promotions entirely, while an
                    // incremental one removes only those listed in t_PromSale_deleted since
                    // dtStart.
                    if (dtStart <= Convert.ToDateTime("1900-01-01"))
                    {
                        strSQL = "delete from t_PromSale";
                        PosData.ExecuteLocalSQL(strSQL);   
                    }
                    else
                    {
                        string strDelSql = "Select distinct FAID from t_PromSale_deleted where F_ReworkDate >='" + dtStart.ToString() + "'";
                        DataSet dsDbf = base1.GetRemoteDs(strDelSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                        PosData.ExecuteLocalSQL("Delete From t_PromSaleTmp");
                        foreach (DataRow d in dsDbf.Tables[0].Rows)
                        {
                            d.SetAdded();
                        }
                        PosData.SaveLocalData(dsDbf, "Select FAID from t_PromSaleTmp");
                        PosData.ExecuteLocalSQL("DELETE a.* FROM t_PromSale AS a INNER JOIN t_PromSaleTmp AS b ON a.FAID = b.FAID");                        
                    }
                }

                DataSet dsDown = null;
                // The local t_DownTime row records when the last successful download started on
                // the server clock.
                DataSet dsDownTime = PosData.GetLocalDataSet("select Aid from t_DownTime");
                // A null result or an empty table gets a fresh row with a fixed id, the server
                // time, a fixed early date, the shop ID and the server name three times; an
                // existing table has F_Time updated on every row.
                if (dsDownTime == null)
                {
                    PosData.ExecuteLocalSQL(@"insert into t_DownTime values('1','"
                        + dtSvrDate.ToString() + @"','1890-01-01','"+POS.Class.SysVar.sShopID+@"','"
                        + ServerName + @"','" + ServerName + @"','" + ServerName + @"')");//初始化
                }
                else if (dsDownTime.Tables[0].Rows.Count > 0)
                {
                    PosData.ExecuteLocalSQL("update t_DownTime set F_Time = '"
                        + dtSvrDate.ToString() + "'");
                }

                else
                {
                    PosData.ExecuteLocalSQL(@"insert into t_DownTime values('1','"
                        + dtSvrDate.ToString() + @"','1890-01-01','" + POS.Class.SysVar.sShopID + @"','"
                        + ServerName + @"','" + ServerName + @"','" + ServerName + @"')");//初始化
                }

                #endregion

                // After the downloads the local data is processed by SysClass, first SynData and
                // then SynDataSale, with the program path.
                cl = new POS.Class.SysClass();
                lbFlag.Text = "正在处理本地资料，请稍待...";
                lbFlag.Update();
                cl.SynData(POS.Class.SysVar.sPath);
                cl.SynDataSale(POS.Class.SysVar.sPath);

                // When iConnect is 0 the local print settings are replaced by this shop's remote
                // row; if the query yields nothing, the local table is left empty.
                if (POS.Class.SysVar.iConnect == 0)
                {
                    dsDown = baseClass.GetDs("select * from t_PosPrint where F_ShopNum='" + POS.Class.SysVar.sShopID + "'");
                    PosData.ExecuteLocalSQL("delete from t_PosPrint");
                    if (dsDown != null)
                    {
                        if (dsDown.Tables.Count > 0)
                        {
                            if (dsDown.Tables[0].Rows.Count > 0)
                            {
                                DataSet dsPrint = PosData.GetLocalDataSet("select * from t_PosPrint");
                                // The local table was just emptied, so the imported row is
                                // Rows[0]; ImportRow keeps the Unchanged state from the fill,
                                // hence SetAdded before saving.
                                dsPrint.Tables[0].ImportRow(dsDown.Tables[0].Rows[0]);
                                dsPrint.Tables[0].Rows[0].SetAdded();
                                PosData.SaveLocalData(dsPrint, "select * from t_PosPrint");
                            }
                        }
                    }
                }

                // The bar is filled to Maximum whether or not the step count reached it.
                progress.Value = progress.Maximum;
                // This text doubles as the success marker tested after the finally; changing it
                // here means changing that comparison too.
                lbFlag.Text = "资料下载完成!~";
                lbFlag.Update();
            }
            catch (Exception myEx)
            {
                // Any exception from a step is shown as a message and ends the run without the
                // completion text.
                POS.Class.BaseClass.YcErrMsg(myEx.Message);
            }
            finally
            {
                // Runs on normal completion, on exceptions and on the early returns inside the
                // try, so the inputs are usable again afterwards.
                sbDown.Enabled = true;
                sbCancel.Enabled = true;
                ckEditIsUseOffLine.Enabled = true;
            }
            #endregion
            // Reached only when the try ran to its end or an exception was caught; only the
            // completion text sets DialogResult.
            if (lbFlag.Text == "资料下载完成!~")
            {
                // Setting DialogResult to OK makes FormClosing end the still-running worker
                // without asking the user.
                DialogResult = DialogResult.OK;
                this.Update();
                this.Refresh();
            }
            }
        }

        #region 单表下载资料



        /// <summary>
        /// In incremental mode the single-key sync runs; otherwise the table is reloaded in one
        /// shot, ignoring the paging setting.
        /// </summary>
        private bool UpTable(string sTitle, string sTable, string sField)
        {//基础资料上传
            if (chkGoods.Checked)
            {
                if (!SynInfo(sTitle, sTable, sField)) return false;
            }
            else
            {
                if (!GetSaveData(sTitle, sTable, 0)) return false;
            }
            return true;
        }
        //分页下载表
        private bool UpTable2(string sTitle, string sTable, string sField)
        {//基础资料上传
            // Same as UpTable, except that a full download honours bIsPage and pages through
            // GetSaveData2, using sField as the ordering key.
            if (chkGoods.Checked)
            {
                if (!SynInfo(sTitle, sTable, sField)) return false;
            }
            else
            {
                if (!bIsPage)
                {
                    if (!GetSaveData(sTitle, sTable, 0)) return false;
                }
                else
                {
                    if (!GetSaveData2(sTitle, sTable, 0, sField, ""))
                        return false;
                }
            }
            return true;
        }

        private bool UpTable(string sTitle, string sTable, string sField1, string sField2)
        {//基础资料上传
            // Two-key variant: incremental deletes match on both fields, and full mode reloads the
            // whole table.
            if (chkGoods.Checked)
            {
                if (!SynInfo(sTitle, sTable, sField1, sField2)) return false;
            }
            else
            {
                if (!GetSaveData(sTitle, sTable, 0)) return false;
            }
            return true;
        }

        private bool UpTable(string sTitle, string sTable, string sField1, string sField2, string sField3)
        {//基础资料上传
            // Three-key variant; SynInfo's three-key overload restricts t_RightFormDetailOfUser to
            // this shop's users.
            if (chkGoods.Checked)
            {
                if (!SynInfo(sTitle, sTable, sField1, sField2, sField3)) return false;
            }
            else
            {
                if (!GetSaveData(sTitle, sTable, 0)) return false;
            }
            return true;
        }

        /// <summary>
        /// 直接下载,一次性下载
        /// </summary>
        /// <param name="sTag">下载描述</param>
        /// <param name="sTable">下载的表名</param>
        /// <param name="iFlag">进度条指示标志，为0则前进一步，1则不前进</param>
        /// <returns></returns>
        private bool GetSaveData(string sTag, string sTable, int iFlag)
        {//直接下载
            // Builds the remote query, reads it, clears the local table and inserts every row
            // read; it returns false when the local delete or save reports an error.
            string strSelOne = "";
            string strSql = "select * from " + sTable;
            // Per-user rights are limited to users assigned to this shop in t_PosUserShop.
            if (sTable == "t_RightFormDetailOfUser")
            {
                strSql = "select a.* from t_RightFormDetailOfUser a inner join (Select F_UID from t_PosUserShop Where F_ShopNum='" + POS.Class.SysVar.sShopID + "') b on a.F_UserNum=b.F_UID";
            }
            else if (sTable == "t_VIPClient" && POS.Class.SysVar.iVersionFlag != 0)
            {
                strSelOne = POS.Class.SysVar.IniReadValue("System", "selectOneShop", POS.Class.SysVar.sPath + "Set.INI");
                strSql = "select * from t_VIPClient where F_Flag = 1";
                if(strSelOne == "1")
                    strSql = strSql + " and isnull(F_SendShop,'')='"+POS.Class.SysVar.sShopID+"' ";
            }
            else if (sTable == "t_VIPClient")
            {
                strSql = "select * from t_VIPClient where F_Flag = 1";

            }
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            // The remote read happens before the local delete, so an exception while reading
            // leaves the local table untouched.
            DataSet dsServer = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            // The filtered VIP query is swapped for a plain select of t_VIPClient, so the save is
            // given the whole table rather than the filter.
            if (sTable == "t_VIPClient")
                strSql = "select * from t_VIPClient";
            foreach (DataRow d in dsServer.Tables[0].Rows)
            {
                d.SetAdded();
            }
            string DelSql = "delete from " + sTable;

            // ExecuteLocalSQL and SaveLocalData are treated as succeeding when they return an
            // empty string; any other text is an error.
            if (PosData.ExecuteLocalSQL(DelSql) != "") return false;

            if (PosData.SaveLocalData(dsServer, strSql) == "")
            {
                Application.DoEvents();
                // iFlag 0 advances the bar by one; every shown caller passes 0.
                if (iFlag == 0) progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else
                return false;
        }

        private bool GetSaveData2(string sTag, string sTable, int iFlag, string sField, string sWhereSql)
        {//分页下载
            // Counts the rows, works out the page count, clears the local table and then fetches
            // and inserts one page at a time.
            string strSelOne = "";
            POS.Class.Base baseClass = new POS.Class.Base();
            string strSql = "";
            int iMaxCount = 0;
            int iPage = 0;
            // For the special tables the count query repeats the joins and filters of the page
            // queries below, so the page count matches the rows the pages return.
            if (sTable == "t_RightFormDetailOfUser")
            {
                strSql = "select count(a.F_Name) as F_Count from t_RightFormDetailOfUser a inner join (Select F_UID from t_PosUserShop Where F_ShopNum='" + POS.Class.SysVar.sShopID + "') b on a.F_UserNum=b.F_UID";
            }
            else if (sTable == "t_VIPClient")
            {
                strSelOne = POS.Class.SysVar.IniReadValue("System", "selectOneShop", POS.Class.SysVar.sPath + "Set.INI");
                if (strSelOne == "1" && POS.Class.SysVar.iVersionFlag != 0)
                    strSql = "select count(F_VIPNum) as F_Count from t_VIPClient where F_Flag = 1 and isnull(F_SendShop,'')='" + POS.Class.SysVar.sShopID + "' ";
                else
                    strSql = "select count(F_VIPNum) as F_Count from t_VIPClient where F_Flag = 1 ";
            }
            else
            {//只要有按分页一下载就可以了
                if (sTable == "t_GoodsDetail")
                {
                    strSql = "select count(a.F_GoodsNum) as F_Count from t_GoodsDetail a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum";
                }
                else if (sTable == "t_GoodsPrice")
                {
                    strSql = "select count(a.F_GoodsNum) as F_Count from t_GoodsPrice a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='" + POS.Class.SysVar.sShopID + "'";
                }
                else if (sTable == "t_GoodsOnlyCode")
                {
                    strSql = "select count(a.F_OnlyCode) as F_Count from t_GoodsOnlyCode a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='" + POS.Class.SysVar.sShopID + "'";
                }
                else
                {
                    // Generic case: for t_Goods with F_GoodsNum and F_Use=1 this builds select
                    // count(F_GoodsNum) F_Count from t_Goods where F_Use=1.
                    strSql = "select count(" + sField + ") F_Count from " + sTable;
                    if (sWhereSql.Length > 0)
                        strSql = strSql + " where " + sWhereSql;
                }
            }
            // GetDs runs on the Base object's own connection rather than the remote server and
            // database pair used elsewhere; a null result stops before anything is deleted.
            DataSet ds = baseClass.GetDs(strSql);
            if (ds == null) return false;

            // Ceiling division: 4500 rows at 2000 per page gives 4500 % 2000 = 500, so 4500 / 2000
            // + 1 = 3 pages; 4000 rows give exactly 2; 0 rows give 0 pages and the table is only
            // cleared.
            iMaxCount = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            if (iMaxCount % iPageNum == 0) iPage = iMaxCount / iPageNum;
            else iPage = iMaxCount / iPageNum + 1;
            // The local table is cleared once, after the count succeeds and before the first page,
            // so a failure on a later page leaves it partly filled.
            string sql = "delete from " + sTable;
            if (PosData.ExecuteLocalSQL(sql) != "") return false;
            DataSet dsServer;
            
            // Pages are numbered from 1, and the label shows the current page against the total.
            for (int i = 1; i <= iPage; i++)
            {
                lbFlag.Text = "正在下载" + sTag + "(" + i + "/" + iPage + ")";
                lbFlag.Update();
                if (sTable == "t_RightFormDetailOfUser")
                {     
                    // GetRecordByPageEx receives the page size, the page number, a full select
                    // text and the ordering fields; quotes inside the select are doubled because
                    // it is passed as a string literal.
                    dsServer = baseClass.GetDs("exec GetRecordByPageEx " + iPageNum + "," + i + ",'select a.* from t_RightFormDetailOfUser a inner join (Select F_UID from t_PosUserShop Where F_ShopNum=''"+POS.Class.SysVar.sShopID+"'') b on a.F_UserNum=b.F_UID','"+sField+@"'");
                }                        
                else if(sTable == "t_GoodsDetail")
                {                    
                    dsServer = baseClass.GetDs("exec GetRecordByPageEx " + iPageNum + "," + i + ",'select a.* from t_GoodsDetail a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum','" + sField + @"'");
                }
                else if (sTable == "t_GoodsPrice")
                {
                    dsServer = baseClass.GetDs("exec GetRecordByPageEx " + iPageNum + "," + i + ",'select a.* from t_GoodsPrice a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum=''" + POS.Class.SysVar.sShopID + "''','" + sField + @"'");
                }
                else if (sTable == "t_GoodsOnlyCode")
                {                    
                        dsServer = baseClass.GetDs("exec GetRecordByPageEx " + iPageNum + "," + i + ",'select a.* from t_GoodsOnlyCode a inner join (select F_GoodsNum from t_Goods where F_Use=1) b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum=''" + POS.Class.SysVar.sShopID + "''','" + sField + @"'");
                }
                else
                {
                    // GetRecordByPage receives the page size, the page number, the column list,
                    // the table, the ordering field and the where clause.
                    dsServer = baseClass.GetDs("exec GetRecordByPage " + iPageNum + "," + i + ",'*','" + sTable + "','" + sField + "','" + sWhereSql + "'");

                }
                foreach (DataRow d in dsServer.Tables[0].Rows)
                {
                    d.SetAdded();
                }
                strSql = "select * from " + sTable;
                // For prices and barcodes the save select matches no rows, giving only the table's
                // columns; other tables use the full table select.
                if (sTable == "t_GoodsPrice" || sTable == "t_GoodsDetail") strSql += " where 1=2";
                if (PosData.SaveLocalData(dsServer, strSql) != "") return false;
            }
            Application.DoEvents();
            // The bar advances once per table, not once per page.
            if (iFlag == 0) progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }

        private bool GetSaveDataEx(string sTag, string strSQL, string strDelSQL)
        {//按条件查询的下载
            // The caller's query both reads the remote rows and serves as the save select, and the
            // caller's delete statement clears the local rows after the read.
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet dsServer = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsServer.Tables[0].Rows)
            {
                d.SetAdded();
            }
            if (PosData.ExecuteLocalSQL(strDelSQL) != "") return false;
            if (PosData.SaveLocalData(dsServer, strSQL) == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            else
                return false;
        }
        
        //下载所有门店的库存情况
        private bool SynAllGoodsStorage()
        {//同步货品库存表资料
            // Walks the shops in local t_Shop and replaces each shop's local stock rows with the
            // remote ones, stopping at the first failing delete or save.
            POS.Class.Base myBase = new POS.Class.Base();
            dsShop = PosData.GetLocalDataSet("SELECT F_ShopNum, F_ShopName FROM t_Shop ");
            foreach (DataRow d in dsShop.Tables[0].Rows)
            {
                string strSql = "Select * from t_StorageGoodsDetail Where F_ShopNum='" + d["F_ShopNum"].ToString() + "'";
                lbFlag.Text = "正在下载门店:[" + d["F_ShopNum"].ToString() + "]的货品库存表";
                lbFlag.Update();
                DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d2 in dsDbf.Tables[0].Rows)
                {
                    d2.SetAdded();
                }
                string strDelSql = "Delete from t_StorageGoodsDetail Where F_ShopNum='" + d["F_ShopNum"].ToString() + "'";
                if (PosData.ExecuteLocalSQL(strDelSql) != "") return false;
                if (PosData.SaveLocalData(dsDbf, strSql) != "") return false;

            }
            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }

        private bool SynVipClient()
        {//同步VIP卡资料
            // Reads VIPs changed since dtStart whose F_Flag is not zero, a null flag counting as
            // zero, and narrows them to this shop under the same selectOneShop rule as the full
            // download.
            string strSql = "Select * from t_VIPClient Where isnull(F_Flag,0) <>0 and F_ReworkDate >='" + dtStart.ToString() +"'";
            string sSelOne = POS.Class.SysVar.IniReadValue("System", "selectOneShop", POS.Class.SysVar.sPath + "Set.INI");
            if (sSelOne == "1" && POS.Class.SysVar.iVersionFlag != 0)
                strSql = strSql + " and isnull(F_SendShop,'')='" + POS.Class.SysVar.sShopID+"' ";
            lbFlag.Text = "正在同步VIP卡资料";
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            // The VIP numbers go into t_TmpNum, and a join delete removes the local copies of
            // those VIPs before the new rows are inserted.
            PosData.ExecuteLocalSQL("Delete From t_TmpNum");
            DataSet ds = PosData.GetLocalDataSet("Select F_Num from t_TmpNum");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["F_Num"] = d["F_VIPNum"];
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select F_Num from t_TmpNum");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_VIPClient AS a INNER JOIN t_TmpNum AS b ON a.F_VIPNum = b.F_Num");
            // A select matching no rows gives the save the table's columns, so the rows marked
            // Added are inserted.
            if (PosData.SaveLocalData(dsDbf, "Select * from t_VIPClient Where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }

        private bool SynInfo(string sTag, string strtable, string strNum)
        {
            // Incremental single-key sync: with key K changed remotely, K is written to t_TmpNum,
            // the join delete removes the old local K, and the fresh K row is inserted.
            string strSql = "select * from " + strtable + " where F_ReworkDate >='" + dtStart.ToString() + "'";
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            // The key table is cleared before use so keys from an earlier step do not delete rows
            // here.
            PosData.ExecuteLocalSQL("Delete From t_TmpNum");
            DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            DataSet ds = PosData.GetLocalDataSet("Select F_Num from t_TmpNum");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["F_Num"] = d[strNum];
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select F_Num from t_TmpNum");
            // The delete joins the target table to the key table on the key column, removing only
            // rows that are about to be re-inserted.
            strSql = "DELETE a.* FROM " + strtable + " AS a INNER JOIN t_TmpNum AS b ON a." + strNum + " = b.F_Num";
            PosData.ExecuteLocalSQL(strSql);
            // Only the result of this final save decides the return value; the results of the
            // key-table save and the delete are not checked.
            if (PosData.SaveLocalData(dsDbf, "select * from " + strtable + " Where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }

        private bool SynInfo(string sTag, string strtable, string strNum1, string strNum2)
        {
            // Two-key variant: both key values are stored as text in F1 and F2 of t_TmpNum2, and
            // the delete matches on both.
            string strSql = "select * from " + strtable + " where F_ReworkDate >='" + dtStart.ToString() + "'";
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            //删除后插入会方便许多
            POS.Class.Base myBase = new POS.Class.Base();
            PosData.ExecuteLocalSQL("Delete From t_TmpNum2");
            DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            DataSet ds = PosData.GetLocalDataSet("Select * from t_TmpNum2");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["F1"] = d[strNum1].ToString();
                dr["F2"] = d[strNum2].ToString();
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select * from t_TmpNum2");
            strSql = "DELETE a.* FROM " + strtable + " AS a INNER JOIN t_TmpNum2 AS b ON a." + strNum1 + "=b.F1 and a." + strNum2 + "=b.F2";
            PosData.ExecuteLocalSQL(strSql);
            if (PosData.SaveLocalData(dsDbf, "select * from " + strtable + " Where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }

        private bool SynInfo(string sTag, string strtable, string strNum1, string strNum2, string strNum3, string strNum4)
        {
            // Four-key variant using t_TmpNum4, used for stock rows keyed by goods, shop, storage
            // and size.
            string strSql = "select * from " + strtable + " where F_ReworkDate >='" + dtStart.ToString() + "'";
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            PosData.ExecuteLocalSQL("Delete From t_TmpNum4");
            DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            DataSet ds = PosData.GetLocalDataSet("Select * from t_TmpNum4");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["F1"] = d[strNum1].ToString();
                dr["F2"] = d[strNum2].ToString();
                dr["F3"] = d[strNum3].ToString();
                dr["F4"] = d[strNum4].ToString();
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select * from t_TmpNum4");
            strSql = "DELETE a.* FROM " + strtable + " AS a INNER JOIN t_TmpNum4 AS b ON a." + strNum1 + "=b.F1 and a." + strNum2 + "=b.F2 and a." + strNum3 + "=b.F3 and a." + strNum4 + "=b.F4";
            PosData.ExecuteLocalSQL(strSql);
            if (PosData.SaveLocalData(dsDbf, "select * from " + strtable + " Where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }
        private bool SynInfo(string sTag, string strtable, string strNum1, string strNum2,string strNum3)
        {
            // Three-key variant using t_TmpNum3; t_RightFormDetailOfUser is further limited to
            // users assigned to this shop.
            string strSql = "select * from " + strtable + " where F_ReworkDate >='" + dtStart.ToString() + "'";
            if (strtable == "t_RightFormDetailOfUser")
            {
                strSql = "select a.* from t_RightFormDetailOfUser a inner join (Select F_UID from t_PosUserShop Where F_ShopNum='" + POS.Class.SysVar.sShopID + "') b on a.F_UserNum=b.F_UID Where a.F_ReworkDate >='" + dtStart.ToString() + "'";
            }
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            PosData.ExecuteLocalSQL("Delete From t_TmpNum3");
            DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            DataSet ds = PosData.GetLocalDataSet("Select * from t_TmpNum3");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["F1"] = d[strNum1].ToString();
                dr["F2"] = d[strNum2].ToString();
                dr["F3"] = d[strNum3].ToString();
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select * from t_TmpNum3 Where 1=2");
            strSql = "DELETE a.* FROM " + strtable + " AS a INNER JOIN t_TmpNum3 AS b ON a." + strNum1 + "=b.F1 and a." + strNum2 + "=b.F2 and a." + strNum3 + "=b.F3";
            PosData.ExecuteLocalSQL(strSql);
            if (PosData.SaveLocalData(dsDbf, "select * from " + strtable + " Where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }
        private bool SynGoods()
        {//同步货品资料
            // Runs three passes over local t_Goods through t_GoodsTmp: remove goods marked deleted
            // remotely, remove goods currently disabled, then replace goods changed since dtStart.
            lbFlag.Text = "正在同步货品资料";
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();

            //先删除标记的码
            string strDeletePm = "Select distinct F_GoodsNum from t_Goods_deleted where F_ReworkDate >='" + dtStart.ToString() + "'";
            // Goods listed in t_Goods_deleted since dtStart are copied into t_GoodsTmp and then
            // deleted locally by join.
            DataSet dsDbf = myBase.GetRemoteDs(strDeletePm, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            PosData.ExecuteLocalSQL("Delete From t_GoodsTmp");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }
            PosData.SaveLocalData(dsDbf, "Select F_GoodsNum from t_GoodsTmp");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_Goods AS a INNER JOIN t_GoodsTmp AS b ON a.F_GoodsNum = b.F_GoodsNum");            
            
            //需要先删除未启用的数据，以防止被替换后没有启用
            PosData.ExecuteLocalSQL("Delete From t_GoodsTmp");
            // Disabled goods are read through GetDs, and their local rows are removed even when
            // they have not changed since dtStart.
            DataSet dsUnUse = myBase.GetDs("Select F_GoodsNum from t_Goods where F_Use=0");
            foreach(DataRow d in dsUnUse.Tables[0].Rows)d.SetAdded();
            PosData.SaveLocalData(dsUnUse, "Select F_GoodsNum from t_GoodsTmp");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_Goods AS a INNER JOIN t_GoodsTmp AS b ON a.F_GoodsNum = b.F_GoodsNum");

            //下载对应修改的数据
            strDeletePm = "Select * from t_Goods where F_ReworkDate >='" + dtStart.ToString() + "' and F_Use=1";
            // Only enabled goods changed since dtStart are fetched; their numbers fill t_GoodsTmp
            // so the old local copies can be deleted first.
            dsDbf = myBase.GetRemoteDs(strDeletePm, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            PosData.ExecuteLocalSQL("Delete From t_GoodsTmp");
            DataSet ds = PosData.GetLocalDataSet("Select F_GoodsNum from t_GoodsTmp");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["F_GoodsNum"] = d["F_GoodsNum"];
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select F_GoodsNum from t_GoodsTmp");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_Goods AS a INNER JOIN t_GoodsTmp AS b ON a.F_GoodsNum = b.F_GoodsNum");
            // The changed goods are inserted through a select matching no rows, so the save gets
            // the table's columns.
            if (PosData.SaveLocalData(dsDbf, "select * from t_Goods Where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }
        private bool SynGoodsEx(string sTag, string strSQL, string strTable)
        {//带条件的同步货品资料2个表：t_GoodsDetail扫描码表，t_Goods货品资料
            // Reads the rows chosen by the caller's query and inserts them into the named table;
            // nothing is deleted first, so any rows already stored stay.
            lbFlag.Text = "正在下载" + sTag;
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet dsServer = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsServer.Tables[0].Rows)
            {
                d.SetAdded();
            }
            if (PosData.SaveLocalData(dsServer, "select * from " + strTable + " where 1=2") == "")
            {
                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }
        //下载所有门店的价格情况
        private bool SynAllGoodsPrice()
        {//同步货品价格表资料
            // For each local shop, inserts the prices of goods changed since dtStart, stopping at
            // the first failing save.
            POS.Class.Base myBase = new POS.Class.Base();
            dsShop = PosData.GetLocalDataSet("SELECT F_ShopNum, F_ShopName FROM t_Shop ");//下载所有门店的价格
            foreach (DataRow d in dsShop.Tables[0].Rows)
            {
                string strSql = "select * from t_GoodsPrice where F_GoodsNum in " +
                        @" (select F_GoodsNum from t_Goods where F_ReworkDate>='"
                        + dtStart.ToString() + "') and F_ShopNum='" + d["F_ShopNum"].ToString() + "'";
                lbFlag.Text = "正在下载门店:[" + d["F_ShopNum"].ToString() + "]的货品价格表";
                lbFlag.Update();
                DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d2 in dsDbf.Tables[0].Rows)
                {
                    d2.SetAdded();
                }
                if (PosData.SaveLocalData(dsDbf, "select * from t_GoodsPrice Where 1=2") != "") return false;
            }
            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }
        //下载所有门店的价格情况
        private bool GetAllGoodsPrice()
        {//下载货品价格表所有门店的
            // For each local shop, inserts every remote price row of that shop, with no prior
            // delete.
            POS.Class.Base myBase = new POS.Class.Base();
            dsShop = PosData.GetLocalDataSet("SELECT F_ShopNum, F_ShopName FROM t_Shop ");
            foreach (DataRow d in dsShop.Tables[0].Rows)
            {
                string strSql = "select * from t_GoodsPrice where F_ShopNum='" + d["F_ShopNum"].ToString() + "'";
                lbFlag.Text = "正在下载门店:[" + d["F_ShopNum"].ToString() + "]的货品价格表";
                lbFlag.Update();
                DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d2 in dsDbf.Tables[0].Rows)
                {
                    d2.SetAdded();
                }
                if (PosData.SaveLocalData(dsDbf, "select * from t_GoodsPrice Where 1=2") != "") return false;
            }
            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }

        private bool SynPromSale()
        {//同步促销资料
            // Syncs this shop's promotions: prunes removed and disabled ones, replaces changed
            // headers by FAID, then appends their child rows.
            lbFlag.Text = "正在同步促销资料";
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet dsDbf = null;
            string strSql = "";
            //先删除被标记为删除的单据
            if (dtStart <= Convert.ToDateTime("1900-01-01"))
            {
                // A full download clears every local promotion header before fetching.
                strSql = "delete from t_PromSale";
                PosData.ExecuteLocalSQL(strSql);   
            }
            else
            {
                // Promotions listed in t_PromSale_deleted since dtStart are removed locally
                // through t_PromSaleTmp.
                string strDeletePm = "Select distinct FAID from t_PromSale_deleted where F_ReworkDate >='" + dtStart.ToString() + "'";
                dsDbf = myBase.GetRemoteDs(strDeletePm, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                PosData.ExecuteLocalSQL("Delete From t_PromSaleTmp");
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }
                PosData.SaveLocalData(dsDbf, "Select FAID from t_PromSaleTmp");
                PosData.ExecuteLocalSQL("DELETE a.* FROM t_PromSale AS a INNER JOIN t_PromSaleTmp AS b ON a.FAID = b.FAID");
                // Promotions of this shop that are now disabled (FUse 0) are read so they can be
                // removed locally.
                strSql = @"Select a.FAID from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') 
b on a.FAID=b.FAID Where a.FUse=0 ";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                // Starting with where 1=2 lets each FAID be appended as an or term; FAIDs 5 and 9
                // give delete from t_PromSale where 1=2 or FAID=5 or FAID=9, and no rows deletes
                // nothing.
                strSql = "delete from t_PromSale where 1=2 ";
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                    strSql += @" or FAID=" + d["FAID"].ToString();
                PosData.ExecuteLocalSQL(strSql);
                dsDbf.Dispose();
            }

            //----下载促销单据-----            
            strSQL = @"Select a.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            // Enabled promotions of this shop changed since dtStart; this uses the shared strSQL
            // field rather than a local string.
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            //先删除标的ID
            PosData.ExecuteLocalSQL("Delete From t_PromSaleTmp");
            // Their FAIDs fill t_PromSaleTmp so the old local headers are deleted before the new
            // ones are inserted.
            DataSet ds = PosData.GetLocalDataSet("Select FAID from t_PromSaleTmp");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["FAID"] = d["FAID"];
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select FAID from t_PromSaleTmp");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_PromSale AS a INNER JOIN t_PromSaleTmp AS b ON a.FAID = b.FAID");
            //下载完成
            if (PosData.SaveLocalData(dsDbf, "select * from t_PromSale Where 1=2") != "") return false;    

            //----下载参与门店-----            
            strSQL = @"Select b.* from t_PromSale a inner join
(Select FAID,FShopNum FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            // Department rows are limited to this shop by the subquery and are appended without
            // deleting existing ones.
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }

            if (PosData.SaveLocalData(dsDbf, "select * from t_PromSaleDept Where 1=2") != "") return false;

            //----下载买赠货品-----            
            strSQL = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromMode1Goods c on b.FAID=c.FAID 
 Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            // Each child table below is read through the same join on this shop's enabled, changed
            // promotions and appended; any failing save stops the sync.
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }

            if (PosData.SaveLocalData(dsDbf, "select * from t_PromMode1Goods Where 1=2") != "") return false;

            //----下载折扣折让货品-----            
            strSQL = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromSaleGoods c on b.FAID=c.FAID 
 Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }

            if (PosData.SaveLocalData(dsDbf, "select * from t_PromSaleGoods Where 1=2") != "") return false;

            //----下载满赠货品-----            
            strSQL = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromOtherGoods c on b.FAID=c.FAID
 Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }

            if (PosData.SaveLocalData(dsDbf, "select * from t_PromOtherGoods Where 1=2") != "") return false;

            //-----下载促销满减货品-----          
            strSQL = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromSale5Goods c on b.FAID=c.FAID
 Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }

            if (PosData.SaveLocalData(dsDbf, "select * from t_PromSale5Goods Where 1=2") != "") return false;

            //-----下载促销费用货品-----          
            strSQL = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromSale6Goods c on b.FAID=c.FAID
 Where a.FUse=1 and a.F_ReworkDate>='" + dtStart.ToString() + "'";
            dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }

            if (PosData.SaveLocalData(dsDbf, "select * from t_PromSale6Goods Where 1=2") != "") return false;

            // The whole promotion sync counts as one step on the bar.
            Application.DoEvents();
            progress.Value = progress.Value + 1;
            progress.Update();
            return true;
        }

        private bool SynPromSaleOneShop()
        {
            // Reads every enabled promotion of this shop regardless of date, then replaces the
            // local headers by FAID and appends the child rows.
            string strSql = @"Select a.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID Where a.FUse=1";
            lbFlag.Text = "正在同步促销资料";
            lbFlag.Update();
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);

            // Only on a full download are all local headers cleared first; otherwise headers of
            // other promotions stay.
            if (dtStart <= Convert.ToDateTime("1900-01-01"))
            {
                strSql = "delete from t_PromSale";
                PosData.ExecuteLocalSQL(strSql);
            }



            PosData.ExecuteLocalSQL("Delete From t_PromSaleTmp");
            DataSet ds = PosData.GetLocalDataSet("Select FAID from t_PromSaleTmp");
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
                DataRow dr = ds.Tables[0].NewRow();
                dr["FAID"] = d["FAID"];
                ds.Tables[0].Rows.Add(dr);
            }
            PosData.SaveLocalData(ds, "Select FAID from t_PromSaleTmp");
            PosData.ExecuteLocalSQL("DELETE a.* FROM t_PromSale AS a INNER JOIN t_PromSaleTmp AS b ON a.FAID = b.FAID");

            // Child rows are fetched only after the header save succeeds; a failed header save
            // returns false.
            if (PosData.SaveLocalData(dsDbf, "select * from t_PromSale Where 1=2") == "")
            {
                strSql = @"Select b.* from t_PromSale a inner join
(Select FAID,FShopNum FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID Where a.FUse=1";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }

                if (PosData.SaveLocalData(dsDbf, "select * from t_PromSaleDept Where 1=2") != "") return false;

                strSql = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromMode1Goods c on b.FAID=c.FAID 
 Where a.FUse=1";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }

                if (PosData.SaveLocalData(dsDbf, "select * from t_PromMode1Goods Where 1=2") != "") return false;

                strSql = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromSaleGoods c on b.FAID=c.FAID 
 Where a.FUse=1";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }

                if (PosData.SaveLocalData(dsDbf, "select * from t_PromSaleGoods Where 1=2") != "") return false;

                strSql = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromOtherGoods c on b.FAID=c.FAID
 Where a.FUse=1";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }

                if (PosData.SaveLocalData(dsDbf, "select * from t_PromOtherGoods Where 1=2") != "") return false;

                strSql = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromSale5Goods c on b.FAID=c.FAID 
 Where a.FUse=1";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }

                if (PosData.SaveLocalData(dsDbf, "select * from t_PromSale5Goods Where 1=2") != "") return false;

                strSql = @"Select c.* from t_PromSale a inner join
(Select FAID FROM t_PromSaleDept Where FShopNum='" + POS.Class.SysVar.sShopID + @"') b
on a.FAID=b.FAID inner join t_PromSale6Goods c on b.FAID=c.FAID 
 Where a.FUse=1";
                dsDbf = myBase.GetRemoteDs(strSql, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
                foreach (DataRow d in dsDbf.Tables[0].Rows)
                {
                    d.SetAdded();
                }

                if (PosData.SaveLocalData(dsDbf, "select * from t_PromSale6Goods Where 1=2") != "") return false;

                Application.DoEvents();
                progress.Value = progress.Value + 1;
                progress.Update();
                return true;
            }
            return false;
        }
        #endregion

        //本类的消息处理部分
        //开始同步，或取消同步
        private void sbCancel_Click(object sender, EventArgs e)
        {//取消按键
            // Closing goes through FormClosing, which may prompt while a download thread is
            // running.
            Close();
        }

        /// <summary>
        /// Download worker; it stays null until the first download and is checked by the Ctrl+F8
        /// handler and FormClosing.
        /// </summary>
        private Thread t;
        /// <summary>
        /// 开线程执行数据下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sbDown_Click(object sender, EventArgs e)
        {//下载按键
            // Inputs are disabled so the start date and modes cannot change while SynData reads
            // them.
            sbDown.Enabled = false;
            DStart.Enabled = false;
            chkGoods.Enabled = false;
            ckEditIsUseOffLine.Enabled = false;
            t = new Thread(new ThreadStart(SynData));
            // The worker opens modal forms and message boxes, and WinForms expects such UI to run
            // on a single-threaded apartment thread.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }
        /// <summary>
        /// 最初始化页面，从config ini中读如变量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownDataNew_Load(object sender, EventArgs e)
        {
            // An empty t_DownTime means no download has finished, so the start is set to the
            // 1890-01-01 sentinel.
            DataSet dsDown = PosData.GetLocalDataSet("select * from t_DownTime");
            if (dsDown.Tables[0].Rows.Count == 0)
                dtStart = Convert.ToDateTime("1890-01-01");
            else
                dtStart = Convert.ToDateTime(dsDown.Tables[0].Rows[0]["F_Time"]);
            DStart.DateTime = dtStart;

            // Unchecking here fires chkGoods_CheckedChanged, which moves the picker to the
            // sentinel date as well.
            if (dtStart < Convert.ToDateTime("1900-01-01")) chkGoods.Checked = false;

            // The offline option is only switched on from Set.INI; a value other than 1 leaves the
            // designer's unchecked state.
            string strOffLine = POS.Class.SysVar.IniReadValue("Database", "UseOffLine", POS.Class.SysVar.sPath + "Set.INI");
            if (strOffLine == "1") ckEditIsUseOffLine.Checked = true;
            string strIsPage = POS.Class.SysVar.IniReadValue("Page", "IsPage", POS.Class.SysVar.sPath + "Set.INI");
            if (strIsPage == "1") bIsPage = true;
            else bIsPage = false;
            string strPageNum = POS.Class.SysVar.IniReadValue("Page", "PageNum", POS.Class.SysVar.sPath + "Set.INI");
            // A valid integer such as 500 gives 500 rows per page; an empty or non-numeric value
            // falls back to 2000.
            if (POS.Class.SysVar.IsInt(strPageNum) && strPageNum.Length > 0)
                iPageNum = Convert.ToInt32(strPageNum);
            else iPageNum = 2000;
        }
        /// <summary>
        /// 快捷键设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmDownDataNew_KeyDown(object sender, KeyEventArgs e)
        {//键盘划过时
            // F1 opens the help form for this form's name.
            if (e.KeyCode == Keys.F1)
            {
                //显示帮助信息
                
                POS.frmHelpMe myHelp = new POS.frmHelpMe();
                myHelp.strName = this.Name;
                myHelp.ShowDialog();
                myHelp.Dispose();
                
            }
            else if (e.Control && e.KeyCode == Keys.F8)
            {//恢复正常操作
                // Ctrl+F8 unlocks the date, mode and offline inputs only when no download thread
                // is alive.
                if (t != null)
                {
                    if (t.IsAlive) return;
                }
                DStart.Enabled = true;
                chkGoods.Enabled = true;
                ckEditIsUseOffLine.Enabled = true;
            }
        }
        //断网情况下自动下载
        private void frmDownDataNew_Shown(object sender, EventArgs e)
        {
            // With AutoDown set to 1 the download starts as soon as the form is shown, as if the
            // button had been pressed.
            string strAuto = POS.Class.SysVar.IniReadValue("Database", "AutoDown", POS.Class.SysVar.sPath + "Set.INI");
            if (strAuto == "1")
                sbDown_Click(null, null);
        }

        private void chkGoods_CheckedChanged(object sender, EventArgs e)
        {//下载最新资料，会越发后面开始下载
            // Unchecking moves the picker to the sentinel so the next run is a full download;
            // checking restores dtStart, which holds the loaded time or the value used by the last
            // run.
            if (!chkGoods.Checked)
                DStart.DateTime = Convert.ToDateTime("1890-01-01");
            else
                DStart.DateTime = dtStart;
        }

        private void frmDownDataNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the shared reference to this form kept in frmPos.
            POS.frmPos.myDownData = null;
        }

        private void frmDownDataNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no download started the method returns here, so the offline setting is written
            // back only after a download has been started.
            if (t == null) return;
            if (t.IsAlive)
            {
                // The worker is paused while the close is decided and resumed on every branch
                // before it is aborted or left running.
                t.Suspend();
                // A finished run sets DialogResult to OK, so the worker is ended without asking.
                if (DialogResult == DialogResult.OK)
                {
                    t.Resume();
                    t.Abort();
                }
                else if (POS.Class.BaseClass.YcMsgBox2("你要中止当前的操作吗？") == DialogResult.No)
                {
                    // Answering No resumes the worker and cancels the close.
                    t.Resume();
                    e.Cancel = true;
                }
                else
                {
                    // Answering Yes resumes the worker and then aborts it.
                    t.Resume();
                    t.Abort();
                }
            }
            string sOffLine = "0";
            if (ckEditIsUseOffLine.Checked) sOffLine = "1";
            // Saves the offline checkbox as 1 or 0 to Set.INI under Database/UseOffLine.
            POS.Class.SysVar.IniWriteValue("Database", "UseOffLine", sOffLine, POS.Class.SysVar.sPath + "Set.INI");
        }

        private void DoUpDate(DataSet dsPrice, string strUpTab)
        {
            // The key table is named after the shop, so shop ID S01 gives t_S01.
            string TmpTab = "t_" + POS.Class.SysVar.sShopID;
            // Any table of that name is dropped and recreated with one goods-number column through
            // ExecutePosSQL; a non-empty result stops the method.
            string strCreateSql = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].["+TmpTab+"]')  and OBJECTPROPERTY(id, N'IsUserTable') = 1 )drop table " + TmpTab + " Create table  " + TmpTab + " (F_GoodsNum varchar(20) )";
            if (PosData.ExecutePosSQL(strCreateSql) != "") return;
            DataSet dsOther = PosData.GetPosDataSet("select * from " + TmpTab);

            // Copies the goods numbers of the other-shop rows into the key table.
            foreach (DataRow d in dsPrice.Tables[0].Rows)
            {
                DataRow dr = dsOther.Tables[0].NewRow();
                dr["F_GoodsNum"] = d["F_GoodsNum"];
                dsOther.Tables[0].Rows.Add(dr);
            }
            if (PosData.SavePosData(dsOther, "select * from " + TmpTab) != "") return;
            dsOther.Dispose();
            string strSaveSql;
            if (strUpTab == "t_GoodsPrice")
            {
                // Fetches this shop's prices for those goods from the remote database, then drops
                // the key table and deletes the local price rows of other shops.
                strSQL = "select a.* from t_GoodsPrice a inner join (select F_GoodsNum from "
                            + TmpTab + ") b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='" + POS.Class.SysVar.sShopID + "'";
                if (!SynGoodsPrice(strSQL, strUpTab)) return;

                PosData.ExecutePosSQL("Drop table " + TmpTab);
                PosData.ExecuteLocalSQL("delete from t_GoodsPrice where F_ShopNum <> '" + POS.Class.SysVar.sShopID + "'");
            }
            else if (strUpTab == "t_GoodsOnlyCode")
            {
                // For unique codes, the other shops' local rows are deleted first and this shop's
                // rows for the same goods are read through GetPosDataSet.
                if (PosData.ExecuteLocalSQL("delete from t_GoodsOnlyCode where F_ShopNum <> '" + POS.Class.SysVar.sShopID + "'") != "") return;
                strSQL = "select a.* from t_GoodsOnlyCode a inner join (select F_GoodsNum from "
                            + TmpTab + ") b on a.F_GoodsNum =b.F_GoodsNum Where a.F_ShopNum='" + POS.Class.SysVar.sShopID + "'";
                dsOther = PosData.GetPosDataSet(strSQL);//先查出哪些是我要的码，
                foreach (DataRow d in dsOther.Tables[0].Rows) d.SetAdded();//送入本地库中
                strSaveSql = "select * from t_GoodsOnlyCode Where 1=2";
                // If inserting the fetched codes fails, the removed rows held in dsPrice are
                // marked Added and inserted again, restoring what was just deleted.
                if (PosData.SaveLocalData(dsOther, strSaveSql) != "")
                {
                    foreach (DataRow d in dsPrice.Tables[0].Rows)
                    {
                        d.SetAdded();
                    }
                    PosData.SaveLocalData(dsPrice, strSaveSql);
                }
                PosData.ExecutePosSQL("Drop table " + TmpTab);                
            }

        }

        private bool SynGoodsPrice(string strSQL, string strTab)
        {
            // Reads the caller's query from the remote database and inserts the rows into the
            // named table through a select matching no rows.
            POS.Class.Base myBase = new POS.Class.Base();
            DataSet dsDbf = myBase.GetRemoteDs(strSQL, POS.Class.SysVar.sRemotServer, POS.Class.SysVar.sRemotDB);
            foreach (DataRow d in dsDbf.Tables[0].Rows)
            {
                d.SetAdded();
            }
            if (PosData.SaveLocalData(dsDbf, "select * from " + strTab + " where 1=2") == "")
                return true;            
            return false;
        }

    }
}
