using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DravoTec.WinForms.Internal;
using System.ComponentModel.Design.Serialization;
namespace DravoTec.WinForms.Galleries
{
	/// <include file='galleries.xml' path='doc/members[@name="Surface"]/*' />
	[
	DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.2893.24841", typeof(CodeDomSerializer))
	]
	public sealed class Surface : IGalleryType, IRequiresAmbient, IPersistable, ILegendItemCollection
	{
		/// <summary>
		/// Set once through IRequiresAmbient; the legend members and the Colors fallback
		/// dereference it, and ShowInLegend and Repaint check for null.
		/// </summary>
		IAmbient m_ambient;
		/// <summary>
		/// One slot per series plus one, holding the screen X and value Y of the last point painted
		/// in that series; Y is -1 when that point was not painted.
		/// </summary>
		Point[] m_point3DPrevValue;
		/// <summary>
		/// Y that this series' slot held before the current point overwrote it, which is the value
		/// one point back in the same series.
		/// </summary>
		int m_prevValueY;
		ColorBlender m_colorBlender;
		/// <summary>
		/// Number of colour bands, set on the first paint call and reused for every cell and for
		/// the blender.
		/// </summary>
		int m_line3DCount;
		Pen m_penGridLines;
		string m_attrLegendName;
		/// <summary>
		/// A positive value is a step set by the user; a negative value is a step taken from the
		/// axis or computed, stored negated so it is not serialized or returned by Step; zero means
		/// not yet resolved.
		/// </summary>
		double m_step;
		bool m_showContourLines;
		bool m_showGridLines;

		/// <summary>
		/// Initializes a new instance of the Surface class.
		/// </summary>
		public Surface()
		{
		}

