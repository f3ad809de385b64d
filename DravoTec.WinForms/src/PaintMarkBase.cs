/*
 * The painting pipeline every gallery runs through. A painter walks the series and points of a
 * pane (BeginLoop, CreateGDIObjects, the gallery's IGalleryType.Paint, EndLoop) and keeps here
 * what galleries, legends and axes read while it does: the paint context, the loop position and
 * values, the geometry of the current marker, the per-series GDI objects, and the detecting mode
 * in which the same walk serves hit-testing. SeriesMarkPainter is the painter.
 */
using System.Drawing;
using System.Globalization;
using System.Text;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Internal
{
	public abstract class PaintMarkBase
	{
		// context
		internal ScaleInfoBase m_scaleInfo;
		internal IGraphicsEx m_gx;
		internal IEngine3D m_engine3D;
		internal Axis m_axisX, m_axisY;
		internal AxesStyle m_axesStyle;
		internal PaintBar m_wPaintBar;
		internal CultureInfo m_culture;
		internal IHighlightManager m_highlightManager;
		internal HighlightModes m_modeHighlight;
		internal PaintMarkFlags m_flags;
		internal ChartStyles m_dwTypeExVal;
		internal bool m_rotatedView;
		internal bool m_bDetecting;
		internal int m_xDetect, m_yDetect;

		// attributes of the element being painted
		internal AttributesBase m_attributesThis;
		internal GalleryProp m_dwTypeProp;
		internal MultiFlag m_dwMultiMask;
		internal MarkerShape m_nOriginalMarkerShape;
		internal bool m_bConnected;
		internal bool m_bBorders;

		// loop position
		internal int m_firstSeries, m_lastSeries, m_currentSeries, m_previousSeries, m_seriesSign;
		internal int m_firstPoint, m_lastPoint, m_currentPoint, m_previousPoint, m_pointSign;
		internal int m_nValues;
		internal int m_nThisCluster, m_nSide, m_nSideBySide;
		internal bool m_bFirst, m_bPaint, m_bHitMarker;
		internal bool m_hidden, m_hiddenLast;
		internal int m_hiddenCount;
		internal Outside m_clippedFlags, m_clippedFlagsLast;

		// values
		internal double m_dValue, m_dXValue, m_dMarkerValue, m_fZero;
		internal double m_minY, m_maxY;
		internal double m_dAcumMin, m_dAcumMax;
		internal double m_dTotalSeries, m_dTotalSeriesP, m_dTotalSeriesN;
		internal double m_dTotalValue, m_dTotalValueP, m_dTotalValueN;

		// geometry
		internal Rectangle m_rcChart, m_rcThisPane;
		internal int m_minXPix, m_maxXPix, m_minYPix, m_maxYPix;
		internal int m_xyIndex, m_xyValue, m_xyLastValue, m_xyZero, m_xyDist, m_xyWidth;
		internal int m_zDist, m_zWidth;
		internal Point3D m_p3DMarker;

		// GDI objects
		internal Pen m_penBorder, m_penMarker;
		internal Brush m_brushFill, m_brushClipped;
		internal Font m_labelFont;
		internal Region m_regionClip, m_regionFull;

		public bool IsFlag(AttributesFlags flag)
		{
			return (m_attributesThis.flags & flag) != 0;
		}

		public bool IsMulti(MultiFlag flag)
		{
			return (m_dwMultiMask & flag) != 0;
		}

		public bool IsStyle(ChartStyles style)
		{
			return (m_dwTypeExVal & style) != 0;
		}

		/// <summary>
		/// The chart-wide attributes each series and point starts from.
		/// </summary>
		public AttributesBase AttributesGlobal
		{
			get { return CurrentAttributes; }
		}

		public abstract AttributesBase CurrentAttributes { get; }
		public abstract Color InsideColor { get; }
		public abstract Color BackColor { get; }

		// loop
		public abstract void BeginLoop();
		public abstract void EndLoop(int nextSeries, int nextPoint);
		public abstract int SelectSeries(int index);
		public abstract bool SelectPoint(int series, int point, bool plotting);
		public abstract int GetReqSeries(int series);
		public abstract int GetMarkerPos(int series, int point, out double value);
		public abstract void GetPointPos();

		// drawing
		public abstract void CreateGDIObjects(bool loadedRect);
		public abstract Pen CreatePen(Line line, ElementColor colorDefault);
		public abstract Pen CreatePenWithDimming(Line line, HighlightState state);
		public abstract Pen CreateBorderPen(Color color, BorderEffect effect, out bool shouldPenBeDisposed);
		public abstract void DrawMarker(int x, int y, int z);
		public abstract void DrawMarker(int x, int y, int z, int markerSize);

		// labels
		public abstract void PaintCurrentPointLabel(Point point, bool lastPoint);
		public abstract void PaintPointLabel(DrawText drawText, string text, Point point);
		public abstract string GetPointLabelFromEvent(Axis axis, string label, int series, int point);
		public abstract string GetAxisLabelFromEvent(Axis axis, string label);
		public abstract void InitPercentageLabel(out PercLabelInfo info);
		public abstract string GetPercentageLabel(PercLabelInfo info, double value);

		// highlight
		public abstract void ApplyHighlight(HighlightState state);
		public abstract bool DimOrHighlight(int series, int point, bool inBetween);
		public abstract Color DimmedColor(Color color);

		// detection
		public abstract bool DetectCheck();
		public abstract void ResetDetect();
		public abstract void SelectSeriesPointUIObject(int series, int point);
		public abstract void SelectSeriesPointUIObject(int series, int point, bool inBetween);
		public abstract void SelectSeriesUIObject(int series);
		public abstract void SelectPointUIObject(int point);
	}

	/// <summary>
	/// Percentage-label state that InitPercentageLabel hands to a gallery: the category labels,
	/// the number format, the shared text buffer and the size of the widest label.
	/// </summary>
	public sealed class PercLabelInfo
	{
		internal StringBuilder m_sb;
		internal string m_sFormat;
		internal ILabelCollection m_pLabel;
		internal int m_nLabelCount;
		internal Size m_szSizeLabel;
	}
}
