/*
 * Declares the flag and value sets that the chart's internals pass between each other. Types
 * marked [Flags] hold powers of two that callers combine with | and test with &. The others are
 * plain choices whose members count up from 0 unless a value is given. Many members are aliases
 * with the same value as another member, so a switch or comparison can't tell them apart, and
 * Enum.ToString gives only one of their names. GalleryProp, MultiFlag and ObjFlags are backed by
 * long, so masks of them need long arithmetic, not int.
 */
using System;

namespace DravoTec.WinForms.Internal
{
	[Flags]
	public enum ACCUMFLAG
	{
		None = 0, Accumulate = 0x1, PerSeries = 0x2, PerValue = 0x4, ReplacePercentage = 0x8
	}

	[Flags]
	public enum AdornmentFlags
	{
		None = 0, Drawn = 0x1, Adorned = 0x2, Clip = 0x4, Containable = 0x8, DrawSkin = 0x10,
		Flipped = 0x20, InternalLine = 0x40, Outer = 0x80, RectExtra = 0x100, Shadable = 0x200,
		Transparent = 0x400, TestOnly = 0x800, BackgroundEvent = 0x1000
	}

	/// <summary>
	/// Aliases share slots: Border is Whole (0), DockBorder and Area are Frame (1), and Inner and
	/// InternalBorder are BarClient (2). None and No are -1, so default(AdornmentItem) is Whole,
	/// not None.
	/// </summary>
	public enum AdornmentItem
	{
		Whole, Frame, BarClient, CoreArea, PaintBack, Border = Whole, DockBorder = Frame, Area = Frame,
		Inner = BarClient, InternalBorder = BarClient, None = -1, No = None
	}

	/// <summary>
	/// No member is 0, so an empty mask prints as "0" and default(AllowChanges) holds no named bit.
	/// Each of the twelve members is one bit, from 0x1 to 0x800.
	/// </summary>
	[Flags]
	public enum AllowChanges
	{
		AllowDrag = 0x1, AxisScale = 0x2, AxisStep = 0x4, Clipboard = 0x8, Fonts = 0x10, Gallery = 0x20,
		LogarithmicScale = 0x40, Print = 0x80, Rotate = 0x100, SeriesGallery = 0x200, Titles = 0x400,
		View3D = 0x800
	}

	/// <summary>
	/// Values are explicit and have gaps (10, 11, 28 to 30, 34, 35, 38 to 42). A new member needs a
	/// chosen free code. For example, one inserted after Stacked with no value would get 19, the
	/// same as AxisY.
	/// </summary>
	public enum AttributeCode
	{
		BarShape = 0, MarkerShape = 1, MarkerSize = 2, Picture = 3, MarkerStep = 4, Border_Width = 5,
		Border_Style = 6, Line_Width = 7, Line_Style = 8, Border_Color = 9, FillMode = 12,
		Border_Effect = 13, Color = 14, AlternateColor = 15, Link = 16, Volume = 17, Stacked = 18,
		AxisY = 19, AxisX = 20, Gallery = 21, SeparateSlice = 22, Visible = 23, PointLabels_Visible = 24,
		Border_Visible = 25, Pattern = 26, PointLabels_TextColor = 27, PointLabels_Font = 31, Tag = 32,
		Text = 33, Border_UseForLines = 36, MarkerFont = 37, DelayedMultiMask = 43
	}

	[Flags]
	public enum AttributesFlags
	{
		/// <summary>
		/// The bits are sparse: Horizontal is 0x200, EachBar 0x10000, InternalBorder 0x2000000 and
		/// NoBorders 0x4000000, and the bits between them have no name.
		/// </summary>
		None = 0, UseBorderForLines = 0x1, Cluster = 0x2, HideSeries = 0x4, Show3D = 0x8,
		Show3DWalls = 0x10, Horizontal = 0x200, EachBar = 0x10000, InternalBorder = 0x2000000,
		NoBorders = 0x4000000
	}

