/*
 * Builds the table of every device and host setting this interface handles, as one array of
 * DeviceSettings indexed by the Parameter enum cast to int. Each entry gets a reference back to
 * this DeviceInterface, the .NET type of its value, a default value, four boolean flags, its own
 * Parameter id, the constant 1.0, a display name, a category string that groups it, PropType.Main
 * and a help text. Every NEOFOX_ entry passes false as the fourth flag and every HOST_ entry
 * passes true, so that flag follows the prefix throughout. Some flags are read from AdvEn while
 * the table is being built. Calling InitSettings again discards the previous array and all of its
 * entries.
 */
namespace NeoFoxViewer
{
    using System;
    using System.IO.Ports;
    using System.Windows;
    using System.Windows.Forms;

    public partial class DeviceInterface
    {
        /// <summary>
        /// Fills Data from scratch. The Parameter value of each statement sets where its entry
        /// goes, not the order of the statements, so blocks can be reordered freely. If two
        /// statements target the same index, the later one wins.
        /// </summary>
        private void InitSettings()
        {
            // Allocates 301 slots. A Parameter whose int value is 301 or more throws
            // IndexOutOfRangeException at its assignment, and every entry after it in this method
            // is then never created. Any slot that no statement assigns stays null, so a lookup by
            // a Parameter that has no entry here yields null.
            Data = new DeviceSettings[301];

            // user defined settings
            Data[(int)Parameter.HOST_INTERLEAVE_ENA] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, true, false, true, Parameter.HOST_INTERLEAVE_ENA, 1.0, "Interleave Enable", "Interleave Units", PropType.Main, "Units will operate sequentially one after another");
            // This is the only entry in the "Host Settings" category. It is a plain int defaulting
            // to 5, and its first three flags are false, unlike the interleave entry above.
            Data[(int)Parameter.HOST_STDDEV_INTERVAL] = new DeviceSettings(this, typeof(int), 5, false, false, false, true, Parameter.HOST_STDDEV_INTERVAL, 1.0, "Std Dev Length (seconds)", "Host Settings", PropType.Main, "Number of seconds used in standard deviation calculation");

