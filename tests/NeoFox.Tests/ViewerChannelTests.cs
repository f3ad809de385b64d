using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DravoTec.WinForms;
using Infragistics.Win;
using NeoFoxViewer;
using Xunit;
using static NeoFox.Tests.ViewerCalibrationTests;

namespace NeoFox.Tests
{
    // The master's math channels, the device tab's decay and FFT panes, and devices coming and
    // going, as the running viewer shows them.
    public class ViewerChannelTests
    {
        // Two live devices bring up a live master (after any earlier one has gone), the one named
        // after them once their names (NeoFox-SIM000n) have come in.
        internal static frmMaster Master()
        {
            Sim( "devices=1" );
            Until( () => Live().Count == 1 && frmMain.formMaster == null );
            Sim( "devices=2" );
            Until( () => Live().Count == 2 && frmMain.formMaster != null && Names().All( n => n.Contains( "SIM" ) ) && Names().SequenceEqual( frmMain.formMaster.ChartSupport.DevInterface.strDeviceNames.Cast<string>().OrderBy( n => n ) ) );
            return frmMain.formMaster;
        }

        static string[] Names() { return Live().Cast<DeviceDisplay>().Select( d => d.Device.GetDeviceDescription() ).OrderBy( n => n ).ToArray(); }

        // Math Channels Setup on the master, then File > Save Chart/Gauge/Logging Setup: AppData.xml
        // holds one master entry with the channel, which the next start reads.
        [Fact]
        public void MathChannelsSurviveASaveAndANewStart()
        {
            Run( () =>
            {
                frmMaster master = Master();
                Globals.MathChannelSetup m = master.ChartSupport.Setup.SetupTrend.MathSetup[0];
                m.strName = "Sum"; m.strEquation = "A+B"; m.bEnabled = m.bValid = true;
                master.SaveNewMathChannelSetup();   // the dialog's OK
                Until( () => frmMain.formMaster != null && frmMain.formMaster != master );   // the master is rebuilt with it
                Assert.True( (bool)Call( frmMain.formMain, "SaveDisplaySetup", false ) );

                Globals read = null;
                Assert.True( new Globals().Read( ref read ) );
                Globals.DeviceSetupClass kept = read.DeviceSetup.Single( s => s.SerialNum == "Master-Graph" );
                Assert.Equal( "A+B", kept.SetupTrend.MathSetup[0].strEquation );
                Assert.Equal( "A+B", frmMain.formMaster.ChartSupport.Setup.SetupTrend.MathSetup[0].strEquation );
            } );
        }

        // The Decay pane of a live device falls from 1.0, as it does paused.
        [Fact]
        public void DecaySeriesFallsWhileLive()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                Chart decay = (Chart)Field( tab, "chartINVFFT" );
                tab.Activate();   // its tab picked: a hidden tab draws nothing
                tab.setInterfaceMode( true );
                try
                {
                    Control page = (Control)Field( tab, "DecayWaveformGroup" );
                    while( !( page is TabPage ) ) page = page.Parent;
                    ( (TabControl)page.Parent ).SelectedTab = (TabPage)page;
                    Until( () => decay.Data.Points > 8 && decay.Data[0, 0] > 0.9 && decay.Data[0, decay.Data.Points / 2] < 0.5 );
                }
                finally { tab.setInterfaceMode( false ); }
            } );
        }

        // The FFT pane's red chart holds the red spectrum and the blue one beside it, each in its
        // LED's colour, both peaking at the LED's fundamental.
        [Fact]
        public void FftPaneHoldsTheBlueAndRedSpectra()
        {
            Run( () =>
            {
                frmDevice tab = Tab();
                Chart red = (Chart)Field( tab, "chartRedFFT" );
                FFTClass fft = tab.ChartSupport.DevInterface.Algorithm.FFTBlue;
                Until( () => red.Data.Series == 2 && red.Data[0, fft.Biggest] > 100 && red.Data[1, fft.Biggest] > 100 );
                for( int s = 0; s < 2; s++ )
                    Assert.Equal( fft.Biggest, Enumerable.Range( 0, red.Data.Points ).OrderBy( p => -red.Data[s, p] ).First() );
                Bitmap drawn = ChartTests.Draw( red.Licensed() );
                foreach( Color c in new[] { Color.Pink, Color.FromArgb( 0x3092C9 ) } )
                    Assert.Contains( Enumerable.Range( 0, drawn.Width * drawn.Height ), i => drawn.GetPixel( i % drawn.Width, i / drawn.Width ).ToArgb() == Color.FromArgb( 255, c ).ToArgb() );
            } );
        }

        // Two devices bring up the master, one trend chart of both; unplugging one turns its tab
        // into a closeable file view with the time it went, and the master into a file view tab.
        [Fact]
        public void TwoDevicesBringUpTheMasterAndAnUnpluggedTabBecomesAFileView()
        {
            Run( () =>
            {
                frmMaster master = Master();
                Assert.Equal( Names(), master.ChartSupport.Setup.SetupTrend.SeriesSetup.Take( master.ChartSupport.Setup.SetupTrend.NumSeries ).Select( s => s.DeviceName ).Distinct().OrderBy( n => n ) );
                frmDevice second = (frmDevice)Live().Cast<DeviceDisplay>().Single( d => d.Device.GetDeviceDescription().EndsWith( "0002" ) ).formDevice[0];
                Sim( "devices=2\n1.plugged=0" );
                Until( () => second.ChartSupport.DevInterface.ForFileViewing && frmMain.formMaster == null );
                master = (frmMaster)frmMain.Masters[frmMain.Masters.Count - 1];   // the newest master, kept as a file view
                Assert.True( master.ChartSupport.DevInterface.ForFileViewing );
                string day = DateTime.Now.ToShortDateString().Replace( '/', '-' );
                Assert.EndsWith( day, second.Text.Remove( second.Text.LastIndexOf( ' ' ) ) );
                Assert.Contains( "Master " + day, master.Text );
                foreach( Form f in new Form[] { second, master } )
                    Assert.Equal( DefaultableBoolean.True, frmMain.formMain.tabManager.TabFromForm( f ).Settings.AllowClose );
            } );
        }
    }
}
