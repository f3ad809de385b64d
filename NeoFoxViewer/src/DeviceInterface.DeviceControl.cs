using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.Net.NetworkInformation;
using System.Drawing;

namespace NeoFoxViewer
{
    public partial class DeviceInterface
    {
        /// <summary>
        /// Information about the setting variables, one per parameter
        /// </summary>
        public class DeviceSettings{
            public DeviceInterface DevInterface;
            public bool Enabled;
            public bool SaveParameter;
            public bool SaveHostParam;
            public bool SavePerDevice;
            public Parameter ParameterID;
            public double Scaler;
            public string strDisplayName;
            public string strComment;
            public string strCategory;         
            public PropType pgType;            
            public object DefaultValue;
            public Type ValueType;
            /// <summary>
            /// The value is stored in the sensor's setting table rather than in this object, so it
            /// follows whichever SensorData is currently assigned to Sensor.
            /// </summary>
            public object dsValue{ get { return DevInterface.Sensor.SettingValue[(int)ParameterID].objValue;} set {DevInterface.Sensor.SettingValue[(int)ParameterID].objValue = value;} }

            public DeviceSettings(DeviceInterface d, Type iType, object iDefaultValue, bool iEnabled, bool iSaveParam, bool iPerDevice, bool iHostOnly, Parameter iParameterID, double iScaler, string istrDisplayName, string istrCategory, PropType iPropertyGridType, string istrComment){
                DevInterface = d;
                // The backing slot for this parameter is replaced, so building a second
                // DeviceSettings for the same ID discards the earlier value. Sensor.SettingValue
                // must already be sized to hold every Parameter index.
                DevInterface.Sensor.SettingValue[(int)iParameterID] = new SensorData.SettingValueClass();
                
                // Strings are seeded through the char-array constructor because string has no
                // parameterless constructor. Other value types start at their default value.
                if(iType == typeof(string))
                    DevInterface.Sensor.SettingValue[(int)iParameterID].objValue = Activator.CreateInstance(iType, new char[] {'h', 'e', 'l', 'l', 'o' });                
                else
                    DevInterface.Sensor.SettingValue[(int)iParameterID].objValue = Activator.CreateInstance(iType);

                Enabled = iEnabled;
                SaveParameter = iSaveParam;
                SaveHostParam = iHostOnly;
                SavePerDevice = iPerDevice;
                ParameterID = iParameterID;
                Scaler = iScaler;
                strDisplayName = istrDisplayName;
                strComment = istrComment;
                strCategory = istrCategory;
                pgType = iPropertyGridType;
                ValueType = iType;
                DefaultValue = iDefaultValue;

                // Host-only settings start from DefaultValue rather than the type's zero value,
                // because the device never supplies them.
                if(SaveHostParam)
                    DevInterface.Sensor.SettingValue[(int)iParameterID].objValue = DefaultValue;
            }
        }

        /// <summary>
        /// Information about the status variables, one per parameter
        /// </summary>
        public class DeviceStatus
        {
            public DeviceInterface DevInterface;
            public Parameter ParamType;
            public string strParam;
            public string strValue { get { return DevInterface.Sensor.StatusValue[(int)ParamType].strValue; } set { DevInterface.Sensor.StatusValue[(int)ParamType].strValue = value; } }
            public object objValue { get { return DevInterface.Sensor.StatusValue[(int)ParamType].objValue; } set { DevInterface.Sensor.StatusValue[(int)ParamType].objValue = value; } }
            
            public string strComment;
            public bool bShowInGui;
            public bool bHostSet;
            public bool NewGroup;
            public int Row;

            public DeviceStatus(int r, DeviceInterface d, Parameter p, bool ng, bool su, string sp, string sv, string sc)
            {
                DevInterface = d;
                // As with settings, this replaces any existing status slot for the parameter. The
                // slot must exist before strValue and objValue below are assigned.
                DevInterface.Sensor.StatusValue[(int)p] = new SensorData.StatusValueClass();                
                Row = r;
                ParamType = p;
                strParam = sp;
                strValue = sv;
                strComment = sc;
                NewGroup = ng;
                bShowInGui = su;
                bHostSet = false;
                objValue = null;
            }
        }

        /// <summary>
        /// Class used to store data that is used to calculate moving averages
        /// </summary>
        public class TrendAvgClass
        {
            private int entry;
            private int AvgCnt;
            private int AveragingSize;
            private double AvgTotal;
            private double[] AvgData;
            public double Average;

            public TrendAvgClass()
            {
                AvgData = new double[16];
                AveragingSize = 1;
                Clear();
            }
            public void Clear()
            {
                entry = 0;
                AvgTotal = 0;
                Average = 0;
                AvgCnt = 0;
                for (int iCnt = 0; iCnt < AvgData.Length; iCnt++)
                    AvgData[iCnt] = 0;
            }

            public double AddAvgData(double NewData, int avgSize)
            {
                // A change of window size discards all history, because the old total and slot
                // positions no longer match the new window.
                if (this.AveragingSize != avgSize)
                {
                    AveragingSize = avgSize;
                    Clear();
                }
                // A single NaN sample would poison the running total for ever, since subtracting
                // it back out still leaves NaN, so the buffer restarts instead.
                if (double.IsNaN(AvgTotal))
                    Clear();
                // The ring buffer keeps a running total, so the slot being overwritten is
                // subtracted before the new value is added, which keeps each sample O(1) whatever
                // the window size.
                AvgTotal -= AvgData[entry];
                AvgData[entry] = NewData;
                AvgTotal += AvgData[entry];
                // Until the window fills, the divisor is the count of real samples, so early
                // averages are not pulled toward zero by empty slots. For example, with size 4 and
                // samples 2 and 4, the result is 6/2 = 3 and not 6/4.
                if (AvgCnt < this.AveragingSize )
                    AvgCnt++;
                Average = AvgTotal / AvgCnt;
                // The buffer holds 16 slots, so avgSize must stay between 1 and 16. Above 16 the
                // index runs past the array, and a size of 0 or less leaves AvgCnt at 0 and
                // divides by zero.
                entry++;
                if (entry >= AveragingSize)
                    entry = 0;
                return Average;
            }
        }
        

