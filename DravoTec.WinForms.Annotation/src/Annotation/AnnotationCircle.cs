using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// An ellipse filling the object bounds; a circle when they are square.
	/// </summary>
	public sealed class AnnotationCircle : AnnotationObject
	{
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			r = GetNormalizedBounds(r);
			gx.FillEllipse(FillBrush, r.X, r.Y, r.Width, r.Height);
			gx.DrawEllipse(BorderPen, r.X, r.Y, r.Width, r.Height);
		}
	}
}
