using System;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The page margins of chart printing, in hundredths of an inch, kept with the chart's
	/// settings; it converts to and from System.Drawing.Printing.Margins.
	/// </summary>
	[Serializable]
	internal sealed class MarginSettings : IPersistable
	{
		int left, right, top, bottom;

		public MarginSettings() { }

		internal MarginSettings(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		internal MarginSettings(System.Drawing.Printing.Margins margins) : this(margins.Left, margins.Right, margins.Top, margins.Bottom) { }

		public static implicit operator System.Drawing.Printing.Margins(MarginSettings settings)
		{
			return settings == null ? null : new System.Drawing.Printing.Margins(settings.left, settings.right, settings.top, settings.bottom);
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Left", ref left, 50);
			persist.Serialize("Right", ref right, 50);
			persist.Serialize("Top", ref top, 50);
			persist.Serialize("Bottom", ref bottom, 50);
		}
	}
}
