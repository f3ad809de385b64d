/*
 * Sets up and tears down a paint pass, and resolves the highlight colors used while drawing.
 * InitializePaint clones the attributes into m_attributesThis and fixes the series and point
 * ranges, including scrolling, an inverted X axis and reversed order while detecting. It returns
 * whether any values remain to draw. DimOrHighlight gets a state from the highlight manager and
 * applies it to the cloned attributes. DimmedColor either lowers alpha or, when transparency is
 * not allowed, blends the color onto white in a 1x1 bitmap. DisposeResources frees the brushes,
 * pens, fonts and that bitmap and ends the 3D pass begun here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms {
	internal sealed partial class SeriesMarkPainter : PaintMarkBase {
		/// <summary>
		/// Prepares internal engine for a paint process
		/// </summary>
		public bool InitializePaint(bool bAxis) {
			int nNumPoints=0;
			int iColor;
			DravoTec.WinForms.Internal.AttributesBase atts;

			if (m_engine3D != null) {
                m_engine3D.BeginPaint();
			}
			// Later highlight and step changes alter only this clone, never attributes itself.
			m_attributesThis=atts=attributes.Clone();
			clonedAttributes=atts;
			// Any highlight mode adds Color to multiFlags, since ApplyHighlight can change colors
			// per element.
			if (m_modeHighlight != 0){
				multiFlags|=MultiFlag.Color;
			}
			ApplyGalleryProp(attributes.typeProp);
			m_bAxis=bAxis;
			m_rcChart=(Rectangle)m_scaleInfo.m_rcChart;
			m_rcThisPane=m_rcChart;
			m_bFirst=true;
			m_previousSeries=m_previousPoint=-1;
			if (!bAxis) {
				m_firstSeries=m_scaleInfo.m_firstSeries;
				m_lastSeries=m_scaleInfo.m_lastSeries;
				m_firstPoint=0;
				m_lastPoint=m_scaleInfo.m_nNumMark-1;
				m_pointSign=m_seriesSign=1;
				// Without an axis only series bounds are set, and the result is always true.
				return true;
			} else {
				if (m_scaleInfo.m_nNumMark==0 || m_scaleInfo.m_visibleSeriesCount==0) return false;
				// Limits the count to points left after scrolling: 10 marks, 25 points and scroll
				// position 20 (not inverted) give min(10, 5) = 5.
				nNumPoints=Math.Min(m_scaleInfo.m_nNumMark, chart.AxisX.Inverted ? m_scaleInfo.m_pointCount+m_scaleInfo.m_nScrollPos : m_scaleInfo.m_pointCount-m_scaleInfo.m_nScrollPos);
				m_firstSeries=m_scaleInfo.m_firstSeries;
				m_lastSeries=m_scaleInfo.m_lastSeries;
				m_firstPoint=Math.Min(m_scaleInfo.m_firstPoint, nNumPoints-1)+m_scaleInfo.m_nScrollPos;
				m_lastPoint =Math.Min(m_scaleInfo.m_lastPoint,  nNumPoints-1)+m_scaleInfo.m_nScrollPos;
				if (chart.AxisX.Inverted){
					// On an inverted axis the window is shifted toward the end of the point list
					// by pointCount minus nNumPoints.
					m_firstPoint+=m_scaleInfo.m_pointCount-nNumPoints;
					m_lastPoint+=m_scaleInfo.m_pointCount-nNumPoints;
				}
			}
			
			m_pointSign=m_scaleInfo.m_pointSign;
			m_seriesSign=m_scaleInfo.m_seriesSign;
			if (m_bDetecting){
				// Detection walks points in reverse, and also reverses series when nothing is
				// stacked.
				AxisFormatHelper.Swap(ref m_firstPoint,ref m_lastPoint);
				m_pointSign=-m_pointSign;
				if (m_attributesThis.stacked == Stacked.No && !m_scaleInfo.m_multiStacked)	{
					m_seriesSign=-m_seriesSign;
					AxisFormatHelper.Swap(ref m_firstSeries, ref m_lastSeries);
				}
			}
			// Cluster and side indexes start at the far end when series run backwards.
			m_nCluster=(m_seriesSign>0 ? 0 : m_nDepth-1);
			m_nSide=(m_seriesSign>0 ? 0 : m_nSideBySide-1);
			
			m_nThisCluster = GetReqSeries(m_firstSeries);

			if (paneStates != null){
				for (iColor=0;iColor<paneStates.Length;iColor++) {
					paneStates[iColor].cluster=(m_seriesSign>0 ? 0 : m_scaleInfo.m_paneInfo[iColor].depth-1);
					paneStates[iColor].side=(m_seriesSign>0 ? 0 : m_scaleInfo.m_paneInfo[iColor].sideBySide-1);
				}
			}
			m_currentSeries=m_firstSeries;
			m_currentPoint=m_firstPoint;
			m_xyIndex=m_xyValue=-1;
			m_brushClipped=new SolidBrush(Color.Gray);
			// Zero when no points remain, which makes the method return false.
			m_nValues=nNumPoints*m_scaleInfo.m_visibleSeriesCount;
			m_minYPix=m_scaleInfo.m_minYPix;
			m_maxYPix=m_scaleInfo.m_maxYPix;
			m_minXPix=m_scaleInfo.m_minXPix;
			m_maxXPix=m_scaleInfo.m_maxXPix;

			if (chart.AllSeries.PointLabels.Visible) {
				pointLabelOrganizer=chart.AllSeries.PointLabelOrganizer;
				if (pointLabelOrganizer.Enabled) {
					pointLabelOrganizer.Init();
				} else {
					pointLabelOrganizer=null;
				}
			}
			lineInfo = new LineInfo ();
			fillColor = Color.Empty;
			strokeColor = Color.Empty;
			hatchStyle = HatchStyle.Horizontal;
			return m_nValues>0;
		}

		public  void DisposeResources() {
			if (m_brushClipped!=null) {
				m_brushClipped.Dispose();
				m_brushClipped=null;
			}
			// While detecting, the fill, pen, font and label resources are left in place.
			if (!m_bDetecting) {
				if (m_brushFill!=null) {
					m_brushFill.Dispose();
					m_brushFill=null;
				}
				if (m_markerFont!=null) {
					m_markerFont.Dispose();
					m_markerFont=null;
				}
				if (m_penBorder!=null) {
					m_penBorder.Dispose();
					m_penBorder=null;
				}
				if (m_penMarker!=null) {
					m_penMarker.Dispose();
					m_penMarker=null;
				}
				if (m_udtLabels!=null) {
					m_udtLabels.Dispose();
					m_udtLabels=null;
				}
				if (m_udtLabelsInvert!=null) {
					m_udtLabelsInvert.Dispose();
					m_udtLabelsInvert=null;
				}
			}
			if (m_bitmapDetect!=null) {
				m_bitmapDetect.Dispose();
				m_bitmapDetect=null;
			}
			if (m_gxUtil != null) {
				m_gxUtil.Dispose();
				m_gxUtil=null;
			}
			if (m_engine3D != null){
				// Matches BeginPaint at the start of InitializePaint.
				m_engine3D.EndPaint();
			}
			if (labelBackBrush!=null) {
				labelBackBrush.Dispose();
				labelBackBrush=null;
			}
			if (labelBorderPen!=null) {
				labelBorderPen.Dispose();
				labelBorderPen=null;
			}
			if (pointLabelOrganizer !=null) {
				pointLabelOrganizer.Release();
				pointLabelOrganizer=null;
			}
		}	
	
		public bool HasHighlight {
			get {
				return m_modeHighlight!=HighlightModes.None;
			}
		}

		/// <summary>
		/// Apply highlight state changes to  m_attributesThis.
		/// </summary>
		public override void ApplyHighlight(HighlightState highlightState) {
			// The state is recorded even when NoHighlightAttr stops the attributes from being
			// changed.
			m_highlightState=highlightState;
			
			if (highlightState==HighlightState.Highlighted) {
                if ((m_flags & PaintMarkFlags.NoHighlightAttr) != 0) return;
				m_highlightManager.ApplyHighlight(m_attributesThis);
			} else if (highlightState==HighlightState.Dimmed && (m_modeHighlight & HighlightModes.Dimmed) != 0) {
				//	color dim
				m_attributesThis.color=DimmedColor(m_attributesThis.color);
				m_attributesThis.alternateColor=DimmedColor(m_attributesThis.alternateColor);
				m_attributesThis.pointLabels.textColor=DimmedColor(m_attributesThis.pointLabels.textColor);
				m_attributesThis.pointLabels.backColor=DimmedColor(m_attributesThis.pointLabels.backColor);
				m_attributesThis.pointLabels.borderColor=DimmedColor(m_attributesThis.pointLabels.borderColor);
				// Flags the dimmed fields as per-element values.
				m_attributesThis.multiMask|=(MultiFlag.BorderColor | MultiFlag.Color | MultiFlag.PointLabelTextColor | MultiFlag.PointLabelBorderColor | MultiFlag.PointLabelBackColor);
			}
		}

		/// <summary>
		/// Call to highlight or dim UI component. Args may apply to series/point.
		/// </summary>
		public override bool DimOrHighlight(int series, int point, bool inBetween) {
			HighlightState state=GetHighlightState(series, point, inBetween);
			ApplyHighlight(state);
			// True for every state except Normal, including Never.
			return (state!=HighlightState.Normal);
		}

		private HighlightState GetHighlightState(int nSeries, int nPoint, bool inBetween) {
			HighlightType type;

			// -3 forces Normal and -2 forces Highlighted without asking the manager; -1 means a
			// point across all series, and a negative point means a whole series.
			if (nSeries==-3) return HighlightState.Normal;
			if (nSeries == -2) return HighlightState.Highlighted;
			if (nSeries == -1) {
				type = HighlightType.Point;
				highlightInfo.Point = nPoint;
			} else if (nPoint >= 0) {
				type = HighlightType.SeriesPoint;
				highlightInfo.Series = nSeries;
				highlightInfo.Point = nPoint;
				highlightInfo.InBetween = inBetween;
			} else {
				type = HighlightType.Series;
				highlightInfo.Series = nSeries;
			}
			return m_highlightManager.GetState(type, highlightInfo);
		}

		/// <summary>
		/// Returns the specified color, dimmed when dimming is enabled and the state is Dimmed or Never.
		/// </summary>
		public Color ResolveStateColor(Color color, HighlightState hs) {
			if ((m_modeHighlight & HighlightModes.Dimmed) != 0) {
				// Never is dimmed like Dimmed, but only when the Dimmed mode is on.
				if (hs==HighlightState.Dimmed || hs==HighlightState.Never) color=DimmedColor(color);
				return color;
			}
			return color;
		}
		public override Color DimmedColor(Color color) {
			GalleryProp iProps=0;
			Color c;
			Graphics gx;
			System.Drawing.Brush br;

			if (color.IsEmpty) return color;
			iProps=attributes.typeProp;
			// Single-series galleries dim to alpha 96, others to 32.
			c=AxisFormatHelper.ApplyAlpha((iProps & GalleryProp.OneSeries) != 0 ? 96 : 32, color);
			if ((iProps & GalleryProp.NoTransparency)==0) return c;
			if (m_bitmapDetect==null) {
				m_bitmapDetect = new Bitmap(1,1);
				gx=Graphics.FromImage(m_bitmapDetect);
				m_gxUtil = new DravoTec.WinForms.Internal.GraphicsEx(gx);
			}
			// Resetting to white each time makes the blend start from white, so the pixel read
			// back is the dimmed color shown over white.
			m_bitmapDetect.SetPixel(0, 0, Color.White);
			br=new SolidBrush(c);
            m_gxUtil.FillRectangle(br, 0, 0, 4, 4);
			br.Dispose();
			c=m_bitmapDetect.GetPixel(0,0);
			return c;
		}

		public override AttributesBase CurrentAttributes {
			get {
				return attributes;
			}
		}

	}
}
