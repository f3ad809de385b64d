/*
 * Helper maths for placing shapes on ellipses and circles given by their bounding rectangles, with
 * angles in degrees unless noted. EllipseRadiusDifference measures how far a point lies inside an
 * ellipse, and OffsetRectangleToTouch uses it on each corner of a rectangle before moving it.
 * RotatePoint maps an angle to a point on an ellipse, which ComputeArcAngle and RotatePointRounded
 * build on. The class keeps no state, and every member is static.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms
{
	internal class GeometryHelper
	{
		public const double Tolerance = 1.0E-13;

		/// <summary>
		/// The private constructor keeps the class from being instantiated.
		/// </summary>
		private GeometryHelper()
		{
		}

		/// <summary>
		/// Adding the tolerance lets a value just below an integer land on it: 2.99999999999999
		/// floors to 3, not 2.
		/// </summary>
		public static double FloorWithTolerance(double x)
		{
			return Math.Floor(x + 1.0E-13);
		}

		/// <summary>
		/// Subtracting the tolerance lets a value just above an integer ceil to that integer
		/// instead of the next one.
		/// </summary>
		public static double CeilingWithTolerance(double x)
		{
			return Math.Ceiling(x - 1.0E-13);
		}

		public static double ToRadians(double x)
		{
			return x * 3.141592653589793 / 180.0;
		}

		public static double ToDegrees(double x)
		{
			return x * 180.0 / 3.141592653589793;
		}

		/// <summary>
		/// Positive means the point is inside the ellipse, zero on it, and negative outside.
		/// Example: centre (0,0), radii 10 and 5, point (3,4) gives angle about 53.13°, ellipse
		/// radius sqrt(2500/73) ≈ 5.852 and distance 5, so the result is about 0.852.
		/// </summary>
		public static double EllipseRadiusDifference(int x, int y, int centerX, int centerY, int radiusX, int radiusY)
		{
			x -= centerX;
			y -= centerY;
			// A point on either axis through the centre is measured against the radius on that
			// axis, and this also avoids dividing by zero for the slope.
			if (x == 0 || y == 0)
			{
				return (x == 0) ? radiusY - Math.Abs(y) : radiusX - Math.Abs(x);
			}
			double slope = y / (double)x;
			// Atan only covers -90° to 90°, but the squared sin and cos below are the same in
			// every quadrant.
			double angle = Math.Atan(slope);
			double sin = Math.Sin(angle);
			double cos = Math.Cos(angle);
			double radiusXSquared = radiusX * (double)radiusX;
			double radiusYSquared = radiusY * (double)radiusY;
			double ellipseRadius = Math.Sqrt(radiusXSquared * radiusYSquared / (radiusXSquared * sin * sin + radiusYSquared * cos * cos));
			double distance = Math.Sqrt(x * x + y * y);
			return ellipseRadius - distance;
		}

		/// <summary>
		/// If any corner lies outside the ellipse, the method returns false and leaves rect
		/// unchanged. Otherwise it moves rect by half the smallest corner clearance along angle,
		/// which is taken in radians here. Each move is cast to int, so it is truncated toward
		/// zero.
		/// </summary>
		public static bool OffsetRectangleToTouch(ref Rectangle rect, ref Rectangle ellipse, double angle)
		{
			int radiusX = ellipse.Width / 2;
			int radiusY = ellipse.Height / 2;
			int centerX = (ellipse.X + ellipse.Right) / 2;
			int centerY = (ellipse.Y + ellipse.Bottom) / 2;
			double minimum = GeometryHelper.EllipseRadiusDifference(rect.Right, rect.Y, centerX, centerY, radiusX, radiusY);
			if (minimum < 0.0)
			{
				return false;
			}
			double current = GeometryHelper.EllipseRadiusDifference(rect.Right, rect.Bottom, centerX, centerY, radiusX, radiusY);
			if (current < 0.0)
			{
				return false;
			}
			if (current < minimum)
			{
				minimum = current;
			}
			current = GeometryHelper.EllipseRadiusDifference(rect.X, rect.Bottom, centerX, centerY, radiusX, radiusY);
			if (current < 0.0)
			{
				return false;
			}
			if (current < minimum)
			{
				minimum = current;
			}
			current = GeometryHelper.EllipseRadiusDifference(rect.X, rect.Y, centerX, centerY, radiusX, radiusY);
			if (current < 0.0)
			{
				return false;
			}
			if (current < minimum)
			{
				minimum = current;
			}
			rect.X += (int)(minimum * Math.Cos(angle) / 2.0);
			rect.Y += (int)(minimum * Math.Sin(angle) / 2.0);
			return true;
		}

		/// <summary>
		/// Repeated steps of 360 bring the angle into [0, 360): -30 becomes 330 and 725 becomes 5.
		/// </summary>
		public static void NormalizeAngle(ref double angle)
		{
			while (angle >= 360.0)
			{
				angle -= 360.0;
			}
			while (angle < 0.0)
			{
				angle += 360.0;
			}
		}

		public static void NormalizeAngle(ref short angle)
		{
			while (angle >= 360)
			{
				angle -= 360;
			}
			while (angle < 0)
			{
				angle += 360;
			}
		}

		public static void NormalizeAngle(ref int angle)
		{
			while (angle >= 360)
			{
				angle -= 360;
			}
			while (angle < 0)
			{
				angle += 360;
			}
		}

		/// <summary>
		/// For ellipses whose radii differ by more than 2, the parametric angle is turned into the
		/// polar angle of the matching point. With radii 20 and 10, 45° gives (14.14, 7.07), which
		/// is about 26.57°. Closer radii return angle unchanged.
		/// </summary>
		public static double ComputeArcAngle(double angle, int radiusX, int radiusY)
		{
			if (Math.Abs(radiusX - radiusY) > 2)
			{
				double x;
				double y;
				GeometryHelper.RotatePoint(angle, radiusX, radiusY, 0, 0, out x, out y);
				double result = GeometryHelper.ArcTangentDegrees(x, y);
				// Atan2 returns values in (-180, 180], so a positive input that comes back
				// negative is moved into the positive range.
				if (result < 0.0 && angle > 0.0)
				{
					result += 360.0;
				}
				return result;
			}
			return angle;
		}

		public static double ArcTangentDegrees(double x, double y)
		{
			return GeometryHelper.ToDegrees(Math.Atan2(y, x));
		}

		public static void RotatePoint(double angle, int radiusX, int radiusY, int centerX, int centerY, out double x, out double y)
		{
			double cos;
			double sin;
			// A zero angle uses exact sin 0 and cos 1. The cos variable holds the radians until it
			// is overwritten.
			if (angle != 0.0)
			{
				cos = GeometryHelper.ToRadians(angle);
				sin = Math.Sin(cos);
				cos = Math.Cos(cos);
			}
			else
			{
				sin = 0.0;
				cos = 1.0;
			}
			y = centerY + radiusY * sin;
			x = centerX + radiusX * cos;
		}

		public static void RotatePointRounded(double angle, int radiusX, int radiusY, int centerX, int centerY, out int x, out int y)
		{
			double d;
			double d2;
			GeometryHelper.RotatePoint(angle, radiusX, radiusY, centerX, centerY, out d, out d2);
			// Floor of the value plus 0.5 rounds halves upward: 2.5 becomes 3 and -2.5 becomes -2.
			y = (int)Math.Floor(d2 + 0.5);
			x = (int)Math.Floor(d + 0.5);
		}

		public static double ComputeEllipseAngle(double angle, double radiusX, double radiusY, bool flip)
		{
			if (Math.Abs(radiusX - radiusY) <= 2.0)
			{
				return angle;
			}
			double radians = GeometryHelper.ToRadians(angle);
			double tangentAngle = Math.Atan2(-(radiusY * radiusY * Math.Tan(radians)), radiusX * radiusX);
			double sin = Math.Sin(tangentAngle);
			double cos = Math.Cos(tangentAngle);
			// The square root term is the ellipse's polar radius at tangentAngle, which is always
			// positive. So atan2 of (x, y) gives the direction tangentAngle + radians.
			double x = radiusX * radiusY * Math.Cos(tangentAngle + radians) / Math.Sqrt(radiusX * radiusX * sin * sin + radiusY * radiusY * cos * cos);
			double y = radiusX * radiusY * Math.Sin(tangentAngle + radians) / Math.Sqrt(radiusX * radiusX * sin * sin + radiusY * radiusY * cos * cos);
			// Flip, or an angle in [-270, -90), shifts the angle by 180 before the direction is
			// subtracted.
			if (flip || (angle < -90.0 && angle >= -270.0))
			{
				angle -= 180.0;
			}
			return angle - GeometryHelper.ArcTangentDegrees(x, y);
		}

		/// <summary>
		/// Upper grows until lower × upper reaches value. For 10 this gives 3 and 4, and for 13 it
		/// gives 3 and 5, since 12 &lt; 13.
		/// </summary>
		public static void IntegerSqrtBounds(int value, out int lower, out int upper)
		{
			double num = Math.Sqrt(value);
			lower = (int)Math.Floor(num);
			upper = (int)Math.Ceiling(num);
			while (lower * upper < value)
			{
				upper++;
			}
		}

		/// <summary>
		/// The differences are squared in int arithmetic before the square root is taken.
		/// </summary>
		public static double PointDistance(Point first, Point second)
		{
			return Math.Sqrt((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y));
		}
	}
}
