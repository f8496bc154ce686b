// Stands in for DevExpress (Utils, Data, LookAndFeel, Skins): only what the program calls, on plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class TextOptions
    {
        HorzAlignment h; VertAlignment v;
        internal event EventHandler Changed;
        public HorzAlignment HAlignment { get { return h; } set { h = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public VertAlignment VAlignment { get { return v; } set { v = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public ContentAlignment ToContentAlignment()
        {
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Colours, font and alignment of a part; setting a value also turns its Use flag on.</summary>
    public class AppearanceObject
    {
        Color back = Color.Empty, back2 = Color.Empty, fore = Color.Empty;
        Font font; LinearGradientMode grad = LinearGradientMode.Horizontal;
        public AppearanceObject() { TextOptions.Changed += (s, e) => { Options.UseTextOptions = true; OnChanged(); }; }
        public event EventHandler Changed;
        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get { return back; } set { back = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get { return back2; } set { back2 = value; OnChanged(); } }
        public Color ForeColor { get { return fore; } set { fore = value; Options.UseForeColor = true; OnChanged(); } }
        public Font Font { get { return font; } set { font = value; Options.UseFont = true; OnChanged(); } }
        public LinearGradientMode GradientMode { get { return grad; } set { grad = value; OnChanged(); } }

        /// <summary>Puts the used colours and font on a control.</summary>
        public void ApplyTo(Control c)
        {
            if (Options.UseBackColor && !back.IsEmpty) try { c.BackColor = back; } catch (ArgumentException) { }   // a control that cannot show through keeps its own colour
            if (Options.UseForeColor && !fore.IsEmpty) c.ForeColor = fore;
            if (Options.UseFont && font != null) c.Font = font;
        }

        /// <summary>Fills r with BackColor, or the gradient BackColor→BackColor2.</summary>
        public bool FillBackground(Graphics g, Rectangle r)
        {
            if (!Options.UseBackColor || back.IsEmpty || r.Width <= 0 || r.Height <= 0) return false;
            if (back2.IsEmpty) using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
            else using (var b = new LinearGradientBrush(r, back, back2, grad)) g.FillRectangle(b, r);
            return true;
        }
    }

    /// <summary>A list that tells when it changes (base of the stand-in's collections).</summary>
    public class ChangeList<T> : System.Collections.ObjectModel.Collection<T>
    {
        public event EventHandler Changed;
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Items.Add(i); foreach (var i in items) OnAdded(i); OnChanged(); }
        protected virtual void OnAdded(T item) { }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnAdded(item); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnAdded(item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }

    /// <summary>A display or edit format: FormatString applied to values of the FormatType.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            string f = FormatString;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(f) || !(value is IFormattable)) return value.ToString();
            if (FormatType == FormatType.Numeric && !(value is DateTime) && value is string == false)
                value = Convert.ToDecimal(value);
            try { return f.Contains("{") ? string.Format(f, value) : ((IFormattable)value).ToString(f, null); }
            catch (FormatException) { return value.ToString(); }
        }
    }
}

namespace DevExpress.Utils.Frames
{
    /// <summary>A caption strip: Text in Font, Text2 in Font2, on a BackColor→BackColor2 gradient.</summary>
    public class ApplicationCaption : Control
    {
        string text2 = ""; Font font2; Color back2 = Color.Empty;
        public ApplicationCaption() { SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true); }
        public string Text2 { get { return text2; } set { text2 = value ?? ""; Invalidate(); } }
        public Font Font2 { get { return font2 ?? Font; } set { font2 = value; Invalidate(); } }
        public Color BackColor2 { get { return back2; } set { back2 = value; Invalidate(); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            var r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            if (back2.IsEmpty) e.Graphics.Clear(BackColor);
            else using (var b = new LinearGradientBrush(r, BackColor, back2, LinearGradientMode.Horizontal)) e.Graphics.FillRectangle(b, r);
            var sz = TextRenderer.MeasureText(Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(4, (r.Height - sz.Height) / 2), ForeColor);
            var sz2 = TextRenderer.MeasureText(text2, Font2);
            TextRenderer.DrawText(e.Graphics, text2, Font2, new Point(8 + sz.Width, (r.Height - sz2.Height) / 2), ForeColor);
        }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Look-and-feel settings; the chosen skin name is kept (nothing is painted with it).</summary>
    public class UserLookAndFeel
    {
        static readonly UserLookAndFeel def = new UserLookAndFeel();
        public static UserLookAndFeel Default { get { return def; } }
        string skin = "Caramel";
        public event EventHandler StyleChanged;
        public string SkinName { get { return this != def && UseDefaultLookAndFeel ? def.SkinName : skin; } set { skin = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        internal SkinContainer(string name) { SkinName = name; }
        public string SkinName { get; }
    }

    public class SkinManager
    {
        static readonly SkinManager def = new SkinManager();
        public static SkinManager Default { get { return def; } }
        public List<SkinContainer> Skins { get; } = new List<SkinContainer>();
        SkinManager()
        {
            // A fixed list of fifteen names stands in for the skins, where the DevExpress
            // SkinManager lists the skins registered from the skin assemblies the program loads.
            foreach (var n in new[] { "Caramel", "Money Twins", "Office 2007 Blue", "Office 2007 Black", "Office 2007 Silver", "Lilian",
                "The Asphalt World", "iMaginary", "Coffee", "Liquid Sky", "London Liquid Sky", "Glass Oceans", "Stardust", "Black", "Blue" })
                Skins.Add(new SkinContainer(n));
        }
    }
}
