using System.ComponentModel;

namespace DravoTec.WinForms
{
	/// <summary>
	/// A title that can be docked on any side of the chart or bar.
	/// </summary>
	public class TitleDockable : Title
	{
		/// <summary>
		/// Gets or sets the side the title is docked on.
		/// </summary>
		[DefaultValue(DockArea.Top)]
		public new DockArea Dock
		{
			get { return base.Dock; }
			set
			{
				base.Dock = value;
				UpdateMargin();
				Repaint();
			}
		}

		protected override DockArea DefaultDock { get { return DockArea.Top; } }
	}
}
