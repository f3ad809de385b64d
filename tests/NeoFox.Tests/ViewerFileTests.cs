using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using NeoFoxViewer;
using Xunit;
using static NeoFox.Tests.ViewerCalibrationTests;

namespace NeoFox.Tests
{
    // Data files, CSV export, data logging and the saved settings, through the classes the
    // viewer's menus and device-tab buttons use.
    public class ViewerFileTests
    {
        static readonly string dir = Path.Combine( Path.GetTempPath(), "neofox-files-" + Environment.UserName );

        static string Temp( string name )
        {
            Directory.CreateDirectory( dir );
            return Path.Combine( dir, name );
        }

        // A file-viewing device holding 50 trend samples (oxygen 0, 0.5, 1 ...) and one event.
        static DeviceInterface Recorded()
        {
            DeviceInterface di = new DeviceInterface( false, true, null );
            float[] o2 = new float[50];
            for( int i = 0; i < o2.Length; i++ )
                o2[i] = i * 0.5f;
            di.AddSensorData( DeviceInterface.WaveformType.TREND, ref o2, (int)DeviceInterface.TrendStorage.OXYGEN, o2.Length, false );
            di.WriteEvent( 3, "Event A" );
            return di;
        }

        // File > Save writes the tab's data; File > Open (and the MRU list, and a second copy's
        // hand-over) reads it back into a file-viewing tab with its samples, settings and events.
        // An older file, with fewer status items, keeps its own.
        [Fact]
        public void SavedDataFileOpensAgainWithItsSamplesSettingsAndEvents()
        {
            DeviceInterface di = Recorded();
            di.NEOFOX_OXYGEN_UNITS = DeviceInterface.O2UnitsType.GasPressureTorr;
            string file = Temp( "saved.oes" );
            Assert.True( new DataChartSupportClass( null, di, null, null, null, null, null ).SaveFile( file ) );

            SensorData sd = null;
            Assert.True( SensorData.Read( file, ref sd, null, null ) );
            Assert.False( sd.MasterTab );
            DeviceInterface view = new DeviceInterface( false, true, null );
            Assert.True( view.ReadFile( file ) );
            double v = 0;
            view.DeviceGetDataValue( DeviceInterface.WaveformType.TREND, 0, 7, ref v, -1 );
            Assert.Equal( 3.5, v );
            Assert.Equal( 50, view.DeviceGetCurrentDataPtr( DeviceInterface.WaveformType.TREND ) );
            Assert.Equal( DeviceInterface.O2UnitsType.GasPressureTorr, view.NEOFOX_OXYGEN_UNITS );
            Assert.Equal( "Event A", ( (SensorData.EventClass)view.GetEventList()[0] ).strEvent );

            // A file with fewer status items than the application keeps its own items.
            sd.StatusValue[0] = new SensorData.StatusValueClass { strValue = "f0", objValue = 9.0 };
            Assert.True( sd.Write( file ) );
            SensorData.StatusValueClass[] status = new SensorData.StatusValueClass[sd.StatusValue.Length + 1];
            status[0] = new SensorData.StatusValueClass { strValue = "a0", objValue = 1.0 };
            SensorData older = null;
            Assert.True( SensorData.Read( file, ref older, sd.SettingValue, status ) );
            Assert.Equal( new object[] { "f0", 9.0 }, new[] { older.StatusValue[0].strValue, older.StatusValue[0].objValue } );
        }

        // File > Export: a header of the trend labels, then one line per interval (1 s strides
        // over 10 samples at 10 Hz), each event on the first line at or after its sample.
        [Fact]
        public void ExportWritesTheTrendLabelsThenOneLinePerInterval()
        {
            string file = Temp( "export.csv" );
            Assert.True( Recorded().ExportFile( file, 1, Globals.ExportUnitType.SECONDS ) );

            string[] lines = File.ReadAllLines( file );
            Assert.Equal( "Time, Oxygen, Tau, Sensor Temperature, Air Pressure, BLUE Decay Time, BLUE Signal Amplitude, BLUE Signal Quality, "
                + "RED Decay Time, RED Signal Amplitude, RED Signal Quality, Voltage ADC Ref, Voltage APD, Voltage Board, "
                + "Math 1, Math 2, Math 3, Math 4, Math 5, Math 6, Math 7, Math 8, Event", lines[0] );
            Assert.Equal( 6, lines.Length );
            Assert.Equal( 22, lines[1].Split( ',' ).Length );
            Assert.Equal( "5", lines[2].Split( ',' )[1].Trim() );
            Assert.EndsWith( ",\"Event A\"", lines[2] );
            Assert.Equal( TimeSpan.FromSeconds( 1 ), DateTime.Parse( lines[3].Split( ',' )[0] ) - DateTime.Parse( lines[2].Split( ',' )[0] ) );
        }