	public enum AxesStyle
	{
		None, Math, FlatFrame, Frame3D
	}

	[Flags]
	public enum AxisFlags
	{
		None = 0, NonLinear = 0x1, PointAttr = 0x2
	}

	[Flags]
	public enum AxisPaint
	{
		None = 0, Before = 0x1, After = 0x2, Grid = 0x4, Labels = 0x8, Axis = 0x10, Title = 0x20,
		CustomGrid = 0x40, Evaluated = 0x80, Detected = 0x100
	}

	public enum BarEvent
	{
		Init, BestSize, ChangeClient, ChangeColors, ChangeDock, FontChange, ParentVisible,
		PrepareGraphics, Repaint, SetDoubleBuffer, ShowContextMenu, SizeChanged, VisibleChanged
	}

	[Flags]
	public enum BarFlags
	{
		None = 0, New = 0x1, Compact = 0x2, CompactPaint = 0x4, InteractiveOnly = 0x8,
		InternalLine = 0x10, AdornmentGrabber = 0x20, NoCreateLocalTitleCollection = 0x40,
		PaintBackground = 0x80, PlotAreaOnly = 0x100, Resizeable = 0x200, SupportTitles = 0x400
	}

	public enum BarShape
	{
		Rectangle, Cylinder, Cone, Pyramid
	}

	[Flags]
	public enum BorderCoreFlag
	{
		/// <summary>
		/// Rect is the four side bits together (0xF). So (flags &amp; Rect) == Rect holds only when
		/// all four sides are set, while (flags &amp; Rect) != 0 holds for any one side. Swap,
		/// Middle (0x800) and Adjust (0x2000) lie outside Rect.
		/// </summary>
		Left = 0x1, Top = 0x2, Right = 0x4, Bottom = 0x8, Rect = Left | Top | Right | Bottom,
		Swap = 0x10, Middle = 0x800, Adjust = 0x2000
	}

	[Flags]
	public enum BorderCoreType
	{
		/// <summary>
		/// Outer gathers four bits (0x1 | 0x2 | 0x10 | 0x20 = 0x33) and Inner two (0xC). Frame3D is
		/// SunkenOuter | SunkenInner = 0xA, so it shares one bit with each group. Flat (0x40) is in
		/// neither group.
		/// </summary>
		RaisedOuter = 0x1, SunkenOuter = 0x2, RaisedInner = 0x4, SunkenInner = 0x8, DarkOuter = 0x10,
		LightOuter = 0x20, Flat = 0x40, Outer = RaisedOuter | SunkenOuter | DarkOuter | LightOuter,
		Inner = RaisedInner | SunkenInner, Frame3D = SunkenOuter | SunkenInner
	}

	[Flags]
	public enum ChartStateFlags
	{
		None = 0, DisposeFlag = 0x1, IgnoreBackgroundFlag = 0x2, SynchCommands = 0x4
	}

	[Flags]
	public enum ChartUpdateFlags
	{
		None = 0, Adornments = 0x1, AxisGridLines = 0x2, AxisSections = 0x4, Bars = 0x8, Commands = 0x10,
		ConditionalAttributes = 0x20, DataSource = 0x40, Extensions = 0x80, Panes = 0x100,
		PointAttributes = 0x200, ResetData = 0x400, SeriesAttributes = 0x800, SeriesText = 0x1000,
		Titles = 0x2000
	}

	public enum CheckGlyph
	{
		Check, Arrow
	}

	[Flags]
	public enum ColumnTypeFlags
	{
		None = 0, Numeric = 0x1, Quoted = 0x2, Text2 = 0x4
	}

	public enum CommandEventNotify
	{
		None, GetSize, Size
	}

	[Flags]
	public enum CommandMenuFlags
	{
		None = 0, TopMenu = 0x1, ExternalHandler = 0x2
	}

