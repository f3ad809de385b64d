/*
 * Renders the Bar, Cube and Gantt galleries. GetProperties reports each gallery's layout flags and
 * adds SideBySide unless Overlap is set. Paint places each bar inside its category slot, chooses
 * which 3D faces to draw, hands drawing to DrawBarShape, then writes the bar's centre back into
 * the paint mark and reports repeat/advance to the caller. Overlap is persisted through
 * IPersistable. Changing it refreshes the chart only after SetAmbient has supplied an ambient.
 */
namespace DravoTec.WinForms.Galleries {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Used to modify the <see cref="Gallery"/> of the <see cref="Chart"/> to render in
	/// a Bar style.
	/// </summary>
	[
	DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.2893.24841", typeof(CodeDomSerializer))
	]
	public sealed class Bar : IGalleryType, IRequiresAmbient, IPersistable {
		IAmbient	m_ambient;
		string m_designString;
		/// <summary>
		/// When false, GetProperties adds GalleryProp.SideBySide so each series gets its own slice
		/// of the category slot.
		/// </summary>
		bool m_overlap = false;


		#region IR


		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
		}


		void IPersistable.Serialize(bool writeMode, IPersistBase persist) {
			persist.Serialize("Overlap", ref this.m_overlap, false);
		}


		#endregion IR


		#region IG


		void IGalleryType.Reset() {
		}




		/// <summary>
		/// Each bar is drawn from a single series.
		/// </summary>
		int IGalleryType.GetNumSeries(int gallery) {
			return 1;
		}




		/// <summary>
		/// An unrecognised gallery gets no flags of its own, but still gets SideBySide when Overlap
		/// is false.
		/// </summary>
		GalleryProp IGalleryType.GetProperties(int gallery) {
			GalleryProp props;

			switch (gallery) {
				case (int)Gallery.Bar:
					props = GalleryProp.Stacked | GalleryProp.Horz | GalleryProp.Cylinder | GalleryProp.Axis | GalleryProp.UseIniValues;
					break;
				case (int)Gallery.Cube:
					props = GalleryProp.Horz | GalleryProp.Cylinder | GalleryProp.Axis;
					break;
				case (int)Gallery.Gantt:
					props = GalleryProp.Stacked | GalleryProp.Horz | GalleryProp.Cylinder | GalleryProp.Axis | GalleryProp.UseIniValues | GalleryProp.AlwaysHorz;
					break;
				default:
					props = 0;
					break;
			}

			if (!m_overlap) {
				props |= GalleryProp.SideBySide;
			}
			return props;
		}




		/// <summary>
		/// A DesignString value is kept for ToString, and only Highlight returns an object.
		/// </summary>
		object IGalleryType.GetAttr(int gallery, GalleryAttribute attribute, object value, PaintMarkBase paintMark) {
			switch (attribute) {
				case GalleryAttribute.DesignString:
					this.m_designString = value as string;
					return null;
				case GalleryAttribute.Highlight:
					return Chart.GenerateHighlight(Gallery.Bar, value);
				case GalleryAttribute.NumSeriesPaint:
				default:
					return (null);
			}
		}




