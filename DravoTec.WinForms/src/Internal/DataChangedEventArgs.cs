/*
 * Event data type that adds nothing to EventArgs, so receivers get no payload.
 */
using System;

namespace DravoTec.WinForms.Internal
{
	public class DataChangedEventArgs : EventArgs
	{

		public DataChangedEventArgs()
			: base()
		{

		}
	}
}
