// Pop-up notifier of the own base library.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace YcMsg
{
    /// <summary>
    /// A small borderless topmost window in the lower right of the screen: it rises (msShow),
    /// stays (msStay) and sinks away (msHide). Clicks on the close and select buttons, the title
    /// and the content raise CloseClick, SelectClick, TitleClick and ContentClick.
    /// </summary>
    public class frmYcMsg : Form
    {
        /// <summary>
        /// These rectangles are in client coordinates. They place the text, take the clicks and,
        /// with the button areas, set the window size in Show.
        /// </summary>
        public Rectangle TitleRectangle;
        public Rectangle ContentRectangle;
        public bool CloseClickable = true;
        public bool TitleClickable = true;
        public bool EnableSelectionRectangle = true;
        /// <summary>
        /// KeepVisibleOnMousOver restarts the stay while the cursor is over the window.
        /// ReShowOnMouseOver makes a sinking window rise again when the cursor reaches it.
        /// </summary>
        public bool KeepVisibleOnMousOver = true;
        public bool ReShowOnMouseOver;
        public event EventHandler CloseClick;
        public event EventHandler TitleClick;
        public event EventHandler ContentClick;
        public event EventHandler SelectClick;

        private Bitmap bmBack, bmClose, bmSelect;
        private Point ptClose, ptSelect;
        private string sTitle = "", sContent = "";
        /// <summary>
        /// Ticks every 15 ms while a message is shown, and drives all motion through Step.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// iState is 0 hidden, 1 rising, 2 staying, 3 sinking. iShow, iStay and iHide are the phase
        /// lengths in ms; iFull is the full height in pixels.
        /// </summary>
        private int iState, iShow, iStay, iHide, iFull;
        private DateTime dtStay;
        /// <summary>
        /// The last mouse point in client coordinates. (-1,-1) lies outside every rectangle, so no
        /// text is highlighted.
        /// </summary>
        private Point ptMouse = new Point(-1, -1);

        public frmYcMsg()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(238, 243, 249);
            Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            DoubleBuffered = true;
            timer.Interval = 15;
            timer.Tick += Step;
        }

        /// <summary>
        /// The window appears without taking focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        /// <summary>
        /// Works on a new bitmap, so the caller's image is not changed, then makes the key colour
        /// transparent.
        /// </summary>
        private static Bitmap Keyed(Image img, Color key)
        {
            Bitmap b = new Bitmap(img);
            b.MakeTransparent(key);
            return b;
        }

        public void SetBackgroundBitmap(Image image, Color transparencyColor) { bmBack = Keyed(image, transparencyColor); }
        public void SetCloseBitmap(Image image, Color transparencyColor, Point position) { bmClose = Keyed(image, transparencyColor); ptClose = position; }
        public void SetSelectBitmap(Image image, Color transparencyColor, Point position) { bmSelect = Keyed(image, transparencyColor); ptSelect = position; }

        /// <summary>
        /// The hit area is at least 16 by 16 for close and 40 by 18 for select, even with a smaller
        /// bitmap. With no bitmap it is empty and takes no clicks.
        /// </summary>
        private Rectangle CloseRect { get { return bmClose == null ? Rectangle.Empty : new Rectangle(ptClose, new Size(Math.Max(bmClose.Width, 16), Math.Max(bmClose.Height, 16))); } }
        private Rectangle SelectRect { get { return bmSelect == null ? Rectangle.Empty : new Rectangle(ptSelect, new Size(Math.Max(bmSelect.Width, 40), Math.Max(bmSelect.Height, 18))); } }

        /// <summary>Shows title and content: rising in msShow ms, staying msStay ms, sinking in msHide ms.</summary>
        public void Show(string title, string content, int msShow, int msStay, int msHide)
        {
            sTitle = title ?? "";
            sContent = content ?? "";
            // Rise and sink lengths are kept at 1 ms or more, so the step division in Step never
            // divides by zero.
            iShow = Math.Max(msShow, 1);
            iStay = msStay;
            iHide = Math.Max(msHide, 1);
            // The size is the union of all rectangles plus an 8-pixel margin, or the background
            // bitmap's size if that is larger. Example: content reaching 250,110 with a 200 by 100
            // background gives 258 by 118.
            Rectangle r = Rectangle.Union(Rectangle.Union(TitleRectangle, ContentRectangle), Rectangle.Union(CloseRect, SelectRect));
            Size s = new Size(Math.Max(r.Right + 8, bmBack == null ? 0 : bmBack.Width), Math.Max(r.Bottom + 8, bmBack == null ? 0 : bmBack.Height));
            iFull = s.Height;
            Width = s.Width;
            // A hidden window starts rising from 1 pixel. A staying or sinking one jumps to full
            // height and restarts its stay. One already rising keeps rising with the new text.
            if (iState == 0) { iState = 1; Place(1); base.Show(); }
            else if (iState != 1) { iState = 2; Place(iFull); dtStay = DateTime.Now; }
            Invalidate();
            timer.Start();
        }

        private void Place(int h)
        {
            // Keeps the window 2 pixels from the working area's right edge, with its bottom on the
            // working area's bottom. A smaller h therefore shows only a strip that grows upward.
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            SetBounds(wa.Right - Width - 2, wa.Bottom - h, Width, h);
        }

        /// <summary>
        /// Bounds and Cursor.Position are both screen coordinates.
        /// </summary>
        private bool MouseOver { get { return Visible && Bounds.Contains(Cursor.Position); } }

        private void Step(object sender, EventArgs e)
        {
            if (iState == 1)
            {
                // Each tick adds iFull*15/iShow pixels in integer division, but at least 1.
                // Example: height 118 and a 500 ms rise give 3 pixels a tick, about 40 ticks.
                int h = Math.Min(iFull, Height + Math.Max(1, iFull * timer.Interval / iShow));
                Place(h);
                if (h >= iFull) { iState = 2; dtStay = DateTime.Now; }
            }
            else if (iState == 2)
            {
                // Waits until iStay ms have passed since dtStay. A zero or negative stay ends on
                // the first tick.
                if ((DateTime.Now - dtStay).TotalMilliseconds < iStay) return;
                if (KeepVisibleOnMousOver && MouseOver) dtStay = DateTime.Now;
                else iState = 3;
            }
            else if (iState == 3)
            {
                // Rising again continues from the current height, not from 1 pixel.
                if (ReShowOnMouseOver && MouseOver) { iState = 1; return; }
                // Uses the same step rule as rising, but with iHide. Once the height would reach 0
                // the window hides instead.
                int h = Height - Math.Max(1, iFull * timer.Interval / iHide);
                if (h <= 0) HideNow();
                else Place(h);
            }
        }

        private void HideNow()
        {
            // Resetting iState to 0 makes the next Show start from 1 pixel and call base.Show
            // again.
            timer.Stop();
            iState = 0;
            Hide();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The border is drawn for the full height, so while the window is shorter only its
            // upper part shows.
            g.DrawRectangle(SystemPens.ActiveBorder, 0, 0, Width - 1, iFull - 1);
            if (bmBack != null) g.DrawImage(bmBack, 0, 0, bmBack.Width, bmBack.Height);
            DrawPart(g, bmClose, CloseRect, "×");
            DrawPart(g, bmSelect, SelectRect, "查看");
            // The bold font is a copy made for the title and disposed as soon as the title is
            // drawn.
            using (Font f = new Font(Font, FontStyle.Bold))
                DrawText(g, sTitle, f, TitleRectangle, TitleClickable);
            // Content is always hot-tracked. The title is hot-tracked only when TitleClickable is
            // set.
            DrawText(g, sContent, Font, ContentRectangle, true);
        }

        private void DrawPart(Graphics g, Bitmap b, Rectangle r, string text)
        {
            if (b == null) return;
            g.DrawImage(b, r.X, r.Y, b.Width, b.Height);
            // Blank art (a transparent placeholder) gets a caption instead.
            if (b.GetPixel(b.Width / 2, b.Height / 2).A == 0) TextRenderer.DrawText(g, text, Font, r, Color.DimGray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void DrawText(Graphics g, string text, Font f, Rectangle r, bool clickable)
        {
            // Text turns blue, with a focus rectangle if EnableSelectionRectangle, only while the
            // last mouse point lies in its rectangle.
            bool hot = clickable && r.Contains(ptMouse);
            TextRenderer.DrawText(g, text, f, r, hot ? Color.Blue : ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            if (hot && EnableSelectionRectangle) ControlPaint.DrawFocusRectangle(g, r);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Every move repaints, so the highlight follows the cursor.
            ptMouse = e.Location;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ptMouse = new Point(-1, -1);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            // Only left-button releases count, and the areas are tested in the order close,
            // select, title, content; only the first hit fires. Close hides the window before
            // raising CloseClick. Select has no clickable flag.
            if (CloseClickable && CloseRect.Contains(e.Location)) { HideNow(); if (CloseClick != null) CloseClick(this, EventArgs.Empty); }
            else if (SelectRect.Contains(e.Location)) { if (SelectClick != null) SelectClick(this, EventArgs.Empty); }
            else if (TitleClickable && TitleRectangle.Contains(e.Location)) { if (TitleClick != null) TitleClick(this, EventArgs.Empty); }
            else if (ContentRectangle.Contains(e.Location)) { if (ContentClick != null) ContentClick(this, EventArgs.Empty); }
        }
    }
}
