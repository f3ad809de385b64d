/*
 * Provides a chart property page for editing one series, or all series at once, covering fill,
 * markers, bars, borders and gallery type. Bind records the chart and a series index, where -1
 * means the chart's all-series attributes. The controls are built the first time the page becomes
 * visible, and LoadValues then copies the series settings into them and into cached fields. The
 * change handlers update only those fields, switch dependent controls on or off and repaint
 * previews. Refresh later writes everything back to the series and repaints the chart. Flags read
 * from the current gallery type decide which groups are shown and whether line or border settings
 * are being edited.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using DravoTec.WinForms;
namespace DravoTec.WinForms.Internal.UI
{
	internal sealed class SeriesPage : AxisPageBase
	{
		private GroupBox groupBorder;
		private GroupBox groupMarker;
		private CheckBox checkPointLabels;
		private Label lbMarkerShape;
		private GroupBox groupFill;
		private Label lbFillColor;
		private CheckBox checkUseBorderForLines;
		private Label lbSeries;
		private ComboBox cbBorderStyle;
		private Label lbBorderWeight;
		private ComboBox cbBorderWeight;
		private Label lbMarkerSize;
		private Label lbBorderStyle;
		private Label lbBorderColor;
		private Label lbGallery;
		private Label lbScheme;
		private Label lbPattern;
		private Label lbAlternateColor;
		private Label lbBorderEffect;
		private ComboBox cbMarkerShape;
		private ComboBox cbPattern;
		private ComboBox cbBorderEffect;
		private NumericUpDown udMarkerSize;
		private CheckBox checkBorder;
		private RadioButton radioSquare;
		private RadioButton radioCylinder;
		private RadioButton radioCone;
		private Label lbGapWidth;
		private NumericUpDown udGapWidth;
		private GroupBox groupBar;
		private CommandDropDown cbAlternateColor;
		private CommandDropDown cbFillColor;
		private CommandDropDown cbBorderColor;
		private CommandComboBox cbGallery;
		private CommandComboBox cbScheme;
		private ResourceSet resources;
		private Chart chart;
		private IAmbient ambient;
		private SeriesAttributes series;
		/// <summary>
		/// -1 means edits target chart.AllSeries; any other value indexes chart.Series and enables
		/// the per-series fill editors.
		/// </summary>
		private int seriesIndex;
		/// <summary>
		/// Translucent selection brush used by DrawItemBackground; created on the first
		/// InitializeControls and disposed when the handle is destroyed.
		/// </summary>
		private Brush highlightBrush;
		private Gallery gallery;
		/// <summary>
		/// Taken from the gallery's OneSeries flag; when set, UpdateFillControls disables every
		/// fill editor.
		/// </summary>
		private bool oneSeries;
		private BarShape barShape;
		/// <summary>
		/// Flags from the current gallery type, recomputed by UpdateGalleryProperties whenever the
		/// cached gallery may have changed.
		/// </summary>
		private GalleryProp galleryProps;
		/// <summary>
		/// The cached edits from here on are filled by LoadValues and changed by the handlers. They
		/// reach the series only when Refresh runs.
		/// </summary>
		private FillMode fillMode;
		private Color fillColor;
		private Color alternateColor;
		private Color borderColor;
		private BorderEffect borderEffect;
		public SeriesPage(ResourceSet resources)
		{
			this.resources = resources;
		}
		/// <summary>
		/// Resolves the edit target in order: a clicked series point, an explicit SeriesAttributes,
		/// and otherwise all series.
		/// </summary>
		public override void Bind(object chartObject, IUIObject uiObject, ControlFactory factory)
		{
			SeriesAttributes attributes = null;
			this.chart = (Chart)chartObject;
			this.ambient = this.chart;
			this.Text = this.ambient.GetStringFromTable("Series");
			SeriesPointHitElement point = uiObject as SeriesPointHitElement;
			if (point != null)
			{
				// When the chart keeps no per-series attributes, a new SeriesAttributes for that
				// index is created so the page still has values to read.
				this.series = (this.chart.HasSeriesAttributes() ? this.chart.Series[point.GetSeriesIndex()] : new SeriesAttributes(this.chart, point.GetSeriesIndex()));
				this.seriesIndex = point.GetSeriesIndex();
				return;
			}
			attributes = (uiObject as SeriesAttributes);
			if (attributes != null)
			{
				this.series = attributes;
				this.seriesIndex = attributes.Series;
				return;
			}
			this.series = this.chart.AllSeries;
			this.seriesIndex = -1;
		}
		public override bool IsValid()
		{
			return true;
		}
		protected override void OnVisibleChanged(EventArgs ev)
		{
			// An empty Controls collection marks a page whose controls have not been built yet, so
			// the build happens only once.
			if (this.Visible && this.Controls.Count == 0)
			{
				this.InitializeControls();
			}
		}
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			if (this.highlightBrush != null)
			{
				this.highlightBrush.Dispose();
			}
		}
		private void InitializeControls()
		{
			if (this.highlightBrush == null)
			{
				// Alpha 64 of 255 gives a faint tint of the system highlight colour, so the
				// preview drawn over it stays visible.
				this.highlightBrush = new SolidBrush(Color.FromArgb(64, SystemColors.Highlight.R, SystemColors.Highlight.G, SystemColors.Highlight.B));
			}
			this.SuspendLayout();
			// Supplies the localized text and layout for each control by the name passed to the
			// factory.
			ResourceLookup lookup = new ResourceLookup(this.resources, typeof(SeriesPage));
			CommandCollection commands = this.chart.Commands;
			this.lbBorderColor = ControlFactory.CreateLabel(lookup, "lbBorderColor");
			this.checkUseBorderForLines = ControlFactory.CreateCheckBox(lookup, "checkUseBorderForLines");
			this.lbFillColor = ControlFactory.CreateLabel(lookup, "lbFillColor");
			// The current series colour is passed as an ARGB integer so the editor opens on it.
			this.cbFillColor = ControlFactory.CreateCommandEditor(lookup, "cbFillColor", commands, 19, this.series.Color.ToArgb());
			this.checkPointLabels = ControlFactory.CreateCheckBox(lookup, "checkPointLabels");
			this.udMarkerSize = ControlFactory.CreateNumericUpDown(lookup, "udMarkerSize");
			this.lbMarkerSize = ControlFactory.CreateLabel(lookup, "lbMarkerSize");
			this.cbMarkerShape = ControlFactory.CreateComboBox(lookup, "cbMarkerShape");
			this.lbMarkerShape = ControlFactory.CreateLabel(lookup, "lbMarkerShape");
			this.lbGallery = ControlFactory.CreateLabel(lookup, "lbGallery");
			this.cbGallery = ControlFactory.CreateCommandComboBox(lookup, "cbGallery", commands, 27, 41, -1);
			this.cbBorderStyle = ControlFactory.CreateComboBox(lookup, "cbBorderStyle");
			this.cbBorderColor = ControlFactory.CreateCommandEditor(lookup, "cbBorderColor", commands, 19, this.series.Border.Color.ToArgb());
			this.lbBorderWeight = ControlFactory.CreateLabel(lookup, "lbBorderWeight");
			this.lbBorderStyle = ControlFactory.CreateLabel(lookup, "lbBorderStyle");
			this.cbBorderWeight = ControlFactory.CreateComboBox(lookup, "cbBorderWeight");
			this.lbSeries = ControlFactory.CreateLabel(lookup, "lbSeries");
			this.lbBorderEffect = ControlFactory.CreateLabel(lookup, "lbBorderEffect");
			this.cbBorderEffect = ControlFactory.CreateComboBox(lookup, "cbBorderEffect");
			this.lbScheme = ControlFactory.CreateLabel(lookup, "lbScheme");
			this.cbScheme = ControlFactory.CreateCommandComboBox(lookup, "cbScheme", commands, -1, 68, -1);
			this.lbPattern = ControlFactory.CreateLabel(lookup, "lbPattern");
			this.cbPattern = ControlFactory.CreateComboBox(lookup, "cbPattern");
			this.lbAlternateColor = ControlFactory.CreateLabel(lookup, "lbAlternateColor");
			this.cbAlternateColor = ControlFactory.CreateCommandEditor(lookup, "cbAlternateColor", commands, 19, this.series.AlternateColor.ToArgb());
			this.checkBorder = ControlFactory.CreateCheckBox(lookup, "checkBorder");
			this.lbGapWidth = ControlFactory.CreateLabel(lookup, "lbGapWidth");
			this.udGapWidth = ControlFactory.CreateNumericUpDown(lookup, "udGapWidth");
			this.radioSquare = ControlFactory.CreateRadioButton(lookup, "radioSquare");
			this.radioCylinder = ControlFactory.CreateRadioButton(lookup, "radioCylinder");
			this.radioCone = ControlFactory.CreateRadioButton(lookup, "radioCone");
			// The marker-size range is set before LoadValues, which widens it if the stored size
			// falls outside.
			this.udMarkerSize.Minimum = new decimal(1);
			this.udGapWidth.Increment = new decimal(10);
			this.groupFill = ControlFactory.CreateGroupBox(lookup, "groupFill", new Control[]
			{
				this.lbFillColor,
				this.cbFillColor,
				this.lbScheme,
				this.cbScheme,
				this.lbPattern,
				this.cbPattern,
				this.lbAlternateColor,
				this.cbAlternateColor
			});
			this.groupMarker = ControlFactory.CreateGroupBox(lookup, "groupMarker", new Control[]
			{
				this.udMarkerSize,
				this.lbMarkerSize,
				this.cbMarkerShape,
				this.lbMarkerShape,
				this.checkUseBorderForLines
			});
			this.groupBar = ControlFactory.CreateGroupBox(lookup, "groupBar", new Control[]
			{
				this.lbGapWidth,
				this.udGapWidth,
				this.radioSquare,
				this.radioCylinder,
				this.radioCone
			});
			this.groupBorder = ControlFactory.CreateGroupBox(lookup, "groupBorder", new Control[]
			{
				this.cbBorderStyle,
				this.cbBorderColor,
				this.lbBorderWeight,
				this.lbBorderStyle,
				this.lbBorderColor,
				this.cbBorderWeight,
				this.lbBorderEffect,
				this.cbBorderEffect,
				this.checkBorder
			});
			// Refresh and the handlers cast SelectedIndex straight to these enums, so the items
			// must stay in enum order.
			AxisFormatHelper.FillEnumItems(this.cbMarkerShape, typeof(MarkerShape));
			AxisFormatHelper.FillEnumItems(this.cbPattern, typeof(HatchStyle));
			AxisFormatHelper.FillEnumItems(this.cbBorderStyle, typeof(DashStyle));
			// Drops the last DashStyle entry (Custom) so only preset dash patterns can be picked
			// and index-to-style casts stay valid.
			this.cbBorderStyle.Items.RemoveAt(this.cbBorderStyle.Items.Count - 1);
			// Weights 1 to 5, so a selected index i stands for width i + 1.
			AxisFormatHelper.FillNumberItems(this.cbBorderWeight, 1, 5);
			AxisFormatHelper.FillEnumItems(this.cbBorderEffect, typeof(BorderEffect));
			// These combos are owner-drawn so each item shows a preview in the current colours.
			this.cbMarkerShape.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbPattern.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbBorderStyle.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbBorderWeight.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbBorderEffect.DrawMode = DrawMode.OwnerDrawFixed;
			this.cbMarkerShape.DrawItem += new DrawItemEventHandler(this.OnDrawMarkerShapeItem);
			this.cbPattern.DrawItem += new DrawItemEventHandler(this.OnDrawPatternItem);
			this.cbBorderStyle.DrawItem += new DrawItemEventHandler(this.OnDrawBorderStyleItem);
			this.cbBorderWeight.DrawItem += new DrawItemEventHandler(this.OnDrawBorderWeightItem);
			this.cbBorderEffect.DrawItem += new DrawItemEventHandler(this.OnDrawBorderEffectItem);
			// SelectionChangeCommitted fires only on user choices, so assigning SelectedIndex in
			// LoadValues does not trigger these handlers.
			this.cbBorderEffect.SelectionChangeCommitted += new EventHandler(this.OnBorderEffectChanged);
			this.cbScheme.SelectionChangeCommitted += new EventHandler(this.OnSchemeChanged);
			this.cbGallery.SelectionChangeCommitted += new EventHandler(this.OnGalleryChanged);
			this.cbAlternateColor.AddSelectionChanged(new EventHandler(this.OnAlternateColorChanged));
			this.cbFillColor.AddSelectionChanged(new EventHandler(this.OnFillColorChanged));
			this.cbBorderColor.AddSelectionChanged(new EventHandler(this.OnBorderColorChanged));
			this.checkBorder.CheckedChanged += new EventHandler(this.OnBorderCheckedChanged);
			this.Controls.AddRange(new Control[]
			{
				this.checkPointLabels,
				this.groupMarker,
				this.groupBar,
				this.groupBorder,
				this.groupFill,
				this.lbSeries,
				this.lbGallery,
				this.cbGallery
			});
			this.LoadValues();
			// Hooked after LoadValues so setting Checked while loading does not run
			// UpdateGalleryControls early.
			this.checkUseBorderForLines.CheckedChanged += new EventHandler(this.OnUseBorderForLinesChanged);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Commits the cached edits and control states to the target series, then repaints the
		/// chart.
		/// </summary>
		public override void Refresh()
		{
			SeriesAttributes seriesAttributes = null;
			int markerShape = -1;
			HatchStyle hatchStyle = HatchStyle.Horizontal;
			bool needPen = false;
			CultureInfo currentCulture = CultureInfo.CurrentCulture;
			if (this.seriesIndex < 0)
			{
				seriesAttributes = this.series;
			}
			else
			{
				seriesAttributes = this.chart.Series[this.seriesIndex];
			}
			if (seriesAttributes.Gallery != this.gallery)
			{
				// The gallery goes through the chart with seriesIndex, so -1 changes the gallery
				// of all series.
				this.chart.SetSeriesGallery(this.seriesIndex, (int)this.gallery);
			}
			// Fill and alternate colours are written only for a single series, in line with
			// UpdateFillControls disabling those editors for all series.
			if (this.seriesIndex >= 0)
			{
				if (seriesAttributes.Color != this.fillColor)
				{
					seriesAttributes.Color = this.fillColor;
				}
				if (seriesAttributes.AlternateColor != this.alternateColor)
				{
					seriesAttributes.AlternateColor = this.alternateColor;
				}
			}
			markerShape = this.cbMarkerShape.SelectedIndex;
			// An index of -1 means no shape is selected, and the stored marker shape is then left
			// as it is.
			if (markerShape >= 0)
			{
				seriesAttributes.MarkerShape = (MarkerShape)markerShape;
			}
			seriesAttributes.FillMode = this.fillMode;
			hatchStyle = (HatchStyle)this.cbPattern.SelectedIndex;
			if (seriesAttributes.Pattern != hatchStyle)
			{
				seriesAttributes.Pattern = hatchStyle;
			}
			// Recomputed from the cached gallery so that the choice between line and border below
			// follows the gallery just applied.
			this.UpdateGalleryProperties();
			needPen = ((this.galleryProps & GalleryProp.NeedPen) != 0);
			// Pen galleries get weight and style on the Line. The border also receives them only
			// when the border is used for lines, and galleries without a pen always put them on
			// the border. For example, weight index 2 gives width 3.
			if (needPen)
			{
				seriesAttributes.Line.Width = (short)(this.cbBorderWeight.SelectedIndex + 1);
				seriesAttributes.Line.Style = (DashStyle)this.cbBorderStyle.SelectedIndex;
			}
			if (!needPen || this.checkUseBorderForLines.Checked)
			{
				seriesAttributes.Border.Width = (short)(this.cbBorderWeight.SelectedIndex + 1);
				seriesAttributes.Border.Style = (DashStyle)this.cbBorderStyle.SelectedIndex;
			}
			if (seriesAttributes.Border.Color != this.borderColor)
			{
				seriesAttributes.Border.Color = this.borderColor;
			}
			seriesAttributes.Border.Effect = this.borderEffect;
			seriesAttributes.Border.Visible = this.checkBorder.Checked;
			seriesAttributes.Border.UseForLines = this.checkUseBorderForLines.Checked;
			seriesAttributes.PointLabels.Visible = this.checkPointLabels.Checked;
			seriesAttributes.MarkerSize = Convert.ToInt16(this.udMarkerSize.Value, currentCulture);
			// The control shows the gap and the series stores its complement, so a gap of 30 is
			// stored as volume 70.
			seriesAttributes.Volume = (short)(100 - Convert.ToInt16(this.udGapWidth.Value, currentCulture));
			if (this.radioSquare.Checked)
			{
				// The default BarShape value corresponds to the square radio button, matching
				// LoadValues.
				seriesAttributes.BarShape = default(BarShape);
			}
			else if (this.radioCylinder.Checked)
			{
				seriesAttributes.BarShape = BarShape.Cylinder;
			}
			else
			{
				seriesAttributes.BarShape = BarShape.Cone;
			}
			// For one series, values equal to the all-series ones are removed so the series keeps
			// inheriting them.
			if (this.seriesIndex != -1)
			{
				this.RemoveDefaultAttributes(seriesAttributes);
			}
			this.chart.RePaint(RepaintFlags.Repaint);
		}
		private void RemoveDefaultAttributes(SeriesAttributes seriesAttributes)
		{
			// The highest code is taken as the enum's member count minus one, which assumes the
			// codes run without gaps.
			AttributeCode last = (AttributeCode)(Enum.GetValues(typeof(AttributeCode)).Length - 1);
			SeriesAttributes allSeries = this.chart.AllSeries;
			for (AttributeCode attributeCode = AttributeCode.BarShape; attributeCode <= last; attributeCode++)
			{
				object attribute = allSeries.GetAttribute(attributeCode, false);
				object attribute2 = seriesAttributes.GetAttribute(attributeCode, false);
				// An attribute is removed only when both sides hold a value and the two are equal.
				// Attributes set on only one side are kept.
				if (attribute2 != null && attribute != null && attribute.Equals(attribute2))
				{
					seriesAttributes.RemoveAttribute(attributeCode);
				}
			}
			this.chart.RefreshAttributes(AttributeCode.DelayedMultiMask);
		}
		/// <summary>
		/// Copies the series into the cached fields and the controls, then sets visibility and
		/// enablement from the gallery and fill mode.
		/// </summary>
		private void LoadValues()
		{
			if (this.seriesIndex < 0)
			{
				this.lbSeries.Text = this.ambient.GetStringFromTable("AllSeries");
			}
			else
			{
				this.lbSeries.Text = this.series.ToString();
			}
			this.fillMode = this.series.FillMode;
			this.fillColor = this.series.Color;
			// An empty series colour is replaced by default series colour 0, giving the previews
			// and the Refresh comparison a concrete colour.
			if (this.fillColor.IsEmpty)
			{
				this.fillColor = this.ambient.GetDefaultSeriesColor(0);
			}
			this.alternateColor = this.series.AlternateColor;
			this.gallery = this.series.Gallery;
			this.UpdateGalleryProperties();
			bool needPen = (this.galleryProps & GalleryProp.NeedPen) != 0;
			this.checkUseBorderForLines.Checked = this.series.Border.UseForLines;
			// Shows the Line settings only when the gallery needs a pen and the border is not used
			// for lines, the same rule Refresh uses when writing. A width of 1 maps to index 0.
			if (needPen && !this.series.Border.UseForLines)
			{
				this.cbBorderWeight.SelectedIndex = this.series.Line.Width - 1;
				this.cbBorderStyle.SelectedIndex = (int)this.series.Line.Style;
			}
			else
			{
				this.cbBorderWeight.SelectedIndex = this.series.Border.Width - 1;
				this.cbBorderStyle.SelectedIndex = (int)this.series.Border.Style;
			}
			this.borderEffect = this.series.Border.Effect;
			this.borderColor = this.series.Border.Color;
			this.checkBorder.Checked = this.series.Border.Visible;
			this.cbScheme.SelectedIndex = (int)this.fillMode;
			this.cbPattern.SelectedIndex = (int)this.series.Pattern;
			this.cbBorderEffect.SelectedIndex = (int)this.borderEffect;
			int galleryItem;
			// Gallery values above 20 are looked up as command IDs. Lower ones map by arithmetic,
			// so gallery 3 becomes item 3 - 1 + 41 = 43.
			if ((int)this.gallery > 20)
			{
				ICommandCollection commands = this.chart.Commands;
				galleryItem = commands.GetCommandIndexFromID((int)this.gallery);
			}
			else
			{
				galleryItem = (int)this.gallery - 1 + 41;
			}
			// IndexOf returns -1 when the item is absent, which leaves the combo with no
			// selection.
			this.cbGallery.SelectedIndex = this.cbGallery.Items.IndexOf(galleryItem);
			this.checkPointLabels.Checked = this.series.PointLabels.Visible;
			int markerShape = (int)this.series.MarkerShape;
			if (markerShape >= 0)
			{
				this.cbMarkerShape.SelectedIndex = markerShape;
			}
			int markerSize = this.series.MarkerSize;
			// The range is widened before Value is set, because NumericUpDown throws for a value
			// outside Minimum..Maximum.
			if (markerSize < this.udMarkerSize.Minimum)
			{
				this.udMarkerSize.Minimum = markerSize;
			}
			else if (markerSize > this.udMarkerSize.Maximum)
			{
				this.udMarkerSize.Maximum = markerSize;
			}
			this.udMarkerSize.Value = markerSize;
			// The reverse of Refresh: volume 70 is shown as a gap width of 30.
			this.udGapWidth.Value = 100 - this.series.Volume;
			this.barShape = this.series.BarShape;
			if (this.barShape == default(BarShape))
			{
				this.radioSquare.Checked = true;
			}
			else if (this.barShape == BarShape.Cone)
			{
				this.radioCone.Checked = true;
			}
			else
			{
				this.radioCylinder.Checked = true;
			}
			// A different permission is checked for all series than for one series.
			this.cbGallery.Enabled = this.chart.IsAllowed(this.seriesIndex == -1 ? AllowChanges.Gallery : AllowChanges.SeriesGallery);
			this.UpdateGalleryControls();
			this.UpdateFillControls();
			this.UpdateBorderControls();
		}
		private void UpdateGalleryControls()
		{
			this.UpdateGalleryProperties();
			this.oneSeries = ((this.galleryProps & GalleryProp.OneSeries) != 0);
			bool marker = (this.galleryProps & GalleryProp.Marker) != 0;
			bool cylinder = (this.galleryProps & GalleryProp.Cylinder) != 0;
			bool needPen = (this.galleryProps & GalleryProp.NeedPen) != 0;
			this.groupMarker.Visible = marker;
			// The bar group appears only for galleries with the cylinder flag and without markers,
			// so the two groups are never both shown.
			this.groupBar.Visible = (!marker && cylinder);
			this.checkUseBorderForLines.Visible = needPen;
			if (needPen)
			{
				// For pen galleries the border checkbox is locked, and the group title reads Line
				// unless the border is used for lines.
				this.checkBorder.Enabled = false;
				this.groupBorder.Text = this.ambient.GetStringFromTable(this.checkUseBorderForLines.Checked ? "Border" : "Line");
			}
			else
			{
				this.checkBorder.Enabled = true;
				this.groupBorder.Text = this.ambient.GetStringFromTable("Border");
			}
			this.UpdateBorderControls();
		}
		private void UpdateGalleryProperties()
		{
			IGalleryType galleryType;
			int type;
			// Values up to 20 are resolved through the all-series attributes. Higher values come
			// from the chart's extensions, which also return the type code passed to
			// GetProperties.
			if ((int)this.gallery <= 20)
			{
				IGalleryTypeEx galleryTypeEx;
				this.chart.AllSeries.ResolveGalleryType(this.gallery, out galleryType, out galleryTypeEx);
				type = (int)this.gallery;
			}
			else
			{
				galleryType = this.chart.Extensions.GetGalleryType((int)this.gallery, out type);
			}
			this.galleryProps = galleryType.GetProperties(type);
		}
		/// <summary>
		/// For example, a single series with Pattern fill enables colour, alternate colour and
		/// pattern. Gradient enables colour and alternate colour, and Monochrome enables pattern
		/// only. All three are disabled for all series or a one-series gallery.
		/// </summary>
		private void UpdateFillControls()
		{
			this.cbFillColor.Enabled = (this.seriesIndex >= 0 && this.fillMode != FillMode.Monochrome && !this.oneSeries);
			this.cbAlternateColor.Enabled = (this.seriesIndex >= 0 && (this.fillMode == FillMode.Pattern || this.fillMode == FillMode.Gradient) && !this.oneSeries);
			this.cbPattern.Enabled = (this.seriesIndex >= 0 && (this.fillMode == FillMode.Monochrome || this.fillMode == FillMode.Pattern) && !this.oneSeries);
		}
		private void UpdateBorderControls()
		{
			bool borderVisible = this.checkBorder.Checked;
			bool lineOnly = (this.galleryProps & GalleryProp.NeedPen) != 0 && !this.checkUseBorderForLines.Checked;
			this.cbBorderEffect.Enabled = (borderVisible && !lineOnly);
			// The colour editor is enabled only with no effect, because CreatePreviewPen takes the
			// colour from the effect whenever one is set.
			this.cbBorderColor.Enabled = (borderVisible && !lineOnly && this.borderEffect == BorderEffect.None);
			// Weight and style remain editable when only the line is being edited, because Refresh
			// then writes them to the Line.
			this.cbBorderWeight.Enabled = borderVisible;
			this.cbBorderStyle.Enabled = borderVisible;
		}
		private void DrawItemBackground(object sender, DrawItemEventArgs e)
		{
			// Disabled combos get the control colour, selected items the highlight brush, and all
			// others the window colour.
			e.Graphics.FillRectangle(((Control)sender).Enabled ? (((e.State & DrawItemState.Selected) != DrawItemState.None) ? this.highlightBrush : SystemBrushes.Window) : SystemBrushes.Control, e.Bounds);
		}
		private void OnDrawBorderEffectItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			if (e.Index < 0)
			{
				return;
			}
			using (StringFormat stringFormat = new StringFormat())
			{
				stringFormat.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(this.ambient.GetStringFromTable(this.cbBorderEffect.Items[e.Index].ToString()), e.Font, SystemBrushes.WindowText, e.Bounds, stringFormat);
			}
		}
		private void OnDrawPatternItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			if (e.Index < 0)
			{
				return;
			}
			// The item index is reduced modulo 53 before being cast to HatchStyle.
			HatchStyle hatchStyle = (HatchStyle)(e.Index % 53);
			// Monochrome fill previews in black on white. Other modes use the cached fill and
			// alternate colours.
			Brush brush = new HatchBrush(hatchStyle, (this.fillMode != FillMode.Monochrome) ? this.fillColor : Color.Black, (this.fillMode != FillMode.Monochrome) ? this.alternateColor : Color.White);
			Rectangle bounds = e.Bounds;
			bounds.Inflate(-3, -3);
			e.Graphics.FillRectangle(brush, bounds);
			e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, bounds);
			brush.Dispose();
		}
		/// <summary>
		/// Returns a pen the caller must dispose. With a border effect, its colour comes from the
		/// fill colour (black when empty), otherwise from the cached border colour.
		/// </summary>
		private Pen CreatePreviewPen(int width, DashStyle style)
		{
			Color color = this.fillColor;
			if (color.IsEmpty)
			{
				color = Color.Black;
			}
			if (this.borderEffect != default(BorderEffect))
			{
				color = AxisFormatHelper.GetEffectColor(this.borderEffect, color);
			}
			else
			{
				color = this.borderColor;
			}
			return new Pen(color, width)
			{
				DashStyle = style
			};
		}
		private void OnDrawBorderStyleItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			// The item index is cast to DashStyle, relying on the list being filled in enum order.
			Pen pen = this.CreatePreviewPen(2, (DashStyle)e.Index);
			// Draws a horizontal line through the vertical centre, inset 2 pixels at each end.
			int num = (e.Bounds.Y + e.Bounds.Bottom) / 2;
			e.Graphics.DrawLine(pen, e.Bounds.X + 2, num, e.Bounds.Right - 2, num);
			pen.Dispose();
		}
		private void OnDrawBorderWeightItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			// Index i is previewed at width i + 1, matching the 1 to 5 items.
			Pen pen = this.CreatePreviewPen(e.Index + 1, DashStyle.Solid);
			int num = (e.Bounds.Y + e.Bounds.Bottom) / 2;
			e.Graphics.DrawLine(pen, e.Bounds.X + 2, num, e.Bounds.Right - 2, num);
			pen.Dispose();
		}
		private void OnDrawMarkerShapeItem(object sender, DrawItemEventArgs e)
		{
			this.DrawItemBackground(sender, e);
			if (e.Index < 0)
			{
				return;
			}
			Brush brush = new SolidBrush(this.fillColor);
			Pen pen = this.CreatePreviewPen(1, DashStyle.Solid);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The marker is centred in the item with a size of half the height minus 2, so a
			// 16-pixel row gives 6.
			SeriesMarkPainter.DrawMarkerShape(new GraphicsEx(e.Graphics), e.Bounds.X + e.Bounds.Width / 2, e.Bounds.Y + e.Bounds.Height / 2, e.Bounds.Height / 2 - 2, (MarkerShape)e.Index, brush, pen, pen, false, null, null, this.fillColor);
			pen.Dispose();
			brush.Dispose();
		}
		/// <summary>
		/// Reverses the mapping in LoadValues: item 43 becomes gallery 3. Items outside 41 to 60
		/// are looked up as commands, and nothing reaches the chart until Refresh.
		/// </summary>
		private void OnGalleryChanged(object sender, EventArgs e)
		{
			int num = (int)this.cbGallery.SelectedItem;
			if (num < 41 || num > 60)
			{
				ICommandCollection commands = this.chart.Commands;
				this.gallery = (Gallery)commands.GetCommandFromIndex(num).ID;
			}
			else
			{
				this.gallery = (Gallery)(num - 41 + 1);
			}
			this.UpdateGalleryControls();
			this.UpdateFillControls();
		}
		private void OnSchemeChanged(object sender, EventArgs e)
		{
			// The scheme combo lists fill modes in enum order, the same order LoadValues relies on
			// when it assigns SelectedIndex.
			this.fillMode = (FillMode)this.cbScheme.SelectedIndex;
			this.UpdateFillControls();
		}
		private void OnBorderEffectChanged(object sender, EventArgs e)
		{
			this.borderEffect = (BorderEffect)this.cbBorderEffect.SelectedIndex;
			// These three previews draw with CreatePreviewPen, whose colour depends on the effect.
			this.cbMarkerShape.Invalidate();
			this.cbBorderWeight.Invalidate();
			this.cbBorderStyle.Invalidate();
			this.UpdateBorderControls();
		}
		private void OnFillColorChanged(object sender, EventArgs e)
		{
			// A non-negative ID picks a palette colour while keeping the current alpha. Otherwise
			// the editor's flags are read as a full ARGB value.
			int num = this.cbFillColor.GetSelectedId();
			if (num >= 0)
			{
				this.fillColor = Color.FromArgb(this.fillColor.A, this.ambient.GetPaletteColor(num));
			}
			else
			{
				this.fillColor = Color.FromArgb(this.cbFillColor.GetFlags());
			}
			// The pattern preview uses the fill colour, and the pen previews use it when an effect
			// is set.
			this.cbPattern.Invalidate();
			this.cbMarkerShape.Invalidate();
			this.cbBorderWeight.Invalidate();
			this.cbBorderStyle.Invalidate();
		}
		private void OnAlternateColorChanged(object sender, EventArgs e)
		{
			int num = this.cbAlternateColor.GetSelectedId();
			if (num >= 0)
			{
				this.alternateColor = Color.FromArgb(this.alternateColor.A, this.ambient.GetPaletteColor(num));
			}
			else
			{
				this.alternateColor = Color.FromArgb(this.cbAlternateColor.GetFlags());
			}
			// Only the pattern preview uses the alternate colour.
			this.cbPattern.Invalidate();
		}
		private void OnBorderColorChanged(object sender, EventArgs e)
		{
			int num = this.cbBorderColor.GetSelectedId();
			if (num >= 0)
			{
				this.borderColor = Color.FromArgb(this.borderColor.A, this.ambient.GetPaletteColor(num));
			}
			else
			{
				this.borderColor = Color.FromArgb(this.cbBorderColor.GetFlags());
			}
			// The pattern preview is not repainted because it does not use the border colour.
			this.cbMarkerShape.Invalidate();
			this.cbBorderWeight.Invalidate();
			this.cbBorderStyle.Invalidate();
		}
		private void OnBorderCheckedChanged(object sender, EventArgs e)
		{
			this.UpdateBorderControls();
		}
		private void OnUseBorderForLinesChanged(object sender, EventArgs e)
		{
			// Updates the group title and border enablement, which both depend on this checkbox.
			this.UpdateGalleryControls();
		}
	}
}
