/*
 * Hit-tests a series marker by building a strip across the plot at the current point's axis
 * position, or the screen bounds of a projected 3D box in 3D mode, and checking whether (x, y)
 * falls inside it. The capture path instead refreshes the marker position, depth and z-width and
 * returns the strip's bounds. A 1x1 bitmap graphics is also prepared for pixel detection, and
 * PaneEnumerator yields the chart rectangle of each pane with a nonzero proportion, or the whole
 * chart once when there are no panes.
 */
using System;
using System.Collections;
using System.Drawing;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms
{
   internal sealed partial class SeriesMarkPainter : PaintMarkBase
	{
        #region IsMouseOver
		/// <summary>
		/// With bCheckCapture false, the test reuses m_xyIndex, m_p3DMarker.z and m_zWidth exactly
		/// as they were last set, so their values must match the current point.
		/// </summary>
		public bool HitTestMarker(int x, int y, bool bCheckCapture, out Rectangle bounds, bool hovering)
		{
			RECT rc = new RECT();
			RECT rcBounds;
			int i;
			int xyPos;
			Point p;
			int height;
			Point3D[] rgp3D;

			int nDist=m_scaleInfo.m_xyDist;

			// Without a fixed distance, the axis supplies the point's own spacing, which sets the
			// strip thickness.
			if(!hasDistance)
				nDist = m_axisX.GetDistance(nDist, m_currentPoint);

			// the last visible point of a connected gallery only gets a thin strip
			if(m_currentPoint == m_scaleInfo.m_nScrollPos + m_scaleInfo.m_nNumMark - 1 && (m_dwTypeProp & GalleryProp.Connected) != 0)
				height = 1;
			else
				height = nDist + 1;

			if((m_dwTypeProp & GalleryProp.Connected) != 0)
			{
				// The sign and detecting flag choose which side of xyPos the strip grows toward.
				// For example, nDist 10 gives height 11; a negative sign while not detecting makes
				// it -11, so the horizontal strip spans xyPos to xyPos + 11.
				if((m_pointSign < 0 && !m_bDetecting) || (m_pointSign > 0 && m_bDetecting))
					height = -height;
			}

			// whole control or only the plot area
			if(hovering)
				rcBounds = m_scaleInfo.m_rcControl;
			else
				rcBounds = m_scaleInfo.m_rcChart;

			if(bCheckCapture)
			{
				m_xyIndex = GetMarkerPos(m_currentSeries, m_currentPoint, out m_dXValue);
				m_p3DMarker.z = 0;
				m_zWidth = m_scaleInfo.m_zMax;
			}

			xyPos = m_xyIndex;

			// Centered galleries that are not connected shift back by half a slot. With m_xSign 1
			// and nDist 10, xyPos moves back by 5.
			if((m_dwTypeProp & GalleryProp.Centered) != 0 && (m_dwTypeProp & GalleryProp.Connected) == 0)
				xyPos -= m_scaleInfo.m_xSign*nDist/2;

			if(IsFlag(AttributesFlags.Show3D))
			{
				rgp3D = new Point3D[8];

				// The rectangle starts inverted, so the first projected corner sets every edge.
				rc.left = rc.top = 20000;
				rc.right = rc.bottom = 0;

				// The eight corners are the two strip edges, each at the front z and at z +
				// m_zWidth, repeated at both ends of rcBounds.
				if(m_scaleInfo.m_bHorizontal)
				{// if horizontal axis

					// -------- near edge --------

					rgp3D[0].x = rcBounds.left;
					rgp3D[0].y = xyPos;
					rgp3D[0].z = m_p3DMarker.z;

					rgp3D[1].x = rgp3D[0].x;
					rgp3D[1].y = rgp3D[0].y - height;
					rgp3D[1].z = rgp3D[0].z;

					rgp3D[2].x = rgp3D[0].x;
					rgp3D[2].y = rgp3D[0].y;
					rgp3D[2].z = rgp3D[0].z + m_zWidth;

					rgp3D[3].x = rgp3D[1].x;
					rgp3D[3].y = rgp3D[1].y;
					rgp3D[3].z = rgp3D[2].z;

					// -------- far edge --------

					rgp3D[4].x = rcBounds.right;
					rgp3D[4].y = rgp3D[0].y;
					rgp3D[4].z = rgp3D[0].z;

					rgp3D[5].x = rcBounds.right;
					rgp3D[5].y = rgp3D[1].y;
					rgp3D[5].z = rgp3D[1].z;

					rgp3D[6].x = rcBounds.right;
					rgp3D[6].y = rgp3D[2].y;
					rgp3D[6].z = rgp3D[2].z;

					rgp3D[7].x = rcBounds.right;
					rgp3D[7].y = rgp3D[3].y;
					rgp3D[7].z = rgp3D[3].z;
				}
				else
				{// if vertical axis

					// -------- top face --------

					rgp3D[0].x = xyPos;
					rgp3D[0].y = rcBounds.top;
					rgp3D[0].z = m_p3DMarker.z;

					rgp3D[1].x = rgp3D[0].x + height;
					rgp3D[1].y = rgp3D[0].y;
					rgp3D[1].z = rgp3D[0].z;

					rgp3D[2].x = rgp3D[0].x;
					rgp3D[2].y = rgp3D[0].y;
					rgp3D[2].z = rgp3D[0].z + m_zWidth;

					rgp3D[3].x = rgp3D[1].x;
					rgp3D[3].y = rgp3D[1].y;
					rgp3D[3].z = rgp3D[2].z;

					// -------- bottom face --------

					rgp3D[4].x = rgp3D[0].x;
					rgp3D[4].y = rcBounds.bottom;
					rgp3D[4].z = rgp3D[0].z;

					rgp3D[5].x = rgp3D[1].x;
					rgp3D[5].y = rgp3D[4].y;
					rgp3D[5].z = rgp3D[1].z;

					rgp3D[6].x = rgp3D[2].x;
					rgp3D[6].y = rgp3D[4].y;
					rgp3D[6].z = rgp3D[2].z;

					rgp3D[7].x = rgp3D[3].x;
					rgp3D[7].y = rgp3D[4].y;
					rgp3D[7].z = rgp3D[3].z;
				}

				// bounding rectangle of the projected box
				for(i=0 ; i < 8 ; i++)
				{
					// Only the 2D box enclosing all projected corners is kept, not the exact
					// projected shape.
					p = m_engine3D.Project(ref rgp3D[i]);

					if(p.X < rc.left)
						rc.left = p.X;

					if(p.X > rc.right)
						rc.right = p.X;
                
					if(p.Y < rc.top)
						   rc.top = p.Y;

					if(p.Y > rc.bottom)
						rc.bottom = p.Y;
				}
			}
			else if(m_scaleInfo.m_bHorizontal)
			{	// if horizontal axis
				rc.left = rcBounds.left;
				rc.right = rcBounds.right;
				rc.bottom = xyPos;
				rc.top = rc.bottom - height;
			}
			else
			{// if vertical axis
				rc.left = xyPos;
				rc.right = xyPos + height;
				rc.top = rcBounds.top;
				rc.bottom = rcBounds.bottom;
			}

			if(bCheckCapture)
			{
                // Capture mode only reports bounds and never counts as a hit.
                bounds = (Rectangle) rc;
				return false;
			}

			bounds = Rectangle.Empty;
			
			return rc.Contains(x,y);
		}
        #endregion IsMouseOver

        #region Detection

		private IGraphicsEx CreateDetectGraphics(int x, int y)
		{
			// The single white pixel acts as the detection canvas; shifting by (-x, -y) makes
			// anything drawn at (x, y) land on it.
			m_bitmapDetect = new Bitmap(1, 1);
			m_bitmapDetect.SetPixel(0,0,Color.White);
			Graphics g=Graphics.FromImage(m_bitmapDetect);
			

			g.TranslateTransform(-x,-y);

			// The same wrapper is stored in both fields and returned, with x and y kept for later
			// detection.
			m_gx = m_gxUtil = new GraphicsEx(g);

			m_gx.Smooth = 0;

			m_xDetect = x;
			m_yDetect = y;

			return m_gx;
		}
        #endregion Detection

        #region Panes
		/// <summary>
		/// Acts as both enumerable and enumerator, so one instance serves a single foreach pass.
		/// Current always yields a Rectangle.
		/// </summary>
		sealed class PaneEnumerator : IEnumerator, IEnumerable
		{
			private PaneCollection m_vec;
			private int m_iCount;
			private Rectangle m_rcChart;
			private ScaleInfoBase m_scaleInfo;
			private int m_iPos;
			private Pane m_pane;

			public PaneEnumerator(PaneCollection coll, ScaleInfoBase sc)
			{
				m_vec=coll;
				m_iCount = coll != null ? coll.Count : 0;
				m_rcChart = (Rectangle) sc.m_rcChart;
				m_scaleInfo = sc;

				Reset();
			}
			public IEnumerator GetEnumerator()
			{ 
				return this; 
			}
			object IEnumerator.Current
			{
				get
				{ 
					return m_rcChart; 
				}
			}
			public bool MoveNext()
			{
				// The loop skips panes whose Proportion is 0.
				while (true) 
				{
					m_iPos++;
					if (m_iPos >= m_iCount)
						return false;

					// without panes the whole chart is returned once
					if (m_iCount <= 0)
						return true;

					m_pane = m_vec[m_iPos];
					m_rcChart = m_pane.GetBounds(m_scaleInfo);
					if (m_pane.Proportion != 0)
					{
						return true;
					}
				}
			}
			public void Reset()
			{ 
				// With no panes, starting at -2 lets exactly one MoveNext succeed and yield the
				// chart rectangle, while CurrentPane stays null.
				m_iPos = (m_iCount == 0 ? -2 : -1); 
			}
			public Pane CurrentPane
			{
				get 
				{ 
					return m_pane; 
				} 
			}
			public int CurrentIndex
			{ 
				get 
				{ 
					return m_iPos; 
				} 
			}
		}
        #endregion Panes
	}
}
