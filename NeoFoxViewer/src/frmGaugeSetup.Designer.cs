namespace NeoFoxViewer
{
	partial class frmGaugeSetup
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGaugeSetup));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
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
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			this.OKCancelLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lang_Cancel = new Infragistics.Win.Misc.UltraButton();
			this.lang_OK = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.comboDataType = new System.Windows.Forms.ComboBox();
			this.comboDevice = new System.Windows.Forms.ComboBox();
			this.optionGaugeSelect = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.grpMathSelect = new Infragistics.Win.Misc.UltraGroupBox();
			this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.chkChannelEnable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.txtGaugeTitle = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.txtNumDecimals = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.txtMaxDigits = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.txtMaxValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.txtMinValue = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.chkSensorWarnings = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.OKCancelLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionGaugeSelect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMathSelect)).BeginInit();
			this.grpMathSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkChannelEnable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtGaugeTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumDecimals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxDigits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSensorWarnings)).BeginInit();
			this.SuspendLayout();
			// 
			// OKCancelLayoutPanel
			// 
			this.OKCancelLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKCancelLayoutPanel.AutoSize = true;
			this.OKCancelLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.OKCancelLayoutPanel.ColumnCount = 2;
			this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.OKCancelLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.OKCancelLayoutPanel.Controls.Add(this.lang_Cancel, 0, 0);
			this.OKCancelLayoutPanel.Controls.Add(this.lang_OK, 1, 0);
			this.OKCancelLayoutPanel.Location = new System.Drawing.Point(252, 368);
			this.OKCancelLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
			this.OKCancelLayoutPanel.MinimumSize = new System.Drawing.Size(210, 43);
			this.OKCancelLayoutPanel.Name = "OKCancelLayoutPanel";
			this.OKCancelLayoutPanel.RowCount = 1;
			this.OKCancelLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.OKCancelLayoutPanel.Size = new System.Drawing.Size(212, 50);
			this.OKCancelLayoutPanel.TabIndex = 220;
			// 
			// lang_Cancel
			// 
			this.lang_Cancel.AcceptsFocus = false;
			this.lang_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance1.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			appearance1.FontData.BoldAsString = "True";
			appearance1.ForeColor = System.Drawing.Color.White;
			appearance1.Image = resources.GetObject("appearance1.Image");
			this.lang_Cancel.Appearance = appearance1;
			this.lang_Cancel.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)19;
			this.lang_Cancel.CausesValidation = false;
			this.lang_Cancel.DialogResult = System.Windows.Forms.DialogResult.OK;
			appearance2.BorderColor = System.Drawing.Color.Goldenrod;
			appearance2.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.lang_Cancel.HotTrackAppearance = appearance2;
			this.lang_Cancel.ImageSize = new System.Drawing.Size(24, 24);
			this.lang_Cancel.Location = new System.Drawing.Point(3, 3);
			this.lang_Cancel.MinimumSize = new System.Drawing.Size(100, 44);
			this.lang_Cancel.Name = "lang_Cancel";
			this.lang_Cancel.Padding = new System.Drawing.Size(8, 0);
			appearance3.BorderColor = System.Drawing.Color.Orange;
			appearance3.BorderColor2 = System.Drawing.Color.Orange;
			this.lang_Cancel.PressedAppearance = appearance3;
			this.lang_Cancel.ShowFocusRect = false;
			this.lang_Cancel.ShowOutline = false;
			this.lang_Cancel.Size = new System.Drawing.Size(100, 44);
			this.lang_Cancel.TabIndex = 88;
			this.lang_Cancel.Text = "OK";
			this.lang_Cancel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.lang_Cancel.Click += new System.EventHandler(this.ultraButtonClose_Click);
			// 
			// lang_OK
			// 
			this.lang_OK.AcceptsFocus = false;
			this.lang_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance4.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			appearance4.FontData.BoldAsString = "True";
			appearance4.ForeColor = System.Drawing.Color.White;
			appearance4.Image = resources.GetObject("appearance4.Image");
			this.lang_OK.Appearance = appearance4;
			this.lang_OK.ButtonStyle = (Infragistics.Win.UIElementButtonStyle)19;
			this.lang_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			appearance5.BorderColor = System.Drawing.Color.Goldenrod;
			appearance5.BorderColor2 = System.Drawing.Color.Goldenrod;
			this.lang_OK.HotTrackAppearance = appearance5;
			this.lang_OK.ImageSize = new System.Drawing.Size(24, 24);
			this.lang_OK.Location = new System.Drawing.Point(109, 3);
			this.lang_OK.MinimumSize = new System.Drawing.Size(100, 44);
			this.lang_OK.Name = "lang_OK";
			this.lang_OK.Padding = new System.Drawing.Size(8, 0);
			appearance6.BorderColor = System.Drawing.Color.Orange;
			appearance6.BorderColor2 = System.Drawing.Color.Orange;
			this.lang_OK.PressedAppearance = appearance6;
			this.lang_OK.ShowFocusRect = false;
			this.lang_OK.ShowOutline = false;
			this.lang_OK.Size = new System.Drawing.Size(100, 44);
			this.lang_OK.TabIndex = 87;
			this.lang_OK.Text = "Cancel";
			this.lang_OK.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.lang_OK.Click += new System.EventHandler(this.ultraButtonCancel_Click);
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.FontData.SizeInPoints = 8F;
			appearance7.TextHAlignAsString = "Right";
			appearance7.TextVAlignAsString = "Middle";
			this.ultraLabel3.Appearance = appearance7;
			this.ultraLabel3.AutoSize = true;
			this.ultraLabel3.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel3.Location = new System.Drawing.Point(42, 30);
			this.ultraLabel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(90, 15);
			this.ultraLabel3.TabIndex = 275;
			this.ultraLabel3.Text = "Parameter Source";
			// 
			// comboDataType
			// 
			this.comboDataType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.comboDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDataType.ForeColor = System.Drawing.Color.White;
			this.comboDataType.FormattingEnabled = true;
			this.comboDataType.Location = new System.Drawing.Point(138, 54);
			this.comboDataType.Name = "comboDataType";
			this.comboDataType.Size = new System.Drawing.Size(139, 21);
			this.comboDataType.TabIndex = 249;
			// 
			// comboDevice
			// 
			this.comboDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.comboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDevice.ForeColor = System.Drawing.Color.White;
			this.comboDevice.FormattingEnabled = true;
			this.comboDevice.Location = new System.Drawing.Point(138, 27);
			this.comboDevice.Name = "comboDevice";
			this.comboDevice.Size = new System.Drawing.Size(139, 21);
			this.comboDevice.TabIndex = 250;
			this.comboDevice.SelectedIndexChanged += new System.EventHandler(this.comboDevice_SelectedIndexChanged);
			// 
			// optionGaugeSelect
			// 
			appearance8.BorderColor = System.Drawing.Color.Transparent;
			appearance8.FontData.SizeInPoints = 8F;
			appearance8.ForeColor = System.Drawing.Color.White;
			this.optionGaugeSelect.Appearance = appearance8;
			this.optionGaugeSelect.BackColor = System.Drawing.Color.Transparent;
			this.optionGaugeSelect.BackColorInternal = System.Drawing.Color.Transparent;
			this.optionGaugeSelect.BorderStyle = (Infragistics.Win.UIElementBorderStyle)16;
			this.optionGaugeSelect.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionGaugeSelect.GlyphInfo = Infragistics.Win.UIElementDrawParams.Office2007RadioButtonGlyphInfo;
			this.optionGaugeSelect.ItemOrigin = new System.Drawing.Point(8, 2);
			valueListItem1.DataValue = 0;
			valueListItem1.DisplayText = "Gauge 1";
			valueListItem1.Tag = "None";
			valueListItem2.DataValue = 1;
			valueListItem2.DisplayText = "Gauge 2";
			valueListItem2.Tag = "Sensor";
			valueListItem3.DataValue = 2;
			valueListItem3.DisplayText = "Gauge 3";
			valueListItem3.Tag = "Fixed";
			valueListItem4.DataValue = 3;
			valueListItem4.DisplayText = "Gauge 4";
			valueListItem5.DataValue = 4;
			valueListItem5.DisplayText = "Gauge 5";
			valueListItem6.DataValue = 5;
			valueListItem6.DisplayText = "Gauge 6";
			this.optionGaugeSelect.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6});
			this.optionGaugeSelect.ItemSpacingVertical = 6;
			this.optionGaugeSelect.Location = new System.Drawing.Point(2, 21);
			this.optionGaugeSelect.Name = "optionGaugeSelect";
			this.optionGaugeSelect.Size = new System.Drawing.Size(131, 136);
			this.optionGaugeSelect.TabIndex = 261;
			this.optionGaugeSelect.ValueChanged += new System.EventHandler(this.optionGaugeSelect_ValueChanged);
			// 
			// grpMathSelect
			// 
			this.grpMathSelect.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)12;
			appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.grpMathSelect.ContentAreaAppearance = appearance9;
			this.grpMathSelect.Controls.Add(this.optionGaugeSelect);
			this.grpMathSelect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance10.FontData.BoldAsString = "True";
			appearance10.ForeColor = System.Drawing.Color.White;
			this.grpMathSelect.HeaderAppearance = appearance10;
			this.grpMathSelect.HeaderPosition = (Infragistics.Win.Misc.GroupBoxHeaderPosition)3;
			this.grpMathSelect.Location = new System.Drawing.Point(10, 9);
			this.grpMathSelect.Name = "grpMathSelect";
			this.grpMathSelect.Size = new System.Drawing.Size(135, 159);
			this.grpMathSelect.TabIndex = 248;
			this.grpMathSelect.Text = "Select Gauge To Edit";
			this.grpMathSelect.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)1;
			// 
			// ultraGroupBox3
			// 
			this.ultraGroupBox3.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)12;
			this.ultraGroupBox3.CaptionAlignment = (Infragistics.Win.Misc.GroupBoxCaptionAlignment)1;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ultraGroupBox3.ContentAreaAppearance = appearance11;
			this.ultraGroupBox3.Controls.Add(this.tableLayoutPanel1);
			this.ultraGroupBox3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance12.FontData.BoldAsString = "True";
			appearance12.ForeColor = System.Drawing.Color.White;
			this.ultraGroupBox3.HeaderAppearance = appearance12;
			this.ultraGroupBox3.HeaderPosition = (Infragistics.Win.Misc.GroupBoxHeaderPosition)3;
			this.ultraGroupBox3.Location = new System.Drawing.Point(167, 9);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.ultraGroupBox3.Size = new System.Drawing.Size(296, 223);
			this.ultraGroupBox3.TabIndex = 270;
			this.ultraGroupBox3.Text = "Gauge Setup";
			this.ultraGroupBox3.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)1;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.chkChannelEnable, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtGaugeTitle, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel4, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.comboDevice, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtNumDecimals, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel10, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel5, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.comboDataType, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.ultraLabel8, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtMaxDigits, 1, 3);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 24);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 6;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(280, 183);
			this.tableLayoutPanel1.TabIndex = 271;
			// 
			// chkChannelEnable
			// 
			this.chkChannelEnable.AutoSize = true;
			this.chkChannelEnable.BackColor = System.Drawing.Color.Transparent;
			this.chkChannelEnable.BackColorInternal = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.chkChannelEnable, 2);
			this.chkChannelEnable.Location = new System.Drawing.Point(3, 3);
			this.chkChannelEnable.Name = "chkChannelEnable";
			this.chkChannelEnable.Size = new System.Drawing.Size(114, 18);
			this.chkChannelEnable.TabIndex = 270;
			this.chkChannelEnable.Text = "Enable This Gauge";
			// 
			// txtGaugeTitle
			// 
			appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance13.ForeColor = System.Drawing.Color.White;
			this.txtGaugeTitle.Appearance = appearance13;
			this.txtGaugeTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.txtGaugeTitle.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)9;
			this.txtGaugeTitle.Location = new System.Drawing.Point(138, 137);
			this.txtGaugeTitle.Multiline = true;
			this.txtGaugeTitle.Name = "txtGaugeTitle";
			this.txtGaugeTitle.Size = new System.Drawing.Size(139, 43);
			this.txtGaugeTitle.TabIndex = 277;
			this.txtGaugeTitle.Text = "txtTitle";
			this.txtGaugeTitle.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance14.BackColor = System.Drawing.Color.Transparent;
			appearance14.FontData.SizeInPoints = 8F;
			appearance14.TextHAlignAsString = "Right";
			appearance14.TextVAlignAsString = "Middle";
			this.ultraLabel4.Appearance = appearance14;
			this.ultraLabel4.AutoSize = true;
			this.ultraLabel4.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel4.Location = new System.Drawing.Point(35, 138);
			this.ultraLabel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(97, 28);
			this.ultraLabel4.TabIndex = 276;
			this.ultraLabel4.Text = "Gauge Title\r\nBlank = auto name";
			// 
			// txtNumDecimals
			// 
			appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance15.ForeColor = System.Drawing.Color.White;
			this.txtNumDecimals.Appearance = appearance15;
			this.txtNumDecimals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.txtNumDecimals.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)9;
			this.txtNumDecimals.Location = new System.Drawing.Point(138, 109);
			this.txtNumDecimals.Name = "txtNumDecimals";
			this.txtNumDecimals.Size = new System.Drawing.Size(56, 22);
			this.txtNumDecimals.TabIndex = 271;
			this.txtNumDecimals.Text = "txtNumDecimals";
			this.txtNumDecimals.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.FontData.SizeInPoints = 8F;
			appearance16.TextHAlignAsString = "Right";
			appearance16.TextVAlignAsString = "Middle";
			this.ultraLabel10.Appearance = appearance16;
			this.ultraLabel10.AutoSize = true;
			this.ultraLabel10.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel10.Location = new System.Drawing.Point(3, 113);
			this.ultraLabel10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(129, 15);
			this.ultraLabel10.TabIndex = 272;
			this.ultraLabel10.Text = "Number of decimal places";
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance17.BackColor = System.Drawing.Color.Transparent;
			appearance17.FontData.SizeInPoints = 8F;
			appearance17.TextHAlignAsString = "Right";
			appearance17.TextVAlignAsString = "Middle";
			this.ultraLabel5.Appearance = appearance17;
			this.ultraLabel5.AutoSize = true;
			this.ultraLabel5.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel5.Location = new System.Drawing.Point(51, 57);
			this.ultraLabel5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(81, 15);
			this.ultraLabel5.TabIndex = 276;
			this.ultraLabel5.Text = "Parameter Type";
			// 
			// ultraLabel8
			// 
			this.ultraLabel8.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance18.BackColor = System.Drawing.Color.Transparent;
			appearance18.FontData.SizeInPoints = 8F;
			appearance18.TextHAlignAsString = "Right";
			appearance18.TextVAlignAsString = "Middle";
			this.ultraLabel8.Appearance = appearance18;
			this.ultraLabel8.AutoSize = true;
			this.ultraLabel8.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel8.Location = new System.Drawing.Point(21, 85);
			this.ultraLabel8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(111, 15);
			this.ultraLabel8.TabIndex = 268;
			this.ultraLabel8.Text = "Total number of digits";
			// 
			// txtMaxDigits
			// 
			appearance19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance19.ForeColor = System.Drawing.Color.White;
			this.txtMaxDigits.Appearance = appearance19;
			this.txtMaxDigits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.txtMaxDigits.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)9;
			this.txtMaxDigits.Location = new System.Drawing.Point(138, 81);
			this.txtMaxDigits.Name = "txtMaxDigits";
			this.txtMaxDigits.Size = new System.Drawing.Size(56, 22);
			this.txtMaxDigits.TabIndex = 269;
			this.txtMaxDigits.Text = "ultraTextEditor2";
			this.txtMaxDigits.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)12;
			this.ultraGroupBox1.CaptionAlignment = (Infragistics.Win.Misc.GroupBoxCaptionAlignment)1;
			appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.ultraGroupBox1.ContentAreaAppearance = appearance20;
			this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel3);
			this.ultraGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			appearance21.FontData.BoldAsString = "True";
			appearance21.ForeColor = System.Drawing.Color.White;
			this.ultraGroupBox1.HeaderAppearance = appearance21;
			this.ultraGroupBox1.HeaderPosition = (Infragistics.Win.Misc.GroupBoxHeaderPosition)3;
			this.ultraGroupBox1.Location = new System.Drawing.Point(167, 238);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(296, 120);
			this.ultraGroupBox1.TabIndex = 273;
			this.ultraGroupBox1.Text = "Gauge Warnings (Blank to disable)";
			this.ultraGroupBox1.ViewStyle = (Infragistics.Win.Misc.GroupBoxViewStyle)1;
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.Controls.Add(this.txtMaxValue, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.ultraLabel6, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.ultraLabel18, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.txtMinValue, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.chkSensorWarnings, 0, 0);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(5, 24);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 7;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(197, 80);
			this.tableLayoutPanel3.TabIndex = 271;
			// 
			// txtMaxValue
			// 
			appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance22.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance22.ForeColor = System.Drawing.Color.White;
			this.txtMaxValue.Appearance = appearance22;
			this.txtMaxValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.txtMaxValue.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)9;
			this.txtMaxValue.Location = new System.Drawing.Point(138, 55);
			this.txtMaxValue.Name = "txtMaxValue";
			this.txtMaxValue.Size = new System.Drawing.Size(56, 22);
			this.txtMaxValue.TabIndex = 271;
			this.txtMaxValue.Text = "ultraTextEditor5";
			this.txtMaxValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance23.BackColor = System.Drawing.Color.Transparent;
			appearance23.FontData.SizeInPoints = 8F;
			appearance23.TextHAlignAsString = "Right";
			appearance23.TextVAlignAsString = "Middle";
			this.ultraLabel6.Appearance = appearance23;
			this.ultraLabel6.AutoSize = true;
			this.ultraLabel6.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel6.Location = new System.Drawing.Point(51, 59);
			this.ultraLabel6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(81, 15);
			this.ultraLabel6.TabIndex = 272;
			this.ultraLabel6.Text = "Maximum Value";
			// 
			// ultraLabel18
			// 
			this.ultraLabel18.Anchor = System.Windows.Forms.AnchorStyles.Right;
			appearance24.BackColor = System.Drawing.Color.Transparent;
			appearance24.FontData.SizeInPoints = 8F;
			appearance24.TextHAlignAsString = "Right";
			appearance24.TextVAlignAsString = "Middle";
			this.ultraLabel18.Appearance = appearance24;
			this.ultraLabel18.AutoSize = true;
			this.ultraLabel18.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ultraLabel18.Location = new System.Drawing.Point(54, 31);
			this.ultraLabel18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Size = new System.Drawing.Size(78, 15);
			this.ultraLabel18.TabIndex = 268;
			this.ultraLabel18.Text = "Minimum Value";
			// 
			// txtMinValue
			// 
			appearance25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			appearance25.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			appearance25.ForeColor = System.Drawing.Color.White;
			this.txtMinValue.Appearance = appearance25;
			this.txtMinValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.txtMinValue.DisplayStyle = (Infragistics.Win.EmbeddableElementDisplayStyle)9;
			this.txtMinValue.Location = new System.Drawing.Point(138, 27);
			this.txtMinValue.Name = "txtMinValue";
			this.txtMinValue.Size = new System.Drawing.Size(56, 22);
			this.txtMinValue.TabIndex = 269;
			this.txtMinValue.Text = "ultraTextEditor2";
			this.txtMinValue.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// chkSensorWarnings
			// 
			this.chkSensorWarnings.AutoSize = true;
			this.chkSensorWarnings.BackColor = System.Drawing.Color.Transparent;
			this.chkSensorWarnings.BackColorInternal = System.Drawing.Color.Transparent;
			this.tableLayoutPanel3.SetColumnSpan(this.chkSensorWarnings, 2);
			this.chkSensorWarnings.Location = new System.Drawing.Point(3, 3);
			this.chkSensorWarnings.Name = "chkSensorWarnings";
			this.chkSensorWarnings.Size = new System.Drawing.Size(142, 18);
			this.chkSensorWarnings.TabIndex = 285;
			this.chkSensorWarnings.Text = "Enable Sensor Warnings";
			// 
			// frmGaugeSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
			this.ClientSize = new System.Drawing.Size(470, 428);
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.grpMathSelect);
			this.Controls.Add(this.OKCancelLayoutPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmGaugeSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup Gauges";
			this.Load += new System.EventHandler(this.frmGaugeSetup_Load);
			this.OKCancelLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.optionGaugeSelect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMathSelect)).EndInit();
			this.grpMathSelect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			this.ultraGroupBox3.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkChannelEnable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtGaugeTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNumDecimals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxDigits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMaxValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMinValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSensorWarnings)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TableLayoutPanel OKCancelLayoutPanel;
		private Infragistics.Win.Misc.UltraButton lang_Cancel;
		private Infragistics.Win.Misc.UltraButton lang_OK;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet optionGaugeSelect;
		private Infragistics.Win.Misc.UltraGroupBox grpMathSelect;
		private System.Windows.Forms.ComboBox comboDataType;
		private System.Windows.Forms.ComboBox comboDevice;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkChannelEnable;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMaxDigits;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtNumDecimals;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtGaugeTitle;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMaxValue;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMinValue;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSensorWarnings;
	}
}
