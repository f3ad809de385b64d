/*
 * Builds a chart label by expanding a format mask of percent codes against the chart's data,
 * series attributes and axis formats. When no mask is given, one is taken from the gallery's
 * info-string attribute or from a localized string chosen by data shape. Percent codes can carry a
 * digit suffix that picks a series within the current series group, and text codes with no text
 * drop the separators that follow. The file also maps license status flags to a name plus a hex
 * code, and reads localized strings either from a fresh resource set or from a per-control cache
 * and set.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    public partial class Chart : System.Windows.Forms.Control, System.Runtime.Serialization.IDeserializationCallback, DravoTec.WinForms.Internal.IFrameClient, DravoTec.WinForms.Internal.IAdornmentHost, DravoTec.WinForms.Internal.IContainerX, DravoTec.WinForms.Internal.IDualData, DravoTec.WinForms.Internal.IDataAmbient, DravoTec.WinForms.Internal.IPaintDCHost, DravoTec.WinForms.Internal.IPersistable, ISerializable, ISupportInitialize, IChartElement
    {
        private string BuildLabel(string format, HitType hitType, int series, int point, GetInfoStringFlag infoFlags, string lineBreak)
        {
            // Negative indexes are clamped so that later data lookups start at series 0 or point
            // 0, for example -1 becomes 0.
            series = System.Math.Max(series, 0);
            point = System.Math.Max(point, 0);
            IData data = dataValues;
            SeriesAttributes attributes = this.GetSeriesAttributes(series);
            Axis axisX = attributes.AxisX;
            Axis axisY = attributes.AxisY;
            Gallery gallery = attributes.Gallery;
            GalleryProp typeProp = attributes.TypeProp;
            CultureInfo culture = Culture;
            ValueFormat formatX = axisX.GetActiveFormat();
            ValueFormat formatY = axisY.GetActiveFormat();
            // Percentages use the Y axis decimal count as a standard numeric format, for example 2
            // decimals gives "N2".
            string percentFormat = "N" + formatY.Decimals.ToString(CultureInfo.InvariantCulture);

            // Initial values are used only when the YFrom data exists and the gallery also
            // declares UseIniValues.
            bool useIniValues = data.YFrom.HasData && (typeProp & GalleryProp.UseIniValues) != 0;
            bool hasX = data.X.HasData;

            if (format == null)
            {
                if ((typeProp & GalleryProp.InfoString) != 0)
                {
                    // The hit type's bits are reused as gallery attribute flags, with XData and
                    // IniData added, so the gallery can return a different info string for each
                    // hit kind and data shape.
                    GalleryAttrFlag attrFlags = (GalleryAttrFlag)hitType;
                    if (hasX)
                    {
                        attrFlags |= GalleryAttrFlag.XData;
                    }

                    if (useIniValues)
                    {
                        attrFlags |= GalleryAttrFlag.IniData;
                    }

                    format = (string)attributes.GalleryType.GetAttr((int)attributes.Gallery, GalleryAttribute.InfoString, (int)attrFlags, null);
                }
                else
                {
                    // Mask keys are checked in a fixed order: percentage first, then initial
                    // values, then X data, then the single-point default, with Between used only
                    // for hits between points.
                    string key;
                    if ((typeProp & GalleryProp.Percentage) != 0)
                    {
                        key = "Mask.Percentage";
                    }
                    else if (useIniValues)
                    {
                        key = "Mask.Ini";
                    }
                    else if (hasX)
                    {
                        key = "Mask.XY";
                    }
                    else if (hitType != HitType.Between)
                    {
                        key = "Mask.Default";
                    }
                    else
                    {
                        key = "Mask.Between";
                    }

                    format = LookupString(key);
                }
            }

            object seriesPaint = attributes.GalleryType.GetAttr((int)attributes.Gallery, GalleryAttribute.NumSeriesPaint, null, null);
            // The group size comes from the gallery's NumSeriesPaint attribute when it has one,
            // else from RequiredSeries; the digit suffix on a code indexes within a group of this
            // size.
            int seriesPerGroup = seriesPaint != null ? (int)seriesPaint : attributes.RequiredSeries;

            // Both totals start as the Hidden sentinel and are computed on first use by a p, t, P
            // or T code, then reused for later codes in the same call.
            double seriesTotal = Hidden;
            double pointTotal = Hidden;
            double seriesMin, seriesMax, pointMin, pointMax;
            // Each counter belongs to one code; every repeat of that code reads the next point, so
            // "%v %v" shows point and point+1. The counters go back to zero when a digit suffix
            // selects a series.
            int valueIndex = 0;
            int xIndex = 0;
            int iniIndex = 0;
            int legendIndex = 0;
            int keyLegendIndex = 0;
            int position = 0;
            int length = format.Length;
            bool multiGallery = globalAttributes.HasMultiFlag(MultiFlag.Gallery);
            int pointCount = data.Points;
            int groupStart = -1;
            int baseSeries = series;
            StringBuilder sb = new StringBuilder(128);
            ILabelCollection labels;
            PointAttributes pointSettings;

            while (position < length)
            {
                bool skipSeparators = false;
                char c = format[position];
                if (c != '%')
                {
                    // When lineBreak is given, each newline in the mask is replaced by it;
                    // otherwise characters are copied as they are.
                    if (lineBreak != null && c == '\n')
                    {
                        sb.Append(lineBreak);
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                else
                {
                    position++;
                    // A trailing '%' reads '\0', which reaches the default case and adds nothing.
                    c = position < length ? format[position] : '\0';
                    bool isHexDigit = (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f');
                    // The series is restored for every code, so a digit suffix affects only the
                    // code it follows.
                    series = baseSeries;

                    if (!isHexDigit && position + 1 < length)
                    {
                        char next = format[position + 1];
                        if (char.IsDigit(next))
                        {
                            // The group start is worked out once per call. Without multiple
                            // galleries it rounds down to a multiple of the group size, for
                            // example series 5 with 2 per group gives 4; with multiple galleries
                            // it walks back over neighbouring series of the same gallery.
                            if (groupStart == -1)
                            {
                                if (!multiGallery)
                                {
                                    groupStart = series / seriesPerGroup * seriesPerGroup;
                                }
                                else
                                {
                                    groupStart = series;
                                    while (groupStart > 0 && this.GetSeriesAttributes(groupStart - 1).Gallery == gallery)
                                    {
                                        groupStart--;
                                    }
                                }
                            }

                            // The suffix is one-based, so "%v2" gives offset 1 and series
                            // groupStart+1.
                            int offset = next - '1';
                            position++;
                            // A suffix past the group size stops expansion and returns only the
                            // text built so far.
                            if (offset >= seriesPerGroup)
                            {
                                return sb.ToString();
                            }

                            series = groupStart + offset;
                            keyLegendIndex = 0;
                            legendIndex = 0;
                            iniIndex = 0;
                            xIndex = 0;
                            valueIndex = 0;
                        }
                    }

                    string text = null;
                    double value = Hidden;
                    ValueFormat valueFormat = formatY;
                    bool isText = false;

                    switch (c)
                    {
                        case '%':
                            sb.Append('%');
                            break;

                        case 'i':
                            if (useIniValues)
                            {
                                // Index lookups add the counter and wrap by the point count, so a
                                // repeated code past the last point wraps to point 0.
                                value = data.YFrom[series, (point + iniIndex) % pointCount] / axisY.ScaleUnit;
                                iniIndex++;
                            }

                            break;

                        case 'k':
                            isText = true;
                            labels = data.GetValuesLegend(true);
                            if (labels != null)
                            {
                                text = labels[(point + keyLegendIndex) % pointCount];
                            }

                            keyLegendIndex++;
                            break;

                        case 'l':
                            isText = true;
                            labels = data.GetValuesLegend(false);
                            if (labels != null)
                            {
                                text = labels[(point + legendIndex) % pointCount];
                            }

                            legendIndex++;
                            break;

                        case 'p':
                        case 't':
                            // For 'p' the percentage is appended here and value stays Hidden, so
                            // nothing is added again below. For example, Y 25 of a total 200 gives
                            // 12.5, shown as "12.50" with N2; a zero total shows 0.
                            if (DataValues.IsHidden(seriesTotal))
                            {
                                seriesTotal = data.GetSeriesTotal(series, out seriesMin, out seriesMax);
                            }

                            if (c == 't')
                            {
                                value = seriesTotal;
                            }
                            else
                            {
                                double percent = seriesTotal == 0d ? 0d : data.Y[series, point] / seriesTotal * 100d;
                                sb.Append(percent.ToString(percentFormat, culture));
                            }

                            break;

                        case 's':
                            isText = true;
                            labels = data.GetSeriesAttributes();
                            if (labels != null)
                            {
                                text = labels[series];
                            }

                            break;

                        case 'v':
                            value = data.Y[series, point + valueIndex] / axisY.ScaleUnit;
                            valueIndex++;
                            break;

                        case 'x':
                            if (hasX)
                            {
                                value = data.X[series, (point + xIndex) % pointCount] / axisX.ScaleUnit;
                                valueFormat = formatX;
                                xIndex++;
                            }

                            break;

                        case 'L':
                            isText = true;
                            // The series-specific point text comes first; if there is none, the
                            // entry stored under series -1 for the same point is tried.
                            if (pointAttributes != null)
                            {
                                pointSettings = pointAttributes.GetAttributesAt(series, point);
                                if (pointSettings != null)
                                {
                                    text = pointSettings.Text;
                                }

                                if (text == null)
                                {
                                    pointSettings = pointAttributes.GetAttributesAt(-1, point);
                                    if (pointSettings != null)
                                    {
                                        text = pointSettings.Text;
                                    }
                                }
                            }

                            break;

                        case 'N':
                            // N and S append the raw point and series indexes as integers, without
                            // axis formatting.
                            sb.Append(point);
                            break;

                        case 'P':
                        case 'T':
                            if (DataValues.IsHidden(pointTotal))
                            {
                                pointTotal = data.GetPointTotal(point, out pointMin, out pointMax);
                            }

                            if (c == 'T')
                            {
                                value = pointTotal;
                            }
                            else
                            {
                                double percent = pointTotal == 0d ? 0d : data.Y[series, point] / pointTotal * 100d;
                                sb.Append(percent.ToString(percentFormat, culture));
                            }

                            break;

                        case 'S':
                            sb.Append(series);
                            break;

                        default:
                            // Hex digits are not codes: '%' is emitted and position steps back so
                            // the digit is copied as plain text next, for example "%5" stays "%5".
                            if (isHexDigit)
                            {
                                sb.Append('%');
                                position--;
                            }

                            break;
                    }

                    // Text codes with null or empty text set skipSeparators, so "%l - %v" with no
                    // legend yields only the value.
                    if (isText)
                    {
                        if (!string.IsNullOrEmpty(text))
                        {
                            sb.Append(AxisFormatHelper.GetInfoText(culture, text, infoFlags));
                        }
                        else
                        {
                            skipSeparators = true;
                        }
                    }
                    else if (!DataValues.IsHidden(value))
                    {
                        // Numeric values use the axis format, the X format only for 'x'; values
                        // left Hidden add nothing and do not trigger separator skipping.
                        sb.Append(valueFormat.FormatNumber(value));
                    }
                }

                position++;
                // Newlines, spaces and dashes are skipped only right after an empty text code.
                if (skipSeparators)
                {
                    while (position < length && (format[position] == '\n' || format[position] == ' ' || format[position] == '-'))
                    {
                        position++;
                    }
                }
            }

            return sb.ToString();
        }

        internal string CheckLicense(out string code)
        {
            code = null;
            // Only the status flags decide the result, and Expired is tested before Invalid; an
            // expired status leaves code null.
            LicenseStatus status = licenseChecker.l();
            int statusCode = (int)status;
            if ((status & LicenseStatus.Expired) != 0)
            {
                return "LicExpired";
            }

            if ((status & LicenseStatus.Invalid) != 0)
            {
                // The status number is written as uppercase hexadecimal, for example 18 becomes
                // "12".
                code = statusCode.ToString("X", Culture);
                return "LicInvalid";
            }

            // Any status without the Expired or Invalid flags falls through to LicError, still
            // with its hex code.
            code = statusCode.ToString("X", Culture);
            return "LicError";
        }

        internal static string GetResourceText(string key)
        {
            // A new resource manager and set are created on every call, and the set is closed once
            // the single string has been read.
            ResourceManager manager = CreateResourceManager("CfxStrings", null);
            // The set is for the current UI culture; with tryParents true, missing entries fall
            // back to parent cultures.
            ResourceSet set = manager.GetResourceSet(System.Threading.Thread.CurrentThread.CurrentUICulture, true, true);
            // ResourceSet.GetString returns null when the key is absent, so callers can receive
            // null.
            string text = set.GetString(key);
            set.Close();
            return text;
        }

        internal static string FormatResourceText(string key, params object[] args)
        {
            string format = GetResourceText(key);
            // Arguments are formatted with the current culture, which may differ from the UI
            // culture used to pick the text.
            return string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, format, args);
        }

        private string LookupString(string key)
        {
            // A cached string wins; a missing or null cache entry falls through to the resource
            // set.
            if (stringCache != null)
            {
                string text = (string)stringCache[key];
                if (text != null)
                {
                    return text;
                }
            }

            // LoadStrings runs only while resourceSet is null, before the set is read; unlike
            // GetResourceText, the set is kept and not closed here.
            if (resourceSet == null)
            {
                this.LoadStrings();
            }

            return resourceSet.GetString(key);
        }
    }
}
