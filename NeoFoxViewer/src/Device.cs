using System;
using System.IO;
using System.IO.Ports;   // RS232 Communication
using System.Threading;  // For threading
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using NeoFoxViewer.Properties;

namespace NeoFoxViewer
{
	//=============================================================
	// A parameter value queued for writing to the hardware
	//=============================================================
	public class WriteDataQueueUSBClass
	{
		public int ParamType;
		public object ParamValue;

		//------------------------
		// Constructor
		//------------------------
		public WriteDataQueueUSBClass()
		{

		}
	}    

	//=============================================================
	// A block of raw sensor data read from the hardware
	//=============================================================
	public class ReadDataQueueUSBClass
	{
		public uint[] SensorData;		//  Nominally of length NumArrays*NumData. This data is raw Spectrometer A/D counts.
		private DateTime _timeOfSample;

        //------------------------
        // Constructor
        //------------------------
		public ReadDataQueueUSBClass(int NumArrays, int NumData, DateTime timeOfSample)
        {
			// Example: 4 arrays of 1024 points give one flat buffer of 4096 counts, with each
			// array stored back to back.
			_timeOfSample = timeOfSample;
			SensorData = new uint[NumArrays * NumData];
        }
        public DateTime getTimeOfSample()
        {
            return _timeOfSample;
        }
	}

	/// <summary>
	/// Root object of a session file. It is written by Write and read back by Read through
	/// XmlSerializer. The XmlInclude attributes let the serializer handle these types when they are
	/// stored in object-typed fields and ArrayLists.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(SensorData.SettingValueClass))]
	[XmlInclude(typeof(SensorData.StatusValueClass))]
	[XmlInclude(typeof(SensorData.EventClass))]
	[XmlInclude(typeof(MyBindingList<string>))]
	public class SensorData
	{
		[Serializable]
		public class SettingValueClass
		{
			public object objValue;

			/// --------------------------------------
			/// Constructor
			/// --------------------------------------
			public SettingValueClass() { }
		}
		[Serializable]
		public class StatusValueClass
		{
			public string strValue;
			public object objValue;

			/// --------------------------------------
			/// Constructor
			/// --------------------------------------
			public StatusValueClass() { }
		}

		[Serializable()]
		public class EventClass
		{
			public int DataPoint;
			public string strEvent;

			/// --------------------------------------
			/// Constructor
			/// --------------------------------------
			public EventClass() { }
		}

		public SensorData()
		{
			SensorDataVersion = 1;
		}

		public const int MaxMultiPoints = 16;	// Number of displays including main display

		/// <summary>
		/// This field is static, so every SensorData instance shares it. SetPausedDataPointer
		/// divides by it only when it is above zero.
		/// </summary>
		public static int WaveformAddInterval = 0;

		public bool MasterTab = false;		// True for the main tab, false for others

		public System.Collections.ArrayList strDeviceNames = null;	// The Lows Labels of the devices added per data type (waveform, trend, etc)
		public System.Collections.ArrayList strMathNames = null;		// Math names used on the device table, not used anymore


		public DataClass<float> InvFFT = new DataClass<float>();
		public DataClass<ushort> Wave = new DataClass<ushort>();
		public DataClass<float> Trend = new DataClass<float>();
		/// <summary>
		/// Holds 301 slots, indices 0 to 300. Slots stay null until they are filled, and the
		/// CheckForMissing methods skip null source entries.
		/// </summary>
		public SettingValueClass[] SettingValue = new SettingValueClass[301];		// All the saved settings in the sensordata file
		public StatusValueClass[] StatusValue = new StatusValueClass[301];		// All teh 'Status' checkbox items in the sensordatafile
		public int NumDevices = 1;
		public double WaveformDataRateMHz = 12.0;		// Nominal data rate used for DataClass Waveform

		public double LedCycleTime = 0.0;

		public double AdcSampleRateHz = 0.0;
		public double LedCycleRateHz = 0.0;
		public double LedCyclePerioduSec = 0.0;
		/// <summary>
		/// XmlSerializer writes only public fields, so this private rate is not saved. A reloaded
		/// session starts again at 10.0 until SetDataRates runs.
		/// </summary>
		private double rawSamplingRateInHertz = 10.0;		// aka trend data rate

		public DateTime StartTime = DateTime.Now;

		public ArrayList Events = new ArrayList();			// List of device events such as: Connect, Disconnect, Tab #, etc, file changed 

