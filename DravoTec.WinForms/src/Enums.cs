/*
 * Public option sets for the chart's axes, legends, commands, docking, markers and real-time data.
 * The enums marked Flags use one power-of-two bit per option, so options combine with | and are
 * tested with &. Some members are aliases that share another member's value and behave the same
 * way.
 */
using System;

namespace DravoTec.WinForms
{
	public enum AxisFormat
	{
		// The axis page lists None..Percentage as 0..4 and the dates and times as 5..8, and IsDateTime
		// takes every format from Date on, so Decimal stands apart, before None.
		Decimal = -1, None, Number, Currency, Scientific, Percentage, Date, LongDate, Time, DateTime
	}

	public enum AxisPosition
	{
		Auto, Near, Far, Tick
	}

	[Flags]
	public enum AxisStyles
	{
		None = 0, AutoScale = 0x1, AutoMinorStep = 0x2, RoundStep = 0x4, ForceZero = 0x8,
		BreakZero = 0x10, AllowHalf = 0x20, AutoFirstLabel = 0x40, AutoLabelLayout = 0x80,
		AutoCenter = 0x100, Corner = 0x200, DetectArea = 0x400, FixRightAligned = 0x800,
		GridFront = 0x1000, Hide = 0x2000, HideText = 0x4000, HighlightValues = 0x8000,
		IgnoreLabels = 0x10000, Invert = 0x20000, LeftAligned = 0x40000, NotClipped = 0x80000,
		Notify = 0x100000, RotateText = 0x200000, Show2Levels = 0x400000,
		/// <summary>
		/// Staggered and Inverted reuse the bits of Show2Levels and Invert, so testing for one also
		/// matches the other.
		/// </summary>
		ShowIntermediateLogLabels = 0x800000, SingleLine = 0x1000000, Staggered = Show2Levels,
		Inverted = Invert,
		/// <summary>
		/// Default is 0x1 | 0x8 | 0x2 | 0x4 | 0x40 | 0x80 = 0xCF.
		/// </summary>
		Default = AutoScale | ForceZero | AutoMinorStep | RoundStep | AutoFirstLabel | AutoLabelLayout
	}

	public enum BorderEffect
	{
		None, Raised, Dark, Opposite, Shadow
	}

	[Flags]
	public enum ChartStyles
	{
		None = 0, AllowScroll = 0x1, EnableAnimations = 0x2, FastLegends = 0x4, ForceDataDriven = 0x8,
		Glass = 0x10, HideZLabels = 0x20, Monochrome = 0x40, NoLegInvalidate = 0x80,
		NoTextSmoothing = 0x100, OnlyChart = 0x200, PaintMarker = 0x400, PaintNoChart = 0x800,
		RasterPixels = 0x1000, RealTimeGraphics = 0x2000, ScrollBars = 0x4000, SideBySide = 0x8000,
		/// <summary>
		/// Scrollbars is the same bit as ScrollBars, 0x4000, so either spelling sets and tests the
		/// same option.
		/// </summary>
		ToolTips = 0x10000, Scrollbars = ScrollBars
	}

	[Flags]
	public enum CommandStyles
	{
		/// <summary>
		/// GroupHead is 0x4 | 0x2 = 0x6, so it carries the Group bit, and a test for Group also
		/// matches a group head.
		/// </summary>
		None = 0, Separator = 0x1, Group = 0x2, GroupHead = 0x4 | Group, Selector = 0x8, TwoState = 0x10,
		Tool = 0x20, OwnerDraw = 0x40, ChildImage = 0x80, PreferImage = 0x100, ShowTextOnly = Separator,
		/// <summary>
		/// CommandButton equals None, which is 0, so a bit test against it is never true; it can
		/// only be recognized by comparing the whole value for equality.
		/// </summary>
		SmartList = 0x400, Transposed = 0x800, VirtualList = 0x1000, CommandButton = None,
		CheckBox = TwoState, Toggle = TwoState, RadioButton = Group, DropDownList = Selector,
		/// <summary>
		/// IconAndDropDown is 0x8 | 0x100 = 0x108, so it also matches tests for DropDownList and
		/// PreferImage.
		/// </summary>
		IconAndDropDown = Selector | PreferImage
	}

	public enum ContentLayout
	{
		Near, Center, Far, Spread
	}

	public enum DockArea
	{
		Left, Top, Right, Bottom
	}

	public enum DockBorder
	{
		None, Internal, External
	}

	public enum FillMode
	{
		Solid, Pattern, Gradient, Monochrome, Normal
	}

	public enum Gallery
	{
		None, Lines, Bar, Area, Scatter, Pie, Curve, Pareto, Step, HighLowClose, Surface, Radar, Cube,
		Doughnut, Pyramid, Bubble, OpenHighLowClose, Candlestick, Contour, CurveArea, Gantt
	}

	public enum HighlightSpeed
	{
		Normal, Half
	}

	public enum HighlightState
	{
		Normal, Highlighted, Dimmed, Always, Never
	}

	public enum HitType
	{
		None, ChartArea, Pane, Axis, AxisSection, CustomGridLine, Point, PointAttribute, Between,
		LegendItem, DataGridCell, Title, ToolBarBar, ScrollBar, SkinSensitive, Annotation, Other
	}

	public enum Interlaced
	{
		None, Horizontal, Vertical, Both
	}

	[Flags]
	public enum LegendBoxStyles
	{
		None = 0, ShowMenu = 0x1, NoColor = 0x2, HidePartial = 0x4, RightAlign = 0x8, Wordbreak = 0x10
	}

	public enum MarkerShape
	{
		/// <summary>
		/// Many = -1 keeps None at 0 and the real shapes counting up from 1.
		/// </summary>
		Many = -1, None, Rect, Circle, Triangle, InvertedTriangle, Diamond, Marble, HorizontalLine,
		VerticalLine, Cross, X, Picture
	}

	[Flags]
	public enum RandomDataStyles
	{
		None = 0, Disabled = 0x1, FromValues = 0x2, Labels = 0x4, NegativeValues = 0x8, XValues = 0x10,
		Series = 0x20
	}

	public enum RealTimeAction
	{
		StartNewData, Overwrite
	}

	public enum RealTimeMode
	{
		Scroll, Loop, Rolling
	}

	[Flags]
	public enum RefreshFlags
	{
		None = 0, Layout = 0x1, DockChanged = 0x2
	}

	public enum Stacked
	{
		/// <summary>
		/// Yes is an alias for Normal (1), while Stacked100 is 2.
		/// </summary>
		No, Normal, Stacked100, Yes = Normal
	}

	public enum TickMark
	{
		None, Outside, Inside
	}
}
