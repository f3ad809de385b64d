#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using static NeoFoxViewer.Globals;
using static NeoFoxViewer.DataChart;
using NeoFoxViewer;

#endregion

namespace NeoFoxViewer
{
    public partial class frmMasterGauge : Form
    {
        #region Private Variables

        //Array to hold gauges
        private Dundas.Gauges.WinControl.GaugeContainer[] GaugesMaster =
            new Dundas.Gauges.WinControl.GaugeContainer[6];

        private Infragistics.Win.Misc.UltraGroupBox[] GaugesBox =
            new Infragistics.Win.Misc.UltraGroupBox[6];

        private Infragistics.Win.Misc.UltraLabel[] GaugesText =
            new Infragistics.Win.Misc.UltraLabel[6];

        /// <summary>
        /// Row 3 belongs to the reference combo and is never filled, so its entries stay null and
        /// are skipped wherever the array is used.
        /// </summary>
        private Infragistics.Win.Misc.UltraLabel[,] CalUnits =
            new Infragistics.Win.Misc.UltraLabel[4, 4];      //arrary for Analyte, Standard
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor[,] CalConc =
            new Infragistics.Win.UltraWinEditors.UltraNumericEditor[4, 4];      //arrary for Analyte, Standard

        /// <summary>
        /// This array has six entries, one per on-screen gauge. The slow timer writes it and
        /// CheckGaugesForErrors reads it.
        /// </summary>
        private bool[] GaugeError = new bool[6];

        public ArrayList OptiCalDevices = new ArrayList();

        /// <summary>
        /// Index 3 is the reference analyte, so calibration loops over all four analytes, including
        /// the reference.
        /// </summary>
        public Infragistics.Win.UltraWinEditors.UltraComboEditor[] AnaCombo =
            new Infragistics.Win.UltraWinEditors.UltraComboEditor[4];

        #endregion

        #region Construction/Destruction
        public frmMasterGauge(frmMain frmParent, bool bForFileViewing, ArrayList strMathNameList)
        {
            InitializeComponent();

            MdiParent = frmMain.formMain;
            formParent = frmParent;

            //Get various things from main form
            GaugeSetup = frmMain.AppData.GaugeSetup;
            devID = frmMain.DeviceListID;
            devName = frmMain.DeviceListName;

            //Setup calibration file info
            string szCalFile = frmMain.AppData.OptiCal.strCalLogFile;
            // A path that is set but missing on disk is shown as if none were selected.
            if ((szCalFile == null) || 
                (szCalFile.Length == 0) || 
                (!File.Exists(szCalFile)))
                txtCalFile.Text = "No calibration file selected";
            else
                txtCalFile.Text = frmMain.AppData.OptiCal.strCalLogFile;

            // Without the main master form, ChartSupport stays unset and Load returns before
            // starting the timers.
            if (frmMain.formMaster != null)
            {
                //Get math definitions from main window
                ChartSupport = frmMain.formMaster.ChartSupport;

                //Get H5 Math setup from main window
                strFileMathNameList = frmMain.formMaster.strFileMathNameList;
            }

            //Set up arrays
            GaugesBox[0] = this.grpParam1;
            GaugesBox[1] = this.grpParam2;
            GaugesBox[2] = this.grpParam3;
            GaugesBox[3] = this.grpParam4;
            GaugesBox[4] = this.grpParam5;
            GaugesBox[5] = this.grpParam6;

            GaugesMaster[0] = this.gaugeMaster0;
            GaugesMaster[1] = this.gaugeMaster1;
            GaugesMaster[2] = this.gaugeMaster2;
            GaugesMaster[3] = this.gaugeMaster3;
            GaugesMaster[4] = this.gaugeMaster4;
            GaugesMaster[5] = this.gaugeMaster5;

            GaugesText[0] = this.txtMessage1;
            GaugesText[1] = this.txtMessage2;
            GaugesText[2] = this.txtMessage3;
            GaugesText[3] = this.txtMessage4;
            GaugesText[4] = this.txtMessage5;
            GaugesText[5] = this.txtMessage6;

            AnaCombo[0] = this.comboAna1;
            AnaCombo[1] = this.comboAna2;
            AnaCombo[2] = this.comboAna3;
            AnaCombo[3] = this.comboRef;

            CalUnits[0,0] = this.txtUnitsA1S1;
            CalUnits[0,1] = this.txtUnitsA1S2;
            CalUnits[0,2] = this.txtUnitsA1S3;
            CalUnits[0,3] = this.txtUnitsA1S4;
            CalUnits[1,0] = this.txtUnitsA2S1;
            CalUnits[1,1] = this.txtUnitsA2S2;
            CalUnits[1,2] = this.txtUnitsA2S3;
            CalUnits[1,3] = this.txtUnitsA2S4;
            CalUnits[2,0] = this.txtUnitsA3S1;
            CalUnits[2,1] = this.txtUnitsA3S2;
            CalUnits[2,2] = this.txtUnitsA3S3;
            CalUnits[2,3] = this.txtUnitsA3S4;

            CalConc[0,0] = this.numConcA1S1;
            CalConc[0,1] = this.numConcA1S2;
            CalConc[0,2] = this.numConcA1S3;
            CalConc[0,3] = this.numConcA1S4;
            CalConc[1,0] = this.numConcA2S1;
            CalConc[1,1] = this.numConcA2S2;
            CalConc[1,2] = this.numConcA2S3;
            CalConc[1,3] = this.numConcA2S4;
            CalConc[2,0] = this.numConcA3S1;
            CalConc[2,1] = this.numConcA3S2;
            CalConc[2,2] = this.numConcA3S3;
            CalConc[2,3] = this.numConcA3S4;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        /// <summary>
        ///  Setup Cal Info From Parameters in FIle
        /// </summary>
        public void SetCalInfo()
        {
            for (int A = 0; A < 4; A++)
            {
                AnaCombo[A].Value = frmMain.AppData.OptiCal.Analyte[A].MathChannel;
                for (int S = 0; S < 4; S++)
                {
                    // Row 3 has no editors, so the reference analyte only gets its channel
                    // restored.
                    if (CalConc[A, S] != null)
                    {
                        CalConc[A, S].Value = frmMain.AppData.OptiCal.Analyte[A].Standard[S].Concentration;
                    }
                }
            }
        }
        
        /// <summary>
        /// Setup Cal Units Labels
        /// </summary>
        public static void UpdateCalUnits(Infragistics.Win.UltraWinEditors.UltraComboEditor[] aCombo, Infragistics.Win.Misc.UltraLabel[,] aUnits)
        {
            // Any exception, such as a non-int combo value, is swallowed, so later combos keep
            // their old unit text.
            try
            {
                int A = -1;
                foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor combo in aCombo)
                {
                    //Define analyte number
                    A++;        
    
                     //Find analyte units
                    int val = -1;              
                    // A null selection becomes -1, the same value UpdateCalAnalyteList uses for no
                    // selection.
                    if (combo.Value != null) val = (int)combo.Value;
                    string strUnits = "";
                    Globals.MathChannelSetup mpSetup =
                        mpSetup = frmMathSetup.GetMathChannel(val);
                    if (mpSetup != null)
                    {
                        strUnits = mpSetup.strUnits.Trim();
                    }

                    //update cal unit displays
                    for (int I = 0; I < 4; I++)
                    {
                        // The null check skips row 3, which has no unit labels.
                        if (aUnits[A, I] != null) aUnits[A, I].Text = strUnits;
                    }
                }
            }
            catch { }
        }
        
