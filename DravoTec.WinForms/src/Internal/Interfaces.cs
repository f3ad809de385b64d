/*
 * Contracts between the chart's parts: persistence, ambient services handed to elements,
 * extensions, adornments, the drawing surface, the 3D engine, data, hit testing, commands, bars,
 * legends, galleries and licensing. The interfaces hold no state, and some form chains: IAmbient
 * builds on IFrameAmbient, which builds on IAmbientDisplay, so an object typed with the wider
 * interface can be passed wherever a narrower one is asked for. Many methods use ref or out
 * parameters, so the callee reports through the caller's own variables as well as, or instead of,
 * a return value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Internal
{
	// Persistence

	public interface IPersistable
	{
		/// <summary>
		/// The mode comes in as a bool beside the IPersistBase. The IPersistBase overloads take
		/// values by ref, so one method body can hand a field out and receive a loaded value back
		/// through the same variable.
		/// </summary>
		void Serialize(bool writeMode, IPersistBase persist);
	}

	public interface IPersistBase
	{
		PersFlags Flags { get; set; }
		int FileContents { get; set; }
		int FileVersion { get; set; }
		CultureInfo Culture { get; set; }
		EventHandler CreateObjectDelegate { get; set; }
		/// <summary>
		/// The numeric and bool overloads pass the value by ref with a default beside it and return
		/// a bool; the string, Color, Point, Image and Font overloads take no default.
		/// </summary>
		bool Serialize(string name, ref bool value, bool defaultValue);
		bool Serialize(string name, ref int value, int defaultValue);
		bool Serialize(string name, ref short value, short defaultValue);
		bool Serialize(string name, ref double value, double defaultValue);
		bool Serialize(string name, ref float value, float defaultValue);
		bool Serialize(string name, ref string value);
		bool Serialize(string name, ref Color value);
		bool Serialize(string name, ref Point value);
		bool Serialize(string name, ref Image value);
		bool Serialize(string name, ref Font value);
		/// <summary>
		/// Enums and objects come back as return values instead of by ref, because a ref Enum
		/// parameter would accept only a variable typed Enum, not one of a concrete enum type.
		/// Callers therefore cast the result back, as in x = (T)p.Serialize(name, x, d).
		/// </summary>
		Enum Serialize(string name, Enum value, Enum defaultValue);
		object Serialize(string name, object value, string typeName, ObjFlags flags);
		bool OpenElement(string name);
		void CloseElement();
	}

	public interface IListPersist
	{
		/// <summary>
		/// Items are addressed by an int[] of indexes rather than a single int; GetIndexes hands
		/// out a names array through out and returns an int.
		/// </summary>
		int GetIndexes(out string[] names);
		void SetItem(int[] indexes, object item);
		/// <summary>
		/// One call gives two results through out parameters: the index array and a normalized
		/// item.
		/// </summary>
		void EnumeratedItemToIndex(object item, out int[] indexes, out object normalizedItem);
		object ItemFromIndex(int[] indexes);
		void Clear();
	}

	// Ambient

	public interface IAmbient : IFrameAmbient, ILinkHost
	{
		/// <summary>
		/// Also extends ILinkHost, so any IAmbient can go wherever an IFrameAmbient, an
		/// IAmbientDisplay or an ILinkHost is required, for example as the linkHost argument of
		/// ICommandCollection.Init.
		/// </summary>
		ScaleInfoBase ScaleInfo { get; }
		AttributesBase GlobalAttributes { get; }
		CultureInfo Culture { get; }
		bool DesignMode { get; }
		bool RightToLeft { get; }
		bool HasEvent { get; }
		bool HasExtensions { get; }
		HighlightAttributes HighlightManager { get; }
		ILegendItemCollection[] LegendBoxItems { get; }
		void Repaint(RepaintFlags flags);
		string GetStringFromTable(string key);
		Color GetPaletteColor(int index);
		Color GetDefaultSeriesColor(int index);
		ICommand GetCommand(CommandId id);
		/// <summary>
		/// Both axes for the given series index come back through out parameters.
		/// </summary>
		void GetSeriesAxes(int series, out AxisX axisX, out AxisY axisY);
		bool IsSeriesVisible(int series);
		/// <summary>
		/// PrepareGraphics and UpdateScaleInfo take an IGraphicsEx, such as GraphicsEx, rather than
		/// a raw Graphics; UpdateScaleInfo also takes a printing flag and the target rectangle.
		/// </summary>
		void PrepareGraphics(IGraphicsEx gx);
		void UpdateScaleInfo(IGraphicsEx gx, bool printing, Rectangle r);
		void ReloadLegendBox();
		void SetFocus();
		void AfterUserChange();
		bool ShowPropertiesDialog(object context, int pageNumber);
		void ReplaceAxis(Axis axis, Axis newAxis);
	}

	/// <summary>
	/// Display-level services; IFrameAmbient, and through it IAmbient, inherit every member listed
	/// here.
	/// </summary>
	public interface IAmbientDisplay
	{
		Font AmbientFont { get; }
		void Repaint();
		Color GetElementColor(ElementColor element);
		int LogicalToPhysical(int value);
		void ShowContextMenu(Point point, IUIObject uiObject, bool keyboard);
		void RecalcLayout();
	}

	public interface IFrameAmbient : IAmbientDisplay
	{
		void UpdateMargin(RepaintFlags repaint);
		/// <summary>
		/// Size is a struct, so ref is what lets the callee change the caller's two gap values in
		/// place.
		/// </summary>
		void GetMargins(ref Size ptMinGap, ref Size ptMaxGap);
		bool IsSerializing { get; }
	}

	/// <summary>
	/// Inherits all members of IAmbient, IFrameAmbient, IAmbientDisplay and ILinkHost and adds
	/// data-side calls.
	/// </summary>
	public interface IDataAmbient : IAmbient
	{
		void InvalidatePoint(int point, GalleryProp galleryProp, bool connected, bool scrollLabels, int offset);
		void ScrollPlotArea(int points, bool scrollLabels, bool invalidate);
		void ResetAxesScale();
		void ChangeDataSourceAtDesignTime();
	}

	/// <summary>
	/// IRequiresAmbient and IRequiresFrameAmbient both declare SetAmbient. A class implementing
	/// both has two overloads, and passing an IAmbient selects the IAmbient one because it is the
	/// more specific type.
	/// </summary>
	public interface IRequiresAmbient
	{
		void SetAmbient(IAmbient ambient);
	}

	public interface IRequiresFrameAmbient
	{
		void SetAmbient(IFrameAmbient ambient);
	}

	public interface IRequiresIndex
	{
		void SetIndex(int index);
	}

	public interface IRepaintable
	{
		void Recalculate();
	}

	/// <summary>
	/// IChartElement, IPaintDCHost, ILinkHost and IDataX declare no members, so they act only as
	/// types that a parameter can require or an is test can check.
	/// </summary>
	public interface IChartElement
	{
	}

	public interface IPaintDCHost
	{
	}

	public interface ILinkHost
	{
	}

	// Extensions

	public interface IContainerX
	{
		/// <summary>
		/// An extension receives this through IExtensionX.Attach. CreateGraphics returns a raw
		/// Graphics; wrapped in GraphicsEx with the one-argument constructor, the wrapper then
		/// disposes it.
		/// </summary>
		object Window { get; }
		string[] PaletteNames { get; }
		bool ValidateSeriesGallery { get; }
		CommandCollection Commands { get; }
		Rectangle PlotArea { get; }
		void AddBar(IDockableBar bar, bool designMode);
		void RemoveBar(IDockableBar bar);
		Color[] GetPaletteColors();
		Font DefaultFont();
		Graphics CreateGraphics();
		void Invalidate(Rectangle r);
		/// <summary>
		/// Writers and readers are both typed IPersistBase, so the same IPersistable.Serialize code
		/// runs against either.
		/// </summary>
		IPersistBase CreateBinaryWriter(Stream stream);
		IPersistBase CreateBinaryReader(Stream stream);
		void NavigateToHyperlink(ILink link, bool hover);
		/// <summary>
		/// The coordinates come in by ref and may be changed by the callee; the bool result is
		/// returned alongside them.
		/// </summary>
		bool SolveAttach(AttachOperation operation, ref int x, ref int y, ref double dx, ref double dy);
	}

	public interface ILink
	{
		bool IsEmpty { get; }
	}

	public interface ILinkedExtension
	{
		Chart Chart { get; set; }
	}

	public interface IExtensionX
	{
		/// <summary>
		/// Attach returns a bool; GetUIObjectFromString maps an array of string tags to an
		/// IUIObject.
		/// </summary>
		bool Attach(IContainerX container);
		ExtensionInfo ExtensionInfo { get; }
		bool InitializeCommands(CommandCollection commands);
		IUIObject GetUIObjectFromString(string[] tags);
	}

	public interface IPaintX
	{
		/// <summary>
		/// Each painting hook receives the target rectangle and a design flag and returns a bool;
		/// all but PaintRecalc also take an area index and an index.
		/// </summary>
		bool PaintBackground(IGraphicsEx gx, Rectangle rc, bool design, int areaIndex, int index);
		bool PaintBefore(IGraphicsEx gx, Rectangle rc, bool design, int areaIndex, int index);
		bool PaintAfter(IGraphicsEx gx, Rectangle rc, bool design, int areaIndex, int index);
		bool PaintRecalc(IGraphicsEx gx, Rectangle rc, bool design);
	}

	public interface IMouseX
	{
		/// <summary>
		/// Each mouse and keyboard hook returns a bool for the event it receives.
		/// </summary>
		bool MouseDown(MouseEventArgs e);
		bool MouseUp(MouseEventArgs e);
		bool MouseMove(MouseEventArgs e);
	}

	public interface IKeyboardX
	{
		bool KeyDown(KeyEventArgs e);
		bool KeyUp(KeyEventArgs e);
		bool SetFocus(bool focus);
	}

	public interface IDataX
	{
	}

	// Adornments

	public interface IAdornment : IDisposable
	{
		/// <summary>
		/// An adornment is IDisposable, so its holder must release it. Host points back to an
		/// IAdornmentHost, whose FrameAmbient gives access to display services.
		/// </summary>
		AdornmentFlags Flags { get; }
		IAdornmentHost Host { get; set; }
		Color Color { get; set; }
		void Draw(Graphics g, Rectangle r, Color clrExternal);
		/// <summary>
		/// This Draw takes the rectangle, AdornmentInfo and PaintInfo by ref, so changes made while
		/// drawing reach the caller, and it returns AdornmentFlags.
		/// </summary>
		AdornmentFlags Draw(AdornmentItem item, IGraphicsEx gx, ref Rectangle r, ref AdornmentInfo info, ref PaintInfo paintInfo);
		void RecalcLayout(AdornmentItem item, ref Rectangle rcDock, ref Rectangle rcImg, int index);
		/// <summary>
		/// Both offsets come back through out parameters.
		/// </summary>
		void GetInternalOffset(IAdornment adornment, DockArea area, out int x, out int y);
	}

	public interface IAdornmentHost
	{
		IFrameAmbient FrameAmbient { get; }
		void RecalcLayout(bool now);
		void OnAdornmentDirty(bool layout, bool repaint);
		void DrawElement(IGraphicsEx gx, AdornmentElement element, ref Rectangle r);
		void PaintBackground(ref PaintInfo paintInfo, ref Rectangle r, DockBorder border);
		void SetElementInfo(AdornmentElement element, ElementColor color);
	}

	// Graphics

	public interface IGraphicsEx : IDisposable
	{
		/// <summary>
		/// GraphicsEx implements this over System.Drawing and adds a setter for Graphics that this
		/// interface leaves out.
		/// </summary>
		Graphics Graphics { get; }
		object CurrentObject { get; set; }
		SmoothFlags Smooth { get; set; }
		/// <summary>
		/// GraphicsEx reports DrawCurve and UsePath here.
		/// </summary>
		GraphicsExCaps Caps { get; }
		Region Clip { get; set; }
		Matrix Transform { get; set; }
		/// <summary>
		/// The MatrixOrder argument decides whether the new scale or offset is prepended or
		/// appended to the current transform.
		/// </summary>
		void ScaleTransform(float sx, float sy, MatrixOrder order);
		void TranslateTransform(float dx, float dy, MatrixOrder order);
		void DrawLine(Pen pen, int x1, int y1, int x2, int y2);
		void DrawRectangle(Pen pen, Rectangle r);
		void DrawRectangle(Pen pen, int x, int y, int width, int height);
		void FillRectangle(Brush brush, Rectangle r);
		void FillRectangle(Brush brush, int x, int y, int width, int height);
		void FillRectangles(Brush brush, Rectangle[] rects);
		void DrawEllipse(Pen pen, int x, int y, int width, int height);
		void DrawArc(Pen pen, int x, int y, int width, int height, double startAngle, double sweepAngle);
		void FillEllipse(Brush brush, int x, int y, int width, int height);
		void FillPie(Brush brush, Rectangle r, double startAngle, double sweepAngle);
		void DrawPolygon(Pen pen, Point[] points);
		void FillPolygon(Brush brush, Point[] points);
		void DrawPath(Pen pen, GraphicsPath path);
		void FillPath(Brush brush, GraphicsPath path);
		void DrawCurve(Pen pen, Point[] points, int offset, int numberOfSegments, float tension);
		void DrawString(string s, Font font, Brush brush, int x, int y, StringFormat format);
		void DrawString(string s, Font font, Brush brush, RectangleF r, StringFormat format);
		SizeF MeasureString(string s, Font font);
		float GetFontHeight(Font font);
		void DrawImage(Image image, int x, int y);
		void DrawImage(Image image, RectangleF r);
		void DrawImage(Image image, int x, int y, Rectangle srcRect);
		void DrawImage(Image image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, GraphicsUnit unit, ImageAttributes attributes);
		/// <summary>
		/// In GraphicsEx this draws nothing; it only sets CurrentObject to the UI object or, if
		/// that is null, to the command id.
		/// </summary>
		void RenderToolBarCommand(int commandId, IUIObject uiObject, Rectangle r);
	}

	public interface IEngine3D
	{
		/// <summary>
		/// Project takes a Point3D by ref and returns its 2D Point; IsVisible returns a bool and
		/// hands the point back through out.
		/// </summary>
		int AngleX { get; }
		int AngleY { get; }
		bool Rotated { get; }
		Shadow Shadow { get; }
		/// <summary>
		/// Resize and SelectView take RECT values by ref, so the engine can adjust the caller's
		/// rectangles.
		/// </summary>
		void Resize(ref RECT rcControl, int x, int y, int depth);
		void SelectView(ref RECT rcView, ref RECT rcControl, int x, int y);
		void BeginPaint();
		void EndPaint();
		void EraseBkgnd(IGraphicsEx gx, Color color);
		void SelectColor(IGraphicsEx gx, Brush brush, Color color, BorderEffect effect);
		Point Project(ref Point3D p);
		void Transform(ref Point3D p);
		bool IsVisible(int x, int y, int z, out Point3D p);
		void DrawLine(IGraphicsEx gx, Pen pen, int x1, int y1, int z1, int x2, int y2, int z2);
		void MoveTo3D(IGraphicsEx gx, int x, int y, int z);
		void LineTo3D(IGraphicsEx gx, Pen pen, int x, int y, int z);
		void Polygon3D(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen);
		void Plane(IGraphicsEx gx, Point3D[] points, int count, Brush brush, Pen pen);
		void Trapezoid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags, int base1, int base2);
		void Cuboid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags);
		void Cylinder(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags);
		void Cone(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags, int totalHeight, int height);
		void Pyramid(IGraphicsEx gx, Point3D p1, Point3D p2, Brush brush, Pen pen, Brush brushSide, Face faces, Flag3D flags, int totalHeight, int height, int sides);
		/// <summary>
		/// PieSlice takes both the slice and the hole rectangles by ref. Its angles are doubles, as
		/// in IGraphicsEx.DrawArc and FillPie, which GraphicsEx narrows to float.
		/// </summary>
		void PieSlice(IGraphicsEx gx, ref Rectangle r, double start, double sweep, Brush brush, Pen pen, Flag3D flags, int depth, ref Rectangle hole, bool exploded, bool shadow);
	}

	public interface IPainter
	{
		void Paint(IGraphicsEx gx, Rectangle region);
	}

	// Data

	public interface IData
	{
		/// <summary>
		/// The value arrays are IDataArray. Both total methods return a double and hand two more
		/// doubles out for the positive and negative parts.
		/// </summary>
		int Series { get; }
		int Points { get; }
		IDataArray X { get; }
		IDataArray Y { get; }
		IDataArray YFrom { get; }
		int GetPointIndex(int point);
		int GetPointIndexFromOffset(int offset);
		double GetSeriesTotal(int series, out double positive, out double negative);
		double GetPointTotal(int point, out double positive, out double negative);
		ILabelCollection GetValuesLegend(bool key);
		SeriesAttributesCollection GetSeriesAttributes();
		bool InterpolateHidden { get; }
		int RealTimeHeadPosition { get; }
		bool IsHidden(int series, int point);
		void SuspendUpdate();
		void ResumeUpdate();
	}

	public interface IDataEx : IData
	{
		/// <summary>
		/// Redeclares Series and Points with setters using new. A class with one public read-write
		/// property satisfies both declarations, while a caller holding only an IData sees the
		/// getter.
		/// </summary>
		new int Series { get; set; }
		new int Points { get; set; }
		void Clear();
		bool CommitChanges();
		void RandomIfNeeded(RandomFlags flags);
		void RecalculateScale();
		void ReorderSeries(int[] order);
		void ShiftData(int count);
	}

	public interface IDualData
	{
		/// <summary>
		/// Exposes two IDataEx views at once, Data and RawData.
		/// </summary>
		IDataEx Data { get; }
		IDataEx RawData { get; }
	}

	public interface IDataProvider
	{
		/// <summary>
		/// Gives cursor-style access through Current, Position, Count and MoveNext, with change
		/// notice through DataChangedEventHandler.
		/// </summary>
		object Current { get; }
		PropertyDescriptorCollection GetItemProperties();
		int Position { get; set; }
		int Count { get; }
		bool MoveNext();
		DataProviderFlags Flags { get; }
		event DataChangedEventHandler DataChanged;
	}

	public interface IDataProviderEx : IDataProvider
	{
		/// <summary>
		/// Wraps another provider, exposed through the DataProvider property, and adds read-write
		/// Series and Points counts.
		/// </summary>
		FieldMapCollection TransformFieldMap(FieldMapCollection fields);
		PropertyDescriptorCollection PostColumnItems();
		bool DynamicSeriesIndex { get; }
		IDataProvider DataProvider { get; }
		FieldUsage CurrentFieldUsage { get; set; }
		bool ForceRandomData { get; set; }
		object GetDataSource(Chart chart);
		void SetDataSource(object dataSource);
		int Series { get; set; }
		int Points { get; set; }
	}

	public interface IAssignDataProvider
	{
		/// <summary>
		/// Set-only: a provider can be handed in, but it cannot be read back through this
		/// interface.
		/// </summary>
		IDataProvider DataProvider { set; }
	}

	// UI objects, hit testing

	public interface IUIObject : IHitTestElement
	{
		/// <summary>
		/// A UI object is also an IHitTestElement, so an IHitTest.HitTest result can be cast to
		/// IUIObject when it is one.
		/// </summary>
		int GetCommandMenu();
		/// <summary>
		/// activate is passed by ref, so the handler can change it for the caller.
		/// </summary>
		void OnCommandEvent(object sender, CommandsEventArgs e, ref bool activate);
		string GetString(UIString what);
		object GetValue(UIValue what);
		bool MouseTrack(int x, int y);
	}

	public interface IUIObjectTrack : IUIObject
	{
		/// <summary>
		/// BeginMouseTrack returns a UITrackDirection, while MouseTracking and EndMouseTrack return
		/// nothing.
		/// </summary>
		UITrackDirection BeginMouseTrack(int x, int y);
		void MouseTracking(int x, int y);
		void EndMouseTrack(int x, int y);
	}

	public interface IUIObjPaint
	{
		/// <summary>
		/// Both results come back through out parameters: the control to paint on and the
		/// rectangle.
		/// </summary>
		void GetPaintLocation(out object control, out Rectangle rectPaint);
	}

	public interface IHitTest
	{
		IHitTestElement HitTest(int x, int y);
	}

	public interface IHitTestElement
	{
		HitType HitType { get; }
		object ContextData { get; }
	}

	// Commands

	public interface ICommand
	{
		/// <summary>
		/// ID and ParentIndex are read-only, while Text, Enabled, Checked, ImageIndex and State can
		/// be set; SubCommands and Commands expose an ISubCommandList and an ICommandCollection.
		/// </summary>
		int ID { get; }
		string Text { get; set; }
		bool Enabled { get; set; }
		bool Checked { get; set; }
		int ImageIndex { get; set; }
		int ParentIndex { get; }
		int Position { get; }
		CommandStates State { get; set; }
		CommandStyles Style { get; }
		ISubCommandList SubCommands { get; }
		ICommandCollection Commands { get; }
	}

	public interface ISubCommandList : IEnumerable
	{
		/// <summary>
		/// Children are held as int command ids, not Command objects, so getting a Command goes
		/// through the ICommandCollection indexer; IndexOf, Contains, Insert and Add also work on
		/// ids.
		/// </summary>
		int Count { get; }
		int this[int index] { get; }
		int SelectedIndex { get; set; }
		int IndexOf(int commandId);
		bool Contains(int commandId);
		void Insert(int index, int commandId);
		void RemoveAt(int index);
		void Add(int commandId);
		void AddRange(int[] commandIds);
		void SelectCheckedChild(int position);
	}

	public interface ICommandCollection
	{
		/// <summary>
		/// Commands are reached two ways: the indexer and GetCommandIndexFromID take an id, while
		/// GetCommandFromIndex and Remove take a position, so the two numbers must not be mixed up.
		/// </summary>
		ICommandPaint Painter { get; set; }
		ILinkHost LinkHost { get; }
		Font Font { get; }
		Command this[int commandId] { get; }
		bool IgnoreDirty { get; set; }
		bool Interactive { get; set; }
		bool DelayedInit(bool forceLoad);
		void Init(ResourceSet rs, int imageWidth, int root_cmd_low, int root_cmd_high, int max_commandId, ILinkHost linkHost);
		int Merge(ResourceSet rs, int merge_count);
		void Remove(int position);
		int GetCommandIndexFromID(int commandId);
		Command GetCommandFromIndex(int position);
		/// <summary>
		/// ProcessPush returns an int and also hands back a source index through out.
		/// </summary>
		int ProcessPush(object ev_source, int push_path, ICommand cmd, out int srcIndex);
		bool PushCommand(object ev_source, int push_path, ICommand cmd, bool selectComponentOnly, IUIObject uiObject);
		void PushCommand(object ev_source, int push_path, ICommand cmd, Point location, CommandEventHandler handler, CommandMenuFlags menuFlags);
		void ShowCommandMenu(ICommand cmd, int position, object ev_source, Point location, CommandEventHandler handler, CommandMenuFlags menuFlags, IUIObject uiObject);
		/// <summary>
		/// ReserveCommands takes a count and returns an int; IsReserved checks one id, and
		/// ResetReserved takes no arguments.
		/// </summary>
		int ReserveCommands(int reserveCount);
		void ResetReserved();
		bool IsReserved(int commandId);
		void OnCommandEvent(CommandsEventArgs ev);
		void OnCommandChange(object ev_source, int position, int commandId, int prevIndex, int prevId);
		/// <summary>
		/// OnDrawItem takes a raw Graphics and the geometry as separate ints, whereas OnMeasureItem
		/// and OnRederItem take event argument objects.
		/// </summary>
		void OnDrawItem(Graphics gr, Font fnt, int appImage, int comandImage, int left, int top, int width, int height, DrawItemCmdState state, int commandId);
		void OnMeasureItem(MeasureItemCmdEventArgs ev);
		void OnRederItem(RenderItemCmdEventArgs ev);
		Image LoadImage(string name);
		int GetGroupHead(ICommand cmd, out int relativePosition);
		event CommandEventHandler CommandEvent;
		event CommandEventHandler CommandChange;
		event DrawItemCmdEventHandler DrawItem;
		event MeasureItemCmdEventHandler MeasureItem;
		event RenderItemCmdEventHandler RenderItem;
	}

	public interface ICommandUI
	{
		/// <summary>
		/// ShowMenu gets two handlers, both typed CommandEventHandler: one for the command event
		/// and one for custom drawing.
		/// </summary>
		void ShowMenu(object owner, Point point, ICommandCollection commandCollection, ICommand command, CommandEventHandler handler, CommandMenuFlags flags, CommandEventHandler customDrawHandler, IUIObject uiObject);
		Font MenuFont { get; }
		Size MenuCheckSize { get; }
		bool IsClient { get; }
	}

	public interface ICommandPaint : IDisposable
	{
		Font Font { get; set; }
		CommandPaintStyle Style { get; set; }
		Size SizeFull { get; }
		Size SizeGap { get; }
		int SeparatorGap { get; }
		int SelectorBox { get; }
		void SetImage(Image image, int width, int height);
		void SyncSystem(bool system, CommandStyles style);
		/// <summary>
		/// Takes the rectangle and CommandPaint by ref, so both can be updated for the caller.
		/// </summary>
		void Paint(ICommandCollection commands, IGraphicsEx gx, ref Rectangle r, CommandPaintFlags flags, ICommand cmd, HiliteFlags hiliteFlags, ref CommandPaint cmdPaint, int nCmd, int nExtra);
		void OnMeasureItem(ICommandCollection commands, MeasureItemCmdEventArgs e, CommandPaintFlags flags, ICommand cmd, int nCmd);
		void OnDrawItem(ICommandCollection commands, DrawItemCmdEventArgs e, CommandPaintFlags flags, ICommand cmd, int nCmd);
	}

	public interface IUIPaint
	{
		void PaintImage(IGraphicsEx gx, int imageId, HiliteFlags hiliteFlags, CommandStates cmdState, ref Rectangle r, ref CommandPaint cmdPaint);
		Size CalcSize(int gap);
	}

	public interface ICollectionEditable
	{
		void EndEdit();
	}

	// Bars, frame, toolbar

	public interface IDockableBar : IHitTest
	{
		/// <summary>
		/// Being an IHitTest, a bar answers HitTest with an IHitTestElement.
		/// </summary>
		object Control { get; }
		bool Visible { get; }
		DockArea Dock { get; }
		int ZOrder { get; }
		IFrame Frame { get; }
		int ExternalGap { get; }
		void RecalcLayout(BarLayoutEventArgs e);
		/// <summary>
		/// Paint takes PaintInfo by ref and returns a bool; PaintTest takes the same PaintBar
		/// without PaintInfo.
		/// </summary>
		bool Paint(PaintBar paintBar, ref PaintInfo paintInfo);
		bool PaintTest(PaintBar paintBar);
		/// <summary>
		/// The event parameter is typed object, and the result is an int.
		/// </summary>
		int BarEvent(BarEvent evt, object param);
		void AddToFrame(IFrame frame);
	}

	public interface IDockableBarMouse
	{
		bool OnMouseDown(MouseEventArgs e);
		bool OnMouseMove(MouseEventArgs e);
		bool OnMouseUp(MouseEventArgs e);
		void OnMouseLeave();
		void OnMouseEnter();
		void OnMouseHover();
		/// <summary>
		/// OnCancel takes no arguments, unlike the mouse-button calls, which receive
		/// MouseEventArgs.
		/// </summary>
		void OnCancel();
	}

	public interface IFrame
	{
		IAdornment Background { get; }
		Point Origin { get; }
		int IgnoreLayout { get; }
		/// <summary>
		/// Fills AdornmentInfo by ref and also returns an IAdornment.
		/// </summary>
		IAdornment GetAdornmentInfo(ref AdornmentInfo info);
	}

	public interface IFrameClient : IFrameAmbient
	{
		/// <summary>
		/// Adds client layout and painting to IFrameAmbient; PaintClient draws through IGraphicsEx
		/// into a rectangle given by ref.
		/// </summary>
		void LayoutClient(BarLayoutEventArgs e, LayoutClientState state);
		void PaintClient(PaintBar paintBar, IGraphicsEx gx, ref Rectangle r);
		void GetAdornmentInfo(ref AdornmentInfo info);
	}

	public interface IToolBar
	{
		void Init(int[] positions);
		bool HasItems { get; }
		ICommandCollection Commands { get; set; }
		bool Dirty { get; set; }
		ICollection Items { get; }
	}

	public interface IToolTipProvider
	{
		bool HasToolTips();
		string GetToolTipText(Point point);
	}

	public interface ITimer : IDisposable
	{
		int Interval { get; set; }
		/// <summary>
		/// Stop takes an interval and a dispose flag, besides the Dispose inherited from
		/// IDisposable.
		/// </summary>
		void Stop(int interval, bool dispose);
		void Start();
	}

	public interface IScrollBarContainer
	{
		void UpdateScrollPosition(EmbeddedScrollBar scrollBar);
	}

	// Labels, legend, attributes

	public interface ILabelCollection
	{
		string this[int index] { get; set; }
		int Count { get; }
		int CountNotEmpty { get; }
		bool IsEmpty { get; }
		void Clear();
		/// <summary>
		/// Returns a Size and reports through out whether it was calculated; fastFlag is passed in.
		/// </summary>
		Size GetTextExtent(IGraphicsEx gx, Font font, bool fastFlag, out bool calculated);
	}

	public interface ILegendItem : ILegendBoxItem
	{
		PointAttributes Attributes { get; }
	}

	public interface ILegendItemCollection : ILegendBoxItemCollection
	{
		/// <summary>
		/// BeforeLoop, NextItem and AfterLoop share one PaintMarkBase. NextItem returns a bool and
		/// passes the item, its text, its label and an index out.
		/// </summary>
		bool ShowInLegend { get; }
		bool HasKeyLegends { get; }
		ILabelCollection Labels { get; }
		int CountVisible();
		bool DrawLine(PaintMarkBase pmb);
		void BeforeLoop(PaintMarkBase pmb, bool bLine, bool bScroll, ref bool bLegendWithMarker);
		bool NextItem(PaintMarkBase pmb, bool bMarker, out string itemText, out string itemLabel, out ILegendBoxItem item, out int idx);
		void AfterLoop(PaintMarkBase pmb);
		Size GetTextExtent(IGraphicsEx gx, Font font, out bool bStringFormat, out Size sizeNameMax);
		/// <summary>
		/// Takes a chart, a row and a HighlightEventArgs, and returns a bool.
		/// </summary>
		bool GetHighlightArgs(Chart chart, int row, HighlightEventArgs args);
	}

	// Galleries

	public interface IGalleryType
	{
		/// <summary>
		/// Each method here takes an int index first; Paint reports two ints through out
		/// parameters.
		/// </summary>
		void Reset();
		int GetNumSeries(int index);
		GalleryProp GetProperties(int index);
		/// <summary>
		/// The value goes in and comes back typed object, so callers cast the result.
		/// </summary>
		object GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase marker);
		void Paint(int index, PaintMarkBase marker, out int handled, out int passThrough);
	}

	public interface IGalleryTypeEx
	{
		void Activate(int index, bool activate, int series, Chart chart);
		bool CanActivate(int index, int series);
		bool ScaleResize(int index, IGraphicsEx gx, ref Rectangle r, bool redrawAll);
	}

	public interface IGalleryTypeHitTest
	{
		/// <summary>
		/// Returns a bool and hands the found object out as an IUIObject.
		/// </summary>
		bool HitTest(int index, PaintMarkBase marker, int x, int y, out IUIObject uiObject);
	}

	public interface IGalleryDesign
	{
		int DesiredSeries { get; }
		int DesiredPoints { get; }
		/// <summary>
		/// The caller supplies the values array and the Random; arrays are references, so values
		/// written into it reach the caller.
		/// </summary>
		void GetRandomData(double[] values, Random random, int series, int point, int seriesCount, int pointCount);
		void SetRange(double minimum, double maximum);
		string GetLabel(int index);
	}

	// Licensing

	internal interface ILicense
	{
		/// <summary>
		/// Both licensing interfaces are internal, so only code in this assembly can use them.
		/// </summary>
		string Serial { get; }
		bool Trial { get; }
		bool Expired { get; }
		int DaysRemaining { get; }
		string Message { get; }
		string Extra { get; }
	}

	internal interface ILicenseResolver
	{
		/// <summary>
		/// Status is passed by ref, so GetKey can read the caller's status and update it alongside
		/// the returned string.
		/// </summary>
		string GetKey(Type type, string licenseKey, ref LicenseStatus status);
	}
}
