namespace DravoTec.WinForms.Galleries {
	using System;
	using System.Drawing;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Shows each series as a pyramid cut into horizontal slices, one a point, each as high as
	/// its share of the series total; the first point is at the apex. Several series stand side
	/// by side, one a cell.
	/// </summary>
	public sealed class Pyramid : IGalleryType {
		void IGalleryType.Reset() {
		}

		int IGalleryType.GetNumSeries(int gallery) {
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int gallery) {
			return GalleryProp.AcumSeries | GalleryProp.No3D | GalleryProp.NoCluster | GalleryProp.OneSeries;
		}

		object IGalleryType.GetAttr(int gallery, GalleryAttribute attribute, object value, PaintMarkBase paintMark) {
			return null;
		}

		/// <summary>
		/// Paints the whole series in one call, slice by slice, and then moves on to the next
		/// series.
		/// </summary>
		void IGalleryType.Paint(int gallery, PaintMarkBase p, out int nextSeries, out int nextPoint) {
			nextSeries = 1;
			nextPoint = 0;
			double total = p.m_dTotalSeries;
			if (total <= 0)
				return;
			int seriesCount = Math.Abs(p.m_lastSeries - p.m_firstSeries) + 1;
			int slot = Math.Abs(p.m_currentSeries - p.m_firstSeries);
			Rectangle r = p.m_rcChart;
			int width = r.Width / seriesCount;
			r = new Rectangle(r.X + slot * width, r.Y, width, r.Height);
			r.Inflate(-width / 10, -r.Height / 20);
			if (r.Width <= 0 || r.Height <= 0)
				return;
			int cx = r.X + r.Width / 2;
			IData data = p.m_scaleInfo.m_data;
			int count = data.Points;
			double acum = 0;
			for (int point = 0; point < count; point++) {
				p.m_currentPoint = point;
				p.BeginLoop();
				double value = Math.Abs(DataValues.ZeroIfHidden(data.Y[p.m_currentSeries, point]));
				if (value <= 0) {
					p.EndLoop(0, 0);
					continue;
				}
				int y1 = r.Y + (int)(r.Height * acum / total);
				acum += value;
				int y2 = r.Y + (int)(r.Height * acum / total);
				int half1 = (int)((long)(y1 - r.Y) * r.Width / (2 * r.Height));
				int half2 = (int)((long)(y2 - r.Y) * r.Width / (2 * r.Height));
				Point[] slice = { new Point(cx - half1, y1), new Point(cx + half1, y1), new Point(cx + half2, y2), new Point(cx - half2, y2) };
				p.SelectPoint(p.m_currentSeries, point, false);
				p.CreateGDIObjects(true);
				p.m_gx.FillPolygon(p.m_brushFill, slice);
				if (p.m_bBorders && p.m_penBorder != null)
					p.m_gx.DrawPolygon(p.m_penBorder, slice);
				if (!p.m_bDetecting)
					p.PaintCurrentPointLabel(new Point(cx, (y1 + y2) / 2), false);
				p.EndLoop(0, 0);
			}
			// The slices drew their own labels; the painter is not to add one for the last point.
			p.m_bPaint = false;
		}

		public override string ToString() {
			return "Pyramid";
		}
	}
}
