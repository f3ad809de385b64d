/*
 * Shows and edits the log settings held in the parent's Setup.DataLog. The constructor copies each
 * setting into a control. When a log is running it disables every input and OK, so only Cancel can
 * close the dialog. OK checks that the folder exists, then writes the edited values back into that
 * same settings object and closes with DialogResult.OK. Cancel writes nothing back.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace NeoFoxViewer
{
	/// <summary>
	/// The Data Logging Setup dialog of a device or master tab: the log folder, file name prefix,
	/// interval, columns and automatic start of parent.Setup.DataLog. While a log is being written
	/// the settings are shown but cannot be changed.
	/// </summary>
	public class frmDataLoggingSingleDevice : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel labelLogFile;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPath;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtName;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numInterval;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor comboUnits;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor comboColumns;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutomatic;
		private Infragistics.Win.Misc.UltraButton butBrowse;
		private Infragistics.Win.Misc.UltraButton butOK;
		private Infragistics.Win.Misc.UltraButton butCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		/// <summary>
		/// Kept so that OK writes back to the same Setup.DataLog object the constructor read from.
		/// </summary>
		private DataChartSupportClass ChartSupport;

		public frmDataLoggingSingleDevice(DataChartSupportClass parent, bool isLoggingActive, string logFileName)
		{
			InitializeComponent();
			ChartSupport = parent;
			Globals.DataLogSetup log = parent.Setup.DataLog;
			txtPath.Text = log.Path;
			txtName.Text = log.Name;
			numInterval.Value = log.Interval;
			comboUnits.Value = log.IntervalUnits;
			comboColumns.Value = log.Columns;
			chkAutomatic.Checked = log.Automatic;
			labelLogFile.Text = isLoggingActive ? "Logging to " + logFileName : "Not logging";
			// One chained assignment sets Enabled on every input and on OK together. Cancel stays
			// enabled, so while a log is running the dialog can only show the settings.
			txtPath.Enabled = txtName.Enabled = numInterval.Enabled = comboUnits.Enabled = comboColumns.Enabled = chkAutomatic.Enabled = butBrowse.Enabled = butOK.Enabled = !isLoggingActive;
		}

		private void butBrowse_Click(object sender, EventArgs e)
		{
			// The browser opens at the typed folder; cancelling the browser keeps the typed text.
			folderBrowserDialog1.SelectedPath = txtPath.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				txtPath.Text = folderBrowserDialog1.SelectedPath;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// Runs before any field is written, so a missing folder leaves every setting unchanged
			// and the dialog open.
			if (!Directory.Exists(txtPath.Text))
			{
				MessageBox.Show("The log folder does not exist", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			Globals.DataLogSetup log = ChartSupport.Setup.DataLog;
			log.Path = txtPath.Text;
			// Only the name is trimmed; the path is stored as typed.
			log.Name = txtName.Text.Trim();
			// Keeps the interval at least 1, so a 0 entered is saved as 1.
			log.Interval = Math.Max(1, (int)numInterval.Value);
			log.IntervalUnits = (Globals.ExportUnitType)comboUnits.Value;
			log.Columns = (Globals.ExportColumn)comboColumns.Value;
			log.Automatic = chkAutomatic.Checked;
			// Setting DialogResult closes the modal dialog, and the caller sees OK only after
			// every value has been written.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.labelLogFile = new Infragistics.Win.Misc.UltraLabel();
			this.txtPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.numInterval = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.comboUnits = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.comboColumns = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.chkAutomatic = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.butBrowse = new Infragistics.Win.Misc.UltraButton();
			this.butOK = new Infragistics.Win.Misc.UltraButton();
			this.butCancel = new Infragistics.Win.Misc.UltraButton();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Location = new System.Drawing.Point(12, 15);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(90, 20);
			this.ultraLabel1.Text = "Log Folder";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(108, 12);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(260, 21);
			this.txtPath.TabIndex = 0;
			// 
			// butBrowse
			// 
			this.butBrowse.Location = new System.Drawing.Point(374, 11);
			this.butBrowse.Name = "butBrowse";
			this.butBrowse.Size = new System.Drawing.Size(74, 23);
			this.butBrowse.TabIndex = 1;
			this.butBrowse.Text = "Browse...";
			this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.Location = new System.Drawing.Point(12, 45);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(90, 20);
			this.ultraLabel2.Text = "File Name";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(108, 42);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(260, 21);
			this.txtName.TabIndex = 2;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new System.Drawing.Point(12, 75);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(90, 20);
			this.ultraLabel3.Text = "Interval";
			// 
			// numInterval
			// 
			this.numInterval.Location = new System.Drawing.Point(108, 72);
			this.numInterval.MaskInput = "nnnnn";
			this.numInterval.Name = "numInterval";
			this.numInterval.Size = new System.Drawing.Size(80, 21);
			this.numInterval.TabIndex = 3;
			// 
			// comboUnits
			// 
			valueListItem1.DataValue = Globals.ExportUnitType.MILLISECONDS;
			valueListItem1.DisplayText = "Milliseconds";
			valueListItem2.DataValue = Globals.ExportUnitType.SECONDS;
			valueListItem2.DisplayText = "Seconds";
			valueListItem3.DataValue = Globals.ExportUnitType.MINUTES;
			valueListItem3.DisplayText = "Minutes";
			valueListItem4.DataValue = Globals.ExportUnitType.HOURS;
			valueListItem4.DisplayText = "Hours";
			valueListItem5.DataValue = Globals.ExportUnitType.DAYS;
			valueListItem5.DisplayText = "Days";
			this.comboUnits.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5});
			this.comboUnits.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.comboUnits.Location = new System.Drawing.Point(194, 72);
			this.comboUnits.Name = "comboUnits";
			this.comboUnits.Size = new System.Drawing.Size(120, 21);
			this.comboUnits.TabIndex = 4;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Location = new System.Drawing.Point(12, 105);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(90, 20);
			this.ultraLabel4.Text = "Columns";
			// 
			// comboColumns
			// 
			valueListItem6.DataValue = Globals.ExportColumn.STANDARD;
			valueListItem6.DisplayText = "Standard Columns";
			valueListItem7.DataValue = Globals.ExportColumn.ALL;
			valueListItem7.DisplayText = "All Columns";
			this.comboColumns.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem6,
            valueListItem7});
			this.comboColumns.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.comboColumns.Location = new System.Drawing.Point(108, 102);
			this.comboColumns.Name = "comboColumns";
			this.comboColumns.Size = new System.Drawing.Size(144, 21);
			this.comboColumns.TabIndex = 5;
			// 
			// chkAutomatic
			// 
			this.chkAutomatic.Location = new System.Drawing.Point(108, 132);
			this.chkAutomatic.Name = "chkAutomatic";
			this.chkAutomatic.Size = new System.Drawing.Size(260, 20);
			this.chkAutomatic.TabIndex = 6;
			this.chkAutomatic.Text = "Start logging automatically when recording";
			// 
			// labelLogFile
			// 
			this.labelLogFile.Location = new System.Drawing.Point(12, 162);
			this.labelLogFile.Name = "labelLogFile";
			this.labelLogFile.Size = new System.Drawing.Size(436, 36);
			// 
			// butOK
			// 
			this.butOK.Location = new System.Drawing.Point(288, 206);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(74, 26);
			this.butOK.TabIndex = 7;
			this.butOK.Text = "OK";
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(374, 206);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(74, 26);
			this.butCancel.TabIndex = 8;
			this.butCancel.Text = "Cancel";
			// 
			// frmDataLoggingSingleDevice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.butCancel;
			this.ClientSize = new System.Drawing.Size(460, 244);
			this.Controls.Add(this.ultraLabel1);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.butBrowse);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.ultraLabel3);
			this.Controls.Add(this.numInterval);
			this.Controls.Add(this.comboUnits);
			this.Controls.Add(this.ultraLabel4);
			this.Controls.Add(this.comboColumns);
			this.Controls.Add(this.chkAutomatic);
			this.Controls.Add(this.labelLogFile);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.butCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDataLoggingSingleDevice";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data Logging Setup";
			this.ResumeLayout(false);
		}
	}
}