		public int SensorDataVersion;			// The version field of the uploaded device data - always 1 for 730s that don't report the version info


		///--------------------------------------
		/// Initialize lists of data storage (per point info only)
		///--------------------------------------
		public void Init(int numDevices)
		{
			// Export timestamps count from StartTime, so reinitialising also moves the time base
			// of any later export.
			StartTime = DateTime.Now;
			Wave.Init(numDevices, WaveformDataRateMHz, typeof(DeviceInterface.WaveStorage), 1024, 1024);
			InvFFT.Init(numDevices, WaveformDataRateMHz, typeof(DeviceInterface.InvFFTStorage), 1024, 1024);
			// Uses the current trend rate, so a SetDataRates call made before Init decides the
			// trend buffer's rate.
			Trend.Init(numDevices, rawSamplingRateInHertz, typeof(DeviceInterface.TrendStorage), 16384, 1048576);
		}

		///--------------------------------------
		/// Clears datapoints on this tabPage only (not events remain ... or the newDataReceived flag)
		///--------------------------------------
		public void Clear(DeviceInterface.WaveformType wType)
		{
			// StartTime is reset for every waveform type, including the ones whose data is kept.
			// Export timing then starts from this moment.
			StartTime = DateTime.Now;
			switch( wType )
			{
				case DeviceInterface.WaveformType.WAVEFORM:
					Wave.Clear();
					break;
				case DeviceInterface.WaveformType.INVFFT:
					InvFFT.Clear();
					break;
				case DeviceInterface.WaveformType.TREND:
					Trend.Clear();
					break;

			}
		}