        #region Device Control - Actions that can be performed by non-vendor specific calls

        /// <summary>
        /// Processes a single frame of incoming sensor data.  
        /// </summary>
        public bool ProcessDataFrame(ref ReadDataQueueUSBClass fox, bool Paused)
        {
            int i = 0;
            // The frame arrives as one flat array, with channel k occupying the block starting at
            // k × WAVE_DATA_POINTS, so the running index i walks it in channel-major order.
            for (int k = 0; k < NumSensorData; k++)
            {
                for (int j = 0; j < (int)WaveForm.WAVE_DATA_POINTS; j++)
                {
                    // Each sample is truncated to 16 bits, because the waveform store and charts
                    // use a 0–65535 range.
                    dTempWave[k][j] = (UInt16)fox.SensorData[i++];
                }
            }

            AddSensorData(WaveformType.WAVEFORM, ref dTempWave, (int)WaveForm.WAVE_DATA_POINTS, false);

            int DataPointerWave = this.DeviceGetCurrentDataPtr(WaveformType.WAVEFORM, Paused);

            Algorithm.Process(this, DataPointerWave, Paused);

            return true;
        }


        /// <summary>
        /// Sets the NeoFox sensor into data collection mode, and waits for new data.  
        /// </summary>
        public bool StartDataAcquisition()
        {
            PostDeviceCommand((int)Parameter.NEOFOX_ACQUISITION_RESTART, 1);
            SendPendingCommands();
            
            return true;
        }



        public bool CheckForData(bool Paused)
        {
            bool HasUpdated = false;
            // No more than 16 frames are handled per call, matching the 16-frame queue cap in
            // CheckForDataUSB, so that a backlog cannot stall the calling thread.
            for (int i = 0; i < 16; i++)
            {
                if (ReadQueueUSB.Count <= 0)
                    break;

                ReadDataQueueUSBClass fox = (ReadDataQueueUSBClass)ReadQueueUSB.Dequeue();
                if (fox == null)
                    break;

                // While this counter is positive, frames are dropped without processing or
                // logging. Each frame decrements it by one, so N frames after a recalibration are
                // skipped.
                if (_firstDataFrameAfterRecalibration > 0)
                    _firstDataFrameAfterRecalibration -= 1;   // this frame is discarded as it was part of the autocalibration operation.
                else if (!Paused)
                {
                    ProcessDataFrame(ref fox, Paused);

                    int DataPointerTrend = this.DeviceGetCurrentDataPtr(WaveformType.TREND, Paused);
                    this._dataLogger.writeSampleDataToLogFile(dTempTrend, DataPointerTrend, TrendGraphInfo);
                    HasUpdated = true;
                }
            }
            return HasUpdated;
        }

        /// <summary>
        /// Processes commands in the queue and sends them to the device
        /// </summary>
        public void SendPendingCommands()
        {
            // send all of the command that are pending in the write queue
            while (WriteQueueUSB.Count > 0)
            {
                WriteDataQueueUSBClass writeData = (WriteDataQueueUSBClass)WriteQueueUSB.Dequeue();
                if (writeData != null)
                {
                    // The value type picks the native setter: strings go through a 256-capacity
                    // buffer, floats go through the float call, and everything else is converted
                    // to an int. A null ParamValue would throw here.
                    if (writeData.ParamValue.GetType() == typeof(string))
                    {
                        StringBuilder retValue = new StringBuilder((string)writeData.ParamValue, 256);
                        DeviceSetParameterString(USBHandle, writeData.ParamType, retValue);
                    }
                    else if (writeData.ParamValue.GetType() == typeof(float))
                    {
                        DeviceSetParameterFloat(USBHandle, writeData.ParamType, (float)writeData.ParamValue);
                    }
                    else
                    {
                        int writeInt = GetIntFromObject(writeData.ParamValue);
                        DeviceSetParameter(USBHandle, writeData.ParamType, writeInt);
                    }
                }
            }

        }

        /// <summary>
        /// Checks for new incoming data and queues it.  
        /// </summary>
        public unsafe bool CheckForDataUSB(bool ContinueReading)
        {
            DeviceCheckForTimeout(HOST_CONNECTION_RESTART_NOW);
            // Queued setting commands are flushed before each read so that parameter changes reach
            // the device ahead of the next frame.
            SendPendingCommands();

            if (DeviceCheckForNewData(USBHandle) < 0)
            {
                return false;
            }
            // read data
            ReadDataQueueUSBClass fox = new ReadDataQueueUSBClass(NumSensorData, (int)WaveForm.WAVE_DATA_POINTS, System.DateTime.Now);
            int bytesRead = 0;
            // The buffer is pinned so the native call can write straight into the managed array,
            // which must be NumSensorData × WAVE_DATA_POINTS long.
            fixed (UInt32* data = &fox.SensorData[0])
            {
                bytesRead = DeviceGetSensorData(USBHandle, data, NumSensorData, (int)WaveForm.WAVE_DATA_POINTS);
            }
            // The native read returns the number of values it delivered. A short or failed read
            // drops the whole frame, because a partial waveform would misalign the LED channels.
            if (bytesRead != fox.SensorData.Length)
            {
                return false;
            }

            // save data in queue
            if (ReadQueueUSB.Count >= 16)
            {
                return true;
            }

            if (InterleaveRecoveryEna)
            {
                // Interleave recovery ends only once HOST_INTERLEAVE_RECOVERY milliseconds have
                // passed since its end time, and then the device is told to release held data.
                if ((System.DateTime.Now - InterleaveRecoveryEndTime).TotalMilliseconds >= HOST_INTERLEAVE_RECOVERY)
                {
                    InterleaveRecoveryEna = false;
                    DeviceHoldCurrentData(USBHandle, 0);
                }
            }

            ReadQueueUSB.Enqueue(fox);
            return true;

        }