        /// <summary>
        ///  Update analyte list in all gauges based on existing math channel list
        /// </summary>
        public static void UpdateCalAnalyteList()
        {
            //Get the math channel list for available chan math
            Infragistics.Win.ValueList valChanMath = frmMathSetup.GetMathChannelList();

            //Update each form
            foreach (frmMasterGauge form in frmMain.MasterGauges)
            {
                // Every open master gauge form shares the one ValueList fetched above.
                if ((form != null) && (form.AnaCombo != null))
                {
                    int index = -1;

                    //For each combo in form
                    foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor combo in form.AnaCombo)
                    {
                        //define analyte number
                        index++;

                        //Save selected list value
                        int indexSelected = -1;
                        // The selection is read before ValueList is replaced, so it can be
                        // restored afterwards.
                        if (combo.Value != null) indexSelected = (int)combo.Value;

                        //Update list definition
                        combo.ValueList = valChanMath;
                        combo.MaxDropDownItems = 8;

                        //Reselect if possible
                        if (valChanMath.FindByDataValue(indexSelected) != null)
                        {
                            combo.Value = indexSelected;
                        }
                        else
                        {
                            // The previous channel is gone, so the combo falls back to -1, no
                            // selection.
                            combo.Value = -1;
                        }

                    }//for each combo

                    //Update unit display
                    UpdateCalUnits(form.AnaCombo, form.CalUnits);

                }
            }
        }
        
