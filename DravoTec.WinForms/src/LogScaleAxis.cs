/*
 * Computes ranges, steps, tick positions and labels for numeric axes, either linear or logarithmic
 * when the axis has a nonzero LogBase. AdjustLogScaleRange rounds the data range outward, and
 * ComputeLogTickSteps rounds the step to the label precision and derives a minor step from its
 * leading digit. GetLogTickPosition sets scale and the first tick. GetLogTickRange then advances
 * by scale, growing it by the log base at each power on log axes. Labels use plain number
 * formatting.
 */
using System;

namespace DravoTec.WinForms
{
	internal class LogScaleAxis : DataSequenceCursor, AxisCache
	{
		public LogScaleAxis(Axis it, IDataArray arr, int cnt)
			: base(it, arr, cnt)
		{
		}

		string AxisCache.FormatLabel(double value, ValueFormat format) { return FormatLogValue(value, format); }
		void AxisCache.RoundRange(ref double min, ref double max) { AdjustLogScaleRange(ref min, ref max); }
		bool AxisCache.FollowsDataValues() { return HasDataValues(); }
		void AxisCache.RoundSteps(double range, ref double step, ref double minorStep) { ComputeLogTickSteps(range, ref step, ref minorStep); }
		double AxisCache.GetTickPosition(double value, double origin, double step, ref bool centered) { return GetLogTickPosition(value, origin, step, ref centered); }
		double AxisCache.GetTickRange(double value, double limit, out bool hasData, out bool showLabel, ref double position) { return GetLogTickRange(value, limit, out hasData, out showLabel, ref position); }

		public virtual void AdjustLogScaleRange(ref double min, ref double max)
		{
			bool autoMin = (axis.Style & AxisStyles.ForceZero) != 0;
			double logBase = axis.LogBase;
			// On log axes, min and max are floored and ceiled to whole powers of the base of their
			// log-scale values; ForceZero sets min to 0.
			if (logBase != 0)
			{
				if (autoMin)
					min = 0;
				else
					min = Math.Pow(logBase, GeometryHelper.FloorWithTolerance(axis.ToLogScale(min)));
				max = Math.Pow(logBase, GeometryHelper.CeilingWithTolerance(axis.ToLogScale(max)));
				return;
			}
			// ForceZero widens a linear range so that it contains 0.
			if (autoMin)
			{
				if (min > 0)
					min = 0;
				if (max < 0)
					max = 0;
			}
			// A zero-width range is left unchanged. Otherwise the power is lowered until the
			// rounded range is within 1.1 times the data range. For min 3 and max 97 (interval
			// 94), power 1 gives 0 to 100; 100 is not above 103.4, so the loop stops. With
			// ForceZero, start keeps the unrounded min.
			double interval = Math.Abs(max - min);
			if (interval != 0)
			{
				int power;
				power = (int)GeometryHelper.FloorWithTolerance(Math.Log10(interval));
				double start = min;
				double end = max;
				double powVal;
				do
				{
					powVal = Math.Pow(10, power);
					end = GeometryHelper.CeilingWithTolerance(max / powVal) * powVal;
					if (!autoMin)
						start = GeometryHelper.FloorWithTolerance(min / powVal) * powVal;
					--power;
				}
				while (Math.Abs(end - start) > 1.1 * interval);

				min = start;
				max = end;
			}
		}

