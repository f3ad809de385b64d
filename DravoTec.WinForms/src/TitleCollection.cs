namespace DravoTec.WinForms
{
	using System.Drawing;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// The titles of a chart or of a bar, docked around it.
	/// </summary>
	public sealed class TitleCollection : RequiresAmbientCollection, IRequiresFrameAmbient
	{
		IFrameAmbient frameAmbient;

		public TitleCollection() : base(true, RepaintFlags.Layout) { }

		internal TitleCollection(IAmbient ambient) : base(ambient, true, RepaintFlags.Layout) { }

		protected override object NewItem()
		{
			return new TitleDockable();
		}

		void IRequiresFrameAmbient.SetAmbient(IFrameAmbient ambient)
		{
			frameAmbient = ambient;
			foreach (Title title in this)
				AmbientUtils.SetFrameAmbient(title, ambient);
		}

		protected override void PrepareItemBeforeAdding(object item, int index)
		{
			base.PrepareItemBeforeAdding(item, index);
			if (frameAmbient != null)
				AmbientUtils.SetFrameAmbient(item, frameAmbient);
		}

		public Title this[int index] { get { return (Title)base[index]; } }

		public void Add(Title title) { base.Add(title); }

		public void AddRange(Title[] titles) { base.AddRange(titles); }

		public void Insert(int index, Title title) { base.Insert(index, title); }

		public void Remove(Title title) { base.Remove(title); }

		public void CopyTo(Title[] titles, int index) { base.CopyTo(titles, index); }

		/// <summary>
		/// Adds to rect the room the titles take on the sides in what, and returns the widest
		/// title.
		/// </summary>
		internal int DoPaint(IGraphicsEx gx, RepaintFlags what, ref Rectangle rect)
		{
			int maxWidth = 0;
			foreach (Title title in this)
				title.ApplyMargin(gx, what, ref rect, ref maxWidth);
			return maxWidth;
		}

		/// <summary>
		/// Paints the titles in the parts around the plot area (rects holds the four sides and
		/// the plot area), stacking titles that share a side.
		/// </summary>
		internal void Draw(SeriesMarkPainter painter, Rectangle[] rects)
		{
			Rectangle[] parts = (Rectangle[])rects.Clone();
			Rectangle none = Rectangle.Empty;
			foreach (Title title in this)
				title.Paint(painter, parts, ref none, false, HighlightState.Normal);
		}

		/// <summary>Paints the titles for detection and returns the one under the detection point.</summary>
		internal IUIObject HitTest(SeriesMarkPainter painter, Rectangle[] rects)
		{
			Rectangle[] parts = (Rectangle[])rects.Clone();
			Rectangle none = Rectangle.Empty;
			foreach (Title title in this)
			{
				painter.ResetDetect();
				title.Paint(painter, parts, ref none, false, HighlightState.Normal);
				if (painter.DetectCheck())
					return title;
			}
			return null;
		}
	}
}
