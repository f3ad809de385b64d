/*
 * Enumerations for the border and background adornments. The [Flags] types combine with bitwise
 * OR, and the border loader reads PainterFlags, SimpleBorderType and others from text by name,
 * ignoring case.
 */
using System;

namespace DravoTec.WinForms.Adornments
{
	public enum GradientType
	{
		Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Radial, Angled
	}

	public enum ImageBorderType
	{
		Bevel, Emboss, Arch, Arch2, Arch3, Arch4, Solid, Solid2, Solid3, Solid4, Solid5, Solid6, Solid7,
		Solid8, Pipe, Glass, Rounded, Rounded2, RoundedShadow, Rounded3
	}

	public enum SimpleBorderType
	{
		None, ThinLine, Color, Dark, Light, Raised, Sunken, RaisedOuter, RaisedInner, SunkenOuter,
		SunkenInner, Etched, Bump
	}

	/// <summary>
	/// Read first from a border definition, with comma-separated names combining. InternalRectObj,
	/// BorderColor and GradientList each add optional entries that Load then reads, and
	/// MaskExternal makes UpdateColor use the colour passed in.
	/// </summary>
	[Flags]
	public enum PainterFlags
	{
		None = 0, AdvancedDib = 0x1, AllowZeroWidthSide = 0x2, BorderColor = 0x4, BorderMask = 0x8,
		ExternalCorners = 0x10, ExtractBitmaps = 0x20, GradientList = 0x40, InternalLine = 0x80,
		InternalMask = 0x100, InternalRect = 0x200, InternalRectExtra = 0x400, InternalRectObj = 0x800,
		MaskExternal = 0x1000, MaskScale = 0x2000, RoundedRectStock = 0x4000, UseHost = 0x8000
	}

	[Flags]
	public enum PageNameOptions
	{
		None = 0, KeepSuffix = 0x1, Numbered = 0x2, c = 0x4
	}

	[Flags]
	public enum AdornmentPosition
	{
		/// <summary>
		/// Each position is a small index in the low bits plus marker bits from 0x20 upward, so
		/// BottomRight is 8 | 0x100 | 0x200 = 0x308. Because CenterLeft is zero, the
		/// default(AdornmentPosition) fallback in BorderAlign equals CenterLeft.
		/// </summary>
		a = 0, CenterLeft = 0, TopLeft = 1, TopCenter = 2, TopRight = 3 | RightFlag, MiddleLeft = 4,
		MiddleRight = 5 | RightFlag, BottomLeft = 6 | BottomFlag, BottomCenter = 7 | BottomFlag,
		BottomRight = 8 | BottomFlag | RightFlag, VerticalTop = 9, VerticalCenter = 10 | FlagTile,
		VerticalBottom = 11, HorizontalLeft = 12, HorizontalCenter = 13 | FlagMaskThin,
		HorizontalRight = 14, InnerTopLeft = 15 | FlagMask, InnerTop = 16 | FlagMask,
		InnerTopRight = 17 | FlagMask | RightFlag, InnerLeft = 18 | FlagMask,
		InnerRight = 19 | FlagMask | RightFlag, InnerBottomLeft = 20 | FlagMask | BottomFlag,
		InnerBottom = 21 | FlagMask | BottomFlag,
		InnerBottomRight = 22 | FlagMask | BottomFlag | RightFlag, FlagMask = 0x20, FlagTile = 0x40,
		FlagMaskThin = 0x80, BottomFlag = 0x100, RightFlag = 0x200, Top = TopCenter | FlagMaskThin,
		Bottom = BottomCenter | FlagMaskThin, Left = MiddleLeft | FlagTile,
		Right = MiddleRight | FlagTile, c = BottomFlag, g = RightFlag, b = 0x400, e = 0x800,
		al = TopLeft, an = TopRight, ao = MiddleLeft, ap = MiddleRight, aq = BottomLeft,
		@as = BottomRight, a7 = InnerTopLeft, a8 = InnerTopRight, a9 = InnerBottomLeft,
		ba = InnerBottomRight
	}

	[Flags]
	public enum BorderSegmentFlags
	{
		/// <summary>
		/// In LayoutCells, Left or Top measures a cell from that edge. Adding Right or Bottom makes
		/// the second value an inset from the far edge. Without Left or Top, the cell is anchored
		/// to the far edge.
		/// </summary>
		None = 0, Left = 0x1, Top = 0x2, Right = 0x4, Bottom = 0x8
	}

	[Flags]
	public enum LayoutFlags
	{
		None = 0, Inner = 0x1, TrackWidths = 0x2
	}
}
