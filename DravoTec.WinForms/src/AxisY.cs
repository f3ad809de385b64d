/*
 * Defines the vertical axis type, which also remembers its pane. The pane is null until AssignPane
 * is called, which the Y axis collection does when it adds axes or receives a new ambient.
 */
namespace DravoTec.WinForms
{
    using DravoTec.WinForms.Internal;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AxisY : Axis
    {
        private Pane pane;

        internal AxisY(bool primaryAxis) : base(true, primaryAxis)
        {
        }

        public AxisY() : this(false)
        {
        }

        public AxisY(int index) : this(false)
        {
            ((IRequiresIndex) this).SetIndex(index);
        }

        internal override Pane GetPane()
        {
            return this.pane;
        }

        public override string ToString()
        {
            if (this.Index == 0)
            {
                return "Main Y Axis";
            }
            if (this.Index == 1)
            {
                return "Secondary Y Axis";
            }
            // Beyond index 1 the name is one-based, so index 4 gives "Y Axis #5".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "Y Axis #{0}", new object[] { this.Index + 1 });
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Pane Pane
        {
            get
            {
                return this.pane;
            }
        }

        internal void AssignPane(Pane pane)
        {
            this.pane = pane;
        }
    }
}
