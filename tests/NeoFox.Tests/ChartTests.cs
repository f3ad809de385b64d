using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.DataProviders;
using DravoTec.WinForms.Internal;
using Xunit;

namespace NeoFox.Tests
{
    public class ChartTests
    {
        internal static Chart NewChart( int series, int points, Func<int, int, double> value )
        {
            Chart chart = new Chart { Size = new Size( 400, 300 ) };
            chart.Data.Series = series;
            chart.Data.Points = points;
            for( int s = 0; s < series; s++ )
                for( int p = 0; p < points; p++ )
                    chart.Data[s, p] = value( s, p );
            return chart;
        }

        internal static Bitmap Draw( Chart chart )
        {
            MemoryStream png = new MemoryStream();
            chart.Export( FileFormat.Bitmap, png );
            return new Bitmap( png );
        }

        // A chart on a form, with data and a gallery, draws to a PNG what its licence allows:
        // without a licence key the plot is refused, the refusal text stands in the middle of the
        // chart's background and no series colour is painted inside its border.
        [Fact]
        public void ChartOnAFormDrawsTheLicenceRefusalInsteadOfThePlot()
        {
            Form form = new Form { ClientSize = new Size( 400, 300 ) };
            Chart chart = NewChart( 3, 8, ( s, p ) => 30 - 10 * s + p );
            chart.Dock = DockStyle.Fill;
            form.Controls.Add( chart );
            chart.Gallery = Gallery.Bar;
            using( Bitmap bitmap = Draw( chart ) )
            {
                Assert.Equal( new Size( 400, 300 ), bitmap.Size );
                Color background = bitmap.GetPixel( 200, 250 );
                int text = 0;
                for( int x = 0; x < 400; x++ )
                    for( int y = 140; y < 160; y++ )
                        if( bitmap.GetPixel( x, y ) != background )
                            text++;
                Assert.True( text > 100, "no refusal text in the middle" );
                int bar = chart.Series[0].Color.ToArgb();
                for( int x = 10; x < 380; x++ )
                    for( int y = 10; y < 280; y++ )
                        Assert.NotEqual( bar, bitmap.GetPixel( x, y ).ToArgb() );
            }
        }

        // Auto-scaled Y axes fit the visible values, rounded and from zero; a hidden value does
        // not stretch them, stacked series add up per point, and 100% stacking spans 0 to 100.
        [Theory]
        [InlineData( Stacked.No, 50 )]
        [InlineData( Stacked.Normal, 150 )]
        [InlineData( Stacked.Stacked100, 100 )]
        public void AutoScaleFitsTheVisibleValues( Stacked stacked, double max )
        {
            Chart chart = NewChart( 3, 5, ( s, p ) => p == 2 ? DataValues.Hidden : 10 * ( p + 1 ) );
            chart.AllSeries.Stacked = stacked;
            Draw( chart ).Dispose();
            Assert.Equal( 0, chart.AxisY.Min );
            Assert.Equal( max, chart.AxisY.Max );
            Assert.True( chart.AxisY.ValueToPixel( max ) < chart.AxisY.ValueToPixel( 0 ) );
        }

        // Values changed after a paint rescale the auto-scaled axis at the next paint.
        [Fact]
        public void AutoScaleFollowsChangedValues()
        {
            Chart chart = NewChart( 1, 3, ( s, p ) => 10 * p );
            Draw( chart ).Dispose();
            Assert.Equal( 20, chart.AxisY.Max );
            chart.Data[0, 2] = 200;
            Draw( chart ).Dispose();
            Assert.Equal( 200, chart.AxisY.Max );
        }

        // A fixed range stays as set, whatever the data.
        [Fact]
        public void AFixedScaleIsKept()
        {
            Chart chart = NewChart( 1, 5, ( s, p ) => 100 * p );
            chart.AxisY.Min = 5;
            chart.AxisY.Max = 80;
            Draw( chart ).Dispose();
            Assert.Equal( 5, chart.AxisY.Min );
            Assert.Equal( 80, chart.AxisY.Max );
            Assert.Equal( 5, chart.AxisY.PixelToValue( chart.AxisY.ValueToPixel( 5 ) ), 0 );
        }

