// Stand-in for Exocortex.DSP (Fourier.RFFT), written from FFTClass, which calls it; the transform itself
// is handed on to MathNet.Numerics. In-place packing of N reals: [0] = bin 0, [1] = bin N/2 (both real),
// [2k] and [2k+1] = real and imaginary part of bin k. Forward is unscaled (sum of x[n]·e^(-i2πkn/N)), so a
// sine of amplitude A gives |bin| = A·N/2; Backward returns N/2 times the signal, so FFTClass divides the
// bins by N/2 before it to get the signal back in its own units.
using MathNet.Numerics.IntegralTransforms;

namespace Exocortex.DSP
{
    public enum FourierDirection { Forward = 1, Backward = -1 }

    public static class Fourier
    {
        public static void RFFT(float[] data, FourierDirection direction)
        {
            int n = data.Length;
            double[] work = new double[n + 2];
            if (direction == FourierDirection.Forward)
            {
                for (int i = 0; i < n; i++) work[i] = data[i];
                MathNet.Numerics.IntegralTransforms.Fourier.ForwardReal(work, n, FourierOptions.NoScaling);
                // MathNet leaves bins 0..N/2 as (re, im) pairs; bin N/2's real part goes into bin 0's empty imaginary slot.
                for (int i = 2; i < n; i++) data[i] = (float)work[i];
                data[0] = (float)work[0];
                data[1] = (float)work[n];
            }
            else
            {
                for (int i = 2; i < n; i++) work[i] = data[i];
                work[0] = data[0];
                work[n] = data[1];
                MathNet.Numerics.IntegralTransforms.Fourier.InverseReal(work, n, FourierOptions.NoScaling);
                for (int i = 0; i < n; i++) data[i] = (float)(work[i] / 2);
            }
        }
    }
}
