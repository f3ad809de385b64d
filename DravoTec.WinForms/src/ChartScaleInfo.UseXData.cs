using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	internal sealed partial class ChartScaleInfo
	{
		// The chart being laid out, and its plot-area margins in logical units.
		Chart m_chart;
		RECT m_rcMargins;

		// X values place the points only on an XY chart.
		public override bool UseXData
		{
			get { return IsXYChart(); }
		}
	}
}
