using System;
using System.ComponentModel;
using System.Globalization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	/// <summary>
	/// The chart data: series by points of Y values, with optional X and "from" values. A cell
	/// holding <see cref="Hidden"/> is not painted.
	/// </summary>
	public sealed class DataValues : IData, IDataEx {
		/// <summary>The value that marks a hidden (missing) point.</summary>
		public const double Hidden = 1e108;

		Chart chart;
		DataArray y, x, yFrom;
		int series, points;
		int suspended;
		bool changed, pending, random, initializeHidden, aggressive, interpolateHidden;
		int randomSeries = 3, randomPoints = 10;
		string randomDataFile;
		double compactedBy;
		DataArray rawY, rawX, rawFrom;
		int rawPoints;

		internal DataValues(Chart chart) {
			this.chart = chart;
			y = new DataArray(this);
			x = new DataArray(this);
			yFrom = new DataArray(this);
			random = true;
			Generate();
		}

		#region Static tests
		public static bool IsHidden(double value) { return value == Hidden; }
		public static bool IsHiddenValue(double value) { return value >= Hidden || value <= -Hidden || double.IsNaN(value); }
		public static bool IsNull(double value) { return IsHiddenValue(value); }
		public static double ZeroIfHidden(double value) { return IsHiddenValue(value) ? 0 : value; }
		/// <summary>Converts a source value; null and DBNull become Hidden.</summary>
		public static double ToDouble(object value) {
			if (value == null || value is DBNull)
				return Hidden;
			if (value is DateTime)
				return ((DateTime)value).ToOADate();
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}
		#endregion

		internal IDataAmbient Ambient { get { return chart; } }

		/// <summary>Gets or sets the number of series; growing adds empty series.</summary>
		public int Series {
			get { return series; }
			set { UserData(); Resize(value, points); }
		}

		/// <summary>
		/// Gets or sets the number of points per series. A new count starts the real-time buffer
		/// over, unless an append is filling it; a head append that grows it shifts the data.
		/// </summary>
		public int Points {
			get { return points; }
			set {
				UserData();
				bool resized = value != points;
				Resize(series, value);
				RealTimeSettings rt = chart.RealTime;
				if (resized && !(rt.AddingValues && rt.IsBufferFull))
					rt.ResetBuffer();
			}
		}

		public IDataArray Y { get { return y; } }
		public IDataArray X { get { return x; } }
		public IDataArray YFrom { get { return yFrom; } }

		/// <summary>
		/// Gets or sets a Y value. While real-time data is being added the index counts from the
		/// real-time buffer.
		/// </summary>
		public double this[int series, int point] {
			get { return y[series, point]; }
			set {
				RealTimeSettings rt = chart.RealTime;
				if (rt != null && rt.AddingValues)
					point = rt.ResolveDataIndex(point);
				y[series, point] = value;
			}
		}

		/// <summary>When true, newly allocated cells start Hidden instead of 0.</summary>
		[DefaultValue(false)]
		public bool InitializeHidden { get { return initializeHidden; } set { initializeHidden = value; } }

		/// <summary>When true, storage grows ahead of the points added.</summary>
		[DefaultValue(false)]
		public bool AggressiveAllocation { get { return aggressive; } set { aggressive = value; } }

		[DefaultValue(false)]
		public bool InterpolateHidden {
			get { return interpolateHidden; }
			set { interpolateHidden = value; Changed(); }
		}

		/// <summary>Removes every value, leaving no series and no points.</summary>
		public void Clear() {
			UserData();
			UndoCompactData();
			series = points = 0;
			y.Clear();
			x.Clear();
			yFrom.Clear();
			Changed();
		}

		public void SuspendUpdate() { suspended++; }

		public void ResumeUpdate() {
			if (suspended > 0 && --suspended == 0 && pending) {
				pending = false;
				Repaint();
			}
		}

		#region Compaction
		/// <summary>Gets or sets the interval the points are compacted by; 0 is none.</summary>
		public double CompactedBy {
			get { return compactedBy; }
			set {
				if (value == 0)
					UndoCompact();
				else
					Compact(value);
			}
		}

		/// <summary>Compacts the points by the interval, averaging the values in it.</summary>
		public void Compact(double interval) {
			Compact(CompactFormulas.Average, interval);
		}

		/// <summary>
		/// Groups consecutive points whose X value (or position when there is none) falls in the
		/// same interval and replaces each group by the value the formula computes.
		/// </summary>
		public void Compact(CompactFormulaHandler formula, double interval) {
			if (interval <= 0)
				throw new ArgumentOutOfRangeException("interval");
			UndoCompactData();
			rawY = y; rawX = x; rawFrom = yFrom; rawPoints = points;
			DataArray ny = new DataArray(this), nx = new DataArray(this), nf = new DataArray(this);
			nx.Shared = rawX.Shared;
			int count = 0;
			for (int start = 0; start < rawPoints; ) {
				double key = Math.Floor(Key(start) / interval);
				int end = start;
				while (end + 1 < rawPoints && Math.Floor(Key(end + 1) / interval) == key)
					end++;
				for (int s = 0; s < series; s++) {
					ny.Set(s, count, formula(rawY, s, start, end));
					if (rawFrom.HasData)
						nf.Set(s, count, formula(rawFrom, s, start, end));
					if (rawX.HasData && (s == 0 || !rawX.Shared))
						nx.Set(s, count, rawX[s, start]);
				}
				count++;
				start = end + 1;
			}
			y = ny; x = nx; yFrom = nf;
			points = count;
			compactedBy = interval;
			Changed();
		}

		double Key(int point) { return rawX.HasData ? rawX[0, point] : point; }

		/// <summary>Restores the points as they were before compaction.</summary>
		public void UndoCompact() {
			if (UndoCompactData())
				Changed();
		}

		bool UndoCompactData() {
			if (rawY == null)
				return false;
			y = rawY; x = rawX; yFrom = rawFrom; points = rawPoints;
			rawY = rawX = rawFrom = null;
			compactedBy = 0;
			return true;
		}
		#endregion

		#region Random data
		/// <summary>Gets or sets the file random data is read from.</summary>
		internal string RandomDataFile {
			get { return randomDataFile; }
			set { randomDataFile = value; FlagRandom(0, 0, RandomFlags.Invalidate); }
		}

		/// <summary>
		/// Sets the size of the sample data (0 keeps a size) and, with Invalidate, shows newly
		/// generated sample data in place of the data.
		/// </summary>
		internal void FlagRandom(int series, int points, RandomFlags flags) {
			if (series > 0)
				randomSeries = series;
			if (points > 0)
				randomPoints = points;
			if ((flags & RandomFlags.Invalidate) != 0) {
				UndoCompactData();
				random = true;
				Generate();
				Changed();
			}
		}

		void IDataEx.RandomIfNeeded(RandomFlags flags) {
			if (random && (series == 0 || points == 0 || (flags & RandomFlags.Invalidate) != 0))
				Generate();
		}

		/// <summary>
		/// Fills the sample data from RandomDataFile (one point a line, values separated by
		/// blanks, commas or semicolons) or else with random values from 0 to 100.
		/// </summary>
		void Generate() {
			y.Clear(); x.Clear(); yFrom.Clear();
			if (!string.IsNullOrEmpty(randomDataFile) && System.IO.File.Exists(randomDataFile)) {
				string[] lines = System.IO.File.ReadAllLines(randomDataFile);
				series = points = 0;
				foreach (string line in lines) {
					string[] cells = line.Split(new char[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
					if (cells.Length == 0)
						continue;
					for (int s = 0; s < cells.Length; s++)
						y.Set(s, points, double.Parse(cells[s], CultureInfo.InvariantCulture));
					points++;
				}
				return;
			}
			series = randomSeries;
			points = randomPoints;
			Random rnd = new Random();
			for (int s = 0; s < series; s++)
				for (int p = 0; p < points; p++)
					y.Set(s, p, Math.Round(rnd.NextDouble() * 100));
		}

		/// <summary>Once the program sets the data, no sample data is shown any more.</summary>
		void UserData() {
			if (random) {
				random = false;
				series = points = 0;
				y.Clear(); x.Clear(); yFrom.Clear();
			}
		}
		#endregion

		/// <summary>Moves every point by count positions; the points freed become empty.</summary>
		internal void ShiftData(int count) {
			y.Shift(count);
			x.Shift(count);
			yFrom.Shift(count);
			Changed();
		}

		void Resize(int series, int points) {
			if (series < 0 || points < 0)
				throw new ArgumentOutOfRangeException(series < 0 ? "series" : "points");
			UndoCompactData();
			this.series = series;
			this.points = points;
			y.Trim(); x.Trim(); yFrom.Trim();
			// Each series has its attributes from now on, not only from the next paint.
			chart.Series.SyncWithData(this);
			Changed();
		}

		void Changed() {
			changed = true;
			if (suspended > 0)
				pending = true;
			else
				Repaint();
		}

		/// <summary>New values repaint the chart and rescale its auto-scaled axes.</summary>
		void Repaint() {
			IAmbient ambient = chart ;
			if (ambient != null)
				ambient.Repaint(RepaintFlags.ChartData | RepaintFlags.UpdateDataBounds);
		}

		#region IData, IDataEx
		bool IDataEx.CommitChanges() {
			bool ret = changed;
			changed = false;
			return ret;
		}

		/// <summary>
		/// Fits each auto-scaled axis to the visible series on it: their Y values (stacked ones
		/// summed per point, each sign apart, or 0 to 100 when stacked to 100%), their "from"
		/// values and, on an XY chart, their X values; the axes then round their ranges.
		/// </summary>
		void IDataEx.RecalculateScale() {
			Axis[] axes = chart.GetAllAxes(true);
			// A limit set before the data was first scaled leaves the other one unset: that axis is
			// fitted too, and its set limit is put back afterwards.
			double[] min = new double[axes.Length], max = new double[axes.Length];
			for (int i = 0; i < axes.Length; i++) {
				min[i] = axes[i].AutoScale ? double.MaxValue : axes[i].Min;
				max[i] = axes[i].AutoScale ? double.MinValue : axes[i].Max;
				if (!axes[i].ShouldSerializeMin() || !axes[i].ShouldSerializeMax())
					axes[i].ResetScale();
			}
			Stacked stacked = chart.AllSeries.Stacked;
			bool xy = ((IAmbient)chart).ScaleInfo.UseXData;
			for (int p = 0; p < points; p++) {
				double positive = 0, negative = 0;
				for (int s = 0; s < series; s++) {
					SeriesAttributes attributes = chart.GetSeriesAttributes(s);
					if (!attributes.Visible)
						continue;
					AxisY axisY = attributes.AxisY;
					double value = y[s, p];
					if (stacked == Stacked.Stacked100) {
						axisY.ExpandRange(0);
						axisY.ExpandRange(100);
					} else if (stacked != Stacked.No && !IsHiddenValue(value))
						axisY.ExpandRange(value >= 0 ? positive += value : negative += value);
					else
						axisY.ExpandRange(value);
					if (yFrom.HasData)
						axisY.ExpandRange(yFrom[s, p]);
					if (xy)
						attributes.AxisX.ExpandRange(x[s, p]);
				}
			}
			for (int i = 0; i < axes.Length; i++)
				if (axes[i].AutoScale) {
					axes[i].AdjustScale();
					if (min[i] != double.MaxValue)
						axes[i].Min = min[i];
					if (max[i] != double.MinValue)
						axes[i].Max = max[i];
				}
		}

		/// <summary>Series k takes the values series order[k] had.</summary>
		void IDataEx.ReorderSeries(int[] order) {
			y.Reorder(order);
			x.Reorder(order);
			yFrom.Reorder(order);
		}

		void IDataEx.ShiftData(int count) { ShiftData(count); }

		int IData.GetPointIndex(int point) {
			RealTimeSettings rt = chart.RealTime;
			// An append resolves its own indexes; otherwise a point is read and written where the
			// real-time buffer keeps it.
			if (rt == null || rt.BufferSize == 0 || rt.AddingValues)
				return point;
			return rt.GetPhysicalIndex(point, false);
		}

		int IData.GetPointIndexFromOffset(int offset) {
			RealTimeSettings rt = chart.RealTime;
			return rt == null ? offset : rt.ResolveDataIndex(offset);
		}

		/// <summary>
		/// Returns the sum of the magnitudes of a series' visible values; positive and negative
		/// get the sums of each sign.
		/// </summary>
		double IData.GetSeriesTotal(int series, out double positive, out double negative) {
			positive = negative = 0;
			for (int p = 0; p < points; p++)
				Add(y[series, p], ref positive, ref negative);
			return positive - negative;
		}

		double IData.GetPointTotal(int point, out double positive, out double negative) {
			positive = negative = 0;
			for (int s = 0; s < series; s++)
				Add(y[s, point], ref positive, ref negative);
			return positive - negative;
		}

		static void Add(double value, ref double positive, ref double negative) {
			if (IsHiddenValue(value))
				return;
			if (value >= 0)
				positive += value;
			else
				negative += value;
		}

		/// <summary>Where the real-time buffer starts, 0 when there is none.</summary>
		int IData.RealTimeHeadPosition {
			get {
				RealTimeSettings rt = chart.RealTime;
				return rt == null || rt.BufferSize == 0 ? 0 : rt.BufferHead;
			}
		}

		bool IData.IsHidden(int series, int point) { return IsHiddenValue(y[series, point]); }

		ILabelCollection IData.GetValuesLegend(bool key) {
			return key ? chart.AxisX.KeyLabels : chart.AxisX.Labels;
		}

		SeriesAttributesCollection IData.GetSeriesAttributes() {
			return chart.Series;
		}
		#endregion

		/// <summary>
		/// One table of the data (Y, X or from values). Writing past the current size grows the
		/// data; reading outside it gives Hidden.
		/// </summary>
		sealed class DataArray : IDataArray {
			DataValues owner;
			double[][] rows = new double[0][];
			bool hasData, shared;

			internal DataArray(DataValues owner) { this.owner = owner; }

			public double this[int series, int point] {
				get {
					if (shared)
						series = 0;
					if (series < 0 || point < 0 || series >= owner.series || point >= owner.points)
						return Hidden;
					point = ((IData)owner).GetPointIndex(point);
					double[] row = series < rows.Length ? rows[series] : null;
					if (row == null || point >= row.Length)
						return owner.initializeHidden ? Hidden : 0;
					return row[point];
				}
				set {
					owner.UserData();
					owner.UndoCompactData();
					Set(series, point >= 0 && point < owner.points ? ((IData)owner).GetPointIndex(point) : point, value);
					owner.Changed();
				}
			}

			public double this[int point] { get { return this[0, point]; } set { this[0, point] = value; } }

			public bool HasData { get { return hasData; } }

			public bool Shared {
				get { return shared; }
				set { shared = value; }
			}

			internal void Set(int series, int point, double value) {
				if (series < 0 || point < 0)
					throw new ArgumentOutOfRangeException(series < 0 ? "series" : "point");
				if (shared)
					series = 0;
				if (series >= owner.series)
					owner.series = series + 1;
				if (point >= owner.points)
					owner.points = point + 1;
				if (series >= rows.Length)
					Array.Resize(ref rows, Math.Max(series + 1, owner.series));
				double[] row = rows[series];
				if (row == null || point >= row.Length) {
					int size = owner.aggressive ? Math.Max(point + 1, Math.Max(owner.points, 2 * (row == null ? 8 : row.Length))) : Math.Max(point + 1, owner.points);
					int old = row == null ? 0 : row.Length;
					Array.Resize(ref row, size);
					if (owner.initializeHidden)
						for (int i = old; i < size; i++)
							row[i] = Hidden;
					rows[series] = row;
				}
				row[point] = value;
				hasData = true;
			}

			internal void Clear() {
				rows = new double[0][];
				hasData = shared = false;
			}

			/// <summary>Drops the values outside the owner's series and points.</summary>
			internal void Trim() {
				if (rows.Length > owner.series)
					Array.Resize(ref rows, owner.series);
				for (int s = 0; s < rows.Length; s++)
					if (rows[s] != null && rows[s].Length > owner.points)
						Array.Resize(ref rows[s], owner.points);
			}

			internal void Shift(int count) {
				double empty = owner.initializeHidden ? Hidden : 0;
				for (int s = 0; s < rows.Length; s++) {
					// A row shorter than the points grows to them first, so its last values move on
					// instead of dropping off its end.
					if (rows[s] != null && rows[s].Length < owner.points)
						Set(s, owner.points - 1, empty);
					double[] row = rows[s];
					if (row == null)
						continue;
					int n = row.Length;
					if (count > 0) {
						Array.Copy(row, 0, row, Math.Min(count, n), Math.Max(n - count, 0));
						for (int i = 0; i < Math.Min(count, n); i++)
							row[i] = empty;
					} else if (count < 0) {
						int c = -count;
						Array.Copy(row, Math.Min(c, n), row, 0, Math.Max(n - c, 0));
						for (int i = Math.Max(n - c, 0); i < n; i++)
							row[i] = empty;
					}
				}
			}

			internal void Reorder(int[] order) {
				if (shared || rows.Length == 0)
					return;
				double[][] old = rows;
				rows = new double[Math.Max(old.Length, order.Length)][];
				for (int k = 0; k < rows.Length; k++) {
					int from = k < order.Length ? order[k] : k;
					rows[k] = from < old.Length ? old[from] : null;
				}
			}
		}
	}
}