	[Flags]
	public enum CommandPaintFlags
	{
		None = 0, Toolbar = 0x1, MenuBar = 0x2, Combo = 0x4, ComboEdit = 0x8, List = 0x10, Horz = 0x20,
		Text = 0x40, IndentText = 0x80, NoCheck = 0x100, NoImage = 0x200, NoListSel = 0x400,
		NoSelector = 0x800, ForceDisabled = 0x1000, ForceOwnerDraw = 0x2000, MenuFixes = 0x4000
	}

	[Flags]
	public enum CommandPaintStyle
	{
		None = 0, Plain = 0x1
	}

	[Flags]
	public enum CommandStates
	{
		None = 0, Checked = 0x1, Disabled = 0x2, DropDown = 0x4, IsDefault = 0x8, Dirty = 0x10,
		Searched = 0x20, Expanded = 0x40
	}

	[Flags]
	public enum CustomGridLineStyles
	{
		None = 0, Hide = 0x1, HideLine = 0x2, HideText = 0x4, BackOnly = 0x8, ColorText = 0x10,
		OutsideText = 0x20, ShowValue = 0x40
	}

	public enum DataElement
	{
		YValue, XValue, IniValue
	}

	[Flags]
	public enum DockBarState
	{
		None = 0, fAutoSize = 0x1, fCalcRect = 0x2, fCapture = 0x4, fParentVisible = 0x8,
		fAdornment = 0x10, fAdornLabel = 0x20, e = 0x40
	}

	[Flags]
	public enum DrawItemCmdState
	{
		Default = 0, Selected = 0x1, Disabled = 0x2, Toolbar = 0x4, ComboBoxEdit = 0x8
	}

	[Flags]
	public enum DrawTextStyles
	{
		/// <summary>
		/// DrawText turns SingleLine into StringFormatFlags.NoWrap and NoClip into
		/// StringFormatFlags.NoClip. With RichText it removes every &lt;...&gt; tag before
		/// measuring and drawing, so "&lt;b&gt;Sales&lt;/b&gt;" draws as "Sales". WordWrap and
		/// NoClipping are other names for WordBreak and NoClip and test the same bits.
		/// </summary>
		None = 0, SingleLine = 0x1, WordBreak = 0x2, NoClip = 0x4, RichText = 0x8, PlainText = 0x10,
		RightAlignBug = 0x20, WordWrap = WordBreak, NoClipping = NoClip
	}

	public enum ElementColor
	{
		Back, BackColor, Background, Border, ChartBorder, ChartData, ChartFont, Color, ActualColor,
		AxisLine, AxisSection, AxisX, AxisZ, BkElement, Dark, Light, DataGridBack, DataGridData,
		DataGridDataAlt, DataGridHeader, DataGridHeaderText, DataGridLines, DataGridValue,
		DataGridValueAlt, Fill, ForeColor, Grid, GridInterlaced, GridLines, InsideColor, LabelsOutside,
		ListBack, Loop, Pane, Scrollbar, ScrollbarText, Text, Transparency, _3DFace
	}

	public enum ExplodingMode
	{
		None, All, First, Last
	}

	public enum ExtensionId
	{
		/// <summary>
		/// The only member is 1, so default(ExtensionId) is the unnamed 0.
		/// </summary>
		Paint = 1
	}

	public enum FieldUsage
	{
		Default, NotUsed, Value, XValue, FromValue, Label, KeyLabel, Series, Point, ColumnHeading,
		RowHeading
	}

	[Flags]
	public enum FileContents
	{
		None = 0, General = 0x1, Scale = 0x2, ColorsAndStyles = 0x4, Fonts = 0x8, Text = 0x10,
		Titles = 0x20, TitlesText = 0x40, SeriesAttributes = 0x80, PerPointAttributes = 0x100,
		AxisSections = 0x200, CustomGridLines = 0x400, ScrollZoomInfo = 0x800
	}

	public enum FileFormat
	{
		Xml, BinaryTemplate, Bitmap, Metafile, Text
	}

