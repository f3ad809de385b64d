using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using NeoFoxViewer;
using Xunit;

namespace NeoFox.Tests
{
    // Calibration, device settings and firmware download, run as the program runs them: a shown
    // main window finds the simulated device and opens its tab, and the dialogs work on it. The
    // other viewer tests run on the same UI thread through Run and its helpers.
    public class ViewerCalibrationTests
    {
        static Form host;
        static int writes;
        static readonly string control = Path.Combine( Path.GetTempPath(), "neofox-sim-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt" );

        // Runs body on the one UI thread the viewer's windows live on: GDI+ under Mono bears no
        // second thread making windows or drawing while that one paints.
        internal static void Ui( Action body )
        {
            if( host == null )
            {
                ManualResetEvent ready = new ManualResetEvent( false );
                Thread ui = new Thread( () => { try { host = new Form(); IntPtr h = host.Handle; } finally { ready.Set(); } Application.Run(); } );
                ui.IsBackground = true;
                ui.SetApartmentState( ApartmentState.STA );
                ui.Start();
                ready.WaitOne();
                // The UI thread ends its loop, and the devices' and discovery's threads theirs, before the test
                // domain unloads or the process exits, so the runtime never aborts one in a paint.
                EventHandler end = ( s, e ) => { frmMain.bIsClosing = true; if( ui.IsAlive ) { host.BeginInvoke( (MethodInvoker)Application.ExitThread ); ui.Join( 10000 ); } };
                AppDomain.CurrentDomain.DomainUnload += end;
                AppDomain.CurrentDomain.ProcessExit += end;
            }
            Exception error = null;
            host.Invoke( (MethodInvoker)delegate
            {
                try { body(); }
                catch( Exception e ) { error = e; }
            } );
            if( error != null )
                ExceptionDispatchInfo.Capture( error ).Throw();
        }

        // Runs body on the UI thread with the main window up.
        internal static void Run( Action body )
        {
            Ui( () =>
            {
                try
                {
                    Sim( "devices=1\no2=20.9\ntemp=25" );
                    Environment.SetEnvironmentVariable( "NEOFOX_SIM_CONTROL", control );
                    if( frmMain.formMain == null )
                    {
                        frmMain.AppData.SetAllDefaults( ref frmMain.AppData );
                        frmMain.formMain = new frmMain();
                        frmMain.formMain.Show();
                    }
                    Until( () => Live().Count > 0 );
                    body();
                }
                finally
                {
                    // Options > Restore Default Hardware Settings, kept in the devices' flash, for the next test.
                    foreach( DeviceDisplay dd in Live() )
                    {
                        dd.Device.SetParameterValue( DeviceInterface.Parameter.NEOFOX_FLASH_RESET, DeviceInterface.EnabledType.Enabled, false );
                        dd.Device.SetParameterValue( DeviceInterface.Parameter.NEOFOX_FLASH_WRITE, DeviceInterface.EnabledType.Enabled, false );
                    }
                    Pump( 300 );
                    Sim( "devices=1\no2=20.9\ntemp=25" );
                    Until( () => Live().Count == 1 );   // a device unplugged here is no longer live in the next test
                }
            } );
        }

        // The simulated devices' input (README, "Simulated devices").
        internal static void Sim( string lines )
        {
            File.WriteAllText( control, lines + "\n" );
            File.SetLastWriteTime( control, new DateTime( 2000, 1, 1 ).AddSeconds( ++writes ) );   // each write is seen, however soon
        }

        internal static ArrayList Live()
        {
            ArrayList live = new ArrayList();
            foreach( DeviceDisplay dd in frmMain.Devices )
                if( dd != null && dd.Device != null && !dd.Device.ForFileViewing )
                    live.Add( dd );
            return live;
        }

        internal static frmDevice Tab() { return (frmDevice)( (DeviceDisplay)Live()[0] ).formDevice[0]; }

        internal static void Pump( int ms )
        {
            DateTime end = DateTime.Now.AddMilliseconds( ms );
            while( DateTime.Now < end ) { Application.DoEvents(); Thread.Sleep( 10 ); }
        }

        internal static void Until( Func<bool> done )
        {
            // The first true answer counts: a reading asked again may have moved on.
            DateTime end = DateTime.Now.AddSeconds( 20 );
            bool met;
            while( !( met = done() ) && DateTime.Now < end ) Pump( 50 );
            Assert.True( met );
        }

