using System;
namespace DravoTec.WinForms {
	/// <summary>
	/// Predefined formulas used to compact a range of data points into a single value.
	/// </summary>
	public sealed class CompactFormulas {
		private CompactFormulas() {}
		/// <summary>
		/// Returns positive infinity when end is less than start, since the loop never runs. NaN
		/// values never replace the running minimum because the comparison with NaN is false.
		/// </summary>
		private static double ComputeMin(IDataArray data, int series, int start, int end) {
			double min = Double.PositiveInfinity;
			for (int i = start; i <= end; i++) {
				double value = data[series, i];
				if (value < min)
					min = value;
			}
			return min;
		}
		/// <summary>
		/// Returns negative infinity for an empty range. NaN values are skipped by the comparison
		/// in the same way as in ComputeMin.
		/// </summary>
		private static double ComputeMax(IDataArray data, int series, int start, int end) {
			double max = Double.NegativeInfinity;
			for (int i = start; i <= end; i++) { 
				double value = data[series, i];
				if (value > max)
					 max = value;
			}
			return max;
		}
		private static double ComputeAverage(IDataArray data, int series, int start, int end) {
			double sum = 0;
			for (int i = start; i <= end; i++)
				sum += data[series, i];
			// The divisor is the inclusive count, so start 4 and end 7 divide by 4. An empty range
			// gives 0/0, which is NaN, and NaN inputs make the result NaN.
			return sum / (end - start + 1);
		}
		private static double ComputeFirst(IDataArray data, int series, int start, int end) {
			return data[series, start];
		}
		private static double ComputeLast(IDataArray data, int series, int start, int end) {
			return data[series, end];
		}
		/// <summary>
		/// Series 0 gets the lowest value, series 2 the highest, and every other series (including
		/// 1, the close) gets its last value.
		/// </summary>
		private static double ComputeHiLowClose(IDataArray data, int series, int start, int end) {
			switch (series) {
				case 0:
					return ComputeMin(data, series, start, end);
				case 2:
					return ComputeMax(data, series, start, end);
				default:
					return ComputeLast(data, series, start, end);
			}
		}
		/// <summary>
		/// Series 0 takes the minimum, 1 the first value, 3 the maximum, and 2 or any higher series
		/// the last value.
		/// </summary>
		private static double ComputeOpenHiLowClose(IDataArray data, int series, int start, int end) {
			switch (series) {
				case 0:
					return ComputeMin(data, series, start, end);
				case 1:
					return ComputeFirst(data, series, start, end);
				case 3:
					return ComputeMax(data, series, start, end);
				default:
					return ComputeLast(data, series, start, end);
			}
		}

		/// <summary>
		/// Gets a "Min" compact formula.
		/// </summary>
		public static CompactFormulaHandler Min { get { return new CompactFormulaHandler(ComputeMin); } }

		/// <summary>
		/// Gets a "Max" compact formula.
		/// </summary>
		public static CompactFormulaHandler Max { get { return new CompactFormulaHandler(ComputeMax); } }

		/// <summary>
		/// Gets an "Average" compact formula.
		/// </summary>
		public static CompactFormulaHandler Average { get { return new CompactFormulaHandler(ComputeAverage); } }

		/// <summary>
		/// Gets the "First" compact formula.
		/// </summary>
		public static CompactFormulaHandler First { get { return new CompactFormulaHandler(ComputeFirst); } }

		/// <summary>
		/// Gets the "Last" compact formula.
		/// </summary>
		public static CompactFormulaHandler Last { get { return new CompactFormulaHandler(ComputeLast); } }

		/// <summary>
		/// Gets the "HiLowClose" compact formula.
		/// </summary>
		public static CompactFormulaHandler HiLowClose { get { return new CompactFormulaHandler(ComputeHiLowClose); } }

		/// <summary>
		/// Gets the "OpenHiLowClose" compact formula.
		/// </summary>
		public static CompactFormulaHandler OpenHiLowClose { get { return new CompactFormulaHandler(ComputeOpenHiLowClose); } }
	}
}
