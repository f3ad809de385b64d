using System;
using System.Collections;
using System.Xml.XPath;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Represents an XML column descriptor.
	/// </summary>
	public class XmlColumn
	{
		private string name;
		private string description;
		private Type type;

		#region public properties

		/// <summary>
		/// Gets or sets the column name.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets or sets the column description.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Gets or sets the column type.
		/// </summary>
		public Type Type
		{
			get { return type; }
			set { this.type = value; }
		}

		#endregion
		#region construction

		/// <summary>
		/// Creates a new instance of XmlColumn.
		/// </summary>
		/// <param name="name">name of the column</param>
		/// <param name="type">type of the column</param>
		public XmlColumn(string name, Type type)
		{
			this.name = name;
			this.type = type;
		}

		/// <summary>
		/// Creates a new instance of XmlColumn.
		/// </summary>
		/// <param name="name">name of the column</param>
		/// <param name="type">type of the column</param>
		/// <param name="description">description of the column</param>
		public XmlColumn(string name, Type type, string description)
		{
			this.name = name;
			this.type = type;
			this.description = description;
		}

		#endregion
	}

	/// <summary>
	/// Represents a collection of XML column descriptors.
	/// </summary>
	public sealed class XmlColumnCollection : ICollection
	{
		private ArrayList list;

		#region construction

		internal XmlColumnCollection()
		{
			list = new ArrayList();
		}

		#endregion
		#region public

		/// <summary>
		/// Gets an XmlColumn object at the specified index.
		/// </summary>
		public XmlColumn this[int n]
		{
			get { return ((XmlColumn)list[n]); }
		}

		/// <summary>
		/// Inserts an XmlColumn object at the specified index.
		/// </summary>
		public void Insert(int index, XmlColumn xmlColumn)
		{
			list.Insert(index, xmlColumn);
		}

		/// <summary>
		/// Adds an XmlColumn object at the end of the collection.
		/// </summary>
		public void Add(XmlColumn xmlColumn)
		{
			list.Add(xmlColumn);
		}

		#endregion
		#region ICollection Members

		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			get { return list.IsSynchronized; }
		}

		/// <summary>
		/// Gets the number of column objects contained in the collection.
		/// </summary>
		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// Copies the collection to an Array. 
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			list.CopyTo(array, index);
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection. 
		/// </summary>
		public object SyncRoot
		{
			get { return list.SyncRoot; }
		}

		#endregion
		#region IEnumerable Members

		/// <summary>
		/// Returns an enumerator that can iterate through the collection of columns.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
		#endregion
	}
}
