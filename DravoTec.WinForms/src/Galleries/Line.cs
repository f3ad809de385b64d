using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Galleries {
	/// <summary>
	/// Summary description for Line Chart.
	/// </summary>
	public sealed class Line : IGalleryType {

		/// <summary>
		/// Resets any state of this gallery.
		/// </summary>
		void IGalleryType.Reset() {
			// NOP
		}

		/// <summary>
		/// Always one series per paint call, whatever the argument.
		/// </summary>
		int IGalleryType.GetNumSeries(int A_0) {
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int A_0) {
			switch (A_0) 
			{
				case 1:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
				case 8:
					// Only type 8 adds ClipStraight; every other type shares the same flag set.
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis | GalleryProp.ClipStraight;
				default:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
			}
		}

		object IGalleryType.GetAttr(int A_0, GalleryAttribute A_1, object A_2, PaintMarkBase A_3) {
			switch (A_1) {
				case GalleryAttribute.Highlight:
					return Chart.GenerateHighlight(Gallery.Lines, A_2);
				case GalleryAttribute.NumSeriesPaint:
					return null;
				case GalleryAttribute.DesignString:
					// Stores the design-time text that ToString returns in place of "Line".
					m_sDesignDescription = A_2 as string;
					return null;
				default:
					return null;
			}
		}

		void IGalleryType.Paint(int A_0, PaintMarkBase A_1, out int A_2, out int A_3) {
			int nX = A_1.m_p3DMarker.x;
			int nY = A_1.m_p3DMarker.y;
			// Clearing the last point at the start of each series stops a segment joining the
			// previous series' final point.
			if (A_1.m_currentPoint == A_1.m_firstPoint) {
				m_bHasLastPoint = false;
			}
			if (A_1.m_bPaint) {
				// Clipped points still draw when the gallery is not Lines, so Step drawing can
				// decide per piece which parts to skip.
				if (A_1.m_clippedFlags == Outside.None || A_1.m_attributesThis.gallery != Gallery.Lines) {
					Draw(A_1, nX, nY, m_nLastX, m_nLastY);
				}
			}
			// Markers are painted after the segment so they sit on top of the line.
			PaintPointMarker(A_1, m_nLastX, m_nLastY, nX, nY, !A_1.IsFlag(AttributesFlags.Show3D));
			// Hidden points keep the previous coordinates, so the next visible point connects
			// straight across the gap.
			if (!A_1.m_hidden) {
				m_nLastX = nX;
				m_nLastY = nY;
				m_bHasLastPoint = true;
			}
			A_2 = 0;
			A_3 = 1;
		}

		private void Draw(PaintMarkBase A_0, int A_1, int A_2, int A_3, int A_4) {
			if (!m_bHasLastPoint) {
				return;
			}
			if (A_0.m_attributesThis.gallery != Gallery.Step) {
				DrawSegment(A_0, A_1, A_2, A_3, A_4);
				return;
			}

			// Step shape depends on direction. With x decreasing, the vertical edge is at the last
			// x, then the horizontal edge is at the current y. Otherwise the horizontal edge is at
			// the last y, then the vertical edge is at the current x.
			if (A_1 < A_3) {
				if (A_4 != A_2 && (A_0.m_clippedFlagsLast & Outside.Right) == 0) {
					DrawSegment(A_0, A_3, A_2, A_3, A_4);
				}
				if (A_3 != A_1 && (A_0.m_clippedFlags & Outside.Vertical) == 0) {
					DrawSegment(A_0, A_1, A_2, A_3, A_2);
				}
			} else {
				if (A_3 != A_1 && (A_0.m_clippedFlagsLast & Outside.Vertical) == 0) {
					DrawSegment(A_0, A_1, A_4, A_3, A_4);
				}
				if (A_4 != A_2 && (A_0.m_clippedFlags & Outside.Right) == 0) {
					DrawSegment(A_0, A_1, A_2, A_1, A_4);
				}
			}
		}

		internal static void DrawSegment(PaintMarkBase A_0, int A_1, int A_2, int A_3, int A_4) {
			Point3D[] p3D;
			if (!A_0.IsFlag(AttributesFlags.Show3D)) {
				// In 2D, zero-length segments are skipped.
				if (A_1 != A_3 || A_2 != A_4) {
					A_0.m_gx.DrawLine(A_0.m_penBorder, A_3, A_4, A_1, A_2);
				}
				return;
			}
			// In 3D, the lower x must sit in A_3/A_4 so the four corners keep a consistent winding
			// order.
			if (A_3 > A_1) {
				AxisFormatHelper.Swap(ref A_3, ref A_1);
				AxisFormatHelper.Swap(ref A_4, ref A_2);
			}
			p3D = new Point3D[4];
			// The quad spans depth from the marker z to z plus zWidth.
			p3D[3].z = p3D[0].z = A_0.m_p3DMarker.z;
			p3D[2].z = p3D[1].z = A_0.m_p3DMarker.z + A_0.m_zWidth;
			p3D[3].x = p3D[2].x = A_1;
			p3D[3].y = p3D[2].y = A_2;
			p3D[1].x = p3D[0].x = A_3;
			p3D[1].y = p3D[0].y = A_4;
			A_0.m_engine3D.Plane(A_0.m_gx, p3D, 4, A_0.m_brushFill, A_0.m_bBorders ? A_0.m_penMarker : null);
		}

		internal static void PaintPointMarker(PaintMarkBase A_0, int A_1, int A_2, int A_3, int A_4, bool A_5) {
			Point p;
			Point3D p3D;
			if (A_0.m_bDetecting) {
				return;
			}

			// Each call finishes the previous point's marker and label, so they are drawn over the
			// segment that just reached it. The last point also paints its own.
			if (A_0.m_currentPoint != A_0.m_firstPoint) {
				if (0 != (A_0.m_flags & (PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker))
					&& A_0.SelectPoint(A_0.m_currentSeries, A_0.m_previousPoint, false)) {
					A_0.CreateGDIObjects(false);
				}
				if (!A_0.m_hiddenLast && A_0.m_clippedFlagsLast == Outside.None) {
					if (A_5 && A_0.m_nOriginalMarkerShape != MarkerShape.None) {
						A_0.DrawMarker(A_1, A_2, A_0.m_p3DMarker.z);
					}
					p3D.x = A_1;
					p3D.y = A_2;
					p3D.z = A_0.m_p3DMarker.z;
					p = A_0.m_engine3D.Project(ref p3D);
					A_0.PaintCurrentPointLabel(p, true);
				}
			}

			if (A_0.m_currentPoint != A_0.m_lastPoint) {
				return;
			}
			// Restores the marker shape before the final point is selected and drawn.
			A_0.m_attributesThis.markerShape = A_0.m_nOriginalMarkerShape;
			if (A_0.SelectPoint(A_0.m_currentSeries, A_0.m_currentPoint, false)) {
				A_0.CreateGDIObjects(true);
			}
			if (A_0.m_hidden || A_0.m_clippedFlags != Outside.None) {
				return;
			}

			if (A_5 && A_0.m_attributesThis.markerShape != MarkerShape.None) {
				A_0.DrawMarker(A_3, A_4, A_0.m_p3DMarker.z);
			}

			p = A_0.m_engine3D.Project(ref A_0.m_p3DMarker);
			A_0.PaintCurrentPointLabel(p, false);
		}

		public override string ToString() {
			if (m_sDesignDescription != null)
				return m_sDesignDescription;
			return "Line";
		}

		private int m_nLastX;
		private int m_nLastY;
		private string m_sDesignDescription = null;

		private bool m_bHasLastPoint;
	}
}
