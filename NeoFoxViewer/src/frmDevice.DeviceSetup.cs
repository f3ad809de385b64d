using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;

using static NeoFoxViewer.DeviceInterface;

namespace NeoFoxViewer
{
	public partial class frmDevice : System.Windows.Forms.Form
	{
		#region Setup State
		public SensorAutoSet ActiveSensor = SensorAutoSet.CUSTOM;
		public int ActiveLedCycleTime = 0;
		public DateTime O2UnitsSetTime;
		private DateTime SetTimeDutyCycle;
		private DateTime AutoGainEnableSetTime;
		private DateTime ParameterSetTime;
		private DateTime SetTimeAPD;
		private DateTime SetTimeBlueGain;
		private DateTime SetTimeRedGain;
		private DateTime SetTimeBlue;
		private DateTime SetTimeRed;
		private DateTime dtTimeoutStart = DateTime.Now;
		private bool bAutoSettingsUpdate = false;
		private bool DecayShowPhase = false;
		private int DecayDisplayZoom = 100;
		private int FFTZoom = (int)FFTGraphClass.FFTWidth.Bins512;
		#endregion

		public frmDevice(DeviceDisplay d)
		{
			InitializeComponent();
			this.MdiParent = frmMain.formMain;
			DevDisplay = d;
			ChartSupport = new DataChartSupportClass(this, d.Device, TimeScrollBar, ZoomAllLever, ZoomPlusTrend, ZoomMinusTrend,
												new DataChartSupportClass.delCompleteSetupNewDisplay(FinalizeSetupNewDataDisplay));
		}

		private void frmDevice_Load(object sender, System.EventArgs e)
		{
			DeviceInterface di = ChartSupport.DevInterface;
			foreach (Globals.DeviceSetupClass s in frmMain.AppData.DeviceSetup)
			{
				if (s != null && s.SerialNum == di.DeviceID)
				{
					ChartSupport.Setup = s;
					break;
				}
			}
			if (ChartSupport.Setup == null)
			{
				ChartSupport.Setup = new Globals.DeviceSetupClass();
				ChartSupport.Setup.SerialNum = di.DeviceID;
				frmMain.AppData.SetDefaults(ref ChartSupport.Setup);
			}
			// Shift held at start leaves the device's own settings in place.
			if (!di.ForFileViewing && !DevDisplay.DisableRestore)
				di.RestoreSettings(frmMain.AppData.SaveData, ChartSupport.Setup.SaveData);

			DevChartWaves = new DataChart(ChartSupport, ref chartWAVE, WaveformType.WAVEFORM, ref WaveGraphInfo,
								ChartSupport.WaveDisplaySize, 100, true, false, null);
			DevChartTrend = new DataChart(ChartSupport, ref chartTREND, WaveformType.TREND, ref di.TrendGraphInfo,
								(int)(60 * di.DeviceGetSensorDataRate(WaveformType.TREND)), 250, false, true, null);
			DevChartInvFFT = new DataChart(ChartSupport, ref chartINVFFT, WaveformType.INVFFT, ref InvFFTGraphInfo,
								ChartSupport.WaveDisplaySize, 100, true, false, null);
			foreach (DataChart dc in new DataChart[] { DevChartWaves, DevChartTrend, DevChartInvFFT })
			{
				dc.InitGraphSettings();
				dc.InitCommonDisplay();
			}
			decayCombo.SelectedIndex = 2;   // Blue + Red, as the waveform pane starts
			FFTGraphBlue = new FFTGraphClass(chartBlueFFT);
			FFTGraphRed = new FFTGraphClass(chartRedFFT);
			FFTGraphBlue.UpdateFFTWidth(FFTZoom);
			FFTGraphRed.UpdateFFTWidth(FFTZoom);

			_dataloggingSingleDevice = new DataLoggingSingleDevice(ChartSupport, butStartLog, labelLogging);

			propertySmartGridMain.SelectedObject = new DeviceSettingsView(di);
			UpdateAnalyteList(ChartSupport, frmMain.AppData.AnalyteList, comboAnalyteType, strAnalyteHdr, di.HOST_ANALYTE_NAME);
			setInterfaceMode(frmMain.AppData.ShowAdvancedSettings);

			FastTimer.Enabled = true;
			SlowTimer.Enabled = true;
		}

		/// <summary>
		/// Keeps this device's chart layout, time span and logging setup in AppData under its
		/// serial number.
		/// </summary>
		public void SaveDeviceSetup()
		{
			JoinAppData(ChartSupport.Setup);
			SaveDeviceSetup(ChartSupport.Setup.SerialNum, DevChartWaves, DevChartTrend, DevChartInvFFT);
		}

