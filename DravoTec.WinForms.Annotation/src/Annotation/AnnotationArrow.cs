/*
 * Draws a straight line between two corners of the object rectangle, with an optional adjustable
 * arrow cap at either end. By default only the end cap is set. The caps are wrapped in
 * SerializableArrowCap so that Serialize can save and load them, and the public properties wrap
 * and unwrap them. Hit testing and selection handles both use 6-pixel squares centred on the two
 * endpoints, and Bounds grows to leave room for the caps.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DravoTec.WinForms.Annotation {
	public sealed class AnnotationArrow : AnnotationObject {
		private SerializableArrowCap startCap;
		private SerializableArrowCap endCap;
		public AnnotationArrow()
			: base() {
			startCap = null;
			// The default end cap is a filled 5 by 5 arrow.
			endCap = new SerializableArrowCap(new AdjustableArrowCap(5f, 5f, true));
		}
		public AdjustableArrowCap StartCap {
			get {
				return startCap != null ? startCap.arrowCap : null;
			}
			set {
				// Each assignment wraps the value in a new holder, and assigning null removes the
				// cap.
				if (value != null) {
					startCap = new SerializableArrowCap(value);
					return;
				}
				startCap = null;
			}
		}
		public AdjustableArrowCap EndCap {
			get {
				return endCap != null ? endCap.arrowCap : null;
			}
			set {
				if (value != null) {
					endCap = new SerializableArrowCap(value);
					return;
				}
				endCap = null;
			}
		}
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r) {
			// The caps are put on the shared BorderPen on every paint, just before the line is
			// drawn.
			if (startCap != null) {
				BorderPen.CustomStartCap = startCap.arrowCap;
			}
			if (endCap != null) {
				BorderPen.CustomEndCap = endCap.arrowCap;
			}
			// r may have a negative width or height, so the line runs from the drag start to the
			// drag end rather than from corner to corner of a normalized box.
			gx.DrawLine(BorderPen, r.Left, r.Top, r.Right, r.Bottom);
		}
		internal override void DrawTrackingFrame(IGraphicsEx gx) {
			Control control;
			Color color;
			Rectangle rectangle, bounds;
			Point point, point2;
			// HostContainer.Window must be a Control, or this cast throws.
			control = (Control)HostContainer.Window;
			color = control.BackColor;
			// DrawReversibleLine works in screen coordinates, so both endpoints and the client
			// area are converted to screen coordinates first. The line is then clipped so the XOR
			// line stays inside the control.
			rectangle = control.RectangleToScreen(control.ClientRectangle);
			bounds = ObjectRect;
			point = control.PointToScreen(new Point(bounds.Left, bounds.Top));
			point2 = control.PointToScreen(new Point(bounds.Right, bounds.Bottom));
			if (GeometryUtils.ClipLineToRect(ref point, ref point2, ref rectangle)) {
				ControlPaint.DrawReversibleLine(point, point2, color);
			}
		}
		internal override HitFlag HitTest(Point pt) {
			Rectangle rectangle, bounds;
			// Only visible, highlighted objects carrying the Scale1 flag can be hit.
			if (!this.IsVisible) {
				return HitFlag.NoHit;
			}
			if (!this.Highlighted) {
				return HitFlag.NoHit;
			}
			if ((ObjectFlags & ScaleMode.Scale1) != ScaleMode.Scale1) {
				return HitFlag.NoHit;
			}
			rectangle = Rectangle.Empty;
			bounds = ObjectRect;
			// For a start point of (100,50), the handle covers (97,47) to (103,53).
			rectangle.Y = bounds.Top - 3;
			rectangle.X = bounds.Left - 3;
			rectangle.Width = 6;
			rectangle.Height = 6;
			if (rectangle.Contains(pt)) {
				// The start handle reports EndPoint and the end handle reports Move, each combined
				// with Pen.
				return HitFlag.EndPoint | HitFlag.Pen;
			}
			rectangle.Y = bounds.Bottom - 3;
			rectangle.X = bounds.Right - 3;
			rectangle.Width = 6;
			rectangle.Height = 6;
			if (rectangle.Contains(pt)) {
				return HitFlag.Move | HitFlag.Pen;
			}
			return HitFlag.NoHit;
		}
		internal override void DrawSelectionHandles(IGraphicsEx gx) {
			Rectangle rectangle;
			Rectangle bounds;
			// These squares match the ones HitTest checks, so a drawn handle is exactly the area
			// that can be grabbed.
			rectangle = Rectangle.Empty;
			bounds = ObjectRect;
			rectangle.Y = bounds.Top - 3;
			rectangle.X = bounds.Left - 3;
			rectangle.Width = 6;
			rectangle.Height = 6;
			gx.FillRectangle(Brushes.Black, rectangle);
			rectangle.Y = bounds.Bottom - 3;
			rectangle.X = bounds.Right - 3;
			rectangle.Width = 6;
			rectangle.Height = 6;
			gx.FillRectangle(Brushes.Black, rectangle);
		}
		internal override Rectangle Bounds {
			get {
				Rectangle rectangle;
				rectangle = base.Bounds;
				if (startCap != null) {
					// Each cap inflates every side by its width and height, truncated to int, and
					// the two inflations add up.
					rectangle.Inflate((int)startCap.arrowCap.Width, (int)startCap.arrowCap.Height);
				}
				if (endCap != null) {
					rectangle.Inflate((int)endCap.arrowCap.Width, (int)endCap.arrowCap.Height);
				}
				return rectangle;
			}
		}
		protected override void Serialize(bool saving, IPersistBase pers) {
			base.Serialize(saving, pers);
			// The same call loads or saves depending on saving. Its result is assigned back so
			// that loading restores the caps.
			startCap = (SerializableArrowCap)pers.Serialize("StartCap", startCap, null, (ObjFlags)64);
			endCap = (SerializableArrowCap)pers.Serialize("EndCap", endCap, null, (ObjFlags)64);
		}
	}
}
