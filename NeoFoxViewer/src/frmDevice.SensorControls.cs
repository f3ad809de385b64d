/*
 * Event handlers and helpers of the device form that turn gauge drags, buttons and combo choices
 * into device parameter writes through ChartSupport.DevInterface, and that choose which chart
 * series and dock panes are shown. Sensor type and gain mode each have two paths: click and combo
 * handlers call SetupSensor or SetupAutoGain with SendCommand true and then sync buttons and
 * combos, while CheckSensorSetup, CheckGainSetup, CheckDutyCycle and CheckLedCycleTime take values
 * read back from the device and only update the UI. Timestamps stored when a command is sent
 * (AutoGainEnableSetTime, SetTimeDutyCycle) let the readback checks skip updates for a short time
 * afterwards. The decay chart view is shaped by the shared DecayDisplayZoom percentage, which
 * SetPositionInvFFT clamps and turns into a point count.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Annotation;
using Dundas.Gauges.WinControl;
using System.Xml.XPath;
using System.Xml.Xsl;

using static NeoFoxViewer.DeviceInterface;

namespace NeoFoxViewer
{
	public partial class frmDevice : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shared handler for several gauges; the gauge is chosen by e.SenderName, and a name
        /// matching no case does nothing.
        /// </summary>
        private void gaugeAPD_HV_PointerPositionChange(object sender, PointerPositionChangeArg e)
        {
            int val;
            int v;
            double gain;
            switch (e.SenderName)
            {
                case "APD":
                    // SetTimeAPD ends up five thousand minutes past now, while the other set-time
                    // fields below get the plain current time.
                    SetTimeAPD = System.DateTime.Now;
                    SetTimeAPD = SetTimeAPD.AddMinutes(5000);
                    // The gauge value is truncated to int and raised to at least 1 before being
                    // sent negated; for example 0.4 becomes 0, is clamped to 1 and is sent as -1.
                    v = (int)e.Value;
                    if (v <= 0)
                    {
                        v = 1;
                    }
                    ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_DAC_APD_GAIN, -v);
                    break;
                case "BlueGain":
                    SetTimeBlueGain = System.DateTime.Now;
                    // GetValueDAC maps the pointer position onto the blue gain range; a result of
                    // int.MaxValue is treated as no usable value and nothing is sent.
                    val = DeviceInterface.GetValueDAC(ref ChartSupport.DevInterface.RangeDAC_GainBlue, (int)e.Value);
                    if (val != int.MaxValue)
                    {
                        // Writes only when the mapped step differs from the gain the interface
                        // already holds, so dragging within one step does not resend the same
                        // value.
                        if (val != (int)ChartSupport.DevInterface.NEOFOX_BLUE_LED_PGA_GAIN)
                        {
                            // The display is refreshed only when SetParameterValue reports
                            // success, with the gain level looked up from the same enum value that
                            // was sent.
                            if (ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_BLUE_LED_PGA_GAIN, (ProgGainAmpType)val) == true)
                            {
                                gain = ChartSupport.DevInterface.GetPgaGainLevel((ProgGainAmpType)val);

                                SetGainDisplay(val, gain, ref gaugeBlueGainPGA, SetTimeBlueGain);
                            }
                        }
                    }
                    break;
                case "RedGain":
                    SetTimeRedGain = DateTime.Now;
                    // Same steps as the blue case, using the red range and red gain parameter.
                    val = DeviceInterface.GetValueDAC(ref ChartSupport.DevInterface.RangeDAC_GainRed, (int)e.Value);
                    if (val != int.MaxValue)
                    {
                        if (val != (int)ChartSupport.DevInterface.NEOFOX_RED_LED_PGA_GAIN)
                        {
                            if (ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_RED_LED_PGA_GAIN, (ProgGainAmpType)val) == true)
                            {
                                gain =  ChartSupport.DevInterface.GetPgaGainLevel((ProgGainAmpType)val);
                                SetGainDisplay(val, gain, ref gaugeRedGainPGA, SetTimeRedGain); 
                            }
                        }
                    }
                    break;
                case "RedLED":
                    SetTimeRed = DateTime.Now;

                    // LED current is sent as the negated, truncated gauge value with no lower
                    // clamp, unlike the APD case; the current display is then refreshed.
                    ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_DAC_LED_CURRENT_RED, -(int)e.Value);
                    SetLedCurrentValueDisplay();

                    break;
                case "BlueLED":
                    SetTimeBlue = DateTime.Now;
                    ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_DAC_LED_CURRENT_BLUE, -(int)e.Value);
                    SetLedCurrentValueDisplay();
                    break;
            }

        }

        private void butLedRateUp_Click(object sender, System.EventArgs e)
        {
            // The up button passes false and the down button passes true to UpdateLedCycleRate.
            ChartSupport.DevInterface.UpdateLedCycleRate(false);
        }

        private void butLedRateDown_Click(object sender, System.EventArgs e)
        {
            ChartSupport.DevInterface.UpdateLedCycleRate(true);
        }

        private void frmDevice_Shown(object sender, System.EventArgs e)
        {
        }

        private void optionLEDsensor_ValueChanged(object sender, System.EventArgs e)
        {
            // Series 0 is the blue trace and series 1 the red one; with fewer than two series the
            // method returns before indexing them.
            int select = (int)optionLEDsensor.Value;
            if (chartWAVE.Series.Count <= 1)
            {
                return;
            }
            // Red is recoloured pink each time it is shown; a value outside 0 to 2 leaves the
            // visibility unchanged.
            switch (select)
            {
                case 0:		// blue
                    chartWAVE.Series[0].Visible = true;
                    chartWAVE.Series[1].Visible = false;
                    break;
                case 1:		// red
                    chartWAVE.Series[0].Visible = false;
                    chartWAVE.Series[1].Visible = true;
                    chartWAVE.Series[1].Color = System.Drawing.Color.Pink;
                    break;
                case 2:		// blue-red
                    chartWAVE.Series[0].Visible = true;
                    chartWAVE.Series[1].Visible = true;
                    chartWAVE.Series[1].Color = System.Drawing.Color.Pink;
                    break;
            }
        }

        /// <summary>
        /// Sets the visibility of the four decay chart series for a combo index (the chart needs at
        /// least four series) and then syncs decayCombo to that index. Setting SelectedIndex raises
        /// decayCombo_SelectedIndexChanged, which calls back in here; the inequality check at the
        /// end makes that second call stop without setting the index again. Index 4 shows series 0,
        /// 2 and 3 and recolours them, and any index above 4 changes no series.
        /// </summary>
        private void SetupOptionLedDecay(int Led)
        {
            switch (Led)
            {
                case 0: // blue
                    chartINVFFT.Series[0].Visible = true;
                    chartINVFFT.Series[1].Visible = false;
                    chartINVFFT.Series[2].Visible = false;
                    chartINVFFT.Series[3].Visible = false;
                    break;
                case 1:		// red
                    chartINVFFT.Series[0].Visible = false;
                    chartINVFFT.Series[1].Visible = true;
                    chartINVFFT.Series[2].Visible = false;
                    chartINVFFT.Series[3].Visible = false;
                    break;
                case 2:		// blue-red
                    chartINVFFT.Series[0].Visible = true;
                    chartINVFFT.Series[1].Visible = true;
                    chartINVFFT.Series[2].Visible = false;
                    chartINVFFT.Series[3].Visible = false;
                    break;
                case 3:		// blue-red-phase
                    chartINVFFT.Series[0].Visible = true;
                    chartINVFFT.Series[1].Visible = true;
                    chartINVFFT.Series[2].Visible = true;
                    chartINVFFT.Series[3].Visible = false;
                    break;
                case 4:
                    chartINVFFT.Series[0].Visible = true;
                    chartINVFFT.Series[1].Visible = false;
                    chartINVFFT.Series[2].Visible = true;
                    chartINVFFT.Series[3].Visible = true;
                    // Color.FromArgb(int) with a six-digit value yields alpha 0, so the outer
                    // FromArgb(255, ...) makes the colour fully opaque.
                    chartINVFFT.Series[0].Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0x3092C9));
                    chartINVFFT.Series[2].Color = System.Drawing.Color.Thistle;
                    chartINVFFT.Series[3].Color = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(0xF1F1F2));
                    break;
            }
            if (decayCombo.SelectedIndex != Led)
            {
                decayCombo.SelectedIndex = Led;
            }
        }
        private void optionFFT_ValueChanged(object sender, System.EventArgs e)
        {
            int select;
            select = (int)optionFFT.Value;
            // Option 0 shows only the blue FFT chart and option 1 only the red one; other values
            // leave both charts as they are.
            switch (select)
            {
                case 0:
                    chartRedFFT.Visible = false;
                    chartBlueFFT.Visible = true;
                    break;
                case 1:
                    chartRedFFT.Visible = true;
                    chartBlueFFT.Visible = false;
                    break;
            }
        }

        private void butPlusFFT_Click(object sender, System.EventArgs e)
        {
            // Picks the smallest FFTWidth member strictly above the current FFTZoom; if the
            // members were 100, 200 and 400 and FFTZoom were 200, iMatch ends as 400.
            int iMatch = int.MaxValue;
            foreach (int zoom in Enum.GetValues(typeof(FFTGraphClass.FFTWidth)))
            {
                if (zoom > FFTZoom && zoom < iMatch)
                    iMatch = zoom;
            }
            // No larger member exists, so the zoom is already at its widest and nothing changes.
            if (iMatch == int.MaxValue)
                return;
            FFTZoom = iMatch;
            // Both graphs get the same width so the blue and red FFT views stay in step.
            FFTGraphBlue.UpdateFFTWidth(FFTZoom);
            FFTGraphRed.UpdateFFTWidth(FFTZoom);

        }

        private void butMinusFFT_Click(object sender, System.EventArgs e)
        {
            // Mirror of the plus button: takes the largest member strictly below FFTZoom and
            // returns at the narrowest member.
            int iMatch = int.MinValue;
            foreach (int zoom in Enum.GetValues(typeof(FFTGraphClass.FFTWidth)))
            {
                if (zoom < FFTZoom && zoom > iMatch)
                    iMatch = zoom;
            }
            if (iMatch == int.MinValue)
                return;
            FFTZoom = iMatch;
            FFTGraphBlue.UpdateFFTWidth(FFTZoom);
            FFTGraphRed.UpdateFFTWidth(FFTZoom);

        }


        /// <summary>
        /// Makes the LED cycle counts match the raw or averaged option, using the difference
        /// between averaging cycles and recovery cycles as the marker: a difference of 2 means
        /// averaged mode. Raw mode (0) with that difference asks the interface to recompute the
        /// averaging rate; averaged mode without it sets recovery to averaging minus 2, so
        /// averaging 10 with recovery 3 writes recovery 8.
        /// </summary>
        public void SetupRawOrAveraged()
        {
            int option = (int)optionRaw.Value;
            int numberCycles = ChartSupport.DevInterface.NEOFOX_LED_AVG_CYCLES;
            int recoveryCycles = ChartSupport.DevInterface.NEOFOX_LED_RECOVERY_CYCLES;
            if (option == 0) // raw
            {
                if (numberCycles - recoveryCycles == 2)
                {
                    ChartSupport.DevInterface.RecomputeAveragingRateFor10Hz();
                }
            }
            else
            {
                if (numberCycles - recoveryCycles != 2)
                {
                    ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_LED_RECOVERY_CYCLES, numberCycles - 2);
                }
            }
        }

        private void optionRaw_ValueChanged(object sender, System.EventArgs e)
        {
            SetupRawOrAveraged();
        }

        private void decayCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetupOptionLedDecay(decayCombo.SelectedIndex);
        }
        private void checkShowPhase_CheckedChanged(object sender, System.EventArgs e)
        {
            // The chained assignment gives ShowLine and ShowText of the first two custom grid
            // lines the same value as DecayShowPhase.
            DecayShowPhase = checkShowPhase.Checked;
            this.chartINVFFT.AxisX.CustomGridLines[0].ShowLine =
                this.chartINVFFT.AxisX.CustomGridLines[0].ShowText = DecayShowPhase;

            this.chartINVFFT.AxisX.CustomGridLines[1].ShowLine =
            this.chartINVFFT.AxisX.CustomGridLines[1].ShowText = DecayShowPhase;

        }

        private void checkLogView_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkLogView.Checked)
            {
                // Checked puts the decay chart's Y axis on a base-10 log scale; unchecked writes
                // 0.
                chartINVFFT.AxisY.LogBase = 10;
            }
            else
            {
                chartINVFFT.AxisY.LogBase = 0;
            }
        }

        /// <summary>
        /// True only when both the current graph position and the point count equal the requested
        /// ones.
        /// </summary>
        public bool CheckPositionInvFFT(int pos, int size)
        {

            if (DevChartInvFFT.ChartTime.GraphPosition != pos)
                return false;
            if (DevChartInvFFT.ChartTime.GraphSizeDataPoints != size)
                return false;
            return true;

        }

        /// <summary>
        /// Works out the decay chart window and applies it only when it differs from the current
        /// one or Force is set. Zero or negative arguments fall back to starting at the LED on-time
        /// and spanning the rest of the cycle: cycle time 1000 and on-time 200 give position 200
        /// and 800 points, and a zoom of 50 trims that to 400.
        /// </summary>
        public void SetPositionInvFFT(int pos, int numPoints, bool Force)
        {
            int posToUse = 0;
            int numPointsToUse = 0;
            // show all the data
            int cycleOnTime = ChartSupport.DevInterface.NEOFOX_LED_ON_TIME;
            int cycleTime = (int)(ChartSupport.DevInterface.NEOFOX_LED_CYCLE_TIME);

            if (numPoints > 0)
                numPointsToUse = numPoints;
            else
                numPointsToUse = cycleTime - cycleOnTime;
            if (pos > 0)
                posToUse = pos;
            else
                posToUse = cycleOnTime;

            // DecayDisplayZoom is a percentage kept between 5 and 250; the zoom buttons rely on
            // this clamp, as they change it without bounds.
            if (DecayDisplayZoom > 250)
                DecayDisplayZoom = 250;
            if (DecayDisplayZoom < 5)
                DecayDisplayZoom = 5;

            numPointsToUse = (int)(((double)numPointsToUse) * DecayDisplayZoom / 100);
            // make even number of points
            numPointsToUse = numPointsToUse & 0xFFFE;

            if (Force || !CheckPositionInvFFT(posToUse, numPointsToUse))
            {
                // The axis is set up again before the new position and size are stored in
                // DevChartInvFFT.
                DevChartInvFFT.SetupAxisX(ref DevChartInvFFT.ChartTime, 0);
                DevChartInvFFT.NewGraphPosition = posToUse;
                DevChartInvFFT.NewGraphSizeDataPoints = numPointsToUse;
            }
        }

        private void butZoomMinusDecay_Click(object sender, System.EventArgs e)
        {
            // Raises the zoom percentage by half, so more points are shown (100 becomes 150);
            // Force redraws even when the window looks unchanged.
            DecayDisplayZoom += DecayDisplayZoom / 2;
            SetPositionInvFFT(-1, -1, true);

        }

        private void butZoomPlusDecay_Click(object sender, System.EventArgs e)
        {
            // Cuts the zoom percentage by about a third, so fewer points are shown; about 100
            // becomes about 67.
            DecayDisplayZoom -= DecayDisplayZoom / 3;
            SetPositionInvFFT(-1, -1, true);
        }

        private void checkHiLo_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checked shows the high and the low parts of the waveform, so it turns low-only off.
            if (checkHiLo.Checked == true)
            {
                ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_GET_ONLY_LED_LO, EnabledType.Disabled);

            }
            else
            {

                ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_GET_ONLY_LED_LO, EnabledType.Enabled);
            }
            // After the low-only change, the cycle counts are checked again, but only in averaged
            // mode.
            if ((int)optionRaw.Value != 0)  // not raw
            {
                SetupRawOrAveraged();
            }


        }


        /// <summary>
        /// Takes the sensor type read from the device and mirrors it in the UI without sending it
        /// back (SendCommand false). It returns at once when nothing changed. Combo values 0, 1 and
        /// 2 match the three sensor buttons; any other type is stored as CUSTOM and the button
        /// highlight is left as it was.
        /// </summary>
        private void CheckSensorSetup(SensorAutoSet NewActiveSensor)
        {
            if (NewActiveSensor == this.ActiveSensor)
                return;
            switch (NewActiveSensor)
            {
                case SensorAutoSet.FOXY:
                    SetupSensor(NewActiveSensor, false);
                    HighlightActiveSensorButton(ref butFoxy);
                    this.ultraComboEditorSensorType.Value = 0;
                    break;
                case SensorAutoSet.HIOXY:
                    SetupSensor(NewActiveSensor, false);
                    HighlightActiveSensorButton(ref butHioxy);
                    this.ultraComboEditorSensorType.Value = 1;
                    break;
                case SensorAutoSet.FOSPOR:
                    SetupSensor(NewActiveSensor, false);
                    HighlightActiveSensorButton(ref butFospor);
                    this.ultraComboEditorSensorType.Value = 2;
                    break;
                default:
                    SetupSensor(SensorAutoSet.CUSTOM, false);
                    break;
            }




        }


        private void setButtonHighlightState(ref UltraButton button, bool highlighted)
        {
            if (highlighted == true)
            {
                // Active buttons get an orange-to-goldenrod gradient; inactive ones get one flat
                // dark grey in both colour slots.
                button.Appearance.BackColor = System.Drawing.Color.Orange;
                button.Appearance.BackColor2 = System.Drawing.Color.DarkGoldenrod;
            }
            else
            {
                button.Appearance.BackColor = System.Drawing.Color.FromArgb(0x41, 0x40, 0x40);
                button.Appearance.BackColor2 = System.Drawing.Color.FromArgb(0x41, 0x40, 0x40);
            }
        }

        private void HighlightActiveGainButton(ref UltraButton theActiveButton)
        {
            // Buttons are matched by reference; a button other than these two changes no
            // highlight.
            if (theActiveButton == butAutomatic)
            {
                this.setButtonHighlightState(ref this.butAutomatic, true);
                this.setButtonHighlightState(ref this.butManual, false);
            }
            else if (theActiveButton == butManual)
            {
                this.setButtonHighlightState(ref this.butAutomatic, false);
                this.setButtonHighlightState(ref this.butManual, true);
            }
        }

        private void HighlightActiveSensorButton(ref UltraButton theActiveButton)
        {
            // Only one of the three sensor buttons ends up highlighted; an unknown button leaves
            // all three unchanged.
            if (theActiveButton == butFoxy)
            {
                this.setButtonHighlightState(ref this.butFoxy, true);
                this.setButtonHighlightState(ref this.butHioxy, false);
                this.setButtonHighlightState(ref this.butFospor, false);
            }
            else if (theActiveButton == butHioxy)
            {
                this.setButtonHighlightState(ref this.butFoxy, false);
                this.setButtonHighlightState(ref this.butHioxy, true);
                this.setButtonHighlightState(ref this.butFospor, false);
            }
            else if (theActiveButton == butFospor)
            {
                this.setButtonHighlightState(ref this.butFoxy, false);
                this.setButtonHighlightState(ref this.butHioxy, false);
                this.setButtonHighlightState(ref this.butFospor, true);
            }

        }


        private void SetupSensor(SensorAutoSet SensorType, bool SendCommand)
        {
            // ActiveSensor is updated in every case, so the readback check in CheckSensorSetup
            // sees the new type even when no command is sent.
            this.ActiveSensor = SensorType;
            if (SendCommand)
            {
                ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_SENSOR_AUTOSET, this.ActiveSensor);
            }
        }

        private void butFoxy_Click(object sender, System.EventArgs e)
        {
            // User choice: send the sensor type to the device, then sync the button highlight and
            // the combo to it.
            this.SetupSensor(SensorAutoSet.FOXY, true);
            HighlightActiveSensorButton(ref butFoxy);
            this.ultraComboEditorSensorType.Value = 0;

        }

        private void butHioxy_Click(object sender, System.EventArgs e)
        {
            this.SetupSensor(SensorAutoSet.HIOXY, true);
            HighlightActiveSensorButton(ref butHioxy);
            this.ultraComboEditorSensorType.Value = 1;
        }

        private void butFospor_Click(object sender, System.EventArgs e)
        {
            this.SetupSensor(SensorAutoSet.FOSPOR, true);
            HighlightActiveSensorButton(ref butFospor);
            this.ultraComboEditorSensorType.Value = 2;
        }



        public void Interleave(EnabledType TurnOn)
        {
            // When interleaving is turned on and a recovery time is configured, the end of the
            // recovery window is set that many milliseconds ahead, the recovery flag is raised and
            // DeviceHoldCurrentData is called with the handle before the sequence command. The LED
            // sequence parameter is written in every case.
            if (TurnOn == EnabledType.Enabled && ChartSupport.DevInterface.HOST_INTERLEAVE_RECOVERY > 0)
            {
                ChartSupport.DevInterface.InterleaveRecoveryEndTime = DateTime.Now.AddMilliseconds(ChartSupport.DevInterface.HOST_INTERLEAVE_RECOVERY);
                ChartSupport.DevInterface.InterleaveRecoveryEna = true;
                DeviceInterface.DeviceHoldCurrentData(ChartSupport.DevInterface.USBHandle, 1);
            }
            ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_LED_SEQUENCE_ON, TurnOn);

        }

        private void CheckGainSetup(EnabledType NewActiveAutoGain)
        {
            // While the device reports autogain off, the UI is re-applied if the APD pointer's
            // interactivity disagrees with the diagnostics LED state: diagnostics off with an
            // interactive pointer, or diagnostics on with a fixed one. SetupAutoGain with false
            // only refreshes the gauges and buttons.
            if (ChartSupport.DevInterface.NEOFOX_AUTOGAIN_ENABLE == EnabledType.Disabled)
            {
                // Pmeas (need if APD reading change directly
                if (ChartSupport.DevInterface.NEOFOX_DIAGNOSTICS_LED == EnabledType.Disabled
                    && this.gaugeAPD_HV.LinearGauges[0].Pointers[0].Interactive == true)
                {
                    SetupAutoGain(NewActiveAutoGain, false);
                }
                else if (ChartSupport.DevInterface.NEOFOX_DIAGNOSTICS_LED == EnabledType.Enabled
                    && this.gaugeAPD_HV.LinearGauges[0].Pointers[0].Interactive == false)
                {
                    SetupAutoGain(NewActiveAutoGain, false);
                }
            }

            // Returns early only when the combo already has a value and the mode has not changed,
            // so the first call after start-up with an empty combo still fills it.
            if (this.ultraComboEditorGainMode.Value != null &&
                this.ActiveAutoGain == NewActiveAutoGain)
                return;
            // The new mode is stored before the one-second guard, so a call made inside that
            // window records it without touching the buttons or combo.
            this.ActiveAutoGain = NewActiveAutoGain;
            TimeSpan diffTime = DateTime.Now - this.AutoGainEnableSetTime;
            if (diffTime.TotalMilliseconds < 1000)  // wait for 1 second after command sent
            {
                return;
            }

            switch (NewActiveAutoGain)
            {
                case EnabledType.Enabled:
                    SetupAutoGain(NewActiveAutoGain, false);
                    HighlightActiveGainButton(ref butAutomatic);
                    this.ultraComboEditorGainMode.Value = 0;
                    break;
                case EnabledType.Disabled:
                    SetupAutoGain(NewActiveAutoGain, false);
                    HighlightActiveGainButton(ref butManual);
                    this.ultraComboEditorGainMode.Value = 1;
                    break;
                // Any other EnabledType value leaves the UI as it is.
                default:
                    return;
            }

        }

        /// <summary>
        /// Applies a gain mode to the controls and, when SendCommand is set, also sends it to the
        /// device and stamps AutoGainEnableSetTime for the one-second guard in CheckGainSetup.
        /// Manual mode (Disabled) makes the gain and LED pointers draggable in white; any other
        /// mode locks them in grey. The four LED-rate buttons are enabled only in manual mode.
        /// </summary>
        private void SetupAutoGain(EnabledType AutoGain, bool SendCommand)
        {
            if (SendCommand)
            {
                AutoGainEnableSetTime = DateTime.Now;
                
                ChartSupport.DevInterface.SetParameterValue(Parameter.NEOFOX_AUTOGAIN_ENABLE, AutoGain);
            }
            bool floorInteractive = false;
            System.Drawing.Color arcColor = System.Drawing.Color.Gray;
            if (AutoGain == EnabledType.Disabled)
            {
                arcColor = System.Drawing.Color.White;
                floorInteractive = true;
            }
            this.butLedRateUp.Enabled = this.butLedRateDown.Enabled = this.butLedRateUp2.Enabled = this.butLedRateDown2.Enabled = floorInteractive;
            // With the diagnostics LED off, the APD pointer is always locked and grey whatever the
            // gain mode; with it on, the pointer follows the mode like the others.
            if (ChartSupport.DevInterface.NEOFOX_DIAGNOSTICS_LED == EnabledType.Disabled)
            {
                this.gaugeAPD_HV.LinearGauges[0].Pointers[0].Interactive = false; // need instanstantous reading via APD

                this.gaugeAPD_HV.LinearGauges[0].Pointers[0].FillColor = System.Drawing.Color.Gray;

            }
            else
            {
                this.gaugeAPD_HV.LinearGauges[0].Pointers[0].Interactive = floorInteractive;

                this.gaugeAPD_HV.LinearGauges[0].Pointers[0].FillColor = arcColor;
            }
            this.gaugeBlueGainPGA.LinearGauges[0].Pointers[0].Interactive = floorInteractive;
            this.gaugeRedGainPGA.LinearGauges[0].Pointers[0].Interactive = floorInteractive;
            this.gaugeBlueGainPGA.LinearGauges[0].Pointers[0].FillColor = arcColor;
            this.gaugeRedGainPGA.LinearGauges[0].Pointers[0].FillColor = arcColor;



            this.gaugeBlueLED.LinearGauges[0].Pointers[0].Interactive = floorInteractive;
            this.gaugeRedLED.LinearGauges[0].Pointers[0].Interactive = floorInteractive;
            this.gaugeBlueLED.LinearGauges[0].Pointers[0].FillColor = arcColor;
            this.gaugeRedLED.LinearGauges[0].Pointers[0].FillColor = arcColor;
        }

        private void butAutomatic_Click(object sender, System.EventArgs e)
        {
            this.SetupAutoGain(EnabledType.Enabled, true);
            HighlightActiveGainButton(ref butAutomatic);
            this.ultraComboEditorGainMode.Value = 0;
        }

        private void butManual_Click(object sender, System.EventArgs e)
        {
            this.SetupAutoGain(EnabledType.Disabled, true);
            HighlightActiveGainButton(ref butManual);
            this.ultraComboEditorGainMode.Value = 1;

        }





        /// <summary>
        /// Acts only when the reported LED cycle time changes, and sizes the wave chart to twice
        /// that time, so a cycle time of 500 gives 1000 points.
        /// </summary>
        private void CheckLedCycleTime(int NewLedCycleTime)
        {
            if (this.ActiveLedCycleTime == NewLedCycleTime)
                return;
            this.ActiveLedCycleTime = NewLedCycleTime;

            this.DevChartWaves.NewGraphSizeDataPoints = this.ActiveLedCycleTime * 2;
        }

        private void comboO2_ValueChanged(object sender, System.EventArgs e)
        {
            // An empty combo does nothing, and a unit equal to the current oxygen unit is not sent
            // again.
            if (comboO2.Value == null)
                return;
            if ((int)comboO2.Value != (int)ChartSupport.DevInterface.NEOFOX_OXYGEN_UNITS)
            {
                frmMain.UpdateO2UnitsAll((O2UnitsType)comboO2.Value);
            }

        }

        public void setInterfaceMode(bool ShowAdvancedMode)
        {
            // Simple mode closes the first dock area, if there is one, and shows the simple setup
            // box. Advanced mode shows every pane and then closes the FFT pane; this order keeps
            // FFT hidden after ShowAll.
            if (ShowAdvancedMode == false)
            {
                if (this.ultraDockManager.DockAreas.Count > 0)
                    ultraDockManager.DockAreas[0].Close();
                this.gbSimpleSetup.Visible = true;
            }
            else
            {
                ultraDockManager.ShowAll();
                ultraDockManager.ControlPanes["FFT"].Close();
                this.gbSimpleSetup.Visible = false;
            }

        }

        private void ultraComboEditorSensorType_SelectionChangedCommitted(object sender, System.EventArgs e)
        {
            // The combo value is cast straight to int; any value other than 1 or 2 falls to the
            // FOXY case. The choice is sent to the device.
            switch ((int)this.ultraComboEditorSensorType.Value)
            {
                case 0:
                default:
                    SetupSensor(SensorAutoSet.FOXY, true);
                    HighlightActiveSensorButton(ref butFoxy);
                    break;
                case 1:
                    SetupSensor(SensorAutoSet.HIOXY, true);
                    HighlightActiveSensorButton(ref butHioxy);
                    break;
                case 2:
                    SetupSensor(SensorAutoSet.FOSPOR, true);
                    HighlightActiveSensorButton(ref butFospor);
                    break;
            }

        }

        private void ultraComboEditorGainMode_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Same pattern for the gain mode: any value other than 1 selects automatic, and the
            // combo is set again to the chosen index.
            switch ((int)this.ultraComboEditorGainMode.Value)
            {
                case 0:
                default:
                    this.SetupAutoGain(EnabledType.Enabled, true);
                    HighlightActiveGainButton(ref butAutomatic);
                    this.ultraComboEditorGainMode.Value = 0;
                    break;
                case 1:
                    this.SetupAutoGain(EnabledType.Disabled, true);
                    HighlightActiveGainButton(ref butManual);
                    this.ultraComboEditorGainMode.Value = 1;
                    break;

            }
        }

        private void ultraNumericEditorScansToAverage_ValueChanged(object sender, System.EventArgs e)
        {

        }

        private void ultraDockManager_BeforeDockChange(object sender, BeforeDockChangeEventArgs e)
        {
            // While frmMain.lockWindowLayout is set, docking changes are cancelled; the handler
            // below does the same for dock-state toggles.
            if (frmMain.lockWindowLayout)
                e.Cancel = true;
        }

        private void ultraDockManager_BeforeToggleDockState_1(object sender, CancelablePaneEventArgs e)
        {
            if (frmMain.lockWindowLayout)
                e.Cancel = true;
        }

        private void butCurrReadings_Click(object sender, System.EventArgs e)
        {
            // The dialog is shown modally and disposed when it closes, because a form shown with
            // ShowDialog is not disposed by closing it.
            frmCurrReadings dlgCurrRead = new frmCurrReadings(this);
            dlgCurrRead.ShowDialog();
            dlgCurrRead.Dispose();
        }
        private void ultraButtonDataLogging_Click_1(object sender, EventArgs e)
        {
            this._dataloggingSingleDevice.displayControlPanel();
        }

        private void butStartLog_Click(object sender, EventArgs e)
        {
            this._dataloggingSingleDevice.ToggleLogging();
        }


        /// <summary>
        /// Refreshes the duty-cycle text on every call, then after the two-second guard sorts the
        /// device values into a preset. On 1 s, off 0 s with phase averaging 100 is FAST; 3/7/30 is
        /// MEDIUM; 5/25/50 is SLOW; any other mix stays MANUAL. The three presets cannot match at
        /// the same time. The combo is written only when it is empty or shows a different preset.
        /// </summary>
        private void CheckDutyCycle()
        {
            SetDutyCycleText();
            TimeSpan diffTime = DateTime.Now - this.SetTimeDutyCycle;
            if (diffTime.TotalMilliseconds < 2000)  // wait for 2 seconds after command sent
            {
                return;
            }
            SensorDutyCycle dutyCycle = SensorDutyCycle.MANUAL;
            if (ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_ON == 1 && ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_OFF == 0
                && ChartSupport.DevInterface.NEOFOX_PHASE_AVG_CNT_BLUE == 100 )
            {
                dutyCycle = SensorDutyCycle.FAST;                
            }
            if (ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_ON == 3 && ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_OFF == 7
                && ChartSupport.DevInterface.NEOFOX_PHASE_AVG_CNT_BLUE == 30)
            {
                dutyCycle = SensorDutyCycle.MEDIUM;
            }
            if (ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_ON == 5 && ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_OFF == 25
                && ChartSupport.DevInterface.NEOFOX_PHASE_AVG_CNT_BLUE == 50)
            {
                dutyCycle = SensorDutyCycle.SLOW;
            }
            if (this.ultraComboEditorDutyCycle.Value == null ||
                (int)this.ultraComboEditorDutyCycle.Value != (int)dutyCycle)
            {
                this.ultraComboEditorDutyCycle.Value = (int)dutyCycle;
            }
        }

        private void SetDutyCycleText()
        {
            // The phase averaging count is shown divided by ten with one decimal, so a count of 30
            // gives "On=3 Off=7 Avg=3.0"; the text box is updated only when the string changes.
            float dec = ChartSupport.DevInterface.NEOFOX_PHASE_AVG_CNT_BLUE;
            dec = dec / 10;
            string Txt = "On=" + ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_ON + " Off=" + ChartSupport.DevInterface.NEOFOX_DUTY_CYCLE_SEC_OFF + " Avg=" + dec.ToString("F1");
            if( this.txtDutyCycle.Text != Txt)
            {
                this.txtDutyCycle.Text =Txt;
            }


        }



	}
}