		public virtual void ComputeLogTickSteps(double range, ref double step, ref double minorStep)
		{
			AxisFormat format = axis.LabelsFormat.Format;
			int decimals = GetLabelDecimals(format, axis.LabelsFormat.Decimals);
			// Range 100 gives floor(2-0.5) = 1, so steps are rounded up to multiples of 10.
			int power = (int)GeometryHelper.FloorWithTolerance(Math.Log10(range) - 0.5);
			double powVal = Math.Pow(10, power);
			double precision = Math.Pow(10, decimals);
			double newStep = GeometryHelper.CeilingWithTolerance(step / powVal) * powVal;
			// If rounding up overshoots by more than 10% of the range, it retries one power lower,
			// but only while that power stays above the label precision.
			if (newStep - step > 0.1 * range)
			{
				powVal /= 10;
				if (powVal > Math.Pow(10, -decimals))
					newStep = GeometryHelper.CeilingWithTolerance(step / powVal) * powVal;
			}

			if ((axis.Style & AxisStyles.AutoMinorStep) == 0)
			{
				minorStep = 0;
			}
			else if (newStep >= 2 * step)
			{
				minorStep = newStep / 10;
			}
			else
			{
				// The minor step comes from the leading digit: 20 with powVal 10 gives digit 2, so
				// minor 10. A leading 1 is treated as 10 of the next lower power, giving a minor
				// step of 2 at that power.
				int digit = (int)GeometryHelper.FloorWithTolerance(newStep / powVal);
				if (digit == 1)
				{
					digit = 10;
					powVal /= 10;
				}
				if (digit <= 5)
					minorStep = 1;
				else if (digit == 6 || digit == 8 || digit == 10)
					minorStep = 2;
				else if (digit == 7)
					minorStep = 7;
				else if (digit == 9)
					minorStep = 3;
				minorStep *= powVal;
			}

			// With AllowHalf, a step that doubled in rounding is halved, unless it would go below
			// 2 units of precision.
			if ((axis.Style & AxisStyles.AllowHalf) != 0 && newStep >= step * 2 && newStep > 2 / precision)
				newStep /= 2;

			// Both steps are rounded up to the label decimals: with 2 decimals, precision is 100.
			step = GeometryHelper.CeilingWithTolerance(newStep * precision) / precision;
			minorStep = GeometryHelper.CeilingWithTolerance(minorStep * precision) / precision;
		}

		public virtual double GetLogTickPosition(double value, double origin, double step, ref bool centered)
		{
			Initialize();
			scale = Math.Abs(step);
			value = SeekValue(value, origin);
			if ((axis.Style & AxisStyles.AutoFirstLabel) != 0)
			{
				if (axis.LogBase == 0)
				{
					// Linear axes start at the next multiple of scale: value 7 with scale 5 gives
					// 10.
					double first = Math.Ceiling(value / scale) * scale;
					return NextValue(true, first - value, ref first);
				}
				scale *= Math.Pow(axis.LogBase, axis.ToLogScale(value) - axis.ToLogScale(origin));
			}
			return 0;
		}

		public virtual double GetLogTickRange(double value, double limit, out bool hasData, out bool showLabel, ref double position)
		{
			showLabel = true;
			hasData = HasDataValues();
			value = ResolveValue(value);
			double logBase = axis.LogBase;
			if (logBase != 0)
			{
				// With base 10 and scale 1, the threshold is 10.1: value 9 keeps step 1, while
				// value 10 moves on to step 10. Ticks between powers are labeled only at value ==
				// scale or with ShowIntermediateLogLabels.
				if (value + scale > scale * logBase + scale / logBase)
					scale *= logBase;
				else
					showLabel = value == scale || (axis.Style & AxisStyles.ShowIntermediateLogLabels) != 0;
			}
			return NextValue(false, scale, ref position);
		}

		protected override double TransformValue(double t)
		{
			return t + scale;
		}

		public virtual string FormatLogValue(double labelValue, ValueFormat format)
		{
			return format.FormatNumber(labelValue);
		}

		/// <summary>
		/// Percentage adds two decimals. Scientific subtracts the exponent of the largest bound:
		/// 5000 gives ceil(3.7)-1 = 3.
		/// </summary>
		private int GetLabelDecimals(AxisFormat format, int decimals)
		{
			if (format == AxisFormat.Percentage)
			{
				decimals += 2;
			}
			else if (format == AxisFormat.Scientific)
			{
				double largest = Math.Max(Math.Abs(axis.Min), Math.Abs(axis.Max));
				int exponent = (int)(Math.Ceiling(Math.Log10(largest)) - 1);
				decimals -= exponent;
			}
			return decimals;
		}
	}
}
