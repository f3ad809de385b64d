/*
 * Exposes the style and width of the line joining a series' points as an expandable property. Both
 * values are read from and written to the owning PointAttributes, and each setter then asks the
 * owner to repaint with all calculations.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The line the points of a series are joined with, kept in its PointAttributes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class LineAttributes
	{
		/// <summary>
		/// All reads and writes go to this owner; the object holds no values of its own.
		/// </summary>
		PointAttributes owner;

		internal LineAttributes(PointAttributes owner)
		{
			this.owner = owner;
		}

		[NotifyParentProperty(true)]
		public DashStyle Style
		{
			get { return (DashStyle)owner.GetAttribute(AttributeCode.Line_Style, true); }
			set { owner.SetAttribute(AttributeCode.Line_Style, value); owner.Repaint(RepaintFlags.AllCalcs); }
		}

		[NotifyParentProperty(true)]
		public short Width
		{
			get { return (short)owner.GetAttribute(AttributeCode.Line_Width, true); }
			set { owner.SetAttribute(AttributeCode.Line_Width, value); owner.Repaint(RepaintFlags.AllCalcs); }
		}

		/// <summary>
		/// An empty string leaves the collapsed entry blank.
		/// </summary>
		public override string ToString() { return string.Empty; }
	}
}
