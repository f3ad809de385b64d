/*
 * Chooses the fill brush for the current series attributes and draws point markers in many shapes
 * on an IGraphicsEx surface. ApplyFill keeps the last brush together with the mode, colors and
 * pattern it was built from. A new brush is made, handed to the 3D engine and flagged with
 * NewBrush only when one of those changes. DrawMarker projects the point when Show3D is set,
 * resolves the shape for the current series and passes the cached brush and marker pens to the
 * static DrawMarkerShape. DrawSeriesMarker goes through DrawMarkerByShape, which can draw a bar or
 * a line sample instead of, or before, the marker.
 */
using   System;
using   System.Drawing;
using   DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    partial class SeriesMarkPainter
    {
        /// <summary>
        /// Selects the fill brush for the current attributes, re-creating it only when it changed.
        /// The rectangle is used to lay out gradient fills.
        /// </summary>
        void ApplyFill(ref Rectangle r, bool isBrushFill)
        {
            // During hit detection no brush is built, and the cached brush and its state stay as
            // they were.
            if (m_bDetecting)
                return;

            Color	color = m_attributesThis.color;
            Color	color2 = m_attributesThis.alternateColor;
            Color	colorDraw = color;
            Brush	brush = null;
            FillMode	fillMode = m_attributesThis.fillMode;

            if (fillMode == FillMode.Solid)
            {
                // A Solid fill with the same color as the cached one leaves brush null, so the
                // method returns early and the previous brush stays selected.
                if (fillModeThis != FillMode.Solid || color != fillColorThis)
                    brush = new SolidBrush(color);
            }
            else if (fillMode == FillMode.Monochrome || fillMode == FillMode.Pattern)
            {
                // Monochrome takes the pattern-brush path with a black foreground and white
                // background, and white is the color passed to the 3D engine.
                if (fillMode == FillMode.Monochrome)
                {
                    color = Color.Black;
                    colorDraw = color2 = Color.White;
                }

                // The cached brush is kept only when the cached mode is Pattern and both colors
                // and the pattern match; otherwise a pattern brush is built from the two colors.
                if (fillModeThis != FillMode.Pattern ||
                    color != fillColorThis ||
                    color2 != fillColor2This ||
                    m_attributesThis.pattern != fillPatternThis)
                    brush = CreatePatternBrush(color, color2);
            }
            else if (fillMode == FillMode.Gradient)
            {
                // Only the mode and the two colors decide reuse; r and isBrushFill are used only
                // when a new gradient brush is built.
                if (fillModeThis != FillMode.Gradient || color != fillColorThis || color2 != fillColor2This)
                    brush = CreateGradientBrush(color, color2, r, isBrushFill);
            }

            if (brush == null)
                return;

            // The 3D engine receives the new brush and draw color before the brush becomes the
            // cached one.
            if (m_engine3D != null)
                m_engine3D.SelectColor(m_gx, brush, colorDraw, m_attributesThis.borderEffect);

            // The cache owns the brush, so the replaced one is disposed here.
            if (m_brushFill != null)
                m_brushFill.Dispose();

            m_brushFill = brush;
            fillColorThis = color;
            fillColor2This = color2;
            fillModeThis = fillMode;
            fillPatternThis = m_attributesThis.pattern;
            m_flags |= PaintMarkFlags.NewBrush;
        }

        /// <summary>
        /// Draws a marker.
        /// </summary>
        public static void DrawMarkerShape(IGraphicsEx g, int x, int y, int markerSize,
            MarkerShape shape, Brush brushFill, Pen pen, Pen penLeft, bool monoLegend,
            Font markerFont, Image image, Color color)
        {
            // markerSize is a half-width, so the box spans 2 * markerSize + 1 pixels; for
            // markerSize 3 and x 10, left is 6, right is 13 and the side is 7.
            int markerSize2 = 2 * markerSize + 1;
            // In monochrome legends every shape, including character markers, is filled black.
            Brush brush = monoLegend ? Brushes.Black : brushFill;

            int left = x - markerSize - 1;
            int top = y - markerSize - 1;
            int right = left + markerSize2;
            int bottom = top + markerSize2;

            // A picture with an image is scaled into a box starting at x - markerSize, one pixel
            // inside left/top; Picture with no image falls through to the Rect case.
            if (shape == MarkerShape.Picture && image != null)
            {
                Rectangle rectDst = new Rectangle(x - markerSize, y - markerSize, markerSize * 2 + 1, markerSize * 2 + 1);
                g.DrawImage(image, (RectangleF) rectDst);
                return;
            }

            switch (shape)
            {
                case MarkerShape.None:
                    return;

                case MarkerShape.Rect:
                case MarkerShape.Picture:
                    g.FillRectangle(brush, left, top, markerSize2, markerSize2);
                    // When penLeft differs from pen, the outline is beveled: the top and left
                    // edges are drawn one pixel inside with penLeft, and the bottom and right
                    // edges with pen.
                    if (pen != penLeft)
                    {
                        g.DrawLine(penLeft, left + 1, top + 1, left + 1, bottom);
                        g.DrawLine(penLeft, left + 1, top + 1, right, top + 1);
                        g.DrawLine(pen, left, bottom, right, bottom);
                        g.DrawLine(pen, right, top, right, bottom);
                    }
                    else
                    {
                        g.DrawRectangle(pen, left, top, markerSize2, markerSize2);
                    }
                    return;

                case MarkerShape.Circle:
                    g.FillEllipse(brush, left, top, markerSize2, markerSize2);
                    g.DrawEllipse(pen, left, top, markerSize2, markerSize2);
                    return;

                case MarkerShape.Triangle:
                {
                    // The apex is above the center and the base below, each markerSize away; with
                    // a distinct penLeft, the left edge is redrawn as a highlight.
                    Point[] markerDots = new Point[3];
                    markerDots[0].X = x;
                    markerDots[0].Y = y - markerSize;
                    markerDots[1].X = x - markerSize;
                    markerDots[1].Y = y + markerSize;
                    markerDots[2].X = x + markerSize;
                    markerDots[2].Y = y + markerSize;

                    g.FillPolygon(brush, markerDots);
                    g.DrawPolygon(pen, markerDots);
                    if (pen != penLeft)
                        g.DrawLine(penLeft, markerDots[0].X, markerDots[0].Y, markerDots[1].X, markerDots[1].Y);
                    return;
                }

                case MarkerShape.InvertedTriangle:
                {
                    // The apex points down; the top corners use left/top, so the left corner sits
                    // one pixel further out than the right one.
                    Point[] markerDots = new Point[3];
                    markerDots[0].X = x;
                    markerDots[0].Y = y + markerSize;
                    markerDots[1].X = left;
                    markerDots[1].Y = top;
                    markerDots[2].X = x + markerSize;
                    markerDots[2].Y = top;

                    g.FillPolygon(brush, markerDots);
                    g.DrawPolygon(pen, markerDots);
                    if (pen != penLeft)
                        g.DrawLine(penLeft, left + 1, top + 1, markerDots[2].X - 1, top + 1);
                    return;
                }

                case MarkerShape.Diamond:
                {
                    // The four points run top, right, bottom, left, each markerSize from the
                    // center.
                    Point[] diamond = new Point[4];
                    diamond[0].X = x;
                    diamond[0].Y = y - markerSize;
                    diamond[1].X = x + markerSize;
                    diamond[1].Y = y;
                    diamond[2].X = x;
                    diamond[2].Y = y + markerSize;
                    diamond[3].X = x - markerSize;
                    diamond[3].Y = y;

                    g.FillPolygon(brush, diamond);
                    g.DrawPolygon(pen, diamond);
                    if (pen != penLeft)
                        g.DrawLine(penLeft, diamond[0].X, diamond[0].Y + 1, diamond[3].X + 1, diamond[3].Y);
                    return;
                }

                case MarkerShape.Marble:
                    MarkerRenderer.DrawMarble(g, left, top, markerSize2, markerSize2, brush, pen, true, color);
                    return;

                case MarkerShape.HorizontalLine:
                    // A one-pixel-high fill of width markerSize2 + 1 sits inside a
                    // three-pixel-tall pen outline.
                    g.FillRectangle(brush, left, y, markerSize2 + 1, 1);
                    g.DrawRectangle(pen, left - 1, y - 1, markerSize2 + 2, 2);
                    return;

                case MarkerShape.VerticalLine:
                    g.FillRectangle(brush, x, top, 1, markerSize2 + 1);
                    g.DrawRectangle(pen, x - 1, top - 1, 2, markerSize2 + 2);
                    return;

                case MarkerShape.Cross:
                    // Both outlines are drawn before either fill, so the fills cover the outline
                    // where the arms cross.
                    g.DrawRectangle(pen, left - 1, y - 1, markerSize2 + 2, 2);     // horizontal
                    g.DrawRectangle(pen, x - 1, top - 1, 2, markerSize2 + 2);      // vertical
                    g.FillRectangle(brush, left, y, markerSize2 + 1, 1);           // horizontal
                    g.FillRectangle(brush, x, top, 1, markerSize2 + 1);            // vertical
                    return;

                case MarkerShape.X:
                {
                    // Each diagonal is drawn in the fill color and flanked by pen-colored lines
                    // one pixel to either side; short caps close the four ends, and the pen built
                    // from the brush is disposed afterwards.
                    Pen penInside = AxisFormatHelper.CreatePen(brush);
                    g.DrawLine(pen, left - 1, top, right - 1, bottom);
                    g.DrawLine(penInside, left, top, right, bottom);
                    g.DrawLine(pen, left + 1, top, right + 1, bottom);
                    g.DrawLine(pen, right - 1, top, left - 1, bottom);
                    g.DrawLine(penInside, right, top, left, bottom);
                    g.DrawLine(pen, right + 1, top, left + 1, bottom);
                    g.DrawLine(pen, left - 1, top, left + 1, top);
                    g.DrawLine(pen, left - 1, bottom, left + 1, bottom);
                    g.DrawLine(pen, right - 1, top, right + 1, top);
                    g.DrawLine(pen, right - 1, bottom, right + 1, bottom);
                    penInside.Dispose();
                    return;
                }

                // Many draws three overlapping markers one size smaller: a gray rectangle, a gray
                // circle, and a triangle in the real fill and pen.
                case MarkerShape.Many:
                    DrawMarkerShape(g, x - 1, y - 1, markerSize - 1, MarkerShape.Rect, Brushes.Gray, Pens.Black, penLeft, monoLegend, markerFont, image, color);
                    DrawMarkerShape(g, x + 1, y + 1, markerSize - 1, MarkerShape.Circle, Brushes.Gray, Pens.Black, penLeft, monoLegend, markerFont, image, color);
                    DrawMarkerShape(g, x, y + 2, markerSize - 1, MarkerShape.Triangle, brushFill, pen, penLeft, monoLegend, markerFont, image, color);
                    return;
            }

            // Negative shape values are character markers: a value of -n draws the character with
            // code n, centered on x, y in markerFont. Non-negative values not matched above draw
            // nothing.
            if ((int) shape < 0)
            {
                string text = new string((char) Math.Abs((int) shape), 1);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, markerFont, brush, x, y, format);
                format.Dispose();
            }
        }

        /// <summary>
        /// Uses the marker size from the current attributes.
        /// </summary>
        public override void DrawMarker(int x, int y, int z)
        {
            DrawMarker(x, y, z, m_attributesThis.markerSize);
        }

        public override void DrawMarker(int x, int y, int z, int markerSize)
        {
            // Nothing is drawn for MarkerShape.None or during hit detection.
            if (m_attributesThis.markerShape == MarkerShape.None || m_bDetecting)
                return;

            bool show3D = IsFlag(AttributesFlags.Show3D);

            Point3D visiblePoint;
            // When the engine reports the point (0, 0, 100) as visible, z is offset by m_zWidth
            // before any projection.
            if (m_engine3D.IsVisible(0, 0, 100, out visiblePoint))
                z += m_zWidth;

            // Without Show3D, x and y are used as given and z has no effect.
            if (show3D)
            {
                Point3D point = new Point3D();
                point.x = x;
                point.y = y;
                point.z = z;
                Point projected = m_engine3D.Project(ref point);
                x = projected.X;
                y = projected.Y;
            }

            // The shape is resolved against the current series, so Many becomes a concrete shape
            // per series.
            MarkerShape shape = ResolveMarkerShape(m_currentSeries, m_attributesThis.markerShape, m_attributesThis.fillMode);
            DrawMarkerShape(m_gx, x, y, markerSize, shape, m_brushFill, m_penMarker, m_penMarkerLeft,
                IsStyle(ChartStyles.Monochrome), m_markerFont, m_attributesThis.image, m_attributesThis.color);
        }

        /// <summary>
        /// Draws the current series marker: the border pen is used as the line-sample pen only when
        /// drawLine is set, and a Transparent brush stands in when no fill brush is cached. Gallery
        /// types without the Marker bit outline with the border pen and are never drawn as
        /// monochrome.
        /// </summary>
        public void DrawSeriesMarker(int x, int y, int markerSize, int height, bool drawLine)
        {
            MarkerShape shape = ResolveMarkerShape(m_currentSeries, m_attributesThis.markerShape, m_attributesThis.fillMode);
            bool isMarker = (m_dwTypeProp & GalleryProp.Marker) != 0;

            DrawMarkerByShape(m_gx, shape, x, y, markerSize, height,
                drawLine ? m_penBorder : null,
                m_brushFill != null ? m_brushFill : Brushes.Transparent,
                isMarker ? m_penMarker : m_penBorder,
                isMarker ? m_penMarkerLeft : m_penBorder,
                m_markerFont,
                isMarker ? IsStyle(ChartStyles.Monochrome) : false,
                m_attributesThis.image,
                m_attributesThis.color);
        }

        public static void DrawMarkerByShape(IGraphicsEx g, MarkerShape shape, int x, int y, int markerSize, int height,
            Pen linePen, Brush brushFill, Pen pen, Pen penLeft, Font markerFont, bool monoLegend, Image image, Color color)
        {
            // A non-zero height draws only a filled bar 2 * markerSize wide centered on y, with no
            // outline and no marker.
            if (height != 0)
            {
                g.FillRectangle(brushFill, x - markerSize, y - height / 2, markerSize * 2, height);
                return;
            }

            // For markerSize 4 the sample line runs from x - 6 to x + 6, and the marker drawn over
            // it is halved to size 2; pictures and character markers get no line.
            if (shape != MarkerShape.Picture && linePen != null && (int) shape >= 0)
            {
                g.DrawLine(linePen, x - markerSize * 3 / 2, y, x + markerSize * 3 / 2, y);
                markerSize /= 2;
            }

            // With shape None, only the line sample, if any, is drawn.
            if (shape == MarkerShape.None)
                return;

            DrawMarkerShape(g, x, y, markerSize, shape, brushFill, pen, penLeft, monoLegend, markerFont, image, color);
        }

        public static MarkerShape ResolveMarkerShape(int seriesIndex, MarkerShape shape, FillMode fillMode)
        {
            // Many cycles through shape values 1 to 11 by series index: series 0 gets 1, series 10
            // gets 11 and series 11 wraps back to 1.
            if (shape == MarkerShape.Many)
                shape = (MarkerShape) (1 + seriesIndex % 11);

            // A marble marker is kept only with a Solid fill; any other fill mode draws a circle
            // instead.
            if (shape == MarkerShape.Marble && fillMode != FillMode.Solid)
                shape = MarkerShape.Circle;

            return shape;
        }
    }
}
