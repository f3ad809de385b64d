using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public partial class SeriesAttributes
	{
		/// <summary>
		/// Once the series is in a chart, a gallery of its own gets its gallery type from that
		/// chart; SetGallery leaves the type unset when the gallery attribute itself is unchanged.
		/// </summary>
		internal void InheritGalleryType()
		{
			object gallery = GetAttribute(AttributeCode.Gallery, false);
			if (gallery != null && _galleryType == null && Ambient != null)
			{
				((GlobalAttributes)FallBackAttributes.source).ResolveGalleryType((Gallery)gallery, out _galleryType, out _galleryTypeEx);
				galleryIndex = (int)gallery;
			}
		}
	}
}
