using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// Builds border and mask sprite sheets for one frame, falling back to the stock round or
	/// square figures when the flags ask for them.
	/// </summary>
	internal sealed class BitmapBorderPainter : ImageBorderHost, IDisposable
	{
		internal SpriteSheet BorderSheet;
		internal SpriteSheet MaskSheet;
		static BorderImageSet support_center, support_corner;

		public BitmapBorderPainter(IResourceSource origin, IResourceSource stream, IResourceSource bounds, string allow_borders,
			string trait, Bitmap bitmap)
		{
			Load(bounds, allow_borders, trait);

			if ((Flags & PainterFlags.InternalRectObj) != 0)
			{
				Flags |= PainterFlags.InternalMask;
			}
			else if ((Flags & (PainterFlags.BorderMask | PainterFlags.AllowZeroWidthSide)) != 0)
			{
				LoadStockFigures();
				Flags |= PainterFlags.InternalMask;

				// RoundedRectStock picks the round figure set, otherwise the square one; both come
				// from LoadStockFigures just above.
				BorderImageSet stock = ((Flags & PainterFlags.RoundedRectStock) != 0) ? support_center : support_corner;
				this.BorderSheet.ApplyImageSet(stock, false);
				this.MaskSheet.ApplyImageSet(stock, true);
			}

			if ((Flags & PainterFlags.ExtractBitmaps) != 0)
			{
				// Walks every position from CenterLeft up to index 26, cutting a per-side copy
				// from both the border and the mask sheet.
				for (AdornmentPosition i = AdornmentPosition.CenterLeft; (int)i < 26; ++i)
				{
					this.BorderSheet.PrepareSide(i, false);
					this.MaskSheet.PrepareSide(i, false);
				}
			}
			else
			{
				// stock outer frame
				if (BorderBounds.Left != 0)
					FillComponentsStock(AdornmentPosition.MiddleLeft);
				if (BorderBounds.Right != 0)
					FillComponentsStock(AdornmentPosition.MiddleRight);
				if (BorderBounds.Top != 0)
					FillComponentsStock(AdornmentPosition.TopCenter);
				if (BorderBounds.Bottom != 0)
					FillComponentsStock(AdornmentPosition.BottomCenter);
			}
		}

		/// <summary>
		/// The mask side is only stretched when MaskScale is set, so without it the mask keeps the
		/// sheet's original rectangle.
		/// </summary>
		void FillComponentsStock(AdornmentPosition idx)
		{
			BorderSheet.PrepareSide(idx, true);
			if ((Flags & PainterFlags.MaskScale) != 0)
				MaskSheet.PrepareSide(idx, true);
		}

		protected override void LoadExtra(IResourceSource stream)
		{
			Bitmap image;
			Bitmap mask;

			image = (Bitmap)stream.GetImage("ImgBorder.bmp");
			mask = (Bitmap)stream.GetImage("ImgMask.bmp");
			// Black pixels in the mask become transparent before the sheet is built, so black
			// areas of the mask let the background through.
			mask.MakeTransparent(Color.Black);

			BorderSheet = SpriteSheet.Create(stream, image);
			// Reading the region list returns null at end of stream; an empty sheet then leaves
			// GetCell returning empty cells.
			if (BorderSheet == null)
				BorderSheet = new SpriteSheet();

			MaskSheet = SpriteSheet.Create(stream, mask);
			if (MaskSheet == null)
				MaskSheet = new SpriteSheet(BorderSheet, mask);
		}

		static void LoadStockFigures()
		{
			IResourceSource load;

			if ((load = new ResourceFileSource("Res.", "Stock")).LoadResource("Stock.txt"))
			{
				support_center = new BorderImageSet(load, "Round");
				support_corner = new BorderImageSet(load, "Square");
				// Reads past one trailing short after both figure sets.
				load.ReadShort();
			}
			load.Dispose();
		}
		
		public override void Dispose()
		{
		}

		void IDisposable.Dispose()
		{
			this.Dispose();
		}

		public override BorderPainterBase CreatePainter()
		{
			ImageAdornmentPainter info = new ImageAdornmentPainter(this);

			if (!SolidColor.IsEmpty)
				info.BaseColor = SolidColor;

			return info;
		}
	}

	/// <summary>
	/// BorderImageSet stores all the graphic parts, stock figures, bitmap terminators, 
	/// associated with borders that was provided in the linked text file.
	/// </summary>
	internal sealed class BorderImageSet
	{
		internal Bitmap BorderBitmap;
		internal Bitmap MaskBitmap;
		internal Rectangle[] Regions;

		public BorderImageSet(IResourceSource stream, string trait)
		{
			this.BorderBitmap = (Bitmap)stream.GetImage(string.Format("ImgBorder{0}.bmp", trait));
			this.MaskBitmap = (Bitmap)stream.GetImage(string.Format("ImgMask{0}.bmp", trait));
			this.MaskBitmap.MakeTransparent(Color.Black);
			this.Regions = SpriteSheet.ReadRegions(stream);
		}
	}

	/// <summary>
	/// SpriteSheet maintains a collection of graphic subrections referring a full bitmap pictures. 
	/// This class is responsible also for providing necesarry imaging masks and stock figures.
	/// </summary>
	internal sealed class SpriteSheet
	{
		// array of rectangles indexing graphic resources
		private Rectangle[] resources;

		// per-side bitmaps prepared for drawing
		private Bitmap[] images;

		// link to all full-size original images or their modified duplicates used while drawing
		private Bitmap image;
		private Bitmap mask;

		// initialization from other an array of rectangles and an existing full-size bitmap
		private SpriteSheet(Rectangle[] resources, Bitmap bitmap)
		{
			this.resources = resources;
			image = mask = bitmap;
		}
		public SpriteSheet()
		{
		}
		public SpriteSheet(SpriteSheet another, Bitmap bitmap)
			: this(another.resources == null ? null : (Rectangle[])another.resources.Clone(), bitmap)
		{
		}


		// stock routine, reads a sequence of rectangles from stream
		public static Rectangle[] ReadRegions(IResourceSource stream)
		{
			Rectangle[] arr;
			int count, r;

			// Stream layout: array length, then the number of entries, then for each entry its
			// index followed by x, y, width and height. Indexes must ascend; skipped slots stay
			// empty. For example, length 5, count 1, index 3 gives slots 0 to 2 empty, slot 3
			// filled and slot 4 untouched.
			if ((count = stream.ReadShort()) == -1)
				return null;

			arr = new Rectangle[count];
			count = stream.ReadShort();

			r = 0;
			for (int n = 0; n < count; ++n)
			{
				int index = stream.ReadShort();
				while (r < index)
					arr[r++] = Rectangle.Empty;

				int x = stream.ReadShort(), y = stream.ReadShort();
				int w = stream.ReadShort(), h = stream.ReadShort();

				arr[r++] = new Rectangle(x, y, w, h);
			}
			return arr;
		}


		// stock routine
		public static SpriteSheet Create(IResourceSource stream, Bitmap bitmap)
		{
			Rectangle[] info;
			if ((info = ReadRegions(stream)) == null)
				return null;
			return new SpriteSheet(info, bitmap);
		}

		// stock routine, characterizing a stock set without rectangles
		public bool IsEmpty()
		{
			return resources == null;
		}

		public void ApplyImageSet(BorderImageSet stock, bool thin)
		{
			// Merged table holds 23 slots: the sheet's own rectangles first, then the stock
			// regions from slot 15 onward. Slots 15 to 22 match the range PrepareSide maps to the
			// mask bitmap.
			Rectangle[] res = new Rectangle[23];
			if (resources != null)
				Array.Copy(resources, 0, res, 0, resources.Length);
			Array.Copy(stock.Regions, 0, res, 15, stock.Regions.Length);

			this.mask = thin ? stock.MaskBitmap : stock.BorderBitmap;
			resources = res;
		}

		// stock routine, resolving array of rectangles and a corresponding modified bitmap duplicate
		public SpriteCell GetCell(AdornmentPosition which)
		{
			Bitmap image;
			// The low five bits are the slot index; the higher bits carry flags such as FlagMask,
			// FlagTile and FlagMaskThin.
			int index = (int)which & 31;

			if (resources == null || index >= resources.Length)
				return new SpriteCell(Rectangle.Empty, null);

			// Once any side has been prepared, every lookup goes through the per-slot table, even
			// for slots that still hold the full bitmap.
			if (this.images != null)
				image = this.images[index];
			else if ((which & AdornmentPosition.FlagMask) != 0)
				image = this.mask;
			else
				image = this.image;

			return new SpriteCell(resources[index], image);
		}
		/// <summary>
		/// Repeats the source rectangle across the destination: horizontally when thinmask is set,
		/// vertically otherwise, until the destination edge is passed. A partial last horizontal
		/// tile is clipped at the bitmap width.
		/// </summary>
		private void Differentiate(Bitmap origin, Rectangle orirect, Bitmap destiny, bool thinmask)
		{
			int w = orirect.Width;
			int h = orirect.Height;
			int x = orirect.X;
			int y = orirect.Y;
			int i = 0, k = 0;

			do
			{
				for (int j = 0; j < w && i + j < destiny.Width; ++j)
				{
					for (int l = 0; l < h; ++l)
					{
						Color color = origin.GetPixel(j + x, l + y);
						destiny.SetPixel(i + j, k + l, color);
					}
				}
				if (thinmask)
					i += w;
				else
					k += h;
			}
			while (thinmask ? i < destiny.Width : k < destiny.Height);
		}
		// stock routine, making a bitmap duplicate substituting a masked version of the supplied bitmap
		public bool PrepareSide(AdornmentPosition which, bool stretch)
		{
			Bitmap ncopy;
			Size size;
			Size extend;

			SpriteCell info = GetCell(which);
			if (info.Image == null || info.Bounds.IsEmpty)
				return true;

			// compute the size of the necessary bitmap copy 
			size = info.Bounds.Size;
			extend = size;
			if (stretch)
			{
				// Stretched sides are built about 200 pixels long before drawing scales or tiles
				// them.
				int length = 200;
				if ((which & AdornmentPosition.FlagMaskThin) != 0)
					size.Width = length;
				else if ((which & AdornmentPosition.FlagTile) != 0)
					// fit the extent area to a whole number of tiles
					size.Height = length + extend.Height - (length % extend.Height);
				else
					return false;
			}

			// differentiate images
			Differentiate(info.Image, info.Bounds, ncopy = new Bitmap(size.Width, size.Height), (which & AdornmentPosition.FlagMaskThin) != 0);

			if (images == null)
			{
				// The table is seeded lazily: slots 15 to 22 point at the mask bitmap and all
				// others at the main image, matching the layout made by ApplyImageSet.
				images = new Bitmap[resources.Length];
				for (int i = 0; i < resources.Length; ++i)
					images[i] = (i < 15 || i > 22) ? image : mask;
			}

			int index = (int)which & 31;
			// write back the new size, to provide possibility
			// to adjust the size of multiple adornment sections
			resources[index] = new Rectangle(0, 0, size.Width, size.Height);
			// reserve the duplicate
			images[index] = ncopy;
			return true;
		}
	}

	#region helper structures explicit used
	/// <summary>
	/// SpriteCell links the arbitrary subrection used to draw a stock figure 
	/// and an associated with it duplicate of the full bitmap.
	/// </summary>
	internal struct SpriteCell
	{
		internal Rectangle Bounds;
		internal Bitmap Image;
		
		public SpriteCell(Rectangle rect, Bitmap bitmap)
		{
			this.Bounds = rect;
			this.Image = bitmap;
		}
	}
	#endregion
}
