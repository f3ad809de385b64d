using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	// Shared static helpers of the chart: geometry, colours and pens, dates, the persistence flag
	// helper and the fill helpers of the dialogs. The short names a and c are second names of
	// named helpers.
	public static class AxisFormatHelper
	{
		public enum FillStyle
		{
			Center
		}

		#region Geometry
		public static void Swap<T>(ref T x, ref T y)
		{
			T t = x;
			x = y;
			y = t;
		}

		public static void CopyRectangle(out Rectangle target, ref Rectangle source)
		{
			target = source;
		}

		// Widens size to hold extent in both directions.
		public static void GrowToFit(Size extent, ref Size size)
		{
			size.Width = Math.Max(size.Width, extent.Width);
			size.Height = Math.Max(size.Height, extent.Height);
		}

		public static void Transpose(ref Rectangle r)
		{
			r = new Rectangle(r.Y, r.X, r.Height, r.Width);
		}

		public static void Transpose(ref Size s)
		{
			s = new Size(s.Height, s.Width);
		}

		// Keeps pixel coordinates within the range GDI draws safely.
		public static int ClampCoordinate(int value)
		{
			return Math.Max(short.MinValue, Math.Min(short.MaxValue, value));
		}

		public static int MulDiv(int value, int numerator, int denominator)
		{
			if (denominator == 0)
			{
				return 0;
			}
			return (int)Math.Round((long)value * numerator / (double)denominator, MidpointRounding.AwayFromZero);
		}

		public static double ClampValue(double value, double min, double max)
		{
			return Math.Max(min, Math.Min(max, value));
		}

		// Logarithm of value in the given base.
		public static double Log(double value, double logBase)
		{
			return Math.Log(value, logBase);
		}

		// A depth of at least one pixel, within the drawable range.
		public static int LimitDepth(int depth)
		{
			return Math.Max(1, ClampCoordinate(depth));
		}

		// Where series index of count sits within its depth slot when the series form one
		// connected surface: spread so the last one reaches the back.
		public static int GetClusterOffset(int separation, int index, int count)
		{
			return MulDiv(separation, index, count);
		}

		public static bool IsVertical(DockArea area)
		{
			return area == DockArea.Left || area == DockArea.Right;
		}

		public static bool IsVerticalDock(DockArea area)
		{
			return IsVertical(area);
		}

		public static bool IsHorizontalDock(DockArea area)
		{
			return area == DockArea.Top || area == DockArea.Bottom;
		}

		// Adds size to the side(s) whose margin bit (1 << DockArea) is set in what; rect holds the
		// space needed at the left, top, right and bottom in X, Y, Width and Height.
		public static void InflateShrink(ref Rectangle rect, RepaintFlags what, int size)
		{
			InflateShrink(ref rect, what, new Size(size, size));
		}

		// The same with the width added at the left or right, the height at the top or bottom.
		public static void InflateShrink(ref Rectangle rect, RepaintFlags what, Size size)
		{
			if (((int)what & (1 << (int)DockArea.Left)) != 0)
			{
				rect.X += size.Width;
			}
			if (((int)what & (1 << (int)DockArea.Top)) != 0)
			{
				rect.Y += size.Height;
			}
			if (((int)what & (1 << (int)DockArea.Right)) != 0)
			{
				rect.Width += size.Width;
			}
			if (((int)what & (1 << (int)DockArea.Bottom)) != 0)
			{
				rect.Height += size.Height;
			}
		}

		// Places size inside bounds by the two alignments. Vertical (rotated) text runs upwards,
		// so its near end is at the bottom; keepFar anchors an oversized box at the far edge.
		public static Rectangle AlignRectangle(ref Rectangle bounds, ref Size size, StringAlignment alignment, StringAlignment lineAlignment, bool vertical, bool keepFar)
		{
			if (vertical)
			{
				lineAlignment = (StringAlignment)(2 - (int)lineAlignment);
			}
			int x = Align(bounds.X, bounds.Width, size.Width, alignment, keepFar);
			int y = Align(bounds.Y, bounds.Height, size.Height, lineAlignment, false);
			return new Rectangle(x, y, size.Width, size.Height);
		}

		private static int Align(int start, int available, int length, StringAlignment alignment, bool keepFar)
		{
			if (length > available)
			{
				return keepFar ? start + available - length : start;
			}
			switch (alignment)
			{
				case StringAlignment.Center: return start + (available - length) / 2;
				case StringAlignment.Far: return start + available - length;
				default: return start;
			}
		}

		// Centre and radii of the ellipse in r; square makes it a circle centred in r.
		public static void GetEllipse(ref Rectangle r, out int cx, out int cy, out int rx, out int ry, bool square)
		{
			if (square)
			{
				int side = Math.Min(r.Width, r.Height);
				r = new Rectangle(r.X + (r.Width - side) / 2, r.Y + (r.Height - side) / 2, side, side);
			}
			rx = r.Width / 2;
			ry = r.Height / 2;
			cx = r.X + rx;
			cy = r.Y + ry;
		}

		// Margin rectangles around the plot area, indexed Left, Top, Right, Bottom; the top one
		// starts below the message strip of the given height.
		public static Rectangle[] GetMarginRectangles(ref RECT control, ref RECT chart, int messageHeight)
		{
			int top = control.top + messageHeight;
			return new Rectangle[] {
				Rectangle.FromLTRB(control.left, chart.top, chart.left, chart.bottom),
				Rectangle.FromLTRB(chart.left, top, chart.right, chart.top),
				Rectangle.FromLTRB(chart.right, chart.top, control.right, chart.bottom),
				Rectangle.FromLTRB(chart.left, chart.bottom, chart.right, control.bottom)
			};
		}

		// The rectangle left for the face of a 3-D looking button; a disabled one is not pressed.
		public static Rectangle FreezeRectangle(Graphics g, Rectangle r, bool enabled)
		{
			ControlPaint.DrawBorder3D(g, r, enabled ? Border3DStyle.Sunken : Border3DStyle.Flat);
			r.Inflate(-2, -2);
			return r;
		}
		#endregion

		#region Colours and pens
		public static Color ColorFromArgb(int alpha, int red, int green, int blue)
		{
			return Color.FromArgb(Clamp(alpha), Clamp(red), Clamp(green), Clamp(blue));
		}

		private static int Clamp(int c)
		{
			return Math.Max(0, Math.Min(255, c));
		}

		public static Color ApplyAlpha(int alpha, Color color)
		{
			return Color.FromArgb(Clamp(alpha), color);
		}

		public static Color GetModifiedColorWithAlpha(byte alpha, Color color)
		{
			return ApplyAlpha(alpha, color);
		}

		// The colour a border effect gives to an edge drawn over color.
		public static Color EffectColor(BorderEffect effect, Color color)
		{
			switch (effect)
			{
				case BorderEffect.Raised:
					return Color.FromArgb(color.A, ControlPaint.LightLight(color));
				case BorderEffect.Dark:
					return Color.FromArgb(color.A, ControlPaint.Dark(color));
				case BorderEffect.Opposite:
					return GetContrastColor(effect, color);
				default:
					return color;
			}
		}

		public static Color GetEffectColor(BorderEffect effect, Color color)
		{
			return EffectColor(effect, color);
		}

		public static Color GetAppropriateColor(BorderEffect effect, Color color)
		{
			return EffectColor(effect, color);
		}

		// A colour that stands out against color: darker for light colours, lighter for dark ones.
		public static Color GetContrastColor(BorderEffect effect, Color color)
		{
			Color c = color.GetBrightness() > 0.5f ? ControlPaint.Dark(color, 0.25f) : ControlPaint.Light(color, 0.5f);
			return Color.FromArgb(color.A, c);
		}

		// A back colour as a control can show it (translucent when it is) and a tone that stands
		// out against it.
		public static void GetBackColors(Color color, out Color back, out Color contrast)
		{
			back = color;
			contrast = GetContrastColor(BorderEffect.Opposite, color);
		}

		public static Pen CreatePen(Brush brush)
		{
			return new Pen(brush);
		}

		public static Pen CreatePen(Color color, float width)
		{
			return new Pen(color, width);
		}

		public static Pen CreateSolidPen(Color color, float width)
		{
			Pen pen = new Pen(color, width);
			pen.DashStyle = DashStyle.Solid;
			return pen;
		}

		public static bool IsSolidPen(this Pen pen)
		{
			return pen.DashStyle == DashStyle.Solid;
		}

		// Hit detection draws with a copy of the detection border pen, which callers may dispose.
		public static Pen GetDetectionPen(Pen pen)
		{
			return (Pen)pen.Clone();
		}

		// True when system colours are in high-contrast mode.
		public static bool IsHighContrast()
		{
			return SystemInformation.HighContrast;
		}

		public static void PrintBack(ref PaintInfo pi, ref Rectangle r, IAdornment adornment, Color back)
		{
			pi.adornmentInfo.clrBack = back;
			if (adornment != null)
			{
				pi.adornment = adornment;
				adornment.Draw(AdornmentItem.No, pi.gx, ref r, ref pi.adornmentInfo, ref pi);
			}
			else if (back.A != 0)
			{
				using (Brush brush = new SolidBrush(back))
				{
					pi.gx.FillRectangle(brush, r);
				}
			}
		}

		public static void FillBackground(IGraphicsEx gx, ref Rectangle r, IAdornment adornment, Color back)
		{
			PaintInfo pi = new PaintInfo();
			pi.gx = gx;
			PrintBack(ref pi, ref r, adornment, back);
		}

		// Draws image over back colour in r, with the given opacity (0..1).
		public static void DrawImage(IGraphicsEx gx, ref Rectangle r, Image image, FillStyle style, Color back, float alpha)
		{
			Rectangle dest = new Rectangle(r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			using (ImageAttributes attributes = new ImageAttributes())
			{
				ColorMatrix matrix = new ColorMatrix();
				matrix.Matrix33 = alpha;
				attributes.SetColorMatrix(matrix);
				gx.Graphics.DrawImage(image, dest, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		// Paints a palette sample for a list: its series colours as swatches beside its name.
		public static void DrawPaletteSample(Graphics g, Rectangle bounds, string paletteName, bool selected)
		{
			g.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
			Color[] colors = new Palette(paletteName).Colors;
			int swatch = Math.Max(bounds.Height - 4, 1);
			int x = bounds.X + 2;
			for (int i = 0; colors != null && i < colors.Length && i < 8; i++, x += swatch + 1)
			{
				using (Brush brush = new SolidBrush(colors[i]))
				{
					g.FillRectangle(brush, x, bounds.Y + 2, swatch, swatch);
				}
				g.DrawRectangle(SystemPens.ControlDark, x, bounds.Y + 2, swatch, swatch);
			}
			Rectangle text = Rectangle.FromLTRB(x + 2, bounds.Y, bounds.Right, bounds.Bottom);
			TextRenderer.DrawText(g, paletteName, SystemFonts.MenuFont, text, selected ? SystemColors.HighlightText : SystemColors.WindowText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		}
		#endregion

		#region Dates
		public static double FromDateTime(DateTime date)
		{
			return date.ToOADate();
		}

		public static double ToNumber(DateTime date)
		{
			return FromDateTime(date);
		}

		public static DateTime ToDateTime(double value)
		{
			return DateTime.FromOADate(value);
		}

		public static DateTime a(double value)
		{
			return ToDateTime(value);
		}

		public static bool TryParseDate(string text, string format, CultureInfo culture, out DateTime result)
		{
			if (!string.IsNullOrEmpty(format) && DateTime.TryParseExact(text, format, culture, DateTimeStyles.AllowWhiteSpaces, out result))
			{
				return true;
			}
			return DateTime.TryParse(text, culture, DateTimeStyles.AllowWhiteSpaces, out result);
		}
		#endregion

		#region Persistence
		// One flag of bits as a boolean value: set means true when positive, false otherwise.
		public static uint SerializeFlag(IPersistBase persist, string name, uint bits, uint mask, bool defaultValue, bool positive)
		{
			bool value = ((bits & mask) != 0) == positive;
			persist.Serialize(name, ref value, defaultValue);
			return value == positive ? bits | mask : bits & ~mask;
		}

		public static uint Persist(IPersistBase persist, string name, uint bits, uint mask, bool defaultValue, bool positive)
		{
			return SerializeFlag(persist, name, bits, mask, defaultValue, positive);
		}

		// Boolean as written by ToString ("True"/"False"), also 1/0.
		public static void ParseBoolean(string text, out bool value)
		{
			text = text.Trim();
			value = string.Compare(text, bool.TrueString, true, CultureInfo.InvariantCulture) == 0 || text == "1";
		}

		// Point as written by Point.ToString: "{X=1,Y=2}".
		public static Point ParsePoint(string text)
		{
			string[] parts = text.Trim('{', '}', ' ').Split(',');
			Point p = Point.Empty;
			foreach (string part in parts)
			{
				string[] pair = part.Split('=');
				int v = int.Parse(pair[pair.Length - 1].Trim(), CultureInfo.InvariantCulture);
				if (pair[0].Trim().ToUpperInvariant() == "Y")
				{
					p.Y = v;
				}
				else
				{
					p.X = v;
				}
			}
			return p;
		}

		// Colour as written: a colour name, or "#" and the ARGB hex of an unnamed one.
		public static Color ParseColor(string text)
		{
			text = text.Trim();
			if (text.StartsWith("#"))
			{
				return Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
			}
			return Color.FromName(text);
		}

		public static bool c(string text)
		{
			return string.IsNullOrEmpty(text);
		}

		public static bool IsNullOrEmpty(string text)
		{
			return string.IsNullOrEmpty(text);
		}

		public static void DisposeObject(object obj)
		{
			IDisposable disposable = obj as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		public static void DisposeImage(object image)
		{
			DisposeObject(image as Image);
		}

		// Disposes a field and clears it; shared objects (such as system fonts) are only dropped.
		public static void DisposeObject<T>(ref T obj, bool dispose) where T : class
		{
			if (dispose)
			{
				DisposeObject(obj);
			}
			obj = null;
		}

		public static object GetResourceObject(ResourceSet resources, string name, bool ignoreCase)
		{
			return resources.GetObject(name, ignoreCase);
		}

		public static Version GetChartVersion()
		{
			return typeof(AxisFormatHelper).Assembly.GetName().Version;
		}

		// Label text as a GetInfo text code gives it; a title keeps to one line.
		public static string GetInfoText(CultureInfo culture, string text, GetInfoStringFlag flags)
		{
			if ((flags & GetInfoStringFlag.Title) != 0)
			{
				return text.Replace("\r", string.Empty).Replace('\n', ' ');
			}
			return text;
		}
		#endregion

		#region User interface
		public static void FillEnumItems(ComboBox comboBox, Type enumType)
		{
			comboBox.Items.Clear();
			foreach (object value in Enum.GetValues(enumType))
			{
				comboBox.Items.Add(value);
			}
		}

		public static void InitEnumComboBox(ComboBox comboBox, Type enumType)
		{
			FillEnumItems(comboBox, enumType);
		}

		// Items from the string table: format filled with 0 .. count-1.
		public static void InitEnumComboBox(ComboBox comboBox, IAmbient ambient, string format, int count)
		{
			comboBox.Items.Clear();
			for (int i = 0; i < count; i++)
			{
				comboBox.Items.Add(ambient.GetStringFromTable(string.Format(CultureInfo.InvariantCulture, format, i)));
			}
		}

		public static void FillNumberItems(ComboBox comboBox, int first, int last)
		{
			comboBox.Items.Clear();
			for (int i = first; i <= last; i++)
			{
				comboBox.Items.Add(i);
			}
		}

		public static void InitIntComboBox(ComboBox comboBox, int first, int last)
		{
			FillNumberItems(comboBox, first, last);
		}

		public static void ResetNestedControls(ContainerControl control)
		{
			if (control != null && !control.IsDisposed)
			{
				control.Controls.Clear();
			}
		}

		// Lets the user pick a font; changed is set when a new one was chosen.
		public static Font QueryFont(Font font, ref bool changed)
		{
			using (FontDialog dialog = new FontDialog())
			{
				dialog.Font = font;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					changed = true;
					return dialog.Font;
				}
			}
			return font;
		}

		public static Font SelectFont(Font font, ref bool changed)
		{
			return QueryFont(font, ref changed);
		}

		public static int GetClicks(MouseEventArgs e)
		{
			return e.Clicks;
		}

		public static DrawItemCmdEventArgs CreateDrawItemArgs(DrawItemEventArgs e, Font font, int id)
		{
			DrawItemCmdState state = DrawItemCmdState.Default;
			if ((e.State & DrawItemState.Selected) != 0)
			{
				state |= DrawItemCmdState.Selected;
			}
			if ((e.State & DrawItemState.Disabled) != 0)
			{
				state |= DrawItemCmdState.Disabled;
			}
			if ((e.State & DrawItemState.ComboBoxEdit) != 0)
			{
				state |= DrawItemCmdState.ComboBoxEdit;
			}
			return new DrawItemCmdEventArgs(e.Graphics, font ?? e.Font, e.Bounds, id, state, e.Index, 0);
		}

		public static MeasureItemCmdEventArgs CreateMeasureItemArgs(MeasureItemEventArgs e, Font font, int id, int subIndex)
		{
			return new MeasureItemCmdEventArgs(e.Graphics, font ?? SystemFonts.MenuFont, id, subIndex);
		}

		// A graphics for measuring outside painting.
		public static IGraphicsEx GetGraphics(object owner)
		{
			return new GraphicsEx(null);
		}
		#endregion
	}
}
