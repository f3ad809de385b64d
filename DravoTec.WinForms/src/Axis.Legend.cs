/*
 * Implements the axis's public settings and lets the axis act as a source of legend items. For a
 * legend pass, BeforeLoop sets a point range on the shared PaintMarkBase. NextItem is then called
 * repeatedly to step through that range and return each item's label and text, and AfterLoop ends
 * the pass; GetTextExtent measures the widest texts beforehand. A label comes first from the
 * custom labels, then from shared X values, then from key labels, and finally from a numbered mask
 * string. Each property setter stores its value in a backing field and calls Repaint with flags
 * saying how much of the chart to recalculate.
 */
namespace DravoTec.WinForms {
	using System;
	using System.Management;
	using System.Drawing;
	using System.Globalization;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.Highlight;

	public abstract partial class Axis: AxisSectionBase, 
		IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable {
		#region Processess ILegendItemCollection
		bool ILegendItemCollection.ShowInLegend {
			get {
				// A custom-legend gallery never lists axis points, and one-series or each-bar
				// galleries always do. Otherwise points are listed only when key labels exist.
				if ((Ambient.ScaleInfo.m_dwTypeProp & GalleryProp.CustomLegend) != 0)
					return false;
				if ((Ambient.ScaleInfo.m_dwTypeProp & GalleryProp.OneSeries) != 0
					|| Ambient.ScaleInfo.IsFlag(AttributesFlags.EachBar))
					return true;
				return (majorLabels != null) && (majorLabels.Count > 0);
			}
		}
		int ILegendItemCollection.CountVisible() {
			// With no empty custom labels, the count is the number of marks. When every point is
			// marked, it is the number of non-empty labels. Otherwise it walks labels from the
			// scroll position and subtracts one for each empty label; for example, 5 marks with
			// one empty label gives 4.
			bool bHasEmpty = customLabels != null && customLabels.CountNotEmpty != customLabels.Count;
			if (!bHasEmpty)
				return Ambient.ScaleInfo.m_nNumMark;
			if (Ambient.ScaleInfo.m_nNumMark == Ambient.ScaleInfo.m_pointCount)
				return customLabels.CountNotEmpty;
			int cnt = Ambient.ScaleInfo.m_nNumMark;
			for (int i = 0; i < Ambient.ScaleInfo.m_nNumMark; ++i) {
				if (customLabels[scrollBarPosition + i].Length == 0)
					--cnt;
			}
			return cnt;
		}
		bool ILegendItemCollection.HasKeyLegends {
			get { return HasKeyLegends; }
		}
		/// <summary>
		/// HasLegends tracks the custom collection behind Labels, and HasKeyLegends tracks the
		/// collection behind KeyLabels; an existing but empty collection counts as absent.
		/// </summary>
		bool HasLegends {
			get { return customLabels != null && customLabels.Count != 0; }
		}
		bool HasKeyLegends {
			get { if (majorLabels != null) return majorLabels.Count != 0; return false; }
		}
		/// <summary>
		/// X values serve as legend labels only when X data exists and is shared by the series.
		/// </summary>
		static bool HasSharedData(ScaleInfoBase si) {
			return si.m_data.X.HasData && si.m_data.X.Shared;
		}
		bool ILegendItemCollection.DrawLine(PaintMarkBase pmb) {
			// A line sample is drawn only for galleries that need a pen and are not shown in 3D.
			return (pmb.m_dwTypeProp & GalleryProp.NeedPen) != 0 && !pmb.IsFlag(AttributesFlags.Show3D);
		}
		void ILegendItemCollection.BeforeLoop(PaintMarkBase pmb, bool bLine, bool bScroll, ref bool bLegendWithMarker) {
			// While scrolling, only the visible marks are walked: scroll position 10 with 5 marks
			// gives points 10 to 14. Otherwise every point is walked.
			if (bScroll) {
				pmb.m_firstPoint = pmb.m_scaleInfo.m_nScrollPos;
				pmb.m_lastPoint = pmb.m_firstPoint + pmb.m_scaleInfo.m_nNumMark - 1;
			} else {
				pmb.m_firstPoint = 0;
				pmb.m_lastPoint = pmb.m_scaleInfo.m_pointCount - 1;
			}
			// For lines the bounds pass through AxisFormatHelper.a, and the walk then uses a step
			// of -1 instead of +1.
			if (bLine)
				AxisFormatHelper.Swap(ref pmb.m_firstPoint, ref pmb.m_lastPoint);
			pmb.m_pointSign = bLine ? -1 : 1;
			// Starting one step before m_firstPoint lets NextItem advance before reading, so its
			// first call yields m_firstPoint. With sign -1, first 0 makes current 1, and the first
			// step lands on 0.
			pmb.m_currentPoint = pmb.m_firstPoint - pmb.m_pointSign;
		}
		void ILegendItemCollection.AfterLoop(PaintMarkBase pmb) {
		}
		bool ILegendItemCollection.NextItem(PaintMarkBase pmb, bool bMarker, out string itemText, out string itemLabel, out ILegendBoxItem item, out int idx) {
			itemLabel = null;
			itemText = null;
			item = null;
			idx = -1;
			// m_lastPoint is inclusive: the walk stops only after it has been returned.
			if (pmb.m_currentPoint == pmb.m_lastPoint)
				return false;
			pmb.m_currentPoint += pmb.m_pointSign;
			idx = pmb.m_currentPoint;
			// Selecting the point before CreateGDIObjects makes the brushes and pens match that
			// point's attributes.
			pmb.SelectPoint(-1, pmb.m_currentPoint, false);
			pmb.CreateGDIObjects(false);
			// The legend swatch becomes a rectangle when the gallery has no markers, or when it is
			// in 3D and not a scatter.
			if ((pmb.m_dwTypeProp & GalleryProp.Marker) == 0
				|| (pmb.IsFlag(AttributesFlags.Show3D) && pmb.m_attributesThis.gallery != Gallery.Scatter))
				pmb.m_attributesThis.markerShape = MarkerShape.Rect;
			// Custom labels take priority over formatted shared X values, and key text fills in
			// the label when neither gives one.
			if (HasLegends)
				itemLabel = customLabels[pmb.m_currentPoint];
			else if (HasSharedData(pmb.m_scaleInfo))
				itemLabel = GetActiveFormat().FormatNumber(pmb.m_scaleInfo.m_data.X[pmb.m_currentPoint]);
			if (HasKeyLegends)
				itemText = majorLabels[pmb.m_currentPoint];
			if (itemLabel == null)
				itemLabel = itemText;
			// As a last resort the label is the mask formatted with the 1-based point number, and
			// the text is that number. Point 0 gives the mask with 1 and the text "1".
			if (itemLabel == null) {
				string mask = Ambient.GetStringFromTable("LegMask.Values");
				CultureInfo culture = Ambient.Culture;
				itemLabel = string.Format(culture, mask, pmb.m_currentPoint + 1);
				if (itemText == null) {
					int num = pmb.m_currentPoint + 1;
					itemText = num.ToString(culture);
				}
			}
			return true;
		}
		Size ILegendItemCollection.GetTextExtent(IGraphicsEx gr, Font font, out bool bStringFormat, out Size sizeNameMax) {
			// sizeNameMax is the widest key text. It is empty when custom labels or shared X
			// values supply labels. Otherwise it is the width of maximumValue printed as an
			// integer.
			if (HasKeyLegends)
				sizeNameMax = majorLabels.GetTextExtent(gr, font, true, out bStringFormat);
			else if (HasLegends || HasSharedData(Ambient.ScaleInfo))
				sizeNameMax = Size.Empty;
			else {
				bStringFormat = true;
				// The cast truncates, so a maximumValue of 12.7 is measured as "12".
				int max = (int)maximumValue;
				string s = max.ToString(Ambient.Culture);
				sizeNameMax = gr.MeasureString(s, font).ToSize();
			}
			// The returned size is the widest label, checked in the same order NextItem uses:
			// custom labels, then the range of X values, then the mask applied to maximumValue.
			if (HasLegends)
				return customLabels.GetTextExtent(gr, font, true, out bStringFormat);
			if (HasSharedData(Ambient.ScaleInfo)) {
				bStringFormat = false;
				return MeasureRange(gr, font, true);
			}
			bStringFormat = true;
			string text = string.Format(Ambient.Culture, Ambient.GetStringFromTable("LegMask.Values"), (int)maximumValue);
			return gr.MeasureString(text, font).ToSize();
		}
		bool ILegendItemCollection.GetHighlightArgs(Chart chart, int row, HighlightEventArgs args) {
			// The resolver is built for the legend row with series -1, and Immediate is added to
			// the existing mode flags rather than replacing them.
			args.Resolver = new SeriesPointResolver(chart, -1, row);
			args.Mode |= HighlightModes.Immediate;
			return true;
		}
		ILabelCollection ILegendItemCollection.Labels {
			get {
				// Custom labels are preferred over key labels. Falling back to Labels creates an
				// empty custom collection, so this never returns null.
				ILabelCollection labels = customLabels != null ? customLabels : majorLabels;
				if (labels == null) labels = Labels;
				return labels;
			}
		}
		#endregion Processess ILegendItemCollection

		#region Data formatter
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ValueFormat DataFormat {
			get {
				// The format is created lazily on first read and is bound to the current Ambient.
				if (labelFormat == null)
					labelFormat = new ValueFormat(Ambient);
				return labelFormat;
			}
		}
		#endregion Data formatter

		#region Public interface (properties)

		#region ScaleUnit
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.ScaleUnit")]
		[DefaultValue(1.0)]
		public double ScaleUnit {
			get { return tickOffset; }
			// Zero is replaced by 1.0, so setting 0 reads back as 1.
			set { tickOffset = value == 0.0 ? 1.0 : value; Repaint(repaintFlags | RepaintFlags.RepaintObject | RepaintFlags.RecalcSize); }
		}
		#endregion ScaleUnit

		#region Step
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Step")]
		[DefaultValue(0.0)]
		public double Step {
			get {
				double minVal = minimumStep;
				if (Ambient != null)
				{
					// In design mode an automatic step reads as 0, matching the DefaultValue,
					// while the stored minimumStep is kept.
					if (IsAutoStep && Ambient.DesignMode)
                    {
                        minVal = 0.0;
                    }
				}
				return minVal;
			}
			// A negative value is stored but triggers no repaint.
			set { minimumStep = value; if (value >= 0) Repaint(RepaintFlags.RecalcSize | RepaintFlags.RepaintObject); }
		}
		#endregion Step

		#region MinorStep
		[DefaultValue(0.0)]
		[EldevexDescription("Axis.MinorStep")]
		[NotifyParentProperty(true)]
		public double MinorStep {
			get {
				double minVal = stepBase;
				if (Ambient != null)
				{
					// In design mode any non-positive value reads as 0, so a stored negative shows
					// as 0.
					if (minVal <= 0 && Ambient.DesignMode)
                    {
                        minVal = 0.0;
                    }
				}
				return minVal;
			}
			set { stepBase = value; Repaint(RepaintFlags.RecalcSize | RepaintFlags.RepaintObject); }
		}
		#endregion MinorStep

		#region LogBase
		[DefaultValue(0.0)]
		[EldevexDescription("Axis.LogBase")]
		[NotifyParentProperty(true)]
		public double LogBase {
			get { return stepSize; }
			// LogBase also requests RedrawGraphics, which other scale settings here do not.
			set { stepSize = value; Repaint(repaintFlags | RepaintFlags.RepaintObject | RepaintFlags.RecalcSize | RepaintFlags.RedrawGraphics); }
		}
		#endregion LogBase

		#region Font
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Font")]
		public Font Font {
			// The font is resolved through Ambient, so the getter depends on the current ambient
			// state.
			get { return ambientFont.Get(Ambient); }
			set { ambientFont.Set(value); Repaint(repaintFlags | RepaintFlags.RepaintObject); }
		}
		#endregion Font

		#region Style
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisStyles Style {
			get { return axisStyles; }
			// The whole flag set is replaced, including AutoScale, Notify, Inverted and
			// Show2Levels.
			set { axisStyles = value; Repaint(repaintFlags | RepaintFlags.RecalcSize | RepaintFlags.RepaintObject | RepaintFlags.SaveMetafile); }
		}
		#endregion Style

		#region Pixels per unit
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public double PixelsPerUnit {
			get { return zoomStart; }
			set { logicalOrigin = value; Repaint(RepaintFlags.RepaintObject | RepaintFlags.RecalcSize); }
		}
		#endregion Pixels per unit

		#region ScrollFactor
		[DefaultValue(false)]
		[EldevexDescription("Axis.AutoScroll")]
		[NotifyParentProperty(true)]
		public bool AutoScroll {
			// AutoScroll is derived from logicalOrigin being non-zero. Enabling it sets 40 only
			// when the value is currently zero, so an existing factor is kept. Disabling it clears
			// the value.
			get { return logicalOrigin != 0.0; }
			set {
				if (value) {
					if (logicalOrigin == 0.0) logicalOrigin = 40.0;
				} else logicalOrigin = 0.0;
				Repaint(repaintFlags | RepaintFlags.RepaintObject);
			}
		}
		#endregion ScrollFactor

		#region LabelValue
		[DefaultValue(1.0)]
		[EldevexDescription("Axis.LabelValue")]
		[NotifyParentProperty(true)]
		public double LabelValue {
			get { return pixelsPerUnit; }
			// As with ScaleUnit, zero becomes 1.0 so the stored value is never zero.
			set { pixelsPerUnit = value == 0.0 ? 1.0 : value; Repaint(repaintFlags | RepaintFlags.RecalcSize | RepaintFlags.RepaintObject); }
		}
		#endregion LabelValue

		#region Labels
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LabelCollection Labels {
			get {
				// Reading Labels creates the collection if needed, but an empty collection still
				// leaves HasLegends false.
				if (customLabels == null) customLabels = CreateLabelCollection();
				return (LabelCollection)customLabels;
			}
		}
		#endregion Labels

		#region Legend Labels
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public LabelCollection KeyLabels {
			get {
				if (majorLabels == null) majorLabels = CreateLabelCollection();
				return (LabelCollection)majorLabels;
			}
		}
		#endregion Legend Labels

		#region LabelAngle
		[EldevexDescription("Axis.LabelAngle")]
		[NotifyParentProperty(true)]
		public short LabelAngle {
			get { return angleDegrees; }
			set {
				angleDegrees = value;
				// The angle is normalized in place, and the Corner style is cleared so the new
				// angle applies.
				GeometryHelper.NormalizeAngle(ref angleDegrees);
				axisStyles &= ~AxisStyles.Corner;
				Repaint(repaintFlags | RepaintFlags.RepaintObject | RepaintFlags.SaveMetafile);
			}
		}
		#endregion LabelAngle

		#region AutoScale
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoScale {
			get { return HasStyle(AxisStyles.AutoScale); }
			set { SetStyle(AxisStyles.AutoScale, value); }
		}
		#endregion AutoScale

		#region Notify
		[DefaultValue(false)]
		[EldevexDescription("Axis.Notify")]
		[NotifyParentProperty(true)]
		public bool Notify {
			get { return HasStyle(AxisStyles.Notify); }
			// Notify repaints with default flags rather than requesting a size recalculation.
			set { SetStyle(AxisStyles.Notify, value); Repaint(); }
		}
		#endregion Notify

		#region First Label
		[DefaultValue(default(int))]
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.FirstLabel")]
		public int FirstLabel {
			get { return lastWidth; }
			set { lastWidth = value; Repaint(RepaintFlags.RepaintObject); }
		}
		#endregion First Label

		#region Staggered
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Staggered")]
		public bool Staggered {
			get { return HasStyle(AxisStyles.Show2Levels); }
			set {
				SetStyle(AxisStyles.Show2Levels, value);
				// Corner is cleared here as well, after Show2Levels is set.
				axisStyles &= ~AxisStyles.Corner;
				Repaint(repaintFlags | RepaintFlags.RepaintObject | RepaintFlags.RecalcSize | RepaintFlags.SaveMetafile);
			}
		}
		#endregion Staggered

		#region Inverted
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Inverted")]
		[DefaultValue(false)]
		public bool Inverted {
			get { return HasStyle(AxisStyles.Inverted); }
			set {
				// When a range is set (valueRange is not double.MaxValue), OrderRanges runs if the
				// stored order disagrees with the requested direction. For example, inverting with
				// valueRange 0 and scaleOrigin 100 reorders them. ResetChart then rebuilds the
				// chart.
				if (valueRange != double.MaxValue) {
					if (value && valueRange < scaleOrigin || !value && valueRange > scaleOrigin)
						OrderRanges();
				}
				SetStyle(AxisStyles.Inverted, value);
				Repaint(RepaintFlags.ResetChart | RepaintFlags.RepaintObject);
			}
		}
		#endregion Inverted

		#region Separation
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int Separation {
			get { return groupIndex; }
			set { groupIndex = value; Repaint(repaintFlags | RepaintFlags.RepaintObject); }
		}
		#endregion Separation

		#region Line
		[NotifyParentProperty(true)]
		[EldevexDescription("Axis.Line")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Line Line {
			get { return tickLine; }
		}
		#endregion Line
		#endregion Public interface (properties)

		#region ScrollPosition
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ScrollPosition {
			get { return scrollBarPosition; }
			set {
				// Negative positions clamp to 0, and no upper limit is applied here. Setting the
				// same value does nothing.
				int v = value;
				if (v < 0)
					v = 0;
				if (v != scrollBarPosition) {
					scrollBarPosition = v;
					// While RepaintDisable is non-zero, the position is stored without updating
					// scroll offsets or repainting.
					if (RepaintDisable == 0) {
						UpdateScrollOffsets(Ambient.ScaleInfo);
						Repaint(RepaintFlags.RepaintObject | RepaintFlags.RecalcSize);
					}
				}
			}
		}

		#endregion ScrollPosition

		#region ScrollSize
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ScrollSize {
			get {
				// Scale info is refreshed first, so scrollMode reflects the current data and size.
				Ambient.UpdateScaleInfo(null, false, Rectangle.Empty);
				return scrollMode;
			}
		}
		#endregion ScrollSize

		#region Horizontal
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Horizontal {
			get {
				// Without an Ambient the orientation falls back to the isYAxis field: a non-Y axis
				// reads as horizontal.
				if (Ambient == null)
					return !isYAxis;
				else
					return IsHorizontal(Ambient.ScaleInfo);
			}
		}
		#endregion Horizontal
	}
}
