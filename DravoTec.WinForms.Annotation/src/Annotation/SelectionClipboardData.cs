using System;
using System.IO;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>
	/// The binary image of copied annotation objects, as placed on the clipboard.
	/// </summary>
	[Serializable]
	internal sealed class SelectionClipboardData
	{
		private byte[] data;

		internal SelectionClipboardData(Stream stream)
		{
			data = new byte[stream.Length];
			stream.Position = 0;
			stream.Read(data, 0, data.Length);
		}

		internal Stream GetStream()
		{
			return new MemoryStream(data, false);
		}
	}
}
