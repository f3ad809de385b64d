/*
 * Prepares marker drawing for the current point and series, using state that InitializePaint sets
 * up. Per-series state is reset when the series changes. The step rule decides whether the marker
 * shape is kept, and without an axis only the marker value is computed. With an axis it also works
 * out the slot width, the pixel positions, the hidden-point suppression and the 3D depth offset.
 */
using System;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms {
	internal sealed partial class SeriesMarkPainter : PaintMarkBase {
		///////////////////////////////////////////////////////////////
		////////////////////     BeginLoop       //////////////////////
		///////////////////////////////////////////////////////////////	
		
		public override void BeginLoop(){
			m_dwMultiMask=multiFlags;
			multiFlagMask=0;
			int nThisCluster=m_currentSeries;
			// Clipping flags and the hidden-point countdown carry over only within one series.
			if (m_currentSeries!=m_previousSeries){
				int nRadarIndex=m_axisY.GetPane().Index;
				m_clippedFlags=Outside.None;
				m_clippedFlagsLast=Outside.None;
				m_hiddenCount=0;
				nThisCluster=SelectSeries(m_currentSeries);
				this.ConfigurePaneLayout(nRadarIndex);
			}
			if (m_bConnected && m_currentPoint==m_firstPoint) {
				if ((m_modeHighlight & HighlightModes.On) != 0) SelectPoint(nThisCluster, m_currentPoint, true);
			} else {
				// Connected series drawn forward select the point before the current one.
				SelectPoint(nThisCluster, m_bConnected && m_pointSign>0 ? m_currentPoint-1 : m_currentPoint, true);
			}
			// Kept because the step test below may overwrite markerShape with None.
			m_nOriginalMarkerShape=m_attributesThis.markerShape;
            int nPoint=m_currentPoint, nPointStep=0;
			if (m_attributesThis.markerStep >= 0) {
				// A step of 0 becomes 1, so every point keeps its marker; with step 3 on a
				// connected series only points 0, 3, 6 do.
				nPointStep=Math.Max(m_attributesThis.markerStep, (short)1);
			} else {
				nPointStep=-m_attributesThis.markerStep;
				// Negative steps are offset: with step -3, connected point 1 gives nPoint 3 and
				// keeps its marker.
				nPoint+= nPointStep-1;
			}
			if (m_bConnected) {
				if (m_clippedFlags!=Outside.None || nPoint%nPointStep!=0) m_attributesThis.markerShape=MarkerShape.None;
			} else {
				if ((nPoint+1)%nPointStep!=0) m_attributesThis.markerShape=MarkerShape.None;
			}
			m_bPaint=true;
			if (!m_bAxis) {
				ComputeMarkerValue();
				return;
			}
            m_xyDist = m_scaleInfo.m_xyDist;
			if (hasDistance) {
				// Adds one pixel when rounding drifts: with PixelsPerUnit 10.4, point 2 and
				// m_xyDist 10, the sum is 20+10=30 but (int)(31.2+.5)=31, so m_xyDist becomes 11.
				if (m_scaleInfo.m_nRemainder !=0 && (int)(m_currentPoint*chart.AxisX.PixelsPerUnit)+m_xyDist!=(int)((m_currentPoint+1)*chart.AxisX.PixelsPerUnit+.5d)) m_xyDist++;
			} else {
				m_xyDist=m_axisX.GetDistance(m_xyDist,m_currentPoint);
			}
			// volume is a percentage of the slot: a distance of 20 at volume 80 gives a width of
			// 16.
			m_xyWidth=m_xyDist*m_attributesThis.volume/100;
			if (m_currentPoint!=m_previousPoint) {
				m_dAcumMin=m_dAcumMax=0;
				if ((m_nAccumulate & ACCUMFLAG.PerValue) != 0) {
					m_dTotalValue=m_scaleInfo.m_data.GetPointTotal(m_currentPoint, out m_dTotalValueP, out m_dTotalValueN);
					if ((m_nAccumulate & ACCUMFLAG.ReplacePercentage) != 0 && !attributes.axisY.LabelsFormat.IsPercentage) m_dTotalValue/=100d;
				}
			}
			ComputeMarkerValue();
			m_xyZero=m_axisY.ValueToPixel(m_scaleInfo,m_iniValue);
			m_xyIndex=GetMarkerPos(m_currentSeries, m_currentPoint, out m_dXValue);
			// The countdown drops by one each point, so a hidden point also suppresses painting of
			// the points after it.
			if (m_hiddenCount!=0) m_hiddenCount--;
			if (m_scaleInfo.m_data.IsHidden(m_currentSeries, m_currentPoint)) {
				m_hidden=true;
				m_xyValue=m_minYPix;
				if (m_bConnected && m_hiddenCount==0) {
					// Count 1 clears on the next point; 2 also suppresses that next point.
					m_hiddenCount=m_scaleInfo.m_data.InterpolateHidden ? 1 : 2;
				} else {
					m_hiddenCount++;
				}
			} else {
				m_xyValue=m_axisY.ValueToPixel(m_scaleInfo, m_dValue);
				m_hidden=false;	
			}
			m_bPaint=m_bPaint && m_hiddenCount==0;
			// Centres the marker depth in its cluster slot: zDist 10, zWidth 6, cluster 2 gives z
			// 22.
			m_p3DMarker.z=m_nCluster*m_zDist+(m_zDist-m_zWidth)/2;
		}
		
	}
}
