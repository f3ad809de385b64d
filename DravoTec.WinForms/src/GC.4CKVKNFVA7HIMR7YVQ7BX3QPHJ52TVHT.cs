/*
 * Holds a chart's X axes typed as AxisX, with the main axis at index 0 created through
 * NewMainAxis. Adds, inserts and removals pass to the base collection with guards that keep slot 0
 * fixed.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System;
    using System.Windows.Forms;
    
    public sealed class AxisXCollection : AxisCollection
    {
        internal AxisXCollection(IAmbient iAmbient) : base(iAmbient)
        {
        }

        public AxisX this[int index]
        {
            get
            {
                return (AxisX) base[index];
            }
            set
            {
                this.SetAxis(index, value);
            }
        }

        protected override object NewItem()
        {
            return new AxisX();
        }

        protected override Axis NewMainAxis()
        {
            return new AxisX(true);
        }

        internal void LayoutAxes(ScaleInfoBase scaleInfo, IGraphicsEx graphics, int x, int y)
        {
            // Each axis paints at the same x, y origin with zero extra offsets.
            foreach (Axis axis in this)
            {
                axis.PaintAxis(scaleInfo, graphics, x, y, 0, 0);
            }
        }

        public void AddRange(AxisX[] items)
        {
            foreach (AxisX x in items)
            {
                this.Add(x);
            }
        }

        public void Add(AxisX item)
        {
            base.Add(item);
        }

        public void Insert(int index, AxisX item)
        {
            // Index 0 is reserved for the main axis, so an insert there lands at 1 instead, and
            // the collection then repaints.
            if (index == 0)
            {
                index = 1;
            }
            base.Insert(index, item);
            this.Repaint();
        }

        public void CopyTo(AxisX[] items, int item)
        {
            base.CopyTo(items, item);
        }

        public void Remove(AxisX item)
        {
            // The main axis at index 0 is never removed; the call does nothing for it.
            if (item.Index != 0)
            {
                base.Remove(item);
            }
        }
    }
}
