/*
 * Reads one column's value from the provider's current XML row and converts it to the column's
 * type. GetValue receives the provider itself as the component and reads the field in one of two
 * ways: from a child element with the field's name, or from an attribute when the row has no
 * children. It then parses the text using the provider's culture and date format.
 */
using System;
using System.Xml.XPath;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.DataProviders
{
	internal class XmlColumnDescriptor : TypedDescriptor
	{
		private string fieldName;
		private string description;
		/// <summary>
		/// The type code is worked out once here, so GetValue can switch on it for every value it
		/// reads.
		/// </summary>
		private TypeCode fieldTypeCode;

		#region construction

		public XmlColumnDescriptor(string name, Type type, string description)
			: base(name, type)
		{
			fieldName = name;
			this.description = description;
			this.fieldTypeCode = Type.GetTypeCode(type);
		}

		#endregion

		/// <summary>
		/// Gets a value indicating the Name of the property to use in an advanced grid display.
		/// </summary>
		/// <remarks>Overridden to define custom display of column.</remarks>
		public override string DisplayName
		{
			get
			{
				if (!String.IsNullOrEmpty(description))
					return description;
				return fieldName;
			}
		}

		public override object GetValue(object component)
		{
			XmlDataProvider provider = (XmlDataProvider)component;
			string res = null;
			XPathNavigator navigator = provider.CurrentNode;
			bool hasChildren = navigator.HasChildren;
			// An explicit RowsAsElements setting overrides whether the node actually has children.
			if (provider.RowsAsElementsSetByUser)
				hasChildren = provider.RowsAsElements;
			if (hasChildren)
			{
				XPathNodeIterator it = navigator.SelectChildren(XPathNodeType.Element);
				foreach (XPathNavigator n in it)
					if (n.Name == fieldName)
					{
						res = n.Value;
						break;
					}
				if (res == null)
					return null;
			}
			else
			{
				// GetAttribute returns an empty string when the attribute is absent, so a missing
				// attribute and an empty one both give null.
				res = navigator.GetAttribute(fieldName, navigator.NamespaceURI);
				if (String.IsNullOrEmpty(res))
					return null;
			}
			// An empty element gives null for non-string columns, while string columns keep the
			// empty text.
			if ((res.Length == 0) && (fieldTypeCode != TypeCode.String))
				return null;
			switch (fieldTypeCode)
			{
				case TypeCode.Boolean:
					return bool.Parse(res);
				case TypeCode.Byte:
					return byte.Parse(res, provider.Culture);
				case TypeCode.Int16:
					return short.Parse(res, provider.Culture);
				case TypeCode.Int32:
					return int.Parse(res, provider.Culture);
				case TypeCode.Single:
					return float.Parse(res, provider.Culture);
				// The text must match DateFormat exactly; GetItemProperties fills it from the
				// culture before it builds these descriptors.
				case TypeCode.DateTime:
					return DateTime.ParseExact(res, provider.DateFormat, provider.Culture);
				case TypeCode.Double:
					return double.Parse(res, provider.Culture);
				case TypeCode.Int64:
					return long.Parse(res, provider.Culture);
				case TypeCode.Decimal:
					return decimal.Parse(res, provider.Culture);
				case TypeCode.SByte:
					return sbyte.Parse(res, provider.Culture);
				case TypeCode.UInt16:
					return ushort.Parse(res, provider.Culture);
				case TypeCode.UInt32:
					return uint.Parse(res, provider.Culture);
				case TypeCode.UInt64:
					return ulong.Parse(res, provider.Culture);
				// Strings and any type codes not listed above return the raw text.
				default:
					return res;
			}
		}
	}
}