	[Flags]
	public enum Flag3D
	{
		/// <summary>
		/// Engine3D.PieSlice cuts the hole only when PieHole is set and the hole rectangle has
		/// positive width and height. If either is missing, the slice is filled as a whole pie
		/// wedge.
		/// </summary>
		None = 0, Horizontal = 0x1, PieHole = 0x2, CubeExactBorder = 0x4, InternalBorder = 0x8
	}

	[Flags]
	public enum FrameFlags
	{
		a = 0x1, b = 0x2, c = 0x4, d = 0x8
	}

	[Flags]
	public enum GalleryAttrFlag
	{
		None = 0, XData = 0x1, IniData = 0x2
	}

	public enum GalleryAttribute
	{
		Reset, NumTypes, NumSeriesPaint, InfoString, GalleryBitmap, GalleryStrings, DesignObject,
		DesignString, DynamicSeries, DynamicSeriesOnMainGallery, Highlight
	}

	[Flags]
	public enum GalleryProp : long
	{
		/// <summary>
		/// Bits 0 through 30 (0x1 to 0x40000000) are each named exactly once. The next free bit is
		/// 0x80000000, which needs the long backing.
		/// </summary>
		None = 0, NoMulti = 0x1, Horz = 0x2, Marker = 0x4, AcumSeries = 0x8, Stacked = 0x10,
		Centered = 0x20, Connected = 0x40, NeedPen = 0x80, Cylinder = 0x100, MustCluster = 0x200,
		NoClip = 0x400, ClipStraight = 0x800, Axis = 0x1000, AcumScale = 0x2000, No3D = 0x4000,
		No3DView = 0x8000, NoCrossTab = 0x10000, Percentage = 0x20000, NoDetect = 0x40000,
		NoTransparency = 0x80000, OneSeries = 0x100000, AlwaysHorz = 0x200000, ConnectedZAxis = 0x400000,
		SideBySide = 0x800000, ForcePointLabel = 0x1000000, ForcesZoom = 0x2000000,
		InfoString = 0x4000000, NoCluster = 0x8000000, XY = 0x10000000, CustomLegend = 0x20000000,
		UseIniValues = 0x40000000
	}

	[Flags]
	public enum GetInfoStringFlag
	{
		None = 0, Title = 0x1
	}

	[Flags]
	public enum GraphicsExCaps
	{
		None = 0, DrawCurve = 0x1, UsePath = 0x2
	}

	[Flags]
	public enum HiliteFlags
	{
		None = 0, On = 0x1, Off = 0x2, Pushed = 0x4
	}

	public enum IPaintXMethod
	{
		PaintBefore, PaintAfter, PaintRecalc
	}

	public enum LayoutClientState
	{
		PreLayout, Layout, PreLayoutPaint, LayoutPaint
	}

	[Flags]
	public enum LayoutFlag
	{
		None = 0, FullLayout = 0x1, NoVisible = 0x2, ClientImage = 0x4, IgnoreBars = 0x8, Print = 0x10,
		PrintLike = 0x20, BuiltinBorder = 0x40
	}

	[Flags]
	public enum LicenseKind
	{
		a = 0x1, b = 0x2, c = 0x4, d = 0x8
	}

	[Flags]
	public enum LicenseStatus
	{
		NoFailure = 0, b = 0x1, c = 0x2, d = 0x4, e = 0x8, f = 0x10, g = 0x20, h = 0x40, i = 0x80,
		j = 0x100, k = 0x200, l = 0x400, m = 0x800, n = 0x1000, o = 0x2000, p = 0x4000, q = 0x8000,
		r = 0x10000, s = 0x20000, t = 0x40000, u = 0x80000, v = 0x100000, w = 0x200000, y = 0x400000,
		z = 0x800000, aa = 0x1000000, Expired = 0x2000000, Invalid = 0x4000000,
		CallerRestricted = 0x8000000, CallerVerified = 0x10000000, NotLicensed = 0x20000000,
		HashCreation = 0x40000001, HashDecode = 0x40000002, HashFalse = 0x40000003,
		HashVerify = 0x40000004, MissingSignature = 0x40000005, ae = 0x40000006, al = 0x40000007,
		am = 0x40000008, an = 0x40000009, ao = 0x4000000A
	}

