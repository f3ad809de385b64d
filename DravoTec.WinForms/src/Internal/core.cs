/*
 * Builds and edits a chart's command collection, and draws area-chart segments. CommandBuilder
 * initializes the commands, fills toolbars from fixed id lists, and adds or removes gallery
 * sub-commands under the gallery command, muting IgnoreDirty around bulk edits. Area.Paint is
 * called once per data point. It keeps the previous point in a Cell, one per series when stacked
 * or a single shared one otherwise, and passes that stored point and the current one to areaPaint.
 * areaPaint draws the trapezoid between them, or two trapezoids when the segment crosses the zero
 * pixel.
 */
namespace DravoTec.WinForms.Internal {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    using DravoTec.WinForms;
    using DravoTec.WinForms.Adornments;

    static class CommandBuilder {
        /// <summary>
        /// A null bar counts as not visible, so callers can pass an absent bar without checking it
        /// first.
        /// </summary>
        internal static bool IsBarVisible(IDockableBar bar) {
            if (bar == null) {
                return false;
            }
            else {
                return bar.Visible;
            }
        }

        /// <summary>
        /// Maps a Gallery value to a command index by subtracting 1 and adding 41, so gallery value
        /// 1 gives index 41 and value 2 gives 42; consecutive gallery values map to consecutive
        /// commands.
        /// </summary>
        internal static Command GetGalleryCommand(ICommandCollection commands, Gallery gallery) {
            return commands.GetCommandFromIndex((int) gallery - 1 + 41);
        }

        /// <summary>
        /// CmdUI is a static on CommandCollection, so it is created once and shared; later calls
        /// leave the existing instance in place.
        /// </summary>
        internal static void EnsureCommandUI() {
            if (CommandCollection.CmdUI == null) {
                CommandCollection.CmdUI = new ContextMenuCommandUI();
            }
        }

        /// <summary>
        /// The order matters: the UI exists before commands are built, old commands are
        /// disconnected before Init rebuilds the collection, a full repaint is flagged, and
        /// extensions are reconnected last.
        /// </summary>
        internal static void InitCommands(Chart chart, bool fullReset, bool skipExtensions) {
            CommandCollection collection;
            ResourceSet resources;

            EnsureCommandUI();
            resources = chart.CreateResourceSet("Tools.Commands", null);
            chart.m_disconnectCommands(fullReset);
            collection = chart.Commands;
            ((ICommandCollection) collection).Init(resources, 16, 29440, 30207, 29952, chart);
            chart.m_setRepaintFlags(RepaintFlags.All);
            // Extension commands are wired only when the chart has extensions to serialize and the
            // caller has not asked to skip them.
            if (chart.ShouldSerializeExtensions() && !skipExtensions) {
                chart.Extensions.InitializeAllCommands(collection);
            }
        }

        /// <summary>
        /// Chooses one of three fixed id lists, and compact takes priority over alternate. The two
        /// full lists share their first eighteen entries and differ only at the end.
        /// </summary>
        internal static void SetupToolBarItems(ICommandCollection commands, IToolBar toolBar, bool compact, bool alternate) {
            int[] items;

            if (compact) {
                items = new int[] {
                    29470,
                    29457,
                    29471,
                    29458,
                    29472
                };
            }
            else if (!alternate) {
                items = new int[] { 
                    29513, 
                    29457,
                    29443,
                    -1,
                    29467,
                    29517,
                    29518,
                    -1,
                    29445,
                    29521,
                    29519,
                    29520,
                    29447,
                    -1,
                    29522,
                    29466, 
                    29453, 
                    29456,
                    29448,
                    -1,
                    29449
                };
            }
            else {
                items = new int[] { 
                    29513, 
                    29457,
                    29443,
                    -1,
                    29467,
                    29517,
                    29518,
                    -1,
                    29445,
                    29521,
                    29519,
                    29520,
                    29447,
                    -1,
                    29522,
                    29466, 
                    29453, 
                    29456,
                    29553
                };
            }

            // The collection is assigned before Init so the toolbar can resolve each id against it
            // while building its items.
            toolBar.Commands = commands;
            toolBar.Init(items);
        }
        