        // The Data Logging dialog sets the folder, name, interval and columns; Start then writes a
        // header and, from one interval on, a row per interval of the sample count (tenths of a
        // second), as wide as the header.
        [Fact]
        public void DataLogWritesOneRowPerIntervalSetInItsDialog()
        {
            Ui( () =>
            {
                DeviceInterface di = new DeviceInterface( false, false, new ArrayList { "Dev A", "Dev B" } );
                DataChartSupportClass cs = new DataChartSupportClass( null, di, null, null, null, null, null );
                cs.Setup = new Globals.DeviceSetupClass();
                frmMain.AppData.SetDefaults( ref cs.Setup );
                UltraButton start = new UltraButton();
                DataLoggingSingleDevice log = new DataLoggingSingleDevice( cs, start, new UltraGroupBox() );

                frmDataLoggingSingleDevice dlg = new frmDataLoggingSingleDevice( cs, false, "" );
                ( (Control)Field( dlg, "txtPath" ) ).Text = Path.GetDirectoryName( Temp( "x" ) );
                ( (Control)Field( dlg, "txtName" ) ).Text = "Run";
                ( (Infragistics.Win.UltraWinEditors.UltraNumericEditor)Field( dlg, "numInterval" ) ).Value = 2;
                Call( dlg, "butOK_Click", null, EventArgs.Empty );
                Assert.Equal( 2, cs.Setup.DataLog.Interval );
                Assert.Equal( Globals.ExportUnitType.SECONDS, cs.Setup.DataLog.IntervalUnits );

                cs.DevPaused = false;
                log.ToggleLogging();
                Assert.Equal( "Stop", start.Text );
                for( int tenths = 0; tenths < 65; tenths++ )
                    log.writeSampleDataToLogFile( di.dTempTrend, tenths, di.TrendGraphInfo );
                log.ToggleLogging();

                Assert.StartsWith( "Run ", Path.GetFileName( log.LogFileName.Replace( '\\', '/' ) ) );
                string[] lines = File.ReadAllLines( log.LogFileName );
                Assert.Equal( 4, lines.Length );
                Assert.StartsWith( "Time, Dev A-Oxygen", lines[0] );
                Assert.Equal( lines[0].Split( ',' ).Length, lines[3].Split( ',' ).Length );
                Assert.Equal( TimeSpan.FromSeconds( 2 ), DateTime.Parse( lines[2].Split( ',' )[0] ) - DateTime.Parse( lines[1].Split( ',' )[0] ) );
                Assert.DoesNotContain( "Decay Time", lines[0] );

                // All Columns adds the trends past the standard ones.
                ( (Infragistics.Win.UltraWinEditors.UltraComboEditor)Field( dlg, "comboColumns" ) ).Value = Globals.ExportColumn.ALL;
                Call( dlg, "butOK_Click", null, EventArgs.Empty );
                log.ToggleLogging();
                for( int tenths = 0; tenths < 25; tenths++ )
                    log.writeSampleDataToLogFile( di.dTempTrend, tenths, di.TrendGraphInfo );
                log.ToggleLogging();
                Assert.Contains( "Dev A-BLUE Decay Time", File.ReadAllLines( log.LogFileName )[0] );
            } );
        }

        // Unplugging one of two devices keeps the master's recording in its file view: the master
        // that recorded becomes the file view, and its chart plots every point it holds.
        [Fact]
        public void MastersFileViewAfterAnUnplugPlotsItsRecording()
        {
            Run( () =>
            {
                frmMaster master = ViewerChannelTests.Master();
                DeviceInterface di = master.ChartSupport.DevInterface;
                Until( () => di.DeviceGetCurrentDataPtr( DeviceInterface.WaveformType.TREND ) >= 10 );
                Sim( "devices=2\n1.plugged=0" );
                Until( () => frmMain.formMaster == null && di.ForFileViewing );
                Pump( 500 );
                int recorded = di.DeviceGetCurrentDataPtr( DeviceInterface.WaveformType.TREND );
                var chart = master.DevChartTrend.ChartTime.chart;
                Assert.True( recorded >= 10 && chart.Visible );
                Assert.Equal( recorded, Enumerable.Range( 0, chart.Data.Points ).Count( p => chart.Data[0, p] != 1.0E+108 ) );
            } );
        }

        // Options > Save Hardware Settings keeps the settings in AppData.xml (shared ones and the
        // device's own), a later start restores them; Restore Default Hardware Settings clears them.
        [Fact]
        public void SavedHardwareSettingsComeBackFromAppDataUntilCleared()
        {
            Globals app = new Globals();
            app.SetAllDefaults( ref app );
            Globals.DeviceSetupClass setup = new Globals.DeviceSetupClass();
            app.SetDefaults( ref setup );
            app.DeviceSetup = new[] { setup };
            DeviceInterface di = new DeviceInterface( false, true, null );
            di.HOST_TAU_CALCULATION = DeviceInterface.TauCalcType.TimeDomain;
            di.HOST_LIMIT_O2_HI = 42f;
            di.HOST_ANALYTE_NAME = "Glucose";
            di.SaveSettings( false, app.SaveData, setup.SaveData );
            Assert.True( app.Write() );

            Globals read = null;
            Assert.True( new Globals().Read( ref read ) );
            DeviceInterface next = new DeviceInterface( false, true, null );
            next.RestoreSettings( read.SaveData, read.DeviceSetup[0].SaveData );
            Assert.Equal( DeviceInterface.TauCalcType.TimeDomain, next.HOST_TAU_CALCULATION );
            Assert.Equal( 42f, next.HOST_LIMIT_O2_HI );
            Assert.Equal( "Glucose", next.HOST_ANALYTE_NAME );

            // ClearSettings empties the program's own AppData, which the other tests share.
            object[] kept = frmMain.AppData.SaveData;
            frmMain.AppData.SaveData = read.SaveData;
            try
            {
                next.ClearSettings();
                next.RestoreSettings( frmMain.AppData.SaveData, null );
            }
            finally { frmMain.AppData.SaveData = kept; }
            Assert.Equal( DeviceInterface.TauCalcType.Phase, next.HOST_TAU_CALCULATION );
            Assert.Equal( 100f, next.HOST_LIMIT_O2_HI );
        }
    }
}
