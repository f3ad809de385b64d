using System;
using System.ComponentModel;

namespace DravoTec.WinForms.Internal
{
	// The property-grid description of a chart property, given by its key (e.g. "Axis.Step").
	// The files also write it as SfxDescription; those files alias that name to this class.
	[AttributeUsage(AttributeTargets.All)]
	public class EldevexDescriptionAttribute : DescriptionAttribute
	{
		public EldevexDescriptionAttribute(string key) : base(key)
		{
		}
	}
}
