/*
 * Computes the arithmetic mean, population variance and standard deviation of a double array.
 * StandardDeviation builds on Variance, which builds on Mean, and failures come back as NaN rather
 * than exceptions.
 */
using System;
using System.Windows.Forms;

namespace NeoFoxViewer
{
    public class StatisticsCalculator
    {
        public static double Variance(double[] list)
        {
            try
            {
                double sumOfSquared = 0;
                double average = Mean(list);
                for (int i = 0; i <= list.Length - 1; i++)
                {
                    sumOfSquared += Math.Pow(list[i] - average, 2);
                }

                // Divides by n, not n - 1: for {1, 3} the mean is 2, the squared deviations are 1
                // and 1, and the variance is 2 / 2 = 1.
                return sumOfSquared / list.Length;
            }
            catch (Exception )
            {
                return Double.NaN;
            }
        }


        public static double Mean(double[] list)
        {
            try
            {
                double sum = 0;

                for (int i = 0; i <= list.Length - 1; i++)
                {
                    sum += list[i];
                }

                // An empty array gives 0 / 0, which is NaN without throwing; a null array throws
                // inside the try and also returns NaN.
                return sum / list.Length;
            }
            catch (Exception )
            {
                return Double.NaN;
            }
        }

        public static double StandardDeviation(double[] list)
        {
            return Math.Sqrt(Variance(list));
        }
    }
}
