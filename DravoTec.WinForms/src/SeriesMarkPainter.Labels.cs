/*
 * Draws the value label for the current data point and computes where markers and clipped line
 * segments go. PaintCurrentPointLabel reads the point's value, picks a cached DrawText style by
 * which side of m_iniValue the value lies, and offsets the label away from the marker. It then
 * builds the text, passes it through the notify event, and calls PaintPointLabel, which queues it
 * on pointLabelOrganizer or draws it. ClipLineToRect relies on the two edge helpers, which add at
 * most two crossings into a shared points array.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using Math = System.Math;

namespace DravoTec.WinForms
{
  // -----------------------------------------------------------------------
  internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
		#region Methods

		// -------------------------------------------------------------------
		public override void PaintCurrentPointLabel (Point point, bool lastPoint)
		{
			int iPoint;
			double dValue;
			DrawText udtLabels=null;
			Point labelOffset;
			int angle;
			DrawTextStyles flags;
			StringAlignment alignment;
			StringAlignment lineAlignment;
			string label=null;
			int iLabelOffsetX=0,iLabelOffsetY=0;
			double d;

			// Hidden labels, clipped points and hit detection all return before m_currentPoint is
			// touched, so those exits need no restore.
			if(m_attributesThis.pointLabels.visible==false)
				return;

			if(lastPoint)
			{
				if(m_clippedFlagsLast!= Outside.None)
					return;
			}
			else if(m_clippedFlags!= Outside.None)
				return;

			if(m_bDetecting)
				return;

			iPoint=m_currentPoint;

			// For the last point the index steps back by m_pointSign for this call only; every
			// later exit restores it from iPoint.
			if(lastPoint)
				m_currentPoint-=m_pointSign;

			dValue=m_scaleInfo.m_data.Y[m_currentSeries,m_currentPoint];
			if(DataValues.IsHiddenValue(dValue))
			{
				m_currentPoint=iPoint;
				return;
			}

			labelOffset=m_labelOffset;
			// The angle is kept in tenths of a degree, so 45 becomes 450 here and is divided by
			// 10.0 again before conversion to radians.
			angle=m_attributesThis.pointLabels.angle*10;
			flags=DrawTextStyles.NoClipping;

			if(m_attributesThis.pointLabels.richText)
				flags|=  DrawTextStyles.RichText;

			// Values below m_iniValue use a second, mirrored style with a negated X offset. Each
			// style is built on first use and reused while non-null.
			if((lastPoint ? dValue : m_dValue)<m_iniValue)
			{
				if (m_udtLabelsInvert==null)
				{
					alignment=m_labelsAlignment;
					lineAlignment=m_labelsLineAlignment;
					// With a horizontal scale and angle 0, or a vertical scale and a nonzero
					// angle, the horizontal alignment flips. Otherwise the line alignment flips.
					if (m_scaleInfo.m_bHorizontal==(angle==0))
						alignment=FlipAlignment(alignment);
					else
						lineAlignment=FlipAlignment(lineAlignment);
					m_udtLabelsInvert=new DrawText(m_attributesThis.pointLabels.textColor,alignment,lineAlignment,flags,angle);
				}

				udtLabels=m_udtLabelsInvert;
				labelOffset.X=-labelOffset.X;
			}
			else
			{
				if(	m_udtLabels==null)
				{
					m_udtLabels=new DrawText(m_attributesThis.pointLabels.textColor,m_labelsAlignment,m_labelsLineAlignment,flags,angle);
				}

				udtLabels=m_udtLabels;
			}

			// get offset if we are drawing it next to the marker
			if((pointLabelOrganizer==null) && ((m_dwTypeProp&GalleryProp.Marker)!=0) && (m_attributesThis.markerShape!= MarkerShape.None))
			{
				// Worked example: with markerSize 4 and angle 0, the offset is (0, -5). At angle
				// 90 (stored as 900), cos is nearly zero and truncates to 0, so the offset becomes
				// (-5, 0).
				if (angle!=0)
				{
					d=GeometryHelper.ToRadians(angle/10.0);  // angle [deg]
					iLabelOffsetY= (int)(- Math.Cos(d) * (m_attributesThis.markerSize+1) );
					iLabelOffsetX= (int)(- Math.Sin(d) * (m_attributesThis.markerSize+1) );
				}
				else
				{
					iLabelOffsetX= 0;
					iLabelOffsetY=-(m_attributesThis.markerSize+1);
				}

				// Near line alignment moves the label by the negated offset and Far by the offset
				// itself. Center leaves it on the marker.
				if (m_labelsLineAlignment==StringAlignment.Near)
					labelOffset.Offset(-iLabelOffsetX,-iLabelOffsetY);
				else if (m_labelsLineAlignment==StringAlignment.Far)
					labelOffset.Offset(iLabelOffsetX,iLabelOffsetY);
			}

			// Without a format string, the value is divided by ScaleUnit and formatted with the Y
			// axis's active format.
			if(m_attributesThis.pointLabels.format == null)
				label= m_axisY.GetActiveFormat().FormatNumber(dValue/m_axisY.ScaleUnit);
			else
				label = chart.GetInfo(m_attributesThis.pointLabels.format, HitType.Point, m_currentSeries, m_currentPoint, GetInfoStringFlag.None);
			label=GetPointLabelFromEvent(m_axisY,label,m_currentSeries,m_currentPoint);

			labelOffset.Offset(m_labelOffsetUser.X,m_labelOffsetUser.Y);

			// For unconnected galleries that use initial values, a label centered both ways is
			// moved to the midpoint between the marker and the projected zero line along the value
			// axis.
			if (!m_bConnected && ((m_dwTypeProp&GalleryProp.UseIniValues)!=0)
				&& (m_attributesThis.pointLabels.alignment== StringAlignment.Center)
				&& (m_attributesThis.pointLabels.lineAlignment== StringAlignment.Center))
			{
				Point3D pt2=new Point3D();
				Point p;
				pt2.z=m_p3DMarker.z;
				if (m_scaleInfo.m_bHorizontal)
				{
					pt2.y=m_p3DMarker.y;
					pt2.x=m_xyZero;
					p=m_engine3D.Project(ref pt2);
					p.X=(point.X+p.X)/2;
				}
				else
				{
					pt2.x=m_p3DMarker.x;
					pt2.y=m_xyZero;
					p=m_engine3D.Project(ref pt2);
					p.Y=(point.Y+p.Y)/2;
				}
				point=p;
			}

			point.Y+=labelOffset.Y;
			point.X+=labelOffset.X;

			// A null label means the event handler suppressed it. The index is still restored
			// below.
			if (label!=null)
				PaintPointLabel(udtLabels, label,point);

			// get back the point
			m_currentPoint=iPoint;
		}



    // -----------------------------------------------------------------------
    public override void PaintPointLabel(DrawText drawText, string text, Point point)
    {
      // With an organizer, the label is only queued along with the marker clearance (markerSize +
      // 1, or 0 with no marker), so nothing is drawn here.
      if (pointLabelOrganizer != null)
      {
        int markerOffset = 0;
        if (((m_dwTypeProp & GalleryProp.Marker) != 0) && (m_attributesThis.markerShape != MarkerShape.None))
          markerOffset = m_attributesThis.markerSize + 1;
        pointLabelOrganizer.AddLabel(drawText, text, point, markerOffset, m_labelFont, labelBackBrush, labelBorderPen);
        return;
      }

      // CurrentObject is cleared while the label is drawn and restored afterwards.
      object regLabel = m_gx.CurrentObject;
      m_gx.CurrentObject = null;
      // labelBackBrush, when set, fills the box and labelBorderPen, when set, outlines it. A returned
      // polygon is used for both; otherwise the bounds rectangle is used.
      if ((labelBackBrush != null) || (labelBorderPen != null))
      {
        Rectangle bounds;
        Point[] polygon = drawText.GetTextBounds(m_gx, m_labelFont, text, point, out bounds);
        if (polygon != null)
        {
          if (labelBackBrush != null)
            m_gx.FillPolygon(labelBackBrush, polygon);
          if (labelBorderPen != null)
            m_gx.DrawPolygon(labelBorderPen, polygon);
        }
        else
        {
          if (labelBackBrush != null)
            m_gx.FillRectangle(labelBackBrush, bounds);
          if (labelBorderPen != null)
            m_gx.DrawRectangle(labelBorderPen, bounds);
        }
      }
      drawText.DrawString(m_gx, m_labelFont, text, point);
      m_gx.CurrentObject = regLabel;
    }


		// -----------------------------------------------------------------------
		public override string GetPointLabelFromEvent(Axis axis,string label,int series,int point)
		{
			// The event fires only for axes with the Notify style. Changed text is kept, and
			// Handled turns the result into null so the caller draws nothing.
			if(((axis.Style & AxisStyles.Notify)!=0))
			{
				PointLabelEventArgs e=new PointLabelEventArgs(label,series,point,axis);
				chart.OnGetPointLabel(e);
				if (e.TextChanged)
					label=e.Text;
				if(e.Handled)
					return null;
			}

			return label;
		}	

		// public for Axis Label Notification
		public override string GetAxisLabelFromEvent(Axis axis,string label)
		{
			// Unlike the point-label event, Handled is not checked here; only a text change alters
			// the result.
			if((axis.Style & AxisStyles.Notify) != 0)
			{					
				AxisLabelEventArgs e=new AxisLabelEventArgs(axis,label);				
				chart.OnGetAxisLabel(e);				
				if (e.TextChanged)
					return e.Text;	
			}

			return label;
		}


		// -------------------------------------------------------------------
     public override int GetMarkerPos(int series, int point, out double value)
		{
			Axis axis;
			int iReturn;
			
			axis=m_axisX;
			
			// Without X data, the position comes from the point index. Example: ValidatedMin 0,
			// point 3, centered gives 3.5. On an inverted axis, ValidatedMax 10, point 0 gives 11,
			// or 10.5 when centered.
			if ((m_flags&PaintMarkFlags.UseXData)!=0)
				value=m_scaleInfo.m_data.X[series,point];
			else if ((axis.Style & AxisStyles.Inverted)!= 0)
			{
				value=axis.ValidatedMax+point+1.0;
				if ((m_dwTypeProp&GalleryProp.Centered)!=0)
					value-=.5;
			}
			else
			{
				value=point+axis.ValidatedMin;
				if ((m_dwTypeProp&GalleryProp.Centered)!=0)
					value+=.5;
			}

			iReturn = axis.ValueToPixel(value);
      return iReturn;
    }

    // -----------------------------------------------------------------------
    private static void ClipAgainstVerticalEdge(ref RECT line,
                          ref RECT bounds, 
                          ref Point[] points, ref int count, int x)
    {
      int iTop;
      
      // At most two crossings are collected. A vertical line has no single crossing with a
      // vertical edge, so it is skipped.
      if (count >= 2)
        return;

      if (line.right == line.left)
        return;

      // Finds the line's y at edge x by linear interpolation and keeps it only when it lies inside
      // bounds.
      iTop = line.top + AxisFormatHelper.MulDiv(
        line.bottom-line.top, x-line.left, line.right-line.left);

      if (iTop < bounds.top || iTop > bounds.bottom)
        return;
      
      points[count++] = new Point(x, iTop);
    }


    // -----------------------------------------------------------------------
    private static void ClipAgainstHorizontalEdge(ref RECT line,
                          ref RECT bounds,
                          ref Point[] points, ref int count, int y)
    {
      int iLeft;

      // Same rule as the vertical edge, with x and y swapped. A horizontal line is skipped.
      if (count >= 2)
        return;

      if (line.top == line.bottom)
        return;

      iLeft = line.left + AxisFormatHelper.MulDiv(
        line.right-line.left, y-line.top, line.bottom-line.top);

      if (iLeft < bounds.left || iLeft > bounds.right)
        return;
      
      points[count++] = new Point(iLeft, y);
    }

    // -----------------------------------------------------------------------
    private static void ClipLineToRect(ref RECT rect,
                          ref RECT line,
                          int xFactor, int yFactor, bool clip, bool clipSides,
                          Outside outsideStart, Outside outsideEnd,
                          ref Point[] points, ref int count)
    {
      int iTop = 0, iBottom = 0, i;
      RECT rObject = new RECT();

      Outside ofOr;

      // Coordinates are multiplied by the factors here and again on output. With factors of 1 or
      // -1, the second multiplication undoes the first.
      rect.left = rect.left*xFactor;
      rect.top = rect.top*yFactor;
      rect.right = rect.right*xFactor;
      rect.bottom = rect.bottom*yFactor;

      line.left = line.left*xFactor;
      line.top = line.top*yFactor;
      line.right = line.right*xFactor;
      line.bottom = line.bottom*yFactor;

      if (clip)
      {
        ofOr = outsideStart | outsideEnd;

        // Both early returns leave count unchanged, so not even the end point is added.
        if ((ofOr & Outside.Horizontal) != 0 &&
          (outsideStart & Outside.Horizontal) == (outsideEnd & Outside.Horizontal))
          return;

        if (outsideStart == outsideEnd && (ofOr & Outside.Vertical) == 0)
          return;

        iTop = Math.Min(line.top, line.bottom);
        iBottom = Math.Max(line.top, line.bottom);

        // rObject is the overlap of the rectangle and the line's bounding box, widened by one on
        // the right and bottom.
        rObject.left = Math.Max(rect.left, Math.Min(line.left, line.right));
        rObject.top = Math.Max(rect.top, iTop);
        rObject.right = Math.Min(rect.right, Math.Max(line.left, line.right))+1;
        rObject.bottom = Math.Min(rect.bottom, iBottom)+1;

        if (!rObject.IsEmpty())
        {
          if ((ofOr & Outside.Up) != 0)
          {
            ClipAgainstHorizontalEdge(ref line, ref rObject, ref points, ref count, rect.top);
          }
          
          if ((ofOr & Outside.Down) != 0)
          {
            ClipAgainstHorizontalEdge(ref line, ref rObject, ref points, ref count, rect.bottom);
          }
        }

        if (clipSides)
        {
          // For side crossings, the vertical limits become the line's own full height when a
          // vertical flag is set. The results are clamped to rect afterwards.
          if ((ofOr & Outside.Vertical) != 0)
          {
            rObject.top = iTop;
            rObject.bottom = iBottom+1;
          }

          if ((ofOr & Outside.Left) != 0)
          {
            ClipAgainstVerticalEdge(ref line, ref rObject, ref points, ref count, rect.left);
          }

          if ((ofOr & Outside.Right) != 0)
          {
            ClipAgainstVerticalEdge(ref line, ref rObject, ref points, ref count, rect.right);
          }
        }
      }

      // The crossing nearer the line's start X is put first, so the points run in the line's
      // direction.
      if (count == 2)
      {
        if (Math.Abs(points[0].X-line.left) > Math.Abs(points[1].X-line.left))
        {
          AxisFormatHelper.Swap(ref points[0], ref points[1]);
        }
      }

      // The end point is always appended, so points needs room for three entries.
      points[count].X = line.right;
      points[count].Y = line.bottom;
      count++;

      for (i = 0; i < count; i++)
      {
        if (points[i].X < rect.left)
          points[i].X = rect.left;
        if (points[i].X > rect.right)
          points[i].X = rect.right;
        if (points[i].Y < rect.top)
          points[i].Y = rect.top;
        if (points[i].Y > rect.bottom)
          points[i].Y = rect.bottom;

        points[i].X *= xFactor;
        points[i].Y *= yFactor;
      }
    }


		// -----------------------------------------------------------------------
		public override void GetPointPos()
		{
			// On a horizontal scale the value runs along x and the index along y. Otherwise the
			// roles swap.
			if ((m_scaleInfo.m_bHorizontal))
			{
				m_p3DMarker.x=m_xyValue;
				m_p3DMarker.y=m_xyIndex;
			}
			else {
				m_p3DMarker.x=m_xyIndex;
				m_p3DMarker.y=m_xyValue;
			}
		}
    #endregion Methods
  }
}
