/*
 * Holds the shared state of a border painter: the chosen border color, the color-matrix attributes
 * built from it, the adornment, and an ambient color source. It also supplies layout helpers for
 * derived painters, which implement side drawing, tiling, side sizing and painting. The explicit
 * IBorderPainter members map a ContentAlignment to an AdornmentPosition, wrap the Graphics in
 * GraphicsEx and delegate to those abstract methods. ColorAttributes is cached: UpdateColor
 * rebuilds it only when it is null or the resolved color changed, and SetBorderColor and
 * ResetAttributes dispose it so the next UpdateColor recreates it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	// BorderPainterBase defines pure virtual style support information required and utilized by ImageBorderHost
	internal abstract class BorderPainterBase : IBorderPainter
	{
		/// <summary>
		/// The color ColorAttributes was last built from; UpdateColor compares against it to decide
		/// whether to rebuild.
		/// </summary>
		internal Color ResolvedColor;
		internal ImageAttributes ColorAttributes;
		internal Color BaseColor;
		internal IAdornment Adornment;
		internal IFrameAmbient FrameAmbient;
		/// <summary>
		/// Host given at construction; BorderColor reads its BaseColor when deferring to the
		/// ambient source.
		/// </summary>
		ImageBorderHost pool;

		// abstract interface block
		public abstract void DrawSide(IGraphicsEx g, AdornmentPosition which, ref Rectangle usable);
		public abstract void DrawTiled(IGraphicsEx g, AdornmentPosition which, ref Rectangle rect, int width, bool y_invert);
		public abstract Size GetSideSize(AdornmentPosition which);
		public abstract void Paint(ref PaintInfo paintInfo, ref Rectangle clip);

		public BorderPainterBase(ImageBorderHost origin)
		{
			pool = origin;
		}

		public virtual void ResetAttributes()
		{
			if (ColorAttributes != null)
			{
				ColorAttributes.Dispose();
				ColorAttributes = null;
			}
		}
		
		public void SetSimpleBorder(SimpleBorderType style)
		{
			Adornment = new SimpleBorder(style);
		}

		#region BitmapStore aiding routines
		/// <summary>
		/// Trims the width so the span between the TopLeft and TopRight pieces is a whole multiple
		/// of BorderBounds.Top, and trims the height likewise with BorderBounds.Left. Example:
		/// width 100, corner widths 10 and 10, Top 7: the span is 80, 80 % 7 is 3, so the width
		/// becomes 97.
		/// </summary>
		internal void AdjustForBorders(ref Rectangle rect, ImageBorderHost it)
		{
			int diff;

			if (it.BorderBounds.Top > 0)
			{
				Size size = GetSideSize(AdornmentPosition.TopLeft);
				int full = rect.Width - size.Width;

				Size right = GetSideSize(AdornmentPosition.TopRight);
				diff = full - right.Width;

				rect.Width -= diff % it.BorderBounds.Top;
			}

			if (it.BorderBounds.Left > 0)
			{
				Size size = GetSideSize(AdornmentPosition.TopLeft);
				int full = rect.Height - size.Height;

				Size bottom = GetSideSize(AdornmentPosition.BottomLeft);
				diff = full - bottom.Height;

				rect.Height -= diff % it.BorderBounds.Left;
			}
		}

		/// <summary>
		/// clip acts as margins, with Width and Height as the right and bottom insets: (0,0,100,50)
		/// with (2,3,4,5) gives (2,3,94,42).
		/// </summary>
		internal Rectangle InsetRectangle(ref Rectangle paintInfo, ref Rectangle clip)
		{
			return new Rectangle(paintInfo.Left + clip.Left,
								 paintInfo.Top  + clip.Top,
								 paintInfo.Width  - clip.Left - clip.Width,
								 paintInfo.Height - clip.Top  - clip.Height);
		}

		internal Rectangle[] LayoutCells(BorderSegment[] style, Rectangle draw)
		{
			int full;
			Rectangle[] rects;

			if (style == null)
				return null;

			if ((full = style.Length) == 0)
				return null;

			rects = new Rectangle[full];
			for (int i = 0; i < full; ++i)
			{
				BorderSegment side = style[i];

				// With Left set, side.Left offsets from the left edge; adding Right stretches the
				// cell to stop side.Right short of the right edge, otherwise side.Right is the
				// width. Example: draw X 0, width 100, Left 5, Right 8, both flags: X 5, width 87.
				if ((side.Mode & BorderSegmentFlags.Left) != 0)
				{
					rects[i].X = side.Left + draw.X;
					if ((side.Mode & BorderSegmentFlags.Right) != 0)
						rects[i].Width = draw.Right - side.Right - rects[i].X;
					else
						rects[i].Width = side.Right;
				}
				else
				{
					// Without Left, the cell hugs the right edge, with width side.Left and gap
					// side.Right: Right 100, Left 10, Right 4 gives X 86.
					rects[i].X = draw.Right - side.Right - side.Left;
					rects[i].Width = side.Left;
				}

				// Vertical placement follows the same rules using Top and Bottom.
				if ((side.Mode & BorderSegmentFlags.Top) != 0)
				{
					rects[i].Y = side.Top + draw.Y;
					if ((side.Mode & BorderSegmentFlags.Bottom) != 0)
						rects[i].Height = draw.Bottom - side.Bottom - rects[i].Y;
					else
						rects[i].Height = side.Bottom;
				}
				else
				{
					rects[i].Y = draw.Bottom - side.Bottom - side.Top;
					rects[i].Height = side.Top;
				}
			}
			return rects;
		}

		internal static ImageAttributes CreateColorAttributes(Color color)
		{
			ImageAttributes tmp = new ImageAttributes();
			ColorMatrix matrix = new ColorMatrix();

			// Each channel is scaled by the color's component, so white leaves bitmap pixels
			// unchanged; Tile wrap supports tiled drawing.
			matrix.Matrix00 = color.R / 255f;
			matrix.Matrix11 = color.G / 255f;
			matrix.Matrix22 = color.B / 255f;
			matrix.Matrix33 = color.A / 255f;

			tmp.SetWrapMode(WrapMode.Tile);
			tmp.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			return tmp;
		}
		
		internal void UpdateColor(ImageBorderHost it, Color color)
		{
			Color col;

			// An external-mask host uses the passed color; otherwise an empty BaseColor defers to
			// the ambient source.
			if (it != null && (it.Flags & PainterFlags.MaskExternal) != 0)
				col = color;
			else if (it != null && FrameAmbient != null && BaseColor.IsEmpty)
				col = FrameAmbient.GetElementColor(it.BaseColor);
			else
				col = BaseColor;

			if (col != ResolvedColor && ColorAttributes != null)
			{
				ColorAttributes.Dispose();
				ColorAttributes = null;
			}

			if (ColorAttributes == null)
			{
				ResolvedColor = col;
				ColorAttributes = CreateColorAttributes(col);
			}
		}
		#endregion

		#region IBorderPainter Members
		public virtual bool TryApplyInset(ref Rectangle rect, bool adjust, ImageBorderHost it)
		{
			if (adjust)
				AdjustForBorders(ref rect, it);

			// Returns false without insetting when the right margin is zero, although rect may
			// already have been trimmed.
			if (it.ContentMargins.Width == 0)
				return false;

			rect = InsetRectangle(ref rect, ref it.ContentMargins);
			return true;
		}

		public virtual Color BorderColor()
		{
			if (FrameAmbient == null || !BaseColor.IsEmpty)
				return BaseColor;
			return FrameAmbient.GetElementColor(pool.BaseColor);
		}

		public virtual void SetBorderColor(Color value)
		{
			BaseColor = value;
			if (ColorAttributes != null)
				ColorAttributes.Dispose();
			if (Adornment != null)
				Adornment.Color = value;
			ColorAttributes = null;
		}

		void IBorderPainter.DrawCorner(Graphics g, Point corner, ContentAlignment align)
		{
			AdornmentPosition t = BorderAlign(align);
			Rectangle lea_ave = new Rectangle(corner, GetSideSize(t));
			IGraphicsEx xg = new GraphicsEx(g);
			DrawSide(xg, t, ref lea_ave);
		}

		void IBorderPainter.DrawMiddle(Graphics destination, Rectangle bound, ContentAlignment align)
		{
			// Top and bottom centre pieces are tiled with the invert flag set.
			bool invert = align == ContentAlignment.TopCenter || align == ContentAlignment.BottomCenter;

			IGraphicsEx xg = new GraphicsEx(destination);
			DrawTiled(xg, BorderAlign(align), ref bound, 1, invert);
		}

		Size IBorderPainter.GetSize(ContentAlignment corner)
		{
			return GetSideSize(BorderAlign(corner));
		}

		/// <summary>
		/// MiddleCenter and any other unlisted value fall through to the default position.
		/// </summary>
		private AdornmentPosition BorderAlign(ContentAlignment corner)
		{
			switch (corner)
			{
				case ContentAlignment.TopLeft:
					return AdornmentPosition.TopLeft;

				case ContentAlignment.TopCenter:
					return AdornmentPosition.TopCenter;

				case ContentAlignment.TopRight:
					return AdornmentPosition.TopRight;

				case ContentAlignment.MiddleLeft:
					return AdornmentPosition.MiddleLeft;

				case ContentAlignment.MiddleRight:
					return AdornmentPosition.MiddleRight;

				case ContentAlignment.BottomLeft:
					return AdornmentPosition.BottomLeft;

				case ContentAlignment.BottomCenter:
					return AdornmentPosition.BottomCenter;

				case ContentAlignment.BottomRight:
					return AdornmentPosition.BottomRight;		
			}
			return default(AdornmentPosition);
		}
		#endregion
	}

}
