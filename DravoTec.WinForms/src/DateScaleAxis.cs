/*
 * Picks and places date-based ticks and builds their labels for an axis whose values are dates.
 * ComputeDateTickSteps rounds a raw step to a calendar-friendly size. GetDateTickPosition must run
 * first in each layout: it sets the year, month, quarter, half-month and week flags, the step in
 * scale and the label formats, and returns the first tick. GetDateTickRange then walks from tick
 * to tick through TransformValue, and FormatDateValue reads the same flags and formats. The
 * explicit AxisCache members forward to these public methods.
 */
using System;
using System.Globalization;

namespace DravoTec.WinForms
{
	internal class DateScaleAxis : DataSequenceCursor, AxisCache
	{
		// lower bound of the step, rounded step, minor step (all in days)
		readonly static double[,] smallIntervals = new double[,]
		{
			{180, 365, 30},
			{90, 180, 30},
			{60, 90, 30},
			{30, 60, 15},
			{14, 30, 7},
			{7, 15, 7},
			{1, 7, 1},
			{0.5, 1, 1},
			{0.25, 0.5, 0.041666666666666664},
			{0.125, 0.25, 0.041666666666666664},
			{0.08333333333333333, 0.125, 0.041666666666666664},
			{0.041666666666666664, 0.08333333333333333, 0.041666666666666664},
			{0.020833333333333332, 0.041666666666666664, 0.010416666666666666},
			{0.010416666666666666, 0.020833333333333332, 0.003472222222222222},
			{0.006944444444444444, 0.010416666666666666, 0.003472222222222222},
			{0.003472222222222222, 0.006944444444444444, 0.003472222222222222},
			{0.0006944444444444445, 0.003472222222222222, 0.0006944444444444445},
			{0.00034722222222222224, 0.0006944444444444445, 0.00017361111111111112},
			{0.00017361111111111112, 0.00034722222222222224, 5.787037037037037e-05},
			{0.00011574074074074075, 0.00017361111111111112, 5.787037037037037e-05},
			{5.787037037037037e-05, 0.00011574074074074075, 5.787037037037037e-05},
			{1.1574074074074073e-05, 5.787037037037037e-05, 1.1574074074074073e-05},
			{5.787037037037037e-06, 1.1574074074074073e-05, 1.1574074074074073e-05},
		};

		bool alignToMonthEnd;
		bool isMonths;
		bool isYears;
		bool isHalfMonths;
		bool isWeeks;
		bool isQuarters;
		
		int lastYear = -1;
		string customFormat;
		string customFormatEnd;

        public DateScaleAxis(Axis it, IDataArray arr, int cnt)
			: base(it, arr, cnt)
		{
		}

		/// <summary>
		/// Each AxisCache member passes straight through to the public method of this class, and
		/// FollowsDataValues reports HasDataValues.
		/// </summary>
		string AxisCache.FormatLabel(double value, ValueFormat format) { return FormatDateValue(value, format); }
		void AxisCache.RoundRange(ref double min, ref double max) { AdjustDateScaleRange(ref min, ref max); }
		bool AxisCache.FollowsDataValues() { return HasDataValues(); }
		void AxisCache.RoundSteps(double range, ref double step, ref double minorStep) { ComputeDateTickSteps(range, ref step, ref minorStep); }
		double AxisCache.GetTickPosition(double value, double origin, double step, ref bool centered) { return GetDateTickPosition(value, origin, step, ref centered); }
		double AxisCache.GetTickRange(double value, double limit, out bool hasData, out bool showLabel, ref double position) { return GetDateTickRange(value, limit, out hasData, out showLabel, ref position); }


		public void AdjustDateScaleRange(ref double min, ref double max)
		{
		}