        /// <summary>
        /// Only an existing, empty toolbar is filled, so a populated toolbar is left untouched and
        /// repeated calls change nothing.
        /// </summary>
        internal static void PopulateToolBar(ICommandCollection commands, IToolBar toolBar, bool compact, bool alternate) {
            if (toolBar != null && !toolBar.HasItems) {
                SetupToolBarItems(commands, toolBar, compact, alternate);
            }
        }

        /// <summary>
        /// Every attribute is read with index 0. Without a bitmap the method does nothing, so
        /// gallery types that supply no bitmap add no commands.
        /// </summary>
        internal static void AddGalleryCommands(Chart chart, IGalleryType galleryType) {
            CommandCollection collection;
            System.Drawing.Bitmap galleryBitmap;
            String[] galleryStrings;
            int numTypes;
            ICommandCollection commands;
            bool savedIgnoreDirtyFlag;
            int imagesIndex;
            Command gallery;
            int commandIndex;
            int[] galleries;
            int i;

            galleryBitmap = (System.Drawing.Bitmap) galleryType.GetAttr(0, GalleryAttribute.GalleryBitmap, 0, null);
            if (galleryBitmap != null) {
                galleryStrings = (String []) galleryType.GetAttr(0, GalleryAttribute.GalleryStrings, 0, null);
                numTypes = (int) galleryType.GetAttr(0, GalleryAttribute.NumTypes, 0, null);
                collection = chart.Commands;
                commands = collection;
                // The previous IgnoreDirty value is saved so the bulk additions below do not mark
                // the collection dirty; it is restored once the sub-commands are added.
                savedIgnoreDirtyFlag = commands.IgnoreDirty;
                commands.IgnoreDirty = true;
                imagesIndex = collection.AppendImage(galleryBitmap);
                // The bitmap is disposed right after it is appended and is not touched again here.
                galleryBitmap.Dispose();
                gallery = commands.GetCommandFromIndex(27);
                // Ids are taken consecutively from the reserved block. For example, if 500 is
                // returned and numTypes is 3, commands 500, 501 and 502 are created, with image
                // indexes imagesIndex, +1 and +2. galleryStrings must hold at least numTypes
                // entries.
                commandIndex = commands.ReserveCommands(numTypes);
                galleries = new int[numTypes];

                i = 0;
                while (i < numTypes) {
                    Command gtype;

                    gtype = new Command(commandIndex);
                    collection.Add(gtype);

                    gtype.ImageIndex = imagesIndex++;
                    gtype.Text = galleryStrings[i];
                    // Each new command is linked to the gallery type together with its ordinal i.
                    chart.Extensions.MapGalleryType(commandIndex, galleryType, i);

                    galleries[i] = commandIndex;
                    commandIndex++;
                    i++;
                }
                // The new ids are appended to the gallery command's submenu in creation order, in
                // one call after the loop.
                gallery.SubCommands.AddRange(galleries);

                commands.IgnoreDirty = savedIgnoreDirtyFlag;
            }
        }

        /// <summary>
        /// The id is removed from the gallery submenu only if IndexOf finds it, but it is removed
        /// from the collection in every case, with dirty tracking muted meanwhile.
        /// </summary>
        internal static void RemoveGalleryCommand(Chart chart, int commandId) {
            CommandCollection collection;
            ICommandCollection commands;
            bool savedIgnoreDirtyFlag;
            Command gallery;
            int commandIndex;

            collection = chart.Commands;
            commands = collection;
            savedIgnoreDirtyFlag = commands.IgnoreDirty;
            commands.IgnoreDirty = true;
            gallery = commands.GetCommandFromIndex(27);
            commandIndex = gallery.SubCommands.IndexOf(commandId);
            if (commandIndex >= 0) {
                gallery.SubCommands.RemoveAt(commandIndex);
            }

            commands.Remove(commandId);
            commands.IgnoreDirty = savedIgnoreDirtyFlag;
        }
    }
}

namespace DravoTec.WinForms.Galleries {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DravoTec.WinForms;
    using DravoTec.WinForms.Internal;

