/*
 * Writes one device's samples to a timestamped CSV file at a fixed interval, and drives paging,
 * zooming and event marking of a trend chart through a horizontal scroll bar.
 * DataLoggingSingleDevice registers itself with the device interface and converts the configured
 * interval to milliseconds. Its checkDataLogging opens or closes the log file and updates the
 * Start/Stop controls, while writeSampleDataToLogFile appends a header and then rows as
 * tenths-of-a-second counts arrive; a lock object keeps row writes and stopLogging from
 * overlapping. In DataChartSupportClass, keys and zoom clicks compute a page size or position,
 * SetupTimeScroll applies it to the scroll bar, and UpdateDisplayPosition hands the window to
 * SetupNewDataDisplay, which saves the chart layout into Setup and calls the owner's callback. The
 * DevPaused flag is read by both classes and decides whether the scroll range follows the live
 * data or is set by the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Globals = NeoFoxViewer.Globals;
using System.Collections;

namespace NeoFoxViewer
{
    /// <summary>
    /// Keeps one CSV log per device. checkDataLogging is the single place that opens files and
    /// syncs the button and group box with the logging state, so every entry point (constructor,
    /// dialog, toggle) ends by calling it.
    /// </summary>
    public class DataLoggingSingleDevice
    {

        /// <summary>
        /// Set when a new file is opened; the next row written is preceded by the header line and
        /// fixes FirstSampleCnt.
        /// </summary>
        bool _firstRow;
        bool _isLoggingActive;
        /// <summary>
        /// One-shot request set by ToggleLogging and cleared by the next checkDataLogging call,
        /// which then opens a file.
        /// </summary>
        bool _StartLogging;

        /// <summary>
        /// Kept a multiple of 100 so that dividing by 100 gives a whole number of
        /// tenths-of-a-second steps between rows.
        /// </summary>
        int _exportIntervalMilliseconds;

        DataChartSupportClass _parentDevice;

        private UltraButton _butStartLog;
        private Infragistics.Win.Misc.UltraGroupBox _labelLogging;
        private StreamWriter _streamWriter;

        /// <summary>
        /// Guards _streamWriter so a row write and stopLogging cannot interleave; both re-check the
        /// state inside the lock.
        /// </summary>
        object _writeSyncObject;
        /// <summary>
        /// Device names captured when the header is written and reused for every data row, so row
        /// fields line up with header columns.
        /// </summary>
        private ArrayList devList;

        public DataLoggingSingleDevice(DataChartSupportClass parentDevice, UltraButton butStartLog, UltraGroupBox labelLogging)
        {
            try
            {
                _writeSyncObject = new object();
                _parentDevice = parentDevice;
                _butStartLog = butStartLog;
                _labelLogging = labelLogging;
                _isLoggingActive = false;
                _streamWriter = null;

                // The device interface is handed this logger before any file exists; writes
                // arriving earlier return at once because _isLoggingActive is false.
                _parentDevice.DevInterface.setDataLogger(this);

                // An unset interval of 0 becomes 10, and unset units become seconds, so a fresh
                // setup logs every 10 seconds.
                if (_parentDevice.Setup.DataLog.Interval == 0)
                {
                    _parentDevice.Setup.DataLog.Interval = 10;
                }
                if (_parentDevice.Setup.DataLog.IntervalUnits == Globals.ExportUnitType.NONE)
                {
                    _parentDevice.Setup.DataLog.IntervalUnits = Globals.ExportUnitType.SECONDS;
                }


                _butStartLog.Enabled = Directory.Exists(_parentDevice.Setup.DataLog.Path);
                checkDataLogging();
            }
            catch (Exception ex)
            {
                // Any failure during set-up is reported through frmMain instead of propagating out
                // of the constructor.
                string strMsg = "Data Log Init Exception\r\n\r\n" + ex.ToString();
                frmMain.CheckAndLogException(ex, strMsg);
            }
        }

        /// <summary>
        /// Builds Path\[Name ][device description ]start-time.Ext, leaving out empty parts; the
        /// start time uses hyphens instead of colons so it is valid in a file name, and the format
        /// ends with a dot before Ext.
        /// </summary>
        public string buildLogFileName(string Ext)
        {
            string strFileName = _parentDevice.Setup.DataLog.Path + "\\";
            if (_parentDevice.Setup.DataLog.Name.Length > 0)
            {
                strFileName += _parentDevice.Setup.DataLog.Name + " ";
            }

            string strDevice = _parentDevice.DevInterface.GetDeviceDescription();
            if (strDevice.Length > 0)
            {
                strFileName += strDevice + " ";
            }

            strFileName += LogStartTime.ToString("yyyy-MM-dd HH-mm-ss.") + Ext;
            return strFileName;
        }


        /// <summary>
        /// Time of the first row; both the file name and every row timestamp are derived from it.
        /// </summary>
        System.DateTime LogStartTime = System.DateTime.Now;
        public string LogFileName = "";
        /// <summary>
        /// Sample counts in tenths of a second: PrevSampleCnt is the last row's count,
        /// NextSampleCnt the count due for the next row, FirstSampleCnt the count that maps to
        /// LogStartTime.
        /// </summary>
        private int PrevSampleCnt;
        private int NextSampleCnt;
        private int FirstSampleCnt;

        /// <summary>
        /// Recomputes the interval, stops logging if the device is paused, opens a new file when a
        /// manual start is pending or automatic logging may begin, then sets the button text,
        /// enabled state, label text and colour for one of three states: automatic, manual active,
        /// or idle.
        /// </summary>
        public void checkDataLogging()
        {
            switch (_parentDevice.Setup.DataLog.IntervalUnits)
            {
                case Globals.ExportUnitType.MILLISECONDS:
                default:
                    _exportIntervalMilliseconds = _parentDevice.Setup.DataLog.Interval;
                    break;

                case Globals.ExportUnitType.SECONDS:
                    _exportIntervalMilliseconds = _parentDevice.Setup.DataLog.Interval * 1000;
                    break;

                case Globals.ExportUnitType.MINUTES:
                    _exportIntervalMilliseconds = _parentDevice.Setup.DataLog.Interval * 1000 * 60;
                    break;

                case Globals.ExportUnitType.HOURS:
                    _exportIntervalMilliseconds = _parentDevice.Setup.DataLog.Interval * 1000 * 60 * 60;
                    break;

                case Globals.ExportUnitType.DAYS:
                    _exportIntervalMilliseconds = _parentDevice.Setup.DataLog.Interval * 1000 * 60 * 60 * 24;
                    break;
            }
            // Rounds down to whole tenths of a second, e.g. 250 ms becomes 200 ms.
            _exportIntervalMilliseconds -= _exportIntervalMilliseconds % 100;

            // Pausing the device always ends the current file.
            if (_parentDevice.DevPaused == true && _isLoggingActive == true)
            {
                stopLogging();
            }

            // Starting from the current state means an already-active log rebuilds its file name,
            // which matches the open file, so it is kept open.
            bool bStartLog = _isLoggingActive;

            if (_StartLogging)
            {
                _StartLogging = false;
                bStartLog = true;
                LogStartTime = System.DateTime.Now;
            }

            // Automatic start needs the device running, an existing folder and a non-empty log
            // name; it is skipped when a start is already decided, so an active automatic log
            // keeps its start time and file.
            if (_parentDevice.Setup.DataLog.Automatic == true && _parentDevice.DevPaused == false && bStartLog == false &&
                Directory.Exists(_parentDevice.Setup.DataLog.Path) == true && _parentDevice.Setup.DataLog.Name.Length > 0)
            {
                bStartLog = true;
                LogStartTime = System.DateTime.Now;
            }

            if (bStartLog == true)
            {
                string strFileName = buildLogFileName("csv");

                // The file name carries the start time to the second. An identical name while
                // logging means this file is already open, so it is not recreated; a changed name
                // closes the open file first. CreateText overwrites any existing file of that name.
                if (strFileName != LogFileName || _isLoggingActive == false)
                {
                    // The previous writer is closed before it is replaced by the new file's
                    // writer.
                    stopLogging();
                    FileInfo fi = new FileInfo(strFileName);
                    try
                    {
                        _streamWriter = fi.CreateText();
                        _isLoggingActive = true;
                        LogFileName = strFileName;
                        // Setting both counts to -1 makes the first incoming sample fall outside
                        // the window, which forces writeSampleDataToLogFile to resynchronise on
                        // it.
                        NextSampleCnt = -1;
                        PrevSampleCnt = -1;
                        _firstRow = true;
                    }
                    catch (IOException)
                    {
                        _isLoggingActive = false;
                    }
                }
            }


            // Each control property below is assigned only when its value differs from the wanted
            // one.
            if (_isLoggingActive == true)
            {
                // In automatic mode the button shows Stop but is disabled, so the user cannot stop
                // the log by hand.
                if (_parentDevice.Setup.DataLog.Automatic == true)
                {
                    if (_butStartLog.Text != "Stop")
                    {
                        _butStartLog.Text = "Stop";
                    }

                    if (_butStartLog.Enabled == true)
                    {
                        _butStartLog.Enabled = false;
                    }

                    if (_labelLogging.Text != "Data Logging (Automatic)")
                    {
                        _labelLogging.Text = "Data Logging (Automatic)";
                    }

                    if (_labelLogging.Appearance.ForeColor != System.Drawing.Color.Maroon)
                    {
                        _labelLogging.Appearance.ForeColor = System.Drawing.Color.Maroon;
                    }

                    return;
                }
                // Not Automatic

                if (_butStartLog.Text != "Stop")
                {
                    _butStartLog.Text = "Stop";
                }

                if (_butStartLog.Enabled == false)
                {
                    _butStartLog.Enabled = true;
                }

                if (_labelLogging.Text != "Data Logging (Active)")
                {
                    _labelLogging.Text = "Data Logging (Active)";
                }

                if (_labelLogging.Appearance.ForeColor != System.Drawing.Color.Maroon)
                {
                    _labelLogging.Appearance.ForeColor = System.Drawing.Color.Maroon;
                }

                return;
            }
            else
            {
                // When idle, the Start button is usable only while the device is running.
                if (_butStartLog.Text != "Start")
                {
                    _butStartLog.Text = "Start";
                }

                if (_butStartLog.Enabled != !_parentDevice.DevPaused)
                {
                    _butStartLog.Enabled = !_parentDevice.DevPaused;
                }

                if (_labelLogging.Text != "Data Logging")
                {
                    _labelLogging.Text = "Data Logging";
                }

                if (_labelLogging.Appearance.ForeColor != System.Drawing.Color.Black)
                {
                    _labelLogging.Appearance.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// Opens the modal settings dialog with the current state and file name, then re-runs
        /// checkDataLogging so changed settings take effect at once.
        /// </summary>
        public void displayControlPanel()
        {
            frmDataLoggingSingleDevice thisDialog = new frmDataLoggingSingleDevice(_parentDevice, _isLoggingActive, LogFileName);

            thisDialog.ShowDialog();
            checkDataLogging();

            return;
        }

        /// <summary>
        /// A start only sets the flag and start time; the file is opened by checkDataLogging. After
        /// a stop, checkDataLogging may open a new file straight away if automatic logging's
        /// conditions hold.
        /// </summary>
        public void ToggleLogging()
        {
            if (_isLoggingActive == false)
            {
                LogStartTime = System.DateTime.Now;
                _StartLogging = true;
            }
            else
            {
                stopLogging();
            }

            checkDataLogging();
        }

        /// <summary>
        /// Decides whether a graph gets a CSV column for a given device index; the header and data
        /// rows both use it, which keeps their columns aligned.
        /// </summary>
        bool IsLoggingColumnEnabled(GraphParams gi, int DevNum)
        {
            if (!gi.GraphEnabled)
            {
                return false;
            }

            const int NEONATOX_PLUS_BLOOD_GASES = 2;
            const int NEONATOX_PLUS_IO2_PI = 3;

            const int DATATYPE_BLOODPRESSURE = 13;    // Start of ADC Values
            const int DATATYPE_BLOODTEMP = 20;    // End of ADC Values

            // Types 0 to 3 are logged for every device; types 13 to 20 (all eight values in that
            // range) only for device 0.
            switch (gi.GraphType)
            {
                default:
                    break;

                case 0:
                case 1:
                case NEONATOX_PLUS_BLOOD_GASES:
                case NEONATOX_PLUS_IO2_PI:
                    return true;

                case DATATYPE_BLOODPRESSURE:
                case DATATYPE_BLOODPRESSURE + 1:
                case DATATYPE_BLOODPRESSURE + 2:
                case DATATYPE_BLOODPRESSURE + 3:
                case DATATYPE_BLOODTEMP - 3:
                case DATATYPE_BLOODTEMP - 2:
                case DATATYPE_BLOODTEMP - 1:
                case DATATYPE_BLOODTEMP:
                    if (DevNum == 0)
                    {
                        return true;
                    }
                    return false;
            }

            // Types not listed above are logged only when Columns is ALL, and then only for
            // device 0 unless the graph is per-device.
            if (_parentDevice.Setup.DataLog.Columns == Globals.ExportColumn.ALL)
            {
                if (gi.GraphPerDevice == false)
                {
                    if (DevNum > 0)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes a row only when TenthsOfSecondCnt equals NextSampleCnt: a count past
        /// NextSampleCnt, or below PrevSampleCnt, first resynchronises the window and returns. The
        /// row timestamp is LogStartTime plus (PrevSampleCnt - FirstSampleCnt) tenths, so time
        /// keeps running across jumps in the count.
        /// </summary>
        public void writeSampleDataToLogFile(float[][] newSample, int TenthsOfSecondCnt, GraphParams[] GraphInfo)
        {
            string strData = null;

            if (_isLoggingActive == false)
            {
                return;
            }

            // Resync keeps the elapsed time continuous. Example with a step of 10: First 60, Next
            // 80, and the count jumps to 200, giving First = -(80-60) + 210 = 190 and Next 210;
            // the row at 210 is stamped (210-190) × 100 ms = 2000 ms, the time the row at 80 would
            // have had.
            if (TenthsOfSecondCnt < PrevSampleCnt || NextSampleCnt < TenthsOfSecondCnt)
            {
                FirstSampleCnt = -(NextSampleCnt - FirstSampleCnt) + (TenthsOfSecondCnt + _exportIntervalMilliseconds / 100);

                PrevSampleCnt = TenthsOfSecondCnt;
                NextSampleCnt = TenthsOfSecondCnt + _exportIntervalMilliseconds / 100;
            }

            // Counts between PrevSampleCnt and NextSampleCnt are skipped without writing.
            if (NextSampleCnt > TenthsOfSecondCnt)
            {
                return;
            }

            // Advances the window by one interval before writing, so PrevSampleCnt now holds the
            // count being logged.
            PrevSampleCnt = NextSampleCnt;
            NextSampleCnt += _exportIntervalMilliseconds / 100;

            lock (_writeSyncObject)
            {
                // Re-checked inside the lock because stopLogging may have closed the writer after
                // the unlocked checks above.
                if (_isLoggingActive == false || _streamWriter == null)
                {
                    return;
                }

                int DataRateMax = Enum.GetValues(typeof(DeviceInterface.TrendStorage)).Length;

                // The header is written once per file; FirstSampleCnt is set to this row's count
                // so the first row is stamped exactly LogStartTime.
                if (_firstRow == true)
                {
                    FirstSampleCnt = PrevSampleCnt;

                    string devData = "Time";

                    devList = null;

                    // On a master tab every connected device gets its own set of columns;
                    // otherwise a single unnamed entry stands for this device.
                    if (_parentDevice.DevInterface.MasterTab == true)
                    {
                        devList = _parentDevice.DevInterface.strDeviceNames;
                    }

                    if (devList == null)
                    {
                        devList = new ArrayList();
                        devList.Add("");
                    }

                    int DevNum = 0;

                    foreach (string strDevName in devList)
                    {
                        foreach (GraphParams gi in GraphInfo)
                        {
                            if (IsLoggingColumnEnabled(gi, DevNum))
                            {
                                devData += ", ";

                                // A device-name prefix is added only for per-device graphs and
                                // only when the name is not empty.
                                if (strDevName.Length > 0)
                                {
                                    if (gi.GraphPerDevice == true)
                                    {
                                        devData += strDevName + "-";
                                    }
                                }

                                devData += gi.szText;
                            }
                        }

                        DevNum++;
                    }

                    //write first row to csv file
                    _streamWriter.WriteLine(devData);
                    _firstRow = false;
                }

                // Guards against writing data rows before a header has set devList.
                if (devList == null)
                {
                    return;
                }

                // The format keeps tenths of a second, matching the resolution of the sample
                // count.
                strData = LogStartTime.AddMilliseconds((PrevSampleCnt - FirstSampleCnt) * 100).ToString("yyyy-MM-dd HH:mm:ss.f");

                // offset walks every (device, graph) pair in header order, enabled or not, so
                // newSample is read as one row per pair and only element 0 of each row is logged.
                int offset = 0;
                int DevNum1 = 0;
                foreach (string strDevName1 in devList)
                {
                    foreach (GraphParams gi1 in GraphInfo)
                    {
                        // Pairs past the end of newSample are left out of the row.
                        if (IsLoggingColumnEnabled(gi1, DevNum1) && (offset < newSample.GetLength(0)))
                        {
                            // Invariant culture keeps the decimal point a dot, so values never
                            // clash with the comma separator.
                            strData += ", " + newSample[offset][0].ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        offset++;
                    }

                    DevNum1++;
                }

                _streamWriter.WriteLine(strData);
            }
        }

        /// <summary>
        /// Closes the file under the write lock; calling it when logging is already off does
        /// nothing.
        /// </summary>
        public void stopLogging()
        {
            lock (_writeSyncObject)
            {
                if (_isLoggingActive == false)
                {
                    return;
                }

                if (_streamWriter != null)
                {
                    _streamWriter.Close();
                    _streamWriter = null;
                }

                _isLoggingActive = false;
            }
        }
    }


    /// <summary>
    /// Ties one device's chart to its time scroll bar and zoom buttons. Scroll bar values are
    /// positions in the device's trend data, LargeChange is the visible page size in samples, and
    /// every display change ends in SetupNewDataDisplay.
    /// </summary>
    public class DataChartSupportClass
    {
        /// <summary>
        /// Callback run after the chart's new position and size are set, with the start, page size
        /// and scroll maximum used.
        /// </summary>
        public delegate bool delCompleteSetupNewDisplay(ref DataChart dChart, int StartPos, int DisplaySize, int MaxPos);

        public Form formParent;
        public HScrollBar TimeScrollBar;
        UltraButton ZoomAllLever;
        UltraButton ZoomPlus;
        UltraButton ZoomMinus;
        public DeviceInterface DevInterface;
        public Globals.DeviceSetupClass Setup;
        public delCompleteSetupNewDisplay CompleteSetupNewDisplay;

        public int WaveDisplaySize = 512;
        /// <summary>
        /// Starts paused; while paused the scroll bar browses stored data, while running it follows
        /// the newest data.
        /// </summary>
        public bool DevPaused = true;
        /// <summary>
        /// Position used by EnterNewEvent while the device is running; -1 until SetEventPointer
        /// sets it.
        /// </summary>
        public int EventPtr = -1;


        public DataChartSupportClass(Form frm, DeviceInterface di, HScrollBar tsb, UltraButton zal, UltraButton zp, UltraButton zm, delCompleteSetupNewDisplay callback)
        {
            // Remember system class references.
            formParent = frm;
            DevInterface = di;
            TimeScrollBar = tsb;
            ZoomAllLever = zal;
            ZoomPlus = zp;
            ZoomMinus = zm;
            CompleteSetupNewDisplay = callback;
        }

        /// <summary>
        /// Sets the device's oxygen units only when they differ, then updates the graph's unit
        /// suffix, long label and scaling; g is passed by ref so the caller's variable receives the
        /// changes, and InitGraphSettings runs last so the chart picks them up.
        /// </summary>
        public void UpdateGraphUnitsO2(DeviceInterface.O2UnitsType oType, ref GraphParams g, DataChart dc)
        {
            if (DevInterface.NEOFOX_OXYGEN_UNITS != oType)
            {
                DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_OXYGEN_UNITS, oType, false);
            }

            switch (oType)
            {
                case DeviceInterface.O2UnitsType.GasPressurePerecent1Atm:
                    g.szUnits = " %";
                    g.szLongText = "O2 - Gas - Pressure - % of 1 ATM";
                    break;
                case DeviceInterface.O2UnitsType.GasPressureTorr:
                    g.szUnits = " Torr";
                    g.szLongText = "O2 - Gas - Pressure - Torr";
                    break;
                case DeviceInterface.O2UnitsType.DissolvedConcenPpm:
                    g.szUnits = " ppm";
                    g.szLongText = "O2 - Dissolved - Concentration - PPM";
                    break;
                case DeviceInterface.O2UnitsType.DissolvedConcenUmolL:
                    g.szUnits = " umol/L";
                    g.szLongText = "O2 - Dissolved - Concentration - umol/L";
                    break;
                default:
                    g.szUnits = "";
                    g.szLongText = "Oxygen";
                    break;
            }

            switch (oType)
            {
                case DeviceInterface.O2UnitsType.GasPressurePerecent1Atm:
                    g.InitScaleMagn = 100;
                    g.Decimals = 1;
                    g.ScaleDecimals = 1;
                    g.AbsoluteMax = Double.MaxValue;
                    g.AbsoluteRange = 3;
                    g.MagnInterval = 1;
                    break;
                default:
                    g.InitScaleMagn = 100;
                    g.Decimals = 1;
                    g.ScaleDecimals = 1;
                    g.AbsoluteMax = Double.MaxValue;
                    g.AbsoluteRange = 3;
                    g.MagnInterval = 1;
                    break;
            }

            dc.InitGraphSettings();
        }

        /// <summary>
        /// Running: the newest sample. Paused: the end of the visible page, or its middle, capped
        /// at the newest sample. E.g. Value 1000 and LargeChange 600 give 1600 or 1300, and a
        /// current pointer of 1500 caps the first to 1500.
        /// </summary>
        public int GetEventPointer(bool UseEndOfScreen)
        {
            int EvPtr;

            int CurrentSamplePtr = DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND, DevPaused);

            if (DevPaused == false)
            {
                EvPtr = CurrentSamplePtr;    // Get the end of the sample buffer
            }
            else
            {
                if (UseEndOfScreen == true)
                {
                    EvPtr = TimeScrollBar.Value + TimeScrollBar.LargeChange;
                }
                else
                {
                    EvPtr = TimeScrollBar.Value + TimeScrollBar.LargeChange / 2;
                }

                if (EvPtr > CurrentSamplePtr)
                {
                    EvPtr = CurrentSamplePtr;   // If needed, go back to end of older data
                }
            }

            return EvPtr;
        }

        public void SetEventPointer()
        {
            EventPtr = GetEventPointer(false);
        }

        /// <summary>
        /// While paused the event goes at the centre of the visible page; while running it uses
        /// EventPtr as last set by SetEventPointer.
        /// </summary>
        public void EnterNewEvent(string strEvent)
        {
            if (DevPaused == true)
            {
                EventPtr = GetEventPointer(false);
            }

            DevInterface.WriteEvent(EventPtr, strEvent);
        }

        /// <summary>
        /// A trend pointer of 0 is treated as no recorded data; the user is told and true is
        /// returned.
        /// </summary>
        public bool CheckForEmptyData()
        {
            if (DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND, false) == 0)
            {
                MessageBox.Show("There is no data to save!\n\nThe data set is empty",
                                Application.ProductName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false without writing when there is no data; otherwise the device interface
        /// writes the file.
        /// </summary>
        public bool SaveFile(string strFile)
        {
            if (CheckForEmptyData())
            {
                return false;
            }

            DevInterface.WriteFile(strFile);
            return true;
        }

        /// <summary>
        /// Insert/Delete zoom to all, PageUp zooms out, PageDown zooms in. Home, End and arrow keys
        /// move the page only while paused with the EventLabel tool enabled. Left and Right step by
        /// SmallChange, Up and Down by LargeChange.
        /// </summary>
        public void KeyDown(object sender, KeyEventArgs e)
        {
            int seekVal = TimeScrollBar.Value;
            int seekInitVal = seekVal;
            // True while running, or while paused with the EventLabel tool disabled; in both cases
            // the navigation keys are left unhandled.
            bool toggleMomentarily = false;

            // If the trend is paused scroll through the data

            if ((DevPaused && !frmMain.formMain.MainUltraToolbarsManager.Tools["EventLabel"].SharedProps.Enabled) || !DevPaused)
            {
                toggleMomentarily = true;
            }

            switch (e.KeyCode)
            {
                case Keys.Insert:
                case Keys.Delete:
                    ZoomAllLever.PerformClick();
                    e.Handled = true;
                    break;

                case Keys.Home:
                    if (!toggleMomentarily)
                    {
                        seekVal = TimeScrollBar.Minimum;
                        e.Handled = true;
                    }
                    break;

                case Keys.End:
                    if (!toggleMomentarily)
                    {
                        seekVal = TimeScrollBar.Maximum;
                        e.Handled = true;
                    }
                    break;

                case Keys.Left:
                    if (!toggleMomentarily)
                    {
                        seekVal -= TimeScrollBar.SmallChange;
                        e.Handled = true;
                    }
                    break;

                case Keys.Up:
                    if (!toggleMomentarily)
                    {
                        seekVal -= TimeScrollBar.LargeChange;
                        e.Handled = true;
                    }
                    break;

                case Keys.Right:
                    if (!toggleMomentarily)
                    {
                        seekVal += TimeScrollBar.SmallChange;
                        e.Handled = true;
                    }
                    break;

                case Keys.Down:
                    if (!toggleMomentarily)
                    {
                        seekVal += TimeScrollBar.LargeChange;
                        e.Handled = true;
                    }
                    break;

                case Keys.PageUp:
                    ZoomMinus.PerformClick();
                    e.Handled = true;
                    break;

                case Keys.PageDown:
                    ZoomPlus.PerformClick();
                    e.Handled = true;
                    break;
            }

            // A moved position is clamped to Minimum..Maximum-LargeChange, so End shows the last
            // full page rather than a page past the data.
            if (seekVal != seekInitVal)
            {
                if (DevPaused == true)
                {
                    if (seekVal > TimeScrollBar.Maximum - TimeScrollBar.LargeChange)
                    {
                        seekVal = TimeScrollBar.Maximum - TimeScrollBar.LargeChange;
                    }

                    if (seekVal < TimeScrollBar.Minimum)
                    {
                        seekVal = TimeScrollBar.Minimum;
                    }

                    if (seekVal != seekInitVal)
                    {
                        TimeScrollBar.Value = seekVal;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the centre of the current page at the centre of a page of nPageSize. E.g. Value
        /// 1000, LargeChange 600 and a new size of 300 give centre 1300 and start 1150, then
        /// clamped so the page ends by Maximum and starts at or after Minimum, with Minimum winning
        /// when the page is larger than the range.
        /// </summary>
        public void CenterNewPageDisplay(DataChart dChart, int nPageSize, bool ForceChange)
        {
            //  Keep the center of the current display centered in the new page size.

            int nSeekVal = TimeScrollBar.Value;
            int nDisplaySize = TimeScrollBar.LargeChange;
            int nEndPos = nSeekVal + nDisplaySize;

            // Find the center
            int nDiv = nSeekVal + (nEndPos - nSeekVal) / 2;

            nDiv -= nPageSize / 2;

            if (nDiv + nPageSize > TimeScrollBar.Maximum)
            {
                nDiv = TimeScrollBar.Maximum - nPageSize;
            }

            if (nDiv < TimeScrollBar.Minimum)
            {
                nDiv = TimeScrollBar.Minimum;
            }

            // -1 for Start and End leaves the scroll range as it is; only the page size and
            // position change.
            SetupTimeScroll(ref dChart, -1, -1, nPageSize, nDiv, ForceChange);
        }

        public void TimeScrollBar_ValueChanged(ref DataChart dChart, object sender, EventArgs e)
        {
            UpdateDisplayPosition(ref dChart, -1);
        }

        /// <summary>
        /// Applies a page size, range and position to the scroll bar and refreshes the display when
        /// any of them changed or ForceChange is set. Non-trend charts are only refreshed. Negative
        /// Start or Position, and End of 0 or less, leave those values as they are.
        /// </summary>
        public void SetupTimeScroll(ref DataChart dChart, int Start, int End, int PageSize, int Position, bool ForceChange)
        {
            if (dChart == null)
            {
                return;
            }

            if (dChart.ChartWaveType != DeviceInterface.WaveformType.TREND)
            {
                UpdateDisplayPosition(ref dChart, -1);
                return;
            }

            bool bChange = false;

            // SmallChange is a tenth of the page, at least 1.
            if (PageSize > 0)
            {
                if (TimeScrollBar.LargeChange != PageSize)
                {
                    bChange = true;
                    TimeScrollBar.LargeChange = PageSize;
                    TimeScrollBar.SmallChange = PageSize / 10;
                    if (TimeScrollBar.SmallChange == 0)
                    {
                        TimeScrollBar.SmallChange = 1;
                    }
                }
            }

            // While running the range is exactly one page starting at the chart's StartPtr, with
            // the thumb at Minimum.
            if (DevPaused == false)
            {
                if (TimeScrollBar.Minimum != dChart.StartPtr)
                {
                    bChange = true;
                    TimeScrollBar.Minimum = dChart.StartPtr;
                }

                if (TimeScrollBar.Maximum != TimeScrollBar.Minimum + PageSize - 1)
                {
                    bChange = true;
                    TimeScrollBar.Maximum = TimeScrollBar.Minimum + PageSize - 1;
                }

                if (TimeScrollBar.Value != TimeScrollBar.Minimum)
                {
                    bChange = true;
                    TimeScrollBar.Value = TimeScrollBar.Minimum;
                }
            }

            // Minimum and Maximum are set before Value so the new position is checked against the
            // new range.
            if (DevPaused == true)
            {
                if (Start >= 0)
                {
                    if (TimeScrollBar.Minimum != Start)
                    {
                        bChange = true;
                        TimeScrollBar.Minimum = Start;
                    }
                }

                if (End > 0)
                {
                    if (TimeScrollBar.Maximum != End)
                    {
                        bChange = true;
                        TimeScrollBar.Maximum = End;
                    }
                }

                if (Position >= 0)
                {
                    if (TimeScrollBar.Value != Position)
                    {
                        bChange = true;
                        TimeScrollBar.Value = Position;
                    }
                }
            }

            if (bChange || ForceChange)
            {
                UpdateDisplayPosition(ref dChart, -1);
            }
        }

        /// <summary>
        /// Passes the scroll position (or NewPos when it is 0 or more), the page size and the
        /// scroll maximum to SetupNewDataDisplay.
        /// </summary>
        public void UpdateDisplayPosition(ref DataChart dChart, int NewPos)
        {
            int StartPos;
            int DisplaySize;
            int MaxPos;

            StartPos = TimeScrollBar.Value;

            if (NewPos >= 0)
            {
                StartPos = NewPos;
            }

            DisplaySize = TimeScrollBar.LargeChange;
            MaxPos = TimeScrollBar.Maximum;

            SetupNewDataDisplay(ref dChart, StartPos, DisplaySize, MaxPos);
        }

        /// <summary>
        /// Updates the chart's position and size when given, stores the chart layout into Setup,
        /// then calls the owner's callback.
        /// </summary>
        public void SetupNewDataDisplay(ref DataChart dChart, int StartPos, int DisplaySize, int MaxPos)
        {
            if (dChart == null)
            {
                return;
            }

            if (StartPos >= 0)
            {
                dChart.NewGraphPosition = StartPos;
            }

            if (DisplaySize > 0)
            {
                dChart.NewGraphSizeDataPoints = DisplaySize;
            }

            SaveGraphSet(dChart, Setup);

            if (CompleteSetupNewDisplay != null)
            {
                CompleteSetupNewDisplay(ref dChart, StartPos, DisplaySize, MaxPos);
            }
        }

        /// <summary>
        /// Copies the live chart's pane and series layout into the stored setup for its waveform
        /// type; other types and a null setup are ignored.
        /// </summary>
        public static void SaveGraphSet(DataChart dc, Globals.DeviceSetupClass sc)
        {
            if (sc == null)
            {
                return;
            }

            Globals.DeviceGraphSetup gs = null;

            switch (dc.ChartWaveType)
            {
                default:
                    return;

                case DeviceInterface.WaveformType.TREND:
                    gs = sc.SetupTrend;
                    break;

                case DeviceInterface.WaveformType.WAVEFORM:
                    gs = sc.SetupWave;
                    break;

                case DeviceInterface.WaveformType.INVFFT:
                    gs = sc.SetupINVFFT;
                    break;
            }

            int i = 0;
            // Stops at the shortest of the chart's panes, the stored pane array and GraphPanes;
            // NumPanes records how many were copied.
            foreach (DravoTec.WinForms.Pane p in dc.ChartTime.chart.Panes)
            {
                if (i >= gs.PaneSetup.Length)
                {
                    break;
                }

                if (i >= dc.GraphPanes.Count)
                {
                    break;
                }

                Globals.GraphPaneSetup s = gs.PaneSetup[i];
                Globals.GraphPaneSetup d = (Globals.GraphPaneSetup)dc.GraphPanes[i];

                s.AutomaticScaling = d.AutomaticScaling;
                // Axis limits and pane proportion come from the live chart pane, the scaling flag
                // and ID from GraphPanes.
                s.Min = p.AxisY.Min;
                s.Max = p.AxisY.Max;
                s.ProportionY = p.Proportion;
                s.PaneID = d.PaneID;

                i++;
            }
            gs.NumPanes = i;

            i = 0;
            // Stops when the stored series array is full; NumSeries records how many entries were
            // visited.
            foreach (Globals.GraphSeriesSetup s in dc.GraphSeries)
            {
                if (i >= gs.SeriesSetup.Length)
                {
                    break;
                }

                Globals.GraphSeriesSetup d = gs.SeriesSetup[i];

                // The copy is skipped when the stored and live entries compare equal.
                if (d != s)
                {
                    d.PaneID = s.PaneID;
                    d.SeriesID = s.SeriesID;
                    d.DataType = s.DataType;
                    d.DataIndex = s.DataIndex;
                    d.DeviceNum = s.DeviceNum;
                    d.DeviceName = s.DeviceName;
                    d.Visibility = s.Visibility;
                }

                i++;
            }
            gs.NumSeries = i;
        }

        /// <summary>
        /// Sets the scroll range to all stored data (0 to the end pointer) with the page covering
        /// it all, then shows the scroll bar and zoom-all button and enables chart highlighting.
        /// </summary>
        public void SetupPauseScrollBars(ref DataChart dChart)
        {
            int nSeekVal = 0;
            int nEndPos = 0;

            if (dChart == null)
            {
                return;
            }

            // After an overflow the whole buffer holds data, so the end is the maximum pointer;
            // otherwise it is the current write pointer.
            if (DevInterface.DeviceGetOverflow(DeviceInterface.WaveformType.TREND) == true)
            {
                // Entire buffer of data available
                nEndPos = DevInterface.DeviceGetMaxDataPtr(DeviceInterface.WaveformType.TREND);
            }
            else
            {
                // Limited amount of data available
                nEndPos = DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND, false);
            }

            SetupTimeScroll(ref dChart, nSeekVal, nEndPos, nEndPos - nSeekVal + 1, nSeekVal, true);

            TimeScrollBar.Visible = true;
            ZoomAllLever.Visible = true;

            dChart.ChartTime.chart.Highlight.Enabled = true;
        }

        /// <summary>
        /// Zooms out to the smallest RawGraphTime value larger than the current page divided by the
        /// sensor data rate, keeping the centre; nothing happens when no larger value exists. E.g.
        /// if the current value is 10 and the enum holds 5, 30 and 60, the page becomes 30 × rate.
        /// </summary>
        public void ZoomMinusTrend_Click(ref DataChart dChart, object sender, EventArgs e)
        {
            int t = int.MaxValue;
            int MinTimeMinutes = Convert.ToInt32((TimeScrollBar.LargeChange / DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND)));
            foreach (int enumVal in Enum.GetValues(typeof(DataChart.RawGraphTime)))
            {
                if (enumVal > MinTimeMinutes && enumVal < t)
                {
                    t = enumVal;
                }
            }

            if (t == int.MaxValue)
            {
                return;
            }

            CenterNewPageDisplay(dChart, (int)(t * DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND)), false);
        }

        /// <summary>
        /// Zooms in to the largest RawGraphTime value smaller than the current page divided by the
        /// rate, keeping the centre; nothing happens when no smaller value exists.
        /// </summary>
        public void ZoomPlusTrend_Click(ref DataChart dChart, object sender, EventArgs e)
        {
            int t = int.MinValue;
            int MinTimeMinutes = Convert.ToInt32((TimeScrollBar.LargeChange / DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND)));
            foreach (int enumVal in Enum.GetValues(typeof(DataChart.RawGraphTime)))
            {
                if (enumVal < MinTimeMinutes && enumVal > t)
                {
                    t = enumVal;
                }
            }

            if (t == int.MinValue)
            {
                return;
            }

            CenterNewPageDisplay(dChart, (int)(t * DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND)), false);
        }

        /// <summary>
        /// Makes the page span the whole scroll range and moves it to Minimum, forcing a refresh.
        /// </summary>
        public void ZoomAllTrend_Click(ref DataChart dChart, object sender, EventArgs e)
        {
            SetupTimeScroll(ref dChart,
                            -1,
                            -1,
                            TimeScrollBar.Maximum - TimeScrollBar.Minimum + 1,
                            TimeScrollBar.Minimum,
                            true);
        }
    }
}
