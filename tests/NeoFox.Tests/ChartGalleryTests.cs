using System;
using System.Drawing;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Xunit;

namespace NeoFox.Tests
{
    // Each gallery, painted behind the licence check, draws what its data says.
    public class ChartGalleryTests
    {
        static Chart NewChart( Gallery gallery, int series, int points, Func<int, int, double> value )
        {
            Chart chart = ChartTests.NewChart( series, points, value ).Licensed();
            chart.Gallery = gallery;
            return chart;
        }

        // Pixels of the colour in the columns from x0 to x1, inside the chart's border and its shadow.
        static int Count( Bitmap bitmap, Color color, int x0, int x1 )
        {
            int n = 0;
            for( int x = Math.Max( x0, 16 ); x < Math.Min( x1, bitmap.Width - 16 ); x++ )
                for( int y = 16; y < bitmap.Height - 16; y++ )
                    if( bitmap.GetPixel( x, y ).ToArgb() == color.ToArgb() )
                        n++;
            return n;
        }

        // The plot's background on row y, left of the first slot's bar (slot p spans p + 0.5 to
        // p + 1.5 on the X axis).
        static Color Background( Chart chart, Bitmap bitmap, int y )
        {
            return bitmap.GetPixel( chart.AxisX.ValueToPixel( 0.55 ), y );
        }

        static Color PointColor( Chart chart, int point )
        {
            return ( (IAmbient) chart ).GetDefaultSeriesColor( point );
        }

        // A pie, a doughnut and a pyramid of one series show one colour a point, each taking a
        // share of the plot that grows with its value.
        [Theory]
        [InlineData( Gallery.Pie )]
        [InlineData( Gallery.Doughnut )]
        [InlineData( Gallery.Pyramid )]
        public void SlicesTakeOneColourAPointSizedByTheirValues( Gallery gallery )
        {
            Chart chart = NewChart( gallery, 1, 3, ( s, p ) => p + 1 );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int[] n = new int[3];
                for( int p = 0; p < 3; p++ )
                    n[p] = Count( bitmap, PointColor( chart, p ), 0, bitmap.Width );
                Assert.True( n[0] > 300 && n[1] > n[0] && n[2] > n[1], string.Join( ",", n ) );
            }
        }

        // A radar of four points draws its rim from spoke to spoke in the X axis' line colour:
        // its four edges give over 200 pixels of it, where the first spoke alone gives under 100.
        [Fact]
        public void RadarRimJoinsItsSpokes()
        {
            Chart chart = NewChart( Gallery.Radar, 1, 4, ( s, p ) => 2 );
            chart.AxisY.Max = 4;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
                Assert.InRange( Count( bitmap, chart.AxisX.Line.Color, 0, bitmap.Width ), 200, 600 );
        }

