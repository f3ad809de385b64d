using System;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms.Galleries
{
	sealed class SurfaceDesign:IGalleryDesign
	{
		double m_minValue = 0;
		double m_maxValue = 0;

		public SurfaceDesign()
		{
		}

		void IGalleryDesign.GetRandomData(double[] A_0, Random A_1, int A_2, int A_3, int A_4, int A_5)
		{
            double l_nInvPoints = A_3;
            // Sample surface (1 + sin·cos)/2 scaled into the set range; example: min 0, max 100
            // gives values from 0 to 100.
            A_0[0] = m_minValue + (1.0 + Math.Sin(A_2 * 2.0 * Math.PI / (l_nInvPoints - 1))
                                   * Math.Cos((A_4 + 5) *  2.0 * Math.PI / (l_nInvPoints - 1)))
                                   * (m_maxValue - m_minValue) / 2;
		}

		void IGalleryDesign.SetRange(double A_0, double A_1)
		{
			m_minValue = A_0;
			m_maxValue = A_1;
		}

		int IGalleryDesign.DesiredSeries
		{
			get
			{
				// -1 leaves the series and point counts to the designer.
				return -1;
			}
		}

		int IGalleryDesign.DesiredPoints
		{
			get
			{
				return -1;
			}
		}

		string IGalleryDesign.GetLabel(int A_0)
		{
			return null;
		}
	}
}
