using System;
using System.Collections.Generic;
using System.Drawing;
using DravoTec.WinForms;
using Xunit;

namespace NeoFox.Tests
{
    public class ChartSurface3DTests
    {
        static Chart Grid( Gallery gallery, Func<int, int, double> value )
        {
            Chart chart = ChartTests.NewChart( 6, 10, value ).Licensed();
            chart.Gallery = gallery;
            return chart;
        }

        // A level colour: the blues the surface blends, not the grey walls and background.
        static bool Level( Color c )
        {
            return c.B - c.R > 60;
        }

        // Where the level colours lie, inside the chart's blue border and its shadow.
        static Rectangle LevelBounds( Bitmap bitmap )
        {
            int left = int.MaxValue, top = int.MaxValue, right = 0, bottom = 0;
            for( int x = 16; x < bitmap.Width - 16; x++ )
                for( int y = 16; y < bitmap.Height - 16; y++ )
                    if( Level( bitmap.GetPixel( x, y ) ) )
                    {
                        left = Math.Min( left, x );
                        top = Math.Min( top, y );
                        right = Math.Max( right, x );
                        bottom = Math.Max( bottom, y );
                    }
            return Rectangle.FromLTRB( left, top, right, bottom );
        }

        // The pixel of point p of series s in a top-down grid: points run left to right, series
        // from the bottom up.
        static Color At( Bitmap bitmap, Rectangle grid, int s, int p )
        {
            return bitmap.GetPixel( grid.Left + 3 + ( grid.Width - 6 ) * p / 9, grid.Bottom - 3 - ( grid.Height - 6 ) * s / 5 );
        }

        // A contour, and a surface shown flat, fill the grid of 6 series x 10 points seen from
        // above with no gaps between the series, each place in the colour of its value's level:
        // the rising bottom rows and the falling top rows meet the same colours at the same values.
        [Theory]
        [InlineData( Gallery.Contour )]
        [InlineData( Gallery.Surface )]
        public void ContourDrawsTheGridInTheColoursOfItsLevels( Gallery gallery )
        {
            using( Bitmap bitmap = ChartTests.Draw( Grid( gallery, ( s, p ) => s < 3 ? 10 * p : 90 - 10 * p ) ) )
            {
                Rectangle grid = LevelBounds( bitmap );
                Assert.True( grid.Width > 200 && grid.Height > 150, "the grid does not fill the plot: " + grid );
                for( int y = grid.Top + 2; y < grid.Bottom - 2; y++ )
                    Assert.True( Level( bitmap.GetPixel( grid.Left + grid.Width / 2, y ) ), "a gap at y " + y );
                Assert.Equal( At( bitmap, grid, 0, 0 ), At( bitmap, grid, 5, 9 ) );
                Assert.Equal( At( bitmap, grid, 0, 9 ), At( bitmap, grid, 5, 0 ) );
                Assert.NotEqual( At( bitmap, grid, 0, 0 ), At( bitmap, grid, 0, 9 ) );
                HashSet<Color> levels = new HashSet<Color>();
                for( int p = 0; p < 10; p++ )
                    levels.Add( At( bitmap, grid, 0, p ) );
                Assert.True( levels.Count >= 4, levels.Count + " level colours along the bottom row" );
            }
        }

        // A hidden value leaves the cells around it empty; the rest of the grid is drawn.
        [Fact]
        public void AHiddenValueLeavesItsCellsEmpty()
        {
            using( Bitmap bitmap = ChartTests.Draw( Grid( Gallery.Contour, ( s, p ) => s == 2 && p == 4 ? DataValues.Hidden : 10 * p ) ) )
            {
                Rectangle grid = LevelBounds( bitmap );
                Assert.False( Level( At( bitmap, grid, 2, 4 ) ) );
                Assert.True( Level( At( bitmap, grid, 4, 7 ) ) );
            }
        }

        // A surface in 3D rises with its values towards the back row, whose top lies above the
        // front's top value and to the right of it, in several level colours.
        [Fact]
        public void SurfaceIn3DRisesToItsBackRow()
        {
            Chart chart = Grid( Gallery.Surface, ( s, p ) => 20 * s );
            chart.View3D.Enabled = true;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                Rectangle surface = LevelBounds( bitmap );
                Assert.True( surface.Top < chart.AxisY.ValueToPixel( 100 ) - 10, "no depth: " + surface );
                HashSet<Color> levels = new HashSet<Color>();
                for( int y = surface.Top + 2; y < surface.Bottom - 2; y++ )
                    levels.Add( bitmap.GetPixel( surface.Left + surface.Width / 2, y ) );
                Assert.True( levels.Count >= 3, levels.Count + " level colours" );
            }
        }

        // Pixels in k times the colour, inside the chart's border and its shadow.
        static int Shaded( Bitmap bitmap, Color color, double k )
        {
            int count = 0;
            for( int x = 16; x < bitmap.Width - 16; x++ )
                for( int y = 16; y < bitmap.Height - 16; y++ )
                {
                    Color c = bitmap.GetPixel( x, y );
                    if( Math.Abs( c.R - color.R * k ) < 3 && Math.Abs( c.G - color.G * k ) < 3 && Math.Abs( c.B - color.B * k ) < 3 )
                        count++;
                }
            return count;
        }

        // Bars and areas in 3D show their front in the series colour and their side and top
        // faces in its shades; flat, they have no such faces.
        [Theory]
        [InlineData( Gallery.Bar )]
        [InlineData( Gallery.Area )]
        public void In3DBarsAndAreasShowTheirDepthFacesInShades( Gallery gallery )
        {
            Chart chart = ChartTests.NewChart( 1, 8, ( s, p ) => 20 + p ).Licensed();
            chart.Gallery = gallery;
            Color color = chart.Series[0].Color;
            using( Bitmap flat = ChartTests.Draw( chart ) )
                Assert.Equal( 0, Shaded( flat, color, 0.7 ) );
            chart.View3D.Enabled = true;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                Assert.True( Shaded( bitmap, color, 1 ) > 2000, "no front faces" );
                Assert.True( Shaded( bitmap, color, 0.7 ) + Shaded( bitmap, color, 0.85 ) > 200, "no depth faces" );
            }
        }

        // A rotated view turns the chart by its angles: another angle draws another picture,
        // and so does the unrotated view.
        [Fact]
        public void RotatedViewFollowsTheViewAngles()
        {
            Chart chart = ChartTests.NewChart( 3, 8, ( s, p ) => 30 - 10 * s + p ).Licensed();
            chart.View3D.Enabled = true;
            using( Bitmap oblique = ChartTests.Draw( chart ) )
            {
                chart.View3D.Rotated = true;
                chart.View3D.AngleY = 30;
                using( Bitmap turned = ChartTests.Draw( chart ) )
                {
                    chart.View3D.AngleY = 60;
                    using( Bitmap further = ChartTests.Draw( chart ) )
                    {
                        Assert.True( Differ( oblique, turned ) > 2000 );
                        Assert.True( Differ( turned, further ) > 2000 );
                    }
                }
            }
        }

        static int Differ( Bitmap a, Bitmap b )
        {
            int count = 0;
            for( int x = 0; x < a.Width; x++ )
                for( int y = 0; y < a.Height; y++ )
                    if( a.GetPixel( x, y ) != b.GetPixel( x, y ) )
                        count++;
            return count;
        }
    }
}