		/// <summary>
		/// This method is part of the IRequiresAmbient implementation and should not be called directly.
		/// </summary>
		/// <param name="A_0"></param>
		void IRequiresAmbient.SetAmbient(IAmbient A_0)
		{
			m_ambient = A_0;
		}
		/// <summary>
		/// This method is part of the IPersistable implementation and should not be called directly.
		/// </summary>
		/// <param name="writeMode"></param>
		/// <param name="persist"></param>
		void IPersistable.Serialize(bool writeMode, IPersistBase persist)
		{
			persist.Serialize("ShowContourLines", ref m_showContourLines, false);
			persist.Serialize("ShowGridLines", ref m_showGridLines, false);
			// Colors is written only when set, so an empty palette falls back to the blender.
			m_colors = (Color[])persist.Serialize("Colors", m_colors, null, ObjFlags.Array | ObjFlags.NoDefault);
		}

		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		void IGalleryType.Reset()
		{
			// Called after the last point of each paint pass, so the cloned pen lives only for one
			// pass.
			if (m_penGridLines != null)
			{
				m_penGridLines.Dispose();
				m_penGridLines = null;
			}
		}

		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		/// <param name="A_0"></param>
		/// <returns></returns>
		int IGalleryType.GetNumSeries(int A_0)
		{
			return 1;
		}
		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		/// <param name="A_0"></param>
		/// <returns></returns>
		GalleryProp IGalleryType.GetProperties(int A_0)
		{
			// Index 10 is the only one that omits No3D.
			if (A_0 == 10)
				return 
					GalleryProp.MustCluster
					| GalleryProp.NoDetect
					| GalleryProp.XY
					| GalleryProp.Centered
					| GalleryProp.Axis
					| GalleryProp.NoMulti
					| GalleryProp.NoClip
					| GalleryProp.ConnectedZAxis
					| GalleryProp.CustomLegend
					;

			return 
				GalleryProp.MustCluster
					| GalleryProp.NoDetect
					| GalleryProp.XY
					| GalleryProp.Centered
					| GalleryProp.Axis
					| GalleryProp.No3D
					| GalleryProp.NoMulti
					| GalleryProp.NoClip
					| GalleryProp.ConnectedZAxis
					| GalleryProp.CustomLegend
					;
		}

		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		/// <param name="A_0"></param>
		/// <param name="A_2"></param>
		/// <returns></returns>
		object IGalleryType.GetAttr(int A_0, GalleryAttribute A_1, object A_2, PaintMarkBase A_3)
		{
			switch (A_1)
			{
				case GalleryAttribute.DesignObject:
					return new SurfaceDesign();
				case GalleryAttribute.DesignString:
					{
						m_attrLegendName = A_2 as string;
						return null;
					}
				default:
					return null;
			}
		}

		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		/// <param name="A_0"></param>
		/// <param name="A_1"></param>
		/// <param name="A_2"></param>
		/// <param name="A_3"></param>
		void IGalleryType.Paint(int A_0, PaintMarkBase A_1, out int A_2, out int A_3)
		{
			if (A_1.m_bFirst)
			{
				// Reallocated only when the series count changes, so values from an earlier pass
				// can remain in the slots until overwritten.
				if (m_point3DPrevValue == null || m_point3DPrevValue.Length != A_1.m_scaleInfo.m_seriesCount + 1)
					m_point3DPrevValue = new Point[A_1.m_scaleInfo.m_seriesCount + 1];

				// Number of color bands
				double l_step = GetAxisCurrentStepAbs(A_1.m_axisY, A_1.m_minY, A_1.m_maxY);
				// Example: minY 0, maxY 95, step 10 gives ceil(9.5) = 10 bands, the last one
				// partly filled.
				m_line3DCount = (int)Math.Abs(Math.Ceiling((A_1.m_maxY - A_1.m_minY) / l_step));
			}

			// Present the colors. Only once at the beginning
			if (A_1.m_currentSeries == 0 && A_1.m_currentPoint == A_1.m_firstPoint)
			{
				// Blender and pen are rebuilt once per pass, before the first cell is rendered.
				GetColorBlender(A_1.m_attributesThis.color, A_1.m_attributesThis.alternateColor, m_line3DCount);

				if (m_showGridLines || m_showContourLines)
					m_penGridLines = (Pen)A_1.m_penBorder.Clone();
				else
					m_penGridLines = null;
			}

			// Retrieve the current point's 3d position
			int l_topX = A_1.m_p3DMarker.x;
			// -1 marks a point that is not painted, and Render skips any cell with such a corner.
			int l_topY = A_1.m_bPaint ? A_1.m_xyValue : -1;

			// A cell needs a neighbour in both the series and the point direction, so the first
			// series and the first point only record values.
			if (A_1.m_bPaint
				&& A_1.m_currentSeries != A_1.m_firstSeries
				&& A_1.m_currentPoint != A_1.m_firstPoint)
			{
				// Series may be walked in either direction, and the neighbour series is the one
				// already visited.
				int l_sign = (A_1.m_lastSeries < A_1.m_firstSeries) ? -1 : 1;
				Render(A_1, l_topX, m_point3DPrevValue[A_1.m_currentSeries].X, l_topY,
					m_point3DPrevValue[A_1.m_currentSeries].Y, m_prevValueY,
					m_point3DPrevValue[A_1.m_currentSeries - l_sign].Y);
			}

			// This is used for the next point, by remembering the previous values
			m_prevValueY = m_point3DPrevValue[A_1.m_currentSeries].Y;
			m_point3DPrevValue[A_1.m_currentSeries].X = l_topX;
			m_point3DPrevValue[A_1.m_currentSeries].Y = l_topY;
			A_2 = 1; A_3 = 0;

			// Last series and last point end the pass, so the grid pen is released here.
			if (A_1.m_currentSeries == A_1.m_lastSeries && A_1.m_currentPoint == A_1.m_lastPoint)
			{
				// We need to delete the pen
				((IGalleryType)this).Reset();
			}
		}

