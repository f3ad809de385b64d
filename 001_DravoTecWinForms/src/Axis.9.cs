using System;
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public abstract partial class Axis
	{
		// Non-zero while the axis takes a scroll position without recomputing or repainting.
		internal int RepaintDisable;

		bool a(AxisStyles style) { return HasStyle(style); }

		bool a(bool useXData) { return IsFirstAndNotY(useXData); }

		Size a(IGraphicsEx graphics, Font font, double value, double fallback, ValueFormat format)
		{
			return MeasureValueText(graphics, font, value, fallback, format);
		}

		// Pixels per unit and the number of unit sections the validated range spans.
		void a(out double pixels, out double sections, bool applyScale)
		{
			pixels = zoomStart;
			sections = applyScale ? Math.Abs(maximumValue - minimumValue) : Math.Abs(e(maximumValue) - e(minimumValue));
		}

		bool c(ScaleInfoBase scaleInfo) { return IsScrollable(scaleInfo); }

		// In 3D the scroll bar follows the depth offset and sits on the other side of the line.
		bool d(ScaleInfoBase scaleInfo) { return scaleInfo.IsFlag(AttributesFlags.Show3D); }

		double e(double value) { return ToLogScale(value); }

		// Labels come from values (not from a label collection), so date formats apply.
		bool h() { return GetActiveLabels().IsEmpty; }

		internal ValueFormat q() { return GetActiveFormat(); }

		internal bool IsGridVisible() { return Grids.Major.Visible; }
	}
}
