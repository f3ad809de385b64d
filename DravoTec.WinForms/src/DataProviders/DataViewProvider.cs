using System.ComponentModel;
using System.Data;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Walks the rows of a DataView record by record, its columns being the fields, and reports
	/// the view's changes.
	/// </summary>
	internal class DataViewProvider : IDataProvider
	{
		DataView m_view;
		int m_position = -1;
		event DataChangedEventHandler m_dataChanged;

		public DataViewProvider(DataView view)
		{
			m_view = view;
			m_view.ListChanged += new ListChangedEventHandler(OnListChanged);
		}

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			return ((ITypedList)m_view).GetItemProperties(null);
		}

		/// <summary>The DataRowView of the current record.</summary>
		object IDataProvider.Current
		{
			get { return m_view[m_position]; }
		}

		/// <summary>-1 stands before the first record.</summary>
		int IDataProvider.Position
		{
			get { return m_position; }
			set { m_position = value; }
		}

		int IDataProvider.Count
		{
			get { return m_view.Count; }
		}

		bool IDataProvider.MoveNext()
		{
			if (m_position + 1 >= m_view.Count)
				return false;
			m_position++;
			return true;
		}

		DataProviderFlags IDataProvider.Flags
		{
			get { return DataProviderFlags.ColumnNames | DataProviderFlags.ChangedEvent | DataProviderFlags.Repeatable; }
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add { m_dataChanged += value; }
			remove { m_dataChanged -= value; }
		}

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (m_dataChanged != null)
				m_dataChanged(this, new DataChangedEventArgs());
		}
	}

	/// <summary>
	/// Walks the rows of a DataTable, as its default view shows them.
	/// </summary>
	internal sealed class DataTableProvider : DataViewProvider
	{
		public DataTableProvider(DataTable table) : base(table.DefaultView)
		{
		}
	}
}