		/// <summary>
		/// Adds setup to AppData's entries when it is not one of them, so that AppData.xml keeps it.
		/// </summary>
		public static void JoinAppData(Globals.DeviceSetupClass setup)
		{
			if (Array.IndexOf(frmMain.AppData.DeviceSetup, setup) < 0)
			{
				Array.Resize(ref frmMain.AppData.DeviceSetup, frmMain.AppData.DeviceSetup.Length + 1);
				frmMain.AppData.DeviceSetup[frmMain.AppData.DeviceSetup.Length - 1] = setup;
			}
		}

		/// <summary>
		/// Copies the layout of each given chart into the AppData entry for serial, adding a
		/// default entry when there is none.
		/// </summary>
		public static void SaveDeviceSetup(string serial, DataChart waves, DataChart trend, DataChart invfft)
		{
			Globals.DeviceSetupClass setup = null;
			foreach (Globals.DeviceSetupClass s in frmMain.AppData.DeviceSetup)
			{
				if (s != null && s.SerialNum == serial)
				{
					setup = s;
					break;
				}
			}
			if (setup == null)
			{
				setup = new Globals.DeviceSetupClass();
				setup.SerialNum = serial;
				frmMain.AppData.SetDefaults(ref setup);
				JoinAppData(setup);
			}
			foreach (DataChart dc in new DataChart[] { waves, trend, invfft })
			{
				if (dc != null)
					DataChartSupportClass.SaveGraphSet(dc, setup);
			}
		}

		/// <summary>
		/// Puts the decay chart on the LED-off part of the cycle at the present zoom, when it is
		/// not there already.
		/// </summary>
		public void CheckPositionInvFFT()
		{
			SetPositionInvFFT(-1, -1, false);
		}

		private void SetGainDisplay(int step, double gain, ref GaugeContainer gauge, DateTime setTime)
		{
			gauge.NumericIndicators[0].Value = gain;
			gauge.LinearGauges[0].Pointers[0].Value = step;
			gauge.Refresh();
		}

		/// <summary>
		/// Refreshes the status table and the readouts from the values the last status poll and
		/// the last processed data left.
		/// </summary>
		public void UpdateStatusTable()
		{
			DeviceInterface di = ChartSupport.DevInterface;
			DeviceStatus[] shown = di.Status.Where(s => s != null && s.bShowInGui).OrderBy(s => s.Row).ToArray();
			if (statusDataSource.Rows.Count != shown.Length)
			{
				statusDataSource.Rows.Clear();
				foreach (DeviceStatus s in shown)
					statusDataSource.Rows.Add(new object[] { s.strParam, s.strValue, s.strComment });
			}
			for (int i = 0; i < shown.Length; i++)
			{
				if (!Equals(statusDataSource.Rows[i]["Value"], shown[i].strValue))
					statusDataSource.Rows[i]["Value"] = shown[i].strValue;
			}

			float temp = Trend(TrendStorage.SENSOR_TEMPERATURE);
			if (temp == float.MaxValue)
				temp = (float)InvalidSensorTemp;
			SetReadout(gaugeOxygen, Trend(TrendStorage.OXYGEN));
			SetReadout(gaugeTempC, temp);
			SetReadout(gaugeSensorTemp, temp);
			SetReadout(gaugePressure, Trend(TrendStorage.AIR_PRESSURE));
			SetReadout(gaugePressureAtm, Trend(TrendStorage.AIR_PRESSURE) / 101.325);
			SetReadout(gaugePhase, Trend(TrendStorage.TAU));
			// An open calibration dialog takes its tau from here.
			if (frmCal != null)
				SetReadout(frmCal.gaugeTau, Trend(TrendStorage.TAU));
			if (frmMain.frmCalMulti != null && !di.ForFileViewing)
				frmMain.frmCalMulti.SetCurrentTauValue(di.GetDeviceDescription(), Trend(TrendStorage.TAU));
			SetReadout(gaugeSNR, Trend(TrendStorage.BLUE_WAVEFORM_SNR));
			SetReadout(gaugeAPD, Trend(TrendStorage.APD_VOLTAGE));
			SetReadout(gaugeSlope, O2Slope());
			SetReadout(gaugeBaseline, di.NEOFOX_BASELINE_PHASE);
			SetReadout(gaugeAverage, di.NEOFOX_LED_AVG_CYCLES);
			txtO2Slope2.Text = di.TrendGraphInfo[(int)TrendStorage.OXYGEN].szUnits + " / min";
			txtSensorType.Text = DataChart.EnumText.Get(di.NEOFOX_SENSOR_AUTOSET);
			txtSensorCal.Text = DataChart.EnumText.Get(di.NEOFOX_CAL_METHOD);
			if (!di.ForFileViewing)
			{
				double firmware;
				SetReadout(gaugeBoardTemp, di.GetBoardTrendParam(Parameter.NEOFOX_TEMPERATURE, false, true));
				if (double.TryParse(di.strNEOFOX_FIRMWARE_VER, out firmware))
					SetReadout(gaugeFirmware, firmware);
			}
		}

