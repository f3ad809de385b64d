using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;

namespace DravoTec.WinForms.Internal
{
	// Paint context handed by ref through a bar, its frame and its adornments.
	public struct PaintInfo
	{
		public IGraphicsEx gx;
		public Rectangle r, rAll, rClient, rMain;
		public PaintBar paintBar;
		public IAdornment adornment, adornmentBack;
		public AdornmentInfo adornmentInfo;
	}

	// What an adornment needs to know about its host while it draws or lays out.
	public struct AdornmentInfo
	{
		public Color clrBack, clrExternal;
		public Point ptOffset;
		public Rectangle rBack;
		public DockBorder dockBorder;
		public int nParam;
		public bool bNoBack, bNoAdornment;
		public IAdornment adornmentBack, adornmentOutside;
		public IAdornmentHost host;
	}

	// State threaded by ref through the painting of one axis.
	public struct AxisPaintInfo
	{
		public IGraphicsEx gx;
		public AxisPaint axisPaintRet;
		public AxisSection axisSection;
		public HighlightState highlightGridState;
		public ILabelCollection pLabel;
		public Rectangle rcLabel;
		public Size szLabel;
		public StringAlignment alignment, lineAlignment;
		public bool bHorz, bAxis2, bFirstInGroup, bEmbeddedScroll, scrollBarVisible, hasLabels, useTwoLevels;
		public bool back, clipped, is3D, rightAligned;
		public int xyAxis, zAxis, iDir, nTick, nWall, nGap, xGap, yGap, nSeparation, nRectangleIndex;
		public int adjustedSize, sizeTitle, labelOffset, labelPixels, lastLabelIndex, xAct, yAct;
		public double dataOffset, gridOffset, paintMin;
	}

	// Scale figures of one pane, gathered while the chart lays out its series.
	public struct PaneScaleInfo
	{
		public Rectangle bounds;
		public int depth, seriesCount, sideBySide;
	}

	// What the painter keeps of one pane while it paints another.
	public struct PaneBuffer
	{
		public int side, cluster;
	}

	// A pen description: the painter makes a new pen only when this differs from the last one.
	public struct LineInfo
	{
		public Color color;
		public short width;
		public DashStyle dashStyle;
		public LineCap startCap, endCap;

		public static implicit operator LineInfo(AttributesBase.BorderRecord b)
		{
			LineInfo li = new LineInfo();
			li.color = b.color;
			li.width = b.width;
			li.dashStyle = b.dashStyle;
			return li;
		}

		public static implicit operator LineInfo(AttributesBase.LineRecord l)
		{
			LineInfo li = new LineInfo();
			li.width = l.width;
			li.dashStyle = l.dashStyle;
			li.startCap = l.startCap;
			li.endCap = l.endCap;
			return li;
		}

		public bool Equals(ref LineInfo other)
		{
			return color == other.color && width == other.width && dashStyle == other.dashStyle &&
				startCap == other.startCap && endCap == other.endCap;
		}

		public Pen CreatePen()
		{
			Pen pen = new Pen(color, width);
			pen.DashStyle = dashStyle;
			pen.StartCap = startCap;
			pen.EndCap = endCap;
			return pen;
		}
	}

	// Where a command collection is in reading its command resources.
	public struct ResourceState
	{
		public ResourceSet rs;
		public MemoryStream stream;
		public BinaryReader reader;
	}

	// What an extension tells the chart about itself.
	public class ExtensionInfo
	{
		[Flags]
		public enum Flag
		{
			None = 0, NoDesignTimeSerializeSeries = 0x1
		}

		public string Name;
		public int Version;
		public Flag Flags;
	}
}
