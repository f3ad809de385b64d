/*
 * Walks an optional data array of axis values alongside a regular interval stepping, and uses the
 * array's own values in place of evenly spaced ones when it has data. Initialize decides whether
 * the array is used, SeekValue positions the cursor at a starting entry, and each NextValue call
 * advances it and records the value that ResolveValue returns. Without array data, all three pass
 * their inputs through unchanged. Entries that DataValues reports as hidden are skipped.
 */
using System;


namespace DravoTec.WinForms
{
    internal abstract class DataSequenceCursor
    {
        public DataSequenceCursor(Axis axis, IDataArray dataArray, int count)
        {
            this.data = dataArray;
            this.axis = axis;
            this.count = count;
            Initialize();
        }

        /// <summary>
        /// Returns the number of array entries stepped over (one less when overflow is set) and
        /// puts the previous position in from. For data 0,1,2,5 after SeekValue at 0 with interval
        /// 2: the target becomes 2, entries 0, 1 and 2 are not beyond it but 5 is, so dist is 3,
        /// currentIndex moves to 3 and currentValue is 2.
        /// </summary>
        protected double NextValue(bool overflow,
            double interval, ref double from)
        {
            if (!useManualData)
                return interval;

            int length = count;

            if (currentIndex >= length)
            {
                from = currentValue = lastValue;
                return interval;
            }

            double value2 = lastValue;
            int dist = 0;
            from = lastValue;
            lastValue += interval;

            // The tolerance is a millionth of the interval, so rounding in the repeated additions
            // does not count a value equal to the target as beyond it.
            double epsilon = interval / 1000000;
            bool endReached = false;

            while (true)
            {
                double value = data[currentIndex + dist];
                if (!DataValues.IsHidden(value))
                {
                    value2 = value;
                    if (value2 > lastValue + epsilon)
                    {
                        if (dist != 0)
                            break;

                        // When the first examined entry already lies beyond the target, the target
                        // is advanced with TransformValue until it reaches that entry, instead of
                        // stopping.
                        while (value2 > lastValue + epsilon)
                            lastValue = TransformValue(lastValue);
                    }
                }

                dist++;
                if (currentIndex + dist >= length)
                {
                    endReached = true;
                    break;
                }
            }

            // At the end of the array, the last visible value becomes the position, and the count
            // gains a step when that value differs from the target.
            if (endReached)
            {
                if (Math.Abs(value2 - lastValue) > epsilon)
                    dist++;
                else
                    currentIndex++;

                lastValue = value2;
            }

            currentIndex += dist;
            currentValue = lastValue;

            return overflow ? dist - 1 : dist;
        }

        protected double ResolveValue(double value)
        {
            if (!useManualData)
                return value;

            return currentValue;
        }

        protected void Initialize()
        {
            currentIndex = 0;

            this.useManualData = false;

            if (data == null)
                return;

            this.useManualData = data.HasData;
        }

        protected double SeekValue(double value, double offset)
        {
            if (!useManualData)
                return value;

            // The integer part of value minus offset selects the starting entry; for example,
            // value 3.5 with offset 1 gives index 2.
            currentIndex = (int)(value - offset);
            lastValue = this.data[currentIndex];
            int length = count;

            // If no visible entry remains, array data is switched off for the rest of the walk and
            // the axis minimum is returned.
            while (DataValues.IsHidden(lastValue))
            {
                currentIndex++;
                if (currentIndex >= length)
                {
                    useManualData = false;
                    scale = 1d;
                    return axis.Min;
                }

                lastValue = this.data[currentIndex];
            }

            return lastValue;
        }

        protected abstract double TransformValue(double value);

        [System.Runtime.CompilerServices.SpecialName]
        public bool HasDataValues()
        {
            return useManualData;
        }


        #region Fields

        protected double scale;
        double lastValue;
        protected Axis axis;
        IDataArray data;
        double currentValue;
        int currentIndex;
        bool useManualData;
        int count;
        #endregion
    }
}
