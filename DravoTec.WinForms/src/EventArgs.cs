using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public delegate void HitTestEventHandler(object sender, HitTestEventArgs e);
	public delegate void GetTipEventHandler(object sender, GetTipEventArgs e);
	public delegate void PointLabelEventHandler(object sender, PointLabelEventArgs e);
	public delegate void ProcessUrlEventHandler(object sender, ProcessUrlEventArgs e);
	public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);
	public delegate void CommandUIEventHandler(object sender, CommandUIEventArgs e);
	public delegate double CompactFormulaHandler(IDataArray data, int series, int start, int end);

	// A mouse event on the chart, with the element under the mouse; Series and Point are -1
	// unless it is a data point.
	public class HitTestEventArgs : MouseEventArgs
	{
		internal HitTestEventArgs(MouseEventArgs e, DockableBarHost host, IHitTestElement element)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			Object = element;
			SeriesPointHitElement point = element as SeriesPointHitElement;
			Series = point != null ? point.GetSeriesIndex() : -1;
			Point = point != null ? point.GetPointIndex() : -1;
		}

		public object Object { get; private set; }
		public int Series { get; private set; }
		public int Point { get; private set; }
		public bool Handled { get; set; }
	}

	// Asks the handler for the tool tip of the element under the mouse.
	public class GetTipEventArgs : EventArgs
	{
		public GetTipEventArgs(object obj, int series, int point, string text)
		{
			Object = obj;
			Series = series;
			Point = point;
			Text = text;
		}

		public object Object { get; private set; }
		public int Series { get; private set; }
		public int Point { get; private set; }
		public string Text { get; set; }
	}

	// A label the handler may replace; setting Text marks it changed.
	public class AxisLabelEventArgs : EventArgs
	{
		string text;

		public AxisLabelEventArgs(Axis axis, string text)
		{
			Axis = axis;
			this.text = text;
		}

		public Axis Axis { get; private set; }
		public bool TextChanged { get; private set; }

		public string Text
		{
			get { return text; }
			set { text = value; TextChanged = true; }
		}
	}

	public class PointLabelEventArgs : AxisLabelEventArgs
	{
		public PointLabelEventArgs(string text, int series, int point, Axis axis) : base(axis, text)
		{
			Series = series;
			Point = point;
		}

		public int Series { get; private set; }
		public int Point { get; private set; }
		public bool Handled { get; set; }
	}

	public class AxisEventArgs : EventArgs
	{
		public AxisEventArgs(Axis axis)
		{
			Axis = axis;
		}

		public Axis Axis { get; private set; }
	}

	public class ProcessUrlEventArgs : EventArgs
	{
		public ProcessUrlEventArgs(IUIObject obj)
		{
			Object = obj;
		}

		public IUIObject Object { get; private set; }
	}

	// Painting of the whole chart; a PrePaint handler that sets Handled paints it itself.
	public class CustomPaintEventArgs : EventArgs
	{
		public CustomPaintEventArgs(Graphics graphics, int width, int height)
		{
			Graphics = graphics;
			Width = width;
			Height = height;
		}

		public Graphics Graphics { get; private set; }
		public int Width { get; private set; }
		public int Height { get; private set; }
		public bool Handled { get; set; }
	}

	// Painting of one marker; a handler that sets Handled replaces the built-in marker.
	public class PaintMarkerEventArgs : EventArgs
	{
		public PaintMarkerEventArgs(Graphics graphics, int series, int point, Point location)
		{
			Graphics = graphics;
			Series = series;
			Point = point;
			Location = location;
		}

		public Graphics Graphics { get; private set; }
		public int Series { get; private set; }
		public int Point { get; private set; }
		public Point Location { get; private set; }
		public bool Handled { get; set; }
	}

	// A command the chart raises to its user; Handled stops the built-in handling.
	public class CommandUIEventArgs : EventArgs
	{
		public CommandUIEventArgs(int commandId, IHitTestElement obj) : this(commandId, 0, obj)
		{
		}

		public CommandUIEventArgs(int commandId, int subCommandId, IHitTestElement obj)
		{
			CommandId = commandId;
			SubCommandId = subCommandId;
			Object = obj;
		}

		public int CommandId { get; private set; }
		public int SubCommandId { get; private set; }
		public IHitTestElement Object { get; private set; }
		public bool Handled { get; set; }
	}

	// The rectangle the user dragged to zoom; Handled keeps the axes as they are.
	public class UserZoomingEventArgs : EventArgs
	{
		public UserZoomingEventArgs(int x1, int y1, int x2, int y2)
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
		}

		public int X1 { get; private set; }
		public int Y1 { get; private set; }
		public int X2 { get; private set; }
		public int Y2 { get; private set; }
		public bool Handled { get; set; }
	}

	// The conditional attributes chosen for one point; a handler may pick another rule or point.
	public class ConditionalAttributesEventArgs : EventArgs
	{
		public ConditionalAttributesEventArgs(int series, int point)
		{
			Series = series;
			Point = point;
			Attributes = -1;
		}

		public int Series { get; set; }
		public int Point { get; set; }
		public int Attributes { get; set; }
	}
}
