/*
 * Paints the data-point markers of every visible series through a cursor loop. PaintSeriesMarkers
 * saves the current clip, builds a clip region around the plot rectangle, and then calls
 * BeginLoop, CreateGDIObjects, PaintPointMarkers and EndLoop until m_nValues reaches zero.
 * PaintPointMarkers flags values that fall outside the axis ranges and clips the segment from the
 * previous point. When that segment crosses the plot edge, it makes extra gallery paint calls at
 * the crossing points, and it wraps the real paint in the pre- and post-marker events. EndLoop
 * moves the series and point cursor in the direction of m_seriesSign and m_pointSign.
 * LayoutSeriesCluster resets the stacking totals and moves the cluster and side-by-side slots
 * whenever a series group ends.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    internal sealed partial class SeriesMarkPainter : PaintMarkBase
    {
        /// <summary>
        /// Moves the cursor to the next marker. A nonzero nextSeries walks every series for one
        /// point before moving to the next point, and a nonzero nextPoint walks every point of one
        /// series before moving to the next series. The position just painted is saved first as the
        /// previous one.
        /// </summary>
        public override void EndLoop(int nextSeries, int nextPoint)
        {
            m_previousSeries = m_currentSeries;
            m_previousPoint = m_currentPoint;

            if (nextSeries != 0)
            {
                bool bLaidOut = false;
                // Keeps the cluster of the series just painted, so that in mixed-gallery charts
                // the next match must stay in the same cluster.
                int thisCluster = m_nCluster;

                while (true)
                {
                    int firstSeries = m_currentSeries;
                    bool bDrawNextSeries = false;

                    if (m_currentSeries != m_lastSeries)
                    {
                        bDrawNextSeries = true;
                        m_currentSeries += m_seriesSign;
                    }
                    else
                    {
                        // Past the last series the walk wraps to the first series. It moves to the
                        // next point only if points remain, and then resets cluster and side to
                        // the start for the direction (for example, sign -1 with depth 3 starts at
                        // cluster 2).
                        m_currentSeries = m_firstSeries;

                        if (m_currentPoint != m_lastPoint)
                        {
                            bLaidOut = true;
                            LayoutSeriesCluster(firstSeries);
                            m_nCluster = m_seriesSign > 0 ? 0 : m_nDepth - 1;
                            m_nSide = m_seriesSign > 0 ? 0 : m_nSideBySide - 1;
                            m_currentPoint += m_pointSign;
                            m_nThisCluster = GetReqSeries(m_currentSeries);
                        }
                    }

                    SeriesAttributes sa = chart.GetSeriesAttributes(m_currentSeries);
                    bool bVisible = sa.Visible;
                    Gallery galleryThis = sa.Gallery;
                    bool bFound;

                    // A hidden series is skipped only when a visibility flag or filter is active.
                    // Otherwise it still counts as a match.
                    if (!bVisible && (IsMulti(MultiFlag.Visible) || visibilityFilter != null))
                    {
                        bFound = false;
                    }
                    else
                    {
                        if (bDrawNextSeries)
                        {
                            LayoutSeriesCluster(firstSeries);
                        }

                        // Without mixed galleries any series matches. With them, the series must
                        // use the current gallery and sit in the same cluster.
                        if (!IsMulti(MultiFlag.Gallery))
                        {
                            bFound = true;
                        }
                        else if (m_attributesThis.gallery != galleryThis)
                        {
                            bFound = false;
                        }
                        else
                        {
                            bFound = thisCluster == m_nCluster;
                        }

                        // No match on the final point without a wrap in this call: the point goes
                        // back to the first one and the search stops.
                        if (!bFound && !bLaidOut && m_currentPoint == m_lastPoint)
                        {
                            m_currentPoint = m_firstPoint;
                            break;
                        }
                    }

                    if (bFound)
                    {
                        break;
                    }
                }
            }

            // Point-major stepping. At the last point it moves to the next visible series and
            // restarts that series at its first point.
            if (nextPoint != 0)
            {
                if (m_currentPoint != m_lastPoint)
                {
                    m_currentPoint += m_pointSign;
                }
                else if (m_currentSeries != m_lastSeries)
                {
                    m_currentPoint = m_firstPoint;
                    int firstSeries = m_currentSeries;
                    bool bVisible;

                    // Hidden series are passed over only when filtering applies, and the walk
                    // never goes beyond m_lastSeries, even if that series is hidden.
                    do
                    {
                        m_currentSeries += m_seriesSign;
                        bVisible = m_ambient.IsSeriesVisible(m_currentSeries);
                    } while (m_currentSeries != m_lastSeries
                             && (IsMulti(MultiFlag.Visible) || visibilityFilter != null)
                             && !bVisible);

                    LayoutSeriesCluster(firstSeries);
                }
            }

            // Counts down the iterations of the paint loop. It also restores the marker shape,
            // which painting may have changed for this point.
            m_nValues--;
            m_attributesThis.markerShape = m_nOriginalMarkerShape;
            m_gx.CurrentObject = null;
        }

        /// <summary>
        /// m_nThisCluster counts the series left in the current required group, so the group
        /// decision runs only when it drops to zero. For example, RequiredSeries 2 means every
        /// second call lays out.
        /// </summary>
        private void LayoutSeriesCluster(int series)
        {
            m_nThisCluster = m_nThisCluster - 1;
            if (m_nThisCluster != 0)
            {
                return;
            }

            SeriesAttributes saPrev = chart.GetSeriesAttributes(series);
            Gallery galleryPrev = saPrev.Gallery;
            GalleryProp galleryFlagsPrev = saPrev.TypeProp;
            SeriesAttributes saThis = chart.GetSeriesAttributes(m_currentSeries);
            Gallery galleryThis = saThis.Gallery;
            GalleryProp galleryFlagsThis = saThis.TypeProp;

            bool bNewGroup;

            // With several stacked series, a new group starts when the stacking series is not
            // stacked, the other gallery lacks stacking support, or the galleries differ. When
            // walking backward, the previous series' stacking decides, because it is the one
            // above.
            if (m_scaleInfo.m_multiStacked)
            {
                bool bStackedThis = chart.GetSeriesAttributes(m_currentSeries).Stacked && (galleryFlagsThis & GalleryProp.Stacked) != 0;

                if (m_seriesSign < 0)
                {
                    bool bStackedPrev = chart.GetSeriesAttributes(series).Stacked && (galleryFlagsPrev & GalleryProp.Stacked) != 0;
                    bNewGroup = !bStackedPrev || (galleryFlagsThis & GalleryProp.Stacked) == 0 || galleryPrev != galleryThis;
                }
                else
                {
                    bNewGroup = !bStackedThis || (galleryFlagsPrev & GalleryProp.Stacked) == 0 || galleryPrev != galleryThis;
                }
            }
            else
            {
                bNewGroup = m_attributesThis.stacked == Stacked.No;
            }

            if (bNewGroup)
            {
                // A new group starts its stacked totals from zero.
                m_dAcumMin = m_dAcumMax = 0.0;
            }

            // Reloads the countdown for the next group from the series now current.
            m_nThisCluster = saThis.RequiredSeries;

            if (!bNewGroup)
            {
                return;
            }

            // Cluster mode moves the depth slot and wraps it around. For example, depth 3, sign
            // +1, cluster 2 becomes 3 and wraps to 0.
            if (IsFlag(AttributesFlags.Cluster))
            {
                m_nCluster += m_seriesSign;

                if ((m_seriesSign > 0 && m_nCluster >= m_nDepth) || (m_seriesSign < 0 && m_nCluster < 0))
                {
                    m_nCluster = m_seriesSign > 0 ? 0 : m_nDepth - 1;
                }

                return;
            }

            // In mixed-gallery charts, the side slot moves only after a side-by-side gallery.
            if (IsMulti(MultiFlag.Gallery) && (galleryFlagsPrev & GalleryProp.SideBySide) == 0)
            {
                return;
            }

            // The side slot wraps the same way. For example, with m_nSideBySide 2 and sign -1, a
            // slot of 0 becomes -1 and wraps to 1.
            m_nSide += m_seriesSign;

            if ((m_seriesSign > 0 && m_nSide >= m_nSideBySide) || (m_seriesSign < 0 && m_nSide < 0))
            {
                m_nSide = m_seriesSign > 0 ? 0 : m_nSideBySide - 1;
            }
        }

        /// <summary>
        /// Widens the rectangle by the depth offset and raises it, so that 3D depth drawn above and
        /// to the right stays inside. For example, (10,20,100,50) with offset 5 becomes
        /// (10,15,105,55). Any earlier region is disposed before it is replaced.
        /// </summary>
        private void ApplyClipRegion(Rectangle rc)
        {
            rc.Width += m_scaleInfo.m_zDesp;
            rc.Height += m_scaleInfo.m_zDesp;
            rc.Y -= m_scaleInfo.m_zDesp;

            if (m_regionClip != null)
            {
                m_regionClip.Dispose();
            }

            m_regionClip = new Region(rc);
        }

        #region PaintSeriesMarkers
        public void PaintSeriesMarkers()
        {
            m_bDetecting = false;

            // Keeps the current clip so it can be put back once every marker is drawn.
            m_regionFull = m_gx.Clip;
            ApplyClipRegion(new Rectangle(m_rcChart.X, m_rcChart.Y, m_rcChart.Width, m_rcChart.Height));

            // Buffered GDI objects are used only when no highlight mode is active.
            bool bBufferedPaint = m_modeHighlight == Internal.Highlight.HighlightModes.None;

            while (m_nValues != 0)
            {
                BeginLoop();
                CreateGDIObjects(bBufferedPaint);
                PaintPointMarkers(out int nextSeries, out int nextPoint);
                EndLoop(nextSeries, nextPoint);
            }

            // Label back lines are drawn once, after all markers, so they come from the final
            // label layout.
            if (pointLabelOrganizer != null)
            {
                pointLabelOrganizer.DrawBackLines(m_gx, m_bConnected);
            }

            // Restores the saved clip, then disposes both regions and clears the fields so a later
            // call starts fresh.
            m_gx.Clip = m_regionFull;

            if (m_regionFull != null)
            {
                m_regionFull.Dispose();
            }

            m_regionClip.Dispose();

            m_regionClip = null;
            m_regionFull = null;
            m_gx.CurrentObject = null;
        }
        #endregion

        #region PaintPointMarkers
        public void PaintPointMarkers(out int nextSeries, out int nextPoint)
        {
            Outside clippedFlags = Outside.None;
            int nPoints = 0;
            Point[] aptPoints = new Point[3];

            if (!m_hidden)
            {
                // Under percentage replacement, a small tolerance keeps rounding from flagging
                // values at the limits. For example, 100.00005 against a maximum of 100 is not
                // flagged.
                double dTolerance = (m_nAccumulate & ACCUMFLAG.ReplacePercentage) != 0 ? 0.0001 : 0.0;

                if (m_dValue + dTolerance < m_minY)
                {
                    // A negative pixels-per-unit means an inverted axis, so the reported side is
                    // swapped.
                    clippedFlags |= m_axisY.PixelsPerUnit < 0.0 ? Outside.Up : Outside.Down;
                }

                if (m_dValue > m_maxY + dTolerance)
                {
                    clippedFlags |= m_axisY.PixelsPerUnit < 0.0 ? Outside.Down : Outside.Up;
                }

                // The X range is checked only when explicit X values are used.
                if (m_scaleInfo.m_bUseXData)
                {
                    double dX = m_scaleInfo.m_data.X[m_currentSeries, m_currentPoint];

                    if (dX < m_minX)
                    {
                        clippedFlags |= m_axisX.PixelsPerUnit < 0.0 ? Outside.Right : Outside.Left;
                    }

                    if (dX > m_maxX)
                    {
                        clippedFlags |= m_axisX.PixelsPerUnit < 0.0 ? Outside.Left : Outside.Right;
                    }
                }

                if ((m_dwTypeProp & GalleryProp.NoClip) == 0)
                {
                    RECT rcClip = new RECT(m_minXPix, m_minYPix, m_maxXPix, m_maxYPix);
                    RECT rcLine = new RECT(m_xyLastIndex, m_xyLastValue, m_xyIndex, m_xyValue);

                    // The clipped segment is treated as a connected line only for an unstacked
                    // connected series past its first point whose previous point was shown, and
                    // whose gallery does not ask for straight clipping.
                    bool bValue = m_bConnected
                                  && m_currentPoint != m_firstPoint
                                  && m_attributesThis.stacked == Stacked.No
                                  && !m_scaleInfo.m_multiStacked
                                  && (m_dwTypeProp & GalleryProp.ClipStraight) == 0
                                  && !m_hiddenLast;

                    ClipLineToRect(
                        ref rcClip,
                        ref rcLine,
                         m_scaleInfo.m_xSign,
                         m_scaleInfo.m_ySign,
                        bValue,
                        m_scaleInfo.m_bUseXData,
                        clippedFlags,
                        m_clippedFlags,
                        ref aptPoints,
                        ref nPoints
                    );
                }
            }

            // Saves the unclipped position as the previous one, before the clipper's points can
            // replace the current one.
            m_xyLastValue = m_xyValue;
            m_xyLastIndex = m_xyIndex;
            m_clippedFlagsLast = m_clippedFlags;

            int firstPoint = m_firstPoint;

            // Two or more points mean the segment crosses the plot edge. Each crossing is painted
            // with the value set to Double.MaxValue and m_lastPoint moved one step outward, so the
            // crossing is never treated as the last point. After the first crossing, m_firstPoint
            // moves outward too; for example, range 0..9 becomes -1..10.
            if (nPoints > 1)
            {
                double dValue = m_dValue;
                m_dValue = Double.MaxValue;

                int lastPointSaved = m_lastPoint;
                m_lastPoint += m_lastPoint > m_firstPoint ? 1 : -1;

                bool bPaint = m_bPaint;
                // A crossing is painted only when the point is not clipped horizontally.
                m_bPaint = m_bPaint && (m_clippedFlags & Outside.Horizontal) == 0;

                m_xyIndex = aptPoints[0].X;
                m_xyValue = aptPoints[0].Y;
                GetPointPos();

                PaintGallery(out int xf, out int yf);

                m_firstPoint += m_lastPoint > m_firstPoint ? -1 : 1;
                m_bPaint = bPaint;
                // The next gallery call sees the previous point as clipped above, with the hidden
                // state of the current point.
                m_clippedFlagsLast = Outside.Up;
                m_hiddenLast = m_hidden;

                if (nPoints > 2)
                {
                    // The second crossing lies on the edge, so it has no clip flags.
                    m_clippedFlags = Outside.None;

                    m_xyIndex = aptPoints[1].X;
                    m_xyValue = aptPoints[1].Y;
                    GetPointPos();

                    PaintGallery(out xf, out yf);
                }

                m_dValue = dValue;
                m_lastPoint = lastPointSaved;
            }

            // The real point is drawn at the last clipped position. If there are no points and the
            // value is out of range while clipping is on, it is not painted.
            if (nPoints != 0)
            {
                m_xyIndex = aptPoints[nPoints - 1].X;
                m_xyValue = aptPoints[nPoints - 1].Y;
            }
            else if (clippedFlags != Outside.None && (m_dwTypeProp & GalleryProp.NoClip) == 0)
            {
                m_bPaint = false;
            }

            m_clippedFlags = clippedFlags;

            // The marker events fire only for owner-painted markers, while drawing rather than
            // detecting, and for shown points.
            bool bPaintOwner = IsStyle(ChartStyles.PaintMarker) && !m_bDetecting && !m_hidden;
            GetPointPos();

            if (bPaintOwner)
            {
                Point p = m_engine3D.Project(ref m_p3DMarker);
                var arg = new PaintMarkerEventArgs(m_gx.Graphics, m_currentSeries, m_currentPoint, p);
                chart.OnPrePaintMarker(arg);
                // A handler that marks the event handled replaces the built-in marker paint.
                if (arg.Handled)
                {
                    m_bPaint = false;
                }
            }

            PaintGallery(out nextSeries, out nextPoint);

            // Restores the first point and the unclipped position saved earlier, so the next
            // segment starts from the true coordinates.
            m_firstPoint = firstPoint;

            m_hiddenLast = m_hidden;
            m_xyIndex = m_xyLastIndex;
            m_xyValue = m_xyLastValue;

            Point markerP2D = m_engine3D.Project(ref m_p3DMarker);

            // Point labels are drawn here only for unconnected series.
            if (!m_bConnected && !m_hidden && m_bPaint)
            {
                PaintCurrentPointLabel(markerP2D, false);
            }

            // The after-paint event fires even when the handler took over the painting.
            if (bPaintOwner)
            {
                chart.OnPaintMarker(new PaintMarkerEventArgs(m_gx.Graphics, m_currentSeries, m_currentPoint, markerP2D));
            }
        }
        #endregion

        /// <summary>
        /// Hands painting to the gallery type for this series and then clears m_bFirst, so that
        /// only the first call of a pass sees it set.
        /// </summary>
        private void PaintGallery(out int xf, out int yf)
        {
            m_attributesThis.galleryType.Paint(m_attributesThis.galleryIndex, this, out xf, out yf);
            m_bFirst = false;
        }

        /// <summary>
        /// Swaps Near and Far and leaves Center as it is.
        /// </summary>
        private static StringAlignment FlipAlignment(StringAlignment align)
        {
            if (align == StringAlignment.Near)
            {
                return StringAlignment.Far;
            }

            if (align == StringAlignment.Far)
            {
                return StringAlignment.Near;
            }

            return align;
        }
    }
}
