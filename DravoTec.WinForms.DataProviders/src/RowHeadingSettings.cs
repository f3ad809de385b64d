using System;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Specifies how X values are defined during series binding.
	/// </summary>
	public enum RowHeadingSettings
	{
		/// <summary>
		/// Row headings will be defined automatically.
		/// </summary>
		Auto,
		/// <summary>
		/// XmlDataProvider.RowsHeadingColumn is treated as DateTime if the column has
		/// corresponding data type. Otherwise row headings will be created from cell values 
		/// of the column. Row heading values will not be checked for duplicates.
		/// </summary>
		DatesAsLabels,
		/// <summary>
		/// Row heading is expected to contain numeric data. Row heading column values will be
		/// used as series values along X axes. Column may or may not contain duplicate values.
		/// </summary>
		XValues,
		/// <summary>
		/// XmlDataProvider.RowsHeadingColumn is expected to contain sorted unique numbers. 
		/// The data provider automatically generates an index for values in the column (XValueCompression.Indexed).
		/// It can also insert invisible points into series after binding (see XValueCompression property).
		/// </summary>
		CompressedXValues
	}
}
