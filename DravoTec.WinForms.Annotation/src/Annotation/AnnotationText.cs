/*
 * Implements a rectangular annotation that fills and outlines its bounds and draws a string inside
 * the border, rotated by whole quarter turns. Sizing to the text uses the owning collection's
 * measuring graphics; with no owner yet, the resize is only flagged and done later in SetOwner.
 * Selecting the object lays a borderless multiline TextBox over the text area, and deselecting
 * copies the TextBox text back and removes it. An interactive shrink can swap in a smaller
 * pixel-unit font, which RestoreBackup undoes.
 */
namespace DravoTec.WinForms.Annotation
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Security;
    using System.Security.Permissions;

    using System.Drawing;
    using System.Drawing.Drawing2D;

    using DravoTec.WinForms;
    using DravoTec.WinForms.Internal;

    public class AnnotationText : AnnotationObject
    {
        /// <summary>
        /// Explicit font. When null, MyFont falls back to the host container's default font.
        /// </summary>
        internal Font TextFont;
        /// <summary>
        /// Font that was in use before ApplyResize substituted a scaled one. RestoreBackup puts it
        /// back.
        /// </summary>
        internal Font PreviousFont;
        /// <summary>
        /// In-place editor. It is non-null only while the object is active, and Active and the hit
        /// test both read that.
        /// </summary>
        internal TextBox Editor;
        internal string TextContent;
        /// <summary>
        /// Number of quarter turns applied to the text. Odd values mean the text runs vertically.
        /// </summary>
        internal int RotationQuarters;
        internal Color TextColorValue;
        internal StringAlignment LineAlignValue;
        internal StringAlignment HorizontalAlign;
        /// <summary>
        /// Set when SizeToFit is called before an owner exists, so SetOwner can do the sizing
        /// afterwards.
        /// </summary>
        internal bool NeedsSizeUpdate;
        private DrawTextStyles textStyles;
        private bool fontScaled;
        /// <summary>
        /// Initiailizes a new instance of the annotation object.
        /// </summary>
        public AnnotationText()
        {
            this.Editor = null;
            
            textStyles = DrawTextStyles.WordWrap;
            RotationQuarters = 0;
            
            HorizontalAlign = StringAlignment.Near;
            LineAlignValue = StringAlignment.Near;
            
            // The default text is not sized here, so the initial bounds come from the base class.
            TextContent = "Text";
            TextColorValue = Color.Black;

            NeedsSizeUpdate = false;
        }
        /// <summary>
        /// Initiailizes a new instance of the annotation object with the text.
        /// </summary>
        public AnnotationText(string text) : this()
        {
            TextContent = text;
            // With no owner yet, this only sets NeedsSizeUpdate.
            SizeToFit();
        }
        protected virtual Rectangle TextRect {
            get {
                // Text area is the display bounds shrunk by the border width on every side, so
                // text and editor never cover the border.
                Rectangle r = this.DisplayBounds;
                r.Inflate(-BorderLine.Width, -BorderLine.Width);
                return r;
            }
        }
        /// <summary>
        /// Makes sure that the object is validated and sizes are adjusted.
        /// </summary>
        protected override void CommitBounds(bool reAttach) {
            base.CommitBounds(reAttach);      
            // Moves an open editor to follow the new bounds.
            UpdateEditorBounds();
        }
        /// <summary>
        /// Paints the object.
        /// </summary>
        protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r) {
            Rectangle rr = base.GetNormalizedBounds(r);
            gx.FillRectangle(FillBrush, rr.X, rr.Y, rr.Width, rr.Height);
            gx.DrawRectangle(this.BorderPen, rr.X, rr.Y, rr.Width, rr.Height);

            object obj = gx.CurrentObject;  // restored after the text is painted
            if (obj != null) {
                // The current object is cleared only for the text drawing and put back afterwards.
                gx.CurrentObject = null;
            }
            PaintText(gx);
            if (obj != null) {
                gx.CurrentObject = obj;
            }
        }
        protected virtual void SizeToFit(Graphics g) {
            SizeF s = g.MeasureString(TextContent, MyFont);
            Size sz = s.ToSize();
            // if tetxt is vertical
            if ((RotationQuarters & 1) == 1) {
                int temp = sz.Width;
                sz.Width = sz.Height; 
                sz.Height = temp;
            }
                
            Rectangle newRect = this.ObjectRect;
            // Adds the border on both sides plus one pixel. For example, width 80 with a 1-pixel
            // border gives 83.
            newRect.Width = sz.Width + BorderLine.Width * 2 + 1;
            newRect.Height =  sz.Height + BorderLine.Width * 2 + 1;
            this.ObjectRect = newRect;
            // Clears the flag before committing, so a deferred resize is not repeated.
            NeedsSizeUpdate = false;       
            CommitBounds(false);
        }
        internal void PaintText(IGraphicsEx gx) {
            Rectangle rect = this.TextRect;
            // Centre point, with the +1 rounding the midpoint up.
            Point m = new Point((rect.Left + rect.Right + 1) / 2, (rect.Top + rect.Bottom + 1) / 2);
            // Moves the rectangle so the centre is at the origin, and each quarter turn then
            // rotates it about that centre.
            rect.Offset(-m.X, -m.Y);
            int tmp = 0;
            while(tmp < RotationQuarters) {
                // Maps (L,T,R,B) to (-T,L,-B,R). For example, a 100x20 box (-50,-10,50,10) becomes
                // (10,-50,-10,50), a 20x100 box with left greater than right, which is why it is
                // normalized after the turns.
                rect = Rectangle.FromLTRB(-rect.Top, rect.Left, -rect.Bottom, rect.Right);
                tmp++;
            }
            rect.Offset(m.X, m.Y);
            rect = base.GetNormalizedBounds(rect);
            
            // The quarter count times 900 is passed as the angle argument.
            DrawText drawText = new DrawText(this.TextColorValue, this.HorizontalAlign, this.LineAlignValue, this.textStyles, RotationQuarters * 900, true);
            drawText.DrawString(gx, this.MyFont, this.TextContent, ref rect);
            drawText.Dispose();
        }
        internal override void ResizeByHit(int dx, int dy, bool flag, HitFlag hitFlag, bool commit) {
            base.ResizeByHit(dx, dy, flag, hitFlag, commit);
            // A manual resize cancels any pending automatic sizing, so a later SetOwner does not
            // override the user's size.
            this.NeedsSizeUpdate = false;
        }
        /// <summary>
        /// Positions the text editor over the text area.
        /// </summary>
        internal void UpdateEditorBounds() {
            
            if (this.Editor != null) {
                Rectangle bounds = this.TextRect;
                this.Editor.Location = new Point(bounds.X, bounds.Y);
                this.Editor.Width = bounds.Width;
                this.Editor.Height = bounds.Height;
                this.Editor.Refresh();
            }
        }
        internal void FocusEditor() {
            try {
                if (this.Editor != null ) {
                   this.Editor.Focus();
                   // Selecting all lets typing replace the text at once.
                   this.Editor.SelectAll();
                }
            } catch (SecurityException) {}
        }
        internal override void SetOwner(Annotations owner) {
            // Detaching from an owner or container first closes an open editor, while
            // HostContainer is still reachable for refocusing.
            if (owner == null || owner.Container == null) {
                this.OnSelectionChanged(false);
            }
            base.SetOwner(owner);
            // Performs sizing that was deferred while there was no owner.
            if (NeedsSizeUpdate) {
                SizeToFit();
            }
        }
        public string Text {
            get {
                return TextContent;
            }
            set {
                this.TextContent = value;
                // Resizes the box to the new text, or defers it if there is no owner.
                SizeToFit();
            }
        }
        public Font Font {
            get {
                return TextFont;
            }
            set {
                // The assigned font becomes owned by this object, which disposes it in Dispose and
                // RestoreBackup.
                this.TextFont = value;
                SizeToFit();
            }
        }
        public Color TextColor {
            get {
                return TextColorValue;
            }
            set {
                TextColorValue = value;
            }
        }
        public StringAlignment Align {
            get {
                return this.HorizontalAlign;
            }
            set {
                this.HorizontalAlign = value;
            }
        }
        public StringAlignment LineAlignment {
            get {
                return LineAlignValue;
            }
            set {
                LineAlignValue = value;
            }
        }
        /// <summary>
        /// Returns null when neither an explicit font nor a host container is available.
        /// </summary>
        protected Font MyFont {
            get {
                if (TextFont != null) {
                    return TextFont;
                } else if (HostContainer != null) {
                    return HostContainer.DefaultFont();
                }
                return null;
            }
        }
        public int Orientation {
            get {
                return this.RotationQuarters;
            }
            set {
                // Stored as given. Only TransformBounds wraps the value into 0–3.
                this.RotationQuarters = value;
            }
        }
        /// <summary>
        /// Sizes the object to make it encapsulate the text.
        /// </summary>
        public void SizeToFit() {
            if (OwnerCollection != null) {
                // Measures with the collection's graphics, so sizes match the owner's rendering.
                SizeToFit(OwnerCollection.MeasureGraphics);
            } else {
                this.NeedsSizeUpdate = true;
            }
        }
        public bool WordWrap {
            get {return ((textStyles & DrawTextStyles.WordWrap) != 0);}
            set {
                if ((value)) {
                    textStyles |= DrawTextStyles.WordWrap;
                } else { 
                    textStyles &= ~DrawTextStyles.WordWrap;
                }
            }
        }
        public bool Clip {
            // Clip is the inverse of the NoClip style bit.
            get {return ((textStyles & DrawTextStyles.NoClip) == 0);}
            set {
                if ((!value)) {
                    textStyles |= DrawTextStyles.NoClip;
                } else { 
                    textStyles &= ~(DrawTextStyles.NoClip);
                }
            }
        }
        /// <summary>
        /// Determines the hit condition for the point.
        /// </summary>
        internal override HitFlag HitTestByPixel(Point pt) {
            Rectangle rect;
            HitFlag t;
            if (!base.IsVisible) {
                return HitFlag.NoHit;
            }
            // Hits reported by the base hit test take precedence over the text and frame checks.
            if ((t = this.HitTest(pt)) > 0) {
                return t;
            }
            // The text area reports an edit hit only while not already editing and only when the
            // Scale2 flag is set.
            if (this.Editor == null && (this.ObjectFlags & ScaleMode.Scale2) == ScaleMode.Scale2) {
                rect = this.TextRect;
                if (rect.Contains(pt)) {
                    return (HitFlag.Text | HitFlag.Select | HitFlag.ModifyText);
                }
            }
            rect = this.DisplayBounds;
            // Accepts clicks up to 3 pixels outside the bounds.
            rect.Inflate(3, 3);
            if (!rect.Contains(pt)) {
                return HitFlag.NoHit;
            }
            t = HitFlag.Select;
            if ((this.ObjectFlags & ScaleMode.Scale1) == ScaleMode.Scale1) {
                t |= HitFlag.Resize;
            }
            if ((this.ObjectFlags & ScaleMode.Scale2) == ScaleMode.Scale2) {
                t |= HitFlag.Modify;
            }
            return t;
        }
        internal override void OnSelectionChanged(bool selected) {
            // Repeated calls for the current state do nothing, which avoids creating a second
            // editor or closing a missing one.
            if (this.Editor != null && selected) {
                return;
            }
            if (this.Editor == null && !selected) {
                return;
            }
            if (selected) {
                this.Editor = new TextBox();
                this.Editor.Font = this.MyFont;
                this.Editor.Location = new Point(0, 0);
                this.Editor.Text = TextContent;
                this.Editor.BorderStyle = BorderStyle.None;
                this.Editor.AcceptsReturn = true;
                this.Editor.Multiline = true;
                Color c;
                // Transparent backgrounds get a white editor, and other colours are forced to full
                // alpha so the TextBox is opaque.
                if (this.BackgroundColor == Color.Transparent) {
                    c = Color.White;
                } else {
                    c = Color.FromArgb(255, this.BackgroundColor);
                }
                this.Editor.BackColor = c;

                // Without word wrap, the editor shows both scroll bars so long lines stay
                // reachable.
                if ((this.textStyles & DrawTextStyles.WordWrap) == 0) {
                    this.Editor.ScrollBars = ScrollBars.Both;
                    this.Editor.WordWrap = false;
                } else {
                    this.Editor.WordWrap = true;
                }

                this.UpdateEditorBounds();

                // Needs HostContainer to be set, because the editor is parented to the host
                // window.
                this.Editor.Parent = (Control)HostContainer.Window;
                this.Editor.Show();
                this.FocusEditor();
            } else {
                // SelectAll followed by SelectedText reads back the whole edited text.
                this.Editor.SelectAll();
                TextContent = this.Editor.SelectedText;
                try {
                    this.Editor.Hide();
                    this.Editor.Parent.Controls.Remove(this.Editor);
                    this.Editor.Dispose();
                } catch (SecurityException) {}
                this.Editor = null;
                if (HostContainer != null) {
                    try {
                        Control window = (Control)HostContainer.Window;
                        // Focus goes to the host window's parent, so keystrokes no longer reach
                        // the removed editor.
                        window.Parent.Focus();
                    } catch (SecurityException) {}
                }
            }
            this.Invalidate();
        }
        internal override void TransformBounds(bool transpose, Point origin) {
            // Advances one quarter turn, or three when transposing, modulo four. For example, 3
            // plus 1 gives 0, and 1 transposed gives (1+3)%4 = 0.
            this.RotationQuarters = (this.RotationQuarters + ((transpose) ? (2 + 1) : 1)) %  (2 + 2);
            base.TransformBounds(transpose, origin);
        }
        internal override bool ApplyResize(Point newSize, Point oldSize) {
            bool r = base.ApplyResize(newSize, oldSize);
            if (!r) {
                return r;
            }
            // Only a shrink in height scales the font. Growth and failed base resizes keep it.
            if ((newSize.Y >= oldSize.Y)) {
                return r;
            }
            // Pixel-unit fonts are left alone, so repeated shrinks within one interaction do not
            // compound.
            if (this.MyFont.Unit == GraphicsUnit.Pixel) {
                return r;
            }
            
            // Converts points to pixels at 96/72 and scales by the height ratio. For example, 12
            // pt is 16 px, and a height going from 100 to 50 gives 8 px.
            Font nf = new Font(this.MyFont.FontFamily, this.MyFont.SizeInPoints * 96f / 72f  * newSize.Y / oldSize.Y, this.MyFont.Style, GraphicsUnit.Pixel, this.MyFont.GdiCharSet, this.MyFont.GdiVerticalFont);
            this.PreviousFont = this.TextFont;
            this.TextFont = nf;
            this.fontScaled = true;


            return r;
        }
        /// <summary>
        /// Performs an end interaction function for the reshaping.
        /// </summary>
        internal override void RestoreBackup() {
            base.RestoreBackup();
            // Disposes the scaled font and restores the earlier one. If no explicit font existed
            // before, TextFont becomes null again and the host default applies.
            if (this.PreviousFont != null || this.fontScaled) {
                this.TextFont.Dispose();
                this.TextFont = this.PreviousFont;
                this.PreviousFont = null;
                this.fontScaled = false;
            }
        }
        /// <summary>
        /// Serializes/deserializes the object
        /// </summary>
        protected override void Serialize(bool saving, IPersistBase pers) {
            base.Serialize(saving, pers);
            // Missing keys fall back to the defaults the constructor uses: orientation 0, word
            // wrap, and near alignment.
            pers.Serialize("Orientation", ref RotationQuarters, 0);
            this.textStyles = (DrawTextStyles)pers.Serialize("TextStyle", textStyles, DrawTextStyles.WordWrap);
            pers.Serialize("Text", ref this.TextContent);
            pers.Serialize("TextColor", ref this.TextColorValue);
            pers.Serialize("Font", ref this.TextFont);
            HorizontalAlign = (StringAlignment)pers.Serialize("Align", HorizontalAlign, StringAlignment.Near);
            LineAlignValue = (StringAlignment)pers.Serialize("LineAlignment", LineAlignValue, StringAlignment.Near);
        }
        protected override void Dispose(bool disposing) {
            if (TextFont != null) {
                // Only the explicit font is disposed. The host default font returned by MyFont is
                // not touched.
                TextFont.Dispose();
                TextFont = null;
            }
            base.Dispose(disposing);
        }
        public bool Active {
            get {return (Editor != null);}
            set {
                // Setting Active to true opens the editor and false commits and closes it, while
                // unchanged values do nothing.
                if (value != Active) {
                    OnSelectionChanged(value);
                }
            }
        }
    }
}
