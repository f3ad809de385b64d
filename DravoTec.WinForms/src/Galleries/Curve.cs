/*
 * Draws a smoothed line or filled area through one series of chart points, using either the
 * graphics object's DrawCurve with a tension or a natural cubic spline computed here. Paint is
 * called once per data point and works in two passes. The first pass stores pixel positions in the
 * points buffer and records segments wherever hidden points or pen and brush changes break the
 * line. At the last point it pads the buffer with neighbouring values, solves the spline and
 * rewinds to the first point. The second pass draws each segment as the walk reaches it and paints
 * the markers, and Reset clears the state for the next paint.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;
using SfxDescriptionAttribute = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

namespace DravoTec.WinForms.Galleries
{
	/// <include file='CommentsGallery.xml' path='Comments/Comment[@name="Curve"]/*'/>
    [System.ComponentModel.Design.Serialization.DesignerSerializer(
                                                       "DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.2893.24841",
                                                       typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]    
	public sealed class Curve : IGalleryType, IPersistable, IRequiresAmbient
	{
		private IAmbient ambient0;
		private int prevX;
		private int prevY;
		/// <summary>
		/// Next free slot in points; it starts at marker, so the slots below it are left for
		/// padding.
		/// </summary>
		private int index;
		private bool secondPass;
		/// <summary>
		/// Pixel buffer sized for every marked point plus marker slots of padding at each end.
		/// </summary>
		private Point[] points;
		/// <summary>
		/// Together with rightSide, this holds the tridiagonal system solved by ComputeSpline;
		/// secondDerivative receives one solved value per buffer slot.
		/// </summary>
		private double[] diagonal;
		private double[] rightSide;
		private double[] secondDerivative;
		/// <summary>
		/// Flat list of four-int groups: a last flag, the data point where the segment starts, its
		/// first buffer slot, and the slot just past its end.
		/// </summary>
		private ArrayList segmentList;
		private int[] segments;
		/// <summary>
		/// Buffer slot where the segment being collected begins; m_nPrev holds the matching data
		/// point.
		/// </summary>
		private int nClippedIndex;
		private int m_nPrev;
		/// <summary>
		/// Offset of the next four-int group in segments to draw during the second pass.
		/// </summary>
		private int drawIndex;
		private bool useNativeCurve;
		private bool useCurvePath;
		private int marker;
		private int lastIndex;
		private float tension;
		private bool trueCurve;
		private string designString;

		public Curve()
		{
			// Up to this many neighbouring points are kept on each side of the drawn range.
			// DrawSpline also compares a segment's start against the literal 2, which equals this
			// value.
			marker = 2;
			trueCurve = true;
			tension = (float)0.5;
		}

		void IPersistable.Serialize(bool writeMode, IPersistBase serializer)
		{
			// These defaults are the same values the constructor sets.
			serializer.Serialize("Native", ref trueCurve, true);
			serializer.Serialize("Tension", ref tension, (float)0.5);
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient) {ambient0 = ambient;}

		void IGalleryType.Reset()
		{
			this.Reset();
		}

		/// <include file='CommentsGallery.xml' path='Comments/Comment[@name="Curve.Reset"]/*'/>
		internal void Reset()
		{
			// segmentList must already exist here; Paint calls InitBuffers before this on the
			// first point, and InitBuffers creates it.
			index = marker;
			secondPass = false;
			nClippedIndex = marker;
			segmentList.Clear();
			segments = null;
			drawIndex = 0;
		}

		int IGalleryType.GetNumSeries(int NumPoints)
		{
			return 1;
		}

		GalleryProp IGalleryType.GetProperties(int index)
		{
			// Index 6 adds NeedPen and Marker and drops MustCluster; every other index gets the
			// second set.
			if (index == 6)
				return GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Marker | GalleryProp.XY |
					GalleryProp.Centered | GalleryProp.Axis | GalleryProp.NoClip;
			else
				return GalleryProp.Connected | GalleryProp.MustCluster | GalleryProp.XY |
					GalleryProp.Centered | GalleryProp.Axis | GalleryProp.NoClip;
		}

		object IGalleryType.GetAttr(int index, GalleryAttribute gAttr, object left, PaintMarkBase pmThis)
		{
			switch (gAttr)
			{
				case GalleryAttribute.DesignString:
					// The stored string is what ToString returns instead of "Curve".
					designString = left as string;
					return null;
				case GalleryAttribute.Highlight:
					return Chart.GenerateHighlight(Gallery.Lines, left);
			}
			return null;
		}

		void IGalleryType.Paint(int nIndex, PaintMarkBase _p, out int nMaxSeries, out int nMarkOffset)
		{
			nMaxSeries = 0;
			nMarkOffset = 1;

			if (_p.m_bFirst)
			{	// INIT
				InitBuffers(_p);
				Reset();
				m_nPrev = _p.m_firstPoint;
			}

			int x = _p.m_p3DMarker.x;
			int y = _p.m_p3DMarker.y;

			// Drawing pass. A segment is drawn on the call one step after its starting data point.
			// For example, with m_pointSign 1, a segment starting at point 0 is drawn while point
			// 1 is painted.
			if (secondPass)
			{	// DRAWING PASS
				if (drawIndex < segments.Length && segments[drawIndex + 1] == _p.m_currentPoint - _p.m_pointSign)
				{
					DrawSegments(_p, drawIndex, drawIndex + 4);
					drawIndex += 4;
				}

				bool bCurve = !_p.IsFlag(AttributesFlags.Show3D) && (_p.m_attributesThis.gallery == Gallery.Curve);
				Line.PaintPointMarker(_p, prevX, prevY, _p.m_p3DMarker.x, _p.m_p3DMarker.y, bCurve);

				if (_p.m_dValue != double.MaxValue)
					index++;

				if (_p.m_currentPoint == _p.m_lastPoint)
					Reset();

				prevX = x;
				prevY = y;
				return;
			}

			// Null values (double.MaxValue) are neither buffered nor counted during collection.
			if (_p.m_dValue == double.MaxValue)
				return;

			bool bAdd = true;
			if (_p.m_hiddenCount != 0)
			{
				bool bNewSegment;
				// When any point is hidden, a hidden point closes the run buffered so far and is
				// not stored itself. A visible point moves the segment start to itself.
				if (_p.m_hidden)
				{
					bNewSegment = AddSegment(_p, true);
					bAdd = false;
				}
				else
					bNewSegment = true;

				if (bNewSegment)
				{
					m_nPrev = _p.m_currentPoint;
					nClippedIndex = index;
				}
			}

			// A pen or brush change closes the current run at the previous slot, so the new run
			// starts at index - 1 and shares the joining point with the one before it.
			if (((_p.m_flags & (PaintMarkFlags.NewBrush | PaintMarkFlags.NewPen)) != 0) && (index != marker) && bAdd)
			{
				if (AddSegment(_p, false))
				{
					m_nPrev = _p.m_currentPoint - _p.m_pointSign;
					nClippedIndex = index - 1;
				}
			}

			if (bAdd)
			{
				points[index].X = x;
				points[index].Y = _p.m_xyValue;
				lastIndex = index;
				index++;
			}

			_p.m_nValues++;

			// The final segment is closed, and m_currentPoint is rewound to one step before the
			// first point in the direction of m_pointSign for the drawing pass. FinishPoints then
			// pads the buffer and solves the spline before anything is drawn.
			if (_p.m_currentPoint == _p.m_lastPoint)
			{	// LAST POINT
				AddSegment(_p, true);
				secondPass = true;
				index = marker;
				_p.m_currentPoint = _p.m_firstPoint - _p.m_pointSign;
				_p.m_bHitMarker = false;
				m_nPrev = _p.m_firstPoint;
				FinishPoints(_p);
			}

			drawIndex = 0;
		}

		private void InitBuffers(PaintMarkBase _p)
		{
			int nPointBitmap = _p.m_scaleInfo.m_nNumMark;

			// 3D charts always use the computed spline; trueCurve off also forces it.
			if (_p.IsFlag(AttributesFlags.Show3D))
				useNativeCurve = false;
			else
			{
				GraphicsExCaps caps = _p.m_gx.Caps;
				useNativeCurve = ((caps & GraphicsExCaps.DrawCurve) != 0);
				useCurvePath = ((caps & GraphicsExCaps.UsePath) != 0);
			}

			if (!trueCurve)
				useNativeCurve = false;

			if (segmentList == null)
				segmentList = new ArrayList();

			// For example, 10 marked points give a 14-slot buffer. The buffers are reallocated
			// only when this size changes.
			nPointBitmap += marker * 2;

			if ((points != null) && (points.Length == nPointBitmap))
				return;

			points			= new Point[nPointBitmap];
			diagonal		= new double[nPointBitmap];
			rightSide		= new double[nPointBitmap];
			secondDerivative	= new double[nPointBitmap];
		}

		private bool DrawCurve(PaintMarkBase _p, int start, int count, int startPoint)
		{
			int nLength = points.Length;
			if (start >= nLength)
				return true;

			// count is the number of pieces; one fewer than the remaining slots is the most that
			// still leaves an end point.
			int nCount = Math.Min(nLength - start - 1, count);

			// When hit-testing with X data or the computed spline, a multi-piece run is tested one
			// piece at a time. On the first hit, m_currentPoint is set to the point after that
			// piece and false is returned.
			if (_p.m_bDetecting && (((_p.m_flags & PaintMarkFlags.UseXData) != 0) || !useNativeCurve) && (nCount > 1))
			{	// DETECT ONE PIECE AT A TIME
				for (int j = 0; j < nCount; j++)
				{
					int nNext = startPoint + _p.m_pointSign;
					if (!DrawCurve(_p, start, 1, startPoint))
					{
						_p.m_currentPoint = nNext;
						return false;
					}
					start++;
					startPoint = nNext;
				}
				return true;
			}

			if (useNativeCurve)
			{
				try
				{
					if (_p.m_attributesThis.gallery == Gallery.CurveArea)
					{
						// The area outline runs from the curve's last point down to m_xyZero, back
						// along the baseline, and up to the first point, closing the fill.
						Point[] pts = new Point[4];
						using (GraphicsPath gp = new GraphicsPath())
						{
							gp.AddCurve(points, start, nCount, tension);

							pts[0] = points[start + nCount];
							pts[1] = new Point(points[start + nCount].X, _p.m_xyZero);
							pts[2] = new Point(points[start].X, _p.m_xyZero);
							pts[3] = points[start];
							gp.AddLines(pts);
							_p.m_gx.FillPath(_p.m_brushFill, gp);
							_p.m_gx.DrawPath(_p.m_penBorder, gp);
						}

						if (_p.IsFlag(AttributesFlags.InternalBorder))
						{
							for (int j = start; j < start + nCount; j++)
								_p.m_gx.DrawLine(_p.m_penBorder, points[j].X, points[j].Y, points[j].X, _p.m_xyZero);
						}
					}
					else if (!useCurvePath)
						_p.m_gx.DrawCurve(_p.m_penBorder, points, start, nCount, tension);
					else
					{
						using (GraphicsPath gp = new GraphicsPath())
						{
							gp.AddCurve(points, start, nCount, tension);
							_p.m_gx.DrawPath(_p.m_penBorder, gp);
						}
					}
				}
				catch (OutOfMemoryException)
				{
				}
			}
			else
			{
				// Each piece spans slots start and start + 1 and uses the second derivatives
				// filled in by ComputeSpline.
				for (int j = 0; j < nCount; j++, start++)
					DrawSpline(_p, start, j, nCount, points[start].X, points[start].Y, points[start + 1].X, points[start + 1].Y);
			}

			// A true return means no hit, or no detection at all; false tells DrawSegments to
			// stop.
			if (!_p.m_bDetecting || !_p.DetectCheck())
				return true;

			int endPoint = startPoint + count * _p.m_pointSign;

			if (_p.m_pointSign > 0)
				_p.m_currentPoint = startPoint;
			else
				_p.m_currentPoint = endPoint;

			// For a multi-piece run without X data, the hit is narrowed to the point under
			// m_xDetect (the axis value minus 1). It is then clamped between the run's start and
			// end points.
			if (((_p.m_flags & PaintMarkFlags.UseXData) == 0) && (nCount != 1))
			{
				_p.m_currentPoint = (int)_p.m_axisX.PixelToValue(_p.m_xDetect) - 1;

				if (startPoint > endPoint)
					AxisFormatHelper.Swap(ref startPoint, ref endPoint);

				_p.m_currentPoint = Math.Max(_p.m_currentPoint, startPoint);
				_p.m_currentPoint = Math.Min(_p.m_currentPoint, endPoint);
			}

			return false;
		}

		private int AddExtraPoints(PaintMarkBase _p, int point, int bufferIndex, int step)
		{
			int nAdded = 0;

			// Walks outward from point by step, skipping null values and stopping at either end of
			// the data. Each found value is written one slot further in the step direction, until
			// marker points are added.
			while (nAdded < marker)
			{
				point += step * _p.m_pointSign;
				if ((point < 0) || (point >= _p.m_scaleInfo.m_pointCount))
					break;

				double value = _p.m_scaleInfo.m_data.Y[_p.m_currentSeries, point];
				if (DataValues.IsNull(value))
					continue;

				bufferIndex += step;
				points[bufferIndex].Y = _p.m_axisY.ValueToPixel(_p.m_scaleInfo, value);
				points[bufferIndex].X = _p.GetMarkerPos(_p.m_currentSeries, point, out value);
				nAdded++;
			}

			return nAdded;
		}

		private bool AddSegment(PaintMarkBase _p, bool bLast)
		{
			// A run holding at most one buffered point has nothing to draw and is not recorded.
			if (Math.Abs(index - nClippedIndex) <= 1)
				return false;

			segmentList.Add(bLast ? 1 : 0);
			segmentList.Add(m_nPrev);
			segmentList.Add(nClippedIndex);
			segmentList.Add(index);

			return true;
		}

		private void FinishPoints(PaintMarkBase _p)
		{
			int nStart = marker;
			int nBefore = AddExtraPoints(_p, _p.m_firstPoint, marker, -1);
			// For example, with marker 2 and only one earlier point found, j is 1 and slot 0 gets
			// a copy of slot 1. Every buffer slot then holds a real coordinate.
			int j = nStart - nBefore;
			Point pSave = points[j];

			for (j--; j >= 0; j--)
				points[j] = pSave;	// DUPLICATE FIRST POINT

			int nAfter = AddExtraPoints(_p, _p.m_lastPoint, lastIndex, 1);
			j = lastIndex + nAfter;

			if (j < points.Length)
			{
				pSave = points[j];
				for (j++; j < points.Length; j++)
					points[j] = pSave;	// DUPLICATE LAST POINT
			}

			// The spline is solved over the padded range, so the curve near a segment's ends bends
			// toward its neighbouring points.
			if (!useNativeCurve)
				ComputeSpline(nStart - nBefore, lastIndex + nAfter);

			segments = (int[])segmentList.ToArray(typeof(int));
		}

		private void DrawSegments(PaintMarkBase _p, int start, int end)
		{
			if (_p.m_regionClip != null)
				_p.m_gx.Clip = _p.m_regionClip;

			end = Math.Min(segments.Length, end);

			for (int j = start; j < end;)
			{
				// Skips the group's last flag. The piece count is one less than the slot distance;
				// for example, slots 2 to 6 hold four points and three pieces.
				j++;
				int nStartPoint = segments[j++];
				int nStartIndex = segments[j++];
				int nEndIndex = segments[j++];
				int nCount = Math.Abs(nEndIndex - nStartIndex) - 1;

				if ((nCount >= 1) && !DrawCurve(_p, nStartIndex, nCount, nStartPoint))
					break;
			}

			// Clipping is restored to the full region after drawing.
			if (_p.m_regionClip != null)
				_p.m_gx.Clip = _p.m_regionFull;
		}

		private double PointStep(int j)
		{
			return points[j + 1].X - points[j].X;
		}

		/// <summary>
		/// Builds a natural cubic spline with zero second derivatives at both ends. Forward
		/// elimination and back substitution then solve the tridiagonal system. Zero x spacings are
		/// replaced by 1 so the divisions stay finite.
		/// </summary>
		private void ComputeSpline(int start, int end)
		{
			int j;

			for (j = start + 1; j < end; j++)
			{
				diagonal[j] = 2 * (points[j + 1].X - points[j - 1].X);
				if (diagonal[j] == 0.0)
					diagonal[j] = 1.0;
			}

			for (j = start + 1; j < end; j++)
			{
				double dNext = PointStep(j);
				if (dNext == 0.0)
					dNext = 1.0;

				double dPrev = PointStep(j - 1);
				if (dPrev == 0.0)
					dPrev = 1.0;

				rightSide[j] = 6.0 * ((points[j + 1].Y - points[j].Y) / dNext - (points[j].Y - points[j - 1].Y) / dPrev);
			}

			secondDerivative[start] = 0.0;
			secondDerivative[end] = 0.0;

			for (j = start + 1; j < end - 1; j++)
			{
				rightSide[j + 1] -= rightSide[j] * PointStep(j) / diagonal[j];
				diagonal[j + 1] -= PointStep(j) * PointStep(j) / diagonal[j];
			}

			for (j = end - 1; j > start; j--)
				secondDerivative[j] = (rightSide[j] - PointStep(j) * secondDerivative[j + 1]) / diagonal[j];
		}

		private void DrawSpline(PaintMarkBase _p, int start, int piece, int pieces, int x1, int y1, int x2, int y2)
		{
			int xSign = _p.m_scaleInfo.m_xSign;

			// Multiplying by m_xSign lets the same comparisons work on a reversed X axis. A piece
			// lying wholly before the minimum or past the maximum pixel is skipped.
			if ((x1 * xSign < _p.m_minXPix * xSign) && (x2 * xSign < _p.m_minXPix * xSign))
				return;
			if ((x1 * xSign > _p.m_maxXPix * xSign) && (x2 * xSign > _p.m_maxXPix * xSign))
				return;

			IGraphicsEx gx = _p.m_gx;
			int y = 0;
			int xPos;

			if (!_p.IsFlag(AttributesFlags.Show3D))
			{
				if (x1 > x2)
				{
					AxisFormatHelper.Swap(ref x1, ref x2);
					AxisFormatHelper.Swap(ref y1, ref y2);
				}

				x1 = Math.Max(_p.m_minXPix, x1);
				x2 = Math.Min(_p.m_maxXPix, x2);

				bool bPrevClipped = true, bClipped = true;
				int lastX = 0, lastY = 0;
				SmoothFlags smooth = gx.Smooth;
				// Smoothing is switched off during the pixel walk and restored afterwards.
				gx.Smooth = 0;

				// Walks one pixel column at a time. Values outside the plot are clamped and
				// flagged as clipped, and a line is drawn only when the previous or current column
				// is inside. This keeps clamped runs from drawing along the plot edge.
				for (xPos = x1; xPos <= x2; xPos++)
				{
					if (xPos == x1)
						y = y1;
					else if (xPos == x2)
						y = y2;
					else
						y = SplineValue(xPos, start);

					if ((y > _p.m_minYPix) || (y < _p.m_maxYPix))
					{
						y = Math.Min(y, _p.m_minYPix);
						y = Math.Max(y, _p.m_maxYPix);
						bClipped = true;
						_p.m_clippedFlags = Outside.Up;
					}
					else
						bClipped = false;

					if (xPos == x1)
					{
						lastX = xPos;
						lastY = y;
					}

					if (!bPrevClipped || !bClipped)
					{
						gx.DrawLine(_p.m_penBorder, lastX, lastY, xPos, y);
						lastX = xPos;
						lastY = y;
					}

					if (_p.m_attributesThis.gallery == Gallery.CurveArea)
						gx.FillRectangle(_p.m_brushFill, xPos, y, 1, _p.m_xyZero - y);

					bPrevClipped = bClipped;
				}

				gx.Smooth = smooth;

				if (_p.m_attributesThis.gallery != Gallery.CurveArea)
					return;

				// The area piece gets its baseline. It gets a left edge only at the series start,
				// and a right edge at the series end or when internal borders are on.
				gx.DrawLine(_p.m_penBorder, x1, _p.m_xyZero, x2, _p.m_xyZero);

				if (_p.m_currentPoint == _p.m_firstPoint + 1)
					gx.DrawLine(_p.m_penBorder, x1, _p.m_xyZero, x1, y1);

				if ((_p.m_currentPoint == _p.m_lastPoint) || _p.IsFlag(AttributesFlags.InternalBorder))
					gx.DrawLine(_p.m_penBorder, xPos - 1, _p.m_xyZero, xPos - 1, y);

				return;
			}

			IEngine3D engine = _p.m_engine3D;
			int zFront = _p.m_p3DMarker.z;
			int zBack = zFront;
			Point3D ptVisible;

			// The visibility test picks which z depth is the front, so zFront and zBack straddle
			// the series depth m_zWidth in the right order.
			if (engine.IsVisible(0, 0, -100, out ptVisible))
				zBack += _p.m_zWidth;
			else
				zFront += _p.m_zWidth;

			int sideX = _p.m_bDetecting ? x1 : x2;
			Face sideFace;

			if (x1 <= x2)
				sideFace = _p.m_bDetecting ? Face.Left : Face.Right;
			else
			{
				AxisFormatHelper.Swap(ref x1, ref x2);
				AxisFormatHelper.Swap(ref y1, ref y2);
				sideFace = _p.m_bDetecting ? Face.Right : Face.Left;
			}

			// Only the last piece of a run may get a side face, and only for area charts.
			if (piece != pieces - 1)
				sideFace = 0;

			Face faces;
			if (_p.m_attributesThis.gallery == Gallery.CurveArea)
				faces = Face.Front | Face.Back | Face.Top | Face.Bottom | Face.NoSideBorders;
			else
			{
				faces = Face.Top | Face.Bottom | Face.NoSideBorders;
				sideFace = 0;
			}

			Point3D ptFrom = default(Point3D);
			Point3D ptTo = default(Point3D);
			ptFrom.z = zFront;
			ptTo.z = zBack;
			y = y1;
			bool bOutside = false;
			xPos = x1;

			// Steps across the piece in strips of at most 6 pixels, each drawn as a trapezoid
			// between the previous and the new spline value.
			while (xPos < x2)
			{
				ptFrom.x = xPos;
				ptFrom.y = y;
				xPos += 6;
				xPos = Math.Min(xPos, x2);
				ptTo.x = xPos;
				y = SplineValue(xPos, start);

				if (_p.m_attributesThis.gallery == Gallery.CurveArea)
				{
					y = Math.Min(y, _p.m_minYPix);
					y = Math.Max(y, _p.m_maxYPix);
					ptFrom.y = Math.Min(ptFrom.y, _p.m_minYPix);
					ptFrom.y = Math.Max(ptFrom.y, _p.m_maxYPix);
					ptTo.y = _p.m_xyZero;

					Face areaFaces = faces;
					if ((ptFrom.x == sideX) || (ptTo.x == sideX))
						areaFaces |= sideFace;

					engine.Trapezoid(gx, ptFrom, ptTo, _p.m_brushFill, _p.m_penBorder, (_p.m_clippedFlags != 0) ? _p.m_brushClipped : null,
						areaFaces, Flag3D.None, 0, y - ptFrom.y);
					continue;
				}

				ptTo.y = y;

				if (!bOutside && (y <= _p.m_minYPix) && (y >= _p.m_maxYPix))
				{	// INSIDE
					bOutside = false;
				}
				else
				{
					// A flat strip outside the plot is skipped; this also keeps the crossing
					// formula below from dividing by zero.
					if (y == ptFrom.y)
						continue;

					_p.m_clippedFlags = Outside.Up;

					// The strip is intersected with the bottom edge (m_minYPix) first and then
					// with the top edge. When neither crossing lies within the strip, the strip
					// stays outside and is skipped. Otherwise an inside-to-outside strip ends at
					// the crossing, and an outside-to-inside strip starts there.
					int clipX = (int)((_p.m_minYPix - ptFrom.y) * (xPos - ptFrom.x) / (double)(y - ptFrom.y) + ptFrom.x);
					int clipY;

					if ((clipX < ptFrom.x) || (clipX > xPos))
					{
						clipX = (int)((_p.m_maxYPix - ptFrom.y) * (xPos - ptFrom.x) / (double)(y - ptFrom.y) + ptFrom.x);
						if ((clipX < ptFrom.x) || (clipX > xPos))
						{
							bOutside = true;
							continue;
						}
						clipY = _p.m_maxYPix;
					}
					else
						clipY = _p.m_minYPix;

					if (!bOutside)
					{
						ptTo.x = clipX;
						ptTo.y = clipY;
					}
					else
					{
						ptFrom.x = clipX;
						ptFrom.y = clipY;
					}

					bOutside = (y > _p.m_minYPix) || (y < _p.m_maxYPix);
				}

				engine.Trapezoid(gx, ptFrom, ptTo, _p.m_brushFill, _p.m_penBorder, null, faces, Flag3D.None, ptFrom.y - ptTo.y, ptTo.y - ptFrom.y);
			}

			if (_p.m_attributesThis.gallery != Gallery.CurveArea)
				return;

			if (_p.IsFlag(AttributesFlags.InternalBorder) || (start == 2))
			{
				engine.MoveTo3D(gx, x1, _p.m_xyZero, zFront);
				engine.LineTo3D(gx, _p.m_penBorder, x1, y1, zFront);
				engine.LineTo3D(gx, _p.m_penBorder, x1, y1, zBack);
			}
		}

		private static double Cubic(double t)
		{
			return t * t * t - t;
		}

		/// <summary>
		/// Standard spline evaluation with t from 0 to 1 across the piece: a linear term plus a
		/// cubic correction weighted by the two second derivatives. For example, at t = 0.5 both
		/// Cubic terms are -0.375.
		/// </summary>
		private int SplineValue(int x, int j)
		{
			double step = PointStep(j);
			if (step == 0.0)
				step = 1.0;

			double t = (x - points[j].X) / step;
			double linear = t * points[j + 1].Y + (1.0 - t) * points[j].Y;
			double curve = PointStep(j) * PointStep(j) * (Cubic(t) * secondDerivative[j + 1] + Cubic(1.0 - t) * secondDerivative[j]) / 6.0;

			return (int)(linear + curve);
		}

		/// <summary>
		/// A change to Native or Tension asks the ambient, if one was set, to repaint and
		/// invalidate the gallery.
		/// </summary>
		private void NotifyChange()
		{
			if (ambient0 != null)
				ambient0.Repaint(RepaintFlags.Gallery | RepaintFlags.Invalidate);
		}

		public override string ToString()
		{
			if (designString != null)
				return designString;

			return "Curve";
		}

		[SfxDescriptionAttribute("Curve.Native")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool Native
		{
			get
			{
				return trueCurve;
			}
			set
			{
				trueCurve = value;
				NotifyChange();
			}
		}

		[DefaultValue(0.5f)]
		[SfxDescriptionAttribute("Curve.Tension")]
		[NotifyParentProperty(true)]
		public float Tension
		{
			get
			{
				return tension;
			}
			set
			{
				tension = value;
				NotifyChange();
			}
		}
	}
}