	[Flags]
	public enum MultiFlag : long
	{
		/// <summary>
		/// Each member is one bit, from 0x1 to 0x4000000, with no aliases or combinations.
		/// </summary>
		None = 0, Color = 0x1, BkColor = 0x2, Gallery = 0x4, Visible = 0x8, Stacked = 0x10, AxisY = 0x20,
		FillMode = 0x40, Pattern = 0x80, Picture = 0x100, BorderColor = 0x200, BorderEffect = 0x400,
		BorderStyle = 0x800, BorderWidth = 0x1000, LineCap = 0x2000, MarkerFont = 0x4000,
		MarkerShape = 0x8000, MarkerSize = 0x10000, PointLabelAlignment = 0x20000,
		PointLabelAngle = 0x40000, PointLabelBackColor = 0x80000, PointLabelBorderColor = 0x100000,
		PointLabelBorderWidth = 0x200000, PointLabelFont = 0x400000, PointLabelTextColor = 0x800000,
		SeparateSlice = 0x1000000, SeriesOrder = 0x2000000, Shadow = 0x4000000
	}

	[Flags]
	public enum ObjFlags : long
	{
		// The numeric casts fix three bits: 0x4 a list (68, 580), 0x20 an array (544), 0x200 item
		// types (544, 580); the writers' and readers' names for each share its value.
		None = 0, Inline = 0x1, NoElement = 0x2, List = 0x4, Owned = 0x8, Notify = 0x10, Array = 0x20,
		CreateInstance = 0x40, Collection = List, IndexItems = Array, ItemTypes = 0x200,
		KeepExisting = 0x400, NoType = 0x800, TypeAssembly = 0x1000, NotPureAssemblyQualified = 0x2000,
		NonSerializable = Array, GenericPersistable = List, NoProtobuf = Array, ClearLoad = 0x20000,
		ConstructorArgument = 0x40000, Member = 0x80000, UseAsCreator = 0x100000, TypeName = NotPureAssemblyQualified,
		SerializeAlways = 0x400000, SaveContent = Array, Required = 0x1000000, Reference = 0x2000000,
		Quotes = 0x4000000, Null = 0x8000000, NotNull = 0x10000000, NoSerProvider = Array,
		/// <summary>
		/// NoDefault is written 0x80000000L so that it stays a positive long. This member and every
		/// one after it lie above the int range and are lost if a mask is cast to int.
		/// </summary>
		NoItemType = 0x40000000, NoDefault = 0x80000000L, Index = Array,
		FromDesigner = 0x200000000L, Empty = 0x400000000L, Embeddable = 0x800000000L,
		DotNet = 0x1000000000L, Defaultable = List, Create = 0x4000000000L,
		CameraDepend = 0x8000000000L
	}

	public enum OpenHighLowClose
	{
		/// <summary>
		/// The numeric order is Low 0, Open 1, Close 2, High 3, which differs from the order of the
		/// enum's name. Index arrays by these values, not by the name's order.
		/// </summary>
		Low, Open, Close, High
	}

	[Flags]
	public enum Outside
	{
		/// <summary>
		/// Horizontal is Left | Right (0x3) and Vertical is Up | Down (0xC). A test with &amp;
		/// against one of them is non-zero when either of its sides is set.
		/// </summary>
		None = 0, Left = 0x1, Right = 0x2, Up = 0x4, Down = 0x8, Horizontal = Left | Right,
		Vertical = Up | Down
	}

	public enum PageOrientation
	{
		Default, Portrait, Landscape
	}

