/*
 * Collects data-logging definitions for a set of devices and lists the saved ones so they can be
 * switched on or off or deleted. The constructor keeps the device list. Load turns each entry into
 * an editable row of the available-units grid, and InitializeLayout attaches the interval-units
 * drop-down to that grid. A pathname picked through the file dialog is appended by saveDefinition
 * as a row of the definitions data source, which the second tab's grid shows with a Status cell
 * and two button cells. ClickCellButton and InitializeRow share the _inhibitRowInitialization
 * flag, which must be set before Status is written so the new value is kept.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace NeoFoxViewer
{
	/// <summary>
	/// Form for defining logging outputs on the first tab and switching or deleting saved
	/// definitions on the second.
	/// </summary>
	public class frmDataLogger : System.Windows.Forms.Form
	{
        /// <summary>
        /// Device list handed in by the constructor; it is only enumerated, in Load, and never
        /// changed here.
        /// </summary>
        private System.Collections.ArrayList _deviceCollection;
        /// <summary>
        /// True only while ClickCellButton writes a Status cell; InitializeRow skips its reset
        /// while it is set.
        /// </summary>
        private bool _inhibitRowInitialization;

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraButton buttonCloseWindow;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridLogDefinitions;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceDataLogging;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFileSelection;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorOutputPathname;
        private Infragistics.Win.Misc.UltraButton ultraButtonChooseFile;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridAvailableUnits;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSourceAvailableUnits;
        private Infragistics.Win.Misc.UltraButton ultraButtonSaveDefinition;
        private Infragistics.Win.Misc.UltraButton ultraButtonSaveDefinitionAndStart;
        private System.Windows.Forms.OpenFileDialog openFileDialogLogFile;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditorColumnsToExport;

        //
        // public methods
        //
        public frmDataLogger(ArrayList deviceCollection)
        {
            // Controls must exist before anything else touches them; Load, which reads the stored
            // list, runs later when the form is shown.
            this.InitializeComponent();

            // Only the reference is stored, so items the caller adds before the form loads still
            // appear in the grid.
            _deviceCollection = deviceCollection;
        }


        //
        // private event handlers
        //
        private void buttonCloseWindow_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void ultraButton1_Click(object sender, System.EventArgs e)
        {
            // CheckFileExists is false in InitializeComponent, so a name for a file that does not
            // yet exist is accepted.
            DialogResult result = openFileDialogLogFile.ShowDialog();
            // On Cancel the previous pathname is kept.
            if (result == DialogResult.OK)
            {
                ultraTextEditorOutputPathname.Value = openFileDialogLogFile.FileName;
            }
        }

        /// <summary>
        /// Runs once before first display. The values in each row map by position to serialNumber,
        /// intervalDuration and intervalUnits, the column order of the data source.
        /// </summary>
        private void frmDataLogger_Load(object sender, System.EventArgs e)
        {
            // Each element must be a DeviceDisplay, or the foreach cast throws.
            foreach (DeviceDisplay dd in _deviceCollection)
            {
                // Every unit starts with an interval of 1 and the placeholder "choose" in the
                // units column.
                ultraDataSourceAvailableUnits.Rows.Add(new object[] { dd.Device.DeviceID, "1", "choose" });
            }
        }

        private void ultraGridAvailableUnits_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // InitializeLayout can run more than once, so the value list is created only if its
            // key is not already registered.
            if (!e.Layout.ValueLists.Exists("UnitsValueList"))
            {
                Infragistics.Win.ValueList valueList;
                valueList = e.Layout.ValueLists.Add("UnitsValueList");

                // Each item pairs a stored data value with its display text, so picking "seconds"
                // puts 3 into the cell and shows "seconds".
                valueList.ValueListItems.Add(1, "slave");
                valueList.ValueListItems.Add(2, "milliseconds");
                valueList.ValueListItems.Add(3, "seconds");
                valueList.ValueListItems.Add(4, "minutes");
                valueList.ValueListItems.Add(5, "hours");
                valueList.ValueListItems.Add(6, "days");
            }

            Infragistics.Win.UltraWinGrid.UltraGridColumn col;
            // Index 2 is the intervalUnits column as ordered in InitializeComponent; reordering
            // the band's columns moves the drop-down to another column.
            col = e.Layout.Bands[0].Columns[2];
            // Looked up by key, so this works both when the list was just created and when it
            // already existed.
            col.ValueList = e.Layout.ValueLists["UnitsValueList"];

            // Resets the export choice to the first item, "Standard Columns", whenever the layout
            // is initialized.
            ultraComboEditorColumnsToExport.SelectedIndex = 0;
        }

        private void ultraButtonSaveDefinition_Click(object sender, System.EventArgs e)
        {
            saveDefinition();
        }

        private void ultraButtonSaveDefinitionAndStart_Click(object sender, System.EventArgs e)
        {
            // Logging starts only when the definition was saved, so a missing filename also blocks
            // starting.
            bool result = saveDefinition();
            if (result)
            {
                startLogging();
            }
        }

        /// <summary>
        /// Returns false only when no pathname has been chosen; otherwise it appends one row and
        /// returns true. A pathname already in the list is added again as another row.
        /// </summary>
        private bool saveDefinition()
        {
            // The pathname box is read-only, so it is filled only through the Choose dialog.
            if (this.ultraTextEditorOutputPathname.Text.Length ==0)
            {
                MessageBox.Show(this, "Please enter a valid output filename.", "Data Logging Definition", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            int i;
            for (i=0;i<this.ultraDataSourceDataLogging.Rows.Count;i++)
            {
                string targetFilePathname = (string) this.ultraDataSourceDataLogging.Rows[i]["targetFilePathname"];
            }
                

             // The root band of this data source has the single column targetFilePathname, so the
             // one-element array fills it. Adding the row makes the grid raise InitializeRow,
             // which sets its Status to "inactive".
             this.ultraDataSourceDataLogging.Rows.Add(new object[] { this.ultraTextEditorOutputPathname.Text });
             this.ultraDataSourceDataLogging.Rows[this.ultraDataSourceDataLogging.Rows.Count - 1]["targetFilePathname"] = this.ultraTextEditorOutputPathname.Text;


            Infragistics.Win.UltraWinGrid.UltraGridBand traceband = this.ultraGridLogDefinitions.DisplayLayout.Bands[0];



            return true;
        }


        private void startLogging()
        {



        }

        private void stopLogging()
        {


        }

        /// <summary>
        /// Status is a grid column with no matching data source column, so its value is set here
        /// rather than coming from the data.
        /// </summary>
        private void ultraGridLogDefinitions_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // New rows start as "inactive" so the toggle button has a known state to flip from.
            if (!_inhibitRowInitialization)
            {
                e.Row.Cells["Status"].Value = "inactive";
            }
        }

        private void ultraGridLogDefinitions_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Button cells are matched by their displayed text, which comes from the NullText and
            // DefaultCellValue set in InitializeComponent; changing those captions breaks this
            // match.
            if (e.Cell.Text.CompareTo("Delete Definition") == 0)
            {
                // prompt to verify
                DialogResult result = MessageBox.Show(this, "Do you wish to permanently delete this logging definition?", "Data Logging Definition", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only an explicit No cancels; the row is removed only after stopLogging has run.
                if (result == DialogResult.No)
                {
                    // done
                    return;
                }

                // stop logging if it is in progress
                stopLogging();

                // remove line
                Infragistics.Win.UltraWinDataSource.UltraDataRow row = this.ultraDataSourceDataLogging.Rows[e.Cell.Row.ListIndex];
                // The row's list index is used to find the data source row, so it matches the
                // data source order even when the grid is sorted.
                this.ultraDataSourceDataLogging.Rows.Remove(row);
            }
            else if (e.Cell.Text.CompareTo("Toggle on/off") == 0)
            {
                // Setting Status refires InitializeRow, which would reset the row to "inactive";
                // the flag keeps the new value from being overwritten until the toggle is done.
                _inhibitRowInitialization = true;
                // Any Status other than exactly "inactive" counts as active: "inactive" becomes
                // "active", while "active" or any other text becomes "inactive".
                if (e.Cell.Row.Cells["Status"].Value.ToString().CompareTo("inactive") == 0)
                {
                    e.Cell.Row.Cells["Status"].Value = "active";
                    // The status is changed before startLogging is called, so the row already
                    // shows "active" while that call runs.
                    startLogging();

                }
                else
                {
                    e.Cell.Row.Cells["Status"].Value = "inactive";
                    stopLogging();
                }
                // Cleared once the cell is written, so InitializeRow again sets "inactive" on rows
                // added later.
                _inhibitRowInitialization = false;
            }




        }


        //
        // private methods
        //
		#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components holds both data sources, which are created with this.components; when
            // disposing is false, only the base class cleanup runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Always called, whichever branch ran, so the base form releases its own handles.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("serialNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("intervalDuration");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("intervalUnits", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Disabled, false);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Include in Output", 0);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("serialNumber");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("intervalDuration");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("intervalUnits");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BandLogDefinition", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("targetFilePathname");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BandColumns");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BandUnits");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StartStop", 1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeleteDefinition", 2);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BandColumns", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("level", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Disabled, false);
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BandUnits", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("serialNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("intervalDuration");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("intervalUnits");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("BandColumns");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("level");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("BandUnits");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("serialNumber");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("intervalDuration");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("intervalUnits");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("targetFilePathname");
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataLogger));
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraButtonSaveDefinition = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonSaveDefinitionAndStart = new Infragistics.Win.Misc.UltraButton();
            this.ultraGridAvailableUnits = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSourceAvailableUnits = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraGroupBoxFileSelection = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraTextEditorOutputPathname = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraButtonChooseFile = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridLogDefinitions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraDataSourceDataLogging = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.buttonCloseWindow = new Infragistics.Win.Misc.UltraButton();
            this.openFileDialogLogFile = new System.Windows.Forms.OpenFileDialog();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraComboEditorColumnsToExport = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAvailableUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceAvailableUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFileSelection)).BeginInit();
            this.ultraGroupBoxFileSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorOutputPathname)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLogDefinitions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceDataLogging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorColumnsToExport)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl1.Controls.Add(this.ultraButtonSaveDefinition);
            this.ultraTabPageControl1.Controls.Add(this.ultraButtonSaveDefinitionAndStart);
            this.ultraTabPageControl1.Controls.Add(this.ultraGridAvailableUnits);
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBoxFileSelection);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(639, 407);
            // 
            // ultraButtonSaveDefinition
            // 
            this.ultraButtonSaveDefinition.Location = new System.Drawing.Point(402, 334);
            this.ultraButtonSaveDefinition.Name = "ultraButtonSaveDefinition";
            this.ultraButtonSaveDefinition.Size = new System.Drawing.Size(121, 49);
            this.ultraButtonSaveDefinition.TabIndex = 3;
            this.ultraButtonSaveDefinition.Text = "Save Definition";
            this.ultraButtonSaveDefinition.Click += new System.EventHandler(this.ultraButtonSaveDefinition_Click);
            // 
            // ultraButtonSaveDefinitionAndStart
            // 
            this.ultraButtonSaveDefinitionAndStart.Location = new System.Drawing.Point(150, 334);
            this.ultraButtonSaveDefinitionAndStart.Name = "ultraButtonSaveDefinitionAndStart";
            this.ultraButtonSaveDefinitionAndStart.Size = new System.Drawing.Size(231, 49);
            this.ultraButtonSaveDefinitionAndStart.TabIndex = 2;
            this.ultraButtonSaveDefinitionAndStart.Text = "Save Definition and Start Logging Immediately";
            this.ultraButtonSaveDefinitionAndStart.Click += new System.EventHandler(this.ultraButtonSaveDefinitionAndStart_Click);
            // 
            // ultraGridAvailableUnits
            // 
            this.ultraGridAvailableUnits.DataSource = this.ultraDataSourceAvailableUnits;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridAvailableUnits.DisplayLayout.Appearance = appearance1;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Width = 134;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 92;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn3.CellDisplayStyle = Infragistics.Win.UltraWinGrid.CellDisplayStyle.PlainText;
            ultraGridColumn3.DefaultCellValue = "choose";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn3.Width = 140;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn4.DataType = typeof(bool);
            ultraGridColumn4.DefaultCellValue = false;
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.ultraGridAvailableUnits.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGridAvailableUnits.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridAvailableUnits.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAvailableUnits.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAvailableUnits.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ultraGridAvailableUnits.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridAvailableUnits.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50_Center50;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridAvailableUnits.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ultraGridAvailableUnits.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridAvailableUnits.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridAvailableUnits.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridAvailableUnits.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.ultraGridAvailableUnits.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridAvailableUnits.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGridAvailableUnits.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ultraGridAvailableUnits.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAvailableUnits.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAvailableUnits.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGridAvailableUnits.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridAvailableUnits.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridAvailableUnits.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridAvailableUnits.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraGridAvailableUnits.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridAvailableUnits.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50_Center50;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridAvailableUnits.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.ultraGridAvailableUnits.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.ultraGridAvailableUnits.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridAvailableUnits.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridAvailableUnits.DisplayLayout.Override.RowAppearance = appearance11;
            this.ultraGridAvailableUnits.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridAvailableUnits.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridAvailableUnits.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.ultraGridAvailableUnits.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridAvailableUnits.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridAvailableUnits.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGridAvailableUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGridAvailableUnits.Location = new System.Drawing.Point(20, 16);
            this.ultraGridAvailableUnits.Name = "ultraGridAvailableUnits";
            this.ultraGridAvailableUnits.Size = new System.Drawing.Size(503, 117);
            this.ultraGridAvailableUnits.TabIndex = 1;
            this.ultraGridAvailableUnits.Text = "Available Units";
            this.ultraGridAvailableUnits.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridAvailableUnits_InitializeLayout);
            // 
            // ultraDataSourceAvailableUnits
            // 
            ultraDataColumn1.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            ultraDataColumn3.ReadOnly = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDataSourceAvailableUnits.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
            // 
            // ultraGroupBoxFileSelection
            // 
            this.ultraGroupBoxFileSelection.Controls.Add(this.ultraTextEditorOutputPathname);
            this.ultraGroupBoxFileSelection.Controls.Add(this.ultraButtonChooseFile);
            this.ultraGroupBoxFileSelection.Location = new System.Drawing.Point(20, 151);
            this.ultraGroupBoxFileSelection.Name = "ultraGroupBoxFileSelection";
            this.ultraGroupBoxFileSelection.Size = new System.Drawing.Size(503, 75);
            this.ultraGroupBoxFileSelection.TabIndex = 0;
            this.ultraGroupBoxFileSelection.Text = "Specify Output Filename";
            // 
            // ultraTextEditorOutputPathname
            // 
            this.ultraTextEditorOutputPathname.Location = new System.Drawing.Point(6, 29);
            this.ultraTextEditorOutputPathname.Name = "ultraTextEditorOutputPathname";
            this.ultraTextEditorOutputPathname.ReadOnly = true;
            this.ultraTextEditorOutputPathname.Size = new System.Drawing.Size(386, 22);
            this.ultraTextEditorOutputPathname.TabIndex = 1;
            // 
            // ultraButtonChooseFile
            // 
            this.ultraButtonChooseFile.Location = new System.Drawing.Point(398, 29);
            this.ultraButtonChooseFile.Name = "ultraButtonChooseFile";
            this.ultraButtonChooseFile.Size = new System.Drawing.Size(75, 23);
            this.ultraButtonChooseFile.TabIndex = 0;
            this.ultraButtonChooseFile.Text = "Choose";
            this.ultraButtonChooseFile.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGridLogDefinitions);
            this.ultraTabPageControl2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(639, 407);
            // 
            // ultraGridLogDefinitions
            // 
            this.ultraGridLogDefinitions.DataSource = this.ultraDataSourceDataLogging;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridLogDefinitions.DisplayLayout.Appearance = appearance13;
            ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn5.Header.VisiblePosition = 0;
            ultraGridColumn5.Width = 234;
            ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn7.Header.VisiblePosition = 2;
            ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn8.Header.VisiblePosition = 3;
            ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn9.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn9.DefaultCellValue = "Toggle on/off";
            ultraGridColumn9.Header.Caption = "Start/Stop";
            ultraGridColumn9.Header.VisiblePosition = 4;
            ultraGridColumn9.NullText = "Toggle on/off";
            ultraGridColumn9.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn10.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            ultraGridColumn10.Header.Caption = "Delete Definition";
            ultraGridColumn10.Header.VisiblePosition = 5;
            ultraGridColumn10.NullText = "Delete Definition";
            ultraGridColumn10.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10});
            ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn11.Header.Caption = "Columns To Export";
            ultraGridColumn11.Header.VisiblePosition = 0;
            ultraGridColumn11.Width = 215;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn11});
            ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn12.Header.VisiblePosition = 0;
            ultraGridColumn12.Width = 215;
            ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn13.Header.VisiblePosition = 1;
            ultraGridColumn13.Width = 128;
            ultraGridColumn14.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
            ultraGridColumn14.Header.VisiblePosition = 2;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14});
            this.ultraGridLogDefinitions.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            this.ultraGridLogDefinitions.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            this.ultraGridLogDefinitions.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.ultraGridLogDefinitions.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridLogDefinitions.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLogDefinitions.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLogDefinitions.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ultraGridLogDefinitions.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50_Center50;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridLogDefinitions.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ultraGridLogDefinitions.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridLogDefinitions.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridLogDefinitions.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridLogDefinitions.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ultraGridLogDefinitions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridLogDefinitions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridLogDefinitions.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridLogDefinitions.DisplayLayout.Override.CellAppearance = appearance20;
            this.ultraGridLogDefinitions.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridLogDefinitions.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50_Center50;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridLogDefinitions.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.ultraGridLogDefinitions.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ultraGridLogDefinitions.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridLogDefinitions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridLogDefinitions.DisplayLayout.Override.RowAppearance = appearance23;
            this.ultraGridLogDefinitions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridLogDefinitions.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ultraGridLogDefinitions.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridLogDefinitions.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridLogDefinitions.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
            this.ultraGridLogDefinitions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGridLogDefinitions.Location = new System.Drawing.Point(14, 20);
            this.ultraGridLogDefinitions.Name = "ultraGridLogDefinitions";
            this.ultraGridLogDefinitions.Size = new System.Drawing.Size(611, 299);
            this.ultraGridLogDefinitions.TabIndex = 0;
            this.ultraGridLogDefinitions.Text = "ultraGrid1";
            this.ultraGridLogDefinitions.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridLogDefinitions_ClickCellButton);
            this.ultraGridLogDefinitions.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGridLogDefinitions_InitializeRow);
            // 
            // ultraDataSourceDataLogging
            // 
            this.ultraDataSourceDataLogging.AllowAdd = false;
            this.ultraDataSourceDataLogging.AllowDelete = false;
            this.ultraDataSourceDataLogging.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDataSourceDataLogging.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            ultraDataBand1.Columns.AddRange(new object[] {
            ultraDataColumn4});
            ultraDataBand2.Columns.AddRange(new object[] {
            ultraDataColumn5,
            ultraDataColumn6,
            ultraDataColumn7});
            this.ultraDataSourceDataLogging.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2});
            this.ultraDataSourceDataLogging.Band.Columns.AddRange(new object[] {
            ultraDataColumn8});
            this.ultraDataSourceDataLogging.Band.Key = "BandLogDefinition";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraTabControl1.Location = new System.Drawing.Point(12, 12);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(643, 433);
            this.ultraTabControl1.TabIndex = 0;
            appearance25.BackColor = System.Drawing.Color.Transparent;
            ultraTab1.Appearance = appearance25;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Define New Logging Output";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Start/Stop Logging";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(639, 407);
            // 
            // buttonCloseWindow
            // 
            this.buttonCloseWindow.AcceptsFocus = false;
            this.buttonCloseWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance26.FontData.BoldAsString = "True";
            appearance26.FontData.SizeInPoints = 11F;
            appearance26.Image = ((object)(resources.GetObject("appearance17.Image")));
            this.buttonCloseWindow.Appearance = appearance26;
            this.buttonCloseWindow.AutoSize = true;
            this.buttonCloseWindow.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.buttonCloseWindow.CausesValidation = false;
            this.buttonCloseWindow.ImageSize = new System.Drawing.Size(24, 24);
            this.buttonCloseWindow.Location = new System.Drawing.Point(507, 463);
            this.buttonCloseWindow.MinimumSize = new System.Drawing.Size(100, 44);
            this.buttonCloseWindow.Name = "buttonCloseWindow";
            this.buttonCloseWindow.Padding = new System.Drawing.Size(8, 0);
            this.buttonCloseWindow.ShowFocusRect = false;
            this.buttonCloseWindow.ShowOutline = false;
            this.buttonCloseWindow.Size = new System.Drawing.Size(149, 44);
            this.buttonCloseWindow.TabIndex = 89;
            this.buttonCloseWindow.Text = "Close Window";
            this.buttonCloseWindow.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.buttonCloseWindow.Click += new System.EventHandler(this.buttonCloseWindow_Click);
            // 
            // openFileDialogLogFile
            // 
            this.openFileDialogLogFile.CheckFileExists = false;
            this.openFileDialogLogFile.DefaultExt = "csv";
            this.openFileDialogLogFile.FileName = "neofox";
            this.openFileDialogLogFile.Filter = "NeoFox Log Files (*.csv)|*.csv";
            this.openFileDialogLogFile.Title = "Specify New or Existing Log File";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ultraComboEditorColumnsToExport);
            this.ultraGroupBox1.Location = new System.Drawing.Point(26, 245);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(497, 71);
            this.ultraGroupBox1.TabIndex = 4;
            this.ultraGroupBox1.Text = "Choose Columns to Export";
            // 
            // ultraComboEditorColumnsToExport
            // 
            valueListItem1.DataValue = "Standard Columns";
            valueListItem2.DataValue = "All Columns";
            this.ultraComboEditorColumnsToExport.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.ultraComboEditorColumnsToExport.Location = new System.Drawing.Point(6, 29);
            this.ultraComboEditorColumnsToExport.Name = "ultraComboEditorColumnsToExport";
            this.ultraComboEditorColumnsToExport.Size = new System.Drawing.Size(144, 22);
            this.ultraComboEditorColumnsToExport.TabIndex = 0;
            this.ultraComboEditorColumnsToExport.Text = "ultraComboEditor1";
            // 
            // frmDataLogger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(668, 519);
            this.Controls.Add(this.buttonCloseWindow);
            this.Controls.Add(this.ultraTabControl1);
            this.Name = "frmDataLogger";
            this.Text = "Data Logging Control Panel";
            this.Load += new System.EventHandler(this.frmDataLogger_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridAvailableUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceAvailableUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFileSelection)).EndInit();
            this.ultraGroupBoxFileSelection.ResumeLayout(false);
            this.ultraGroupBoxFileSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorOutputPathname)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridLogDefinitions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSourceDataLogging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditorColumnsToExport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
