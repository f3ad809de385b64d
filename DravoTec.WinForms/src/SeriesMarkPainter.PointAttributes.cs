/*
 * Prepares the per-series and per-point drawing state of a chart mark painter. SelectSeries
 * selects the data, possibly switching to a dynamic series index taken from the gallery. It then
 * computes axis ranges, the zero baseline and the depth slot sizes. SelectPoint builds a working
 * attributes object for each point from clonedAttributes, cloning it before any change. It layers
 * on series style, point highlights, axis section attributes and monochrome style, and gathers
 * varying properties into multiFlagMask. ApplyPointLabels and CreateGDIObjects rebuild fonts,
 * brushes, pens and fills only when none exist yet or multiFlagMask shows that the property
 * varies.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	sealed internal partial class SeriesMarkPainter : PaintMarkBase
	{
		#region PaintMarkBase members

		/// <summary>
		/// Baseline with BreakZero: a Y range of -3..8 gives m_fZero 0, a range of 5..20 gives 5,
		/// and a range of -10..-2 gives -2. Without BreakZero the baseline is always the range
		/// minimum.
		/// </summary>
		void InitializeDepthAxis()
		{
			if(m_bAxis)
			{
				m_axisY.GetRange(out m_minY, out m_maxY, true);
				m_axisX.GetRange(out m_minX, out m_maxX, true);
				if((m_axisY.Style & AxisStyles.BreakZero) != 0)
				{
					if(m_minY <= 0.0 && m_maxY >= 0.0)
						m_fZero = 0.0;
					else if(m_maxY < 0.0)
						m_fZero = m_maxY;
					else
						m_fZero = m_minY;
				}
				else
					m_fZero = m_minY;
			}
			if((m_dwTypeProp & GalleryProp.Marker) == 0)
				m_attributesThis.markerShape = MarkerShape.None;
			else if(!IsMulti(MultiFlag.MarkerShape))
				m_attributesThis.markerShape = attributes.markerShape;
			if(IsMulti(MultiFlag.Gallery))
				m_bFirst = true;
			// Each depth slot is zMax / nDepth, so zMax 100 with depth 4 gives m_zDist 25, and
			// volume 80 gives m_zWidth 25*80/100 = 20. With a single slot, volume is ignored.
			m_zDist = m_scaleInfo.m_zMax / m_nDepth;
			if(m_nDepth > 1)
				m_zWidth = m_zDist * m_attributesThis.volume/100;
			else
				m_zWidth = m_zDist;
			// Without per-point attributes, labels are set up here once per series; otherwise
			// SelectPoint sets them up point by point.
			if(!chart.ShouldSerializePoint())
				ApplyPointLabels(false);
		}

		public override int SelectSeries(int index)
		{
			SelectData(index);
			if(m_currentPoint != -1)
			{
				// If the gallery names a different dynamic series, the data is reselected and that
				// index is returned so the caller follows it. The main gallery is asked only when
				// both its type and its index differ from the current ones.
				object oDynIndex = m_attributesThis.galleryType.GetAttr(m_attributesThis.galleryIndex, GalleryAttribute.DynamicSeries, 0, this);
				if(oDynIndex == null && m_attributesThis.galleryType != attributes.galleryType && m_attributesThis.galleryIndex != attributes.galleryIndex)
					oDynIndex = attributes.galleryType.GetAttr(attributes.galleryIndex, GalleryAttribute.DynamicSeriesOnMainGallery, 0, this);
				if(oDynIndex != null && (int) oDynIndex != index)
				{
					index = (int) oDynIndex;
					SelectData(index);
				}
			}
			InitializeDepthAxis();
			CalculateTextOffset();
			return index;
		}

		public override bool SelectPoint(int p, int pIndex, bool bPlotting)
		{
			MultiFlag mask;
			int indexIntern;
			bool bEachBar, bVisible, bModified, bHighlight;
			AttributesBase attr;

			// The mask is taken before m_attributesThis is replaced below, so the previous point's
			// per-point flags still reach multiFlagMask.
			if(m_attributesThis != clonedAttributes)
				mask = m_attributesThis.multiMask;
			else
				mask = 0;
			indexIntern = pIndex;
			// indexIntern keeps the index as passed, for DimOrHighlight, while pIndex becomes the
			// mapped data point index.
			pIndex = m_scaleInfo.m_data.GetPointIndex(pIndex);
			if((m_dwTypeProp & GalleryProp.OneSeries) != 0)
				bEachBar = true;
			else
				bEachBar = IsFlag(AttributesFlags.EachBar);
			if(sectionAttributesApplied)
				m_attributesThis = clonedAttributes;
			if(bEachBar)
			{
				// Cloning keeps per-point series colours out of the shared clonedAttributes.
				m_attributesThis = clonedAttributes.Clone();
				ApplySeriesStyle(m_attributesThis, pIndex);
			}
			bVisible = false;
			bModified = false;
			bHighlight = false;
			// With per-point attributes, Highlight writes this point's settings into a clone, and
			// the point is always reported visible.
			if(chart.ShouldSerializePoint())
			{
				if(!bEachBar)
					m_attributesThis = clonedAttributes.Clone();
				chart.Points.Highlight(p, pIndex, m_attributesThis);
				bModified = true;
				if(m_modeHighlight != Internal.Highlight.HighlightModes.None)
					bHighlight = true;
				bVisible = true;
			}
			else
			{
				// Highlighting needs a mode other than None plus either a highlight flag or
				// each-bar styling.
				if(m_modeHighlight != Internal.Highlight.HighlightModes.None)
					bHighlight = (m_flags & (PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker)) != 0 || bEachBar;
				if(bHighlight)
				{
					if(!bEachBar)
						m_attributesThis = clonedAttributes.Clone();
					bModified = true;
				}
			}
			m_attributesThis.pointIndex = pIndex;
			sectionAttributesApplied = false;
			// Axis sections may replace the attributes for this point; sectionAttributesApplied records it so the next
			// point resets them.
			if(pointAxes)
			{
				attr = m_axisX.ApplyAttributes(m_attributesThis);
				if(attr != null)
				{
					sectionAttributesApplied = true;
					m_attributesThis = attr;
					bModified = true;
				}
			}
			if(bHighlight)
				bVisible |= DimOrHighlight(p, indexIntern, bPlotting);
			ApplyMonochromeStyle(m_attributesThis);
			if(m_attributesThis != clonedAttributes)
				multiFlagMask |= mask | m_attributesThis.multiMask;
			if(bModified)
				ApplyPointLabels(false);
			return bVisible;
		}
		
		void ApplyPointLabels(bool bText)
		{
			// While detecting, only text requests go on.
			if(m_bDetecting && !bText)
				return;
			if(!bText && !m_attributesThis.pointLabels.visible && (m_dwTypeProp & GalleryProp.ForcePointLabel) == 0)
				return;
			// The font and alignments are computed on the first call, then again only when a
			// label-related property varies per point.
			if(m_labelFont == null || (multiFlagMask & (MultiFlag.PointLabelAlignment | MultiFlag.PointLabelAngle |
				MultiFlag.AxisY | MultiFlag.PointLabelTextColor | MultiFlag.PointLabelFont)) != 0)
			{
				Font f = m_attributesThis.pointLabels.font ?? m_ambient.AmbientFont;
				m_labelFont = f;
				m_labelsAlignment = m_attributesThis.pointLabels.alignment;
				m_labelsLineAlignment = m_attributesThis.pointLabels.lineAlignment;
				if(m_axisY.Inverted)
				{
					m_labelsAlignment = FlipAlignment(m_labelsAlignment);
					m_labelsLineAlignment = FlipAlignment(m_labelsLineAlignment);
				}
				m_cyLabel = (int) m_gx.GetFontHeight(m_labelFont);
				// For stacked charts the vertical alignment is flipped and the label height
				// negated.
				if(attributes.stacked != Stacked.No)
				{
					m_labelsLineAlignment = FlipAlignment(m_labelsLineAlignment);
					m_cyLabel = -m_cyLabel;
				}
				//	pixel offsets
				if(m_scaleInfo.m_bHorizontal)
				{
					// In horizontal charts the two alignments swap and the offset rotates: an
					// offset of (3,5) becomes (5,-3), where the vertical case gives (3,-5).
					StringAlignment t = m_labelsAlignment;
					m_labelsAlignment = FlipAlignment(m_labelsLineAlignment);
					m_labelsLineAlignment = FlipAlignment(t);
					m_labelOffsetUser.X = m_attributesThis.pointLabels.offset.Y;
					m_labelOffsetUser.Y = -m_attributesThis.pointLabels.offset.X;
				}
				else
				{
					m_labelOffsetUser.X = m_attributesThis.pointLabels.offset.X;
					m_labelOffsetUser.Y = -m_attributesThis.pointLabels.offset.Y;
				}
				// Cached label objects are dropped so that they are rebuilt from the new font and
				// alignment.
				if(m_udtLabels != null)
				{
					m_udtLabels.Dispose();
					m_udtLabels = null;
				}
				if(m_udtLabelsInvert != null)
				{
					m_udtLabelsInvert.Dispose();
					m_udtLabelsInvert = null;
				}
			}
			if((labelBackBrush == null && !m_attributesThis.pointLabels.backColor.IsEmpty) || (multiFlagMask & MultiFlag.PointLabelBackColor) != 0)
			{
				// The brush is only disposed when pointLabelOrganizer is null; otherwise it is left alone.
				if(labelBackBrush != null && pointLabelOrganizer == null)
				{
					labelBackBrush.Dispose();
					labelBackBrush = null;
				}
				if(!m_attributesThis.pointLabels.backColor.IsEmpty)
					labelBackBrush = new SolidBrush(m_attributesThis.pointLabels.backColor);
			}
			// Same rebuild rule as the back brush, triggered by the border colour or width.
			if((labelBorderPen == null && !m_attributesThis.pointLabels.borderColor.IsEmpty) || (multiFlagMask & (MultiFlag.PointLabelBorderColor | MultiFlag.PointLabelBorderWidth)) != 0)
			{
				if(labelBorderPen != null && pointLabelOrganizer == null)
				{
					labelBorderPen.Dispose();
					labelBorderPen = null;
				}
				if(!m_attributesThis.pointLabels.borderColor.IsEmpty)
					labelBorderPen = AxisFormatHelper.CreatePen(m_attributesThis.pointLabels.borderColor, m_attributesThis.pointLabels.borderWidth);
			}
		}

		public void CreateMarkerFont()
		{
			// Only negative marker shapes draw with a font. A marker size of 4 gives a font size
			// of 9.
			if((int) m_attributesThis.markerShape >= 0)
				return;
			string name = m_attributesThis.markerFont.Name;
			FontStyle style = m_attributesThis.markerFont.Style;
			int size = m_attributesThis.markerSize * 2 + 1;
			if(m_markerFont != null)
				m_markerFont.Dispose();
			m_markerFont = new Font(name, size, style);
		}

		void ApplySeriesStyle(AttributesBase attr, int index)
		{
			// Marking colour and pattern as varying forces the fills and pens to be rebuilt for
			// each bar.
			m_dwMultiMask |= MultiFlag.BorderColor | MultiFlag.Color | MultiFlag.Pattern;
			attr.multiMask |= MultiFlag.BorderColor | MultiFlag.Color | MultiFlag.Pattern;
			// A pattern of -1 or an empty colour means a pattern or colour chosen by index. An
			// empty alternate colour is derived from the chosen colour.
			attr.pattern = attributes.pattern == (HatchStyle) (-1) ? (HatchStyle) index : attributes.pattern;
			attr.color = attributes.color.IsEmpty ? m_ambient.GetDefaultSeriesColor(index) : attributes.color;
			attr.alternateColor = attributes.alternateColor.IsEmpty ?
				AxisFormatHelper.GetAppropriateColor(BorderEffect.Opposite, attr.color) :
				attributes.alternateColor;
		}

		public void ApplyMonochromeStyle(AttributesBase attr)
		{
			if(IsStyle(ChartStyles.Monochrome))
			{
				attr.pointLabels.textColor	= Color.Black;
				attr.color					= Color.Black;
				attr.alternateColor			= Color.White;
				attr.fillMode				= FillMode.Monochrome;
			}
		}
		
		#endregion

		#region GDIObjects

		public override void CreateGDIObjects(bool bLoadedRect)
		{
			MultiFlag masked, maskAxis;
			bool bRedo;

			if(m_bDetecting)
				return;
			// Highlight flags are cleared so that each pass starts unhighlighted.
			m_flags &= ~(PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker);
			masked = MultiFlag.Picture | MultiFlag.FillMode | MultiFlag.Color | MultiFlag.BkColor | MultiFlag.Pattern;
			// On a loaded rectangle the fill is rebuilt only if a fill property varies. The fill
			// area is the bounds of the Y axis's pane when panes exist.
			if(!bLoadedRect || (multiFlagMask & masked) != 0)
			{
				Rectangle rc = m_scaleInfo.m_paneInfo != null ? m_scaleInfo.m_paneInfo[m_axisY.GetPane().Index].bounds : m_rcChart;
				this.ApplyFill(ref rc, true);
			}
			maskAxis = MultiFlag.BorderWidth | MultiFlag.BorderStyle | MultiFlag.BorderColor | MultiFlag.BorderEffect | MultiFlag.Color | MultiFlag.LineCap;
			if(!bLoadedRect || (multiFlagMask & maskAxis) != 0)
				RefreshPens();
			bRedo = (multiFlagMask & (MultiFlag.MarkerSize | MultiFlag.MarkerFont)) != 0;
			// The marker font is rebuilt when markers apply and either the size or font varies or
			// no font exists yet.
			if(!bLoadedRect || ((m_dwTypeProp & GalleryProp.Marker) != 0 && (bRedo || m_markerFont == null)))
				CreateMarkerFont();
		}

		#endregion
	}
}
