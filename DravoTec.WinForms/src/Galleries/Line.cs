/*
 * Draws line and step series one point at a time, joining each visible point to the last visible
 * one, which is kept in instance fields. Paint clears that stored point at a series' first point.
 * It then has Draw emit either one straight segment or two step segments through DrawSegment,
 * which draws a pen line in 2D or a ribbon plane in 3D. PaintPointMarker then draws markers and
 * labels one point late, so they sit over the segment just drawn. Hidden points leave the stored
 * point unchanged, so the line bridges over them.
 */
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

		int IGalleryType.GetNumSeries(int index) {
			return 1;
		}

		/// <summary>
		/// Index 8 adds ClipStraight to an otherwise identical flag set; index 1 and the default
		/// case return the same flags.
		/// </summary>
		GalleryProp IGalleryType.GetProperties(int index) {
			switch (index) 
			{
				case 1:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
				case 8:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis | GalleryProp.ClipStraight;
				default:
					return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Horz | GalleryProp.Marker | GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis;
			}
		}

		object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase marker) {
			switch (attribute) {
				case GalleryAttribute.Highlight:
					return Chart.GenerateHighlight(Gallery.Lines, value);
				case GalleryAttribute.NumSeriesPaint:
					return null;
				case GalleryAttribute.DesignString:
					// A value that is not a string stores null here, so ToString falls back to
					// "Line".
					m_sDesignDescription = value as string;
					return null;
				default:
					return null;
			}
		}

		void IGalleryType.Paint(int index, PaintMarkBase marker, out int handled, out int passThrough) {
			int nX = marker.m_p3DMarker.x;
			int nY = marker.m_p3DMarker.y;
			// Clearing the flag at the first point keeps the line from joining onto the previous
			// series' last point.
			if (marker.m_currentPoint == marker.m_firstPoint) {
				m_bHasLastPoint = false;
			}
			if (marker.m_bPaint) {
				// A Lines point with any clip flag draws nothing, while other galleries such as
				// Step still reach Draw, which checks the clip flags of each step segment.
				if (marker.m_clippedFlags == Outside.None || marker.m_attributesThis.gallery != Gallery.Lines) {
					Draw(marker, nX, nY, m_nLastX, m_nLastY);
				}
			}
			PaintPointMarker(marker, m_nLastX, m_nLastY, nX, nY, !marker.IsFlag(AttributesFlags.Show3D));
			// Hidden points never become the last point, so the next visible point connects
			// straight across them.
			if (!marker.m_hidden) {
				m_nLastX = nX;
				m_nLastY = nY;
				m_bHasLastPoint = true;
			}
			handled = 0;
			passThrough = 1;
		}

		private void Draw(PaintMarkBase marker, int x, int y, int lastX, int lastY) {
			if (!m_bHasLastPoint) {
				return;
			}
			// Step draws two axis-parallel segments, e.g. from last (10,50) to (30,20) it draws
			// (10,50)-(30,50), then a vertical at x=30 to y=20; moving leftwards, the vertical
			// comes first at lastX.
			if (marker.m_attributesThis.gallery != Gallery.Step) {
				DrawSegment(marker, x, y, lastX, lastY);
				return;
			}

			if (x < lastX) {
				if (lastY != y && (marker.m_clippedFlagsLast & Outside.Right) == 0) {
					DrawSegment(marker, lastX, y, lastX, lastY);
				}
				if (lastX != x && (marker.m_clippedFlags & Outside.Vertical) == 0) {
					DrawSegment(marker, x, y, lastX, y);
				}
			} else {
				if (lastX != x && (marker.m_clippedFlagsLast & Outside.Vertical) == 0) {
					DrawSegment(marker, x, lastY, lastX, lastY);
				}
				if (lastY != y && (marker.m_clippedFlags & Outside.Right) == 0) {
					DrawSegment(marker, x, y, x, lastY);
				}
			}
		}

		internal static void DrawSegment(PaintMarkBase marker, int x, int y, int lastX, int lastY) {
			Point3D[] p3D;
			if (!marker.IsFlag(AttributesFlags.Show3D)) {
				// Zero-length segments are skipped in 2D.
				if (x != lastX || y != lastY) {
					marker.m_gx.DrawLine(marker.m_penBorder, lastX, lastY, x, y);
				}
				return;
			}
			// In 3D, the lower x must sit in lastX/lastY so the four corners keep a consistent winding
			// order.
			if (lastX > x) {
				AxisFormatHelper.Swap(ref lastX, ref x);
				AxisFormatHelper.Swap(ref lastY, ref y);
			}
			// Corners 0 and 3 lie at the front z and corners 1 and 2 at the back z, giving a
			// ribbon of depth m_zWidth along the segment.
			p3D = new Point3D[4];
			p3D[3].z = p3D[0].z = marker.m_p3DMarker.z;
			p3D[2].z = p3D[1].z = marker.m_p3DMarker.z + marker.m_zWidth;
			p3D[3].x = p3D[2].x = x;
			p3D[3].y = p3D[2].y = y;
			p3D[1].x = p3D[0].x = lastX;
			p3D[1].y = p3D[0].y = lastY;
			marker.m_engine3D.Plane(marker.m_gx, p3D, 4, marker.m_brushFill, marker.m_bBorders ? marker.m_penMarker : null);
		}

		internal static void PaintPointMarker(PaintMarkBase marker, int lastX, int lastY, int x, int y, bool drawMarker) {
			Point p;
			Point3D p3D;
			if (marker.m_bDetecting) {
				return;
			}

			// Each later point paints the previous point's marker and label after the segment into
			// it, reselecting that point's highlight attributes first.
			if (marker.m_currentPoint != marker.m_firstPoint) {
				if (0 != (marker.m_flags & (PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker))
					&& marker.SelectPoint(marker.m_currentSeries, marker.m_previousPoint, false)) {
					marker.CreateGDIObjects(false);
				}
				if (!marker.m_hiddenLast && marker.m_clippedFlagsLast == Outside.None) {
					if (drawMarker && marker.m_nOriginalMarkerShape != MarkerShape.None) {
						marker.DrawMarker(lastX, lastY, marker.m_p3DMarker.z);
					}
					p3D.x = lastX;
					p3D.y = lastY;
					p3D.z = marker.m_p3DMarker.z;
					p = marker.m_engine3D.Project(ref p3D);
					marker.PaintCurrentPointLabel(p, true);
				}
			}

			// Only the last point paints its own marker and label, since no later call would reach
			// it.
			if (marker.m_currentPoint != marker.m_lastPoint) {
				return;
			}
			marker.m_attributesThis.markerShape = marker.m_nOriginalMarkerShape;
			if (marker.SelectPoint(marker.m_currentSeries, marker.m_currentPoint, false)) {
				marker.CreateGDIObjects(true);
			}
			if (marker.m_hidden || marker.m_clippedFlags != Outside.None) {
				return;
			}

			if (drawMarker && marker.m_attributesThis.markerShape != MarkerShape.None) {
				marker.DrawMarker(x, y, marker.m_p3DMarker.z);
			}

			p = marker.m_engine3D.Project(ref marker.m_p3DMarker);
			marker.PaintCurrentPointLabel(p, false);
		}

		public override string ToString() {
			if (m_sDesignDescription != null)
				return m_sDesignDescription;
			return "Line";
		}

		/// <summary>
		/// Pixel position of the last visible point, meaningful only while m_bHasLastPoint is set.
		/// </summary>
		private int m_nLastX;
		private int m_nLastY;
		private string m_sDesignDescription = null;

		private bool m_bHasLastPoint;
	}
}
