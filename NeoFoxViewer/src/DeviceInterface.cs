/*
 * Holds a device wrapper's constants, scaling helpers, native imports and named status accessors.
 * The scaling helpers pair a display range with a DAC range held in RangeDAC_Class. They test a
 * value against one side's bounds, in either direction, and interpolate linearly into the other
 * side. The RangeDAC_* fields stay null until InitDacRanges runs, so it must be called before they
 * are passed to the helpers. The imports reach the native TargetDLL and kernel32. The status
 * properties read and write fixed slots of Sensor.StatusValue. The queues, thread flags and
 * wave/trend buffers are state shared with the worker thread kept in usbThread.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;

namespace NeoFoxViewer
{

    public partial class DeviceInterface
    {
        /// <summary>
        /// Every import in the DLL Import region names this constant. The runtime loads the library
        /// on the first call to any of them and throws DllNotFoundException if it cannot be found,
        /// so changing this name redirects all of them at once.
        /// </summary>
        public const string TargetDLL = "DeviceInterface.dll";

        /// <summary>
        /// Marker for a board temperature that is not valid, held as the Int32 0x3fffffff.
        /// </summary>
        public const Int32 InvalidBoardTemperature = 0x3fffffff;

        /// <summary>
        /// The diagnostics LED, flash reset and flash write defaults all start Disabled.
        /// </summary>
        public const EnabledType DefaultNeoFoxDiagnosticsLed = EnabledType.Disabled;
        public const EnabledType DefaultNeoFoxFlashReset = EnabledType.Disabled;
        public const EnabledType DefaultNeoFoxFlashWrite = EnabledType.Disabled;
        public const int MaxParamString = 32;
        /// <summary>
        /// Full scale of the per-mille display range. InitDacRanges uses it for both ends of the
        /// LED and APD HV ranges, and the GetPercentageFromDAC_* methods multiply by the same 1000,
        /// so 1000 stands for 100.0%.
        /// </summary>
        public const int MaxDacPercentage = 1000;       // scale to 1000
        public const int FirmwareFrameSize = 1024;

        // these parameters can be reset to their default values, no need to reconnect to a device
        public const int DefaultNeoFoxTextName = 0;
        /// <summary>
        /// Each default in this group, down to the LED current DAC maximum, is zero.
        /// </summary>
        public const int DefaultNeoFoxTextTemperature = 0;
        public const int DefaultNeoFoxTextRunTime = 0;
        public const int DefaultNeoFoxTextSignalLevel = 0;
        public const int DefaultNeoFoxTextSampleType = 0;
        public const int DefaultNeoFoxTextStatus = 0;
        public const int DefaultNeoFoxAutoGainStart = 0;
        public const int DefaultNeoFoxAutoGainAbort = 0;
        public const int DefaultNeoFoxLedCurrentDacMax = 0;
        // these parameters require that config be rewritten and the device reconnected
        public const EnabledType DefaultNeoFoxFpgaReset = EnabledType.Disabled;
        /// <summary>
        /// The gain path defaults to the low path, while the LED sequence defaults on with both
        /// blue and red LEDs under control.
        /// </summary>
        public const PgaGainPathType DefaultNeoFoxLedPgaGainPath = PgaGainPathType.GainPathLo;
        public const EnabledType DefaultNeoFoxFpgaRestart = EnabledType.Disabled;
        public const EnabledType DefaultNeoFoxLedSequenceOn = EnabledType.Enabled;
        public const LedControlType DefaultNeoFoxLedControl = LedControlType.BlueAndRedLed;
        public const Power2Type DefaultNeoFoxLedCycleTime = Power2Type.x256;
        public const SensorDataType DefaultNeoFoxSensorDataType = SensorDataType.Sensor;
        public const int DefaultNeoFoxLedOnTime = 128;         // should be 64 for FPGA REV27, must be 128 for older revs
        public const int DefaultNeoFoxLedRecStartTime = 0;
        public const int DefaultNeoFoxLedAvgCycles = 586;       // 586 fills buffer, 585/586 run at same speed?
        public const float DefaultNeoFoxBaselinePhase = 0.0f;
        /// <summary>
        /// Stays below NeoFoxMaxAllowedDacAPD (12000), so the default APD gain is inside the
        /// allowed maximum.
        /// </summary>
        public const int DefaultNeoFoxDacApdGain = 11000;     // send only D/A since the A/D will change (higher #'s = more gain)
        public const int DefaultNeoFoxDacLedCurrentOff = 0;     // zero is off, for the higher intensity blue LEDs only
        public const uint DefaultNeoFoxDacOffsetAdjust = 0;
        public const uint DefaultNeoFoxAdcControl = 0;
        public const Int32 DefaultNeoFoxCalibrateTemp0 = 0;      // for calibrating the board
        public const Int32 DefaultNeoFoxCalibrateTemp1 = 0;
        public const Int32 DefaultNeoFoxCalibrateTemp2 = 0;
        public const Int32 DefaultNeoFoxCalibrateTemp3 = 0;
        public const Int32 DefaultNeoFoxCalibrateTemp4 = 0;
        public const Int32 DefaultNeoFoxCalibratePressure = 0;

        /// <summary>
        /// Vendor and product identifiers in decimal, in the same Int32 form that
        /// DevicePerformDiscovery takes for its vendorID and productID.
        /// </summary>
        public const int NEOFOX_USB_VENDOR_ID = 9303;
        public const int NEOFOX_USB_PRODUCT_ID = 4126;
        /// <summary>
        /// Minus a quarter cycle, −π/2 radians, about −1.5708.
        /// </summary>
        public const double SquareWavePhaseOffset = -Math.PI / 2;
        /// <summary>
        /// Kept as a double so divisions by it stay floating point, e.g. 24000 / BoardClockRate =
        /// 0.001 rather than an integer 0.
        /// </summary>
        public const double BoardClockRate = 24000000.0;
        /// <summary>
        /// Upper bound for the APD gain DAC; the default of 11000 above sits 1000 below it.
        /// </summary>
        public const int NeoFoxMaxAllowedDacAPD = 12000;
        public const int NeoFoxSensorDataSize = 1024;
        public const int NeoFoxDecayOffset = 0;
        /// <summary>
        /// 65536 is 2^16, the count of distinct ushort values, and ushort is the element type of
        /// dTempWave.
        /// </summary>
        public const int NUM_SENSOR = 65536;
        public const int MAX_AVG_SIZE = 16;
        /// <summary>
        /// NUM_USB_RD_MASK is one less than this count, so an index ANDed with it wraps into 0..15,
        /// e.g. 17 &amp; 15 = 1. That wrap only matches the buffer count while it is a power of
        /// two, so the two constants must change together.
        /// </summary>
        public const int NUM_USB_RD_BUFFERS = 16;
        public const int NUM_USB_RD_MASK = 15;
        public const int SC_DEF_PRIOR = 25;
        public const int SC_DEF_STMAGN = 80;
        public const int SC_DEF_EXPAND = 10;
        public const int SC_DEF_SMALL = 40;

        /// <summary>
        /// Range pairs handed to the conversion helpers below. They are null until InitDacRanges
        /// creates them.
        /// </summary>
        public RangeDAC_Class RangeDAC_LedBlue;
        public RangeDAC_Class RangeDAC_LedRed;
        public RangeDAC_Class RangeDAC_GainBlue;
        public RangeDAC_Class RangeDAC_GainRed;
        public RangeDAC_Class RangeDAC_APD_HV;

        /// <summary>
        /// Each range gets identical display and DAC bounds: 0..1000 for the LED and APD HV ranges,
        /// 0..7 for the gain ranges. Whatever the constructor's argument order, GetValueDAC
        /// therefore maps an in-range value to itself, and so does GetValueDisplay thanks to its
        /// +0.25. Calling this again replaces all five objects, discarding bounds set on the old
        /// ones.
        /// </summary>
        public void InitDacRanges()
        {
            RangeDAC_LedBlue = new RangeDAC_Class(0, MaxDacPercentage, 0, MaxDacPercentage);
            RangeDAC_LedRed = new RangeDAC_Class(0, MaxDacPercentage, 0, MaxDacPercentage);
            RangeDAC_GainBlue = new RangeDAC_Class(0, 7, 0, 7);
            RangeDAC_GainRed = new RangeDAC_Class(0, 7, 0, 7);
            RangeDAC_APD_HV = new RangeDAC_Class(0, MaxDacPercentage, 0, MaxDacPercentage);
        }

        /// <summary>
        /// Checks Value against the DAC bounds, then interpolates into the display bounds. Example
        /// with DAC 0..7 and display 0..1000: Value 3 gives 3/7 = 0.4286, times 1000 = 428.57, plus
        /// 0.25 = 428.82, and the int cast truncates to 428. The added 0.25 also lifts results that
        /// floating point leaves just under a whole number, such as 2.9999999 becoming 3.
        /// </summary>
        public static int GetValueDisplay(ref RangeDAC_Class dac, int Value)
        {
            // converts a DAC value to a display value for a fixed range
            //      returns Int32.MaxValue if value is outside the range

            if (dac.MinValueDAC < dac.MaxValueDAC)
            {   // low to high, normal
                // Both bounds are inclusive, so a Value equal to MinValueDAC or MaxValueDAC
                // passes, and Int32.MaxValue marks anything outside them.
                if (Value < dac.MinValueDAC)
                    return Int32.MaxValue;
                else if (Value > dac.MaxValueDAC)
                    return Int32.MaxValue;
            }
            else
            {   // high to low, reverse
                // In a reversed range MinValueDAC is the larger number, so the accepted band runs
                // from MaxValueDAC up to MinValueDAC. With 4000..0, Value 5000 fails the first
                // test and -1 fails the second.
                if (Value > dac.MinValueDAC)
                    return Int32.MaxValue;
                else if (Value < dac.MaxValueDAC)
                    return Int32.MaxValue;
            }

            // Runs from 0 at MinValueDAC to 1 at MaxValueDAC in either direction, because
            // numerator and denominator change sign together. Reversed 4000..0 with Value 3000
            // gives -1000 / -4000 = 0.25.
            double Percentage = (Value - dac.MinValueDAC) / (double)(dac.MaxValueDAC - dac.MinValueDAC);
            // Same linear step in the display bounds; with the 0.25 above and display 0..1000 this
            // is 250.0, returned as 250 after +0.25 and truncation.
            double ValueDouble = ((dac.MaxValue - dac.MinValue) * Percentage) + dac.MinValue;
            return ((int)(ValueDouble + 0.25));		// round it up
        }

        /// <summary>
        /// Tries each range in array order and converts with the first one whose DAC bounds contain
        /// Value, so where ranges overlap the earlier entry wins. An empty array falls straight
        /// through to Int32.MaxValue.
        /// </summary>
        public static int GetValueDisplay(ref RangeDAC_Class[] dacArray, int Value)
        {
            // converts a DAC value to a display value for a range found in the array
            //      returns Int32.MaxValue if value is not found in the array
            foreach (RangeDAC_Class dac in dacArray)
            {
                // Same inclusive, direction-aware test as the single-range overload, but a miss
                // moves on to the next range instead of returning.
                if (dac.MinValueDAC < dac.MaxValueDAC)
                {   // low to high, normal
                    if (Value < dac.MinValueDAC)
                        continue;
                    if (Value > dac.MaxValueDAC)
                        continue;
                }
                else
                {   // high to low, reverse
                    if (Value > dac.MinValueDAC)
                        continue;
                    if (Value < dac.MaxValueDAC)
                        continue;
                }

                // Arithmetic matches the single-range overload, including the +0.25 before
                // truncation, so both forms give the same number for a range that contains Value.
                double Percentage = (Value - dac.MinValueDAC) / (double)(dac.MaxValueDAC - dac.MinValueDAC);
                double ValueDouble = ((dac.MaxValue - dac.MinValue) * Percentage) + dac.MinValue;
                return ((int)(ValueDouble + 0.25));		// round it up
            }

            // got all the way to the end, so did not match any
            return (Int32.MaxValue);
        }

        /// <summary>
        /// Only dac's display bounds (MinValue/MaxValue) are used, as clamp limits. The DAC scale
        /// comes from NEOFOX_APD_DAC_145V and NEOFOX_APD_DAC_MAX instead.
        /// </summary>
        public int GetPercentageFromDAC_HV(ref RangeDAC_Class dac, int Value)
        {
            // converts the APD HV DAC value to a percentage for use in GUI displays
            //      Negative values are returned negated, results are clamped to the display range

            if (Value < 0)
                return (0 - Value);

            // NOTE: NEOFOX_APD_DAC_145V is really the min, but it is important for the range to be 123-145V only
            double minHV = NEOFOX_APD_DAC_145V;
            // A Value equal to minHV maps to 0, one equal to maxHV maps to 1000, and one halfway
            // between maps to 500.
            double maxHV = NEOFOX_APD_DAC_MAX;

            // Values below minHV give a negative d, which the clamp below raises to dac.MinValue
            // in a low-to-high range.
            double d = ((double)(Value - minHV)) / (double)(maxHV - minHV);
            d *= 1000;       // range is 0-1000
            // Clamp bounds are inclusive and follow the range direction. A d inside them is
            // truncated toward zero by the int cast, e.g. 499.9 becomes 499, with no +0.25 as in
            // GetValueDisplay.
            if (dac.MinValue < dac.MaxValue)
            {   // low to high, normal
                if (d < dac.MinValue)
                    return (dac.MinValue);
                if (d > dac.MaxValue)
                    return (dac.MaxValue);
            }
            else
            {   // high to low, reverse
                if (d > dac.MinValue)
                    return (dac.MinValue);
                if (d < dac.MaxValue)
                    return (dac.MaxValue);
            }
            return ((int)d);
        }

        /// <summary>
        /// Same steps as GetPercentageFromDAC_HV, but the scale starts at zero rather than at a
        /// voltage point, so d is Value / NEOFOX_LED_CURRENT_DAC_MAX * 1000.
        /// </summary>
        public int GetPercentageFromDAC_LedCurrent(ref RangeDAC_Class dac, int Value)
        {
            // converts the Led current DAC value to a percentage for use in GUI displays
            //      Negative values are returned negated, results are clamped to the display range

            if (Value < 0)
                return (0 - Value);

            double minDAC = 0;
            double maxDAC = NEOFOX_LED_CURRENT_DAC_MAX;

            // A Value one quarter of NEOFOX_LED_CURRENT_DAC_MAX gives 0.25 * 1000 = 250. With the
            // 0..1000 display bounds that InitDacRanges sets, it is returned unchanged.
            double d = ((double)(Value - minDAC)) / (double)(maxDAC - minDAC);
            d *= 1000;       // range is 0-1000
            // Values above the DAC maximum give d over 1000 and are clamped to dac.MaxValue in a
            // normal range.
            if (dac.MinValue < dac.MaxValue)
            {   // low to high, normal
                if (d < dac.MinValue)
                    return (dac.MinValue);
                if (d > dac.MaxValue)
                    return (dac.MaxValue);
            }
            else
            {   // high to low, reverse
                if (d > dac.MinValue)
                    return (dac.MinValue);
                if (d < dac.MaxValue)
                    return (dac.MaxValue);
            }
            return ((int)d);
        }

        /// <summary>
        /// Works opposite to GetValueDisplay: the range test uses the display bounds and the result
        /// lands in the DAC bounds. There is no +0.25 here, so a round trip can end one count off.
        /// DAC 3 on 0..7 against display 0..1000 becomes display 428, and 428 converts back to
        /// 2.996, truncated to 2.
        /// </summary>
        public static int GetValueDAC(ref RangeDAC_Class dac, int Value)
        {
            // converts a display value to a DAC value, given a single size
            //      returns Int32.MaxValue if the display value is outside the range passed in
            if (dac.MinValue < dac.MaxValue)
            {   // low to high, normal
                // Display bounds are inclusive in both directions, mirroring the DAC-side checks
                // of GetValueDisplay.
                if (Value < dac.MinValue)
                    return Int32.MaxValue;
                else if (Value > dac.MaxValue)
                    return Int32.MaxValue;
            }
            else
            {   // high to low, reverse
                if (Value > dac.MinValue)
                    return Int32.MaxValue;
                else if (Value < dac.MaxValue)
                    return Int32.MaxValue;
            }

            double Percentage = (Value - dac.MinValue) / (double)(dac.MaxValue - dac.MinValue);
            // Only the product is cast to int before MinValueDAC is added. With display 0..1000
            // and DAC 4000..0, Value 250 gives (0 - 4000) * 0.25 = -1000, plus 4000 = 3000.
            return ((int)((dac.MaxValueDAC - dac.MinValueDAC) * Percentage) + dac.MinValueDAC);
        }

        /// <summary>
        /// Searches dacArray in order and converts with the first range whose display bounds
        /// contain Value. Earlier entries win on overlap, and an empty array returns
        /// Int32.MaxValue.
        /// </summary>
        public static int GetValueDAC(ref RangeDAC_Class[] dacArray, int Value)
        {
            // converts a display value to a DAC value, given an array to search
            //      returns Int32.MaxValue if the display value is not allowed by any range in the array
            foreach (RangeDAC_Class dac in dacArray)
            {
                // Same test as the single-range overload, continuing rather than returning on a
                // miss.
                if (dac.MinValue < dac.MaxValue)
                {   // low to high, normal
                    if (Value < dac.MinValue)
                        continue;
                    if (Value > dac.MaxValue)
                        continue;
                }
                else
                {   // high to low, reverse
                    if (Value > dac.MinValue)
                        continue;
                    if (Value < dac.MaxValue)
                        continue;
                }

                double Percentage = (Value - dac.MinValue) / (double)(dac.MaxValue - dac.MinValue);
                // Matches GetValueDAC for one range, truncating the product before the offset is
                // added.
                return ((int)((dac.MaxValueDAC - dac.MinValueDAC) * Percentage) + dac.MinValueDAC);
            }

            // got all the way to the end, so did not match any
            return (Int32.MaxValue);
        }

        public DeviceStatus[] Status;

        // if the user requested new values, then copy the changed array entries by value to itself, thus
        // signaling to the device to update
        	public DeviceSettings[] Data;

        // use this when no device is plugged in, or there is some other problem communicating with it
        // this allows the graph control to be mostly initialized
        public bool AdvEn;      // true if you are in Advanced Mode
        public bool DeviceIsValid;
        public bool ForFileViewing;

        // these queues keep us from stepping on ourselves; we can buildup a queue but only send one change to the device
        public Queue WriteQueueUSB = new Queue();
        /// <summary>
        /// Both are non-generic System.Collections.Queue instances holding object, so entries must
        /// be cast back when dequeued; there is one queue per direction.
        /// </summary>
        public Queue ReadQueueUSB = new Queue();

        // vairables related to managing the usb thread
        public bool ExitWorkerThread;       // signals the thread to quit
        public bool InitComplete;           // signals the thread that its ok to run
        public bool DataRatesHaveChanged;   // tells the worker thread to change its state machine betweewn sending data and flushing and config packets
        public Thread usbThread;            // contains the worker thread while it exists
        public bool InterleaveRecoveryEna;

        private DataLoggingSingleDevice _dataLogger;
        /// <summary>
        /// Starts at -1, before any frame number has been stored.
        /// </summary>
        public int _firstDataFrameAfterRecalibration = -1;

        public int NumSensorData;		    // number of sensor data buffers (1 wave per buffer)
        public int NumWaveforms;		    // number of sensor waveforms in the buffer (up to NUM_SENSOR/NUM_RING_MASK)
        public int NumTrends;			    // number of sensor trends in the buffer (built up from waveforms)
        public int TrendListLength;        // index list for multiple trends

        /// <summary>
        /// Jagged arrays: each inner array holds one waveform of ushort samples or one trend of
        /// float values, so rows can differ in length.
        /// </summary>
        public ushort[][] dTempWave;		// pointer to waveform values
        public float[][] dTempTrend;		// pointer to current trend values
        public TrendAvgClass[] dAvgTrend;	// pointer to average trend values

        /// <summary>
        /// Returns the module handle as IntPtr. SetLastError lets a failure be read through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        #region DLL Import
        /// <summary>
        /// Every import in this region uses TargetDLL and the Winapi convention, which is stdcall
        /// on 32-bit Windows. Handles are passed as 32-bit ints, and every function except
        /// DeviceGetParameterFloat returns int.
        /// </summary>
        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int ApplicationShutdown();

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceCheckHandle(int hDevice);

        /// <summary>
        /// A StringBuilder marshaled as LPStr goes over as an ANSI character buffer the native side
        /// can fill, so its Capacity must be big enough before the call. The float variant below
        /// differs only in return type.
        /// </summary>
        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGetParameter(int hDevice, int ParamType, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szText);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern float DeviceGetParameterFloat(int hDevice, int ParamType, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szText);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceSetParameter(int hDevice, int ParamType, int dValue);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceSetParameterFloat(int hDevice, int ParamType, float dValue);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceSetParameterString(int hDevice, int ParamType, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szText);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGetCurrentDataPtr(int hDevice);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceOpen(int ComPortNum, int BaudRate);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceClose(int hDevice);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceReset(int hDevice);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int ApplicationStartup(int hInstance);

        /// <summary>
        /// The only import here that sets CharSet.Ansi; its text still passes through the same
        /// LPStr StringBuilder marshaling.
        /// </summary>
        [DllImport(TargetDLL, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGraphicsText(int hDevice, int FontType, int TextFlags, int PosX, int PosY,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder szText);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGraphicsClear(int hDevice, int PosX, int PosY, int SizeX, int SizeY);

        /// <summary>
        /// bmpData is a raw byte pointer, so callers need an unsafe context and must keep the
        /// buffer pinned, for example with fixed, for the whole call.
        /// </summary>
        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static unsafe extern int DeviceGraphicsBitmap(int hDevice, int BmpPosX, int BmpPosY, int BmpSizeX, int BmpSizeY,
            int DstPosX, int DstPosY, int DstSizeX, int DstSizeY, int Invert, byte* bmpData, int BytesPerLine);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGetRawTotal(int hDeviceHandle);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGetStatus(int hDeviceHandle);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceOpenChannel(int Select, int SubChannel, int ShowGUI);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceGetInfoSelect(int Select, int InfoType, [MarshalAs(UnmanagedType.LPStr)] StringBuilder szString);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DevicePerformDiscovery(Int32 vendorID, Int32 productID, Int32 ShowGUI);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceCheckForNewData(Int32 hDeviceHandle);

        /// <summary>
        /// arrayPtr must point at uint storage that stays pinned for the duration of the call.
        /// </summary>
        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static unsafe extern int DeviceGetSensorData(Int32 hDeviceHandle, uint* arrayPtr, Int32 NumWaveforms, Int32 NumSamples);

        /// <summary>
        /// Takes one frame's bytes by pointer, together with the total firmware size, the frame
        /// count and the current frame index. Like the other pointer imports, it needs pinned
        /// memory.
        /// </summary>
        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static unsafe extern int DeviceSendFirmwareData(Int32 hDeviceHandle, Int32 FirmwareSizeBytes, Int32 TotalFrames,
            Int32 CurrentFrame, Int32 CurrentFrameSize, byte* arrayPtr);

        [DllImport(TargetDLL, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern int DeviceHoldCurrentData(Int32 hDeviceHandle, Int32 HoldEna);

        /// <summary>
        /// The ANSI GetModuleHandleA, returning the module handle as int; SetLastError lets a
        /// failure be read through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int GetModuleHandleA(string lpModuleName);
        #endregion DLL Import

        #region Status values
        /// <summary>
        /// Each property in this region is a named window onto one slot of Sensor.StatusValue. Get
        /// and set touch only objValue at a fixed index, and the indices are not contiguous.
        /// Nothing is range-checked, so Sensor and a large enough StatusValue array must exist
        /// before any accessor runs.
        /// </summary>
        public object HOST_LIMIT_WARNING
        {
            get { return Sensor.StatusValue[263].objValue; }
            set { Sensor.StatusValue[263].objValue = value; }
        }

        /// <summary>
        /// The object and string views share slots by name: NEOFOX_OXYGEN and strNEOFOX_OXYGEN both
        /// use index 20, differing only in objValue versus strValue.
        /// </summary>
        public object NEOFOX_OXYGEN
        {
            get { return Sensor.StatusValue[20].objValue; }
            set { Sensor.StatusValue[20].objValue = value; }
        }

        public object NEOFOX_OXYGEN_CONVERTED
        {
            get { return Sensor.StatusValue[23].objValue; }
            set { Sensor.StatusValue[23].objValue = value; }
        }

        /// <summary>
        /// Device tau sits at 19, while the host-side tau values occupy 237 to 240.
        /// </summary>
        public object NEOFOX_TAU
        {
            get { return Sensor.StatusValue[19].objValue; }
            set { Sensor.StatusValue[19].objValue = value; }
        }

        public object HOST_TAU_PHASE_STDDEV
        {
            get { return Sensor.StatusValue[238].objValue; }
            set { Sensor.StatusValue[238].objValue = value; }
        }

        public object HOST_TAU_PRECISION
        {
            get { return Sensor.StatusValue[240].objValue; }
            set { Sensor.StatusValue[240].objValue = value; }
        }

        public object HOST_TAU_CURVE
        {
            get { return Sensor.StatusValue[237].objValue; }
            set { Sensor.StatusValue[237].objValue = value; }
        }

        public object HOST_TAU
        {
            get { return Sensor.StatusValue[239].objValue; }
            set { Sensor.StatusValue[239].objValue = value; }
        }

        /// <summary>
        /// Blue channel values use 50 to 54 plus 57. The red set below mirrors them twenty lower,
        /// at 30 to 34 and 37.
        /// </summary>
        public object NEOFOX_BLUE_DECAY_TIME
        {
            get { return Sensor.StatusValue[52].objValue; }
            set { Sensor.StatusValue[52].objValue = value; }
        }

        public object NEOFOX_BLUE_PHASE
        {
            get { return Sensor.StatusValue[50].objValue; }
            set { Sensor.StatusValue[50].objValue = value; }
        }

        public object NEOFOX_BLUE_PHASE_RAW
        {
            get { return Sensor.StatusValue[51].objValue; }
            set { Sensor.StatusValue[51].objValue = value; }
        }

        public object NEOFOX_BLUE_SIGNAL_QUALITY
        {
            get { return Sensor.StatusValue[53].objValue; }
            set { Sensor.StatusValue[53].objValue = value; }
        }

        public object NEOFOX_BLUE_AMPLITUDE
        {
            get { return Sensor.StatusValue[54].objValue; }
            set { Sensor.StatusValue[54].objValue = value; }
        }

        public object NEOFOX_BLUE_PEAK
        {
            get { return Sensor.StatusValue[57].objValue; }
            set { Sensor.StatusValue[57].objValue = value; }
        }

        /// <summary>
        /// Host phase deviation sits at 235 for blue and 236 for red, just before the host tau
        /// group.
        /// </summary>
        public object HOST_BLUE_PHASE_STDDEV
        {
            get { return Sensor.StatusValue[235].objValue; }
            set { Sensor.StatusValue[235].objValue = value; }
        }

        public object NEOFOX_RED_DECAY_TIME
        {
            get { return Sensor.StatusValue[32].objValue; }
            set { Sensor.StatusValue[32].objValue = value; }
        }

        public object NEOFOX_RED_PHASE
        {
            get { return Sensor.StatusValue[30].objValue; }
            set { Sensor.StatusValue[30].objValue = value; }
        }

        public object NEOFOX_RED_PHASE_RAW
        {
            get { return Sensor.StatusValue[31].objValue; }
            set { Sensor.StatusValue[31].objValue = value; }
        }

        public object NEOFOX_RED_SIGNAL_QUALITY
        {
            get { return Sensor.StatusValue[33].objValue; }
            set { Sensor.StatusValue[33].objValue = value; }
        }

        public object NEOFOX_RED_AMPLITUDE
        {
            get { return Sensor.StatusValue[34].objValue; }
            set { Sensor.StatusValue[34].objValue = value; }
        }

        public object NEOFOX_RED_PEAK
        {
            get { return Sensor.StatusValue[37].objValue; }
            set { Sensor.StatusValue[37].objValue = value; }
        }

        public object HOST_RED_PHASE_STDDEV
        {
            get { return Sensor.StatusValue[236].objValue; }
            set { Sensor.StatusValue[236].objValue = value; }
        }

        /// <summary>
        /// Board temperatures take consecutive slots 12 to 14, followed by ADC pressure at 15,
        /// board voltage at 16 and APD voltage at 17; battery voltage is apart at 22.
        /// </summary>
        public object NEOFOX_TEMPERATURE_BRD1
        {
            get { return Sensor.StatusValue[12].objValue; }
            set { Sensor.StatusValue[12].objValue = value; }
        }

        public object NEOFOX_TEMPERATURE_BRD2
        {
            get { return Sensor.StatusValue[13].objValue; }
            set { Sensor.StatusValue[13].objValue = value; }
        }

        public object NEOFOX_TEMPERATURE_BRD3
        {
            get { return Sensor.StatusValue[14].objValue; }
            set { Sensor.StatusValue[14].objValue = value; }
        }

        public object NEOFOX_ADC_PRESSURE
        {
            get { return Sensor.StatusValue[15].objValue; }
            set { Sensor.StatusValue[15].objValue = value; }
        }

        public object NEOFOX_ADC_BOARD_VOLTAGE
        {
            get { return Sensor.StatusValue[16].objValue; }
            set { Sensor.StatusValue[16].objValue = value; }
        }

        public object NEOFOX_ADC_BATTERY_VOLTAGE
        {
            get { return Sensor.StatusValue[22].objValue; }
            set { Sensor.StatusValue[22].objValue = value; }
        }

        public object NEOFOX_ADC_APD_VOLTAGE
        {
            get { return Sensor.StatusValue[17].objValue; }
            set { Sensor.StatusValue[17].objValue = value; }
        }

        /// <summary>
        /// Overall temperature is slot 10 and the sensor reference 11, just ahead of the board
        /// temperature slots.
        /// </summary>
        public object NEOFOX_TEMPERATURE
        {
            get { return Sensor.StatusValue[10].objValue; }
            set { Sensor.StatusValue[10].objValue = value; }
        }

        public object NEOFOX_VREF_SENSOR
        {
            get { return Sensor.StatusValue[11].objValue; }
            set { Sensor.StatusValue[11].objValue = value; }
        }

        public object NEOFOX_FPGA_STATUS
        {
            get { return Sensor.StatusValue[18].objValue; }
            set { Sensor.StatusValue[18].objValue = value; }
        }

        public object NEOFOX_SERIAL_NUMBER
        {
            get { return Sensor.StatusValue[5].objValue; }
            set { Sensor.StatusValue[5].objValue = value; }
        }

        public object NEOFOX_FIRMWARE_VER
        {
            get { return Sensor.StatusValue[2].objValue; }
            set { Sensor.StatusValue[2].objValue = value; }
        }

        public object NEOFOX_POST_RESULTS
        {
            get { return Sensor.StatusValue[83].objValue; }
            set { Sensor.StatusValue[83].objValue = value; }
        }

        public object NEOFOX_USB_DEVICE_NUM
        {
            get { return Sensor.StatusValue[3].objValue; }
            set { Sensor.StatusValue[3].objValue = value; }
        }

        /// <summary>
        /// Connection status, restarts and restart-now are consecutive at 241 to 243. The setter
        /// only stores the value in objValue.
        /// </summary>
        public object HOST_CONNECTION_STATUS
        {
            get { return Sensor.StatusValue[241].objValue; }
            set { Sensor.StatusValue[241].objValue = value; }
        }

        public object HOST_CONNECTION_RESTARTS
        {
            get { return Sensor.StatusValue[242].objValue; }
            set { Sensor.StatusValue[242].objValue = value; }
        }

        public object HOST_CONNECTION_RESTART_NOW
        {
            get { return Sensor.StatusValue[243].objValue; }
            set { Sensor.StatusValue[243].objValue = value; }
        }

        public object HOST_DROPOUTS
        {
            get { return Sensor.StatusValue[231].objValue; }
            set { Sensor.StatusValue[231].objValue = value; }
        }

        public object NEOFOX_APD_AUTOSET_STATE
        {
            get { return Sensor.StatusValue[70].objValue; }
            set { Sensor.StatusValue[70].objValue = value; }
        }

        public object NEOFOX_RUN_START_TIME
        {
            get { return Sensor.StatusValue[71].objValue; }
            set { Sensor.StatusValue[71].objValue = value; }
        }

        public object NEOFOX_RUN_STOP_TIME
        {
            get { return Sensor.StatusValue[72].objValue; }
            set { Sensor.StatusValue[72].objValue = value; }
        }

        public object NEOFOX_RUN_TIME
        {
            get { return Sensor.StatusValue[73].objValue; }
            set { Sensor.StatusValue[73].objValue = value; }
        }

        public object NEOFOX_UP_TIME
        {
            get { return Sensor.StatusValue[74].objValue; }
            set { Sensor.StatusValue[74].objValue = value; }
        }

        public object NEOFOX_FLASH_WR_CNT
        {
            get { return Sensor.StatusValue[4].objValue; }
            set { Sensor.StatusValue[4].objValue = value; }
        }

        public object NEOFOX_HOST_DROP
        {
            get { return Sensor.StatusValue[75].objValue; }
            set { Sensor.StatusValue[75].objValue = value; }
        }

        public object NEOFOX_HOST_FREE
        {
            get { return Sensor.StatusValue[76].objValue; }
            set { Sensor.StatusValue[76].objValue = value; }
        }

        /// <summary>
        /// Download counters run from 224 to 227, and host byte counts continue at 228 and 229.
        /// </summary>
        public object NEOFOX_DOWNLOAD_CHKSUM
        {
            get { return Sensor.StatusValue[224].objValue; }
            set { Sensor.StatusValue[224].objValue = value; }
        }

        public object NEOFOX_DOWNLOAD_FRAMES
        {
            get { return Sensor.StatusValue[225].objValue; }
            set { Sensor.StatusValue[225].objValue = value; }
        }

        public object NEOFOX_DOWNLOAD_FRAMES_DROP
        {
            get { return Sensor.StatusValue[226].objValue; }
            set { Sensor.StatusValue[226].objValue = value; }
        }

        public object NEOFOX_DOWNLOAD_ERRORS
        {
            get { return Sensor.StatusValue[227].objValue; }
            set { Sensor.StatusValue[227].objValue = value; }
        }

        public object NEOFOX_DUTY_CYCLE_SEC_CNT
        {
            get { return Sensor.StatusValue[65].objValue; }
            set { Sensor.StatusValue[65].objValue = value; }
        }

        public object NEOFOX_DUTY_CYCLE_SEC_TICK
        {
            get { return Sensor.StatusValue[66].objValue; }
            set { Sensor.StatusValue[66].objValue = value; }
        }

        public object NEOFOX_DUTY_CYCLE_LED_STATE
        {
            get { return Sensor.StatusValue[67].objValue; }
            set { Sensor.StatusValue[67].objValue = value; }
        }

        public object NEOFOX_HOST_RX_BYTES
        {
            get { return Sensor.StatusValue[228].objValue; }
            set { Sensor.StatusValue[228].objValue = value; }
        }

        public object NEOFOX_HOST_TX_BYTES
        {
            get { return Sensor.StatusValue[229].objValue; }
            set { Sensor.StatusValue[229].objValue = value; }
        }

        /// <summary>
        /// String views start here, each using the same index as its object twin, e.g. 263 for both
        /// HOST_LIMIT_WARNING views. Only the limit warning, oxygen, tau and blue-channel names
        /// have one; no red-channel, temperature, voltage or connection name does.
        /// </summary>
        public string strHOST_LIMIT_WARNING
        {
            get { return Sensor.StatusValue[263].strValue; }
            set { Sensor.StatusValue[263].strValue = value; }
        }

        public string strNEOFOX_OXYGEN
        {
            get { return Sensor.StatusValue[20].strValue; }
            set { Sensor.StatusValue[20].strValue = value; }
        }

        public string strNEOFOX_OXYGEN_CONVERTED
        {
            get { return Sensor.StatusValue[23].strValue; }
            set { Sensor.StatusValue[23].strValue = value; }
        }

        public string strNEOFOX_TAU
        {
            get { return Sensor.StatusValue[19].strValue; }
            set { Sensor.StatusValue[19].strValue = value; }
        }

        public string strHOST_TAU_PHASE_STDDEV
        {
            get { return Sensor.StatusValue[238].strValue; }
            set { Sensor.StatusValue[238].strValue = value; }
        }

        public string strHOST_TAU_PRECISION
        {
            get { return Sensor.StatusValue[240].strValue; }
            set { Sensor.StatusValue[240].strValue = value; }
        }

        public string strHOST_TAU_CURVE
        {
            get { return Sensor.StatusValue[237].strValue; }
            set { Sensor.StatusValue[237].strValue = value; }
        }

        public string strHOST_TAU
        {
            get { return Sensor.StatusValue[239].strValue; }
            set { Sensor.StatusValue[239].strValue = value; }
        }

        /// <summary>
        /// Blue string views reuse 50 to 54 and 57, matching the NEOFOX_BLUE_* object views.
        /// </summary>
        public string strNEOFOX_BLUE_DECAY_TIME
        {
            get { return Sensor.StatusValue[52].strValue; }
            set { Sensor.StatusValue[52].strValue = value; }
        }

        public string strNEOFOX_BLUE_PHASE
        {
            get { return Sensor.StatusValue[50].strValue; }
            set { Sensor.StatusValue[50].strValue = value; }
        }

        public string strNEOFOX_BLUE_PHASE_RAW
        {
            get { return Sensor.StatusValue[51].strValue; }
            set { Sensor.StatusValue[51].strValue = value; }
        }

        public string strNEOFOX_BLUE_SIGNAL_QUALITY
        {
            get { return Sensor.StatusValue[53].strValue; }
            set { Sensor.StatusValue[53].strValue = value; }
        }

        public string strNEOFOX_BLUE_AMPLITUDE
        {
            get { return Sensor.StatusValue[54].strValue; }
            set { Sensor.StatusValue[54].strValue = value; }
        }

        public string strNEOFOX_BLUE_PEAK
        {
            get { return Sensor.StatusValue[57].strValue; }
            set { Sensor.StatusValue[57].strValue = value; }
        }
        #endregion Status values
    }
}
