using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Management;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using Microsoft.Win32;
using DravoTec.WinForms.Internal.UI;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The main Chart Control class.
	/// </summary>
	public partial class Chart : Control, IDeserializationCallback, IFrameClient, IAdornmentHost, IContainerX, IDualData, IDataAmbient, IPaintDCHost, IPersistable, ISerializable, ISupportInitialize, IChartElement
	{

        /// <summary>
        /// Defines some aspects of the control behavior when user moves the mouse over the elements in the chart.
        /// </summary>
        public event HighlightingEventHandler Highlighting
        {
            // Handlers are stored on highlightAttributes rather than on the chart, so whatever
            // raises Highlighting there reaches these subscribers.
            add { highlightAttributes.Highlighting += value; }
            remove { highlightAttributes.Highlighting -= value; }
        }

        /// <summary>
        /// Call UpdateSizeNow to immediately recalculate the chart's internal control size.
        /// </summary>
        public void UpdateSizeNow()
		{
			// Runs synchronously instead of waiting for the next repaint, so layout-dependent
			// values can be read right after the call.
			CalcSize();
		}


        /// <summary>
        /// Displays the chart behavior customization dialog.
        /// </summary>
        /// <param name="context">An object indicating the context of the call.</param>
        /// <param name="pageNumber">Index of the page that shall be shown first.</param>
        public bool ShowPropertiesDialog(object context, int pageNumber)
        {
            // Only an IUIObject context is passed on; any other object arrives at the dialog as
            // null.
            return DravoTec.WinForms.Internal.UI.ControlFactory.ShowDialog(dialogOwner, this, context as IUIObject, pageNumber, this.CreateResourceSet("UI.PropertyFrame", typeof(DravoTec.WinForms.Internal.UI.ResourceSetOptimized)));
        }
        
		/// <summary>
        /// Releases all resources used by the chart.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Managed resources are freed only on an explicit Dispose; the finalizer path
				// skips them.
				FreeResources();
			}

			// The BackColorChanged handler is detached on both paths, so the colour source no
			// longer holds a reference back to this chart.
			if (colorSource != null)
			{
				colorSource.BackColorChanged -= backColorChangedHandler;
				colorSource = null;
			}

			// Must run last, because the base disposal may destroy the window handle that the
			// cleanup above can still need.
			base.Dispose(disposing);
		}


		/// <summary>
		/// Handles the event when the font changes.  Recalculates the control size to fit a new font.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFontChanged(EventArgs e)
		{
			// A font change can alter text extents, so this asks for a size recalculation and not
			// only a redraw.
			RePaint(RepaintFlags.SizeChanged);
			base.OnFontChanged(e);
		}


		/// <summary>
		/// Attempts to activate the control.
		/// </summary>
		public new bool Focus()
		{
			// This exception will be raised if the security policy forbids Focus().
			try
			{
				// Returning false under restricted permissions lets callers treat a blocked focus
				// like an ordinary failed one.
				return base.Focus();
			}
			catch( System.Security.SecurityException )
			{
				return false;
			}
		}

        /// <summary>
        /// Forces its total recalculation and redrawing.
        /// </summary>
		public override void Refresh()
		{
			// The flags request a full format, size and scaling recalculation before the base
			// class invalidates and paints.
			RePaint( RepaintFlags.FormatChanged | RepaintFlags.SizeChanged | RepaintFlags.ScalingChanged );
			base.Refresh();
		}


		/// <summary>
		/// Event fired when a URL specified in the Url property of a <see cref="SeriesAttributes">SeriesAttributes</see> 
        /// or a <see cref="PointAttributes">PointAttributes</see>
		/// object is clicked.
		/// </summary>
		public event ProcessUrlEventHandler ProcessUrl
		{
			// Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose a delegate during the combine.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { processUrlHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { processUrlHandler -= value; }
		}

		/// <summary>
		/// Event thrown after the mouse has pressed over this control and released
		/// at the same point.
		/// </summary>
		public event HitTestEventHandler MouseClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mouseClickHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mouseClickHandler -= value; }
		}

		/// <summary>
		/// Event thrown after the mouse has double-clicked on this control.
		/// </summary>
		public event HitTestEventHandler MouseDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mouseDoubleClickHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mouseDoubleClickHandler -= value; }
		}

		/// <summary>
		/// Event thrown when the mouse is pressed over this control.
		/// </summary>
		public event HitTestEventHandler MouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mouseDownHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mouseDownHandler -= value; }
		}

		/// <summary>
		/// Event thrown after the mouse is released when hovering over this control.
		/// </summary>
		public event HitTestEventHandler MouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mouseUpHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mouseUpHandler -= value; }
		}

		/// <summary>
		/// Event thrown after the mouse is moved when hovering over this control.  Note that
		/// this event can fire very rapidly.
		/// </summary>
		public event HitTestEventHandler MouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { mouseMoveHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { mouseMoveHandler -= value; }
		}

		/// <summary>
		/// Event thrown when tool tips are need for a mouse position.
		/// </summary>
		public event GetTipEventHandler GetTip
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { getTipHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { getTipHandler -= value; }
		}

        /// <summary>
        /// Event thrown when the user has pressed and released a mouse button while the chart was in edit mode.
        /// </summary>
        public event PointLabelEventHandler DataChangedByUser
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { dataChangedByUserHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { dataChangedByUserHandler -= value; }
        }

		#region Protected Members for Chart Events

		/// <summary>
		/// Allows derived controls to trigger ProcessUrl event.
		/// </summary>
		protected internal void OnProcessUrl( DravoTec.WinForms.Internal.IUIObject uiObject )
		{
			// AllowEvents suppresses every event raised here; when it is false, handlers are
			// skipped silently.
			if (processUrlHandler != null && AllowEvents)
				processUrlHandler(this, new ProcessUrlEventArgs(uiObject));
		}

        /// <summary>
        /// Allows to trigger MouseClick event.
        /// </summary>
		protected internal void OnMouseClick(HitTestEventArgs args)
		{
            // The same HitTestEventArgs instance is passed on, so changes made by a handler are
            // visible to the caller afterwards.
            if (mouseClickHandler != null && AllowEvents) mouseClickHandler(this, args);
        }
        /// <summary>
        /// Allows to trigger MouseDoubleClick event.
        /// </summary>
		protected internal void OnMouseDoubleClick(HitTestEventArgs args)
		{
			if (mouseDoubleClickHandler != null && AllowEvents) mouseDoubleClickHandler(this, args);
		}
        /// <summary>
        /// Allows to trigger MouseDown event.
        /// </summary>
		protected internal void OnMouseDown(HitTestEventArgs args)
		{
			if (mouseDownHandler != null && AllowEvents) mouseDownHandler(this, args);
		}
        /// <summary>
        /// Allows to trigger MouseUp event.
        /// </summary>
		protected internal void OnMouseUp(HitTestEventArgs args)
		{
			if (mouseUpHandler != null && AllowEvents) mouseUpHandler(this, args);
		}
        /// <summary>
        /// Allows to trigger MouseMove event.
        /// </summary>
		protected internal void OnMouseMove(HitTestEventArgs args)
		{
			if (mouseMoveHandler != null && AllowEvents) mouseMoveHandler(this, args);
		}

        /// <summary>
        /// Allows to trigger DataChangedByUser event.
        /// </summary>
        protected internal void OnDataChangedByUser(PointLabelEventArgs e)
        {
            if (dataChangedByUserHandler != null && AllowEvents) dataChangedByUserHandler(this, e);
        }

        /// <summary>
        /// Allows to trigger GetTip event.
        /// </summary>
		protected internal void OnGetTip(GetTipEventArgs e)
		{
			if (getTipHandler != null && AllowEvents) getTipHandler(this, e);
		}

		#endregion

		#region Hidden Inherited Properties

		/// <summary>
		/// Empty property. Do not use.
		/// </summary>
		[Browsable(false)]
		[Bindable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			// Always null; chart titles are kept elsewhere, and the setter throws so code that
			// assigns Text fails loudly.
			get { return null; }
			set { throw new NotSupportedException("Use Titles property instead."); }
		}

		/// <summary>
		/// Empty property. Do not use.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
		{
			// Reports no image so the base class never paints one beneath the chart.
			get { return null; }
			set { throw new NotSupportedException("Use Background property to set an ImageBackground object."); }
		}

		/// <summary>
		/// Empty property. Do not use.
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{
			get { return ImageLayout.None; }
			set { throw new NotSupportedException("Use Background property to set an ImageBackground object."); }
		}

		/// <summary>
		/// Empty property. Do not use.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoSize
		{
			// Always reports true and ignores assignment, so a designer or serializer that writes
			// AutoSize does not throw.
			get { return true; }
			set { }
		}

		/// <summary>
		/// Empty property. Do not use.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ContextMenuStrip ContextMenuStrip
		{
			// The setter throws instead of ignoring the value, so an assigned menu is never
			// silently lost.
			get { return null; }
			set { throw new NotSupportedException("Use Commands property instead."); }
		}

		#endregion

		#region Change Events

		private static object eventKey = new object();
		#endregion

		/// <summary>
		/// Groups the label, attribute and flag sets so they can be handled as one unit.
		/// </summary>
		private class ChartCollections
		{
			public MultiFlag Flags;
			public SeriesAttributesCollection SeriesAttributeSet;
			public PointAttributesCollection PointAttributeSet;
			public ILabelCollection Labels;
			public ILabelCollection SecondaryLabels;
		}
	}

    /// <summary>
    /// The class that defines a condition used to change some series or point attributes when the condition is satisfied.
    /// </summary>
    [TypeConverter (typeof(ExpandableObjectConverter))]
    public class Condition : MarshalByRefObject, IPersistable
    {
        double _from;
        double _to;
        bool _fromOpen;
        bool _toOpen;
        bool _inverse;
        bool _active;
        DataElement _dataElement;
        /// <summary>
        /// Set either by the owner-taking constructor or after loading; while null, property
        /// changes trigger no recalculation.
        /// </summary>
        internal IRepaintable owner;

        /// <summary>
        /// Initializes a new instance of a <see cref="Condition">Condition</see> class.
        /// </summary>
        public Condition() : this( double.NegativeInfinity, double.PositiveInfinity )
        {
        }

        /// <summary>
        /// Leaves owner null; a condition built this way repaints nothing until an owner is
        /// assigned.
        /// </summary>
        internal Condition( double from, double to )
        {

            _from = from;
            _to = to;
            _active = true;
            _dataElement = DataElement.YValue;
        }

        /// <summary>
        /// Initializes a new instance of a <see cref="Condition">Condition</see> class.
        /// </summary>
        internal Condition( IRepaintable attrs ): this()
        {
            owner = attrs;
        }

        void IPersistable.Serialize( bool writeMode, IPersistBase ip )
        {
            // The defaults match the constructor, an unbounded range from negative to positive
            // infinity, so an untouched condition writes nothing.
            ip.Serialize( "From", ref _from, double.NegativeInfinity );
            ip.Serialize( "To", ref _to, double.PositiveInfinity );
            ip.Serialize( "FromOpen", ref _fromOpen, false );
            ip.Serialize( "ToOpen", ref _toOpen, false );
            ip.Serialize( "Inverse", ref _inverse, false );
            ip.Serialize( "Active", ref _active, true );
            // The enum goes through the boxed overload and is cast back, so DataElement is always
            // reassigned, even when saving.
            _dataElement = (DataElement) ip.Serialize( "DataElement", _dataElement, DataElement.YValue );
        }

        /// <summary>
        /// Returns the name of this class.
        /// </summary>
        public override string ToString()
        {
            return "Condition";
        }

        /// <summary>
        /// <b>From</b> value of the condition.  The condition will be true if values are greater or equal to this value.
        /// </summary>
        [EldevexDescription( "Condition.From" )]
        [DefaultValue( double.NegativeInfinity )]
        [NotifyParentProperty( true )]
        public double From
        {
            get { return _from; }
            set { _from = value; notifyParent(); }
        }

        /// <summary>
        /// A boolean value indicating whether <b>From</b> value must be included in the condition.
        /// </summary>
        [EldevexDescription( "Condition.FromOpen" )]
        [DefaultValue( false )]
        [NotifyParentProperty( true )]
        public bool FromOpen
        {
            get { return _fromOpen; }
            set { _fromOpen = value; notifyParent(); }
        }

        /// <summary>
        /// <b>To</b> value of the condition.  The condition will be true if values are less or equal to this value.
        /// </summary>
        [EldevexDescription( "Condition.To" )]
        [DefaultValue( double.PositiveInfinity )]
        [NotifyParentProperty( true )]
        public double To
        {
            get { return _to; }
            set { _to = value; notifyParent(); }
        }

        /// <summary>
        /// A boolean value indicating whether <b>To</b> value must be included in the condition.
        /// </summary>
        [EldevexDescription( "Condition.ToOpen" )]
        [DefaultValue( false )]
        [NotifyParentProperty( true )]
        public bool ToOpen
        {
            get { return _toOpen; }
            set { _toOpen = value; notifyParent(); }
        }

        /// <summary>
        /// Inverts the condition (all values outside the <b>From</b>-<b>To</b> range).
        /// </summary>
        [EldevexDescription( "Condition.Inverse" )]
        [DefaultValue( false )]
        [NotifyParentProperty( true )]
        public bool Inverse
        {
            get { return _inverse; }
            set { _inverse = value; notifyParent(); }
        }

        /// <summary>
        /// A boolean value indicating whether this condition is enabled or not.
        /// </summary>
        [EldevexDescription( "Condition.Active" )]
        [DefaultValue( true )]
        [NotifyParentProperty( true )]
        public bool Active
        {
            get { return _active; }
            set { _active = value; notifyParent(); }
        }

        /// <summary>
        /// A value defining which value from <see cref="DataPoint">DataPoint</see> data structure will be used as the value to check for a condition.
        /// </summary>
        [EldevexDescription( "Condition.DataElement" )]
        [DefaultValue( DataElement.YValue )]
        [NotifyParentProperty( true )]
        public DataElement DataElement
        {
            get { return _dataElement; }
            set { _dataElement = value; notifyParent(); }
        }

        /// <summary>
        /// Evaluates the condition, checking if the value is within the 'From'-'To' range.
        /// </summary>
        /// <param name="value">The value to check (like Y, YFrom or X (index)).</param>
        /// <returns>True is the value satisfies the condition.</returns>
        public bool Evaluate( double value )
        {
            bool result;
            // Open bounds exclude the endpoint. From=10, To=20, both open: 10 fails and 10.5
            // passes. With both closed, 10 passes.
            if( _fromOpen )
                result = value > _from;
            else
                result = value >= _from;

            bool toResult;
            if( _toOpen )
                toResult = value < _to;
            else
                toResult = value <= _to;

            // Inverse is the exact complement of the range test, so an endpoint that passes
            // normally fails here.
            if( _inverse )
                return !result || !toResult;

            return result && toResult;
        }

        private void notifyParent()
        {
            if( owner != null )
                owner.Recalculate();
        }

        internal bool MatchesData( IData data, int seriesIndex, int index )
        {
            if( !_active )
                return false;

            // NaN marks "no fallback value"; only the X case supplies one.
            double value = double.NaN;
            IDataArray array = null;

            switch( _dataElement )
            {
                case DataElement.YValue:
                    array = data.Y;
                    break;
                case DataElement.XValue:
                    array = data.X;
                    // X falls back to the one-based point position: index 0 is tested as 1 when no
                    // X values are stored.
                    value = index + 1;
                    break;
                case DataElement.IniValue:
                // Any other element, including IniValue, reads YFrom.
                default:
                    array = data.YFrom;
                    break;
            }
            // Stored data always takes precedence. A Y or YFrom element with no stored data never
            // matches.
            if( array.HasData )
                value = array[seriesIndex, index];
            else if( double.IsNaN( value ) )
                return false;
            return Evaluate( value );
        }
    }
}
