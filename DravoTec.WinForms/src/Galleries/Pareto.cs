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

		int IGalleryType.GetNumSeries(int A_0) {
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int A_0) {
			return GalleryProp.NeedPen | GalleryProp.MustCluster | GalleryProp.Marker | GalleryProp.Axis | GalleryProp.No3DView | GalleryProp.Percentage | GalleryProp.AcumScale | GalleryProp.AcumSeries | GalleryProp.NoCrossTab;
		}

		object IGalleryType.GetAttr(int A_0, GalleryAttribute A_1, object A_2, PaintMarkBase A_3) {
			return null;
		}

		void IGalleryType.Paint(int A_0, PaintMarkBase A_1, out int A_2, out int A_3) {
			// The bars stand in descending order: each point moves to the slot of its rank in the
			// series, and the line rises by the total of the values ranked before it.
			int rank = 0;
			double before = 0;
			for (int i = 0; i < A_1.m_scaleInfo.m_data.Points; i++) {
				double value = Math.Abs(DataValues.ZeroIfHidden(A_1.m_scaleInfo.m_data.Y[A_1.m_currentSeries, i]));
				if (value > A_1.m_dMarkerValue || (value == A_1.m_dMarkerValue && i < A_1.m_currentPoint)) {
					rank++;
					before += value;
				}
			}
			A_1.m_xyIndex = A_1.GetMarkerPos(A_1.m_currentSeries, rank, out double slot);
			int yThis = A_1.m_xyValue;
			int xThis = A_1.m_xyIndex + (A_1.m_xyDist - A_1.m_xyWidth) / 2;
			if (A_1.m_bPaint) {
				Bar.DrawBarShape(A_1, xThis, yThis, A_1.m_xyWidth, A_1.m_minYPix, A_1.m_p3DMarker.z, A_1.m_zWidth, Face.All);
				// In 2D the line attaches to the bar's right edge.
				if (!A_1.IsFlag(AttributesFlags.Show3D)) {
					xThis += A_1.m_xyWidth;
				}
				// The total must be positive to avoid dividing by zero.
				if (!A_1.m_bDetecting && A_1.m_dTotalSeries > 0) {
					// the top of the previous item 
					int yPrevious = A_1.m_minYPix - (int)(before * (A_1.m_minYPix - A_1.m_maxYPix) / A_1.m_dTotalSeries);
					// the top of the current item
					int yCurrent = A_1.m_minYPix - (int)((before + A_1.m_dMarkerValue) * (A_1.m_minYPix - A_1.m_maxYPix) / A_1.m_dTotalSeries);
					if (rank > 0)
						Line.DrawSegment(A_1, xThis, yCurrent, xThis - A_1.m_scaleInfo.m_xSign * A_1.m_xyDist, yPrevious);
					if (A_1.m_attributesThis.markerShape != MarkerShape.None)
						A_1.DrawMarker(xThis, yCurrent, A_1.m_p3DMarker.z);
					Point3D p3D = new Point3D { x = xThis, y = yCurrent, z = A_1.m_p3DMarker.z };
					A_1.PaintCurrentPointLabel(A_1.m_engine3D.Project(ref p3D), false);
				}
			}
			// Advances the index half a slot, then recomputes the point position from it.
			A_1.m_xyIndex += A_1.m_scaleInfo.m_xSign * (A_1.m_xyDist) / 2;
			A_1.GetPointPos();
			A_2 = 0;
			A_3 = 1;
		}

		public override string ToString() {
			return "Pareto";
		}
	}
}
