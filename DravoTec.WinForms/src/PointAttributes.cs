/*
 * Keeps a sparse set of appearance overrides for one chart point or series in a hashtable keyed by
 * AttributeCode. Reads that find no override fall back to the ambient chart's GlobalAttributes
 * through ResolveAttribute. Every write also ORs the code's MultiFlag into the fallback's
 * multiMask. When no ambient is attached yet, that flag is parked under DelayedMultiMask, and
 * SetAmbient merges it in later. SetAmbient also rebinds the Link and turns axis references
 * restored as index pairs back into real axes. SerializeAttributes saves and restores the entries,
 * and headProps supplies each code's value type.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	public class PointAttributes: MarshalByRefObject, IPersistable, System.IDisposable, IRequiresAmbient, IUIObject
	{
		/// <summary>
		/// Modulus for the default per-series hatch pattern in ResolveAttribute.
		/// </summary>
		internal const int AttributeCount = 53;
		/// <summary>
		/// Holds only explicit overrides and is null while there are none, so every reader checks
		/// it for null first.
		/// </summary>
		Hashtable attributes;
		IAmbient ambient;
		int series, point;
		PointLabelAttributes pointLabels;
		BorderAttributes border;
		LineAttributes line;

		public PointAttributes( )
			: base()
		{
			// Only this constructor sets the -1 "no index" sentinel; the ambient constructor
			// leaves series and point at 0.
			series = point = -1;
		}
		internal PointAttributes( IAmbient ambient ) : base()
		{
			this.ambient = ambient;
		}
		void IRequiresAmbient.SetAmbient( IAmbient ambient )
		{
			SetAmbient( ambient );
		}
		/// <summary>
		/// Must run after a copy-mode restore before the axis attributes are used, since such a
		/// restore leaves them as SeriesPointIndex pairs rather than axes.
		/// </summary>
		protected void SetAmbient( IAmbient ambient )
		{
			this.ambient = ambient;
			if ( attributes != null )
			{
				Link lnk = ( Link )GetAttribute( AttributeCode.Link, false );
				if ( lnk != null )
					lnk.Init( this, ambient );

				// In a copy-mode restore, the AxisX entry carries the axis index in point.
				SeriesPointIndex spi = GetAttribute( AttributeCode.AxisX, false ) as SeriesPointIndex;
				if ( spi != null )
					SetAttribute(AttributeCode.AxisX, ((Chart)ambient).AxesX[spi.point]);

				// For AxisY, series carries the pane index and point carries the axis index within
				// that pane.
				spi = GetAttribute( AttributeCode.AxisY, false ) as SeriesPointIndex;
				if ( spi != null )
					SetAttribute(AttributeCode.AxisY, ((Chart)ambient).Panes[spi.series].Axes[spi.point]);

				// Flags collected while no ambient was present are moved into the chart mask, and
				// the temporary key is removed so it is never treated as a real attribute.
				object multi = attributes[AttributeCode.DelayedMultiMask];
				if ( multi != null )
				{
					FallBackAttributes.multiMask |= (MultiFlag)multi;
					attributes.Remove( AttributeCode.DelayedMultiMask );
				}
			}
		}

		protected internal IAmbient Ambient
		{
			get
			{
				return ambient;
			}
		}
		internal AttributesBase FallBackAttributes
		{
			// Null until an ambient is attached; SetAttribute uses that state to choose between
			// the delayed mask and the live mask.
			get { return ambient != null ? ambient.GlobalAttributes : null; }
		}
		protected virtual void Dispose()
		{
			// Passes every stored value to DisposeImage, so this object owns any Picture it holds.
			if ( attributes != null )
				foreach ( DictionaryEntry dictionaryEntry in attributes )
					AxisFormatHelper.DisposeImage( dictionaryEntry.Value );
		}
		void System.IDisposable.Dispose()
		{
			Dispose();
		}
		#region IHitTestElement interface implementation

		HitType IHitTestElement.HitType
		{
			get
			{
				return HitType.PointAttribute;
			}
		}

		object IHitTestElement.ContextData
		{
			get
			{
				// Returns a new pair on each call, built from the current indexes.
				return new SeriesPointIndex( series, point );
			}
		}

		#endregion

		#region IUIObject interface implementation/overrides

		object IUIObject.GetValue( UIValue id )
		{
			switch ( id )
			{
				case UIValue.Index:
					return point;
				case UIValue.Series:
					return series;
				case UIValue.Link:
					return Link;
			}
			return null;
		}

		string IUIObject.GetString( UIString id )
		{
			switch ( id )
			{
				case UIString.ObjectId:
					// For series 2 and point 5 this gives "P,2,5".
					return string.Format( CultureInfo.InvariantCulture, "{0},{1},{2}", 'P', series, point );
			}
			return null;
		}

		bool IUIObject.MouseTrack( int x, int y )
		{
			return false;
		}

		int IUIObject.GetCommandMenu( )
		{
			return ( -1 );
		}

		void IUIObject.OnCommandEvent( object sender, CommandsEventArgs e, ref bool checkMenuState )
		{
		}
		#endregion

		/// <summary>
		/// Rebuilds the chart-wide mask from the keys present here, for example after the fallback
		/// mask has been reset.
		/// </summary>
		internal void MergeAttributeFlags()
		{
			if ( FallBackAttributes == null )
				return;
			if ( attributes != null )
				foreach ( AttributeCode a in attributes.Keys )
				{
					MultiFlag flag = AttributesBase.AttributeCodeToMultiFlag( a );
					FallBackAttributes.multiMask |= flag;
				}
		}

		/// <summary>
		/// A null value deletes the override instead of storing it, so null can never be kept as an
		/// explicit setting. The method always returns true.
		/// </summary>
		protected internal virtual bool SetAttribute( AttributeCode attributeCode, object attributeValue )
		{
			if ( attributeValue == null )
				RemoveAttribute( attributeCode );
			else
			{
				if ( attributes == null )
					attributes = new Hashtable();
				attributes[ attributeCode ] = attributeValue;

				MultiFlag flag = AttributesBase.AttributeCodeToMultiFlag( attributeCode );

				if ( FallBackAttributes == null )
				{
					// Without an ambient, flags accumulate in the table itself. For example,
					// setting Color and then Border_Color leaves both flags ORed together under
					// DelayedMultiMask.
					object multi = attributes[AttributeCode.DelayedMultiMask];
					if ( multi != null )
						flag |= ( MultiFlag )multi;
					attributes[ AttributeCode.DelayedMultiMask ] = flag;
				}
				else
					FallBackAttributes.multiMask |= flag;

				// Every successful set requests CalcVolumes; most property setters then ask for a
				// wider repaint of their own.
				Repaint( RepaintFlags.CalcVolumes );
			}
			return true;
		}
		
		/// <summary>
		/// With fallback false, callers can tell an explicit override (non-null) from an inherited
		/// value, which is what the ShouldSerialize methods rely on.
		/// </summary>
		protected internal virtual object GetAttribute( AttributeCode attributeCode, bool fallback )
		{
			object ret = null;
			if ( attributes != null )
				ret = attributes[ attributeCode ];

			if ( ret == null && fallback )
				return ResolveAttribute( attributeCode, series, point, this );
			else
				return ret;
		}

		/// <summary>
		/// Returns true when no overrides remain, at which point the table has been dropped to
		/// null. Returns false while other entries are still present.
		/// </summary>
		protected internal virtual bool RemoveAttribute( AttributeCode attributeCode )
		{
			if ( attributes == null )
				return true;
			attributes.Remove( attributeCode );
			if ( attributes.Count == 0 )
			{
				attributes = null;
				return true;
			}
 			return false;
		}

		/// <summary>
		/// Needs an ambient, because FallBackAttributes is dereferenced with no null check. A
		/// non-empty chart-wide value wins; otherwise a per-code default is computed.
		/// </summary>
		internal object ResolveAttribute( AttributeCode code, int series, int point, IUIObject uiObject )
		{
			object ret=null;
			switch( code )
			{
			case AttributeCode.PointLabels_Font:
				ret = FallBackAttributes.pointLabels.font;
				if ( ret == null )
					ret = ambient .AmbientFont;
				break;
			case AttributeCode.Color:
				Color color = FallBackAttributes.color;
				if ( color.IsEmpty )
					ret = ambient.GetDefaultSeriesColor( this.UsesEachBarColoring() ? point : series );
				else
					ret = color;
				break;
			case AttributeCode.AlternateColor:
				Color alt = FallBackAttributes.alternateColor;
				if ( alt.IsEmpty )
				{
					Color c = ambient.GetDefaultSeriesColor( this.UsesEachBarColoring() ?  point : series  );
					// The alternate color is derived from the same default color, so the pair
					// always contrasts.
					ret = AxisFormatHelper.GetContrastColor( BorderEffect.Opposite, c );
				}
				else
					ret = alt;
				break;
			case AttributeCode.Link:
				// Link is never returned shared: either a fresh Link or a clone bound to the
				// requesting object.
				ret = GetLink( uiObject, FallBackAttributes.link );
				break;
			case AttributeCode.Border_Color:
				Color c2 =FallBackAttributes.border.color;
				if ( c2.IsEmpty )
					ret = ambient .GetElementColor( ElementColor.Border );
				else
					ret = c2;
				break;
			case AttributeCode.PointLabels_TextColor:
				Color c3 =FallBackAttributes.pointLabels.textColor;
				if ( c3.IsEmpty )
					ret = ambient .GetElementColor( ElementColor.ChartData );
				else
					ret = c3;
				break;
			case AttributeCode.MarkerFont:
				ret = FallBackAttributes.markerFont;
				if ( ret == null )
					ret = ambient .AmbientFont;
				break;
			case AttributeCode.Pattern:
				HatchStyle h=FallBackAttributes.pattern;
				// A negative chart pattern means none is set, so series 55 gets pattern 55 % 53 =
				// 2, returned as a short.
				if ( h < 0 )
					ret = ( short ) ( series % AttributeCount );
				else
					ret = ( short ) h;
				break;
			default:
				ret = FallBackAttributes.GetAttribute( code );
				break;
			}
			return ret;
		}
		internal bool UsesEachBarColoring()
		{
			// One-series gallery types always color per point, whatever the EachBar flag says.
			if( ( FallBackAttributes.typeProp & GalleryProp.OneSeries ) != 0 )
				return true;
			return ( FallBackAttributes.flags & AttributesFlags.EachBar) != 0;
		}
		Link GetLink( IUIObject uiObject, Link l )
		{
			if ( l == null )
				return new Link( uiObject, ambient, ambient != null ? ambient.HasEvent : false );
			return l.Clone( uiObject, ambient );
		}
		/// <summary>
		/// Pushes every override here into the target attributes and marks this object as their
		/// source. Returns false when there is nothing to copy.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool Apply( AttributesBase attributes )
		{
			if ( this.attributes == null )
				return false;
			bool ret=false;
			attributes.source = this;
			foreach ( DictionaryEntry entry in this.attributes )
			{
				AttributeCode code = (AttributeCode)entry.Key;
				object o = entry.Value;
				attributes.SetAttribute(code, o);
				attributes.multiMask |= AttributesBase.AttributeCodeToMultiFlag(code);
				ret = true;
			}
			return ret;
		}
		void IPersistable.Serialize( bool saving, IPersistBase persistence )
		{
			SerializeAttributes( saving, persistence );
		}
		/// <summary>
		/// Copy mode is keyed by name and omits the count. Normal mode writes the count, then a
		/// code and value per entry.
		/// </summary>
		protected void SerializeAttributes( bool saving, IPersistBase persistence )
		{
			AttributeCode attr = AttributeCode.BarShape;
			object obj = null;
			int count=0;
			string enumName=null;
			bool copy=((persistence.Flags & PersFlags.Copy) != 0);
			if ( saving )
			{
				if ( !copy )
				{
					if ( attributes != null )
						count = attributes.Count;
					persistence.Serialize( null, ref count, 0 );
				}
				if ( attributes == null )
					return;
				foreach ( DictionaryEntry de in attributes )
				{
					attr = ( AttributeCode )de.Key;
					obj = de.Value;
					if ( copy )
						enumName = attr.ToString().Replace( '_', '.' );
					else
						persistence.Serialize( null, attr, null );
					// Codes without a type in headProps are skipped, since their value type is
					// unknown.
					if ( ( int )attr < headProps.Length )
						SerializeAttributes( saving, persistence, enumName, ref obj, headProps[(int)attr] );
				}
			}
			else
			{
				// A load replaces every existing override rather than merging with them.
				if ( attributes != null )
					attributes.Clear();
				else
					attributes = new Hashtable();
				count = 0;
				// In copy mode every known code is tried in turn. This assumes the AttributeCode
				// values run consecutively from BarShape in the same order as headProps.
				if ( copy )
					count = headProps.Length;
				else
					persistence.Serialize( null, ref count, 0 );
				AttributeCode current = AttributeCode.BarShape;
				for ( int index = 0; index < count; index++, current++ )
				{
					attr = AttributeCode.BarShape;
					obj = null;
					if ( copy )
					{
						attr = current;
						enumName = current.ToString().Replace( '_', '.' );
						// A false result means the name was not found, so the existing state for
						// that code is left alone.
						if ( !SerializeAttributes( saving, persistence, enumName, ref obj, headProps[index] ) )
							continue;
						if ( obj == null )
							RemoveAttribute( attr );
						else
							SetAttribute( attr, obj );
					}
					else
					{
						attr = ( AttributeCode )persistence.Serialize( null, attr, null );
						if ( ( int )attr >= headProps.Length )
							continue;
						SerializeAttributes( saving, persistence, null, ref obj, headProps[(int)attr] );
						// Direct table writes bypass SetAttribute, so the mask is neither updated
						// nor repainted here; SetAmbient and MergeAttributeFlags cover that
						// afterwards.
						attributes[ attr ] = obj;
					}
				}
				// A copy-mode load into attributes that already have their chart resolves its axes now.
				if ( copy && ambient != null )
					SetAmbient( ambient );
			}
		}
		/// <summary>
		/// Value type for each attribute code, indexed by (int)AttributeCode starting at BarShape;
		/// the order must match the enum.
		/// </summary>
		static System.Type[] headProps = {	
											 typeof(BarShape), typeof(MarkerShape), typeof(short), typeof(Image),
											 typeof(short), typeof(short), typeof(DashStyle), typeof(short),
											 typeof(DashStyle), typeof(Color), 	typeof(StringAlignment), typeof(short),
											 typeof(FillMode), typeof(BorderEffect), typeof(Color), typeof(Color),
											 typeof(Link), typeof(short), typeof(Stacked), typeof(AxisY),
											 typeof(AxisX), typeof(Gallery), typeof(short), typeof(bool),
											 typeof(bool), typeof(bool), typeof(short), typeof(Color),
											 typeof(Color), typeof(Color), typeof(short), typeof(Font),
											 typeof(object), typeof(string), typeof(LineCap), typeof(LineCap), typeof(bool),typeof(Font),
											 typeof(StringAlignment),typeof(System.Drawing.Point),typeof(string),typeof(bool),typeof( bool )
		};

		/// <summary>
		/// Reads or writes one value according to its declared type. On load, val is replaced only
		/// when the persistence call reports success, which is also what the method returns.
		/// </summary>
		static bool SerializeAttributes( bool saving, IPersistBase persistence, string name, ref object val, Type type ) 
		{
			bool flag=false;
			if ( type == typeof( short ) )
			{
				short i = saving ? ( short )val : ( short )0;
				// The default passed is always one more than the value, so it can never equal it.
				flag = persistence.Serialize( name, ref i, ( short )( i + 1 ) );
				if ( flag )
					val = i;
			}
			else if ( type == typeof( bool ) )
			{
				bool b = saving ? ( bool )val : false;
				flag = persistence.Serialize( name, ref b, !b );
				if ( flag )
					val = b;
			}
			else if ( type == typeof( Color ) )
			{
				Color color = saving ? ( Color )val : Color.Black;
				flag = persistence.Serialize( name, ref color );
				if ( flag )
					val = color;
			}
			else if ( type == typeof( string ) )
			{
				string s = saving ? ( string )val : null;
				flag = persistence.Serialize( name, ref s );
				if ( flag )
					val = s;
			}
			else if ( type == typeof( Image ) )
			{
				Image img = saving ? ( Image )val : null;
				flag = persistence.Serialize( name, ref img );
				if ( flag )
					val = img;
			}
			else if ( type == typeof( Font ) )
			{
				Font ft = saving ? ( Font )val : null;
				flag = persistence.Serialize( name, ref ft );
				if ( flag )
					val = ft;
			}
			else if ( type == typeof( System.Drawing.Point ) )
			{
				System.Drawing.Point el = saving ? ( System.Drawing.Point )val : System.Drawing.Point.Empty;
				flag = persistence.Serialize( name, ref el );
				if ( flag )
					val = el;
			}
			else if ( type.IsEnum )
			{
				// On load, the enum starts at the first value the type declares. Success means a
				// non-null result that is not the very same object as that starting value.
				Enum e = saving ? ( Enum )val : ( Enum )Enum.Parse( type, Enum.GetNames( type )[0] );
				val = persistence.Serialize( name, e, PersistMarker.Unset );
				flag = val != null && e != val;
			}
			else if ( type == typeof( object ) )
			{
				// Object-typed values such as Tag are stored as their ToString text and come back
				// as strings.
				string s = saving ? val.ToString() : null;
				flag = persistence.Serialize( name, ref s );
				if ( flag )
					val = s;
			}
			else
			{
				if ( ( persistence.Flags & PersFlags.Copy ) == 0 )
					val = persistence.Serialize( name, val, null, ObjFlags.Create );
				else if ( type.IsSubclassOf( typeof( Axis ) ) )
				{
					int i = 0;
					int pane = 0;
					if ( saving )
					{
						Axis ax = ( Axis )val;
						i = ax.Index;
						AxisY ay = ax as AxisY;
						if( ay != null )
							pane = ay.Pane.Index;
					}
					// The index is always written, so a load that finds none leaves the axis unset.
					if ( !persistence.Serialize( name, ref i, -1 ) && !saving )
						return false;
					persistence.Serialize( "Pane", ref pane, 0 );
					if ( !saving )
						val = new SeriesPointIndex( pane, i );
				}
				else
					val = persistence.Serialize( name, val, null, ObjFlags.None );
				flag = true;
			}
			return flag;
		}

		protected internal int Series
		{
			get
			{
				return this.series;
			}
			set
			{
				this.series = value;
			}
		}
		internal int Point
		{
			get
			{
				return this.point;
			}
			set
			{
				this.point = value;
			}
		}
		internal void Repaint( RepaintFlags id )
		{
			if ( ambient != null )
				ambient.Repaint( id );
		}
		#region Public Properties

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ NotifyParentProperty( true ) ]
		public BorderAttributes Border
		{
			get
			{
				// Created lazily and kept for the lifetime of this object, so repeated gets return
				// the same wrapper.
				if ( border == null )
					border = new BorderAttributes( this );
					 
				return border;
			}
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ NotifyParentProperty( true ) ]
		public LineAttributes Line
		{
			get
			{
				if ( line == null )
					line = new LineAttributes( this );
			 
				return line;
			}
		}

		[ NotifyParentProperty( true ) ]
		public BarShape BarShape
		{
			get
			{
				return ( BarShape )GetAttribute( AttributeCode.BarShape, true );
			}
			set
			{
				SetAttribute( AttributeCode.BarShape, value );
				Repaint( RepaintFlags.AxesLayout );
			}
		}

		[ NotifyParentProperty( true ) ]
		public FillMode FillMode
		{
			get
			{
				return ( FillMode )GetAttribute( AttributeCode.FillMode, true );
			}
			set
			{
				SetAttribute( AttributeCode.FillMode, value );
				Repaint( RepaintFlags.AllCalcs );
			}
		}

		[ NotifyParentProperty( true ) ]
		public MarkerShape MarkerShape
		{
			get
			{
				return ( MarkerShape )GetAttribute( AttributeCode.MarkerShape, true );
			}
			set
			{
				SetAttribute( AttributeCode.MarkerShape, value );
				Repaint( RepaintFlags.AllCalcs );
			}
		}

		[ NotifyParentProperty( true ) ]
		public short MarkerSize
		{
			get
			{
				return ( short )GetAttribute( AttributeCode.MarkerSize, true );
			}
			set
			{
				SetAttribute( AttributeCode.MarkerSize, value );
				Repaint( RepaintFlags.AxesLayout );
			}
		}

		[ NotifyParentProperty( true ) ]
		public short Volume
		{
			get
			{
				return ( short )GetAttribute( AttributeCode.Volume, true );
			}
			set
			{
				// Clamped to the range 0 to 100, so 150 is stored as 100 and -5 as 0.
				SetAttribute( AttributeCode.Volume, Math.Max( ( short )0, Math.Min( value, ( short )100 ) ) );
				Repaint( RepaintFlags.AxesLayout );
			}
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Image Picture
		{
			get
			{
				return ( Image )GetAttribute( AttributeCode.Picture, true );
			}
			set
			{
				// The previous own picture, never the inherited one, is disposed before it is
				// replaced; the picture it already holds is kept.
				if ( value != GetAttribute( AttributeCode.Picture, false ) )
					AxisFormatHelper.DisposeImage(GetAttribute( AttributeCode.Picture, false));
				SetAttribute( AttributeCode.Picture, value );
				Repaint( RepaintFlags.AllCalcs );
			}
		}

		[ NotifyParentProperty( true ) ]
		public virtual Color Color
		{
			get
			{
				return ( Color )GetAttribute( AttributeCode.Color, true );
			}
			set
			{
				// Assigning Color.Empty removes the override, so the getter falls back to the
				// chart or default series color again.
				SetAttribute( AttributeCode.Color, value.IsEmpty ? null : value );
				Repaint( RepaintFlags.AllCalcs );
			}
		}

		[ NotifyParentProperty( true ) ]
		public Color AlternateColor
		{
			get
			{
				return ( Color )GetAttribute( AttributeCode.AlternateColor, true );
			}
			set
			{
				SetAttribute( AttributeCode.AlternateColor, value.IsEmpty ? null : value );
				Repaint( RepaintFlags.AllCalcs );
			}
		}

		[ NotifyParentProperty( true ) ]
		public HatchStyle Pattern
		{
			get
			{
				return ( HatchStyle )( short ) GetAttribute( AttributeCode.Pattern, true );
			}
			set
			{
				// Stored as a short, matching the short that ResolveAttribute produces for the
				// default pattern.
				SetAttribute( AttributeCode.Pattern, ( short ) ( int ) value );
				Repaint( RepaintFlags.AllCalcs );
			}
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Link Link
		{
			get
			{
				// The first read copies the chart-wide link into a per-point override. Later edits
				// through the returned Link therefore affect this point only.
				Link l = ( Link )GetAttribute( AttributeCode.Link, false );
				if ( l == null )
				{
					l = GetLink( this, FallBackAttributes != null ? FallBackAttributes.link : null );
					SetAttribute( AttributeCode.Link, l );
				}
				return l;
			}
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public short SeparateSlice
		{
			get
			{
				return ( short )GetAttribute( AttributeCode.SeparateSlice, true );
			}
			set
			{
				SetAttribute( AttributeCode.SeparateSlice, value );
				Repaint( RepaintFlags.AxesLayout );
			}
		}

		[ NotifyParentProperty( true ) ]
		public string Text
		{
			get
			{
				// No fallback: an unset Text reads as null.
				return ( string )GetAttribute( AttributeCode.Text, false );
			}
			set
			{
				// Null becomes an empty string, because SetAttribute would otherwise treat null as
				// a removal.
				if ( value == null )
					value = String.Empty;
				SetAttribute( AttributeCode.Text, value );
				Repaint( RepaintFlags.RepaintPoint );
			}
		}

		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object Tag
		{
			get
			{
				return GetAttribute( AttributeCode.Tag, true );
			}
			set
			{
				SetAttribute( AttributeCode.Tag, value );
				Repaint( RepaintFlags.AxesLayout );
			}
		}
		
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ NotifyParentProperty( true ) ]
		public PointLabelAttributes PointLabels
		{
			get
			{
				if ( pointLabels == null )
					pointLabels = new PointLabelAttributes( this );

				return pointLabels;
			}
		}

		/// <summary>
		/// Designer serialization writes a property only when this object holds an explicit
		/// override for it.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeBarShape()
		{
			return GetAttribute( AttributeCode.BarShape, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeMarkerShape()
		{
			return GetAttribute( AttributeCode.MarkerShape, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeMarkerSize()
		{
			return GetAttribute( AttributeCode.MarkerSize, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializePattern()
		{
			return GetAttribute( AttributeCode.Pattern, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeFillMode()
		{
			return GetAttribute( AttributeCode.FillMode, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeVolume()
		{
			return GetAttribute( AttributeCode.Volume, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeAlternateColor()
		{
			return GetAttribute( AttributeCode.AlternateColor, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeColor()
		{
			return GetAttribute( AttributeCode.Color, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual bool ShouldSerializeText()
		{
			return GetAttribute( AttributeCode.Text, false ) != null;
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeLink()
		{
			return GetAttribute( AttributeCode.Link, false ) != null;
		}

		#endregion

		/// <summary>
		/// Passed as the default to enum serialization so that it never matches a real enum value.
		/// </summary>
		enum PersistMarker
		{
			Unset = -1
		}
	}
}
