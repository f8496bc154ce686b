// Report window of the own base library.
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
    /// Report: a tool bar, under it panelControl1 holding the period picker ucDate, and the grid
    /// gcReport. Retrieve runs once when the form loads; the subclass wires ucDate's
    /// RefreshDateChanged itself.
    /// </summary>
    public class frmReport : frmBase
    {
        /// <summary>
        /// Owns barManager1; Dispose releases the container and the bar manager with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected BarManager barManager1;
        protected Bar bar1;
        protected BarButtonItem btRefresh;
        protected BarButtonItem btClose;
        private BarDockControl barDockControlTop;
        protected PanelControl panelControl1;
        protected uDateControl.uDate ucDate;
        protected GridControl gcReport;
        protected GridView gvReport;

        public frmReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// btRefresh reads the rows again for ucDate's current dtStart/dtEnd, so a subclass gets
        /// refresh just by overriding Retrieve. No handler for ucDate's RefreshDateChanged is added
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new BarManager(this.components);
            this.bar1 = new Bar();
            this.btRefresh = new BarButtonItem();
            this.btClose = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.panelControl1 = new PanelControl();
            this.ucDate = new uDateControl.uDate();
            this.gcReport = new GridControl();
            this.gvReport = new GridView();
            this.barManager1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = BarDockStyle.Top;
            this.bar1.Text = "工具栏";
            this.bar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.btRefresh), new LinkPersistInfo(this.btClose, true) });
            this.btRefresh.Caption = "刷新";
            this.btRefresh.Name = "btRefresh";
            this.btRefresh.ItemClick += delegate { Retrieve(ucDate.dtStart, ucDate.dtEnd); };
            this.btClose.Caption = "关闭";
            this.btClose.Name = "btClose";
            this.btClose.ItemClick += delegate { Close(); };
            this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.Items.AddRange(new BarItem[] { this.btRefresh, this.btClose });
            this.barManager1.Form = this;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Height = 25;
            this.panelControl1.Controls.Add(this.ucDate);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new Point(0, 25);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(600, 40);
            this.ucDate.Location = new Point(6, 7);
            this.ucDate.Name = "ucDate";
            this.gcReport.Dock = DockStyle.Fill;
            this.gcReport.MainView = this.gvReport;
            this.gcReport.Name = "gcReport";
            this.gvReport.GridControl = this.gcReport;
            this.gvReport.Name = "gvReport";
            this.gvReport.OptionsBehavior.Editable = false;
            this.gvReport.OptionsView.ShowGroupPanel = false;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.gcReport);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlTop);
            this.barManager1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Fills gcReport for the period; the base does nothing.</summary>
        protected virtual void Retrieve(DateTime ldtStart, DateTime ldtEnd)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The DesignMode check lets a subclass's Retrieve run only at run time, not when the
            // form is opened in the designer.
            if (!DesignMode) Retrieve(ucDate.dtStart, ucDate.dtEnd);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
