/*
 * Builds and drives one device tab. The constructor sizes the waveform and trend buffers from the
 * WaveStorage and TrendStorage enums and initialises sensor, settings, status and DAC tables. It
 * then wraps the USB queues for thread safety. Only for a live single-device tab does it open the
 * USB device and start a worker thread that polls for data until shutdown. SetParameterValue is
 * the path for a parameter change: it converts strings through the Parse helpers, applies limits,
 * triggers UI or timing updates and posts the value to the device unless the parameter is
 * host-only. The display helpers read stored values or query the device, and SaveSettings and
 * RestoreSettings copy values between Data and save arrays indexed by ParameterID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using System.Threading;
using System.Windows.Forms;
using System.Windows;

namespace NeoFoxViewer
{
	public partial class DeviceInterface
	{
		/// <summary>
		/// Starts at -1, a value no opened device handle is given here.
		/// </summary>
		public int USBHandle = -1;
		/// <summary>
		/// These unsynchronized queues back the Queue.Synchronized wrappers made in the
		/// constructor; only access through WriteQueueUSB and ReadQueueUSB is covered by the
		/// wrapper's locking.
		/// </summary>
		private System.Collections.Queue WriteQueueUSB_NoSync = new System.Collections.Queue();
		private System.Collections.Queue ReadQueueUSB_NoSync = new System.Collections.Queue();

        public string DeviceName = "NeoFox"; 
		public string DeviceID = "";
		/// <summary>
		/// Adding zero milliseconds leaves this at the construction time, so it is already at or
		/// before any later DateTime.Now.
		/// </summary>
		public System.DateTime InterleaveRecoveryEndTime = System.DateTime.Now.AddMilliseconds(0.0);
		/// <summary>
		/// Replaced in usbFunc by the worker thread's start time, rounded down to a whole second.
		/// </summary>
		public System.DateTime StartTime = System.DateTime.Now.AddMilliseconds(0);

        public AlgorithmClass Algorithm = new AlgorithmClass();
        private SensorData Sensor = new SensorData();
        
		/// <summary>
		/// One GraphParams per trend chart; the leading integer matches each entry's position in
		/// the array, 0 through 20, and entries 13 to 20 pass false for the two flags that follow
		/// it, unlike entries 0 to 12.
		/// </summary>
		public GraphParams[] TrendGraphInfo =
        {
        	new GraphParams(0, true, true, 0.0, 100.0, 1.0, false, 1, 1, "%", "Oxygen", DataChart.EnumText.Get(DeviceInterface.TrendStorage.OXYGEN), Color.FromArgb(0x3092C9), false, false, false, 2, false, true, false, double.MinValue, double.MaxValue, -100.0, double.MinValue, double.MaxValue, 3.0, 1.0, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(1, true, true, 0.0, 5.0, 1.0, false, 3, 3, " us", "Tau", DataChart.EnumText.Get(DeviceInterface.TrendStorage.TAU), Color.FromArgb(0xF1F1F2), false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.01, 0.002, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
	        new GraphParams(2, true, true, 20.0, 30.0, 1.0, false, 2, 2, "º C", "Sensor Temperature", DataChart.EnumText.Get(DeviceInterface.TrendStorage.SENSOR_TEMPERATURE), Color.Coral, false, false, false, 2, false, false, false, double.MinValue, 150.0, -50.0, double.MinValue, double.MaxValue, 1.0, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(3, true, true, 90.0, 20.0, 1.0, false, 1, 1, " kPa", "Air Pressure", DataChart.EnumText.Get(DeviceInterface.TrendStorage.AIR_PRESSURE), Color.Green, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 10.0, 5.0, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),

            new GraphParams(4, true, true, 0.0, 10.0, 1.0, false, 3, 3, " us", "BLUE: Decay Time", DataChart.EnumText.Get(DeviceInterface.TrendStorage.BLUE_DECAY_TIME), Color.Cyan, false, false, false, 2, false, false, false, double.MinValue, 1000.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(5, true, true, 0.0, 65535.0, 1.0, false, 0, 0, "", "BLUE: Signal Amplitude", DataChart.EnumText.Get(DeviceInterface.TrendStorage.BLUE_AMPLITUDE), Color.Cyan, false, false, false, 2, false, false, true, double.MinValue, 65535.0, 0.0, 65535.0, 0.0, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(6, true, true, 0.0, 90.0, 1.0, false, 1, 1, " dB", "BLUE: Waveform Signal Quality", DataChart.EnumText.Get(DeviceInterface.TrendStorage.BLUE_WAVEFORM_SNR), Color.Cyan, false, false, true, 2, false, false, true, double.MinValue, 100.0, 0.0, double.MinValue, double.MaxValue, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),

            new GraphParams(7, true, true, 0.0, 10.0, 1.0, false, 3, 3, " us", "RED: Decay Time", DataChart.EnumText.Get(DeviceInterface.TrendStorage.RED_DECAY_TIME), Color.Pink, false, false, false, 2, false, false, false, double.MinValue, 1000.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(8, true, true, 0.0, 65535.0, 1.0, false, 0, 0, "", "RED: Signal Amplitude", DataChart.EnumText.Get(DeviceInterface.TrendStorage.RED_AMPLITUDE), Color.Pink, false, false, false, 2, false, false, true, double.MinValue, 65535.0, 0.0, 65535.0, 0.0, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(9, true, true, 0.0, 90.0, 1.0, false, 1, 1, " dB", "RED: Waveform Signal Quality", DataChart.EnumText.Get(DeviceInterface.TrendStorage.RED_WAVEFORM_SNR), Color.Pink, false, false, true, 2, false, false, true, double.MinValue, 100.0, 0.0, double.MinValue, double.MaxValue, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(10, true, true, 2.4, 0.2, 1.0, false, 2, 2, " V", "Voltage: ADC Ref", DataChart.EnumText.Get(DeviceInterface.TrendStorage.SENSOR_VREF), Color.HotPink, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(11, true, true, 120.0, 50.0, 1.0, false, 1, 1, " V", "Voltage: APD", DataChart.EnumText.Get(DeviceInterface.TrendStorage.APD_VOLTAGE), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(12, true, true, 0.0, 6.0, 1.0, false, 2, 2, " V", "Voltage: Board", DataChart.EnumText.Get(DeviceInterface.TrendStorage.BOARD_VOLTAGE), Color.HotPink, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, double.MaxValue, double.MaxValue, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),

            new GraphParams(13, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 1", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_1), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(14, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 2", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_2), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(15, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 3", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_3), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(16, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 4", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_4), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
        
            new GraphParams(17, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 5", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_1), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(18, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 6", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_2), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(19, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 7", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_3), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
            new GraphParams(20, false, false, 0.0, 5.0, 1.0, false, 3, 3, " us", "Math 8", DataChart.EnumText.Get(DeviceInterface.TrendStorage.MATH_4), Color.Violet, false, false, false, 2, false, false, false, double.MinValue, 500.0, 0.0, double.MinValue, double.MaxValue, 0.5, 0.1, false, double.MinValue, 10, 40, DeviceInterface.WaveformType.TREND),
         };
		
		//************************************************
		// Create Device
		//************************************************
		public DeviceInterface(bool bShowGUI, bool bForFileViewing, System.Collections.ArrayList strDeviceList)
		{			
			// Set before anything else because the end of the constructor reads it to decide
			// whether to open hardware.
			ForFileViewing = bForFileViewing;
            // A null list means a single-device tab with one device; a non-null list makes a
            // master tab whose device count is the list length. In the single case strDeviceNames
            // stays null.
            if (strDeviceList == null)
            {
                MasterTab = false;
                NumDevices = 1;
                strDeviceNames = strDeviceList;
                DeviceID = "Unknown";
            }
            else
            {
                MasterTab = true;
                NumDevices = strDeviceList.Count;
                strDeviceNames = strDeviceList;
                DeviceID = "Master";
            }

			// Allocate space for the sensor waveforms
			System.Array WaveformList = Enum.GetValues(typeof(WaveStorage));
			// One waveform slot per WaveStorage enum member.
			NumWaveforms = WaveformList.Length;
			NumSensorData = 3;

            _firstDataFrameAfterRecalibration = FRAMES_TO_SKIP;

            if (NumWaveforms > 0)
            {
                // Allocate space for waveform
                dTempWave = new ushort[NumWaveforms][];
                // Jagged array: for each waveform kind, a ushort buffer of NUM_SENSOR samples.
                for (int i = 0; i < NumWaveforms; i++)          // array of arrays       
                    dTempWave[i] = new ushort[NUM_SENSOR];
            }


			// Allocate space for the Device data
			System.Array TrendList = Enum.GetValues(typeof(TrendStorage));
			TrendListLength = TrendList.Length;
            // One trend slot per trend field per device, e.g. a 10-member TrendStorage with 3
            // devices gives 30 slots.
            NumTrends = TrendListLength * NumDevices;
            if (NumTrends > 0)
            {
                // Each slot holds two floats.
                dTempTrend = new float[NumTrends][];                                  // Create Dev#/Trendfield temp arrays
                for (int i = 0; i < NumTrends; i++)
                    dTempTrend[i] = new float[2];

                // Create Dev#/Trendfield average trend
                dAvgTrend = new TrendAvgClass[NumTrends];
                for (int i = 0; i < NumTrends; i++)
                    dAvgTrend[i] = new TrendAvgClass();
            }

			// Sensor is sized for the device count here; SetParameterValue later indexes
			// Sensor.SettingValue by parameter.
			Sensor.Init(NumDevices);
            Sensor.Wave.AddInterval = SensorData.WaveformAddInterval;
			InitSettings();

			InitStatus();
            // Both restart counters start at zero and use format "F0", so they display with no
            // decimals.
            SetStatusValue(Parameter.HOST_CONNECTION_RESTARTS, 0.0D, "F0");
            SetStatusValue(Parameter.HOST_CONNECTION_RESTART_NOW, 0.0D, "F0");

			InitDacRanges();
			
			// Initialize the queues
			WriteQueueUSB = Queue.Synchronized(WriteQueueUSB_NoSync);
			ReadQueueUSB = Queue.Synchronized(ReadQueueUSB_NoSync);

			// Master tabs and file viewing keep their buffers but never open the device or start
			// the USB thread.
			if (!bForFileViewing && !MasterTab)     // Only open the device if this is a single tab
			{
				// The Win32 GetModuleHandleA with a null name returns the module handle of the
				// running executable, which is passed on to ApplicationStartup.
				int AppInstance = GetModuleHandleA(null);

				ApplicationStartup(AppInstance);

				// If Open fails, the constructor returns without a worker thread, so no data is
				// polled for this tab.
				if (!Open(bShowGUI, NEOFOX_USB_VENDOR_ID, NEOFOX_USB_PRODUCT_ID))
					return;

                usbThread = new Thread(new ThreadStart(this.usbFunc));
				usbThread.Start();  // ** USB THREAD ***
			}
		}


		/// <summary>
		/// Body of the USB worker thread. It marks initialisation complete, flushes commands queued
		/// before the thread ran, then polls for data about every 2 ms. It keeps polling until the
		/// main form is closing or ExitWorkerThread is set, and finally calls Stop on this same
		/// thread.
		/// </summary>
		public void usbFunc()       
		{
			InitComplete = true;
			SendPendingCommands();

			StartTime = DateTime.Now;
			// Drops the millisecond part: a start at 5.437 s past the minute becomes 5.000 s.
			StartTime = StartTime.AddMilliseconds(-StartTime.Millisecond);
            
            do
			{
                CheckForDataUSB(true);
                // The short sleep yields the CPU between polls rather than spinning.
                Thread.Sleep( 2 );
            } while (!frmMain.bIsClosing && ExitWorkerThread != true);

			Stop();          			
		}

		public static void DeviceStartup()
		{
		}

		public static void DeviceShutdown()
		{
			// Static shutdown step for the process, matched to the ApplicationStartup call made
			// per live tab in the constructor.
			ApplicationShutdown();
		}

        public void setDataLogger(DataLoggingSingleDevice dataLogger)
        {
            // Stores the logger reference; this method does nothing else.
            _dataLogger = dataLogger;            
        }

		//************************************************
		// Reset the calibration and analog output settings to their defaults
		//************************************************
		public void DeviceClearCalibration(bool ClearAll)
		{
			// Resets each calibration and analog-output field to the DefaultValue of its Data
			// entry, cast to the field's type; it only assigns fields and posts nothing to the
			// device.
			NEOFOX_CAL_NOTES = (string)Data[160].DefaultValue;
			NEOFOX_CAL_SERIAL_NUMBER = (string)Data[161].DefaultValue;
			NEOFOX_CAL_SENSOR_TYPE = (CalSensor)Data[162].DefaultValue;
			NEOFOX_CAL_TEMP_SOURCE = (TemperatureSrc)Data[165].DefaultValue;
			NEOFOX_CAL_METHOD = (CalMethod)Data[163].DefaultValue;
			NEOFOX_CAL_DEFAULT_TEMP = (float)Data[164].DefaultValue;
			NEOFOX_CAL_DATE = (string)Data[166].DefaultValue;
			NEOFOX_CAL_2PT_TAU_0 = (float)Data[170].DefaultValue;
			NEOFOX_CAL_2PT_TAU_1 = (float)Data[171].DefaultValue;
			NEOFOX_CAL_2PT_O2_0 = (float)Data[172].DefaultValue;
			NEOFOX_CAL_2PT_O2_1 = (float)Data[173].DefaultValue;
			NEOFOX_CAL_2PT_SLOPE = (float)Data[174].DefaultValue;
			NEOFOX_CAL_2PT_OFFSET = (float)Data[175].DefaultValue;
			NEOFOX_CAL_1PT_TAU = (float)Data[186].DefaultValue;
			NEOFOX_CAL_1PT_O2 = (float)Data[187].DefaultValue;
			NEOFOX_CAL_1PT_TEMPERATURE = (float)Data[188].DefaultValue;
			NEOFOX_CAL_MULTI_A0 = (float)Data[200].DefaultValue;
			NEOFOX_CAL_MULTI_A1 = (float)Data[201].DefaultValue;
			NEOFOX_CAL_MULTI_A2 = (float)Data[202].DefaultValue;
			NEOFOX_CAL_MULTI_B0 = (float)Data[203].DefaultValue;
			NEOFOX_CAL_MULTI_B1 = (float)Data[204].DefaultValue;
			NEOFOX_CAL_MULTI_B2 = (float)Data[205].DefaultValue;
			NEOFOX_CAL_MULTI_C0 = (float)Data[206].DefaultValue;
			NEOFOX_CAL_MULTI_C1 = (float)Data[207].DefaultValue;
			NEOFOX_CAL_MULTI_C2 = (float)Data[208].DefaultValue;
			NEOFOX_CAL_MULTI_T0 = (float)Data[209].DefaultValue;
			NEOFOX_CAL_MULTI_T1 = (float)Data[210].DefaultValue;
			NEOFOX_CAL_MULTI_T2 = (float)Data[211].DefaultValue;
			NEOFOX_AOUT_VOLTAGE_SOURCE = (AoutSrcType)Data[212].DefaultValue;
			NEOFOX_AOUT_VOLTAGE_LBOUND = (float)Data[214].DefaultValue;
			NEOFOX_AOUT_VOLTAGE_UBOUND = (float)Data[215].DefaultValue;
			NEOFOX_AOUT_CURRENT_SOURCE = (AoutSrcType)Data[213].DefaultValue;
			NEOFOX_AOUT_CURRENT_LBOUND = (float)Data[216].DefaultValue;
			NEOFOX_AOUT_CURRENT_UBOUND = (float)Data[217].DefaultValue;
			NEOFOX_SALINITY_CORRECTION = (float)Data[218].DefaultValue;
		}

		//************************************************
		// Set a parameter, check its limits and send it to the device
		//************************************************
		public bool SetParameterValue(Parameter p, object oValue, bool DoScaling = false)
		{
			// Both tables are indexed by the parameter's enum value; if either entry is missing
			// the call fails with false and changes nothing.
			SensorData.SettingValueClass setting = Sensor.SettingValue[(int)p];
			DeviceSettings ds = Data[(int)p];
			if (setting == null)
				return false;
			if (ds == null)
				return false;

			// On a type mismatch, a non-string value is accepted only when the stored setting is
			// an int and the new value is an enum; the stored int is then re-boxed as that enum
			// type. Strings are converted using the current ds.dsValue type as the template, e.g.
			// a float setting given "2.5" yields 2.5f.
			if (setting.objValue != null && setting.objValue.GetType() != oValue.GetType())
			{
				if (oValue.GetType() != typeof(string))
				{
					if (setting.objValue.GetType() == typeof(int) && oValue.GetType().IsEnum)
						setting.objValue = Enum.ToObject(oValue.GetType(), (int)setting.objValue);
					else
						return false;
				}
				else
				{
					// Parse writes its result into ds.dsValue, so the old value is saved and put
					// back; ds is only really changed at the assignment below. A failed parse
					// yields the default, and a template type Parse does not handle leaves the
					// previous value.
					object previous = ds.dsValue;
					Parse((string)oValue, ref previous, ref ds, DoScaling);
					oValue = ds.dsValue;
					ds.dsValue = previous;
				}
			}

			if (oValue == null)
				return false;

			ds.dsValue = oValue;
			// CheckParameterLimits takes ds by ref and may adjust dsValue, so everything below
			// uses the limited value.
			CheckParameterLimits(ref ds);

			// Host limit and interleave parameters are pushed to the main form; ADC clock and LED
			// settings recompute timing from the new value.
			switch (ds.ParameterID)
			{
				case Parameter.HOST_LIMIT_SIGNAL_LO:
				case Parameter.HOST_LIMIT_SIGNAL_HI:
				case Parameter.HOST_LIMIT_SIGNAL_AMPL_LO:
				case Parameter.HOST_LIMIT_SIGNAL_AMPL_HI:
				case Parameter.HOST_LIMIT_SIGNAL_QUALITY:
				case Parameter.HOST_LIMIT_TAU_LO:
				case Parameter.HOST_LIMIT_TAU_HI:
				case Parameter.HOST_LIMIT_O2_LO:
				case Parameter.HOST_LIMIT_O2_HI:
				case Parameter.HOST_LIMIT_TEMP_LO:
				case Parameter.HOST_LIMIT_TEMP_HI:
				case Parameter.HOST_LIMIT_TAU_STABLE_SEC:
				case Parameter.HOST_LIMIT_TAU_STABLE_VAL:
				case Parameter.HOST_ANALYTE_LIST:
				case Parameter.HOST_INTERLEAVE_ENA:
				case Parameter.HOST_INTERLEAVE_ON_TIME:
				case Parameter.HOST_INTERLEAVE_OFF_TIME:
				case Parameter.HOST_INTERLEAVE_RECOVERY:
					frmMain.UpdateParameterAll(ds.ParameterID, ds.dsValue);
					break;
				case Parameter.NEOFOX_ADC_CLK_DIVIDER:
				case Parameter.NEOFOX_GET_ONLY_LED_LO:
					RecomputeAveragingRateFor10Hz();
					break;
				case Parameter.NEOFOX_LED_SEQUENCE_ON:
				case Parameter.NEOFOX_LED_ON_TIME:
				case Parameter.NEOFOX_LED_CYCLE_TIME:
				case Parameter.NEOFOX_LED_AVG_CYCLES:
					UpdateClockRate();
					break;
			}

			// Host-only parameters stay on the PC; all others are posted to the device with the
			// post-limit value.
			if (!ds.SaveHostParam)
				PostDeviceCommand((int)ds.ParameterID, ds.dsValue);

			return true;
		}

		//************************************************
		// String to parameter value conversions
		//************************************************
		public static bool ParseEnum<T>(string szParam, ref T iEnum, ref DeviceSettings ds, bool DoScaling)
		{
			try
			{
				// Parsing ignores case; on failure the default is cast to T and false is returned.
				iEnum = (T)Enum.Parse(typeof(T), szParam, true);
			}
			catch
			{
				iEnum = (T)ds.DefaultValue;
				return false;
			}
			return true;
		}

		public static bool ParseBool(string szParam, ref DeviceSettings ds, bool DoScaling)
		{
			try
			{
				// "1" and "0" are matched exactly first; otherwise bool.Parse accepts "true" or
				// "false" in any case.
				if (szParam == "1")
					ds.dsValue = true;
				else if (szParam == "0")
					ds.dsValue = false;
				else
					ds.dsValue = bool.Parse(szParam);
			}
			catch
			{
				try
				{
					// Fallback for other integers: any nonzero number is true, e.g. "5" or "-1",
					// and "00" is false. Text that is neither falls to the default.
					int number = int.Parse(szParam);
					if (number == 0)
						ds.dsValue = false;
					else
						ds.dsValue = true;
					return true;
				}
				catch
				{
					ds.dsValue = (bool)ds.DefaultValue;
					return false;
				}
			}
			return true;
		}

		public static bool ParseString(string szParam, ref DeviceSettings ds, bool DoScaling)
		{
			if (szParam == null)
				szParam = "";
			// Null becomes an empty string; longer text is cut to its first 31 characters.
			if (szParam.Length >= MaxParamString)
				szParam = szParam.Substring(0, 31);
			ds.dsValue = szParam;
			return true;
		}

		public static bool ParseInt(string szParam, ref DeviceSettings ds, bool DoScaling)
		{
			try
			{
				// With DoScaling the parsed value is divided by Scaler and truncated to int, e.g.
				// "250" with a Scaler of 100 gives 2. Bad or out-of-range text stores the default
				// and returns false.
				ds.dsValue = int.Parse(szParam);
				if (DoScaling)
					ds.dsValue = (int)((int)ds.dsValue / ds.Scaler);
			}
			catch
			{
				ds.dsValue = (int)ds.DefaultValue;
				return false;
			}
			return true;
		}

		public static bool ParseByte(string szParam, ref DeviceSettings ds, bool DoScaling)
		{
			try
			{
				// byte.Parse accepts only 0 to 255, so "300" throws and the default is stored.
				ds.dsValue = byte.Parse(szParam);
				if (DoScaling)
					ds.dsValue = (byte)((byte)ds.dsValue / ds.Scaler);
			}
			catch
			{
				ds.dsValue = (byte)ds.DefaultValue;
				return false;
			}
			return true;
		}

		public static bool ParseDouble(string szParam, ref DeviceSettings ds, bool DoScaling)
		{
			try
			{
				// double.Parse uses the current culture's number format, so a decimal separator
				// that does not match falls to the default.
				ds.dsValue = double.Parse(szParam);
				if (DoScaling)
					ds.dsValue = (double)ds.dsValue / ds.Scaler;
			}
			catch
			{
				ds.dsValue = (double)ds.DefaultValue;
				return false;
			}
			return true;
		}

		public static bool ParseFloat(string szParam, ref DeviceSettings ds, bool DoScaling)
		{
			try
			{
				ds.dsValue = float.Parse(szParam);
				if (DoScaling)
					ds.dsValue = (float)((float)ds.dsValue / ds.Scaler);
			}
			catch
			{
				ds.dsValue = (float)ds.DefaultValue;
				return false;
			}
			return true;
		}

		public static bool Parse(string szParam, ref object o, ref DeviceSettings ds, bool DoScaling)
		{
			// Dispatches on the runtime type of o, which is only a template and is not written.
			// Types other than int, float, double, bool, byte and string, enums included, return
			// false without touching ds.
			if (o.GetType() == typeof(int))
				return ParseInt(szParam, ref ds, DoScaling);
			if (o.GetType() == typeof(float))
				return ParseFloat(szParam, ref ds, DoScaling);
			if (o.GetType() == typeof(double))
				return ParseDouble(szParam, ref ds, DoScaling);
			if (o.GetType() == typeof(bool))
				return ParseBool(szParam, ref ds, DoScaling);
			if (o.GetType() == typeof(byte))
				return ParseByte(szParam, ref ds, DoScaling);
			return o.GetType() == typeof(string) && ParseString(szParam, ref ds, DoScaling);
		}

		//************************************************
		// Parameter display, from the stored value or from the device
		//************************************************
		public string DeviceSettingDisplayString(int hDevice, int ParamType, StringBuilder szText, bool HostParam)
		{
			// File viewing and host parameters return the stored value cast to string, or "" when
			// it is missing. Otherwise the device is queried, and the text is cached into Data
			// when the parameter's default is a string.
			if (ForFileViewing || HostParam)
			{
				string text = "";
				if (Data[ParamType] == null)
					return "";
				if (Data[ParamType].dsValue == null)
					return "";
				text = (string)Data[ParamType].dsValue;
				return text;
			}

			DeviceGetParameter(hDevice, ParamType, szText);
			if (Data[ParamType] != null && Data[ParamType].DefaultValue.GetType() == typeof(string))
				Data[ParamType].dsValue = szText.ToString();
			return szText.ToString();
		}

		public float DeviceSettingDisplayFloat(int hDevice, int ParamType, StringBuilder szText, bool HostParam)
		{
			if (ForFileViewing || HostParam)
			{
				float value = 0f;
				// A placeholder "0" is put at the front of szText and swapped for the stored value
				// when one exists. On the null paths it stays, and 0 is returned.
				szText.Insert(0, "0");
				if (Data[ParamType] == null)
					return 0f;
				if (Data[ParamType].dsValue == null)
					return 0f;
				value = (float)Data[ParamType].dsValue;
				szText.Remove(0, 1);
				szText.Insert(0, value.ToString());
				return value;
			}
			return DeviceGetParameterFloat(hDevice, ParamType, szText);
		}

		public int DeviceSettingDisplay(int hDevice, int ParamType, StringBuilder szText, bool HostParam)
		{
			if (ForFileViewing || HostParam)
			{
				int value = 0;
				szText.Insert(0, "0");
				if (Data[ParamType] == null)
					return 0;
				if (Data[ParamType].dsValue == null)
					return 0;
				// Stored uint values go through uint before int because a boxed uint cannot be
				// unboxed straight to int.
				if (Data[ParamType].dsValue.GetType() == typeof(uint))
					value = (int)(uint)Data[ParamType].dsValue;
				else
					value = (int)Data[ParamType].dsValue;
				szText.Remove(0, 1);
				szText.Insert(0, value.ToString());
				return value;
			}
			return DeviceGetParameter(hDevice, ParamType, szText);
		}

		public int GetIntFromObject(object obj)
		{
			int value = 0;
			// Converts by runtime type: double truncates toward zero (3.9 to 3, -3.9 to -3) and
			// bool gives 1 or 0. Any other type is unboxed as int, which throws
			// InvalidCastException for a boxed float.
			if (obj.GetType() == typeof(uint))
				value = (int)(uint)obj;
			else if (obj.GetType() == typeof(int))
				value = (int)obj;
			else if (obj.GetType() == typeof(double))
				value = (int)(double)obj;
			else if (obj.GetType() == typeof(bool))
			{
				if ((bool)obj)
					value = 1;
				else
					value = 0;
			}
			else
				value = (int)obj;
			return value;
		}

		//************************************************
		// Saved settings
		//************************************************
		public void ClearSettings()
		{
			// Clears only the shared AppData.SaveData array, not any per-device array.
			for (int i = 0; i < frmMain.AppData.SaveData.Length; i++)
				frmMain.AppData.SaveData[i] = null;
		}

		public void RestoreSettings(object[] SaveData, object[] SaveDataPerDevice)
		{
			// A null SaveData leaves every value untouched; otherwise each non-null entry is first
			// reset to its default, so anything not restored below ends at its default.
			if (SaveData == null)
				return;

			object[] source;
			object saved;
			foreach (DeviceSettings ds in Data)
			{
				// Errors are caught per parameter, so one bad saved entry skips only that
				// parameter.
				try
				{
					if (ds == null)
						continue;
					ds.dsValue = ds.DefaultValue;
					// The bound is checked against SaveData's length even when the value comes
					// from the per-device array.
					if (SaveData.Length <= (int)ds.ParameterID)
						continue;
					if (!ds.SaveParameter)
						continue;

					if (ds.SavePerDevice)
						source = SaveDataPerDevice;
					else
						source = SaveData;
					if (source == null)
						continue;

					saved = source[(int)ds.ParameterID];
					if (saved == null)
						continue;

					// Enum values are restored only if defined in the enum, then re-parsed from
					// their text so dsValue keeps the enum type; undefined saved values leave the
					// default.
					if (ds.dsValue.GetType().IsEnum)
					{
						if (Enum.IsDefined(ds.dsValue.GetType(), saved))
							ds.dsValue = Enum.Parse(ds.dsValue.GetType(), saved.ToString());
					}
					else
						ds.dsValue = saved;

					// Device parameters are re-applied through SetParameterValue, which also
					// applies limits and posts the value to the device.
					if (!ds.SaveHostParam)
						SetParameterValue(ds.ParameterID, ds.dsValue, false);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The reverse of RestoreSettings: it writes each saved parameter's current value into the
		/// shared or per-device array at its ParameterID index. With SaveHostOnly only host
		/// parameters are written, and per-entry errors are swallowed.
		/// </summary>
		public void SaveSettings(bool SaveHostOnly, object[] SaveData, object[] SaveDataPerDevice)
		{
			object[] target;
			foreach (DeviceSettings ds in Data)
			{
				try
				{
					if (ds == null)
						continue;
					if (SaveData.Length <= (int)ds.ParameterID)
						continue;
					if (!ds.SaveParameter)
						continue;

					if (ds.SavePerDevice)
						target = SaveDataPerDevice;
					else
						target = SaveData;
					if (target == null)
						continue;
					if (SaveHostOnly && !ds.SaveHostParam)
						continue;

					// The slot receives the current dsValue object itself; values already in other
					// slots stay as they are.
					target[(int)ds.ParameterID] = ds.dsValue;
				}
				catch
				{
				}
			}
		}
	}
}
