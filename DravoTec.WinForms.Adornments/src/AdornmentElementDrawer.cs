/*
 * Reads one adornment element id and its placement rectangle from a resource source, then asks an
 * IAdornmentHost to draw that element. DrawWithinBounds places the element relative to a container
 * rectangle supplied by the caller.
 */
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Adornments;

namespace DravoTec.WinForms.Adornments
{
	internal sealed class AdornmentElementDrawer
	{
		#region Members
			
			internal Rectangle bounds;
			internal AdornmentElement element;
			
		#endregion
		
		#region Constructor
			
			public AdornmentElementDrawer( IResourceSource source )
			{
				// The element id is read first as a short and the rectangle after it, so the
				// source must hold them in that order.
				this.element = (AdornmentElement)source.ReadShort();
				this.bounds = ImageBorderHost.ReadRectangle( source );
			}
			
		#endregion
		
		#region Methods
			
			public void Draw( IAdornmentHost host )
			{
				Rectangle rectangle = new Rectangle( 0, 0, 0, 0 );
				// Passes no graphics object and an empty rectangle, so the host gets only the
				// element id.
				host.DrawElement( null, this.element, ref rectangle );
			}
            
            public void DrawWithinBounds( IAdornmentHost host, IGraphicsEx gx, ref Rectangle rectangle )
            {
                Rectangle target = rectangle;
                target.X += this.bounds.X;
                target.Y += this.bounds.Y;

                // A negative stored width shrinks the container's width instead of replacing it:
                // with a container 100 wide and a stored width of -10, the target is 90 wide. A
                // zero or positive width is used as the fixed size.
                if (this.bounds.Width < 0)
                {
                    target.Width += this.bounds.Width;
                }
                else
                {
                    target.Width = this.bounds.Width;
                }

                if (this.bounds.Height < 0)
                {
                    target.Height += this.bounds.Height;
                }
                else
                {
                    target.Height = this.bounds.Height;
                }

                host.DrawElement(gx, this.element, ref target);
            }
            
		#endregion
	}
}