        // On a logarithmic axis each decade takes the same height.
        [Fact]
        public void LogAxisGivesEachDecadeTheSameHeight()
        {
            Chart chart = NewChart( 1, 4, ( s, p ) => Math.Pow( 10, p ) );
            chart.AxisY.LogBase = 10;
            Draw( chart ).Dispose();
            int decade = chart.AxisY.ValueToPixel( 1 ) - chart.AxisY.ValueToPixel( 10 );
            Assert.True( decade > 20 );
            Assert.InRange( chart.AxisY.ValueToPixel( 10 ) - chart.AxisY.ValueToPixel( 100 ), decade - 1, decade + 1 );
            Assert.InRange( chart.AxisY.ValueToPixel( 100 ) - chart.AxisY.ValueToPixel( 1000 ), decade - 1, decade + 1 );
        }

        // An XY chart with dates as X values scales its X axis to those dates.
        [Fact]
        public void DateXValuesScaleTheXAxis()
        {
            Chart chart = NewChart( 1, 5, ( s, p ) => 10 * p );
            for( int p = 0; p < 5; p++ )
                chart.Data.X[0, p] = new DateTime( 2020, 1, 1 + p ).ToOADate();
            chart.AxisX.LabelsFormat.Format = AxisFormat.Date;
            chart.Gallery = Gallery.Scatter;
            Draw( chart ).Dispose();
            Assert.Equal( new DateTime( 2020, 1, 1 ), DateTime.FromOADate( chart.AxisX.Min ) );
            Assert.Equal( new DateTime( 2020, 1, 5 ), DateTime.FromOADate( chart.AxisX.Max ) );
            Assert.True( chart.AxisX.ValueToPixel( chart.AxisX.Min ) < chart.AxisX.ValueToPixel( chart.AxisX.Max ) );
        }

        // Zooming to 200 % on a category X axis (no X values) shows half of the points, with a
        // scroll bar for the rest.
        [Fact]
        public void ZoomTo200PercentShowsHalfTheCategories()
        {
            Chart chart = NewChart( 1, 8, ( s, p ) => 10 + p ).Licensed();
            chart.Gallery = Gallery.Bar;
            Draw( chart ).Dispose();
            chart.ZoomToPercentage( 200 );
            Draw( chart ).Dispose();
            double min, max;
            chart.AxisX.GetScrollView( out min, out max );
            Assert.Equal( new[] { 1.0, 4.0, 4 }, new[] { min, max, chart.AxisX.ScrollSize } );
        }

        // A pane's colour fills the inside of its plot, not only the plot's frame.
        [Fact]
        public void APanesColourFillsItsPlot()
        {
            Chart chart = NewChart( 1, 5, ( s, p ) => p ).Licensed();
            chart.MainPane.BackColor = Color.Red;
            int red = 0;
            using( Bitmap bitmap = Draw( chart ) )
                for( int x = 0; x < 400; x++ )
                    for( int y = 0; y < 300; y++ )
                        if( bitmap.GetPixel( x, y ).ToArgb() == Color.Red.ToArgb() )
                            red++;
            Assert.True( red > 40000, red + " red pixels" );
        }

