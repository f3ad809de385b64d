/*
 * Finds the chart element under a point (x, y) for the series-mark painter. FindHitObject maps the
 * point to a gallery cell and its series, lays that cell out, and then lets the gallery type
 * hit-test it or repaint it. HitTestMarker checks axes and panes first, then walks the points
 * between BeginLoop and EndLoop, comparing each projected marker with a tolerance box, and builds
 * a SeriesPointHitElement. Both methods leave painter state such as m_currentSeries,
 * m_currentPoint and m_bPaint changed by the scan. When nothing matches, FindLayoutObject falls
 * back to axes, panes and titles.
 */
using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		private IUIObject FindHitObject(bool bDetect, int x, int y)
		{
			// With bCheckAxes false, only titles are tested, and only when bDetect is false.
			IUIObject uio = FindLayoutObject(bDetect, x, y, false);
			if (uio != null)
				return uio;
			if (!bDetect)
				return null;
			int nSeriesCount = m_scaleInfo.m_seriesCount;
			int nUseX = 0, nLeft = 0;
			if (m_scaleInfo.m_visibleSeriesCount > 1 &&
				((m_scaleInfo.m_dwTypeProp & GalleryProp.OneSeries) != 0 || IsMulti(MultiFlag.Gallery)))
			{
				// on a multiple gallery the series depends on the cell under the point
				int nVstep = m_scaleInfo.m_visibleSeriesCount -
					m_scaleInfo.m_nDepth + 1;
				// The row count is the ceiling of cells over columns, so 5 cells in 2 columns
				// gives 3 rows.
				nUseX = CalculateGridColumns();
				int nVert = (nVstep + nUseX - 1) / nUseX;
				int nVt = (m_scaleInfo.m_rcChart.right -
					m_scaleInfo.m_rcChart.left) / nUseX;
				int nHt = (m_scaleInfo.m_rcChart.bottom -
					m_scaleInfo.m_rcChart.top) / nVert;
				int iX = (x - m_scaleInfo.m_rcChart.left) / nVt;
				int iY = (y - m_scaleInfo.m_rcChart.top) / nHt;
				// Cells are numbered row by row, so with 2 columns a point in row 2, column 1
				// gives cell 5.
				nLeft = iY * nUseX + iX;
				// When every series is visible, a cell's first series is its index times the
				// series each cell needs.
				if (!IsMulti(MultiFlag.Gallery) && m_scaleInfo.m_visibleSeriesCount == nSeriesCount)
					m_currentSeries = nLeft * clonedAttributes.GetReqSeries();
				else
				{
					// Otherwise it steps through series by RequiredSeries, counting only visible
					// ones, until it reaches the cell's ordinal. If there are too few, nIndex ends
					// at or past nSeriesCount and the check below returns null.
					int nIndex = 0, nFound = 0;
					while (nIndex < nSeriesCount)
					{
						SeriesAttributes sa = chart.GetSeriesAttributes(nIndex);
						if (sa.Visible)
						{
							if (nFound >= nLeft)
								break;
							nFound++;
						}
						nIndex += sa.RequiredSeries;
					}
					m_currentSeries = nIndex;
				}
				m_firstSeries = m_lastSeries = m_currentSeries;
				if (m_currentSeries >= nSeriesCount)
					return null;
				LayoutSeriesCell(nUseX, nLeft, clonedAttributes.volume);
			}
			else
			{
				// With a single cell, the series range comes from the scale info and the cell
				// spans the whole chart.
				m_firstSeries = m_currentSeries = m_scaleInfo.m_firstSeries;
				m_lastSeries = m_scaleInfo.m_lastSeries;
				LayoutSeriesCell(1, -1, 100);
			}
			SelectSeries(m_currentSeries);
			ApplyPointLabels(true);
			int gi = clonedAttributes.galleryIndex;
			IGalleryType prv = clonedAttributes.galleryType;
			bool bHandled = false;
			IGalleryTypeHitTest gp3 = prv as IGalleryTypeHitTest;
			IUIObject uio3 = null;
			if (gp3 != null)
			{
				// A gallery with its own hit test answers directly, and true means handled.
				if (gp3.HitTest(gi, this, x, y, out uio3))
					bHandled = true;
			}
			else
			{
				m_bAxis = false;
				// The 3D engine swap must be undone after Paint. Zero status and zero extra mean
				// the point hit.
				SwapIn3DEngine();
				int nStatus, nExtra;
				prv.Paint(gi, this, out nStatus, out nExtra);
				RestoreEngine3D();
				if (nStatus == 0 && nExtra == 0)
					bHandled = true;
			}
			// If nothing handled it, this is null on the Paint path, or whatever the hit test
			// gave.
			if (!bHandled)
				return uio3;
			if (uio3 == null)
				uio3 = new SeriesPointHitElement(chart, m_currentSeries, m_currentPoint,
					(m_flags & PaintMarkFlags.InBetween) == 0, m_bConnectedMarkers);
			return uio3;
		}

		/// <summary>
		/// Axes and panes are probed with a false flag, while FindPaneOrAxisHit passes true.
		/// </summary>
		private IUIObject FindLayoutObject(bool bDetect, int x, int y, bool bCheckAxes)
		{
			Rectangle []xChart = m_scaleInfo.GetMarginsArray();
			IUIObject uio;
			if (bCheckAxes && !IsStyle(ChartStyles.OnlyChart))
			{
				uio = chart.AxesX.FindObjectAt(this, xChart, x, y, false);
				if (uio != null)
					return uio;
				uio = chart.Panes.HitTest(this, xChart, x, y, false);
				if (uio != null)
					return uio;
			}
			if (!bDetect && chart.ShouldSerializeTitles())
			{
				uio = chart.Titles.HitTest(this, xChart);
				if (uio != null)
					return uio;
			}
			return null;
		}

		private IUIObject FindPaneOrAxisHit(int x, int y, bool bCheck)
		{
			Rectangle []xChart = m_scaleInfo.GetMarginsArray();
			if (!bCheck)
				return null;
			if (IsStyle(ChartStyles.OnlyChart))
				return null;
			IUIObject uio = chart.AxesX.FindObjectAt(this, xChart, x, y, true);
			if (uio != null)
				return uio;
			return chart.Panes.HitTest(this, xChart, x, y, true);
		}

		private IUIObject HitTestMarker(bool bDetect, int x, int y)
		{
			IUIObject uio = null;
			uio = FindPaneOrAxisHit(x, y, true);
			if (uio != null)
				return uio;
			GlobalAttributes ssc = chart.AllSeries;
			IGalleryTypeHitTest gp3 = ssc.GalleryType as IGalleryTypeHitTest;
			if (gp3 != null)
			{
				// A false result clears bDetect, so the point scan is skipped and only titles are
				// checked. True with no object still scans.
				if (gp3.HitTest(ssc.GalleryIndex, this, x, y, out uio))
				{
					if (uio != null)
						return uio;
				}
				else
					bDetect = false;
			}
			// Stacked series share positions, so scanning continues and the last matching series
			// wins.
			if (attributes.stacked != Stacked.No)
				keepScanning = true;
			else
				keepScanning = m_scaleInfo.m_multiStacked;
			int nSeries = -1, nPoint = -1;
			bool bLastInBetween = false;
			bool bInBetween = false;
			int nLeft = 0, nTop = 0;
			if (bDetect)
			{
				bool bMarkerHit = false;
				if ((m_dwTypeProp & GalleryProp.NoDetect) != 0)
					m_nValues = 0;
				while (m_nValues != 0)
				{
					BeginLoop();
					int nTolerance;
					// Tolerance is the marker size for centred markers with a shape, 2 for
					// connected lines, and 0 otherwise.
					if ((m_dwTypeProp & (GalleryProp.Marker | GalleryProp.Centered)) == (GalleryProp.Marker | GalleryProp.Centered) &&
						m_attributesThis.markerShape != MarkerShape.None)
						nTolerance = m_attributesThis.markerSize;
					else if (m_bConnected)
						nTolerance = 2;
					else
						nTolerance = 0;
					m_bHitMarker = false;
					bInBetween = false;
					if (nTolerance == 0 || m_scaleInfo.m_data.IsHidden(m_currentSeries, m_currentPoint))
						bInBetween = !m_bConnected;
					else
					{
						GetPointPos();
						Point xp = m_engine3D.Project(ref m_p3DMarker);
						// A marker projected to (100, 50) with tolerance 4 matches x from 96 to
						// 104 and y from 46 to 54.
						if (x > xp.X + nTolerance || x < xp.X - nTolerance ||
							y > xp.Y + nTolerance || y < xp.Y - nTolerance)
						{
							if (!m_bConnected)
								m_bPaint = false;
						}
						else
							m_bHitMarker = bInBetween = true;
					}
					if (m_bPaint && !m_scaleInfo.m_bUseXData)
					{
						Rectangle rcMarker;
						m_bPaint = HitTestMarker(x, y, false, out rcMarker, false);
					}
					// The nLeft and nTop written here are passed to EndLoop, which must close each
					// BeginLoop.
					PaintPointMarkers(out nLeft, out nTop);
					if (m_bHitMarker || DetectCheck())
					{
						if (!keepScanning)
						{
							nSeries = m_currentSeriesAttributes;
							nPoint = m_currentPoint;
							break;
						}
						// Once a marker has been hit, later non-marker matches in the same series
						// no longer replace the point.
						if (nSeries != m_currentSeries || m_bHitMarker || !bMarkerHit)
						{
							nPoint = m_currentPoint;
							bLastInBetween = bInBetween;
						}
						nSeries = m_currentSeriesAttributes;
						// Clears the detect state so the next point is judged on its own.
						ResetDetect();
						if (m_bHitMarker)
							bMarkerHit = true;
					}
					EndLoop(nLeft, nTop);
				}
			}
			if (nSeries < 0 || nPoint < 0)
				return FindLayoutObject(bDetect, x, y, true);
			if (keepScanning)
				bInBetween = bLastInBetween;
			m_attributesThis.galleryType.Reset();
			if (m_bConnected)
			{
				// On a connected line the first point always counts as in-between. With a positive
				// sign a segment hit maps to the previous point, for example 7 becomes 6.
				bInBetween = bInBetween || m_currentPoint == m_firstPoint;
				if (!bInBetween && m_pointSign > 0)
					nPoint = m_currentPoint - 1;
			}
			SeriesPointHitElement hit = new SeriesPointHitElement(chart, nSeries, nPoint, bInBetween, m_bConnectedMarkers);
			Rectangle rc = Rectangle.Empty;
			if (bInBetween)
			{
				Point pt = m_engine3D.Project(ref m_p3DMarker);
				int nx, ny;
				if ((m_dwTypeProp & (GalleryProp.Marker | GalleryProp.Centered)) == (GalleryProp.Marker | GalleryProp.Centered))
					nx = ny = m_attributesThis.markerSize;
				else
				{
					// With m_xyWidth 40 and two side-by-side, the track box is 20 by 6 pixels. On
					// a horizontal chart the sizes are swapped.
					nx = m_xyWidth / (m_scaleInfo.m_nSideBySide * 2);
					ny = 3;
					if (m_scaleInfo.m_bHorizontal)
						AxisFormatHelper.Swap(ref nx, ref ny);
				}
				rc = new Rectangle(pt.X - nx, pt.Y - ny, nx * 2, ny * 2);
			}
			hit.SetTrackInfo(rc, m_dwTypeProp, m_attributesThis.markerSize);
			return hit;
		}
	}
}
