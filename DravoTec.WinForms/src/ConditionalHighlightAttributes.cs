using System.ComponentModel;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Sets how a custom grid line takes part in highlighting: the values it highlights and the
	/// series it belongs to (-3 for none).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class ConditionalHighlightAttributes : IPersistable
	{
		HighlightCondition condition = HighlightCondition.None;
		int series = -3;

		/// <summary>Gets or sets which values beside the line are highlighted with it.</summary>
		[DefaultValue(HighlightCondition.None), NotifyParentProperty(true)]
		public HighlightCondition Condition { get { return condition; } set { condition = value; } }

		/// <summary>Gets or sets the series the line is highlighted with; -3 keeps it normal.</summary>
		[DefaultValue(-3), NotifyParentProperty(true)]
		public int Series { get { return series; } set { series = value; } }

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			condition = (HighlightCondition)persist.Serialize("Condition", condition, HighlightCondition.None);
			persist.Serialize("Series", ref series, -3);
		}

		public override string ToString() { return string.Empty; }
	}
}
