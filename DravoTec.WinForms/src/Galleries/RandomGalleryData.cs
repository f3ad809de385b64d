namespace DravoTec.WinForms.Galleries {
	using System;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Default random data sampler for the <see cref="Bubble"/> gallery.
	/// </summary>
	internal sealed class RandomGalleryData : IGalleryDesign {
				/// <summary>
				/// Despite the name, this stores the span given to SetRange.
				/// </summary>
				double xRange;
				
		double xLow;

		public RandomGalleryData() {
		}


		void IGalleryDesign.GetRandomData(double[] values, Random random, int series, int point, int seriesCount, int pointCount)
		{

			double resultY;

			// Values are drawn between the middle of the range and the range maximum.
			resultY = xLow + random.NextDouble()*(xRange/2);


			// Only the second slot is filled; the first stays as the caller set it.
			values[1] = resultY;
		}


		void IGalleryDesign.SetRange(double minimum, double maximum)
		{

			xLow = minimum + (maximum - minimum)/2;
			xRange = maximum - minimum;
		}


		/// <summary>
		/// Minus one leaves the series and point counts to the caller.
		/// </summary>
		int IGalleryDesign.DesiredSeries { get { return -1;} }

		int IGalleryDesign.DesiredPoints { get { return -1;} }


		string IGalleryDesign.GetLabel(int index)
		{

			return (null);
		}
	}
}
