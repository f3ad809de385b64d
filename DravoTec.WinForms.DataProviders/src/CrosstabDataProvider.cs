using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.DataProviders
{
	/// <summary>
	/// Manages data as a grid of values.
	/// </summary>
	[TypeConverter(typeof(InstanceDescriptorConverter))]
	public class CrosstabDataProvider : IDataProviderEx
	{
		public class CrossTabConverter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo (context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(CrosstabDataProvider).GetConstructor(new Type[] {});
					return new InstanceDescriptor(ci, new object[] {}, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				return TypeDescriptor.GetProperties (value, attributes);
			}

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}
		}

		CultureInfo culture = new CultureInfo("en-US");

		public CrosstabDataProvider()
		{
		}

		public CrosstabDataProvider(object dataSource) : this()
		{
			DataSource=dataSource;
		}

		/// <summary>
		/// Gets or sets the format string to be applied to all dates found in the <see cref="DataSource"/>.
		/// </summary>
		[DefaultValue(null)]
		public string DateFormat
		{
			get
			{
				return dateFormat;
			}
			set
			{
				dateFormat=value;
			}
		}

		string dateFormat=null;

		/// <summary>
		/// Gets or sets the information about the floating point number format.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CultureInfo Culture
		{
			get
			{
				return culture;
			}
			set
			{
				culture=value;
			}
		}

		string nullColumnHeading=StringResources.GetString("Other");

		RowHeadingSettings rowHeadingSettings=RowHeadingSettings.Auto;
		/// <summary>
		/// Gets or sets how the row heading settings in the <see cref="DataSource"/>.
		/// </summary>
		[DefaultValue(RowHeadingSettings.Auto)]
		public RowHeadingSettings RowHeadingSettings
		{
			get
			{
				return rowHeadingSettings;
			}
			set
			{
				rowHeadingSettings=value;
			}
		}

		IDataProvider dataProvider=null;
		FieldMapCollection fields=null;

		object dataSource;

		
		string separator=null;
		/// <summary>
		/// Gets or sets a string separator that is used to combine row heading when <see cref="RowHeadingSettings"/> is
		/// <b>RowHeadingSettings.CompressedXValues</b>.
		/// </summary>
		[DefaultValue(null)]
		public string Separator
		{
			get
			{
				return separator;
			}
			set
			{
				separator=value;
			}
		}

		internal double NumericValue=0d;
		internal double NumericFromValue=0d;
		internal object LastRowKey=null;
		internal bool IsSeriesBreak=false;
		internal bool IsPointBreak=false;
		
		/// <summary>
		/// Gets or sets a text for "null" column header.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string NullColumnHeading
		{
			get
			{
				return nullColumnHeading;
			}
			set
			{
				nullColumnHeading=value;
			}
		}

		/// <summary>
		/// Gets or sets the records to be plotted.
		/// </summary>
		/// <h3>Supported Data Types</h3>
		/// <para>
		/// This property takes any object that derives from IList or IListSource, including the 
		/// following .NET Framework types.
		/// </para>
		/// <list type="bullet">
		/// <item>
		/// <term><b>DataView</b></term>
		/// <description>A customized view of a DataTable for sorting, filtering, searching, editing, and navigation.</description>
		/// </item>
		/// <item>
		/// <term><b>DataSet</b></term>
		/// <description>With DataMember set to a value compatible with DataViewManager.</description>
		/// </item>
		/// <item>
		/// <term><b>DataViewManager</b></term>
		/// <description>A collection of data tables represented by default views of the tables.</description>
		/// </item>
		/// <item>
		/// <term><b>DataTable</b></term>
		/// <description>With DataMember set to a value compatible with DataView.</description>
		/// </item>
		/// <item>
		/// <term><b>Array</b></term>
		/// <description></description>
		/// </item>
		/// <item>
		/// <term><b>ArrayList</b></term>
		/// <description></description>
		/// </item>
		/// </list>
		/// <h3>DataMember Property</h3>
		/// <para>You can also use the <b>DataMember</b> property to identify the source list you want.</para>
		/// <list type="bullet">
		/// <item>
		/// <term><b>DataView</b></term>
		/// <description>DataMember property ignored.</description>
		/// </item>
		/// <item>
		/// <term><b>DataSet</b></term>
		/// <description>Identifies the table in the DataSet to provide data.</description>
		/// </item>
		/// <item>
		/// <term><b>DataViewManager</b></term>
		/// <description>Identifies the table in the DataViewManager to provide data.</description>
		/// </item>
		/// <item>
		/// <term><b>DataTable</b></term>
		/// <description>DataMember property ignored.</description>
		/// </item>
		/// <item>
		/// <term><b>Array</b></term>
		/// <description>The DataMember property needs to reflect a public property of a specific element in the array.</description>
		/// </item>
		/// </list>
		public object DataSource
		{
			get
			{
				CheckRep(dataSource);
				return dataSource;
			}
			set
			{
				dataSource=value;
				CheckRep(dataSource);
			}
		}

		internal void DetachDataChanged()
		{
			if(dataProvider!=null &&
				((dataProvider.Flags & DataProviderFlags.Observable)>0))
					dataProvider.DataChanged-=new DataChangedEventHandler(OnDataChanged);
		}

		internal void AttachDataChanged()
		{
			if(dataProvider!=null && ((dataProvider.Flags & DataProviderFlags.Observable)>0))
				dataProvider.DataChanged+=new DataChangedEventHandler(OnDataChanged);
		}

		private void CheckRep(object a_dataSource)
		{
			CheckRep(a_dataSource, null);
		}

		/// <summary>
		/// A provider is detected only once. When one already exists, a later data source does not
		/// replace it.
		/// </summary>
		private void CheckRep(object a_dataSource, Chart a_cht)
		{
			if(a_dataSource==null)
				return;
			if(dataProvider!=null)
				return;
			// Detaching before attaching keeps OnDataChanged from being subscribed twice to the
			// same provider.
			DetachDataChanged();
			this.dataProvider=DataSourceSettings.DetectDataProvider(a_dataSource, a_cht);
			AttachDataChanged();
		}

		#region IDataProvider
		object IDataProvider.Current
		{
			get
			{
				if(dataProvider==null)
					return null;
				// gather the data from field mappings
				StringBuilder sb=new StringBuilder(256);
				// reset the string length
				sb.Length=0;
				object rowHeading=null;
				object fromValue=null;
				object value=null;
				object columnHeading=null;
				IsSeriesBreak=false;
				IsPointBreak=false;
				// Flags are cleared for every record so that a break seen on one record never
				// carries over to the next.
				object current=dataProvider.Current;
				// get data provider properties
				PropertyDescriptorCollection PDC=dataProvider.GetItemProperties();
				// Fields whose names the underlying provider does not expose are skipped silently,
				// so a misspelt mapping only shows up as a missing value or heading.
				foreach(FieldMap fm in fields)
				{
					PropertyDescriptor property=PDC.Find(fm.Name, true);
					if(property==null)
						continue;
					TypeCode tc=Type.GetTypeCode(property.PropertyType);
					object fieldValue=property.GetValue(current);
					switch(fm.Usage)
					{
						case FieldUsage.Value:
							value=fieldValue;
							break;

						case FieldUsage.FromValue:
							fromValue=fieldValue;
							break;

						case FieldUsage.ColumnHeading:
							// A null series heading is stored as DBNull so it can be a Hashtable
							// key. It is later shown under NullColumnHeading.
							columnHeading=fieldValue!=null?fieldValue:DBNull.Value;
							break;

						case FieldUsage.RowHeading:
							// With one row-heading field the raw value is kept. With several, the
							// non-null values are joined in field order. For example, "North" and
							// 2 with separator "-" give "North-2", and with no separator they give
							// "North2".
							if(!peculiarRowHeadings)
								rowHeading=fieldValue;
							else if(fieldValue!=null && fieldValue!=DBNull.Value)
							{
								if(sb.Length>0 && separator!=null && separator!="")
									sb.Append(separator);
								sb.Append(ConvertValue(fieldValue, tc));
							}
							break;
					}
				}

				// The row-heading checks apply only when nothing was joined. When several row
				// fields are mapped but all of them are null, rowHeading stays null and this
				// throws.
				if(sb.Length==0)
				{
					if(rowHeading==null)
						throw new Exception(StringResources.GetString("RowHeadingRequired"));
					if(rowHeading==DBNull.Value)
						throw new Exception(StringResources.GetString("NoNullValues"));
				}

				// The point index must be set before AddColumn(columnHeading) sets the series,
				// because the chart reads both for the same record.
				if(peculiarRowHeadings)
				{
					string rowHeadingString=sb.ToString();
					AddRow(rowHeadingString);
				}
				else if(RowHeadingSettings==RowHeadingSettings.CompressedXValues)
					AddColumn(columnHeading, rowHeading);
				else
					AddRow(rowHeading);

				AddColumn(columnHeading);

				// A missing value marks a series break instead of being plotted as zero. Otherwise
				// the Value field's declared type converts it to a number.
				if(value==null || value==DBNull.Value)
					IsSeriesBreak=true;
				else
					NumericValue=ConvertRowHeadValue(valueType, value);

				// A FromValue break is only possible when a FromValue field is mapped. When none
				// is mapped, fromValue is null and fromValueType is its default, which converts to
				// 0.
				if(fromValueMapped && (fromValue==null || fromValue==DBNull.Value))
					IsPointBreak=true;
				else
					NumericFromValue=ConvertRowHeadValue(fromValueType, fromValue);

				// The provider returns itself as the current item. The chart reads the grid
				// position and values from its fields.
				return this;
			}
		}
		#endregion

		#region IDataProviderEx
		FieldUsage IDataProviderEx.CurrentFieldUsage
		{
			get
			{
				return FieldUsage.NotUsed;
			}
			set
			{
			}
		}

		IDataProvider IDataProviderEx.DataProvider
		{
			get
			{
				return dataProvider;
			}
		}

		bool forceRandomData;
		bool IDataProviderEx.ForceRandomData
		{
			get
			{
				return forceRandomData;
			}
			set
			{
				forceRandomData=value;
			}
		}

		object IDataProviderEx.GetDataSource(Chart a_cht)
		{
			this.CheckRep(dataSource, a_cht);
			return dataSource;
		}

		void IDataProviderEx.SetDataSource(object dataSource)
		{
			this.DataSource=dataSource;
		}

		// event hander for the data changed event
		event DataChangedEventHandler observers;
		event DataChangedEventHandler DataChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				observers+=value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				observers-=value;
			}
		}
		/// <summary>
		/// Invokes <see cref="DataChangedEventHandler"/> objects.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnDataChanged(object sender, DataChangedEventArgs e)
		{
			// Change notices are re-raised with this provider as the sender, so the chart sees the
			// crosstab and not the underlying source.
			if(observers!=null)
				observers(this, e);

		}
		event DataChangedEventHandler IDataProvider.DataChanged
		{
			add
			{
				observers+=value;
			}
			remove
			{
				observers-=value;
			}
		}

		PropertyDescriptorCollection IDataProvider.GetItemProperties()
		{
			int i=0;
			// The descriptors must match the names and count that TransformFieldMap returns: four,
			// or five when FromValue is mapped.
			PropertyDescriptor[] properties=new PropertyDescriptor[this.fromValueMapped?5:4];
			properties[i++]=new CrosstabDescriptor("Series", typeof(int));
			properties[i++]=new CrosstabDescriptor("Point", typeof(int));
			properties[i++]=new CrosstabDescriptor("Value", typeof(double));
			// A joined row heading is always a string. A single one keeps the type of its field.
			properties[i++]=new CrosstabDescriptor(this.UseXValues?"XValue":"Label", this.peculiarRowHeadings ? typeof(string) : this.xValueType);
			if(fromValueMapped)
				properties[i++]=new CrosstabDescriptor("FromValue", typeof(double));

			return new PropertyDescriptorCollection (properties);
		}

		const int POSITION_INVALID=-1;
		int IDataProvider.Position
		{
			get
			{
				return POSITION_INVALID;
			}
			set
			{
				// Only a reset to POSITION_INVALID is acted on. Any other position is ignored
				// because the grid can only be rebuilt by a full pass from the start.
				if(dataProvider==null)
					return;
				if(value!=POSITION_INVALID)
					return;
				// do
				dataProvider.Position=POSITION_INVALID;
				// reset
				NumericValue=0d;
				NumericFromValue=0d;
				LastRowKey=null;
				rowKey=null;
				PointCount=-1;
				SeriesCount=-1;
				// Row indices and point counters restart for each pass. columnHeadings is cleared
				// separately in PostColumnItems.
				rowHeadings=new Hashtable();
				pointCounters=new Hashtable();
				IsSeriesBreak=false;
				IsPointBreak=false;
			}
		}

		int IDataProvider.Count
		{
			get
			{
				return POSITION_INVALID;
			}
		}

		bool IDataProvider.MoveNext()
		{
			if(dataProvider==null)
				return false;
			try
			{
				return dataProvider.MoveNext();
			}
			catch
			{
				// Any exception from the underlying provider ends the enumeration as if there were
				// no more records.
				return false;
			}
		}
		DataProviderFlags IDataProvider.Flags
		{
			get
			{
				// RequiredDataSize: the chart hands its starting size to Series and Points; the grid
				// then grows as each record is written at its own series and point.
				return DataProviderFlags.Observable| DataProviderFlags.RequiredDataSize | DataProviderFlags.Repeatable;
			}
		}
		#endregion

		bool UseXValues
		{
			get
			{
				// Joined row headings can only be labels.
				if(this.peculiarRowHeadings)
					return false;
				switch(this.RowHeadingSettings)
				{
					case RowHeadingSettings.XValues:
						return true;
					case RowHeadingSettings.CompressedXValues:
						return true;
				}
				// Outside the two X-value modes, only DateTime row headings become X values, and
				// only when DatesAsLabels is not chosen.
				if(this.xValueType!=typeof(DateTime))
					return false;
				return this.RowHeadingSettings!=RowHeadingSettings.DatesAsLabels;
			}
		}

		#region IDataProviderEx
		FieldMapCollection IDataProviderEx.TransformFieldMap(FieldMapCollection fields)
		{
			this.fields=fields;

			// Returns null until fields, a detected provider and a data source are all present, so
			// nothing is mapped before then.
			if(FieldMapCollection.IsNullOrEmpty(this.fields) || (this.dataProvider==null) || (this.dataSource==null))
				return null;

			// This must run before UseXValues and fromValueMapped are read below, because it sets
			// xValueType, peculiarRowHeadings and fromValueMapped.
			RetrieveTypes();

			FieldMapCollection fmc=new FieldMapCollection();

			fmc.Add(new FieldMap("Series", FieldUsage.ColumnHeading));
			fmc.Add(new FieldMap("Point", FieldUsage.RowHeading));
			fmc.Add(new FieldMap("Value", FieldUsage.Value));
			if(UseXValues)
				fmc.Add(new FieldMap("XValue", FieldUsage.XValue));
			else
				fmc.Add(new FieldMap("Label", FieldUsage.Label));
			if(fromValueMapped)
				fmc.Add(new FieldMap("FromValue", FieldUsage.FromValue));

			return fmc;
		}

		PropertyDescriptorCollection IDataProviderEx.PostColumnItems()
		{
			// Series indices are dense from 0, assigned in first-seen order, so every slot of the
			// array is filled.
			PropertyDescriptor[] pds=new PropertyDescriptor[columnHeadings.Count];
			foreach(object column in columnHeadings.Keys)
				pds[(int)columnHeadings[column]]=new CrosstabDescriptor(column!=DBNull.Value?column.ToString():nullColumnHeading, typeof(string));
			// Clearing here lets the next pass assign series indices from 0 again.
			columnHeadings=new Hashtable();
			return new PropertyDescriptorCollection(pds);
		}

		bool IDataProviderEx.DynamicSeriesIndex
		{
			get
			{
				return false;
			}
		}

		int IDataProviderEx.Series
		{
			get
			{
				return SeriesCount;
			}
			set
			{
			}
		}

		int IDataProviderEx.Points
		{
			get
			{
				return PointCount;
			}
			set
			{
			}
		}

		#endregion

		/// <summary>
		/// Obtains the point index of a row heading. Creates a new row heading, if needed.
		/// </summary>
		/// <param name="rowHeadObj"></param>
		private void AddRow(object rowHeadObj)
		{
			// Point indices follow the order in which row headings first appear. For example, rows
			// "A", "B", "A" give points 0, 1, 0.
			if(rowHeadings.ContainsKey(rowHeadObj))
				PointCount=(int)rowHeadings[rowHeadObj];
			else
			{
				// new row heading
				PointCount=rowHeadings.Count;
				rowHeadings.Add(rowHeadObj, PointCount);
			}
			rowKey=rowHeadObj.ToString();
			LastRowKey=rowHeadObj;
		}

		/// <summary>
		/// Increments the point count of a column.
		/// </summary>
		/// <param name="columnKey"></param>
		/// <param name="colHeadObj"></param>
		private void AddColumn(object columnKey, object colHeadObj)
		{
			// Each series keeps its own counter. Series S receiving three records gets points 0, 1
			// and 2.
			if(pointCounters.ContainsKey(columnKey))
			{
				int result=(int)pointCounters[columnKey];
				result++;
				PointCount=result;
				pointCounters[columnKey]=result;
			}
			else
			{
				// first point of the column
				pointCounters.Add(columnKey, 0);
				PointCount=0;
			}
			rowKey=colHeadObj.ToString();
			LastRowKey=colHeadObj;
		}

		/// <summary>
		/// Adds new column label into the hashtable. Gets column name index.
		/// </summary>
		/// <param name="colHeadObj"></param>
		private void AddColumn(object colHeadObj)
		{
			// Series indices follow the order in which series headings first appear. A repeated
			// heading gets back its earlier index.
			if(columnHeadings.ContainsKey(colHeadObj))
				SeriesCount=(int)columnHeadings[colHeadObj];
			else
			{
				// new column heading
				SeriesCount=columnHeadings.Count;
				columnHeadings.Add(colHeadObj, SeriesCount);
			}
		}

		private void RetrieveTypes()
		{
			AssertFieldTypes();
			bool rowFound=false;
			PropertyDescriptorCollection PDC=this.dataProvider.GetItemProperties();
			foreach(FieldMap fm in fields)
			{
				PropertyDescriptor property=PDC.Find(fm.Name, true);
				if(property==null)
					continue;
				TypeCode tc=Type.GetTypeCode(property.PropertyType);
				switch(fm.Usage)
				{
					case FieldUsage.Value:
						this.valueType=tc;
						break;

					case FieldUsage.FromValue:
						this.fromValueType=tc;
						break;

					case FieldUsage.RowHeading:
						// The first mapped row-heading field sets the X or label type. Any further
						// row-heading field switches to joined string headings.
						if(!rowFound)
						{
							this.xValueType=property.PropertyType;
							rowFound=true;
						}
						else
							this.peculiarRowHeadings=true;
						break;
				}
			}
		}

		/// <summary>
		/// Converts a value to a double by its field's type code. Object, Empty and DBNull types
		/// give 0.
		/// </summary>
		private double ConvertRowHeadValue(TypeCode to, object rowHeadingObject)
		{
			bool bool_val;
			switch(to)
			{
				case TypeCode.Empty:
					return 0;
				case TypeCode.DBNull:
					return 0;
				case TypeCode.Object:
					return 0;
				case TypeCode.Boolean:
					bool_val=(bool)rowHeadingObject;
					// true becomes 1 and false becomes 0.
					return (bool_val?1f:0f);
				case TypeCode.Char:
					return (char)rowHeadingObject;
				case TypeCode.SByte:
					return (sbyte)rowHeadingObject;
				case TypeCode.Byte:
					return (byte)rowHeadingObject;
				case TypeCode.Int16:
					return (short)rowHeadingObject;
				case TypeCode.UInt16:
					return (ushort)rowHeadingObject;
				case TypeCode.Int32:
					return (int)rowHeadingObject;
				case TypeCode.UInt32:
					return (uint)rowHeadingObject;
				case TypeCode.Int64:
					return (long)rowHeadingObject;
				case TypeCode.UInt64:
					return (ulong)rowHeadingObject;
				case TypeCode.Single:
					return (float)rowHeadingObject;
				case TypeCode.Double:
					return (double)rowHeadingObject;
				case TypeCode.Decimal:
					return decimal.ToDouble((decimal)rowHeadingObject);
				case TypeCode.DateTime:
					DateTime dateTime_value=(DateTime)rowHeadingObject;
					// Dates become OLE Automation day numbers, so they can be plotted as X values.
					return dateTime_value.ToOADate();
				case TypeCode.String:
					// Strings are parsed with Culture, which defaults to en-US. For example,
					// "1,234.5" gives 1234.5. A string that does not parse throws.
					return double.Parse((string)rowHeadingObject, culture);
				default:
					return 0d;

			}
		}

		internal int PointCount=-1;
		internal int SeriesCount=-1;

		string rowKey=null;

		Hashtable columnHeadings=new Hashtable();
		Hashtable rowHeadings=new Hashtable();
		Hashtable pointCounters=new Hashtable();

		// true when more than one field is mapped as row heading
		bool peculiarRowHeadings=false;
		// true when a field is mapped as from value
		bool fromValueMapped=false;
		Type xValueType;

		TypeCode valueType;
		TypeCode fromValueType;

		/// <summary>
		/// Checks whether the field mappings have all the data needed to operate
		/// </summary>
		private void AssertFieldTypes()
		{
			// As a side effect this sets fromValueMapped when a FromValue field is mapped. It
			// throws when a row heading, a series heading or a value field is missing.
			bool rowFound=false;
			bool columnFound=false;
			bool valueFound=false;
			foreach(FieldMap fm in fields)
			{
				switch(fm.Usage)
				{
					case FieldUsage.RowHeading:
						rowFound=true;
						break;

					case FieldUsage.ColumnHeading:
						columnFound=true;
						break;

					case FieldUsage.Value:
						valueFound=true;
						break;

					case FieldUsage.FromValue:
						fromValueMapped=true;
						break;
				}
			}
			// check if row heading was matched
			if(!rowFound)
				throw new Exception(StringResources.GetString("RowHeadingNotFound"));
			// check if column heading was matched
			if(!columnFound)
				throw new Exception(StringResources.GetString("ColumnHeadingNotFound"));
			// check if value was matched
			if(!valueFound)
				throw new Exception(StringResources.GetString("ValueHeadingNotFound"));
		}

		/// <summary>
		/// Formats a row-heading part for joining. Numbers and booleans use Culture, and dates use
		/// DateFormat. A null DateFormat gives the culture's general date format.
		/// </summary>
		private string ConvertValue(object value, TypeCode tc)
		{
			DateTime dt;
			switch (tc)
			{
				case TypeCode.Boolean:
				{
					bool val=(bool)value;
					return val.ToString(culture);
				}
				case TypeCode.Byte:
				{
					byte val=(byte)value;
					return val.ToString(culture);
				}
				case TypeCode.Int16:
				{
					short val=(short)value;
					return val.ToString(culture);
				}
				case TypeCode.Single:
				{
					float val=(float)value;
					return val.ToString(culture);
				}
				
				case TypeCode.DateTime:
					dt=(DateTime)value;
					return dt.ToString(dateFormat, culture);
					
				case TypeCode.Int32:
				{
					int val=(int)value;
					return val.ToString(culture);
				}
				case TypeCode.String:
					return value.ToString();

				case TypeCode.Double:
				{
					double val=(double)value;
					return val.ToString(culture);
				}
				default:
					return value.ToString();
			}
		}
	}
}
