/*
 * Paints axis grid lines and solid axis bands, drawing flat in 2D or through the 3D engine when
 * Show3D is set, and derives the accumulation flags from the gallery properties. DrawAxisGrids
 * picks the axes for the current back or front pass and calls DrawGridLine, which maps a value to
 * a pixel, rejects positions outside the chart rectangle and sends the rest to DrawWallLines or
 * DrawBaseLines. FillAxisBar clamps a value range to the axis and fills it with DrawBackWalls or
 * DrawWall3D. Drawing repeats per pane via PaneEnumerator, given chart.Panes or null depending on
 * m_bHorizontal.
 */
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {
	internal sealed partial class SeriesMarkPainter : PaintMarkBase {
		/// <summary>
		/// Caches the gallery bits and rebuilds m_nAccumulate from scratch. Connected markers need
		/// the Connected bit as well as Marker. Stacked100 on either this series' attributes or the
		/// shared attributes adds PerValue and ReplacePercentage, and a normally stacked cone or
		/// pyramid adds PerValue.
		/// </summary>
		private void ApplyGalleryProp(GalleryProp prop) {
			m_dwTypeProp = prop;
			m_bConnected = (m_dwTypeProp & GalleryProp.Connected) != 0;
			m_bConnectedMarkers = (m_bConnected ? (m_dwTypeProp & GalleryProp.Marker) != 0 : false);
			m_nAccumulate = (m_dwTypeProp & (GalleryProp.Stacked | GalleryProp.Percentage)) != 0 ? ACCUMFLAG.Accumulate : ACCUMFLAG.None;
			if ((m_attributesThis != null && m_attributesThis.stacked == Stacked.Stacked100) || attributes.stacked == Stacked.Stacked100)
				m_nAccumulate |= ACCUMFLAG.PerValue | ACCUMFLAG.ReplacePercentage;
			if ((m_dwTypeProp & GalleryProp.AcumSeries) != 0)
				m_nAccumulate |= ACCUMFLAG.Accumulate | ACCUMFLAG.PerSeries;
			if (m_attributesThis != null && m_attributesThis.stacked == Stacked.Normal && (m_attributesThis.barShape == BarShape.Cone || m_attributesThis.barShape == BarShape.Pyramid))
				m_nAccumulate |= ACCUMFLAG.PerValue;
			if (m_modeHighlight != Internal.Highlight.HighlightModes.None)
				highlightInfo.ConnectedMarkers = m_bConnectedMarkers;
		}

		private void DrawAxisGrids(bool all, bool back) {
			// An axis grid is drawn when all is set, or when this pass matches its placement,
			// since a clear GridFront means the back pass; for example GridFront set and back
			// false draws it.
			if (all || back == ((m_axisY.Style & AxisStyles.GridFront) == 0))
				if (m_axisY.IsGridVisible())
					DrawGridLine(back, 0, m_axisY, m_scaleInfo.m_bHorizontal, m_axisX.Line, true, HighlightState.Always);
			// The X grid also needs m_bUseXData.
			if (m_scaleInfo.m_bUseXData && (all || back == ((m_axisX.Style & AxisStyles.GridFront) == 0)) && m_axisX.IsGridVisible())
				DrawGridLine(back, 0, m_axisX, !m_scaleInfo.m_bHorizontal, m_axisY.Line, true, HighlightState.Always);
		}	

		/// <summary> 
		///    Returns the position or -1 if it is not visible.
		/// </summary>
		public int DrawGridLine(bool back, double value, Axis axis, bool horizontalAxis, Line line, bool draw, HighlightState state) {
			Pen l_pen = CreatePenWithDimming(line, state);
			// The bounds are inclusive, so a pixel on the chart edge is still drawn; -1 reports
			// off-chart, and draw false lets a caller get the position without painting.
			int l_nPos = axis.ValueToPixel(value);
			if (horizontalAxis) {
				if (l_nPos < m_scaleInfo.m_rcChart.left || l_nPos > m_scaleInfo.m_rcChart.right)
					l_nPos = -1;
				else if (draw)
					DrawWallLines(l_pen, l_nPos, back);
			} else {
				if (l_nPos < m_scaleInfo.m_rcChart.top || l_nPos > m_scaleInfo.m_rcChart.bottom)
					l_nPos = -1;
				else if (draw)
					DrawBaseLines(l_pen, l_nPos, back);
			}
			l_pen.Dispose();
			return l_nPos;
		}

		/// <summary>
		///    Paints a horizontal line in position pos.
		/// </summary>
		public void DrawBaseLines(Pen pen, int pos, bool back) {
			// The sign of X3DSign flips which side the depth edge goes on; when it is negative
			// the back line uses the left edge.
			bool l_bRightSide = m_scaleInfo.X3DSign >= 0 ? back : !back;
			foreach (Rectangle l_rcSurrounding in new PaneEnumerator(m_scaleInfo.m_bHorizontal ? chart.Panes : null, m_scaleInfo))
				if (!IsFlag(AttributesFlags.Show3D))
					m_gx.DrawLine(pen, l_rcSurrounding.Left, pos, l_rcSurrounding.Right, pos);
				else {
					// Back lines sit at the wall depth; front lines use 0, or m_zMax when the wall
					// is already at 0, so they land on the opposite face.
					int l_z = back ? m_scaleInfo.m_zWall : (m_scaleInfo.m_zWall != 0 ? 0 : m_scaleInfo.m_zMax);
					m_engine3D.DrawLine(m_gx, pen, l_rcSurrounding.Left, pos, l_z, l_rcSurrounding.Right - 1, pos, l_z);
					int l_x = l_bRightSide ? l_rcSurrounding.Right - 1 : l_rcSurrounding.Left;
					// Depth edge from z 0 to m_zMax on the side chosen above.
					m_engine3D.DrawLine(m_gx, pen, l_x, pos, 0, l_x, pos, m_scaleInfo.m_zMax);
				}
		}

		/// <summary>
		///    Paints a vertical line in position pos.
		/// </summary>
		public void DrawWallLines(Pen pen, int pos, bool back) {
			foreach (Rectangle l_rcSurrounding in new PaneEnumerator(m_scaleInfo.m_bHorizontal ? null : chart.Panes, m_scaleInfo))
				if (!IsFlag(AttributesFlags.Show3D))
					m_gx.DrawLine(pen, pos, l_rcSurrounding.Top, pos, l_rcSurrounding.Bottom);
				else {
					int l_z = back ? m_scaleInfo.m_zWall : (m_scaleInfo.m_zWall != 0 ? 0 : m_scaleInfo.m_zMax);
					m_engine3D.DrawLine(m_gx, pen, pos, l_rcSurrounding.Bottom, l_z, pos, l_rcSurrounding.Top, l_z);
					// With a floor the back depth edge runs along the bottom, otherwise along the
					// top, and the front edge takes the other side.
					int l_y = (m_scaleInfo.HasFloor ? back : !back) ? l_rcSurrounding.Bottom : l_rcSurrounding.Top;
					m_engine3D.DrawLine(m_gx, pen, pos, l_y, 0, pos, l_y, m_scaleInfo.m_zMax);
				}
		}

		/// <summary>
		///    Paints a solid area.
		/// </summary>
		public void FillAxisBar(Brush brush, Color color, double from, double to, Axis axis) {
			double l_min, l_max;
			axis.GetRange(out l_min, out l_max, true);
			// Clamping both ends to the axis range means a band wholly beyond the range collapses
			// to one value and is skipped by the check below.
			from = AxisFormatHelper.ClampValue(from, l_min, l_max);
			to = AxisFormatHelper.ClampValue(to, l_min, l_max);
			if (from != to) {
				m_engine3D.SelectColor(m_gx, brush, color, BorderEffect.None);
				// The to value gives the first pixel and from gives the second, one pixel short.
				int l_nFirst = axis.ValueToPixel(to), l_nSecond = axis.ValueToPixel(from) - 1;
				if (axis.IsHorizontal(m_scaleInfo))
					DrawBackWalls(brush, l_nFirst, l_nSecond);
				else
					DrawWall3D(brush, l_nFirst, l_nSecond);
			}
		}

		/// <summary>
		///    Fills a horizontal rectangle.
		/// </summary>
		private void DrawWall3D(Brush brush, int y1, int y2) {
			Point3D[] l_pt3dRec = new Point3D[4], l_pt3dWalls = new Point3D[4];
			// The band rectangle lies at the wall depth; the side wall quad sits at m_xWall and
			// spans z 0 to m_zMax between y1 and y2.
			l_pt3dRec[0].z = l_pt3dRec[1].z = l_pt3dRec[2].z = l_pt3dRec[3].z = m_scaleInfo.m_zWall;
			l_pt3dWalls[0].x = l_pt3dWalls[1].x = l_pt3dWalls[2].x = l_pt3dWalls[3].x = m_scaleInfo.m_xWall;
			l_pt3dWalls[1].z = l_pt3dWalls[2].z = 0;
			l_pt3dWalls[0].z = l_pt3dWalls[3].z = m_scaleInfo.m_zMax;
			l_pt3dWalls[0].y = l_pt3dWalls[1].y = l_pt3dRec[0].y = l_pt3dRec[1].y = y1;
			l_pt3dWalls[2].y = l_pt3dWalls[3].y = l_pt3dRec[2].y = l_pt3dRec[3].y = y2;
			Pen l_pen = new Pen(brush);
			try {
				foreach (Rectangle l_rcSurrounding in new PaneEnumerator(m_scaleInfo.m_bHorizontal ? chart.Panes : null, m_scaleInfo)) {
					// Inset one pixel from each pane edge.
					l_pt3dRec[0].x = l_pt3dRec[3].x = l_rcSurrounding.Left + 1;
					l_pt3dRec[1].x = l_pt3dRec[2].x = l_rcSurrounding.Right - 1;
					m_engine3D.Polygon3D(m_gx, l_pt3dRec, 4, brush, l_pen);
				}
			} 
			finally {
				l_pen.Dispose();
			}
			// The rectangles are drawn in 2D and 3D alike; the side wall plane only in 3D.
			if (IsFlag(AttributesFlags.Show3D))
				m_engine3D.Plane(m_gx, l_pt3dWalls, 4, brush, null);
		}
	}
}
