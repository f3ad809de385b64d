using System;

namespace DravoTec.WinForms
{
	public enum AxisFormat
	{
		None, Number, Currency, Scientific, Percentage, Decimal, Date, LongDate, Time, DateTime
	}

	public enum AxisPosition
	{
		Auto, Near, Far, Tick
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
		ToolTips = 0x10000, Scrollbars = ScrollBars
	}

	[Flags]
	public enum CommandStyles
	{
		None = 0, Separator = 0x1, Group = 0x2, GroupHead = 0x4, Selector = 0x8, TwoState = 0x10,
		Tool = 0x20, OwnerDraw = 0x40, ChildImage = 0x80, PreferImage = 0x100, ShowTextOnly = 0x200,
		SmartList = 0x400, Transposed = 0x800, VirtualList = 0x1000, CommandButton = 0x2000,
		CheckBox = 0x4000, RadioButton = 0x8000, Toggle = 0x10000, DropDownList = 0x20000,
		IconAndDropDown = 0x40000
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

	public enum Gallery
	{
		None, Lines, Bar, Area, Scatter, Pie, Curve, Pareto, Step, HighLowClose, Surface, Radar, Cube,
		Doughnut, Pyramid, Bubble, OpenHighLowClose, Candlestick, Contour, CurveArea, Gantt
	}

	public enum HighlightSpeed
	{
		Normal, Half
	}

	public enum Interlaced
	{
		None, Horizontal, Vertical, Both
	}

	public enum MarkerShape
	{
		None, Rect, Circle, Triangle, Diamond, Marble, HorizontalLine, VerticalLine, Cross,
		InvertedTriangle, X, Many, Picture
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

	public enum Stacked
	{
		No, Normal, Stacked100, Yes = Normal
	}

	public enum TickMark
	{
		None, Outside, Inside
	}
}