        /// <summary>
        /// Used to send commands to the NeoFox device
        /// </summary>
        public bool PostDeviceCommand(int cmdType, object cmdValue)
        {
            try
            {
                WriteDataQueueUSBClass writeData = new WriteDataQueueUSBClass();
                writeData.ParamType = cmdType;
                writeData.ParamValue = cmdValue;
                WriteQueueUSB.Enqueue(writeData);
                return true;
            }
            catch (Exception ex)
            {
                string strMsg = "PostNeoFoxCommand Exception\r\n\r\n" + ex.ToString();
                frmMain.CheckAndLogException(ex, strMsg);
                return false;
            }
        }

        #endregion


        #region Non-Vendor Specific Functions

        public void CheckParameterLimits(ref DeviceSettings a)
        {

        }
        public static int StorageDebugAcceleration = 1;
        public static int FRAMES_TO_SKIP = 15;
        public static GraphParams[] WaveGraphInfo = new GraphParams[]
        {
            new GraphParams(0, true, true, 0, 65535, 1, false, 0, 0, "", "Sensor Data - Blue LED", DataChart.EnumText.Get(WaveStorage.BLUE_LED), Color.FromArgb(3183305), false, false, false, 1, false, false, true, double.MinValue, 65535, 0, 65535, 0, double.MaxValue, double.MaxValue, false, 80, 10, 40, DeviceInterface.WaveformType.WAVEFORM),
            new GraphParams(1, true, true, 0, 65535, 1, false, 0, 0, "", "Sensor Data - Red LED", DataChart.EnumText.Get(WaveStorage.RED_LED), Color.Pink, false, false, false, 1, false, false, true, double.MinValue, 65535, 0, 65535, 0, double.MaxValue, double.MaxValue, false, 80, 10, 40, DeviceInterface.WaveformType.WAVEFORM),
            new GraphParams(2, true, true, 0, 1.1, 1, false, 0, 0, "", "LED Cycle Timing", DataChart.EnumText.Get(WaveStorage.LED_TIMING), Color.Plum, false, false, true, 1, false, false, true, double.MinValue, 1.1, 0, 1.1, 0, double.MaxValue, double.MaxValue, false, 80, 10, 40, DeviceInterface.WaveformType.WAVEFORM)
        };
        public static GraphParams[] InvFFTGraphInfo = new GraphParams[]
        {
            new GraphParams(0, true, true, -0.1, 1.2, 1, false, 2, 2, "", "Decay Waveform", DataChart.EnumText.Get(InvFFTStorage.INVERSE_FFT_BLUE), Color.FromArgb(3183305), false, false, false, 1, false, false, true, double.MinValue, -0.1, 1.2, -0.1, 1.2, double.MaxValue, double.MaxValue, false, 80, 10, 40, WaveformType.INVFFT),
            new GraphParams(1, true, true, -0.1, 1.2, 1, false, 2, 2, "", "Decay Waveform", DataChart.EnumText.Get(InvFFTStorage.INVERSE_FFT_RED), Color.Pink, false, false, false, 1, false, false, true, double.MinValue, -0.1, 1.2, -0.1, 1.2, double.MaxValue, double.MaxValue, false, 80, 10, 40, WaveformType.INVFFT),
            new GraphParams(2, true, true, -0.1, 1.2, 1, false, 2, 2, "", "Decay Waveform", DataChart.EnumText.Get(InvFFTStorage.INVERSE_FFT_WAVE), Color.Plum, false, false, false, 1, false, false, true, double.MinValue, -0.1, 1.2, -0.1, 1.2, double.MaxValue, double.MaxValue, false, 80, 10, 40, WaveformType.INVFFT),
            new GraphParams(3, true, true, -0.1, 1.2, 1, false, 2, 2, "", "Decay Waveform", DataChart.EnumText.Get(InvFFTStorage.INVERSE_EXPONENTIAL), Color.FromArgb(15856114), false, false, false, 1, false, false, true, double.MinValue, -0.1, 1.2, -0.1, 1.2, double.MaxValue, double.MaxValue, false, 80, 10, 40, WaveformType.INVFFT)
        };