        public void frmMaster_KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void SaveDeviceSetup()
        {
            // An analyte set to "Not Selected" (a null value) is saved as -1. A failure on one
            // analyte, for example an editor value that fails to convert, is logged and the
            // remaining analytes are still saved.
            for (int A=0; A<4; A++)
            {
                try
                {
                    frmMain.AppData.OptiCal.Analyte[A].MathChannel = AnaCombo[A].Value == null ? -1 : (int)AnaCombo[A].Value;

                    for (int S = 0; S < 4; S++)
                    {
                        if (CalConc[A,S] != null)
                        {
                            frmMain.AppData.OptiCal.Analyte[A].Standard[S].Concentration =
                                (double)CalConc[A, S].Value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string strMessage = "Master Gauge Save Setup Error\r\n\r\n" + ex.ToString();
                    frmMain.CheckAndLogException(ex, strMessage);
                }
            }
        }

        #endregion

        #region Event Handlers

        private void frmMasterGauge_Load(object sender, System.EventArgs e)
        {
            // Without devices the gauges are never set up and neither timer starts.
            if (GaugeSetup == null) return;
            if (ChartSupport == null) return;
            if (ChartSupport.DevInterface == null) return;
            if (ChartSupport.DevInterface.strDeviceNames == null) return;
            if (ChartSupport.DevInterface.NumDevices == 0) return;

            //Set up the gauges
            SetupGauges();

            //Start the timers
            FastTimer.Enabled = true;							
            SlowTimer.Enabled = true;							
        }
        
        /// <summary>
        /// Pause runs first so nothing restarts after the timers stop.
        /// </summary>
        private void frmDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Pause everything
            Pause(true);

            //Stop timers to ensure no further timer events
            SlowTimer.Stop();
            FastTimer.Stop();
        }
        
        public void Record(bool ClearDataFirst)
        {
        }
        
        public void Pause(bool IsApplicationExiting)
        {
        }
        
        public void UpdateAll()
        {
        }

        /// <summary>
        /// Removing the form keeps UpdateCalAnalyteList from touching a closed form.
        /// </summary>
        private void frmMaster_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Remove from lists
            frmMain.MasterGauges.Remove(this);
            // The shared reference is only cleared when it points at this instance.
            if (frmMain.formMasterGauge == this) frmMain.formMasterGauge = null;
        }

        public void ConvertToFileViewing()
        {
            Pause(false);

            Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = formParent.tabManager.TabFromForm(this);
            if (tab != null) tab.Close();
        }

        #endregion

        #region Timer Event Handlers

        private bool DeviceMonitor()
        {
            if (GaugeSetup == null) return false;
            if (ChartSupport == null) return false;

            //Count the gauges
            int gaugeCount = 0;
            foreach (GaugeSetupClass g in GaugeSetup)
            {
                gaugeCount++;
            }

            return false;
        }

        private void FastTimer_Tick(object sender, System.EventArgs e)
        {
            // A tick that arrives during another tick is dropped rather than queued.
            if (InFastTimerTick) return;

            //Get into proper state
            try
            {
                InFastTimerTick = true;

                //Don't do anything if not visible or opening new display driver
                if (!frmMain.IsFormVisible(this))
                {
                    return;
                }
            }
            finally
            {
                //Always release state
                InFastTimerTick = false;
            }
        }

