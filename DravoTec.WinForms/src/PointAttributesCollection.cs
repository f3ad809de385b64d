namespace DravoTec.WinForms
{
	using System;
	using System.Collections;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// The attributes set on single points, by series and point; series -1 stands for the point
	/// in every series.
	/// </summary>
	public sealed class PointAttributesCollection : IRequiresAmbient, IPersistable, IDisposable
	{
		IAmbient ambient;
		Hashtable items = new Hashtable();

		PointAttributesCollection() : this(null) { }

		internal PointAttributesCollection(IAmbient ambient)
		{
			this.ambient = ambient;
		}

		static long Key(int series, int point) { return ((long)series << 32) | (uint)point; }

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			this.ambient = ambient;
			foreach (PointAttributes attr in items.Values)
				AmbientUtils.SetAmbient(attr, ambient);
		}

		/// <summary>
		/// Gets the attributes of a point, creating them when there are none; setting null
		/// removes them.
		/// </summary>
		public PointAttributes this[int series, int point]
		{
			get
			{
				PointAttributes attr = GetAttributesAt(series, point);
				if (attr == null)
					this[series, point] = attr = new PointAttributes(ambient);
				return attr;
			}
			set
			{
				if (value == null)
					items.Remove(Key(series, point));
				else
				{
					AmbientUtils.SetAmbient(value, ambient);
					items[Key(series, point)] = value;
				}
				Repaint();
			}
		}

		/// <summary>Returns the attributes of a point, or null when it has none.</summary>
		public PointAttributes GetAttributesAt(int series, int point)
		{
			return (PointAttributes)items[Key(series, point)];
		}

		/// <summary>
		/// Applies a point's attributes to the painter's copy: those set for the point in every
		/// series first, then those of this series, which win. False when the point has none.
		/// </summary>
		internal bool Highlight(int series, int point, AttributesBase attributes)
		{
			PointAttributes all = GetAttributesAt(-1, point), own = GetAttributesAt(series, point);
			if (all != null)
				all.Apply(attributes);
			if (own != null)
				own.Apply(attributes);
			return all != null || own != null;
		}

		public int Count { get { return items.Count; } }

		public void Clear()
		{
			items.Clear();
			Repaint();
		}

		void Repaint()
		{
			if (ambient != null)
				ambient.Repaint(RepaintFlags.Redraw);
		}

		void IDisposable.Dispose()
		{
			foreach (IDisposable attr in items.Values)
				attr.Dispose();
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			int count = items.Count;
			persist.Serialize("Count", ref count, 0);
			IDictionaryEnumerator e = items.GetEnumerator();
			for (int i = 0; i < count; i++)
			{
				int series = 0, point = 0;
				PointAttributes attr = null;
				if (isWriting)
				{
					e.MoveNext();
					long key = (long)e.Key;
					series = (int)(key >> 32);
					point = (int)key;
					attr = (PointAttributes)e.Value;
				}
				else
					attr = new PointAttributes(ambient);
				persist.Serialize("Series" + i, ref series, 0);
				persist.Serialize("Point" + i, ref point, 0);
				attr = (PointAttributes)persist.Serialize("Attributes" + i, attr, "PointAttributes", ObjFlags.None);
				if (!isWriting)
					items[Key(series, point)] = attr;
			}
		}
	}
}