        public enum AdcControl : int
        {
            ADC_SHDN = 1,
            ADC_DITH = 2,
            ADC_MODE = 4,
            ADC_RAND = 8,
            ADC_GAIN_1P5 = 16,
            ADC_OE_N = 32,
            LedAlwaysOn = 64,
        }
        public enum AoutSrcType : int
        {
            [DataChart.TextRep("Disabled")] OFF = 0,
            [DataChart.TextRep("Oxygen (%)")] O2 = 1,
            [DataChart.TextRep("Temperature (C)")] TEMP = 2,
            [DataChart.TextRep("Pressure")] PRESSURE = 3,
            [DataChart.TextRep("TAU")] TAU = 4,
            [DataChart.TextRep("Oxygen (Displayed Units)")] ALT_O2 = 5,
        }
        public enum AutoGainStateType : int
        {
            READY = 0,
            TURN_ON_RED_LED_DC = 1,
            FIND_RED_LED_NOISE_LIMIT = 2,
            TURN_ON_BLUE_LED = 3,
            FIND_BEST_PGA_BLUE_LED = 4,
            SETUP_FINE_TUNING_BLUE = 5,
            FINAL_FINE_TUNING_BLUE = 6,
            SETUP_FINE_TUNING_RED = 7,
            FINAL_FINE_TUNING_RED = 8,
            ABORT = 9,
        }
        public enum CalMethod : int
        {
            [DataChart.TextRep("None")] NONE = 0,
            [DataChart.TextRep("Two point linear")] TWO_POINT = 1,
            [DataChart.TextRep("Multipoint")] MULTI_POINT = 2,
            [DataChart.TextRep("Single point")] SINGLE_POINT = 3,
        }
        public enum CalRegressionType : int
        {
            [DataChart.TextRep("None")] NONE = 0,
            [DataChart.TextRep("Linear")] LINEAR = 1,
            [DataChart.TextRep("Quadratic")] QUADRATIC = 2,
            [DataChart.TextRep("Exponential")] EXPONENTIAL = 3,
        }
        public enum CalSensor : int
        {
            [DataChart.TextRep("FOXY Sensor")] FOXY = 0,
            [DataChart.TextRep("HIOXY Sensor")] HIOXY = 1,
            [DataChart.TextRep("FOSPOR Sensor")] FOSPOR = 2,
        }
        public enum ChanStatusType : int
        {
            [DataChart.TextRep("Closed")] CLOSED = 0,
            [DataChart.TextRep("Init")] INIT = 1,
            [DataChart.TextRep("Ready")] READY = 2,
            [DataChart.TextRep("Data")] DATA = 3,
            [DataChart.TextRep("Active")] ACTIVE = 4,
            [DataChart.TextRep("Timeout")] TIMEOUT = 5,
        }
      
        /// <summary>
        /// Restarts the NeoFox LED sequence if it is enabled
        /// </summary>
        public bool DeviceSystemRestart()
        {
            if (NEOFOX_LED_SEQUENCE_ON == EnabledType.Enabled)
                InitNeoFoxRegisters(true);

            return true;
        }


        /// <summary>
        /// Checks for various timeouts
        /// </summary>
        public void DeviceCheckForTimeout(object ResetNow)
        {
            return;
        }

        /// <summary>
        /// Attempts to open the specified NeoFox device
        /// </summary>
        public void OpenTheDevice(int devSelect)
        {
            if (devSelect < 0)
                return;

            StringBuilder devName = new StringBuilder(256);
            StringBuilder devId = new StringBuilder(256);
            DeviceGetInfoSelect(devSelect, 0, devName);
            DeviceName = devName.ToString();
            DeviceGetInfoSelect(devSelect, 2, devId);
            DeviceID = devId.ToString();

            USBHandle = DeviceOpenChannel(devSelect, 0, 0);
        }

