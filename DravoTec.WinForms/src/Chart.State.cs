/*
 * The chart's state and the members its parts call: the fields behind the properties (state
 * flags, scale info, series and point attributes, panes, X axes, titles, frame, commands, tool
 * and menu bar, legend box, data grid, tooltips, extensions, data and raw data), the
 * ambient interfaces, painting through the frame into a SeriesMarkPainter, hit-testing, events,
 * persistence and export. The licence checker is taken from the licence provider once, in the
 * constructor; without a licence the chart keeps an unvalidated checker and its error stands.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Resources;
	using System.Runtime.Serialization;
	using System.Windows.Forms;
	using DravoTec.WinForms.Internal;
	using DravoTec.WinForms.Internal.UI;

	[LicenseProvider(typeof(ChartLicenseProvider))]
	public partial class Chart : IAmbient, MouseRouter, IToolTipProvider, Internal.Highlight.IHighlightSource
	{
		#region Fields
		ChartStateFlags stateFlags;
		ChartScaleInfo scaleInfo;
		IAdornment plotAreaBackground;
		AxisXCollection axesX;
		GlobalAttributes allSeries;
		SeriesAttributesCollection seriesAttributes;
		PointAttributesCollection points;
		TitleCollection titles;
		PaneCollection panes;
		ConditionalAttributesCollection conditionalAttributes;
		ToolTipController toolTipController;
		ExtensionCollection extensions;
		DataGrid dataGrid;
		LegendBox legendBox;
		DockableFrame frame;
		CommandCollection commands;
		ToolBar toolBar;
		ToolBar menuBar;
		IUIObject lastHitObject;
		string[] paletteNames;
		static DravoTec.WinForms.Internal.Palette namesPalette = new DravoTec.WinForms.Internal.Palette();
		static string[] allPaletteNames;
		DataValues data, rawData;
		DataSourceSettings dataSourceSettings;
		ChartStyles chartStyles;
		SmoothFlags smoothFlags = SmoothFlags.Text;
		Attributes3D view3D;
		DravoTec.WinForms.Internal.Palette palette = new DravoTec.WinForms.Internal.Palette(DravoTec.WinForms.Internal.Palette.DefaultPaletteName);
		HighlightAttributes highlightAttributes;
		LicenseChecker licenseChecker;
		Control colorSource;
		EventHandler backColorChangedHandler;
		DialogOwner dialogOwner = new DialogOwner();
		Hashtable stringCache;
		ResourceSet resourceSet;
		PersonalizeAttributes personalize;
		ChartCommandHandler commandHandler;
		Printer printer;
		RealTimeSettings realTime;
		RandomData randomData;
		Margins plotAreaMargin;
		AllowChanges allowChanges = (AllowChanges)(-1);
		Color plotAreaColor = Color.Empty;
		Size exportImageSize;
		bool zoom, painting, layoutPending = true;
		IUIObjectTrack tracking;
		Point? zoomStart;
		int updateCount, initCount, serializing;
		string toolTipFormat;
		AxesStyle axesStyle = AxesStyle.Frame3D;
		ProcessUrlEventHandler processUrlHandler;
		HitTestEventHandler mouseClickHandler, mouseDoubleClickHandler, mouseDownHandler, mouseUpHandler, mouseMoveHandler;
		GetTipEventHandler getTipHandler;
		PointLabelEventHandler dataChangedByUserHandler;
		const double Hidden = DataValues.Hidden;
		#endregion

		#region Construction
		/// <summary>
		/// Creates a chart with one pane, its main axes, default adornments and random sample data.
		/// </summary>
		public Chart()
		{
			// A missing licence leaves an unvalidated checker, so HasLicenseError holds and the
			// painter shows the reason instead of the plot.
			try { licenseChecker = (LicenseChecker)LicenseManager.Validate(typeof(Chart), this); }
			catch (LicenseException) { }
			if (licenseChecker == null)
				licenseChecker = new LicenseChecker(typeof(Chart), null, false, LicenseStatus.NoFailure);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			frame = new DockableFrame(this);
			view3D = new Attributes3D(this);
			scaleInfo = new ChartScaleInfo(this);
			panes = new PaneCollection(this);
			axesX = new AxisXCollection(this);
			allSeries = new GlobalAttributes(this);
			highlightAttributes = new HighlightAttributes(this);
			// A highlight that starts or ends repaints the plot, as it does the legend and grid.
			highlightAttributes.Highlighted += delegate { RePaint(RepaintFlags.Redraw); };
			plotAreaMargin = new Margins(this);
			data = rawData = new DataValues(this);
			// Labels read the data through the scale info before the first paint.
			scaleInfo.LoadData();
			// A new chart shows lines until a gallery is chosen; the first type is applied the
			// way a loaded one is, with nothing to deactivate.
			IGalleryType lines;
			IGalleryTypeEx linesEx;
			allSeries.ResolveGalleryType(Gallery.Lines, out lines, out linesEx);
			allSeries.ApplyGalleryType(Gallery.Lines, (int)Gallery.Lines, lines, linesEx, true);
			AmbientUtils.SetAmbient(lines, this);
			setDefaultBorder();
			setDefaultBackground();
		}
		#endregion

		#region Internal state
		internal bool AllowEvents { get { return initCount == 0 && serializing == 0; } }
		internal bool IsSerializing { get { return serializing != 0; } }
		bool IFrameAmbient.IsSerializing { get { return IsSerializing; } }
		internal bool IsDesignMode { get { return DesignMode; } }
		internal bool IsInitializingFromDesignerOutput { get { return initCount != 0; } }
		internal ScaleInfoBase ScaleInfo { get { return scaleInfo; } }
		internal LicenseChecker License { get { return licenseChecker; } }
		/// <summary>
		/// Any failure bit in the licence outcome; the watermark and verified bits are no error.
		/// </summary>
		internal bool HasLicenseError { get { return (licenseChecker.d() & ~(LicenseStatus.aa | LicenseStatus.z)) != 0; } }
		internal DataValues dataValues { get { return data; } }
		internal GlobalAttributes globalAttributes { get { return allSeries; } }
		internal PointAttributesCollection pointAttributes { get { return points; } }
		internal CultureInfo Culture { get { return CultureInfo.CurrentCulture; } }
		internal Chart DrawWindow { get { return this; } }
		internal DockableFrame Frame { get { return frame; } }
		internal Size ExportImageSize { get { return exportImageSize; } set { exportImageSize = value; } }
		internal IAdornment PlotAreaBackground { get { return plotAreaBackground; } }
		/// <summary>
		/// Room for the licence notice the painter draws at the bottom, when there is one.
		/// </summary>
		internal int NagMessageHeight { get { return licenseChecker.i() != null && !licenseChecker.b(true) ? Font.Height : 0; } }
		internal string ToolTipFormat { get { return toolTipFormat; } set { toolTipFormat = value; } }
		/// <summary>
		/// The chart's path among its named parents, e.g. "/Form1/chart1", naming its stored
		/// settings.
		/// </summary>
		internal string UniqueID
		{
			get
			{
				string id = string.IsNullOrEmpty(Name) ? GetType().Name : Name;
				for (Control c = Parent; c != null; c = c.Parent)
					if (!string.IsNullOrEmpty(c.Name))
						id = c.Name + "/" + id;
				return "/" + id;
			}
		}
		internal bool HasSeriesAttributes() { return seriesAttributes != null; }
		internal bool HasSeries() { return seriesAttributes != null && seriesAttributes.Count != 0; }
		internal bool HasStyle(ChartStyles style) { return (chartStyles & style) != 0; }
		internal void SetStyles(ChartStyles style) { chartStyles = style; }
		internal bool b(IGraphicsEx gx) { return !((ScaleInfoBase)scaleInfo).IsPrinting; }
		internal bool IsAllowed(AllowChanges change) { return (allowChanges & change) != 0; }
		internal AllowChanges AllowChanges { get { return allowChanges; } set { allowChanges = value; } }

		/// <summary>
		/// The series attributes of one series, or the chart-wide ones when it has none of its own.
		/// </summary>
		internal SeriesAttributes GetSeriesAttributes(int series)
		{
			if (seriesAttributes != null && series >= 0 && series < seriesAttributes.Count)
				return seriesAttributes[series];
			return allSeries;
		}

		/// <summary>
		/// Every axis: the X axes, then the Y axes of each pane; nulls are skipped by the callers.
		/// </summary>
		internal Axis[] GetAllAxes(bool all)
		{
			ArrayList list = new ArrayList();
			foreach (Axis a in axesX)
				list.Add(a);
			foreach (Pane p in panes)
				foreach (Axis a in p.Axes)
					list.Add(a);
			return (Axis[])list.ToArray(typeof(Axis));
		}

		internal void GetSeriesGroupSize(int series, out int first, out int size)
		{
			int last;
			scaleInfo.GetSeriesRange(series, out first, out last);
			size = last - first + 1;
		}
		// The series that paint together with series as one group, e.g. the four of a high-low.
		internal void GetPaintSeriesRange(int series, out int first, out int last) { first = series; last = series + Series[series].GetPaintSeriesCount() - 1; }

		internal string GetInfo(string format, HitType hitType, int series, int point, GetInfoStringFlag flags)
		{
			return BuildLabel(format, hitType, series, point, flags, null);
		}
		#endregion

		#region Repaint and update
		/// <summary>
		/// Widens the flags, queues them on the scale info and invalidates unless an update is
		/// pending; layout flags have the frame laid out again before the next paint.
		/// </summary>
		internal void RePaint(RepaintFlags rf)
		{
			insertCalls(ref rf);
			if ((rf & ~(RepaintFlags.Redraw | RepaintFlags.Rendering)) != 0)
				scaleInfo.m_pendingUpdates |= RepaintFlags.Recalc;
			if (commandHandler != null)
				commandHandler.RefreshCommands(rf);
			if ((rf & (RepaintFlags.Layout | RepaintFlags.RecalcSize | RepaintFlags.Legend)) != 0)
				layoutPending = true;
			// Changes made while painting are already in the picture being painted.
			if (updateCount != 0 || painting)
				return;
			Invalidate();
		}
		internal void AddPendingUpdates(RepaintFlags rf) { scaleInfo.m_pendingUpdates |= rf; }
		void DeleteAdornments(bool disposing) { frame.DeleteAll(disposing, this); }
		internal void Redraw(bool now) { if (now) Update(); else Invalidate(); }
		void RecalcFrameLayout() { ((IAdornmentHost)this).RecalcLayout(true); }
		internal void RecalculateData(RepaintFlags rf) { AddPendingUpdates(rf | RepaintFlags.Recalc); scaleInfo.UpdateScale(); }
		internal void RefreshAttributes(AttributeCode code) { RePaint(RepaintFlags.Attributes); }
		internal void Rebuild() { RePaint(RepaintFlags.All); }
		/// <summary>
		/// Around a command the chart runs itself: BeginCommand hides the tooltip first, EndCommand repaints after.
		/// </summary>
		internal void BeginCommand() { HideTip(); }
		internal void EndCommand() { RePaint(RepaintFlags.Redraw); }
		void CalcSize()
		{
			layoutPending = true;
			LayoutNow();
		}

		/// <summary>
		/// Update calls nest and hold the frame's layout back (the printer lowers that hold to lay
		/// the page out); the last EndUpdate repaints everything asked for meanwhile.
		/// </summary>
		public void BeginUpdate() { updateCount++; frame.IgnoreLayout++; }
		public void EndUpdate()
		{
			if (updateCount > 0)
				frame.IgnoreLayout--;
			if (updateCount > 0 && --updateCount == 0)
				RePaint(RepaintFlags.Redraw);
		}
		public void CancelUpdate() { if (updateCount > 0) { updateCount--; frame.IgnoreLayout--; } }

		/// <summary>
		/// Recomputes the scale from the current data on the next paint.
		/// </summary>
		public void RecalculateScale() { RecalculateData(RepaintFlags.All); Invalidate(); }

		public void RecalcLayout()
		{
			layoutPending = true;
			Invalidate();
		}

		/// <summary>
		/// Lays the frame and its bars out when that was asked for since the last layout. The flag
		/// is cleared first, so a layout that asks for another waits for the next paint; so does
		/// one asked for during an update (a print lays its page out meanwhile).
		/// </summary>
		void DoLayout(IGraphicsEx gx)
		{
			if (!layoutPending || updateCount != 0)
				return;
			layoutPending = false;
			frame.HasSize = true;
			// A visible pass puts each bar's own window, which takes its mouse, over its strip;
			// the measuring pass then lays the plot out for painting.
			frame.RecalcLayout(gx, LayoutFlag.FullLayout);
			frame.RecalcLayout(gx, LayoutFlag.FullLayout | LayoutFlag.NoVisible);
			scaleInfo.m_pendingUpdates |= RepaintFlags.Recalc;
		}

		void LayoutNow()
		{
			// Before the window exists, GraphicsEx lays out on a 1×1 bitmap of its own.
			using (Graphics g = IsHandleCreated ? CreateGraphics() : null)
			using (GraphicsEx gx = new GraphicsEx(g))
				DoLayout(gx);
		}
		#endregion

		#region Painting and hit testing
		protected override void OnPaint(PaintEventArgs e)
		{
			// A refresh asked for from inside a paint (an annotation's tracking frame) is already
			// in the picture being painted: the paint it sends is not painted again.
			if (painting)
				return;
			painting = true;
			using (GraphicsEx gx = new GraphicsEx(e.Graphics))
			try
			{
				Rectangle r = ClientRectangle;
				DoLayout(gx);
				PaintBar pb = frame.Paint(gx, ref r, PaintBar.Background | PaintBar.Adornment);
				((IFrameClient)this).PaintClient(pb | PaintBar.Client, gx, ref r);
			}
			finally
			{
				painting = false;
			}
		}
		protected override void OnPaintBackground(PaintEventArgs e) { }

		/// <summary>
		/// Text is always null; the window gets an empty caption instead, which Mono's X11 driver
		/// needs.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.Caption = string.Empty;
				return cp;
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			frame.HasSize = true;
			RecalcLayout();
		}

		void IFrameClient.PaintClient(PaintBar paintBar, IGraphicsEx gx, ref Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			scaleInfo.UpdateScale();
			scaleInfo.PaintScale(gx, (paintBar & PaintBar.Printing) != 0, ref r);
			int marks;
			SeriesMarkPainter painter = new SeriesMarkPainter(this, gx);
			painter.m_wPaintBar = paintBar;
			painter.PaintFrame(frame, out marks);
		}

		void IFrameClient.LayoutClient(BarLayoutEventArgs e, LayoutClientState state)
		{
			scaleInfo.m_pendingUpdates |= RepaintFlags.Recalc;
		}

		void IFrameClient.GetAdornmentInfo(ref AdornmentInfo info)
		{
			info.clrBack = BackColor;
			info.adornmentBack = frame.Background;
			info.host = this;
		}

		/// <summary>
		/// The UI object under a point of the plot, with what was hit.
		/// </summary>
		internal IUIObject HitTest(int x, int y, out HitType type)
		{
			return new SeriesMarkPainter(this, true, true).HitTest(x, y, out type);
		}

		HitTestEventArgs MakeHitArgs(MouseEventArgs e)
		{
			HitType type;
			IUIObject uio = HitTest(e.X, e.Y, out type);
			lastHitObject = uio;
			return new HitTestEventArgs(e, null, uio);
		}

		/// <summary>
		/// Offers a mouse event to the extensions that take the mouse, e.g. annotations; true when
		/// one of them handled it.
		/// </summary>
		bool ExtensionsHandle(MouseEventArgs e, int which)
		{
			if (!ShouldSerializeExtensions())
				return false;
			foreach (object extension in extensions)
			{
				IMouseX mouse = extension as IMouseX;
				if (mouse != null && (which == 0 ? mouse.MouseDown(e) : which == 1 ? mouse.MouseMove(e) : mouse.MouseUp(e)))
					return true;
			}
			return false;
		}

		/// <summary>
		/// A press on an element that can be dragged (a point, an axis) starts tracking it; with
		/// Zoom on, a press elsewhere starts the zoom rectangle.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			HitTestEventArgs args = MakeHitArgs(e);
			OnMouseDown(args);
			if (args.Handled || ExtensionsHandle(e, 0) || e.Button != MouseButtons.Left)
				return;
			IUIObjectTrack track = lastHitObject as IUIObjectTrack;
			if (track != null && track.MouseTrack(e.X, e.Y))
			{
				tracking = track;
				tracking.BeginMouseTrack(e.X, e.Y);
			}
			else if (zoom)
				zoomStart = e.Location;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (tracking != null)
			{
				tracking.MouseTracking(e.X, e.Y);
				return;
			}
			if (ExtensionsHandle(e, 1))
				return;
			if (((IToolTipProvider)this).HasToolTips())
			{
				if (toolTipController == null)
					toolTipController = new ToolTipController(this, this, -1, 0);
				toolTipController.TryReleaseTip();
			}
			((Internal.Highlight.IHighlightManager)highlightAttributes).OnMouseMove(e.X, e.Y, this);
			if (mouseMoveHandler != null)
				OnMouseMove(MakeHitArgs(e));
		}
		// The plot highlights what the mouse rests on, as the legend and the data grid do.
		protected override void OnMouseHover(EventArgs e) { base.OnMouseHover(e); ((Internal.Highlight.IHighlightManager)highlightAttributes).OnMouseHover(this, this); }
		protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); ((Internal.Highlight.IHighlightManager)highlightAttributes).OnMouseLeave(this); }
		bool Internal.Highlight.IHighlightSource.IsHighlight(Chart chart, Point pt, Internal.Highlight.HighlightEventArgs args)
		{
			HitType type;
			IUIObject uio = HitTest(pt.X, pt.Y, out type);
			Internal.Highlight.IHighlightObject hit = uio as Internal.Highlight.IHighlightObject;
			return hit != null && hit.IsHighlight(chart, uio is IHitTestElement ? uio.ContextData : null, args);
		}
		void Internal.Highlight.IHighlightSource.ResetMouse() { ResetMouseEventArgs(); }

		/// <summary>
		/// Ends a drag or applies the zoom rectangle; a right click that no handler claimed opens
		/// the context menu of what was hit.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (tracking != null)
			{
				tracking.EndMouseTrack(e.X, e.Y);
				tracking = null;
				return;
			}
			if (zoomStart.HasValue)
			{
				Point start = zoomStart.Value;
				zoomStart = null;
				if (start.X != e.X && start.Y != e.Y)
					ApplyUserZoom(start.X, start.Y, e.X, e.Y);
				return;
			}
			if (ExtensionsHandle(e, 2))
				return;
			HitTestEventArgs args = MakeHitArgs(e);
			OnMouseUp(args);
			if (!args.Handled && e.Button == MouseButtons.Right)
				((IAmbientDisplay)this).ShowContextMenu(PointToScreen(e.Location), lastHitObject, false);
		}
		protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); OnMouseClick(MakeHitArgs(e)); }
		protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); OnMouseDoubleClick(MakeHitArgs(e)); }
		void MouseRouter.RouteMouseDown(HitTestEventArgs args) { OnMouseDown(args); }
		void MouseRouter.RouteMouseUp(HitTestEventArgs args) { OnMouseUp(args); }
		void MouseRouter.RouteMouseMove(HitTestEventArgs args) { OnMouseMove(args); }
		void MouseRouter.RouteMouseClick(HitTestEventArgs args) { OnMouseClick(args); }
		void MouseRouter.RouteMouseDoubleClick(HitTestEventArgs args) { OnMouseDoubleClick(args); }

		/// <summary>
		/// The UI object last hit by the mouse, and the tooltip shown for it.
		/// </summary>
		internal IUIObject GetLastHitObject() { return lastHitObject; }
		internal void ShowTip(string tip) { if (toolTipController == null) toolTipController = new ToolTipController(this, this, -1, 0); toolTipController.ShowTip(tip); }
		internal void HideTip() { if (toolTipController != null) toolTipController.HideTip(); }

		/// <summary>
		/// Tooltips show with the ToolTips style or a GetTip handler: the hit element's title,
		/// which the handler may change.
		/// </summary>
		bool IToolTipProvider.HasToolTips() { return HasStyle(ChartStyles.ToolTips) || getTipHandler != null; }
		string IToolTipProvider.GetToolTipText(Point point)
		{
			HitType type;
			IUIObject uio = HitTest(point.X, point.Y, out type);
			SeriesPointHitElement hit = uio as SeriesPointHitElement;
			GetTipEventArgs args = new GetTipEventArgs(uio, hit != null ? hit.GetSeriesIndex() : -1, hit != null ? hit.GetPointIndex() : -1, uio != null ? uio.GetString(UIString.Title) : null);
			OnGetTip(args);
			return args.Text;
		}
		#endregion
	}
}
