/*
 * Dialog for picking shops: a tree of areas on the left filters a checked shop list on the right,
 * and a type combo narrows it further. Picking a node or a type reruns FillShop with the stored
 * area code and then reapplies the select-all box to the new items. On load the combo is set first
 * and FillArea runs second. Selecting the root node then triggers AfterSelect, which loads every
 * shop.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BaseClass;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

namespace POS
{
    /// <summary>
    /// 功能:选择店铺
    /// </summary>
    public class frmSelShop : frmDialog
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl palCtrlTop;
        private DevExpress.XtraEditors.PanelControl palCtrlBottom;
        private DevExpress.XtraEditors.CheckEdit ckSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbCancel;
        private DevExpress.XtraEditors.SimpleButton sbOK;
        protected System.Windows.Forms.ImageList imageListTree;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSelectShop;
        private System.Windows.Forms.ComboBox comBoxShopType;
        public DevExpress.XtraEditors.CheckedListBoxControl ckShop;
        private System.Windows.Forms.TreeView tvArea;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        /// <summary>
        /// Tag of the selected area node. It is "" for the root node, meaning no area filter, and
        /// is reused when only the shop type changes.
        /// </summary>
        private string strSelectArea = "";//选择地区

        public frmSelShop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelShop));
            this.imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.palCtrlTop = new DevExpress.XtraEditors.PanelControl();
            this.lblSelectShop = new System.Windows.Forms.Label();
            this.comBoxShopType = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.palCtrlBottom = new DevExpress.XtraEditors.PanelControl();
            this.ckSelectAll = new DevExpress.XtraEditors.CheckEdit();
            this.sbCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbOK = new DevExpress.XtraEditors.SimpleButton();
            this.ckShop = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.tvArea = new System.Windows.Forms.TreeView();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.palCtrlTop)).BeginInit();
            this.palCtrlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palCtrlBottom)).BeginInit();
            this.palCtrlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckSelectAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListTree
            // 
            this.imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "logo.ico");
            this.imageListTree.Images.SetKeyName(1, "findjoin.ico");
            // 
            // palCtrlTop
            // 
            this.palCtrlTop.Appearance.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.palCtrlTop.Appearance.Options.UseBackColor = true;
            this.palCtrlTop.Controls.Add(this.lblSelectShop);
            this.palCtrlTop.Controls.Add(this.comBoxShopType);
            this.palCtrlTop.Controls.Add(this.lblTitle);
            this.palCtrlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.palCtrlTop.Location = new System.Drawing.Point(0, 0);
            this.palCtrlTop.Name = "palCtrlTop";
            this.palCtrlTop.Size = new System.Drawing.Size(444, 35);
            this.palCtrlTop.TabIndex = 6;
            this.palCtrlTop.Text = "panelControl2";
            // 
            // lblSelectShop
            // 
            this.lblSelectShop.AutoSize = true;
            this.lblSelectShop.Location = new System.Drawing.Point(184, 13);
            this.lblSelectShop.Name = "lblSelectShop";
            this.lblSelectShop.Size = new System.Drawing.Size(65, 12);
            this.lblSelectShop.TabIndex = 2;
            this.lblSelectShop.Text = "店铺类型：";
            // 
            // comBoxShopType
            // 
            this.comBoxShopType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxShopType.FormattingEnabled = true;
            this.comBoxShopType.Items.AddRange(new object[] {
            "<所有类型>",
            "  自营店",
            "  加盟店"});
            this.comBoxShopType.Location = new System.Drawing.Point(249, 9);
            this.comBoxShopType.Name = "comBoxShopType";
            this.comBoxShopType.Size = new System.Drawing.Size(121, 20);
            this.comBoxShopType.TabIndex = 1;
            this.comBoxShopType.SelectedIndexChanged += new System.EventHandler(this.comBoxShopType_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("隶书", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Navy;
            this.lblTitle.Location = new System.Drawing.Point(10, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(135, 19);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "选择店铺资料";
            // 
            // palCtrlBottom
            // 
            this.palCtrlBottom.Appearance.BackColor = System.Drawing.Color.OldLace;
            this.palCtrlBottom.Appearance.Options.UseBackColor = true;
            this.palCtrlBottom.Controls.Add(this.ckSelectAll);
            this.palCtrlBottom.Controls.Add(this.sbCancel);
            this.palCtrlBottom.Controls.Add(this.sbOK);
            this.palCtrlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.palCtrlBottom.Location = new System.Drawing.Point(0, 333);
            this.palCtrlBottom.Name = "palCtrlBottom";
            this.palCtrlBottom.Size = new System.Drawing.Size(444, 35);
            this.palCtrlBottom.TabIndex = 9;
            this.palCtrlBottom.Text = "panelControl1";
            // 
            // ckSelectAll
            // 
            this.ckSelectAll.EditValue = true;
            this.ckSelectAll.Location = new System.Drawing.Point(186, 9);
            this.ckSelectAll.Name = "ckEdit";
            this.ckSelectAll.Properties.Caption = "全选";
            this.ckSelectAll.Size = new System.Drawing.Size(56, 19);
            this.ckSelectAll.TabIndex = 5;
            this.ckSelectAll.CheckedChanged += new System.EventHandler(this.ckSelectAll_CheckedChanged);
            // 
            // sbCancel
            // 
            this.sbCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbCancel.Appearance.Options.UseFont = true;
            this.sbCancel.Location = new System.Drawing.Point(355, 5);
            this.sbCancel.Name = "simpleButton2";
            this.sbCancel.Size = new System.Drawing.Size(68, 23);
            this.sbCancel.TabIndex = 4;
            this.sbCancel.Text = "取消(&C)";
            this.sbCancel.Click += new System.EventHandler(this.sbCancel_Click);
            // 
            // sbOK
            // 
            this.sbOK.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbOK.Appearance.Options.UseFont = true;
            this.sbOK.Location = new System.Drawing.Point(262, 6);
            this.sbOK.Name = "simpleButton1";
            this.sbOK.Size = new System.Drawing.Size(68, 23);
            this.sbOK.TabIndex = 3;
            this.sbOK.Text = "确定(&O)";
            this.sbOK.Click += new System.EventHandler(this.sbOK_Click);
            // 
            // ckShop
            // 
            this.ckShop.CheckOnClick = true;
            this.ckShop.DisplayMember = "F_ShopName";
            this.ckShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ckShop.Location = new System.Drawing.Point(0, 0);
            this.ckShop.Name = "ckShop";
            this.ckShop.Size = new System.Drawing.Size(250, 290);
            this.ckShop.TabIndex = 3;
            this.ckShop.ValueMember = "F_ShopNum";
            // 
            // tvArea
            // 
            this.tvArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvArea.ImageIndex = 0;
            this.tvArea.ImageList = this.imageListTree;
            this.tvArea.Location = new System.Drawing.Point(0, 0);
            this.tvArea.Name = "tvArea";
            this.tvArea.SelectedImageIndex = 1;
            this.tvArea.Size = new System.Drawing.Size(160, 290);
            this.tvArea.TabIndex = 4;
            this.tvArea.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvArea_AfterSelect);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerControl1.Location = new System.Drawing.Point(7, 35);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.tvArea);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.ckShop);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(430, 298);
            this.splitContainerControl1.SplitterPosition = 168;
            this.splitContainerControl1.TabIndex = 5;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // frmSelShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(444, 368);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.palCtrlBottom);
            this.Controls.Add(this.palCtrlTop);
            this.MaximizeBox = false;
            this.Name = "frmSelShop";
            this.Text = "选择店铺资料";
            this.Load += new System.EventHandler(this.frmSelShop_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelShop_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.palCtrlTop)).EndInit();
            this.palCtrlTop.ResumeLayout(false);
            this.palCtrlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palCtrlBottom)).EndInit();
            this.palCtrlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckSelectAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 填充地区
        /// </summary>
        void FillArea()
        {
            string sql = "select F_AreaNum,F_AreaName from t_Area";
            DataSet ds = PosData.GetPosDataSet(sql);

            TreeNode Node;
            //加载所有地区
            TreeNode AllNode = this.tvArea.Nodes.Add("所有地区");
            // An empty tag makes the `'' = ''` clause in FillShop true, so the root node lists
            // shops from every area.
            AllNode.Tag = "";
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                //获得树的第一层
                Node = AllNode.Nodes.Add(dr["F_AreaName"].ToString());
                Node.Tag = dr["F_AreaNum"];
            }
            AllNode.ExpandAll();
            // Setting this fires tvArea_AfterSelect, which performs the first area-scoped shop
            // load.
            this.tvArea.SelectedNode = AllNode;
        }



        /// <summary>
        /// 填充区域对应的店铺资料
        /// </summary>
        /// <param name="strArea">区域</param>
        void FillShop(string strArea)
        {
            string sql = "";
            // Doubling quotes keeps an area code such as O'K from ending the SQL literal early.
            strArea = (strArea ?? "").Replace("'", "''");
            if (this.comBoxShopType.SelectedIndex == 0)//所有
            {
                // With strArea "", the query becomes `F_AreaNum = '' or '' = ''`, which matches
                // every row, so all shops of all types are listed.
                sql = "select F_ShopNum,F_ShopName from t_Shop where (F_AreaNum = '" + strArea + "' or '" + strArea + "' = '')";
            }
            else if(this.comBoxShopType.SelectedIndex==1)
            {
                // Index 1 keeps only type '001', and any other index (the else branch) keeps
                // everything except '001'.
                sql = "select F_ShopNum,F_ShopName from t_Shop where (F_AreaNum = '" + strArea + "' or '" + strArea + "' = '') and F_ShopTypeNum='001' ";
            }
            else
            {
                sql = "select F_ShopNum,F_ShopName from t_Shop where (F_AreaNum = '" + strArea + "' or '" + strArea + "' = '') and F_ShopTypeNum != '001' ";
            }
            DataSet ds = PosData.GetPosDataSet(sql);
            // DisplayMember and ValueMember, set in the designer, map to the shop name and shop
            // number columns of this view.
            this.ckShop.DataSource = ds.Tables[0].DefaultView;
        }



        private void sbCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmSelShop_Load(object sender, EventArgs e)
        {
            // This must come before FillArea. Otherwise AfterSelect would run FillShop while
            // SelectedIndex is -1, fall into the else branch, and drop type '001'.
            this.comBoxShopType.SelectedIndex = 0;
            FillArea();
        }

        private void tvArea_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.strSelectArea = e.Node.Tag.ToString();
            FillShop(strSelectArea);
            // A new data source brings new items, so the current select-all state is pushed onto
            // them again.
            ckSelectAll_CheckedChanged(null, null);
        }

        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.ckShop.ItemCount; i++)
            {
                // Every item gets the checkbox's value. Unchecking select-all clears all items,
                // including any that were checked by hand.
                this.ckShop.SetItemChecked(i, this.ckSelectAll.Checked);
            }
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form with OK, and the checked items stay
            // readable through the public ckShop.
            this.DialogResult = DialogResult.OK;
        }

        private void frmSelShop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)//帮助
            {
                frmHelpMe frmHelp = new frmHelpMe();
                frmHelp.strName = this.Name;
                frmHelp.ShowDialog();
                // ShowDialog does not dispose the help form, so it is disposed here.
                frmHelp.Dispose();
            }
        }

        private void comBoxShopType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the type filter changed, so the area remembered from the last tree selection is
            // reused.
            FillShop(this.strSelectArea);
            ckSelectAll_CheckedChanged(null, null);
        }
    }
}