		private void Render(PaintMarkBase A_0, int A_1, int A_2, int A_3, int A_4, int A_5, int A_6)
		{
			// A corner without value leaves the cell empty
			if (A_3 == -1 || A_4 == -1 || A_5 == -1 || A_6 == -1)
				return;

			IEngine3D l_engine = A_0.m_engine3D;
			Point3D[] l_pointsXY = new Point3D[4];
			Point3D[] l_pointsXYPrev = new Point3D[8];

			int l_sign = (A_0.m_lastSeries < A_0.m_firstSeries) ? -1 : 1;
			int l_z = A_0.m_p3DMarker.z + BarLayout.GetSeriesDepth(A_0.m_zDist, A_0.m_currentSeries, A_0.m_scaleInfo.m_seriesCount);
			// Depth one series step back; the series count divides here, so it must not be zero.
			int l_zPrev = l_z - l_sign * (A_0.m_zDist + A_0.m_zDist / A_0.m_scaleInfo.m_seriesCount + 1);

			l_pointsXY[0].x = A_2;
			l_pointsXY[0].y = A_4;
			l_pointsXY[0].z = l_z;

			l_pointsXY[1].x = A_2;
			l_pointsXY[1].y = A_5;
			l_pointsXY[1].z = l_zPrev;

			l_pointsXY[2].x = A_1;
			l_pointsXY[2].y = A_6;
			l_pointsXY[2].z = l_zPrev;

			l_pointsXY[3].x = A_1;
			l_pointsXY[3].y = A_3;
			l_pointsXY[3].z = l_z;

			// When the opposite corners are both above or both below the others, the cell is split in two triangles
			bool l_bSplit =
				(l_pointsXY[0].y > l_pointsXY[1].y && l_pointsXY[0].y > l_pointsXY[3].y
					&& l_pointsXY[2].y > l_pointsXY[1].y && l_pointsXY[2].y > l_pointsXY[3].y)
				|| (l_pointsXY[0].y < l_pointsXY[1].y && l_pointsXY[0].y < l_pointsXY[3].y
					&& l_pointsXY[2].y < l_pointsXY[1].y && l_pointsXY[2].y < l_pointsXY[3].y);

			// The value axis for Y
			Axis l_axis = A_0.m_axisY;
			double l_min = A_0.m_minY, l_max = A_0.m_maxY;
			double l_step = GetAxisCurrentStepAbs(l_axis, l_min, l_max);
			int l_pixel = A_0.m_minYPix;
			double l_value = l_min;

			// Restarts the blender so every cell takes band colours in the same order.
			StartBlendingColors();

			// Print boxes
			for (int l_lineNo = 0; l_lineNo < m_line3DCount; l_lineNo++)
			{
				// Colours are pulled in band order; the blender yields the next colour on each
				// call, so one call per band is required.
				Color l_clrCurrent = GetSeriesColor(l_lineNo);
				Brush l_brush = new SolidBrush(l_clrCurrent);
				// With grid lines the shared cloned pen outlines every band; otherwise a per-band
				// pen matches the fill so no border shows.
				Pen l_penBorder = m_showGridLines ? m_penGridLines : new Pen(l_brush);
				Pen l_penLine = (m_showContourLines && !m_showGridLines) ? m_penGridLines : null;

				l_value = l_value + l_step;
				// The last band is clamped to the axis maximum instead of overshooting it.
				if (l_value > l_max)
					l_value = l_max;

				int l_prevPixel = l_pixel;
				l_pixel = l_axis.ValueToPixel(A_0.m_scaleInfo, l_value);
				// The band's lower edge starts one pixel past the previous upper edge so adjacent
				// bands do not overlap.
				l_prevPixel++;

				if (l_bSplit)
				{
					// The first triangle uses corners 0, 1, 2; slot 1 is restored here because the
					// second triangle below overwrites it.
					l_pointsXY[1].x = A_2;
					l_pointsXY[1].y = A_5;
					l_pointsXY[1].z = l_zPrev;
					int l_nPoints = MarkerRenderer.ClipPolygon(l_pointsXY, l_pointsXYPrev, l_pixel, l_prevPixel, 3);
					if (l_nPoints != 0)
					{
						l_engine.Polygon3D(A_0.m_gx, l_pointsXYPrev, l_nPoints, l_brush, l_penBorder);
						PaintPoints(A_0.m_gx, l_engine, l_pointsXYPrev, l_nPoints, l_prevPixel, l_penLine);
					}

					// The second triangle replaces corner 1 with corner 3, giving corners 0, 3, 2.
					l_pointsXY[1].x = A_1;
					l_pointsXY[1].y = A_3;
					l_pointsXY[1].z = l_z;
					l_nPoints = MarkerRenderer.ClipPolygon(l_pointsXY, l_pointsXYPrev, l_pixel, l_prevPixel, 3);
					if (l_nPoints != 0)
					{
						l_engine.Polygon3D(A_0.m_gx, l_pointsXYPrev, l_nPoints, l_brush, l_penBorder);
						PaintPoints(A_0.m_gx, l_engine, l_pointsXYPrev, l_nPoints, l_prevPixel, l_penLine);
					}
				}
				else
				{
					int l_nPoints = MarkerRenderer.ClipPolygon(l_pointsXY, l_pointsXYPrev, l_pixel, l_prevPixel, 4);
					if (l_nPoints != 0)
					{
						l_engine.Polygon3D(A_0.m_gx, l_pointsXYPrev, l_nPoints, l_brush, l_penBorder);
						PaintPoints(A_0.m_gx, l_engine, l_pointsXYPrev, l_nPoints, l_prevPixel, l_penLine);
					}
				}

				l_brush.Dispose();
				// The shared grid pen is not disposed here; Reset releases it.
				if (!m_showGridLines)
					l_penBorder.Dispose();
			}
		}
		/// <summary>
		/// Draws only the clipped edges lying on the band's lower boundary, which gives the contour
		/// line at that level.
		/// </summary>
		void PaintPoints(IGraphicsEx gx, IEngine3D engine3D, Point3D[] PP, int L, int start, Pen pen)
		{
			if (!m_showContourLines || m_showGridLines)
				return;

			// Loop
			for (int l_point=0; l_point < L; l_point++)
			{
				// Wraps to close the polygon, so the last-to-first edge is also tested.
				int l_nextPointIndex = (l_point + 1) % L;
				if (PP[l_nextPointIndex].y == PP[l_point].y && PP[l_point].y == start)
					engine3D.DrawLine(gx, pen, PP[l_nextPointIndex].x, PP[l_nextPointIndex].y, PP[l_nextPointIndex].z, PP[l_point].x, PP[l_point].y, PP[l_point].z);
			}
		}

