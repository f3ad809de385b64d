/*
 * Paints the parts of one axis: a boxed callout for a highlighted value, the axis line, and each
 * tick label. It also carves the label strip out of a layout rectangle, picks the text angle and
 * alignment, and dims axis colors. The methods share one Internal.AxisPaintInfo passed by ref.
 * PaintTickLabel relies on the alignment that ComputeLabelAngle writes into it, and SetLabelBounds
 * both stores paintBounds and shrinks the caller's rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;

namespace DravoTec.WinForms
{
	public abstract partial class Axis
	{
		/// <summary>
		/// Draws the tick and a callout for the highlighted axis value. Nothing is drawn unless
		/// highlighting is on, the whole axis is Highlighted and AxisValue highlighting is not
		/// refused.
		/// </summary>
		void PaintTickValue(SeriesMarkPainter pDC, ref Internal.AxisPaintInfo pi, ref Internal.SectionAttributes udt, int iLeft, int iTop)
		{
			if ((pDC.m_modeHighlight & Internal.Highlight.HighlightModes.On) == 0)
			{
				return;
			}

			Internal.IGraphicsEx pGraphics = pDC.m_gx;
			Internal.Highlight.AxisValue hc = new Internal.Highlight.AxisValue( this );
			Internal.Highlight.IHighlightResolver manager = pDC.m_highlightManager.Resolver;
			bool highlightable = false;
			if (manager.GetState( Internal.Highlight.HighlightType.Axis, hc ) == HighlightState.Highlighted)
			{
				highlightable = manager.CanHighlight( Internal.Highlight.HighlightType.AxisValue, hc ) != Internal.Highlight.Highlightable.No;
			}

			if (!highlightable)
			{
				return;
			}

			// Reads the major tick style with HighlightState.Always, so the callout tick is not
			// dimmed with the rest of the axis.
			udt.ReadLineInfo( pDC, Grids.Major, Grids.Major.TickMark, true, HighlightState.Always );
			double dValue = hc.Value;
			// Adds gridOffset so the tick lands on the same pixel as the grid lines.
			int ptMark = ValueToPixel( dValue + pi.gridOffset );
			Internal.SmoothFlags prevFlags = pGraphics.Smooth;
			// Smoothing is off only while a dashed tick is drawn, and the previous flags are
			// restored right after.
			if (udt.dashLine)
			{
				pGraphics.Smooth = Internal.SmoothFlags.None;
			}

			if (pi.bHorz)
			{
				iLeft = ptMark;
				PaintTicksBackward( pDC, ref pi, iLeft, ref udt, pi.nTick );
			}
			else
			{
				iTop = ptMark;
				PaintTicksForward( pDC, ref pi, iTop, ref udt, pi.nTick );
			}

			if (udt.dashLine)
			{
				pGraphics.Smooth = prevFlags;
			}

			// On the back pass only the tick is drawn. The Grid and After flags are set in
			// pi.axisPaintRet and the label is skipped.
			if (pi.back)
			{
				pi.axisPaintRet |= (Internal.AxisPaint.Grid | Internal.AxisPaint.After);
				return;
			}

			double dDataValue = dValue + pi.labelOffset + pi.dataOffset;
			string strLabel = layoutCache.FormatLabel( dDataValue, GetActiveFormat() );

			SizeF szText = pi.gx.MeasureString( strLabel, Font );
			Size sz = szText.ToSize();

			// The label sits 6 px from the tick. On the primary horizontal axis it goes right of
			// and above the tick, on the secondary axis left of and below it. A vertical axis
			// shifts it 4 px down. Example: a 40x14 label at (100, 200) on the primary horizontal
			// axis starts at (106, 180).
			if (pi.bHorz)
			{
				if (!pi.bAxis2)
				{
					iLeft += 6;
					iTop -= sz.Height + 6;
				}
				else
				{
					iLeft -= sz.Width + 6;
					iTop += 6;
				}
			}
			else
			{
				if (!pi.bAxis2)
				{
					iLeft += 6;
				}
				else
				{
					iLeft -= sz.Width + 6;
				}

				iTop += 4;
			}

			{
				Rectangle rect = new Rectangle( new Point( iLeft, iTop ), sz );
				// Inflates the box by 2 and 1 px for the filled border, then deflates it so the
				// text starts at the computed point.
				rect.Inflate( 2, 1 );
				pi.gx.FillRectangle( SystemBrushes.Info, rect );
				pi.gx.DrawRectangle( Pens.Black, rect );						// Border
				rect.Inflate( -2, -1 );
				pi.gx.DrawString( strLabel, Font, Brushes.Black, rect.X, rect.Y, StringFormat.GenericDefault );
			}
		}

		/// <summary>
		/// Splits the rectangle at nRectangleIndex into a label strip (paintBounds) and the rest,
		/// which is written back. The strip is min(adjustedSize, available size) thick. Example: a
		/// vertical primary axis with width 80 and adjustedSize 30 takes the right 30 px and leaves
		/// width 50.
		/// </summary>
		void SetLabelBounds(System.Drawing.Rectangle[] myRect, ref Internal.AxisPaintInfo pi)
		{
			Rectangle rect = myRect[pi.nRectangleIndex];

			if (!pi.bHorz)
			{
				int cy = Math.Min( pi.adjustedSize, rect.Width );
				if (!pi.bAxis2)
				{
					paintBounds = new Rectangle( rect.Right - cy, rect.Top, cy, rect.Height );
				}
				else
				{
					paintBounds = new Rectangle( rect.Left, rect.Top, cy, rect.Height );
					rect.X += cy;
				}

				rect.Width -= cy;
				// On a vertical axis the top is inset by rightPadding and the bottom by
				// leftPadding.
				paintBounds.Y += rightPadding;
				paintBounds.Height -= leftPadding + rightPadding;
			}
			else
			{
				int cy = Math.Min( pi.adjustedSize, rect.Height );
				if (!pi.bAxis2)
				{
					paintBounds = new Rectangle( rect.Left, rect.Top, rect.Width, cy );
					rect.Y += cy;
				}
				else
				{
					paintBounds = new Rectangle( rect.Left, rect.Bottom - cy, rect.Width, cy );
				}

				rect.Height -= cy;
				paintBounds.X += leftPadding;
				paintBounds.Width -= leftPadding + rightPadding;
			}

			// Rectangle is a struct, so the shrunken copy must be stored back through a ref into
			// the array.
			ref Rectangle rectOut = ref myRect[pi.nRectangleIndex];
			rectOut = rect;
		}

		/// <summary>
		/// Returns the text angle in tenths of a degree. It also sets pi.alignment,
		/// pi.lineAlignment and the text styles.
		/// </summary>
		int ComputeLabelAngle(SeriesMarkPainter pDC, Rectangle[] myRect, ref Internal.AxisPaintInfo pi, out Internal.DrawTextStyles textStyles)
		{
			int angle = this.angleDegrees * 10;
			bool save = pi.bHorz;

			// For a rotated horizontal axis, projects the middle of myRect[5] and its right-middle
			// point. The slope of the projected line is then added to the angle. Example: if p2
			// projects 100 px right of and 100 px above p1, 450 is added.
			if (pDC.m_rotatedView && pi.bHorz && (axisStyles & AxisStyles.RotateText) != 0)
			{
				Internal.Point3D p1 = new Internal.Point3D();
				int xCurrent = (myRect[5].Right + myRect[5].Left) / 2, yCurrent = (myRect[5].Bottom + myRect[5].Top) / 2;
				p1.x = xCurrent;
				p1.y = yCurrent;
				p1.z = 0;
				pDC.m_engine3D.Transform( ref p1 );

				Internal.Point3D p2 = new Internal.Point3D();
				p2.x = myRect[5].Right;
				p2.y = yCurrent;
				p2.z = 0;
				pDC.m_engine3D.Transform( ref p2 );

				if (pDC.m_engine3D.AngleY >= 270 || pDC.m_engine3D.AngleY <= 90)
				{
					angle += (int)(GeometryHelper.ToDegrees( Math.Atan2( p1.y - p2.y, p2.x - p1.x ) ) * 10.0);
				}
				else
				{
					// Swapping both vector components adds 180 degrees compared with the other
					// branch, so the text direction flips when AngleY is between 90 and 270.
					angle += (int)(GeometryHelper.ToDegrees( Math.Atan2( p2.y - p1.y, p1.x - p2.x ) ) * 10.0);
				}
			}
			else if (pDC.m_rotatedView)
			{
				// Other rotated views never center the text, and they keep two-level labels only
				// on vertical axes.
				save = false;
				pi.useTwoLevels = pi.useTwoLevels && !pi.bHorz;
			}

			System.Drawing.StringAlignment alignment = System.Drawing.StringAlignment.Near;
			System.Drawing.StringAlignment alignmentOpposite = System.Drawing.StringAlignment.Far;
			System.Drawing.StringAlignment lineAlignment = System.Drawing.StringAlignment.Near;
			System.Drawing.StringAlignment lineAlignmentOpposite = System.Drawing.StringAlignment.Far;
			System.Drawing.StringAlignment middleAlignment = System.Drawing.StringAlignment.Center;

			// Skipped while detecting. A set angle centers the line alignment. At 90 or 270 on a
			// vertical axis, the text is centered along the axis, and the middle alignment depends
			// on whether bAxis2 matches upperHalf. A horizontal axis past 180 degrees swaps near
			// and far.
			if (angleDegrees != 0 && !pDC.m_bDetecting)
			{
				bool upperHalf = angleDegrees <= 180;
				bool up = (angleDegrees == 90 || angleDegrees == 270);
				save = false;
				lineAlignment = System.Drawing.StringAlignment.Center;
				lineAlignmentOpposite = System.Drawing.StringAlignment.Center;

				if (up && !pi.bHorz)
				{
					alignment = System.Drawing.StringAlignment.Center;
					alignmentOpposite = System.Drawing.StringAlignment.Center;
					middleAlignment = pi.bAxis2 == upperHalf ? System.Drawing.StringAlignment.Near : System.Drawing.StringAlignment.Far;
				}
				else if (!upperHalf && pi.bHorz)
				{
					alignmentOpposite = System.Drawing.StringAlignment.Near;
					alignment = System.Drawing.StringAlignment.Far;
				}
			}

			textStyles = Internal.DrawTextStyles.None;

			// On a vertical axis, the secondary axis takes alignment and the primary takes the
			// opposite. With no angle, the LeftAligned style decides.
			if (!pi.bHorz)
			{
				pi.lineAlignment = middleAlignment;
				if (angleDegrees != 0)
				{
					pi.alignment = pi.bAxis2 ? alignment : alignmentOpposite;
				}
				else
				{
					pi.alignment = (axisStyles & AxisStyles.LeftAligned) != 0 ? alignment : alignmentOpposite;
				}
				return angle;
			}

			pi.lineAlignment = pi.bAxis2 ? lineAlignmentOpposite : lineAlignment;
			// save is still true only for horizontal, unrotated text outside rotated views, so the
			// label is centered on its tick.
			if (save)
			{
				pi.alignment = System.Drawing.StringAlignment.Center;
				return angle;
			}

			// hasFloor is true when ZSign equals X3DSign and is inverted when there is no floor.
			// Combined with bAxis2, it selects the alignment, and the text is forced to a single
			// line.
			bool hasFloor = pDC.m_scaleInfo.ZSign == pDC.m_scaleInfo.X3DSign;
			if (!pDC.m_scaleInfo.HasFloor)
			{
				hasFloor = !hasFloor;
			}

			pi.alignment = pi.bAxis2 != hasFloor ? alignment : alignmentOpposite;
			textStyles |= Internal.DrawTextStyles.SingleLine;
			return angle;
		}

		/// <summary>
		/// Draws the axis line through the 3D engine at depth zAxis, offset from xyAxis by iDir. It
		/// spans the rectangle minus the paddings, and the pen is disposed in finally.
		/// </summary>
		void DrawAxisLine(SeriesMarkPainter pDC, Rectangle[] myRect, ref Internal.AxisPaintInfo pi)
		{
			System.Drawing.Pen pen = pDC.CreatePen( tickLine, Internal.ElementColor.Color );
			try
			{
				if (pi.bHorz)
				{
					pDC.m_engine3D.DrawLine( pDC.m_gx, pen, myRect[pi.nRectangleIndex].Left + leftPadding, pi.xyAxis - pi.iDir,
						pi.zAxis, myRect[pi.nRectangleIndex].Right - rightPadding - 1, pi.xyAxis - pi.iDir, pi.zAxis );
				}
				else
				{
					pDC.m_engine3D.DrawLine( pDC.m_gx, pen, pi.xyAxis + pi.iDir, myRect[pi.nRectangleIndex].Top + rightPadding + 1,
						pi.zAxis, pi.xyAxis + pi.iDir, myRect[pi.nRectangleIndex].Bottom - leftPadding, pi.zAxis );
				}
			}
			finally
			{
				if (pen != null)
				{
					pen.Dispose();
				}
			}
		}

		void PaintTickLabel(SeriesMarkPainter pDC, ref Internal.AxisPaintInfo pi, int xCurrent, int yCurrent, ref Internal.SectionAttributes udt, double dValue, int gridPos, int iWall, ref int xPrev, ref int yPrev, bool bLabel, double gridOffset, double labelOffset, bool singleLevel)
		{
			// A label with its own grid offset is repositioned from its value rather than from the
			// passed coordinate.
			if (gridOffset != pi.gridOffset)
			{
				int ptMark = ValueToPixel( dValue + gridOffset );
				if (pi.bHorz)
				{
					xCurrent = ptMark;
				}
				else
				{
					yCurrent = ptMark;
				}
			}

			xCurrent -= pi.xGap;
			yCurrent += pi.yGap;

			Point pt;
			if (!pi.is3D)
			{
				pt = new Point( xCurrent, yCurrent );
			}
			else
			{
				Internal.Point3D point = new Internal.Point3D();
				point.x = xCurrent;
				point.y = yCurrent;
				point.z = pi.zAxis;
				Internal.ScaleInfoBase scaleInfo = pDC.m_scaleInfo;
				// Labels on the z wall are pushed nWall units in ZSign's direction before
				// projection.
				if (pi.zAxis == scaleInfo.m_zWall)
				{
					point.z = point.z + scaleInfo.ZSign * pi.nWall;
				}

				pt = pDC.m_engine3D.Project( ref point );
			}

			// With two levels, the parity of gridPos against labelOffset picks the level.
			// Second-level labels move one label size in iDir. Example: with labelOffset 0,
			// gridPos 2 goes to the second level and gridPos 3 to the first.
			bool secondLevel = pi.useTwoLevels && (gridPos & 1) == (pi.labelOffset & 1);
			if (secondLevel)
			{
				if (pi.bHorz)
				{
					pt.Y += pi.iDir * pi.szLabel.Height;
				}
				else
				{
					pt.X -= pi.iDir * pi.szLabel.Width;
				}
			}

			if (pi.rightAligned && pi.alignment == StringAlignment.Far)
			{
				pt.X += pi.szLabel.Width;
			}

			string strToPaint = string.Empty;
			// The 0.1 absorbs rounding before the floor. Example: dValue 3, paintMin 0, dataOffset
			// 0 and pixelsPerUnit 1 give 3.1, so index 3.
			int nVal = (int)GeometryHelper.FloorWithTolerance( (dValue - pi.paintMin + pi.dataOffset) / pixelsPerUnit + 0.1 );
			bool checkOverlap;
			if (pi.hasLabels)
			{
				// A label index equal to lastLabelIndex leaves the text empty, so the same label
				// is not repeated.
				if (nVal != pi.lastLabelIndex)
				{
					strToPaint = pi.pLabel[nVal];
				}

				checkOverlap = false;
			}
			else
			{
				strToPaint = layoutCache.FormatLabel( labelOffset, valueFormat );
				checkOverlap = (!pi.clipped && singleLevel) || bLabel;
			}

			// Compares the measured size (rotated when an angle is set) with the distance to the
			// last kept label on the same level. Example: width 40 against distance 30 blanks the
			// label, and the previous position is not updated.
			if (checkOverlap)
			{
				int prevPos = secondLevel ? yPrev : xPrev;
				int distance = Math.Abs( iWall - prevPos );
				SizeF szText = pi.gx.MeasureString( strToPaint, udt.font );
				Size sze = szText.ToSize();
				if (angleDegrees != 0)
				{
					RotateSize( pi.bHorz, ref sze, angleDegrees );
				}

				if ((pi.bHorz && sze.Width > distance) || (!pi.bHorz && sze.Height > distance))
				{
					strToPaint = string.Empty;
				}
				else if (secondLevel)
				{
					yPrev = iWall;
				}
				else
				{
					xPrev = iWall;
				}
			}

			Rectangle rcLabel = new Rectangle( pi.rcLabel.Left + pt.X, pi.rcLabel.Top + pt.Y, pi.rcLabel.Width, pi.rcLabel.Height );
			// While detecting, only the label rectangle is filled black and no text is drawn.
			if (pDC.m_bDetecting)
			{
				pi.gx.FillRectangle( Brushes.Black, rcLabel );
				return;
			}

			// The axis label event may replace the text.
			strToPaint = pDC.GetAxisLabelFromEvent( this, strToPaint );
			if (!pi.clipped)
			{
				udt.udt.DrawString( pi.gx, udt.font, strToPaint, pt );
				return;
			}

			// When wrapping is allowed, the height becomes adjustedSize so wrapped lines fill the
			// strip.
			if ((udt.udt.FormatFlags & StringFormatFlags.NoWrap) == 0)
			{
				rcLabel.Height = pi.adjustedSize;
			}

			udt.udt.DrawString( pi.gx, udt.font, strToPaint, ref rcLabel );
		}

		/// <summary>
		/// Returns Never when highlighting is off, and Normal when the axis cannot be highlighted.
		/// Otherwise it returns the resolver's state, and only Dimmed dims both colors.
		/// </summary>
		HighlightState ResolveHighlightState(SeriesMarkPainter pDC, ref System.Drawing.Color clrAxisA, ref System.Drawing.Color clrAxisB)
		{
			if (pDC.m_modeHighlight == 0)
			{
				return HighlightState.Never;
			}

			bool bIsAppAxisHi = false, bHighlightable = false;
			HighlightState hs;
			Internal.Highlight.AxisValue hc = new Internal.Highlight.AxisValue( this );
			Internal.Highlight.IHighlightResolver manager = pDC.m_highlightManager.Resolver;
			if (manager.CanHighlight( Internal.Highlight.HighlightType.Axis, hc ) == Internal.Highlight.Highlightable.No)
			{
				hs = HighlightState.Normal;
			}
			else
			{
				hc.Axis = this;
				hs = manager.GetState( Internal.Highlight.HighlightType.Axis, hc );
				if (hs == HighlightState.Dimmed)
				{
					bIsAppAxisHi = bHighlightable = true;
				}
			}

			if (bHighlightable)
			{
				clrAxisB = pDC.DimmedColor( clrAxisB );
			}

			if (bIsAppAxisHi)
			{
				clrAxisA = pDC.DimmedColor( clrAxisA );
			}

			return hs;
		}
	}
}
