/*
 * Loads a border definition by reading entries from an IResourceSource in one fixed sequence, so
 * the order of reads in Load is the layout of the text. The flags read first decide which optional
 * entries follow: the border type, the border color and the gradient block. Static helpers turn
 * consecutive entries into rectangles, colors and segment arrays. Derived classes read further
 * entries through LoadExtra and supply a painter through CreatePainter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Adornments {
    internal abstract class ImageBorderHost : IDisposable {
        internal Rectangle ExternalInsets, OuterMargins, InnerMargins, HorizontalMargins;
        internal Rectangle BorderBounds, TileOffsets, ExternalOffsets;
        internal int ExternalWidth;
        internal int ExternalHeight;
        internal string Caption, Title;
        internal PainterFlags Flags;
        internal AdornmentElementDrawer[] Elements;
        internal BorderSegment[] InnerCells;
        internal Rectangle ContentMargins, VerticalMargins;
        internal SimpleBorderType BorderType;
        internal BorderSegment[] GradientCells;
        internal LinearGradientMode GradientMode;
        internal Internal.ElementColor GradientEnd;
        internal Color SolidColor;
        internal Internal.ElementColor BaseColor = Internal.ElementColor.Color;

        public abstract void Dispose();
        public abstract BorderPainterBase CreatePainter();

        /// <summary>
        /// Uses four successive source.ReadShort() results as x, y, width and height, so every rectangle
        /// takes exactly four entries.
        /// </summary>
        internal static Rectangle ReadRectangle(IResourceSource source) {
            int x = source.ReadShort();
            int y = source.ReadShort();
            int cx = source.ReadShort();
            int cy = source.ReadShort();
            return new Rectangle(x, y, cx, cy);
        }

        /// <summary>
        /// Null or empty text gives Color.Transparent, and any part count other than three or four
        /// gives Color.Empty. With four parts the first one is alpha, so "128,255,0,0" yields alpha
        /// 128, red 255, green 0 and blue 0. int.Parse throws on a part that is not a number, and
        /// Color.FromArgb throws on a value outside 0 to 255.
        /// </summary>
        internal static Color ParseColor(string text) {
            if (text == null || text.Length == 0) {
                return Color.Transparent;
            }
            string[] parts = text.Split(',');
            int index;
            int alpha;
            if (parts.Length == 3) {
                index = 0;
                alpha = 255;
            } else if (parts.Length == 4) {
                index = 1;
                alpha = int.Parse(parts[0]);
            } else {
                return Color.Empty;
            }
            int red = int.Parse(parts[index++]);
            int green = int.Parse(parts[index++]);
            int blue = int.Parse(parts[index++]);
            return Color.FromArgb(alpha, red, green, blue);
        }

        internal static Color ReadColor(IResourceSource source) {
            return ParseColor(source.ReadText());
        }

        /// <summary>
        /// A count of zero returns null rather than an empty array, so code that uses InnerCells or
        /// GradientCells must test for null. A negative count makes the array allocation throw
        /// OverflowException. Each segment takes five entries, and the first of them is cast to
        /// BorderSegmentFlags.
        /// </summary>
        internal static BorderSegment[] ReadSegments(IResourceSource source) {
            int length = source.ReadShort();
            if (length == 0) {
                return null;
            }
            BorderSegment[] segments = new BorderSegment[length];
            for (int x = 0; x < length; x++) {
                segments[x].Mode = (BorderSegmentFlags)source.ReadShort();
                segments[x].Left = source.ReadShort();
                segments[x].Top = source.ReadShort();
                segments[x].Right = source.ReadShort();
                segments[x].Bottom = source.ReadShort();
            }
            return segments;
        }

        /// <summary>
        /// Matches names without regard to case and accepts comma-separated names that combine flag
        /// values; text that matches no name makes Enum.Parse throw ArgumentException.
        /// </summary>
        private static Enum ReadEnum(IResourceSource source, Type enumType) {
            string value = source.ReadText();
            return (Enum)Enum.Parse(enumType, value, true);
        }

        protected void Load(IResourceSource source, string name, string fileName) {
            if (source == null) {
                return;
            }
            if (fileName == null) {
                fileName = source.BuildFileName(null, name, ".txt", PageNameOptions.c);
            }
            // When this check is false nothing is read and every field keeps its current value.
            if (!source.LoadResource(fileName)) {
                return;
            }
            Flags = (PainterFlags)ReadEnum(source, typeof(PainterFlags));
            if ((Flags & PainterFlags.InternalRectObj) != 0) {
                BorderType = (SimpleBorderType)ReadEnum(source, typeof(SimpleBorderType));
            }
            // Text without a comma is parsed as an ElementColor name and sets BaseColor, while
            // text with a comma is parsed as a numeric color and sets SolidColor, so each load
            // changes only one of the two.
            if ((Flags & PainterFlags.BorderColor) != 0) {
                string s = source.ReadText();
                if (s.IndexOf(',') == -1) {
                    BaseColor = (Internal.ElementColor)Enum.Parse(typeof(Internal.ElementColor), s, true);
                } else {
                    SolidColor = ParseColor(s);
                }
            }
            // From here on the entries are read unconditionally in this exact order, so adding,
            // removing or reordering a read shifts every later value.
            Title = source.ReadText();
            Caption = source.ReadText();
            OuterMargins = ReadRectangle(source);
            InnerMargins = ReadRectangle(source);
            BorderBounds = ReadRectangle(source);
            ExternalInsets = ReadRectangle(source);
            ExternalOffsets = ReadRectangle(source);
            ExternalWidth = source.ReadShort();
            TileOffsets = ReadRectangle(source);
            ExternalHeight = source.ReadShort();
            ContentMargins = ReadRectangle(source);
            VerticalMargins = ReadRectangle(source);
            InnerCells = ReadSegments(source);
            HorizontalMargins = ReadRectangle(source);
            // Each drawer's constructor reads its own entries from the same source, so the
            // gradient entries come after all item data. A count of zero leaves Elements as it was.
            int length = source.ReadShort();
            if (length != 0) {
                Elements = new AdornmentElementDrawer[length];
                for (int index = 0; index < length; index++) {
                    Elements[index] = new AdornmentElementDrawer(source);
                }
            }
            if ((Flags & PainterFlags.GradientList) != 0) {
                GradientMode = (LinearGradientMode)ReadEnum(source, typeof(LinearGradientMode));
                GradientEnd = (Internal.ElementColor)ReadEnum(source, typeof(Internal.ElementColor));
                GradientCells = ReadSegments(source);
            }
            // Derived classes read their own entries here, after the gradient block and before the
            // closing source.Close() call.
            LoadExtra(source);
            source.Close();
        }

        protected virtual void LoadExtra(IResourceSource source) { }

        /// <summary>
        /// Reads only the flag entry, and when InternalRectObj is set it discards the border type
        /// entry that follows. The name is always set to null, and the flags are zero when
        /// source.LoadResource(fileName) returns false.
        /// </summary>
        public static PainterFlags ReadFlags(IResourceSource source, string fileName, out string name) {
            PainterFlags flags = 0;
            name = null;
            if (source.LoadResource(fileName)) {
                flags = (PainterFlags)ReadEnum(source, typeof(PainterFlags));
                if ((flags & PainterFlags.InternalRectObj) != 0) {
                    source.ReadText();
                }
                source.Close();
            }
            return flags;
        }
    }
}
