// List window, report and bill list with the usual keys, and one-step job dialog of the own base library.
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace BaseClass
{
    /// <summary>
    /// List: the read-only grid gcMain (columns from the data) over a bottom panelControl1 holding 关闭;
    /// Retrieve runs when the form loads; F1 shows the form's help, Esc closes.
    /// </summary>
    public class frmList : frmBase
    {
        protected GridControl gcMain;
        protected GridView gvMain;
        protected PanelControl panelControl1;
        private SimpleButton sbClose;

        public frmList()
        {
            this.gcMain = new GridControl();
            this.gvMain = new GridView();
            this.panelControl1 = new PanelControl();
            this.sbClose = new SimpleButton();
            this.SuspendLayout();
            this.gcMain.Dock = DockStyle.Fill;
            this.gcMain.MainView = this.gvMain;
            this.gcMain.Name = "gcMain";
            this.gvMain.GridControl = this.gcMain;
            this.gvMain.Name = "gvMain";
            this.gvMain.OptionsBehavior.Editable = false;
            this.gvMain.OptionsView.ShowGroupPanel = false;
            this.panelControl1.Controls.Add(this.sbClose);
            this.panelControl1.Dock = DockStyle.Bottom;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(700, 40);
            this.sbClose.Location = new System.Drawing.Point(600, 8);
            this.sbClose.Name = "sbClose";
            this.sbClose.Size = new System.Drawing.Size(80, 24);
            this.sbClose.Text = "关闭(&C)";
            this.sbClose.Click += delegate { Close(); };
            this.ClientSize = new System.Drawing.Size(700, 420);
            this.Controls.Add(this.gcMain);
            this.Controls.Add(this.panelControl1);
            this.Load += delegate { Retrieve(); };
            this.ResumeLayout(false);
        }

        /// <summary>Reads the rows into the grid.</summary>
        protected virtual void Retrieve() { }

        /// <summary>Shows the rows of strSQL (current server, values args as @p0, @p1 ...) in the grid.</summary>
        protected void Fill(string strSQL, params object[] args)
        {
            DataSet ds = new POS.Class.Base().GetDs(strSQL, args);
            if (ds == null) return;
            gcMain.DataSource = ds.Tables[0].DefaultView;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            StdKeys(this, e);
        }

        /// <summary>The list keys: F1 shows form f's help, Esc closes f.</summary>
        internal static void StdKeys(Form f, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) Help(f);
            if (e.KeyCode == Keys.Escape) f.Close();
        }

        /// <summary>Shows form f's help topic.</summary>
        internal static void Help(Form f)
        {
            using (POS.frmHelpMe h = new POS.frmHelpMe())
            {
                h.strName = f.Name;
                h.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Report that reads its rows again when ucDate's period changes; F1 shows the form's help, Esc closes.
    /// </summary>
    public class frmReportEx : frmReport
    {
        public frmReportEx()
        {
            this.ucDate.RefreshDateChanged += delegate { Retrieve(ucDate.dtStart, ucDate.dtEnd); };
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            frmList.StdKeys(this, e);
        }
    }

    /// <summary>Bill list whose F1 shows the form's help and Esc closes it; 新增/修改/删除 show only where the form overrides NewBill/EditBill/DelBill.</summary>
    public class frmBillListEx : frmBillList
    {
        public frmBillListEx()
        {
            btNew.Visibility = Shown("NewBill");
            btEdit.Visibility = Shown("EditBill");
            btDel.Visibility = Shown("DelBill");
        }

        BarItemVisibility Shown(string method)
        {
            return GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).DeclaringType == typeof(frmBillList) ? BarItemVisibility.Never : BarItemVisibility.Always;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            frmList.StdKeys(this, e);
        }
    }

    /// <summary>
    /// List whose button sbOK (left of 关闭) marks the focused row's bill (F_BillNum): it asks sAsk, runs sMark
    /// with the bill number as @p0 and, when that succeeds, logs sbOK's caption and the bill under the
    /// form's Text and reads the rows again.
    /// </summary>
    public class frmListOK : frmList
    {
        protected SimpleButton sbOK;
        protected string sAsk, sMark;

        public frmListOK()
        {
            this.sbOK = new SimpleButton();
            this.panelControl1.Controls.Add(this.sbOK);
            this.sbOK.Location = new System.Drawing.Point(510, 8);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new System.Drawing.Size(80, 24);
            this.sbOK.Click += new EventHandler(this.sbOK_Click);
        }

        private void sbOK_Click(object sender, EventArgs e)
        {
            if (gvMain.FocusedRowHandle < 0) return;
            string sBill = gvMain.GetFocusedRowCellValue("F_BillNum").ToString();
            if (POS.Class.BaseClass.YcMsgBox2(sAsk) == DialogResult.No) return;
            if (new POS.Class.Base().ExecuteSQL(sMark, sBill) == 0)
            {
                POS.Class.SysClass.WriteRecord(this.Text, sbOK.Text + sBill);
                Retrieve();
            }
        }
    }

    /// <summary>
    /// One-step job: lbInfo (set by Retrieve when the form loads) over OK and 取消. OK asks sAsk; when
    /// Execute succeeds the job is logged under the form's Text, sDone (if any) is shown and the dialog returns OK.
    /// F1 shows the form's help, Esc closes.
    /// </summary>
    public class frmStep : frmDialog
    {
        protected Label lbInfo;
        protected SimpleButton sbOK;
        private SimpleButton sbCancel;
        protected string sAsk, sDone;

        public frmStep()
        {
            this.lbInfo = new Label();
            this.sbOK = new SimpleButton();
            this.sbCancel = new SimpleButton();
            this.SuspendLayout();
            this.lbInfo.Location = new System.Drawing.Point(20, 20);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(320, 60);
            this.sbOK.Location = new System.Drawing.Point(160, 96);
            this.sbOK.Name = "sbOK";
            this.sbOK.Size = new System.Drawing.Size(80, 24);
            this.sbOK.Click += new EventHandler(this.sbOK_Click);
            this.sbCancel.Location = new System.Drawing.Point(256, 96);
            this.sbCancel.Name = "sbCancel";
            this.sbCancel.Size = new System.Drawing.Size(80, 24);
            this.sbCancel.Text = "取消(&C)";
            this.sbCancel.Click += delegate { Close(); };
            this.ClientSize = new System.Drawing.Size(360, 136);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.sbOK);
            this.Controls.Add(this.sbCancel);
            this.Load += delegate { Retrieve(); };
            this.ResumeLayout(false);
        }

        /// <summary>Fills lbInfo.</summary>
        protected virtual void Retrieve() { }

        /// <summary>Does the job; false when a step failed (its error was shown).</summary>
        protected virtual bool Execute() { return false; }

        private void sbOK_Click(object sender, EventArgs e)
        {
            if (POS.Class.BaseClass.YcMsgBox2(sAsk) == DialogResult.No) return;
            if (!Execute()) return;
            POS.Class.SysClass.WriteRecord(this.Text, sbOK.Text);
            if (!string.IsNullOrEmpty(sDone)) POS.Class.BaseClass.YcMsg(sDone);
            this.DialogResult = DialogResult.OK;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F1) frmList.Help(this);
        }
    }
}
