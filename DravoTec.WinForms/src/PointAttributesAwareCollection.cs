/*
 * Base for collections of point-attribute items that appear in the chart legend, one legend row
 * per item. BeforeLoop sets a series cursor on the PaintMarkBase. Each NextItem call moves that
 * cursor one step, merges the item's attributes over a fresh copy of the global ones, applies
 * highlight and link state, and builds the drawing objects. ShowInLegend and CountVisible both
 * follow Count, and the collection serves as its own label collection.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System.Drawing;
    using System.Resources;

    public abstract class PointAttributesAwareCollection : LabelAwareCollection, ILegendItemCollection, IRequiresAmbient
    {
        /// <summary>
        /// The true flag is passed unchanged to LabelAwareCollection.
        /// </summary>
        protected PointAttributesAwareCollection(IAmbient ambient, RepaintFlags repaintFlags) : base(ambient, true, repaintFlags)
        {
        }

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            base.SetAmbient(ambient);
        }

        bool ILegendItemCollection.ShowInLegend
        {
            get { return (Count != 0); }
        }

        int ILegendItemCollection.CountVisible()
        {
            return Count;
        }

        /// <summary>
        /// Sets up the series cursor that NextItem advances; inverted reverses the walk, so iteration
        /// runs from Count-1 down to 0.
        /// </summary>
        void ILegendItemCollection.BeforeLoop(PaintMarkBase pmb, bool inverted, bool scroll, ref bool hasLines)
        {
            pmb.m_firstSeries = 0;
            pmb.m_lastSeries = Count - 1;
            if (inverted)
            {
                AxisFormatHelper.Swap(ref pmb.m_firstSeries, ref pmb.m_lastSeries);
            }
            pmb.m_seriesSign = (inverted ? -1 : 1);
            // Starts one step before the first index so the first NextItem lands on it. With Count
            // 3 and inverted false, the cursor starts at -1 and stops after 2.
            pmb.m_currentSeries = pmb.m_firstSeries - pmb.m_seriesSign;
        }

        void ILegendItemCollection.AfterLoop(PaintMarkBase pmb)
        {
        }

        bool ILegendItemCollection.NextItem(PaintMarkBase pmb, bool showInvisible, out string itemText, out string itemLabel, out ILegendBoxItem legendItem, out int index)
        {
            ILegendItem item;
            Link link;
            itemLabel = itemText = null;
            legendItem = null;
            index = -1;
            // With Count 0 and no inversion, first is 0, last is -1 and the cursor starts at -1,
            // so the walk yields nothing. Inverted with Count 3, it starts at 3 and stops after 0.
            if (pmb.m_currentSeries == pmb.m_lastSeries)
            {
                return false;
            }
            pmb.m_currentSeries += pmb.m_seriesSign;
            index = pmb.m_currentSeries;
            // A new clone for each item keeps one item's attributes from carrying into the next.
            pmb.m_attributesThis = pmb.AttributesGlobal.Clone();
            item = (ILegendItem) this[pmb.m_currentSeries];
            item.Attributes.Apply(pmb.m_attributesThis);
            itemLabel = pmb.m_attributesThis.text;
            legendItem = item;
            // Highlight is applied after the item's own attributes, so it takes precedence over
            // them.
            if (pmb.m_modeHighlight != 0)
            {
                HighlightState state = (pmb.m_highlightManager.GetState(Internal.Highlight.HighlightType.Attributes, item.Attributes));
                pmb.ApplyHighlight(state);
            }
            link = (Link) item.Attributes.GetAttribute(AttributeCode.Link, false);
            if (link != null)
            {
                // When the item carries a link, its attributes become the graphics target's
                // current object.
                pmb.m_gx.CurrentObject = item.Attributes;
            }
            // Runs last, once the attributes and highlight are final.
            pmb.CreateGDIObjects(false);
            return true;
        }

        Size ILegendItemCollection.GetTextExtent(IGraphicsEx gx, Font font, out bool scaled, out Size keySize)
        {
            keySize = Size.Empty;
            // The key size stays empty; the extent comes from measuring the labels alone.
            return ((ILabelCollection) this).GetTextExtent(gx, font, false, out scaled);
        }

        bool ILegendItemCollection.GetHighlightArgs(Chart chart, int index, Internal.Highlight.HighlightEventArgs args)
        {
            // index must be a valid position; the resolver is built from that item's attributes.
            args.Resolver = new Internal.Highlight.PointAttributesResolver(chart, ((ILegendItem) this[index]).Attributes);
            return true;
        }

        bool ILegendItemCollection.HasKeyLegends
        {
            get { return false; }
        }

        bool ILegendItemCollection.DrawLine(PaintMarkBase pmb)
        {
            return false;
        }

        ILabelCollection ILegendItemCollection.Labels
        {
            get { return this; }
        }
    }
}