		#region Colors Logic

		// These are the colors that are currently in the attribute
		Color[] m_colors;

		/// <summary>
		/// Indicates whether we should use the color blender to paint labels.
		/// </summary>
		bool UseColorBlender
		{
			// An empty palette counts the same as none, so the blender is used.
			get { return m_colors == null || m_colors.Length == 0; }
		}

		/// <summary>
		/// Creates the color blender
		/// </summary>
		/// <param name="A_0"></param>
		/// <param name="A_1"></param>
		/// <param name="A_2"></param>
		void GetColorBlender(Color A_0, Color A_1, int A_2)
		{
			if (A_1.IsEmpty)
				A_1 = BarLayout.GetColorShade(A_0, 0.0f);
			if (UseColorBlender)
			{
				this.m_colorBlender = new ColorBlender(A_0, A_1, A_2);
			}
		}
		/// <summary>
		/// Starts blending colors
		/// </summary>
		void StartBlendingColors()
		{
			if (UseColorBlender)
				this.m_colorBlender.StartBlending();
		}
		/// <summary>
		/// Gets the serie color.
		/// </summary>
		/// <param name="A_0"></param>
		/// <returns></returns>
		Color GetSeriesColor(int A_0)
		{
			Color l_color = Color.Empty;

			if (UseColorBlender)
			{
				return this.m_colorBlender.NextColor();
			}

			if (m_colors != null)
				l_color = l_color = m_colors[A_0 % m_colors.Length];
			if (l_color == Color.Empty)
				l_color = m_ambient.GetDefaultSeriesColor(A_0 % m_colors.Length);
			return l_color;
		}

		#endregion

