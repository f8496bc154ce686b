using POS.Properties;
namespace POS
{
	partial class frmMain
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.navPosManage = new DevExpress.XtraNavBar.NavBarGroup();
            this.navPriceChange = new DevExpress.XtraNavBar.NavBarItem();
            this.navRelief = new DevExpress.XtraNavBar.NavBarItem();
            this.navDayEnd = new DevExpress.XtraNavBar.NavBarItem();
            this.NavBarCode = new DevExpress.XtraNavBar.NavBarItem();
            this.navParmSale = new DevExpress.XtraNavBar.NavBarItem();
            this.navBuyInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navBuyInfoRpt = new DevExpress.XtraNavBar.NavBarItem();
            this.NavPayInInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navPayInInfoReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navPosDelete = new DevExpress.XtraNavBar.NavBarItem();
            this.navStock = new DevExpress.XtraNavBar.NavBarGroup();
            this.navStockOrder = new DevExpress.XtraNavBar.NavBarItem();
            this.navStockIn = new DevExpress.XtraNavBar.NavBarItem();
            this.navStockPay = new DevExpress.XtraNavBar.NavBarItem();
            this.BarItmBackInput = new DevExpress.XtraNavBar.NavBarItem();
            this.navStockBack = new DevExpress.XtraNavBar.NavBarItem();
            this.navCostPriceDetail = new DevExpress.XtraNavBar.NavBarItem();
            this.navOtherBusiness = new DevExpress.XtraNavBar.NavBarGroup();
            this.navExchangeOrder = new DevExpress.XtraNavBar.NavBarItem();
            this.NavExchange = new DevExpress.XtraNavBar.NavBarItem();
            this.navAttemperEx = new DevExpress.XtraNavBar.NavBarItem();
            this.navExchangeIncome = new DevExpress.XtraNavBar.NavBarItem();
            this.navOtherAccept = new DevExpress.XtraNavBar.NavBarItem();
            this.navRecoupAnly = new DevExpress.XtraNavBar.NavBarItem();
            this.navRecoup = new DevExpress.XtraNavBar.NavBarItem();
            this.navAttemperReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navRecoupReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navShopExchageGoods = new DevExpress.XtraNavBar.NavBarItem();
            this.navStoreCheck = new DevExpress.XtraNavBar.NavBarGroup();
            this.navCheckPre1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBeginCheck = new DevExpress.XtraNavBar.NavBarItem();
            this.navCheckInput1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navComCheck = new DevExpress.XtraNavBar.NavBarItem();
            this.navCheck1 = new DevExpress.XtraNavBar.NavBarItem();
            this.navEndCheck = new DevExpress.XtraNavBar.NavBarItem();
            this.navCheckOther = new DevExpress.XtraNavBar.NavBarGroup();
            this.navCheckPre2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navCheckInput2 = new DevExpress.XtraNavBar.NavBarItem();
            this.navCheckResult = new DevExpress.XtraNavBar.NavBarItem();
            this.navVIP = new DevExpress.XtraNavBar.NavBarGroup();
            this.navGenVip = new DevExpress.XtraNavBar.NavBarItem();
            this.navChangeCard = new DevExpress.XtraNavBar.NavBarItem();
            this.navChangeStatus = new DevExpress.XtraNavBar.NavBarItem();
            this.navChangeType = new DevExpress.XtraNavBar.NavBarItem();
            this.navChangeCent = new DevExpress.XtraNavBar.NavBarItem();
            this.navSendCard = new DevExpress.XtraNavBar.NavBarItem();
            this.navVIPFill = new DevExpress.XtraNavBar.NavBarItem();
            this.navVIPFillRecord = new DevExpress.XtraNavBar.NavBarItem();
            this.navBirthdayReminder = new DevExpress.XtraNavBar.NavBarItem();
            this.nvVIPInfoQuery = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarVipCentQuery = new DevExpress.XtraNavBar.NavBarItem();
            this.BarItemVIPSellReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navPersonnel = new DevExpress.XtraNavBar.NavBarGroup();
            this.NavKQ = new DevExpress.XtraNavBar.NavBarItem();
            this.navEmpPsw = new DevExpress.XtraNavBar.NavBarItem();
            this.NavDutyReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navReport = new DevExpress.XtraNavBar.NavBarGroup();
            this.NavDayReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navPosDateEndSms = new DevExpress.XtraNavBar.NavBarItem();
            this.navcbSell = new DevExpress.XtraNavBar.NavBarItem();
            this.navDayInOut = new DevExpress.XtraNavBar.NavBarItem();
            this.navStorageSum = new DevExpress.XtraNavBar.NavBarItem();
            this.NavStorageInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navStoreReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navStoreInOut = new DevExpress.XtraNavBar.NavBarItem();
            this.navSellInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navZeroStore = new DevExpress.XtraNavBar.NavBarItem();
            this.navEmpInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.navReliefReport = new DevExpress.XtraNavBar.NavBarItem();
            this.nvGoodsAnalyseEx = new DevExpress.XtraNavBar.NavBarItem();
            this.navPromSaleReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGoodsDiversity = new DevExpress.XtraNavBar.NavBarItem();
            this.navStockRptAge = new DevExpress.XtraNavBar.NavBarItem();
            this.navProfitLoss = new DevExpress.XtraNavBar.NavBarItem();
            this.barMatchAccount = new DevExpress.XtraNavBar.NavBarItem();
            this.navClientAccountFH = new DevExpress.XtraNavBar.NavBarItem();
            this.navTargetAnly = new DevExpress.XtraNavBar.NavBarItem();
            this.navSystem = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarLocalSetting = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemSetShopRight = new DevExpress.XtraNavBar.NavBarItem();
            this.navUpData = new DevExpress.XtraNavBar.NavBarItem();
            this.navDownData = new DevExpress.XtraNavBar.NavBarItem();
            this.NavModePsw = new DevExpress.XtraNavBar.NavBarItem();
            this.NavReLogin = new DevExpress.XtraNavBar.NavBarItem();
            this.navLock = new DevExpress.XtraNavBar.NavBarItem();
            this.navUpReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navDownReport = new DevExpress.XtraNavBar.NavBarItem();
            this.navAccess = new DevExpress.XtraNavBar.NavBarItem();
            this.navAccessDel = new DevExpress.XtraNavBar.NavBarItem();
            this.navAbout = new DevExpress.XtraNavBar.NavBarItem();
            this.NavExit = new DevExpress.XtraNavBar.NavBarItem();
            this.NavPos = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barFileMenu = new DevExpress.XtraBars.BarSubItem();
            this.barLocalSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barEmpPsw = new DevExpress.XtraBars.BarButtonItem();
            this.barMatchClient = new DevExpress.XtraBars.BarButtonItem();
            this.barShop = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnItmFlag = new DevExpress.XtraBars.BarButtonItem();
            this.barGroupManage = new DevExpress.XtraBars.BarButtonItem();
            this.barUserManage = new DevExpress.XtraBars.BarButtonItem();
            this.barStorage = new DevExpress.XtraBars.BarButtonItem();
            this.btnDepartment = new DevExpress.XtraBars.BarButtonItem();
            this.btnEmployee = new DevExpress.XtraBars.BarButtonItem();
            this.barExit = new DevExpress.XtraBars.BarButtonItem();
            this.barHelpMenu = new DevExpress.XtraBars.BarSubItem();
            this.barHelpTopics = new DevExpress.XtraBars.BarButtonItem();
            this.barAbout = new DevExpress.XtraBars.BarButtonItem();
            this.iPaintStyle = new DevExpress.XtraBars.BarSubItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.brShop = new DevExpress.XtraBars.BarStaticItem();
            this.brTag = new DevExpress.XtraBars.BarStaticItem();
            this.brUser = new DevExpress.XtraBars.BarStaticItem();
            this.brDate = new DevExpress.XtraBars.BarStaticItem();
            this.brStatus = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lbStandBy = new DevExpress.XtraEditors.ImageListBoxControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.meNotify = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblStandBy = new System.Windows.Forms.Label();
            this.btnRefreshStandBy = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.LinkEditRefersh = new DevExpress.XtraEditors.HyperLinkEdit();
            this.linkMessage = new DevExpress.XtraEditors.HyperLinkEdit();
            this.uDate1 = new uDateControl.uDate();
            this.btnMsg = new DevExpress.XtraEditors.SimpleButton();
            this.lblNotify = new System.Windows.Forms.Label();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.timerDog = new System.Windows.Forms.Timer(this.components);
            this.tmMsg = new System.Windows.Forms.Timer(this.components);
            this.navChangeVipTypeCent = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbStandBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meNotify.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinkEditRefersh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.navPosManage;
            this.navBar.Appearance.Background.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.navBar.Appearance.Background.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.navBar.Appearance.Background.Options.UseBackColor = true;
            this.navBar.Appearance.GroupBackground.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.navBar.Appearance.GroupBackground.BackColor2 = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.navBar.Appearance.GroupBackground.Options.UseBackColor = true;
            this.navBar.Appearance.GroupHeader.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.navBar.Appearance.GroupHeader.Options.UseBackColor = true;
            this.navBar.BackColor = global::System.Drawing.Color.Transparent;
            this.navBar.ContentButtonHint = null;
            this.navBar.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navPosManage,
            this.navStock,
            this.navOtherBusiness,
            this.navStoreCheck,
            this.navCheckOther,
            this.navVIP,
            this.navPersonnel,
            this.navReport,
            this.navSystem});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.NavPos,
            this.NavExchange,
            this.NavKQ,
            this.NavDutyReport,
            this.NavDayReport,
            this.NavStorageInfo,
            this.NavBarCode,
            this.NavModePsw,
            this.NavReLogin,
            this.NavExit,
            this.navOtherAccept,
            this.navRecoup,
            this.navStorageSum,
            this.navAbout,
            this.navChangeCard,
            this.navChangeStatus,
            this.navChangeType,
            this.navChangeCent,
            this.navSendCard,
            this.navRecoupAnly,
            this.navAttemperReport,
            this.navLock,
            this.navStoreInOut,
            this.navStoreReport,
            this.navGenVip,
            this.navSellInfo,
            this.navCheckPre1,
            this.navCheckInput1,
            this.navComCheck,
            this.navCheck1,
            this.navCheckPre2,
            this.navBeginCheck,
            this.navCheckInput2,
            this.navEndCheck,
            this.navCheckResult,
            this.navEmpPsw,
            this.navZeroStore,
            this.navDayInOut,
            this.navUpData,
            this.navDownData,
            this.navEmpInfo,
            this.navVIPFill,
            this.navStockOrder,
            this.navStockIn,
            this.navStockPay,
            this.navStockBack,
            this.navUpReport,
            this.navDownReport,
            this.navBarItem1,
            this.navVIPFillRecord,
            this.navPriceChange,
            this.navParmSale,
            this.nvGoodsAnalyseEx,
            this.navPromSaleReport,
            this.navBuyInfo,
            this.navcbSell,
            this.navBuyInfoRpt,
            this.nvVIPInfoQuery,
            this.navRecoupReport,
            this.navTargetAnly,
            this.navExchangeOrder,
            this.navAttemperEx,
            this.navExchangeIncome,
            this.navClientAccountFH,
            this.navProfitLoss,
            this.navStockRptAge,
            this.navPosDelete,
            this.barMatchAccount,
            this.navBirthdayReminder,
            this.navPosDateEndSms,
            this.navBarGoodsDiversity,
            this.navBarLocalSetting,
            this.navAccess,
            this.navAccessDel,
            this.navBarItemSetShopRight,
            this.NavPayInInfo,
            this.navPayInInfoReport,
            this.BarItemVIPSellReport,
            this.navBarVipCentQuery,
            this.navCostPriceDetail,
            this.navShopExchageGoods,
            this.navReliefReport,
            this.navRelief,
            this.navDayEnd,
            this.BarItmBackInput,
            this.navChangeVipTypeCent});
            this.navBar.Location = new global::System.Drawing.Point(0, 24);
            this.navBar.Name = "navBar";
            this.navBar.OptionsNavPane.ExpandedWidth = 160;
            this.navBar.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBar.Size = new global::System.Drawing.Size(160, 553);
            this.navBar.StoreDefaultPaintStyleName = true;
            this.navBar.TabIndex = 0;
            this.navBar.Text = "导航图";
            // 
            // navPosManage
            // 
            this.navPosManage.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navPosManage.Appearance.Options.UseFont = true;
            this.navPosManage.Caption = "POS管理";
            this.navPosManage.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavPos),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navPriceChange),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navRelief),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navDayEnd),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavBarCode),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navParmSale),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBuyInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBuyInfoRpt),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavPayInInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navPayInInfoReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navPosDelete)});
            this.navPosManage.Name = "navBarGroup1";
            this.navPosManage.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // navPriceChange
            // 
            this.navPriceChange.Caption = "调价单";
            this.navPriceChange.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPriceChange.Name = "navPriceChange";
            this.navPriceChange.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPriceChange.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navPriceChange_LinkClicked);
            // 
            // navRelief
            // 
            this.navRelief.Caption = "员工换班";
            this.navRelief.Name = "navBarItem4";
            this.navRelief.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navRelief.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navRelief_LinkClicked);
            // 
            // navDayEnd
            // 
            this.navDayEnd.Caption = "日结终算";
            this.navDayEnd.Name = "navBarItem5";
            this.navDayEnd.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navDayEnd.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navDayEnd_LinkClicked);
            // 
            // NavBarCode
            // 
            this.NavBarCode.Caption = "货品条码";
            this.NavBarCode.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavBarCode.Name = "NavBarCode";
            this.NavBarCode.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavBarCode.SmallImage")));
            this.NavBarCode.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavBarCode_LinkClicked);
            // 
            // navParmSale
            // 
            this.navParmSale.Caption = "促销管理";
            this.navParmSale.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navParmSale.Name = "navParmSale";
            this.navParmSale.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navParmSale.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navParmSale_LinkClicked);
            // 
            // navBuyInfo
            // 
            this.navBuyInfo.Caption = "店铺成交信息";
            this.navBuyInfo.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBuyInfo.Name = "navBuyInfo";
            this.navBuyInfo.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBuyInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBuyInfo_LinkClicked);
            // 
            // navBuyInfoRpt
            // 
            this.navBuyInfoRpt.Caption = "成交指数分析";
            this.navBuyInfoRpt.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBuyInfoRpt.Name = "navBuyInfoRpt";
            this.navBuyInfoRpt.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBuyInfoRpt.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBuyInfoRpt_LinkClicked);
            // 
            // NavPayInInfo
            // 
            this.NavPayInInfo.Caption = "店铺交款信息";
            this.NavPayInInfo.Name = "NavPayInInfo";
            this.NavPayInInfo.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavPayInInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavPayInInfo_LinkClicked);
            // 
            // navPayInInfoReport
            // 
            this.navPayInInfoReport.Caption = "交款信息报表";
            this.navPayInInfoReport.Name = "navPayInInfoReport";
            this.navPayInInfoReport.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPayInInfoReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navPayInInfoReport_LinkClicked);
            // 
            // navPosDelete
            // 
            this.navPosDelete.Caption = "前台作废单查询";
            this.navPosDelete.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPosDelete.Name = "navPosDelete";
            this.navPosDelete.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPosDelete.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navPosDelete_LinkClicked);
            // 
            // navStock
            // 
            this.navStock.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navStock.Appearance.Options.UseFont = true;
            this.navStock.Caption = "采购管理";
            this.navStock.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStockOrder),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStockIn),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStockPay),
            new DevExpress.XtraNavBar.NavBarItemLink(this.BarItmBackInput),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStockBack),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCostPriceDetail)});
            this.navStock.Name = "navStock";
            this.navStock.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // navStockOrder
            // 
            this.navStockOrder.Caption = "采购订单";
            this.navStockOrder.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockOrder.Name = "navStockOrder";
            this.navStockOrder.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockOrder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStockOrder_LinkClicked);
            // 
            // navStockIn
            // 
            this.navStockIn.Caption = "采购进货";
            this.navStockIn.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockIn.Name = "navStockIn";
            this.navStockIn.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockIn.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStockIn_LinkClicked);
            // 
            // navStockPay
            // 
            this.navStockPay.Caption = "采购付款";
            this.navStockPay.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockPay.Name = "navStockPay";
            this.navStockPay.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockPay.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStockPay_LinkClicked);
            // 
            // BarItmBackInput
            // 
            this.BarItmBackInput.Caption = "采购退货录入";
            this.BarItmBackInput.Name = "BarItmBackInput";
            this.BarItmBackInput.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.BarItmBackInput.Visible = false;
            this.BarItmBackInput.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.BarItmBackInput_LinkClicked);
            // 
            // navStockBack
            // 
            this.navStockBack.Caption = "采购退货";
            this.navStockBack.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockBack.Name = "navStockBack";
            this.navStockBack.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockBack.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStockBack_LinkClicked);
            // 
            // navCostPriceDetail
            // 
            this.navCostPriceDetail.Caption = "货品成本明细表";
            this.navCostPriceDetail.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navCostPriceDetail.Name = "navCostPriceDetail";
            this.navCostPriceDetail.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navCostPriceDetail.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCostPriceDetail_LinkClicked);
            // 
            // navOtherBusiness
            // 
            this.navOtherBusiness.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navOtherBusiness.Appearance.Options.UseFont = true;
            this.navOtherBusiness.Caption = "其它业务";
            this.navOtherBusiness.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navExchangeOrder),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavExchange),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navAttemperEx),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navExchangeIncome),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navOtherAccept),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navRecoupAnly),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navRecoup),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navAttemperReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navRecoupReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navShopExchageGoods)});
            this.navOtherBusiness.Name = "navBarGroup2";
            this.navOtherBusiness.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // navExchangeOrder
            // 
            this.navExchangeOrder.Caption = "配送申请单";
            this.navExchangeOrder.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navExchangeOrder.Name = "navExchangeOrder";
            this.navExchangeOrder.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navExchangeOrder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navExchangeOrder_LinkClicked);
            // 
            // NavExchange
            // 
            this.NavExchange.Caption = "调拔单";
            this.NavExchange.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavExchange.Name = "NavExchange";
            this.NavExchange.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavExchange.SmallImage")));
            this.NavExchange.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavExchange_LinkClicked);
            // 
            // navAttemperEx
            // 
            this.navAttemperEx.Caption = "移仓单";
            this.navAttemperEx.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navAttemperEx.Name = "navAttemperEx";
            this.navAttemperEx.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navAttemperEx.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navAttemperEx_LinkClicked);
            // 
            // navExchangeIncome
            // 
            this.navExchangeIncome.Caption = "配送收款单";
            this.navExchangeIncome.Name = "navExchangeIncome";
            this.navExchangeIncome.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navExchangeIncome.Visible = false;
            this.navExchangeIncome.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navExchangeIncome_LinkClicked);
            // 
            // navOtherAccept
            // 
            this.navOtherAccept.Caption = "收支管理";
            this.navOtherAccept.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navOtherAccept.Name = "navOtherAccept";
            this.navOtherAccept.SmallImage = ((System.Drawing.Image)(resources.GetObject("navOtherAccept.SmallImage")));
            this.navOtherAccept.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navOtherAccept_LinkClicked);
            // 
            // navRecoupAnly
            // 
            this.navRecoupAnly.Caption = "补货分析";
            this.navRecoupAnly.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navRecoupAnly.Name = "navRecoupAnly";
            this.navRecoupAnly.SmallImage = ((System.Drawing.Image)(resources.GetObject("navRecoupAnly.SmallImage")));
            this.navRecoupAnly.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navRecoupAnly_LinkClicked);
            // 
            // navRecoup
            // 
            this.navRecoup.Caption = "补货申请单";
            this.navRecoup.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navRecoup.Name = "navRecoup";
            this.navRecoup.SmallImage = ((System.Drawing.Image)(resources.GetObject("navRecoup.SmallImage")));
            this.navRecoup.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navRecoup_LinkClicked);
            // 
            // navAttemperReport
            // 
            this.navAttemperReport.Caption = "调拔报表";
            this.navAttemperReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navAttemperReport.Name = "navAttemperReport";
            this.navAttemperReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("navAttemperReport.SmallImage")));
            this.navAttemperReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navAttemperReport_LinkClicked);
            // 
            // navRecoupReport
            // 
            this.navRecoupReport.Caption = "补货报表";
            this.navRecoupReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navRecoupReport.Name = "navRecoupReport";
            this.navRecoupReport.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navRecoupReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navRecoupReport_LinkClicked_1);
            // 
            // navShopExchageGoods
            // 
            this.navShopExchageGoods.Caption = "配货管理";
            this.navShopExchageGoods.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navShopExchageGoods.Name = "navShopExchageGoods";
            this.navShopExchageGoods.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navShopExchageGoods.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navShopExchageGoods_LinkClicked);
            // 
            // navStoreCheck
            // 
            this.navStoreCheck.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navStoreCheck.Appearance.Options.UseFont = true;
            this.navStoreCheck.Caption = "库存盘点";
            this.navStoreCheck.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCheckPre1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBeginCheck),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCheckInput1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navComCheck),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCheck1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navEndCheck)});
            this.navStoreCheck.Name = "navStoreCheck";
            this.navStoreCheck.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // navCheckPre1
            // 
            this.navCheckPre1.Caption = "盘点数据准备";
            this.navCheckPre1.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navCheckPre1.Name = "navCheckPre1";
            this.navCheckPre1.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheckPre1.SmallImage")));
            this.navCheckPre1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCheckPre1_LinkClicked);
            // 
            // navBeginCheck
            // 
            this.navBeginCheck.Caption = "开始盘点";
            this.navBeginCheck.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBeginCheck.Name = "navBeginCheck";
            this.navBeginCheck.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBeginCheck.SmallImage")));
            this.navBeginCheck.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBeginCheck_LinkClicked);
            // 
            // navCheckInput1
            // 
            this.navCheckInput1.Caption = "盘点数据录入";
            this.navCheckInput1.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navCheckInput1.Name = "navCheckInput1";
            this.navCheckInput1.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheckInput1.SmallImage")));
            this.navCheckInput1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCheckInput1_LinkClicked);
            // 
            // navComCheck
            // 
            this.navComCheck.Caption = "盘点数据合并";
            this.navComCheck.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navComCheck.Name = "navComCheck";
            this.navComCheck.SmallImage = ((System.Drawing.Image)(resources.GetObject("navComCheck.SmallImage")));
            this.navComCheck.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navComCheck_LinkClicked);
            // 
            // navCheck1
            // 
            this.navCheck1.Caption = "盘点单";
            this.navCheck1.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navCheck1.Name = "navCheck1";
            this.navCheck1.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheck1.SmallImage")));
            this.navCheck1.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCheck1_LinkClicked);
            // 
            // navEndCheck
            // 
            this.navEndCheck.Caption = "结束盘点";
            this.navEndCheck.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navEndCheck.Name = "navEndCheck";
            this.navEndCheck.SmallImage = ((System.Drawing.Image)(resources.GetObject("navEndCheck.SmallImage")));
            this.navEndCheck.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navEndCheck_LinkClicked);
            // 
            // navCheckOther
            // 
            this.navCheckOther.Caption = "库存盘点(全盘)";
            this.navCheckOther.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCheckPre2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCheckInput2),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navCheckResult)});
            this.navCheckOther.Name = "navCheckOther";
            this.navCheckOther.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheckOther.SmallImage")));
            this.navCheckOther.Visible = false;
            // 
            // navCheckPre2
            // 
            this.navCheckPre2.Caption = "盘点数据准备";
            this.navCheckPre2.Name = "navCheckPre2";
            this.navCheckPre2.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheckPre2.SmallImage")));
            this.navCheckPre2.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCheckPre2_LinkClicked);
            // 
            // navCheckInput2
            // 
            this.navCheckInput2.Caption = "盘点数据录入";
            this.navCheckInput2.Name = "navCheckInput2";
            this.navCheckInput2.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheckInput2.SmallImage")));
            this.navCheckInput2.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCheckInput2_LinkClicked);
            // 
            // navCheckResult
            // 
            this.navCheckResult.Caption = "盘点结果";
            this.navCheckResult.Name = "navCheckResult";
            this.navCheckResult.SmallImage = ((System.Drawing.Image)(resources.GetObject("navCheckResult.SmallImage")));
            this.navCheckResult.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navCheckResult_LinkClicked);
            // 
            // navVIP
            // 
            this.navVIP.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navVIP.Appearance.Options.UseFont = true;
            this.navVIP.Caption = "VIP管理";
            this.navVIP.Expanded = true;
            this.navVIP.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navGenVip),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navChangeCard),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navChangeStatus),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navChangeType),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navChangeCent),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navChangeVipTypeCent),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navSendCard),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navVIPFill),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navVIPFillRecord),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBirthdayReminder),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nvVIPInfoQuery),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarVipCentQuery),
            new DevExpress.XtraNavBar.NavBarItemLink(this.BarItemVIPSellReport)});
            this.navVIP.Name = "navVIP";
            this.navVIP.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // navGenVip
            // 
            this.navGenVip.Caption = "批量制卡";
            this.navGenVip.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navGenVip.Name = "navGenVip";
            this.navGenVip.SmallImage = ((System.Drawing.Image)(resources.GetObject("navGenVip.SmallImage")));
            this.navGenVip.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navGenVip_LinkClicked);
            // 
            // navChangeCard
            // 
            this.navChangeCard.Caption = "补换卡";
            this.navChangeCard.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navChangeCard.Name = "navChangeCard";
            this.navChangeCard.SmallImage = ((System.Drawing.Image)(resources.GetObject("navChangeCard.SmallImage")));
            this.navChangeCard.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navChangeCard_LinkClicked);
            // 
            // navChangeStatus
            // 
            this.navChangeStatus.Caption = "改变状态";
            this.navChangeStatus.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navChangeStatus.Name = "navChangeStatus";
            this.navChangeStatus.SmallImage = ((System.Drawing.Image)(resources.GetObject("navChangeStatus.SmallImage")));
            this.navChangeStatus.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navChangeStatus_LinkClicked);
            // 
            // navChangeType
            // 
            this.navChangeType.Caption = "改变类型";
            this.navChangeType.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navChangeType.Name = "navChangeType";
            this.navChangeType.SmallImage = ((System.Drawing.Image)(resources.GetObject("navChangeType.SmallImage")));
            this.navChangeType.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navChangeType_LinkClicked);
            // 
            // navChangeCent
            // 
            this.navChangeCent.Caption = "积分兑换";
            this.navChangeCent.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navChangeCent.Name = "navChangeCent";
            this.navChangeCent.SmallImage = ((System.Drawing.Image)(resources.GetObject("navChangeCent.SmallImage")));
            this.navChangeCent.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navChangeCent_LinkClicked);
            // 
            // navSendCard
            // 
            this.navSendCard.Caption = "VIP卡发放";
            this.navSendCard.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navSendCard.Name = "navSendCard";
            this.navSendCard.SmallImage = ((System.Drawing.Image)(resources.GetObject("navSendCard.SmallImage")));
            this.navSendCard.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navSendCard_LinkClicked);
            // 
            // navVIPFill
            // 
            this.navVIPFill.Caption = "VIP卡充值";
            this.navVIPFill.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navVIPFill.Name = "navVIPFill";
            this.navVIPFill.SmallImage = ((System.Drawing.Image)(resources.GetObject("navVIPFill.SmallImage")));
            this.navVIPFill.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navVIPFill_LinkClicked);
            // 
            // navVIPFillRecord
            // 
            this.navVIPFillRecord.Caption = "充值卡报表";
            this.navVIPFillRecord.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navVIPFillRecord.Name = "navBarItem2";
            this.navVIPFillRecord.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navVIPFillRecord.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navVIPFillRecord_LinkClicked);
            // 
            // navBirthdayReminder
            // 
            this.navBirthdayReminder.Caption = "VIP生日提醒";
            this.navBirthdayReminder.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBirthdayReminder.Name = "navBirthdayReminder";
            this.navBirthdayReminder.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBirthdayReminder.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBirthdayReminder_LinkClicked);
            // 
            // nvVIPInfoQuery
            // 
            this.nvVIPInfoQuery.Caption = "会员卡到期提醒";
            this.nvVIPInfoQuery.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.nvVIPInfoQuery.Name = "nvVIPInfoQuery";
            this.nvVIPInfoQuery.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.nvVIPInfoQuery.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nvVIPInfoQuery_LinkClicked);
            // 
            // navBarVipCentQuery
            // 
            this.navBarVipCentQuery.Caption = "会员积分提醒";
            this.navBarVipCentQuery.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBarVipCentQuery.Name = "navBarVipCentQuery";
            this.navBarVipCentQuery.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBarVipCentQuery.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarVipCentQuery_LinkClicked);
            // 
            // BarItemVIPSellReport
            // 
            this.BarItemVIPSellReport.Caption = "会员销售报表";
            this.BarItemVIPSellReport.Name = "BarItemVIPSellReport";
            this.BarItemVIPSellReport.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.BarItemVIPSellReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.BarItemVIPSellReport_LinkClicked);
            // 
            // navPersonnel
            // 
            this.navPersonnel.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navPersonnel.Appearance.Options.UseFont = true;
            this.navPersonnel.Caption = "人事考勤";
            this.navPersonnel.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavKQ),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navEmpPsw),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavDutyReport)});
            this.navPersonnel.Name = "navBarGroup3";
            this.navPersonnel.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // NavKQ
            // 
            this.NavKQ.Caption = "考勤打卡";
            this.NavKQ.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavKQ.Name = "NavKQ";
            this.NavKQ.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavKQ.SmallImage")));
            this.NavKQ.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavKQ_LinkClicked);
            // 
            // navEmpPsw
            // 
            this.navEmpPsw.Caption = "修改打卡密码";
            this.navEmpPsw.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navEmpPsw.Name = "navEmpPsw";
            this.navEmpPsw.SmallImage = ((System.Drawing.Image)(resources.GetObject("navEmpPsw.SmallImage")));
            this.navEmpPsw.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navEmpPsw_LinkClicked);
            // 
            // NavDutyReport
            // 
            this.NavDutyReport.Caption = "考勤情况表";
            this.NavDutyReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavDutyReport.Name = "NavDutyReport";
            this.NavDutyReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavDutyReport.SmallImage")));
            this.NavDutyReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavDutyReport_LinkClicked);
            // 
            // navReport
            // 
            this.navReport.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navReport.Appearance.Options.UseFont = true;
            this.navReport.Caption = "统计报表";
            this.navReport.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavDayReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navPosDateEndSms),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navcbSell),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navDayInOut),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStorageSum),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavStorageInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStoreReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStoreInOut),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navSellInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navZeroStore),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navEmpInfo),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navReliefReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.nvGoodsAnalyseEx),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navPromSaleReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarGoodsDiversity),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navStockRptAge),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navProfitLoss),
            new DevExpress.XtraNavBar.NavBarItemLink(this.barMatchAccount),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navClientAccountFH),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navTargetAnly)});
            this.navReport.Name = "navReport";
            this.navReport.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // NavDayReport
            // 
            this.NavDayReport.Caption = "前台销售报表";
            this.NavDayReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavDayReport.Name = "NavDayReport";
            this.NavDayReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavDayReport.SmallImage")));
            this.NavDayReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavDayReport_LinkClicked);
            // 
            // navPosDateEndSms
            // 
            this.navPosDateEndSms.Caption = "前台短信报表";
            this.navPosDateEndSms.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPosDateEndSms.Name = "navPosDateEndSms";
            this.navPosDateEndSms.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPosDateEndSms.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navPosDateEndSms_LinkClicked);
            // 
            // navcbSell
            // 
            this.navcbSell.Caption = "实收金额汇总表";
            this.navcbSell.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navcbSell.Name = "navcbSell";
            this.navcbSell.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navcbSell.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navcbSell_LinkClicked);
            // 
            // navDayInOut
            // 
            this.navDayInOut.Caption = "区域日进销存报表";
            this.navDayInOut.Name = "navDayInOut";
            this.navDayInOut.SmallImage = ((System.Drawing.Image)(resources.GetObject("navDayInOut.SmallImage")));
            this.navDayInOut.Visible = false;
            this.navDayInOut.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navDayInOut_LinkClicked);
            // 
            // navStorageSum
            // 
            this.navStorageSum.Caption = "日进销存报表";
            this.navStorageSum.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStorageSum.Name = "navStorageSum";
            this.navStorageSum.SmallImage = ((System.Drawing.Image)(resources.GetObject("navStorageSum.SmallImage")));
            this.navStorageSum.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStorageSum_LinkClicked);
            // 
            // NavStorageInfo
            // 
            this.NavStorageInfo.Caption = "库存查询";
            this.NavStorageInfo.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavStorageInfo.Name = "NavStorageInfo";
            this.NavStorageInfo.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavStorageInfo.SmallImage")));
            this.NavStorageInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavStorageInfo_LinkClicked);
            // 
            // navStoreReport
            // 
            this.navStoreReport.Caption = "货品库存报表";
            this.navStoreReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStoreReport.Name = "navStoreReport";
            this.navStoreReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("navStoreReport.SmallImage")));
            this.navStoreReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStoreReport_LinkClicked);
            // 
            // navStoreInOut
            // 
            this.navStoreInOut.Caption = "仓库流水帐";
            this.navStoreInOut.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStoreInOut.Name = "navStoreInOut";
            this.navStoreInOut.SmallImage = ((System.Drawing.Image)(resources.GetObject("navStoreInOut.SmallImage")));
            this.navStoreInOut.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStoreInOut_LinkClicked);
            // 
            // navSellInfo
            // 
            this.navSellInfo.Caption = "销售趋势分析";
            this.navSellInfo.Name = "navSellInfo";
            this.navSellInfo.SmallImage = ((System.Drawing.Image)(resources.GetObject("navSellInfo.SmallImage")));
            this.navSellInfo.Visible = false;
            // 
            // navZeroStore
            // 
            this.navZeroStore.Caption = "货品估清表";
            this.navZeroStore.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navZeroStore.Name = "navZeroStore";
            this.navZeroStore.SmallImage = ((System.Drawing.Image)(resources.GetObject("navZeroStore.SmallImage")));
            this.navZeroStore.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navZeroStore_LinkClicked);
            // 
            // navEmpInfo
            // 
            this.navEmpInfo.Caption = "员工提成报表";
            this.navEmpInfo.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navEmpInfo.Name = "navEmpInfo";
            this.navEmpInfo.SmallImage = ((System.Drawing.Image)(resources.GetObject("navEmpInfo.SmallImage")));
            this.navEmpInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navEmpInfo_LinkClicked);
            // 
            // navReliefReport
            // 
            this.navReliefReport.Caption = "前台交班记录表";
            this.navReliefReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navReliefReport.Name = "navReliefReport";
            this.navReliefReport.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navReliefReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navReliefReport_LinkClicked);
            // 
            // nvGoodsAnalyseEx
            // 
            this.nvGoodsAnalyseEx.Caption = "商品进销综合分析";
            this.nvGoodsAnalyseEx.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.nvGoodsAnalyseEx.Name = "nvGoodsAnalyseEx";
            this.nvGoodsAnalyseEx.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.nvGoodsAnalyseEx.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nvGoodsAnalyseEx_LinkClicked);
            // 
            // navPromSaleReport
            // 
            this.navPromSaleReport.Caption = "货品促销情况表";
            this.navPromSaleReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPromSaleReport.Name = "navBarItem3";
            this.navPromSaleReport.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navPromSaleReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navPromSaleReport_LinkClicked);
            // 
            // navBarGoodsDiversity
            // 
            this.navBarGoodsDiversity.Caption = "货品配送差异表";
            this.navBarGoodsDiversity.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBarGoodsDiversity.Name = "navBarGoodsDiversity";
            this.navBarGoodsDiversity.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBarGoodsDiversity.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarGoodsDiversity_LinkClicked);
            // 
            // navStockRptAge
            // 
            this.navStockRptAge.Caption = "应付账龄分析";
            this.navStockRptAge.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockRptAge.Name = "navStockRptAge";
            this.navStockRptAge.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navStockRptAge.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navStockRptAge_LinkClicked);
            // 
            // navProfitLoss
            // 
            this.navProfitLoss.Caption = "损益分析表";
            this.navProfitLoss.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navProfitLoss.Name = "navProfitLoss";
            this.navProfitLoss.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navProfitLoss.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navProfitLoss_LinkClicked);
            // 
            // barMatchAccount
            // 
            this.barMatchAccount.Caption = "加盟应收账簿";
            this.barMatchAccount.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.barMatchAccount.Name = "barMatchAccount";
            this.barMatchAccount.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.barMatchAccount.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.barMatchAccount_LinkClicked);
            // 
            // navClientAccountFH
            // 
            this.navClientAccountFH.Caption = "调拨对账单";
            this.navClientAccountFH.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navClientAccountFH.Name = "navClientAccountFH";
            this.navClientAccountFH.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navClientAccountFH.Visible = false;
            this.navClientAccountFH.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navClientAccountFH_LinkClicked);
            // 
            // navTargetAnly
            // 
            this.navTargetAnly.Caption = "目标达成分析";
            this.navTargetAnly.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navTargetAnly.Name = "navTargetAnly";
            this.navTargetAnly.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navTargetAnly.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navTargetAnly_LinkClicked);
            // 
            // navSystem
            // 
            this.navSystem.Appearance.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navSystem.Appearance.Options.UseFont = true;
            this.navSystem.Caption = "系统管理";
            this.navSystem.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarLocalSetting),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSetShopRight),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navUpData),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navDownData),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavModePsw),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavReLogin),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navLock),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navUpReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navDownReport),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navAccess),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navAccessDel),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navAbout),
            new DevExpress.XtraNavBar.NavBarItemLink(this.NavExit)});
            this.navSystem.Name = "navBarGroup5";
            this.navSystem.SmallImage = global::POS.Properties.Resources.Group;
            // 
            // navBarLocalSetting
            // 
            this.navBarLocalSetting.Caption = "本地参数";
            this.navBarLocalSetting.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBarLocalSetting.Name = "navBarLocalSetting";
            this.navBarLocalSetting.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navBarLocalSetting.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarLocalSetting_LinkClicked);
            // 
            // navBarItemSetShopRight
            // 
            this.navBarItemSetShopRight.Caption = "门店设置";
            this.navBarItemSetShopRight.Name = "navBarItemSetShopRight";
            this.navBarItemSetShopRight.SmallImage = ((System.Drawing.Image)(resources.GetObject("navBarItemSetShopRight.SmallImage")));
            this.navBarItemSetShopRight.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemSetShopRight_LinkClicked);
            // 
            // navUpData
            // 
            this.navUpData.Caption = "数据上传";
            this.navUpData.Name = "navUpData";
            this.navUpData.SmallImage = ((System.Drawing.Image)(resources.GetObject("navUpData.SmallImage")));
            this.navUpData.Visible = false;
            this.navUpData.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navUpData_LinkClicked);
            // 
            // navDownData
            // 
            this.navDownData.Caption = "数据下载";
            this.navDownData.Name = "navDownData";
            this.navDownData.SmallImage = ((System.Drawing.Image)(resources.GetObject("navDownData.SmallImage")));
            this.navDownData.Visible = false;
            this.navDownData.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navDownData_LinkClicked);
            // 
            // NavModePsw
            // 
            this.NavModePsw.Caption = "修改密码";
            this.NavModePsw.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavModePsw.Name = "NavModePsw";
            this.NavModePsw.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavModePsw.SmallImage")));
            this.NavModePsw.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavModePsw_LinkClicked);
            // 
            // NavReLogin
            // 
            this.NavReLogin.Caption = "重新登录";
            this.NavReLogin.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavReLogin.Name = "NavReLogin";
            this.NavReLogin.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavReLogin.SmallImage")));
            this.NavReLogin.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavReLogin_LinkClicked);
            // 
            // navLock
            // 
            this.navLock.Caption = "锁定系统";
            this.navLock.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navLock.Name = "navLock";
            this.navLock.SmallImage = ((System.Drawing.Image)(resources.GetObject("navLock.SmallImage")));
            this.navLock.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navLock_LinkClicked);
            // 
            // navUpReport
            // 
            this.navUpReport.Caption = "上传本地格式";
            this.navUpReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navUpReport.Name = "navUpReport";
            this.navUpReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("navUpReport.SmallImage")));
            this.navUpReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navUpReport_LinkClicked);
            // 
            // navDownReport
            // 
            this.navDownReport.Caption = "下载服务器格式";
            this.navDownReport.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navDownReport.Name = "navDownReport";
            this.navDownReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("navDownReport.SmallImage")));
            this.navDownReport.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navDownReport_LinkClicked);
            // 
            // navAccess
            // 
            this.navAccess.Caption = "压缩本地数据库";
            this.navAccess.Name = "navAccess";
            this.navAccess.SmallImage = global::POS.Properties.Resources.adjustment;
            this.navAccess.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navAccess_LinkClicked);
            // 
            // navAccessDel
            // 
            this.navAccessDel.Caption = "本地数据删除";
            this.navAccessDel.Name = "navAccessDel";
            this.navAccessDel.SmallImage = ((System.Drawing.Image)(resources.GetObject("navAccessDel.SmallImage")));
            this.navAccessDel.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navAccessDel_LinkClicked);
            // 
            // navAbout
            // 
            this.navAbout.Caption = "关于";
            this.navAbout.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navAbout.Name = "navAbout";
            this.navAbout.SmallImage = ((System.Drawing.Image)(resources.GetObject("navAbout.SmallImage")));
            this.navAbout.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navAbout_LinkClicked);
            // 
            // NavExit
            // 
            this.NavExit.Caption = "退出系统";
            this.NavExit.LargeImage = global::POS.Properties.Resources._13;
            this.NavExit.Name = "NavExit";
            this.NavExit.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavExit.SmallImage")));
            this.NavExit.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavExit_LinkClicked);
            // 
            // NavPos
            // 
            this.NavPos.Caption = "前台POS";
            this.NavPos.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.NavPos.Name = "NavPos";
            this.NavPos.SmallImage = ((System.Drawing.Image)(resources.GetObject("NavPos.SmallImage")));
            this.NavPos.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.NavPos_LinkClicked);
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "navBarItem1";
            this.navBarItem1.Name = "navBarItem1";
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.brShop,
            this.brTag,
            this.brUser,
            this.barFileMenu,
            this.brDate,
            this.brStatus,
            this.barHelpMenu,
            this.barAbout,
            this.barHelpTopics,
            this.barEmpPsw,
            this.barExit,
            this.barUserManage,
            this.barButtonItem5,
            this.barGroupManage,
            this.barButtonItem6,
            this.btnDepartment,
            this.btnEmployee,
            this.barButtonItem7,
            this.barStorage,
            this.barButtonItem8,
            this.barMatchClient,
            this.barShop,
            this.barButtonItem9,
            this.barLocalSetting,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barBtnItmFlag,
            this.iPaintStyle});
            this.barManager.MainMenu = this.bar1;
            this.barManager.MaxItemId = 43;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.barManager.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barFileMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPaintStyle)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "菜单栏";
            // 
            // barFileMenu
            // 
            this.barFileMenu.Caption = "文件(&F)";
            this.barFileMenu.Id = 4;
            this.barFileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLocalSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEmpPsw),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMatchClient, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barShop),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItmFlag),
            new DevExpress.XtraBars.LinkPersistInfo(this.barGroupManage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barUserManage),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStorage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDepartment),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEmployee),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExit, true)});
            this.barFileMenu.Name = "barSubItem1";
            // 
            // barLocalSetting
            // 
            this.barLocalSetting.Caption = "本地参数设置";
            this.barLocalSetting.Id = 29;
            this.barLocalSetting.Name = "barButtonItem10";
            this.barLocalSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLocalSetting_ItemClick);
            // 
            // barEmpPsw
            // 
            this.barEmpPsw.Caption = "修改密码";
            this.barEmpPsw.Id = 15;
            this.barEmpPsw.Name = "barButtonItem3";
            this.barEmpPsw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEmpPsw_ItemClick);
            // 
            // barMatchClient
            // 
            this.barMatchClient.Caption = "加盟商管理";
            this.barMatchClient.Id = 26;
            this.barMatchClient.Name = "barMatchClient";
            this.barMatchClient.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barMatchClient_ItemClick);
            // 
            // barShop
            // 
            this.barShop.Caption = "店铺管理";
            this.barShop.Id = 27;
            this.barShop.Name = "barShop";
            this.barShop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barShop_ItemClick);
            // 
            // barBtnItmFlag
            // 
            this.barBtnItmFlag.Caption = "收银点管理";
            this.barBtnItmFlag.Id = 37;
            this.barBtnItmFlag.Name = "barBtnItmFlag";
            this.barBtnItmFlag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItmFlag_ItemClick);
            // 
            // barGroupManage
            // 
            this.barGroupManage.Caption = "用户组管理(&G)";
            this.barGroupManage.Id = 19;
            this.barGroupManage.Name = "barGroupManage";
            this.barGroupManage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barGroupManage_ItemClick);
            // 
            // barUserManage
            // 
            this.barUserManage.Caption = "用户管理(&U)";
            this.barUserManage.Id = 17;
            this.barUserManage.Name = "barUserManage";
            this.barUserManage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barUserManage_ItemClick);
            // 
            // barStorage
            // 
            this.barStorage.Caption = "仓库管理";
            this.barStorage.Id = 24;
            this.barStorage.Name = "barStorage";
            this.barStorage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStorage_ItemClick);
            // 
            // btnDepartment
            // 
            this.btnDepartment.Caption = "部门管理";
            this.btnDepartment.Id = 21;
            this.btnDepartment.Name = "btnDepartment";
            this.btnDepartment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDepartment_ItemClick);
            // 
            // btnEmployee
            // 
            this.btnEmployee.Caption = "员工管理";
            this.btnEmployee.Id = 22;
            this.btnEmployee.Name = "btnEmployee";
            this.btnEmployee.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEmployee_ItemClick);
            // 
            // barExit
            // 
            this.barExit.Caption = "退出系统(&X)";
            this.barExit.Id = 16;
            this.barExit.Name = "barButtonItem4";
            this.barExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barExit_ItemClick);
            // 
            // barHelpMenu
            // 
            this.barHelpMenu.Caption = "帮助(&H)";
            this.barHelpMenu.Id = 12;
            this.barHelpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barHelpTopics),
            new DevExpress.XtraBars.LinkPersistInfo(this.barAbout, true)});
            this.barHelpMenu.Name = "barSubItem2";
            // 
            // barHelpTopics
            // 
            this.barHelpTopics.Caption = "帮助主题(&H)";
            this.barHelpTopics.Id = 14;
            this.barHelpTopics.Name = "barButtonItem2";
            this.barHelpTopics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barHelpTopics_ItemClick);
            // 
            // barAbout
            // 
            this.barAbout.Caption = "关于(&A)......";
            this.barAbout.Id = 13;
            this.barAbout.Name = "barButtonItem1";
            this.barAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAbout_ItemClick);
            // 
            // iPaintStyle
            // 
            this.iPaintStyle.Caption = "风格设置";
            this.iPaintStyle.Id = 38;
            this.iPaintStyle.Name = "iPaintStyle";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 3";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.brShop),
            new DevExpress.XtraBars.LinkPersistInfo(this.brTag),
            new DevExpress.XtraBars.LinkPersistInfo(this.brUser),
            new DevExpress.XtraBars.LinkPersistInfo(this.brDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.brStatus)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "状态栏";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "就绪！";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // brShop
            // 
            this.brShop.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.brShop.Caption = "barStaticItem2";
            this.brShop.Id = 1;
            this.brShop.Name = "brShop";
            this.brShop.TextAlignment = global::System.Drawing.StringAlignment.Near;
            this.brShop.Width = 32;
            // 
            // brTag
            // 
            this.brTag.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.brTag.Caption = "barStaticItem3";
            this.brTag.Id = 2;
            this.brTag.Name = "brTag";
            this.brTag.TextAlignment = global::System.Drawing.StringAlignment.Near;
            this.brTag.Width = 32;
            // 
            // brUser
            // 
            this.brUser.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.brUser.Caption = "barStaticItem4";
            this.brUser.Id = 3;
            this.brUser.Name = "brUser";
            this.brUser.TextAlignment = global::System.Drawing.StringAlignment.Near;
            this.brUser.Width = 32;
            // 
            // brDate
            // 
            this.brDate.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.brDate.Caption = "barStaticItem2";
            this.brDate.Id = 5;
            this.brDate.Name = "brDate";
            this.brDate.TextAlignment = global::System.Drawing.StringAlignment.Near;
            this.brDate.Width = 32;
            // 
            // brStatus
            // 
            this.brStatus.Id = 10;
            this.brStatus.Name = "brStatus";
            this.brStatus.TextAlignment = global::System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 18;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 20;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "barButtonItem7";
            this.barButtonItem7.Id = 23;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "barButtonItem8";
            this.barButtonItem8.Id = 25;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.Caption = "barButtonItem9";
            this.barButtonItem9.Id = 28;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "barButtonItem11";
            this.barButtonItem11.Id = 30;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Id = 42;
            this.barButtonItem12.Name = "barButtonItem12";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // lbStandBy
            // 
            this.lbStandBy.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.lbStandBy.ImageList = this.imageList;
            this.lbStandBy.Location = new global::System.Drawing.Point(160, 54);
            this.lbStandBy.Name = "navPromSaleInfo";
            this.lbStandBy.Size = new global::System.Drawing.Size(693, 213);
            this.lbStandBy.TabIndex = 4;
            this.lbStandBy.DoubleClick += new global::System.EventHandler(this.lbStandBy_DoubleClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = global::System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "large_information.bmp");
            // 
            // meNotify
            // 
            this.meNotify.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.meNotify.Location = new global::System.Drawing.Point(160, 295);
            this.meNotify.Name = "meNotify";
            this.meNotify.Properties.ReadOnly = true;
            this.meNotify.Size = new global::System.Drawing.Size(693, 282);
            this.meNotify.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = global::System.Drawing.Color.Transparent;
            this.panel1.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lblStandBy);
            this.panel1.Controls.Add(this.btnRefreshStandBy);
            this.panel1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new global::System.Drawing.Point(160, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new global::System.Drawing.Size(693, 30);
            this.panel1.TabIndex = 6;
            // 
            // lblStandBy
            // 
            this.lblStandBy.AutoSize = true;
            this.lblStandBy.BackColor = global::System.Drawing.Color.Transparent;
            this.lblStandBy.Location = new global::System.Drawing.Point(7, 7);
            this.lblStandBy.Name = "label1";
            this.lblStandBy.Size = new global::System.Drawing.Size(59, 12);
            this.lblStandBy.TabIndex = 1;
            this.lblStandBy.Text = "待办事项:";
            // 
            // btnRefreshStandBy
            // 
            this.btnRefreshStandBy.Appearance.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshStandBy.Appearance.Options.UseFont = true;
            this.btnRefreshStandBy.Location = new global::System.Drawing.Point(72, 3);
            this.btnRefreshStandBy.Name = "simpleButton1";
            this.btnRefreshStandBy.Size = new global::System.Drawing.Size(64, 23);
            this.btnRefreshStandBy.TabIndex = 0;
            this.btnRefreshStandBy.Text = "刷新(&R)";
            this.btnRefreshStandBy.Click += new global::System.EventHandler(this.btnRefreshStandBy_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.LinkEditRefersh);
            this.panelControl1.Controls.Add(this.linkMessage);
            this.panelControl1.Controls.Add(this.uDate1);
            this.panelControl1.Controls.Add(this.btnMsg);
            this.panelControl1.Controls.Add(this.lblNotify);
            this.panelControl1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new global::System.Drawing.Point(160, 267);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new global::System.Drawing.Size(693, 28);
            this.panelControl1.TabIndex = 7;
            // 
            // LinkEditRefersh
            // 
            this.LinkEditRefersh.EditValue = "定时刷新";
            this.LinkEditRefersh.Location = new global::System.Drawing.Point(563, 4);
            this.LinkEditRefersh.Name = "LinkEditRefersh";
            this.LinkEditRefersh.Properties.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.LinkEditRefersh.Properties.Appearance.Options.UseBackColor = true;
            this.LinkEditRefersh.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LinkEditRefersh.Size = new global::System.Drawing.Size(58, 19);
            this.LinkEditRefersh.TabIndex = 4;
            this.LinkEditRefersh.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LinkEditRefersh_OpenLink);
            // 
            // linkMessage
            // 
            this.linkMessage.EditValue = "消息管理";
            this.linkMessage.Location = new global::System.Drawing.Point(487, 3);
            this.linkMessage.Name = "linkMessage";
            this.linkMessage.Properties.Appearance.BackColor = global::System.Drawing.Color.Transparent;
            this.linkMessage.Properties.Appearance.Options.UseBackColor = true;
            this.linkMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkMessage.Size = new global::System.Drawing.Size(58, 19);
            this.linkMessage.TabIndex = 3;
            this.linkMessage.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.linkMessage_OpenLink);
            // 
            // uDate1
            // 
            this.uDate1.Location = new global::System.Drawing.Point(71, 2);
            this.uDate1.Name = "uDate1";
            this.uDate1.Size = new global::System.Drawing.Size(348, 23);
            this.uDate1.TabIndex = 2;
            this.uDate1.Load += new global::System.EventHandler(this.uDate1_Load);
            this.uDate1.RefreshData += new uDateControl.RefreshDataEvent(this.uDate1_RefreshData);
            // 
            // btnMsg
            // 
            this.btnMsg.Appearance.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMsg.Appearance.Options.UseFont = true;
            this.btnMsg.Location = new global::System.Drawing.Point(420, 3);
            this.btnMsg.Name = "btnMsg";
            this.btnMsg.Size = new global::System.Drawing.Size(45, 22);
            this.btnMsg.TabIndex = 1;
            this.btnMsg.Text = "刷新";
            this.btnMsg.Click += new global::System.EventHandler(this.btnMsg_Click);
            // 
            // lblNotify
            // 
            this.lblNotify.AutoSize = true;
            this.lblNotify.BackColor = global::System.Drawing.Color.Transparent;
            this.lblNotify.Location = new global::System.Drawing.Point(8, 8);
            this.lblNotify.Name = "label2";
            this.lblNotify.Size = new global::System.Drawing.Size(59, 12);
            this.lblNotify.TabIndex = 0;
            this.lblNotify.Text = "今日通告:";
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2007 Blue";
            // 
            // timerDog
            // 
            this.timerDog.Enabled = true;
            this.timerDog.Interval = 300000;
            this.timerDog.Tick += new global::System.EventHandler(this.timerDog_Tick);
            // 
            // tmMsg
            // 
            this.tmMsg.Interval = 216000000;
            this.tmMsg.Tick += new global::System.EventHandler(this.tmMsg_Tick);
            // 
            // navChangeVipTypeCent
            // 
            this.navChangeVipTypeCent.Caption = "时间段冲减积分";
            this.navChangeVipTypeCent.LargeImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navChangeVipTypeCent.Name = "navChangeVipTypeCent";
            this.navChangeVipTypeCent.SmallImage = global::POS.Properties.Resources.navAttemperReport_SmallImage;
            this.navChangeVipTypeCent.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navChangeVipTypeCent_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.ClientSize = new global::System.Drawing.Size(853, 599);
            this.Controls.Add(this.meNotify);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.lbStandBy);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.navBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = true;
            this.Name = "frmMain";
            this.ShowInTaskbar = true;
            this.Text = "服装管理系统(V7.5)";
            this.WindowState = global::System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.Load += new global::System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbStandBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meNotify.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinkEditRefersh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkMessage.Properties)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