            // misc. settings
            Data[(int)Parameter.NEOFOX_NAME] = new DeviceSettings(this, typeof(string), "", true, false, false, false, Parameter.NEOFOX_NAME, 1.0, "Name", "Misc. Settings", PropType.Main, "Friendly name");
            Data[(int)Parameter.NEOFOX_ID] = new DeviceSettings(this, typeof(string), "", true, false, false, false, Parameter.NEOFOX_ID, 1.0, "Temperature Device", "Misc. Settings", PropType.Main, "Device ID for temperature source");
            // This is the first entry whose second and third flags come from AdvEn. A bool is
            // passed by value, so this entry keeps the AdvEn value it had during this call until
            // InitSettings runs again.
            Data[(int)Parameter.NEOFOX_DIAGNOSTICS_LED] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, AdvEn, AdvEn, false, Parameter.NEOFOX_DIAGNOSTICS_LED, 1.0, "Diagnostics LED", "Misc. Settings", PropType.Main, "Diagnsotics LED");
            Data[(int)Parameter.NEOFOX_BOARD_TEMP_ENA] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, false, false, false, false, Parameter.NEOFOX_BOARD_TEMP_ENA, 1.0, "Board Temperature", "Misc. Settings", PropType.Main, "Board temperature reading enable");
            // Flash Reset, Flash Write and the Jaz interface entry share the flag pattern true,
            // false, false, false and a Disabled default. They differ only in id and text.
            Data[(int)Parameter.NEOFOX_FLASH_RESET] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_FLASH_RESET, 1.0, "Flash Reset", "Misc. Settings", PropType.Main, "Reset Flash Parameters To Defaults");
            Data[(int)Parameter.NEOFOX_FLASH_WRITE] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_FLASH_WRITE, 1.0, "Flash Write", "Misc. Settings", PropType.Main, "Write all non-volatile parameters to flash");
            Data[(int)Parameter.NEOFOX_WRITE_JAZ] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_WRITE_JAZ, 1.0, "Enable Jaz Interface", "Misc. Settings", PropType.Main, "Write protocol to Jaz interface");
            // Unlike the EnabledType commands above, this is an int defaulting to 0, and its help
            // text says it must carry a valid checksum. All four of its flags are false.
            Data[(int)Parameter.NEOFOX_UPDATE_FIRMWARE] = new DeviceSettings(this, typeof(int), 0, false, false, false, false, Parameter.NEOFOX_UPDATE_FIRMWARE, 1.0, "Firmware Update", "Misc. Settings",PropType.Main,"Firmware update, must pass valid checksum");

            // algorithm settings
            Data[(int)Parameter.NEOFOX_OXYGEN_UNITS] = new DeviceSettings(this, typeof(O2UnitsType), O2UnitsType.GasPressurePerecent1Atm, true, false, false, false, Parameter.NEOFOX_OXYGEN_UNITS, 1.0, "Oxygen Units", "Algorithm Settings", PropType.Main, "Oxygen measurement units");
            // The default comes from DefaultNeoFoxLedAvgCycles, declared outside this method, so
            // editing that constant changes this default without touching this line.
            Data[(int)Parameter.NEOFOX_LED_AVG_CYCLES] = new DeviceSettings(this, typeof(int), DefaultNeoFoxLedAvgCycles, false, false, false, false, Parameter.NEOFOX_LED_AVG_CYCLES, 1.0, "LED Avg Cycles", "Algorithm Settings", PropType.Main, "# of LED cycles to average");
            Data[(int)Parameter.NEOFOX_LED_RECOVERY_CYCLES] = new DeviceSettings(this, typeof(int), 0, false, false, false, false, Parameter.NEOFOX_LED_RECOVERY_CYCLES, 1.0, "LED Recovery Cycles", "Algorithm Settings", PropType.Main, "# of LED cycles to ignore after LED blue/red toggle");
            // SC_DEF_EXPAND is the shared default for the blue and red phase averaging counts,
            // HOST_SLOPE_PERIOD and HOST_LIMIT_TAU_STABLE_SEC. One edit to that constant moves all
            // four defaults together.
            Data[(int)Parameter.NEOFOX_PHASE_AVG_CNT_BLUE] = new DeviceSettings(this, typeof(int), SC_DEF_EXPAND, true, false, false, false, Parameter.NEOFOX_PHASE_AVG_CNT_BLUE, 1.0, "Phase Avg Count Blue", "Algorithm Settings", PropType.Main, "# of phase results to average for blue LED");
            Data[(int)Parameter.NEOFOX_PHASE_AVG_CNT_RED] = new DeviceSettings(this, typeof(int), SC_DEF_EXPAND, true, false, false, false, Parameter.NEOFOX_PHASE_AVG_CNT_RED, 1.0, "Phase Avg Count Red", "Algorithm Settings", PropType.Main, "# of phase results to average for red LED");
            // This float defaults to 0.0f. Because its help text says the value is subtracted from
            // the computed phase, the default leaves the phase unchanged.
            Data[(int)Parameter.NEOFOX_BASELINE_PHASE] = new DeviceSettings(this, typeof(float), 0.0f, false, false, false, false, Parameter.NEOFOX_BASELINE_PHASE, 1.0, "Baseline Phase (rad)", "Algorithm Settings", PropType.Main, "Set baseline phase in radians (subtracted fronm computed phase)");
            Data[(int)Parameter.NEOFOX_DISABLE_RED_LED] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_DISABLE_RED_LED, 1.0, "Disable Red LED", "Algorithm Settings", PropType.Main, "Disable use of red LED in algorithm calculations");
            // This HOST_ entry sits in the "Algorithm Settings" category beside NEOFOX_ entries.
            // Grouping comes only from the category string, never from the prefix.
            Data[(int)Parameter.HOST_SLOPE_PERIOD] = new DeviceSettings(this, typeof(int), SC_DEF_EXPAND, false, true, false, true, Parameter.HOST_SLOPE_PERIOD, 1.0, "O2 Slope Period", "Algorithm Settings", PropType.Main, "Length of time to calculate slope (sec)");
            // Like the interleave entry, this host-side enum setting passes true for the first,
            // second and fourth flags.
            Data[(int)Parameter.HOST_TAU_CALCULATION] = new DeviceSettings(this, typeof(TauCalcType), TauCalcType.Phase, true, true, false, true, Parameter.HOST_TAU_CALCULATION, 1.0, "Tau Calculation Method", "Algorithm Settings", PropType.Main, "Computational method for Tau delay calculation");

            // LED Timing
            Data[(int)Parameter.NEOFOX_LED_CLOCK_RATE] = new DeviceSettings(this, typeof(ClkSelectionType), ClkSelectionType.Clk_23_438_KHz, false, AdvEn, AdvEn, false, Parameter.NEOFOX_LED_CLOCK_RATE, 1.0, "LED Clock Selection", "LED Timing", PropType.Main, "Clock selection for LED, clock setup auto configured");
            // Its display name is "LED Clock Divider", not a name based on its ADC tag. The help
            // text ties the listed clock values to an LED cycle time of 256, which is the x256
            // default of NEOFOX_LED_CYCLE_TIME two entries below.
            Data[(int)Parameter.NEOFOX_ADC_CLK_DIVIDER] = new DeviceSettings(this, typeof(ClkDividerType), ClkDividerType.ClkDivide_46_88_KHz, false, false, false, false, Parameter.NEOFOX_ADC_CLK_DIVIDER, 1.0, "LED Clock Divider", "LED Timing", PropType.Main, "Divisor for main clock to create LED timing clock (Clock values are for LED Cycle Time = 256)");
            // The on time is counted in clocks, and its default comes from DefaultNeoFoxLedOnTime,
            // declared outside this method.
            Data[(int)Parameter.NEOFOX_LED_ON_TIME] = new DeviceSettings(this, typeof(int), DefaultNeoFoxLedOnTime, false, false, false, false, Parameter.NEOFOX_LED_ON_TIME, 1.0, "LED On Time", "LED Timing", PropType.Main, "# of clocks to hold LED high");
            // Because the type is Power2Type, the cycle time can only take that enum's members.
            // Its default, x256, is the value the divider's help text assumes.
            Data[(int)Parameter.NEOFOX_LED_CYCLE_TIME] = new DeviceSettings(this, typeof(Power2Type), Power2Type.x256, false, false, false, false, Parameter.NEOFOX_LED_CYCLE_TIME, 1.0, "LED Cycle Time", "LED Timing", PropType.Main, "# of clocks for entire LED cycle");
            Data[(int)Parameter.NEOFOX_GET_ONLY_LED_LO] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, false, false, false, false, Parameter.NEOFOX_GET_ONLY_LED_LO, 1.0, "Get LED Low Only", "LED Timing", PropType.Main, "Retreive only low parts of the waveform, experimental");

            // internal settings
            Data[(int)Parameter.NEOFOX_RS232_DIVISOR_LATCH] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_RS232_DIVISOR_LATCH, 1.0, "Divisor Latch", "RS-232", PropType.Main, "RS232 Divisor Latch  Baud Rate = 12,000,000 / (16 * DIVISOR_LATCH) * (MULVAL / DIVADDVAL)");
            Data[(int)Parameter.NEOFOX_RS232_DIVADDVAL] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_RS232_DIVADDVAL, 1.0, "DivAddVal", "RS-232", PropType.Main, "RS232 Divisor Add Value");
            Data[(int)Parameter.NEOFOX_RS232_MULVAL] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_RS232_MULVAL, 1.0, "MulVal", "RS-232", PropType.Main, "RS232 Multiply");
            Data[(int)Parameter.NEOFOX_RS232_ENABLE] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_RS232_ENABLE, 1.0, "Enable", "RS-232", PropType.Main, "RS232 Enable");
            // The three UART data copy entries are ints defaulting to 0 and carry empty help
            // strings.
            Data[(int)Parameter.NEOFOX_UART_DATA_COPY_TYPE] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_UART_DATA_COPY_TYPE, 1.0, "Copy Type", "UART Data Copy", PropType.Main, "");
            Data[(int)Parameter.NEOFOX_UART_DATA_COPY_MODE] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_UART_DATA_COPY_MODE, 1.0, "Copy Mode", "UART Data Copy", PropType.Main, "");
            Data[(int)Parameter.NEOFOX_UART_DATA_COPY_TRIGGER] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_UART_DATA_COPY_TRIGGER, 1.0, "Copy Trigger", "UART Data Copy", PropType.Main, "");

            // analog DAC
            Data[(int)Parameter.NEOFOX_DAC_APD_GAIN] = new DeviceSettings(this, typeof(int), -1, true, false, false, false, Parameter.NEOFOX_DAC_APD_GAIN, 1.0, "DAC - APD Gain", "Analog Settings",PropType.Main,"Avalanche photodiode gain (voltage)");
            // The blue and red LED currents both default to -800, and their first three flags all
            // come from AdvEn.
            Data[(int)Parameter.NEOFOX_DAC_LED_CURRENT_BLUE] = new DeviceSettings(this, typeof(int), -800, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_DAC_LED_CURRENT_BLUE, 1.0, "DAC - LED Blue Current", "Analog Settings", PropType.Main, "LED current during blue LED cycle");
            Data[(int)Parameter.NEOFOX_DAC_LED_CURRENT_RED] = new DeviceSettings(this, typeof(int), -800, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_DAC_LED_CURRENT_RED, 1.0, "DAC - LED Red Current", "Analog Settings", PropType.Main, "LED current during red LED cycle");
            // The off current defaults to 0, and only its first flag comes from AdvEn; the other
            // three are false.
            Data[(int)Parameter.NEOFOX_DAC_LED_CURRENT_OFF] = new DeviceSettings(this, typeof(int), 0, AdvEn, false, false, false, Parameter.NEOFOX_DAC_LED_CURRENT_OFF, 1.0, "DAC - LED Off Current", "Analog Settings",PropType.Main,"LED current during off cycle");

            // analog amplifier stuff
            Data[(int)Parameter.NEOFOX_BLUE_LED_PGA_GAIN] = new DeviceSettings(this, typeof(ProgGainAmpType), ProgGainAmpType.NEOFOX_PGA_GAIN_8x, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_BLUE_LED_PGA_GAIN, 1.0, "Blue LED Prog. Gain", "Analog Settings", PropType.Main, "Blue LED - Programmable gain amplifier");
            Data[(int)Parameter.NEOFOX_RED_LED_PGA_GAIN] = new DeviceSettings(this, typeof(ProgGainAmpType), ProgGainAmpType.NEOFOX_PGA_GAIN_8x, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_RED_LED_PGA_GAIN, 1.0, "Red LED Prog. Gain", "Analog Settings", PropType.Main, "Red LED - Programmable gain amplifier");
            Data[(int)Parameter.NEOFOX_BLUE_GAIN_1ST_STAGE] = new DeviceSettings(this, typeof(ProgGainAmpType), ProgGainAmpType.NEOFOX_PGA_GAIN_1x, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_BLUE_GAIN_1ST_STAGE, 1.0, "1st Stage Gain - Blue", "Analog Settings", PropType.Main, "Blue LED - 1st stage gain when using the high gain path");
            Data[(int)Parameter.NEOFOX_RED_GAIN_1ST_STAGE] = new DeviceSettings(this, typeof(ProgGainAmpType), ProgGainAmpType.NEOFOX_PGA_GAIN_1x, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_RED_GAIN_1ST_STAGE, 1.0, "1st Stage Gain - Red", "Analog Settings", PropType.Main, "Red LED - 1st stage gain when using the high gain path");

            // advanced analog settings
            Data[(int)Parameter.NEOFOX_APD_AUTOSET_AMPL] = new DeviceSettings(this, typeof(int), 20000, AdvEn, false, false, false, Parameter.NEOFOX_APD_AUTOSET_AMPL, 1.0, "APD Auto Gain Amplitude", "Analog Settings", PropType.Main, "Target size of red LED during APD auto gain sequence");
            // Both "max" DAC entries, for the APD and for the LED current, default to 0.
            Data[(int)Parameter.NEOFOX_APD_DAC_MAX] = new DeviceSettings(this, typeof(int), 0, AdvEn, false, false, false, Parameter.NEOFOX_APD_DAC_MAX, 1.0, "DAC For APD Max Setting", "Analog Settings", PropType.Main, "APD voltage DAC value for max setting allowed");
            // The 145V and best-gain APD DAC entries both default to 65535. Only the best-gain
            // entry also takes its second and third flags from AdvEn.
            Data[(int)Parameter.NEOFOX_APD_DAC_145V] = new DeviceSettings(this, typeof(int), 65535, AdvEn, false, false, false, Parameter.NEOFOX_APD_DAC_145V, 1.0, "DAC For APD = 145V", "Analog Settings", PropType.Main, "DAC setting for an APD voltage of 145V");
            Data[(int)Parameter.NEOFOX_APD_DAC_OPTIMAL] = new DeviceSettings(this, typeof(int), 65535, AdvEn, AdvEn, AdvEn, false, Parameter.NEOFOX_APD_DAC_OPTIMAL, 1.0, "DAC For APD Best Gain", "Analog Settings", PropType.Main, "Best DAC setting for APD noise / gain tradeoff");
            Data[(int)Parameter.NEOFOX_LED_CURRENT_DAC_MAX] = new DeviceSettings(this, typeof(int), 0, AdvEn, false, false, false, Parameter.NEOFOX_LED_CURRENT_DAC_MAX, 1.0, "DAC For Max LED Current", "Analog Settings", PropType.Main, "DAC setting for maximum LED current");

            // sensor control
            Data[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_ON] = new DeviceSettings(this, typeof(int), 1, true, false, false, false, Parameter.NEOFOX_DUTY_CYCLE_SEC_ON, 1.0, "Duty Cycle Seconds On", "Sensor Control", PropType.Main, "LED user defined duty cycle, seconds to remain on");
            Data[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF, 1.0, "Duty Cycle Seconds Off", "Sensor Control", PropType.Main, "LED user defined duty cycle, seconds to remain off");
            // This is one of only two EnabledType entries that default to Enabled; the other is
            // NEOFOX_AUTOGAIN_ENABLE.
            Data[(int)Parameter.NEOFOX_LED_SEQUENCE_ON] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Enabled, true, false, false, false, Parameter.NEOFOX_LED_SEQUENCE_ON, 1.0, "LED Sequencing On", "Sensor Control", PropType.Main, "Control LED sequencing on / off");
            // LED control defaults to BlueAndRedLed, so both colours are selected in the default
            // table.
            Data[(int)Parameter.NEOFOX_LED_CONTROL] = new DeviceSettings(this, typeof(LedControlType), LedControlType.BlueAndRedLed, true, false, false, false, Parameter.NEOFOX_LED_CONTROL, 1.0, "LED Control", "Sensor Control", PropType.Main, "Misc. LED control");

            // The help text assigns bits of this int to ADC functions, and the default of zero
            // leaves every listed bit clear.
            Data[(int)Parameter.NEOFOX_ADC_CONTROL] = new DeviceSettings(this, typeof(int), 0x00000000u, false, false, false, false, Parameter.NEOFOX_ADC_CONTROL, 1.0, "ADC Control", "Sensor Control", PropType.Main, "Bit0 = Shdn, Bit1 = Dith, Bit3 = Rand, Bit4 = Gain 1.5x, Bit5 = OE_N");
            // Per their help texts, FPGA Restart keeps the current values while FPGA Reset returns
            // to defaults. Both pass the flags true, false, false, false.
            Data[(int)Parameter.NEOFOX_FPGA_RESTART] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_FPGA_RESTART, 1.0, "FPGA Restart", "Sensor Control", PropType.Main, "Reset FPGA and use current values");
            Data[(int)Parameter.NEOFOX_FPGA_RESET] = new DeviceSettings(this, typeof(int), EnabledType.Disabled, true, false, false, false, Parameter.NEOFOX_FPGA_RESET, 1.0, "FPGA Reset", "Sensor Control", PropType.Main, "Reset FPGA and use default values");

            // autogain control
            Data[(int)Parameter.NEOFOX_AUTOGAIN_ENABLE] = new DeviceSettings(this, typeof(EnabledType), EnabledType.Enabled, true, AdvEn, AdvEn, false, Parameter.NEOFOX_AUTOGAIN_ENABLE, 1.0, "Auto Gain Enable", "Auto Gain Control", PropType.Main, "Enable automatic gain control of sensor signal level");
            // SensorAutoSet.FOXY and CalSensor.FOXY on the calibration sensor type belong to
            // separate enums. Changing one default does not change the other.
            Data[(int)Parameter.NEOFOX_SENSOR_AUTOSET] = new DeviceSettings(this, typeof(SensorAutoSet), SensorAutoSet.FOXY, true, false, false, false, Parameter.NEOFOX_SENSOR_AUTOSET, 1.0, "Sensor Automatic Setup", "Auto Gain Control", PropType.Main, "Set default settings based on sensor type");

            // warning levels
            Data[(int)Parameter.HOST_LIMIT_SIGNAL_LO] = new DeviceSettings(this, typeof(int), 4000, true, true, false, true, Parameter.HOST_LIMIT_SIGNAL_LO, 1.0, "LED Signal Low", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            // Each high limit default sits above its low partner: signal 4000 to 60000, amplitude
            // 5000 to 45000, tau -1 to 50, oxygen 0 to 100, temperature 0 to 50.
            Data[(int)Parameter.HOST_LIMIT_SIGNAL_HI] = new DeviceSettings(this, typeof(int), 60000, true, true, false, true, Parameter.HOST_LIMIT_SIGNAL_HI, 1.0, "LED Signal High", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_SIGNAL_AMPL_LO] = new DeviceSettings(this, typeof(int), 5000, true, true, false, true, Parameter.HOST_LIMIT_SIGNAL_AMPL_LO, 1.0, "LED Signal Amplitude Low", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_SIGNAL_AMPL_HI] = new DeviceSettings(this, typeof(int), 45000, true, true, false, true, Parameter.HOST_LIMIT_SIGNAL_AMPL_HI, 1.0, "LED Signal Amplitude High", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            // The quality limit is a float defaulting to 60.0f, and it has only a low bound, with
            // no matching high entry.
            Data[(int)Parameter.HOST_LIMIT_SIGNAL_QUALITY] = new DeviceSettings(this, typeof(float), 60.0f, true, true, false, true, Parameter.HOST_LIMIT_SIGNAL_QUALITY, 1.0, "LED Signal Quality Low", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            // Its default of -1.0f equals the disable value named in its help text. It is the only
            // warning level that starts at that value.
            Data[(int)Parameter.HOST_LIMIT_TAU_LO] = new DeviceSettings(this, typeof(float), -1.0f, true, true, false, true, Parameter.HOST_LIMIT_TAU_LO, 1.0, "Tau Low", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_TAU_HI] = new DeviceSettings(this, typeof(float), 50.0f, true, true, false, true, Parameter.HOST_LIMIT_TAU_HI, 1.0, "Tau High", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_O2_LO] = new DeviceSettings(this, typeof(float), 0.0f, true, true, false, true, Parameter.HOST_LIMIT_O2_LO, 1.0, "Oxygen Low", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_O2_HI] = new DeviceSettings(this, typeof(float), 100.0f, true, true, false, true, Parameter.HOST_LIMIT_O2_HI, 1.0, "Oxygen High", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_TEMP_LO] = new DeviceSettings(this, typeof(float), 0.0f, true, true, false, true, Parameter.HOST_LIMIT_TEMP_LO, 1.0, "Temperature Low", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_TEMP_HI] = new DeviceSettings(this, typeof(float), 50.0f, true, true, false, true, Parameter.HOST_LIMIT_TEMP_HI, 1.0, "Temperature High", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            // The stability time takes the shared SC_DEF_EXPAND default, and the paired stability
            // value is a float defaulting to 0.025f.
            Data[(int)Parameter.HOST_LIMIT_TAU_STABLE_SEC] = new DeviceSettings(this, typeof(int), SC_DEF_EXPAND, true, true, false, true, Parameter.HOST_LIMIT_TAU_STABLE_SEC, 1.0, "Tau Stability Time (sec)", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");
            Data[(int)Parameter.HOST_LIMIT_TAU_STABLE_VAL] = new DeviceSettings(this, typeof(float), 0.025f, true, true, false, true, Parameter.HOST_LIMIT_TAU_STABLE_VAL, 1.0, "Tau Stability Value", "Warning Levels", PropType.Main, "User definable warning levels, -1 to disable");

            // Calibration
            Data[(int)Parameter.NEOFOX_CAL_NOTES] = new DeviceSettings(this, typeof(string), "", true, false, false, false, Parameter.NEOFOX_CAL_NOTES, 1.0, "Notes", "Calibration Settings", PropType.Main, "Calibration notes");
            Data[(int)Parameter.NEOFOX_CAL_SERIAL_NUMBER] = new DeviceSettings(this, typeof(string), "", true, false, false, false, Parameter.NEOFOX_CAL_SERIAL_NUMBER, 1.0, "Serial Number", "Calibration Settings", PropType.Main, "Sensor serial number");
            // The calibration sensor type defaults to CalSensor.FOXY, separate from the auto setup
            // enum above.
            Data[(int)Parameter.NEOFOX_CAL_SENSOR_TYPE] = new DeviceSettings(this, typeof(CalSensor), CalSensor.FOXY, true, false, false, false, Parameter.NEOFOX_CAL_SENSOR_TYPE, 1.0, "Sensor Type", "Calibration Settings", PropType.Main, "Sensor type");
            // Both the temperature source and the calibration method default to their NONE
            // members.
            Data[(int)Parameter.NEOFOX_CAL_TEMP_SOURCE] = new DeviceSettings(this, typeof(TemperatureSrc), TemperatureSrc.NONE, true, false, false, false, Parameter.NEOFOX_CAL_TEMP_SOURCE, 1.0, "Temperature Source", "Calibration Settings", PropType.Main, "Temperature source to use when computing O2");
            Data[(int)Parameter.NEOFOX_CAL_METHOD] = new DeviceSettings(this, typeof(CalMethod), CalMethod.NONE, true, false, false, false, Parameter.NEOFOX_CAL_METHOD, 1.0, "Calibration Method", "Calibration Settings", PropType.Main, "Type of calibration to use");
            // This float defaults to 0.0f; per its help text, it is used when no temperature
            // sensor is available.
            Data[(int)Parameter.NEOFOX_CAL_DEFAULT_TEMP] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_DEFAULT_TEMP, 1.0, "Default Temperature", "Calibration Settings", PropType.Main, "Temperature to use if no temperature sensor available");
            Data[(int)Parameter.NEOFOX_CAL_DATE] = new DeviceSettings(this, typeof(string), "", true, false, false, false, Parameter.NEOFOX_CAL_DATE, 1.0, "Calibration Date", "Calibration Settings", PropType.Main, "Date calibration was performed");
            // The two-point calibration consists of two tau and oxygen pairs plus a slope and an
            // offset, and all six default to 0.0f.
            Data[(int)Parameter.NEOFOX_CAL_2PT_TAU_0] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_2PT_TAU_0, 1.0, "2 point cal - Tau #1", "Calibration Settings", PropType.Main, "Two point calibration data point");
            Data[(int)Parameter.NEOFOX_CAL_2PT_TAU_1] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_2PT_TAU_1, 1.0, "2 point cal - Tau #2", "Calibration Settings", PropType.Main, "Two point calibration data point");
            Data[(int)Parameter.NEOFOX_CAL_2PT_O2_0] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_2PT_O2_0, 1.0, "2 point cal - O2 #1", "Calibration Settings", PropType.Main, "Two point calibration data point");
            Data[(int)Parameter.NEOFOX_CAL_2PT_O2_1] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_2PT_O2_1, 1.0, "2 point cal - O2 #2", "Calibration Settings", PropType.Main, "Two point calibration data point");
            Data[(int)Parameter.NEOFOX_CAL_2PT_SLOPE] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_2PT_SLOPE, 1.0, "2 point cal - Slope", "Calibration Settings", PropType.Main, "Slope - Two point calibration equation ");
            Data[(int)Parameter.NEOFOX_CAL_2PT_OFFSET] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_2PT_OFFSET, 1.0, "2 point cal - Offset", "Calibration Settings", PropType.Main, "Offset - Two point calibration equation");
            // The single-point tau, oxygen and temperature constants all default to 0.0f.
            Data[(int)Parameter.NEOFOX_CAL_1PT_TAU] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_1PT_TAU, 1.0, "Single point - Tau", "Calibration Settings", PropType.Main, "Single point cal constant");
            Data[(int)Parameter.NEOFOX_CAL_1PT_O2] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_1PT_O2, 1.0, "Single point - O2", "Calibration Settings", PropType.Main, "Single point cal constant");
            Data[(int)Parameter.NEOFOX_CAL_1PT_TEMPERATURE] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_1PT_TEMPERATURE, 1.0, "Single point - Temp", "Calibration Settings", PropType.Main, "Single point cal constant");
            // This command is an int defaulting to 0, not an EnabledType like the flash and FPGA
            // commands.
            Data[(int)Parameter.NEOFOX_CAL_1PT_CALCULATE] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_CAL_1PT_CALCULATE, 1.0, "Single point - Calculate", "Calibration Settings", PropType.Main, "Command to perform the single point calibration calculations");

            // The multipoint constants form twelve float entries in four letter groups (A, B, C
            // and T), each indexed 0 to 2 and all defaulting to 0.0f.
            Data[(int)Parameter.NEOFOX_CAL_MULTI_A0] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_A0, 1.0, "Multipoint - A0", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_A1] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_A1, 1.0, "Multipoint - A1", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_A2] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_A2, 1.0, "Multipoint - A2", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_B0] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_B0, 1.0, "Multipoint - B0", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_B1] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_B1, 1.0, "Multipoint - B1", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_B2] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_B2, 1.0, "Multipoint - B2", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_C0] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_C0, 1.0, "Multipoint - C0", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_C1] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_C1, 1.0, "Multipoint - C1", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_C2] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_C2, 1.0, "Multipoint - C2", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_T0] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_T0, 1.0, "Multipoint - T0", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_T1] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_T1, 1.0, "Multipoint - T1", "Calibration Settings", PropType.Main, "Multipoint cal constant");
            Data[(int)Parameter.NEOFOX_CAL_MULTI_T2] = new DeviceSettings(this, typeof(float), 0.0f, true, false, false, false, Parameter.NEOFOX_CAL_MULTI_T2, 1.0, "Multipoint - T2", "Calibration Settings", PropType.Main, "Multipoint cal constant"); 

            // analog output
            Data[(int)Parameter.NEOFOX_AOUT_VOLTAGE_SOURCE] = new DeviceSettings(this, typeof(AoutSrcType), AoutSrcType.OFF, true, false, false, false, Parameter.NEOFOX_AOUT_VOLTAGE_SOURCE, 1.0, "Voltage Output Source", "Analog Output", PropType.Main, "Selects the data source for the analog voltage output");
            Data[(int)Parameter.NEOFOX_AOUT_VOLTAGE_LBOUND] = new DeviceSettings(this, typeof(float), 0f, true, false, false, false, Parameter.NEOFOX_AOUT_VOLTAGE_LBOUND, 1.0, "Analog Voltage Lower Bound", "Analog Output", PropType.Main, "Lower bound for the analog voltage output");
            Data[(int)Parameter.NEOFOX_AOUT_VOLTAGE_UBOUND] = new DeviceSettings(this, typeof(float), 100f, true, false, false, false, Parameter.NEOFOX_AOUT_VOLTAGE_UBOUND, 1.0, "Analog Voltage Upper Bound", "Analog Output", PropType.Main, "Upper bound for the analog boltage output");
            Data[(int)Parameter.NEOFOX_AOUT_CURRENT_SOURCE] = new DeviceSettings(this, typeof(AoutSrcType), AoutSrcType.OFF, true, false, false, false, Parameter.NEOFOX_AOUT_CURRENT_SOURCE, 1.0, "Current Output Source", "Analog Output", PropType.Main, "Selects the data source for the analog 4-20 mA output");
            Data[(int)Parameter.NEOFOX_AOUT_CURRENT_LBOUND] = new DeviceSettings(this, typeof(float), 0f, true, false, false, false, Parameter.NEOFOX_AOUT_CURRENT_LBOUND, 1.0, "Analog Current Lower Bound", "Analog Output", PropType.Main, "Lower bound for the analog 4-20 mA output");
            Data[(int)Parameter.NEOFOX_AOUT_CURRENT_UBOUND] = new DeviceSettings(this, typeof(float), 100f, true, false, false, false, Parameter.NEOFOX_AOUT_CURRENT_UBOUND, 1.0, "Analog Current Upper Bound", "Analog Output", PropType.Main, "Upper bound for the analog 4-20 mA output");
            // All four set points default to 0, not to the hex values quoted in their help texts.
            // They sit in their own "Analog Output (Advanced)" category.
            Data[(int)Parameter.NEOFOX_AOUT_SET_POINT_0V] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_AOUT_SET_POINT_0V, 1.0, "Set Point 0V", "Analog Output (Advanced)", PropType.Main, "Analog out - min 16 bit D/A output value (0V = 0x0000)");
            Data[(int)Parameter.NEOFOX_AOUT_SET_POINT_5V] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_AOUT_SET_POINT_5V, 1.0, "Set Point 5V", "Analog Output (Advanced)", PropType.Main, "Analog out - max 16 bit D/A value (5V = 0xFFFF)");
            Data[(int)Parameter.NEOFOX_AOUT_SET_POINT_4MA] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_AOUT_SET_POINT_4MA, 1.0, "Set Point 4 ma", "Analog Output (Advanced)", PropType.Main, "4-20 ma - min 16 bit D/A output value (4 ma = 0x32CA)");
            Data[(int)Parameter.NEOFOX_AOUT_SET_POINT_20MA] = new DeviceSettings(this, typeof(int), 0, true, false, false, false, Parameter.NEOFOX_AOUT_SET_POINT_20MA, 1.0, "Set Point 20 ma", "Analog Output (Advanced)", PropType.Main, "4-20 ma - max 16 bit D/A output value (20 ma = 0xFDF2)");

            // Although it is written after the analog output block, its category string places it
            // under "Calibration Settings".
            Data[(int)Parameter.NEOFOX_SALINITY_CORRECTION] = new DeviceSettings(this, typeof(float), 0f, true, false, false, false, Parameter.NEOFOX_SALINITY_CORRECTION, 1.0, "Salinity Correction", "Calibration Settings", PropType.Main, "Salinity Correction Factor");

            // Host-only analyte and SelriDex calibration limits
            Data[(int)Parameter.HOST_ANALYTE_LIST] = new DeviceSettings(this, typeof(MyBindingList<string>), new MyBindingList<string>(), true, true, false, true, Parameter.HOST_ANALYTE_LIST, 1.0, "Analyte List", "Analyte", PropType.Main, "Analytes a sensor may measure");
            // The analyte name and every HOST_OPTI entry below pass true for all four flags. They
            // are the only entries in the table that do.
            Data[(int)Parameter.HOST_ANALYTE_NAME] = new DeviceSettings(this, typeof(string), "", true, true, true, true, Parameter.HOST_ANALYTE_NAME, 1.0, "Analyte", "Analyte", PropType.Main, "Analyte this sensor measures");
            // The minimum R² defaults to 0.95 for each of the three analyte slots.
            Data[(int)Parameter.HOST_OPTI_R2_MIN_ANA1] = new DeviceSettings(this, typeof(float), 0.95f, true, true, true, true, Parameter.HOST_OPTI_R2_MIN_ANA1, 1.0, "R2 Min 1", "SelriDex Calibration", PropType.Main, "Minimum R² of the calibration fit, analyte 1");
            Data[(int)Parameter.HOST_OPTI_R2_MIN_ANA2] = new DeviceSettings(this, typeof(float), 0.95f, true, true, true, true, Parameter.HOST_OPTI_R2_MIN_ANA2, 1.0, "R2 Min 2", "SelriDex Calibration", PropType.Main, "Minimum R² of the calibration fit, analyte 2");
            Data[(int)Parameter.HOST_OPTI_R2_MIN_ANA3] = new DeviceSettings(this, typeof(float), 0.95f, true, true, true, true, Parameter.HOST_OPTI_R2_MIN_ANA3, 1.0, "R2 Min 3", "SelriDex Calibration", PropType.Main, "Minimum R² of the calibration fit, analyte 3");
            // The slope bounds run from 0.5 to 2.0 for each analyte slot, so every minimum default
            // sits below its maximum.
            Data[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA1] = new DeviceSettings(this, typeof(float), 0.5f, true, true, true, true, Parameter.HOST_OPTI_SLOPE_MIN_ANA1, 1.0, "Slope Min 1", "SelriDex Calibration", PropType.Main, "Minimum calibration slope, analyte 1");
            Data[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA2] = new DeviceSettings(this, typeof(float), 0.5f, true, true, true, true, Parameter.HOST_OPTI_SLOPE_MIN_ANA2, 1.0, "Slope Min 2", "SelriDex Calibration", PropType.Main, "Minimum calibration slope, analyte 2");
            Data[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA3] = new DeviceSettings(this, typeof(float), 0.5f, true, true, true, true, Parameter.HOST_OPTI_SLOPE_MIN_ANA3, 1.0, "Slope Min 3", "SelriDex Calibration", PropType.Main, "Minimum calibration slope, analyte 3");
            Data[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA1] = new DeviceSettings(this, typeof(float), 2.0f, true, true, true, true, Parameter.HOST_OPTI_SLOPE_MAX_ANA1, 1.0, "Slope Max 1", "SelriDex Calibration", PropType.Main, "Maximum calibration slope, analyte 1");
            Data[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA2] = new DeviceSettings(this, typeof(float), 2.0f, true, true, true, true, Parameter.HOST_OPTI_SLOPE_MAX_ANA2, 1.0, "Slope Max 2", "SelriDex Calibration", PropType.Main, "Maximum calibration slope, analyte 2");
            Data[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA3] = new DeviceSettings(this, typeof(float), 2.0f, true, true, true, true, Parameter.HOST_OPTI_SLOPE_MAX_ANA3, 1.0, "Slope Max 3", "SelriDex Calibration", PropType.Main, "Maximum calibration slope, analyte 3");
            // Unlike the R² and slope limits, the three error maxima differ by slot: 0.5, 2.0 and
            // 1.0. Their help texts name modes instead of analytes.
            Data[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA1] = new DeviceSettings(this, typeof(float), 0.5f, true, true, true, true, Parameter.HOST_OPTI_ERROR_MAX_ANA1, 1.0, "Error Max 1", "SelriDex Calibration", PropType.Main, "Maximum O2 error in Tight mode");
            Data[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA2] = new DeviceSettings(this, typeof(float), 2.0f, true, true, true, true, Parameter.HOST_OPTI_ERROR_MAX_ANA2, 1.0, "Error Max 2", "SelriDex Calibration", PropType.Main, "Maximum O2 error in Loose mode");
            Data[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA3] = new DeviceSettings(this, typeof(float), 1.0f, true, true, true, true, Parameter.HOST_OPTI_ERROR_MAX_ANA3, 1.0, "Error Max 3", "SelriDex Calibration", PropType.Main, "Maximum O2 error in Standby mode");

            // Blank item for empty spaces in the data grids
            Data[(int)Parameter.BLANK] = new DeviceSettings(this, typeof(int), 0, false, false, true, false, Parameter.BLANK, 1.0, "", "Blank", PropType.Main, "");
        }
    }
}
