using System.Drawing;

namespace DravoTec.WinForms.Adornments
{
	// One cell of a border sheet: offsets from the edges named by Mode, else sizes.
	internal struct BorderSegment
	{
		internal BorderSegmentFlags Mode;
		internal int Left, Top, Right, Bottom;
	}

	// Running state of one border layout pass: the pieces to draw and the sizes found so far.
	internal struct BorderLayoutState
	{
		internal LayoutFlags Flags;
		internal AdornmentPosition TopLeft, Top, TopRight, Left, Right, BottomLeft, Bottom, BottomRight;
		internal int RowTop, InnerTop, TopHeight, BottomHeight, LeftWidth, RightWidth;
		internal Color BackColor, ExternalColor;
	}
}