	[Flags]
	public enum PaintBar
	{
		None = 0, Layout = 0x1, Background = 0x2, Adornment = 0x4, Back = 0x8, Client = 0x10,
		/// <summary>
		/// Overlay is 0x20 | Client, which is 0x30, so setting Overlay also sets Client. (flags
		/// &amp; Overlay) != 0 is true for Client alone, so test Overlay with (flags &amp; Overlay)
		/// == Overlay.
		/// </summary>
		Overlay = 0x20 | Client, Fill = 0x40, PaintParentFlips = 0x80, NoFocusRect = 0x100,
		PaintBackColor = 0x200, Mini = 0x400, MiniAxis = 0x800, Printing = 0x1000,
		HasDestination = 0x2000, OnlyPlot = 0x4000, SnapDisable = 0x8000, SnapEnable = 0x10000,
		Clip = 0x20000, DrawItself = 0x40000
	}

	[Flags]
	public enum PaintMarkFlags
	{
		None = 0, UseXData = 0x1, InBetween = 0x2, NewBrush = 0x4, NewPen = 0x8, HighlightMarker = 0x10,
		HighlightPoint = 0x20, HighlightSeries = 0x40, NoHighlightAttr = 0x80
	}

	/// <summary>
	/// Save, Destructive and Copy all equal Compact (0x2), so they can't be told apart from each
	/// other or from Compact.
	/// </summary>
	[Flags]
	public enum PersFlags
	{
		// Bit 2 (tested as a literal 2) is the named format that the XML writer and reader use.
		None = 0, Load = 0x1, Compact = 0x2, Save = Compact, Destructive = Compact, Merge = 0x10, VBIL = 0x20,
		LoadAssemblies = 0x40, ReferenceOtherAssembly = 0x80, AssemblyCodeBase = 0x100, Popup = 0x200,
		PropertyCollectionDesigner = 0x400, SerializeVersions = 0x800, Copy = Compact, Local = 0x2000,
		Designer = 0x4000
	}

	[Flags]
	public enum PersonalizeFlags
	{
		None = 0, Enabled = 0x1, AutoLoad = 0x2, AutoSave = 0x4, EnableRestore = 0x8,
		/// <summary>
		/// Default is all four options together, 0xF.
		/// </summary>
		Default = Enabled | AutoLoad | AutoSave | EnableRestore
	}

	[Flags]
	public enum PlotFlags
	{
		/// <summary>
		/// VisibleFlags (0xC0) is a two-bit mask: VisibleOnce2 (0x40) plus the 0x80 bit, which has
		/// no name of its own. (flags &amp; VisibleFlags) gives 0, 0x40, 0x80 or 0xC0.
		/// </summary>
		None = 0, Hidden = 0x1, Collapsed = 0x2, DockLocked = 0x4, PlotAreaOnly = 0x8, RichText = 0x10,
		VisibleOnce2 = 0x40, VisibleFlags = 0xC0, Adorned = 0x100, Flipped = 0x200
	}

	[Flags]
	public enum RadarOptions
	{
		a = 0x1, b = 0x2, c = 0x4, d = 0x8, e = 0x10, f = 0x20, g = a | d | f
	}

	[Flags]
	public enum RandomFlags
	{
		None = 0, Invalidate = 0x1
	}

	[Flags]
	public enum RealTimeFlags
	{
		None = 0, AppendToEnd = 0x1, AppendToHead = 0x2, BufferFull = 0x4, FastScroll = 0x8
	}

