/*
 * The painter's own state: the chart it paints, the attribute sets it clones per series and
 * point, the per-pane buffers, the label and fill caches, and the detection bitmap. Several parts
 * of the painter reach the same value under a second name; those names are joined here to the
 * one that holds it.
 */
using System.Drawing;
using HatchStyle = System.Drawing.Drawing2D.HatchStyle;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		Chart chart, thisChart;
		AttributesBase attributes, clonedAttributes;
		MultiFlag multiFlags, multiFlagMask;
		ACCUMFLAG m_nAccumulate;
		SeriesPointInfo highlightInfo;
		int m_highlightedSeries;
		internal HighlightState m_highlightState;
		internal int m_nDepthVal;
		int m_nDepth, m_nCluster, m_nValidated, m_currentSeriesAttributes;
		PaneCollection panes;
		PaneBuffer[] paneStates;
		bool isContour, hasDistance, pointAxes, m_bAxis, m_bConnectedMarkers, sectionAttributesApplied, keepScanning;
		double m_iniValue, m_minX, m_maxX;
		int m_xyLastIndex, m_cyLabel;
		Point m_labelOffset, m_labelOffsetUser;
		StringAlignment m_labelsAlignment, m_labelsLineAlignment;
		DrawText m_udtLabels, m_udtLabelsInvert;
		PointLabelOrganizer pointLabelOrganizer;
		Brush labelBackBrush;
		Pen labelBorderPen, m_penMarkerLeft;
		Font m_markerFont;
		LineInfo lineInfo, m_lineborder;
		Color fillColor, strokeColor, fillColorThis, fillColor2This;
		FillMode fillModeThis;
		HatchStyle fillPatternThis, hatchStyle;
		Bitmap m_bitmapDetect;
		IGraphicsEx m_gxUtil;
		IEngine3D savedEngine3D;
		object visibilityFilter;
		static Image s_watermarkImage;

		// the chart as its ambient
		IAmbient m_ambient => chart;

		// second name of a painter's step
		bool IsDetectEnabled() => ValidateLicenseSilently();

		/// <summary>
		/// Loads the attributes of a series and restarts its accumulation.
		/// </summary>
		void SelectData(int series)
		{
			ApplySeriesAttributes(series);
			ResetAccumulators();
		}

		/// <summary>
		/// Prepares the walk for hit-testing; false when nothing is left to test.
		/// </summary>
		bool PrepareDetect(bool detecting)
		{
			m_bDetecting = detecting;
			return InitializePaint((m_scaleInfo.m_dwTypeProp & GalleryProp.Axis) != 0);
		}

		/// <summary>
		/// Drops the stock pens and brush set for detection and frees what PrepareDetect and
		/// CreateDetectGraphics made.
		/// </summary>
		void NullInternalObjects()
		{
			m_penBorder = m_penMarker = m_penMarkerLeft = null;
			m_brushFill = null;
			DisposeResources();
		}

		/// <summary>
		/// Keeps point labels a quarter of their height clear of the point, along the value axis.
		/// m_cyLabel is negative for stacked labels, which sit on the other side.
		/// </summary>
		void CalculateTextOffset()
		{
			int gap = m_cyLabel / 4;
			m_labelOffset = m_scaleInfo.m_bHorizontal ? new Point(gap, 0) : new Point(0, -gap);
		}
	}
}
