/*
 * Reads a binary stream back into an object graph as the reading side of IPersistBase. Start must
 * run first: it checks the header, records the root's assembly and namespace, and may switch to a
 * compact reader. Each Serialize overload then fills its value from the next bytes, so calls must
 * follow the writer's order. Objects, fonts and types carry a 64-bit id that is looked up in and
 * added to the registry, so a repeated reference yields the instance already built. ReadObject
 * dispatches on a kind byte to colors, points, arrays, lists or IPersistable contents, and the
 * Merge flag fills existing objects instead of replacing them.
 */
#define TRACE
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using DravoTec.WinForms.Internal;
using System.IO;
namespace DravoTec.WinForms
{
	internal sealed class BinaryPersistReader : PersistenceBase, IPersistBase
	{
		private BinaryReader reader;
		/// <summary>
		/// Maps stream ids to the objects, types and assemblies already read, so every later
		/// occurrence of an id resolves to the same instance.
		/// </summary>
		private ObjectRegistry registry;
		private string storedAssemblyName;
		/// <summary>
		/// Set by Start; ReadType uses these to rewrite stored namespaces, e.g. stored "A.B" and
		/// target "C.D" turn "A.B.Charts" into "C.D.Charts".
		/// </summary>
		private string targetNamespace;
		private string storedNamespace;
		private Assembly targetAssembly;
		/// <summary>
		/// True when the format word's low byte is 1; it selects a separate type-resolution path in
		/// ReadType.
		/// </summary>
		private bool compact;
		public BinaryPersistReader(Stream stream)
		{
			reader = new BinaryReader(stream);
			registry = new ObjectRegistry();
		}
		public bool Serialize(string name, ref bool value, bool defaultValue)
		{
			// The name and default are ignored: values are read purely by position.
			value = reader.ReadBoolean();
			return true;
		}
		bool IPersistBase.Serialize(string name, ref int value, int defaultValue)
		{
			value = reader.ReadInt32();
			return true;
		}
		bool IPersistBase.Serialize(string name, ref short value, short defaultValue)
		{
			value = reader.ReadInt16();
			return true;
		}
		bool IPersistBase.Serialize(string name, ref double value, double defaultValue)
		{
			value = reader.ReadDouble();
			return true;
		}
		bool IPersistBase.Serialize(string name, ref float value, float defaultValue)
		{
			value = reader.ReadSingle();
			return true;
		}
		public bool Serialize(string name, ref string value)
		{
			// A flag byte separates null from a string: 0 gives null, anything else is followed by
			// a length-prefixed string.
			if (reader.ReadByte() != 0)
			{
				value = reader.ReadString();
			}
			else
			{
				value = null;
			}
			return true;
		}
		bool IPersistBase.Serialize(string name, ref Color value)
		{
			// Colors go through ReadObject with id 0, so they are never registered; kind byte 1,
			// then struct kind 1, reaches ReadColor.
			value = (Color)ReadObject(value, "A", 0, 0L);
			return true;
		}
		bool IPersistBase.Serialize(string name, ref Point value)
		{
			value.X = reader.ReadInt32();
			value.Y = reader.ReadInt32();
			return true;
		}
		bool IPersistBase.Serialize(string name, ref Image value)
		{
			// The length is read before the old image is disposed, and a length of 0 leaves value
			// null.
			int length = reader.ReadInt32();
			if (value != null)
			{
				value.Dispose();
				value = null;
			}
			if (length != 0)
			{
				byte[] buffer = new byte[length];
				reader.Read(buffer, 0, length);
				MemoryStream ms = new MemoryStream(buffer);
				value = Image.FromStream(ms);
			}
			return true;
		}
		bool IPersistBase.Serialize(string name, ref Font value)
		{
			bool isNew;
			long id;
			object existing = ReadReference(out isNew, out id);
			// Both a known id (a shared font) and id 0 (value becomes null) return false without
			// reading more bytes.
			if (!isNew)
			{
				value = (Font)existing;
				return false;
			}
			int count = 0;
			float size = 8f;
			FontStyle fontStyle = FontStyle.Regular;
			((IPersistBase)this).Serialize(name, ref count, 1);
			string[] families = new string[count];
			for (int i = 0; i < count; i++)
			{
				string family = null;
				Serialize(name, ref family);
				families[i] = family;
			}
			((IPersistBase)this).Serialize(name, ref size, 8f);
			fontStyle = (FontStyle)ReadEnum(name, fontStyle, FontStyle.Regular);
			// Only the first family name is used; the others are still read to keep the stream in
			// step.
			value = new Font(families[0], size, fontStyle, GraphicsUnit.Point);
			registry.SetObject(value, id);
			return true;
		}
		public Enum ReadEnum(string name, Enum value, Enum defaultValue)
		{
			ulong number;
			// Enums backed by int are stored in 4 bytes, every other underlying type in 8; value
			// must be non-null because its type picks the width.
			if (Enum.GetUnderlyingType(value.GetType()) == typeof(int))
			{
				number = reader.ReadUInt32();
			}
			else
			{
				number = reader.ReadUInt64();
			}
			return (Enum)Enum.ToObject(value.GetType(), number);
		}
		Enum IPersistBase.Serialize(string name, Enum value, Enum defaultValue)
		{
			return ReadEnum(name, value, defaultValue);
		}
		public object Serialize(string name, object value, string typeName, ObjFlags flags)
		{
			bool isNew;
			long id;
			// Id 0 returns null and a known id returns the registered object; only an unseen id
			// reads a body.
			object result = ReadReference(out isNew, out id);
			if (!isNew)
			{
				return result;
			}
			if (typeName != null)
			{
				// Passing a type name always sets the TypeName flag.
				flags |= ObjFlags.TypeName;
			}
			return ReadObject(value, typeName, flags, id);
		}
		public bool Start(object root, string header, PersFlags flags)
		{
			// The header is compared character by character; on a mismatch it returns false before
			// any state is set.
			int length = header.Length;
			char[] chars = reader.ReadChars(length);
			int i = 0;
			while (i < length)
			{
				if (chars[i] != header[i])
				{
					return false;
				}
				i++;
			}
			targetAssembly = root.GetType().Assembly;
			targetNamespace = root.GetType().Namespace;
			// The format word's low byte chooses the encoding; the Int32 after it is read and
			// discarded.
			ushort format = reader.ReadUInt16();
			reader.ReadInt32();
			if ((format & 255) == 1)
			{
				// The compact reader wraps the same base stream, so reading continues at the
				// current position, and the names below are read through it.
				reader = new CompactBinaryReader(reader.BaseStream);
				persistFlags |= PersFlags.Compact;
				compact = true;
			}
			else
			{
				compact = false;
			}
			storedAssemblyName = reader.ReadString();
			storedNamespace = reader.ReadString();
			return true;
		}
		public void Dispose()
		{
		}
		public bool CanSerialize(string name)
		{
			return false;
		}
		private object ReadReference(out bool isNew, out long id)
		{
			// Id 0 means null; a nonzero id missing from the registry means a body follows, and
			// the caller must register the result under that id.
			id = reader.ReadInt64();
			if (id != 0L)
			{
				object existing = registry.GetObject(id);
				if (existing != null)
				{
					isNew = false;
					return existing;
				}
				isNew = true;
				return null;
			}
			isNew = false;
			return null;
		}
		/// <summary>
		/// Reads a type record: id, a has-assembly flag, then assembly id, assembly name (only for
		/// an unseen assembly id), namespace and type name.
		/// </summary>
		private Type ReadType(object value, string typeName, out bool isNew, out long id)
		{
			isNew = true;
			id = reader.ReadInt64();
			if (id == 0L)
			{
				return null;
			}
			Type type = (Type)registry.GetObject(id);
			// The flag is consumed even when the type is already known, so the layout stays fixed.
			bool hasAssembly = reader.ReadBoolean();
			if (type != null)
			{
				isNew = false;
				return type;
			}
			if (hasAssembly)
			{
				long assemblyId = reader.ReadInt64();
				Assembly assembly = (Assembly)registry.GetObject(assemblyId);
				if (assembly == null)
				{
					string assemblyName = reader.ReadString();
					// An empty name or the stored root assembly's name maps to the root object's
					// own assembly.
					if (assemblyName.Length == 0 || assemblyName == storedAssemblyName)
					{
						assembly = targetAssembly;
					}
					else
					{
						assembly = PaletteNameCodec.a(assemblyName, (persistFlags & PersFlags.LoadAssemblies) != 0);
					}
					registry.SetObject(assembly, assemblyId);
				}
				string typeNamespace = reader.ReadString();
				string storedTypeName = reader.ReadString();
				if (assembly != targetAssembly)
				{
					typeNamespace = PaletteNameCodec.b(typeNamespace);
				}
				else
				{
					typeNamespace = typeNamespace.Replace(storedNamespace, targetNamespace);
				}
				if (compact)
				{
					type = PaletteNameCodec.a(type, value, assembly, storedTypeName, typeNamespace);
				}
				else
				{
					// No dot is inserted here, unlike the fallback that joins targetNamespace and
					// typeName.
					string fullName = typeNamespace + storedTypeName;
					type = assembly.GetType(fullName);
					// If lookup fails, an existing value's type is used; otherwise every type in
					// the assembly is compared by FullName.
					if (type == null)
					{
						if (value != null)
						{
							type = value.GetType();
						}
						else
						{
							Type[] types = assembly.GetTypes();
							int i = 0;
							while (i < types.Length)
							{
								Type candidate = types[i];
								if (candidate.FullName == fullName)
								{
									type = candidate;
									break;
								}
								i++;
							}
						}
					}
				}
				if (type == null)
				{
					Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Serializing: Type is null {0}{1}", typeNamespace, storedTypeName));
				}
			}
			else
			{
				if (value != null)
				{
					type = value.GetType();
				}
				else
				{
					type = targetAssembly.GetType(targetNamespace + "." + typeName);
				}
				if (type == null)
				{
					Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Serializing: Type is null {0}.{1}", targetNamespace, typeName));
				}
			}
			if (type != null)
			{
				// Only a resolved type is registered; a null result leaves the id free.
				registry.SetObject(type, id);
			}
			return type;
		}
		private Type ReadType()
		{
			bool isNew;
			long id;
			return ReadType(null, null, out isNew, out id);
		}
		private void ReadListItems(object list, ObjFlags flags)
		{
			// With Merge, existing items are kept and read into; otherwise the list is emptied
			// first.
			bool keepItems = (persistFlags & PersFlags.Merge) != 0;
			PropertyInfo itemProperty = null;
			// One TypeCode is stored for all items of the list.
			TypeCode itemTypeCode = (TypeCode)reader.ReadInt16();
			ObjFlags itemFlags = 0;
			if ((flags & ObjFlags.Notify) != 0)
			{
				itemFlags = ObjFlags.Notify;
			}
			IListPersist listPersist = list as IListPersist;
			if (listPersist != null)
			{
				int[] firstIndex;
				object current;
				// A probe with no item gets the first index; if there is none, listPersist is
				// dropped and items are added through the generic path.
				listPersist.EnumeratedItemToIndex(null, out firstIndex, out current);
				if (!keepItems)
				{
					listPersist.Clear();
				}
				if (firstIndex == null)
				{
					listPersist = null;
				}
			}
			else if (keepItems)
			{
				if (list != null)
				{
					// A merge into a plain list fetches existing items through an Item(int)
					// indexer at the same position.
					itemProperty = list.GetType().GetProperty("Item", new Type[] { typeof(int) });
				}
			}
			else
			{
				PaletteNameCodec.a(list);
			}
			int index = 0;
			// Each item is preceded by a nonzero byte; a zero byte ends the list.
			while (reader.ReadByte() != 0)
			{
				object item = null;
				int[] itemIndex = null;
				bool readItem = true;
				try
				{
					if (listPersist != null)
					{
						itemIndex = (int[])Serialize(null, null, null, ObjFlags.Index);
						// A null index skips the value entirely.
						if (itemIndex == null)
						{
							readItem = false;
						}
						else if (keepItems)
						{
							item = listPersist.ItemFromIndex(itemIndex);
						}
					}
					else if (keepItems && itemProperty != null)
					{
						item = itemProperty.GetValue(list, new object[] { index });
					}
				}
				catch
				{
				}
				if (readItem)
				{
					// A merge reads into the items the list has and adds those it lacks.
					bool found = item != null;
					item = ReadValue(item, null, itemTypeCode, false, itemFlags);
					if (!keepItems || !found)
					{
						if (listPersist == null)
						{
							PaletteNameCodec.a(list, item);
						}
						else
						{
							listPersist.SetItem(itemIndex, item);
						}
					}
				}
				// The index counts every entry, skipped ones included, so it tracks the writer's
				// positions.
				index++;
			}
		}
		private object ReadArray(Array array, ObjFlags flags)
		{
			ObjFlags itemFlags = 0;
			if ((flags & ObjFlags.Notify) != 0)
			{
				itemFlags = ObjFlags.Notify;
			}
			Type elementType;
			TypeCode typeCode;
			// The element type comes from the TypeCode for primitives, or from a type record when
			// the code is Object.
			if (reader.ReadBoolean())
			{
				typeCode = (TypeCode)reader.ReadInt16();
				if (typeCode != TypeCode.Object)
				{
					elementType = PersistenceBase.GetArrayElementType(typeCode);
				}
				else
				{
					elementType = ReadType();
					typeCode = Type.GetTypeCode(elementType);
				}
			}
			else
			{
				elementType = null;
				typeCode = TypeCode.Object;
			}
			reader.ReadInt32();
			int length = reader.ReadInt32();
			Array result = array;
			// An existing array is reused only with KeepExisting and an equal length; e.g. length
			// 3 against a stored 5 allocates a new array.
			if ((flags & ObjFlags.KeepExisting) == 0 || array == null || length != array.Length)
			{
				result = Array.CreateInstance(elementType, length);
			}
			// Int32 and Double arrays are read as raw values; other element types carry a type
			// code per item.
			if (typeCode == TypeCode.Int32)
			{
				int[] values = (int[])result;
				for (int i = 0; i < length; i++)
				{
					values[i] = reader.ReadInt32();
				}
			}
			else if (typeCode == TypeCode.Double)
			{
				double[] values = (double[])result;
				for (int i = 0; i < length; i++)
				{
					values[i] = reader.ReadDouble();
				}
			}
			else
			{
				for (int i = 0; i < length; i++)
				{
					object item = null;
					if ((persistFlags & PersFlags.Merge) != 0 && array != null && i < array.Length)
					{
						item = array.GetValue(i);
					}
					result.SetValue(ReadValue(item, null, TypeCode.Empty, true, itemFlags), i);
				}
			}
			return result;
		}
		private Color ReadColor()
		{
			// Code -1 means explicit ARGB bytes follow, -2 is Color.Empty, and any other code is a
			// KnownColor value.
			short code = reader.ReadInt16();
			if (code != -1)
			{
				if (code == -2)
				{
					return Color.Empty;
				}
				return Color.FromKnownColor((KnownColor)code);
			}
			else
			{
				byte alpha = reader.ReadByte();
				byte red = reader.ReadByte();
				byte green = reader.ReadByte();
				byte blue = reader.ReadByte();
				// Alpha 0 returns Transparent whatever the RGB bytes are.
				if (alpha == 0)
				{
					return Color.Transparent;
				}
				return Color.FromArgb(alpha, red, green, blue);
			}
		}
		private Point ReadPoint()
		{
			int x = reader.ReadInt32();
			int y = reader.ReadInt32();
			return new Point(x, y);
		}
		private object ReadObject(object value, string typeName, ObjFlags flags, long id)
		{
			object original = value;
			// Without Merge or KeepExisting the passed value is dropped so a fresh instance is
			// built; original stays as a fallback.
			if ((persistFlags & PersFlags.Merge) == 0 && (flags & ObjFlags.KeepExisting) == 0)
			{
				value = null;
			}
			byte kind = reader.ReadByte();
			// Kind 5 reads nothing more and returns value, which may have been cleared to null.
			if (kind == 5)
			{
				return value;
			}
			if (kind == 1)
			{
				// Struct kind 1 is a color and 4 a point; any other kind returns null without
				// reading further.
				byte structKind = reader.ReadByte();
				if (structKind == 1)
				{
					return ReadColor();
				}
				if (structKind == 4)
				{
					return ReadPoint();
				}
				return null;
			}
			if (kind == 4)
			{
				return ReadArray(value as Array, flags);
			}
			bool isNew;
			long typeId;
			Type type = ReadType(value, typeName, out isNew, out typeId);
			if (type == null && value == null)
			{
				return null;
			}
			bool notify = (flags & ObjFlags.Notify) != 0;
			object result;
			// The existing instance is kept if its type matches or KeepExisting is set.
			if (value != null && (type == value.GetType() || (flags & ObjFlags.KeepExisting) != 0))
			{
				result = value;
			}
			else
			{
				EventHandler handler = null;
				if (notify)
				{
					handler = createObjectHandler;
				}
				result = PaletteNameCodec.a(type, handler, targetAssembly);
				if (result == null)
				{
					// If no instance could be created, the original value is used even when it was
					// dropped above.
					result = original;
				}
			}
			if (id != 0L)
			{
				// Registering before the contents are read lets references back to this object
				// inside its own contents resolve to it.
				registry.SetObject(result, id);
			}
			if (kind == 2)
			{
				// After the list items another kind byte follows; a second 2 means entries follow
				// through the loop below.
				ReadListItems(result, flags);
				kind = reader.ReadByte();
			}
			switch (kind)
			{
			case 0:
				IPersistable persistable = result as IPersistable;
				if (persistable != null)
				{
					persistable.Serialize(false, this);
				}
				break;
			case 2:
				// The index steps by 2 and names each entry through Serialize using the base
				// class's culture; this path returns before the deserialization callback.
				for (int index = 0; reader.ReadByte() != 0; index += 2)
				{
					object item = Serialize(index.ToString(culture), null, null, 0);
					PaletteNameCodec.a(result, item);
				}
				return result;
			}
			// The callback runs after the contents are read, for kind 0 and any kind not handled
			// above.
			IDeserializationCallback callback = result as IDeserializationCallback;
			if (callback != null)
			{
				callback.OnDeserialization(null);
			}
			return result;
		}
		private object ReadValue(object value, string name, TypeCode typeCode, bool readTypeCode, ObjFlags flags)
		{
			if (readTypeCode)
			{
				typeCode = (TypeCode)reader.ReadInt16();
			}
			if (typeCode == TypeCode.Object)
			{
				byte kind = reader.ReadByte();
				// Kind 0 is an enum: a type record, then the underlying value tagged with its own
				// type code.
				if (kind == 0)
				{
					bool isNew;
					long id;
					Type enumType = ReadType(value, null, out isNew, out id);
					return Enum.ToObject(enumType, ReadValue(null, name, TypeCode.Empty, true, flags));
				}
				if (kind == 1)
				{
					return ReadObject(value, null, 0, 0L);
				}
				if (kind == 3)
				{
					return ReadArray(null, 0);
				}
				if (kind == 4)
				{
					return ReadPoint();
				}
				// Any other kind goes through Serialize, which starts with a reference id.
				return Serialize(name, value, null, flags);
			}
			switch (typeCode)
			{
			case TypeCode.Empty:
				return null;
			case TypeCode.DBNull:
				return null;
			case TypeCode.Boolean:
				return reader.ReadBoolean();
			case TypeCode.Char:
				return reader.ReadChar();
			case TypeCode.SByte:
				return reader.ReadSByte();
			case TypeCode.Byte:
				return reader.ReadByte();
			case TypeCode.Int16:
				return reader.ReadInt16();
			case TypeCode.UInt16:
				return reader.ReadUInt16();
			case TypeCode.Int32:
				return reader.ReadInt32();
			case TypeCode.UInt32:
				return reader.ReadUInt32();
			case TypeCode.Int64:
				return reader.ReadInt64();
			case TypeCode.UInt64:
				return reader.ReadUInt64();
			case TypeCode.Single:
				return reader.ReadSingle();
			case TypeCode.Double:
				return reader.ReadDouble();
			case TypeCode.Decimal:
				return reader.ReadDecimal();
			case TypeCode.DateTime:
				// DateTime is stored as a double and converted by AxisFormatHelper.ToDateTime.
				return AxisFormatHelper.ToDateTime(reader.ReadDouble());
			case TypeCode.String:
				return reader.ReadString();
			default:
				break;
			}
			// Codes not listed read nothing and yield null.
			return null;
		}
	}
}
