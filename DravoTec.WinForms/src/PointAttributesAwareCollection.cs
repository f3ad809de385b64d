namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Base for collections whose items carry point attributes and can be listed in the legend, one
    /// legend entry per item.
    /// </summary>
    public abstract class PointAttributesAwareCollection : LabelAwareCollection, ILegendItemCollection, IRequiresAmbient
    {
        protected PointAttributesAwareCollection(IAmbient ambient, RepaintFlags repaintFlags) : base(ambient, true, repaintFlags)
        {
        }

        void IRequiresAmbient.SetAmbient(IAmbient A_0)
        {
            base.SetAmbient(A_0);
        }

        bool ILegendItemCollection.ShowInLegend
        {
            // An empty collection adds nothing to the legend.
            get { return (Count != 0); }
        }

        int ILegendItemCollection.CountVisible()
        {
            return Count;
        }

        /// <summary>
        /// Sets up the series cursor that NextItem advances; A_1 reverses the walk, so iteration
        /// runs from Count-1 down to 0.
        /// </summary>
        void ILegendItemCollection.BeforeLoop(PaintMarkBase A_0, bool A_1, bool A_2, ref bool A_3)
        {
            A_0.m_firstSeries = 0;
            A_0.m_lastSeries = Count - 1;
            if (A_1)
            {
                AxisFormatHelper.Swap(ref A_0.m_firstSeries, ref A_0.m_lastSeries);
            }
            A_0.m_seriesSign = (A_1 ? -1 : 1);
            // Starts one step before the first index so the first NextItem lands on it. With Count
            // 3 and A_1 false, the cursor starts at -1 and stops after 2.
            A_0.m_currentSeries = A_0.m_firstSeries - A_0.m_seriesSign;
        }

        void ILegendItemCollection.AfterLoop(PaintMarkBase A_0)
        {
        }

        bool ILegendItemCollection.NextItem(PaintMarkBase A_0, bool A_1, out string A_2, out string A_3, out ILegendBoxItem A_4, out int A_5)
        {
            ILegendItem item;
            Link link;
            A_3 = A_2 = null;
            A_4 = null;
            A_5 = -1;
            // On an empty collection, m_lastSeries is -1 and the cursor starts at -1, so this
            // returns false at once.
            if (A_0.m_currentSeries == A_0.m_lastSeries)
            {
                return false;
            }
            A_0.m_currentSeries += A_0.m_seriesSign;
            A_5 = A_0.m_currentSeries;
            // Each item starts from a fresh copy of the global attributes so one item's settings
            // never carry over to the next.
            A_0.m_attributesThis = A_0.AttributesGlobal.Clone();
            item = (ILegendItem) this[A_0.m_currentSeries];
            item.Attributes.Apply(A_0.m_attributesThis);
            A_3 = A_0.m_attributesThis.text;
            A_4 = item;
            if (A_0.m_modeHighlight != 0)
            {
                HighlightState state = (A_0.m_highlightManager.GetState(Internal.Highlight.HighlightType.Attributes, item.Attributes));
                A_0.ApplyHighlight(state);
            }
            link = (Link) item.Attributes.GetAttribute(AttributeCode.Link, false);
            if (link != null)
            {
                A_0.m_gx.CurrentObject = item.Attributes;
            }
            // GDI objects are built last so they reflect the item's attributes and any highlight
            // applied above.
            A_0.CreateGDIObjects(false);
            return true;
        }

        Size ILegendItemCollection.GetTextExtent(IGraphicsEx A_0, Font A_1, out bool A_2, out Size A_3)
        {
            A_3 = Size.Empty;
            return ((ILabelCollection) this).GetTextExtent(A_0, A_1, false, out A_2);
        }

        bool ILegendItemCollection.GetHighlightArgs(Chart A_0, int A_1, Internal.Highlight.HighlightEventArgs A_2)
        {
            A_2.Resolver = new Internal.Highlight.PointAttributesResolver(A_0, ((ILegendItem) this[A_1]).Attributes);
            return true;
        }

        bool ILegendItemCollection.HasKeyLegends
        {
            get { return false; }
        }

        bool ILegendItemCollection.DrawLine(PaintMarkBase A_0)
        {
            return false;
        }

        ILabelCollection ILegendItemCollection.Labels
        {
            get { return this; }
        }
    }
}
