using DravoTec.WinForms.Internal;
using System;
using System.Drawing;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Base Collection class for the LegendBox.
	/// </summary>
	public abstract class LabelAwareCollection : RequiresAmbientCollection, IRequiresAmbient, IPersistable, ILabelCollection, ISeriesTextStore
	{
		/// <summary>
		/// Cache of label measurements: m_maxSize is the largest width and height seen, and
		/// m_minIndex and m_maxIndex are the labels holding the widest and tallest text.
		/// </summary>
		private bool m_getTextExtentValid;
		private bool m_countNotEmptyValid;

		private int m_minIndex;
		private int m_maxIndex;
		private Size m_maxSize;
		private int m_countNotEmpty;

		private Font m_font;

		/// <summary>
		/// Constructs a LabelCollection.
		/// </summary>
		/// <param name="supportPosition">Specifies whether the collection should support item position in the collection.</param>
		/// <param name="repaintFlags">Repaint flags.</param>
		protected LabelAwareCollection(bool supportPosition, RepaintFlags repaintFlags)
			: this(null, supportPosition, repaintFlags)
		{
		}

		/// <summary>
		/// Constructs a LabelCollection with the given ambient.
		/// </summary>
		/// <param name="ambient">The ambient.</param>
		/// <param name="supportPosition">Specifies whether the collection should support item position in the collection.</param>
		/// <param name="repaintFlags">Repaint flags.</param>
		protected LabelAwareCollection(IAmbient ambient, bool supportPosition, RepaintFlags repaintFlags)
			: base(ambient, supportPosition, repaintFlags)
		{
			ClearCount();
			if (ambient != null)
				ambient.ReloadLegendBox();
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			base.SetAmbient(ambient);

			// With FastLegends, a new ambient may use other fonts or graphics, so both caches are
			// dropped.
			if (ambient.ScaleInfo.IsStyle(ChartStyles.FastLegends))
				ResetCache();

			ambient.ReloadLegendBox();
		}

		#region IPersistable Members
		void IPersistable.Serialize(bool saving, IPersistBase context)
		{
			Serialize(saving);
		}

		/// <summary>
		/// Serializes section's data.
		/// </summary>
		/// <param name="saving">true to select saving mode, false to choose loading mode.</param>
		protected void Serialize(bool saving)
		{
			// Only loading invalidates the caches, since it can replace every label; saving
			// changes nothing.
			if (!saving)
				ResetCache();
		}
		#endregion

		#region ILabelCollection Members

		int ILabelCollection.CountNotEmpty
		{
			get
			{
				if (!m_countNotEmptyValid)
					CalcCountNotEmpty();

				return m_countNotEmpty;
			}
		}

		bool ILabelCollection.IsEmpty
		{
			get
			{
				return Count == 0;
			}
		}

		void ILabelCollection.Clear()
		{
			ClearCount();
		}

		Size ILabelCollection.GetTextExtent(IGraphicsEx g, Font font, bool fastFlag, out bool calculated)
		{
			// Cached and the font differs, or printing: re-measure just the two cached extreme
			// labels with the new font rather than every label. This assumes the same labels stay
			// the extremes under the new font.
			if (m_getTextExtentValid && (font != m_font || Ambient.ScaleInfo.IsPrinting) && g != null)
			{
				ILabelCollection labelCollection = this;

				SizeF widest = g.MeasureString(labelCollection[m_minIndex], font);
				SizeF tallest = g.MeasureString(labelCollection[m_maxIndex], font);

				calculated = true;
				return new Size((int)widest.Width, (int)tallest.Height);
			}

			calculated = false;

			if (!m_getTextExtentValid)
			{
				CalcGetTextExtent(g, font);
				calculated = true;

				// The result is kept as valid only when the caller asks for fast mode; otherwise
				// each call measures all labels again.
				if (fastFlag)
				{
					m_getTextExtentValid = true;
					m_font = font;
				}
			}

			return m_maxSize;
		}

		string ILabelCollection.this[int index]
		{
			get
			{
				object item = this[index];
				IAttributesOwner labelItem = item as IAttributesOwner;
				// Each item must implement IAttributesOwner; any other item makes the as-cast give
				// null and throws here.
				return labelItem.Text;
			}

			set
			{
				object item = this[index];
				IAttributesOwner labelItem = item as IAttributesOwner;
				labelItem.Text = value;
			}
		}

		#endregion

		void CalcGetTextExtent(IGraphicsEx chartGraphics, Font font)
		{
			// An empty collection leaves the size at 0x0 and both indexes unchanged.
			m_maxSize = new Size(0, 0);
			ILabelCollection labelCollection = this;

			int labelCollection_Count = Count;

			for (int index = 0; index < labelCollection_Count; index++)
			{
				SizeF sizef = chartGraphics.MeasureString(labelCollection[index], font);

				Size newSize = sizef.ToSize();

				if (newSize.Width > m_maxSize.Width)
				{
					m_maxSize.Width = newSize.Width;
					m_minIndex = index;
				}

				// Ties keep the earlier index, since only a strictly larger width or height
				// replaces the current maximum.
				if (newSize.Height <= m_maxSize.Height)
					continue;

				m_maxSize.Height = newSize.Height;
				m_maxIndex = index;
			}
		}

		void CalcCountNotEmpty()
		{
			ILabelCollection labelCollection = this;

			m_countNotEmptyValid = true;
			m_countNotEmpty = 0;

			for (int index = 0; index < Count; index++)
			{
				string text = labelCollection[index];

				if (!string.IsNullOrEmpty(text))
					m_countNotEmpty++;
			}
		}

		void ResetCache()
		{
			m_getTextExtentValid = false;
			m_countNotEmptyValid = false;
		}

		/// <summary>
		/// Resets the cache completely.
		/// </summary>
		protected void ClearCount()
		{
			ResetCache();

			m_minIndex = m_maxIndex = 0;
			m_countNotEmpty = 0;
			m_maxSize = new Size(0, 0);
		}

		/// <summary>
		/// Updates text.
		/// </summary>
		/// <param name="index">Index of the text to be updated.</param>
		/// <param name="text">New text.</param>
		protected void UpdateText(int index, string text)
		{
			int count = Count;
			ILabelCollection labelCollection = this;

			string oldText;
			// An index outside the current items, as when a new item is added at the end, counts
			// as previously empty text.
			if (index < 0 || index >= count)
				oldText = string.Empty;
			else
				oldText = labelCollection[index];

			if (oldText == null)
				oldText = string.Empty;

			if (text == null)
				text = string.Empty;

			bool recalcNeeded = false;

			// The non-empty count is adjusted step by step, e.g. 3 becomes 4 when an empty label
			// gets text, instead of recounting all labels.
			if (m_countNotEmptyValid)
			{
				bool wasEmpty = oldText.Length == 0;
				bool isEmpty = text.Length == 0;

				if (wasEmpty && !isEmpty)
				{
					recalcNeeded = true;
					m_countNotEmpty++;
				}
				else
				if (!wasEmpty && isEmpty)
				{
					recalcNeeded = true;
					m_countNotEmpty--;
				}
			}

			if (m_getTextExtentValid)
			{
				Size oldTextSize = Size.Empty;
				Size newTextSize = Size.Empty;

				IGraphicsEx g = AxisFormatHelper.GetGraphics(Ambient);

				try
				{
					SizeF old = g.MeasureString(oldText, m_font);
					oldTextSize = old.ToSize();

					SizeF @new = g.MeasureString(text, m_font);
					newTextSize = @new.ToSize();
				}
				catch
				{
					// If measuring fails, the size cache is dropped and the else branch forces a
					// full recalculation.
					m_getTextExtentValid = false;
				}

				g.Dispose();

				// An incremental update is only valid when the label grows or was not the widest
				// or tallest. Shrinking the widest or tallest label could lower the maximum, which
				// is unknown without re-measuring, so the cache is dropped.
				if (m_getTextExtentValid &&
					(newTextSize.Width > oldTextSize.Width || oldTextSize.Width != m_maxSize.Width) &&
					(newTextSize.Height >= oldTextSize.Height || oldTextSize.Height != m_maxSize.Height))
				{
					if (newTextSize.Width > m_maxSize.Width)
					{
						m_maxSize.Width = newTextSize.Width;
						m_minIndex = index;

						recalcNeeded = true;
					}

					if (newTextSize.Height > m_maxSize.Height)
					{
						m_maxSize.Height = newTextSize.Height;
						m_maxIndex = index;

						recalcNeeded = true;
					}
				}
				else
				{
					m_getTextExtentValid = false;
					recalcNeeded = true;
				}
			}
			else
				recalcNeeded = true;

			// With NoLegInvalidate, or with no ambient, the caches are still updated but no
			// repaint is requested.
			if (Ambient == null || Ambient.ScaleInfo.IsStyle(ChartStyles.NoLegInvalidate))
				return;

			RepaintFlags repaintFlags = RepaintFlags.PreserveData | RepaintFlags.PreserveLegend;

			if (recalcNeeded)
			{
				repaintFlags |= RepaintFlags.MeasureGaugeDimension | RepaintFlags.LayoutData | RepaintFlags.Setup | RepaintFlags.High | RepaintFlags.Low | RepaintFlags.Medium;

				// Count is read before the change, so a collection that was empty before this
				// update also asks for the minimum legend width.
				if (count == 0)
					repaintFlags |= RepaintFlags.SerLegMinWidth;
			}

			Ambient.Repaint(repaintFlags);
		}

		void ISeriesTextStore.OnTextChanged(int index, string text)
		{
			UpdateText(index, text);
		}

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="item">A new item to be added.</param>
		/// <param name="index">Specifies the position of the new item in the collection.</param>
		protected override void PrepareItemBeforeAdding(object item, int index)
		{
			base.PrepareItemBeforeAdding(item, index);

			IAttributesOwner labelItem = item as IAttributesOwner;
			labelItem.SetParentNotify(this);

			int count = Count;
			UpdateText(count, labelItem.Text);

			if (m_minIndex == count)
				m_minIndex = index;
			else if (m_minIndex >= index)
				m_minIndex++;

			if (m_maxIndex == count)
				m_maxIndex = index;
			else if (m_maxIndex >= index)
				m_maxIndex++;
		}

		/// <summary>
		/// Removes the given item from the collection.
		/// </summary>
		/// <param name="index">Specifies the position of the item to be removed.</param>
		public override void RemoveAt(int index)
		{
			// Clearing the text first lets the caches adjust while the item can still be read at
			// this index.
			UpdateText(index, string.Empty);

			base.RemoveAt(index);

			if (m_minIndex > index)
				m_minIndex--;

			if (m_maxIndex > index)
				m_maxIndex--;
		}

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			// The caches are reset after the base has removed the items, so no stale sizes
			// survive.
			ClearCount();
		}
	}
}
