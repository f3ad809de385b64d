/*
 * Wraps one hit-tested series and point pair of a chart so the interaction layer can read its
 * values, run its context-menu commands, drag it to a new value and choose how it is highlighted.
 * The constructor collects up to three attribute sources in priority order, and GetAttribute and
 * SetAttribute walk those sources before falling back to chart-wide resolution or per-series
 * storage. Dragging is a fixed sequence: SetTrackInfo supplies the hit rectangle, MouseTrack
 * checks it, BeginMouseTrack records the grab offset, MouseTracking writes new values, and
 * EndMouseTrack clears the state. IsHighlight receives the SeriesPointIndex produced by
 * ContextData.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using DravoTec.WinForms.Internal.Highlight;
    using System.Drawing;
    using System.Globalization;

    /// <summary>
    /// Created for a series and point under the pointer; a series or point index of -1 means that
    /// part was not hit, and both indexes are kept unchanged for the object's lifetime.
    /// </summary>
    internal sealed class SeriesPointHitElement : IHighlightObject, IUIObjectTrack
    {
        private Chart chart;
        private IAmbient ambient;
        /// <summary>
        /// Attribute sources, most specific first: the point within its series, then the point
        /// shared by all series (series -1), then the series. Unused slots stay null at the end of
        /// the fixed array of three.
        /// </summary>
        private PointAttributes[] attributes;
        private int seriesIndex;
        private int pointIndex;
        private HitType hitType;
        /// <summary>
        /// Passed unchanged to the SeriesPointResolver built in IsHighlight and not read anywhere
        /// else.
        /// </summary>
        private bool flag;
        private GalleryProp galleryProp;
        private int markerSize;
        /// <summary>
        /// Area where a drag may start. It stays empty until SetTrackInfo runs and is emptied again
        /// by EndMouseTrack, so MouseTrack returns false outside that window.
        /// </summary>
        private Rectangle trackRect;
        /// <summary>
        /// Gap between the pointer's axis value and the point's value at grab time; subtracting it
        /// while dragging stops the point jumping onto the cursor.
        /// </summary>
        private double yOffset;
        private double xOffset;

        public SeriesPointHitElement(Chart chart, int series, int point, bool onPoint, bool flag)
        {
            this.ambient = chart;
            this.chart = chart;
            SeriesAttributesCollection seriesAttributess = chart.Series;
            PointAttributesCollection pointAttributess = chart.Points;
            this.seriesIndex = series;
            this.pointIndex = point;
            // Point means the hit landed on the point itself; Between means it landed on the span
            // joining points.
            this.hitType = (onPoint) ? HitType.Point : HitType.Between;
            this.flag = flag;
            if (pointAttributess != null || seriesAttributess != null)
            {
                int num = 0;
                // Example: series 2, point 5, both collections present gives [point (2,5), point
                // (-1,5), series 2]. With series -1 it gives [point (-1,5), null, null], and with
                // point -1 it gives [series 2, null, null]. If both collections are null the array
                // is never created.
                this.attributes = new PointAttributes[3];
                if (pointAttributess != null && point != -1)
                {
                    if (series != -1)
                    {
                        this.attributes[num++] = pointAttributess.GetAttributesAt(series, point);
                    }
                    this.attributes[num++] = pointAttributess.GetAttributesAt(-1, point);
                }
                if (seriesAttributess != null && series != -1)
                {
                    this.attributes[num++] = seriesAttributess.GetSeriesAt(series);
                }
            }
        }

        /// <summary>
        /// Does nothing when no chart is attached.
        /// </summary>
        private void Repaint(RepaintFlags flags)
        {
            if (this.chart != null)
            {
                this.chart.RePaint(flags);
            }
        }

        /// <summary>
        /// Returns the first value explicitly set on a source, in priority order, because
        /// GetAttribute(code, false) yields null for values that were not set there. When no source
        /// holds one, the chart-wide resolver computes the value from the series and point indexes,
        /// with this element as context.
        /// </summary>
        public object GetAttribute(AttributeCode code)
        {
            object obj = null;
            if (this.attributes != null)
            {
                PointAttributes[] pointAttributesArray = this.attributes;
                for (int i = 0; i < pointAttributesArray.Length; i++)
                {
                    PointAttributes pointAttributes = pointAttributesArray[i];
                    if (pointAttributes != null && ((obj = pointAttributes.GetAttribute(code, false)) != null))
                    {
                        return obj;
                    }
                }
            }
            return this.chart.AllSeries.ResolveAttribute(code, this.seriesIndex, this.pointIndex, this);
        }

        /// <summary>
        /// Writes back to the first source that already holds an explicit value, so an override
        /// stays at the level where it was defined, and repaints data and legend. Otherwise Color
        /// goes to the point when each bar is colored separately and to the series if not. Every
        /// other attribute goes to the series, so the indexes used there must be valid.
        /// </summary>
        private void SetAttribute(AttributeCode code, object value)
        {
            if (this.attributes != null)
            {
                PointAttributes[] pointAttributesArray = this.attributes;
                for (int i = 0; i < pointAttributesArray.Length; i++)
                {
                    PointAttributes pointAttributes = pointAttributesArray[i];
                    if (pointAttributes != null && (pointAttributes.GetAttribute(code, false) != null))
                    {
                        pointAttributes.SetAttribute(code, value);
                        this.Repaint(RepaintFlags.DataChanged | RepaintFlags.LegendChanged);
                        return;
                    }
                }
            }
            switch (code)
            {
                case AttributeCode.Color:
                    if (this.chart.AllSeries.UsesEachBarColoring())
                    {
                        this.chart.Points[-1, this.pointIndex].Color = (Color) value;
                    }
                    else
                    {
                        this.chart.Series[this.seriesIndex].Color = (Color) value;
                    }
                    break;

                default:
                    this.chart.Series[this.seriesIndex].SetAttribute(code, value);
                    break;
            }
        }

        HitType IHitTestElement.HitType
        {
            get
            {
                return this.hitType;
            }
        }

        object IHitTestElement.ContextData
        {
            get
            {
                // A new value is built on every call. IsHighlight casts its data argument back to
                // this type.
                return new SeriesPointIndex(this.seriesIndex, this.pointIndex);
            }
        }

        /// <summary>
        /// Refreshes command state just before the menu opens. The cast requires the resolved
        /// PointLabels_Visible attribute to be a bool, because unboxing null throws.
        /// </summary>
        int IUIObject.GetCommandMenu()
        {
            this.ambient.GetCommand(CommandId.Gallery).Enabled = this.ambient.ScaleInfo.IsChangeAllowed(AllowChanges.SeriesGallery);
            this.ambient.GetCommand(CommandId.PointLabels).Checked = (bool) this.GetAttribute(AttributeCode.PointLabels_Visible);
            return 0x21;
        }

        /// <summary>
        /// Unknown value kinds return null. The Color and Link casts fail if the resolved attribute
        /// is missing or has another type.
        /// </summary>
        object IUIObject.GetValue(UIValue value)
        {
            switch (value)
            {
                case UIValue.A_SERIES:
                    return this.seriesIndex;

                case UIValue.BI_POINT:
                    return this.pointIndex;

                case UIValue.A_LEGENDMARK_COLOR:
                    return (Color) this.GetAttribute(AttributeCode.Color);

                case UIValue.A_LINK:
                    return (Link) this.GetAttribute(AttributeCode.Link);
            }
            return null;
        }

        string IUIObject.GetString(UIString kind)
        {
            switch (kind)
            {
                case UIString.Title:
                    // A title exists only when both a series and a point were hit; it is built
                    // from the chart's tooltip format for this hit type.
                    if (this.seriesIndex < 0)
                    {
                        return null;
                    }
                    if (this.pointIndex >= 0)
                    {
                        return this.chart.GetInfo(this.chart.ToolTipFormat, this.hitType, this.seriesIndex, this.pointIndex, GetInfoStringFlag.Title);
                    }
                    return null;

                case UIString.Description:
                    // Example: series 2, point 5 gives "P,2,5". The invariant culture keeps the
                    // digits independent of the user's locale.
                    return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", new object[] { 'P', this.seriesIndex, this.pointIndex });
            }
            return null;
        }

        /// <summary>
        /// Every recognised command returns early. Any other id sets bContinue so the event passes
        /// to the next handler.
        /// </summary>
        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs args, ref bool handled)
        {
            Color color;
            CommandId id = (CommandId) args.nID;
            switch (id)
            {
                case CommandId.Gallery:
                    // The gallery change runs only when nNotify is zero; other notifications are
                    // swallowed without setting bContinue.
                    if (args.nNotify == 0)
                    {
                        this.chart.ApplyGalleryCommand(this.seriesIndex, args.nID2);
                    }
                    return;

                case CommandId.PointLabels:
                    this.SetAttribute(AttributeCode.PointLabels_Visible, !(bool) this.GetAttribute(AttributeCode.PointLabels_Visible));
                    return;

                case CommandId.Color:
                    color = (Color) this.GetAttribute(AttributeCode.Color);
                    // Color.FromArgb(alpha, baseColor) keeps the current alpha and takes the RGB
                    // of palette entry nID2. Example: a half-transparent series (alpha 128)
                    // picking red becomes red at alpha 128.
                    this.SetAttribute(AttributeCode.Color, Color.FromArgb(color.A, this.ambient.GetPaletteColor(args.nID2)));
                    return;

                case CommandId.TextColor:
                    color = (Color) this.GetAttribute(AttributeCode.PointLabels_TextColor);
                    this.SetAttribute(AttributeCode.PointLabels_TextColor, Color.FromArgb(color.A, this.ambient.GetPaletteColor(args.nID2)));
                    return;

                case CommandId.Options:
                    // handled is cleared before the properties dialog opens for this element.
                    handled = false;
                    this.ambient.ShowPropertiesDialog(this, 1);
                    return;

                case CommandId.Font:
                {
                    Font oldFont = (Font) this.GetAttribute(AttributeCode.PointLabels_Font);
                    Font font2 = AxisFormatHelper.QueryFont(oldFont, ref handled);
                    // Font does not overload the inequality operator, so this compares references:
                    // the attribute is written only when the helper returns a different instance.
                    if (font2 != oldFont)
                    {
                        this.SetAttribute(AttributeCode.PointLabels_Font, font2);
                    }
                    return;
                }
                case CommandId.BringSeriesToFront:
                    this.chart.Series[this.seriesIndex].BringToFront();
                    return;

                case CommandId.SendSeriesToBack:
                    this.chart.Series[this.seriesIndex].SendToBack();
                    return;

                case CommandId.Line:
                    this.chart.ApplyGalleryCommand(this.seriesIndex, 0x7329 + args.nID2);
                    return;
            }
            args.bContinue = true;
        }

        /// <summary>
        /// Must run before MouseTrack; until it does, trackRect is empty and no drag can start.
        /// </summary>
        public void SetTrackInfo(System.Drawing.Rectangle rect, GalleryProp prop, int markerSize)
        {
            this.trackRect = rect;
            this.galleryProp = prop;
            this.markerSize = markerSize;
        }

        bool IUIObject.MouseTrack(int x, int y)
        {
            ScaleInfoBase scaleInfo = this.ambient.ScaleInfo;
            // A drag starts only when all of these hold: the raw and working data compare equal,
            // the gallery has axes, the scale allows dragging, and the pointer lies inside
            // trackRect.
            return (((scaleInfo.m_dataRaw == scaleInfo.m_data) && ((this.galleryProp & GalleryProp.Axis) != GalleryProp.None)) && scaleInfo.IsChangeAllowed(AllowChanges.AllowDrag) && this.trackRect.Contains(x, y));
        }

        UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int y)
        {
            ScaleInfoBase scaleInfo = this.ambient.ScaleInfo;
            // Horizontal charts pass the pixel pair through the same by-reference helper that
            // MouseTracking uses, so both methods map pixels to axes in the same way.
            if (scaleInfo.m_bHorizontal)
            {
                AxisFormatHelper.Swap(ref x, ref y);
            }
            AxisX xAxis;
            AxisY yAxis;
            this.ambient.GetSeriesAxes(this.seriesIndex, out xAxis, out yAxis);
            double f = xAxis.PixelToValue(scaleInfo, x);
            double num2 = yAxis.PixelToValue(scaleInfo, y);
            // Example on a linear Y axis: grabbing at value 10.4 a point worth 10 gives yOffset
            // 0.4, and a pointer later at 12.4 then stores 12.0. On a log axis the offset is 0, so
            // the point follows the pointer's value exactly.
            if (yAxis.LogBase == 0.0)
            {
                this.yOffset = num2 - scaleInfo.m_data.Y[this.seriesIndex, this.pointIndex];
            }
            else
            {
                this.yOffset = 0.0;
            }
            // xOffset is set only when X data is used; otherwise it keeps its earlier value, which
            // starts at 0.
            if (scaleInfo.m_bUseXData)
            {
                if (xAxis.LogBase == 0.0)
                {
                    this.xOffset = f - scaleInfo.m_data.X[this.seriesIndex, this.pointIndex];
                }
                else
                {
                    this.xOffset = 0.0;
                }
            }
            this.chart.AllSeries.PointLabelOrganizer.BeginTracking();
            // The direction returned depends on the same flags used for the offsets: both axes
            // when X values are stored, otherwise the single axis the values run along.
            if (scaleInfo.m_bUseXData)
            {
                return UITrackDirection.Both;
            }
            if (scaleInfo.m_bHorizontal)
            {
                return UITrackDirection.XOnly;
            }
            return UITrackDirection.YOnly;
        }

        void IUIObjectTrack.MouseTracking(int x, int y)
        {
            ScaleInfoBase scaleInfo = this.ambient.ScaleInfo;
            if (scaleInfo.m_bHorizontal)
            {
                AxisFormatHelper.Swap(ref x, ref y);
            }
            AxisX xAxis;
            AxisY yAxis;
            string str;
            this.ambient.GetSeriesAxes(this.seriesIndex, out xAxis, out yAxis);
            double f = xAxis.PixelToValue(scaleInfo, x) - this.xOffset;
            double num2 = yAxis.PixelToValue(scaleInfo, y) - this.yOffset;
            CultureInfo culture = this.ambient.Culture;
            // Each new value is first raised as text in the ambient culture. A handler that sets
            // Handled vetoes the write, and the stored value is read back instead.
            PointLabelEventArgs labelEventArgs = new PointLabelEventArgs(num2.ToString(culture), this.seriesIndex, this.pointIndex, yAxis);
            this.chart.OnDataChangedByUser(labelEventArgs);
            bool changed = false;
            // Suspending updates lets the Y and X writes take effect together when ResumeUpdate is
            // called.
            scaleInfo.m_data.SuspendUpdate();
            if (labelEventArgs.Handled)
            {
                num2 = scaleInfo.m_data.Y[this.seriesIndex, this.pointIndex];
            }
            else
            {
                scaleInfo.m_data.Y[this.seriesIndex, this.pointIndex] = num2;
                changed = true;
            }
            if (scaleInfo.m_bUseXData)
            {
                labelEventArgs = new PointLabelEventArgs(f.ToString(culture), this.seriesIndex, this.pointIndex, xAxis);
                this.chart.OnDataChangedByUser(labelEventArgs);
                if (labelEventArgs.Handled)
                {
                    f = scaleInfo.m_data.X[this.seriesIndex, this.pointIndex];
                }
                else
                {
                    scaleInfo.m_data.X[this.seriesIndex, this.pointIndex] = f;
                    changed = true;
                }
            }
            scaleInfo.m_data.ResumeUpdate();
            // When both values were vetoed, the method returns without a tooltip or a repaint.
            if (!changed)
            {
                return;
            }
            if (scaleInfo.IsStyle(ChartStyles.ToolTips))
            {
                if (scaleInfo.m_bUseXData)
                {
                    str = string.Format(culture, "{0},{1}", new object[] { xAxis.GetActiveFormat().FormatNumber(f), yAxis.GetActiveFormat().FormatNumber(num2) });
                }
                else
                {
                    str = yAxis.GetActiveFormat().FormatNumber(num2);
                }
                this.chart.DrawWindow.ShowTip(str);
            }
            // Moving X values can shift the scale, so the whole chart is repainted.
            if (scaleInfo.m_bUseXData)
            {
                this.Repaint(RepaintFlags.DataChanged | RepaintFlags.ScaleChanged);
                return;
            }
            ((IDataAmbient) this.ambient).InvalidatePoint(this.pointIndex, this.galleryProp, ((this.galleryProp & GalleryProp.Connected) != GalleryProp.None) && (this.pointIndex != scaleInfo.m_nScrollPos), false, ((this.galleryProp & GalleryProp.Marker) != GalleryProp.None) ? this.markerSize : 0);
        }

        /// <summary>
        /// Hides the tooltip shown during tracking and empties trackRect, so a new drag needs
        /// another SetTrackInfo call.
        /// </summary>
        void IUIObjectTrack.EndMouseTrack(int x, int y)
        {
            ScaleInfoBase scaleInfo = this.ambient.ScaleInfo;
            if (scaleInfo.IsStyle(ChartStyles.ToolTips))
            {
                this.chart.DrawWindow.HideTip();
            }
            this.trackRect = Rectangle.Empty;
            this.chart.AllSeries.PointLabelOrganizer.EndTracking();
        }

        /// <summary>
        /// data must be the SeriesPointIndex from ContextData. Explicit point attributes take
        /// precedence when the chart stores points and highlighting does not ignore them. A
        /// resolver that is already set, whether by this method or by the caller, ends the method
        /// with true.
        /// </summary>
        bool IHighlightObject.IsHighlight(Chart chart, object data, HighlightEventArgs args)
        {
            int series;
            int point;
            SeriesPointIndex index = (SeriesPointIndex) data;
            series = index.series;
            point = index.point;
            if (this.chart.ShouldSerializePoint() && !this.chart.Highlight.IgnorePointAttributes)
            {
                PointAttributes attributes = this.chart.Points.GetAttributesAt(series, point);
                if (attributes != null)
                {
                    args.Resolver = new PointAttributesResolver(this.chart, attributes);
                }
            }
            if (args.Resolver != null)
            {
                return true;
            }
            Pane pane = null;
            ScaleInfoBase scaleInfo = this.ambient.ScaleInfo;
            // Single-series galleries, a series count within the limit given by AllSeries, or a
            // miss on the series highlight the point across every series, applied immediately.
            if (((scaleInfo.m_dwTypeProp & GalleryProp.OneSeries) != GalleryProp.None) || (scaleInfo.m_seriesCount <= this.chart.AllSeries.RequiredSeries) || (series < 0))
            {
                args.Mode = HighlightModes.Immediate;
                series = -1;
            }
            else if (scaleInfo.m_paneInfo == null)
            {
                if (scaleInfo.IsFlag(AttributesFlags.EachBar))
                {
                    series = -1;
                }
                else
                {
                    point = -1;
                }
            }
            else
            {
                pane = this.chart.Series[series].Pane;
                // A pane holding one series highlights the point across series. Example: a pane
                // with 3 series, no each-bar flag, hit series 1 point 4 gives series 1 with point
                // -1.
                if (scaleInfo.m_paneInfo[pane.Index].seriesCount == 1)
                {
                    series = -1;
                }
                else if (scaleInfo.IsFlag(AttributesFlags.EachBar))
                {
                    series = -1;
                }
                else
                {
                    point = -1;
                }
            }
            // The original point index is always passed, even when point was widened to -1;
            // Between hits are marked by the Between flag.
            args.Resolver = new SeriesPointResolver(this.chart, series, point, pane, this.hitType == HitType.Between, this.flag, index.point);
            return true;
        }

        public int GetSeriesIndex()
        {
            return this.seriesIndex;
        }

        public int GetPointIndex()
        {
            return this.pointIndex;
        }
    }
}
