/*
 * Supplies rows and column definitions from XML to IDataProvider consumers. Rows come either from
 * a loaded XmlDocument, walked from the first ROW child of the root element through its following
 * siblings, or from an enumerator set by the Load overloads for node lists and navigable items.
 * That enumerator takes precedence whenever it is set. Columns come from the Columns collection
 * when it holds any, otherwise from COLUMN children of a COLUMNS node. Current returns the
 * provider itself, and CurrentNode gives a navigator over the row currently reached by MoveNext.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using DravoTec.WinForms.Internal;
using System.Globalization;
namespace DravoTec.WinForms.DataProviders
{
    public class XmlDataProvider : IDataProvider
    {
        XmlDocument document;
        XmlNode currentRow;
        CultureInfo culture;
        string dateFormat;
        bool rowsAsElements;
        bool rowsAsElementsSetByUser;
        XPathNavigator columnsNode;
        /// <summary>
        /// Set by Load(XmlNodeList) or Load(IEnumerable); while non-null it replaces the document's
        /// ROW elements in both MoveNext and CurrentNode.
        /// </summary>
        IEnumerator rowEnumerator;
        XmlColumnCollection columns;
        public XmlDataProvider()
        {
            document = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            document.XmlResolver = null;
            // The default culture lowercases column type names and, when DateFormat is unset,
            // supplies the short date pattern.
            culture = new CultureInfo("en-US");
            dateFormat = null;
            rowEnumerator = null;
            rowsAsElementsSetByUser = false;
        }
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
            }
        }
        public CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }
        internal bool RowsAsElementsSetByUser
        {
            get
            {
                return rowsAsElementsSetByUser;
            }
        }
        public bool RowsAsElements
        {
            get
            {
                return rowsAsElements;
            }
            set
            {
                rowsAsElements = value;
                // Records that the value was chosen explicitly, exposed through
                // RowsAsElementsSetByUser.
                rowsAsElementsSetByUser = true;
            }
        }
        internal XPathNavigator CurrentNode
        {
            get
            {
                if (rowEnumerator != null)
                {
                    object current = rowEnumerator.Current;
                    // Items from Load(IEnumerable) are navigators already; items from
                    // Load(XmlNodeList) are XmlNodes and are wrapped; anything else yields null.
                    if (current is XPathNavigator)
                        return current as XPathNavigator;
                    if (current is XmlNode)
                        return (current as XmlNode).CreateNavigator();
                    return null;
                }
                if (currentRow != null)
                    return ((IXPathNavigable)currentRow).CreateNavigator();
                return null;
            }
        }
        public void LoadXml(string xml)
        {
            document.LoadXml(xml);
            // Clearing both row sources makes the next MoveNext start at the first ROW of the new
            // document.
            rowEnumerator = null;
            currentRow = null;
        }
        public void Load(string fileName)
        {
            document.Load(fileName);
            rowEnumerator = null;
            currentRow = null;
        }
        public void Load(Stream stream)
        {
            document.Load(stream);
            rowEnumerator = null;
            currentRow = null;
        }
        public void Load(XmlNodeList nodeList)
        {
            // currentRow is not cleared here, but the enumerator is checked first wherever rows
            // are read.
            rowEnumerator = nodeList.GetEnumerator();
        }
        public void Load(IEnumerable enumerable)
        {
            XPathNavigator navigator = null;
            List<XPathNavigator> rows = new List<XPathNavigator>();
            // Each item must implement IXPathNavigable or the foreach cast throws. Names match
            // case-insensitively, a later COLUMNS item replaces an earlier one, and items that are
            // neither COLUMNS nor ROW are skipped.
            foreach (IXPathNavigable item in enumerable)
            {
                navigator = item.CreateNavigator();
                if (navigator.Name.Equals("COLUMNS", StringComparison.OrdinalIgnoreCase))
                {
                    columnsNode = navigator;
                    continue;
                }
                if (!navigator.Name.Equals("ROW", StringComparison.OrdinalIgnoreCase))
                    continue;
                rows.Add(navigator);
            }
            // With no ROW items the previous enumerator, if any, stays in place.
            if (rows.Count > 0)
                rowEnumerator = rows.GetEnumerator();
        }
        #region Properties
        public XmlColumnCollection Columns
        {
            get
            {
                if (columns == null)
                    columns = new XmlColumnCollection();
                return columns;
            }
        }
        #endregion
        #region IDataProvider Members
        object IDataProvider.Current
        {
            get
            {
                return this;
            }
        }
        PropertyDescriptorCollection IDataProvider.GetItemProperties()
        {
            int index = 0;
            PropertyDescriptor[] descriptors = null;
            // The pattern is stored, so changing Culture after the first call does not change it.
            if (dateFormat == null)
                dateFormat = culture.DateTimeFormat.ShortDatePattern;
            // Column sources in order: the Columns collection, then a COLUMNS node from
            // Load(IEnumerable), then the first COLUMNS child of the document element.
            if (columns != null && columns.Count > 0)
            {
                descriptors = new PropertyDescriptor[columns.Count];
                foreach (XmlColumn column in columns)
                    descriptors[index++] = new XmlColumnDescriptor(column.Name, column.Type, column.Description);
            }
            else
            {
                string name, type, description;
                XPathNodeIterator columnNodes = null;
                if (columnsNode != null)
                {
                    columnNodes = columnsNode.SelectChildren("COLUMN", columnsNode.NamespaceURI);
                }
                else if (document.DocumentElement != null)
                {
                    XmlElement columnsElement = document.DocumentElement["COLUMNS"];
                    if (columnsElement != null)
                    {
                        XPathNavigator columnsNavigator = columnsElement.CreateNavigator();
                        columnNodes = columnsNavigator.SelectChildren("COLUMN", columnsNavigator.NamespaceURI);
                    }
                }
                if (columnNodes != null)
                {
                    descriptors = new PropertyDescriptor[columnNodes.Count];
                    foreach (XPathNavigator column in columnNodes)
                    {
                        // GetAttribute returns an empty string for a missing attribute, so an
                        // absent NAME or TYPE fails the checks below; DESCRIPTION may be empty.
                        name = column.GetAttribute("NAME", column.NamespaceURI);
                        type = column.GetAttribute("TYPE", column.NamespaceURI);
                        description = column.GetAttribute("DESCRIPTION", column.NamespaceURI);
                        if (string.IsNullOrEmpty(name))
                            throw new Exception(StringResources.GetString("InvalidColumnAttrs"));
                        if (string.IsNullOrEmpty(type))
                            throw new Exception(StringResources.GetString("InvalidColumnAttrs"));
                        descriptors[index++] = new XmlColumnDescriptor(name, GetColumnType(type), description);
                    }
                }
            }
            // Reached with nothing when no column source exists or the COLUMNS node has no COLUMN
            // children.
            if (descriptors == null || descriptors.Length == 0)
            {
                throw new Exception(StringResources.GetString("InvalidXmlFile"));
            }
            return new PropertyDescriptorCollection(descriptors);
        }
        int IDataProvider.Position
        {
            get
            {
                // Position and count are reported as -1, and setting Position has no effect; rows
                // are reached only through MoveNext.
                return -1;
            }
            set
            {
            }
        }
        int IDataProvider.Count
        {
            get
            {
                return -1;
            }
        }
        bool IDataProvider.MoveNext()
        {
            try
            {
                if (rowEnumerator != null)
                    return rowEnumerator.MoveNext();
                // On the document path the first call takes the root's first ROW child; later
                // calls take the next sibling node, whatever its name.
                if (currentRow == null)
                    currentRow = document.DocumentElement["ROW"];
                else
                    currentRow = currentRow.NextSibling;
            }
            catch
            {
                // Any failure ends the rows; for example, with no document loaded DocumentElement
                // is null and the resulting exception returns false.
                return false;
            }
            return currentRow != null;
        }
        DataProviderFlags IDataProvider.Flags
        {
            get
            {
                return DravoTec.WinForms.Internal.DataProviderFlags.FixedCount;
            }
        }
        event DataChangedEventHandler IDataProvider.DataChanged
        {
            add
            {
            }
            remove
            {
            }
        }
        #endregion
        Type GetColumnType(string typeName)
        {
            // Matching is case-insensitive through the culture: "Integer" lowers to "integer" and
            // maps to int, while "long" or "decimal" fall through to the exception.
            switch (typeName.ToLower(culture))
            {
                case "string":
                    return typeof(string);
                case "integer":
                    return typeof(int);
                case "double":
                    return typeof(double);
                case "short":
                    return typeof(short);
                case "float":
                    return typeof(float);
                case "boolean":
                    return typeof(bool);
                case "byte":
                    return typeof(byte);
                case "date":
                    return typeof(System.DateTime);
            }
            throw new Exception(StringResources.GetString("InvalidColumnType"));
        }
    }
}
