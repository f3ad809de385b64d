/*
 * Drags a dockable bar's resizing edge. The constructor draws a 4-pixel gray outline over the edge
 * in screen coordinates with a reversible fill. Each mouse move erases that outline and redraws it
 * shifted by the pointer delta, and mouse-up or OnCancel erases it. Mouse-up turns the distance
 * from the starting position into a new width or height, applies it to the bar and turns off
 * AutoSize.
 */
#define TRACE
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed class SplitterDragger : IDockableBarMouse
	{
		/// <summary>
		/// Smallest width or height that mouse-up will set, in pixels.
		/// </summary>
		const int MinimumSize = 10;

		DockableBar bar;
		Rectangle splitRect;
		/// <summary>
		/// Pointer coordinate on the drag axis at the previous move; startPosition keeps the one at
		/// the press.
		/// </summary>
		int lastPosition;
		int startPosition;

		public SplitterDragger(DockableBar bar, int x, int y)
			: base()
		{
			this.bar = bar;

			splitRect = this.bar.Control.RectangleToScreen(this.bar.Control.ClientRectangle);
			if (this.bar.IsVertical)
			{
				if (this.bar.Dock == DockArea.Left)
					splitRect.X = splitRect.Right - 4;
				splitRect.Width = 4;
				lastPosition = x;
			}
			else
			{
				if (this.bar.Dock == DockArea.Top)
					splitRect.Y = splitRect.Bottom - 4;
				splitRect.Height = 4;
				lastPosition = y;
			}

			this.startPosition = lastPosition;
			// A reversible fill inverts the screen, so drawing the same rectangle again erases it;
			// every later fill depends on splitRect matching what is on screen.
			ControlPaint.FillReversibleRectangle(splitRect, Color.Gray);

			try
			{
				bar.Control.Focus();
			}
			catch (SecurityException)
			{ }
		}

		bool IDockableBarMouse.OnMouseDown(MouseEventArgs e)
		{
			return false;
		}

		bool IDockableBarMouse.OnMouseMove(MouseEventArgs e)
		{
			Point r_delta = new Point(0, 0);
			int r_x = e.X;
			int r_y = e.Y;
			if (this.bar.IsVertical)
			{
				r_delta.X = r_x - this.lastPosition;
				this.lastPosition = r_x;
				this.bar.Control.Cursor = Cursors.VSplit;
			}
			else
			{
				r_delta.Y = r_y - this.lastPosition;
				this.lastPosition = r_y;
				this.bar.Control.Cursor = Cursors.HSplit;
			}
			// Moves along the other axis leave the outline unchanged.
			if (r_delta.IsEmpty)
				return false;

			ControlPaint.FillReversibleRectangle(this.splitRect, Color.Gray);
			this.splitRect.Offset(r_delta);
			ControlPaint.FillReversibleRectangle(this.splitRect, Color.Gray);

			return false;
		}

		bool IDockableBarMouse.OnMouseUp(MouseEventArgs e)
		{
			ControlPaint.FillReversibleRectangle(this.splitRect, Color.Gray);
			int r_x = e.X;
			int r_y = e.Y;
			Rectangle r_r = this.bar.DisplayRectangleWithBorders;
			if (this.bar.IsVertical)
			{
				// Releasing where the press started leaves the size unchanged.
				if (r_x == this.startPosition)
					return false;

				// Example: a Right-docked bar 100 wide, pressed at x=2 and released at x=-30,
				// gives a delta of -32, negated to 32, for a width of 132; a result below 10 is
				// raised to 10.
				int r_deltaX = r_x - this.startPosition;
				if (this.bar.Dock == DockArea.Right)
					r_deltaX = -r_deltaX;
				int r_width = r_r.Width + r_deltaX;
				r_r.Width = Math.Max(r_width, MinimumSize);
			}
			else
			{
				if (r_y == this.startPosition)
					return false;

				int r_deltaY = r_y - this.startPosition;
				if (this.bar.Dock == DockArea.Bottom)
					r_deltaY = -r_deltaY;
				int r_height = r_r.Height + r_deltaY;
				r_r.Height = Math.Max(r_height, MinimumSize);
			}

			this.bar.DisplayRectangleWithBorders = r_r;
			this.bar.AutoSize = false;
			this.bar.RecalcFrameLayout(false);
			return false;
		}

		void IDockableBarMouse.OnMouseLeave()
		{}

		void IDockableBarMouse.OnMouseHover()
		{}

		void IDockableBarMouse.OnMouseEnter()
		{}

		void IDockableBarMouse.OnCancel()
		{
			ControlPaint.FillReversibleRectangle(this.splitRect, Color.Gray);
		}
	}
}
