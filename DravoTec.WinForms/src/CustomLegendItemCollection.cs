namespace DravoTec.WinForms
{
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Extra entries of the legend box, each shown with its own text and attributes.
	/// </summary>
	public sealed class CustomLegendItemCollection : PointAttributesAwareCollection
	{
		public CustomLegendItemCollection() : this(null) { }

		internal CustomLegendItemCollection(IAmbient ambient) : base(ambient, RepaintFlags.Legend) { }

		protected override object NewItem()
		{
			return new CustomLegendItem();
		}

		public new CustomLegendItem this[int index] { get { return (CustomLegendItem)base[index]; } }

		public void Add(CustomLegendItem item) { base.Add(item); }

		public void Insert(int index, CustomLegendItem item) { base.Insert(index, item); }

		public void Remove(CustomLegendItem item) { base.Remove(item); }
	}

	/// <summary>
	/// A legend box entry: its Text and its marker, color and other attributes.
	/// </summary>
	public sealed class CustomLegendItem : PointAttributes, ILegendItem, ILegendBoxItem, IAttributesOwner
	{
		PointAttributes ILegendItem.Attributes { get { return this; } }

		void IAttributesOwner.SetParentNotify(ISeriesTextStore parentNotify) { }
	}
}
