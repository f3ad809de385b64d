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
		/// Shows the magnitudes of fft as the chart's first series, in the colour and name of its LED.
		/// </summary>
		public void DisplayFFT(DeviceInterface di, ref FFTClass fft, DeviceInterface.WaveStorage wave, bool paused)
		{
			Plot(0, fft, wave, paused);
		}

		/// <summary>
		/// Shows the second LED's magnitudes as this chart's first series and the first LED's beside
		/// them, so that the two spectra can be compared.
		/// </summary>
		public void DisplaySecondaryResults(DeviceInterface di, DeviceInterface.WaveStorage wave1, ref FFTClass fft1, DeviceInterface.WaveStorage wave2, ref FFTClass fft2, bool paused)
		{
			Plot(0, fft2, wave2, false);
			Plot(1, fft1, wave1, paused);
		}

		private void Plot(int series, FFTClass fft, DeviceInterface.WaveStorage wave, bool paused)
		{
			if (FFTChart == null || fft == null)
				return;
			if (FFTChart.Data.Series <= series)
				FFTChart.Data.Series = series + 1;
			FFTChart.Data.Points = Width;
			for (int i = 0; i < Width && i < fft.FFT_Magn.Length; i++)
				FFTChart.Data[series, i] = fft.FFT_Magn[i];
			if (FFTChart.Series.Count <= series)
				FFTChart.Series.Add(new SeriesAttributes());
			FFTChart.Series[series].Color = System.Drawing.Color.FromArgb(255, DeviceInterface.WaveGraphInfo[(int)wave].Color);
			FFTChart.Series[series].Text = DeviceInterface.WaveGraphInfo[(int)wave].szText;
			// A paused spectrum changes only when asked, so it is drawn at once.
			if (paused)
				FFTChart.Refresh();
		}
	}
}
