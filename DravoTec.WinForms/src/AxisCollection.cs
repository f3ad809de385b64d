/*
 * Base class for the X and Y axis collections. It always holds a main axis at index 0, created in
 * the constructor through the subclass's NewMainAxis, and Add, RemoveAt, Clear and SetAxis all
 * guard that slot. Layout, painting and hit-testing walk the axes in index order, so the main axis
 * comes first. The IListPersist members map each axis to a single "index" attribute and grow the
 * list when asked for an index it does not yet hold.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    
    public abstract class AxisCollection : RequiresAmbientCollection, IListPersist
    {
        internal AxisCollection(IAmbient iAmbient) : base(iAmbient, true, RepaintFlags.RequiresRelayout | RepaintFlags.SubControlsLayout | RepaintFlags.VisualStyles | RepaintFlags.RequiresSetupXAxes | RepaintFlags.RequiresSetupYAxes | RepaintFlags.DoubleBufferBckgStatusChanged)
        {
            // NewMainAxis is a virtual call from the base constructor, so it runs before the
            // subclass constructor body and cannot rely on subclass fields being set.
            Axis mainAxis = this.NewMainAxis();
            this.Add(mainAxis);
        }

        protected abstract Axis NewMainAxis();

        int IListPersist.GetIndexes(out string[] attribs)
        {
            attribs = new string[] { "index" };
            return 1;
        }

        void IListPersist.SetItem(int[] indices, object item)
        {
            this.Add((Axis) item);
        }

        void IListPersist.EnumeratedItemToIndex(object enumItem, out int[] itemIndices, out object strayItem)
        {
            itemIndices = new int[1];
            strayItem = enumItem;
            if (enumItem != null)
            {
                // A null item keeps the default index 0.
                itemIndices[0] = ((Axis) enumItem).Index;
            }
        }

        object IListPersist.ItemFromIndex(int[] itemIndices)
        {
            int index = itemIndices[0];
            // Missing slots are filled with NewItem. With Count 1 and index 3, three axes are
            // added and the fourth item is returned.
            while (index >= base.Count)
            {
                base.Add(this.NewItem());
            }
            return this[index];
        }

        internal void LayoutAxes(ScaleInfoBase scaleInfo, IGraphicsEx graphics, RepaintFlags flags, ref Rectangle bounds)
        {
            Rectangle rectangle = bounds;
            // Every axis draws into the same rectangle by reference, so each one sees the space
            // left by the axes before it. The result goes back to bounds through
            // AxisFormatHelper.a.
            foreach (Axis axis in this)
            {
                axis.DrawAxis(scaleInfo, graphics, ref rectangle, flags);
            }
            AxisFormatHelper.CopyRectangle(out bounds, ref rectangle);
        }

        internal AxisPaint PaintAxes(SeriesMarkPainter painter, Rectangle[] rects, AxisPaint paint)
        {
            AxisPaint axisPaint = AxisPaint.None;
            RepaintFlags visualStyles = RepaintFlags.None;
            // The results of all axes are ORed together. visualStyles is shared across the axes,
            // and each returned section is discarded.
            foreach (Axis axis in this)
            {
                AxisSection section;
                axisPaint |= axis.PaintAxis(painter, rects, ref visualStyles, paint, out section);
            }
            return axisPaint;
        }

        internal void ApplyAmbient(SeriesMarkPainter painter)
        {
            foreach (Axis axis in this)
            {
                axis.PaintSections(painter);
            }
        }

        internal IUIObject FindObjectAt(SeriesMarkPainter painter, Rectangle[] rects, int x, int y, bool detect)
        {
            IUIObject obj2;
            RepaintFlags visualStyles = RepaintFlags.None;
            foreach (Axis axis in this)
            {
                // The first axis that reports a hit wins, so earlier axes take priority where axes
                // overlap.
                if ((obj2 = axis.FindObjectAt(painter, x, y, rects, ref visualStyles, detect)) != null)
                {
                    return obj2;
                }
            }
            return null;
        }

        public override void RemoveAt(int index)
        {
            // Index 0 holds the main axis and is never removed.
            if (index != 0)
            {
                base.RemoveAt(index);
            }
        }

        protected void Add(Axis axis)
        {
            // An axis with index 0 replaces the main axis in place instead of being appended, so
            // slot 0 never holds two axes.
            if (axis.Index != 0)
            {
                base.Add(axis);
            }
            else
            {
                this[0] = axis;
            }
        }

        public override void Clear()
        {
            // The main axis is saved and added back after clearing, so Count is 1 afterwards.
            object obj2 = this[0];
            base.Clear();
            base.Add(obj2);
        }

        internal void SetAxis(int index, Axis newAxis)
        {
            // Only indices below Count are accepted, and a null axis is rejected.
            if (index >= base.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (newAxis == null)
            {
                throw new ArgumentNullException();
            }
            Axis axis = (Axis) this[index];
            this[index] = newAxis;
            // The new axis takes the old axis's position, which also requests a relayout, and the
            // ambient is then told about the replacement.
            newAxis.Position = axis.Position;
            base.Ambient.ReplaceAxis(axis, newAxis);
        }
    }
}