        // Several series give one pie each, side by side, sized by its own series' total; a
        // hidden value takes no slice.
        [Fact]
        public void EachPieTakesItsOwnSeriesTotalAndLeavesHiddenValuesOut()
        {
            Chart chart = NewChart( Gallery.Pie, 2, 3, ( s, p ) => s == 0 ? ( p == 1 ? DataValues.Hidden : 1 ) : ( p == 2 ? 2 : 1 ) );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int half = bitmap.Width / 2;
                Assert.Equal( 0, Count( bitmap, PointColor( chart, 1 ), 0, half ) );
                int left0 = Count( bitmap, PointColor( chart, 0 ), 0, half ), left2 = Count( bitmap, PointColor( chart, 2 ), 0, half );
                int right0 = Count( bitmap, PointColor( chart, 0 ), half, bitmap.Width ), right2 = Count( bitmap, PointColor( chart, 2 ), half, bitmap.Width );
                Assert.True( left0 > 300, "no pie" );
                Assert.InRange( left2, left0 * 0.9, left0 * 1.1 );
                Assert.InRange( right2, right0 * 1.8, right0 * 2.2 );
            }
        }

        // Heights of the bars, slot by slot: the pixels of the series colour in the slot's
        // middle column.
        static int[] BarHeights( Chart chart, Bitmap bitmap, int points )
        {
            int[] heights = new int[points];
            for( int p = 0; p < points; p++ )
                heights[p] = Count( bitmap, chart.Series[0].Color, chart.AxisX.ValueToPixel( p + 1 ), chart.AxisX.ValueToPixel( p + 1 ) + 1 );
            return heights;
        }

        // Pareto bars stand in descending order, and the cumulative line ends at 100%, the top
        // right of the plot, above the smallest bar.
        [Fact]
        public void ParetoBarsDescendUnderALineRisingToTheTopRight()
        {
            double[] values = { 2, 8, 4, 6 };
            Chart chart = NewChart( Gallery.Pareto, 1, 4, ( s, p ) => values[p] );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int[] heights = BarHeights( chart, bitmap, 4 );
                Assert.True( heights[3] > 10 && heights[0] > heights[1] && heights[1] > heights[2] && heights[2] > heights[3], string.Join( ",", heights ) );
                int top = chart.AxisY.ValueToPixel( chart.AxisY.Max ), right = chart.AxisX.ValueToPixel( 4.5 );
                bool marker = false;
                for( int y = top - 16; y < top + 2; y++ )
                    marker |= Drawn( chart, bitmap, y, right - 16, right - 4 );
                Assert.True( marker, "no 100% marker at the top right" );
            }
        }

        // A hidden value is left out of the Pareto order: the others descend from the first slot
        // and the last slot stays empty.
        [Fact]
        public void ParetoLeavesHiddenValuesOut()
        {
            Chart chart = NewChart( Gallery.Pareto, 1, 4, ( s, p ) => p == 1 ? DataValues.Hidden : p + 1 );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int[] heights = BarHeights( chart, bitmap, 4 );
                Assert.True( heights[2] > 10 && heights[0] > heights[1] && heights[1] > heights[2] && heights[3] == 0, string.Join( ",", heights ) );
            }
        }

        // Blue pixels (the bubbles' shaded series colour) in the columns from x0 to x1, inside
        // the chart's border and its shadow.
        static int Bubble( Bitmap bitmap, int x0, int x1 )
        {
            int n = 0;
            for( int x = Math.Max( x0, 16 ); x < Math.Min( x1, bitmap.Width - 16 ); x++ )
                for( int y = 16; y < bitmap.Height - 16; y++ )
                {
                    Color c = bitmap.GetPixel( x, y );
                    if( c.B > c.R + 60 && c.B > c.G + 20 )
                        n++;
                }
            return n;
        }

        // The size series sets the bubble sizes, as shares of its largest size whatever the Y
        // values: twice the size covers about four times the pixels.
        [Fact]
        public void ABiggerBubbleCoversMorePixels()
        {
            Chart chart = NewChart( Gallery.Bubble, 2, 2, ( s, p ) => s == 0 ? 100 : p + 1 );
            chart.Size = new Size( 600, 450 );
            chart.AxisY.Min = 0;
            chart.AxisY.Max = 200;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int half = chart.AxisX.ValueToPixel( 1.5 );
                int small = Bubble( bitmap, 0, half ), big = Bubble( bitmap, half, bitmap.Width );
                Assert.True( small > 300, "small bubble " + small );
                Assert.InRange( big, small * 3, small * 5 );
            }
        }

        // A hidden size gives no bubble, and does not shrink the others.
        [Fact]
        public void AHiddenSizeGivesNoBubble()
        {
            Chart chart = NewChart( Gallery.Bubble, 2, 2, ( s, p ) => s == 0 ? 100 : p == 0 ? DataValues.Hidden : 1 );
            chart.Size = new Size( 600, 450 );
            chart.AxisY.Min = 0;
            chart.AxisY.Max = 200;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int half = chart.AxisX.ValueToPixel( 1.5 );
                Assert.True( Bubble( bitmap, 0, half ) < 20 );
                Assert.True( Bubble( bitmap, half, bitmap.Width ) > 1000 );
            }
        }

        // Low, open, close, high: one rising point and one falling point.
        static double Price( int s, int p )
        {
            return new double[] { 10, p == 0 ? 14 : 22, p == 0 ? 22 : 14, 26 }[s];
        }

        // Whether the pixels from x0 to x1 on row y differ from the background.
        static bool Drawn( Chart chart, Bitmap bitmap, int y, int x0, int x1 )
        {
            for( int x = x0; x < x1; x++ )
                if( bitmap.GetPixel( x, y ) != Background( chart, bitmap, y ) )
                    return true;
            return false;
        }

        // Open-high-low-close draws a high-low bar with the open ticked on its left and the close
        // on its right.
        [Fact]
        public void OpenHighLowCloseTicksOpenLeftAndCloseRight()
        {
            Chart chart = NewChart( Gallery.OpenHighLowClose, 4, 2, Price );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
                for( int p = 0; p < 2; p++ )
                {
                    int x = chart.AxisX.ValueToPixel( p + 1 ), y = chart.AxisY.ValueToPixel( 18.5 ), left = x, right = x;
                    while( Drawn( chart, bitmap, y, left - 1, left ) ) left--;
                    while( Drawn( chart, bitmap, y, right + 1, right + 2 ) ) right++;
                    int open = chart.AxisY.ValueToPixel( Price( 1, p ) ), close = chart.AxisY.ValueToPixel( Price( 2, p ) );
                    Assert.True( Drawn( chart, bitmap, open, left - 6, left - 1 ) && !Drawn( chart, bitmap, open, right + 2, right + 6 ), "open tick of point " + p );
                    Assert.True( Drawn( chart, bitmap, close, right + 2, right + 6 ) && !Drawn( chart, bitmap, close, left - 6, left - 1 ), "close tick of point " + p );
                    Assert.True( Drawn( chart, bitmap, chart.AxisY.ValueToPixel( 11.5 ), x - 1, x + 1 ) && Drawn( chart, bitmap, chart.AxisY.ValueToPixel( 24.5 ), x - 1, x + 1 ), "high-low bar of point " + p );
                }
        }

        // The financial series run low, open, close, high: a candlestick's body spans open to
        // close, wider than its wicks above and below.
        [Fact]
        public void CandlestickBodySpansOpenToClose()
        {
            Chart chart = NewChart( Gallery.Candlestick, 4, 2, Price );
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
            {
                int x = chart.AxisX.ValueToPixel( 1 ), width = chart.AxisX.ValueToPixel( 1.5 ) - chart.AxisX.ValueToPixel( 0.5 );
                Func<double, int> wide = v => {
                    int n = 0;
                    for( int i = x - width / 2; i < x + width / 2; i++ )
                        if( Drawn( chart, bitmap, chart.AxisY.ValueToPixel( v ), i, i + 1 ) )
                            n++;
                    return n;
                };
                Assert.True( wide( 18.5 ) > 2 * wide( 11.5 ) && wide( 18.5 ) > 2 * wide( 24.5 ), wide( 11.5 ) + "," + wide( 18.5 ) + "," + wide( 24.5 ) );
                Assert.True( wide( 11.5 ) > 0 && wide( 24.5 ) > 0, "no wicks" );
            }
        }

        // A pane's title reads across the strip above its pane, from the pane's left (its Near
        // alignment), and is not turned on its side in the middle of the pane's top edge.
        [Fact]
        public void PaneTitleReadsAcrossAboveItsPaneFromTheLeft()
        {
            Chart chart = NewChart( Gallery.Lines, 1, 8, ( s, p ) => p );
            chart.Panes[0].Title.Text = "Tau O2";
            chart.Panes[0].Title.TextColor = Color.Red;
            Rectangle text = Rectangle.Empty;
            using( Bitmap bitmap = ChartTests.Draw( chart ) )
                for( int x = 0; x < bitmap.Width; x++ )
                    for( int y = 0; y < bitmap.Height; y++ )
                    {
                        Color c = bitmap.GetPixel( x, y );
                        if( c.R > 160 && c.G < 90 && c.B < 90 )
                            text = text.IsEmpty ? new Rectangle( x, y, 1, 1 ) : Rectangle.Union( text, new Rectangle( x, y, 1, 1 ) );
                    }
            Rectangle pane = chart.Panes[0].BoundingRectangle;
            Assert.True( text.Width > 2 * text.Height && text.Left < pane.Left + 10 && text.Bottom <= pane.Top + 1 && text.Top > pane.Top - 30, pane + " " + text );
        }

        // Two stacked panes with titles share the plot height: the main pane lies below the
        // second one, the main pane's title strip between them, and their frames do not overlap.
        [Fact]
        public void StackedPanesWithTitlesShareThePlotHeightWithoutOverlap()
        {
            Chart chart = NewChart( Gallery.Lines, 2, 8, ( s, p ) => p );
            chart.Panes.Add( new Pane() );
            chart.Series[1].Pane = chart.Panes[1];
            chart.Panes[0].Title.Text = "Tau";
            chart.Panes[1].Title.Text = "\r\nO2";
            ChartTests.Draw( chart ).Dispose();
            Rectangle main = chart.Panes[0].BoundingRectangle, second = chart.Panes[1].BoundingRectangle;
            Assert.True( second.Bottom + 10 < main.Top && main.Height == second.Height, main + " " + second );
        }
    }
}
