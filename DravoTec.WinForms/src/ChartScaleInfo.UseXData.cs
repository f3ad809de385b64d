using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed partial class ChartScaleInfo
	{
		// The chart being laid out, and its plot-area margins in logical units.
		Chart aag;
		RECT aah;

		// X values place the points only on an XY chart.
		public override bool UseXData
		{
			get { return IsXYChart(); }
		}
	}
}
