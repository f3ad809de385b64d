namespace DravoTec.WinForms.Internal.UI
{
	using System.IO;
	using System.Resources;

	/// <summary>
	/// A resource set that reads all its entries at once, for the dialogs that look up many
	/// entries each.
	/// </summary>
	internal sealed class ResourceSetOptimized : ResourceSet
	{
		public ResourceSetOptimized(Stream stream) : base(stream) { }

		public ResourceSetOptimized(IResourceReader reader) : base(reader) { }
	}
}