        // A printed page lays the chart out in the page's margin bounds, not at its size on the
        // screen, also when it was never painted: here its print document's handlers run on an
        // 850 x 1100 bitmap page with margin bounds (50, 50, 750, 1000).
        [Fact]
        public void APrintedPageFillsTheMarginBounds()
        {
            Chart chart = NewChart( 1, 8, ( s, p ) => 10 + p ).Licensed();
            chart.Size = new Size( 500, 350 );
            System.Drawing.Printing.PrintDocument document = chart.Printer.Document;
            Action<string, EventArgs> raise = ( name, e ) => document.GetType().GetMethod( name, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( document, new object[] { e } );
            using( Bitmap page = new Bitmap( 850, 1100 ) )
            {
                using( Graphics g = Graphics.FromImage( page ) )
                {
                    g.Clear( Color.White );
                    raise( "OnBeginPrint", new System.Drawing.Printing.PrintEventArgs() );
                    raise( "OnPrintPage", new System.Drawing.Printing.PrintPageEventArgs( g, new Rectangle( 50, 50, 750, 1000 ), new Rectangle( 0, 0, 850, 1100 ), document.DefaultPageSettings ) );
                    raise( "OnEndPrint", new System.Drawing.Printing.PrintEventArgs() );
                }
                Rectangle drawn = Rectangle.Empty;
                for( int x = 0; x < 850; x++ )
                    for( int y = 0; y < 1100; y++ )
                        if( page.GetPixel( x, y ).ToArgb() != Color.White.ToArgb() )
                            drawn = drawn.IsEmpty ? new Rectangle( x, y, 1, 1 ) : Rectangle.Union( drawn, new Rectangle( x, y, 1, 1 ) );
                Assert.True( drawn.Width > 700 && drawn.Height > 950, "the margins not filled: " + drawn );
                Assert.True( Rectangle.FromLTRB( 50, 50, 800, 1050 ).Contains( drawn ), "drawn outside the margins: " + drawn );
            }
        }

        // A chart's template keeps its gallery and stacking through a save and a load; a pattern
        // set for all series reads back through each series.
        [Fact]
        public void TemplateRoundTripKeepsGalleryAndStacking()
        {
            Chart chart = NewChart( 2, 5, ( s, p ) => p );
            chart.Gallery = Gallery.Area;
            chart.AllSeries.Stacked = Stacked.Normal;
            chart.AllSeries.Pattern = System.Drawing.Drawing2D.HatchStyle.Cross;
            Assert.Equal( System.Drawing.Drawing2D.HatchStyle.Cross, chart.Series[ 0 ].Pattern );
            MemoryStream template = new MemoryStream();
            chart.Export( FileFormat.BinaryTemplate, template );
            template.Position = 0;
            Chart loaded = NewChart( 2, 5, ( s, p ) => p );
            loaded.Import( FileFormat.BinaryTemplate, template );
            Assert.Equal( Gallery.Area, loaded.Gallery );
            Assert.Equal( Stacked.Normal, loaded.AllSeries.Stacked );
        }

        // A binary template and XML keep the chart's collections: its panes, titles, a series'
        // own gallery and colour, the axes' scales and an annotation, loaded into a new chart
        // without data.
        [Theory]
        [InlineData( FileFormat.BinaryTemplate )]
        [InlineData( FileFormat.Xml )]
        public void ExportImportKeepsPanesTitlesSeriesAxisScalesAndAnnotations( FileFormat format )
        {
            Chart chart = NewChart( 2, 5, ( s, p ) => p );
            chart.Panes.Add( new Pane() );
            chart.Panes[1].Axes[0].Max = 77;
            chart.Titles.Add( new Title { Text = "Oxygen" } );
            chart.Series[1].Gallery = Gallery.Bar;
            chart.Series[1].Color = Color.FromArgb( 10, 20, 30 );
            chart.AxisY.Min = -5;
            chart.AxisY.Max = 50;
            chart.AxisX.Max = 4;
            Annotations annotations = new Annotations();
            chart.Extensions.Add( annotations );
            annotations.List.Add( new AnnotationText { Text = "Baseline", Left = 40, Top = 30 } );
            MemoryStream stream = new MemoryStream();
            chart.Export( format, stream );
            stream.Position = 0;
            Chart loaded = new Chart();
            loaded.Import( format, stream );
            Assert.Equal( 2, loaded.Panes.Count );
            Assert.Equal( 77, loaded.Panes[1].Axes[0].Max );
            Assert.Equal( "Oxygen", loaded.Titles[0].Text );
            Assert.Equal( Gallery.Bar, loaded.Series[1].Gallery );
            Assert.Equal( Color.FromArgb( 10, 20, 30 ), loaded.Series[1].Color );
            Assert.Equal( -5, loaded.AxisY.Min );
            Assert.Equal( 50, loaded.AxisY.Max );
            Assert.Equal( 4, loaded.AxisX.Max );
            AnnotationText text = (AnnotationText)( (Annotations)loaded.Extensions[0] ).List[0];
            Assert.Equal( new object[] { "Baseline", 40, 30 }, new object[] { text.Text, text.Left, text.Top } );
        }

        static void Mouse( Control control, string handler, int x, int y )
        {
            typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof( MouseEventArgs ) }, null )
                .Invoke( control, new object[] { new MouseEventArgs( MouseButtons.Left, 1, x, y, 0 ) } );
        }

