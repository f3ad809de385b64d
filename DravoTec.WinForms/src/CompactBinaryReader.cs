/*
 * Reads data in which every byte outside a string was stored as a 16-bit value, keeping the low 8
 * bits of each Int16. ReadString switches to plain byte reads while it runs, so the bytes of a
 * string come through unchanged.
 */
using System.IO;
namespace DravoTec.WinForms
{
	internal sealed class CompactBinaryReader : BinaryReader
	{
		private bool readingString;
		public CompactBinaryReader( Stream input ) : base( input )
		{
		}
		public override byte ReadByte()
		{
			if( readingString )
			{
				return base.ReadByte();
			}
			// Example: a stored Int16 of 0x0141 gives the byte 0x41.
			return (byte)base.ReadInt16();
		}
		public override byte[] ReadBytes( int count )
		{
			if( readingString )
			{
				return base.ReadBytes( count );
			}
			byte[] bytes = new byte[ count ];
			for( int i = 0; i < count; i++ )
			{
				bytes[ i ] = (byte)base.ReadInt16();
			}
			return bytes;
		}
		public override string ReadString()
		{
			readingString = true;
			string value = base.ReadString();
			readingString = false;
			return value;
		}
	}
}
