/*
 * Draws an axis's tick marks and grid lines on flat and 3D charts, lays out and paints its title
 * and highlighted sections, and hit-tests the axis under the mouse. Painting and hit testing share
 * one path: FindObjectAt runs PaintAxis in detection mode and reads the returned AxisPaint flags,
 * where Detected means the axis line was hit, After the title and Before the area around it. In
 * 3D, tick drawing is handed to the wall helpers, which draw through the 3D engine using the scale
 * info's wall depth and signs. Label resets and the Min setter end by requesting repaints so
 * scaling and layout are rebuilt.
 */
using DravoTec.WinForms.Internal;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;


namespace DravoTec.WinForms
{
	abstract public partial class Axis : 
	AxisSectionBase, 
	IPersistable, 
	ILegendItemCollection, 
	IScrollBarContainer, 
	IUIObjPaint,
	IUIObjectTrack,
	Internal.Highlight.IHighlightObject,
	IRequiresAmbient,
	IRequiresIndex,
	IDisposable
	{
		/// <summary>
		/// Draws a horizontal tick at row x. With xyAxis 100, lenLine 5 and iDir 1, Inside spans
		/// 101 to 106, Outside spans 95 to 100, and any other style spans 96 to 106.
		/// </summary>
		static void PaintTicksForward(SeriesMarkPainter i, ref AxisPaintInfo pi, int x, ref SectionAttributes attr, int lenLine)
		{
			// In 3D the tick becomes a wall segment, and the early return also skips the flat base
			// grid line below.
			if (i.IsFlag(AttributesFlags.Show3D))
			{
				PaintWallGrid(i, attr.penGrid, x, attr.showGrid, ref pi, lenLine);
				return;
			}

			if (attr.tickMark != TickMark.None)
				i.m_gx.DrawLine(attr.penGrid, 
					(attr.tickMark == TickMark.Inside) 
						?	pi.xyAxis + pi.iDir : 
							pi.xyAxis - lenLine + pi.iDir, 
					x, 
									attr.tickMark != TickMark.Outside 
						?			pi.xyAxis  + lenLine + pi.iDir : 
									pi.xyAxis, 
					x);

			// 2D effect
			if (attr.showGrid)
				i.DrawBaseLines(attr.penGrid, x, true);
		}

		/// <summary>
		/// Draws a vertical tick at column x, mirrored on the other side of the axis. With xyAxis
		/// 200, lenLine 5 and iDir 1, Inside runs from 199 to 194 and Outside from 204 to 200.
		/// </summary>
		static void PaintTicksBackward(SeriesMarkPainter i, ref AxisPaintInfo pi, int x, ref SectionAttributes attr, int lenLine)
		{
			if (i.IsFlag(AttributesFlags.Show3D))
			{
				PaintSideWall(i, attr.penGrid, x, attr.showGrid, ref pi, lenLine);
				return;
			}

			if (attr.tickMark != TickMark.None)
				i.m_gx.DrawLine(attr.penGrid, x,  
						(attr.tickMark == TickMark.Inside) 
							?	pi.xyAxis - pi.iDir : 
								pi.xyAxis + lenLine - pi.iDir, 
									x, 
									attr.tickMark != TickMark.Outside 
							?	pi.xyAxis - lenLine - pi.iDir : 
									pi.xyAxis);

			// 2D effect
			if (attr.showGrid)
				i.DrawWallLines(attr.penGrid, x, true);
		}

		
		/// <summary>
		/// A nonzero pi.nWall overrides the length passed in. When the axis sits at the wall depth,
		/// the segment runs into depth from m_zWall by ZSign times nWall, one pixel left of the
		/// axis. Otherwise it runs along x at depth zAxis, so an nWall of 8 ends at xyAxis plus 7
		/// times X3DSign.
		/// </summary>
		static void PaintWallGrid(SeriesMarkPainter i, Pen pen, int x, bool exist, ref AxisPaintInfo pi, int nWall)
		{
			if (exist)
				i.DrawBaseLines(pen, x, pi.back);

			ScaleInfoBase		si = i.m_scaleInfo;

			if (pi.nWall != 0)
				nWall = pi.nWall;

			if (pi.nWall != 0 && pi.zAxis == si.m_zWall)
			{
				i.m_engine3D.DrawLine(i.m_gx, pen, pi.xyAxis - 1, x, si.m_zWall, 
					pi.xyAxis - 1, x, si.m_zWall + si.ZSign * nWall);
				return;
			}

			i.m_engine3D.DrawLine(i.m_gx, pen, pi.xyAxis, x, pi.zAxis, 
				pi.xyAxis + si.X3DSign * (nWall - 1), x, pi.zAxis);
		}

		/// <summary>
		/// Without a floor, only a full-height line is drawn at x on the back wall, and no tick
		/// segment is drawn.
		/// </summary>
		static void PaintSideWall(SeriesMarkPainter i, Pen pen, int x, bool exist, ref AxisPaintInfo pi, int nWall)
		{
			ScaleInfoBase		si = i.m_scaleInfo;

			if (pi.nWall != 0)
				nWall = pi.nWall;

			if (!si.HasFloor)
			{
				if (exist)
					i.m_engine3D.DrawLine(i.m_gx, pen, x, si.m_rcChart.bottom, 
						si.m_zWall, x, si.m_rcChart.top - 1, si.m_zWall);
				return;
			}

			if (exist)
				i.DrawWallLines(pen, x, pi.back);

			if (pi.nWall != 0 && pi.zAxis == si.m_zWall)
			{
				i.m_engine3D.DrawLine(i.m_gx, pen, x, pi.xyAxis + 1, si.m_zWall, 
					x, pi.xyAxis + 1, si.m_zWall + si.ZSign * nWall);
				return;
			}

			i.m_engine3D.DrawLine(i.m_gx, pen, x, pi.xyAxis, pi.zAxis, 
				x, pi.xyAxis + nWall - 1, pi.zAxis);
		}

		/// <summary>
		/// Custom grid lines are skipped while detecting. Applying them adds CustomGrid and After
		/// to the flags returned to the caller.
		/// </summary>
		void PaintCustomGrid(SeriesMarkPainter i, AxisPaint ap, ref AxisPaintInfo pi)
		{
			if ((ap & AxisPaint.CustomGrid) != 0 && !i.m_bDetecting && customGridLines != null)
			{
				customGridLines.ApplyToItems(i, this, (ap & AxisPaint.Before) != 0);
				pi.axisPaintRet |= (AxisPaint.CustomGrid | AxisPaint.After);
			}
		}

		#region painting

		/// <summary>
		/// In normal painting the title is simply drawn. While detecting, its box is filled black
		/// so DetectCheck can test it, and a hit sets After, which FindObjectAt maps to the title.
		/// </summary>
		void PaintTitle(SeriesMarkPainter i, 
			Rectangle rcParam, ref AxisPaintInfo pi, HighlightState highlightState)
		{
			Rectangle		rc;

			if (axisTitle == null)
				return;

			rc	= LayoutTitleBounds(i, rcParam, ref pi);
			
			if (!i.m_bDetecting)
			{
				axisTitle.Paint(i, null, ref rc, false, highlightState);
				return;
			}

			i.m_gx.FillRectangle(Brushes.Black, rc);

			if (!i.DetectCheck())
				return;

			pi.axisPaintRet	|= AxisPaint.After;

			// With the DetectArea style, a title hit also clears Evaluated.
			if ((axisStyles & AxisStyles.DetectArea) != 0)
				pi.axisPaintRet &= ~AxisPaint.Evaluated;
		}

		/// <summary>
		/// A secondary axis is shifted right and up by m_zDesp to follow the 3D depth offset. On a
		/// horizontal axis the title becomes a band of height sizeTitle; with bottom 300, sizeTitle
		/// 20 and nSeparation 4, a primary title starts at Y 277.
		/// </summary>
		static Rectangle LayoutTitleBounds(SeriesMarkPainter i, Rectangle rc, ref AxisPaintInfo pi)
		{
			int				iTitleWidth = rc.Width;
			ScaleInfoBase	si			= i.m_scaleInfo;

			if (pi.bAxis2)
				rc.Offset(si.m_zDesp, - si.m_zDesp);

			if (pi.bHorz)
			{
				if (pi.bAxis2)
				{
					rc.Y		+= pi.nSeparation;
				}
				else
				{
					rc.Y		= rc.Bottom - pi.sizeTitle - pi.nSeparation + 1;
				}
			}
			else // vertical
			{
				// In 3D the top and bottom of the title column are projected at zAxis, so the
				// title height follows the projected axis.
				if (i.IsFlag(AttributesFlags.Show3D)) // have to adjust in 3D
				{	
					rc.Width	= pi.sizeTitle;

					if (pi.bAxis2)
					{
						rc.X		= pi.xyAxis;
						Point3D		p1 = new Point3D(rc.X, rc.Y, pi.zAxis);
						Point3D		p2 = new Point3D(rc.X, rc.Bottom, pi.zAxis);
						Point		ip1 = i.m_engine3D.Project(ref p1);
						Point		ip2 = i.m_engine3D.Project(ref p2);

						rc.X		= ip1.X + iTitleWidth - rc.Width;
						rc.Y		= ip1.Y;
						rc.Height	= ip2.Y - ip1.Y;
					}
					else
					{
						rc.X		= pi.xyAxis - iTitleWidth;
						Point3D		p1 = new Point3D(rc.X + iTitleWidth, rc.Y, pi.zAxis);
						Point3D		p2 = new Point3D(rc.X + iTitleWidth, rc.Bottom, pi.zAxis);
						Point		ip1 = i.m_engine3D.Project(ref p1);
						Point		ip2 = i.m_engine3D.Project(ref p2);

						rc.X		= ip1.X - iTitleWidth;
						rc.Y		= ip1.Y;
						rc.Height	= ip2.Y - ip1.Y;
					}
				}

				// The title is then placed nSeparation pixels in from the right edge on a
				// secondary axis, or from the left edge on a primary one.
				if (pi.bAxis2)
				{
					rc.X		= rc.Right - pi.sizeTitle - pi.nSeparation + 1;
				}
				else
				{
					rc.X		+= pi.nSeparation;
				}

				rc.Width		= pi.sizeTitle;
				return rc;
			}

			rc.Height	= pi.sizeTitle;
			return rc;
		}

		/// <summary>
		/// Both vertical cases dock Left, while a horizontal axis docks Bottom on the near side and
		/// Top on the far side. Flipped is always set.
		/// </summary>
		void ApplyTitleDock(ScaleInfoBase si)
		{
			if (axisTitle == null)
				return;

			axisTitle.Flags &= ~PlotFlags.Adorned;

			if (!IsFarSide(si))
			{
				axisTitle.Dock = IsHorizontal(si) ? DockArea.Bottom : DockArea.Left;
			}	
			else
			{	
				axisTitle.Dock = IsHorizontal(si) ? DockArea.Top : DockArea.Left;
			}	

			axisTitle.Flags |= PlotFlags.Flipped;
		}

		#endregion

		/// <summary>
		/// Sections are never painted during detection. Only the first of the two highlight states
		/// is used to paint each section.
		/// </summary>
		internal void PaintSections(SeriesMarkPainter i)
		{
			IEnumerator		p;
			
			if (sections != null)
			{
				if (i.m_bDetecting)
					return;
				p = ((IEnumerable)sections).GetEnumerator();
				try
				{
					for (; p.MoveNext();)
					{
						AxisSection		section = (AxisSection)p.Current;
						HighlightState	fDraw1, fDraw2;
						section.GetHighlightStates(i, out fDraw1, out fDraw2);
						section.Paint(i, this, fDraw1);
					}
				}
				finally
				{
					if (p is IDisposable)
						((IDisposable)p).Dispose();
				}
			}
		}


		/// <summary>
		/// Calls to this method are compiled only when the SERVER symbol is defined.
		/// </summary>
		[Conditional("SERVER")]
		void PaintHitArea(SeriesMarkPainter i, Rectangle[] rcParamArray, ref AxisPaintInfo pi)
		{
			IGraphicsEx	gx	= i.m_gx;
			Point3D[] points;
			
			// Without sections, the axis bounds are filled transparent while CurrentObject is set
			// to this axis, so the area is tagged as the axis. In 3D the fill is a quad at depth
			// zAxis.
			if (sections == null || sections.Count == 0)
			{
				gx.CurrentObject	= this;
					
				if (!i.IsFlag(AttributesFlags.Show3D))
				{
					gx.FillRectangle(Brushes.Transparent, paintBounds);
				}
				else
				{
					points = new Point3D[4];
					
					points[0]	= new Point3D(paintBounds.X,     paintBounds.Y,		pi.zAxis);
					points[1]	= new Point3D(paintBounds.Right, paintBounds.Y,		pi.zAxis);
					points[2]	= new Point3D(paintBounds.Right, paintBounds.Bottom,	pi.zAxis);
					points[3]	= new Point3D(paintBounds.X,		paintBounds.Bottom,	pi.zAxis);
					
					i.m_engine3D.Polygon3D(i.m_gx, points, 4, Brushes.Transparent, null);
					
				}

				gx.CurrentObject	= null;
			}

			if (pi.scrollBarVisible)
			{
				gx.CurrentObject	= this;
				PaintEmbeddedScrollBar(i, rcParamArray[5], ref pi);
				gx.CurrentObject	= null;
			}
		}

		internal IUIObject FindObjectAt(SeriesMarkPainter i, int x, int y, Rectangle[] rcs, ref RepaintFlags rf, bool customGridOnly)
		{
			AxisSection section;
			AxisPaint ap;
			int pos;
			double value;
			double step, rounded;

			// Cleared first, so this flag is only true when the Before branch below is taken.
			isMouseTracking = false;

			if (customGridOnly)
			{
				if (customGridLines != null)
					return customGridLines.FindDetectedItem(i, this, false);
				else
					return null;
			}

			ap = PaintAxis(i, rcs, ref rf, AxisPaint.Axis | AxisPaint.Grid | AxisPaint.Labels | AxisPaint.Title | AxisPaint.CustomGrid |
				AxisPaint.Before, out section);

			if ((ap & AxisPaint.Detected) != 0)
			{
				if (IsHorizontal(i.m_scaleInfo))
				{
					pos = x;
				}
				else
				{
					pos = y;
				}
				value = PixelToValue(pos);

				if (IsFirstAndNotY(i.m_scaleInfo.m_bUseXData))
					value -= .5;

				// The value is snapped to the nearest step at or below it. With minimumValue 0,
				// step 10 and value 23.7, rounded becomes 20, which is kept only if it maps to the
				// same pixel as the mouse.
				step = (stepBase != 0) ? stepBase : minimumStep;
				rounded = (int)((value - minimumValue) / step);
				rounded *= step;
				rounded += minimumValue;

				if (ValueToPixel(rounded) == pos)
					value = rounded;

				// Kept for LastHitValue.
				contextValue = value;

				if (section == null)
					return this;
				return section;
			}

			if ((ap & AxisPaint.After) != 0)
				return axisTitle;

			// Before without a hit means the pointer is near the axis, so mouse tracking is turned
			// on.
			if ((ap & AxisPaint.Before) != 0)
			{
				isMouseTracking = true;
				return this;
			}

			return null;
		}

		internal double ValidatedMin { get { return minimumValue; } }
		internal double ValidatedMax { get { return maximumValue; } }
		internal double LastHitValue { get { return contextValue; } }

		/// <summary>
		/// Gives the caller the current Labels and KeyLabels, and adopts the caller's previous
		/// collections as customLabels and majorLabels.
		/// </summary>
		internal void SwapLabelCollections(ref ILabelCollection labels, ref ILabelCollection keyLabels)
		{
			ILabelCollection oldLabels = labels;
			ILabelCollection oldKeyLabels = keyLabels;

			labels = Labels;
			keyLabels = KeyLabels;

			customLabels = oldLabels;
			majorLabels = oldKeyLabels;
		}

		internal void DisposeSections()
		{
			if (sections != null)
			{
				((IDisposable)sections).Dispose();
				sections = null;
			}
		}

		internal bool YAxis { get { return isYAxis; } }

		internal void ResetLabels()
		{
			if (customLabels != null)
			{
				customLabels.Clear();
				customLabels = null;
			}

			if (majorLabels != null)
			{
				majorLabels.Clear();
				majorLabels = null;
			}

			RepaintFlags rf = RepaintFlags.Labels;

			// On the first non-Y axis the labels affect the series layout, so the series are
			// rebuilt and resized as well.
			if (IsFirstAndNotY())
			{
				rf |= RepaintFlags.RebuildSeries | RepaintFlags.ForceRepackage | RepaintFlags.NewSeriesSize;
			}

			Repaint(rf);
		}

		/// <summary>
		/// double.MaxValue and double.MinValue act as the unset markers.
		/// </summary>
		bool IsValidValue(double value)
		{
			return value != double.MaxValue && value != double.MinValue;
		}

		[RefreshProperties(RefreshProperties.All),
		 TypeConverter(typeof(MinMaxConverter)),
		 SfxDescription("Axis.Min"),
		 NotifyParentProperty(true)
		]
		public double Min
		{
			get { return valueRange; }
			set
			{
				// A finite value fixes the minimum and turns off AutoScale. Either marker stores
				// MaxValue and turns AutoScale back on, so the getter then returns MaxValue.
				if (IsValidValue(value))
				{
					valueRange = value;
					axisStyles &= ~AxisStyles.AutoScale;
				}
				else
				{
					valueRange = double.MaxValue;
					axisStyles |= AxisStyles.AutoScale;
				}
				// Outside design mode only the margins are invalidated.
				if (Ambient != null && Ambient.DesignMode)
					Repaint(RepaintFlags.NewMM);
				InvalidateMargins();
			}
		}
	}
}
