/*
 * Provides the base for rectangular annotation shapes. It keeps three copies of the geometry: a
 * logical rectangle that may be inverted, the last committed rectangle, and a normalized display
 * rectangle. Every edit (property setters, move, resize, flip, rotate, load) first rewrites
 * ObjectRect, usually starting from SavedBounds, and then calls CommitBounds to refresh the other
 * two copies. When the object is attached to a point or elastically to two corners, CommitBounds
 * and ApplyResize convert between pixel bounds and logical offsets through the host container's
 * SolveAttach. Drawing and pixel hit testing fill the shared FillBrush and BorderPen fields, call
 * the subclass's IntPaint, then dispose them. An owner set through SetOwner is needed before
 * drawing or click handling.
 */
using System;
using DravoTec.WinForms.Internal;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace DravoTec.WinForms.Annotation {
    #region AnnotationObject

    /// <include file='doc.xml' path='/docs/class[@name="AnnotationObject"]/*' />
    public abstract class AnnotationObject : MarshalByRefObject, IPersistable, IDisposable, IUIObject {
        
        /// <summary>
        /// Half size of the squares that are drawn as resize handles
        /// </summary>
        protected const int HandleSize = 3;

        /// <summary>
        /// Logical rectangle that edits write first; after a flip or rotation its width or height
        /// can be negative.
        /// </summary>
        internal Rectangle ObjectRect;
        /// <summary>
        /// Normalized copy of ObjectRect made by CommitBounds; the public Left, Top, Width and
        /// Height read this one.
        /// </summary>
        internal Rectangle DisplayBounds;
        /// <summary>
        /// ObjectRect as last committed; moves and resizes restart from it, and DrawObject and
        /// ApplyResize treat a difference from ObjectRect as a drag in progress.
        /// </summary>
        internal Rectangle SavedBounds;
        /// <summary>
        /// ObjectRect as it was on entry to the last ApplyResize, put back by RestoreBackup.
        /// </summary>
        internal Rectangle PreviousBounds;
        /// <summary>
        /// When set, Bounds grows by 4 pixels for the handles and HitTest checks the handle zones.
        /// </summary>
        internal bool Highlighted;
        internal bool IsVisible;

        /// <summary>
        /// Variable that represents the container of the AnnotationObject
        /// </summary>
        internal Annotations OwnerCollection;         // just Annotations collection
        /// <summary>
        /// Copied from the owner collection in SetOwner and null without one; used for attach
        /// solving, invalidation and the tracking frame's window.
        /// </summary>
        internal IContainerX HostContainer;

        /// <summary>
        /// Opaque user value exposed through Tag; this class never reads it.
        /// </summary>
        internal object TagValue;
        internal Link LinkObject;
        /// <summary>
        /// Bit Scale1 backs AllowMove and bit Scale2 backs AllowModify; the constructor sets both.
        /// </summary>
        internal ScaleMode ObjectFlags;
        internal Color BackgroundColor;
        internal Line BorderLine;
        /// <summary>
        /// -1 means no hatch and a solid fill; any other value is a HatchStyle stored as int.
        /// </summary>
        internal int PatternValue;
        internal bool PaintFirst;
        internal bool ClipToPlotArea;
        internal AnchorStyles AnchorValue;
        /// <summary>
        /// BorderPen and FillBrush hold values only while DrawObject or HitTestByPixel runs
        /// IntPaint; both are reset to null afterwards.
        /// </summary>
        internal Pen BorderPen;
        internal Brush FillBrush;

        /// <summary>
        /// Two logical values for Point attach, four for Elastic (top-left pair, then bottom-right
        /// pair), null for None; SolveAttach reads and writes them by ref.
        /// </summary>
        internal double[] AttachOffsets;
        /// <summary>
        /// Which edge or center of the rectangle the Point attach pins, horizontally and
        /// vertically.
        /// </summary>
        internal StringAlignment HorizontalAttach;
        internal StringAlignment VerticalAttach;

        /// <summary>
        /// Attaching type
        /// </summary>
        internal AttachMode AttachState;
        /// <summary>
        /// When set, it replaces this object as the graphics' current object during drawing and
        /// answers GetValue and GetString.
        /// </summary>
        private DravoTec.WinForms.Internal.IUIObject customUIObject;
        /// <summary>
        /// Label text captured from OwnerCollection.FormatObjectIndex on each draw that sets a
        /// current object; returned for UIString.Label.
        /// </summary>
        private string interactionData;

        /// <summary>
        /// Paints the object with the current brush and pen
        /// </summary>
        protected abstract void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r);

        /// <summary>
        /// Class constructor
        /// </summary>
        protected AnnotationObject() {
            Highlighted = false;
            AttachOffsets = null;
            // Both permission bits start on, so a new object can be moved and modified.
            ObjectFlags = ScaleMode.Scale1 | ScaleMode.Scale2;
            BackgroundColor = Color.Transparent;
            // The Line is built for the border element colour, and the next line then forces
            // black.
            BorderLine = new Line(ElementColor.Border);
            BorderLine.Color = Color.Black;
            AttachState = AttachMode.None;
            IsVisible = true;
            // No hatch by default, so CreateFillBrush makes a solid brush.
            PatternValue = -1;
            AnchorValue = AnchorStyles.Left | AnchorStyles.Top;
            VerticalAttach = StringAlignment.Center;
            HorizontalAttach = StringAlignment.Center;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <include file='doc.xml' path='/docs/class[@name="AnnotationObject"]/AnnotationObject/*' />
        protected AnnotationObject(Rectangle rc) : this() {
            // The committed and display copies are filled at once; attach is still None here, so
            // nothing is resolved.
            ObjectRect = rc;
            CommitBounds(true);
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Border"]/*' />
        public virtual Line Border {
            get {
                return BorderLine; 
            }
            set {
                BorderLine = value;
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Color"]/*' />
        public virtual Color Color {
            get {
                return BackgroundColor; 
            }
            set {
                BackgroundColor = value;
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Left"]/*' />
        public int Left {
            get {
                return DisplayBounds.Left; 
            }
            set {
                // Moves by the difference from the displayed left, starting from SavedBounds, and
                // commits without re-resolving attach offsets. Example: Left 40 set to 55 moves
                // the object 15 pixels right.
                MoveByReattach(value - DisplayBounds.Left, 0, true, false);
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Top"]/*' />
        public int Top {
            get {
                return DisplayBounds.Top; 
            }
            set {
                // Same as Left but vertical: the delta from the displayed top is applied with no
                // re-attach.
                MoveByReattach(0, value - DisplayBounds.Top, true, false);
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Width"]/*' />
        public int Width {
            get {
                return DisplayBounds.Width; 
            }
            set {
                // Grows or shrinks ObjectRect.Width by the delta through the right-edge flag; for
                // example Width 100 set to 120 adds 20, keeping the left edge.
                ResizeByHit(value - DisplayBounds.Width, 0, true, HitFlag.SizeRight, false);
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Height"]/*' />
        public int Height {
            get {
                return DisplayBounds.Height; 
            }
            set {
                // Changes the height through the bottom-edge flag, so the top edge stays fixed.
                ResizeByHit(0, value - DisplayBounds.Height, true, HitFlag.SizeDown, false);
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Tag"]/*' />
        public object Tag {
            get {
                return TagValue; 
            }
            set {
                TagValue = value;
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.AllowMove"]/*' />
        public bool AllowMove {
            get {
                // True only when the Scale1 bit is set; the setter sets or clears just that bit
                // through GeometryUtils.ApplyFlag.
                return (ObjectFlags & ScaleMode.Scale1) == ScaleMode.Scale1;
            }
            set {
                ObjectFlags = GeometryUtils.ApplyFlag(ObjectFlags, ScaleMode.Scale1, value);
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.AllowModify"]/*' />
        public bool AllowModify {
            get {
                // Same pattern as AllowMove, using the Scale2 bit.
                return (ObjectFlags & ScaleMode.Scale2) == ScaleMode.Scale2;
            }
            set {
                ObjectFlags = GeometryUtils.ApplyFlag(ObjectFlags, ScaleMode.Scale2, value);
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Pattern"]/*' />
        public virtual System.Drawing.Drawing2D.HatchStyle Pattern {
            get {
                // While no pattern is set, this returns (HatchStyle)(-1), which is not a named
                // member.
                return (HatchStyle)PatternValue; 
            }
            set {
                PatternValue = (int)value;
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Visible"]/*' />
        public virtual bool Visible {
            get {
                return IsVisible; 
            }
            set {
                IsVisible = value;
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Rotate"]/*' />
        public void Rotate(bool clockWise) {
            // Point(0, 0) is IsEmpty, so TransformBounds rotates about the object's own center.
            TransformBounds(clockWise, new Point(0, 0));
        }

        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Flip"]/*' />
        public void Flip(bool horizontal) {
            // Passing -1 mirrors in place by swapping two edges, which leaves a negative width or
            // height in ObjectRect.
            TransposeBounds(horizontal, -1);
        }
  
        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Link"]/*' />
        public virtual Link Link {
            // Created on first read and bound to the host container as ILinkHost. After any read
            // LinkObject is non-null, and that makes DrawObject set the current object and UIClick
            // return this link.
            get {
                if (LinkObject == null) {
                    LinkObject = new Link();
                    LinkObject.Init(this, HostContainer as ILinkHost);
                }
                return LinkObject; 
            }
        }

        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.PlotAreaOnly"]/*' />
        public bool PlotAreaOnly {
            get {
                return ClipToPlotArea;
            }
            set {
                ClipToPlotArea = value;
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.Anchor"]/*' />
        public AnchorStyles Anchor {
            get {
                return AnchorValue; 
            }
            set {
                // Changing the anchor drops any attachment; the offsets are cleared and the bounds
                // are committed as they are.
                AnchorValue = value;
                Detach();
            }
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.ExternalUIObject"]/*' />
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public virtual IUIObject ExternalUIObject {
            get {
                return customUIObject;
            }
            set {
                customUIObject = value;
            }
        }
        // =====================================================================
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Detach"]/*' />
        public void Detach() {
            // SetAttach with None nulls the offsets and commits without resolving.
            SetAttach(AttachMode.None, null);
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Attach_11"]/*' />
        public void Attach(StringAlignment horizontalAlignment, double dx, 
            StringAlignment verticalAlignment, double dy) {
            // The alignments must be stored before SetAttach so that later resolves use them.
            // Because offsets are supplied, SetAttach does not resolve them from the bounds, and
            // the object moves only when ApplyAttachOffsets runs, for example through Refresh.
            HorizontalAttach = horizontalAlignment;
            VerticalAttach = verticalAlignment;
            SetAttach(AttachMode.Point, new Double[] {dx, dy });
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Attach_2"]/*' />
        public void Attach(double dx, double dy) {
            // Point attach pinned at the rectangle's center on both axes.
            VerticalAttach = HorizontalAttach = StringAlignment.Center;
            SetAttach(AttachMode.Point, new Double[]{dx, dy});
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Attach_22"]/*' />
        public void Attach(double dxLeft, double dyTop, double dxRight, double dyBottom) {
            // Offsets are given as the top-left pair followed by the bottom-right pair; as
            // supplied offsets, they are not recomputed from the current bounds.
            SetAttach(AttachMode.Elastic, 
                new Double[]{dxLeft, dyTop, dxRight, dyBottom});
        }

        // =====================================================================
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Refresh"]/*' />
        public void Refresh() {
            // With equal zero points ApplyResize sees no change, so it only places an attached
            // object from its offsets and skips scaling; the object is repainted in either case.
            if (AttachState != AttachMode.None)
                ApplyResize(new Point(0, 0), new Point(0, 0));
            Invalidate();
        }

        // =====================================================================
        // INTERNALS (INTERNAL USAGE ONLY!)
        internal Size Size {
            // Equal to DisplayBounds' size, which is never negative because DisplayBounds is
            // normalized.
            get {
                return new Size(
                    DisplayBounds.Right - DisplayBounds.Left, 
                    DisplayBounds.Bottom - DisplayBounds.Top
                    );
            }
        }

        /// <summary>
        /// Top-left corner of the normalized display rectangle.
        /// </summary>
        internal Point Position {
            get {
                return new Point(DisplayBounds.Left, DisplayBounds.Top);
            }
        }

        // This function computes the logical attach position from the object bounds
        internal void ResolveAttachedPosition() {
            // Turns the current pixel ObjectRect into logical offsets with AttachOperation.Get. It
            // needs a HostContainer and an offset array sized for the mode; CommitBounds checks
            // the container before calling. On failure the mode drops to None, while the array
            // itself stays.
            int X1 = 0, Y1 = 0;
            switch(AttachState) {

                #region AttachMode.Point: AttachToPoint. Try to attach to a point

                case AttachMode.Point:
                    switch(HorizontalAttach) {
                        
                        #region Horizontal - Left

                        case StringAlignment.Near: 
                            X1 = ObjectRect.X; 
                            break;
                        
                        #endregion

                        #region Horizontal - Center
                        case StringAlignment.Center: 
                            // Integer midpoint; for example X 10 and Right 31 give 20.
                            X1 = (ObjectRect.X + ObjectRect.Right) / 2; 
                            break;
                        #endregion

                        #region Horizontal - Right
                        case StringAlignment.Far: 
                            X1 = ObjectRect.Right;
                            break;
                        #endregion

                    }
                    // Picks the vertical reference in the same way, then the host solves the point
                    // into offsets 0 and 1.
                    switch(VerticalAttach) {

                        #region Vertical - Top
                        case StringAlignment.Near: 
                            Y1 = ObjectRect.Y; 
                            break;
                        #endregion

                        #region Vertical - Center
                        case StringAlignment.Center: 
                            Y1 = (ObjectRect.Y + ObjectRect.Bottom) / 2; 
                            break;
                        #endregion

                        #region Vertical - Bottom
                        case StringAlignment.Far: 
                            Y1 = ObjectRect.Bottom; 
                            break;
                        #endregion

                    }

                    // Trying to resolve the attach point
                    if(!HostContainer.SolveAttach(AttachOperation.Get, 
                        ref X1, ref Y1, ref AttachOffsets[0], ref AttachOffsets[1]))
                        AttachState = AttachMode.None;
                    // Whatever the outcome, later commits skip resolution once a failed solve has
                    // set the mode to None.
                    break;

                #endregion

                #region AttachMode.Elastic: ElasticAttach. Try to attach to 4 points

                case AttachMode.Elastic:
                    // Trying to solve the bounds
                    X1 = ObjectRect.Left;
                    Y1 = ObjectRect.Top;
                    // Top-left corner first, into offsets 0 and 1; if it fails, the bottom-right
                    // corner is not tried.
                    if(!HostContainer.SolveAttach(AttachOperation.Get, 
                        ref X1, ref Y1, ref AttachOffsets[0], ref AttachOffsets[1])) {
                        AttachState = AttachMode.None;
                        break;
                    }
                    // The corners are taken from ObjectRect as stored, not normalized, so an
                    // inverted rectangle keeps its inversion in the offsets.
                    X1 = ObjectRect.Right;
                    Y1 = ObjectRect.Bottom;
                    if(!HostContainer.SolveAttach(AttachOperation.Get, 
                        ref X1, ref Y1, ref AttachOffsets[2], ref AttachOffsets[3])) 
                        AttachState = AttachMode.None;
                    break;
                
                #endregion
            }
        }

        /// <summary>
        /// Reverse of ResolveAttachedPosition: AttachOperation.Set turns the stored offsets into
        /// pixel coordinates. The input rectangle comes back unchanged when the mode is None or a
        /// solve fails.
        /// </summary>
        internal Rectangle ApplyAttachOffsets(Rectangle logicalDestination) {

            int X1 = 0, Y1 = 0, X2 = 0, Y2 = 0;
            switch(AttachedPos()) {

                #region AttachMode.Point: AttachToPoint. Try to attach to a point

                case AttachMode.Point:

                    // Trying to resolve the attach point
                    if(!HostContainer.SolveAttach(AttachOperation.Set, 
                        ref X1, ref Y1, ref AttachOffsets[0], ref AttachOffsets[1])) 
                        break;

                    // Point mode keeps the size and shifts the rectangle so its chosen edge or
                    // center lands on the solved point. Example: Center alignment, X1 100, width
                    // 40 gives X 80.
                    switch(HorizontalAttach) {
                        case StringAlignment.Near:
                            logicalDestination.X = X1;
                            break;
                        case StringAlignment.Center:
                            logicalDestination.X = X1 - logicalDestination.Width / 2;
                            break;
                        case StringAlignment.Far:
                            // Far puts the right edge on the point: X1 100 and width 40 give X 60.
                            logicalDestination.X = X1 - logicalDestination.Width;
                            break;
                    }
                    switch(VerticalAttach) {
                        case StringAlignment.Near:
                            logicalDestination.Y = Y1;
                            break;
                        case StringAlignment.Center:
                            logicalDestination.Y = Y1 - logicalDestination.Height / 2;
                            break;
                        case StringAlignment.Far:
                            logicalDestination.Y = Y1 - logicalDestination.Height;
                            break;
                    }
                    break;

                #endregion

                #region AttachMode.Elastic: ElasticAttach. Try to attach to 4 points

                case AttachMode.Elastic:

                    // Trying to solve the bounds
                    if (!HostContainer.SolveAttach(AttachOperation.Set, 
                        ref X1, ref Y1, ref AttachOffsets[0], ref AttachOffsets[1])) 
                        break;

                    // The second corner is required too; if it fails, the first corner's result is
                    // discarded and the rectangle comes back as passed in.
                    if(!HostContainer.SolveAttach(AttachOperation.Set, 
                        ref X2, ref Y2, ref AttachOffsets[2], ref AttachOffsets[3])) 
                        break;

                    // If operation succeeded then update the logical bounds with the new bounds
                    logicalDestination.X = X1;
                    logicalDestination.Y = Y1;
                    // Width and height come straight from the corner difference and can be
                    // negative, which keeps mirrored bounds mirrored.
                    logicalDestination.Width = X2 - X1;
                    logicalDestination.Height = Y2 - Y1;
                    
                    break;
                
                #endregion
            }
            return logicalDestination;
        }

        private AttachMode AttachedPos() {
            // Returns AttachState unchanged; ApplyAttachOffsets switches on this value.
            return AttachState;
        }

        // Helper function
        internal void SwapValues(ref int v1, ref int v2) {
            // Exchanges the two ints through a temporary; HitTest uses it to swap the diagonal
            // codes.
            int temp = v2;
            v2 = v1; 
            v1 = temp;
        }

        // Overloaded function with the default handle size
        internal void DrawHandles(IGraphicsEx gx, Rectangle rect) {
            // Uses the class half size of 3, giving 6-pixel squares.
            DrawHandlesWithSize(gx, rect, AnnotationObject.HandleSize);
        }

        // Function for drawing resize handles
        internal void DrawHandlesWithSize(IGraphicsEx gx, Rectangle rect, int half) {
            // Eight squares are walked clockwise from the top-left corner. halfwidth plus xw2
            // always equals the full width, so odd sizes still reach the far edge. Example: width
            // 11 gives steps 5 and 6.
            int halfwidth = rect.Width / 2, halfheight = rect.Height / 2;
            int xw2 = halfwidth + rect.Width % 2, xh2 = halfheight + rect.Height % 2;

            // The first square is centered on the top-left corner, with side 2 * half.
            rect.Y = rect.Top - half;
            rect.X = rect.Left - half;

            rect.Width = 2 * half;
            rect.Height = 2 * half;
            gx.FillRectangle(Brushes.Black, rect);

            // Top middle, then top right, right middle, bottom right, bottom middle, bottom left
            // and left middle follow in turn.
            rect.Offset(halfwidth, 0);
            gx.FillRectangle(Brushes.Black, rect);

            rect.Offset(xw2, 0);
            gx.FillRectangle(Brushes.Black, rect);

            // Down to the right edge's middle; the next step adds the remainder to reach the
            // bottom.
            rect.Offset(0, halfheight);
            gx.FillRectangle(Brushes.Black, rect);

            rect.Offset(0, xh2);
            gx.FillRectangle(Brushes.Black, rect);

            rect.Offset(-xw2, 0);
            gx.FillRectangle(Brushes.Black, rect);

            rect.Offset(-halfwidth, 0);
            gx.FillRectangle(Brushes.Black, rect);

            // Last square: left middle, reached by stepping up from the bottom-left corner.
            rect.Offset(0, -xh2);
            gx.FillRectangle(Brushes.Black, rect);
        }

        internal void ReattachBounds() {
            // Commits and re-resolves the attach offsets from the current ObjectRect.
            CommitBounds(true);
        }

        // =====================================================================
        protected virtual void CommitBounds(bool reAttach) {

            // Check for the attach
            if (reAttach && HostContainer != null && AttachState != AttachMode.None) 
                ResolveAttachedPosition();

            // This runs after any attach resolution. SavedBounds keeps the raw rectangle that
            // drags restart from and IntPaint draws, while DisplayBounds gets the normalized form
            // used by the public size properties and Bounds.
            SavedBounds = ObjectRect;
            DisplayBounds = GetNormalizedBounds(ObjectRect);
        }

        // Inverts rectangle if needed
        internal Rectangle GetNormalizedBounds(Rectangle rc) {
            // Flips a negative extent to positive and moves the origin back. Example: X 50, Width
            // -20 becomes X 30, Width 20.
            if (rc.Width < 0) {
                int width = rc.Width;
                rc.Width = -width;
                rc.X += width;
            }
            if (rc.Height < 0) {
                int height = rc.Height;
                rc.Height = - height;
                rc.Y += height;
            }
            return rc;
        }

        // Create a brush with appropriate pattern to draw the item
        internal Brush CreateFillBrush() {
            // With a pattern, the border colour is the hatch foreground and the background colour
            // fills the gaps; Transparent is kept in that case.
            Color clr;

            // Pattern is defined, create hatch brush
            if(PatternValue != -1)
                return new HatchBrush((HatchStyle)PatternValue, BorderLine.Color, BackgroundColor);
            
            // Background color matches transparent, create empty solid brush
            if(BackgroundColor == Color.Transparent) 
                clr = Color.Empty;

            // No pattern defined (default), create solid brush
            else 
                clr = BackgroundColor;

            // A Transparent background becomes a solid brush of Color.Empty, which has zero alpha
            // and paints nothing.
            return new SolidBrush(clr);
        }

        // Create a pen with appropriate attributes to draw the item
        internal Pen CreateBorderPen() {
            // A transparent border gets a plain transparent pen. Otherwise the Line builds the
            // pen, and Inset alignment keeps the stroke inside the rectangle.
            if(BorderLine.Color == Color.Transparent) 
                return new Pen(Color.Transparent);

            Pen pen = BorderLine.CreatePen(Color.Empty);
            pen.Alignment = PenAlignment.Inset;
            return pen;
        }

        // =====================================================================
        // Set the positioning mechanism of the item
        internal void SetAttach(AttachMode newAttachMode, double[] pt) {
            // fAttach becomes true only for Point or Elastic with no offsets supplied. A fresh
            // array of 2 or 4 is then filled from the current bounds by CommitBounds(true).
            // Supplied offsets are kept as given.
            bool fAttach = false;

            // No attach, reset pt
            if(newAttachMode == AttachMode.None) 
                pt = null;

            // No position supplied: allocate it and resolve it from the bounds
            else if(pt == null) {
                // if this is point attach
                if(newAttachMode == AttachMode.Point) {
                    // Allocate 2 for the array of doubles 
                    pt = new double[2];
                }

                // If this is elastic attach
                else if(newAttachMode == AttachMode.Elastic) {
                    // Allocate 4 for the array of doubles 
                    pt = new double[4];
                }
                fAttach = true;
            }

            // Store the array, join the new attaching mode and check for the attach
            AttachOffsets = pt; 
            AttachState = newAttachMode;
            // Mode and array are stored before committing, because ResolveAttachedPosition reads
            // both.
            CommitBounds(fAttach);
        }

        // Public: return logical object bounds, not normalized
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.ObjectBounds"]/*' />
        public Rectangle ObjectBounds {
            // Raw logical rectangle, possibly inverted. The setter commits with re-attach, so the
            // offsets follow the new bounds.
            get {
                return ObjectRect; 
            }
            set {
                ObjectRect = value;
                CommitBounds(true);
            }
        }

        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.PaintBefore"]/*' />
        public bool PaintBefore {
            get {
                return PaintFirst; 
            }
            set {
                PaintFirst = value;
            }
        }
	
        /// <include file='doc.xml' path='/docs/prop[@name="AnnotationObject.ObjectAttachMode"]/*' />
        protected virtual AttachMode ObjectAttachMode {
            // Lets subclasses read the attach mode; the value is AttachState itself.
            get {
                return AttachState; 
            }
        }

        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.GetObjectAttachInfo"]/*' />
        protected virtual double[] GetObjectAttachInfo() {
            // Returns the array itself, not a copy, so callers that change it change the stored
            // offsets.
            return AttachOffsets; 
        }

        // These functions are generic so they encapsulate almost all
        // of the attributes of the object
        internal virtual object GetAttribute(StdAttr attr, int arx) {
            // The arx argument is ignored. The border sub-attributes and Attach, like any unlisted
            // attribute, read as null. Enable returns ObjectFlags boxed as ScaleMode.
            switch(attr) {
                case StdAttr.Color     : return BackgroundColor;
                case StdAttr.Visible   : return IsVisible;
                case StdAttr.Link      : return LinkObject;
                case StdAttr.Pattern   : return PatternValue;
                case StdAttr.Enable    : return ObjectFlags;
                case StdAttr.Border    : return BorderLine;
                case StdAttr.BorderColor:
                case StdAttr.BorderWidth:
                case StdAttr.BorderStyle:
                case StdAttr.Attach    :
                    return null;

                default: break;
            }
            return null;
        }

        /// <summary>
        /// Each value is unboxed to one exact type, so a value of another type throws
        /// InvalidCastException. The border sub-attributes write into the current BorderLine,
        /// Attach is ignored, and nothing is committed or invalidated.
        /// </summary>
        internal virtual void SetAttribute(StdAttr attr, int arx, object val) {
            switch(attr) {
                case StdAttr.Color     : BackgroundColor = (Color)val; return;
                case StdAttr.Visible   : IsVisible = (bool)val; return;
                case StdAttr.Link      : LinkObject = (Link)val; return;
                case StdAttr.Enable  : ObjectFlags = (ScaleMode)val; return;
                case StdAttr.Pattern   : PatternValue = (int)val; return;
                case StdAttr.BorderColor: BorderLine.Color = (Color)val; return;
                case StdAttr.Border    : BorderLine = (Line)val; return;
                case StdAttr.BorderWidth: BorderLine.Width = (int)val; return;
                case StdAttr.BorderStyle: BorderLine.Style = (DashStyle)val; return;
                case StdAttr.Attach    : return;
                default: break;
            }
        }

        // =====================================================================
        // This function returns the hit flags for the object if the object
        // was hit. The object is painted in black into a single white pixel
        // under the mouse cursor; a pixel left white denotes no hit
        internal virtual HitFlag HitTestByPixel(Point point) {
            // Bounds includes the highlight margin, so the early rejection also covers the handle
            // area.
            Rectangle rectBounds = Bounds;

            // Return WithoutHit if not visible
            if(!IsVisible) return HitFlag.NoHit;

            // Clip if bounding rect doesn't cover everything
            if(!rectBounds.Contains(point)) return HitFlag.NoHit;

            // Create new bitmap containing just the pixel of interest
            Bitmap bitmapHit = new Bitmap(1,1);
            // The single pixel starts white, so any painted colour changes it.
            bitmapHit.SetPixel(0, 0, Color.White);

            // Get a graphics interface
            Graphics graphics = Graphics.FromImage(bitmapHit);

            // Shifts drawing so the pixel under the point lands on the bitmap's only pixel.
            graphics.TranslateTransform(-point.X, -point.Y);
            
            IGraphicsEx gx = new GraphicsEx(graphics);

            int nPenWidth;

            // Check if the filling is set (transparent background)
            if(BackgroundColor != Color.Transparent) {
                // An opaque object can be hit anywhere inside it: black fill, with the real border
                // width.
                nPenWidth = BorderLine.Width;

                // To paint the body - use black color to hit
                FillBrush = new SolidBrush(Color.Black);
            }
            else {
                // Thick border to let a transparent object be hit
                nPenWidth = Math.Max(BorderLine.Width, 5);
                // A transparent object can be hit only on its outline, drawn at least 5 pixels
                // wide so thin lines can still be hit.
                FillBrush = new SolidBrush(Color.Transparent);
            }
            // The pen width chosen above is used for the black outline.
            BorderPen = new Pen(Color.Black, nPenWidth);

            // Now draw it all
            IntPaint(gx, true, SavedBounds);

            // The color should be set by now
            Color color = bitmapHit.GetPixel(0, 0);
            // Any channel below 255 means IntPaint drew over the pixel.
            bool fHit = color.R != 0xff || color.G != 0xff || color.B != 0xff;

            // Clean up the brushes and pens
            FillBrush.Dispose();   FillBrush = null;
            BorderPen.Dispose();   BorderPen = null;
            bitmapHit.Dispose();
            gx.Dispose();

            if (!fHit) return HitFlag.NoHit;

            // The hit code starts from a base value, and further bits are added when the move bit
            // and the modify bit are set.
            uint dwHitCode = 32;
            if ((ObjectFlags & ScaleMode.Scale1) == ScaleMode.Scale1)
                dwHitCode |= 17;
            if ((ObjectFlags & ScaleMode.Scale2) == ScaleMode.Scale2)
                dwHitCode |= 16384;

            return (HitFlag)(int)dwHitCode;
        }

        // This function returns hit flags for the resize handles if the
        // object is highlighted, or NoHit if none of the handles is hit
        internal virtual HitFlag HitTest(Point point) {

            // Handles count only for a visible, highlighted object with the Scale1 (AllowMove) bit
            // set.
            if(!IsVisible) return HitFlag.NoHit;
            if(!Highlighted) return HitFlag.NoHit;
            if((ObjectFlags & ScaleMode.Scale1) != ScaleMode.Scale1) return HitFlag.NoHit;
            
            // Define some variables
            Rectangle rcHit = Rectangle.Empty;
            // Half extents come from the raw ObjectRect, so a mirrored rectangle gives negative
            // steps and the walk below runs the other way.
            int halfWidth = (ObjectRect.Right - ObjectRect.Left) / 2;
            int halfHeight = (ObjectRect.Bottom - ObjectRect.Top) / 2;
            int diagonalDown = 4;
            int diagonalUp = 5;

            // A mirrored rectangle swaps the diagonals
            if ((halfWidth > 0 && halfHeight < 0) || (halfWidth < 0 && halfHeight > 0))
                SwapValues(ref diagonalDown, ref diagonalUp);

            // Create a hit zone around the top left vertex
            rcHit.Y = ObjectRect.Top - 3;
            rcHit.X = ObjectRect.Left - 3;
            // Each zone is a 6x6 square centered on a handle point.
            rcHit.Width = 6;
            rcHit.Height = 6;

            // Corner zones return a fixed code combined with the diagonal value chosen above; side
            // zones return fixed codes.
            if (rcHit.Contains(point)) 
                return (HitFlag)(1344 | diagonalDown);

            // Go around the handles clockwise
            rcHit.Offset(halfWidth, 0);
            // Zones are tested clockwise and the first match wins. On a tiny object the zones
            // overlap, so the earlier handle takes the point. For example, width 4 gives halfWidth
            // 2 with overlapping squares.
            if (rcHit.Contains(point)) 
                return (HitFlag)323;

            rcHit.Offset(halfWidth, 0);
            if (rcHit.Contains(point)) 
                return (HitFlag)(2368 | diagonalUp);

            rcHit.Offset(0, halfHeight);
            if (rcHit.Contains(point)) 
                return (HitFlag)2114;

            rcHit.Offset(0, halfHeight);
            if (rcHit.Contains(point)) 
                return (HitFlag)(2624 | diagonalDown);

            rcHit.Offset(-halfWidth, 0);
            if (rcHit.Contains(point)) 
                return (HitFlag)579;

            rcHit.Offset(-halfWidth, 0);
            if (rcHit.Contains(point)) 
                return (HitFlag)(1600 | diagonalUp);

            rcHit.Offset(0, -halfHeight);
            if (rcHit.Contains(point)) 
                return (HitFlag)1090;

            return HitFlag.NoHit;
        }

        /// <summary>
        /// The 4-pixel margin covers the handle squares, which reach 3 pixels past the edges.
        /// </summary>
        internal virtual Rectangle Bounds {
            get {
                // Get the rectangle
                Rectangle rect = DisplayBounds;

                // Leave room for the handles
                if(Highlighted)
                    rect.Inflate(4, 4);

                return rect;
            }
        }
        
        // Draw the annotation object
        internal virtual void DrawObject(IGraphicsEx gx) {
            // A hidden object draws nothing, not even its tracking frame.
            if(!IsVisible) return;

            object previousObject = null;
            bool objectSet = false;
            // The graphics' current object is set only when there is a link, a custom UI object or
            // an event on the owner; the previous one is restored at the end. OwnerCollection must
            // be set by then.
            if (LinkObject != null || customUIObject != null || OwnerCollection.HasEvent) {
                interactionData = OwnerCollection.FormatObjectIndex();
                previousObject = gx.CurrentObject;
                IUIObject useUIObject = (customUIObject == null) ? this : customUIObject;
                gx.CurrentObject = useUIObject;
                objectSet = true;
            }

            // The brush and pen exist only for this IntPaint call and are disposed right after, so
            // IntPaint must not keep them.
            FillBrush = CreateFillBrush();
            BorderPen = CreateBorderPen();
            // Painted at SavedBounds, so during a drag the object stays in its committed place and
            // the tracking frame shows the new one.
            IntPaint(gx, false, SavedBounds);
            FillBrush.Dispose(); 
            FillBrush = null;
            BorderPen.Dispose();
            BorderPen = null;

            // The object is being dragged: draw the tracking frame
            if (!ObjectRect.Equals(SavedBounds))
                DrawTrackingFrame(gx);

            if (objectSet)
                gx.CurrentObject = previousObject;
        }

        // Draw the tracking frame around the current object
        internal virtual void DrawTrackingFrame(IGraphicsEx gx) {
            if(!IsVisible) return;

            // Get the image rectangle and the container area
            Rectangle rectLogical = GetNormalizedBounds(ObjectRect);
            // HostContainer.Window is cast straight to Control, so a window of any other type
            // throws here.
            Control container = (Control)HostContainer.Window;
            Color clrFocus = container.BackColor;
            // The control's area in its own coordinates, with origin 0,0 and the size of its
            // Bounds.
            Rectangle rect = new Rectangle(0, 0, container.Bounds.Width, container.Bounds.Height);

            // Only the part of the frame inside the control is drawn; an empty overlap draws
            // nothing.
            Rectangle insideRect = Rectangle.Intersect(rectLogical, rect);
            if (GeometryUtils.IsDegenerate(insideRect))
                return;

            // Windows Vista and later: repaint and draw the frame directly
            if (Environment.OSVersion.Version.Major >= 6) {
                // On OS major version 6 or later the control is repainted at once and a plain
                // black rectangle is drawn instead of reversible lines.
                container.Refresh();
                gx.DrawRectangle(Pens.Black, rectLogical);
                return;
            }

            // ControlPaint.DrawReversibleLine works in screen coordinates, so the clipped
            // rectangle is converted first.
            insideRect = container.RectangleToScreen(insideRect);
            
            // XOR draw around this rectangle
            // Left Line
            if (rectLogical.X >= rect.X){
                // Each edge is drawn only when that edge of the object lies inside the control.
                // Reversible lines invert the pixels, so drawing the same frame again erases it.
                ControlPaint.DrawReversibleLine 
                    (new Point (insideRect.X, insideRect.Top),
                    new Point (insideRect.X, insideRect.Bottom ),
                    clrFocus);
            }
            // Right Line
            if (rectLogical.Right <= rect.Right){
                ControlPaint.DrawReversibleLine 
                    (new Point (insideRect.Right, insideRect.Top),
                    new Point (insideRect.Right, insideRect.Bottom ),
                    clrFocus);
            }
            // Top Line
            if (rectLogical.Y >= rect.Y){
                ControlPaint.DrawReversibleLine(
                  new Point(insideRect.Left, insideRect.Y),
                  new Point (insideRect.Right, insideRect.Y),
                  clrFocus);
            }
            // Bottom Line
            if (rectLogical.Bottom <= rect.Bottom){
                ControlPaint.DrawReversibleLine 
                    (new Point (insideRect.Left, insideRect.Bottom),
                    new Point (insideRect.Right, insideRect.Bottom ),
                    clrFocus);
            }
        }

        internal virtual void DrawSelectionHandles(IGraphicsEx gx) {
            // Handles sit on the normalized rectangle, even when ObjectRect is inverted.
            DrawHandles(gx, DisplayBounds);
        }

        /// <summary>
        /// Empty hook that subclasses can override to react to selection changes.
        /// </summary>
        internal virtual void OnSelectionChanged(bool selected) {
        }

        internal virtual bool IsHighlighted() {
            return Highlighted;
        }

        internal virtual void SetHighlighted(bool highlighted) {
            // Nothing to do when the state does not change, which avoids extra repaints.
            if (highlighted == Highlighted)
                return;

            // Invalidate the larger area before it shrinks
            if (Highlighted)
                Invalidate();
            // Switching off invalidates first, while Bounds still includes the margin; switching
            // on invalidates after, once the margin is included.
            Highlighted = highlighted;
            if (highlighted)
                Invalidate();
        }

        internal virtual bool IsInEditMode() {
            // The base class has no edit mode; subclasses can override this.
            return false;
        }

        internal void MoveBy(int xOffset, int yOffset, bool fRecommit) {
            // Unlike MoveByDelta and the Left/Top setters, this re-resolves the attach offsets
            // from the new position.
            MoveByReattach(xOffset, yOffset, fRecommit, true);
        }

        internal virtual void MoveByReattach(int xOffset, int yOffset, bool fRecommit, bool reAttach) {
            // Offsets are measured from the last committed bounds. Without recommit, repeated drag
            // calls replace each other instead of adding up: calls with 5 and then 8 leave an
            // offset of 8.
            ObjectRect = SavedBounds;

            // Update everything
            ObjectRect.Offset(xOffset, yOffset);
            if(fRecommit) CommitBounds(reAttach);
        }

        internal virtual void MoveByDelta(int xOffset, int yOffset) {
            // Commits the move while keeping the existing attach offsets.
            MoveByReattach(xOffset, yOffset, true, false);
        }

        internal void ResizeBy(int dx, int dy, bool fRecommit, HitFlag dwHit) {
            // Commits with re-attach, so the attach offsets follow the resized bounds.
            ResizeByHit(dx, dy, fRecommit, dwHit, true);
        }

        internal virtual void ResizeByHit(int dx, int dy, bool fRecommit, HitFlag dwHit, bool reAttach) {

            ObjectRect = SavedBounds;

            // Update the rectangle
            if((dwHit & HitFlag.SizeLeft) == HitFlag.SizeLeft) {
                // The left edge moves and the right edge stays put. Example: X 20, Width 100 with
                // dx 10 gives X 30, Width 90.
                ObjectRect.X += dx;
                ObjectRect.Width -= dx;
            }
            if((dwHit & HitFlag.SizeUp) == HitFlag.SizeUp) {
                // The top edge moves by dy and the height shrinks by the same amount, so the
                // bottom edge stays.
                ObjectRect.Y += dy;
                ObjectRect.Height -= dy;
            }
            if((dwHit & HitFlag.SizeRight) == HitFlag.SizeRight) {
                ObjectRect.Width += dx;
            }
            if((dwHit & HitFlag.SizeDown) == HitFlag.SizeDown) {
                // Flags combine, so a corner flag that has both SizeRight and SizeDown changes
                // both extents.
                ObjectRect.Height += dy;
            }
            if(fRecommit) 
              CommitBounds(reAttach);
        }

        // Mirror the object bounds
        internal virtual void TransposeBounds(bool fHorizontal, int coord) {
            // With a coordinate, each edge x becomes coord - x; coord 200 maps edges 20..60 to
            // 140..180. With -1 the edges swap in place.
            Rectangle rc = ObjectRect;

            if(!fHorizontal) {
                // Left-Right
                if (coord != -1) 
                    ObjectRect = Rectangle.FromLTRB(coord - rc.Right, rc.Top, coord - rc.Left, rc.Bottom);
                else 
                    ObjectRect = Rectangle.FromLTRB(rc.Right, rc.Top, rc.Left, rc.Bottom);
            } 
            else {
                // Top-Bottom
                if (coord != -1) 
                    ObjectRect = Rectangle.FromLTRB(rc.Left, coord - rc.Bottom, rc.Right, coord - rc.Top);
                else 
                    ObjectRect = Rectangle.FromLTRB(rc.Left, rc.Bottom, rc.Right, rc.Top);
            }

            // COMMIT
            ReattachBounds();
        }
		
        internal virtual void TransformBounds(bool fClockWise, Point ptCenter) {
            
            #region Compute the center of the object - if not supplied

            // Rounded center; Left 10 and Right 21 give 16.
            if (ptCenter.IsEmpty) {
                ptCenter.X = (ObjectRect.Left + ObjectRect.Right + 1) / 2;
                ptCenter.Y = (ObjectRect.Top + ObjectRect.Bottom + 1) / 2;
            } 
            // Moves the center to the origin so the rotation is a simple swap of coordinates.
            ObjectRect.Offset(-ptCenter.X, -ptCenter.Y);

            #endregion
		
            #region Do the rotation

            if (fClockWise) {
                // Clockwise on a y-down screen maps (x, y) to (-y, x). Example: edges -10,-5,10,5
                // become left 5, top -10, right -5, bottom 10, so width -10 and height 20.
                ObjectRect = Rectangle.FromLTRB(
                    -ObjectRect.Top,
                    ObjectRect.Left,
                    -ObjectRect.Bottom,
                    ObjectRect.Right
                );
            }
            else {
                ObjectRect = Rectangle.FromLTRB(
                    ObjectRect.Top,
                    -ObjectRect.Left,
                    ObjectRect.Bottom,
                    -ObjectRect.Right
                );
            }
            #endregion
			
            #region Move the object back around the center and commit it

            // Moves the rectangle back around the same center and commits with re-attach.
            ObjectRect.Offset(ptCenter.X, ptCenter.Y);
            ReattachBounds();
            #endregion
        }

        internal virtual void SetBounds(Rectangle rc, bool fRefresh) {
            ObjectRect = rc;
            // Without the refresh flag only ObjectRect changes, so the committed and display
            // copies keep the old bounds.
            if(fRefresh) CommitBounds(true);
        }

        internal virtual Rectangle Rectangle {
            get {
                // The committed, unnormalized bounds, not the live ObjectRect.
                return SavedBounds;
            }
        }

        /// <summary>
        /// Does nothing without a host container.
        /// </summary>
        internal virtual void Invalidate() {
            Rectangle rect;

            // Check if any activities have been reported for this control
            if(HostContainer != null) {

                // Invalidate bounding rectangle
                rect = Bounds;
                // Grows the repaint area by the border width on each side, so thick borders
                // outside Bounds are repainted too.
                rect.Inflate(BorderLine.Width, BorderLine.Width);
                HostContainer.Invalidate(rect);
            }
        }

        internal virtual bool ApplyResize(Point relativeStart, Point relativeCurrStart) {
            // Saved so that RestoreBackup can undo this call.
            PreviousBounds = ObjectRect;
            // The change is reported even when a drag in progress makes the method leave
            // ObjectRect alone.
            bool changed = relativeStart.X != relativeCurrStart.X || relativeStart.Y != relativeCurrStart.Y;

            // The object is being moved or resized: leave it alone
            if (!ObjectRect.Equals(SavedBounds))
                return changed;

            // No attach: simple scaling
            if (AttachState == AttachMode.None) {
                if (changed) {
                    // Without attach, GeometryUtils.ScaleRectangle rescales the rectangle from the
                    // two points, and the result is committed without resolving offsets.
                    GeometryUtils.ScaleRectangle(ref ObjectRect, relativeStart, relativeCurrStart);
                    CommitBounds(false);
                }
                return changed;
            }

            // Place the object on its attach position
            ObjectRect = ApplyAttachOffsets(ObjectRect);

            // Point attach with a change rescales both sides by the X ratio, which keeps the
            // aspect, about the placed center. Example: 100x50 with start.X 300 and current.X 200
            // gives 150x75. Elastic attach is sized by its corners alone.
            if (changed && AttachState != AttachMode.Elastic) {
                // Scale keeping the aspect ratio, recenter it
                int tempWidth = (ObjectRect.Width * relativeStart.X) / relativeCurrStart.X;
                int tempHeight = (ObjectRect.Height * relativeStart.X) / relativeCurrStart.X;

                int cX = (ObjectRect.Right + ObjectRect.Left) / 2;
                int cY = (ObjectRect.Bottom + ObjectRect.Top) / 2;

                ObjectRect.X = cX - tempWidth / 2;
                ObjectRect.Width = tempWidth;
                ObjectRect.Y = cY - tempHeight / 2;
                ObjectRect.Height = tempHeight;
            }

            // Update 
            CommitBounds(false);
            // Committing without re-attach keeps the stored offsets as the reference for the next
            // resize.
            return changed;
        }

        internal virtual void RestoreBackup() {
            // Puts back the bounds saved by ApplyResize in all three copies; the attach offsets
            // are not touched.
            SavedBounds = ObjectRect = PreviousBounds;
            DisplayBounds = GetNormalizedBounds(ObjectRect);
        }

        internal virtual AttachMode AttachedPosition {
            get {
                // Returns AttachState itself, with no resolution.
                return AttachState;
            }
        }

        // Set the collection
        internal virtual void SetOwner(Annotations collection) {
            // A null collection also clears HostContainer. An existing link is bound again so it
            // follows the new host.
            OwnerCollection = collection;
            if(collection != null)
                HostContainer = collection.Container;
            else HostContainer = null;
            if(LinkObject != null)
                LinkObject.Init(this, HostContainer as ILinkHost);
        }

        internal virtual HitFlag GetHitFlag(int nID, int nABC) {
            // By default no ID gives a hit flag.
            return HitFlag.NoHit;
        }

        internal virtual int CustomCommand(object controlContext, object objectContext, 
            AnnObjCustCmd nCustomId){
            // -1 reports that the base class handles no custom command.
            return -1; 
        }
        
        void IPersistable.Serialize(bool saving, IPersistBase pers) {
            // Forwards to the protected virtual method so subclasses can add their own fields.
            Serialize(saving, pers);
        }

        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Serialize"]/*' />
        protected virtual void Serialize(bool saving, IPersistBase pers) {
            // One code path serves both directions: each pers.Serialize call returns the value to
            // keep, either the current one when saving or the stored one when loading.
            GeometryUtils.SerializeBounds(saving, pers, String.Empty, ref ObjectRect);
            // The mode is handled before the offsets, so when loading it decides whether
            // LogicalPosition is read at all.
            this.AttachState = (AttachMode)pers.Serialize("Attached",
                this.AttachState, AttachMode.None);
            if (AttachState != AttachMode.None) {
                // When loading, a zero-length array is passed as the current value before the
                // stored offsets are read.
                if (!saving)
                    this.AttachOffsets = new double[0];
                this.AttachOffsets = (double[])pers.Serialize("LogicalPosition",
                    AttachOffsets, null, ObjFlags.CameraDepend);
            } else
                this.AttachOffsets = null;
            pers.Serialize("BackColor", ref BackgroundColor);
            this.BorderLine = (Line)pers.Serialize("Border", 
                this.BorderLine, null, 0);
            this.ObjectFlags = (ScaleMode)pers.Serialize("Enable",
                this.ObjectFlags, ScaleMode.Scale1 | ScaleMode.Scale2);
            this.LinkObject = (Link)pers.Serialize("Link", this.LinkObject, 
                null, 0);
            pers.Serialize("Visible", ref this.IsVisible, true);
            pers.Serialize("PaintBefore", ref this.PaintFirst,false);
            pers.Serialize("PlotAreaOnly", ref this.ClipToPlotArea,false);
            this.AnchorValue = (AnchorStyles)pers.Serialize("Anchor",
                this.AnchorValue, AnchorStyles.Top | AnchorStyles.Left);
            this.HorizontalAttach = (StringAlignment)pers.Serialize("AttachHorizontal",
                this.HorizontalAttach, StringAlignment.Center);
            this.VerticalAttach = (StringAlignment)pers.Serialize("AttachVertical",
                this.VerticalAttach, StringAlignment.Center);
            // After loading, the bounds are committed again. With an attach mode and a host
            // present, this recomputes the offsets from the loaded bounds, replacing the loaded
            // ones.
            if (!saving)
                ReattachBounds();
        }
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Dispose"]/*' />
        public void Dispose() {
            // Only the brush and pen are released; Link and BorderLine are left alone.
            Dispose(true);
        }
        /// <include file='doc.xml' path='/docs/func[@name="AnnotationObject.Dispose_2"]/*' />
        protected virtual void Dispose(bool disposing) {
            // These are normally already null after drawing; only a paint that threw leaves them
            // set.
            if(this.FillBrush != null)
                this.FillBrush.Dispose();
            if(this.BorderPen != null)
                this.BorderPen.Dispose();
        }

        
        #region IUIObject implementation
        
        HitType IHitTestElement.HitType {
            get {
                // Marks this element as an annotation for hit-test consumers.
                return HitType.Annotation;
            }
        }

        object IHitTestElement.ContextData {
            get {
                return null;
            }
        }

        /// <summary>
        /// A custom UI object answers every value. Otherwise UIClick returns the link, or, when the
        /// owner has an event, a new postback link on each call; UIValue.Object returns the owner
        /// collection.
        /// </summary>
        object IUIObject.GetValue(UIValue uiv) {
            Link link;
            if (this.customUIObject != null) {
                return customUIObject.GetValue(uiv);
            }
            switch (uiv) {
                case UIValue.UIClick:
                    if (this.LinkObject != null) return this.LinkObject;
                    if (OwnerCollection.HasEvent) {
                        link = new Link();
                        link.Init(this, HostContainer as ILinkHost);
                        link.PostBack = true;
                        return link;
                    }
                    // Reached only when LinkObject is null, so this returns null.
                    return this.LinkObject;
                case UIValue.Object : 
                    return OwnerCollection;
            }
            return null;
        }

        int IUIObject.GetCommandMenu() {
            // -1 means this object has no command menu.
            return -1;
        }

        string IUIObject.GetString(UIString uis) {
            if (this.customUIObject != null) {
                return customUIObject.GetString(uis);
            }
            switch (uis) {
                case UIString.Label:
                    // The label is the index text captured on the last draw, so it is null before
                    // the first draw.
                    return this.interactionData;
            }
            return null;
        }

        bool IUIObject.MouseTrack(int x, int y) {
            // Mouse tracking is never claimed.
            return false;
        }

        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool stop) {
            // Command ID -1 raises the owner's click event for this object and stops further
            // handling.
            if (e.nID == -1) {
                OwnerCollection.OnClick(new AnnotationEventArgs(this));
                stop = true;
            }
        }
        #endregion
    }
    #endregion
}
