using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DravoTec.WinForms;
using NeoFoxViewer;
using Xunit;
using static NeoFox.Tests.ViewerCalibrationTests;

namespace NeoFox.Tests
{
    // The chart's commands as its menus and toolbar run them: a menu is built from a command's
    // sub-commands as the chart builds it before showing it, and its items are clicked.
    public class ChartCommandTests
    {
        static Menu Menu( Chart chart, int command, object ui = null )
        {
            ContextMenu menu = new ContextMenu();
            typeof( Chart ).Assembly.GetType( "DravoTec.WinForms.CommandMenuItem" ).GetMethod( "BuildMenuItems", BindingFlags.Static | BindingFlags.NonPublic )
                .Invoke( null, new object[] { chart.Commands, chart.Commands[command], menu, null, false, null, ui } );
            return menu;
        }

        // Right-click on a device tab's trend > Chart Time > 1 Minute: the radio item reaches the
        // viewer under its Chart Time parent, and the trend then shows a minute.
        [Fact]
        public void ChartTimeFromTheContextMenuSetsTheTrendsSpan()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                DataChartSupportClass cs = tab.ChartSupport;
                Chart chart = tab.DevChartTrend.ChartTime.chart;
                int time = chart.Commands[29474].SubCommands.IndexOf( 100 );   // Chart Area menu > Chart Time
                Menu( chart, 29474 ).MenuItems[time].MenuItems[6].PerformClick();
                Assert.Equal( (int)( 60 * cs.DevInterface.DeviceGetSensorDataRate( DeviceInterface.WaveformType.TREND ) ), cs.TimeScrollBar.LargeChange );
            } );
        }

        // A shown toolbar's host control paints its buttons on the bar's background, and the gallery
        // command from it (its drop-down > Bar) makes the chart a bar chart.
        [Fact]
        public void ToolBarPaintsAndItsGalleryCommandChangesTheGallery()
        {
            Form form = new Form { ClientSize = new Size( 400, 300 ) };
            Chart chart = ChartTests.NewChart( 2, 6, ( s, p ) => s + p ).Licensed();
            chart.Dock = DockStyle.Fill;
            form.Controls.Add( chart );
            chart.ToolBar.Visible = true;
            form.Show();
            Application.DoEvents();
            Control host = chart.Controls[0];
            Bitmap bar = new Bitmap( host.Width, host.Height );
            using( Graphics g = Graphics.FromImage( bar ) )
            {
                g.Clear( Color.Magenta );
                typeof( Control ).GetMethod( "OnPaint", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( host, new object[] { new PaintEventArgs( g, host.ClientRectangle ) } );
            }
            int back = bar.GetPixel( host.Width - 1, host.Height / 2 ).ToArgb(), other = 0;
            for( int x = 0; x < host.Width; x++ )
                for( int y = 0; y < host.Height; y++ )
                {
                    Assert.NotEqual( Color.Magenta.ToArgb(), bar.GetPixel( x, y ).ToArgb() );
                    if( bar.GetPixel( x, y ).ToArgb() != back ) other++;
                }
            Assert.True( other > 0, "no buttons" );

            int gallery = chart.ToolBar.FindCommand( CommandId.Gallery );
            Menu( chart, chart.ToolBar[gallery].CommandId ).MenuItems[1].PerformClick();
            Assert.Equal( Gallery.Bar, chart.Gallery );
            form.Dispose();
        }

        // The properties dialog's General page builds its Back colour editor on the colour
        // command (position 19), which shows the chart's back colour as a swatch.
        [Fact]
        public void PropertiesDialogsBackColorEditorShowsTheColorSwatch()
        {
            Chart chart = ChartTests.NewChart( 2, 6, ( s, p ) => s + p ).Licensed();
            chart.BackColor = Color.FromArgb( 20, 160, 60 );
            Bitmap swatch = null;
            InPropertiesDialog( chart, 0, "cbBackColor", editor =>
            {
                swatch = new Bitmap( editor.Width, editor.Height );
                using( Graphics g = Graphics.FromImage( swatch ) )
                    typeof( Control ).GetMethod( "OnPaint", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( editor, new object[] { new PaintEventArgs( g, editor.ClientRectangle ) } );
            } );
            Assert.Equal( chart.BackColor.ToArgb(), swatch.GetPixel( swatch.Width / 2, swatch.Height / 2 ).ToArgb() );
        }

        // Opens the chart's properties dialog on a page, hands the named control to look once the
        // page has built it, then closes the dialog.
        static void InPropertiesDialog( Chart chart, int page, string name, System.Action<Control> look )
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += ( s, e ) =>
            {
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                Control[] found = dialog.Controls.Find( name, true );
                if( found.Length == 0 ) return;
                timer.Stop();
                look( found[0] );
                dialog.Close();
            };
            timer.Start();
            chart.ShowPropertiesDialog( null, page );
        }

        // The Y axis page lists the date and time formats as 5..8; an axis in DateTime shows it chosen.
        [Fact]
        public void AxisPageShowsTheAxisDateFormat()
        {
            Chart chart = ChartTests.NewChart( 2, 6, ( s, p ) => s + p ).Licensed();
            chart.AxisY.LabelsFormat.Format = AxisFormat.DateTime;
            object chosen = null;
            InPropertiesDialog( chart, 2, "cbFormat", list => chosen = ( (ComboBox)list ).SelectedItem );
            Assert.Equal( (int)AxisFormat.DateTime, chosen );
        }

        // Right-click on series 0 > Color > the grid's second swatch: the series takes palette
        // colour 1, the colour series 1 has.
        [Fact]
        public void SeriesColorFromTheContextMenuGivesTheSeriesThePickedColor()
        {
            Chart chart = ChartTests.NewChart( 2, 6, ( s, p ) => s + p ).Licensed();
            object series = System.Activator.CreateInstance( typeof( Chart ).Assembly.GetType( "DravoTec.WinForms.SeriesPointHitElement" ), chart, 0, -1, false, false );
            Menu( chart, 29473, series ).MenuItems[chart.Commands[29473].SubCommands.IndexOf( (int)CommandId.Color )].MenuItems[1].PerformClick();
            Assert.Equal( chart.Series[1].Color, chart.Series[0].Color );
        }
    }
}
