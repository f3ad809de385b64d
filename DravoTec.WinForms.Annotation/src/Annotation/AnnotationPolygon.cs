/*
 * Draws and edits a polygon annotation whose points sit in a growable vertices array, of which
 * only the first numVertex entries are in use. Interactive creation runs through GetHitFlag, which
 * appends vertices, and ResizeByHit, which drags the vertex at key; on the last step, while add is
 * set, ResizeByHit drops the final vertex. HitTest picks the vertex under the mouse and records it
 * in key and Memo for the following ResizeByHit. Move, rotate, mirror and resize rewrite the
 * vertices directly and then refresh the bounds held by the base class. ApplyResize keeps a copy
 * in xvertices that RestoreBackup can put back.
 */
namespace DravoTec.WinForms.Annotation
{
	using System;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using DravoTec.WinForms.Internal;

    /// <summary>
    /// Polygon shape.
    /// </summary>
    public sealed class AnnotationPolygon : AnnotationObject
    {
        #region Constants

        /// <summary>
        /// Side of the square handle drawn and hit-tested at each vertex, and also the step by
        /// which the vertices array grows.
        /// </summary>
        const int CAPSIZE = 4;

        #endregion Constants

        #region Private Data
        /// <summary>
        /// Count of vertices in use; the vertices array may be longer, and slots past this count
        /// are unused.
        /// </summary>
        int numVertex;
		/// <summary>
		/// Index of the vertex being dragged, or -1 when none has been picked.
		/// </summary>
		int key;
		/// <summary>
		/// Position the key vertex had when the drag began; ResizeByHit adds its deltas to this,
		/// not to the current position.
		/// </summary>
		Point Memo;
		/// <summary>
		/// True while vertices are being appended interactively; it turns off handles and hit
		/// testing, and it limits painting to the segment being drawn.
		/// </summary>
		bool add;
		/// <summary>
		/// Length of the vertices array.
		/// </summary>
		int capacity;
		bool closed;
		Point[] vertices;
		/// <summary>
		/// Copy of vertices taken by ApplyResize before scaling, put back by RestoreBackup.
		/// </summary>
		Point[] xvertices;

