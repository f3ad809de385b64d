using System;
using System.Collections.Generic;
using System.Drawing;
using DravoTec.WinForms;
using Xunit;
using static NeoFox.Tests.ChartTests;

namespace NeoFox.Tests
{
    public class ChartAxesTests
    {
        static Chart Licensed( int series, int points, Func<int, int, double> value )
        {
            return NewChart( series, points, value ).Licensed();
        }

        static bool Near( Color a, Color b )
        {
            return Math.Abs( a.R - b.R ) + Math.Abs( a.G - b.G ) + Math.Abs( a.B - b.B ) < 40;
        }

        static int Count( Bitmap bitmap, Rectangle area, Func<Color, bool> match )
        {
            int n = 0;
            area.Intersect( new Rectangle( Point.Empty, bitmap.Size ) );
            for( int x = area.Left; x < area.Right; x++ )
                for( int y = area.Top; y < area.Bottom; y++ )
                    if( match( bitmap.GetPixel( x, y ) ) )
                        n++;
            return n;
        }

        // A logarithmic axis over 1 to 100000 labels each decade with its value, the lowest one
        // included; an empty custom format leaves the standard one.
        [Fact]
        public void LogAxisLabelsTheDecades()
        {
            Chart chart = Licensed( 1, 6, ( s, p ) => Math.Pow( 10, p ) );
            chart.AxisY.LogBase = 10;
            chart.AxisY.Style |= AxisStyles.Notify;
            chart.AxisY.LabelsFormat.CustomFormat = "";
            List<string> labels = new List<string>();
            chart.GetAxisLabel += ( o, e ) => { if( e.Axis == chart.AxisY && e.Text != "" ) labels.Add( e.Text ); };
            Draw( chart ).Dispose();
            Assert.Equal( new[] { "1", "10", "100", "1000", "10000", "100000" }, labels );
        }

        // Axis titles are drawn without a box and take room of their own: the plot shrinks, and
        // nothing white stands between the X labels and the chart's bottom edge.
        [Fact]
        public void AxisTitlesTakeTheirRoomWithoutABox()
        {
            Chart chart = Licensed( 3, 8, ( s, p ) => 30 - 10 * s + p );
            Draw( chart ).Dispose();
            int bottom = chart.AxisY.ValueToPixel( 0 );
            chart.AxisX.Title.Text = "X title";
            using( Bitmap bitmap = Draw( chart ) )
            {
                int titled = chart.AxisY.ValueToPixel( 0 );
                Assert.True( titled < bottom - 5 );
                Assert.Equal( 0, Count( bitmap, new Rectangle( 50, titled + 3, 300, 300 - titled - 8 ), c => c.ToArgb() == Color.White.ToArgb() ) );
            }
        }

        // A legend docked at the bottom shows its series' markers below the plot, and none above
        // it (the scan above leaves out the frame, drawn in the first series' colour).
        [Fact]
        public void LegendSitsWhereItIsDocked()
        {
            Chart chart = Licensed( 3, 8, ( s, p ) => 30 - 10 * s + p );
            chart.LegendBox.Visible = true;
            chart.LegendBox.Dock = DockArea.Bottom;
            Draw( chart ).Dispose();
            using( Bitmap bitmap = Draw( chart ) )
            {
                int below = chart.AxisY.ValueToPixel( 0 ) + 20;
                int top = chart.AxisY.ValueToPixel( chart.AxisY.Max );
                for( int s = 0; s < 3; s++ )
                {
                    Color color = chart.Series[s].Color;
                    Assert.True( Count( bitmap, new Rectangle( 0, below, 400, 300 - below ), c => Near( c, color ) ) > 5 );
                    Assert.Equal( 0, Count( bitmap, new Rectangle( 16, 8, 368, top - 10 ), c => Near( c, color ) ) );
                }
            }
        }

        // The data grid paints from the first paint on and docks below the plot: its header cells
        // are all under the plot's bottom.
        [Fact]
        public void DataGridPaintsBelowThePlot()
        {
            Chart chart = Licensed( 3, 8, ( s, p ) => 30 - 10 * s + p );
            chart.DataGrid.Visible = true;
            Draw( chart ).Dispose();
            using( Bitmap bitmap = Draw( chart ) )
            {
                int bottom = chart.AxisY.ValueToPixel( 0 );
                Color header = chart.DataGrid.BackColorHeader;
                Assert.True( Count( bitmap, new Rectangle( 0, bottom, 400, 300 - bottom ), c => c.ToArgb() == header.ToArgb() ) > 100 );
                Assert.Equal( 0, Count( bitmap, new Rectangle( 0, 0, 400, bottom ), c => c.ToArgb() == header.ToArgb() ) );
            }
        }

