/*
 * Draws a text annotation as a rounded rectangle that has either a triangular tail cut from the
 * corner named by TailCorner or, when UseArrow is set, a separate straight line ending in an arrow
 * cap. TextRect, SizeToFit and the path builder (the private IntPaint with GetPoints and
 * BalloonArc) share one geometry: the tail takes 1/TailFactor of the width and height, and the
 * corners are arcs of CornerRadius. m_arrowPoint holds the arrow tip in X,Y and a base point near
 * the balloon in Right,Bottom. The editing overrides either recompute that base through
 * UpdateArrowPosition or offset the whole rectangle, and Serialize stores only the tip.
 */
#region << Using >>

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
#endregion


namespace DravoTec.WinForms.Annotation
{
    #region << AnnotationBalloon >>
    ///
    /// <summary>
    /// AnnotationBalloon class
    /// </summary>
    public sealed class AnnotationBalloon : AnnotationText
    {

		#region << Public Methods >>

        ///
        /// <summary>
        /// Initialise the AnnotationBalloon.
        /// </summary>
        public AnnotationBalloon()
        {
            // These defaults match the defaults Serialize passes, so a new balloon and a loaded
            // one without these keys get the same shape.
            m_tailFactor = 12;
            m_cornerRadius = 5;
            m_shadow = 3;
            m_arrowPoint.X = 0;
            m_arrowPoint.Y = 0;
            m_tailCorner = BalloonTailCorner.TopLeft;
            // A filled 5 by 5 cap, drawn at the arrow tip once UseArrow is turned on.
            m_arrowCap = new SerializableArrowCap(new AdjustableArrowCap(5.0f, 5.0f, true));
            // Returns at once here, because m_useArrow is still false for a new instance.
            UpdateArrowPosition();
            m_useArrow = false;
        }
        ///
        /// <summary>
        /// Gets or sets the divisor that sizes the tail relative to the balloon bounds.
        /// </summary>
        public int TailFactor
        {
            get
            {
                return m_tailFactor;
            }
            set
            {
                m_tailFactor = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public int CornerRadius
        {
            get
            {
                return m_cornerRadius;
            }
            set
            {
                m_cornerRadius = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the size, in pixels, of the shadow.
        /// </summary>
        public int Shadow
        {
            get
            {
                return m_shadow;
            }
            set
            {
                m_shadow = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the x-coordinate of the arrow's tip (the tip farthest from the speech bubble).
        /// </summary>
        public int ArrowX
        {
            get
            {
                return m_arrowPoint.X;
            }
            set
            {
                m_arrowPoint.X = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the y-coordinate of the arrow's tip (the tip farthest from the speech bubble).
        /// </summary>
        public int ArrowY
        {
            get
            {
                return m_arrowPoint.Y;
            }
            set
            {
                m_arrowPoint.Y = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets bubble orientation.
        /// </summary>
        public BalloonTailCorner TailCorner
        {
            get
            {
                return m_tailCorner;
            }
            set
            {
                m_tailCorner = value;
            }
        }

        ///
        /// <summary>
        /// Gets or sets the the shape of the balloon arrow.
        /// </summary>
        public AdjustableArrowCap ArrowCap
        {
            get
            {
                // The cap is kept wrapped in a SerializableArrowCap, the form Serialize reads and
                // writes, so the setter wraps each new value.
                return m_arrowCap.arrowCap;
            }
            set
            {
                m_arrowCap = new SerializableArrowCap(value);
            }
        }

        ///
        /// <summary>
        /// Gets or sets whether the balloon arrow is visible.
        /// </summary>
        public bool UseArrow
        {
            get { return m_useArrow; }
            set
            {
                m_useArrow = value;
            }
        }

		#endregion

		#region << Protected Methods >>
        ///
        /// <summary>
        /// Gets the rectangle where the text will be drawn.
        /// </summary>
        /// <value>The text rectangle.</value>
        protected override Rectangle TextRect
        {
            get
            {
                // Removes the border and the shadow margin first, then the tail and the corner
                // radius, so that text stays inside the filled body.
                Rectangle r = ObjectRect;
                GeometryUtils.InflateBySign(ref r, -BorderLine.Width, -BorderLine.Width);
                GeometryUtils.InflateBySign(ref r, -m_shadow, -m_shadow);
                r = GetNormalizedBounds(r);

                #region << Check for tail deviation >>
                // Integer division by m_tailFactor, so a TailFactor of 0 throws. With a width of
                // 120 and a factor of 12, 10 pixels are taken off.
                if (!m_useArrow)
                {
                    int deviationX = r.Width / m_tailFactor;
                    int deviationY = r.Height / m_tailFactor;

                    r.Width -= deviationX;
                    r.Height -= deviationY;

                    // The origin moves only when the tail sits on the left or top edge. For a
                    // right or bottom tail, shrinking the size alone keeps the text off the tail.
                    switch (m_tailCorner)
                    {
                        case BalloonTailCorner.TopLeft:
                            r.X += deviationX;
                            r.Y += deviationY;
                            break;

                        case BalloonTailCorner.TopRight:
                            r.Y += deviationY;
                            break;

                        case BalloonTailCorner.BottomRight:
                            break;

                        case BalloonTailCorner.BottomLeft:
                            r.X += deviationX;
                            break;
                    }
                }
                #endregion

                // Keeps text clear of the rounded corners, one pixel less than the radius.
                GeometryUtils.InflateBySign(ref r, -(m_cornerRadius - 1), -(m_cornerRadius - 1));

                return r;
            }
        }
        ///
        /// <summary>
        /// Commit position.
        /// </summary>
        protected override void CommitBounds(bool fromAttach)
        {
            base.CommitBounds(fromAttach);
            // Arrow mode keeps its base point tied to the balloon corner, so the base is
            // recomputed whenever the bounds are committed.
            UpdateArrowPosition();
        }

        ///
        /// <summary>
        /// INTERNAL: Paints the AnnotationBalloon for the given Graphics object.
        /// </summary>
        /// <param name="gx">The graphics device.</param>
        /// <param name="hitTest">whether this is for a hit test.</param>
        /// <param name="r">A rectangle that is valid for client coordinates.</param>
        protected override void IntPaint(
            IGraphicsEx gx,
            bool hitTest, Rectangle r)
        {
            /* draw arrow */
            if (m_useArrow)
            {
                // The arrow is drawn from the base (Right,Bottom) to the tip (Left,Top), so the
                // end cap lands on the tip.
                if (m_arrowCap != null)
                    BorderPen.CustomEndCap = m_arrowCap.arrowCap;
                gx.DrawLine(BorderPen, m_arrowPoint.Right, m_arrowPoint.Bottom,
                    m_arrowPoint.Left, m_arrowPoint.Top);
                // Resets the shared BorderPen so the outline drawn below gets no arrow cap.
                BorderPen.EndCap = LineCap.NoAnchor;
            }

            // The shadow margin comes off the body here, and the shadow is then drawn offset by
            // the same amount into that margin.
            GeometryUtils.InflateBySign(ref r, -m_shadow, -m_shadow);
            r = GetNormalizedBounds(r);

            /* draw shadow */
            if (!hitTest && m_shadow > 0 && BackgroundColor != Color.Transparent)
            {
                // Half-transparent black. The shadow is skipped in hit tests, when the shadow is
                // 0, and when the background is transparent.
                Color c = Color.FromArgb(128, 0, 0, 0);
                Brush shadowBrush = new SolidBrush(c);
                IntPaint(gx, shadowBrush, null,
                    new Rectangle(r.X + m_shadow, r.Y + m_shadow, r.Width, r.Height),
                    m_cornerRadius, m_cornerRadius);
                shadowBrush.Dispose();
            }

            /* draw shape */
            IntPaint(gx, FillBrush, BorderPen,
                r, m_cornerRadius, m_cornerRadius);

            /* draw text */
            if (!hitTest && TextContent != null)
            {
                PaintText(gx);
            }
        }
        ///
        /// <summary>
        /// Resize the balloon
        /// </summary>
        protected override void SizeToFit(Graphics g)
        {
            // Base sizing fits the text. The margins that TextRect takes off are then added back
            // in the reverse order.
            base.SizeToFit(g);

            Rectangle r = ObjectRect;
            GeometryUtils.InflateBySign(ref r, m_cornerRadius, m_cornerRadius);
            GeometryUtils.InflateBySign(ref r, m_shadow, m_shadow);

            if (!m_useArrow)
            {
                // Undoes TextRect's cut of width/TailFactor. For example, 110 * 12 / 11 = 120, and
                // 120 - 120/12 gives back 110.
                r.Width = (int)Math.Ceiling(
                    r.Width * ((double)m_tailFactor / (m_tailFactor - 1)));
                r.Height = (int)Math.Ceiling(
                    r.Height * ((double)m_tailFactor / (m_tailFactor - 1)));
            }

            ObjectRect = r;
            // Commits the new bounds, which also moves the arrow base.
            CommitBounds(false);
        }

        #region << editing support >>

        ///
        /// <summary>
        /// Invalidates the balloon and, when visible, its arrow.
        /// </summary>
        internal override void Invalidate()
        {
            base.Invalidate();
            // Without an arrow, the base invalidation is enough. With one, the arrow rectangle is
            // invalidated as well.
            if (!m_useArrow)
                return;
            if (HostContainer != null)
                HostContainer.Invalidate(this.m_arrowPoint);
        }

        internal override bool ApplyResize(
            System.Drawing.Point currAbsolute,
            System.Drawing.Point currClient)
        {
            // Saves the values this method scales, so RestoreBackup can return to them if the
            // resize is rolled back.
            m_tempCapHeight = m_cornerRadius;
            m_tempShadow = m_shadow;
            m_tempArrowRect = m_arrowPoint;

            if (base.ApplyResize(currAbsolute, currClient))
            {
                // Multiplies before dividing to keep precision in integer math. For example, a
                // radius of 5 with ratio 200/100 becomes 10.
                m_cornerRadius = m_cornerRadius * currAbsolute.Y / currClient.Y;
                m_shadow = m_shadow * currAbsolute.Y / currClient.Y;

                int newTempArrowCoord =
                    m_arrowPoint.X * currAbsolute.X / currClient.X;
                // Width drops by exactly as much as X grows, so Right (the arrow base) stays where
                // it was and only the tip scales.
                int areaChanged = newTempArrowCoord - m_arrowPoint.X;
                m_arrowPoint.X = newTempArrowCoord;
                m_arrowPoint.Width -= areaChanged;

                newTempArrowCoord =
                    m_arrowPoint.Y * currAbsolute.Y / currClient.Y;
                areaChanged = newTempArrowCoord - m_arrowPoint.Y;
                m_arrowPoint.Y = newTempArrowCoord;
                m_arrowPoint.Height -= areaChanged;

                return true;
            }
            else
            {
                return false;
            }
        }

        internal override void RestoreBackup()
        {
            // Restores the fields saved by ApplyResize before the base restores its own state.
            m_cornerRadius = m_tempCapHeight;
            m_shadow = m_tempShadow;
            m_arrowPoint = m_tempArrowRect;
            base.RestoreBackup();
        }

        internal override void MoveByReattach(
            int deltaX, int deltaY, bool hasArrow, bool isProportional)
        {
            base.MoveByReattach(deltaX, deltaY, hasArrow, isProportional);

            // A move that carries the arrow along keeps the arrow's current rectangle. Otherwise
            // the base is re-tied to the moved body.
            if (!hasArrow)
            {
                UpdateArrowPosition();
            }
        }

        internal override void MoveByDelta(int deltaW, int deltaH)
        {
            base.MoveByDelta(deltaW, deltaH);
            // Shifts tip and base together, so the whole arrow moves with the balloon.
            m_arrowPoint.Offset(deltaW, deltaH);
        }

        internal override void ResizeByHit(
            int deltaX, int deltaY, bool isProportional,
            HitFlag dir, bool isReversed)
        {
            base.ResizeByHit(deltaX, deltaY,
                isProportional, dir, isReversed);

            // A free resize only needs the arrow base re-tied to the new corner.
            if (!isProportional)
            {
                UpdateArrowPosition();
                return;
            }

            if (m_useArrow)
                return;

            // In a proportional resize in tail mode, negative width or height means the rectangle
            // was flipped, so the tail corner is mirrored to match. For example, width below 0
            // with height 0 or more gives TopRight.
            if (ObjectRect.Width >= 0)
                m_tailCorner = ObjectRect.Height >= 0 ?
                    BalloonTailCorner.TopLeft : BalloonTailCorner.BottomLeft;
            else
                m_tailCorner = ObjectRect.Height >= 0 ?
                    BalloonTailCorner.TopRight : BalloonTailCorner.BottomRight;
        }

        internal override void TransformBounds(bool ccw, Point c)
        {
            base.TransformBounds(ccw, c);

            // Rotates the tail corner by one step modulo the corner count, with BottomLeft as the
            // last value. Clockwise adds count - 1 so the value never goes negative: TopLeft goes
            // to (0 + 4 - 1) % 4, which is 3.
            if (ccw)
                m_tailCorner = (BalloonTailCorner)
                    (((int)(m_tailCorner) + 1) % (int)(BalloonTailCorner.BottomLeft + 1));
            else
                m_tailCorner = (BalloonTailCorner)
                    (((int)(m_tailCorner) + (int)(BalloonTailCorner.BottomLeft + 1) - 1) %
                    (int)(BalloonTailCorner.BottomLeft + 1));
            UpdateArrowPosition();
        }

        internal override void TransposeBounds(
            bool horizontalOrVertical, int deltaC)
        {
            base.TransposeBounds(horizontalOrVertical, deltaC);
            // True mirrors top to bottom and false mirrors left to right, so the tail follows the
            // flipped body.
            switch (m_tailCorner)
            {
                case BalloonTailCorner.TopLeft:
                    m_tailCorner =
                        horizontalOrVertical ? BalloonTailCorner.BottomLeft :
                        BalloonTailCorner.TopRight;
                    break;

                case BalloonTailCorner.TopRight:
                    m_tailCorner =
                        horizontalOrVertical ? BalloonTailCorner.BottomRight :
                        BalloonTailCorner.TopLeft;
                    break;

                case BalloonTailCorner.BottomRight:
                    m_tailCorner =
                        horizontalOrVertical ? BalloonTailCorner.TopRight :
                        BalloonTailCorner.BottomLeft;
                    break;

                case BalloonTailCorner.BottomLeft:
                    m_tailCorner =
                        horizontalOrVertical ? BalloonTailCorner.TopLeft :
                        BalloonTailCorner.BottomRight;
                    break;
            }
            UpdateArrowPosition();
        }

        internal override void SetBounds(Rectangle r,
            bool proportional)
        {
            base.SetBounds(r, proportional);
            // As in ResizeByHit, only the non-proportional case re-ties the arrow base.
            if (!proportional)
            {
                UpdateArrowPosition();
            }
        }

        #endregion

        internal override Rectangle Bounds
        {
            get
            {
                Rectangle r = base.Bounds;
                if (m_useArrow)
                {
                    // The arrow rectangle may have negative width or height, so it is normalized
                    // before the union.
                    Rectangle arrowBounds = GetNormalizedBounds(m_arrowPoint);
                    r = Rectangle.Union(r, arrowBounds);
                    // Grows the bounds by the cap size, because the cap drawn at the tip extends
                    // past the line's own rectangle.
                    if (m_arrowCap != null)
                        r.Inflate((int)m_arrowCap.arrowCap.Width,
                            (int)m_arrowCap.arrowCap.Height);
                }
                return r;
            }
        }

		#endregion
		
		#region << Private Methods >>

        /// <summary>
        /// Builds one closed path: in tail mode the three tail points come first (GetPoints also
        /// shrinks r away from the tail), then the corner arcs go clockwise. It fills with b and
        /// outlines with p, and either may be null.
        /// </summary>
        void IntPaint(IGraphicsEx gx, Brush b, Pen p, Rectangle r,
            int capWidth, int capHeight)
        {
            GraphicsPath gp = new GraphicsPath();

            gp.StartFigure();

            if (!m_useArrow)
            {
                Point[] points = GetPoints(ref r);

                for (int i = 1; i < points.Length; i++)
                {
                    gp.AddLine(points[i - 1], points[i]);
                }
            }

            // The caps are indexed top-left, top-right, bottom-right, bottom-left, with start
            // angles 180, 270, 0 and 90. The TailCorner values must follow the same order for the
            // loop below.
            AnnotationBalloon.BalloonArc[] caps =
                new AnnotationBalloon.BalloonArc[]
            { 
            	new AnnotationBalloon.BalloonArc(r.Left, r.Top, capWidth 
				* 2, capHeight * 2, 180, 90),
                new AnnotationBalloon.BalloonArc(r.Right - 2 * 
				capWidth, r.Top, capWidth * 2, capHeight * 2, 270, 90),
                new AnnotationBalloon.BalloonArc(r.Right - 
				capWidth * 2, r.Bottom - capHeight * 2, capWidth * 2, 
				capHeight * 2, 0, 90),
                new AnnotationBalloon.BalloonArc(r.Left, r.Bottom - 
				capHeight * 2, capWidth * 2, capHeight * 2, 90, 90)
            };

            // t is incremented before use, so in tail mode the three corners after the tail corner
            // are added and the tail corner is skipped. For caps index 2 that gives 3, 0, 1. In
            // arrow mode all four are added, starting at top-right.
            int count = m_useArrow ? 4 : 3;
            int t = m_useArrow ? 0 : (int)m_tailCorner;
            for (int i = 0; i < count; i++)
            {
                t = (t + 1) % 4;
                caps[t].AppendSegment(gp);
            }

            // Closing the figure joins the last arc back to the first tail point, or to the first
            // arc in arrow mode.
            gp.CloseFigure();

            if (b != null)
            {
                gx.FillPath(b, gp);
            }

            if (p != null)
            {
                gx.DrawPath(p, gp);
            }

            gp.Dispose();
        }



        /// <summary>
        /// Returns the tail triangle as a point on one edge, the outer corner, and a point on the
        /// other edge. It cuts r by width/TailFactor and height/TailFactor away from the tail
        /// corner.
        /// </summary>
        Point[] GetPoints(ref Rectangle r)
        {
            int halfCapX;
            int halfCapY;
            int siding;

            // The sign of the width and height decides the direction of the radius offsets, so the
            // edge points move inward even for flipped rectangles.
            if (r.Width < 0)
                siding = -1;
            else
                siding = 1;

            halfCapX = m_cornerRadius * siding;

            if (r.Height < 0)
                siding = -1;
            else
                siding = 1;

            halfCapY = m_cornerRadius * siding;

            int shiftX = (r.Right - r.Left) / m_tailFactor;
            int shiftY = (r.Bottom - r.Top) / m_tailFactor;

            Point[] points = new Point[3];
            switch (m_tailCorner)
            {
                case BalloonTailCorner.TopLeft:

                    // Example: r (0,0,120,60), factor 12, radius 5. The tip is (0,0), r becomes
                    // (10,5,110,55), and the edge points are (10,10) and (15,5).
                    points[1].X = r.Left;
                    points[1].Y = r.Top;
                    r.X += shiftX;
                    r.Width -= shiftX;
                    r.Y += shiftY;
                    r.Height -= shiftY;
                    points[0].X = r.Left;
                    points[0].Y = r.Top + halfCapY;
                    points[2].X = r.Left + halfCapX;
                    points[2].Y = r.Top;

                    break;

                case BalloonTailCorner.TopRight:

                    points[1].X = r.Right;
                    points[1].Y = r.Top;
                    r.Width -= shiftX;
                    r.Y += shiftY;
                    r.Height -= shiftY;
                    points[2].X = r.Right;
                    points[2].Y = r.Top + halfCapY;
                    points[0].X = r.Right - halfCapX;
                    points[0].Y = r.Top;

                    break;

                case BalloonTailCorner.BottomLeft:
                    points[1].X = r.Left;
                    points[1].Y = r.Bottom;
                    r.X += shiftX;
                    r.Width -= shiftX;
                    r.Height -= shiftY;
                    points[2].X = r.Left;
                    points[2].Y = r.Bottom - halfCapY;
                    points[0].X = r.Left + halfCapX;
                    points[0].Y = r.Bottom;
                    break;

                case BalloonTailCorner.BottomRight:
                default:

                    points[1].X = r.Right;
                    points[1].Y = r.Bottom;
                    r.Width -= shiftX;
                    r.Height -= shiftY;
                    points[0].X = r.Right;
                    points[0].Y = r.Bottom - halfCapY;
                    points[2].X = r.Right - halfCapX;
                    points[2].Y = r.Bottom;

                    break;
            }
            return points;
        }

        #region << Load / save >>

        ///
        /// <summary>
        /// INTERNAL: Serializes the content of the AnnotationBalloon to or from
        /// persistant storage.
        /// </summary>
        /// <param name="saving">Determines if it is save or load operation.</param>
        /// <param name="pers">The persistor abstraction to serialize the information to.</param>
        protected override void Serialize(bool saving, IPersistBase pers)
        {
            int x = 0, y = 0;

            // The base is serialized first, so ObjectRect is already loaded when
            // UpdateArrowPosition runs below.
            base.Serialize(saving, pers);

            pers.Serialize("TailFactor", ref m_tailFactor, 12);

            pers.Serialize("CornerRadius", ref m_cornerRadius, 5);

            pers.Serialize("Shadow", ref m_shadow, 3);

            pers.Serialize("UseArrow", ref m_useArrow, false);

            // TailCorner is exchanged through the return value rather than by ref, and it must be
            // loaded before UpdateArrowPosition uses it.
            m_tailCorner = (BalloonTailCorner)pers.Serialize(
                "TailCorner", m_tailCorner, BalloonTailCorner.TopLeft);

            // Only the tip goes through locals and storage. The arrow's width and height are
            // recomputed after loading.
            if (saving)
            {
                x = m_arrowPoint.X;
                y = m_arrowPoint.Y;
            }

            pers.Serialize("ArrowX", ref x, 0);

            pers.Serialize("ArrowY", ref y, 0);

            if (!saving)
            {
                m_arrowPoint.X = x;
                m_arrowPoint.Y = y;

                // Runs after UseArrow, TailCorner and the tip are loaded, which the base-point
                // calculation depends on.
                UpdateArrowPosition();
            }

            // Written last, with null as its default.
            m_arrowCap = (SerializableArrowCap)pers.Serialize(
                "ArrowCap", m_arrowCap, null, 0);
        }

        #endregion

		#endregion

		#region << Private Struct >>

		/// <summary>
		/// One quarter-circle corner of the balloon outline, kept until the path is built so
		/// corners can be skipped or reordered.
		/// </summary>
		struct BalloonArc
		{
			Rectangle m_rect;
			int m_startAngle, m_sweepAngle;

			public BalloonArc(int x, int y, int width, int height, int startAngle, int sweepAngle)
			{
				m_rect = new Rectangle(x, y, width, height);
				this.m_startAngle = startAngle;
				this.m_sweepAngle = sweepAngle;
			}

			public void AppendSegment(GraphicsPath gp)
			{
				// A zero width or height (for example a CornerRadius of 0) adds a single-point
				// line instead of an arc, so the path still passes through that corner.
				if ((m_rect.Width != 0) && (m_rect.Height != 0)) 
					gp.AddArc(m_rect, m_startAngle, m_sweepAngle);
				else 
					gp.AddLine(m_rect.Location, m_rect.Location);
			}
		}

		#endregion

		#region << Private Methods >>

        /// <summary>
        /// Sets m_arrowPoint's Width and Height so that Right,Bottom is the base: a corner of
        /// ObjectRect inset by CornerRadius. The tip at X,Y is left as it is.
        /// </summary>
        void UpdateArrowPosition()
        {
            if (!m_useArrow)
                return;

            Rectangle r = ObjectRect;

            // The inset follows the rectangle's sign, so it points inward for flipped bounds too.
            int deviationX = m_cornerRadius * (r.Width < 0 ? -1 : 1);
            int deviationY = m_cornerRadius * (r.Height < 0 ? -1 : 1);

            switch (m_tailCorner)
            {
                // Example: ObjectRect (10,10,100,50), radius 5, tip (0,0). Width = 110 - 0 - 5 =
                // 105 and Height = 10 - 0 + 5 = 15, so the base is (105,15).
                case BalloonTailCorner.TopLeft:

                    this.m_arrowPoint.Width = r.Right - this.m_arrowPoint.X - deviationX;
                    this.m_arrowPoint.Height = r.Y - this.m_arrowPoint.Y + deviationY;
                    break;

                case BalloonTailCorner.TopRight:

                    this.m_arrowPoint.Width = r.X - this.m_arrowPoint.X + deviationX;
                    this.m_arrowPoint.Height = r.Y - this.m_arrowPoint.Y + deviationY;

                    break;

                case BalloonTailCorner.BottomRight:

                    this.m_arrowPoint.Width = r.X - this.m_arrowPoint.X + deviationX;
                    this.m_arrowPoint.Height = r.Bottom - this.m_arrowPoint.Y - deviationY;

                    break;

                case BalloonTailCorner.BottomLeft:
                default:

                    this.m_arrowPoint.Width = r.Right - this.m_arrowPoint.X - deviationX;
                    this.m_arrowPoint.Height = r.Bottom - this.m_arrowPoint.Y - deviationY;

                    break;
            }
            
        }

		#endregion

		#region << Private Data Members >>

		/// <summary>
		/// The tail takes width and height divided by this value. It is also used as f/(f-1) in
		/// SizeToFit.
		/// </summary>
		int 				m_tailFactor;
		int					m_cornerRadius;
		int					m_shadow;
		/// <summary>
		/// Copies of the corner radius, shadow and arrow rectangle saved by ApplyResize and put
		/// back by RestoreBackup.
		/// </summary>
		int					m_tempCapHeight;
		int					m_tempShadow;
		SerializableArrowCap	m_arrowCap;

		/// <summary>
		/// X,Y is the arrow tip and Right,Bottom is the base at the balloon. Width and Height can
		/// be negative.
		/// </summary>
		Rectangle			m_arrowPoint;
		Rectangle			m_tempArrowRect;

		BalloonTailCorner	m_tailCorner;
		bool				m_useArrow;

		#endregion
	}
    #endregion << AnnotationBalloon >>
}
