/*
 * The chart's public parts, created on first use where the chart can do without them, and the
 * ambient members its parts reach it through: palette and element colors, strings, graphics
 * preparation, scale updates, bars and adornments.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Resources;
	using System.Windows.Forms;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.UI;

	public partial class Chart
	{
		#region Public parts
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GlobalAttributes AllSeries { get { return allSeries; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaneCollection Panes { get { return panes; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pane MainPane { get { return panes[0]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisXCollection AxesX { get { return axesX; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AxisYCollection AxesY { get { return MainPane.Axes; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisX AxisX { get { return axesX[0]; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisY AxisY { get { return MainPane.AxisY; } }
		/// <summary>
		/// The secondary Y axis of the main pane, added on first use.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisY AxisY2
		{
			get
			{
				if (AxesY.Count < 2)
					AxesY.Add(new AxisY());
				return AxesY[1];
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SeriesAttributesCollection Series
		{
			get
			{
				if (seriesAttributes == null)
				{
					seriesAttributes = new SeriesAttributesCollection(this);
					seriesAttributes.SyncWithData(data);
				}
				return seriesAttributes;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PointAttributesCollection Points { get { if (points == null) points = new PointAttributesCollection(this); return points; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ConditionalAttributesCollection ConditionalAttributes { get { if (conditionalAttributes == null) conditionalAttributes = new ConditionalAttributesCollection(this, Points); return conditionalAttributes; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TitleCollection Titles { get { if (titles == null) titles = new TitleCollection(this); return titles; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LegendBox LegendBox { get { if (legendBox == null) { legendBox = new LegendBox(this); AddBar(legendBox, false); } return legendBox; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataGrid DataGrid { get { if (dataGrid == null) { dataGrid = new DataGrid(this); dataGrid.Visible = false; AddBar(dataGrid, false); } return dataGrid; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolBar ToolBar { get { if (toolBar == null) { toolBar = new ToolBar(this); toolBar.Visible = false; CommandBuilder.PopulateToolBar(Commands, toolBar, false, false); AddBar(toolBar, false); } return toolBar; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolBar MenuBar { get { if (menuBar == null) { menuBar = new ToolBar(this); menuBar.Visible = false; menuBar.ShowImages = false; CommandBuilder.PopulateToolBar(Commands, menuBar, false, false); AddBar(menuBar, false); } return menuBar; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CommandCollection Commands { get { if (commands == null) CreateCommands(false, false, false); return commands; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ExtensionCollection Extensions { get { if (extensions == null) extensions = new ExtensionCollection(this); return extensions; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataValues Data { get { return data; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RandomData RandomData { get { if (randomData == null) randomData = new RandomData(data); randomData.Attach(data); return randomData; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RealTimeSettings RealTime { get { if (realTime == null) realTime = new RealTimeSettings(data); return realTime; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataSourceSettings DataSourceSettings { get { if (dataSourceSettings == null) dataSourceSettings = new DataSourceSettings(this); return dataSourceSettings; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HighlightAttributes Highlight { get { return highlightAttributes; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PersonalizeAttributes Personalize { get { if (personalize == null) personalize = new PersonalizeAttributes(this); return personalize; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Printer Printer { get { if (printer == null) printer = new Printer(this); return printer; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Attributes3D View3D { get { return view3D; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins PlotAreaMargin { get { return plotAreaMargin; } }
		public AxesStyle AxesStyle { get { return axesStyle; } set { axesStyle = value; RePaint(RepaintFlags.AllCalcs | RepaintFlags.Redraw); } }
		public Color PlotAreaColor { get { return plotAreaColor.IsEmpty ? SystemColors.Window : plotAreaColor; } set { plotAreaColor = value; RePaint(RepaintFlags.Redraw); } }
		public IAdornment Background { get { return frame.Background; } set { SetBackgroundAdornment(value); } }
		public IAdornment Border { get { return frame.Border; } set { SetBorderAdornment(value); } }

		/// <summary>
		/// The palette name; a change reloads the colors and repaints everything colored.
		/// </summary>
		public string Palette
		{
			get { return palette.Name; }
			set { palette = new Palette(value); RePaint(RepaintFlags.Color | RepaintFlags.Redraw); }
		}

		/// <summary>
		/// Zoom lets the user drag a rectangle to zoom; turning it off shows every value again.
		/// </summary>
		public bool Zoom
		{
			get { return zoom; }
			set
			{
				zoom = value;
				if (!value)
					foreach (Axis a in GetAllAxes(true))
						a.ZoomOff();
				RePaint(RepaintFlags.AllCalcs | RepaintFlags.Redraw);
			}
		}

		/// <summary>
		/// Shows 100 divided by the percentage of the X values, e.g. 200 shows half of them.
		/// </summary>
		public void ZoomToPercentage(int percentage)
		{
			double min = AxisX.Min, max = AxisX.Max, last = 0;
			// A category X axis (no X values) is not scaled to Min and Max: its points stand one
			// unit apart from 1, or from a Min that was set, and a view from a to b shows b - a + 1.
			if (!scaleInfo.UseXData)
			{
				min = AxisX.AutoScale ? 1 : min;
				max = min + Data.Points;
				last = 1;
			}
			AxisX.Zoom(min, min + (max - min) * 100 / percentage - last);
			zoom = true;
			RePaint(RepaintFlags.AllCalcs | RepaintFlags.Redraw);
		}

		public bool ShouldSerializeCommands() { return commands != null; }
		public bool ShouldSerializeConditionalAttributes() { return conditionalAttributes != null && conditionalAttributes.Count != 0; }
		public bool ShouldSerializeDataGrid() { return dataGrid != null; }
		public bool ShouldSerializeExtensions() { return extensions != null && extensions.Count != 0; }
		public bool ShouldSerializeLegendBox() { return legendBox != null; }
		public bool ShouldSerializeMenuBar() { return menuBar != null; }
		public bool ShouldSerializePanes() { return panes.Count > 1; }
		public bool ShouldSerializePoint() { return points != null && points.Count != 0; }
		public bool ShouldSerializeTitles() { return titles != null && titles.Count != 0; }
		public bool ShouldSerializeToolBar() { return toolBar != null; }
		public bool ShouldSerializeBackColor() { return BackColor != DefaultBackColor; }
		#endregion

		#region Internal helpers
		internal AttributesBase GlobalAttributes { get { return allSeries.Attributes; } }
		internal string GetStringFromTable(string key) { return LookupString(key); }
		internal void PrepareGraphics(IGraphicsEx gx) { gx.Smooth = smoothFlags; }
		internal bool OverridesSeriesAttributes(AttributeCode code) { return seriesAttributes != null && seriesAttributes.Count != 0; }
		internal MessageBoxOptions GetOwnerWindow() { return RightToLeft == RightToLeft.Yes ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : 0; }
		internal void Hook(IAdornment background) { frame.Background = background; }

		/// <summary>
		/// Applies a gallery command to one series or, with -1, to all of them: the built-in
		/// galleries' commands follow Line (Lines) in gallery order; an extension's gallery is
		/// known by its command id.
		/// </summary>
		internal void ApplyGalleryCommand(int series, int command)
		{
			int gallery = command - (int)CommandId.Line + (int)Gallery.Lines;
			if (gallery < (int)Gallery.Lines || gallery > (int)Gallery.Gantt)
				gallery = command;
			SetSeriesGallery(series, gallery);
		}
		internal void SetSeriesGallery(int series, int gallery) { (series < 0 ? allSeries : Series[series]).Gallery = (Gallery)gallery; }

		/// <summary>
		/// Builds the command collection and the handler that carries its commands out.
		/// </summary>
		internal void CreateCommands(bool fullReset, bool skipExtensions, bool reserved)
		{
			commands = new CommandCollection();
			CommandBuilder.InitCommands(this, fullReset, skipExtensions);
			commandHandler = new ChartCommandHandler();
			commandHandler.Attach(this);
			commandHandler.RefreshCommands(RepaintFlags.All);
		}
		internal void m_disconnectCommands(bool fullReset) { commandHandler = null; }
		internal void m_setRepaintFlags(RepaintFlags rf) { AddPendingUpdates(rf); }

		/// <summary>
		/// The named resource set of this assembly for the UI culture, read into the given set type
		/// (null for the plain one) by a resource manager, which picks the reader the file needs.
		/// </summary>
		internal ResourceSet CreateResourceSet(string name, Type type) { return CreateResourceManager(name, type).GetResourceSet(CultureInfo.CurrentUICulture, true, true); }
		void LoadStrings() { resourceSet = CreateResourceSet("CfxStrings", null); }
		internal static ResourceManager CreateResourceManager(string name, Type type) { return new ResourceManager("DravoTec.WinForms." + name, typeof(Chart).Assembly, type); }

		/// <summary>
		/// A resource of this assembly by file name: a .png as an Image, anything else as its
		/// bytes; null when it is missing.
		/// </summary>
		internal static Image GetResourceImage(string name, bool required) { return (Image)LoadImage(name, required); }
		internal static object LoadImage(string name, bool required)
		{
			Stream stream = typeof(Chart).Assembly.GetManifestResourceStream("DravoTec.WinForms.Res." + name);
			if (stream == null)
				return null;
			if (name.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
				return Image.FromStream(stream);
			byte[] data = new byte[stream.Length];
			stream.Read(data, 0, data.Length);
			return data;
		}

		internal void DisplayError(string message, string detail)
		{
			MessageBox.Show(detail == null ? message : message + "\n" + detail, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, GetOwnerWindow());
		}

		/// <summary>
		/// The look a gallery gives a highlighted point: a thicker border or line in the
		/// highlight manager's color.
		/// </summary>
		internal static PointAttributes GenerateHighlight(Gallery gallery, object manager)
		{
			PointAttributes attributes = new PointAttributes();
			if (gallery == Gallery.Lines)
				attributes.Line.Width = 3;
			else
				attributes.Border.Width = 2;
			return attributes;
		}

		internal Bitmap GetBitmap(object parameter)
		{
			Size size = exportImageSize.IsEmpty ? ClientSize : exportImageSize;
			return frame.PaintToBitmap(size, PaintBar.Background | PaintBar.Adornment | PaintBar.Client);
		}

		internal System.Drawing.Imaging.Metafile GetMetafile(object parameter)
		{
			Size size = exportImageSize.IsEmpty ? ClientSize : exportImageSize;
			System.Drawing.Imaging.Metafile mf;
			using (Graphics g = CreateGraphics())
			{
				IntPtr hdc = g.GetHdc();
				mf = new System.Drawing.Imaging.Metafile(hdc, new Rectangle(Point.Empty, size), System.Drawing.Imaging.MetafileFrameUnit.Pixel);
				g.ReleaseHdc(hdc);
			}
			frame.PaintToMetafile(mf, size);
			return mf;
		}
		#endregion
	}
}
