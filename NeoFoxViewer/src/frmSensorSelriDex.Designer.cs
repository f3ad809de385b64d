namespace NeoFoxViewer
{
    partial class frmSensorSelriDex
    {
        private System.ComponentModel.IContainer components = null;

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
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSensorSelriDex));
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
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator2 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue2 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator3 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue3 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator4 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue4 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator5 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue5 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator6 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue6 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator7 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue7 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator8 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue8 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator9 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue9 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            DravoTec.WinForms.Adornments.SolidBackground solidBackground1 = new DravoTec.WinForms.Adornments.SolidBackground();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            this.OKCancelLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.butSave = new Infragistics.Win.Misc.UltraButton();
            this.lang_Next = new Infragistics.Win.Misc.UltraButton();
            this.lang_OK = new Infragistics.Win.Misc.UltraButton();
            this.grpSteps = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.txtCheck5 = new Infragistics.Win.Misc.UltraLabel();
            this.txtCheck4 = new Infragistics.Win.Misc.UltraLabel();
            this.txtCheck3 = new Infragistics.Win.Misc.UltraLabel();
            this.txtCheck2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtCheck1 = new Infragistics.Win.Misc.UltraLabel();
            this.chkStep4 = new System.Windows.Forms.CheckBox();
            this.chkStep3 = new System.Windows.Forms.CheckBox();
            this.chkStep2 = new System.Windows.Forms.CheckBox();
            this.txtInst1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtInst2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtInst3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.gaugeCalc = new Dundas.Gauges.WinControl.GaugeContainer();
            this.txtInst4 = new Infragistics.Win.Misc.UltraLabel();
            this.txtInst5 = new Infragistics.Win.Misc.UltraLabel();
            this.chkStep1 = new System.Windows.Forms.CheckBox();
            this.numV2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numV1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numC = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numVS = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numC2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.grpReadings = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gaugeA2 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeB2 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeA1 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeB1 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeSA = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeSB = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeA0 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.gaugeB0 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.chartTwoPoint = new DravoTec.WinForms.Chart();
            this.grpComputed = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraLabel39 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel40 = new Infragistics.Win.Misc.UltraLabel();
            this.numTwoPt_M = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numTwoPt_B = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.SaveFileDialogCal = new System.Windows.Forms.SaveFileDialog();
            this.OKCancelLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSteps)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeCalc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numV2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numV1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numC2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpReadings)).BeginInit();
            this.grpReadings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeA2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeB2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeB1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeA0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeB0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTwoPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpComputed)).BeginInit();
            this.grpComputed.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTwoPt_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTwoPt_B)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // OKCancelLayoutPanel
            // 
            this.OKCancelLayoutPanel.AutoSize = true;
            this.OKCancelLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OKCancelLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel2.SetColumnSpan(this.OKCancelLayoutPanel, 4);
            this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.OKCancelLayoutPanel.Controls.Add(this.butSave, 0, 0);
            this.OKCancelLayoutPanel.Controls.Add(this.lang_Next, 0, 0);
            this.OKCancelLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OKCancelLayoutPanel.Location = new System.Drawing.Point(29, 286);
            this.OKCancelLayoutPanel.MinimumSize = new System.Drawing.Size(210, 43);
            this.OKCancelLayoutPanel.Name = "OKCancelLayoutPanel";
            this.OKCancelLayoutPanel.RowCount = 1;
            this.OKCancelLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.OKCancelLayoutPanel.Size = new System.Drawing.Size(837, 50);
            this.OKCancelLayoutPanel.TabIndex = 220;
            // 
            // butSave
            // 
            this.butSave.AcceptsFocus = false;
            this.butSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance37.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance37.FontData.BoldAsString = "True";
            appearance37.ForeColor = System.Drawing.Color.White;
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            this.butSave.Appearance = appearance37;
            this.butSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.butSave.Enabled = false;
            this.butSave.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance38.BorderColor = System.Drawing.Color.Goldenrod;
            appearance38.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSave.HotTrackAppearance = appearance38;
            this.butSave.ImageSize = new System.Drawing.Size(24, 24);
            this.butSave.Location = new System.Drawing.Point(159, 3);
            this.butSave.MinimumSize = new System.Drawing.Size(120, 44);
            this.butSave.Name = "butSave";
            this.butSave.Padding = new System.Drawing.Size(8, 0);
            appearance39.BorderColor = System.Drawing.Color.Orange;
            appearance39.BorderColor2 = System.Drawing.Color.Orange;
            this.butSave.PressedAppearance = appearance39;
            this.butSave.ShowFocusRect = false;
            this.butSave.ShowOutline = false;
            this.butSave.Size = new System.Drawing.Size(120, 44);
            this.butSave.TabIndex = 1;
            this.butSave.Text = "Save...";
            this.butSave.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // lang_Next
            // 
            this.lang_Next.AcceptsFocus = false;
            this.lang_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance40.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance40.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance40.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance40.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance40.FontData.BoldAsString = "True";
            appearance40.ForeColor = System.Drawing.Color.White;
            appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
            this.lang_Next.Appearance = appearance40;
            this.lang_Next.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.lang_Next.CausesValidation = false;
            this.lang_Next.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance41.BorderColor = System.Drawing.Color.Goldenrod;
            appearance41.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.lang_Next.HotTrackAppearance = appearance41;
            this.lang_Next.ImageSize = new System.Drawing.Size(24, 24);
            this.lang_Next.Location = new System.Drawing.Point(3, 3);
            this.lang_Next.MinimumSize = new System.Drawing.Size(150, 44);
            this.lang_Next.Name = "lang_Next";
            this.lang_Next.Padding = new System.Drawing.Size(8, 0);
            appearance42.BorderColor = System.Drawing.Color.Orange;
            appearance42.BorderColor2 = System.Drawing.Color.Orange;
            this.lang_Next.PressedAppearance = appearance42;
            this.lang_Next.ShowFocusRect = false;
            this.lang_Next.ShowOutline = false;
            this.lang_Next.Size = new System.Drawing.Size(150, 44);
            this.lang_Next.TabIndex = 0;
            this.lang_Next.Text = "Next Step";
            this.lang_Next.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.lang_Next.Click += new System.EventHandler(this.ultraButtonNext_Click);
            // 
            // lang_OK
            // 
            this.lang_OK.AcceptsFocus = false;
            this.lang_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance1.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance1.FontData.BoldAsString = "True";
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.lang_OK.Appearance = appearance1;
            this.lang_OK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.lang_OK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance2.BorderColor = System.Drawing.Color.Goldenrod;
            appearance2.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.lang_OK.HotTrackAppearance = appearance2;
            this.lang_OK.ImageSize = new System.Drawing.Size(24, 24);
            this.lang_OK.Location = new System.Drawing.Point(751, 759);
            this.lang_OK.Margin = new System.Windows.Forms.Padding(8);
            this.lang_OK.MinimumSize = new System.Drawing.Size(120, 44);
            this.lang_OK.Name = "lang_OK";
            this.lang_OK.Padding = new System.Drawing.Size(8, 0);
            appearance3.BorderColor = System.Drawing.Color.Orange;
            appearance3.BorderColor2 = System.Drawing.Color.Orange;
            this.lang_OK.PressedAppearance = appearance3;
            this.lang_OK.ShowFocusRect = false;
            this.lang_OK.ShowOutline = false;
            this.lang_OK.Size = new System.Drawing.Size(120, 44);
            this.lang_OK.TabIndex = 0;
            this.lang_OK.Text = "Exit";
            this.lang_OK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.lang_OK.Click += new System.EventHandler(this.ultraButtonCancel_Click);
            // 
            // grpSteps
            // 
            this.grpSteps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSteps.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.tableLayoutPanel3.SetColumnSpan(this.grpSteps, 2);
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpSteps.ContentAreaAppearance = appearance4;
            this.grpSteps.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance5.ForeColor = System.Drawing.Color.White;
            this.grpSteps.HeaderAppearance = appearance5;
            this.grpSteps.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpSteps.Location = new System.Drawing.Point(3, 8);
            this.grpSteps.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.grpSteps.Name = "grpSteps";
            this.grpSteps.Size = new System.Drawing.Size(873, 30);
            this.grpSteps.TabIndex = 247;
            this.grpSteps.Text = "Protocol Steps";
            this.grpSteps.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            this.grpSteps.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grpSteps_MouseDoubleClick);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tableLayoutPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ultraLabel9, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtCheck5, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtCheck4, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.OKCancelLayoutPanel, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.txtCheck3, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.txtCheck2, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtCheck1, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkStep4, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkStep3, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkStep2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtInst1, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtInst2, 4, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtInst3, 4, 3);
            this.tableLayoutPanel2.Controls.Add(this.ultraLabel6, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.gaugeCalc, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.txtInst4, 4, 4);
            this.tableLayoutPanel2.Controls.Add(this.txtInst5, 4, 5);
            this.tableLayoutPanel2.Controls.Add(this.chkStep1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.numV2, 3, 4);
            this.tableLayoutPanel2.Controls.Add(this.numV1, 3, 3);
            this.tableLayoutPanel2.Controls.Add(this.numC, 2, 3);
            this.tableLayoutPanel2.Controls.Add(this.numVS, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.numC2, 2, 4);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(5, 40);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(5, 2, 5, 5);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 7;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(869, 339);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.Anchor = System.Windows.Forms.AnchorStyles.Right;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel9.Appearance = appearance6;
            this.ultraLabel9.AutoSize = true;
            this.tableLayoutPanel2.SetColumnSpan(this.ultraLabel9, 3);
            this.ultraLabel9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel9.Location = new System.Drawing.Point(119, 3);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(123, 22);
            this.ultraLabel9.TabIndex = 270;
            this.ultraLabel9.Text = "Concentration";
            // 
            // txtCheck5
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.ForeColor = System.Drawing.Color.IndianRed;
            appearance7.TextVAlignAsString = "Middle";
            this.txtCheck5.Appearance = appearance7;
            this.txtCheck5.AutoSize = true;
            this.txtCheck5.Enabled = false;
            this.txtCheck5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCheck5.Location = new System.Drawing.Point(29, 220);
            this.txtCheck5.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtCheck5.Name = "txtCheck5";
            this.txtCheck5.Size = new System.Drawing.Size(107, 22);
            this.txtCheck5.TabIndex = 267;
            this.txtCheck5.Text = "5) Complete";
            // 
            // txtCheck4
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.ForeColor = System.Drawing.Color.IndianRed;
            appearance8.TextVAlignAsString = "Middle";
            this.txtCheck4.Appearance = appearance8;
            this.txtCheck4.AutoSize = true;
            this.txtCheck4.Enabled = false;
            this.txtCheck4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCheck4.Location = new System.Drawing.Point(29, 169);
            this.txtCheck4.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtCheck4.Name = "txtCheck4";
            this.txtCheck4.Size = new System.Drawing.Size(103, 22);
            this.txtCheck4.TabIndex = 266;
            this.txtCheck4.Text = "4) Spike #2";
            // 
            // txtCheck3
            // 
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.ForeColor = System.Drawing.Color.IndianRed;
            appearance9.TextVAlignAsString = "Middle";
            this.txtCheck3.Appearance = appearance9;
            this.txtCheck3.AutoSize = true;
            this.txtCheck3.Enabled = false;
            this.txtCheck3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCheck3.Location = new System.Drawing.Point(29, 118);
            this.txtCheck3.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtCheck3.Name = "txtCheck3";
            this.txtCheck3.Size = new System.Drawing.Size(103, 22);
            this.txtCheck3.TabIndex = 265;
            this.txtCheck3.Text = "3) Spike #1";
            // 
            // txtCheck2
            // 
            appearance10.BackColor = System.Drawing.Color.Transparent;
            appearance10.ForeColor = System.Drawing.Color.IndianRed;
            appearance10.TextVAlignAsString = "Middle";
            this.txtCheck2.Appearance = appearance10;
            this.txtCheck2.AutoSize = true;
            this.txtCheck2.Enabled = false;
            this.txtCheck2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCheck2.Location = new System.Drawing.Point(29, 67);
            this.txtCheck2.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtCheck2.Name = "txtCheck2";
            this.txtCheck2.Size = new System.Drawing.Size(90, 22);
            this.txtCheck2.TabIndex = 264;
            this.txtCheck2.Text = "2) Sample";
            // 
            // txtCheck1
            // 
            appearance11.BackColor = System.Drawing.Color.Transparent;
            appearance11.ForeColor = System.Drawing.Color.IndianRed;
            appearance11.TextVAlignAsString = "Middle";
            this.txtCheck1.Appearance = appearance11;
            this.txtCheck1.AutoSize = true;
            this.txtCheck1.Enabled = false;
            this.txtCheck1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCheck1.Location = new System.Drawing.Point(29, 35);
            this.txtCheck1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtCheck1.Name = "txtCheck1";
            this.txtCheck1.Size = new System.Drawing.Size(75, 22);
            this.txtCheck1.TabIndex = 263;
            this.txtCheck1.Text = "1) Blank";
            // 
            // chkStep4
            // 
            this.chkStep4.AutoSize = true;
            this.chkStep4.Enabled = false;
            this.chkStep4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkStep4.Location = new System.Drawing.Point(8, 172);
            this.chkStep4.Margin = new System.Windows.Forms.Padding(8, 10, 3, 3);
            this.chkStep4.Name = "chkStep4";
            this.chkStep4.Size = new System.Drawing.Size(15, 14);
            this.chkStep4.TabIndex = 6;
            this.chkStep4.UseVisualStyleBackColor = true;
            // 
            // chkStep3
            // 
            this.chkStep3.AutoSize = true;
            this.chkStep3.Enabled = false;
            this.chkStep3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkStep3.Location = new System.Drawing.Point(8, 121);
            this.chkStep3.Margin = new System.Windows.Forms.Padding(8, 10, 3, 3);
            this.chkStep3.Name = "chkStep3";
            this.chkStep3.Size = new System.Drawing.Size(15, 14);
            this.chkStep3.TabIndex = 3;
            this.chkStep3.UseVisualStyleBackColor = true;
            // 
            // chkStep2
            // 
            this.chkStep2.AutoSize = true;
            this.chkStep2.Enabled = false;
            this.chkStep2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkStep2.Location = new System.Drawing.Point(8, 70);
            this.chkStep2.Margin = new System.Windows.Forms.Padding(8, 10, 3, 3);
            this.chkStep2.Name = "chkStep2";
            this.chkStep2.Size = new System.Drawing.Size(15, 14);
            this.chkStep2.TabIndex = 1;
            this.chkStep2.UseVisualStyleBackColor = true;
            // 
            // txtInst1
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.ForeColor = System.Drawing.Color.IndianRed;
            appearance12.TextVAlignAsString = "Middle";
            this.txtInst1.Appearance = appearance12;
            this.txtInst1.AutoSize = true;
            this.txtInst1.Enabled = false;
            this.txtInst1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInst1.Location = new System.Drawing.Point(354, 35);
            this.txtInst1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtInst1.Name = "txtInst1";
            this.txtInst1.Size = new System.Drawing.Size(456, 22);
            this.txtInst1.TabIndex = 249;
            this.txtInst1.Text = "Insert blank into system. Press Next Step when ready.";
            // 
            // txtInst2
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.ForeColor = System.Drawing.Color.IndianRed;
            appearance13.TextVAlignAsString = "Middle";
            this.txtInst2.Appearance = appearance13;
            this.txtInst2.AutoSize = true;
            this.txtInst2.Enabled = false;
            this.txtInst2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInst2.Location = new System.Drawing.Point(354, 67);
            this.txtInst2.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtInst2.Name = "txtInst2";
            this.txtInst2.Size = new System.Drawing.Size(493, 41);
            this.txtInst2.TabIndex = 251;
            this.txtInst2.Text = "Remove blank and insert sample into system and enter the known volume into Sample. Press Next Step when ready.";
            // 
            // txtInst3
            // 
            appearance14.BackColor = System.Drawing.Color.Transparent;
            appearance14.ForeColor = System.Drawing.Color.IndianRed;
            appearance14.TextVAlignAsString = "Middle";
            this.txtInst3.Appearance = appearance14;
            this.txtInst3.AutoSize = true;
            this.txtInst3.Enabled = false;
            this.txtInst3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInst3.Location = new System.Drawing.Point(354, 118);
            this.txtInst3.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtInst3.Name = "txtInst3";
            this.txtInst3.Size = new System.Drawing.Size(483, 41);
            this.txtInst3.TabIndex = 252;
            this.txtInst3.Text = "Add 1st sample spike, and enter the known concentration and volume into Spike #1. Press Next Step when ready.";
            this.txtInst3.Click += new System.EventHandler(this.ultraLabel10_Click);
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel6.Appearance = appearance15;
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel6.Location = new System.Drawing.Point(264, 3);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(68, 22);
            this.ultraLabel6.TabIndex = 250;
            this.ultraLabel6.Text = "Volume";
            // 
            // gaugeCalc
            // 
            this.gaugeCalc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gaugeCalc.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeCalc.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeCalc.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeCalc.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeCalc.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeCalc.BackFrame.BorderWidth = 2;
            this.gaugeCalc.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeCalc.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeCalc.BackFrame.FrameWidth = 0F;
            this.tableLayoutPanel2.SetColumnSpan(this.gaugeCalc, 2);
            this.gaugeCalc.InternalBackgroundPaint = false;
            this.gaugeCalc.Location = new System.Drawing.Point(142, 218);
            this.gaugeCalc.Name = "gaugeCalc";
            numericIndicator1.BackColor = System.Drawing.Color.Transparent;
            numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator1.BorderWidth = 0;
            numericIndicator1.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator1.Decimals = 3;
            numericIndicator1.DigitColor = System.Drawing.Color.White;
            numericIndicator1.Digits = 7;
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator1.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator1.Location.X = 0F;
            numericIndicator1.Location.Y = 0F;
            numericIndicator1.Name = "Phase";
            numericIndicator1.OffString = "---";
            numericIndicator1.OutOfRangeString = "---";
            numericIndicator1.Parent = "";
            numericIndicator1.ShowDecimalPoint = true;
            numericIndicator1.ShowLeadingZeros = false;
            numericIndicator1.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator1.Size.Height = 99F;
            numericIndicator1.Size.Width = 99F;
            numericIndicator1.Value = 8888D;
            this.gaugeCalc.NumericIndicators.Add(numericIndicator1);
            this.gaugeCalc.Size = new System.Drawing.Size(206, 60);
            this.gaugeCalc.TabIndex = 9;
            inputValue1.Name = "Default";
            this.gaugeCalc.Values.Add(inputValue1);
            // 
            // txtInst4
            // 
            appearance16.BackColor = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.IndianRed;
            appearance16.TextVAlignAsString = "Middle";
            this.txtInst4.Appearance = appearance16;
            this.txtInst4.AutoSize = true;
            this.txtInst4.Enabled = false;
            this.txtInst4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInst4.Location = new System.Drawing.Point(354, 169);
            this.txtInst4.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtInst4.Name = "txtInst4";
            this.txtInst4.Size = new System.Drawing.Size(472, 41);
            this.txtInst4.TabIndex = 253;
            this.txtInst4.Text = "Add 2nd sample spike, and enter the known volume into Spike #2. Press Next Step when ready.";
            // 
            // txtInst5
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            appearance17.ForeColor = System.Drawing.Color.IndianRed;
            appearance17.TextVAlignAsString = "Middle";
            this.txtInst5.Appearance = appearance17;
            this.txtInst5.AutoSize = true;
            this.txtInst5.Enabled = false;
            this.txtInst5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInst5.Location = new System.Drawing.Point(354, 220);
            this.txtInst5.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.txtInst5.Name = "txtInst5";
            this.txtInst5.Size = new System.Drawing.Size(505, 60);
            this.txtInst5.TabIndex = 250;
            this.txtInst5.Text = "The measured concentration of analyte in the sample is now available. Press Save to save the result, Next Assay to conduct another assay, or Exit.";
            // 
            // chkStep1
            // 
            this.chkStep1.AutoSize = true;
            this.chkStep1.Enabled = false;
            this.chkStep1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkStep1.Location = new System.Drawing.Point(8, 38);
            this.chkStep1.Margin = new System.Windows.Forms.Padding(8, 10, 3, 3);
            this.chkStep1.Name = "chkStep1";
            this.chkStep1.Size = new System.Drawing.Size(15, 14);
            this.chkStep1.TabIndex = 0;
            this.chkStep1.UseVisualStyleBackColor = true;
            // 
            // numV2
            // 
            this.numV2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance18.ForeColor = System.Drawing.Color.White;
            this.numV2.Appearance = appearance18;
            this.numV2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numV2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numV2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numV2.Location = new System.Drawing.Point(248, 165);
            this.numV2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numV2.MaskInput = "{LOC}-nnnn.nnnn";
            this.numV2.Name = "numV2";
            this.numV2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numV2.PromptChar = ' ';
            this.numV2.Size = new System.Drawing.Size(100, 29);
            this.numV2.TabIndex = 8;
            this.numV2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numV1
            // 
            this.numV1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance19.ForeColor = System.Drawing.Color.White;
            this.numV1.Appearance = appearance19;
            this.numV1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numV1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numV1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numV1.Location = new System.Drawing.Point(248, 114);
            this.numV1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numV1.MaskInput = "{LOC}-nnnn.nnnn";
            this.numV1.Name = "numV1";
            this.numV1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numV1.PromptChar = ' ';
            this.numV1.Size = new System.Drawing.Size(100, 29);
            this.numV1.TabIndex = 5;
            this.numV1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numC
            // 
            this.numC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance20.ForeColor = System.Drawing.Color.White;
            this.numC.Appearance = appearance20;
            this.numC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numC.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numC.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numC.Location = new System.Drawing.Point(142, 114);
            this.numC.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numC.MaskInput = "{LOC}-nnnn.nnnn";
            this.numC.Name = "numC";
            this.numC.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numC.PromptChar = ' ';
            this.numC.Size = new System.Drawing.Size(100, 29);
            this.numC.TabIndex = 4;
            this.numC.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numVS
            // 
            this.numVS.Anchor = System.Windows.Forms.AnchorStyles.Top;
            appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance21.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance21.ForeColor = System.Drawing.Color.White;
            this.numVS.Appearance = appearance21;
            this.numVS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numVS.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numVS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numVS.Location = new System.Drawing.Point(248, 63);
            this.numVS.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numVS.MaskInput = "{LOC}-nnnn.nnnn";
            this.numVS.Name = "numVS";
            this.numVS.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numVS.PromptChar = ' ';
            this.numVS.Size = new System.Drawing.Size(100, 29);
            this.numVS.TabIndex = 2;
            this.numVS.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numC2
            // 
            this.numC2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance22.ForeColor = System.Drawing.Color.White;
            this.numC2.Appearance = appearance22;
            this.numC2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numC2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numC2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numC2.Location = new System.Drawing.Point(142, 165);
            this.numC2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numC2.MaskInput = "{LOC}-nnnn.nnnn";
            this.numC2.Name = "numC2";
            this.numC2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numC2.PromptChar = ' ';
            this.numC2.ReadOnly = true;
            this.numC2.Size = new System.Drawing.Size(100, 29);
            this.numC2.TabIndex = 7;
            this.numC2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // grpReadings
            // 
            this.grpReadings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpReadings.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.tableLayoutPanel3.SetColumnSpan(this.grpReadings, 2);
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpReadings.ContentAreaAppearance = appearance23;
            this.grpReadings.Controls.Add(this.tableLayoutPanel1);
            this.grpReadings.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance24.ForeColor = System.Drawing.Color.White;
            this.grpReadings.HeaderAppearance = appearance24;
            this.grpReadings.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpReadings.Location = new System.Drawing.Point(3, 387);
            this.grpReadings.Name = "grpReadings";
            this.grpReadings.Size = new System.Drawing.Size(873, 234);
            this.grpReadings.TabIndex = 248;
            this.grpReadings.Text = "Analyte Sensor Readings";
            this.grpReadings.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gaugeA2, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.gaugeB2, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.gaugeA1, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.gaugeB1, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.gaugeSA, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.gaugeSB, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.gaugeA0, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.gaugeB0, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.ultraLabel5, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.ultraLabel4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.ultraLabel3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.ultraLabel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ultraLabel7, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.ultraLabel8, 4, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(869, 204);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gaugeA2
            // 
            this.gaugeA2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeA2.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeA2.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeA2.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeA2.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeA2.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeA2.BackFrame.BorderWidth = 2;
            this.gaugeA2.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeA2.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeA2.BackFrame.FrameWidth = 0F;
            this.gaugeA2.InternalBackgroundPaint = false;
            this.gaugeA2.Location = new System.Drawing.Point(253, 160);
            this.gaugeA2.Name = "gaugeA2";
            numericIndicator2.BackColor = System.Drawing.Color.Transparent;
            numericIndicator2.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator2.BorderWidth = 0;
            numericIndicator2.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator2.Decimals = 4;
            numericIndicator2.DigitColor = System.Drawing.Color.White;
            numericIndicator2.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator2.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator2.Location.X = 0F;
            numericIndicator2.Location.Y = 0F;
            numericIndicator2.Maximum = 1000D;
            numericIndicator2.Minimum = 0D;
            numericIndicator2.Name = "Phase";
            numericIndicator2.OutOfRangeString = "";
            numericIndicator2.Parent = "";
            numericIndicator2.ShowDecimalPoint = true;
            numericIndicator2.ShowLeadingZeros = false;
            numericIndicator2.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator2.Size.Height = 99F;
            numericIndicator2.Size.Width = 99F;
            numericIndicator2.Value = -1D;
            this.gaugeA2.NumericIndicators.Add(numericIndicator2);
            this.gaugeA2.Size = new System.Drawing.Size(135, 35);
            this.gaugeA2.TabIndex = 7;
            inputValue2.Name = "Default";
            this.gaugeA2.Values.Add(inputValue2);
            // 
            // gaugeB2
            // 
            this.gaugeB2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeB2.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeB2.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeB2.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeB2.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeB2.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeB2.BackFrame.BorderWidth = 2;
            this.gaugeB2.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeB2.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeB2.BackFrame.FrameWidth = 0F;
            this.gaugeB2.InternalBackgroundPaint = false;
            this.gaugeB2.Location = new System.Drawing.Point(112, 160);
            this.gaugeB2.Name = "gaugeB2";
            numericIndicator3.BackColor = System.Drawing.Color.Transparent;
            numericIndicator3.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator3.BorderWidth = 0;
            numericIndicator3.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator3.Decimals = 4;
            numericIndicator3.DigitColor = System.Drawing.Color.White;
            numericIndicator3.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator3.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator3.Location.X = 0F;
            numericIndicator3.Location.Y = 0F;
            numericIndicator3.Maximum = 1000D;
            numericIndicator3.Minimum = 0D;
            numericIndicator3.Name = "Phase";
            numericIndicator3.OutOfRangeString = "";
            numericIndicator3.Parent = "";
            numericIndicator3.ShowDecimalPoint = true;
            numericIndicator3.ShowLeadingZeros = false;
            numericIndicator3.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator3.Size.Height = 99F;
            numericIndicator3.Size.Width = 99F;
            numericIndicator3.Value = -1D;
            this.gaugeB2.NumericIndicators.Add(numericIndicator3);
            this.gaugeB2.Size = new System.Drawing.Size(135, 35);
            this.gaugeB2.TabIndex = 6;
            inputValue3.Name = "Default";
            this.gaugeB2.Values.Add(inputValue3);
            // 
            // gaugeA1
            // 
            this.gaugeA1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeA1.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeA1.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeA1.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeA1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeA1.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeA1.BackFrame.BorderWidth = 2;
            this.gaugeA1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeA1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeA1.BackFrame.FrameWidth = 0F;
            this.gaugeA1.InternalBackgroundPaint = false;
            this.gaugeA1.Location = new System.Drawing.Point(253, 119);
            this.gaugeA1.Name = "gaugeA1";
            numericIndicator4.BackColor = System.Drawing.Color.Transparent;
            numericIndicator4.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator4.BorderWidth = 0;
            numericIndicator4.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator4.Decimals = 4;
            numericIndicator4.DigitColor = System.Drawing.Color.White;
            numericIndicator4.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator4.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator4.Location.X = 0F;
            numericIndicator4.Location.Y = 0F;
            numericIndicator4.Maximum = 1000D;
            numericIndicator4.Minimum = 0D;
            numericIndicator4.Name = "Phase";
            numericIndicator4.OutOfRangeString = "";
            numericIndicator4.Parent = "";
            numericIndicator4.ShowDecimalPoint = true;
            numericIndicator4.ShowLeadingZeros = false;
            numericIndicator4.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator4.Size.Height = 99F;
            numericIndicator4.Size.Width = 99F;
            numericIndicator4.Value = -1D;
            this.gaugeA1.NumericIndicators.Add(numericIndicator4);
            this.gaugeA1.Size = new System.Drawing.Size(135, 35);
            this.gaugeA1.TabIndex = 5;
            inputValue4.Name = "Default";
            this.gaugeA1.Values.Add(inputValue4);
            // 
            // gaugeB1
            // 
            this.gaugeB1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeB1.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeB1.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeB1.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeB1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeB1.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeB1.BackFrame.BorderWidth = 2;
            this.gaugeB1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeB1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeB1.BackFrame.FrameWidth = 0F;
            this.gaugeB1.InternalBackgroundPaint = false;
            this.gaugeB1.Location = new System.Drawing.Point(112, 119);
            this.gaugeB1.Name = "gaugeB1";
            numericIndicator5.BackColor = System.Drawing.Color.Transparent;
            numericIndicator5.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator5.BorderWidth = 0;
            numericIndicator5.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator5.Decimals = 4;
            numericIndicator5.DigitColor = System.Drawing.Color.White;
            numericIndicator5.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator5.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator5.Location.X = 0F;
            numericIndicator5.Location.Y = 0F;
            numericIndicator5.Maximum = 1000D;
            numericIndicator5.Minimum = 0D;
            numericIndicator5.Name = "Phase";
            numericIndicator5.OutOfRangeString = "";
            numericIndicator5.Parent = "";
            numericIndicator5.ShowDecimalPoint = true;
            numericIndicator5.ShowLeadingZeros = false;
            numericIndicator5.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator5.Size.Height = 99F;
            numericIndicator5.Size.Width = 99F;
            numericIndicator5.Value = -1D;
            this.gaugeB1.NumericIndicators.Add(numericIndicator5);
            this.gaugeB1.Size = new System.Drawing.Size(135, 35);
            this.gaugeB1.TabIndex = 4;
            inputValue5.Name = "Default";
            this.gaugeB1.Values.Add(inputValue5);
            // 
            // gaugeSA
            // 
            this.gaugeSA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeSA.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeSA.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeSA.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeSA.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeSA.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeSA.BackFrame.BorderWidth = 2;
            this.gaugeSA.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeSA.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeSA.BackFrame.FrameWidth = 0F;
            this.gaugeSA.InternalBackgroundPaint = false;
            this.gaugeSA.Location = new System.Drawing.Point(253, 78);
            this.gaugeSA.Name = "gaugeSA";
            numericIndicator6.BackColor = System.Drawing.Color.Transparent;
            numericIndicator6.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator6.BorderWidth = 0;
            numericIndicator6.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator6.Decimals = 4;
            numericIndicator6.DigitColor = System.Drawing.Color.White;
            numericIndicator6.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator6.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator6.Location.X = 0F;
            numericIndicator6.Location.Y = 0F;
            numericIndicator6.Maximum = 1000D;
            numericIndicator6.Minimum = 0D;
            numericIndicator6.Name = "Phase";
            numericIndicator6.OutOfRangeString = "";
            numericIndicator6.Parent = "";
            numericIndicator6.ShowDecimalPoint = true;
            numericIndicator6.ShowLeadingZeros = false;
            numericIndicator6.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator6.Size.Height = 99F;
            numericIndicator6.Size.Width = 99F;
            numericIndicator6.Value = -1D;
            this.gaugeSA.NumericIndicators.Add(numericIndicator6);
            this.gaugeSA.Size = new System.Drawing.Size(135, 35);
            this.gaugeSA.TabIndex = 3;
            inputValue6.Name = "Default";
            this.gaugeSA.Values.Add(inputValue6);
            // 
            // gaugeSB
            // 
            this.gaugeSB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeSB.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeSB.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeSB.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeSB.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeSB.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeSB.BackFrame.BorderWidth = 2;
            this.gaugeSB.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeSB.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeSB.BackFrame.FrameWidth = 0F;
            this.gaugeSB.InternalBackgroundPaint = false;
            this.gaugeSB.Location = new System.Drawing.Point(112, 78);
            this.gaugeSB.Name = "gaugeSB";
            numericIndicator7.BackColor = System.Drawing.Color.Transparent;
            numericIndicator7.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator7.BorderWidth = 0;
            numericIndicator7.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator7.Decimals = 4;
            numericIndicator7.DigitColor = System.Drawing.Color.White;
            numericIndicator7.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator7.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator7.Location.X = 0F;
            numericIndicator7.Location.Y = 0F;
            numericIndicator7.Maximum = 1000D;
            numericIndicator7.Minimum = 0D;
            numericIndicator7.Name = "Phase";
            numericIndicator7.OutOfRangeString = "";
            numericIndicator7.Parent = "";
            numericIndicator7.ShowDecimalPoint = true;
            numericIndicator7.ShowLeadingZeros = false;
            numericIndicator7.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator7.Size.Height = 99F;
            numericIndicator7.Size.Width = 99F;
            numericIndicator7.Value = -1D;
            this.gaugeSB.NumericIndicators.Add(numericIndicator7);
            this.gaugeSB.Size = new System.Drawing.Size(135, 35);
            this.gaugeSB.TabIndex = 2;
            inputValue7.Name = "Default";
            this.gaugeSB.Values.Add(inputValue7);
            // 
            // gaugeA0
            // 
            this.gaugeA0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeA0.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeA0.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeA0.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeA0.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeA0.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeA0.BackFrame.BorderWidth = 2;
            this.gaugeA0.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeA0.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeA0.BackFrame.FrameWidth = 0F;
            this.gaugeA0.InternalBackgroundPaint = false;
            this.gaugeA0.Location = new System.Drawing.Point(253, 37);
            this.gaugeA0.Name = "gaugeA0";
            numericIndicator8.BackColor = System.Drawing.Color.Transparent;
            numericIndicator8.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator8.BorderWidth = 0;
            numericIndicator8.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator8.Decimals = 4;
            numericIndicator8.DigitColor = System.Drawing.Color.White;
            numericIndicator8.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator8.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator8.Location.X = 0F;
            numericIndicator8.Location.Y = 0F;
            numericIndicator8.Maximum = 1000D;
            numericIndicator8.Minimum = 0D;
            numericIndicator8.Name = "Phase";
            numericIndicator8.OutOfRangeString = "";
            numericIndicator8.Parent = "";
            numericIndicator8.ShowDecimalPoint = true;
            numericIndicator8.ShowLeadingZeros = false;
            numericIndicator8.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator8.Size.Height = 99F;
            numericIndicator8.Size.Width = 99F;
            numericIndicator8.Value = -1D;
            this.gaugeA0.NumericIndicators.Add(numericIndicator8);
            this.gaugeA0.Size = new System.Drawing.Size(135, 35);
            this.gaugeA0.TabIndex = 1;
            inputValue8.Name = "Default";
            this.gaugeA0.Values.Add(inputValue8);
            // 
            // gaugeB0
            // 
            this.gaugeB0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gaugeB0.BackColor = System.Drawing.Color.Gainsboro;
            this.gaugeB0.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeB0.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeB0.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeB0.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeB0.BackFrame.BorderWidth = 2;
            this.gaugeB0.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeB0.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeB0.BackFrame.FrameWidth = 0F;
            this.gaugeB0.InternalBackgroundPaint = false;
            this.gaugeB0.Location = new System.Drawing.Point(112, 37);
            this.gaugeB0.Name = "gaugeB0";
            numericIndicator9.BackColor = System.Drawing.Color.Transparent;
            numericIndicator9.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator9.BorderWidth = 0;
            numericIndicator9.DecimalColor = System.Drawing.Color.PaleGoldenrod;
            numericIndicator9.Decimals = 4;
            numericIndicator9.DigitColor = System.Drawing.Color.White;
            numericIndicator9.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator9.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator9.Location.X = 0F;
            numericIndicator9.Location.Y = 0F;
            numericIndicator9.Maximum = 1000D;
            numericIndicator9.Minimum = 0D;
            numericIndicator9.Name = "Phase";
            numericIndicator9.OutOfRangeString = "";
            numericIndicator9.Parent = "";
            numericIndicator9.ShowDecimalPoint = true;
            numericIndicator9.ShowLeadingZeros = false;
            numericIndicator9.ShowSign = Dundas.Gauges.WinControl.ShowSign.Both;
            numericIndicator9.Size.Height = 99F;
            numericIndicator9.Size.Width = 99F;
            numericIndicator9.Value = -1D;
            this.gaugeB0.NumericIndicators.Add(numericIndicator9);
            this.gaugeB0.Size = new System.Drawing.Size(135, 35);
            this.gaugeB0.TabIndex = 0;
            inputValue9.Name = "Default";
            this.gaugeB0.Values.Add(inputValue9);
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance25.BackColor = System.Drawing.Color.Transparent;
            appearance25.TextHAlignAsString = "Right";
            this.ultraLabel5.Appearance = appearance25;
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Location = new System.Drawing.Point(3, 166);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(103, 22);
            this.ultraLabel5.TabIndex = 249;
            this.ultraLabel5.Text = "4) Spike #2";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance26.BackColor = System.Drawing.Color.Transparent;
            appearance26.TextHAlignAsString = "Right";
            this.ultraLabel4.Appearance = appearance26;
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(3, 125);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(103, 22);
            this.ultraLabel4.TabIndex = 249;
            this.ultraLabel4.Text = "3) Spike #1";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance27.BackColor = System.Drawing.Color.Transparent;
            appearance27.TextHAlignAsString = "Right";
            this.ultraLabel3.Appearance = appearance27;
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(3, 84);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(90, 22);
            this.ultraLabel3.TabIndex = 249;
            this.ultraLabel3.Text = "2) Sample";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance28.BackColor = System.Drawing.Color.Transparent;
            appearance28.TextHAlignAsString = "Right";
            this.ultraLabel2.Appearance = appearance28;
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(3, 43);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(75, 22);
            this.ultraLabel2.TabIndex = 249;
            this.ultraLabel2.Text = "1) Blank";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance29.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel7.Appearance = appearance29;
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Location = new System.Drawing.Point(134, 9);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(90, 22);
            this.ultraLabel7.TabIndex = 251;
            this.ultraLabel7.Text = "Reference";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance30.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel8.Appearance = appearance30;
            this.ultraLabel8.AutoSize = true;
            this.ultraLabel8.Location = new System.Drawing.Point(261, 9);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(119, 22);
            this.ultraLabel8.TabIndex = 252;
            this.ultraLabel8.Text = "Measurement";
            // 
            // chartTwoPoint
            // 
            this.chartTwoPoint.AllSeries.Gallery = DravoTec.WinForms.Gallery.Scatter;
            this.chartTwoPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartTwoPoint.AxisX.Title.Text = "Analyte Concentration";
            this.chartTwoPoint.AxisY.ForceZero = false;
            this.chartTwoPoint.AxisY.Grids.Interlaced = true;
            this.chartTwoPoint.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.chartTwoPoint.AxisY.LabelsFormat.Decimals = 1;
            this.chartTwoPoint.AxisY.LabelsFormat.Format = DravoTec.WinForms.AxisFormat.Number;
            this.chartTwoPoint.AxisY.TextColor = System.Drawing.Color.White;
            this.chartTwoPoint.AxisY.Title.Text = "Sensor Value";
            this.chartTwoPoint.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartTwoPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            solidBackground1.AssemblyName = "DravoTec.WinForms.Adornments";
            solidBackground1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.chartTwoPoint.Background = solidBackground1;
            this.chartTwoPoint.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
            this.chartTwoPoint.ForeColor = System.Drawing.Color.White;
            this.chartTwoPoint.LegendBox.Border = DravoTec.WinForms.DockBorder.None;
            this.chartTwoPoint.LegendBox.Visible = false;
            this.chartTwoPoint.Location = new System.Drawing.Point(3, 627);
            this.chartTwoPoint.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartTwoPoint.Name = "chartTwoPoint";
            this.chartTwoPoint.Palette = "DravoTec6.EarthTones";
            this.chartTwoPoint.PlotAreaMargin.Top = 8;
            this.chartTwoPoint.RandomData.Series = 1;
            this.chartTwoPoint.RandomData.Style = DravoTec.WinForms.RandomDataStyles.Series;
            this.tableLayoutPanel3.SetRowSpan(this.chartTwoPoint, 2);
            this.chartTwoPoint.Size = new System.Drawing.Size(673, 181);
            this.chartTwoPoint.TabIndex = 249;
            this.chartTwoPoint.Visible = false;
            this.chartTwoPoint.PrePaint += new DravoTec.WinForms.CustomPaintEventHandler(this.chartTwoPoint_PrePaint);
            this.chartTwoPoint.GetTip += new DravoTec.WinForms.GetTipEventHandler(this.chartMulti_GetTip);
            // 
            // grpComputed
            // 
            this.grpComputed.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpComputed.ContentAreaAppearance = appearance31;
            this.grpComputed.Controls.Add(this.tableLayoutPanel4);
            this.grpComputed.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance32.ForeColor = System.Drawing.Color.White;
            this.grpComputed.HeaderAppearance = appearance32;
            this.grpComputed.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpComputed.Location = new System.Drawing.Point(682, 627);
            this.grpComputed.Name = "grpComputed";
            this.grpComputed.Size = new System.Drawing.Size(194, 100);
            this.grpComputed.TabIndex = 250;
            this.grpComputed.Text = "Computed Constants";
            this.grpComputed.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            this.grpComputed.Visible = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.ultraLabel39, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.ultraLabel40, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.numTwoPt_M, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.numTwoPt_B, 2, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(2, 28);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(190, 70);
            this.tableLayoutPanel4.TabIndex = 219;
            // 
            // ultraLabel39
            // 
            this.ultraLabel39.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            appearance33.BackColor = System.Drawing.Color.Transparent;
            appearance33.FontData.BoldAsString = "True";
            appearance33.TextHAlignAsString = "Center";
            appearance33.TextVAlignAsString = "Bottom";
            this.ultraLabel39.Appearance = appearance33;
            this.ultraLabel39.AutoSize = true;
            this.ultraLabel39.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel39.Location = new System.Drawing.Point(40, 3);
            this.ultraLabel39.Name = "ultraLabel39";
            this.ultraLabel39.Size = new System.Drawing.Size(22, 22);
            this.ultraLabel39.TabIndex = 225;
            this.ultraLabel39.Text = "m";
            // 
            // ultraLabel40
            // 
            this.ultraLabel40.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            appearance34.BackColor = System.Drawing.Color.Transparent;
            appearance34.FontData.BoldAsString = "True";
            appearance34.TextHAlignAsString = "Center";
            appearance34.TextVAlignAsString = "Bottom";
            this.ultraLabel40.Appearance = appearance34;
            this.ultraLabel40.AutoSize = true;
            this.ultraLabel40.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel40.Location = new System.Drawing.Point(131, 3);
            this.ultraLabel40.Name = "ultraLabel40";
            this.ultraLabel40.Size = new System.Drawing.Size(16, 22);
            this.ultraLabel40.TabIndex = 226;
            this.ultraLabel40.Text = "b";
            // 
            // numTwoPt_M
            // 
            this.numTwoPt_M.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance35.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance35.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance35.ForeColor = System.Drawing.Color.White;
            this.numTwoPt_M.Appearance = appearance35;
            this.numTwoPt_M.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numTwoPt_M.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numTwoPt_M.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numTwoPt_M.Location = new System.Drawing.Point(10, 31);
            this.numTwoPt_M.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numTwoPt_M.MaskInput = "{LOC}-nnn.nnnnn";
            this.numTwoPt_M.Name = "numTwoPt_M";
            this.numTwoPt_M.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numTwoPt_M.PromptChar = ' ';
            this.numTwoPt_M.ReadOnly = true;
            this.numTwoPt_M.Size = new System.Drawing.Size(82, 29);
            this.numTwoPt_M.TabIndex = 235;
            this.numTwoPt_M.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numTwoPt_B
            // 
            this.numTwoPt_B.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance36.ForeColor = System.Drawing.Color.White;
            this.numTwoPt_B.Appearance = appearance36;
            this.numTwoPt_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.numTwoPt_B.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numTwoPt_B.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numTwoPt_B.Location = new System.Drawing.Point(98, 31);
            this.numTwoPt_B.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numTwoPt_B.MaskInput = "{LOC}-nnn.nnnnn";
            this.numTwoPt_B.Name = "numTwoPt_B";
            this.numTwoPt_B.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numTwoPt_B.PromptChar = ' ';
            this.numTwoPt_B.ReadOnly = true;
            this.numTwoPt_B.Size = new System.Drawing.Size(82, 29);
            this.numTwoPt_B.TabIndex = 236;
            this.numTwoPt_B.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lang_OK, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.grpReadings, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.grpComputed, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.grpSteps, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.chartTwoPoint, 0, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(879, 811);
            this.tableLayoutPanel3.TabIndex = 251;
            // 
            // SaveFileDialogCal
            // 
            this.SaveFileDialogCal.DefaultExt = "csv";
            this.SaveFileDialogCal.Filter = "Assay Files (*.csv)|*.csv";
            this.SaveFileDialogCal.OverwritePrompt = false;
            this.SaveFileDialogCal.Title = "Save SelriDex Assay File...";
            // 
            // frmSensorSelriDex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(879, 811);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(100, 100);
            this.Name = "frmSensorSelriDex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sample Measurement Assay";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmSensorSelriDex_Load);
            this.OKCancelLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSteps)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeCalc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numV2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numV1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numC2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpReadings)).EndInit();
            this.grpReadings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeA2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeB2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeB1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeA0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeB0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartTwoPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpComputed)).EndInit();
            this.grpComputed.ResumeLayout(false);
            this.grpComputed.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTwoPt_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTwoPt_B)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel OKCancelLayoutPanel;
        private Infragistics.Win.Misc.UltraButton lang_Next;
        private Infragistics.Win.Misc.UltraButton lang_OK;
        private Infragistics.Win.Misc.UltraGroupBox grpSteps;
        private Infragistics.Win.Misc.UltraGroupBox grpReadings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numV1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numV2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Infragistics.Win.Misc.UltraLabel txtInst1;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeA2;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeB2;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeA1;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeB1;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeSA;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeSB;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeA0;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeB0;
        private DravoTec.WinForms.Chart chartTwoPoint;
        private Infragistics.Win.Misc.UltraGroupBox grpComputed;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel39;
        private Infragistics.Win.Misc.UltraLabel ultraLabel40;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numTwoPt_M;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numTwoPt_B;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Infragistics.Win.Misc.UltraLabel txtInst3;
        private Infragistics.Win.Misc.UltraLabel txtInst4;
        private Infragistics.Win.Misc.UltraLabel txtInst5;
        private Infragistics.Win.Misc.UltraLabel txtInst2;
        private System.Windows.Forms.CheckBox chkStep4;
        private System.Windows.Forms.CheckBox chkStep3;
        private System.Windows.Forms.CheckBox chkStep2;
        private System.Windows.Forms.CheckBox chkStep1;
        private Infragistics.Win.Misc.UltraLabel txtCheck5;
        private Infragistics.Win.Misc.UltraLabel txtCheck4;
        private Infragistics.Win.Misc.UltraLabel txtCheck3;
        private Infragistics.Win.Misc.UltraLabel txtCheck2;
        private Infragistics.Win.Misc.UltraLabel txtCheck1;
        private Infragistics.Win.Misc.UltraButton butSave;
        public Dundas.Gauges.WinControl.GaugeContainer gaugeCalc;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numC;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numVS;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numC2;
        private System.Windows.Forms.SaveFileDialog SaveFileDialogCal;
    }
}
