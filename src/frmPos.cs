/*
 * Runs a cash-register sale. Load calls IniData for the shop's storage, points rate and the
 * promotions active at that moment, then NewBill builds an empty receipt whose columns come from
 * t_PosDetail plus display and pricing columns. Each scanned code becomes a line through SetGoods,
 * which prices it with SetVIPInfo and CalMoney. After every change DoProm hands the whole receipt
 * to PromSale, and RefreshTotal shows the sum less the promotion reduction in txtCash. F12 passes
 * the receipt, the used promotions and the member state to frmBalance, and a new receipt starts
 * when it returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using POS.Class;

namespace POS
{
    /// <summary>
    /// 前台POS: the cash register. Goods are scanned or typed into the receipt (dsGoods), promotions
    /// run through PromSale after every change, and checkout goes through frmBalance.
    /// </summary>
    public class frmPos : BaseClass.frmBase
    {
        #region 变量
        /// <summary>The download window opened from the sale; one at a time.</summary>
        public static frmDownDataNew myDownData = null;
        /// <summary>Stored value of the current member; frmBalance writes it after a top-up.</summary>
        public static decimal decVIPMoney = 0;

        /// <summary>
        /// After F10, booPromSale is always the opposite of bNoAutoProm. With bNoAutoProm true, a
        /// promotion counts as activated only after a double click in the promotion grid.
        /// </summary>
        public bool booPromSale = true;     //自动执行促销
        public bool bNoAutoProm = false;    //手工激活促销
        /// <summary>
        /// True only while SetVIP's DoProm call runs; it is public, so PromSale, which receives
        /// this form, can read it.
        /// </summary>
        public bool bChangeVip = false;
        public bool bIsPresent = false;
        /// <summary>
        /// While true, F2 logs nothing to t_PosDel and closing asks no question; NewBill sets it
        /// back to false.
        /// </summary>
        public bool bIsSaved = false;
        public decimal decBackMoney = 0;
        /// <summary>
        /// Percent rates, with 100 meaning full price. SetVIP loads both from the member type's
        /// discount and sets them back to 100 when no card is loaded.
        /// </summary>
        public decimal decRate = 100;       //会员正价折扣
        public decimal decOtherRate = 100;  //会员特价折扣
        public decimal decCent = 0;         //会员积分
        public decimal decOrderMoney = 0;
        /// <summary>
        /// Rounding settings, handed to SysClass.GetTiny for the per-piece price and to the deposit
        /// order list.
        /// </summary>
        public int intTiny = 2;
        public int intKeep = 0;
        public string strVipNum = "";
        public string strOrderID = "";
        /// <summary>
        /// Goods lists of promotion types, loaded by IniData; a failed query leaves an empty
        /// DataSet with no tables rather than null.
        /// </summary>
        public DataSet dsProm5Goods = new DataSet();
        public DataSet dsProm6Goods = new DataSet();
        public DataSet dsPromOtherGoods = new DataSet();

        public DevExpress.XtraEditors.TextEdit txtBoon;
        public DevExpress.XtraEditors.TextEdit txtCash;
        public DevExpress.XtraEditors.TextEdit txtSaleMan;
        public DevExpress.XtraEditors.LabelControl lbOrder;
        public DevExpress.XtraGrid.GridControl gcMain;
        public DevExpress.XtraGrid.Views.Grid.GridView gvMain;
        public DevExpress.XtraGrid.GridControl gPromSale;
        public DevExpress.XtraGrid.Views.Grid.GridView gvProm;
        public System.Windows.Forms.Timer timer1;

        private DevExpress.XtraEditors.TextEdit txtCode;
        private DevExpress.XtraEditors.SpinEdit spQty;
        private DevExpress.XtraEditors.SpinEdit spDis;
        private DevExpress.XtraEditors.TextEdit txtVIP;
        private DevExpress.XtraEditors.LabelControl lbVIP;
        private DevExpress.XtraEditors.LabelControl lbTotal;
        private DevExpress.XtraEditors.LabelControl lbStatus;
        private DevExpress.XtraEditors.LabelControl lbKeys;
        private DevExpress.XtraEditors.PanelControl pcTop;
        private DevExpress.XtraEditors.PanelControl pcBottom;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The receipt. It is null if NewBill's query returned null, and most actions then return
        /// early.
        /// </summary>
        private DataSet dsGoods;
        private DataSet dsPromSale;
        private DataSet dsPromData;
        private PromSale myProm = new PromSale();
        /// <summary>
        /// Set only while the checkout dialog is open, so VipCent can tell whether to change the
        /// dialog's amounts.
        /// </summary>
        private frmBalance myBalance = null;
        private string sStorageNum = "";
        private string sStorageName = "";
        private string sVipName = "", sVipTel = "", sVipAdr = "", sVipType = "";
        private decimal decUPCent = 0;
        /// <summary>
        /// Points needed for one yuan of offset; stays 100 unless t_PosParm has a non-null
        /// F_CentRate.
        /// </summary>
        private decimal decCentRate = 100;
        #endregion

        public frmPos()
        {
            InitializeComponent();
        }

        #region 设计器生成
        /// <summary>
        /// spec is a flat list of triples: field name, caption, width. Eleven triples (33 values)
        /// give eleven visible columns in the given order; integer division drops any trailing
        /// incomplete triple.
        /// </summary>
        private static GridColumn[] NewColumns(params object[] spec)
        {
            GridColumn[] cols = new GridColumn[spec.Length / 3];
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i] = new GridColumn();
                cols[i].FieldName = (string)spec[i * 3];
                cols[i].Caption = (string)spec[i * 3 + 1];
                cols[i].Width = (int)spec[i * 3 + 2];
                cols[i].Visible = true;
                cols[i].VisibleIndex = i;
            }
            return cols;
        }

        /// <summary>
        /// The top row is placed left to right, each edit 12 pixels after the previous one: code at
        /// x 8, quantity at 170, discount at 262, sales clerk at 354, member card at 446 and the
        /// member label at 608. The grid, docked Fill, is added before the panels, so the docked
        /// panels take their edges first and the grid gets the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pcTop = new PanelControl();
            this.pcBottom = new PanelControl();
            this.txtCode = new TextEdit();
            this.spQty = new SpinEdit();
            this.spDis = new SpinEdit();
            this.txtSaleMan = new TextEdit();
            this.txtVIP = new TextEdit();
            this.txtBoon = new TextEdit();
            this.txtCash = new TextEdit();
            this.lbVIP = new LabelControl();
            this.lbTotal = new LabelControl();
            this.lbOrder = new LabelControl();
            this.lbStatus = new LabelControl();
            this.lbKeys = new LabelControl();
            this.gcMain = new GridControl();
            this.gvMain = new GridView();
            this.gPromSale = new GridControl();
            this.gvProm = new GridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            Label[] caps = new Label[5];
            string[] texts = { "条码/货号", "数量", "折扣%", "营业员", "会员卡" };
            Control[] edits = { txtCode, spQty, spDis, txtSaleMan, txtVIP };
            int x = 8;
            for (int i = 0; i < 5; i++)
            {
                caps[i] = new Label();
                caps[i].AutoSize = true;
                caps[i].Text = texts[i];
                caps[i].Location = new Point(x, 12);
                edits[i].Location = new Point(x, 30);
                edits[i].Size = new Size(i == 0 || i == 4 ? 150 : 80, 21);
                edits[i].TabIndex = i;
                x += edits[i].Width + 12;
                this.pcTop.Controls.Add(caps[i]);
                this.pcTop.Controls.Add(edits[i]);
            }
            this.spQty.Value = 1;
            this.spDis.Value = 100;
            this.lbVIP.Location = new Point(x, 33);
            this.lbVIP.Text = "";
            this.pcTop.Controls.Add(this.lbVIP);
            this.pcTop.Dock = DockStyle.Top;
            this.pcTop.Size = new Size(900, 60);
            this.txtCode.KeyDown += new KeyEventHandler(this.txtCode_KeyDown);
            this.txtVIP.KeyDown += new KeyEventHandler(this.txtVIP_KeyDown);

            this.gvMain.OptionsBehavior.Editable = false;
            this.gvMain.OptionsView.ShowFooter = true;
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.gcMain.MainView = this.gvMain;
            this.gcMain.Dock = DockStyle.Fill;
            this.gvMain.Columns.AddRange(NewColumns(
                "F_GoodsNum", "货号", 90, "F_GoodsName", "品名", 140, "F_Size", "尺码", 50, "F_Qty", "数量", 50,
                "F_OldPrice", "原价", 70, "F_Price", "单价", 70, "F_Discount", "折扣%", 55, "F_VIPDis", "会员折扣%", 70,
                "F_Money", "金额", 80, "F_SaleMan", "营业员", 70, "F_Flag", "状态", 90));
            this.gvMain.Columns["F_Qty"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.gvMain.Columns["F_Money"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

            this.gvProm.OptionsBehavior.Editable = false;
            this.gvProm.OptionsView.ShowGroupPanel = false;
            this.gPromSale.MainView = this.gvProm;
            this.gPromSale.Dock = DockStyle.Bottom;
            this.gPromSale.Height = 120;
            this.gvProm.Columns.AddRange(NewColumns("FAID", "编号", 50, "FName", "促销名称", 200, "FPromCon", "条件", 50,
                "FPromMode", "方式", 50, "FAdjustUse", "激活", 50, "FEvalUse", "满足条件", 60, "FHasUse", "已执行", 60));
            this.gvProm.DoubleClick += new EventHandler(this.gvProm_DoubleClick);

            Label lbBoon = new Label();
            lbBoon.AutoSize = true;
            lbBoon.Text = "促销赠送额";
            lbBoon.Location = new Point(8, 12);
            this.txtBoon.Location = new Point(80, 8);
            this.txtBoon.Properties.ReadOnly = true;
            Label lbCash = new Label();
            lbCash.AutoSize = true;
            lbCash.Text = "促销减免额";
            lbCash.Location = new Point(200, 12);
            this.txtCash.Location = new Point(272, 8);
            this.txtCash.Properties.ReadOnly = true;
            this.lbOrder.Location = new Point(400, 12);
            this.lbOrder.Text = "订金:";
            this.lbTotal.Location = new Point(520, 6);
            this.lbTotal.Appearance.Font = new Font("宋体", 16F, FontStyle.Bold);
            this.lbTotal.Appearance.Options.UseFont = true;
            this.lbTotal.Text = "应收:0.00";
            this.lbStatus.Location = new Point(8, 40);
            this.lbKeys.Location = new Point(8, 62);
            this.lbKeys.Text = "F1帮助 F2新单 F3会员卡 F4数量 F5改折扣 F6订金单 F7会员信息 F9删行 F10手动促销 F11下载 F12结算 Ctrl+L脱机 Ctrl+R联机 Esc退出";
            this.pcBottom.Controls.AddRange(new Control[] { lbBoon, this.txtBoon, lbCash, this.txtCash, this.lbOrder, this.lbTotal, this.lbStatus, this.lbKeys });
            this.pcBottom.Dock = DockStyle.Bottom;
            this.pcBottom.Size = new Size(900, 84);

            this.timer1.Tick += new EventHandler(this.timer1_Tick);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.ClientSize = new Size(960, 600);
            this.Controls.Add(this.gcMain);
            this.Controls.Add(this.gPromSale);
            this.Controls.Add(this.pcTop);
            this.Controls.Add(this.pcBottom);
            this.Name = "frmPos";
            this.Text = "前台POS";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmPos_Load);
            this.KeyDown += new KeyEventHandler(this.frmPos_KeyDown);
            this.FormClosing += new FormClosingEventHandler(this.frmPos_FormClosing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// components owns timer1, so disposing it also stops the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// IniData must run before NewBill, because NewBill resets the promotions held in
        /// dsPromSale.
        /// </summary>
        private void frmPos_Load(object sender, EventArgs e)
        {
            IniData();
            NewBill();
            PosClass.DoAutoDetect(this);
        }

        /// <summary>
        /// Loads what the sale needs from the current store (server online, local file offline):
        /// the shop's storage, its promotions and their goods lists.
        /// </summary>
        public void IniData()
        {
            string shop = SysVar.sShopID ?? "";
            // The first storage by number becomes the storage of every line; with no row, both
            // names stay empty.
            DataSet ds = PosData.GetPosDataSet("select F_StorageNum,F_StorageName from t_StorageName where F_ShopNum=@p0 order by F_StorageNum", shop);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                sStorageNum = ds.Tables[0].Rows[0]["F_StorageNum"].ToString();
                sStorageName = ds.Tables[0].Rows[0]["F_StorageName"].ToString();
            }
            ds = PosData.GetPosDataSet("select * from t_PosParm");
            if (ds != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("F_CentRate")
                && ds.Tables[0].Rows[0]["F_CentRate"] != DBNull.Value)
                decCentRate = Convert.ToDecimal(ds.Tables[0].Rows[0]["F_CentRate"]);

            DateTime now = SysVar.GetDateTime();
            // now is read once, so the set of promotions whose date range covers it stays fixed
            // until IniData runs again.
            dsPromSale = PosData.GetPosDataSet("select a.* from t_PromSale a inner join t_PromSaleDept b on a.FAID=b.FAID where b.FShopNum=@p0 and a.FUse=1 and a.FBeginDate<=@p1 and a.FEndDate>=@p1 order by a.FAID", shop, now);
            // A null result becomes an empty table, so the columns below can be added and the grid
            // bound.
            if (dsPromSale == null)
            {
                dsPromSale = new DataSet();
                dsPromSale.Tables.Add();
            }
            // The three flags are kept only in memory. They are added when the query did not
            // return them, then all set to false, and AcceptChanges makes the rows count as
            // unchanged.
            foreach (string col in new string[] { "FAdjustUse", "FEvalUse", "FHasUse" })
                if (!dsPromSale.Tables[0].Columns.Contains(col))
                    dsPromSale.Tables[0].Columns.Add(col, typeof(bool)).DefaultValue = false;
            foreach (DataRow dr in dsPromSale.Tables[0].Rows)
                dr["FAdjustUse"] = dr["FEvalUse"] = dr["FHasUse"] = false;
            dsPromSale.AcceptChanges();
            // One row per promotion-and-goods pair for this shop's promotions in use, with no date
            // filter here.
            dsPromData = PosData.GetPosDataSet("select a.*,b.FShopNum,c.FGoodsNum from (t_PromSale a inner join t_PromSaleDept b on a.FAID=b.FAID) inner join t_PromSaleGoods c on a.FAID=c.FAID where b.FShopNum=@p0 and a.FUse=1", shop) ?? new DataSet();
            string inShop = " where FAID in (select FAID from t_PromSaleDept where FShopNum=@p0)";
            dsProm5Goods = PosData.GetPosDataSet("select * from t_PromSale5Goods" + inShop, shop) ?? new DataSet();
            dsProm6Goods = PosData.GetPosDataSet("select * from t_PromSale6Goods" + inShop, shop) ?? new DataSet();
            dsPromOtherGoods = PosData.GetPosDataSet("select * from t_PromOtherGoods" + inShop, shop) ?? new DataSet();
            gPromSale.DataSource = dsPromSale.Tables[0].DefaultView;
            RefresStatus();
        }

        /// <summary>Shows shop, cashier, mode and promotion mode in the status line.</summary>
        public void RefresStatus()
        {
            // SysVar.iConnect 0 shows the online text; any other value shows the offline text.
            lbStatus.Text = "店铺:" + SysVar.sShopName + "  收银员:" + SysVar.sUName + "  " +
                (SysVar.iConnect == 0 ? "联机模式" : "脱机模式") + "  " + (bNoAutoProm ? "手动促销" : "自动促销");
        }

        /// <summary>Starts an empty receipt and clears member, order and promotion state.</summary>
        public void NewBill()
        {
            dsGoods = PosData.GetPosDataSet("select * from t_PosDetail where F_BillNum = ''");
            // With no result, the previous receipt and its state stay as they were.
            if (dsGoods == null)
                return;
            DataTable dt = dsGoods.Tables[0];
            // These are columns that t_PosDetail may not have but that the grid, SetGoods and the
            // pricing methods read; each is added only when missing.
            string[] extra = { "F_StorageName", "F_Size", "F_UnitName", "F_BrandName", "F_TypeGroup", "F_TypeName", "F_StyleName" };
            foreach (string col in extra)
                if (!dt.Columns.Contains(col)) dt.Columns.Add(col, typeof(string));
            if (!dt.Columns.Contains("F_VIPProm")) dt.Columns.Add("F_VIPProm", typeof(int));
            if (!dt.Columns.Contains("F_VIPPrice")) dt.Columns.Add("F_VIPPrice", typeof(decimal));
            if (!dt.Columns.Contains("F_Dec")) dt.Columns.Add("F_Dec", typeof(bool));
            // Every column accepts null, so a line can be added before all its values are known.
            foreach (DataColumn col in dt.Columns)
                col.AllowDBNull = true;
            gcMain.DataSource = dt.DefaultView;
            bIsSaved = false;
            bIsPresent = false;
            decBackMoney = 0;
            strOrderID = "";
            decOrderMoney = 0;
            lbOrder.Text = "订金:";
            // Clearing the member also runs the member repricing and DoProm over the still empty
            // receipt.
            SetVIP("");
            if (dsPromSale != null)
                myProm.ReSetProm(dsPromSale, this);
            spQty.Value = 1;
            spDis.Value = 100;
            txtCode.Text = "";
            RefreshTotal();
            txtCode.Focus();
        }
        #endregion

        #region 货品
        /// <summary>
        /// Finds goods by barcode or goods code in the shop's price list, with size and storage.
        /// </summary>
        private DataSet FindGoods(string code)
        {
            // The storage number and name come back as constant columns, so SetGoods copies them
            // into the line. The inner join with t_GoodsPrice for this shop means goods without a
            // price here are not found.
            string sql = "select d.F_GoodsNum,d.F_SizeNum,s.F_SizeName,g.F_GoodsName,g.F_UnitName,g.F_BrandName,g.F_TypeGroup,g.F_TypeName,g.F_StyleName," +
                "p.F_Price,p.F_CostPrice,p.F_VIPPrice,g.F_Dec,@p0 as F_StorageNum,@p1 as F_StorageName " +
                "from ((t_GoodsDetail d inner join v_tGoods g on d.F_GoodsNum=g.F_GoodsNum) inner join t_Size s on d.F_SizeNum=s.F_SizeNum) " +
                "inner join t_GoodsPrice p on d.F_GoodsNum=p.F_GoodsNum where p.F_ShopNum=@p2 and (d.F_Entry=@p3 or d.F_GoodsNum=@p3) order by d.F_SizeNum";
            return PosData.GetPosDataSet(sql, sStorageNum, sStorageName, SysVar.sShopID ?? "", code);
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || txtCode.Text.Trim() == "")
                return;
            DataSet ds = FindGoods(txtCode.Text.Trim());
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                POS.Class.BaseClass.YcErrMsg("没有找到该货品！");
                txtCode.SelectAll();
                return;
            }
            // Only the first row is used. Rows are ordered by size number, so a goods code with
            // several sizes adds its lowest size.
            DataRow ndr = SetGoods(ds.Tables[0].Rows[0]);
            if (ndr != null)
            {
                // SetGoods priced the line at quantity 1 and discount 100, so the typed quantity
                // and discount are written afterwards and the money is worked out again. A
                // negative quantity marks a return; a discount other than 100 marks the line as
                // manually discounted, even for a return.
                ndr["F_Qty"] = spQty.Value;
                if (spQty.Value < 0)
                    ndr["F_Flag"] = "退货";
                if (spDis.Value != 100)
                {
                    ndr["F_Discount"] = spDis.Value;
                    ndr["F_Flag"] = "手动打折";
                }
                CalMoney(ndr);
                DoProm();
            }
            // Quantity and discount are reset so they apply to one scan only.
            spQty.Value = 1;
            spDis.Value = 100;
            txtCode.Text = "";
        }

        /// <summary>
        /// Adds a receipt line from a goods row (price list, deposit order or gift picker) with
        /// quantity 1; returns the new line, or null when the row is not a sellable goods.
        /// </summary>
        public DataRow SetGoods(DataRow dr)
        {
            // A row without F_GoodsNum is refused with null, so callers must check the result.
            if (dsGoods == null || dr == null || dr["F_GoodsNum"] == DBNull.Value)
                return null;
            DataTable dt = dsGoods.Tables[0];
            DataRow ndr = dt.NewRow();
            // Same-named columns are copied, compared without regard to case, so F_BillNum and
            // F_AID from the source are never taken over.
            foreach (DataColumn col in dr.Table.Columns)
                if (dt.Columns.Contains(col.ColumnName) && col.ColumnName.ToUpper() != "F_BILLNUM" && col.ColumnName.ToUpper() != "F_AID")
                    ndr[col.ColumnName] = dr[col];
            if (dr.Table.Columns.Contains("F_SizeName"))
                ndr["F_Size"] = dr["F_SizeName"];
            if (ndr["F_StorageNum"] == DBNull.Value || ndr["F_StorageNum"].ToString() == "")
            {
                ndr["F_StorageNum"] = sStorageNum;
                ndr["F_StorageName"] = sStorageName;
            }
            // F_OldPrice keeps the list price: SetVIPInfo compares against it, and SetVIP restores
            // F_Price from it when the member changes.
            ndr["F_OldPrice"] = ndr["F_Price"];
            ndr["F_Qty"] = 1;
            ndr["F_Discount"] = 100;
            ndr["F_VIPProm"] = 0;
            ndr["F_mlMoney"] = 0;
            ndr["F_ManQty"] = 0;
            ndr["F_Flag"] = "正常";
            ndr["F_SaleMan"] = txtSaleMan.Text;
            ndr["F_Opertor"] = SysVar.sUID;
            ndr["F_VIPNum"] = strVipNum;
            if (ndr["F_NoCent"] == DBNull.Value) ndr["F_NoCent"] = false;
            dt.Rows.Add(ndr);
            SetVIPInfo(ndr);
            gvMain.FocusedRowHandle = gvMain.RowCount - 1;
            return ndr;
        }

        /// <summary>
        /// Applies the member state to a line: the member price where the goods has one, otherwise
        /// the member discount (the special-price rate for lines below their original price).
        /// A line marked F_VIPProm = 1 takes no member discount.
        /// </summary>
        public void SetVIPInfo(DataRow dr)
        {
            dr.BeginEdit();
            // The cases, in order: no card, or F_VIPProm 1, gives no member discount; a positive
            // member price on a normal line replaces the price; otherwise a price below F_OldPrice
            // takes decOtherRate and any other price takes decRate. Example: a card at 90, list
            // price 200 and member price 160 on a normal line give price 160 and rate 100; without
            // a member price the line gets rate 90. SetVIP sets decOtherRate equal to decRate, so
            // the last two branches give the same rate unless a caller changes the public
            // decOtherRate.
            if (strVipNum == "" || Convert.ToInt32(dr["F_VIPProm"] == DBNull.Value ? 0 : dr["F_VIPProm"]) == 1)
                dr["F_VIPDis"] = 100;
            else if (dr.Table.Columns.Contains("F_VIPPrice") && dr["F_VIPPrice"] != DBNull.Value
                && Convert.ToDecimal(dr["F_VIPPrice"]) > 0 && dr["F_Flag"].ToString() == "正常")
            {
                dr["F_Price"] = dr["F_VIPPrice"];
                dr["F_VIPDis"] = 100;
            }
            else if (Convert.ToDecimal(dr["F_Price"]) < Convert.ToDecimal(dr["F_OldPrice"]))
                dr["F_VIPDis"] = decOtherRate;
            else
                dr["F_VIPDis"] = decRate;
            dr.EndEdit();
            CalMoney(dr);
        }

        /// <summary>Line money = price × discount × member discount, rounded per piece unless F_Dec, × quantity.</summary>
        public void CalMoney(DataRow dr)
        {
            // Example: price 200, discount 90 and member rate 90 give a factor of 0.81 and a piece
            // price of 162. GetTiny then rounds that per piece unless F_Dec is true, and quantity
            // 2 gives money of 324.00. A negative quantity gives negative money.
            decimal dis = Convert.ToDecimal(dr["F_Discount"] == DBNull.Value ? 100 : dr["F_Discount"]) / 100;
            if (dr["F_VIPDis"] != DBNull.Value)
                dis = dis * Convert.ToDecimal(dr["F_VIPDis"]) / 100;
            decimal price = Convert.ToDecimal(dr["F_Price"]) * dis;
            bool bDec = dr.Table.Columns.Contains("F_Dec") && dr["F_Dec"] != DBNull.Value && Convert.ToBoolean(dr["F_Dec"]);
            if (!bDec)
                price = new SysClass().GetTiny(price, intTiny, intKeep);
            dr["F_Money"] = Math.Round(price * Convert.ToDecimal(dr["F_Qty"]), 2);
            // Every line priced refreshes the total, so a loop over all lines refreshes it once
            // per line.
            RefreshTotal();
        }

        /// <summary>Runs the promotions over the receipt after a change, then refreshes the totals.</summary>
        private void DoProm()
        {
            if (dsPromSale == null || dsGoods == null)
                return;
            // The form itself is passed, which gives PromSale its public members, such as txtCash
            // and the promotion goods lists.
            myProm.SetProm(dsGoods, dsPromSale, dsPromData, this);
            RefreshTotal();
        }

        private decimal GetSum()
        {
            decimal sum = 0;
            if (dsGoods != null)
                foreach (DataRow dr in dsGoods.Tables[0].Rows)
                    if (dr.RowState != DataRowState.Deleted)
                        sum += Convert.ToDecimal(dr["F_Money"] == DBNull.Value ? 0 : dr["F_Money"]);
            return sum;
        }

        private decimal GetReduce()
        {
            decimal dec = 0;
            // Text that does not parse, or a negative amount, counts as no reduction.
            decimal.TryParse(txtCash.Text, out dec);
            return dec > 0 ? dec : 0;
        }

        private void RefreshTotal()
        {
            // Example: lines of 300 and 150 with 50 in txtCash show 应收:400.00.
            lbTotal.Text = "应收:" + (GetSum() - GetReduce()).ToString("0.00");
        }
        #endregion

        #region 会员
        /// <summary>Loads a member card (empty clears it): discounts, points, stored value.</summary>
        private bool SetVIP(string vipNum)
        {
            // All member state is cleared first, so a card that is not found or is stopped returns
            // false with no member loaded.
            strVipNum = "";
            sVipName = sVipTel = sVipAdr = sVipType = "";
            decRate = decOtherRate = 100;
            decCent = 0;
            decUPCent = 0;
            decVIPMoney = 0;
            lbVIP.Text = "";
            if (vipNum != "")
            {
                DataSet ds = PosData.GetPosDataSet("select a.*,b.F_VIPType,b.F_Discount as F_TypeDis,b.F_UDCent from t_VIPClient a inner join t_VIPType b on a.F_VIPTypeNum=b.F_VIPTypeNum where a.F_VIPNum=@p0", vipNum);
                if (ds == null || ds.Tables[0].Rows.Count == 0)
                {
                    POS.Class.BaseClass.YcErrMsg("没有此会员卡！");
                    return false;
                }
                DataRow dr = ds.Tables[0].Rows[0];
                // A null F_Flag is taken as active; any value other than 1 is refused.
                if (dr["F_Flag"] != DBNull.Value && Convert.ToInt32(dr["F_Flag"]) != 1)
                {
                    POS.Class.BaseClass.YcErrMsg("此会员卡已停用！");
                    return false;
                }
                strVipNum = dr["F_VIPNum"].ToString();
                sVipName = dr["F_VIPName"].ToString();
                sVipTel = dr["F_Tel"].ToString();
                sVipAdr = dr["F_Adr"].ToString();
                sVipType = dr["F_VIPTypeNum"].ToString();
                decRate = dr["F_TypeDis"] == DBNull.Value ? 100 : Convert.ToDecimal(dr["F_TypeDis"]);
                decOtherRate = decRate;
                decUPCent = dr["F_UDCent"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["F_UDCent"]);
                decCent = dr["F_Cent"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["F_Cent"]);
                decVIPMoney = dr["F_VIPMoney"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["F_VIPMoney"]);
                lbVIP.Text = sVipName + " (" + dr["F_VIPType"] + ") 积分:" + decCent + " 余额:" + decVIPMoney;
            }
            txtVIP.Text = strVipNum;
            if (dsGoods != null)
            {
                // Each line gets the new card number, and normal lines get their list price back
                // before repricing, so a member price from the previous card does not stay.
                // Example: a line sold at member price 160 returns to 200 with rate 100 when the
                // card is cleared.
                foreach (DataRow dr in dsGoods.Tables[0].Rows)
                {
                    dr["F_VIPNum"] = strVipNum;
                    if (dr["F_Flag"].ToString() == "正常")
                        dr["F_Price"] = dr["F_OldPrice"];
                    SetVIPInfo(dr);
                }
                bChangeVip = true;      //会员变更: 保留促销行(含赠品)
                DoProm();
                bChangeVip = false;
            }
            return true;
        }

        private void txtVIP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (!SetVIP(txtVIP.Text.Trim()))
                    txtVIP.SelectAll();
                else
                    txtCode.Focus();
            }
        }

        /// <summary>
        /// Points offset: turns the member's points into money off this bill at t_PosParm.F_CentRate
        /// points a yuan, and takes the points off the card.
        /// </summary>
        public void VipCent()
        {
            if (strVipNum == "")
            {
                POS.Class.BaseClass.YcMsg("请先输入会员卡号！");
                return;
            }
            decimal due = myBalance != null ? myBalance.spTotal.Value : GetSum() - GetReduce();
            // The offset is whole yuan, capped by both the points and the amount due. Example:
            // 2,550 points at 100 a yuan with 38.60 due gives min(25, 38) = 25 yuan for 2,500
            // points. While the checkout dialog is open, the amount due is that dialog's total.
            decimal money = Math.Min(Math.Floor(decCent / decCentRate), Math.Floor(due));
            if (money <= 0)
            {
                POS.Class.BaseClass.YcMsg("会员积分不足！");
                return;
            }
            decimal cent = money * decCentRate;
            if (POS.Class.BaseClass.YcMsgBox2("使用" + cent + "积分冲减" + money + "元？") != DialogResult.Yes)
                return;
            // A non-empty result from the update stops here, before the log row is written and
            // before the local points are reduced.
            if (PosData.ExecutePosSQL("update t_VIPClient set F_Cent = F_Cent - @p0 where F_VIPNum = @p1", cent, strVipNum) != "")
                return;
            PosData.ExecutePosSQL("insert into t_VIPCent(F_Date,F_VIPNum,F_Cent,F_Remark) values(@p0,@p1,@p2,'积分冲减')",
                SysVar.GetDateTime(), strVipNum, -cent);
            decCent -= cent;
            // During checkout, the dialog's amounts are lowered by the same money and the cash
            // field is set to the new total.
            if (myBalance != null)
            {
                myBalance.decCentToMoney += money;
                myBalance.dMoney -= money;
                myBalance.spTotal.Value -= money;
                myBalance.spCash.Value = myBalance.spTotal.Value;
            }
        }
        #endregion

        #region 促销
        private void gvProm_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr = gvProm.GetDataRow(gvProm.FocusedRowHandle);
            if (dr == null)
                return;
            // In manual mode, a double click makes this promotion the only activated one and
            // reruns the promotions.
            if (bNoAutoProm)
            {
                foreach (DataRow r in dsPromSale.Tables[0].Rows)
                    r["FAdjustUse"] = r == dr;
                DoProm();
            }
            // Promotions with FPromMode 2 or below also go through SetOtherProm, in either mode.
            int mode = Convert.ToInt32(dr["FPromMode"]);
            if (mode <= 2)
            {
                myProm.SetOtherProm(dsGoods, dsPromSale, dsPromData, dr, this);
                RefreshTotal();
            }
        }
        #endregion

        #region 结算
        private void DoBalance()
        {
            // Deleted lines are already gone from Rows, because F9 accepts the changes after
            // deleting.
            if (dsGoods == null || dsGoods.Tables[0].Rows.Count == 0)
            {
                POS.Class.BaseClass.YcMsg("请先录入货品！");
                return;
            }
            decimal decReduce = GetReduce();
            decimal decMoney = GetSum() - decReduce;
            DataSet dsShare = PosData.GetPosDataSet("select * from t_PosShare where F_BillNum = ''");
            DataSet dsSaveProm = PosData.GetPosDataSet("select * from t_PosProm where F_BillNum = ''");
            // Each promotion marked FHasUse is copied into a row shaped like t_PosProm, matching
            // columns by name and leaving out AID.
            if (dsSaveProm != null)
                foreach (DataRow dr in dsPromSale.Tables[0].Select("FHasUse = true"))
                {
                    DataRow ndr = dsSaveProm.Tables[0].NewRow();
                    foreach (DataColumn col in dsSaveProm.Tables[0].Columns)
                        if (dsPromSale.Tables[0].Columns.Contains(col.ColumnName) && col.ColumnName.ToUpper() != "AID")
                            ndr[col.ColumnName] = dr[col.ColumnName];
                    dsSaveProm.Tables[0].Rows.Add(ndr);
                }
            myBalance = new frmBalance();
            try
            {
                myBalance.myPos = this;
                myBalance.dsPosDetail = dsGoods;
                myBalance.dsPosShare = dsShare;
                myBalance.dsSaveProm = dsSaveProm;
                myBalance.dMoney = decMoney - decOrderMoney;     //the deposit is paid already (frmBalance adds spOrder back for points)
                myBalance.dOddMent1 = decReduce;
                myBalance.spOddMent.Value = decReduce;
                myBalance.decBackMoney = decBackMoney;
                myBalance.sVIPNum = strVipNum;
                myBalance.sVipName = sVipName;
                myBalance.strVIPTel = sVipTel;
                myBalance.strVIPAdr = sVipAdr;
                myBalance.sVipType = sVipType;
                myBalance.decVIPMoney = decVIPMoney;
                myBalance.dCent = decCent;
                myBalance.dUPCent = decUPCent;
                // Only a member with stored value above zero gets bIsFullMoney.
                myBalance.bIsFullMoney = strVipNum != "" && decVIPMoney > 0;
                myBalance.sOrderID = strOrderID;
                myBalance.spOrder.Value = decOrderMoney;
                myBalance.spOwn.Enabled = strVipNum != "";     //会员可挂帐
                myBalance.spTotal.Value = myBalance.dMoney;
                myBalance.spCash.Value = myBalance.dMoney;
                // Only OK starts a new receipt; on cancel the receipt stays open for further
                // changes. The finally block disposes the dialog and clears myBalance even if
                // showing it throws.
                if (myBalance.ShowDialog(this) == DialogResult.OK)
                    NewBill();
            }
            finally
            {
                myBalance.Dispose();
                myBalance = null;
            }
        }
        #endregion

        #region 键盘及其它
        private void frmPos_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.L)
            {
                new PosClass().ChangeToLocal(this);
                RefresStatus();
            }
            else if (e.Control && e.KeyCode == Keys.R)
            {
                new PosClass().ChangeToRemoting(this);
                RefresStatus();
            }
            else if (e.KeyCode == Keys.F1)
            {
                frmHelpMe fh = new frmHelpMe();
                fh.strName = this.Name;
                fh.ShowDialog();
                fh.Dispose();
            }
            else if (e.KeyCode == Keys.F2)
                DoVoid();
            else if (e.KeyCode == Keys.F3)
                txtVIP.Focus();
            else if (e.KeyCode == Keys.F4)
                spQty.Focus();
            else if (e.KeyCode == Keys.F5)
            {
                DataRow dr = gvMain.GetDataRow(gvMain.FocusedRowHandle);
                if (dr == null) return;
                dr["F_Discount"] = spDis.Value;
                // Quantity 1 in spQty keeps the line's quantity; any other value replaces it. The
                // flag then follows: a discount other than 100 gives 手动打折, otherwise a negative
                // quantity gives 退货, otherwise 正常.
                dr["F_Qty"] = spQty.Value == 1 ? dr["F_Qty"] : spQty.Value;
                dr["F_Flag"] = spDis.Value != 100 ? "手动打折" : (Convert.ToDecimal(dr["F_Qty"]) < 0 ? "退货" : "正常");
                CalMoney(dr);
                DoProm();
                spQty.Value = 1;
                spDis.Value = 100;
            }
            else if (e.KeyCode == Keys.F6)
            {
                // The list receives this form and the rounding settings; the promotions run again
                // once it closes.
                frmOrderList fo = new frmOrderList();
                fo.myPos = this;
                fo.intTiny = intTiny;
                fo.intKeep = intKeep;
                fo.ShowDialog();
                fo.Dispose();
                DoProm();
            }
            else if (e.KeyCode == Keys.F7)
                ShowVIP();
            else if (e.KeyCode == Keys.F9)
            {
                DataRow dr = gvMain.GetDataRow(gvMain.FocusedRowHandle);
                if (dr == null) return;
                // AcceptChanges after Delete removes the row outright, so the row counts in
                // DoBalance, DoVoid and FormClosing no longer include it.
                dr.Delete();
                dsGoods.AcceptChanges();
                DoProm();
            }
            else if (e.KeyCode == Keys.F10)
            {
                bNoAutoProm = !bNoAutoProm;
                booPromSale = !bNoAutoProm;
                myProm.ReSetProm(dsPromSale, this);
                DoProm();
                RefresStatus();
            }
            else if (e.KeyCode == Keys.F11)
            {
                // Only one download window at a time: a new one opens only while the static field
                // is null; otherwise the open one is brought forward.
                if (myDownData == null)
                {
                    myDownData = new frmDownDataNew();
                    myDownData.Show();
                }
                else
                    myDownData.Activate();
            }
            else if (e.KeyCode == Keys.F12)
                DoBalance();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>Voids the receipt in progress (recorded in t_PosDel) and starts a new one.</summary>
        private void DoVoid()
        {
            // A void is logged only when the receipt has lines and is not saved. The log's bill
            // number is the shop id followed by a twelve-digit stamp down to the second, and the
            // quantity comes from the grid's footer sum.
            if (dsGoods != null && dsGoods.Tables[0].Rows.Count > 0 && !bIsSaved)
            {
                if (POS.Class.BaseClass.YcMsgBox2("真的要作废当前单据吗？") != DialogResult.Yes)
                    return;
                DateTime now = SysVar.GetDateTime();
                PosData.ExecutePosSQL("insert into t_PosDel(F_BillNum,F_BillDate,F_ShopNum,F_Opertor,F_Qty,F_Money) values(@p0,@p1,@p2,@p3,@p4,@p5)",
                    (SysVar.sShopID ?? "") + now.ToString("yyMMddHHmmss"), now, SysVar.sShopID ?? "", SysVar.sUID ?? "",
                    gvMain.Columns["F_Qty"].SummaryItem.SummaryValue, GetSum());
            }
            // Also runs for an empty or saved receipt; only a No answer above skips it.
            NewBill();
        }

        private void ShowVIP()
        {
            if (strVipNum == "")
            {
                POS.Class.BaseClass.YcMsg("请先输入会员卡号！");
                return;
            }
            frmPosVIP fv = new frmPosVIP();
            fv.strVIPNum = strVipNum;
            fv.lblVIP.Text = "会员卡号：" + strVipNum;
            fv.lblName.Text = "会员名称：" + sVipName;
            fv.lblCent.Text = "会员积分：" + decCent;
            fv.lblVIPMoney.Text = "剩余金额：" + decVIPMoney;
            fv.lblDis.Text = "正价折扣：" + decRate;
            fv.lblOtherDis.Text = "特价折扣：" + decOtherRate;
            fv.lblTel.Text = "联系电话：" + sVipTel;
            fv.ShowDialog();
            fv.Dispose();
        }

        /// <summary>Offline: tries the server again and goes back online when it answers.</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Acts only in offline mode, and stops the timer once the server answers and the form
            // switches back online.
            if (SysVar.iConnect == 1 && PosClass.IsConn())
            {
                timer1.Enabled = false;
                new PosClass().ChangeToRemoting(this);
                RefresStatus();
            }
        }

        private void frmPos_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing with an unsaved receipt that has lines needs a Yes; otherwise the close is
            // cancelled.
            if (dsGoods != null && dsGoods.Tables[0].Rows.Count > 0 && !bIsSaved
                && POS.Class.BaseClass.YcMsgBox2("当前单据还没有结算，真的要退出吗？") != DialogResult.Yes)
                e.Cancel = true;
        }
        #endregion
    }
}
