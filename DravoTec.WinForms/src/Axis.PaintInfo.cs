/*
 * Computes the geometry an axis needs for drawing and hit testing. BuildPaintInfo gathers
 * orientation, tick and wall sizes, the rectangle edge the axis line sits on, and the measured,
 * clipped and rotated label size, then adds these into the total thickness the axis takes.
 * ApplyAutoRange gives category axes a default range padded by half a unit on each side.
 * UpdateScrollState must run ComputeScrollRange before UpdateScrollOffsets, because the second
 * turns the scroll position and hidden-step count set by the first into the visible minimum and
 * maximum. DetectHit tests a point against the painted bounds, the title and the sections.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
	{
		/// <summary>
		/// Places the label relative to its anchor point. Near keeps the anchor at the top-left,
		/// Far moves the rectangle fully before it, and Center centres it. Example: a 40x10 label
		/// centred on both axes gets X -20 and Y -4, because of the extra pixel added vertically.
		/// </summary>
		private static Rectangle GetLabelBounds(StringAlignment horizontalAlignment, StringAlignment verticalAlignment, Size size)
		{
			Rectangle bounds = new Rectangle(0, 0, size.Width, size.Height);
			if (horizontalAlignment!=StringAlignment.Center)
			{
				if (horizontalAlignment==StringAlignment.Far)
				{
					bounds.X = -size.Width;
				}
			}
			else
			{
				bounds.X = -size.Width/2;
			}
			if (verticalAlignment!=StringAlignment.Center)
			{
				if (verticalAlignment==StringAlignment.Far)
				{
					bounds.Y = -size.Height;
				}
			}
			else
			{
				bounds.Y = -size.Height/2 + 1;
			}
			return bounds;
		}

		/// <summary>
		/// With fromValue set, the extent along the axis is the pixel length of the value distance,
		/// doubled for two-level labels, and the cross extent comes from defaultSize; the result is
		/// then rotated by the label angle.
		/// </summary>
		private Size MeasureLabelSize(double value, bool fromValue, bool horizontal, bool twoLevels, Size defaultSize)
		{
			if (fromValue)
			{
				int pixels = Math.Abs(DistanceToPixel(Math.Abs(value)));
				if (twoLevels)
				{
					pixels *= 2;
				}
				Size size = default(Size);
				if (horizontal)
				{
					size.Width = pixels;
					size.Height = defaultSize.Height;
				}
				else
				{
					size.Height = pixels;
					size.Width = defaultSize.Width;
				}
				RotateSize(horizontal, ref size, angleDegrees);
				return size;
			}
			return defaultSize;
		}

		/// <summary>
		/// Turns a label size into the footprint of the rotated text; an angle of 0 leaves it
		/// unchanged.
		/// </summary>
		private void RotateSize(bool horizontal, ref Size size, int angle)
		{
			if (angle!=0)
			{
				double radians = GeometryHelper.ToRadians(angle);
				double sin = Math.Abs(Math.Sin(radians));
				double cos = Math.Abs(Math.Cos(radians));
				if (horizontal)
				{
					// Example: 60x10 at 30 degrees projects to 60*0.866+10*0.5=56, which is capped
					// at 10/0.5=20, while the height becomes 60*0.5+10*0.866/2=34. The 1E-13 guard
					// skips the cap when the sine is effectively zero, for example at 180 degrees.
					int width = (int)(size.Width*cos + size.Height*sin);
					if (sin>1E-13)
					{
						int limit = (int)(size.Height/sin);
						if (limit<width)
						{
							width = limit;
						}
					}
					size.Height = (int)(size.Width*sin + size.Height*cos/2.0);
					size.Width = width;
				}
				else
				{
					// Mirrors the horizontal case, with the cap Height/cos. At 90 degrees the
					// cosine is below the guard, so a 60x10 label becomes 10 wide and 60 high.
					int height = (int)(size.Width*sin + size.Height*cos);
					if (cos>1E-13)
					{
						int limit = (int)(size.Height/cos);
						if (limit<height)
						{
							height = limit;
						}
					}
					size.Width = (int)(size.Width*cos + size.Height*sin);
					size.Height = height;
				}
			}
		}

		/// <summary>
		/// The axis line sits on the inner edge of rectangles[0] or [2] for vertical axes and [3]
		/// or [1] for horizontal ones, and ApplyLabelClipping reads rectangles[4], so the array
		/// needs at least five entries.
		/// </summary>
		private AxisPaintInfo BuildPaintInfo(ScaleInfoBase scaleInfo, IGraphicsEx graphics, bool is3D, Rectangle[] rectangles)
		{
			AxisPaintInfo axisPaintInfo = default(AxisPaintInfo);
			axisPaintInfo.gx = graphics;
			axisPaintInfo.is3D = is3D;
			axisPaintInfo.axisPaintRet = AxisPaint.None;
			axisPaintInfo.bAxis2 = (axisPosition==AxisPosition.Far);
			axisPaintInfo.bHorz = IsHorizontal(scaleInfo);
			axisPaintInfo.scrollBarVisible = ShouldShowScrollBar(scaleInfo);
			// The scroll bar is embedded only for the first near-side axis in a 3D chart with the
			// ScrollBars style. An embedded bar does not shift the axis line, so offset becomes 0.
			axisPaintInfo.bEmbeddedScroll = (axisPaintInfo.scrollBarVisible && is3D && scaleInfo.IsStyle(ChartStyles.ScrollBars) && !axisPaintInfo.bAxis2 && IsFirstIndex());
			axisPaintInfo.nGap = scaleInfo.LogicalToPhysical(1);
			axisPaintInfo.nSeparation = scaleInfo.LogicalToPhysical(groupIndex);
			int scrollBarSize = axisPaintInfo.scrollBarVisible ? 8 : 0;
			int offset = axisPaintInfo.bEmbeddedScroll ? 0 : scrollBarSize;
			int wallWidth = scaleInfo.LogicalToPhysical(scaleInfo.m_wallWidth);
			// A 3D chart with an embedded bar widens the wall to at least the 8-unit bar size and
			// drops ticks. A 2D chart has no wall and 6-unit ticks. Other 3D charts draw ticks
			// only when the wall width is zero.
			if (is3D && axisPaintInfo.bEmbeddedScroll)
			{
				axisPaintInfo.nTick = 0;
				axisPaintInfo.nWall = scaleInfo.LogicalToPhysical(Math.Max(scaleInfo.m_wallWidth, 8));
			}
			else if (!is3D)
			{
				axisPaintInfo.nWall = 0;
				axisPaintInfo.nTick = scaleInfo.LogicalToPhysical(6);
			}
			else
			{
				axisPaintInfo.nWall = wallWidth;
				if (axisPaintInfo.nWall!=0)
				{
					axisPaintInfo.nTick = 0;
				}
				else
				{
					axisPaintInfo.nTick = scaleInfo.LogicalToPhysical(6);
				}
			}
			axisPaintInfo.rightAligned = false;
			if (axisPaintInfo.bHorz)
			{
				if (axisPaintInfo.bAxis2)
				{
					axisPaintInfo.zAxis = scaleInfo.m_zWall;
					// Far-side axes draw ticks the other way, so the tick length becomes negative;
					// nGap later takes the same sign.
					axisPaintInfo.nTick = -axisPaintInfo.nTick;
					axisPaintInfo.nRectangleIndex = 1;
					axisPaintInfo.xyAxis = rectangles[axisPaintInfo.nRectangleIndex].Bottom - offset;
				}
				else
				{
					axisPaintInfo.zAxis = scaleInfo.HasFloor ? ((scaleInfo.ZSign>0) ? 0 : scaleInfo.m_zMax) : scaleInfo.m_zWall;
					axisPaintInfo.nRectangleIndex = 3;
					axisPaintInfo.xyAxis = rectangles[axisPaintInfo.nRectangleIndex].Top + offset;
				}
			}
			else
			{
				if (axisPaintInfo.bAxis2)
				{
					axisPaintInfo.xyAxis = rectangles[2].Left + offset;
					axisPaintInfo.nTick = -axisPaintInfo.nTick;
					axisPaintInfo.nRectangleIndex = 2;
				}
				else
				{
					axisPaintInfo.xyAxis = rectangles[0].Right - offset;
					axisPaintInfo.nRectangleIndex = 0;
				}
				// Labels are right-aligned when the far-side flag and a negative ZSign disagree.
				// bAxis2 is then replaced by IsFarSide, so iDir and zAxis use the flipped side,
				// while the tick sign and rectangle were already chosen from the unflipped
				// position.
				axisPaintInfo.rightAligned = (axisPaintInfo.bAxis2!=(scaleInfo.ZSign<0));
				axisPaintInfo.bAxis2 = IsFarSide(scaleInfo);
				axisPaintInfo.zAxis = ((axisPaintInfo.bAxis2!=(scaleInfo.X3DSign>0)) ? scaleInfo.m_zMax : 0);
			}
			axisPaintInfo.nGap = ((axisPaintInfo.nTick<0) ? (-axisPaintInfo.nGap) : axisPaintInfo.nGap);
			if (this.axisTitle!=null)
			{
				axisPaintInfo.sizeTitle = this.axisTitle.MeasureHeight(graphics);
			}
			else
			{
				axisPaintInfo.sizeTitle = 0;
			}
			axisPaintInfo.useTwoLevels = !((axisStyles & AxisStyles.Show2Levels)==0);
			// Labels are clipped unless NotClipped is set; with an automatic step they are clipped
			// only when explicit tick positions exist.
			axisPaintInfo.clipped = ((axisStyles & AxisStyles.NotClipped)==0 && (!IsAutoStep || tickPositions!=null));
			axisPaintInfo.iDir = (axisPaintInfo.bAxis2 ? (-1) : 1);
			axisPaintInfo.pLabel = MeasureLabels(graphics, false, out axisPaintInfo.szLabel);
			ApplyLabelClipping(rectangles, ref axisPaintInfo);
			if (angleDegrees!=0)
			{
				RotateSize(axisPaintInfo.bHorz, ref axisPaintInfo.szLabel, angleDegrees);
			}
			axisPaintInfo.hasLabels = !axisPaintInfo.pLabel.IsEmpty;
			axisPaintInfo.labelPixels = (axisPaintInfo.bHorz ? axisPaintInfo.szLabel.Height : axisPaintInfo.szLabel.Width);
			axisPaintInfo.lastLabelIndex = -1;
			axisPaintInfo.labelOffset = 0;
			axisPaintInfo.paintMin = ((minimumValue<maximumValue) ? minimumValue : maximumValue);
			axisPaintInfo.xGap = (axisPaintInfo.yGap = 0);
			axisPaintInfo.gridOffset = 0.0;
			axisPaintInfo.dataOffset = 0.0;
			// Total thickness of the axis. Example: 20-pixel labels with Show2Levels give 40, a
			// non-embedded bar adds 8, and a gap of 1, a tick of 6, no separation and no title
			// bring it to 55.
			axisPaintInfo.adjustedSize = axisPaintInfo.labelPixels;
			if ((axisStyles & AxisStyles.HideText)!=0)
			{
				axisPaintInfo.adjustedSize = 0;
			}
			else if ((axisStyles & AxisStyles.Show2Levels)!=0)
			{
				axisPaintInfo.adjustedSize *= 2;
			}
			if (!axisPaintInfo.bEmbeddedScroll && axisPaintInfo.scrollBarVisible)
			{
				axisPaintInfo.adjustedSize += 8;
			}
			axisPaintInfo.adjustedSize += axisPaintInfo.nSeparation + Math.Abs(axisPaintInfo.nGap) + Math.Abs(axisPaintInfo.nTick) + axisPaintInfo.sizeTitle;
			return axisPaintInfo;
		}

		/// <summary>
		/// maxLabelLines is a percentage of rectangles[4], and 100 turns the cap off. Example: a
		/// height of 400 at 25 caps the label width at 100. The cap applies to Width whatever the
		/// orientation.
		/// </summary>
		private void ApplyLabelClipping(Rectangle[] rectangles, ref AxisPaintInfo paintInfo)
		{
			if (maxLabelLines!=100)
			{
				Rectangle rectangle = rectangles[4];
				int limit = (paintInfo.bHorz ? rectangle.Height : rectangle.Width)*maxLabelLines/100;
				if (paintInfo.szLabel.Width>limit)
				{
					paintInfo.szLabel.Width = limit;
					paintInfo.clipped = ((axisStyles & AxisStyles.NotClipped)==0);
				}
				// An empty reference rectangle makes the computed cap meaningless, so a repaint is
				// requested through Ambient when one is attached.
				if (rectangle.IsEmpty && Ambient!=null)
				{
					Ambient.Repaint(repaintFlags);
				}
			}
		}

		/// <summary>
		/// For the first non-Y axis without X data, points sit at whole numbers padded by half a
		/// unit. Example: AutoScale with 5 points gives 0.5 to 5.5. Other axes take valueRange and
		/// scaleOrigin directly.
		/// </summary>
		internal void ApplyAutoRange(ScaleInfoBase scaleInfo)
		{
			if (IsFirstAndNotY() && !scaleInfo.m_bUseXData)
			{
				if (AutoScale)
				{
					minimumValue = 1.0;
				}
				else
				{
					minimumValue = valueRange;
				}
				minimumValue -= 0.5;
				maximumValue = minimumValue + scaleInfo.m_pointCount;
				if ((axisStyles & AxisStyles.Inverted)!=0)
				{
					AxisFormatHelper.Swap(ref minimumValue, ref maximumValue);
				}
			}
			else
			{
				minimumValue = valueRange;
				maximumValue = scaleOrigin;
			}
		}

		/// <summary>
		/// A minimum of double.MaxValue or a maximum of its negative marks a range that was never
		/// set.
		/// </summary>
		private bool IsAxisVisible()
		{
			return (axisStyles & AxisStyles.Hide)==0 && minimumValue!=double.MaxValue && maximumValue!=-1.7976931348623157E+308;
		}

		/// <summary>
		/// An unset range counts as not reversed.
		/// </summary>
		private bool IsRangeReversed()
		{
			if (minimumValue==double.MaxValue)
			{
				return false;
			}
			return minimumValue==-1.7976931348623157E+308 || minimumValue>maximumValue;
		}

		protected internal bool IsHorizontal(ScaleInfoBase scaleInfo)
		{
			// The axis is horizontal when the chart's horizontal flag and isYAxis agree.
			return scaleInfo.m_bHorizontal ? isYAxis : !isYAxis;
		}

		private bool IsFirstAndNotY(bool useXData)
		{
			return !useXData && IsFirstAndNotY();
		}

		private bool IsFirstAndNotY()
		{
			return !isYAxis && IsFirstIndex();
		}

		/// <summary>
		/// Vertical axes swap sides when ZSign is negative.
		/// </summary>
		private bool IsFarSide(ScaleInfoBase scaleInfo)
		{
			bool flag = axisPosition==AxisPosition.Far;
			if (!IsHorizontal(scaleInfo))
			{
				if (scaleInfo.ZSign<0)
				{
					flag = !flag;
				}
			}
			return flag;
		}

		protected internal bool IsYAxis()
		{
			return isYAxis;
		}

		private bool IsFirstIndex()
		{
			return axisIndex==0;
		}

		internal virtual Pane GetPane()
		{
			return null;
		}

		internal int Index
		{
			get
			{
				return axisIndex;
			}
		}

		/// <summary>
		/// Breaks zero only when the range strictly straddles it.
		/// </summary>
		internal bool ShouldBreakZero()
		{
			if ((axisStyles & AxisStyles.BreakZero)!=0)
			{
				this.GetRange(out double min, out double max, true);
				return min<0.0 && max>0.0;
			}
			return false;
		}

		internal bool IsAutoStep
		{
			get
			{
				// A non-positive minimumStep means automatic stepping, and CurrentStep still keeps
				// its magnitude.
				return minimumStep<=0.0;
			}
		}

		internal double CurrentStep
		{
			get
			{
				return Math.Abs(minimumStep);
			}
		}

		/// <summary>
		/// Scrolling also needs a non-zero logicalOrigin, which ComputeScrollRange sets once the
		/// layout is valid.
		/// </summary>
		private bool IsScrollable(ScaleInfoBase scaleInfo)
		{
			if ((scaleInfo.m_dwTypeProp & GalleryProp.Axis)!=0)
			{
				if (!scaleInfo.IsStyle(ChartStyles.AllowScroll) && !isScrollEnabled)
				{
					return false;
				}
				return logicalOrigin!=0.0;
			}
			return false;
		}

		internal bool Zoomed
		{
			get
			{
				return isScrollEnabled;
			}
		}

		internal bool CalculateScrollFromMinMax
		{
			get
			{
				return isLayoutValid;
			}
		}

		/// <summary>
		/// Rounds zoomStart toward zero.
		/// </summary>
		internal void RoundStep()
		{
			if (zoomStart>0.0)
			{
				zoomStart = GeometryHelper.FloorWithTolerance(zoomStart);
			}
			else
			{
				zoomStart = GeometryHelper.CeilingWithTolerance(zoomStart);
			}
		}

		/// <summary>
		/// scrollMode counts the hidden steps and scrollBarPosition counts those before the visible
		/// part. On a linear scale with range 0 to 100, step 10 and visible range 20 to 50, the
		/// position is 2 and scrollMode is 2+5=7; a length of 308 gives logicalOrigin (308-8)/30=10
		/// pixels per unit.
		/// </summary>
		private void ComputeScrollRange(ScaleInfoBase scaleInfo, int length, bool excludePadding)
		{
			if (excludePadding)
			{
				length -= leftPadding + rightPadding;
			}
			if (length>0)
			{
				double step = GetAbsoluteStep();
				if (step!=0.0)
				{
					int previousScrollMode = scrollMode;
					if (!isLayoutValid)
					{
						scrollMode = ComputeMaxLabelCount(scaleInfo, length, step);
						scrollBarPosition = Math.Min(scrollBarPosition, scrollMode);
					}
					else
					{
						scrollBarPosition = (int)GeometryHelper.FloorWithTolerance(Math.Abs((visibleMinimum - ToLogScale(minimumValue))/ToLogScale(step)));
						scrollMode = scrollBarPosition + (int)GeometryHelper.CeilingWithTolerance(Math.Abs(ToLogScale(maximumValue) - visibleMaximum)/ToLogScale(step));
						logicalOrigin = (length - 8)/Math.Abs(visibleMaximum - visibleMinimum);
					}
					// Repaints only when scrolling switches on or off.
					if ((scrollMode!=0)!=(previousScrollMode!=0))
					{
						Repaint(repaintFlags);
					}
				}
				return;
			}
			// A non-positive usable length leaves nothing to scroll.
			scrollMode = 0;
			scrollBarPosition = 0;
		}

		/// <summary>
		/// Continuing the example above, the visible minimum is 0+2*10=20 and the visible maximum
		/// is 100-(7-2)*10=50. The step is negated for reversed ranges.
		/// </summary>
		private void UpdateScrollOffsets(ScaleInfoBase scaleInfo)
		{
			double step = GetAbsoluteStep();
			if (minimumValue>maximumValue)
			{
				step = -step;
			}
			if (step!=0.0)
			{
				visibleMinimum = ToLogScale(minimumValue) + scrollBarPosition*ToLogScale(step);
				visibleMaximum = ToLogScale(maximumValue) - (scrollMode - scrollBarPosition)*ToLogScale(step);
				if (IsFirstAndNotY(scaleInfo.m_bUseXData))
				{
					// Category axes also scroll the data by the whole-unit distance from the
					// minimum.
					scaleInfo.ScrollDataTo((int)(visibleMinimum - minimumValue));
				}
			}
			else
			{
				visibleMinimum = ToLogScale(minimumValue);
				visibleMaximum = ToLogScale(maximumValue);
			}
		}

		private double GetAbsoluteStep()
		{
			// stepBase takes priority when it is non-zero.
			return Math.Abs((stepBase!=0.0) ? stepBase : minimumStep);
		}

		internal void UpdateScrollState(ScaleInfoBase scaleInfo, int length, bool excludePadding)
		{
			ComputeScrollRange(scaleInfo, length, excludePadding);
			UpdateScrollOffsets(scaleInfo);
		}

		/// <summary>
		/// Shows the full range.
		/// </summary>
		private void ResetScrollOffsets()
		{
			visibleMaximum = maximumValue;
			visibleMinimum = minimumValue;
		}

		/// <summary>
		/// A hit on the title returns After before any section is checked. A hit on a section
		/// suppresses its highlight. Any point inside the bounds counts as Detected, even when no
		/// section is found.
		/// </summary>
		private AxisPaint DetectHit(SeriesMarkPainter painter, ref AxisPaintInfo paintInfo, ref AxisSection section)
		{
			if (paintBounds.Contains(painter.m_xDetect, painter.m_yDetect))
			{
				if (axisTitle!=null)
				{
					Rectangle titleBounds = LayoutTitleBounds(painter, paintBounds, ref paintInfo);
					if (titleBounds.Contains(painter.m_xDetect, painter.m_yDetect))
					{
						return AxisPaint.After;
					}
				}
				section = FindSectionAt(painter, painter.m_xDetect, painter.m_yDetect);
				if (section!=null)
				{
					section.highlightSuppressed = true;
				}
				return AxisPaint.Detected;
			}
			return AxisPaint.None;
		}
	}
}