        // Zooming in, scrolling to the end and zooming out show the points asked for, the last one
        // of a scrolled view included.
        [Fact]
        public void ZoomScrollAndZoomOut()
        {
            Chart chart = Licensed( 1, 8, ( s, p ) => 30 + p );
            Draw( chart ).Dispose();
            chart.AxisX.Zoom( 2, 6 );
            Draw( chart ).Dispose();
            chart.AxisX.SetScrollView( 5, 9 );
            double min, max;
            using( Bitmap bitmap = Draw( chart ) )
            {
                chart.AxisX.GetScrollView( out min, out max );
                Assert.Equal( new[] { 5.0, 8.0 }, new[] { min, max } );
                int x7 = chart.AxisX.ValueToPixel( 7 ), x8 = chart.AxisX.ValueToPixel( 8 ), y = chart.AxisY.ValueToPixel( 36.5 );
                Assert.True( Count( bitmap, Rectangle.FromLTRB( x7 + 8, y - 8, x8 - 8, y + 8 ), c => Near( c, chart.Series[0].Color ) ) > 5, "no line to the last point" );
            }
            chart.AxisX.ZoomOff();
            Draw( chart ).Dispose();
            chart.AxisX.GetScrollView( out min, out max );
            Assert.Equal( new[] { 1.0, 8.0 }, new[] { min, max } );
        }

        // On a chart not drawn yet, a Y maximum, a zoom and a scroll give that scale and view at
        // the first paint, and switching the zoom off right after a scroll shows all the points
        // again.
        [Fact]
        public void MaxZoomAndScrollBeforeTheFirstPaint()
        {
            Chart chart = Licensed( 3, 8, ( s, p ) => 30 - 10 * s + p );
            chart.AxisY.Max = 60;
            chart.AxisX.Zoom( 2, 6 );
            chart.AxisX.SetScrollView( 5, 9 );
            Draw( chart ).Dispose();
            double min, max;
            chart.AxisX.GetScrollView( out min, out max );
            Assert.Equal( new[] { 5.0, 8.0, 0, 60 }, new[] { min, max, chart.AxisY.Min, chart.AxisY.Max } );
            int y0 = chart.AxisY.ValueToPixel( 0 ), y60 = chart.AxisY.ValueToPixel( 60 );
            Assert.True( y0 - y60 > 100 );
            Assert.InRange( 2 * chart.AxisY.ValueToPixel( 30 ) - y0 - y60, -2, 2 );
            chart.AxisX.SetScrollView( 2, 5 );
            chart.Zoom = false;
            Draw( chart ).Dispose();
            chart.AxisX.GetScrollView( out min, out max );
            Assert.Equal( new[] { 1.0, 8.0 }, new[] { min, max } );
        }

        // A rolling buffer of 5 points that is given 6 keeps the newest 5, oldest first.
        [Fact]
        public void RollingBufferKeepsTheNewestPointsInOrder()
        {
            Chart chart = Licensed( 1, 5, ( s, p ) => 0 );
            chart.RealTime.BufferSize = 5;
            chart.RealTime.Mode = RealTimeMode.Rolling;
            for( int batch = 0; batch < 2; batch++ )
            {
                chart.RealTime.BeginAddData( 3, RealTimeAction.StartNewData );
                for( int i = 0; i < 3; i++ )
                    chart.Data[0, i] = 3 * batch + i + 1;
                chart.RealTime.EndAddData( false, false );
            }
            double[] kept = new double[5];
            for( int p = 0; p < 5; p++ )
                kept[p] = chart.Data[0, p];
            Assert.Equal( new double[] { 2, 3, 4, 5, 6 }, kept );
        }

        // Points added one at a time with Overwrite keep the newest at the head, newest first,
        // before the buffer of 10 fills and after.
        [Fact]
        public void OverwriteKeepsTheNewestPointsFirst()
        {
            Chart chart = NewChart( 1, 0, ( s, p ) => 0 );
            chart.RealTime.BufferSize = 10;
            for( int k = 1; k <= 14; k++ )
            {
                chart.RealTime.BeginAddData( 1, RealTimeAction.Overwrite );
                chart.Data[0, 0] = k;
                chart.RealTime.EndAddData( false, false );
                if( k == 8 || k == 14 )
                {
                    double[] kept = new double[chart.Data.Points];
                    for( int p = 0; p < kept.Length; p++ )
                        kept[p] = chart.Data[0, p];
                    Assert.Equal( k == 8 ? new double[] { 8, 7, 6, 5, 4, 3, 2, 1 } : new double[] { 14, 13, 12, 11, 10, 9, 8, 7, 6, 5 }, kept );
                }
            }
        }

        // The mouse over a series point of the plot starts a highlight of that series' group.
        [Fact]
        public void PlotPointUnderTheMouseHighlights()
        {
            Chart chart = Licensed( 3, 8, ( s, p ) => 30 - 10 * s + p );
            Draw( chart ).Dispose();
            var args = new DravoTec.WinForms.Internal.Highlight.HighlightEventArgs();
            Point point = new Point( chart.AxisX.ValueToPixel( 4 ), chart.AxisY.ValueToPixel( 33 ) );
            Assert.True( ( (DravoTec.WinForms.Internal.Highlight.IHighlightSource)chart ).IsHighlight( chart, point, args ) );
            Assert.NotNull( args.Resolver );
        }
    }
}
