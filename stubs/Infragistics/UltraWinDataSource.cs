// Stand-in for Infragistics.Win.UltraWinDataSource: UltraDataSource, an in-memory table of bands (columns with
// types and defaults, child bands) and rows, bindable to WinForms controls (IBindingList + ITypedList), saved to
// and loaded from its own XML format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Infragistics.Win.UltraWinDataSource
{
    public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);

    public class CellDataUpdatedEventArgs : EventArgs
    {
        public CellDataUpdatedEventArgs(UltraDataColumn column)
        {
            Column = column;
        }

        public UltraDataColumn Column { get; private set; }
    }

    public class UltraDataSource : Component, ISupportInitialize, IListSource
    {
        private readonly UltraDataBand band = new UltraDataBand("Band 0");
        private readonly UltraDataRowsCollection rows;

        /// Raised after a cell's value is set, by code or by a bound control.
        public event CellDataUpdatedEventHandler CellDataUpdated;

        public UltraDataSource()
        {
            rows = new UltraDataRowsCollection(this, band);
        }

        public UltraDataSource(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool AllowAdd { get; set; }
        public bool AllowDelete { get; set; }
        public UltraDataBand Band { get { return band; } }
        public UltraDataRowsCollection Rows { get { return rows; } }
        bool IListSource.ContainsListCollection { get { return false; } }

        IList IListSource.GetList()
        {
            return rows;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnCellDataUpdated(UltraDataColumn column)
        {
            if (CellDataUpdated != null)
                CellDataUpdated(this, new CellDataUpdatedEventArgs(column));
        }

        /// Writes every row, its set values (with their types) and its child rows.
        public void SaveAsXml(string fileName)
        {
            new XDocument(new XElement("UltraDataSource", new XAttribute("band", band.Key ?? ""), SaveRows(rows))).Save(fileName);
        }

        private static IEnumerable<XElement> SaveRows(UltraDataRowsCollection rows)
        {
            foreach (UltraDataRow row in rows)
                yield return new XElement("Row",
                    row.Values.Where(v => v.Value != null).Select(v => new XElement("Cell",
                        new XAttribute("key", v.Key), new XAttribute("type", v.Value.GetType().AssemblyQualifiedName), ToText(v.Value))),
                    row.Children.Select(c => new XElement("Rows", new XAttribute("band", c.Key), SaveRows(c.Value))));
        }

        /// Replaces the rows with those of a file written by SaveAsXml.
        public void LoadFromXml(string fileName)
        {
            XElement root = XDocument.Load(fileName).Root;
            rows.Load(root.Elements("Row"));
        }

        private static string ToText(object value)
        {
            if (value is Enum)
                return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static object FromText(string text, string typeName)
        {
            Type type = Type.GetType(typeName, false);
            if (type == null || type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.ToObject(type, long.Parse(text, CultureInfo.InvariantCulture));
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    public class UltraDataBand
    {
        private readonly UltraDataColumnsCollection columns = new UltraDataColumnsCollection();
        private readonly UltraDataBandsCollection childBands = new UltraDataBandsCollection();

        public UltraDataBand(string key)
        {
            Key = key;
        }

        public string Key { get; set; }
        public DefaultableBoolean AllowAdd { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public UltraDataColumnsCollection Columns { get { return columns; } }
        public UltraDataBandsCollection ChildBands { get { return childBands; } }
    }

    public class UltraDataBandsCollection : IEnumerable<UltraDataBand>
    {
        private readonly List<UltraDataBand> bands = new List<UltraDataBand>();

        public UltraDataBand this[string key] { get { return bands.Find(b => b.Key == key); } }

        public void AddRange(object[] newBands)
        {
            bands.AddRange(newBands.Cast<UltraDataBand>());
        }

        public IEnumerator<UltraDataBand> GetEnumerator()
        {
            return bands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return bands.GetEnumerator();
        }
    }

    public class UltraDataColumnsCollection : IEnumerable<UltraDataColumn>
    {
        private readonly List<UltraDataColumn> columns = new List<UltraDataColumn>();

        public int Count { get { return columns.Count; } }
        public UltraDataColumn this[int index] { get { return columns[index]; } }
        public UltraDataColumn this[string key] { get { return columns.Find(c => c.Key == key); } }

        public void AddRange(object[] newColumns)
        {
            columns.AddRange(newColumns.Cast<UltraDataColumn>());
        }

        public IEnumerator<UltraDataColumn> GetEnumerator()
        {
            return columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return columns.GetEnumerator();
        }
    }

    public class UltraDataColumn
    {
        public UltraDataColumn(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        public Type DataType { get; set; }
        public object DefaultValue { get; set; }
        public DefaultableBoolean ReadOnly { get; set; }

        /// The value in this column's DataType (enums from their number or name, numbers between types).
        internal object Coerce(object value)
        {
            if (value == null || DataType == null || DataType.IsInstanceOfType(value))
                return value;
            if (DataType.IsEnum)
                return value is string ? Enum.Parse(DataType, (string)value) : Enum.ToObject(DataType, Convert.ToInt64(value));
            return Convert.ChangeType(value, DataType, CultureInfo.CurrentCulture);
        }
    }

    public class UltraDataRow
    {
        private readonly UltraDataSource source;
        private readonly UltraDataBand band;
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal readonly Dictionary<string, UltraDataRowsCollection> Children = new Dictionary<string, UltraDataRowsCollection>();
        internal UltraDataRowsCollection Owner;

        internal UltraDataRow(UltraDataSource source, UltraDataBand band)
        {
            this.source = source;
            this.band = band;
            foreach (UltraDataColumn column in band.Columns)
                Values[column.Key] = column.DefaultValue;
        }

        internal UltraDataBand Band { get { return band; } }

        public object this[string key]
        {
            get
            {
                object value;
                return Values.TryGetValue(key, out value) ? value : Column(key).DefaultValue;
            }
            set
            {
                UltraDataColumn column = Column(key);
                Values[key] = column.Coerce(value);
                if (Owner != null)
                    Owner.OnRowChanged(this);
                if (source != null)
                    source.OnCellDataUpdated(column);
            }
        }

        public object this[int index]
        {
            get { return this[band.Columns[index].Key]; }
            set { this[band.Columns[index].Key] = value; }
        }

        public UltraDataRowsCollection GetChildRows(string bandKey)
        {
            UltraDataRowsCollection rows;
            if (!Children.TryGetValue(bandKey, out rows))
            {
                UltraDataBand child = band.ChildBands[bandKey];
                if (child == null)
                    throw new ArgumentException("No child band " + bandKey + " in band " + band.Key);
                Children[bandKey] = rows = new UltraDataRowsCollection(source, child);
            }
            return rows;
        }

        private UltraDataColumn Column(string key)
        {
            UltraDataColumn column = band.Columns[key];
            if (column == null)
                throw new ArgumentException("No column " + key + " in band " + band.Key);
            return column;
        }
    }

    /// The rows of one band (under one parent row), as a bindable list whose properties are the band's columns.
    public class UltraDataRowsCollection : IBindingList, ITypedList
    {
        private readonly List<UltraDataRow> rows = new List<UltraDataRow>();
        private readonly UltraDataSource source;
        private readonly UltraDataBand band;

        public event ListChangedEventHandler ListChanged;

        internal UltraDataRowsCollection(UltraDataSource source, UltraDataBand band)
        {
            this.source = source;
            this.band = band;
        }

        internal UltraDataBand Band { get { return band; } }
        public int Count { get { return rows.Count; } }
        public UltraDataRow this[int index] { get { return rows[index]; } }

        public UltraDataRow Add(object[] values)
        {
            UltraDataRow row = NewRow();
            for (int i = 0; i < values.Length && i < band.Columns.Count; i++)
                row.Values[band.Columns[i].Key] = band.Columns[i].Coerce(values[i]);
            rows.Add(row);
            OnListChanged(ListChangedType.ItemAdded, rows.Count - 1);
            return row;
        }

        public void Remove(UltraDataRow row)
        {
            int index = rows.IndexOf(row);
            if (index < 0)
                return;
            rows.RemoveAt(index);
            OnListChanged(ListChangedType.ItemDeleted, index);
        }

        public void Clear()
        {
            rows.Clear();
            OnListChanged(ListChangedType.Reset, -1);
        }

        /// Adds rows with the column defaults, or drops rows from the end, until there are count rows.
        public void SetCount(int count)
        {
            while (rows.Count > count)
                rows.RemoveAt(rows.Count - 1);
            while (rows.Count < count)
                rows.Add(NewRow());
            OnListChanged(ListChangedType.Reset, -1);
        }

        internal void Load(IEnumerable<XElement> elements)
        {
            rows.Clear();
            foreach (XElement element in elements)
            {
                UltraDataRow row = NewRow();
                foreach (XElement cell in element.Elements("Cell"))
                    if (band.Columns[(string)cell.Attribute("key")] != null)
                        row.Values[(string)cell.Attribute("key")] = UltraDataSource.FromText(cell.Value, (string)cell.Attribute("type"));
                foreach (XElement child in element.Elements("Rows"))
                    if (band.ChildBands[(string)child.Attribute("band")] != null)
                        row.GetChildRows((string)child.Attribute("band")).Load(child.Elements("Row"));
                rows.Add(row);
            }
            OnListChanged(ListChangedType.Reset, -1);
        }

        private UltraDataRow NewRow()
        {
            return new UltraDataRow(source, band) { Owner = this };
        }

        internal void OnRowChanged(UltraDataRow row)
        {
            OnListChanged(ListChangedType.ItemChanged, rows.IndexOf(row));
        }

        private void OnListChanged(ListChangedType type, int index)
        {
            if (ListChanged != null)
                ListChanged(this, new ListChangedEventArgs(type, index));
        }

        public IEnumerator GetEnumerator()
        {
            return rows.ToArray().GetEnumerator();
        }

        // IBindingList: rows can be added (AddNew) and edited; no sorting or searching.
        public object AddNew()
        {
            return Add(new object[0]);
        }

        public bool AllowNew { get { return true; } }
        public bool AllowEdit { get { return true; } }
        public bool AllowRemove { get { return true; } }
        public bool SupportsChangeNotification { get { return true; } }
        public bool SupportsSearching { get { return false; } }
        public bool SupportsSorting { get { return false; } }
        public bool IsSorted { get { return false; } }
        public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
        public PropertyDescriptor SortProperty { get { return null; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsFixedSize { get { return false; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return rows; } }
        object IList.this[int index] { get { return rows[index]; } set { throw new NotSupportedException(); } }

        void IBindingList.AddIndex(PropertyDescriptor property) { }
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
        int IBindingList.Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }
        void IBindingList.RemoveIndex(PropertyDescriptor property) { }
        void IBindingList.RemoveSort() { }
        int IList.Add(object value) { throw new NotSupportedException(); }
        bool IList.Contains(object value) { return rows.Contains(value as UltraDataRow); }
        int IList.IndexOf(object value) { return rows.IndexOf(value as UltraDataRow); }
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { Remove(value as UltraDataRow); }
        void IList.RemoveAt(int index) { Remove(rows[index]); }
        void ICollection.CopyTo(Array array, int index) { ((ICollection)rows).CopyTo(array, index); }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return new PropertyDescriptorCollection(band.Columns.Select(c => (PropertyDescriptor)new ColumnDescriptor(c)).ToArray());
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return band.Key;
        }

        private class ColumnDescriptor : PropertyDescriptor
        {
            private readonly UltraDataColumn column;

            public ColumnDescriptor(UltraDataColumn column) : base(column.Key, null)
            {
                this.column = column;
            }

            public override Type ComponentType { get { return typeof(UltraDataRow); } }
            public override Type PropertyType { get { return column.DataType ?? typeof(object); } }
            public override bool IsReadOnly { get { return column.ReadOnly == DefaultableBoolean.True; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            public override object GetValue(object component) { return ((UltraDataRow)component)[column.Key]; }
            public override void SetValue(object component, object value) { ((UltraDataRow)component)[column.Key] = value; }
        }
    }
}
