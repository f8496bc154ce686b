// Stands in for DevExpress XtraEditors (Controls, Repository): editor settings objects and their small types.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Ellipsis, Combo, Delete, Plus, Minus, DropDown, Search, Clear }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string Text
        {
            get
            {
                if (Caption.Length > 0) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "▼";
                    case ButtonPredefines.Up: return "▲";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "×";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "√";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    default: return "…";
                }
            }
        }
    }
    public class EditorButtonCollection : ChangeList<EditorButton> { }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName) { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }
    public class LookUpColumnInfoCollection : ChangeList<LookUpColumnInfo> { }

    public class ComboBoxItemCollection : ChangeList<object> { }

    /// <summary>An item of an ImageListBoxControl: shows Value's text with image ImageIndex.</summary>
    public class ImageListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value) { Value = value; }
        public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() { return Value == null ? "" : Value.ToString(); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Drawing information of an editor (the stand-in keeps its bounds only).</summary>
    public class BaseEditViewInfo { public Rectangle Bounds { get; set; } }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    /// <summary>Settings of an editor. An editor control shares its settings object (its Properties);
    /// a grid column keeps one and asks it for an editor (CreateEditor) and for a cell's text (GetDisplayText).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;
        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }
        /// <summary>Raised when a setting that shows on the editor changes.</summary>
        public event EventHandler PropertiesChanged;
        protected void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { OnPropertiesChanged(); }
        /// <summary>The text a cell shows for value.</summary>
        public virtual string GetDisplayText(object value) { return DisplayFormat.GetDisplayText(value); }
        /// <summary>A new editor control (a BaseEdit) that uses these settings.</summary>
        public virtual Control CreateEditor() { return Use(new TextEdit()); }
        protected Control Use(BaseEdit edit) { edit.SetProperties(this); return edit; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength; char pwd;
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return pwd; } set { pwd = value; OnPropertiesChanged(); } }
        public MaskProperties Mask { get; } = new MaskProperties();
        public string NullText { get; set; } = "";
        public override string GetDisplayText(object value)
        {
            if ((value == null || value is DBNull) && NullText.Length > 0) return NullText;
            if (Mask.UseMaskAsDisplayFormat && Mask.EditMask.Length > 0 && value is IFormattable && !(value is string))
                return new FormatInfo { FormatType = FormatType.Custom, FormatString = Mask.EditMask }.GetDisplayText(value);
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnPropertiesChanged(); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; OnPropertiesChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        /// <summary>
        /// Raises ButtonPressed and then ButtonClick back to back for one action. DevExpress raises
        /// ButtonPressed when the button is pushed down and ButtonClick only once the click is
        /// completed.
        /// </summary>
        internal void RaiseButton(object sender, EditorButton b)
        {
            ButtonPressed?.Invoke(sender, new ButtonPressedEventArgs(b));
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b));
        }
        public override Control CreateEditor() { return Use(new ButtonEdit()); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public int PopupWidth { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        /// <summary>value kept in MinValue..MaxValue (when they differ) and whole unless IsFloatValue.</summary>
        public decimal Fit(decimal v)
        {
            if (!IsFloatValue) v = Math.Round(v);
            if (MinValue != MaxValue) v = Math.Max(MinValue, Math.Min(MaxValue, v));
            return v;
        }
        public override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (DisplayFormat.FormatType == FormatType.None && Mask.EditMask.Length > 0)
                return new FormatInfo { FormatType = FormatType.Numeric, FormatString = Mask.EditMask }.GetDisplayText(value);
            return base.GetDisplayText(value);
        }
        public override Control CreateEditor() { return Use(new SpinEdit()); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText;
            if (!(value is DateTime)) return value.ToString();
            string f = DisplayFormat.FormatType != FormatType.None && DisplayFormat.FormatString.Length > 0 ? DisplayFormat.FormatString
                : Mask.EditMask.Length > 0 ? Mask.EditMask : "d";
            return new FormatInfo { FormatType = FormatType.DateTime, FormatString = f }.GetDisplayText(value);
        }
        public override Control CreateEditor() { return Use(new DateEdit()); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public override Control CreateEditor() { return Use(new ComboBoxEdit()); }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        object source; string display = "", valueMember = "";
        public RepositoryItemLookUpEdit() { NullText = "[EditValue is null]"; }
        public object DataSource { get { return source; } set { source = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return display; } set { display = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; OnPropertiesChanged(); } }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        /// <summary>The DisplayMember of the row whose ValueMember equals value.</summary>
        public override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText;
            var list = ListBindingHelper.GetList(source) as IList;
            if (list == null) return value.ToString();
            var props = ListBindingHelper.GetListItemProperties(list);
            PropertyDescriptor pv = props.Find(valueMember, true), pd = props.Find(display, true);
            foreach (var row in list)
            {
                object v = pv == null ? row : pv.GetValue(row);
                if (Equals(v, value) || (v != null && v.ToString() == value.ToString()))
                    return pd == null ? Convert.ToString(row) : Convert.ToString(pd.GetValue(row));
            }
            return value.ToString();
        }
        public override Control CreateEditor() { return Use(new LookUpEdit()); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
        /// <summary>Whether value means checked (true or a non-zero number).</summary>
        public bool IsChecked(object value)
        {
            if (value == null || value is DBNull) return false;
            if (value is bool) return (bool)value;
            decimal d;
            return decimal.TryParse(value.ToString(), out d) && d != 0;
        }
        public override string GetDisplayText(object value) { return IsChecked(value) ? "√" : ""; }
        public override Control CreateEditor() { return Use(new CheckEdit()); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override Control CreateEditor() { return Use(new MemoEdit()); }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public string Caption { get; set; } = "";
        public override Control CreateEditor() { return Use(new HyperLinkEdit()); }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode mode;
        public PictureSizeMode SizeMode { get { return mode; } set { mode = value; OnPropertiesChanged(); } }
        public override string GetDisplayText(object value) { return ""; }
        public override Control CreateEditor() { return Use(new PictureEdit()); }
    }
}
