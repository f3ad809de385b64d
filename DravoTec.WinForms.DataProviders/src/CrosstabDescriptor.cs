/*
 * Exposes one named field of a crosstab row as a property descriptor. The constructor maps the
 * field name onto a usage once. Each GetValue call then reads the matching member of the
 * CrosstabDataProvider passed in as the component, so the component must be that provider.
 */
using System;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms.DataProviders
{
    internal class CrosstabDescriptor : TypedDescriptor
    {
        string fieldName;
        FieldUsage usage;
        public CrosstabDescriptor(string name, Type type)
            : base(name, type)
        {
            fieldName = name;
            // "Label" and "XValue" both select the label usage; any other name leaves usage at the
            // enum's default value.
            switch (fieldName)
            {
                case "Series":
                    usage = FieldUsage.Series;
                    break;
                case "Point":
                    usage = FieldUsage.Point;
                    break;
                case "Value":
                    usage = FieldUsage.Value;
                    break;
                case "FromValue":
                    usage = FieldUsage.FromValue;
                    break;
                case "Label":
                case "XValue":
                    usage = FieldUsage.Label;
                    break;
            }
        }
        public override object GetValue(object component)
        {
            CrosstabDataProvider provider = (CrosstabDataProvider)component;
            switch (usage)
            {
                case FieldUsage.Label:
                    return provider.LastRowKey;
                case FieldUsage.Value:
                    // A series break yields null instead of a number, and FromValue below does the
                    // same on a point break.
                    if (provider.IsSeriesBreak)
                        return null;
                    return provider.NumericValue;
                case FieldUsage.FromValue:
                    if (provider.IsPointBreak)
                        return null;
                    return provider.NumericFromValue;
                case FieldUsage.Series:
                    return provider.SeriesCount;
                case FieldUsage.Point:
                    return provider.PointCount;
            }
            // Reached only when usage matches no case; the usage value is formatted into the
            // resource message.
            throw new Exception(string.Format(StringResources.GetString("InvalidCrossTabField"), usage));
        }
    }
}
