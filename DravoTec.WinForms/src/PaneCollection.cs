namespace DravoTec.WinForms
{
	using System.Drawing;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// The panes of a chart. The main pane, at index 0, is always present.
	/// </summary>
	public sealed class PaneCollection : RequiresAmbientCollection, IListPersist
	{
		PaneCollection() : this(null) { }

		internal PaneCollection(IAmbient ambient) : base(ambient, true, RepaintFlags.PanesView | RepaintFlags.Update)
		{
			Add(new Pane(ambient));
		}

		protected override object NewItem()
		{
			return new Pane(Ambient);
		}

		public Pane this[int index] { get { return (Pane)base[index]; } }

		public void Add(Pane pane) { base.Add(pane); }

		public void Insert(int index, Pane pane) { base.Insert(index == 0 ? 1 : index, pane); }

		public void Remove(Pane pane) { RemoveAt(IndexOf(pane)); }

		public int IndexOf(Pane pane)
		{
			for (int i = 0; i < Count; i++)
				if (this[i] == pane)
					return i;
			return -1;
		}

		/// <summary>The main pane cannot be removed.</summary>
		public override void RemoveAt(int index)
		{
			if (index > 0)
				base.RemoveAt(index);
		}

		/// <summary>Removes every pane but the main one.</summary>
		public override void Clear()
		{
			while (Count > 1)
				base.RemoveAt(Count - 1);
		}

		int IListPersist.GetIndexes(out string[] attribs)
		{
			attribs = new string[] { "index" };
			return 1;
		}

		void IListPersist.SetItem(int[] indices, object item) { Add((Pane)item); }

		void IListPersist.EnumeratedItemToIndex(object enumItem, out int[] itemIndices, out object strayItem)
		{
			itemIndices = new int[1];
			strayItem = enumItem;
			if (enumItem != null)
				itemIndices[0] = ((Pane)enumItem).Index;
		}

		object IListPersist.ItemFromIndex(int[] itemIndices)
		{
			while (itemIndices[0] >= Count)
				base.Add(NewItem());
			return this[itemIndices[0]];
		}

		/// <summary>
		/// Shares the plot length (height, or width when horizontal) among the visible panes by
		/// their proportions, after each takes the room for its title and separator, and lays
		/// their Y axes out in their slices.
		/// </summary>
		internal void LayoutPanes(ScaleInfoBase si, IGraphicsEx gx, int length, int height)
		{
			bool horizontal = si.m_bHorizontal;
			double total = 0;
			int extra = 0;
			foreach (Pane pane in this)
			{
				pane.ResetOffsets();
				pane.ApplyTitleDock(si);
				if (!pane.Visible)
					continue;
				total += pane.Proportion;
				extra += pane.LayoutOffset(gx, horizontal);
			}
			if (total == 0)
				return;
			int stage = (horizontal ? length : height) - extra;
			int decMin = 0, decMax = extra;
			// From the last pane, at the max end, down to the main one, so that each pane's offset
			// from max takes its own title and those of the panes beyond it.
			double cumulative = total;
			for (int i = Count - 1; i >= 0; i--)
			{
				Pane pane = this[i];
				if (!pane.Visible)
					continue;
				pane.UpdateOffsets(stage, cumulative, total, ref decMin, ref decMax);
				cumulative -= pane.Proportion;
				pane.PaintAxisItems(si, gx, length, height);
			}
		}

		/// <summary>Lets the axes of every pane add the margins they need to rc.</summary>
		internal void PaintAxes(ScaleInfoBase si, IGraphicsEx gx, RepaintFlags flags, ref Rectangle rc)
		{
			foreach (Pane pane in this)
				pane.PaintAxes(si, gx, flags, ref rc);
		}

		/// <summary>Paints the frame and background of every pane.</summary>
		internal void PaintFrames(SeriesMarkPainter pm, IAdornment background, bool rotateView)
		{
			foreach (Pane pane in this)
				pane.PaintFrame(pm, background, rotateView);
		}

		/// <summary>Paints the axes of every pane in the pass paint selects.</summary>
		internal AxisPaint ResolveAxisPaint(SeriesMarkPainter pm, Rectangle[] rects, AxisPaint paint)
		{
			AxisPaint ret = AxisPaint.None;
			foreach (Pane pane in this)
				ret |= pane.ResolveAxisPaint(pm, rects, paint);
			return ret;
		}

		/// <summary>Returns the pane element at x, y, or null.</summary>
		internal IUIObject HitTest(SeriesMarkPainter pm, Rectangle[] rects, int x, int y, bool axesOnly)
		{
			foreach (Pane pane in this)
			{
				IUIObject ui = pane.HitTest(pm, rects, x, y, axesOnly);
				if (ui != null)
					return ui;
			}
			return null;
		}
	}
}