		public void ComputeDateTickSteps(double range, ref double step, ref double minorStep)
		{
			// Steps longer than a year are rounded up to whole years: 400 gives 2 years, so step
			// 730 and minorStep ceil(2/10)*365 = 365.
			if (step > 365)
			{
				double years = Math.Ceiling(step / 365);
				step = years * 365;
				minorStep = Math.Ceiling(years / 10) * 365;
				return;
			}

			double increment = 0;
			double minorIncrement = 0;
			AxisFormat format = axis.LabelsFormat.Format;
			// Axes without a time part cannot show steps below one day, so the step becomes 1;
			// increment stays 0 and minorStep becomes 1 below.
			if (format != AxisFormat.Time && format != AxisFormat.DateTime && step < 1)
			{
				step = 1;
			}
			else
			{
				int count = smallIntervals.GetUpperBound(0) + 1;
				// Rows run from large to small, so the first row whose lower bound is below the
				// step wins: step 20 skips 180, 90, 60 and 30, matches 14, and becomes 30 with
				// minor 7.
				for (int i = 0; i < count; i++)
				{
					if (step > smallIntervals[i, 0])
					{
						increment = smallIntervals[i, 1];
						minorIncrement = smallIntervals[i, 2];
						break;
					}
				}
			}

			// No row matched (a step at or below the smallest bound, or the one-day case): the
			// step is kept and the minor step equals it.
			if (increment == 0)
			{
				minorStep = step;
				return;
			}
			step = increment;
			if ((axis.Style & AxisStyles.AutoMinorStep) == 0)
				minorStep = 0;
			else
				minorStep = minorIncrement;
		}

		/// <summary>
		/// Called before any other tick method, because it resets the mode flags and lastYear on
		/// every call.
		/// </summary>
		public double GetDateTickPosition(double value, double origin, double step, ref bool centered)
		{
			bool center = false;
			Initialize();
			scale = Math.Abs(step);
			value = SeekValue(value, origin);
			isQuarters = false;
			alignToMonthEnd = false;
			isWeeks = false;
			isHalfMonths = false;
			isYears = false;
			isMonths = false;
			lastYear = -1;

			// A step of one year up to 729 days is centered. Steps that are exact multiples of 30
			// count as months, so 90 gives 3, which marks quarters. 15 marks half months and 7
			// marks weeks.
			if (scale >= 365)
			{
				isYears = true;
				center = scale < 730;
			}
			else
			{
				int months = (int)scale / 30;
				if (months * 30 == scale)
				{
					isMonths = true;
					if (months == 3)
					{
						isQuarters = true;
						center = true;
					}
					else
					{
						center = months == 1;
					}
				}
				else if (scale == 15)
				{
					isHalfMonths = true;
				}
				else if (scale == 7)
				{
					isWeeks = true;
				}
			}

			customFormat = null;
			customFormatEnd = null;
			// Without AutoFirstLabel the formats stay null, so FormatDateValue falls back to
			// numeric formatting and month ends are not aligned.
			if ((axis.Style & AxisStyles.AutoFirstLabel) == 0)
				return 0;

			// centered is only ever set here, never cleared, so a true value from the caller is
			// kept.
			if ((axis.Style & AxisStyles.AutoCenter) != 0 && center)
				centered = true;

			alignToMonthEnd = true;
			if (centered)
			{
				customFormat = axis.LabelsFormat.CustomFormat;
				customFormatEnd = null;
				// The custom format is split on ';'. Part 0 is for other steps, 1 for months, 2
				// for the year suffix of month labels, 3 for quarters and 4 for years. Missing
				// parts give null.
				if (!string.IsNullOrEmpty(customFormat))
				{
					string[] parts = customFormat.Split(';');
					if (isMonths)
					{
						if (isQuarters)
							customFormat = parts.Length < 4 ? null : parts[3];
						else
							customFormat = parts.Length < 2 ? null : parts[1];
						customFormatEnd = parts.Length < 3 ? null : parts[2];
					}
					else if (isYears)
					{
						customFormat = parts.Length < 5 ? null : parts[4];
					}
					else
					{
						customFormat = parts[0];
					}
				}

				// The default suffix is added to the first month label of each year.
				if (customFormatEnd == null)
					customFormatEnd = " `yy";

				if (customFormat == null || customFormat.Length == 0)
				{
					if (isMonths)
					{
						if (isQuarters)
							customFormat = "Q{q}";
						else
							customFormat = axis.LabelsFormat.Format != AxisFormat.LongDate ? "MMM" : "MMMM";
					}
					else if (isYears)
					{
						customFormat = "yyyy";
					}
					else
					{
						customFormat = null;
					}
				}
			}

			// Snaps the first tick forward to the end of the period.
			DateTime now = AxisFormatHelper.ToDateTime(value);
			if (isMonths)
			{
				if (isQuarters)
				{
					// Quarters: May (5) gives (5+2)/3*3 = 6, so June 30.
					int month = (now.Month + 2) / 3 * 3;
					now = new DateTime(now.Year, month, DateTime.DaysInMonth(now.Year, month));
				}
				else
				{
					int daysInMonth = DateTime.DaysInMonth(now.Year, now.Month);
					if (now.Day != daysInMonth)
						now = new DateTime(now.Year, now.Month, daysInMonth);
				}
			}
			else if (isHalfMonths)
			{
				if (now.Day <= 15)
					now = new DateTime(now.Year, now.Month, 15);
				else
					now = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
			}
			else if (isWeeks)
			{
				// DayOfWeek counts Sunday as 0, so Wednesday moves 4 days to Sunday and a Sunday
				// moves a full week.
				now = now.AddDays(7 - (int)now.DayOfWeek);
			}
			else if (isYears)
			{
				now = new DateTime(now.Year, 12, DateTime.DaysInMonth(now.Year, 12));
			}
			else
			{
				// Plain steps round up to the next multiple of scale.
				now = AxisFormatHelper.ToDateTime(Math.Ceiling(value / scale) * scale);
			}

			double position = AxisFormatHelper.FromDateTime(now);
			// Passes the gap from value to the first tick.
			return NextValue(true, position - value, ref position);
		}

