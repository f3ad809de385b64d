using System;
using System.Linq;
//! Defines a function wrapper class for the Neofox/Jaz sensor. This class is based in the SensorData
//! base class which provides the serial parsing tools for building device setting control packets.
//! 
using DravoTec.WinForms;

namespace NeoFoxViewer
{
    public partial class DeviceInterface
    {
        /////////////////////////// Exports ////////////////////////////        
        //! Outputs the maximum allowed slope error from the linear fit of the previous 10 seconds of O2 data. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_OPTI_SLOPE_MAX_ANA3'.   
        public float HOST_OPTI_SLOPE_MAX_ANA3
        {
            // Setter and getter share index 292. The getter unboxes with (float), so the entry
            // must hold a boxed float. A boxed double or int here would make the read throw
            // InvalidCastException, and a null entry would throw NullReferenceException.
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA3].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_SLOPE_MAX_ANA3].objValue; }
        }
        //! Outputs the maximum allowed error between a user’s O2 input and the measured O2 while in Tight mode. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_OPTI_ERROR_MAX_ANA1'. 
        public float HOST_OPTI_ERROR_MAX_ANA1
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA1].objValue = value; }
            // Error limits use consecutive indices 293–295, following the slope limit at 292.
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA1].objValue; }
        }
        //! Outputs the maximum allowed error between a user’s O2 input and the measured O2 while in Loose mode. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_OPTI_ERROR_MAX_ANA2'. 
        public float HOST_OPTI_ERROR_MAX_ANA2
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA2].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA2].objValue; }
        }
        //! Outputs the maximum allowed error between two different O2 measurements while in Standby mode. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_OPTI_ERROR_MAX_ANA3'. 
        public float HOST_OPTI_ERROR_MAX_ANA3
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA3].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_OPTI_ERROR_MAX_ANA3].objValue; }
        }
        //! Inputs the manual command to enable and disable interleaving between the red and blue LEDs. 
        //! 0 = Interleaving disabled and (default) 1 = Interleaving enabled. 
        //! Configuration: This value cannot be configured from the sensorconfig file. 
        public EnabledType HOST_INTERLEAVE_ENA 
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_ENA].objValue = value; }
            // The getter unboxes the stored object straight to EnabledType. The entry must
            // therefore hold an EnabledType or a boxed value of its exact underlying type, or the
            // read throws.
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_ENA].objValue; }
        }
        //! This setting is deprecated and not functional. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_INTERLEAVE_ON_TIME'.
        public int HOST_INTERLEAVE_ON_TIME
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_ON_TIME].objValue = value; }
            // The unboxing cast to int needs an exact boxed int. A long, short or float in entry
            // 281 throws on read even though the setter here only ever stores an int.
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_ON_TIME].objValue; }
        }
        //! This setting is deprecated and not functional. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_INTERLEAVE_OFF_TIME'. 
        public int HOST_INTERLEAVE_OFF_TIME
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_OFF_TIME].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_OFF_TIME].objValue; }
        }
        //! This setting is deprecated and not functional. 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_INTERLEAVE_RECOVERY'. 
        public int HOST_INTERLEAVE_RECOVERY
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_RECOVERY].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_INTERLEAVE_RECOVERY].objValue; }
        }
        //! This setting controls how many O2 measurements the host uses as input to perform a least squares 
        //! linear fit and find the slope of the O2 change where each measurement is a new slope datapoint
        //! Default: 20, Minimum: 0, Maximum: 20, Units: Number of measurements (sent every 20 sec) 
        //! Configuration: This value can be set in the sensorconfig file with the key 'HOST_SLOPE_PERIOD',
        public int HOST_SLOPE_PERIOD
        {
            // The setter accepts any int. The 0–20 range in the comment above is not checked here.
            set { Sensor.SettingValue[(int)Parameter.HOST_SLOPE_PERIOD].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_SLOPE_PERIOD].objValue; }
        }
        public int HOST_STDDEV_INTERVAL
        {
            // The property has no comment of its own. It reads and writes entry 234 as a boxed
            // int, so the getter throws if the entry holds another numeric type.
            set { Sensor.SettingValue[(int)Parameter.HOST_STDDEV_INTERVAL].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_STDDEV_INTERVAL].objValue; }
        }
        public TauCalcType HOST_TAU_CALCULATION
        {
            // The getter unboxes entry 273 to TauCalcType. The stored object must be that enum or
            // its exact underlying type.
            set { Sensor.SettingValue[(int)Parameter.HOST_TAU_CALCULATION].objValue = value; }
            get { return (TauCalcType)Sensor.SettingValue[(int)Parameter.HOST_TAU_CALCULATION].objValue; }
        }
        //! Configures whether the NeoFox device uses the LEDs to indicate to the user the
        //! current sensor status, by blinking red for an error code and blue for 
        //! a warning code.
        public EnabledType NEOFOX_DIAGNOSTICS_LED
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DIAGNOSTICS_LED].objValue = value; }
            // Index 91 is shared with no other property in this file. The getter unboxes to
            // EnabledType.
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_DIAGNOSTICS_LED].objValue; }
        }
        //! Configures whether the temperature reported by the DS18B20 device is a measurement of the 
        //! board temperature or an assumption based on a constant. Disables the MPC’s load on the board 
        //! when not needed and allows user to decide how accurate the board temperature is to 
        //! the environment. 
        public EnabledType NEOFOX_BOARD_TEMP_ENA
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_BOARD_TEMP_ENA].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_BOARD_TEMP_ENA].objValue; }
        }
        public EnabledType NEOFOX_FLASH_RESET
        {
            // Entries 92, 93 and 94 sit together as flash reset, flash write and NEOFOX_WRITE_JAZ.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_FLASH_RESET].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_FLASH_RESET].objValue; }
        }
        public EnabledType NEOFOX_FLASH_WRITE
        {
            // Stored as EnabledType at 93, next to the reset flag at 92.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_FLASH_WRITE].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_FLASH_WRITE].objValue; }
        }
        //! Adjusts the amount of LED rotations that the device MPC averages its ADC data over before calculating a new O2 measurement. NOTE: After being turned off, the device MPC relies on the host computer to tell it what mode it should start using. The host computer either receives this information from the user or from option records stored in its system settings. Users should make sure that when trying to set the mode remotely through hub commands that the host settings are configured correctly and that the send occurs correctly. In addition, this setting should not set unless the device MPC is first placed into a power state. If this is not sent to the device MPC before turning on, then the hub will reset the device MPC after enough communication errors. 
        //! Default: 128, Minimum = 512 (Programme mode) , Maximum = 32 (Continuous mode), Units: LED rotations (Programme), CH Pairs (Loose and Tight) 
        public int NEOFOX_LED_AVG_CYCLES
        {
            // The setter stores whatever int it is given. The listed minimum and maximum are not
            // enforced in this property.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_AVG_CYCLES].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_AVG_CYCLES].objValue; }
        }
        //! This setting controls the amount of LED rotations the device MPC rests after completing a set of data acquisitions based on NEOFOX_LED_AVG_CYCLES. This, along with the clock divider settings, control the duty cycle of the LED. It is important not to overheat the sensor LEDs. 
        //! Default: 0, Minimum: 0, Maximum: 255, Units: LED rotations (rest) 
        public int NEOFOX_LED_RECOVERY_CYCLES
        {
            // No clamp to the 0–255 range is applied here. A larger int is stored as is.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_RECOVERY_CYCLES].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_RECOVERY_CYCLES].objValue; }
        }
        //! This settings controls the number of ADC measurements to average together for the Blue LED phase of the reading before performing the phase calculation in the LOZS mode. 
        //! Default = 50, Minimum = 50, Maximum = 200, Units: ADC measurements 
        public int NEOFOX_PHASE_AVG_CNT_BLUE
        {
            // Stored without enforcing the 50–200 range.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_PHASE_AVG_CNT_BLUE].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_PHASE_AVG_CNT_BLUE].objValue; }
        }
        //! This settings controls the number of ADC measurements to average together for the Red LED phase of the reading before performing the phase calculation in the LOZS mode. 
        //! Default = 50, Minimum = 50, Maximum = 200, Units: ADC measurements 
        public int NEOFOX_PHASE_AVG_CNT_RED
        {
            // The red count is at 151, away from the blue count at 129. Both are stored unchecked
            // against their 50–200 range.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_PHASE_AVG_CNT_RED].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_PHASE_AVG_CNT_RED].objValue; }
        }
        //! This settings controls what units are to be output. 
        //! 0 = Oxygen in percent and 1 = Oxygen in milligrams per liter, 2 = Oxygen in mg/L w/ Temp/Saliity Comp. 
        //! Configuration: This value can be set in the sensorconfig file with the key NEOFOX_OXYGEN_UNITS'.
        public O2UnitsType NEOFOX_OXYGEN_UNITS
        {
            // The getter unboxes to O2UnitsType. Values outside the named members are still stored
            // and returned as that enum type.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_OXYGEN_UNITS].objValue = value; }
            get { return (O2UnitsType)Sensor.SettingValue[(int)Parameter.NEOFOX_OXYGEN_UNITS].objValue; }
        }
        //! Baseline phase. Required for phase calculations in Loose Mode
        //! Configuration: This value on the Neofox must be set manually via a serial command.
        public float NEOFOX_BASELINE_PHASE
        {
            // The float cast on the setter does nothing, since value is already float. The getter
            // still needs a boxed float.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_BASELINE_PHASE].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_BASELINE_PHASE].objValue; }
        }
        //! Allows disabling or enabling of the Red LED. 
        //! Default: 0, Leave At Default 
        public EnabledType NEOFOX_DISABLE_RED_LED
        {
            // Entry 139 is between the recovery cycles (138) and the red DAC (140).
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DISABLE_RED_LED].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_DISABLE_RED_LED].objValue; }
        }
        //! Controls the clock speed of the LEDS. 
        //! For most applications, 0 is most appropriate for Tight and Loose modes and 1 is most appropriate for Programme mode. 
        //! 0 = 3MHz = Tight and Loose modes, 1 = 1 MHz = Programme Mode. 
        public ClkSelectionType NEOFOX_LED_CLOCK_RATE
        {
            // The getter unboxes to ClkSelectionType, so the entry must hold that enum or its
            // exact underlying type.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CLOCK_RATE].objValue = value; }
            get { return (ClkSelectionType)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CLOCK_RATE].objValue; }
        }
        //! Divider used to control the ADC clock speed off of the LED’s clock source 
        //! This controls the ADC rate, which affects the read rate and power consumption of the device. 
        //! Leave the parameter to default. 
        //! 0 = Divide by 2 = Programme mode non-LoZS 
        //! 1 = Divide by 4 = Tight Mode 
        //! 2 = Divide by 8 = Loose Mode and Programme mode LoZS 
        //! 3 = Divide by 16 = unknown? Unused in Host programs and firmware? 
        public ClkDividerType NEOFOX_ADC_CLK_DIVIDER
        {
            // The getter unboxes to ClkDividerType. The four divider choices are only as strict as
            // that enum.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_ADC_CLK_DIVIDER].objValue = value; }
            get { return (ClkDividerType)Sensor.SettingValue[(int)Parameter.NEOFOX_ADC_CLK_DIVIDER].objValue; }
        }
        //! LED On Time 
        //! Controls the on time of the LEDs in terms of system clock cycles. With the default setting of zero it is automatically computed based upon the electrical characteristics of the LEDs. 
        //! Default: 0, Leave At Default.    
        public int NEOFOX_LED_ON_TIME
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_ON_TIME].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_ON_TIME].objValue; }
        }
        //! LED Cycle Timing 
        //! Controls the total number of system clocks per LED cycle (e.g. LED on time. LED blanking time, and ADC conversion time. Normally this should be left at the default value of 2^8 = 256. 
        public Power2Type NEOFOX_LED_CYCLE_TIME
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CYCLE_TIME].objValue = value; }
            // The getter casts to Power2Type, so the entry must hold that enum or its exact
            // underlying boxed type. Writing a raw cycle count such as 256 instead of the enum
            // member would store a value the enum may not name.
            get { return (Power2Type)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CYCLE_TIME].objValue; }
        }
        //! Get Only LED Low 
        //! Normally both the peak and low ADC values (each integrated over ½ of interval where each LED is on is used to determine the O2 value. Setting this parameter to 1 will cause the instrument to ignore the peak values and to determine the output only based upon the low ADC level (e.g. only when the LED is off). Leave this parameter at its default value. 
        public EnabledType NEOFOX_GET_ONLY_LED_LO
        {
            // Entry 149 sits next to the APD_DAC_OPTIMAL entry at 150.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_GET_ONLY_LED_LO].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_GET_ONLY_LED_LO].objValue; }
        }
        //! Adjusts the DAC gain for the APD, making it lower or higher producing a resulting higher or lower V_apd voltage. 
        //! Setting of 0 is least, setting of 255 is greatest. For best results we recommend leaving this parameter in its default condition.
        //! Default: 150, Minimum: 0, Maximum: 255, Units: DAC counts (0V - 5V)
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_DAC_APD_GAIN, but is updated dynamically and is not intended to be configured.  
        public int NEOFOX_DAC_APD_GAIN
        {
            // DAC values are stored as plain ints with no 0–255 clamp. For example, 300 would be
            // kept unchanged in entry 141.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_APD_GAIN].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_APD_GAIN].objValue; }
        }
        //! DAC control for Blue LED current source compliance voltage(s). 
        //! Default: 100 Minimum: 0 Maximum: 255, Units: DAC counts (0V - 5V)
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_DAC_LED_CURRENT_BLUE, but is updated dynamically and is not intended to be configured.  
        public int NEOFOX_DAC_LED_CURRENT_BLUE
        {
            // Stored without range checking against the 0–255 DAC counts.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_LED_CURRENT_BLUE].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_LED_CURRENT_BLUE].objValue; }
        }
        //! DAC control for Red LED current source compliance voltage(s). 
        //! Default: 50 Minimum: 0 Maximum: 255, Units: DAC counts (0V - 5V)
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_DAC_LED_CURRENT_RED, but is updated dynamically and is not intended to be configured.  
        public int NEOFOX_DAC_LED_CURRENT_RED
        {
            // Red DAC is at index 140, just before the APD gain at 141. Blue is at 143 and off is
            // at 144.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_LED_CURRENT_RED].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_LED_CURRENT_RED].objValue; }
        }
        //! DAC control for the off state LED current source compliance voltage. 
        //! Default: 100 Minimum: 0 Maximum: 255, Units: DAC counts (0V - 5V)
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_DAC_LED_CURRENT_OFF, but is updated dynamically and is not intended to be configured.  
        public int NEOFOX_DAC_LED_CURRENT_OFF
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_LED_CURRENT_OFF].objValue = value; }
            // Stored without range checking against the 0–255 DAC counts.
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_DAC_LED_CURRENT_OFF].objValue; }
        }
        //! Controls the first stage gain for the Blue LED. This is the actual blue gain factor used. 
        //! Default: 10 Minimum: 1 Maximum: 512
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_BLUE_LED_PGA_GAIN,  
        public ProgGainAmpType NEOFOX_BLUE_LED_PGA_GAIN
        {
            // The PGA gains are enum-typed, so only values expressible as ProgGainAmpType can be
            // assigned through this property.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_BLUE_LED_PGA_GAIN].objValue = value; }
            get { return (ProgGainAmpType)Sensor.SettingValue[(int)Parameter.NEOFOX_BLUE_LED_PGA_GAIN].objValue; }
        }
        //! Controls the first stage gain for the Red LED. This is the actual red gain factor used.
        //! Default: 10 Minimum: 1 Maximum: 512
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_RED_LED_PGA_GAIN,  
        public ProgGainAmpType NEOFOX_RED_LED_PGA_GAIN
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_RED_LED_PGA_GAIN].objValue = value; }
            get { return (ProgGainAmpType)Sensor.SettingValue[(int)Parameter.NEOFOX_RED_LED_PGA_GAIN].objValue; }
        }
        //! Controls the second stage gain for the Blue LED. This gain factor is used internally during COR measurements only. 
        //! Default: 20 Minimum: 1 Maximum: 512
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_BLUE_GAIN_1ST_STAGE,  
        public ProgGainAmpType NEOFOX_BLUE_GAIN_1ST_STAGE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_BLUE_GAIN_1ST_STAGE].objValue = value; }
            // Blue uses index 103 and red uses index 111, so this pair is not adjacent like the
            // PGA pair at 102 and 105. Keep each index tied to its own property when editing.
            get { return (ProgGainAmpType)Sensor.SettingValue[(int)Parameter.NEOFOX_BLUE_GAIN_1ST_STAGE].objValue; }
        }
        //! Controls the second stage gain for the Red LED. This gain factor is used internally during COR measurements only. 
        //! Default: 20 Minimum: 1 Maximum: 512
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_RED_GAIN_1ST_STAGE,  
        public ProgGainAmpType NEOFOX_RED_GAIN_1ST_STAGE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_RED_GAIN_1ST_STAGE].objValue = value; }
            // Index 111 lies between the NEOFOX_SENSOR_AUTOSET entry (110) and the unrelated
            // 118–125 block. Reusing it for another property would make both share one stored
            // value.
            get { return (ProgGainAmpType)Sensor.SettingValue[(int)Parameter.NEOFOX_RED_GAIN_1ST_STAGE].objValue; }
        }
        //! Controls when to select a new gain. Should normally be left at default value 
        //! Default = 20, Minimum =10, Maximum = 120
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_AUTOGAIN_LEVEL,  
        public int NEOFOX_AUTOGAIN_LEVEL
        {
            // Stored without enforcing the 10–120 range.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AUTOGAIN_LEVEL].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_AUTOGAIN_LEVEL].objValue; }
        }
        //! Maximum DAC setting in counts. Limits how large the APD reverse voltage is allowed to be. Default value is highly recommended. 
        //! Default = 255
        public int NEOFOX_APD_DAC_MAX
        {
            // Stored as a plain int. Nothing here keeps other APD DAC values at or below it.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_APD_DAC_MAX].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_APD_DAC_MAX].objValue; }
        }
        //! Achieved DAC setting in counts that results in an actual APD voltage of approximately 145V (the specified APD operating point): This parameter is not used in any of the current instrument firmware. 
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_APD_DAC_145V,  
        //! Default = 105
        public int NEOFOX_APD_DAC_145V
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_APD_DAC_145V].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_APD_DAC_145V].objValue; }
        }
        //! This parameters is not used in any of the current instrument firmware. 
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_APD_DAC_OPTIMAL,  
        public int NEOFOX_APD_DAC_OPTIMAL
        {
            // Entry 150 is out of sequence with the other APD entries at 135 and 136.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_APD_DAC_OPTIMAL].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_APD_DAC_OPTIMAL].objValue; }
        }
        //! Set this parameter to the DAC count value that results in a 1.00V voltage drop across the 15 ohm resistor in series with the LED. It should normally be left at its default value. 
        public int NEOFOX_LED_CURRENT_DAC_MAX
        {
            // Stored as an int at 137. No relation to the LED current DAC values is enforced here.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CURRENT_DAC_MAX].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CURRENT_DAC_MAX].objValue; }
        }
        //! Allows specifying the exact ratio of where the blue LED turns on versus red for dual LED sensors. This is a complex issue and the default value of zero (automatically determined by the host computer) is recommended so please see SDN-Neofox-DAC-Programming-V1.03.doc in the NeoFox Document Library if this setting is to be used. 
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_DUTY_CYCLE_SEC_ON,where this setting configured in seconds need to be converted to LED rotations before sending this command to the Neofox
        public int NEOFOX_DUTY_CYCLE_SEC_ON
        {
            // The value is stored as a plain int with no unit conversion. Any seconds-to-rotations
            // conversion must happen before assignment.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_ON].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_ON].objValue; }
        }
        //! Allows specifying the exact ratio of where the blue LED turns off versus red for dual LED sensors. This is a complex issue. Consult SDN-Neofox-DAC-Programming-V1.03.doc in the NeoFox Document Library for instructions on how to use this setting 
        //! Configuration:  This value can be read from the sensorconfig file with the key NEOFOX_DUTY_CYCLE_SEC_OFF, where this setting configured in seconds need to be converted to LED rotations before sending this command to the Neofox
        public int NEOFOX_DUTY_CYCLE_SEC_OFF
        {
            // Same storage as the ON setting at 118. No conversion or range check happens here.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_DUTY_CYCLE_SEC_OFF].objValue; }
        }
        //! Sequence the LEDs IR -> RED -> BLUE 
        public EnabledType NEOFOX_LED_SEQUENCE_ON
        {
            // The getter unboxes to EnabledType, as do the other on/off flags.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_SEQUENCE_ON].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_SEQUENCE_ON].objValue; }
        }
        //! Controls how the LEDs are turned on and off 
        public LedControlType NEOFOX_LED_CONTROL
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CONTROL].objValue = value; }
            // The getter unboxes entry 121 to LedControlType.
            get { return (LedControlType)Sensor.SettingValue[(int)Parameter.NEOFOX_LED_CONTROL].objValue; }
        }
        //! Asserts the FPGA reset signal to disable the device and force a configuration reset. 
        //! This is primarily used within the firmware. 
        //! Configuration: Don't set this key unless you want to crash the NeoFox.
        public EnabledType NEOFOX_FPGA_RESTART
        {
            // Assigning this only changes table entry 132. Nothing in this property itself sends
            // anything.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_FPGA_RESTART].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_FPGA_RESTART].objValue; }
        }
        //! This setting is deprecated and not functional. 
        //! Configuration: This value can be set in the sensorconfig file with the key NEOFOX_FPGA_RESET'.
        public int NEOFOX_FPGA_RESET
        {
            // Held as an int at 104, separate from the EnabledType restart flag at 132.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_FPGA_RESET].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_FPGA_RESET].objValue; }
        }
        //! Allows the instrument to continuously adjust the APD voltage during operation. APD_DAC_MIN  (Not Used), APD_DAC_MAX 
        public EnabledType NEOFOX_AUTOGAIN_ENABLE
        {
            // Entry 101 is an EnabledType flag. The limits it mentions live at 135 and are not
            // read here.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AUTOGAIN_ENABLE].objValue = value; }
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_AUTOGAIN_ENABLE].objValue; }
        }
        //! Default = 255 Setting to 0 disables APD voltage control Setting to 1 allows instrument to adjust APD voltage based upon temperature Other Settings unused 
        public SensorAutoSet NEOFOX_SENSOR_AUTOSET
        {
            // The getter unboxes to SensorAutoSet, so the entry must hold that enum or its exact
            // underlying type.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_SENSOR_AUTOSET].objValue = value; }
            get { return (SensorAutoSet)Sensor.SettingValue[(int)Parameter.NEOFOX_SENSOR_AUTOSET].objValue; }
        }
        //! Contains notes about device calibration.
        //! Default: Empty String
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_NOTES,  
        public string NEOFOX_CAL_NOTES
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_NOTES].objValue = value; }
            // Unlike the numeric properties, a null stored here reads back as null instead of
            // throwing.
            get { return (string)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_NOTES].objValue; }
        }
        //! Contains the serial number of the calibrated device.
        //! Default: Empty String
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_SERIAL_NUMBER,  
        public string NEOFOX_CAL_SERIAL_NUMBER
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_SERIAL_NUMBER].objValue = value; }
            // A null serial number reads back as null.
            get { return (string)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_SERIAL_NUMBER].objValue; }
        }
        //! Contains the date on which the device was calibrated.
        //! Default: Date of calibration
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_DATE,  
        public string NEOFOX_CAL_DATE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_DATE].objValue = value; }
            // The date is kept as a string, so no date parsing or validation happens here.
            get { return (string)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_DATE].objValue; }
        }
        //! Reports the name of the sensor; set this to sensor name
        public string NEOFOX_NAME
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_NAME].objValue = value; }
            // Index 1 holds the name and index 0 the ID. The two string properties sit next to
            // each other in the table, so a slip between them swaps identity fields without any
            // error.
            get { return (string)Sensor.SettingValue[(int)Parameter.NEOFOX_NAME].objValue; }
        }
        //! Reports the firmware ID of the sensor; to set this see NEOFOX_NAME
        public string NEOFOX_ID
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_ID].objValue = value; }
            // A string cast of a null entry returns null rather than throwing. Callers of
            // NEOFOX_ID and the other string properties must handle null as well as empty.
            get { return (string)Sensor.SettingValue[(int)Parameter.NEOFOX_ID].objValue; }
        }
        //! Calibration Sensor Type. 
        //! 0 = Other, 
        //! 1 = Partial Pressure, 
        //! 2 = Liquid. 
        //! The partial pressure sensor requires temperature and pressure calibration data, while the liquid phase sensor only needs temperature data (temperature is read from the instrument’s internal thermistor). This parameter is not used or displayed in Sensor Explorer, but is used in the Neofox. 
        public CalSensor NEOFOX_CAL_SENSOR_TYPE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_SENSOR_TYPE].objValue = value; }
            // The getter unboxes entry 162 to CalSensor.
            get { return (CalSensor)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_SENSOR_TYPE].objValue; }
        }
        //! Temperature Source 
        //! 0 = Thermistor in Instrument Board Sensor 
        //! 1 = Temperature Input in Calibration Page 
        //! This parameter is not used or displayed in Sensor Explorer, but is used in the Neofox. 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_TEMP_SOURCE,  
        public TemperatureSrc NEOFOX_CAL_TEMP_SOURCE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_TEMP_SOURCE].objValue = value; }
            // The getter unboxes entry 165 to TemperatureSrc.
            get { return (TemperatureSrc)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_TEMP_SOURCE].objValue; }
        }
        //! Two Point Calibration Tau_0_sec (Zero oxygen value)
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_2PT_TAU_0,  
        public float NEOFOX_CAL_2PT_TAU_0
        {
            // Two-point entries run 170–175 in the order tau0, tau1, O2_0, O2_1, slope, offset.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_TAU_0].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_TAU_0].objValue; }
        }
        //! Two Point Calibration Tau_1_sec (Known oxygen value)
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_2PT_TAU_1,  
        public float NEOFOX_CAL_2PT_TAU_1
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_TAU_1].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_TAU_1].objValue; }
        }
        //! Two Point Calibration O2_0_mbar (asked during calibration)
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_2PT_O2_0,  
        public float NEOFOX_CAL_2PT_O2_0
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_O2_0].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_O2_0].objValue; }
        }
        //! Two Point Calibration O2_1_mbar (asked during calibration)
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_2PT_O2_1,  
        public float NEOFOX_CAL_2PT_O2_1
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_O2_1].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_O2_1].objValue; }
        }
        //! Two Point Calibration calculated Slope (@20ºC, 103 mbar, @one atm)
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_2PT_SLOPE,  
        public float NEOFOX_CAL_2PT_SLOPE
        {
            // Stored as given. Nothing here recomputes the slope from the tau and O2 entries at
            // 170–173.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_SLOPE].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_SLOPE].objValue; }
        }
        //! Two Point Calibration calculated Offset (@20ºC, 103 mbar, @one atm)
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_2PT_OFFSET,  
        public float NEOFOX_CAL_2PT_OFFSET
        {
            // Stored as given. Nothing here recomputes the offset from the measured points.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_OFFSET].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_2PT_OFFSET].objValue; }
        }
        //! Calibration Method 
        //! 0 = One Point, 
        //! 1 = Two Point, 
        //! 2 = Multi-Point Linear, 
        //! 3 = Multi-Point Curve. 
        //! The only modes currently supported are the One Point, Two Point, and Multi-Point Curve.
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_METHOD,  
        public CalMethod NEOFOX_CAL_METHOD
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_METHOD].objValue = value; }
            // The getter unboxes entry 163 to CalMethod. Any member can be stored, including
            // methods the comment calls unsupported.
            get { return (CalMethod)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_METHOD].objValue; }
        }
        //! Calibration default temperature. If the temperature source is set to thermistor, the sensor’s thermistor temperature is displayed. Otherwise, the temperature set in this field is displayed.
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_DEFAULT_TEMP,  
        public float NEOFOX_CAL_DEFAULT_TEMP
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_DEFAULT_TEMP].objValue = value; }
            // Stored at 164, between the method (163) and the temperature source (165).
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_DEFAULT_TEMP].objValue; }
        }
        //! One-point calibration tau measurement.
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_1PT_TAU,  
        public float NEOFOX_CAL_1PT_TAU
        {
            // One-point entries run 186–189 as tau, O2, temperature and the calculate flag.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_TAU].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_TAU].objValue; }
        }
        //! One-point calibration measured oxygen level. 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_1PT_O2,  
        public float NEOFOX_CAL_1PT_O2
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_O2].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_O2].objValue; }
        }
        //! One-point calibration measured sensor temperature.
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_1PT_TEMPERATURE,  
        public float NEOFOX_CAL_1PT_TEMPERATURE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_TEMPERATURE].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_TEMPERATURE].objValue; }
        }
        //! Calculate slope and offset based on single point calibration. 
        //! '1' (default) to calculate based on  
        //! '0' to bypass the slope and offset calculations. 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_1PT_CALCULATE,  
        public int NEOFOX_CAL_1PT_CALCULATE
        {
            // Typed int rather than EnabledType, so any integer is stored, not only 0 or 1.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_CALCULATE].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_1PT_CALCULATE].objValue; }
        }
        //! Multi-Point Calibration coefficient A0 for AIR 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_A0,  
        public float NEOFOX_CAL_MULTI_A0
        {
            // Multi-point coefficients occupy 200–211 in the order A0–A2, B0–B2, C0–C2, T0–T2. An
            // off-by-one index would shift a whole group.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_A0].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_A0].objValue; }
        }
        //! Multi-Point Calibration coefficient A1 for AIR 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_A1,  
        public float NEOFOX_CAL_MULTI_A1
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_A1].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_A1].objValue; }
        }
        //! Multi-Point Calibration coefficient A2 for AIR 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_A2,  
        public float NEOFOX_CAL_MULTI_A2
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_A2].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_A2].objValue; }
        }
        //! Multi-Point Calibration coefficient B0 for N2 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_B0,  
        public float NEOFOX_CAL_MULTI_B0
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_B0].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_B0].objValue; }
        }
        //! Multi-Point Calibration coefficient B1 for N2 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_B1,  
        public float NEOFOX_CAL_MULTI_B1
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_B1].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_B1].objValue; }
        }
        //! Multi-Point Calibration coefficient B2 for N2 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_B2,  
        public float NEOFOX_CAL_MULTI_B2
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_B2].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_B2].objValue; }
        }
        //! Multi-Point Calibration coefficient C0 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_C0,  
        public float NEOFOX_CAL_MULTI_C0
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_C0].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_C0].objValue; }
        }
        //! Multi-Point Calibration coefficient C1 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_C1,  
        public float NEOFOX_CAL_MULTI_C1
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_C1].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_C1].objValue; }
        }
        //! Multi-Point Calibration coefficient C2 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_C2,  
        public float NEOFOX_CAL_MULTI_C2
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_C2].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_C2].objValue; }
        }
        //! Multi-Point Calibration coefficient T0 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_T0,  
        public float NEOFOX_CAL_MULTI_T0
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_T0].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_T0].objValue; }
        }
        //! Multi-Point Calibration coefficient T1 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_T1,  
        public float NEOFOX_CAL_MULTI_T1
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_T1].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_T1].objValue; }
        }
        //! Multi-Point Calibration coefficient T2 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_CAL_MULTI_T2,  
        public float NEOFOX_CAL_MULTI_T2
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_T2].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_CAL_MULTI_T2].objValue; }
        }
        //! Write Polynomial Coefficients 
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_WRITE_JAZ,  
        public EnabledType NEOFOX_WRITE_JAZ
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_WRITE_JAZ].objValue = value; }
            // Entry 94 is an EnabledType flag next to the flash flags at 92 and 93.
            get { return (EnabledType)Sensor.SettingValue[(int)Parameter.NEOFOX_WRITE_JAZ].objValue; }
        }
        //! Starts the firmware update process in the Neofox device
        public int NEOFOX_UPDATE_FIRMWARE
        {
            // Typed int, so any integer is stored. Assigning only updates entry 220 in this
            // property.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_UPDATE_FIRMWARE].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.NEOFOX_UPDATE_FIRMWARE].objValue; }
        }
        public AoutSrcType NEOFOX_AOUT_VOLTAGE_SOURCE
        {
            // The AOUT source entries are 212 (voltage) and 213 (current). The bounds follow as
            // 214/215 for voltage and 216/217 for current, so the source and bound indices are not
            // grouped per output.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_VOLTAGE_SOURCE].objValue = value; }
            get { return (AoutSrcType)Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_VOLTAGE_SOURCE].objValue; }
        }
        public float NEOFOX_AOUT_VOLTAGE_LBOUND
        {
            // Voltage lower bound is stored at 214 and upper bound at 215. Nothing here checks
            // that the lower value stays below the upper one.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_VOLTAGE_LBOUND].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_VOLTAGE_LBOUND].objValue; }
        }
        public float NEOFOX_AOUT_VOLTAGE_UBOUND
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_VOLTAGE_UBOUND].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_VOLTAGE_UBOUND].objValue; }
        }
        public AoutSrcType NEOFOX_AOUT_CURRENT_SOURCE
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_CURRENT_SOURCE].objValue = value; }
            get { return (AoutSrcType)Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_CURRENT_SOURCE].objValue; }
        }
        public float NEOFOX_AOUT_CURRENT_LBOUND
        {
            // Current lower bound is stored at 216 and upper at 217. As with the voltage pair,
            // ordering between the two is not enforced.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_CURRENT_LBOUND].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_CURRENT_LBOUND].objValue; }
        }
        public float NEOFOX_AOUT_CURRENT_UBOUND
        {
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_CURRENT_UBOUND].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_AOUT_CURRENT_UBOUND].objValue; }
        }
        //! For Commissioning Mode.
        //! Configuration:  This value can be set in the sensorconfig file with the key NEOFOX_SALINITY_CORRECTION,  
        public float NEOFOX_SALINITY_CORRECTION
        {
            // Stored as a float at 218, just after the AOUT bounds at 214–217.
            set { Sensor.SettingValue[(int)Parameter.NEOFOX_SALINITY_CORRECTION].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.NEOFOX_SALINITY_CORRECTION].objValue; }
        }

        // Note that we don't expose all of the APD/LED parameters. These are operational settings that should be checked on a routine basis and not changed by the users.

        // Oxygen setting limits. These are used to determine when to start taking O2 measurements so that they are more accurate. 

        //! Oxygen setting limits. 
        //! 0 = Oxygen in percent and 1 = Oxygen in milligrams per liter (changing this setting may not be needed) 
        //! When the oxygen is above the high setting in percent or below the low setting in percent the sensor remains idle until the oxygen comes into the valid range. 
        //! Configuration:  This value can be set in the sensorconfig file with the key HOST_LIMIT_SIGNAL_LO',
        public int HOST_LIMIT_SIGNAL_LO
        {
            // The setter's int cast does nothing, since value is already int.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_LO].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_LO].objValue; }
        }
        //! Configuration:  This value can be set in the sensorconfig file with the key HOST_LIMIT_SIGNAL_HI',
        public int HOST_LIMIT_SIGNAL_HI
        {
            // Nothing here keeps HOST_LIMIT_SIGNAL_LO at or below this value.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_HI].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_HI].objValue; }
        }
        //! Configuration:  This value can be set in the sensorconfig file with the key HOST_LIMIT_SIGNAL_AMPL_LO',
        public int HOST_LIMIT_SIGNAL_AMPL_LO
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_AMPL_LO].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_AMPL_LO].objValue; }
        }
        public int HOST_LIMIT_SIGNAL_AMPL_HI
        {
            // Amplitude limits use 252 and 253. No ordering between them is checked.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_AMPL_HI].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_AMPL_HI].objValue; }
        }
        public float HOST_LIMIT_SIGNAL_QUALITY
        {
            // Stored as a float at 254, between the int signal limits and the float tau limits.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_QUALITY].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_SIGNAL_QUALITY].objValue; }
        }
        public float HOST_LIMIT_TAU_LO
        {
            // Entries 255–260 hold lo/hi pairs for tau, O2 and temperature. Each lo index is
            // immediately before its hi index.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_LO].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_LO].objValue; }
        }
        public float HOST_LIMIT_TAU_HI
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_HI].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_HI].objValue; }
        }
        public float HOST_LIMIT_O2_LO
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_O2_LO].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_O2_LO].objValue; }
        }
        public float HOST_LIMIT_O2_HI
        {
            // No check keeps HOST_LIMIT_O2_LO below this value.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_O2_HI].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_O2_HI].objValue; }
        }
        public float HOST_LIMIT_TEMP_LO
        {
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TEMP_LO].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TEMP_LO].objValue; }
        }
        public float HOST_LIMIT_TEMP_HI
        {
            // No check keeps HOST_LIMIT_TEMP_LO below this value.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TEMP_HI].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TEMP_HI].objValue; }
        }
        public int HOST_LIMIT_TAU_STABLE_SEC
        {
            // Stored as an int at 261, unlike the float stability value at 262.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_STABLE_SEC].objValue = value; }
            get { return (int)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_STABLE_SEC].objValue; }
        }
        public float HOST_LIMIT_TAU_STABLE_VAL
        {
            // Float stability threshold at 262, paired with the int duration at 261.
            set { Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_STABLE_VAL].objValue = value; }
            get { return (float)Sensor.SettingValue[(int)Parameter.HOST_LIMIT_TAU_STABLE_VAL].objValue; }
        }
    }
}
