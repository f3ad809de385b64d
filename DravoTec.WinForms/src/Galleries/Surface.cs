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
		/// <param name="ambient"></param>
		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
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
		/// <param name="index"></param>
		/// <returns></returns>
		int IGalleryType.GetNumSeries(int index)
		{
			return 1;
		}
		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		GalleryProp IGalleryType.GetProperties(int index)
		{
			// Index 10 is the only one that omits No3D.
			if (index == 10)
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
		/// <param name="index"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		object IGalleryType.GetAttr(int index, GalleryAttribute attribute, object value, PaintMarkBase marker)
		{
			switch (attribute)
			{
				case GalleryAttribute.DesignObject:
					return new SurfaceDesign();
				case GalleryAttribute.DesignString:
					{
						m_attrLegendName = value as string;
						return null;
					}
				default:
					return null;
			}
		}

		/// <summary>
		/// This method is part of the IGalleryType implementation and should not be called directly.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="marker"></param>
		/// <param name="handled"></param>
		/// <param name="passThrough"></param>
		void IGalleryType.Paint(int index, PaintMarkBase marker, out int handled, out int passThrough)
		{
			if (marker.m_bFirst)
			{
				// Reallocated only when the series count changes, so values from an earlier pass
				// can remain in the slots until overwritten.
				if (m_point3DPrevValue == null || m_point3DPrevValue.Length != marker.m_scaleInfo.m_seriesCount + 1)
					m_point3DPrevValue = new Point[marker.m_scaleInfo.m_seriesCount + 1];

				// Number of color bands
				double l_step = GetAxisCurrentStepAbs(marker.m_axisY, marker.m_minY, marker.m_maxY);
				// Example: minY 0, maxY 95, step 10 gives ceil(9.5) = 10 bands, the last one
				// partly filled.
				m_line3DCount = (int)Math.Abs(Math.Ceiling((marker.m_maxY - marker.m_minY) / l_step));
			}

			// Present the colors. Only once at the beginning
			if (marker.m_currentSeries == 0 && marker.m_currentPoint == marker.m_firstPoint)
			{
				// Blender and pen are rebuilt once per pass, before the first cell is rendered.
				GetColorBlender(marker.m_attributesThis.color, marker.m_attributesThis.alternateColor, m_line3DCount);

				if (m_showGridLines || m_showContourLines)
					m_penGridLines = (Pen)marker.m_penBorder.Clone();
				else
					m_penGridLines = null;
			}

			// Retrieve the current point's 3d position
			int l_topX = marker.m_p3DMarker.x;
			// -1 marks a point that is not painted, and Render skips any cell with such a corner.
			int l_topY = marker.m_bPaint ? marker.m_xyValue : -1;

			// A cell needs a neighbour in both the series and the point direction, so the first
			// series and the first point only record values.
			if (marker.m_bPaint
				&& marker.m_currentSeries != marker.m_firstSeries
				&& marker.m_currentPoint != marker.m_firstPoint)
			{
				// Series may be walked in either direction, and the neighbour series is the one
				// already visited.
				int l_sign = (marker.m_lastSeries < marker.m_firstSeries) ? -1 : 1;
				Render(marker, l_topX, m_point3DPrevValue[marker.m_currentSeries].X, l_topY,
					m_point3DPrevValue[marker.m_currentSeries].Y, m_prevValueY,
					m_point3DPrevValue[marker.m_currentSeries - l_sign].Y);
			}

			// This is used for the next point, by remembering the previous values
			m_prevValueY = m_point3DPrevValue[marker.m_currentSeries].Y;
			m_point3DPrevValue[marker.m_currentSeries].X = l_topX;
			m_point3DPrevValue[marker.m_currentSeries].Y = l_topY;
			handled = 1; passThrough = 0;

			// Last series and last point end the pass, so the grid pen is released here.
			if (marker.m_currentSeries == marker.m_lastSeries && marker.m_currentPoint == marker.m_lastPoint)
			{
				// We need to delete the pen
				((IGalleryType)this).Reset();
			}
		}

		private void Render(PaintMarkBase marker, int x, int previousX, int y, int previousY, int neighbourPreviousY, int neighbourY)
		{
			// A corner without value leaves the cell empty
			if (y == -1 || previousY == -1 || neighbourPreviousY == -1 || neighbourY == -1)
				return;

			IEngine3D l_engine = marker.m_engine3D;
			Point3D[] l_pointsXY = new Point3D[4];
			Point3D[] l_pointsXYPrev = new Point3D[8];

			int l_sign = (marker.m_lastSeries < marker.m_firstSeries) ? -1 : 1;
			int l_z = marker.m_p3DMarker.z + BarLayout.GetSeriesDepth(marker.m_zDist, marker.m_currentSeries, marker.m_scaleInfo.m_seriesCount);
			// Depth one series step back; the series count divides here, so it must not be zero.
			int l_zPrev = l_z - l_sign * (marker.m_zDist + marker.m_zDist / marker.m_scaleInfo.m_seriesCount + 1);

			l_pointsXY[0].x = previousX;
			l_pointsXY[0].y = previousY;
			l_pointsXY[0].z = l_z;

			l_pointsXY[1].x = previousX;
			l_pointsXY[1].y = neighbourPreviousY;
			l_pointsXY[1].z = l_zPrev;

			l_pointsXY[2].x = x;
			l_pointsXY[2].y = neighbourY;
			l_pointsXY[2].z = l_zPrev;

			l_pointsXY[3].x = x;
			l_pointsXY[3].y = y;
			l_pointsXY[3].z = l_z;

			// When the opposite corners are both above or both below the others, the cell is split in two triangles
			bool l_bSplit =
				(l_pointsXY[0].y > l_pointsXY[1].y && l_pointsXY[0].y > l_pointsXY[3].y
					&& l_pointsXY[2].y > l_pointsXY[1].y && l_pointsXY[2].y > l_pointsXY[3].y)
				|| (l_pointsXY[0].y < l_pointsXY[1].y && l_pointsXY[0].y < l_pointsXY[3].y
					&& l_pointsXY[2].y < l_pointsXY[1].y && l_pointsXY[2].y < l_pointsXY[3].y);

			// The value axis for Y
			Axis l_axis = marker.m_axisY;
			double l_min = marker.m_minY, l_max = marker.m_maxY;
			double l_step = GetAxisCurrentStepAbs(l_axis, l_min, l_max);
			int l_pixel = marker.m_minYPix;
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
				l_pixel = l_axis.ValueToPixel(marker.m_scaleInfo, l_value);
				// The band's lower edge starts one pixel past the previous upper edge so adjacent
				// bands do not overlap.
				l_prevPixel++;

				if (l_bSplit)
				{
					// The first triangle uses corners 0, 1, 2; slot 1 is restored here because the
					// second triangle below overwrites it.
					l_pointsXY[1].x = previousX;
					l_pointsXY[1].y = neighbourPreviousY;
					l_pointsXY[1].z = l_zPrev;
					int l_nPoints = MarkerRenderer.ClipPolygon(l_pointsXY, l_pointsXYPrev, l_pixel, l_prevPixel, 3);
					if (l_nPoints != 0)
					{
						l_engine.Polygon3D(marker.m_gx, l_pointsXYPrev, l_nPoints, l_brush, l_penBorder);
						PaintPoints(marker.m_gx, l_engine, l_pointsXYPrev, l_nPoints, l_prevPixel, l_penLine);
					}

					// The second triangle replaces corner 1 with corner 3, giving corners 0, 3, 2.
					l_pointsXY[1].x = x;
					l_pointsXY[1].y = y;
					l_pointsXY[1].z = l_z;
					l_nPoints = MarkerRenderer.ClipPolygon(l_pointsXY, l_pointsXYPrev, l_pixel, l_prevPixel, 3);
					if (l_nPoints != 0)
					{
						l_engine.Polygon3D(marker.m_gx, l_pointsXYPrev, l_nPoints, l_brush, l_penBorder);
						PaintPoints(marker.m_gx, l_engine, l_pointsXYPrev, l_nPoints, l_prevPixel, l_penLine);
					}
				}
				else
				{
					int l_nPoints = MarkerRenderer.ClipPolygon(l_pointsXY, l_pointsXYPrev, l_pixel, l_prevPixel, 4);
					if (l_nPoints != 0)
					{
						l_engine.Polygon3D(marker.m_gx, l_pointsXYPrev, l_nPoints, l_brush, l_penBorder);
						PaintPoints(marker.m_gx, l_engine, l_pointsXYPrev, l_nPoints, l_prevPixel, l_penLine);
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
		/// <param name="fromColor"></param>
		/// <param name="toColor"></param>
		/// <param name="steps"></param>
		void GetColorBlender(Color fromColor, Color toColor, int steps)
		{
			if (toColor.IsEmpty)
				toColor = BarLayout.GetColorShade(fromColor, 0.0f);
			if (UseColorBlender)
			{
				this.m_colorBlender = new ColorBlender(fromColor, toColor, steps);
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
		/// <param name="index"></param>
		/// <returns></returns>
		Color GetSeriesColor(int index)
		{
			Color l_color = Color.Empty;

			if (UseColorBlender)
			{
				return this.m_colorBlender.NextColor();
			}

			if (m_colors != null)
				l_color = l_color = m_colors[index % m_colors.Length];
			if (l_color == Color.Empty)
				l_color = m_ambient.GetDefaultSeriesColor(index % m_colors.Length);
			return l_color;
		}

		#endregion

		/// <summary>
		/// Computes the step to be used for steps by data fitting
		/// </summary>
		/// <param name="max"></param>
		/// <returns></returns>
		double GetAxisCurrentStepAbs(Axis axis, double min, double max)
		{
			// An unresolved or code-derived step is recalculated on every call, so axis changes
			// are followed; only a user step is kept.
			if (this.m_step <= 0.0)
			{
				// negative to keep track that it has been set by code.
				this.m_step = -axis.CurrentStep;
				// When the axis has no positive step, a tenth of the range is used; example: range
				// 0 to 50 gives a step of 5.
				if (this.m_step >= 0.0)
					this.m_step = -Math.Abs((max - min) / 10);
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
		bool ILegendItemCollection.DrawLine(PaintMarkBase pmb)
		{
			return false;
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		void ILegendItemCollection.BeforeLoop(PaintMarkBase pmb, bool bLine, bool bScroll, ref bool bLegendWithMarker)
		{
			int l_seriesCount = ((ILegendItemCollection)this).CountVisible();
			bLegendWithMarker = true;
			// Items run from the top band down by default, and upward when the flag is set.
			pmb.m_firstSeries = l_seriesCount-1;
			pmb.m_lastSeries = 0;

			if (bLine)
				BarLayout.SwapMinMax(ref pmb.m_firstSeries, ref pmb.m_lastSeries);
			pmb.m_seriesSign = bLine ? 1 : -1;
			// Starts one step before the first item because NextItem advances before it reads.
			pmb.m_currentSeries = pmb.m_firstSeries - pmb.m_seriesSign;
			pmb.SelectSeries(0);

			if (bLine)
			{
				// Present the colors
				GetColorBlender(pmb.m_attributesThis.color, pmb.m_attributesThis.alternateColor, l_seriesCount);
			}
			else
			{
				// Present the colors
				GetColorBlender(pmb.m_attributesThis.alternateColor, pmb.m_attributesThis.color, l_seriesCount);
			}
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		void ILegendItemCollection.AfterLoop(PaintMarkBase pmb)
		{
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.NextItem(PaintMarkBase pmb, bool bMarker, out string itemText, out string itemLabel, out ILegendBoxItem item, out int idx)
		{
			itemText = itemLabel = null;
			item = null;
			idx = -1;

			// The current series already equals the last one after it has been emitted, so this
			// ends the loop.
			if (pmb.m_currentSeries == pmb.m_lastSeries)
				return false;

			// next series
			pmb.m_currentSeries = pmb.m_currentSeries + pmb.m_seriesSign;
			idx = pmb.m_currentSeries;
			Axis l_axis = pmb.m_axisY;
			double l_step = GetAxisCurrentStepAbs(l_axis, pmb.m_minY, pmb.m_maxY);
			ValueFormat l_label_format = l_axis.GetActiveFormat();
			System.Text.StringBuilder l_sb = new System.Text.StringBuilder();
			int l_maxWidthMin = Math.Max(
				l_label_format.FormatNumber(l_axis.Max).Length,
				l_label_format.FormatNumber(l_axis.Min).Length);
			// Example: axis Min 0, step 10, item 2 gives the label "20 - 30".
			double l_min = l_axis.Min + l_step * pmb.m_currentSeries;
			string l_minLabel = l_label_format.FormatNumber(l_min);
			// Both ends are padded to the widest of the Min and Max labels so the legend entries
			// line up.
			l_minLabel = l_minLabel.PadLeft(l_maxWidthMin, ' ');
			l_sb.Append(l_minLabel);
			l_sb.Append(" - ");
			l_min = l_axis.Min + l_step * (pmb.m_currentSeries+1);
			string l_maxLabel = l_label_format.FormatNumber(l_min);
			l_maxLabel = l_maxLabel.PadLeft(l_maxWidthMin, ' ');
			l_sb.Append(l_maxLabel);
			itemLabel = l_sb.ToString();
			pmb.m_attributesThis.markerShape = MarkerShape.None;
			pmb.m_attributesThis.color = GetSeriesColor(pmb.m_currentSeries);
			pmb.CreateGDIObjects(true);

			return true;
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		Size ILegendItemCollection.GetTextExtent(IGraphicsEx gx, Font font, out bool bStringFormat, out Size sizeNameMax)
		{
			sizeNameMax = Size.Empty;

			Axis l_axis = m_ambient.GlobalAttributes.axisY;
			ValueFormat l_label_format = l_axis.GetActiveFormat();
			int l_maxWidthMin = Math.Max(
				l_label_format.FormatNumber(l_axis.Max).Length,
				l_label_format.FormatNumber(l_axis.Min).Length);
			// Measures a string of nines twice the widest label plus the separator, to size every
			// entry the same.
			string l_nineString = string.Empty.PadLeft(l_maxWidthMin * 2, '9');
			l_nineString += " - ";
			bStringFormat = true;
			return gx.MeasureString(l_nineString, font).ToSize();
		}
		/// <summary>
		/// This method is part of the ILegendItemCollection implementation and should not be called directly.
		/// </summary>
		bool ILegendItemCollection.GetHighlightArgs(Chart chart, int row, Internal.Highlight.HighlightEventArgs args)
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
		/// <param name="flags"></param>
		void Repaint(RepaintFlags flags)
		{
			if (m_ambient != null) m_ambient.Repaint(flags | RepaintFlags.RepaintEvenIfNotVisible);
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
