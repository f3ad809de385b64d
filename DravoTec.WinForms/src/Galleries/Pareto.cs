using System;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Galleries {
	/// <summary>
	/// Summary description for Pareto Chart.
	/// </summary>
	public sealed class Pareto : IGalleryType {

		/// <summary>
		/// Resets any state of this gallery.
		/// </summary>
		void IGalleryType.Reset() {
			// NOP
		}

		int IGalleryType.GetNumSeries(int index) {
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int index) {
			return GalleryProp.NeedPen | GalleryProp.MustCluster | GalleryProp.Marker | GalleryProp.Axis | GalleryProp.No3DView | GalleryProp.Percentage | GalleryProp.AcumScale | GalleryProp.AcumSeries | GalleryProp.NoCrossTab;
		}

		object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase marker) {
			return null;
		}

		void IGalleryType.Paint(int index, PaintMarkBase marker, out int handled, out int passThrough) {
			// The bars stand in descending order: each point moves to the slot of its rank in the
			// series, and the line rises by the total of the values ranked before it.
			int rank = 0;
			double before = 0;
			for (int i = 0; i < marker.m_scaleInfo.m_data.Points; i++) {
				double value = Math.Abs(DataValues.ZeroIfHidden(marker.m_scaleInfo.m_data.Y[marker.m_currentSeries, i]));
				if (value > marker.m_dMarkerValue || (value == marker.m_dMarkerValue && i < marker.m_currentPoint)) {
					rank++;
					before += value;
				}
			}
			marker.m_xyIndex = marker.GetMarkerPos(marker.m_currentSeries, rank, out double slot);
			int yThis = marker.m_xyValue;
			int xThis = marker.m_xyIndex + (marker.m_xyDist - marker.m_xyWidth) / 2;
			if (marker.m_bPaint) {
				Bar.DrawBarShape(marker, xThis, yThis, marker.m_xyWidth, marker.m_minYPix, marker.m_p3DMarker.z, marker.m_zWidth, Face.All);
				// In 2D the line attaches to the bar's right edge.
				if (!marker.IsFlag(AttributesFlags.Show3D)) {
					xThis += marker.m_xyWidth;
				}
				// The total must be positive to avoid dividing by zero.
				if (!marker.m_bDetecting && marker.m_dTotalSeries > 0) {
					// the top of the previous item 
					int yPrevious = marker.m_minYPix - (int)(before * (marker.m_minYPix - marker.m_maxYPix) / marker.m_dTotalSeries);
					// the top of the current item
					int yCurrent = marker.m_minYPix - (int)((before + marker.m_dMarkerValue) * (marker.m_minYPix - marker.m_maxYPix) / marker.m_dTotalSeries);
					if (rank > 0)
						Line.DrawSegment(marker, xThis, yCurrent, xThis - marker.m_scaleInfo.m_xSign * marker.m_xyDist, yPrevious);
					if (marker.m_attributesThis.markerShape != MarkerShape.None)
						marker.DrawMarker(xThis, yCurrent, marker.m_p3DMarker.z);
					Point3D p3D = new Point3D { x = xThis, y = yCurrent, z = marker.m_p3DMarker.z };
					marker.PaintCurrentPointLabel(marker.m_engine3D.Project(ref p3D), false);
				}
			}
			// Advances the index half a slot, then recomputes the point position from it.
			marker.m_xyIndex += marker.m_scaleInfo.m_xSign * (marker.m_xyDist) / 2;
			marker.GetPointPos();
			handled = 0;
			passThrough = 1;
		}

		public override string ToString() {
			return "Pareto";
		}
	}
}
