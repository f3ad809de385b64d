/*
 * Paints a target rectangle with an image in stretch, clipped, tiled, centered or watermark mode,
 * filling the area with a solid color where the mode needs it. That fill color comes from
 * BackColor, or else from the paint info's back color, external color or the host's ambient color,
 * in that order. RecalcLayout stores a layout rectangle that Draw uses as the placement area,
 * while r bounds where pixels land. Property setters and Serialize keep a cached pixel format in
 * step with the image so Draw can check for alpha without querying the image.
 */
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using PaintBarFlag = DravoTec.WinForms.Internal.PaintBar;

namespace DravoTec.WinForms.Adornments {

	[TypeConverter(typeof(InstanceDescriptorConverter))]
	public class ImageBackground : MarshalByRefObject, IAdornment, IPersistable, IBackgroundAdornment {

		ImageMode mode;
		PixelFormat pixelFormat;
		Color backColor;
		Image image;
		Rectangle layoutRect;
		IAdornmentHost host;

		public ImageBackground() { }

		public ImageBackground(string path) {
			this.Image = Image.FromFile(path);
		}

		public ImageBackground(Image image) {
			this.Image = image;
		}

		public override string ToString() {
			return "Image";
		}

		#region IPersistable Members
		void IPersistable.Serialize(bool writeMode, IPersistBase pb) {
			this.mode = (ImageMode)pb.Serialize("Mode", this.mode, ImageMode.Stretch);
			pb.Serialize("Image", ref this.image);
			pb.Serialize("BackColor", ref this.backColor);
			if (!writeMode) {
				// Only refreshed when loading (the first argument is true when saving); on save the
				// format already matches the image.
				this.pixelFormat = this.image == null ? System.Drawing.Imaging.PixelFormat.Undefined : this.image.PixelFormat;
			}
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes the held image, including one handed in through the constructor or the Image
		/// property.
		/// </summary>
		void IDisposable.Dispose() {
			if (this.image != null) {
				this.image.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// Takes the image part from point to the image's bottom-right corner and trims it so that,
		/// drawn at (x, y), it stays inside rect; e.g. a 100x80 image, point (30,10), rect
		/// (0,0,50,200) and x=y=0 give (30,10,70,70), whose width is then cut to 50.
		/// </summary>
		Rectangle GetSourceRectangle(Size size, Point point, Rectangle rect, int x, int y) {
			Rectangle result = new Rectangle(point.X, point.Y, size.Width - point.X, size.Height - point.Y);
			if (result.Width <= 0) {
				return Rectangle.Empty;
			}
			if (x + result.Width > rect.Right) {
				result.Width = rect.Right - x;
			}
			if (y + result.Height > rect.Bottom) {
				result.Height = rect.Bottom - y;
			}
			return result;
		}

		void FillBackground(IGraphicsEx gx, Rectangle rectangle, Color clrex) {
			// An empty BackColor means unset, so the caller's fallback color is used.
			Color color = this.backColor.IsEmpty ? clrex : this.backColor;
			Brush brush = new SolidBrush(color);
			gx.FillRectangle(brush, rectangle);
			brush.Dispose();
		}

		AdornmentFlags IAdornment.Draw(AdornmentItem item, IGraphicsEx gx, ref Rectangle r, ref AdornmentInfo info, ref PaintInfo pi) {
			// Fallback order when BackColor is empty: the item's back color, then the external
			// color, then the host's ambient color.
			Color backColor = info.clrBack;
			if (backColor.IsEmpty) {
				backColor = info.clrExternal;
			}
			if (backColor.IsEmpty && info.host != null) {
				backColor = info.host.FrameAmbient.GetElementColor(ElementColor.ActualColor);
			}
			// With no image the adornment is only a solid fill.
			if (this.image == null) {
				this.FillBackground(gx, r, backColor);
				return AdornmentFlags.Transparent;
			}
			Rectangle imageRect;
			// layoutRect stays empty until RecalcLayout runs, so r is the placement area until
			// then.
			if (!this.layoutRect.IsEmpty) {
				imageRect = this.layoutRect;
			}
			else {
				imageRect = r;
			}
			Point offset = info.ptOffset;
			// Without the Clip flag the placement area is moved back by the paint offset. With
			// Clip but without DrawItself, it is r itself.
			if ((pi.paintBar & PaintBarFlag.Clip) == 0) {
				imageRect.Offset(-offset.X, -offset.Y);
			}
			else if ((pi.paintBar & PaintBarFlag.DrawItself) == 0) {
				imageRect = r;
			}
			Size imageSize = this.image.Size;
			Rectangle source = Rectangle.Empty;
			ImageMode drawMode = this.mode;
			// Metafiles are never drawn as watermarks; they fall back to stretching.
			if (drawMode == ImageMode.Watermark && this.image is Metafile) {
				drawMode = ImageMode.Stretch;
			}
			// A translucent image needs the fill first so its pixels blend over the color. Opaque
			// images skip it in stretch and tile modes.
			bool hasAlpha = (this.pixelFormat & (System.Drawing.Imaging.PixelFormat.Alpha | System.Drawing.Imaging.PixelFormat.PAlpha)) != 0;
			switch (drawMode) {
				case ImageMode.Stretch: {
						if (hasAlpha) {
							this.FillBackground(gx, r, backColor);
						}
						// The image is stretched over the placement area, which can be larger than
						// r, so drawing is clipped to r and the clip is cleared afterwards.
						Region clipRegion = new Region(r);
						gx.Clip = clipRegion;
						gx.DrawImage(this.image, (RectangleF)imageRect);
						clipRegion.Dispose();
						gx.Clip = null;
					}
					break;
				case ImageMode.Clipped:
					this.FillBackground(gx, r, backColor);
					// Clipped mode shows the image unscaled, starting at the paint offset inside
					// the image.
					source = this.GetSourceRectangle(imageSize, offset, r, r.X, r.Y);
					if ((pi.paintBar & PaintBarFlag.DrawItself) != 0 && (pi.paintBar & PaintBarFlag.Clip) == 0) {
						source.Location = r.Location;
					}
					gx.DrawImage(this.image, r.X, r.Y, source);
					break;
				case ImageMode.Tile: {
						if (hasAlpha) {
							this.FillBackground(gx, r, backColor);
						}
						Point origin = r.Location;
						if ((pi.paintBar & PaintBarFlag.Clip) == 0) {
							origin.Offset(offset);
						}
						// Tiles line up on a grid anchored at origin. With a 32-pixel-high image
						// and origin.Y = 70, the first row starts at image row 6 and is 26 pixels
						// high, and later rows start at 0. Each tile is trimmed at r's right and
						// bottom edges.
						source.Y = origin.Y % imageSize.Height;
						int top = r.Top;
						while (top < r.Bottom) {
							source.X = origin.X % imageSize.Width;
							source.Height = imageSize.Height - source.Y;
							if (top + source.Height > r.Bottom) {
								source.Height = r.Bottom - top;
							}
							int left = r.Left;
							while (left < r.Right) {
								source.Width = imageSize.Width - source.X;
								if (left + source.Width > r.Right) {
									source.Width = r.Right - left;
								}
								gx.DrawImage(this.image, left, top, source);
								source.X = 0;
								left += source.Width;
							}
							source.Y = 0;
							top += source.Height;
						}
					}
					break;
				case ImageMode.Center:
				case ImageMode.Watermark: {
						this.FillBackground(gx, r, backColor);
						// Centers in the placement area, e.g. width 200, image 50 and X 10 give x
						// = 85. The code then trims the source at r's right and bottom edges. If
						// the image starts left of or above r, it moves the source start inward by
						// that overhang and the destination onto r's edge.
						int x = imageRect.X + (imageRect.Width - imageSize.Width) / 2;
						int y = imageRect.Y + (imageRect.Height - imageSize.Height) / 2;
						source = new Rectangle(0, 0, imageSize.Width, imageSize.Height);
						if (x + source.Width > r.Right) {
							source.Width = r.Right - x;
						}
						if (y + source.Height > r.Bottom) {
							source.Height = r.Bottom - y;
						}
						if (x < r.X) {
							source.Width -= r.X - x;
							source.X = r.X - x;
							x = r.X;
						}
						if (y < r.Y) {
							source.Height -= r.Y - y;
							source.Y = r.Y - y;
							y = r.Y;
						}
						if (drawMode == ImageMode.Center) {
							gx.DrawImage(this.image, x, y, source);
						}
						else {
							this.FillBackground(gx, r, backColor);
							ImageAttributes attributes = new ImageAttributes();
							ColorMatrix matrix = new ColorMatrix();
							// Starting from an identity matrix, this scales the alpha channel to
							// 40%, so the watermark is drawn faintly over the fill.
							matrix.Matrix33 = 0.4F;
							attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
							gx.DrawImage(this.image, new Rectangle(x, y, source.Width, source.Height), source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
							attributes.Dispose();
						}
					}
					break;
			}
			// Every path reports the adornment as transparent.
			return AdornmentFlags.Transparent;
		}

		void IAdornment.RecalcLayout(AdornmentItem item, ref Rectangle invalid, ref Rectangle rectangle, int w2pRatio) {
			// Only stores the rectangle. Draw later uses it as the placement area instead of r.
			this.layoutRect = rectangle;
		}

		void IAdornment.GetInternalOffset(IAdornment adorn, DockArea area, out int x, out int y) {
			x = y = 0;
		}

		AdornmentFlags IAdornment.Flags {
			get { return AdornmentFlags.None; }
		}

		IAdornmentHost IAdornment.Host {
			get { return this.host; }
			set { this.host = value; }
		}

		Color IAdornment.Color {
			get { return Color.Transparent; }
			set {  }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName {
			get { return this.GetType().Assembly.GetName().Name; }
			set { }
		}

		[DefaultValue(ImageMode.Stretch)]
		[NotifyParentProperty(true)]
		[EldevexDescription("ImageBackground.Mode")]
		public ImageMode Mode {
			get {
				return this.mode;
			}
			set {
				this.mode = value;
				// Setters notify the host only when one is attached.
				if (this.host != null) {
					this.host.OnAdornmentDirty(false, false);
				}
			}
		}

		[NotifyParentProperty(true)]
		[EldevexDescription("ImageBackground.Image")]
		[DefaultValue(null)]
		public Image Image {
			get {
				return this.image;
			}
			set {
				this.image = value;
				// Cached so the alpha check in Draw stays cheap. The Undefined format with no
				// image makes that check false.
				this.pixelFormat = this.image == null ? System.Drawing.Imaging.PixelFormat.Undefined : this.image.PixelFormat;
				if (this.host != null) {
					this.host.OnAdornmentDirty(false, false);
				}
			}
		}

		[NotifyParentProperty(true)]
		[EldevexDescription("ImageBackground.BackColor")]
		public Color BackColor {
			get {
				return this.backColor;
			}
			set {
				this.backColor = value;
				if (this.host != null) {
					this.host.OnAdornmentDirty(false, false);
				}
			}
		}

		/// <summary>
		/// Lets callers paint with a plain Graphics. clrExternal acts as the fallback fill color
		/// when BackColor is empty.
		/// </summary>
		public void Draw(Graphics g, Rectangle r, Color clrExternal) {
			GraphicsEx gEx = new GraphicsEx(g);
			AdornmentInfo ai = new AdornmentInfo();
			ai.clrExternal = clrExternal;
			PaintInfo pi = new PaintInfo();
			pi.adornment = this;
			pi.gx = gEx;
			((IAdornment)this).Draw(DravoTec.WinForms.Internal.AdornmentItem.CoreArea, gEx, ref r, ref ai, ref pi);
			// Detaches the caller's Graphics from the wrapper once painting is done.
			gEx.Graphics = null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackColor() {
			// BackColor is written only when set. ResetBackColor returns it to empty, which
			// restores the fallback colors.
			return !this.backColor.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor() {
			this.BackColor = Color.Empty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAssemblyName() {
			// AssemblyName is computed from the type, and its setter ignores values, so it is
			// never written out.
			return false;
		}
	}
}
