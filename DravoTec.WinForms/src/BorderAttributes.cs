/*
 * Exposes the border settings held by an owning PointAttributes as typed properties. Each getter
 * reads the owner's stored value through Get and casts it, and each setter writes through Set,
 * which also asks the owner for a full recalculating repaint. The object keeps no values of its
 * own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The border of the points of a series (or of one point), kept in its PointAttributes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class BorderAttributes
	{
		PointAttributes owner;

		internal BorderAttributes(PointAttributes owner)
		{
			this.owner = owner;
		}

		object Get(AttributeCode code) { return owner.GetAttribute(code, true); }

		void Set(AttributeCode code, object value)
		{
			owner.SetAttribute(code, value);
			// Every property assignment requests AllCalcs, so setting four properties in a row
			// makes four repaint requests.
			owner.Repaint(RepaintFlags.AllCalcs);
		}

		[NotifyParentProperty(true)]
		public Color Color { get { return (Color)Get(AttributeCode.Border_Color); } set { Set(AttributeCode.Border_Color, value); } }

		[NotifyParentProperty(true)]
		public BorderEffect Effect { get { return (BorderEffect)Get(AttributeCode.Border_Effect); } set { Set(AttributeCode.Border_Effect, value); } }

		[NotifyParentProperty(true)]
		public DashStyle Style { get { return (DashStyle)Get(AttributeCode.Border_Style); } set { Set(AttributeCode.Border_Style, value); } }

		/// <summary>
		/// The cast unboxes, so the stored value must be a boxed short; a boxed int here would
		/// throw InvalidCastException.
		/// </summary>
		[NotifyParentProperty(true)]
		public short Width { get { return (short)Get(AttributeCode.Border_Width); } set { Set(AttributeCode.Border_Width, value); } }

		/// <summary>Gets or sets whether the lines of line galleries are drawn with the border settings.</summary>
		[NotifyParentProperty(true)]
		public bool UseForLines { get { return (bool)Get(AttributeCode.Border_UseForLines); } set { Set(AttributeCode.Border_UseForLines, value); } }

		[NotifyParentProperty(true)]
		public bool Visible { get { return (bool)Get(AttributeCode.Border_Visible); } set { Set(AttributeCode.Border_Visible, value); } }

		/// <summary>
		/// Empty text leaves the collapsed entry blank in a property grid.
		/// </summary>
		public override string ToString() { return string.Empty; }
	}
}
