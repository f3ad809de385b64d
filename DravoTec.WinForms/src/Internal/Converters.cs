/*
 * Type converters for the designer and the property grid. One writes an object as a parameterless
 * constructor call, and one offers series numbers starting at -1. One maps empty text to the
 * automatic axis limits, and an abstract base turns chart objects into a closed dropdown keyed by
 * display text. The list-based converters reach the chart through the edited PointAttributes'
 * Ambient. With no context or no chart, they offer only -1 or an empty list. SimpleBorderConverter
 * replaces the descriptor with a two-argument constructor call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace DravoTec.WinForms.Internal
{
	// Lets the designer write an object as a call of its parameterless constructor followed by
	// its properties; the object expands in the property grid.
	public class InstanceDescriptorConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value != null)
			{
				// GetConstructor with Type.EmptyTypes finds only a public parameterless
				// constructor; types without one fall through to the base conversion.
				ConstructorInfo constructor = value.GetType().GetConstructor(Type.EmptyTypes);
				if (constructor != null)
				{
					// Passing false marks the descriptor as incomplete, which is what lets the
					// property values be written after the constructor call.
					return new InstanceDescriptor(constructor, null, false);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	// The series a setting applies to; -1 stands for every series.
	public class SeriesIndexConverter : Int32Converter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Without a PointAttributes instance or a Chart ambient, count stays 0 and the only
			// value offered is -1.
			PointAttributes attributes = context == null ? null : context.Instance as PointAttributes;
			Chart chart = attributes == null ? null : attributes.Ambient as Chart;
			int count = chart == null ? 0 : ((IDualData)chart).Data.Series;
			// With N series there are N+1 entries shifted down by one; for example 3 series give
			// -1, 0, 1, 2.
			int[] values = new int[count + 1];
			for (int i = 0; i <= count; i++)
			{
				values[i] = i - 1;
			}
			return new StandardValuesCollection(values);
		}
	}

	// Axis minimum and maximum: an empty text is the automatic (unset) value, shown empty too.
	public class MinMaxConverter : DoubleConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Either sentinel shows as empty text, whichever property holds it.
			if (destinationType == typeof(string) && value is double && ((double)value == double.MaxValue || (double)value == double.MinValue))
			{
				return string.Empty;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string && ((string)value).Trim().Length == 0)
			{
				// Min gets double.MaxValue, while any other name, or no property descriptor at
				// all, gets double.MinValue, so the mapping depends on the name being exactly
				// "Min".
				bool isMin = context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "Min";
				return isMin ? double.MaxValue : double.MinValue;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	// A choice among the chart's own objects, shown and typed by their display text.
	public abstract class ChartObjectConverter : TypeConverter
	{
		/// <summary>
		/// Called again for every list, parse and lookup, so the choices always reflect the chart's
		/// current objects.
		/// </summary>
		protected abstract ArrayList GetItems(Chart chart);

		/// <summary>
		/// ConvertFrom returns the first item whose text matches, so two items with the same text
		/// cannot both be selected by typing.
		/// </summary>
		protected virtual string GetText(object item)
		{
			return item.ToString();
		}

		private ArrayList Items(ITypeDescriptorContext context)
		{
			PointAttributes attributes = context == null ? null : context.Instance as PointAttributes;
			Chart chart = attributes == null ? null : attributes.Ambient as Chart;
			return chart == null ? new ArrayList() : GetItems(chart);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Exclusive means only the listed items can be chosen.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(Items(context));
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
			{
				return base.ConvertFrom(context, culture, value);
			}
			foreach (object item in Items(context))
			{
				// The comparison is ordinal and case-sensitive; text that matches no item yields
				// null rather than an error.
				if (GetText(item) == text)
				{
					return item;
				}
			}
			return null;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null)
			{
				return GetText(value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	public class PanesSelectionConverter : ChartObjectConverter
	{
		protected override ArrayList GetItems(Chart chart)
		{
			ArrayList items = new ArrayList();
			foreach (Pane pane in chart.Panes)
			{
				items.Add(pane);
			}
			return items;
		}

		protected override string GetText(object item)
		{
			// For example a pane with Index 2 shows as "Pane 2", formatted with the invariant
			// culture.
			return "Pane " + ((Pane)item).Index.ToString(CultureInfo.InvariantCulture);
		}
	}

	public class AxisSelectionConverter : ChartObjectConverter
	{
		protected override ArrayList GetItems(Chart chart)
		{
			ArrayList items = new ArrayList();
			foreach (Pane pane in chart.Panes)
			{
				// Axes are listed pane by pane, and their text comes from the base GetText, the
				// axis's ToString.
				foreach (AxisY axis in pane.Axes)
				{
					items.Add(axis);
				}
			}
			return items;
		}
	}
}

namespace DravoTec.WinForms.Adornments
{
	// Lets the designer write a SimpleBorder as new SimpleBorder(Type, Color).
	public class SimpleBorderConverter : DravoTec.WinForms.Internal.InstanceDescriptorConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			SimpleBorder border = value as SimpleBorder;
			if (destinationType == typeof(InstanceDescriptor) && border != null)
			{
				ConstructorInfo constructor = typeof(SimpleBorder).GetConstructor(new Type[] { typeof(SimpleBorderType), typeof(System.Drawing.Color) });
				// True marks the descriptor complete, so only Type and Color are written, with no
				// property assignments after the call.
				return new InstanceDescriptor(constructor, new object[] { border.Type, border.Color }, true);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
