/*
 * Draws financial-style charts by treating each group of three or four consecutive series as the
 * open, high, low and close of one point. For each series, GetAttr with DynamicSeries runs before
 * Paint. It fixes the group's start, end and first series, checks whether the group is complete,
 * and records whether the third value of the group is at least the second. Paint reads that state
 * and draws a segment from the previous series' pixel (m_lastLo) to the current one. It then steps
 * to the next series, or rewinds to the group's start for the next point. HighLowRandomDesign
 * fills one point's group with plausible sample values.
 */
namespace DravoTec.WinForms.Galleries
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using DravoTec.WinForms.Adornments;
	using DravoTec.WinForms.Internal;

	public sealed class HighLow : IGalleryType, IPersistable, IRequiresAmbient
	{
		/// <summary>
		/// When true, the next DynamicSeries request starts a new group at the current series.
		/// </summary>
		private bool m_bReset = true;
		private int m_startSeries;
		private int m_endSeries;
		private bool m_bLastClipped;
		/// <summary>
		/// Pixel y of the previous series' value in the group; the next Paint call draws between it
		/// and its own y.
		/// </summary>
		private int m_lastLo = 0;
		private int m_firstSeries;
		private bool m_bLastHiOpen;
		/// <summary>
		/// Set when the group lacks series; Paint then draws nothing for it.
		/// </summary>
		private bool m_bIncomplete;
		private bool m_bHighLowClose4Series = false;
		private string m_strDesign;
		private IAmbient m_ambient;

		public HighLow()
		{
			this.m_bReset = true;
		}

		void IPersistable.Serialize(
			bool bSaving, 
			IPersistBase ps
			)
		{
			// Only the four-series flag is persisted, with false as its default.
			ps.Serialize("HiLowClose4Series", ref m_bHighLowClose4Series, false);
		}

		void IRequiresAmbient.SetAmbient(
			IAmbient ambient
			)
		{
			m_ambient = ambient;
		}

		void IGalleryType.Reset()
		{
			this.m_bReset = true;
		}

		int IGalleryType.GetNumSeries(
			int gallery
			)
		{
			return GetNumSeries(gallery);
		}

		GalleryProp IGalleryType.GetProperties(
			int gallery
			)
		{
			return GalleryProp.Horz|GalleryProp.SideBySide|GalleryProp.Cylinder|GalleryProp.Axis
				|GalleryProp.InfoString;
		}

		object IGalleryType.GetAttr(
			int gallery, 
			GalleryAttribute attr, 
			object attrValue, 
			PaintMarkBase mark 
			)
		{
			switch(attr)
			{
				case GalleryAttribute.DynamicSeries:

					bool isDec = mark.m_firstSeries > mark.m_lastSeries;
					int numSeries = GetNumSeries((int)mark.m_attributesThis.gallery);

					if(this.m_bReset || mark.m_bFirst)
					{
						this.m_startSeries = mark.m_currentSeries;
						// Example: current series 4 with four series per group gives end 7
						// ascending, or end 1 descending; m_firstSeries then takes the lower of
						// the two, 4 or 1.
						this.m_endSeries = isDec ? m_startSeries - (numSeries - 1) : m_startSeries + (numSeries - 1);
						m_bReset = false;
						this.m_firstSeries = Math.Min(m_startSeries, m_endSeries);
						this.m_bLastHiOpen = true;
						this.m_bIncomplete = false;
					}
					else if (mark.m_currentSeries == m_endSeries
						&& (mark.m_currentPoint == mark.m_lastPoint || !mark.IsFlag(AttributesFlags.Cluster)))
					{
						// The group closes at its end series on the last point, or at once when
						// points are not clustered, so the next call begins a fresh group.
						m_bReset = true;
					}

					int series = m_firstSeries;

					if (gallery != (int)Gallery.HighLowClose)
					{
						IData data = mark.m_scaleInfo.m_data;
						IDataArray ydata = data.Y;

						// Example: first series 4, four per group, six series in total gives 8 >
						// 6, so the group is incomplete. Outside multi-gallery charts the group
						// must also start on a multiple of its size, so a group starting at series
						// 2 is incomplete too.
						if (mark.IsMulti(MultiFlag.Gallery)) 
							m_bIncomplete = m_firstSeries + numSeries > mark.m_scaleInfo.m_seriesCount;
						else
							m_bIncomplete = (m_firstSeries + numSeries > mark.m_scaleInfo.m_seriesCount)
								|| (m_firstSeries % numSeries != 0);

						// An incomplete group forces a reset. Otherwise m_bLastHiOpen records
						// whether the group's third value is at least its second at this point.
						if (m_bIncomplete)
							m_bReset = true;
						else
							m_bLastHiOpen = ydata[2 + m_firstSeries, mark.m_currentPoint] >= ydata[1 + m_firstSeries, mark.m_currentPoint];

						// Only the group's second series (the first-plus-one when descending) may
						// be swapped for another; every other series returns the group's first
						// series.
						if (mark.m_currentSeries == (isDec ? 1 + m_firstSeries : 2 + m_firstSeries))
							series = m_bLastHiOpen ? 1 + m_firstSeries : 2 + m_firstSeries;
					}
			
					// Keeps the returned index below the series count.
					return Math.Min(series, mark.m_scaleInfo.m_seriesCount - 1);
				case GalleryAttribute.InfoString:
					String key;
					if (gallery == (int)Gallery.OpenHighLowClose || gallery == (int)Gallery.Candlestick)
						key = "Mask.OHLC";
					else if (gallery == (int)Gallery.HighLowClose)
					{
						if(HighLowClose4Series)
							key = "Mask.HLC_O";
						else
							key = "Mask.HLC";
					}
					else
						key = "Mask.Default";

					return m_ambient.GetStringFromTable(key);
				case GalleryAttribute.Highlight:
					return Chart.GenerateHighlight(Gallery.Bar, attrValue);
				case GalleryAttribute.DesignObject:
					return new HighLowRandomDesign(gallery, m_bHighLowClose4Series);
				case GalleryAttribute.DesignString:
					m_strDesign = attrValue as string;
					break;
				case GalleryAttribute.GalleryStrings:
				case GalleryAttribute.NumSeriesPaint:
					break;
			}

			return null;
		}


		void IGalleryType.Paint(
			int att, 
			PaintMarkBase paint, 
			out int seriesStep, 
			out int pointStep 
			)
		{
			// Skips the whole incomplete group one series at a time with a one-series cluster.
			if(this.m_bIncomplete)
			{
				paint.m_nThisCluster = 1;
				seriesStep = 1;
				pointStep = 0;
				return;
			}

			int zWidth, depth, xyIndex;
			bool overlapped;

			IData data = paint.m_scaleInfo.m_data;
			IDataArray ydata = data.Y;

			depth = 0;
			zWidth = paint.m_zWidth;

			if(paint.m_hidden)
				xyIndex = paint.m_xyIndex;
			else
			{
				int numSeries = GetNumSeries((int)paint.m_attributesThis.gallery);
				bool bReverse = paint.m_firstSeries > paint.m_lastSeries;
				// Position of the current series within its group, from 0 to numSeries - 1.
				int cSeries = (paint.m_currentSeries - m_firstSeries);
				bool reverse = paint.m_bDetecting ? !bReverse : bReverse;
				int angle = paint.m_scaleInfo.m_bHorizontal ? paint.m_engine3D.AngleY : paint.m_engine3D.AngleX;
				bool rotated = paint.m_engine3D.Rotated && angle > 180;
			
				// Mirrors the position when the reversal matches the rotation. Example: four
				// series, position 1 becomes 2.
				if(reverse == rotated)
				{
					cSeries = numSeries - 1 - cSeries;
					bReverse = !bReverse;
				}

				bool isHLC = paint.m_attributesThis.gallery == Gallery.HighLowClose;
				int iOpen, iHigh, iLow, iClose;

				iOpen = m_firstSeries;
				iHigh = 1 + m_firstSeries;
				iLow = 2 + m_firstSeries;
				if (!isHLC || this.m_bHighLowClose4Series)
					iClose = 3 + m_firstSeries;
				else
				{
					// Three-series high-low-close has no open, so the series shift down one role.
					// Position 2 moves to 3, leaving positions 0, 1 and 3.
					iClose = iLow;
					iLow = iHigh;
					if (cSeries == 2)
						cSeries = 3;
				}

				bool inner;
				if (isHLC)
					inner = bReverse ? (cSeries != 1) : (cSeries != 3);
				else
					inner = bReverse ? (cSeries % 2 == 0) : (cSeries % 2 != 0);

				// Width of one side-by-side slot. Clustered points centre on half the point
				// distance; otherwise the slot index offsets the bar.
				int width = paint.m_xyWidth / paint.m_nSideBySide;
				if (paint.IsFlag(AttributesFlags.Cluster))
					xyIndex = paint.m_xyIndex + paint.m_scaleInfo.m_xSign * ((paint.m_scaleInfo.m_xyDist + 1) / 2);
				else
					xyIndex = paint.m_xyIndex + paint.m_scaleInfo.m_xSign
						* ((paint.m_scaleInfo.m_xyDist - paint.m_xyWidth + width + 1) / 2 + width * paint.m_nSide);

				// Any segment except a candlestick's outer one is drawn at a third of the width
				// and depth, pushed back by that third.
				if (inner || paint.m_attributesThis.gallery != Gallery.Candlestick)
				{
					width /= 3;
					zWidth /= 3;
					depth += zWidth;
				}

				// In four-series high-low-close, position 2 draws nothing and high reads the low
				// series.
				if (!(isHLC && this.m_bHighLowClose4Series && cSeries == 2))
				{
					if (isHLC && this.m_bHighLowClose4Series)
						iHigh = iLow;

					// Each position takes the larger or smaller of a pair of series, so segment
					// ends bracket both values; positions outside the four cases only advance.
					switch (cSeries)
					{
						case (int)OpenHighLowClose.Low:
							paint.m_dValue = Math.Max(ydata[iClose, paint.m_currentPoint], ydata[iOpen, paint.m_currentPoint]);
							break;
						case (int)OpenHighLowClose.Open:
							paint.m_dValue = Math.Max(ydata[iHigh, paint.m_currentPoint], ydata[iLow, paint.m_currentPoint]);
							break;
						case (int)OpenHighLowClose.Close:
							paint.m_dValue = Math.Min(ydata[iLow, paint.m_currentPoint], ydata[iHigh, paint.m_currentPoint]);
							break;
						case (int)OpenHighLowClose.High:
							paint.m_dValue = Math.Min(ydata[iClose, paint.m_currentPoint], ydata[iOpen, paint.m_currentPoint]);
							break;
						default:
							seriesStep = 1;
							pointStep = 0;
							return;
					}

					// Values outside the axis are clamped. The overlapped flag then suppresses
					// this series' tick and, through m_bLastClipped, the next open tick.
					if( paint.m_dValue > paint.m_maxY )
					{
						paint.m_dValue = paint.m_maxY;
						overlapped = true;
					}
					else if( paint.m_dValue < paint.m_minY )
					{
						paint.m_dValue = paint.m_minY;
						overlapped = true;
					}
					else
						overlapped = false;

					int y = paint.m_axisY.ValueToPixel(paint.m_scaleInfo, paint.m_dValue);

					// The group's first series draws nothing; it only records m_lastLo for the
					// next series.
					if(paint.m_bPaint && paint.m_currentSeries != m_startSeries)
					{
						int x = xyIndex - ((paint.m_scaleInfo.m_xSign * width)/2);
						int bodyWidth = Math.Max(width, paint.m_attributesThis.markerSize);

						// Open tick goes left of the bar when the last comparison favoured the
						// third value, otherwise right.
						if (!this.m_bLastClipped && !inner && (paint.m_attributesThis.gallery == Gallery.OpenHighLowClose))
						{
							int openY = bReverse ? this.m_lastLo : y;
							Bar.DrawBarShape(paint, this.m_bLastHiOpen ? x - bodyWidth : x + width, openY, bodyWidth, openY, paint.m_p3DMarker.z + depth, zWidth, Face.Top|Face.Bottom);
						}

						if (!inner || this.m_lastLo != y || paint.IsFlag(AttributesFlags.Show3D))
							Bar.DrawBarShape(paint, x, y, width, this.m_lastLo, paint.m_p3DMarker.z + depth, zWidth, Face.All);

						if (!overlapped && !inner && paint.m_attributesThis.gallery != Gallery.Candlestick)
						{
							// Without borders the tick is extended by one pixel so it stays
							// visible.
							int tickTop = bReverse ? y : (paint.m_bBorders ? this.m_lastLo : this.m_lastLo - 1);
							int tickBottom = bReverse ? (paint.m_bBorders ? y : y + 1) : this.m_lastLo;
							Bar.DrawBarShape(paint, this.m_bLastHiOpen ? x + width : x - bodyWidth, tickTop, bodyWidth, tickBottom, paint.m_p3DMarker.z + depth, zWidth, Face.Top|Face.Bottom);
						}
					}

					// Saved for the next series of the same group.
					this.m_lastLo = y;
					this.m_bLastClipped = overlapped;
				}
			}

			int current = paint.m_currentSeries;
			// A clustered group ends here and moves on one point. Unless this is the last point,
			// it rewinds to the start series with a fresh cluster count.
			if (paint.IsFlag(AttributesFlags.Cluster) && current == m_endSeries)
			{
				if (paint.m_currentPoint != paint.m_lastPoint)
				{
					paint.m_currentSeries = m_startSeries;
					paint.m_nThisCluster = paint.GetReqSeries(current);
				}
				seriesStep = 0;
				pointStep = 1;
				return;
			}

			// Otherwise the next series is placed at this offset and shifted back by the added
			// depth.
			paint.m_xyIndex = xyIndex;
			paint.GetPointPos();
			paint.m_p3DMarker.z = paint.m_p3DMarker.z + depth;
			seriesStep = 1;
			pointStep = 0;
		}

		private int GetNumSeries(
			int gallery
			)
		{
			// Three series for high-low-close unless the four-series flag is set; four for the
			// other charts.
			return (gallery==(int)Gallery.HighLowClose)?(m_bHighLowClose4Series?4:3):4;
		}

		public override string ToString()
		{
			// Returns the design string last set through DesignString, if any.
			if(this.m_strDesign != null)
				return this.m_strDesign;
			return "HighLow";
		}

		[Browsable( false )]
		[DefaultValue( false )]
		public bool HighLowClose4Series
		{
			get
			{
				return m_bHighLowClose4Series;
			}

			set
			{
				m_bHighLowClose4Series = value;
			}
		}
	}

	internal sealed class HighLowRandomDesign 
		: IGalleryDesign
	{
		private Gallery m_gallery;
		private double m_max;
		private double m_min;
		private bool m_bHighLowClose4Series;
	
		public HighLowRandomDesign(int gallery, bool bHighLowClose4)
		{
			this.m_gallery = (Gallery)gallery;
			this.m_bHighLowClose4Series = bHighLowClose4;
		}

		void IGalleryDesign.GetRandomData(
			double[] dat, 
			Random rnd, 
			int numSeries, 
			int numPoints,
			int idx1,
			int idx2
			)
		{
			Gallery g = this.m_gallery;
			int o=0, hi=0, l=0, c=0;
			double min, max, first, last;

			// Maps low, open, high and close to slots in dat; -1 for open means the three-series
			// layout has no open slot.
			switch(g)
			{
				case Gallery.HighLowClose:
					if(this.m_bHighLowClose4Series)
					{
						l = 0;
						hi = 3;
						c = 2;
						o = 1;
					}
					else
					{
						l = 0;
						hi = 2;
						c = 1;
						o = -1;
					}
					break;
				case Gallery.OpenHighLowClose:
				case Gallery.Candlestick:
					l = 0;
					hi = 3;
					c = 2;
					o = 1;
					break;
				default:
					return;
			}

			// Min falls in the bottom quarter of the range and max in the top quarter. Example:
			// range 0..100 with a draw of 0.4 gives min 10. First lies in the lower half of [min,
			// max] and last in the upper half. A coin flip swaps them so points can rise or fall.
			min = m_min + (m_max-m_min)*rnd.NextDouble()/4.0;
			max = m_min + (m_max-m_min)*(0.75 + rnd.NextDouble()/4);
			first = min + rnd.NextDouble() * (max-min)/2;
			last = max - rnd.NextDouble() * (max-min)/2;
			if(rnd.NextDouble() < 0.5)
				BarLayout.Swap(ref first, ref last);

			dat[l] = min;
			dat[hi] = max;
			dat[c] = last;
			if(-1 != o)
				dat[o] = first;
		}

		void IGalleryDesign.SetRange(double min, double max)
		{
			// Must run before GetRandomData, which otherwise works from an empty range of 0.
			m_max = max;
			m_min = min;
		}

		int IGalleryDesign.DesiredSeries
		{
			get{return -1;}
		}

		int IGalleryDesign.DesiredPoints
		{
			get{return -1;}
		}

		string IGalleryDesign.GetLabel(int point)
		{
			return null;
		}
	}
}