		/// <summary>
		/// Has the data overflowed and overwritten the beginning of the buffers?
		/// </summary>
		/// <param name="wType">Waveform Type</param>
		/// <returns></returns>
		public bool DeviceGetOverflow( DeviceInterface.WaveformType wType)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				return Wave.Overflow;
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.Overflow;
			case DeviceInterface.WaveformType.TREND:
				return Trend.Overflow;
			}
			// An unknown type reports no overflow.
			return false;
		}

		/// <summary>
		/// Returns number of storage items allocated for waveform buffer
		/// </summary>
		/// <param name="wType">Waveform Type</param>
		/// <returns></returns>
		public int DeviceGetStorageSize( DeviceInterface.WaveformType wType)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				return Wave.StorageSize;
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.StorageSize;
			case DeviceInterface.WaveformType.TREND:
				return Trend.StorageSize;
			}
			return 0;
		}

		/// <summary>
		/// Gets the number of data points for the first dimension of a waveform
		/// </summary>
		/// <param name="wType">Waveform Type</param>
		/// <returns></returns>
		public int DeviceGetMaxDataPtr( DeviceInterface.WaveformType wType)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				return Wave.Max;
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.Max;
			case DeviceInterface.WaveformType.TREND:
				return Trend.Max;
			}
			return 0;
		}

		/// <summary>
		/// Returns value of a datapoint
		/// </summary>
		/// <param name="wType">Waveform Type</param>
		/// <param name="dIndex">Device/Wavwform In</param>
		/// <param name="dPtr">Data Ptr</param>
		/// <param name="dData">Out Data Value</param>
		/// <param name="NoDataValue">Value to use for NoData on Trend Values</param>
		/// <returns></returns>
		public bool DeviceGetDataValue( DeviceInterface.WaveformType  wType, int dIndex, int dPtr, ref double dData,double NoDataValue)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				return Wave.DeviceGetDataValue(dIndex, dPtr, ref dData, NoDataValue);
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.DeviceGetDataValue(dIndex, dPtr, ref dData, NoDataValue);
			case DeviceInterface.WaveformType.TREND:
				return Trend.DeviceGetDataValue(dIndex, dPtr, ref dData, NoDataValue);
			}
			// An unknown type returns true and leaves dData unchanged.
			return true;
		}

		/// <summary>
		/// Checks Waveforms buffers for overwriting data in the viewing buffer when doing an IntervalRecord.
		/// Also detemines if the viewing buffer is full and allocates a new one.
		/// </summary>
		/// <param name="wType">Waveform Type</param>
		/// <returns></returns>
		public int CheckIntervalWrite(DeviceInterface.WaveformType wType)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
                return Wave.CheckIntervalWrite();
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.CheckIntervalWrite();
			case DeviceInterface.WaveformType.TREND:
				return Trend.CheckIntervalWrite();
			}
            return 0;
		}

		/// <summary>
		/// Sets the waveform database datapointer to use when go into 'paused' mode.
		/// Remembers the current waveform database pointer, divides it by the waveform add interval count, and
		/// sets up the database pointer to point to the start of the buffer with this index value.  This will be the
		/// buffer to be viewed, while acquiring data into the most current workind buffer.
		/// </summary>
		/// <param name="DataPointer">Current data pointer for waveform database</param>
		/// <returns>Array index value, or -1 for error</returns>
		public int SetPausedDataPointer(int DataPointer)
		{
			int index=0;
			if( WaveformAddInterval > 0 )
			{
				// Example: DataPointer 50 with an interval of 10 gives buffer 5, which becomes
				// offset 5120 below. With the interval at 0, the offset stays 0.
				index = DataPointer / WaveformAddInterval;
			}

			// Do this for the waveonly data type - each buffer is 1024 deep
			index *= 1024;
		
			// Check for out of range, can happen if nothing coming in
			if( Wave.Data.Length == 0 )
			{
				return -1;
			}
			// The offset must fall inside the first device's wave buffer. Otherwise the paused
			// pointer is left as it was and -1 is returned.
			if( index >= Wave.Data[0].Length )
			{
				return -1;
			}
			Wave.PausedDataPointer = index;
			return Wave.PausedDataPointer;
		}

		public bool SetDataRates(double BoardClockRate, double lCycleTime,double DutyOn,double DutyOff,double newTrendDataRate)
		{
			bool changed = false;
			// LED Cycle Time
			if( LedCycleTime != lCycleTime )
			{
				changed = true;
				LedCycleTime = lCycleTime;
			}

			// ADC Sample Rate
			if( AdcSampleRateHz != BoardClockRate )
			{
				changed = true;
				AdcSampleRateHz = BoardClockRate;
			}


			// With LedCycleTime at 0, the double division gives Infinity or NaN instead of
			// throwing. NaN never compares equal, so that case reports a change on every call.
			// Example: a 12,000,000 Hz clock with a cycle time of 1200 gives 10,000 Hz, which is a
			// 100 µs period below.
			if( LedCycleRateHz != (BoardClockRate/LedCycleTime) )
			{
				changed = true;
				LedCycleRateHz = (BoardClockRate/LedCycleTime);
			}

			if( LedCyclePerioduSec != (1000000.0 / LedCycleRateHz) )
			{
				changed = true;
				LedCyclePerioduSec = (1000000.0/LedCycleRateHz);
			}

			// if we have valid duty cycle values calculate the sample rate.  DutyCycle1 is LED on time of "Sensor A".  "Off" for Sensor A is "On" for Sensor B.
			if( (DutyOff > 0) && (DutyOn > 0))
				newTrendDataRate = 10 * (DutyOn/ (DutyOn + DutyOff));

			// When both duty values are positive, they replace the caller's trend rate. Example:
			// on 3 and off 1 give 10 × 3/4 = 7.5 Hz. If either value is zero or negative, the
			// passed-in rate is used unchanged.
			if( rawSamplingRateInHertz != newTrendDataRate )
			{
				changed = true;
				rawSamplingRateInHertz = newTrendDataRate;
			}


			// update the waveform data rate if needed
			if( WaveformDataRateMHz != (AdcSampleRateHz/1000000.0))
			{
				// Example: an ADC rate of 12,000,000 Hz becomes 12.0 MHz. Wave and InvFFT both
				// follow this value.
				changed = true;
				WaveformDataRateMHz = (AdcSampleRateHz/1000000.0);
			}
			if( Wave.DataRate != WaveformDataRateMHz )
			{
				changed = true;
				Wave.DataRate = WaveformDataRateMHz;
			}
			if( InvFFT.DataRate != WaveformDataRateMHz )
			{
				changed = true;
				InvFFT.DataRate = WaveformDataRateMHz;
			}
			// update the trend data rate if needed
			if( Trend.DataRate != rawSamplingRateInHertz )
			{
				changed = true;
				Trend.DataRate = rawSamplingRateInHertz;
			}
			// True if any rate changed. Callers can use this to decide whether to redraw or
			// reallocate.
			return changed;
		}

        /// <summary>
        /// Returns the current data pointer - the index of the currently acquiring data point
        /// </summary>
        /// <param name="DataOverflow">True if buffer has overflowed</param>
        /// <returns></returns>
        public int DeviceGetCurrentDataPtr(DeviceInterface.WaveformType wType,out bool DataOverflow, bool Paused)
        {
            DataOverflow = false;
            switch( wType )
            {
                case DeviceInterface.WaveformType.WAVEFORM:
                    int temp = Wave.DeviceGetCurrentDataPtr(out DataOverflow, Paused);
                    return temp;
                case DeviceInterface.WaveformType.INVFFT:
                    return InvFFT.DeviceGetCurrentDataPtr(out DataOverflow, Paused);
                case DeviceInterface.WaveformType.TREND:
                    return Trend.DeviceGetCurrentDataPtr(out DataOverflow, Paused);

            }
            return 0;
        }
        /// <summary>
        /// Returns the current data pointer - the index of the currently acquiring data point
        /// </summary>
        /// <returns></returns>
        public int DeviceGetCurrentDataPtr(DeviceInterface.WaveformType wType, bool Paused)
        {

            switch (wType)
            {
                case DeviceInterface.WaveformType.WAVEFORM:
                    return Wave.DeviceGetCurrentDataPtr(Paused);
                case DeviceInterface.WaveformType.INVFFT:
                    return InvFFT.DeviceGetCurrentDataPtr(Paused);
                case DeviceInterface.WaveformType.TREND:
                    return Trend.DeviceGetCurrentDataPtr(Paused);

            }
            return 0;
        }


		/// <summary>
		/// To check if new data points have been received
		/// </summary>
		/// <param name="wType">Waveform type</param>
		/// <param name="Reset">Clears flag if set</param>
		/// <returns></returns>
		public bool DeviceGetNewDataReceived(DeviceInterface.WaveformType wType,bool Reset)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				return Wave.DeviceGetNewDataReceived(Reset);
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.DeviceGetNewDataReceived(Reset);
			case DeviceInterface.WaveformType.TREND:
				return Trend.DeviceGetNewDataReceived(Reset);
			}
			return false;
		}

		/// <summary>
		/// Returns the current sampling rate in HZ
		/// </summary>
		/// <param name="wType">Waveform type</param>
		/// <returns></returns>
		public double DeviceGetSensorDataRate(DeviceInterface.WaveformType wType)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				return Wave.DataRate;
			case DeviceInterface.WaveformType.INVFFT:
				return InvFFT.DataRate;
			case DeviceInterface.WaveformType.TREND:
				return Trend.DataRate;
			}
			return 0.0;
		}

		/// <summary>
		/// Add new ushort point to proper multidimensonal device 
		/// </summary>
		/// <param name="wType">Waveform type</param>
		/// <param name="dData">Data array to be added</param>
		/// <param name="NumToCopy">Number to be added</param>
		/// <param name="ClearArrayFirst">True if buffer should be started/cleared first</param>
		public void AddSensorData(DeviceInterface.WaveformType wType, ref ushort[][] dData, int NumToCopy, bool ClearArrayFirst)
		{
			// Only the waveform buffer accepts ushort data. The other types ignore the call
			// silently.
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				Wave.AddSensorData(ref dData, NumToCopy, ClearArrayFirst);
				break;
			case DeviceInterface.WaveformType.INVFFT:
				break;
			case DeviceInterface.WaveformType.TREND:
				break;
			}
		}

		/// <summary>
		/// Add new double point to proper multidimensonal device 
		/// </summary>
		/// <param name="wType">Waveform type</param>
		/// <param name="dData">Data array to be added</param>
		/// <param name="NumToCopy">Number to be added</param>
		/// <param name="ClearArrayFirst">True if buffer should be started/cleared first</param>
		public void AddSensorData(DeviceInterface.WaveformType wType, ref float[][] dData, int NumToCopy, bool ClearArrayFirst)
		{
			// Float data goes only to the inverse FFT and trend buffers. A waveform type is
			// ignored here.
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				break;
			case DeviceInterface.WaveformType.INVFFT:
				InvFFT.AddSensorData(ref dData, NumToCopy, ClearArrayFirst);
				break;
			case DeviceInterface.WaveformType.TREND:
				Trend.AddSensorData(ref dData, NumToCopy, ClearArrayFirst);
				break;
			}
		}

		/// <summary>
		/// Add new ushort point to proper device single dimension buffer
		/// </summary>
		/// <param name="wType">Waveform type</param>
		/// <param name="dData">Data array to be added</param>
		/// <param name="Entry">Multi-dimensional Device Number</param>
		/// <param name="NumToCopy">Number to be added</param>
		/// <param name="ClearArrayFirst">True if buffer should be started/cleared first</param>
		public void AddSensorData(DeviceInterface.WaveformType wType, ref ushort[] dData, int Entry, int NumToCopy, bool ClearArrayFirst)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				Wave.AddSensorData(ref dData, Entry, NumToCopy, ClearArrayFirst);
				break;
			case DeviceInterface.WaveformType.INVFFT:
				break;
			case DeviceInterface.WaveformType.TREND:
				break;
			}
		}

		/// <summary>
		/// Add new double point to proper device single dimension buffer
		/// </summary>
		/// <param name="wType">Waveform type</param>
		/// <param name="dData">Data array to be added</param>
		/// <param name="Entry">Multi-dimensional Device Number</param>
		/// <param name="NumToCopy">Number to be added</param>
		/// <param name="ClearArrayFirst">True if buffer should be started/cleared first</param>
		public void AddSensorData(DeviceInterface.WaveformType wType, ref float[] dData, int Entry, int NumToCopy, bool ClearArrayFirst)
		{
			switch (wType)
			{
			case DeviceInterface.WaveformType.WAVEFORM:
				break;
			case DeviceInterface.WaveformType.INVFFT:
				InvFFT.AddSensorData(ref dData, Entry, NumToCopy, ClearArrayFirst);
				break;
			case DeviceInterface.WaveformType.TREND:
				Trend.AddSensorData(ref dData, Entry, NumToCopy, ClearArrayFirst);
				break;
			}
		}

		/// <summary>
		/// Adds a new event as a string into the list of events
		/// </summary>
		/// <param name="EventPtr">Datapoint</param>
		/// <param name="strEvent">Event string</param>
		public void WriteEvent(int EventPtr,string strEvent)
		{
			EventClass newEvent = new EventClass();
			newEvent.DataPoint = EventPtr;
			newEvent.strEvent = strEvent;
			// Events are kept in call order. Export expects them to be in ascending DataPoint
			// order.
			Events.Add(newEvent);
		}

		/// <summary>
		/// Saves all this tabpages data for all devices being viewed
		/// </summary>
		/// <param name="deviceInterface">Device interface</param>
		/// <param name="strPath">Directory path to save</param>
		/// <param name="interval">Timestep interval between datapoints</param>
		/// <param name="units">Units of time</param>
		/// <returns></returns>
		public bool export(DeviceInterface deviceInterface, string strPath,int interval,Globals.ExportUnitType units)
		{
			bool retVal=false;
			StreamWriter file = null;
			int tempInterval;
			ArrayList loEventList;
			int EventIndex;

			// Calculate the time step in milliseconds between exported lines
			if ( units == Globals.ExportUnitType.MILLISECONDS)
				tempInterval = interval;
			else if ( units == Globals.ExportUnitType.SECONDS)
				tempInterval = interval*1000;
			else if ( units == Globals.ExportUnitType.MINUTES)
				tempInterval = interval*1000*60;
			else if ( units == Globals.ExportUnitType.HOURS)
				tempInterval = interval*1000*60*60;
			else if ( units == Globals.ExportUnitType.DAYS)
				tempInterval = interval*1000*60*60*24;
			else
				tempInterval = interval;
			
			// first see if it is worth translating every value.  Try to find a balance between loss of data lines, but allow speed if tiny values
			int minimumDataResolution = tempInterval / 100;
			// Stride through the trend samples, set at one sample per 1/100 of the interval in ms.
			// Example: 5 seconds is 5000 ms, so every 50th sample is exported. Intervals under 100
			// ms give a stride of 1, meaning every sample. The int products above exceed int range
			// once the interval reaches 25 days.
			if( minimumDataResolution < 1 )
				minimumDataResolution = 1;

			// Get all of the events that happened when this data was recorded
			loEventList = deviceInterface.GetEventList();
			// Events are merged in a single forward pass alongside the data, so each event is
			// written at most once.
			EventIndex = 0;
			try
			{
				// An existing file at this path is overwritten.
				file = new StreamWriter(strPath);
				if( file == null )
				{
					MessageBox.Show("ERROR: Cannot create the file:\r\n\r\n"+strPath, Application.ProductName ,MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}

				// Set the intial time stamp to the start time of the data collection
				DateTime origWaveformDate = StartTime;

				// Make the header line
				string strSave = "Time";
				// The header columns follow the declaration order of TrendStorage. The data
				// columns below follow the device order in Trend.Data.
				foreach( var val in Enum.GetValues(typeof(DeviceInterface.TrendStorage)) )
				{
					strSave += ", " + DataChart.EnumText.Get((Enum)val);
				}
				strSave += ", Event";
				file.WriteLine(strSave);

				// The loop stops at whichever is smaller: the trend count or the length of the
				// first device's buffer.
				int i;
				// Save all datapoints in the database
				for ( i=0; i < Trend.Cnt; )
				{
					// Is this index in the database?
					if( i >= Trend.Data[0].Length )
						break;

					// Calculate Date Time at this point in time
					origWaveformDate = origWaveformDate.AddMilliseconds(tempInterval);
					// The timestamp advances by one full interval per line, whatever the stride.
					// The first line is therefore stamped one interval after StartTime.
					string waveformDate = origWaveformDate.ToShortDateString() + " " + origWaveformDate.ToLongTimeString();
					
					// Append this datapoint for all the devices
					for( int p = 0; p<Trend.Data.Length; p++ )
					{
						waveformDate += ", " + Trend.Data[p][i].ToString(System.Globalization.CultureInfo.InvariantCulture);
					}

					// check if there were any events which triggered between this timestamp and the next one.
					if( EventIndex < loEventList.Count )
					{
						EventClass myEvent = (EventClass)loEventList[EventIndex];
						// Every pending event whose DataPoint is at or before this sample goes
						// onto this line, each as a quoted extra column. Events are consumed in
						// order, and the loop stops at the first event beyond this sample.
						while( ((EventClass)loEventList[EventIndex]).DataPoint <= i )
						{
							// There is an event, add it to the output file
							waveformDate += ",\"" + myEvent.strEvent + "\"";
							EventIndex++;
							if( EventIndex >= loEventList.Count )
								break;

							myEvent = (EventClass)loEventList[EventIndex];
						}
					}

					// Get the next line to write
					file.WriteLine(waveformDate);

					// Estimate which data point the following sampling interval ought to be near.
					i += minimumDataResolution;
				}
				retVal=true;
			}
			catch (Exception e)
			{
				string strMessage = "Export File Exception\r\n\r\n"+ e.ToString();
				// The exception is recognised by its text, so an UnauthorizedAccessException
				// nested inside another exception is caught here too.
				if( strMessage.IndexOf("UnauthorizedAccessException") >=0 )
					MessageBox.Show("ERROR: Export Was Not Completed\n\nCannot write to the file\n\nIs the disk write protected?", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				else
					frmMain.CheckAndLogException(e, strMessage);
				retVal = false;
			}
			finally
			{
				if( file != null )
					file.Close();
			}
			return retVal;
		}

		/// <summary>
		/// Clears the file saved Events 
		/// </summary>
		public void ClearAllEvents()
		{
			Events.Clear();
		}

		/// <summary>
		/// Returns the arraylist of file saved events
		/// </summary>
		/// <returns>ArrayList</returns>
		public ArrayList GetEventList()
		{
			return Events;
		}

		/// <summary>
		/// Saves this tabpage and device info to a .sdf binary file
		/// </summary>
		/// <param name="strPath">Directory Path</param>
		/// <returns>True on success</returns>
		public bool Write(string strPath)
		{
			bool retVal = false;
			System.IO.FileStream objStream = null;
			System.IO.Compression.GZipStream compressionStream = null;
			try
			{
				// File.Create truncates any existing file before writing.
				objStream = System.IO.File.Create(strPath);
				if( objStream == null )
				{
					MessageBox.Show("ERROR: Cannot create the file:\r\n\r\n"+strPath, Application.ProductName ,MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}
				// The XML is gzip-compressed. Read must open the file with the matching GZipStream
				// in Decompress mode.
				compressionStream = new System.IO.Compression.GZipStream(objStream, System.IO.Compression.CompressionMode.Compress);
				if( compressionStream == null )
				{
					MessageBox.Show("ERROR: Cannot decompress the file:\r\n\r\n"+strPath, Application.ProductName ,MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}

				System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(SensorData));
				xs.Serialize(compressionStream, this);

				retVal = true;
            }
            catch (System.Exception e)
            {
				string strMessage = "Write File Exception\r\n\r\n"+ e.ToString();
				if( strMessage.IndexOf("UnauthorizedAccessException") >=0 )
					MessageBox.Show("ERROR: Save Was Not Completed\n\nCannot write to the file\n\nIs the disk write protected?", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				else
					frmMain.CheckAndLogException(e, strMessage);
				retVal = false;
            }
			finally
			{
				// The gzip stream is closed before the file stream, so its final compressed block
				// and trailer reach the file before the file closes.
				if( compressionStream != null )
					compressionStream.Close();
				if( objStream != null )
					objStream.Close();
			}
			return retVal;
		}

		/// <summary>
		/// Checks for any missing saved settinfs and replaces missing with the applications default
		/// </summary>
		/// <param name="oldSetting">The settings array from a .sdf file read in</param>
		/// <param name="newSetting">The default settings array in application</param>
		public void CheckForMissingSettings(ref SettingValueClass[] oldSetting, ref SettingValueClass[] newSetting)
		{
			bool bDoOnce = false;
			// The target array is grown to the source length so every source index has a slot.
			// Because the parameter is ref, the larger array replaces the caller's array.
			if( newSetting.Length < oldSetting.Length )
			{
				SettingValueClass[] temp = new SettingValueClass[oldSetting.Length];
				for( int i = 0; i < newSetting.Length; i++)
					temp[i] = newSetting[i];
				newSetting = temp;
			}

			for( int i = 0; i < oldSetting.Length; i++ )
			{
				try
				{
					SettingValueClass oldSet = oldSetting[i];
					SettingValueClass currentSet = newSetting[i];
					// A null source entry leaves the target slot as it is.
					if( oldSet == null )
						  continue;

					// When either side has no value, a fresh entry is built from the source value.
					// A string source yields an empty string rather than its text.
					if( (currentSet == null) || (currentSet.objValue == null) || (oldSet.objValue == null) )
					{
						currentSet = new SettingValueClass();
						if( oldSet.objValue != null )
						{
							if( oldSet.objValue.GetType() == typeof(string) )
							{
                                currentSet.objValue = System.Activator.CreateInstance(oldSet.objValue.GetType(), new char[] { 'h', 'e', 'l', 'l', 'o' });
                                currentSet.objValue = "";
							}
							else
							{
                                currentSet.objValue = System.Activator.CreateInstance(oldSet.objValue.GetType());
								currentSet.objValue = oldSet.objValue;
							}
						}
					}
					

					// A type mismatch is resolved toward the source type. An int target becomes
					// the source's enum type with the same number. A uint target with an int
					// source takes the source int. Any other mismatch copies the source value.
					if( currentSet.objValue.GetType() != oldSet.objValue.GetType() )
					{
						if( currentSet.objValue.GetType() == typeof(int) && oldSet.objValue.GetType().IsEnum)
							currentSet.objValue = Enum.ToObject(oldSet.objValue.GetType(), (int)currentSet.objValue);
						else if( currentSet.objValue.GetType() == typeof(uint) && oldSet.objValue.GetType() == typeof(int) )
							currentSet.objValue = (int)oldSet.objValue;
						else
							currentSet.objValue = oldSet.objValue;
                    }
                    newSetting[i] = currentSet;
				}
				catch(Exception e)
				{
					// Only the first failure in a call is logged, so one bad file does not raise
					// an error per slot.
					if( !bDoOnce )
					{
						bDoOnce = true;
						string strMessage = "CheckForMissingSettings Exception\r\n\r\n"+ e.ToString();
						frmMain.CheckAndLogException(e, strMessage);
					}
				}
			}
		}

		/// <summary>
		/// Checks for any missing saved status items and replaces missing with the applications default
		/// </summary>
		/// <param name="oldSetting">The status array from a .sdf file read in</param>
		/// <param name="newSetting">The default status array in application</param>
		public void CheckForMissingStatus(ref StatusValueClass[] oldStatus, ref StatusValueClass[] newStatus)
		{
			if( newStatus.Length < oldStatus.Length )
			{
				StatusValueClass[] temp = new StatusValueClass[oldStatus.Length];
				for( int i = 0; i < newStatus.Length; i++)
					temp[i] = newStatus[i];
				newStatus = temp;
			}

			for( int i = 0; i < oldStatus.Length; i++ )
			{
				try
				{
					// Stops at the end of the target when it is shorter than the source.
					if( i >= newStatus.Length)
						break;

					StatusValueClass oldStat = oldStatus[i];
					StatusValueClass currentStat = newStatus[i];
					if( oldStat == null )
						  continue;

					if( (currentStat == null) || (currentStat.objValue == null) || (oldStat.objValue == null) || (currentStat.objValue.GetType() != oldStat.objValue.GetType()) )
					{
						
						if( currentStat == null )
							currentStat = new StatusValueClass();

						if( oldStat.objValue != null )
						{
                            currentStat.objValue = System.Activator.CreateInstance(oldStat.objValue.GetType());
							currentStat.objValue = oldStat.objValue;
						}
					}
					// The source text is used only when the target has none. Existing text is
					// kept.
					if( currentStat.strValue == null )
					{
                        currentStat.strValue = "";
						currentStat.strValue = oldStat.strValue;
					}
					
					newStatus[i] = currentStat;
				}
				catch(Exception e)
				{
					string strMessage = "CheckForMissingStatus Exception\r\n\r\n"+ e.ToString();
					frmMain.CheckAndLogException(e, strMessage);
				}
			}
		}

		/// <summary>
		/// Read a .sdf binary file into this object.  This process deserializes the file back into object properties (settings, etc)
		/// </summary>
		/// <param name="strPath">Directory path</param>
		/// <param name="newThis">This object</param>
		/// <param name="currentSettingValue">New settings array from application</param>
		/// <param name="currentStatusValue">New status values array from application</param>
		/// <returns></returns>
		public static bool Read(string strPath, ref SensorData newThis , SettingValueClass[] currentSettingValue, StatusValueClass[] currentStatusValue)
		{
			System.IO.FileStream objStream = null;
			System.IO.Compression.GZipStream compressionStream = null;
			bool retVal = false;
			try
			{
				if(!System.IO.File.Exists(strPath))
				{
					MessageBox.Show("ERROR: Cannot open the file:\r\n\r\n"+strPath, Application.ProductName ,MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}

				objStream = System.IO.File.OpenRead(strPath);
				compressionStream = new System.IO.Compression.GZipStream(objStream, System.IO.Compression.CompressionMode.Decompress);
				if( compressionStream == null )
				{
					MessageBox.Show("ERROR: Cannot compress the file:\r\n\r\n"+strPath, Application.ProductName ,MessageBoxButtons.OK, MessageBoxIcon.Error );
					return false;
				}

				// Create a new file stream for reading the XML file
				System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(SensorData));

				// Load the object saved above by re-serializing it
				System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
				// DTDs are prohibited and no resolver is set, so the file cannot pull in external
				// entities or documents.
				readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				readerSettings.XmlResolver = null;
				SensorData newData;
				using( System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(compressionStream, readerSettings) )
				{
					newData = (SensorData)xs.Deserialize(xmlReader);
				}

				// The file is reconciled with the application's current items and settings only
				// when both arrays are supplied. Passing null loads the file exactly as saved.
				if( currentSettingValue!= null && currentStatusValue != null )
				{
					// Check for any devices or settings not saved on this file
					newData.Wave.CheckForMissingItems(typeof(DeviceInterface.WaveStorage));
					newData.Trend.CheckForMissingItems(typeof(DeviceInterface.TrendStorage));
					newData.InvFFT.CheckForMissingItems(typeof(DeviceInterface.InvFFTStorage));
					// The application's arrays are the source. The loaded object's arrays are
					// filled in or resized in place through ref.
					newData.CheckForMissingSettings(ref currentSettingValue, ref newData.SettingValue);
					newData.CheckForMissingStatus(ref currentStatusValue, ref newData.StatusValue);
				}

				// The caller's object is replaced only after deserialization and reconciliation
				// succeed. On any exception it is left untouched.
				newThis = newData;

				retVal = true;
            }
            catch (Exception e)
            {
				string strMessage = "Read File Exception\r\n\r\n"+ e.ToString();
				frmMain.CheckAndLogException(e, strMessage);
				retVal = false;
            }
			finally
			{
				if( compressionStream != null )
					compressionStream.Close();
				if( objStream != null )
					objStream.Close();
			}
			return retVal;
		}
	}
}
