/*
 * Paints an image-based border from two sprite sheets taken from the owning BitmapBorderPainter: a
 * mask sheet drawn with colour attributes and a border sheet drawn plain on top. Sides are either
 * stretched or tiled by DrawTiled, corners are placed by Paint through DrawCorner, and GetSideSize
 * measures border thickness from the sheets so TryApplyInset can shrink a client rectangle by it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Adornments
{
	internal sealed class ImageAdornmentPainter : BorderPainterBase
	{
		#region Members
			
			private BitmapBorderPainter owner;
			internal SpriteSheet leftStrip;
			internal SpriteSheet rightStrip;
			internal PainterFlags flags;
			
		#endregion

		#region Constructor
			
			/// <summary>
			/// The sheets and flags are read from the owner once, here, and the later drawing code
			/// works from these fields.
			/// </summary>
			public ImageAdornmentPainter( BitmapBorderPainter owner ) : base( owner )
			{
				this.owner = owner;
				this.leftStrip = this.owner.BorderSheet;
				this.rightStrip = this.owner.MaskSheet;
				this.flags = this.owner.Flags;
				// With InternalRectObj set, a simple border of the owner's BorderType is also
				// configured through the base class.
				if ( ( this.flags & PainterFlags.InternalRectObj ) != 0 )
				{
					this.SetSimpleBorder( this.owner.BorderType );
				}
			}
			
		#endregion

		public override void DrawSide( IGraphicsEx gx, AdornmentPosition position, ref Rectangle rectangle )
        {
            SpriteCell cell = this.leftStrip.GetCell( position );
            SpriteCell mask = this.rightStrip.GetCell( position );

            // The mask is always drawn first with ColorAttributes, and the border cell, when it
            // has an image, is drawn over it without attributes.
            gx.DrawImage( mask.Image, rectangle, mask.Bounds.X, mask.Bounds.Y, mask.Bounds.Width, mask.Bounds.Height, GraphicsUnit.Pixel, ColorAttributes );

            if ( cell.Image != null )
            {
                gx.DrawImage( cell.Image, rectangle, cell.Bounds.X, cell.Bounds.Y, cell.Bounds.Width, cell.Bounds.Height, GraphicsUnit.Pixel, null );
            }
        }

        public override void DrawTiled( IGraphicsEx gx, AdornmentPosition position, ref Rectangle rectangle, int tile, bool horizontal )
        {
            SpriteCell cell = this.leftStrip.GetCell( position );
            SpriteCell mask = this.rightStrip.GetCell( position );

            Rectangle cellRect = cell.Bounds;
            Rectangle maskRect = mask.Bounds;
            int maskX = maskRect.X;
            int maskY = maskRect.Y;
            int maskWidth = maskRect.Width;
            int maskHeight = maskRect.Height;

            int cellX = cellRect.X;
            int cellY = cellRect.Y;
            int cellWidth = cellRect.Width;
            int cellHeight = cellRect.Height;

            bool tileMask = false;

            // With MaskScale set and tiling requested, the mask is tiled in the loops below;
            // otherwise it is stretched once over the whole rectangle here.
            if ( ( this.flags & PainterFlags.MaskScale ) != 0 && tile != 0 )
            {
                tileMask = true;
            }
            else if ( !horizontal )
            {
                // When stretching vertically, one pixel is dropped from the top and one from the
                // bottom of the source, leaving a source height of maskHeight - 2; horizontal
                // stretching drops one pixel from each side instead.
                gx.DrawImage( mask.Image, rectangle, maskX, maskY + 1, maskWidth, maskHeight - 2, GraphicsUnit.Pixel, ColorAttributes );
            }
            else
            {
                gx.DrawImage( mask.Image, rectangle, maskX + 1, maskY, maskWidth - 2, maskHeight, GraphicsUnit.Pixel, ColorAttributes );
            }

            // A zero tile value means stretch: the border cell is scaled over the rectangle with
            // the same one-pixel trim, and no tiling is done.
            if ( tile == 0 )
            {
                if ( cell.Image == null )
                {
                    return;
                }

                if ( !horizontal )
                {
                    gx.DrawImage( cell.Image, rectangle, cellX, cellY + 1, cellWidth, cellHeight - 2, GraphicsUnit.Pixel, null );
                }
                else
                {
                    gx.DrawImage( cell.Image, rectangle, cellX + 1, cellY, cellWidth - 2, cellHeight, GraphicsUnit.Pixel, null );
                }
                return;
            }

            int x = rectangle.Left;
            int y = rectangle.Top;
            int limit;
            // The target starts at the rectangle's top-left corner with the border cell's size,
            // and each pass of a loop moves it along by one tile.
            Rectangle target = new Rectangle( x, y, cellRect.Width, cellRect.Height );

            if ( !horizontal )
            {
                if ( tileMask )
                {
                    limit = rectangle.Bottom - maskHeight;
                    // Whole tiles are drawn while a full tile still fits; the leftover strip is
                    // drawn after the loop from the top part of the source at its natural scale.
                    while ( y <= limit )
                    {
                        gx.DrawImage( mask.Image, target, maskX, maskY, maskWidth, maskHeight, GraphicsUnit.Pixel, ColorAttributes );
                        target.Y += maskHeight;
                        y += maskHeight;
                    }

                    if ( y < rectangle.Bottom )
                    {
                        target.Height = rectangle.Bottom - y;
                        gx.DrawImage( mask.Image, target, maskX, maskY, maskWidth, target.Height, GraphicsUnit.Pixel, ColorAttributes );
                    }

                    // The position and target are reset so that the border tiles start again from
                    // the rectangle's origin on top of the tiled mask.
                    y = rectangle.Top;
                    target = new Rectangle( x, y, cellRect.Width, cellRect.Height );
                }

                if ( cell.Image == null )
                {
                    return;
                }

                // For example, with Top 0, Bottom 25 and cellHeight 10, the limit is 15, so tiles
                // are drawn at 0 and 10, and a 5-pixel partial tile is drawn at 20.
                limit = rectangle.Bottom - cellHeight;
                while ( y <= limit )
                {
                    gx.DrawImage( cell.Image, target, cellRect.X, cellRect.Y, cellRect.Width, cellRect.Height, GraphicsUnit.Pixel, null );
                    target.Y += cellHeight;
                    y += cellHeight;
                }

                if ( y < rectangle.Bottom )
                {
                    target.Height = rectangle.Bottom - y;
                    gx.DrawImage( cell.Image, target, cellRect.X, cellRect.Y, cellWidth, target.Height, GraphicsUnit.Pixel, null );
                }
            }
            else
            {
                if ( tileMask )
                {
                    // This is the horizontal version of the same tiling, stepping across the width
                    // instead of down the height.
                    limit = rectangle.Right - maskWidth;
                    while ( x <= limit )
                    {
                        gx.DrawImage( mask.Image, target, maskX, maskY, maskWidth, maskHeight, GraphicsUnit.Pixel, ColorAttributes );
                        target.X += maskWidth;
                        x += maskWidth;
                    }

                    if ( x < rectangle.Right )
                    {
                        target.Width = rectangle.Right - x;
                        gx.DrawImage( mask.Image, target, maskX, maskY, target.Width, maskHeight, GraphicsUnit.Pixel, ColorAttributes );
                    }

                    x = rectangle.Left;
                    target = new Rectangle( x, y, cellRect.Width, cellRect.Height );
                }

                if ( cell.Image == null )
                {
                    return;
                }

                // The limit is the last left edge at which a whole cell still fits before
                // rectangle.Right.
                limit = rectangle.Right - cellWidth;
                while ( x <= limit )
                {
                    gx.DrawImage( cell.Image, target, cellX, cellY, cellWidth, cellHeight, GraphicsUnit.Pixel, null );
                    target.X += cellWidth;
                    x += cellWidth;
                }

                if ( x < rectangle.Right )
                {
                    target.Width = rectangle.Right - x;
                    gx.DrawImage( cell.Image, target, cellX, cellY, target.Width, cellHeight, GraphicsUnit.Pixel, null );
                }
            }
        }

        private void DrawCorner( IGraphicsEx gx, AdornmentPosition position, Point location, ImageAttributes attributes )
        {
            // Corner images come from the mask sheet only.
            SpriteCell cell = this.rightStrip.GetCell( position );
            Rectangle rectangle = cell.Bounds;

            // A position carrying the g bit is anchored by its right edge and one carrying the c
            // bit by its bottom edge, so the image is shifted left by its width or up by its
            // height.
            if ( ( position & AdornmentPosition.g ) != 0 )
            {
                location.X -= rectangle.Width;
            }

            if ( ( position & AdornmentPosition.c ) != 0 )
            {
                location.Y -= rectangle.Height;
            }

            Rectangle rectangle2 = new Rectangle( location, rectangle.Size );
            gx.DrawImage( cell.Image, rectangle2, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, GraphicsUnit.Pixel, attributes );
        }
		
		
		public override void Paint( ref PaintInfo paintInfo, ref Rectangle bounds )
		{
            // The attributes are built from clrExternal and disposed after the four corners are
            // drawn.
            ImageAttributes attributes = BorderPainterBase.CreateColorAttributes( paintInfo.adornmentInfo.clrExternal );
            IGraphicsEx gx = paintInfo.gx;

            // Each corner is placed at a corner of the bounds, with origin (0, 0) at the top left,
            // and DrawCorner shifts it back inside the bounds.
            this.DrawCorner( gx, AdornmentPosition.a7, new Point( 0, 0 ), attributes );
            this.DrawCorner( gx, AdornmentPosition.a8, new Point( bounds.Right, 0 ), attributes );
            this.DrawCorner( gx, AdornmentPosition.a9, new Point( 0, bounds.Bottom ), attributes );
            this.DrawCorner( gx, AdornmentPosition.ba, new Point( bounds.Right, bounds.Bottom ), attributes );

            attributes.Dispose();
		}
		
		public override bool TryApplyInset( ref Rectangle rectangle, bool value, ImageBorderHost host )
		{
			// When the base class does not apply an inset, the rectangle is reduced by the top,
			// bottom, left and right border sizes, and the method reports success in either case.
			if ( !base.TryApplyInset( ref rectangle, value, host ) )
			{
				Size top = this.GetSideSize( AdornmentPosition.a );
				Size bottom = this.GetSideSize( AdornmentPosition.c );
				Size left = this.GetSideSize( AdornmentPosition.e );
				Size right = this.GetSideSize( AdornmentPosition.g );
				rectangle.Y += top.Height;
				rectangle.Height -= top.Height + bottom.Height;
				rectangle.X += left.Width;
				rectangle.Width -= left.Width + right.Width;
			}
			return true;
		}

		public override Size GetSideSize( AdornmentPosition position )
		{
			SpriteSheet sheet;
			// Sizes are measured from the border sheet unless it is empty, in which case the mask
			// sheet is used.
			if ( this.leftStrip.IsEmpty() )
			{
				sheet = this.rightStrip;
			}
			else
			{
				sheet = this.leftStrip;
			}

			// Any position other than 0, a, b, c, e or g is measured from its own cell, falling
			// back to the mask sheet's cell when the chosen sheet has no image there.
			if ( position != 0 && position != AdornmentPosition.a && position != AdornmentPosition.b && position != AdornmentPosition.c && position != AdornmentPosition.e && position != AdornmentPosition.g )
			{
				SpriteCell cell = sheet.GetCell( position );
				if ( cell.Image == null )
				{
					return this.rightStrip.GetCell( position ).Bounds.Size;
				}
				return sheet.GetCell( position ).Bounds.Size;
			}

			AdornmentPosition first;
			AdornmentPosition second;
			// Each side value pairs two cells: a with al and an, b with ao and ap, c with aq and
			// as, e with al and aq, and g with an and as. Position 0 falls to the default and
			// yields 0 by 0.
			switch ( position )
			{
				case AdornmentPosition.a:
					first = AdornmentPosition.al;
					second = AdornmentPosition.an;
					break;
				case AdornmentPosition.b:
					first = AdornmentPosition.ao;
					second = AdornmentPosition.ap;
					break;
				case AdornmentPosition.c:
					first = AdornmentPosition.aq;
					second = AdornmentPosition.@as;
					break;
				case AdornmentPosition.e:
					first = AdornmentPosition.al;
					second = AdornmentPosition.aq;
					break;
				case AdornmentPosition.g:
					first = AdornmentPosition.an;
					second = AdornmentPosition.@as;
					break;
				default:
					return new Size( 0, 0 );
			}

			Size firstSize = sheet.GetCell( first ).Bounds.Size;
			Size secondSize = sheet.GetCell( second ).Bounds.Size;
			// The larger width and the larger height are taken independently, so cells 4×6 and 5×3
			// give 5×6.
			return new Size( Math.Max( firstSize.Width, secondSize.Width ), Math.Max( firstSize.Height, secondSize.Height ) );
		}
		
    }
}