		void IGalleryType.Paint(int series, PaintMarkBase paintMark, out int repeat, out int advance) {
			int barWidth;
			int x = paintMark.m_xyValue;
			// Integer half of the gap around the bars; for example m_xyDist 30 and m_xyWidth 20
			// give (30-20+1)/2 = 5, so left is the slot index plus 5 pixels in the axis direction.
			int width = (paintMark.m_xyDist - paintMark.m_xyWidth + 1)/2;
			int left = paintMark.m_xyIndex + paintMark.m_scaleInfo.m_xSign*width;

			// A lone bar takes the whole bar width, never less than one pixel.
			if (paintMark.m_nSideBySide <= 1) {
				barWidth = Math.Max(paintMark.m_xyWidth, 1);
			}
			else {
				int right;

				// Right is computed from the unshifted left before left moves; reversing these two
				// lines would add the side offset twice.
				right = left + paintMark.m_scaleInfo.m_xSign*BarLayout.GetSideOffset(paintMark.m_nSide + 1, paintMark.m_xyWidth, paintMark.m_nSideBySide);
				left += paintMark.m_scaleInfo.m_xSign*BarLayout.GetSideOffset(paintMark.m_nSide, paintMark.m_xyWidth, paintMark.m_nSideBySide);
				barWidth = Math.Abs(right - left);
			}

			if (paintMark.m_bPaint) {
				Face face;

				// Flat or unstacked bars close every face; stacked 3D segments start with only the
				// four sides.
				if (paintMark.m_attributesThis.stacked == Stacked.No || !paintMark.IsFlag(AttributesFlags.Show3D)) {
					face = Face.All;
				}
				else {
					face = Face.Front | Face.Back | Face.Right | Face.Left;

					// End faces are decided when painting, or during detection only for the last
					// series.
					if (!paintMark.m_bDetecting || paintMark.m_currentSeries == paintMark.m_lastSeries) {
						bool backface;

						// In multi-stacked charts a segment whose marker value equals its value
						// gets both end faces; otherwise only the first series does.
						if (paintMark.m_scaleInfo.m_multiStacked) {
							backface = paintMark.m_dMarkerValue == paintMark.m_dValue;
						}
						else {
							backface = paintMark.m_currentSeries == paintMark.m_firstSeries;
						}

						if (backface) {
							face |= Face.Top | Face.Bottom;
						}
						else if (paintMark.m_dValue*paintMark.m_axisY.PixelsPerUnit > 0d) {
							face = (Face)((int)face | 1048576);
						}
						else {
							face = (Face)((int)face | 2097152);
						}
					}
				}

				// The border effect is added only when painting, not during detection.
				if (!paintMark.m_bDetecting) {
					face = (Face)((int)face | (int)paintMark.m_attributesThis.borderEffect);
				}

				Bar.DrawBarShape(paintMark, left, x, barWidth, paintMark.m_xyZero, paintMark.m_p3DMarker.z, paintMark.m_zWidth, face);
			}

			// Stores the bar's centre so GetPointPos positions the point there.
			paintMark.m_xyIndex = left + paintMark.m_scaleInfo.m_xSign*barWidth/2;
			paintMark.GetPointPos();

			// Stacked, multi-stacked, or 3D non-clustered bars report repeat 1 and advance 0; all
			// other cases report advance 1.
			if ((!paintMark.IsFlag(AttributesFlags.Cluster) && paintMark.IsFlag(AttributesFlags.Show3D)) ||
				paintMark.m_attributesThis.stacked != Stacked.No ||
				paintMark.m_scaleInfo.m_multiStacked) {
				repeat = 1;
				advance = 0;
				return;
			}

			repeat = 0;
			advance = 1;
		}

		#endregion IG


