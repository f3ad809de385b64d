/*
 * Runs a two-point oxygen calibration for several connected devices at once, with one grid row per
 * live device. The constructor fills the grid from each device's stored calibration, and the user
 * or a live feed through SetCurrentTauValue supplies current Tau readings. Calculate turns each
 * row's two Tau values and the two shared O2 points into a slope and offset by regression.
 * Download writes those values to every enabled device, reads them back until they match, then
 * commits them to flash. Rows and devices are paired only by position, so every loop over
 * DeviceList must skip file-viewing devices in the same order.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;

namespace NeoFoxViewer
{
    public partial class frmCalibrateMulti : Form
    {
        /// <summary>
        /// Added to a Celsius temperature to get Kelvin; for example, a temperature of 0 °C becomes
        /// 273.15 K.
        /// </summary>
        private const double KelvinOffset = 273.15;
        /// <summary>
        /// Prefix of the notes string written to each device. The verify step rebuilds the same
        /// string, so both steps must use this constant.
        /// </summary>
        private const string strConstNote = "Multi-Device Calibration ";

        /// <summary>
        /// Set only when Download finishes with every device programmed; the Exit button asks for
        /// confirmation while it is false.
        /// </summary>
        private bool bCalibrationComplete;
        /// <summary>
        /// When true, the form calculates and downloads on Load without the confirmation prompt,
        /// then closes itself.
        /// </summary>
        private bool bSilent;
        /// <summary>
        /// Shares the caller's list rather than holding a private copy of it; Download walks it in
        /// the same order that ResetDataSource used to build the rows.
        /// </summary>
        private ArrayList DeviceList;

        private ArrayList ListOfGroups = new ArrayList();
        /// <summary>
        /// Scratch output of the regression. AddChartData clears these lists on each call, so they
        /// hold only the most recent device's fit.
        /// </summary>
        private ArrayList TwoPointConstantsLinear = new ArrayList();
        private ArrayList TwoPointConstantsQuadratic = new ArrayList();

        /// <summary>
        /// The grid is filled here, before Load, so in silent mode it already holds each device's
        /// stored taus when Calculate runs.
        /// </summary>
        public frmCalibrateMulti(ref ArrayList Devices, bool bSil)
        {
            InitializeComponent();
            DeviceList = Devices;
            bSilent = bSil;
            ResetDataSource(ref DeviceList);
        }

        private void frmCalibrate_Load(object sender, EventArgs e)
        {
            Icon = frmMain.GetCompanyIcon();
            // Silent mode runs the whole flow without user input: fit the constants, program the
            // devices, then close. Failure messages from Download can still appear.
            if (bSilent)
            {
                Calculate();
                Download();
                Close();
            }
        }

        private void frmCalibrate_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Counts the devices that have a live connection across all displays. This sets how many
        /// grid rows exist, so it must skip the same devices that ResetDataSource and Download
        /// skip.
        /// </summary>
        private int GetDeviceCount(ref ArrayList dList)
        {
            int count = 0;
            foreach (DeviceDisplay display in dList)
            {
                foreach (frmDevice device in display.formDevice)
                {
                    if (!device.ChartSupport.DevInterface.ForFileViewing)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Makes a grid column a drop-down list of an enum's values, showing each name with
        /// underscores turned into spaces. An empty key leaves the list unkeyed. A type that is not
        /// an enum gives an empty list.
        /// </summary>
        public static void ToValueList(Infragistics.Win.UltraWinGrid.UltraGridColumn cl, string vlKey, Type t)
        {
            Infragistics.Win.ValueList valueList = new Infragistics.Win.ValueList();
            if (vlKey != string.Empty)
            {
                valueList.Key = vlKey;
            }
            if (t.IsEnum)
            {
                string[] names = Enum.GetNames(t);
                Array values = Enum.GetValues(t);
                int index = 0;
                foreach (string name in names)
                {
                    // Names and values come back from the enum in the same order, so a shared
                    // index pairs them.
                    valueList.ValueListItems.Add(values.GetValue(index++), name.Replace("_", " "));
                }
            }
            cl.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            cl.ValueList = valueList;
        }

        /// <summary>
        /// Turns the SensorType column into a drop-down of the sensor types, so the user can only
        /// pick a valid value.
        /// </summary>
        private void gridMulti_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGridColumn column = e.Layout.Bands[0].Columns["SensorType"];
            ToValueList(column, "sensor_list", typeof(DeviceInterface.CalSensor));
        }

        /// <summary>
        /// Rebuilds the grid from the devices. There is one root row, and its "MultiPoint" child
        /// rows hold one row per live device. The approximation coefficients are restored from
        /// application data first.
        /// </summary>
        private void ResetDataSource(ref ArrayList dList)
        {
            numZeroCalA.Value = frmMain.AppData.OptiCal2.ZeroPredictCalA;
            numZeroCalB.Value = frmMain.AppData.OptiCal2.ZeroPredictCalB;
            numZeroCalC.Value = frmMain.AppData.OptiCal2.ZeroPredictCalC;

            multiDataSource.Rows.Clear();
            // The single root row has to exist even with no devices, because every other method
            // reads Rows[0] directly.
            multiDataSource.Rows.SetCount(1);

            if (dList == null)
                return;

            int deviceCount = GetDeviceCount(ref dList);
            if (deviceCount == 0)
                return;

            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");
            rows.SetCount(deviceCount);

            int index = 0;
            foreach (DeviceDisplay display in dList)
            {
                foreach (frmDevice device in display.formDevice)
                {
                    if (device.ChartSupport.DevInterface.ForFileViewing)
                        continue;

                    try
                    {
                        DeviceInterface dev = device.ChartSupport.DevInterface;
                        // The two O2 points are shared by all devices, so they are taken only from
                        // the first live device.
                        if (index == 0)
                        {
                            numTwoPt_O2_0.Value = (double)dev.NEOFOX_CAL_2PT_O2_0;
                            numTwoPt_O2_1.Value = (double)dev.NEOFOX_CAL_2PT_O2_1;
                        }
                        rows[index]["Enabled"] = true;
                        rows[index]["DeviceName"] = dev.GetDeviceDescription();
                        // The live Tau starts at zero. It is filled later by SetCurrentTauValue.
                        rows[index]["Tau"] = 0d;
                        rows[index]["TauO20"] = (double)dev.NEOFOX_CAL_2PT_TAU_0;
                        rows[index]["TauO21"] = (double)dev.NEOFOX_CAL_2PT_TAU_1;
                        rows[index]["m"] = (double)dev.NEOFOX_CAL_2PT_SLOPE;
                        rows[index]["b"] = (double)dev.NEOFOX_CAL_2PT_OFFSET;
                        rows[index]["SensorType"] = (double)(int)dev.NEOFOX_CAL_SENSOR_TYPE;
                    }
                    catch (Exception ex)
                    {
                        // A device whose stored values cannot be read stays in the grid but is
                        // unticked, so Download skips it.
                        rows[index]["Enabled"] = false;
                        frmMain.CheckAndLogException(ex, "ResetDataSource Exception\r\n\r\n" + ex.ToString());
                    }
                    // The index moves forward even after a failure, so each later device keeps its
                    // own row.
                    index++;
                }
            }
        }

        /// <summary>
        /// Saves the three approximation coefficients so they are restored the next time the form
        /// opens.
        /// </summary>
        private void frmCalibrate_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmMain.AppData.OptiCal2.ZeroPredictCalA = (double)numZeroCalA.Value;
            frmMain.AppData.OptiCal2.ZeroPredictCalB = (double)numZeroCalB.Value;
            frmMain.AppData.OptiCal2.ZeroPredictCalC = (double)numZeroCalC.Value;
        }

        /// <summary>
        /// Gives the current date in the current culture's short format. The write and verify steps
        /// both call it and compare its result as a string.
        /// </summary>
        private string ResolveDateString()
        {
            return DateTime.Now.ToShortDateString();
        }

        private void buttonDownload_Clickhandler(object sender, EventArgs e)
        {
            Download();
        }

        /// <summary>
        /// Recomputes the slope and offset before anything is written, so the devices receive
        /// values that match the current inputs, even if Calculate was not pressed.
        /// </summary>
        private void Download()
        {
            ComputeAllConstants();

            if (!bSilent)
            {
                DialogResult result = MessageBox.Show("Are you sure?\r\n\r\nThis will replace all devices sensor calibration information", "Download Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                    return;
            }

            // Rows are read by position: the n-th live device in DeviceList gets rows[n].
            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");

            if (!bSilent)
                UseWaitCursor = true;

            bool anyFailed = false;
            int index = 0;
            foreach (DeviceDisplay display in DeviceList)
            {
                foreach (frmDevice device in display.formDevice)
                {
                    if (device.ChartSupport.DevInterface.ForFileViewing)
                        continue;

                    string deviceName = device.ChartSupport.DevInterface.GetDeviceDescription();
                    txtDeviceProg.Text = "Programming Device " + deviceName + "...";
                    txtDeviceProg.Visible = true;
                    // Refresh draws the label at once, because the UI thread stays busy for the
                    // whole download.
                    txtDeviceProg.Refresh();
                    try
                    {
                        if (!DeviceDownload(ref device.ChartSupport.DevInterface, rows[index], deviceName))
                            anyFailed = true;
                    }
                    catch
                    {
                        MessageBox.Show("A fatal error occurred while downloading to device " + deviceName, "Download", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        anyFailed = true;
                    }
                    index++;
                }
            }

            if (!bSilent)
                UseWaitCursor = false;

            txtDeviceProg.Visible = false;

            // This message is shown even in silent mode, and bCalibrationComplete stays false.
            if (anyFailed)
            {
                MessageBox.Show("Not all devices were successfully programmed", "Download", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (!bSilent)
                MessageBox.Show("All devices were successfully programmed", "Download", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            bCalibrationComplete = true;
        }

        /// <summary>
        /// Sends every calibration parameter in the row to the device, with the O2 points taken
        /// from the shared editors. Doubles are narrowed to float, as the device stores them. It
        /// always returns true; the caller confirms success by reading back.
        /// </summary>
        private bool DeviceWriteCalData(ref DeviceInterface Dev, UltraDataRow dr)
        {
            // Frame skipping is set before the writes start, so readings taken during
            // recalibration are ignored.
            Dev._firstDataFrameAfterRecalibration = DeviceInterface.FRAMES_TO_SKIP;
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_DATE, ResolveDateString(), false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_NOTES, strConstNote + ResolveDateString(), false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_METHOD, DeviceInterface.CalMethod.TWO_POINT, false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_SENSOR_TYPE, (DeviceInterface.CalSensor)(int)dr["SensorType"], false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_0, (float)(double)numTwoPt_O2_0.Value, false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_1, (float)(double)numTwoPt_O2_1.Value, false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_TAU_0, (float)(double)dr["TauO20"], false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_TAU_1, (float)(double)dr["TauO21"], false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_SLOPE, (float)(double)dr["m"], false);
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_OFFSET, (float)(double)dr["b"], false);
            // The sensor autoset parameter is written only when it differs from the chosen sensor
            // type, which avoids an extra write.
            if ((int)Dev.NEOFOX_SENSOR_AUTOSET != (int)dr["SensorType"])
            {
                Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_SENSOR_AUTOSET, (DeviceInterface.SensorAutoSet)(int)dr["SensorType"], false);
            }
            Dev._firstDataFrameAfterRecalibration = 15;
            return true;
        }

        /// <summary>
        /// Reads each value back and returns the first mismatch as "NAME = expected value", or null
        /// when all match. Expected doubles are cast to float before comparing, so the value
        /// matches the float that was written; for example, 20.9 becomes 20.9f on both sides.
        /// </summary>
        private string DeviceVerifyCalData(ref DeviceInterface Dev, UltraDataRow dr)
        {
            // The date check fails if the day changes between the write and the verify, because
            // both dates come from ResolveDateString.
            if (Dev.NEOFOX_CAL_DATE != ResolveDateString())
                return "CAL_DATE = " + ResolveDateString();
            if (Dev.NEOFOX_CAL_NOTES != strConstNote + ResolveDateString())
                return "CAL_NOTES = " + strConstNote + ResolveDateString();
            if (Dev.NEOFOX_CAL_METHOD != DeviceInterface.CalMethod.TWO_POINT)
                return "CAL_METHOD = " + DeviceInterface.CalMethod.TWO_POINT.ToString();
            if ((int)Dev.NEOFOX_CAL_SENSOR_TYPE != (int)dr["SensorType"])
                return "CAL_SENSOR_TYPE = " + dr["SensorType"].ToString();
            if (Dev.NEOFOX_CAL_2PT_O2_0 != (float)(double)numTwoPt_O2_0.Value)
                return "2PT_O2_0 = " + numTwoPt_O2_0.Value.ToString();
            if (Dev.NEOFOX_CAL_2PT_O2_1 != (float)(double)numTwoPt_O2_1.Value)
                return "2PT_O2_1 = " + numTwoPt_O2_1.Value.ToString();
            if (Dev.NEOFOX_CAL_2PT_TAU_0 != (float)(double)dr["TauO20"])
                return "2PT_TAU_0 = " + dr["TauO20"].ToString();
            if (Dev.NEOFOX_CAL_2PT_TAU_1 != (float)(double)dr["TauO21"])
                return "2PT_TAU_1 = " + dr["TauO21"].ToString();
            if (Dev.NEOFOX_CAL_2PT_SLOPE != (float)(double)dr["m"])
                return "2PT_SLOPE = " + dr["m"].ToString();
            if (Dev.NEOFOX_CAL_2PT_OFFSET != (float)(double)dr["b"])
                return "2PT_OFFSET = " + dr["b"].ToString();
            if ((int)Dev.NEOFOX_SENSOR_AUTOSET != (int)dr["SensorType"])
                return "SENSOR_AUTOSET = " + dr["SensorType"].ToString();
            return null;
        }

        /// <summary>
        /// Programs one device and confirms it. A row that is not enabled counts as success without
        /// touching the device. Returns false when the user gives up after a failed read-back, or
        /// when there is no live connection.
        /// </summary>
        private bool DeviceDownload(ref DeviceInterface Dev, UltraDataRow dr, string strDev)
        {
            if (!(bool)dr["Enabled"])
                return true;

            if (Dev.ForFileViewing)
            {
                MessageBox.Show("There is no device connected for downloading\n\nSelect an active connection and try again", "Download", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            DeviceWriteCalData(ref Dev, dr);

            // The first failed read-back rewrites the values silently; each later failure asks the
            // user whether to retry. For example, attempts is 0 on the first failure, so the
            // values are rewritten and attempts becomes 1; a second failure shows the Retry/Cancel
            // prompt.
            bool verified = false;
            int attempts = 0;
            while (true)
            {
                Dev._firstDataFrameAfterRecalibration = DeviceInterface.FRAMES_TO_SKIP;
                // Waits about 2.5 seconds (25 × 100 ms) before reading back, pumping messages so
                // the window keeps painting and device updates can come in.
                for (int i = 0; i < 25; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                string error = DeviceVerifyCalData(ref Dev, dr);
                if (error == null)
                {
                    verified = true;
                    break;
                }

                if (attempts > 0)
                {
                    if (MessageBox.Show("Calibration download failed for device " + strDev + "\n\nUnable to write new values to unit.\nError Code: " + error + "\n\nTry Again?", "Download Calibration Settings", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                        break;
                }
                attempts++;
                DeviceWriteCalData(ref Dev, dr);
            }

            if (!verified)
            {
                if (!bSilent)
                    Cursor.Current = Cursors.Default;
                return false;
            }

            // Flash is committed only after every value has been verified, so a failed download
            // leaves the flash as it was.
            Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_FLASH_WRITE, DeviceInterface.EnabledType.Enabled, false);
            Dev._firstDataFrameAfterRecalibration = DeviceInterface.FRAMES_TO_SKIP;
            return true;
        }

        /// <summary>
        /// Handler for the "Exit" button. It closes the form, asking first if no download has
        /// succeeded yet.
        /// </summary>
        private void buttonOk_ClickHandler(object sender, EventArgs e)
        {
            if (!bCalibrationComplete)
            {
                DialogResult result = MessageBox.Show("Are you sure?\r\n\r\nThe calibration was not saved or downloaded", "Exit Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                    return;
            }
            Close();
        }

        /// <summary>
        /// For each series, fits and optionally plots the points against the tau at 0 % O2. Only
        /// points with non-zero tau and non-negative O2 are used; each one becomes x = O2, y = tau0
        /// / tau. LinearOrQuadratic 1 selects the linear fit for the plotted curve. Any other value
        /// selects the quadratic.
        /// </summary>
        private void AddChartData(ref DravoTec.WinForms.Chart chart, int LinearOrQuadratic, ref ArrayList listSeries, ref ArrayList listLinear, ref ArrayList listQuadratic, bool DoRegression, bool TransposeAxis)
        {
            listLinear.Clear();
            listQuadratic.Clear();

            double tempKelvin = KelvinOffset;
            for (int series = 0; series < listSeries.Count; series++)
            {
                ArrayList data = (ArrayList)listSeries[series];
                double o2, tau;

                // tau0 comes from the last point whose O2 is exactly 0. A series with no such
                // point has no reference, so it is skipped and adds no constants.
                double tau0 = double.NaN;
                foreach (TempO2Tau point in data)
                {
                    if (point.O2 == 0d)
                        tau0 = point.Tau;
                }

                if (double.IsNaN(tau0))
                    continue;

                int pointCount = 0;
                foreach (TempO2Tau point in data)
                {
                    o2 = point.O2;
                    tau = point.Tau;
                    if (tau != 0d && o2 >= 0d)
                    {
                        // The Kelvin temperature kept with the constants is the one from the last
                        // point used.
                        tempKelvin = point.TempKelvin;
                        if (chart != null)
                        {
                            chart.Data.X[series, pointCount] = o2;
                            chart.Data.Y[series, pointCount] = tau0 / tau;
                        }
                        pointCount++;
                    }
                }

                // Both constants start at zero and carry tau0, so even when the regression changes
                // nothing, an entry is still well formed.
                TempCurveConstant linear = new TempCurveConstant(tempKelvin, 0d, 0d, 0d, tau0);
                TempCurveConstant quadratic = new TempCurveConstant(tempKelvin, 0d, 0d, 0d, tau0);
                // The constants are added to the output lists only when a regression runs. A
                // caller that needs results must pass DoRegression as true, or the lists stay
                // empty.
                if (DoRegression)
                {
                    PerformAllMultiRegressions(ref data, tau0, pointCount, ref linear, ref quadratic, TransposeAxis);
                    listLinear.Add(linear);
                    listQuadratic.Add(quadratic);
                }

                // With axes transposed, the fitted curve is drawn as a second set of series,
                // placed after the data series in the chart.
                if (TransposeAxis)
                {
                    double offset, slope, squared;
                    if (LinearOrQuadratic == 1)
                    {
                        squared = 0d;
                        slope = linear.slope;
                        offset = linear.offset;
                    }
                    else
                    {
                        squared = quadratic.squared;
                        slope = quadratic.slope;
                        offset = quadratic.offset;
                    }

                    pointCount = 0;
                    foreach (TempO2Tau point in data)
                    {
                        o2 = point.O2;
                        tau = point.Tau;
                        if (tau != 0d && o2 >= 0d)
                        {
                            if (chart != null)
                            {
                                chart.Data.X[listSeries.Count + series, pointCount] = o2;
                                chart.Data.Y[listSeries.Count + series, pointCount] = offset + o2 * slope + o2 * o2 * squared;
                            }
                            pointCount++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns TwoPoint rows into points, converting Celsius to Kelvin and dropping any with
        /// negative oxygen. It then fits them as one series with the axes not transposed, so O2 is
        /// fitted as a function of tau0 / tau.
        /// </summary>
        private void ShowTwoPointDataOnGraph(ref UltraDataRowsCollection DataRows, DravoTec.WinForms.Chart chart, ref ArrayList listLinear, ref ArrayList listQuadratic, bool DoRegression)
        {
            ArrayList points = new ArrayList();
            for (int i = 0; i < DataRows.Count; i++)
            {
                UltraDataRow row = DataRows[i];
                double oxygen = (double)row["Oxygen"];
                double tau = (double)row["Tau"];
                double tempKelvin = (double)row["Temp (C)"] + KelvinOffset;
                if (oxygen >= 0d)
                {
                    points.Add(new TempO2Tau(tempKelvin, oxygen, tau));
                }
            }

            // With no usable points, nothing is fitted and the output lists keep their earlier
            // contents.
            if (points.Count == 0)
                return;

            ArrayList series = new ArrayList();
            series.Add(points);
            AddChartData(ref chart, 1, ref series, ref listLinear, ref listQuadratic, DoRegression, false);
        }

        /// <summary>
        /// Inverts y = mX·x + bX into x = mY·y + bY. For example, mX = 20.9 and bX = -20.9 give mY
        /// ≈ 0.0478 and bY = 1. A zero slope cannot be inverted, so both outputs become 0.
        /// </summary>
        private void TransposeLinearEquation(double mX, double bX, out double mY, out double bY)
        {
            if (mX == 0d)
            {
                mY = 0d;
                bY = 0d;
                return;
            }
            mY = 1d / mX;
            bY = -bX / mX;
        }

        /// <summary>
        /// Runs the first-order and second-order fits on the same points, filling the linear and
        /// quadratic constants.
        /// </summary>
        private void PerformAllMultiRegressions(ref ArrayList DataTempO2Tau, double Tau0, int cntPoints, ref TempCurveConstant tcLinear, ref TempCurveConstant tcQuadratic, bool TransposeAxis)
        {
            PerformMultiRegression(ref DataTempO2Tau, 1, Tau0, cntPoints, ref tcLinear, TransposeAxis);
            PerformMultiRegression(ref DataTempO2Tau, 2, Tau0, cntPoints, ref tcQuadratic, TransposeAxis);
        }

        /// <summary>
        /// Least-squares fit of order 1 or 2 with equal weights. The design matrix row k holds
        /// xValue to the power k, and row 0 is all ones. cntPoints must equal the number of points
        /// that pass the tau and O2 filter, because the arrays are sized from it. Exceptions are
        /// logged and make the method return false.
        /// </summary>
        private bool PerformMultiRegression(ref ArrayList DataTempO2Tau, int PolyOrder, double Tau0, int cntPoints, ref TempCurveConstant cData, bool TransposeAxis)
        {
            try
            {
                if (PolyOrder < 1 || PolyOrder > 2)
                    return false;

                Statistics.LinearRegression regression = new Statistics.LinearRegression();
                double[] y = new double[cntPoints];
                double[] weights = new double[cntPoints];
                for (int i = 0; i < cntPoints; i++)
                    weights[i] = 1d;

                double[,] x = new double[PolyOrder + 1, cntPoints];
                int row = 0;
                foreach (TempO2Tau point in DataTempO2Tau)
                {
                    double o2 = point.O2;
                    double tau = point.Tau;
                    if (tau != 0d && o2 >= 0d)
                    {
                        double xValue;
                        // Without transposing, O2 is the dependent value and tau0 / tau is the
                        // input. Transposing swaps the two.
                        if (TransposeAxis)
                        {
                            y[row] = Tau0 / tau;
                            xValue = o2;
                        }
                        else
                        {
                            y[row] = o2;
                            xValue = Tau0 / tau;
                        }
                        x[0, row] = 1d;
                        double power = xValue;
                        for (int order = 1; order <= PolyOrder; order++)
                        {
                            x[order, row] = power;
                            power *= xValue;
                        }
                        row++;
                    }
                }

                // The fit runs only with at least two points, because y.Length must be above 1.
                // With fewer, regression.C is left to the library's default and cData is changed
                // only if that default is not null.
                if (x.Length > 1 && y.Length > 1 && weights.Length > 1)
                    regression.Regress(y, x, weights);

                if (regression.C != null)
                {
                    // The coefficients come back in order of power: the constant first, then the
                    // linear term, then the squared term when the fit is second order.
                    cData.offset = regression.C[0];
                    cData.slope = regression.C[1];
                    if (regression.C.Length >= 3)
                        cData.squared = regression.C[2];
                }
            }
            catch (Exception ex)
            {
                string message = "PerformMultiRegression Exception\r\n\r\n" + ex.ToString();
                frmMain.CheckAndLogException(ex, message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies each device's live Tau into its O2 #1 tau, which is what "Use Current Tau for
        /// Point #1" does.
        /// </summary>
        private void butUseTau0_Click(object sender, EventArgs e)
        {
            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");
            foreach (UltraDataRow row in rows)
            {
                row["TauO20"] = row["Tau"];
            }
        }

        private void butUseTau1_Click(object sender, EventArgs e)
        {
            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");
            foreach (UltraDataRow row in rows)
            {
                row["TauO21"] = row["Tau"];
            }
        }

        /// <summary>
        /// Commits any pending edits first, so values still being typed are included. Then it fits
        /// each device's row in turn, writing its m and b.
        /// </summary>
        private void ComputeAllConstants()
        {
            EndAllEdits();
            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");
            foreach (UltraDataRow row in rows)
            {
                SetupTwoPointGrid(row, (string)row["DeviceName"]);
            }
        }

        /// <summary>
        /// Uses the shared "TwoPoint" band as scratch space. It holds two rows with the shared O2
        /// points and this device's two taus, and the fit result goes back into the device row. For
        /// example, O2 of 0 and 20.9 with taus 40 and 20 give x of 1 and 2, so m = 20.9 and b =
        /// -20.9.
        /// </summary>
        private void SetupTwoPointGrid(UltraDataRow dr, string strDev)
        {
            if (multiDataSource.Rows.Count == 0)
                return;

            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("TwoPoint");
            if (rows == null)
                return;

            if (rows.Count != 2)
            {
                rows.Clear();
                rows.SetCount(2);
            }

            // A temperature of 0 °C is used for both points. Only the Kelvin value stored with the
            // constants depends on it.
            rows[0]["Temp (C)"] = 0d;
            rows[1]["Temp (C)"] = 0d;
            rows[0]["Oxygen"] = (double)numTwoPt_O2_0.Value;
            rows[1]["Oxygen"] = (double)numTwoPt_O2_1.Value;
            rows[0]["Tau"] = (double)dr["TauO20"];
            rows[1]["Tau"] = (double)dr["TauO21"];

            ShowTwoPointDataOnGraph(ref rows, null, ref TwoPointConstantsLinear, ref TwoPointConstantsQuadratic, true);

            // When neither O2 point is exactly 0, no tau0 is found and no constants are added, so
            // m and b are set to zero.
            if (TwoPointConstantsLinear.Count <= 0)
            {
                dr["m"] = 0d;
                dr["b"] = 0d;
                return;
            }

            TempCurveConstant constant = (TempCurveConstant)TwoPointConstantsLinear[0];
            dr["m"] = constant.slope;
            dr["b"] = constant.offset;
        }

        /// <summary>
        /// Pushes text still being edited in the O2 editors and the grid into their values. Without
        /// this, the last typed value could be left out of the calculation.
        /// </summary>
        private void EndAllEdits()
        {
            numTwoPt_O2_0.Editor.ExitEditMode(true, true);
            numTwoPt_O2_1.Editor.ExitEditMode(true, true);
            gridMulti.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
        }

        private void Calculate()
        {
            ComputeAllConstants();
        }

        private void butCalculate_Click(object sender, EventArgs e)
        {
            Calculate();
        }

        /// <summary>
        /// Fits the values in dblData as a polynomial in temperature, of order 1 or 2. It needs at
        /// least two values and arrays of equal length. cData is cleared first, so any early return
        /// leaves it all zeros.
        /// </summary>
        private bool ConstantRegression(ref double[] dblTemperature, ref double[] dblData, ref FinalConstant cData, int PolyOrder)
        {
            try
            {
                cData.Clear();
                if (PolyOrder < 1 || PolyOrder > 2)
                    return false;

                Statistics.LinearRegression regression = new Statistics.LinearRegression();
                int count = dblData.Length;
                if (count <= 1)
                    return false;
                if (count != dblTemperature.Length)
                    return false;

                double[] y = new double[count];
                double[] weights = new double[count];
                for (int i = 0; i < count; i++)
                    weights[i] = 1d;

                double[,] x = new double[PolyOrder + 1, count];
                for (int i = 0; i < count; i++)
                {
                    y[i] = dblData[i];
                    x[0, i] = 1d;
                    double temperature = dblTemperature[i];
                    double power = temperature;
                    for (int order = 1; order <= PolyOrder; order++)
                    {
                        x[order, i] = power;
                        power *= temperature;
                    }
                }

                if (x.Length > 1 && y.Length > 1 && weights.Length > 1)
                    regression.Regress(y, x, weights);

                if (regression.C != null)
                {
                    cData.offset = regression.C[0];
                    cData.slope = regression.C[1];
                    if (regression.C.Length >= 3)
                        cData.squared = regression.C[2];
                }
            }
            catch (Exception ex)
            {
                string message = "ConstantRegression Exception\r\n\r\n" + ex.ToString();
                frmMain.CheckAndLogException(ex, message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Receives a device's live tau. Devices are matched by description text, so only the first
        /// row with that name is updated.
        /// </summary>
        public void SetCurrentTauValue(string strDev, double boardTau)
        {
            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");
            foreach (UltraDataRow row in rows)
            {
                if ((string)row["DeviceName"] == strDev)
                {
                    row["Tau"] = boardTau;
                    return;
                }
            }
        }

        /// <summary>
        /// Estimates each device's 0 % tau from its O2 #2 tau using a·τ² + b·τ + c. For example, a
        /// = 0, b = 1.5, c = 2 and τ = 20 give 32. If all three coefficients are zero the method
        /// does nothing, so the grid is not filled with zeros.
        /// </summary>
        public void DoApproximate()
        {
            double a = (double)numZeroCalA.Value;
            double b = (double)numZeroCalB.Value;
            double c = (double)numZeroCalC.Value;
            if (a == 0d && b == 0d && c == 0d)
                return;

            UltraDataRowsCollection rows = multiDataSource.Rows[0].GetChildRows("MultiPoint");
            foreach (UltraDataRow row in rows)
            {
                double tau = (double)row["TauO21"];
                row["TauO20"] = a * tau * tau + b * tau + c;
            }
        }

        private void butApproximate_Click(object sender, EventArgs e)
        {
            DoApproximate();
        }

        /// <summary>
        /// One calibration point: a temperature in Kelvin, an O2 value and the tau measured there.
        /// </summary>
        public class TempO2Tau
        {
            public double TempKelvin;
            public double O2;
            public double Tau;

            public TempO2Tau(double tempKelvin, double o2, double tau)
            {
                TempKelvin = tempKelvin;
                O2 = o2;
                Tau = tau;
            }
        }

        /// <summary>
        /// Polynomial coefficients filled by ConstantRegression. Clear resets all three to zero so
        /// a failed fit leaves no stale values.
        /// </summary>
        public class FinalConstant
        {
            public double offset;
            public double slope;
            public double squared;

            public FinalConstant()
            {
                Clear();
            }

            public void Clear()
            {
                offset = 0d;
                slope = 0d;
                squared = 0d;
            }
        }

        /// <summary>
        /// Result of one tau-ratio fit, kept together with the temperature and the tau0 reference
        /// it was computed from.
        /// </summary>
        public class TempCurveConstant
        {
            public double TempKelvin;
            public double offset;
            public double slope;
            public double squared;
            public double tau0;

            public TempCurveConstant(double tempKelvin, double aOffset, double bSlope, double cSquared, double tTau0)
            {
                TempKelvin = tempKelvin;
                offset = aOffset;
                slope = bSlope;
                squared = cSquared;
                tau0 = tTau0;
            }

            public void Clear()
            {
                TempKelvin = 0d;
                offset = 0d;
                slope = 0d;
                squared = 0d;
                tau0 = 0d;
            }
        }
    }
}
