/*
 * Edits a message sent to shops. In add mode it starts with today's date, a three-day expiry and
 * the current user as sender. In edit mode it loads one t_Message row and that message's shops
 * from t_MessageDetail. The shop picker fills Detail, and the grid shows Detail through its
 * default view. On OK the inputs are checked, SaveData writes the header, SaveDetail writes one
 * link per chosen shop, and IsChange makes the closing form return OK to its caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BaseClass;
using POS.Class;

namespace POS
{
    public class frmMessage : BaseClass.frmBase
    {
        #region 定义变量

        /// <summary>
        /// Header row of the message being edited; it stays null in add mode, and SetBinding and
        /// SaveData use that null to choose add versus edit.
        /// </summary>
        private DataSet Master = null;
        /// <summary>
        /// Target shops, one row per shop with F_ShopNum and F_ShopName; the grid, the validation
        /// and SaveDetail all read its first table.
        /// </summary>
        private DataSet Detail;
        /// <summary>
        /// Set only after a successful save, so FormClosing can report OK.
        /// </summary>
        private bool IsChange = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit txtSender;
        private DevExpress.XtraEditors.MemoEdit txtMessage;
        private DevExpress.XtraEditors.TextEdit txtMain;
        private DevExpress.XtraGrid.GridControl gcShopList;
        private DevExpress.XtraGrid.Views.Grid.GridView gvShops;
        private DevExpress.XtraGrid.Columns.GridColumn F_ShopNum;
        private DevExpress.XtraGrid.Columns.GridColumn F_ShopName;
        private DevExpress.XtraEditors.SimpleButton btnGetShops;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.DateTimePicker dtMsgDate;
        private System.Windows.Forms.DateTimePicker dtLostDate;
        #endregion

        /// <summary>
        /// 新增加消息
        /// </summary>
        public frmMessage()
        {
            InitializeComponent();
            // The condition matches no row, so the query gives an empty table that still has the
            // two shop columns NewRow needs later.
            Detail = POS.Class.BaseClass.GetDataSet("select F_ShopNum,F_ShopName from t_Shop where 1 = 2");
            SetBinding();
        }

        /// <summary>
        /// 修改消息
        /// </summary>
        public frmMessage(decimal MessageNum)
        {
            InitializeComponent();
            // MessageNum is formatted straight into the SQL; as a decimal it carries only digits,
            // a sign and a decimal point.
            Master = POS.Class.BaseClass.GetDataSet(string.Format(@"select * from t_Message where F_MessageNum = {0}", MessageNum));
            Detail = POS.Class.BaseClass.GetDataSet(string.Format(@"select a.F_ShopNum,a.F_ShopName from t_Shop a inner join t_MessageDetail b on a.F_ShopNum = b.F_ShopNum where b.F_MessageNum = {0}", MessageNum));
            SetBinding();
        }

        private void SetBinding()
        {
            if (Master == null)
            {
                dtMsgDate.Value = DateTime.Today;
                dtLostDate.Value = DateTime.Today.AddDays(3);
                txtSender.Text = SysVar.sUName;           
            }
            else
            {
                // Only the first row is read; an empty result throws here.
                DataRow dr = Master.Tables[0].Rows[0];
                dtMsgDate.Value = DateTime.Parse(dr["F_Date"].ToString());
                dtLostDate.Value = DateTime.Parse(dr["F_EndDate"].ToString());
                txtSender.Text = dr["F_Send"].ToString();
                txtMain.Text = dr["F_MainPoint"].ToString();
                txtMessage.Text = dr["F_Message"].ToString();
            }

            // Binding the default view means rows added to or cleared from Detail show in the grid
            // without rebinding.
            this.gcShopList.DataSource = Detail.Tables[0].DefaultView;

        }



        /// <summary>
        /// Replaces the whole shop list only when the picker returns OK; a cancel leaves Detail as
        /// it was. Each checked item adds a row whose number comes from the item value and whose
        /// name comes from its display text.
        /// </summary>
        private void btnGetShops_Click(object sender, EventArgs e)
        {
            frmSelShop frmShop = new frmSelShop();

            if (frmShop.ShowDialog() == DialogResult.OK)
            {
                Detail.Tables[0].Clear();
                for (int i = 0; i < frmShop.ckShop.ItemCount; i++)
                {
                    if (frmShop.ckShop.GetItemChecked(i) == true)
                    {
                        DataRow dr = Detail.Tables[0].NewRow();
                        dr["F_ShopNum"] = frmShop.ckShop.GetItemValue(i).ToString();
                        dr["F_ShopName"] = frmShop.ckShop.GetDisplayItemValue(i).ToString();
                        Detail.Tables[0].Rows.Add(dr);
                    }
                }
            }
            frmShop.Dispose();
        }

        private void SaveData()
        {
            if (Master == null)//新增
            {
                string InsertSql = @"insert into t_Message(F_MessageNum,F_ShopNum,F_Message,F_Date,F_Send,F_MainPoint,F_EndDate) values({0},'{1}','{2}','{3}','{4}','{5}','{6}')";
                // The next number is the highest existing one plus one, so 41 gives 42, and an
                // empty table gives 0+1 = 1. SaveDetail gets the same number so the links point to
                // the new header.
                decimal F_MessageNum = decimal.Parse(POS.Class.BaseClass.GetDataSet("select isnull(max(F_MessageNum),0)+1 as MaxID from t_Message").Tables[0].Rows[0][0].ToString());
                POS.Class.BaseClass.ExecuteSQL(string.Format(InsertSql, F_MessageNum, SqlText(SysVar.sShopID), SqlText(txtMessage.Text), dtMsgDate.Value, SqlText(SysVar.sUName), SqlText(txtMain.Text), dtLostDate.Value));
                SaveDetail(F_MessageNum);
            }
            else//修改
            {
                DataRow dr = Master.Tables[0].Rows[0];
                // Only the subject, the text and the two dates are compared with the loaded row;
                // if none differ, the header is left alone. When one does, the update also writes
                // the current user as sender.
                if (txtMain.Text != dr["F_MainPoint"].ToString()
                    || txtMessage.Text != dr["F_Message"].ToString()
                    || dtMsgDate.Value != DateTime.Parse(dr["F_Date"].ToString())
                    || dtLostDate.Value != DateTime.Parse(dr["F_EndDate"].ToString()))
                {
                    string UpdateSql = @"update t_Message set F_Message = '{0}',F_Date = '{1}',F_Send = '{2}',F_MainPoint = '{3}',F_EndDate = '{4}' where F_MessageNum = '{5}'";
                    POS.Class.BaseClass.ExecuteSQL(string.Format(UpdateSql, SqlText(txtMessage.Text), dtMsgDate.Value, SqlText(SysVar.sUName), SqlText(txtMain.Text), dtLostDate.Value, SqlText(dr["F_MessageNum"])));
                }

                // Any edit to Detail counts, such as a picker run that cleared and refilled it.
                // The old links are deleted first and the current list is inserted again, so the
                // stored set ends up equal to the grid.
                if (Detail.HasChanges())
                {
                    POS.Class.BaseClass.ExecuteSQL(string.Format(@"delete t_MessageDetail where F_MessageNum = {0}", dr["F_MessageNum"].ToString()));
                    SaveDetail(decimal.Parse(dr["F_MessageNum"].ToString()));
                }
            }
        }

        /// <summary>
        /// Runs one insert per row in Detail, each linking the message number to a shop number.
        /// </summary>
        private void SaveDetail(decimal F_MessageNum)
        {
            foreach (DataRow item in Detail.Tables[0].Rows)
            {
                POS.Class.BaseClass.ExecuteSQL(string.Format(@"insert into t_MessageDetail(F_MessageNum,F_ShopNum)values({0},'{1}')", F_MessageNum, SqlText(item["F_ShopNum"])));
            }
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void frmMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // F2 runs the same validation and save as the OK button; that handler never reads
                // the null event args.
                this.btnOK_Click(sender, null);
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Without a save, DialogResult keeps its current value, such as Cancel from the cancel
        /// button.
        /// </summary>
        private void frmMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsChange)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The message date must be today or later and no later than the expiry. With today the
            // 10th, a message on the 10th that expires on the 9th is refused, while both dates on
            // the 10th pass.
            if (dtMsgDate.Value < DateTime.Today || dtMsgDate.Value > dtLostDate.Value)
            {
                POS.Class.BaseClass.YcMsg("消息日期不能小于当天日期，且失效日期必须大于消息日期！");
            }
            else if (txtMessage.Text.Length == 0)
            {
                POS.Class.BaseClass.YcMsg("请先填写消息内容！");
            }
            else if (Detail.Tables[0].Rows.Count == 0)
            {
                POS.Class.BaseClass.YcMsg("请先选择目的店铺！");
            }
            else
            {
                SaveData();
                POS.Class.BaseClass.YcMsg("消息保存成功！");
                // Set before Close so FormClosing sees it.
                IsChange = true;
                this.Close();
            }

        }

        private void txtMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txtMessage.Focus();
            }
        }


        #region 设计器生成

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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSender = new DevExpress.XtraEditors.TextEdit();
            this.txtMessage = new DevExpress.XtraEditors.MemoEdit();
            this.txtMain = new DevExpress.XtraEditors.TextEdit();
            this.gcShopList = new DevExpress.XtraGrid.GridControl();
            this.gvShops = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.F_ShopNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.F_ShopName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnGetShops = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.dtMsgDate = new System.Windows.Forms.DateTimePicker();
            this.dtLostDate = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.txtSender.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcShopList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvShops)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "日期:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(149, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "失效日期:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(325, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "填写人:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "主题:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(470, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "目的店:";
            // 
            // txtSender
            // 
            this.txtSender.Enabled = false;
            this.txtSender.Location = new System.Drawing.Point(373, 12);
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(87, 21);
            this.txtSender.TabIndex = 5;
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(12, 64);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(448, 339);
            this.txtMessage.TabIndex = 7;
            // 
            // txtMain
            // 
            this.txtMain.Location = new System.Drawing.Point(36, 37);
            this.txtMain.Name = "txtMain";
            this.txtMain.Size = new System.Drawing.Size(424, 21);
            this.txtMain.TabIndex = 6;
            this.txtMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMain_KeyDown);
            // 
            // gcShopList
            // 
            // 
            // gcShopList.EmbeddedNavigator
            // 
            this.gcShopList.EmbeddedNavigator.Name = "";
            this.gcShopList.Location = new System.Drawing.Point(472, 64);
            this.gcShopList.MainView = this.gvShops;
            this.gcShopList.Name = "gcShopList";
            this.gcShopList.Size = new System.Drawing.Size(227, 339);
            this.gcShopList.TabIndex = 8;
            this.gcShopList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvShops});
            // 
            // gvShops
            // 
            this.gvShops.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.F_ShopNum,
            this.F_ShopName});
            this.gvShops.GridControl = this.gcShopList;
            this.gvShops.Name = "gvShops";
            this.gvShops.OptionsBehavior.Editable = false;
            this.gvShops.OptionsView.ShowGroupPanel = false;
            // 
            // F_ShopNum
            // 
            this.F_ShopNum.Caption = "店铺编号";
            this.F_ShopNum.FieldName = "F_ShopNum";
            this.F_ShopNum.Name = "F_ShopNum";
            this.F_ShopNum.Visible = true;
            this.F_ShopNum.VisibleIndex = 0;
            this.F_ShopNum.Width = 73;
            // 
            // F_ShopName
            // 
            this.F_ShopName.Caption = "店铺名称";
            this.F_ShopName.FieldName = "F_ShopName";
            this.F_ShopName.Name = "F_ShopName";
            this.F_ShopName.Visible = true;
            this.F_ShopName.VisibleIndex = 1;
            this.F_ShopName.Width = 117;
            // 
            // btnGetShops
            // 
            this.btnGetShops.Location = new System.Drawing.Point(512, 37);
            this.btnGetShops.Name = "btnGetShops";
            this.btnGetShops.Size = new System.Drawing.Size(25, 21);
            this.btnGetShops.TabIndex = 9;
            this.btnGetShops.Text = "...";
            this.btnGetShops.Click += new System.EventHandler(this.btnGetShops_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(512, 417);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "确定(F2)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(605, 417);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消(Esc)";
            // 
            // dtMsgDate
            // 
            this.dtMsgDate.Location = new System.Drawing.Point(36, 12);
            this.dtMsgDate.Name = "dtMsgDate";
            this.dtMsgDate.Size = new System.Drawing.Size(107, 21);
            this.dtMsgDate.TabIndex = 12;
            // 
            // dtLostDate
            // 
            this.dtLostDate.Location = new System.Drawing.Point(214, 12);
            this.dtLostDate.Name = "dtLostDate";
            this.dtLostDate.Size = new System.Drawing.Size(109, 21);
            this.dtLostDate.TabIndex = 13;
            // 
            // frmMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);           
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(705, 451);
            this.Controls.Add(this.dtLostDate);
            this.Controls.Add(this.dtMsgDate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnGetShops);
            this.Controls.Add(this.gcShopList);
            this.Controls.Add(this.txtMain);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMessage";
            this.Text = "消息管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMessage_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMessage_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtSender.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcShopList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvShops)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
