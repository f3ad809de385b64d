using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Internal
{
	// A point of the chart's 3-D space: x and y in plot pixels, z in depth pixels (0 = front).
	public struct Point3D
	{
		public int x;
		public int y;
		public int z;

		public Point3D(int x, int y, int z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	// Faces of a 3-D solid to draw. The low four bits carry the BorderEffect of the edges.
	[Flags]
	public enum Face
	{
		Front = 0x10, Back = 0x20, Left = 0x40, Right = 0x80, Top = 0x100, Bottom = 0x200,
		All = Front | Back | Left | Right | Top | Bottom,
		LeftBorder = 0x400, RightBorder = 0x800, NoSideBorders = 0x1000
	}

	// Projects the chart's 3-D space to the screen and draws solids in it. An unrotated view
	// shifts depth up and to the right (cabinet projection); a rotated one turns the space by
	// AngleY about the vertical axis and AngleX about the horizontal one and fits it into the
	// view rectangle. Without 3-D, depth is ignored. Solids draw only their faces that face the
	// viewer, so each one looks right on its own; the painter orders the solids.
	public class Engine3D : IEngine3D
	{
		// Cap faces of a stacked segment, at its value end and at its base end.
		private const int ValueCap = 0x100000;
		private const int BaseCap = 0x200000;
		// Depth shift per depth pixel of the unrotated view.
		private const double Oblique = 0.35355;

		// The view is read at each use, so a change of the chart's View3D shows at the next paint.
		private readonly Attributes3D view;
		private RECT world;
		private int zMin;
		private int zMax;
		private double scale = 1;
		private double offsetX;
		private double offsetY;
		private Point current;
		private Color faceColor = Color.Empty;

		public Engine3D(Attributes3D attributes)
		{
			view = attributes ?? new Attributes3D(null);
		}

		// A flat engine: depth does not show.
		public static Engine3D CreateDefault()
		{
			return new Engine3D(null);
		}

		public int AngleX { get { return view.AngleX; } }
		public int AngleY { get { return view.AngleY; } }
		public bool Rotated { get { return view.Rotated; } }
		public Shadow Shadow { get { return view.Shadow; } }

		private bool IsRotated
		{
			get { return view.Enabled && view.Rotated; }
		}

		// The 3-D box that is shown: the rectangle rc from depth zMin to zMax.
		public void Resize(ref RECT rc, int zMin, int zMax, int depth)
		{
			SelectView(ref rc, ref rc, zMin, zMax);
		}

		// A rotated view fits the box of world from zMin to zMax into view.
		public void SelectView(ref RECT view, ref RECT world, int zMin, int zMax)
		{
			this.world = world;
			this.zMin = zMin;
			this.zMax = zMax;
			scale = 1;
			offsetX = offsetY = 0;
			if (!IsRotated)
			{
				return;
			}
			double left = double.MaxValue, top = double.MaxValue, right = double.MinValue, bottom = double.MinValue;
			foreach (int x in new int[] { world.left, world.right })
			{
				foreach (int y in new int[] { world.top, world.bottom })
				{
					foreach (int z in new int[] { zMin, zMax })
					{
						double px, py, pz;
						Rotate(x, y, z, out px, out py, out pz);
						left = Math.Min(left, px);
						right = Math.Max(right, px);
						top = Math.Min(top, py);
						bottom = Math.Max(bottom, py);
					}
				}
			}
			scale = Math.Min(view.Width / Math.Max(right - left, 1), view.Height / Math.Max(bottom - top, 1));
			offsetX = (view.left + view.right) / 2.0 - scale * (left + right) / 2;
			offsetY = (view.top + view.bottom) / 2.0 - scale * (top + bottom) / 2;
		}

		// Turns a point about the centre of the box (rotated view only); with perspective (in
		// percent) far points come closer to the centre, from a viewer 100/perspective box sizes
		// away.
		private void Rotate(double x, double y, double z, out double rx, out double ry, out double rz)
		{
			x -= (world.left + world.right) / 2.0;
			y -= (world.top + world.bottom) / 2.0;
			z -= (zMin + zMax) / 2.0;
			RotateVector(x, y, z, out rx, out ry, out rz);
			if (view.Perspective > 0)
			{
				double distance = Math.Max(Math.Max(world.Width, world.Height), zMax - zMin) * 100.0 / view.Perspective;
				double f = distance / Math.Max(distance + rz, 1);
				rx *= f;
				ry *= f;
			}
		}

		private void RotateVector(double x, double y, double z, out double rx, out double ry, out double rz)
		{
			double ay = AngleY * Math.PI / 180, ax = AngleX * Math.PI / 180;
			double x1 = x * Math.Cos(ay) + z * Math.Sin(ay);
			double z1 = -x * Math.Sin(ay) + z * Math.Cos(ay);
			rx = x1;
			ry = y * Math.Cos(ax) - z1 * Math.Sin(ax);
			rz = y * Math.Sin(ax) + z1 * Math.Cos(ax);
		}

		public void BeginPaint()
		{
			current = Point.Empty;
		}

		public void EndPaint()
		{
			current = Point.Empty;
		}

		// Solids are painted over the background directly; there is no depth buffer to clear.
		public void EraseBkgnd(IGraphicsEx gx, Color color)
		{
		}

		// The colour of the solids drawn next; their side faces get shades of it.
		public void SelectColor(IGraphicsEx gx, Brush brush, Color color, BorderEffect effect)
		{
			faceColor = color;
		}

		public Point Project(ref Point3D p)
		{
			double x, y, z;
			Project(p.x, p.y, p.z, out x, out y, out z);
			return new Point((int)Math.Round(x), (int)Math.Round(y));
		}

		private void Project(double x, double y, double z, out double sx, out double sy, out double depth)
		{
			if (IsRotated)
			{
				Rotate(x, y, z, out sx, out sy, out depth);
				sx = offsetX + scale * sx;
				sy = offsetY + scale * sy;
				return;
			}
			double shift = view.Enabled ? z * Oblique : 0;
			sx = x + shift;
			sy = y - shift;
			depth = z;
		}

		// Screen position in x and y, view depth in z.
		public void Transform(ref Point3D p)
		{
			double x, y, z;
			Project(p.x, p.y, p.z, out x, out y, out z);
			p = new Point3D((int)Math.Round(x), (int)Math.Round(y), (int)Math.Round(z));
		}

		// True when the direction (x, y, z) points towards the viewer; p is it as viewed.
		public bool IsVisible(int x, int y, int z, out Point3D p)
		{
			double rx, ry, rz;
			if (IsRotated)
			{
				RotateVector(x, y, z, out rx, out ry, out rz);
			}
			else
			{
				double shift = view.Enabled ? Oblique : 0;
				rx = x + z * shift;
				ry = y - z * shift;
				rz = z - shift * x + shift * y;
			}
			p = new Point3D((int)Math.Round(rx), (int)Math.Round(ry), (int)Math.Round(rz));
			return rz < 0;
		}

		public void DrawLine(IGraphicsEx gx, Pen pen, int x1, int y1, int z1, int x2, int y2, int z2)
		{
			Point3D p1 = new Point3D(x1, y1, z1), p2 = new Point3D(x2, y2, z2);
			Point a = Project(ref p1), b = Project(ref p2);
			gx.DrawLine(pen, a.X, a.Y, b.X, b.Y);
		}

		public void MoveTo3D(IGraphicsEx gx, int x, int y, int z)
		{
			Point3D p = new Point3D(x, y, z);
			current = Project(ref p);
		}

		public void LineTo3D(IGraphicsEx gx, Pen pen, int x, int y, int z)
		{
			Point3D p = new Point3D(x, y, z);
			Point next = Project(ref p);
			gx.DrawLine(pen, current.X, current.Y, next.X, next.Y);
			current = next;
		}

		public void Polygon3D(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen)
		{
			Point[] screen = new Point[count];
			for (int i = 0; i < count; i++)
			{
				screen[i] = Project(ref points[i]);
			}
			if (brush != null)
			{
				gx.FillPolygon(brush, screen);
			}
			if (pen != null)
			{
				gx.DrawPolygon(pen, screen);
			}
		}

		public void Plane(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen)
		{
			Polygon3D(gx, points, count, brush, pen);
		}

		public void Cuboid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags)
		{
			Trapezoid(gx, p1, p2, brush, pen, brushSide, faces, flags, 0, 0);
		}

		// A prism from z p1.z to p2.z whose front face has the corners (p1.x, p1.y),
		// (p2.x, p1.y + rise), (p2.x, p2.y) and (p1.x, p2.y + fall).
		public void Trapezoid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags, int fall, int rise)
		{
			double[] xs = { p1.x, p2.x, p2.x, p1.x };
			double[] ys = { p1.y, p1.y + rise, p2.y, p2.y + fall };
			if (p1.x > p2.x)
			{
				Swap(xs, 0, 1);
				Swap(xs, 3, 2);
				Swap(ys, 0, 1);
				Swap(ys, 3, 2);
			}
			if (ys[0] > ys[3] && ys[1] > ys[2])
			{
				Swap(ys, 0, 3);
				Swap(ys, 1, 2);
			}
			int zf = Math.Min(p1.z, p2.z), zb = Math.Max(p1.z, p2.z);
			double[] zs = { zf, zf, zf, zf };
			double[] zbs = { zb, zb, zb, zb };
			faces = CapFaces(faces, flags, p1.y <= p2.y);
			// Corners: 0..3 front (top-left, top-right, bottom-right, bottom-left), 4..7 back.
			Solid solid = new Solid(this, gx, brush, pen, brushSide);
			solid.Add(xs, ys, zs, xs, ys, zbs);
			solid.Face(faces, Face.Front, true, 0, 1, 2, 3);
			solid.Face(faces, Face.Back, true, 4, 7, 6, 5);
			solid.Face(faces, Face.Top, true, 0, 4, 5, 1);
			solid.Face(faces, Face.Bottom, true, 3, 2, 6, 7);
			solid.Face(faces, Face.Right, true, 1, 5, 6, 2);
			solid.Face(faces, Face.Left, true, 0, 3, 7, 4);
		}

		public void Cylinder(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags)
		{
			Round(gx, p1, p2, brush, pen, brushSide, CapFaces(faces, flags, p1.y <= p2.y), 1, 24, 0);
		}

		// A cone of full height totalHeight (0: this bar alone) of which the segment is height.
		public void Cone(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags, int totalHeight, int height)
		{
			Round(gx, p1, p2, brush, pen, brushSide, CapFaces(faces, flags, p1.y <= p2.y), Taper(totalHeight, height), 24, 0);
		}

		public void Pyramid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags, int totalHeight, int height, int sides)
		{
			Round(gx, p1, p2, brush, pen, brushSide, CapFaces(faces, flags, p1.y <= p2.y), Taper(totalHeight, height), sides, Math.PI / sides);
		}

		private static double Taper(int totalHeight, int height)
		{
			return totalHeight <= 0 ? 0 : Math.Max(0, 1 - (double)Math.Abs(height) / totalHeight);
		}

		// The value cap is at p1 (top when p1 is above p2), the base cap at p2.
		private static Face CapFaces(Face faces, Flag3D flags, bool valueOnTop)
		{
			if (((int)faces & ValueCap) != 0)
			{
				faces |= valueOnTop ? Face.Top : Face.Bottom;
			}
			if (((int)faces & BaseCap) != 0)
			{
				faces |= valueOnTop ? Face.Bottom : Face.Top;
			}
			return faces;
		}

		// A vertical solid of n sides round the centre of the box p1-p2; the end at p1.y has
		// taper times the radius of the end at p2.y.
		private void Round(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, double taper, int n, double start)
		{
			double cx = (p1.x + p2.x) / 2.0, cz = (p1.z + p2.z) / 2.0;
			double rx = Math.Abs(p2.x - p1.x) / 2.0, rz = Math.Abs(p2.z - p1.z) / 2.0;
			bool p1Top = p1.y <= p2.y;
			double top = Math.Min(p1.y, p2.y), bottom = Math.Max(p1.y, p2.y);
			double kTop = p1Top ? taper : 1, kBottom = p1Top ? 1 : taper;
			double[] xt = new double[n], yt = new double[n], zt = new double[n];
			double[] xb = new double[n], yb = new double[n], zb = new double[n];
			for (int i = 0; i < n; i++)
			{
				double t = start - Math.PI / 2 + 2 * Math.PI * i / n;
				xt[i] = cx + kTop * rx * Math.Cos(t);
				zt[i] = cz + kTop * rz * Math.Sin(t);
				xb[i] = cx + kBottom * rx * Math.Cos(t);
				zb[i] = cz + kBottom * rz * Math.Sin(t);
				yt[i] = top;
				yb[i] = bottom;
			}
			// Corners: 0..n-1 round the top, n..2n-1 round the bottom.
			Solid solid = new Solid(this, gx, brush, pen, brushSide);
			solid.Add(xt, yt, zt, xb, yb, zb);
			for (int i = 0; i < n; i++)
			{
				int j = (i + 1) % n;
				solid.Face(Face.All, Face.Front, n <= 8, i, j, n + j, n + i);
			}
			int[] topRing = new int[n], bottomRing = new int[n];
			for (int i = 0; i < n; i++)
			{
				topRing[i] = n - 1 - i;
				bottomRing[i] = n + i;
			}
			solid.Face(faces, Face.Top, true, topRing);
			solid.Face(faces, Face.Bottom, true, bottomRing);
		}

		private static void Swap(double[] v, int i, int j)
		{
			double t = v[i];
			v[i] = v[j];
			v[j] = t;
		}

		// The corners of one solid on screen; each face given (clockwise as seen from outside)
		// is drawn when it is asked for and turns to the viewer, outlined or not (the many
		// narrow sides of a round solid).
		private sealed class Solid
		{
			private readonly Engine3D engine;
			private readonly IGraphicsEx gx;
			private readonly Brush brush;
			private readonly Pen pen;
			private readonly Brush brushSide;
			private PointF[] corners;

			public Solid(Engine3D engine, IGraphicsEx gx, Brush brush, Pen pen, Brush brushSide)
			{
				this.engine = engine;
				this.gx = gx;
				this.brush = brush;
				this.pen = pen;
				this.brushSide = brushSide;
			}

			public void Add(double[] x1, double[] y1, double[] z1, double[] x2, double[] y2, double[] z2)
			{
				int n = x1.Length;
				corners = new PointF[n * 2];
				for (int i = 0; i < n; i++)
				{
					corners[i] = Screen(x1[i], y1[i], z1[i]);
					corners[n + i] = Screen(x2[i], y2[i], z2[i]);
				}
			}

			private PointF Screen(double x, double y, double z)
			{
				double sx, sy, depth;
				engine.Project(x, y, z, out sx, out sy, out depth);
				return new PointF((float)sx, (float)sy);
			}

			public void Face(Face wanted, Face face, bool outline, params int[] indexes)
			{
				if ((wanted & face) == 0)
				{
					return;
				}
				PointF[] polygon = new PointF[indexes.Length];
				double area = 0;
				for (int i = 0; i < indexes.Length; i++)
				{
					polygon[i] = corners[indexes[i]];
				}
				for (int i = 0; i < polygon.Length; i++)
				{
					PointF a = polygon[i], b = polygon[(i + 1) % polygon.Length];
					area += a.X * b.Y - b.X * a.Y;
				}
				if (area < -0.5)
				{
					return;
				}
				Brush fill = brush;
				Brush shaded = null;
				if (face != Internal.Face.Front && face != Internal.Face.Back)
				{
					fill = brushSide;
					if (fill == null && !engine.faceColor.IsEmpty)
					{
						Color c = engine.faceColor;
						double k = face == Internal.Face.Top || face == Internal.Face.Bottom ? 0.85 : 0.7;
						fill = shaded = new SolidBrush(Color.FromArgb(c.A, (int)(c.R * k), (int)(c.G * k), (int)(c.B * k)));
					}
					fill = fill ?? brush;
				}
				if (fill != null)
				{
					using (GraphicsPath path = new GraphicsPath())
					{
						path.AddPolygon(polygon);
						gx.FillPath(fill, path);
						if (pen != null && outline)
						{
							gx.DrawPath(pen, path);
						}
					}
				}
				if (shaded != null)
				{
					shaded.Dispose();
				}
			}
		}

		// A pie slice of r with its side depth pixels thick below it; PieHole cuts hole out.
		public void PieSlice(IGraphicsEx gx, ref Rectangle r, double start, double sweep, Brush brush, Pen pen, Flag3D flags, int depth, ref Rectangle hole, bool exploded, bool shadow)
		{
			if (r.Width <= 0 || r.Height <= 0)
			{
				return;
			}
			bool hasHole = (flags & Flag3D.PieHole) != 0 && hole.Width > 0 && hole.Height > 0;
			if (shadow)
			{
				using (Brush shade = new SolidBrush(Color.FromArgb(64, Color.Black)))
				using (GraphicsPath path = SlicePath(r, start, sweep, hasHole, hole, 4))
				{
					gx.FillPath(shade, path);
				}
			}
			if (depth > 0)
			{
				Color c = faceColor.IsEmpty ? Color.Gray : faceColor;
				using (Brush side = new SolidBrush(Color.FromArgb(c.A, (int)(c.R * 0.7), (int)(c.G * 0.7), (int)(c.B * 0.7))))
				using (GraphicsPath path = new GraphicsPath())
				{
					Rectangle low = r;
					low.Offset(0, depth);
					path.AddArc(low, (float)start, (float)sweep);
					path.AddArc(r, (float)(start + sweep), (float)-sweep);
					path.CloseFigure();
					gx.FillPath(side, path);
					if (pen != null)
					{
						gx.DrawPath(pen, path);
					}
				}
			}
			using (GraphicsPath path = SlicePath(r, start, sweep, hasHole, hole, 0))
			{
				gx.FillPath(brush, path);
				if (pen != null)
				{
					gx.DrawPath(pen, path);
				}
			}
		}

		private static GraphicsPath SlicePath(Rectangle r, double start, double sweep, bool hasHole, Rectangle hole, int offset)
		{
			r.Offset(offset, offset);
			hole.Offset(offset, offset);
			GraphicsPath path = new GraphicsPath();
			if (hasHole)
			{
				path.AddArc(r, (float)start, (float)sweep);
				path.AddArc(hole, (float)(start + sweep), (float)-sweep);
				path.CloseFigure();
			}
			else
			{
				path.AddPie(r, (float)start, (float)sweep);
			}
			return path;
		}
	}
}