	[Flags]
	public enum RepaintFlags
	{
		/// <summary>
		/// All is 0x3FFFFFFF, bits 0 through 29, which covers every single bit named here up to
		/// SubControlsLayout (0x20000000). All and its aliases, such as Update, ResetChart and
		/// Setup, therefore request every kind of update at once.
		/// </summary>
		None = 0, Left = 0x1, Top = 0x2, Right = 0x4, Bottom = 0x8, Recalc = 0x10, Redraw = 0x20,
		Scale = 0x40, Attributes = 0x80, RecalcSize = 0x100, Layout = 0x200, GalleryCheck = 0x400,
		Randomizing = 0x800, ResetObjects = 0x1000, RedrawMulti = 0x2000, OrderSeries = 0x4000,
		UpdateLegendCache = 0x8000, Values = 0x10000, Labels = 0x20000, Series = 0x40000,
		Points = 0x80000, Legend = 0x100000, Color = 0x200000, Rendering = 0x400000,
		Vectorial = 0x800000, PropEvent = 0x1000000, CompletedPaint = 0x2000000,
		UpdateMaskMargin = 0x4000000, RepaintEvenIfNotVisible = 0x8000000,
		/// <summary>
		/// Most names from here on are aliases, not new bits. The margin, plot-area and axis names
		/// reuse the four side bits: X2axisLeft is Right and X2axisBottom is Top. Dozens of names
		/// are plain Redraw (0x20).
		/// </summary>
		RefreshMarginAutoCalc = 0x10000000, SubControlsLayout = 0x20000000, MarginLeft = Left,
		MarginTop = Top, MarginRight = Right, MarginBottom = Bottom, RedrawPlotAreaLeft = Left,
		RedrawPlotAreaTop = Top, RedrawPlotAreaRight = Right, RedrawPlotAreaBottom = Bottom,
		AxisLeft = Left, AxisBottom = Bottom, X2axisLeft = Right, X2axisBottom = Top, All = 0x3FFFFFFF,
		ALL = All, ChartAll = All, ResetChart = All, Update = All, High = All, Setup = All,
		LEGEND_BOX = Legend, LegendChanged = Legend, LegendView = Legend, RecalcLegend = Legend,
		UpdateLegendSize = Legend, SerLegMinWidth = Legend, PreserveLegend = UpdateLegendCache,
		Invalidate = Redraw, Repaint = Redraw, Draw = Redraw, RedrawGraphics = Redraw,
		RepaintObject = Redraw, RepaintPoint = Redraw, RepaintAxes = Redraw, RepaintData = Redraw,
		RequiresRepaint = Redraw, InvalidatePlot = Redraw, InvalidateOther = Redraw,
		InvalidateLabels = Labels | Redraw, Plot = Redraw, Plots = Redraw, Background = Redraw,
		CachedImage = Redraw, ChartVisual = Redraw, AxesView = Redraw, SeriesView = Redraw,
		PanesView = Redraw, Avoid3D = Redraw, VisualStyles = Redraw, Dirty_Colors = Color | Redraw,
		Volatile = Redraw, SaveMetafile = Redraw, RepaintAccumulator = Redraw, NoChart = Redraw,
		Low = Redraw, NoRecalc = Redraw, DoubleBufferBckgStatusChanged = Redraw,
		/// <summary>
		/// Some names are combinations. Medium is Recalc | Redraw (0x30). AllCalcs is 0x10 + 0x40 +
		/// 0x100 + 0x200 = 0x350. Data is Values | Labels | Series | Points (0xF0000). Gallery is
		/// GalleryCheck | Attributes (0x480). A test with &amp; against any of them is non-zero
		/// when one of its parts is set.
		/// </summary>
		Medium = Recalc | Redraw, DelegateOnly = PropEvent, VarsChanged = PropEvent,
		AllCalcs = Recalc | Scale | RecalcSize | Layout, SoftRecalc = Recalc, CalcVolumes = Recalc,
		ForceRepackage = Recalc, ModifiesFunctions = Recalc, FormulaBased = Recalc,
		Axes = Scale | Layout, AxesLayout = Layout, CleanLayout = Layout,
		RequiresRelayout = Layout | RecalcSize, RecalcFrameLayout = Layout,
		ShowMarginsAndBordersChanged = Layout, CalcPreferredSize = RecalcSize, SizeChanged = RecalcSize,
		NewSeriesSize = RecalcSize, MeasureGaugeDimension = RecalcSize, ScaleChanged = Scale,
		ScalingChanged = Scale, Zoom = Scale, Scroll = Scale, XAxis = Scale, RequiresSetupXAxes = Scale,
		RequiresSetupYAxes = Scale, UpdateDataBounds = Scale, NewMM = Scale, OnAxisData = Scale,
		FormatChanged = Labels, Data = Values | Labels | Series | Points, ChartData = Data,
		DataChanged = Data, PreserveData = Data, OnPreData = Data, DataUpdateLogic = Data,
		LabelsData = Labels, LayoutData = Layout | Data, OnSerData = Series, RebuildSeries = Series,
		VisibleSeries = Series, OnPointData = Points, DataUpdateBasePoints = Points,
		DataUpdatePoints = Points, DataUpdateRefLine = Values, DataUpdateStats = Values,
		Gallery = GalleryCheck | Attributes, SeriesAttributes = Attributes,
		UpdateAttributes = Attributes
	}

