/*
 * Draws one- or two-pixel 3D edges around a rectangle and moves the rectangle inward past them.
 * DrawEdge derives four shades from one base color and then runs the outer and inner edge
 * painters, drawing the inner edge first when Swap is set. Each painter chooses a top-left color
 * and a bottom-right color, has FillEdgeSides paint single-pixel lines when a graphics object is
 * given, and calls CalcEdge to shrink the rectangle by one ring. The interior that remains can be
 * filled, and it is copied back to the caller only with Adjust.
 */
using System.Drawing;

namespace DravoTec.WinForms.Internal {
    public struct SimpleBorderCore {
        // This function creates space on your Graphics object for you to start
        // drawing, the rectangle returned represents the interior of all the borders
        public static void CalcEdge(ref Rectangle r, BorderCoreType wEdge, BorderCoreFlag wFlags, bool bFlat) {
            int width = 0;
            if ((wEdge & BorderCoreType.Outer) != 0) {
                width++;
            }
            if ((wEdge & BorderCoreType.Inner) != 0) {
                width++;
            }
            if ((wFlags & BorderCoreFlag.Rect) == BorderCoreFlag.Rect) {
                r.Inflate(-width, -width);
                return;
            }
            if ((wFlags & BorderCoreFlag.Left) != 0) {
                r.X += width;
                r.Width -= width;
            }
            if ((wFlags & BorderCoreFlag.Top) != 0) {
                r.Y += width;
                r.Height -= width;
            }
            if ((wEdge & BorderCoreType.Flat) != 0) {
                return;
            }
            if ((wFlags & BorderCoreFlag.Right) != 0) {
                if (bFlat) {
                    r.X += width;
                }
                r.Width -= width;
            }
            if ((wFlags & BorderCoreFlag.Bottom) != 0) {
                if (bFlat) {
                    r.Y += width;
                }
                r.Height -= width;
            }
        }

        /// <summary>
        /// A raised edge uses highlight over darkShadow and a sunken edge uses shadow over
        /// highlight. Any other edge uses one color on every side: shadow for DarkOuter, highlight
        /// for LightOuter, and the base color otherwise. The rectangle shrinks by one ring even
        /// when gx is null, which lets callers measure without drawing.
        /// </summary>
        internal static void DrawOuterEdge(IGraphicsEx gx, ref Rectangle r, BorderCoreType edge, BorderCoreFlag flags, Color color, Color shadow, Color darkShadow, Color highlight, Color light) {
            Color topLeft;
            Color bottomRight;
            if ((edge & BorderCoreType.RaisedOuter) == BorderCoreType.RaisedOuter) {
                topLeft = highlight;
                bottomRight = darkShadow;
            } else if ((edge & BorderCoreType.SunkenOuter) == BorderCoreType.SunkenOuter) {
                topLeft = shadow;
                bottomRight = highlight;
            } else {
                if ((edge & BorderCoreType.DarkOuter) == BorderCoreType.DarkOuter) {
                    topLeft = shadow;
                } else if ((edge & BorderCoreType.LightOuter) == BorderCoreType.LightOuter) {
                    topLeft = highlight;
                } else {
                    topLeft = color;
                }
                bottomRight = topLeft;
            }
            if (gx != null) {
                FillEdgeSides(gx, r, topLeft, bottomRight, flags, edge);
            }
            CalcEdge(ref r, BorderCoreType.Outer, flags, false);
        }

        internal static void DrawInnerEdge(IGraphicsEx gx, ref Rectangle r, BorderCoreType edge, BorderCoreFlag flags, Color color, Color shadow, Color darkShadow, Color highlight, Color light) {
            Color topLeft;
            Color bottomRight;
            if ((edge & BorderCoreType.RaisedInner) == BorderCoreType.RaisedInner) {
                // When the outer ring is also raised, the inner top-left takes the dimmer light
                // shade, so the two rings step down from highlight. A raised inner ring on its own
                // uses highlight.
                topLeft = (edge & BorderCoreType.RaisedOuter) == BorderCoreType.RaisedOuter ? light : highlight;
                bottomRight = shadow;
            } else {
                // An inner edge that is not raised is drawn sunken: darkShadow at the top-left,
                // and at the bottom-right light when the outer ring is sunken as well, otherwise
                // highlight.
                topLeft = darkShadow;
                bottomRight = (edge & BorderCoreType.SunkenOuter) == BorderCoreType.SunkenOuter ? light : highlight;
            }
            if (gx != null) {
                FillEdgeSides(gx, r, topLeft, bottomRight, flags, edge);
            }
            CalcEdge(ref r, BorderCoreType.Inner, flags, false);
        }

