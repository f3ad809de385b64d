using System;
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms.Internal
{
	// Layout helpers of dock bars and bar-like galleries.
	public static class BarLayout
	{
		public static void FillRect(ref PaintInfo paint, ref Rectangle r, IAdornment adornment, Color back)
		{
			AxisFormatHelper.PrintBack(ref paint, ref r, adornment, back);
		}

		// The four parts of outer around inner, indexed by DockArea.
		public static Rectangle[] GetParts(ref Rectangle outer, ref Rectangle inner, int gap)
		{
			Rectangle[] parts = new Rectangle[4];
			parts[(int)DockArea.Left] = Rectangle.FromLTRB(outer.Left, inner.Top, inner.Left - gap, inner.Bottom);
			parts[(int)DockArea.Top] = Rectangle.FromLTRB(outer.Left, outer.Top, outer.Right, inner.Top - gap);
			parts[(int)DockArea.Right] = Rectangle.FromLTRB(inner.Right + gap, inner.Top, outer.Right, inner.Bottom);
			parts[(int)DockArea.Bottom] = Rectangle.FromLTRB(outer.Left, inner.Bottom + gap, outer.Right, outer.Bottom);
			return parts;
		}

		// A darker shade of color (0 = the standard dark, 1 = the darkest), alpha kept.
		public static Color GetColorShade(Color color, float darkness)
		{
			return Color.FromArgb(color.A, ControlPaint.Dark(color, darkness));
		}

		// Offset of side-by-side slot side of count within width.
		public static int GetSideOffset(int side, int width, int count)
		{
			return AxisFormatHelper.MulDiv(width, side, Math.Max(count, 1));
		}

		// What a series of a connected surface adds to the depth of its slot: its share of the
		// spread, so the last series reaches the back.
		public static int GetSeriesDepth(int seriesDepth, int series, int seriesCount)
		{
			return AxisFormatHelper.GetClusterOffset(seriesDepth, series, seriesCount);
		}

		public static bool IsHorizontal(DockArea area)
		{
			return AxisFormatHelper.IsHorizontalDock(area);
		}

		public static void swap<T>(ref T x, ref T y)
		{
			AxisFormatHelper.Swap(ref x, ref y);
		}

		public static void Swap<T>(ref T x, ref T y)
		{
			AxisFormatHelper.Swap(ref x, ref y);
		}

		// Puts the smaller value first.
		public static void SwapMinMax<T>(ref T min, ref T max) where T : IComparable<T>
		{
			if (min.CompareTo(max) > 0)
			{
				AxisFormatHelper.Swap(ref min, ref max);
			}
		}
	}
}
