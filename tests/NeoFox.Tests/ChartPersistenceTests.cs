using System.Data;
using System.IO;
using DravoTec.WinForms;
using DravoTec.WinForms.Annotation;
using DravoTec.WinForms.DataProviders;
using DravoTec.WinForms.Internal;
using Xunit;

namespace NeoFox.Tests
{
    public class ChartPersistenceTests
    {
        // A licensed chart with a title, an axis title, a fixed Y range, 3 x 8 values, a series on
        // a second pane's axis and a text annotation, saved as XML or a binary template and loaded
        // into a chart with the same values, with or without annotations of its own, gives all of
        // them back and paints.
        [Theory]
        [InlineData( FileFormat.BinaryTemplate, false )]
        [InlineData( FileFormat.Xml, false )]
        [InlineData( FileFormat.Xml, true )]
        public void SavedChartLoadsAndPaints( FileFormat format, bool annotated )
        {
            Chart chart = ChartTests.NewChart( 3, 8, ( s, p ) => 30 - 10 * s + p ).Licensed();
            chart.Titles.Add( new Title { Text = "Oxygen" } );
            chart.AxisY.Title.Text = "Percent";
            chart.AxisY.Min = -5;
            chart.AxisY.Max = 50;
            chart.Panes.Add( new Pane() );
            chart.Series[2].AxisY = chart.Panes[1].Axes[0];
            Annotations annotations = new Annotations();
            chart.Extensions.Add( annotations );
            annotations.List.Add( new AnnotationText { Text = "Baseline", Left = 40, Top = 30 } );
            ChartTests.Draw( chart ).Dispose();
            MemoryStream stream = new MemoryStream();
            chart.Export( format, stream );
            stream.Position = 0;
            Chart loaded = ChartTests.NewChart( 3, 8, ( s, p ) => 30 - 10 * s + p ).Licensed();
            if( annotated )
                loaded.Extensions.Add( new Annotations() );
            loaded.Import( format, stream );
            ChartTests.Draw( loaded ).Dispose();
            Assert.Equal( new object[] { "Oxygen", "Percent", -5.0, 50.0 }, new object[] { loaded.Titles[0].Text, loaded.AxisY.Title.Text, loaded.AxisY.Min, loaded.AxisY.Max } );
            Assert.Equal( new double[] { 30, 37, 10, 17 }, new[] { loaded.Data[0, 0], loaded.Data[0, 7], loaded.Data[2, 0], loaded.Data[2, 7] } );
            Assert.Same( loaded.Panes[1].Axes[0], loaded.Series[2].AxisY );
            AnnotationText text = (AnnotationText)( (Annotations)loaded.Extensions[0] ).List[0];
            Assert.Equal( new object[] { "Baseline", 40, 30 }, new object[] { text.Text, text.Left, text.Top } );
        }

        // What is not a chart's XML is reported as a bad file, as a bad template is.
        [Fact]
        public void GarbageXmlIsReported()
        {
            Chart chart = new Chart();
            Assert.Throws<InvalidDataException>( () => chart.Import( FileFormat.Xml, new MemoryStream( new byte[] { 1, 2, 3, 60, 62 } ) ) );
        }

        // Values exported as text import back as the chart's data; text with a header and no rows
        // gives no points.
        [Fact]
        public void TextExportImportsBack()
        {
            Chart chart = ChartTests.NewChart( 3, 8, ( s, p ) => 30 - 10 * s + p + 0.5 );
            MemoryStream stream = new MemoryStream();
            chart.Export( FileFormat.Text, stream );
            stream.Position = 0;
            Chart loaded = new Chart();
            loaded.Import( FileFormat.Text, stream );
            Assert.Equal( new double[] { 3, 8, 30.5, 17.5 }, new double[] { loaded.Data.Series, loaded.Data.Points, loaded.Data[0, 0], loaded.Data[2, 7] } );
            Chart empty = new Chart { Size = new System.Drawing.Size( 400, 300 ) }.Licensed();
            empty.DataSourceSettings.DataSource = new TextProvider( new StringReader( "A,B\n" ) );
            ChartTests.Draw( empty ).Dispose();
            Assert.Equal( 0, empty.Data.Points );
            // Text that is no number stops the reading, and leaves the chart and its conditional
            // attributes out of their updates.
            empty.ConditionalAttributes.Add( new ConditionalAttributes() );
            Assert.ThrowsAny<System.InvalidCastException>( () => empty.DataSourceSettings.DataSource = new TextProvider( new StringReader( "A,B\n1,2\n3,x\n" ) ) );
            Assert.Equal( new object[] { 0, 0 }, new[] { ViewerCalibrationTests.Field( empty, "updateCount" ), ViewerCalibrationTests.Field( empty.ConditionalAttributes, "m_suspendUpdate" ) } );
        }

        // A forward-only text source and data reader are read once, when set; the first paint
        // and a template loaded afterwards keep their values.
        [Fact]
        public void ForwardOnlySourcesAreReadOnce()
        {
            DataTable table = new DataTable();
            table.Columns.Add( "A", typeof( double ) );
            table.Columns.Add( "B", typeof( double ) );
            for( int p = 0; p < 6; p++ )
                table.Rows.Add( p, 10 * p );
            foreach( object source in new object[] { new TextProvider( new StringReader( "A,B\n0,0\n1,10\n2,20\n3,30\n4,40\n5,50\n" ) ), new DataReaderProvider( table.CreateDataReader() ) } )
            {
                Chart chart = new Chart { Size = new System.Drawing.Size( 400, 300 ) }.Licensed();
                chart.DataSourceSettings.DataSource = source;
                ChartTests.Draw( chart ).Dispose();
                MemoryStream template = new MemoryStream();
                chart.Export( FileFormat.BinaryTemplate, template );
                template.Position = 0;
                chart.Import( FileFormat.BinaryTemplate, template );
                ChartTests.Draw( chart ).Dispose();
                Assert.Equal( new double[] { 2, 6, 5, 50 }, new double[] { chart.Data.Series, chart.Data.Points, chart.Data[0, 5], chart.Data[1, 5] } );
            }
        }
    }
}
