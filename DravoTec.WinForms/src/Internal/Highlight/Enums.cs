/*
 * Highlight option sets: HighlightModes and Highlightable are bit flags combined with OR, so On |
 * Dimmed is 0x5. The other enums are plain zero-based lists of choices.
 */
using System;

namespace DravoTec.WinForms.Internal.Highlight
{
	public enum HighlightCondition
	{
		None, Value, GreaterThan, LessThan
	}

	public enum HighlightEvent
	{
		Url
	}

	[Flags]
	public enum HighlightModes
	{
		None = 0, On = 0x1, Immediate = 0x2, Dimmed = 0x4, Transition = 0x8, GlobalChange = 0x10
	}

	public enum HighlightType
	{
		Series, Point, SeriesPoint, Attributes, Axis, AxisValue, AxisSection, AxisSectionText,
		CustomGridLine, Pane
	}

	[Flags]
	public enum Highlightable
	{
		No = 0, Yes = 0x1, Unknown = 0x2
	}

	public enum DataGridHighlightStyle
	{
		None, Auto, Series
	}
}
