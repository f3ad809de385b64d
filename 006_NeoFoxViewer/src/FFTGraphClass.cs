using System;
using DravoTec.WinForms;

namespace NeoFoxViewer
{
	/// <summary>
	/// Draws the FFT magnitudes of one LED's waveform (AlgorithmClass.FFTBlue or FFTRed) on a chart
	/// of the device window, over the lowest FFTWidth bins.
	/// </summary>
	public class FFTGraphClass
	{
		// Zoom steps: the number of bins shown.
		public enum FFTWidth
		{
			Bins16 = 16,
			Bins32 = 32,
			Bins64 = 64,
			Bins128 = 128,
			Bins256 = 256,
			Bins512 = 512,
		}

		private Chart FFTChart;
		private int Width = (int)FFTWidth.Bins512;

		public FFTGraphClass(Chart chart)
		{
			FFTChart = chart;
		}

		public void UpdateFFTWidth(int width)
		{
			Width = Math.Max(1, Math.Min(width, FFTClass.FFT_Size / 2));
		}

		/// <summary>
		/// Shows the magnitudes of fft as the chart's first series.
		/// </summary>
		public void DisplayFFT(DeviceInterface di, ref FFTClass fft, DeviceInterface.WaveStorage wave, bool paused)
		{
			Plot(0, fft.FFT_Magn);
		}

		/// <summary>
		/// Shows the first LED's magnitudes as a second series beside this chart's own, so that the
		/// two spectra can be compared.
		/// </summary>
		public void DisplaySecondaryResults(DeviceInterface di, DeviceInterface.WaveStorage wave1, ref FFTClass fft1, DeviceInterface.WaveStorage wave2, ref FFTClass fft2, bool paused)
		{
			Plot(1, fft1.FFT_Magn);
		}

		private void Plot(int series, double[] magnitudes)
		{
			if (FFTChart == null || magnitudes == null)
				return;
			if (FFTChart.Data.Series <= series)
				FFTChart.Data.Series = series + 1;
			FFTChart.Data.Points = Width;
			for (int i = 0; i < Width && i < magnitudes.Length; i++)
				FFTChart.Data[series, i] = magnitudes[i];
		}
	}
}
