/*
 * Declares the numeric codes the viewer uses inside the partial DeviceInterface class. Parameter
 * gives ids for device and host values, and the smaller enums give option lists, storage row
 * indexes and a few fixed constants. Every enum declares int as its base type, and every member's
 * number is part of its meaning. All enums except HostWarningType set each value explicitly. Many
 * members carry a DataChart.TextRep string as a display label. The file holds only type
 * declarations, with no shared state and no call order.
 */
using System;

namespace NeoFoxViewer
{
    public partial class DeviceInterface
    {
        /// <summary>
        /// Parameter ids shared with DeviceInterface.dll: (int)Parameter.X is the slot of X in the
        /// Status and Settings tables, so each number equals the fixed index its property reads.
        /// </summary>
        public enum Parameter : int
        {
            /// <summary>
            /// Values are explicit and sparse, so members can be added or moved in the source
            /// without renumbering the others. Any existing number must stay as it is, or it will
            /// no longer match the slot it names. Unused gaps include 6–9, 24–29 and 38–49, so the
            /// members do not form one contiguous range that could be looped over by incrementing
            /// an int.
            /// </summary>
            NEOFOX_ID = 0,
            NEOFOX_NAME = 1,
            NEOFOX_FIRMWARE_VER = 2,
            NEOFOX_USB_DEVICE_NUM = 3,
            NEOFOX_FLASH_WR_CNT = 4,
            NEOFOX_SERIAL_NUMBER = 5,
            NEOFOX_TEMPERATURE = 10,
            NEOFOX_VREF_SENSOR = 11,
            NEOFOX_TEMPERATURE_BRD1 = 12,
            NEOFOX_TEMPERATURE_BRD2 = 13,
            NEOFOX_TEMPERATURE_BRD3 = 14,
            NEOFOX_ADC_PRESSURE = 15,
            NEOFOX_ADC_BOARD_VOLTAGE = 16,
            NEOFOX_ADC_APD_VOLTAGE = 17,
            NEOFOX_FPGA_STATUS = 18,
            NEOFOX_TAU = 19,
            /// <summary>
            /// Oxygen sits at 20 and its converted form at 23. The numbers 21 and 22 between them
            /// hold sensor temperature and battery voltage.
            /// </summary>
            NEOFOX_OXYGEN = 20,
            NEOFOX_SENSOR_TEMPERATURE = 21,
            NEOFOX_ADC_BATTERY_VOLTAGE = 22,
            NEOFOX_OXYGEN_CONVERTED = 23,
            /// <summary>
            /// The red block runs 30–37 and the blue block runs 50–57 in the same order. Each blue
            /// id is the matching red id plus 20, for example RED_PEAK 37 and BLUE_PEAK 57. Blue
            /// has one extra member, MEAS_DC_BLUE at 58, and red has no member at 38.
            /// </summary>
            NEOFOX_RED_PHASE = 30,
            NEOFOX_RED_PHASE_RAW = 31,
            NEOFOX_RED_DECAY_TIME = 32,
            NEOFOX_RED_SIGNAL_QUALITY = 33,
            NEOFOX_RED_AMPLITUDE = 34,
            NEOFOX_RED_PEAK_LO = 35,
            NEOFOX_RED_PEAK_HI = 36,
            NEOFOX_RED_PEAK = 37,
            NEOFOX_BLUE_PHASE = 50,
            NEOFOX_BLUE_PHASE_RAW = 51,
            NEOFOX_BLUE_DECAY_TIME = 52,
            NEOFOX_BLUE_SIGNAL_QUALITY = 53,
            NEOFOX_BLUE_AMPLITUDE = 54,
            NEOFOX_BLUE_PEAK_LO = 55,
            NEOFOX_BLUE_PEAK_HI = 56,
            NEOFOX_BLUE_PEAK = 57,
            NEOFOX_MEAS_DC_BLUE = 58,
            /// <summary>
            /// Duty-cycle counters sit at 65–67. Their on/off settings are far away at 118–119, so
            /// related ids are not always grouped together.
            /// </summary>
            NEOFOX_DUTY_CYCLE_SEC_CNT = 65,
            NEOFOX_DUTY_CYCLE_SEC_TICK = 66,
            NEOFOX_DUTY_CYCLE_LED_STATE = 67,
            NEOFOX_APD_AUTOSET_STATE = 70,
            NEOFOX_RUN_START_TIME = 71,
            NEOFOX_RUN_STOP_TIME = 72,
            NEOFOX_RUN_TIME = 73,
            NEOFOX_UP_TIME = 74,
            NEOFOX_HOST_DROP = 75,
            NEOFOX_HOST_FREE = 76,
            NEOFOX_APD_AUTOSET_AMPL = 77,
            NEOFOX_POST_RESULTS = 83,
            NEOFOX_DIAGNOSTICS_LED = 91,
            NEOFOX_FLASH_RESET = 92,
            NEOFOX_FLASH_WRITE = 93,
            NEOFOX_WRITE_JAZ = 94,
            /// <summary>
            /// Gain, LED and DAC settings run from 101 to 153 with several holes, for example
            /// 108–109, 112–117 and 142. Check a value is unused before adding a member here.
            /// </summary>
            NEOFOX_AUTOGAIN_ENABLE = 101,
            NEOFOX_BLUE_LED_PGA_GAIN = 102,
            NEOFOX_BLUE_GAIN_1ST_STAGE = 103,
            NEOFOX_FPGA_RESET = 104,
            NEOFOX_RED_LED_PGA_GAIN = 105,
            NEOFOX_ACQUISITION_RESTART = 106,
            NEOFOX_APD_CONTROL_RESTART = 107,
            NEOFOX_SENSOR_AUTOSET = 110,
            NEOFOX_RED_GAIN_1ST_STAGE = 111,
            NEOFOX_DUTY_CYCLE_SEC_ON = 118,
            NEOFOX_DUTY_CYCLE_SEC_OFF = 119,
            NEOFOX_LED_SEQUENCE_ON = 120,
            NEOFOX_LED_CONTROL = 121,
            NEOFOX_ADC_CONTROL = 122,
            NEOFOX_ADC_CLK_DIVIDER = 123,
            NEOFOX_LED_ON_TIME = 124,
            NEOFOX_LED_CYCLE_TIME = 125,
            NEOFOX_LED_CLK = 126,
            NEOFOX_LED_AVG_CYCLES = 128,
            NEOFOX_PHASE_AVG_CNT_BLUE = 129,
            NEOFOX_BASELINE_PHASE = 131,
            NEOFOX_FPGA_RESTART = 132,
            NEOFOX_LED_CLOCK_RATE = 133,
            NEOFOX_AUTOGAIN_LEVEL = 134,
            NEOFOX_APD_DAC_MAX = 135,
            NEOFOX_APD_DAC_145V = 136,
            NEOFOX_LED_CURRENT_DAC_MAX = 137,
            NEOFOX_LED_RECOVERY_CYCLES = 138,
            NEOFOX_DISABLE_RED_LED = 139,
            NEOFOX_DAC_LED_CURRENT_RED = 140,
            NEOFOX_DAC_APD_GAIN = 141,
            NEOFOX_DAC_LED_CURRENT_BLUE = 143,
            NEOFOX_DAC_LED_CURRENT_OFF = 144,
            NEOFOX_PGA_GAIN_DIV_ADC_LIMIT = 145,
            NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_A = 146,
            NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_B = 147,
            NEOFOX_BOARD_TEMP_ENA = 148,
            NEOFOX_GET_ONLY_LED_LO = 149,
            NEOFOX_APD_DAC_OPTIMAL = 150,
            NEOFOX_PHASE_AVG_CNT_RED = 151,
            NEOFOX_OXYGEN_UNITS = 152,
            NEOFOX_BLUE_LED_NOISE_LIMIT_PGA_MAX_STEP = 153,
            NEOFOX_CAL_NOTES = 160,
            NEOFOX_CAL_SERIAL_NUMBER = 161,
            NEOFOX_CAL_SENSOR_TYPE = 162,
            NEOFOX_CAL_METHOD = 163,
            NEOFOX_CAL_DEFAULT_TEMP = 164,
            NEOFOX_CAL_TEMP_SOURCE = 165,
            NEOFOX_CAL_DATE = 166,
            /// <summary>
            /// The two-point calibration inputs (tau and O2 at indices 0 and 1) come first, at
            /// 170–173. The slope and offset follow at 174–175.
            /// </summary>
            NEOFOX_CAL_2PT_TAU_0 = 170,
            NEOFOX_CAL_2PT_TAU_1 = 171,
            NEOFOX_CAL_2PT_O2_0 = 172,
            NEOFOX_CAL_2PT_O2_1 = 173,
            NEOFOX_CAL_2PT_SLOPE = 174,
            NEOFOX_CAL_2PT_OFFSET = 175,
            NEOFOX_RS232_ENABLE = 176,
            NEOFOX_RS232_DIVISOR_LATCH = 177,
            NEOFOX_RS232_DIVADDVAL = 178,
            NEOFOX_RS232_MULVAL = 179,
            NEOFOX_UART_DATA_COPY_MODE = 180,
            NEOFOX_UART_DATA_COPY_TRIGGER = 181,
            NEOFOX_UART_DATA_COPY_TYPE = 182,
            NEOFOX_CAL_1PT_TAU = 186,
            NEOFOX_CAL_1PT_O2 = 187,
            NEOFOX_CAL_1PT_TEMPERATURE = 188,
            NEOFOX_CAL_1PT_CALCULATE = 189,
            NEOFOX_AOUT_SET_POINT_0V = 190,
            NEOFOX_AOUT_SET_POINT_5V = 191,
            NEOFOX_AOUT_SET_POINT_4MA = 192,
            NEOFOX_AOUT_SET_POINT_20MA = 193,
            /// <summary>
            /// Coefficients come in four lettered groups of three, so value = 200 + 3 × group +
            /// index. For example, C1 is group 2, index 1: 200 + 6 + 1 = 207.
            /// </summary>
            NEOFOX_CAL_MULTI_A0 = 200,
            NEOFOX_CAL_MULTI_A1 = 201,
            NEOFOX_CAL_MULTI_A2 = 202,
            NEOFOX_CAL_MULTI_B0 = 203,
            NEOFOX_CAL_MULTI_B1 = 204,
            NEOFOX_CAL_MULTI_B2 = 205,
            NEOFOX_CAL_MULTI_C0 = 206,
            NEOFOX_CAL_MULTI_C1 = 207,
            NEOFOX_CAL_MULTI_C2 = 208,
            NEOFOX_CAL_MULTI_T0 = 209,
            NEOFOX_CAL_MULTI_T1 = 210,
            NEOFOX_CAL_MULTI_T2 = 211,
            NEOFOX_AOUT_VOLTAGE_SOURCE = 212,
            NEOFOX_AOUT_CURRENT_SOURCE = 213,
            NEOFOX_AOUT_VOLTAGE_LBOUND = 214,
            NEOFOX_AOUT_VOLTAGE_UBOUND = 215,
            NEOFOX_AOUT_CURRENT_LBOUND = 216,
            NEOFOX_AOUT_CURRENT_UBOUND = 217,
            NEOFOX_SALINITY_CORRECTION = 218,
            NEOFOX_UPDATE_FIRMWARE = 220,
            NEOFOX_DOWNLOAD_CHKSUM = 224,
            NEOFOX_DOWNLOAD_FRAMES = 225,
            NEOFOX_DOWNLOAD_FRAMES_DROP = 226,
            NEOFOX_DOWNLOAD_ERRORS = 227,
            NEOFOX_HOST_RX_BYTES = 228,
            NEOFOX_HOST_TX_BYTES = 229,
            /// <summary>
            /// Members from 230 up drop the NEOFOX_ prefix but use the same id space. Their numbers
            /// must therefore not collide with the device ids below 230.
            /// </summary>
            HOST_PROD_TYPE = 230,
            HOST_DROPOUTS = 231,
            HOST_STDDEV_INTERVAL = 234,
            HOST_BLUE_PHASE_STDDEV = 235,
            HOST_RED_PHASE_STDDEV = 236,
            HOST_TAU_CURVE = 237,
            HOST_TAU_PHASE_STDDEV = 238,
            HOST_TAU = 239,
            HOST_TAU_PRECISION = 240,
            HOST_CONNECTION_STATUS = 241,
            HOST_CONNECTION_RESTARTS = 242,
            HOST_CONNECTION_RESTART_NOW = 243,
            /// <summary>
            /// The limits form one contiguous run from 250 to 263. This is the only long gap-free
            /// stretch in the enum.
            /// </summary>
            HOST_LIMIT_SIGNAL_LO = 250,
            HOST_LIMIT_SIGNAL_HI = 251,
            HOST_LIMIT_SIGNAL_AMPL_LO = 252,
            HOST_LIMIT_SIGNAL_AMPL_HI = 253,
            HOST_LIMIT_SIGNAL_QUALITY = 254,
            HOST_LIMIT_TAU_LO = 255,
            HOST_LIMIT_TAU_HI = 256,
            HOST_LIMIT_O2_LO = 257,
            HOST_LIMIT_O2_HI = 258,
            HOST_LIMIT_TEMP_LO = 259,
            HOST_LIMIT_TEMP_HI = 260,
            HOST_LIMIT_TAU_STABLE_SEC = 261,
            HOST_LIMIT_TAU_STABLE_VAL = 262,
            HOST_LIMIT_WARNING = 263,
            HOST_SLOPE_PERIOD = 270,
            HOST_TAU_CALCULATION = 273,
            HOST_INTERLEAVE_ENA = 280,
            HOST_INTERLEAVE_ON_TIME = 281,
            HOST_INTERLEAVE_OFF_TIME = 282,
            HOST_INTERLEAVE_RECOVERY = 283,
            /// <summary>
            /// The four settings each repeat for analytes 1–3, so value = 284 + 3 × setting +
            /// (analyte − 1). For example, SLOPE_MAX_ANA2 gives 284 + 6 + 1 = 291.
            /// </summary>
            HOST_OPTI_R2_MIN_ANA1 = 284,
            HOST_OPTI_R2_MIN_ANA2 = 285,
            HOST_OPTI_R2_MIN_ANA3 = 286,
            HOST_OPTI_SLOPE_MIN_ANA1 = 287,
            HOST_OPTI_SLOPE_MIN_ANA2 = 288,
            HOST_OPTI_SLOPE_MIN_ANA3 = 289,
            HOST_OPTI_SLOPE_MAX_ANA1 = 290,
            HOST_OPTI_SLOPE_MAX_ANA2 = 291,
            HOST_OPTI_SLOPE_MAX_ANA3 = 292,
            HOST_OPTI_ERROR_MAX_ANA1 = 293,
            HOST_OPTI_ERROR_MAX_ANA2 = 294,
            HOST_OPTI_ERROR_MAX_ANA3 = 295,
            HOST_ANALYTE_LIST = 296,
            HOST_ANALYTE_NAME = 297,
            /// <summary>
            /// BLANK is the largest id, at 300. Any array indexed by these ids needs more than 300
            /// entries to hold it.
            /// </summary>
            BLANK = 300,
        }
        /// <summary>
        /// The four kinds are numbered 0–3 and carry no TextRep label.
        /// </summary>
        public enum WaveformType : int
        {
            WAVEFORM = 0,
            TREND = 1,
            INVFFT = 2,
            PRESENT = 3,
        }
        public enum EnabledType : int
        {
            /// <summary>
            /// Disabled is 0 and Enabled is 1, so an int flag of 0 or 1 casts straight to a member.
            /// </summary>
            [DataChart.TextRep("Disabled")] Disabled = 0,
            [DataChart.TextRep("Enabled")] Enabled = 1,
        }
        // Rows of the trend store, in the order of TrendGraphInfo. The names after MATH_4 are the
        // warning checks' names for rows above.
        public enum TrendStorage : int
        {
            /// <summary>
            /// The rows are numbered 0–20 with no gaps, so the member count (21) equals the highest
            /// value plus one. A row index can be looped from 0 to 20.
            /// </summary>
            [DataChart.TextRep("Oxygen")] OXYGEN = 0,
            [DataChart.TextRep("Tau")] TAU = 1,
            [DataChart.TextRep("Sensor Temperature")] SENSOR_TEMPERATURE = 2,
            [DataChart.TextRep("Air Pressure")] AIR_PRESSURE = 3,
            [DataChart.TextRep("BLUE Decay Time")] BLUE_DECAY_TIME = 4,
            [DataChart.TextRep("BLUE Signal Amplitude")] BLUE_AMPLITUDE = 5,
            [DataChart.TextRep("BLUE Signal Quality")] BLUE_WAVEFORM_SNR = 6,
            [DataChart.TextRep("RED Decay Time")] RED_DECAY_TIME = 7,
            [DataChart.TextRep("RED Signal Amplitude")] RED_AMPLITUDE = 8,
            [DataChart.TextRep("RED Signal Quality")] RED_WAVEFORM_SNR = 9,
            [DataChart.TextRep("Voltage ADC Ref")] SENSOR_VREF = 10,
            [DataChart.TextRep("Voltage APD")] APD_VOLTAGE = 11,
            [DataChart.TextRep("Voltage Board")] BOARD_VOLTAGE = 12,
            /// <summary>
            /// The eight math rows take 13–20. A new row placed before them would shift every math
            /// index.
            /// </summary>
            [DataChart.TextRep("Math 1")] MATH_1 = 13,
            [DataChart.TextRep("Math 2")] MATH_2 = 14,
            [DataChart.TextRep("Math 3")] MATH_3 = 15,
            [DataChart.TextRep("Math 4")] MATH_4 = 16,
            [DataChart.TextRep("Math 5")] MATH_5 = 17,
            [DataChart.TextRep("Math 6")] MATH_6 = 18,
            [DataChart.TextRep("Math 7")] MATH_7 = 19,
            [DataChart.TextRep("Math 8")] MATH_8 = 20,
        }
        /// <summary>
        /// Three rows, numbered 0–2.
        /// </summary>
        public enum WaveStorage : int
        {
            [DataChart.TextRep("Blue LED")] BLUE_LED = 0,
            [DataChart.TextRep("Red LED")] RED_LED = 1,
            [DataChart.TextRep("LED Timing")] LED_TIMING = 2,
        }
        public enum InvFFTStorage : int
        {
            /// <summary>
            /// Four decay rows, numbered 0–3.
            /// </summary>
            [DataChart.TextRep("Decay Blue")] INVERSE_FFT_BLUE = 0,
            [DataChart.TextRep("Decay Red")] INVERSE_FFT_RED = 1,
            [DataChart.TextRep("Decay Wave")] INVERSE_FFT_WAVE = 2,
            [DataChart.TextRep("Decay Exponential")] INVERSE_EXPONENTIAL = 3,
        }
        public enum O2UnitsType : int
        {
            /// <summary>
            /// The unit codes are 0–3. The first two are gas-pressure forms and the last two are
            /// dissolved-concentration forms.
            /// </summary>
            [DataChart.TextRep("% O2 (1 atm)")] GasPressurePerecent1Atm = 0,
            [DataChart.TextRep("Torr")] GasPressureTorr = 1,
            [DataChart.TextRep("ppm")] DissolvedConcenPpm = 2,
            [DataChart.TextRep("umol/L")] DissolvedConcenUmolL = 3,
        }
        /// <summary>
        /// Only NONE is given a number. C# numbers each following member one above the previous, so
        /// OFFLINE is 1, TAU_STABLE is 9 and READING_HI is 15. Reordering or inserting members
        /// renumbers everything after the change.
        /// </summary>
        public enum HostWarningType : int
        {
            [DataChart.TextRep("")] NONE = 0,
            [DataChart.TextRep("Offline")] OFFLINE,
            [DataChart.TextRep("Signal low")] SIGNAL_LO,
            [DataChart.TextRep("Signal high")] SIGNAL_HI,
            [DataChart.TextRep("Amplitude low")] SIGNAL_AMPL_LO,
            [DataChart.TextRep("Amplitude high")] SIGNAL_AMPL_HI,
            [DataChart.TextRep("Signal quality low")] SIGNAL_QUALITY,
            [DataChart.TextRep("Tau low")] TAU_LO,
            [DataChart.TextRep("Tau high")] TAU_HI,
            [DataChart.TextRep("Tau not stable")] TAU_STABLE,
            [DataChart.TextRep("Oxygen low")] O2_LO,
            [DataChart.TextRep("Oxygen high")] O2_HI,
            [DataChart.TextRep("Temperature low")] TEMP_LO,
            [DataChart.TextRep("Temperature high")] TEMP_HI,
            [DataChart.TextRep("Reading low")] READING_LO,
            [DataChart.TextRep("Reading high")] READING_HI,
        }
        public enum HostConnectionStatusType : int
        {
            /// <summary>
            /// Connected is 0 and waiting is 1.
            /// </summary>
            [DataChart.TextRep("Connected")] CONNECTED = 0,
            [DataChart.TextRep("Waiting")] WAITING = 1,
        }
        public enum HostCommError : int
        {
            /// <summary>
            /// OK is 0 and TIMEOUT is 1.
            /// </summary>
            [DataChart.TextRep("OK")] OK = 0,
            [DataChart.TextRep("Timeout")] TIMEOUT = 1,
        }
        public enum NeoFoxUpdateType : int
        {
            /// <summary>
            /// Single member, 0.
            /// </summary>
            NEOFOX_FIRMWARE = 0,
        }
        public enum TemperatureSrc : int
        {
            /// <summary>
            /// Numbered 0–2. NONE is 0, so a zero-initialised field reads as NONE.
            /// </summary>
            [DataChart.TextRep("None")] NONE = 0,
            [DataChart.TextRep("Onboard")] ONBOARD = 1,
            [DataChart.TextRep("Fixed")] FIXED = 2,
        }
        public enum TauCalcType : int
        {
            /// <summary>
            /// Phase is 0 and TimeDomain is 1.
            /// </summary>
            [DataChart.TextRep("Phase")] Phase = 0,
            [DataChart.TextRep("Time domain")] TimeDomain = 1,
        }
        public enum ProgGainAmpType : int
        {
            /// <summary>
            /// Each value is a code from 0 to 7, not the gain factor itself; the factor appears
            /// only in the label. For example, code 4 means 20x. The factors double up to 8x, then
            /// jump to 20x. A gain therefore cannot be computed as 1 &lt;&lt; code past code 3.
            /// </summary>
            [DataChart.TextRep("1x")] NEOFOX_PGA_GAIN_1x = 0,
            [DataChart.TextRep("2x")] NEOFOX_PGA_GAIN_2x = 1,
            [DataChart.TextRep("4x")] NEOFOX_PGA_GAIN_4x = 2,
            [DataChart.TextRep("8x")] NEOFOX_PGA_GAIN_8x = 3,
            [DataChart.TextRep("20x")] NEOFOX_PGA_GAIN_20x = 4,
            [DataChart.TextRep("40x")] NEOFOX_PGA_GAIN_40x = 5,
            [DataChart.TextRep("80x")] NEOFOX_PGA_GAIN_80x = 6,
            [DataChart.TextRep("160x")] NEOFOX_PGA_GAIN_160x = 7,
        }
        public enum LedControlType : int
        {
            /// <summary>
            /// Single member, 0.
            /// </summary>
            [DataChart.TextRep("Blue and red LED")] BlueAndRedLed = 0,
        }
        // A cycle time in clocks.
        public enum Power2Type : int
        {
            /// <summary>
            /// Unlike the coded enums, this value is the clock count itself, 256, rather than an
            /// index.
            /// </summary>
            [DataChart.TextRep("256")] x256 = 256,
        }
        public enum SensorDataType : int
        {
            /// <summary>
            /// Single member, 0. C# still lets any int be cast to this type, giving an unnamed
            /// value.
            /// </summary>
            Sensor = 0,
        }
        public enum PgaGainPathType : int
        {
            /// <summary>
            /// Single member, 0.
            /// </summary>
            GainPathLo = 0,
        }
        // LED clock rates in Hz: 12 MHz halved, the steps UpdateLedCycleRate walks.
        public enum ClkSelectionType : int
        {
            /// <summary>
            /// Each value is about half the next one up, rounded to a whole hertz. For example,
            /// 46875 / 2 = 23437.5 gives 23438, and 5859.375 / 2 = 2929.69 gives 2930. The labels
            /// repeat the values to three decimals.
            /// </summary>
            [DataChart.TextRep("2.930 KHz")] Clk_2_930_KHz = 2930,
            [DataChart.TextRep("5.859 KHz")] Clk_5_859_KHz = 5859,
            [DataChart.TextRep("11.719 KHz")] Clk_11_719_KHz = 11719,
            [DataChart.TextRep("23.438 KHz")] Clk_23_438_KHz = 23438,
            /// <summary>
            /// 46875 × 256 = 12,000,000, so the top rate is 12 MHz divided by 256.
            /// </summary>
            [DataChart.TextRep("46.875 KHz")] Clk_46_875_KHz = 46875,
        }
        // ADC clock dividers: the rate is 12 MHz / (divider/2 + 1) / 256.
        public enum ClkDividerType : int
        {
            /// <summary>
            /// With divider 0, the formula gives 12 MHz / (0/2 + 1) / 256 = 46875 Hz. That matches
            /// the 46.88 KHz label.
            /// </summary>
            [DataChart.TextRep("46.88 KHz")] ClkDivide_46_88_KHz = 0,
        }
        public enum PropType : int
        {
            /// <summary>
            /// Single member, 0.
            /// </summary>
            Main = 0,
        }
        // Numbered as CalSensor.
        public enum SensorAutoSet : int
        {
            /// <summary>
            /// The sensor types are numbered 0–3, and CUSTOM is 3.
            /// </summary>
            [DataChart.TextRep("FOXY")] FOXY = 0,
            [DataChart.TextRep("HIOXY")] HIOXY = 1,
            [DataChart.TextRep("FOSPOR")] FOSPOR = 2,
            [DataChart.TextRep("Custom")] CUSTOM = 3,
        }
        public enum SensorDutyCycle : int
        {
            /// <summary>
            /// The speeds are numbered 0–2, and MANUAL is 3. None carries a TextRep label.
            /// </summary>
            SLOW = 0,
            MEDIUM = 1,
            FAST = 2,
            MANUAL = 3,
        }
        public enum WaveForm : int
        {
            /// <summary>
            /// The only member holds a count, 1024, read as (int)WaveForm.WAVE_DATA_POINTS, rather
            /// than an index or option.
            /// </summary>
            WAVE_DATA_POINTS = 1024,
        }
    }
}
