namespace NeoFoxViewer
{
    /// <summary>
    /// A display range and the DAC range it maps onto linearly (DeviceInterface.GetValueDisplay and
    /// GetValueDAC).
    /// </summary>
    public class RangeDAC_Class
    {
        public int MinValue;
        public int MaxValue;
        public int MinValueDAC;
        public int MaxValueDAC;

        public RangeDAC_Class(int minValue, int maxValue, int minValueDAC, int maxValueDAC)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            MinValueDAC = minValueDAC;
            MaxValueDAC = maxValueDAC;
        }
    }
}