        // The annotation toolbar's rectangle tool, then a press and a drag on the chart, draw a
        // rectangle that an XML save and load keep.
        [Fact]
        public void AnnotationDrawnWithTheToolBarSurvivesSaveAndLoad()
        {
            Form form = new Form { ClientSize = new Size( 400, 300 ) };
            Chart chart = NewChart( 1, 5, ( s, p ) => p );
            chart.Dock = DockStyle.Fill;
            form.Controls.Add( chart );
            Annotations annotations = new Annotations();
            chart.Extensions.Add( annotations );
            form.Show();
            annotations.ToolBar.Visible = true;
            Application.DoEvents();
            Control toolBar = chart.Controls[0];
            foreach( string handler in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" } )
                Mouse( toolBar, handler, 34, 10 );
            Mouse( chart, "OnMouseDown", 100, 100 );
            Mouse( chart, "OnMouseMove", 250, 200 );
            Mouse( chart, "OnMouseUp", 250, 200 );
            MemoryStream stream = new MemoryStream();
            chart.Export( FileFormat.Xml, stream );
            form.Dispose();
            stream.Position = 0;
            Chart loaded = new Chart();
            loaded.Import( FileFormat.Xml, stream );
            AnnotationRectangle drawn = (AnnotationRectangle)( (Annotations)loaded.Extensions[0] ).List[0];
            Assert.Equal( new Rectangle( 100, 100, 150, 100 ), new Rectangle( drawn.Left, drawn.Top, drawn.Width, drawn.Height ) );
        }

        class Sale { public string Name { get; set; } public double North { get; set; } public double South { get; set; } }

        // The list provider makes each numeric property of the objects a series.
        [Fact]
        public void ListProviderFillsTheChartFromObjects()
        {
            Chart chart = new Chart();
            chart.DataSourceSettings.DataSource = new ListProvider( new List<Sale> { new Sale { Name = "a", North = 1, South = 2 }, new Sale { Name = "b", North = 3, South = 4 } } );
            Assert.Equal( 2, chart.Data.Series );
            Assert.Equal( 2, chart.Data.Points );
            Assert.Equal( new double[] { 1, 3, 2, 4 }, new[] { chart.Data[0, 0], chart.Data[0, 1], chart.Data[1, 0], chart.Data[1, 1] } );
        }

        // The XML provider reads the rows of a document by its declared columns.
        [Fact]
        public void XmlProviderFillsTheChartFromADocument()
        {
            Chart chart = new Chart();
            XmlDataProvider xml = new XmlDataProvider();
            xml.LoadXml( "<DATA><COLUMNS><COLUMN NAME=\"Name\" TYPE=\"String\"/><COLUMN NAME=\"A\" TYPE=\"Double\"/><COLUMN NAME=\"B\" TYPE=\"Double\"/></COLUMNS>"
                + "<ROW Name=\"x\" A=\"1.5\" B=\"2\"/><ROW Name=\"y\" A=\"3\" B=\"4\"/><ROW Name=\"z\" A=\"5\" B=\"6\"/></DATA>" );
            chart.DataSourceSettings.DataSource = xml;
            Assert.Equal( 2, chart.Data.Series );
            Assert.Equal( 3, chart.Data.Points );
            Assert.Equal( 1.5, chart.Data[0, 0] );
            Assert.Equal( 6, chart.Data[1, 2] );
        }

        // The crosstab provider turns rows of (column heading, row heading, value) into a grid:
        // each product a series, each year a point.
        [Fact]
        public void CrosstabProviderFillsTheChartFromRows()
        {
            DataTable table = new DataTable();
            table.Columns.Add( "Product", typeof( string ) );
            table.Columns.Add( "Year", typeof( string ) );
            table.Columns.Add( "Sales", typeof( double ) );
            table.Rows.Add( "P1", "2001", 10.0 );
            table.Rows.Add( "P2", "2001", 30.0 );
            table.Rows.Add( "P1", "2002", 20.0 );
            table.Rows.Add( "P2", "2002", 40.0 );
            Chart chart = new Chart();
            chart.DataSourceSettings.Fields.Add( new FieldMap( "Product", FieldUsage.ColumnHeading ) );
            chart.DataSourceSettings.Fields.Add( new FieldMap( "Year", FieldUsage.RowHeading ) );
            chart.DataSourceSettings.Fields.Add( new FieldMap( "Sales", FieldUsage.Value ) );
            chart.DataSourceSettings.DataSource = new CrosstabDataProvider { DataSource = table };
            Assert.Equal( 2, chart.Data.Series );
            Assert.Equal( 2, chart.Data.Points );
            Assert.Equal( new double[] { 10, 20, 30, 40 }, new[] { chart.Data[0, 0], chart.Data[0, 1], chart.Data[1, 0], chart.Data[1, 1] } );
        }
    }
}
