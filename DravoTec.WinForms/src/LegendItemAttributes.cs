namespace DravoTec.WinForms
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// How the legend box shows a legend source (the series, the values, sections ...) or one of
	/// its items: visibility, text color, font style, order and direction.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class LegendItemAttributes : IPersistable
	{
		internal int source = -1, index = -1;
		bool visible = true, inverted;
		Color textColor = Color.Empty;
		FontStyle fontStyle = (FontStyle)(-1);
		int position;

		[DefaultValue(true)]
		public bool Visible { get { return visible; } set { visible = value; } }

		/// <summary>Gets or sets the text color; Color.Empty keeps the legend box color.</summary>
		public Color TextColor { get { return textColor; } set { textColor = value; } }

		/// <summary>Gets or sets the font style; (FontStyle)(-1) keeps the legend box font.</summary>
		public FontStyle FontStyle { get { return fontStyle; } set { fontStyle = value; } }

		/// <summary>Gets or sets whether the items of a source are listed last to first.</summary>
		[DefaultValue(false)]
		public bool Inverted { get { return inverted; } set { inverted = value; } }

		/// <summary>Gets or sets where the source is listed: sources with lower values come first.</summary>
		[DefaultValue(0)]
		public int Position { get { return position; } set { position = value; } }

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Source", ref source, -1);
			persist.Serialize("Index", ref index, -1);
			persist.Serialize("Visible", ref visible, true);
			persist.Serialize("Inverted", ref inverted, false);
			persist.Serialize("TextColor", ref textColor);
			int style = (int)fontStyle;
			persist.Serialize("FontStyle", ref style, -1);
			fontStyle = (FontStyle)style;
			persist.Serialize("Position", ref position, 0);
		}
	}

	/// <summary>
	/// The legend item attributes of a legend box, by legend source and item.
	/// </summary>
	public sealed class LegendItemAttributesCollection : IRequiresAmbient, IPersistable
	{
		IAmbient ambient;
		ArrayList items = new ArrayList();

		LegendItemAttributesCollection() : this(null) { }

		internal LegendItemAttributesCollection(IAmbient ambient)
		{
			this.ambient = ambient;
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient) { this.ambient = ambient; }

		/// <summary>The place of a source among the chart's legend sources; it names it when persisted.</summary>
		int SourceIndex(ILegendBoxItemCollection collection)
		{
			if (ambient == null)
				return -1;
			return Array.IndexOf(ambient.LegendBoxItems, collection);
		}

		LegendItemAttributes Find(int source, int index)
		{
			foreach (LegendItemAttributes attr in items)
				if (attr.source == source && attr.index == index)
					return attr;
			return null;
		}

		/// <summary>Gets the attributes of a legend source, creating them when there are none.</summary>
		public LegendItemAttributes this[ILegendBoxItemCollection collection] { get { return this[collection, -1]; } }

		/// <summary>Gets the attributes of an item of a legend source, creating them when there are none.</summary>
		public LegendItemAttributes this[ILegendBoxItemCollection collection, int index]
		{
			get
			{
				int source = SourceIndex(collection);
				LegendItemAttributes attr = Find(source, index);
				if (attr == null)
				{
					attr = new LegendItemAttributes();
					attr.source = source;
					attr.index = index;
					items.Add(attr);
					if (ambient != null)
						ambient.Repaint(RepaintFlags.Legend);
				}
				return attr;
			}
		}

		public void Clear()
		{
			items.Clear();
			if (ambient != null)
				ambient.Repaint(RepaintFlags.Legend);
		}

		/// <summary>Returns the attributes of a legend source, or null.</summary>
		internal LegendItemAttributes GetItemAttributes(ILegendBoxItemCollection collection)
		{
			return Find(SourceIndex(collection), -1);
		}

		/// <summary>Returns the attributes of an item of a legend source, or null.</summary>
		internal LegendItemAttributes GetItemAttributes(ILegendBoxItemCollection collection, int index)
		{
			return Find(SourceIndex(collection), index);
		}

		/// <summary>Orders legend sources by their Position, then as the chart lists them.</summary>
		internal IComparer GetComparer()
		{
			return new PositionComparer(this);
		}

		sealed class PositionComparer : IComparer
		{
			LegendItemAttributesCollection owner;

			internal PositionComparer(LegendItemAttributesCollection owner) { this.owner = owner; }

			int Rank(object collection, out int source)
			{
				source = owner.SourceIndex((ILegendBoxItemCollection)collection);
				LegendItemAttributes attr = owner.Find(source, -1);
				return attr == null ? 0 : attr.Position;
			}

			public int Compare(object x, object y)
			{
				int sx, sy;
				int c = Rank(x, out sx).CompareTo(Rank(y, out sy));
				return c != 0 ? c : sx.CompareTo(sy);
			}
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			int count = items.Count;
			persist.Serialize("Count", ref count, 0);
			if (!isWriting)
				items.Clear();
			for (int i = 0; i < count; i++)
			{
				LegendItemAttributes attr = isWriting ? (LegendItemAttributes)items[i] : new LegendItemAttributes();
				attr = (LegendItemAttributes)persist.Serialize("Item" + i, attr, "LegendItemAttributes", ObjFlags.None);
				if (!isWriting)
					items.Add(attr);
			}
		}
	}
}
