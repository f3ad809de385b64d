/*
 * Hosts a dockable bar as a Windows Forms control. OnPaint has the bar draw its background and
 * overlay. Each mouse event goes first to the mouse router and stops if the router marks it
 * Handled; otherwise it goes to the current mouse handler and finally to edge resizing. The
 * handler is normally the bar itself: BeginResize swaps in a SplitterDragger and sets
 * DockBarState.e, and EndResize clears that flag and puts the bar back. A ToolTipController
 * restarts its delay when the pointer leaves and is nudged on each mouse move.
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
	internal sealed class DockableBarHost : Control
	{
		DockableBar bar;
		IDockableBarMouse mouseHandler;
		MouseRouter mouseRouter;
		/// <summary>
		/// Element under the pointer at mouse-down; mouse-up, click and double-click report it
		/// instead of hit-testing again, and OnMouseUp clears it at its end.
		/// </summary>
		IHitTestElement pressedElement;
		ToolTipController toolTip;

		public DockableBarHost(DockableBar bar)
			: base()
		{
			// Passing -1 for both delays makes the controller keep the ToolTip's default initial
			// and auto-pop delays.
			toolTip = new ToolTipController(this, bar, -1, -1);

			SetStyle(ControlStyles.UserPaint |
					 ControlStyles.ResizeRedraw |
					 ControlStyles.AllPaintingInWmPaint |
					 ControlStyles.OptimizedDoubleBuffer,
					 true);
			SetStyle(ControlStyles.Selectable, false);
			// Runs before this.bar is assigned, so SetVisibleCore sees a null bar and sends no
			// VisibleChanged event for this initial hide.
			Visible = false;

			this.bar = bar;
			// Null when the bar does not implement IDockableBarMouse; the mouse handlers below
			// check for that.
			this.mouseHandler = bar as IDockableBarMouse;
			this.SetMouseRouter((object)bar.Ambient as MouseRouter);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.toolTip.Dispose();
			base.Dispose(disposing);
		}

		internal DockableBar GetDockableBar()
		{
			return this.bar;
		}

		internal void ResetMouse()
		{
			ResetMouseEventArgs();
		}

		internal void SetDoubleBuffering(bool enabled)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, enabled);
		}

		internal void SetMouseRouter(MouseRouter router)
		{
			this.mouseRouter = router;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Within this class only BeginResize sets this flag, so Escape cancels a splitter
			// drag: OnCancel erases the outline and EndResize restores the bar as handler without
			// applying a new size.
			if ((this.bar.State & DockBarState.e) != 0 && e.KeyCode == Keys.Escape)
			{
				this.mouseHandler.OnCancel();
				this.EndResize();
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			HitTestEventArgs args = this.CreateHitTestArgs(e);
			this.pressedElement = args.Object as IHitTestElement;
			if (this.mouseRouter != null && args != null)
			{
				this.mouseRouter.RouteMouseDown(args);
				if (args.Handled)
					return;
			}
			if (this.mouseHandler != null && this.mouseHandler.OnMouseDown(e))
				return;
			// Reached only when neither the router nor the handler took the press; BeginResize
			// starts a drag only if the press lies on the splitter edge.
			if ((this.bar.Flags & BarFlags.Resizeable) != 0)
				this.BeginResize(e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HitTestEventArgs args = this.CreateHitTestArgs(e, null);
			if (this.mouseRouter != null && args != null)
			{
				this.mouseRouter.RouteMouseMove(args);
				if (args.Handled)
					return;
			}
			// The returned flag is not used here; the call either clears a pending tip or restarts
			// the tooltip timer.
			this.toolTip.TryReleaseTip();

			// With no drag running, hovering the edge shows a split cursor and the move stops
			// here; during a drag the flag skips this so the move reaches the SplitterDragger.
			if ((this.bar.Flags & BarFlags.Resizeable) != 0 && (this.bar.State & DockBarState.e) == 0 && this.UpdateSplitCursor(e))
				return;

			if (this.mouseHandler != null)
				this.mouseHandler.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			HitTestEventArgs args = this.CreateHitTestArgs(e, this.pressedElement);

			if (this.mouseRouter != null && args != null)
			{
				this.mouseRouter.RouteMouseUp(args);
				if (args.Handled)
					return;
			}

			bool handled = false;
			if (this.mouseHandler != null)
			{
				handled = this.mouseHandler.OnMouseUp(e);
				// Runs after the handler so a SplitterDragger applies the new size before the bar
				// becomes the handler again; with no drag active it changes nothing.
				this.EndResize();
			}

			// A right click that no handler claimed opens the bar's context menu at the pointer in
			// screen coordinates, for the element held in pressedElement.
			if (!handled && e.Button == MouseButtons.Right)
			{
				Point r_p = new Point(e.X, e.Y);
				r_p = PointToScreen(r_p);
				this.bar.Ambient.ShowContextMenu(r_p, args.Object as IUIObject, true);
			}

			this.pressedElement = null;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if (this.mouseRouter != null)
				this.mouseRouter.RouteMouseClick(this.CreateHitTestArgs(e, this.pressedElement));
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			if (this.mouseRouter != null)
				this.mouseRouter.RouteMouseDoubleClick(this.CreateHitTestArgs(e, this.pressedElement));
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			if (this.mouseHandler != null)
				this.mouseHandler.OnMouseEnter();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			toolTip.RestartDelay();
			if (this.mouseHandler != null)
				this.mouseHandler.OnMouseLeave();
		}

		protected override void OnMouseHover(EventArgs e)
		{
			base.OnMouseHover(e);
			if (this.mouseHandler != null)
				this.mouseHandler.OnMouseHover();
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			this.bar.RecalcFrameLayout(true);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			((IDockableBar)this.bar).BarEvent(BarEvent.ChangeClient, !this.bar.IgnoreResize);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			IGraphicsEx r_g = new GraphicsEx(e.Graphics);
			this.bar.DoPaint(r_g, PaintBar.Background | PaintBar.Overlay | PaintBar.Client | PaintBar.Fill);
		}
		/// <summary>
		/// Left empty because OnPaint has the bar paint its own background.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		private void EndResize()
		{
			if ((this.bar.State & DockBarState.e) != 0)
			{
				this.mouseHandler = this.bar as IDockableBarMouse;
				this.bar.State &= ~DockBarState.e;
			}
		}
		Rectangle GetDisplayRectangle()
		{
			Rectangle r_r = ClientRectangle;
			// A zero-size client area is returned unchanged; otherwise the bar adjusts the
			// rectangle in place.
			if (r_r.Width == 0 || r_r.Height == 0)
				return r_r;
			this.bar.DeflateMargins(ref r_r, false);
			return r_r;
		}
		bool IsOverSplitter(int x, int y)
		{
			// The edge lies at 0 for bars docked Right or Bottom and at the client width or height
			// for Left or Top. Example: a Left bar 120 wide gives true for x=118 (distance 2) and
			// false for x=116 (distance 4).
			int r_base = 0;
			int r_pos;
			if (this.bar.IsVertical)
			{
				if (this.bar.Dock == DockArea.Left)
					r_base = this.bar.ClientRectangle.Width;
				r_pos = x;
			}
			else
			{
				if (this.bar.Dock == DockArea.Top)
					r_base = this.bar.ClientRectangle.Height;
				r_pos = y;
			}
			return Math.Abs(r_pos - r_base) < 4;
		}
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (this.bar != null)
				this.bar.RecalcFrameLayout(true);
		}

		protected override void SetVisibleCore(bool value)
		{
			if (this.bar != null)
				((IDockableBar)this.bar).BarEvent(BarEvent.VisibleChanged, value);
			base.SetVisibleCore(value);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			toolTip.DisposeTimer();
		}
		private void BeginResize(MouseEventArgs e)
		{
			if (this.IsOverSplitter(e.X, e.Y))
			{
				// Until EndResize runs, the dragger receives the following mouse moves and
				// mouse-up, and OnCancel on Escape.
				this.mouseHandler = new SplitterDragger(this.bar, e.X, e.Y);
				this.bar.State |= DockBarState.e;
			}
		}
		private bool UpdateSplitCursor(MouseEventArgs e)
		{
			if (this.IsOverSplitter(e.X, e.Y))
			{
				Cursor = this.bar.IsVertical ? Cursors.VSplit : Cursors.HSplit;
				return true;
			}
			Cursor = Cursors.Arrow;
			return false;
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				return GetDisplayRectangle();
			}
		}

		HitTestEventArgs CreateHitTestArgs(MouseEventArgs e)
		{
			IHitTestElement r_hitElement = null;
			// Hit-tests only when bar.HitTest accepts the point; otherwise the args carry a null
			// element.
			if (this.bar.HitTest(e.X, e.Y))
				r_hitElement = ((IHitTest)this.bar).HitTest(e.X, e.Y);
			return CreateHitTestArgs(e, r_hitElement);
		}
		HitTestEventArgs CreateHitTestArgs(MouseEventArgs e, IHitTestElement element)
		{
			return new HitTestEventArgs(e, this, element);
		}
	}
}
