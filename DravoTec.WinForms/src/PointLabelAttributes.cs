/*
 * Each property reads or writes one attribute code on the owning PointAttributes. Every setter
 * stores the value and then asks the owner to repaint with all calculations redone, because label
 * changes can affect layout.
 */
using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The labels shown beside the points of a series, kept in its PointAttributes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class PointLabelAttributes
	{
		PointAttributes owner;

		internal PointLabelAttributes(PointAttributes owner)
		{
			this.owner = owner;
		}

		[NotifyParentProperty(true)]
		public bool Visible
		{
			get { return (bool)owner.GetAttribute(AttributeCode.PointLabels_Visible, true); }
			set { owner.SetAttribute(AttributeCode.PointLabels_Visible, value); owner.Repaint(RepaintFlags.AllCalcs); }
		}

		[NotifyParentProperty(true)]
		public Color TextColor
		{
			get { return (Color)owner.GetAttribute(AttributeCode.PointLabels_TextColor, true); }
			set { owner.SetAttribute(AttributeCode.PointLabels_TextColor, value); owner.Repaint(RepaintFlags.AllCalcs); }
		}

		[NotifyParentProperty(true)]
		public Font Font
		{
			get { return (Font)owner.GetAttribute(AttributeCode.PointLabels_Font, true); }
			set { owner.SetAttribute(AttributeCode.PointLabels_Font, value); owner.Repaint(RepaintFlags.AllCalcs); }
		}

		/// <summary>
		/// An empty string gives the expandable property no summary text in a property grid.
		/// </summary>
		public override string ToString() { return string.Empty; }
	}
}
