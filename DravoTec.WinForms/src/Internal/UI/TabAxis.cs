/*
 * Builds and runs a lazily built property-sheet tab that edits one chart axis: gridlines, tick
 * marks, interlaced color, scale limits, number format and label angle. Bind picks the chart and
 * axis first, and the controls are built the first time the tab becomes visible. FillData copies
 * axis values into the controls and into a working ValueFormat copy, m_Format. Format and
 * precision changes re-render the min, max and step text boxes through ReFormat. Refresh writes
 * everything back to the axis, including the parsed text boxes, and then repaints the chart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;

using DravoTec.WinForms;

namespace DravoTec.WinForms.Internal.UI
{
    /// <summary>
    /// Base for axis tabs: by default every hook does nothing and IsValid accepts. Refresh hides
    /// Control.Refresh with new, so a call made through a plain Control reference does not reach
    /// these overrides.
    /// </summary>
    internal class AxisPageBase : TabPage
    {
        public new virtual void Refresh()
        {
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual void Bind( object sender, IUIObject item, ControlFactory factory )
        {
        }
    }

	internal sealed class AxisSettingsPage : AxisPageBase
	{
		ResourceSet m_Resources;

		Chart m_Chart;
		IAmbient m_Ambient;
		Axis m_Axis;

		GroupBox m_grpGrid;
		Label m_lblTickmarks, m_lblGridColor, m_lblGridStyle, m_lblGridWeight;
		ComboBox m_cbTickmarks;
		CommandDropDown m_cbGridColor;
		ComboBox m_cbGridStyle, m_cbGridWeight;
        CheckBox m_checkGridlines, m_checkInterlaced;
        Label m_lblInterlacedColor;
        CommandDropDown m_cbInterlacedColor;
		
		GroupBox m_grpScale;
		Label m_lblStep, m_lblMin, m_lblMax, m_lblFormat, m_lblPrecision;
		TextBox m_textStep, m_textMin, m_textMax;
		NumericUpDown m_upPrecision;
		Label m_lblAngle;
        ComboBox m_cbFormat;
        CheckBox m_checkLog;
		
		GroupBox m_grpLabels;
		CheckBox m_check2Levels;
		ComboBox m_cbAngle;

        Brush m_SelectionBrush;
        Color m_GridColor;
        ValueFormat m_Format;

		public AxisSettingsPage( ResourceSet resources )
		{
            m_Resources = resources;
		}

		/// <summary>
		/// sender must be the Chart, or the cast throws. Any item that is not an Axis, including
		/// null, falls back to the chart's Y axis, and the tab title comes from the string table.
		/// </summary>
		public override void Bind( object sender, IUIObject item, ControlFactory factory )
		{
			m_Chart = (Chart)sender;
			m_Ambient = m_Chart;
			Axis axis = item as Axis;
			m_Axis = ( axis != null ) ? axis : m_Chart.AxisY;

			Text = m_Ambient.GetStringFromTable( m_Axis.YAxis ? "YAxis" : "XAxis" );
		}

		public override bool IsValid()
		{
			return true;
		}

		/// <summary>
		/// The Controls.Count == 0 guard builds the tab only once, on first show, so Bind must
		/// already have run by then.
		/// </summary>
		protected override void OnVisibleChanged( EventArgs ev )
		{
			if ( Visible && Controls.Count == 0 )
				InitTab();
			base.OnVisibleChanged( ev );
		}

        /// <summary>
        /// The selection brush is released with the handle, and DrawFill recreates it if the combo
        /// boxes are painted again later.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            if (m_SelectionBrush != null)
            {
                m_SelectionBrush.Dispose();
                m_SelectionBrush = null;
            }
        }
        
		private void InitTab()
		{
			ResourceLookup srm = new ResourceLookup( m_Resources, typeof( AxisSettingsPage ) );
            CommandCollection commands = m_Chart.Commands;

            if (m_SelectionBrush == null)
            {
                // The highlight color at alpha 64 gives a translucent selection fill for the
                // owner-drawn lists.
                m_SelectionBrush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B));
            }

			SuspendLayout();

			m_lblTickmarks = ControlFactory.CreateLabel(srm, "lbTickmark");
			m_lblGridColor = ControlFactory.CreateLabel(srm, "lbGridColor");
			m_lblGridStyle = ControlFactory.CreateLabel(srm, "lbGridStyle");
			m_lblGridWeight = ControlFactory.CreateLabel(srm, "lbGridWeight");
			m_cbTickmarks   = ControlFactory.CreateComboBox(srm, "cbTickmark");            
            // Both color editors start from the axis's current ARGB values.
            m_cbGridColor   = ControlFactory.CreateCommandEditor(srm, "cbGridColor", commands, 19, m_Axis.Grids.Major.Color.ToArgb());
			m_cbGridStyle   = ControlFactory.CreateComboBox(srm, "cbGridStyle");
			m_cbGridWeight  = ControlFactory.CreateComboBox(srm, "cbGridWeight");
			m_checkGridlines= ControlFactory.CreateCheckBox(srm, "checkGridlines");
            m_checkInterlaced = ControlFactory.CreateCheckBox(srm, "checkInterlaced");
            m_lblInterlacedColor = ControlFactory.CreateLabel(srm, "lbInterlacedColor");
            m_cbInterlacedColor = ControlFactory.CreateCommandEditor(srm, "cbInterlacedColor", commands, 19, m_Axis.Grids.InterlacedColor.ToArgb());
			
            m_grpGrid = ControlFactory.CreateGroupBox(srm, "groupGridlines", new Control[] {
				m_checkGridlines, m_lblTickmarks, m_cbTickmarks,
				m_lblGridColor, m_cbGridColor, m_lblGridStyle, m_cbGridStyle, m_lblGridWeight, m_cbGridWeight,
				m_checkInterlaced, m_lblInterlacedColor, m_cbInterlacedColor });
			
			m_lblStep = ControlFactory.CreateLabel(srm, "lbStep");
			m_lblMin = ControlFactory.CreateLabel(srm, "lbMin");
            m_lblMax = ControlFactory.CreateLabel(srm, "lbMax");
            m_lblFormat = ControlFactory.CreateLabel(srm, "lbFormat");
			m_lblPrecision = ControlFactory.CreateLabel(srm, "lbDecimals");
            m_textStep = ControlFactory.CreateTextBox(srm, "textStep");
            m_textMin = ControlFactory.CreateTextBox(srm, "textMin");
            m_textMax = ControlFactory.CreateTextBox(srm, "textMax");
            m_upPrecision = ControlFactory.CreateNumericUpDown(srm, "udDecimals");
			m_cbFormat = ControlFactory.CreateComboBox(srm, "cbFormat");
			m_checkLog = ControlFactory.CreateCheckBox(srm, "checkLog");
            
			m_grpScale = ControlFactory.CreateGroupBox(srm, "groupScale", new Control[] {
				m_lblStep, m_textStep, m_lblMin, m_textMin, m_lblMax, m_textMax,
				m_lblPrecision, m_upPrecision, m_lblFormat, m_cbFormat, m_checkLog } );
			
			m_check2Levels = ControlFactory.CreateCheckBox(srm, "check2Levels");
			m_cbAngle = ControlFactory.CreateComboBox(srm, "cbLabelAngle");
			m_lblAngle = ControlFactory.CreateLabel(srm, "lbLabelAngle");
            m_grpLabels = ControlFactory.CreateGroupBox(srm, "groupLabels", new Control[] { m_check2Levels, m_lblAngle, m_cbAngle });

            AxisFormatHelper.InitEnumComboBox(m_cbGridStyle, typeof(DashStyle));
            // The last enum entry is removed because Refresh, FillData and DrawStyle all convert
            // between the list index and DashStyle by position.
            m_cbGridStyle.Items.RemoveAt(m_cbGridStyle.Items.Count - 1);

            // Items 1 to 5 line up with pen widths, so index = width - 1 in FillData and width =
            // index + 1 in Refresh.
            AxisFormatHelper.InitIntComboBox(m_cbGridWeight, 1, 5);
            AxisFormatHelper.InitEnumComboBox(m_cbTickmarks, typeof(TickMark));
            // The handlers are attached before FillData, but FillData detaches the format handler
            // while it selects the initial item.
            AxisFormatHelper.InitEnumComboBox(m_cbAngle, m_Ambient, "Label{0}", 3);

            m_cbGridStyle.DrawMode = DrawMode.OwnerDrawFixed;
            m_cbGridWeight.DrawMode = DrawMode.OwnerDrawFixed;
            m_cbFormat.DrawMode = DrawMode.OwnerDrawFixed;
            m_cbAngle.DrawMode = DrawMode.OwnerDrawFixed;
            m_cbTickmarks.DrawMode = DrawMode.OwnerDrawFixed;

            m_cbGridStyle.DrawItem += new DrawItemEventHandler(DrawStyle);
            m_cbGridWeight.DrawItem += new DrawItemEventHandler(DrawWeight);
			m_cbFormat.DrawItem += new DrawItemEventHandler(DrawFormat);
			m_cbFormat.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
            m_cbAngle.DrawItem += new DrawItemEventHandler(DrawAngle);
			m_cbTickmarks.DrawItem += new DrawItemEventHandler(DrawTicks);

			m_cbGridColor.AddSelectionChanged(new EventHandler(OnGridColor));
			m_checkInterlaced.CheckedChanged += new EventHandler(OnCheckInterlaced);
            m_upPrecision.ValueChanged += new EventHandler(OnPrecisionChanged);

            Controls.AddRange(new Control[] { m_grpGrid, m_grpScale, m_grpLabels });

			FillData();
            ResumeLayout(false);
		}		

		/// <summary>
		/// Writes the edited state back to the axis; the text boxes are parsed only here, in
		/// OnApply. The grid color is assigned only when it differs from the axis value.
		/// </summary>
		public override void Refresh()
		{
			if ( m_GridColor != m_Axis.Grids.Major.Color )
				m_Axis.Grids.Major.Color = m_GridColor;

			// standard colors
            int color_id = m_cbInterlacedColor.GetSelectedId();
            // A negative id means a custom color taken whole from GetFlags. Otherwise the palette
            // color is used with the axis's current alpha kept.
            Color color = ( color_id < 0 ) ? Color.FromArgb( m_cbInterlacedColor.GetFlags() ) :
                Color.FromArgb( m_Axis.Grids.InterlacedColor.A, m_Ambient.GetPaletteColor( color_id ) );
			if ( color != m_Axis.Grids.InterlacedColor )
				m_Axis.Grids.InterlacedColor = color;

			// The list indices are cast straight to enum values, which relies on the item order
			// set in InitTab.
			m_Axis.Grids.Major.TickMark = (TickMark)m_cbTickmarks.SelectedIndex;
			m_Axis.Grids.Major.Style    = (DashStyle)m_cbGridStyle.SelectedIndex;
			m_Axis.Grids.Major.Width    = (short)(m_cbGridWeight.SelectedIndex + 1);
            m_Axis.Grids.Major.Visible  = m_checkGridlines.Checked;
			m_Axis.Grids.Interlaced     = m_checkInterlaced.Checked;

			m_Axis.Staggered            = m_check2Levels.Checked;
            ValueFormat labelFormat = m_Axis.LabelsFormat;
            labelFormat.Decimals        = m_Format.Decimals;
            labelFormat.Format          = m_Format.Format;
			
			OnApply();

			// An indeterminate box means the axis had a log base other than 0 or 10, and that base
			// is left untouched.
			if ( m_checkLog.CheckState != CheckState.Indeterminate )
				m_Axis.LogBase = ( m_checkLog.CheckState == CheckState.Checked ) ? 10 : 0;

			int aid = m_cbAngle.SelectedIndex;
			// Index 0 maps to 0 degrees, index 1 to 90, and anything else to 45. An axis loaded at
			// 30 degrees shows index 2 and is saved as 45.
			m_Axis.LabelAngle = ( aid == 0 ) ? (short)0 : ( aid == 1 ) ? (short)90 : (short)45;

			// now repaint
			m_Chart.RePaint( RepaintFlags.ALL & ~RepaintFlags.LEGEND_BOX );
		}

		/// <summary>
		/// Loads the controls from the axis; it runs once, from InitTab, after the combo boxes have
		/// items.
		/// </summary>
		private void FillData()
		{
			// these properties can be accessed directly
			GridLine major = m_Axis.Grids.Major;
			m_GridColor = major.Color;
			m_cbTickmarks.SelectedIndex = (int)major.TickMark;
			m_cbGridStyle.SelectedIndex = (int)major.Style;
			m_cbGridWeight.SelectedIndex = major.Width - 1;
			m_checkGridlines.Checked = major.Visible;
			m_checkInterlaced.Checked = m_Axis.Grids.Interlaced;

			m_check2Levels.Checked = m_Axis.Staggered;

			// The clone is the working copy that ReFormat and OnPrecisionChanged edit; the axis
			// format changes only in Refresh.
			m_Format = m_Axis.LabelsFormat.Clone();
			ValueFormat labelFormat = m_Axis.LabelsFormat;
			bool isDateTime = labelFormat.IsDateTime;
            // Date/time axes list formats 5 to 8 and others list 0 to 4, so the selected index is
            // the format value minus 5 for dates.
            if ( isDateTime )
                AxisFormatHelper.InitIntComboBox( m_cbFormat, 5, 8 );
            else
                AxisFormatHelper.InitIntComboBox( m_cbFormat, 0, 4 );

			// important: don't fire the modified event
			m_cbFormat.SelectedIndexChanged -= new EventHandler( OnSelectedIndexChanged );
			// Setting SelectedIndex here would otherwise run ReFormat before the text boxes hold
			// any values.
			m_cbFormat.SelectedIndex = isDateTime ? (int)m_Format.Format - 5: (int)m_Format.Format;
			m_cbFormat.SelectedIndexChanged += new EventHandler( OnSelectedIndexChanged );
			DisplayScale();

			m_upPrecision.Enabled = !isDateTime;
			m_upPrecision.Value = m_Format.Decimals;
			m_checkLog.Enabled = m_Chart.IsAllowed( AllowChanges.LogarithmicScale );
            m_checkLog.CheckState = ( m_Axis.LogBase == 0 ) ? CheckState.Unchecked :
								    ( m_Axis.LogBase == 10 ) ? CheckState.Checked :
								     CheckState.Indeterminate;
            // The third state can be chosen only when the axis already has a base other than 0 or
            // 10.
            m_checkLog.ThreeState = (m_checkLog.CheckState == CheckState.Indeterminate);
			
			int angle = m_Axis.LabelAngle;
			// Any angle other than 0 or 90 selects the third entry.
			m_cbAngle.SelectedIndex = ( angle == 90 ) ? 1 : ( angle == 0 ) ? 0 : 2;
			
			m_textStep.Enabled = m_Chart.IsAllowed( AllowChanges.AxisStep );
			bool bMinMax = m_Chart.IsAllowed( AllowChanges.AxisScale );
			m_textMin.Enabled = m_textMax.Enabled = bMinMax;
			
			UpdateGridlines();
		}

		/// <summary>
		/// The starting values are sentinels: a bound keeps its sentinel when its box is empty,
		/// says Auto or fails to parse, and then it is not assigned. An empty or Auto step becomes
		/// 0.0 in Parse, and that value is assigned.
		/// </summary>
		private void OnApply()
		{
			double MIN = double.MaxValue;
			double MAX = -double.MaxValue;
			double STEP = double.MaxValue;
            Parse(ref MIN, ref MAX, ref STEP);

            if (STEP != double.MaxValue)
                m_Axis.Step = STEP;
            if (MIN != double.MaxValue)
                m_Axis.Min = MIN;
            if (MAX != -double.MaxValue)
                m_Axis.Max = MAX;
		}
		
		private void DisplayScale()
		{
			Axis xAxis = m_Axis;

            // Auto-scaled axes pass the sentinels so Display shows Auto for min and max.
            double max = xAxis.AutoScale ? -double.MaxValue : xAxis.Max;
            double min = xAxis.AutoScale ? double.MaxValue : xAxis.Min;
            double step = xAxis.Step;

			Display( min, max, step );
		}

        /// <summary>
        /// Each field is parsed in its own try block, so one bad entry leaves only that value at
        /// its incoming value. Results are multiplied by ScaleUnit; for example, with ScaleUnit
        /// 1000 the text 2.5 becomes 2500. Text matching the localized Auto word, ignoring case,
        /// counts as automatic.
        /// </summary>
        private void Parse(ref double MIN, ref double MAX, ref double STEP)
		{
            string sAuto = m_Ambient.GetStringFromTable("Auto");
            double f = (double)m_Axis.ScaleUnit;

            try
            {
                string sStep = m_textStep.Text;
                if (sStep.Length > 0 && string.Compare(sStep, sAuto, true, m_Format.Culture) != 0)
                {
                    // Time steps are read as a TimeSpan and stored in days, so 12:00:00 gives 0.5.
                    // Date steps are whole integers, and plain values go through the working
                    // format.
                    STEP = m_Format.IsDateTime
                        ? m_Format.IsTime ? TimeSpan.Parse(sStep).TotalDays : int.Parse(sStep, m_Format.Culture)
                        : m_Format.Parse(sStep);
                    STEP *= f;
                }
                else
                {
                    STEP = 0.0;
                }
            }
            catch (FormatException)
            {
            }

            try
            {
                string sMin = m_textMin.Text;
                if (sMin.Length > 0 && string.Compare(sMin, sAuto, true, m_Format.Culture) != 0)
                {
                    MIN = m_Format.Parse(sMin) * f;
                }
            }
            catch (FormatException)
            {
            }

            try
            {
                string sMax = m_textMax.Text;
                if (sMax.Length > 0 && string.Compare(sMax, sAuto, true, m_Format.Culture) != 0)
                {
                    MAX = m_Format.Parse(sMax) * f;
                }
            }
            catch (FormatException)
            {
            }
        }

		private void UpdateGridlines()
		{
            m_cbInterlacedColor.Enabled = m_checkInterlaced.Checked;
		}

		/// <summary>
		/// Shows the values in the current m_Format, turning sentinels and non-positive steps into
		/// Auto.
		/// </summary>
		private void Display( double MIN, double MAX, double STEP )
		{
            if ( m_Format.IsDateTime )
            {
                if (STEP <= 0)
                    m_textStep.Text = FormatWithStandard(0, true, null);
                else if (m_Format.IsTime)
                    m_textStep.Text = new TimeSpan(Convert.ToInt64(STEP * 24 * 3600 * 10e6)).ToString();
                else
                    m_textStep.Text = ((int)STEP).ToString(m_Chart.Culture);
            }
            else
                m_textStep.Text = FormatWithStandard(Math.Abs(STEP), (STEP <= 0), m_Format);

            // FormatWithStandard divides by ScaleUnit, which undoes the multiply in Parse.
            m_textMin.Text = FormatWithStandard(MIN, MIN == double.MaxValue, m_Format);
            m_textMax.Text = FormatWithStandard(MAX, MAX == -double.MaxValue, m_Format);
		}

		/// <summary>
		/// Reads the boxes with the old format before switching, then redisplays them in the new
		/// one. The step starts from the axis value, so an unparsable step box shows the axis step
		/// again.
		/// </summary>
		private void ReFormat( AxisFormat newFormat )
		{
			// parse old edit-controls
			double MIN = double.MaxValue;
			double MAX = -double.MaxValue;
			double STEP = m_Axis.Step;
			Parse( ref MIN, ref MAX, ref STEP );
			m_Format.Format = newFormat;
			Display( MIN, MAX, STEP );
		}

        private void OnCheckInterlaced(object sender, EventArgs eventArgs)
		{
			m_cbInterlacedColor.Enabled = m_checkInterlaced.Checked;
		}
		            
		/// <summary>
		/// format may be null only when auto is true, because then it is not used.
		/// </summary>
		private string FormatWithStandard( double val, bool auto, ValueFormat format )
		{
			val /= m_Axis.ScaleUnit;
            return ((auto) ? m_Ambient.GetStringFromTable("Auto"): format.FormatWithStandard(val));
		}

        /// <summary>
        /// Enabled lists fill selected items with the translucent highlight and others with the
        /// window color; disabled lists use the control color.
        /// </summary>
        private void DrawFill(object sender, DrawItemEventArgs e)
        {
            if (m_SelectionBrush == null)
                m_SelectionBrush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B));
            e.Graphics.FillRectangle(((Control)sender).Enabled ?
                ((e.State & DrawItemState.Selected) != 0 ? m_SelectionBrush : SystemBrushes.Window) :
                SystemBrushes.Control, e.Bounds);
        }

        private void DrawStyle(object sender, DrawItemEventArgs e)
        {
            DrawFill(sender, e);
            Pen pen = new Pen(m_GridColor, 2.0f);
            pen.DashStyle = (DashStyle)e.Index;
            // y is the vertical middle of the item; bounds from Y=10 to Bottom=26 give y=18.
            int y = (e.Bounds.Y + e.Bounds.Bottom) / 2;
            e.Graphics.DrawLine(pen, e.Bounds.X + 2, y, e.Bounds.Right - 2, y);
            pen.Dispose();
        }

        private void DrawWeight(object sender, DrawItemEventArgs e)
        {
            DrawFill(sender, e);
            // The pen width is index + 1, matching the weight the item stands for.
            Pen pen = new Pen(m_GridColor, e.Index + 1);
            int y = (e.Bounds.Y + e.Bounds.Bottom) / 2;
            e.Graphics.DrawLine(pen, e.Bounds.X + 2, y, e.Bounds.Right - 2, y);
            pen.Dispose();
        }

        /// <summary>
        /// The weight and style previews draw with m_GridColor, so they are invalidated to repaint
        /// in the new color.
        /// </summary>
        private void OnGridColor(object sender, EventArgs eventArgs)
        {
            int color_id = m_cbGridColor.GetSelectedId();
            m_GridColor = (color_id < 0) ? Color.FromArgb(m_cbGridColor.GetFlags()) :
                Color.FromArgb(m_GridColor.A, m_Ambient.GetPaletteColor(color_id));

            m_cbGridWeight.Invalidate();
            m_cbGridStyle.Invalidate();
        }

        private void DrawFormat(object sender, DrawItemEventArgs e)
        {
            DrawFill(sender, e);
            // The index is -1 when the combo paints with no item, and the early return leaves only
            // the background fill.
            if (e.Index < 0)
                return;
            StringFormat align = new StringFormat();
            align.LineAlignment = StringAlignment.Center;
            AxisFormat format = (AxisFormat)m_cbFormat.Items[e.Index];
            // The enum name is used as a string-table key for the displayed text.
            e.Graphics.DrawString(m_Ambient.GetStringFromTable(format.ToString()), e.Font, SystemBrushes.WindowText, e.Bounds, align);
            align.Dispose();
        }

        private void DrawAngle(object sender, DrawItemEventArgs e)
        {
            DrawFill(sender, e);
            StringFormat align = new StringFormat();
            align.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(m_cbAngle.Items[e.Index].ToString(), e.Font, SystemBrushes.WindowText, e.Bounds, align);
            align.Dispose();
        }

        private void DrawTicks(object sender, DrawItemEventArgs e)
        {
            DrawFill(sender, e);
            StringFormat align = new StringFormat();
            align.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(m_Ambient.GetStringFromTable(m_cbTickmarks.Items[e.Index].ToString()), e.Font, SystemBrushes.WindowText, e.Bounds, align);
            align.Dispose();
        }

        /// <summary>
        /// Fires when the user picks a format; ReFormat re-renders the scale boxes under it.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs ev)
		{
			ReFormat( (AxisFormat)m_cbFormat.Items[ m_cbFormat.SelectedIndex ] );
		}

		private void OnPrecisionChanged( object sender, EventArgs eventArgs )
		{
			// Only the working copy's decimals change; the axis gets them in Refresh.
			m_Format.Decimals = Convert.ToInt16( m_upPrecision.Value, m_Chart.Culture );
			ReFormat( m_Format.Format );
		}
	}
}