    /// <summary>
    /// Represents an area chart.
    /// </summary>
    public sealed class Area : IGalleryType {
        /// <summary>
        /// Holds what Paint carries from one point to the next for a series: the last stored
        /// position, its base pixel in Z, its value and its hidden flags.
        /// </summary>
        private class Cell {
            public int X;
            public int Y;
            public int Z;
            public bool IsHidden;
            /// <summary>
            /// WasHidden holds the IsHidden value from one call earlier, which tells Paint whether
            /// the previous segment followed a gap.
            /// </summary>
            public bool WasHidden;
            public double Value;
            /// <summary>
            /// HasValue stays false until a visible point is stored. Suppressed marks that hidden
            /// points came after the stored one.
            /// </summary>
            public bool HasValue;
            public bool Suppressed;
        }

        /// <summary>
        /// Holds one Cell per series in stacked modes, otherwise a single shared Cell.
        /// </summary>
        private Cell[] m_a3d3PastPoints;

        void IGalleryType.Reset() {
        }

        int IGalleryType.GetNumSeries(int index) {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int index) {
            return GalleryProp.Connected | GalleryProp.MustCluster | GalleryProp.Stacked |
                GalleryProp.XY | GalleryProp.Centered | GalleryProp.Axis | GalleryProp.UseIniValues;
        }

        Object IGalleryType.GetAttr(int index, GalleryAttribute attribute, Object value, PaintMarkBase marker) {
            switch (attribute) {
                case GalleryAttribute.Highlight:
                    return Chart.GenerateHighlight(Gallery.Lines, value);
            }

            return null;
        }

        /// <summary>
        /// Replaces the whole array with count fresh cells, which discards any previous state.
        /// </summary>
        private void ensureSize(int count) {
            int i;

            m_a3d3PastPoints = new Cell[count];

            i = 0;
            while (i < count) {
                m_a3d3PastPoints[i] = new Cell();
                i++;
            }
        }

