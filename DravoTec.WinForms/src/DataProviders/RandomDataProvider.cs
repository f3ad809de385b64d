/*
 * Produces random rows for a chart when nothing is bound, acting as the row source while its
 * nested descriptor class reads each column's value. The constructor sizes series and points from
 * the chart's random-data style and the gallery design. TransformFieldMap then rewrites the field
 * map, including cross-tab headings, and GetItemProperties builds one descriptor per column. The
 * caller walks rows with MoveNext, and each descriptor's GetValue calls back into the provider,
 * which uses the shared position and current field usage to choose an X or Y scale, a gallery
 * series buffer, a label or a date. Reading Current resets the per-row series sequence, so it must
 * come before each row's value reads.
 */
using System;
using DravoTec.WinForms.Internal;
using System.ComponentModel;
using System.Globalization;
namespace DravoTec.WinForms.DataProviders
{
	/// <include file='Doc/RandomProvider.xml' path='//Main[@name="cls"]/*' />
	internal class RandomDataProvider : IDataProviderEx
	{
		/// <summary>
		/// Prefix for the padding columns added in cross-tab mode; TransformFieldMap and
		/// GetItemProperties must build the same names, such as CrossTabField2.
		/// </summary>
		const string CrossTabField = "CrossTabField";

		int fSeries, fPoints, fPosition;
		AxisScale fYSetup, fXSetup;
		IGalleryDesign oGalleryDesign;
		FieldMapCollection oFields;
		PropertyDescriptorCollection oDescriptors;
		/// <summary>
		/// Set by the caller before each value read and reset to Default by MoveNext; it decides
		/// which scale and which branch NextRandomValue uses.
		/// </summary>
		FieldUsage fCurrentFieldUsage;
		/// <summary>
		/// Per-row buffer of series values filled by the gallery design; fSequence is the next slot
		/// to hand out.
		/// </summary>
		double [] aSeriesValues;
		int fSequence;
		string fDisplayName = string.Empty;
		RandomDataStyles Style;
		bool bFromValues;
		/// <summary>
		/// True only when a cross-tab row heading maps to a DateTime property, so GetItemProperties
		/// types that column as DateTime instead of string.
		/// </summary>
		bool bHasXValue;

		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="ctor"]/*' />
		public RandomDataProvider (IAmbient ambient, int iSeries,
			int iPoints, PropertyDescriptorCollection oDescriptors)
		{
			fSeries = iSeries;
			fPoints = iPoints;
			this.oDescriptors = oDescriptors;
			Style = ((Chart) ambient).RandomData.Style;
			bFromValues = (Style & RandomDataStyles.FromValues) != 0;
			AttributesBase oGlobalAttributes	= ambient.GlobalAttributes;

			// Y values walk freely across the axis range, while X values (sorted flag true) are
			// drawn once, sorted and then read by position, so they rise along the rows.
			fYSetup.Initialize
			(
				 oGlobalAttributes.axisY,
				iPoints,
				false,
				(Style & RandomDataStyles.NegativeValues) != 0);

			fXSetup.Initialize
			(
				 oGlobalAttributes.axisX,
				iPoints,
				true,
				(Style & RandomDataStyles.NegativeValues) != 0);

			oGalleryDesign	= (IGalleryDesign) 
				oGlobalAttributes.galleryType.GetAttr
				(
					oGlobalAttributes.galleryIndex, 
					GalleryAttribute.DesignObject, 
					0, 
					null
				);

			if (oGalleryDesign != null)
			{
				int iSeriesDesired	= oGalleryDesign.DesiredSeries;
				// With no fixed series count, the count is rounded up to a multiple of the
				// gallery's series group; for example 5 series with a group of 3 gives (5+2)/3*3 =
				// 6.
				if (iSeriesDesired != -1)
				{
					fSeries = iSeriesDesired;
				}
				else
				{
					int iNumSeriesOfGalleryType	= oGlobalAttributes.galleryType.GetNumSeries(oGlobalAttributes.galleryIndex);
					fSeries = ((fSeries + iNumSeriesOfGalleryType - 1) / iNumSeriesOfGalleryType) * iNumSeriesOfGalleryType;
				}
				// The design learns the Y range so the values it generates in GetRandomData stay
				// within the same bounds.
				oGalleryDesign.SetRange(fYSetup.MinValue, fYSetup.MaxValue);
				int iPointsDesired	= oGalleryDesign.DesiredPoints;
				if (iPointsDesired != -1)
					fPoints = iPointsDesired;
			}

			// Starts before the first row, so the first MoveNext lands on position 0.
			fPosition = -1;
		}

		private bool HasDisplayName
		{
			// Non-empty only after TransformFieldMap has met a ColumnHeading field, which marks
			// cross-tab mode.
			get { return !AxisFormatHelper.IsNullOrEmpty (fDisplayName); }
		}

		FieldMapCollection IDataProviderEx.TransformFieldMap (FieldMapCollection fields)
		{
			oFields = fields;
			if (!FieldMapCollection.IsNullOrEmpty (oFields))
			{
				FieldMapCollection oCollection = new FieldMapCollection ();
				foreach (FieldMap oSource in oFields)
				{
					FieldMap oMap = oSource;
					// Cross-tab headings become plain fields: the column heading turns into a
					// Value and supplies the display name, and the row heading becomes an XValue
					// if its property is DateTime, otherwise a Label.
					if (oSource.Usage == FieldUsage.ColumnHeading || oSource.Usage == FieldUsage.RowHeading)
					{
						oMap = new FieldMap ();
						if (oSource.Usage == FieldUsage.ColumnHeading)
						{
							fDisplayName = oSource.DisplayName;
							oMap.Usage = FieldUsage.Value;
						}
						else if (oDescriptors == null)
							oMap.Usage = FieldUsage.Label;
						else
						{
							foreach (PropertyDescriptor pd in oDescriptors)
							{
								if (pd.Name == oSource.Name)
								{
									if (pd.PropertyType == typeof (DateTime))
									{
										oMap.Usage = FieldUsage.XValue;
										bHasXValue = true;
									}
									else
										oMap.Usage = FieldUsage.Label;
									break;
								}
							}
						}
						oMap.DisplayName = oSource.DisplayName;
						oMap.Name = oSource.Name;
					}
					else if (oSource.Usage == FieldUsage.FromValue)
						bFromValues = true;
					oCollection.Add (oMap);
				}

				if (HasDisplayName)
				{
					// Descriptors are dropped so GetItemProperties builds columns from the field
					// map. The map is padded to one field per series plus the heading; with 3
					// series and 2 mapped fields, CrossTabField2 and CrossTabField3 are added.
					oDescriptors = null;
					while (oCollection.Count < fSeries + 1)
						oCollection.Add (new FieldMap (string.Format (CultureInfo.CurrentCulture, "{0}{1}", CrossTabField, oCollection.Count), FieldUsage.Value));
				}
				return oCollection;
			}

			// With no field map and no random-data style there is nothing to generate, so no map
			// is returned.
			if (Style == 0)
				return null;

			fields = new FieldMapCollection ();
			int iField = 0;
			if (oDescriptors != null)
			{
				foreach (PropertyDescriptor pd in oDescriptors)
				{
					if (IsRealType (pd.PropertyType))
					{
						// With FromValues, numeric columns alternate: the 1st, 3rd and so on
						// become FromValue and the column after each becomes its Value.
						if ((Style & RandomDataStyles.FromValues) != 0 && iField % 2 == 0)
							fields.Add (new FieldMap (pd.Name, FieldUsage.FromValue));
						else
							fields.Add (new FieldMap (pd.Name, FieldUsage.Value));
						iField++;
					}
					else if (pd.PropertyType == typeof (string))
					{
						if ((Style & RandomDataStyles.XValues) == 0)
							fields.Add (new FieldMap (pd.Name, FieldUsage.Label));
					}
					else if (pd.PropertyType == typeof (DateTime) && (Style & RandomDataStyles.XValues) == 0)
						fields.Add (new FieldMap (pd.Name, FieldUsage.XValue));
				}
			}
			else
			{
				// With no descriptors the map is built from the style alone: an optional XValue,
				// an optional Label, then one Value per series, each preceded by a FromValue when
				// that style is set.
				if ((Style & RandomDataStyles.XValues) != 0)
					fields.Add (new FieldMap (GetFieldName (iField++), FieldUsage.XValue));
				if ((Style & RandomDataStyles.Labels) != 0)
				{
					fields.Add (new FieldMap ("Label", FieldUsage.Label));
					iField++;
				}
				for (int iSeries = 0; iSeries < fSeries; iSeries++)
				{
					if ((Style & RandomDataStyles.FromValues) != 0)
						fields.Add (new FieldMap (GetFieldName (iField++), FieldUsage.FromValue));
					fields.Add (new FieldMap (GetFieldName (iField++), FieldUsage.Value));
				}
			}
			return fields;
		}
		PropertyDescriptorCollection IDataProviderEx.PostColumnItems ()
		{
			// In cross-tab mode one column per series is posted, named after the heading plus its
			// index, such as "Sales 0".
			if (HasDisplayName)
			{
				PropertyDescriptor [] p = new PropertyDescriptor [fSeries];
				for (int i = 0; i < fSeries; i++)
					p [i] = new RandomDataDescriptor (fDisplayName + ' ' + i, null, i);
				return new PropertyDescriptorCollection (p);
			}
			return null;
		}

		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd19"]/*' />
		bool IDataProviderEx.DynamicSeriesIndex
		{
			get {return true;}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd20"]/*' />
		IDataProvider IDataProviderEx.DataProvider
		{
			get {return null;}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd21"]/*' />
		FieldUsage IDataProviderEx.CurrentFieldUsage
		{
			get {return fCurrentFieldUsage;}
			set {fCurrentFieldUsage = value;}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd22"]/*' />
		bool IDataProviderEx.ForceRandomData
		{
			get {return false;}
			set {}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd23"]/*' />
		object IDataProviderEx.GetDataSource (Chart chart)
		{
			return null;
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd24"]/*' />
		void IDataProviderEx.SetDataSource (object dataSource)
		{
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd25"]/*' />
		int IDataProviderEx.Series
		{
			get {return fSeries;}
			set
			{
				fSeries = value;
				// A buffer smaller than the new series count is dropped so NextRandomValue
				// allocates one of the right size.
				if (aSeriesValues != null && aSeriesValues.Length < fSeries)
					aSeriesValues = null;
			}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd26"]/*' />
		int IDataProviderEx.Points
		{
			get {return fPoints;}
			set {fPoints = value;}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd27"]/*' />
		PropertyDescriptorCollection IDataProvider.GetItemProperties ()
		{
			int iDescriptors;
			PropertyDescriptor[] p;

			if (oDescriptors != null)
			{
				iDescriptors = oDescriptors.Count;
				p = new PropertyDescriptor [iDescriptors];
				for (int i = 0; i < iDescriptors; i++)
				{
					PropertyDescriptor pd = oDescriptors[i];
					p [i] = new RandomDataDescriptor (pd.Name, pd.PropertyType, i);
				}
			}
			else 
				if (FieldMapCollection.IsNullOrEmpty (oFields))
				{
					// Column count is series, doubled for FromValues, plus one each for XValues
					// and Labels; 3 series with FromValues and Labels gives 7 columns.
					iDescriptors = fSeries;
					if ((Style & RandomDataStyles.FromValues) != 0)
						iDescriptors *= 2;
					if ((Style & RandomDataStyles.XValues) != 0)
						++iDescriptors;
					if ((Style & RandomDataStyles.Labels) != 0)
						++iDescriptors;
					p = new PropertyDescriptor [iDescriptors];

					for (int i = 0; i < iDescriptors; i++)
						if (i == ((Style & RandomDataStyles.XValues) != 0 ? 1 : 0) && (Style & RandomDataStyles.Labels) != 0)
							p [i] = new RandomDataDescriptor("Label", typeof (string), i);
						else
							p [i] = new RandomDataDescriptor
							(
								GetFieldName(i),
								typeof (double),
								i
							);
				}
				else
				{
					// In cross-tab mode the column count is series plus one, and columns past the
					// mapped fields get CrossTabField names typed as double.
					iDescriptors = HasDisplayName ? fSeries + 1 : oFields.Count;
					p = new PropertyDescriptor [iDescriptors];

					for (int i = 0; i < iDescriptors; i++)
					{
						if (i >= oFields.Count)
						{
							p [i] = new RandomDataDescriptor
							(
								string.Format (CultureInfo.CurrentCulture, "{0}{1}", CrossTabField, i),
								typeof (double),
								i
							);
							continue;
						}

						FieldMap fm = oFields [i];
						Type t = typeof (double);
						FieldUsage usage = fm.Usage;

						if( usage == FieldUsage.Label || usage == FieldUsage.KeyLabel )
						{
							t = typeof (string);
						}
						else if (usage == FieldUsage.RowHeading)
						{
							t = bHasXValue ? typeof (DateTime) : typeof (string);
						}

						p [i] = new RandomDataDescriptor(fm.Name, t, i);
					}
				}
			return new PropertyDescriptorCollection (p);
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd28"]/*' />
		object IDataProvider.Current
		{
			get
			{
				// Each row's first Value read fills the gallery buffer again, because this resets
				// the sequence.
				fSequence = 0;
				return this;
			}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd29"]/*' />
		int IDataProvider.Position
		{
			get {return fPosition;}
			set {fPosition = value;}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd30"]/*' />
		int IDataProvider.Count
		{
			get {return fPoints;}
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd31"]/*' />
		bool IDataProvider.MoveNext()
		{
			++fPosition;
			fCurrentFieldUsage = FieldUsage.Default;
			return fPosition >= fPoints ? false : true;
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="mtd32"]/*' />
		DataProviderFlags IDataProvider.Flags
		{
			get 
			{
				// The extra low bit is set when descriptors or a field map exist, next to the
				// fixed item-properties flag.
				return (DataProviderFlags) (
					(int) DataProviderFlags.ItemPropertiesFixed | 
					(isRequireColumnItems ? 1 : 0));
			}
		}

		event DataChangedEventHandler IDataProvider.DataChanged 
		{
			add { } remove { }
		}
		static string GetFieldName (int index)
		{
			return String.Format (CultureInfo.InvariantCulture, "Field {0}", index + 1);
		}

		public static bool IsRealType (System.Type type)
		{
			if (IsNumericType(type) ||
				type.Equals(typeof(double)) ||
				type.Equals(typeof(float)))
			{
				return true;
			}
			return false;
		}
		public static bool IsNumericType (System.Type type)
		{
			if (type.Equals(typeof(System.Int16))
				|| type.Equals(typeof(System.Int32))
				|| type.Equals(typeof(System.Int64))
				|| type.Equals(typeof(System.UInt16))
				|| type.Equals(typeof(System.UInt32))
				|| type.Equals(typeof(System.UInt64))
				|| type.Equals(typeof(System.Byte))
				|| type.Equals(typeof(System.SByte))
				|| type.Equals (typeof (System.Single))
				|| type.Equals (typeof (System.Decimal))) 
				return true;

			return false;
		}
		private bool isRequireColumnItems
		{
			get { return oDescriptors != null || ! FieldMapCollection.IsNullOrEmpty (oFields); }
		}

		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="rndval"]/*' />
		internal double NextRandomValue (int seriesIndex, double previous, Random rnd)
		{
			double q;
			// XValue reads come from the sorted X cache at the current position; every other usage
			// walks the Y scale, split into bands when FromValues applies.
			if (fCurrentFieldUsage == FieldUsage.XValue)
				q = fXSetup.GetSample (rnd, previous, fPosition, false, false);
			else
				q = fYSetup.GetSample 
				(
					rnd, 
					previous, 
					fPosition, 
					bFromValues, 
					fCurrentFieldUsage == FieldUsage.FromValue
				);

			// When a gallery design exists, the first Value read of a row seeds slot 0 with the
			// walked value and lets the design fill the whole buffer. The Value reads that follow
			// in the same row take the next slots, and the buffer is filled again once every slot
			// is used.
			if (oGalleryDesign != null && fCurrentFieldUsage == FieldUsage.Value)
			{
				if (aSeriesValues == null)
					aSeriesValues = new double [fSeries];
				if (fSequence == 0 || fSequence == aSeriesValues.Length)
				{
					aSeriesValues [0] = q;
					oGalleryDesign.GetRandomData (aSeriesValues, rnd, seriesIndex, fSeries, fPosition, fPoints);
					fSequence = 0;
				}
				return aSeriesValues [fSequence++];
			}

			return q;
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="rndlbl"]/*' />
		internal string GetSeriesLabel (string columnName)
		{
			string sValue;
			// Falls back to the column name and a 1-based position, so "Label" at position 2 gives
			// "Label 3".
			if (oGalleryDesign == null || string.IsNullOrEmpty (sValue = oGalleryDesign.GetLabel (fPosition)))
				sValue = columnName + " " + (fPosition + 1).ToString (CultureInfo.CurrentCulture);

			return sValue;
		}
		/// <include file='Doc/RandomProvider.xml' path='//Main[@name="rnddat"]/*' />
		internal DateTime ShiftDate (DateTime date)
		{
			// At the first row the date steps back by the point count, so with 10 points rows 0 to
			// 9 run from nine days before today up to today, one day per read.
			if (fPosition == 0)
				date = date.AddDays (-fPoints);
			return date.AddDays (1);
		}

		private struct AxisScale
		{
			double dStart;
			double dEnd;
			double dDelta;
			bool bSorted;
			int iCount;
			double [] aCache;

			public void Initialize (Axis axis, int count, bool sorted, bool negativeValues)
			{
				double dMin = axis.Min;
				double dMax = axis.Max;

				// Auto-scaled or unset axes use 0 to 100, or -100 to 100 when negative values are
				// allowed.
				if (axis.AutoScale ||
					dMin == double.MaxValue || dMin == double.MinValue ||
					dMax == double.MaxValue || dMax == double.MinValue)
				{
					dMax = 100;
					dMin = negativeValues ? -100 : 0;
				}

				if (dMax < dMin)
					AxisFormatHelper.Swap (ref dMin, ref dMax);

				dDelta = dMax - dMin;
				dEnd = dMax;
				dStart = dMin;
				iCount = count;
				bSorted = sorted;
			}
			public double GetSample (Random rnd, double previous, int position, bool split, bool fromValue)
			{
				if (!bSorted)
					return NextWalkValue (rnd, previous, split, fromValue);
				// The whole sorted series is built on first use. Its first value is pinned to 1%
				// above the start and, unless reading FromValues, its last value to 1% below the
				// end; on 0 to 100 that is 1 and 99. position must lie in 0 to iCount-1.
				if (aCache == null)
				{
					aCache = new double [iCount];
					for (int i = 0; i < iCount; i++)
					{
						previous = NextWalkValue (rnd, previous, split, fromValue);
						aCache [i] = previous;
					}
					aCache [0] = dStart + dDelta / 100;
					if (!fromValue)
						aCache [iCount - 1] = dEnd - dDelta / 100;
					Array.Sort (aCache);
				}
				return aCache [position];
			}
			
			public double NextWalkValue (Random rnd, double dFrom, bool bSplit, bool bFromValue)
			{
				double dRange = dDelta;
				double dBase = dStart;
				// With split ranges, FromValues use the lower third and Values the upper third; on
				// 0 to 100 these are 0 to 33.3 and 66.7 to 100.
				if (bSplit)
				{
					dRange /= 3;
					if (!bFromValue)
						dBase = dStart + dRange * 2;
				}

				// NaN marks a column's first value, which is drawn uniformly in the band; each
				// later value moves from the previous one.
				if (Double.IsNaN (dFrom))
					return rnd.NextDouble () * dRange + dBase;

				// The step is the difference of two draws of up to a fifth of the range. If it
				// leaves the range, the subtracted draw is added back or the added draw is
				// subtracted again. From 5 with draws 2 and 10, u becomes -3 and then 7.
				double dDiff1 = dDelta / 5 * rnd.NextDouble ();
				double dDiff2 = dDelta / 5 * rnd.NextDouble ();
				double u = dFrom + dDiff1 - dDiff2;
				if (u < dStart)
					u += dDiff2;
				else if (u > dEnd)
					u -= dDiff1;
				return u;
			}

			public double MinValue { get { return dStart;} }
			public double MaxValue { get { return dEnd;} }
		}
		private class RandomDataDescriptor : TypedDescriptor
		{
			int iIndex;
			double val;
			Random rnd;
			TypeCode type;
			DateTime date = DateTime.Today;

			public RandomDataDescriptor(string name, Type propertyType, int index) : base(name, propertyType)
			{
				iIndex	= index;
				val		= Double.NaN;
				// Seeded with the column index, so each column's sequence repeats across runs.
				rnd		= new Random(index);
				type	= Type.GetTypeCode(PropertyType);
			}

			public override object GetValue(object component)
			{
				RandomDataProvider oProvider;
				oProvider	= (RandomDataProvider) component;

				TypeCode s = type;
				// A Label read returns text unless the column is DateTime.
				if (((IDataProviderEx) oProvider).CurrentFieldUsage == FieldUsage.Label && s != TypeCode.DateTime)
					s = TypeCode.String;

				// Numeric columns feed their previous value back in, so each column walks from its
				// own last value.
				if (s != TypeCode.String && s != TypeCode.DateTime)
					val = oProvider.NextRandomValue(iIndex, val, rnd);

				switch(s)
				{
					case TypeCode.SByte :
						return (sbyte) val;

					case TypeCode.Byte :
						return (byte) val;

					case TypeCode.Int16 :
						return (short) val;

					case TypeCode.UInt16 :
						return (ushort) val;

					case TypeCode.Int32 :
						return (int) val;

					case TypeCode.UInt32 :
						return (uint) val;

					case TypeCode.Int64 :
						return (long) val;

					case TypeCode.UInt64 :
						return (ulong) val;

					case TypeCode.Single :
						return (float) val;

					case TypeCode.Double :
						return val;

					case TypeCode.Decimal :
						return (decimal) val;

					case TypeCode.DateTime :
						date = oProvider.ShiftDate(date);
						return date;

					case TypeCode.String :
						return oProvider.GetSeriesLabel(Name);
				}
				return null;
			}
		}
	}
}
