/*
 * Holds the state of a device window form: text and numeric constants, the grid, chart, gauge,
 * button, combo and docking controls, two timers, and per-device chart, FFT, logging and auto-gain
 * objects with a few bool flags. Most control and data fields are public, so other classes can
 * read and change them directly rather than through this form. Fields with no initializer start at
 * the language default: null for references, false for bools, 0 for numbers, and the zero value
 * for the enum field.
 */
using System.ComponentModel;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using Infragistics.Win.Misc;
using Dundas.Gauges.WinControl;

namespace NeoFoxViewer
{
	public partial class frmDevice : System.Windows.Forms.Form
	{
		#region Constants

		/// <summary>
		/// Both constants are private doubles set to 9999 and are compile-time values, so any
		/// comparison against them is exact.
		/// </summary>
		private const double InvalidSensorTemp = 9999;
		private const double InvalidSlope = 9999;
        /// <summary>
        /// As a public const, this text is copied into every assembly that uses it at compile time,
        /// so a change only reaches other assemblies once they are rebuilt. The trailing space
        /// keeps any text appended after the header separate from it.
        /// </summary>
        public const string strAnalyteHdr = "Analyte: ";

		#endregion

        #region Private Data

        /// <summary>
        /// Typed as the IContainer interface from System.ComponentModel, so any container
        /// implementation can be assigned here.
        /// </summary>
        private IContainer components;
		

		/// <summary>
		/// FastTimer and SlowTimer are separate timer fields. Each has a matching private flag
		/// further down, InFastTimerTick and InSlowTimerTick.
		/// </summary>
		private Timer FastTimer;
		private UltraDataSource statusDataSource;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
		/// <summary>
		/// Public, unlike most controls here, so other classes can reach the dock manager and its
		/// panes directly.
		/// </summary>
		public UltraDockManager ultraDockManager;
		private Timer SlowTimer;
		private UltraGrid statusGrid;
		/// <summary>
		/// Fully qualified as DravoTec.WinForms.Chart. Later chart fields use the short name Chart,
		/// which resolves through the using directives.
		/// </summary>
		private DravoTec.WinForms.Chart chartBlueFFT;
		public Chart chartWAVE;
		private GaugeContainer gaugeAdcSample;
		private UltraLabel ultraLabel3;
		private UltraButton butBaseline;
		private GaugeContainer gaugeLedCycle;
		private UltraLabel ultraLabel4;
		private UltraButton ZoomMinusWave;
		private UltraButton ZoomPlusWave;
		public Chart chartINVFFT;
		private UltraGroupBox TrendGroup;
		private UltraGroupBox groupWaveform;
		private UltraButton butLedRateDown;
		private UltraButton butLedRateUp;
		private UltraGroupBox SetupGroupBox;
		private UltraLabel ultraLabel9;
		private UltraLabel ultraLabel13;
		private UltraLabel ultraLabel12;
		private UltraLabel ultraLabel11;
		private UltraLabel ultraLabel10;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private GaugeContainer gaugeBoardTemp;
		private GaugeContainer gaugePressure;
		private GaugeContainer gaugeAverage;
		private GaugeContainer gaugeFirmware;
		private UltraLabel ultraLabel14;
		public GaugeContainer gaugeSensorTemp;
		public GaugeContainer gaugeBaseline;
		private UltraLabel ultraLabel15;
		private UltraLabel ultraLabel17;
		private UltraLabel ultraLabel18;
		private UltraLabel ultraLabel19;
		private UltraLabel labelVersion;
		private UltraGroupBox DecayWaveformGroup;
		private UltraOptionSet optionLEDsensor;
		private DravoTec.WinForms.Chart chartRedFFT;
		private UltraGroupBox groupFFT;
		private UltraLabel ultraLabel22;
		private UltraOptionSet optionFFT;
		private UltraButton butMinusFFT;
		private UltraButton butPlusFFT;
		private UltraOptionSet optionRaw;
		private TableLayoutPanel tableManual;
		private GaugeContainer gaugeAPD_HV;
		private GaugeContainer gaugeRedLED;
		private GaugeContainer gaugeBlueLED;
		private GaugeContainer gaugeBlueGainPGA;
		private GaugeContainer gaugeAPD;
		private GaugeContainer gaugeRedGainPGA;
		private System.Windows.Forms.ComboBox decayCombo;
		private UltraCheckEditor checkShowPhase;
		private UltraCheckEditor checkLogView;
		private UltraButton butZoomMinusDecay;
		private UltraButton butZoomPlusDecay;
		private UltraCheckEditor checkHiLo;
		private TableLayoutPanel tableLayoutPanel4;
		private GaugeContainer gaugeLedCycle2;
		private UltraLabel ultraLabel16;
		private TableLayoutPanel tableLayoutPanel3;
		private UltraButton butLedRateUp2;
		private UltraButton butLedRateDown2;
		private TableLayoutPanel tableLayoutPanel5;
		private TableLayoutPanel tableLayoutPanel6;
		private UltraButton butFospor;
		private UltraButton butFoxy;
		private UltraLabel ultraLabel20;
		private UltraButton butHioxy;
		private TableLayoutPanel tableLayoutPanel7;
		private TableLayoutPanel tableLayoutPanel8;
		private UltraButton butManual;
		private UltraButton butAutomatic;
		private UltraLabel ultraLabel21;
		public UltraGroupBox gbSensorInfo;
		private TableLayoutPanel tableLayoutPanel11;
		private UltraLabel ultraLabel1;
		private UltraLabel txtSensorType;
		private UltraLabel ultraLabel24;
		private UltraLabel txtSensorCal;
		private UltraGroupBox grpGauges;
		private TableLayoutPanel tableLayoutPanel10;
		public Dundas.Gauges.WinControl.GaugeContainer gaugeTempC;
		public Dundas.Gauges.WinControl.GaugeContainer gaugePressureAtm;
		private UltraLabel ultraLabel5;
		private UltraLabel ultraLabel8;
		private UltraLabel ultraLabel34;
		private UltraLabel ultraLabel23;
		private UltraLabel ultraLabel31;
		private UltraLabel ultraLabel43;
		public GaugeContainer gaugePhase;
		private UltraButton butCurrReadings;
		private UltraButton ZoomPlusTrend;
		private UltraButton ZoomMinusTrend;
        /// <summary>
        /// Public scroll bar, so code outside the form can read or move its position.
        /// </summary>
        public HScrollBar TimeScrollBar;
		private UltraButton ZoomAllLever;
		public UltraGroupBox gbSimpleSetup;
		private TableLayoutPanel tableLayoutPanel9;
		private UltraComboEditor ultraComboEditorSensorType;
		private UltraComboEditor ultraComboEditorGainMode;
		private UltraLabel ultraLabelSensor;
		private UltraLabel ultraLabelGain;
		private UltraGroupBox ultraGroupBox2;
		public GaugeContainer gaugeSNR;
		private UltraComboEditor comboO2;
		public UltraGroupBox labelLogging;
		public UltraButton butStartLog;
		private UltraButton ultraButtonDataLogging;
		private UltraButton butClearData;
		private UltraGroupBox ultraGroupBox3;
		private TableLayoutPanel tableLayoutPanel12;
		private UltraLabel txtDutyCycle;
		private UltraComboEditor ultraComboEditorDutyCycle;
		public GaugeContainer gaugeOxygen;
		public Chart chartTREND;
		private UltraButton butStart;
		private UltraButton butStop;
		private UltraLabel ultraLabel2;
		private TableLayoutPanel tableLeftSide;
		public GaugeContainer gaugeSlope;
		private UltraLabel txtO2Slope1;
		private UltraLabel txtO2Slope2;
		/// <summary>
		/// A public reference to a calibration form. It is null until something assigns it, so
		/// callers must check it before use.
		/// </summary>
		public frmCalibrate frmCal;
		private UltraGroupBox grpSettings;
		private UltraCheckEditor chkAutoUpdateSettings;
		private VisualHint.SmartPropertyGrid.PropertyGrid propertySmartGridMain;
		public UltraComboEditor comboAnalyteType;
		/// <summary>
		/// These auto-hide, unpinned tab area, docking area and dockable window fields are all
		/// public. Any class holding this form can change the docked layout.
		/// </summary>
		public AutoHideControl _frmDeviceAutoHideControl;
		public UnpinnedTabArea _frmDeviceUnpinnedTabAreaTop;
		public UnpinnedTabArea _frmDeviceUnpinnedTabAreaBottom;
		public UnpinnedTabArea _frmDeviceUnpinnedTabAreaLeft;
		public UnpinnedTabArea _frmDeviceUnpinnedTabAreaRight;
		public WindowDockingArea windowDockingArea1;
		public DockableWindow dockableWindow8;
		public WindowDockingArea windowDockingArea11;
		public DockableWindow dockableWindow1;
		public DockableWindow dockableWindow2;
		public DockableWindow dockableWindow3;
		public DockableWindow dockableWindow4;
		public DockableWindow dockableWindow5;
		public DockableWindow dockableWindow6;
		public WindowDockingArea windowDockingArea6;
		public WindowDockingArea windowDockingArea4;
		public WindowDockingArea windowDockingArea3;
		public WindowDockingArea windowDockingArea2;
		public WindowDockingArea windowDockingArea8;
		public WindowDockingArea windowDockingArea7;
		public WindowDockingArea windowDockingArea9;
		public DockableWindow dockableWindow7;
		public WindowDockingArea windowDockingArea10;

