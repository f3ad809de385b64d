using System;

namespace Statistics
{
    /// <summary>
    /// Weighted least squares: finds the coefficients C that minimise
    /// sum over points i of w[i] * (y[i] - sum over terms j of C[j] * X[j, i])^2.
    /// </summary>
    public class LinearRegression
    {
        public double[] C;

        /// <summary>
        /// X holds one row per term and one column per point; w holds the weight of each point.
        /// Returns false, leaving C null, when the terms can't be told apart from the points.
        /// </summary>
        public bool Regress(double[] y, double[,] X, double[] w)
        {
            int m = X.GetLength(0);
            int n = X.GetLength(1);
            C = null;
            if (n < m)
                return false;

            // Normal equations (X W X') C = X W y, solved by Gauss-Jordan elimination.
            double[,] a = new double[m, m + 1];
            for (int j = 0; j < m; j++)
            {
                for (int k = 0; k < m; k++)
                    for (int i = 0; i < n; i++)
                        a[j, k] += X[j, i] * w[i] * X[k, i];
                for (int i = 0; i < n; i++)
                    a[j, m] += X[j, i] * w[i] * y[i];
            }
            for (int col = 0; col < m; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < m; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        pivot = r;
                if (Math.Abs(a[pivot, col]) < 1e-300)
                    return false;
                for (int k = 0; k <= m; k++)
                {
                    double t = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = t;
                }
                for (int r = 0; r < m; r++)
                {
                    if (r == col) continue;
                    double f = a[r, col] / a[col, col];
                    for (int k = col; k <= m; k++)
                        a[r, k] -= f * a[col, k];
                }
            }
            C = new double[m];
            for (int j = 0; j < m; j++)
                C[j] = a[j, m] / a[j, j];
            return true;
        }
    }
}
