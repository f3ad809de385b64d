using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using DravoTec.WinForms;
using System.Collections;
using System.Resources;

namespace NeoFoxViewer
{
    public partial class frmMaster : Form
	{
        #region Variable Declarations
        #region Controls

        private IContainer components;

        private Infragistics.Win.Misc.UltraButton ZoomPlusTrend;
        private Infragistics.Win.Misc.UltraButton ZoomMinusTrend;
        public HScrollBar TimeScrollBar;
        private Infragistics.Win.Misc.UltraButton ZoomAllLever;
        private Infragistics.Win.Misc.UltraButton butClearData;
        public Chart chartTREND;
        private Infragistics.Win.Misc.UltraButton butStart;
        private Infragistics.Win.Misc.UltraButton butStop;
        public Infragistics.Win.Misc.UltraGroupBox labelLogging;
        public Infragistics.Win.Misc.UltraButton butStartLog;
        private Infragistics.Win.Misc.UltraButton ultraButtonDataLogging;
        private Timer FastTimer;
        private Timer SlowTimer;
        public Infragistics.Win.Misc.UltraGroupBox grpMathChan;
        private Infragistics.Win.Misc.UltraButton butMathSetup;
        private Infragistics.Win.Misc.UltraButton butSelriDexCalibrate;
        private Infragistics.Win.Misc.UltraButton butSelriDexGA5G;
        #endregion
        #region Delegates

        #endregion
        #region Data

        public DataChartSupportClass ChartSupport;
        public ArrayList strFileMathNameList;
        public DataChart DevChartTrend;
        private frmMain formParent;
        private DataLoggingSingleDevice _dataloggingSingleDevice;
        public MathChannelClass[] mathExecute = null;
        private double[] mathParams = null;
        public bool bRebuild = false;

        private static Globals.MathChannelSetup[] MathSetupTempCopy = null;

