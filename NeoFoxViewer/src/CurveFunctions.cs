using System;
using System.Collections.Generic;
using System.Drawing;

namespace NeoFoxViewer
{
    /// <summary>
    /// Curve fits for the gauge view's calibration equations.
    /// </summary>
    public static class CurveFunctions
    {
        /// <summary>
        /// Fits y = offset + scale * exp(rate * x) to the points. For each trial rate the offset
        /// and scale follow by least squares; the rate with the least squared error is refined over
        /// the given number of passes, each trying the given number of steps around the best one.
        /// </summary>
        public static void FindGoodFit(List<PointF> points, out double offset, out double scale, out double rate, int passes, int steps)
        {
            offset = 0; scale = 0; rate = 0;
            if (points == null || points.Count < 3)
                return;
            double xMin = double.MaxValue, xMax = double.MinValue;
            foreach (PointF p in points)
            {
                xMin = Math.Min(xMin, p.X);
                xMax = Math.Max(xMax, p.X);
            }
            double span = xMax - xMin;
            if (span <= 0)
                return;
            double best = double.MaxValue;
            double centre = 0, width = 20.0 / span;
            for (int pass = 0; pass < passes; pass++)
            {
                double bestRate = centre;
                for (int s = 0; s <= steps; s++)
                {
                    double r = centre - width + 2 * width * s / steps;
                    if (r == 0) continue;
                    double o, k;
                    double err = FitLinear(points, r, out o, out k);
                    if (err < best)
                    {
                        best = err; bestRate = r; offset = o; scale = k; rate = r;
                    }
                }
                centre = bestRate;
                width *= 4.0 / steps;
            }
        }

        // Least squares of y = o + k * exp(r * x) for a fixed r; returns the squared error.
        static double FitLinear(List<PointF> points, double r, out double o, out double k)
        {
            double n = points.Count, se = 0, sy = 0, see = 0, sey = 0;
            foreach (PointF p in points)
            {
                double e = Math.Exp(r * p.X);
                se += e; sy += p.Y; see += e * e; sey += e * p.Y;
            }
            double det = n * see - se * se;
            o = 0; k = 0;
            if (det == 0 || double.IsNaN(det) || double.IsInfinity(det))
                return double.MaxValue;
            k = (n * sey - se * sy) / det;
            o = (sy - k * se) / n;
            double err = 0;
            foreach (PointF p in points)
            {
                double d = p.Y - o - k * Math.Exp(r * p.X);
                err += d * d;
            }
            return double.IsNaN(err) ? double.MaxValue : err;
        }
    }
}
