// Bill list window of the own base library.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace BaseClass
{
    /// <summary>
    /// Bill list: a tool bar (新增/修改/删除/关闭 → NewBill/EditBill/DelBill/Close), under it pcTitle
    /// holding the period picker ucDate, and the grid gcList (columns from the data). Retrieve runs
    /// when the form loads and whenever ucDate's period changes; a double-click on the grid edits.
    /// </summary>
    public class frmBillList : frmBase
    {
        private System.ComponentModel.IContainer components;
        protected BarManager barManager1;
        protected Bar bar1;
        protected BarButtonItem btNew;
        protected BarButtonItem btEdit;
        protected BarButtonItem btDel;
        protected BarButtonItem btClose;
        private BarDockControl barDockControlTop;
        protected PanelControl pcTitle;
        protected uDateControl.uDate ucDate;
        protected GridControl gcList;
        protected GridView gvList;

        /// <summary>"1": the list is read again after a bill dialog returns OK.</summary>
        public string sIsAutoRefresh = "1";

        /// <summary>The bill last opened, focused again after a reload.</summary>
        public static string strBillNum;

        public frmBillList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.btNew = new BarButtonItem();
            this.btEdit = new BarButtonItem();
            this.btDel = new BarButtonItem();
            this.btClose = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.pcTitle = new PanelControl();
            this.ucDate = new uDateControl.uDate();
            this.gcList = new GridControl();
            this.gvList = new GridView();
            this.barManager1.BeginInit();
            this.pcTitle.SuspendLayout();
            this.SuspendLayout();
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.Text = "工具栏";
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btNew), new LinkPersistInfo(this.btEdit), new LinkPersistInfo(this.btDel), new LinkPersistInfo(this.btClose, true) });
            this.btNew.Caption = "新增";
            this.btNew.Name = "btNew";
            this.btNew.ItemClick += delegate { NewBill(); };
            this.btEdit.Caption = "修改";
            this.btEdit.Name = "btEdit";
            this.btEdit.ItemClick += delegate { EditBill(); };
            this.btDel.Caption = "删除";
            this.btDel.Name = "btDel";
            this.btDel.ItemClick += delegate { DelBill(); };
            this.btClose.Caption = "关闭";
            this.btClose.Name = "btClose";
            this.btClose.ItemClick += delegate { Close(); };
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Items.AddRange(new BarItem[] { this.btNew, this.btEdit, this.btDel, this.btClose });
            this.barManager1.Form = this;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Height = 25;
            this.pcTitle.Controls.Add(this.ucDate);
            this.pcTitle.Dock = DockStyle.Top;
            this.pcTitle.Location = new Point(0, 25);
            this.pcTitle.Name = "pcTitle";
            this.pcTitle.Size = new Size(600, 36);
            this.ucDate.Location = new Point(6, 6);
            this.ucDate.Name = "ucDate";
            this.ucDate.RefreshDateChanged += delegate { Retrieve(ucDate.dtStart, ucDate.dtEnd); };
            this.gcList.Dock = DockStyle.Fill;
            this.gcList.MainView = this.gvList;
            this.gcList.Name = "gcList";
            this.gvList.GridControl = this.gcList;
            this.gvList.Name = "gvList";
            this.gvList.OptionsBehavior.Editable = false;
            this.gvList.OptionsView.ShowGroupPanel = false;
            this.gvList.DoubleClick += delegate { EditBill(); };
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.gcList);
            this.Controls.Add(this.pcTitle);
            this.Controls.Add(this.barDockControlTop);
            this.barManager1.EndInit();
            this.pcTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Creates a bill; the base does nothing.</summary>
        protected virtual void NewBill()
        {
        }

        /// <summary>Opens the focused bill; the base does nothing.</summary>
        protected virtual void EditBill()
        {
        }

        /// <summary>Deletes the focused bill; the base does nothing.</summary>
        protected virtual void DelBill()
        {
        }

        /// <summary>Fills gcList for the period; the base does nothing.</summary>
        protected virtual void Retrieve(DateTime ldtStart, DateTime ldtEnd)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode) Retrieve(ucDate.dtStart, ucDate.dtEnd);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
