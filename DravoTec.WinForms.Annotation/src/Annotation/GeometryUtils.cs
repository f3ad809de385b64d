/*
 * Static helpers for annotation geometry: toggling ScaleMode flags, sign-aware rectangle
 * inflation, a zero-size test, clipping a segment to a rectangle, saving and loading a rectangle
 * through IPersistBase, and proportional scaling. They share no state and work only on the values
 * passed in, often by ref.
 */
using System;
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	internal class GeometryUtils
	{
		#region Flags enum stuff

		/// <summary>
		/// Sets or clears the stateChanged bits in state. For example, state 0b011 with change
		/// 0b010 and onOff false gives 0b001.
		/// </summary>
		internal static ScaleMode ApplyFlag(ScaleMode state, ScaleMode stateChanged, bool onOff)
		{
			if (onOff)
				return (state | stateChanged);
			else
				return (ScaleMode) ((int)state & ~(int)stateChanged);
		}

		#endregion

		/// <summary>
		/// Grows the rectangle outward even when its width or height is negative. Example: X=10,
		/// Width=-10 with deltaX=2 negates the delta to -2, giving X=12 and Width=-14, so it now
		/// spans 12 down to -2.
		/// </summary>
		internal static void InflateBySign(ref Rectangle ptrR, int deltaX, int deltaY)
		{
			ptrR.Inflate(ptrR.Left <= ptrR.Right? deltaX: -deltaX,ptrR.Top <= ptrR.Bottom? deltaY: -deltaY);
		}

		/// <summary>
		/// Only a zero width or height counts; negative sizes do not.
		/// </summary>
		internal static bool IsDegenerate(Rectangle rect)
		{
			return ((rect.Width == 0) || (rect.Height == 0));
		}

		#region Stuff


		/// <summary>
		/// Checks the left, right, top and bottom edges in turn and replaces the endpoint beyond
		/// each edge with the intersection. It returns false, leaving both points unchanged, when
		/// neither endpoint passes Contains, which excludes the Right and Bottom edges; otherwise
		/// it returns true.
		/// </summary>
		internal static bool ClipLineToRect(ref Point ptP1, ref Point ptP2, ref Rectangle ptrR)
		{
			Point pt = new Point();

			if (!ptrR.Contains(ptP1) && !ptrR.Contains(ptP2))					// One end must be inside
				return false;

			// Clipping left

			if (ptP1.X < ptrR.Left || ptP2.X < ptrR.Left)
			{
				// Intersection with the vertical line x = Left; the smaller-X endpoint is the one
				// replaced.
				pt = ClipHorizontal(ref ptP1, ref ptP2, ref ptrR, ptrR.Left);
				if (!pt.IsEmpty)
				{
					if (ptP1.X >= ptP2.X)
						ptP2 = pt;
					else
						ptP1 = pt;
				}
			}

			// Clipping right

			if (ptP1.X > ptrR.Right || ptP2.X > ptrR.Right)
			{
				pt = ClipHorizontal(ref ptP1, ref ptP2, ref ptrR, ptrR.Right);
				if (!pt.IsEmpty)
				{
					if (ptP1.X >= ptP2.X)
						ptP1 = pt;
					else
						ptP2 = pt;
				}
			}

			// Clipping  top

			if (ptP1.Y < ptrR.Top || ptP2.Y < ptrR.Top)
			{
				// ClipLine intersects with the horizontal line y = c.
				pt = ClipLine(ref ptP1, ref ptP2, ref ptrR, ptrR.Top);
				if (!pt.IsEmpty)
				{
					if (ptP1.Y >= ptP2.Y)
						ptP2 = pt;
					else
						ptP1 = pt;
				}
			}

			// Clipping bottom

			if (ptP1.Y > ptrR.Bottom || ptP2.Y > ptrR.Bottom)
			{
				pt = ClipLine(ref ptP1, ref ptP2, ref ptrR, ptrR.Bottom);
				if (!pt.IsEmpty)
				{
					if (ptP1.Y >= ptP2.Y)
						ptP1 = pt;
					else
						ptP2 = pt;
				}
			}

			return true;
		}


		/// <summary>
		/// Interpolates X at y = c. Example: P1(0,0) and P2(10,20) with c=10 gives nX = 10*10/20 =
		/// 5, so (5,10), kept only if Left &lt;= 5 &lt;= Right. A horizontal segment returns
		/// Point.Empty.
		/// </summary>
		private static Point ClipLine(ref Point ptP1, ref Point ptP2, ref Rectangle ptrR, int c)
		{
			if (ptP2.Y != ptP1.Y)
			{
				int nX = ptP1.X + (ptP2.X - ptP1.X) * (c - ptP1.Y) / (ptP2.Y - ptP1.Y);						// intersects at c, E [this-x,this-y] -> [that-x,that-y]
				if (ptrR.Left <= nX && nX <= ptrR.Right)													// Is c inside region
					return new Point(nX, c);
			}

			return Point.Empty;
		}

		/// <summary>
		/// Interpolates Y at x = c with truncating integer division; a vertical segment returns
		/// Point.Empty.
		/// </summary>
		private static Point ClipHorizontal(ref Point ptP1, ref Point ptP2, ref Rectangle ptrR, int c)
		{
			if (ptP2.X != ptP1.X)
			{
				int nY = ptP1.Y + (ptP2.Y - ptP1.Y) * (c - ptP1.X) / (ptP2.X - ptP1.X);
				if (ptrR.Top <= nY && nY <= ptrR.Bottom)													// Is c inside region
					return new Point(c, nY);
			}

			return Point.Empty;
		}

		#endregion

		#region Property persistence

		/// <summary>
		/// With to true it writes the rectangle's four values under entry plus Left, Top, Width and
		/// Height. Otherwise it reads them back in the same key order, each defaulting to 0, and
		/// assigns them to rect.
		/// </summary>
		internal static void SerializeBounds(bool to, IPersistBase persistence, string entry, ref Rectangle rect)
		{
			int nL = 0, nT = 0, nW = 0, nH = 0;
			if (to)
			{
				nL = rect.X;
				nT = rect.Y;
				nW = rect.Width;
				nH = rect.Height;

				persistence.Serialize(entry + "Left", ref nL, 0);
				persistence.Serialize(entry + "Top"	, ref nT, 0);
				persistence.Serialize(entry + "Width", ref nW, 0);
				persistence.Serialize(entry + "Height", ref nH, 0);
			}
			else
			{
				persistence.Serialize(entry + "Left", ref nL, 0);
				persistence.Serialize(entry + "Top"	, ref nT, 0);
				persistence.Serialize(entry + "Width", ref nW, 0);
				persistence.Serialize(entry + "Height", ref nH, 0);

				rect.X = nL;
				rect.Y = nT;
				rect.Width  = nW;
				rect.Height = nH;
			}
		}

		/// <summary>
		/// Scales each axis by Scale/BaseScale, multiplying before dividing to keep integer
		/// precision. Example: X=30, Width=60, Scale.X=2, BaseScale.X=3 gives X=20, Width=40. The
		/// rectangle is unchanged when either point is (0,0).
		/// </summary>
		internal static void ScaleRectangle(ref Rectangle rect, Point	Scale, Point BaseScale)
		{
			if (Scale.IsEmpty)
				return;
			if (BaseScale.IsEmpty)
				return;


			rect.X = rect.X * Scale.X / BaseScale.X;
			rect.Width = rect.Width * Scale.X / BaseScale.X;

			rect.Y = rect.Y * Scale.Y / BaseScale.Y;
			rect.Height = rect.Height * Scale.Y / BaseScale.Y;
		}

#endregion
	}
}
