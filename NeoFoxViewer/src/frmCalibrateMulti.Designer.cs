using Infragistics.Win.UltraWinGrid;
namespace NeoFoxViewer
{
    partial class frmCalibrateMulti
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MultiPoint", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn53 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Enabled");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn54 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DeviceName");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn55 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Tau");
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn57 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TauO20");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn58 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TauO21");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn59 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("m");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn60 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("b");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn56 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorType");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand1 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("MultiPoint");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn81 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Enabled");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn82 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("DeviceName");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn70 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tau");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn71 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TauO20");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn72 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TauO21");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn73 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("m");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn74 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("b");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn80 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SensorType");
			Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand2 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("TwoPoint");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Temp (C)");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Oxygen");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Tau");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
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
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibrateMulti));
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.txtDeviceProg = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox7 = new Infragistics.Win.Misc.UltraGroupBox();
			this.gridMulti = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.multiDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.numTwoPt_O2_0 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel24 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
			this.numTwoPt_O2_1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel25 = new Infragistics.Win.Misc.UltraLabel();
			this.butUseTau0 = new Infragistics.Win.Misc.UltraButton();
			this.butUseTau1 = new Infragistics.Win.Misc.UltraButton();
			this.grpOptiApprox = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.numZeroCalC = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.numZeroCalB = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.butApproximate = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.numZeroCalA = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lang_OK = new Infragistics.Win.Misc.UltraButton();
			this.tabCal = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.OKCancelLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lang_Cancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.ultraNumericEditor1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraNumericEditor2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.butCalculate = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).BeginInit();
			this.ultraGroupBox7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMulti)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiDataSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTwoPt_O2_0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTwoPt_O2_1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpOptiApprox)).BeginInit();
			this.grpOptiApprox.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numZeroCalC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numZeroCalB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numZeroCalA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabCal)).BeginInit();
			this.tabCal.SuspendLayout();
			this.OKCancelLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor2)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.txtDeviceProg);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel2);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel3);
			this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox7);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel18);
			this.ultraTabPageControl4.Controls.Add(this.ultraLabel15);
			this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox1);
			this.ultraTabPageControl4.Controls.Add(this.grpOptiApprox);
			this.ultraTabPageControl4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraTabPageControl4.Location = new System.Drawing.Point(1, 26);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(718, 457);
			// 
			// txtDeviceProg
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			appearance3.TextHAlignAsString = "Left";
			appearance3.TextVAlignAsString = "Bottom";
			this.txtDeviceProg.Appearance = appearance3;
			this.txtDeviceProg.AutoSize = true;
			this.txtDeviceProg.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDeviceProg.Location = new System.Drawing.Point(14, 432);
			this.txtDeviceProg.Name = "txtDeviceProg";
			this.txtDeviceProg.Size = new System.Drawing.Size(189, 18);
			this.txtDeviceProg.TabIndex = 255;
			this.txtDeviceProg.Text = "Programming Device XXX...";
			this.txtDeviceProg.Visible = false;
			// 
			// ultraLabel2
			// 
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.TextHAlignAsString = "Left";
			appearance1.TextVAlignAsString = "Bottom";
			this.ultraLabel2.Appearance = appearance1;
			this.ultraLabel2.AutoSize = true;
			this.ultraLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel2.Location = new System.Drawing.Point(274, 52);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(325, 15);
			this.ultraLabel2.TabIndex = 254;
			this.ultraLabel2.Text = "3. Press \"Calculate Calibration\" to compute calibration constants";
			// 
			// ultraLabel3
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.TextHAlignAsString = "Left";
			appearance2.TextVAlignAsString = "Bottom";
			this.ultraLabel3.Appearance = appearance2;
			this.ultraLabel3.AutoSize = true;
			this.ultraLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel3.Location = new System.Drawing.Point(274, 73);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(273, 15);
			this.ultraLabel3.TabIndex = 253;
			this.ultraLabel3.Text = "4. Press \"Download...\" to program all enabled devices";
			// 
			// ultraGroupBox7
			// 
			this.ultraGroupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ultraGroupBox7.Appearance = appearance5;
			this.ultraGroupBox7.Controls.Add(this.gridMulti);
			this.ultraGroupBox7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance6.ForeColor = System.Drawing.Color.White;
			this.ultraGroupBox7.HeaderAppearance = appearance6;
			this.ultraGroupBox7.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBox7.Location = new System.Drawing.Point(15, 158);
			this.ultraGroupBox7.Name = "ultraGroupBox7";
			this.ultraGroupBox7.Size = new System.Drawing.Size(689, 271);
			this.ultraGroupBox7.TabIndex = 252;
			this.ultraGroupBox7.Text = "Calibration Data";
			this.ultraGroupBox7.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// gridMulti
			// 
			this.gridMulti.DataMember = "Base.MultiPoint";
			this.gridMulti.DataSource = this.multiDataSource;
			appearance7.BackColor = System.Drawing.Color.White;
			appearance7.TextHAlignAsString = "Center";
			this.gridMulti.DisplayLayout.Appearance = appearance7;
            this.gridMulti.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			ultraGridColumn53.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
			ultraGridColumn53.Header.Caption = "Program";
			ultraGridColumn53.Header.VisiblePosition = 0;
			ultraGridColumn53.Width = 58;
			ultraGridColumn54.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			appearance25.TextHAlignAsString = "Left";
			ultraGridColumn54.CellAppearance = appearance25;
			ultraGridColumn54.Header.Caption = "Device Name";
			ultraGridColumn54.Header.VisiblePosition = 1;
			ultraGridColumn54.Width = 110;
			ultraGridColumn55.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			appearance26.ForeColor = System.Drawing.Color.Maroon;
			ultraGridColumn55.CellAppearance = appearance26;
			ultraGridColumn55.Format = "f3";
			ultraGridColumn55.Header.Caption = "Current Tau";
			ultraGridColumn55.Header.VisiblePosition = 3;
			ultraGridColumn55.MaskInput = "";
			ultraGridColumn55.PromptChar = ' ';
			ultraGridColumn55.Width = 86;
			ultraGridColumn57.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
			ultraGridColumn57.Format = "f3";
			ultraGridColumn57.Header.Caption = "Tau - O2 #1";
			ultraGridColumn57.Header.VisiblePosition = 4;
			ultraGridColumn57.MaskInput = "nnn.nnn";
			ultraGridColumn57.PromptChar = ' ';
			ultraGridColumn57.Width = 86;
			ultraGridColumn58.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Suggest;
			ultraGridColumn58.Format = "f3";
			ultraGridColumn58.Header.Caption = "Tau - O2 #2";
			ultraGridColumn58.Header.VisiblePosition = 5;
			ultraGridColumn58.MaskInput = "nnn.nnn";
			ultraGridColumn58.PromptChar = ' ';
			ultraGridColumn58.Width = 89;
			ultraGridColumn59.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			ultraGridColumn59.Format = "f3";
			ultraGridColumn59.Header.VisiblePosition = 6;
			ultraGridColumn59.MaskInput = "";
			ultraGridColumn59.PromptChar = ' ';
			ultraGridColumn59.Width = 84;
			ultraGridColumn60.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			ultraGridColumn60.Format = "f3";
			ultraGridColumn60.Header.VisiblePosition = 7;
			ultraGridColumn60.MaskInput = "";
			ultraGridColumn60.PromptChar = ' ';
			ultraGridColumn60.Width = 84;
			ultraGridColumn56.Header.Caption = "Sensor Type";
			ultraGridColumn56.Header.VisiblePosition = 2;
			ultraGridColumn56.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			ultraGridColumn56.Width = 84;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn53,
            ultraGridColumn54,
            ultraGridColumn55,
            ultraGridColumn57,
            ultraGridColumn58,
            ultraGridColumn59,
            ultraGridColumn60,
            ultraGridColumn56});
			this.gridMulti.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.gridMulti.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
			this.gridMulti.DisplayLayout.GroupByBox.Hidden = true;
			this.gridMulti.DisplayLayout.MaxColScrollRegions = 1;
			this.gridMulti.DisplayLayout.MaxRowScrollRegions = 1;
			this.gridMulti.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.gridMulti.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.gridMulti.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.gridMulti.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.gridMulti.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
			this.gridMulti.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
			this.gridMulti.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
			this.gridMulti.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.All;
			this.gridMulti.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.gridMulti.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			appearance27.BackColor = System.Drawing.Color.Transparent;
			this.gridMulti.DisplayLayout.Override.CardAreaAppearance = appearance27;
			this.gridMulti.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.gridMulti.DisplayLayout.Override.CellPadding = 3;
			this.gridMulti.DisplayLayout.Override.FixedRowSortOrder = Infragistics.Win.UltraWinGrid.FixedRowSortOrder.Sorted;
			appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			appearance28.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop37;
			appearance28.FontData.BoldAsString = "True";
			appearance28.ForeColor = System.Drawing.Color.White;
			appearance28.TextHAlignAsString = "Center";
			this.gridMulti.DisplayLayout.Override.HeaderAppearance = appearance28;
			appearance29.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gridMulti.DisplayLayout.Override.RowAlternateAppearance = appearance29;
			appearance30.BorderColor = System.Drawing.Color.LightGray;
			appearance30.TextVAlignAsString = "Middle";
			this.gridMulti.DisplayLayout.Override.RowAppearance = appearance30;
			this.gridMulti.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
			this.gridMulti.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance31.BackColor = System.Drawing.Color.LightSteelBlue;
			appearance31.BorderColor = System.Drawing.Color.Black;
			appearance31.ForeColor = System.Drawing.Color.Black;
			this.gridMulti.DisplayLayout.Override.SelectedRowAppearance = appearance31;
			this.gridMulti.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
			this.gridMulti.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.gridMulti.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.gridMulti.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.gridMulti.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMulti.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridMulti.Location = new System.Drawing.Point(3, 22);
			this.gridMulti.Name = "gridMulti";
			this.gridMulti.Size = new System.Drawing.Size(683, 246);
			this.gridMulti.TabIndex = 217;
			this.gridMulti.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.gridMulti.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.gridMulti_InitializeLayout);
			// 
			// multiDataSource
			// 
			this.multiDataSource.AllowAdd = false;
			this.multiDataSource.AllowDelete = false;
			this.multiDataSource.Band.AllowAdd = Infragistics.Win.DefaultableBoolean.True;
			this.multiDataSource.Band.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			ultraDataBand1.AllowAdd = Infragistics.Win.DefaultableBoolean.False;
			ultraDataBand1.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			ultraDataColumn81.DataType = typeof(bool);
			ultraDataColumn81.DefaultValue = true;
			ultraDataColumn82.DefaultValue = "";
			ultraDataColumn82.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn70.DataType = typeof(double);
			ultraDataColumn70.DefaultValue = 0D;
			ultraDataColumn70.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn71.DataType = typeof(double);
			ultraDataColumn71.DefaultValue = 0D;
			ultraDataColumn72.DataType = typeof(double);
			ultraDataColumn72.DefaultValue = 0D;
			ultraDataColumn73.DataType = typeof(double);
			ultraDataColumn73.DefaultValue = 0D;
			ultraDataColumn73.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn74.DataType = typeof(double);
			ultraDataColumn74.DefaultValue = 0D;
			ultraDataColumn74.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn80.DataType = typeof(int);
			ultraDataColumn80.DefaultValue = 0;
			ultraDataBand1.Columns.AddRange(new object[] {
            ultraDataColumn81,
            ultraDataColumn82,
            ultraDataColumn70,
            ultraDataColumn71,
            ultraDataColumn72,
            ultraDataColumn73,
            ultraDataColumn74,
            ultraDataColumn80});
			ultraDataColumn1.DataType = typeof(double);
			ultraDataColumn1.DefaultValue = 0D;
			ultraDataColumn2.DataType = typeof(double);
			ultraDataColumn2.DefaultValue = 0D;
			ultraDataColumn3.DataType = typeof(double);
			ultraDataColumn3.DefaultValue = 0D;
			ultraDataBand2.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
			this.multiDataSource.Band.ChildBands.AddRange(new object[] {
            ultraDataBand1,
            ultraDataBand2});
			this.multiDataSource.Band.Key = "Base";
			// 
			// ultraLabel18
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.TextHAlignAsString = "Left";
			appearance4.TextVAlignAsString = "Bottom";
			this.ultraLabel18.Appearance = appearance4;
			this.ultraLabel18.AutoSize = true;
			this.ultraLabel18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel18.Location = new System.Drawing.Point(274, 31);
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Size = new System.Drawing.Size(297, 15);
			this.ultraLabel18.TabIndex = 223;
			this.ultraLabel18.Text = "2. Press \"Use Current Tau\" to copy all device Tau readings";
			// 
			// ultraLabel15
			// 
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.TextHAlignAsString = "Left";
			appearance11.TextVAlignAsString = "Bottom";
			this.ultraLabel15.Appearance = appearance11;
			this.ultraLabel15.AutoSize = true;
			this.ultraLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel15.Location = new System.Drawing.Point(274, 10);
			this.ultraLabel15.Name = "ultraLabel15";
			this.ultraLabel15.Size = new System.Drawing.Size(228, 15);
			this.ultraLabel15.TabIndex = 222;
			this.ultraLabel15.Text = "1. Enter the O2 #1 and #2 calibration points";
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
			appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ultraGroupBox1.ContentAreaAppearance = appearance12;
			this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel1);
			this.ultraGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraGroupBox1.ForeColor = System.Drawing.Color.White;
			appearance13.ForeColor = System.Drawing.Color.White;
			this.ultraGroupBox1.HeaderAppearance = appearance13;
			this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBox1.Location = new System.Drawing.Point(15, 7);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(253, 145);
			this.ultraGroupBox1.TabIndex = 238;
			this.ultraGroupBox1.Text = "Two Point Oxygen Calibration";
			this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 141F));
			this.tableLayoutPanel1.Controls.Add(this.numTwoPt_O2_0, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel24, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel20, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.numTwoPt_O2_1, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel25, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.butUseTau0, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.butUseTau1, 2, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(249, 122);
			this.tableLayoutPanel1.TabIndex = 219;
			// 
			// numTwoPt_O2_0
			// 
			this.numTwoPt_O2_0.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance14.ForeColor = System.Drawing.Color.White;
			this.numTwoPt_O2_0.Appearance = appearance14;
			this.numTwoPt_O2_0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.numTwoPt_O2_0.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
			this.numTwoPt_O2_0.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numTwoPt_O2_0.Location = new System.Drawing.Point(41, 35);
			this.numTwoPt_O2_0.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numTwoPt_O2_0.MaskInput = "{LOC}nnn.nnn";
			this.numTwoPt_O2_0.Name = "numTwoPt_O2_0";
			this.numTwoPt_O2_0.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numTwoPt_O2_0.PromptChar = ' ';
			this.numTwoPt_O2_0.Size = new System.Drawing.Size(65, 29);
			this.numTwoPt_O2_0.TabIndex = 220;
			// 
			// ultraLabel24
			// 
			this.ultraLabel24.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance15.BackColor = System.Drawing.Color.Transparent;
			appearance15.FontData.BoldAsString = "True";
			appearance15.TextHAlignAsString = "Right";
			appearance15.TextVAlignAsString = "Bottom";
			this.ultraLabel24.Appearance = appearance15;
			this.ultraLabel24.AutoSize = true;
			this.ultraLabel24.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel24.Location = new System.Drawing.Point(3, 38);
			this.ultraLabel24.Name = "ultraLabel24";
			this.ultraLabel24.Size = new System.Drawing.Size(30, 22);
			this.ultraLabel24.TabIndex = 231;
			this.ultraLabel24.Text = "#1";
			// 
			// ultraLabel20
			// 
			this.ultraLabel20.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.FontData.BoldAsString = "True";
			appearance16.TextHAlignAsString = "Center";
			appearance16.TextVAlignAsString = "Bottom";
			this.ultraLabel20.Appearance = appearance16;
			this.ultraLabel20.AutoSize = true;
			this.ultraLabel20.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel20.Location = new System.Drawing.Point(39, 3);
			this.ultraLabel20.Name = "ultraLabel20";
			this.ultraLabel20.Size = new System.Drawing.Size(69, 22);
			this.ultraLabel20.TabIndex = 225;
			this.ultraLabel20.Text = "O2 (%)";
			// 
			// numTwoPt_O2_1
			// 
			this.numTwoPt_O2_1.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance17.ForeColor = System.Drawing.Color.White;
			this.numTwoPt_O2_1.Appearance = appearance17;
			this.numTwoPt_O2_1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.numTwoPt_O2_1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
			this.numTwoPt_O2_1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numTwoPt_O2_1.Location = new System.Drawing.Point(41, 82);
			this.numTwoPt_O2_1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numTwoPt_O2_1.MaskInput = "{LOC}nnn.nnn";
			this.numTwoPt_O2_1.Name = "numTwoPt_O2_1";
			this.numTwoPt_O2_1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numTwoPt_O2_1.PromptChar = ' ';
			this.numTwoPt_O2_1.Size = new System.Drawing.Size(65, 29);
			this.numTwoPt_O2_1.TabIndex = 222;
			// 
			// ultraLabel25
			// 
			this.ultraLabel25.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance18.BackColor = System.Drawing.Color.Transparent;
			appearance18.FontData.BoldAsString = "True";
			appearance18.TextHAlignAsString = "Right";
			appearance18.TextVAlignAsString = "Bottom";
			this.ultraLabel25.Appearance = appearance18;
			this.ultraLabel25.AutoSize = true;
			this.ultraLabel25.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel25.Location = new System.Drawing.Point(3, 85);
			this.ultraLabel25.Name = "ultraLabel25";
			this.ultraLabel25.Size = new System.Drawing.Size(30, 22);
			this.ultraLabel25.TabIndex = 232;
			this.ultraLabel25.Text = "#2";
			// 
			// butUseTau0
			// 
			this.butUseTau0.AcceptsFocus = false;
			this.butUseTau0.Anchor = System.Windows.Forms.AnchorStyles.Left;
			appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance19.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance19.FontData.BoldAsString = "True";
			appearance19.ForeColor = System.Drawing.Color.White;
			this.butUseTau0.Appearance = appearance19;
			this.butUseTau0.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
			this.butUseTau0.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance20.BorderColor = System.Drawing.Color.Goldenrod;
			appearance20.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.butUseTau0.HotTrackAppearance = appearance20;
			this.butUseTau0.ImageSize = new System.Drawing.Size(24, 24);
			this.butUseTau0.Location = new System.Drawing.Point(114, 31);
			this.butUseTau0.MinimumSize = new System.Drawing.Size(100, 29);
			this.butUseTau0.Name = "butUseTau0";
			this.butUseTau0.Padding = new System.Drawing.Size(8, 0);
			appearance21.BorderColor = System.Drawing.Color.Orange;
			appearance21.BorderColor2 = System.Drawing.Color.Orange;
			this.butUseTau0.PressedAppearance = appearance21;
			this.butUseTau0.ShowFocusRect = false;
			this.butUseTau0.ShowOutline = false;
			this.butUseTau0.Size = new System.Drawing.Size(124, 37);
			this.butUseTau0.TabIndex = 238;
			this.butUseTau0.Text = "Use Current Tau for Point #1";
			this.butUseTau0.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.butUseTau0.Click += new System.EventHandler(this.butUseTau0_Click);
			// 
			// butUseTau1
			// 
			this.butUseTau1.AcceptsFocus = false;
			this.butUseTau1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance22.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance22.FontData.BoldAsString = "True";
			appearance22.ForeColor = System.Drawing.Color.White;
			this.butUseTau1.Appearance = appearance22;
			this.butUseTau1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
			this.butUseTau1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance23.BorderColor = System.Drawing.Color.Goldenrod;
			appearance23.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.butUseTau1.HotTrackAppearance = appearance23;
			this.butUseTau1.ImageSize = new System.Drawing.Size(24, 24);
			this.butUseTau1.Location = new System.Drawing.Point(114, 78);
			this.butUseTau1.MinimumSize = new System.Drawing.Size(100, 29);
			this.butUseTau1.Name = "butUseTau1";
			this.butUseTau1.Padding = new System.Drawing.Size(8, 0);
			appearance24.BorderColor = System.Drawing.Color.Orange;
			appearance24.BorderColor2 = System.Drawing.Color.Orange;
			this.butUseTau1.PressedAppearance = appearance24;
			this.butUseTau1.ShowFocusRect = false;
			this.butUseTau1.ShowOutline = false;
			this.butUseTau1.Size = new System.Drawing.Size(124, 37);
			this.butUseTau1.TabIndex = 237;
			this.butUseTau1.Text = "Use Current Tau for Point #2";
			this.butUseTau1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.butUseTau1.Click += new System.EventHandler(this.butUseTau1_Click);
			// 
			// grpOptiApprox
			// 
			this.grpOptiApprox.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
			appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.grpOptiApprox.ContentAreaAppearance = appearance8;
			this.grpOptiApprox.Controls.Add(this.tableLayoutPanel3);
			this.grpOptiApprox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpOptiApprox.ForeColor = System.Drawing.Color.White;
			appearance9.ForeColor = System.Drawing.Color.White;
			this.grpOptiApprox.HeaderAppearance = appearance9;
			this.grpOptiApprox.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.grpOptiApprox.Location = new System.Drawing.Point(274, 92);
			this.grpOptiApprox.Name = "grpOptiApprox";
			this.grpOptiApprox.Size = new System.Drawing.Size(427, 60);
			this.grpOptiApprox.TabIndex = 256;
			this.grpOptiApprox.Text = "0% Oxygen Approximation";
			this.grpOptiApprox.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			this.grpOptiApprox.Visible = false;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.ColumnCount = 7;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.numZeroCalC, 5, 0);
			this.tableLayoutPanel3.Controls.Add(this.ultraLabel4, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.numZeroCalB, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.ultraLabel6, 4, 0);
			this.tableLayoutPanel3.Controls.Add(this.butApproximate, 6, 0);
			this.tableLayoutPanel3.Controls.Add(this.ultraLabel5, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.numZeroCalA, 1, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(423, 37);
			this.tableLayoutPanel3.TabIndex = 219;
			// 
			// numZeroCalC
			// 
			this.numZeroCalC.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance10.ForeColor = System.Drawing.Color.White;
			this.numZeroCalC.Appearance = appearance10;
			this.numZeroCalC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.numZeroCalC.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
			this.numZeroCalC.Location = new System.Drawing.Point(253, 7);
			this.numZeroCalC.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numZeroCalC.MaskInput = "{LOC}-nnn.nnnnn";
			this.numZeroCalC.Name = "numZeroCalC";
			this.numZeroCalC.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numZeroCalC.PromptChar = ' ';
			this.numZeroCalC.Size = new System.Drawing.Size(65, 22);
			this.numZeroCalC.TabIndex = 240;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance32.BackColor = System.Drawing.Color.Transparent;
			appearance32.FontData.BoldAsString = "True";
			appearance32.TextHAlignAsString = "Right";
			appearance32.TextVAlignAsString = "Bottom";
			this.ultraLabel4.Appearance = appearance32;
			this.ultraLabel4.AutoSize = true;
			this.ultraLabel4.Location = new System.Drawing.Point(104, 11);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(41, 15);
			this.ultraLabel4.TabIndex = 231;
			this.ultraLabel4.Text = "X^2 +";
			// 
			// numZeroCalB
			// 
			this.numZeroCalB.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance33.ForeColor = System.Drawing.Color.White;
			this.numZeroCalB.Appearance = appearance33;
			this.numZeroCalB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.numZeroCalB.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
			this.numZeroCalB.Location = new System.Drawing.Point(151, 7);
			this.numZeroCalB.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numZeroCalB.MaskInput = "{LOC}-nnn.nnnnn";
			this.numZeroCalB.Name = "numZeroCalB";
			this.numZeroCalB.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numZeroCalB.PromptChar = ' ';
			this.numZeroCalB.Size = new System.Drawing.Size(65, 22);
			this.numZeroCalB.TabIndex = 222;
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance34.BackColor = System.Drawing.Color.Transparent;
			appearance34.FontData.BoldAsString = "True";
			appearance34.TextHAlignAsString = "Right";
			appearance34.TextVAlignAsString = "Bottom";
			this.ultraLabel6.Appearance = appearance34;
			this.ultraLabel6.AutoSize = true;
			this.ultraLabel6.Location = new System.Drawing.Point(222, 11);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(25, 15);
			this.ultraLabel6.TabIndex = 232;
			this.ultraLabel6.Text = "X +";
			// 
			// butApproximate
			// 
			this.butApproximate.AcceptsFocus = false;
			this.butApproximate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance35.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance35.FontData.BoldAsString = "True";
			appearance35.ForeColor = System.Drawing.Color.White;
			this.butApproximate.Appearance = appearance35;
			this.butApproximate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
			this.butApproximate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance36.BorderColor = System.Drawing.Color.Goldenrod;
			appearance36.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.butApproximate.HotTrackAppearance = appearance36;
			this.butApproximate.ImageSize = new System.Drawing.Size(24, 24);
			this.butApproximate.Location = new System.Drawing.Point(324, 7);
			this.butApproximate.Name = "butApproximate";
			this.butApproximate.Padding = new System.Drawing.Size(8, 0);
			appearance37.BorderColor = System.Drawing.Color.Orange;
			appearance37.BorderColor2 = System.Drawing.Color.Orange;
			this.butApproximate.PressedAppearance = appearance37;
			this.butApproximate.ShowFocusRect = false;
			this.butApproximate.ShowOutline = false;
			this.butApproximate.Size = new System.Drawing.Size(85, 22);
			this.butApproximate.TabIndex = 238;
			this.butApproximate.Text = "Approx.";
			this.butApproximate.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.butApproximate.Click += new System.EventHandler(this.butApproximate_Click);
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance38.BackColor = System.Drawing.Color.Transparent;
			appearance38.FontData.BoldAsString = "True";
			appearance38.TextHAlignAsString = "Center";
			appearance38.TextVAlignAsString = "Bottom";
			this.ultraLabel5.Appearance = appearance38;
			this.ultraLabel5.AutoSize = true;
			this.ultraLabel5.Location = new System.Drawing.Point(3, 11);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(24, 15);
			this.ultraLabel5.TabIndex = 225;
			this.ultraLabel5.Text = "Y =";
			// 
			// numZeroCalA
			// 
			this.numZeroCalA.Anchor = System.Windows.Forms.AnchorStyles.None;
			appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance39.ForeColor = System.Drawing.Color.White;
			this.numZeroCalA.Appearance = appearance39;
			this.numZeroCalA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.numZeroCalA.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
			this.numZeroCalA.Location = new System.Drawing.Point(33, 7);
			this.numZeroCalA.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numZeroCalA.MaskInput = "{LOC}-nnn.nnnnn";
			this.numZeroCalA.Name = "numZeroCalA";
			this.numZeroCalA.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numZeroCalA.PromptChar = ' ';
			this.numZeroCalA.Size = new System.Drawing.Size(65, 22);
			this.numZeroCalA.TabIndex = 220;
			// 
			// lang_OK
			// 
			this.lang_OK.AcceptsFocus = false;
			appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance40.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance40.FontData.BoldAsString = "True";
			appearance40.ForeColor = System.Drawing.Color.White;
			appearance40.Image = resources.GetObject("appearance40.Image");
			appearance40.TextHAlignAsString = "Left";
			this.lang_OK.Appearance = appearance40;
			this.lang_OK.AutoSize = true;
			this.lang_OK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
			this.lang_OK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance41.BorderColor = System.Drawing.Color.Goldenrod;
			appearance41.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.lang_OK.HotTrackAppearance = appearance41;
			this.lang_OK.ImageSize = new System.Drawing.Size(24, 24);
			this.lang_OK.Location = new System.Drawing.Point(3, 3);
			this.lang_OK.MinimumSize = new System.Drawing.Size(120, 44);
			this.lang_OK.Name = "lang_OK";
			this.lang_OK.Padding = new System.Drawing.Size(8, 0);
			appearance42.BorderColor = System.Drawing.Color.Orange;
			appearance42.BorderColor2 = System.Drawing.Color.Orange;
			this.lang_OK.PressedAppearance = appearance42;
			this.lang_OK.ShowFocusRect = false;
			this.lang_OK.ShowOutline = false;
			this.lang_OK.Size = new System.Drawing.Size(120, 44);
			this.lang_OK.TabIndex = 87;
			this.lang_OK.Text = "Download...";
			this.lang_OK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.lang_OK.Click += new System.EventHandler(this.buttonDownload_Clickhandler);
			// 
			// tabCal
			// 
			this.tabCal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			appearance43.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance43.BorderColor = System.Drawing.Color.Gray;
			this.tabCal.Appearance = appearance43;
			this.tabCal.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabCal.Controls.Add(this.ultraTabPageControl4);
			this.tabCal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabCal.Location = new System.Drawing.Point(12, 12);
			this.tabCal.Name = "tabCal";
			this.tabCal.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabCal.Size = new System.Drawing.Size(720, 484);
			this.tabCal.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
			appearance44.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.tabCal.TabHeaderAreaAppearance = appearance44;
			this.tabCal.TabIndex = 218;
			ultraTab2.Key = "TwoPoint";
			ultraTab2.TabPage = this.ultraTabPageControl4;
			ultraTab2.Text = "Two Point Calibration";
			this.tabCal.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(718, 457);
			// 
			// OKCancelLayoutPanel
			// 
			this.OKCancelLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKCancelLayoutPanel.AutoSize = true;
			this.OKCancelLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.OKCancelLayoutPanel.ColumnCount = 2;
			this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.OKCancelLayoutPanel.Controls.Add(this.lang_Cancel, 1, 0);
			this.OKCancelLayoutPanel.Controls.Add(this.lang_OK, 0, 0);
			this.OKCancelLayoutPanel.Location = new System.Drawing.Point(482, 502);
			this.OKCancelLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
			this.OKCancelLayoutPanel.MinimumSize = new System.Drawing.Size(210, 43);
			this.OKCancelLayoutPanel.Name = "OKCancelLayoutPanel";
			this.OKCancelLayoutPanel.RowCount = 1;
			this.OKCancelLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.OKCancelLayoutPanel.Size = new System.Drawing.Size(252, 50);
			this.OKCancelLayoutPanel.TabIndex = 219;
			// 
			// lang_Cancel
			// 
			this.lang_Cancel.AcceptsFocus = false;
			this.lang_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance45.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance45.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance45.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance45.FontData.BoldAsString = "True";
			appearance45.ForeColor = System.Drawing.Color.White;
			appearance45.Image = resources.GetObject("appearance45.Image");
			this.lang_Cancel.Appearance = appearance45;
			this.lang_Cancel.AutoSize = true;
			this.lang_Cancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
			this.lang_Cancel.CausesValidation = false;
			appearance46.BorderColor = System.Drawing.Color.Goldenrod;
			appearance46.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.lang_Cancel.HotTrackAppearance = appearance46;
			this.lang_Cancel.ImageSize = new System.Drawing.Size(24, 24);
			this.lang_Cancel.Location = new System.Drawing.Point(129, 3);
			this.lang_Cancel.MinimumSize = new System.Drawing.Size(120, 44);
			this.lang_Cancel.Name = "lang_Cancel";
			this.lang_Cancel.Padding = new System.Drawing.Size(8, 0);
			appearance47.BorderColor = System.Drawing.Color.Orange;
			appearance47.BorderColor2 = System.Drawing.Color.Orange;
			this.lang_Cancel.PressedAppearance = appearance47;
			this.lang_Cancel.ShowFocusRect = false;
			this.lang_Cancel.ShowOutline = false;
			this.lang_Cancel.Size = new System.Drawing.Size(120, 44);
			this.lang_Cancel.TabIndex = 88;
			this.lang_Cancel.Text = "Exit";
			this.lang_Cancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.lang_Cancel.Click += new System.EventHandler(this.buttonOk_ClickHandler);
			// 
			// ultraGroupBox2
			// 
			this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox2.Name = "ultraGroupBox2";
			this.ultraGroupBox2.Size = new System.Drawing.Size(200, 110);
			this.ultraGroupBox2.TabIndex = 0;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 141F));
			this.tableLayoutPanel2.Controls.Add(this.ultraNumericEditor1, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.ultraNumericEditor2, 2, 2);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// ultraNumericEditor1
			// 
			this.ultraNumericEditor1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ultraNumericEditor1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.ultraNumericEditor1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraNumericEditor1.Location = new System.Drawing.Point(3, 23);
			this.ultraNumericEditor1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.ultraNumericEditor1.MaskInput = "{LOC}nnn.nnn";
			this.ultraNumericEditor1.Name = "ultraNumericEditor1";
			this.ultraNumericEditor1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor1.PromptChar = ' ';
			this.ultraNumericEditor1.ReadOnly = true;
			this.ultraNumericEditor1.Size = new System.Drawing.Size(65, 29);
			this.ultraNumericEditor1.TabIndex = 220;
			// 
			// ultraNumericEditor2
			// 
			this.ultraNumericEditor2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ultraNumericEditor2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.ultraNumericEditor2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraNumericEditor2.Location = new System.Drawing.Point(74, 55);
			this.ultraNumericEditor2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.ultraNumericEditor2.MaskInput = "{LOC}nnn.nnn";
			this.ultraNumericEditor2.Name = "ultraNumericEditor2";
			this.ultraNumericEditor2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.ultraNumericEditor2.PromptChar = ' ';
			this.ultraNumericEditor2.Size = new System.Drawing.Size(65, 29);
			this.ultraNumericEditor2.TabIndex = 223;
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance48.BackColor = System.Drawing.Color.Transparent;
			appearance48.FontData.BoldAsString = "True";
			appearance48.TextHAlignAsString = "Right";
			appearance48.TextVAlignAsString = "Bottom";
			this.ultraLabel1.Appearance = appearance48;
			this.ultraLabel1.AutoSize = true;
			this.ultraLabel1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ultraLabel1.Location = new System.Drawing.Point(3, 38);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(30, 22);
			this.ultraLabel1.TabIndex = 231;
			this.ultraLabel1.Text = "#1";
			// 
			// butCalculate
			// 
			this.butCalculate.AcceptsFocus = false;
			this.butCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			appearance49.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance49.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance49.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance49.FontData.BoldAsString = "True";
			appearance49.ForeColor = System.Drawing.Color.White;
			appearance49.Image = resources.GetObject("appearance49.Image");
			appearance49.ImageHAlign = Infragistics.Win.HAlign.Left;
			this.butCalculate.Appearance = appearance49;
			this.butCalculate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
			this.butCalculate.CausesValidation = false;
			appearance50.BorderColor = System.Drawing.Color.Goldenrod;
			appearance50.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.butCalculate.HotTrackAppearance = appearance50;
			this.butCalculate.ImageSize = new System.Drawing.Size(24, 24);
			this.butCalculate.Location = new System.Drawing.Point(13, 505);
			this.butCalculate.MinimumSize = new System.Drawing.Size(100, 44);
			this.butCalculate.Name = "butCalculate";
			this.butCalculate.Padding = new System.Drawing.Size(8, 0);
			appearance51.BorderColor = System.Drawing.Color.Orange;
			appearance51.BorderColor2 = System.Drawing.Color.Orange;
			this.butCalculate.PressedAppearance = appearance51;
			this.butCalculate.ShowFocusRect = false;
			this.butCalculate.ShowOutline = false;
			this.butCalculate.Size = new System.Drawing.Size(123, 44);
			this.butCalculate.TabIndex = 251;
			this.butCalculate.Text = "Calculate Calibration";
			this.butCalculate.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.butCalculate.Click += new System.EventHandler(this.butCalculate_Click);
			// 
			// frmCalibrateMulti
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ClientSize = new System.Drawing.Size(744, 554);
			this.Controls.Add(this.butCalculate);
			this.Controls.Add(this.OKCancelLayoutPanel);
			this.Controls.Add(this.tabCal);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmCalibrateMulti";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multiple Device Two Point Calibration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalibrate_FormClosing);
			this.Load += new System.EventHandler(this.frmCalibrate_Load);
			this.Shown += new System.EventHandler(this.frmCalibrate_Shown);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.ultraTabPageControl4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox7)).EndInit();
			this.ultraGroupBox7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridMulti)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiDataSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTwoPt_O2_0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTwoPt_O2_1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpOptiApprox)).EndInit();
			this.grpOptiApprox.ResumeLayout(false);
			this.grpOptiApprox.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numZeroCalC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numZeroCalB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numZeroCalA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabCal)).EndInit();
			this.tabCal.ResumeLayout(false);
			this.OKCancelLayoutPanel.ResumeLayout(false);
			this.OKCancelLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditor2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }

        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabCal;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridMulti;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel18;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numTwoPt_O2_0;
        private Infragistics.Win.Misc.UltraLabel ultraLabel24;
        private Infragistics.Win.Misc.UltraLabel ultraLabel20;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numTwoPt_O2_1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel25;
        private Infragistics.Win.Misc.UltraButton butUseTau0;
        private Infragistics.Win.Misc.UltraButton butUseTau1;
        private System.Windows.Forms.TableLayoutPanel OKCancelLayoutPanel;
        private Infragistics.Win.Misc.UltraButton lang_Cancel;
        private Infragistics.Win.Misc.UltraButton lang_OK;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource multiDataSource;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraNumericEditor2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraButton butCalculate;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel txtDeviceProg;
        private Infragistics.Win.Misc.UltraGroupBox grpOptiApprox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numZeroCalC;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numZeroCalB;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraButton butApproximate;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numZeroCalA;
    }
}
