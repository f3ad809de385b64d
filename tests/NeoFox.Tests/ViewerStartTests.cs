using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NeoFoxViewer;
using Xunit;
using static NeoFox.Tests.ViewerCalibrationTests;

namespace NeoFox.Tests
{
    // The viewer's start, its device tabs, their live readings and the chart controls, run on the
    // main window and simulated devices that ViewerCalibrationTests brings up (one UI thread for all).
    public class ViewerStartTests
    {
        static void Click( string button, frmDevice tab ) { ViewerCalibrationTests.Click( Field( tab, button ) ); }
        // The one live device's tab, once a device unplugged by an earlier test has left.
        static frmDevice Tab()
        {
            Until( () => Live().Count == 1 );
            return ViewerCalibrationTests.Tab();
        }
        static int Recorded( frmDevice tab ) { return tab.ChartSupport.DevInterface.DeviceGetCurrentDataPtr( DeviceInterface.WaveformType.TREND ); }

        // A main-menu tool clicked as the user clicks it.
        static void Tool( string key )
        {
            foreach( ToolStripItem item in Items( frmMain.formMain.MainMenuStrip.Items ) )
                if( item.Tag != null && key.Equals( item.Tag.GetType().GetProperty( "Key" ).GetValue( item.Tag ) ) )
                {
                    item.PerformClick();
                    return;
                }
        }

        static ArrayList Items( ToolStripItemCollection items )
        {
            ArrayList all = new ArrayList();
            foreach( ToolStripItem item in items )
            {
                all.Add( item );
                if( item is ToolStripMenuItem )
                    all.AddRange( Items( ( (ToolStripMenuItem)item ).DropDownItems ) );
            }
            return all;
        }

        // AppData.xml as Main handles it: read, defaulted where it lacks values, written back.
        [Fact]
        public void AppDataIsWrittenReadBackAndDefaulted()
        {
            string file = frmMain.GetAppPath() + "\\" + frmMain.mySaveXMLConfig;
            try
            {
                Globals g = new Globals();
                g.SetAllDefaults( ref g );
                g.ShowAdvancedSettings = true;
                g.SaveData[(int)DeviceInterface.Parameter.NEOFOX_OXYGEN_UNITS] = DeviceInterface.O2UnitsType.GasPressureTorr;
                g.DeviceSetup = new[] { new Globals.DeviceSetupClass { SerialNum = "SIM0001" } };
                Assert.True( g.Write() );
                Globals back = new Globals();
                Assert.True( back.Read( ref back ) );
                back.SetAllDefaults( ref back );
                Assert.True( back.ShowAdvancedSettings );
                Assert.Equal( DeviceInterface.O2UnitsType.GasPressureTorr, back.SaveData[(int)DeviceInterface.Parameter.NEOFOX_OXYGEN_UNITS] );
                Assert.Equal( "SIM0001", back.DeviceSetup[0].SerialNum );
                Assert.NotNull( back.DeviceSetup[0].DataLog );
                Assert.Equal( 6, back.GaugeSetup.Length );
            }
            finally
            {
                File.Delete( file );
            }
        }

