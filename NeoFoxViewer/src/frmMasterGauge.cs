/*
 * Holds the field part of a partial Windows Forms form whose controls come from the Infragistics
 * editors and the Dundas gauge container. Alongside layout tables, group boxes and labels, it
 * declares six gauge containers, a three-by-four set of numeric editors with paired unit labels,
 * four combo editors, several save buttons, three Forms timers, and state for the parent form, a
 * chart helper, per-gauge setup objects and untyped device lists. Two constants cap the gauge and
 * combo counts.
 */
using System.Collections;
using System.ComponentModel; 
using System.Windows.Forms; 
using System.Resources;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

using Dundas.Gauges.WinControl;

namespace NeoFoxViewer
{
	public partial class frmMasterGauge : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound on gauges; six GaugeContainer fields, gaugeMaster0 to gaugeMaster5, are
		/// declared here, so indices 0 to 5 each have a control.
		/// </summary>
		const int MaxGauges = 6;
        /// <summary>
        /// Upper bound on combo selections; four UltraComboEditor fields are declared, comboAna1 to
        /// comboAna3 plus comboRef. A const with no modifier is private and fixed at compile time.
        /// </summary>
        const int MaxComboAna = 4;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// FastTimer and SlowTimer are System.Windows.Forms timers, so their Tick events run on the
        /// UI thread and handlers may touch these controls directly.
        /// </summary>
        private System.Windows.Forms.Timer FastTimer;
        private System.Windows.Forms.Timer SlowTimer;
        private System.Windows.Forms.TableLayoutPanel tableMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        /// <summary>
        /// Editor names follow numConcA{1..3}S{1..4}, each paired with a txtUnits label that has
        /// the same A and S suffix. This gives twelve editor and label pairs in total.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA1S1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraButton butSave1;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA1S1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA2S1;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA2S1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA3S1;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA3S1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA3S2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA2S2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA1S2;
        private Infragistics.Win.Misc.UltraButton butSave2;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA1S2;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA2S2;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA3S2;
        private Infragistics.Win.Misc.UltraButton butSave3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA1S3;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA1S3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA2S3;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA2S3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA3S3;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA3S3;
        private Infragistics.Win.Misc.UltraGroupBox grpInfo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        /// <summary>
        /// The combo editors and all six gauge containers are public, so other classes can read or
        /// change them without going through this form.
        /// </summary>
        public Infragistics.Win.UltraWinEditors.UltraComboEditor comboAna3;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor comboAna2;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor comboAna1;
        private Infragistics.Win.Misc.UltraButton butSave4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA1S4;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA1S4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA2S4;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA2S4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numConcA3S4;
        private Infragistics.Win.Misc.UltraLabel txtUnitsA3S4;
        private Infragistics.Win.Misc.UltraLabel txtReference;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor comboRef;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TableLayoutPanel tableGaugeMaster;
        private Infragistics.Win.Misc.UltraGroupBox grpParam6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        /// <summary>
        /// Gauge fields count from 0, while the group box and message label fields count from 1;
        /// grpParam6 and txtMessage6 sit next to gaugeMaster5, so numbers shift by one between
        /// these names.
        /// </summary>
        public Dundas.Gauges.WinControl.GaugeContainer gaugeMaster5;
        private Infragistics.Win.Misc.UltraLabel txtMessage6;
        private Infragistics.Win.Misc.UltraGroupBox grpParam5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeMaster4;
        private Infragistics.Win.Misc.UltraLabel txtMessage5;
        private Infragistics.Win.Misc.UltraGroupBox grpParam4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeMaster3;
        private Infragistics.Win.Misc.UltraLabel txtMessage4;
        private Infragistics.Win.Misc.UltraGroupBox grpParam3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private Infragistics.Win.Misc.UltraLabel txtMessage3;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeMaster2;
        private Infragistics.Win.Misc.UltraGroupBox grpParam2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel txtMessage2;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeMaster1;
        private Infragistics.Win.Misc.UltraGroupBox grpParam1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private Infragistics.Win.Misc.UltraLabel txtMessage1;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeMaster0;
        private Infragistics.Win.Misc.UltraButton butSave5;
        private Infragistics.Win.Misc.UltraButton butAddLog;
        private Infragistics.Win.Misc.UltraLabel txtCalFile;
        /// <summary>
        /// Reference typed as frmMain; it stays null until assigned.
        /// </summary>
        private frmMain formParent;
        private DataChartSupportClass ChartSupport;
        private System.Collections.ArrayList strFileMathNameList;
        /// <summary>
        /// Array of setup objects; its length is not fixed by this declaration and stays null until
        /// created.
        /// </summary>
        private Globals.GaugeSetupClass[] GaugeSetup;
        /// <summary>
        /// devID and devName are non-generic ArrayLists, so their items come back as object and
        /// need a cast when read.
        /// </summary>
        private System.Collections.ArrayList devID;
        private System.Collections.ArrayList devName;
        /// <summary>
        /// One flag per named timer; both start false as field defaults.
        /// </summary>
        private bool InFastTimerTick;
        private bool InSlowTimerTick;
        /// <summary>
        /// A third Forms timer, separate from FastTimer and SlowTimer; like them, its Tick runs on
        /// the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _delayTimer;
}
}
