/*
 * Formats doubles as display text and parses text back into doubles for a chart value, using
 * either a user-set custom pattern or a .NET standard pattern built from Format and Decimals.
 * ApplyFormat keeps formatString in step with those two settings whenever no custom pattern is
 * set, and asks the ambient to repaint when a public setter changes them. Date and time formats
 * convert through DateTime, and Culture comes from an AmbientCulture resolved against the ambient.
 * Serialize persists the settings and, on reading, rebuilds the pattern from them.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms {

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class ValueFormat : IPersistable, IRequiresAmbient {
        /// <summary>
        /// Receives repaint requests and supplies the culture; while null, setter changes do not
        /// trigger a repaint.
        /// </summary>
        IAmbient ambient;
        ValueFormatFlags flags;
        AxisFormat format;
        /// <summary>
        /// The pattern in effect: the custom one when HasCustomFormat is set, otherwise the
        /// standard one from GetStandardFormat.
        /// </summary>
        string formatString;
        /// <summary>
        /// separatorIndex is the position of the first ';' in a custom pattern, or -1;
        /// FormatDateTime uses only the text before it.
        /// </summary>
        int decimals, separatorIndex;
        AmbientCulture culture;
        RepaintFlags affectedMargins;
        
        /// <summary>
        /// ApplyFormat(false) fills formatString with the standard pattern for the default Format
        /// and Decimals without repainting.
        /// </summary>
        public ValueFormat() {
            ApplyFormat(false);
            separatorIndex = -1;
            culture = new AmbientCulture();
        }

        [Flags]
        private enum ValueFormatFlags {
            HasCustomFormat = 1
        }
        
        internal ValueFormat(IAmbient chart) : this() {
            ambient = chart;
        }

        void IPersistable.Serialize(bool writing, IPersistBase writer) {
            format = (AxisFormat)writer.Serialize("Format", format, AxisFormat.None);
            writer.Serialize("Decimals", ref decimals, 0);
            if (writing) {
                // Without a custom pattern, null is written so the generated standard pattern is
                // not stored and is rebuilt on load.
                if ((flags & ValueFormatFlags.HasCustomFormat) != 0)
                    writer.Serialize("CustomFormat", ref formatString);
                else {
                    string customFormat = null;
                    writer.Serialize("CustomFormat", ref customFormat);
                }
            }
            else {
                // Fields are reset before reading so that an absent or empty CustomFormat leaves
                // the standard pattern in place. The HasCustomFormat flag is cleared here as
                // well.
                formatString = null;
                flags &= ~ValueFormatFlags.HasCustomFormat;
                separatorIndex = -1;
                writer.Serialize("CustomFormat", ref formatString);
                if (!String.IsNullOrEmpty(formatString)) {
                    flags |= ValueFormatFlags.HasCustomFormat;
                    separatorIndex = formatString.IndexOf(';');
                }
            }
            // Runs for both directions; on reading it comes before ApplyFormat, so the standard
            // pattern is rebuilt only after Format and Decimals are loaded.
            culture.Serialize("Culture", writing, writer);
            if (!writing)
                ApplyFormat(false);
        }

        void IRequiresAmbient.SetAmbient(IAmbient chart) {
            ambient = chart;
        }

        internal RepaintFlags AffectedMargins {
            get {
                return affectedMargins;
            }
            set {
                affectedMargins = value;
            }
        }

        internal char GetFirstFormatChar() {
            // '_' stands in for a missing pattern so that ApplyFormat can still compare first
            // characters.
            return String.IsNullOrEmpty(formatString) ? '_' : formatString[0];
        }

        /// <summary>
        /// When flag is true and an ambient is present, requests a repaint. A changed first pattern
        /// character also adds InvalidateOther: with Decimals 2, switching from Number ("N2") to
        /// Date ("d") changes 'N' to 'd'. A custom pattern is never replaced here.
        /// </summary>
        internal void ApplyFormat(bool flag) {
            if ((flags & ValueFormatFlags.HasCustomFormat) == 0) {
                char c = GetFirstFormatChar();
                formatString = GetStandardFormat();
                if (flag && (ambient != null)) {
                    var f = affectedMargins | RepaintFlags.InvalidatePlot | RepaintFlags.InvalidateLabels;
                    if (GetFirstFormatChar() != c)
                        f |= RepaintFlags.InvalidateOther;
                    ambient.Repaint(f);
                }
            }
        }

        /// <summary>
        /// Number with Decimals 3 gives "N3" and Percentage gives "P3". Date and time formats
        /// ignore Decimals, and any other Format falls back to fixed-point, such as "f3".
        /// </summary>
        private string GetStandardFormat() {
            AxisFormat format = this.format;
            switch (format) {
                case AxisFormat.Number:
                    return "N" + decimals;
                case AxisFormat.Currency:
                    return "C" + decimals;
                case AxisFormat.Scientific:
                    return "E" + decimals;
                case AxisFormat.Percentage:
                    return "P" + decimals;
                case AxisFormat.Date:
                    return "d";
                case AxisFormat.LongDate:
                    return "D";
                case AxisFormat.Time:
                    return "T";
                case AxisFormat.DateTime:
                    return "G";
            }
            return "f" + decimals;
        }

        private string FormatValue(double d, CultureInfo cultureinfo) {
            switch (format) {
                case AxisFormat.Percentage:
                    // The culture is cloned so that setting PercentPositivePattern to 1 ("n%", no
                    // space before the sign) changes only this call.
                    cultureinfo = (CultureInfo)cultureinfo.Clone();
                    cultureinfo.NumberFormat.PercentPositivePattern = 1;
                    break;
                case AxisFormat.Date:
                case AxisFormat.LongDate:
                case AxisFormat.Time:
                case AxisFormat.DateTime:
                    return FormatDateTime(AxisFormatHelper.ToDateTime(d), cultureinfo);
            }
            // Numeric values use the whole pattern, so a custom pattern with ';' keeps its
            // sections here.
            return d.ToString(formatString, cultureinfo);
        }

        /// <summary>
        /// Always allows a sign, parentheses and a decimal point; each Format adds its own styles,
        /// and d1 is the divisor applied to the result.
        /// </summary>
        private double ParseValue(string s, CultureInfo cultureinfo) {
            double d1 = 1.0;
            NumberStyles ns = NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | 
                              NumberStyles.AllowParentheses | NumberStyles.AllowDecimalPoint;
            AxisFormat format = this.format;
            switch (format) {
                case AxisFormat.Number:
                    ns |= NumberStyles.AllowThousands;
                    break;
                case AxisFormat.Currency:
                    ns |= NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol;
                    break;
                case AxisFormat.Scientific:
                    ns |= NumberStyles.AllowExponent;
                    break;
                case AxisFormat.Percentage:
                    // Everything from the first '%' is dropped and the result divided by 100:
                    // "12.5 %" becomes "12.5 ", which parses to 12.5 and returns 0.125.
                    int i = s.IndexOf('%');
                    if (i >= 0) {
                        s = s.Substring(0, i);
                    }
                    ns |= NumberStyles.AllowTrailingWhite | NumberStyles.AllowThousands;
                    d1 = 100.0;
                    break;
                case AxisFormat.Date:
                case AxisFormat.LongDate:
                case AxisFormat.Time:
                case AxisFormat.DateTime:
                    return AxisFormatHelper.FromDateTime(DateTime.Parse(s, cultureinfo));
            }
            return double.Parse(s, ns, cultureinfo) / d1;
        }

        internal ValueFormat Clone() {
            // Shallow copy: the clone shares the same AmbientCulture instance and ambient
            // reference.
            return (ValueFormat) MemberwiseClone();
        }

        /// <summary>
        /// Puts the standard pattern in place and turns the separator off so a custom pattern is
        /// bypassed, then restores both fields after formatting.
        /// </summary>
        internal string FormatWithStandard(double d) {
            string theuserformat = formatString;
            int customformatlength = separatorIndex;
            formatString = GetStandardFormat();
            separatorIndex = -1;
            string format = FormatNumber(d);
            formatString = theuserformat;
            separatorIndex = customformatlength;
            return format;
        }
        
        public override string ToString() {
            return format.ToString();
        }

        [DefaultValue(""), EldevexDescriptionAttribute("ValueFormat.CustomFormat"), NotifyParentProperty(true)]
        public string CustomFormat {
            get {
                // Returns "" without a custom pattern, even though formatString then holds the
                // standard one.
                return ((flags & ValueFormatFlags.HasCustomFormat) != 0) ? formatString : "";
            }
            set {
                // For "dd/MM;HH" separatorIndex becomes 5, so dates are formatted with "dd/MM".
                // Null or "" clears the flag, and ApplyFormat then restores the standard pattern.
                formatString = value;
                if (!String.IsNullOrEmpty(formatString)) {
                    flags |= ValueFormatFlags.HasCustomFormat;
                    separatorIndex = formatString.IndexOf(';');
                }
                else {
                    flags &= ~ValueFormatFlags.HasCustomFormat;
                    separatorIndex = -1;
                }
                ApplyFormat(true);
            }
        }

        [NotifyParentProperty(true), DefaultValue(AxisFormat.None), EldevexDescriptionAttribute("ValueFormat.Format")]
        public AxisFormat Format {
            get {
                return format;
            }
            set {
                format = value;
                ApplyFormat(true);
            }
        }

        [EldevexDescriptionAttribute("ValueFormat.Decimals"), DefaultValue(0), NotifyParentProperty(true)]
        public int Decimals {
            get {
                return decimals;
            }
            set {
                decimals = value;
                ApplyFormat(true);
            }
        }

        public string FormatNumber(double d) {
            return FormatValue(d, Culture);
        }

        public string FormatDateTime(DateTime dt) {
            return FormatDateTime(dt, Culture);
        }

        public string FormatDateTime(DateTime dt, IFormatProvider format) {
            // A ';' at index 0 does not count as a separator, so the whole pattern is used.
            return (separatorIndex > 0) ? dt.ToString(formatString.Substring(0, separatorIndex), format) : dt.ToString(formatString, format);
        }

        public double Parse(string s) {
            return ParseValue(s, Culture);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CultureInfo Culture {
            get { return culture.Get(ambient); }
            set { culture.Set(value); }
        }

        [Browsable(false)]
        public bool IsDateTime {
            get {
                // Every AxisFormat value at or above Date is treated as date/time.
                return format >= AxisFormat.Date;
            }
        }

        [Browsable(false)]
        public bool IsDate {
            get {
                return format == AxisFormat.Date || format == AxisFormat.LongDate;
            }
        }

        [Browsable(false)]
        public bool IsTime {
            get {
                return format == AxisFormat.DateTime || format == AxisFormat.Time;
            }
        }

        [Browsable(false)]
        public bool IsPercentage {
            get {
                return format == AxisFormat.Percentage;
            }
        }
    }
}