        // A plugged-in device gets its own recording tab; a second one brings up the master view.
        [Fact]
        public void DiscoveredDeviceRecordsInItsTabAndTwoBringUpTheMaster()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                Until( () => tab.Text.Contains( "SIM0001" ) );
                Assert.False( tab.ChartSupport.DevPaused );
                int recorded = Recorded( tab );
                Pump( 1500 );
                Assert.True( Recorded( tab ) > recorded );
                Sim( "devices=2" );
                Until( () => frmMain.formMaster != null && !frmMain.formMaster.ChartSupport.DevPaused );
                Assert.Equal( 2, frmMain.formMaster.ChartSupport.DevInterface.strDeviceNames.Count );
            } );
        }

        // The gauges, the status grid and the charts (the decay chart too, once its pane is shown) follow the oxygen the device senses.
        [Fact]
        public void LiveReadingsFollowTheSimulatedOxygen()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                Sim( "o2=5" );
                Pump( 3000 );
                Assert.InRange( tab.ChartSupport.DevInterface.dTempTrend[(int)DeviceInterface.TrendStorage.OXYGEN][0], 4.8, 5.2 );
                Assert.InRange( tab.gaugeOxygen.NumericIndicators[0].Value, 4.8, 5.2 );
                var status = (Infragistics.Win.UltraWinDataSource.UltraDataSource)Field( tab, "statusDataSource" );
                Assert.True( status.Rows.Count > 0, "status" );
                foreach( DravoTec.WinForms.Chart chart in new[] { tab.DevChartTrend.ChartTime.chart, tab.DevChartWaves.ChartTime.chart, (DravoTec.WinForms.Chart)Field( tab, "chartBlueFFT" ) } )
                    Assert.True( chart.Data.Points > 0, chart.Name );
            } );
        }

        // A warning limit crossed shows as the device's warning; a negative limit turns it off.
        [Fact]
        public void OxygenAboveItsLimitWarnsUntilTheLimitIsTurnedOff()
        {
            Run( () =>
            {
                DeviceInterface di = Tab().ChartSupport.DevInterface;
                try
                {
                    di.SetParameterValue( DeviceInterface.Parameter.HOST_LIMIT_O2_HI, 10f );
                    Pump( 1500 );
                    Assert.Equal( DeviceInterface.HostWarningType.O2_HI, (DeviceInterface.HostWarningType)di.HOST_LIMIT_WARNING );
                    di.SetParameterValue( DeviceInterface.Parameter.HOST_LIMIT_O2_HI, -1f );
                    Pump( 1500 );
                    Assert.NotEqual( DeviceInterface.HostWarningType.O2_HI, (DeviceInterface.HostWarningType)di.HOST_LIMIT_WARNING );
                }
                finally
                {
                    di.SetParameterValue( DeviceInterface.Parameter.HOST_LIMIT_O2_HI, 100f );
                }
            } );
        }

        // Stop pauses with a scroll bar to look back, Start records again; Chart Time and zoom set
        // the span shown; an event typed in lands in the data and shows on the paused chart; Clear
        // All Data empties it.
        [Fact]
        public void ChartControlsPauseScrollZoomTakeEventsAndClear()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                DataChartSupportClass cs = tab.ChartSupport;
                double rate = cs.DevInterface.DeviceGetSensorDataRate( DeviceInterface.WaveformType.TREND );
                Pump( 1000 );
                Click( "butStop", tab );
                Assert.True( cs.DevPaused );
                Assert.True( cs.TimeScrollBar.Enabled );
                cs.TimeScrollBar.Value = cs.TimeScrollBar.Minimum;
                Click( "butStart", tab );
                Assert.False( cs.DevPaused );

                typeof( DravoTec.WinForms.Chart ).GetMethod( "OnUserCommand", BindingFlags.Instance | BindingFlags.NonPublic )
                    .Invoke( tab.DevChartTrend.ChartTime.chart, new object[] { new DravoTec.WinForms.CommandUIEventArgs( 100, 103, null ) } );   // Chart Time > 5 Seconds
                Assert.Equal( (int)( 5 * rate ), cs.TimeScrollBar.LargeChange );
                Click( "ZoomPlusTrend", tab );
                Assert.Equal( (int)( 2 * rate ), cs.TimeScrollBar.LargeChange );

                tab.Activate();
                int events = ( (ArrayList)Field( Field( cs.DevInterface, "Sensor" ), "Events" ) ).Count;
                Tool( "EventLabel" );
                foreach( ToolStripItem item in Items( frmMain.formMain.MainMenuStrip.Items ) )
                    if( item is ToolStripTextBox )
                    {
                        item.Text = "Sample added";
                        typeof( Control ).GetMethod( "OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( ( (ToolStripTextBox)item ).TextBox, new object[] { new KeyEventArgs( Keys.Enter ) } );
                    }
                Assert.Equal( events + 1, ( (ArrayList)Field( Field( cs.DevInterface, "Sensor" ), "Events" ) ).Count );
                // Paused, the chart marks the event with a balloon annotation standing at the event's time.
                Pump( 1000 );
                Click( "butStop", tab );
                DataChart.ChartObject co = tab.DevChartTrend.ChartTime;
                int at = ( (SensorData.EventClass)( (ArrayList)Field( Field( cs.DevInterface, "Sensor" ), "Events" ) )[events] ).DataPoint;
                co.chart.Licensed().Refresh();
                Until( () => co.AnnotX.List.OfType<DravoTec.WinForms.Annotation.AnnotationBalloon>().Any( b => b.Text == "Sample added" && b.Left == co.chart.AxisX.ValueToPixel( tab.DevChartTrend.xPosRelative( ref co, at ) ) ) );
                Click( "butStart", tab );

                int recorded = Recorded( tab );
                Answer( "Yes" );
                Click( "butClearData", tab );
                Assert.True( Recorded( tab ) < recorded );
            } );
        }

        // "Enter New Event:" puts the focus in the event box; what is typed there is recorded as the event on Enter.
        [Fact]
        public void EventTypedIntoTheEventBoxIsRecordedOnEnter()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                tab.Activate();
                Func<ArrayList> events = () => (ArrayList)Field( Field( tab.ChartSupport.DevInterface, "Sensor" ), "Events" );
                int count = events().Count;
                Tool( "EventLabel" );
                // The keys as the keyboard hands them to the focused control (SendKeys needs a window manager's active window).
                Control focused = frmMain.formMain;
                while( !focused.Focused )
                    focused = focused.Controls.Cast<Control>().First( c => c.ContainsFocus );
                MethodInfo wndProc = typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic );
                foreach( char c in "valve" )
                    wndProc.Invoke( focused, new object[] { Message.Create( focused.Handle, 0x102, (IntPtr)c, IntPtr.Zero ) } );   // WM_CHAR
                wndProc.Invoke( focused, new object[] { Message.Create( focused.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero ) } );   // WM_KEYDOWN
                Assert.Equal( count + 1, events().Count );
                Assert.Equal( "valve", ( (SensorData.EventClass)events()[count] ).strEvent );
            } );
        }
    }
}
