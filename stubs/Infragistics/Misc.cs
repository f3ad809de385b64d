// Stand-in for Infragistics.Win.Misc: UltraButton, UltraLabel and UltraGroupBox as the WinForms Button, Label and
// GroupBox styled by Infragistics.Win.Appearance.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Default, BoxRaised, HeaderSolid, RectangularSolid, Rounded4, RoundedSolid }
    public enum GroupBoxCaptionAlignment { Default, Left, Near }
    public enum GroupBoxHeaderPosition { Default, BottomLeft, TopLeft, TopOutsideBorder }
    public enum GroupBoxViewStyle { Default, Office2000, Office2007, ThemedToolbar }

    public class UltraButton : Button, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance, hotTrackAppearance, pressedAppearance;
        private Size imageSize;

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public Infragistics.Win.Appearance HotTrackAppearance
        {
            get { return hotTrackAppearance ?? (hotTrackAppearance = new Infragistics.Win.Appearance()); }
            set { hotTrackAppearance = value; }
        }
        public Infragistics.Win.Appearance PressedAppearance
        {
            get { return pressedAppearance ?? (pressedAppearance = new Infragistics.Win.Appearance()); }
            set { pressedAppearance = value; }
        }
        public Size ImageSize { get { return imageSize; } set { imageSize = value; Restyle(this, EventArgs.Empty); } }
        public new Size Padding
        {
            get { return new Size(base.Padding.Left, base.Padding.Top); }
            set { base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
        }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }
        public bool AcceptsFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; }
        public bool ShowOutline { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool WrapText { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Restyle(this, EventArgs.Empty);
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance == null)
                return;
            appearance.ApplyTo(this);
            Image image = appearance.Image as Image;
            if (image != null && !imageSize.IsEmpty)
                Image = new Bitmap(image, imageSize);
            ShowBorder(appearance);
        }

        private void ShowBorder(Infragistics.Win.Appearance source)
        {
            if (source == null || source.BorderColor.IsEmpty)
                return;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = source.BorderColor;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Restyle(this, EventArgs.Empty);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ShowBorder(hotTrackAppearance);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ShowBorder(appearance);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            ShowBorder(pressedAppearance);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ShowBorder(ClientRectangle.Contains(e.Location) ? hotTrackAppearance : appearance);
        }
    }

    public class UltraLabel : Label
    {
        private Infragistics.Win.Appearance appearance;

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public Color BackColorInternal { get { return BackColor; } set { BackColor = value; } }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Restyle(this, EventArgs.Empty);
        }
    }

    /// A GroupBox whose caption is drawn as a header band in HeaderAppearance's colours.
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        private Infragistics.Win.Appearance appearance, contentAreaAppearance, headerAppearance;

        public UltraGroupBox()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Infragistics.Win.Appearance Appearance
        {
            get { return appearance ?? Infragistics.Win.Appearance.Hook(ref appearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref appearance, value, Restyle); }
        }
        public Infragistics.Win.Appearance ContentAreaAppearance
        {
            get { return contentAreaAppearance ?? Infragistics.Win.Appearance.Hook(ref contentAreaAppearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref contentAreaAppearance, value, Restyle); }
        }
        public Infragistics.Win.Appearance HeaderAppearance
        {
            get { return headerAppearance ?? Infragistics.Win.Appearance.Hook(ref headerAppearance, null, Restyle); }
            set { Infragistics.Win.Appearance.Hook(ref headerAppearance, value, Restyle); }
        }
        public GroupBoxBorderStyle BorderStyle { get; set; }
        public GroupBoxCaptionAlignment CaptionAlignment { get; set; }
        public GroupBoxHeaderPosition HeaderPosition { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Restyle(this, EventArgs.Empty);
        }

        private void Restyle(object sender, EventArgs e)
        {
            if (appearance != null)
                appearance.ApplyTo(this);
            if (contentAreaAppearance != null && !contentAreaAppearance.BackColor.IsEmpty)
                BackColor = contentAreaAppearance.BackColor;
            Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Restyle(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = headerAppearance == null ? Color.Empty : headerAppearance.BackColor;
            Color fore = headerAppearance == null || headerAppearance.ForeColor.IsEmpty ? ForeColor : headerAppearance.ForeColor;
            Color border = appearance == null || appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : appearance.BorderColor;
            int header = Font.Height + 4;
            Rectangle bar = new Rectangle(0, 0, Width, header);
            if (!back.IsEmpty)
            {
                using (Brush brush = new SolidBrush(back))
                    e.Graphics.FillRectangle(brush, bar);
            }
            using (Pen pen = new Pen(border))
                e.Graphics.DrawRectangle(pen, 0, back.IsEmpty ? header / 2 : 0, Width - 1, Height - 1 - (back.IsEmpty ? header / 2 : 0));
            Size text = TextRenderer.MeasureText(Text, Font);
            Rectangle caption = new Rectangle(6, 0, Math.Min(text.Width, Width - 12), header);
            if (back.IsEmpty && Text.Length > 0)
            {
                using (Brush brush = new SolidBrush(BackColor))
                    e.Graphics.FillRectangle(brush, caption);
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
