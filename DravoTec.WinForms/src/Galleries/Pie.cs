/*
 * Lays out, draws and hit-tests the slices of one series as a pie or a doughnut. GetPieRect
 * reserves room for labels and then calls the private Paint, which shrinks the area for exploded
 * slices and 3D depth. Together they produce the centre, radii, depth and separation, and both the
 * paint loop and HitTest take this same geometry, so clicks match what was drawn. The paint loop
 * visits each point through the BeginLoop/EndLoop calls on PaintMarkBase. It draws each slice
 * through the 3D engine, then places its label inside the slice or outside, with or without leader
 * lines. Settings are a flag set plus a few integers, and setters ask the ambient given by
 * SetAmbient to repaint.
 */
namespace DravoTec.WinForms.Galleries
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	
	using DravoTec.WinForms.Internal;
	using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

	/// <summary>
    /// Provides settings to display different graphical elements
    /// to define a pie (or doughnuts).
	/// </summary>
	[System.ComponentModel.Design.Serialization.DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.2893.24841", typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
	sealed public class Pie : IGalleryType, IGalleryTypeHitTest, IPersistable, IRequiresAmbient
	{
		/// <summary>
		/// Stays null until SetAmbient runs; while it is null, Repaint and the Stacked setter send
		/// no notification.
		/// </summary>
		private IAmbient	ambient;
		/// <summary>
		/// Stored from the DesignString attribute and returned by ToString whenever it is not null.
		/// </summary>
		private string		designString;
		/// <summary>
		/// Percentage of the chart width and height that label padding may use. For example, at 70
		/// a 400-pixel-wide area always keeps at least 400*30/100 = 120 pixels for the pie.
		/// </summary>
		private int			maxLabelMargin;			// Max Label Margin

		/// <summary>
		/// The bit values must match the masks 1, 2, 4, 8 and 16 that Serialize passes for each
		/// named flag, so that both persistence paths agree.
		/// </summary>
		enum PieFlags
		{
			Square2			=	1,	// square
			Shadows2		=	2,	// shadow
			LabelsInside2	=	4,	// labelsInside
			ShowLines2		=	8,	// showLines
			Stacked2		=	16,	// stacked
			Default			=	Square2 | LabelsInside2 | ShowLines2
		};

		PieFlags				flags;
		ExplodingMode			explodingMode;
		/// <summary>
		/// Percentage of the radius used to push a slice outward when ExplodingMode applies and the
		/// point has no separation of its own.
		/// </summary>
		int						sliceSeparation;
		/// <summary>
		/// Percentage of each radius given to the ring. The hole is the pie shrunk by that much on
		/// every side, so 50 on a radius of 100 leaves a hole of radius 50.
		/// </summary>
		int						doughnutThickness;
		/// <summary>
		/// Added to the label size when reserving padding. Converted to physical units, it is also
		/// the length of each leader-line segment on either side of the rim.
		/// </summary>
		int						labelLineBreak;
		int						startAngle;

		/// <summary>
		/// Initializes a new instance of the Pie class.
		/// </summary>
		public Pie()
		{
			SetDefaults();
		}

		/// <summary>
		/// These values must stay in step with the defaults passed in Serialize and the
		/// DefaultValue attributes on the properties.
		/// </summary>
		void SetDefaults()
		{
			maxLabelMargin = 70;
			flags = PieFlags.Default;						// square,labelsInside, showLines
			explodingMode = ExplodingMode.None;
			sliceSeparation = 20;
			doughnutThickness = 50;
			labelLineBreak = 10;
			startAngle = 90;
		}

		/// <summary>
		/// One method both saves and loads, because fields go by ref or through returned values.
		/// With the Compact flag each bit is persisted as its own named boolean; otherwise the whole
		/// enum goes under "Flags".
		/// </summary>
		void IPersistable.Serialize( bool save, IPersistBase iPersist )
		{
			if ( ( iPersist.Flags & PersFlags.Compact ) != 0 )
			{
				uint f = (uint) flags;
				f = AxisFormatHelper.SerializeFlag( iPersist, "Square", f, 1, true, true );
				f = AxisFormatHelper.SerializeFlag( iPersist, "Shadows", f, 2, false, true );
				f = AxisFormatHelper.SerializeFlag( iPersist, "LabelsInside", f, 4, true, true );
				f = AxisFormatHelper.SerializeFlag( iPersist, "ShowLines", f, 8, true, true );
				f = AxisFormatHelper.SerializeFlag( iPersist, "Stacked", f, 16, false, true );
				flags = (PieFlags) f;
			}
			else
				flags = (PieFlags) iPersist.Serialize( "Flags", flags, PieFlags.Default );
			iPersist.Serialize( "MaximumLabelMargin", ref maxLabelMargin, 70 );
			iPersist.Serialize( "SliceSeparation", ref sliceSeparation, 20 );
			explodingMode = (ExplodingMode) iPersist.Serialize( "ExplodingMode", explodingMode, ExplodingMode.None );
			iPersist.Serialize( "DoughnutThickness", ref doughnutThickness, 50 );
			iPersist.Serialize( "LabelLineBreak", ref labelLineBreak, 10 );
			iPersist.Serialize( "StartAngle", ref startAngle, 90 );
		}

		void IGalleryType.Reset()
		{
		}

		int IGalleryType.GetNumSeries( int nStackedPoint )
		{
			// A pie always shows a single series.
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int nStackedPoint)
		{
			// Stacked selects between two property sets, so the Stacked setter must recompute
			// typeProp after it changes.
			return (GalleryProp)(0x28120009L | (Stacked ? 0x2008L : 0x800000L));
		}

		object IGalleryType.GetAttr(int nStackedPoint, GalleryAttribute nAttr, object oValue, PaintMarkBase paintMark)
		{
			// Only Highlight returns a value; Reset restores the defaults and DesignString stores
			// the text.
			switch(nAttr)
			{
				case GalleryAttribute.Reset:
					SetDefaults();
					break;

				case GalleryAttribute.Highlight:
					return Chart.GenerateHighlight( Gallery.Pie, oValue );
					
				case GalleryAttribute.DesignString:
					designString = oValue as string;
					break;
			}

			return null;
		}

		/// <summary>
		/// Shrinks r so that exploded slices still fit, removes height for 3D depth, then
		/// recomputes centre and radii. For example, a width of 300 with ax = 20 gives ox = 150 and
		/// ax1 = 20*150/120 = 25, so the width becomes 250. A slice pushed out by 20% of the new
		/// radius of 125 (that is, 25) then reaches the old edge.
		/// </summary>
		void Paint(PaintMarkBase p, ref Rectangle r, out int at, ref int cx, ref int cy, ref int dx, ref int dy, out int ax)
		{
			ax = 0;
			if (p.m_attributesThis.sliceSeparation != 0 || p.IsMulti(MultiFlag.SeparateSlice) || explodingMode != ExplodingMode.None)
			{
				ax = p.m_attributesThis.sliceSeparation;
				if (ax == 0 && explodingMode != ExplodingMode.None)
					ax = sliceSeparation;
				if (p.IsMulti(MultiFlag.SeparateSlice))
				{
					// Visits every point through BeginLoop/EndLoop to find the largest per-point
					// separation. The previous point and series are then set to -1 so that the
					// later paint loop starts from a clean state.
					for (int i = 0, gc = p.m_scaleInfo.m_data.Points; i < gc; ++i)
					{
						p.BeginLoop();
						int os = p.m_attributesThis.sliceSeparation;
						if (os > ax)
							ax = os;
						p.EndLoop(0, 1);
					}
					p.m_previousPoint = p.m_previousSeries = -1;
				}
				if (ax != 0)
				{
					int ox = r.Width / 2;
					int oy = r.Height / 2;
					int ax1 = ax * ox / (100 + ax);
					int ay = ax * oy / (100 + ax);
					r.Inflate(-ax1, -ay);
				}
			}

			at = 0;
			if (p.IsFlag(AttributesFlags.Show3D))
			{
				// Tilt is taken from the engine, or 40 when it is not rotated, and folded below
				// 90. For example, 300 becomes 60 and 120 becomes 60, while exactly 90 folds to 90
				// again and is replaced by 85.
				int o = p.m_engine3D.Rotated ? p.m_engine3D.AngleX : 40;
				if (o > 180)
					o = 360 - o;
				if (o >= 90)
					o = 180 - o;
				if (o >= 90)
					o = 85;

				int ht = AxisFormatHelper.MulDiv(r.Height, o, 90);
				at = AxisFormatHelper.MulDiv(r.Height / 3, o, 90);
				// ht is removed from the height and at becomes the side depth. Moving Y by half
				// their difference keeps the top ellipse and its side centred in the area.
				r.Height -= ht;
				r.Y += (ht - at) / 2;
			}
			// The radii and centre are recomputed from the final rectangle, replacing the values
			// computed before the area shrank.
			dx = r.Width / 2;
			dy = r.Height / 2;
			cx = (r.Left + r.Right) / 2;
			cy = (r.Top + r.Bottom) / 2;
        }


		/// <summary>
		/// Painting and HitTest both call this, so they see identical geometry. pr is the unshrunk
		/// chart area plus one pixel, and it becomes the clip region when label padding had to be
		/// capped.
		/// </summary>
		Rectangle GetPieRect(PaintMarkBase p,
							 out PercLabelInfo pli,
							 out int cx,
							 out int cy,
							 out int rx,
							 out int ry,
							 out Rectangle pr,
							 out bool clip,
							 out int depth,
							 out int separation)
		{
			Rectangle r = p.m_rcChart;
			p.InitPercentageLabel( out pli );
			clip = false;
			pr = r;
			pr.Width += 1;
			pr.Height += 1;
			if (p.m_attributesThis.pointLabels.visible)
			{
				int padx = pli.m_szSizeLabel.Width + labelLineBreak;
				int pady = pli.m_szSizeLabel.Height + labelLineBreak;

				// For example, with a width of 400 and a margin of 70, minWidth is 120. A padx of
				// 160 would leave only 80, so padx drops to 140 and labels that overflow are
				// clipped.
				int minWidth = r.Width * (100 - maxLabelMargin) / 100;
				if (r.Width - padx * 2 < minWidth)
				{
					padx = (r.Width - minWidth) / 2;
					clip = true;
				}
				r.Width -= padx * 2;
				r.X += padx;

				int minHeight = r.Height * (100 - maxLabelMargin) / 100;
				if (r.Height - pady * 2 < minHeight)
				{
					pady = (r.Height - minHeight) / 2;
					clip = true;
				}
				r.Height -= pady * 2;
				r.Y += pady;
			}
			AxisFormatHelper.GetEllipse(ref r, out cx, out cy, out rx, out ry, (flags & PieFlags.Square2) != 0);
			Paint(p, ref r, out depth, ref cx, ref cy, ref rx, ref ry, out separation);
			return r;
		}

		/// <summary>
		/// A per-point separation always wins. Otherwise All explodes every slice, while First and
		/// Last explode only point 0 or point pts-1; every other case returns msk, which is zero
		/// here.
		/// </summary>
		int GetSeparationValue(int msk, int spt, int pts)
		{
			if ( msk != 0 )
				return msk;
			switch(explodingMode)
			{
				case ExplodingMode.All:		return sliceSeparation;
				case ExplodingMode.First:	return spt==0? sliceSeparation: msk;
				case ExplodingMode.Last:	return spt==pts-1? sliceSeparation: msk;
			}
			return msk;
	    }
    
		void IGalleryType.Paint(int nStackedPoint, PaintMarkBase p, out int dox, out int doy)
		{
			Flag3D flag = Flag3D.None;
			Rectangle clipRect = new Rectangle(0, 0, 0, 0);
			bool clip = false;
			int leftLabelY = 0;
			int rightLabelY = 0;

			dox = 1;
			doy = 0;
			bool is3D = p.IsFlag( AttributesFlags.Show3D );
			bool exploded = p.m_attributesThis.sliceSeparation != 0 || p.IsMulti(MultiFlag.SeparateSlice) || explodingMode != ExplodingMode.None;

			// calculate pie rectangle
			PercLabelInfo pli;
			int cx, cy, rx, ry, depth, separation;
			Rectangle pie = GetPieRect(p, out pli, out cx, out cy, out rx, out ry, out clipRect, out clip, out depth, out separation);
			// Nothing is drawn when a radius collapses to zero or the series total is not
			// positive.
			if (rx == 0 || ry == 0 || p.m_dTotalSeries <= 0)
				return;
			if (depth <= 0)
				is3D = false;

			IData data = p.m_scaleInfo.m_data;
			int count = data.Points;
			int direction = 1;
			// An exploded 3D pie always starts at -90 and ignores StartAngle.
			double angle = (exploded && is3D) ? -90 : -startAngle;
			int firstPoint = 0;
			int rotation = (!exploded && is3D && p.m_engine3D.Rotated) ? p.m_engine3D.AngleY : 0;

			// find the first visible slice of a rotated pie
			if (rotation != 0)
			{
				// Converts the Y rotation into data units and accumulates values until the running
				// sum passes the total; that point starts the visible pie. For example, with a
				// total of 100, rotation 90 gives 25, and values 40, 30, 30 reach 65, 95, then 125
				// at i = 2. The angle becomes -startAngle + 95/100*360 = -startAngle + 342.
				double accum = rotation * p.m_dTotalSeries / 360;
				for (int i = 0; i < count; i++)
				{
					double value = Math.Abs(DataValues.ZeroIfHidden(data.Y[p.m_currentSeries, i]));
					accum += value;
					if (accum > p.m_dTotalSeries)
					{
						angle = -startAngle + (accum - value) / p.m_dTotalSeries * 360;
						firstPoint = i;
						break;
					}
				}
			}
			// Kept so the reverse pass can begin from the same angle.
			double restartAngle = angle;

			Rectangle hole;
			if (p.m_attributesThis.gallery == Gallery.Doughnut)
			{
				hole = pie;
				// Shrinks the pie by doughnutThickness percent of each radius on every side to
				// form the hole.
				hole.Inflate(-(rx * doughnutThickness / 100), -(ry * doughnutThickness / 100));
				flag |= Flag3D.PieHole;
			}
			else
				hole = Rectangle.Empty;

			Rectangle lastLabel = Rectangle.Empty;
			Rectangle labelRect = Rectangle.Empty;
			Region oldClip = null;
			Region clipRegion = null;
			if (clip)
			{
				// The previous clip is saved here and put back after the loop.
				clipRegion = new Region(clipRect);
				oldClip = p.m_gx.Clip;
				p.m_gx.Clip = clipRegion;
			}

			int point = firstPoint;
			// Adding count + direction and then taking the remainder lets the reverse pass step
			// back and wrap without going negative. For example, with count 5 and point 0 going
			// backward, 0 + 4 = 4.
			for (int index = 0; index < count; index++, point += count + direction)
			{
				point %= count;
				p.m_currentPoint = point;
				p.BeginLoop();
				// Keeps the accumulated value within one full turn of the total.
				if (p.m_dAcumMax > p.m_dTotalSeries)
					p.m_dAcumMax -= p.m_dTotalSeries;

				double perc = p.m_dMarkerValue / p.m_dTotalSeries;
				// Zero or negative slices are skipped, but EndLoop is still called to keep the
				// loop bookkeeping balanced.
				if (perc <= 0)
				{
					p.EndLoop(0, 0);
					continue;
				}

				double sweep = direction * (perc * 360);
				double endAngle = angle + sweep;
				double midAngle = angle + sweep / 2;
				GeometryHelper.NormalizeAngle(ref endAngle);
				GeometryHelper.NormalizeAngle(ref midAngle);

				// slices on the back half are painted from the other side
				if (direction > 0 && endAngle > 90 && endAngle < 270)
				{
					// This switch happens only once, because it requires direction > 0. The pass
					// restarts at firstPoint and restartAngle going the other way, with index
					// stepped back so this step is not counted.
					direction = -1;
					point = firstPoint;
					angle = restartAngle;
					p.m_dAcumMax = 0;
					index--;
					p.EndLoop(0, 0);
					continue;
				}

				// Separation is a percentage of rx. The offset follows the mid angle, and its
				// vertical part is scaled by ry/rx; for example, sep 20 with rx 100 and ry 50
				// gives an offset of 20 and 10.
				int sep = GetSeparationValue(p.m_attributesThis.sliceSeparation, point, count);
				p.SelectPoint(p.m_currentSeries, point, false);
				p.CreateGDIObjects(true);

				Rectangle slice = pie;
				Rectangle sliceHole = hole;
				int offX = 0, offY = 0;
				if (sep != 0)
				{
					int offset = sep * rx / 100;
					GeometryHelper.RotatePointRounded(midAngle, offset, offset * ry / rx, 0, 0, out offX, out offY);
					slice.Offset(offX, offY);
					sliceHole.Offset(offX, offY);
				}

				// conceal internal border
				if (p.IsFlag(AttributesFlags.InternalBorder) || exploded)
					flag |= Flag3D.InternalBorder;
				else
					flag &= ~Flag3D.InternalBorder;

				double arcStart, arcSweep, arcMid;
				// On a circle the data angles are used as they are. On an ellipse they are
				// converted by ComputeArcAngle, and the sweep is wrapped by 360 to match the sign
				// of direction, while a full 360 is kept whole.
				if (rx == ry)
				{
					arcSweep = sweep;
					arcStart = angle;
					arcMid = midAngle;
				}
				else
				{
					arcStart = GeometryHelper.ComputeArcAngle(angle, rx, ry);
					if (sweep == 360)
						arcSweep = 360;
					else
						arcSweep = GeometryHelper.ComputeArcAngle(angle + sweep, rx, ry) - arcStart;
					if (direction < 0 && arcSweep > 0)
						arcSweep -= 360;
					if (direction > 0 && arcSweep < 0)
						arcSweep += 360;
					arcMid = GeometryHelper.ComputeArcAngle(midAngle, rx, ry);
				}

				bool shadow;
				// Shadows are drawn only for normal and gradient fills.
				if (p.m_attributesThis.fillMode == FillMode.Normal || p.m_attributesThis.fillMode == FillMode.Gradient)
					shadow = (flags & PieFlags.Shadows2) != 0;
				else
					shadow = false;

				p.m_engine3D.PieSlice(p.m_gx, ref slice, arcStart, arcSweep, p.m_brushFill, p.m_penBorder, flag, depth, ref sliceHole, exploded, shadow);

				string label = null;
				if (p.m_attributesThis.pointLabels.visible)
				{
					// The percentage text may be replaced by the event; a null label means no
					// label and no line.
					label = p.GetPercentageLabel(pli, perc);
					label = p.GetPointLabelFromEvent(p.m_axisY, label, p.m_currentSeries, p.m_currentPoint);
				}

				if (label != null)
				{
					StringAlignment align = StringAlignment.Near;
					StringAlignment lineAlign = StringAlignment.Near;
					int lx = 0;
					int ly = 0;
					bool showLines = (flags & PieFlags.ShowLines2) != 0;
					Size size = p.m_gx.MeasureString(label, p.m_labelFont).ToSize();
					// This pen draws the leader lines and is disposed once the label is placed.
					Pen pen = new Pen(p.m_attributesThis.pointLabels.textColor);
					bool placed = false;

					// try to fit the label inside the slice
					if (hole.IsEmpty && (flags & PieFlags.LabelsInside2) != 0)
					{
						double a1 = arcStart;
						double a2 = arcStart + arcSweep;
						GeometryHelper.NormalizeAngle(ref a1);
						GeometryHelper.NormalizeAngle(ref a2);
						if (sweep < 0)
							AxisFormatHelper.Swap(ref a1, ref a2);

						double t1 = Math.Tan(GeometryHelper.ToRadians(a1));
						double t2 = Math.Tan(GeometryHelper.ToRadians(a2));
						double ox, oy;
						if (Math.Abs(sweep) > 270)
						{
							ox = oy = 0;
						}
						else if (a1 >= 270 && a2 >= 270)
						{
							oy = (size.Width * t1 * t2 - size.Height * t1) / (t1 - t2);
							ox = oy / t1;
						}
						else if (a1 >= 270 && a2 <= 90)
						{
							ox = size.Height / (t2 - t1);
							oy = ox * t1;
						}
						else if (a1 >= 270)
						{
							ox = oy = 0;
						}
						else if (a1 <= 90 && a2 <= 90)
						{
							ox = (size.Width * t1 + size.Height) / (t2 - t1);
							oy = ox * t2 - size.Height;
						}
						else if (a1 <= 90 && a2 <= 180)
						{
							ox = -(size.Width * t1) / (t1 - t2);
							oy = ox * t2;
						}
						else if (a1 <= 90)
						{
							ox = -size.Width;
							oy = 0;
						}
						else if (a1 <= 180 && a2 <= 180)
						{
							ox = (size.Height - size.Width * t1) / (t1 - t2);
							oy = ox * t2;
						}
						else if (a1 <= 180 && a2 <= 270)
						{
							oy = -(size.Height * t2) / (t2 - t1);
							ox = oy / t2 - size.Width;
						}
						else if (a1 <= 180)
						{
							ox = -size.Width;
							oy = -size.Height;
						}
						else if (a2 <= 180)
						{
							ox = 0;
							oy = -size.Height;
						}
						else
						{
							oy = -((size.Width * t1 + size.Height) * t2) / (t2 - t1);
							ox = (oy + size.Height) / t1;
						}

						labelRect.X = (int)ox + cx + offX;
						labelRect.Y = (int)oy + cy + offY;
						labelRect.Size = size;
						if (GeometryHelper.OffsetRectangleToTouch(ref labelRect, ref slice, GeometryHelper.ToRadians(arcMid)))
						{
							lx = labelRect.X;
							ly = labelRect.Y;
							placed = true;
						}
					}

					if (!placed)
					{
						if (showLines)
						{
							// The horizontal break is converted to physical units, and the
							// vertical one is scaled by ry/rx to follow the ellipse.
							int lineBreak = p.m_scaleInfo.LogicalToPhysical(labelLineBreak);
							int lineBreakY = ry * lineBreak / rx;
							// side flips the comparison below so that one test works for both
							// halves of the pie.
							int side = midAngle > 180 ? 1 : -1;
							int edge;
							lineAlign = StringAlignment.Center;
							// Left-half labels are right-aligned and end lineBreak + separation
							// left of the pie. leftLabelY and rightLabelY hold the next free row
							// on each side, which stacks labels so they do not overlap.
							if (midAngle > 90 && midAngle < 270)
							{
								align = StringAlignment.Far;
								lx = pie.Left - lineBreak - separation;
								ly = leftLabelY;
								edge = pie.Left;
							}
							else
							{
								align = StringAlignment.Near;
								lx = pie.Right + lineBreak + separation;
								ly = rightLabelY;
								edge = pie.Right;
							}

							int x1, y1, x2, y2;
							// The line runs from lineBreak inside the rim at (x1, y1) to lineBreak
							// outside it at (x2, y2), both along the mid angle from the shifted
							// centre.
							GeometryHelper.RotatePointRounded(midAngle, rx - lineBreak, ry - lineBreakY, cx + offX, cy + offY, out x1, out y1);
							GeometryHelper.RotatePointRounded(midAngle, rx + lineBreak, ry + lineBreakY, cx + offX, cy + offY, out x2, out y2);
							// When the outer point sits above the next free row, the label stays
							// on that row and the line bends to reach it. Otherwise the label
							// takes the outer point's row.
							if (y2 < ly)
							{
								int x3, y3;
								GeometryHelper.RotatePointRounded(midAngle, rx + 2, ry + 2, cx, cy, out x3, out y3);
								if (side * ly >= side * y3)
								{
									p.m_gx.DrawLine(pen, x1, y1, x3, y3);
									// A drop of no more than a third of the label height becomes
									// one horizontal run. A larger drop runs to the pie edge first
									// and then goes diagonally to the label.
									if (ly - y3 <= size.Height / 3)
										p.m_gx.DrawLine(pen, x3, y3, lx, y3);
									else
									{
										p.m_gx.DrawLine(pen, x3, y3, edge, y3);
										p.m_gx.DrawLine(pen, edge, y3, lx, ly);
									}
								}
								else
								{
									int x4, y4;
									if (y2 == cy)
									{
										y4 = (lx - cx) * (y2 - cy) / (x2 - cx) + cy;
										x4 = lx;
									}
									else
									{
										// Extends the ray from the centre through (x2, y2) to the
										// label row. If that lands beyond the pie edge, the point
										// is pulled back to the edge on the same ray.
										x4 = (ly - cy) * (x2 - cx) / (y2 - cy) + cx;
										y4 = ly;
									}

									bool beyondEdge;
									if (midAngle > 90 && midAngle < 270)
										beyondEdge = x4 < edge;
									else
										beyondEdge = x4 > edge;
									if (beyondEdge)
									{
										x4 = edge;
										y4 = (x4 - cx) * (y2 - cy) / (x2 - cx) + cy;
									}
									p.m_gx.DrawLine(pen, x1, y1, x4, y4);
									p.m_gx.DrawLine(pen, x4, y4, lx, ly);
								}
							}
							else
							{
								ly = y2;
								p.m_gx.DrawLine(pen, x1, y1, x2, y2);
								p.m_gx.DrawLine(pen, x2, y2, lx, ly);
							}

							// Moves the next free row on that side below the label just placed.
							if (midAngle > 90 && midAngle < 270)
								leftLabelY = ly + size.Height;
							else
								rightLabelY = ly + size.Height;
						}
						else
						{
							// Without lines, the label is anchored on the rim at the mid angle and
							// aligned away from the pie. On a 3D pie, labels on the side facing
							// the viewer also drop by depth + 1.
							GeometryHelper.RotatePointRounded(midAngle, rx, ry, cx + offX, cy + offY, out lx, out ly);
							labelRect.Size = size;
							if (midAngle > 90 && midAngle < 270)
							{
								align = StringAlignment.Far;
								labelRect.X = lx - size.Width;
							}
							else
							{
								align = StringAlignment.Near;
								labelRect.X = lx;
							}
							if (midAngle > 180)
							{
								lineAlign = StringAlignment.Far;
								labelRect.Y = ly - size.Height;
							}
							else
							{
								lineAlign = StringAlignment.Near;
								labelRect.Y = ly;
							}
							if (is3D && midAngle < 180)
							{
								labelRect.Y += depth + 1;
								ly += depth + 1;
							}

							// move the label away from the previous one
							if (!Rectangle.Intersect(lastLabel, labelRect).IsEmpty)
							{
								int gap;
								if (midAngle >= 45 && midAngle < 135)
								{
									gap = Math.Abs(lastLabel.Bottom - labelRect.Top) + 1;
									ly += gap;
									labelRect.Y += gap;
								}
								else if (midAngle >= 135 && midAngle < 225)
								{
									gap = Math.Abs(lastLabel.Left - labelRect.Right) + 1;
									lx -= gap;
									labelRect.X -= gap;
								}
								else if (midAngle >= 225 && midAngle < 315)
								{
									gap = Math.Abs(lastLabel.Top - labelRect.Bottom) + 1;
									ly -= gap;
									labelRect.Y -= gap;
								}
								else
								{
									gap = Math.Abs(lastLabel.Right - labelRect.Left) + 1;
									lx += gap;
									labelRect.X += gap;
								}
							}
							lastLabel = labelRect;
						}
					}

					pen.Dispose();
					DrawTextStyles style = p.m_attributesThis.pointLabels.richText ? DrawTextStyles.RichText : DrawTextStyles.None;
					DrawText drawText = new DrawText(p.m_attributesThis.pointLabels.textColor, align, lineAlign, style);
					p.PaintPointLabel(drawText, label, new Point(lx, ly));
					drawText.Dispose();
				}

				// Advances by the signed sweep, so the reverse pass walks backward.
				angle += sweep;
				p.EndLoop(0, 0);
			}

			if (clipRegion != null)
			{
				p.m_gx.Clip = oldClip;
				clipRegion.Dispose();
				oldClip.Dispose();
			}
			p.m_nValues -= count - 1;
			p.m_currentPoint = p.m_lastPoint;
		}

		/// <summary>
		/// Rebuilds the painted geometry, converts the mouse position into an angle on the ellipse,
		/// and then subtracts slice sweeps from the start angle until it falls below that angle.
		/// The slice found is hit when the distance lies between its inner and outer radius.
		/// </summary>
		bool IGalleryTypeHitTest.HitTest(int nStacked, PaintMarkBase p, int x, int y, out IUIObject uio)
		{
			uio = null;
			if (p.m_dTotalSeries == 0)
				return false;

			bool is3D = p.IsFlag(AttributesFlags.Show3D);
			PercLabelInfo pli;
			int cx, cy, rx, ry, depth, separation;
			Rectangle pane;
			bool clip;
			GetPieRect(p, out pli, out cx, out cy, out rx, out ry, out pane, out clip, out depth, out separation);
			if (rx == 0 || ry == 0)
				return false;

			bool exploded = p.m_attributesThis.sliceSeparation != 0 || p.IsMulti(MultiFlag.SeparateSlice) || explodingMode != ExplodingMode.None;
			// The y difference is reversed because screen y grows downward, while angles are
			// measured upward.
			int dy = cy - y;
			int dx = x - cx;
			int dist = (int) Math.Sqrt(dx*dx+(double)(dy*dy));
			double ao = GeometryHelper.ArcTangentDegrees(dx/(double)rx, dy/(double)ry);
			GeometryHelper.NormalizeAngle(ref ao);
			IData scrInf = p.m_scaleInfo.m_data;

			int rotation = (!exploded && is3D && p.m_engine3D.Rotated) ? p.m_engine3D.AngleY : 0;
			double start = ((exploded && is3D) ? 90 : startAngle) - rotation;
			GeometryHelper.NormalizeAngle(ref start);

			int point = 0;
			// When the mouse angle lies past the start, the matching slice comes after the sweep
			// wraps through 0. The loop walks until start goes negative, steps back one slice and
			// adds 360.
			if (ao > start)
			{
				while (start >= 0)
				{
					start -= Math.Abs(DataValues.ZeroIfHidden(scrInf.Y[p.m_currentSeries, point]) / p.m_dTotalSeries * 360);
					point++;
				}
				point--;
				start += Math.Abs(DataValues.ZeroIfHidden(scrInf.Y[p.m_currentSeries, point]) / p.m_dTotalSeries * 360);
				start += 360;
			}

			for (; point < scrInf.Points; point++)
			{
				double value = DataValues.ZeroIfHidden(scrInf.Y[p.m_currentSeries, point]);
				start -= Math.Abs(value / p.m_dTotalSeries * 360);
				if (start < ao)
				{
					int outer = 0;
					int inner = 0;
					int innerX = 0;
					int innerY = 0;
					p.SelectPoint(p.m_currentSeries, point, false);
					int sep = GetSeparationValue(p.m_attributesThis.sliceSeparation, point, scrInf.Points);
					if (sep != 0)
					{
						// A separated slice extends the outer radius and leaves a gap of the same
						// size as its inner radius.
						innerX = sep * rx / 100;
						innerY = sep * ry / 100;
					}

					int px, py;
					GeometryHelper.RotatePointRounded(ao, rx + innerX, ry + innerY, 0, 0, out px, out py);
					outer = (int)Math.Sqrt(px*px + py*py);

					if (nStacked == 13)
					{
						innerX += rx - rx * doughnutThickness / 100;
						innerY += ry - ry * doughnutThickness / 100;
					}
					if (innerX != 0 || innerY != 0)
					{
						int hx, hy;
						GeometryHelper.RotatePointRounded(ao, innerX, innerY, 0, 0, out hx, out hy);
						inner = (int)Math.Sqrt(hx*hx + hy*hy);
					}

					// For example, rx = ry = 100 with sep 20 gives outer 120 and inner 20, so a
					// distance of 50 hits.
					if (dist <= outer && dist >= inner)
					{
						p.m_currentPoint = point;
						return true;
					}

					// the side of a 3D pie
					if (!p.IsFlag(AttributesFlags.Show3D) || !(ao >= 180))
						return false;
					p.m_currentPoint = point;
					return y + (py - cy) <= depth;
				}
			}
			return false;
		}

		void IRequiresAmbient.SetAmbient( IAmbient ambient )
		{
			this.ambient = ambient;
		}

		/// <summary>
		/// Invalidates rendering
		/// </summary>
		void Repaint()
		{
			if (ambient != null)
				ambient.Repaint((RepaintFlags)0x1000020);
		}

		/// <summary>
		/// Sets or clears the given bits and then repaints.
		/// </summary>
		void SetFlag( PieFlags flags, bool onOff )
		{
			if ( onOff )
				this.flags |= flags;
			else
				this.flags &= ~flags;
			Repaint();
		}
        
		/// <summary>
		/// Return a string representation of the receiver.
		/// </summary>
		/// <returns>The receiver as a string.</returns>
		public override string ToString()
		{
			if (designString != null)
				return designString;
			else
				return "Pie/Doughnut";
		}


		#region Properties

		/// <summary>
		/// Gets/sets the maximum margin reserved for the labels.
		/// </summary>
		[SfxDescription("Pie.MaximumLabelMargin")]
		[NotifyParentProperty(true)]
		[DefaultValue(70)]
		public int MaximumLabelMargin	
		{
			get { return maxLabelMargin; }
			// Clamped to the range 0 to 100.
			set { maxLabelMargin = Math.Max( 0, Math.Min( value, 100 ) ); Repaint(); }
		}

		/// <summary>
		/// Gets/sets the aspect ratio of the pie.
		/// </summary>
		[SfxDescription("Pie.Square")]
		[NotifyParentProperty(true)]
        [DefaultValue(true)]
		public bool Square
		{
			get { return ( flags & PieFlags.Square2 ) != 0; }
			set { SetFlag( PieFlags.Square2, value ); }
		}

		/// <summary>
		/// Gets/sets a value indicating whether the pie is to be rendered with shadows.
		/// </summary>
		[SfxDescription("Pie.Shadows")]
		[NotifyParentProperty(true)]
        [DefaultValue(false)]
		public bool Shadows
		{
			get { return ( flags & PieFlags.Shadows2 ) != 0; }
			set { SetFlag( PieFlags.Shadows2, value ); }
		}

		[SfxDescription("Pie.LabelsInside")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool LabelsInside
		{
			get { return ( flags & PieFlags.LabelsInside2 ) != 0; }
			set { SetFlag( PieFlags.LabelsInside2, value ); }
		}

		[SfxDescription("Pie.ShowLines")]
		[NotifyParentProperty(true)]
        [DefaultValue(true)]
        public bool ShowLines
        {
			get { return ( flags & PieFlags.ShowLines2 ) != 0; }
            set { SetFlag( PieFlags.ShowLines2, value ); }
        }

		[SfxDescription("Pie.ExplodingMode")]
		[NotifyParentProperty(true)]
		[DefaultValue(ExplodingMode.None)]
		public ExplodingMode ExplodingMode
		{
			get { return explodingMode; }
			set { explodingMode = value; Repaint(); }
		}

		[SfxDescription("Pie.SliceSeparation")]
		[NotifyParentProperty(true)]
		[DefaultValue(20)]
		public int SliceSeparation
		{
			get { return sliceSeparation; }
			set
			{
				sliceSeparation = value;
				Repaint();
			}
		}

		[SfxDescription("Pie.Stacked")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Stacked
		{
			get { return (flags&PieFlags.Stacked2)!=0; }
            set
            {
                SetFlag( PieFlags.Stacked2, value );
				if ( ambient != null )
				{
					AttributesBase ab = ambient.GlobalAttributes;
					// GetProperties depends on Stacked, so the cached typeProp is rebuilt before
					// the repaint.
					ab.typeProp = ab.galleryType.GetProperties( (int)ab.gallery );
					ambient.Repaint( (RepaintFlags)0x1000030 );
				}
            }
		}

		[NotifyParentProperty(true)]
		[DefaultValue(50)]
		[SfxDescription("Pie.DoughnutThickness")]
		public int DoughnutThickness
		{
            get { return doughnutThickness; }
			// Clamped to the range 0 to 100, so the hole ranges from the full pie down to nothing.
			set { doughnutThickness = Math.Max( 0, Math.Min( value, 100 ) ); Repaint(); }
		}
			
		[SfxDescription("Pie.LabelLineBreak")]
		[DefaultValue(10)]
		[NotifyParentProperty(true)]
		public int LabelLineBreak
		{
			get { return labelLineBreak; }
			set { labelLineBreak = value; Repaint(); }
		}

		[NotifyParentProperty(true)]
		[SfxDescription("Pie.StartAngle")]
		[DefaultValue(90)]
		public int StartAngle
		{
			get { return startAngle; }
			set { startAngle = value; Repaint(); }
		}
		#endregion
	}
}