		private float Trend(TrendStorage t)
		{
			return ChartSupport.DevInterface.dTempTrend[(int)t][0];
		}

		private static void SetReadout(GaugeContainer gauge, double value)
		{
			if (gauge.NumericIndicators[0].Value != value)
				gauge.NumericIndicators[0].Value = value;
		}

		/// <summary>
		/// The oxygen trend's least-squares slope over the last 10 seconds, per minute;
		/// InvalidSlope with fewer than two readings.
		/// </summary>
		private double O2Slope()
		{
			DeviceInterface di = ChartSupport.DevInterface;
			double rate = di.DeviceGetSensorDataRate(WaveformType.TREND);
			int end = di.DeviceGetCurrentDataPtr(WaveformType.TREND, ChartSupport.DevPaused);
			int n = 0;
			double sx = 0, sy = 0, sxx = 0, sxy = 0, v = 0;
			for (int p = Math.Max(0, end - (int)(10 * rate)); p < end; p++)
			{
				if (di.DeviceGetDataValue(WaveformType.TREND, (int)TrendStorage.OXYGEN, p, ref v, double.NaN) || double.IsNaN(v) || v == float.MaxValue)
					continue;
				n++; sx += p; sy += v; sxx += (double)p * p; sxy += p * v;
			}
			double d = n * sxx - sx * sx;
			if (n < 2 || d == 0)
				return InvalidSlope;
			return (n * sxy - sx * sy) / d * rate * 60;
		}

		/// <summary>
		/// With "Update from device" checked, the settings grid shows the device's values again
		/// once a second has passed since the last edit.
		/// </summary>
		private void CheckForSetupUpdates()
		{
			if (bAutoSettingsUpdate && (DateTime.Now - ParameterSetTime).TotalMilliseconds > 1000)
				propertySmartGridMain.Refresh();
		}

		/// <summary>
		/// Carries an edit from the settings grid on to what depends on it: oxygen units are
		/// shared by every device, the averaged mode keeps recovery two cycles below averaging.
		/// </summary>
		private void CheckParameterValueChanges(Parameter p, object value)
		{
			switch (p)
			{
				case Parameter.NEOFOX_OXYGEN_UNITS:
					O2UnitsSetTime = DateTime.Now;
					frmMain.UpdateO2UnitsAll((O2UnitsType)Convert.ToInt32(value));
					break;
				case Parameter.NEOFOX_LED_AVG_CYCLES:
					SetupRawOrAveraged();
					break;
			}
			propertySmartGridMain.Refresh();
		}

		/// <summary>
		/// Shows the device's settings in the property grid: one row per enabled setting, named
		/// and grouped as the settings table names them.
		/// </summary>
		private class DeviceSettingsView : CustomTypeDescriptor
		{
			private readonly PropertyDescriptorCollection rows = new PropertyDescriptorCollection(null);

			public DeviceSettingsView(DeviceInterface di)
			{
				foreach (DeviceSettings ds in di.Data)
					if (ds != null && ds.Enabled)
						rows.Add(new SettingRow(ds));
			}

			public override PropertyDescriptorCollection GetProperties() { return rows; }
			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return rows; }

			private class SettingRow : PropertyDescriptor
			{
				private readonly DeviceSettings Setting;

				public SettingRow(DeviceSettings ds)
					: base(ds.ParameterID.ToString(), new Attribute[] { new DisplayNameAttribute(ds.strDisplayName), new CategoryAttribute(ds.strCategory), new DescriptionAttribute(ds.strComment) })
				{
					Setting = ds;
				}

				public override Type ComponentType { get { return typeof(DeviceSettingsView); } }
				public override Type PropertyType { get { return Setting.ValueType; } }
				public override bool IsReadOnly { get { return false; } }
				public override bool CanResetValue(object component) { return false; }
				public override void ResetValue(object component) { }
				public override bool ShouldSerializeValue(object component) { return false; }
				public override object GetValue(object component) { return Setting.dsValue; }
				public override void SetValue(object component, object value) { Setting.dsValue = value; }
			}
		}
	}
}
