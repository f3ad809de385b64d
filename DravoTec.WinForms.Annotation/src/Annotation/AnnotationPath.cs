/*
 * Draws a stored vector shape inside the annotation's rectangle, stretched from the shape's
 * original bounds, and saves or loads it point by point. The constructor and loading both record
 * the shape's own integer bounds in gpBound. Painting later maps gpBound onto the current
 * ObjectRect, so resizing the annotation rescales the shape.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	public sealed class AnnotationPath: AnnotationObject
	{
		/// <summary>
		/// The shape in its own coordinates. It is replaced, not changed, when loaded.
		/// </summary>
		private GraphicsPath gp;
		/// <summary>
		/// Integer bounds of gp as last measured, used as the source rectangle for scaling.
		/// </summary>
		private Rectangle gpBound;
		public AnnotationPath()
		{
		}

		public AnnotationPath(GraphicsPath path)
		{
			gp = path;
			GetPathBounds();
			ReattachBounds();
		}

		private void GetPathBounds()
		{
			// The float bounds are truncated to integers, so a bound of 10.7 becomes 10.
			RectangleF r = gp.GetBounds();
			ObjectRect = new Rectangle((int)(r.X), (int)(r.Y), (int)(r.Width), (int)(r.Height));
			gpBound = ObjectRect;
		}

		/// <summary>
		/// Reports no hit for any point.
		/// </summary>
		internal override HitFlag HitTest(Point pt)
		{
			return HitFlag.NoHit;
		}

		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// A zero-sized source would make the scale factors divide by zero.
			if (gpBound.Height == 0 || gpBound.Width == 0)
			{
				return;
			}
			
			float sizeFactorX = ObjectRect.Width/(float)gpBound.Width;
			float sizeFactorY = ObjectRect.Height/(float)gpBound.Height;
			
			if ((sizeFactorY == 0) || (sizeFactorX == 0))
			{
				return;
			}

			// The three appended steps move the shape's corner to the origin, scale it, then move
			// it to ObjectRect. With gpBound (10,10,20,20) and ObjectRect (100,50,40,10), point
			// (30,30) maps to (20,20), then (40,10), then (140,60).
			Matrix oldMatrix = gx.Transform;
			gx.TranslateTransform(-gpBound.X, -gpBound.Y, MatrixOrder.Append);
			gx.ScaleTransform(sizeFactorX, sizeFactorY, MatrixOrder.Append);
			gx.TranslateTransform(ObjectRect.X, ObjectRect.Y, MatrixOrder.Append);
			gx.FillPath(FillBrush, gp);
			gx.DrawPath(BorderPen, gp);
			// Restores the caller's transform so later drawing is not distorted.
			gx.Transform = oldMatrix;
		}

		#region Serialization
		protected override void Serialize(bool saving, IPersistBase pers)
		{
			PointF[] points;
			int pointCount;
			byte[] types;
			float fx = 0;
			float fy = 0;
			short fbyte = 0;
			int i = 0;

			if (saving)
			{
				pointCount = gp.PointCount;
				points = gp.PathPoints;
				types = gp.PathTypes;
			}
			else
			{
				points = null;
				pointCount = 0;
				types = null;
			}

			// The count comes first so that loading can size its arrays before reading the points.
			pers.Serialize("Count", ref pointCount, 0);

			if (saving)
			{
				while (i < pointCount)
				{
					// save each gp point
					fx = points[i].X;
					fy = points[i].Y;
					fbyte = types[i];
					i++;
					pers.Serialize("", ref fx, 0F);
					pers.Serialize("", ref fy, 0F);
					// Each point is written as x, y, then its type byte widened to a short, and
					// loading reads them in that same order.
					pers.Serialize("", ref fbyte, 0);
				}
			}
			else
			{
				points = new PointF[pointCount];
				types = new byte[pointCount];

				while (i < pointCount)
				{
					// load each gp point
					pers.Serialize("", ref fx, 0F);
					pers.Serialize("", ref fy, 0F);
					pers.Serialize("", ref fbyte, 0);

					points[i].X = fx;
					points[i].Y = fy;
					types[i] = (byte)fbyte;
					i++;
				}
				// gpBound is measured again so painting scales from the loaded shape's bounds.
				gp = new GraphicsPath(points, types);
				GetPathBounds();
			}
			base.Serialize(saving, pers);
		}
		#endregion Serialization
	}
}
