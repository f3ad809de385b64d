/*
 * Maps axis values to the axis section that contains them during painting, and supplies the
 * sections as legend entries. The painter calls Reset, then ResolveSection once per value in
 * ascending order (descending on a right axis), and finally ReleaseAttributes. The scan only moves
 * forward through the sections, and between calls it keeps the current section, its bounds and the
 * disposable drawing attributes it created in shared fields. Sections added to the collection, or
 * already in it when Axis is set, are linked back to the owning axis. The legend interface walks
 * the sections forward or reversed and reports each one as a rectangle marker.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;


namespace DravoTec.WinForms
{
    public class AxisSectionCollection :
        LabelAwareCollection, IRequiresAmbient, ILegendItemCollection
    {
        /// <summary>
        /// The public constructor leaves both the ambient and the owning axis null; the axis can be
        /// assigned later through the Axis setter.
        /// </summary>
        public AxisSectionCollection() : this(null, null)
        {
        }

        public AxisSection this[int index]
        {
            get
            {
                return (AxisSection)base[index];
            }
        }

        internal AxisSectionCollection(IAmbient ambient, Axis axis) :
            base(ambient, false, RepaintFlags.XAxis)
        {
            this.axis = axis;
        }

        protected override object NewItem()
        {
            return new AxisSection();
        }


        /// <summary>
        /// Extended so the AxisSection can have
        /// a reference to the Axis
        /// </summary>
        /// <param name="item">AxisSection Added to the 
        /// collection</param>
        protected override void PrepareItemBeforeAdding(
            object item, int index)
        {
            base.PrepareItemBeforeAdding(item, index);

            AxisSection axsec = (AxisSection)item;
            // Setting the axis here covers items added after construction; sections already in the
            // collection get it from the Axis setter instead.
            axsec.Axis = axis;
        }


        public void AddRange( AxisSection[] items )
        {
            base.AddRange( items );
        }

        public void Add( AxisSection axisSection )
        {
            base.Add( axisSection );
        }

        public void Insert( int index , AxisSection axisSection )
        {
            base.Insert( index , axisSection );
        }

        public void CopyTo( AxisSection[] items , int index )
        {
            base.CopyTo( items , index );
        }

        public void Remove( AxisSection item )
        {
            base.Remove( item );
        }

        [Browsable(false),EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Axis Axis 
        {
            get { return axis;}
            internal set 
            {
                axis = value;
                // set the axis for all contained AxisSections
                foreach (AxisSection sec in this)
                    sec.Axis = value;
            }
        }

        /// <summary>
        /// Starts a new forward scan. Index -1 and both bounds at negative infinity force the first
        /// ResolveSection call into the advancing loop, and valid makes that call capture the
        /// caller's attributes as the baseline.
        /// </summary>
        internal void Reset(bool isRight)
        {
            index = -1;
            topArea = shadedAreaFrom = double.NegativeInfinity;
            axsec = null;

            onAxisRight = isRight;
            valid = true;
        }

        /// <summary>
        /// Returns the visible section that contains max, or null. Each newly resolved section
        /// disposes the previous section's attributes and restores oldAttributes to the baseline.
        /// It then writes its own font, text color, grid pen, tick mark and interlace overrides
        /// into both oldAttributes and the fields, so they apply on top of the baseline. Example
        /// with sections 0–10 and 20–30: max 5 resolves the first, 7 reuses it without touching
        /// attributes, 15 falls in the gap and returns null, and 25 resolves the second.
        /// </summary>
        internal AxisSection ResolveSection(SeriesMarkPainter painter, Axis axis, bool useLabels,
            double max, ref SectionAttributes oldAttributes)
        {
            int countAxisSections = Count;
            bool found = true;
            HighlightState modeSelected = HighlightState.Normal;
            HighlightState modeSelectedAdornment = HighlightState.Normal;

            // Only the first call after Reset stores the caller's attributes; later calls restore
            // from this copy.
            if (valid)
            {
                this.oldAttributes = oldAttributes;
                valid = false;
            }

            // On a right-side axis values arrive in decreasing order. Negating them, and each
            // section's bounds below, lets the same increasing scan run over the sections from
            // last to first.
            if (onAxisRight)
                max = -max;

            // A value below the current section's start lies in a gap before it. The next branch
            // returns the cached section, without redoing attributes, while the value is still
            // inside it.
            if (max < shadedAreaFrom)
                found = false;
            else if (max <= topArea)
                return axsec != null && axsec.Visible ? axsec : null;
            else
            {
                // Advances past sections that end below max. Running out of sections leaves the
                // scan at the end, so later, larger values also resolve to null.
                while (max > topArea)
                {
                    if (index >= countAxisSections - 1)
                    {
                        found = false;
                        break;
                    }

                    index++;
                    axsec = this[onAxisRight ? countAxisSections - 1 - index : index];
                    shadedAreaFrom = onAxisRight ? -axsec.To : axsec.From;
                    double topTemp = onAxisRight ? -axsec.From : axsec.To;

                    // When max lies before the next section, the index steps back but axsec and
                    // shadedAreaFrom keep the next section. A later value that reaches it
                    // re-enters the loop and resolves that same section.
                    if (max < shadedAreaFrom)
                    {
                        index--;
                        found = false;
                        break;
                    }

                    topArea = topTemp;
                }
            }

            // Drops the previous section's overrides and hands the caller the baseline, so a gap
            // or a hidden section is drawn with the plain axis attributes.
            attributes.Dispose();
            oldAttributes = this.oldAttributes;

            if (!found || !axsec.Visible)
            {
                // Unresolved values are attributed to the axis itself; resolved ones to the
                // section below.
                painter.m_gx.CurrentObject = axis;
                return null;
            }

            axsec.GetHighlightStates(painter, out modeSelected, out modeSelectedAdornment);
            painter.m_gx.CurrentObject = axsec;
            // Holder for the objects created below; it is disposed on the next resolve or in
            // ReleaseAttributes.
            attributes = new SectionAttributes();

            // Text
            if (useLabels)
            {
                FontStyle style = axsec.FontStyle;
                // A new Font is created only when the style differs, and it keeps the baseline's
                // name and size.
                if (style != oldAttributes.font.Style)
                {
                    oldAttributes.font = attributes.font = new Font(oldAttributes.font.Name,
                        oldAttributes.font.Size, style);
                }

                Color tempColor = axsec.TextColor;
                // An empty TextColor means the section keeps the inherited text color.
                if (!tempColor.IsEmpty)
                {
                    tempColor = painter.ResolveStateColor(tempColor, modeSelectedAdornment);
                    oldAttributes.udt = attributes.udt = new DrawText(oldAttributes.udt, tempColor);
                }
            }

            GridLine grid;
            // Labeled positions use the major grid and tick mark; other positions use the minor
            // ones.
            grid = useLabels ? axsec.Grids.Major : axsec.Grids.Minor;

            oldAttributes.showGrid = grid.Visible;
            if (oldAttributes.showGrid)
                oldAttributes.penGrid = attributes.penGrid = grid.CreatePen(Color.Empty);

            // tick
            TickMark tickMark;
            if (useLabels)
                tickMark = axsec.Grids.Major.TickMark;
            else
                tickMark = axsec.Grids.Minor.TickMark;
            // TickMark.None keeps the inherited tick mark rather than replacing it.
            if (tickMark != TickMark.None)
                oldAttributes.tickMark = tickMark;

            // Div Coloring
            if (axsec.Grids.ShouldSerializeInterlacedColor())
            {
                oldAttributes.colorInterlaced = painter.ResolveStateColor(axsec.Grids.InterlacedColor, modeSelected);
                oldAttributes.interlaced = axsec.Grids.Interlaced;
            }

            axsec.FallBackUIObject = axis;
            return axsec;
        }


        /// <summary>
        /// Ends a scan: disposes the last section's attributes and returns the caller's attributes
        /// to the baseline captured after Reset.
        /// </summary>
        internal void ReleaseAttributes(ref SectionAttributes oldAttributes)
        {
            attributes.Dispose();
            oldAttributes = this.oldAttributes;
        }

        /// <summary>
        /// Position of the current section in scan order; on a right axis it counts from the end of
        /// the collection.
        /// </summary>
        private int index;
        /// <summary>
        /// Upper bound of the current section, negated on a right axis; values up to it reuse
        /// axsec.
        /// </summary>
        private double topArea;
        private double shadedAreaFrom;
        private Axis axis;
        private AxisSection axsec;
        private bool onAxisRight;
        private bool valid;
        private SectionAttributes oldAttributes;
        private SectionAttributes attributes;


        #region ILegendItemCollection _Members

        /// <summary>
        /// Shown in the legend whenever there is at least one section, even though CountVisible
        /// counts only non-empty labels.
        /// </summary>
        bool ILegendItemCollection.ShowInLegend { get { return (this.Count != 0); } }
        int ILegendItemCollection.CountVisible() { return ((ILabelCollection)this).CountNotEmpty; }
        bool ILegendItemCollection.HasKeyLegends { get { return false; } }
        bool ILegendItemCollection.DrawLine(PaintMarkBase paintMarkBase)
        {
            return false;
        }
        /// <summary>
        /// Iterates from first to last; on inverted axes the bounds swap and the step becomes -1.
        /// Current starts one step before the first, so the first increment in NextItem lands on
        /// it. With no sections, last and current are both -1 (both 0 when inverted), so NextItem
        /// returns false at once.
        /// </summary>
        void ILegendItemCollection.BeforeLoop(PaintMarkBase pmb, bool isInverted, bool isInverted2, ref bool isAntiClock)
        {
            pmb.m_firstSeries = 0;
            pmb.m_lastSeries = Count - 1;

            // order axis sections
            if (isInverted)
                AxisFormatHelper.Swap(ref pmb.m_firstSeries, ref pmb.m_lastSeries);

            pmb.m_seriesSign = isInverted ? -1 : 1;
            pmb.m_currentSeries = pmb.m_firstSeries - pmb.m_seriesSign;
        }
        void ILegendItemCollection.AfterLoop(PaintMarkBase paintMarkBase)
        {
        }
        bool ILegendItemCollection.NextItem(PaintMarkBase pmb, bool isInvertedAxis,
                                    out string strLabel, out string strValue, out ILegendBoxItem customDraw, out int index)
        {
            AxisSection axsec = default(AxisSection);
            strLabel = strValue = null;
            customDraw = null;
            index = -1;

            // The comparison happens before stepping, so iteration stops right after the last item
            // has been returned.
            if (pmb.m_currentSeries == pmb.m_lastSeries)
                return false;

            pmb.m_currentSeries += pmb.m_seriesSign;
            index = pmb.m_currentSeries;
            axsec = this[pmb.m_currentSeries];

            pmb.m_attributesThis.markerShape = MarkerShape.Rect;
            pmb.m_attributesThis.color = axsec.BackColor;
            // A fully transparent back color is replaced by the text color for the marker.
            if (pmb.m_attributesThis.color.A == 0)
                pmb.m_attributesThis.color = axsec.TextColor;

            pmb.m_attributesThis.flags |= AttributesFlags.NoBorders;
            if (pmb.m_modeHighlight != HighlightModes.None)
                pmb.DimOrHighlight(axsec.Series, axsec.Point, false);

            pmb.CreateGDIObjects(false);

            strValue = axsec.Text;
            customDraw = axsec;
            return true;
        }


        Size ILegendItemCollection.GetTextExtent(IGraphicsEx gx, Font font, out bool fitVertically, out Size expected)
        {
            expected = Size.Empty;
            return ((ILabelCollection)this).GetTextExtent(gx, font, false, out fitVertically);
        }

        bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, HighlightEventArgs args)
        {
            AxisSection axsec = this[index];
            return ((IHighlightObject)axsec).IsHighlight(chart, null, args);
        }

        ILabelCollection ILegendItemCollection.Labels
        {
            get { return this; }
        }

        #endregion
    }
}