		internal static void DrawBarShape(PaintMarkBase paintMark, int left, int valuePos, int width, int zeroPos, int z, int depth, Face face)
		{
			bool drawCube;
			int top;
			Point3D origin = new Point3D();
			Point3D corner = new Point3D();
			Brush brushArrow;
			Flag3D flags;

			// Negative depth positions and zero widths are clamped so the shape always has a
			// footprint.
			z = Math.Max(z, 0);
			width = Math.Max(width, 1);

			// A zero-length flat, borderless bar is grown by one pixel so it stays visible.
			if (valuePos == zeroPos && !paintMark.IsFlag(AttributesFlags.Show3D) && !paintMark.m_bBorders) {
				zeroPos += 1;
			}

			drawCube = paintMark.m_attributesThis.gallery == Gallery.Cube;

			if (zeroPos < valuePos) {
				top = paintMark.m_xyLastValue - width;
			}
			else {
				top = paintMark.m_xyLastValue + width;
			}

			// A Cube bar's base becomes the top position clamped between m_maxYPix and m_minYPix;
			// if that equals the value position, nothing is drawn.
			if (drawCube) {
				zeroPos = Math.Min(top, paintMark.m_minYPix);
				zeroPos = Math.Max(zeroPos, paintMark.m_maxYPix);

				if (zeroPos == valuePos) {
					return;
				}
			}

			// Horizontal bars swap axes. For example, left 100, width 10, xSign 1, value 50 and
			// zero 200 end with origin (200,108) and corner (50,99).
			if (paintMark.m_scaleInfo.m_bHorizontal) {
				int extent = width - 1;

				width = valuePos - zeroPos;
				valuePos = left + paintMark.m_scaleInfo.m_xSign*extent;
				BarLayout.Swap(ref left, ref zeroPos);
				valuePos--;
				zeroPos--;
			}

			origin.x = left;
			origin.y = valuePos;
			origin.z = z;
			corner.x = left + width;
			corner.y = zeroPos;
			corner.z = z + depth;

			if (paintMark.m_clippedFlags != 0) {
				brushArrow = paintMark.m_brushClipped;
			}
			else {
				brushArrow = null;
			}

			flags = Flag3D.None;

			if (paintMark.m_scaleInfo.m_bHorizontal) {
				flags |= Flag3D.Horizontal;
			}

			if (paintMark.IsFlag(AttributesFlags.InternalBorder)) {
				flags |= Flag3D.InternalBorder;
			}

			// A shape not listed here draws nothing.
			switch (paintMark.m_attributesThis.barShape) {
				case BarShape.Rectangle: {
					paintMark.m_engine3D.Cuboid(paintMark.m_gx, origin, corner, paintMark.m_brushFill, paintMark.m_penBorder, brushArrow, face, flags);

					return;
				}

				case BarShape.Cylinder: {
					paintMark.m_engine3D.Cylinder(paintMark.m_gx, origin, corner, paintMark.m_brushFill, paintMark.m_penBorder, brushArrow, face, flags);

					return;
				}

				case BarShape.Cone:
				case BarShape.Pyramid: {
					int totalHeight = 0;
					int valueHeight = 0;

					// Stacked cones and pyramids get the whole stack's pixel height and this
					// segment's height, so the taper spans the stack; unstacked shapes pass 0 for
					// both.
					if (paintMark.m_attributesThis.stacked != Stacked.No) {
						double total;

						// For 100% stacking the total is 1 on percentage-formatted labels,
						// otherwise 100.
						if (paintMark.m_attributesThis.stacked == Stacked.Stacked100) {
							if (paintMark.m_axisY.LabelsFormat.IsPercentage) {
								total = 1;
							}
							else {
								total = 100;
							}
						}
						else if (paintMark.m_dValue < 0d) {
							total = paintMark.m_dTotalValueN;
						}
						else {
							total = paintMark.m_dTotalValueP;
						}

						totalHeight = paintMark.m_axisY.DistanceToPixel(total);
						valueHeight = paintMark.m_axisY.DistanceToPixel(paintMark.m_dValue - paintMark.m_dMarkerValue);
					}

					if (paintMark.m_attributesThis.barShape == BarShape.Cone) {
						paintMark.m_engine3D.Cone(paintMark.m_gx, origin, corner, paintMark.m_brushFill, paintMark.m_penBorder, brushArrow, face, flags, totalHeight, valueHeight);
					}
					else {
						paintMark.m_engine3D.Pyramid(paintMark.m_gx, origin, corner, paintMark.m_brushFill, paintMark.m_penBorder, brushArrow, face, flags, totalHeight, valueHeight, 4);
					}

					return;
				}
			}
		}

		/// <summary>
		/// Falls back to "Bar" until GetAttr has received a design string.
		/// </summary>
		public override string ToString() {
			if (m_designString != null) {
				return m_designString;
			}
			return "Bar";
		}

		#region Serializable
	
		[NotifyParentProperty(true), EldevexDescriptionAttribute("Bar.Overlap"), DefaultValue(false)]
		public bool Overlap {
			get { return m_overlap; }
			// Recomputes typeProp on the global attributes through their gallery type, then
			// repaints; with no ambient only the field changes.
			set {
				m_overlap = value;
				if (m_ambient != null) {
					AttributesBase attributes = m_ambient.GlobalAttributes;
					attributes.typeProp = attributes.galleryType.GetProperties((int)attributes.gallery);
					m_ambient.Repaint((RepaintFlags)0x1000030);
				}
			}
		}
		#endregion Serializable
	}
}
