/*
 * Paints one axis, or hit-tests it while the painter is detecting the object under the pointer.
 * PaintAxis leaves early when the axis is hidden or has no step. It then handles the embedded
 * scroll bar, section and area detection, and grids and labels (all sharing one AxisPaintInfo
 * passed by ref), then label bounds, title and custom grid. FindSectionAt serves detection only.
 * The curGroup flags build up across the axes painted in one pass: each axis adds its
 * repaintFlags, and a later axis reads them to tell whether it is first in its group.
 */
using System;
using System.Drawing;

using DravoTec.WinForms;

namespace DravoTec.WinForms
{
	#region public abstract class Axis ...

	public abstract partial class Axis : AxisSectionBase, 
		Internal.IPersistable, Internal.ILegendItemCollection
		, Internal.IScrollBarContainer, Internal.IUIObjPaint, Internal.IUIObjectTrack
		, Internal.Highlight.IHighlightObject,
		Internal.IRequiresAmbient, Internal.IRequiresIndex, IDisposable
	{
        #region Internal ...

        #region private AxisSection FindSectionAt(SeriesMarkPainter awPS, int x, int y)

        /// <summary>
        /// Searches sections from last to first, so where sections overlap the one at the higher
        /// index wins; returns null when there are no sections or none matches.
        /// </summary>
        private AxisSection FindSectionAt(SeriesMarkPainter awPS, int x, int y)
        {
		    if (this.sections != null)
		    {
			    // In 3D no pixel-to-value mapping is used: each section's bar is filled through
			    // the detecting painter, and DetectCheck reports whether the pointer fell inside
			    // that fill.
			    if (awPS.IsFlag(Internal.AttributesFlags.Show3D))
			    {
				    int index = this.sections.Count - 1;
				    while (index >= 0)
				    {
					    AxisSection axsRet = this.sections[index];

					    awPS.FillAxisBar(awPS.m_brushFill, awPS.m_attributesThis.color, axsRet.From, axsRet.To, this);
					    if (awPS.DetectCheck())
						    return axsRet;
					    index--;
				    }
			    }
			    else
			    {
				    int pixel;
				    // A horizontal axis is tested with the pointer's x, a vertical one with y.
				    if (IsHorizontal(awPS.m_scaleInfo))
					    pixel = x;
				    else pixel = y;

				    double value = PixelToValue(pixel);
				    int index = this.sections.Count - 1;
				    while (index >= 0)
				    {
					    AxisSection axsRet = this.sections[index];

					    // Both bounds are inclusive: with sections [10,20] at index 0 and [20,30]
					    // at index 1, a value of 20 returns index 1.
					    if (value >= axsRet.From && value <= axsRet.To)
						    return axsRet;
					    index--;
				    }
			    }
			    return null;
		    }
		    else return null;
        }
        #endregion private AxisSection FindSectionAt(SeriesMarkPainter awPS, int x, int y)

        #region internal Internal.AxisPaint PaintAxis(SeriesMarkPainter awPS, Rectangle[] rcNegative, ref Internal.RepaintFlags curGroup, Internal.AxisPaint axisPaint, out AxisSection axsDetected) ...

        internal Internal.AxisPaint PaintAxis(SeriesMarkPainter awPS, 
			System.Drawing.Rectangle[] rcNegative, ref Internal.RepaintFlags curGroup, Internal.AxisPaint axisPaint, 
			out AxisSection axsDetected)
		{

			axsDetected = null;

			// A zero minimumStep ends painting here and returns None.
			if (!this.IsAxisVisible() || minimumStep == 0.0) return Internal.AxisPaint.None;

			// clean state
			isLayoutValid = false;
			Internal.ScaleInfoBase scaleInfo = awPS.m_scaleInfo;
			Internal.IGraphicsEx gx = awPS.m_gx;
			bool bShow3d = awPS.IsFlag(Internal.AttributesFlags.Show3D);

            Internal.AxisPaintInfo info = BuildPaintInfo(scaleInfo, gx, bShow3d, rcNegative);
			// highlight labels
			System.Drawing.Color textColor;
			System.Drawing.Color prevColor;
			System.Drawing.Color interlacedColor;
			int hOffset;

			// While detecting, a pointer on the scroll bar returns Before at once; otherwise the
			// bar is painted into rcNegative[5]. A hidden bar clears the scrollBar field.
			if ((info.scrollBarVisible))
			{
				if ((awPS.m_bDetecting))
				{
					if ((scrollBar.IsHit(awPS.m_xDetect, awPS.m_yDetect)))
						return Internal.AxisPaint.Before;
				}
				else
					PaintEmbeddedScrollBar(awPS, rcNegative[5], ref info);
			}
			else
				scrollBar = null;

			HighlightState highlightState = HighlightState.Normal;
			bool bDetected = false;

			if ((awPS.m_bDetecting))
			{
				// Sections are hit-tested only when the pointer lies inside the chart rectangle; a
				// match clears its highlightSuppressed flag and returns Detected.
				if (this.sections != null && awPS.m_rcChart.Contains(awPS.m_xDetect, awPS.m_yDetect))
				{
					axsDetected = this.FindSectionAt(awPS, awPS.m_xDetect, awPS.m_yDetect);
					if (axsDetected != null)
					{
						axsDetected.highlightSuppressed = false;
						return Internal.AxisPaint.Detected;
					}
				}

				// Area detection needs a non-rotated view and the DetectArea style; setting
				// bDetected skips all grid and label drawing below.
				if (awPS.m_rotatedView == false && (axisStyles & AxisStyles.DetectArea) != 0)
				{
					info.axisPaintRet = DetectHit(awPS, ref info, ref axsDetected);
					bDetected = true;
				}
			}

			#region drawing the B+G stuff based on what AxisPaint is needed (enum axisPaint) ...
			// painting grids and/or labels in background or foreground
			if (!bDetected && (axisPaint & (Internal.AxisPaint.Grid | Internal.AxisPaint.Labels))!=0)
			{
				if (info.bHorz)
				{
					info.bFirstInGroup = ( ((int)curGroup & (int)Internal.RepaintFlags.AxisBottom)==0 &&  info.bAxis2 || ((int)curGroup & (int)Internal.RepaintFlags.X2axisBottom)==0 &&  !info.bAxis2);
				} 
				else 
				{
					info.bFirstInGroup = ( ((int)curGroup & (int)Internal.RepaintFlags.AxisLeft)==0 &&  info.bAxis2 || ((int)curGroup & (int)Internal.RepaintFlags.X2axisLeft)==0 &&  !info.bAxis2);
				}

				if (!info.scrollBarVisible)
				{
					// The axis line is drawn only when there is no scroll bar and the axis is not
					// first in its group.
					if (!info.bFirstInGroup)
						DrawAxisLine(awPS, rcNegative, ref info);
				}
			
				if (awPS.IsStyle(ChartStyles.Monochrome))
					textColor = System.Drawing.Color.Black;
				else textColor = TextColor;
			
				prevColor = textColor;
				interlacedColor = this.Grids.InterlacedColor;
				highlightState = ResolveHighlightState(awPS, ref textColor, ref interlacedColor);
				info.highlightGridState = highlightState;
				// The grid state never stays Highlighted; the unchanged highlightState is still
				// passed to the title.
				if (info.highlightGridState == HighlightState.Highlighted)
					info.highlightGridState = HighlightState.Normal;

				// just the lables preparation part
				hOffset = this.ComputeLabelAngle(awPS, rcNegative, ref info, out var drawStyles);

				var newLabelSize = MeasureLabelSize(minimumStep, info.clipped, info.bHorz, info.useTwoLevels, info.szLabel);

				info.rcLabel = GetLabelBounds(info.alignment, info.lineAlignment, newLabelSize);

				// Single-line text is forced for the SingleLine style, for no labels, or for
				// two-level labels; otherwise clipped labels may word-wrap.
				if ((axisStyles & AxisStyles.SingleLine) != 0 || !(info.hasLabels) || (info.useTwoLevels))
				{
					drawStyles |= Internal.DrawTextStyles.SingleLine;
				}
				else if ((info.clipped))
				{
					drawStyles |= Internal.DrawTextStyles.WordBreak;
				}
				if (!(info.clipped))
				{
					drawStyles |= Internal.DrawTextStyles.NoClipping;
				}

				if ((info.hasLabels) && ((axisStyles & AxisStyles.FixRightAligned) != 0))
				{
					drawStyles |= Internal.DrawTextStyles.RightAlignBug;
				}

				info.back = (axisPaint & Internal.AxisPaint.Before) == Internal.AxisPaint.None ? false : true;

				// With GridFront, a background pass asks for the grid to be painted again in the
				// After pass.
				if ((info.back) && (axisStyles & AxisStyles.GridFront)!=0)
					info.axisPaintRet |= (Internal.AxisPaint.Grid | Internal.AxisPaint.After);

                double minEdge, maxEdge;
				this.GetRange(out minEdge, out maxEdge, true);

				Internal.SectionAttributes sa;
				sa = new Internal.SectionAttributes();
				sa.udt = new Internal.DrawText(textColor,
					info.alignment,
					info.lineAlignment,
					drawStyles,
					hOffset);
				sa.udt.Trimming = labelTrimming;
				sa.font = ambientFont.Get(Ambient);
				sa.colorInterlaced = interlacedColor;
				sa.interlaced = this.Grids.Interlaced;
				this.PaintGridsAndLabels(awPS, rcNegative, curGroup, axisPaint,
					ref  sa, ref info, minEdge, maxEdge);
				// PaintGridsAndLabels may fill info.axisSection; it becomes the detected section.
				axsDetected = info.axisSection;
				sa.udt.Color = prevColor;

				this.PaintTickValue(awPS,
					ref info,
					ref sa,
					info.xAct,
					info.yAct);
				// The DrawText built for this pass is disposed once labels and tick values are
				// done.
				sa.udt.Dispose();
			}
			#endregion drawing the B+G stuff based on what AxisPaint is needed (enum axisPaint) ...

			// A detection hit returns before label bounds, group flags and title are touched.
			if (awPS.m_bDetecting && (info.axisPaintRet & Internal.AxisPaint.Detected) != 0)
				return info.axisPaintRet;

			this.SetLabelBounds(rcNegative, ref info);
			curGroup |= repaintFlags;

			if ((axisPaint & Internal.AxisPaint.Title) != 0)
				this.PaintTitle(awPS, this.paintBounds, ref info, highlightState);

			// Clears the current object before the custom grid is painted.
			gx.CurrentObject = null;

			PaintCustomGrid(awPS, axisPaint, ref info);
			return info.axisPaintRet;
		}
		#endregion internal Internal.AxisPaint PaintAxis(SeriesMarkPainter awPS, Rectangle[] rcNegative, ref Internal.RepaintFlags curGroup, Internal.AxisPaint axisPaint, out AxisSection axsDetected) ...

        #endregion Internal ...
	}

	#endregion public abstract class Axis ...
}
