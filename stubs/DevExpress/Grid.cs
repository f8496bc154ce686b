// Stands in for DevExpress XtraGrid (grid control, views, columns, summaries): only what the program calls, on a Windows Forms DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControlNavigator { public string Name { get; set; } }

    /// <summary>Shows the rows of DataSource (+DataMember) with the columns of MainView in a DataGridView; a footer line shows the summaries.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            AllowUserToResizeRows = false, BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None, RowHeadersWidth = 24
        };
        /// <summary>
        /// One label along the bottom holds the summary text of every column, joined in a single
        /// right-aligned line. A DevExpress grid draws each summary in the footer cell under its
        /// own column instead.
        /// </summary>
        internal readonly Label Footer = new Label { Dock = DockStyle.Bottom, Height = 20, Visible = false, TextAlign = ContentAlignment.MiddleRight, BorderStyle = BorderStyle.FixedSingle };
        object dataSource; string dataMember = ""; BaseView mainView; internal bool Initializing;

        public GridControl()
        {
            Controls.Add(Grid); Controls.Add(Footer);
            Grid.KeyDown += (s, e) => { View?.RaiseKeyDown(e); if (!e.Handled) OnKeyDown(e); };
            Grid.KeyPress += (s, e) => { View?.RaiseKeyPress(e); if (!e.Handled) OnKeyPress(e); };
            Grid.Click += (s, e) => { View?.RaiseClick(e); OnClick(e); };
            Grid.DoubleClick += (s, e) => { View?.RaiseDoubleClick(e); OnDoubleClick(e); };
            Grid.CellFormatting += (s, e) => View?.CellFormatting(e);
            Grid.CellBeginEdit += (s, e) => View?.CellBeginEdit(e);
            Grid.CurrentCellDirtyStateChanged += (s, e) => View?.DirtyStateChanged();
            Grid.CellValueChanged += (s, e) => View?.GridCellValueChanged(e);
            Grid.DataError += (s, e) => { };
        }
        ColumnView View { get { return mainView as ColumnView; } }
        public object DataSource { get { return dataSource; } set { dataSource = value; Rebind(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; Rebind(); } }
        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) { value.gc = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); } Rebind(); }
        }
        public BaseView FocusedView { get { return mainView; } }
        public BaseView DefaultView { get { return mainView; } }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public Repository.GridRepositoryItems RepositoryItems { get; } = new Repository.GridRepositoryItems();
        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();
        public void RefreshDataSource() { View?.RefreshData(); }
        public void BeginInit() { Initializing = true; }
        public void EndInit() { Initializing = false; Rebind(); }
        internal void Rebind() { View?.Bind(); }
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Rebind(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Grid.Focus(); }
        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); Grid.ContextMenuStrip = ContextMenuStrip; }
    }

    /// <summary>A column's summary, computed from the view's rows whenever it is read.</summary>
    public class GridSummaryItem
    {
        readonly GridColumn col;
        internal GridSummaryItem(GridColumn c) { col = c; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; } = "";
        public string DisplayFormat { get; set; } = "";
        public object Tag { get; set; }
        public object SummaryValue
        {
            get
            {
                var v = col.View;
                // A Custom summary gives null in this stub. DevExpress raises the view's
                // CustomSummaryCalculate event to get that value.
                if (v == null || SummaryType == SummaryItemType.None || SummaryType == SummaryItemType.Custom) return null;
                if (SummaryType == SummaryItemType.Count) return v.RowCount;
                string f = string.IsNullOrEmpty(FieldName) ? col.FieldName : FieldName;
                var vals = Enumerable.Range(0, v.RowCount).Select(h => v.GetRowCellValue(h, f)).Where(x => x != null && !(x is DBNull)).ToList();
                switch (SummaryType)
                {
                    case SummaryItemType.Sum: return vals.Sum(x => Convert.ToDecimal(x));
                    case SummaryItemType.Average: return vals.Count == 0 ? 0m : vals.Average(x => Convert.ToDecimal(x));
                    case SummaryItemType.Min: return vals.Count == 0 ? null : vals.Min();
                    default: return vals.Count == 0 ? null : vals.Max();
                }
            }
        }
        internal string Text
        {
            get
            {
                object v = SummaryValue;
                if (v == null) return "";
                return string.IsNullOrEmpty(DisplayFormat) ? v.ToString() : string.Format(DisplayFormat, v);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    public class GridRepositoryItems : List<RepositoryItem> { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        string caption = "", fieldName = ""; int index = -1, width = 75; RepositoryItem edit;
        public GridColumn() { SummaryItem = new GridSummaryItem(this); }
        void Changed() { View?.ColumnsChanged(); }
        public ColumnView View { get; internal set; }
        public string Name { get; set; } = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public int VisibleIndex { get { return index; } set { index = value < 0 ? -1 : value; Changed(); } }
        public bool Visible
        {
            get { return index >= 0; }
            set { if (value != Visible) VisibleIndex = value ? (View == null ? 0 : View.Columns.Count(c => c.Visible)) : -1; }
        }
        public int Width { get { return width; } set { width = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return edit; } set { edit = value; Changed(); } }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public GridSummaryItem SummaryItem { get; }
        public string SummaryText { get { return SummaryItem.Text; } }
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public object Tag { get; set; }
        internal bool Formats { get { return DisplayFormat.FormatType != FormatType.None || edit != null; } }
        internal string GetDisplayText(object v)
        {
            if (DisplayFormat.FormatType != FormatType.None) return DisplayFormat.GetDisplayText(v);
            if (edit != null) return edit.GetDisplayText(v);
            return v == null || v is DBNull ? "" : v.ToString();
        }
    }

    public class GridColumnCollection : ChangeList<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView v) { view = v; Changed += (s, e) => v.ColumnsChanged(true); }
        protected override void OnAdded(GridColumn c) { c.View = view; }
        /// <summary>The column bound to fieldName (or else named so); null when none is.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Options whose change is applied to the grid at once.</summary>
    public class ViewBaseOptions
    {
        internal ColumnView View;
        protected void Set<T>(ref T field, T value) { field = value; View?.ApplyOptions(); }
    }

    public class BaseView : Component, ISupportInitialize
    {
        internal GridControl gc; internal bool Initializing;
        public GridControl GridControl
        {
            get { return gc; }
            set { gc = value; if (value != null && value.MainView == null) value.MainView = this; }
        }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public event EventHandler Click, DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        public void BeginInit() { Initializing = true; }
        public void EndInit() { Initializing = false; if (gc != null && gc.MainView == this) gc.Rebind(); }
    }

    /// <summary>A view of rows and columns. A row handle is the row's index in the data source's current order
    /// (the grid sorts the source itself), the focused row is the source's current position.</summary>
    public class ColumnView : BaseView
    {
        CurrencyManager cm; PropertyDescriptorCollection props;
        int lastFocused = GridControl.InvalidRowHandle; bool auto, building, binding; GridColumn focusedCol;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView.View = OptionsBehavior.View = OptionsCustomization.View = OptionsSelection.View = this;
        }
        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged, CellValueChanging;
        public event CancelEventHandler ShowingEditor;

        DataGridView Grid { get { return gc != null && gc.MainView == this ? gc.Grid : null; } }
        bool Ready { get { return Grid != null && !Initializing && !gc.Initializing; } }

        internal void Bind()
        {
            if (!Ready || binding) return;
            binding = true;
            var bc = gc.BindingContext;
            binding = false;
            var old = cm;
            if (cm != null) { cm.PositionChanged -= OnPosition; cm.ListChanged -= OnList; }
            cm = gc.DataSource == null ? null : bc[gc.DataSource, gc.DataMember] as CurrencyManager;
            props = cm?.GetItemProperties();
            if (cm != null) { cm.PositionChanged += OnPosition; cm.ListChanged += OnList; }
            if (props != null && (Columns.Count == 0 || auto)) Populate();
            if (cm != old) lastFocused = GridControl.InvalidRowHandle;
            Build();
            CheckFocus();
        }

        /// <summary>With no declared columns, one visible column per field of the data.</summary>
        void Populate()
        {
            var fields = props.Cast<PropertyDescriptor>().Where(p => p.IsBrowsable && !typeof(IList).IsAssignableFrom(p.PropertyType)).ToList();
            if (auto && Columns.Select(c => c.FieldName).SequenceEqual(fields.Select(p => p.Name))) return;
            building = true;
            Columns.Clear();
            int i = 0;
            foreach (var p in fields) Columns.Add(new GridColumn { Name = "col" + p.Name, FieldName = p.Name, Caption = p.DisplayName, VisibleIndex = i++ });
            building = false;
            auto = true;
        }

        internal void ColumnsChanged(bool collection = false)
        {
            if (building) return;
            if (collection) auto = false;
            Build();
        }

        void Build()
        {
            var g = Grid;
            if (!Ready) return;
            building = true;
            g.DataSource = null;
            g.Columns.Clear();
            foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList())
            {
                var p = Prop(c.FieldName);
                DataGridViewColumn dc = p != null && p.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                dc.DataPropertyName = c.FieldName;
                dc.HeaderText = string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption;
                dc.Width = Math.Max(c.Width, 5);
                dc.FillWeight = Math.Max(c.Width, 1);
                dc.Tag = c;
                Style(c.AppearanceCell, dc.DefaultCellStyle);
                Style(c.AppearanceHeader, dc.HeaderCell.Style);
                g.Columns.Add(dc);
            }
            if (gc.DataSource != null) { g.DataSource = gc.DataSource; g.DataMember = gc.DataMember; }
            building = false;
            ApplyOptions();
        }

        static void Style(AppearanceObject a, DataGridViewCellStyle s)
        {
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) s.BackColor = a.BackColor;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) s.ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) s.Font = a.Font;
            if (a.Options.UseTextOptions && a.TextOptions.HAlignment != HorzAlignment.Default)
                s.Alignment = (DataGridViewContentAlignment)(int)a.TextOptions.ToContentAlignment();
        }

        internal void ApplyOptions()
        {
            var g = Grid;
            if (!Ready || building) return;
            var gv = this as GridView;
            if (gv != null)
            {
                Style(gv.Appearance.Row, g.DefaultCellStyle);
                Style(gv.Appearance.HeaderPanel, g.ColumnHeadersDefaultCellStyle);
                var f = gv.Appearance.FocusedRow;
                if (f.Options.UseBackColor && !f.BackColor.IsEmpty) g.DefaultCellStyle.SelectionBackColor = f.BackColor;
                if (f.Options.UseForeColor && !f.ForeColor.IsEmpty) g.DefaultCellStyle.SelectionForeColor = f.ForeColor;
            }
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            g.MultiSelect = OptionsSelection.MultiSelect;
            bool rowSel = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || (gv != null && gv.FocusRectStyle >= DrawFocusRectStyle.RowFocus);
            g.SelectionMode = rowSel ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            // Columns get sort headers here only when the bound list is an IBindingList, because
            // the DataGridView sorts by reordering the source. DevExpress sorts rows for any bound
            // list.
            foreach (DataGridViewColumn dc in g.Columns)
                dc.SortMode = OptionsCustomization.AllowSort && cm != null && cm.List is IBindingList ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            UpdateFooter();
        }

        void UpdateFooter()
        {
            if (!Ready) return;
            gc.Footer.Visible = OptionsView.ShowFooter;
            if (OptionsView.ShowFooter)
                gc.Footer.Text = string.Join("    ", Columns.Where(c => c.SummaryItem.SummaryType != SummaryItemType.None)
                    .Select(c => (string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption) + ": " + c.SummaryText));
        }

        void OnPosition(object s, EventArgs e) { CheckFocus(); }
        void OnList(object s, ListChangedEventArgs e) { if (e.ListChangedType == ListChangedType.PropertyDescriptorChanged) props = cm.GetItemProperties(); UpdateFooter(); CheckFocus(); }
        void CheckFocus()
        {
            int f = FocusedRowHandle;
            if (f == lastFocused) return;
            int p = lastFocused; lastFocused = f;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(p, f));
        }

        internal void CellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            var c = Col(e.ColumnIndex);
            if (c != null && c.Formats && !(Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)) { e.Value = c.GetDisplayText(e.Value); e.FormattingApplied = true; }
        }
        internal void CellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            var c = Col(e.ColumnIndex);
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || c == null || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly) { e.Cancel = true; return; }
            var ce = new CancelEventArgs();
            ShowingEditor?.Invoke(this, ce);
            e.Cancel = ce.Cancel;
        }
        internal void DirtyStateChanged()
        {
            var cell = Grid?.CurrentCell;
            if (Grid.IsCurrentCellDirty && cell != null && Col(cell.ColumnIndex) != null)
                CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(cell.RowIndex, Col(cell.ColumnIndex), cell.EditedFormattedValue));
        }
        internal void GridCellValueChanged(DataGridViewCellEventArgs e)
        {
            var c = Col(e.ColumnIndex);
            if (!building && c != null && e.RowIndex >= 0 && e.RowIndex < RowCount)
            {
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, c, GetRowCellValue(e.RowIndex, c)));
                UpdateFooter();
            }
        }
        GridColumn Col(int index) { var g = Grid; return g == null || index < 0 || index >= g.Columns.Count ? null : g.Columns[index].Tag as GridColumn; }
        PropertyDescriptor Prop(string field) { return props == null || string.IsNullOrEmpty(field) ? null : props.Find(field, true); }
        object Item(int h) { return cm != null && h >= 0 && h < cm.Count ? cm.List[h] : null; }

        public int RowCount { get { return cm == null ? 0 : cm.Count; } }
        public int FocusedRowHandle
        {
            get { return cm == null || cm.Count == 0 || cm.Position < 0 ? GridControl.InvalidRowHandle : cm.Position; }
            set { if (cm != null && value >= 0 && value < cm.Count) { cm.Position = value; CheckFocus(); } }
        }
        public GridColumn FocusedColumn
        {
            get { var g = Grid; return (g?.CurrentCell == null ? null : Col(g.CurrentCell.ColumnIndex)) ?? focusedCol; }
            set
            {
                focusedCol = value;
                var g = Grid; int r = FocusedRowHandle;
                var dc = g?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == value);
                if (dc != null && r >= 0 && r < g.Rows.Count) g.CurrentCell = g[dc.Index, r];
            }
        }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { MoveBy(1); }
        public void MovePrev() { MoveBy(-1); }
        public void MoveBy(int delta) { if (RowCount > 0) FocusedRowHandle = Math.Max(0, Math.Min(RowCount - 1, Math.Max(FocusedRowHandle, 0) + delta)); }

        public object GetRow(int rowHandle) { return Item(rowHandle); }
        public object GetFocusedRow() { return Item(FocusedRowHandle); }
        public DataRow GetDataRow(int rowHandle) { return (Item(rowHandle) as DataRowView)?.Row; }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var it = Item(rowHandle); var p = Prop(fieldName);
            return it == null || p == null ? null : p.GetValue(it);
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column?.FieldName); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            return column != null ? column.GetDisplayText(v) : v == null || v is DBNull ? "" : v.ToString();
        }
        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            var c = Columns.ColumnByFieldName(fieldName);
            return c != null ? GetRowCellDisplayText(rowHandle, c) : Convert.ToString(GetRowCellValue(rowHandle, fieldName) is DBNull ? null : GetRowCellValue(rowHandle, fieldName));
        }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(FocusedRowHandle, column); }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(FocusedRowHandle, fieldName); }

        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var it = Item(rowHandle);
            if (it == null) return;
            var drv = it as DataRowView;
            if (drv != null) drv.Row[fieldName] = value ?? DBNull.Value;
            else { var p = Prop(fieldName); if (p == null) return; p.SetValue(it, value); }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, Columns.ColumnByFieldName(fieldName), value));
        }
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetRowCellValue(rowHandle, column.FieldName, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }

        /// <summary>The first row from startRowHandle on whose value in column equals value (compared in the column's type); else InvalidRowHandle.</summary>
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int h = Math.Max(startRowHandle, 0); h < RowCount; h++)
                if (Same(GetRowCellValue(h, column), value)) return h;
            return GridControl.InvalidRowHandle;
        }
        public int LocateByValue(string fieldName, object value) { return LocateByValue(0, Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName }, value); }
        public int LocateByDisplayText(int startRowHandle, GridColumn column, string text)
        {
            for (int h = Math.Max(startRowHandle, 0); h < RowCount; h++)
                if (GetRowCellDisplayText(h, column) == text) return h;
            return GridControl.InvalidRowHandle;
        }
        static bool Same(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == b;
            if (Equals(a, b)) return true;
            try { return Equals(a, Convert.ChangeType(b, a.GetType())); }
            catch (Exception) { return false; }
        }

        public void DeleteRow(int rowHandle) { if (Item(rowHandle) != null) { Grid?.CancelEdit(); cm.RemoveAt(rowHandle); } }
        public void DeleteSelectedRows() { foreach (int h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h); }
        /// <summary>Adds a new row to the data source and focuses it.</summary>
        public void AddNewRow() { if (cm == null) return; PostEditor(); cm.AddNew(); CheckFocus(); }
        /// <summary>Writes the value being edited into the row and ends the row's edit.</summary>
        public void PostEditor() { Grid?.EndEdit(); cm?.EndCurrentEdit(); }
        public void CloseEditor() { PostEditor(); }
        public void UpdateCurrentRow() { PostEditor(); }
        public void RefreshData() { if (cm != null && !(cm.List is IBindingList)) cm.Refresh(); Grid?.Invalidate(); UpdateFooter(); }
        public void BestFitColumns() { Grid?.AutoResizeColumns(); }

        public int[] GetSelectedRows()
        {
            var g = Grid;
            var r = g == null ? new List<int>() : g.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Where(i => i >= 0 && i < RowCount).Distinct().OrderBy(i => i).ToList();
            if (r.Count == 0 && FocusedRowHandle >= 0) r.Add(FocusedRowHandle);
            return r.ToArray();
        }
        public void SelectRow(int rowHandle) { Mark(rowHandle, true); }
        public void UnselectRow(int rowHandle) { Mark(rowHandle, false); }
        void Mark(int h, bool on) { var g = Grid; if (g != null && h >= 0 && h < g.Rows.Count) foreach (DataGridViewCell c in g.Rows[h].Cells) c.Selected = on; }
        public void ClearSelection() { Grid?.ClearSelection(); }
        public void SelectAll() { Grid?.SelectAll(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridOptionsView : ViewBaseOptions
    {
        bool footer, autoWidth = true, indicator = true, headers = true;
        /// <summary>
        /// ShowGroupPanel and ShowAutoFilterRow are only stored: this stub draws neither a group
        /// panel nor an auto-filter row. A DevExpress grid shows its group panel whenever
        /// ShowGroupPanel is true, which is the default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get { return footer; } set { Set(ref footer, value); } }
        public bool ColumnAutoWidth { get { return autoWidth; } set { Set(ref autoWidth, value); } }
        public bool ShowIndicator { get { return indicator; } set { Set(ref indicator, value); } }
        public bool ShowColumnHeaders { get { return headers; } set { Set(ref headers, value); } }
    }
    public class GridOptionsBehavior : ViewBaseOptions
    {
        bool editable = true, readOnly;
        public bool Editable { get { return editable; } set { Set(ref editable, value); } }
        public bool ReadOnly { get { return readOnly; } set { Set(ref readOnly, value); } }
    }
    public class GridOptionsCustomization : ViewBaseOptions
    {
        bool sort = true, moving = true, sizing = true;
        /// <summary>
        /// AllowFilter is only stored, and no filtering is offered in this stub. DevExpress offers
        /// column filtering when AllowFilter is true.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get { return sort; } set { Set(ref sort, value); } }
        public bool AllowColumnMoving { get { return moving; } set { Set(ref moving, value); } }
        public bool AllowColumnResizing { get { return sizing; } set { Set(ref sizing, value); } }
    }
    public class GridOptionsSelection : ViewBaseOptions
    {
        bool multi;
        /// <summary>
        /// These two flags are only stored here. The selection colours come from
        /// Appearance.FocusedRow through ApplyOptions whatever they are set to, while DevExpress
        /// uses them to decide whether the focused-cell and focused-row appearances are painted.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool MultiSelect { get { return multi; } set { Set(ref multi, value); } }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        public GridView()
        {
            EventHandler apply = (s, e) => ApplyOptions();
            foreach (var a in new[] { Appearance.Row, Appearance.HeaderPanel, Appearance.FocusedRow }) a.Changed += apply;
        }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// Only stored in this stub. DevExpress applies these appearances when the view is printed
        /// or exported.
        /// </summary>
        public GridViewAppearances AppearancePrint { get; } = new GridViewAppearances();
        DrawFocusRectStyle focusRect = DrawFocusRectStyle.CellFocus;
        public DrawFocusRectStyle FocusRectStyle { get { return focusRect; } set { focusRect = value; ApplyOptions(); } }
        /// <summary>What lies under pt (in the grid control's coordinates).</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { RowHandle = GridControl.InvalidRowHandle };
            if (gc == null) return hi;
            var t = gc.Grid.HitTest(pt.X - gc.Grid.Left, pt.Y - gc.Grid.Top);
            if (t.ColumnIndex >= 0) hi.Column = gc.Grid.Columns[t.ColumnIndex].Tag as GridColumn;
            if (t.RowIndex >= 0 && (t.Type == DataGridViewHitTestType.Cell || t.Type == DataGridViewHitTestType.RowHeader)) hi.RowHandle = t.RowIndex;
            hi.InColumn = t.Type == DataGridViewHitTestType.ColumnHeader;
            hi.InRowCell = t.Type == DataGridViewHitTestType.Cell;
            return hi;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InColumn { get; internal set; }
        public bool InRowCell { get; internal set; }
        public bool InRow { get { return RowHandle >= 0; } }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    /// <summary>Shows the same rows and columns as a GridView does.</summary>
    public class CardView : ColumnView { }
}

namespace DevExpress.XtraGrid.Blending
{
    /// <summary>Grid transparency settings; the stand-in paints grids opaque.</summary>
    public class XtraGridBlending : Component
    {
        public GridControl GridControl { get; set; }
    }
}
