/*
 * Builds one chart's paint state, then paints a frame with it. The full constructor copies
 * settings from the chart and its scale info and resolves highlighting through the chart's
 * resolver. It then edits a cloned attribute set, so that gallery properties decide horizontal
 * layout, 3D walls, clustering, stacking and the 3D engine. PaintFrame checks the state with
 * ValidateLicense and paints the background. A pre-paint handler may take over; otherwise it
 * paints axes, then markers or labels, then the axis layer after the plot. A notice strip and a
 * watermark come last.
 */
using System;
using System.Drawing;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
    internal sealed partial class SeriesMarkPainter : PaintMarkBase
    {
        #region ctors
        /// <summary>
        /// Create an instance of this type used for shape painting only.
        /// </summary>
        /// <param name="g"></param>
        public SeriesMarkPainter(IGraphicsEx g)
            : base()
        {
            // Sets just the graphics target, plot-only bar mode and normal highlight state; no
            // chart, scale info or attributes are assigned here.
            m_gx = g;
            m_wPaintBar = PaintBar.OnlyPlot;
            m_highlightState = HighlightState.Normal;
        }

        /// <summary>
        /// Create an instance of this type.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="g"></param>
        public SeriesMarkPainter(Chart chart, IGraphicsEx g) : this(chart, false, true)
        {
            // Chains with fDetecting false and fValidate true, so highlighting is resolved and
            // AdjustView3D runs before the graphics target is stored.
            m_gx = g;
        }

        /// <summary>
        /// fDetecting turns highlighting off, removes shadows and forces monochrome; fValidate
        /// decides whether AdjustView3D runs at the end.
        /// </summary>
        public SeriesMarkPainter(Chart chart, bool fDetecting, bool fValidate)
            : base()
        {
            // chart and thisChart refer to the same instance.
            this.chart = this.thisChart = chart;
            m_culture = thisChart.Culture;
            m_scaleInfo = thisChart.ScaleInfo;
            m_engine3D = m_scaleInfo.m_engine3D;
            m_wPaintBar = PaintBar.OnlyPlot;
            m_bDetecting = fDetecting;

            if (m_scaleInfo.m_bUseXData)
            {
                m_flags |= PaintMarkFlags.UseXData;
            }

            m_nDepth = m_scaleInfo.m_nDepth;
            m_nSideBySide = m_scaleInfo.m_nSideBySide;

            m_highlightManager = chart.Highlight;
            m_highlightState = HighlightState.Normal;

            if (fDetecting)
            {
                // In detecting mode highlighting is always off, whatever the highlight manager's
                // mode.
                m_modeHighlight = HighlightModes.None;
            }
            else
            {
                m_modeHighlight = m_highlightManager.Mode;
                if ((m_modeHighlight & HighlightModes.On) == 0)
                    m_modeHighlight = HighlightModes.None;
                else
                {
                    // One SeriesPointInfo is passed to all three resolver queries, and only its
                    // Series value is read back, after a successful series query.
                    IHighlightResolver resolver = m_highlightManager.Resolver;
                    highlightInfo = new SeriesPointInfo();

                    if (resolver.CanHighlight(HighlightType.Series, highlightInfo) != Highlightable.No)
                    {
                        m_flags |= PaintMarkFlags.HighlightSeries;
                        m_highlightedSeries = highlightInfo.Series;
                    }

                    if (resolver.CanHighlight(HighlightType.Point, highlightInfo) != Highlightable.No)
                    {
                        m_flags |= PaintMarkFlags.HighlightPoint;
                    }

                    if (resolver.CanHighlight(HighlightType.SeriesPoint, highlightInfo) != Highlightable.No)
                    {
                        m_flags |= PaintMarkFlags.HighlightMarker;
                    }
                }
            }

            // Once m_nValidated exceeds 1 after this increment, all remaining setup is skipped and
            // the attribute and 3D fields keep their current values.
            m_nValidated++;
            if (m_nValidated > 1)
                return;

            // The flag edits below are made on this clone. attributes, clonedAttributes and
            // m_attributesThis all refer to the same object.
            attributes = thisChart.GlobalAttributes.Clone();
            clonedAttributes = m_attributesThis = attributes;

            // The marker size is converted from logical to physical units and truncated to a
            // short.
            m_attributesThis.markerSize = (short)m_scaleInfo.LogicalToPhysical(m_attributesThis.markerSize);

            // An empty point-label text color falls back to the ambient ChartFont color.
            m_attributesThis.pointLabels.textColor = ResolveElementColor(ElementColor.ChartFont, attributes.pointLabels.textColor);

            m_nDepthVal = chart.View3D.Depth;
            m_rotatedView = chart.View3D.Rotated;
            m_dwTypeExVal = chart.ExtraStyle;

            multiFlags = thisChart.GlobalAttributes.multiMask;
            m_dwMultiMask = multiFlags;

            // Every gallery-property test below reads m_dwTypeProp after this call, so the call
            // must stay first.
            ApplyGalleryProp(attributes.typeProp);

            // Panes are kept only when the chart serializes them and the gallery has axes;
            // paneStates then gets one buffer per pane.
            if (chart.ShouldSerializePanes() && (m_dwTypeProp & GalleryProp.Axis) != 0)
                panes = chart.Panes;
            else
                panes = null;

            if (panes != null)
                paneStates = new PaneBuffer[panes.Count];

            // Horizontal is cleared for galleries without Horz; for a single gallery, AlwaysHorz
            // can set it again below.
            if ((m_dwTypeProp & GalleryProp.Horz) == 0)
                attributes.flags &= ~AttributesFlags.Horizontal;

            if ((m_dwTypeProp & GalleryProp.No3D) != 0)
                attributes.flags &= ~AttributesFlags.Show3DWalls;

            Attributes3D view3D = chart.View3D;
            // When a rotated view meets a No3DView gallery, a fresh enabled, unrotated engine
            // replaces it. view3D now points at the new attributes, which the shadow removal below
            // copies.
            if ((m_dwTypeProp & GalleryProp.No3DView) != 0 && m_rotatedView)
            {
                view3D = new Attributes3D(null);
                view3D.Enabled = true;
                m_engine3D = new Engine3D(view3D);
                m_rotatedView = false;
            }

            // The first matching rule wins. A flat axis gallery never clusters, and neither does a
            // NoCluster gallery. A MustCluster gallery clusters only when it is not a
            // multi-gallery axis chart and neither kind of stacking applies.
            bool isMulti = IsMulti(MultiFlag.Gallery);
            if (!IsFlag(AttributesFlags.Show3D) && (m_dwTypeProp & GalleryProp.Axis) != 0)
                attributes.flags &= ~AttributesFlags.Cluster;
            else if ((m_dwTypeProp & GalleryProp.NoCluster) != 0)
                attributes.flags &= ~AttributesFlags.Cluster;
            else if ((m_dwTypeProp & GalleryProp.MustCluster) != 0
                && !(isMulti && (m_dwTypeProp & GalleryProp.Axis) != 0)
                && attributes.stacked == Stacked.No
                && !m_scaleInfo.m_multiStacked)
                attributes.flags |= AttributesFlags.Cluster;

            // These rules apply only when the chart shows a single gallery.
            if (!isMulti)
            {
                if ((m_dwTypeProp & GalleryProp.Stacked) == 0)
                    attributes.stacked = Stacked.No;

                if ((m_dwTypeProp & GalleryProp.AlwaysHorz) != 0)
                    attributes.flags |= AttributesFlags.Horizontal;

                // A contour, and a surface shown flat, use a fixed top-down view: AngleX 90,
                // AngleY 0, no perspective, rotated. It forces 3D and clustering. The depth is
                // derived from the control width and height, but when the height is zero the
                // chart's View3D depth is kept.
                if (attributes.gallery == Gallery.Contour || (attributes.gallery == Gallery.Surface && !IsFlag(AttributesFlags.Show3D)))
                {
                    view3D = new Attributes3D(null);
                    view3D.Enabled = true;
                    view3D.AngleX = 90;
                    view3D.AngleY = 0;
                    view3D.Perspective = 0;
                    view3D.Rotated = m_rotatedView = true;
                    m_engine3D = new Engine3D(view3D);
                    attributes.flags |= AttributesFlags.Show3D | AttributesFlags.Cluster;
                    if (m_scaleInfo.m_rcControl.Height != 0)
                        m_nDepthVal = AxisFormatHelper.MulDiv(100, m_scaleInfo.m_rcControl.Width, m_scaleInfo.m_rcControl.Height);
                    isContour = true;
                }
            }

            // Without Show3D the view is never rotated, and the engine is replaced by
            // Engine3D.CreateDefault().
            if ((attributes.flags & AttributesFlags.Show3D) == 0)
            {
                m_rotatedView = false;
                m_engine3D = Engine3D.CreateDefault();
            }

            if (fDetecting)
            {
                // The shadowless copy keeps the Enabled state of whichever view3D is current; the
                // shadow multi flag is also cleared and Monochrome added.
                if (m_engine3D.Shadow != Shadow.None)
                {
                    Attributes3D attrs = view3D.CloneUnbound();
                    attrs.Shadow = Shadow.None;
                    attrs.Enabled = view3D.Enabled;
                    m_engine3D = new Engine3D(attrs);
                }
                m_dwMultiMask &= ~MultiFlag.Shadow;
                m_dwTypeExVal |= ChartStyles.Monochrome;
            }

            // AdjustView3D reads the Show3D flag and m_engine3D, so it must follow all the 3D
            // decisions above.
            if (fValidate)
                AdjustView3D();

            m_axesStyle = chart.AxesStyle;
            m_axisX = attributes.axisX;
            m_axisY = attributes.axisY;
            // hasDistance is true for a linear X axis; pointAxes is true when the X axis carries
            // PointAttr.
            hasDistance = (m_axisX.Flags & AxisFlags.NonLinear) == 0;
            pointAxes = (m_axisX.Flags & AxisFlags.PointAttr) != 0;
        }
        #endregion

        /// <summary>
        /// Runs three checks in order: license error, then serializing or empty data, then an
        /// invalid gallery. The first failure returns false, and when getMessage is set it yields
        /// that reason's text from the string table. For example, 3 series with 0 points gives the
        /// "NoData" text. A non-null license argument is formatted into the message with the chart
        /// culture.
        /// </summary>
        private bool ValidateLicense(bool getMessage, out string message)
        {
            message = null;
            if (chart.HasLicenseError)
            {
                if (getMessage)
                {
                    string licenseArg;
                    string key = chart.CheckLicense(out licenseArg);
                    message = thisChart.GetStringFromTable(key);
                    if (licenseArg != null)
                        message = string.Format(m_culture, message, licenseArg);
                }
                return false;
            }

            if (chart.IsSerializing || m_scaleInfo.m_seriesCount == 0 || m_scaleInfo.m_pointCount == 0)
            {
                if (getMessage)
                    message = thisChart.GetStringFromTable("NoData");
                return false;
            }

            if ((m_scaleInfo.m_flags & ScaleFlags.InvalidGallery) != 0)
            {
                if (getMessage)
                    message = thisChart.GetStringFromTable("GalleryInconsistency");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same checks without building a message.
        /// </summary>
        private bool ValidateLicenseSilently()
        {
            string reason;
            return ValidateLicense(false, out reason);
        }

        internal void PaintFrame(IFrame frame, out int markCount)
        {
            markCount = 0;
            string reason;
            bool isPlotOK = ValidateLicense(true, out reason);

            // The background is painted even when plotting is refused; isPlotOK is passed along.
            if (((int)m_wPaintBar & (int)PaintBar.HasDestination) != 0)
                PaintBarWithAdornment(m_wPaintBar, frame.Background, isPlotOK, frame.Origin);

            // With PaintNoChart only the background is painted.
            if (IsStyle(ChartStyles.PaintNoChart))
                return;

            // An empty or inverted chart rectangle ends the paint before the pre-paint event,
            // post-paint event, notice or watermark.
            if ((m_scaleInfo.m_rcChart.right <= m_scaleInfo.m_rcChart.left) || (m_scaleInfo.m_rcChart.bottom <= m_scaleInfo.m_rcChart.top))
                return;

            thisChart.PrepareGraphics(m_gx);
            AxisPaint ap = AxisPaint.None;
            bool hasAxis = (m_scaleInfo.m_dwTypeProp & GalleryProp.Axis) != 0;
            bool is3d = IsFlag(AttributesFlags.Show3D);
            bool axesPainted = false;
            // InitializePaint runs only when the plot is valid, and DisposeResources below runs
            // only when it did, keeping the two paired.
            bool initialized = isPlotOK ? InitializePaint(hasAxis) : false;

            string notice = chart.License.i();
            CustomPaintEventArgs cevEventArgs = new CustomPaintEventArgs(m_gx.Graphics, m_scaleInfo.m_rcControl.Width, m_scaleInfo.m_rcControl.Height);
            // If a handler sets Handled, axes and plot are skipped, but the post-paint event,
            // notice and watermark still run.
            chart.OnPrePaint(cevEventArgs);

            if (!cevEventArgs.Handled)
            {
                if (isPlotOK)
                {
                    ap = PaintAxes(is3d, hasAxis);
                    axesPainted = true;
                    if (hasAxis)
                    {
                        PaintSeriesMarkers();
                        // For example, 10 marks with a scroll position of 5 report markCount 15.
                        markCount = m_scaleInfo.m_nNumMark + m_scaleInfo.m_nScrollPos;
                    }
                    else
                        PaintSeriesLabels();
                }
                else if (chart.b(m_gx) && !chart.License.g())
                {
                    // When plotting is refused, the reason is drawn centered and the bottom notice
                    // is suppressed.
                    DrawCenteredText(chart.Font, reason);
                    notice = null;
                }
            }

            // The axis layer runs only when PaintAxes ran, and receives its collected flags.
            if (axesPainted)
                PaintAxesLayer(is3d, hasAxis, ap);

            if (initialized)
                DisposeResources();

            chart.OnPostPaint(cevEventArgs);

            if (notice != null && !chart.License.b(true))
            {
                // The notice is centered in a strip one font height tall at the control's bottom,
                // so a bottom of 400 and a height of 16 give Y 384. CurrentObject is cleared while
                // drawing and then restored.
                Font font = ((IAmbientDisplay)thisChart).AmbientFont;
                Brush brush = new SolidBrush(((IAmbientDisplay)thisChart).GetElementColor(ElementColor.Text));
                Rectangle rect = (Rectangle)m_scaleInfo.m_rcControl;
                int fontHeight = font.Height;
                rect.Y = rect.Bottom - fontHeight;
                rect.Height = fontHeight;
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                object currentObject = m_gx.CurrentObject;
                m_gx.CurrentObject = null;
                m_gx.DrawString(notice, font, brush, rect, format);
                m_gx.CurrentObject = currentObject;
                brush.Dispose();
            }

            // Drawn after everything else, so it sits on top of the plot and notice.
            if ((chart.License.d() & LicenseStatus.z) != 0)
                DrawWatermark(m_gx, chart, 0.0F);
        }

        /// <summary>
        /// Paints pane backgrounds and X axes, then their Before parts; a contour gets only Before
        /// on panes. The flags returned by both calls are combined for PaintAxesLayer. Titles and
        /// the extension PaintBefore call run even without axes or with OnlyChart.
        /// </summary>
        private AxisPaint PaintAxes(bool is3d, bool hasAxis)
        {
            AxisPaint noaxis = AxisPaint.None;
            Rectangle[] rectMargins = m_scaleInfo.GetMarginsArray();

            if (hasAxis && !IsStyle(ChartStyles.OnlyChart))
            {
                chart.Panes.PaintFrames(this, chart.PlotAreaBackground, !isContour);
                chart.AxesX.ApplyAmbient(this);

                AxisPaint panePaint = isContour
                    ? AxisPaint.Before
                    : AxisPaint.Axis | AxisPaint.Grid | AxisPaint.Labels | AxisPaint.Title | AxisPaint.CustomGrid | AxisPaint.Before;
                noaxis = chart.Panes.ResolveAxisPaint(this, rectMargins, panePaint);
                noaxis |= chart.AxesX.PaintAxes(this, rectMargins, AxisPaint.Axis | AxisPaint.Grid | AxisPaint.Labels | AxisPaint.Title | AxisPaint.CustomGrid | AxisPaint.Before);

                if (is3d && IsFlag(AttributesFlags.Cluster))
                    DrawZAxisLabels();

                DrawAxisGrids(is3d, true);
            }
            else
                noaxis = AxisPaint.None;

            if (chart.ShouldSerializeTitles())
                chart.Titles.Draw(this, rectMargins);

            if (chart.ShouldSerializeExtensions())
            {
                chart.Extensions.InvokeExtensionMethod(ExtensionId.Paint, IPaintXMethod.PaintBefore, new object[] { m_gx,
                    (Rectangle)m_scaleInfo.m_rcControl, m_scaleInfo.IsPrinting, m_scaleInfo.m_nLogX, m_scaleInfo.m_nLogY });
            }

            return noaxis;
        }

        /// <summary>
        /// Runs after the plot. It makes the second grid pass and calls the After pass only when a
        /// collected flag has After; panes get None for a contour. Real-time markers and the
        /// extension PaintAfter call come last.
        /// </summary>
        private void PaintAxesLayer(bool is3d, bool hasAxis, AxisPaint axisPaint)
        {
            if (hasAxis)
            {
                DrawAxisGrids(is3d, false);

                if ((axisPaint & AxisPaint.After) != 0)
                {
                    Rectangle[] rcMargins = m_scaleInfo.GetMarginsArray();
                    chart.AxesX.PaintAxes(this, rcMargins, axisPaint);
                    chart.Panes.ResolveAxisPaint(this, rcMargins, isContour ? AxisPaint.None : axisPaint);
                }

                DrawRealTimeMarkers();
            }

            if (chart.ShouldSerializeExtensions())
            {
                chart.Extensions.InvokeExtensionMethod(ExtensionId.Paint, IPaintXMethod.PaintAfter, new object[] { m_gx,
                    (Rectangle)m_scaleInfo.m_rcControl, m_scaleInfo.IsPrinting, m_scaleInfo.m_nLogX, m_scaleInfo.m_nLogY });
            }
        }

        /// <summary>
        /// An empty color means the ambient color for the element; any other color is returned
        /// unchanged.
        /// </summary>
        internal Color ResolveElementColor(ElementColor element, Color color)
        {
            if (color.IsEmpty)
            {
                return ((IAmbientDisplay)thisChart).GetElementColor(element);
            }
            return color;
        }

        /// <summary>
        /// Resize down
        /// </summary>
        public void AdjustView3D()
        {
            // Does nothing without Show3D.
            if (!IsFlag(AttributesFlags.Show3D))
                return;

            // The z range is widened by the wall depth on both sides. For example, a depth of 8
            // and zMax 40 give -8 to 48.
            int depth = m_scaleInfo.LogicalToPhysical(m_scaleInfo.m_wallWidth);
            m_engine3D.Resize(ref m_scaleInfo.m_rcControl, -depth, m_scaleInfo.m_zMax + depth, 1);
            // A copy of the chart rectangle gains the wall depth at the bottom when there is a
            // floor, and on the right or left side by the sign of X3DSign.
            RECT rotated = m_scaleInfo.m_rcChart;

            if (m_scaleInfo.HasFloor)
                rotated.bottom = rotated.bottom + depth;

            if (m_scaleInfo.X3DSign >= 0)
                rotated.right = rotated.right + depth;
            else
                rotated.left = rotated.left - depth;

            m_engine3D.SelectView(ref m_scaleInfo.m_rcControl, ref rotated, -depth, m_scaleInfo.m_zMax + depth);
        }
    }
}