		#endregion

		#region Public Properties

		/// <summary>
		/// These sit in a region called Public Properties but are plain public fields. Writes from
		/// other code go straight to the field with no accessor code in between. The explicit 0
		/// initializers give the same values as the defaults.
		/// </summary>
		public int NumGrids = 0;
		public int DecayDisplayPos = 0;
		public DeviceDisplay DevDisplay;
		/// <summary>
		/// Public despite the leading underscore, and null until assigned.
		/// </summary>
		public DataLoggingSingleDevice _dataloggingSingleDevice;
		/// <summary>
		/// A double rather than an integer type, so counts above 2^53 can no longer be held
		/// exactly.
		/// </summary>
		public double CurrentResetCount = 0;
		#endregion

        #region _Private Data
        /// <summary>
        /// The region title says private, but every field in it is public.
        /// </summary>
        public DataChart DevChartWaves;
		public DataChart DevChartTrend;
		public DataChart DevChartInvFFT;
		public FFTGraphClass FFTGraphBlue;
		public FFTGraphClass FFTGraphRed;
		public DataChartSupportClass ChartSupport;
		/// <summary>
		/// Starts false.
		/// </summary>
		public bool AutoGainCompleted;
		/// <summary>
		/// Starts as the enum's zero value: the member with value 0, or an unnamed 0 if the enum
		/// has no such member.
		/// </summary>
		public DeviceInterface.EnabledType ActiveAutoGain;
		private bool InFastTimerTick;
        /// <summary>
        /// Private bool that starts false, like the two in-tick flags around it.
        /// </summary>
        private bool bInResetMessage;
		private bool InSlowTimerTick;
		#endregion
	}
}
