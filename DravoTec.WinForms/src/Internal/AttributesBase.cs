/*
 * Keeps every drawing setting in public fields, with nested records for border, line and point
 * labels, and maps each AttributeCode onto those fields in both directions. GetAttribute returns a
 * field's value boxed, and SetAttribute unboxes or converts a value back into the field. Visible
 * and Border_Visible are stored inverted, as the HideSeries and NoBorders flags.
 * AttributeCodeToMultiFlag gives the multi-mask bit for a code. Clone is shallow: the nested
 * records are copied by value, while fonts, images, axes, links and gallery types stay shared with
 * the copy.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DravoTec.WinForms.Internal
{
	// The raw attribute record of the chart, a series or a point, as the painter reads it.
	// PointAttributes, SeriesAttributes and GlobalAttributes keep one each and copy their own
	// settings into it by AttributeCode.
	public class AttributesBase
	{
		/// <summary>
		/// Serialize both reads and writes through the archive calls; the width default of 1
		/// matches the constructor, and the zero value of DashStyle is Solid, so a new record
		/// already holds the style default.
		/// </summary>
		public struct BorderRecord
		{
			public Color color;
			public short width;
			public DashStyle dashStyle;

			public void Serialize(bool storing, IPersistBase archive)
			{
				archive.Serialize("Width", ref width, 1);
				archive.Serialize("Color", ref color);
				// Enum fields use the overload that returns object and are cast back, while
				// primitive fields go through the ref overloads.
				dashStyle = (DashStyle)archive.Serialize("Style", dashStyle, DashStyle.Solid);
			}
		}

		/// <summary>
		/// The width default of 2 matches the constructor; both caps default to Flat, the zero
		/// value of LineCap.
		/// </summary>
		public struct LineRecord
		{
			public short width;
			public DashStyle dashStyle;
			public LineCap startCap;
			public LineCap endCap;

			public void Serialize(bool storing, IPersistBase archive)
			{
				archive.Serialize("Width", ref width, 2);
				dashStyle = (DashStyle)archive.Serialize("Style", dashStyle, DashStyle.Solid);
				startCap = (LineCap)archive.Serialize("StartCap", startCap, LineCap.Flat);
				endCap = (LineCap)archive.Serialize("EndCap", endCap, LineCap.Flat);
			}
		}

		/// <summary>
		/// The Center and Far alignment defaults used by Serialize are the same values the
		/// AttributesBase constructor assigns.
		/// </summary>
		public struct PointLabelsRecord
		{
			public bool visible;
			public Font font;
			public Color textColor;
			public Color backColor;
			public Color borderColor;
			public short borderWidth;
			public StringAlignment alignment;
			public StringAlignment lineAlignment;
			public int angle;
			public Point offset;
			public string format;
			public bool richText;

			public void Serialize(bool storing, IPersistBase archive)
			{
				archive.Serialize("Visible", ref visible, false);
				archive.Serialize("Font", ref font);
				archive.Serialize("TextColor", ref textColor);
				archive.Serialize("BackColor", ref backColor);
				archive.Serialize("BorderColor", ref borderColor);
				archive.Serialize("BorderWidth", ref borderWidth, 1);
				alignment = (StringAlignment)archive.Serialize("Alignment", alignment, StringAlignment.Center);
				lineAlignment = (StringAlignment)archive.Serialize("LineAlignment", lineAlignment, StringAlignment.Far);
				archive.Serialize("Angle", ref angle, 0);
				archive.Serialize("Offset", ref offset);
				archive.Serialize("Format", ref format);
				archive.Serialize("RichText", ref richText, false);
			}
		}

		public object source;
		public Color color;
		public Color alternateColor;
		public Gallery gallery = Gallery.Lines;
		public int galleryIndex;
		public IGalleryType galleryType;
		public IGalleryTypeEx galleryTypeEx;
		public GalleryProp typeProp;
		public AttributesFlags flags;
		public MultiFlag multiMask;
		public Stacked stacked = Stacked.No;
		public MarkerShape markerShape = MarkerShape.Marble;
		public short markerSize = 3;
		public short markerStep = 1;
		public Font markerFont;
		public FillMode fillMode = FillMode.Solid;
		// Negative: no pattern set, each series takes its own.
		public HatchStyle pattern = (HatchStyle)(-1);
		public Image image;
		public BarShape barShape = BarShape.Rectangle;
		public BorderEffect borderEffect = BorderEffect.Dark;
		public short volume = 75;
		public short sliceSeparation;
		public Link link;
		public AxisX axisX;
		public AxisY axisY;
		public string text;
		public int seriesIndex;
		public int pointIndex;
		public BorderRecord border;
		public LineRecord line;
		public PointLabelsRecord pointLabels;

		/// <summary>
		/// Struct fields start zeroed, so the non-zero defaults of the nested records are set here
		/// to agree with the defaults their Serialize methods use.
		/// </summary>
		public AttributesBase()
		{
			border.width = 1;
			line.width = 2;
			pointLabels.alignment = StringAlignment.Center;
			pointLabels.lineAlignment = StringAlignment.Far;
		}

		public AttributesBase Clone()
		{
			// Shallow copy: changing border or line in the copy leaves the original alone, but
			// disposing a font shared by both affects both.
			return (AttributesBase)MemberwiseClone();
		}

		// Data series one point of the gallery takes (for example open, high, low and close).
		public int GetReqSeries()
		{
			// The result is never below 1: with no gallery type it is 1, and a type reporting 0
			// also gives 1, while a type reporting 4 gives 4.
			return galleryType == null ? 1 : Math.Max(1, galleryType.GetNumSeries(galleryIndex));
		}

		public bool IsFlag(AttributesFlags flag)
		{
			return (flags & flag) != 0;
		}

		public void SetFlag(AttributesFlags flag, bool value)
		{
			// Clears or sets only the bits of flag, so other bits in flags are kept.
			flags = value ? flags | flag : flags & ~flag;
		}

		/// <summary>
		/// Values come back boxed as their field type, so numeric codes return short and must be
		/// unboxed as short. Codes with no case give null, and DelayedMultiMask can be read here
		/// although SetAttribute has no case for it.
		/// </summary>
		public object GetAttribute(AttributeCode code)
		{
			switch (code)
			{
				case AttributeCode.BarShape: return barShape;
				case AttributeCode.MarkerShape: return markerShape;
				case AttributeCode.MarkerSize: return markerSize;
				case AttributeCode.Picture: return image;
				case AttributeCode.MarkerStep: return markerStep;
				case AttributeCode.Border_Color: return border.color;
				case AttributeCode.Border_Width: return border.width;
				case AttributeCode.Border_Style: return border.dashStyle;
				case AttributeCode.Border_Effect: return borderEffect;
				// Visible is stored as the inverse flag, so a record with no flags set reports
				// borders and the series as visible.
				case AttributeCode.Border_Visible: return !IsFlag(AttributesFlags.NoBorders);
				case AttributeCode.Border_UseForLines: return IsFlag(AttributesFlags.UseBorderForLines);
				case AttributeCode.Line_Width: return line.width;
				case AttributeCode.Line_Style: return line.dashStyle;
				case AttributeCode.FillMode: return fillMode;
				case AttributeCode.Color: return color;
				case AttributeCode.AlternateColor: return alternateColor;
				case AttributeCode.Link: return link;
				case AttributeCode.Volume: return volume;
				case AttributeCode.Stacked: return stacked;
				case AttributeCode.AxisY: return axisY;
				case AttributeCode.AxisX: return axisX;
				case AttributeCode.Gallery: return gallery;
				case AttributeCode.SeparateSlice: return sliceSeparation;
				case AttributeCode.Visible: return !IsFlag(AttributesFlags.HideSeries);
				case AttributeCode.PointLabels_Visible: return pointLabels.visible;
				// Boxed as short, so the -1 meaning no pattern comes back as -1.
				case AttributeCode.Pattern: return (short)pattern;
				case AttributeCode.PointLabels_TextColor: return pointLabels.textColor;
				case AttributeCode.PointLabels_Font: return pointLabels.font;
				case AttributeCode.MarkerFont: return markerFont;
				case AttributeCode.Text: return text;
				case AttributeCode.DelayedMultiMask: return multiMask;
				default: return null;
			}
		}

		/// <summary>
		/// Enum and bool codes unbox directly, so value must already be that exact type; a null
		/// value for a bool code throws. Numeric codes accept any convertible number through
		/// Convert.ToInt16, which throws outside -32768 to 32767. Codes with no case are ignored.
		/// </summary>
		public void SetAttribute(AttributeCode code, object value)
		{
			switch (code)
			{
				case AttributeCode.BarShape: barShape = (BarShape)value; break;
				case AttributeCode.MarkerShape: markerShape = (MarkerShape)value; break;
				case AttributeCode.MarkerSize: markerSize = Convert.ToInt16(value); break;
				// The as casts turn a value of the wrong type into null instead of throwing.
				case AttributeCode.Picture: image = value as Image; break;
				case AttributeCode.MarkerStep: markerStep = Convert.ToInt16(value); break;
				case AttributeCode.Border_Color: border.color = ToColor(value); break;
				case AttributeCode.Border_Width: border.width = Convert.ToInt16(value); break;
				case AttributeCode.Border_Style: border.dashStyle = (DashStyle)value; break;
				case AttributeCode.Border_Effect: borderEffect = (BorderEffect)value; break;
				case AttributeCode.Border_Visible: SetFlag(AttributesFlags.NoBorders, !(bool)value); break;
				case AttributeCode.Border_UseForLines: SetFlag(AttributesFlags.UseBorderForLines, (bool)value); break;
				case AttributeCode.Line_Width: line.width = Convert.ToInt16(value); break;
				case AttributeCode.Line_Style: line.dashStyle = (DashStyle)value; break;
				case AttributeCode.FillMode: fillMode = (FillMode)value; break;
				case AttributeCode.Color: color = ToColor(value); break;
				case AttributeCode.AlternateColor: alternateColor = ToColor(value); break;
				case AttributeCode.Link: link = value as Link; break;
				case AttributeCode.Volume: volume = Convert.ToInt16(value); break;
				case AttributeCode.Stacked: stacked = (Stacked)value; break;
				case AttributeCode.AxisY: axisY = value as AxisY; break;
				case AttributeCode.AxisX: axisX = value as AxisX; break;
				case AttributeCode.Gallery: gallery = (Gallery)value; break;
				case AttributeCode.SeparateSlice: sliceSeparation = Convert.ToInt16(value); break;
				case AttributeCode.Visible: SetFlag(AttributesFlags.HideSeries, !(bool)value); break;
				case AttributeCode.PointLabels_Visible: pointLabels.visible = (bool)value; break;
				// Setting -1 brings back the no-pattern state in which each series takes its own
				// pattern.
				case AttributeCode.Pattern: pattern = (HatchStyle)Convert.ToInt16(value); break;
				case AttributeCode.PointLabels_TextColor: pointLabels.textColor = ToColor(value); break;
				case AttributeCode.PointLabels_Font: pointLabels.font = value as Font; break;
				case AttributeCode.MarkerFont: markerFont = value as Font; break;
				case AttributeCode.Text: text = value as string; break;
			}
		}

		private static Color ToColor(object value)
		{
			// A null value clears the color to Color.Empty; any other non-Color value throws on
			// the unboxing.
			return value == null ? Color.Empty : (Color)value;
		}

		// The bit of the multi-mask that tells a per-series or per-point value apart for code.
		public static MultiFlag AttributeCodeToMultiFlag(AttributeCode code)
		{
			switch (code)
			{
				case AttributeCode.Color: return MultiFlag.Color;
				case AttributeCode.AlternateColor: return MultiFlag.BkColor;
				case AttributeCode.Gallery: return MultiFlag.Gallery;
				case AttributeCode.Visible: return MultiFlag.Visible;
				case AttributeCode.Stacked: return MultiFlag.Stacked;
				// Both axis codes share the AxisY bit, so a per-series difference on either axis
				// sets the same bit.
				case AttributeCode.AxisX:
				case AttributeCode.AxisY: return MultiFlag.AxisY;
				case AttributeCode.FillMode: return MultiFlag.FillMode;
				case AttributeCode.Pattern: return MultiFlag.Pattern;
				case AttributeCode.Picture: return MultiFlag.Picture;
				case AttributeCode.Border_Color: return MultiFlag.BorderColor;
				case AttributeCode.Border_Effect: return MultiFlag.BorderEffect;
				// Border and line codes share a bit: both styles map to BorderStyle and both
				// widths to BorderWidth.
				case AttributeCode.Border_Style:
				case AttributeCode.Line_Style: return MultiFlag.BorderStyle;
				case AttributeCode.Border_Width:
				case AttributeCode.Line_Width: return MultiFlag.BorderWidth;
				case AttributeCode.MarkerFont: return MultiFlag.MarkerFont;
				case AttributeCode.MarkerShape: return MultiFlag.MarkerShape;
				case AttributeCode.MarkerSize: return MultiFlag.MarkerSize;
				case AttributeCode.PointLabels_Font: return MultiFlag.PointLabelFont;
				case AttributeCode.PointLabels_TextColor: return MultiFlag.PointLabelTextColor;
				case AttributeCode.SeparateSlice: return MultiFlag.SeparateSlice;
				// Codes with no bit in the multi-mask, such as Text or Link, give None.
				default: return MultiFlag.None;
			}
		}
	}
}
