/*
 * Shows the calibration setup held in frmMain.AppData.OptiCal as a grid and writes any edits back
 * when OK is clicked. The constructor builds the grid at run time. It puts a header row of
 * standard labels across the top. Under it, each analyte gets a name row and then an editing row
 * with a math-channel combo and its concentration editors. butOK_Click copies each control back
 * into the same setup object. It then refreshes each open master gauge and the gauge analyte list,
 * and saves AppData. Cancel only closes the dialog.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace NeoFoxViewer
{
	/// <summary>
	/// SelriDex Analyte Calibration: the math channel of each analyte and of the reference, and
	/// the concentrations of the four calibration standards of each analyte, as the gauge view's
	/// calibration uses them (Globals.OptiCal). OK stores them and shows them on the gauge views.
	/// </summary>
	public class frmCalibrateOptiMulti : System.Windows.Forms.Form
	{
		private const int MaxAnalytes = 4;	// three analytes and the reference
		private const int MaxStandards = 4;

		private System.Windows.Forms.TableLayoutPanel tableCal;
		private UltraLabel labelCalFile;
		private UltraButton butOK;
		private UltraButton butCancel;
		private UltraComboEditor[] AnaCombo = new UltraComboEditor[MaxAnalytes];
		/// <summary>
		/// The reference row (index MaxAnalytes - 1) is left null here; butOK_Click skips null
		/// entries when copying back.
		/// </summary>
		private UltraNumericEditor[,] CalConc = new UltraNumericEditor[MaxAnalytes, MaxStandards];

		public frmCalibrateOptiMulti()
		{
			InitializeComponent();
			Globals.OptiCalSetup cal = frmMain.AppData.OptiCal;
			for (int S = 0; S < MaxStandards; S++)
				tableCal.Controls.Add(new UltraLabel { Text = S == 0 ? "Blank" : "Standard " + S, Dock = DockStyle.Fill }, S + 1, 0);
			for (int A = 0; A < MaxAnalytes; A++)
			{
				// Each analyte takes two rows: its label at 2A+1, then its combo and editors at
				// 2A+2. For example, A=1 uses rows 3 and 4, and A=3 ends at row 8, inside RowCount
				// 9.
				tableCal.Controls.Add(new UltraLabel { Text = A < MaxAnalytes - 1 ? "Analyte " + (A + 1) : "Reference", Dock = DockStyle.Fill }, 0, 2 * A + 1);
				AnaCombo[A] = new UltraComboEditor { DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList, Dock = DockStyle.Fill };
				AnaCombo[A].ValueList = frmMathSetup.GetMathChannelList();
				// A negative channel shows as no selection; butOK_Click turns a null selection
				// back into -1.
				AnaCombo[A].Value = cal.Analyte[A].MathChannel < 0 ? null : cal.Analyte[A].MathChannel;
				tableCal.Controls.Add(AnaCombo[A], 0, 2 * A + 2);
				// The reference has no standards, as on the gauge view.
				for (int S = 0; S < MaxStandards && A < MaxAnalytes - 1; S++)
				{
					CalConc[A, S] = new UltraNumericEditor { MaskInput = "nnnnnn.nnnn", NumericType = NumericType.Double, Dock = DockStyle.Fill };
					CalConc[A, S].Value = cal.Analyte[A].Standard[S].Concentration;
					tableCal.Controls.Add(CalConc[A, S], S + 1, 2 * A + 2);
				}
			}
			// DateTime.MinValue is shown as "none" rather than as a date.
			labelCalFile.Text = "Calibration: " + (cal.CalTime == DateTime.MinValue ? "none" : cal.CalTime.ToString()) + "\r\n" + cal.strCalLogFile;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			Globals.OptiCalSetup cal = frmMain.AppData.OptiCal;
			for (int A = 0; A < MaxAnalytes; A++)
			{
				// The (int) cast unboxes the selected value, so the list's data values must be
				// boxed ints.
				cal.Analyte[A].MathChannel = AnaCombo[A].Value == null ? -1 : (int)AnaCombo[A].Value;
				for (int S = 0; S < MaxStandards; S++)
					if (CalConc[A, S] != null)
						cal.Analyte[A].Standard[S].Concentration = (double)CalConc[A, S].Value;
			}
			// Gauges are refreshed only after every analyte is copied, so they read a complete
			// setup before AppData is saved.
			foreach (frmMasterGauge form in frmMain.MasterGauges)
				if (form != null)
					form.SetCalInfo();
			frmMasterGauge.UpdateCalAnalyteList();
			frmMain.AppData.Write();
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.tableCal = new System.Windows.Forms.TableLayoutPanel();
			this.labelCalFile = new Infragistics.Win.Misc.UltraLabel();
			this.butOK = new Infragistics.Win.Misc.UltraButton();
			this.butCancel = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// tableCal
			// 
			this.tableCal.ColumnCount = 5;
			this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
			this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
			this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
			this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
			this.tableCal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
			this.tableCal.Location = new System.Drawing.Point(12, 12);
			this.tableCal.Name = "tableCal";
			this.tableCal.RowCount = 9;
			this.tableCal.Size = new System.Drawing.Size(560, 250);
			this.tableCal.TabIndex = 0;
			// 
			// labelCalFile
			// 
			this.labelCalFile.Location = new System.Drawing.Point(12, 270);
			this.labelCalFile.Name = "labelCalFile";
			this.labelCalFile.Size = new System.Drawing.Size(560, 36);
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(412, 314);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(74, 26);
			this.butOK.TabIndex = 1;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(498, 314);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(74, 26);
			this.butCancel.TabIndex = 2;
			this.butCancel.Text = "Cancel";
			// 
			// frmCalibrateOptiMulti
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(584, 352);
			this.Controls.Add(this.tableCal);
			this.Controls.Add(this.labelCalFile);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalibrateOptiMulti";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Analyte Calibration";
			this.ResumeLayout(false);
		}
	}
}
