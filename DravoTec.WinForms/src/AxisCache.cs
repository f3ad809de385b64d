namespace DravoTec.WinForms
{
	/// <summary>
	/// The tick source of an axis (linear/logarithmic, dates, custom steps): it rounds the range,
	/// rounds the step, formats labels and tells whether it walks data values.
	/// FormatLabel gives the label text, RoundRange rounds the range, FollowsDataValues tells whether ticks
	/// follow data values and RoundSteps rounds the steps. GetTickPosition
	/// gives the distance from the start of the walk to the first tick; GetTickRange gives the
	/// current tick's label value through position and the distance to the next tick.
	/// </summary>
	internal interface AxisCache
	{
		string FormatLabel(double value, ValueFormat format);
		void RoundRange(ref double min, ref double max);
		bool FollowsDataValues();
		void RoundSteps(double range, ref double step, ref double minorStep);
		double GetTickPosition(double value, double origin, double step, ref bool centered);
		double GetTickRange(double value, double limit, out bool hasData, out bool showLabel, ref double position);
	}
}
