/*
 * Holds label strings, and its indexer can map positions through the chart data when UseData is
 * set. A read returns an empty string for an index out of range, checked both before and after
 * mapping. A write maps the index, pads the list with empty strings up to it, updates the text
 * bookkeeping and then stores the value. Setting the ambient also reloads the legend box.
 */
using System;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public sealed class LabelCollection: LabelAwareCollection, IRequiresAmbient, ILabelCollection
	{
		private bool useData;

		public LabelCollection(): this(null)
		{ }


		internal LabelCollection(IAmbient aAmbient): base(aAmbient, false, RepaintFlags.RepaintData)
		{ }


		void IRequiresAmbient.SetAmbient(IAmbient aAmbient)
		{
			Ambient = aAmbient;
			aAmbient.ReloadLegendBox();
		}


		protected override object NewItem()
		{
			return String.Empty;
		}

		internal bool UseData
		{
			get
			{
				return this.useData;
			}

			set
			{
				this.useData = value;
			}
		}

		/// <summary>
		/// For example, with Count 2 and index 4 the loop adds three items, at 2, 3 and 4, so Count
		/// becomes 5.
		/// </summary>
		private void EnsureCount(int index)
		{
			for (int i = this.Count; i < index + 1; i++)
			{
				Add(String.Empty);
			}
		}

		public string this[int index]
		{
			get
			{
				if (index >= this.Count)
					return String.Empty;
				else if (index < 0)
					return String.Empty;

				if (this.useData)
				{
					if (Ambient != null)
					{
						index = Ambient.ScaleInfo.m_data.GetPointIndex(index);
					}
				}

				if (index < 0 || index >= this.Count)
					return String.Empty;

				return (string)base[index];
			}

			set
			{
				if (index < 0)
				{
					// A negative index encodes a position as -(n+1), so -1 becomes 0 and -3
					// becomes 2, and that is mapped with GetPointIndex. A non-negative index is
					// mapped with GetPointIndexFromOffset instead.
					index = -(index + 1);
					if (this.useData)
					{
						if (Ambient != null)
						{
							index = Ambient.ScaleInfo.m_data.GetPointIndex(index);
						}
					}
				}
				else
				{
					if (this.useData)
					{
						if (Ambient != null)
						{
							IData data = Ambient.ScaleInfo.m_data;
							index = data.GetPointIndexFromOffset(index);
						}
					}
				}

				// Padding first gives base[index] a slot to store into.
				this.EnsureCount(index);
				this.UpdateText(index, value);

				base[index] = value;
			}
		}

		string ILabelCollection.this[int index]
		{
			get { return this[index]; }
			set { this[index] = value; }
		}

		void ILabelCollection.Clear()
		{
			this.ClearCount();
			this.Clear();
		}

    protected override void PrepareItemBeforeAdding(object item, int index)
    {
    }
    public void Add(string item)
    {
      base.Add(item);
    }
    public void AddRange(string[] items)
    {
      base.AddRange(items);
    }
    public void Insert(int index, string item)
    {
      // The text caches hold indexes that an insert shifts, so they are measured again.
      ClearCount();
      base.Insert(index, item);
    }
    public void CopyTo(string[] items, int index)
    {
      base.CopyTo(items, index);
    }
  }
}
