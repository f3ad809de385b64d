/*
 * Wraps a device's status and settings slots in named properties, builds the table of status
 * entries and stamps new values into it. Every status property casts a Parameter value to an int
 * and uses it as an index into Sensor.StatusValue, reading or writing only the display string
 * there. InitStatus fills the Status array one entry per Parameter, handing each one a running
 * ordinal that jumps by one between groups and carries on without gaps through the advanced block.
 * SetStatusValue and SetStatusValueRaw then look up an entry in that same Status array and update
 * its flag, object value and string together, doing nothing if the slot was never created. The
 * closing properties forward device counts and name lists to Sensor and cast typed values out of
 * Sensor.SettingValue.
 */
using System;
using System.Collections;

namespace NeoFoxViewer
{
    public partial class DeviceInterface
    {
        //*******************************************************************
        // RED decay time
        public string strHOST_BLUE_PHASE_STDDEV
        {
            // Every string property here follows this pattern: the Parameter value cast to int is
            // the array index, and only strValue is touched, so the getter returns whatever text
            // was last stored and never formats objValue itself.
            get { return Sensor.StatusValue[(int)Parameter.HOST_BLUE_PHASE_STDDEV].strValue; }
            // Assigning through this setter changes only the text; objValue and bHostSet keep
            // their old contents, unlike SetStatusValue, which updates all three at once.
            set { Sensor.StatusValue[(int)Parameter.HOST_BLUE_PHASE_STDDEV].strValue = value; }
        }
        /// <summary>
        /// The RED properties map one to one onto the RED entries built in InitStatus; each reads
        /// the same slot its Parameter value indexes there.
        /// </summary>
        public string strNEOFOX_RED_DECAY_TIME
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RED_DECAY_TIME].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RED_DECAY_TIME].strValue = value; }
        }
        public string strNEOFOX_RED_PHASE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RED_PHASE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RED_PHASE].strValue = value; }
        }
        public string strNEOFOX_RED_PHASE_RAW
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RED_PHASE_RAW].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RED_PHASE_RAW].strValue = value; }
        }
        public string strNEOFOX_RED_SIGNAL_QUALITY
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RED_SIGNAL_QUALITY].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RED_SIGNAL_QUALITY].strValue = value; }
        }
        public string strNEOFOX_RED_AMPLITUDE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RED_AMPLITUDE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RED_AMPLITUDE].strValue = value; }
        }
        public string strNEOFOX_RED_PEAK
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RED_PEAK].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RED_PEAK].strValue = value; }
        }
        public string strHOST_RED_PHASE_STDDEV
        {
            // The host-side standard deviation slots have no separate storage; they share the
            // status array with the values reported by the device and differ only by index.
            get { return Sensor.StatusValue[(int)Parameter.HOST_RED_PHASE_STDDEV].strValue; }
            set { Sensor.StatusValue[(int)Parameter.HOST_RED_PHASE_STDDEV].strValue = value; }
        }

        //------------------------------------------------------------------
        public string strNEOFOX_TEMPERATURE_BRD1
        {
            // The three board temperature slots are created only in the advanced block of
            // InitStatus, where AdvEn is passed in the fifth constructor argument instead of a
            // literal true.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE_BRD1].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE_BRD1].strValue = value; }
        }
        public string strNEOFOX_TEMPERATURE_BRD2
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE_BRD2].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE_BRD2].strValue = value; }
        }
        public string strNEOFOX_TEMPERATURE_BRD3
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE_BRD3].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE_BRD3].strValue = value; }
        }
        //------------------------------------------------------------------
        public string strNEOFOX_ADC_PRESSURE
        {
            // These four readings are the SENSORS group in InitStatus, numbered 23 to 26, followed
            // by temperature (27) and voltage reference (28).
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_PRESSURE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_PRESSURE].strValue = value; }
        }
        public string strNEOFOX_ADC_BOARD_VOLTAGE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_BOARD_VOLTAGE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_BOARD_VOLTAGE].strValue = value; }
        }
        public string strNEOFOX_ADC_BATTERY_VOLTAGE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_BATTERY_VOLTAGE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_BATTERY_VOLTAGE].strValue = value; }
        }
        public string strNEOFOX_ADC_APD_VOLTAGE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_APD_VOLTAGE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_ADC_APD_VOLTAGE].strValue = value; }
        }
        public string strNEOFOX_TEMPERATURE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_TEMPERATURE].strValue = value; }
        }
        public string strNEOFOX_VREF_SENSOR
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_VREF_SENSOR].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_VREF_SENSOR].strValue = value; }
        }
        public string strNEOFOX_FPGA_STATUS
        {
            // The FPGA status entry forms a group of its own in InitStatus, taking ordinal 30 with
            // one unused ordinal on each side.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_FPGA_STATUS].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_FPGA_STATUS].strValue = value; }
        }

        public string strNEOFOX_SERIAL_NUMBER
        {
            // The serial number, firmware, self-test and USB number properties are the SETUP
            // group, ordinals 32 to 35.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_SERIAL_NUMBER].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_SERIAL_NUMBER].strValue = value; }
        }
        public string strNEOFOX_FIRMWARE_VER
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_FIRMWARE_VER].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_FIRMWARE_VER].strValue = value; }
        }
        public string strNEOFOX_POST_RESULTS
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_POST_RESULTS].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_POST_RESULTS].strValue = value; }
        }
        public string strNEOFOX_USB_DEVICE_NUM
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_USB_DEVICE_NUM].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_USB_DEVICE_NUM].strValue = value; }
        }

        //------------------------------------------------------------------
        public string strHOST_CONNECTION_STATUS
        {
            // The host connection entries follow the SETUP group in InitStatus with no skipped
            // ordinal before them, so they continue the same numbered run, 36 to 39.
            get { return Sensor.StatusValue[(int)Parameter.HOST_CONNECTION_STATUS].strValue; }
            set { Sensor.StatusValue[(int)Parameter.HOST_CONNECTION_STATUS].strValue = value; }
        }
        public string strHOST_CONNECTION_RESTARTS
        {
            get { return Sensor.StatusValue[(int)Parameter.HOST_CONNECTION_RESTARTS].strValue; }
            set { Sensor.StatusValue[(int)Parameter.HOST_CONNECTION_RESTARTS].strValue = value; }
        }
        public string strHOST_CONNECTION_RESTART_NOW
        {
            // The restart-now slot is the only status entry that InitStatus builds with false as
            // its fifth argument.
            get { return Sensor.StatusValue[(int)Parameter.HOST_CONNECTION_RESTART_NOW].strValue; }
            set { Sensor.StatusValue[(int)Parameter.HOST_CONNECTION_RESTART_NOW].strValue = value; }
        }
        public string strHOST_DROPOUTS
        {
            get { return Sensor.StatusValue[(int)Parameter.HOST_DROPOUTS].strValue; }
            set { Sensor.StatusValue[(int)Parameter.HOST_DROPOUTS].strValue = value; }
        }

        //------------------------------------------------------------------
        public string strNEOFOX_APD_AUTOSET_STATE
        {
            // The property order here does not follow the group order in InitStatus; because each
            // slot is found by its Parameter value, reordering these properties changes nothing.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_APD_AUTOSET_STATE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_APD_AUTOSET_STATE].strValue = value; }
        }
        public string strNEOFOX_RUN_START_TIME
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RUN_START_TIME].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RUN_START_TIME].strValue = value; }
        }
        public string strNEOFOX_RUN_STOP_TIME
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RUN_STOP_TIME].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RUN_STOP_TIME].strValue = value; }
        }
        public string strNEOFOX_RUN_TIME
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_RUN_TIME].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_RUN_TIME].strValue = value; }
        }
        public string strNEOFOX_UP_TIME
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_UP_TIME].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_UP_TIME].strValue = value; }
        }
        //------------------------------------------------------------------
        public string strNEOFOX_FLASH_WR_CNT
        {
            // The flash write count opens the FIRMWARE group in InitStatus at ordinal 51.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_FLASH_WR_CNT].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_FLASH_WR_CNT].strValue = value; }
        }
        public string strNEOFOX_HOST_DROP
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_DROP].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_DROP].strValue = value; }
        }
        public string strNEOFOX_HOST_FREE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_FREE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_FREE].strValue = value; }
        }
        public string strNEOFOX_DOWNLOAD_CHKSUM
        {
            // The download properties are the last group built before the advanced block, ordinals
            // 57 to 60.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_CHKSUM].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_CHKSUM].strValue = value; }
        }
        public string strNEOFOX_DOWNLOAD_FRAMES
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_FRAMES].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_FRAMES].strValue = value; }
        }
        public string strNEOFOX_DOWNLOAD_FRAMES_DROP
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_FRAMES_DROP].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_FRAMES_DROP].strValue = value; }
        }
        public string strNEOFOX_DOWNLOAD_ERRORS
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_ERRORS].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DOWNLOAD_ERRORS].strValue = value; }
        }
        //------------------------------------------------------------------
        public string strNEOFOX_DUTY_CYCLE_SEC_CNT
        {
            // The duty cycle entries form their own group in InitStatus, ordinals 41 to 43.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_CNT].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_CNT].strValue = value; }
        }
        public string strNEOFOX_DUTY_CYCLE_SEC_TICK
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_TICK].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_TICK].strValue = value; }
        }
        public string strNEOFOX_DUTY_CYCLE_LED_STATE
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_DUTY_CYCLE_LED_STATE].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_DUTY_CYCLE_LED_STATE].strValue = value; }
        }
        //------------------------------------------------------------------
        public string strNEOFOX_HOST_RX_BYTES
        {
            // The host byte counters sit after the duty cycle properties here, but InitStatus
            // places them in the FIRMWARE group as ordinals 54 and 55.
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_RX_BYTES].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_RX_BYTES].strValue = value; }
        }
        public string strNEOFOX_HOST_TX_BYTES
        {
            get { return Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_TX_BYTES].strValue; }
            set { Sensor.StatusValue[(int)Parameter.NEOFOX_HOST_TX_BYTES].strValue = value; }
        }
        //------------------------------------------------------------------
        private void InitStatus()
        {
            // The counter i is passed as each entry's first constructor argument and incremented
            // after each use, so entries get consecutive numbers in the order the statements run.
            int i = 0;

            // The array is indexed by the Parameter value, not by i; slots with no statement below
            // stay null, which SetStatusValue and SetStatusValueRaw check for, and a Parameter
            // value of 301 or more would throw IndexOutOfRangeException.
            Status = new DeviceStatus[301];

            // This entry takes ordinal 0 and leaves i at 1; the separate increment after it makes
            // the next group start at 2, so ordinal 1 is never handed out.
            Status[(int)Parameter.HOST_LIMIT_WARNING] = new DeviceStatus(i++, this, Parameter.HOST_LIMIT_WARNING, true, true, "Device Status", "", "Device active warnings");

            // BASE
            i++;

            // The fourth argument is true for the first entry of each group and false for the
            // rest, and the extra increment before each group leaves one ordinal unused; Oxygen
            // gets 2, and Converted, Tau and Tau StdDev get 3 to 5.
            Status[(int)Parameter.NEOFOX_OXYGEN] = new DeviceStatus(i++, this, Parameter.NEOFOX_OXYGEN, true, true, "Oxygen - Base", "", "Calculated O2 level");
            Status[(int)Parameter.NEOFOX_OXYGEN_CONVERTED] = new DeviceStatus(i++, this, Parameter.NEOFOX_OXYGEN_CONVERTED, false, true, "Oxygen - Converted", "", "Calculated O2 in alternate units");
            // Tau first gets ordinal 4 here, but a later statement replaces this object in the
            // same slot, so ordinal 4 ends up with no entry in the array.
            Status[(int)Parameter.NEOFOX_TAU] = new DeviceStatus(i++, this, Parameter.NEOFOX_TAU, false, true, "Tau - Phase", "", "Calculated TAU - Phase method in usec");
            Status[(int)Parameter.HOST_TAU_PHASE_STDDEV] = new DeviceStatus(i++, this, Parameter.HOST_TAU_PHASE_STDDEV, false, true, "Tau - Phase StdDev", "", "Calculated TAU - Standard deviation in nsec");

            // BLUE
            i++;

            // After Tau StdDev at 5, i is 6 and the group increment raises it to 7, so the BLUE
            // group runs from 7 to 13.
            Status[(int)Parameter.NEOFOX_BLUE_DECAY_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_DECAY_TIME, true, true, "BLUE: Decay Time", "", "Waveform decay time");
            Status[(int)Parameter.NEOFOX_BLUE_PHASE] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_PHASE, false, true, "BLUE: Phase", "", "Averaged phase calculation");
            Status[(int)Parameter.NEOFOX_BLUE_PHASE_RAW] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_PHASE_RAW, false, true, "BLUE: Raw Phase", "", "Most recent phase calculation");
            Status[(int)Parameter.NEOFOX_BLUE_SIGNAL_QUALITY] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_SIGNAL_QUALITY, false, true, "BLUE: Sig. Quality", "", "Waveform Quality, Signal to noise ratio");
            Status[(int)Parameter.NEOFOX_BLUE_AMPLITUDE] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_AMPLITUDE, false, true, "BLUE: Amplitude", "", "Average waveform amplitude at rising and falling edge");
            Status[(int)Parameter.NEOFOX_BLUE_PEAK] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_PEAK, false, true, "BLUE: Peak", "", "Peak values, hi and lo, found in waveform");
            Status[(int)Parameter.HOST_BLUE_PHASE_STDDEV] = new DeviceStatus(i++, this, Parameter.HOST_BLUE_PHASE_STDDEV, false, true, "BLUE: Phase StdDev", "", "Phase standard deviation in 1000th's of a degree");

            // RED
            i++;

            // Same arithmetic again: i leaves BLUE at 14, is bumped to 15, and RED occupies 15 to
            // 21.
            Status[(int)Parameter.NEOFOX_RED_DECAY_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_DECAY_TIME, true, true, "RED: Decay Time", "", "Waveform decay time");
            Status[(int)Parameter.NEOFOX_RED_PHASE] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_PHASE, false, true, "RED: Phase", "", "Averaged phase calculation");
            Status[(int)Parameter.NEOFOX_RED_PHASE_RAW] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_PHASE_RAW, false, true, "RED: Raw Phase", "", "Most recent phase calculation");
            Status[(int)Parameter.NEOFOX_RED_SIGNAL_QUALITY] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_SIGNAL_QUALITY, false, true, "RED: Sig. Quality", "", "Waveform Quality, Signal to noise ratio");
            Status[(int)Parameter.NEOFOX_RED_AMPLITUDE] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_AMPLITUDE, false, true, "RED: Amplitude", "", "Average waveform amplitude at rising and falling edge");
            Status[(int)Parameter.NEOFOX_RED_PEAK] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_PEAK, false, true, "RED: Peak", "", "Peak values, hi and lo, found in waveform");
            Status[(int)Parameter.HOST_RED_PHASE_STDDEV] = new DeviceStatus(i++, this, Parameter.HOST_RED_PHASE_STDDEV, false, true, "RED: Phase StdDev", "", "Phase standard deviation in 1000th's of a degree");

            // SENSORS
            i++;

            // The SENSORS group takes ordinals 23 to 28 after 22 is skipped.
            Status[(int)Parameter.NEOFOX_ADC_PRESSURE] = new DeviceStatus(i++, this, Parameter.NEOFOX_ADC_PRESSURE, true, true, "Air Pressure", "", "Air pressure reading");
            Status[(int)Parameter.NEOFOX_ADC_BOARD_VOLTAGE] = new DeviceStatus(i++, this, Parameter.NEOFOX_ADC_BOARD_VOLTAGE, false, true, "Board Voltage", "", "Measured 5.5V power supply level");
            Status[(int)Parameter.NEOFOX_ADC_BATTERY_VOLTAGE] = new DeviceStatus(i++, this, Parameter.NEOFOX_ADC_BATTERY_VOLTAGE, false, true, "Battery Voltage", "", "Measured battery power supply level");
            Status[(int)Parameter.NEOFOX_ADC_APD_VOLTAGE] = new DeviceStatus(i++, this, Parameter.NEOFOX_ADC_APD_VOLTAGE, false, true, "APD Voltage", "", "Measured power supply level of APD supply");
            Status[(int)Parameter.NEOFOX_TEMPERATURE] = new DeviceStatus(i++, this, Parameter.NEOFOX_TEMPERATURE, false, true, "Sensor Temp", "", "Temperature sensor reading");
            Status[(int)Parameter.NEOFOX_VREF_SENSOR] = new DeviceStatus(i++, this, Parameter.NEOFOX_VREF_SENSOR, false, true, "Voltage Ref", "", "Voltage for sensor reference");

            // GENERAL
            i++;

            // The lone FPGA entry takes ordinal 30, and the increment after it makes SETUP start
            // at 32.
            Status[(int)Parameter.NEOFOX_FPGA_STATUS] = new DeviceStatus(i++, this, Parameter.NEOFOX_FPGA_STATUS, true, true, "FPGA Status", "", "Status register of FPGA");

            // SETUP
            i++;

            // The SETUP entries take 32 to 35, and the host status entries after them continue
            // straight on without another increment.
            Status[(int)Parameter.NEOFOX_SERIAL_NUMBER] = new DeviceStatus(i++, this, Parameter.NEOFOX_SERIAL_NUMBER, true, true, "Serial Number", "", "DS2401 Hardware Serial Number - 8 bytes");
            Status[(int)Parameter.NEOFOX_FIRMWARE_VER] = new DeviceStatus(i++, this, Parameter.NEOFOX_FIRMWARE_VER, false, true, "Firmware Version", "", "Target ARM Main Processor Revision");
            Status[(int)Parameter.NEOFOX_POST_RESULTS] = new DeviceStatus(i++, this, Parameter.NEOFOX_POST_RESULTS, false, true, "Self Test Results", "", "0 = Pass, others = Bit in error in FPGA - CPU bus test");
            Status[(int)Parameter.NEOFOX_USB_DEVICE_NUM] = new DeviceStatus(i++, this, Parameter.NEOFOX_USB_DEVICE_NUM, false, true, "USB Device Num", "", "USB Device Number");

            // HOST STATUS

            Status[(int)Parameter.HOST_CONNECTION_STATUS] = new DeviceStatus(i++, this, Parameter.HOST_CONNECTION_STATUS, false, true, "Connection Status", "", "State of connection");
            // These host entries have false in the fourth argument, including the first one, so
            // they read as part of the SETUP run rather than a new group; they occupy 37 to 39,
            // with connection status at 36.
            Status[(int)Parameter.HOST_CONNECTION_RESTARTS] = new DeviceStatus(i++, this, Parameter.HOST_CONNECTION_RESTARTS, false, true, "Connection Restarts", "", "Attempted restarts after a timeout");
            // The fifth argument is false here and a literal true for every other entry outside
            // the advanced block.
            Status[(int)Parameter.HOST_CONNECTION_RESTART_NOW] = new DeviceStatus(i++, this, Parameter.HOST_CONNECTION_RESTART_NOW, false, false, "Connection Restart Now", "", "Attempted restart now");
            Status[(int)Parameter.HOST_DROPOUTS] = new DeviceStatus(i++, this, Parameter.HOST_DROPOUTS, false, true, "Dropped Frames", "", "Number of frames not processed");

            // RUN STATUS
            i++;

            // i leaves host status at 40, is bumped to 41, and the duty cycle group takes 41 to
            // 43.
            Status[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_CNT] = new DeviceStatus(i++, this, Parameter.NEOFOX_DUTY_CYCLE_SEC_CNT, true, true, "Duty Cycle Sec Cnt", "", "Incrementing second count for duty cycling");
            Status[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_TICK] = new DeviceStatus(i++, this, Parameter.NEOFOX_DUTY_CYCLE_SEC_TICK, false, true, "Duty Cycle Sec Tick", "", "Flag that we just hit a second boundary");
            Status[(int)Parameter.NEOFOX_DUTY_CYCLE_LED_STATE] = new DeviceStatus(i++, this, Parameter.NEOFOX_DUTY_CYCLE_LED_STATE, false, true, "Duty Cycle LED State", "", "On / Off state of duty cycle");

            // RUN COUNTERS
            i++;

            // RUN COUNTERS take 45 to 49; the APD autoset state is the group's first entry, so its
            // fourth argument is true.
            Status[(int)Parameter.NEOFOX_APD_AUTOSET_STATE] = new DeviceStatus(i++, this, Parameter.NEOFOX_APD_AUTOSET_STATE, true, true, "APD Autoset State", "", "Current status of APD auto gain sequencer");
            Status[(int)Parameter.NEOFOX_RUN_START_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_RUN_START_TIME, false, true, "Run Start Time", "", "Most recent run start time (Read Only)");
            Status[(int)Parameter.NEOFOX_RUN_STOP_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_RUN_STOP_TIME, false, true, "Run Stop Time", "", "Most recent run stop  time (Read Only)");
            Status[(int)Parameter.NEOFOX_RUN_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_RUN_TIME, false, true, "Run Time", "", "Time device has been running (Read Only)");
            Status[(int)Parameter.NEOFOX_UP_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_UP_TIME, false, true, "Up Time", "", "Number of millseconds device has been powered on ");

            // FIRMWARE
            i++;

            // FIRMWARE takes 51 to 55, including the host byte counters whose properties appear in
            // a different order above.
            Status[(int)Parameter.NEOFOX_FLASH_WR_CNT] = new DeviceStatus(i++, this, Parameter.NEOFOX_FLASH_WR_CNT, true, true, "Flash Wr Cnt", "", "Number of time flash memory has been written");
            Status[(int)Parameter.NEOFOX_HOST_DROP] = new DeviceStatus(i++, this, Parameter.NEOFOX_HOST_DROP, false, true, "Host Cmd's Dropped", "", "Number of host commands dropped due to overflow");
            Status[(int)Parameter.NEOFOX_HOST_FREE] = new DeviceStatus(i++, this, Parameter.NEOFOX_HOST_FREE, false, true, "Host Bytes Free", "", "Number of bytes available in device RX buffer");
            Status[(int)Parameter.NEOFOX_HOST_RX_BYTES] = new DeviceStatus(i++, this, Parameter.NEOFOX_HOST_RX_BYTES, false, true, "Host Rx Bytes", "", "Number of bytes received from device");
            Status[(int)Parameter.NEOFOX_HOST_TX_BYTES] = new DeviceStatus(i++, this, Parameter.NEOFOX_HOST_TX_BYTES, false, true, "Host Tx Bytes", "", "Number of bytes transmitted to device");

            // DOWNLOAD STATUS
            i++;

            // DOWNLOAD STATUS takes 57 to 60 and leaves i at 61, which is where the advanced block
            // begins.
            Status[(int)Parameter.NEOFOX_DOWNLOAD_CHKSUM] = new DeviceStatus(i++, this, Parameter.NEOFOX_DOWNLOAD_CHKSUM, true, true, "Download Checksum", "", "Checksum of downloaded data");
            Status[(int)Parameter.NEOFOX_DOWNLOAD_FRAMES] = new DeviceStatus(i++, this, Parameter.NEOFOX_DOWNLOAD_FRAMES, false, true, "Download Frames Rcvd", "", "Number of download frames received");
            Status[(int)Parameter.NEOFOX_DOWNLOAD_FRAMES_DROP] = new DeviceStatus(i++, this, Parameter.NEOFOX_DOWNLOAD_FRAMES_DROP, false, true, "Download Frames Dropped", "", "Number of download frames dropped");
            Status[(int)Parameter.NEOFOX_DOWNLOAD_ERRORS] = new DeviceStatus(i++, this, Parameter.NEOFOX_DOWNLOAD_ERRORS, false, true, "Download Errors", "", "Number of flash memory programming errors");

