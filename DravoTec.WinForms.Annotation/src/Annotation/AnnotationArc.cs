/*
 * Draws a quarter ellipse inside the object's box, with the sign of the drag rectangle's width and
 * height choosing which quadrant is drawn; an optional pie fill is painted before the outline.
 */
using DravoTec.WinForms.Internal;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Annotation {
	public sealed class AnnotationArc: AnnotationObject { 
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r) 
		{
			Rectangle rectangle;
			int rWidth, rHeight;
			double startAngle;
			startAngle = 90.0;
			if (GeometryUtils.IsDegenerate(r)) {
				return;
			}
			rectangle = GetNormalizedBounds(r);
			rWidth = rectangle.Width;
			rHeight = rectangle.Height;
			// Doubling the box makes it one quadrant of the ellipse, and the X and Y shifts below
			// move the ellipse so that this quadrant lands on the original box.
			rectangle.Width = 2 * rWidth;
			rectangle.Height = 2 * rHeight;
			// For example, r of 10 by 10 at (x,y) gives a 20 by 20 ellipse at (x,y-10), drawn from
			// 90 to 180 degrees: the bottom-left quarter, which covers x..x+10, y..y+10.
			if (r.Width < 0) {
				rectangle.X -= rWidth;
				if (r.Height < 0) {
					startAngle = 270;
				} else {
					rectangle.Y -= rHeight;
					startAngle = 0;
				}
			} else {
				if (r.Height < 0) {
					startAngle = 180;
				} else {
					rectangle.Y -= rHeight;
				}
			}
			// fill only if user specified explicitly filling color
			if (BackgroundColor != Color.Transparent) {
				gx.FillPie(FillBrush, rectangle, startAngle, 90);
			}
			gx.DrawArc(BorderPen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, startAngle, 90);
		}
	}
}
