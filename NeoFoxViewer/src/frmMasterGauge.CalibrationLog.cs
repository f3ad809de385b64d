/*
 * Runs the calibration workflow of the gauge form. Four save buttons capture the blank and three
 * standards. Creating a log then fits a regression for each selected analyte and builds a
 * pass/fail report. PerformRegressions must run first because it fills slopesSave, which
 * GetUserLogText reads for the slope check; butCreateLog_Click keeps this order by starting a
 * two-second one-shot timer only after the fits succeed. The timer tick builds the report, shows
 * the overall health and, after a save dialog, writes the report file and stores its path, where
 * butAddLog_Click later appends measurement rows. Combo position 3 and Analyte[3] serve as the
 * reference, while the report covers only positions 0 to 2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;

using Globals = NeoFoxViewer.Globals;
using DataChart = NeoFoxViewer.DataChart;

namespace NeoFoxViewer
{
    public partial class frmMasterGauge : Form
    {
        private void grpInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Count of values defined in DeviceInterface.TrendStorage, computed once when the type is
        /// initialized.
        /// </summary>
        private static int TrendListLength = System.Enum.GetValues(typeof(DeviceInterface.TrendStorage)).Length;

        /// <summary>
        /// Fits a calibration curve for each analyte combo that has a math channel selected, writes
        /// the resulting equation into that channel and logs the fit. Returns true on failure, not
        /// success. It is set when any fit fails or an exception is thrown, while analytes skipped
        /// for a missing channel or reference do not set it. Must run before GetUserLogText, which
        /// reads slopesSave.
        /// </summary>
        private bool PerformRegressions()
        {
            bool           bFail = false;

            try
            {
                // Persists the current device setup before any math channel is changed.
                SaveDeviceSetup();

                Globals.OptiCalSetup        oc = frmMain.AppData.OptiCal;
                // This timestamp is printed in the title block of the report built by
                // GetUserLogText.
                oc.CalTime = DateTime.Now;

                // One slope per combo position, indexed by cNum; a position that is skipped or
                // fitted exponentially keeps 0.
                slopesSave = new double[4];
                // cNum starts at -1 and is incremented first, so it tracks the combo position even
                // when the loop body continues early.
                Int32               cNum = -1;
                foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor ac in AnaCombo)
                {
                    cNum++;

                    int         mcIndex = -1;
                    if (ac.Value != null)
                        mcIndex = (int)ac.Value;
                    // A null value or negative index means no channel is selected for this combo.
                    if (mcIndex < 0)
                        continue;

                    Globals.MathChannelSetup    mcsAnalyte = frmMathSetup.GetMathChannel(mcIndex);
                    if (mcsAnalyte == null)
                        continue;

                    Globals.MathChannelSetup    mcsReference = null;
                    // Reference-based analytes need the channel chosen in combo 3; without it the
                    // user is warned and only this analyte is skipped.
                    if (mcsAnalyte.bRegressionRef)
                    {
                        if (AnaCombo[3].Value == null || ((int)AnaCombo[3].Value) < 0)
                        {
                            System.Windows.Forms.MessageBox.Show("ERROR: There is no reference defined", "Calibration Save", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            continue;
                        }
                        mcsReference = frmMathSetup.GetMathChannel((int)AnaCombo[3].Value);
                        if (mcsReference == null)
                            continue;
                    }

                    // Standards used: 4 by default, fewer only when RegressionPoints is 1 to 3.
                    // For example RegressionPoints 3 uses standards 0 to 2, while 0 or 5 keeps all
                    // 4.
                    Int32               numCal = 4;
                    if (mcsAnalyte.RegressionPoints > 0 && mcsAnalyte.RegressionPoints < numCal)
                        numCal = mcsAnalyte.RegressionPoints;

                    double[]            dblX = new double[numCal];
                    double[]            dblY = new double[numCal];
                    for (int cal = 0; cal < numCal; cal++)
                    {
                        if (mcsAnalyte.bRegressionRef)
                        {
                            // Both blank readings (standard 0) must be nonzero to normalize;
                            // otherwise this point keeps X and Y at 0.
                            if (oc.Analyte[cNum].Standard[0].CalOxygen != 0 && oc.Analyte[3].Standard[0].CalOxygen != 0)
                            {
                                dblX[cal] = oc.Analyte[cNum].Standard[cal].Concentration;
                                // Y is the analyte reading over its blank minus the reference
                                // reading over its blank. For example analyte 150 over blank 200
                                // gives 0.75 and reference 95 over blank 100 gives 0.95, so Y is
                                // -0.2; at standard 0 both ratios are 1 and Y is 0.
                                dblY[cal] = (oc.Analyte[cNum].Standard[cal].CalOxygen/oc.Analyte[cNum].Standard[0].CalOxygen) - (oc.Analyte[3].Standard[cal].CalOxygen/oc.Analyte[3].Standard[0].CalOxygen);
                            }
                        }
                        else
                        {
                            // Without a reference, the raw oxygen reading of each standard is
                            // fitted against its concentration.
                            dblX[cal] = oc.Analyte[cNum].Standard[cal].Concentration;
                            dblY[cal] = oc.Analyte[cNum].Standard[cal].CalOxygen;
                        }
                    }

                    frmSensorSelriDex.FinalConstant   Equation = new frmSensorSelriDex.FinalConstant();
                    string                      equationText = "";
                    // A names the analyte input in the equation text. In reference mode it becomes
                    // the same normalization as Y above, with both blank readings written in as
                    // literal numbers and B as the reference input.
                    string                      equationVar = "A";
                    if (mcsAnalyte.bRegressionRef)
                        equationVar = "((A/" + oc.Analyte[cNum].Standard[0].CalOxygen.ToString() + ") - (B/" + oc.Analyte[3].Standard[0].CalOxygen.ToString() + "))";

                    // Types 1 and 2 share one path. Any type other than 1 to 3 leaves equationText
                    // empty, so the channel keeps its old equation but the fit is still logged.
                    switch (mcsAnalyte.RegressionType)
                    {
                        case 1:  // Linear
                        case 2:  // Quadratic 
                        {
                            // Oxygen values go in first and concentrations second, and the result
                            // is written as concentration = offset + A × slope. For example offset
                            // 1.2 and slope 0.05 give "1.2 + (A * 0.05)"; the quadratic type
                            // appends an A × A × squared term.
                            if (frmSensorSelriDex.ConstantRegression(ref dblY, ref dblX, ref Equation, mcsAnalyte.RegressionType))
                            {
                                slopesSave[cNum] = Equation.slope;
                                equationText = Equation.offset.ToString() + " + (" + equationVar + " * " + Equation.slope.ToString() + ")";
                                if (mcsAnalyte.RegressionType == 2)
                                    equationText += " + (" + equationVar + " * " + equationVar + " * " + Equation.squared.ToString() + ")";
                            }
                            else
                            {
                                // This continue applies to the foreach, so a failed fit also skips
                                // saving the equation and the calibration log row for this
                                // analyte.
                                bFail = true;
                                continue;
                            }
                            break;
                        }
                        case 3: // Exponential
                        {
                            // X and Y are narrowed to float for the curve fitter.
                            List<PointF>        points = new List<PointF>();
                            for (int pt = 0; pt < numCal; pt++)
                                points.Add(new PointF((float)dblX[pt], (float)dblY[pt]));
                            double              o, s, e;
                            // Offset, slope and exponent come back through out parameters and are
                            // stored in the same FinalConstant fields the linear path uses;
                            // slopesSave is not set on this path.
                            CurveFunctions.FindGoodFit(points, out o, out s, out e, 10, 100);
                          Equation.offset = o;
                            Equation.slope = s;
                            Equation.squared = e;
                            // Equation text is log((A - offset)/slope)/exponent, with the fitted
                            // numbers written in.
                            equationText = "log((" + equationVar + " - " + Equation.offset.ToString() + ")/" + Equation.slope.ToString() + ")/" + Equation.squared.ToString();
                            break;
                        }
                    }

                    // Only a produced equation replaces the channel's strEquation, and app data is
                    // written after each such analyte.
                    if(equationText.Length > 0)
                    {
                        mcsAnalyte.strEquation = equationText;
                        frmMain.AppData.Write();
                    }

                    // Runs even when equationText is empty; the row then records the channel's
                    // previous equation. The write result is not checked here.
                    WriteCalibrationLog(cNum, oc, mcsAnalyte, Equation, dblX, dblY);
                }

                // After all analytes, the first master form saves the updated math channel and
                // device setups and the application data.
                frmMaster masterForm = (frmMaster)frmMain.Masters[0];
                if (masterForm != null)
                {
                    masterForm.SaveNewMathChannelSetup();
                    masterForm.SaveDeviceSetup();
                    frmMain.formMain.SaveAppData();
                }

            }
            catch (Exception e)
            {
                // Any exception ends the remaining analytes and reports failure to the caller.
                bFail = true;

                string msg = "PerformRegressions Exception\r\n\r\n" + e.ToString();
                frmMain.CheckAndLogException(e, msg);
            }

            return bFail;
        }

        /// <summary>
        /// Appends one CSV row describing this fit to SelriDexCalLog.csv in the user's local
        /// application data folder, and writes the column header only when the file is new. With
        /// fewer than 4 points the row has fewer X and Y cells than the header names.
        /// </summary>
        private bool WriteCalibrationLog(int cNum, Globals.OptiCalSetup oc, Globals.MathChannelSetup mc, frmSensorSelriDex.FinalConstant Equation, double[] dblX, double[] dblY)
        {
            // Every header name is quoted and followed by a comma, including the last one; data
            // rows end with a comma too.
            string                          strHeader = "\"CalibrationDate\",";
            strHeader = strHeader + "\"Analyte\",";
            strHeader = strHeader + "\"Units\",";
            strHeader = strHeader + "\"Device\",";
            strHeader = strHeader + "\"Regression\",";
            strHeader = strHeader + "\"NumPoints\",";
            strHeader = strHeader + "\"Concentration0\",";
            strHeader = strHeader + "\"Oxygen0\",";
            strHeader = strHeader + "\"Concentration1\",";
            strHeader = strHeader + "\"Oxygen1\",";
            strHeader = strHeader + "\"Concentration2\",";
            strHeader = strHeader + "\"Oxygen2\",";
            strHeader = strHeader + "\"Concentration3\",";
            strHeader = strHeader + "\"Oxygen3\",";
            strHeader = strHeader + "\"Equation\",";
            strHeader = strHeader + "\"X0\",";
            strHeader = strHeader + "\"Y0\",";
            strHeader = strHeader + "\"X1\",";
            strHeader = strHeader + "\"Y1\",";
            strHeader = strHeader + "\"X2\",";
            strHeader = strHeader + "\"Y2\",";
            strHeader = strHeader + "\"X3\",";
            strHeader = strHeader + "\"Y3\",";

            // The timestamp uses the current culture and is unquoted. Numbers below use the
            // invariant culture, which writes a period as the decimal separator.
            string                          strLines = DateTime.Now.ToString() + ",";
            strLines = strLines + "\"" + mc.strName + "\",";
            strLines = strLines + "\"" + mc.strUnits + "\",";
            strLines = strLines + "\"" + mc.Param[0].strDeviceName + "\",";
            // The stored regression type integer is cast to CalRegressionType and turned into
            // display text.
            strLines = strLines + "\"" + DataChart.EnumText.Get((DeviceInterface.CalRegressionType)mc.RegressionType) + "\",";
            strLines = strLines + dblX.Length + ",";
            // Every standard stored for this analyte is written, not only the numCal points used
            // in the fit.
            foreach (Globals.OptiCalStd std in oc.Analyte[cNum].Standard)
            {
                strLines = strLines + std.Concentration.ToString(CultureInfo.InvariantCulture) + ",";
                strLines = strLines + std.CalOxygen.ToString(CultureInfo.InvariantCulture) + ",";
            }
            strLines = strLines + "\"" + mc.strEquation + "\",";

            for (int i = 0; i < dblX.Length; i++)
            {
                strLines = strLines + dblX[i].ToString(CultureInfo.InvariantCulture) + ",";
                strLines = strLines + dblY[i].ToString(CultureInfo.InvariantCulture) + ",";
            }

            string                          logLocation = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            logLocation = logLocation + "\\SelriDexCalLog.csv";

            return WriteLogEntry(logLocation, strHeader, strLines);
        }

        /// <summary>
        /// True when szName matches the text of one of the first three combos, the analyte slots;
        /// combo 3 and later are never compared. GetUserLogText uses it to leave analyte gauges out
        /// of the extra gauge columns.
        /// </summary>
        private bool CheckIsAnalyte(string szName)
        {
            // Assumption that max anallytes is 3
            int         i = -1;
            foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor ac in AnaCombo)
            {
                i++;
                if (i >= 3)
                    return false;

                if (ac.Text == szName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Appends one row to the report file saved by the timer tick: quoted time, one cell per
        /// GaugeSetup entry, then the quoted comment. Shows an error and returns false when no path
        /// is stored or the file no longer exists, so a report must be saved first.
        /// </summary>
        private bool WriteUserMeasurement(string strLogFile, string strComment)
        {
            if (strLogFile == null || strLogFile.Length == 0 || !System.IO.File.Exists(strLogFile))
            {
                System.Windows.Forms.MessageBox.Show("ERROR: A calibration log file must first be created", "Logging Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            string                          strLine = "\"" + DateTime.Now.ToString() + "\",";
            foreach (Globals.GaugeSetupClass gsi in GaugeSetup)
            {
                string                  strValue = ",";
                // Null or disabled gauges still produce an empty cell, which keeps later cells in
                // their columns.
                if (gsi != null && gsi.bEnabled == true)
                {
                    double              dblValue = GaugesMaster[gsi.Index].NumericIndicators[0].Value;
                    // Shows the gauge's first numeric indicator with MaxDecimals decimals; for
                    // example MaxDecimals 2 and 3.14159 give 3.14.
                    strValue = dblValue.ToString("F"+gsi.MaxDecimals.ToString(), CultureInfo.InvariantCulture)+",";
                }
                    
                strLine = strLine + strValue;
            }
            // The newline is added here because the two-argument WriteLogEntry appends text as
            // given.
            strLine = strLine + "\"" + strComment + "\"," + Environment.NewLine;

            if (WriteLogEntry(strLogFile, strLine) != true)
                return false;

            return true;
        }

        /// <summary>
        /// Builds the full report text into strLogLines and returns whether every configured health
        /// check passed. The layout is a title block with the calibration time, a two-row column
        /// header, one row per standard, an R^2 row, a slope row and a header for later measurement
        /// rows. The slope row depends on slopesSave from PerformRegressions.
        /// </summary>
        private bool GetUserLogText(Globals.OptiCalSetup oc, out string strLogLines)
        {
            bool                        bPassHealth = true;
            DeviceInterface             dev = ChartSupport.DevInterface;

            strLogLines = "";
            string                      strHeader = "\"SelriDex Sensing Unit\"" + Environment.NewLine + Environment.NewLine;
            strHeader = strHeader + "\"Calibration\"" + Environment.NewLine;
            strHeader = strHeader + "\"" + oc.CalTime.ToString() + "\"" + Environment.NewLine;

            string                      strHeaderConcentration = "";
            string                      strHeaderUnits = "";

            int                         i = -1;
            foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor ac in AnaCombo)
            {
                i++;

                int         mcIndex = -1;
                if (ac.Value != null)
                    mcIndex = (int)ac.Value;
                if (mcIndex < 0)
                    continue;

                // Positions 3 and later never add columns; the reference channel is read only as
                // an input.
                if (i >= 3)
                    break;
                Globals.MathChannelSetup    mcsAnalyte = frmMathSetup.GetMathChannel(mcIndex);
                if (mcsAnalyte == null)
                    continue;

                // Each analyte adds four columns: concentration, calculated value under the
                // analyte's name, percent error and pass/fail. The units row mirrors them with the
                // standard's unit, the channel unit, % and a blank.
                strHeaderConcentration = strHeaderConcentration + "\"Concentration "+(i+1)+"\",";
                strHeaderConcentration = strHeaderConcentration + "\"" + ac.Text + "\",";
                strHeaderConcentration = strHeaderConcentration + "\"Error "+(i+1)+"\",";
                strHeaderConcentration = strHeaderConcentration + "\"Pass/Fail "+(i+1)+"\",";
                strHeaderUnits = strHeaderUnits + "\"" + CalUnits[i, 0].Text + "\",";
                strHeaderUnits = strHeaderUnits + "\"" + mcsAnalyte.strUnits + "\",";
                strHeaderUnits = strHeaderUnits + "\"%\",,";
            }

            // Six gauge snapshots are read from the first gauge entry; those whose names match an
            // analyte combo are left out because the analyte columns already cover them.
            for (int x = 0; x < 6; x++)
            {
                Globals.GaugeSnapShot           gs = oc.Gauges[0].SnapShot[x];
                if (CheckIsAnalyte(gs.strName))
                    continue;

                strHeaderConcentration = strHeaderConcentration + "\"" + gs.strName + "\",";
                strHeaderUnits = strHeaderUnits + "\"" + gs.strUnits + "\",";
            }

            strHeader = strHeader + strHeaderConcentration + Environment.NewLine;
            strHeader = strHeader + strHeaderUnits + Environment.NewLine;

            strLogLines = strLogLines + strHeader;

            // Calculate R2
            double[,]                   conc = new double[4, AnaCombo.Length];
            // Indexed [standard, combo position]. calc stays 0 for analytes whose math channel is
            // not valid, and that 0 also feeds the R^2 row.
            double[,]                   calc = new double[4, AnaCombo.Length];
            double[,]                   error = new double[4, AnaCombo.Length];

            string                      strLine = "";
            // One report row per standard; standard 0 is the blank.
            for (int i0 = 0; i0 < 4; i0++)  // Standard
            {
                i = -1;
                strLine = "";
                foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor ac in AnaCombo)
                {
                    i++;

                    int         mcIndex = -1;
                    if (ac.Value != null)
                        mcIndex = (int)ac.Value;
                    if (mcIndex < 0)
                        continue;

                    if (i >= 3)
                        break;


                    Globals.MathChannelSetup    mcsAnalyte = frmMathSetup.GetMathChannel(mcIndex);
                    if (mcsAnalyte == null)
                        continue;

                    // The analyte's standard is read at its combo position.
                    Globals.OptiCalStd   std = oc.Analyte[i].Standard[i0];
                    strLine = strLine + std.Concentration.ToString("F4", CultureInfo.InvariantCulture) + ",";

                    conc[i0, i] = std.Concentration;
                    calc[i0, i] = 0;


                    // Stays a single comma when the channel cannot be executed, so that row gets
                    // one empty cell where the calculated value, error and pass/fail cells would
                    // be.
                    string                      evErrors = ",";
                    frmMaster                   masterForm = (frmMaster)frmMain.Masters[0];
                    MathChannelClass            mAnalyte = null;
                    if (masterForm != null)
                        mAnalyte = masterForm.mathExecute[mcsAnalyte.index];
                    if (mAnalyte != null && mAnalyte.bValid == true)
                    {
                        double[] dValues = new double[4];
                        dValues[0] = oc.Analyte[i].Standard[i0].CalOxygen;
                        // The reference reading always comes from Analyte[3]; the last two inputs
                        // are zero.
                        dValues[1] = oc.Analyte[3].Standard[i0].CalOxygen;
                        dValues[2] = 0;
                        dValues[3] = 0;

                        // Runs the analyte's math channel on this standard's stored readings to
                        // get its calculated concentration.
                        double  value = mAnalyte.Execute(dValues[0], dValues[1], dValues[2], dValues[3]);
                        evErrors = value.ToString("F4", CultureInfo.InvariantCulture) + ",";
                        calc[i0, i] = value;

                        // Percent error is measured against the nominal concentration. For the
                        // blank standard, a zero concentration makes this divide by zero, giving
                        // infinity or NaN; such a standard is marked Pass below.
                        value = (Math.Abs(calc[i0, i] - conc[i0, i])/conc[i0, i])*100;
                        error[i0, i] = value;

                        // For example nominal 10 and calculated 10.5 give 5 percent; with a limit
                        // of 3 the row reads FAIL(3.0000).
                        string                  strPassFail = "Pass(";

                        float                   threshon = 0;
                        // Each combo position has its own maximum error limit from the device
                        // interface.
                        switch (i)
                        {
                            case 0:
                                threshon = dev.HOST_OPTI_ERROR_MAX_ANA1;
                                break;
                            case 1:
                                threshon = dev.HOST_OPTI_ERROR_MAX_ANA2;
                                break;
                            case 2:
                                threshon = dev.HOST_OPTI_ERROR_MAX_ANA3;
                                break;
                        }
                        // A threshold of zero means the limit is not configured. The row is then
                        // always marked Pass, but the zero threshold is still printed. A standard
                        // with zero nominal concentration has no percent error to check, so it is
                        // also marked Pass.
                        if (threshon != 0 && conc[i0, i] != 0)
                        {
                            if (value > threshon)
                            {
                                bPassHealth = false;
                                strPassFail = "FAIL(";
                            }
                        }


                        // Error is printed with four decimals, followed by the quoted verdict with
                        // the limit in parentheses.
                        evErrors = evErrors + value.ToString("F4", CultureInfo.InvariantCulture) + ",\"" + strPassFail + threshon.ToString("F4") + ")\",";
                    }

                    strLine = strLine + evErrors;
                }

                // Extra gauge values come from the snapshot set taken for this standard, while the
                // names and the analyte filter use the first set.
                for (int x = 0; x < 6; x++)
                {
                    Globals.GaugeSnapShot gs = oc.Gauges[0].SnapShot[x];
                    if (CheckIsAnalyte(gs.strName))
                        continue;

                    strLine = strLine + oc.Gauges[i0].SnapShot[x].strValue + ",";
                }

                strLine = strLine + Environment.NewLine;
                strLogLines = strLogLines + strLine;
            }

            // R2
            strLine = "R^2,";
            // For each analyte, correlates nominal against calculated concentrations over all four
            // standards and squares the result.
            i = -1;
            foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor ac in AnaCombo)
            {
                i++;

                int         mcIndex = -1;
                if (ac.Value != null)
                    mcIndex = (int)ac.Value;
                if (mcIndex < 0)
                    continue;

                if (i >= 3)
                    break;

                double[]    c = new double[4];
                double[]    e = new double[4];
                for (int i0 = 0; i0 < 4; i0++)  // Standard
                {
                    c[i0] = conc[i0, i];
                    e[i0] = calc[i0, i];
                }

                double  dblCorrelationR = CorrelationR(c, e);
                double  CorrelationSquared = dblCorrelationR * dblCorrelationR;

                string  strPassFail = "Pass(";

                float   threshon = 0;
                switch (i)
                {
                    case 0:
                        threshon = dev.HOST_OPTI_R2_MIN_ANA1;
                        break;
                    case 1:
                        threshon = dev.HOST_OPTI_R2_MIN_ANA2;
                        break;
                    case 2:
                        threshon = dev.HOST_OPTI_R2_MIN_ANA3;
                        break;
                }
                // A zero minimum means no limit; otherwise an R^2 below it fails.
                if (threshon != 0)
                {
                    if (CorrelationSquared < threshon)
                    {
                        bPassHealth = false;
                        strPassFail = "FAIL(";
                    }
                }

                // Value, blank, verdict, blank: four cells that line up with the analyte's four
                // header columns.
                strLine = strLine + CorrelationSquared.ToString("F4", CultureInfo.InvariantCulture) + ",,\"" + strPassFail + threshon.ToString("F4") + ")\",,";
            }
            strLine = strLine + Environment.NewLine;
            strLogLines = strLogLines + strLine;

            // Slope
            strLine = "Slope,";
            i = -1;
            foreach (Infragistics.Win.UltraWinEditors.UltraComboEditor ac in AnaCombo)
            {
                i++;

                int         mcIndex = -1;
                if (ac.Value != null)
                    mcIndex = (int)ac.Value;
                if (mcIndex < 0)
                    continue;

                if (i >= 3)
                    break;

                // Slope from the last PerformRegressions run; 0 for exponential fits or skipped
                // positions.
                double          slope = slopesSave[i];
                string          strPassFail = "Pass(";

                float           minSlope = 0;
                float           maxSlope = 0;
                switch (i)
                {
                    case 0:
                        minSlope = dev.HOST_OPTI_SLOPE_MIN_ANA1;
                        maxSlope = dev.HOST_OPTI_SLOPE_MAX_ANA1;
                        break;
                    case 1:
                        minSlope = dev.HOST_OPTI_SLOPE_MIN_ANA2;
                        maxSlope = dev.HOST_OPTI_SLOPE_MAX_ANA2;
                        break;
                    case 2:
                        minSlope = dev.HOST_OPTI_SLOPE_MIN_ANA3;
                        maxSlope = dev.HOST_OPTI_SLOPE_MAX_ANA3;
                        break;
                }
                // Checked only when at least one bound is nonzero; a slope outside [min, max]
                // fails. For example bounds 0.5 and 2.0 fail a slope of 2.3.
                if (minSlope != 0 || maxSlope != 0)
                {
                    if (slope < minSlope || slope > maxSlope)
                    {
                        bPassHealth = false;
                        strPassFail = "FAIL(";
                    }
                }

                strLine = strLine + slope.ToString("F4", CultureInfo.InvariantCulture) + ",,\"" + strPassFail + minSlope.ToString("F4") + "," + maxSlope.ToString("F4") + ")\",,";
            }
            strLine = strLine + Environment.NewLine;
            strLogLines = strLogLines + strLine;

            // Header for the measurement rows that WriteUserMeasurement adds later: time, all six
            // snapshot names including analytes, then comment.
            strHeader = "\"Time\",";
            strHeaderUnits = ",";
            for (int x = 0; x < 6; x++)
            {
                Globals.GaugeSnapShot   gs = oc.Gauges[0].SnapShot[x];
                strHeader = strHeader + "\"" + oc.Gauges[0].SnapShot[x].strName + "\",";
                strHeaderUnits = strHeaderUnits + "\"" + oc.Gauges[0].SnapShot[x].strUnits + "\",";
            }
            strHeader = strHeader + "\"Comment\"," + Environment.NewLine;
            strHeaderUnits = strHeaderUnits + "," + Environment.NewLine;

            strLogLines = strLogLines + strHeader;
            strLogLines = strLogLines + strHeaderUnits;

            return bPassHealth;
        }

        /// <summary>
        /// Replaces the report file. Any existing file is deleted first with errors ignored, so the
        /// text is not appended to an older report.
        /// </summary>
        private bool WriteUserLog(string strLogFile, string strLogLines)
        {
            try
            {
                System.IO.File.Delete(strLogFile);
            }
            catch
            {
            } 

            if (!WriteLogEntry(strLogFile, strLogLines))
                return false;

            return true;
        }

        /// <summary>
        /// Appends text exactly as given and adds no newline. On an I/O error it shows the location
        /// and message and returns false.
        /// </summary>
        private bool WriteLogEntry(string strLocation, string strLogEntry)
        {
            try
            {
                System.IO.File.AppendAllText(strLocation, strLogEntry);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("ERROR: An error occurred writing the log file\n\nLocation: " + strLocation + "\n\n" + e.Message.ToString(), "Logging Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the header line only when the file does not exist yet, then appends the entry
        /// with a newline. Errors are shown in a message box and returned as false.
        /// </summary>
        private bool WriteLogEntry(string strLocation, string strLogHeader, string strLogEntry)
        {
            try
            {
                if (!System.IO.File.Exists(strLocation))
                {
                    System.IO.File.AppendAllText(strLocation, strLogHeader + Environment.NewLine);
                }
                System.IO.File.AppendAllText(strLocation, strLogEntry + Environment.NewLine);

            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("ERROR: An error occurred writing the log file\n\nLocation: " + strLocation + "\n\n" + e.Message.ToString(), "Logging Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        public void ShowGaugeSetup(bool bShow)
        {
        }

        /// <summary>
        /// Captures the blank (standard 0). Stops when CheckGaugesForErrors reports an error. A
        /// failed save keeps focus on this button, and a successful one moves focus to the next
        /// save button.
        /// </summary>
        private void butSave1_Click(object sender, EventArgs e)
        {
            if (CheckGaugesForErrors() == true)
                return;

            if (SaveCalibrationData(0) == false)
            {
                butSave1.Focus();
                return;
            }

            System.Windows.Forms.MessageBox.Show("Blank Calibration Completed", "Calibration Save", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            butSave2.Focus();
        }

        /// <summary>
        /// Same sequence as the blank button, for standard 1.
        /// </summary>
        private void butSave2_Click(object sender, EventArgs e)
        {
            if (CheckGaugesForErrors() == true)
                return;

            if (SaveCalibrationData(1) == false)
            {
                butSave2.Focus();
                return;
            }

            System.Windows.Forms.MessageBox.Show("Calibration Standard #1 Completed", "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            butSave3.Focus();
        }

        /// <summary>
        /// Same sequence, for standard 2.
        /// </summary>
        private void butSave3_Click(object sender, EventArgs e)
        {
            if (CheckGaugesForErrors() == true)
                return;

            if (SaveCalibrationData(2) == false)
            {
                butSave3.Focus();
                return;
            }

            System.Windows.Forms.MessageBox.Show("Calibration Standard #2 Completed", "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            butSave4.Focus();
        }

        /// <summary>
        /// Same sequence, for standard 3.
        /// </summary>
        private void butSave4_Click(object sender, EventArgs e)
        {
            if (CheckGaugesForErrors() == true)
                return;

            if (SaveCalibrationData(3) == false)
            {
                butSave4.Focus();
                return;
            }

            System.Windows.Forms.MessageBox.Show("Calibration Standard #3 Completed", "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            butSave5.Focus();
        }

        /// <summary>
        /// Starts a WinForms timer that fires once after msec on the UI thread. The method returns
        /// at once rather than blocking; the deferred work runs in _delayTimer_Elapsed.
        /// </summary>
        private void delay(int msec)
        {
            _delayTimer = new Timer();
            _delayTimer.Interval = msec;
            _delayTimer.Tick += new System.EventHandler(_delayTimer_Elapsed);
            _delayTimer.Enabled = true;
            _delayTimer.Start();


        }
        /// <summary>
        /// One-shot tick: stops and disposes the timer first so it cannot fire again, restores the
        /// cursor, builds the report and shows the overall health. If the user confirms the save
        /// dialog, the chosen path is stored and persisted and the report replaces that file.
        /// Cancelling writes nothing and keeps the previous path.
        /// </summary>
        private void _delayTimer_Elapsed(object sender, System.EventArgs e)
        {
            ((Timer)sender).Enabled = false;
            ((Timer)sender).Stop();
            ((Timer)sender).Dispose();

              Cursor.Current = Cursors.Default;

            string                      strLogLines = "None";
            bool bPassHealth = GetUserLogText(frmMain.AppData.OptiCal, out strLogLines);

            string                      ax = Environment.NewLine + "Calibration Health: ";
            if (bPassHealth == true)
                ax += "Pass";
            else
                ax += "FAIL";

            System.Windows.Forms.MessageBox.Show("Calibration Save Completed" + ax, "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            butSave1.Focus();

            // Default name from the current time: abbreviated month, day and year, then hour and
            // minute joined by a hyphen and AM or PM, followed by the dialog's default extension.
            saveFileDialog1.FileName = DateTime.Now.ToString("Cal MMM-d-yyyy h-mm tt.") + saveFileDialog1.DefaultExt;
            DialogResult            dr = saveFileDialog1.ShowDialog();
            if (dr != System.Windows.Forms.DialogResult.OK)
                return;

            frmMain.AppData.OptiCal.strCalLogFile = saveFileDialog1.FileName;
            WriteUserLog(frmMain.AppData.OptiCal.strCalLogFile, strLogLines);
            frmMain.AppData.Write();
        }

        /// <summary>
        /// Runs the fits and stops with a warning if they report failure. Otherwise it shows the
        /// wait cursor and defers building the report by 2000 ms to the timer tick.
        /// </summary>
        private void butCreateLog_Click(object sender, EventArgs e)
        {
            // Need some calibration reading to generate regression file.

            if (PerformRegressions() == true)
            {
                System.Windows.Forms.MessageBox.Show("There was an error during regression calculation", "Calibration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                butSave5.Focus();
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            delay(2000);
        }

        /// <summary>
        /// Asks for a comment and appends a measurement row to the last saved report;
        /// WriteUserMeasurement refuses when that file does not exist.
        /// </summary>
        private void butAddLog_Click(object sender, EventArgs e)
        {
            string              strComment = Prompt.ShowDialog("Comment", "Add Measurement");
            WriteUserMeasurement(frmMain.AppData.OptiCal.strCalLogFile, strComment);
        }

        /// <summary>
        /// Puts focus on the blank button when the form first appears, which starts the save
        /// sequence.
        /// </summary>
        private void frmMasterGauge_Shown(object sender, EventArgs e)
        {
            butSave1.Focus();
        }

        /// <summary>
        /// Pearson correlation coefficient over the first min(Xs.Length, Ys.Length) pairs, computed
        /// from running sums with population moments. For example X 0,1,2,3 and Y 0,2,4,6 give
        /// covariance 2.5 and standard deviations sqrt(1.25) and sqrt(5), so r = 2.5 / 2.5 = 1.
        /// </summary>
        public static double CorrelationR(double[] Xs, double[] Ys)
        {

            double sumX = 0, sumX2 = 0, sumY = 0, sumY2 = 0, sumXY = 0;

            int    count = Xs.Length < Ys.Length ? Xs.Length : Ys.Length;

            for (int i = 0; i < count; ++i)
            {

                double x = Xs[i], y = Ys[i];

                sumX += x; sumX2 += x * x;

                sumY += y; sumY2 += y * y;

                sumXY += x * y;

            }

            // Standard deviation as the square root of the mean of squares minus the squared mean.
            // A constant series gives 0 here, and empty input gives a zero count, so the result
            // becomes NaN or infinity.
            double stdX = Math.Sqrt(sumX2 / count - sumX * sumX / count / count);

            double stdY = Math.Sqrt(sumY2 / count - sumY * sumY / count / count);

            double covariance = (sumXY / count - sumX * sumY / count / count);

            return covariance / stdX / stdY;
        }
    }
}
