/*
 * Draws the chart's background pieces (back walls and floor, margins, Z-axis series labels, the
 * real-time loop marker, a watermark with version and serial text) and supports hit testing and
 * fill brushes for series marks. Drawing goes through the shared graphics `m_gx`, the 3D engine
 * and the scale info, so those must be set up first. Hit testing uses a one-pixel detect bitmap:
 * `ResetDetect` writes white, `HitTest` draws with black pens and brushes, and `DetectCheck`
 * reports a hit when that pixel is no longer white.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	sealed internal partial class SeriesMarkPainter : DravoTec.WinForms.Internal.PaintMarkBase {
		/// <summary>
		/// The back wall `p3` sits at depth `m_zWall` between `xStart` and `xEnd`, and its top and
		/// bottom change for each pane rectangle. The floor `p3A` lies at the chart bottom and runs
		/// from depth 0 to `m_zMax`.
		/// </summary>
		private void DrawBackWalls(Brush brush, int xStart, int xEnd) {
			Point3D[] p3 = new Point3D[4], p3A = new Point3D[4];
			p3[0].z = p3[1].z = p3[2].z = p3[3].z = m_scaleInfo.m_zWall;
			p3A[0].y = p3A[1].y = p3A[2].y = p3A[3].y = m_rcChart.Bottom;
			p3A[0].z = p3A[1].z = 0;
			p3A[2].z = p3A[3].z = m_scaleInfo.m_zMax;
			p3A[0].x = p3A[3].x = p3[0].x = p3[3].x = xStart;
			p3A[1].x = p3A[2].x = p3[1].x = p3[2].x = xEnd;

			using (Pen pen = new Pen(brush)) {
				// Horizontal charts pass no pane collection to the enumerator.
				PaneCollection panes = m_scaleInfo.m_bHorizontal ? null : chart.Panes;
				foreach (Rectangle rcInt in new PaneEnumerator(panes, m_scaleInfo)) {
					// The wall is inset one pixel at the top and bottom of each pane.
					p3[0].y = p3[1].y = rcInt.Top + 1;
					p3[2].y = p3[3].y = rcInt.Bottom - 1;
					m_engine3D.Polygon3D(m_gx, p3, 4, brush, pen);
				}
			}

			if (IsFlag(AttributesFlags.Show3D) && m_scaleInfo.HasFloor) {
				m_engine3D.Plane(m_gx, p3A, 4, brush, null);
			}
		}

		public override int GetReqSeries(int pane) {
			return chart.GetSeriesAttributes(pane).RequiredSeries;
		}

		public void DrawCenteredText(Font font, string message) {
			// A 10-pixel margin on every side keeps the wrapped text away from the control edges.
			Rectangle rect = (Rectangle)m_scaleInfo.m_rcControl;
			rect.Inflate(-10, -10);
			DrawText t = new DrawText(
				ResolveElementColor(ElementColor.AxisX, m_attributesThis.pointLabels.textColor),
				StringAlignment.Center, StringAlignment.Center,
				DrawTextStyles.WordBreak);
			t.DrawString(m_gx, font, message, ref rect);
			t.Dispose();
		}

		public override Color InsideColor {
			get {
				// Monochrome charts always return white, whatever the ambient colors are.
				if (!IsStyle(ChartStyles.Monochrome))
					return m_ambient.GetElementColor(ElementColor.Transparency);
				return Color.White;
			}
		}

		public override Color BackColor {
			get {
				if (!IsStyle(ChartStyles.Monochrome))
					return m_ambient.GetElementColor(ElementColor.InsideColor);
				return Color.White;
			}
		}

		public void PaintBarWithAdornment(PaintBar paintBar, IAdornment adornments,
			 bool bRedraw, Point ptOffset) {
			bool bFill;
			// Only the margins are filled when redrawing an axis chart with no adornment, not in
			// chart-only style, and with a non-empty chart area.
			if (bRedraw
				&& !IsStyle(ChartStyles.OnlyChart)
				&& (m_dwTypeProp & GalleryProp.Axis) != 0
				&& !m_scaleInfo.m_rcChart.IsEmpty())
				bFill = (adornments == null);
			else
				bFill = false;

			Color backColor = BackColor;

			if (backColor != Color.Transparent) {
				Rectangle rc = (Rectangle)m_scaleInfo.m_rcControl;
				Color insideColor = InsideColor;

				// Margin-only filling also needs a flat view and an opaque inside color that
				// differs from the back color. Otherwise the whole control rectangle is painted
				// through `PrintBack`.
				if (bFill
					&& !IsFlag(AttributesFlags.Show3D)
					&& insideColor.A == 255
					&& backColor != insideColor) {
					// Paint only the margins around the chart area
					Brush brushBack = new SolidBrush(backColor);

					// Bands are filled top, bottom, right, then left. With a control top of 0 and
					// a chart top of 50, the top band is 51 pixels high, so it overlaps the chart
					// edge by one pixel. The side bands use the full control height.
					rc.Height = m_scaleInfo.m_rcChart.top - m_scaleInfo.m_rcControl.top + 1;
					m_gx.FillRectangle(brushBack, rc);

					rc.Y = m_scaleInfo.m_rcChart.bottom;
					rc.Height = m_scaleInfo.m_rcControl.bottom - m_scaleInfo.m_rcChart.bottom;
					m_gx.FillRectangle(brushBack, rc);

					rc.Y = m_scaleInfo.m_rcControl.top;
					rc.Height = m_scaleInfo.m_rcControl.bottom - m_scaleInfo.m_rcControl.top;

					rc.X = m_scaleInfo.m_rcChart.right;
					rc.Width = m_scaleInfo.m_rcControl.right - m_scaleInfo.m_rcChart.right;
					m_gx.FillRectangle(brushBack, rc);

					rc.X = m_scaleInfo.m_rcControl.left;
					rc.Width = m_scaleInfo.m_rcChart.left - m_scaleInfo.m_rcControl.left + 1;
					m_gx.FillRectangle(brushBack, rc);

					brushBack.Dispose();
				}
				else {
					PaintInfo ppt = new PaintInfo();
					ppt.gx = m_gx;
					ppt.adornmentInfo.ptOffset = ptOffset;
					ppt.adornmentInfo.host = chart;
					ppt.paintBar = paintBar;
					AxisFormatHelper.PrintBack(ref ppt, ref rc, adornments, backColor);
				}
			}

			// The 3D engine erases with the back color even when that color is transparent.
			m_engine3D.EraseBkgnd(m_gx, BackColor);
		}

		private bool LegendVisible {
			get {
				if (chart.ShouldSerializeLegendBox())
					return chart.LegendBox.Visible;
				return false;
			}
		}

		internal ILabelCollection GetZAxisLabels() {
			ILabelCollection labels = null;

			// Z labels are returned only for a clustered chart with more than one depth slot, with
			// Z labels not hidden, with no visible legend, and with a non-empty series collection.
			if (!IsFlag(AttributesFlags.Cluster))
				return null;

			if (m_scaleInfo.m_nDepth <= 1)
				return null;
			if (IsStyle(ChartStyles.HideZLabels))
				return null;
			if (LegendVisible)
				return null;

			if (chart.HasSeries())
				labels = chart.Series;

			if (labels == null)
				return null;

			if (labels.Count == 0)
				return null;

			return labels;
		}

		private void DrawZAxisLabels() {
			ILabelCollection cLabel = GetZAxisLabels();
			if (cLabel == null)
				return;

			// Labels are placed one wall width outside the chart, on the right when `X3DSign` is
			// negative and otherwise on the left.
			int delta = m_scaleInfo.LogicalToPhysical(m_scaleInfo.m_wallWidth);

			Point3D p3;
			p3.x = (m_scaleInfo.X3DSign < 0 ? m_scaleInfo.m_rcChart.right + delta : m_scaleInfo.m_rcChart.left - delta);
			p3.y = m_scaleInfo.m_rcChart.bottom;
			p3.z = 0;

			bool connectedZAxis = (0 != (m_dwTypeProp & GalleryProp.ConnectedZAxis));
			// Each series gets an equal depth slot. With `m_zMax` 300 and a depth of 3, `nSepZ` is
			// 100, and unconnected labels sit at z 50, 150 and 250.
			int nSepZ = m_scaleInfo.m_zMax / m_scaleInfo.m_nDepth;

			StringFormat sf = new StringFormat();
			sf.Alignment = m_rotatedView && m_scaleInfo.ZSign == m_scaleInfo.X3DSign
				? StringAlignment.Far
				: StringAlignment.Near;
			sf.LineAlignment =
				connectedZAxis && m_engine3D.AngleX == 90
				? StringAlignment.Center
				: StringAlignment.Near;

			Font FontX = m_axisX.Font;
			Brush brushFont = new SolidBrush(ResolveElementColor(ElementColor.AxisZ, Color.Empty));

			int nNum = m_scaleInfo.m_data.Series;

			for (int i = 0; i < nNum; ++i) {
				// Hidden series are skipped, but `i` still advances, so each visible label keeps
				// its own slot and text.
				if (chart.GetSeriesAttributes(i).Visible) {
					string szTitle = cLabel[i];

					if (connectedZAxis)
						p3.z = nSepZ * i + AxisFormatHelper.GetClusterOffset(nSepZ, i, nNum);
					else
						p3.z = nSepZ * i + (nSepZ / 2);

					Point p = m_engine3D.Project(ref p3);
					m_gx.DrawString(szTitle, FontX, brushFont, p.X, p.Y, sf);
				}
			}

			brushFont.Dispose();
			sf.Dispose();
		}

		private void DrawRealTimeMarkers() {
			if (m_scaleInfo.IsPrinting)
				return;
			if (chart.RealTime.Mode != RealTimeMode.Loop)
				return;

			int point;
			// A head position of 0 means the marker belongs after the last point. A head of 5
			// gives point 4, while a head of 0 with 100 points gives 99.
			if (m_scaleInfo.m_data.RealTimeHeadPosition != 0)
				point = m_scaleInfo.m_data.RealTimeHeadPosition - 1;
			else
				point = m_scaleInfo.m_pointCount - 1;

			// The marker is drawn only when the point falls in the visible window from
			// `m_nScrollPos` to `m_nScrollPos + m_nNumMark - 1`.
			if (point < m_scaleInfo.m_nScrollPos)
				return;
			if ((point - m_scaleInfo.m_nScrollPos) >= m_scaleInfo.m_nNumMark)
				return;

			m_currentPoint = point;
			m_currentSeries = 0;
			m_xyIndex = GetMarkerPos(m_currentSeries, m_currentPoint, out m_dXValue);

			// For galleries that are not centered, the marker moves half a point spacing toward
			// the next point.
			if ((m_scaleInfo.m_dwTypeProp & GalleryProp.Centered) == 0)
				m_xyIndex += m_scaleInfo.m_xSign * m_scaleInfo.m_xyDist / 2;

			Pen pen = CreatePen(chart.RealTime.LoopMarker, ElementColor.BkElement);

			if (m_scaleInfo.m_bHorizontal)
				DrawBaseLines(pen, m_xyIndex, false);
			else
				DrawWallLines(pen, m_xyIndex, false);

			pen.Dispose();
		}

	    public static void DrawWatermark( IGraphicsEx gr, Chart chart, float alpha )
	    {
            // The image is cached in a static field. If loading returns null, the field stays null
            // and loading is tried again on the next call.
            if( s_watermarkImage == null )
                s_watermarkImage = (Image)Chart.LoadImage("Watermark.png", true);
            
            Image image = s_watermarkImage;
            
            if( image == null )
                return;

            IAmbient a = chart;
            ScaleInfoBase si = a.ScaleInfo;

            Rectangle r = (Rectangle)si.m_rcChart;
            AxisFormatHelper.DrawImage(gr, ref r, image, AxisFormatHelper.FillStyle.Center, chart.PlotAreaColor, alpha);

            // Version info.
            Version v = AxisFormatHelper.GetChartVersion();
            string s = string.Format(a.Culture, "DravoTec {0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);
            v = Environment.Version;
            string t = string.Format(a.Culture, "Framework {0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);
            r = (Rectangle)si.m_rcControl;
            // Text alpha follows the image alpha: 0.5 gives 127. Version text is drawn at the
            // bottom-right of the control and the serial text at the top-right.
            DrawText text = new DrawText( AxisFormatHelper.ColorFromArgb( (int)(alpha * 255f), 0, 0, 0 ), StringAlignment.Far, StringAlignment.Far);
            text.DrawString(gr, a.AmbientFont, t+" - "+s, ref r);
            text.Dispose();

            // Serial info.
            s = a.GetStringFromTable("Serial");
            // The table string is a format string that receives the serial number.
            s = string.Format(a.Culture, s, chart.License.GetSerialNumber());
            text = new DrawText( AxisFormatHelper.ColorFromArgb( (int)(alpha * 255f), 0, 0, 0 ), StringAlignment.Far, StringAlignment.Near);
            text.DrawString(gr, a.AmbientFont, s, ref r);
            text.Dispose();
	    }	    

		public override bool DetectCheck() {
			// Only RGB is compared, so a white pixel of any alpha counts as no hit.
			Color bitmapColor = m_bitmapDetect.GetPixel(0, 0);
			if (bitmapColor.R == 255
				&& bitmapColor.G == 255
				&& bitmapColor.B == 255)
				return false;

			return true;
		}

		public override void ResetDetect() {
			m_bitmapDetect.SetPixel(0, 0, Color.White);
		}

		private Brush CreatePatternBrush(Color cInside, Color cOutside) {
			// The fill source is chosen in this order: the series image, then an explicit pattern,
			// then a hatch derived from the series index.
			if (m_attributesThis.image != null)
				return new TextureBrush(m_attributesThis.image);
			else if ((int)m_attributesThis.pattern >= 0) {
				// The modulo keeps the index within the 53 `HatchStyle` values, so 60 maps to 7.
				HatchStyle hsType = (HatchStyle)(((int)m_attributesThis.pattern)% 53);
				return new HatchBrush(hsType, cInside, cOutside);
			}
			else {
				HatchStyle hsType = (HatchStyle)(m_currentSeries% 53);
				return new HatchBrush(hsType, cInside, cOutside);
			}
		}

		private Brush CreateGradientBrush(Color cInside, Color cOutside, Rectangle rc, bool bInside) {
			if (bInside) {
				// The rectangle grows by one pixel each way so that the gradient fully covers the
				// bar edges.
				rc.Inflate(1, 1);

				if (IsFlag(AttributesFlags.Show3D) && !m_rotatedView) {
					// assuming 30 deg. view angles
					Point3D p3;
					p3.x = 0;
					p3.y = 0;
					// The rectangle is moved by the projected offset of this cluster's depth, and
					// then it grows toward the top-right by about 0.35 of the depth width. With
					// `m_zWidth` 20, `one` is 7: the rectangle gets 7 pixels wider and taller and
					// moves up 7.
					p3.z = m_nCluster * m_zDist;

					Point pX0 = m_engine3D.Project(ref p3);
					rc.Offset(pX0.X, pX0.Y);

					int one = (int)(m_zWidth * 0.35355);
					rc.Width += one;
					rc.Y -= one;
					rc.Height += one;
				}
			}

			// The gradient's second color is always the series' alternate color.
			cOutside = m_attributesThis.alternateColor;

			return new LinearGradientBrush(
				rc, cInside, cOutside,
				m_scaleInfo.m_bHorizontal? LinearGradientMode.Horizontal: LinearGradientMode.Vertical);
		}

		public IUIObject HitTest(int X, int Y, out HitType type) {
			type = HitType.Other;
			if (!IsDetectEnabled())
				return null;

			Rectangle rcChart = new Rectangle(m_scaleInfo.m_rcChart.left, m_scaleInfo.m_rcChart.top, m_scaleInfo.m_rcChart.Width, m_scaleInfo.m_rcChart.Height);
			// The hit area grows by the depth offset to the right and upward. A 100×50 chart at
			// top 20 with `m_zDesp` 10 becomes 110×60 starting at y 10.
			rcChart.Width += m_scaleInfo.m_zDesp;
			rcChart.Height += m_scaleInfo.m_zDesp;
			rcChart.Y -= m_scaleInfo.m_zDesp;
			bool res = rcChart.Contains(X, Y);

			CreateDetectGraphics(X, Y);

			if (res && (m_scaleInfo.m_dwTypeProp & GalleryProp.Axis) != 0)
				type = HitType.Between;

			IUIObject hitObj = null;
			if (PrepareDetect(true)) {
				// All detect drawing is black, and the border pen is at least 3 pixels wide, which
				// makes thin borders easier to hit.
				m_penBorder = AxisFormatHelper.CreatePen(Color.Black, Math.Max(3, (int)attributes.border.width));
				m_brushFill = Brushes.Black;
				m_penMarker = Pens.Black;
				m_penMarkerLeft = Pens.Black;

				if (0 != (m_dwTypeProp & GalleryProp.Axis))
					hitObj = HitTestMarker(res, X, Y);
				else
					hitObj = FindHitObject(res, X, Y);

				// Only `m_penBorder` is disposed, because the other pens and brushes come from the
				// shared `Pens` and `Brushes` classes.
				m_penBorder.Dispose();
			}

			// Internal drawing objects are cleared whether or not detection was prepared.
			NullInternalObjects();

			return hitObj;
		}
	}
}
