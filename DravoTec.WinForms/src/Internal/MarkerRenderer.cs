using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Internal
{
	// Marker and contour-band drawing helpers.
	public static class MarkerRenderer
	{
		// Clips the polygon source[0..count) to the band between the y values y1 and y2 (either
		// order) and writes the result to target; returns its number of points.
		public static int ClipPolygon(Point3D[] source, Point3D[] target, int y1, int y2, int count)
		{
			Point3D[] work = new Point3D[source.Length * 2 + 2];
			Array.Copy(source, work, count);
			count = ClipEdge(work, count, Math.Min(y1, y2), true);
			count = ClipEdge(work, count, Math.Max(y1, y2), false);
			count = Math.Min(count, target.Length);
			Array.Copy(work, target, count);
			return count;
		}

		// One Sutherland-Hodgman pass against the line y = limit, keeping the side below
		// (keepAbove false) or above it.
		private static int ClipEdge(Point3D[] points, int count, int limit, bool keepAbove)
		{
			Point3D[] input = new Point3D[count];
			Array.Copy(points, input, count);
			int n = 0;
			for (int i = 0; i < count; i++)
			{
				Point3D current = input[i];
				Point3D previous = input[(i + count - 1) % count];
				bool currentIn = keepAbove ? current.y >= limit : current.y <= limit;
				bool previousIn = keepAbove ? previous.y >= limit : previous.y <= limit;
				if (currentIn != previousIn)
				{
					double t = (double)(limit - previous.y) / (current.y - previous.y);
					points[n++] = new Point3D(previous.x + (int)Math.Round((current.x - previous.x) * t), limit, previous.z + (int)Math.Round((current.z - previous.z) * t));
				}
				if (currentIn)
				{
					points[n++] = current;
				}
			}
			return n;
		}

		// A ball: the marker filled with brush, with a light spot up and to the left when shaded.
		public static void DrawMarble(IGraphicsEx g, int x, int y, int width, int height, Brush brush, Pen pen, bool shade, Color color)
		{
			g.FillEllipse(brush, x, y, width, height);
			if (shade && width > 2 && height > 2)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddEllipse(x, y, width, height);
					using (PathGradientBrush light = new PathGradientBrush(path))
					{
						light.CenterPoint = new PointF(x + width / 3f, y + height / 3f);
						light.CenterColor = Color.FromArgb(color.A, Color.White);
						light.SurroundColors = new Color[] { Color.FromArgb(0, color) };
						g.FillPath(light, path);
					}
				}
			}
			if (pen != null)
			{
				g.DrawEllipse(pen, x, y, width, height);
			}
		}
	}
}
