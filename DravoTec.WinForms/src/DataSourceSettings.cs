/*
 * Loads a chart's data from a bound source by turning the source into an IDataProvider, then
 * walking its records into the chart's raw data arrays. DetectDataProvider picks the provider, and
 * ReattachDataProvider swaps it and moves the DataChanged subscription along with it.
 * RefreshChartData brackets inReloadData with the chart's update calls and the Updating flag.
 * inReloadData runs beginReading, SeriesLayout, initializeDates, initializeDataSize, readRecords
 * and getSeriesLabels in that order, then commits. The field map decides what each property feeds:
 * values, from values, x values, labels, key labels, or row and column positions. The DataSource
 * setter decides whether to reload, repaint or fall back to random design data.
 */
namespace DravoTec.WinForms {
    using DravoTec.WinForms.Internal;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using DravoTec.WinForms.DataProviders;
    using DravoTec;

    /// <summary>
    /// Each instance is tied to one chart, given through the internal constructor or SetChart, and
    /// owns the provider built for the current source. Most reading methods use the chart without a
    /// null check, so a chart must be set before data is loaded.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class DataSourceSettings : IPersistable, IAssignDataProvider {

        /// <summary>
        /// LabelSeparator falls back to this when no separator has been set, and the same constant
        /// is the designer default.
        /// </summary>
        private const string DefaultLabelSeparator = " - ";
        /// <summary>
        /// Stored in place of null or DBNull value and x fields, while a null from value is stored
        /// as 0.
        /// </summary>
        private const double HiddenValue = 1e108;

        object dataSource;
        IDataProvider provider;
        Chart chart;
        /// <summary>
        /// Created once in the constructor so that the same delegate instance can be added and
        /// later removed from a provider's DataChanged event.
        /// </summary>
        DataChangedEventHandler dataChanged;
        /// <summary>
        /// Bit flags from SettingsFlags; Updating is set only for the span of RefreshChartData.
        /// </summary>
        SettingsFlags settingDataSource;
        /// <summary>
        /// The user's field map; when it is null or empty, beginReading builds one by binding every
        /// item property of the source.
        /// </summary>
        FieldMapCollection fields;
        private DataSourceStyles style = DataSourceStyles.RewindBeforeReading;
        /// <summary>
        /// Null means "use DefaultLabelSeparator", which also keeps the separator from being
        /// written when it was never changed.
        /// </summary>
        string labelSeparator = null;

        public DataSourceSettings() {
            this.dataChanged = new DataChangedEventHandler(this.dataProvider_DataChanged);
        }

        internal DataSourceSettings(Chart chart) : this() {
            this.chart = chart;
        }

        /// <summary>
        /// One method serves both directions: each call either writes the field or returns the
        /// stored value, and the flags default to RewindBeforeReading so the default style
        /// round-trips.
        /// </summary>
        void IPersistable.Serialize(bool writing, IPersistBase persist) {
            persist.Serialize("LabelSeparator", ref labelSeparator);
            style = (DataSourceStyles)persist.Serialize("Flags", style, DataSourceStyles.RewindBeforeReading);
            fields = (FieldMapCollection)persist.Serialize("Fields", fields, "FieldMapCollection", ObjFlags.UseAsCreator);
        }

        internal void SetChart(Chart chart) {
            this.chart = chart;
        }

        IDataProvider IAssignDataProvider.DataProvider {
            set {
                this.provider = value;
            }
        }

        internal IDataProvider DataProvider {
            get { return this.provider; }
        }

        /// <summary>
        /// Uses the assigned provider, or else builds one on the fly from the data source without
        /// storing it. When the provider is an IDataProviderEx wrapping an inner provider, the
        /// inner one is returned instead.
        /// </summary>
        internal IDataProvider GetDataProvider() {
            IDataProvider current = this.provider;
            if (current == null)
                current = DetectDataProvider(this.dataSource, this.chart);

            IDataProviderEx currentEx = current as IDataProviderEx;
            if (currentEx != null && currentEx.DataProvider != null)
                return currentEx.DataProvider;
            return current;
        }