		#endregion Private Data

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AnnotationPolygon"/> class.
		/// </summary>
		public AnnotationPolygon()
		{
			// -1 means no vertex is picked for dragging.
			key = -1;
			numVertex = 0;
			vertices = null;
			capacity = 0;
			closed = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AnnotationPolygon"/> class.
		/// </summary>
		/// <param name="points">The points.</param>
		public AnnotationPolygon(Point[] points) : this()
		{
			// Goes through the Vertices setter, which copies the points and computes the bounds.
			Vertices = points;
		}

        #endregion Constructor

        #region HitTest

        internal override HitFlag HitTest(Point p)
        {
            int i;
            // constructing a rectangle by 2 pixel delta that a point can be hit.
            int k4 = CAPSIZE;
            Rectangle rv;

            if (!IsVisible)
                return HitFlag.NoHit;

            if (!Highlighted)
                return HitFlag.NoHit;

            if (add)
                return HitFlag.NoHit;

            // Vertex dragging is offered only when the Scale1 flag is set; otherwise nothing is
            // hit.
            if ((ObjectFlags & ScaleMode.Scale1) == ScaleMode.Scale1)
            {
                // check for key point below mouse position
                for (i = 0; i < numVertex; i++)
                {
                    // The square starts 2 pixels left of and above the vertex. For a vertex at
                    // (10,10) it covers x and y from 8 through 11, so (11,11) hits and (12,10)
                    // does not.
                    rv = new Rectangle(this.vertices[i].X - 2, this.vertices[i].Y - 2, k4, k4);
                    if (rv.Contains(p))
                    {
                        // Stores the vertex index and its start position so the following
                        // ResizeByHit moves this vertex from where it began.
                        key = i;
                        Memo = this.vertices[i];
                        return HitFlag.Sizable;
                    }
                }
            }

            return HitFlag.NoHit;
        }
        #endregion HitTest

        #region DrawSelectionHandles
        internal override void DrawSelectionHandles(IGraphicsEx gx)
		{
			int i;
			Rectangle r;

			if (!add)
			{
				int k4 = 4;
				for (i = 0 ; i < numVertex ; i++)
				{
					// Same square as HitTest, so the drawn handle matches the area that can be
					// hit.
					r = new Rectangle(vertices[i].X - 2, vertices[i].Y - 2, k4, k4);
					gx.FillRectangle(Brushes.Black, r);
				}
			}
		}
		#endregion DrawSelectionHandles

		#region MoveByReattach
		internal override void MoveByReattach(int deltaX, int deltaY, bool first, bool last)
		{
			if (vertices != null)
			{
				int k;
				int dx,dy;
				Rectangle boundsNeeded, boundsFinal;

				// compute delta between boundaries and current position
				boundsNeeded = ObjectRect;
                boundsFinal = SavedBounds;
				// dx and dy are how far the current bounds already sit from the saved bounds, and
				// they are subtracted so vertices are not moved twice. For example, deltaX 10 with
				// ObjectRect.Left 4 past SavedBounds.Left moves each vertex by 6.
				dx = boundsNeeded.Left - boundsFinal.Left;
				dy = boundsNeeded.Top - boundsFinal.Top;
				// update new coords
				for (k = 0 ; k < numVertex ; k++)
				{
					vertices[k].X += deltaX - dx;
					vertices[k].Y += deltaY - dy;
				}
			}

			base.MoveByReattach(deltaX, deltaY, first, last);
		}

		#endregion MoveByReattach

		#region GetHitFlag
		internal override HitFlag GetHitFlag(int deltaX, int deltaY)
		{
			// Memo becomes the start point of the new last vertex, which key points to below.
			Memo.X = deltaX;
			Memo.Y = deltaY;
            // Appends a vertex at the point. For the first vertex a second copy is added at the
            // same spot, so a moving end exists from the start.
            SetVertex(numVertex, deltaX, deltaY);
			if (numVertex == 1)
			{
				SetVertex(numVertex, deltaX, deltaY);
			}
			key = numVertex - 1;
			RecalcBounds();
			return HitFlag.Capture;
		}
		#endregion GetHitFlag

		#region ResizeByHit
		internal override void ResizeByHit(int deltaX, int deltaY, bool last, HitFlag hitArea, bool final)
		{
            // add is switched on only when the polygon has no vertex at this call.
            if (numVertex == 0)
            {
                add = true;
            }

            if (key >= 0)
            {
                // Resetting to Memo first makes deltaX and deltaY total offsets from the drag
                // start rather than steps since the last call.
                vertices[key] = Memo;

                if ((hitArea & HitFlag.SizeUp) == HitFlag.SizeUp)
                    vertices[key].Y += deltaY;
                if ((hitArea & HitFlag.SizeDown) == HitFlag.SizeDown)
                    vertices[key].Y += deltaY;
                if ((hitArea & HitFlag.SizeLeft) == HitFlag.SizeLeft)
                    vertices[key].X += deltaX;
                if ((hitArea & HitFlag.SizeRight) == HitFlag.SizeRight)
                    vertices[key].X += deltaX;

                if (last)
                {
                    // While adding, the last vertex is the moving end, so it is dropped. The array
                    // is then cut to the exact count, which leaves capacity equal to numVertex.
                    if (add)
                    {
                        Point[] v;
                        add = false;
                        numVertex--;
                        capacity = numVertex;
                        v = new Point[capacity];
                        Array.Copy(vertices, 0, v, 0, numVertex);
                        vertices = v;
                    }
                    // Bounds are recomputed and committed only on the last step of the drag.
                    CalcBounds();
                    CommitBounds(final);
                }
            }
        }
		#endregion ResizeByHit

        #region TransformBounds
        internal override void TransformBounds(bool onHit, Point p)
        {
            Rectangle r;
            int cx, cy;
            int i;

            // With no reference point given, the shape turns about the centre of its bounds; the
            // +1 rounds up, so Left 0 and Right 5 give 3.
            if (p.IsEmpty)
            {
                r = ObjectRect;
                p.X = (r.Left + r.Right + 1) / 2;
                p.Y = (r.Top + r.Bottom + 1) / 2;
            }

            // reference point
            cx = p.X;
            cy = p.Y;

            // The pivot stays in cx and cy because p is reused for each vertex. Each vertex turns
            // a quarter turn about the pivot: with pivot (0,0), the point (1,0) goes to (0,-1)
            // when onHit is false and to (0,1) when it is true.
            for (i = 0; i < numVertex; i++)
            {
                p = vertices[i];
                vertices[i].X = cx + (onHit ? -(p.Y - cy) : p.Y - cy);
                vertices[i].Y = cy - (onHit ? -(p.X - cx) : p.X - cx);
            }

            ReattachBounds();
        }
        #endregion TransformBounds
        #region TransposeBounds
        internal override void TransposeBounds(bool vertical, int axis)
		{
			Point p;
			int i;

			// The base runs first, so a negative axis mirrors about the centre of the bounds as
			// they stand after the base call.
			base.TransposeBounds(vertical, axis);

			p = Point.Empty;
			if (axis >= 0)
			{
				// A non-negative axis is used as the mirror line in either direction.
				p.X = p.Y = axis;
			}
			else
			{
				Rectangle r = ObjectRect;
				p.X = r.Left + r.Width / 2;
				p.Y = r.Top + r.Height / 2;
			}

			for (i = 0 ; i < numVertex ; i++)
			{
				// Reflection about the line: with axis 10, a y of 3 becomes 17.
				if (vertical)
					vertices[i].Y = p.Y - (vertices[i].Y - p.Y);
				else
					vertices[i].X = p.X - (vertices[i].X - p.X);
			}
		}
		#endregion TransposeBounds

		#region IntPaint
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			int i, limit;

			// Nothing is drawn with fewer than two vertices.
			if (numVertex > 1)
			{
				if (add)
				{
                    // While adding, only the segment ending at the dragged vertex key is drawn.
                    gx.DrawLine(BorderPen, vertices[key-1].X, vertices[key-1].Y, vertices[key].X, vertices[key].Y);
					return;
				}

				// Filling needs a closed shape with at least three vertices; otherwise the open
				// line of numVertex-1 segments is drawn.
				if (closed && numVertex > 2)
				{
                    gx.FillPolygon(FillBrush, vertices);
                    gx.DrawPolygon(BorderPen, vertices);
				}
				else
				{
					limit = numVertex - 1;

					for (i = 0; i < limit; i++)
					{
						// We don't use closed parameter with DrawPolyLine
						// because it doesn't work on metafiles.
						gx.DrawLine(BorderPen, vertices[i].X, vertices[i].Y, vertices[i + 1].X, vertices[i + 1].Y);
					}
				}
			}
		}

