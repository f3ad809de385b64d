/*
 * Writes an object graph to a stream as positional binary through one BinaryWriter; the name and
 * defaultValue arguments are never written, so a reader must ask for the same fields in the same
 * order. Start must run first, because it writes the header and records the root assembly that
 * WriteType compares against. Objects, fonts, types and assemblies share one ObjectIDGenerator, so
 * each is written in full only the first time it is met and afterwards as its id alone.
 * SerializeObject, SerializeValue, SerializeList and SerializeArray call one another, putting a
 * one-byte kind marker before each nested value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime;
using System.Runtime.Serialization;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms
{
	internal sealed class BinaryPersister : PersistenceBase, IPersistBase
	{
		private BinaryWriter		writer;
		/// <summary>
		/// One id space for objects, types and assemblies; its ids start at 1, so the 0 that
		/// WriteObjectId writes can only mean null.
		/// </summary>
		private ObjectIDGenerator	idGenerator;
		/// <summary>
		/// Set by Start; WriteType writes an empty assembly name for types from this assembly.
		/// </summary>
		private Assembly			rootAssembly;
		/// <summary>
		/// The VBIL flag set here is passed on to the name codec by GetAssemblyName.
		/// </summary>
		public BinaryPersister( Stream stream ) : base()
		{
			writer = new BinaryWriter( stream );
			idGenerator = new ObjectIDGenerator();
			persistFlags |= PersFlags.VBIL;
		}
		private string GetAssemblyName( Assembly assembly )
		{
			return PaletteNameCodec.a( assembly, ((persistFlags & PersFlags.VBIL) != 0) );
		}
		/// <summary>
		/// The primitive overloads write the raw value with no marker and always return true.
		/// </summary>
		public bool Serialize( string name, ref bool value, bool defaultValue )
		{
			writer.Write( value );
			return true;
		}
		bool IPersistBase.Serialize( string name, ref int value, int defaultValue )
		{
			writer.Write( value );
			return true;
		}
		bool IPersistBase.Serialize( string name, ref short value, short defaultValue )
		{
			writer.Write( value );
			return true;
		}
		bool IPersistBase.Serialize( string name, ref double value, double defaultValue )
		{
			writer.Write( value );
			return true;
		}
		bool IPersistBase.Serialize( string name, ref float value, float defaultValue )
		{
			writer.Write( value );
			return true;
		}
		/// <summary>
		/// A leading 1 or 0 tells a string, even an empty one, apart from null; BinaryWriter
		/// length-prefixes the string itself.
		/// </summary>
		public bool Serialize( string name, ref string value )
		{
			if( value != null )
			{
				writer.Write( (byte)1 );
				writer.Write( value );
			}
			else
			{
				writer.Write( (byte)0 );
			}
			return true;
		}
		/// <summary>
		/// Writes two bytes of 1, then a short: -2 for an empty color, the KnownColor value for a
		/// system color, otherwise -1 followed by the A, R, G and B bytes. Example:
		/// Color.FromArgb(255, 255, 0, 0) writes 1, 1, -1, 255, 255, 0, 0.
		/// </summary>
		bool IPersistBase.Serialize( string name, ref Color value )
		{
			writer.Write( (byte)1 );
			writer.Write( (byte)1 );
			if( value.IsEmpty )
			{
				writer.Write( (short)-2 );
			}
			else if( value.IsSystemColor )
			{
				writer.Write( (short)value.ToKnownColor() );
			}
			else
			{
				writer.Write( (short)-1 );
				writer.Write( value.A );
				writer.Write( value.R );
				writer.Write( value.G );
				writer.Write( value.B );
			}
			return true;
		}
		bool IPersistBase.Serialize( string name, ref Point value )
		{
			writer.Write( value.X );
			writer.Write( value.Y );
			return true;
		}
		/// <summary>
		/// Writes an int byte count and then the encoded image, with a count of 0 standing for
		/// null.
		/// </summary>
		bool IPersistBase.Serialize( string name, ref Image value )
		{
			if( value != null )
			{
				MemoryStream ms = new MemoryStream();
				try
				{
					// If saving in the image's RawFormat throws ArgumentException or COMException,
					// the image is saved again as PNG.
					value.Save( ms, value.RawFormat );
				}
				catch( ArgumentException )
				{
					value.Save( ms, ImageFormat.Png );
				}
				catch( System.Runtime.InteropServices.COMException )
				{
					value.Save( ms, ImageFormat.Png );
				}
				byte[] imageBytes = ms.ToArray();
				writer.Write( imageBytes.Length );
				writer.Write( imageBytes );
			}
			else
			{
				writer.Write( 0 );
			}
			return true;
		}
		/// <summary>
		/// Only the first time a font instance is met does a body follow its id: version 1, the
		/// name with its null marker, the point size and the style. Later occurrences, and null,
		/// write the id alone.
		/// </summary>
		bool IPersistBase.Serialize( string name, ref Font value )
		{
			if( WriteObjectId( value ) )
			{
				FontStyle	style = value.Style;
				string		fontName = value.Name;
				int			version = 1;
				float		size = value.SizeInPoints;
				((IPersistBase)this).Serialize( name, ref version, 1 );
				Serialize( name, ref fontName );
				((IPersistBase)this).Serialize( name, ref size, 8f );
				SerializeEnum( name, style, FontStyle.Regular );
			}
			return true;
		}
		/// <summary>
		/// Enums whose underlying type is int take 4 bytes; every other underlying type is widened
		/// to Int64 and takes 8. Both use the culture field.
		/// </summary>
		public Enum SerializeEnum( string name, Enum value, Enum defaultValue )
		{
			if( Enum.GetUnderlyingType( value.GetType() ) == typeof( int ) )
				writer.Write( Convert.ToInt32( value, culture ) );
			else
				writer.Write( Convert.ToInt64( value, culture ) );
			return value;
		}
		Enum IPersistBase.Serialize( string name, Enum value, Enum defaultValue )
		{
			return SerializeEnum( name, value, defaultValue );
		}
		/// <summary>
		/// Writes the object's id, and writes its body through SerializeObject only the first time.
		/// A non-null className adds NotPureAssemblyQualified, which makes WriteType leave out the
		/// type's names.
		/// </summary>
		public object Serialize( string name, object value, string className, ObjFlags flags )
		{
			if( WriteObjectId( value ) )
			{
				if( className != null )
				{
					flags |= ObjFlags.NotPureAssemblyQualified;
				}
				SerializeObject( value, flags );
			}
			return value;
		}
		/// <summary>
		/// The header is: the signature chars with no length prefix, version 0 as a ushort and then
		/// as an int, the root assembly name, and the root namespace, empty when there is none.
		/// </summary>
		public bool Start( object root, string signature, PersFlags flags )
		{
			ushort majorVersion = 0;
			int minorVersion = 0;
			writer.Write( signature.ToCharArray() );
			writer.Write( majorVersion );
			writer.Write( minorVersion );
			Type rootType = root.GetType();
			rootAssembly = rootType.Assembly;
			writer.Write( GetAssemblyName( rootAssembly ) );
			string rootNamespace = rootType.Namespace;
			if( rootNamespace == null )
			{
				rootNamespace = string.Empty;
			}
			writer.Write( rootNamespace );
			return true;
		}
		/// <summary>
		/// Only flushes; the writer is not closed, so this class does not close the stream.
		/// </summary>
		public void Dispose()
		{
			writer.Flush();
		}
		public bool CanSerialize( string name )
		{
			return true;
		}
		/// <summary>
		/// Returns true only for an object the generator has not seen before, telling the caller to
		/// write its body next; null writes id 0 and returns false.
		/// </summary>
		private bool WriteObjectId( object value )
		{
			if( value == null )
			{
				writer.Write( (long)0 );
				return false;
			}
			long id;
			bool firstTime;
			id = idGenerator.GetId( value, out firstTime );
			writer.Write( id );
			return firstTime;
		}
		/// <summary>
		/// Writes the type id and then a flag saying whether names follow. On a type's first sight
		/// with names on, it writes the assembly id, the assembly name (the first time that
		/// assembly is seen, empty for the root assembly), the namespace and the rest of the full
		/// name. Example: for System.Drawing.Point, only the 14-character namespace is cut off, so
		/// the name written is ".Point".
		/// </summary>
		private bool WriteType( Type type, out long typeId, ObjFlags flags )
		{
			bool firstTime;
			typeId = idGenerator.GetId( type, out firstTime );
			writer.Write( typeId );
			if( typeId == 0 )
			{
				return true;
			}
			bool writeName = ( flags & ObjFlags.NotPureAssemblyQualified ) == 0;
			writer.Write( writeName );
			// A type already written, or one written with names off, sends only its id and the
			// flag, so the reader must already know that type.
			if( firstTime && writeName )
			{
				Assembly assembly = type.Assembly;
				bool newAssembly;
				long assemblyId = idGenerator.GetId( assembly, out newAssembly );
				writer.Write( assemblyId );
				if( newAssembly )
				{
					if( assembly != rootAssembly )
					{
						writer.Write( GetAssemblyName( assembly ) );
					}
					else
					{
						writer.Write( string.Empty );
					}
				}
				string typeNamespace = type.Namespace;
				if( typeNamespace == null )
				{
					typeNamespace = string.Empty;
				}
				writer.Write( typeNamespace );
				string typeName = type.FullName.Substring( typeNamespace.Length );
				writer.Write( typeName );
			}
			return firstTime;
		}
		private bool WriteType( Type type )
		{
			long typeId;
			return WriteType( type, out typeId, ObjFlags.None );
		}
		/// <summary>
		/// Writes an item type code taken from an int indexer named Item (Object when there is
		/// none), then every item after a byte 1, then a closing byte 0. A value that is not
		/// IEnumerable writes nothing.
		/// </summary>
		private void SerializeList( Type type, object value )
		{
			TypeCode				itemTypeCode;
			Type					itemType;
			PropertyInfo			indexer;
			IEnumerable				items = value as IEnumerable;
			IListPersist			listPersist = value as IListPersist;
			if( items == null )
			{
				return;
			}
			indexer = type.GetProperty( "Item", new Type[]{ typeof( int ) } );
			if( indexer != null )
			{
				itemType = indexer.PropertyType;
				itemTypeCode = Type.GetTypeCode( itemType );
			}
			else
			{
				itemType = null;
				itemTypeCode = TypeCode.Object;
			}
			writer.Write( (short)itemTypeCode );
			IEnumerator enm = items.GetEnumerator();
			try
			{
				while( enm.MoveNext() )
				{
					object current = enm.Current;
					writer.Write( (byte)1 );
					object item = current;
					bool hasItem = true;
					if( listPersist != null )
					{
						int[] indices;
						// For IListPersist lists, each item is first turned into an index array,
						// written as an array object; a null array writes id 0, and no item value
						// follows it.
						listPersist.EnumeratedItemToIndex( current, out indices, out item );
						Serialize( null, indices, null, ObjFlags.NonSerializable );
						if( indices == null )
						{
							hasItem = false;
						}
					}
					if( hasItem )
					{
						// No per-item type code is written; when itemType is null, each item's
						// runtime type decides how it is encoded.
						SerializeValue( item, itemType, null, false );
					}
				}
			}
			finally
			{
				// The enumerator is disposed even if writing an item throws.
				IDisposable disposable = enm as IDisposable;
				if( disposable != null )
				{
					disposable.Dispose();
				}
			}
			writer.Write( (byte)0 );
		}
		/// <summary>
		/// Writes whether there is an element type, its type code, and a type record for Object
		/// elements, then rank 1 and the length of dimension 0.
		/// </summary>
		private void SerializeArray( Type type, object value )
		{
			Array array = (Array)value;
			TypeCode elementTypeCode;
			Type elementType;
			bool hasElementType = type.HasElementType;
			writer.Write( hasElementType );
			if( hasElementType )
			{
				elementType = type.GetElementType();
				elementTypeCode = Type.GetTypeCode( elementType );
				writer.Write( (short)elementTypeCode );
				if( elementTypeCode == TypeCode.Object )
				{
					WriteType( elementType );
				}
			}
			else
			{
				elementType = null;
				elementTypeCode = TypeCode.Object;
			}
			int rank = 1;
			writer.Write( rank );
			int length = array.GetLength( 0 );
			writer.Write( length );
			// Int32 and Double elements are written raw, with no type code or marker for each
			// element.
			if( elementTypeCode == TypeCode.Int32 )
			{
				int[] ints = (int[])value;
				for( int i = 0; i < length; i++ )
				{
					writer.Write( ints[ i ] );
				}
			}
			else if( elementTypeCode == TypeCode.Double )
			{
				double[] doubles = (double[])value;
				for( int i = 0; i < length; i++ )
				{
					writer.Write( doubles[ i ] );
				}
			}
			else
			{
				IEnumerator enm = array.GetEnumerator();
				try
				{
					while( enm.MoveNext() )
					{
						object item = enm.Current;
						// hasElementType is passed as writeTypeCode, so each element here carries
						// its own type code.
						SerializeValue( item, elementType, null, hasElementType );
					}
				}
				finally
				{
					IDisposable disposable = enm as IDisposable;
					if( disposable != null )
					{
						disposable.Dispose();
					}
				}
			}
		}
		/// <summary>
		/// Markers: 2 means the type and list contents follow; 4 means array data; 0 means an
		/// IPersistable body; 3 and 5 end a record with no further data.
		/// </summary>
		private void SerializeObject( object value, ObjFlags flags )
		{
			bool				typeWritten = false;
			long				typeId;
			IPersistable		persistable;
			Type				type = value.GetType();
			if( ( flags & ObjFlags.GenericPersistable ) != 0 )
			{
				writer.Write( (byte)2 );
				WriteType( type, out typeId, flags );
				typeWritten = true;
				SerializeList( type, value );
			}
			// The NonSerializable route returns at once, so a generic list that is also an
			// IPersistable is not reached here.
			if( ( flags & ObjFlags.NonSerializable ) != 0 )
			{
				writer.Write( (byte)4 );
				SerializeArray( type, value );
				return;
			}
			persistable = value as IPersistable;
			if( persistable != null )
			{
				writer.Write( (byte)0 );
				// After a generic list, a persistable object adds its own fields without writing
				// its type again.
				if( !typeWritten )
				{
					WriteType( type, out typeId, flags );
				}
				// The object writes itself back through this persister's Serialize overloads, so
				// nested objects share the same ids.
				persistable.Serialize( true, this );
				return;
			}
			if( ( flags & ObjFlags.GenericPersistable ) != 0 )
			{
				writer.Write( (byte)3 );
			}
			else
			{
				writer.Write( (byte)5 );
			}
		}
		/// <summary>
		/// Picks the encoding from the TypeCode of the declared type, or of the runtime type when
		/// none is given, and writes that code as a short first when writeTypeCode is set.
		/// Object-coded values get a kind byte: 0 enum, 1 Color or other struct, 2 reference
		/// object, 3 array, 4 Point.
		/// </summary>
		private void SerializeValue( object value, Type type, string name, bool writeTypeCode )
		{
			TypeCode typeCode;
			if( value != null )
			{
				if( type == null )
				{
					type = value.GetType();
				}
				typeCode = Type.GetTypeCode( type );
			}
			else
			{
				typeCode = TypeCode.Empty;
				// A null item of a known class type still gets its marker and a null id.
				if( !writeTypeCode && type != null && !type.IsValueType && !type.IsArray && Type.GetTypeCode( type ) == TypeCode.Object )
				{
					typeCode = TypeCode.Object;
				}
			}
			if( writeTypeCode )
			{
				writer.Write( (short)typeCode );
			}
			if( typeCode == TypeCode.Object )
			{
				if( type.IsEnum )
				{
					writer.Write( (byte)0 );
					WriteType( type );
					// The enum's value is written again through its underlying type, with
					// writeTypeCode passed on.
					SerializeValue( value, Enum.GetUnderlyingType( type ), name, writeTypeCode );
				}
				else if( !type.IsValueType )
				{
					if( !type.IsArray )
					{
						writer.Write( (byte)2 );
						Serialize( name, value, null, ObjFlags.None );
					}
					else
					{
						writer.Write( (byte)3 );
						SerializeArray( type, value );
					}
				}
				else if( value is System.Drawing.Color )
				{
					Color color = (Color)value;
					writer.Write( (byte)1 );
					((IPersistBase)this).Serialize( name, ref color );
				}
				else if( value is System.Drawing.Point )
				{
					System.Drawing.Point point = (System.Drawing.Point)value;
					writer.Write( (byte)4 );
					writer.Write( point.X );
					writer.Write( point.Y );
				}
				else
				{
					// Other structs go through SerializeObject, which writes marker 0 and fields
					// for an IPersistable and marker 5 for any other struct.
					writer.Write( (byte)1 );
					SerializeObject( value, ObjFlags.None );
				}
				return;
			}
			switch( typeCode )
			{
				case TypeCode.Boolean:
					writer.Write( (bool)value );
					break;
				case TypeCode.Char:
					writer.Write( (char)value );
					break;
				case TypeCode.SByte:
					writer.Write( (sbyte)value );
					break;
				case TypeCode.Byte:
					writer.Write( (byte)value );
					break;
				case TypeCode.Int16:
					writer.Write( (short)value );
					break;
				case TypeCode.UInt16:
					writer.Write( (ushort)value );
					break;
				case TypeCode.Int32:
					writer.Write( (int)value );
					break;
				case TypeCode.UInt32:
					writer.Write( (uint)value );
					break;
				case TypeCode.Int64:
					writer.Write( (long)value );
					break;
				case TypeCode.UInt64:
					writer.Write( (ulong)value );
					break;
				case TypeCode.Single:
					writer.Write( (float)value );
					break;
				case TypeCode.Double:
					writer.Write( (double)value );
					break;
				case TypeCode.Decimal:
					writer.Write( (decimal)value );
					break;
				case TypeCode.DateTime:
					System.DateTime dateTime = (System.DateTime)value;
					writer.Write( AxisFormatHelper.FromDateTime( dateTime ) );
					break;
				case TypeCode.String:
					writer.Write( (string)value );
					break;
				// Empty and any code not listed write nothing after the optional type code, so a
				// null with no known class type adds nothing further.
				default:
					break;
			}
		}
	}
}
