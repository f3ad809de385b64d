/*
 * Holds the Y axes of one pane typed as AxisY, and keeps every axis pointing back to that pane.
 * The pane is assigned in the constructor, again after each ambient change, and before each new
 * item is added. Slot 0 is guarded on insert and remove as in the base.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System;
    using System.Windows.Forms;
    
    public sealed class AxisYCollection : AxisCollection, IRequiresAmbient
    {
        private Pane pane;

        internal AxisYCollection(IAmbient iAmbient, Pane pane) : base(iAmbient)
        {
            // The base constructor added the main axis while this.pane was still null, so this
            // loop gives it, and any other axis already present, the pane.
            this.pane = pane;
            foreach (AxisY ry in this)
            {
                ry.AssignPane(this.pane);
            }
        }

        void IRequiresAmbient.SetAmbient(IAmbient iPlotAmbient)
        {
            // After the ambient is replaced, every axis is given the pane again.
            base.SetAmbient(iPlotAmbient);
            foreach (AxisY ry in this)
            {
                ry.AssignPane(this.pane);
            }
        }

        public AxisY this[int index]
        {
            get
            {
                return (AxisY) base[index];
            }
            set
            {
                this.SetAxis(index, value);
            }
        }

        protected override object NewItem()
        {
            return new AxisY();
        }

        protected override Axis NewMainAxis()
        {
            return new AxisY(true);
        }

        protected override void PrepareItemBeforeAdding(object item, int index)
        {
            ((AxisY) item).AssignPane(this.pane);
            base.PrepareItemBeforeAdding(item, index);
        }

        public void AddRange(AxisY[] items)
        {
            foreach (AxisY ry in items)
            {
                this.Add(ry);
            }
        }

        public void Add(AxisY item)
        {
            base.Add(item);
        }

        public void Insert(int index, AxisY item)
        {
            // Index 0 belongs to the main axis, so an insert there is moved to 1.
            if (index == 0)
            {
                index = 1;
            }
            base.Insert(index, item);
        }

        public void CopyTo(AxisY[] items, int item)
        {
            base.CopyTo(items, item);
        }

        public void Remove(AxisY item)
        {
            // Removing the main axis at index 0 is ignored.
            if (item.Index != 0)
            {
                base.Remove(item);
            }
        }
    }
}
