/*
 * Defines the horizontal axis type. The internal constructor with primaryAxis true serves a
 * collection's main axis, and ToString names the axis by its index.
 */
namespace DravoTec.WinForms
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Drawing2D;
    using System.Security;
    using System.Windows.Forms;
    
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AxisX : Axis
    {
        public AxisX() : this(false)
        {
        }

        internal AxisX(bool primaryAxis) : base(false, primaryAxis)
        {
        }

        public override string ToString()
        {
            if (this.Index == 0)
            {
                return "Main X Axis";
            }
            if (this.Index == 1)
            {
                return "Secondary X Axis";
            }
            // Indices past 1 are shown one-based, so index 2 gives "X Axis #3".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "X Axis #{0}", new object[] { this.Index + 1 });
        }
    }
}
