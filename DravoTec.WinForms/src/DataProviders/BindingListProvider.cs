/*
 * Adapts a Windows Forms currency manager to IDataProvider so that bound list data can be read as
 * a run of records. Position, Count, Current and the column descriptors all come from the currency
 * manager. m_noRecords marks the state before the first record. When the source is an
 * IBindingList, or an IListSource whose list is one, its ListChanged events are passed on as
 * DataChanged with empty arguments.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using PropertyDescriptor = System.ComponentModel.PropertyDescriptor;

namespace DravoTec.WinForms.DataProviders
{
	internal class BindingListProvider : IDataProvider
	{
		public BindingListProvider(BindingManagerBase currencyManager, object dataSource)
		{
			m_currencyManager = currencyManager;
			m_noRecords = true;
			m_listSource = dataSource;

			m_listChanged = new ListChangedEventHandler(OnListChanged);
			if (BindingList != null)
				BindingList.ListChanged += m_listChanged;
		}

		#region Construction interface

		/// <summary>
		/// Returns the source when it implements IBindingList, or else the list from its
		/// IListSource when that list implements IBindingList. Otherwise it returns null, and no
		/// change events are hooked.
		/// </summary>
		private IBindingList BindingList
		{
			get 
			{
				IBindingList list = m_listSource as IBindingList;
				if (list != null)
					return list;

				IListSource listSrc = m_listSource as IListSource;
				if (listSrc != null)
				{
					IList aList = listSrc.GetList();
					IBindingList aListWithChanged = aList as IBindingList;

					if (aListWithChanged != null)
						return aListWithChanged;
				}

				return null;
			}
		}
		#endregion

		#region IDataProvider implementation

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			PropertyDescriptorCollection propCollection = 
				m_currencyManager.GetItemProperties();
			if (propCollection.Count > 0)
				return propCollection;

			// An item type with no properties still gets one column, "this", typed as the current
			// item (or as object while the list is empty), so the item itself is charted.
			return new PropertyDescriptorCollection(new PropertyDescriptor[]
				{ new TypedDescriptor("this", m_currencyManager.Count > 0 ? m_currencyManager.Current.GetType() : typeof(object)) });
		}

		object IDataProvider.Current
		{
			get { return m_currencyManager.Current;	}
		}

		int IDataProvider.Position
		{
			get { return !m_noRecords? 
								m_currencyManager.Position: -1;}
			// A negative value means before the first record: the manager is set to 0 and the
			// getter reports -1 until MoveNext runs. For example, -1 gives manager Position 0 and
			// m_noRecords true.
			set	{ 
                m_currencyManager.Position = Math.Max(value, 0);
			    m_noRecords = (value < 0);
        }
		}

		int IDataProvider.Count
		{
			get { return m_currencyManager.Count; }
		}

		/// <summary>
		/// The first call after construction or a negative Position moves nothing; it only exposes
		/// the manager's current item if the list has any. Later calls step forward and stop at the
		/// last item. With three items from position 0, it returns true at 0, 1 and 2, then false.
		/// </summary>
		bool IDataProvider.MoveNext()
		{
			if (m_noRecords)
			{
				m_noRecords = m_currencyManager.Count == 0;
				return !m_noRecords;
			}

			if (m_currencyManager.Position == m_currencyManager.Count - 1)
				return false;

			m_currencyManager.Position++;
			return true;
		}

		DataProviderFlags IDataProvider.Flags
		{
			get 
			{ 
				return 
					DataProviderFlags.ColumnNames |
					DataProviderFlags.DelayReadToBind |
					DataProviderFlags.ChangedEvent;
			}
		}

		#endregion

		#region Data change events
		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			OnDataChanged(new DataChangedEventArgs());
		}

		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add { m_dataChanged += value; }
			remove { m_dataChanged -= value; }
		}

		private void OnDataChanged(DataChangedEventArgs e)
		{
			if (m_dataChanged != null)
				m_dataChanged(this, e);
		}
#endregion
		#region Fields
		private BindingManagerBase m_currencyManager;
		private bool m_noRecords;
		private object m_listSource;
		private ListChangedEventHandler m_listChanged;
		private event DataChangedEventHandler m_dataChanged;
		#endregion
	}
}
