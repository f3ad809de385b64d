using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using NeoFoxViewer;
using Xunit;
using static NeoFox.Tests.ViewerCalibrationTests;

namespace NeoFox.Tests
{
    public class ViewerMasterTests
    {
        // A math channel evaluates its Flee formula over A to D, with Math's members in any case;
        // a formula of integers gives its value too.
        [Fact]
        public void MathChannelEvaluatesItsFormulaOverAtoD()
        {
            MathChannelClass m = new MathChannelClass( "(A + B) * C - D / 2 + sqrt(4) + Log(Exp(1))" );
            Assert.True( m.bValid );
            Assert.Equal( 4, m.Execute( 1, 0, 3, 4 ), 9 );
            Assert.Equal( 0, new MathChannelClass( " " ).Execute( 1, 2, 3, 4 ) );
            Assert.Equal( 5, new MathChannelClass( "2 + 3" ).Execute( 0, 0, 0, 0 ) );
        }

        // Options, Analyte Calibration picks each analyte's math channel and its standards'
        // concentrations; the gauge view's "create log" regresses the standards' oxygen readings,
        // and the equation written into the math channel turns a reading back into its concentration.
        [Fact]
        public void GaugeViewRegressionsWriteEquationsThatGiveBackTheConcentrations()
        {
            Ui( () =>
            {
                Environment.SetEnvironmentVariable( "XDG_DATA_HOME", System.IO.Path.GetTempPath() );
                frmMain.AppData.SetAllDefaults( ref frmMain.AppData );
                frmMain mainBefore = frmMain.formMain;
                frmMaster masterBefore = frmMain.formMaster;
                if( mainBefore == null )
                    frmMain.formMain = new frmMain();
                frmMaster master = new frmMaster( null, true, new ArrayList { "Dev A", "Dev B" }, null );
                master.ChartSupport.Setup = new Globals.DeviceSetupClass();
                frmMain.AppData.SetDefaults( ref master.ChartSupport.Setup );
                frmMain.formMaster = master;
                frmMain.Masters.Insert( 0, master );
                Globals.MathChannelSetup[] ms = master.ChartSupport.Setup.SetupTrend.MathSetup;
                double[] conc = { 0, 10, 20, 40 };
                for( int a = 0; a < 2; a++ )
                {
                    ms[a].strName = "Analyte " + a; ms[a].bEnabled = ms[a].bValid = true;
                    ms[a].RegressionType = a == 0 ? 1 : 3;   // linear, exponential
                    for( int s = 0; s < 4; s++ )
                        frmMain.AppData.OptiCal.Analyte[a].Standard[s].CalOxygen = a == 0 ? 20 - 0.25 * conc[s] : 2 + 18 * Math.Exp( -0.05 * conc[s] );
                }
                frmMasterGauge gauge = new frmMasterGauge( null, false, null );
                frmMain.MasterGauges.Add( gauge );
                try
                {
                    frmCalibrateOptiMulti dlg = new frmCalibrateOptiMulti();
                    var combos = (Infragistics.Win.UltraWinEditors.UltraComboEditor[])Field( dlg, "AnaCombo" );
                    var editors = (Infragistics.Win.UltraWinEditors.UltraNumericEditor[,])Field( dlg, "CalConc" );
                    for( int a = 0; a < 2; a++ )
                    {
                        combos[a].Value = a;
                        for( int s = 0; s < 4; s++ )
                            editors[a, s].Value = conc[s];
                    }
                    Call( dlg, "butOK_Click", null, EventArgs.Empty );
                    Assert.False( (bool)Call( gauge, "PerformRegressions" ) );
                    Assert.Equal( 30, new MathChannelClass( ms[0].strEquation ).Execute( 20 - 0.25 * 30, 0, 0, 0 ), 3 );
                    Assert.Equal( 30, new MathChannelClass( ms[1].strEquation ).Execute( 2 + 18 * Math.Exp( -0.05 * 30 ), 0, 0, 0 ), 1 );
                }
                finally
                {
                    frmMain.MasterGauges.Remove( gauge );
                    frmMain.Masters.Remove( master );
                    typeof(frmMaster).GetField( "MathSetupTempCopy", BindingFlags.Static | BindingFlags.NonPublic ).SetValue( null, null );
                    frmMain.formMaster = masterBefore;
                    if( mainBefore == null )
                        frmMain.formMain.Dispose();
                    frmMain.formMain = mainBefore;
                }
            } );
        }

        // Two devices bring up the master tab: its trend fills the tab as its anchors ask, and the
        // Data Logging buttons and Clear All Data show their whole texts.
        [Fact]
        public void MasterTrendFillsItsTabAndButtonsShowTheirTexts()
        {
            Run( () =>
            {
                Sim( "devices=2" );
                Until( () => frmMain.formMaster != null && !frmMain.formMaster.ChartSupport.DevPaused );
                frmMaster master = frmMain.formMaster;
                Control chart = (Control)Field( master, "chartTREND" );
                Assert.True( chart.Right > master.ClientSize.Width - 40 && chart.Bottom > master.ClientSize.Height - 80, chart.Bounds + " in " + master.ClientSize );
                foreach( string name in new[] { "butClearData", "butStartLog", "ultraButtonDataLogging" } )
                {
                    ButtonBase b = (ButtonBase)Field( master, name );
                    System.Drawing.Size text = TextRenderer.MeasureText( b.Text, b.Font );
                    // Mono lays a button's text out 4 pixels inside its edges, beside its image, and draws no line that is cut.
                    Assert.True( b.Text.Length > 0 && text.Width + ( b.Image == null ? 0 : b.Image.Width ) <= b.Width - 8 && text.Height <= b.Height - 8, name );
                }

                // Closing the master while it logs ends the log and pauses it.
                master.ChartSupport.Setup.DataLog.Path = System.IO.Path.GetTempPath();
                master.ChartSupport.Setup.DataLog.Name = "Master";
                Call( master, "butStartLog_Click", null, EventArgs.Empty );
                object log = Field( master, "_dataloggingSingleDevice" );
                Assert.True( (bool)Field( log, "_isLoggingActive" ) );
                master.Close();
                Assert.False( (bool)Field( log, "_isLoggingActive" ) );
                Assert.True( master.ChartSupport.DevPaused );
            } );
        }
    }
}
