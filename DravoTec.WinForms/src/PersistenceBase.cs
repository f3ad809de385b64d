using System;
using System.Globalization;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	// Base of the binary archives (BinaryPersister writes, BinaryPersistReader reads): the state an
	// IPersistBase carries besides its Serialize calls. Binary files hold no element names, fields
	// follow in a fixed order, so every element is always open.
	internal abstract class PersistenceBase
	{
		protected PersFlags persistFlags;
		protected CultureInfo culture = CultureInfo.CurrentCulture;
		protected EventHandler createObjectHandler;
		private int fileContents;
		private int fileVersion;

		protected PersistenceBase()
		{
		}

		public PersFlags Flags { get { return persistFlags; } set { persistFlags = value; } }
		public int FileContents { get { return fileContents; } set { fileContents = value; } }
		public int FileVersion { get { return fileVersion; } set { fileVersion = value; } }
		public CultureInfo Culture { get { return culture; } set { culture = value; } }
		public EventHandler CreateObjectDelegate { get { return createObjectHandler; } set { createObjectHandler = value; } }

		public bool OpenElement(string name)
		{
			return true;
		}

		public void CloseElement()
		{
		}

		// Element type of an array stored by its TypeCode.
		public static Type GetArrayElementType(TypeCode typeCode)
		{
			switch (typeCode)
			{
				case TypeCode.Boolean: return typeof(bool);
				case TypeCode.Char: return typeof(char);
				case TypeCode.SByte: return typeof(sbyte);
				case TypeCode.Byte: return typeof(byte);
				case TypeCode.Int16: return typeof(short);
				case TypeCode.UInt16: return typeof(ushort);
				case TypeCode.Int32: return typeof(int);
				case TypeCode.UInt32: return typeof(uint);
				case TypeCode.Int64: return typeof(long);
				case TypeCode.UInt64: return typeof(ulong);
				case TypeCode.Single: return typeof(float);
				case TypeCode.Double: return typeof(double);
				case TypeCode.Decimal: return typeof(decimal);
				case TypeCode.DateTime: return typeof(DateTime);
				case TypeCode.String: return typeof(string);
				case TypeCode.DBNull: return typeof(DBNull);
				default: return typeof(object);
			}
		}
	}
}
