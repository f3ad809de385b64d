/*
 * Picks, for each series and point of the chart's data, the first ConditionalAttributes entry in
 * this ordered list whose IsActiveFor test passes, and stores that pick in the chart's points
 * collection. Recalculate drives the pass by calling UpdatePointAttributes for each point. Each
 * pick goes through the chart's OnConditionalAttributes event, which may change the entry, series
 * or point before it is stored. Adding, inserting or removing entries triggers a full
 * recalculation. A suspend counter turns both passes into no-ops while it is above zero. Legend
 * queries reuse the inherited item loop, with visibility and line drawing replaced here.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System;
    using System.Drawing;
    using System.Resources;

    public class ConditionalAttributesCollection : PointAttributesAwareCollection, ILegendItemCollection, IRequiresAmbient, IPersistable
    {
        /// <summary>
        /// Receives the chosen entry for each series and point. The public constructor leaves it
        /// null until SetAmbient takes the chart's Points collection.
        /// </summary>
        private PointAttributesCollection m_points;
        /// <summary>
        /// Nesting depth from SuspendUpdate; any value other than zero makes Active false.
        /// </summary>
        private int m_suspendUpdate;
        private bool m_showInLegend;

        public ConditionalAttributesCollection() : this(null, null)
        {
        }

        internal ConditionalAttributesCollection(IAmbient ambient, PointAttributesCollection points) : base(ambient, RepaintFlags.Redraw | RepaintFlags.UpdateLegendCache | RepaintFlags.UpdateLegendSize)
        {
            m_showInLegend = true;
            m_points = points;
        }

        void IPersistable.Serialize(bool writeMode, IPersistBase persist)
        {
            // Base state is written or read first, then ShowInLegend, which falls back to true
            // when absent.
            Serialize(writeMode);
            persist.Serialize("ShowInLegend", ref m_showInLegend, true);
        }

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            base.SetAmbient(ambient);
            // Rebinds m_points to the new chart's Points collection, so later passes write into
            // that chart.
            RefreshPointsCollection();
        }

        protected override object NewItem()
        {
            return new ConditionalAttributes();
        }

        bool ILegendItemCollection.ShowInLegend
        {
            get { return m_showInLegend; }
        }

        int ILegendItemCollection.CountVisible()
        {
            // A hidden collection reports no legend rows, whatever its entries hold.
            if (!((ILegendItemCollection) this).ShowInLegend)
            {
                return 0;
            }
            return ((ILabelCollection)this).CountNotEmpty;
        }

        bool ILegendItemCollection.DrawLine(PaintMarkBase pmb)
        {
            // A line is drawn in the legend key only when the merged attributes need a pen and the
            // mark is not drawn in 3D.
            if ((pmb.m_attributesThis.typeProp & GalleryProp.NeedPen) != 0)
            {
                return !pmb.IsFlag(AttributesFlags.Show3D);
            }
            return false;
        }

        private bool Active
        {
            // False while suspended or empty, so Recalculate and UpdatePointAttributes leave
            // m_points untouched in either case.
            get { return ((m_suspendUpdate == 0) && (Count > 0)); }
        }

        private void FindMatchingAttributes(IData data, ConditionalAttributesEventArgs e)
        {
            // The first matching entry wins and its position is stored; later matches are ignored.
            // If nothing matches, e.Attributes keeps the value the event args constructor gave it.
            int series = e.Series;
            int index = e.Point;
            int num3 = 0;
            foreach (ConditionalAttributes attributes in this)
            {
                if (attributes.IsActiveFor(data, series, index))
                {
                    e.Attributes = num3;
                    return;
                }
                num3++;
            }
        }

        internal void UpdatePointAttributes(IData data, int series, int point)
        {
            if (Active)
            {
                ConditionalAttributesEventArgs e = new ConditionalAttributesEventArgs(series, point);
                FindMatchingAttributes(data, e);
                ((Chart) Ambient).OnConditionalAttributes(e);
                int index = e.Attributes;
                series = e.Series;
                // The point from the event is mapped through GetPointIndex before it indexes
                // m_points.
                point = data.GetPointIndex(e.Point);
                // An index outside 0 to Count-1, such as -1, clears the point's conditional
                // attributes instead of throwing.
                if ((index >= 0) && (index < Count))
                {
                    m_points[series, point] = this[index];
                }
                else
                {
                    m_points[series, point] = null;
                }
            }
        }

        private void RepaintLegend()
        {
            Repaint(RepaintFlags.Redraw | RepaintFlags.UpdateLegendCache);
        }

        public ConditionalAttributes this[int index]
        {
            get { return (ConditionalAttributes)base[index]; }
        }

        public bool ShowInLegend
        {
            get { return m_showInLegend; }
            set
            {
                m_showInLegend = value;
                this.RepaintLegend();
            }
        }

        public void Recalculate()
        {
            if (Active)
            {
                if (Ambient != null)
                {
                    if (Ambient.ScaleInfo.m_data != null)
                    {
                        // Earlier picks are wiped first, so a point that no longer matches any
                        // entry ends up with none.
                        m_points.Clear();
                        IData m_data = Ambient.ScaleInfo.m_data;
                        int num = m_data.Series;
                        int num2 = m_data.Points;
                        // Points in the outer loop, series in the inner one: 3 series and 4 points
                        // give 12 UpdatePointAttributes calls.
                        for (int i = 0; i < num2; i++)
                        {
                            int num4 = 0;
                            while (num4 < num)
                            {
                                this.UpdatePointAttributes(m_data, num4, i);
                                num4++;
                            }
                        }
                        // The legend cache is refreshed only when these entries are shown there;
                        // the chart is redrawn either way.
                        if (m_showInLegend)
                        {
                            this.RepaintLegend();
                        }
                        Repaint(RepaintFlags.Redraw);
                    }
                }
            }
        }

        internal void RefreshPointsCollection()
        {
            if (Ambient != null)
            {
                m_points = ((Chart) Ambient).Points;
            }
        }

        public void SuspendUpdate()
        {
            m_suspendUpdate++;
        }

        /// <summary>
        /// Only lowers the counter. No recalculation runs on resume, so call Recalculate once the
        /// count is back to zero to apply changes made while suspended.
        /// </summary>
        public void ResumeUpdate()
        {
            m_suspendUpdate--;
        }

        public override void Clear()
        {
            base.Clear();
            // Data bounds are refreshed even though m_points may still be null before an ambient
            // is attached.
            Repaint(RepaintFlags.UpdateDataBounds);
            if (m_points != null)
            {
                m_points.Clear();
            }
        }

        public override void RemoveAt(int index)
        {
            base.RemoveAt(index);
            Repaint(RepaintFlags.UpdateDataBounds);
            // Recalculate does nothing on an empty collection, since Active needs Count above
            // zero, so the last removal clears m_points directly.
            if (Count > 0)
            {
                Recalculate();
            }
            else if (m_points != null)
            {
                m_points.Clear();
            }
        }

        public void Remove(ConditionalAttributes item)
        {
            base.Remove(item);
            Repaint(RepaintFlags.UpdateDataBounds);
            if (Count > 0)
            {
                Recalculate();
            }
            else if (m_points != null)
            {
                m_points.Clear();
            }
        }

        public void AddRange(ConditionalAttributes[] items)
        {
            base.AddRange(items);
            Repaint(RepaintFlags.UpdateDataBounds);
            // While suspended, the entries are stored but the recalculation is skipped.
            Recalculate();
        }

        public void Add(ConditionalAttributes item)
        {
            base.Add(item);
            Repaint(RepaintFlags.UpdateDataBounds);
            Recalculate();
        }

        public void Insert(int index, ConditionalAttributes item)
        {
            base.Insert(index, item);
            Repaint(RepaintFlags.UpdateDataBounds);
            Recalculate();
        }

        public void CopyTo(ConditionalAttributes[] items, int index)
        {
            base.CopyTo(items, index);
        }
    }
}