        /// <summary>
        /// Unhooks the old provider before replacing it, so that the old provider's change events
        /// no longer repaint the chart, then hooks the new one if it raises change events.
        /// </summary>
        internal void ReattachDataProvider() {
            this.DetachDataChangedEvent();
            this.provider = DetectDataProvider(this.dataSource, this.chart);
            this.AttachDataChangedEvent();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static IDataProvider DetectDataProvider(object dataSource, Chart chart) {

            if (dataSource == null)
                return null;

            IDataProvider idataprovider = dataSource as IDataProvider;
            if (idataprovider != null) {
                IDataProviderEx idataproviderex = idataprovider as IDataProviderEx;
                if (idataproviderex != null && chart != null) {
                    // custom data controls
                    object ds = idataproviderex.GetDataSource(chart);
                    // The returned manager is discarded; the lookup only makes sure the chart's
                    // BindingContext has a manager for the control's own underlying source.
                    getBindingManager(ds, chart);
                }
                return idataprovider;
            }

            if (dataSource is IDataReader)
                return new DataReaderProvider((IDataReader) dataSource);

            if (chart != null) {
                BindingManagerBase bindingManager = getBindingManager(dataSource, chart);
                if (bindingManager != null)
                    return new BindingListProvider(bindingManager, dataSource);
            }

            if (dataSource is DataView)
                return new DataViewProvider((DataView) dataSource);

            if (dataSource is DataTable)
                return new DataTableProvider((DataTable) dataSource);

            DataSet set = dataSource as DataSet;
            // Only the first table of a DataSet is read.
            if (set != null)
                return new DataTableProvider(set.Tables[0]);

            return null;
        }

        /// <summary>
        /// Returns null when the control has no BindingContext or the source is null; otherwise the
        /// context indexer hands back, or creates, the manager for that source.
        /// </summary>
        private static BindingManagerBase getBindingManager(object dataSource, Control control) {
            BindingManagerBase bindingManager = null;
            BindingContext context = control.BindingContext;
            if (context != null && dataSource != null)
                bindingManager = context[dataSource];
            return bindingManager;
        }

        /// <summary>
        /// Converts one field value to double by its declared type code: a bool gives 1 or 0,
        /// DBNull gives 0, a DateTime goes through the axis number conversion, and numerics are
        /// widened. Any other type code, such as Object, also gives 0.
        /// </summary>
        private double getDouble(TypeCode typeCode, object value) {
            switch (typeCode) {
                case TypeCode.Boolean:
                    return ((bool) value) ? 1 : 0;
                case TypeCode.Char:
                    return (char) value;
                case TypeCode.String:
                    // Parsed with the chart's culture, so "1,5" reads as 1.5 under a comma-decimal
                    // culture; a non-numeric string throws.
                    return double.Parse((string) value, this.chart.Culture);
                case TypeCode.DBNull:
                    return 0;
                case TypeCode.DateTime:
                    return AxisFormatHelper.ToNumber((DateTime) value);
                case TypeCode.Decimal:
                    return decimal.ToDouble((decimal) value);
                case TypeCode.Double:
                    return (double) value;
                case TypeCode.Int16:
                    return (short) value;
                case TypeCode.Int32:
                    return (int) value;
                case TypeCode.Int64:
                    return (long) value;
                case TypeCode.SByte:
                    return (sbyte) value;
                case TypeCode.Single:
                    return (float) value;
                case TypeCode.UInt16:
                    return (ushort) value;
                case TypeCode.UInt32:
                    return (uint) value;
                case TypeCode.UInt64:
                    return (ulong) value;
                case TypeCode.Byte:
                    return (byte) value;
            }
            return 0;
        }

        /// <summary>
        /// A DateTime is formatted with the axis label format when that format is a date kind, and
        /// with the short date pattern otherwise. Any other type uses its ToString, so the value
        /// must not be null; readRecords checks this before calling.
        /// </summary>
        private static string getString(TypeCode typeCode, object value, Axis axis) {
            switch (typeCode) {
                case TypeCode.DateTime:
                    DateTime d = (DateTime) value;
                    ValueFormat axisFormat = axis.LabelsFormat;
                    if (axisFormat.Format >= AxisFormat.Date)
                        return axisFormat.FormatDateTime(d, axisFormat.Culture);
                    else
                        return d.ToShortDateString();
                case TypeCode.String:
                    return (string) value;
                default:
                    return value.ToString();
            }
        }

        #region Events

        /// <summary>
        /// Skipped while RefreshChartData is running, because moving through the provider during a
        /// reload may raise this event and would otherwise start a nested repaint.
        /// </summary>
        private void dataProvider_DataChanged(object sender, DataChangedEventArgs e) {
            if ((this.settingDataSource & SettingsFlags.Updating) == 0)
                this.chart.RePaint(RepaintFlags.CachedImage | RepaintFlags.Recalc);
        }

        internal void DetachDataChangedEvent() {
            // Only providers that declare the ChangedEvent flag are subscribed, which keeps attach
            // and detach symmetric for the same provider.
            if (this.provider != null && (this.provider.Flags & DataProviderFlags.ChangedEvent) != 0) {
                this.provider.DataChanged -= this.dataChanged;
            }
        }

        internal void AttachDataChangedEvent() {
            if (this.provider != null && (this.provider.Flags & DataProviderFlags.ChangedEvent) != 0) {
                this.provider.DataChanged += this.dataChanged;
            }
        }

        #endregion events

        // repaints the control if necessary
        internal void RefreshChartData() {
            // BeginUpdate and EndUpdate batch the changes into one repaint. Updating is set in
            // between so that dataProvider_DataChanged ignores events raised by the reload itself.
            this.chart.BeginUpdate();
            this.settingDataSource |= SettingsFlags.Updating;
            try {
                this.inReloadData();
                // The data just read answers a pending refresh, which would read a forward-only source again.
                this.chart.ScaleInfo.m_pendingUpdates &= ~RepaintFlags.Randomizing;
            } finally {
                this.settingDataSource &= ~SettingsFlags.Updating;
                this.chart.EndUpdate();
            }
        }

        /// <summary>
        /// Does nothing without a provider. When there are no records, it clears the data and, at
        /// design time or when the provider asks, shows random data. Otherwise it sizes the data,
        /// reads every record, sets the legends, commits, and puts the provider back where it was.
        /// </summary>
        private void inReloadData() {
            if (this.provider == null)
                return;

            IDataEx iRawData = ((IDualData) this.chart).RawData;
            FieldMapCollection fixedFieldMapCollection;
            System.ComponentModel.PropertyDescriptorCollection properties;
            int initialPosition;
            if (!this.beginReading(out fixedFieldMapCollection, out properties, out initialPosition)) {
                iRawData.Clear();
                IDataEx iData = ((IDualData) this.chart).Data;
                // Data and RawData can be the same object, so the second Clear only runs when they
                // differ.
                if (iRawData != iData)
                    iData.Clear();

                IDataProviderEx fieldProvider = this.provider as IDataProviderEx;
                if (this.chart.IsDesignMode || (fieldProvider != null && fieldProvider.ForceRandomData))
                    this.chart.RandomData.Update();
                return;
            }

            SeriesLayout seriesLayout = new SeriesLayout(fixedFieldMapCollection, properties);
            // Unless KeepScale is set, the axes rescale to the newly loaded values.
            if ((this.style & DataSourceStyles.KeepScale) == 0)
                ((IDataAmbient) this.chart).ResetAxesScale();
            this.initializeDates(seriesLayout);

            // Conditional attributes are suspended during the read and recalculated once
            // afterwards, instead of reacting to each stored value.
            if (this.chart.ShouldSerializeConditionalAttributes())
                this.chart.ConditionalAttributes.SuspendUpdate();

            bool transpose;
            try {
                this.initializeDataSize(iRawData, seriesLayout, out transpose);
                this.readRecords(iRawData, fixedFieldMapCollection, properties, seriesLayout, transpose);
                this.getSeriesLabels(iRawData, fixedFieldMapCollection, properties, transpose);
                // Committed only after the legends are written, so the commit sees values and labels
                // together.
                iRawData.CommitChanges();
            } finally {
                if (this.chart.ShouldSerializeConditionalAttributes()) {
                    this.chart.ConditionalAttributes.ResumeUpdate();
                    this.chart.ConditionalAttributes.Recalculate();
                }
            }

            // With RewindBeforeReading this is -1, which leaves the provider before its first
            // record again; otherwise the position found at the start is restored.
            this.provider.Position = initialPosition;
        }

        /// <summary>
        /// Prepare the data source and returns true if all is ok
        /// </summary>
        private bool beginReading(out FieldMapCollection fixedFieldMapCollection, out System.ComponentModel.PropertyDescriptorCollection properties, out int initialPosition) {
            // Starts from the user's field map, which an IDataProviderEx may rewrite. The out
            // values are set on every path, because the caller uses initialPosition even when this
            // returns false.
            fixedFieldMapCollection = this.fields;
            properties = null;

            IDataProviderEx fieldProvider = this.provider as IDataProviderEx;
            if (fieldProvider != null)
                fixedFieldMapCollection = fieldProvider.TransformFieldMap(this.fields);

            initialPosition = -1;
            // Position -1 means before the first record, so the MoveNext below lands on record 0
            // and readRecords begins there.
            if ((this.style & DataSourceStyles.RewindBeforeReading) != 0)
                this.provider.Position = -1;
            else
                initialPosition = this.provider.Position;

            // False means the source has no records to read; the caller then clears the chart
            // data.
            if (!this.provider.MoveNext())
                return false;

            properties = this.provider.GetItemProperties();

            // fix field map
            if (fixedFieldMapCollection == null || fixedFieldMapCollection.Count == 0) {
                fixedFieldMapCollection = new FieldMapCollection(this);
                fixedFieldMapCollection.BindFields(properties);
            }
            return true;
        }

        private void initializeDataSize(IDataEx iData, SeriesLayout seriesLayout, out bool transpose) {
            // Transpose is ignored when there is exactly one x field and more than one value
            // field. Example: 10 records and 3 value fields give 3 series by 10 points, or 10
            // series by 3 points when transposed. An unknown count of -1 gives 1 series or 0
            // points.
            transpose = (this.style & DataSourceStyles.Transpose) != 0;
            if (seriesLayout.XValueCount == 1 && seriesLayout.ValueFieldCount > 1)
                transpose = false;

            int count = this.provider.Count;
            int series, points;
            if (transpose) {
                series = count == -1 ? 1 : count;
                points = seriesLayout.ValueFieldCount;
            } else {
                series = seriesLayout.ValueFieldCount;
                points = count == -1 ? 0 : count;
            }

            IDataProviderEx fieldProvider = this.provider as IDataProviderEx;
            // Some extended providers need the final size before reading starts, and they announce
            // it with RequiredDataSize.
            if (fieldProvider != null && (this.provider.Flags & DataProviderFlags.RequiredDataSize) != 0) {
                fieldProvider.Series = series;
                fieldProvider.Points = points;
            }

            // Clearing before resizing keeps old values from surviving in the new shape.
            iData.Clear();
            iData.Series = series;
            iData.Points = points;
        }

        /// <summary>
        /// Returns arrays to suit the current DataSourceStyle
        /// </summary>
        private void initializeReading(IDataEx iData, SeriesLayout seriesLayout, bool transpose, out IDataArray y, out IDataArray x, out IDataArray from, out ILabelCollection labels, out ILabelCollection keyLabels) {
            // Returns the arrays readRecords writes into; x and from stay null when no field of
            // that usage exists, which is safe because those cases in readRecords are then never
            // reached.
            y = iData.Y;

            // x information
            if (seriesLayout.XValueCount > 0) {
                x = iData.X;
                // A single x field is marked shared, so one row of x values serves all series.
                x.Shared = seriesLayout.XValueCount == 1;
            } else
                x = null;

            // from information
            if (seriesLayout.FromValueCount > 0)
                from = iData.YFrom;
            else
                from = null;

            // legend information
            labels = null;
            keyLabels = null;
            // With KeepLabels both collections stay null, so readRecords skips label and key label
            // fields and the existing labels stay.
            if ((this.style & DataSourceStyles.KeepLabels) == 0) {
                // When transposed, each record becomes a series, so per-record labels go to the
                // series attributes instead of the point legend.
                labels = transpose ? iData.GetSeriesAttributes() : iData.GetValuesLegend(false);
                labels.Clear();
                keyLabels = transpose ? iData.GetSeriesAttributes() : iData.GetValuesLegend(true);
                keyLabels.Clear();
            }
        }

        /// <summary>
        /// Names the value series after their columns, unless KeepSeriesLegend is set or the
        /// provider cannot supply column names. Names come from the provider's post-column items
        /// when it has them, and from the display names of the Value fields otherwise.
        /// </summary>
        private void getSeriesLabels(IDataEx iData, FieldMapCollection fields, PropertyDescriptorCollection properties, bool transpose) {
            // get legend
            DataProviderFlags flags = this.provider.Flags;
            if ((this.style & DataSourceStyles.KeepSeriesLegend) != 0)
                return;
            if ((flags & DataProviderFlags.ColumnNames) == 0)
                return;

            IDataProviderEx fieldProvider = this.provider as IDataProviderEx;
            updateSeriesAttributes(iData);

            // Transposed, the value columns become points, so their names go to the values legend
            // instead of the series attributes.
            ILabelCollection seriesLegend = transpose ? iData.GetValuesLegend(false) : iData.GetSeriesAttributes();
            seriesLegend.Clear();

            // This replaces the properties argument, so a provider's own column list always wins
            // over the field map.
            properties = fieldProvider != null ? fieldProvider.PostColumnItems() : null;
            if (properties != null) {
                int labelIndex = 0;
                foreach (PropertyDescriptor property in properties)
                    seriesLegend[labelIndex++] = property.DisplayName;
                return;
            }

            if (fields == null)
                return;

            // Counts only Value fields, so the nth value field names the nth series, matching the
            // order readRecords used.
            int fieldIndex = 0;
            foreach (FieldMap field in fields) {
                if (field.Usage != FieldUsage.Value)
                    continue;

                string label = field.DisplayName;
                if (properties != null) {
                    PropertyDescriptor colProp = properties.Find(field.Name, true);
                    if (colProp != null)
                        label = colProp.DisplayName;
                }
                seriesLegend[fieldIndex++] = label;
            }
        }

        #region Read methods

        /// <summary>
        /// Walks all records starting from the one beginReading already made current. Each field of
        /// the map is routed by usage into y, from, x, labels or key labels at the running series
        /// and point indices. The indices advance per value field and per record, and transpose
        /// swaps which one moves.
        /// </summary>
        private void readRecords(IDataEx iData, FieldMapCollection fields, PropertyDescriptorCollection properties, SeriesLayout seriesLayout, bool transpose) {
            Axis axisX = this.chart.AllSeries.AxisX;
            IDataProviderEx fieldProvider = this.provider as IDataProviderEx;
            // When an extended provider reports a fixed series index, value fields do not advance
            // the indices by themselves; positions then change only through RowHeading and
            // ColumnHeading fields and the per-record step.
            bool advanceIndex = fieldProvider == null || fieldProvider.DynamicSeriesIndex;

            IDataArray y, x, from;
            ILabelCollection labels, keyLabels;
            this.initializeReading(iData, seriesLayout, transpose, out y, out x, out from, out labels, out keyLabels);

            StringBuilder legendBuilder = new StringBuilder(512), keyLegendBuilder = new StringBuilder(512);
            // Value and x fields keep separate index pairs, so x fields interleaved with value
            // fields do not shift where the values land.
            int seriesIndex = 0, xSeriesIndex = 0, pointsIndex = 0, xPointsIndex = 0, recordIndex = 0;

            // the first record is already current
            do {
                // A do-while is needed here because the first record is already current, and a
                // while loop would skip it.
                object current = this.provider.Current;
                foreach (FieldMap field in fields) {
                    PropertyDescriptor property = properties.Find(field.Name, true);
                    // Fields with no matching property in the source are ignored without error.
                    if (property == null)
                        continue;

                    // The type code comes from the declared property type, not the runtime value,
                    // so boxed values are unboxed by that declared type.
                    TypeCode typeCode = Type.GetTypeCode(property.PropertyType);
                    if (fieldProvider != null)
                        fieldProvider.CurrentFieldUsage = field.Usage;

                    object value = property.GetValue(current);
                    bool isNull = value == null || Type.GetTypeCode(value.GetType()) == TypeCode.DBNull;
                    switch (field.Usage) {
                        case FieldUsage.Value:
                            // Not transposed, record 0 with three value fields writes y[0,0],
                            // y[1,0] and y[2,0]; transposed, it writes y[0,0], y[0,1] and y[0,2].
                            y[seriesIndex, pointsIndex] = isNull ? HiddenValue : this.getDouble(typeCode, value);
                            if (advanceIndex) {
                                if (transpose)
                                    pointsIndex++;
                                else
                                    seriesIndex++;
                            }
                            break;
                        case FieldUsage.FromValue:
                            // Does not advance the indices, so a from value fills the slot of the
                            // value field that follows it in the map.
                            from[seriesIndex, pointsIndex] = isNull ? 0 : this.getDouble(typeCode, value);
                            break;
                        case FieldUsage.XValue:
                            x[xSeriesIndex, xPointsIndex] = isNull ? HiddenValue : this.getDouble(typeCode, value);
                            if (advanceIndex) {
                                if (transpose)
                                    xPointsIndex++;
                                else
                                    xSeriesIndex++;
                            }
                            break;
                        case FieldUsage.Label:
                            if (isNull || labels == null)
                                break;
                            string label = getString(typeCode, value, axisX);
                            // A single label field in normal layout labels the point directly;
                            // several labels, or a transposed layout, are joined with
                            // LabelSeparator and stored once the record is done.
                            if (seriesLayout.LabelCount == 1 && !transpose)
                                labels[recordIndex] = label;
                            else {
                                if (legendBuilder.Length != 0)
                                    legendBuilder.Append(this.LabelSeparator);
                                legendBuilder.Append(label);
                            }
                            break;
                        case FieldUsage.KeyLabel:
                            if (isNull || keyLabels == null)
                                break;
                            string legend = getString(typeCode, value, axisX);
                            if (seriesLayout.KeyLabelCount == 1 && !transpose)
                                keyLabels[recordIndex] = legend;
                            else {
                                if (keyLegendBuilder.Length != 0)
                                    keyLegendBuilder.Append(this.LabelSeparator);
                                keyLegendBuilder.Append(legend);
                            }
                            break;
                        case FieldUsage.RowHeading:
                            // The field's numeric value becomes the point position and the label
                            // slot for this record, so records can arrive out of order.
                            pointsIndex = xPointsIndex = recordIndex = (int) this.getDouble(typeCode, value);
                            break;
                        case FieldUsage.ColumnHeading:
                            // The field's numeric value selects the series that the following
                            // value and x fields write to.
                            seriesIndex = xSeriesIndex = (int) this.getDouble(typeCode, value);
                            break;
                    }
                }

                if (transpose)
                    updateSeriesAttributes(iData);

                if (labels != null && (seriesLayout.LabelCount > 1 || (seriesLayout.LabelCount == 1 && transpose))) {
                    // Stores the joined label for this record and empties the builder for the next
                    // one; it is skipped when a single label was already written directly.
                    labels[recordIndex] = legendBuilder.ToString();
                    legendBuilder.Length = 0;
                }

                if (keyLabels != null && (seriesLayout.KeyLabelCount > 1 || (seriesLayout.KeyLabelCount == 1 && transpose))) {
                    keyLabels[recordIndex] = keyLegendBuilder.ToString();
                    keyLegendBuilder.Length = 0;
                }

                // After each record the layout steps to the next series (transposed) or the next
                // point (normal) and resets the other index to 0. Example: not transposed, record
                // 1 starts at series 0, point 1.
                if (transpose) {
                    seriesIndex++;
                    xSeriesIndex++;
                    pointsIndex = xPointsIndex = 0;
                } else {
                    pointsIndex++;
                    xPointsIndex++;
                    xSeriesIndex = seriesIndex = 0;
                }
                recordIndex++;
            } while (this.provider.MoveNext());
        }

        #endregion Read methods

        /// <summary>
        /// Rebuilds the series attribute list from the current data, so labels written after this
        /// have a matching series entry.
        /// </summary>
        private static void updateSeriesAttributes(IData iData) {
            iData.GetSeriesAttributes().SyncWithData(iData);
        }

        /// <summary>
        /// Finds the DataTable behind a table or a BindingSource: through its DataView's table, or
        /// through its DataSet and DataMember, using the first table when DataMember is empty.
        /// Other sources give null.
        /// </summary>
        private static DataTable getDataTable(object value) {
            DataTable dt = value as DataTable;
            if (dt != null)
                return dt;

            BindingSource bindingSource = value as BindingSource;
            if (bindingSource == null)
                return null;

            DataView view = bindingSource.List as DataView;
            if (view != null)
                return view.Table;

            DataSet dSet = bindingSource.DataSource as DataSet;
            if (dSet == null)
                return null;

            if (string.IsNullOrEmpty(bindingSource.DataMember))
                return dSet.Tables[0];
            return dSet.Tables[bindingSource.DataMember];
        }

        /// <summary>
        /// Public entry point that reads the current provider again and repaints once.
        /// </summary>
        public void ReloadData() {
            this.RefreshChartData();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FieldMapCollection Fields {
            // Created on first access, so designers and callers always get a collection to add
            // mappings to.
            get {
                if (this.fields == null)
                    this.fields = new FieldMapCollection(this);
                return this.fields;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public DataSourceStyles Style {
            get { return this.style; }
            set { this.style = value; }
        }

        /// <summary>
        /// Sets the source and provider without moving the change-event subscription and without
        /// reloading; compare the DataSource setter.
        /// </summary>
        internal void AssignDataSource(object dataSource) {
            this.dataSource = dataSource;
            this.provider = DetectDataProvider(this.dataSource, this.chart);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public object DataSource {
            get {
                return this.dataSource;
            }
            set {
                // Kept so that the design-time branch can tell a replaced source from a first
                // assignment.
                object oldDataSource = this.dataSource;
                this.settingDataSource &= ~SettingsFlags.Rebinding;

                bool reload = false;
                DataTable table = getDataTable(value);
                if (table == null) {
                    DataView view = value as DataView;
                    if (view != null)
                        table = view.Table;
                    else
                        table = value as DataTable;
                }

                // A table that already has rows is always loaded at once.
                if (table != null && table.Rows.Count != 0)
                    reload = true;

                this.dataSource = value;
                this.ReattachDataProvider();

                // Any provider other than a binding list forces a reload, and so does a binding
                // list that does not ask to delay reading until bound.
                if (this.provider != null) {
                    if (!(this.provider is BindingListProvider))
                        reload = true;
                    if ((this.provider.Flags & DataProviderFlags.DelayReadToBind) == 0)
                        reload = true;
                }

                string tName = table != null ? table.TableName : "";
                bool designModeDataSet = tName == "DravoTec.Wizard.DataTable";
                // These two table names are special: the first shows random data in place of
                // reading, and the second carries the real source in its "Data" extended property.
                if (designModeDataSet || tName == "DravoTec.Wizard.DesignData") {
                    if (designModeDataSet) {
                        this.chart.RandomData.Update();
                        return;
                    }

                    // The real source replaces the table here, so the provider is detected again
                    // for it before the reload.
                    this.dataSource = table.ExtendedProperties["Data"];
                    this.ReattachDataProvider();
                    this.RefreshChartData();
                    return;
                }

                if (reload) {
                    this.RefreshChartData();
                    return;
                }

                // At run time, with nothing to reload, the chart only repaints with a
                // recalculation.
                if (!this.chart.IsDesignMode) {
                    this.chart.RePaint(RepaintFlags.CachedImage | RepaintFlags.Recalc);
                    return;
                }

                // At design time a replaced source is reported to the chart, and then random
                // sample data is shown.
                if (oldDataSource != null)
                    ((IDataAmbient) this.chart).ChangeDataSourceAtDesignTime();
                this.chart.RandomData.Update();
            }
        }

        /// <summary>
        /// Characters used to separate X labels when more than one field is in the category usage. Defaults to " - "
        /// </summary>
        [DefaultValue(DefaultLabelSeparator)]
        public string LabelSeparator {
            // Reading never returns null; a null value set here restores the default separator.
            get { return labelSeparator ?? DefaultLabelSeparator; }
            set { labelSeparator = value; }
        }

        /// <summary>
        /// Counts the fields of each usage in one pass over the map and notes whether any x or
        /// label field is a DateTime. initializeDataSize, initializeReading, readRecords and
        /// initializeDates base their decisions on these counts.
        /// </summary>
        private class SeriesLayout {
            public readonly int ValueFieldCount;
            public readonly int XValueCount;
            public readonly bool HasDateTimeX;
            public readonly int FromValueCount;
            public readonly int LabelCount;
            public readonly int KeyLabelCount;

            public SeriesLayout(FieldMapCollection fieldMapCollection, PropertyDescriptorCollection properties) {
                foreach (FieldMap fieldMap in fieldMapCollection) {
                    bool checkDates = false;
                    switch (fieldMap.Usage) {
                        case FieldUsage.Value:
                            ++this.ValueFieldCount;
                            break;
                        case FieldUsage.KeyLabel:
                            ++this.KeyLabelCount;
                            break;
                        case FieldUsage.XValue:
                            ++this.XValueCount;
                            checkDates = true;
                            break;
                        case FieldUsage.FromValue:
                            ++this.FromValueCount;
                            break;
                        case FieldUsage.Label:
                            ++this.LabelCount;
                            checkDates = true;
                            break;
                    }

                    // Once a date field has been found, the remaining fields are not looked up.
                    if (checkDates && !this.HasDateTimeX) {
                        PropertyDescriptor property = properties.Find(fieldMap.Name, true);
                        if (property != null && Type.GetTypeCode(property.PropertyType) == TypeCode.DateTime)
                            this.HasDateTimeX = true;
                    }
                }
            }
        }

        /// <summary>
        /// Rebinding is only ever cleared in the DataSource setter; Updating drives the event
        /// suppression.
        /// </summary>
        private enum SettingsFlags {
            Updating = 1,
            Rebinding = 2,
        }

        /// <summary>
        /// Switches the x axis labels to date format when an x or label field is a DateTime, and
        /// back to no format when none is but the axis still shows dates. Any other format is left
        /// as it is.
        /// </summary>
        private void initializeDates(SeriesLayout seriesLayout) {
            Axis axisX = chart.AllSeries.AxisX;

            if (seriesLayout.HasDateTimeX) {
                if (!axisX.LabelsFormat.IsDateTime)
                    axisX.LabelsFormat.Format = AxisFormat.Date;
            } else if (axisX.LabelsFormat.IsDateTime)
                axisX.LabelsFormat.Format = AxisFormat.None;
        }
    }
}
