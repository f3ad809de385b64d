/*
 * Places ticks by cycling through a given array of step sizes, or uses the base log-scale logic
 * when there is none. GetLogTickPosition leaves intervalIndex at the next step, and TransformValue
 * reads and advances it, so the position call must come first.
 */
namespace DravoTec.WinForms
{
	internal class CyclicSampler : LogScaleAxis
	{
		private double[] intervals;//Values for multitemporal labels
		private int intervalIndex;
		public CyclicSampler(Axis axis, double[] steps) : base(axis,null,0)
		{
			intervals=steps;
		}
		public override double GetLogTickPosition(double value,double origin,double step,ref bool flag)
		{
			if(intervals!=null)
			{
				intervalIndex=0;
				// Adds steps from origin until it reaches value. For example, origin 0, steps
				// {2,3} and value 4 give 0, 2, 5, so it returns 1 and intervalIndex wraps back to
				// 0.
				for(double tmpTime=origin;;)
				{
					if(tmpTime<value)
					{
						tmpTime+=intervals[intervalIndex];
						intervalIndex=(intervalIndex+1)%intervals.Length;
					}
					else
					{
						return tmpTime-value;
					}
				}
			}
			return base.GetLogTickPosition(value,origin,step,ref flag);
		}
		public override double GetLogTickRange(double value, double limit, out bool first, out bool second, ref double step)
		{
			second=true;
			first=true;
			if(intervals!=null)
			{
				return TransformValue(value)-value;
			}
			else
			{
				return base.GetLogTickRange(value, limit, out first, out second, ref step);
			}
		}
		protected override double TransformValue(double value)
		{
			if(intervals!=null)
			{
				// Keeps the sign of scale but takes its size from the current step.
				scale = scale < 0f ? -intervals[intervalIndex] : intervals[intervalIndex];
				intervalIndex=(intervalIndex+1)%intervals.Length;
			}
			return value+scale;
		}
	}
}
