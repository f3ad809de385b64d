namespace DravoTec.WinForms.Internal
{
	/// <summary>
	/// Receives the mouse events of the docked bars, already hit-tested, so the chart can raise
	/// them as its own: a down, b up, c move, d click, e double click. A handler that sets
	/// Handled stops the bar's own processing.
	/// </summary>
	internal interface MouseRouter
	{
		void a(HitTestEventArgs args);
		void b(HitTestEventArgs args);
		void c(HitTestEventArgs args);
		void d(HitTestEventArgs args);
		void e(HitTestEventArgs args);
	}
}
