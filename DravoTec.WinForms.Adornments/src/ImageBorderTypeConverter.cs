/*
 * Lets the designer serialize an ImageBorder as a call to its constructor that takes an
 * ImageBorderType. It also lets the property grid expand the value into its own properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace DravoTec.WinForms.Adornments;

internal class ImageBorderTypeConverter : TypeConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		if (destinationType == typeof(InstanceDescriptor))
		{
			return true;
		}
		return base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(InstanceDescriptor))
		{
			// Reads the value's Type property by reflection, so this works for any value whose
			// class exposes that property.
			object borderType = value.GetType().GetProperty("Type").GetValue(value, null);
			// isComplete is false, so the serializer also writes the remaining property settings
			// after the constructor call.
			return new InstanceDescriptor(typeof(ImageBorder).GetConstructor(new Type[1] { typeof(ImageBorderType) }), new object[1] { borderType }, isComplete: false);
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}

	public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
	{
		// Returns the value's own properties, which lets the grid show them as child rows.
		return TypeDescriptor.GetProperties(value, attributes);
	}

	public override bool GetPropertiesSupported(ITypeDescriptorContext context)
	{
		return true;
	}
}
