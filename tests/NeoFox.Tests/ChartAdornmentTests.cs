using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using NeoFoxViewer;
using Xunit;

namespace NeoFox.Tests
{
    // The chart's background and border adornments draw what they are given, behind the licence
    // check.
    public class ChartAdornmentTests
    {
        static Bitmap Draw( IAdornment background, IAdornment border )
        {
            Chart chart = ChartTests.NewChart( 2, 5, ( s, p ) => 10 + s + p ).Licensed();
            if( background != null )
                chart.Background = background;
            if( border != null )
                chart.Border = border;
            return ChartTests.Draw( chart );
        }

        // A horizontal red to blue gradient runs from red at the left edge inside the frame,
        // blended over its effect area (the first 20 %), to blue up to the right edge: the brush
        // spans the area it fills inside a thick frame.
        [Fact]
        public void GradientBackgroundSpansTheWidthFromOneColourToTheOther()
        {
            GradientBackground gradient = new GradientBackground( GradientType.Horizontal ) { ColorFrom = Color.Red, ColorTo = Color.Blue };
            using( Bitmap bitmap = Draw( gradient, new ImageBorder( ImageBorderType.Pipe ) ) )
            {
                // The gradient's own pixels (no green) from the frame's inner edge to the other.
                int first = 0, last = 399;
                while( bitmap.GetPixel( first, 20 ).A < 255 || bitmap.GetPixel( first, 20 ).G > 10 )
                    first++;
                while( bitmap.GetPixel( last, 20 ).A < 255 || bitmap.GetPixel( last, 20 ).G > 10 )
                    last--;
                Color left = bitmap.GetPixel( first, 20 ), middle = bitmap.GetPixel( first + ( last - first ) / 10, 20 ), right = bitmap.GetPixel( last, 20 );
                Assert.True( last - first > 370, first + " to " + last );
                Assert.True( left.R > 220 && left.B < 40, "left " + left );
                Assert.True( middle.R > 80 && middle.R < 180 && middle.B > 80 && middle.B < 180, "middle " + middle );
                Assert.True( right.B > 220 && right.R < 40, "right " + right );
            }
        }

        // A simple border of type Color draws its edge in that colour.
        [Fact]
        public void SimpleBorderDrawsItsColour()
        {
            using( Bitmap bitmap = Draw( null, new SimpleBorder( SimpleBorderType.Color, Color.Lime ) ) )
            {
                int edge = 0;
                for( int y = 0; y < 300; y++ )
                    for( int x = 0; x < 4; x++ )
                        if( bitmap.GetPixel( x, y ).ToArgb() == Color.Lime.ToArgb() )
                            edge++;
                Assert.True( edge > 250, edge + " pixels" );
            }
        }

        // An image background stretches its image over the chart.
        [Fact]
        public void ImageBackgroundDrawsItsImage()
        {
            Bitmap image = new Bitmap( 20, 20 );
            using( Graphics g = Graphics.FromImage( image ) )
                g.Clear( Color.Orange );
            using( Bitmap bitmap = Draw( new ImageBackground( image ), null ) )
                Assert.Equal( Color.Orange.ToArgb(), bitmap.GetPixel( 20, 20 ).ToArgb() );
        }

        // Each image skin draws its own frame, not the plain rectangle of the Solid skin.
        [Theory]
        [InlineData( ImageBorderType.Rounded )]
        [InlineData( ImageBorderType.RoundedShadow )]
        [InlineData( ImageBorderType.Glass )]
        [InlineData( ImageBorderType.Bevel )]
        [InlineData( ImageBorderType.Pipe )]
        public void ImageBorderSkinDrawsItsOwnFrame( ImageBorderType type )
        {
            using( Bitmap plain = Draw( null, new ImageBorder( ImageBorderType.Solid ) ) )
            using( Bitmap skin = Draw( null, new ImageBorder( type ) ) )
            {
                int differ = 0;
                for( int i = 0; i < 12; i++ )
                    for( int x = 0; x < 400; x += 2 )
                        if( skin.GetPixel( x, i ) != plain.GetPixel( x, i ) || skin.GetPixel( x, 299 - i ) != plain.GetPixel( x, 299 - i ) )
                            differ++;
                Assert.True( differ > 100, differ + " pixels differ" );
            }
        }

        // The Glass skin's band is drawn by the chart in the colour the skin names for it, the
        // colour its frame is tinted with.
        [Fact]
        public void GlassSkinBandIsDrawnByTheChartInTheSkinsColour()
        {
            Chart chart = ChartTests.NewChart( 2, 5, ( s, p ) => 10 + s + p ).Licensed();
            chart.Border = new ImageBorder( ImageBorderType.Glass );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
                Assert.Equal( ( (IAmbientDisplay)chart ).GetElementColor( ElementColor.Color ).ToArgb(), bitmap.GetPixel( 200, 16 ).ToArgb() );
        }

        // The company logo, a placeholder where no art ships, is transparent at its full size.
        [Fact]
        public void PlaceholderLogoDrawsNothing()
        {
            using( Bitmap logo = (Bitmap)frmMain.GetCompanyLogo() )
            {
                Assert.Equal( new Size( 1067, 705 ), logo.Size );
                for( int y = 0; y < logo.Height; y += 47 )
                    for( int x = 0; x < logo.Width; x += 53 )
                        Assert.Equal( 0, logo.GetPixel( x, y ).A );
            }
        }
    }
}
