/*
 * Adapts an IList to IDataProvider in one of two layouts. When the first element is itself a list,
 * each inner list becomes a column and the row is the position number, which Current returns and
 * ListItemDescriptor uses as an index. Otherwise each element is a row, read as a single value or
 * through its public properties. Position starts at -1 and MoveNext advances it against a cached
 * count. GetItemProperties must run before rows are read, since it is what switches Current to the
 * position-number layout.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using DravoTec.WinForms.Internal;
using System.Globalization;
namespace DravoTec.WinForms.DataProviders
{
    public sealed class ListProvider : IDataProvider
    {
        IList list;
        int position;
        /// <summary>
        /// Cached row count; zero means not yet computed, so an empty list is recounted on each
        /// read.
        /// </summary>
        int count;
        /// <summary>
        /// True only after GetItemProperties has found a list of lists; makes Current return the
        /// position instead of an element.
        /// </summary>
        bool positionIsCurrent;
        CultureInfo culture;
        #region Constructor
        public ListProvider()
        {
        }
        public ListProvider(IList list)
        {
            culture = null;
            List = list;
        }
        #endregion
        #region ISimpleDataProvider Members
        object IDataProvider.Current
        {
            get
            {
                if (positionIsCurrent)
                    return position;
                return list[position];
            }
        }
        PropertyDescriptorCollection IDataProvider.GetItemProperties()
        {
            PropertyDescriptor[] descriptors;
            if (IsListOfLists)
            {
                // One slot per outer element; because index++ runs before the name is formatted,
                // the first inner list lands in slot 0 named Field1, the second in slot 1 named
                // Field2.
                descriptors = new PropertyDescriptor[list.Count];
                int index = 0;
                int maxCount = 0;
                foreach (object item in list)
                {
                    IList values = item as IList;
                    if (values != null)
                    {
                        Type valueType = GetItemType(values);
                        descriptors[index++] = new ListItemDescriptor(string.Format(culture, "Field{0}", index), valueType, values);
                        maxCount = Math.Max(maxCount, values.Count);
                    }
                }
                positionIsCurrent = true;
                // The row count is the longest inner list: lengths 3 and 5 give 5 rows, and the
                // shorter column yields null for rows 3 and 4.
                count = maxCount;
            }
            else
            {
                Type itemType = GetItemType(list);
                // Simple types such as string, int or DateTime have their own type code and become
                // one column, Field0, holding the element itself; other types expose each public
                // property as a column.
                if (Type.GetTypeCode(itemType) != TypeCode.Object)
                {
                    descriptors = new PropertyDescriptor[1] { new TypedDescriptor("Field0", itemType) };
                }
                else
                {
                    PropertyInfo[] properties = itemType.GetProperties();
                    descriptors = new PropertyDescriptor[properties.Length];
                    for (int i = 0; i < descriptors.Length; i++)
                        descriptors[i] = new PropertyInfoDescriptor(this, properties[i]);
                }
                count = list.Count;
            }
            return new PropertyDescriptorCollection(descriptors);
        }
        Type GetItemType(IList items)
        {
            // The first element that is neither null nor DBNull decides the type; an all-null list
            // gives object, which has no public properties and so no columns.
            System.Type itemType = typeof(object);
            foreach (object item in items)
            {
                if (item == null)
                    continue;
                if (item == System.DBNull.Value)
                    continue;
                itemType = item.GetType();
                break;
            }
            return itemType;
        }
        bool IsListOfLists
        {
            get
            {
                return list != null && list.Count > 0 && list[0] is IList;
            }
        }
        int IDataProvider.Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
        int IDataProvider.Count
        {
            get
            {
                return Count;
            }
        }
        int Count
        {
            get
            {
                if (count > 0)
                    return count;
                if (IsListOfLists)
                {
                    int maxCount = 0;
                    foreach (object item in list)
                    {
                        IList values = item as IList;
                        if (values != null)
                            maxCount = Math.Max(maxCount, values.Count);
                    }
                    count = maxCount;
                }
                else
                    count = list.Count;
                return count;
            }
        }
        /// <summary>
        /// Position starts at -1, so with Count 3 the calls reach 0, 1 and 2 returning true, then 3
        /// returning false; an empty list returns false on the first call.
        /// </summary>
        bool IDataProvider.MoveNext()
        {
            position++;
            if (position == Count)
                return false;
            return true;
        }
        #endregion
        DataProviderFlags IDataProvider.Flags
        {
            get
            {
                if (IsListOfLists)
                    return DataProviderFlags.None;
                return DataProviderFlags.FixedCount;
            }
        }
        event DataChangedEventHandler IDataProvider.DataChanged
        {
            // Subscriptions are dropped, so handlers are never raised from here.
            add
            {
            }
            remove
            {
            }
        }
        internal CultureInfo Culture
        {
            get
            {
                return culture;
            }
        }
        public IList List
        {
            get
            {
                return list;
            }
            set
            {
                list = value;
                // Resetting to -1 makes the next MoveNext land on the first item; count is
                // reset so it is recomputed for the new list.
                position = -1;
                count = 0;
                positionIsCurrent = false;
            }
        }
    }
    internal sealed class ListItemDescriptor : TypedDescriptor
    {
        IList values;
        public ListItemDescriptor(string name, System.Type type, IList values)
            : base(name, type)
        {
            this.values = values;
        }
        public override object GetValue(object component)
        {
            // component is the row position, as Current returns it in list-of-lists mode; rows
            // past this column's length read as null.
            int index = (int)component;
            if (index >= values.Count)
                return null;
            return values[index];
        }
    }
    internal sealed class PropertyInfoDescriptor : TypedDescriptor
    {
        PropertyInfo property;
        ListProvider provider;
        public PropertyInfoDescriptor(ListProvider provider, PropertyInfo property)
            : base(property.Name, property.PropertyType)
        {
            this.property = property;
            this.provider = provider;
        }
        public override object GetValue(object component)
        {
            // Reads the property from the row element that Current returns, passing the provider's
            // culture to the reflection call.
            return property.GetValue(component, BindingFlags.Default, null, null, provider.Culture);
        }
    }
}
