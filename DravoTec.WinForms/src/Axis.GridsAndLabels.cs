using System;
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public abstract partial class Axis
	{
		// Non-zero while the axis takes a scroll position without recomputing or repainting.
		internal int RepaintDisable;

		// Pixels per unit and the number of unit sections the validated range spans.
		void GetUnitSections(out double pixels, out double sections, bool applyScale)
		{
			pixels = zoomStart;
			sections = applyScale ? Math.Abs(maximumValue - minimumValue) : Math.Abs(ToLogScale(maximumValue) - ToLogScale(minimumValue));
		}

		// In 3D the scroll bar follows the depth offset and sits on the other side of the line.
		bool ScrollBarFollowsDepth(ScaleInfoBase scaleInfo) { return scaleInfo.IsFlag(AttributesFlags.Show3D); }

		// Labels come from values (not from a label collection), so date formats apply.
		bool LabelsFromValues() { return GetActiveLabels().IsEmpty; }

		internal bool IsGridVisible() { return Grids.Major.Visible; }

		/// <summary>
		/// Walks the ticks of the tick source from minEdge to maxEdge. In the pass the grid belongs
		/// to (Before, or After with GridFront) it fills the interlaced bands (Before only) and draws
		/// the major and minor grid lines; in a Labels pass it draws the tick marks and the labels.
		/// A section holding a major tick lends it its font, colour, grid and tick mark.
		/// </summary>
		void PaintGridsAndLabels(SeriesMarkPainter pDC, Rectangle[] rcs, RepaintFlags curGroup, AxisPaint axisPaint,
			ref SectionAttributes sa, ref AxisPaintInfo pi, double minEdge, double maxEdge)
		{
			pi.xAct = pi.yAct = pi.xyAxis;
			double step = CurrentStep;
			bool gridPass = (axisPaint & AxisPaint.Grid) != 0 && pi.back == ((axisStyles & AxisStyles.GridFront) == 0);
			bool labelPass = (axisPaint & AxisPaint.Labels) != 0;
			if (step == 0 || layoutCache == null || (!gridPass && !labelPass))
				return;

			SectionAttributes minor = new SectionAttributes();
			sa.ReadGridInfo(pDC, Grids.Major, pi.highlightGridState);
			minor.ReadGridInfo(pDC, Grids.Minor, pi.highlightGridState);
			sa.showGrid &= gridPass;
			minor.showGrid &= gridPass;
			if (!labelPass)
				sa.tickMark = minor.tickMark = TickMark.None;
			double minorStep = Math.Abs(stepBase);
			bool drawMinor = stepSize == 0 && minorStep > 0 && minorStep < step && (minor.showGrid || minor.tickMark != TickMark.None);
			bool interlaced = pi.back && (axisPaint & AxisPaint.Grid) != 0 && sa.interlaced;
			bool showText = labelPass && (axisStyles & AxisStyles.HideText) == 0;
			// Labels sit beyond the tick and the gap, on the side the axis faces.
			int labelLine = pi.bHorz ? pi.xyAxis + pi.nTick + pi.nGap : pi.xyAxis - pi.nTick - pi.nGap;
			int xPrev = int.MinValue / 2, yPrev = int.MinValue / 2;
			double eps = step * 1e-9;
			bool centered = false, hasData, showLabel;

			if (sections != null)
				sections.Reset(false);

			double pos = minEdge + layoutCache.GetTickPosition(minEdge, pi.paintMin, step, ref centered);
			if (drawMinor)
				for (double m = pos - minorStep; m >= minEdge - eps; m -= minorStep)
					PaintTick(pDC, ref pi, ref minor, m, pi.nTick / 2);

			for (int gridPos = 0; pos <= maxEdge + eps; gridPos++)
			{
				double label = pos;
				double next = pos + layoutCache.GetTickRange(pos, maxEdge, out hasData, out showLabel, ref label);

				if (sections != null)
					sections.ResolveSection(pDC, this, true, pos, ref sa);
				if (interlaced && (gridPos & 1) == 1)
				{
					Brush brush = new SolidBrush(sa.colorInterlaced);
					pDC.FillAxisBar(brush, sa.colorInterlaced, pos, Math.Min(next, maxEdge), this);
					brush.Dispose();
				}
				int pix = PaintTick(pDC, ref pi, ref sa, pos, pi.nTick);
				if (showText && showLabel)
				{
					if (pi.bHorz)
						PaintTickLabel(pDC, ref pi, pix, labelLine, ref sa, pos, gridPos, pix, ref xPrev, ref yPrev, hasData, pi.gridOffset, label * pixelsPerUnit / tickOffset, !pi.useTwoLevels);
					else
						PaintTickLabel(pDC, ref pi, labelLine, pix, ref sa, pos, gridPos, pix, ref xPrev, ref yPrev, hasData, pi.gridOffset, label * pixelsPerUnit / tickOffset, !pi.useTwoLevels);
				}
				if (drawMinor)
					for (double m = pos + minorStep; m < Math.Min(next, maxEdge + eps) - eps; m += minorStep)
						PaintTick(pDC, ref pi, ref minor, m, pi.nTick / 2);
				if (next <= pos)
					break;
				pos = next;
			}

			if (sections != null)
				sections.ReleaseAttributes(ref sa);
			AxisFormatHelper.DisposeObject(sa.penGrid);
			AxisFormatHelper.DisposeObject(minor.penGrid);
			sa.penGrid = null;
		}

		// Draws the grid line and tick mark of one value and returns its pixel along the axis.
		int PaintTick(SeriesMarkPainter pDC, ref AxisPaintInfo pi, ref SectionAttributes attr, double value, int length)
		{
			int pix = ValueToPixel(value + pi.gridOffset);
			if (pi.bHorz)
				PaintTicksBackward(pDC, ref pi, pix, ref attr, length);
			else
				PaintTicksForward(pDC, ref pi, pix, ref attr, length);
			return pix;
		}
	}
}
