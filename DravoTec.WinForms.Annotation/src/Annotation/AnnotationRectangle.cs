/*
 * Paints the annotation as a rectangle filled with its fill brush and outlined with its border
 * pen, within its normalized bounds.
 */
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	public sealed class AnnotationRectangle : AnnotationObject
	{
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			r = GetNormalizedBounds(r);
			// The fill is drawn before the border so the outline stays visible on top of it.
			gx.FillRectangle(FillBrush, r);
			gx.DrawRectangle(BorderPen, r);
		}
	}
}
