/*
 * Holds one chart axis: its scale range, the visible scroll or zoom window, label and step
 * settings, and lazily created gridline and section collections. SetScrollView clamps a requested
 * window to the validated range and stores it. Zoom and ZoomOff save and restore the origin around
 * it. IPersistable.Serialize reads or writes each group of settings only when the caller's
 * FileContents bit for it is set. At paint time, PaintAxis runs the range, tick-source, layout,
 * pixel-scale and scroll-bar steps in a fixed order, and CreateTickSource chooses which sampler
 * produces the tick positions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
    /// <summary>Represents a chart axis.</summary>
    /// <remarks>Properties of this class define the position and visual style of a chart axis.</remarks>
    /// <seealso cref="LabelCollection"/>
    public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
    {
        #region Public Properties

        /// <summary>Gets or sets custom step values of the axis.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double[] CustomSteps
        {
            get { return this.tickPositions; }
            set
            {
                // A null value means no custom steps, which lets CreateTickSource fall back to
                // computed ticks. A non-null value is copied, so later changes to the caller's
                // array do not reach the axis.
                if (value == null) this.tickPositions = null;
                else
                {
                    this.tickPositions = new double[value.Length];
                    value.CopyTo(this.tickPositions, 0);
                }
                Repaint(RepaintFlags.Data | RepaintFlags.Plots);
            }
        }

        /// <summary>Gets or sets the line spacing of the axis labels.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double LineSpacing
        {
            get { return this.labelSpacing; }
            // The repaint reuses the axis's pending repaintFlags and adds Plots, so flags already
            // pending are kept.
            set { this.labelSpacing = value; Repaint(repaintFlags | RepaintFlags.Plots); }
        }

        /// <summary>Gets or sets the maximum size of the axis labels, as a percentage.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxSizePercentage
        {
            get { return this.maxLabelLines; }
            set { this.maxLabelLines = value; Repaint(repaintFlags | RepaintFlags.Plots); }
        }

        /// <summary>Gets or sets how axis labels are trimmed.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringTrimming LabelTrimming
        {
            get { return this.labelTrimming; }
            set { this.labelTrimming = value; Repaint(RepaintFlags.Plots); }
        }

        /// <summary>Gets the custom grid lines of the axis.</summary>
        [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.2893.24841", typeof(UITypeEditor))]
        [EldevexDescription("Axis.CustomGridLines")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CustomGridLineCollection CustomGridLines
        {
            get
            {
                // The collection is created on first read and bound to the current Ambient. The
                // ShouldSerialize methods test the field rather than this property, so checking
                // them never creates it.
                if (this.customGridLines == null)
                    this.customGridLines = new CustomGridLineCollection(Ambient, this);
                return this.customGridLines;
            }
        }

        /// <summary>Gets the sections of the axis.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.2893.24841", typeof(UITypeEditor))]
        [EldevexDescription("Axis.Sections")]
        public AxisSectionCollection Sections
        {
            get
            {
                if (this.sections == null)
                    this.sections = new AxisSectionCollection(Ambient, this);
                return this.sections;
            }
        }
        #endregion

        /// <summary>
        /// Sets the visible range of the axis.
        /// </summary>
        public void SetScrollView(double min, double max)
        {
            ScaleInfoBase sci;
            // Scale info is refreshed without a graphics context, so the UseXData flag tested next
            // is current.
            Ambient.UpdateScaleInfo(null, false, Rectangle.Empty);
            sci = Ambient.ScaleInfo;
            // A first axis that is not a Y axis and has no X data is indexed by point, so the
            // window is widened by half a unit on each side. For example, points 0 to 9 become
            // -0.5 to 9.5, which puts each point in the middle of its slot.
            if (IsFirstAndNotY(sci.m_bUseXData))
            {
                min -= 0.5;
                max += 0.5;
            }
            // A reversed validated range takes this branch, and so does the unset state from the
            // constructor (minimum double.MaxValue, maximum double.MinValue). Here the request is
            // widened, and the call returns early unless min still exceeds max afterward.
            if (minimumValue > maximumValue)
            {
                min = Math.Min(min, minimumValue);
                max = Math.Max(max, maximumValue);
                if (min <= max) return;
            }
            else
            {
                // The request is clipped to the validated range. With a range of 0 to 10, a
                // request of -2 to 5 becomes 0 to 5. A request of 12 to 15 becomes 12 to 10, so
                // the call returns and leaves the view unchanged.
                min = Math.Max(min, minimumValue);
                max = Math.Min(max, maximumValue);
                if (min >= max) return;
            }
            // Both ends pass through ToLogScale before they are stored. The origin is reset to 0
            // and the layout is marked valid.
            visibleMinimum = ToLogScale(min);
            visibleMaximum = ToLogScale(max);
            logicalOrigin = 0;
            isLayoutValid = true;
            RepaintFlags flags = RepaintFlags.Data | RepaintFlags.Plots;
            // The legend is repainted only for the first non-Y axis that shows in the legend, and
            // only by delegation.
            if (IsFirstAndNotY() && ((ILegendItemCollection)this).ShowInLegend)
                flags |= RepaintFlags.Legend | RepaintFlags.DelegateOnly;
            Repaint(flags);
        }

        /// <summary>
        /// Gets the visible range of the axis.
        /// </summary>
        public void GetScrollView(out double min, out double max)
        {
            this.GetRange(out min, out max, false);
            // This reverses the half-unit widening applied by SetScrollView, so a stored view of
            // -0.5 to 9.5 reads back as 0 to 9. Here the test matches the one in SetScrollView.
            if (IsFirstAndNotY(Ambient.ScaleInfo.UseXData))
            {
                // Adjust to convert to index values
                min = min + 0.5;
                max = max - 0.5;
            }
        }

        #region Scrolling and zooming

        /// <summary>Invoking this method scales the chart to a range between the min. and max. values specified.</summary>
        public void Zoom(double min, double max)
        {
            // Only the first Zoom saves logicalOrigin into labelOffset. Later zooms keep that
            // saved value, so ZoomOff always returns to the state before zooming began.
            if (!isScrollEnabled)
            {
                isScrollEnabled = true;
                labelOffset = logicalOrigin;
            }
            // CalculateVisibleRange runs after SetScrollView, so it sees the newly stored view.
            SetScrollView(min, max);
            CalculateVisibleRange();
        }

        /// <summary>Invoking this method scales the chart back to the default display they had before <see cref="Zoom"/> is called.</summary>
        public void ZoomOff()
        {
            // Without a prior Zoom there is nothing saved to restore, so the call does nothing.
            if (!isScrollEnabled)
                return;

            // The origin saved by Zoom is restored and a scroll view not painted yet is dropped. A
            // Scroll repaint is added only for the first non-Y axis.
            logicalOrigin = labelOffset;
            isScrollEnabled = isLayoutValid = false;
            RepaintFlags bx = RepaintFlags.Data | RepaintFlags.Plots | RepaintFlags.Volatile;
            if (this.IsFirstAndNotY())
                bx |= RepaintFlags.Scroll;
            Repaint(bx);
        }

        #endregion

        #region Serialization
        /// <summary>
        /// These ShouldSerialize methods follow the Windows Forms designer convention: the designer
        /// writes a property only when its method returns true. Label angle and staggering are
        /// skipped when AutoLabelLayout is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFont() { return !ambientFont.IsFromAmbient; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLabelAngle() { return angleDegrees != 0 && !HasStyle(AxisStyles.AutoLabelLayout); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeStaggered() { return Staggered && !HasStyle(AxisStyles.AutoLabelLayout); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSections()
        {
            // Empty or never-created collections are not written. When an Ambient exists and
            // reports extensions, they are not written either.
            if (sections == null || sections.Count <= 0)
                return false;
            if (Ambient == null)
                return true;
            return !Ambient.HasExtensions;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeCustomGridLines()
        {
            if (customGridLines == null || customGridLines.Count == 0)
                return false;
            if (Ambient == null)
                return true;
            return !Ambient.HasExtensions;
        }

        void IPersistable.Serialize(bool writeMode, IPersistBase ibase)
        {
            // The FileContents bits decide which groups below are read or written. The incoming
            // axisStyles are kept in skipClasses so that the Hide bit can be restored when the
            // Scale group is absent.
            FileContents skipFlags = (FileContents)ibase.FileContents;
            AxisStyles skipClasses = axisStyles;
            ibase.Serialize("Index", ref axisIndex, axisIndex);

            if ((skipFlags & FileContents.General) != 0)
            {
                axisStyles = (AxisStyles)ibase.Serialize("Style", axisStyles, AxisStyles.Default);
                // Under the Compact flag, each separate boolean property is folded into one bit of the
                // style value in turn, and the result is cast back to AxisStyles.
                if ((ibase.Flags & PersFlags.Compact) != 0)
                {
                    uint l = (uint)axisStyles;
                    l = AxisFormatHelper.SerializeFlag(ibase, "AutoScale", l, (uint)AxisStyles.AutoScale, true, true);
                    l = AxisFormatHelper.SerializeFlag(ibase, "Notify", l, (uint)AxisStyles.Notify, false, true);
                    l = AxisFormatHelper.SerializeFlag(ibase, "Visible", l, (uint)AxisStyles.Hide, true, false); // inversed flag
                    l = AxisFormatHelper.SerializeFlag(ibase, "ForceZero", l, (uint)AxisStyles.ForceZero, true, true);
                    l = AxisFormatHelper.SerializeFlag(ibase, "Staggered", l, (uint)AxisStyles.Staggered, false, true);
                    l = AxisFormatHelper.SerializeFlag(ibase, "Inverted", l, (uint)AxisStyles.Invert, false, true);
                    axisStyles = (AxisStyles)l;
                }

                this.valueFormat = (ValueFormat)ibase.Serialize("LabelsFormat", this.valueFormat, "ValueFormat", ObjFlags.None);
                this.labelFormat = (ValueFormat)ibase.Serialize("DataFormat", this.labelFormat, "ValueFormat", ObjFlags.None);
                ibase.Serialize("LogBase", ref stepSize, 0d);
                ibase.Serialize("LabelAngle", ref this.angleDegrees, 0);
                SerializeSectionBase(ibase);
                ibase.Serialize("FirstLabel", ref this.lastWidth, 0);
                tickLine = (Line)ibase.Serialize("Line", tickLine, "Line", ObjFlags.NotNull);

                // The default position depends on the axis index: Auto for the first axis and Tick
                // otherwise, matching the constructor's main argument.
                axisPosition = (AxisPosition)ibase.Serialize("Position", axisPosition, this.IsFirstIndex() ? AxisPosition.Auto : AxisPosition.Tick);
                ibase.Serialize("Separation", ref this.groupIndex, 4);
                ibase.Serialize("LineSpacing", ref this.labelSpacing, 1.5);
                // These two settings are read or written only for file version 5 and later. Older
                // files keep the current values.
                if (ibase.FileVersion >= 5)
                {
                    ibase.Serialize("MaxSizePercentage", ref this.maxLabelLines, 100);
                    this.labelTrimming = (StringTrimming)ibase.Serialize("LabelTrimming", this.labelTrimming, StringTrimming.None);
                }
            }
            if ((skipFlags & FileContents.Text) != 0)
            {
                this.customLabels = (ILabelCollection)ibase.Serialize("Labels", this.customLabels, "LabelCollection", ObjFlags.Collection);
                this.majorLabels = (ILabelCollection)ibase.Serialize("KeyLabels", this.majorLabels, "LabelCollection", ObjFlags.Collection);
                // While seeking, these fixups are skipped. Otherwise the loaded label collections
                // are told whether to take values from data, which is true only for the first
                // non-Y axis.
                if (!writeMode)
                {
                    if (this.customLabels != null)
                        ((LabelCollection)this.customLabels).UseData = this.IsFirstAndNotY();
                    if (this.majorLabels != null)
                        ((LabelCollection)this.majorLabels).UseData = this.IsFirstAndNotY();
                }
            }
            if ((skipFlags & FileContents.Fonts) != 0)
            {
                ambientFont.Serialize("Font", ibase);
            }
            if ((skipFlags & FileContents.Scale) != 0)
            {
                // With AutoScale on, the current values are the defaults. With it off, the
                // defaults are the double.MaxValue and double.MinValue sentinels that the
                // constructor uses for an unset range.
                if ((axisStyles & AxisStyles.AutoScale) != 0)
                {
                    ibase.Serialize("Min", ref valueRange, valueRange);
                    ibase.Serialize("Max", ref scaleOrigin, scaleOrigin);
                }
                else
                {
                    ibase.Serialize("Min", ref valueRange, double.MaxValue);
                    ibase.Serialize("Max", ref scaleOrigin, double.MinValue);
                }
                ibase.Serialize("Step", ref minimumStep, minimumStep >= 0 ? 0 : minimumStep);
                ibase.Serialize("MinorStep", ref stepBase, stepBase >= 0 ? 0 : stepBase);
                ibase.Serialize("ScaleUnit", ref tickOffset, 1d);
                ibase.Serialize("LabelValue", ref pixelsPerUnit, 1d);
                ibase.Serialize("PixelsPerUnit", ref logicalOrigin, 0d);
                // Under the Compact flag, an empty array is placed here before the CustomSteps entry
                // is processed when no steps exist and the call is not seeking.
                if (!writeMode && tickPositions == null && (ibase.Flags & PersFlags.Compact) != 0)
                {
                    tickPositions = new double[0];
                }
                this.tickPositions = (double[])ibase.Serialize("CustomSteps", this.tickPositions, string.Empty, ObjFlags.Array);
                if (tickPositions != null)
                {
                    // An empty array is turned back into null, so afterward null is the only form
                    // that means no custom steps.
                    if (tickPositions.Length == 0) tickPositions = null;
                }
            }
            else if (!writeMode)
            {
                // When scale settings are not in the stream, the Hide bit the stream may have set
                // in the General group is replaced by the value saved before loading.
                axisStyles &= ~AxisStyles.Hide;
                axisStyles |= skipClasses & AxisStyles.Hide;
            }
            // These fields carry the Zoom state: whether zoom is on and the origin saved by the
            // first Zoom call.
            if ((skipFlags & FileContents.ScrollZoomInfo) != 0)
            {
                ibase.Serialize("ScrollPosition", ref scrollBarPosition, 0);
                ibase.Serialize("Zoomed", ref isScrollEnabled, false);
                ibase.Serialize("PixelsPerUnitBeforeZoom", ref labelOffset, 0d);
            }
            if ((skipFlags & FileContents.Titles) != 0)
            {
                this.axisTitle = (Title)ibase.Serialize("Title", this.axisTitle, "Title", ObjFlags.None);
                // A title the load created gets the axis' ambient, for its font, and the axis as owner.
                if (!writeMode && Ambient != null)
                    AmbientUtils.SetAmbient(this, Ambient);
            }
            if ((skipFlags & FileContents.AxisSections) != 0)
            {
                this.sections = (AxisSectionCollection)ibase.Serialize("Sections", this.sections, "AxisSectionCollection", ObjFlags.Collection);
                // Loaded collections are given a back-reference to this axis, which the serializer
                // itself does not set.
                if (!writeMode)
                {
                    if (this.sections != null)
                        this.sections.Axis = this;
                }
            }
            if ((skipFlags & FileContents.CustomGridLines) != 0)
            {
                this.customGridLines = (CustomGridLineCollection)ibase.Serialize("CustomGridlines", this.customGridLines, "CustomGridLineCollection", ObjFlags.Collection);
                if (!writeMode)
                {
                    if (this.customGridLines != null)
                        this.customGridLines.Axis = this;
                }
            }
        }
        #endregion

        internal Axis(bool vertical, bool main)
        {
            isYAxis = vertical;
            valueFormat = new ValueFormat(Ambient);
            tickOffset = pixelsPerUnit = 1d;
            axisStyles = AxisStyles.Default;
            // Minimum starts at double.MaxValue and maximum at double.MinValue, so the range reads
            // as unset until validation replaces them. SetScrollView treats this reversed state
            // specially.
            minimumValue = valueRange = double.MaxValue;
            maximumValue = scaleOrigin = double.MinValue;
            zoomStart = 1d;
            groupIndex = 4;
            axisPosition = main ? AxisPosition.Auto : AxisPosition.Tick;
            ambientFont = new AmbientFont();
            tickLine = new Line(ElementColor.AxisLine);
            axisIndex = -1;
            this.labelSpacing = 1.5;
            this.contextValue = double.NaN;
            this.maxLabelLines = 100;
            this.labelTrimming = StringTrimming.None;
        }

        void IDisposable.Dispose()
        {
            // This releases labels, sections, gridlines, the font, the scroll bar and the title.
            ResetLabels();
            this.DisposeSections();
            this.DisposeCustomGridLines();
            AxisFormatHelper.DisposeObject(this.axisTitle);
            ambientFont.Dispose();
            AxisFormatHelper.DisposeObject(scrollBar);
            AxisFormatHelper.DisposeObject(axisTitle);
        }

        void IRequiresAmbient.SetAmbient(IAmbient m)
        {
            // The new Ambient is passed on to every child object the axis holds, and the title's
            // owner is then set back to this axis.
            this.SetAmbient(m);
            AmbientUtils.SetAmbient(customGridLines, m);
            AmbientUtils.SetAmbient(customLabels, m);
            AmbientUtils.SetAmbient(majorLabels, m);
            AmbientUtils.SetAmbient(axisTitle, m);
            AmbientUtils.SetAmbient(tickLine, m);
            AmbientUtils.SetAmbient(valueFormat, m);
            AmbientUtils.SetAmbient(labelFormat, m);
            AmbientUtils.SetAmbient(sections, m);
            if (axisTitle != null)
                axisTitle.Owner = this;
        }

        void IRequiresIndex.SetIndex(int index)
        {
            axisIndex = index;
        }

        private bool HasStyle(AxisStyles style) { return ((axisStyles & style) != 0); }
        private void SetStyle(AxisStyles style, bool value) { if (value) axisStyles |= style; else axisStyles &= ~style; }
        internal void DisposeCustomGridLines() { if (customGridLines != null) { customGridLines.Dispose(); customGridLines = null; } }

        /// <exclude />
        protected double MinValidated { get { return this.minimumValue; } set { minimumValue = value; } }
        /// <exclude />
        protected double MaxValidated { get { return this.maximumValue; } set { maximumValue = value; } }
        /// <exclude />
        protected double MinView { get { return this.visibleMinimum; } set { visibleMinimum = value; } }
        /// <exclude />
        protected double MaxView { get { return this.visibleMaximum; } set { visibleMaximum = value; } }
        /// <exclude />
        protected double CalculatedPixelsPerUnit { get { return this.zoomStart; } set { zoomStart = value; } }
        /// <exclude />
        protected int PaneOffsetFromMin { get { return this.leftPadding; } }
        /// <exclude />
        protected void UpdateScrollSize(int value) { scrollMode = value; }

        internal void PaintAxis(ScaleInfoBase scaleInfo, IGraphicsEx graphics, int width, int height, int paddingStart, int paddingEnd)
        {
            // The steps run in order: range, title docking, tick source, then padding. The tick
            // source is rebuilt on each paint, so it reflects the current data and custom steps.
            this.ApplyAutoRange(scaleInfo);
            this.ApplyTitleDock(scaleInfo);
            this.UpdateTickSource(scaleInfo);
            this.SetPadding(paddingStart, paddingEnd);
            // The usable length is the axis dimension minus both paddings. For example, a height
            // of 400 with paddings of 20 and 30 gives 350.
            int size = isYAxis ? height : width;
            size -= this.leftPadding + this.rightPadding;
            // A hidden axis skips layout and only resets its scroll offsets. The pixel scale is
            // still updated either way.
            if (Visible)
            {
                this.ArrangeAxis(scaleInfo, graphics, size, false);
                this.UpdateScrollState(scaleInfo, size, false);
            }
            else
            {
                this.ResetScrollOffsets();
            }
            this.UpdatePixelScale(size, false);
            if (this.ShouldShowScrollBar(scaleInfo))
                this.UpdateScrollBar(scaleInfo, size);
            // The axis's repaint flags are merged into the margins recorded for this paint.
            scaleInfo.m_usedMargins |= (UsedMargins)repaintFlags;
        }

        private void UpdateTickSource(ScaleInfoBase info)
        {
            layoutCache = this.CreateTickSource(info, null);
        }

        /// <exclude />
        internal AxisCache CreateTickSource(ScaleInfoBase info, IData data)
        {
            IDataArray xdata;
            int yCount;
            // Custom steps take priority over every computed tick source.
            if (tickPositions != null)	// Custom Step Values
                return new CyclicSampler(this, tickPositions);

            // Explicitly passed data supplies both the X values and the point count. Otherwise
            // they come from the scale info.
            if (data != null)
            {
                xdata = data.X;
                yCount = data.Points;
            }
            else
            {
                // Only the first non-Y axis takes X values from the scale info's data, and only
                // when m_bUseXData is false. All other axes get null.
                if (this.IsFirstAndNotY() && !info.m_bUseXData)
                    xdata = info.m_data.X;
                else
                    xdata = null;
                yCount = Ambient.ScaleInfo.m_pointCount;
            }

            // A date format or any format after it in AxisFormat gets a date sampler, but only
            // when there are no active labels.
            if (valueFormat.Format >= AxisFormat.Date)
            {
                ILabelCollection list = this.GetActiveLabels();
                if (list.IsEmpty)
                    return new DateScaleAxis(this, xdata, yCount);
            }
            // All other cases, including date formats that have labels, use LogScaleAxis.
            return new LogScaleAxis(this, xdata, yCount);
        }

        /// <exclude />
        internal void SetPendingScale(double value) { tickSpacing = value; }
    }
}
