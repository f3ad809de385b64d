using System;
using System.ComponentModel;
using System.Data;
using DravoTec.WinForms.Internal;
using PropertyDescriptor = System.ComponentModel.PropertyDescriptor;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// A specialized data provider for System.Data.IDataReader.
	/// </summary>
	public sealed class DataReaderProvider : IDataProvider
	{
		/// <summary>
		/// Initializes a new instance of the DataReaderProvider class.
		/// </summary>
		public DataReaderProvider()
		{
			// Only this constructor starts the index at -1; the other leaves it at 0.
			m_index = -1;
		}

		/// <summary>
		/// Initializes a new instance of the DataReaderProvider class with specified
		/// reader.
		/// </summary>
		/// <param name="dataReader">
		/// Data reader.
		/// </param>
		public DataReaderProvider(IDataReader dataReader)
		{
			m_dataReader = dataReader;
		}
		/// <summary>
		/// Gets or sets DataReader property. 
		/// This property should be set before passing the DataReaderProvider 
		/// to Series.DataSource
		/// </summary>
		public IDataReader DataReader
		{
			get { return m_dataReader; }
			set { m_dataReader = value; }
		}
		#region IDataProvider implementation

		/// <summary>
		/// The reader itself is the current item; column descriptors read the active row straight
		/// from it.
		/// </summary>
		object IDataProvider.Current
		{
			get { return m_dataReader; }
		}

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			int index = 0;
			// One descriptor per schema row, in ordinal order, so each descriptor's index matches
			// the reader's column ordinal.
			DataTable schema = m_dataReader.GetSchemaTable();
			PropertyDescriptor[] properties =
				new PropertyDescriptor[schema.Rows.Count];
			foreach (DataRow row in schema.Rows)
			{
				properties[index] = new DataReaderColumnDescriptor(
					(string)row["ColumnName"], 
					index, 
					(Type)row["DataType"]);
				++index;
			}
			return new PropertyDescriptorCollection(properties);
		}

		/// <summary>
		/// A forward-only reader has no position or count, so both report -1.
		/// </summary>
		int IDataProvider.Position
		{
			get { return -1; }
			set {}
		}

		int IDataProvider.Count
		{
			get { return -1; }
		}

		bool IDataProvider.MoveNext()
		{
			++m_index;
			// Each call consumes one row; rows cannot be re-read afterwards.
			return m_dataReader.Read();
		}

		DataProviderFlags IDataProvider.Flags
		{
			get 
			{ 
				return 
					DataProviderFlags.ColumnNames;
			}
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add {}
			remove {}
		}

		#endregion
		#region Fields
		private IDataReader m_dataReader;
		private int m_index;
		#endregion
	}

	/// <summary>
	/// Reads a single column from the reader's current row by ordinal.
	/// </summary>
	internal sealed class DataReaderColumnDescriptor : TypedDescriptor
	{
		public DataReaderColumnDescriptor(string name, int readerIndex, Type type):
			base(name, type)
		{
			m_readerIndex = readerIndex;
		}

		public override object GetValue(object readerObj)
		{
			IDataReader reader = (IDataReader)readerObj;
			return reader.GetValue(m_readerIndex);
		}

		#region Fields
		private int m_readerIndex;
		#endregion
	}
}