        internal static object Field( object o, string name )
        {
            return o.GetType().GetField( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).GetValue( o );
        }

        internal static object Call( object o, string name, params object[] args )
        {
            return o.GetType().GetMethod( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).Invoke( o, args );
        }

        // A click as the mouse gives it (some buttons take no focus, so PerformClick skips them).
        internal static void Click( object button )
        {
            typeof( Control ).GetMethod( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( button, new object[] { EventArgs.Empty } );
        }

        // Answers the next message boxes with the button named answer (or their only button), and
        // fills in the next file dialog with file, while a click waits on them.
        internal static void Answer( string answer, string file = null )
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += delegate
            {
                foreach( Form f in Application.OpenForms )
                {
                    if( f.GetType().Name == "DialogForm" && file != null )
                    {
                        Control box = null, ok = null;
                        Find( f, ref box, ref ok );
                        box.Text = file;
                        file = null;
                        ( (Button)ok ).PerformClick();
                        return;
                    }
                    if( f.GetType().Name != "MessageBoxForm" )
                        continue;
                    foreach( Control c in f.Controls )
                        if( c is Button && ( c.Text == answer || f.Controls.Count == 1 ) ) { ( (Button)c ).PerformClick(); return; }
                    foreach( Control c in f.Controls )
                        if( c is Button ) { ( (Button)c ).PerformClick(); return; }
                }
            };
            t.Start();
        }

        static void Find( Control c, ref Control box, ref Control ok )
        {
            foreach( Control k in c.Controls )
            {
                if( k.GetType() == typeof( ComboBox ) && !k.Text.Contains( "(*" ) ) box = k;
                if( k is Button && ( k.Text == "Save" || k.Text == "Open" ) ) ok = k;
                Find( k, ref box, ref ok );
            }
        }

        // Waits for the simulated oxygen to reach the sensor, and for the tab's tau to be fresh,
        // steady and the device's own (20 s at most); a slow tick then hands it to the dialogs.
        static void Settle( DeviceInterface d )
        {
            Pump( 3000 );
            Func<float> tau = () => d.dTempTrend[(int)DeviceInterface.TrendStorage.TAU][0];
            Until( () => { float a = tau(); Pump( 1500 ); float b = tau(), t = Device( d, (int)DeviceInterface.Parameter.NEOFOX_TAU );
                return a != b && Math.Abs( b - a ) < 0.002 * b && Math.Abs( t - b ) < 0.002 * t; } );
            Pump( 1500 );
        }

        static void Oxygen( DeviceInterface d, double o2 )
        {
            Func<float> read = () => Device( d, (int)DeviceInterface.Parameter.NEOFOX_OXYGEN );
            DateTime end = DateTime.Now.AddSeconds( 20 );
            float o;
            while( Math.Abs( ( o = read() ) - o2 ) >= 0.2 && DateTime.Now < end ) Pump( 100 );
            Assert.True( Math.Abs( o - o2 ) < 0.2, string.Format( "{0} reads {1} % O2 for {2} %, tau {3}; method {4}, constants {5} {6} {7}", d.DeviceID, o, o2,
                Device( d, (int)DeviceInterface.Parameter.NEOFOX_TAU ), Device( d, 163 ), Device( d, 170 ), Device( d, 174 ), Device( d, 175 ) ) );
        }

        static float Device( DeviceInterface d, int id )
        {
            return DeviceInterface.DeviceGetParameterFloat( d.USBHandle, id, new StringBuilder( 256 ) );
        }

        static string DeviceText( DeviceInterface d, int id )
        {
            StringBuilder s = new StringBuilder( 256 );
            DeviceInterface.DeviceGetParameter( d.USBHandle, id, s );
            return s.ToString();
        }

