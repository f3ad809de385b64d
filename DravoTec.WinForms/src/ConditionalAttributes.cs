using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
    /// <summary>
    /// Represents the attributes assigned to a point in the chart based on a specified condition. 
    /// </summary>
    [TypeConverter( typeof( InstanceDescriptorConverter ) )]
    public class ConditionalAttributes: PointAttributes, IPersistable, IRepaintable, ILegendItem, IRequiresIndex, IAttributesOwner
    {
        ISeriesTextStore _collection;
        int _seriesIndex = -1;
        Condition _condition;
        int _index;

        /// <summary>
        /// Initializes a new instance of a <see cref="ConditionalAttributes">ConditionalAttributes</see> class.
        /// </summary>
        public ConditionalAttributes()
            : base()
        {
			_seriesIndex = -1;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="ConditionalAttributes">ConditionalAttributes</see> class.
        /// </summary>
        /// <param name="from">Sets the Condition's <see cref="Condition.From">From</see> property.</param>
        /// <param name="to">Sets the Condition's <see cref="Condition.To">To</see> property.</param>
        /// <param name="color">Sets the <see cref="PointAttributes.Color">Color</see> property.</param>
        public ConditionalAttributes( double from, double to, Color color )
            : this()
        {
            // This condition has no owner, so later edits to its From or To trigger no repaint
            // until the owner is set on load.
            _condition = new Condition( from, to );
            Color = color;
        }

        void IPersistable.Serialize( bool writeMode, IPersistBase ip )
        {
            SerializeAttributes( writeMode, ip );
            ip.Serialize( "Series", ref _seriesIndex, -1 );
            // The loaded condition is reattached to this object so its property setters repaint
            // the point again.
            _condition = (Condition) ip.Serialize( "Condition", _condition, "Condition", ObjFlags.None );
            if( writeMode && _condition != null )
                _condition.owner = this;
        }

        void IAttributesOwner.SetParentNotify( ISeriesTextStore collection )
        {
            _collection = collection;
        }

        void IRepaintable.Recalculate()
        {
            // Only in design mode is the collection recalculated; at runtime a condition change
            // just repaints with the format flag.
            if( Ambient != null && Ambient.DesignMode )
                recalculateCollection();
            Repaint( RepaintFlags.FormatChanged );
        }

        PointAttributes ILegendItem.Attributes { get { return this; } }

        void IRequiresIndex.SetIndex( int index )
        {
            _index = index;
        }

        private void recalculateCollection()
        {
            if( _collection != null )
                ((ConditionalAttributesCollection) _collection).Recalculate();
        }

        /// <summary>
		/// This protected method provides behavior for the LabelChanged method.
		/// </summary>
		/// <param name="attributeCode"></param>
		/// <param name="attributeValue"></param>
		protected internal override bool SetAttribute( AttributeCode attributeCode, object attributeValue )
		{
			// The collection is told about label changes first, then the value is stored by the
			// base class.
			if( _collection != null && attributeCode == AttributeCode.Text )
			    _collection.OnTextChanged( _index, (string) attributeValue );
			return base.SetAttribute( attributeCode, attributeValue );
		}

        internal bool IsActiveFor( IData data, int seriesIndex, int index )
        {
            // -1 matches every series; any other value restricts matching to that single series.
            if( _seriesIndex != -1 && _seriesIndex != seriesIndex )
				return false;
			
            // No condition means no match. Reading the Condition property creates one that matches
            // every value.
            if( _condition != null )
                if( _condition.MatchesData( data, seriesIndex, index ) )
                    return true;
            return false;
        }

        /// <summary>
        /// Defines a condition to be used for evaluate series and/or points and apply the attributes of this class,
        /// for all points satisfying this condition.
        /// </summary>
        [EldevexDescription( "ConditionalAttributes.Condition" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public Condition Condition
        {
            get
            {
                // Created lazily with this object as owner, so edits made through the property
                // always reach the repaint path.
                if( _condition == null )
                    _condition = new Condition( this );
                return _condition;
            }
        }

        /// <summary>
        /// Defines to what <see cref="Series">Series</see> these attributes apply.
        /// When this layer is associated to a <see cref="SeriesAttributes">SeriesAttributes</see> object
        /// this value will be ignored.<br></br>
        /// Use -1 to set to all series in the Chart.
        /// </summary>
        [EldevexDescription( "ConditionalAttributes.Series" )]
        [TypeConverter( typeof( SeriesIndexConverter ) )]
        [NotifyParentProperty( true )]
        [DefaultValue( - 1 )]
        public int Series
        {
            get { return _seriesIndex; }
            set
            {
                _seriesIndex = value;
                // Kept in step with the base class Series value before the collection is
                // recalculated with the new series.
                base.Series = value;
                recalculateCollection();
            }
        }

        /// <summary>
        /// Returns the Text in the label assigned to the condition.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Text;
        }
    }
}