		#endregion IntPaint

		#region DrawTrackingFrame
		internal override void DrawTrackingFrame(IGraphicsEx gx)
		{
			int i, last;
			Point p1, p2;

			// Lines are drawn reversibly in screen coordinates, so drawing the same frame again
			// erases it. Each segment is first clipped to the control's client area on screen.
			last = numVertex - 1;
			Control ctrl = (Control)HostContainer.Window;
			Rectangle r = ctrl.RectangleToScreen(ctrl.ClientRectangle);
			Color bgc = ctrl.BackColor;

            for (i = 0; i < last; i++)
            {
                p1 = ctrl.PointToScreen(vertices[i]);
                p2 = ctrl.PointToScreen(vertices[i + 1]);
                if (GeometryUtils.ClipLineToRect(ref p1, ref p2, ref r))
                    ControlPaint.DrawReversibleLine(p1, p2, bgc);
            }

			// The closing edge is left out while adding.
			if (closed && numVertex > 2 && !add)
			{
				p1 = ctrl.PointToScreen(vertices[last]);
				p2 = ctrl.PointToScreen(vertices[0]);
				if (GeometryUtils.ClipLineToRect(ref p1, ref p2, ref r))
					ControlPaint.DrawReversibleLine(p1, p2, bgc);
			}
		}

        #endregion DrawTrackingFrame

        #region ApplyResize
        internal override bool ApplyResize(Point symbol, Point ratio)
        {
            int i;
            Rectangle oldBounds, newBounds;

            oldBounds = ObjectRect;
            // When the base reports a scaling resize, the vertices are scaled too; otherwise they
            // are only shifted, and only when AttachState is non-zero.
            bool ret = base.ApplyResize(symbol, ratio);

            if (vertices != null)
            {
                if (ret)
                {
                    // The backup is taken before scaling so RestoreBackup can restore the exact
                    // points.
                    xvertices = new Point[vertices.Length];
                    vertices.CopyTo(xvertices, 0);
                    for (i = 0; i < numVertex; i++)
                    {
                        // Multiplying before dividing keeps integer precision: x 30 with symbol.X
                        // 2 and ratio.X 3 gives 20.
                        vertices[i].X = vertices[i].X * symbol.X / ratio.X;
                        vertices[i].Y = vertices[i].Y * symbol.Y / ratio.Y;
                    }
                }
                else if (AttachState != 0)
                {
                    // Shifts each vertex by the distance the base call moved the bounds origin.
                    newBounds = ObjectRect;
                    for (i = 0; i < numVertex; i++)
                    {
                        vertices[i].X = vertices[i].X - oldBounds.X + newBounds.X;
                        vertices[i].Y = vertices[i].Y - oldBounds.Y + newBounds.Y;
                    }
                }
            }
            return ret;
        }
        #endregion ApplyResize