        private bool InFastTimerTick = false; //for multi-threading issue
        private bool InSlowTimerTick = false; //for multi-threading issue
        #endregion
        #endregion
        #region Methods
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaster));
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            DravoTec.WinForms.Adornments.SolidBackground solidBackground1 = new DravoTec.WinForms.Adornments.SolidBackground();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            this.ZoomPlusTrend = new Infragistics.Win.Misc.UltraButton();
            this.ZoomMinusTrend = new Infragistics.Win.Misc.UltraButton();
            this.TimeScrollBar = new System.Windows.Forms.HScrollBar();
            this.ZoomAllLever = new Infragistics.Win.Misc.UltraButton();
            this.butClearData = new Infragistics.Win.Misc.UltraButton();
            this.chartTREND = new DravoTec.WinForms.Chart();
            this.butStart = new Infragistics.Win.Misc.UltraButton();
            this.butStop = new Infragistics.Win.Misc.UltraButton();
            this.labelLogging = new Infragistics.Win.Misc.UltraGroupBox();
            this.butStartLog = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonDataLogging = new Infragistics.Win.Misc.UltraButton();
            this.FastTimer = new System.Windows.Forms.Timer(this.components);
            this.SlowTimer = new System.Windows.Forms.Timer(this.components);
            this.grpMathChan = new Infragistics.Win.Misc.UltraGroupBox();
            this.butMathSetup = new Infragistics.Win.Misc.UltraButton();
            this.butSelriDexCalibrate = new Infragistics.Win.Misc.UltraButton();
            this.butSelriDexGA5G = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.chartTREND)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelLogging)).BeginInit();
            this.labelLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMathChan)).BeginInit();
            this.grpMathChan.SuspendLayout();
            this.SuspendLayout();
            // 
            // ZoomPlusTrend
            // 
            this.ZoomPlusTrend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance3.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.ZoomPlusTrend.Appearance = appearance3;
            this.ZoomPlusTrend.BackColorInternal = System.Drawing.Color.WhiteSmoke;
            this.ZoomPlusTrend.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance15.BorderColor = System.Drawing.Color.Goldenrod;
            appearance15.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.ZoomPlusTrend.HotTrackAppearance = appearance15;
            this.ZoomPlusTrend.ImageSize = new System.Drawing.Size(16, 15);
            this.ZoomPlusTrend.Location = new System.Drawing.Point(43, 449);
            this.ZoomPlusTrend.Name = "ZoomPlusTrend";
            appearance16.BorderColor = System.Drawing.Color.Orange;
            appearance16.BorderColor2 = System.Drawing.Color.Orange;
            this.ZoomPlusTrend.PressedAppearance = appearance16;
            this.ZoomPlusTrend.ShowFocusRect = false;
            this.ZoomPlusTrend.ShowOutline = false;
            this.ZoomPlusTrend.Size = new System.Drawing.Size(24, 24);
            this.ZoomPlusTrend.TabIndex = 277;
            this.ZoomPlusTrend.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ZoomPlusTrend.Click += new System.EventHandler(this.ZoomPlusTrend_Click);
            // 
            // ZoomMinusTrend
            // 
            this.ZoomMinusTrend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance8.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance8.ForeColor = System.Drawing.Color.White;
            appearance8.Image = ((object)(resources.GetObject("appearance4.Image")));
            appearance8.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance8.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.ZoomMinusTrend.Appearance = appearance8;
            this.ZoomMinusTrend.BackColorInternal = System.Drawing.Color.WhiteSmoke;
            this.ZoomMinusTrend.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance9.BorderColor = System.Drawing.Color.Goldenrod;
            appearance9.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.ZoomMinusTrend.HotTrackAppearance = appearance9;
            this.ZoomMinusTrend.ImageSize = new System.Drawing.Size(16, 15);
            this.ZoomMinusTrend.Location = new System.Drawing.Point(19, 449);
            this.ZoomMinusTrend.Name = "ZoomMinusTrend";
            appearance1.BorderColor = System.Drawing.Color.Orange;
            appearance1.BorderColor2 = System.Drawing.Color.Orange;
            this.ZoomMinusTrend.PressedAppearance = appearance1;
            this.ZoomMinusTrend.ShowFocusRect = false;
            this.ZoomMinusTrend.ShowOutline = false;
            this.ZoomMinusTrend.Size = new System.Drawing.Size(24, 24);
            this.ZoomMinusTrend.TabIndex = 276;
            this.ZoomMinusTrend.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ZoomMinusTrend.Click += new System.EventHandler(this.ZoomMinusTrend_Click);
            // 
            // TimeScrollBar
            // 
            this.TimeScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeScrollBar.Location = new System.Drawing.Point(91, 449);
            this.TimeScrollBar.Name = "TimeScrollBar";
            this.TimeScrollBar.Size = new System.Drawing.Size(731, 24);
            this.TimeScrollBar.TabIndex = 275;
            this.TimeScrollBar.ValueChanged += new System.EventHandler(this.TimeScrollBar_ValueChanged);
            // 
            // ZoomAllLever
            // 
            this.ZoomAllLever.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance39.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance39.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance39.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance39.ForeColor = System.Drawing.Color.White;
            appearance39.Image = ((object)(resources.GetObject("appearance7.Image")));
            appearance39.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance39.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.ZoomAllLever.Appearance = appearance39;
            this.ZoomAllLever.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance40.BorderColor = System.Drawing.Color.Goldenrod;
            appearance40.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.ZoomAllLever.HotTrackAppearance = appearance40;
            this.ZoomAllLever.ImageSize = new System.Drawing.Size(16, 15);
            this.ZoomAllLever.Location = new System.Drawing.Point(67, 449);
            this.ZoomAllLever.Name = "ZoomAllLever";
            appearance12.BorderColor = System.Drawing.Color.Orange;
            appearance12.BorderColor2 = System.Drawing.Color.Orange;
            this.ZoomAllLever.PressedAppearance = appearance12;
            this.ZoomAllLever.ShowFocusRect = false;
            this.ZoomAllLever.ShowOutline = false;
            this.ZoomAllLever.Size = new System.Drawing.Size(24, 24);
            this.ZoomAllLever.TabIndex = 278;
            this.ZoomAllLever.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ZoomAllLever.Click += new System.EventHandler(this.ZoomAllTrend_Click);
            // 
            // butClearData
            // 
            appearance37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance37.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance37.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance37.FontData.BoldAsString = "True";
            appearance37.ForeColor = System.Drawing.Color.White;
            appearance37.Image = ((object)(resources.GetObject("appearance10.Image")));
            appearance37.TextHAlignAsString = "Center";
            this.butClearData.Appearance = appearance37;
            this.butClearData.BackColorInternal = System.Drawing.Color.Transparent;
            this.butClearData.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance38.BorderColor = System.Drawing.Color.Goldenrod;
            appearance38.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butClearData.HotTrackAppearance = appearance38;
            this.butClearData.ImageSize = new System.Drawing.Size(32, 32);
            this.butClearData.Location = new System.Drawing.Point(113, 11);
            this.butClearData.Name = "butClearData";
            appearance2.BorderColor = System.Drawing.Color.Orange;
            appearance2.BorderColor2 = System.Drawing.Color.Orange;
            this.butClearData.PressedAppearance = appearance2;
            this.butClearData.ShowFocusRect = false;
            this.butClearData.ShowOutline = false;
            this.butClearData.Size = new System.Drawing.Size(96, 48);
            this.butClearData.TabIndex = 279;
            this.butClearData.Text = "Clear All Data";
            this.butClearData.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butClearData.Click += new System.EventHandler(this.butClearData_Click);
            // 
            // chartTREND
            // 
            this.chartTREND.AllSeries.MarkerShape = DravoTec.WinForms.MarkerShape.None;
            this.chartTREND.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.chartTREND.AxisX.Title.Text = "";
            this.chartTREND.AxisY.Grids.Interlaced = true;
            this.chartTREND.AxisY.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(77)))), ((int)(((byte)(77)))));
            this.chartTREND.AxisY.TextColor = System.Drawing.Color.White;
            this.chartTREND.AxisY.Title.Text = "";
            this.chartTREND.AxisY2.Grids.InterlacedColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartTREND.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            solidBackground1.AssemblyName = "DravoTec.WinForms.Adornments";
            solidBackground1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.chartTREND.Background = solidBackground1;
            this.chartTREND.Border = new DravoTec.WinForms.Adornments.SimpleBorder(DravoTec.WinForms.Adornments.SimpleBorderType.ThinLine, System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45))))));
            this.chartTREND.ForeColor = System.Drawing.Color.White;
            this.chartTREND.LegendBox.Border = DravoTec.WinForms.DockBorder.None;
            this.chartTREND.LegendBox.ContentLayout = DravoTec.WinForms.ContentLayout.Near;
            this.chartTREND.LegendBox.PlotAreaOnly = false;
            this.chartTREND.Location = new System.Drawing.Point(11, 65);
            this.chartTREND.MainPane.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chartTREND.Name = "chartTREND";
            this.chartTREND.Palette = "DravoTec6.EarthTones";
            this.chartTREND.PlotAreaColor = System.Drawing.Color.Transparent;
            this.chartTREND.PlotAreaMargin.Top = 8;
            this.chartTREND.RandomData.Series = 1;
            this.chartTREND.Size = new System.Drawing.Size(842, 383);
            this.chartTREND.TabIndex = 272;
            // 
            // butStart
            // 
            this.butStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance17.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance17.FontData.BoldAsString = "True";
            appearance17.ForeColor = System.Drawing.Color.White;
            appearance17.Image = ((object)(resources.GetObject("appearance13.Image")));
            appearance17.TextHAlignAsString = "Center";
            this.butStart.Appearance = appearance17;
            this.butStart.BackColorInternal = System.Drawing.Color.Transparent;
            this.butStart.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance18.BorderColor = System.Drawing.Color.Goldenrod;
            appearance18.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butStart.HotTrackAppearance = appearance18;
            this.butStart.ImageSize = new System.Drawing.Size(32, 32);
            this.butStart.Location = new System.Drawing.Point(11, 11);
            this.butStart.Name = "butStart";
            appearance19.BorderColor = System.Drawing.Color.Orange;
            appearance19.BorderColor2 = System.Drawing.Color.Orange;
            this.butStart.PressedAppearance = appearance19;
            this.butStart.ShowFocusRect = false;
            this.butStart.ShowOutline = false;
            this.butStart.Size = new System.Drawing.Size(96, 48);
            this.butStart.TabIndex = 273;
            this.butStart.Text = "Start";
            this.butStart.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butStart.Click += new System.EventHandler(this.butStart_Click);
            // 
            // butStop
            // 
            this.butStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance28.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance28.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance28.FontData.BoldAsString = "True";
            appearance28.ForeColor = System.Drawing.Color.White;
            appearance28.Image = ((object)(resources.GetObject("appearance16.Image")));
            appearance28.TextHAlignAsString = "Center";
            this.butStop.Appearance = appearance28;
            this.butStop.BackColorInternal = System.Drawing.Color.Transparent;
            this.butStop.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance29.BorderColor = System.Drawing.Color.Goldenrod;
            appearance29.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butStop.HotTrackAppearance = appearance29;
            this.butStop.ImageSize = new System.Drawing.Size(32, 32);
            this.butStop.Location = new System.Drawing.Point(11, 11);
            this.butStop.Name = "butStop";
            appearance30.BorderColor = System.Drawing.Color.Orange;
            appearance30.BorderColor2 = System.Drawing.Color.Orange;
            this.butStop.PressedAppearance = appearance30;
            this.butStop.ShowFocusRect = false;
            this.butStop.ShowOutline = false;
            this.butStop.Size = new System.Drawing.Size(96, 48);
            this.butStop.TabIndex = 274;
            this.butStop.Text = "Stop";
            this.butStop.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butStop.Visible = false;
            this.butStop.Click += new System.EventHandler(this.butStop_Click);
            // 
            // labelLogging
            // 
            this.labelLogging.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.BoxRaised;
            appearance31.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelLogging.ContentAreaAppearance = appearance31;
            this.labelLogging.Controls.Add(this.butStartLog);
            this.labelLogging.Controls.Add(this.ultraButtonDataLogging);
            this.labelLogging.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance32.ForeColor = System.Drawing.Color.White;
            this.labelLogging.HeaderAppearance = appearance32;
            this.labelLogging.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.labelLogging.Location = new System.Drawing.Point(220, 11);
            this.labelLogging.Margin = new System.Windows.Forms.Padding(0);
            this.labelLogging.Name = "labelLogging";
            this.labelLogging.Size = new System.Drawing.Size(177, 49);
            this.labelLogging.TabIndex = 280;
            this.labelLogging.Text = "Data Logging";
            this.labelLogging.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.ThemedToolbar;
            // 
            // butStartLog
            // 
            appearance36.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance36.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance36.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance36.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance36.ForeColor = System.Drawing.Color.White;
            appearance36.ForeColorDisabled = System.Drawing.Color.Gray;
            this.butStartLog.Appearance = appearance36;
            this.butStartLog.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            this.butStartLog.Enabled = false;
            this.butStartLog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance23.BorderColor = System.Drawing.Color.Goldenrod;
            appearance23.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butStartLog.HotTrackAppearance = appearance23;
            this.butStartLog.Location = new System.Drawing.Point(92, 23);
            this.butStartLog.Name = "butStartLog";
            appearance24.BorderColor = System.Drawing.Color.Orange;
            appearance24.BorderColor2 = System.Drawing.Color.Orange;
            this.butStartLog.PressedAppearance = appearance24;
            this.butStartLog.ShowFocusRect = false;
            this.butStartLog.ShowOutline = false;
            this.butStartLog.Size = new System.Drawing.Size(74, 22);
            this.butStartLog.TabIndex = 222;
            this.butStartLog.Text = "Start";
            this.butStartLog.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butStartLog.Click += new System.EventHandler(this.butStartLog_Click);
            // 
            // ultraButtonDataLogging
            // 
            appearance33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance33.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance33.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance33.ForeColor = System.Drawing.Color.White;
            this.ultraButtonDataLogging.Appearance = appearance33;
            this.ultraButtonDataLogging.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            this.ultraButtonDataLogging.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance34.BorderColor = System.Drawing.Color.Goldenrod;
            appearance34.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.ultraButtonDataLogging.HotTrackAppearance = appearance34;
            this.ultraButtonDataLogging.Location = new System.Drawing.Point(7, 23);
            this.ultraButtonDataLogging.Name = "ultraButtonDataLogging";
            appearance35.BorderColor = System.Drawing.Color.Orange;
            appearance35.BorderColor2 = System.Drawing.Color.Orange;
            this.ultraButtonDataLogging.PressedAppearance = appearance35;
            this.ultraButtonDataLogging.ShowFocusRect = false;
            this.ultraButtonDataLogging.ShowOutline = false;
            this.ultraButtonDataLogging.Size = new System.Drawing.Size(74, 22);
            this.ultraButtonDataLogging.TabIndex = 221;
            this.ultraButtonDataLogging.Text = "Setup...";
            this.ultraButtonDataLogging.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonDataLogging.Click += new System.EventHandler(this.ultraButtonDataLogging_Click);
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
            // grpMathChan
            // 
            this.grpMathChan.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.BoxRaised;
            appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpMathChan.ContentAreaAppearance = appearance22;
            this.grpMathChan.Controls.Add(this.butMathSetup);
            this.grpMathChan.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance25.ForeColor = System.Drawing.Color.White;
            this.grpMathChan.HeaderAppearance = appearance25;
            this.grpMathChan.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopLeft;
            this.grpMathChan.Location = new System.Drawing.Point(406, 11);
            this.grpMathChan.Margin = new System.Windows.Forms.Padding(0);
            this.grpMathChan.Name = "grpMathChan";
            this.grpMathChan.Size = new System.Drawing.Size(106, 49);
            this.grpMathChan.TabIndex = 281;
            this.grpMathChan.Text = "Math Channels";
            this.grpMathChan.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.ThemedToolbar;
            // 
            // butMathSetup
            // 
            appearance26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance26.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance26.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            appearance26.ForeColor = System.Drawing.Color.White;
            this.butMathSetup.Appearance = appearance26;
            this.butMathSetup.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            this.butMathSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            appearance27.BorderColor = System.Drawing.Color.Goldenrod;
            appearance27.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butMathSetup.HotTrackAppearance = appearance27;
            this.butMathSetup.Location = new System.Drawing.Point(16, 23);
            this.butMathSetup.Name = "butMathSetup";
            appearance20.BorderColor = System.Drawing.Color.Orange;
            appearance20.BorderColor2 = System.Drawing.Color.Orange;
            this.butMathSetup.PressedAppearance = appearance20;
            this.butMathSetup.ShowFocusRect = false;
            this.butMathSetup.ShowOutline = false;
            this.butMathSetup.Size = new System.Drawing.Size(74, 21);
            this.butMathSetup.TabIndex = 221;
            this.butMathSetup.Text = "Setup...";
            this.butMathSetup.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butMathSetup.Click += new System.EventHandler(this.butMathSetup_Click);
            // 
            // butSelriDexCalibrate
            // 
            appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance13.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance13.FontData.BoldAsString = "True";
            appearance13.ForeColor = System.Drawing.Color.White;
            appearance13.Image = ((object)(resources.GetObject("appearance32.Image")));
            appearance13.TextHAlignAsString = "Center";
            this.butSelriDexCalibrate.Appearance = appearance13;
            this.butSelriDexCalibrate.BackColorInternal = System.Drawing.Color.Transparent;
            this.butSelriDexCalibrate.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance14.BorderColor = System.Drawing.Color.Goldenrod;
            appearance14.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSelriDexCalibrate.HotTrackAppearance = appearance14;
            this.butSelriDexCalibrate.ImageSize = new System.Drawing.Size(32, 32);
            this.butSelriDexCalibrate.Location = new System.Drawing.Point(521, 11);
            this.butSelriDexCalibrate.Name = "butSelriDexCalibrate";
            appearance5.BorderColor = System.Drawing.Color.Orange;
            appearance5.BorderColor2 = System.Drawing.Color.Orange;
            this.butSelriDexCalibrate.PressedAppearance = appearance5;
            this.butSelriDexCalibrate.ShowFocusRect = false;
            this.butSelriDexCalibrate.ShowOutline = false;
            this.butSelriDexCalibrate.Size = new System.Drawing.Size(117, 48);
            this.butSelriDexCalibrate.TabIndex = 282;
            this.butSelriDexCalibrate.Text = "Analyte Calibration";
            this.butSelriDexCalibrate.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSelriDexCalibrate.Visible = false;
            this.butSelriDexCalibrate.Click += new System.EventHandler(this.butSelriDexCalibrate_Click);
            // 
            // butSelriDexGA5G
            // 
            appearance10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            appearance10.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            appearance10.FontData.BoldAsString = "True";
            appearance10.ForeColor = System.Drawing.Color.White;
            appearance10.Image = ((object)(resources.GetObject("appearance35.Image")));
            appearance10.TextHAlignAsString = "Center";
            this.butSelriDexGA5G.Appearance = appearance10;
            this.butSelriDexGA5G.BackColorInternal = System.Drawing.Color.Transparent;
            this.butSelriDexGA5G.ButtonStyle = Infragistics.Win.UIElementButtonStyle.RoundedButton;
            appearance11.BorderColor = System.Drawing.Color.Goldenrod;
            appearance11.BorderColor2 = System.Drawing.Color.Goldenrod;
            this.butSelriDexGA5G.HotTrackAppearance = appearance11;
            this.butSelriDexGA5G.ImageSize = new System.Drawing.Size(28, 28);
            this.butSelriDexGA5G.Location = new System.Drawing.Point(644, 11);
            this.butSelriDexGA5G.Name = "butSelriDexGA5G";
            appearance21.BorderColor = System.Drawing.Color.Orange;
            appearance21.BorderColor2 = System.Drawing.Color.Orange;
            this.butSelriDexGA5G.PressedAppearance = appearance21;
            this.butSelriDexGA5G.ShowFocusRect = false;
            this.butSelriDexGA5G.ShowOutline = false;
            this.butSelriDexGA5G.Size = new System.Drawing.Size(116, 48);
            this.butSelriDexGA5G.TabIndex = 283;
            this.butSelriDexGA5G.Text = "MOSA Calibration";
            this.butSelriDexGA5G.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.butSelriDexGA5G.Visible = false;
            this.butSelriDexGA5G.Click += new System.EventHandler(this.butSelriDexGA5G_Click);
            // 
            // frmMaster
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(865, 518);
            this.Controls.Add(this.butSelriDexGA5G);
            this.Controls.Add(this.butSelriDexCalibrate);
            this.Controls.Add(this.grpMathChan);
            this.Controls.Add(this.labelLogging);
            this.Controls.Add(this.ZoomPlusTrend);
            this.Controls.Add(this.ZoomMinusTrend);
            this.Controls.Add(this.TimeScrollBar);
            this.Controls.Add(this.ZoomAllLever);
            this.Controls.Add(this.butClearData);
            this.Controls.Add(this.chartTREND);
            this.Controls.Add(this.butStart);
            this.Controls.Add(this.butStop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmMaster";
            this.Text = "Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDevice_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMaster_FormClosed);
            this.Load += new System.EventHandler(this.frmMaster_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMaster_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.chartTREND)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelLogging)).EndInit();
            this.labelLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMathChan)).EndInit();
            this.grpMathChan.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        public frmMaster(frmMain frmParent, bool bForFileViewing,
                        ArrayList strDeviceNameList, ArrayList strMathNameList)
        {
            InitializeComponent();
            this.MdiParent = frmMain.formMain;
            formParent = frmParent;
            
            strFileMathNameList = strMathNameList;

            DeviceInterface DevInterface = new DeviceInterface(false, bForFileViewing, strDeviceNameList);
            ChartSupport = new DataChartSupportClass(this, DevInterface, TimeScrollBar, ZoomAllLever, ZoomPlusTrend, ZoomMinusTrend,
                                                new DataChartSupportClass.delCompleteSetupNewDisplay(FinalizeSetupNewDataDisplay));
            SetButtonVisibility();
        }
        public void SetButtonVisibility()
        {
            if (butSelriDexCalibrate.Visible != frmMain.bIsVisibleAllMenu)
                butSelriDexCalibrate.Visible = frmMain.bIsVisibleAllMenu;
            if (butSelriDexGA5G.Visible != frmMain.bIsVisibleAllMenu)
                butSelriDexGA5G.Visible = frmMain.bIsVisibleAllMenu;
            grpMathChan.Visible = false; // Until we enable the math channel Setup.
            butSelriDexCalibrate.Visible = false;
            butSelriDexGA5G.Visible = false;
        }
        public Globals.GraphSeriesSetup GetSeriesInPane(int nPaneID, Globals.DeviceGraphSetup ds)   //graph series in pane nPaneID
        {
            if (nPaneID < 0)
                return null;
            if (nPaneID >= ds.SeriesSetup.Length)
                return null;
            foreach (Globals.GraphSeriesSetup gs in ds.SeriesSetup)
            {
                if (gs.PaneID == nPaneID)
                    return gs;
            }
            return null;
        }
        public void frmMaster_KeyDown(object sender, KeyEventArgs e)
        {
            ChartSupport.KeyDown(sender, e);
        }
        public void SaveDeviceSetup()
        {
            try
            {
                string strSerial = "";
                if (ChartSupport.DevInterface.ForFileViewing)
                    strSerial = "MasterFileViewing";
                else
                    strSerial = "Master-Graph";

                if (strSerial.Length <= 0)
                    return;
                frmDevice.SaveDeviceSetup(strSerial, null, DevChartTrend, null);
            }
            catch { }
        }
        private bool GetSeriesVisibility(Globals.GraphSeriesSetup[] gsArray, string strDeviceName, int DataType)
        {
            try
            {
                foreach (Globals.GraphSeriesSetup gs in gsArray)
                {
                    if (gs.DataType == DataType)
                        if (gs.DeviceName == strDeviceName)
                            return gs.Visibility;
                }
                return true;
            }
            catch
            {
            }
            return true;
        }
        private void BuildMainGraph()
        {
            Globals.GraphSeriesSetup[] gsArray = new Globals.GraphSeriesSetup[ChartSupport.DevInterface.NumDevices *
                                                                                ChartSupport.Setup.SetupTrend.NumPanes];
            int count = 0;
            for (int j = 0; j < ChartSupport.Setup.SetupTrend.NumPanes; j++)
            {
                Globals.GraphSeriesSetup gsTemp = GetSeriesInPane(j, ChartSupport.Setup.SetupTrend);
                if (gsTemp != null)
                {
                    for (int i = 0; i < ChartSupport.DevInterface.NumDevices; i++)
                    {
                        gsArray[count] = Globals.GraphSeriesSetup.CreateShallowCopy(gsTemp);
                        gsArray[count].DataIndex = (i * ChartSupport.DevInterface.TrendGraphInfo.Length) + gsArray[count].DataType;
                        gsArray[count].DeviceNum = i;
                        gsArray[count].DeviceName = (string)ChartSupport.DevInterface.strDeviceNames[i];
                        gsArray[count].Visibility = GetSeriesVisibility(ChartSupport.Setup.SetupTrend.SeriesSetup,
                                                                        gsArray[count].DeviceName, gsArray[count].DataType);
                        gsArray[count].SeriesID = count;
                        count++;
                    }
                }
            }
            ChartSupport.Setup.SetupTrend.NumSeries = count;
            for (int i = 0; i < ChartSupport.Setup.SetupTrend.NumSeries; i++)
            {
                if (i >= ChartSupport.Setup.SetupTrend.SeriesSetup.Length)
                    break;
                ChartSupport.Setup.SetupTrend.SeriesSetup[i] = gsArray[i];
            }
            ArrayList strMathList = new ArrayList();
            mathExecute = new MathChannelClass[ChartSupport.Setup.SetupTrend.MathSetup.Length];
            int iGraphType = 13;
            int counter = 0;
            foreach (Globals.MathChannelSetup mChannel in ChartSupport.Setup.SetupTrend.MathSetup)
            {
                string strMathChannelName = mChannel.strName;
                if ((mChannel.bValid) && (mChannel.bEnabled))
                {
                    if (mChannel.Param[0].DataType >= 0)
                        ChartSupport.DevInterface.TrendGraphInfo[iGraphType] = GraphParams.CreateShallowCopy(ChartSupport.DevInterface.TrendGraphInfo[mChannel.Param[0].DataType]);

                    GraphParams gTemp = ChartSupport.DevInterface.TrendGraphInfo[iGraphType];
                    gTemp.GraphType = iGraphType;
                    gTemp.GraphPerDevice = false;
                    gTemp.GraphEnabled = true;

                    if ((mChannel.strUnits != null) && (mChannel.strUnits.Trim().Length > 0))
                        gTemp.szUnits = " " + mChannel.strUnits.Trim();
                    if ((ChartSupport.DevInterface.ForFileViewing) && (strFileMathNameList != null) && (strFileMathNameList.Count > counter))//get math name from file being read
                    {
                        string strTemp = (string)strFileMathNameList[counter];
                        if (strTemp.Length > 0)
                            strMathChannelName = strTemp;
                    }
                    gTemp.szText = strMathChannelName;
                    gTemp.szLongText = strMathChannelName;
                    if (mathParams == null)
                        mathParams = new double[mChannel.Param.Length];
                    bool bValidInputs = true;
                    foreach (Globals.MatchChannelParamSetup p in mChannel.Param)
                    {
                        if ((p.strDeviceName.Length > 0) && (p.DataType >= 0))
                        {
                            p.DeviceNum = frmMain.DeviceListID.IndexOf(p.strDeviceName);//serial number need to match with datatype
                            if (p.DeviceNum < 0)
                                bValidInputs = false;
                        }
                    }
                    if (bValidInputs)
                    {
                        int count2 = iGraphType - 13;
                        mathExecute[count2] = new MathChannelClass(mChannel.strEquation);
                        if (!mathExecute[count2].bValid)
                            mathExecute[count2] = null;
                    }
                }
                strMathList.Add(strMathChannelName);   //if not displayed as well...
                iGraphType++;
                counter++;
            }
            ChartSupport.DevInterface.strMathNames = strMathList;

            DevChartTrend = new DataChart(ChartSupport, ref chartTREND, DeviceInterface.WaveformType.TREND, ref ChartSupport.DevInterface.TrendGraphInfo,
                                (int)(60 * ChartSupport.DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND)), 250,
                                false, true,
                                ChartSupport.DevInterface.strDeviceNames);
            if (DevChartTrend != null)
            {
                DevChartTrend.InitGraphSettings();
                DevChartTrend.InitCommonDisplay();
                chartTREND.DataGrid.ShowHeader = true;
                chartTREND.DataGrid.Visible = true;
                chartTREND.DataGrid.Dock = DravoTec.WinForms.DockArea.Bottom;
                chartTREND.DataGrid.HideXValues = true;
            }
            ChartSupport.DevInterface.RestoreSettings(frmMain.AppData.SaveData,
                                                            ChartSupport.Setup.SaveData);
        }
        private void frmMaster_Load(object sender, System.EventArgs e)
        {
            butSelriDexCalibrate.Visible = false;
            butSelriDexGA5G.Visible = false;
            string strSerialNumber = "Master-Graph";
            foreach (Globals.DeviceSetupClass d in frmMain.AppData.DeviceSetup)
            {
                if (d != null)
                    if (d.SerialNum.Length > 0)
                        if (d.SerialNum == strSerialNumber)
                        {
                            ChartSupport.Setup = d;
                            break;
                        }
            }
            if (ChartSupport.Setup == null)
            {
                ChartSupport.Setup = new Globals.DeviceSetupClass();
                frmMain.AppData.SetDefaults(ref ChartSupport.Setup);
                ChartSupport.Setup.SerialNum = strSerialNumber;
                // A live master's setup joins AppData as a device tab's does, so its math channels are kept.
                if (!ChartSupport.DevInterface.ForFileViewing)
                    frmDevice.JoinAppData(ChartSupport.Setup);
            }
            RestoreMasterSetupForRebuild();

            _dataloggingSingleDevice = new DataLoggingSingleDevice(ChartSupport, butStartLog, labelLogging);

            butStart.Enabled = true;
            butStop.Enabled = true;
            if (ChartSupport.DevInterface.strDeviceNames == null)
                return;
            if (ChartSupport.DevInterface.NumDevices == 0)
                return;
            this.BuildMainGraph();
            FastTimer.Enabled = true;
            SlowTimer.Enabled = true;
        }
        private void frmDevice_FormClosing(object sender, FormClosingEventArgs e)
        {
            _dataloggingSingleDevice.stopLogging();
            this.Pause(true);
            SlowTimer.Stop();
            FastTimer.Stop();
            _dataloggingSingleDevice.checkDataLogging();
            ChartSupport.DevPaused = true;
            ChartSupport.DevInterface.CloseDevice();
        }
        public bool FinalizeSetupNewDataDisplay(ref DataChart dChart, int StartPos, int DisplaySize, int MaxPos)
        {
            if (dChart.ChartWaveType == DeviceInterface.WaveformType.TREND)
            {
                if (!ChartSupport.DevPaused)
                    ChartSupport.Setup.MasterTimeSizeTrend = DisplaySize;
            }
            if (frmMain.IsFormVisible(this))
                UpdateAll();
            return true;
        }
        public void ClearDataArrays()
        {
            float[] dummy = null;
            ChartSupport.DevInterface.AddSensorData(DeviceInterface.WaveformType.TREND, ref dummy,
                                                    0, 0, true);
            if (DevChartTrend == null)
                return;
            DevChartTrend.StartPtr = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND,
                                                    ChartSupport.DevPaused);
            DevChartTrend.RealtimeDataPoints = 0;
        }
        public void Record(bool ClearDataFirst)
        {
            if (DevChartTrend == null)
                return;
            if (ClearDataFirst == true)
                ClearDataArrays();
            ChartSupport.DevPaused = false;
            ChartSupport.DevInterface.ActivateDevice();
            butStop.Visible = true;
            butStart.Visible = false;
            double iSize = ChartSupport.DevInterface.DeviceGetSensorDataRate(DeviceInterface.WaveformType.TREND) * 20.0;
            if (ChartSupport.Setup.MasterTimeSizeTrend > 0)
                iSize = ChartSupport.Setup.MasterTimeSizeTrend;
            ChartSupport.SetupTimeScroll(ref DevChartTrend, 0, (int)iSize - 1, (int)iSize, 0, true);
            DevChartTrend.NewGraphSizeDataPoints = (int)iSize;
            TimeScrollBar.Visible = false;
            ZoomAllLever.Visible = false;
            DevChartTrend.ChartTime.chart.Highlight.Enabled = false;
        }
        public void Pause(bool IsApplicationExiting)
        {
            ChartSupport.DevPaused = true;
            ChartSupport.DevInterface.DeactivateDevice(IsApplicationExiting);
            butStart.Visible = true;
            butStop.Visible = false;
            ChartSupport.SetupPauseScrollBars(ref DevChartTrend);
        }
        public void UpdateAll()
        {
            if (DevChartTrend == null)
                return;
            if (DevChartTrend.ChartTime != null)
                DevChartTrend.ChartTime.ForceUpdate = true;
        }
        private void butStop_Click(object sender, EventArgs e)
        {
            frmMain.formMain.SystemStop(true, false);
        }
        private void butStart_Click(object sender, EventArgs e)
        {
            frmMain.formMain.SystemStart();
        }
        private void butClearData_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to clear all data?", "Confirmation",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
                return;

            if (!ChartSupport.DevPaused)
                this.Record(true);
            else
                this.ClearDataArrays();
            this.UpdateAll();
        }
        private void ultraButtonDataLogging_Click(object sender, EventArgs e)
        {
            _dataloggingSingleDevice.displayControlPanel();
        }

        private void butStartLog_Click(object sender, EventArgs e)
        {
            _dataloggingSingleDevice.ToggleLogging();
        }
        private void TimeScrollBar_ValueChanged(object sender, EventArgs e)
        {
            ChartSupport.TimeScrollBar_ValueChanged(ref DevChartTrend, sender, e);
        }
        private void ZoomMinusTrend_Click(object sender, EventArgs e)
        {
            ChartSupport.ZoomMinusTrend_Click(ref DevChartTrend, sender, e);
        }
        private void ZoomPlusTrend_Click(object sender, EventArgs e)
        {
            ChartSupport.ZoomPlusTrend_Click(ref DevChartTrend, sender, e);
        }
        private void ZoomAllTrend_Click(object sender, EventArgs e)
        {
            ChartSupport.ZoomAllTrend_Click(ref DevChartTrend, sender, e);
        }
        private void frmMaster_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmMain.Masters.Remove(this);
            if (frmMain.formMaster == this)
                frmMain.formMaster = null;
        }
        public bool ReadFile(string strFile)
        {
            ChartSupport.DevInterface.ReadFile(strFile);

            if (DevChartTrend != null)
            {
                DevChartTrend.StartPtr = 0;
                DevChartTrend.DataCountRaw = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND, false);
            }
            Pause(false);
            return true;
        }
        public void ConvertToFileViewing()
        {
            this.Pause(false);
            ChartSupport.DevInterface.Stop();
            ChartSupport.DevInterface.ForFileViewing = true;
            string Title = "Master " + DateTime.Now.ToShortDateString() +
                            " " + DateTime.Now.ToShortTimeString();
            Title = Title.Replace('/', '-');
            Title = Title.Replace(':', '-');

            string Description = ChartSupport.DevInterface.GetDeviceDescription();
            if (Description != null)
                this.Text = " " + Description + " " + Title;
            else
                this.Text = " " + Title;
            Infragistics.Win.UltraWinTabbedMdi.MdiTab tempTab = formParent.tabManager.TabFromForm(this);
            if (tempTab != null)
            {
                tempTab.Settings.TabAppearance.Image = Image.FromStream(
                    this.GetType().Assembly.GetManifestResourceStream(
                        "NeoFoxViewer.Images.TabChart.png"));
                tempTab.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
                tempTab.Settings.CloseButtonVisibility =
                    Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility.Always;
                tempTab.Reposition(tempTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.First);
                if (tempTab.TabGroup.Tabs.Count > 0)
                    tempTab.TabGroup.Tabs[0].Activate();
            }
        }
        private bool DeviceMonitor()
        {
            if (ChartSupport.DevInterface == null)
                return false;
            if (ChartSupport.DevInterface.DataRatesHaveChanged)
            {
                ChartSupport.DevInterface.DataRatesHaveChanged = false;
                this.UpdateAll();
            }
            if (frmMain.formMain.CheckDeviceConnections())
                return false;
            if (!ChartSupport.DevPaused)
            {
                int count = 0;
                ArrayList frmArray = frmMain.formMain.GetDeviceFormList();
                for (int i = 0; i < frmArray.Count; i++)
                {
                    frmDevice f = (frmDevice)frmArray[i];
                    for (int j = 0; j < f.ChartSupport.DevInterface.NumTrends; j++)
                    {
                        ChartSupport.DevInterface.dTempTrend[count][0] = f.ChartSupport.DevInterface.dTempTrend[j][0];
                        count++;
                    }
                }
                int gType = 0;
                foreach (Globals.MathChannelSetup m in ChartSupport.Setup.SetupTrend.MathSetup)
                {
                    if ((m != null) && (mathExecute[gType] != null))
                    {
                        int count2 = 0;
                        foreach (Globals.MatchChannelParamSetup p in m.Param)
                        {
                            mathParams[count2] = 0;
                            if ((p.DeviceNum >= 0) && (p.DataType >= 0))
                            {
                                int iArrayPtr = (p.DeviceNum * ChartSupport.DevInterface.TrendListLength) + p.DataType;
                                mathParams[count2] = ChartSupport.DevInterface.dTempTrend[iArrayPtr][0];  //use the most recent value only- not averaging adc
                            }
                            count2++;
                        }
                        ChartSupport.DevInterface.dTempTrend[gType + 13][0] = (float)mathExecute[gType].Execute(mathParams[0], mathParams[1], mathParams[2], mathParams[3]);
                    }
                    gType++;
                }
                for (int p = 0; p < DeviceInterface.StorageDebugAcceleration; p++)
                    ChartSupport.DevInterface.AddSensorData(DeviceInterface.WaveformType.TREND, ref ChartSupport.DevInterface.dTempTrend, 1, false);
                {
                    if (!ChartSupport.DevPaused)
                    {
                        int newDataIndex = ChartSupport.DevInterface.DeviceGetCurrentDataPtr(DeviceInterface.WaveformType.TREND,
                                                                                                ChartSupport.DevPaused);
                        _dataloggingSingleDevice.writeSampleDataToLogFile(ChartSupport.DevInterface.dTempTrend, newDataIndex * 5, ChartSupport.DevInterface.TrendGraphInfo);
                    }
                }
            }
            return false;
        }
        private void FastTimer_Tick(object sender, EventArgs e)
        {
            // This stops the multithreading issue for the Fast Timer
            if (InFastTimerTick)
            {
                return;
            }
            try
            {
                InFastTimerTick = true;
                
                if (this.DeviceMonitor())
                {
                    this.DevChartTrend.AdjustRealtimePointer(ChartSupport.DevInterface.CheckIntervalWrite(DeviceInterface.WaveformType.TREND));

                }
                this.SetButtonVisibility();
                if (!frmMain.IsFormVisible(this))
                    return;
                if (DevChartTrend == null)
                    return;
                DevChartTrend.HandleWaveformDisplay();
            }
            finally
            {
                InFastTimerTick = false;
            }
        }
        private void SlowTimer_Tick(object sender, EventArgs e)
        {
            if (InSlowTimerTick)
            {
                return;
            }
            try
            {
                InSlowTimerTick = true;
                if (ChartSupport.DevInterface == null)
                    return;
                if (!ChartSupport.DevInterface.ForFileViewing)
                {
                    ChartSupport.DevInterface.SetDataRates();
                    _dataloggingSingleDevice.checkDataLogging();

                }
            }
            finally
            {
                InSlowTimerTick = false;
            }
        }
        private void SaveMasterSetupForRebuild()
        {
            MathSetupTempCopy = new Globals.MathChannelSetup[ChartSupport.Setup.SetupTrend.MathSetup.Length];
            for (int i = 0; i < ChartSupport.Setup.SetupTrend.MathSetup.Length; i++)
                MathSetupTempCopy[i] = Globals.MathChannelSetup.DeepClone(ChartSupport.Setup.SetupTrend.MathSetup[i]);
        }
        private void RestoreMasterSetupForRebuild()
        {
            if (MathSetupTempCopy == null)
                return;
            for (int i = 0; i < ChartSupport.Setup.SetupTrend.MathSetup.Length; i++)
                ChartSupport.Setup.SetupTrend.MathSetup[i] = MathSetupTempCopy[i];
            MathSetupTempCopy = null;
        }
        public void MathChanSetup()
        {
            if (ChartSupport.Setup.SetupTrend.MathSetup == null)
                return;
            if (ChartSupport.DevInterface.strDeviceNames == null)
                return;
            frmMathSetup dlg = new frmMathSetup(ChartSupport.Setup.SetupTrend.MathSetup,
                                                    ChartSupport.DevInterface.TrendGraphInfo);
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
                SaveNewMathChannelSetup();
        }
        private void butMathSetup_Click(object sender, EventArgs e)
        {
            MathChanSetup();
        }
        public void SaveNewMathChannelSetup()
        {
            this.SaveMasterSetupForRebuild();
            bRebuild = true;
        }
        private void butSelriDexCalibrate_Click(object sender, EventArgs e)
        {
            frmMain.formMain.EditSelriDexCalibration();
        }
        private void butSelriDexGA5G_Click(object sender, EventArgs e)
        {
            frmMain.formMain.SensorSelriDex();
        }
        #endregion
    }
}
