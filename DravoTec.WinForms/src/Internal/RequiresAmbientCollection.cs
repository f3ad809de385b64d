/*
 * Keeps items in an ArrayList and sends every stored item through PrepareItemBeforeAdding, which
 * passes on the ambient and, with supportPosition, the item's index. Insert, RemoveAt and Sort
 * then renumber the items whose positions moved, through Reindex. Each change ends with a repaint
 * through the ambient, which does nothing while the ambient is null. Dispose disposes each item
 * and empties the list without repainting.
 */
using System;
using System.Collections;

namespace DravoTec.WinForms.Internal
{
	// A list of chart parts: each item added gets the collection's ambient (and, when positions are
	// supported, its index), and every change repaints the chart with the collection's flags.
	public abstract class RequiresAmbientCollection : IEnumerable, IDisposable
	{
		private readonly ArrayList items = new ArrayList();
		private readonly bool supportPosition;
		private readonly RepaintFlags repaintFlags;
		/// <summary>
		/// While this is null, added items get no ambient and every Repaint call does nothing.
		/// </summary>
		private IAmbient ambient;

		protected RequiresAmbientCollection(bool supportPosition, RepaintFlags repaintFlags)
			: this(null, supportPosition, repaintFlags)
		{
		}

		protected RequiresAmbientCollection(IAmbient ambient, bool supportPosition, RepaintFlags repaintFlags)
		{
			this.ambient = ambient;
			this.supportPosition = supportPosition;
			this.repaintFlags = repaintFlags;
		}

		public IAmbient Ambient
		{
			get { return ambient; }
			// Unlike SetAmbient, this setter does not pass the new ambient on to items already
			// stored.
			set { ambient = value; }
		}

		public int Count
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				// Replacing one slot moves no other item, so no Reindex is needed here.
				PrepareItemBeforeAdding(value, index);
				items[index] = value;
				Repaint(repaintFlags);
			}
		}

		protected abstract object NewItem();

		// Hands the ambient and the position to an item about to be stored at index.
		protected virtual void PrepareItemBeforeAdding(object item, int index)
		{
			IRequiresAmbient requiresAmbient = item as IRequiresAmbient;
			// An item stored while the ambient is null gets none now; a later SetAmbient call
			// reaches it.
			if (requiresAmbient != null && ambient != null)
			{
				requiresAmbient.SetAmbient(ambient);
			}
			IRequiresIndex requiresIndex = item as IRequiresIndex;
			if (supportPosition && requiresIndex != null)
			{
				requiresIndex.SetIndex(index);
			}
		}

		public void SetAmbient(IAmbient ambient)
		{
			this.ambient = ambient;
			foreach (object item in items)
			{
				IRequiresAmbient requiresAmbient = item as IRequiresAmbient;
				if (requiresAmbient != null)
				{
					requiresAmbient.SetAmbient(ambient);
				}
			}
		}

		public void Repaint()
		{
			Repaint(repaintFlags);
		}

		public void Repaint(RepaintFlags flags)
		{
			if (ambient != null)
			{
				ambient.Repaint(flags);
			}
		}

		public void Add(object item)
		{
			// The count before adding is the new item's index; in a list of three items it gets
			// index 3.
			PrepareItemBeforeAdding(item, items.Count);
			items.Add(item);
			Repaint(repaintFlags);
		}

		public void AddRange(ICollection range)
		{
			foreach (object item in range)
			{
				PrepareItemBeforeAdding(item, items.Count);
				items.Add(item);
			}
			// The whole range is repainted once, not once per item.
			Repaint(repaintFlags);
		}

		public void Insert(int index, object item)
		{
			PrepareItemBeforeAdding(item, index);
			items.Insert(index, item);
			// Later items shift up by one: inserting at 1 into A, B, C sets B to 2 and C to 3.
			Reindex(index + 1);
			Repaint(repaintFlags);
		}

		public void Remove(object item)
		{
			int index = items.IndexOf(item);
			if (index >= 0)
			{
				RemoveAt(index);
			}
		}

		public virtual void RemoveAt(int index)
		{
			items.RemoveAt(index);
			// Items after the removed one moved down by one, so renumbering starts at the removed
			// index.
			Reindex(index);
			Repaint(repaintFlags);
		}

		public virtual void Clear()
		{
			items.Clear();
			Repaint(repaintFlags);
		}

		public void CopyTo(Array array, int index)
		{
			items.CopyTo(array, index);
		}

		public void Sort(IComparer comparer)
		{
			items.Sort(comparer);
			Reindex(0);
			Repaint(repaintFlags);
		}

		private void Reindex(int from)
		{
			// With supportPosition false, the loop test stops at once, so no index is set.
			for (int i = from; supportPosition && i < items.Count; i++)
			{
				IRequiresIndex requiresIndex = items[i] as IRequiresIndex;
				if (requiresIndex != null)
				{
					requiresIndex.SetIndex(i);
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public virtual void Dispose()
		{
			foreach (object item in items)
			{
				AxisFormatHelper.DisposeObject(item);
			}
			items.Clear();
		}
	}
}
