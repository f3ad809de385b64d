using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;

namespace DravoTec.WinForms.Internal
{
	// Draws text in one colour with fixed alignments, optionally rotated (angle in tenths of a
	// degree), at a point or in a rectangle.
	public class DrawText : IDisposable
	{
		private SolidBrush brush;
		private StringFormat format;
		private DrawTextStyles styles;
		private int angle;
		private bool rotateBounds;

		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment)
			: this(color, alignment, lineAlignment, DrawTextStyles.None, 0, false)
		{
		}

		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment, DrawTextStyles styles)
			: this(color, alignment, lineAlignment, styles, 0, false)
		{
		}

		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment, DrawTextStyles styles, int angle)
			: this(color, alignment, lineAlignment, styles, angle, false)
		{
		}

		// rotateBounds: rectangles for a quarter-turned text come transposed.
		public DrawText(Color color, StringAlignment alignment, StringAlignment lineAlignment, DrawTextStyles styles, int angle, bool rotateBounds)
		{
			brush = new SolidBrush(color);
			format = new StringFormat();
			format.Alignment = alignment;
			format.LineAlignment = lineAlignment;
			if ((styles & DrawTextStyles.SingleLine) != 0)
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
			}
			if ((styles & DrawTextStyles.NoClip) != 0)
			{
				format.FormatFlags |= StringFormatFlags.NoClip;
			}
			this.styles = styles;
			this.angle = angle;
			this.rotateBounds = rotateBounds;
		}

		public DrawText(DrawText source, Color color)
			: this(color, source.format.Alignment, source.format.LineAlignment, source.styles, source.angle, source.rotateBounds)
		{
			format.Trimming = source.format.Trimming;
		}

		public Color Color
		{
			get { return brush.Color; }
			set { brush.Color = value; }
		}

		public StringTrimming Trimming
		{
			set { format.Trimming = value; }
		}

		public StringFormatFlags FormatFlags
		{
			get { return format.FormatFlags; }
		}

		public static string RichTextToPlainText(string text)
		{
			return text == null ? null : Regex.Replace(text, "<[^>]*>", string.Empty);
		}

		private string Prepare(string text)
		{
			return (styles & DrawTextStyles.RichText) != 0 ? RichTextToPlainText(text) : text;
		}

		// Text placed at point by the alignments (Near starts there, Far ends there), turned
		// around it.
		public void DrawString(IGraphicsEx gx, Font font, string text, Point point)
		{
			text = Prepare(text);
			SizeF size = gx.MeasureString(text, font);
			RectangleF r = new RectangleF(Offset(size.Width, format.Alignment), Offset(size.Height, format.LineAlignment), size.Width + 1, size.Height);
			Draw(gx, font, text, r, point.X, point.Y);
		}

		// Text laid out in r, turned with it. For a quarter-turned text r is the screen
		// rectangle, or with transposed bounds that rectangle transposed (x and y swapped).
		public void DrawString(IGraphicsEx gx, Font font, string text, ref Rectangle r)
		{
			text = Prepare(text);
			bool quarter = (angle / 900) % 2 != 0;
			bool swap = quarter && !rotateBounds;
			float w = swap ? r.Height : r.Width;
			float h = swap ? r.Width : r.Height;
			float cx = r.X + r.Width / 2f, cy = r.Y + r.Height / 2f;
			if (quarter && rotateBounds)
			{
				float t = cx;
				cx = cy;
				cy = t;
			}
			Draw(gx, font, text, new RectangleF(-w / 2, -h / 2, w, h), cx, cy);
		}

		public void DrawString(IGraphicsEx gx, Font font, string text, ref Rectangle r, Color color)
		{
			Color previous = Color;
			Color = color;
			DrawString(gx, font, text, ref r);
			Color = previous;
		}

		// Corners of the text drawn at point (a polygon when turned, else null) and its bounds.
		public Point[] GetTextBounds(IGraphicsEx gx, Font font, string text, Point point, out Rectangle bounds)
		{
			SizeF size = gx.MeasureString(Prepare(text), font);
			RectangleF r = new RectangleF(Offset(size.Width, format.Alignment), Offset(size.Height, format.LineAlignment), size.Width, size.Height);
			PointF[] corners = { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
			using (Matrix m = new Matrix())
			{
				m.Translate(point.X, point.Y);
				m.Rotate(-angle / 10f);
				m.TransformPoints(corners);
			}
			Point[] polygon = Array.ConvertAll(corners, Point.Round);
			int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
			foreach (Point p in polygon)
			{
				left = Math.Min(left, p.X);
				top = Math.Min(top, p.Y);
				right = Math.Max(right, p.X);
				bottom = Math.Max(bottom, p.Y);
			}
			bounds = Rectangle.FromLTRB(left, top, right, bottom);
			return angle % 3600 == 0 ? null : polygon;
		}

		private static float Offset(float length, StringAlignment alignment)
		{
			return alignment == StringAlignment.Near ? 0 : alignment == StringAlignment.Center ? -length / 2 : -length;
		}

		// Draws text in r, given relative to the origin (x, y) the text turns around.
		private void Draw(IGraphicsEx gx, Font font, string text, RectangleF r, float x, float y)
		{
			Graphics g = gx.Graphics;
			GraphicsState state = g.Save();
			g.TranslateTransform(x, y);
			if (angle != 0)
			{
				g.RotateTransform(-angle / 10f);
			}
			g.DrawString(text, font, brush, r, format);
			g.Restore(state);
		}

		public void Dispose()
		{
			brush.Dispose();
			format.Dispose();
		}
	}
}
