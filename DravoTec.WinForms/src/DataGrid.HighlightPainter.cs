/*
 * Paints the text of the data grid's header and value cells according to each cell's highlight
 * state. A HighlightPainter is built once with the grid, the mark painter and the graphics.
 * SetCells must run before any PaintHighlightedText, because the text drawer starts out null. Each
 * later SetCells swaps the cell kind and colors for the cells that follow. Release disposes the
 * text drawer and the highlight brush, so the struct must not be used after it.
 */
namespace DravoTec.WinForms
{
    using System.Drawing;
    using DravoTec.WinForms.Internal;
    using DravoTec.WinForms.Internal.Highlight;

    public sealed partial class DataGrid
    {
        /// <summary>
        /// The brush, pen, font and color a cell is painted with.
        /// </summary>
        internal struct CellStyle
        {
            internal Brush brush;
            internal Pen pen;
            internal Font font;
            internal Color color;
        }

        /// <summary>
        /// Paints the texts of the grid's header and value cells in their highlight state: a
        /// highlighted cell takes the selection colors, a dimmed one dimmed text, any other one
        /// its cell attributes. Header cells also get the item's marker.
        /// </summary>
        internal struct HighlightPainter
        {
            DataGrid grid;
            SeriesMarkPainter painter;
            IGraphicsEx gx;
            /// <summary>Monochrome: black and gray replace the colors.</summary>
            internal bool monochrome;
            HighlightType type;
            Color textColor;
            Color altColor;
            DrawText drawText;
            CellStyle highlighted;

            internal HighlightPainter(DataGrid grid, SeriesMarkPainter painter, IGraphicsEx gx)
            {
                this.grid = grid;
                this.painter = painter;
                this.gx = gx;
                monochrome = painter.IsStyle(ChartStyles.Monochrome);
                type = HighlightType.SeriesPoint;
                textColor = altColor = Color.Empty;
                drawText = null;
                highlighted = new CellStyle();
                // In monochrome mode, highlighted cells are painted white on black instead of in
                // the system selection colors.
                highlighted.brush = new SolidBrush(monochrome ? Color.Black : SystemColors.Highlight);
                highlighted.pen = null;
                highlighted.font = grid.Font;
                highlighted.color = monochrome ? Color.White : SystemColors.HighlightText;
            }

            /// <summary>Sets what the following cells show and their text colors and alignment.</summary>
            internal void SetCells(HighlightType type, Color textColor, Color altColor, StringAlignment alignment)
            {
                this.type = type;
                this.textColor = monochrome ? Color.Black : textColor;
                this.altColor = monochrome ? Color.Black : altColor;
                // The previous drawer is disposed before it is replaced, so calling SetCells once
                // per row or column group does not leak drawers.
                if (drawText != null)
                    drawText.Dispose();
                drawText = new DrawText(this.textColor, alignment, StringAlignment.Center, DrawTextStyles.SingleLine);
            }

            internal void PaintHighlightedText(bool header, int iSeries, int iPoint, int row, int col, ref Rectangle rc, string text, ref GridMetrics state, bool odd, bool drawLine)
            {
                Font baseFont = grid.Font;
                Font font = baseFont;
                // Odd rows use altColor only when it is set. With altColor empty, every row uses
                // textColor.
                Color color = (odd && !altColor.IsEmpty) ? altColor : textColor;
                HighlightState hs = HighlightState.Normal;
                // With highlighting off, the manager is never asked and every cell stays Normal.
                if (painter.m_modeHighlight != HighlightModes.None)
                {
                    SeriesPointInfo info = new SeriesPointInfo();
                    // A -1 widens the query. Series highlighting ignores the point, and Point
                    // highlighting ignores the series, while SeriesPoint passes both.
                    info.Series = type == HighlightType.Point ? -1 : iSeries;
                    info.Point = type == HighlightType.Series ? -1 : iPoint;
                    hs = painter.m_highlightManager.GetState(type, info);
                }
                if (hs == HighlightState.Highlighted)
                    PaintCellStyle(gx, rc, ref font, ref color, highlighted);
                else
                {
                    // Header cells skip the per-cell attributes and keep the grid font and the
                    // chosen text color.
                    if (!header)
                        grid.ApplyCellAttributes(gx, row, col, rc, ref font, ref color);
                    if (hs == HighlightState.Dimmed)
                        color = painter.DimmedColor(color);
                }
                Rectangle rcText = rc;
                // The marker takes the first offset pixels of the cell. For example, an offset of
                // 20 on a cell 100 wide leaves the text at X+20 with width 80.
                if (header && grid.markersVisible && state.offset > 0)
                {
                    grid.PaintMarker(painter, rc, 0, drawLine);
                    rcText.X += state.offset;
                    rcText.Width -= state.offset;
                }
                if (!string.IsNullOrEmpty(text))
                {
                    drawText.Color = color;
                    drawText.DrawString(gx, font, text, ref rcText);
                }
                // A font handed back in place of the grid's own is disposed once the text is
                // drawn.
                if (font != baseFont && font != highlighted.font)
                    font.Dispose();
            }

            internal void Release()
            {
                if (drawText != null)
                    drawText.Dispose();
                drawText = null;
                highlighted.brush.Dispose();
            }
        }
    }
}
