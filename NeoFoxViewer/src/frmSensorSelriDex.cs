/*
 * Guides the user through a five-stage assay (blank, sample, spike 1, spike 2, result) using
 * readings from two reference and two measurement devices. Callers push each device reading
 * through SetCurrentValue. UpdateTauReadings averages each pair and overwrites the snapshot and
 * gauges for the current Step, so each step keeps whatever value it holds when Next Step is
 * pressed. InitStep enables the labels and inputs for each stage. On reaching step 4,
 * ComputeResults turns the gauge values into relative changes, fits cumulative spike volume
 * against differential change with ConstantRegression, and extrapolates the sample concentration.
 * The fit and points go to a hidden chart, toggled by double-clicking the steps group, and Save
 * appends one CSV row of all readings, inputs and device details.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using Infragistics.Win;
using DravoTec.WinForms;

namespace NeoFoxViewer
{
    /// <summary>
    /// Sample measurement assay using a reference and a measurement sensor pair
    /// </summary>
    public partial class frmSensorSelriDex : System.Windows.Forms.Form
    {
        /// <summary>
        /// Latest reading per device index from SetCurrentValue: 0 and 1 are the baseline devices,
        /// 2 and 3 the analyte devices (see GetDeviceNumber).
        /// </summary>
        double[] TauReadings = new double[4];
        /// <summary>
        /// Serials of up to four live devices, filled at load and then sorted.
        /// </summary>
        string[] DevSerials = new string[4];
        /// <summary>
        /// Snapshot of TauReadings for the blank step. ReadingsS, Readings1 and Readings2 hold the
        /// same for sample, spike 1 and spike 2. All four are written only by UpdateTauReadings and
        /// read by the CSV save.
        /// </summary>
        double[] Readings0 = new double[4];
        double[] ReadingsS = new double[4];
        double[] Readings1 = new double[4];
        double[] Readings2 = new double[4];

        /// <summary>
        /// Current protocol stage, 0 to 4; it decides which snapshot and gauges incoming readings
        /// overwrite.
        /// </summary>
        int Step = 0;

        /// <summary>
        /// Set after the first chart PrePaint so the clearing check there runs only once.
        /// </summary>
        bool InitCompleteTwoPoint;
        /// <summary>
        /// Last fitted line from ComputeResults; it stays null until the first computation, which
        /// the tooltip handler checks for.
        /// </summary>
        FinalConstant Equation;

        /// <summary>
        /// Time of the most recent reading taken in each step, written to the CSV.
        /// </summary>
        DateTime dReadings0;
        DateTime dReadingsS;
        DateTime dReadings1;
        DateTime dReadings2;


        public frmSensorSelriDex()
        {
            // InitStep touches the gauges and inputs, so it must follow InitializeComponent.
            InitializeComponent();
            InitStep(0);
        }

        private void frmSensorSelriDex_Load(object sender, System.EventArgs e)
        {
            // Copy out device id
            int i = 0;
            // Empty the chart before any data is shown.
            InitBasicCalData();

            // i counts non-null device displays, not individual device forms; the break at 4 keeps
            // it inside DevSerials.
            foreach (DeviceDisplay dDisp in frmMain.Devices)
            {
                if (dDisp != null)
                {
                    foreach (frmDevice devOpti in dDisp.formDevice)
                    {
                        // Devices opened only for file viewing are skipped; if one display holds
                        // several live forms, the last one's serial is kept for that slot.
                        if (devOpti.ChartSupport.DevInterface.ForFileViewing == false)
                            DevSerials[i] = devOpti.ChartSupport.DevInterface.strNEOFOX_SERIAL_NUMBER;
                    }
                    i++;
                    if (i >= 4)
                        break;
                }
            }
            // Sorted by value, so slot order no longer follows the order of frmMain.Devices.
            Array.Sort(DevSerials);
        }


        /// <summary>
        /// Compute the regression parameters
        /// Coeffs set to 0 on error
        /// </summary>
        /// <param name="dblX">X Values</param>
        /// <param name="dblY">Y Values</param>
        /// <param name="cResults">Populated with resulting coeffs, offset and drift</param>
        /// <param name="PolyOrder">1 = Linear, 2 = quadratic</param>
        /// <returns>true = success</returns>
        public static bool ConstantRegression(ref double[] dblX, ref double[] dblY, ref FinalConstant cResults, int PolyOrder)
        {
            // Returns false for an order outside 1..2, fewer than two points, mismatched lengths
            // or any exception.
            try
            {
                // Cleared first so every early false return leaves the coefficients at zero.
                cResults.Clear();

                if (PolyOrder < 1) return false;
                if (PolyOrder > 2) return false;

                Statistics.LinearRegression regFunction = new Statistics.LinearRegression();

                int intCount = dblY.Length;

                // A line needs at least two points; a length mismatch also fails before any arrays
                // are built.
                if (intCount <= 1) return false;

                if (intCount != dblX.Length) return false;

                double[] Y = new double[intCount];

                double[] W = new double[intCount];

                // All weights are 1, which gives an ordinary unweighted least-squares fit.
                for (int i = 0; i < intCount; i++)
                    W[i] = 1;

                // Transposed layout: one row per power of x (row 0 is the constant term) and one
                // column per point.
                double[,] designMatrix = new double[PolyOrder + 1, intCount];

                int j = 0;
                // transposed matrix, rows equivalent to columns
                for (int i = 0; i < intCount; i++)
                {
                    Y[j] = dblY[j];

                    designMatrix[0, j] = 1;

                    // Builds successive powers; for x = 3 with PolyOrder 2 the column becomes 1,
                    // 3, 9.
                    double val = dblX[j];
                    double valPoly = val;
                    for (int n = 1; n <= PolyOrder; n++)
                    {
                        designMatrix[n, j] = valPoly;

                        valPoly *= val;
                    }

                    j++;
                }

                if ((designMatrix.Length > 1) && (Y.Length > 1) && (W.Length > 1))
                    regFunction.Regress(Y, designMatrix, W);

                //Final Constants
                if (regFunction.C != null)
                {
                    // C[0] is the constant term and C[1] the linear one, matching the design
                    // matrix rows; if Regress leaves C null the coefficients stay zero and the
                    // method still returns true.
                    cResults.offset = regFunction.C[0];
                    cResults.slope = regFunction.C[1];
                    
                    // Only a quadratic fit yields a third coefficient.
                    if (regFunction.C.Length >= 3)
                        cResults.squared = regFunction.C[2];
                }
            }
            catch (Exception Ex)
            {
                string sSource = "ConstantRegression Exception\r\n\r\n" + Ex.ToString();

                // Exceptions are logged through frmMain and reported as a false return rather than
                // rethrown.
                frmMain.CheckAndLogException(Ex, sSource);

                return false;
            }

            return true;
        }


        /// <summary>
        /// Reads the eight gauges and four inputs, derives the sample concentration, and pushes it
        /// to gaugeCalc, the constant boxes and the chart. On zero inputs or a failed fit it warns
        /// and returns without touching those displays.
        /// </summary>
        private void ComputeResults()
        {
            double v0 = 0, v1 = 0, v2 = 0;
            double vS = 0, vC = 0, vV1 = 0, vV2 = 0;
            double aL = 0, a0 = 0, a1 = 0, a2 = 0;
            double bL = 0, b0 = 0, b1 = 0, b2 = 0;

            double aC;

            // Values come from the gauges, not the snapshot arrays; B gauges show the baseline
            // average and A gauges the analyte average (see UpdateTauReadings).
            b0 = gaugeB0.NumericIndicators[0].Value;
            a0 = gaugeA0.NumericIndicators[0].Value;
            bL = gaugeSB.NumericIndicators[0].Value;
            aL = gaugeSA.NumericIndicators[0].Value;

            b1 = gaugeB1.NumericIndicators[0].Value;
            a1 = gaugeA1.NumericIndicators[0].Value;
            b2 = gaugeB2.NumericIndicators[0].Value;
            a2 = gaugeA2.NumericIndicators[0].Value;

            // numVS is the sample volume, numC the spike concentration, and numV1 and numV2 the
            // two spike volumes.
            vS  = (double)numVS.Value;
            vC  = (double)numC.Value;
            vV1 = (double)numV1.Value;
            vV2 = (double)numV2.Value;

            // The blank readings are divisors below and vS divides the concentration, so zero is
            // rejected before any arithmetic.
            if (a0 == 0 || b0 == 0 || vS == 0) {
                MessageBox.Show("The zero reference values / sample volume cannot be zero",
                                "Calculate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //work out the values as relative changes with respect to the blank readings
            aL = aL / a0 - 1;
            // Relative change versus the blank: a blank of 100 and a reading of 110 gives 0.1.
            a1 = a1 / a0 - 1;
            a2 = a2 / a0 - 1;

            bL = bL / b0 - 1;
            b1 = b1 / b0 - 1;
            b2 = b2 / b0 - 1;

            //work out the measurement values by subtracting the changes of the reference
            //sensor from the changes of the measurement sensor
            v0 = aL - bL;
            // Differential change, measurement minus reference, so a change seen equally by both
            // pairs cancels out.
            v1 = a1 - b1;
            v2 = a2 - b2;

            // x is the differential change and y the cumulative added spike volume, so the fit
            // gives volume as a function of signal.
            double[] x = new double[3];
            double[] y = new double[3]; // added spike volumes

            y[0] = 0;
            x[0] = v0;

            y[1] = vV1;
            x[1] = v1;

            // Spike 2 is added on top of spike 1, hence the running sum.
            y[2] = vV1 + vV2;
            x[2] = v2;

            Equation = new FinalConstant();
            // fit a 1st order polynomial to the spike volumes
            if (ConstantRegression(ref x, ref y, ref Equation, 1) == false)
            {
                MessageBox.Show("Error computing calibration equation", "Calculate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // The offset is the volume at zero differential change, that is, the line
                // extrapolated back to the blank signal.
                aC = Equation.offset;
            }

            // the offset is the spike volume equivalent to the analyte in the sample
            double dblConcentration = 0 - aC * (vC / vS);

            // Worked example: points (0.1, 0), (0.2, 1) and (0.3, 2) fit y = -1 + 10x, so the
            // offset is -1. With spike concentration 5 and sample volume 10, the result is
            // -(-1)·5/10 = 0.5. Negating turns the negative intercept into the spike volume
            // equivalent to the analyte already present, scaled from spike to sample volume.
            gaugeCalc.NumericIndicators[0].Value = dblConcentration;

            // A single result point, plotted at the sample's signal v0 with the computed
            // concentration as y.
            double[] d1 = new double[1];
            double[] d2 = new double[1];
            d1[0] = v0;
            d2[0] = dblConcentration;

            // Mirrors the fit into the read-only Computed Constants boxes.
            numTwoPt_M.Value = Equation.slope;
            numTwoPt_B.Value = Equation.offset;
              
            ShowTwoPointDataOnGraph(ref chartTwoPoint, ref x, ref y, ref d1, ref d2, ref Equation, 1);
        }
        private void InitStep(int s)
        {
            // Each case only applies the changes for entering that step, so steps must be entered
            // in order from 0 to 4; case 0 resets everything for a new assay.
            Step = s;

            switch (Step)
            {
                case 0:
                    {
                        // NaN and -1 mark values not yet measured.
                        gaugeCalc.NumericIndicators[0].Value = Double.NaN;

                        gaugeA0.NumericIndicators[0].Value = -1;
                        gaugeB0.NumericIndicators[0].Value = -1;
                        gaugeA1.NumericIndicators[0].Value = -1;
                        gaugeB1.NumericIndicators[0].Value = -1;
                        gaugeA2.NumericIndicators[0].Value = -1;
                        gaugeB2.NumericIndicators[0].Value = -1;
                        gaugeSA.NumericIndicators[0].Value = -1;
                        gaugeSB.NumericIndicators[0].Value = -1;

                        chkStep1.Checked = false;
                        chkStep2.Checked = false;
                        chkStep3.Checked = false;
                        chkStep4.Checked = false;
                        txtCheck1.Enabled = true;
                        txtInst1.Enabled = true;
                        txtCheck2.Enabled = false;
                        txtInst2.Enabled = false;
                        txtCheck3.Enabled = false;
                        txtInst3.Enabled = false;
                        txtCheck4.Enabled = false;
                        txtInst4.Enabled = false;
                        txtCheck5.Enabled = false;
                        txtInst5.Enabled = false;
                        numC.Enabled = false;
                        numC2.Enabled = false;
                        numVS.Enabled = false;
                        numV1.Enabled = false;
                        numV2.Enabled = false;
                        butSave.Enabled = false;
                        lang_Next.Text = "Next Step";
                        break;
                    }
                case 1:
                    {
                        chkStep1.Checked = true;
                        txtCheck1.Enabled = false;
                        txtInst1.Enabled = false;
                        txtCheck2.Enabled = true;
                        txtInst2.Enabled = true;
                        numVS.Enabled = true;
                        // Focus moves to the input the user must fill for the step being entered.
                        numVS.Focus();
                        break;
                    }
                case 2:
                    {
                        chkStep2.Checked = true;
                        txtCheck2.Enabled = false;
                        txtInst2.Enabled = false;
                        txtCheck3.Enabled = true;
                        txtInst3.Enabled = true;
                        numV1.Enabled = true;
                        numC.Enabled = true;
                        numC.Focus();
                        break;
                    }
                case 3:
                    {
                        chkStep3.Checked = true;
                        txtCheck3.Enabled = false;
                        txtInst3.Enabled = false;
                        txtCheck4.Enabled = true;
                        txtInst4.Enabled = true;
                        numV2.Enabled = true;
                        
                        // Spike 2 uses the same concentration as spike 1, copied into the
                        // read-only numC2.
                        numC2.Value = numC.Value;
                        
                        numV2.Focus();
                        break;
                    }
                case 4:
                    {
                        chkStep4.Checked = true;
                        txtCheck4.Enabled = false;
                        txtInst4.Enabled = false;
                        txtCheck5.Enabled = true;
                        txtInst5.Enabled = true;
                        // Inputs are locked before computing so the saved values match those used
                        // in the result.
                        butSave.Enabled = true;
                        lang_Next.Text = "Next Assay";
                        numC.Enabled = false;
                        numC2.Enabled = false;
                        numVS.Enabled = false;
                        numV1.Enabled = false;
                        numV2.Enabled = false;

                        // Runs once on entering step 4; readings that arrive afterwards no longer
                        // change any gauge.
                        ComputeResults();
                        break;
                    }
            }
        }

        public int GetDeviceNumber(frmDevice devOpti)
        {
            // The name match is case-insensitive; any other name returns -1 and the reading is
            // ignored by SetCurrentValue.
            switch (devOpti.ChartSupport.DevInterface.NEOFOX_NAME.ToLower())
            {
                case "baseline_1": return 0;
                case "baseline_2": return 1;
                case "analyte_1":  return 2;
                case "analyte_2":  return 3;
            }
            return -1;
        }
        /// <summary>
        /// Public entry point for each new device reading; boardTau is stored in the device's slot
        /// and the current step's gauges are refreshed.
        /// </summary>
        public void SetCurrentValue(frmDevice dev, double boardTau, double boardTemp)
        {
            int i = GetDeviceNumber(dev);

            if (i < 0)
                return;

            if (i >= TauReadings.Length)
                return;

            // Only this device's slot changes; the others keep their last value until their own
            // device reports.
            TauReadings[i] = boardTau;

            UpdateTauReadings();
        }

        private void UpdateTauReadings()
        {
            double aValue;
            double bValue;

            // aValue averages the two baseline devices and is shown on the B gauges; bValue
            // averages the two analyte devices and goes to the A gauges.
            aValue = (TauReadings[0] + TauReadings[1]) / 2;
            bValue = (TauReadings[2] + TauReadings[3]) / 2;

            // Every reading overwrites the current step's snapshot and timestamp, so each step
            // keeps whatever arrived last before Next Step was pressed.
            switch (Step)
            {
                case 0:
                    TauReadings.CopyTo(Readings0, 0);
                    dReadings0 = DateTime.Now;
                    gaugeB0.NumericIndicators[0].Value = aValue;
                    gaugeA0.NumericIndicators[0].Value = bValue;
                    break;
                case 1:
                    TauReadings.CopyTo(ReadingsS, 0);
                    dReadingsS = DateTime.Now;
                    gaugeSB.NumericIndicators[0].Value = aValue;
                    gaugeSA.NumericIndicators[0].Value = bValue;
                    break;
                case 2:
                    TauReadings.CopyTo(Readings1, 0);
                    dReadings1 = DateTime.Now;
                    gaugeB1.NumericIndicators[0].Value = aValue;
                    gaugeA1.NumericIndicators[0].Value = bValue;
                    break;
                case 3:
                    TauReadings.CopyTo(Readings2, 0);
                    dReadings2 = DateTime.Now;
                    gaugeB2.NumericIndicators[0].Value = aValue;
                    gaugeA2.NumericIndicators[0].Value = bValue;
                    break;
                // Step 4 freezes all readings while the result is shown.
                case 4:
                    break;
            }
        }


        /// <summary>
        /// Exit closes the form without saving.
        /// </summary>
        private void ultraButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void ultraButtonNext_Click(object sender, System.EventArgs e)
        {
            // After the result step the button, now labelled Next Assay, wraps back to a full
            // reset.
            if (Step == 4)
                InitStep(0);
            else
                InitStep(Step + 1);
        }

        private void chartTwoPoint_PrePaint(object sender, DravoTec.WinForms.CustomPaintEventArgs e)
        {
            // On the first paint only, a chart still holding 3 series of 10 points is emptied and
            // repainted instead of drawn.
            if (InitCompleteTwoPoint == false)
                if (chartTwoPoint.Data.Points == 10)
                    if (chartTwoPoint.Data.Series == 3)
                    {
                        chartTwoPoint.Data.Clear();
                        e.Handled = true;
                        chartTwoPoint.Invalidate();
                    }
            InitCompleteTwoPoint = true;
        }

        private void chartMulti_GetTip(object sender, DravoTec.WinForms.GetTipEventArgs e)
        {
            int series = e.Series;

            if (series < 0)
                return;

            if (Equation == null)
                return;

            // Once a fit exists, appends the fitted coefficients to the tooltip of any data point.
            e.Text += "\r\n\r\nslope = " + Equation.slope.ToString("F4") + "  offset = " + Equation.offset.ToString("F4") + ")";
        }

        
        /// <summary>
        /// Zero series and zero points, so nothing is drawn before the first result.
        /// </summary>
        private void InitBasicCalData()
        {
            chartTwoPoint.Data.Series = 0;
            chartTwoPoint.Data.Points = 0;
            chartTwoPoint.Data.Clear();
        }

        private void InitChart(ref DravoTec.WinForms.Chart chart, int LinearOrQuadratic, ref ArrayList listGroups)
        {
            // Delete All Old Data
            chart.Data.Points = 0;
            chart.Data.Clear();
            // One series per group, plus a final series for the regression line.
            chart.Data.Series = listGroups.Count + 1;

            // Gallery type scatter (dots only)
            chart.AllSeries.Gallery = DravoTec.WinForms.Gallery.Scatter;

            // Give points a name
            for (int i = 0; i < listGroups.Count + 1; i++)
            {
                // Check for last item in list (regression line)
                if (i >= listGroups.Count)
                {
                    // Last group is regression line, both directions
                    if (LinearOrQuadratic == 1)
                        chart.Series[i].Gallery = DravoTec.WinForms.Gallery.Lines;
                    else
                    {
                        // Any order other than 1 is drawn as a curve.
                        chart.Series[i].Gallery = DravoTec.WinForms.Gallery.Curve;
                    }
                }

                // With two groups the indices mean: 0 is the calibration points, 1 the sample
                // result, and 2 the regression line, which takes series 0's colour and hides its
                // markers.
                switch (i)
                {
                    default: break;
                    case 0:
                        chart.Series[i].Text = "Reference";
                        break;
                    case 1:
                        chart.Series[i].Text = "Sample";
                        break;
                    case 2:
                        chart.Series[i].Color = chart.Series[i - listGroups.Count].Color;
                        chart.Series[i].MarkerShape = DravoTec.WinForms.MarkerShape.None;
                        chart.Series[i].Text = "";
                        break;
                }

                // Set Points to tiny
                chart.Series[i].Line.Width = 1;
            }
        }

        private void ShowTwoPointDataOnGraph(ref DravoTec.WinForms.Chart chart, ref double[] dblX, ref double[] dblY, ref double[] resultX, ref double[] resultY, ref FinalConstant Equation, int LinearOrQuadratic)
        {

            if (dblX == null)
                return;

            if (dblY == null)
                return;

            if (Equation == null)
                return;

            // Each group is an ArrayList holding an X array and then a Y array, the layout
            // AddChartData reads.
            ArrayList listPair = new ArrayList();

            ArrayList group1 = new ArrayList();
            group1.Add(dblX);
            group1.Add(dblY);
            listPair.Add(group1);

            group1 = new ArrayList();
            group1.Add(resultX);
            group1.Add(resultY);
            listPair.Add(group1);

            InitChart(ref chart, LinearOrQuadratic, ref listPair);

            // AddChartData draws the line from the equation's three coefficients, so its shape
            // follows the fit itself.
            AddChartData(ref chart, 1, ref listPair, ref Equation, false);
        }


        private void AddChartData(ref DravoTec.WinForms.Chart chart, int LinearOrQuadratic, ref ArrayList listSeries, ref FinalConstant Equation, bool TransposeAxis)
        {
            // Go through each group
            for (int i = 0; i < listSeries.Count; i++)
            {
                ArrayList array = (ArrayList)listSeries[i];

                double[] XReadings = (double[])array[0];
                double[] YReadings = (double[])array[1];

                // Go through each reading
                int r = 0;
                // Group i goes to series i, one point per reading.
                for (int j = 0; j < XReadings.Length; j++)
                {
                    // Add points
                    chart.Data.X[i, r] = XReadings[j];
                    chart.Data.Y[i, r] = YReadings[j];

                    r++;

                    // Regression line through the first group
                    if (i == 0)
                    {
                        // The regression line in series 2 is evaluated at group 0's x values, so
                        // it spans exactly the calibration points; squared is 0 for a linear fit.
                        chart.Data.X[2, j] = XReadings[j];
                        chart.Data.Y[2, j] = Equation.offset + XReadings[j] * Equation.slope + XReadings[j] * XReadings[j] * Equation.squared;
                    }
                }
            }
        }

        private void ultraLabel10_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Polynomial coefficients of y = offset + slope·x + squared·x², filled by
        /// ConstantRegression.
        /// </summary>
        public class FinalConstant
        {
            public double offset;
            public double slope;
            public double squared;

            public FinalConstant()
            {
                // New instances start at zero.
                Clear();
            }

            public void Clear()
            {
                offset = 0;
                slope = 0;
                squared = 0;
            }
        }

        private void grpSteps_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the steps header swaps between the sensor readings and the chart
            // with its computed constants; the chart and constants start hidden.
            if (chartTwoPoint.Visible == false)
            {
                grpReadings.Visible = false;
                chartTwoPoint.Visible = true;
                grpComputed.Visible = true;
            }
            else
            {
                chartTwoPoint.Visible = false;
                grpComputed.Visible = false;
                grpReadings.Visible = true;
            }
        }

        private frmDevice FindDevice(string strName)
        {
            foreach (DeviceDisplay dDisp in frmMain.Devices)
            {
                if (dDisp != null)
                {
                    foreach (frmDevice devOpti in dDisp.formDevice)
                    {
                        // Same filter as the load loop: live devices only, with the name compared
                        // case-insensitively; returns the first match, or null if there is none.
                        if (devOpti.ChartSupport.DevInterface.ForFileViewing == false)
                            if (devOpti.ChartSupport.DevInterface.NEOFOX_NAME.ToLower() == strName.ToLower())
                                return devOpti;
                    }
                }
            }

            return null;
        }
        public string HKLM_GetString(string path, string key)
        {
            try
            {
                // The key is disposed by using; a missing subkey or any exception yields an empty
                // string.
                using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path))
                {
                    if (rk == null) return "";
                    return (string)rk.GetValue(key);
                }
            }
            catch { return ""; }
        }

        public string GetOS()
        {
            string OSName = "", OSVersion = "";

            OSName = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
            OSVersion = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");

            // Example: ProductName "Windows 7 Professional" and CSDVersion "Service Pack 1" give
            // "Microsoft Windows 7 Professional Service Pack 1"; the prefix is skipped when the
            // name already starts with Microsoft.
            if (OSName != "")
                return (OSName.StartsWith("Microsoft") ? "" : "Microsoft ") + OSName + (OSVersion != "" ? " " + OSVersion : "");
            else
                return "";
        }

        private string GetVersion(string strName)
        {
            frmDevice myDev = FindDevice(strName);

            // Returns an empty string when no live device has that name, so the CSV still gets a
            // quoted empty field.
            if (myDev == null)
                return "";

            return myDev.ChartSupport.DevInterface.strNEOFOX_FIRMWARE_VER;
        }

        private string GetSerial(string strName)
        {
            frmDevice myDev = FindDevice(strName);

            if (myDev == null)
                return "";

            return myDev.ChartSupport.DevInterface.strNEOFOX_SERIAL_NUMBER;
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            // Picking an existing file raises no overwrite prompt; further down, the row is
            // appended rather than the file replaced.
            DialogResult result = SaveFileDialogCal.ShowDialog();

            if (result == DialogResult.OK)
            {
                string szHeader = "";
                string szData = "";

                // Header and data grow in step, one column at a time; the data string starts
                // without a leading comma, and every later field adds one.
                szHeader += "\"BLANK_TIME\",";
                // Timestamps use the current culture's format, while numbers use invariant F4, so
                // decimals are always written with a point.
                szData += dReadings0.ToString();

                szHeader += "\"B0\",";
                // Each reading is saved as the displayed pair average, followed by the two device
                // values behind it.
                szData += "," + gaugeB0.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B0_1\",";
                szData += "," + Readings0[0].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B0_2\",";
                szData += "," + Readings0[1].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A0\",";
                szData += "," + gaugeA0.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A0_1\",";
                szData += "," + Readings0[2].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A0_2\",";
                szData += "," + Readings0[3].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SAMPLE_TIME\",";
                szData += "," + dReadingsS.ToString();

                szHeader += "\"SAMPLE_VOLUME\",";
                szData += "," + ((double)numVS.Value).ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SB\",";
                szData += "," + gaugeSB.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SB_1\",";
                szData += "," + ReadingsS[0].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SB_2\",";
                szData += "," + ReadingsS[1].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SA\",";
                szData += "," + gaugeSA.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SA_1\",";
                szData += "," + ReadingsS[2].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SA_2\",";
                szData += "," + ReadingsS[3].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SPIKE1_TIME\",";
                szData += "," + dReadings1.ToString();
                
                szHeader += "\"SPIKE1_VOLUME\",";
                szData += "," + ((double)numV1.Value).ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SPIKE_CONCEN\",";
                szData += "," + ((double)numC.Value).ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B1\",";
                szData += "," + gaugeB1.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B1_1\",";
                szData += "," + Readings1[0].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B1_2\",";
                szData += "," + Readings1[1].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A1\",";
                szData += "," + gaugeA1.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A1_1\",";
                szData += "," + Readings1[2].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A1_2\",";
                szData += "," + Readings1[3].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SPIKE2_TIME\",";
                szData += "," + dReadings2.ToString();


                szHeader += "\"SPIKE2_VOLUME\",";
                szData += "," + ((double)numV2.Value).ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B2\",";
                szData += "," + gaugeB2.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B2_1\",";
                szData += "," + Readings2[0].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"B2_2\",";
                szData += "," + Readings2[1].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A2\",";
                szData += "," + gaugeA2.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A2_1\",";
                szData += "," + Readings2[2].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"A2_2\",";
                szData += "," + Readings2[3].ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"SAMPLE_CONCEN\",";
                szData += "," + gaugeCalc.NumericIndicators[0].Value.ToString("F4", CultureInfo.InvariantCulture);

                szHeader += "\"BASELINE_1_SERIAL\",";
                // Text fields are wrapped in double quotes.
                szData += ",\"" + GetSerial("Baseline_1") + "\"";

                szHeader += "\"BASELINE_1_VERSION\",";
                szData += ",\"" + GetVersion("Baseline_1") + "\"";

                szHeader += "\"BASELINE_2_SERIAL\",";
                szData += ",\"" + GetSerial("Baseline_2") + "\"";

                szHeader += "\"BASELINE_2_VERSION\",";
                szData += ",\"" + GetVersion("Baseline_2") + "\"";

                szHeader += "\"ANALYTE_1_SERIAL\",";
                szData += ",\"" + GetSerial("Analyte_1") + "\"";

                szHeader += "\"ANALYTE_1_VERSION\",";
                szData += ",\"" + GetVersion("Analyte_1") + "\"";

                szHeader += "\"ANALYTE_2_SERIAL\",";
                szData += ",\"" + GetSerial("Analyte_2") + "\"";

                szHeader += "\"ANALYTE_2_VERSION\",";
                szData += ",\"" + GetVersion("Analyte_2") + "\"";

                szHeader += "\"VIEWER_VERSION\",";
                szData += ",\"" + frmMain.GetVersionText() + "\"";

                szHeader += "\"OS_VERSION\",";
                szData += ",\"" + GetOS() + "\"";

                string szPath = SaveFileDialogCal.FileName;

                // A new file gets the header row first; an existing one only gains a data row, so
                // repeated saves build one row per assay.
                if (!File.Exists(szPath))
                    using (StreamWriter w = File.AppendText(szPath))
                    {
                        w.WriteLine(szHeader);
                        w.WriteLine(szData);
                    }
                else
                    using (StreamWriter w = File.AppendText(szPath))
                        w.WriteLine(szData);
            }
        }
    }
}
