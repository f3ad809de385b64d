namespace DravoTec.WinForms.Galleries {
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Shows each point as a marker placed by its X and Y values, without joining lines.
	/// </summary>
	public sealed class Scatter : IGalleryType {
		void IGalleryType.Reset() {
		}

		int IGalleryType.GetNumSeries(int gallery) {
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int gallery) {
			return GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
		}

		object IGalleryType.GetAttr(int gallery, GalleryAttribute attribute, object value, PaintMarkBase paintMark) {
			return null;
		}

		/// <summary>
		/// Draws the marker of the current point; its label is drawn by the painter, as for any
		/// gallery whose points are not connected.
		/// </summary>
		void IGalleryType.Paint(int gallery, PaintMarkBase paintMark, out int nextSeries, out int nextPoint) {
			if (paintMark.m_bPaint && !paintMark.m_hidden && paintMark.m_clippedFlags == Outside.None)
				paintMark.DrawMarker(paintMark.m_p3DMarker.x, paintMark.m_p3DMarker.y, paintMark.m_p3DMarker.z);
			nextSeries = 0;
			nextPoint = 1;
		}

		public override string ToString() {
			return "Scatter";
		}
	}
}
