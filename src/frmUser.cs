/*
 * Shows point-of-sale users in an upper grid and, below it, the shops assigned to whichever user
 * is focused. Loading the form binds the user list. Each change of focused row copies that row's
 * code, name and group into read-only text boxes, stores the code in strFocusedUID and requeries
 * the shop grid. The add, edit, delete, password and shop buttons, and F2 to F4, first check a
 * right code for the logged-in user. They then open a dialog or run deletes, and afterwards rebind
 * and refocus the affected user by code.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using BaseClass;

namespace POS
{
    public class frmUser : frmBase
	{
        /// <summary>
        /// Runs every query on this form. GetDs supplies the DataSet whose first table gets bound,
        /// and a return of -1 from ExecuteSQL is taken as failure by the delete path.
        /// </summary>
        private POS.Class.Base myClass = new POS.Class.Base();
        /// <summary>
        /// Code of the focused user, starting empty. DoBindUserShop filters on it, so it has to be
        /// assigned before the shop grid is requeried.
        /// </summary>
        private string strFocusedUID = "";
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraGrid.GridControl GCUserShop;
        private DevExpress.XtraGrid.Views.Grid.GridView GVUserShop;
        private DevExpress.XtraEditors.SimpleButton spBtnAdd;
        private DevExpress.XtraEditors.SimpleButton spBtnEdit;
        private DevExpress.XtraEditors.SimpleButton spBtnDel;
        private DevExpress.XtraEditors.SimpleButton spBtnPsw;
        private DevExpress.XtraEditors.SimpleButton spBtnSetShop;
        private DevExpress.XtraGrid.GridControl GCUser;
        private DevExpress.XtraGrid.Views.Grid.GridView GVUser;
        public DevExpress.XtraEditors.TextEdit txtEdUserNum;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblUserNum;
        private System.Windows.Forms.Label lblGroupName;
        public DevExpress.XtraEditors.TextEdit txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private DevExpress.XtraEditors.SimpleButton spBtnEsc;
		
		public frmUser()
		{
			InitializeComponent();
		}

		private void frmUser_Load(object sender, System.EventArgs e)
		{
            this.DoBindUsers();
		}		

        /// <summary>
		/// 绑定"用户设置"信息
		/// </summary>
		private void DoBindUsers()
		{
            string sql = "select a.F_UID,a.F_Name,a.F_Group from t_PosUser a inner join t_PosUserGroup b on a.F_Group=b.F_Group";
            // A nonzero version flag limits the list to users of the current shop. Single quotes
            // are doubled so the ID stays inside the SQL literal, and the "" + prefix turns a null
            // sShopID into an empty string. The inner join drops users whose group is missing from
            // t_PosUserGroup.
            if (POS.Class.SysVar.iVersionFlag != 0)
            {
                sql = " select a.F_UID,a.F_Name,a.F_Group from t_PosUser a inner join t_PosUserGroup b on a.F_Group=b.F_Group where a.F_ShopNum ='" + ("" + POS.Class.SysVar.sShopID).Replace("'", "''") + "'";
            }
            // Each call replaces the DataSet and binds its first table's view through bsUsers.
            // Callers that need a given user focused afterwards look that user up again by code.
            this.dsUsers = this.myClass.GetDs(sql);
			this.bsUsers.DataSource = this.dsUsers.Tables[0].DefaultView;
			this.GCUser.DataSource = this.bsUsers;
            this.GCUser.Select();
		}

        private void DoUser_FocusedRowChanged()
        {
            // GetDataRow gives null when no data row is focused, for example when the list is
            // empty. In that case the text boxes and the shop grid keep their previous contents.
            DataRow dr = GVUser.GetDataRow(GVUser.FocusedRowHandle);
            if (dr != null)
            {
                this.strFocusedUID = dr["F_UID"].ToString();
                this.txtEdUserNum.Text = this.strFocusedUID;
                this.txtUserName.Text = dr["F_Name"].ToString();
                this.txtEdGroup.Text=dr["F_Group"].ToString();
                // Runs after strFocusedUID is updated, so the shop query uses the new user's code.
                this.DoBindUserShop();
            }
        }

        /// <summary>
        /// 绑定"用户门店"信息
        /// </summary>
        private void DoBindUserShop()
        {
            // Only links with F_Selected=1 are listed. Rows in t_PosUserShop with any other
            // F_Selected value do not appear.
            string queryString = "select a.F_UID,a.F_ShopNum,b.F_ShopName from t_PosUserShop a inner join t_Shop b on a.F_ShopNum=b.F_ShopNum "
                              +" where F_Selected=1 and a.F_UID='" + this.strFocusedUID.Replace("'", "''") + "'";
            this.dsUserShop = this.myClass.GetDs(queryString);
            this.bsUserShop.DataSource = this.dsUserShop.Tables[0].DefaultView;
            this.GCUserShop.DataSource = this.bsUserShop;
        }

        private void DoAddUser()
        {
            frmUserInfo fm = new frmUserInfo();
            fm.booEdit = false;
			string strNum="";
            //new data number
            string queryString = "select isnull(max(convert(int,F_UID)),0) + 1 as F_ShopNum from t_PosUser where isnumeric(F_UID) = 1 ";
			DataSet ds=this.myClass.GetDs(queryString);
			// If no DataSet or table comes back, strNum stays "" and the dialog opens with an
			// empty code. The aggregate query returns one row, so Rows[0] is present whenever a
			// table is.
			if(ds!=null)
			{
				if(ds.Tables.Count > 0)
				{
					strNum= ds.Tables[0].Rows[0][0].ToString();
					ds.Dispose();
				}
			}
            fm.strUserNum = strNum;
            fm.strGroupNum = "";
            if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.DoBindUsers();
                // Refocuses the new user using the code entered in the dialog. If the rebound list
                // does not contain that code, the handle is not a data row.
                int intRowHandle = this.GVUser.LocateByValue(0, this.GVUser.Columns["F_UID"], fm.txtEdUserNum.EditValue.ToString());
                this.GVUser.FocusedRowHandle = intRowHandle;
                // Flag 0 opens shop assignment for the new user and rebinds the user list when
                // that dialog is confirmed. If no user row is focused, DoSetShop returns without
                // opening anything.
                this.DoSetShop(0);
            }
            fm.Dispose();
        }

        private void DoEditUser()
        {
            DataRow dr = this.GVUser.GetDataRow(this.GVUser.FocusedRowHandle);
            if (dr == null) return;

            frmUserInfo fm = new frmUserInfo();
            fm.booEdit = true;
            fm.strUserNum = dr["F_UID"].ToString();
            // The dialog receives the focused user's current code and group. After OK, the row is
            // located again by the code left in the dialog.
            fm.strGroupNum = dr["F_Group"].ToString();
            if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.DoBindUsers();
                int intRowHandle = this.GVUser.LocateByValue(0, this.GVUser.Columns["F_UID"], fm.txtEdUserNum.EditValue.ToString());
                this.GVUser.FocusedRowHandle = intRowHandle;
            }
            fm.Dispose();
        }

        private void DoDelUser()
        {
            DataRow dr = this.GVUser.GetDataRow(this.GVUser.FocusedRowHandle);
            if (dr == null) return;

            if(POS.Class.BaseClass.YcMsgBox2("真的要删除选定用户吗？") == DialogResult.Yes)
            {
				// Shop links are deleted before the user row. If either delete returns -1 the
				// method stops before rebinding, so a failed first delete leaves the user and its
				// links in place.
				if(this.myClass.ExecuteSQL("delete t_PosUserShop where F_UID='"+dr["F_UID"].ToString().Replace("'", "''")+"'") == -1) return;
				if(this.myClass.ExecuteSQL("delete t_PosUser where F_UID='"+dr["F_UID"].ToString().Replace("'", "''")+"'") == -1) return;
                this.DoBindUsers();
            }
        }

        private void DoUpdatePsw()
        {
            DataRow dr = this.GVUser.GetDataRow(this.GVUser.FocusedRowHandle);
            if (dr == null) return;

            frmUpdatePsw fm = new frmUpdatePsw();
            fm.strUpdateUID = dr["F_UID"].ToString();
            fm.strUpdateUName = dr["F_Name"].ToString();
            // The dialog result is not checked and the list is not rebound. The focus is simply
            // set back to the same user afterwards.
            fm.ShowDialog();
            fm.Dispose();

            int intRowHandle = this.GVUser.LocateByValue(0, this.GVUser.Columns["F_UID"], dr["F_UID"].ToString());
            this.GVUser.FocusedRowHandle = intRowHandle;
        }

        /// <summary>
        /// intFlag 0 (after adding) rebinds the users and refocuses by fm.strSetUID, which also
        /// reloads the shops through the focus handler. Any other value (the shop button passes 1)
        /// only refreshes the shop grid.
        /// </summary>
        private void DoSetShop(int intFlag)
        {
            DataRow dr = this.GVUser.GetDataRow(this.GVUser.FocusedRowHandle);
            if (dr == null) return;

            frmSetShop fm = new frmSetShop();
            fm.strSetUID = dr["F_UID"].ToString();
            fm.strSetUName = dr["F_Name"].ToString();

            if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (intFlag == 0)
                {
                    this.DoBindUsers();
                    int intRowHandle = this.GVUser.LocateByValue(0, this.GVUser.Columns["F_UID"], fm.strSetUID);
                    this.GVUser.FocusedRowHandle = intRowHandle;
                }

                // Reloads the shop grid for strFocusedUID after the assignment dialog is
                // confirmed.
                this.DoBindUserShop();
            }
            fm.Dispose();
        }

        private void GVUser_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.DoUser_FocusedRowChanged();
        }

        private void spBtnAdd_Click(object sender, System.EventArgs e)
        {
            POS.Class.SysClass userRight = new POS.Class.SysClass();
            // Right codes checked by this form: F19 for add, F20 for delete, and F21 for edit,
            // password and shop assignment. A failed check shows a message and does nothing else.
            if (!userRight.GetRight(POS.Class.SysVar.sUID, "F19"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
            }
            else this.DoAddUser();
        }

        private void spBtnEdit_Click(object sender, System.EventArgs e)
        {
            POS.Class.SysClass userRight = new POS.Class.SysClass();
            if (!userRight.GetRight(POS.Class.SysVar.sUID, "F21"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
            }
            else this.DoEditUser();
        }

        private void spBtnDel_Click(object sender, System.EventArgs e)
        {
            POS.Class.SysClass userRight = new POS.Class.SysClass();
            if (!userRight.GetRight(POS.Class.SysVar.sUID, "F20"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
            }
            else this.DoDelUser();
        }

        private void spBtnPsw_Click(object sender, System.EventArgs e)
        {
            POS.Class.SysClass userRight = new POS.Class.SysClass();
            if (!userRight.GetRight(POS.Class.SysVar.sUID, "F21"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
            }
            else this.DoUpdatePsw();
        }

        private void spBtnSetShop_Click(object sender, System.EventArgs e)
        {
            POS.Class.SysClass userRight = new POS.Class.SysClass();
            // Shop assignment shares right F21 with edit and password. It passes flag 1, so the
            // user list is not rebound.
            if (!userRight.GetRight(POS.Class.SysVar.sUID, "F21"))
            {
                POS.Class.BaseClass.YcMsg("你没有此功能权限！");
            }
            else this.DoSetShop(1);
        }

        private void spBtnEsc_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void frmUser_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F2 to F4 call the click handlers with null EventArgs, so the same right checks
            // apply. Escape closes the form directly, like the close button.
            if (e.KeyCode == Keys.F2) this.spBtnAdd_Click(sender, null);
            if (e.KeyCode == Keys.F3) this.spBtnEdit_Click(sender, null);
            if (e.KeyCode == Keys.F4) this.spBtnDel_Click(sender, null);
            if (e.KeyCode == Keys.Escape) this.Close();
        }

        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraGrid.Columns.GridColumn gdColUID;
        private DevExpress.XtraGrid.Columns.GridColumn gdColUserName;
        private DevExpress.XtraGrid.Columns.GridColumn gdColUserGroup;
        private DevExpress.XtraGrid.Columns.GridColumn gdColShopNum;
        private DevExpress.XtraGrid.Columns.GridColumn gdShopName;        
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Data.DataSet dsUsers;
        private System.Windows.Forms.BindingSource bsUsers;
        private System.Data.DataSet dsUserGroup;
        private System.Data.DataSet dsUserShop;
        private System.Windows.Forms.BindingSource bsUserShop;
        public DevExpress.XtraEditors.TextEdit txtEdGroup;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the BarManager and both binding sources, which are disposed here
            // before base disposal.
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
            this.GCUser = new DevExpress.XtraGrid.GridControl();
            this.GVUser = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdColUID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdColUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdColUserGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtEdUserNum = new DevExpress.XtraEditors.TextEdit();
            this.lblUserNum = new System.Windows.Forms.Label();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblUserName = new System.Windows.Forms.Label();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.GCUserShop = new DevExpress.XtraGrid.GridControl();
            this.GVUserShop = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdColShopNum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdShopName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.txtEdGroup = new DevExpress.XtraEditors.TextEdit();
            this.spBtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnPsw = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnSetShop = new DevExpress.XtraEditors.SimpleButton();
            this.spBtnEsc = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dsUsers = new System.Data.DataSet();
            this.bsUsers = new System.Windows.Forms.BindingSource(this.components);
            this.dsUserGroup = new System.Data.DataSet();
            this.dsUserShop = new System.Data.DataSet();
            this.bsUserShop = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GCUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdUserNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GCUserShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUserShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserShop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserShop)).BeginInit();
            this.SuspendLayout();
            // 
            // GCUser
            // 
            this.GCUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GCUser.EmbeddedNavigator.Name = "";
            this.GCUser.Location = new System.Drawing.Point(0, 0);
            this.GCUser.MainView = this.GVUser;
            this.GCUser.Name = "GCUser";
            this.GCUser.Size = new System.Drawing.Size(501, 208);
            this.GCUser.TabIndex = 16;            
            this.GCUser.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GVUser});
            // 
            // GVUser
            // 
            this.GVUser.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.GVUser.Appearance.FocusedCell.Options.UseBackColor = true;
            this.GVUser.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.GVUser.Appearance.FocusedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUser.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.GVUser.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUser.Appearance.Row.Options.UseTextOptions = true;
            this.GVUser.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUser.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.GVUser.AppearancePrint.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUser.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdColUID,
            this.gdColUserName,
            this.gdColUserGroup});
            this.GVUser.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GVUser.GridControl = this.GCUser;
            this.GVUser.Name = "GVUser";
            this.GVUser.OptionsBehavior.Editable = false;
            this.GVUser.OptionsView.ColumnAutoWidth = false;
            this.GVUser.OptionsView.ShowAutoFilterRow = true;
            this.GVUser.OptionsView.ShowGroupPanel = false;
            this.GVUser.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GVUser_FocusedRowChanged);
            // 
            // gdColUID
            // 
            this.gdColUID.Caption = "用户代码";
            this.gdColUID.FieldName = "F_UID";
            this.gdColUID.Name = "gdColUID";
            this.gdColUID.Visible = true;
            this.gdColUID.VisibleIndex = 0;
            this.gdColUID.Width = 120;
            // 
            // gdColUserName
            // 
            this.gdColUserName.Caption = "用户名称";
            this.gdColUserName.FieldName = "F_Name";
            this.gdColUserName.Name = "gdCol";
            this.gdColUserName.Visible = true;
            this.gdColUserName.VisibleIndex = 1;
            this.gdColUserName.Width = 150;
            // 
            // gdColUserGroup
            // 
            this.gdColUserGroup.Caption = "所属组";
            this.gdColUserGroup.FieldName = "F_Group";
            this.gdColUserGroup.Name = "gdColUserGroup";
            this.gdColUserGroup.Visible = true;
            this.gdColUserGroup.VisibleIndex = 2;
            this.gdColUserGroup.Width = 150;
            // 
            // txtEdUserNum
            // 
            this.txtEdUserNum.Enabled = false;
            this.txtEdUserNum.EnterMoveNextControl = true;
            this.txtEdUserNum.Location = new System.Drawing.Point(65, 7);
            this.txtEdUserNum.Name = "txtEdUserNum";
            this.txtEdUserNum.Size = new System.Drawing.Size(74, 21);
            this.txtEdUserNum.TabIndex = 87;
            // 
            // lblUserNum
            // 
            this.lblUserNum.AutoSize = true;
            this.lblUserNum.Location = new System.Drawing.Point(5, 12);
            this.lblUserNum.Name = "lblUserNum";
            this.lblUserNum.Size = new System.Drawing.Size(59, 12);
            this.lblUserNum.TabIndex = 88;
            this.lblUserNum.Text = "用户代码:";            
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Location = new System.Drawing.Point(337, 12);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(47, 12);
            this.lblGroupName.TabIndex = 89;
            this.lblGroupName.Text = "所属组:";            
            // 
            // txtUserName
            // 
            this.txtUserName.Enabled = false;
            this.txtUserName.EnterMoveNextControl = true;
            this.txtUserName.Location = new System.Drawing.Point(214, 7);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(99, 21);
            this.txtUserName.TabIndex = 94;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(154, 12);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(59, 12);
            this.lblUserName.TabIndex = 95;
            this.lblUserName.Text = "用户名称:";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 34);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.GCUser);
            this.splitContainerControl1.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.GCUserShop);
            this.splitContainerControl1.Panel2.Text = "splitContainerControl1_Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(505, 403);
            this.splitContainerControl1.SplitterPosition = 212;
            this.splitContainerControl1.TabIndex = 96;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // GCUserShop
            // 
            this.GCUserShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GCUserShop.EmbeddedNavigator.Name = "";
            this.GCUserShop.Location = new System.Drawing.Point(0, 0);
            this.GCUserShop.MainView = this.GVUserShop;
            this.GCUserShop.Name = "GCUserShop";
            this.GCUserShop.Size = new System.Drawing.Size(501, 183);
            this.GCUserShop.TabIndex = 17;            
            this.GCUserShop.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GVUserShop});
            // 
            // GVUserShop
            // 
            this.GVUserShop.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.GVUserShop.Appearance.FocusedCell.Options.UseBackColor = true;
            this.GVUserShop.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.GVUserShop.Appearance.FocusedCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.GVUserShop.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.Appearance.Row.Options.UseTextOptions = true;
            this.GVUserShop.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.GVUserShop.AppearancePrint.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GVUserShop.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdColShopNum,
            this.gdShopName});
            this.GVUserShop.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GVUserShop.GridControl = this.GCUserShop;
            this.GVUserShop.Name = "GVUserShop";
            this.GVUserShop.OptionsBehavior.Editable = false;
            this.GVUserShop.OptionsView.ColumnAutoWidth = false;
            this.GVUserShop.OptionsView.ShowAutoFilterRow = true;
            this.GVUserShop.OptionsView.ShowGroupPanel = false;            
            // 
            // gdColShopNum
            // 
            this.gdColShopNum.Caption = "门店编号";
            this.gdColShopNum.FieldName = "F_ShopNum";
            this.gdColShopNum.Name = "gdColShopNum";
            this.gdColShopNum.Visible = true;
            this.gdColShopNum.VisibleIndex = 0;
            this.gdColShopNum.Width = 150;
            // 
            // gdShopName
            // 
            this.gdShopName.Caption = "门店名称";
            this.gdShopName.FieldName = "F_ShopName";
            this.gdShopName.Name = "gdShopName";
            this.gdShopName.Visible = true;
            this.gdShopName.VisibleIndex = 1;
            this.gdShopName.Width = 180;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.txtEdGroup);
            this.panelControl1.Controls.Add(this.txtEdUserNum);
            this.panelControl1.Controls.Add(this.lblUserNum);
            this.panelControl1.Controls.Add(this.txtUserName);
            this.panelControl1.Controls.Add(this.lblGroupName);
            this.panelControl1.Controls.Add(this.lblUserName);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(590, 32);
            this.panelControl1.TabIndex = 97;
            // 
            // txtEdGroup
            // 
            this.txtEdGroup.Enabled = false;
            this.txtEdGroup.EnterMoveNextControl = true;
            this.txtEdGroup.Location = new System.Drawing.Point(381, 7);
            this.txtEdGroup.Name = "LupEdGroup";
            this.txtEdGroup.Size = new System.Drawing.Size(99, 21);
            this.txtEdGroup.TabIndex = 96;            
            // 
            // spBtnAdd
            // 
            this.spBtnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnAdd.Appearance.Options.UseFont = true;
            this.spBtnAdd.BackgroundImageLayout = ImageLayout.None;
            this.spBtnAdd.Location = new System.Drawing.Point(514, 54);
            this.spBtnAdd.Name = "spBtnAdd";
            this.spBtnAdd.Size = new System.Drawing.Size(72, 28);
            this.spBtnAdd.TabIndex = 99;
            this.spBtnAdd.Text = "增加(F2)";
            this.spBtnAdd.Click += new System.EventHandler(this.spBtnAdd_Click);
            // 
            // spBtnEdit
            // 
            this.spBtnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnEdit.Appearance.Options.UseFont = true;
            this.spBtnEdit.BackgroundImageLayout = ImageLayout.None;
            this.spBtnEdit.Location = new System.Drawing.Point(514, 91);
            this.spBtnEdit.Name = "spBtnEdit";
            this.spBtnEdit.Size = new System.Drawing.Size(72, 28);
            this.spBtnEdit.TabIndex = 100;
            this.spBtnEdit.Text = "编辑(F3)";
            this.spBtnEdit.Click += new System.EventHandler(this.spBtnEdit_Click);
            // 
            // spBtnDel
            // 
            this.spBtnDel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnDel.Appearance.Options.UseFont = true;
            this.spBtnDel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnDel.Location = new System.Drawing.Point(514, 128);
            this.spBtnDel.Name = "spEditDel";
            this.spBtnDel.Size = new System.Drawing.Size(72, 28);
            this.spBtnDel.TabIndex = 101;
            this.spBtnDel.Text = "删除(F4)";
            this.spBtnDel.Click += new System.EventHandler(this.spBtnDel_Click);
            // 
            // spBtnPsw
            // 
            this.spBtnPsw.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnPsw.Appearance.Options.UseFont = true;
            this.spBtnPsw.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnPsw.Location = new System.Drawing.Point(514, 217);
            this.spBtnPsw.Name = "spBtnPsw";
            this.spBtnPsw.Size = new System.Drawing.Size(72, 28);
            this.spBtnPsw.TabIndex = 102;
            this.spBtnPsw.Text = "密码(&P)";
            this.spBtnPsw.Click += new System.EventHandler(this.spBtnPsw_Click);
            // 
            // spBtnSetShop
            // 
            this.spBtnSetShop.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnSetShop.Appearance.Options.UseFont = true;
            this.spBtnSetShop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnSetShop.Location = new System.Drawing.Point(514, 254);
            this.spBtnSetShop.Name = "spBtnSetShop";
            this.spBtnSetShop.Size = new System.Drawing.Size(72, 28);
            this.spBtnSetShop.TabIndex = 103;
            this.spBtnSetShop.Text = "门店设置(&U)";
            this.spBtnSetShop.Click += new System.EventHandler(this.spBtnSetShop_Click);
            // 
            // spBtnEsc
            // 
            this.spBtnEsc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spBtnEsc.Appearance.Options.UseFont = true;
            this.spBtnEsc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.spBtnEsc.Location = new System.Drawing.Point(514, 298);
            this.spBtnEsc.Name = "spBtnEsc";
            this.spBtnEsc.Size = new System.Drawing.Size(72, 28);
            this.spBtnEsc.TabIndex = 104;
            this.spBtnEsc.Text = "关 闭(Esc)";
            this.spBtnEsc.Click += new System.EventHandler(this.spBtnEsc_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1});
            this.barManager1.MaxItemId = 1;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 1";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "F2:新增; F3:编辑; F4:删除; Esc:取消;";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // dsUsers
            // 
            this.dsUsers.DataSetName = "NewDataSet";
            // 
            // dsUserGroup
            // 
            this.dsUserGroup.DataSetName = "NewDataSet";
            // 
            // dsUserShop
            // 
            this.dsUserShop.DataSetName = "NewDataSet";            
            //
            // frmUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(590, 461);
            this.Controls.Add(this.spBtnEsc);
            this.Controls.Add(this.spBtnSetShop);
            this.Controls.Add(this.spBtnPsw);
            this.Controls.Add(this.spBtnDel);
            this.Controls.Add(this.spBtnEdit);
            this.Controls.Add(this.spBtnAdd);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmUser";
            this.Text = "用户管理";
            this.Load += new System.EventHandler(this.frmUser_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmUser_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.GCUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdUserNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GCUserShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GVUserShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUserShop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserShop)).EndInit();
            this.ResumeLayout(false);
            
        }
        #endregion
    }
}
