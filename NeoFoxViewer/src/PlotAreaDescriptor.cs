/*
 * An immutable pair of integers, a data type and a height code, which ChartDescriptor.saveToDisk
 * writes for each plot area.
 */
namespace NeoFoxViewer
{
	public class PlotAreaDescriptor
	{
		private int _dataType;
		private int _heightCode;

		public PlotAreaDescriptor(int dataType, int heightCode)
		{
			_dataType = dataType;
			_heightCode = heightCode;
		}

		public int getDataType()
		{
			return _dataType;
		}

		public int getHeightCode()
		{
			return _heightCode;
		}
	}
}
