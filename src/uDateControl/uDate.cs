// Period picker of the own base library.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace uDateControl
{
    public delegate void RefreshDataEvent(object sender, EventArgs e);

    /// <summary>
    /// Picks a query period: DateList holds eight periods ending today; the two date editors show
    /// the period and take one of the user's own. dtStart is at 00:00:00, dtEnd at 23:59:59.
    /// RefreshDateChanged and RefreshData are raised whenever the period changes.
    /// </summary>
    public class uDate : UserControl
    {
        public ComboBoxEdit DateList;
        public DateEdit deStart;
        public DateEdit deEnd;
        private Label lbTo;
        public DateTime dtStart;
        public DateTime dtEnd;
        private bool bSetting;

        public event Component.RefreshDateEventHandler RefreshDateChanged;
        public event RefreshDataEvent RefreshData;

        public uDate()
        {
            DateList = new ComboBoxEdit();
            deStart = new DateEdit();
            deEnd = new DateEdit();
            lbTo = new Label();
            DateList.Properties.Items.AddRange(new object[] { "今天", "最近三天", "最近一周", "最近半月", "最近一月", "最近三月", "最近半年", "最近一年" });
            DateList.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            DateList.SetBounds(0, 1, 84, 21);
            deStart.SetBounds(88, 1, 110, 21);
            lbTo.AutoSize = true;
            lbTo.Location = new Point(200, 5);
            lbTo.Text = "至";
            deEnd.SetBounds(218, 1, 110, 21);
            Controls.AddRange(new Control[] { DateList, deStart, lbTo, deEnd });
            Size = new Size(330, 23);
            SetPeriod(0);
            DateList.EditValueChanged += delegate { if (!bSetting && DateList.SelectedIndex >= 0) SetPeriod(DateList.SelectedIndex); };
            foreach (DateEdit d in new[] { deStart, deEnd })
            {
                DateEdit de = d;
                // Typed dates count once the editor is left or Enter is pressed; a picked one at once.
                de.EditValueChanged += delegate { if (!de.ContainsFocus) TakeDates(); };
                de.Leave += delegate { TakeDates(); };
                de.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) TakeDates(); };
            }
        }

        /// <summary>Start of the period as text SQL reads ("yyyy-MM-dd HH:mm:ss").</summary>
        public string BeginDate { get { return dtStart.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); } }

        /// <summary>End of the period as text SQL reads.</summary>
        public string EndDate { get { return dtEnd.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); } }

        private void SetPeriod(int i)
        {
            DateTime t = DateTime.Today;
            DateTime[] starts = { t, t.AddDays(-2), t.AddDays(-6), t.AddDays(-14), t.AddMonths(-1).AddDays(1), t.AddMonths(-3).AddDays(1), t.AddMonths(-6).AddDays(1), t.AddYears(-1).AddDays(1) };
            bSetting = true;
            try
            {
                DateList.SelectedIndex = i;
                deStart.DateTime = starts[i];
                deEnd.DateTime = t;
            }
            finally { bSetting = false; }
            Change(starts[i], t);
        }

        private void TakeDates()
        {
            if (bSetting || !(deStart.EditValue is DateTime) || !(deEnd.EditValue is DateTime)) return;
            Change(deStart.DateTime.Date, deEnd.DateTime.Date);
        }

        private void Change(DateTime start, DateTime end)
        {
            end = end.Date.AddDays(1).AddSeconds(-1);
            if (start == dtStart && end == dtEnd) return;
            dtStart = start;
            dtEnd = end;
            if (RefreshDateChanged != null) RefreshDateChanged(this, EventArgs.Empty);
            if (RefreshData != null) RefreshData(this, EventArgs.Empty);
        }
    }
}
