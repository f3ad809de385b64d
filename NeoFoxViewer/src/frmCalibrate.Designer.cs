using System.Windows.Forms;

namespace NeoFoxViewer
{
	public partial class frmCalibrate : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("MultiPoint");
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("TwoPoint");
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
			this.tabCal = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.multiDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.constantsDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.gridMulti = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.gridConstants = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.chartMulti = new DravoTec.WinForms.Chart();
			this.chartTwoPoint = new DravoTec.WinForms.Chart();
			this.gaugeTau = new Dundas.Gauges.WinControl.GaugeContainer();
			this.optionCal = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.optionSensorType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.optionMultiRegression = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.txtCalSerialNum = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtCalNotes = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.calDate = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
			this.numTwoPt_O2_0 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numTwoPt_O2_1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numTwoPt_Tau_0 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numTwoPt_Tau_1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numTwoPt_M = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numTwoPt_B = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numSinglePt_O2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numSinglePt_Tau = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numSinglePt_Temp = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraNumericEditor2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.butUseTau0 = new Infragistics.Win.Misc.UltraButton();
			this.butUseTau1 = new Infragistics.Win.Misc.UltraButton();
			this.butUseTauSinglePt = new Infragistics.Win.Misc.UltraButton();
			this.butOpen = new Infragistics.Win.Misc.UltraButton();
			this.butSave = new Infragistics.Win.Misc.UltraButton();
			this.butCalculate = new Infragistics.Win.Misc.UltraButton();
			this.lang_OK = new Infragistics.Win.Misc.UltraButton();
			this.lang_Cancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.OKCancelLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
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
			this.ultraLabel25 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel26 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel27 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel28 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel30 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel32 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel33 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel36 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel37 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel38 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel39 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel40 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel41 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel42 = new Infragistics.Win.Misc.UltraLabel();
			this.OpenFileDialogCal = new System.Windows.Forms.OpenFileDialog();
			this.SaveFileDialogCal = new System.Windows.Forms.SaveFileDialog();
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabCal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.constantsDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMulti)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartTwoPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionSensorType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionMultiRegression)).BeginInit();
			this.tabCal.SuspendLayout();
			this.SuspendLayout();
			// 
			// multiDataSource: the calibration record (band Base), its multipoint readings and its two points
			// 
			this.multiDataSource.Band.Key = "Base";
			this.multiDataSource.Band.Columns.AddRange(new object[] {
            Column("SerialNumber", typeof(string), ""),
            Column("Notes", typeof(string), ""),
            Column("CalibrationDate", typeof(string), ""),
            Column("CalibrationMethod", typeof(DeviceInterface.CalMethod), DeviceInterface.CalMethod.NONE),
            Column("TemperatureMethod", typeof(DeviceInterface.TemperatureSrc), DeviceInterface.TemperatureSrc.NONE),
            Column("FixedTemperature", typeof(double), 0d),
            Column("SensorType", typeof(DeviceInterface.CalSensor), DeviceInterface.CalSensor.FOXY),
            Column("TwoPt_O2_0", typeof(double), 0d),
            Column("TwoPt_O2_1", typeof(double), 0d),
            Column("TwoPt_Tau_0", typeof(double), 0d),
            Column("TwoPt_Tau_1", typeof(double), 0d),
            Column("TwoPt_M", typeof(double), 0d),
            Column("TwoPt_B", typeof(double), 0d),
            Column("MultiPt_A0", typeof(double), 0d),
            Column("MultiPt_A1", typeof(double), 0d),
            Column("MultiPt_A2", typeof(double), 0d),
            Column("MultiPt_B0", typeof(double), 0d),
            Column("MultiPt_B1", typeof(double), 0d),
            Column("MultiPt_B2", typeof(double), 0d),
            Column("MultiPt_C0", typeof(double), 0d),
            Column("MultiPt_C1", typeof(double), 0d),
            Column("MultiPt_C2", typeof(double), 0d),
            Column("MultiPt_T0", typeof(double), 0d),
            Column("MultiPt_T1", typeof(double), 0d),
            Column("MultiPt_T2", typeof(double), 0d),
            Column("SinglePt_O2", typeof(double), 0d),
            Column("SinglePt_Tau", typeof(double), 0d),
            Column("SinglePt_TempC", typeof(double), 0d)});
			ultraDataBand1.Columns.AddRange(new object[] {
            Column("Temp (C)", typeof(double), null),
            Column("Oxygen", typeof(double), null),
            Column("Tau", typeof(double), null)});
			ultraDataBand2.Columns.AddRange(new object[] {
            Column("Temp (C)", typeof(double), 0d),
            Column("Oxygen", typeof(double), 0d),
            Column("Tau", typeof(double), 0d)});
			this.multiDataSource.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2});
			this.multiDataSource.Rows.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.ShowRecord);
			this.multiDataSource.CellDataUpdated += new Infragistics.Win.UltraWinDataSource.CellDataUpdatedEventHandler(this.multiDataSource_CellDataUpdated);
			// 
			// constantsDataSource: the multipoint constants A, B, C and T, each as squared, slope and offset
			// 
			this.constantsDataSource.Band.Columns.AddRange(new object[] {
            Column("Constant", typeof(string), ""),
            Column("Squared", typeof(double), 0d),
            Column("Slope", typeof(double), 0d),
            Column("Offset", typeof(double), 0d)});
			// 
			// ultraTabPageControl1: the calibration record
			// 
			this.ultraLabel26.Location = new System.Drawing.Point(12, 14);
			this.ultraLabel26.Name = "ultraLabel26";
			this.ultraLabel26.Size = new System.Drawing.Size(130, 20);
			this.ultraLabel26.Text = "Serial Number";
			this.BindCell(this.txtCalSerialNum, "SerialNumber");
			this.txtCalSerialNum.Location = new System.Drawing.Point(150, 12);
			this.txtCalSerialNum.Name = "txtCalSerialNum";
			this.txtCalSerialNum.Size = new System.Drawing.Size(200, 21);
			this.txtCalSerialNum.TabIndex = 0;
			this.ultraLabel22.Location = new System.Drawing.Point(12, 42);
			this.ultraLabel22.Name = "ultraLabel22";
			this.ultraLabel22.Size = new System.Drawing.Size(130, 20);
			this.ultraLabel22.Text = "Calibration Date";
			this.calDate.Location = new System.Drawing.Point(150, 40);
			this.calDate.Name = "calDate";
			this.calDate.Size = new System.Drawing.Size(200, 21);
			this.calDate.TabIndex = 1;
			this.ultraLabel23.Location = new System.Drawing.Point(12, 70);
			this.ultraLabel23.Name = "ultraLabel23";
			this.ultraLabel23.Size = new System.Drawing.Size(130, 20);
			this.ultraLabel23.Text = "Notes";
			this.BindCell(this.txtCalNotes, "Notes");
			this.txtCalNotes.Location = new System.Drawing.Point(150, 68);
			this.txtCalNotes.Multiline = true;
			this.txtCalNotes.Name = "txtCalNotes";
			this.txtCalNotes.Size = new System.Drawing.Size(500, 60);
			this.txtCalNotes.TabIndex = 2;
			this.ultraLabel27.Location = new System.Drawing.Point(12, 140);
			this.ultraLabel27.Name = "ultraLabel27";
			this.ultraLabel27.Size = new System.Drawing.Size(130, 20);
			this.ultraLabel27.Text = "Calibration Method";
			valueListItem1.DataValue = DeviceInterface.CalMethod.NONE;
			valueListItem1.DisplayText = "None";
			valueListItem2.DataValue = DeviceInterface.CalMethod.TWO_POINT;
			valueListItem2.DisplayText = "Two point linear";
			valueListItem3.DataValue = DeviceInterface.CalMethod.MULTI_POINT;
			valueListItem3.DisplayText = "Multipoint";
			valueListItem4.DataValue = DeviceInterface.CalMethod.SINGLE_POINT;
			valueListItem4.DisplayText = "Single point";
			this.optionCal.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4});
			this.BindCell(this.optionCal, "CalibrationMethod");
			this.optionCal.ItemSpacingVertical = 4;
			this.optionCal.Location = new System.Drawing.Point(150, 138);
			this.optionCal.Name = "optionCal";
			this.optionCal.Size = new System.Drawing.Size(160, 100);
			this.optionCal.TabIndex = 3;
			this.optionCal.ValueChanged += new System.EventHandler(this.optionCal_ValueChanged);
			this.ultraLabel11.Location = new System.Drawing.Point(330, 140);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(90, 20);
			this.ultraLabel11.Text = "Sensor Type";
			valueListItem5.DataValue = DeviceInterface.CalSensor.FOXY;
			valueListItem5.DisplayText = "FOXY";
			valueListItem6.DataValue = DeviceInterface.CalSensor.HIOXY;
			valueListItem6.DisplayText = "HIOXY";
			valueListItem7.DataValue = DeviceInterface.CalSensor.FOSPOR;
			valueListItem7.DisplayText = "FOSPOR";
			this.optionSensorType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6,
            valueListItem7});
			this.BindCell(this.optionSensorType, "SensorType");
			this.optionSensorType.ItemSpacingVertical = 4;
			this.optionSensorType.Location = new System.Drawing.Point(430, 138);
			this.optionSensorType.Name = "optionSensorType";
			this.optionSensorType.Size = new System.Drawing.Size(120, 80);
			this.optionSensorType.TabIndex = 4;
			// 
			// ultraGroupBox2: the temperature the calibration uses
			// 
			this.ultraLabel16.Name = "ultraLabel16";
			this.ultraLabel16.Text = "Temperature Source (1 = onboard, 2 = fixed)";
			this.BindCell(this.ultraNumericEditor2, "TemperatureMethod");
			this.ultraNumericEditor2.MaskInput = "n";
			this.ultraNumericEditor2.Name = "ultraNumericEditor2";
			this.ultraNumericEditor2.ReadOnly = true;
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Text = "Fixed Temperature (ºC)";
			this.BindCell(this.ultraNumericEditor1, "FixedTemperature");
			this.ultraNumericEditor1.MaskInput = "-nnn.nn";
			this.ultraNumericEditor1.Name = "ultraNumericEditor1";
			this.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor1.ReadOnly = true;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel16, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.ultraNumericEditor2, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.ultraLabel1, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.ultraNumericEditor1, 1, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.ultraGroupBox2.Controls.Add(this.tableLayoutPanel2);
			this.ultraGroupBox2.Location = new System.Drawing.Point(12, 250);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(400, 80);
			this.ultraGroupBox2.Text = "Temperature";
			this.ultraLabel28.Location = new System.Drawing.Point(12, 344);
			this.ultraLabel28.Name = "ultraLabel28";
			this.ultraLabel28.Size = new System.Drawing.Size(130, 20);
			this.ultraLabel28.Text = "Calibration File";
			this.butOpen.Location = new System.Drawing.Point(150, 340);
			this.butOpen.Name = "butOpen";
			this.butOpen.Size = new System.Drawing.Size(90, 26);
			this.butOpen.TabIndex = 5;
			this.butOpen.Text = "Open...";
			this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
			this.butSave.Location = new System.Drawing.Point(250, 340);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(90, 26);
			this.butSave.TabIndex = 6;
			this.butSave.Text = "Save...";
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel26);
			this.ultraTabPageControl1.Controls.Add(this.txtCalSerialNum);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel22);
			this.ultraTabPageControl1.Controls.Add(this.calDate);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel23);
			this.ultraTabPageControl1.Controls.Add(this.txtCalNotes);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel27);
			this.ultraTabPageControl1.Controls.Add(this.optionCal);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel11);
			this.ultraTabPageControl1.Controls.Add(this.optionSensorType);
			this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox2);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel28);
			this.ultraTabPageControl1.Controls.Add(this.butOpen);
			this.ultraTabPageControl1.Controls.Add(this.butSave);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			// 
			// ultraTabPageControl2: two point calibration
			// 
			this.ultraLabel24.Name = "ultraLabel24";
			this.ultraLabel24.Text = "Oxygen";
			this.ultraLabel20.Name = "ultraLabel20";
			this.ultraLabel20.Text = "Tau (us)";
			this.ultraLabel21.Name = "ultraLabel21";
			this.ultraLabel21.Text = "Point 1";
			this.ultraLabel25.Name = "ultraLabel25";
			this.ultraLabel25.Text = "Point 2";
			this.InitNumeric(this.numTwoPt_O2_0, "numTwoPt_O2_0", "TwoPt_O2_0", "nnn.nnn");
			this.InitNumeric(this.numTwoPt_O2_1, "numTwoPt_O2_1", "TwoPt_O2_1", "nnn.nnn");
			this.InitNumeric(this.numTwoPt_Tau_0, "numTwoPt_Tau_0", "TwoPt_Tau_0", "nnnn.nnnn");
			this.InitNumeric(this.numTwoPt_Tau_1, "numTwoPt_Tau_1", "TwoPt_Tau_1", "nnnn.nnnn");
			this.numTwoPt_O2_0.ValueChanged += new System.EventHandler(this.TwoPoint_ValueChanged);
			this.numTwoPt_O2_1.ValueChanged += new System.EventHandler(this.TwoPoint_ValueChanged);
			this.numTwoPt_Tau_0.ValueChanged += new System.EventHandler(this.TwoPoint_ValueChanged);
			this.numTwoPt_Tau_1.ValueChanged += new System.EventHandler(this.TwoPoint_ValueChanged);
			this.butUseTau0.Name = "butUseTau0";
			this.butUseTau0.Text = "Use Tau";
			this.butUseTau0.Click += new System.EventHandler(this.butUseTau0_Click);
			this.butUseTau1.Name = "butUseTau1";
			this.butUseTau1.Text = "Use Tau";
			this.butUseTau1.Click += new System.EventHandler(this.butUseTau1_Click);
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel24, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel20, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel21, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.numTwoPt_O2_0, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.numTwoPt_Tau_0, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.butUseTau0, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel25, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.numTwoPt_O2_1, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.numTwoPt_Tau_1, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.butUseTau1, 3, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel1);
			this.ultraGroupBox1.Location = new System.Drawing.Point(12, 12);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(460, 110);
			this.ultraGroupBox1.Text = "Calibration Points";
			this.ultraLabel39.Name = "ultraLabel39";
			this.ultraLabel39.Text = "Slope (M)";
			this.ultraLabel40.Name = "ultraLabel40";
			this.ultraLabel40.Text = "Offset (B)";
			this.InitNumeric(this.numTwoPt_M, "numTwoPt_M", "TwoPt_M", "-nnnnn.nnnnnn");
			this.InitNumeric(this.numTwoPt_B, "numTwoPt_B", "TwoPt_B", "-nnnnn.nnnnnn");
			this.numTwoPt_M.ReadOnly = true;
			this.numTwoPt_B.ReadOnly = true;
			this.numTwoPt_B.ValueChanged += new System.EventHandler(this.txt_Ba_ValueChanged);
			this.tableLayoutPanel4.ColumnCount = 2;
			this.tableLayoutPanel4.Controls.Add(this.ultraLabel39, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.numTwoPt_M, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.ultraLabel40, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.numTwoPt_B, 1, 1);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.ultraGroupBox5.Controls.Add(this.tableLayoutPanel4);
			this.ultraGroupBox5.Location = new System.Drawing.Point(12, 130);
			this.ultraGroupBox5.Name = "ultraGroupBox5";
			this.ultraGroupBox5.Size = new System.Drawing.Size(460, 80);
			this.ultraGroupBox5.Text = "Result: O2 = M x Tau0 / Tau + B";
			this.ultraLabel30.Location = new System.Drawing.Point(12, 220);
			this.ultraLabel30.Name = "ultraLabel30";
			this.ultraLabel30.Size = new System.Drawing.Size(400, 20);
			this.ultraLabel30.Text = "Point 1 is usually 0% oxygen, point 2 air (20.9%).";
			this.ultraLabel32.Location = new System.Drawing.Point(12, 244);
			this.ultraLabel32.Name = "ultraLabel32";
			this.ultraLabel32.Size = new System.Drawing.Size(400, 20);
			this.ultraLabel32.Text = "\"Use Tau\" takes the present reading of the sensor.";
			this.chartTwoPoint.Location = new System.Drawing.Point(480, 12);
			this.chartTwoPoint.Name = "chartTwoPoint";
			this.chartTwoPoint.Size = new System.Drawing.Size(260, 360);
			this.chartTwoPoint.PrePaint += new DravoTec.WinForms.CustomPaintEventHandler(this.chartTwoPoint_PrePaint);
			this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox1);
			this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox5);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel30);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel32);
			this.ultraTabPageControl2.Controls.Add(this.chartTwoPoint);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			// 
			// ultraTabPageControl3: multipoint calibration
			// 
			this.gridMulti.DataMember = "Base.MultiPoint";
			this.gridMulti.DataSource = this.multiDataSource;
			this.gridMulti.Location = new System.Drawing.Point(12, 12);
			this.gridMulti.Name = "gridMulti";
			this.gridMulti.Size = new System.Drawing.Size(300, 250);
			this.gridMulti.TabIndex = 0;
			this.gridMulti.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.gridMulti_AfterRowUpdate);
			this.ultraLabel17.Location = new System.Drawing.Point(12, 272);
			this.ultraLabel17.Name = "ultraLabel17";
			this.ultraLabel17.Size = new System.Drawing.Size(80, 20);
			this.ultraLabel17.Text = "Regression";
			valueListItem8.DataValue = 1;
			valueListItem8.DisplayText = "Linear";
			valueListItem9.DataValue = 2;
			valueListItem9.DisplayText = "Quadratic";
			this.optionMultiRegression.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem8,
            valueListItem9});
			this.optionMultiRegression.Location = new System.Drawing.Point(96, 270);
			this.optionMultiRegression.Name = "optionMultiRegression";
			this.optionMultiRegression.Size = new System.Drawing.Size(110, 50);
			this.optionMultiRegression.TabIndex = 1;
			this.optionMultiRegression.Value = 2;
			this.optionMultiRegression.ValueChanged += new System.EventHandler(this.optionMultiRegression_ValueChanged);
			this.butCalculate.Location = new System.Drawing.Point(222, 272);
			this.butCalculate.Name = "butCalculate";
			this.butCalculate.Size = new System.Drawing.Size(90, 26);
			this.butCalculate.TabIndex = 2;
			this.butCalculate.Text = "Calculate";
			this.butCalculate.Click += new System.EventHandler(this.butCalculate_Click);
			this.ultraLabel9.Location = new System.Drawing.Point(12, 326);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(300, 20);
			this.ultraLabel9.Text = "Enter temperature (ºC), oxygen and tau for each reading.";
			this.gridConstants.DataSource = this.constantsDataSource;
			this.gridConstants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridConstants.Name = "gridConstants";
			this.ultraGroupBox7.Controls.Add(this.gridConstants);
			this.ultraGroupBox7.Location = new System.Drawing.Point(320, 250);
			this.ultraGroupBox7.Name = "ultraGroupBox7";
			this.ultraGroupBox7.Size = new System.Drawing.Size(360, 130);
			this.ultraGroupBox7.Text = "Constants";
			this.ultraLabel13.Location = new System.Drawing.Point(320, 384);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(360, 20);
			this.ultraLabel13.Text = "A, B, C: curve terms over temperature; T: Tau0 over temperature.";
			this.chartMulti.Location = new System.Drawing.Point(320, 12);
			this.chartMulti.Name = "chartMulti";
			this.chartMulti.Size = new System.Drawing.Size(360, 230);
			this.chartMulti.GetTip += new DravoTec.WinForms.GetTipEventHandler(this.chartMulti_GetTip);
			this.chartMulti.PrePaint += new DravoTec.WinForms.CustomPaintEventHandler(this.chartMulti_PrePaint);
			this.ultraTabPageControl3.Controls.Add(this.gridMulti);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel17);
			this.ultraTabPageControl3.Controls.Add(this.optionMultiRegression);
			this.ultraTabPageControl3.Controls.Add(this.butCalculate);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel9);
			this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox7);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel13);
			this.ultraTabPageControl3.Controls.Add(this.chartMulti);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			// 
			// ultraTabPageControl4: single point calibration
			// 
			this.ultraLabel37.Name = "ultraLabel37";
			this.ultraLabel37.Text = "Oxygen";
			this.ultraLabel38.Name = "ultraLabel38";
			this.ultraLabel38.Text = "Tau (us)";
			this.ultraLabel19.Name = "ultraLabel19";
			this.ultraLabel19.Text = "Temperature (ºC)";
			this.InitNumeric(this.numSinglePt_O2, "numSinglePt_O2", "SinglePt_O2", "nnn.nnn");
			this.InitNumeric(this.numSinglePt_Tau, "numSinglePt_Tau", "SinglePt_Tau", "nnnn.nnnn");
			this.InitNumeric(this.numSinglePt_Temp, "numSinglePt_Temp", "SinglePt_TempC", "-nnn.nn");
			this.numSinglePt_O2.ValueChanged += new System.EventHandler(this.numSinglePt_O2_ValueChanged);
			this.numSinglePt_Tau.ValueChanged += new System.EventHandler(this.numSinglePt_Tau_ValueChanged);
			this.numSinglePt_Temp.ValueChanged += new System.EventHandler(this.numSinglePt_Temp_ValueChanged);
			this.butUseTauSinglePt.Name = "butUseTauSinglePt";
			this.butUseTauSinglePt.Text = "Use Tau";
			this.butUseTauSinglePt.Click += new System.EventHandler(this.butUseTauSinglePt_Click);
			this.tableLayoutPanel5.ColumnCount = 3;
			this.tableLayoutPanel5.Controls.Add(this.ultraLabel37, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.numSinglePt_O2, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.ultraLabel38, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this.numSinglePt_Tau, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this.butUseTauSinglePt, 2, 1);
			this.tableLayoutPanel5.Controls.Add(this.ultraLabel19, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this.numSinglePt_Temp, 1, 2);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 3;
			this.ultraGroupBox6.Controls.Add(this.tableLayoutPanel5);
			this.ultraGroupBox6.Location = new System.Drawing.Point(12, 12);
			this.ultraGroupBox6.Name = "ultraGroupBox6";
			this.ultraGroupBox6.Size = new System.Drawing.Size(400, 110);
			this.ultraGroupBox6.Text = "Single Point";
			this.ultraLabel41.Location = new System.Drawing.Point(12, 130);
			this.ultraLabel41.Name = "ultraLabel41";
			this.ultraLabel41.Size = new System.Drawing.Size(400, 20);
			this.ultraLabel41.Text = "One reading at a known oxygen level corrects the multipoint curve.";
			this.ultraLabel33.Location = new System.Drawing.Point(12, 154);
			this.ultraLabel33.Name = "ultraLabel33";
			this.ultraLabel33.Size = new System.Drawing.Size(400, 20);
			this.ultraLabel33.Text = "\"Use Tau\" takes the present reading of the sensor.";
			this.ultraLabel42.Location = new System.Drawing.Point(12, 178);
			this.ultraLabel42.Name = "ultraLabel42";
			this.ultraLabel42.Size = new System.Drawing.Size(400, 20);
			this.ultraLabel42.Text = "The multipoint constants are on the Multipoint tab.";
			this.ultraLabel10.Location = new System.Drawing.Point(12, 202);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(400, 20);
			this.ultraLabel10.Text = "Download writes the calibration to the device.";
			this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox6);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel41);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel33);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel42);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel10);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			// 
			// tabCal
			// 
			this.tabCal.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabCal.Controls.Add(this.ultraTabPageControl1);
			this.tabCal.Controls.Add(this.ultraTabPageControl2);
			this.tabCal.Controls.Add(this.ultraTabPageControl3);
			this.tabCal.Controls.Add(this.ultraTabPageControl4);
			this.tabCal.Location = new System.Drawing.Point(12, 12);
			this.tabCal.Name = "tabCal";
			this.tabCal.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabCal.Size = new System.Drawing.Size(700, 440);
			this.tabCal.TabIndex = 0;
			ultraTab1.Key = "General";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Calibration";
			ultraTab2.Key = "TwoPoint";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Two Point Calibration";
			ultraTab3.Key = "Multi";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "Multipoint Calibration";
			ultraTab4.Key = "Single";
			ultraTab4.TabPage = this.ultraTabPageControl4;
			ultraTab4.Text = "Single Point Calibration";
			this.tabCal.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			// 
			// ultraGroupBox3: the sensor's present tau, for the "Use Tau" buttons
			// 
			this.gaugeTau.BackColor = System.Drawing.Color.Transparent;
			this.gaugeTau.BackFrame.BackColor = System.Drawing.Color.DimGray;
			this.gaugeTau.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
			this.gaugeTau.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
			this.gaugeTau.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
			this.gaugeTau.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
			this.gaugeTau.Location = new System.Drawing.Point(90, 20);
			this.gaugeTau.Name = "gaugeTau";
			numericIndicator1.Decimals = 4;
			numericIndicator1.Digits = 6;
			numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
			numericIndicator1.Name = "Tau";
			numericIndicator1.OffString = "---";
			numericIndicator1.OutOfRangeString = "---";
			this.gaugeTau.NumericIndicators.Add(numericIndicator1);
			this.gaugeTau.Size = new System.Drawing.Size(150, 40);
			this.ultraLabel8.Location = new System.Drawing.Point(8, 30);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(80, 20);
			this.ultraLabel8.Text = "Tau (us)";
			this.ultraLabel18.Location = new System.Drawing.Point(250, 24);
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Size = new System.Drawing.Size(200, 16);
			this.ultraLabel18.Text = "Present reading of the sensor.";
			this.ultraLabel15.Location = new System.Drawing.Point(250, 42);
			this.ultraLabel15.Name = "ultraLabel15";
			this.ultraLabel15.Size = new System.Drawing.Size(200, 16);
			this.ultraLabel15.Text = "Wait for it to settle before using it.";
			this.ultraGroupBox3.Controls.Add(this.ultraLabel8);
			this.ultraGroupBox3.Controls.Add(this.gaugeTau);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel18);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel15);
			this.ultraGroupBox3.Location = new System.Drawing.Point(12, 458);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(460, 70);
			this.ultraGroupBox3.Text = "Sensor";
			this.ultraLabel36.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraLabel36.Name = "ultraLabel36";
			this.ultraLabel36.Text = "Save keeps the calibration in a file; Open reads one back.";
			this.ultraGroupBox4.Controls.Add(this.ultraLabel36);
			this.ultraGroupBox4.Location = new System.Drawing.Point(480, 458);
			this.ultraGroupBox4.Name = "ultraGroupBox4";
			this.ultraGroupBox4.Size = new System.Drawing.Size(232, 70);
			this.ultraGroupBox4.Text = "Files";
			this.ultraLabel2.Location = new System.Drawing.Point(12, 540);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(500, 20);
			this.ultraLabel2.Text = "Download writes the calibration to the device and checks it.";
			// 
			// OKCancelLayoutPanel
			// 
			this.lang_OK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lang_OK.Name = "lang_OK";
			this.lang_OK.TabIndex = 1;
			this.lang_OK.Text = "Download";
			this.lang_OK.Click += new System.EventHandler(this.buttonDownload_Clickhandler);
			this.lang_Cancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lang_Cancel.Name = "lang_Cancel";
			this.lang_Cancel.TabIndex = 2;
			this.lang_Cancel.Text = "Close";
			this.lang_Cancel.Click += new System.EventHandler(this.buttonOk_ClickHandler);
			this.OKCancelLayoutPanel.ColumnCount = 2;
			this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.OKCancelLayoutPanel.Controls.Add(this.lang_OK, 0, 0);
			this.OKCancelLayoutPanel.Controls.Add(this.lang_Cancel, 1, 0);
			this.OKCancelLayoutPanel.Location = new System.Drawing.Point(522, 534);
			this.OKCancelLayoutPanel.Name = "OKCancelLayoutPanel";
			this.OKCancelLayoutPanel.RowCount = 1;
			this.OKCancelLayoutPanel.Size = new System.Drawing.Size(190, 32);
			// 
			// OpenFileDialogCal, SaveFileDialogCal
			// 
			this.OpenFileDialogCal.Filter = "Calibration Files (*.xml)|*.xml";
			this.OpenFileDialogCal.Title = "Open Calibration";
			this.SaveFileDialogCal.DefaultExt = "xml";
			this.SaveFileDialogCal.Filter = "Calibration Files (*.xml)|*.xml";
			this.SaveFileDialogCal.Title = "Save Calibration";
			// 
			// frmCalibrate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(724, 576);
			this.Controls.Add(this.tabCal);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.ultraGroupBox4);
			this.Controls.Add(this.ultraLabel2);
			this.Controls.Add(this.OKCancelLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalibrate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Oxygen Calibration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalibrate_FormClosing);
			this.Load += new System.EventHandler(this.frmCalibrate_Load);
			this.Shown += new System.EventHandler(this.frmCalibrate_Shown);
			((System.ComponentModel.ISupportInitialize)(this.optionCal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionSensorType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionMultiRegression)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartMulti)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartTwoPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.constantsDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabCal)).EndInit();
			this.tabCal.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The calibration record's cells that editors show, as bound controls: each editor shows
		/// its cell whenever the record changes, and an edit goes back to the cell when the editor
		/// is left.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<Control, string> RecordEditors = new System.Collections.Generic.Dictionary<Control, string>();

		private void BindCell(Control editor, string column)
		{
			RecordEditors.Add(editor, column);
			editor.Validated += delegate
			{
				object value = EditorValue(editor);
				if (multiDataSource.Rows.Count > 0 && System.Convert.ToString(multiDataSource.Rows[0][column]) != System.Convert.ToString(value))
					multiDataSource.Rows[0][column] = value;
			};
		}

		private void ShowRecord(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			if (multiDataSource.Rows.Count == 0)
				return;
			foreach (System.Collections.Generic.KeyValuePair<Control, string> cell in RecordEditors)
			{
				object value = multiDataSource.Rows[0][cell.Value];
				if (cell.Key is Infragistics.Win.UltraWinEditors.UltraNumericEditor)
					((Infragistics.Win.UltraWinEditors.UltraNumericEditor)cell.Key).Value = value;
				else if (cell.Key is Infragistics.Win.UltraWinEditors.UltraOptionSet)
					((Infragistics.Win.UltraWinEditors.UltraOptionSet)cell.Key).Value = value;
				else
					cell.Key.Text = System.Convert.ToString(value);
			}
		}

		private static object EditorValue(Control editor)
		{
			if (editor is Infragistics.Win.UltraWinEditors.UltraNumericEditor)
				return ((Infragistics.Win.UltraWinEditors.UltraNumericEditor)editor).Value;
			if (editor is Infragistics.Win.UltraWinEditors.UltraOptionSet)
				return ((Infragistics.Win.UltraWinEditors.UltraOptionSet)editor).Value;
			return editor.Text;
		}

		private static Infragistics.Win.UltraWinDataSource.UltraDataColumn Column(string key, System.Type type, object defaultValue)
		{
			Infragistics.Win.UltraWinDataSource.UltraDataColumn column = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(key);
			column.DataType = type;
			column.DefaultValue = defaultValue;
			return column;
		}

		/// <summary>
		/// A calibration value: a number editor of doubles showing its cell of the calibration
		/// record.
		/// </summary>
		private void InitNumeric(Infragistics.Win.UltraWinEditors.UltraNumericEditor editor, string name, string column, string mask)
		{
			this.BindCell(editor, column);
			editor.Dock = System.Windows.Forms.DockStyle.Fill;
			editor.MaskInput = mask;
			editor.Name = name;
			editor.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
		}
	}
}
