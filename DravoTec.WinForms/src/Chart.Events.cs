/*
 * The chart as the ambient of its parts (IAmbient, IAdornmentHost, IContainerX, IDataAmbient),
 * its events, persistence, export and import.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using DravoTec.WinForms.Internal;

	public partial class Chart
	{
		#region Events
		public event CustomPaintEventHandler PrePaint;
		public event CustomPaintEventHandler PostPaint;
		public event CommandUIEventHandler UserCommand;
		public event CommandUIEventHandler InternalCommand;
		public event PointLabelEventHandler GetPointLabel;
		public event EventHandler<AxisLabelEventArgs> GetAxisLabel;
		public event EventHandler<PaintMarkerEventArgs> PrePaintMarker;
		public event EventHandler<PaintMarkerEventArgs> PaintMarker;
		public event EventHandler<ConditionalAttributesEventArgs> GetConditionalAttributes;
		public event EventHandler<AxisEventArgs> UserScroll;
		public event EventHandler<UserZoomingEventArgs> UserZooming;
		public event EventHandler UserZoom;
		public event EventHandler AttributesChanged;

		/// <summary>
		/// Each raiser calls its event only when a handler is attached and AllowEvents holds, that
		/// is, no BeginInit is open and no Serialize is running; events raised during designer
		/// initialization or while settings load are dropped, not queued.
		/// </summary>
		internal void OnPrePaint(CustomPaintEventArgs e) { if (PrePaint != null && AllowEvents) PrePaint(this, e); }
		internal void OnPostPaint(CustomPaintEventArgs e) { if (PostPaint != null && AllowEvents) PostPaint(this, e); }
		internal void OnUserCommand(CommandUIEventArgs e) { if (UserCommand != null && AllowEvents) UserCommand(this, e); }
		internal void OnInternalCommand(CommandUIEventArgs e) { if (InternalCommand != null && AllowEvents) InternalCommand(this, e); }
		internal void OnGetPointLabel(PointLabelEventArgs e) { if (GetPointLabel != null && AllowEvents) GetPointLabel(this, e); }
		internal void OnGetAxisLabel(AxisLabelEventArgs e) { if (GetAxisLabel != null && AllowEvents) GetAxisLabel(this, e); }
		internal void OnPrePaintMarker(PaintMarkerEventArgs e) { if (PrePaintMarker != null && AllowEvents) PrePaintMarker(this, e); }
		internal void OnPaintMarker(PaintMarkerEventArgs e) { if (PaintMarker != null && AllowEvents) PaintMarker(this, e); }
		internal void OnConditionalAttributes(ConditionalAttributesEventArgs e) { if (GetConditionalAttributes != null && AllowEvents) GetConditionalAttributes(this, e); }
		internal void OnUserScroll(AxisEventArgs e) { if (UserScroll != null && AllowEvents) UserScroll(this, e); }
		void OnUserZooming(UserZoomingEventArgs e) { if (UserZooming != null && AllowEvents) UserZooming(this, e); }
		void OnUserZoom(EventArgs e) { if (UserZoom != null && AllowEvents) UserZoom(this, e); }
		void OnAttributesChanged(EventArgs e) { if (AttributesChanged != null && AllowEvents) AttributesChanged(this, e); }
		#endregion

		#region IAmbient
		ScaleInfoBase IAmbient.ScaleInfo { get { return scaleInfo; } }
		AttributesBase IAmbient.GlobalAttributes { get { return GlobalAttributes; } }
		CultureInfo IAmbient.Culture { get { return Culture; } }
		bool IAmbient.DesignMode { get { return DesignMode; } }
		bool IAmbient.RightToLeft { get { return RightToLeft == RightToLeft.Yes; } }
		/// <summary>
		/// HasEvent is true whatever handlers are attached.
		/// </summary>
		bool IAmbient.HasEvent { get { return true; } }
		/// <summary>
		/// Uses ShouldSerializeExtensions, so the answer is true only for a created, non-empty
		/// collection, and asking never creates the collection the way the Extensions property
		/// does.
		/// </summary>
		bool IAmbient.HasExtensions { get { return ShouldSerializeExtensions(); } }
		HighlightAttributes IAmbient.HighlightManager { get { return highlightAttributes; } }
		ILegendItemCollection[] IAmbient.LegendBoxItems
		{
			// Two sources, in this order: the per-series collection once it exists, else the
			// chart-wide attributes, then the main X axis. The cast through object gives both
			// branches of the conditional one type.
			get { return new ILegendItemCollection[] { (ILegendItemCollection)(seriesAttributes != null ? (object)seriesAttributes : allSeries), AxisX }; }
		}
		void IAmbient.Repaint(RepaintFlags flags) { RePaint(flags); }
		string IAmbient.GetStringFromTable(string key) { return GetStringFromTable(key); }
		Color IAmbient.GetPaletteColor(int index) { return palette.GetSeriesColor(index); }
		Color IAmbient.GetDefaultSeriesColor(int index) { return palette.GetSeriesColor(index); }
		/// <summary>
		/// Reading Commands builds the command collection and its handler on first use, so a part
		/// asking for a command can create them.
		/// </summary>
		ICommand IAmbient.GetCommand(CommandId id) { return Commands[id]; }
		void IAmbient.GetSeriesAxes(int series, out AxisX axisX, out AxisY axisY)
		{
			// GetSeriesAttributes falls back to the chart-wide attributes for a negative or
			// out-of-range index, so every series gets axes even before per-series attributes
			// exist.
			SeriesAttributes attributes = GetSeriesAttributes(series);
			axisX = attributes.AxisX;
			axisY = attributes.AxisY;
		}
		bool IAmbient.IsSeriesVisible(int series) { return GetSeriesAttributes(series).Visible; }
		void IAmbient.PrepareGraphics(IGraphicsEx gx) { PrepareGraphics(gx); }
		/// <summary>
		/// Brings the scale up to date outside a paint too; without graphics or rectangle the
		/// control's own and its last client rectangle are used.
		/// </summary>
		void IAmbient.UpdateScaleInfo(IGraphicsEx gx, bool printing, Rectangle r)
		{
			// An empty rectangle means no paint is under way; LayoutNow lays out only if a layout
			// is pending and no update is open, and the frame's inside rectangle then serves as
			// the plot area.
			if (r.IsEmpty)
			{
				LayoutNow();
				r = frame.InsideRectangle;
			}
			// A collapsed control has no room to scale into, so the scale is left as it was.
			if (r.Width <= 0 || r.Height <= 0)
				return;
			scaleInfo.UpdateScale();
			if (gx != null)
				scaleInfo.PaintScale(gx, printing, ref r);
			else
				// Before the window exists, GraphicsEx scales on a 1×1 bitmap of its own.
				using (Graphics g = IsHandleCreated ? CreateGraphics() : null)
				using (GraphicsEx gxScreen = new GraphicsEx(g))
					scaleInfo.PaintScale(gxScreen, printing, ref r);
		}
		/// <summary>
		/// Only a legend box that already exists is repainted; going through the LegendBox property
		/// would create and dock one.
		/// </summary>
		void IAmbient.ReloadLegendBox() { if (legendBox != null) legendBox.Repaint(); }
		void IAmbient.SetFocus() { Focus(); }
		void IAmbient.AfterUserChange() { RePaint(RepaintFlags.Redraw); }
		void IAmbient.ReplaceAxis(Axis axis, Axis newAxis)
		{
			// Enumerating Series creates the per-series collection, synced with the data, when it
			// does not exist yet. A series using the old axis as X or as Y is moved to the new
			// one.
			foreach (SeriesAttributes attributes in Series)
			{
				if (attributes.AxisX == axis)
					attributes.AxisX = (AxisX)newAxis;
				if (attributes.AxisY == axis)
					attributes.AxisY = (AxisY)newAxis;
			}
		}
		#endregion

		#region IAmbientDisplay, IFrameAmbient, IAdornmentHost
		Font IAmbientDisplay.AmbientFont { get { return Font; } }
		void IAmbientDisplay.Repaint() { Invalidate(); }
		/// <summary>
		/// The fixed elements map to the control's own colors first; for instance ElementColor.Pane
		/// follows PlotAreaColor, which is the Window system color until a plot area color is set.
		/// </summary>
		Color IAmbientDisplay.GetElementColor(ElementColor element)
		{
			switch (element)
			{
				case ElementColor.Background: return BackColor;
				case ElementColor.Text: case ElementColor.ChartFont: return ForeColor;
				case ElementColor.Pane: case ElementColor.InsideColor: return PlotAreaColor;
				case ElementColor.GridLines: return SystemColors.ControlDark;
				case ElementColor.Scrollbar: return SystemColors.Control;
				case ElementColor.ScrollbarText: return SystemColors.ControlText;
			}
			// The palette holds the first 28 elements; the rest are plain system colors.
			if ((int)element < 28)
				return palette.GetElementColor(element);
			// Past the palette's range, Transparency and ListBack come out transparent and any
			// other element gets the Window system color.
			return element == ElementColor.Transparency || element == ElementColor.ListBack ? Color.Transparent : SystemColors.Window;
		}
		int IAmbientDisplay.LogicalToPhysical(int value) { return ScaleInfoBase.LogicalToScreen(value); }
		/// <summary>
		/// Opens the context menu of a UI object at a point given in screen coordinates.
		/// </summary>
		void IAmbientDisplay.ShowContextMenu(Point point, IUIObject uiObject, bool keyboard)
		{
			// Without a UI object no menu opens. The menu is given the chart and the point in its
			// client coordinates, so the screen point passed in is converted back first.
			if (uiObject != null)
				((ICommandCollection)Commands).ShowCommandMenu(null, uiObject.GetCommandMenu(), this, PointToClient(point), null, CommandMenuFlags.TopMenu, uiObject);
		}
		/// <summary>
		/// Adding Layout makes RePaint mark the layout pending, so the new margins take effect at
		/// the next paint.
		/// </summary>
		void IFrameAmbient.UpdateMargin(RepaintFlags repaint) { RePaint(repaint | RepaintFlags.Layout); }
		void IFrameAmbient.GetMargins(ref Size ptMinGap, ref Size ptMaxGap) { scaleInfo.GetPlotMargins(ref ptMinGap, ref ptMaxGap); }
		IFrameAmbient IAdornmentHost.FrameAmbient { get { return this; } }
		/// <summary>
		/// The now flag is not honored: the layout is always deferred to the next paint.
		/// </summary>
		void IAdornmentHost.RecalcLayout(bool now) { RecalcLayout(); }
		/// <summary>
		/// RecalcLayout already invalidates, so a layout request also repaints; a repaint-only
		/// request just invalidates.
		/// </summary>
		void IAdornmentHost.OnAdornmentDirty(bool layout, bool repaint)
		{
			if (layout)
				RecalcLayout();
			if (repaint)
				Invalidate();
		}
		/// <summary>
		/// A skin's element is painted in the colour its adornment named through SetElementInfo;
		/// laid out without graphics, it paints nothing.
		/// </summary>
		void IAdornmentHost.DrawElement(IGraphicsEx gx, AdornmentElement element, ref Rectangle r)
		{
			if (gx != null)
				using (Brush brush = new SolidBrush(((IAmbientDisplay)this).GetElementColor(adornmentColor)))
					gx.FillRectangle(brush, r);
		}
		void IAdornmentHost.PaintBackground(ref PaintInfo paintInfo, ref Rectangle r, DockBorder border)
		{
			// The dock border is not used; the frame's background adornment is filled over the
			// chart's BackColor.
			AxisFormatHelper.FillBackground(paintInfo.gx, ref r, frame.Background, BackColor);
		}
		/// <summary>
		/// The color from the last SetElementInfo call holds for every element drawn after it until
		/// the next call, whatever element DrawElement is passed.
		/// </summary>
		ElementColor adornmentColor;
		void IAdornmentHost.SetElementInfo(AdornmentElement element, ElementColor color) { adornmentColor = color; }
		#endregion

		#region IContainerX, IDualData, IDataAmbient
		object IContainerX.Window { get { return this; } }
		/// <summary>
		/// loadPaletteNames fills paletteNames before the array is handed out.
		/// </summary>
		string[] IContainerX.PaletteNames { get { loadPaletteNames(); return paletteNames; } }
		bool IContainerX.ValidateSeriesGallery { get { return true; } }
		CommandCollection IContainerX.Commands { get { return Commands; } }
		Rectangle IContainerX.PlotArea { get { return (Rectangle)scaleInfo.m_rcChart; } }
		void IContainerX.AddBar(IDockableBar bar, bool designMode) { AddBar(bar, designMode); }
		/// <summary>
		/// The bar leaves the frame at once; the layout catches up at the next paint.
		/// </summary>
		void IContainerX.RemoveBar(IDockableBar bar) { frame.RemoveBar(bar); RecalcLayout(); }
		Color[] IContainerX.GetPaletteColors() { return palette.Colors; }
		Font IContainerX.DefaultFont() { return Font; }
		IPersistBase IContainerX.CreateBinaryWriter(Stream stream) { return new BinaryPersister(stream); }
		IPersistBase IContainerX.CreateBinaryReader(Stream stream) { return new BinaryPersistReader(stream); }
		// A click follows the link: a post back goes to its element as the click command (-1),
		// an address is handed to the system; hovering follows nothing.
		void IContainerX.NavigateToHyperlink(ILink link, bool hover)
		{
			Link l = (Link)link;
			bool stop = false;
			if (!hover && l.PostBack)
				l.Owner.OnCommandEvent(this, new CommandsEventArgs(-1, 0), ref stop);
			else if (!hover)
				System.Diagnostics.Process.Start(l.Url);
		}
		// Turns a pixel position into values of the main axes (Get) or back (Set); a horizontal
		// chart runs its X axis along the pixels' y.
		bool IContainerX.SolveAttach(AttachOperation operation, ref int x, ref int y, ref double dx, ref double dy)
		{
			if (scaleInfo.m_bHorizontal)
				AxisFormatHelper.Swap(ref x, ref y);
			if (operation == AttachOperation.Get)
			{
				dx = AxisX.PixelToValue(x);
				dy = AxisY.PixelToValue(y);
			}
			else
			{
				x = AxisX.ValueToPixel(dx);
				y = AxisY.ValueToPixel(dy);
			}
			// Swapping back returns the pixels in the caller's orientation. For a horizontal
			// chart, Set turns dx into a pixel held in x, which this swap moves into y.
			if (scaleInfo.m_bHorizontal)
				AxisFormatHelper.Swap(ref x, ref y);
			// Every conversion is reported as successful.
			return true;
		}
		/// <summary>
		/// The bar is added first and PostAdd called after, so PostAdd sees it already in the
		/// frame.
		/// </summary>
		void AddBar(IDockableBar bar, bool designMode) { frame.Add(bar, designMode); frame.PostAdd(bar); }
		IDataEx IDualData.Data { get { return data; } }
		IDataEx IDualData.RawData { get { return rawData; } }
		/// <summary>
		/// The whole value layer is repainted; point, gallery and offset do not narrow it.
		/// </summary>
		void IDataAmbient.InvalidatePoint(int point, GalleryProp galleryProp, bool connected, bool scrollLabels, int offset) { RePaint(RepaintFlags.Values); }
		/// <summary>
		/// Without invalidate the scroll asks for no repaint at all.
		/// </summary>
		void IDataAmbient.ScrollPlotArea(int points, bool scrollLabels, bool invalidate) { if (invalidate) RePaint(RepaintFlags.Values); }
		void IDataAmbient.ResetAxesScale() { RePaint(RepaintFlags.Scale); }
		void IDataAmbient.ChangeDataSourceAtDesignTime() { RePaint(RepaintFlags.All); }
		#endregion

		#region Persistence
		void IPersistable.Serialize(bool writeMode, IPersistBase persist)
		{
			// The counter makes AllowEvents false and IsSerializing true while the parts are
			// written or read; a counter rather than a flag lets a nested Serialize keep it
			// raised.
			serializing++;
			// Every group of settings travels unless the caller chose some.
			if (persist.FileContents == 0)
				persist.FileContents = -1;
			// The finally lowers the counter even when a part throws, so events are not silenced
			// for good after a failed read.
			try
			{
				// One method both writes and reads, so these calls come in the same order either
				// way.
				persist.Serialize("AllSeries", allSeries, null, ObjFlags.Owned | ObjFlags.Embeddable);
				persist.Serialize("View3D", view3D, null, ObjFlags.Owned | ObjFlags.Embeddable);
				persist.Serialize("Panes", panes, null, ObjFlags.Owned | ObjFlags.Defaultable | ObjFlags.Embeddable);
				persist.Serialize("AxesX", axesX, null, ObjFlags.Owned | ObjFlags.Defaultable | ObjFlags.Embeddable);
				// Series, Titles and Extensions go through their properties, so serializing
				// creates those collections when they are still missing.
				persist.Serialize("Series", Series, null, ObjFlags.Owned | ObjFlags.Defaultable | ObjFlags.Embeddable);
				persist.Serialize("Titles", Titles, null, ObjFlags.Owned | ObjFlags.Defaultable | ObjFlags.Embeddable);
				persist.Serialize("Extensions", Extensions, null, ObjFlags.Owned | ObjFlags.Embeddable);
				// Frame3D is passed as the default and the returned value is stored, so a read
				// sets the style from the loaded settings.
				axesStyle = (AxesStyle)persist.Serialize("AxesStyle", axesStyle, AxesStyle.Frame3D);
			}
			finally
			{
				// The repaint after a read lies outside this try, so a read that throws ends
				// without one.
				serializing--;
			}
			// Settings loaded leave the data as it is, so a data source is not read again.
			if (!writeMode)
				RePaint(RepaintFlags.All & ~RepaintFlags.Randomizing);
		}

		/// <summary>
		/// Writes the chart in a format: a binary template, XML, the data as text, or an image.
		/// Without a stream the result goes to the clipboard.
		/// </summary>
		public void Export(FileFormat format)
		{
			// Images go to the clipboard as they are, a bitmap or an enhanced metafile, sized by
			// the export image size or, when it is empty, by the client size.
			if (format == FileFormat.Bitmap)
				Clipboard.SetImage(GetBitmap(null));
			else if (format == FileFormat.Metafile)
				Clipboard.SetData(DataFormats.EnhancedMetafile, GetMetafile(null));
			else
			{
				// Every other format is written to memory and put on the clipboard as text, its
				// bytes read as UTF-8.
				MemoryStream stream = new MemoryStream();
				Export(format, stream);
				Clipboard.SetText(System.Text.Encoding.UTF8.GetString(stream.ToArray()));
			}
		}

		public void Export(FileFormat format, Stream stream)
		{
			switch (format)
			{
				case FileFormat.Bitmap:
					// The bitmap is saved as PNG.
					GetBitmap(null).Save(stream, System.Drawing.Imaging.ImageFormat.Png);
					return;
				case FileFormat.Metafile:
					GetMetafile(null).Save(stream, System.Drawing.Imaging.ImageFormat.Emf);
					return;
				case FileFormat.Text:
					// One line per point and one tab-separated column per series, in invariant
					// culture: two series and three points give three lines such as "1.5\t2". The
					// writer is flushed, not disposed, which would close the caller's stream.
					StreamWriter writer = new StreamWriter(stream);
					IData data = this.data;
					for (int i = 0; i < data.Points; i++)
					{
						for (int s = 0; s < data.Series; s++)
							writer.Write((s == 0 ? "" : "\t") + data.Y[s, i].ToString(CultureInfo.InvariantCulture));
						writer.WriteLine();
					}
					writer.Flush();
					return;
				case FileFormat.Xml:
					// The XML root element is CHART and numbers use the invariant culture, so a
					// file reads back the same under any culture.
					PersistWriter xml = new PersistWriter(stream, CultureInfo.InvariantCulture, 0);
					xml.Start(this, "CHART", 0);
					((IPersistable)this).Serialize(true, xml);
					xml.Dispose();
					return;
				default:
					// Every other format, the binary template among them, is written as binary
					// behind the template signature.
					BinaryPersister binary = new BinaryPersister(stream);
					binary.Start(this, TemplateSignature, 0);
					((IPersistable)this).Serialize(true, binary);
					binary.Dispose();
					return;
			}
		}

		/// <summary>
		/// Reads what Export wrote: XML, the data as text, or a binary template, whose signature
		/// must match.
		/// </summary>
		public void Import(FileFormat format, Stream stream)
		{
			if (format == FileFormat.Text)
			{
				// Text is not read into settings: it becomes the chart's data source through a
				// text provider.
				DataSourceSettings.DataSource = new DataProviders.TextProvider(new StreamReader(stream));
				return;
			}
			if (format == FileFormat.Xml)
			{
				XmlPersistReader xml = new XmlPersistReader(stream, this, CultureInfo.InvariantCulture);
				// A stream whose root is not CHART is refused with the localized read-error
				// message, before any setting changes.
				if (!xml.Start(this, "CHART", 0))
					throw new InvalidDataException(GetStringFromTable("ErrRead"));
				((IPersistable)this).Serialize(false, xml);
				xml.Dispose();
				return;
			}
			// Like the XML reader, the template loads into the chart's own parts, which keep their ambient.
			BinaryPersistReader binary = new BinaryPersistReader(stream) { Flags = PersFlags.Merge };
			// The signature check runs before anything is read, so a foreign stream leaves the
			// chart untouched.
			if (!binary.Start(this, TemplateSignature, 0))
				throw new InvalidDataException(GetStringFromTable("ErrRead"));
			((IPersistable)this).Serialize(false, binary);
		}
		/// <summary>
		/// Export writes and Import checks this one constant, so any template Export wrote passes
		/// the check.
		/// </summary>
		const string TemplateSignature = "CHF";

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Runtime serialization stores the whole chart as one binary template under the name
			// "Chart".
			MemoryStream stream = new MemoryStream();
			Export(FileFormat.BinaryTemplate, stream);
			info.AddValue("Chart", stream.ToArray());
		}
		void IDeserializationCallback.OnDeserialization(object sender) { RePaint(RepaintFlags.All); }
		/// <summary>
		/// Init calls nest; while the count is above zero AllowEvents is false.
		/// </summary>
		void ISupportInitialize.BeginInit() { initCount++; }
		void ISupportInitialize.EndInit()
		{
			// Only the outermost EndInit repaints everything; an EndInit without a matching
			// BeginInit changes nothing.
			if (initCount > 0 && --initCount == 0)
				RePaint(RepaintFlags.All);
		}

		void FreeResources()
		{
			// Nothing repaints or refreshes commands while the parts are taken down.
			stateFlags |= ChartStateFlags.DisposeFlag;
			// With no handler, RePaint stops refreshing commands.
			commandHandler = null;
			// The raised update count makes every later RePaint return before invalidating; it is
			// never lowered again.
			updateCount++;
			// All bits set selects every part for disposal.
			customDispose((ChartUpdateFlags)(-1));
			if (toolTipController != null)
				toolTipController.Dispose();
			frame.Dispose();
		}
		#endregion
	}
}
