/*
 * Shows a bitmap inside a bordered rectangle, either at its own size (cropped to fit), stretched
 * to fill, or tiled. pw and ph cache the image's pixel size whenever the picture is set or loaded,
 * and painting reads those values. The object owns the image and any stream it was loaded from,
 * and it disposes both when the picture is replaced or the object is disposed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	public sealed class AnnotationPicture : AnnotationObject
	{
		//Internal variables
		private Image img2 = null;
		/// <summary>
		/// Kept open while the image loaded from it is in use, because GDI+ needs the source stream
		/// for the image's lifetime.
		/// </summary>
		private Stream pStream;
		private int pw;
		private int ph;
		private AnnImageMode imgMode;

		public AnnotationPicture()
		{
			imgMode = AnnImageMode.Original;
		}

		public AnnotationPicture(Image pic): this()
		{
			Picture = pic;
			SizeToFit();
		}
		#region Class internal's methods
		protected override void IntPaint(IGraphicsEx gx, bool hitTest, Rectangle r)
		{
			// During a hit test only the solid outline is filled, so the whole rectangle counts as
			// a hit.
			Rectangle t_measured = GetNormalizedBounds(r);
			if (hitTest)
			{
				gx.FillRectangle(Brushes.Black, t_measured);
				return;
			}
			gx.FillRectangle(FillBrush, t_measured.X, t_measured.Y, t_measured.Width, t_measured.Height);
			gx.DrawRectangle(BorderPen, t_measured.Left, t_measured.Top, t_measured.Width, t_measured.Height);
			if (img2 != null)
			{
				int width = 0;
				int height = 0;
				bool repeat = false;

				Size gs = Size;
				
				Color bc = BorderLine.Color;
				// A visible border shrinks the usable area. A 2-pixel border removes 3 pixels from
				// each dimension.
				if (bc.A != 0)
				{
					int dec = (BorderLine.Width*2)-1;

					gs.Width -= dec;
					gs.Height -= dec;
				}
				switch (imgMode)
				{
					case AnnImageMode.Stretch:
						width = gs.Width;
						height = gs.Height;
						break;
					
					default:
						
						if (imgMode == AnnImageMode.Tile)
						{
							repeat = true;
						}
		
						width = pw;
						height = ph;
						// Original and Tile modes show at most the image's own size, cropping it
						// to the available area.
						width = Math.Min(width, gs.Width);
						height = Math.Min(height, gs.Height);
						break;
				}	// switch

				// Corrections to handle negative scaling
				bool fx = r.Left > r.Right;
				// When the rectangle is inverted, the source starts at the far edge with a
				// negative size, which flips the image on that axis.
				bool fy = r.Top > r.Bottom;

				int width0;
				int height0;


				int x = t_measured.Left + BorderLine.Width;
				int y = t_measured.Top + BorderLine.Width;
				
				// In Tile mode each pass draws one tile and advances left to right, then top to
				// bottom. Tiles at the right and bottom edges are clipped to the display bounds.
				do  
				{
					// A stretched picture uses the whole image as source
					width0 = (imgMode == AnnImageMode.Stretch) ? pw : width;
					height0 = (imgMode == AnnImageMode.Stretch) ? ph : height;
					gx.DrawImage(
						img2
						, new Rectangle(x, y, width, height)
						, fx ? this.pw : 0
						, fy ? this.ph : 0
						, fx ? -width0 : width0
						, fy ? -height0 : height0
						, GraphicsUnit.Pixel
						, null
						);
					if (!repeat)
					{
						break;
					}

					x += width;
					Rectangle displayBounds = DisplayBounds;
					if (x >= displayBounds.Right)
					{
						x = t_measured.Left + BorderLine.Width;
						y += height;
						
						if (y >= displayBounds.Bottom)
						{	
							break;
						}
					}

					width = pw;
					width = Math.Min(width, displayBounds.Right - x);
					height = ph;
					height = Math.Min(height, displayBounds.Bottom - y);

				} while (true);
			}
		}
		#endregion Class internal's methods

		#region Class internal/private's methods
		internal void LoadFromStream(Stream pStream)
		{
			// Setting Picture first releases any previous stream, so the new stream must be stored
			// only afterwards.
			Picture = Image.FromStream(pStream);
			this.pStream = pStream;
		}
		private void InternalReleaseImg()
		{
			if (img2 != null)
			{
				img2.Dispose();
				img2 = null;
			}
			if (pStream != null)
			{
				pStream.Close();
				pStream = null;
			}
		}

		#endregion Class internal/private's methods

		#region Class internal/protected/public's Events & Properties

		public AnnImageMode Mode
		{
			get
			{
				return imgMode;
			}
			set
			{
				imgMode = value;
			}
		}
		
		public Image Picture
		{
			get
			{
				if (img2 != null)
				{	return img2;
				}
				return null;
			}
			set
			{
				// Assigning the same image again keeps it. Any other value disposes the current
				// image and closes its stream.
				if (!ReferenceEquals(value, img2))
				{
					InternalReleaseImg();
				}

				img2 = value;
				
				// Null leaves pw and ph at the old image's size.
				if (value != null)
				{
					
					pw = img2.Width;
					ph = img2.Height;
				}
			}
		}

		public void SizeToFit()
		{
			Rectangle r = ObjectRect;
			// The border is added on both sides, so a 100-pixel image with a 2-pixel border gives
			// a width of 104.
			r.Width = pw + (BorderLine.Width*2);
			r.Height = ph + (BorderLine.Width*2);
			ObjectRect = r;
			ReattachBounds();
		}
		#endregion Class internal/protected/public's Events & Properties

		#region Class internal/protected/public's methods
		
		#region Serialization

		protected override void Serialize(bool saving, IPersistBase pers)
		{
			base.Serialize(saving, pers);
			imgMode = (AnnImageMode) pers.Serialize("Mode", imgMode, AnnImageMode.Original);

			pers.Serialize("Picture", ref img2);
			if (!saving && img2 != null)
			{
				// The cached size must follow the loaded image, because painting reads pw and ph
				// rather than the image.
				pw = img2.Width;
				ph = img2.Height;
			}
		}

		#endregion Serialization
		protected override void Dispose(bool disposing)
		{
			InternalReleaseImg();
			base.Dispose(disposing);
		}
		#endregion Class internal/protected/public's methods
	}
}