        /// <summary>
        /// The flag stops a tick from re-entering while one is still running. The finally block
        /// clears it on every exit path.
        /// </summary>
        private void SlowTimer_Tick(object sender, System.EventArgs e)
        {
            if (InSlowTimerTick) return;

            //Get into proper state
            try
            {
                InSlowTimerTick = true;

                //
                // Update cal information
                //
                string szCalFile = frmMain.AppData.OptiCal.strCalLogFile;
                if ((szCalFile == null) || (szCalFile.Length == 0) || (!File.Exists(szCalFile)))
                    szCalFile = "No calibration file selected";
                if (this.txtCalFile.Text != szCalFile)
                    this.txtCalFile.Text = szCalFile;
        
                //
                //  Loop for each gauge
                //
                for (int Index = 0; Index < this.GaugeSetup.Length; Index++)
                {
                    //Start w/ no errors
                    GaugeError[Index] = false;

                    //Get local gauge setup
                    GaugeSetupClass g = this.GaugeSetup[Index];
                    // GaugeError was cleared just above, so a null, disabled or out-of-range gauge
                    // reports no error to CheckGaugesForErrors.
                    if (g == null) continue;

                    //Only handle enables gauges
                    if (!g.bEnabled) continue;

                    //Make sure not calling out of bounds
                    if (Index > GaugesMaster.Length - 1) continue;
                    if (Index > GaugesBox.Length - 1) continue;
                    if (Index > GaugesText.Length - 1) continue;

                    //Get gauge and other info
                    Dundas.Gauges.WinControl.GaugeContainer gm = this.GaugesMaster[Index];
                    Infragistics.Win.Misc.UltraGroupBox gb = this.GaugesBox[Index];
                    Infragistics.Win.Misc.UltraLabel l = this.GaugesText[Index];
                    if ((gm == null) || (gb == null) || (l == null)) continue;

                    //Update the gauge
                    frmDevice fDev = UpdateGauge(g, gm, gb);

                    //Update the warning
                    GaugeError[Index] = UpdateGaugeWarning(g, gm, l, fDev);  //Update the warning text

                }//Loop for each gauge

            }
            finally
            {
                //Always release state on exit
                InSlowTimerTick = false;
            }
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Digit count is the length of the integer part of |dValue| under "####", which prints
        /// nothing for zero. For example 123.4 gives 3, 0.5 gives 0 and -98765 gives 5.
        /// </summary>
        private void SetGaugeValue(ref GaugeSetupClass g, ref Dundas.Gauges.WinControl.GaugeContainer gm, double dValue)
        {
            //Figure out how many digits before decimal in input (without neg sign)
            int sigBeforeDecimals = Math.Truncate(Math.Abs(dValue)).ToString("####").Length;
            // If the integer part fits the configured layout, widen it to the configured integer
            // width. With MaxDigits 5 and MaxDecimals 2, a count of 0 to 3 becomes 3, while 4 or 5
            // stays as counted.
            if ((sigBeforeDecimals <= g.MaxDigits) && (sigBeforeDecimals <= g.MaxDigits - g.MaxDecimals))
                sigBeforeDecimals = g.MaxDigits - g.MaxDecimals;  //Use gauge # of digits

            //Fix the number of digits in gauge if needed
            if (sigBeforeDecimals > g.MaxDigits)
            {
                // The integer part needs more digits than MaxDigits allows, so the display grows
                // and drops all decimals. With MaxDigits 5, 1234567 shows 7 digits and 0 decimals.
                gm.NumericIndicators[0].Digits = sigBeforeDecimals;
                gm.NumericIndicators[0].Decimals = 0;
            }
            else if ((sigBeforeDecimals != (gm.NumericIndicators[0].Digits - gm.NumericIndicators[0].Decimals)) ||
                (gm.NumericIndicators[0].Digits != g.MaxDigits))
            {
                // Digits stays at MaxDigits and decimals fill the rest. With MaxDigits 5, a count
                // of 3 gives 2 decimals and a count of 5 gives 0. The layout is only reassigned
                // when it differs from this target.
                gm.NumericIndicators[0].Digits = g.MaxDigits;
                gm.NumericIndicators[0].Decimals = gm.NumericIndicators[0].Digits - sigBeforeDecimals;
            }

            //Set the value
            gm.NumericIndicators[0].Value = dValue;
        }

        private frmDevice GetFormFromName(string strDevName, out int devNum)
        {
            //Default for not found
            devNum = this.GetDeviceNum(strDevName);
            if (devNum < 0) return null;

            //Get tab page from device index
            ArrayList devFormList = frmMain.formMain.GetDeviceFormList();
            // A device index beyond the form list yields null rather than an exception.
            if ((devFormList == null) || (devNum > (devFormList.Count - 1))) return null;
            return (frmDevice)devFormList[devNum];
        }
        
        /// <summary>
        /// Returns true when the gauge should block calibration. The finally block always rewrites
        /// the label from hostWarning, even on an early return, so hostWarning must be set before
        /// each return.
        /// </summary>
        private bool UpdateGaugeWarning(GaugeSetupClass g, 
            Dundas.Gauges.WinControl.GaugeContainer gm, Infragistics.Win.Misc.UltraLabel l,
            frmDevice fDev)
        {
            // This stays NONE on every guard exit, so those paths show the NONE text.
            DeviceInterface.HostWarningType hostWarning = 
                DeviceInterface.HostWarningType.NONE;

            try
            {
                //
                // Make sure given valid info to work with
                //
                if (g == null) return false;
                if (l == null) return false;
                if (fDev == null) return false;
                if (fDev.ChartSupport == null) return false;
                if (fDev.ChartSupport.DevInterface == null) return false;
                if (gm.NumericIndicators == null) return false;
                if (gm.NumericIndicators[0] == null) return false;

                //
                // See if sensor warning
                //
                if (g.bSensorWarnings)
                {
                    //Get current warning
                    hostWarning = (DeviceInterface.HostWarningType)fDev.ChartSupport.DevInterface.HOST_LIMIT_WARNING;
                    // The sensor warning is checked before the range checks, so the device's
                    // warning text takes priority over READING_LO or READING_HI.
                    if (hostWarning != DeviceInterface.HostWarningType.NONE)
                    {
                        //Is error - report out
                        return true;
                    }
                }

                //
                // See if reading errors
                //
                if (gm.NumericIndicators[0].Value < gm.NumericIndicators[0].Minimum)
                {
                    //Is error - report out
                    hostWarning = DeviceInterface.HostWarningType.READING_LO;
                    // The READING_LO and READING_HI assignments before these returns only matter
                    // because the finally block reads them.
                    return true;
                }
                if (gm.NumericIndicators[0].Value > gm.NumericIndicators[0].Maximum)
                {
                    //Is error - report out
                    hostWarning = DeviceInterface.HostWarningType.READING_HI;
                    return true;
                }

                //
                // No error - report out
                //
                return false;
            }
            finally
            {
                //Set alert text
                string szWarn = EnumText.Get(hostWarning);
                // An empty warning text becomes one space. Text longer than one character is then
                // treated as an alert.
                if (szWarn.Length == 0) szWarn = " ";
                if (l.Text != szWarn)
                {
                    // Only real warning text turns the label red. Clearing restores the
                    // transparent background but leaves the white foreground.
                    if (szWarn.Length > 1)
                    {
                        l.Appearance.ForeColor = Color.White;
                        l.Appearance.BackColor = Color.Red;
                    }
                    else
                    {
                        l.Appearance.BackColor = Color.Transparent;
                    }
                    l.Text = szWarn;
                }
            }
        }

        /// <summary>
        /// Returns the device form even when no value is written, so the caller can still evaluate
        /// warnings.
        /// </summary>
        private frmDevice UpdateGauge(GaugeSetupClass g,
            Dundas.Gauges.WinControl.GaugeContainer gm, Infragistics.Win.Misc.UltraGroupBox gb)
        {
            //Find report form
            frmDevice fDev = GetGaugeForm(g);

            //If not enabled, or nothing selected, then zero gauge and return
            if ((!g.bEnabled) || (g.DataType < 0)) return fDev;

            //Setup strig for gauge box
            string szTitle = "";
            string szParamName = "";
            string szUnits = "";
            if (!this.GetGaugeTitle(g, ref szTitle, ref szParamName, ref szUnits, fDev)) 
                return fDev;
            // The calibration record receives the parameter name and units before the gauge box
            // title is refreshed.
            frmMain.AppData.OptiCal.SetGaugeTitle(g.Index, szParamName, szUnits);

            //Update the device name
            if (gb.Text != szTitle) gb.Text = szTitle;

            //If math channel is selected then first parameter
            if (g.strDeviceName == "Math Channel")
            {
                // A math channel reads its trend row directly at DataType, with no device offset.
                this.SetGaugeValue(ref g, ref gm, 
                    ChartSupport.DevInterface.dTempTrend[g.DataType][0]);
                return fDev;
            }

            //Find device number
            int devNum = 0;
            devNum = this.GetDeviceNum(g.strDeviceName);
            if (devNum < 0) return fDev;

            if (fDev == null) return fDev;

            bool bGotValue = false;
            int paramIndex;
            switch (g.DataType)
            {
                case ((int)DeviceInterface.Parameter.NEOFOX_SENSOR_TEMPERATURE):
                    // Sensor temperature is copied from the device form's own gauge, not from the
                    // trend buffer.
                    this.SetGaugeValue(ref g, ref gm, fDev.gaugeSensorTemp.NumericIndicators[0].Value);
                    bGotValue = true;
                    break;
                default:
                    break;
            }
            if (!bGotValue)
            {
                //Get gauge value from tend buffer
                paramIndex = (TrendListLength * devNum) + g.DataType;
                // The trend buffer holds TrendListLength entries per device, in device order. With
                // TrendListLength 40, devNum 2 and DataType 5, the index is 85. Math channels skip
                // this offset.
                this.SetGaugeValue(ref g, ref gm, ChartSupport.DevInterface.dTempTrend[paramIndex][0]);
            }

            return fDev;
        }

        /// <summary>
        /// Returns the first matching index, or -1. The same index selects the device form list
        /// entry and the trend buffer block.
        /// </summary>
        private int GetDeviceNum(string szDeviceID)
        {
            //Search device list for matching ID
            for (int i = 0; i < devID.Count; i++)
            {
                if (devID[i].ToString() == szDeviceID)
                {
                    return i;
                }
            }

            //No hit found
            return -1;
        }

        public void ShowGaugeSetup()
        {
            //Launch dialog
            if (this.ChartSupport == null) return;
            frmGaugeSetup frmSetup = new frmGaugeSetup(this.GaugeSetup,
                this.ChartSupport.Setup.SetupTrend.MathSetup,
                this.ChartSupport.DevInterface.TrendGraphInfo);
            DialogResult r = frmSetup.ShowDialog();
            frmSetup.Dispose();
            if (r == DialogResult.OK)
            {
                //Update gauges
                this.SetupGauges();
            }
        }
        
        private void butGaugeSetup_Click(object sender, EventArgs e)
        {
            this.ShowGaugeSetup();
        }

        private void DisableGauge(Dundas.Gauges.WinControl.GaugeContainer gm,
            Infragistics.Win.Misc.UltraGroupBox gb, Infragistics.Win.Misc.UltraLabel l)
        {
            //If not enabled, or nothing selected disable the gauge
            gm.NumericIndicators[0].Maximum = 1;
            gm.NumericIndicators[0].Minimum = 0;
            // The value -1 lies below the new minimum of 0.
            gm.NumericIndicators[0].Value = -1;
            gb.Visible = false;

            l.Appearance.BackColor = Color.Transparent;
            l.Text = " ";
        }

        private void EnableGauge(GaugeSetupClass g,
            Dundas.Gauges.WinControl.GaugeContainer gm,
            Infragistics.Win.Misc.UltraGroupBox gb, Infragistics.Win.Misc.UltraLabel l,
            string szTitle, int numDigits, int numDecimals)
        {
            //
            // Set indicator formating
            //
            gm.NumericIndicators[0].Value = 0;
            gm.NumericIndicators[0].Decimals = numDecimals;
            gm.NumericIndicators[0].Digits = numDigits;

            // A NaN limit means unbounded, so the range checks in UpdateGaugeWarning can never
            // trip on that side.
            if (double.IsNaN(g.MinValue)) gm.NumericIndicators[0].Minimum =
                double.MinValue;
            else gm.NumericIndicators[0].Minimum = g.MinValue;
            if (double.IsNaN(g.MaxValue)) gm.NumericIndicators[0].Maximum =
                double.MaxValue;
            else gm.NumericIndicators[0].Maximum = g.MaxValue;

            gb.Visible = true;

            // The empty text never equals the warning text, which is at least one space, so the
            // first slow tick always repaints the label.
            l.Text = "";
        }

        private bool GetDeviceName(string szID, ref string szName)
        {
            for (int I = 0; I < devID.Count; I++)
            {
                if (((string)devID[I]) != szID) continue;
                szName = devName[I].ToString();
                return true;
            }

            //No hit found
            return false;
        }

        /// <summary>
        /// GaugeSetup is indexed before the bounds checks, so GaugeNum must already lie within
        /// GaugeSetup.
        /// </summary>
        private bool SetupSingleGauge(int GaugeNum)
        {
            //Get local gauge setup
            GaugeSetupClass g = this.GaugeSetup[GaugeNum];
            if (g == null) return false;

            //Make sure not calling out of bounds
            if (GaugeNum > GaugesMaster.Length - 1) return false;
            if (GaugeNum > GaugesBox.Length - 1) return false;
            if (GaugeNum > GaugesText.Length - 1) return false;

            //Get gauge and other info
            Dundas.Gauges.WinControl.GaugeContainer gm = this.GaugesMaster[GaugeNum];
            Infragistics.Win.Misc.UltraGroupBox gb = this.GaugesBox[GaugeNum];
            Infragistics.Win.Misc.UltraLabel l = this.GaugesText[GaugeNum];
            if ((gm == null) || (gb == null) || (l == null)) return false;

            //If not enabled, or nothing selected disable the gauge
            if ((!g.bEnabled) || (g.DataType < 0))
            {
                // Disabling also hides the group box, so the gauge vanishes from the layout.
                this.DisableGauge(gm, gb, l);
                return false;
            }

            //Setup strig for gauge box
            frmDevice fDev = this.GetGaugeForm(g);
            string szTitle = "";
            string szParamName = "";
            string szUnits = "";
            if (!this.GetGaugeTitle(g, ref szTitle, ref szParamName, ref szUnits, fDev))
            {
                this.DisableGauge(gm, gb, l);
                return false;
            }

            //Enable gauge
            this.EnableGauge(g, gm, gb, l, szTitle, g.MaxDigits, g.MaxDecimals);

            //return result
            return true;
        }

        private frmDevice GetGaugeForm(GaugeSetupClass g)
        {
            //Find report form
            frmDevice formMaster = null;
            int i = -1;
            // "Math Channel" is a sentinel device name. It must match the same literal in
            // UpdateGauge and GetGaugeTitle.
            if (g.strDeviceName != "Math Channel")
            {
                //Get form master
                formMaster = this.GetFormFromName (g.strDeviceName, out i);
            }
            else
            {
                formMaster = this.GetMathChanDevice(g.MathChan);
            }
            return formMaster;
        }

        /// <summary>
        /// A non-empty custom title overrides everything and leaves szUnits empty. Otherwise the
        /// result is the device name, a newline, then the parameter and its units, for example
        /// "Dev1\nO2 (%)".
        /// </summary>
        private bool GetGaugeTitle(GaugeSetupClass g, ref string szTitle, ref string szParamName, ref string szUnits, frmDevice frmDev)
        {
            //Setup outputs
            szParamName = "";
            szUnits = "";

            //Setup strig for gauge box

            if (g.strTitle.Trim().Length > 0)
            {
                szTitle = g.strTitle;
                szParamName = g.strTitle;
                return true;
            }

            if (g.strDeviceName != "Math Channel")
            {
                if (!GetDeviceName(g.strDeviceName, ref szTitle)) return false;
                if (frmDev == null) return false;
                // DataType indexes the device's own TrendGraphInfo here, but the math ChartSupport
                // for math channels.
                szParamName = frmDev.ChartSupport.DevInterface.TrendGraphInfo[g.DataType].szText;
                szUnits = frmDev.ChartSupport.DevInterface.TrendGraphInfo[g.DataType].szUnits.Trim();
            }
            else
            {
                szParamName = ChartSupport.DevInterface.TrendGraphInfo[g.DataType].szText;
                szUnits = ChartSupport.DevInterface.TrendGraphInfo[g.DataType].szUnits.Trim();
            }
            // Math channels arrive with an empty szTitle from both callers, so they get no device
            // line or newline.
            if (szTitle.Trim().Length > 0) szTitle = szTitle + "\n";
            szTitle = szTitle + szParamName;
            if (szUnits.Length > 0) szTitle = szTitle + " (" + szUnits + ")";

            return true;
        }

        private void SetupGauges()
        {
            // An exception is logged, and any gauges after the failing one are left as they were.
            try
            {
                //Loop for all gauges
                for (int i = 0; i < this.GaugeSetup.Length; i++)
                {
                    this.SetupSingleGauge(i);
                }
            }
            catch (Exception ex)
            {
                string strMessage = "Master Gauge Setup Error\r\n\r\n" + ex.ToString();
                frmMain.CheckAndLogException(ex, strMessage);
            }
        }

        #endregion

        private void tableGaugeMaster_Resize(object sender, EventArgs e)
        {
            //Adjust text isze based on window size
            float sizeFont = this.gaugeMaster0.Width / 20F;
            if (sizeFont < 6F) sizeFont = 6F;
            foreach(Infragistics.Win.Misc.UltraLabel l in this.GaugesText)
            {
            }
        }

        private void comboAna_ValueChanged(object sender, EventArgs e)
        {
            //Update unit display
            UpdateCalUnits(AnaCombo, CalUnits);
        }

        /// <summary>
        /// Uses the errors from the last slow tick and reports only the first gauge found.
        /// </summary>
        private bool CheckGaugesForErrors()
        {
            //For each gauge
            for (int g = 0; g < 6; g++)
            {
                //If has warning then report
                if (GaugeError[g])
                {
                    MessageBox.Show("Calibration Step Cannot Be Performed\n\n" + this.GaugesBox[g].Text + "\n" +
                        this.GaugesText[g].Text, "Calibration",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return true;
                }
            }

            //No errors to report
            return false;
        }

        /// <summary>
        /// The analyte's device is the device of its math channel's first parameter. An unset
        /// channel or an out-of-range device gives null.
        /// </summary>
        private frmDevice GetAnalyteDevice (int ana)
        {
            if (AnaCombo[ana].Value == null) return null;
            Globals.MathChannelSetup mpSetup =
                mpSetup = frmMathSetup.GetMathChannel((int)AnaCombo[ana].Value);
            if (mpSetup == null) return null;
            // The device number must index DeviceListForm, or null is returned.
            int deviceNum = mpSetup.Param[0].DeviceNum;
            if ((deviceNum < 0) || (deviceNum > (frmMain.DeviceListForm.Count - 1)))
                return null;

            return (frmDevice)frmMain.DeviceListForm[deviceNum];
        }

        private frmDevice GetMathChanDevice(int index)
        {
            Globals.MathChannelSetup mpSetup =
                mpSetup = frmMathSetup.GetMathChannel(index);
            if (mpSetup == null) return null;
            int deviceNum = mpSetup.Param[0].DeviceNum;
            if ((deviceNum < 0) || (deviceNum > (frmMain.DeviceListForm.Count - 1)))
                return null;

            return (frmDevice)frmMain.DeviceListForm[deviceNum];
        }

        private double[] slopesSave = new double[4];

        /// <summary>
        /// Returns true on error. A StdNum of 4 or more counts as an error. OptiCalDevices is
        /// rebuilt here without duplicates and then handed to the calibration dialog.
        /// </summary>
        private bool ReadParametersPass1 (int StdNum)
        {
            //Out of bounds
            if (StdNum >= 4) return true;

            //Build list of devices used
            OptiCalDevices.Clear();

            //Update each entry in calibration object for each analyte/standard using device data
            bool bError = false;
            for (int A = 0; A < 4; A++)
            {
                //Setup reference for current calibration standards
                Globals.OptiCalStd std = frmMain.AppData.OptiCal.Analyte[A].Standard[StdNum];

                //Find device associated with analyte - set error and skip if can't
                frmDevice frmDev = GetAnalyteDevice (A);
                // A missing device flags an error, but the remaining analytes are still recorded.
                if (frmDev == null)
                {
                    bError = true;
                    continue;
                }

                //Setup standard data based on device readings
                DeviceInterface di = frmDev.ChartSupport.DevInterface;

                //Build list of devices used
                if (!OptiCalDevices.Contains(frmDev.DevDisplay)) 
                    OptiCalDevices.Add(frmDev.DevDisplay);


                std.CalDate = System.DateTime.Now;
                std.CalOxygen = di.GetBoardTrendParamFloat (DeviceInterface.Parameter.NEOFOX_OXYGEN_CONVERTED, false);
                std.CalStdDev = 0;    //Fixed at zero
                std.CalTau = di.GetBoardTrendParamFloat (DeviceInterface.Parameter.NEOFOX_TAU, false);
                std.CalTauZero = di.NEOFOX_CAL_2PT_TAU_0;
                std.CalTemp = di.GetBoardTrendParamFloat (DeviceInterface.Parameter.NEOFOX_TEMPERATURE, false);

                //For first cal point
                switch (StdNum)
                {
                    // Standard 0 also writes its tau into the device as the two-point tau 1.
                    case 0:
                        //save tau 1
                        di.NEOFOX_CAL_2PT_TAU_1 = (float)std.CalTau;
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                }

                //update cal entries for each gauge
                for (int G = 0; G < 6; G++)
                {
                    Dundas.Gauges.WinControl.GaugeContainer gm = GaugesMaster[G];
                    // This sits inside the analyte loop, so each gauge's value for this standard
                    // is saved once per analyte that has a device. The text uses the gauge's
                    // current decimals, so with 2 decimals 20.954 is saved as "20.95".
                    frmMain.AppData.OptiCal.SaveGaugeValue(StdNum, G,
                        gm.NumericIndicators[0].Value.ToString("F" + gm.NumericIndicators[0].Decimals.ToString()),
                        gm.NumericIndicators[0].Value);
                }

            }//Loop for each analyte
            return bError;
        }

        /// <summary>
        /// Runs after the calibration dialog. It overwrites oxygen, tau and tau zero with the
        /// device's two-point calibration values.
        /// </summary>
        private bool ReadParametersPass2(int StdNum)
        {
            //Update each entry in calibration object for each analyte/standard using device data
            bool bError = false;
            for (int A = 0; A < 4; A++)
            {
                //Setup reference for current calibration standards
                Globals.OptiCalStd std = frmMain.AppData.OptiCal.Analyte[A].Standard[StdNum];

                //Find device associated with analyte - set error and skip if can't
                frmDevice frmDev = GetAnalyteDevice(A);
                if (frmDev == null)
                {
                    bError = true;
                    continue;
                }

                //Setup standard data based on device readings
                DeviceInterface di = frmDev.ChartSupport.DevInterface;

                std.CalOxygen = di.NEOFOX_CAL_2PT_O2_1;
                std.CalTau = di.NEOFOX_CAL_2PT_TAU_1;
                std.CalTauZero = di.NEOFOX_CAL_2PT_TAU_0;

            }//Loop for each analyte
            return bError;
        }

        /// <summary>
        /// Returns true on success, the inverse of the pass results.
        /// </summary>
        private bool SaveCalibrationData(int StdNum)
        {
            //Pass 1 of reading data from device/gauges
            bool bError = ReadParametersPass1(StdNum);

            //Handle specific action based on which calibration step being performed
            frmCalibrateMulti formCal;
            switch (StdNum)
            {
                    //Zero
                case 0:
                    //Disable info panel
                    this.grpInfo.Enabled = false;

                    //Show dialog with instructions
                    formCal = new frmCalibrateMulti(ref this.OptiCalDevices, true);
                    // The dialog is modal. The info panel stays disabled until it closes, and then
                    // pass 2 replaces pass 1's error flag, so standard 0 reports only pass 2
                    // errors.
                    formCal.ShowDialog();
                    formCal.Dispose();

                    //Pass 2 of reading data from device/gauges
                    bError = ReadParametersPass2(StdNum);

                    //Restore info panel
                    this.grpInfo.Enabled = true;
                    break;
                    
                //One Point - could be backup at other std?
                case 1:
                    break;

                //Secondary offset point
                case 2:
                    break;
                    
                //Primary offset point
                case 3:
                    break;
            }

            //Check for any error reading data from device interface
            if (bError)
            {
                //Show user error
                MessageBox.Show("ERROR: There were errors saving calibration data",
                    "Calibration Save", MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            //Return error for use in backup at alternate std
            return !bError;
        }
    }
}