        void IGalleryType.Paint(int step, PaintMarkBase marker, out int handled, out int passThrough) {
            Stacked stacked;
            Cell cell;
            int x;
            int y;
            int zero;
            Face faces;
            Face startFaces;
            Face endFaces;
            bool interpolate;

            stacked = marker.m_attributesThis.stacked;
            // Stacked or multi-stacked series each keep their own cell, indexed by
            // m_currentSeries, and the array is rebuilt when the series count changes. Otherwise a
            // single cell is used.
            if (stacked != Stacked.No || marker.m_scaleInfo.m_multiStacked) {
                if (m_a3d3PastPoints == null || m_a3d3PastPoints.Length != marker.m_scaleInfo.m_seriesCount) {
                    ensureSize(marker.m_scaleInfo.m_seriesCount);
                }
                cell = m_a3d3PastPoints[marker.m_currentSeries];
            }
            else {
                if (m_a3d3PastPoints == null || m_a3d3PastPoints.Length != 1) {
                    ensureSize(1);
                }
                cell = m_a3d3PastPoints[0];
            }

            x = marker.m_p3DMarker.x;
            y = marker.m_p3DMarker.y;
            zero = marker.m_xyZero;
            // The sign of the point step decides which side is the start and which the end, so
            // left and right faces swap for a negative step.
            if (marker.m_pointSign > 0) {
                startFaces = Face.Left | Face.LeftBorder;
                endFaces = Face.Right | Face.RightBorder;
            }
            else {
                startFaces = Face.Right | Face.RightBorder;
                endFaces = Face.Left | Face.LeftBorder;
            }

            // At the first point the cell is reset and painting is turned off, since there is no
            // earlier point to connect.
            if (marker.m_currentPoint == marker.m_firstPoint) {
                marker.m_bPaint = false;
                cell.HasValue = cell.Suppressed = false;
                cell.IsHidden = cell.WasHidden = false;
            }

            interpolate = marker.m_scaleInfo.m_data.InterpolateHidden;
            // After a hidden point, no segment bridges the gap unless interpolation is on.
            if (cell.IsHidden && !interpolate) {
                marker.m_bPaint = false;
            }

            // Draws a zero-width closing shape at the stored point, using end faces. Example with
            // interpolation off, A visible, B hidden and C visible: at B, Suppressed is set; at C,
            // a cap is drawn at A.
            if (cell.HasValue && (cell.Suppressed || (marker.m_hidden && marker.m_currentPoint == marker.m_lastPoint))) {
                if ((!marker.m_hidden && !interpolate) || marker.m_currentPoint == marker.m_lastPoint) {
                    areaPaint(marker, cell.X, cell.Y, cell.X, cell.Y, cell.Z, cell.Z, (Face) ((int) endFaces | (int) marker.m_attributesThis.borderEffect));
                }
            }

            // A segment is drawn only when a previous point exists, painting is enabled, and
            // either the point moved or 3D is on, since a 3D segment still has depth.
            if (cell.HasValue && marker.m_bPaint && (x != cell.X || y != cell.Y || marker.IsFlag(AttributesFlags.Show3D))) {
                if (marker.m_currentPoint == marker.m_firstPoint) {
                    // A series with a single point gets a one-pixel-wide shape from the zero line
                    // with all faces drawn.
                    if (marker.m_firstPoint == marker.m_lastPoint) {
                        areaPaint(marker, x, y, x + 1, y, zero, zero, Face.All);
                    }
                }
                else {
                    faces = (Face) ((int) (Face.Front | Face.Back) | (int) marker.m_attributesThis.borderEffect);
                    if (marker.IsFlag(AttributesFlags.InternalBorder)) {
                        // When the current value is Double.MaxValue, side borders are turned off
                        // but the left border is kept. When the stored value is Double.MaxValue,
                        // the border faces are also cleared from startFaces.
                        if (marker.m_dValue == Double.MaxValue) {
                            faces |= Face.NoSideBorders | Face.LeftBorder;
                        }
                        else if (cell.Value == Double.MaxValue) {
                            faces |= Face.NoSideBorders;
                            startFaces &= ~(Face.LeftBorder | Face.RightBorder);
                        }
                    }
                    else {
                        faces |= Face.NoSideBorders;
                    }

                    // Start faces go on the first segment or after an uninterpolated gap. For
                    // example, first point 0 with sign 1 gives point 1, and first point 9 with
                    // sign -1 gives point 8.
                    if (marker.m_currentPoint == marker.m_firstPoint + marker.m_pointSign || (cell.WasHidden && !interpolate)) {
                        faces |= startFaces;
                    }

                    if (marker.m_currentPoint == marker.m_lastPoint) {
                        faces |= endFaces;
                    }

                    // Unstacked areas get top and bottom faces. In stacked mode the first series
                    // gets both faces, and later series get Top when the value times pixels per
                    // unit is at least zero, otherwise Bottom.
                    if (stacked == Stacked.No) {
                        faces |= Face.Top | Face.Bottom;
                    }
                    else if (!marker.m_bDetecting || marker.m_currentSeries == marker.m_lastSeries) {
                        if (marker.m_currentSeries == marker.m_firstSeries) {
                            faces |= Face.Top | Face.Bottom;
                        }
                        else {
                            faces |= (marker.m_dValue * marker.m_axisY.PixelsPerUnit >= 0) ? Face.Top : Face.Bottom;
                        }
                    }

                    // The stored point keeps its own base from cell.Z, while the current point
                    // uses the current zero.
                    areaPaint(marker, cell.X, cell.Y, x, y, cell.Z, zero, faces);
                }
            }

            // A hidden point never overwrites the stored one. It only marks it, so the next
            // visible point can close it off.
            if (marker.m_hidden) {
                cell.Suppressed = true;
            }
            else {
                cell.X = x;
                cell.Y = y;
                cell.Z = zero;
                cell.Value = marker.m_dValue;
                cell.HasValue = true;
                cell.Suppressed = false;
            }

            cell.WasHidden = cell.IsHidden;
            cell.IsHidden = marker.m_hidden;

            // Stacked modes reset the clipped flags and return handled 1 and passThrough 0. Other
            // modes return handled 0 and passThrough 1.
            if (stacked != Stacked.No || marker.m_scaleInfo.m_multiStacked) {
                marker.m_clippedFlags = Outside.None;
                handled = 1;
                passThrough = 0;
                return;
            }

            handled = 0;
            passThrough = 1;
        }

