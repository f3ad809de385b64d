/*
 * Produces design-time sample data for the surface chart: SetRange stores the value range, and
 * GetRandomData fills values[0] from a sine and cosine formula scaled into that range, ignoring
 * the random source.
 */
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

		void IGalleryDesign.GetRandomData(double[] values, Random random, int series, int point, int seriesCount, int pointCount)
		{
            double l_nInvPoints = point;
            // The Sin-times-Cos product lies in -1..1, so the factor ranges from 0 to 2 and
            // halving the range keeps values between m_minValue and m_maxValue.
            values[0] = m_minValue + (1.0 + Math.Sin(series * 2.0 * Math.PI / (l_nInvPoints - 1))
                                   * Math.Cos((seriesCount + 5) *  2.0 * Math.PI / (l_nInvPoints - 1)))
                                   * (m_maxValue - m_minValue) / 2;
		}

		void IGalleryDesign.SetRange(double minimum, double maximum)
		{
			m_minValue = minimum;
			m_maxValue = maximum;
		}

		int IGalleryDesign.DesiredSeries
		{
			get
			{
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

		string IGalleryDesign.GetLabel(int index)
		{
			return null;
		}
	}
}
