namespace DravoTec.WinForms.Internal.UI
{
	using System.Resources;

	/// <summary>
	/// The pages of the chart's properties dialog: general (0), series (1) and axis (2).
	/// </summary>
	internal sealed class PagesResource
	{
		ResourceSet resources;

		internal PagesResource(ResourceSet resources)
		{
			this.resources = resources;
		}

		internal AxisPageBase[] GetPages(ControlFactory factory)
		{
			return new AxisPageBase[] {
				new Chart3DOptionsPanel(resources),
				new SeriesPage(resources),
				new AxisSettingsPage(resources)
			};
		}
	}
}
