namespace DravoTec.WinForms.Internal
{
	using System;
	using System.Drawing;

	/// <summary>
	/// A scroll bar painted inside the chart (axis scrolling, data grid). Its owner sets the range
	/// and the thumb size with Initialize, paints it, and hands it the mouse; a position changed
	/// by the mouse is reported to the owner through UpdateScrollPosition.
	/// </summary>
	public sealed class EmbeddedScrollBar
	{
		[Flags]
		internal enum Flags
		{
			None = 0,
			/// <summary>The bar runs horizontally.</summary>
			Horz = 1,
			/// <summary>A frame is drawn around the bar.</summary>
			DrawBox = 2,
			/// <summary>A vertical bar has position 0 at the top instead of the bottom.</summary>
			Top2Bottom = 4
		}

		const int MinThumb = 8;

		IScrollBarContainer container;
		Flags flags;
		int length;
		double proportion = 1;
		int maxPosition;
		int position;
		Rectangle bounds;
		bool dragging;
		int dragOffset;

		internal EmbeddedScrollBar(IScrollBarContainer container)
		{
			this.container = container;
		}

		/// <summary>
		/// Sets the bar length in pixels, the share of the whole that is visible (the thumb size)
		/// and the greatest position.
		/// </summary>
		internal void Initialize(int length, double proportion, int maxPosition, Flags flags)
		{
			this.length = length;
			this.proportion = double.IsNaN(proportion) ? 1 : Math.Max(0, Math.Min(1, proportion));
			this.maxPosition = Math.Max(0, maxPosition);
			this.flags = flags;
			position = Math.Max(0, Math.Min(position, this.maxPosition));
		}

		internal int Position
		{
			get { return position; }
			set { position = value; }
		}

		internal bool Horizontal { get { return (flags & Flags.Horz) != 0; } }

		int Length { get { return bounds.IsEmpty ? length : (Horizontal ? bounds.Width : bounds.Height); } }

		int ThumbLength { get { return Math.Min(Length, Math.Max(MinThumb, (int)(Length * proportion))); } }

		/// <summary>Offset of the thumb from the start (left or top) of the bar.</summary>
		int ThumbOffset
		{
			get
			{
				int travel = Length - ThumbLength;
				int offset = maxPosition == 0 ? 0 : (int)((long)travel * Math.Min(position, maxPosition) / maxPosition);
				return Horizontal || (flags & Flags.Top2Bottom) != 0 ? offset : travel - offset;
			}
		}

		/// <summary>The position whose thumb starts at offset.</summary>
		int PositionFromOffset(int offset)
		{
			int travel = Length - ThumbLength;
			if (travel <= 0)
				return 0;
			offset = Math.Max(0, Math.Min(travel, offset));
			if (!Horizontal && (flags & Flags.Top2Bottom) == 0)
				offset = travel - offset;
			return (int)Math.Round((double)offset * maxPosition / travel);
		}

		Rectangle ThumbBounds
		{
			get
			{
				Rectangle r = bounds;
				if (Horizontal)
				{
					r.X += ThumbOffset;
					r.Width = ThumbLength;
				}
				else
				{
					r.Y += ThumbOffset;
					r.Height = ThumbLength;
				}
				return r;
			}
		}

		/// <summary>Paints the bar in rc: the track in back, the thumb in fore.</summary>
		internal void Paint(IGraphicsEx gx, Color back, Color fore, ref Rectangle rc)
		{
			bounds = rc;
			Brush brush = new SolidBrush(back);
			gx.FillRectangle(brush, rc);
			brush.Dispose();
			Rectangle thumb = ThumbBounds;
			thumb.Inflate(Horizontal ? 0 : -1, Horizontal ? -1 : 0);
			brush = new SolidBrush(fore);
			gx.FillRectangle(brush, thumb);
			brush.Dispose();
			if ((flags & Flags.DrawBox) != 0)
			{
				Pen pen = new Pen(fore);
				gx.DrawRectangle(pen, new Rectangle(rc.X, rc.Y, rc.Width - 1, rc.Height - 1));
				pen.Dispose();
			}
		}

		internal bool IsHit(int x, int y)
		{
			return bounds.Contains(x, y);
		}

		/// <summary>
		/// Starts a drag on the thumb; a press on the track moves the thumb there first.
		/// </summary>
		internal UITrackDirection BeginTrack(int x, int y)
		{
			int at = Horizontal ? x - bounds.X : y - bounds.Y;
			if (!ThumbBounds.Contains(x, y))
				SetPosition(PositionFromOffset(at - ThumbLength / 2));
			dragOffset = at - ThumbOffset;
			dragging = true;
			return Horizontal ? UITrackDirection.XOnly : UITrackDirection.YOnly;
		}

		internal void Track(int x, int y)
		{
			if (!dragging)
				return;
			int at = Horizontal ? x - bounds.X : y - bounds.Y;
			SetPosition(PositionFromOffset(at - dragOffset));
		}

		internal void EndTrack()
		{
			dragging = false;
		}

		void SetPosition(int value)
		{
			if (value == position)
				return;
			position = value;
			container.UpdateScrollPosition(this);
		}
	}
}
