/*
 * Lays out and paints one chart or a grid of small charts, with a caption band above each, and
 * computes the stacked value of each data point. PaintSeriesLabels picks the layout and calls
 * LayoutSeriesCell to size a cell, set its 3D view and load the visible Y range. It then brackets
 * PaintGallery with SwapIn3DEngine and RestoreEngine3D. ComputeMarkerValue builds on accumulators
 * that ResetAccumulators and ConfigurePaneLayout clear, and clamps to the range LayoutSeriesCell
 * loads. Percentage labels reuse one StringBuilder created by InitPercentageLabel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms{
	sealed partial class SeriesMarkPainter
	{
		/// <summary>
		/// Sets m_iniValue as the base of the point's segment and m_dValue as its top; positive and
		/// negative values grow separate stacks. Example: m_dAcumMax 3 and v 2 give base 3 and top
		/// 5; with Percentage and ReplacePercentage and a total of 10, v -4 becomes 0.4 and adds
		/// 0.4 to m_dAcumMax.
		/// </summary>
		private void ComputeMarkerValue(){
			double v = m_scaleInfo.m_data.Y[m_currentSeries,m_currentPoint];
			if(m_scaleInfo.m_data.YFrom.HasData && (m_dwTypeProp & GalleryProp.UseIniValues)!=0)
				this.m_iniValue = m_scaleInfo.m_data.YFrom[m_currentSeries,m_currentPoint];
			else if(v>=0){
				m_iniValue=m_dAcumMax;
				if(m_dAcumMax==0)m_iniValue+=m_fZero;
			}
			else{
				m_iniValue=m_dAcumMin;
				if(m_dAcumMin==0)m_iniValue=m_fZero-m_iniValue;
			}
			// Clamping to the range loaded by LayoutSeriesCell keeps the base inside the visible
			// axis.
			if(m_iniValue>m_maxY)
				m_iniValue=m_maxY;
			else if(m_iniValue<m_minY)
				m_iniValue=m_minY;
			if((m_flags&PaintMarkFlags.UseXData)!=0)
				m_dXValue = m_scaleInfo.m_data.X[m_currentSeries ,m_currentPoint];
			if(m_nAccumulate==ACCUMFLAG.None){
				m_dValue=v;
				return;
			}
			m_dMarkerValue = DataValues.ZeroIfHidden(v);
			if((m_dwTypeProp & GalleryProp.Percentage)!=0)
				m_dMarkerValue = System.Math.Abs(m_dMarkerValue);
			// Skipped when the total is zero, so the raw magnitude is stacked instead of dividing
			// by zero.
			if((m_nAccumulate & ACCUMFLAG.ReplacePercentage)!=0 && m_dTotalValue!=0)
				m_dMarkerValue/=m_dTotalValue;
			if(m_dMarkerValue<0)
			{	m_dAcumMin+=m_dMarkerValue;
				this.m_dValue=this.m_dAcumMin;
			}
			else
			{	m_dAcumMax+=m_dMarkerValue;
				this.m_dValue=this.m_dAcumMax;
			}
		}
		/// <summary>
		/// Must be paired with RestoreEngine3D around PaintGallery. For galleries flagged No3D
		/// while Show3D is on, it swaps in a default engine and clears Show3D. Clearing
		/// savedEngine3D first makes the restore do nothing when no swap happened.
		/// </summary>
		private void SwapIn3DEngine(){
			savedEngine3D = null;
			if(m_scaleInfo.m_data.X.HasData && (m_dwTypeProp & GalleryProp.XY)!=0)
				m_flags |= PaintMarkFlags.UseXData;
			else
				m_flags &= ~PaintMarkFlags.UseXData;
			if((m_dwTypeProp & GalleryProp.No3D)==0 || !IsFlag(AttributesFlags.Show3D))
				return;
			savedEngine3D = m_engine3D;
			m_engine3D = Engine3D.CreateDefault();
			m_attributesThis.flags &= ~AttributesFlags.Show3D;
		}
		private void RestoreEngine3D(){	
			if(savedEngine3D!=null){
				m_attributesThis.flags|=AttributesFlags.Show3D;
				m_engine3D = savedEngine3D;
			}
		}
		public void PaintSeriesLabels(){
			if(m_scaleInfo.m_visibleSeriesCount==0)return;
			int nDepthX;
			int nDepthY;
			ILabelCollection labels=null;
			if(chart.HasSeriesAttributes())
				labels = chart.Series;
			DrawText drText;
			{
				Color c;
				if(IsStyle(ChartStyles.Monochrome))
					c=Color.Black;
				else
					c=this.ResolveElementColor(ElementColor.LabelsOutside,Color.Empty);
				drText=new DrawText(c,StringAlignment.Center,StringAlignment.Center);
			}
			// The grid is used only with several visible series and a gallery that draws one
			// series per chart, or a multi-gallery setting.
			if(m_scaleInfo.m_visibleSeriesCount>1 && ((m_scaleInfo.m_dwTypeProp & GalleryProp.OneSeries)!=0 || IsMulti(MultiFlag.Gallery)))
			{
				int rows=CalculateGridColumns();
				int cell=0;
				// Steps by GetReqSeries so each small chart gets the series its gallery consumes;
				// hidden series are skipped before cell is incremented, so they leave no empty
				// cell.
				for(m_currentSeries=m_scaleInfo.m_firstSeries;m_currentSeries<=m_scaleInfo.m_lastSeries;m_currentSeries+=m_attributesThis.GetReqSeries()){
					m_lastSeries=m_firstSeries=m_currentSeries;
					this.SelectSeries(m_currentSeries);
					if(IsFlag(AttributesFlags.HideSeries))
						continue;
					int yThickness=LayoutSeriesCell(rows,cell,m_attributesThis.volume);
					SwapIn3DEngine();
					PaintGallery(out nDepthX,out nDepthY);
					RestoreEngine3D();
					if(labels!=null && labels.Count>0){
						string text = labels[m_currentSeries];
						// The caption fills the band of height yThickness just above the shrunken
						// chart rectangle, inside the margin LayoutSeriesCell left.
						Rectangle rcThis = new Rectangle(m_rcChart.X,m_rcChart.Y-yThickness,m_rcChart.Width,yThickness);
						drText.DrawString(this.m_gx,m_labelFont ?? m_ambient.AmbientFont,text,ref rcThis);
					}
					cell++;
				}
			}
			else
			{
				m_firstSeries=m_currentSeries=m_scaleInfo.m_firstSeries;
				m_lastSeries=m_scaleInfo.m_lastSeries;
				// Cell -1 and volume 100 make the whole chart area one cell with no margins.
				LayoutSeriesCell(1,-1,100);
				this.SelectSeries(m_currentSeries);
				SwapIn3DEngine();
				PaintGallery(out nDepthX,out nDepthY);
				RestoreEngine3D();
			}
			// Cleared so later drawing is not tied to the last series.
			m_gx.CurrentObject=null;
			drText.Dispose();
		}
		/// <summary>
		/// LayoutSeriesCell uses the result as the number of cells per row. It starts at the square
		/// root of count times aspect ratio, rounded up, and drops while one fewer still holds
		/// every cell. Example: a 400x200 area with 5 cells gives sqrt(10), rounded up to 4, and 2
		/// per column; 2*3 &gt;= 5 lowers it to 3, and 2*2 &lt; 5 stops there.
		/// </summary>
		private int CalculateGridColumns()
		{
			double dProp=(double)m_scaleInfo.m_rcChart.Width/m_scaleInfo.m_rcChart.Height;
			// One cell per visible series, less the depth plus one.
			int cxMax=(m_scaleInfo.m_visibleSeriesCount-m_scaleInfo.m_nDepth+1);
			int rows = (int)System.Math.Ceiling(System.Math.Sqrt(cxMax*dProp));
			int columns = (cxMax+rows-1)/rows;
			while(columns*(rows-1) >= cxMax)rows--;
			return rows;
		}
		/// <summary>
		/// Places a cell in the grid, or uses the whole chart when cell is negative. Shrinks it by
		/// margins taken from volume, sets the 3D depth and view, and reloads the visible Y range.
		/// Returns the vertical margin used for the caption.
		/// </summary>
		private int LayoutSeriesCell(int nDepthRedondeado,int cell,int volume)
		{
			int cxMax=m_scaleInfo.m_visibleSeriesCount-m_scaleInfo.m_nDepth+1;
			int yThickness=0;
			RECT rcView;
			if(cell<0)
			{
				rcView=m_scaleInfo.m_rcControl;
				m_rcChart=(Rectangle)m_scaleInfo.m_rcChart;
			}
			else
			{
				// cxeach is the number of rows, rounded up; a cell past the last one is clamped to
				// the last.
				int cxeach=(cxMax+nDepthRedondeado-1)/nDepthRedondeado;
				if(cell>=nDepthRedondeado*cxeach)
					cell=nDepthRedondeado*cxeach-1;
				int cx=m_scaleInfo.m_rcChart.Width;
				int cy=m_scaleInfo.m_rcChart.Height;
				int column=cell%nDepthRedondeado; 
				int row=cell/nDepthRedondeado; 
				int xThickness;
				// Each side loses half of (100-volume) percent of the cell size. Example: width
				// 600, 3 per row, volume 80 gives 600*20/600 = 20 px per side, so a 200 px cell
				// draws 160 px wide.
				xThickness=AxisFormatHelper.MulDiv(cx,100-volume,200*nDepthRedondeado);
				yThickness=AxisFormatHelper.MulDiv(cy,100-volume,200*cxeach);
				// Each edge is computed from the full area rather than by adding cell widths, so
				// adjacent cells share the same edge coordinate.
				rcView=new RECT(m_scaleInfo.m_rcChart.left+AxisFormatHelper.MulDiv(cx,column,nDepthRedondeado),
					m_scaleInfo.m_rcChart.top+AxisFormatHelper.MulDiv(cy,row,cxeach),
					m_scaleInfo.m_rcChart.left+AxisFormatHelper.MulDiv(cx,column+1,nDepthRedondeado),
					m_scaleInfo.m_rcChart.top+AxisFormatHelper.MulDiv(cy,row+1,cxeach));
				m_rcChart=(Rectangle)rcView;
				m_rcChart.Inflate(-xThickness,-yThickness);
			}
			m_scaleInfo.m_zDesp=0;
			if(IsFlag(AttributesFlags.Show3D))
			{
				// Depth is m_nDepthVal percent of the cell width, bounded by LimitDepth; an
				// unrotated view shrinks it and sets m_zDesp to a fraction of it.
				m_scaleInfo.m_zMax=AxisFormatHelper.LimitDepth(AxisFormatHelper.MulDiv(m_rcChart.Width,m_nDepthVal,100));
				if(!m_engine3D.Rotated)
				{
					m_scaleInfo.m_zMax=(int)(m_scaleInfo.m_zMax/1.35355);
					m_scaleInfo.m_zDesp=(int)(m_scaleInfo.m_zMax*0.35355);
				}
				RECT rcChart=new RECT(m_rcChart.Left,m_rcChart.Top,m_rcChart.Right,m_rcChart.Bottom);
				m_engine3D.SelectView(ref rcView,ref rcChart,0,m_scaleInfo.m_zMax);
			}
			else
				m_scaleInfo.m_zMax=0;
			// Refreshes m_minY and m_maxY, which ComputeMarkerValue clamps to.
			m_axisY.GetRange(out m_minY,out m_maxY,true);
			return yThickness;
		}
		/// <summary>
		/// Saves m_nSide and m_nCluster for the pane being left, before the early return. Only when
		/// the Y axis belongs to another pane does it clear the stacks and load that pane's depth
		/// and side-by-side count (at least 1). It also restores the pane's side and cluster, moves
		/// the pixel range inward by its bar offsets along m_ySign, and clips to its bounds.
		/// </summary>
		private void ConfigurePaneLayout(int previousPane)
		{
			if(paneStates==null)
				return;
			paneStates[previousPane].side=this.m_nSide;
			paneStates[previousPane].cluster=this.m_nCluster;
			int panesIndex=m_axisY.GetPane().Index;
			if(panesIndex==previousPane)
				return;
			m_dAcumMax=m_dAcumMin=0; 
			m_nDepth = System.Math.Max(m_scaleInfo.m_paneInfo[panesIndex].depth,1);
			m_nSideBySide = System.Math.Max(m_scaleInfo.m_paneInfo[panesIndex].sideBySide,1);
			this.m_nSide=this.paneStates[panesIndex].side;
			this.m_nCluster=this.paneStates[panesIndex].cluster;
			this.m_minYPix=m_scaleInfo.m_minYPix+m_scaleInfo.m_ySign*panes[panesIndex].OffsetFromMin;
			this.m_maxYPix=m_scaleInfo.m_maxYPix-m_scaleInfo.m_ySign*panes[panesIndex].OffsetFromMax;
			m_rcThisPane=m_scaleInfo.m_paneInfo[panesIndex].bounds;
			this.ApplyClipRegion(m_rcThisPane);
		}
		public override void InitPercentageLabel(out PercLabelInfo info)
		{
			info = new PercLabelInfo();
			info.m_sb = new StringBuilder(128);
			// Decimals come from the Y scale: 2 gives "f2", so 0.1234 prints as 12.34.
			info.m_sFormat = "f" + m_axisY.GetActiveFormat().Decimals;
			info.m_pLabel = m_axisX.GetActiveLabels(); 
			info.m_nLabelCount = info.m_pLabel.Count; 
			// Point labels are applied before their visibility is read.
			this.ApplyPointLabels(true); 
			if(!m_attributesThis.pointLabels.visible)
				return;
			// Measures a sample "100%" label; value 1.0 with point -1 adds no category prefix.
			info.m_szSizeLabel = m_gx.MeasureString(FormatPercentageLabel(info,1.0,-1), m_labelFont).ToSize();
			// With the legend shown, labels carry no category text, so no extra width is needed.
			if(this.LegendVisible)
				return;
			Size FormatSize = Size.Empty;
			if(info.m_nLabelCount>0) {
				bool extLeading;
				FormatSize = info.m_pLabel.GetTextExtent(
					this.m_gx,
					this.m_labelFont,
					false,
					out extLeading);
			}
			else if(m_scaleInfo.m_data.X.HasData && this.m_scaleInfo.m_data.X.Shared) { 
				// With shared X values, the widest X-axis label is added so the category prefix
				// fits.
				FormatSize = m_axisX.MeasureRange(m_gx,m_labelFont,true);
			}
			info.m_szSizeLabel.Width += FormatSize.Width;
		}
		/// <summary>
		/// A custom format goes through GetInfoString for the current series and point, and value
		/// is not used. Otherwise, for category "Q1", value 0.256 and format "f1", the result is
		/// "Q1: 25.6%".
		/// </summary>
		private string FormatPercentageLabel(PercLabelInfo info,double value, int point)
		{
			StringBuilder sb;
			if(m_attributesThis.pointLabels.format!=null)
				return chart.GetInfo(m_attributesThis.pointLabels.format,HitType.Point,m_currentSeries,m_currentPoint,GetInfoStringFlag.None);
			sb = info.m_sb;
			// The shared builder still holds the previous label, so it is cleared first.
			sb.Length = 0;
			if(point >= 0 && !this.LegendVisible){
				if(info.m_nLabelCount>0)
					sb.Append(info.m_pLabel[point]);
				else if(m_scaleInfo.m_data.X.HasData && m_scaleInfo.m_data.X.Shared)
					sb.Append(m_axisX.GetActiveFormat().FormatNumber(m_scaleInfo.m_data.X[point]));
			}
			if(m_attributesThis.pointLabels.visible){
				if(sb.Length>0)
					sb.Append(": ");
				value = value*100;
				sb.Append(value.ToString(info.m_sFormat,m_culture));
				sb.Append("%");
			}
			return sb.ToString();
		}
		public override string GetPercentageLabel(PercLabelInfo info,double value)
		{
			return FormatPercentageLabel(info,value, m_currentPoint);
		}
		private void ResetAccumulators()
		{
			// Only per-series accumulation restarts the stacks for each series and loads its
			// total, plus positive and negative totals.
			if((m_nAccumulate & ACCUMFLAG.PerSeries)!=0){
				this.m_dAcumMax=this.m_dAcumMin=0;
				this.m_dTotalSeries=m_scaleInfo.m_data.GetSeriesTotal(m_currentSeries,out m_dTotalSeriesP,out m_dTotalSeriesN);
			}
		}
		/// <summary>
		/// m_attributesThis is replaced only when per-series attributes were applied; the
		/// accumulators are reset in every case.
		/// </summary>
		private void LoadSeriesAttributes(int series)
		{
			if(chart.HasSeriesAttributes()){
				clonedAttributes = attributes.Clone();
				if(chart.Series.ApplyAttributesAt(series,clonedAttributes)){
					m_attributesThis = clonedAttributes;
					this.ApplyGalleryProp(m_attributesThis.typeProp);
				}
			}
			ResetAccumulators();
		}
		private void ApplySeriesAttributes(int series)
		{
			// The mask is saved before clonedAttributes is replaced, then OR'd in, so
			// multiFlagMask keeps the flags of earlier series.
			MultiFlag previousMask = clonedAttributes.multiMask;
			bool notEachBar = !IsFlag(AttributesFlags.EachBar);
			if(chart.HasSeriesAttributes()){
				clonedAttributes = attributes.Clone();
				if(notEachBar){
					SeriesAttributesCollection seriesList = chart.Series;
					// Styles are indexed by the series' original position when entries exist, so
					// colors follow the original order.
					int position = series;
					if(seriesList.Count>0)
						position = chart.GetSeriesAttributes(series).OriginalPosition;
					this.ApplySeriesStyle(clonedAttributes,position);
				}
				chart.Series.ApplyAttributesAt(series,clonedAttributes);
				// Marker size is converted to physical units, and stacking is forced off for
				// non-stacked galleries.
				clonedAttributes.markerSize = (short)m_scaleInfo.LogicalToPhysical(clonedAttributes.markerSize);
				if((clonedAttributes.typeProp & GalleryProp.Stacked)==0)
					clonedAttributes.stacked = Stacked.No;
			}
			else{
				// Without per-series attributes, a fresh clone is made only when highlighting;
				// otherwise the current clonedAttributes is restyled in place.
				if((m_flags & PaintMarkFlags.HighlightSeries)!=0)
					clonedAttributes = attributes.Clone();
				if(notEachBar)
					this.ApplySeriesStyle(clonedAttributes,series);
			}
			// Monochrome is applied after the other styles, so it overrides them.
			this.ApplyMonochromeStyle(clonedAttributes);
			m_attributesThis = clonedAttributes;
			m_attributesThis.seriesIndex = series;
			if((m_flags & PaintMarkFlags.HighlightSeries)!=0)
				DimOrHighlight(series,-2,false);
			this.ApplyGalleryProp(m_attributesThis.typeProp);
			// Axes come from the final attributes, so later value and label code uses this series'
			// axes.
			m_axisX = m_attributesThis.axisX;
			m_axisY = m_attributesThis.axisY;
			multiFlagMask = previousMask | clonedAttributes.multiMask;
			m_currentSeriesAttributes = series;
		}
	}

}
