/*
 * Lets the user choose which fields a driverless POS receipt prints, keeping part of the choice in
 * the Set.INI file and the rest in the shop's row of t_PosPrint. On Load, the INI keys IsPrintUid
 * and GoodsInfo set the operator checkbox and the goods checkboxes. The shop's t_PosPrint row is
 * then loaded, or a default row is created, and SetBinding ties each remaining checkbox and the
 * remark box to that row. On OK, the INI keys are written first, then the bound row is saved with
 * the same select statement. Saving assumes Load has already set binPosPrint.DataSource to a
 * DataView. The remark link can replace the remark text with a row looked up through the static
 * intOrder.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using POS.Class;
using System.Data; 
using System.Text;
namespace POS
{
    /// <summary>
    /// 无驱动打印设置
    /// </summary>
    public class frmNoCtrlPrint : BaseClass.frmBase
    {
        /// <summary>
        /// Bound to F_Remark in SetBinding. MaxLength caps it at 100 characters, matching the hint
        /// in label3.
        /// </summary>
        private TextBox txtRemark;
        private System.Windows.Forms.Label label5;
        private CheckBox chkSaleMan;
        private CheckBox chkUID;
        private CheckBox chkDeposit;
        private CheckBox chkVIPType;
        private CheckBox chkOdd;
        private CheckBox chkYhj;
        private CheckBox chkFact;
        private CheckBox chkCard;
        private CheckBox chkCash;
        private CheckBox chkVipNum;
        private DevExpress.XtraEditors.SimpleButton smpBtnEsc;
        private DevExpress.XtraEditors.SimpleButton smpBtnOK;
        private DataSet dsPosPrint;
        private BindingSource binPosPrint;
        private System.ComponentModel.IContainer components = null;
        private Panel panel2;
        private PictureBox pictureBox1;
        private Panel panel3;
        private Label label1;
        private Panel panel1;
        private Label label2;
        private Label label3;
        private CheckBox ckBoxOwnMoney;
        private CheckBox ckBoxther1Money;
        private CheckBox ckBoxOtherMoney;
        private CheckBox ckBoxOddMent;
        private CheckBox ckBoxDiscount;
        private CheckBox ckBoxPayMode;
        private CheckBox ckBoxCent;
        private CheckBox ckBoxBc2;
        private CheckBox ckBoxBoon;
        private CheckBox ckBoxMemo;
        private CheckBox ckBoxFullMoney;
        private CheckBox ckBoxCentToMoney;
        private CheckBox ckBoxOther2Money;
        private CheckBox ckBoxOrderBill;
        private CheckBox ckBoxFullMoneyYe;
        /// <summary>
        /// Shared helper that both saves the edited dataset on OK and runs the remark lookup query.
        /// </summary>
        private POS.Class.Base myBase = new POS.Class.Base();
        private StringBuilder strSqlB = new StringBuilder();
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Static, so one value is shared by every instance of this form and lasts between dialog
        /// openings. linkRemark_OpenLink reads it as the F_Order key of the t_PosPrintRemark row to
        /// load.
        /// </summary>
        public static int intOrder = 0;
        private DevExpress.XtraEditors.HyperLinkEdit linkRemark;
        private GroupBox gupBoxPos;
        private GroupBox gupBoxGoods;
        private CheckBox ckBoxStyle;
        private CheckBox ckBoxType;
        private CheckBox ckBoxTypeGroup;
        private CheckBox ckBoxBrand;
        private CheckBox ckBoxSize;
        private CheckBox ckBoxColor;
        private CheckBox chkBoxAdr;
        private CheckBox chkBoxTel;
        private CheckBox chkBoxVIPName;
        private CheckBox chkBoxOpertor;
        private GroupBox groupBox1;
        private CheckBox ckBoxCent2;
        private CheckBox ckBoxGoodsNum;
        private CheckBox ckBoxGoodsName;


        /// <summary>
        /// The components container owns binPosPrint and contextMenuStrip1, because both were
        /// constructed with it, so disposing it releases them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout only. The eight goods checkboxes in gupBoxGoods are never data-bound
        /// and are driven by the INI file. Most checkboxes in gupBoxPos get their data bindings
        /// later in SetBinding, but chkBoxOpertor, like the goods boxes, is INI-driven.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNoCtrlPrint));
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkSaleMan = new System.Windows.Forms.CheckBox();
            this.chkUID = new System.Windows.Forms.CheckBox();
            this.chkDeposit = new System.Windows.Forms.CheckBox();
            this.chkVIPType = new System.Windows.Forms.CheckBox();
            this.chkOdd = new System.Windows.Forms.CheckBox();
            this.chkYhj = new System.Windows.Forms.CheckBox();
            this.chkFact = new System.Windows.Forms.CheckBox();
            this.chkCard = new System.Windows.Forms.CheckBox();
            this.chkCash = new System.Windows.Forms.CheckBox();
            this.chkVipNum = new System.Windows.Forms.CheckBox();
            this.smpBtnEsc = new DevExpress.XtraEditors.SimpleButton();
            this.smpBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.dsPosPrint = new System.Data.DataSet();
            this.binPosPrint = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.gupBoxGoods = new System.Windows.Forms.GroupBox();
            this.ckBoxGoodsNum = new System.Windows.Forms.CheckBox();
            this.ckBoxSize = new System.Windows.Forms.CheckBox();
            this.ckBoxColor = new System.Windows.Forms.CheckBox();
            this.ckBoxStyle = new System.Windows.Forms.CheckBox();
            this.ckBoxType = new System.Windows.Forms.CheckBox();
            this.ckBoxTypeGroup = new System.Windows.Forms.CheckBox();
            this.ckBoxBrand = new System.Windows.Forms.CheckBox();
            this.gupBoxPos = new System.Windows.Forms.GroupBox();
            this.ckBoxCent2 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBoxOpertor = new System.Windows.Forms.CheckBox();
            this.chkBoxAdr = new System.Windows.Forms.CheckBox();
            this.chkBoxTel = new System.Windows.Forms.CheckBox();
            this.chkBoxVIPName = new System.Windows.Forms.CheckBox();
            this.ckBoxFullMoneyYe = new System.Windows.Forms.CheckBox();
            this.linkRemark = new DevExpress.XtraEditors.HyperLinkEdit();
            this.ckBoxMemo = new System.Windows.Forms.CheckBox();
            this.ckBoxOther2Money = new System.Windows.Forms.CheckBox();
            this.ckBoxOrderBill = new System.Windows.Forms.CheckBox();
            this.ckBoxOwnMoney = new System.Windows.Forms.CheckBox();
            this.ckBoxther1Money = new System.Windows.Forms.CheckBox();
            this.ckBoxCentToMoney = new System.Windows.Forms.CheckBox();
            this.ckBoxOtherMoney = new System.Windows.Forms.CheckBox();
            this.ckBoxPayMode = new System.Windows.Forms.CheckBox();
            this.ckBoxBoon = new System.Windows.Forms.CheckBox();
            this.ckBoxOddMent = new System.Windows.Forms.CheckBox();
            this.ckBoxBc2 = new System.Windows.Forms.CheckBox();
            this.ckBoxDiscount = new System.Windows.Forms.CheckBox();
            this.ckBoxCent = new System.Windows.Forms.CheckBox();
            this.ckBoxFullMoney = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ckBoxGoodsName = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dsPosPrint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.binPosPrint)).BeginInit();
            this.panel2.SuspendLayout();
            this.gupBoxGoods.SuspendLayout();
            this.gupBoxPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkRemark.Properties)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtRemark
            // 
            this.txtRemark.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtRemark.Location = new System.Drawing.Point(22, 277);
            this.txtRemark.MaxLength = 100;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(456, 93);
            this.txtRemark.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label5.Location = new System.Drawing.Point(22, 260);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 14);
            this.label5.TabIndex = 22;
            this.label5.Text = "POS单备注(不填不打印):";
            // 
            // chkSaleMan
            // 
            this.chkSaleMan.AutoSize = true;
            this.chkSaleMan.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkSaleMan.Location = new System.Drawing.Point(263, 69);
            this.chkSaleMan.Name = "chkSaleMan";
            this.chkSaleMan.Size = new System.Drawing.Size(62, 18);
            this.chkSaleMan.TabIndex = 21;
            this.chkSaleMan.Text = "销售员";
            this.chkSaleMan.UseVisualStyleBackColor = true;
            // 
            // chkUID
            // 
            this.chkUID.AutoSize = true;
            this.chkUID.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkUID.Location = new System.Drawing.Point(132, 69);
            this.chkUID.Name = "chkUID";
            this.chkUID.Size = new System.Drawing.Size(62, 18);
            this.chkUID.TabIndex = 20;
            this.chkUID.Text = "收银员";
            this.chkUID.UseVisualStyleBackColor = true;
            // 
            // chkDeposit
            // 
            this.chkDeposit.AutoSize = true;
            this.chkDeposit.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkDeposit.Location = new System.Drawing.Point(263, 40);
            this.chkDeposit.Name = "chkDeposit";
            this.chkDeposit.Size = new System.Drawing.Size(50, 18);
            this.chkDeposit.TabIndex = 19;
            this.chkDeposit.Text = "订金";
            this.chkDeposit.UseVisualStyleBackColor = true;
            // 
            // chkVIPType
            // 
            this.chkVIPType.AutoSize = true;
            this.chkVIPType.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkVIPType.Location = new System.Drawing.Point(263, 98);
            this.chkVIPType.Name = "chkVIPType";
            this.chkVIPType.Size = new System.Drawing.Size(62, 18);
            this.chkVIPType.TabIndex = 18;
            this.chkVIPType.Text = "卡类型";
            this.chkVIPType.UseVisualStyleBackColor = true;
            // 
            // chkOdd
            // 
            this.chkOdd.AutoSize = true;
            this.chkOdd.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkOdd.Location = new System.Drawing.Point(132, 40);
            this.chkOdd.Name = "chkOdd";
            this.chkOdd.Size = new System.Drawing.Size(50, 18);
            this.chkOdd.TabIndex = 17;
            this.chkOdd.Text = "找零";
            this.chkOdd.UseVisualStyleBackColor = true;
            // 
            // chkYhj
            // 
            this.chkYhj.AutoSize = true;
            this.chkYhj.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkYhj.Location = new System.Drawing.Point(22, 69);
            this.chkYhj.Name = "chkYhj";
            this.chkYhj.Size = new System.Drawing.Size(62, 18);
            this.chkYhj.TabIndex = 16;
            this.chkYhj.Text = "现金券";
            this.chkYhj.UseVisualStyleBackColor = true;
            // 
            // chkFact
            // 
            this.chkFact.AutoSize = true;
            this.chkFact.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkFact.Location = new System.Drawing.Point(22, 40);
            this.chkFact.Name = "chkFact";
            this.chkFact.Size = new System.Drawing.Size(50, 18);
            this.chkFact.TabIndex = 15;
            this.chkFact.Text = "实收";
            this.chkFact.UseVisualStyleBackColor = true;
            // 
            // chkCard
            // 
            this.chkCard.AutoSize = true;
            this.chkCard.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkCard.Location = new System.Drawing.Point(263, 11);
            this.chkCard.Name = "chkCard";
            this.chkCard.Size = new System.Drawing.Size(50, 18);
            this.chkCard.TabIndex = 14;
            this.chkCard.Text = "刷卡";
            this.chkCard.UseVisualStyleBackColor = true;
            // 
            // chkCash
            // 
            this.chkCash.AutoSize = true;
            this.chkCash.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkCash.Location = new System.Drawing.Point(132, 11);
            this.chkCash.Name = "chkCash";
            this.chkCash.Size = new System.Drawing.Size(50, 18);
            this.chkCash.TabIndex = 13;
            this.chkCash.Text = "现金";
            this.chkCash.UseVisualStyleBackColor = true;
            // 
            // chkVipNum
            // 
            this.chkVipNum.AutoSize = true;
            this.chkVipNum.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkVipNum.Location = new System.Drawing.Point(22, 11);
            this.chkVipNum.Name = "chkVipNum";
            this.chkVipNum.Size = new System.Drawing.Size(50, 18);
            this.chkVipNum.TabIndex = 12;
            this.chkVipNum.Text = "卡号";
            this.chkVipNum.UseVisualStyleBackColor = true;
            // 
            // smpBtnEsc
            // 
            this.smpBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smpBtnEsc.Appearance.Options.UseFont = true;
            this.smpBtnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.smpBtnEsc.Location = new System.Drawing.Point(444, 9);
            this.smpBtnEsc.Name = "smpBtnEsc";
            this.smpBtnEsc.Size = new System.Drawing.Size(71, 25);
            this.smpBtnEsc.TabIndex = 111;
            this.smpBtnEsc.Text = "取 消(Esc)";
            this.smpBtnEsc.Click += new System.EventHandler(this.smpBtnEsc_Click);
            // 
            // smpBtnOK
            // 
            this.smpBtnOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smpBtnOK.Appearance.Options.UseFont = true;
            this.smpBtnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.smpBtnOK.Location = new System.Drawing.Point(358, 9);
            this.smpBtnOK.Name = "smpBtnOK";
            this.smpBtnOK.Size = new System.Drawing.Size(71, 25);
            this.smpBtnOK.TabIndex = 110;
            this.smpBtnOK.Text = " 确 定(F5)";
            this.smpBtnOK.Click += new System.EventHandler(this.smpBtnOK_Click);
            // 
            // dsPosPrint
            // 
            this.dsPosPrint.DataSetName = "NewDataSet";
            // 
            // binPosPrint
            // 
            this.binPosPrint.DataSource = this.dsPosPrint;
            this.binPosPrint.Position = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.gupBoxGoods);
            this.panel2.Controls.Add(this.gupBoxPos);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(539, 511);
            this.panel2.TabIndex = 114;
            // 
            // gupBoxGoods
            // 
            this.gupBoxGoods.Controls.Add(this.ckBoxGoodsName);
            this.gupBoxGoods.Controls.Add(this.ckBoxGoodsNum);
            this.gupBoxGoods.Controls.Add(this.ckBoxSize);
            this.gupBoxGoods.Controls.Add(this.ckBoxColor);
            this.gupBoxGoods.Controls.Add(this.ckBoxStyle);
            this.gupBoxGoods.Controls.Add(this.ckBoxType);
            this.gupBoxGoods.Controls.Add(this.ckBoxTypeGroup);
            this.gupBoxGoods.Controls.Add(this.ckBoxBrand);
            this.gupBoxGoods.Location = new System.Drawing.Point(13, 4);
            this.gupBoxGoods.Name = "gupBoxGoods";
            this.gupBoxGoods.Size = new System.Drawing.Size(511, 73);
            this.gupBoxGoods.TabIndex = 43;
            this.gupBoxGoods.TabStop = false;
            this.gupBoxGoods.Text = "一、货品信息选择";
            // 
            // ckBoxGoodsNum
            // 
            this.ckBoxGoodsNum.AutoSize = true;
            this.ckBoxGoodsNum.Location = new System.Drawing.Point(263, 47);
            this.ckBoxGoodsNum.Name = "ckBoxGoodsNum";
            this.ckBoxGoodsNum.Size = new System.Drawing.Size(72, 16);
            this.ckBoxGoodsNum.TabIndex = 50;
            this.ckBoxGoodsNum.Text = "货品编号";
            this.ckBoxGoodsNum.UseVisualStyleBackColor = true;
            // 
            // ckBoxSize
            // 
            this.ckBoxSize.AutoSize = true;
            this.ckBoxSize.Location = new System.Drawing.Point(132, 46);
            this.ckBoxSize.Name = "ckBoxSize";
            this.ckBoxSize.Size = new System.Drawing.Size(48, 16);
            this.ckBoxSize.TabIndex = 49;
            this.ckBoxSize.Text = "尺码";
            this.ckBoxSize.UseVisualStyleBackColor = true;
            // 
            // ckBoxColor
            // 
            this.ckBoxColor.AutoSize = true;
            this.ckBoxColor.Location = new System.Drawing.Point(21, 46);
            this.ckBoxColor.Name = "ckBoxColor";
            this.ckBoxColor.Size = new System.Drawing.Size(48, 16);
            this.ckBoxColor.TabIndex = 48;
            this.ckBoxColor.Text = "颜色";
            this.ckBoxColor.UseVisualStyleBackColor = true;
            // 
            // ckBoxStyle
            // 
            this.ckBoxStyle.AutoSize = true;
            this.ckBoxStyle.Location = new System.Drawing.Point(396, 20);
            this.ckBoxStyle.Name = "ckBoxStyle";
            this.ckBoxStyle.Size = new System.Drawing.Size(48, 16);
            this.ckBoxStyle.TabIndex = 47;
            this.ckBoxStyle.Text = "款式";
            this.ckBoxStyle.UseVisualStyleBackColor = true;
            // 
            // ckBoxType
            // 
            this.ckBoxType.AutoSize = true;
            this.ckBoxType.Location = new System.Drawing.Point(263, 20);
            this.ckBoxType.Name = "ckBoxType";
            this.ckBoxType.Size = new System.Drawing.Size(48, 16);
            this.ckBoxType.TabIndex = 46;
            this.ckBoxType.Text = "小类";
            this.ckBoxType.UseVisualStyleBackColor = true;
            // 
            // ckBoxTypeGroup
            // 
            this.ckBoxTypeGroup.AutoSize = true;
            this.ckBoxTypeGroup.Location = new System.Drawing.Point(132, 20);
            this.ckBoxTypeGroup.Name = "ckBoxTypeGroup";
            this.ckBoxTypeGroup.Size = new System.Drawing.Size(48, 16);
            this.ckBoxTypeGroup.TabIndex = 45;
            this.ckBoxTypeGroup.Text = "大类";
            this.ckBoxTypeGroup.UseVisualStyleBackColor = true;
            // 
            // ckBoxBrand
            // 
            this.ckBoxBrand.AutoSize = true;
            this.ckBoxBrand.Location = new System.Drawing.Point(21, 20);
            this.ckBoxBrand.Name = "ckBoxBrand";
            this.ckBoxBrand.Size = new System.Drawing.Size(48, 16);
            this.ckBoxBrand.TabIndex = 44;
            this.ckBoxBrand.Text = "品牌";
            this.ckBoxBrand.UseVisualStyleBackColor = true;
            // 
            // gupBoxPos
            // 
            this.gupBoxPos.Controls.Add(this.ckBoxCent2);
            this.gupBoxPos.Controls.Add(this.groupBox1);
            this.gupBoxPos.Controls.Add(this.chkBoxOpertor);
            this.gupBoxPos.Controls.Add(this.chkBoxAdr);
            this.gupBoxPos.Controls.Add(this.chkBoxTel);
            this.gupBoxPos.Controls.Add(this.chkBoxVIPName);
            this.gupBoxPos.Controls.Add(this.chkDeposit);
            this.gupBoxPos.Controls.Add(this.txtRemark);
            this.gupBoxPos.Controls.Add(this.ckBoxFullMoneyYe);
            this.gupBoxPos.Controls.Add(this.label5);
            this.gupBoxPos.Controls.Add(this.chkUID);
            this.gupBoxPos.Controls.Add(this.linkRemark);
            this.gupBoxPos.Controls.Add(this.ckBoxMemo);
            this.gupBoxPos.Controls.Add(this.chkSaleMan);
            this.gupBoxPos.Controls.Add(this.ckBoxOther2Money);
            this.gupBoxPos.Controls.Add(this.ckBoxOrderBill);
            this.gupBoxPos.Controls.Add(this.ckBoxOwnMoney);
            this.gupBoxPos.Controls.Add(this.chkVIPType);
            this.gupBoxPos.Controls.Add(this.ckBoxther1Money);
            this.gupBoxPos.Controls.Add(this.ckBoxCentToMoney);
            this.gupBoxPos.Controls.Add(this.ckBoxOtherMoney);
            this.gupBoxPos.Controls.Add(this.chkOdd);
            this.gupBoxPos.Controls.Add(this.ckBoxPayMode);
            this.gupBoxPos.Controls.Add(this.chkYhj);
            this.gupBoxPos.Controls.Add(this.ckBoxBoon);
            this.gupBoxPos.Controls.Add(this.chkFact);
            this.gupBoxPos.Controls.Add(this.chkCard);
            this.gupBoxPos.Controls.Add(this.chkCash);
            this.gupBoxPos.Controls.Add(this.chkVipNum);
            this.gupBoxPos.Controls.Add(this.ckBoxOddMent);
            this.gupBoxPos.Controls.Add(this.ckBoxBc2);
            this.gupBoxPos.Controls.Add(this.ckBoxDiscount);
            this.gupBoxPos.Controls.Add(this.ckBoxCent);
            this.gupBoxPos.Controls.Add(this.ckBoxFullMoney);
            this.gupBoxPos.Location = new System.Drawing.Point(13, 78);
            this.gupBoxPos.Name = "gupBoxPos";
            this.gupBoxPos.Size = new System.Drawing.Size(510, 376);
            this.gupBoxPos.TabIndex = 42;
            this.gupBoxPos.TabStop = false;
            this.gupBoxPos.Text = "二、Pos销售单据设计";
            // 
            // ckBoxCent2
            // 
            this.ckBoxCent2.AutoSize = true;
            this.ckBoxCent2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxCent2.Location = new System.Drawing.Point(132, 127);
            this.ckBoxCent2.Name = "ckBoxCent2";
            this.ckBoxCent2.Size = new System.Drawing.Size(86, 18);
            this.ckBoxCent2.TabIndex = 47;
            this.ckBoxCent2.Text = "消费前积分";
            this.ckBoxCent2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(21, 251);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(477, 2);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            // 
            // chkBoxOpertor
            // 
            this.chkBoxOpertor.AutoSize = true;
            this.chkBoxOpertor.BackColor = System.Drawing.Color.White;
            this.chkBoxOpertor.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkBoxOpertor.ForeColor = System.Drawing.Color.Green;
            this.chkBoxOpertor.Location = new System.Drawing.Point(308, 256);
            this.chkBoxOpertor.Name = "chkBoxOpertor";
            this.chkBoxOpertor.Size = new System.Drawing.Size(170, 18);
            this.chkBoxOpertor.TabIndex = 45;
            this.chkBoxOpertor.Text = "收银员、销售员打印取编号";
            this.chkBoxOpertor.UseVisualStyleBackColor = false;
            // 
            // chkBoxAdr
            // 
            this.chkBoxAdr.AutoSize = true;
            this.chkBoxAdr.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkBoxAdr.Location = new System.Drawing.Point(396, 98);
            this.chkBoxAdr.Name = "chkBoxAdr";
            this.chkBoxAdr.Size = new System.Drawing.Size(74, 18);
            this.chkBoxAdr.TabIndex = 44;
            this.chkBoxAdr.Text = "会员地址";
            this.chkBoxAdr.UseVisualStyleBackColor = true;
            // 
            // chkBoxTel
            // 
            this.chkBoxTel.AutoSize = true;
            this.chkBoxTel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkBoxTel.Location = new System.Drawing.Point(396, 69);
            this.chkBoxTel.Name = "chkBoxTel";
            this.chkBoxTel.Size = new System.Drawing.Size(74, 18);
            this.chkBoxTel.TabIndex = 43;
            this.chkBoxTel.Text = "会员电话";
            this.chkBoxTel.UseVisualStyleBackColor = true;
            // 
            // chkBoxVIPName
            // 
            this.chkBoxVIPName.AutoSize = true;
            this.chkBoxVIPName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkBoxVIPName.Location = new System.Drawing.Point(396, 40);
            this.chkBoxVIPName.Name = "chkBoxVIPName";
            this.chkBoxVIPName.Size = new System.Drawing.Size(74, 18);
            this.chkBoxVIPName.TabIndex = 42;
            this.chkBoxVIPName.Text = "会员名称";
            this.chkBoxVIPName.UseVisualStyleBackColor = true;
            // 
            // ckBoxFullMoneyYe
            // 
            this.ckBoxFullMoneyYe.AutoSize = true;
            this.ckBoxFullMoneyYe.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxFullMoneyYe.Location = new System.Drawing.Point(132, 223);
            this.ckBoxFullMoneyYe.Name = "ckBoxFullMoneyYe";
            this.ckBoxFullMoneyYe.Size = new System.Drawing.Size(86, 18);
            this.ckBoxFullMoneyYe.TabIndex = 40;
            this.ckBoxFullMoneyYe.Text = "充值卡余额";
            this.ckBoxFullMoneyYe.UseVisualStyleBackColor = true;
            // 
            // linkRemark
            // 
            this.linkRemark.EditValue = "快捷选择备注方案";
            this.linkRemark.Location = new System.Drawing.Point(175, 258);
            this.linkRemark.Name = "linkRemark";
            this.linkRemark.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.linkRemark.Properties.Appearance.Options.UseBackColor = true;
            this.linkRemark.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkRemark.Size = new System.Drawing.Size(105, 19);
            this.linkRemark.TabIndex = 41;
            this.linkRemark.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.linkRemark_OpenLink);
            // 
            // ckBoxMemo
            // 
            this.ckBoxMemo.AutoSize = true;
            this.ckBoxMemo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxMemo.Location = new System.Drawing.Point(263, 223);
            this.ckBoxMemo.Name = "ckBoxMemo";
            this.ckBoxMemo.Size = new System.Drawing.Size(146, 18);
            this.ckBoxMemo.TabIndex = 39;
            this.ckBoxMemo.Text = "是否日结后销售单说明";
            this.ckBoxMemo.UseVisualStyleBackColor = true;
            // 
            // ckBoxOther2Money
            // 
            this.ckBoxOther2Money.AutoSize = true;
            this.ckBoxOther2Money.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxOther2Money.Location = new System.Drawing.Point(132, 163);
            this.ckBoxOther2Money.Name = "ckBoxOther2Money";
            this.ckBoxOther2Money.Size = new System.Drawing.Size(98, 18);
            this.ckBoxOther2Money.TabIndex = 36;
            this.ckBoxOther2Money.Text = "返还优惠券额";
            this.ckBoxOther2Money.UseVisualStyleBackColor = true;
            // 
            // ckBoxOrderBill
            // 
            this.ckBoxOrderBill.AutoSize = true;
            this.ckBoxOrderBill.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxOrderBill.Location = new System.Drawing.Point(132, 193);
            this.ckBoxOrderBill.Name = "ckBoxOrderBill";
            this.ckBoxOrderBill.Size = new System.Drawing.Size(86, 18);
            this.ckBoxOrderBill.TabIndex = 35;
            this.ckBoxOrderBill.Text = "订金单编号";
            this.ckBoxOrderBill.UseVisualStyleBackColor = true;
            // 
            // ckBoxOwnMoney
            // 
            this.ckBoxOwnMoney.AutoSize = true;
            this.ckBoxOwnMoney.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxOwnMoney.Location = new System.Drawing.Point(22, 223);
            this.ckBoxOwnMoney.Name = "ckBoxOwnMoney";
            this.ckBoxOwnMoney.Size = new System.Drawing.Size(69, 18);
            this.ckBoxOwnMoney.TabIndex = 33;
            this.ckBoxOwnMoney.Text = "VIP挂帐";
            this.ckBoxOwnMoney.UseVisualStyleBackColor = true;
            // 
            // ckBoxther1Money
            // 
            this.ckBoxther1Money.AutoSize = true;
            this.ckBoxther1Money.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxther1Money.Location = new System.Drawing.Point(22, 163);
            this.ckBoxther1Money.Name = "ckBoxther1Money";
            this.ckBoxther1Money.Size = new System.Drawing.Size(74, 18);
            this.ckBoxther1Money.TabIndex = 32;
            this.ckBoxther1Money.Text = "返还现金";
            this.ckBoxther1Money.UseVisualStyleBackColor = true;
            // 
            // ckBoxCentToMoney
            // 
            this.ckBoxCentToMoney.AutoSize = true;
            this.ckBoxCentToMoney.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxCentToMoney.Location = new System.Drawing.Point(263, 127);
            this.ckBoxCentToMoney.Name = "ckBoxCentToMoney";
            this.ckBoxCentToMoney.Size = new System.Drawing.Size(86, 18);
            this.ckBoxCentToMoney.TabIndex = 37;
            this.ckBoxCentToMoney.Text = "积分换金额";
            this.ckBoxCentToMoney.UseVisualStyleBackColor = true;
            // 
            // ckBoxOtherMoney
            // 
            this.ckBoxOtherMoney.AutoSize = true;
            this.ckBoxOtherMoney.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxOtherMoney.Location = new System.Drawing.Point(263, 193);
            this.ckBoxOtherMoney.Name = "ckBoxOtherMoney";
            this.ckBoxOtherMoney.Size = new System.Drawing.Size(143, 18);
            this.ckBoxOtherMoney.TabIndex = 31;
            this.ckBoxOtherMoney.Text = "现金券发放/回收 张数";
            this.ckBoxOtherMoney.UseVisualStyleBackColor = true;
            // 
            // ckBoxPayMode
            // 
            this.ckBoxPayMode.AutoSize = true;
            this.ckBoxPayMode.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxPayMode.Location = new System.Drawing.Point(22, 193);
            this.ckBoxPayMode.Name = "ckBoxPayMode";
            this.ckBoxPayMode.Size = new System.Drawing.Size(74, 18);
            this.ckBoxPayMode.TabIndex = 27;
            this.ckBoxPayMode.Text = "支付方式";
            this.ckBoxPayMode.UseVisualStyleBackColor = true;
            // 
            // ckBoxBoon
            // 
            this.ckBoxBoon.AutoSize = true;
            this.ckBoxBoon.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxBoon.Location = new System.Drawing.Point(263, 163);
            this.ckBoxBoon.Name = "ckBoxBoon";
            this.ckBoxBoon.Size = new System.Drawing.Size(110, 18);
            this.ckBoxBoon.TabIndex = 24;
            this.ckBoxBoon.Text = "现金券编号范围";
            this.ckBoxBoon.UseVisualStyleBackColor = true;
            // 
            // ckBoxOddMent
            // 
            this.ckBoxOddMent.AutoSize = true;
            this.ckBoxOddMent.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxOddMent.Location = new System.Drawing.Point(132, 98);
            this.ckBoxOddMent.Name = "ckBoxOddMent";
            this.ckBoxOddMent.Size = new System.Drawing.Size(74, 18);
            this.ckBoxOddMent.TabIndex = 29;
            this.ckBoxOddMent.Text = "抹零金额";
            this.ckBoxOddMent.UseVisualStyleBackColor = true;
            // 
            // ckBoxBc2
            // 
            this.ckBoxBc2.AutoSize = true;
            this.ckBoxBc2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxBc2.Location = new System.Drawing.Point(396, 11);
            this.ckBoxBc2.Name = "ckBoxBc2";
            this.ckBoxBc2.Size = new System.Drawing.Size(50, 18);
            this.ckBoxBc2.TabIndex = 25;
            this.ckBoxBc2.Text = "班次";
            this.ckBoxBc2.UseVisualStyleBackColor = true;
            // 
            // ckBoxDiscount
            // 
            this.ckBoxDiscount.AutoSize = true;
            this.ckBoxDiscount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxDiscount.Location = new System.Drawing.Point(22, 98);
            this.ckBoxDiscount.Name = "ckBoxDiscount";
            this.ckBoxDiscount.Size = new System.Drawing.Size(50, 18);
            this.ckBoxDiscount.TabIndex = 28;
            this.ckBoxDiscount.Text = "折扣";
            this.ckBoxDiscount.UseVisualStyleBackColor = true;
            // 
            // ckBoxCent
            // 
            this.ckBoxCent.AutoSize = true;
            this.ckBoxCent.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxCent.Location = new System.Drawing.Point(22, 127);
            this.ckBoxCent.Name = "ckBoxCent";
            this.ckBoxCent.Size = new System.Drawing.Size(74, 18);
            this.ckBoxCent.TabIndex = 26;
            this.ckBoxCent.Text = "现有积分";
            this.ckBoxCent.UseVisualStyleBackColor = true;
            // 
            // ckBoxFullMoney
            // 
            this.ckBoxFullMoney.AutoSize = true;
            this.ckBoxFullMoney.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ckBoxFullMoney.Location = new System.Drawing.Point(396, 127);
            this.ckBoxFullMoney.Name = "ckBoxFullMoney";
            this.ckBoxFullMoney.Size = new System.Drawing.Size(110, 18);
            this.ckBoxFullMoney.TabIndex = 38;
            this.ckBoxFullMoney.Text = "充值卡消费金额";
            this.ckBoxFullMoney.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Ivory;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.smpBtnEsc);
            this.panel3.Controls.Add(this.smpBtnOK);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 505);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(539, 51);
            this.panel3.TabIndex = 115;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(33, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(197, 12);
            this.label3.TabIndex = 118;
            this.label3.Text = "2.POS单备注最多输入100个中文字。";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(33, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 117;
            this.label2.Text = "注：1.勾上为打印，不勾为不打印。";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Ivory;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(10, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 16);
            this.label1.TabIndex = 116;
            this.label1.Text = "POS销售单据设计";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Ivory;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(539, 45);
            this.panel1.TabIndex = 117;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Ivory;
            this.pictureBox1.BackgroundImage = global::POS.Properties.Resources.BTN_FA_ADD;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(483, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(52, 41);
            this.pictureBox1.TabIndex = 113;
            this.pictureBox1.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // ckBoxGoodsName
            // 
            this.ckBoxGoodsName.AutoSize = true;
            this.ckBoxGoodsName.Location = new System.Drawing.Point(396, 47);
            this.ckBoxGoodsName.Name = "ckBoxGoodsName";
            this.ckBoxGoodsName.Size = new System.Drawing.Size(72, 16);
            this.ckBoxGoodsName.TabIndex = 51;
            this.ckBoxGoodsName.Text = "货品名称";
            this.ckBoxGoodsName.UseVisualStyleBackColor = true;
            // 
            // frmNoCtrlPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 556);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmNoCtrlPrint";
            this.Text = "无驱动打印单据详细设置";
            this.Load += new System.EventHandler(this.frmNoCtrlPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dsPosPrint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.binPosPrint)).EndInit();
            this.panel2.ResumeLayout(false);
            this.gupBoxGoods.ResumeLayout(false);
            this.gupBoxGoods.PerformLayout();
            this.gupBoxPos.ResumeLayout(false);
            this.gupBoxPos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkRemark.Properties)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// No data is loaded here. The INI values and the database row are read in
        /// frmNoCtrlPrint_Load.
        /// </summary>
        public frmNoCtrlPrint()
        {
            InitializeComponent();
        }

        #region 窗体事件

        /// <summary>
        /// Closes without writing anything, so the INI file and t_PosPrint keep their previous
        /// values.
        /// </summary>
        private void smpBtnEsc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the goods checkboxes are validated: at least one must be ticked. The POS-bill
        /// checkboxes may all be cleared.
        /// </summary>
        private void smpBtnOK_Click(object sender, EventArgs e)
        {
            if (!ckBoxBrand.Checked && !ckBoxTypeGroup.Checked && !ckBoxType.Checked 
                && !ckBoxStyle.Checked && !ckBoxColor.Checked && !ckBoxSize.Checked
                && !ckBoxGoodsNum.Checked && !ckBoxGoodsName.Checked)
            {
                POS.Class.BaseClass.YcMsg("打印项至少选择一项！");
                return;
            }

            // Each ticked goods box appends its own digit in a fixed order. For example, brand,
            // colour and goods name ticked give "158". Load tests each digit with IndexOf, so the
            // digits' order does not matter when reading back.
            string strGoodsInfo = "";
            if (ckBoxBrand.Checked)
            {
                strGoodsInfo = strGoodsInfo + "1";
            }

            if (ckBoxTypeGroup.Checked)
            {
                strGoodsInfo = strGoodsInfo + "2";
            }

            if (ckBoxType.Checked)
            {
                strGoodsInfo = strGoodsInfo + "3";
            }

            if (ckBoxStyle.Checked)
            {
                strGoodsInfo = strGoodsInfo + "4";
            }

            if (ckBoxColor.Checked)
            {
                strGoodsInfo = strGoodsInfo + "5";
            }

            if (ckBoxSize.Checked)
            {
                strGoodsInfo = strGoodsInfo + "6";
            }

            if (ckBoxGoodsNum.Checked)
            {
                strGoodsInfo = strGoodsInfo + "7";
            }

            if (ckBoxGoodsName.Checked)
            {
                strGoodsInfo = strGoodsInfo + "8";
            }

            // The INI keys are written before the database save, so they are kept even if the row
            // check or SaveData below fails.
            SysVar.IniWriteValue("Database", "GoodsInfo", strGoodsInfo, SysVar.sPath + "Set.INI");

            // Stored as "1" or "0". Load only treats the exact string "1" as ticked.
            string strPrintUid = "0";
            if (chkBoxOpertor.Checked)
            {
                strPrintUid = "1";
            }
            SysVar.IniWriteValue("Database", "IsPrintUid", strPrintUid, SysVar.sPath + "Set.INI");

            txtRemark.DataBindings[0].WriteValue(); // Mono: EndEdit does not pull a remark set by the picker
            // Commits the pending edit on the current row into the DataTable, so SaveData sees the
            // checkbox and remark changes as row changes.
            binPosPrint.EndEdit();

            // DataSource is the DataView set in Load, so this reaches the DataSet that owns its
            // table, which is dsPosPrint.
            DataSet dsChanged = ((DataView)binPosPrint.DataSource).Table.DataSet;
            // Load adds a row whenever the query returns none, so this branch is reached only if
            // that row was removed.
            if (!(dsChanged.Tables[0].Rows.Count > 0))
            {
                POS.Class.BaseClass.YcMsg("设置失败！");
                return;
            }

            // The same shop-filtered select used in Load is passed so SaveData can write the row
            // back. A result of -1 means failure and leaves the form open with no message from
            // here; any other value counts as success.
            int Result = myBase.SaveData(dsChanged
                        , "select * from t_PosPrint where F_ShopNum ='" + ("" + SysVar.sShopID).Replace("'", "''") + "'");
            if (Result != -1)
            {
                POS.Class.BaseClass.YcMsg("设置成功！");
                this.Close();
            }

        }


        /// <summary>
        /// Requires binPosPrint.DataSource to be a DataView whose table has at least one row; only
        /// row 0 is bound. Each DBNull flag is set to 0 before its Checked binding is added, so the
        /// binding starts from a definite value. On a row already in the database, that assignment
        /// marks the row Modified, so the 0 is written back on save.
        /// </summary>
        private void SetBinding()
        {
            DataRow PosPrintRow = ((DataView)binPosPrint.DataSource).Table.Rows[0];
            if (PosPrintRow["F_VipNum"] == System.DBNull.Value)
                PosPrintRow["F_VipNum"] = 0;
            this.chkVipNum.DataBindings.Add("Checked", binPosPrint, "F_VipNum");

            if (PosPrintRow["F_Cash"] == System.DBNull.Value)
                PosPrintRow["F_Cash"] = 0;
            this.chkCash.DataBindings.Add("Checked", binPosPrint, "F_Cash");

            if (PosPrintRow["F_Card"] == System.DBNull.Value)
                PosPrintRow["F_Card"] = 0;
            this.chkCard.DataBindings.Add("Checked", binPosPrint, "F_Card");

            if (PosPrintRow["F_Bc"] == System.DBNull.Value)
                PosPrintRow["F_Bc"] = 0;
            this.ckBoxBc2.DataBindings.Add("Checked", binPosPrint, "F_Bc");

            if (PosPrintRow["F_Fact"] == System.DBNull.Value)
                PosPrintRow["F_Fact"] = 0;
            this.chkFact.DataBindings.Add("Checked", binPosPrint, "F_Fact");

            if (PosPrintRow["F_Odd"] == System.DBNull.Value)
                PosPrintRow["F_Odd"] = 0;
            this.chkOdd.DataBindings.Add("Checked", binPosPrint, "F_Odd");

            if (PosPrintRow["F_Deposit"] == System.DBNull.Value)
                PosPrintRow["F_Deposit"] = 0;
            this.chkDeposit.DataBindings.Add("Checked", binPosPrint, "F_Deposit");
   
            if (PosPrintRow["F_Cent"] == System.DBNull.Value)
                PosPrintRow["F_Cent"] = 0;
            this.ckBoxCent.DataBindings.Add("Checked", binPosPrint, "F_Cent");

            if (PosPrintRow["F_Cent2"] == System.DBNull.Value)
                PosPrintRow["F_Cent2"] = 0;
            this.ckBoxCent2.DataBindings.Add("Checked", binPosPrint, "F_Cent2");

            if (PosPrintRow["F_Yhj"] == System.DBNull.Value)
                PosPrintRow["F_Yhj"] = 0;
            this.chkYhj.DataBindings.Add("Checked", binPosPrint, "F_Yhj");

            if (PosPrintRow["F_UID"] == System.DBNull.Value)
                PosPrintRow["F_UID"] = 0;
            this.chkUID.DataBindings.Add("Checked", binPosPrint, "F_UID");

            if (PosPrintRow["F_SaleMan"] == System.DBNull.Value)
                PosPrintRow["F_SaleMan"] = 0;
            this.chkSaleMan.DataBindings.Add("Checked", binPosPrint, "F_SaleMan");

            if (PosPrintRow["F_CentToMoney"] == System.DBNull.Value)
                PosPrintRow["F_CentToMoney"] = 0;
            this.ckBoxCentToMoney.DataBindings.Add("Checked", binPosPrint, "F_CentToMoney");

            if (PosPrintRow["F_Discount"] == System.DBNull.Value)
                PosPrintRow["F_Discount"] = 0;
            this.ckBoxDiscount.DataBindings.Add("Checked", binPosPrint, "F_Discount");

            if (PosPrintRow["F_OddMent"] == System.DBNull.Value)
                PosPrintRow["F_OddMent"] = 0;
            this.ckBoxOddMent.DataBindings.Add("Checked", binPosPrint, "F_OddMent");

            if (PosPrintRow["F_VIPType"] == System.DBNull.Value)
                PosPrintRow["F_VIPType"] = 0;
            this.chkVIPType.DataBindings.Add("Checked", binPosPrint, "F_VIPType");

            if (PosPrintRow["F_FullMoney"] == System.DBNull.Value)
                PosPrintRow["F_FullMoney"] = 0;
            this.ckBoxFullMoney.DataBindings.Add("Checked", binPosPrint, "F_FullMoney");

            if (PosPrintRow["F_Other1Money"] == System.DBNull.Value)
                PosPrintRow["F_Other1Money"] = 0;
            this.ckBoxther1Money.DataBindings.Add("Checked", binPosPrint, "F_Other1Money");

            if (PosPrintRow["F_Other2Money"] == System.DBNull.Value)
                PosPrintRow["F_Other2Money"] = 0;
            this.ckBoxOther2Money.DataBindings.Add("Checked", binPosPrint, "F_Other2Money");

            if (PosPrintRow["F_Boon"] == System.DBNull.Value)
                PosPrintRow["F_Boon"] = 0;
            this.ckBoxBoon.DataBindings.Add("Checked", binPosPrint, "F_Boon");

            if (PosPrintRow["F_PayMode"] == System.DBNull.Value)
                PosPrintRow["F_PayMode"] = 0;
            this.ckBoxPayMode.DataBindings.Add("Checked", binPosPrint, "F_PayMode");

            if (PosPrintRow["F_OtherMoney"] == System.DBNull.Value)
                PosPrintRow["F_OtherMoney"] = 0;
            this.ckBoxOtherMoney.DataBindings.Add("Checked", binPosPrint, "F_OtherMoney");

            if (PosPrintRow["F_OwnMoney"] == System.DBNull.Value)
                PosPrintRow["F_OwnMoney"] = 0;
            this.ckBoxOwnMoney.DataBindings.Add("Checked", binPosPrint, "F_OwnMoney");

            if (PosPrintRow["F_OrderBill"] == System.DBNull.Value)
                PosPrintRow["F_OrderBill"] = 0;
            this.ckBoxOrderBill.DataBindings.Add("Checked", binPosPrint, "F_OrderBill");

            if (PosPrintRow["F_Memo"] == System.DBNull.Value)
                PosPrintRow["F_Memo"] = 0;
            this.ckBoxMemo.DataBindings.Add("Checked", binPosPrint, "F_Memo");

            if (PosPrintRow["F_FullMoneyYe"] == System.DBNull.Value)
                PosPrintRow["F_FullMoneyYe"] = 0;
            this.ckBoxFullMoneyYe.DataBindings.Add("Checked", binPosPrint, "F_FullMoneyYe");

            if (PosPrintRow["F_VIPName"] == System.DBNull.Value)
                PosPrintRow["F_VIPName"] = 0;
            this.chkBoxVIPName.DataBindings.Add("Checked", binPosPrint, "F_VIPName");

            if (PosPrintRow["F_VIPTel"] == System.DBNull.Value)
                PosPrintRow["F_VIPTel"] = 0;
            this.chkBoxTel.DataBindings.Add("Checked", binPosPrint, "F_VIPTel");

            if (PosPrintRow["F_VIPAdr"] == System.DBNull.Value)
                PosPrintRow["F_VIPAdr"] = 0;
            this.chkBoxAdr.DataBindings.Add("Checked", binPosPrint, "F_VIPAdr");

            // F_Remark gets no DBNull replacement, unlike the flag columns.
            this.txtRemark.DataBindings.Add("Text", binPosPrint, "F_Remark");
        }

        /// <summary>
        /// Maps a checkbox state to the "1" or "0" text used for flags.
        /// </summary>
        private static string CmpChk(CheckBox chkBin)
        {
            if (chkBin.Checked)
                return "1";
                else
                return "0";
        }

        /// <summary>
        /// The INI values are applied before the database row is loaded and bound. The goods
        /// checkboxes and chkBoxOpertor are never bound, so this order only separates the two
        /// sources.
        /// </summary>
        private void frmNoCtrlPrint_Load(object sender, EventArgs e)
        {
            // Any value other than the exact string "1" leaves the box in its designer state,
            // which is unchecked.
            string strPrintUid = SysVar.IniReadValue("Database", "IsPrintUid", SysVar.sPath + "Set.INI");
            if (strPrintUid == "1")
            {
                chkBoxOpertor.Checked = true;
            }
            string strGoodsInfo = SysVar.IniReadValue("Database", "GoodsInfo", SysVar.sPath + "Set.INI");
            // Substring test on single digits. For example, "158" ticks brand, colour and goods
            // name, and any other characters are ignored.
            if (strGoodsInfo.IndexOf("1") >= 0)
            {
                ckBoxBrand.Checked = true;
            }

            if (strGoodsInfo.IndexOf("2") >= 0)
            {
                ckBoxTypeGroup.Checked = true;
            }

            if (strGoodsInfo.IndexOf("3") >= 0)
            {
                ckBoxType.Checked = true;
            }

            if (strGoodsInfo.IndexOf("4") >= 0)
            {
                ckBoxStyle.Checked = true;
            }

            if (strGoodsInfo.IndexOf("5") >= 0)
            {
                ckBoxColor.Checked = true;
            }

            if (strGoodsInfo.IndexOf("6") >= 0)
            {
                ckBoxSize.Checked = true;
            }

            if (strGoodsInfo.IndexOf("7") >= 0)
            {
                ckBoxGoodsNum.Checked = true;
            }

            if (strGoodsInfo.IndexOf("8") >= 0)
            {
                ckBoxGoodsName.Checked = true;
            }

            // The shop ID is prefixed with an empty string so a null becomes text, and single
            // quotes are doubled before it is embedded in the literal.
            dsPosPrint = POS.Class.BaseClass.GetDataSet("select * from t_PosPrint where F_ShopNum ='" + ("" + SysVar.sShopID).Replace("'", "''") + "'");
            
            if (!(dsPosPrint.Tables[0].Rows.Count > 0))
            {
                // The new row has twelve flags set to true and a default greeting remark. All
                // other flag columns stay DBNull until SetBinding turns them into 0. Because the
                // row is added to the table, it is in Added state, so the save on OK can insert
                // it.
                DataRow drPosPrint = dsPosPrint.Tables[0].NewRow();
                drPosPrint["F_ShopNum"] = SysVar.sShopID;
                drPosPrint["F_VipNum"] = true;
                drPosPrint["F_Cash"] = true;
                drPosPrint["F_Card"] = true;
                drPosPrint["F_Fact"] = true;
                drPosPrint["F_Yhj"] = true;
                drPosPrint["F_Odd"] = true;
                drPosPrint["F_VIPType"] = true;
                drPosPrint["F_Deposit"] = true;
                drPosPrint["F_UID"] = true;
                drPosPrint["F_SaleMan"] = true;
                drPosPrint["F_Discount"] = true;
                drPosPrint["F_OddMent"] = true;
                drPosPrint["F_Remark"] = "    欢迎光临,多谢惠顾!";
                dsPosPrint.Tables[0].Rows.Add(drPosPrint);
            }
            // Must happen before SetBinding, which casts DataSource to DataView and reads its
            // first row.
            this.binPosPrint.DataSource = dsPosPrint.Tables[0].DefaultView;
            this.SetBinding();
        }

        /// <summary>
        /// Opens the remark chooser as a modal dialog and changes nothing unless it returns OK.
        /// </summary>
        private void linkRemark_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            //打开 快捷选择备注方案，
            frmNoCtrlPrintRemk frmPrint = new frmNoCtrlPrintRemk();
            if (frmPrint.ShowDialog() == DialogResult.OK)
            {
                //为了保证这里 及时同步，再次查询数据库
                DataSet ds = myBase.GetDs(@"select * from t_PosPrintRemark where F_Order=" + frmNoCtrlPrint.intOrder);
                // If no remark row matches intOrder, the text box keeps its current content.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Sets the control text directly. The value reaches F_Remark only through the
                    // explicit WriteValue call when OK is pressed, so closing with Esc discards
                    // it.
                    txtRemark.Text = ds.Tables[0].Rows[0]["F_Remark"].ToString();
                }
            }
            // ShowDialog does not dispose the form when it closes, so it is released here after
            // the result has been read.
            frmPrint.Dispose();
        }

        #endregion
    }
}
