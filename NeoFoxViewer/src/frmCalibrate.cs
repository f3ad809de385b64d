/*
 * Windows Forms calibration dialog. This part of the class holds its disposal logic and its field
 * declarations. The fields are Infragistics and Dundas controls laid out on tab pages for
 * multi-point, two-point and single-point entry, with grids, charts and numeric editors. They sit
 * alongside float buffers for calibration values, a device reference and three completion flags.
 * The rest of the form's methods live in the class's other partial parts.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using DravoTec.WinForms;

namespace NeoFoxViewer
{
    public partial class frmCalibrate : System.Windows.Forms.Form
    {
        #region Constructor Destructor

        /// <summary>
        /// Standard Windows Forms disposal pattern: managed resources are released only when called
        /// with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a form whose designer container was never created. On the
            // finalizer path disposing is false, so components are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths so the base Form still releases its window handle and child
            // controls.
            base.Dispose(disposing);
        }
        #endregion

        #region members
        /// <summary>
        /// Constant gap between the Celsius and Kelvin scales, added to a Celsius reading to get
        /// Kelvin. For example, 25 °C + 273.15 = 298.15 K.
        /// </summary>
        private const double KelvinOffset = 273.15;

        private UltraTabControl tabCal;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraGrid gridMulti;
        private UltraLabel ultraLabel17;
        private UltraOptionSet optionMultiRegression;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraLabel ultraLabel8;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can reach this gauge
        /// directly.
        /// </summary>
        public GaugeContainer gaugeTau;
        private UltraLabel ultraLabel18;
        private UltraLabel ultraLabel15;
        private UltraLabel ultraLabel26;
        private UltraTextEditor txtCalSerialNum;
        private UltraLabel ultraLabel23;
        private UltraTextEditor txtCalNotes;
        private UltraLabel ultraLabel22;
        private UltraGroupBox ultraGroupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private UltraNumericEditor numTwoPt_O2_0;
        private UltraNumericEditor numTwoPt_Tau_1;
        private UltraLabel ultraLabel24;
        private UltraLabel ultraLabel20;
        private UltraNumericEditor numTwoPt_O2_1;
        private UltraNumericEditor numTwoPt_Tau_0;        
        private UltraLabel ultraLabel21;
        private UltraLabel ultraLabel25;
        private UltraButton butUseTau0;
        private UltraButton butUseTau1;   
        private IContainer components;
        private TableLayoutPanel OKCancelLayoutPanel;
        private UltraButton lang_Cancel;
        private UltraButton lang_OK;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource multiDataSource;
        private UltraGroupBox ultraGroupBox3;
        private UltraGroupBox ultraGroupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private UltraNumericEditor ultraNumericEditor1;
        private UltraNumericEditor ultraNumericEditor2;
        private UltraLabel ultraLabel1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraLabel ultraLabel16;
        private UltraLabel ultraLabel27;
        private UltraOptionSet optionCal;
        private UltraLabel ultraLabel28;
        private UltraButton butOpen;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraLabel ultraLabel30;
        private UltraLabel ultraLabel32;
        private UltraButton butSave;

        /// <summary>
        /// Float buffers for the two pairs of two-point calibration inputs, index 0 and 1 for
        /// lifetime and oxygen. They are held in fields apart from the numeric editors declared
        /// with similar names.
        /// </summary>
        private float _twoPointTau_0_buffer;
        private float _twoPointTau_1_buffer;
        private float _twoPointOxygen_0_buffer;
        private float _twoPointOxygen_1_buffer;
        /// <summary>
        /// Single-point counterparts of the two-point buffers, one oxygen and one lifetime value.
        /// </summary>
        private float _singlePointOxygen_buffer;
        private float _singlePointTau_buffer;
        /// <summary>
        /// Unlike its neighbours it has no buffer suffix, though it is also a private float.
        /// </summary>
        private float _singlePointTemperature;

        private UltraGroupBox ultraGroupBox4;
        private UltraLabel ultraLabel36;
        private UltraGroupBox ultraGroupBox5;
        private TableLayoutPanel tableLayoutPanel4;
        private UltraLabel ultraLabel39;
        private UltraLabel ultraLabel40;
        private UltraNumericEditor numTwoPt_M;
        private UltraGroupBox ultraGroupBox6;
        private TableLayoutPanel tableLayoutPanel5;
        private UltraNumericEditor numSinglePt_O2;
        private UltraNumericEditor numSinglePt_Tau;
        private UltraLabel ultraLabel37;
        private UltraButton butUseTauSinglePt;
        private UltraLabel ultraLabel38;
        private UltraLabel ultraLabel41;
        private UltraLabel ultraLabel19;
        private UltraNumericEditor numSinglePt_Temp;
        private UltraLabel ultraLabel33;
        private UltraLabel ultraLabel42;
        private UltraLabel ultraLabel10;
        /// <summary>
        /// Declared internal rather than private, so other types in the same assembly can reach
        /// this open dialog.
        /// </summary>
        internal System.Windows.Forms.OpenFileDialog OpenFileDialogCal;
        private System.Windows.Forms.SaveFileDialog SaveFileDialogCal;
        private UltraLabel ultraLabel11;
        private UltraOptionSet optionSensorType;

        /// <summary>
        /// Held as a field so the form's members share one device interface instead of each
        /// receiving it separately.
        /// </summary>
        private DeviceInterface Dev;
        private UltraNumericEditor numTwoPt_B;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo calDate;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private UltraButton butCalculate;
        private UltraLabel ultraLabel9;
        private UltraLabel ultraLabel13;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridConstants;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource constantsDataSource;
        private UltraGroupBox ultraGroupBox7;
        private Chart chartMulti;
        private UltraLabel ultraLabel2;
        private Chart chartTwoPoint;
        private Chart displayChart;
        /// <summary>
        /// Private flags, false until assigned, since bool fields default to false in C#.
        /// </summary>
        private bool bCalibrationComplete;
        private bool InitCompleteMultiPoint;
        private bool InitCompleteTwoPoint;

        #endregion members
    }
}