//            Advanced
            // NEOFOX STATUS
            Status[(int)Parameter.NEOFOX_TAU] = new DeviceStatus(i++, this, Parameter.NEOFOX_TAU, true, true, "Tau - Phase", "", "Calculated TAU - Phase method in usec");
            // The statement just above writes a second Tau entry into the same slot with ordinal
            // 61 and true as the fourth argument, replacing the one built in the BASE group; from
            // here on no increment separates groups, so ordinals run unbroken from 62.
            Status[(int)Parameter.HOST_TAU_PRECISION] = new DeviceStatus(i++, this, Parameter.HOST_TAU_PRECISION, false, AdvEn, "Tau - Precision", "", "Tau Precision (Tau StdDev / Tau)");
            Status[(int)Parameter.HOST_TAU_CURVE] = new DeviceStatus(i++, this, Parameter.HOST_TAU_CURVE, false, AdvEn, "Tau - Curve", "", "Calculated TAU - Curve fit method in usec");
            Status[(int)Parameter.HOST_TAU] = new DeviceStatus(i++, this, Parameter.HOST_TAU, false, AdvEn, "Tau - Host Calculated", "", "Tau (calculated by host from phase results of board");
            Status[(int)Parameter.NEOFOX_TEMPERATURE_BRD1] = new DeviceStatus(i++, this, Parameter.NEOFOX_TEMPERATURE_BRD1, false, AdvEn, "Board Temp. 1", "", "Board Temperature Readings");
            Status[(int)Parameter.NEOFOX_TEMPERATURE_BRD2] = new DeviceStatus(i++, this, Parameter.NEOFOX_TEMPERATURE_BRD2, false, AdvEn, "Board Temp. 2", "", "Board Temperature Readings");
            Status[(int)Parameter.NEOFOX_TEMPERATURE_BRD3] = new DeviceStatus(i++, this, Parameter.NEOFOX_TEMPERATURE_BRD3, false, AdvEn, "Board Temp. 3", "", "Board Temperature Readings");
            // Up to this point the advanced status entries take 62 to 68, each with AdvEn as the
            // fifth argument.
            Status[(int)Parameter.HOST_STDDEV_INTERVAL] = new DeviceStatus(i++, this, Parameter.HOST_STDDEV_INTERVAL, false, AdvEn, "Std Dev Length (seconds)", "", "Number of seconds used in standard deviation calculation");

            // Advanced
            // SETTINGS
            Status[(int)Parameter.NEOFOX_BOARD_TEMP_ENA] = new DeviceStatus(i++, this, Parameter.NEOFOX_BOARD_TEMP_ENA, false, AdvEn, "Board Temperature", "", "Board temperature reading enable");
            // The settings entries take 69 and 70; their Parameter slots sit in Status beside the
            // pure readings, so SetStatusValue can write them like any other status.
            Status[(int)Parameter.NEOFOX_UPDATE_FIRMWARE] = new DeviceStatus(i++, this, Parameter.NEOFOX_UPDATE_FIRMWARE, false, AdvEn, "Firmware Update", "", "Firmware update, must pass valid checksum");

            // Advanced
            // TIMING
            Status[(int)Parameter.NEOFOX_LED_AVG_CYCLES] = new DeviceStatus(i++, this, Parameter.NEOFOX_LED_AVG_CYCLES, false, AdvEn, "LED Avg Cycles", "", "# of LED cycles to average");
            // The timing entries continue the unbroken count, LED Avg Cycles at 71 and these four
            // at 72 to 75.
            Status[(int)Parameter.NEOFOX_LED_RECOVERY_CYCLES] = new DeviceStatus(i++, this, Parameter.NEOFOX_LED_RECOVERY_CYCLES, false, AdvEn, "LED Recovery Cycles", "", "# of LED cycles to ignore after LED blue/red toggle");
            Status[(int)Parameter.NEOFOX_BASELINE_PHASE] = new DeviceStatus(i++, this, Parameter.NEOFOX_BASELINE_PHASE, false, AdvEn, "Baseline Phase (rad)", "", "Set baseline phase in radians (subtracted fronm computed phase)");
            Status[(int)Parameter.NEOFOX_LED_CLOCK_RATE] = new DeviceStatus(i++, this, Parameter.NEOFOX_LED_CLOCK_RATE, false, AdvEn, "LED Clock Selection", "", "Clock selection for LED, clock setup auto configured");
            Status[(int)Parameter.NEOFOX_ADC_CLK_DIVIDER] = new DeviceStatus(i++, this, Parameter.NEOFOX_ADC_CLK_DIVIDER, false, AdvEn, "LED Clock Divider", "", "Divisor for main clock to create LED timing clock (Clock values are for LED Cycle Time = 256)");

            // On time, cycle time and get-low-only take 76 to 78 with no gap, even though a blank
            // line separates them from the statements above.
            Status[(int)Parameter.NEOFOX_LED_ON_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_LED_ON_TIME, false, AdvEn, "LED On Time", "", "# of clocks to hold LED high");
            Status[(int)Parameter.NEOFOX_LED_CYCLE_TIME] = new DeviceStatus(i++, this, Parameter.NEOFOX_LED_CYCLE_TIME, false, AdvEn, "LED Cycle Time", "", "# of clocks for entire LED cycle");
            Status[(int)Parameter.NEOFOX_GET_ONLY_LED_LO] = new DeviceStatus(i++, this, Parameter.NEOFOX_GET_ONLY_LED_LO, false, AdvEn, "Get LED Low Only", "", "Retreive only low parts of the waveform, experimental");

            // Advanced
            // DAC SETTINGS
            Status[(int)Parameter.NEOFOX_DAC_APD_GAIN] = new DeviceStatus(i++, this, Parameter.NEOFOX_DAC_APD_GAIN, false, AdvEn, "DAC - APD Gain", "", "Avalanche photodiode gain (voltage)");
            // The DAC entries run from 79 to 82.
            Status[(int)Parameter.NEOFOX_DAC_LED_CURRENT_BLUE] = new DeviceStatus(i++, this, Parameter.NEOFOX_DAC_LED_CURRENT_BLUE, false, AdvEn, "DAC - LED Blue Current", "", "LED current during blue LED cycle");
            Status[(int)Parameter.NEOFOX_DAC_LED_CURRENT_RED] = new DeviceStatus(i++, this, Parameter.NEOFOX_DAC_LED_CURRENT_RED, false, AdvEn, "DAC - LED Red Current", "", "LED current during red LED cycle");
            Status[(int)Parameter.NEOFOX_DAC_LED_CURRENT_OFF] = new DeviceStatus(i++, this, Parameter.NEOFOX_DAC_LED_CURRENT_OFF, false, AdvEn, "DAC - LED Off Current", "", "LED current during off cycle");

            // Advanced
            // GAIN SETTINGS
            Status[(int)Parameter.NEOFOX_BLUE_LED_PGA_GAIN] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_LED_PGA_GAIN, false, AdvEn, "Blue LED Prog. Gain", "", "Blue LED - Programmable gain amplifier");
            // The gain entries run from 83 to 86.
            Status[(int)Parameter.NEOFOX_RED_LED_PGA_GAIN] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_LED_PGA_GAIN, false, AdvEn, "Red LED Prog. Gain", "", "Red LED - Programmable gain amplifier");
            Status[(int)Parameter.NEOFOX_BLUE_GAIN_1ST_STAGE] = new DeviceStatus(i++, this, Parameter.NEOFOX_BLUE_GAIN_1ST_STAGE, false, AdvEn, "1st Stage Gain - Blue", "", "Blue LED - 1st stage gain when using the high gain path");
            Status[(int)Parameter.NEOFOX_RED_GAIN_1ST_STAGE] = new DeviceStatus(i++, this, Parameter.NEOFOX_RED_GAIN_1ST_STAGE, false, AdvEn, "1st Stage Gain - Red", "", "Red LED - 1st stage gain when using the high gain path");

            // Advanced
            // SCALE & INTERCEPT SETTINGS
            Status[(int)Parameter.NEOFOX_APD_AUTOSET_AMPL] = new DeviceStatus(i++, this, Parameter.NEOFOX_APD_AUTOSET_AMPL, false, AdvEn, "APD Auto Gain Amplitude", "", "Target size of red LED during APD auto gain sequence");
            // The scale and intercept entries run from 87 to 91.
            Status[(int)Parameter.NEOFOX_APD_DAC_MAX] = new DeviceStatus(i++, this, Parameter.NEOFOX_APD_DAC_MAX, false, AdvEn, "DAC For APD Max Setting", "", "APD voltage DAC value for max setting allowed");
            Status[(int)Parameter.NEOFOX_APD_DAC_145V] = new DeviceStatus(i++, this, Parameter.NEOFOX_APD_DAC_145V, false, AdvEn, "DAC For APD = 145V", "", "DAC setting for an APD voltage of 145V");
            Status[(int)Parameter.NEOFOX_APD_DAC_OPTIMAL] = new DeviceStatus(i++, this, Parameter.NEOFOX_APD_DAC_OPTIMAL, false, AdvEn, "DAC For APD Best Gain", "", "Best DAC setting for APD noise / gain tradeoff");
            Status[(int)Parameter.NEOFOX_LED_CURRENT_DAC_MAX] = new DeviceStatus(i++, this, Parameter.NEOFOX_LED_CURRENT_DAC_MAX, false, AdvEn, "DAC For Max LED Current", "", "DAC setting for maximum LED current");
            // General Settings
            Status[(int)Parameter.NEOFOX_ADC_CONTROL] = new DeviceStatus(i++, this, Parameter.NEOFOX_ADC_CONTROL, false, AdvEn, "ADC Control", "", "Bit0 = Shdn, Bit1 = Dith, Bit3 = Rand, Bit4 = Gain 1.5x, Bit5 = OE_N");
            // This is the last slot filled; any Parameter with no statement in this method keeps a
            // null slot in the 301-element array.
            Status[(int)Parameter.NEOFOX_CAL_SENSOR_TYPE] = new DeviceStatus(i++, this, Parameter.NEOFOX_CAL_SENSOR_TYPE, false, AdvEn, "Calibration Sensor Type", "", "Calibration Sensor Type");
        }

        /// <summary>
        /// Set the specified parameters status value
        /// </summary>
        public void SetStatusValue(Parameter Param, double ParamValue, string strFormat)
        {
            // An out-of-range Param throws from the array access, while an in-range slot that
            // InitStatus never filled yields null and is handled by the early return below.
            DeviceStatus pDevStatus = Status[(int)Param];

            // A null slot makes the call a silent no-op, so callers get no signal that the value
            // was dropped.
            if (pDevStatus == null)
                return;

            // The flag, raw value and text are set together so the entry's three fields agree
            // after each call.
            pDevStatus.bHostSet = true;
            // The double is boxed into objValue, so a reader must unbox it as double and not as
            // float or int.
            pDevStatus.objValue = ParamValue;
            // The text is produced with the current culture; for example, 20.946 with "F2" becomes
            // "20.95", or "20,95" in a culture that uses a comma as the decimal separator.
            pDevStatus.strValue = ParamValue.ToString(strFormat);
        }

        /// <summary>
        /// Set the specified parameters status value
        /// </summary>
        public void SetStatusValueRaw(Parameter Param, object ParamValue, string strObject)
        {
            // The lookup and null check work exactly as in SetStatusValue.
            DeviceStatus pDevStatus = Status[(int)Param];

            if (pDevStatus == null)
                return;

            pDevStatus.bHostSet = true;
            // Any object is accepted, so the stored value's type is whatever the caller passed,
            // and readers must cast to that same type.
            pDevStatus.objValue = ParamValue;
            // The caller's string is stored unchanged and nothing ties it to ParamValue, so the
            // text and the object can disagree if the caller supplies mismatched pair.
            pDevStatus.strValue = strObject;
        }

        public int NumDevices
        {
            // These four properties hold no state of their own; each read and write passes
            // straight through to the same member on Sensor.
            get { return Sensor.NumDevices; }
            set { Sensor.NumDevices = value; }
        }
        public bool MasterTab
        {
            get { return Sensor.MasterTab; }
            set { Sensor.MasterTab = value; }
        }
        public ArrayList strDeviceNames
        {
            // The getter hands out the ArrayList reference held by Sensor, so adding or removing
            // items through it changes Sensor's list directly.
            get { return Sensor.strDeviceNames; }
            set { Sensor.strDeviceNames = value; }
        }
        public ArrayList strMathNames
        {
            get { return Sensor.strMathNames; }
            set { Sensor.strMathNames = value; }
        }

        //------------------------------------------------------------------

        public MyBindingList<string> HOST_ANALYTE_LIST
        {
            // These settings properties read objValue from Sensor.SettingValue, not from the
            // status array; a reference-type cast like this one returns null for a null value and
            // throws InvalidCastException if the stored object is some other type.
            get { return (MyBindingList<string>)Sensor.SettingValue[(int)Parameter.HOST_ANALYTE_LIST].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_ANALYTE_LIST].objValue = value; }
        }
        public string HOST_ANALYTE_NAME
        {
            // A null objValue comes back as null here, while a non-string value throws
            // InvalidCastException.
            get { return (string)Sensor.SettingValue[(int)Parameter.HOST_ANALYTE_NAME].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_ANALYTE_NAME].objValue = value; }
        }
        public float HOST_OPTI_R2_MIN_ANA1
        {
            // Unboxing requires an exact type match: a boxed float works, but a boxed double in
            // objValue throws InvalidCastException and a null one throws NullReferenceException;
            // the setter below stores a boxed float, so values written through it read back
            // cleanly.
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_R2_MIN_ANA1].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_R2_MIN_ANA1].objValue = value; }
        }
        public float HOST_OPTI_R2_MIN_ANA2
        {
            // Same unboxing rule as the first analyte; each analyte's R2 minimum has its own
            // Parameter slot.
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_R2_MIN_ANA2].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_R2_MIN_ANA2].objValue = value; }
        }
        public float HOST_OPTI_R2_MIN_ANA3
        {
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_R2_MIN_ANA3].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_R2_MIN_ANA3].objValue = value; }
        }
        public float HOST_OPTI_SLOPE_MIN_ANA1
        {
            // The slope minimum properties follow the same pattern, one slot per analyte.
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA1].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA1].objValue = value; }
        }
        public float HOST_OPTI_SLOPE_MIN_ANA2
        {
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA2].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA2].objValue = value; }
        }
        public float HOST_OPTI_SLOPE_MIN_ANA3
        {
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA3].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MIN_ANA3].objValue = value; }
        }
        public float HOST_OPTI_SLOPE_MAX_ANA1
        {
            // The slope maximum properties pair with the minimums above, but nothing here checks
            // that a minimum stays at or below its maximum.
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA1].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA1].objValue = value; }
        }
        public float HOST_OPTI_SLOPE_MAX_ANA2
        {
            // This is the last typed setting; as with the others, assigning through the setter
            // replaces objValue with a boxed float.
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA2].objValue; }
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA2].objValue = value; }
        }
    }
}