        #region RestoreBackup
        internal override void RestoreBackup()
		{
			Rectangle oldBounds, newBounds;

            // After a scaling resize, the saved vertices come back along with the base state.
            // Otherwise the shape is moved back by the offset between the previous and displayed
            // bounds.
            if (xvertices != null)
            {
                base.RestoreBackup();
                vertices = xvertices;
            }
            else
            {
                oldBounds = PreviousBounds;
                newBounds = DisplayBounds;
                MoveByReattach(oldBounds.X - newBounds.X, oldBounds.Y - newBounds.Y, true, false);
            }
            // The backup serves a single restore.
            xvertices = null;
		}
		#endregion RestoreBackup

		#region SetVertex
		internal void SetVertex(int i, int x, int y)
		{
			System.Drawing.Point[] v = null;
			int oldCapacity;

			if (i >= numVertex)
			{
				numVertex = i + 1;

				if (numVertex > this.capacity)
				{
					oldCapacity = this.capacity;
					// Rounds numVertex up to a multiple of CAPSIZE: 5 gives 8, and 4 stays 4.
					this.capacity = (numVertex + CAPSIZE - 1) / 4 * CAPSIZE;

					if (this.vertices == null)
					{
						this.vertices = new Point[this.capacity];
					}
					else
					{
						v = new Point[this.capacity];
						// Only the old capacity is copied; the new slots start at (0,0).
						Array.Copy(this.vertices, 0, v, 0, oldCapacity);
						this.vertices = v;
					}
				}
			}

			if (this.vertices != null)
			{
				this.vertices[i].X = x;
				this.vertices[i].Y = y;
			}
			return;
		}
		#endregion SetVertex

		#region CalcBounds
		/// <summary>
		/// Bounds are the minimum and maximum of the used vertices. vertices[0] is read
		/// unconditionally, so at least one vertex must exist. FromLTRB gives a width of x2-x1, so
		/// a single vertex yields an empty rectangle.
		/// </summary>
		private void CalcBounds()
		{
			int i;
			int x1, y1, x2, y2;

			x1 = x2 = vertices[0].X;
			y1 = y2 = vertices[0].Y;

			for (i = 1; i < numVertex; i++)
			{
				x1 = System.Math.Min(x1 ,vertices[i].X);			
				x2 = System.Math.Max(x2 ,vertices[i].X);			
				y1 = System.Math.Min(y1 ,vertices[i].Y);			
				y2 = System.Math.Max(y2 ,vertices[i].Y);			
			}

			ObjectRect = Rectangle.FromLTRB(x1, y1, x2, y2);
		}

		#endregion CalcBounds

		#region NumVertex

		/// <summary>
		/// Gets number of vertices of the polygon.
		/// (Read only)
		/// </summary>
		public int NumVertex
		{
			get{return this.numVertex;}
		}
		#endregion NumVertex

		#region Vertices
		/// <summary>
		/// Gets or sets the vertices of the polygon.
		/// </summary>
		public System.Collections.ICollection Vertices
		{
			// Returns the internal array, which can hold unused slots past NumVertex.
			get{return this.vertices;}
			set
			{
				// The collection is copied into an array with no spare slots, and the bounds are
				// refreshed.
				this.vertices = new Point[value.Count];
				value.CopyTo(this.vertices, 0);
				this.capacity = this.numVertex = this.vertices.Length;
				RecalcBounds();
			}
		}


        /// <summary>
        /// Recalculates the bounds of the polygon object.
        /// </summary>
        public void RecalcBounds()
        {
            // CalcBounds only sets ObjectRect from the vertices, so ReattachBounds must follow for
            // the new bounds to take effect.
            CalcBounds();
            ReattachBounds();
        }
		#endregion Vertices

		#region Closed
		/// <summary>
		/// Gets or sets if polygon is closed.
		/// </summary>
		public bool Closed
		{
			get{return this.closed;}
			set{this.closed = value;}
		}
		#endregion Closed

		#region Serialize
		protected override void Serialize(bool saving, IPersistBase pers)
		{
			// Closed defaults to true, matching the constructor.
			pers.Serialize("Closed", ref this.closed, true);
            if (saving == false)
                this.vertices = new Point[0];
            this.vertices = (Point[])pers.Serialize("Vertices", this.vertices, null, ObjFlags.Null|ObjFlags.SaveContent);
            if (saving == false)
                capacity = numVertex = vertices.Length;

			base.Serialize(saving, pers);
		}
		#endregion Serialize
	}
}
