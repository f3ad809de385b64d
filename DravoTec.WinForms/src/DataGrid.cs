/*
 * Lays out the chart's series and points as a grid of headers and value cells, paints it inside a
 * docked bar, and edits single cells through a borderless TextBox placed over them.
 * LayoutContentArea reads counts, values and axes from the ambient scale info and fills the two
 * GridMetrics records, the cell sizes and the rectangles; PaintClient and
 * GetCompactDisplaySizeAndLayout rerun it only while needsRefresh is set. Mouse handlers turn
 * pixels into display rows and columns, and GetScrollOffsetRange and GetVisibleCellRange convert
 * between those and series/point indices. A selectedIndex of -1 means no edit is running; while
 * one runs, mouse highlighting is not forwarded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
    [TypeConverter(typeof(ExpandableObjectConverter)), ToolboxItem(false)]
    public sealed partial class DataGrid : DockableBar, IRequiresAmbient, IPersistable, IUIObject, IScrollBarContainer, IDockableBarMouse, IHitTest, IHighlightSource, IHighlightTarget
    {
        #region Fields

        /// <summary>
        /// Logical units converted by LogicalToPhysical and applied above and below the text. With
        /// 2 physical pixels and a 13-pixel font, a cell is 13 + 2*2 + 1 = 18 pixels high.
        /// </summary>
        const int TextPaddingUnits = 2;
        /// <summary>
        /// Logical padding around grid lines: it is added twice into each cell width and four times
        /// into each header width during measuring.
        /// </summary>
        const int LinePaddingUnits = 1;
        /// <summary>
        /// Default share, in percent, of the total area the bar may claim when BestSize is
        /// answered; 0 lifts the cap.
        /// </summary>
        const short DefaultMaxSizePercentage = 25;
        /// <summary>
        /// Dock commands are numbered from this base plus the numeric DockArea value, so
        /// GetCommandMenu can check the entry for the current dock.
        /// </summary>
        const int DockCommandBase = 29540;
        /// <summary>
        /// Menu identifier that GetCommandMenu returns to the host.
        /// </summary>
        const int DataGridCommandMenu = 99;
        /// <summary>
        /// Bits tested in the PaintBar value; PaintClient treats any of them being set as printing.
        /// </summary>
        const int PrintPaintMask = 0x3000;
        /// <summary>
        /// Chart services used for scale info, axes, focus, commands and repaint. Most methods
        /// dereference it without a null check, so they assume SetAmbient or the internal
        /// constructor has supplied it.
        /// </summary>
        IAmbient ambient;
        /// <summary>
        /// Data source picked during layout: the raw or the processed values, depending on
        /// useRawDataFlag. Dispose clears it, after which OnEditorLostFocus returns without
        /// committing.
        /// </summary>
        IDataEx data;
        /// <summary>
        /// Set by property setters, bar events and SetAmbient. While it is true, the next paint or
        /// size query reruns LayoutContentArea, which clears it.
        /// </summary>
        bool needsRefresh;
        /// <summary>
        /// Per-axis metrics for columns and rows. After SwapScrollStates in vertical layout,
        /// rowState describes points and columnState describes series.
        /// </summary>
        GridMetrics columnState;
        GridMetrics rowState;
        /// <summary>
        /// Set when the column legend items report a legend text extent; header painting then shows
        /// labels instead of units in the matching orientation.
        /// </summary>
        bool hasLegendText;
        /// <summary>
        /// True only when the laid-out data is the raw source; double-click editing refuses to
        /// start otherwise.
        /// </summary>
        bool usingRawData;
        /// <summary>
        /// When true, column widths and the header width follow the chart's plot marks, and the
        /// visible count and position come from the scale info instead of the grid's own scrolling.
        /// </summary>
        bool chartSizeMode;
        /// <summary>
        /// Pixels left over after the available width is divided among the visible columns.
        /// GetCellBounds shifts each cell by a proportional share, and ComputeCellArea adds the
        /// total to the content width.
        /// </summary>
        int remainderPixels;
        /// <summary>
        /// Cached copy of IsVertical. True turns the grid so that points run down the rows and
        /// series run across the columns.
        /// </summary>
        bool isVertical;
        /// <summary>
        /// True when per-series X values are shown in the grid rather than as shared column
        /// headers. Each series then takes two rows: the even one for X and the odd one for Y.
        /// </summary>
        bool hasScrollSpace;
        /// <summary>
        /// True when X values are shared across series, shown, and requested as headers; column
        /// header labels are then built from the X data.
        /// </summary>
        bool sharedXData;
        int cellWidth;
        int cellHeight;
        /// <summary>
        /// Cell width before chart-size or spread widening. ComputeDesiredSize uses it so that
        /// widening to fill the bar does not raise the requested size.
        /// </summary>
        int baseCellWidth;
        /// <summary>
        /// Rectangle of the value cells only: below the header row when it is shown, and right of
        /// the header column.
        /// </summary>
        Rectangle contentRect;
        /// <summary>
        /// The whole client rectangle, including the header row and column; mouse coordinates are
        /// made relative to its origin.
        /// </summary>
        Rectangle clientBounds;
        /// <summary>
        /// Each ambient value falls back to the chart's setting until it is set here; the
        /// ShouldSerialize methods test this through IsFromAmbient.
        /// </summary>
        AmbientFont fontSetting;
        AmbientColor backColorDataAmbient;
        AmbientColor textColorDataAmbient;
        AmbientColor backColorDataAltAmbient;
        AmbientColor textColorDataAltAmbient;
        AmbientColor backColorHeaderAmbient;
        AmbientColor textColorHeaderAmbient;
        AmbientColor verticalGridAmbient;
        AmbientColor horizontalGridAmbient;
        bool markersVisible;
        Interlaced interlaceMode;
        bool headerVisible;
        ContentLayout contentLayoutMode;
        bool hiddenSeriesVisible;
        short maxSizePercent;
        bool hideXValuesFlag;
        bool useRawDataFlag;
        bool xValuesAsHeaderFlag;
        bool readOnlyFlag;
        /// <summary>
        /// Created lazily by the Cells property or loaded by Serialize. It may stay null, which
        /// ApplyCellAttributes treats as no attributes.
        /// </summary>
        CellAttributesCollection cellAttributes;
        /// <summary>
        /// Series and point of the last hit test, handed out as ContextData; it is null only before
        /// the first hit test.
        /// </summary>
        SeriesPointIndex seriesPointIndex;
        HighlightDataGridAttributes highlightAttributes;
        /// <summary>
        /// Text loaded into the editor for the current cell. CommitEditedText writes nothing while
        /// the box still holds it, and the Tab key-up handler restores it.
        /// </summary>
        string editOriginalText;
        /// <summary>
        /// Scroll bar being dragged. While it is set, highlighting from this source is refused and
        /// mouse moves feed the bar.
        /// </summary>
        EmbeddedScrollBar activeScrollBar;
        /// <summary>
        /// Delegates kept so that OnEditorLostFocus removes exactly the handlers BeginCellEdit
        /// added.
        /// </summary>
        EventHandler lostFocusHandler;
        KeyEventHandler keyDownHandler;
        KeyEventHandler keyUpHandler;

        #endregion

        #region Constructors and Destructor

        public DataGrid() : this(null)
        {
        }

        internal DataGrid(IAmbient ambient) : base(ElementColor.DataGridBack)
        {
            this.ambient = ambient;
            markersVisible = true;
            headerVisible = true;
            interlaceMode = Interlaced.None;
            // -1 marks counts that no layout has computed yet.
            rowState.visibleCount = columnState.visibleCount = -1;
            xValuesAsHeaderFlag = true;
            // -1 on both selected indices means no cell is being edited; mouse highlight
            // forwarding depends on this.
            rowState.selectedIndex = columnState.selectedIndex = -1;
            maxSizePercent = DefaultMaxSizePercentage;
            backColorDataAmbient = new AmbientColor(ElementColor.DataGridData);
            textColorDataAmbient = new AmbientColor(ElementColor.DataGridValue);
            backColorDataAltAmbient = new AmbientColor(ElementColor.DataGridDataAlt);
            textColorDataAltAmbient = new AmbientColor(ElementColor.DataGridValueAlt);
            backColorHeaderAmbient = new AmbientColor(ElementColor.DataGridHeader);
            textColorHeaderAmbient = new AmbientColor(ElementColor.DataGridHeaderText);
            verticalGridAmbient = new AmbientColor(ElementColor.DataGridLines);
            horizontalGridAmbient = new AmbientColor(ElementColor.DataGridLines);
            fontSetting = default(AmbientFont);
            // Editing stays off until ReadOnly is cleared, and even then it needs raw data.
            readOnlyFlag = true;
            contentLayoutMode = ContentLayout.Spread;
            // The first paint or size query must run a full layout.
            needsRefresh = true;
            AutoSize = true;
            Dock = DockArea.Bottom;
            Flags |= BarFlags.PaintBackground;
            Border = DockBorder.None;
            ExternalGap = 5;
            ZOrder = 20;
            // The public constructor passes no ambient, so in that case SetAmbient attaches the
            // highlight target later.
            if (this.ambient != null)
                AttachHighlightTarget();
        }

        /// <summary>
        /// Runs on BarEvent.Init to push the content layout mode into Compact.
        /// </summary>
        void RefreshCompactLayout()
        {
            ApplyContentLayout();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Drops the data reference after releasing the font setting, so a late lost-focus event
        /// from the editor returns without writing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            fontSetting.Dispose();
            data = null;
        }

        /// <summary>
        /// Hands the new ambient to the cell attributes and highlight settings and forces a new
        /// layout, since counts, axes and colors all come from it.
        /// </summary>
        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            this.ambient = ambient;
            AmbientUtils.SetAmbient(cellAttributes, ambient);
            AttachHighlightTarget();
            needsRefresh = true;
        }

        /// <summary>
        /// Reads or writes every setting under a fixed name with its default, depending on
        /// bWriting, so one method serves both directions.
        /// </summary>
        void IPersistable.Serialize(bool bWriting, IPersistBase sd)
        {
            Serialize(bWriting, sd);
            fontSetting.Serialize("Font", sd);
            contentLayoutMode = (ContentLayout)sd.Serialize("ContentLayout", contentLayoutMode, ContentLayout.Spread);
            interlaceMode = (Interlaced)sd.Serialize("Interlaced", interlaceMode, Interlaced.None);
            backColorDataAmbient.Serialize("BackColorData", sd);
            textColorDataAmbient.Serialize("TextColorData", sd);
            backColorDataAltAmbient.Serialize("BackColorDataAlternate", sd);
            textColorDataAltAmbient.Serialize("TextColorDataAlternate", sd);
            verticalGridAmbient.Serialize("VerticalGridColor", sd);
            horizontalGridAmbient.Serialize("HorizontalGridColor", sd);
            backColorHeaderAmbient.Serialize("BackColorHeader", sd);
            textColorHeaderAmbient.Serialize("TextColorHeader", sd);
            sd.Serialize("ShowMarkers", ref markersVisible, true);
            sd.Serialize("ShowHeader", ref headerVisible, true);
            sd.Serialize("ShowHiddenSeries", ref hiddenSeriesVisible, false);
            sd.Serialize("MaxSizePercentage", ref maxSizePercent, DefaultMaxSizePercentage);
            sd.Serialize("ReadOnly", ref readOnlyFlag, true);
            sd.Serialize("UseRawData", ref useRawDataFlag, false);
            sd.Serialize("XValuesAsHeaders", ref xValuesAsHeaderFlag, true);
            // The fields take whatever the serializer returns, so loading replaces the attribute
            // and highlight objects.
            cellAttributes = (CellAttributesCollection)sd.Serialize("Cells", cellAttributes, "CellAttributesCollection", ObjFlags.SerializeAlways);
            highlightAttributes = (HighlightDataGridAttributes)sd.Serialize("Highlight", highlightAttributes, "HighlightDataGridAttributes", ObjFlags.None);
            // Scroll positions are stored as first column and first row, not as the point-axis
            // ScrollPosition.
            sd.Serialize("FirstColumn", ref columnState.position, 0);
            sd.Serialize("FirstRow", ref rowState.position, 0);
            // HideXValues is present only from format version 8 on; older input leaves the flag as
            // it was.
            if (sd.FileVersion >= 8)
                sd.Serialize("HideXValues", ref hideXValuesFlag, false);
            // After loading, the orientation cache and Compact are brought in line with the loaded
            // values.
            isVertical = IsVertical;
            ApplyContentLayout();
        }

        /// <summary>
        /// Repaint request to the host chart, skipped while no ambient is set.
        /// </summary>
        void RequestRepaint(RepaintFlags flags)
        {
            if (ambient != null)
                ambient.Repaint(flags);
        }

        /// <summary>
        /// Creates the highlight settings once and afterwards only retargets them, so settings
        /// loaded by Serialize survive. It then binds them to the ambient and the host control.
        /// </summary>
        void AttachHighlightTarget()
        {
            IHighlightTarget target = this;
            if (highlightAttributes == null)
                highlightAttributes = new HighlightDataGridAttributes(target);
            else
                highlightAttributes.Target = target;
            AmbientUtils.SetAmbient(highlightAttributes, ambient);
            highlightAttributes.Control = Control;
        }
        #endregion

        #region IScrollBarContainer Members

        /// <summary>
        /// Callback from a dragged embedded scroll bar. The horizontal bar sets the first visible
        /// column and the vertical bar the first visible row, and the grid is repainted from there.
        /// </summary>
        void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar scrollBar)
        {
            if (scrollBar.Horizontal)
            {
                columnState.position = scrollBar.Position;
            }
            else
            {
                rowState.position = scrollBar.Position;
            }
            Repaint();
        }

        #endregion

        #region IHighlightSource Members

        /// <summary>
        /// Answers whether the point under the mouse starts a highlight, and builds the resolver
        /// for it. Header cells yield -1 for series or point and skip the style check; value cells
        /// are narrowed by the DataCells style.
        /// </summary>
        bool IHighlightSource.IsHighlight(Chart chart, Point pt, HighlightEventArgs args)
        {
            // No highlighting while a scroll bar drag is in progress.
            if (activeScrollBar != null)
                return false;

            int iRow, iColumn;
            if (!MapPointToCell(pt.X, pt.Y, out iRow, out iColumn))
                return false;

            int iSeries, iPoint;
            GetScrollOffsetRange(iRow, iColumn, out iSeries, out iPoint);

            // For a value cell: an immediate request is refused here, and None refuses. Series
            // drops the point so the whole series lights. Auto keeps the single point only for
            // galleries with the OneSeries property.
            if (iSeries != -1 && iPoint != -1)
            {
                if ((args.Mode & HighlightModes.Immediate) != 0)
                    return false;

                switch (highlightAttributes.DataCells)
                {
                    case DataGridHighlightStyle.None:
                        return false;

                    case DataGridHighlightStyle.Auto:
                    {
                        if ((ambient.ScaleInfo.m_dwTypeProp & GalleryProp.OneSeries) == 0)
                            iPoint = -1;
                        break;
                    }

                    case DataGridHighlightStyle.Series:
                    {
                        iPoint = -1;
                        break;
                    }
                }
            }

            // Immediate is added to the mode only after the value-cell check, so that check sees
            // the caller's original mode.
            if (highlightAttributes.Immediate)
                args.Mode |= HighlightModes.Immediate;

            // Connected comes from the series' own gallery properties when a series is known, and
            // otherwise from the chart-wide attributes, as for a column header cell.
            GalleryProp typeProp = iSeries >= 0 ? chart.Series[iSeries].TypeProp : ambient.GlobalAttributes.typeProp;
            bool connected = (typeProp & GalleryProp.Connected) != 0;
            args.Resolver = new SeriesPointResolver(chart, iSeries, iPoint, null, false, connected);
            return true;
        }

        void IHighlightSource.ResetMouse()
        {
            ResetMouseEventArgs();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Converts control pixels into a display row and column. Column 0 is the header column and
        /// data columns count from 1. With the header shown, row 0 is the header row and data rows
        /// count from 1; otherwise they count from 0. Example: client origin 0, header width 60,
        /// cells 40x20, no scroll: point (150, 45) gives column (150-60)/40+1 = 3 and row 45/20 =
        /// 2.
        /// </summary>
        bool MapPointToCell(int iLeft, int iTop, out int iRow, out int iColumn)
        {
            iLeft -= clientBounds.X;
            iTop -= clientBounds.Y;
            if (iLeft < rowState.headerSize)
            {
                iColumn = 0;
            }
            else
            {
                iColumn = (iLeft - rowState.headerSize) / cellWidth + 1;
            }
            iRow = iTop / cellHeight;
            // An empty grid never hits a cell, although the out values are still assigned.
            if (rowState.totalCount == 0 || columnState.totalCount == 0)
                return false;

            // The visible display rows include the header row when it is shown.
            int rowCount = headerVisible ? rowState.visibleCount + 1 : rowState.visibleCount;
            if (iColumn > columnState.visibleCount || iRow >= rowCount)
            {
                // Out-of-range positions fail, except the top-left corner with the header shown,
                // which falls through and fails on the final test.
                if (iColumn + iRow > 0 || !headerVisible)
                {
                    iRow = iColumn = -1;
                    return false;
                }
            }
            // Scrolling shifts data rows and columns but never the header row or column.
            if (!headerVisible || iRow > 0)
                iRow += rowState.position;
            if (iColumn > 0)
                iColumn += columnState.position;
            // With the header shown, the top-left corner is not a cell.
            return iRow != 0 || iColumn != 0 || !headerVisible;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Inverse of MapPointToCell: returns the inner rectangle of a display cell, one pixel
        /// inside the grid lines on the left and top. Example: with header width 60, cell width 40
        /// and no scroll, column 3 starts at 60 + 2*40 + 1 = 141 and is 39 wide.
        /// </summary>
        Rectangle GetCellBounds(int iRow, int iColumn)
        {
            Rectangle rc = clientBounds;
            if (iColumn != 0)
            {
                rc.X += rowState.headerSize + (iColumn - 1 - columnState.position) * cellWidth + 1;
                rc.Width = cellWidth - 1;
            }
            else
            {
                rc.Width = rowState.headerSize - 1;
            }
            // The header row keeps the client top; data rows are offset by their distance from the
            // first visible row.
            if (iRow != 0)
            {
                rc.Y += (iRow - rowState.position) * cellHeight + 1;
            }
            rc.Height = cellHeight - 1;
            // Spreads the leftover pixels. With 6 spare pixels, 4 visible columns and column 3,
            // the cell moves 6*3/4 = 4 pixels right. visibleCount is at least 1 after layout.
            rc.Offset(remainderPixels * (iColumn - columnState.position) / columnState.visibleCount, 0);
            return rc;
        }

        /// <summary>
        /// Returns the text shown in the selected cell, which is where the editor starts: a row
        /// label, a column label or the formatted value. Hidden values and missing labels give an
        /// empty string.
        /// </summary>
        string GetAxisLabelText(out Axis axis)
        {
            string text;
            axis = null;
            if (columnState.selectedIndex == 0)
            {
                // Paired X/Y rows share one label per series, so the data row is halved. With the
                // header shown, selected row 4 is data row 3 and uses label 1.
                int divisor = (hasScrollSpace && !isVertical) ? 2 : 1;
                ILabelCollection labels = GetLabelCollection(!isVertical);
                text = labels[MapVisibleIndex(headerVisible ? rowState.selectedIndex - 1 : rowState.selectedIndex, true) / divisor];
            }
            else if (rowState.selectedIndex == 0 && headerVisible)
            {
                int divisor = (hasScrollSpace && isVertical) ? 2 : 1;
                ILabelCollection labels = GetLabelCollection(isVertical);
                text = labels[MapVisibleIndex(columnState.selectedIndex - 1, false) / divisor];
            }
            else
            {
                // Values are divided by the axis ScaleUnit before formatting, as in the cells.
                double number = GetAxisValue(headerVisible ? rowState.selectedIndex - 1 : rowState.selectedIndex, columnState.selectedIndex - 1, out axis, true);
                if (DataValues.IsHiddenValue(number))
                    text = null;
                else
                    text = axis.GetActiveFormat().FormatWithStandard(number / axis.ScaleUnit);
            }
            if (text == null)
                return string.Empty;
            return text;
        }

        /// <summary>
        /// Picks rowState's items when forRows differs from isVertical, and columnState's
        /// otherwise. With SwapScrollStates applied in vertical layout, true always lands on the
        /// series attributes and false on the X axis items, whatever the orientation.
        /// </summary>
        ILabelCollection GetLabelCollection(bool forRows)
        {
            ILegendItemCollection items;
            if (forRows != isVertical)
                items = rowState.legendItems;
            else
                items = columnState.legendItems;

            // When shared X values are used as headers, X-axis labels are read from and written to
            // the X data through AxisLabelCollection.
            if (sharedXData && items is AxisX)
                return new AxisLabelCollection(items as Axis, data);
            return items.Labels;
        }

        /// <summary>
        /// KeyDown handler of the editor: Escape abandons the edit, Return leaves the editor, and
        /// Tab and the arrows may move to another cell.
        /// </summary>
        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Keys key = e.KeyCode;

            switch (key)
            {
                case Keys.Escape:
                {
                    e.Handled = true;
                    // The selection is cleared before focus moves. If OnEditorLostFocus then runs,
                    // CommitEditedText finds no selected cell and the typed text is dropped.
                    if (rowState.selectedIndex != -1)
                        highlightAttributes.Lock(-1);
                    rowState.selectedIndex = columnState.selectedIndex = -1;
                    ambient.SetFocus();
                    return;
                }
                case Keys.Return:
                {
                    // The selection is kept here, so if OnEditorLostFocus runs it commits the
                    // text.
                    e.Handled = true;
                    ambient.SetFocus();
                    return;
                }
                case Keys.Tab:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                {
                    // Arrows that navigation does not handle, such as plain Left or Right, stay
                    // with the TextBox for caret movement.
                    e.Handled = HandleCellNavigation(tb, e.KeyCode, e.Modifiers);
                    return;
                }
            }
        }

        /// <summary>
        /// KeyUp handler. After Tab, navigation has already set editOriginalText to the new cell's
        /// text, so restoring it replaces whatever the key left in the box.
        /// </summary>
        void OnEditorTabKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                var tb = (TextBox)sender;
                tb.Text = this.editOriginalText;
                tb.SelectAll();
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Moves the editor by one cell and returns whether the key was consumed. Rows are
        /// renumbered so data rows start at 1 in both header modes. Moves into the header row or
        /// column, or past the last row or column, are consumed but do nothing.
        /// </summary>
        bool HandleCellNavigation(TextBox tb, Keys key, Keys modifiers)
        {
            int iRow = rowState.selectedIndex;
            int iCol = columnState.selectedIndex;
            if (!headerVisible)
                iRow++;
            int originalRow = iRow;
            int originalCol = iCol;
            int x = 0;
            int y = 0;

            // Tab acts as Ctrl+Right, and Shift+Tab as Ctrl+Left.
            if (key == Keys.Tab)
            {
                modifiers |= Keys.Control;
                key = (modifiers & Keys.Shift) != 0 ? Keys.Left : Keys.Right;
            }

            switch (key)
            {
                // Left wraps from column 1 to the last column of the row above. With 5 columns,
                // row 2 column 1 becomes row 1 column 5.
                case Keys.Left:
                {
                    if ((modifiers & Keys.Control) == 0)
                        return false;
                    x = -1;
                    if (iCol == 1)
                    {
                        x = columnState.totalCount - 1;
                        y = -1;
                    }
                    break;
                }
                case Keys.Right:
                {
                    if ((modifiers & Keys.Control) == 0)
                        return false;
                    // Right from the header column does nothing; from the last column it wraps to
                    // column 1 of the next row.
                    if (columnState.selectedIndex > 0)
                    {
                        x = 1;
                        if (iCol == columnState.totalCount)
                        {
                            x = -(columnState.totalCount - 1);
                            y = 1;
                        }
                    }
                    break;
                }
                case Keys.Up:
                {
                    y = -1;
                    break;
                }
                case Keys.Down:
                {
                    // Down from the header row is ignored when the header is shown.
                    if (rowState.selectedIndex > 0 || !headerVisible)
                        y = 1;
                    break;
                }
                default:
                {
                    return false;
                }
            }

            // Example of the checks: at data row 1, Up gives row 0, which differs from the
            // starting row and is rejected.
            iRow += y;
            iCol += x;
            if (iRow < 1 && iRow != originalRow)
                return true;
            if (iRow > rowState.totalCount)
                return true;
            if (iCol < 1 && iCol != originalCol)
                return true;
            if (iCol > columnState.totalCount)
                return true;

            // The current cell is committed before the selection moves.
            CommitEditedText(tb.Text);
            rowState.selectedIndex += y;
            columnState.selectedIndex += x;

            // Scrolls when the new row falls outside position+1..position+visibleCount. With
            // position 2 and 3 visible, moving to row 6 sets position 3. The clamp keeps position
            // in 0..total-visible, which also brings a wrapped column into view.
            if (y != 0 && (iRow <= rowState.position || iRow > rowState.position + rowState.visibleCount))
            {
                rowState.position += y;
                rowState.position = Math.Max(rowState.position, 0);
                rowState.position = Math.Min(rowState.position, rowState.totalCount - rowState.visibleCount);
                Repaint();
            }
            if (x != 0 && (iCol <= columnState.position || iCol > columnState.position + columnState.visibleCount))
            {
                columnState.position += x;
                columnState.position = Math.Max(columnState.position, 0);
                columnState.position = Math.Min(columnState.position, columnState.totalCount - columnState.visibleCount);
                Repaint();
            }

            // Loads the new cell's text, moves the box over the cell and updates the highlight.
            Axis axis;
            this.editOriginalText = GetAxisLabelText(out axis);
            tb.Text = this.editOriginalText;
            PositionEditor(tb);
            tb.SelectAll();
            UpdateHighlightTracking(true);
            return true;
        }

        /// <summary>
        /// Moves and sizes the editor onto the selected cell; an out-of-range selection leaves it
        /// where it is.
        /// </summary>
        void PositionEditor(TextBox tb)
        {
            if (rowState.selectedIndex < 0 || rowState.selectedIndex > rowState.totalCount)
                return;
            if (columnState.selectedIndex < 0 || columnState.selectedIndex > columnState.totalCount)
                return;
            Rectangle rc = GetCellBounds(rowState.selectedIndex, columnState.selectedIndex);
            tb.Location = rc.Location;
            tb.Size = rc.Size;
        }

        /// <summary>
        /// Ends an edit. It commits, stops highlight tracking, clears the selection so mouse
        /// highlighting resumes, unhooks the handlers, returns focus and removes the box.
        /// </summary>
        void OnEditorLostFocus(object sender, EventArgs e)
        {
            // After Dispose there is no data to write to.
            if (data == null)
                return;

            TextBox tb = (TextBox)sender;
            CommitEditedText(tb.Text);
            UpdateHighlightTracking(false);
            highlightAttributes.HighlightManager.Ignore(this);
            if (rowState.selectedIndex != -1)
                highlightAttributes.Lock(-1);
            rowState.selectedIndex = columnState.selectedIndex = -1;
            // A SecurityException from unhooking or removing is swallowed so teardown continues.
            try
            {
                tb.LostFocus -= lostFocusHandler;
                tb.KeyDown -= keyDownHandler;
                tb.KeyUp -= keyUpHandler;
            }
            catch (System.Security.SecurityException)
            {
            }
            ambient.SetFocus();
            try
            {
                tb.Hide();
                tb.Parent.Controls.Remove(tb);
                tb.Dispose();
            }
            catch (System.Security.SecurityException)
            {
            }
        }

        /// <summary>
        /// Acts only when the chart's highlight manager is enabled. When starting, it maps the
        /// selected cell to a series and point with GetScrollOffsetRange before handing them on.
        /// </summary>
        void UpdateHighlightTracking(bool highlight)
        {
            if (!ambient.HighlightManager.Enabled)
                return;

            if (highlight)
            {
                int iSeries, iPoint;
                GetScrollOffsetRange(rowState.selectedIndex, columnState.selectedIndex, out iSeries, out iPoint);
                highlightAttributes.Highlight(ambient as Chart, iSeries, iPoint);
            }
            else
            {
                highlightAttributes.ClearHighlight();
            }
        }

        /// <summary>
        /// Starts editing the selected cell with a borderless multiline TextBox placed over it.
        /// Returns false when nothing is selected or the box cannot take focus.
        /// </summary>
        bool BeginCellEdit()
        {
            if (rowState.selectedIndex < 0 || columnState.selectedIndex < 0)
                return false;

            highlightAttributes.Lock(1);
            TextBox tb = new TextBox();
            Axis axis;
            editOriginalText = GetAxisLabelText(out axis);
            tb.Text = editOriginalText;
            tb.BorderStyle = System.Windows.Forms.BorderStyle.None;

            Color backColor, foreColor;
            // Header-row cells use the header colors; all others, including the header column, use
            // the data colors.
            if (rowState.selectedIndex == 0 && headerVisible)
            {
                backColor = BackColorHeader;
                foreColor = TextColorHeader;
            }
            else
            {
                foreColor = TextColorData;
                backColor = BackColorData;
            }

            Color solidBack, other;
            AxisFormatHelper.GetBackColors(backColor, out solidBack, out other);
            tb.CausesValidation = false;
            tb.ForeColor = foreColor;
            // WinForms text boxes do not accept transparent back colors, so a translucent result
            // leaves the default.
            if (solidBack.A == 255)
                tb.BackColor = solidBack;

            tb.Multiline = true;
            tb.WordWrap = false;
            tb.Font = Font;
            PositionEditor(tb);
            tb.Parent = Control;
            tb.Show();
            // Handlers are kept in fields so that OnEditorLostFocus can remove the same instances.
            lostFocusHandler = new EventHandler(OnEditorLostFocus);
            keyDownHandler = new KeyEventHandler(OnEditorKeyDown);
            keyUpHandler = new KeyEventHandler(OnEditorTabKey);
            try
            {
                tb.LostFocus += lostFocusHandler;
                tb.KeyDown += keyDownHandler;
                tb.KeyUp += keyUpHandler;
                tb.AcceptsTab = true;
                tb.Focus();
                tb.SelectAll();
            }
            catch (System.Security.SecurityException)
            {
                // Without permission to hook events or take focus, the box is disposed and no edit
                // starts.
                tb.Dispose();
                return false;
            }
            UpdateHighlightTracking(true);
            return true;
        }

        /// <summary>
        /// Inverse of GetScrollOffsetRange: turns a series and point into a display row and column.
        /// Hidden series before iSeries are subtracted, paired rows double the index, and the
        /// header offsets are added. Example: horizontal, header shown, nothing hidden or paired,
        /// series 2 and point 4 give row 3 and column 5; point -1 gives the header column.
        /// </summary>
        void GetVisibleCellRange(int iSeries, int iPoint, out int iRow, out int iColumn)
        {
            if (HasHiddenSeries)
            {
                int limit = iSeries;
                for (int i = 0; i < limit; i++)
                {
                    if (!IsSeriesShown(i))
                        iSeries--;
                }
            }
            // In paired rows, series 2 starts at row index 4, its X row, followed by its Y row 5.
            if (hasScrollSpace)
                iSeries *= 2;
            if (isVertical)
                AxisFormatHelper.Swap(ref iPoint, ref iSeries);
            iColumn = iPoint + 1;
            iRow = headerVisible ? iSeries + 1 : iSeries;
        }

        /// <summary>
        /// Turns a display row and column into a series and point, undoing the header offsets and
        /// mapping past hidden series. Example: horizontal, paired rows, header shown, row 4 and
        /// column 2 give data row 3, which is series 1, and point 1.
        /// </summary>
        void GetScrollOffsetRange(int iRow, int iColumn, out int iSeries, out int iPoint)
        {
            int index = headerVisible ? iRow - 1 : iRow;
            iSeries = MapVisibleIndex(index, true);
            iPoint = MapVisibleIndex(iColumn - 1, false);
            if (isVertical)
                AxisFormatHelper.Swap(ref iPoint, ref iSeries);
            // Only positive indices are halved, so the -1 from the header row is kept.
            if (hasScrollSpace && iSeries > 0)
                iSeries = iSeries / 2;
        }

        /// <summary>
        /// Writes the edited text back. Header cells rename a series or point label; value cells
        /// parse the text with the axis format and store it in X or Y. Unchanged text, a value
        /// equal to the old one, or text that fails to parse writes nothing.
        /// </summary>
        void CommitEditedText(string s)
        {
            if (rowState.selectedIndex < 0 || columnState.selectedIndex < 0)
                return;
            if (editOriginalText.Equals(s))
                return;

            int iSeries, iPoint;
            GetScrollOffsetRange(rowState.selectedIndex, columnState.selectedIndex, out iSeries, out iPoint);
            // For a header cell, the non-negative index of the two names the label to change.
            if (iSeries == -1 || iPoint == -1)
            {
                // The chart's data-changed event may consume the edit or replace the text first.
                if (TrySetLabelValue(ref s, iSeries, iPoint, null))
                    return;
                ILabelCollection labels = GetLabelCollection(iPoint == -1);
                labels[Math.Max(iSeries, iPoint)] = s;
                // Labels affect measured widths, so layout is redone.
                needsRefresh = true;
                Repaint();
                return;
            }

            Axis axis;
            // Re-reads the old value and the real series and point, with paired rows resolved to X
            // or Y.
            double oldValue = GetAxisValueAndIndices(headerVisible ? rowState.selectedIndex - 1 : rowState.selectedIndex, columnState.selectedIndex - 1, out axis, out iSeries, out iPoint, true);
            if (TrySetLabelValue(ref s, iSeries, iPoint, axis))
                return;

            double n;
            if (s.Length == 0)
            {
                n = 1E+108;
            }
            else
            {
                // A parse failure abandons the edit without any report, and a parsed value equal
                // to the old one writes nothing.
                try
                {
                    n = axis.GetActiveFormat().Parse(s);
                    if (n == oldValue)
                        return;
                }
                catch (FormatException)
                {
                    return;
                }
            }

            // The axis decides the array: Y for a value row, X for the X row of a paired series.
            // CommitChanges follows the single write.
            if (axis.YAxis)
                data.Y[iSeries, iPoint] = n;
            else
                data.X[iSeries, iPoint] = n;
            data.CommitChanges();
        }

        /// <summary>
        /// Raises the chart's data-changed event. Returns true when a handler consumed the edit;
        /// otherwise any replacement text comes back through the ref parameter. Without a Chart
        /// ambient, nothing is raised.
        /// </summary>
        bool TrySetLabelValue(ref string text, int iSeries, int iPoint, Axis axis)
        {
            Chart chart = ambient as Chart;
            if (chart == null)
                return false;

            PointLabelEventArgs pe = new PointLabelEventArgs(text, iSeries, iPoint, axis);
            chart.OnDataChangedByUser(pe);
            if (pe.Handled)
                return true;
            if (pe.TextChanged)
                text = pe.Text;
            return false;
        }
        #endregion

        #region IDockableBarMouse Members
        /// <summary>
        /// A single left click starts a scroll bar drag or is swallowed; a double click opens the
        /// editor when editing is allowed.
        /// </summary>
        bool IDockableBarMouse.OnMouseDown(MouseEventArgs ms)
        {
            // Focus goes to the chart before the button is even checked.
            ambient.SetFocus();
            int iLeft = ms.X;
            int iTop = ms.Y;
            if (ms.Button != MouseButtons.Left)
                return false;

            int clicks = AxisFormatHelper.GetClicks(ms);
            if (clicks == 1)
            {
                if ((columnState.scrollBar != null) && (columnState.scrollBar.IsHit(iLeft, iTop)))
                {
                    this.activeScrollBar = columnState.scrollBar;
                    this.activeScrollBar.BeginTrack(iLeft, iTop);
                    return true;
                }
                if ((rowState.scrollBar != null) && (rowState.scrollBar.IsHit(iLeft, iTop)))
                {
                    this.activeScrollBar = rowState.scrollBar;
                    this.activeScrollBar.BeginTrack(iLeft, iTop);
                    return true;
                }
                // Clicks outside both scroll bars are still reported as handled.
                return true;
            }
            // Editing needs a double click, ReadOnly off and raw data, because writes go straight
            // into the data arrays.
            if (clicks != 2 || readOnlyFlag || !usingRawData)
                return false;
            // The hit cell is stored straight into the selected indices, which BeginCellEdit then
            // reads.
            if (!MapPointToCell(iLeft, iTop, out rowState.selectedIndex, out columnState.selectedIndex))
                return false;
            return BeginCellEdit();
        }

        /// <summary>
        /// During a drag, only the scroll bar is fed. Otherwise the move is offered for
        /// highlighting, unless an edit is open.
        /// </summary>
        bool IDockableBarMouse.OnMouseMove(MouseEventArgs ms)
        {
            if (this.activeScrollBar != null)
            {
                this.activeScrollBar.Track(ms.X, ms.Y);
                return false;
            }
            if (rowState.selectedIndex == -1)
            {
                highlightAttributes.mouseMove(ms, this);
            }
            return false;
        }

        /// <summary>
        /// Releasing the left button ends any drag; the release is also offered for highlighting
        /// when no edit is open.
        /// </summary>
        bool IDockableBarMouse.OnMouseUp(MouseEventArgs ms)
        {
            if (ms.Button != MouseButtons.Left)
                return false;
            if (this.activeScrollBar != null)
            {
                this.activeScrollBar.EndTrack();
                this.activeScrollBar = null;
            }
            if (rowState.selectedIndex == -1)
            {
                highlightAttributes.mouseUp(ms, this);
            }
            return false;
        }

        void IDockableBarMouse.OnMouseLeave()
        {
            if (this.activeScrollBar != null)
                return;
            if (rowState.selectedIndex == -1)
            {
                highlightAttributes.mouseLeave(this);
            }
        }

        /// <summary>
        /// Enter and hover notifications reach the highlight settings only while no edit is open.
        /// </summary>
        void IDockableBarMouse.OnMouseEnter()
        {
            if (rowState.selectedIndex == -1)
                highlightAttributes.mouseEnter(this);
        }

        void IDockableBarMouse.OnMouseHover()
        {
            if (rowState.selectedIndex == -1)
                highlightAttributes.mouseHover(this);
        }

        /// <summary>
        /// A cancelled mouse capture ends a drag without a final position.
        /// </summary>
        void IDockableBarMouse.OnCancel()
        {
            if (activeScrollBar != null)
            {
                activeScrollBar.EndTrack();
                activeScrollBar = null;
            }
        }

        #endregion

        #region BarEvent Handling
        /// <summary>
        /// Reacts to docking-bar notifications. Layout-affecting events only set needsRefresh, so
        /// the work happens at the next paint or size query. Always returns 0.
        /// </summary>
        protected override int OnBarEvent(BarEvent barEvent, object param)
        {
            switch (barEvent)
            {
                case BarEvent.Init:
                {
                    RefreshCompactLayout();
                    break;
                }
                case BarEvent.ChangeDock:
                case BarEvent.SetDoubleBuffer:
                case BarEvent.ShowContextMenu:
                case BarEvent.ParentVisible:
                {
                    break;
                }
                case BarEvent.ChangeClient:
                {
                    // Only a true parameter marks the layout stale.
                    if ((bool)param)
                        needsRefresh = true;
                    break;
                }
                case BarEvent.SizeChanged:
                {
                    needsRefresh = true;
                    // A zero parameter defers the repaint.
                    if ((int)param != 0)
                        Repaint();
                    break;
                }
                // Proposes a size. The total area is scaled by maxSizePercent, so 25% of 800x600
                // gives 200x150, and only the dimension across the dock is capped; the other comes
                // from the available size. Layout runs in that rectangle, and 8 pixels are added
                // for each scroll bar that is needed.
                case BarEvent.BestSize:
                {
                    BarBestSize bbs = ((BarBestSize)param);
                    bool horizontal = AxisFormatHelper.IsHorizontalDock(bbs.nDockPos);
                    bool vertical = AxisFormatHelper.IsVertical(bbs.nDockPos);
                    int x = bbs.rTotal.Width;
                    int y = bbs.rTotal.Height;
                    if (maxSizePercent != 0)
                    {
                        x = x * maxSizePercent / 100;
                        y = y * maxSizePercent / 100;
                    }
                    Rectangle rc;
                    if (horizontal)
                        rc = new Rectangle(0, 0, bbs.sizeAvail.Width, y);
                    else if (vertical)
                        rc = new Rectangle(0, 0, x, bbs.sizeAvail.Height);
                    else
                        rc = new Rectangle(0, 0, bbs.sizeAvail.Width, bbs.sizeAvail.Height);
                    LayoutContent(bbs.gx, ref rc, bbs.printing);
                    bbs.size = ComputeDesiredSize();
                    if (CanExpandColumns())
                        bbs.size.Height += 8;
                    if (CanExpandRows())
                        bbs.size.Width += 8;
                    // This layout used a proposed rectangle, so the real one is laid out at the
                    // next paint.
                    needsRefresh = true;
                    break;
                }
                case BarEvent.PrepareGraphics:
                {
                    if (ambient != null)
                    {
                        ambient.PrepareGraphics(param as IGraphicsEx);
                    }
                    break;
                }
                case BarEvent.VisibleChanged:
                {
                    // Showing or hiding the bar changes the chart's layout, hence the layout
                    // repaint.
                    if (highlightAttributes != null)
                        highlightAttributes.resetMouse((bool)param);
                    RequestRepaint(RepaintFlags.Layout);
                    break;
                }
            }
            return 0;
        }

        #endregion

        #region Compaction

        /// <summary>
        /// Compact sizing: lays out if stale, then returns the desired size, with 8 pixels per
        /// needed scroll bar, together with the content layout mode.
        /// </summary>
        protected override Size GetCompactDisplaySizeAndLayout(IGraphicsEx gx, Rectangle r, out ContentLayout layout)
        {
            Size size;
            if (needsRefresh)
            {
                LayoutContent(gx, ref r, false);
            }
            size = ComputeDesiredSize();
            if (CanExpandRows())
            {
                size.Width += 8;
            }
            if (CanExpandColumns())
            {
                size.Height += 8;
            }
            layout = contentLayoutMode;
            return size;
        }

        #endregion

        #region PaintClient

        /// <summary>
        /// Paints the grid, running layout first when it is stale. rMain is passed so the scale
        /// info is computed for the main area. The painter's resources are released after the body
        /// is drawn.
        /// </summary>
        protected override bool PaintClient(PaintBar paint, ref PaintInfo paintInfo)
        {
            bool printing = ((int)paint & PrintPaintMask) != 0;
            if (needsRefresh)
            {
                LayoutContentArea(paintInfo.gx, ref paintInfo.rClient, printing, ref paintInfo.rMain);
            }
            SeriesMarkPainter paintArea = new SeriesMarkPainter(ambient as Chart, paintInfo.gx);
            paintArea.InitializePaint(false);
            PaintBody(paintArea, paintInfo.rClient, printing);
            paintArea.DisposeResources();
            return true;
        }

        /// <summary>
        /// Size needed to show the visible cells at their measured width. Header width 60, base
        /// width 40 and 5 columns give 261; 4 rows plus the header at 20 pixels give 101.
        /// </summary>
        Size ComputeDesiredSize()
        {
            int width = rowState.headerSize + baseCellWidth * columnState.visibleCount + 1;
            int height;
            if (headerVisible)
            {
                height = cellHeight * (rowState.visibleCount + 1);
            }
            else
            {
                height = cellHeight * rowState.visibleCount;
            }
            return new Size(width, height + 1);
        }
        #endregion

        #region IHitTest Members

        /// <summary>
        /// Records the series and point under the position, even when it hits no cell, and always
        /// reports this grid as the element.
        /// </summary>
        IHitTestElement IHitTest.HitTest(int x, int y)
        {
            int r, c;
            MapPointToCell(x, y, out r, out c);
            int s, p;
            GetScrollOffsetRange(r, c, out s, out p);
            seriesPointIndex = new SeriesPointIndex(s, p);
            return this;
        }

        HitType IHitTestElement.HitType
        {
            get { return seriesPointIndex == null ? HitType.ChartArea : HitType.DataGridCell; }
        }

        object IHitTestElement.ContextData
        {
            get { return seriesPointIndex; }
        }

        #endregion

        #region IUIObject Members

        /// <summary>
        /// Checks the dock command that matches the current dock, numbered DockCommandBase +
        /// (int)Dock, and returns the grid's menu.
        /// </summary>
        int IUIObject.GetCommandMenu()
        {
            CommandId commandId = (CommandId)(DockCommandBase + (int)Dock);
            ICommand command = ambient.GetCommand(commandId);
            command.Checked = true;
            return DataGridCommandMenu;
        }

        /// <summary>
        /// Font commands replace the font through the helper; ToolLeft carries the target DockArea
        /// in nID2.
        /// </summary>
        void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool processed)
        {
            CommandId commandId = (CommandId)e.nID;
            if (commandId == CommandId.Font)
            {
                Font = AxisFormatHelper.QueryFont(Font, ref processed);
                return;
            }
            if (commandId == CommandId.ToolLeft)
            {
                this.Dock = (DockArea)e.nID2;
            }
        }

        string IUIObject.GetString(UIString id)
        {
            UIString i = id;
            if (i == UIString.ElementName)
                return GetId();
            return null;
        }

        object IUIObject.GetValue(UIValue v)
        {
            return null;
        }

        bool IUIObject.MouseTrack(int x, int y)
        {
            return false;
        }
        #endregion

        #region Painting
        /// <summary>
        /// Painting order: backgrounds, then row and column lines with stripes, then header column
        /// labels, header row labels and finally values. Grid lines come before text so labels are
        /// drawn on top.
        /// </summary>
        void PaintBody(SeriesMarkPainter painter, Rectangle rc, bool printing)
        {
            ComputeCellArea(rc);
            IGraphicsEx gs = painter.m_gx;
            painter.m_flags |= PaintMarkFlags.NoHighlightAttr;
            PaintHeaderBackground(painter);
            HighlightPainter hp = new HighlightPainter(this, painter, gs);
            SmoothFlags smooth = gs.Smooth;
            // The two lowest smoothing bits are cleared while the grid is drawn and restored
            // afterwards.
            gs.Smooth = (SmoothFlags)((uint)smooth & 0xfffffffcu);
            PaintRowStripes(painter.m_gx, ref hp);
            PaintColumnStripes(painter.m_gx, ref hp);
            PaintHeaderLabels(painter, ref hp);
            if (headerVisible)
                PaintDataLabels(painter, ref hp);
            PaintCells(ref hp);
            gs.Smooth = smooth;
            hp.Release();
            // Printing leaves the scroll bars out and marks the layout stale, so the next screen
            // paint does not reuse print metrics.
            if (printing)
            {
                needsRefresh = true;
                return;
            }
            PaintContents(gs);
        }

        /// <summary>
        /// Monochrome style draws only a black top line. Otherwise the header row gets the header
        /// color across the content width, and the header column and value area get the data color.
        /// </summary>
        void PaintHeaderBackground(SeriesMarkPainter painter)
        {
            bool monochrome = painter.IsStyle(ChartStyles.Monochrome);
            if (monochrome)
            {
                painter.m_gx.DrawLine(Pens.Black, contentRect.X, clientBounds.Y, contentRect.Right, clientBounds.Y);
                return;
            }
            Brush hb1;
            if (headerVisible)
            {
                hb1 = new SolidBrush(BackColorHeader);
                Rectangle rc = new Rectangle(contentRect.X, clientBounds.Y, contentRect.Width, cellHeight);
                painter.m_gx.FillRectangle(hb1, rc);
                hb1.Dispose();
            }
            hb1 = new SolidBrush(BackColorData);
            painter.m_gx.FillRectangle(hb1, clientBounds.X, contentRect.Y, contentRect.Width + rowState.headerSize, contentRect.Height);
            hb1.Dispose();
        }

        /// <summary>
        /// Draws a horizontal line at the top of each visible row and below the last, spanning the
        /// header column and the cells, plus a line above the header row. Stripes use the absolute
        /// row, n + position, so they stay with their rows when scrolling: with position 1, the
        /// first visible row is row 1 and is striped.
        /// </summary>
        void PaintRowStripes(IGraphicsEx gx, ref HighlightPainter hp)
        {
            // When hp.monochrome is set, black lines and light gray stripes replace the configured colors.
            Brush hb = new SolidBrush(hp.monochrome ? Color.Black : HorizontalGridColor);
            Brush hb2 = null;
            if (interlaceMode == Interlaced.Horizontal)
                hb2 = new SolidBrush(hp.monochrome ? Color.LightGray : BackColorDataAlternate);

            Rectangle rc = new Rectangle(clientBounds.X, 0, contentRect.Width + (contentRect.X - clientBounds.X), 1);
            Rectangle rc2 = new Rectangle(clientBounds.X, contentRect.Y, rowState.headerSize, cellHeight);
            if (headerVisible)
                gx.FillRectangle(hb, contentRect.X, clientBounds.Y, contentRect.Width, 1);

            int n = 0;
            while (n < rowState.visibleCount)
            {
                // Row bottoms come from AxisFormatHelper.a with the row number, content height and
                // visible count, not from cellHeight.
                rc2.Height = contentRect.Y + AxisFormatHelper.MulDiv(n + 1, contentRect.Height, rowState.visibleCount) - rc2.Y;
                rc.Y = rc2.Y;
                bool alternate = interlaceMode == Interlaced.Horizontal && (n + rowState.position) % 2 == 1;
                if (alternate)
                    gx.FillRectangle(hb2, rc.X + 1, rc.Y + 1, rc.Width - 1, cellHeight);
                gx.FillRectangle(hb, rc);
                rc2.Y = rc2.Bottom;
                n++;
            }
            rc.Y = contentRect.Bottom;
            gx.FillRectangle(hb, rc);
            hb.Dispose();
            if (hb2 != null)
                hb2.Dispose();
        }

        /// <summary>
        /// Draws the left border, a vertical line at the left of each visible column running
        /// through the header row, and the right border. Vertical stripes go on columns whose
        /// absolute index is even.
        /// </summary>
        void PaintColumnStripes(IGraphicsEx gx, ref HighlightPainter hp)
        {
            Brush hb = new SolidBrush(hp.monochrome ? Color.Black : VerticalGridColor);
            Brush hb2 = null;
            if (interlaceMode == Interlaced.Vertical)
                hb2 = new SolidBrush(hp.monochrome ? Color.LightGray : BackColorDataAlternate);

            Rectangle rc = new Rectangle(clientBounds.X, contentRect.Y, 1, contentRect.Height + 1);
            gx.FillRectangle(hb, rc);
            rc.Y = clientBounds.Y;
            rc.Height = contentRect.Height + (contentRect.Y - clientBounds.Y);
            Rectangle rc2 = new Rectangle(contentRect.X, clientBounds.Y, cellWidth, cellHeight);
            int n = 0;
            while (n < columnState.visibleCount)
            {
                rc2.Width = contentRect.X + AxisFormatHelper.MulDiv(n + 1, contentRect.Width, columnState.visibleCount) - rc2.X;
                rc.X = rc2.X;
                if (interlaceMode == Interlaced.Vertical && (n + columnState.position) % 2 == 0)
                    gx.FillRectangle(hb2, rc.X + 1, contentRect.Y + 1, cellWidth, contentRect.Height - 1);
                gx.FillRectangle(hb, rc);
                rc2.X = rc2.Right;
                n++;
            }
            // When the window runs past the last column, a line closes the last drawn column.
            if (columnState.position + columnState.visibleCount > columnState.totalCount)
            {
                rc.X = rc2.X;
                gx.FillRectangle(hb, rc);
            }
            rc.X = contentRect.Right;
            rc.Height += 1;
            gx.FillRectangle(hb, rc);
            hb.Dispose();
            if (hb2 != null)
                hb2.Dispose();
        }

        /// <summary>
        /// Draws the header column labels: series in horizontal layout, points in vertical. The
        /// legend iteration starts at the first visible row by advancing the painter's current
        /// index by step times its sign.
        /// </summary>
        void PaintHeaderLabels(SeriesMarkPainter painter, ref HighlightPainter hp)
        {
            bool pairedRows = hasScrollSpace ? !isVertical : false;
            int lastRow = rowState.position + rowState.visibleCount;
            lastRow = Math.Min(lastRow, rowState.totalCount);
            int step = MapVisibleIndex(rowState.position, true);
            // Paired rows hold one label per series, drawn on the even X row; position 3 skips
            // (3+1)/2 = 2 series.
            if (pairedRows)
                step = (step + 1) / 2;
            bool unused = false;
            rowState.legendItems.BeforeLoop(painter, false, false, ref unused);
            bool drawLine = rowState.legendItems.DrawLine(painter);
            StringAlignment alignment = ambient.RightToLeft ? StringAlignment.Far : StringAlignment.Near;
            Color altColor = interlaceMode == Interlaced.Horizontal ? TextColorDataAlternate : Color.Empty;
            hp.SetCells(isVertical ? HighlightType.Point : HighlightType.Series, TextColorData, altColor, alignment);
            if (isVertical)
                painter.m_currentPoint += painter.m_pointSign * step;
            else
                painter.m_currentSeries += painter.m_seriesSign * step;

            int row = rowState.position;
            Rectangle rc = new Rectangle(clientBounds.X, contentRect.Y, rowState.headerSize, cellHeight);
            while (row < lastRow)
            {
                rc.Height = contentRect.Y + AxisFormatHelper.MulDiv(row - rowState.position + 1, contentRect.Height, rowState.visibleCount) - rc.Y;
                if (!pairedRows || (row & 1) == 0)
                {
                    string label, units;
                    ILegendBoxItem item;
                    int index;
                    // Hidden items are included when hidden series are shown or when the items are
                    // points. Running out of items ends the loop.
                    if (!rowState.legendItems.NextItem(painter, hiddenSeriesVisible || isVertical, out label, out units, out item, out index))
                        break;
                    // Labels are shown instead of units only when legend text exists and the
                    // layout is vertical.
                    string text = (hasLegendText && isVertical) ? label : units;
                    bool odd = interlaceMode == Interlaced.Horizontal && row % 2 == 1;
                    hp.PaintHighlightedText(true, index, index, row, -1, ref rc, text, ref rowState, odd, drawLine);
                }
                row++;
                rc.Y = rc.Bottom;
            }
            rowState.legendItems.AfterLoop(painter);
        }

        /// <summary>
        /// Draws the header row labels, mirroring PaintHeaderLabels for the column axis; it is only
        /// called when the header is shown. Paired columns in vertical layout show a label on even
        /// columns only.
        /// </summary>
        void PaintDataLabels(SeriesMarkPainter painter, ref HighlightPainter hp)
        {
            bool pairedColumns = hasScrollSpace ? isVertical : false;
            int maxSeries = columnState.position + columnState.visibleCount;
            maxSeries = Math.Min(maxSeries, columnState.totalCount);
            int step = MapVisibleIndex(columnState.position, false);
            if (pairedColumns)
                step = (step + 1) / 2;
            bool unused = false;
            columnState.legendItems.BeforeLoop(painter, false, false, ref unused);
            bool drawLine = columnState.legendItems.DrawLine(painter);
            int points = columnState.position;
            hp.SetCells(isVertical ? HighlightType.Series : HighlightType.Point, TextColorHeader, Color.Empty, StringAlignment.Center);
            if (isVertical)
                painter.m_currentSeries += painter.m_seriesSign * step;
            else
                painter.m_currentPoint += painter.m_pointSign * step;

            Rectangle rc = new Rectangle(contentRect.X, clientBounds.Y, cellWidth, cellHeight);
            while (points < maxSeries)
            {
                rc.Width = contentRect.X + AxisFormatHelper.MulDiv(points - columnState.position + 1, contentRect.Width, columnState.visibleCount) - rc.X;
                if (!pairedColumns || (points & 1) == 0)
                {
                    string label, units;
                    ILegendBoxItem item;
                    int index;
                    if (!columnState.legendItems.NextItem(painter, hiddenSeriesVisible || !isVertical, out label, out units, out item, out index))
                        break;
                    string text = (hasLegendText && !isVertical) ? label : units;
                    hp.PaintHighlightedText(true, index, index, -1, points, ref rc, text, ref columnState, false, drawLine);
                }
                points++;
                rc.X = rc.Right;
            }
            rowState.legendItems.AfterLoop(painter);
        }

        /// <summary>
        /// Draws each visible value cell, row by row. Row and column data indices start from the
        /// first visible ones, mapped past hidden series, then advance one per cell, skipping
        /// further hidden series along the series axis.
        /// </summary>
        void PaintCells(ref HighlightPainter hp)
        {
            int areaWidth = contentRect.Width;
            int areaHeight = contentRect.Height;
            int drawVert = columnState.position + columnState.visibleCount;
            drawVert = Math.Min(drawVert, columnState.totalCount);
            int firstPoint = MapVisibleIndex(columnState.position, false);
            int drawHorz = rowState.position + rowState.visibleCount;
            drawHorz = Math.Min(drawHorz, rowState.totalCount);
            int firstSeries = MapVisibleIndex(rowState.position, true);
            Color altColor = interlaceMode != Interlaced.None ? TextColorDataAlternate : Color.Empty;
            hp.SetCells(HighlightType.SeriesPoint, TextColorData, altColor, StringAlignment.Far);

            int seriesIndex = firstSeries;
            Rectangle cellRect = contentRect;
            int row = rowState.position;
            while (row < drawHorz)
            {
                cellRect.Height = contentRect.Y + AxisFormatHelper.MulDiv(row - rowState.position + 1, areaHeight, rowState.visibleCount) - cellRect.Y;
                // Cells above or left of the client area are skipped. Reaching a cell below or
                // right of it ends the whole paint or the row.
                if (cellRect.Bottom >= clientBounds.Y)
                {
                    if (cellRect.Y > clientBounds.Bottom)
                        return;
                    if (!isVertical && HasHiddenSeries)
                    {
                        // In paired layout a series spans two indices, so skipping a hidden series
                        // jumps by 2 and tests index/2.
                        int seriesStep = hasScrollSpace ? 2 : 1;
                        while (!IsSeriesShown(seriesIndex / seriesStep))
                            seriesIndex += seriesStep;
                    }

                    int pointIndex = firstPoint;
                    cellRect.X = contentRect.X;
                    int col = columnState.position;
                    while (col < drawVert)
                    {
                        cellRect.Width = contentRect.X + AxisFormatHelper.MulDiv(col - columnState.position + 1, areaWidth, columnState.visibleCount) - cellRect.X;
                        if (cellRect.Right >= clientBounds.X)
                        {
                            if (cellRect.X > clientBounds.Right)
                                break;
                            if (isVertical && HasHiddenSeries)
                            {
                                int pointStep = hasScrollSpace ? 2 : 1;
                                while (!IsSeriesShown(pointIndex / pointStep))
                                    pointIndex += pointStep;
                            }

                            Axis axis;
                            int iSeries, iPoint;
                            // The indices are already mapped, so mapIndices is false; the call
                            // also resolves the real series and point used for highlighting.
                            double number = GetAxisValueAndIndices(seriesIndex, pointIndex, out axis, out iSeries, out iPoint, false);
                            string text = null;
                            // Hidden values paint as blank cells.
                            if (!DataValues.IsHiddenValue(number))
                                text = axis.GetActiveFormat().FormatNumber(number / axis.ScaleUnit);

                            // The alternate text color follows the interlace: odd absolute rows
                            // for horizontal, odd columns for vertical.
                            bool oddRow;
                            if (interlaceMode == Interlaced.Horizontal && row % 2 != 0)
                                oddRow = true;
                            else if (interlaceMode == Interlaced.Vertical)
                                oddRow = col % 2 != 0;
                            else
                                oddRow = false;
                            hp.PaintHighlightedText(false, iSeries, iPoint, row, col, ref cellRect, text, ref columnState, oddRow, false);
                        }
                        col++;
                        pointIndex++;
                        cellRect.X = cellRect.Right;
                    }
                }
                row++;
                seriesIndex++;
                cellRect.Y = cellRect.Bottom;
            }
        }


        /// <summary>
        /// True only when hidden series are not shown and the scale info counts fewer visible
        /// series than series.
        /// </summary>
        bool HasHiddenSeries
        {
            get
            {
                if (!hiddenSeriesVisible)
                    return ambient.ScaleInfo.m_seriesCount != ambient.ScaleInfo.m_visibleSeriesCount;
                return false;
            }
        }

        /// <summary>
        /// Maps a displayed index on the series axis to a data index by skipping hidden series.
        /// Indices on the point axis, or with nothing hidden, pass unchanged. The flag means the
        /// index is a row, and rows hold series unless the layout is vertical. Example: with series
        /// 1 hidden and no pairing, index 1 maps to 2; with pairing, index 3, the Y row of the
        /// second visible series, maps to 2*2 + 1 = 5.
        /// </summary>
        int MapVisibleIndex(int number, bool series)
        {
            if (series == isVertical)
                return number;
            if (!HasHiddenSeries)
                return number;

            int iCount = 0;
            int iSeries = -1;
            int b = hasScrollSpace ? 2 : 1;
            while (iCount <= number)
            {
                iSeries++;
                if (IsSeriesShown(iSeries))
                    iCount += b;
            }
            return (iSeries * b) + (number % b);
        }

        /// <summary>
        /// Draws the scroll bars that are needed. An unneeded bar is dropped so that mouse-down hit
        /// tests skip it.
        /// </summary>
        void PaintContents(IGraphicsEx gx)
        {
            gx.CurrentObject = this;
            if (CanExpandColumns())
                PaintHorizontalGridLines(gx);
            else
                columnState.scrollBar = null;
            if (CanExpandRows())
                PaintVerticalGridLines(gx);
            else
                rowState.scrollBar = null;
            gx.CurrentObject = null;
        }

        /// <summary>
        /// Columns need a scroll bar when not all of them fit, except in horizontal chart-size
        /// mode, where the chart's own scrolling drives them.
        /// </summary>
        bool CanExpandColumns()
        {
            if (columnState.visibleCount >= columnState.totalCount)
                return false;
            if (isVertical)
                return true;
            return !chartSizeMode;
        }

        /// <summary>
        /// Rows need a scroll bar when not all of them fit; in vertical layout, chart-size mode
        /// suppresses it.
        /// </summary>
        bool CanExpandRows()
        {
            if (rowState.visibleCount >= rowState.totalCount)
                return false;
            if (!isVertical)
                return true;
            return !chartSizeMode;
        }

        /// <summary>
        /// Places the column scroll bar in an 8-pixel strip under the cells, matching the 8 pixels
        /// added during sizing.
        /// </summary>
        void PaintHorizontalGridLines(IGraphicsEx gx)
        {
            Rectangle rc = new Rectangle(contentRect.X, contentRect.Bottom, contentRect.Width, 8);
            columnState.scrollBar.Paint(gx, BackColorData, HorizontalGridColor, ref rc);
        }

        /// <summary>
        /// Places the row scroll bar in an 8-pixel strip right of the cells.
        /// </summary>
        void PaintVerticalGridLines(IGraphicsEx gx)
        {
            Rectangle rc = new Rectangle(contentRect.Right, contentRect.Y, 8, contentRect.Height);
            rowState.scrollBar.Paint(gx, BackColorData, VerticalGridColor, ref rc);
        }

        /// <summary>
        /// Paints the per-cell attributes when the collection has an entry for the cell, and
        /// returns true. Font and color are passed back changed. A new Font is created for a
        /// non-regular style and belongs to the caller.
        /// </summary>
        bool ApplyCellAttributes(IGraphicsEx gx, int iRow, int iColumn, Rectangle rc, ref Font font, ref Color color)
        {
            CellAttributes attr = new CellAttributes();
            attr.BorderWidth = 1;
            attr.BorderColor = HorizontalGridColor;
            if (cellAttributes == null)
                return false;
            if (!cellAttributes.ApplyCellAttributes(attr, iRow, iColumn))
                return false;

            Pen bd = null;
            Brush be = null;
            // A border is drawn when a color is set or the width differs from the default of 1.
            if (attr.BorderColor != Color.Empty || attr.BorderWidth != 1)
                bd = new Pen(attr.BorderColor, attr.BorderWidth);
            if (attr.BackColor != Color.Empty)
                be = new SolidBrush(attr.BackColor);
            PaintCellBox(gx, rc, be, bd);
            if (be != null)
                be.Dispose();
            if (bd != null)
                bd.Dispose();
            if (attr.TextColor != Color.Empty)
                color = attr.TextColor;
            if (attr.FontStyle != FontStyle.Regular)
                font = new Font(font, attr.FontStyle);
            return true;
        }

        /// <summary>
        /// Copies the style's members into font and color and draws the cell box with the style's
        /// brush and pen.
        /// </summary>
        static void PaintCellStyle(IGraphicsEx gx, Rectangle rc, ref Font font, ref Color color, CellStyle style)
        {
            font = style.font;
            color = style.color;
            PaintCellBox(gx, rc, style.brush, style.pen);
        }

        /// <summary>
        /// Fills inside a one-pixel inset on the left and top so grid lines stay visible, then
        /// outlines the full rectangle. Example: (10,10,40,20) is filled as (11,11,39,19).
        /// </summary>
        static void PaintCellBox(IGraphicsEx gx, Rectangle rcCell, Brush brush, Pen pen)
        {
            Rectangle rc = rcCell;
            rcCell.X++; rcCell.Y++; rcCell.Height--; rcCell.Width--;
            if (brush != null)
            {
                gx.FillRectangle(brush, rcCell);
            }
            if (pen != null)
            {
                gx.DrawRectangle(pen, rc);
            }
        }

        /// <summary>
        /// Draws a series marker a third of the cell height in size, centred vertically. With
        /// cellHeight 21 the marker is 7, and its centre sits offset + 14 pixels right of the
        /// cell's left edge.
        /// </summary>
        void PaintMarker(SeriesMarkPainter painter, Rectangle rc, int offset, bool flag)
        {
            int markerSize = cellHeight / 3;
            painter.m_attributesThis.markerSize = (short)markerSize;
            painter.DrawSeriesMarker(rc.Left + offset + ((cellHeight + markerSize) / 2), (rc.Top + rc.Bottom) / 2, markerSize, 0, flag);
        }

        /// <summary>
        /// Value lookup for when the real series and point are not needed.
        /// </summary>
        double GetAxisValue(int iRow, int iColumn, out Axis axis, bool mapIndices)
        {
            int iSeries;
            int iPoint;
            return GetAxisValueAndIndices(iRow, iColumn, out axis, out iSeries, out iPoint, mapIndices);
        }

        /// <summary>
        /// Returns the value behind a data row and column, and the axis that formats it. With
        /// mapIndices, the indices are first mapped past hidden series. In paired layout even rows
        /// are X and odd rows Y: row 5 is series 2, Y, and row 4 is series 2, X.
        /// </summary>
        double GetAxisValueAndIndices(int iRow, int iColumn, out Axis axis, out int iSeries, out int iPoint, bool mapIndices)
        {
            if (mapIndices)
            {
                iRow = MapVisibleIndex(iRow, true);
                iColumn = MapVisibleIndex(iColumn, false);
            }
            iSeries = iRow;
            iPoint = iColumn;
            if (isVertical)
                AxisFormatHelper.Swap(ref iSeries, ref iPoint);

            bool useX;
            if (hasScrollSpace)
            {
                useX = (iSeries & 1) == 0;
                iSeries = iSeries / 2;
            }
            else
            {
                useX = false;
            }

            AxisX xAxis;
            AxisY yAxis;
            ambient.GetSeriesAxes(iSeries, out xAxis, out yAxis);
            if (hasScrollSpace && useX)
            {
                axis = xAxis;
                return data.X[iSeries, iPoint];
            }
            axis = yAxis;
            return data.Y[iSeries, iPoint];
        }

        /// <summary>
        /// Layout without a main-area rectangle, used for size queries.
        /// </summary>
        void LayoutContent(IGraphicsEx gx, ref Rectangle rc, bool printing)
        {
            Rectangle rectangle = Rectangle.Empty;
            LayoutContentArea(gx, ref rc, printing, ref rectangle);
        }

        /// <summary>
        /// Full layout pipeline, whose steps depend on each other: scale info first, then counts,
        /// cell sizes, legend items, the vertical turn, header widths and scroll ranges, and
        /// finally the scroll bars in the given rectangle.
        /// </summary>
        void LayoutContentArea(IGraphicsEx gx, ref Rectangle rc, bool printing, ref Rectangle mainRect)
        {
            if (ambient == null)
                return;

            ambient.UpdateScaleInfo(gx, printing, mainRect);
            ScaleInfoBase scaleInfo = ambient.ScaleInfo;
            data = (IDataEx)(useRawDataFlag ? (object)scaleInfo.m_dataRaw : scaleInfo.m_data);
            usingRawData = data == scaleInfo.m_dataRaw;
            // Cleared early. When the ambient is missing, the method returns before this point and
            // the flag stays set.
            needsRefresh = false;
            Font font = Font;
            bool created = false;
            // Without a graphics object, one is created for measuring and disposed before the
            // scroll bars are built.
            if (gx == null)
            {
                gx = CreateGraphics();
                created = true;
            }
            isVertical = IsVertical;

            // X values take part only when the data has them and HideXValues is off. Shared ones
            // become headers when requested; otherwise each series gets an X row.
            bool showXValues = data.X.HasData ? !hideXValuesFlag : false;
            sharedXData = xValuesAsHeaderFlag && showXValues && data.X.Shared;
            hasScrollSpace = showXValues && !sharedXData;

            int seriesCount;
            // Hidden series count toward rows only when ShowHiddenSeries is on.
            if (hiddenSeriesVisible)
                seriesCount = data.Series;
            else
                seriesCount = scaleInfo.m_visibleSeriesCount;
            int pointCount = data.Points;
            rowState.totalCount = seriesCount;
            // Example: 3 visible series with their own X values give 6 rows.
            if (hasScrollSpace)
                rowState.totalCount *= 2;
            columnState.totalCount = pointCount;
            ComputeCellSizes(gx, font, scaleInfo, seriesCount);
            rowState.legendItems = GetLegendItems(true);
            columnState.legendItems = GetLegendItems(false);
            // Counts and items were filled with series on rows; vertical layout turns them before
            // header widths are measured.
            if (isVertical)
                SwapScrollStates();
            MeasureAxisLabels(gx, scaleInfo, font);
            UpdateScrollRanges(scaleInfo);
            if (created)
                gx.Dispose();
            UpdateScrollBars(scaleInfo, ref rc);
        }

        /// <summary>
        /// Sizes cells by measuring the widest value across the Y axes of the shown series, plus
        /// the X axes in paired layout. It also reserves marker space on the header side that shows
        /// the markers.
        /// </summary>
        void ComputeCellSizes(IGraphicsEx gx, Font font, ScaleInfoBase scaleInfo, int seriesCount)
        {
            Size size = new Size(0, 0);
            int iSeries = 0;
            int counted = 0;
            // Stops after seriesCount shown series, skipping hidden ones by index.
            while (counted < seriesCount)
            {
                if (!IsSeriesShown(iSeries))
                {
                    iSeries++;
                    continue;
                }
                AxisX xAxis;
                AxisY yAxis;
                ambient.GetSeriesAxes(iSeries, out xAxis, out yAxis);
                Size extent = yAxis.MeasureRange(gx, font, true);
                AxisFormatHelper.GrowToFit(extent, ref size);
                if (hasScrollSpace)
                {
                    extent = xAxis.MeasureRange(gx, font, true);
                    AxisFormatHelper.GrowToFit(extent, ref size);
                }
                iSeries++;
                counted++;
            }

            int textPadding = scaleInfo.LogicalToPhysical(TextPaddingUnits);
            int linePadding = scaleInfo.LogicalToPhysical(LinePaddingUnits);
            int fontHeight = (int)gx.GetFontHeight(font);
            // Example: value width 30 and line padding 1 give a 33-pixel cell; font height 13 and
            // text padding 2 give 18.
            cellWidth = size.Width + linePadding * 2 + 1;
            cellHeight = fontHeight + textPadding * 2 + 1;
            if (!markersVisible)
            {
                rowState.offset = columnState.offset = 0;
                return;
            }
            // For OneSeries galleries or the EachBar flag, marker space goes with the column
            // labels; otherwise it goes with the row labels. The space is cellHeight + linePadding
            // + cellHeight/3, for example 18 + 1 + 6 = 25.
            bool eachBar = (scaleInfo.m_dwTypeProp & GalleryProp.OneSeries) != 0 || scaleInfo.IsFlag(AttributesFlags.EachBar);
            int markerSpace = cellHeight + linePadding + cellHeight / 3;
            rowState.offset = !eachBar ? markerSpace : 0;
            columnState.offset = eachBar ? markerSpace : 0;
        }

        /// <summary>
        /// Sets the header column width from the row items' text, and widens cells to fit the
        /// column labels when the header row is shown. Legend text extents are preferred for column
        /// labels when present. Example: label width 50, no marker offset and line padding 1 give
        /// 54, which replaces a 40-pixel cell width.
        /// </summary>
        void MeasureAxisLabels(IGraphicsEx gx, ScaleInfoBase scaleInfo, Font font)
        {
            int linePadding = scaleInfo.LogicalToPhysical(LinePaddingUnits);
            bool flag;
            Size legendSize;
            Size size = columnState.legendItems.GetTextExtent(gx, font, out flag, out legendSize);
            hasLegendText = !legendSize.IsEmpty;
            if (hasLegendText)
                size = legendSize;
            int width = size.Width;
            size = rowState.legendItems.GetTextExtent(gx, font, out flag, out legendSize);
            rowState.headerSize = size.Width;
            width += columnState.offset + linePadding * 4;
            rowState.headerSize += rowState.offset + linePadding * 4;
            if (headerVisible)
                cellWidth = Math.Max(width, cellWidth);
        }

        /// <summary>
        /// Decides whether columns align with the chart's marks. This needs processed data, Spread
        /// layout, an axis gallery, no XY data, horizontal orientation on both sides, and a header
        /// column that fits left of the plot area; the mark spacing must then be at least the cell
        /// width. Example: plot left 80 pixels in, header width 60, spacing 45 against 40 gives
        /// cell width 45 and header width 81.
        /// </summary>
        void UpdateScrollRanges(ScaleInfoBase scaleInfo)
        {
            baseCellWidth = cellWidth;
            remainderPixels = 0;
            if (data == scaleInfo.m_data && contentLayoutMode == ContentLayout.Spread
                && (scaleInfo.m_dwTypeProp & GalleryProp.Axis) != 0 && !scaleInfo.m_bUseXData)
            {
                if (isVertical || scaleInfo.m_bHorizontal)
                    chartSizeMode = false;
                else
                    chartSizeMode = rowState.headerSize <= scaleInfo.m_rcChart.left - scaleInfo.m_rcControl.left;
            }
            else
            {
                chartSizeMode = false;
            }

            if (!chartSizeMode)
                return;

            if (scaleInfo.m_xyDist >= cellWidth)
            {
                remainderPixels = scaleInfo.m_nRemainder;
                rowState.headerSize = scaleInfo.m_rcChart.left - scaleInfo.m_rcControl.left + 1;
                cellWidth = scaleInfo.m_xyDist;
            }
            else
            {
                chartSizeMode = false;
            }
        }

        /// <summary>
        /// Computes visible counts and positions from how much of the grid fits, in two passes. If
        /// the first pass needs scroll bars, 8 pixels are reserved per bar and the counts are
        /// recomputed once. Example: 10 columns of 40 plus a 60-pixel header in 400 pixels hide 1.5
        /// columns, rounded up to 2, leaving 8.
        /// </summary>
        void UpdateScrollBars(ScaleInfoBase scaleInfo, ref Rectangle rc)
        {
            bool reserved = false;
            int width = rc.Width;
            int height = rc.Height;
            while (true)
            {
                int rowCount = headerVisible ? rowState.totalCount + 1 : rowState.totalCount;
                double hiddenColumns = (columnState.totalCount * cellWidth + rowState.headerSize - (double)width) / cellWidth;
                double hiddenRows = (rowCount * cellHeight - (double)height) / cellHeight;
                hiddenColumns = Math.Max(hiddenColumns, 0d);
                hiddenRows = Math.Max(hiddenRows, 0d);
                int columnsOut = (int)Math.Ceiling(hiddenColumns);
                // Positions are clamped to the hidden count so the last window is full.
                columnState.position = Math.Min(columnsOut, columnState.position);
                columnState.visibleCount = columnState.totalCount - columnsOut;
                int rowsOut = (int)Math.Ceiling(hiddenRows);
                rowState.position = Math.Min(rowsOut, rowState.position);
                rowState.visibleCount = rowState.totalCount - rowsOut;

                // Chart-size mode takes count and position from the chart's marks and scroll, with
                // no second pass.
                if (chartSizeMode)
                {
                    if (isVertical)
                    {
                        rowState.visibleCount = scaleInfo.m_nNumMark;
                        rowState.position = scaleInfo.m_nScrollPos;
                    }
                    else
                    {
                        columnState.visibleCount = scaleInfo.m_nNumMark;
                        columnState.position = scaleInfo.m_nScrollPos;
                    }
                    break;
                }
                if (reserved)
                    break;
                reserved = true;
                if (CanExpandColumns())
                    height -= 8;
                if (CanExpandRows())
                    width -= 8;
            }

            // At least one row and one column stay visible, which keeps divisions by visibleCount
            // defined.
            rowState.visibleCount = Math.Max(1, rowState.visibleCount);
            columnState.visibleCount = Math.Max(1, columnState.visibleCount);
            // Spread widens cells to fill the width. With width 400, header 60 and 8 columns,
            // (400-60-1)/8 = 42, with 3 pixels left over.
            if (!chartSizeMode && contentLayoutMode == ContentLayout.Spread)
            {
                cellWidth = Math.Max(cellWidth, (width - rowState.headerSize - 1) / columnState.visibleCount);
                remainderPixels = (width - rowState.headerSize - 1) % columnState.visibleCount;
            }
            ComputeCellArea(rc);
            // Scroll bars are sized to the content rectangle. Because GridMetrics is a struct, the
            // calls go to the fields themselves so the bars persist.
            if (CanExpandColumns())
                columnState.EnsureScrollBar(this, contentRect.Width, EmbeddedScrollBar.Flags.Horz | EmbeddedScrollBar.Flags.DrawBox);
            if (CanExpandRows())
                rowState.EnsureScrollBar(this, contentRect.Height, EmbeddedScrollBar.Flags.DrawBox | EmbeddedScrollBar.Flags.Top2Bottom);
        }

        /// <summary>
        /// Splits the client rectangle. contentRect starts below the header row when it is shown
        /// and right of the header column, and spans the visible cells plus the leftover pixels.
        /// </summary>
        void ComputeCellArea(Rectangle rc)
        {
            contentRect = rc;
            clientBounds = rc;
            if (headerVisible)
            {
                contentRect.Y += cellHeight;
            }
            contentRect.Height = rowState.visibleCount * cellHeight;
            contentRect.X += rowState.headerSize;
            contentRect.Width = (columnState.visibleCount * cellWidth) + remainderPixels;
        }

        /// <summary>
        /// Row items are the series attributes of the processed data, even when raw data is shown;
        /// column items are the chart's X axis.
        /// </summary>
        ILegendItemCollection GetLegendItems(bool forSeries)
        {
            if (forSeries)
            {
                return ambient.ScaleInfo.m_data.GetSeriesAttributes();
            }
            return ambient.GlobalAttributes.axisX;
        }

        /// <summary>
        /// Every series counts as shown while hidden series are displayed.
        /// </summary>
        bool IsSeriesShown(int iSeries)
        {
            return hiddenSeriesVisible || ambient.IsSeriesVisible(iSeries);
        }

        /// <summary>
        /// Vertical layout only: offsets, totals and legend items move between the two metrics so
        /// that rows describe points. Positions and visible counts are not touched here.
        /// </summary>
        void SwapScrollStates()
        {
            AxisFormatHelper.Swap(ref columnState.offset, ref rowState.offset);
            AxisFormatHelper.Swap(ref columnState.totalCount, ref rowState.totalCount);
            ILegendItemCollection bc = rowState.legendItems;
            rowState.legendItems = columnState.legendItems;
            columnState.legendItems = bc;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Reports whether the last layout aligned the columns with the chart's marks.
        /// </summary>
        internal bool UseChartSize
        {
            get { return chartSizeMode; }
        }

        /// <summary>
        /// Every mode except Spread makes the bar compact.
        /// </summary>
        void ApplyContentLayout()
        {
            Compact = contentLayoutMode != ContentLayout.Spread;
        }

        protected override DockBorder DefaultDockBorder
        {
            get { return DockBorder.None; }
        }

        protected override DockArea DefaultDock
        {
            get { return DockArea.Bottom; }
        }

        public override string ToString()
        {
            return "Data Grid";
        }

        /// <summary>
        /// Changing the font changes cell sizes, so the frame layout is recalculated.
        /// </summary>
        [Browsable(false)]
        public Font Font
        {
            get { return fontSetting.Get(ambient); }
            set
            {
                this.fontSetting.Set(value);
                this.RecalcFrameLayout(true);
            }
        }

        /// <summary>
        /// Color setters only repaint; they do not change the layout.
        /// </summary>
        [EldevexDescription("DataGrid.BackColorData")]
        [NotifyParentProperty(true)]
        public Color BackColorData
        {
            get { return this.backColorDataAmbient.Get(ambient); }
            set
            {
                this.backColorDataAmbient.Set(value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.TextColorData")]
        public Color TextColorData
        {
            get { return this.textColorDataAmbient.Get(ambient); }
            set
            {
                this.textColorDataAmbient.Set(value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.BackColorDataAlternate")]
        public Color BackColorDataAlternate
        {
            get { return this.backColorDataAltAmbient.Get(ambient); }
            set
            {
                this.backColorDataAltAmbient.Set(value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.TextColorDataAlternate")]
        public Color TextColorDataAlternate
        {
            get { return this.textColorDataAltAmbient.Get(ambient); }
            set
            {
                this.textColorDataAltAmbient.Set(value);
                this.Repaint();
            }
        }

        [EldevexDescription("DataGrid.BackColorHeader")]
        [NotifyParentProperty(true)]
        public Color BackColorHeader
        {
            get { return this.backColorHeaderAmbient.Get(ambient); }
            set
            {
                this.backColorHeaderAmbient.Set(value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.TextColorHeader")]
        public Color TextColorHeader
        {
            get { return this.textColorHeaderAmbient.Get(ambient); }
            set
            {
                this.textColorHeaderAmbient.Set(value);
                this.Repaint();
            }
        }

        [EldevexDescription("DataGrid.VerticalGridColor")]
        [NotifyParentProperty(true)]
        public Color VerticalGridColor
        {
            get { return this.verticalGridAmbient.Get(ambient); }
            set
            {
                this.verticalGridAmbient.Set(value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.HorizontalGridColor")]
        public Color HorizontalGridColor
        {
            get { return this.horizontalGridAmbient.Get(ambient); }
            set
            {
                this.horizontalGridAmbient.Set(value);
                this.Repaint();
            }
        }

        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.ContentLayout"), DefaultValue(ContentLayout.Spread)]
        public ContentLayout ContentLayout
        {
            get
            {
                return this.contentLayoutMode;
            }
            set
            {
                // The layout mode changes Compact and cell widening, so a new layout is forced.
                this.contentLayoutMode = value;
                this.ApplyContentLayout();
                this.needsRefresh = true;
                this.Repaint();
            }
        }

        /// <summary>
        /// Stripes only, so a repaint is enough.
        /// </summary>
        [NotifyParentProperty(true)]
        [EldevexDescription("DataGrid.Interlaced"), DefaultValue(Interlaced.None)]
        public Interlaced Interlaced
        {
            get { return this.interlaceMode; }
            set
            {
                this.interlaceMode = value;
                this.Repaint();
            }
        }

        /// <summary>
        /// Marker space enters the header widths, so the layout is redone.
        /// </summary>
        [EldevexDescription("DataGrid.ShowMarkers")]
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool ShowMarkers
        {
            get
            {
                return this.markersVisible;
            }
            set
            {
                this.markersVisible = value;
                this.needsRefresh = true;
                this.Repaint();
            }
        }

        /// <summary>
        /// Header visibility shifts row numbering and heights, so the frame layout is recalculated.
        /// </summary>
        [DefaultValue(true)]
        [EldevexDescription("DataGrid.ShowHeader")]
        [NotifyParentProperty(true)]
        public bool ShowHeader
        {
            get
            {
                return this.headerVisible;
            }
            set
            {
                this.headerVisible = value;
                this.RecalcFrameLayout(true);
            }
        }

        /// <summary>
        /// Showing hidden series changes the row count and the index mapping, so the frame is laid
        /// out again.
        /// </summary>
        [EldevexDescription("DataGrid.ShowHiddenSeries")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        public bool ShowHiddenSeries
        {
            get
            {
                return this.hiddenSeriesVisible;
            }
            set
            {
                this.hiddenSeriesVisible = value;
                this.RecalcFrameLayout(true);
            }
        }

        /// <summary>
        /// First visible index on the point axis: columns in horizontal layout, rows in vertical.
        /// It is not clamped here; the next layout limits it to at most the hidden count.
        /// </summary>
        [Browsable(false)]
        [EldevexDescription("DataGrid.ScrollPosition")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ScrollPosition
        {
            get
            {
                if (isVertical)
                {
                    return rowState.position;
                }
                return columnState.position;
            }
            set
            {
                if (isVertical)
                {
                    rowState.position = value;
                }
                else
                {
                    columnState.position = value;
                }
                this.Repaint();
            }
        }

        /// <summary>
        /// Number of point positions that can be scrolled, total minus visible. The scale info is
        /// refreshed first, but the counts come from the last layout.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EldevexDescription("DataGrid.ScrollSize")]
        public int ScrollSize
        {
            get
            {
                ambient.UpdateScaleInfo(null, false, Rectangle.Empty);
                if (!isVertical)
                {
                    return columnState.totalCount - columnState.visibleCount;
                }
                return rowState.totalCount - rowState.visibleCount;
            }
        }

        /// <summary>
        /// Setting the cap only repaints; it takes effect at the next size negotiation.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EldevexDescription("DataGrid.MaxSizePercentage")]
        public short MaxSizePercentage
        {
            get
            {
                return this.maxSizePercent;
            }
            set
            {
                this.maxSizePercent = value;
                Repaint();
            }
        }

        /// <summary>
        /// Changes whether per-series X rows exist, so the frame is laid out again.
        /// </summary>
        [EldevexDescription("DataGrid.HideXValues")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HideXValues
        {
            get
            {
                return this.hideXValuesFlag;
            }
            set
            {
                this.hideXValuesFlag = value;
                RecalcFrameLayout(true);
            }
        }

        /// <summary>
        /// Decides whether shared X values become column headers, which changes rows and labels.
        /// </summary>
        [EldevexDescription("DataGrid.XValuesAsHeaders")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool XValuesAsHeaders
        {
            get
            {
                return xValuesAsHeaderFlag;
            }
            set
            {
                this.xValuesAsHeaderFlag = value;
                RecalcFrameLayout(true);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HighlightDataGridAttributes Highlight
        {
            get { return this.highlightAttributes; }
        }

        /// <summary>
        /// Switches between raw and processed data at the next layout; double-click editing needs
        /// the raw data.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseRawData
        {
            get
            {
                return useRawDataFlag;
            }
            set
            {
                this.useRawDataFlag = value;

                this.RecalcFrameLayout(true);
            }
        }

        /// <summary>
        /// Checked at each double click, so no repaint is needed.
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        [EldevexDescription("DataGrid.ReadOnly")]
        public bool ReadOnly
        {
            get
            {
                return this.readOnlyFlag;
            }
            set
            {
                this.readOnlyFlag = value;
            }
        }

        /// <summary>
        /// Created on first access with the current ambient.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CellAttributesCollection Cells
        {
            get
            {
                if (cellAttributes == null)
                    cellAttributes = new CellAttributesCollection(ambient);
                return cellAttributes;
            }
        }


        #endregion

        #region Should Serialize / Reset for Property Grids
        /// <summary>
        /// Each ShouldSerialize method persists a value only when it was set on the grid rather
        /// than taken from the chart ambient.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFont()
        {
            return !fontSetting.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColorData()
        {
            return !backColorDataAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTextColorData()
        {
            return !textColorDataAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColorDataAlternate()
        {
            return !backColorDataAltAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTextColorDataAlternate()
        {
            return !textColorDataAltAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeBackColorHeader()
        {
            return !backColorHeaderAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTextColorHeader()
        {
            return !textColorHeaderAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeVerticalGridColor()
        {
            return !verticalGridAmbient.IsFromAmbient;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeHorizontalGridColor()
        {
            return !horizontalGridAmbient.IsFromAmbient;
        }
        #endregion

        #region Highlight Tracking

        /// <summary>
        /// Highlight notification from the chart. Global changes are forwarded. Otherwise the
        /// resolver, or the transition's own, is asked whether a series, point or cell applies; if
        /// none does, the whole grid repaints. For a cell, the grid first scrolls it into view and
        /// repaints fully if it moved; otherwise it invalidates just the cell, widened for a whole
        /// series or point.
        /// </summary>
        void IHighlightTarget.OnHighlight(object sender, HighlightEventArgs args)
        {
            HighlightModes mode = args.Mode;
            if ((mode & HighlightModes.GlobalChange) != 0)
            {
                highlightAttributes.ChangeMode(mode);
                return;
            }
            IHighlightResolver resolver = highlightAttributes.HighlightManager.Resolver;
            if ((args.Mode & HighlightModes.Transition) != 0)
                resolver = args.Resolver;

            // Indices start at -1 with ForcePoint, and the resolver's answers for this probe
            // decide the kind of highlight; info's Series and Point are read afterwards.
            SeriesPointInfo info = new SeriesPointInfo();
            info.Series = -1;
            info.Point = -1;
            info.ForcePoint = true;
            Highlightable result = resolver.CanHighlight(HighlightType.SeriesPoint, info);
            bool cellHighlight;
            if (result == Highlightable.No)
            {
                bool seriesHighlight = (resolver.CanHighlight(HighlightType.Series, info) & Highlightable.Unknown) == 0;
                cellHighlight = (resolver.CanHighlight(HighlightType.Point, info) & Highlightable.Unknown) == 0 || seriesHighlight;
            }
            else
            {
                cellHighlight = (result & Highlightable.Unknown) == 0;
            }

            bool update = false;
            if (!cellHighlight)
            {
                Repaint();
            }
            else
            {
                int iRow, iCol;
                GetVisibleCellRange(info.Series, info.Point, out iRow, out iCol);
                if (info.Series != -1 || info.Point != -1)
                {
                    // Nonzero shifts mean the highlighted cell is off screen, so both positions
                    // move and the whole grid repaints.
                    int scrollDiffHorz = ClampScrollPosition(columnState.position, columnState.visibleCount, columnState.totalCount, iCol);
                    int scrollDiffVert = ClampScrollPosition(rowState.position, rowState.visibleCount, rowState.totalCount, iRow);
                    if (scrollDiffHorz != 0 || scrollDiffVert != 0)
                    {
                        columnState.position += scrollDiffHorz;
                        rowState.position += scrollDiffVert;
                        Repaint();
                        return;
                    }
                }

                Rectangle rc2 = GetCellBounds(iRow, iCol);
                // With no series, the rectangle runs from the cell to the bar's bottom edge, or to
                // the right edge when vertical. With no point, it runs to the right edge, or to
                // the bottom when vertical.
                if (info.Series == -1)
                {
                    if (!isVertical)
                        rc2.Height = this.Height - rc2.Top;
                    else
                        rc2.Width = this.Width - rc2.Left;
                    update = true;
                }
                else if (info.Point == -1)
                {
                    if (!isVertical)
                        rc2.Width = this.Width - rc2.Left;
                    else
                        rc2.Height = this.Height - rc2.Top;
                    update = true;
                }
                // Widened one pixel each way to cover the grid lines around the cell.
                rc2.X -= 1;
                rc2.Width += 1;
                rc2.Inflate(1, 1);
                // Paired rows double the cell along the series axis so it covers both the X and Y
                // rows.
                if (hasScrollSpace)
                {
                    if (!isVertical)
                        rc2.Height *= 2;
                    else
                        rc2.Width *= 2;
                }
                Repaint(rc2);
            }
            // Wide invalidations are painted at once through the control's Update.
            if (update)
                Control.Update();
        }

        /// <summary>
        /// Metrics for one axis of the grid. Being a struct, it is changed in place through the
        /// rowState and columnState fields; a copy would lose the updates.
        /// </summary>
        internal struct GridMetrics
        {
            /// <summary>
            /// Number of data rows or columns, doubled on the series axis in paired layout.
            /// </summary>
            public int totalCount;
            /// <summary>
            /// First visible data index, 0-based; the display indices of visible cells run from
            /// position+1 to position+visibleCount.
            /// </summary>
            public int position;
            public int visibleCount;
            /// <summary>
            /// Width of the header column; only rowState's value is used.
            /// </summary>
            public int headerSize;
            public ILegendItemCollection legendItems;
            /// <summary>
            /// Marker space added to the header measurements of this axis.
            /// </summary>
            public int offset;
            public EmbeddedScrollBar scrollBar;
            /// <summary>
            /// Display index of the edited cell, or -1 when none; rowState's value gates mouse
            /// highlighting.
            /// </summary>
            public int selectedIndex;

            /// <summary>
            /// Creates the bar once and updates it at each layout, with thumb ratio visible/total
            /// and range total-visible; 8 visible of 10 give 0.8 and 2.
            /// </summary>
            public void EnsureScrollBar(IScrollBarContainer other, int size, EmbeddedScrollBar.Flags flags)
            {
                if (this.scrollBar == null)
                {
                    this.scrollBar = new EmbeddedScrollBar(other);
                }
                this.scrollBar.Position = this.position;
                this.scrollBar.Initialize(size, this.visibleCount / (double)this.totalCount, this.totalCount - this.visibleCount, flags);
            }
        }

        /// <summary>
        /// Returns the shift to position that brings the 1-based display index into view, centring
        /// it when a shift is needed and keeping the window within 0..total. Example: position 0, 5
        /// visible, total 20, index 12: shift 12-5 = 7, plus 2 = 9, showing 10 to 14. Backwards,
        /// position 10 and index 4: 4-10-1 = -7, minus 2 = -9, showing 2 to 6.
        /// </summary>
        static int ClampScrollPosition(int position, int visible, int total, int index)
        {
            int end = position + visible;
            if ((index > position || position <= 0) && index <= end)
                return 0;

            int shift;
            if (index <= position)
                shift = index - position - 1;
            else
                shift = index - end;

            if (index <= end)
            {
                shift -= visible / 2;
                if (shift + position < 0)
                    shift = -position;
            }
            else
            {
                shift += visible / 2;
                if (shift + position + visible > total)
                    shift = total - position - visible;
            }
            return shift;
        }

        /// <summary>
        /// Label collection backed by the data's X values, used when shared X values serve as
        /// column headers. Reads format and edits parse with the axis format captured at
        /// construction.
        /// </summary>
        [DefaultMember("Item")]
        private class AxisLabelCollection : ILabelCollection
        {
            IData data;
            ValueFormat valueFormat;

            public AxisLabelCollection(Axis axis, IData data)
            {
                valueFormat = axis.GetActiveFormat();
                this.data = data;
            }

            string ILabelCollection.this[int index]
            {
                get
                {
                    // Hidden values read as an empty label.
                    double number = this.data.X[index];
                    if (!DataValues.IsHiddenValue(number))
                        return this.valueFormat.FormatNumber(number);
                    return string.Empty;
                }
                set
                {
                    // Negative indices are folded: -1 becomes 0 and -3 becomes 2.
                    if (index < 0)
                        index = -(index + 1);
                    double num;
                    // Unchanged values and parse failures leave the data as it is.
                    try
                    {
                        var oldNumber = this.data.X[index];
                        if (string.IsNullOrEmpty(value))
                            num = 1E+108;
                        else
                            num = this.valueFormat.Parse(value);
                        if (num == oldNumber)
                            return;
                    }
                    catch (FormatException)
                    {
                        return;
                    }
                    this.data.X[index] = num;
                }
            }

            /// <summary>
            /// Both counts equal the number of points, and the collection never reports itself
            /// empty.
            /// </summary>
            int ILabelCollection.CountNotEmpty
            {
                get { return this.data.Points; }
            }

            int ILabelCollection.Count
            {
                get { return this.data.Points; }
            }

            bool ILabelCollection.IsEmpty
            {
                get { return false; }
            }

            /// <summary>
            /// Returns no extent, so it adds nothing to the measured widths.
            /// </summary>
            public Size GetTextExtent(IGraphicsEx gx, Font font, bool flag, out bool truncated)
            {
                truncated = false;
                return Size.Empty;
            }

            public void Clear()
            {
            }
        }

        #endregion
    }
}