        /// <summary>
        /// Reads a stored data file and makes it the current sensor data
        /// </summary>
        public bool ReadFile(string strFile)
        {
            bool bSuccess = false;
            SensorData newSensor = null;
            bSuccess = SensorData.Read(strFile, ref newSensor, Sensor.SettingValue, Sensor.StatusValue);
            if (bSuccess)
            {
                Sensor = newSensor;
                SetDataRates();
                // The display buffer is copied only when the file holds at least as many channels
                // as the live device uses.
                if (Sensor.Wave.Data.Length >= NumSensorData)
                {
                    for (int k = 0; k < NumSensorData; k++)
                    {
                        for (int j = 0; j < (int)WaveForm.WAVE_DATA_POINTS; j++)
                        {
                            dTempWave[k][j] = Sensor.Wave.Data[k][j];
                        }
                    }
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Writes the current sensor data to a file
        /// </summary>
        public bool WriteFile(string strFile)
        {
            return Sensor.Write(strFile);
        }

        /// <summary>
        /// Exports the current sensor data to a file
        /// </summary>
        public bool ExportFile(string strFile, int interval, Globals.ExportUnitType units)
        {
            return Sensor.export(this, strFile, interval, units);
        }

        /// <summary>
        /// Opens the NeoFox sensor selected.  Will attempt to find the correct port if none is specified
        /// </summary>
        public bool Open(bool bSelectGUI, int vendorID, int productID)
        {
            int devCount = -1;
            // Without the selection dialog, discovery is expected to return the index to open, and
            // only a negative result fails. With the dialog, at least one device must be found,
            // and index 0 is opened.
            if (bSelectGUI == false)
            {
                // if no device ID was specified, check for all NeoFox ports plugged into the computer
                devCount = DevicePerformDiscovery(vendorID, productID, 1);
                if (devCount < 0)
                {
                    return false;
                }
            }
            else
            {
                if (DevicePerformDiscovery(vendorID, productID, 0) <= 0)
                    return false;

                devCount = 0;
            }
            // Get the NeoFox Port information.  If more than 1 device is plugged in, go to the last one
            // to find the one that is in boot mode
            frmMain.formMain.Enabled = true;
            OpenTheDevice(devCount);
            this.StartTime = System.DateTime.Now;
            // The millisecond part of the start time is dropped so that it falls on a whole
            // second.
            this.StartTime = StartTime.AddMilliseconds(-StartTime.Millisecond);
            DeviceIsValid = true;
            return true;
        }

        /// <summary>
        /// Clears any stored events before data collection starts
        /// </summary>
        public void Start()
        {
            ClearAllEvents();
        }
        /// <summary>
        /// Closes the USB channel to the device
        /// </summary>
        public bool Stop()
        {
            DeviceClose(USBHandle);
            USBHandle = -1;
            return true;
        }

        /// <summary>
        /// Deactivates the NeoFox, prevents sending data back to the computer.
        /// If the parameter is set to true, and the close flag is not enabled, prevent the device from 
        /// being turned off.
        /// </summary>
        public bool DeactivateDevice(bool IsApplicationExiting)
        {
            // At application exit, acquisition is left running unless the user chose to disable
            // the device on exit.
            if (IsApplicationExiting && frmMain.AppData.DisableNeoFoxOnExit == false)
            {
                return false;
            }
            PostDeviceCommand((int)Parameter.NEOFOX_ACQUISITION_RESTART, 0);
            return true;
        }

        /// <summary>
        /// Activates the NeoFox, tells the DSP to send data back to the computer
        /// </summary>
        public bool ActivateDevice()
        {
            SetDataRates();
            // With interleave on, acquisition is not restarted here; that restart is left to the
            // interleave handling.
            if (HOST_INTERLEAVE_ENA == EnabledType.Disabled)
                PostDeviceCommand((int)Parameter.NEOFOX_ACQUISITION_RESTART, 1);
            return true;
        }

        /// <summary>
        /// Closes the device and shuts down the interface thread.
        /// </summary>
        public void CloseDevice()
        {
            // Stop runs again inside Shutdown, so the handle is closed twice. The second close
            // receives -1.
            Stop();
            Shutdown();
        }
        /// <summary>
        /// Shuts down the background thread
        /// </summary>
        public void Shutdown()
        {
            Stop();
            if (usbThread != null)
            {
                ExitWorkerThread = true;
                // The worker thread gets up to 100 × 20 ms, about 2 seconds, to exit on its own
                // before it is aborted.
                for (int i = 0; i < 100; i++)
                {
                    if (usbThread.IsAlive == false)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(20);
                }
                // wait a little bit for threads to terminate
                usbThread.Abort();
            }
        }

        /// <summary>
        /// Generic wrapper for the interval write check
        /// </summary>
        public int CheckIntervalWrite(WaveformType wType)
        {
            return Sensor.CheckIntervalWrite(wType);
        }

        /// <summary>
        /// Generic wrapper for write events
        /// </summary>
        public void WriteEvent(int EventPtr, string strEvent)
        {
            Sensor.WriteEvent(EventPtr, strEvent);
        }

        /// <summary>
        /// Gets the event list
        /// </summary>
        public ArrayList GetEventList()
        {
            return Sensor.GetEventList();
        }

        /// <summary>
        /// Clears any stored events.
        /// </summary>
        public void ClearAllEvents()
        {
            Sensor.ClearAllEvents();
        }
        /// <summary>
        /// Returns the additional gain that is applied by the PGA based on the enumeration in NeoFox.h
        /// </summary>
        public double GetPgaGainLevel(ProgGainAmpType p)
        {
            switch (p)
            {
                case ProgGainAmpType.NEOFOX_PGA_GAIN_1x: return 1;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_2x: return 2;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_4x: return 4;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_8x: return 8;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_20x: return 20;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_40x: return 40;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_80x: return 80;
                case ProgGainAmpType.NEOFOX_PGA_GAIN_160x: return 160;
                // Any unknown gain enum value returns 0, which zeroes any gain that is multiplied
                // by it.
                default: return 0;
            }
        }

        /// <summary>
        /// Returns true if this NeoFox has received information about how it performs an auto-gain
        /// </summary>
        /// <returns></returns>
        public bool HaveReceivedAutoGainInformation()
        {
            try
            {
                if (Data[(int)Parameter.NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_A] == null)
                    return false;

                if (Data[(int)Parameter.NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_B] == null)
                    return false;

                if (Data[(int)Parameter.NEOFOX_PGA_GAIN_DIV_ADC_LIMIT] == null)
                    return false;

                if (Data[(int)Parameter.NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_STEP] == null)
                    return false;

                // A value of 0 in MAX_A or MAX_STEP, or 0xffff in MAX_B or the ADC limit, is taken
                // to mean the device has not reported it. Any cast failure also counts as not
                // received.
                if ((int)Data[(int)Parameter.NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_A].dsValue == 0)
                    return false;

                if ((int)Data[(int)Parameter.NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_B].dsValue == 0xffff)
                    return false;

                if ((int)Data[(int)Parameter.NEOFOX_PGA_GAIN_DIV_ADC_LIMIT].dsValue == 0xffff)
                    return false;

                if ((int)Data[(int)Parameter.NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_STEP].dsValue == 0)
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the initial values for the NeoFox device
        /// </summary>
        public bool InitNeoFoxRegisters(bool Restart)
        {
            if (Restart)
            {
                try
                {
                    PostDeviceCommand((int)Parameter.NEOFOX_ACQUISITION_RESTART, 1);
                }
                catch
                {

                }
            }

            return true;
        }

        /// <summary>
        /// Called when the user presses Increase/Decrease LED rate
        /// </summary>
        public void UpdateLedCycleRate(bool IncreaseRate)
        {
            int RateHz;
            int CurrentRateHz;
            DeviceSettings d = Data[(int)Parameter.NEOFOX_LED_CLOCK_RATE];
            ClkSelectionType NeoFoxClkSelection = (ClkSelectionType)d.dsValue;

            // The measured cycle rate is rounded to the nearest whole Hz before it is compared
            // with the enum values.
            CurrentRateHz = (int)(LedCycleRateHz + 0.5);
            RateHz = CurrentRateHz;
            if (IncreaseRate == false)
            {
                // The clock enum values are treated as rates in Hz and are walked in ascending
                // order. Lowering the cycle rate selects the first clock value above the current
                // rate. If there is none, the rate stays unchanged.
                foreach (ClkSelectionType r in Enum.GetValues(typeof(ClkSelectionType)))
                {
                    if ((int)r > RateHz)
                    {
                        RateHz = (int)r;
                        break;
                    }
                }
            }
            else
            {
                // Raising the cycle rate selects the largest clock value below the current rate.
                // If the current rate is at or below the smallest value, the stored clock is kept.
                int lastValue = -1;
                foreach (ClkSelectionType r in Enum.GetValues(typeof(ClkSelectionType)))
                {
                    if ((int)r >= RateHz)
                    {
                        RateHz = (lastValue >= 0) ? lastValue : (int)d.dsValue;
                        break;
                    }

                    lastValue = (int)r;
                }
            }

            // The device is only sent a command when the chosen clock differs from the stored one.
            if (RateHz != (int)d.dsValue)
            {
                d.dsValue = (ClkSelectionType)RateHz;
                SetParameterValue(d.ParameterID, d.dsValue, false);
            }
        }

        /// <summary>
        /// Returns the description of the device currently opened
        /// </summary>
        public string GetDeviceDescription()
        {
            if (ForFileViewing)
                return null;
            string strDeviceName = this.DeviceID;
            string strDeviceKind = "";
            StringBuilder retValue = new StringBuilder(256);
            DeviceGetParameter(USBHandle, (int)Parameter.HOST_PROD_TYPE, retValue);
            if (retValue.ToString().Length > 0)
                strDeviceKind = retValue.ToString();

            try
            {
                if (strDeviceKind != null && strDeviceKind.Length > 0)
                {
                    // For these two product types the device ID is appended to tell units apart.
                    // For any other type, only the product name is shown.
                    if (strDeviceKind == "NeoFox" || strDeviceKind == "SelriDex HSU")
                        strDeviceName = strDeviceKind + "-" + this.DeviceID;
                    else
                        strDeviceName = strDeviceKind;
                }

                if (!MasterTab)
                {
                    // The name list is rebuilt only when its first entry no longer matches, so
                    // repeated calls keep the same list.
                    if (strDeviceNames == null || strDeviceNames.Count == 0 || (string)strDeviceNames[0] != strDeviceName)
                    {
                        strDeviceNames = new ArrayList();
                        strDeviceNames.Add(strDeviceName);
                    }
                }
            }
            catch
            {
            }
            return strDeviceName;
        }

        /// <summary>
        /// Called in processdata daemon, if true, the RED LED is used to generate o2 sat
        /// </summary>
        public bool UseRedLed()
        {
            LedControlType ledControl = NEOFOX_LED_CONTROL;
            EnabledType ledSel = NEOFOX_DISABLE_RED_LED;
            // The red LED is used only when it is not disabled and the LED control is set to drive
            // both LEDs.
            if (ledSel == EnabledType.Disabled && ledControl == LedControlType.BlueAndRedLed)
                return true;

            return false;
        }

        public bool StartApdAutoset()
        {
            this.PostDeviceCommand((int)Parameter.NEOFOX_APD_CONTROL_RESTART, 1);
            return true;
        }

        #endregion

        #region Vendor Specific Functions

        /// <summary>
        /// Rate at which the ADC samples
        /// </summary>
        public double AdcSampleRateHz { get { return Sensor.AdcSampleRateHz; } set { Sensor.AdcSampleRateHz = value; } }
        /// <summary>
        /// Rate at which the LED are flashed
        /// </summary>
        public double LedCycleRateHz { get { return Sensor.LedCycleRateHz; } set { Sensor.LedCycleRateHz = value; } }
        /// <summary>
        /// Amount of time for a single LED cycle
        /// </summary>
        public double LedCyclePerioduSec { get { return Sensor.LedCyclePerioduSec; } set { Sensor.LedCyclePerioduSec = value; } }
        /// <summary>
        /// Rate at which the data waveform points come in reference to the LED clock
        /// </summary>
        public double WaveformDataRateMHz { get { return Sensor.WaveformDataRateMHz; } set { Sensor.WaveformDataRateMHz = value; } }
        /// <summary>
        /// Number of ADC samples per LED cycle.  Computed by (AdcSampleRateHz / LedCycleRateHz)
        /// </summary>
        public double DataPointsPerCycle{ get{ return Sensor.AdcSampleRateHz / Sensor.LedCycleRateHz; } }

        /// <summary>
        /// Function copies data from the internal memory to storage (note this happens from the calling thread, queueing up the data for processing if necessary
        /// </summary>
        public void AddSensorData(WaveformType wType, ref UInt16[] fData, int Entry, int NumToCopy, bool ClearArrayFirst)                                            
        {
            Sensor.AddSensorData(wType, ref fData, Entry, NumToCopy, ClearArrayFirst);
        }
        /// <summary>
        /// Copies data from a device for storage inside of the the Sensor
        /// </summary>
        public void AddSensorData(WaveformType wType, ref float[] fData, int Entry, int NumToCopy, bool ClearArrayFirst)
        {
            Sensor.AddSensorData(wType, ref fData, Entry, NumToCopy, ClearArrayFirst);
        }
        public void AddSensorData(WaveformType wType, ref UInt16[][] dData, int NumToCopy, bool ClearArrayFirst)
        {
            Sensor.AddSensorData(wType, ref dData, NumToCopy, ClearArrayFirst);
        }
        public void AddSensorData(WaveformType wType, ref float[][] dData, int NumToCopy, bool ClearArrayFirst)
        {
            Sensor.AddSensorData(wType, ref dData, NumToCopy, ClearArrayFirst);
        }

        /// <summary>
        /// Provides caller with ability to return a graph type based on the string name of the graph
        /// The graphSet will be evaluated for a match.
        /// </summary>
        public static int GetGraphIndexFromName(string strName, GraphParams[] graphSet)
        {
            foreach (GraphParams g in graphSet)
            {
                if (g.szText == strName)
                    return g.GraphType;
            }
            return -1;
        }

        /// <summary>
        /// Returns whether the Neofox has new DSP data received
        /// </summary>
        public bool DeviceGetNewDataReceived(WaveformType wType, bool Reset)
        {
            return Sensor.DeviceGetNewDataReceived(wType, Reset);
        }


        /// <summary>
        /// Returns the pointer to the current DSP data
        /// </summary>
        public int DeviceGetCurrentDataPtr(WaveformType wType, out bool Overflow, bool Paused)
        {
            return Sensor.DeviceGetCurrentDataPtr(wType, out Overflow, Paused);
        }

        /// <summary>
        /// Returns the pointer to the current DSP data, ignoring over flow value 
        /// </summary>
        public int DeviceGetCurrentDataPtr(WaveformType wType, bool Paused = false)
        {
            return Sensor.DeviceGetCurrentDataPtr(wType, Paused);
        }

        /// <summary>
        /// Wraps DeviceGetMaxStoragePtr
        /// </summary>
        public int DeviceGetMaxDataPtr(WaveformType wType)
        {
            return Sensor.DeviceGetMaxDataPtr(wType);
        }

        /// <summary>
        /// Returns whether the tracking memory has overflown or not
        /// </summary>
        public bool DeviceGetOverflow(WaveformType wType)
        {
            return Sensor.DeviceGetOverflow(wType);
        }

        /// <summary>
        ///  Returns how much data has been stored (may be different than the pointer in case of data overflow_
        /// </summary>
        public int DeviceGetStorageSize(WaveformType wType)
        {
            return Sensor.DeviceGetStorageSize(wType);
        }

        /// <summary>
        /// Returns the Status value of a parameter which is a 16 bit, 8.8 integer and can be directly converted to a temperature 
        /// </summary>
        public float GetBoardTemp(Parameter p)
        {
            StringBuilder retValue = new StringBuilder(256);
            int thetemp = DeviceGetParameter(USBHandle, (int)p, retValue);
            float f;
            // The value is unsigned 16.16 fixed point, so it is divided by 65536; for example,
            // 0x00198000 reads as 25.5. The invalid marker is returned as float.MaxValue so that
            // callers can hide it.
            if (thetemp == InvalidBoardTemperature)
                f = float.MaxValue;
            else
                f = ((float)thetemp / 65536);
            return f;
        }


        /// <summary>
        /// Reads a floating point parameter from the device using the vendor specific API.
        /// </summary>
        public float GetBoardTrendParamFloat(Parameter p, bool HideZero = false)
        {
            StringBuilder retValue = new StringBuilder(256);
            float floatValue = DeviceGetParameterFloat(USBHandle, (int)p, retValue);
            // With HideZero set, a zero reading becomes float.MaxValue, which acts as the hide
            // marker for charts.
            if (floatValue == 0)
            {
                if (HideZero == true)
                    floatValue = float.MaxValue;
            }
            return floatValue;
        }
        public float GetBoardTrendParam(Parameter p, bool HideZero, bool Scale64K)
        {
            StringBuilder retValue = new StringBuilder(256);
            int i = DeviceGetParameter(USBHandle, (int)p, retValue);
            float f;
            if (i == 0 && HideZero == true)
                f = float.MaxValue;
            else
                if (Scale64K == true)
                    f = ((float)i / 65536);
                else
                    f = i;
            return f;
        }

        /// <summary>
        /// Returns a data value from the neofox
        /// </summary>
        public bool DeviceGetDataValue(WaveformType wType, int dIndex, int dPtr, ref double dData, double NoDataValue)
        {
            return Sensor.DeviceGetDataValue(wType, dIndex, dPtr, ref dData, NoDataValue);
        }

        /// <summary>
        /// Function extracts a range of values from the NeoFox device.
        /// startpoint is the first points to be returned.
        /// MaxCount is the maximum number of points to return (limit to screen size or whatever output you are using)
        /// Interval specifices the number of points over with to compute the average.  If Average = 1, say Interval is 8, then each point will be y[i] = (y[i*8]+y[i*8+1] ... y[i*8+7])/8
        /// NoDataValue, if present, will prevent the average function from including any data values equal to that number.  If that number is NaN, then no data will be included in the average
        /// </summary>
        public int DeviceGetWaveformData(WaveformType wType, int dIndex, int Start, int MaxCount, int Interval, double NoDataValue, ref double[] dData, double DataSkipRatio, bool AltHiLo)
        {
            if (dData == null)
                return 0;
            bool addValues = false;
            int irv = 0;
            double currentValue = 0;
            // An Interval of 0 is treated as 1 so that no caller divides by zero.
            if (Interval == 0) Interval = 1;
            if (Start < 0)
                Start = 0;
            // In min/max mode, Average trails the output index by one skip step, so each odd
            // output pair covers the raw points between the previous index and the current one.
            int Average = Start - (int)DataSkipRatio;
            if (Average < 0)
                Average = 0;

            double i = 0;
            while (true)
            {
                int index;

                index = Start + (int)i;
                if (AltHiLo == false)
                {
                    addValues = DeviceGetDataValue(wType, dIndex, index, ref currentValue, NoDataValue);
                    // A true return from DeviceGetDataValue ends the scan, and dData is not
                    // written for that index. The count returned is the number of slots filled
                    // before that point.
                    if (addValues)
                        break;
                    dData[irv] = currentValue;
                }
                else
                {
                    // Min/max mode fills outputs in pairs: the even slot is left for later, and on
                    // the odd slot both slots are written, min first then max. For this reason
                    // MaxCount should be even.
                    if ((irv & 1) != 0)
                    {
                        double cMin = double.MaxValue;
                        double cMax = double.MinValue;
                        for (; Average < index; Average++)
                        {
                            addValues = DeviceGetDataValue(wType, dIndex, Average, ref currentValue, NoDataValue);
                            if (addValues)
                                break;
                            if (currentValue != NoDataValue)
                            {
                                if (cMax < currentValue) cMax = currentValue;
                                if (cMin > currentValue) cMin = currentValue;
                            }
                        }
                        // If every raw point in the span matched NoDataValue, or the span was
                        // empty, both slots are set to NoDataValue so the chart shows a gap rather
                        // than a spurious extreme.
                        if (cMax == double.MinValue || cMin == double.MaxValue)
                        { dData[irv-1] = NoDataValue; dData[irv] = NoDataValue; }
                        else
                        {
                            dData[irv - 1] = cMin;
                            dData[irv] = cMax;
                        }
                    }
                }
                if (addValues)
                    break;

                irv++;
                if (irv >= MaxCount)
                    break;
                // DataSkipRatio is fractional, and it is accumulated as a double before
                // truncating, so decimation does not drift. For example, a ratio of 2.5 reads
                // indices 0, 2, 5, 7, 10 from Start.
                i += DataSkipRatio;
            }
            return irv;
        }


        /// <summary>
        /// Updates the LED cycle rate.  Changing the ADC effective caused the DC filters to intermingle--solution is to change the LOW_NOISE_CLK_CYCLES count (which resets the LED timing logic)
        /// </summary>
        public void UpdateClockRate()
        {
            SetDataRates();
            DeviceSystemRestart();
        }

        /// <summary>
        /// Returns the approximate sample rate of the ADC that goes into computing the LED cycle rate
        /// </summary>
        public double GetEffectiveAdcRate()
        {
            double sampleRate = 12000000;
            int ClockDivider = (int)NEOFOX_ADC_CLK_DIVIDER;
            // The divider sets the effective ADC rate as 12 MHz / (divider/2 + 1) using integer
            // halving, so dividers 2 and 3 both give 6 MHz, and 0 or 1 give the full 12 MHz.
            sampleRate /= ((ClockDivider / 2) + 1);

            return sampleRate;
        }

        /// <summary>
        /// Function copies wavform data between two points for display purposes.  In pasued mode,
        /// slider control causes DataPointer to range between 0 and MaxPointer.   This function will
        /// redo the data to accomodate.
        /// </summary>
        public int UpdateWaveformData(int DataPointer, int MaxPointer, bool Paused)
        {
            // Only paused mode re-runs the algorithm on stored data; live mode returns -1 and
            // leaves the display to the incoming frames.
            if (Paused == false)
                return -1;
            int maxIndex = DeviceGetMaxDataPtr(WaveformType.WAVEFORM);
            // Maps the paused slider position onto the waveform store by proportion, e.g.
            // DataPointer 50 of MaxPointer 100 with a max index of 400 gives waveform index 200.
            // MaxPointer must be nonzero, or the division yields infinity or NaN before the cast
            // to int.
            int WaveformIndex = (int)(DataPointer * (double)maxIndex / MaxPointer);

            Algorithm.Process(this, WaveformIndex, Paused);
            return Sensor.SetPausedDataPointer(DataPointer);
        }

        /// <summary>
        /// If the clock rate changed, this function will recompute the various parameters
        /// </summary>
        public void SetDataRates()
        {
            double ClockRate;
            double LedCycleTimeHz;
            bool hasChanged = false;
            if (ForFileViewing == false)
            {
                ClockRate = GetEffectiveAdcRate();
                LedCycleTimeHz = (int)NEOFOX_LED_CYCLE_TIME;
                // The cycle time is clamped to at least 1 so that the rate calculation never
                // divides by zero.
                if (LedCycleTimeHz <= 0) LedCycleTimeHz = 1;
                // The master tab recomputes rates on a 2-second cycle, and other tabs on a
                // 10-second cycle.
                double cycleTime = 10;
                if (MasterTab == true)
                    cycleTime = 2;

                hasChanged = Sensor.SetDataRates(ClockRate, LedCycleTimeHz, NEOFOX_DUTY_CYCLE_SEC_ON, NEOFOX_DUTY_CYCLE_SEC_OFF, cycleTime);
            }

            // note setting _dataRatesHaveChanged requires that it only happen in this single thread
            if (hasChanged)
                DataRatesHaveChanged = true;
        }

        /// <summary>
        /// Function recomputes the LED cycle rate such that the trend display collects data once every 10 seconds
        /// </summary>
        public void RecomputeAveragingRateFor10Hz()
        {
            if (ForFileViewing)
                return;

            double ClockRate = GetEffectiveAdcRate();

            EnabledType EnaGetOnlyLoLed = NEOFOX_GET_ONLY_LED_LO;

            // Worked example: divider 2 gives 6,000,000 / 1024 ≈ 5859; dividing by 20 with both
            // LEDs gives about 293 averaging cycles, or about 146 when only the low LED is taken
            // (divide by 40).
            ClockRate = ClockRate / 1024;

            double NewCycleRate;
            if (EnaGetOnlyLoLed == EnabledType.Enabled)
                NewCycleRate = ClockRate / 40;
            else
                NewCycleRate = ClockRate / 20;    // 20 cycles for 2 LEDs

            int NumCycles = Convert.ToInt32(NewCycleRate);

            SetParameterValue(Parameter.NEOFOX_LED_AVG_CYCLES, NumCycles, false);
            // The recovery cycle count is a percentage of the averaging cycles taken from
            // NUM_USB_RD_MASK, with integer division rounding down. For example, 293 cycles at 10
            // gives 29.
            int nType2 = NumCycles * NUM_USB_RD_MASK / 100;
            SetParameterValue(Parameter.NEOFOX_LED_RECOVERY_CYCLES, nType2, false);

        }
        #endregion

        // ********************** DeviceInterface Extension Methods ***********************************  //  
        public double DeviceGetSensorDataRate(WaveformType wType)
        {
            return Sensor.DeviceGetSensorDataRate(wType);
        }  
        // ******************************************************************************************  //
        #region NativeMethods

        public static void MultiplatformDllLoader()
        {
            string lpAddress;
            string dllFile;

            lpAddress = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            // The native library is loaded from a subfolder named after PROCESSOR_ARCHITECTURE, so
            // that the 32-bit and 64-bit builds each find a matching DLL before the first P/Invoke
            // call.
            dllFile = lpAddress + Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") + @"\" + @"DeviceInterface.dll";
            if (LoadLibrary(dllFile) == IntPtr.Zero)
                throw new Win32Exception("Cannot load " + dllFile);

        }
        #endregion

    }



}
