/*
 * Draws a radar or polar chart gallery and keeps its six drawing options as bits of one flag
 * value. Paint shrinks the plot area by the size of the X axis labels and picks the angle between
 * points. It then calls DrawLabels for the background, sectors, spokes and their labels, and
 * DrawValueLabels for the value rings. Only when that succeeds does it walk every visible series,
 * turning each value into a point at its angle and radius and handing each pair of points to
 * ConnectDots. ConnectDots draws fills, lines, markers and point labels, and while the chart is
 * detecting a hit it reports the series and point under the cursor. The option properties change
 * the flags and ask the ambient object, set through SetAmbient, for a repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

namespace DravoTec.WinForms.Galleries
{
    /// <summary>
    /// All options live in _config, and the paint methods read them through the properties, so a
    /// change acts on every pass that follows it.
    /// </summary>
    [DesignerSerializer("DravoTec.Designer.GalleryObjSerializer,DravoTec.Designer, Version=7.0.2893.24841",typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
    public sealed class Radar : IGalleryType, IRequiresAmbient, IPersistable
    {
        /// <summary>
        /// Bit flags behind ShowLines, FillArea, Circular, Closed, Shadows and Clockwise; each of
        /// those properties tests or sets one bit.
        /// </summary>
        RadarOptions _config;
        /// <summary>
        /// Host used only to request a repaint after an option changes; until SetAmbient is called
        /// it is null and option changes just update the flags.
        /// </summary>
        IAmbient _ambient;

        /// <summary>
        /// Constructor
        /// </summary>
        public Radar()
        {
            Initialize();
        }

        /// <summary>
        /// Sets every option to the value of RadarOptions.g; called by the constructor and by a
        /// Reset attribute request.
        /// </summary>
        private void Initialize()
        {
            _config = RadarOptions.g;
        }

        /// <summary>
        /// In compact mode the flags go through one call per option, each tied to its property name
        /// and bit mask (ShowLines 1, FillArea 2, Circular 4, Closed 8, Shadows 16, Clockwise 32),
        /// and the result is cast back to the options type; otherwise the whole flag value is
        /// passed to persBase.Serialize together with RadarOptions.g.
        /// </summary>
        void IPersistable.Serialize(bool writeMode, IPersistBase persBase)
        {
            if ((persBase.Flags & PersFlags.Compact) != 0)
            {
                uint config = (uint)_config;
                config = AxisFormatHelper.SerializeFlag(persBase, "ShowLines", config, 1u, true, true);
                config = AxisFormatHelper.SerializeFlag(persBase, "FillArea", config, 2u, false, true);
                config = AxisFormatHelper.SerializeFlag(persBase, "Circular", config, 4u, false, true);
                config = AxisFormatHelper.SerializeFlag(persBase, "Closed", config, 8u, true, true);
                config = AxisFormatHelper.SerializeFlag(persBase, "Clockwise", config, 32u, true, true);
                config = AxisFormatHelper.SerializeFlag(persBase, "Shadows", config, 16u, false, true);
                _config = (RadarOptions)config;
            }
            else
            {
                _config = (RadarOptions)persBase.Serialize(null, _config, RadarOptions.g);
            }
        }

        void IGalleryType.Reset()
        {
        }

        int IGalleryType.GetNumSeries(int subtype)
        {
            return 1;
        }

        GalleryProp IGalleryType.GetProperties(int subtype)
        {
            // The same property set is returned for every subtype: an XY, connected gallery with
            // markers and pens, and no 3D, clustering or crosstab.
            return (GalleryProp.NeedPen | GalleryProp.Connected | GalleryProp.Marker | GalleryProp.XY | GalleryProp.No3D | GalleryProp.NoCluster | GalleryProp.NoCrossTab);
        }

        /// <summary>
        /// Only Reset and Highlight are handled: Reset restores the options set by Initialize, and
        /// Highlight is forwarded to Chart.a with Gallery.Lines; every other attribute, and Reset
        /// itself, yields null.
        /// </summary>
        object IGalleryType.GetAttr(int subtype, GalleryAttribute attr, object data, PaintMarkBase pmb)
        {
            switch (attr)
            {
                case GalleryAttribute.Reset:
                    Initialize();
                    break;
                case GalleryAttribute.Highlight:
                    return Chart.GenerateHighlight(Gallery.Lines, data);
            }
            return null;
        }

        void IGalleryType.Paint(int subtype, PaintMarkBase pmb, out int scaleFlags, out int surfaceColorMap)
        {
            // scaleFlags starts at 1 and surfaceColorMap at 0; both become 0 when a hit is
            // detected, and an empty value range returns early with these starting values.
            scaleFlags = 1;
            surfaceColorMap = 0;
            IData data = pmb.m_scaleInfo.m_data;
            int pointsNum = data.Points;
            Rectangle rect = pmb.m_rcChart;
            // Leaves room for the X axis labels on every side by shrinking the chart rectangle by
            // one label's width and height; with no label collection the point count, such as
            // "12", is measured instead, since default labels are 1-based point numbers no wider
            // than that count.
            if (pmb.m_axisX.Visible)
            {
                ILabelCollection axisLabels = pmb.m_axisX.GetActiveLabels();
                int labelsNum = axisLabels.Count;
                Size axisTextSize;
                if (labelsNum != 0)
                {
                    bool bFoundLabel;
                    axisTextSize = axisLabels.GetTextExtent(pmb.m_gx, pmb.m_axisX.Font, false, out bFoundLabel);
                }
                else
                {
                    System.Globalization.CultureInfo culture = pmb.m_culture;
                    String label = String.Format(culture, "{0}", pointsNum);
                    axisTextSize = pmb.m_gx.MeasureString(label, pmb.m_axisX.Font).ToSize();
                }
                rect.Inflate(-axisTextSize.Width, -axisTextSize.Height);
            }
            int cx, cy, cw, ch;
            // cx, cy, cw and ch are used below as the plot center and the horizontal and vertical
            // radius; clamping cw and ch to 1 keeps them positive when the rectangle has shrunk to
            // nothing.
            AxisFormatHelper.GetEllipse(ref rect, out cx, out cy, out cw, out ch, true);
            cw = Math.Max(cw, 1);
            ch = Math.Max(ch, 1);
            bool bUseXData = ((pmb.m_flags & PaintMarkFlags.UseXData) != 0);
            double arcDelta;
            // Angle between points in degrees: a manual X step is used as given, XY data defaults
            // to 45, and other data spreads the points evenly, e.g. 8 points give 360 / 8 = 45.
            if (!pmb.m_axisX.IsAutoStep)
            {
                arcDelta = pmb.m_axisX.Step;
            }
            else if (bUseXData)
            {
                arcDelta = 45;
            }
            else
            {
                arcDelta = 360.0 / pointsNum;
            }
            // Counterclockwise charts negate the step, and DrawLabels and DrawValueLabels receive
            // this signed value, so spokes, rings and points all turn the same way.
            if (!Clockwise)
            {
                arcDelta = -arcDelta;
            }
            // DrawLabels returns the spoke count that DrawValueLabels needs to close each ring; a
            // false result means the Y range is empty, so no series is plotted.
            int numSpokes = DrawLabels(pmb, cx, cy, cw, ch, rect, arcDelta);
            if (!DrawValueLabels(pmb, cx, cy, cw, ch, arcDelta, numSpokes))
            {
                return;
            }
            // Non-XY points start at -90, the same direction as the 270 where spokes and rings
            // begin; XY points take their angle from each X value instead.
            double arcAngle = bUseXData ? 0 : -90;
            // These outlive the series loop so a hit ends the whole pass, and detectedSeries and
            // detectedPoint carry the hit back out.
            bool detected = false;
            bool stop = false;
            int detectedSeries = 0;
            int detectedPoint = 0;
            for (int s = pmb.m_firstSeries; s <= pmb.m_lastSeries; s++)
            {
                pmb.m_currentSeries = s;
                pmb.SelectSeries(s);
                if (pmb.IsFlag(AttributesFlags.HideSeries))
                {
                    continue;
                }
                // Per-series state: the previous point, the first point used to close the shape,
                // and whether the first value was hidden, which later reduces the closing call to
                // a marker.
                bool firstHidden = false;
                int x = 0;
                int y = 0;
                int prevX = 0;
                int prevY = 0;
                int firstX = 0;
                int firstY = 0;
                double dLastValue = 0;
                double minValue = pmb.m_minY;
                double maxValue = pmb.m_maxY;
                // Pixels per value unit along a radius, e.g. cw 200 over a range of 0 to 100 gives
                // 2, so a value of 25 lands 50 pixels from the center.
                double scaleFactor = cw / (maxValue - minValue);
                for (int po = 0; po < pointsNum; po++)
                {
                    pmb.m_currentPoint = po;
                    pmb.BeginLoop();
                    pmb.CreateGDIObjects(true);
                    // Once a hit is recorded this pass is the last: a line hit leaves stop false,
                    // so the next ConnectDots call, which draws the marker at that line's end, can
                    // still replace it with a marker hit.
                    stop = detected;
                    double dValue = pmb.m_dValue;
                    if (bUseXData)
                    {
                        // XY angles follow the X value, mirrored when counterclockwise, so the
                        // arcAngle step added at the end of each pass is overwritten here.
                        arcAngle = Clockwise ? pmb.m_dXValue : -pmb.m_dXValue;
                    }
                    GeometryHelper.NormalizeAngle(ref arcAngle);
                    // A hidden value draws no line; if the point before it was visible,
                    // ConnectDots is still called with markerOnly so that earlier point gets its
                    // marker and label.
                    if (DataValues.IsHiddenValue(dValue))
                    {
                        if (po == 0)
                        {
                            firstHidden = true;
                        }
                        else if (!DataValues.IsHiddenValue(dLastValue) && !ConnectDots(pmb, prevX, prevY, x, y, s, po, po - 1, true, cx, cy, ref detectedSeries, ref detectedPoint))
                        {
                            detected = true;
                            if ((pmb.m_flags & PaintMarkFlags.InBetween) == 0)
                            {
                                stop = true;
                            }
                            if (stop)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Values outside the axis range leave x and y unchanged, so no new
                        // position is computed for them.
                        if (dValue <= maxValue && dValue >= minValue)
                        {
                            int radius = (int)((dValue - minValue) * scaleFactor);
                            GeometryHelper.RotatePointRounded(arcAngle, radius, radius, cx, cy, out x, out y);
                            // The first point and any point after a hidden one start a new run, so
                            // no line is drawn into them; only the first point is remembered for
                            // closing the shape.
                            if (po == 0 || DataValues.IsHiddenValue(dLastValue))
                            {
                                if (po == 0)
                                {
                                    firstX = x;
                                    firstY = y;
                                }
                            }
                            else if (!ConnectDots(pmb, prevX, prevY, x, y, s, po, po - 1, false, cx, cy, ref detectedSeries, ref detectedPoint))
                            {
                                detected = true;
                                if ((pmb.m_flags & PaintMarkFlags.InBetween) == 0)
                                {
                                    stop = true;
                                }
                            }
                        }
                        prevX = x;
                        prevY = y;
                        if (stop)
                        {
                            break;
                        }
                    }
                    // Keeping the value lets the next point know whether it follows a gap; the
                    // angle advances even for hidden points, so they keep their slot around the
                    // circle.
                    dLastValue = dValue;
                    arcAngle += arcDelta;
                    pmb.EndLoop(0, 0);
                }
                if (stop)
                {
                    break;
                }
                // A hidden last value skips the closing step; that run's last marker was drawn
                // when the hidden value was met.
                if (DataValues.IsHiddenValue(dLastValue))
                {
                    continue;
                }
                // Closing call from the last point back to the first; for an open chart the target
                // is the last point itself, so only its marker and label matter, and a hidden
                // first point also makes it marker-only.
                pmb.m_bConnected = false;
                pmb.BeginLoop();
                pmb.CreateGDIObjects(true);
                if (!Closed)
                {
                    firstX = x;
                    firstY = y;
                }
                if (!ConnectDots(pmb, x, y, firstX, firstY, s, pmb.m_currentPoint, pmb.m_currentPoint, firstHidden, cx, cy, ref detectedSeries, ref detectedPoint))
                {
                    detected = true;
                    break;
                }
                pmb.EndLoop(0, 0);
                // The first point's marker is drawn again on top of the closing line that ends
                // there, with prevPoint -1 so no second point label appears; this is skipped while
                // detecting, for open charts and when the first value is hidden.
                if (firstHidden || pmb.m_bDetecting || !Closed)
                {
                    continue;
                }
                pmb.m_currentPoint = 0;
                pmb.m_bConnected = false;
                pmb.BeginLoop();
                pmb.CreateGDIObjects(true);
                ConnectDots(pmb, firstX, firstY, firstX, firstY, s, 0, -1, true, cx, cy, ref detectedSeries, ref detectedPoint);
                pmb.EndLoop(0, 0);
            }
            if (detected)
            {
                // On a hit the current series and point are left naming what was hit, and both out
                // values become 0.
                pmb.m_currentSeries = detectedSeries;
                pmb.m_currentPoint = detectedPoint;
                surfaceColorMap = scaleFlags = 0;
                return;
            }
            // Without a hit, m_nValues is lowered by pointsNum - 1, e.g. by 7 for 8 points, and
            // the current point is set to the last one.
            pmb.m_nValues -= pointsNum - 1;
            pmb.m_currentPoint = pmb.m_lastPoint;
        }

        /// <summary>
        /// Draws the plot background, its sectors, the spokes and the X axis labels, stepping
        /// around by step degrees from 270 (or 0 for XY data). It returns the sector count, e.g. 8
        /// for a step of 45 or -45, and while detecting it draws nothing but still returns that
        /// count.
        /// </summary>
        private int DrawLabels(PaintMarkBase pmb, int cx, int cy, int cw, int ch, Rectangle rect, double step)
        {
            Axis axisX = pmb.m_axisX;
            bool bMonochrome = pmb.IsStyle(ChartStyles.Monochrome);
            Point[] pts = new Point[3];
            pts[0].X = cx; pts[0].Y = cy;
            bool circular = Circular;
            bool shadows = Shadows;
            Color insideColor = pmb.InsideColor;
            // The fraction is truncated, e.g. a manual step of 7 gives 360 / 7 = 51.4, so 51
            // sectors.
            int cnt = (int)Math.Abs(360 / step);
            int dr, dg, db;
            // Shadows
            if (shadows && insideColor.A != 0 && !bMonochrome)
            {
                dr = insideColor.R / (cnt + 1);
                dg = insideColor.G / (cnt + 1);
                db = insideColor.B / (cnt + 1);
            }
            else
            {
                shadows = false;
                dr = dg = db = 0;
            }
            Brush brArea = new SolidBrush(insideColor);
            Pen borderPen = axisX.Line.CreatePen(Color.Empty);
            Pen borderPenY = pmb.m_axisY.Line.CreatePen(Color.Empty);
            // A circular chart is filled once as an ellipse from the rectangle's corner, unless
            // shadows will fill it pie by pie; its border is drawn either way.
            if (circular && !pmb.m_bDetecting)
            {
                if (!shadows)
                {
                    pmb.m_gx.FillEllipse(brArea, rect.Left, rect.Top, cw * 2, ch * 2);
                }
                pmb.m_gx.DrawEllipse(borderPen, rect.Left, rect.Top, cw * 2, ch * 2);
            }
            GridLine major = axisX.Grids.Major;
            bool bMajor = major.Visible;
            Pen majorPen = null;
            if (bMajor) majorPen = pmb.CreatePen(major, ElementColor.Grid);

            // labels
            ILabelCollection axisLabels = axisX.GetActiveLabels();
            int labelsNum = axisLabels.Count;
            int firstLabel = axisX.FirstLabel;
            Font labelsFont = axisX.Font;
            Color textColor = (!bMonochrome) ? axisX.TextColor : Color.Black;
            // Spokes start at 270 to line up with the first plotted point in Paint, or at 0 for XY
            // data.
            double arcAngle = ((pmb.m_flags & PaintMarkFlags.UseXData) != 0) ? 0 : 270;
            // A manual X step is read as a label interval in spokes; the automatic step labels
            // every spoke.
            int labelStep = axisX.IsAutoStep ? 1 : (int)axisX.Step;
            Color color = insideColor;
            Brush brBrush = brArea;
            pmb.m_gx.CurrentObject = null;
            int x, y;
            // x, y holds the rim point of the current spoke; each pass computes the next rim point
            // and then moves on to it.
            GeometryHelper.RotatePointRounded(arcAngle, cw, ch, cx, cy, out x, out y);
            for (int i = 0; i < cnt; i++)
            {
                // With labelStep 2 and FirstLabel 0, (i + 3) % 2 is 0 for odd i, so every second
                // spoke is labelled starting with the second; labelStep 1 labels them all.
                bool drawLabel = !pmb.m_bDetecting && axisX.Visible && (i + 1 + (labelStep - firstLabel)) % labelStep == 0;
                if (drawLabel)
                {
                    DrawLabel(pmb, cnt, axisLabels, labelsNum, labelsFont, textColor, x, y, arcAngle, i);
                }
                arcAngle += step;
                GeometryHelper.NormalizeAngle(ref arcAngle);
                int x2, y2;
                GeometryHelper.RotatePointRounded(arcAngle, cw, ch, cx, cy, out x2, out y2);
                // Each sector is the triangle formed by the center, this rim point and the next
                // one.
                pts[1].X = x; pts[1].Y = y;
                pts[2].X = x2; pts[2].Y = y2;
                if (Clockwise)
                {
                    AxisFormatHelper.Swap(ref pts[1], ref pts[2]);
                }
                if (!pmb.m_bDetecting)
                {
                    if (shadows)
                    {
                        brBrush = new SolidBrush(color);
                    }
                    // Circular charts paint sectors only when shading, as pies ending at the new
                    // angle; polygon charts fill every sector triangle.
                    if (circular)
                    {
                        if (shadows)
                        {
                            pmb.m_gx.FillPie(brBrush, rect, arcAngle - step, step);
                        }
                    }
                    else
                    {
                        pmb.m_gx.FillPolygon(brBrush, pts);
                        pmb.m_gx.DrawLine(borderPen, x, y, x2, y2);
                    }
                    if (shadows)
                    {
                        brBrush.Dispose();
                    }
                    // The first spoke uses the Y axis line pen and later ones the major grid pen,
                    // drawn only when that grid is visible; a spoke line is drawn only where a
                    // label is.
                    if ((i == 0 || bMajor) && drawLabel)
                    {
                        pmb.m_gx.DrawLine((i == 0) ? borderPenY : majorPen, cx, cy, x, y);
                    }
                }
                x = x2;
                y = y2;
                // The shading color changes after each sector: darker through the first half of
                // the circle, lighter after.
                if (shadows)
                {
                    if (i < (cnt + 1) / 2)
                    {
                        color = AxisFormatHelper.ColorFromArgb(insideColor.A, color.R - dr, color.G - dg, color.B - db);
                    }
                    else if (i != cnt)
                    {
                        color = AxisFormatHelper.ColorFromArgb(insideColor.A, color.R + dr, color.G + dg, color.B + db);
                    }
                    else
                    {
                        color = insideColor;
                    }
                }
            }
            borderPen.Dispose();
            borderPenY.Dispose();
            if (majorPen != null)
            {
                majorPen.Dispose();
            }
            brArea.Dispose();
            return cnt;
        }

        /// <summary>
        /// Aligns each label away from the center by its angle: 90 and 270 are centered, angles
        /// between them right-aligned, others left-aligned, and 180 or more anchors vertically at
        /// the far edge. Text comes from the label collection, else degrees for XY data, e.g. index
        /// 2 of 8 spokes gives 2 * 360 / 8 = 90°, else the 1-based point number; the chart's label
        /// event may replace it.
        /// </summary>
        private static void DrawLabel(PaintMarkBase pmb, int numSpokes, ILabelCollection axisLabels, int labelsNum, Font labelsFont, Color textColor, int x, int y, double angle, int index)
        {
            StringAlignment horzAlign = StringAlignment.Near;
            StringAlignment vertAlign;
            if (angle == 270 || angle == 90)
            {
                horzAlign = StringAlignment.Center;
            }
            else if (angle >= 90 && angle <= 270)
            {
                horzAlign = StringAlignment.Far;
            }
            vertAlign = (angle >= 180) ? StringAlignment.Far : StringAlignment.Near;
            String label;
            if (labelsNum != 0)
            {
                label = axisLabels[index];
            }
            else if ((pmb.m_flags & PaintMarkFlags.UseXData) != 0)
            {
                label = String.Format(pmb.m_culture, "{0}°", index * 360 / numSpokes);
            }
            else
            {
                label = String.Format(pmb.m_culture, "{0}", index + 1);
            }
            label = pmb.GetAxisLabelFromEvent(pmb.m_axisX, label);
            DrawText drawText = new DrawText(textColor, horzAlign, vertAlign);
            drawText.DrawString(pmb.m_gx, labelsFont, label, new Point(x, y));
            drawText.Dispose();
        }

        /// <summary>
        /// Draws the value scale as rings at each Y step, labelled and ticked on the first spoke.
        /// Returns false only for an empty range, so Paint never divides by a zero or negative
        /// range; a hidden axis, detection or no usable step still return true so the series get
        /// plotted.
        /// </summary>
        private static bool DrawValueLabels(PaintMarkBase pmb, int cx, int cy, int cw, int ch, double arcDelta, int numSpokes)
        {
            double minValue = pmb.m_minY;
            double maxValue = pmb.m_maxY;
            if (minValue >= maxValue)
            {
                return false;
            }
            Axis axis = pmb.m_axisY;
            AxisStyles axisStyle = axis.Style;
            if ((axisStyle & AxisStyles.Hide) != 0 || pmb.m_bDetecting)
            {
                return true;
            }
            // An unset step is computed by arranging the axis against the vertical radius; a step
            // still not above zero, or NaN, leaves the rings undrawn.
            double step = axis.CurrentStep;
            if (step <= 0)
            {
                axis.ArrangeAxis(pmb.m_scaleInfo, pmb.m_gx, ch, true);
                step = axis.CurrentStep;
            }
            bool bShowText = (axisStyle & AxisStyles.HideText) == 0;
            if (!(step > 0))
            {
                return true;
            }
            ValueFormat labelsFormat = axis.LabelsFormat;
            Font labelsFont = axis.Font;
            bool bMonochrome = pmb.IsStyle(ChartStyles.Monochrome);
            ILabelCollection axisCollection = axis.GetActiveLabels();
            int axisCollectionCount = axisCollection.Count;
            Color textColor = (!bMonochrome) ? axis.TextColor : Color.Black;
            GridLine major = axis.Grids.Major;
            bool bMajor = major.Visible;
            Pen gridPen = pmb.CreatePen(major, ElementColor.Grid);
            DrawText drawText = new DrawText(textColor, StringAlignment.Near, StringAlignment.Near);
            double scaleStep = cw / (maxValue - minValue);
            // The height of the maximum value's label is used to center every ring label
            // vertically on its ring.
            int textHeight = pmb.m_gx.MeasureString(labelsFormat.FormatNumber(pmb.m_maxY), labelsFont).ToSize().Height;
            int prevX = 0;
            int prevY = 0;
            // Rings start one step above the minimum, e.g. 0 to 100 by 20 gives rings at 20, 40,
            // 60, 80 and 100, and with cw 200 the 20 ring has radius 40.
            for (double axisValue = minValue + step; axisValue <= maxValue; axisValue += step)
            {
                double angle = 270;
                int radius = (int)((axisValue - minValue) * scaleStep);
                // numSpokes + 1 positions let the last chord return to the first spoke, so rings
                // are polygons through spoke positions even on a circular chart; without a visible
                // major grid only the first position is visited.
                for (int i = 0; i <= numSpokes; i++)
                {
                    int x, y;
                    GeometryHelper.RotatePointRounded(angle, radius, radius, cx, cy, out x, out y);
                    if (i == 0)
                    {
                        if (bShowText)
                        {
                            String label;
                            if (axisCollectionCount == 0)
                            {
                                label = labelsFormat.FormatNumber(axisValue);
                            }
                            else
                            {
                                // Maps the value to a label index by LabelValue, adding 0.1 so
                                // rounding error cannot drop it one slot, e.g. 40 over a
                                // LabelValue of 20 gives floor(2.1) = 2.
                                int index = (int)GeometryHelper.FloorWithTolerance((axisValue - minValue) / axis.LabelValue + 0.1);
                                label = axisCollection[index];
                            }
                            label = pmb.GetAxisLabelFromEvent(axis, label);
                            // The label sits 4 pixels right of the first spoke, centered
                            // vertically on the ring by half the text height.
                            drawText.DrawString(pmb.m_gx, labelsFont, label, new Point(x + 4, y - textHeight / 2));
                        }
                        pmb.m_gx.DrawLine(gridPen, x - 2, y, x + 2, y);
                    }
                    else if (bMajor)
                    {
                        pmb.m_gx.DrawLine(gridPen, prevX, prevY, x, y);
                    }
                    else
                    {
                        break;
                    }
                    angle += arcDelta;
                    prevX = x;
                    prevY = y;
                }
            }
            drawText.Dispose();
            gridPen.Dispose();
            return true;
        }

        /// <summary>
        /// Draws the segment from (x1, y1) to (x2, y2) and the marker at (x1, y1); with markerOnly
        /// only the marker and label are drawn. While detecting it returns false on a hit,
        /// reporting series and prevPoint.
        /// </summary>
        private bool ConnectDots(PaintMarkBase pmb, int x1, int y1, int x2, int y2, int series, int point, int prevPoint, bool markerOnly, int cx, int cy, ref int detectedSeries, ref int detectedPoint)
        {
            bool bFound = false;
            bool detecting = pmb.m_bDetecting;
            if (!markerOnly)
            {
                // The triangle between the segment and the center is filled, so successive
                // segments build up the filled shape.
                if (FillArea)
                {
                    Point[] pts = new Point[3];
                    pts[0].X = x1; pts[0].Y = y1;
                    pts[1].X = x2; pts[1].Y = y2;
                    pts[2].X = cx; pts[2].Y = cy;
                    pmb.m_gx.FillPolygon(pmb.m_brushFill, pts);
                }
                if (ShowLines)
                {
                    pmb.m_gx.DrawLine(pmb.m_penBorder, x1, y1, x2, y2);
                }
                // A line hit sets InBetween, marking a hit between points; the marker test below
                // may still replace it.
                if (detecting && pmb.DetectCheck())
                {
                    detectedSeries = series;
                    detectedPoint = prevPoint;
                    pmb.m_flags |= PaintMarkFlags.InBetween;
                    bFound = true;
                    pmb.ResetDetect();
                }
            }
            int index = point;
            int markerStep;
            // A positive marker step marks points 0, 3, 6 for step 3, and 0 counts as 1; a
            // negative step shifts the pattern, e.g. -3 adds 2 to the index so points 1, 4, 7 are
            // marked.
            if (pmb.m_attributesThis.markerStep >= 0)
            {
                markerStep = Math.Max(pmb.m_attributesThis.markerStep, (short)1);
            }
            else
            {
                markerStep = -pmb.m_attributesThis.markerStep;
                index += markerStep - 1;
            }
            if (pmb.m_attributesThis.markerShape != MarkerShape.None && index % markerStep == 0)
            {
                // When highlighting, prevPoint is selected and pens and brushes are rebuilt before
                // its marker is drawn.
                if ((pmb.m_flags & (PaintMarkFlags.HighlightPoint | PaintMarkFlags.HighlightMarker)) != 0 && pmb.SelectPoint(pmb.m_currentSeries, prevPoint, false))
                {
                    pmb.CreateGDIObjects(true);
                }
                pmb.DrawMarker(x1, y1, 0);
                // A marker hit clears InBetween, so the report names the point itself rather than
                // the line.
                if (detecting && pmb.DetectCheck())
                {
                    pmb.m_flags &= ~PaintMarkFlags.InBetween;
                    detectedSeries = series;
                    detectedPoint = prevPoint;
                    return false;
                }
            }
            // While detecting, no point labels are painted; the result is false only if the line
            // was hit.
            if (detecting)
            {
                return !bFound;
            }
            pmb.m_gx.CurrentObject = null;
            // The second argument is false only for the closing call, which passes the same index
            // as point and prevPoint.
            if (pmb.m_attributesThis.pointLabels.visible && prevPoint != -1)
            {
                pmb.PaintCurrentPointLabel(new Point(x1, y1), prevPoint != point);
            }
            return true;
        }

        void IRequiresAmbient.SetAmbient(IAmbient ambient)
        {
            _ambient = ambient;
        }

        /// <summary>
        /// Sets or clears one flag and repaints; every option setter goes through here.
        /// </summary>
        private void SetOption(RadarOptions option, bool value)
        {
            if (value)
            {
                _config |= option;
            }
            else
            {
                _config &= ~option;
            }
            Repaint();
        }

        private void Repaint()
        {
            if (this._ambient != null)
            {
                this._ambient.Repaint(RepaintFlags.ChartAll);
            }
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>gallery name</returns>
        public override string ToString()
        {
            return "Radar / Polar";
        }

        /// <summary>
        /// Each option property tests or changes one bit of _config through SetOption, so setting
        /// any of them repaints the whole chart.
        /// </summary>
        [SfxDescription("Radar.ShowLines")]
        [NotifyParentProperty(true)]
        [DefaultValue(true)]
        public bool ShowLines
        {
            get { return (_config & RadarOptions.a) != 0; }
            set { this.SetOption(RadarOptions.a, value); }
        }

        [SfxDescription("Radar.FillArea")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool FillArea
        {
            // FillArea makes ConnectDots fill the triangle from each segment to the center.
            get { return (_config & RadarOptions.b) != 0; }
            set { SetOption(RadarOptions.b, value); }
        }

        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool Circular
        {
            // Circular draws a round plot area and pie-shaped shading instead of polygon sectors,
            // while the value rings stay polygons.
            get { return (_config & RadarOptions.c) != 0; }
            set { SetOption(RadarOptions.c, value); }
        }

        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool Closed
        {
            // Closed adds the segment from the last point back to the first and redraws the first
            // marker over it.
            get { return (_config & RadarOptions.d) != 0; }
            set { SetOption(RadarOptions.d, value); }
        }

        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool Shadows
        {
            // Shadows only takes effect with a non-transparent inside color outside the monochrome
            // style.
            get { return (_config & RadarOptions.e) != 0; }
            set { SetOption(RadarOptions.e, value); }
        }

        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool Clockwise
        {
            // Clockwise sets the sign of the angle step and mirrors XY angles.
            get { return (_config & RadarOptions.f) != 0; }
            set { SetOption(RadarOptions.f, value); }
        }
    }
}