        // Options > Oxygen Calibration on a device tab: two points taken with "Use Tau" from the
        // tab's live tau in nitrogen and in air, downloaded; the device then reads 5 % as 5 %.
        [Fact]
        public void TwoPointCalibrationIsWrittenToTheDeviceAndItsOxygenFollows()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                DeviceInterface di = tab.ChartSupport.DevInterface;
                frmCalibrate cal = tab.frmCal = new frmCalibrate( ref tab.ChartSupport.DevInterface );
                try
                {
                    cal.Show();
                    cal.Activate();
                    Pump( 300 );
                    ( (Control)Field( cal, "optionCal" ) ).Focus();
                    ( (UltraOptionSet)Field( cal, "optionCal" ) ).Value = DeviceInterface.CalMethod.TWO_POINT;
                    var tabs = (Infragistics.Win.UltraWinTabControl.UltraTabControl)Field( cal, "tabCal" );
                    tabs.SelectedTab = tabs.Tabs["TwoPoint"].TabPage;
                    Sim( "o2=0" );
                    Settle( di );
                    Click( Field( cal, "butUseTau0" ) );
                    Sim( "o2=20.9" );
                    Settle( di );
                    Click( Field( cal, "butUseTau1" ) );
                    Answer( "Yes" );
                    Click( Field( cal, "lang_OK" ) );
                    Assert.Equal( (float)DeviceInterface.CalMethod.TWO_POINT, Device( di, (int)DeviceInterface.Parameter.NEOFOX_CAL_METHOD ) );
                    Assert.Equal( 20.9f, Device( di, (int)DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_1 ) );
                    Sim( "o2=5" );
                    Oxygen( di, 5 );
                }
                finally
                {
                    tab.frmCal = null;
                    cal.Dispose();
                }
            } );
        }

        // The multipoint page: readings at three temperatures are regressed into the A, B, C and
        // T constants, which the device then uses at a temperature not measured; and Save writes a
        // calibration file that Open in a new dialog reads back.
        [Fact]
        public void MultiPointConstantsFitTheReadingsAndCalibrationFilesReadBack()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                DeviceInterface di = tab.ChartSupport.DevInterface;
                string file = control + ".xml";
                File.Delete( file );
                frmCalibrate cal = new frmCalibrate( ref tab.ChartSupport.DevInterface );
                frmCalibrate again = new frmCalibrate( ref tab.ChartSupport.DevInterface );
                try
                {
                    cal.Show();
                    cal.Activate();
                    ( (Control)Field( cal, "optionCal" ) ).Focus();
                    ( (UltraOptionSet)Field( cal, "optionCal" ) ).Value = DeviceInterface.CalMethod.MULTI_POINT;
                    var tabs = (Infragistics.Win.UltraWinTabControl.UltraTabControl)Field( cal, "tabCal" );
                    tabs.SelectedTab = tabs.Tabs["Multi"].TabPage;
                    var grid = (Infragistics.Win.UltraWinGrid.UltraGrid)Field( cal, "gridMulti" );
                    int r = 0;
                    foreach( double t in new[] { 35.0, 25.0, 15.0 } )
                        foreach( double o2 in new[] { 0, 10, 20.9 } )
                        {
                            var cells = grid.DisplayLayout.Rows[r++].Cells;
                            cells[0].Value = t;
                            cells[1].Value = o2;
                            cells[2].Value = 5.0 * ( 1 - 0.004 * ( t - 25 ) ) / ( 1 + 0.02 * o2 );   // the sensor's Stern-Volmer lifetime
                        }
                    Click( Field( cal, "butCalculate" ) );
                    tabs.SelectedTab = tabs.Tabs["General"].TabPage;
                    Answer( "Save", file );
                    Click( Field( cal, "butSave" ) );
                    Answer( "Yes" );
                    Click( Field( cal, "lang_OK" ) );
                    Assert.Equal( (float)DeviceInterface.CalMethod.MULTI_POINT, Device( di, (int)DeviceInterface.Parameter.NEOFOX_CAL_METHOD ) );
                    Sim( "o2=5\ntemp=30" );
                    Oxygen( di, 5 );

                    again.Show();
                    Answer( "Open", file );
                    Click( Field( again, "butOpen" ) );
                    var record = (Infragistics.Win.UltraWinDataSource.UltraDataSource)Field( again, "multiDataSource" );
                    Assert.Equal( DeviceInterface.CalMethod.MULTI_POINT, record.Rows[0]["CalibrationMethod"] );
                    Assert.Equal( -50, (double)record.Rows[0]["MultiPt_C2"], 3 );
                }
                finally
                {
                    cal.Dispose();
                    again.Dispose();
                }
            } );
        }

        // Multi-device two-point calibration: both devices' taus come in live, both get their own
        // constants, verified, and both then read 5 % as 5 %.
        [Fact]
        public void MultiDeviceCalibrationProgramsEveryDevice()
        {
            Run( () =>
            {
                Sim( "devices=2\no2=0" );
                Until( () => Live().Count == 2 );
                frmCalibrateMulti cal = frmMain.frmCalMulti = new frmCalibrateMulti( ref frmMain.Devices, false );
                try
                {
                    cal.Show();
                    foreach( DeviceDisplay dd in Live() ) Settle( dd.Device );
                    Click( Field( cal, "butUseTau0" ) );
                    ( (UltraNumericEditor)Field( cal, "numTwoPt_O2_1" ) ).Value = 20.9;
                    Sim( "devices=2\no2=20.9" );
                    foreach( DeviceDisplay dd in Live() ) Settle( dd.Device );
                    Click( Field( cal, "butUseTau1" ) );
                    Answer( "Yes" );
                    Click( Field( cal, "lang_OK" ) );
                    Sim( "devices=2\no2=5" );
                    foreach( DeviceDisplay dd in Live() )
                    {
                        Assert.Equal( "Multi-Device Calibration " + DateTime.Now.ToShortDateString(), DeviceText( dd.Device, (int)DeviceInterface.Parameter.NEOFOX_CAL_NOTES ) );
                        Oxygen( dd.Device, 5 );
                    }
                    Assert.Equal( 2, Live().Count );
                }
                finally
                {
                    frmMain.frmCalMulti = null;
                    cal.Dispose();
                }
            } );
        }

        // The device tab's setup controls and its property grid send their settings to the device.
        [Fact]
        public void DeviceTabSettingsReachTheDevice()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                DeviceInterface di = tab.ChartSupport.DevInterface;
                bool hiLo = ( (CheckBox)Field( tab, "checkHiLo" ) ).Checked;
                object duty = ( (UltraComboEditor)Field( tab, "ultraComboEditorDutyCycle" ) ).Value;
                Call( tab, "butHioxy_Click", null, EventArgs.Empty );
                Call( tab, "butManual_Click", null, EventArgs.Empty );
                ( (UltraComboEditor)Field( tab, "ultraComboEditorDutyCycle" ) ).Value = 1;
                ( (UltraComboEditor)Field( tab, "comboO2" ) ).Value = (int)DeviceInterface.O2UnitsType.GasPressureTorr;
                ( (CheckBox)Field( tab, "checkHiLo" ) ).Checked = !hiLo;
                Call( tab, "butLedRateDown_Click", null, EventArgs.Empty );
                var grid = (PropertyGrid)Field( tab, "propertySmartGridMain" );
                GridItem item = grid.SelectedGridItem;
                while( item.Parent != null ) item = item.Parent;
                GridItem avg = Item( item, "Phase Avg Count Red" );
                avg.PropertyDescriptor.SetValue( grid.SelectedObject, 7 );
                typeof( PropertyGrid ).GetMethod( "OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( grid, new object[] { new PropertyValueChangedEventArgs( avg, 10 ) } );
                Pump( 500 );
                Assert.Equal( (float)DeviceInterface.SensorAutoSet.HIOXY, Device( di, (int)DeviceInterface.Parameter.NEOFOX_SENSOR_AUTOSET ) );
                Assert.Equal( (float)DeviceInterface.EnabledType.Disabled, Device( di, (int)DeviceInterface.Parameter.NEOFOX_AUTOGAIN_ENABLE ) );
                Assert.Equal( new[] { 3f, 7f, 30f }, new[] { Device( di, (int)DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_ON ), Device( di, (int)DeviceInterface.Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF ), Device( di, (int)DeviceInterface.Parameter.NEOFOX_PHASE_AVG_CNT_BLUE ) } );
                Assert.Equal( (float)DeviceInterface.O2UnitsType.GasPressureTorr, Device( di, (int)DeviceInterface.Parameter.NEOFOX_OXYGEN_UNITS ) );
                Assert.Equal( hiLo ? 1f : 0f, Device( di, (int)DeviceInterface.Parameter.NEOFOX_GET_ONLY_LED_LO ) );
                Assert.Equal( (float)(int)di.NEOFOX_LED_CLOCK_RATE, Device( di, (int)DeviceInterface.Parameter.NEOFOX_LED_CLOCK_RATE ) );
                Assert.Equal( 7f, Device( di, (int)DeviceInterface.Parameter.NEOFOX_PHASE_AVG_CNT_RED ) );
                ( (UltraComboEditor)Field( tab, "comboO2" ) ).Value = (int)DeviceInterface.O2UnitsType.GasPressurePerecent1Atm;
                ( (CheckBox)Field( tab, "checkHiLo" ) ).Checked = hiLo;
                ( (UltraComboEditor)Field( tab, "ultraComboEditorDutyCycle" ) ).Value = duty;
            } );
        }

        static GridItem Item( GridItem parent, string label )
        {
            foreach( GridItem g in parent.GridItems )
            {
                if( g.Label == label ) return g;
                GridItem found = Item( g, label );
                if( found != null ) return found;
            }
            return null;
        }

        // Options > Firmware Update: a .bin goes over in 1 KB frames, the device confirms the
        // frame count and the byte sum, and programs it.
        [Fact]
        public void FirmwareDownloadProgramsTheDevice()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                DeviceInterface di = tab.ChartSupport.DevInterface;
                string file = control + ".bin";
                byte[] image = new byte[2500];
                new Random( 1 ).NextBytes( image );
                File.WriteAllBytes( file, image );
                int sum = 0;
                foreach( byte b in image ) sum += b;
                frmDownload download = new frmDownload( tab, null, DeviceInterface.NeoFoxUpdateType.NEOFOX_FIRMWARE );
                download.Show();
                Answer( "Yes", file );
                Click( Field( download, "butDownload" ) );
                Assert.True( download.IsDisposed );
                Assert.Equal( string.Format( "SIM 2500/{0:X2}", sum % 256 ), DeviceText( di, (int)DeviceInterface.Parameter.NEOFOX_FIRMWARE_VER ) );
            } );
        }

        // The calibration regressions: an exact quadratic comes back, and too few or repeated
        // points give no coefficients instead of wrong ones.
        [Fact]
        public void LinearRegressionFitsExactlyAndRefusesTooFewPoints()
        {
            double[] xs = { 1, 2, 3, 5 };
            double[,] X = new double[3, 4];
            double[] y = new double[4], w = { 1, 1, 1, 1 };
            for( int i = 0; i < 4; i++ )
            {
                X[0, i] = 1; X[1, i] = xs[i]; X[2, i] = xs[i] * xs[i];
                y[i] = 2 - 3 * xs[i] + 0.5 * xs[i] * xs[i];
            }
            Statistics.LinearRegression fit = new Statistics.LinearRegression();
            Assert.True( fit.Regress( y, X, w ) );
            Assert.Equal( new[] { 2.0, -3.0, 0.5 }, Array.ConvertAll( fit.C, c => Math.Round( c, 9 ) ) );
            Assert.False( fit.Regress( new double[] { 1, 2 }, new double[3, 2] { { 1, 1 }, { 1, 2 }, { 1, 4 } }, new double[] { 1, 1 } ) );
            Assert.Null( fit.C );
            Assert.False( fit.Regress( new double[] { 1, 2, 3 }, new double[2, 3] { { 1, 1, 1 }, { 2, 2, 2 } }, w ) );
        }

        // Gauge positions and DAC values: negative settings are tenths of a percent passed through,
        // others scale to 0..1000 over the DAC range and clamp; unmapped gauge steps send nothing.
        [Fact]
        public void DacSettingsMapToPercentagesAndBack()
        {
            DeviceInterface di = new DeviceInterface( false, true, null );
            RangeDAC_Class range = new RangeDAC_Class( 0, 1000, 0, 4000 );
            di.NEOFOX_LED_CURRENT_DAC_MAX = 4000;
            Assert.Equal( 800, di.GetPercentageFromDAC_LedCurrent( ref range, -800 ) );
            Assert.Equal( 250, di.GetPercentageFromDAC_LedCurrent( ref range, 1000 ) );
            Assert.Equal( 1000, di.GetPercentageFromDAC_LedCurrent( ref range, 9000 ) );
            Assert.Equal( 2000, DeviceInterface.GetValueDAC( ref range, 500 ) );
            Assert.Equal( int.MaxValue, DeviceInterface.GetValueDAC( ref range, 1001 ) );
        }
    }
}
