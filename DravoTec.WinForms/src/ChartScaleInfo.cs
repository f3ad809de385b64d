/*
 * Lays out a chart's plot area in device pixels before drawing. UpdateScale commits the data,
 * auto-loads personal settings once and recalculates the data scale; PaintScale then runs
 * CalculateScale while a recalculation is pending. CalculateScale snapshots the series attributes
 * and renumbers the series. It then computes margins and the chart rectangle, counts depth and
 * side-by-side groups, sizes the marks and the 3D depth, places the walls, lets axes and panes lay
 * out, and fixes the order in which points and series are drawn. All steps share m_pendingUpdates,
 * whose bits name the work still due and are cleared as each step runs, and m_flags, which carries
 * printing, floor and spacing state between them.
 */
using System;
using System.Collections;
using System.Drawing;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed partial class ChartScaleInfo: ScaleInfoBase
	{
		/// <summary>
		/// The four per-side margin bits: any of them set makes ComputeChartRect and GetPlotMargins
		/// recompute margins, and ComputeMargins redoes only the sides whose bit is set.
		/// </summary>
		const RepaintFlags PlotAreaFlags =
			  RepaintFlags.RedrawPlotAreaLeft
			| RepaintFlags.RedrawPlotAreaTop
			| RepaintFlags.RedrawPlotAreaRight
			| RepaintFlags.RedrawPlotAreaBottom;

		#region << constructors >>

		internal ChartScaleInfo(Chart chart)
		{
			this.m_chart = chart;
			m_nLogX = m_nLogY = 0;
			m_nScrollPos = 0;
			m_xyDist = 0;
			m_zMax = 0;
			m_nRemainder = 0;
			// With every margin side, Recalc and Zoom pending, the first paint computes the whole
			// layout.
			m_pendingUpdates =
				  PlotAreaFlags
				| RepaintFlags.Recalc
				| RepaintFlags.Zoom;

			m_engine3D = new Engine3D(m_chart.View3D);
		}

		#endregion

		#region << methods >>

		#region Internal

		/// <summary>
		/// Recomputes the scale while a recalculation is pending
		/// </summary>
		/// <param name="gx">Pivot graphics</param>
		internal void PaintScale(IGraphicsEx gx,bool bRedrawAll,ref Rectangle rcControl)
		{
			if ((m_pendingUpdates & RepaintFlags.Recalc)!=0)
				CalculateScale(gx,ref rcControl,bRedrawAll);
			// CalculateScale clears Recalc as its first step, so this second call runs only when
			// something during the first pass asked for a new recalculation; a request raised
			// again during the second pass waits for the next paint.
			if ((m_pendingUpdates & RepaintFlags.Recalc)!=0)
				CalculateScale(gx,ref rcControl,bRedrawAll);
		}

		/// <summary>
		/// Commits the data, loads the personalized settings and applies a pending scale change
		/// </summary>
		internal void UpdateScale()
		{
			// CommitData refreshes m_data and the series and point counts before the loaded
			// settings and the scale recalculation use them, so this order matters.
			CommitData();
			TryAutoLoad();
			ApplyScaleChange();
		}

		#endregion

		#region Private

		/// <summary>
		/// Figures the bounds applied to the Chart
		/// </summary>
		/// <param name="gx">Pivot graphics</param>
		bool CalculateScale(IGraphicsEx gx,ref Rectangle rcControl,bool bRedrawAll)
		{
			bool bCreated=false;
			PaneCollection panes=null;
			SeriesMarkPainter wp=null;
			GlobalAttributes ga;
			double nDepthS;
			double nDepthSize;
			int nLength,nHeight;
			bool bAutoScroll;
			int nwBase;
			int zLeft;
			int maxDepth;

			// Cleared up front so that a Recalc set again during this pass is seen by the second
			// check in PaintScale.
			m_pendingUpdates&=~RepaintFlags.Recalc;

			// figuring out attributes that this scale info has to worry about
			ga=m_chart.AllSeries;
			// Attributes are copied into fields once per pass so that every helper below works
			// from the same snapshot.
			m_dwTypeProp=ga.TypeProp;
			m_attributesFlags=ga.Attributes.flags;
			m_bUseXData=UseXData;
			m_chartAllowChanges=m_chart.AllowChanges;
			m_wallWidth=m_chart.View3D.BoxThickness;
			m_seriesCount = m_data.Series;
			m_pointCount = m_data.Points;

			// Both run before PrepareBounds and the layout loop, because the 3D and cluster flags
			// and the series numbering feed AnalyzeSeries and the painter.
			UpdateMultiFlags();
			OrderSeries();

			m_flags&=~ScaleFlags.MatrixConsistent;
			PrepareBounds(gx,ref rcControl,bRedrawAll);

			// Per-pane counters exist only for axis galleries with panes set; AnalyzeSeries fills
			// them and switches to per-pane depth whenever the array is non-null.
			if((m_dwTypeProp&GalleryProp.Axis)!=0 && m_chart.ShouldSerializePanes())
				panes=m_chart.Panes;

			if(panes==null)
				m_paneInfo=null;
			else
				m_paneInfo=new PaneScaleInfo[panes.Count];

			// The pass repeats only when the gallery's ScaleResize returns true after changing
			// rcControl; every other path leaves through a break or the early return below.
			while(true)
			{
				if(bRedrawAll)
					m_flags|=ScaleFlags.Print;
				else
					m_flags&=~ScaleFlags.Print;

				m_rcControl=new RECT(rcControl.Left,rcControl.Top,rcControl.Right,rcControl.Bottom);
				bCreated=false;
				// The counts are reset on each iteration because the steps below narrow them.
				m_nNumMark=m_pointCount;
				m_visibleSeriesCount=m_seriesCount;

				wp=new SeriesMarkPainter(m_chart, false, false);
				wp.m_gx=gx;
				wp.InitializePaint(false);

				// the first thing to do is to figure out if we are to rotated or not
				m_rotatedView=wp.m_rotatedView;

				if(panes!=null)
					m_paneInfo=new PaneScaleInfo[panes.Count];

				// sets signs and angles related to the 3D view
				ComputeSigns3D(wp);
				ComputeChartRect(wp);
				AnalyzeSeries(wp);

				// Without Y data, or for galleries without axes, there is no mark spacing to fit:
				// the axes get automatic ranges, the 3D engine is sized from the full chart width,
				// and the pass ends. gx is not created yet on this path, so only the painter's
				// resources are released.
				if(!m_data.Y.HasData || (m_dwTypeProp&GalleryProp.Axis)==0)
				{
					m_chart.AxisX.ApplyAutoRange(this);
					m_chart.AxisX.UpdateScrollState(this,0,true);
					m_chart.AxisY.ApplyAutoRange(this);
					m_chart.AxisY.UpdateScrollState(this,0,true);
					if(m_pointCount!=0)
						m_xyDist=AxisFormatHelper.ClampCoordinate(m_rcChart.Width/m_pointCount);
					m_engine3D.Resize(ref m_rcControl, 0, AxisFormatHelper.MulDiv(m_rcChart.Width,wp.m_nDepthVal,100), m_nDepth);
					wp.DisposeResources();
					return false;
				}

				if((m_dwTypeProp&GalleryProp.OneSeries)!=0)
					m_visibleSeriesCount=1;

				// first evaluation is that the 2D wall sizes are null
				nDepthS=0;
				nDepthSize=1;

				// 3D attributes and associated parameters
				if(wp.IsFlag(AttributesFlags.Show3D))
				{
					// m_nDepthVal is a percentage. Example: 50 gives 0.5; with one depth row, two
					// side-by-side groups and volume 49, the divisor is 2*(100/50) = 4, so
					// nDepthSize becomes 0.125. Rotated views keep nDepthS at 0, so no depth is
					// taken from the mark width.
					nDepthSize=wp.m_nDepthVal/100.0;
					if(m_nDepth==1)
						nDepthSize/=(m_nSideBySide*(100.0/(ga.Attributes.volume+1)));
					if(!wp.m_rotatedView)
						nDepthS=nDepthSize*(0.35355*m_nDepth);
				}

				nLength=m_rcChart.Width;
				nHeight=m_rcChart.Height;
				if(m_bHorizontal)
					AxisFormatHelper.Swap(ref nLength,ref nHeight);

				// m_nNumMark starts as the point count. For non-XY data it is narrowed to the
				// scroll view, or, with autoscroll, to the number of marks that fit at the axis's
				// pixels per unit. Example: nLength 600, 20 physical pixels per unit and nDepthS 0
				// give 30 marks.
				bAutoScroll=m_chart.AxisX.AutoScroll;
				if(m_chart.AxisX.CalculateScrollFromMinMax && !m_bUseXData)
				{
					double scrollMin,scrollMax;
					m_chart.AxisX.GetScrollView(out scrollMin,out scrollMax);
					m_nNumMark=Math.Abs((int)(scrollMax-scrollMin))+1;
				}
				else if(bAutoScroll && !m_bUseXData)
				{
					double pixNumMark=LogicalToPhysical(m_chart.AxisX.PixelsPerUnit);
					m_nNumMark=(int)(nLength/pixNumMark-nDepthS);
				}

				// Clamped to at least 1 and at most the point count; with no points the result is
				// 0, which the spacing code below checks for.
				m_nNumMark=Math.Max(m_nNumMark,1);
				m_nNumMark=Math.Min(m_nNumMark,m_pointCount);

				// computing a base size (without borders)
				if(m_bUseXData)
					nwBase=LogicalToPhysical(40);
				else
					nwBase=(int)(nLength/(m_nNumMark+nDepthS));

				// the depth may not take more than 90% of the available height
				zLeft=(int)(nwBase*nDepthS);
				// Without X data, nwBase is one mark slot and the depth nDepthS counts as extra
				// slots. Example: 600 pixels, 10 marks and nDepthS 2 give 600/12 = 50, so zLeft is
				// 100.
				maxDepth=9*nHeight/10;
				// Example of the clamp: with zLeft 100 and nHeight 100, maxDepth is 90, so nSize =
				// 90*12/2 = 540, nwBase becomes 540/12 = 45 and zLeft becomes 90.
				if(zLeft!=0 && zLeft>maxDepth)
				{
					int nSize=(int)(maxDepth*(m_nNumMark+nDepthS)/nDepthS);
					nwBase=(int)(nSize/(m_nNumMark+nDepthS));
					zLeft=(int)(nwBase*nDepthS);
				}

				// line adjusted to the side or the top
				m_rcChart.top+=zLeft;
				m_rcChart.right-=zLeft;
				m_zDesp=zLeft;
				nHeight-=zLeft;
				nLength-=zLeft;
				ComputeWalls(wp,nDepthSize,nwBase);

				// Axes and panes need a graphics to measure with; when none was passed, one is
				// made here and bCreated marks it for disposal after the loop.
				if(object.ReferenceEquals(null,gx))
				{
					bCreated=true;
					gx=AxisFormatHelper.GetGraphics(m_chart);
					wp.m_gx=gx;
				}

				wp.AdjustView3D();
				m_chart.AxesX.LayoutAxes(this,gx,nLength-1,nHeight-1);
				m_chart.Panes.LayoutPanes(this,gx,nLength-1,nHeight-1);
				UpdatePaneBounds();

				// After the axes have laid out, autoscroll takes the mark count from the axis
				// range rather than the earlier pixel estimate.
				if(!m_bUseXData && bAutoScroll)
				{
					double rangeMin,rangeMax;
					m_chart.AxisX.GetRange(out rangeMin,out rangeMax,true);
					m_nNumMark=Math.Abs((int)(rangeMax-rangeMin));
				}

				// distance between marks
				if(m_nNumMark!=0)
				{
					// Integer division, with the leftover pixels kept in m_nRemainder. Example:
					// nLength 605 and 10 marks give a quotient of 60 and a remainder of 5.
					m_xyDist=AxisFormatHelper.ClampCoordinate(nLength/m_nNumMark);
					m_nRemainder=(short)(nLength%m_nNumMark);
				}

				ApplyEvenSpacing(nLength);
				ComputePixelLimits();

				// When no room is left, the draw order is not computed and the pass ends.
				if(nHeight<=0 || nLength<=0)
					break;

				ComputeDrawOrder(wp,m_firstSeries,m_lastSeries);

				// the gallery may resize the control rectangle, in which case we start over
				if(ga.GalleryTypeEx==null || !ga.GalleryTypeEx.ScaleResize(ga.GalleryIndex,gx,ref rcControl,bRedrawAll))
					break;

				if(bCreated)
				{
					gx.Dispose();
					gx=null;
				}
				wp.DisposeResources();
			}

			if(bCreated)
				gx.Dispose();
			wp.DisposeResources();
			return false;
		}

		/// <summary>
		/// Figures the series range, depth and side by side counts
		/// </summary>
		/// <param name="wp"></param>
		void AnalyzeSeries(SeriesMarkPainter wp)
		{
			GlobalAttributes ga=m_chart.AllSeries;
			int first,last;
			bool valid;

			m_multiStacked=wp.IsMulti(MultiFlag.Stacked);
			m_bHorizontal=ga.ComputeHorizontal();
			first=0;
			last=m_seriesCount-1;
			valid=true;

			// Series are walked one by one when they differ in stacking, gallery or visibility, or
			// when panes are used; otherwise a single gallery describes all series and the counts
			// follow from the group size alone.
			if(m_multiStacked || wp.IsMulti(MultiFlag.Gallery|MultiFlag.Visible) || m_paneInfo!=null)
			{
				int nDepth=0;
				int nSideBySide=0;
				Gallery previousGallery=Gallery.None;
				int required=0;

				// first stays -1 until the first visible group is found.
				m_multiStacked=m_multiStacked || (wp.IsMulti(MultiFlag.Gallery) && wp.m_attributesThis.stacked!=Stacked.No);
				first=-1;

				// The index steps by each group's RequiredSeries, so it always points at the first
				// series of a group.
				for(int index=0;index<m_seriesCount;index+=required)
				{
					SeriesAttributes series=m_chart.GetSeriesAttributes(index);
					Gallery gallery=series.Gallery;
					GalleryProp typeProp=series.TypeProp;
					required=series.RequiredSeries;

					// every series of a group must share the gallery
					if((m_pendingUpdates&RepaintFlags.GalleryCheck)!=0)
					{
						// A group running past the last series stops the walk. A member with a
						// different gallery only ends the member comparison, and the counting goes
						// on.
						int end=index+required;
						if(end>m_seriesCount)
						{
							valid=false;
							break;
						}
						for(int other=index+1;other<end;other++)
						{
							if(m_chart.GetSeriesAttributes(other).Gallery!=gallery)
							{
								valid=false;
								break;
							}
						}
					}

					// A hidden group lowers the visible count by its whole size and takes no part
					// in first, last, depth or side-by-side counts.
					if(!series.Visible)
					{
						m_visibleSeriesCount-=required;
						continue;
					}

					if(first==-1)
						first=index;
					last=index+required-1;

					// A new depth row or side-by-side slot starts unless this group stacks onto a
					// group of the same gallery just before it. Example: stacked groups of gallery
					// A, A, then B count two slots, not three.
					bool stackable=m_chart.GetSeriesAttributes(index).Stacked && (typeProp&GalleryProp.Stacked)!=0;
					if(!stackable || gallery!=previousGallery)
					{
						if(wp.IsFlag(AttributesFlags.Cluster))
							nDepth++;
						if(wp.IsStyle(ChartStyles.SideBySide) || (!wp.IsFlag(AttributesFlags.Cluster) && (typeProp&GalleryProp.SideBySide)!=0))
							nSideBySide++;
					}
					previousGallery=gallery;

					// With panes, each pane sums the counts of its own series; the running counts
					// restart at 0 after every series so that they are not carried into another
					// pane.
					if(m_paneInfo!=null)
					{
						AxisY axisY=m_chart.GetSeriesAttributes(index).AxisY;
						int paneIndex=axisY.Pane.Index;
						m_paneInfo[paneIndex].seriesCount++;
						m_paneInfo[paneIndex].depth+=nDepth;
						m_paneInfo[paneIndex].sideBySide+=nSideBySide;
						nDepth=0;
						nSideBySide=0;
					}
				}

				last=Math.Min(last,m_seriesCount-1);

				if(m_paneInfo==null)
				{
					// At least one row and one slot are kept, so the later division by
					// m_nSideBySide and the sizes using m_nDepth never see 0.
					m_nDepth=Math.Max(nDepth,1);
					m_nSideBySide=Math.Max(nSideBySide,1);
				}
				else
				{
					// Overall, the deepest pane and the widest pane decide. Pane depths are raised
					// to 1, but a pane's side-by-side count may stay 0.
					m_nDepth=m_nSideBySide=1;
					for(int i=0;i<m_paneInfo.Length;i++)
					{
						m_paneInfo[i].depth=Math.Max(m_paneInfo[i].depth,1);
						m_nDepth=Math.Max(m_nDepth,m_paneInfo[i].depth);
						m_nSideBySide=Math.Max(m_nSideBySide,m_paneInfo[i].sideBySide);
					}
				}
			}
			else
			{
				int required=ga.RequiredSeries;
				if((m_pendingUpdates&RepaintFlags.GalleryCheck)!=0)
				{
					// A series count that is not a whole number of groups is invalid, for example
					// 7 series in groups of 2.
					if(required>m_seriesCount || m_seriesCount%required!=0)
						valid=false;
				}

				// Ceiling division: 7 series in groups of 2 make 4 groups.
				int groups=(m_seriesCount+required-1)/required;
				// Unstacked clustered series take one depth row per group. Otherwise all series
				// share one row and sit side by side only when unstacked and the gallery supports
				// it.
				if(wp.IsFlag(AttributesFlags.Cluster) && wp.m_attributesThis.stacked==Stacked.No)
				{
					m_nDepth=groups;
					m_nSideBySide=1;
				}
				else
				{
					m_nDepth=1;
					if(wp.m_attributesThis.stacked==Stacked.No && (m_dwTypeProp&GalleryProp.SideBySide)!=0)
						m_nSideBySide=groups;
					else
						m_nSideBySide=1;
				}
			}

			m_firstSeries=first;
			m_lastSeries=last;

			// With no points, the check result is dropped, so GalleryCheck stays set and the check
			// runs again on a later pass.
			if(m_pointCount==0)
				return;

			if(valid)
				m_pendingUpdates&=~RepaintFlags.GalleryCheck;
			else
			{
				wp.DisposeResources();
				// InvalidGallery is set, but the pass continues with the counts found.
				m_flags|=ScaleFlags.InvalidGallery;
			}
		}

		/// <summary>
		/// Stores the bounds of every pane
		/// </summary>
		void UpdatePaneBounds()
		{
			if(m_paneInfo==null)
				return;
			for(int i=0;i<m_paneInfo.Length;i++)
				m_paneInfo[i].bounds=m_chart.Panes[i].GetBounds(this);
		}

		/// <summary>
		/// Sets the signs related to the 3D view and the floor flag
		/// </summary>
		/// <param name="wp"></param>
		void ComputeSigns3D(SeriesMarkPainter wp)
		{
			// ZSign is negative only in rotated 3D views with AngleY strictly between 90 and 270,
			// and X3DSign is positive only in rotated 3D views with AngleY above 180; flat charts
			// always get 1 and -1. The floor flag is dropped only for rotated views with AngleX
			// above 180.
			int angleX,angleY;
			if(wp.IsFlag(AttributesFlags.Show3D))
			{
				angleY=m_engine3D.AngleY;
				if(wp.m_rotatedView && angleY>90 && angleY<270)
					ZSign=-1;
				else
					ZSign=1;

				if(wp.m_rotatedView && angleY>180)
					X3DSign=1;
				else
					X3DSign=-1;
			}
			else
			{
				ZSign=1;
				X3DSign=-1;
			}

			angleX=m_engine3D.AngleX;
			if(wp.m_rotatedView && angleX>180)
				m_flags&=~ScaleFlags.Floor;
			else
				m_flags|=ScaleFlags.Floor;
		}

		/// <summary>
		/// Computes the depth and the wall positions
		/// </summary>
		void ComputeWalls(SeriesMarkPainter wp,double nDepthSize,int nwBase)
		{
			// In 2D there is no depth, and the wall sits at the plot's left edge.
			if(!wp.IsFlag(AttributesFlags.Show3D))
			{
				m_zMax=0;
				m_xWall=AxisFormatHelper.ClampCoordinate(m_rcChart.left);
				m_zWall=1;	// "sort" of fake move for computing in 2d.
				return;
			}

			// Depth is one mark width scaled by the depth fraction for each row. Example: 50 * 0.5
			// * 2 rows = 50.
			m_zMax=AxisFormatHelper.ClampCoordinate((int)(nwBase*nDepthSize*m_nDepth));
			// The depth wall sits at z 0 when ZSign is negative, otherwise at the full depth but
			// never below 1; the side wall follows X3DSign to the left or right edge.
			if(ZSign<0)
				m_zWall=0;
			else
				m_zWall=AxisFormatHelper.ClampCoordinate(Math.Max(m_zMax,1));

			if(X3DSign<0)
				m_xWall=AxisFormatHelper.ClampCoordinate(m_rcChart.left);
			else
				m_xWall=AxisFormatHelper.ClampCoordinate(m_rcChart.right);
		}

		/// <summary>
		/// sets up the signs and pixel boundaries related to the chart rectangle
		/// </summary>
		void ComputePixelLimits()
		{
			// For horizontal charts the X dimension runs from bottom to top and Y from left to
			// right; otherwise X runs from left to right and Y from bottom to top.
			if(m_bHorizontal)
			{
				// we need m_ySign to determine the align (left/rigth), to compute the size of y Ticks
				// and for the size taken by the y axis.
				m_ySign=1; 

				// m_xSign only //sign parameters
				m_xSign=-1;

				// pixel limits of the chart in the sign dimension
				m_minYPix=AxisFormatHelper.ClampCoordinate(m_rcChart.left);
				m_maxYPix=AxisFormatHelper.ClampCoordinate(m_rcChart.right);

				// pixel limits in the main dimension.. also dependant on the signs..
				m_minXPix=AxisFormatHelper.ClampCoordinate(m_rcChart.bottom);
				m_maxXPix=AxisFormatHelper.ClampCoordinate(m_rcChart.top);
			}
			else
			{
				// axis at left (align sign)
				m_ySign=-1; 

				// curve sign... positive
				m_xSign=1; 

				// they will be drawn from bottom to top
				m_minYPix=AxisFormatHelper.ClampCoordinate(m_rcChart.bottom);
				m_maxYPix=AxisFormatHelper.ClampCoordinate(m_rcChart.top); 

				// the point-to-point distance will start from left to right..
				m_minXPix=AxisFormatHelper.ClampCoordinate(m_rcChart.left);
				m_maxXPix=AxisFormatHelper.ClampCoordinate(m_rcChart.right);
			}
		}

		/// <summary>
		/// computes the distance between marks when the points are evenly spaced
		/// </summary>
		/// <param name="nLength"></param>
		void ApplyEvenSpacing(int nLength)
		{
			// Even spacing is on only with real-time fast scroll, and the flag is recomputed on
			// every pass.
			if(m_chart.RealTime.FastScroll)
				m_flags|=ScaleFlags.EvenSpacing;
			else
				m_flags&=~ScaleFlags.EvenSpacing;

			if((m_flags&ScaleFlags.EvenSpacing)==0 || m_nNumMark==0)
				return;

			// The step uses one pixel less than the length: 600 pixels and 10 marks give 599/10 =
			// 59. The right edge (the left one when X is inverted; bottom or top for horizontal
			// charts) is then moved so the span is exactly m_nNumMark steps, 590 here, which is
			// why no remainder is left.
			m_xyDist=AxisFormatHelper.ClampCoordinate((nLength-1)/m_nNumMark);
			m_chart.AxisX.RoundStep();

			if(!m_bHorizontal)
			{
				if(m_chart.AxisX.Inverted)
					m_rcChart.left=m_rcChart.right-m_nNumMark*m_xyDist;
				else
					m_rcChart.right=m_rcChart.left+m_nNumMark*m_xyDist;
			}
			else
			{
				if(m_chart.AxisX.Inverted)
					m_rcChart.top=m_rcChart.bottom-m_nNumMark*m_xyDist;
				else
					m_rcChart.bottom=m_rcChart.top+m_nNumMark*m_xyDist;
			}
			m_nRemainder=0;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		internal IDataEx LoadData()
		{
			// Stores both the raw data and the data view that layout reads, and returns the raw
			// one, which CommitData commits.
			IDualData dualData = m_chart;
			IDataEx data = dualData.RawData;
			this.m_dataRaw = data;
			this.m_data = dualData.Data;
			return data;
		}

		/// <summary>
		/// Sets the walls and applies the margins to the chart rectangle
		/// </summary>
		void ComputeChartRect(SeriesMarkPainter wp)
		{
			int angleY=m_engine3D.AngleY;
			// Margins are measured only when a side is pending. The wall values set first are
			// provisional, since ComputeWalls replaces them later in the pass.
			if((m_pendingUpdates&PlotAreaFlags)!=0)
			{
				if(!wp.IsFlag(AttributesFlags.Show3D))
				{
					m_zWall=1;
					m_zMax=0;
				}
				else
				{
					m_zMax=1;
					if(wp.m_rotatedView && angleY>90 && angleY<270)
						m_zWall=0;
					else
						m_zWall=1;
				}

				// Printing is switched off while margins are measured, so ComputeMargins uses the
				// painter's graphics instead of creating its own; the flag is then restored.
				bool bPrinting=IsPrinting;
				m_flags&=~ScaleFlags.Print;
				ComputeMargins(wp);
				if(bPrinting)
					m_flags|=ScaleFlags.Print;
			}

			// The chart rectangle is the control rectangle inset by the margins in m_rcMargins, converted
			// from logical units each time.
			m_rcChart.left=m_rcControl.left +LogicalToPhysical(m_rcMargins.left);
			m_rcChart.top =m_rcControl.top  +LogicalToPhysical(m_rcMargins.top);
			m_rcChart.right=m_rcControl.right-LogicalToPhysical(m_rcMargins.right);
			m_rcChart.bottom=m_rcControl.bottom-LogicalToPhysical(m_rcMargins.bottom);
		}

		/// <summary>
		/// Commits the data changes
		/// </summary>
		/// <returns>True if the data changed</returns>
		bool CommitData()
		{
			bool bChanged=false;

			IDataEx data = LoadData();

			// Normally the data is randomized only where needed and the pending edits are
			// committed, reporting whether anything changed. While Randomizing is pending, the
			// flag is cleared, m_chart.DataSourceSettings.e() runs instead and the data counts as
			// changed.
			if ((m_pendingUpdates & RepaintFlags.Randomizing) == 0)
			{
				data.RandomIfNeeded(RandomFlags.None);
				bChanged = data.CommitChanges();
			}
			else
			{
				m_pendingUpdates&=~RepaintFlags.Randomizing;
				m_chart.DataSourceSettings.RefreshChartData();
				bChanged = true;
			}

			// The counts are read after the series collection has been updated from m_data.
			m_chart.Series.SyncWithData(m_data);
			m_seriesCount=m_data.Series;
			m_pointCount=m_data.Points;

			return bChanged;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		internal bool TryAutoLoad()
		{
			// Runs once per instance, since AutoLoaded is never cleared here, and never in design
			// mode. The current state is saved as default before loading, and PersLoading is set
			// only while Load runs.
			if((m_chart.Personalize.AutoLoad)  && !m_chart.IsDesignMode && ((m_flags&ScaleFlags.AutoLoaded)==0))
			{
				m_chart.Personalize.SetAsDefault();
				m_flags|=ScaleFlags.AutoLoaded | ScaleFlags.PersLoading;
				m_chart.Personalize.Load();
				m_flags&=~ScaleFlags.PersLoading;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Lets the extensions recalculate the control rectangle
		/// </summary>
		/// <returns></returns>
		bool PrepareBounds(IGraphicsEx gx,ref Rectangle rc,bool painting)
		{
			if(m_chart.ShouldSerializeExtensions())
			{
				// IgnoreInvalDraw is set only while the extension runs.
				m_flags|=ScaleFlags.IgnoreInvalDraw;

				// Rectangle is a value type, so the extension receives a boxed copy and changes to
				// it are not read back; when the extension handles the call, the new bounds come
				// from the frame's inside rectangle instead.
				object[] objA=new object[3];
				objA[0]=gx;
				objA[1]=rc;
				objA[2]=painting;

				if(m_chart.Extensions.InvokeExtensionMethod(ExtensionId.Paint,IPaintXMethod.PaintRecalc,objA))
				{
					Rectangle inside=m_chart.Frame.InsideRectangle;
					AxisFormatHelper.CopyRectangle(out rc,ref inside);
				}
				m_flags&=~ScaleFlags.IgnoreInvalDraw;
			}
			return false;
		}

		/// <summary>
		/// Recalculates the scale of the data if needed
		/// </summary>
		/// <returns>True if a scale change occurred, false otherwise</returns>
		bool ApplyScaleChange()
		{

			if((m_pendingUpdates&RepaintFlags.Scale)!=0)
			{
				// The flag is cleared before recalculating, so a scale change requested during
				// RecalculateScale stays pending.
				m_pendingUpdates&=~RepaintFlags.Scale;
				((IDataEx)m_data).RecalculateScale();
				return true;
			}
			else
				return false;

		}

		/// <summary>
		/// 
		/// </summary>
		void UpdateMultiFlags()
		{
			AttributesBase attributesBase;

			// Copies the 3D and cluster switches from View3D into the shared attributes and
			// refreshes the snapshot in m_attributesFlags.
			if ((m_pendingUpdates&RepaintFlags.RedrawMulti)!=0)
			{
				attributesBase=m_chart.AllSeries.Attributes;
				attributesBase.SetFlag(AttributesFlags.Show3D,m_chart.View3D.Enabled);
				attributesBase.SetFlag(AttributesFlags.Cluster,m_chart.View3D.Cluster);
				m_attributesFlags=attributesBase.flags;
				m_pendingUpdates&=~RepaintFlags.RedrawMulti;
			}
		}

		/// <summary>
		/// automatic serie ordering based on the position of the series in the list
		/// </summary>
		void OrderSeries()
		{
			if ((m_pendingUpdates&RepaintFlags.OrderSeries)==0)
				return;

			m_pendingUpdates&=~RepaintFlags.OrderSeries;
			int[] JunctionTab = new int[m_seriesCount];
			int k = 0;
			bool Nochange = true;
			bool InOriginalOrder = true;

			// Each series is renumbered to its list position, and JunctionTab[k] keeps the number
			// it had before. Example: a list holding series 1 then 0 renumbers them 0 and 1 and
			// yields {1, 0}, which ReorderSeries applies to the data.
			foreach(SeriesAttributes stB in (IEnumerable)m_chart.Series)
			{
				int t = stB.Series;
				if(t != k)
				{
					//We change/collect its serie number according to its position in the list
					stB.Series = k;
					Nochange = false;
				}
				JunctionTab[k++] = t;
				if(t != stB.OriginalPosition)
					InOriginalOrder = false;
			}

			// The SeriesOrder mask is set when anything moved, and cleared only when nothing moved
			// and every series is at its original position; otherwise it keeps its value.
			if(!Nochange)
			{
				//New ordering of the series
				m_chart.AllSeries.Attributes.multiMask|=MultiFlag.SeriesOrder;
				((IDataEx)m_data).ReorderSeries(JunctionTab);
			}
			else if(InOriginalOrder)
			{
				//Cleaning of the sort flag
				m_chart.AllSeries.Attributes.multiMask&=~MultiFlag.SeriesOrder;
			}
		}
		#endregion

		#endregion

		#region << overridden methods >>

		public bool IsXYChart()
		{
			// A forced data-driven style or missing X values always mean not XY; otherwise the
			// gallery's XY property decides.
			if ((m_chart.ExtraStyle&ChartStyles.ForceDataDriven)!=0 || !m_data.X.HasData)
				return false;
			return (m_chart.AllSeries.TypeProp&GalleryProp.XY)!=0;
		}

		public override Rectangle[] GetMarginsArray()
		{
			return AxisFormatHelper.GetMarginRectangles(ref m_rcControl, ref m_rcChart, m_chart.NagMessageHeight);
		}
		public override void GetSeriesRange(int series, out int first, out int last) {
			m_chart.GetPaintSeriesRange(series, out first, out last);
		}

		/// <summary>
		/// Computes the plot area margins
		/// </summary>
		/// <param name="wp"></param>
		void ComputeMargins(SeriesMarkPainter wp)
		{
			IGraphicsEx gx;
			bool createdIt;
			RepaintFlags pu;
			Rectangle rc;
			bool hasAxis;
			int m3D, minTh;
			int theTop, theLeft, theBottom, theRight;
			ILabelCollection liItems;
			bool axisChanged;
			Size tlsx;
			RECT gaps, defaults;

			if(wp==null)
				wp = new SeriesMarkPainter(m_chart, false, false);

			gx=wp.m_gx;
			createdIt=false;
			// A graphics of its own is made when the painter has none or when printing, and it is
			// disposed at the end.
			if (object.ReferenceEquals(null,gx) || (m_flags&ScaleFlags.Print)!=0)
			{	
				gx=AxisFormatHelper.GetGraphics(m_chart);
				createdIt=true;
			}

			// The pending sides are copied before being cleared, and each side below is recomputed
			// only if it was in the copy.
			pu=m_pendingUpdates;
			m_pendingUpdates&=~PlotAreaFlags;

			// rc serves as four sizes, not a rectangle: X, Y, Width and Height collect the space
			// needed at the left, top, right and bottom.
			rc = new Rectangle(0, 0, 0, 0);
			hasAxis=(m_chart.AllSeries.TypeProp&GalleryProp.Axis)!=0;
			if(hasAxis)
			{
				m_chart.Panes.PaintAxes(this, gx, pu, ref rc);
				m_chart.AxesX.LayoutAxes(this, gx, pu, ref rc);

				// In 3D the wall thickness is added to the left or right according to X3DSign, and
				// to the bottom when there is a floor; with scroll bars, an autoscrolling axis
				// gets at least 8 pixels there.
				if(wp.IsFlag(AttributesFlags.Show3D))
				{
					m3D=LogicalToPhysical(m_wallWidth);
					minTh=m3D;
					if(IsStyle(ChartStyles.ScrollBars))
						minTh=Math.Max(m3D, 8);

					if(X3DSign<0)
						rc.X+=m_chart.AxisY.AutoScroll?minTh:m3D;
					else
						rc.Width+=m_chart.AxisY.AutoScroll?minTh:m3D;

					if(HasFloor)
						rc.Height += m_chart.AxisX.AutoScroll?minTh:m3D;

					// Unrotated views also reserve the slanted depth of the wall at the top and
					// right.
					if(!wp.m_rotatedView)
					{
						int d=(int)(m3D*0.35355);
						rc.Y+=d;
						rc.Width+=d;
					}

					liItems=wp.GetZAxisLabels();
					if(liItems!=null)
					{
						// Label extents are converted to physical units only when the axis reports
						// no change.
						tlsx=liItems.GetTextExtent(gx, m_chart.AxisX.Font, false, out axisChanged);
						if(!axisChanged)
							tlsx.Width=LogicalToPhysical(tlsx.Width);
						rc.Width+=tlsx.Width; 
					}
				}
			}

			if(m_chart.ShouldSerializeTitles())
				m_chart.Titles.DoPaint(gx,pu,ref rc);

			// Each side takes the explicit PlotAreaMargin if it is non-zero, else the frame gap
			// plus the needed space, else the default, and never less than the needed space.
			// Example: left margin 0, gap 10 and rc.X 40 give 50; with gap 0, the axis default of
			// 35 is raised to 40.
			gaps=m_chart.Frame.Gaps;
			if(hasAxis)
				defaults=new RECT(35, 30, 30, 30);
			else
				defaults=new RECT(30, 30, 30, 30);

			if((pu&RepaintFlags.RedrawPlotAreaLeft)!=0)
			{
				theLeft=m_chart.PlotAreaMargin.Left;
				if(theLeft==0)
				{
					theLeft=gaps.left;
					if(theLeft!=0)
						theLeft+=rc.X;
					else
						theLeft=defaults.left;
				}
				m_rcMargins.left=Math.Max(theLeft, rc.X);
			}

			if((pu&RepaintFlags.RedrawPlotAreaTop)!=0)
			{
				theTop=m_chart.PlotAreaMargin.Top;
				if(theTop==0)
				{
					theTop=gaps.top;
					if(theTop!=0)
						theTop+=rc.Y;
					else
						theTop=defaults.top;
				}
				m_rcMargins.top=Math.Max(theTop,rc.Y);
			}

			if((pu&RepaintFlags.RedrawPlotAreaRight)!=0)
			{
				theRight=m_chart.PlotAreaMargin.Right;
				if(theRight==0)
				{
					theRight=gaps.right;
					if(theRight!=0)
						theRight+=rc.Width;
					else
						theRight=defaults.right;
				}
				m_rcMargins.right=Math.Max(theRight,rc.Width);
			}

			if((pu&RepaintFlags.RedrawPlotAreaBottom)!=0)
			{
				// The bottom's needed space also includes NagMessageHeight.
				rc.Height+=m_chart.NagMessageHeight;
				theBottom=m_chart.PlotAreaMargin.Bottom;
				if(theBottom==0)
				{
					theBottom=gaps.bottom;
					if(theBottom!=0)
						theBottom+=rc.Height;
					else
						theBottom=defaults.bottom;
				}
				m_rcMargins.bottom=Math.Max(theBottom,rc.Height);
			}

			if (createdIt)
				gx.Dispose();
		}

		/// <summary>
		/// Returns the plot area margins
		/// </summary>
		/// <param name="leftTop">Out parameter. Left and top margins are put in this parameter</param>
		/// <param name="rightBottom">Out parameter. Right and bottom margins are put in this parameter</param>
		internal void GetPlotMargins(ref Size leftTop, ref Size rightBottom)
		{
			// Margins are recomputed lazily; passing null makes ComputeMargins build its own
			// painter.
			if ((m_pendingUpdates & PlotAreaFlags)!=0)
				ComputeMargins(null);

			leftTop.Width=m_rcMargins.left;
			leftTop.Height=m_rcMargins.top;
			rightBottom.Width=m_rcMargins.right;
			rightBottom.Height=m_rcMargins.bottom;
		}


		#endregion
		/// <summary>
		/// sets up the distribution of points and series
		/// </summary>
		void ComputeDrawOrder(SeriesMarkPainter wp,int firstSeries,int lastSeries)
		{
			Point3D b3d;

			// Signs start at 1, meaning series and points are drawn from first to last.
			m_pointSign=m_seriesSign=1;

			// In rotated views, points are drawn backwards when the engine reports the point 100
			// units back along X (Y for horizontal charts) as visible. Several depth rows are
			// drawn backwards when the point 100 units along z is not visible. A single row with
			// side-by-side groups follows the point order.
			if(wp.m_rotatedView)
			{
				if(!m_bHorizontal)
				{
					if(m_engine3D.IsVisible(-100,0,0,out b3d))
						m_pointSign=-1;
				}
				else
				{
					if(m_engine3D.IsVisible(0,-100,0,out b3d))
						m_pointSign=-1;
				}

				if(m_nDepth>1)
				{
					if(!m_engine3D.IsVisible(0,0,100,out b3d))
						m_seriesSign=-1;
				}
				else if(m_nDepth==1 && m_nSideBySide>1)
					m_seriesSign=m_pointSign;
			}
			else if(m_nDepth>1 || (!wp.IsFlag(AttributesFlags.Show3D) && wp.m_attributesThis.stacked==Stacked.No && !m_multiStacked))
				m_seriesSign=-1;

			// Without rotation, series are reversed for several depth rows or for flat unstacked
			// charts; a negative sign swaps the first and last series.
			if(m_seriesSign<0) 
			{
				m_firstSeries=lastSeries;
				m_lastSeries=firstSeries;
			}
			else
			{
				m_firstSeries=firstSeries;
				m_lastSeries=lastSeries;
			}

			// An inverted X axis flips the point order after the rotation check, so two reversals
			// cancel out.
			if(m_chart.AxisX.Inverted)
				m_pointSign=(short)(-m_pointSign);

			// The point bounds come from m_nNumMark; for example, 10 marks drawn backwards run
			// from 9 to 0.
			if(m_pointSign<0) 
			{
				m_firstPoint=m_nNumMark-1;
				m_lastPoint=0;
				return;
			}	
			m_firstPoint=0;
			m_lastPoint=m_nNumMark-1;
		}

		#region m_pendingUpdates

		public override void ScrollDataTo(int pos)
		{
			// Repeating the current position does nothing. With X data the stored position is
			// forced to 0, while the grid still receives the requested value made non-negative;
			// the stored position keeps its sign.
			if(pos==m_nScrollPos)
				return;
			if(m_bUseXData)
				m_nScrollPos=0;
			else
				m_nScrollPos=pos;
			if(pos<0)
				pos=-pos;

			if(m_chart.ShouldSerializeDataGrid())
			{
				// The grid follows only when it uses the chart's size, and the legend repaints
				// only when the X axis is shown in it.
				if(m_chart.DataGrid.UseChartSize)
					m_chart.DataGrid.ScrollPosition=pos;
			}
			if(m_chart.ShouldSerializeLegendBox() && ((ILegendItemCollection)m_chart.AxisX).ShowInLegend)
			{
				m_chart.LegendBox.Repaint();
			}
		}
		#endregion
	}
}
