using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Infragistics.Win.UltraWinDock;
using Dundas.Gauges.WinControl;
using Infragistics.Win.Misc;
using Infragistics.Win;
using System.Threading;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

namespace NeoFoxViewer
{
    public partial class frmMasterGauge : Form
    {
        /// <summary>
        /// Designer-built layout: Enter triggers the Blank button as AcceptButton; blank-row
        /// concentrations are read-only, and the timers tick every 500 and 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator2 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue2 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator3 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue3 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator4 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue4 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator5 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue5 = new Dundas.Gauges.WinControl.InputValue();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator6 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue6 = new Dundas.Gauges.WinControl.InputValue();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMasterGauge));
            this.FastTimer = new System.Windows.Forms.Timer(this.components);
            this.SlowTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.butAddLog = new Infragistics.Win.Misc.UltraButton();
            this.txtCalFile = new Infragistics.Win.Misc.UltraLabel();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpInfo = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.comboAna3 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.comboAna2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.numConcA3S2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numConcA2S2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.numConcA1S2 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.butSave2 = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA1S1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.butSave1 = new Infragistics.Win.Misc.UltraButton();
            this.txtUnitsA1S1 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA2S1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA2S1 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA3S1 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA3S1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtUnitsA1S2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtUnitsA2S2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtUnitsA3S2 = new Infragistics.Win.Misc.UltraLabel();
            this.butSave3 = new Infragistics.Win.Misc.UltraButton();
            this.numConcA1S3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA1S3 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA2S3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA2S3 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA3S3 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA3S3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.comboAna1 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.butSave4 = new Infragistics.Win.Misc.UltraButton();
            this.numConcA1S4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA1S4 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA2S4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA2S4 = new Infragistics.Win.Misc.UltraLabel();
            this.numConcA3S4 = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtUnitsA3S4 = new Infragistics.Win.Misc.UltraLabel();
            this.txtReference = new Infragistics.Win.Misc.UltraLabel();
            this.comboRef = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.butSave5 = new Infragistics.Win.Misc.UltraButton();
            this.tableGaugeMaster = new System.Windows.Forms.TableLayoutPanel();
            this.grpParam6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.gaugeMaster5 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.txtMessage6 = new Infragistics.Win.Misc.UltraLabel();
            this.grpParam5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.gaugeMaster4 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.txtMessage5 = new Infragistics.Win.Misc.UltraLabel();
            this.grpParam4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.gaugeMaster3 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.txtMessage4 = new Infragistics.Win.Misc.UltraLabel();
            this.grpParam3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMessage3 = new Infragistics.Win.Misc.UltraLabel();
            this.gaugeMaster2 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.grpParam2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.txtMessage2 = new Infragistics.Win.Misc.UltraLabel();
            this.gaugeMaster1 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.grpParam1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMessage1 = new Infragistics.Win.Misc.UltraLabel();
            this.gaugeMaster0 = new Dundas.Gauges.WinControl.GaugeContainer();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpInfo)).BeginInit();
            this.grpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboAna3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAna2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAna1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboRef)).BeginInit();
            this.tableGaugeMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam6)).BeginInit();
            this.grpParam6.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam5)).BeginInit();
            this.grpParam5.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam4)).BeginInit();
            this.grpParam4.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam3)).BeginInit();
            this.grpParam3.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam2)).BeginInit();
            this.grpParam2.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam1)).BeginInit();
            this.grpParam1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster0)).BeginInit();
            this.SuspendLayout();
            // 
            // FastTimer
            // 
            this.FastTimer.Interval = 500;
            this.FastTimer.Tick += new System.EventHandler(this.FastTimer_Tick);
            // 
            // SlowTimer
            // 
            this.SlowTimer.Interval = 1000;
            this.SlowTimer.Tick += new System.EventHandler(this.SlowTimer_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.butAddLog, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtCalFile, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 619);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 31);
            this.tableLayoutPanel1.TabIndex = 318;
            // 
            // butAddLog
            // 
            this.butAddLog.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance1.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance1.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance1.BorderColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance1.ForeColor = System.Drawing.Color.White;
            this.butAddLog.Appearance = appearance1;
            this.butAddLog.AutoSize = true;
            this.butAddLog.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            this.butAddLog.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance2.BorderColor = System.Drawing.Color.Goldenrod;
            appearance2.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butAddLog.HotTrackAppearance = appearance2;
            this.butAddLog.Location = new System.Drawing.Point(12, 3);
            this.butAddLog.Margin = new System.Windows.Forms.Padding(12, 3, 3, 6);
            this.butAddLog.Name = "butAddLog";
            this.butAddLog.Padding = new System.Drawing.Size(8, 0);
            appearance3.BorderColor = System.Drawing.Color.Orange;
            appearance3.BorderColor2 = System.Drawing.Color.Orange;
            this.butAddLog.PressedAppearance = appearance3;
            this.butAddLog.ShowFocusRect = false;
            this.butAddLog.ShowOutline = false;
            this.butAddLog.Size = new System.Drawing.Size(190, 22);
            this.butAddLog.TabIndex = 1;
            this.butAddLog.Text = "Save Current Measurement";
            this.butAddLog.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butAddLog.WrapText = false;
            this.butAddLog.Click += new System.EventHandler(this.butAddLog_Click);
            // 
            // txtCalFile
            // 
            this.txtCalFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance4.TextHAlignAsString = "Left";
            appearance4.TextVAlignAsString = "Middle";
            this.txtCalFile.Appearance = appearance4;
            this.txtCalFile.AutoSize = true;
            this.txtCalFile.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtCalFile.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCalFile.Location = new System.Drawing.Point(211, 6);
            this.txtCalFile.Margin = new System.Windows.Forms.Padding(6);
            this.txtCalFile.Name = "txtCalFile";
            this.txtCalFile.Size = new System.Drawing.Size(71, 18);
            this.txtCalFile.TabIndex = 288;
            this.txtCalFile.Text = "txtCalFile";
            // 
            // tableMain
            // 
            this.tableMain.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.tableMain.ColumnCount = 1;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Controls.Add(this.grpInfo, 0, 0);
            this.tableMain.Controls.Add(this.tableGaugeMaster, 0, 1);
            this.tableMain.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMain.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableMain.ForeColor = System.Drawing.Color.White;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 3;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMain.Size = new System.Drawing.Size(800, 650);
            this.tableMain.TabIndex = 278;
            // 
            // grpInfo
            // 
            this.grpInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            this.grpInfo.Appearance = appearance5;
            this.grpInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderSolid;
            this.grpInfo.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance6.BackColor = System.Drawing.Color.FromArgb(65, 64, 64);
            this.grpInfo.ContentAreaAppearance = appearance6;
            this.grpInfo.Controls.Add(this.ultraGroupBox4);
            appearance7.FontData.BoldAsString = "True";
            appearance7.ForeColor = System.Drawing.Color.White;
            this.grpInfo.HeaderAppearance = appearance7;
            this.grpInfo.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpInfo.Location = new System.Drawing.Point(33, 12);
            this.grpInfo.Margin = new System.Windows.Forms.Padding(6, 12, 6, 6);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(733, 274);
            this.grpInfo.TabIndex = 280;
            this.grpInfo.Text = "Calibration Information";
            this.grpInfo.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            this.grpInfo.DoubleClick += new System.EventHandler(this.grpInfo_Click);
            // 
            // ultraGroupBox4
            // 
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            this.ultraGroupBox4.Appearance = appearance8;
            this.ultraGroupBox4.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.ultraGroupBox4.Controls.Add(this.tableLayoutPanel8);
            this.ultraGroupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox4.ForeColor = System.Drawing.Color.Black;
            this.ultraGroupBox4.Location = new System.Drawing.Point(1, 27);
            this.ultraGroupBox4.Margin = new System.Windows.Forms.Padding(0);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(731, 246);
            this.ultraGroupBox4.TabIndex = 246;
            this.ultraGroupBox4.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.BackColor = System.Drawing.Color.FromArgb(64, 65, 65);
            this.tableLayoutPanel8.ColumnCount = 7;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.comboAna3, 5, 1);
            this.tableLayoutPanel8.Controls.Add(this.comboAna2, 3, 1);
            this.tableLayoutPanel8.Controls.Add(this.numConcA3S2, 5, 3);
            this.tableLayoutPanel8.Controls.Add(this.numConcA2S2, 3, 3);
            this.tableLayoutPanel8.Controls.Add(this.numConcA1S2, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.butSave2, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.ultraLabel7, 5, 0);
            this.tableLayoutPanel8.Controls.Add(this.ultraLabel6, 3, 0);
            this.tableLayoutPanel8.Controls.Add(this.numConcA1S1, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.butSave1, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA1S1, 2, 2);
            this.tableLayoutPanel8.Controls.Add(this.numConcA2S1, 3, 2);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA2S1, 4, 2);
            this.tableLayoutPanel8.Controls.Add(this.numConcA3S1, 5, 2);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA3S1, 6, 2);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA1S2, 2, 3);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA2S2, 4, 3);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA3S2, 6, 3);
            this.tableLayoutPanel8.Controls.Add(this.butSave3, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.numConcA1S3, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA1S3, 2, 4);
            this.tableLayoutPanel8.Controls.Add(this.numConcA2S3, 3, 4);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA2S3, 4, 4);
            this.tableLayoutPanel8.Controls.Add(this.numConcA3S3, 5, 4);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA3S3, 6, 4);
            this.tableLayoutPanel8.Controls.Add(this.ultraLabel5, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.comboAna1, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.butSave4, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.numConcA1S4, 1, 5);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA1S4, 2, 5);
            this.tableLayoutPanel8.Controls.Add(this.numConcA2S4, 3, 5);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA2S4, 4, 5);
            this.tableLayoutPanel8.Controls.Add(this.numConcA3S4, 5, 5);
            this.tableLayoutPanel8.Controls.Add(this.txtUnitsA3S4, 6, 5);
            this.tableLayoutPanel8.Controls.Add(this.txtReference, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.comboRef, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.butSave5, 0, 6);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel8.ForeColor = System.Drawing.Color.White;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(1, 0);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 8;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(729, 245);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // comboAna3
            // 
            this.comboAna3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance9.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance9.ForeColor = System.Drawing.Color.White;
            this.comboAna3.Appearance = appearance9;
            this.comboAna3.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.comboAna3.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.comboAna3.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.tableLayoutPanel8.SetColumnSpan(this.comboAna3, 2);
            this.comboAna3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.comboAna3.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboAna3.Location = new System.Drawing.Point(567, 30);
            this.comboAna3.Margin = new System.Windows.Forms.Padding(6);
            this.comboAna3.MaxDropDownItems = 24;
            this.comboAna3.Name = "comboAna3";
            this.comboAna3.NullText = "No Selection";
            this.comboAna3.Size = new System.Drawing.Size(156, 23);
            this.comboAna3.TabIndex = 308;
            this.comboAna3.TabStop = false;
            this.comboAna3.ValueChanged += new System.EventHandler(this.comboAna_ValueChanged);
            // 
            // comboAna2
            // 
            this.comboAna2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance10.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance10.ForeColor = System.Drawing.Color.White;
            this.comboAna2.Appearance = appearance10;
            this.comboAna2.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.comboAna2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.comboAna2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.tableLayoutPanel8.SetColumnSpan(this.comboAna2, 2);
            this.comboAna2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.comboAna2.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboAna2.Location = new System.Drawing.Point(401, 30);
            this.comboAna2.Margin = new System.Windows.Forms.Padding(6);
            this.comboAna2.MaxDropDownItems = 24;
            this.comboAna2.Name = "comboAna2";
            this.comboAna2.NullText = "No Selection";
            this.comboAna2.Size = new System.Drawing.Size(154, 23);
            this.comboAna2.TabIndex = 307;
            this.comboAna2.TabStop = false;
            this.comboAna2.ValueChanged += new System.EventHandler(this.comboAna_ValueChanged);
            // 
            // numConcA3S2
            // 
            this.numConcA3S2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance11.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance11.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance11.ForeColor = System.Drawing.Color.White;
            this.numConcA3S2.Appearance = appearance11;
            this.numConcA3S2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA3S2.Location = new System.Drawing.Point(567, 101);
            this.numConcA3S2.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA3S2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA3S2.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA3S2.Name = "numConcA3S2";
            this.numConcA3S2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA3S2.PromptChar = ' ';
            this.numConcA3S2.Size = new System.Drawing.Size(125, 25);
            this.numConcA3S2.TabIndex = 9;
            this.numConcA3S2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numConcA2S2
            // 
            this.numConcA2S2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance12.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance12.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance12.ForeColor = System.Drawing.Color.White;
            this.numConcA2S2.Appearance = appearance12;
            this.numConcA2S2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA2S2.Location = new System.Drawing.Point(401, 101);
            this.numConcA2S2.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA2S2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA2S2.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA2S2.Name = "numConcA2S2";
            this.numConcA2S2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA2S2.PromptChar = ' ';
            this.numConcA2S2.Size = new System.Drawing.Size(125, 25);
            this.numConcA2S2.TabIndex = 8;
            this.numConcA2S2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // numConcA1S2
            // 
            this.numConcA1S2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance13.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance13.ForeColor = System.Drawing.Color.White;
            this.numConcA1S2.Appearance = appearance13;
            this.numConcA1S2.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA1S2.Location = new System.Drawing.Point(235, 101);
            this.numConcA1S2.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA1S2.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA1S2.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA1S2.Name = "numConcA1S2";
            this.numConcA1S2.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA1S2.PromptChar = ' ';
            this.numConcA1S2.Size = new System.Drawing.Size(125, 25);
            this.numConcA1S2.TabIndex = 7;
            this.numConcA1S2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // butSave2
            // 
            this.butSave2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance14.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance14.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance14.BorderColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance14.FontData.BoldAsString = "True";
            appearance14.ForeColor = System.Drawing.Color.White;
            this.butSave2.Appearance = appearance14;
            this.butSave2.AutoSize = true;
            this.butSave2.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            appearance15.BorderColor = System.Drawing.Color.Goldenrod;
            appearance15.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSave2.HotTrackAppearance = appearance15;
            this.butSave2.Location = new System.Drawing.Point(6, 101);
            this.butSave2.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.butSave2.MinimumSize = new System.Drawing.Size(0, 25);
            this.butSave2.Name = "butSave2";
            this.butSave2.Padding = new System.Drawing.Size(8, 0);
            appearance16.BorderColor = System.Drawing.Color.Orange;
            appearance16.BorderColor2 = System.Drawing.Color.Orange;
            this.butSave2.PressedAppearance = appearance16;
            this.butSave2.ShowFocusRect = false;
            this.butSave2.ShowOutline = false;
            this.butSave2.Size = new System.Drawing.Size(217, 25);
            this.butSave2.TabIndex = 1;
            this.butSave2.Text = "Save Calibration Standard 1";
            this.butSave2.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSave2.WrapText = false;
            this.butSave2.Click += new System.EventHandler(this.butSave2_Click);
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            appearance17.TextHAlignAsString = "Center";
            appearance17.TextVAlignAsString = "Bottom";
            this.ultraLabel7.Appearance = appearance17;
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.SetColumnSpan(this.ultraLabel7, 2);
            this.ultraLabel7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel7.Location = new System.Drawing.Point(570, 6);
            this.ultraLabel7.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.ultraLabel7.MinimumSize = new System.Drawing.Size(150, 0);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(150, 18);
            this.ultraLabel7.TabIndex = 289;
            this.ultraLabel7.Text = "Sensor 3";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            appearance18.TextHAlignAsString = "Center";
            appearance18.TextVAlignAsString = "Bottom";
            this.ultraLabel6.Appearance = appearance18;
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.SetColumnSpan(this.ultraLabel6, 2);
            this.ultraLabel6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel6.Location = new System.Drawing.Point(403, 6);
            this.ultraLabel6.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.ultraLabel6.MinimumSize = new System.Drawing.Size(150, 0);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(150, 18);
            this.ultraLabel6.TabIndex = 288;
            this.ultraLabel6.Text = "Sensor 2";
            // 
            // numConcA1S1
            // 
            this.numConcA1S1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance19.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance19.ForeColor = System.Drawing.Color.White;
            this.numConcA1S1.Appearance = appearance19;
            this.numConcA1S1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA1S1.Enabled = false;
            this.numConcA1S1.Location = new System.Drawing.Point(235, 66);
            this.numConcA1S1.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA1S1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA1S1.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA1S1.Name = "numConcA1S1";
            this.numConcA1S1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA1S1.PromptChar = ' ';
            this.numConcA1S1.ReadOnly = true;
            this.numConcA1S1.Size = new System.Drawing.Size(125, 25);
            this.numConcA1S1.TabIndex = 4;
            this.numConcA1S1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // butSave1
            // 
            this.butSave1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance20.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance20.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance20.BorderColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance20.FontData.BoldAsString = "True";
            appearance20.FontData.SizeInPoints = 16F;
            appearance20.ForeColor = System.Drawing.Color.White;
            this.butSave1.Appearance = appearance20;
            this.butSave1.AutoSize = true;
            this.butSave1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            appearance21.BorderColor = System.Drawing.Color.Goldenrod;
            appearance21.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSave1.HotTrackAppearance = appearance21;
            this.butSave1.Location = new System.Drawing.Point(6, 62);
            this.butSave1.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.butSave1.MinimumSize = new System.Drawing.Size(0, 25);
            this.butSave1.Name = "butSave1";
            this.butSave1.Padding = new System.Drawing.Size(8, 0);
            appearance22.BorderColor = System.Drawing.Color.Orange;
            appearance22.BorderColor2 = System.Drawing.Color.Orange;
            this.butSave1.PressedAppearance = appearance22;
            this.butSave1.ShowFocusRect = false;
            this.butSave1.ShowOutline = false;
            this.butSave1.Size = new System.Drawing.Size(217, 33);
            this.butSave1.TabIndex = 0;
            this.butSave1.Text = "Blank";
            this.butSave1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSave1.WrapText = false;
            this.butSave1.Click += new System.EventHandler(this.butSave1_Click);
            // 
            // txtUnitsA1S1
            // 
            this.txtUnitsA1S1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance23.TextHAlignAsString = "Left";
            appearance23.TextVAlignAsString = "Bottom";
            this.txtUnitsA1S1.Appearance = appearance23;
            this.txtUnitsA1S1.AutoSize = true;
            this.txtUnitsA1S1.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA1S1.Location = new System.Drawing.Point(364, 69);
            this.txtUnitsA1S1.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA1S1.Name = "txtUnitsA1S1";
            this.txtUnitsA1S1.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA1S1.TabIndex = 279;
            this.txtUnitsA1S1.Text = "g/L";
            // 
            // numConcA2S1
            // 
            this.numConcA2S1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance24.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance24.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance24.ForeColor = System.Drawing.Color.White;
            this.numConcA2S1.Appearance = appearance24;
            this.numConcA2S1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA2S1.Enabled = false;
            this.numConcA2S1.Location = new System.Drawing.Point(401, 66);
            this.numConcA2S1.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA2S1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA2S1.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA2S1.Name = "numConcA2S1";
            this.numConcA2S1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA2S1.PromptChar = ' ';
            this.numConcA2S1.ReadOnly = true;
            this.numConcA2S1.Size = new System.Drawing.Size(125, 25);
            this.numConcA2S1.TabIndex = 5;
            this.numConcA2S1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA2S1
            // 
            this.txtUnitsA2S1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance25.TextHAlignAsString = "Left";
            appearance25.TextVAlignAsString = "Bottom";
            this.txtUnitsA2S1.Appearance = appearance25;
            this.txtUnitsA2S1.AutoSize = true;
            this.txtUnitsA2S1.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA2S1.Location = new System.Drawing.Point(530, 69);
            this.txtUnitsA2S1.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA2S1.Name = "txtUnitsA2S1";
            this.txtUnitsA2S1.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA2S1.TabIndex = 282;
            this.txtUnitsA2S1.Text = "g/L";
            // 
            // numConcA3S1
            // 
            this.numConcA3S1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance26.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance26.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance26.ForeColor = System.Drawing.Color.White;
            this.numConcA3S1.Appearance = appearance26;
            this.numConcA3S1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA3S1.Enabled = false;
            this.numConcA3S1.Location = new System.Drawing.Point(567, 66);
            this.numConcA3S1.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA3S1.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA3S1.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA3S1.Name = "numConcA3S1";
            this.numConcA3S1.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA3S1.PromptChar = ' ';
            this.numConcA3S1.ReadOnly = true;
            this.numConcA3S1.Size = new System.Drawing.Size(125, 25);
            this.numConcA3S1.TabIndex = 6;
            this.numConcA3S1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA3S1
            // 
            this.txtUnitsA3S1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance27.TextHAlignAsString = "Left";
            appearance27.TextVAlignAsString = "Bottom";
            this.txtUnitsA3S1.Appearance = appearance27;
            this.txtUnitsA3S1.AutoSize = true;
            this.txtUnitsA3S1.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA3S1.Location = new System.Drawing.Point(696, 69);
            this.txtUnitsA3S1.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA3S1.Name = "txtUnitsA3S1";
            this.txtUnitsA3S1.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA3S1.TabIndex = 284;
            this.txtUnitsA3S1.Text = "g/L";
            // 
            // txtUnitsA1S2
            // 
            this.txtUnitsA1S2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance28.TextHAlignAsString = "Left";
            appearance28.TextVAlignAsString = "Bottom";
            this.txtUnitsA1S2.Appearance = appearance28;
            this.txtUnitsA1S2.AutoSize = true;
            this.txtUnitsA1S2.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA1S2.Location = new System.Drawing.Point(364, 104);
            this.txtUnitsA1S2.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA1S2.Name = "txtUnitsA1S2";
            this.txtUnitsA1S2.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA1S2.TabIndex = 296;
            this.txtUnitsA1S2.Text = "g/L";
            // 
            // txtUnitsA2S2
            // 
            this.txtUnitsA2S2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance29.TextHAlignAsString = "Left";
            appearance29.TextVAlignAsString = "Bottom";
            this.txtUnitsA2S2.Appearance = appearance29;
            this.txtUnitsA2S2.AutoSize = true;
            this.txtUnitsA2S2.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA2S2.Location = new System.Drawing.Point(530, 104);
            this.txtUnitsA2S2.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA2S2.Name = "txtUnitsA2S2";
            this.txtUnitsA2S2.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA2S2.TabIndex = 297;
            this.txtUnitsA2S2.Text = "g/L";
            // 
            // txtUnitsA3S2
            // 
            this.txtUnitsA3S2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance30.TextHAlignAsString = "Left";
            appearance30.TextVAlignAsString = "Bottom";
            this.txtUnitsA3S2.Appearance = appearance30;
            this.txtUnitsA3S2.AutoSize = true;
            this.txtUnitsA3S2.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA3S2.Location = new System.Drawing.Point(696, 104);
            this.txtUnitsA3S2.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA3S2.Name = "txtUnitsA3S2";
            this.txtUnitsA3S2.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA3S2.TabIndex = 298;
            this.txtUnitsA3S2.Text = "g/L";
            // 
            // butSave3
            // 
            this.butSave3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance31.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance31.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance31.BorderColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance31.FontData.BoldAsString = "True";
            appearance31.ForeColor = System.Drawing.Color.White;
            this.butSave3.Appearance = appearance31;
            this.butSave3.AutoSize = true;
            this.butSave3.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            appearance32.BorderColor = System.Drawing.Color.Goldenrod;
            appearance32.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSave3.HotTrackAppearance = appearance32;
            this.butSave3.Location = new System.Drawing.Point(6, 132);
            this.butSave3.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.butSave3.MinimumSize = new System.Drawing.Size(0, 25);
            this.butSave3.Name = "butSave3";
            this.butSave3.Padding = new System.Drawing.Size(8, 0);
            appearance33.BorderColor = System.Drawing.Color.Orange;
            appearance33.BorderColor2 = System.Drawing.Color.Orange;
            this.butSave3.PressedAppearance = appearance33;
            this.butSave3.ShowFocusRect = false;
            this.butSave3.ShowOutline = false;
            this.butSave3.Size = new System.Drawing.Size(217, 25);
            this.butSave3.TabIndex = 2;
            this.butSave3.Text = "Save Calibration Standard 2";
            this.butSave3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSave3.WrapText = false;
            this.butSave3.Click += new System.EventHandler(this.butSave3_Click);
            // 
            // numConcA1S3
            // 
            this.numConcA1S3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance34.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance34.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance34.ForeColor = System.Drawing.Color.White;
            this.numConcA1S3.Appearance = appearance34;
            this.numConcA1S3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA1S3.Location = new System.Drawing.Point(235, 132);
            this.numConcA1S3.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA1S3.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA1S3.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA1S3.Name = "numConcA1S3";
            this.numConcA1S3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA1S3.PromptChar = ' ';
            this.numConcA1S3.Size = new System.Drawing.Size(125, 25);
            this.numConcA1S3.TabIndex = 10;
            this.numConcA1S3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA1S3
            // 
            this.txtUnitsA1S3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance35.TextHAlignAsString = "Left";
            appearance35.TextVAlignAsString = "Bottom";
            this.txtUnitsA1S3.Appearance = appearance35;
            this.txtUnitsA1S3.AutoSize = true;
            this.txtUnitsA1S3.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA1S3.Location = new System.Drawing.Point(364, 135);
            this.txtUnitsA1S3.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA1S3.Name = "txtUnitsA1S3";
            this.txtUnitsA1S3.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA1S3.TabIndex = 11;
            this.txtUnitsA1S3.Text = "g/L";
            // 
            // numConcA2S3
            // 
            this.numConcA2S3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance36.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance36.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance36.ForeColor = System.Drawing.Color.White;
            this.numConcA2S3.Appearance = appearance36;
            this.numConcA2S3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA2S3.Location = new System.Drawing.Point(401, 132);
            this.numConcA2S3.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA2S3.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA2S3.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA2S3.Name = "numConcA2S3";
            this.numConcA2S3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA2S3.PromptChar = ' ';
            this.numConcA2S3.Size = new System.Drawing.Size(125, 25);
            this.numConcA2S3.TabIndex = 11;
            this.numConcA2S3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA2S3
            // 
            this.txtUnitsA2S3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance37.TextHAlignAsString = "Left";
            appearance37.TextVAlignAsString = "Bottom";
            this.txtUnitsA2S3.Appearance = appearance37;
            this.txtUnitsA2S3.AutoSize = true;
            this.txtUnitsA2S3.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA2S3.Location = new System.Drawing.Point(530, 135);
            this.txtUnitsA2S3.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA2S3.Name = "txtUnitsA2S3";
            this.txtUnitsA2S3.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA2S3.TabIndex = 13;
            this.txtUnitsA2S3.Text = "g/L";
            // 
            // numConcA3S3
            // 
            this.numConcA3S3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance38.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance38.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance38.ForeColor = System.Drawing.Color.White;
            this.numConcA3S3.Appearance = appearance38;
            this.numConcA3S3.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA3S3.Location = new System.Drawing.Point(567, 132);
            this.numConcA3S3.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA3S3.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA3S3.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA3S3.Name = "numConcA3S3";
            this.numConcA3S3.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA3S3.PromptChar = ' ';
            this.numConcA3S3.Size = new System.Drawing.Size(125, 25);
            this.numConcA3S3.TabIndex = 12;
            this.numConcA3S3.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA3S3
            // 
            this.txtUnitsA3S3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance39.TextHAlignAsString = "Left";
            appearance39.TextVAlignAsString = "Bottom";
            this.txtUnitsA3S3.Appearance = appearance39;
            this.txtUnitsA3S3.AutoSize = true;
            this.txtUnitsA3S3.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA3S3.Location = new System.Drawing.Point(696, 135);
            this.txtUnitsA3S3.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA3S3.Name = "txtUnitsA3S3";
            this.txtUnitsA3S3.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA3S3.TabIndex = 305;
            this.txtUnitsA3S3.Text = "g/L";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            appearance40.TextHAlignAsString = "Center";
            appearance40.TextVAlignAsString = "Bottom";
            this.ultraLabel5.Appearance = appearance40;
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel8.SetColumnSpan(this.ultraLabel5, 2);
            this.ultraLabel5.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraLabel5.Location = new System.Drawing.Point(237, 6);
            this.ultraLabel5.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.ultraLabel5.MinimumSize = new System.Drawing.Size(150, 0);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(150, 18);
            this.ultraLabel5.TabIndex = 287;
            this.ultraLabel5.Text = "Sensor 1";
            // 
            // comboAna1
            // 
            this.comboAna1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance41.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance41.ForeColor = System.Drawing.Color.White;
            this.comboAna1.Appearance = appearance41;
            this.comboAna1.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.comboAna1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.comboAna1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.tableLayoutPanel8.SetColumnSpan(this.comboAna1, 2);
            this.comboAna1.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.comboAna1.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboAna1.Location = new System.Drawing.Point(235, 30);
            this.comboAna1.Margin = new System.Windows.Forms.Padding(6);
            this.comboAna1.MaxDropDownItems = 24;
            this.comboAna1.Name = "comboAna1";
            this.comboAna1.NullText = "No Selection";
            this.comboAna1.Size = new System.Drawing.Size(154, 23);
            this.comboAna1.TabIndex = 306;
            this.comboAna1.TabStop = false;
            this.comboAna1.ValueChanged += new System.EventHandler(this.comboAna_ValueChanged);
            // 
            // butSave4
            // 
            this.butSave4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance42.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance42.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance42.BorderColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance42.FontData.BoldAsString = "True";
            appearance42.ForeColor = System.Drawing.Color.White;
            this.butSave4.Appearance = appearance42;
            this.butSave4.AutoSize = true;
            this.butSave4.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            appearance43.BorderColor = System.Drawing.Color.Goldenrod;
            appearance43.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSave4.HotTrackAppearance = appearance43;
            this.butSave4.Location = new System.Drawing.Point(6, 163);
            this.butSave4.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.butSave4.MinimumSize = new System.Drawing.Size(0, 25);
            this.butSave4.Name = "butSave4";
            this.butSave4.Padding = new System.Drawing.Size(8, 0);
            appearance44.BorderColor = System.Drawing.Color.Orange;
            appearance44.BorderColor2 = System.Drawing.Color.Orange;
            this.butSave4.PressedAppearance = appearance44;
            this.butSave4.ShowFocusRect = false;
            this.butSave4.ShowOutline = false;
            this.butSave4.Size = new System.Drawing.Size(217, 25);
            this.butSave4.TabIndex = 3;
            this.butSave4.Text = "Save Calibration Standard 3";
            this.butSave4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSave4.WrapText = false;
            this.butSave4.Click += new System.EventHandler(this.butSave4_Click);
            // 
            // numConcA1S4
            // 
            this.numConcA1S4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance45.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance45.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance45.ForeColor = System.Drawing.Color.White;
            this.numConcA1S4.Appearance = appearance45;
            this.numConcA1S4.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA1S4.Location = new System.Drawing.Point(235, 163);
            this.numConcA1S4.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA1S4.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA1S4.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA1S4.Name = "numConcA1S4";
            this.numConcA1S4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA1S4.PromptChar = ' ';
            this.numConcA1S4.Size = new System.Drawing.Size(125, 25);
            this.numConcA1S4.TabIndex = 13;
            this.numConcA1S4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA1S4
            // 
            this.txtUnitsA1S4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance46.TextHAlignAsString = "Left";
            appearance46.TextVAlignAsString = "Bottom";
            this.txtUnitsA1S4.Appearance = appearance46;
            this.txtUnitsA1S4.AutoSize = true;
            this.txtUnitsA1S4.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA1S4.Location = new System.Drawing.Point(364, 166);
            this.txtUnitsA1S4.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA1S4.Name = "txtUnitsA1S4";
            this.txtUnitsA1S4.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA1S4.TabIndex = 311;
            this.txtUnitsA1S4.Text = "g/L";
            // 
            // numConcA2S4
            // 
            this.numConcA2S4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance47.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance47.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance47.ForeColor = System.Drawing.Color.White;
            this.numConcA2S4.Appearance = appearance47;
            this.numConcA2S4.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA2S4.Location = new System.Drawing.Point(401, 163);
            this.numConcA2S4.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA2S4.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA2S4.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA2S4.Name = "numConcA2S4";
            this.numConcA2S4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA2S4.PromptChar = ' ';
            this.numConcA2S4.Size = new System.Drawing.Size(125, 25);
            this.numConcA2S4.TabIndex = 14;
            this.numConcA2S4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA2S4
            // 
            this.txtUnitsA2S4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance48.TextHAlignAsString = "Left";
            appearance48.TextVAlignAsString = "Bottom";
            this.txtUnitsA2S4.Appearance = appearance48;
            this.txtUnitsA2S4.AutoSize = true;
            this.txtUnitsA2S4.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA2S4.Location = new System.Drawing.Point(530, 166);
            this.txtUnitsA2S4.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA2S4.Name = "txtUnitsA2S4";
            this.txtUnitsA2S4.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA2S4.TabIndex = 313;
            this.txtUnitsA2S4.Text = "g/L";
            // 
            // numConcA3S4
            // 
            this.numConcA3S4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance49.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance49.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance49.ForeColor = System.Drawing.Color.White;
            this.numConcA3S4.Appearance = appearance49;
            this.numConcA3S4.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2010;
            this.numConcA3S4.Location = new System.Drawing.Point(567, 163);
            this.numConcA3S4.Margin = new System.Windows.Forms.Padding(6, 3, 2, 3);
            this.numConcA3S4.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.numConcA3S4.MaskInput = "{LOC}-nnnn.nnnn";
            this.numConcA3S4.Name = "numConcA3S4";
            this.numConcA3S4.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.numConcA3S4.PromptChar = ' ';
            this.numConcA3S4.Size = new System.Drawing.Size(125, 25);
            this.numConcA3S4.TabIndex = 15;
            this.numConcA3S4.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // txtUnitsA3S4
            // 
            this.txtUnitsA3S4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            appearance50.TextHAlignAsString = "Left";
            appearance50.TextVAlignAsString = "Bottom";
            this.txtUnitsA3S4.Appearance = appearance50;
            this.txtUnitsA3S4.AutoSize = true;
            this.txtUnitsA3S4.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtUnitsA3S4.Location = new System.Drawing.Point(696, 166);
            this.txtUnitsA3S4.Margin = new System.Windows.Forms.Padding(2, 3, 6, 3);
            this.txtUnitsA3S4.Name = "txtUnitsA3S4";
            this.txtUnitsA3S4.Size = new System.Drawing.Size(25, 18);
            this.txtUnitsA3S4.TabIndex = 315;
            this.txtUnitsA3S4.Text = "g/L";
            // 
            // txtReference
            // 
            this.txtReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance51.TextHAlignAsString = "Center";
            appearance51.TextVAlignAsString = "Bottom";
            this.txtReference.Appearance = appearance51;
            this.txtReference.AutoSize = true;
            this.txtReference.BackColorInternal = System.Drawing.Color.Transparent;
            this.txtReference.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReference.Location = new System.Drawing.Point(73, 6);
            this.txtReference.Margin = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.txtReference.MinimumSize = new System.Drawing.Size(150, 0);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(150, 18);
            this.txtReference.TabIndex = 316;
            this.txtReference.Text = "Reference";
            // 
            // comboRef
            // 
            this.comboRef.Anchor = System.Windows.Forms.AnchorStyles.Right;
            appearance52.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance52.ForeColor = System.Drawing.Color.White;
            this.comboRef.Appearance = appearance52;
            this.comboRef.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.comboRef.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.comboRef.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.comboRef.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.VisualStudio2005;
            this.comboRef.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboRef.Location = new System.Drawing.Point(71, 30);
            this.comboRef.Margin = new System.Windows.Forms.Padding(6);
            this.comboRef.MaxDropDownItems = 24;
            this.comboRef.Name = "comboRef";
            this.comboRef.NullText = "No Selection";
            this.comboRef.Size = new System.Drawing.Size(152, 23);
            this.comboRef.TabIndex = 317;
            this.comboRef.TabStop = false;
            // 
            // butSave5
            // 
            this.butSave5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            appearance53.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance53.BorderColor = System.Drawing.Color.FromArgb(97, 96, 96);
            appearance53.BorderColor2 = System.Drawing.Color.FromArgb(45, 45, 45);
            appearance53.FontData.BoldAsString = "True";
            appearance53.ForeColor = System.Drawing.Color.White;
            this.butSave5.Appearance = appearance53;
            this.butSave5.AutoSize = true;
            this.butSave5.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2010Button;
            appearance54.BorderColor = System.Drawing.Color.Goldenrod;
            appearance54.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSave5.HotTrackAppearance = appearance54;
            this.butSave5.Location = new System.Drawing.Point(6, 194);
            this.butSave5.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.butSave5.MinimumSize = new System.Drawing.Size(0, 25);
            this.butSave5.Name = "butSave5";
            this.butSave5.Padding = new System.Drawing.Size(8, 0);
            appearance55.BorderColor = System.Drawing.Color.Orange;
            appearance55.BorderColor2 = System.Drawing.Color.Orange;
            this.butSave5.PressedAppearance = appearance55;
            this.butSave5.ShowFocusRect = false;
            this.butSave5.ShowOutline = false;
            this.butSave5.Size = new System.Drawing.Size(217, 25);
            this.butSave5.TabIndex = 318;
            this.butSave5.Text = "Save Calibration...";
            this.butSave5.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSave5.WrapText = false;
            this.butSave5.Click += new System.EventHandler(this.butCreateLog_Click);
            // 
            // tableGaugeMaster
            // 
            this.tableGaugeMaster.ColumnCount = 3;
            this.tableGaugeMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableGaugeMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableGaugeMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableGaugeMaster.Controls.Add(this.grpParam6, 2, 1);
            this.tableGaugeMaster.Controls.Add(this.grpParam5, 1, 1);
            this.tableGaugeMaster.Controls.Add(this.grpParam4, 0, 1);
            this.tableGaugeMaster.Controls.Add(this.grpParam3, 2, 0);
            this.tableGaugeMaster.Controls.Add(this.grpParam2, 1, 0);
            this.tableGaugeMaster.Controls.Add(this.grpParam1, 0, 0);
            this.tableGaugeMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableGaugeMaster.Location = new System.Drawing.Point(0, 292);
            this.tableGaugeMaster.Margin = new System.Windows.Forms.Padding(0);
            this.tableGaugeMaster.Name = "tableGaugeMaster";
            this.tableGaugeMaster.RowCount = 2;
            this.tableGaugeMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableGaugeMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableGaugeMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableGaugeMaster.Size = new System.Drawing.Size(800, 327);
            this.tableGaugeMaster.TabIndex = 277;
            this.tableGaugeMaster.Resize += new System.EventHandler(this.tableGaugeMaster_Resize);
            // 
            // grpParam6
            // 
            this.grpParam6.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParam6.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.grpParam6.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance56.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.grpParam6.ContentAreaAppearance = appearance56;
            this.grpParam6.Controls.Add(this.tableLayoutPanel13);
            appearance57.FontData.BoldAsString = "True";
            appearance57.ForeColor = System.Drawing.Color.White;
            this.grpParam6.HeaderAppearance = appearance57;
            this.grpParam6.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpParam6.Location = new System.Drawing.Point(544, 175);
            this.grpParam6.Margin = new System.Windows.Forms.Padding(12);
            this.grpParam6.Name = "grpParam6";
            this.grpParam6.Size = new System.Drawing.Size(244, 140);
            this.grpParam6.TabIndex = 294;
            this.grpParam6.Text = "Param6 (%)";
            this.grpParam6.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel13.ColumnCount = 1;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.gaugeMaster5, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.txtMessage6, 0, 2);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Location = new System.Drawing.Point(1, 27);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 3;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.Size = new System.Drawing.Size(242, 112);
            this.tableLayoutPanel13.TabIndex = 1;
            // 
            // gaugeMaster5
            // 
            this.gaugeMaster5.BackColor = System.Drawing.Color.Transparent;
            this.gaugeMaster5.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeMaster5.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeMaster5.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeMaster5.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeMaster5.BackFrame.BorderWidth = 2;
            this.gaugeMaster5.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeMaster5.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeMaster5.BackFrame.FrameWidth = 0F;
            this.gaugeMaster5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeMaster5.InternalBackgroundPaint = false;
            this.gaugeMaster5.Location = new System.Drawing.Point(0, 8);
            this.gaugeMaster5.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeMaster5.Name = "gaugeMaster5";
            numericIndicator1.BackColor = System.Drawing.Color.Transparent;
            numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator1.BorderWidth = 0;
            numericIndicator1.DecimalColor = System.Drawing.Color.White;
            numericIndicator1.Decimals = 2;
            numericIndicator1.DigitColor = System.Drawing.Color.White;
            numericIndicator1.Digits = 5;
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator1.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator1.Location.X = 0F;
            numericIndicator1.Location.Y = 0F;
            numericIndicator1.Name = "Oxygen";
            numericIndicator1.OffString = "---";
            numericIndicator1.OutOfRangeString = "---";
            numericIndicator1.Parent = "";
            numericIndicator1.ShowDecimalPoint = true;
            numericIndicator1.ShowLeadingZeros = false;
            numericIndicator1.Size.Height = 99F;
            numericIndicator1.Size.Width = 99F;
            numericIndicator1.Value = -1D;
            this.gaugeMaster5.NumericIndicators.Add(numericIndicator1);
            this.gaugeMaster5.RefreshRate = 5D;
            this.gaugeMaster5.Size = new System.Drawing.Size(242, 82);
            this.gaugeMaster5.TabIndex = 274;
            inputValue1.Name = "Default";
            this.gaugeMaster5.Values.Add(inputValue1);
            // 
            // txtMessage6
            // 
            appearance58.BackColor = System.Drawing.Color.Transparent;
            appearance58.FontData.BoldAsString = "True";
            appearance58.ForeColor = System.Drawing.Color.White;
            appearance58.TextHAlignAsString = "Center";
            appearance58.TextVAlignAsString = "Bottom";
            this.txtMessage6.Appearance = appearance58;
            this.txtMessage6.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel13.SetColumnSpan(this.txtMessage6, 2);
            this.txtMessage6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage6.Location = new System.Drawing.Point(0, 90);
            this.txtMessage6.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessage6.Name = "txtMessage6";
            this.txtMessage6.Size = new System.Drawing.Size(242, 22);
            this.txtMessage6.TabIndex = 288;
            this.txtMessage6.Text = "Message/Warning";
            // 
            // grpParam5
            // 
            this.grpParam5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParam5.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.grpParam5.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance59.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.grpParam5.ContentAreaAppearance = appearance59;
            this.grpParam5.Controls.Add(this.tableLayoutPanel12);
            appearance60.FontData.BoldAsString = "True";
            appearance60.ForeColor = System.Drawing.Color.White;
            this.grpParam5.HeaderAppearance = appearance60;
            this.grpParam5.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpParam5.Location = new System.Drawing.Point(278, 175);
            this.grpParam5.Margin = new System.Windows.Forms.Padding(12);
            this.grpParam5.Name = "grpParam5";
            this.grpParam5.Size = new System.Drawing.Size(242, 140);
            this.grpParam5.TabIndex = 292;
            this.grpParam5.Text = "Param5 (%)";
            this.grpParam5.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel12.ColumnCount = 1;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.Controls.Add(this.gaugeMaster4, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.txtMessage5, 0, 2);
            this.tableLayoutPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel12.Location = new System.Drawing.Point(1, 27);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 3;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.Size = new System.Drawing.Size(240, 112);
            this.tableLayoutPanel12.TabIndex = 1;
            // 
            // gaugeMaster4
            // 
            this.gaugeMaster4.BackColor = System.Drawing.Color.Transparent;
            this.gaugeMaster4.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeMaster4.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeMaster4.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeMaster4.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeMaster4.BackFrame.BorderWidth = 2;
            this.gaugeMaster4.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeMaster4.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeMaster4.BackFrame.FrameWidth = 0F;
            this.gaugeMaster4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeMaster4.InternalBackgroundPaint = false;
            this.gaugeMaster4.Location = new System.Drawing.Point(0, 8);
            this.gaugeMaster4.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeMaster4.Name = "gaugeMaster4";
            numericIndicator2.BackColor = System.Drawing.Color.Transparent;
            numericIndicator2.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator2.BorderWidth = 0;
            numericIndicator2.DecimalColor = System.Drawing.Color.White;
            numericIndicator2.Decimals = 2;
            numericIndicator2.DigitColor = System.Drawing.Color.White;
            numericIndicator2.Digits = 5;
            numericIndicator2.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator2.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator2.Location.X = 0F;
            numericIndicator2.Location.Y = 0F;
            numericIndicator2.Name = "Oxygen";
            numericIndicator2.OffString = "---";
            numericIndicator2.OutOfRangeString = "---";
            numericIndicator2.Parent = "";
            numericIndicator2.ShowDecimalPoint = true;
            numericIndicator2.ShowLeadingZeros = false;
            numericIndicator2.Size.Height = 99F;
            numericIndicator2.Size.Width = 99F;
            numericIndicator2.Value = -1D;
            this.gaugeMaster4.NumericIndicators.Add(numericIndicator2);
            this.gaugeMaster4.RefreshRate = 5D;
            this.gaugeMaster4.Size = new System.Drawing.Size(240, 82);
            this.gaugeMaster4.TabIndex = 274;
            inputValue2.Name = "Default";
            this.gaugeMaster4.Values.Add(inputValue2);
            // 
            // txtMessage5
            // 
            appearance61.BackColor = System.Drawing.Color.Transparent;
            appearance61.FontData.BoldAsString = "True";
            appearance61.ForeColor = System.Drawing.Color.White;
            appearance61.TextHAlignAsString = "Center";
            appearance61.TextVAlignAsString = "Bottom";
            this.txtMessage5.Appearance = appearance61;
            this.txtMessage5.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel12.SetColumnSpan(this.txtMessage5, 2);
            this.txtMessage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage5.Location = new System.Drawing.Point(0, 90);
            this.txtMessage5.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessage5.Name = "txtMessage5";
            this.txtMessage5.Size = new System.Drawing.Size(240, 22);
            this.txtMessage5.TabIndex = 288;
            this.txtMessage5.Text = "Message/Warning";
            // 
            // grpParam4
            // 
            this.grpParam4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParam4.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.grpParam4.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance62.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.grpParam4.ContentAreaAppearance = appearance62;
            this.grpParam4.Controls.Add(this.tableLayoutPanel11);
            appearance63.FontData.BoldAsString = "True";
            appearance63.ForeColor = System.Drawing.Color.White;
            this.grpParam4.HeaderAppearance = appearance63;
            this.grpParam4.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpParam4.Location = new System.Drawing.Point(12, 175);
            this.grpParam4.Margin = new System.Windows.Forms.Padding(12);
            this.grpParam4.Name = "grpParam4";
            this.grpParam4.Size = new System.Drawing.Size(242, 140);
            this.grpParam4.TabIndex = 293;
            this.grpParam4.Text = "Param4 (%)";
            this.grpParam4.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.gaugeMaster3, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.txtMessage4, 0, 2);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Location = new System.Drawing.Point(1, 27);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 3;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel11.Size = new System.Drawing.Size(240, 112);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // gaugeMaster3
            // 
            this.gaugeMaster3.BackColor = System.Drawing.Color.Transparent;
            this.gaugeMaster3.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeMaster3.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeMaster3.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeMaster3.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeMaster3.BackFrame.BorderWidth = 2;
            this.gaugeMaster3.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeMaster3.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeMaster3.BackFrame.FrameWidth = 0F;
            this.gaugeMaster3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeMaster3.InternalBackgroundPaint = false;
            this.gaugeMaster3.Location = new System.Drawing.Point(0, 8);
            this.gaugeMaster3.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeMaster3.Name = "gaugeMaster3";
            numericIndicator3.BackColor = System.Drawing.Color.Transparent;
            numericIndicator3.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator3.BorderWidth = 0;
            numericIndicator3.DecimalColor = System.Drawing.Color.White;
            numericIndicator3.Decimals = 2;
            numericIndicator3.DigitColor = System.Drawing.Color.White;
            numericIndicator3.Digits = 5;
            numericIndicator3.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator3.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator3.Location.X = 0F;
            numericIndicator3.Location.Y = 0F;
            numericIndicator3.Name = "Oxygen";
            numericIndicator3.OffString = "---";
            numericIndicator3.OutOfRangeString = "---";
            numericIndicator3.Parent = "";
            numericIndicator3.ShowDecimalPoint = true;
            numericIndicator3.ShowLeadingZeros = false;
            numericIndicator3.Size.Height = 99F;
            numericIndicator3.Size.Width = 99F;
            numericIndicator3.Value = -1D;
            this.gaugeMaster3.NumericIndicators.Add(numericIndicator3);
            this.gaugeMaster3.RefreshRate = 5D;
            this.gaugeMaster3.Size = new System.Drawing.Size(240, 82);
            this.gaugeMaster3.TabIndex = 274;
            inputValue3.Name = "Default";
            this.gaugeMaster3.Values.Add(inputValue3);
            // 
            // txtMessage4
            // 
            appearance64.BackColor = System.Drawing.Color.Transparent;
            appearance64.FontData.BoldAsString = "True";
            appearance64.ForeColor = System.Drawing.Color.White;
            appearance64.TextHAlignAsString = "Center";
            appearance64.TextVAlignAsString = "Bottom";
            this.txtMessage4.Appearance = appearance64;
            this.txtMessage4.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel11.SetColumnSpan(this.txtMessage4, 2);
            this.txtMessage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage4.Location = new System.Drawing.Point(0, 90);
            this.txtMessage4.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessage4.Name = "txtMessage4";
            this.txtMessage4.Size = new System.Drawing.Size(240, 22);
            this.txtMessage4.TabIndex = 288;
            this.txtMessage4.Text = "Message/Warning";
            // 
            // grpParam3
            // 
            this.grpParam3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParam3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.grpParam3.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance65.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.grpParam3.ContentAreaAppearance = appearance65;
            this.grpParam3.Controls.Add(this.tableLayoutPanel10);
            appearance66.FontData.BoldAsString = "True";
            appearance66.ForeColor = System.Drawing.Color.White;
            this.grpParam3.HeaderAppearance = appearance66;
            this.grpParam3.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpParam3.Location = new System.Drawing.Point(544, 12);
            this.grpParam3.Margin = new System.Windows.Forms.Padding(12);
            this.grpParam3.Name = "grpParam3";
            this.grpParam3.Size = new System.Drawing.Size(244, 139);
            this.grpParam3.TabIndex = 292;
            this.grpParam3.Text = "Param3 (%)";
            this.grpParam3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.txtMessage3, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.gaugeMaster2, 0, 1);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Location = new System.Drawing.Point(1, 27);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 3;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel10.Size = new System.Drawing.Size(242, 111);
            this.tableLayoutPanel10.TabIndex = 1;
            // 
            // txtMessage3
            // 
            appearance67.BackColor = System.Drawing.Color.Transparent;
            appearance67.FontData.BoldAsString = "True";
            appearance67.ForeColor = System.Drawing.Color.White;
            appearance67.TextHAlignAsString = "Center";
            appearance67.TextVAlignAsString = "Bottom";
            this.txtMessage3.Appearance = appearance67;
            this.txtMessage3.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel10.SetColumnSpan(this.txtMessage3, 2);
            this.txtMessage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage3.Location = new System.Drawing.Point(0, 89);
            this.txtMessage3.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessage3.Name = "txtMessage3";
            this.txtMessage3.Size = new System.Drawing.Size(242, 22);
            this.txtMessage3.TabIndex = 288;
            this.txtMessage3.Text = "Message/Warning";
            // 
            // gaugeMaster2
            // 
            this.gaugeMaster2.BackColor = System.Drawing.Color.Transparent;
            this.gaugeMaster2.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeMaster2.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeMaster2.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeMaster2.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeMaster2.BackFrame.BorderWidth = 2;
            this.gaugeMaster2.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeMaster2.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeMaster2.BackFrame.FrameWidth = 0F;
            this.gaugeMaster2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeMaster2.InternalBackgroundPaint = false;
            this.gaugeMaster2.Location = new System.Drawing.Point(0, 8);
            this.gaugeMaster2.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeMaster2.Name = "gaugeMaster2";
            numericIndicator4.BackColor = System.Drawing.Color.Transparent;
            numericIndicator4.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator4.BorderWidth = 0;
            numericIndicator4.DecimalColor = System.Drawing.Color.White;
            numericIndicator4.Decimals = 2;
            numericIndicator4.DigitColor = System.Drawing.Color.White;
            numericIndicator4.Digits = 5;
            numericIndicator4.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator4.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator4.Location.X = 0F;
            numericIndicator4.Location.Y = 0F;
            numericIndicator4.Name = "Oxygen";
            numericIndicator4.OffString = "---";
            numericIndicator4.OutOfRangeString = "---";
            numericIndicator4.Parent = "";
            numericIndicator4.ShowDecimalPoint = true;
            numericIndicator4.ShowLeadingZeros = false;
            numericIndicator4.Size.Height = 99F;
            numericIndicator4.Size.Width = 99F;
            numericIndicator4.Value = -1D;
            this.gaugeMaster2.NumericIndicators.Add(numericIndicator4);
            this.gaugeMaster2.RefreshRate = 5D;
            this.gaugeMaster2.Size = new System.Drawing.Size(242, 81);
            this.gaugeMaster2.TabIndex = 274;
            inputValue4.Name = "Default";
            this.gaugeMaster2.Values.Add(inputValue4);
            // 
            // grpParam2
            // 
            this.grpParam2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParam2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.grpParam2.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance68.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.grpParam2.ContentAreaAppearance = appearance68;
            this.grpParam2.Controls.Add(this.tableLayoutPanel9);
            appearance69.FontData.BoldAsString = "True";
            appearance69.ForeColor = System.Drawing.Color.White;
            this.grpParam2.HeaderAppearance = appearance69;
            this.grpParam2.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpParam2.Location = new System.Drawing.Point(278, 12);
            this.grpParam2.Margin = new System.Windows.Forms.Padding(12);
            this.grpParam2.Name = "grpParam2";
            this.grpParam2.Size = new System.Drawing.Size(242, 139);
            this.grpParam2.TabIndex = 291;
            this.grpParam2.Text = "Param2 (%)";
            this.grpParam2.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.ultraLabel13, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.txtMessage2, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.gaugeMaster1, 0, 1);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Location = new System.Drawing.Point(1, 27);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 3;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel9.Size = new System.Drawing.Size(240, 111);
            this.tableLayoutPanel9.TabIndex = 1;
            // 
            // ultraLabel13
            // 
            this.ultraLabel13.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            appearance70.ForeColor = System.Drawing.Color.Black;
            appearance70.TextHAlignAsString = "Center";
            appearance70.TextVAlignAsString = "Bottom";
            this.ultraLabel13.Appearance = appearance70;
            this.ultraLabel13.AutoSize = true;
            this.ultraLabel13.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel9.SetColumnSpan(this.ultraLabel13, 2);
            this.ultraLabel13.Location = new System.Drawing.Point(52, 6);
            this.ultraLabel13.Margin = new System.Windows.Forms.Padding(6);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(135, 1);
            this.ultraLabel13.TabIndex = 289;
            this.ultraLabel13.Text = "Message/Warning";
            // 
            // txtMessage2
            // 
            appearance71.BackColor = System.Drawing.Color.Transparent;
            appearance71.FontData.BoldAsString = "True";
            appearance71.ForeColor = System.Drawing.Color.White;
            appearance71.TextHAlignAsString = "Center";
            appearance71.TextVAlignAsString = "Bottom";
            this.txtMessage2.Appearance = appearance71;
            this.txtMessage2.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel9.SetColumnSpan(this.txtMessage2, 2);
            this.txtMessage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage2.Location = new System.Drawing.Point(0, 89);
            this.txtMessage2.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessage2.Name = "txtMessage2";
            this.txtMessage2.Size = new System.Drawing.Size(240, 22);
            this.txtMessage2.TabIndex = 288;
            this.txtMessage2.Text = "Message/Warning";
            // 
            // gaugeMaster1
            // 
            this.gaugeMaster1.BackColor = System.Drawing.Color.Transparent;
            this.gaugeMaster1.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeMaster1.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeMaster1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeMaster1.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeMaster1.BackFrame.BorderWidth = 2;
            this.gaugeMaster1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeMaster1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeMaster1.BackFrame.FrameWidth = 0F;
            this.gaugeMaster1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeMaster1.InternalBackgroundPaint = false;
            this.gaugeMaster1.Location = new System.Drawing.Point(0, 8);
            this.gaugeMaster1.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeMaster1.Name = "gaugeMaster1";
            numericIndicator5.BackColor = System.Drawing.Color.Transparent;
            numericIndicator5.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator5.BorderWidth = 0;
            numericIndicator5.DecimalColor = System.Drawing.Color.White;
            numericIndicator5.Decimals = 2;
            numericIndicator5.DigitColor = System.Drawing.Color.White;
            numericIndicator5.Digits = 5;
            numericIndicator5.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator5.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator5.Location.X = 0F;
            numericIndicator5.Location.Y = 0F;
            numericIndicator5.Name = "Oxygen";
            numericIndicator5.OffString = "---";
            numericIndicator5.OutOfRangeString = "---";
            numericIndicator5.Parent = "";
            numericIndicator5.ShowDecimalPoint = true;
            numericIndicator5.ShowLeadingZeros = false;
            numericIndicator5.Size.Height = 99F;
            numericIndicator5.Size.Width = 99F;
            numericIndicator5.Value = -1D;
            this.gaugeMaster1.NumericIndicators.Add(numericIndicator5);
            this.gaugeMaster1.RefreshRate = 5D;
            this.gaugeMaster1.Size = new System.Drawing.Size(240, 81);
            this.gaugeMaster1.TabIndex = 274;
            inputValue5.Name = "Default";
            this.gaugeMaster1.Values.Add(inputValue5);
            // 
            // grpParam1
            // 
            this.grpParam1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpParam1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            this.grpParam1.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Near;
            appearance72.BackColor = System.Drawing.Color.FromArgb(45, 45, 45);
            this.grpParam1.ContentAreaAppearance = appearance72;
            this.grpParam1.Controls.Add(this.tableLayoutPanel7);
            appearance73.FontData.BoldAsString = "True";
            appearance73.ForeColor = System.Drawing.Color.White;
            this.grpParam1.HeaderAppearance = appearance73;
            this.grpParam1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
            this.grpParam1.Location = new System.Drawing.Point(12, 12);
            this.grpParam1.Margin = new System.Windows.Forms.Padding(12);
            this.grpParam1.Name = "grpParam1";
            this.grpParam1.Size = new System.Drawing.Size(242, 139);
            this.grpParam1.TabIndex = 290;
            this.grpParam1.Text = "Param1 (%)";
            this.grpParam1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2000;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.txtMessage1, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.gaugeMaster0, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(1, 27);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 3;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(240, 111);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // txtMessage1
            // 
            appearance74.BackColor = System.Drawing.Color.Transparent;
            appearance74.FontData.BoldAsString = "True";
            appearance74.ForeColor = System.Drawing.Color.White;
            appearance74.TextHAlignAsString = "Center";
            appearance74.TextVAlignAsString = "Bottom";
            this.txtMessage1.Appearance = appearance74;
            this.txtMessage1.BackColorInternal = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.SetColumnSpan(this.txtMessage1, 2);
            this.txtMessage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage1.Location = new System.Drawing.Point(0, 89);
            this.txtMessage1.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessage1.Name = "txtMessage1";
            this.txtMessage1.Size = new System.Drawing.Size(240, 22);
            this.txtMessage1.TabIndex = 288;
            this.txtMessage1.Text = "Message/Warning";
            // 
            // gaugeMaster0
            // 
            this.gaugeMaster0.BackColor = System.Drawing.Color.Transparent;
            this.gaugeMaster0.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.gaugeMaster0.BackFrame.BackGradientEndColor = System.Drawing.Color.Black;
            this.gaugeMaster0.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            this.gaugeMaster0.BackFrame.BorderColor = System.Drawing.Color.White;
            this.gaugeMaster0.BackFrame.BorderWidth = 2;
            this.gaugeMaster0.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.RoundedRectangular;
            this.gaugeMaster0.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.gaugeMaster0.BackFrame.FrameWidth = 0F;
            this.gaugeMaster0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gaugeMaster0.InternalBackgroundPaint = false;
            this.gaugeMaster0.Location = new System.Drawing.Point(0, 8);
            this.gaugeMaster0.Margin = new System.Windows.Forms.Padding(0);
            this.gaugeMaster0.Name = "gaugeMaster0";
            numericIndicator6.BackColor = System.Drawing.Color.Transparent;
            numericIndicator6.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            numericIndicator6.BorderWidth = 0;
            numericIndicator6.DecimalColor = System.Drawing.Color.White;
            numericIndicator6.Decimals = 2;
            numericIndicator6.DigitColor = System.Drawing.Color.White;
            numericIndicator6.Digits = 5;
            numericIndicator6.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator6.LedDimColor = System.Drawing.Color.Empty;
            numericIndicator6.Location.X = 0F;
            numericIndicator6.Location.Y = 0F;
            numericIndicator6.Name = "Oxygen";
            numericIndicator6.OffString = "---";
            numericIndicator6.OutOfRangeString = "---";
            numericIndicator6.Parent = "";
            numericIndicator6.ShowDecimalPoint = true;
            numericIndicator6.ShowLeadingZeros = false;
            numericIndicator6.Size.Height = 99F;
            numericIndicator6.Size.Width = 99F;
            numericIndicator6.Value = -1D;
            this.gaugeMaster0.NumericIndicators.Add(numericIndicator6);
            this.gaugeMaster0.RefreshRate = 5D;
            this.gaugeMaster0.Size = new System.Drawing.Size(240, 81);
            this.gaugeMaster0.TabIndex = 274;
            inputValue6.Name = "Default";
            this.gaugeMaster0.Values.Add(inputValue6);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            this.saveFileDialog1.Filter = "Calibration Files (*.csv)|*.csv";
            this.saveFileDialog1.Title = "Save Calibration File...";
            // 
            // frmMasterGauge
            // 
            this.AcceptButton = this.butSave1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ClientSize = new System.Drawing.Size(800, 650);
            this.Controls.Add(this.tableMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmMasterGauge";
            this.Text = "Gauges";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDevice_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMaster_FormClosed);
            this.Load += new System.EventHandler(this.frmMasterGauge_Load);
            this.Shown += new System.EventHandler(this.frmMasterGauge_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMaster_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpInfo)).EndInit();
            this.grpInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboAna3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAna2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboAna1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA1S4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA2S4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConcA3S4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboRef)).EndInit();
            this.tableGaugeMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpParam6)).EndInit();
            this.grpParam6.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam5)).EndInit();
            this.grpParam5.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam4)).EndInit();
            this.grpParam4.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam3)).EndInit();
            this.grpParam3.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam2)).EndInit();
            this.grpParam2.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParam1)).EndInit();
            this.grpParam1.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gaugeMaster0)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
