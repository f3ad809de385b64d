/*
 * Wraps a System.Drawing Graphics behind IGraphicsEx and forwards most drawing calls to it
 * unchanged. It adds a few things on top: default font and brush for text, a guard against empty
 * pies, and a CurrentObject slot that tells later code which element is being painted. The object
 * owns the Graphics when the dispose flag is set and releases it in Dispose. When it is built with
 * no Graphics, it creates a 1×1 Bitmap and a Graphics over it, so measuring calls still work; both
 * are released in Dispose. Dispose must come last, because it leaves the graphics field null.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace DravoTec.WinForms.Internal
{
	// The chart's drawing surface over a Graphics, with integer overloads and the element being
	// painted. Made with no Graphics it measures on a one-pixel bitmap of its own.
	public class GraphicsEx : IGraphicsEx
	{
		/// <summary>
		/// Replaceable through the Graphics setter; every forwarding member reads this field at
		/// call time.
		/// </summary>
		private Graphics graphics;
		/// <summary>
		/// True when Dispose must dispose graphics; it is fixed at construction and does not follow
		/// later Graphics assignments.
		/// </summary>
		private bool dispose;
		/// <summary>
		/// Non-null only when the constructor got no Graphics; it backs the Graphics made for
		/// measuring and must outlive it.
		/// </summary>
		private Bitmap measureBitmap;
		/// <summary>
		/// Holds either an IUIObject or a boxed int command id (see RenderToolBarCommand), so
		/// readers must check the type before use.
		/// </summary>
		private object currentObject;
		private SmoothFlags smooth;

		/// <summary>
		/// The one-argument form takes ownership, so the caller must not dispose the Graphics
		/// itself.
		/// </summary>
		public GraphicsEx(Graphics graphics) : this(graphics, true)
		{
		}

		// dispose: the Graphics is disposed with this object.
		public GraphicsEx(Graphics graphics, bool dispose)
		{
			// A passed-in dispose of false is overridden to true here, because this object created
			// the Graphics and nothing else holds it.
			if (graphics == null)
			{
				measureBitmap = new Bitmap(1, 1);
				graphics = Graphics.FromImage(measureBitmap);
				dispose = true;
			}
			this.graphics = graphics;
			this.dispose = dispose;
		}

		/// <summary>
		/// Setting a new Graphics leaves the dispose flag as it was, so Dispose will dispose
		/// whichever Graphics is held at that time, not the one first given.
		/// </summary>
		public Graphics Graphics
		{
			get { return graphics; }
			set { graphics = value; }
		}

		public object CurrentObject
		{
			get { return currentObject; }
			set { currentObject = value; }
		}

		public SmoothFlags Smooth
		{
			get { return smooth; }
			// The stored flags are applied at once to the current Graphics; assigning a different
			// Graphics later does not reapply them.
			set
			{
				smooth = value;
				// HighQuality wins over Antialias: HighQuality|Antialias gives HighQuality,
				// Antialias alone gives AntiAlias, and neither gives Default. The Text flag is
				// handled separately on the next line.
				graphics.SmoothingMode = (value & SmoothFlags.HighQuality) != 0 ? SmoothingMode.HighQuality
					: (value & SmoothFlags.Antialias) != 0 ? SmoothingMode.AntiAlias : SmoothingMode.Default;
				graphics.TextRenderingHint = (value & SmoothFlags.Text) != 0 ? TextRenderingHint.AntiAliasGridFit : TextRenderingHint.SystemDefault;
			}
		}

		public GraphicsExCaps Caps
		{
			// A fixed answer that does not depend on the wrapped Graphics.
			get { return GraphicsExCaps.DrawCurve | GraphicsExCaps.UsePath; }
		}

		public Region Clip
		{
			get { return graphics.Clip; }
			set
			{
				// A null Clip resets the Graphics to an infinite clip region instead of being
				// assigned through.
				if (value == null)
				{
					graphics.ResetClip();
				}
				else
				{
					graphics.Clip = value;
				}
			}
		}

		public Matrix Transform
		{
			// GDI+ returns a copy of the matrix, so changing the returned Matrix has no effect
			// until it is assigned back through the setter.
			get { return graphics.Transform; }
			set { graphics.Transform = value; }
		}

		public float DpiX
		{
			get { return graphics.DpiX; }
		}

		public void ScaleTransform(float sx, float sy, MatrixOrder order)
		{
			graphics.ScaleTransform(sx, sy, order);
		}

		public void TranslateTransform(float dx, float dy, MatrixOrder order)
		{
			graphics.TranslateTransform(dx, dy, order);
		}

		public void DrawLine(Pen pen, int x1, int y1, int x2, int y2)
		{
			graphics.DrawLine(pen, x1, y1, x2, y2);
		}

		public void DrawRectangle(Pen pen, Rectangle r)
		{
			graphics.DrawRectangle(pen, r);
		}

		public void DrawRectangle(Pen pen, int x, int y, int width, int height)
		{
			graphics.DrawRectangle(pen, x, y, width, height);
		}

		public void FillRectangle(Brush brush, Rectangle r)
		{
			graphics.FillRectangle(brush, r);
		}

		public void FillRectangle(Brush brush, int x, int y, int width, int height)
		{
			graphics.FillRectangle(brush, x, y, width, height);
		}

		public void FillRectangles(Brush brush, Rectangle[] rects)
		{
			graphics.FillRectangles(brush, rects);
		}

		public void DrawEllipse(Pen pen, int x, int y, int width, int height)
		{
			graphics.DrawEllipse(pen, x, y, width, height);
		}

		public void FillEllipse(Brush brush, int x, int y, int width, int height)
		{
			graphics.FillEllipse(brush, x, y, width, height);
		}

		public void DrawArc(Pen pen, int x, int y, int width, int height, double startAngle, double sweepAngle)
		{
			// Angles arrive as double and are narrowed to float for GDI+; FillPie does the same.
			graphics.DrawArc(pen, x, y, width, height, (float)startAngle, (float)sweepAngle);
		}

		public void FillPie(Brush brush, Rectangle r, double startAngle, double sweepAngle)
		{
			// Rectangles with zero or negative size are skipped: a 0×40 rectangle draws nothing
			// and makes no GDI+ call.
			if (r.Width > 0 && r.Height > 0)
			{
				graphics.FillPie(brush, r, (float)startAngle, (float)sweepAngle);
			}
		}

		public void DrawPolygon(Pen pen, Point[] points)
		{
			graphics.DrawPolygon(pen, points);
		}

		public void FillPolygon(Brush brush, Point[] points)
		{
			graphics.FillPolygon(brush, points);
		}

		public void DrawPath(Pen pen, GraphicsPath path)
		{
			graphics.DrawPath(pen, path);
		}

		public void FillPath(Brush brush, GraphicsPath path)
		{
			graphics.FillPath(brush, path);
		}

		public void DrawCurve(Pen pen, Point[] points, int offset, int numberOfSegments, float tension)
		{
			graphics.DrawCurve(pen, points, offset, numberOfSegments, tension);
		}

		// As on a device context, no font or brush given draws in the default font and text colour
		// (a command drop-down paints with no font of its own).
		public void DrawString(string s, Font font, Brush brush, int x, int y, StringFormat format)
		{
			graphics.DrawString(s, font ?? SystemFonts.DefaultFont, brush ?? SystemBrushes.ControlText, x, y, format);
		}

		public void DrawString(string s, Font font, Brush brush, RectangleF r, StringFormat format)
		{
			graphics.DrawString(s, font ?? SystemFonts.DefaultFont, brush ?? SystemBrushes.ControlText, r, format);
		}

		public SizeF MeasureString(string s, Font font)
		{
			return graphics.MeasureString(s, font);
		}

		public float GetFontHeight(Font font)
		{
			// The height depends on this Graphics' resolution, so a measuring instance and a
			// printer Graphics can report different heights for the same Font.
			return font.GetHeight(graphics);
		}

		public void DrawImage(Image image, int x, int y)
		{
			graphics.DrawImage(image, x, y);
		}

		public void DrawImage(Image image, RectangleF r)
		{
			graphics.DrawImage(image, r);
		}

		public void DrawImage(Image image, int x, int y, Rectangle srcRect)
		{
			// srcRect is read in pixels whatever the Graphics' page unit is.
			graphics.DrawImage(image, x, y, srcRect, GraphicsUnit.Pixel);
		}

		public void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes)
		{
			graphics.DrawImage(image, destRect, srcX, srcY, srcWidth, srcHeight, unit, attributes);
		}

		// A tool bar command drawn in r: what is painted next belongs to it.
		public void RenderToolBarCommand(int commandId, IUIObject uiObject, Rectangle r)
		{
			// Nothing is drawn and r is unused; the call only records the UI object or, when that
			// is null, the boxed command id.
			currentObject = uiObject != null ? uiObject : commandId;
		}

		public void Dispose()
		{
			// A Graphics that is not owned is left open for its owner; the field is still cleared
			// on the next step.
			if (dispose && graphics != null)
			{
				graphics.Dispose();
			}
			// Any drawing call after Dispose dereferences this null field.
			graphics = null;
			if (measureBitmap != null)
			{
				measureBitmap.Dispose();
				measureBitmap = null;
			}
		}
	}
}
