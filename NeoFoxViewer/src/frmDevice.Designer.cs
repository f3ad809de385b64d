using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Dundas.Gauges.WinControl;

namespace NeoFoxViewer
{
	public partial class frmDevice : System.Windows.Forms.Form
	{
		#region Methods
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight);
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Parameter");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Value");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Comment");
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
			DravoTec.WinForms.Adornments.SolidBackground solidBackground1 = new DravoTec.WinForms.Adornments.SolidBackground();
			DravoTec.WinForms.Adornments.SolidBackground solidBackground2 = new DravoTec.WinForms.Adornments.SolidBackground();
			DravoTec.WinForms.Adornments.SolidBackground solidBackground3 = new DravoTec.WinForms.Adornments.SolidBackground();
			DravoTec.WinForms.Adornments.SolidBackground solidBackground4 = new DravoTec.WinForms.Adornments.SolidBackground();
			DravoTec.WinForms.Adornments.SolidBackground solidBackground5 = new DravoTec.WinForms.Adornments.SolidBackground();
			this.FastTimer = new System.Windows.Forms.Timer(this.components);
			this.SlowTimer = new System.Windows.Forms.Timer(this.components);
			this.statusDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.ultraDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this.statusGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.chartBlueFFT = new DravoTec.WinForms.Chart();
			this.chartRedFFT = new DravoTec.WinForms.Chart();
			this.chartWAVE = new DravoTec.WinForms.Chart();
			this.chartINVFFT = new DravoTec.WinForms.Chart();
			this.chartTREND = new DravoTec.WinForms.Chart();
			this.gaugeAdcSample = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeLedCycle = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeLedCycle2 = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeBoardTemp = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugePressure = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeAverage = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeFirmware = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeSensorTemp = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeBaseline = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeAPD_HV = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeRedLED = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeBlueLED = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeBlueGainPGA = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeRedGainPGA = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeAPD = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeTempC = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugePressureAtm = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugePhase = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeSNR = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeOxygen = new Dundas.Gauges.WinControl.GaugeContainer();
			this.gaugeSlope = new Dundas.Gauges.WinControl.GaugeContainer();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel19 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel23 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel24 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel31 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel34 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel43 = new Infragistics.Win.Misc.UltraLabel();
			this.labelVersion = new Infragistics.Win.Misc.UltraLabel();
			this.txtSensorType = new Infragistics.Win.Misc.UltraLabel();
			this.txtSensorCal = new Infragistics.Win.Misc.UltraLabel();
			this.txtO2Slope1 = new Infragistics.Win.Misc.UltraLabel();
			this.txtO2Slope2 = new Infragistics.Win.Misc.UltraLabel();
			this.txtDutyCycle = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabelSensor = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabelGain = new Infragistics.Win.Misc.UltraLabel();
			this.butBaseline = new Infragistics.Win.Misc.UltraButton();
			this.ZoomMinusWave = new Infragistics.Win.Misc.UltraButton();
			this.ZoomPlusWave = new Infragistics.Win.Misc.UltraButton();
			this.butLedRateDown = new Infragistics.Win.Misc.UltraButton();
			this.butLedRateUp = new Infragistics.Win.Misc.UltraButton();
			this.butLedRateDown2 = new Infragistics.Win.Misc.UltraButton();
			this.butLedRateUp2 = new Infragistics.Win.Misc.UltraButton();
			this.butMinusFFT = new Infragistics.Win.Misc.UltraButton();
			this.butPlusFFT = new Infragistics.Win.Misc.UltraButton();
			this.butZoomMinusDecay = new Infragistics.Win.Misc.UltraButton();
			this.butZoomPlusDecay = new Infragistics.Win.Misc.UltraButton();
			this.butFoxy = new Infragistics.Win.Misc.UltraButton();
			this.butHioxy = new Infragistics.Win.Misc.UltraButton();
			this.butFospor = new Infragistics.Win.Misc.UltraButton();
			this.butAutomatic = new Infragistics.Win.Misc.UltraButton();
			this.butManual = new Infragistics.Win.Misc.UltraButton();
			this.butCurrReadings = new Infragistics.Win.Misc.UltraButton();
			this.ZoomPlusTrend = new Infragistics.Win.Misc.UltraButton();
			this.ZoomMinusTrend = new Infragistics.Win.Misc.UltraButton();
			this.ZoomAllLever = new Infragistics.Win.Misc.UltraButton();
			this.butStartLog = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonDataLogging = new Infragistics.Win.Misc.UltraButton();
			this.butClearData = new Infragistics.Win.Misc.UltraButton();
			this.butStart = new Infragistics.Win.Misc.UltraButton();
			this.butStop = new Infragistics.Win.Misc.UltraButton();
			this.TimeScrollBar = new System.Windows.Forms.HScrollBar();
			this.TrendGroup = new Infragistics.Win.Misc.UltraGroupBox();
			this.groupWaveform = new Infragistics.Win.Misc.UltraGroupBox();
			this.SetupGroupBox = new Infragistics.Win.Misc.UltraGroupBox();
			this.DecayWaveformGroup = new Infragistics.Win.Misc.UltraGroupBox();
			this.groupFFT = new Infragistics.Win.Misc.UltraGroupBox();
			this.gbSensorInfo = new Infragistics.Win.Misc.UltraGroupBox();
			this.grpGauges = new Infragistics.Win.Misc.UltraGroupBox();
			this.gbSimpleSetup = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.labelLogging = new Infragistics.Win.Misc.UltraGroupBox();
			this.grpSettings = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
			this.tableManual = new System.Windows.Forms.TableLayoutPanel();
			this.tableLeftSide = new System.Windows.Forms.TableLayoutPanel();
			this.optionLEDsensor = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.optionFFT = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.optionRaw = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.decayCombo = new System.Windows.Forms.ComboBox();
			this.checkShowPhase = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkLogView = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.checkHiLo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkAutoUpdateSettings = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraComboEditorSensorType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraComboEditorGainMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraComboEditorDutyCycle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.comboO2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.comboAnalyteType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.propertySmartGridMain = new VisualHint.SmartPropertyGrid.PropertyGrid();
			this._frmDeviceAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this._frmDeviceUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmDeviceUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmDeviceUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._frmDeviceUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow7 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow8 = new Infragistics.Win.UltraWinDock.DockableWindow();
			((System.ComponentModel.ISupportInitialize)(this.statusDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartTREND)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartWAVE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartINVFFT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartBlueFFT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartRedFFT)).BeginInit();
			this.TrendGroup.SuspendLayout();
			this.groupWaveform.SuspendLayout();
			this.DecayWaveformGroup.SuspendLayout();
			this.groupFFT.SuspendLayout();
			this.tableLeftSide.SuspendLayout();
			this.SuspendLayout();
			// 
			// FastTimer
			// 
			this.FastTimer.Interval = 100;
			this.FastTimer.Tick += new System.EventHandler(this.FastTimer_Tick);
			// 
			// SlowTimer
			// 
			this.SlowTimer.Interval = 1000;
			this.SlowTimer.Tick += new System.EventHandler(this.SlowTimer_Tick);
			// 
			// statusDataSource
			// 
			this.statusDataSource.AllowAdd = false;
			this.statusDataSource.AllowDelete = false;
			ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			this.statusDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
			// 
			// statusGrid
			// 
			this.statusGrid.DataSource = this.statusDataSource;
			this.statusGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusGrid.Name = "statusGrid";
			this.statusGrid.TabIndex = 0;
			// 
			// chartTREND
			// 
			this.chartTREND.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.chartTREND.AxisY.Grids.Interlaced = true;
			this.chartTREND.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
			this.chartTREND.AxisY.TextColor = System.Drawing.Color.White;
			this.chartTREND.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartTREND.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			solidBackground1.AssemblyName = "DravoTec.WinForms.Adornments";
			solidBackground1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.chartTREND.Background = solidBackground1;
			this.chartTREND.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.ThinLine, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
			this.chartTREND.ForeColor = System.Drawing.Color.White;
			this.chartTREND.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartTREND.PlotAreaColor = System.Drawing.Color.Transparent;
			this.chartTREND.Location = new System.Drawing.Point(6, 64);
			this.chartTREND.Name = "chartTREND";
			this.chartTREND.Size = new System.Drawing.Size(618, 372);
			this.chartTREND.TabIndex = 272;
			// 
			// butStart
			// 
			this.butStart.Location = new System.Drawing.Point(6, 8);
			this.butStart.Name = "butStart";
			this.butStart.Size = new System.Drawing.Size(96, 48);
			this.butStart.TabIndex = 273;
			this.butStart.Text = "Start";
			this.butStart.Click += new System.EventHandler(this.butStart_Click);
			// 
			// butStop
			// 
			this.butStop.Location = new System.Drawing.Point(6, 8);
			this.butStop.Name = "butStop";
			this.butStop.Size = new System.Drawing.Size(96, 48);
			this.butStop.TabIndex = 274;
			this.butStop.Text = "Stop";
			this.butStop.Visible = false;
			this.butStop.Click += new System.EventHandler(this.butStop_Click);
			// 
			// butClearData
			// 
			this.butClearData.Location = new System.Drawing.Point(108, 8);
			this.butClearData.Name = "butClearData";
			this.butClearData.Size = new System.Drawing.Size(96, 48);
			this.butClearData.TabIndex = 279;
			this.butClearData.Text = "Clear All Data";
			this.butClearData.Click += new System.EventHandler(this.ClearAllData);
			// 
			// labelLogging
			// 
			this.labelLogging.Controls.Add(this.ultraButtonDataLogging);
			this.labelLogging.Controls.Add(this.butStartLog);
			this.labelLogging.Location = new System.Drawing.Point(212, 6);
			this.labelLogging.Name = "labelLogging";
			this.labelLogging.Size = new System.Drawing.Size(177, 50);
			this.labelLogging.TabIndex = 280;
			this.labelLogging.Text = "Data Logging";
			// 
			// ultraButtonDataLogging
			// 
			this.ultraButtonDataLogging.Location = new System.Drawing.Point(7, 22);
			this.ultraButtonDataLogging.Name = "ultraButtonDataLogging";
			this.ultraButtonDataLogging.Size = new System.Drawing.Size(74, 22);
			this.ultraButtonDataLogging.TabIndex = 221;
			this.ultraButtonDataLogging.Text = "Setup...";
			this.ultraButtonDataLogging.Click += new System.EventHandler(this.ultraButtonDataLogging_Click_1);
			// 
			// butStartLog
			// 
			this.butStartLog.Enabled = false;
			this.butStartLog.Location = new System.Drawing.Point(92, 22);
			this.butStartLog.Name = "butStartLog";
			this.butStartLog.Size = new System.Drawing.Size(74, 22);
			this.butStartLog.TabIndex = 222;
			this.butStartLog.Text = "Start";
			this.butStartLog.Click += new System.EventHandler(this.butStartLog_Click);
			// 
			// ZoomMinusTrend
			// 
			this.ZoomMinusTrend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ZoomMinusTrend.Location = new System.Drawing.Point(6, 440);
			this.ZoomMinusTrend.Name = "ZoomMinusTrend";
			this.ZoomMinusTrend.Size = new System.Drawing.Size(24, 24);
			this.ZoomMinusTrend.TabIndex = 276;
			this.ZoomMinusTrend.Text = "-";
			this.ZoomMinusTrend.Click += new System.EventHandler(this.ZoomMinusTrend_Click);
			// 
			// ZoomPlusTrend
			// 
			this.ZoomPlusTrend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ZoomPlusTrend.Location = new System.Drawing.Point(30, 440);
			this.ZoomPlusTrend.Name = "ZoomPlusTrend";
			this.ZoomPlusTrend.Size = new System.Drawing.Size(24, 24);
			this.ZoomPlusTrend.TabIndex = 277;
			this.ZoomPlusTrend.Text = "+";
			this.ZoomPlusTrend.Click += new System.EventHandler(this.ZoomPlusTrend_Click);
			// 
			// ZoomAllLever
			// 
			this.ZoomAllLever.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ZoomAllLever.Location = new System.Drawing.Point(54, 440);
			this.ZoomAllLever.Name = "ZoomAllLever";
			this.ZoomAllLever.Size = new System.Drawing.Size(30, 24);
			this.ZoomAllLever.TabIndex = 278;
			this.ZoomAllLever.Text = "All";
			this.ZoomAllLever.Click += new System.EventHandler(this.ZoomAllTrend_Click);
			// 
			// TimeScrollBar
			// 
			this.TimeScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.TimeScrollBar.Location = new System.Drawing.Point(88, 440);
			this.TimeScrollBar.Name = "TimeScrollBar";
			this.TimeScrollBar.Size = new System.Drawing.Size(536, 24);
			this.TimeScrollBar.TabIndex = 275;
			this.TimeScrollBar.ValueChanged += new System.EventHandler(this.TimeScrollBar_ValueChanged);
			// 
			// TrendGroup
			// 
			this.TrendGroup.Controls.Add(this.butStart);
			this.TrendGroup.Controls.Add(this.butStop);
			this.TrendGroup.Controls.Add(this.butClearData);
			this.TrendGroup.Controls.Add(this.labelLogging);
			this.TrendGroup.Controls.Add(this.chartTREND);
			this.TrendGroup.Controls.Add(this.ZoomMinusTrend);
			this.TrendGroup.Controls.Add(this.ZoomPlusTrend);
			this.TrendGroup.Controls.Add(this.ZoomAllLever);
			this.TrendGroup.Controls.Add(this.TimeScrollBar);
			this.TrendGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TrendGroup.Name = "TrendGroup";
			this.TrendGroup.Size = new System.Drawing.Size(630, 470);
			this.TrendGroup.TabIndex = 1;
			// 
			// gaugeOxygen, gaugeTempC, gaugePressureAtm, gaugePhase, gaugeSNR, gaugeSlope
			// 
			this.InitReadout(this.gaugeOxygen, "gaugeOxygen", 5, 2);
			this.InitReadout(this.gaugeTempC, "gaugeTempC", 4, 1);
			this.InitReadout(this.gaugePressureAtm, "gaugePressureAtm", 4, 3);
			this.InitReadout(this.gaugePhase, "gaugePhase", 4, 3);
			this.InitReadout(this.gaugeSNR, "gaugeSNR", 4, 1);
			this.InitReadout(this.gaugeSlope, "gaugeSlope", 5, 2);
			// 
			// ultraLabel5, ultraLabel8, ultraLabel34, ultraLabel23, ultraLabel31, ultraLabel43
			// 
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Text = "Oxygen";
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Text = "Temperature (ºC)";
			this.ultraLabel34.Name = "ultraLabel34";
			this.ultraLabel34.Text = "Pressure (atm)";
			this.ultraLabel23.Name = "ultraLabel23";
			this.ultraLabel23.Text = "Tau (us)";
			this.ultraLabel31.Name = "ultraLabel31";
			this.ultraLabel31.Text = "Signal Quality (dB)";
			this.ultraLabel43.Name = "ultraLabel43";
			this.ultraLabel43.Text = "Oxygen Slope";
			this.txtO2Slope1.Name = "txtO2Slope1";
			this.txtO2Slope1.Text = "per minute";
			this.txtO2Slope2.Name = "txtO2Slope2";
			this.txtO2Slope2.Text = "";
			// 
			// comboO2
			// 
			valueListItem1.DataValue = 0;
			valueListItem1.DisplayText = "% of 1 atm";
			valueListItem2.DataValue = 1;
			valueListItem2.DisplayText = "Torr";
			valueListItem3.DataValue = 2;
			valueListItem3.DisplayText = "ppm";
			valueListItem4.DataValue = 3;
			valueListItem4.DisplayText = "umol/L";
			this.comboO2.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
			this.comboO2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.comboO2.Name = "comboO2";
			this.comboO2.TabIndex = 2;
			this.comboO2.ValueChanged += new System.EventHandler(this.comboO2_ValueChanged);
			// 
			// comboAnalyteType
			// 
			this.comboAnalyteType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.comboAnalyteType.Name = "comboAnalyteType";
			this.comboAnalyteType.TabIndex = 3;
			this.comboAnalyteType.ValueChanged += new System.EventHandler(this.comboAnalyteType_ValueChanged);
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.ColumnCount = 2;
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel10.Controls.Add(this.comboAnalyteType, 0, 0);
			this.tableLayoutPanel10.SetColumnSpan(this.comboAnalyteType, 2);
			this.tableLayoutPanel10.Controls.Add(this.ultraLabel5, 0, 1);
			this.tableLayoutPanel10.Controls.Add(this.comboO2, 1, 1);
			this.tableLayoutPanel10.Controls.Add(this.gaugeOxygen, 0, 2);
			this.tableLayoutPanel10.SetColumnSpan(this.gaugeOxygen, 2);
			this.tableLayoutPanel10.Controls.Add(this.ultraLabel8, 0, 3);
			this.tableLayoutPanel10.Controls.Add(this.ultraLabel34, 1, 3);
			this.tableLayoutPanel10.Controls.Add(this.gaugeTempC, 0, 4);
			this.tableLayoutPanel10.Controls.Add(this.gaugePressureAtm, 1, 4);
			this.tableLayoutPanel10.Controls.Add(this.ultraLabel23, 0, 5);
			this.tableLayoutPanel10.Controls.Add(this.ultraLabel31, 1, 5);
			this.tableLayoutPanel10.Controls.Add(this.gaugePhase, 0, 6);
			this.tableLayoutPanel10.Controls.Add(this.gaugeSNR, 1, 6);
			this.tableLayoutPanel10.Controls.Add(this.ultraLabel43, 0, 7);
			this.tableLayoutPanel10.Controls.Add(this.txtO2Slope1, 1, 7);
			this.tableLayoutPanel10.Controls.Add(this.gaugeSlope, 0, 8);
			this.tableLayoutPanel10.Controls.Add(this.txtO2Slope2, 1, 8);
			this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.RowCount = 9;
			// 
			// grpGauges
			// 
			this.grpGauges.Controls.Add(this.tableLayoutPanel10);
			this.grpGauges.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpGauges.Name = "grpGauges";
			this.grpGauges.Size = new System.Drawing.Size(250, 330);
			this.grpGauges.Text = "Readings";
			this.grpGauges.Click += new System.EventHandler(this.grpGauges_Click);
			// 
			// gbSensorInfo
			// 
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Text = "Sensor:";
			this.txtSensorType.Name = "txtSensorType";
			this.ultraLabel24.Name = "ultraLabel24";
			this.ultraLabel24.Text = "Calibration:";
			this.txtSensorCal.Name = "txtSensorCal";
			this.tableLayoutPanel11.ColumnCount = 2;
			this.tableLayoutPanel11.Controls.Add(this.ultraLabel1, 0, 0);
			this.tableLayoutPanel11.Controls.Add(this.txtSensorType, 1, 0);
			this.tableLayoutPanel11.Controls.Add(this.ultraLabel24, 0, 1);
			this.tableLayoutPanel11.Controls.Add(this.txtSensorCal, 1, 1);
			this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.RowCount = 2;
			this.gbSensorInfo.Controls.Add(this.tableLayoutPanel11);
			this.gbSensorInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSensorInfo.Name = "gbSensorInfo";
			this.gbSensorInfo.Size = new System.Drawing.Size(250, 70);
			this.gbSensorInfo.Text = "Sensor Information";
			this.gbSensorInfo.Click += new System.EventHandler(this.gbSensorInfo_Click);
			// 
			// gbSimpleSetup
			// 
			this.ultraLabelSensor.Name = "ultraLabelSensor";
			this.ultraLabelSensor.Text = "Sensor";
			this.ultraLabelGain.Name = "ultraLabelGain";
			this.ultraLabelGain.Text = "Gain";
			valueListItem5.DataValue = 0;
			valueListItem5.DisplayText = "FOXY";
			valueListItem6.DataValue = 1;
			valueListItem6.DisplayText = "HIOXY";
			valueListItem7.DataValue = 2;
			valueListItem7.DisplayText = "FOSPOR";
			this.ultraComboEditorSensorType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6,
            valueListItem7});
			this.ultraComboEditorSensorType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.ultraComboEditorSensorType.Name = "ultraComboEditorSensorType";
			this.ultraComboEditorSensorType.SelectionChangeCommitted += new System.EventHandler(this.ultraComboEditorSensorType_SelectionChangedCommitted);
			valueListItem8.DataValue = 0;
			valueListItem8.DisplayText = "Automatic";
			valueListItem9.DataValue = 1;
			valueListItem9.DisplayText = "Manual";
			this.ultraComboEditorGainMode.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9});
			this.ultraComboEditorGainMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.ultraComboEditorGainMode.Name = "ultraComboEditorGainMode";
			this.ultraComboEditorGainMode.SelectionChangeCommitted += new System.EventHandler(this.ultraComboEditorGainMode_SelectionChangeCommitted);
			this.tableLayoutPanel9.ColumnCount = 2;
			this.tableLayoutPanel9.Controls.Add(this.ultraLabelSensor, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this.ultraComboEditorSensorType, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this.ultraLabelGain, 0, 1);
			this.tableLayoutPanel9.Controls.Add(this.ultraComboEditorGainMode, 1, 1);
			this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.RowCount = 2;
			this.gbSimpleSetup.Controls.Add(this.tableLayoutPanel9);
			this.gbSimpleSetup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSimpleSetup.Name = "gbSimpleSetup";
			this.gbSimpleSetup.Size = new System.Drawing.Size(250, 76);
			this.gbSimpleSetup.Text = "Setup";
			// 
			// ultraGroupBox3
			// 
			valueListItem10.DataValue = 0;
			valueListItem10.DisplayText = "Slow";
			valueListItem11.DataValue = 1;
			valueListItem11.DisplayText = "Medium";
			valueListItem12.DataValue = 2;
			valueListItem12.DisplayText = "Fast";
			valueListItem13.DataValue = 3;
			valueListItem13.DisplayText = "Manual";
			this.ultraComboEditorDutyCycle.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13});
			this.ultraComboEditorDutyCycle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.ultraComboEditorDutyCycle.Name = "ultraComboEditorDutyCycle";
			this.ultraComboEditorDutyCycle.ValueChanged += new System.EventHandler(this.ultraComboEditorDutyCycle_ValueChanged);
			this.txtDutyCycle.Name = "txtDutyCycle";
			this.tableLayoutPanel12.ColumnCount = 2;
			this.tableLayoutPanel12.Controls.Add(this.ultraComboEditorDutyCycle, 0, 0);
			this.tableLayoutPanel12.Controls.Add(this.txtDutyCycle, 1, 0);
			this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel12.Name = "tableLayoutPanel12";
			this.tableLayoutPanel12.RowCount = 1;
			this.ultraGroupBox3.Controls.Add(this.tableLayoutPanel12);
			this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(250, 50);
			this.ultraGroupBox3.Text = "Duty Cycle";
			// 
			// ultraGroupBox2
			// 
			this.butCurrReadings.Location = new System.Drawing.Point(8, 20);
			this.butCurrReadings.Name = "butCurrReadings";
			this.butCurrReadings.Size = new System.Drawing.Size(120, 24);
			this.butCurrReadings.Text = "Current Readings...";
			this.butCurrReadings.Click += new System.EventHandler(this.butCurrReadings_Click);
			this.ultraGroupBox2.Controls.Add(this.butCurrReadings);
			this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(250, 52);
			this.ultraGroupBox2.Text = "Connection";
			this.ultraGroupBox2.DoubleClick += new System.EventHandler(this.ultraGroupBox2_DoubleClick);
			// 
			// tableLeftSide
			// 
			this.tableLeftSide.ColumnCount = 1;
			this.tableLeftSide.Controls.Add(this.gbSensorInfo, 0, 0);
			this.tableLeftSide.Controls.Add(this.grpGauges, 0, 1);
			this.tableLeftSide.Controls.Add(this.gbSimpleSetup, 0, 2);
			this.tableLeftSide.Controls.Add(this.ultraGroupBox3, 0, 3);
			this.tableLeftSide.Controls.Add(this.ultraGroupBox2, 0, 4);
			this.tableLeftSide.Dock = System.Windows.Forms.DockStyle.Left;
			this.tableLeftSide.Name = "tableLeftSide";
			this.tableLeftSide.RowCount = 5;
			this.tableLeftSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tableLeftSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLeftSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 82F));
			this.tableLeftSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tableLeftSide.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
			this.tableLeftSide.Size = new System.Drawing.Size(260, 600);
			this.tableLeftSide.TabIndex = 0;
			// 
			// groupWaveform
			// 
			((System.ComponentModel.ISupportInitialize)(this.optionLEDsensor)).BeginInit();
			valueListItem14.DataValue = 0;
			valueListItem14.DisplayText = "Blue";
			valueListItem15.DataValue = 1;
			valueListItem15.DisplayText = "Red";
			valueListItem16.DataValue = 2;
			valueListItem16.DisplayText = "Blue + Red";
			this.optionLEDsensor.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem14,
            valueListItem15,
            valueListItem16});
			this.optionLEDsensor.Location = new System.Drawing.Point(6, 20);
			this.optionLEDsensor.Name = "optionLEDsensor";
			this.optionLEDsensor.Size = new System.Drawing.Size(100, 70);
			this.optionLEDsensor.Value = 2;
			this.optionLEDsensor.ValueChanged += new System.EventHandler(this.optionLEDsensor_ValueChanged);
			((System.ComponentModel.ISupportInitialize)(this.optionRaw)).BeginInit();
			valueListItem17.DataValue = 0;
			valueListItem17.DisplayText = "Raw";
			valueListItem18.DataValue = 1;
			valueListItem18.DisplayText = "Averaged";
			this.optionRaw.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem17,
            valueListItem18});
			this.optionRaw.Location = new System.Drawing.Point(6, 96);
			this.optionRaw.Name = "optionRaw";
			this.optionRaw.Size = new System.Drawing.Size(100, 50);
			this.optionRaw.Value = 0;
			this.optionRaw.ValueChanged += new System.EventHandler(this.optionRaw_ValueChanged);
			this.checkHiLo.Location = new System.Drawing.Point(6, 150);
			this.checkHiLo.Name = "checkHiLo";
			this.checkHiLo.Size = new System.Drawing.Size(100, 20);
			this.checkHiLo.Text = "Hi/Lo";
			this.checkHiLo.CheckedChanged += new System.EventHandler(this.checkHiLo_CheckedChanged);
			this.butBaseline.Location = new System.Drawing.Point(6, 176);
			this.butBaseline.Name = "butBaseline";
			this.butBaseline.Size = new System.Drawing.Size(100, 24);
			this.butBaseline.Text = "Set Baseline";
			this.butBaseline.Click += new System.EventHandler(this.butTest1butTest1_Click);
			this.ZoomMinusWave.Location = new System.Drawing.Point(6, 206);
			this.ZoomMinusWave.Name = "ZoomMinusWave";
			this.ZoomMinusWave.Size = new System.Drawing.Size(24, 24);
			this.ZoomMinusWave.Text = "-";
			this.ZoomMinusWave.Click += new System.EventHandler(this.ZoomMinusWave_Click);
			this.ZoomPlusWave.Location = new System.Drawing.Point(30, 206);
			this.ZoomPlusWave.Name = "ZoomPlusWave";
			this.ZoomPlusWave.Size = new System.Drawing.Size(24, 24);
			this.ZoomPlusWave.Text = "+";
			this.ZoomPlusWave.Click += new System.EventHandler(this.ZoomPlusWave_Click);
			this.chartWAVE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.chartWAVE.AxisY.Grids.Interlaced = true;
			this.chartWAVE.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
			this.chartWAVE.AxisY.TextColor = System.Drawing.Color.White;
			this.chartWAVE.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartWAVE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			solidBackground2.AssemblyName = "DravoTec.WinForms.Adornments";
			solidBackground2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.chartWAVE.Background = solidBackground2;
			this.chartWAVE.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.ThinLine, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
			this.chartWAVE.ForeColor = System.Drawing.Color.White;
			this.chartWAVE.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartWAVE.PlotAreaColor = System.Drawing.Color.Transparent;
			this.chartWAVE.Location = new System.Drawing.Point(112, 20);
			this.chartWAVE.Name = "chartWAVE";
			this.chartWAVE.Size = new System.Drawing.Size(280, 260);
			this.groupWaveform.Controls.Add(this.optionLEDsensor);
			this.groupWaveform.Controls.Add(this.optionRaw);
			this.groupWaveform.Controls.Add(this.checkHiLo);
			this.groupWaveform.Controls.Add(this.butBaseline);
			this.groupWaveform.Controls.Add(this.ZoomMinusWave);
			this.groupWaveform.Controls.Add(this.ZoomPlusWave);
			this.groupWaveform.Controls.Add(this.chartWAVE);
			this.groupWaveform.Name = "groupWaveform";
			this.groupWaveform.Size = new System.Drawing.Size(400, 290);
			this.groupWaveform.Text = "LED Waveform";
			// 
			// DecayWaveformGroup
			// 
			this.decayCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.decayCombo.Items.AddRange(new object[] {
            "Blue",
            "Red",
            "Blue + Red",
            "Blue + Red + Phase",
            "Blue + Phase + Exponential"});
			this.decayCombo.Location = new System.Drawing.Point(6, 20);
			this.decayCombo.Name = "decayCombo";
			this.decayCombo.Size = new System.Drawing.Size(100, 21);
			this.decayCombo.SelectedIndexChanged += new System.EventHandler(this.decayCombo_SelectedIndexChanged);
			this.checkShowPhase.Location = new System.Drawing.Point(6, 48);
			this.checkShowPhase.Name = "checkShowPhase";
			this.checkShowPhase.Size = new System.Drawing.Size(100, 20);
			this.checkShowPhase.Text = "Show Phase";
			this.checkShowPhase.CheckedChanged += new System.EventHandler(this.checkShowPhase_CheckedChanged);
			this.checkLogView.Location = new System.Drawing.Point(6, 72);
			this.checkLogView.Name = "checkLogView";
			this.checkLogView.Size = new System.Drawing.Size(100, 20);
			this.checkLogView.Text = "Log Scale";
			this.checkLogView.CheckedChanged += new System.EventHandler(this.checkLogView_CheckedChanged);
			this.butZoomMinusDecay.Location = new System.Drawing.Point(6, 98);
			this.butZoomMinusDecay.Name = "butZoomMinusDecay";
			this.butZoomMinusDecay.Size = new System.Drawing.Size(24, 24);
			this.butZoomMinusDecay.Text = "-";
			this.butZoomMinusDecay.Click += new System.EventHandler(this.butZoomMinusDecay_Click);
			this.butZoomPlusDecay.Location = new System.Drawing.Point(30, 98);
			this.butZoomPlusDecay.Name = "butZoomPlusDecay";
			this.butZoomPlusDecay.Size = new System.Drawing.Size(24, 24);
			this.butZoomPlusDecay.Text = "+";
			this.butZoomPlusDecay.Click += new System.EventHandler(this.butZoomPlusDecay_Click);
			this.chartINVFFT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.chartINVFFT.AxisY.Grids.Interlaced = true;
			this.chartINVFFT.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
			this.chartINVFFT.AxisY.TextColor = System.Drawing.Color.White;
			this.chartINVFFT.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartINVFFT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			solidBackground3.AssemblyName = "DravoTec.WinForms.Adornments";
			solidBackground3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.chartINVFFT.Background = solidBackground3;
			this.chartINVFFT.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.ThinLine, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
			this.chartINVFFT.ForeColor = System.Drawing.Color.White;
			this.chartINVFFT.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartINVFFT.PlotAreaColor = System.Drawing.Color.Transparent;
			this.chartINVFFT.Location = new System.Drawing.Point(112, 20);
			this.chartINVFFT.Name = "chartINVFFT";
			this.chartINVFFT.Size = new System.Drawing.Size(280, 260);
			this.DecayWaveformGroup.Controls.Add(this.decayCombo);
			this.DecayWaveformGroup.Controls.Add(this.checkShowPhase);
			this.DecayWaveformGroup.Controls.Add(this.checkLogView);
			this.DecayWaveformGroup.Controls.Add(this.butZoomMinusDecay);
			this.DecayWaveformGroup.Controls.Add(this.butZoomPlusDecay);
			this.DecayWaveformGroup.Controls.Add(this.chartINVFFT);
			this.DecayWaveformGroup.Name = "DecayWaveformGroup";
			this.DecayWaveformGroup.Size = new System.Drawing.Size(400, 290);
			this.DecayWaveformGroup.Text = "Decay Waveform";
			// 
			// groupFFT
			// 
			((System.ComponentModel.ISupportInitialize)(this.optionFFT)).BeginInit();
			valueListItem19.DataValue = 0;
			valueListItem19.DisplayText = "Blue";
			valueListItem20.DataValue = 1;
			valueListItem20.DisplayText = "Red";
			this.optionFFT.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem19,
            valueListItem20});
			this.optionFFT.Location = new System.Drawing.Point(6, 20);
			this.optionFFT.Name = "optionFFT";
			this.optionFFT.Size = new System.Drawing.Size(100, 50);
			this.optionFFT.Value = 0;
			this.optionFFT.ValueChanged += new System.EventHandler(this.optionFFT_ValueChanged);
			this.ultraLabel22.Location = new System.Drawing.Point(6, 76);
			this.ultraLabel22.Name = "ultraLabel22";
			this.ultraLabel22.Size = new System.Drawing.Size(100, 16);
			this.ultraLabel22.Text = "Width";
			this.butMinusFFT.Location = new System.Drawing.Point(6, 94);
			this.butMinusFFT.Name = "butMinusFFT";
			this.butMinusFFT.Size = new System.Drawing.Size(24, 24);
			this.butMinusFFT.Text = "-";
			this.butMinusFFT.Click += new System.EventHandler(this.butMinusFFT_Click);
			this.butPlusFFT.Location = new System.Drawing.Point(30, 94);
			this.butPlusFFT.Name = "butPlusFFT";
			this.butPlusFFT.Size = new System.Drawing.Size(24, 24);
			this.butPlusFFT.Text = "+";
			this.butPlusFFT.Click += new System.EventHandler(this.butPlusFFT_Click);
			this.chartBlueFFT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.chartBlueFFT.AxisY.Grids.Interlaced = true;
			this.chartBlueFFT.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
			this.chartBlueFFT.AxisY.TextColor = System.Drawing.Color.White;
			this.chartBlueFFT.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartBlueFFT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			solidBackground4.AssemblyName = "DravoTec.WinForms.Adornments";
			solidBackground4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.chartBlueFFT.Background = solidBackground4;
			this.chartBlueFFT.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.ThinLine, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
			this.chartBlueFFT.ForeColor = System.Drawing.Color.White;
			this.chartBlueFFT.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartBlueFFT.PlotAreaColor = System.Drawing.Color.Transparent;
			this.chartBlueFFT.Location = new System.Drawing.Point(112, 20);
			this.chartBlueFFT.Name = "chartBlueFFT";
			this.chartBlueFFT.Size = new System.Drawing.Size(280, 260);
			this.chartRedFFT.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.chartRedFFT.AxisY.Grids.Interlaced = true;
			this.chartRedFFT.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
			this.chartRedFFT.AxisY.TextColor = System.Drawing.Color.White;
			this.chartRedFFT.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartRedFFT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			solidBackground5.AssemblyName = "DravoTec.WinForms.Adornments";
			solidBackground5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.chartRedFFT.Background = solidBackground5;
			this.chartRedFFT.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.ThinLine, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
			this.chartRedFFT.ForeColor = System.Drawing.Color.White;
			this.chartRedFFT.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.chartRedFFT.PlotAreaColor = System.Drawing.Color.Transparent;
			this.chartRedFFT.Location = new System.Drawing.Point(112, 20);
			this.chartRedFFT.Name = "chartRedFFT";
			this.chartRedFFT.Size = new System.Drawing.Size(280, 260);
			this.chartRedFFT.Visible = false;
			this.groupFFT.Controls.Add(this.optionFFT);
			this.groupFFT.Controls.Add(this.ultraLabel22);
			this.groupFFT.Controls.Add(this.butMinusFFT);
			this.groupFFT.Controls.Add(this.butPlusFFT);
			this.groupFFT.Controls.Add(this.chartBlueFFT);
			this.groupFFT.Controls.Add(this.chartRedFFT);
			this.groupFFT.Name = "groupFFT";
			this.groupFFT.Size = new System.Drawing.Size(400, 290);
			this.groupFFT.Text = "FFT";
			// 
			// SetupGroupBox: the manual gain sliders (APD, LED currents, PGA gains)
			// 
			this.InitSlider(this.gaugeAPD_HV, "gaugeAPD_HV", "APD", 1000);
			this.InitSlider(this.gaugeBlueLED, "gaugeBlueLED", "BlueLED", 1000);
			this.InitSlider(this.gaugeRedLED, "gaugeRedLED", "RedLED", 1000);
			this.InitSlider(this.gaugeBlueGainPGA, "gaugeBlueGainPGA", "BlueGain", 7);
			this.InitSlider(this.gaugeRedGainPGA, "gaugeRedGainPGA", "RedGain", 7);
			this.gaugeAPD_HV.PointerPositionChange += this.gaugeAPD_HV_PointerPositionChange;
			this.gaugeBlueLED.PointerPositionChange += this.gaugeAPD_HV_PointerPositionChange;
			this.gaugeRedLED.PointerPositionChange += this.gaugeAPD_HV_PointerPositionChange;
			this.gaugeBlueGainPGA.PointerPositionChange += this.gaugeAPD_HV_PointerPositionChange;
			this.gaugeRedGainPGA.PointerPositionChange += this.gaugeAPD_HV_PointerPositionChange;
			this.InitReadout(this.gaugeAPD, "gaugeAPD", 4, 1);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Text = "APD (V)";
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Text = "Blue LED (%)";
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Text = "Red LED (%)";
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Text = "Blue Gain";
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Text = "Red Gain";
			this.tableManual.ColumnCount = 5;
			this.tableManual.Controls.Add(this.ultraLabel9, 0, 0);
			this.tableManual.Controls.Add(this.ultraLabel10, 1, 0);
			this.tableManual.Controls.Add(this.ultraLabel11, 2, 0);
			this.tableManual.Controls.Add(this.ultraLabel12, 3, 0);
			this.tableManual.Controls.Add(this.ultraLabel13, 4, 0);
			this.tableManual.Controls.Add(this.gaugeAPD_HV, 0, 1);
			this.tableManual.Controls.Add(this.gaugeBlueLED, 1, 1);
			this.tableManual.Controls.Add(this.gaugeRedLED, 2, 1);
			this.tableManual.Controls.Add(this.gaugeBlueGainPGA, 3, 1);
			this.tableManual.Controls.Add(this.gaugeRedGainPGA, 4, 1);
			this.tableManual.Controls.Add(this.gaugeAPD, 0, 2);
			this.tableManual.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableManual.Name = "tableManual";
			this.tableManual.RowCount = 3;
			this.tableManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			// 
			// tableLayoutPanel1: LED rate and ADC sample rate
			// 
			this.butLedRateDown.Name = "butLedRateDown";
			this.butLedRateDown.Size = new System.Drawing.Size(24, 24);
			this.butLedRateDown.Text = "-";
			this.butLedRateDown.Click += new System.EventHandler(this.butLedRateDown_Click);
			this.butLedRateUp.Name = "butLedRateUp";
			this.butLedRateUp.Size = new System.Drawing.Size(24, 24);
			this.butLedRateUp.Text = "+";
			this.butLedRateUp.Click += new System.EventHandler(this.butLedRateUp_Click);
			this.InitReadout(this.gaugeLedCycle, "gaugeLedCycle", 5, 1);
			this.InitReadout(this.gaugeAdcSample, "gaugeAdcSample", 5, 1);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Text = "ADC Sample Rate (kHz)";
			this.ultraLabel3.Click += new System.EventHandler(this.ultraLabel3_Click);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Text = "LED Rate (Hz)";
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel4, 0, 0);
			this.tableLayoutPanel1.SetColumnSpan(this.ultraLabel4, 3);
			this.tableLayoutPanel1.Controls.Add(this.butLedRateDown, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.gaugeLedCycle, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.butLedRateUp, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel3, 0, 2);
			this.tableLayoutPanel1.SetColumnSpan(this.ultraLabel3, 3);
			this.tableLayoutPanel1.Controls.Add(this.gaugeAdcSample, 1, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 4;
			// 
			// tableLayoutPanel2: device readouts
			// 
			this.InitReadout(this.gaugeBoardTemp, "gaugeBoardTemp", 4, 1);
			this.InitReadout(this.gaugeSensorTemp, "gaugeSensorTemp", 4, 1);
			this.InitReadout(this.gaugePressure, "gaugePressure", 5, 1);
			this.InitReadout(this.gaugeAverage, "gaugeAverage", 4, 0);
			this.InitReadout(this.gaugeBaseline, "gaugeBaseline", 5, 2);
			this.InitReadout(this.gaugeFirmware, "gaugeFirmware", 5, 2);
			this.ultraLabel14.Name = "ultraLabel14";
			this.ultraLabel14.Text = "Board Temp (ºC)";
			this.ultraLabel15.Name = "ultraLabel15";
			this.ultraLabel15.Text = "Sensor Temp (ºC)";
			this.ultraLabel17.Name = "ultraLabel17";
			this.ultraLabel17.Text = "Pressure (kPa)";
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Text = "LED Averages";
			this.ultraLabel19.Name = "ultraLabel19";
			this.ultraLabel19.Text = "Baseline Phase";
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Text = "Firmware";
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel14, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.gaugeBoardTemp, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel15, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.gaugeSensorTemp, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel17, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.gaugePressure, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel18, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.gaugeAverage, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel19, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.gaugeBaseline, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.labelVersion, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.gaugeFirmware, 1, 5);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 6;
			// 
			// tableLayoutPanel5: sensor buttons
			// 
			this.ultraLabel20.Name = "ultraLabel20";
			this.ultraLabel20.Text = "Sensor";
			this.butFoxy.Name = "butFoxy";
			this.butFoxy.Text = "FOXY";
			this.butFoxy.Click += new System.EventHandler(this.butFoxy_Click);
			this.butHioxy.Name = "butHioxy";
			this.butHioxy.Text = "HIOXY";
			this.butHioxy.Click += new System.EventHandler(this.butHioxy_Click);
			this.butFospor.Name = "butFospor";
			this.butFospor.Text = "FOSPOR";
			this.butFospor.Click += new System.EventHandler(this.butFospor_Click);
			this.tableLayoutPanel6.ColumnCount = 3;
			this.tableLayoutPanel6.Controls.Add(this.butFoxy, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.butHioxy, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.butFospor, 2, 0);
			this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.RowCount = 1;
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.Controls.Add(this.ultraLabel20, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 1);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 2;
			// 
			// tableLayoutPanel7: gain buttons
			// 
			this.ultraLabel21.Name = "ultraLabel21";
			this.ultraLabel21.Text = "Gain";
			this.butAutomatic.Name = "butAutomatic";
			this.butAutomatic.Text = "Automatic";
			this.butAutomatic.Click += new System.EventHandler(this.butAutomatic_Click);
			this.butManual.Name = "butManual";
			this.butManual.Text = "Manual";
			this.butManual.Click += new System.EventHandler(this.butManual_Click);
			this.tableLayoutPanel8.ColumnCount = 2;
			this.tableLayoutPanel8.Controls.Add(this.butAutomatic, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.butManual, 1, 0);
			this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 1;
			this.tableLayoutPanel7.ColumnCount = 1;
			this.tableLayoutPanel7.Controls.Add(this.ultraLabel21, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.tableLayoutPanel8, 0, 1);
			this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.RowCount = 2;
			// 
			// tableLayoutPanel3: the second LED rate control beside the sliders
			// 
			this.ultraLabel16.Name = "ultraLabel16";
			this.ultraLabel16.Text = "LED Rate (Hz)";
			this.butLedRateDown2.Name = "butLedRateDown2";
			this.butLedRateDown2.Size = new System.Drawing.Size(24, 24);
			this.butLedRateDown2.Text = "-";
			this.butLedRateDown2.Click += new System.EventHandler(this.butLedRateDown_Click);
			this.butLedRateUp2.Name = "butLedRateUp2";
			this.butLedRateUp2.Size = new System.Drawing.Size(24, 24);
			this.butLedRateUp2.Text = "+";
			this.butLedRateUp2.Click += new System.EventHandler(this.butLedRateUp_Click);
			this.InitReadout(this.gaugeLedCycle2, "gaugeLedCycle2", 5, 1);
			this.tableLayoutPanel3.ColumnCount = 4;
			this.tableLayoutPanel3.Controls.Add(this.ultraLabel16, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.butLedRateDown2, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.gaugeLedCycle2, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.butLedRateUp2, 3, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			// 
			// tableLayoutPanel4: the setup pane's layout
			// 
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel7, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.tableManual, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel1, 1, 1);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel3, 0, 2);
			this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel2, 1, 2);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 3;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.SetupGroupBox.Controls.Add(this.tableLayoutPanel4);
			this.SetupGroupBox.Name = "SetupGroupBox";
			this.SetupGroupBox.Size = new System.Drawing.Size(400, 290);
			this.SetupGroupBox.Text = "Acquisition Setup";
			// 
			// grpSettings
			// 
			this.chkAutoUpdateSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.chkAutoUpdateSettings.Name = "chkAutoUpdateSettings";
			this.chkAutoUpdateSettings.Text = "Update from device";
			this.chkAutoUpdateSettings.CheckedChanged += new System.EventHandler(this.chkAutoUpdateSettings_CheckedChanged);
			this.propertySmartGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertySmartGridMain.Name = "propertySmartGridMain";
			this.propertySmartGridMain.PropertyChanged += new VisualHint.SmartPropertyGrid.PropertyChangedEventHandler(this.propertySmartGridMain_PropertyChanged);
			this.grpSettings.Controls.Add(this.propertySmartGridMain);
			this.grpSettings.Controls.Add(this.chkAutoUpdateSettings);
			this.grpSettings.Name = "grpSettings";
			this.grpSettings.Size = new System.Drawing.Size(400, 290);
			this.grpSettings.Text = "Device Settings";
			this.groupWaveform.ResumeLayout(false);
			this.DecayWaveformGroup.ResumeLayout(false);
			this.groupFFT.ResumeLayout(false);
			// 
			// ultraDockManager
			// 
			dockableControlPane1.Control = this.groupWaveform;
			dockableControlPane1.Key = "Waveform";
			dockableControlPane1.Text = "Waveform";
			dockableControlPane2.Control = this.DecayWaveformGroup;
			dockableControlPane2.Key = "Decay";
			dockableControlPane2.Text = "Decay";
			dockableControlPane3.Control = this.groupFFT;
			dockableControlPane3.Key = "FFT";
			dockableControlPane3.Text = "FFT";
			dockableControlPane4.Control = this.SetupGroupBox;
			dockableControlPane4.Key = "Setup";
			dockableControlPane4.Text = "Setup";
			dockableControlPane5.Control = this.statusGrid;
			dockableControlPane5.Key = "Status";
			dockableControlPane5.Text = "Status";
			dockableControlPane6.Control = this.grpSettings;
			dockableControlPane6.Key = "Settings";
			dockableControlPane6.Text = "Settings";
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2,
            dockableControlPane3,
            dockableControlPane4,
            dockableControlPane5,
            dockableControlPane6});
			dockAreaPane1.Size = new System.Drawing.Size(420, 600);
			this.ultraDockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1});
			this.ultraDockManager.HostControl = this;
			this.ultraDockManager.BeforeDockChange += new Infragistics.Win.UltraWinDock.BeforeDockChangeEventHandler(this.ultraDockManager_BeforeDockChange);
			this.ultraDockManager.BeforeToggleDockState += new Infragistics.Win.UltraWinDock.CancelablePaneEventHandler(this.ultraDockManager_BeforeToggleDockState_1);
			// 
			// frmDevice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.ClientSize = new System.Drawing.Size(1100, 600);
			this.Controls.Add(this.TrendGroup);
			this.Controls.Add(this.tableLeftSide);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "frmDevice";
			this.Text = "Device";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDevice_FormClosing);
			this.Load += new System.EventHandler(this.frmDevice_Load);
			this.Shown += new System.EventHandler(this.frmDevice_Shown);
			this.VisibleChanged += new System.EventHandler(this.frmDevice_VisibleChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.optionLEDsensor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionRaw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionFFT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartTREND)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartWAVE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartINVFFT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartBlueFFT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartRedFFT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager)).EndInit();
			this.TrendGroup.BringToFront();
			this.TrendGroup.ResumeLayout(false);
			this.tableLeftSide.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// A digital readout: one mechanical numeric indicator filling the gauge, as the gauge
		/// view's gauges have.
		/// </summary>
		private void InitReadout(GaugeContainer gauge, string gaugeName, int digits, int decimals)
		{
			NumericIndicator numericIndicator = new NumericIndicator();
			gauge.BackColor = System.Drawing.Color.Transparent;
			gauge.BackFrame.BackColor = System.Drawing.Color.DimGray;
			gauge.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
			gauge.BackFrame.BackGradientType = GradientType.TopBottom;
			gauge.BackFrame.FrameShape = BackFrameShape.RoundedRectangular;
			gauge.BackFrame.FrameStyle = BackFrameStyle.Simple;
			gauge.Dock = System.Windows.Forms.DockStyle.Fill;
			gauge.MinimumSize = new System.Drawing.Size(60, 30);
			gauge.Name = gaugeName;
			numericIndicator.Name = "Default";
			numericIndicator.IndicatorStyle = NumericIndicatorStyle.Mechanical;
			numericIndicator.Digits = digits;
			numericIndicator.Decimals = decimals;
			numericIndicator.OffString = "---";
			numericIndicator.OutOfRangeString = "---";
			numericIndicator.Value = -1D;
			gauge.NumericIndicators.Add(numericIndicator);
		}

		/// <summary>
		/// A manual setting: an upright slider whose pointer (named for the setting, which the
		/// PointerPositionChange handler switches on) runs 0..max, with a readout of the value
		/// below it.
		/// </summary>
		private void InitSlider(GaugeContainer gauge, string gaugeName, string name, double max)
		{
			LinearGauge linearGauge = new LinearGauge();
			LinearPointer linearPointer = new LinearPointer();
			this.InitReadout(gauge, gaugeName, 4, 1);
			gauge.NumericIndicators[0].Location.Y = 82F;
			gauge.NumericIndicators[0].Size.Height = 18F;
			linearGauge.Name = name;
			linearGauge.Maximum = max;
			linearGauge.Size.Height = 80F;
			linearPointer.Name = name;
			linearPointer.Value = -1D;
			linearGauge.Pointers.Add(linearPointer);
			gauge.LinearGauges.Add(linearGauge);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