        public static void DrawEdge(IGraphicsEx gx, ref Rectangle rSrc, BorderCoreType wEdge, BorderCoreFlag wFlags, Color clr, bool bForceSystem) {
            Color shadow, darkShadow, highlight, light;
            GetShades(clr, out shadow, out darkShadow, out highlight, out light);
            // The painters work on a copy, so rSrc changes only under Adjust.
            Rectangle rect = rSrc;
            bool hasOuter = (wEdge & BorderCoreType.Outer) != 0;
            bool hasInner = (wEdge & BorderCoreType.Inner) != 0;
            // With both rings present, the rectangle loses one pixel at each end along the line's
            // length while the inner ring is drawn (top and bottom for Left, left and right
            // otherwise). It is widened back before the outer ring is drawn.
            if ((wFlags & BorderCoreFlag.Swap) != 0) {
                if (hasInner) {
                    if (hasOuter) {
                        if ((wFlags & BorderCoreFlag.Left) != 0) {
                            rect.Inflate(0, -1);
                        } else {
                            rect.Inflate(-1, 0);
                        }
                    }
                    DrawInnerEdge(gx, ref rect, wEdge, wFlags, clr, shadow, darkShadow, highlight, light);
                    if (hasOuter) {
                        if ((wFlags & BorderCoreFlag.Left) != 0) {
                            rect.Inflate(0, 1);
                        } else {
                            rect.Inflate(1, 0);
                        }
                    }
                }
                if (hasOuter) {
                    DrawOuterEdge(gx, ref rect, wEdge, wFlags, clr, shadow, darkShadow, highlight, light);
                }
            } else {
                if (hasOuter) {
                    DrawOuterEdge(gx, ref rect, wEdge, wFlags, clr, shadow, darkShadow, highlight, light);
                }
                if (hasInner) {
                    DrawInnerEdge(gx, ref rect, wEdge, wFlags, clr, shadow, darkShadow, highlight, light);
                }
            }
            if ((wFlags & BorderCoreFlag.Middle) != 0) {
                Brush brush = new SolidBrush(clr);
                gx.FillRectangle(brush, rect);
                brush.Dispose();
            }
            if ((wFlags & BorderCoreFlag.Adjust) != 0) {
                rSrc = rect;
            }
        }

        internal static void FillEdgeSides(IGraphicsEx gx, Rectangle rect, Color topLeftColor, Color bottomRightColor, BorderCoreFlag flags, BorderCoreType edge) {
            Brush topLeftBrush = new SolidBrush(topLeftColor);
            Brush bottomRightBrush = new SolidBrush(bottomRightColor);
            int left = rect.X;
            int top = rect.Y;
            // Right and bottom are the last pixels inside the rectangle. Side lines are Height-1
            // tall and the top line is Width-1 wide, while the bottom line spans the full Width.
            // For (0,0,5,4) the left line covers y 0 to 2, the top covers x 0 to 3, the right is x
            // 4 over y 0 to 2, and the bottom is y 3 over x 0 to 4. Both bottom corners and the
            // top-right pixel therefore take the bottom-right color.
            int right = rect.Right - 1;
            int bottom = rect.Bottom - 1;
            int cx = rect.Width - 1;
            int cy = rect.Height - 1;
            int nTemp;
            if ((flags & BorderCoreFlag.Rect) == BorderCoreFlag.Rect) {
                gx.FillRectangle(topLeftBrush, left, top, 1, cy);
                gx.FillRectangle(topLeftBrush, left, top, cx, 1);
                gx.FillRectangle(bottomRightBrush, right, top, 1, cy);
                gx.FillRectangle(bottomRightBrush, left, bottom, cx + 1, 1);
            } else {
                if ((flags & BorderCoreFlag.Left) != 0) {
                    // Swap exchanges left and right, so the top-left color lands on the right
                    // side. The swapped values also apply to every line drawn after this one.
                    if ((flags & BorderCoreFlag.Swap) != 0) {
                        nTemp = left;
                        left = right;
                        right = nTemp;
                    }
                    gx.FillRectangle(topLeftBrush, left, top, 1, cy);
                }
                if ((flags & BorderCoreFlag.Top) != 0) {
                    if ((flags & BorderCoreFlag.Swap) != 0) {
                        nTemp = top;
                        top = bottom;
                        bottom = nTemp;
                    }
                    gx.FillRectangle(topLeftBrush, left, top, cx, 1);
                }
                // Flat edges paint only the left and top lines.
                if ((edge & BorderCoreType.Flat) == 0) {
                    if ((flags & BorderCoreFlag.Right) != 0) {
                        gx.FillRectangle(bottomRightBrush, right, top, 1, cy);
                    }
                    if ((flags & BorderCoreFlag.Bottom) != 0) {
                        gx.FillRectangle(bottomRightBrush, left, bottom, cx + 1, 1);
                    }
                }
            }
            topLeftBrush.Dispose();
            bottomRightBrush.Dispose();
        }

        /// <summary>
        /// Adding one before scaling lets a full 255 reach 192 for shadow and 128 for darkShadow. A
        /// base of (200,100,0) gives a shadow of (150,75,0) and a darkShadow of (100,50,0), and
        /// both shades are opaque.
        /// </summary>
        private static void GetDarkShades(Color color, out Color shadow, out Color darkShadow) {
            int r = color.R + 1;
            int g = color.G + 1;
            int b = color.B + 1;
            shadow = Color.FromArgb(r * 3 / 4, g * 3 / 4, b * 3 / 4);
            darkShadow = Color.FromArgb(r / 2, g / 2, b / 2);
        }

        /// <summary>
        /// Highlight adds a third of each channel and light adds a seventh, capped at 255. Red 200
        /// gives 255 and 228, and green 100 gives 133 and 114. A zero channel stays zero, so black
        /// yields black highlights.
        /// </summary>
        private static void GetLightShades(Color color, out Color highlight, out Color light) {
            int r = color.R;
            int g = color.G;
            int b = color.B;
            highlight = Color.FromArgb(System.Math.Min(255, r + r / 3), System.Math.Min(255, g + g / 3), System.Math.Min(255, b + b / 3));
            light = Color.FromArgb(System.Math.Min(255, r + r / 7), System.Math.Min(255, g + g / 7), System.Math.Min(255, b + b / 7));
        }

        private static void GetShades(Color color, out Color shadow, out Color darkShadow, out Color highlight, out Color light) {
            GetDarkShades(color, out shadow, out darkShadow);
            GetLightShades(color, out highlight, out light);
        }
    }
}
