/*
 * Moves oxygen-sensor calibration values between the device object `Dev` and row 0 of
 * `multiDataSource`, and draws grouped multi-point calibration data with fitted curves. At load
 * `CalLoad` may reset the two-point O2 references. At show `ReadNeoFoxData` copies device
 * properties into row 0 and into the `_...buffer` fields, which the display setup then reads. The
 * download handler commits the editors, copies the UI into row 0 with `SaveFormData`, sends each
 * value with `SetParameterValue` and requests a flash write. It then polls the device up to five
 * times, comparing its properties with the buffers and resending on a mismatch. The chart helpers
 * lay out one scatter series per group followed by one fit-line series per group, sharing colors
 * by index.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using System.Threading;

namespace NeoFoxViewer
{
  public partial class frmCalibrate : Form
  {
    #region Private Data
    
    private ArrayList ListOfGroups = new ArrayList();
    /// <summary>
    /// Result lists of the kind `AddChartData` clears and refills with one `TempCurveConstant` per
    /// group that has a zero-oxygen baseline; the Transpose lists pair with the transposed-axis
    /// pass.
    /// </summary>
    private ArrayList MultiPointConstantsLinear = new ArrayList();
    private ArrayList MultiPointConstantsQuadratic = new ArrayList();
    private ArrayList MultiPointConstantsLinearTranspose = new ArrayList();
    private ArrayList MultiPointConstantsQuadraticTranspose = new ArrayList();
    private ArrayList TwoPointConstantsLinear = new ArrayList();
    private ArrayList TwoPointConstantsQuadratic = new ArrayList();

    /// <summary>
    /// Filled by `SetupConstants` from row 0: the letter in the column name (T, C, B, A) picks the
    /// constant, and digits 0, 1, 2 go to squared, slope and offset.
    /// </summary>
    private FinalConstant ConstantTau0 = new FinalConstant();
    private FinalConstant ConstantC_Offset = new FinalConstant();
    private FinalConstant ConstantB_Slope = new FinalConstant();
    private FinalConstant ConstantA_Squared = new FinalConstant();
    #endregion

    #region Constructor
    /// <summary>
    /// `ResetDataSource` must run here so that root row 0 and its child rows exist before the Load
    /// and Shown handlers index `Rows[0]`.
    /// </summary>
    public frmCalibrate(ref DeviceInterface dev)
    {
      InitializeComponent();

      Dev = dev;

      ResetDataSource();      
    }
    #endregion

    #region EventHandlers
    /// <summary>
    /// Load runs before Shown, so default O2 values written to `Dev` by `CalLoad` are what
    /// `ReadNeoFoxData` later copies into row 0 and the buffers.
    /// </summary>
    private void frmCalibrate_Load(object sender, EventArgs e)
    {
      Icon = frmMain.GetCompanyIcon();
      CalLoad();

      InitBasicCalData(false);
    }

    /// <summary>
    /// Empties the two-point chart by zeroing its series and point counts before clearing the data.
    /// </summary>
    private void InitBasicCalData(bool FactoryOnly)
    {
      chartTwoPoint.Data.Series = 0;
      chartTwoPoint.Data.Points = 0;
      chartTwoPoint.Data.Clear();
    }

    private void SinglePoint_InitDisplay()
    {
    }

    /// <summary>
    /// Each column is unboxed with a `(double)` cast, so an `InvalidCastException` is thrown if row
    /// 0 holds a null or any boxed type other than `double` there. Row 0 must therefore already be
    /// filled, as `ReadNeoFoxData` does in the Shown handler.
    /// </summary>
    private void SetupConstants()
    {
      ConstantA_Squared.squared = (double)multiDataSource.Rows[0]["MultiPt_A0"];
      ConstantA_Squared.slope = (double)multiDataSource.Rows[0]["MultiPt_A1"];
      ConstantA_Squared.offset = (double)multiDataSource.Rows[0]["MultiPt_A2"];

      ConstantB_Slope.squared = (double)multiDataSource.Rows[0]["MultiPt_B0"];
      ConstantB_Slope.slope = (double)multiDataSource.Rows[0]["MultiPt_B1"];
      ConstantB_Slope.offset = (double)multiDataSource.Rows[0]["MultiPt_B2"];

      ConstantC_Offset.squared = (double)multiDataSource.Rows[0]["MultiPt_C0"];
      ConstantC_Offset.slope = (double)multiDataSource.Rows[0]["MultiPt_C1"];
      ConstantC_Offset.offset = (double)multiDataSource.Rows[0]["MultiPt_C2"];

      ConstantTau0.squared = (double)multiDataSource.Rows[0]["MultiPt_T0"];
      ConstantTau0.slope = (double)multiDataSource.Rows[0]["MultiPt_T1"];
      ConstantTau0.offset = (double)multiDataSource.Rows[0]["MultiPt_T2"];
    }

    /// <summary>
    /// Depends on `ReadNeoFoxData` having run first, since `SetupConstants` reads the multi-point
    /// columns of row 0.
    /// </summary>
    private void MultiPoint_InitDisplay()
    {
      SetupConstants();
      chartMulti.Data.Clear();
    }
    /// <summary>
    /// With a null `Dev` nothing is touched and the data source keeps its previous content.
    /// </summary>
    private void ReadNeoFoxData()
    {
      if (Dev != null)
      {
        // Clear any previous cal data in the datasource; this is needed
        // when reading a NEOFOX template with no cal.
        ResetDataSource();

        // Read the NeoFox
        SetCalDate(Dev.NEOFOX_CAL_DATE);

        multiDataSource.Rows[0]["SerialNumber"] = Dev.NEOFOX_CAL_SERIAL_NUMBER;
        multiDataSource.Rows[0]["Notes"] = Dev.NEOFOX_CAL_NOTES;
        multiDataSource.Rows[0]["CalibrationMethod"] = Dev.NEOFOX_CAL_METHOD;
        multiDataSource.Rows[0]["TemperatureMethod"] = Dev.NEOFOX_CAL_TEMP_SOURCE;
        multiDataSource.Rows[0]["FixedTemperature"] = Dev.NEOFOX_CAL_DEFAULT_TEMP;
        multiDataSource.Rows[0]["SensorType"] = Dev.NEOFOX_CAL_SENSOR_TYPE;
        multiDataSource.Rows[0]["TwoPt_O2_0"] = Dev.NEOFOX_CAL_2PT_O2_0;
        multiDataSource.Rows[0]["TwoPt_O2_1"] = Dev.NEOFOX_CAL_2PT_O2_1;
        multiDataSource.Rows[0]["TwoPt_Tau_0"] = Dev.NEOFOX_CAL_2PT_TAU_0;
        multiDataSource.Rows[0]["TwoPt_Tau_1"] = Dev.NEOFOX_CAL_2PT_TAU_1;
        multiDataSource.Rows[0]["TwoPt_M"] = Dev.NEOFOX_CAL_2PT_SLOPE;
        multiDataSource.Rows[0]["TwoPt_B"] = Dev.NEOFOX_CAL_2PT_OFFSET;
        multiDataSource.Rows[0]["MultiPt_A0"] = Dev.NEOFOX_CAL_MULTI_A0;
        multiDataSource.Rows[0]["MultiPt_A1"] = Dev.NEOFOX_CAL_MULTI_A1;
        multiDataSource.Rows[0]["MultiPt_A2"] = Dev.NEOFOX_CAL_MULTI_A2;
        multiDataSource.Rows[0]["MultiPt_B0"] = Dev.NEOFOX_CAL_MULTI_B0;
        multiDataSource.Rows[0]["MultiPt_B1"] = Dev.NEOFOX_CAL_MULTI_B1;
        multiDataSource.Rows[0]["MultiPt_B2"] = Dev.NEOFOX_CAL_MULTI_B2;
        multiDataSource.Rows[0]["MultiPt_C0"] = Dev.NEOFOX_CAL_MULTI_C0;
        multiDataSource.Rows[0]["MultiPt_C1"] = Dev.NEOFOX_CAL_MULTI_C1;
        multiDataSource.Rows[0]["MultiPt_C2"] = Dev.NEOFOX_CAL_MULTI_C2;
        multiDataSource.Rows[0]["MultiPt_T0"] = Dev.NEOFOX_CAL_MULTI_T0;
        multiDataSource.Rows[0]["MultiPt_T1"] = Dev.NEOFOX_CAL_MULTI_T1;
        multiDataSource.Rows[0]["MultiPt_T2"] = Dev.NEOFOX_CAL_MULTI_T2;
        multiDataSource.Rows[0]["SinglePt_O2"] = Dev.NEOFOX_CAL_1PT_O2;
        multiDataSource.Rows[0]["SinglePt_Tau"] = Dev.NEOFOX_CAL_1PT_TAU;
        multiDataSource.Rows[0]["SinglePt_TempC"] = Dev.NEOFOX_CAL_1PT_TEMPERATURE;

        // The buffers mirror the two-point and single-point values just read. `SaveFormData`
        // writes them back to row 0, and the download loop compares the device against them.
        _twoPointTau_0_buffer = Dev.NEOFOX_CAL_2PT_TAU_0;
        _twoPointTau_1_buffer = Dev.NEOFOX_CAL_2PT_TAU_1;
        _twoPointOxygen_0_buffer = Dev.NEOFOX_CAL_2PT_O2_0;
        _twoPointOxygen_1_buffer = Dev.NEOFOX_CAL_2PT_O2_1;
        _singlePointOxygen_buffer = Dev.NEOFOX_CAL_1PT_O2;
        _singlePointTau_buffer = Dev.NEOFOX_CAL_1PT_TAU;
        _singlePointTemperature = Dev.NEOFOX_CAL_1PT_TEMPERATURE;

      }
    }

    // Cal load is called at form loading
    private void CalLoad()
    {
      //Set calibration default type to two point
      displayChart = chartTwoPoint;

      // A `NEOFOX_CAL_METHOD` of 0 is the only case treated as no calibration set, and only then
      // are the two-point O2 references overwritten.
      bool factoryCalSet = true;

      if (Dev.NEOFOX_CAL_METHOD == 0)
        factoryCalSet = false;

      if (!factoryCalSet)
        SetDefaultO2Values();
    }
    /// <summary>
    /// Assigns the `Dev` properties directly rather than through `SetParameterValue`, then mirrors
    /// them into the editors. The float-to-double cast shows in the editor, e.g. 20.9f becomes
    /// about 20.899999618530273.
    /// </summary>
    private void SetDefaultO2Values()
    {
      Dev.NEOFOX_CAL_2PT_O2_0 = 0;
      Dev.NEOFOX_CAL_2PT_O2_1 = 20.9f;

      numTwoPt_O2_0.Value = (double)Dev.NEOFOX_CAL_2PT_O2_0;
      numTwoPt_O2_1.Value = (double)Dev.NEOFOX_CAL_2PT_O2_1;
    }

    /// <summary>
    /// Two equal references are replaced by the defaults; for example 5 and 5 become 0 and 20.9.
    /// </summary>
    private void CheckO2Values()
    {
      if (Dev.NEOFOX_CAL_2PT_O2_0 == Dev.NEOFOX_CAL_2PT_O2_1)
        SetDefaultO2Values();
    }
    /// <summary>
    /// Clears the two-point chart the same way as `InitBasicCalData`, then rebuilds the two-point
    /// grid.
    /// </summary>
    private void TwoPoint_InitDisplay()
    {
      chartTwoPoint.Data.Series = 0;
      chartTwoPoint.Data.Points = 0;
      chartTwoPoint.Data.Clear();

      SetupTwoPointGrid();
    }
    
    /// <summary>
    /// Compares every pair of rows once (i &lt; j) and returns false at the first repeated Oxygen
    /// value. `object.Equals` compares the boxed values, so two nulls count as a repeat, while a
    /// boxed `int` 21 and a boxed `double` 21.0 do not. Zero or one row returns true; rows with
    /// Oxygen 0, 10, 10 return false at i=1, j=2.
    /// </summary>
    private bool CheckCalData(ref UltraDataRowsCollection DataRows)
    {
      for (int i = 0; i < DataRows.Count; i++)
      {
        for (int j = i + 1; j < DataRows.Count; j++)
        {
          if (Equals(DataRows[i]["Oxygen"], DataRows[j]["Oxygen"]))
            return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Clearing first drops every value from a previous read, so any field the device does not
    /// supply starts empty instead of stale.
    /// </summary>
    private void ResetDataSource()
    {
      multiDataSource.Rows.Clear();

      // Set the correct number of rows on the datasource
      // The datarowscollection count indicates the # of root rows (should be 1 for all this form's purposes)
      multiDataSource.Rows.SetCount(1);

      // Get the rootrow or a list of children associated with a child node 'MultiPoint'
      UltraDataRowsCollection Children = multiDataSource.Rows[0].GetChildRows("MultiPoint");

      // Preallocate the child rows for the multi-point data
      Children.SetCount(400);
    }
    /// <summary>
    /// Nothing is done on closing; the unsaved-changes prompt lives in `buttonOk_ClickHandler`.
    /// </summary>
    private void frmCalibrate_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    /// <summary>
    /// The date is cleared before parsing, so an empty or unparseable string leaves no date instead
    /// of the previous one. `TryParse` uses the current culture.
    /// </summary>
    private void SetCalDate(string strDate)
    {
      calDate.Value = null;
      DateTime dateTime;

      if (DateTime.TryParse(strDate, out dateTime))
      {
        calDate.Value = dateTime;
      }
    }

    /// <summary>
    /// As a side effect the result is also stored in row 0's `CalibrationDate`. An empty string is
    /// returned when the editor holds no `DateTime`, and the short-date format follows the current
    /// culture.
    /// </summary>
    private string ResolveDateString()
    {
      string date = "";

      if ((calDate.Value != null) && (calDate.Value.GetType() == typeof(DateTime)))
      {
        date = ((DateTime)calDate.Value).ToShortDateString();
      }

      multiDataSource.Rows[0]["CalibrationDate"] = date;

      return date;
    }

    /// <summary>
    /// Two-point O2 and tau values come from the buffers rather than from the `numTwoPt_O2`
    /// editors. The constants grid maps rows 0 to 3 to A, B, C, T and columns 1 to 3 to digits 0 to
    /// 2; column 0 is not read.
    /// </summary>
    private void SaveFormData()
    {
      multiDataSource.Rows[0]["SerialNumber"] = txtCalSerialNum.Text;
      multiDataSource.Rows[0]["Notes"] = txtCalNotes.Text;
      multiDataSource.Rows[0]["CalibrationMethod"] = optionCal.Value;
      multiDataSource.Rows[0]["SensorType"] = optionSensorType.Value;
      multiDataSource.Rows[0]["TwoPt_O2_0"] = _twoPointOxygen_0_buffer;
      multiDataSource.Rows[0]["TwoPt_O2_1"] = _twoPointOxygen_1_buffer;
      multiDataSource.Rows[0]["TwoPt_Tau_0"] = _twoPointTau_0_buffer;
      multiDataSource.Rows[0]["TwoPt_Tau_1"] = _twoPointTau_1_buffer;
      multiDataSource.Rows[0]["TwoPt_M"] = numTwoPt_M.Value;
      multiDataSource.Rows[0]["TwoPt_B"] = numTwoPt_B.Value;
      multiDataSource.Rows[0]["MultiPt_A0"] = constantsDataSource.Rows[0][1];
      multiDataSource.Rows[0]["MultiPt_A1"] = constantsDataSource.Rows[0][2];
      multiDataSource.Rows[0]["MultiPt_A2"] = constantsDataSource.Rows[0][3];
      multiDataSource.Rows[0]["MultiPt_B0"] = constantsDataSource.Rows[1][1];
      multiDataSource.Rows[0]["MultiPt_B1"] = constantsDataSource.Rows[1][2];
      multiDataSource.Rows[0]["MultiPt_B2"] = constantsDataSource.Rows[1][3];
      multiDataSource.Rows[0]["MultiPt_C0"] = constantsDataSource.Rows[2][1];
      multiDataSource.Rows[0]["MultiPt_C1"] = constantsDataSource.Rows[2][2];
      multiDataSource.Rows[0]["MultiPt_C2"] = constantsDataSource.Rows[2][3];
      multiDataSource.Rows[0]["MultiPt_T0"] = constantsDataSource.Rows[3][1];
      multiDataSource.Rows[0]["MultiPt_T1"] = constantsDataSource.Rows[3][2];
      multiDataSource.Rows[0]["MultiPt_T2"] = constantsDataSource.Rows[3][3];
      multiDataSource.Rows[0]["SinglePt_O2"] = _singlePointOxygen_buffer;
      multiDataSource.Rows[0]["SinglePt_Tau"] = _singlePointTau_buffer;
      multiDataSource.Rows[0]["SinglePt_TempC"] = _singlePointTemperature;
    }

    /// <summary>
    /// Moving focus onto each editor in turn makes the previously focused one commit its edit
    /// before the values are read.
    /// </summary>
    private void buttonDownload_Clickhandler(object sender, EventArgs e)
    {
      // Move the focus through the editors of the selected tab so pending edits are committed.
      if (tabCal.SelectedTab.Text.CompareTo("Two Point Calibration") == 0)
      {
        numTwoPt_O2_0.Focus();
        numTwoPt_O2_1.Focus();
      }
      else if (tabCal.SelectedTab.Text.CompareTo("Single Point Calibration") == 0)
      {
        numSinglePt_O2.Focus();
        numSinglePt_Tau.Focus();
      }

      // In file-viewing mode only a warning is shown and nothing is sent.
      if (Dev.ForFileViewing)
      {
        MessageBox.Show("There is no device connected for downloading\n\nSelect an active connection and try again", "Download", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
      {
        DialogResult result = MessageBox.Show("Are you sure?\r\n\r\nThis will replace the device's sensor calibration information", "Download Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (result == DialogResult.No)
          return;

        Cursor.Current = Cursors.WaitCursor;

        // The frame-skip counter is set before any write so that frames arriving mid-update are
        // skipped.
        Dev._firstDataFrameAfterRecalibration = DeviceInterface.FRAMES_TO_SKIP;

        // Populate the datasource with the latest UI values
        SaveFormData();

        // `SaveFormData` must run first because every value sent comes from row 0. The
        // `(float)(double)` casts unbox a double and narrow it, so any column holding another
        // boxed type throws here, after earlier parameters were already sent.
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_DATE, ResolveDateString(), false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_SERIAL_NUMBER, (string)multiDataSource.Rows[0]["SerialNumber"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_NOTES, (string)multiDataSource.Rows[0]["Notes"], false);

        // Cal method 
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_METHOD, (DeviceInterface.CalMethod)multiDataSource.Rows[0]["CalibrationMethod"], false);

        // Sensor Type
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_SENSOR_TYPE, (DeviceInterface.CalSensor)multiDataSource.Rows[0]["SensorType"], false);
        
        // 2pt parameters
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_0,     (float)(double)multiDataSource.Rows[0]["TwoPt_O2_0"],  false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_1,     (float)(double)multiDataSource.Rows[0]["TwoPt_O2_1"],  false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_TAU_0,    (float)(double)multiDataSource.Rows[0]["TwoPt_Tau_0"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_TAU_1,    (float)(double)multiDataSource.Rows[0]["TwoPt_Tau_1"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_SLOPE,    (float)(double)multiDataSource.Rows[0]["TwoPt_M"],     false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_OFFSET,   (float)(double)multiDataSource.Rows[0]["TwoPt_B"],     false);

        // Multi-point parameters
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_A0, (float)(double)multiDataSource.Rows[0]["MultiPt_A0"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_A1, (float)(double)multiDataSource.Rows[0]["MultiPt_A1"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_A2, (float)(double)multiDataSource.Rows[0]["MultiPt_A2"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_B0, (float)(double)multiDataSource.Rows[0]["MultiPt_B0"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_B1, (float)(double)multiDataSource.Rows[0]["MultiPt_B1"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_B2, (float)(double)multiDataSource.Rows[0]["MultiPt_B2"], false);

        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_C0, (float)(double)multiDataSource.Rows[0]["MultiPt_C0"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_C1, (float)(double)multiDataSource.Rows[0]["MultiPt_C1"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_C2, (float)(double)multiDataSource.Rows[0]["MultiPt_C2"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_T0, (float)(double)multiDataSource.Rows[0]["MultiPt_T0"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_T1, (float)(double)multiDataSource.Rows[0]["MultiPt_T1"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_MULTI_T2, (float)(double)multiDataSource.Rows[0]["MultiPt_T2"], false);
        
        // Single-point parameters
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_O2, (float)(double)multiDataSource.Rows[0]["SinglePt_O2"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_TAU, (float)(double)multiDataSource.Rows[0]["SinglePt_Tau"], false);
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_TEMPERATURE, (float)(double)multiDataSource.Rows[0]["SinglePt_TempC"], false);

        // The `SensorType` value is cast to a second enum type and written only when it differs
        // from the device's current autoset value.
        if (Dev.NEOFOX_SENSOR_AUTOSET != (DeviceInterface.SensorAutoSet)multiDataSource.Rows[0]["SensorType"])
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_SENSOR_AUTOSET, (DeviceInterface.SensorAutoSet)multiDataSource.Rows[0]["SensorType"], false);

        // The calculate request is sent only when the device's method property reads
        // `SINGLE_POINT` at this point.
        if (Dev.NEOFOX_CAL_METHOD == DeviceInterface.CalMethod.SINGLE_POINT)
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_CALCULATE, 1, false);

        // Flash write device calibration table values
        Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_FLASH_WRITE, DeviceInterface.EnabledType.Enabled, false);

        // Skip the next frames so the flash write can complete
        Dev._firstDataFrameAfterRecalibration = 15;

        // Verify that the new cal values downloaded successfully.
        // If not, retry downloading and check a few times before giving up.
        bool verified = true;

        // Up to five checks, each preceded by a 500 ms sleep on the UI thread, so the form can
        // block for about 2.5 s. Only the seven two-point O2/tau and single-point values are
        // checked; slope, offset and multi-point constants are not. After the fifth failed check
        // the values are sent once more without a further check.
        for (int retry = 0; retry < 5; retry++)
        {
          // Need to wait for the new values to be read out of the device and get sent back to the UI
          Dev._firstDataFrameAfterRecalibration = DeviceInterface.FRAMES_TO_SKIP;
          Thread.Sleep(500);

          // Check all of the values that were downloaded and compare them to the current cal values.
          verified = true;

          if (Dev.NEOFOX_CAL_2PT_O2_0 != _twoPointOxygen_0_buffer) verified = false;
          if (Dev.NEOFOX_CAL_2PT_O2_1 != _twoPointOxygen_1_buffer) verified = false;
          if (Dev.NEOFOX_CAL_2PT_TAU_0 != _twoPointTau_0_buffer) verified = false;
          if (Dev.NEOFOX_CAL_2PT_TAU_1 != _twoPointTau_1_buffer) verified = false;
          if (Dev.NEOFOX_CAL_1PT_O2 != _singlePointOxygen_buffer) verified = false;
          if (Dev.NEOFOX_CAL_1PT_TAU != _singlePointTau_buffer) verified = false;
          if (Dev.NEOFOX_CAL_1PT_TEMPERATURE != _singlePointTemperature) verified = false;

          if (verified)
            break;

          // Download the calibration data again and wait for it to arrive
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_0, _twoPointOxygen_0_buffer, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_O2_1, _twoPointOxygen_1_buffer, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_TAU_0, _twoPointTau_0_buffer, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_2PT_TAU_1, _twoPointTau_1_buffer, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_O2, _singlePointOxygen_buffer, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_TAU, _singlePointTau_buffer, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_1PT_TEMPERATURE, _singlePointTemperature, false);
          Dev.SetParameterValue(DeviceInterface.Parameter.NEOFOX_FLASH_WRITE, DeviceInterface.EnabledType.Enabled, false);

        }

        // On failure `bCalibrationComplete` stays unchanged, so closing with OK still asks for
        // confirmation unless an earlier download or save set it.
        if (!verified)
        {
          MessageBox.Show("Calibration failed -- unable to write new values to the device.  Please try again.", "Download Calibration Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          Cursor.Current = Cursors.Default;
          return;
        }
        else
        {
          MessageBox.Show("Calibration downloaded successfully", "Download Calibration Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
       

       Cursor.Current = Cursors.Default;
       // Set only after a verified download; `buttonOk_ClickHandler` skips its confirmation when
       // it is true.
       bCalibrationComplete = true;

        // Only check first after recalibration, other values should remain the same.
        Dev._firstDataFrameAfterRecalibration = DeviceInterface.FRAMES_TO_SKIP;
      }
    }
    
    /// <summary>
    /// Closes at once after a verified download; otherwise the user must confirm with Yes.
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
    /// `ReadNeoFoxData` must come before `MultiPoint_InitDisplay`, whose `SetupConstants` reads the
    /// multi-point columns it fills.
    /// </summary>
    private void frmCalibrate_Shown(object sender, EventArgs e)
    {
      ReadNeoFoxData();

      TwoPoint_InitDisplay();
      MultiPoint_InitDisplay();
      SinglePoint_InitDisplay();

      SetupCalibrationType();

      UpdateConstantGridData();
    }
    #endregion

    /// <summary>
    /// One `InitChart` call sizes the series. Two `AddChartData` passes follow, and both write the
    /// same data points into series 0..n-1. Only the transposed pass writes the fit lines into
    /// series n..2n-1, and each pass fills its own pair of result lists.
    /// </summary>
    private void ShowMultiPointDataOnGraph(ref ArrayList listTempO2TauGroups, ref ArrayList listLinear, ref ArrayList listQuadratic, ref ArrayList listLinearTranspose, ref ArrayList listQuadraticTranspose, ref DravoTec.WinForms.Chart chart, bool DoRegression)
    {
      InitChart(ref chart, (int)optionMultiRegression.Value, ref listTempO2TauGroups);
      AddChartData(ref chart, (int)optionMultiRegression.Value, ref listTempO2TauGroups, ref listLinear, ref listQuadratic, DoRegression, false);
      AddChartData(ref chart, (int)optionMultiRegression.Value, ref listTempO2TauGroups, ref listLinearTranspose, ref listQuadraticTranspose, DoRegression, true);
    }

    /// <summary>
    /// Groups with no zero-oxygen record with positive tau are skipped entirely, adding no points
    /// and no constants, so the result lists can hold fewer entries than there are groups.
    /// `tempKelvin` starts at `KelvinOffset` and ends as the temperature of the last plotted
    /// record.
    /// </summary>
    private void AddChartData(ref DravoTec.WinForms.Chart chart, int LinearOrQuadratic, ref System.Collections.ArrayList listSeries, ref System.Collections.ArrayList listLinear, ref System.Collections.ArrayList listQuadratic, bool DoRegression, bool TransposeAxis)
    {
      listLinear.Clear();
      listQuadratic.Clear();
      double tempKelvin = KelvinOffset;

      for (int i = 0; i < listSeries.Count; i++)
      {
        ArrayList list = (ArrayList)listSeries[i];
        // -1 marks that no zero-oxygen baseline was found; a later qualifying record overwrites an
        // earlier one, so the last one wins.
        double zeroTau = -1.0f;

        // Get baseline tau at 0% O2 (i.e. N2 purge) for this series
        for (int j = 0; j < list.Count; j++)
        {
          TempO2Tau Record = (TempO2Tau)list[j];

          double O2;
          double Tau;
          O2 = Record.O2;
          Tau = Record.Tau;
          // Only an exact O2 of 0 with positive tau counts as the baseline.
          if ((O2 == 0.0f) && (Tau > 0))
            zeroTau = Tau;
        }

        if (zeroTau != -1.0f) // tag for failure
        {
          int count = 0;

          // Have zero tau (N2 baseline) - now compute sv / tau for the segment
          for (int j = 0; j < list.Count; j++)
          {
            TempO2Tau Record = (TempO2Tau)list[j];

            double O2;
            double Tau;

            O2 = Record.O2;
            Tau = Record.Tau;

            // Points with non-positive tau or negative O2 are left off. Y is the baseline-to-tau
            // ratio: with a zero tau of 40 and a tau of 20, Y is 2.0.
            if ((zeroTau > 0) && (Tau > 0) && (O2 >= 0))
            {
              tempKelvin = Record.TempKelvin;
              chart.Data.X[i, count] = O2;
              chart.Data.Y[i, count] = zeroTau / Tau;
              count++;
            }
          }

          // Both constants start with zero coefficients and the group's baseline tau. Without
          // `DoRegression` they stay zero, and the plotted fit line is then flat at 0.
          TempCurveConstant constLinear = new TempCurveConstant(tempKelvin, 0, 0, 0, zeroTau);
          TempCurveConstant constQuadratic = new TempCurveConstant(tempKelvin, 0, 0, 0, zeroTau);

          // Perform the regressions over all data
          if (DoRegression)
          {
            PerformAllMultiRegressions(ref list, zeroTau, count, ref constLinear, ref constQuadratic, TransposeAxis);
            listLinear.Add(constLinear);
            listQuadratic.Add(constQuadratic);
          }
          
          // Plot the regression lines against tau data
          if (TransposeAxis == true)
          {
            // Linear mode (1) drops the squared term; any other value uses the quadratic
            // coefficients.
            double offset;
            double slope;
            double squared;

            // Linear regression
            if (LinearOrQuadratic == 1)
            {
              squared = 0;
              slope = constLinear.slope;
              offset = constLinear.offset;
            }
            else // Quadratic:
            {
              squared = constQuadratic.squared;
              slope = constQuadratic.slope;
              offset = constQuadratic.offset;
            }

            count = 0;
            for (int j = 0; j < list.Count; j++)
            {
              TempO2Tau Record = (TempO2Tau)list[j];

              double O2;
              double Tau;

              O2 = Record.O2;
              Tau = Record.Tau;

              if ((zeroTau > 0) && (Tau > 0) && (O2 >= 0))
              {
                // Series index `listSeries.Count + i` is the fit-line partner of data series i,
                // matching the layout in `InitChart`.
                chart.Data.X[listSeries.Count + i, count] = O2;

                // Evaluate the fitted curve at this O2 value
                chart.Data.Y[listSeries.Count + i, count] = offset + (O2 * slope) + (O2 * O2 * squared);
                // Fitted Y is offset + slope·O2 + squared·O2²; offset 1, slope 0.05 and squared 0
                // at an O2 of 20 give 2.0.
                count++;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// With 3 groups the chart gets 6 series. Series 0 to 2 are scatter data, and series 3 to 5 are
    /// marker-less lines or curves that copy the colors of series 0 to 2. Each data series is
    /// labelled from its group's first record, so an empty group throws an
    /// `ArgumentOutOfRangeException`.
    /// </summary>
    private void InitChart(ref DravoTec.WinForms.Chart chart, int LinearOrQuadratic, ref System.Collections.ArrayList listGroups)
    {
      chart.Data.Points = 0;
      chart.Data.Clear();
      
      // x2 since every cal curve gets a regression fit line as its own series
      chart.Data.Series = listGroups.Count * 2;

      // Set chart graph to be scatter mode
      chart.AllSeries.Gallery = DravoTec.WinForms.Gallery.Scatter;

      // The first half of the series are cal data, the second half their regression lines
      for (int i = 0; i < listGroups.Count * 2; i++)
      {
        // if beyond series that were added it means those series are regression lines
        if (i >= listGroups.Count)
        {
          // Set series to be showing linear regression series line
          if (LinearOrQuadratic == 1)
            chart.Series[i].Gallery = DravoTec.WinForms.Gallery.Lines;
          else // quadratic
            chart.Series[i].Gallery = DravoTec.WinForms.Gallery.Curve;
        }

        // The partner color is read from series i minus the group count, which was configured
        // earlier in this loop.
        if (i >= listGroups.Count)
        {
          // Base series must have a matching color to the tau data for that series
          // this is used to create a matched set of data and fit that will all have
          // the same color
          chart.Series[i].Color = chart.Series[i - listGroups.Count].Color;

          // Set these regression series to not have a marker since we want to 
          // plot with a line only
          chart.Series[i].MarkerShape = DravoTec.WinForms.MarkerShape.None;
          // Fit lines get no label, so only the data series show a temperature.
          chart.Series[i].Text = "";
        }
        else // Base series that are basic cal data
        {
          ArrayList list = (ArrayList)listGroups[i];
          // Get temperature to display under each series
          TempO2Tau Record = (TempO2Tau)list[0];
          chart.Series[i].Text = ((Record.TempKelvin - KelvinOffset) + "C");
        }

        chart.Series[i].Line.Width = 1;

      }
    }
  }
}