		/// <summary>
		/// Computes the step to be used for steps by data fitting
		/// </summary>
		/// <param name="A_2"></param>
		/// <returns></returns>
		double GetAxisCurrentStepAbs(Axis A_0, double A_1, double A_2)
		{
			// An unresolved or code-derived step is recalculated on every call, so axis changes
			// are followed; only a user step is kept.
			if (this.m_step <= 0.0)
			{
				// negative to keep track that it has been set by code.
				this.m_step = -A_0.CurrentStep;
				// When the axis has no positive step, a tenth of the range is used; example: range
				// 0 to 50 gives a step of 5.
				if (this.m_step >= 0.0)
					this.m_step = -Math.Abs((A_2 - A_1) / 10);
			}
			return Math.Abs(m_step);
		}

		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.ShowInLegend
		{
			get
			{
				return m_ambient != null && m_ambient.GlobalAttributes.galleryType == this;
			}
		}

		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		/// <returns>Returns the number of visible items</returns>
		int ILegendItemCollection.CountVisible()
		{
			Axis l_axis = m_ambient.GlobalAttributes.axisY;
			double l_min, l_max;
			l_axis.GetRange(out l_min, out l_max, true);
			// Get the step
			double l_step = GetAxisCurrentStepAbs(l_axis, l_min, l_max);
			double l_delta = (l_axis.Max - l_axis.Min);
			// Uses the axis Min and Max instead of the data min and max, so the legend count can
			// differ from the painted band count.
			return (int)Math.Ceiling(l_delta / l_step);
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.HasKeyLegends { get { return false; } }
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.DrawLine(PaintMarkBase A_0)
		{
			return false;
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		void ILegendItemCollection.BeforeLoop(PaintMarkBase A_0, bool A_1, bool A_2, ref bool A_3)
		{
			int l_seriesCount = ((ILegendItemCollection)this).CountVisible();
			A_3 = true;
			// Items run from the top band down by default, and upward when the flag is set.
			A_0.m_firstSeries = l_seriesCount-1;
			A_0.m_lastSeries = 0;

			if (A_1)
				BarLayout.SwapMinMax(ref A_0.m_firstSeries, ref A_0.m_lastSeries);
			A_0.m_seriesSign = A_1 ? 1 : -1;
			// Starts one step before the first item because NextItem advances before it reads.
			A_0.m_currentSeries = A_0.m_firstSeries - A_0.m_seriesSign;
			A_0.SelectSeries(0);

			if (A_1)
			{
				// Present the colors
				GetColorBlender(A_0.m_attributesThis.color, A_0.m_attributesThis.alternateColor, l_seriesCount);
			}
			else
			{
				// Present the colors
				GetColorBlender(A_0.m_attributesThis.alternateColor, A_0.m_attributesThis.color, l_seriesCount);
			}
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		void ILegendItemCollection.AfterLoop(PaintMarkBase A_0)
		{
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.NextItem(PaintMarkBase A_0, bool A_1, out string A_2, out string A_3, out ILegendBoxItem A_4, out int A_5)
		{
			A_2 = A_3 = null;
			A_4 = null;
			A_5 = -1;

			// The current series already equals the last one after it has been emitted, so this
			// ends the loop.
			if (A_0.m_currentSeries == A_0.m_lastSeries)
				return false;

			// next series
			A_0.m_currentSeries = A_0.m_currentSeries + A_0.m_seriesSign;
			A_5 = A_0.m_currentSeries;
			Axis l_axis = A_0.m_axisY;
			double l_step = GetAxisCurrentStepAbs(l_axis, A_0.m_minY, A_0.m_maxY);
			ValueFormat l_label_format = l_axis.GetActiveFormat();
			System.Text.StringBuilder l_sb = new System.Text.StringBuilder();
			int l_maxWidthMin = Math.Max(
				l_label_format.FormatNumber(l_axis.Max).Length,
				l_label_format.FormatNumber(l_axis.Min).Length);
			// Example: axis Min 0, step 10, item 2 gives the label "20 - 30".
			double l_min = l_axis.Min + l_step * A_0.m_currentSeries;
			string l_minLabel = l_label_format.FormatNumber(l_min);
			// Both ends are padded to the widest of the Min and Max labels so the legend entries
			// line up.
			l_minLabel = l_minLabel.PadLeft(l_maxWidthMin, ' ');
			l_sb.Append(l_minLabel);
			l_sb.Append(" - ");
			l_min = l_axis.Min + l_step * (A_0.m_currentSeries+1);
			string l_maxLabel = l_label_format.FormatNumber(l_min);
			l_maxLabel = l_maxLabel.PadLeft(l_maxWidthMin, ' ');
			l_sb.Append(l_maxLabel);
			A_3 = l_sb.ToString();
			A_0.m_attributesThis.markerShape = MarkerShape.None;
			A_0.m_attributesThis.color = GetSeriesColor(A_0.m_currentSeries);
			A_0.CreateGDIObjects(true);

			return true;
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		Size ILegendItemCollection.GetTextExtent(IGraphicsEx A_0, Font A_1, out bool A_2, out Size A_3)
		{
			A_3 = Size.Empty;

			Axis l_axis = m_ambient.GlobalAttributes.axisY;
			ValueFormat l_label_format = l_axis.GetActiveFormat();
			int l_maxWidthMin = Math.Max(
				l_label_format.FormatNumber(l_axis.Max).Length,
				l_label_format.FormatNumber(l_axis.Min).Length);
			// Measures a string of nines twice the widest label plus the separator, to size every
			// entry the same.
			string l_nineString = string.Empty.PadLeft(l_maxWidthMin * 2, '9');
			l_nineString += " - ";
			A_2 = true;
			return A_0.MeasureString(l_nineString, A_1).ToSize();
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.GetHighlightArgs(Chart A_0, int A_1, Internal.Highlight.HighlightEventArgs A_2)
		{
			return false;
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		ILabelCollection ILegendItemCollection.Labels { get { return null; } }
		/// <summary>
		/// Repaints with the specified flags. Attribute method.
		/// </summary>
		void Repaint() { Repaint(RepaintFlags.ModifiesFunctions); }
		/// <summary>
		/// Repaints with the specified flags.
		/// </summary>
		/// <param name="A_0"></param>
		void Repaint(RepaintFlags A_0)
		{
			if (m_ambient != null) m_ambient.Repaint(A_0 | RepaintFlags.RepaintEvenIfNotVisible);
		}
		/// <summary>
		/// Gets a string representation of this object.
		/// </summary>
		/// <returns>A string that represents this object.</returns>
		public override string ToString()
		{
			if (m_attrLegendName != null) return m_attrLegendName;
			return "Surface";
		}
		/// <summary>
		/// Set if lines should be printed between boxes
		/// </summary>
		[EldevexDescription("Surface.ShowContourLines")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool ShowContourLines
		{
			get
			{
				return m_showContourLines;
			}
			set
			{
				m_showContourLines = value;
				Repaint();
			}
		}
		/// <summary>
		/// Specifies whether the grid lines should be displayed.
		/// </summary>
		[EldevexDescription("Surface.ShowGridLines")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool ShowGridLines
		{
			get
			{
				return m_showGridLines;
			}
			set
			{
				m_showGridLines = value;
				Repaint();
			}
		}
		/// <summary>
		/// Determines the colors to use when displaying the data.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		public Color[] Colors
		{
			get { return m_colors; }
			set
			{
				if (value == null) m_colors = null;
				else
				{
					m_colors = new Color[value.Length];
					value.CopyTo(m_colors, 0);
				}
				Repaint(RepaintFlags.UpdateAttributes | RepaintFlags.Dirty_Colors);
			}
		}
		/// <summary>
		/// Gets or sets the Step value.
		/// </summary>
		[NotifyParentProperty(true)]
		[EldevexDescription("Surface.Step")]
		public double Step
		{
			// A negative step is internal, so the getter reports 0.
			get { if (m_step < 0.0) return 0.0; return m_step; }
			set
			{
				m_step = value;
				Repaint(RepaintFlags.UpdateAttributes | RepaintFlags.Dirty_Colors);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the Step value should be serialized at design-time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStep()
		{
			// Only a user-set positive step is persisted.
			return m_step > 0.0;
		}
	}
}