	[Flags]
	public enum ScaleFlags
	{
		None = 0, AutoLoaded = 0x1, EvenSpacing = 0x2, Floor = 0x4, IgnoreInvalDraw = 0x8,
		InvalidGallery = 0x10, MatrixConsistent = 0x20, PersLoading = 0x40, Print = 0x80
	}

	/// <summary>
	/// None is the only member, and Engine3D.Shadow returns it from the view attributes.
	/// </summary>
	public enum Shadow
	{
		None
	}

	[Flags]
	public enum SmoothFlags
	{
		None = 0, Antialias = 0x1, HighQuality = 0x2, Text = 0x4
	}

	[Flags]
	public enum ToolBarFlags
	{
		a = 0x1, b = 0x2, c = 0x4, d = 0x8, e = 0x10, f = 0x20
	}

	public enum UIString
	{
		/// <summary>
		/// There are three values: every name equals Name (0), Label (1) or Tip (2). For example,
		/// Description is Label and ObjHelp is Tip.
		/// </summary>
		Name, Label, Tip, ObjName = Name, Xml = Name, Tag = Name, ObjectLink = Name, ObjectId = Name,
		ElementName = Name, HelpHint = Name, ID = Label, EnumName = Label, Description = Label,
		Title = Tip, ObjHelp = Tip
	}

	public enum UITrackDirection
	{
		Both, XOnly, YOnly
	}

	public enum UIValue
	{
		/// <summary>
		/// BackColor, ObjectColor and A_LEGENDMARK_COLOR are Color (3). TitleColor is TextColor
		/// (4), A_LINK and ObjLink are Link (5), A_SERIES is Series (2) and BI_POINT is Index (1).
		/// </summary>
		Object, Index, Series, Color, TextColor, Link, NavigateUrl, UIClick, BackColor = Color,
		A_SERIES = Series, BI_POINT = Index, A_LEGENDMARK_COLOR = Color, ObjectColor = Color,
		TitleColor = TextColor, A_LINK = Link, ObjLink = Link
	}

	[Flags]
	public enum UsedMargins
	{
		None = 0, Left = 0x1, Top = 0x2, Right = 0x4, Bottom = 0x8
	}

	public enum VisualStyle
	{
		Classic, Professional
	}

	public enum PopupMenus
	{
		/// <summary>
		/// The values are explicit (34 and 36), so default(PopupMenus) is the unnamed 0 and the
		/// numbers between are free.
		/// </summary>
		Pane = 34, EditElement = 36
	}

	[Flags]
	public enum DataProviderFlags
	{
		None = 0, ChangedEvent = 0x1, ColumnNames = 0x2, DelayReadToBind = 0x4, FixedCount = 0x8,
		ItemPropertiesFixed = 0x10, Observable = 0x20, Repeatable = 0x40, RequiredDataSize = 0x80
	}

	[Flags]
	public enum DataSourceStyles
	{
		None = 0, DatesAsLabels = 0x1, KeepLabels = 0x2, KeepScale = 0x4, KeepSeriesLegend = 0x8,
		ReadXValues = 0x10, ReadYFromValues = 0x20, RewindBeforeReading = 0x40, Transpose = 0x80
	}

	public enum ImageMode
	{
		Stretch, Clipped, Tile, Center, Watermark
	}

	public enum AdornmentElement
	{
		Adornment
	}
}
