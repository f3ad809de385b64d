namespace DravoTec.WinForms
{
	using System.ComponentModel;
	using System.Drawing;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// The custom grid lines of an axis.
	/// </summary>
	public sealed class CustomGridLineCollection : LabelAwareCollection, IRequiresAmbient
	{
		Axis axis;

		public CustomGridLineCollection() : this(null, null) { }

		internal CustomGridLineCollection(IAmbient ambient, Axis axis) : base(ambient, false, RepaintFlags.All)
		{
			this.axis = axis;
		}

		protected override object NewItem()
		{
			return new CustomGridLine();
		}

		protected override void PrepareItemBeforeAdding(object item, int index)
		{
			base.PrepareItemBeforeAdding(item, index);
			((CustomGridLine)item).Axis = axis;
		}

		public new CustomGridLine this[int index] { get { return (CustomGridLine)base[index]; } }

		public void Add(CustomGridLine item) { base.Add(item); }

		public void AddRange(CustomGridLine[] items) { base.AddRange(items); }

		public void Insert(int index, CustomGridLine item) { base.Insert(index, item); }

		public void Remove(CustomGridLine item) { base.Remove(item); }

		public void CopyTo(CustomGridLine[] items, int index) { base.CopyTo(items, index); }

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Axis Axis
		{
			get { return axis; }
			internal set
			{
				axis = value;
				foreach (CustomGridLine line in this)
					line.Axis = value;
			}
		}

		/// <summary>
		/// Adds to objectArea the margin space the labels of lines with outside text need on the
		/// sides being laid out.
		/// </summary>
		internal void MeasureLabels(ScaleInfoBase scaleInfo, Axis axis, RepaintFlags rp, ref Rectangle objectArea, IGraphicsEx gx)
		{
			foreach (CustomGridLine line in this)
			{
				RepaintFlags side = line.GetRepaintFlags(scaleInfo, axis) & rp;
				if (side == RepaintFlags.None)
					continue;
				Size size = gx.MeasureString(line.BuildLabel(axis), line.Font).ToSize();
				if (axis.IsHorizontal(scaleInfo))
					AxisFormatHelper.Transpose(ref size);
				AxisFormatHelper.InflateShrink(ref objectArea, side, size);
			}
		}

		/// <summary>Draws the lines of the back (before) or front pass.</summary>
		internal void ApplyToItems(SeriesMarkPainter painter, Axis axis, bool back)
		{
			foreach (CustomGridLine line in this)
				line.DrawLine(painter, axis, back);
		}

		/// <summary>Paints the lines for detection and returns the one under the detection point.</summary>
		internal IUIObject FindDetectedItem(SeriesMarkPainter painter, Axis axis, bool back)
		{
			foreach (CustomGridLine line in this)
			{
				painter.ResetDetect();
				line.DrawLine(painter, axis, back);
				if (painter.DetectCheck())
					return line;
			}
			return null;
		}
	}
}