        /// <summary>
        /// Swaps all three pairs together, so the segment runs left to right and each base stays
        /// with its own point.
        /// </summary>
        static void areaPaint(PaintMarkBase marker, int x1, int y1, int x2, int y2, int base1, int base2, Face faces) {
            int zeroPixel;
            int crossX;
            Brush b;
            Point3D p1;
            Point3D p2;
            double k, b0;

            if (x1 > x2) {
                BarLayout.swap(ref x1, ref x2);
                BarLayout.swap(ref y1, ref y2);
                BarLayout.swap(ref base1, ref base2);
            }

            p1 = new Point3D();
            p2 = new Point3D();
            // The shape spans depth from the marker's z to z plus m_zWidth.
            p1.z = marker.m_p3DMarker.z;
            p2.z = marker.m_p3DMarker.z + marker.m_zWidth;

            b = null;
            // The clipped brush is used only when the marker was clipped; otherwise null is
            // passed.
            if (marker.m_clippedFlags != Outside.None) {
                b = marker.m_brushClipped;
            }

            zeroPixel = marker.m_axisY.ValueToPixel(marker.m_scaleInfo, marker.m_fZero);
            // The segment is split only when the axis breaks at zero, the Y range includes zero,
            // the segment is not vertical, there is no YFrom data, and y1 and y2 lie strictly on
            // opposite sides of the zero pixel.
            if ((marker.m_axisY.Style & AxisStyles.BreakZero) != 0 &&
                marker.m_minY <= 0 && marker.m_maxY >= 0 && x2 != x1 &&
                !marker.m_scaleInfo.m_data.YFrom.HasData &&
                ((y1 > zeroPixel && y2 < zeroPixel) || (y1 < zeroPixel && y2 > zeroPixel))) {
                // The crossing follows the base line when the bases also cross zero, otherwise the
                // top line, as y = k*x + b0. Example: x1=0, y1=100, x2=40, y2=20 and zeroPixel=60
                // give k=-2, b0=100 and crossX=20.
                if ((base1 > zeroPixel && base2 < zeroPixel) || (base1 < zeroPixel && base2 > zeroPixel)) {
                    k = (base2 - base1) / (double) (x2 - x1);
                    b0 = base1 - k * x1;
                }
                else {
                    k = (y2 - y1) / (double) (x2 - x1);
                    b0 = y1 - k * x1;
                }

                // The cast truncates the crossing toward zero.
                crossX = (int) ((zeroPixel - b0) / k);
                p1.x = x1;
                p1.y = y1;
                p2.x = crossX;
                p2.y = zeroPixel;
                // The first piece runs from x1 to the crossing. When y1 is at or beyond the zero
                // pixel, the base offset is clamped to 0 unless base1 is past zero.
                if (y1 >= zeroPixel) {
                    marker.m_engine3D.Trapezoid(marker.m_gx, p1, p2, marker.m_brushFill, marker.m_penBorder, b, faces, Flag3D.None, base1 > zeroPixel ? base1 - zeroPixel : 0, zeroPixel - y1);
                }
                else {
                    marker.m_engine3D.Trapezoid(marker.m_gx, p1, p2, marker.m_brushFill, marker.m_penBorder, b, faces, Flag3D.None, base1 - zeroPixel, zeroPixel - y1);
                }

                // The second piece runs from the crossing to x2, with the clamp mirrored for
                // base2.
                p1.x = crossX;
                p1.y = zeroPixel;
                p2.x = x2;
                p2.y = y2;
                if (y2 <= zeroPixel) {
                    marker.m_engine3D.Trapezoid(marker.m_gx, p1, p2, marker.m_brushFill, marker.m_penBorder, b, faces, Flag3D.None, zeroPixel - y2, base2 - zeroPixel);
                }
                else {
                    marker.m_engine3D.Trapezoid(marker.m_gx, p1, p2, marker.m_brushFill, marker.m_penBorder, b, faces, Flag3D.None, zeroPixel - y2, base2 > zeroPixel ? base2 - zeroPixel : 0);
                }
            }
            else {
                // An unsplit segment uses base2 as the second corner and base1 - base2 and y2 - y1
                // as the trailing arguments, drawn with CubeExactBorder.
                p1.x = x1;
                p1.y = y1;
                p2.x = x2;
                p2.y = base2;
                marker.m_engine3D.Trapezoid(marker.m_gx, p1, p2, marker.m_brushFill, marker.m_penBorder, b, faces, Flag3D.CubeExactBorder, base1 - base2, y2 - y1);
            }

            // Point markers for both ends are painted after the fill shapes.
            Line.PaintPointMarker(marker, x1, y1, x2, y2, false);
        }

        /// <inheritdoc />
        public override string ToString() {
            return "Area";
        }
    }
}
