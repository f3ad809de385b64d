/*
 * Runs a device window's periodic work and its record, pause, file and zoom actions. A fast timer
 * polls the device interface for new data, moves the waveform, trend and inverse-FFT charts
 * forward, and redraws them and the FFT graphs. A slow timer keeps the controls in line with
 * hardware settings, reads the status parameters, watches for a lost device or a stalled
 * connection, and copies temperature from a linked device. Record, Pause and ClearDataArrays
 * switch between live capture and paused viewing, and ReadFile loads saved data and leaves the
 * window paused. Most of this code shares ChartSupport.DevInterface and the ChartSupport.DevPaused
 * flag.
 */
namespace NeoFoxViewer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text;
    using Dundas.Gauges.WinControl;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinTabbedMdi;
    using Infragistics.Win.UltraWinTabs;
    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinEditors;

    public partial class frmDevice : Form
    {
        /// <summary>
        /// Finds the device setting whose display name matches the edited grid row's label. If a
        /// setting is found, the value goes to the device, the change is checked, and
        /// ParameterSetTime is stamped; if no setting matches, nothing is sent.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            DeviceInterface.DeviceSettings objApp;

            if (GetParameterData(ChartSupport.DevInterface, e.ChangedItem.Label, out objApp))
            {
                ChartSupport.DevInterface.SetParameterValue(objApp.ParameterID, e.ChangedItem.Value);
                CheckParameterValueChanges(objApp.ParameterID, e.ChangedItem.Value);
                ParameterSetTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive string compare on strDisplayName, skipping
        /// null entries. With duplicate names the first match wins. A null device, null Data or no
        /// match returns false and leaves objApp null.
        /// </summary>
        public Boolean GetParameterData(DeviceInterface tarDevice, String strText, out DeviceInterface.DeviceSettings objApp)
        {
            objApp = null;
            if (tarDevice == null) return false;
            if (tarDevice.Data == null) return false;
            foreach (DeviceInterface.DeviceSettings objSetting in tarDevice.Data)
            {
                if (objSetting != null)
                {
                    if (objSetting.strDisplayName == strText)
                    {
                        objApp = objSetting;
                        return true;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// Returns true only when the device is valid and CheckForData reports new data. The
		/// data-rate-changed flag is read and cleared, with a forced chart redraw, even for an
		/// invalid device. Because the flag is cleared before UpdateAll, a change raised during
		/// that call is picked up on the next tick.
		/// </summary>
		private Boolean DeviceMonitor()
		{
            if (ChartSupport.DevInterface == null) return false;
            if (ChartSupport.DevInterface.DataRatesHaveChanged == true)
            {
                ChartSupport.DevInterface.DataRatesHaveChanged = false;
                UpdateAll();
            }
            if (ChartSupport.DevInterface.DeviceIsValid == false ) return false;
            Boolean newData = ChartSupport.DevInterface.CheckForData(ChartSupport.DevPaused);
            // Each batch of new data also moves the inverse-FFT chart's position.
            if (newData == true) CheckPositionInvFFT();
            return newData;    
		}

        /// <summary>
        /// Draws the blue and red FFT graphs from the algorithm's two FFT buffers. The red graph
        /// then shows secondary results built from both channels, so both buffers must be current
        /// before the third call.
        /// </summary>
        private void UpdateDisplayFFT()
        {
            FFTGraphBlue.DisplayFFT(ChartSupport.DevInterface, ref ChartSupport.DevInterface.Algorithm.FFTBlue, DeviceInterface.WaveStorage.BLUE_LED, ChartSupport.DevPaused);
            FFTGraphRed.DisplayFFT(ChartSupport.DevInterface, ref ChartSupport.DevInterface.Algorithm.FFTRed, DeviceInterface.WaveStorage.RED_LED, ChartSupport.DevPaused);
            FFTGraphRed.DisplaySecondaryResults(ChartSupport.DevInterface, DeviceInterface.WaveStorage.BLUE_LED, ref ChartSupport.DevInterface.Algorithm.FFTBlue, DeviceInterface.WaveStorage.RED_LED, ref ChartSupport.DevInterface.Algorithm.FFTRed, ChartSupport.DevPaused);
        }

        /// <summary>
        /// The flag makes any tick that arrives while one is still running return at once. The
        /// finally block clears it on every exit path, including the early returns below.
        /// </summary>
        private void FastTimer_Tick(object sender, EventArgs e)
        {
            if (InFastTimerTick == true)
            {
                return;
            }
            try 
            {
                InFastTimerTick = true;
                if (DeviceMonitor())
                {
                    // Realtime pointers, FFT graphs and the LED rate move only when DeviceMonitor
                    // reported new data. Each chart is adjusted from the device's
                    // CheckIntervalWrite result for its own waveform type.
                    DevChartWaves.AdjustRealtimePointer(ChartSupport.DevInterface.CheckIntervalWrite(DeviceInterface.WaveformType.WAVEFORM));
                    DevChartTrend.AdjustRealtimePointer(ChartSupport.DevInterface.CheckIntervalWrite(DeviceInterface.WaveformType.TREND));
                    DevChartInvFFT.AdjustRealtimePointer(ChartSupport.DevInterface.CheckIntervalWrite(DeviceInterface.WaveformType.INVFFT));
                    UpdateDisplayFFT();
                    CheckLedRateDisplay();
                }
                // The redraw below runs on every tick while the form is visible and all three
                // charts exist, so a paused display still repaints.
                if (frmMain.IsFormVisible(this) == false) return;
                if (DevChartWaves == null) return;
                if (DevChartTrend == null) return;
                if (DevChartInvFFT == null) return;
                DevChartWaves.HandleWaveformDisplay();
                DevChartTrend.HandleWaveformDisplay();
                DevChartInvFFT.HandleWaveformDisplay();
            }
            finally
            {
                InFastTimerTick = false;
            }
         }


        /// <summary>
        /// Runs only for a live device whose calibration temperature source is not ONBOARD and
        /// whose NEOFOX_ID is set. It looks up that ID in frmMain's DeviceListID and takes the
        /// window at the same index in DeviceListForm. It writes that device's board temperature as
        /// this device's default calibration temperature, then sets the source to FIXED. Any
        /// exception is swallowed.
        /// </summary>
        private void CheckTemperatureTransfer()
        {
            try
            {
                if (ChartSupport.DevInterface.ForFileViewing) return;
                if (ChartSupport.DevInterface.NEOFOX_CAL_TEMP_SOURCE == DeviceInterface.TemperatureSrc.ONBOARD) return;
                if (ChartSupport.DevInterface.NEOFOX_ID == null) return;
                if (ChartSupport.DevInterface.NEOFOX_ID.Length == 0) return;

                frmDevice targetForm = null;
                for (int i = 0; i < frmMain.DeviceListID.Count; i++)
                {
                    if ((string)frmMain.DeviceListID[i] == ChartSupport.DevInterface.NEOFOX_ID)
                    {
                        targetForm = (frmDevice)frmMain.DeviceListForm[i];
                        break;
                    }
                }
                float infTemp = 200;    // Error value
                // Only a matching open device window replaces the 200 default. With no match, 200
                // is written to the device.
                if (targetForm != null) infTemp = targetForm.ChartSupport.DevInterface.GetBoardTrendParam(DeviceInterface.Parameter.NEOFOX_TEMPERATURE, false, true);

                ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_DEFAULT_TEMP, infTemp);
                ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_CAL_TEMP_SOURCE, DeviceInterface.TemperatureSrc.FIXED);
            }
            catch { }
        }

        /// <summary>
        /// dtTimeoutStart is reset whenever the host connection status is anything other than
        /// WAITING, so the 60000 ms test measures a continuous wait. For example, 61 s of WAITING
        /// leads to the prompt. After the prompt the clock restarts, so during a long wait the
        /// question comes back about once a minute.
        /// </summary>
        private void CheckDataTimeout()
        {
            try
            {
                if (ChartSupport.DevInterface.ForFileViewing) return;
                if (ChartSupport.DevInterface.HOST_CONNECTION_STATUS == null) return;
                if (Convert.ToInt32(ChartSupport.DevInterface.HOST_CONNECTION_STATUS) != (int)DeviceInterface.HostConnectionStatusType.WAITING)
                {
                    dtTimeoutStart = DateTime.Now;
                    return;
                }
                if ((DateTime.Now - dtTimeoutStart).TotalMilliseconds < 60000) return;
                // While a prompt is open, the clock is restarted instead of opening a second
                // prompt.
                if (bInResetMessage)
                {
                    dtTimeoutStart = DateTime.Now;
                    return;
                }

                // bInResetMessage is cleared in the finally block whichever button is chosen.
                bInResetMessage = true;
                try
                {
                DialogResult btnClicked = MessageBox.Show("Communications Failure: Device " + this.Text + "\n\nAttempt device restart?", Application.ProductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (btnClicked == DialogResult.Yes)
                {
                    // On Yes, the restart counter goes up by one and is stored with "F0"
                    // formatting (no decimals), and then the device is reset through its USB
                    // handle.
                    ChartSupport.DevInterface.SetStatusValue(DeviceInterface.Parameter.HOST_CONNECTION_RESTARTS, Convert.ToDouble(ChartSupport.DevInterface.HOST_CONNECTION_RESTARTS) + 1, "F0");
                    DeviceInterface.DeviceReset(ChartSupport.DevInterface.USBHandle);
                }
                dtTimeoutStart = DateTime.Now;
                }
                finally
                {
                    bInResetMessage = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the LED cycle rate to both gauges, writing a gauge only when its value differs.
        /// In file viewing the gauges keep what they already show.
        /// </summary>
        private void CheckLedRateDisplay()
        {
            if (ChartSupport.DevInterface.ForFileViewing) return;
            double infValue = ChartSupport.DevInterface.LedCycleRateHz;
            if (gaugeLedCycle.NumericIndicators[0].Value != infValue) gaugeLedCycle.NumericIndicators[0].Value = infValue;
            if (gaugeLedCycle2.NumericIndicators[0].Value != infValue) gaugeLedCycle2.NumericIndicators[0].Value = infValue;
        }

        /// <summary>
        /// Uses the same reentrancy pattern as the fast timer. Each tick runs these steps in order:
        /// the auto-gain latch, the live-only settings sync, the lost-device check, the status
        /// poll, and finally the status table, title, setup and parameter controls, which also run
        /// for file viewing.
        /// </summary>
        private void SlowTimer_Tick(object sender, EventArgs e)
        {
            if (InSlowTimerTick == true)
            {
                return;
            }

            try 
            {
                InSlowTimerTick = true;
                if (ChartSupport.DevInterface == null) return; // Not yet Initialized
                // AutoGainCompleted latches true once a live device has reported its auto-gain
                // information. Nothing here sets it back to false.
                if (AutoGainCompleted == false)
                {
                    if (ChartSupport.DevInterface.HaveReceivedAutoGainInformation() == true)
                        if (ChartSupport.DevInterface.ForFileViewing == false) AutoGainCompleted = true;
                }

                if (ChartSupport.DevInterface.ForFileViewing == false)
                {
                    ChartSupport.DevInterface.SetDataRates();

                    // The O2 units combo is synced only after the device has reported
                    // NEOFOX_UP_TIME, and at most once per 2000 ms after the last sync. If the
                    // combo does not take the device value and stays null, it falls back to 0. The
                    // chosen units are then passed to every window through
                    // frmMain.UpdateO2UnitsAll.
                    if (ChartSupport.DevInterface.NEOFOX_UP_TIME != null)
                    {
                        TimeSpan tsDiff = DateTime.Now - O2UnitsSetTime;
                        if (tsDiff.TotalMilliseconds > 2000)
                        {
                            int devO2 = (int)ChartSupport.DevInterface.NEOFOX_OXYGEN_UNITS;
                            if (comboO2.Value == null || ((int)comboO2.Value != devO2))
                            {
                                comboO2.Value = devO2;
                                if (comboO2.Value == null) { devO2 = 0; comboO2.Value = devO2; }
                                O2UnitsSetTime = DateTime.Now;
                                frmMain.UpdateO2UnitsAll((DeviceInterface.O2UnitsType)comboO2.Value);
                            }
                        }
                    }

                    // RAW is on exactly when the average cycles exceed the recovery cycles by 2.
                    // For example, avg 10 and rcv 8 select 1, and avg 10 and rcv 6 select 0. The
                    // option is written only when it differs.
                    int ledAvg = ChartSupport.DevInterface.NEOFOX_LED_AVG_CYCLES;
                    int ledRcv = ChartSupport.DevInterface.NEOFOX_LED_RECOVERY_CYCLES;

                    // Manage RAW in real time to reflect the hardware setting.
                    int rawSetting = (int)optionRaw.Value;
                    if (((ledAvg - ledRcv) == 2) && rawSetting == 0) optionRaw.Value = 1;
                    if (((ledAvg - ledRcv) != 2) && rawSetting == 1) optionRaw.Value = 0;

                    // Hi/Lo RAW data mode processing based on device software settings
                    DeviceInterface.EnabledType bHiLo = ChartSupport.DevInterface.NEOFOX_GET_ONLY_LED_LO;
                    // The check box is the inverse of NEOFOX_GET_ONLY_LED_LO: Enabled unchecks it
                    // and Disabled checks it. Any other state leaves the box as it is.
                    Boolean bChecked = checkHiLo.Checked;
                    if (bHiLo == DeviceInterface.EnabledType.Enabled && bChecked == true) checkHiLo.Checked = false;
                    if (bHiLo == DeviceInterface.EnabledType.Disabled) { if (bChecked == false) checkHiLo.Checked = true; }

                    // The ADC sample rate is shown in kHz, so 250000 Hz is displayed as 250.
                    double dSampleRate = ChartSupport.DevInterface.AdcSampleRateHz;
                    if (gaugeAdcSample.NumericIndicators[0].Value != dSampleRate / 1000.0) gaugeAdcSample.NumericIndicators[0].Value = (dSampleRate / 1000.0);
                    CheckSensorSetup(ChartSupport.DevInterface.NEOFOX_SENSOR_AUTOSET);

                    CheckDutyCycle();

                    CheckGainSetup(ChartSupport.DevInterface.NEOFOX_AUTOGAIN_ENABLE);
                    CheckLedCycleTime((int)ChartSupport.DevInterface.DataPointsPerCycle);

                    CheckLedRateDisplay();
                    CheckTemperatureTransfer();
                    CheckDataTimeout();

                    _dataloggingSingleDevice.checkDataLogging();
                }
                if (ChartSupport.DevInterface.ForFileViewing == false)
                {
                    // A nonzero result from DeviceCheckHandle is treated as a lost device. The
                    // window pauses, stops the device and switches to file viewing, so later ticks
                    // skip every live branch. The date and time appended to the title have '/' and
                    // ':' replaced by '-'.
                    if (DeviceInterface.DeviceCheckHandle(ChartSupport.DevInterface.USBHandle) != 0)
                    {
                        Pause(false);
                        ChartSupport.DevInterface.Stop();
                        ChartSupport.DevInterface.ForFileViewing = true;
                        DateTime dtHere = DateTime.Now; String strHere = dtHere.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                        strHere = strHere.Replace('/', '-'); strHere = strHere.Replace(':', '-');
                        this.Text = this.Text + " " + strHere;
                        // The tab gets the status image, becomes closable and moves to the next
                        // position, and the first tab in its group is activated. The early return
                        // skips the status poll and the UI refresh for this tick.
                        MdiTab thisTab = DevDisplay.formParent.tabManager.TabFromForm(this);
                        if (thisTab != null)
                        {
                            thisTab.Settings.TabAppearance.Image = Image.FromStream(GetType().Assembly.GetManifestResourceStream("NeoFoxViewer.Images.TabStatus.png"));
                            thisTab.Settings.AllowClose = DefaultableBoolean.True;
                            thisTab.Settings.CloseButtonVisibility = TabCloseButtonVisibility.Always;
                            thisTab.Reposition(thisTab, MdiTabPosition.Next);
                            if (thisTab.TabGroup.Tabs.Count > 0) thisTab.TabGroup.Tabs[0].Activate();
                        }
                        return;
                    }
                }
                // Hard coded roll through of the main parameters.
                if (ChartSupport.DevInterface.ForFileViewing == false)
                {
                    // One buffer is reused for every parameter, and each entry's strValue is read
                    // from it right after its Get call. Entries with bHostSet are not polled. The
                    // float or generic Get is chosen from the ValueType of the Data entry at the
                    // same parameter index.
                    StringBuilder strBuild = new StringBuilder(256);
                    foreach (DeviceInterface.DeviceStatus objApp in ChartSupport.DevInterface.Status)
                    {
                        if (objApp == null || objApp.bHostSet == true) continue;
                        if (ChartSupport.DevInterface.Data[(int)objApp.ParamType] != null && ChartSupport.DevInterface.Data[(int)objApp.ParamType].ValueType == typeof(float))
                        {
                            // Float was used incorrectly for the old device information.
                            objApp.objValue = DeviceInterface.DeviceGetParameterFloat(ChartSupport.DevInterface.USBHandle, (int)objApp.ParamType, strBuild);
                        }
                        else
                        {
                            objApp.objValue = DeviceInterface.DeviceGetParameter(ChartSupport.DevInterface.USBHandle, (int)objApp.ParamType, strBuild);
                        }

                        objApp.strValue = strBuild.ToString();
                    }

                }

                UpdateStatusTable();

                    // The description gets a leading space. A result of one character or less,
                    // such as an empty description, leaves the title unchanged.
                    String strTitle = " " + ChartSupport.DevInterface.GetDeviceDescription();
                    if (strTitle != null && strTitle.Length > 1 && strTitle != this.Text) this.Text = strTitle;
                    CheckForSetupUpdates();
                    UpdateParameterControl();
                    UpdateStatusTable();

            }
            finally
                { InSlowTimerTick = false; }
		}

        public void FileLoad()
        {
            return;
        }

		/// <summary>
		/// Start and Stop go through frmMain.formMain rather than calling Record or Pause on this
		/// form directly.
		/// </summary>
		private void butStart_Click(object sender, EventArgs e)
		{
            frmMain.formMain.SystemStart();
		}

		private void butStop_Click(object sender, EventArgs e)
		{
            frmMain.formMain.SystemStop(true, false);
		}

		/// <summary>
		/// DevPaused is set before the device is deactivated, so the fast timer already sees the
		/// paused state. The buttons swap, and the trend chart moves to paused scroll-bar handling.
		/// </summary>
		public void Pause(Boolean IsApplicationExiting)
		{
			ChartSupport.DevPaused = true;
			ChartSupport.DevInterface.DeactivateDevice(IsApplicationExiting);
			butStart.Visible = true;
			butStop.Visible = false;

            ChartSupport.SetupPauseScrollBars(ref DevChartTrend);
		}
	
        /// <summary>
        /// Each waveform store gets a null buffer with zero counts and the trailing flag set. The
        /// WAVEFORM store takes ushort samples and the others take float. After that, each chart's
        /// start pointer is read again from the device's current data position, and its realtime
        /// point count is set to 0.
        /// </summary>
        public void ClearDataArrays()
        {
            float[] dataZero = null;
            ushort[] dataZero16 = null;

            ChartSupport.DevInterface.AddSensorData(DeviceInterface.WaveformType.WAVEFORM, ref dataZero16, 0, 0, true);
            ChartSupport.DevInterface.AddSensorData(DeviceInterface.WaveformType.TREND, ref dataZero, 0, 0, true);
            ChartSupport.DevInterface.AddSensorData(DeviceInterface.WaveformType.INVFFT, ref dataZero, 0, 0, true);

            DevChartWaves.StartPtr = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.WAVEFORM, ChartSupport.DevPaused);
            DevChartTrend.StartPtr = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND, ChartSupport.DevPaused);
            DevChartInvFFT.StartPtr = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.INVFFT, ChartSupport.DevPaused);

            DevChartWaves.RealtimeDataPoints = 0;
            DevChartTrend.RealtimeDataPoints = 0;
            DevChartInvFFT.RealtimeDataPoints = 0;
        }

        /// <summary>
        /// Does nothing until all three charts exist. The order is: optional clear, unpause, then
        /// activate the device.
        /// </summary>
        public void Record(Boolean ClearDataFirst)
        {
            if (DevChartWaves == null) return; // Form is not yet fully activated.
            if (DevChartTrend == null) return; // Form is not yet fully activated.
            if (DevChartInvFFT == null) return; // Form is not yet fully activated.

            if (ClearDataFirst == true) ClearDataArrays();

			ChartSupport.DevPaused = false;
            ChartSupport.DevInterface.ActivateDevice();
			butStop.Visible = true;
			butStart.Visible = false;

            // The trend window is 20 times the TREND data rate unless a saved TimeSize above 0
            // exists. That value is stored by FinalizeSetupNewDataDisplay during live capture. For
            // example, a rate of 10 gives 200 points with a scroll range of 0 to 199.
            double dWaitTime = (ChartSupport.DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND)) * 20;
            if (ChartSupport.Setup.SetupTrend.TimeSize > 0) dWaitTime = ChartSupport.Setup.SetupTrend.TimeSize;
            ChartSupport.SetupTimeScroll(ref DevChartTrend, 0, (int)dWaitTime - 1, (int)dWaitTime, 0, true);
            DevChartTrend.NewGraphSizeDataPoints = (int)dWaitTime;

            // The waveform chart shows two LED cycles, so 256 points per cycle gives 512 points.
            int nWaitCycle = (int)ChartSupport.DevInterface.DataPointsPerCycle;
            dWaitTime = nWaitCycle * 2;
            ChartSupport.SetupTimeScroll(ref DevChartWaves, 0, (int)dWaitTime - 1, (int)dWaitTime, 0, false);
            DevChartWaves.NewGraphSizeDataPoints = (int)dWaitTime;

            CheckPositionInvFFT();

			// The scroll bar, zoom lever and chart highlighting are turned off while recording.
			TimeScrollBar.Visible = false;
            ZoomAllLever.Visible = false;
            DevChartWaves.ChartTime.chart.Highlight.Enabled = false;
            DevChartTrend.ChartTime.chart.Highlight.Enabled = false;
            DevChartInvFFT.ChartTime.chart.Highlight.Enabled = false;
        }
	
		/// <summary>
		/// Only sets ForceUpdate on each chart that has a ChartTime; no drawing is done here.
		/// </summary>
		public void UpdateAll()
		{
            if (DevChartWaves == null) return; // Form is not yet fully activated.
            if (DevChartTrend == null) return; // Form is not yet fully activated.
            if (DevChartInvFFT == null) return; // Form is not yet fully activated.

			if (DevChartWaves.ChartTime != null) DevChartWaves.ChartTime.ForceUpdate = true;
			if (DevChartTrend.ChartTime != null) DevChartTrend.ChartTime.ForceUpdate = true;
            if (DevChartInvFFT.ChartTime != null) DevChartInvFFT.ChartTime.ForceUpdate = true;
        }

        /// <summary>
        /// Logging is stopped first. The device is then paused with the exiting flag, and both
        /// timers are stopped before the device and display are closed, so no tick reaches a closed
        /// device. The last checkDataLogging call runs after logging has been stopped.
        /// </summary>
        private void frmDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_dataloggingSingleDevice != null)
            {
                _dataloggingSingleDevice.stopLogging();
            }
            Pause(true);
		    SlowTimer.Stop(); FastTimer.Stop();
            if (_dataloggingSingleDevice != null)
            {
                _dataloggingSingleDevice.checkDataLogging();
            }
			ChartSupport.DevPaused = true;
            ChartSupport.DevInterface.CloseDevice();
            DevDisplay.Close(false);
        }

        /// <summary>
        /// Stores the page size as WaveDisplaySize and sets the chart up from position 0, using the
        /// scroll bar's maximum as the limit.
        /// </summary>
        public void CenterNewPageDisplayWave(ref DataChart dChart, int nPageSize, Boolean ForceChange)
        {
            ChartSupport.WaveDisplaySize = nPageSize;
            ChartSupport.SetupNewDataDisplay(ref dChart, 0, nPageSize, TimeScrollBar.Maximum);
        }

        /// <summary>
        /// Growing adds half the page and shrinking removes a third, starting from 512 when no size
        /// is set. Sizes up to 1024 keep an offset of NEOFOX_LED_ON_TIME minus 4. Sizes above 1024
        /// use offset 0 and, if not already a multiple of 1024, are rounded to one (up when
        /// growing, down when shrinking, never below 1024). For example, growing 1024 gives 1536,
        /// then 2048; shrinking 2048 gives 1366, then 1024; growing 512 gives 768.
        /// </summary>
        private void UpdateWaveZoom(Boolean bIncrease)
        {
            int nPageSize = ChartSupport.WaveDisplaySize;       // Was originally 512
            if (nPageSize <= 0) nPageSize = 512;

            if (bIncrease == true) nPageSize = nPageSize + (nPageSize / 2);
            else nPageSize = nPageSize - (nPageSize / 3);

            int nStateOffset = ChartSupport.DevInterface.NEOFOX_LED_ON_TIME - 4;
            int nCheck = nPageSize;

            if (nCheck > 1024)
            {
                nStateOffset = 0;
                if ((nCheck % 1024) != 0)
                {
                    if (bIncrease == true)
                    {
                        nCheck = (nCheck / 1024) + 1;
                    }
                    else
                    {
                        nCheck = (nCheck / 1024) - 1;
                    }
                    if (nCheck == 0) nCheck = 1;
                    nCheck = nCheck * 1024;
                }
            }
            nPageSize = nCheck;
            ChartSupport.WaveDisplaySize = nPageSize;
            DevChartWaves.NewGraphPosition = nStateOffset;
            DevChartWaves.NewGraphSizeDataPoints = ChartSupport.WaveDisplaySize;
        }

        /// <summary>
        /// Zooming out shows more points, so the minus button enlarges the page and the plus button
        /// shrinks it.
        /// </summary>
        private void ZoomMinusWave_Click(object sender, EventArgs e)
        {
            UpdateWaveZoom(true);
        }

        private void ZoomPlusWave_Click(object sender, EventArgs e)
        {
            UpdateWaveZoom(false);
        }

        /// <summary>
        /// Trend scrolling and zoom are handled by ChartSupport on the trend chart.
        /// </summary>
        private void TimeScrollBar_ValueChanged(object sender, EventArgs e)
        {
            ChartSupport.TimeScrollBar_ValueChanged(ref DevChartTrend, sender, e);
        }

        private void ZoomMinusTrend_Click(object sender, EventArgs e)
        {
            ChartSupport.ZoomMinusTrend_Click(ref DevChartTrend, sender, e);
        }

        private void ZoomPlusTrend_Click(object sender, EventArgs e)
        {
            ChartSupport.ZoomPlusTrend_Click(ref DevChartTrend, sender, e);
        }

        private void ZoomAllTrend_Click(object sender, EventArgs e)
        {
            ChartSupport.ZoomAllTrend_Click(ref DevChartTrend, sender, e);
        }

        /// <summary>
        /// Returns false for a null target or when ChartSupport reports no data. Otherwise it
        /// exports with the data-log interval settings; true means only that the export was called.
        /// </summary>
        public Boolean ExportFile(String strFile, DeviceDisplay saveDev)
        {
            if (saveDev == null) return false;
            if (ChartSupport.CheckForEmptyData() == true) return false;

            saveDev.Device.ExportFile(strFile, ChartSupport.Setup.DataLog.Interval, ChartSupport.Setup.DataLog.IntervalUnits);
            return true;
        }

        /// <summary>
        /// Shows the calibration dialog modally on the device interface, passed by reference.
        /// frmCal holds the dialog only while it is open and is disposed and nulled afterward.
        /// </summary>
        public DialogResult EditCalibration()
        {
            frmCal = new frmCalibrate(ref ChartSupport.DevInterface);
            DialogResult diaOut = frmCal.ShowDialog();
            frmCal.Dispose();
            frmCal = null;
            return diaOut;
        }

        /// <summary>
        /// Fails only for a null target. ProcessReadFile returns the sample count, which sizes the
        /// views: for 1000 samples the waveform page is 2000, and the inverse-FFT chart starts at
        /// 500 with size 500 and maximum 1000. Each chart starts at 0, with DataCountRaw taken from
        /// the unpaused data position. The window ends in the paused state.
        /// </summary>
        public Boolean ReadFile(String strFile, DeviceDisplay saveDev)
        {
            if (saveDev == null) return false;
            ChartSupport.DevInterface.ReadFile(strFile);
            double dSamples = ChartSupport.DevInterface.Algorithm.ProcessReadFile(ref ChartSupport.DevInterface);

            FFTGraphBlue.DisplayFFT(ChartSupport.DevInterface, ref ChartSupport.DevInterface.Algorithm.FFTBlue, DeviceInterface.WaveStorage.BLUE_LED, ChartSupport.DevPaused);
            FFTGraphRed.DisplayFFT(ChartSupport.DevInterface, ref ChartSupport.DevInterface.Algorithm.FFTRed, DeviceInterface.WaveStorage.RED_LED, ChartSupport.DevPaused);
            FFTGraphRed.DisplaySecondaryResults(ChartSupport.DevInterface, DeviceInterface.WaveStorage.BLUE_LED, ref ChartSupport.DevInterface.Algorithm.FFTBlue, DeviceInterface.WaveStorage.RED_LED, ref ChartSupport.DevInterface.Algorithm.FFTRed, ChartSupport.DevPaused);

            DevChartWaves.StartPtr = 0; DevChartWaves.DataCountRaw = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.WAVEFORM, false);
            DevChartTrend.StartPtr = 0; DevChartTrend.DataCountRaw = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND, false);
            DevChartInvFFT.StartPtr = 0; DevChartInvFFT.DataCountRaw = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.INVFFT, false);

            CenterNewPageDisplayWave(ref DevChartWaves, (int)(dSamples * 2), true);
            ChartSupport.SetupNewDataDisplay(ref DevChartInvFFT, (int)(dSamples / 2), (int)(dSamples / 2), (int)(dSamples));

            Pause(false);
            return true;
        }

        /// <summary>
        /// While live, a trend layout change is saved as the size for the next Record. The device
        /// is asked for waveform data centred in the view, for example start 100 and size 200 give
        /// 200. A negative result leaves the waveform position unchanged. Always returns true.
        /// </summary>
        public Boolean FinalizeSetupNewDataDisplay(ref DataChart dChart, int StartPos, int DisplaySize, int MaxPos)
        {
            if (dChart.ChartWaveType == DeviceInterface.WaveformType.TREND && !ChartSupport.DevPaused) ChartSupport.Setup.SetupTrend.TimeSize = DisplaySize;    // Record the configuration for next run.

            int tempStart =  ChartSupport.DevInterface.UpdateWaveformData(StartPos + (DisplaySize / 2), MaxPos, ChartSupport.DevPaused);
            if(tempStart >= 0) DevChartWaves.NewGraphPosition = tempStart;

            if (frmMain.IsFormVisible(this) == true)
            {
                UpdateDisplayFFT();
                UpdateAll();
            }

            return true;
        }

        public void frmMain_KeyDown(System.Object sender, KeyEventArgs e)
        {
            ChartSupport.KeyDown(sender, e);
        }

        /// <summary>
        /// Toggles the baseline. When NEOFOX_BASELINE_PHASE is 0, the measured blue DC value is
        /// read from the device and stored as the baseline; otherwise the baseline is set back to
        /// 0. The button text follows the state. If the measured value is itself 0, the next click
        /// stores it again.
        /// </summary>
        private void butTest1butTest1_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            float ffOffset = ChartSupport.DevInterface.NEOFOX_BASELINE_PHASE; 
            if (ffOffset == 0)
            {
                StringBuilder strBuild = new StringBuilder(256);
                float ffVal = DeviceInterface.DeviceGetParameterFloat(ChartSupport.DevInterface.USBHandle, (int)DeviceInterface.Parameter.NEOFOX_MEAS_DC_BLUE, strBuild);
                ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_BASELINE_PHASE, ffVal);
                butBaseline.Text = "Clear Baseline";
            }
            else
            {
                ChartSupport.DevInterface.SetParameterValue(DeviceInterface.Parameter.NEOFOX_BASELINE_PHASE, 0.0f);
                butBaseline.Text = "Set Baseline";
            }
            this.Cursor = Cursors.Default;
        }

    private void gaugePulse_Click(object sender, EventArgs e)
    {

    }

    private void ultraLabel3_Click(object sender, EventArgs e)
    {

    }

    private void gaugeContainer4_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Stops if the user answers No. While live, Record(true) clears the data and starts capture
    /// again; while paused, only the arrays are cleared. The charts are forced to redraw in both
    /// cases.
    /// </summary>
    private void ClearAllData(object sender, EventArgs e)
    {

        DialogResult result = MessageBox.Show(
            "Are you sure you want to clear all data?",
            "Confirmation",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

        if (result == DialogResult.No)
        {
            return;
        }
        if(ChartSupport.DevPaused == false)
        {
            Record(true);//true = clear data
        }
        else
        {
            ClearDataArrays();
        }

        UpdateAll();

    }

    /// <summary>
    /// Each raw DAC current is converted to a percentage through its range and divided by 10 for
    /// display, so 755 is shown as 75.5.
    /// </summary>
    public void SetLedCurrentValueDisplay()
    {
        int nBlue = ChartSupport.DevInterface.NEOFOX_DAC_LED_CURRENT_BLUE;
        int nRed = ChartSupport.DevInterface.NEOFOX_DAC_LED_CURRENT_RED;
        nBlue = ChartSupport.DevInterface.GetPercentageFromDAC_LedCurrent(ref ChartSupport.DevInterface.RangeDAC_LedBlue, nBlue);
        nRed = ChartSupport.DevInterface.GetPercentageFromDAC_LedCurrent(ref ChartSupport.DevInterface.RangeDAC_LedRed, nRed);
        gaugeBlueLED.NumericIndicators[0].Value = nBlue / 10.0;
        gaugeRedLED.NumericIndicators[0].Value = nRed / 10.0;
    }

    /// <summary>
    /// Updates the LED current and PGA gain gauges from every non-null device setting. int.MaxValue
    /// from a conversion means no value, and that gauge is skipped. A gauge's pointer is written
    /// only while its value is negative.
    /// </summary>
    public void UpdateParameterControl()
    {
        int nOut;
        double dResult;
        foreach (DeviceInterface.DeviceSettings objApp in ChartSupport.DevInterface.Data)
        {
            if (objApp == null) continue;
            switch (objApp.ParameterID)
            {
                case DeviceInterface.Parameter.NEOFOX_ADC_APD_VOLTAGE:
                    break;
                case DeviceInterface.Parameter.NEOFOX_DAC_LED_CURRENT_BLUE:
                    nOut = ChartSupport.DevInterface.GetPercentageFromDAC_LedCurrent(ref ChartSupport.DevInterface.RangeDAC_LedBlue, (int)objApp.dsValue);
                    if (nOut != int.MaxValue)
                    {
                        if (gaugeBlueLED.NumericIndicators[0].Value != nOut)
                        {
                            gaugeBlueLED.NumericIndicators[0].Value = nOut / 10.0;
                            if(gaugeBlueLED.LinearGauges[0].Pointers[0].Value < 0)
                                gaugeBlueLED.LinearGauges[0].Pointers[0].Value = nOut;
                        }
                    }
                    break;
                case DeviceInterface.Parameter.NEOFOX_DAC_LED_CURRENT_RED:
                    nOut = ChartSupport.DevInterface.GetPercentageFromDAC_LedCurrent(ref ChartSupport.DevInterface.RangeDAC_LedRed, (int)objApp.dsValue);
                    if (nOut != int.MaxValue)
                    {
                        if (gaugeRedLED.NumericIndicators[0].Value != nOut)
                        {
                            gaugeRedLED.NumericIndicators[0].Value = nOut / 10.0;
                            if(gaugeRedLED.LinearGauges[0].Pointers[0].Value < 0)
                                gaugeRedLED.LinearGauges[0].Pointers[0].Value = nOut;
                        }
                    }
                    break;
                case DeviceInterface.Parameter.NEOFOX_BLUE_LED_PGA_GAIN:
                    // The raw gain is mapped through its range to a display index, which is then
                    // read as a ProgGainAmpType to get the gain level. The gauge is refreshed
                    // after each change.
                    nOut = DeviceInterface.GetValueDisplay(ref ChartSupport.DevInterface.RangeDAC_GainBlue, (int)objApp.dsValue);
                    if (nOut != int.MaxValue)
                    {
                        dResult = ChartSupport.DevInterface.GetPgaGainLevel((DeviceInterface.ProgGainAmpType)nOut);
                        if (gaugeBlueGainPGA.NumericIndicators[0].Value != dResult)
                        {
                            gaugeBlueGainPGA.NumericIndicators[0].Value = dResult;
                            if (gaugeBlueGainPGA.LinearGauges[0].Pointers[0].Value < 0)
                                gaugeBlueGainPGA.LinearGauges[0].Pointers[0].Value = nOut;

                            gaugeBlueGainPGA.Refresh();
                        }
                    }
                    break;
                case DeviceInterface.Parameter.NEOFOX_RED_LED_PGA_GAIN:
                    nOut = DeviceInterface.GetValueDisplay(ref ChartSupport.DevInterface.RangeDAC_GainRed, (int)objApp.dsValue);
                    if (nOut != int.MaxValue)
                    {
                        dResult = ChartSupport.DevInterface.GetPgaGainLevel((DeviceInterface.ProgGainAmpType)nOut);
                        if (gaugeRedGainPGA.NumericIndicators[0].Value != dResult)
                        {
                            gaugeRedGainPGA.NumericIndicators[0].Value = dResult;
                            if (gaugeRedGainPGA.LinearGauges[0].Pointers[0].Value < 0)
                                gaugeRedGainPGA.LinearGauges[0].Pointers[0].Value = nOut;
                            gaugeRedGainPGA.Refresh();
                        }
                    }
                    break;

            }
        }

    }




    }
}