		/// <summary>
		/// Returns the tick one step after t, for the mode set by GetDateTickPosition.
		/// </summary>
		protected override double TransformValue(double t)
		{
			DateTime now = AxisFormatHelper.ToDateTime(t);
			if (isMonths)
			{
				now = now.AddMonths((int)(scale / 30.0));
				// AddMonths clamps to shorter months, so Jan 31 becomes Feb 28. Without this, the
				// next tick would be Mar 28 and ticks would drift. Moving to the month end
				// restores Mar 31.
				if (alignToMonthEnd)
				{
					int daysInMonth = DateTime.DaysInMonth(now.Year, now.Month);
					if (now.Day < daysInMonth)
					{
						now = now.AddDays(daysInMonth - now.Day);
					}
				}
			}
			else if (isYears)
			{
				// A 730-day step adds 2 years.
				now = now.AddYears((int)(scale / 365));
			}
			else if (isHalfMonths)
			{
				int daysInMonth = DateTime.DaysInMonth(now.Year, now.Month);
				// Half months alternate: a day before the 15th goes to the 15th, the 15th or a
				// later day goes to the month end, and the month end goes to the 15th of the next
				// month.
				if (now.Day < 15)
				{
					now = new DateTime(now.Year, now.Month, 15);
				}
				else if (now.Day != daysInMonth)
				{
					now = new DateTime(now.Year, now.Month, daysInMonth);
				}
				else
				{
					now = new DateTime(now.Year, now.Month, 15);
					now = now.AddMonths(1);
				}
			}
			else
			{
				// Weeks and day steps have fixed length, so scale is added directly.
				return t + scale;
			}
			return AxisFormatHelper.FromDateTime(now);
		}

        public double GetDateTickRange(double value, double limit, out bool hasData, out bool showLabel, ref double position)
		{
			showLabel = true;
			hasData = HasDataValues();
			// At or past the limit it returns 1, and position is updated only when data values
			// exist.
			if (value >= limit)
			{
				if (HasDataValues())
					position = ResolveValue(value);
				return 1;
			}
			value = ResolveValue(value);
			double nextStep;
			nextStep = TransformValue(value);
			// Passes the gap to the next tick computed by TransformValue.
			return NextValue(false, nextStep - value, ref position);
		}

        public string FormatDateValue(double labelValue, ValueFormat format)
        {
			// customFormat is null unless GetDateTickPosition chose centered date labels.
			if (customFormat == null)
			{
				return format.FormatNumber(labelValue);
			}
			DateTime dateTime = AxisFormatHelper.ToDateTime(labelValue);
			int year = dateTime.Year;
			CultureInfo culture = format.Culture;
			string pattern;
			if (isQuarters)
			{
				// June gives (6-1)/3+1 = 2, so "Q{q}" becomes "Q2".
				int quarter = (dateTime.Month - 1) / 3 + 1;
				pattern = customFormat.Replace("{q}", quarter.ToString(culture));
			}
			else
			{
				pattern = customFormat;
			}
			// lastYear is reset by GetDateTickPosition, so the first month label of each layout,
			// and the first in each new year, carries the year suffix.
			if (isMonths && lastYear != year)
			{
				lastYear = year;
				return dateTime.ToString(pattern + customFormatEnd, culture);
			}
			return dateTime.ToString(pattern, culture);
        }

	}
}
