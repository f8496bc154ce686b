// Stands in for DevExpress XtraEditors: editors and plain controls, each built on Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor: a value (EditValue) shown and edited in an inner Windows Forms control
    /// according to its settings (Properties, a RepositoryItem).</summary>
    public class BaseEdit : Control, ISupportInitialize
    {
        RepositoryItem props;
        object value;
        protected readonly Control Inner;
        protected bool Updating;

        public BaseEdit()
        {
            SetProperties(CreateRepositoryItem());
            Inner = CreateInner();
            Inner.Dock = DockStyle.Fill;
            Controls.Add(Inner);
            Inner.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null) { Parent.SelectNextControl(Inner, !e.Shift, true, true, true); e.Handled = true; } };
            Inner.KeyPress += (s, e) => OnKeyPress(e);
            Inner.KeyUp += (s, e) => OnKeyUp(e);
            Inner.Click += (s, e) => OnClick(e);
            Inner.DoubleClick += (s, e) => OnDoubleClick(e);
            Inner.MouseDown += (s, e) => OnMouseDown(e);
            Inner.TextChanged += (s, e) => { if (!Updating) OnInnerChanged(); OnTextChanged(e); };
            Size = DefaultSize;
            ApplyProperties();
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        protected virtual Control CreateInner() { return new TextBox(); }
        protected override Size DefaultSize { get { return new Size(100, 20); } }

        /// <summary>The settings object; shared with the repository item that created this editor.</summary>
        public RepositoryItem Properties { get { return props; } }
        internal void SetProperties(RepositoryItem p)
        {
            if (props != null) props.PropertiesChanged -= PropsChanged;
            props = p;
            p.PropertiesChanged += PropsChanged;
            if (Inner != null) { ApplyProperties(); ShowValue(); }
        }
        void PropsChanged(object sender, EventArgs e) { ApplyProperties(); ShowValue(); }

        /// <summary>Puts the settings on the inner control.</summary>
        protected virtual void ApplyProperties()
        {
            props.Appearance.ApplyTo(Inner);
            var tb = Inner as TextBoxBase;
            if (tb != null)
            {
                tb.ReadOnly = props.ReadOnly;
                if (props.BorderStyle == BorderStyles.NoBorder) tb.BorderStyle = BorderStyle.None;
            }
        }

        public bool EnterMoveNextControl { get; set; }

        public virtual object EditValue
        {
            get { return value; }
            set
            {
                object v = Accept(value);
                bool same = Equals(this.value, v);
                this.value = v;
                ShowValue();
                if (!same) OnEditValueChanged(EventArgs.Empty);
            }
        }
        /// <summary>The value as this editor keeps it.</summary>
        protected virtual object Accept(object v) { return v; }
        /// <summary>Sets the value from the user's input, without re-showing it.</summary>
        protected void SetValueFromInput(object v)
        {
            v = Accept(v);
            if (Equals(value, v)) return;
            value = v;
            OnEditValueChanged(EventArgs.Empty);
        }
        protected virtual void ShowValue()
        {
            Updating = true;
            try { ShowValueCore(); } finally { Updating = false; }
        }
        protected virtual void ShowValueCore() { Inner.Text = props.GetDisplayText(value); }
        /// <summary>The user changed the inner control.</summary>
        protected virtual void OnInnerChanged() { SetValueFromInput(Inner.Text); }

        public event EventHandler EditValueChanged;
        protected virtual void OnEditValueChanged(EventArgs e) { EditValueChanged?.Invoke(this, e); }

        public override string Text { get { return Inner == null ? base.Text : Inner.Text; } set { if (Inner == null) base.Text = value; else Inner.Text = value; } }
        public new bool Focus() { return Inner.Focus(); }
        protected override void Select(bool directed, bool forward) { Inner.Select(); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner.Focus(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); ShowValue(); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { ApplyProperties(); ShowValue(); }
        protected override void Dispose(bool disposing) { if (disposing && props != null) props.PropertiesChanged -= PropsChanged; base.Dispose(disposing); }
    }

    public class TextEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var tb = Inner as TextBox;
            var p = base.Properties as RepositoryItemTextEdit;
            if (tb == null || p == null) return;
            // MaxLength 0 gives 32767 characters here, the TextBox default, while in DevExpress 0
            // means no limit.
            tb.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            tb.PasswordChar = p.PasswordChar;
        }
        public void SelectAll() { (Inner as TextBoxBase)?.SelectAll(); }
    }

    /// <summary>A text editor with buttons at its right (Properties.Buttons).</summary>
    public class ButtonEdit : TextEdit
    {
        protected readonly FlowLayoutPanel ButtonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 0, Margin = Padding.Empty, Padding = Padding.Empty, WrapContents = false };
        public ButtonEdit()
        {
            Controls.Add(ButtonPanel);
            BuildButtons();
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = base.Properties as RepositoryItemButtonEdit;
            var tb = Inner as TextBoxBase;
            if (p != null && tb != null && p.TextEditStyle != TextEditStyles.Standard) tb.ReadOnly = true;
            BuildButtons();
        }
        protected virtual void BuildButtons()
        {
            var p = base.Properties as RepositoryItemButtonEdit;
            if (ButtonPanel == null || p == null) return;
            ButtonPanel.Controls.Clear();
            foreach (var b in p.Buttons)
            {
                if (!b.Visible) continue;
                var eb = b;
                var btn = new Button { Text = b.Text, Width = 20, Dock = DockStyle.Right, Margin = Padding.Empty, Enabled = b.Enabled, TabStop = false, FlatStyle = FlatStyle.Flat, Font = new Font(Font.FontFamily, 7f) };
                btn.Height = Math.Max(18, Height);
                btn.Click += (s, e) => { if (!Properties.ReadOnly) PressButton(eb); };
                ButtonPanel.Controls.Add(btn);
            }
            ButtonPanel.Width = ButtonPanel.Controls.Count * 20;
        }
        /// <summary>What a button does: raise ButtonPressed and ButtonClick.</summary>
        protected virtual void PressButton(EditorButton b)
        {
            ButtonPressed?.Invoke(this, new ButtonPressedEventArgs(b));
            ButtonClick?.Invoke(this, new ButtonPressedEventArgs(b));
            Properties.RaiseButton(this, b);
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public virtual void ShowPopup() { }
        protected bool CanPopUp() { return !Properties.ReadOnly && Enabled; }
        protected override void PressButton(EditorButton b)
        {
            base.PressButton(b);
            if (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown) ShowPopup();
        }
    }

    /// <summary>A number editor with up/down buttons, arrow keys and mouse wheel; EditValue is a decimal.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            Inner.KeyDown += (s, e) =>
            {
                if (e.Handled) return;
                if (e.KeyCode == Keys.Up) { Spin(1); e.Handled = true; }
                else if (e.KeyCode == Keys.Down) { Spin(-1); e.Handled = true; }
            };
            Inner.MouseWheel += (s, e) => Spin(Math.Sign(e.Delta));
            Inner.Leave += (s, e) => ShowValue();
            EditValue = 0m;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        protected override void BuildButtons()
        {
            if (ButtonPanel == null) return;
            ButtonPanel.Controls.Clear();
            foreach (int dir in new[] { 1, -1 })
            {
                int d = dir;
                var btn = new Button { Text = d > 0 ? "▲" : "▼", Size = new Size(16, Math.Max(9, Height / 2)), Margin = Padding.Empty, TabStop = false, FlatStyle = FlatStyle.Flat, Font = new Font(Font.FontFamily, 5f) };
                btn.Click += (s, e) => Spin(d);
                ButtonPanel.Controls.Add(btn);
            }
            ButtonPanel.FlowDirection = FlowDirection.TopDown;
            ButtonPanel.Width = 16;
        }
        void Spin(int dir)
        {
            if (Properties.ReadOnly || !Enabled) return;
            EditValue = Value + dir * Properties.Increment;
        }
        protected override object Accept(object v)
        {
            decimal d = 0;
            if (v is decimal) d = (decimal)v;
            else if (v is string) { if (!decimal.TryParse((string)v, out d)) return EditValue ?? 0m; }
            else if (v != null && !(v is DBNull)) d = Convert.ToDecimal(v);
            return Properties.Fit(d);
        }
        protected override void OnInnerChanged()
        {
            decimal d;
            if (decimal.TryParse(Inner.Text, System.Globalization.NumberStyles.Any, null, out d)) SetValueFromInput(d);
            else if (Inner.Text.Trim().Length == 0) SetValueFromInput(0m);
        }
        public decimal Value { get { return EditValue is decimal ? (decimal)EditValue : 0m; } set { EditValue = value; } }
    }

    /// <summary>A date editor: typed text or a month calendar that drops down; EditValue is a DateTime or null.</summary>
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override object Accept(object v)
        {
            if (v is string)
            {
                DateTime d;
                if (((string)v).Trim().Length == 0) return null;
                return DateTime.TryParse((string)v, out d) ? d : EditValue;
            }
            return v is DBNull ? null : v;
        }
        public DateTime DateTime { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
        public override void ShowPopup()
        {
            if (!CanPopUp()) return;
            // The drop-down is a stock MonthCalendar in a ToolStripDropDown, without the Today and
            // Clear buttons of DevExpress's calendar popup. Picking a day keeps the old time of
            // day: an old value at 09:30 gives the new date at 09:30.
            var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) cal.SetDate(DateTime);
            var drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(new ToolStripControlHost(cal) { Margin = Padding.Empty, Padding = Padding.Empty });
            cal.DateSelected += (s, e) =>
            {
                var t = EditValue is DateTime ? DateTime.TimeOfDay : TimeSpan.Zero;
                drop.Close();
                EditValue = e.Start.Date + t;
            };
            drop.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A drop-down list of Properties.Items (free text unless TextEditStyle says otherwise).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        public ComboBoxEdit()
        {
            Combo.SelectedIndexChanged += (s, e) => { if (!Updating) { SetValueFromInput(Combo.SelectedItem ?? Combo.Text); OnSelectedIndexChanged(e); } };
        }
        protected override Control CreateInner() { return new ComboBox(); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        /// <summary>
        /// No Properties.Buttons are built here and the native ComboBox arrow stands in, whereas
        /// DevExpress ComboBoxEdit draws its Buttons collection, which can hold extra buttons.
        /// </summary>
        protected override void BuildButtons() { }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = base.Properties as RepositoryItemComboBox;
            if (p == null) return;
            Combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Updating = true;
            try { Combo.Items.Clear(); foreach (var i in p.Items) Combo.Items.Add(i); } finally { Updating = false; }
        }
        protected override void ShowValueCore()
        {
            int i = EditValue == null ? -1 : Combo.Items.IndexOf(EditValue);
            if (i < 0 && EditValue != null) for (int k = 0; k < Combo.Items.Count; k++) if (Convert.ToString(Combo.Items[k]) == EditValue.ToString()) i = k;
            Combo.SelectedIndex = i;
            if (i < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = base.Properties.GetDisplayText(EditValue);
        }
        protected override void OnInnerChanged() { if (Combo.DropDownStyle == ComboBoxStyle.DropDown) SetValueFromInput(Combo.SelectedItem ?? Combo.Text); }
        public int SelectedIndex { get { return Combo.SelectedIndex; } set { EditValue = value >= 0 && value < Combo.Items.Count ? Combo.Items[value] : null; } }
        public object SelectedItem { get { return Combo.SelectedItem; } set { EditValue = value; } }
        public event EventHandler SelectedIndexChanged;
        protected virtual void OnSelectedIndexChanged(EventArgs e) { SelectedIndexChanged?.Invoke(this, e); }
        public override void ShowPopup() { if (CanPopUp()) Combo.DroppedDown = true; }
    }

    /// <summary>Picks a row of Properties.DataSource: shows its DisplayMember, EditValue is its ValueMember.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        public LookUpEdit()
        {
            // The lookup is a plain drop-down list of DisplayMember texts, not DevExpress's popup
            // with columns and column headers.
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.SelectionChangeCommitted += (s, e) => SetValueFromInput(Combo.SelectedValue);
            Combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete && !Properties.ReadOnly) EditValue = null; };
        }
        protected override Control CreateInner() { return new ComboBox(); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        protected override void BuildButtons() { }
        object boundSource; string boundValue, boundDisplay;
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = base.Properties as RepositoryItemLookUpEdit;
            if (p == null) return;
            Combo.Enabled = !p.ReadOnly;
            if (boundSource == p.DataSource && boundValue == p.ValueMember && boundDisplay == p.DisplayMember) return;
            boundSource = p.DataSource; boundValue = p.ValueMember; boundDisplay = p.DisplayMember;
            Updating = true;
            try
            {
                Combo.DataSource = null;
                Combo.DisplayMember = p.DisplayMember;
                Combo.ValueMember = p.ValueMember;
                Combo.DataSource = p.DataSource;
            }
            finally { Updating = false; }
        }
        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); ShowValue(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ShowValue(); }
        protected override void ShowValueCore()
        {
            if (Combo.DataSource == null || Combo.ValueMember == "") return;
            try
            {
                if (EditValue == null || EditValue is DBNull) Combo.SelectedIndex = -1;
                else
                {
                    Combo.SelectedValue = EditValue;
                    if (Combo.SelectedValue == null || !Equals(Combo.SelectedValue, EditValue))
                    {
                        int found = -1;
                        for (int i = 0; i < Combo.Items.Count && found < 0; i++)
                            if (Convert.ToString(Combo.GetItemText(Combo.Items[i])) == Properties.GetDisplayText(EditValue)) found = i;
                        Combo.SelectedIndex = found;
                    }
                }
            }
            catch (ArgumentException) { }
        }
        protected override void OnInnerChanged() { }
        public override void ShowPopup() { if (CanPopUp()) Combo.DroppedDown = true; }
    }

    public class CheckEdit : BaseEdit
    {
        protected CheckBox Box { get { return (CheckBox)Inner; } }
        public CheckEdit()
        {
            Box.CheckedChanged += (s, e) => { if (!Updating) { SetValueFromInput(Box.Checked); OnCheckedChanged(e); } };
            EditValue = false;
        }
        protected override Control CreateInner() { return new CheckBox(); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(75, 19); } }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = base.Properties as RepositoryItemCheckEdit;
            if (p == null) return;
            Box.Text = p.Caption;
            Box.AutoCheck = !p.ReadOnly;
        }
        protected override void ShowValueCore()
        {
            bool c = Properties.IsChecked(EditValue);
            if (Box.Checked != c) { Box.Checked = c; OnCheckedChanged(EventArgs.Empty); }
        }
        protected override void OnInnerChanged() { }
        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }
        public bool Checked { get { return Box.Checked; } set { EditValue = value; } }
        public event EventHandler CheckedChanged;
        protected virtual void OnCheckedChanged(EventArgs e) { CheckedChanged?.Invoke(this, e); }
    }

    public class MemoEdit : TextEdit
    {
        protected override Control CreateInner() { return new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
    }

    /// <summary>Shows EditValue as a link; a click raises OpenLink.</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            ((LinkLabel)Inner).LinkClicked += (s, e) =>
            {
                if (Properties.ReadOnly) return;
                // Only OpenLink is raised. DevExpress also starts the link itself when no handler
                // marks the event handled, which this stub never does.
                OpenLink?.Invoke(this, new OpenLinkEventArgs(EditValue));
            };
        }
        protected override Control CreateInner() { return new LinkLabel { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }
        protected override void ShowValueCore()
        {
            var p = base.Properties as RepositoryItemHyperLinkEdit;
            Inner.Text = p != null && p.Caption.Length > 0 ? p.Caption : base.Properties.GetDisplayText(EditValue);
        }
        protected override void OnInnerChanged() { }
        public event OpenLinkEventHandler OpenLink;
    }

    public class PictureEdit : BaseEdit
    {
        protected override Control CreateInner() { return new PictureBox { BorderStyle = BorderStyle.FixedSingle }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var p = base.Properties as RepositoryItemPictureEdit;
            if (p == null) return;
            ((PictureBox)Inner).SizeMode = p.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage
                : p.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.Zoom;
        }
        protected override object Accept(object v) { return v is DBNull ? null : v; }
        protected override void ShowValueCore()
        {
            var v = EditValue;
            var bytes = v as byte[];
            if (bytes != null && bytes.Length > 0)
                try { v = Image.FromStream(new System.IO.MemoryStream(bytes)); } catch (ArgumentException) { v = null; }
            ((PictureBox)Inner).Image = v as Image;
        }
        protected override void OnInnerChanged() { }
        public Image Image { get { return ((PictureBox)Inner).Image; } set { EditValue = value; } }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions) TextAlign = Appearance.TextOptions.ToContentAlignment();
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle { get { return style; } set { style = value; FlatStyle = value == BorderStyles.UltraFlat || value == BorderStyles.Flat || value == BorderStyles.HotFlat ? FlatStyle.Flat : FlatStyle.Standard; } }
        BorderStyles style;
        /// <summary>
        /// LookAndFeel is never read, so skins and styles have no effect on this button, unlike
        /// DevExpress, which paints by it.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A panel whose Appearance gives its colours (BackColor, or a gradient to BackColor2).</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// As with SimpleButton, LookAndFeel is never read here, and only Appearance and
        /// BorderStyle change how the panel looks.
        /// </summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        BorderStyles border;
        public new BorderStyles BorderStyle
        {
            get { return border; }
            set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!Appearance.FillBackground(e.Graphics, ClientRectangle)) base.OnPaintBackground(e);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption bar at its top (ShowCaption).</summary>
    public class GroupControl : PanelControl
    {
        bool showCaption = true;
        public GroupControl() { SetCaptionPadding(); }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; SetCaptionPadding(); Invalidate(); } }
        void SetCaptionPadding() { Padding = new Padding(2, showCaption ? Font.Height + 6 : 2, 2, 2); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var r = new Rectangle(0, 0, Width, Font.Height + 5);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(4, 2), ForeColor);
        }
    }

    /// <summary>Two panels with a splitter; Horizontal = side by side.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        int position = -1;
        public bool Horizontal { get { return Orientation == Orientation.Vertical; } set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public int SplitterPosition { get { return SplitterDistance; } set { position = value; ApplyPosition(); } }
        void ApplyPosition()
        {
            int max = (Horizontal ? Width : Height) - Panel2MinSize - SplitterWidth;
            if (position >= Panel1MinSize && position <= max) try { SplitterDistance = position; } catch (InvalidOperationException) { }
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (position >= 0) ApplyPosition(); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { if (position >= 0) ApplyPosition(); }
    }

    /// <summary>A list of items with check boxes; bound through DataSource/DisplayMember/ValueMember.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public int ItemCount { get { return Items.Count; } }
        public object GetItemValue(int index) { return FilterItemOnProperty(Items[index], ValueMember); }
        public object GetDisplayItemValue(int index) { return GetItemText(Items[index]); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A list whose items (ImageListBoxItem) show an image of ImageList beside their text.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        ImageList images;
        public ImageListBoxControl() { DrawMode = DrawMode.OwnerDrawFixed; ItemHeight = 20; }
        public ImageList ImageList { get { return images; } set { images = value; if (value != null) ItemHeight = Math.Max(ItemHeight, value.ImageSize.Height + 2); Invalidate(); } }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            var item = Items[e.Index];
            var li = item as ImageListBoxItem;
            int x = e.Bounds.X + 2;
            if (li != null && images != null && li.ImageIndex >= 0 && li.ImageIndex < images.Images.Count)
            {
                e.Graphics.DrawImage(images.Images[li.ImageIndex], x, e.Bounds.Y + (e.Bounds.Height - images.ImageSize.Height) / 2, images.ImageSize.Width, images.ImageSize.Height);
                x += images.ImageSize.Width + 4;
            }
            TextRenderer.DrawText(e.Graphics, Convert.ToString(item), e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
