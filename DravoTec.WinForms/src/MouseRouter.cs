namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Receives the mouse events of the docked bars, already hit-tested, so the chart can raise
	/// them as its own. A handler that sets
	/// Handled stops the bar's own processing.
	/// </summary>
	internal interface MouseRouter
	{
		void RouteMouseDown(HitTestEventArgs args);
		void RouteMouseUp(HitTestEventArgs args);
		void RouteMouseMove(HitTestEventArgs args);
		void RouteMouseClick(HitTestEventArgs args);
		void RouteMouseDoubleClick(HitTestEventArgs args);
	}
}
