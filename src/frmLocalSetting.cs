/*
 * Shows a modal dialog that loads this workstation's printing, cash box, LED, payment hotkey, SMS,
 * offline network detection and startup options from Set.INI under SysVar.sPath, and writes them
 * back. On Load it fills the installed printer list, enables the day-end SMS box by user right,
 * and has LoadSettings copy the stored values into the controls. It then fills the mobile prefix
 * list that VerifyTel needs. OK or F5 runs SaveSettings, which checks the SMS recipient grid
 * before writing any key and copies several values into SysVar fields, so other code sees them
 * without rereading the file. The Windows default printer is changed through a WMI printer query
 * taken when the form is constructed.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using POS.Class;
using System.Drawing.Printing;
using System.Management;
using System.Data;

namespace POS
{
    /// <summary>
    /// frmLocalSetting 的摘要说明。
    /// </summary>
    public class frmLocalSetting : BaseClass.frmDialog
    {
        private DevExpress.XtraEditors.SimpleButton smpBtnEsc;
        private DevExpress.XtraEditors.SimpleButton smpBtnOK;
        private DevExpress.XtraEditors.CheckEdit chkCashBox;
        private DevExpress.XtraEditors.CheckEdit chkSetLED;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;
        private DevExpress.XtraNavBar.NavBarItem navBarItem2;
        private DevExpress.XtraNavBar.NavBarItem navBarItem3;
        private DevExpress.XtraNavBar.NavBarItem navBarItem4;
        private DevExpress.XtraNavBar.NavBarItem navBarItem5;
        private GroupBox groupBox1;
        private Button btnSet;
        /// <summary>
        /// Runs the static Win32_Printer searcher once per form instance, at construction;
        /// DoUpdateDefaultPrinter walks this collection and Dispose releases it.
        /// </summary>
        private ManagementObjectCollection queryCollection = query.Get();
        private Panel panel3;
        private Label label4;
        private PictureBox pictureBox1;
        private Panel panel1;
        private CheckEdit ckStartPrint;
        private Label lblPrintModel;
        /// <summary>
        /// Index 0 is Windows-driver printing and index 1 driverless printing; the index itself is
        /// stored as PrintMode, and changing it swaps which printer controls are shown.
        /// </summary>
        private ComboBox ckBoxPrintModel;
        /// <summary>
        /// Filled with installed printer names on Load; the selected name is the printer
        /// DoUpdateDefaultPrinter makes the Windows default.
        /// </summary>
        private ComboBox ckBoxCtrlPrint;
        private Label lblCtrPrint;
        /// <summary>
        /// Ports LPT1 to COM5, saved as index plus one, so COM1 at index 5 is written as LPT=6 and
        /// read back as 6 - 1 = 5.
        /// </summary>
        private ComboBox ckBoxPrintdk;
        private Label lblPritdk;
        /// <summary>
        /// Copies one to five, saved in the Copy key as index plus one.
        /// </summary>
        private ComboBox ckBoxServings;
        private CheckEdit ckEdPreview;
        private Label lblServings;
        private TabPage tabPage1;
        private GroupBox GPNoCtrlPrint;
        private Label lblWidth;
        private RadioButton radBtn2;
        private RadioButton radBbt1;
        private GroupBox gpBoxOther;
        private TabPage tabPage3;
        /// <summary>
        /// Holds table dtTels with F_Name and F_Tel; LoadSettings fills it from the semicolon lists
        /// in Set.INI, the grid edits it, and SaveSettings joins it back into those lists.
        /// </summary>
        private System.Data.DataSet dsTels;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem AToolStripMenuItem;
        private ToolStripMenuItem EToolStripMenuItem;
        private ToolStripMenuItem DToolStripMenuItem;
        /// <summary>
        /// Three-digit prefixes VerifyTel accepts at the start of an 11-digit number; filled only
        /// at the end of the Load handler.
        /// </summary>
        private StringCollection strMobilePrefixes = new StringCollection();
        private CheckEdit ckEditSendSms;
        private LinkLabel lnkDayEndSet;
        private Label lblMsg;
        private Label label1;
        private RadioButton radBtnF12;
        private RadioButton radBtnEnter;
        public TabControl tabControl1;
        private GroupBox groupBox2;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn F_Name;
        private DevExpress.XtraGrid.Columns.GridColumn F_Tel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GroupBox groupBox3;
        private CheckEdit ckEditConsume;
        private CheckEdit ckEditFullMoney;
        private TabPage tabPage4;
        private CheckEdit ckEditAutoDetect;
        /// <summary>
        /// Bounded by its properties to 10 through 999999, starting at 10; the value is stored as
        /// strDetectTime.
        /// </summary>
        private SpinEdit spEditDetectTiem;
        private Label lblAutoTime;
        private GroupBox groupBox4;
        private Label lblFZ;
        private GroupBox gbIsRunApp;
        private CheckEdit ckIsRunApp;
        private CheckEdit chkEtLogOff;
        private PanelControl pcMain;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Besides the designer container, releases the WMI printer collection gathered when
            // the form was built.
            if (disposing) queryCollection.Dispose();
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLocalSetting));
            this.smpBtnEsc = new DevExpress.XtraEditors.SimpleButton();
            this.smpBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.chkCashBox = new DevExpress.XtraEditors.CheckEdit();
            this.chkSetLED = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblServings = new System.Windows.Forms.Label();
            this.lblCtrPrint = new System.Windows.Forms.Label();
            this.lblPritdk = new System.Windows.Forms.Label();
            this.ckBoxServings = new System.Windows.Forms.ComboBox();
            this.ckEdPreview = new DevExpress.XtraEditors.CheckEdit();
            this.lblPrintModel = new System.Windows.Forms.Label();
            this.ckStartPrint = new DevExpress.XtraEditors.CheckEdit();
            this.ckBoxPrintModel = new System.Windows.Forms.ComboBox();
            this.ckBoxCtrlPrint = new System.Windows.Forms.ComboBox();
            this.btnSet = new System.Windows.Forms.Button();
            this.ckBoxPrintdk = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gpBoxOther = new System.Windows.Forms.GroupBox();
            this.radBtnF12 = new System.Windows.Forms.RadioButton();
            this.radBtnEnter = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.GPNoCtrlPrint = new System.Windows.Forms.GroupBox();
            this.radBtn2 = new System.Windows.Forms.RadioButton();
            this.radBbt1 = new System.Windows.Forms.RadioButton();
            this.lblWidth = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ckEditConsume = new DevExpress.XtraEditors.CheckEdit();
            this.ckEditFullMoney = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.F_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.F_Tel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.lblMsg = new System.Windows.Forms.Label();
            this.ckEditSendSms = new DevExpress.XtraEditors.CheckEdit();
            this.lnkDayEndSet = new System.Windows.Forms.LinkLabel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.gbIsRunApp = new System.Windows.Forms.GroupBox();
            this.chkEtLogOff = new DevExpress.XtraEditors.CheckEdit();
            this.ckIsRunApp = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.spEditDetectTiem = new DevExpress.XtraEditors.SpinEdit();
            this.lblFZ = new System.Windows.Forms.Label();
            this.ckEditAutoDetect = new DevExpress.XtraEditors.CheckEdit();
            this.lblAutoTime = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dsTels = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.pcMain = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkCashBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSetLED.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdPreview.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckStartPrint.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gpBoxOther.SuspendLayout();
            this.GPNoCtrlPrint.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditConsume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditFullMoney.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditSendSms.Properties)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.gbIsRunApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEtLogOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckIsRunApp.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEditDetectTiem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditAutoDetect.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsTels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcMain)).BeginInit();
            this.pcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // smpBtnEsc
            // 
            this.smpBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.smpBtnEsc.Appearance.Options.UseFont = true;
            this.smpBtnEsc.Location = new System.Drawing.Point(341, 9);
            this.smpBtnEsc.Name = "smpBtnEsc";
            this.smpBtnEsc.Size = new System.Drawing.Size(71, 25);
            this.smpBtnEsc.TabIndex = 93;
            this.smpBtnEsc.Text = "取 消(Esc)";
            this.smpBtnEsc.Click += new System.EventHandler(this.smpBtnEsc_Click);
            // 
            // smpBtnOK
            // 
            this.smpBtnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.smpBtnOK.Appearance.Options.UseFont = true;
            this.smpBtnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.smpBtnOK.Location = new System.Drawing.Point(240, 9);
            this.smpBtnOK.Name = "smpBtnOK";
            this.smpBtnOK.Size = new System.Drawing.Size(71, 25);
            this.smpBtnOK.TabIndex = 92;
            this.smpBtnOK.Text = " 确 定(F5)";
            this.smpBtnOK.Click += new System.EventHandler(this.smpBtnOK_Click);
            // 
            // chkCashBox
            // 
            this.chkCashBox.Location = new System.Drawing.Point(13, 20);
            this.chkCashBox.Name = "chkCashBox";
            this.chkCashBox.Properties.Caption = "使用钱箱";
            this.chkCashBox.Size = new System.Drawing.Size(87, 19);
            this.chkCashBox.TabIndex = 112;
            // 
            // chkSetLED
            // 
            this.chkSetLED.Location = new System.Drawing.Point(92, 21);
            this.chkSetLED.Name = "chkSetLED";
            this.chkSetLED.Properties.Caption = "使用顾显";
            this.chkSetLED.Size = new System.Drawing.Size(87, 19);
            this.chkSetLED.TabIndex = 113;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckBoxCtrlPrint);
            this.groupBox1.Controls.Add(this.lblServings);
            this.groupBox1.Controls.Add(this.lblCtrPrint);
            this.groupBox1.Controls.Add(this.lblPritdk);
            this.groupBox1.Controls.Add(this.ckBoxServings);
            this.groupBox1.Controls.Add(this.ckEdPreview);
            this.groupBox1.Controls.Add(this.lblPrintModel);
            this.groupBox1.Controls.Add(this.ckStartPrint);
            this.groupBox1.Controls.Add(this.ckBoxPrintModel);
            this.groupBox1.Controls.Add(this.btnSet);
            this.groupBox1.Controls.Add(this.ckBoxPrintdk);
            this.groupBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupBox1.Location = new System.Drawing.Point(6, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(384, 150);
            this.groupBox1.TabIndex = 118;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印硬件配置";
            // 
            // lblServings
            // 
            this.lblServings.AutoSize = true;
            this.lblServings.Location = new System.Drawing.Point(13, 119);
            this.lblServings.Name = "lblServings";
            this.lblServings.Size = new System.Drawing.Size(95, 12);
            this.lblServings.TabIndex = 129;
            this.lblServings.Text = "POS单打印份数：";
            // 
            // lblCtrPrint
            // 
            this.lblCtrPrint.AutoSize = true;
            this.lblCtrPrint.Location = new System.Drawing.Point(13, 85);
            this.lblCtrPrint.Name = "lblCtrPrint";
            this.lblCtrPrint.Size = new System.Drawing.Size(95, 12);
            this.lblCtrPrint.TabIndex = 123;
            this.lblCtrPrint.Text = "Win驱动打印机：";
            // 
            // lblPritdk
            // 
            this.lblPritdk.AutoSize = true;
            this.lblPritdk.Enabled = false;
            this.lblPritdk.Location = new System.Drawing.Point(13, 85);
            this.lblPritdk.Name = "lblPritdk";
            this.lblPritdk.Size = new System.Drawing.Size(65, 12);
            this.lblPritdk.TabIndex = 127;
            this.lblPritdk.Text = "打印端口：";
            // 
            // ckBoxServings
            // 
            this.ckBoxServings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ckBoxServings.FormattingEnabled = true;
            this.ckBoxServings.Items.AddRange(new object[] {
            "一式 1份",
            "一式 2份",
            "一式 3份",
            "一式 4份",
            "一式 5份"});
            this.ckBoxServings.Location = new System.Drawing.Point(118, 116);
            this.ckBoxServings.Name = "ckBoxServings";
            this.ckBoxServings.Size = new System.Drawing.Size(101, 20);
            this.ckBoxServings.TabIndex = 126;
            // 
            // ckEdPreview
            // 
            this.ckEdPreview.Location = new System.Drawing.Point(245, 119);
            this.ckEdPreview.Name = "ckEdPreview";
            this.ckEdPreview.Properties.Caption = "POS单打印时预览";
            this.ckEdPreview.Size = new System.Drawing.Size(118, 19);
            this.ckEdPreview.TabIndex = 125;
            // 
            // lblPrintModel
            // 
            this.lblPrintModel.AutoSize = true;
            this.lblPrintModel.Location = new System.Drawing.Point(13, 52);
            this.lblPrintModel.Name = "lblPrintModel";
            this.lblPrintModel.Size = new System.Drawing.Size(89, 12);
            this.lblPrintModel.TabIndex = 121;
            this.lblPrintModel.Text = "小票打印模式：";
            // 
            // ckStartPrint
            // 
            this.ckStartPrint.Location = new System.Drawing.Point(15, 21);
            this.ckStartPrint.Name = "ckStartPrint";
            this.ckStartPrint.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ckStartPrint.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.ckStartPrint.Properties.Appearance.Options.UseFont = true;
            this.ckStartPrint.Properties.Appearance.Options.UseForeColor = true;
            this.ckStartPrint.Properties.Caption = "前台收款后打印";
            this.ckStartPrint.Size = new System.Drawing.Size(116, 19);
            this.ckStartPrint.TabIndex = 120;
            // 
            // ckBoxPrintModel
            // 
            this.ckBoxPrintModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ckBoxPrintModel.FormattingEnabled = true;
            this.ckBoxPrintModel.Items.AddRange(new object[] {
            "Windows驱动打印",
            "无驱动打印"});
            this.ckBoxPrintModel.Location = new System.Drawing.Point(118, 49);
            this.ckBoxPrintModel.Name = "ckBoxPrintModel";
            this.ckBoxPrintModel.Size = new System.Drawing.Size(245, 20);
            this.ckBoxPrintModel.TabIndex = 122;
            this.ckBoxPrintModel.SelectedIndexChanged += new System.EventHandler(this.ckBoxPrintModel_SelectedIndexChanged);
            // 
            // ckBoxCtrlPrint
            // 
            this.ckBoxCtrlPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ckBoxCtrlPrint.FormattingEnabled = true;
            this.ckBoxCtrlPrint.Location = new System.Drawing.Point(118, 82);
            this.ckBoxCtrlPrint.Name = "ckBoxCtrlPrint";
            this.ckBoxCtrlPrint.Size = new System.Drawing.Size(245, 20);
            this.ckBoxCtrlPrint.TabIndex = 124;
            this.ckBoxCtrlPrint.Visible = false;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(288, 81);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 114;
            this.btnSet.Text = "小票设置";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // ckBoxPrintdk
            // 
            this.ckBoxPrintdk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ckBoxPrintdk.FormattingEnabled = true;
            this.ckBoxPrintdk.Items.AddRange(new object[] {
            "LPT1",
            "LPT2",
            "LPT3",
            "LPT4",
            "LPT5",
            "COM1",
            "COM2",
            "COM3",
            "COM4",
            "COM5"});
            this.ckBoxPrintdk.Location = new System.Drawing.Point(118, 82);
            this.ckBoxPrintdk.Name = "ckBoxPrintdk";
            this.ckBoxPrintdk.Size = new System.Drawing.Size(161, 20);
            this.ckBoxPrintdk.TabIndex = 128;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(430, 45);
            this.panel3.TabIndex = 119;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(12, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 16);
            this.label4.TabIndex = 115;
            this.label4.Text = "本地参数设置";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(378, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(52, 45);
            this.pictureBox1.TabIndex = 114;
            this.pictureBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(8, 11);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(415, 317);
            this.tabControl1.TabIndex = 120;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gpBoxOther);
            this.tabPage1.Controls.Add(this.GPNoCtrlPrint);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(407, 292);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "POS 相关设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gpBoxOther
            // 
            this.gpBoxOther.Controls.Add(this.radBtnF12);
            this.gpBoxOther.Controls.Add(this.radBtnEnter);
            this.gpBoxOther.Controls.Add(this.label1);
            this.gpBoxOther.Controls.Add(this.chkSetLED);
            this.gpBoxOther.Controls.Add(this.chkCashBox);
            this.gpBoxOther.Location = new System.Drawing.Point(6, 235);
            this.gpBoxOther.Name = "gpBoxOther";
            this.gpBoxOther.Size = new System.Drawing.Size(384, 46);
            this.gpBoxOther.TabIndex = 121;
            this.gpBoxOther.TabStop = false;
            this.gpBoxOther.Text = "其它设置";
            // 
            // radBtnF12
            // 
            this.radBtnF12.AutoSize = true;
            this.radBtnF12.Location = new System.Drawing.Point(337, 23);
            this.radBtnF12.Name = "radBtnF12";
            this.radBtnF12.Size = new System.Drawing.Size(41, 16);
            this.radBtnF12.TabIndex = 134;
            this.radBtnF12.TabStop = true;
            this.radBtnF12.Text = "F12";
            this.radBtnF12.UseVisualStyleBackColor = true;
            // 
            // radBtnEnter
            // 
            this.radBtnEnter.AutoSize = true;
            this.radBtnEnter.Location = new System.Drawing.Point(278, 23);
            this.radBtnEnter.Name = "radBtnEnter";
            this.radBtnEnter.Size = new System.Drawing.Size(53, 16);
            this.radBtnEnter.TabIndex = 133;
            this.radBtnEnter.TabStop = true;
            this.radBtnEnter.Text = "Enter";
            this.radBtnEnter.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(182, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 133;
            this.label1.Text = "前台收款快捷键：";
            // 
            // GPNoCtrlPrint
            // 
            this.GPNoCtrlPrint.Controls.Add(this.radBtn2);
            this.GPNoCtrlPrint.Controls.Add(this.radBbt1);
            this.GPNoCtrlPrint.Controls.Add(this.lblWidth);
            this.GPNoCtrlPrint.Location = new System.Drawing.Point(6, 173);
            this.GPNoCtrlPrint.Name = "GPNoCtrlPrint";
            this.GPNoCtrlPrint.Size = new System.Drawing.Size(384, 52);
            this.GPNoCtrlPrint.TabIndex = 120;
            this.GPNoCtrlPrint.TabStop = false;
            this.GPNoCtrlPrint.Text = "无驱动打印 小票模板配置";
            // 
            // radBtn2
            // 
            this.radBtn2.AutoSize = true;
            this.radBtn2.Location = new System.Drawing.Point(255, 24);
            this.radBtn2.Name = "radBtn2";
            this.radBtn2.Size = new System.Drawing.Size(47, 16);
            this.radBtn2.TabIndex = 132;
            this.radBtn2.TabStop = true;
            this.radBtn2.Text = "76mm";
            this.radBtn2.UseVisualStyleBackColor = true;
            // 
            // radBbt1
            // 
            this.radBbt1.AutoSize = true;
            this.radBbt1.Location = new System.Drawing.Point(114, 24);
            this.radBbt1.Name = "radBbt1";
            this.radBbt1.Size = new System.Drawing.Size(47, 16);
            this.radBbt1.TabIndex = 131;
            this.radBbt1.TabStop = true;
            this.radBbt1.Text = "48mm";
            this.radBbt1.UseVisualStyleBackColor = true;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(8, 26);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(89, 12);
            this.lblWidth.TabIndex = 130;
            this.lblWidth.Text = "小票模板配置：";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(407, 292);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "短信相关设置";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ckEditConsume);
            this.groupBox3.Controls.Add(this.ckEditFullMoney);
            this.groupBox3.Location = new System.Drawing.Point(12, 224);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(387, 59);
            this.groupBox3.TabIndex = 117;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "2、会员充值、消费后，是否发送短信";
            // 
            // ckEditConsume
            // 
            this.ckEditConsume.Location = new System.Drawing.Point(217, 20);
            this.ckEditConsume.Name = "ckEditConsume";
            this.ckEditConsume.Properties.Caption = "会员消费后，发送短信";
            this.ckEditConsume.Size = new System.Drawing.Size(145, 19);
            this.ckEditConsume.TabIndex = 114;
            // 
            // ckEditFullMoney
            // 
            this.ckEditFullMoney.Location = new System.Drawing.Point(30, 20);
            this.ckEditFullMoney.Name = "ckEditFullMoney";
            this.ckEditFullMoney.Properties.Caption = "会员充值后，发送短信";
            this.ckEditFullMoney.Size = new System.Drawing.Size(148, 19);
            this.ckEditFullMoney.TabIndex = 113;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gridControl1);
            this.groupBox2.Controls.Add(this.lblMsg);
            this.groupBox2.Controls.Add(this.ckEditSendSms);
            this.groupBox2.Controls.Add(this.lnkDayEndSet);
            this.groupBox2.Location = new System.Drawing.Point(9, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(390, 199);
            this.groupBox2.TabIndex = 116;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "1、日结后，是否发送短信";
            // 
            // gridControl1
            // 
            this.gridControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(3, 64);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(384, 132);
            this.gridControl1.TabIndex = 115;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EToolStripMenuItem,
            this.AToolStripMenuItem,
            this.DToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // EToolStripMenuItem
            // 
            this.EToolStripMenuItem.Name = "EToolStripMenuItem";
            this.EToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.EToolStripMenuItem.Text = "编辑 (&E)";
            this.EToolStripMenuItem.Visible = false;
            this.EToolStripMenuItem.Click += new System.EventHandler(this.EToolStripMenuItem_Click);
            // 
            // AToolStripMenuItem
            // 
            this.AToolStripMenuItem.Name = "AToolStripMenuItem";
            this.AToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.AToolStripMenuItem.Text = "增行 (&A)";
            this.AToolStripMenuItem.Click += new System.EventHandler(this.AToolStripMenuItem_Click);
            // 
            // DToolStripMenuItem
            // 
            this.DToolStripMenuItem.Name = "DToolStripMenuItem";
            this.DToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.DToolStripMenuItem.Text = "删行 (&D)";
            this.DToolStripMenuItem.Click += new System.EventHandler(this.DToolStripMenuItem_Click);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.F_Name,
            this.F_Tel});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsView.ShowAutoFilterRow = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // F_Name
            // 
            this.F_Name.Caption = "称呼";
            this.F_Name.FieldName = "F_Name";
            this.F_Name.Name = "F_Name";
            this.F_Name.Visible = true;
            this.F_Name.VisibleIndex = 0;
            // 
            // F_Tel
            // 
            this.F_Tel.Caption = "电话号码";
            this.F_Tel.FieldName = "F_Tel";
            this.F_Tel.Name = "F_Tel";
            this.F_Tel.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.F_Tel.Visible = true;
            this.F_Tel.VisibleIndex = 1;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.Location = new System.Drawing.Point(203, 36);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(162, 12);
            this.lblMsg.TabIndex = 114;
            this.lblMsg.Text = "注：最多可以添加10个号码";
            // 
            // ckEditSendSms
            // 
            this.ckEditSendSms.Location = new System.Drawing.Point(11, 29);
            this.ckEditSendSms.Name = "ckEditSendSms";
            this.ckEditSendSms.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ckEditSendSms.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.ckEditSendSms.Properties.Appearance.Options.UseFont = true;
            this.ckEditSendSms.Properties.Appearance.Options.UseForeColor = true;
            this.ckEditSendSms.Properties.Caption = "日结后，发送短信";
            this.ckEditSendSms.Size = new System.Drawing.Size(127, 19);
            this.ckEditSendSms.TabIndex = 113;
            this.ckEditSendSms.CheckedChanged += new System.EventHandler(this.ckEditSendSms_CheckedChanged);
            // 
            // lnkDayEndSet
            // 
            this.lnkDayEndSet.AutoSize = true;
            this.lnkDayEndSet.Location = new System.Drawing.Point(143, 33);
            this.lnkDayEndSet.Name = "lnkDayEndSet";
            this.lnkDayEndSet.Text = "短信内容";
            this.lnkDayEndSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDayEndSet_LinkClicked);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.gbIsRunApp);
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(407, 292);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "系统参数设置";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // gbIsRunApp
            // 
            this.gbIsRunApp.Controls.Add(this.chkEtLogOff);
            this.gbIsRunApp.Controls.Add(this.ckIsRunApp);
            this.gbIsRunApp.Location = new System.Drawing.Point(8, 122);
            this.gbIsRunApp.Name = "gbIsRunApp";
            this.gbIsRunApp.Size = new System.Drawing.Size(389, 97);
            this.gbIsRunApp.TabIndex = 117;
            this.gbIsRunApp.TabStop = false;
            this.gbIsRunApp.Text = "开机启动软件、退出注销计算机";
            // 
            // chkEtLogOff
            // 
            this.chkEtLogOff.Location = new System.Drawing.Point(25, 62);
            this.chkEtLogOff.Name = "chkEtLogOff";
            this.chkEtLogOff.Properties.Caption = "是否退出收银软件时注销计算机";
            this.chkEtLogOff.Size = new System.Drawing.Size(196, 19);
            this.chkEtLogOff.TabIndex = 115;
            // 
            // ckIsRunApp
            // 
            this.ckIsRunApp.Location = new System.Drawing.Point(25, 25);
            this.ckIsRunApp.Name = "ckIsRunApp";
            this.ckIsRunApp.Properties.Caption = "是否开机启动收银软件";
            this.ckIsRunApp.Size = new System.Drawing.Size(147, 19);
            this.ckIsRunApp.TabIndex = 114;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.spEditDetectTiem);
            this.groupBox4.Controls.Add(this.lblFZ);
            this.groupBox4.Controls.Add(this.ckEditAutoDetect);
            this.groupBox4.Controls.Add(this.lblAutoTime);
            this.groupBox4.Location = new System.Drawing.Point(8, 15);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(389, 91);
            this.groupBox4.TabIndex = 116;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "脱机网络检测";
            // 
            // spEditDetectTiem
            // 
            this.spEditDetectTiem.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spEditDetectTiem.EnterMoveNextControl = true;
            this.spEditDetectTiem.Location = new System.Drawing.Point(131, 54);
            this.spEditDetectTiem.Name = "spEditDetectTiem";
            this.spEditDetectTiem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEditDetectTiem.Properties.MaxLength = 6;
            this.spEditDetectTiem.Properties.MaxValue = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.spEditDetectTiem.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spEditDetectTiem.Size = new System.Drawing.Size(55, 21);
            this.spEditDetectTiem.TabIndex = 114;
            // 
            // lblFZ
            // 
            this.lblFZ.AutoSize = true;
            this.lblFZ.Location = new System.Drawing.Point(192, 59);
            this.lblFZ.Name = "lblFZ";
            this.lblFZ.Size = new System.Drawing.Size(29, 12);
            this.lblFZ.TabIndex = 116;
            this.lblFZ.Text = "分钟";
            // 
            // ckEditAutoDetect
            // 
            this.ckEditAutoDetect.Location = new System.Drawing.Point(25, 25);
            this.ckEditAutoDetect.Name = "ckEditAutoDetect";
            this.ckEditAutoDetect.Properties.Caption = "脱机时，是否自动检测网络";
            this.ckEditAutoDetect.Size = new System.Drawing.Size(170, 19);
            this.ckEditAutoDetect.TabIndex = 113;
            // 
            // lblAutoTime
            // 
            this.lblAutoTime.AutoSize = true;
            this.lblAutoTime.Location = new System.Drawing.Point(23, 59);
            this.lblAutoTime.Name = "lblAutoTime";
            this.lblAutoTime.Size = new System.Drawing.Size(113, 12);
            this.lblAutoTime.TabIndex = 115;
            this.lblAutoTime.Text = "自动检测时间间距：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panel1.Controls.Add(this.smpBtnEsc);
            this.panel1.Controls.Add(this.smpBtnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 384);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(430, 44);
            this.panel1.TabIndex = 121;
            // 
            // dsTels
            // 
            this.dsTels.DataSetName = "NewDataSet";
            this.dsTels.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
            this.dataTable1.TableName = "dtTels";
            // 
            // dataColumn1
            // 
            this.dataColumn1.Caption = "姓名";
            this.dataColumn1.ColumnName = "F_Name";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "接收号码";
            this.dataColumn2.ColumnName = "F_Tel";
            // 
            // pcMain
            // 
            this.pcMain.Controls.Add(this.tabControl1);
            this.pcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcMain.Location = new System.Drawing.Point(0, 45);
            this.pcMain.Name = "pcMain";
            this.pcMain.Size = new System.Drawing.Size(430, 339);
            this.pcMain.TabIndex = 121;
            // 
            // frmLocalSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(430, 428);
            this.Controls.Add(this.pcMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmLocalSetting";
            this.Text = "本地参数设置";
            this.Load += new System.EventHandler(this.frmLocalSetting_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmLocalSetting_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.chkCashBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSetLED.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdPreview.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckStartPrint.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.gpBoxOther.ResumeLayout(false);
            this.gpBoxOther.PerformLayout();
            this.GPNoCtrlPrint.ResumeLayout(false);
            this.GPNoCtrlPrint.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEditConsume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditFullMoney.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditSendSms.Properties)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.gbIsRunApp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEtLogOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckIsRunApp.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEditDetectTiem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEditAutoDetect.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsTels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcMain)).EndInit();
            this.pcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only builds the controls; stored settings are applied later, in the Load handler.
        /// </summary>
        public frmLocalSetting()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        private void smpBtnEsc_Click(object sender, System.EventArgs e)
        {
            // Closes without saving, so nothing is written to Set.INI.
            this.Close();
        }

        private void smpBtnOK_Click(object sender, System.EventArgs e)
        {
            // When SaveSettings returns false nothing has been written and the dialog stays open,
            // with the offending row focused where there is one.
            if (SaveSettings())
            {
                POS.Class.BaseClass.YcMsg("本地参数设置成功！");
                this.Close();
                this.DialogResult = DialogResult.OK; 
            }
        }

        private bool SaveSettings()
        {
            bool bllFlag = true;

            // Commits the value still in the active cell editor to its row, so a number being
            // typed is included in the checks below.
            this.gridView1.PostEditor();
            int rowNum = this.gridView1.RowCount;

            // The same ten-row limit shown in lblMsg; exceeding it returns before any key is
            // written.
            if (rowNum > 10)
            {
                POS.Class.BaseClass.YcMsg("最多可以添加10个号码！");
                bllFlag = false;
                return bllFlag;
            }
            else
            {
                //检查电话号码正确性
                for (int i = 0; i < rowNum; i++)
                {
                    DataRow dr = gridView1.GetDataRow(i);
                    string strTel = dr["F_Tel"].ToString();
                    // Flag 1 makes VerifyTel reject silently; on the first bad number this shows
                    // one message, switches to the SMS tab and focuses that row's F_Tel cell.
                    if (!VerifyTel(1, strTel))
                    {
                        POS.Class.BaseClass.YcMsg("电话号码格式不正确！");
                        this.tabControl1.SelectedTab = this.tabPage3;
                        this.gridControl1.Focus();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.FocusedColumn = gridView1.Columns["F_Tel"];
                        bllFlag = false;
                        break;
                    }
                }

                //检查是否重复
                for (int i = 0; i < rowNum; i++)
                {
                    // Counts table rows whose F_Tel equals this row's value, with single quotes
                    // doubled so the filter stays a valid string literal; two rows both holding
                    // 13800000000 give a length of 2.
                    DataRow[] arDr = dsTels.Tables[0].Select("F_Tel='" + dsTels.Tables[0].Rows[i]["F_Tel"].ToString().Replace("'", "''") + "'");
                    if (arDr.Length > 1)
                    {
                        // The loop stops at the lowest index whose number occurs more than once,
                        // so focus lands on the first of the duplicates.
                        string strTel = arDr[0]["F_Tel"].ToString();
                        POS.Class.BaseClass.YcMsg("电话号码" + strTel + "重复！");
                        this.tabControl1.SelectedTab = this.tabPage3;
                        this.gridControl1.Focus();
                        this.gridView1.FocusedRowHandle = i;
                        this.gridView1.FocusedColumn = gridView1.Columns["F_Tel"];
                        bllFlag = false;
                        break;
                    }
                }

                if (bllFlag)
                {
                    // Joins names and numbers into two parallel semicolon lists in row order; rows
                    // (A,111) and (B,222) give "A;B" and "111;222", which LoadSettings splits and
                    // pairs again by position.
                    string strNames = "";
                    string strTels = "";
                    foreach (DataRow dr in dsTels.Tables[0].Rows)
                    {
                        if (strNames == "")
                            strNames = dr["F_Name"].ToString();
                        else
                            strNames = strNames + ";" + dr["F_Name"].ToString();

                        if (strTels == "")
                            strTels = dr["F_Tel"].ToString();
                        else
                            strTels = strTels + ";" + dr["F_Tel"].ToString();

                    }

                    // Without the SMS tab (unregistered or offline) no rows were loaded, so the
                    // stored SMS settings are kept.
                    if (tabControl1.TabPages.Contains(tabPage3))
                    {
                        SysVar.IniWriteValue("Database", "strNames", strNames, SysVar.sPath + "Set.INI");
                        SysVar.IniWriteValue("Database", "strTels", strTels, SysVar.sPath + "Set.INI");
                    }

                }
                else
                    return bllFlag;


                //是否需要发送短信
                if (tabControl1.TabPages.Contains(tabPage3))
                {
                    // Each SMS flag is stored as "1" or "0" and copied to its SysVar field;
                    // without the SMS tab these keys are left as they were.
                    string IsSendSms = "0";
                    if (ckEditSendSms.Checked)
                        IsSendSms = "1";
                    SysVar.IniWriteValue("Database", "strSendSMS", IsSendSms, SysVar.sPath + "Set.INI");
                    SysVar.strSendSMS = IsSendSms;

                    string IsConsume = "0";
                    if (ckEditConsume.Checked)
                        IsConsume = "1";
                    SysVar.IniWriteValue("Database", "strConsumeSendSms", IsConsume, SysVar.sPath + "Set.INI");
                    SysVar.strConsumeSendSms = IsConsume;

                    string IsFullMoney = "0";
                    if (ckEditFullMoney.Checked)
                        IsFullMoney = "1";
                    SysVar.IniWriteValue("Database", "strFullMoneySendSms", IsFullMoney, SysVar.sPath + "Set.INI");
                    SysVar.strFullMoneySendSms = IsFullMoney;
                }

                //设置POS打印机并保存
                //硬件配置
                string OpenPrint = "0";
                if (ckStartPrint.Checked)
                    OpenPrint = "1";
                SysVar.IniWriteValue("Database", "OpenPrinter", OpenPrint, SysVar.sPath + "Set.INI");
                SysVar.strOpenPrint = OpenPrint;
                // PrintMode is the combo index as text, "0" or "1", which LoadSettings converts
                // straight back into SelectedIndex.
                SysVar.IniWriteValue("Database", "PrintMode", ckBoxPrintModel.SelectedIndex.ToString(), SysVar.sPath + "Set.INI");
                SysVar.strPrintMode = ckBoxPrintModel.SelectedIndex.ToString();
                // Runs in both print modes, setting the Windows default from the driver printer
                // combo.
                DoUpdateDefaultPrinter();//更新默认打印机

                string PrintPriview = "0";
                if (ckEdPreview.Checked)
                    PrintPriview = "1";
                SysVar.IniWriteValue("Database", "Priview", PrintPriview, SysVar.sPath + "Set.INI");
                SysVar.sPrint = PrintPriview;
                // With no port selected SelectedIndex is -1, so 0 is written, and LoadSettings
                // turns that back into index -1.
                int LPT = ckBoxPrintdk.SelectedIndex + 1;
                SysVar.IniWriteValue("Database", "LPT", LPT.ToString(), SysVar.sPath + "Set.INI");
                int Copy = ckBoxServings.SelectedIndex + 1;
                SysVar.IniWriteValue("Database", "Copy", Copy.ToString(), SysVar.sPath + "Set.INI");

                // When neither width radio is checked, "1" is written, the same as the 48mm
                // choice.
                string widthFlag = "";
                if (radBbt1.Checked)
                    widthFlag = "1";
                else
                    if (radBtn2.Checked)
                        widthFlag = "2";
                    else
                        widthFlag = "1";
                SysVar.IniWriteValue("Database", "widthFlag", widthFlag, SysVar.sPath + "Set.INI");

                //其它配置
                string CashBox = "0";
                if (chkCashBox.Checked)
                    CashBox = "1";
                SysVar.IniWriteValue("Database", "CashBox", CashBox, SysVar.sPath + "Set.INI");

                string SetLED = "0";
                if (chkSetLED.Checked)
                    SetLED = "1";
                SysVar.IniWriteValue("Database", "SetLED", SetLED, SysVar.sPath + "Set.INI");

                // "0" stands for the Enter radio and "1" for F12; the value is also copied to
                // SysVar.strPosHotkey.
                string strHotKey = "0";
                if (radBtnF12.Checked)
                    strHotKey = "1";
                SysVar.IniWriteValue("Database", "strPosHotkey", strHotKey, SysVar.sPath + "Set.INI");
                SysVar.strPosHotkey = strHotKey;


                string m_AutoDetect = "0";//自动检测网络是否连通
                if (ckEditAutoDetect.Checked)
                    m_AutoDetect = "1";
                SysVar.IniWriteValue("Database", "strAutoDetect", m_AutoDetect, SysVar.sPath + "Set.INI");
                SysVar.strAutoDetect = m_AutoDetect;


                int m_AutoDetectTime = 10;
                // The initial 10 is replaced by the spin editor's value, which its properties keep
                // between 10 and 999999.
                m_AutoDetectTime = Convert.ToInt32(spEditDetectTiem.EditValue);

                SysVar.IniWriteValue("Database", "strDetectTime", m_AutoDetectTime.ToString(), SysVar.sPath + "Set.INI");
                SysVar.intDetectTime = m_AutoDetectTime;

                int m_IsRunApp = 0;
                if (ckIsRunApp.Checked)
                    m_IsRunApp = 1;//开机启动软件
                // IsRunApp and IsLogOff go under the System section, unlike the other keys, which
                // use Database.
                SysVar.IniWriteValue("System", "IsRunApp", m_IsRunApp.ToString(), SysVar.sPath + "Set.INI");
                // Enabling passes 1 to SysAutoStart.DoCheckRegedit, disabling passes 0 to
                // SysAutoStart.DoAutoStart, both with the name YcPos.
                if (m_IsRunApp == 1)
                    SysAutoStart.DoCheckRegedit(m_IsRunApp, "YcPos");
                else
                    SysAutoStart.DoAutoStart(0, "YcPos");

                int m_IsLogOff = 0;
                if (chkEtLogOff.Checked)
                    m_IsLogOff = 1;//关闭系统时注销计算机
                SysVar.IniWriteValue("System", "IsLogOff", m_IsLogOff.ToString(), SysVar.sPath + "Set.INI");

                // Reached only after every check passed, so this returns true.
                return bllFlag;
            }
        }

        /// <summary>
        /// Copies Set.INI values and SysVar fields into the controls. It needs the printer combo
        /// already filled, and it appends SMS rows, so the table is expected to be empty when it
        /// runs.
        /// </summary>
        private void LoadSettings()
        {
            // Checkboxes here are only ever set to true, so an unset or other value leaves the
            // designer default of unchecked.
            if (SysVar.strOpenPrint == "1")
                ckStartPrint.Checked = true;
            // Setting the mode fires ckBoxPrintModel_SelectedIndexChanged, which resets the port
            // and copies combos to index 0, so those two are read from the file only after this
            // line. An empty or non-numeric PrintMode makes Convert.ToInt32 throw.
            ckBoxPrintModel.SelectedIndex = Convert.ToInt32(SysVar.strPrintMode);
            if (ckBoxCtrlPrint.Items.Count > 0)
            {
                // Tries to preselect the current Windows default printer, whose name a new
                // PrintDocument reports.
                PrintDocument doc = new PrintDocument();
                ckBoxCtrlPrint.SelectedItem = doc.PrinterSettings.PrinterName;
            }

            string strPriview = SysVar.IniReadValue("Database", "Priview", SysVar.sPath + "Set.INI");
            if (strPriview == "1")
                ckEdPreview.Checked = true;

            string strLPT = SysVar.IniReadValue("Database", "LPT", SysVar.sPath + "Set.INI");
            // The stored value is one-based; "6" gives index 5, which is COM1.
            int LPT = Convert.ToInt32(strLPT) - 1;
            ckBoxPrintdk.SelectedIndex = LPT;

            string strCopy = SysVar.IniReadValue("Database", "Copy", SysVar.sPath + "Set.INI");
            ckBoxServings.SelectedIndex = Convert.ToInt32(strCopy) - 1;

            // Any value other than "1" or "2" leaves both width radios unchecked.
            string widthFlag = SysVar.IniReadValue("Database", "widthFlag", SysVar.sPath + "Set.INI");
            if (widthFlag == "1")
                radBbt1.Checked = true;
            else
                if (widthFlag == "2")
                    radBtn2.Checked = true;

            string strCashBox = SysVar.IniReadValue("Database", "CashBox", SysVar.sPath + "Set.INI");
            if (strCashBox == "1")
                chkCashBox.Checked = true;

            string strLED = SysVar.IniReadValue("Database", "SetLED", SysVar.sPath + "Set.INI");
            if (strLED == "1")
                chkSetLED.Checked = true;

            string strHotKey = SysVar.IniReadValue("Database", "strPosHotkey", SysVar.sPath + "Set.INI");
            // Anything but "1", a missing key included, selects the Enter radio.
            if (strHotKey == "1")
                radBtnF12.Checked = true;
            else
            {
                strHotKey = "0";
                radBtnEnter.Checked = true;
            }

            //加载短信配置信息
            if (SysVar.strSmsIsReg == "1" && SysVar.iConnect == 0)
            {
                // Reads the two parallel lists written by SaveSettings; "111;222" with "A;B"
                // become rows (A,111) and (B,222).
                string strTels = SysVar.IniReadValue2("Database", "strTels", SysVar.sPath + "Set.INI");

                string[] arrayTels = strTels.Split(';');
                string strNames = SysVar.IniReadValue2("Database", "strNames", SysVar.sPath + "Set.INI");
                string[] arrayNames = strNames.Split(';');

                //是否需要发送短信
                string strIsSendSMS = SysVar.IniReadValue("Database", "strSendSMS", SysVar.sPath + "Set.INI");
                if (strIsSendSMS == "1")
                    ckEditSendSms.Checked = true;

                //会员充值后是否发送信息
                string strFullMoneySendSms = SysVar.IniReadValue("Database", "strFullMoneySendSms", SysVar.sPath + "Set.INI");
                if (strFullMoneySendSms == "1")
                    ckEditFullMoney.Checked = true;
                //会员消费后是否发送信息
                string strConsumeSendSms = SysVar.IniReadValue("Database", "strConsumeSendSms", SysVar.sPath + "Set.INI");
                if (strConsumeSendSms == "1")
                    ckEditConsume.Checked = true;

                // The grid starts editable only if day-end SMS is both checked and enabled by the
                // FPosDayEndSms right; this overrides what the CheckedChanged handler set when the
                // box was checked above.
                if (ckEditSendSms.Checked && ckEditSendSms.Enabled)
                {
                    gridView1.OptionsBehavior.Editable = true;
                }
                else
                {
                    gridView1.OptionsBehavior.Editable = false;
                }
                for (int i = 0; i < arrayTels.Length; i++)
                {

                    // If the two lists split into different counts, no row is added. An empty
                    // strTels also adds nothing, even though Split still returns one empty
                    // element.
                    if (arrayTels.Length == arrayNames.Length)
                    {
                        if (strTels != "")
                        {

                            DataRow dr = dsTels.Tables[0].NewRow();
                            dr["F_Name"] = arrayNames[i];
                            dr["F_Tel"] = arrayTels[i];
                            dsTels.Tables[0].Rows.Add(dr);

                        }
                    }
                }

                gridControl1.DataSource = dsTels.Tables[0].DefaultView;
            }
            else
            {
                //不注册运行版本，去掉短信配置选项卡
                tabControl1.TabPages.Remove(tabPage3);
            }

            //自动检测网络
            string m_AutoDetect = SysVar.strAutoDetect;
            if (m_AutoDetect == "")
                m_AutoDetect = "0";
            if (m_AutoDetect == "1")
                ckEditAutoDetect.Checked = true;

            //自动检测时间间距
            string strTime = SysVar.IniReadValue2("Database", "strDetectTime", SysVar.sPath + "Set.INI");
            // An empty, non-numeric or below-10 value ends as 10: "abc" is caught and becomes 10,
            // and "5" is raised to 10. SysVar.intDetectTime is updated here, before any save.
            if (strTime.Equals("")) SysVar.intDetectTime = 10;

            try
            {
                SysVar.intDetectTime = Convert.ToInt32(strTime);
            }
            catch
            {
                SysVar.intDetectTime = 10;
            }
            if (SysVar.intDetectTime < 10)
                SysVar.intDetectTime = 10;
            spEditDetectTiem.EditValue = SysVar.intDetectTime;

            //开机启动系统
            string strIsRunApp = SysVar.IniReadValue("System", "IsRunApp", SysVar.sPath + "Set.INI");
            if (strIsRunApp == "1")
                ckIsRunApp.Checked = true;

            //关闭系统时是否注销计算机
            string strIsLogOff = SysVar.IniReadValue("System", "IsLogOff", SysVar.sPath + "Set.INI");
            if (strIsLogOff == "1")
                chkEtLogOff.Checked = true;

        }

        /// <summary>
        /// F5 goes through the same save path as the OK button.
        /// </summary>
        private void frmLocalSetting_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                smpBtnOK_Click(sender, null);
            }
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            //设置小票模板
            frmNoCtrlPrint frm = new frmNoCtrlPrint();
            frm.ShowDialog();
            // ShowDialog does not dispose the form when it closes, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Index 0 shows the Windows printer list, and index 1 shows the port combo and template
        /// button. Both branches reset port and copies to their first entries, which is why
        /// LoadSettings reads those values only after setting the mode.
        /// </summary>
        private void ckBoxPrintModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            //切换打印模式
            if (ckBoxPrintModel.SelectedIndex == 0)
            {
                //windows驱动打印模式
                lblCtrPrint.Visible = true;
                ckBoxCtrlPrint.Visible = true;

                lblPritdk.Visible = false;
                ckBoxPrintdk.Visible = false;
                btnSet.Visible = false;

                lblPritdk.Enabled = false;
                ckBoxPrintdk.Enabled = false;
                btnSet.Enabled = false;

                ckBoxPrintdk.SelectedIndex = 0;
                ckBoxServings.SelectedIndex = 0;
                ckEdPreview.Visible = true;

            }
            else
            {
                //无驱动花式打印模式
                lblCtrPrint.Visible = false;
                ckBoxCtrlPrint.Visible = false;

                lblPritdk.Visible = true;
                ckBoxPrintdk.Visible = true;
                btnSet.Visible = true;

                lblPritdk.Enabled = true;
                ckBoxPrintdk.Enabled = true;

                // The template button is usable only when SysVar.iConnect is 0, the same condition
                // that gates SMS editing.
                if (SysVar.iConnect == 0)
                    btnSet.Enabled = true;
                else
                    btnSet.Enabled = false;

                ckBoxPrintdk.SelectedIndex = 0;
                ckBoxServings.SelectedIndex = 0;
                ckEdPreview.Visible = false;
            }
        }

        private void frmLocalSetting_Load(object sender, EventArgs e)
        {
            //获取并加载系统可用打印机
            foreach (string strPrint in PrinterSettings.InstalledPrinters)
                ckBoxCtrlPrint.Items.Add(strPrint);
            // Forces mode 0 so the mode handler runs and the controls match Windows-driver
            // printing before the stored mode is applied.
            ckBoxPrintModel.SelectedIndex = 0;//设置默认打印模式为win驱动打印
            ckBoxServings.SelectedIndex = 0;
            // With iConnect 0 the day-end SMS box depends on the current user's FPosDayEndSms
            // right; any other iConnect value disables it.
            if (SysVar.iConnect == 0)
            {
                SysClass sysClass = new SysClass();
                if (!sysClass.GetRight(SysVar.sUID, "FPosDayEndSms"))
                    ckEditSendSms.Enabled = false;
                else
                    ckEditSendSms.Enabled = true;
            }
            else
            {
                ckEditSendSms.Enabled = false;
            }

            LoadSettings();

            // Added after LoadSettings, since only VerifyTel uses them, during saving.
            string[] strs ={"134","135","136","137","138","139","150","151","152","158","159","157"
                           ,"188","130","131","132","155","156","133","153","189"};
            strMobilePrefixes.AddRange(strs);
        }

        /// <summary>
        /// Makes the Windows default the first WMI printer whose Name matches the selected printer
        /// name, ignoring case, by calling the Win32_Printer SetDefaultPrinter method; with no
        /// match nothing is called.
        /// </summary>
        private void DoUpdateDefaultPrinter()
        {
            foreach (ManagementObject printer in queryCollection)
            {
                string strPrinter = Convert.ToString(ckBoxCtrlPrint.SelectedItem);
                if (string.Compare(printer["Name"].ToString(), strPrinter, true) == 0)
                {
                    printer.InvokeMethod("SetDefaultPrinter", null);
                    break;
                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Adding and deleting rows need iConnect 0 and a day-end SMS box that is checked and
            // enabled.
            if (SysVar.iConnect == 0)
            {
                if (ckEditSendSms.Checked && ckEditSendSms.Enabled)
                {
                    // A negative handle means no data row is focused, so there is nothing to
                    // delete.
                    if (gridView1.FocusedRowHandle < 0)
                        DToolStripMenuItem.Enabled = false;
                    else
                        DToolStripMenuItem.Enabled = true;
                    AToolStripMenuItem.Enabled = true;
                }
                else
                {
                    AToolStripMenuItem.Enabled = false;
                    DToolStripMenuItem.Enabled = false;
                }

            }
            else
            {
                AToolStripMenuItem.Enabled = false;
                DToolStripMenuItem.Enabled = false;
            }
        }

        private void AToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.gridView1.AddNewRow();
            // Forces editing on so the new row's cells can be filled in.
            gridView1.OptionsBehavior.Editable = true;

        }

        private void EToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void DToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (POS.Class.BaseClass.YcMsgBox2("确定删除该行记录吗？") == DialogResult.Yes)
            {
                // Takes the row count from the Count summary in the F_Tel footer; deleting the
                // only remaining row asks for a second confirmation.
                string strNum = gridView1.Columns["F_Tel"].SummaryItem.SummaryValue.ToString();//获取行数
                if (strNum == "1")
                {
                    if (POS.Class.BaseClass.YcMsgBox2("确定删除最后一条记录吗？") == DialogResult.Yes)
                        gridView1.DeleteRow(gridView1.FocusedRowHandle);
                }
                else
                    gridView1.DeleteRow(gridView1.FocusedRowHandle);
            }
        }

        /// <summary>
        /// 验证电话号码是否有效
        /// </summary>
        /// <param name="strTel">电话号码</param>
        /// <returns></returns>
        private bool VerifyTel(int intFlag, string strTel)
        {
            // intFlag 0 shows a message on each rejection, and any other value returns silently.
            // Only digit strings pass: 11 digits with a listed prefix or a leading 0, or 12 digits
            // with a leading 0. 13912345678 passes by prefix, 010123456789 passes as twelve digits
            // with 0, and 1234567 fails on length.
            if (!IsInt(strTel))
            {
                if (intFlag == 0)
                    POS.Class.BaseClass.YcMsg("号码" + strTel + "非法！");
                return false;
            }
            // An empty string passes IsInt, but its length of 0 falls through to the last branch
            // and is rejected.
            int iLength = strTel.Length;

            if (iLength == 11)
            {
                if (strMobilePrefixes.IndexOf(strTel.Substring(0, 3)) > -1)
                {
                    return true;
                }
                else
                    if (strTel.StartsWith("0"))
                        return true;
                    else
                    {
                        if (intFlag == 0)
                            POS.Class.BaseClass.YcMsg("号码" + strTel + "非法！");
                        return false;
                    }
            }
            else
                if (iLength == 12)
                {
                    //固定电话号码
                    if (strTel.StartsWith("0"))
                    {
                        return true;
                    }
                    else
                    {
                        if (intFlag == 0)
                            POS.Class.BaseClass.YcMsg("号码" + strTel + "非法！");
                        return false;
                    }
                }
                else
                {
                    //无效的电话号码
                    if (intFlag == 0)
                        POS.Class.BaseClass.YcMsg("号码" + strTel + "不存在！");
                    return false;
                }

        }


        /// <summary>
        /// True when every character is an ASCII digit '0' to '9', so signs, spaces and full-width
        /// digits fail; an empty string returns true because the loop never runs.
        /// </summary>
        public static bool IsInt(string value)
        {
            bool bolIsInt = true;

            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                if (ch < '0' || ch > '9')
                {
                    bolIsInt = false;
                    return bolIsInt;
                }
            }

            return bolIsInt;
        }

        /// <summary>
        /// Sets editability from the checked state alone, whatever the box's Enabled state.
        /// </summary>
        private void ckEditSendSms_CheckedChanged(object sender, EventArgs e)
        {
            if (ckEditSendSms.Checked)
            {
                gridView1.OptionsBehavior.Editable = true;
            }
            else
            {
                gridView1.OptionsBehavior.Editable = false;
            }
        }

        private void lnkDayEndSet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the SMS content dialog modally; nothing it returns is used here.
            new frmDayEndSet().ShowDialog();
        }

        /// <summary>
        /// WQL text selecting every Win32_Printer instance.
        /// </summary>
        private static string PrinterQuery = "SELECT   *   FROM   Win32_Printer";
        /// <summary>
        /// Static, so it is created before any instance field initializer runs, which lets
        /// queryCollection call Get on it during construction.
        /// </summary>
        private static ManagementObjectSearcher query = new ManagementObjectSearcher(PrinterQuery);
    }
}
