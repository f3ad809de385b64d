/*
 * Keeps the cached border and marker pens in step with the current series attributes and builds
 * pens on request. RefreshPens updates the border pen first because UpdateMarkerPen reads the
 * m_bBorders value it sets. Each cached pen is replaced only when its inputs change, and the
 * replaced one is disposed. The Create* methods return the detection pen during hit detection and
 * otherwise build pens colored for monochrome, highlight or border effects.
 */
using   System;
using   System.Drawing;
using   System.Drawing.Drawing2D;
using   DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    internal sealed partial class SeriesMarkPainter : PaintMarkBase
    {
        void RefreshPens()
        {
            if (m_bDetecting)
                return;

            UpdateBorderPen();
            UpdateMarkerPen();
        }

        void UpdateBorderPen()
        {
            // Gallery types with NeedPen take their pen from the line attributes; all others take
            // it from the border attributes.
            bool needPen = (m_dwTypeProp & GalleryProp.NeedPen) != 0;
            m_bBorders = !IsFlag(AttributesFlags.NoBorders);
            Pen pen = null;

            if (needPen || m_bBorders)
            {
                LineInfo lineInfo = needPen ? m_attributesThis.line : m_attributesThis.border;
                // The series color replaces the line color when a line pen is needed and
                // UseBorderForLines is not set.
                lineInfo.color = ResolveBorderColor(needPen && !IsFlag(AttributesFlags.UseBorderForLines));

                // The pen is rebuilt only when the line settings differ from the cached
                // m_lineborder or no pen exists yet, and the new settings become the cache.
                if (!lineInfo.Equals(ref m_lineborder) || m_penBorder == null)
                {
                    pen = lineInfo.CreatePen();
                    pen.Alignment = PenAlignment.Right;
                    m_lineborder = lineInfo;
                }
            }
            else if (m_penBorder == null || m_penBorder.Color.A != 0)
            {
                // With neither lines nor borders, a transparent pen replaces any visible one; an
                // existing pen with zero alpha is kept.
                pen = new Pen(Color.Transparent);
                m_lineborder = default(LineInfo);
            }

            if (pen != null)
            {
                if (m_penBorder != null)
                    m_penBorder.Dispose();

                m_penBorder = pen;
                m_flags |= PaintMarkFlags.NewPen;
            }
        }

        void UpdateMarkerPen()
        {
            if ((m_dwTypeProp & GalleryProp.Marker) == 0)
                return;

            // The marker pen is reused when it exists, neither BorderColor nor Color is set in
            // m_dwMultiMask, there is no border effect and borders are on.
            if (m_penMarker != null &&
                (m_dwMultiMask & (MultiFlag.BorderColor | MultiFlag.Color)) == 0 &&
                m_attributesThis.borderEffect == BorderEffect.None &&
                m_bBorders)
                return;

            if (m_penMarker != null && !m_bDetecting)
                m_penMarker.Dispose();

            // With borders off, the marker outline takes the series color, so it matches the fill.
            Color color = ResolveBorderColor(!m_bBorders);
            m_penMarker = AxisFormatHelper.CreateSolidPen(color, m_attributesThis.border.width);

            // A Raised effect gives a white penLeft, which DrawMarkerShape uses for the
            // highlighted top and left edges.
            if (m_attributesThis.borderEffect == BorderEffect.Raised)
                m_penMarkerLeft = Pens.White;
            else
                m_penMarkerLeft = m_penMarker;
        }

        /// <summary>
        /// determines the border color depending on monochrome, effect and supplied color
        /// </summary>
        Color ResolveBorderColor(bool useSeriesColor)
        {
            // Monochrome fill or chart style forces black ahead of every other rule.
            if (m_attributesThis.fillMode == FillMode.Monochrome || IsStyle(ChartStyles.Monochrome))
                return Color.Black;

            if (useSeriesColor)
                return m_attributesThis.color;

            if (m_attributesThis.borderEffect == BorderEffect.None)
                return m_attributesThis.border.color;

            return AxisFormatHelper.EffectColor(m_attributesThis.borderEffect, m_attributesThis.color);
        }

        /// <summary>
        /// Gets Pen for a line depending on whether hit detection is in progress or not
        /// </summary>
        /// <param name="line">line desired</param>
        /// <param name="colorDefault"></param>
        /// <returns>pen to paint with</returns>
        public override Pen CreatePen(Line line, ElementColor colorDefault)
        {
            if (m_bDetecting)
                return AxisFormatHelper.GetDetectionPen(m_penBorder);

            Color color = Color.Empty;
            if (IsStyle(ChartStyles.Monochrome))
                color = Color.Black;

            if (line != null)
                return line.CreatePen(color);

            // When no line is given, the pen comes from the default element color, or black in
            // monochrome.
            return new Pen(ResolveElementColor(colorDefault, color));
        }

        /// <summary>
        /// Creates a pen for a line with its color adjusted to the highlight state.
        /// Highlighted lines are one pixel wider.
        /// </summary>
        public override Pen CreatePenWithDimming(Line line, HighlightState hilite)
        {
            if (m_bDetecting)
                return AxisFormatHelper.GetDetectionPen(m_penBorder);

            Color color = line.Color;
            if (IsStyle(ChartStyles.Monochrome))
                color = Color.Black;

            color = ResolveStateColor(color, hilite);
            Pen pen = line.CreatePen(color);

            // A highlighted line of width 2 comes back with width 3.
            if (hilite == HighlightState.Highlighted)
                pen.Width += 1;

            return pen;
        }

        /// <summary>
        /// Creates the border pen for the given color, understanding effects through the 'effect' parameter
        /// </summary>
        public override Pen CreateBorderPen(Color color, BorderEffect effect, out bool shouldPenBeDisposed)
        {
            Pen pen;

            // With NoBorders the shared Pens.Transparent is returned, so shouldPenBeDisposed is
            // false and the caller must not dispose it.
            if (IsFlag(AttributesFlags.NoBorders))
            {
                pen = Pens.Transparent;
                shouldPenBeDisposed = false;
            }
            else
            {
                pen = new Pen(AxisFormatHelper.EffectColor(effect, color));
                shouldPenBeDisposed = true;
            }

            return pen;
        }
    }
}
