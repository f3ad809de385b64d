/*
 * Plugs annotation editing into a Chart as an extension, taking the container's paint, mouse,
 * keyboard and persistence callbacks and passing them on. The AnnotationList in m_list holds the
 * objects, the selection, the current hit object and hit state, the drag points and the default
 * colours. The AnnotationToolBar supplies commands and the context menu. Its UpdateCommandStates
 * is called after most changes so command states follow the list. The EnableUI flag (stored in the
 * list's IsDragging) gates editing: with it on, mouse down selects, starts a drag or places a new
 * object, mouse up completes creation or opens the context menu, and keys insert, delete or copy
 * objects; with it off, only hyperlinks on objects respond.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Security;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	/// <summary>Provides annotation facilities.</summary>
	[DefaultProperty("Chart"),
	ToolboxItem(false),
	Designer(typeof(DravoTec.WinForms.Internal.LinkedExtensionDesigner))]
	public class Annotations : Component, IExtensionX, IPaintX, IPersistable, IMouseX, IKeyboardX, IDisposable, ILinkedExtension
	{
		const int fileVersion = 0;

		/// <summary>
		/// Shared state for nearly every member here: besides the objects it holds the selection,
		/// HitObject, HitState, drag points, DefaultObjectType and the default colours.
		/// </summary>
		private AnnotationList m_list;
		/// <summary>
		/// Set only by Attach, and null when the container is not a Chart; Container returns it for
		/// cursor changes, hyperlink navigation and screen-to-client conversion.
		/// </summary>
		private Chart m_chart;
		/// <summary>
		/// Created together with m_g on first use of MeasureGraphics and disposed together in
		/// Dispose.
		/// </summary>
		private System.Drawing.Bitmap m_bitmap;
		private System.Drawing.Graphics m_g;
		/// <summary>
		/// Loaded lazily by EnsureResourcesLoaded for the current UI culture at first use, then
		/// kept until Dispose.
		/// </summary>
		private ResourceSet m_rs;

		private AnnotationToolBar m_toolBar;

		/// <summary>
		/// Both helpers receive a back reference to this component.
		/// </summary>
		public Annotations()
		{
			m_list = new AnnotationList( this );
			m_toolBar = new AnnotationToolBar( this );
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// The foreach casts every element to IDisposable before calling Dispose.
				foreach( IDisposable obj in m_list )
				{
					obj.Dispose();
				}

				// Both the object list and the selection are emptied, so no disposed object stays
				// reachable through either.
				m_list.Clear();
				m_list.Selection.Clear();

				if (m_rs != null)
				{
					m_rs.Dispose();
				}

				if (m_toolBar != null)
				{
					// The toolbar is released and set to null.
					m_toolBar.Release();
					m_toolBar = null;
				}

				if (m_g != null)
				{
					m_g.Dispose();
					m_g = null;
				}

				if (m_bitmap != null)
				{
					m_bitmap.Dispose();
					m_bitmap = null;
				}

				// Only the reference is dropped; this component is not removed from the chart's
				// Extensions collection here.
				m_chart = null;
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// One routine serves both loading and storing, since every value goes through a ref
		/// argument or a returned object. The writer's FileVersion is swapped for this component's
		/// build number while its fields are handled, and restored at the end.
		/// </summary>
		void IPersistable.Serialize( bool isStoring, IPersistBase p )
		{
			int build = 0;
			int oldFileVer = p.FileVersion;

			// The build number is read or written only when bit 2 of the flags is clear; otherwise
			// build stays 0.
			if (((int)p.Flags & 2) == 0)
			{
				// _Build
				p.Serialize( "_Build", ref build, build );
			}

			// Everything serialized from here until the restore, including the toolbar state, sees
			// this component's build as the file version.
			p.FileVersion = build;

			FileContents fileContents = (FileContents)p.FileContents;
			// The list itself travels only when bit 512 of FileContents is set; m_list then takes
			// whatever object the call returns, so the colours and flag below apply to that list.
			if (((int)fileContents & 512) != 0)
			{
				// List
				m_list = (AnnotationList)p.Serialize( "List", m_list, null, (ObjFlags)580 );
			}

			// DefaultFillColor
			// DefaultBorderColor
			p.Serialize( "DefaultFillColor", ref m_list.DefaultFillColor );
			// The EnableUI flag is persisted under the key "Enabled", defaulting to false.
			p.Serialize( "DefaultBorderColor", ref m_list.DefaultBorderColor );

			// EnableUI
			p.Serialize( "Enabled", ref m_list.IsDragging, false );

			m_toolBar.PersistToolBarState( isStoring, p );

			// Restores the caller's version so later items in the same stream are not read with
			// this component's build.
			p.FileVersion = oldFileVer;

			// A freshly loaded list has no back reference to its owner, so it is reattached here.
			if (!isStoring)
			{
				// AttachToExtendedContainer
				m_list.Annotations = this;
			}
		}

		/// <summary>
		/// Gives a Graphics for measuring without needing a window: a 1x1 bitmap and its Graphics
		/// are built on first access and reused until Dispose.
		/// </summary>
		internal Graphics MeasureGraphics
		{
			get
			{
				if (m_g == null)
				{
					m_bitmap = new System.Drawing.Bitmap( 1, 1 );
					m_g = System.Drawing.Graphics.FromImage( m_bitmap );
				}
				return m_g;
			}
		}

		/// <summary>
		/// Formats the list's CurrentObjectIndex with the invariant culture, so an index of 12
		/// always becomes "12".
		/// </summary>
		internal string FormatObjectIndex()
		{
			return string.Format( CultureInfo.InvariantCulture, "{0}", m_list.CurrentObjectIndex );
		}

		//////////////////////////////////////////////////////////////////////
		// IExtensionX members

		bool IExtensionX.Attach( IContainerX container )
		{
			// A null container detaches the toolbar; any other container attaches it.
			if (container == null)
				m_toolBar.DetachFromContainer();
			else
				m_toolBar.AttachToContainer( container );

			// A container that is not a Chart leaves m_chart and therefore Container null.
			m_chart = container as Chart;

			// Every existing object is given this component as owner again, on attach and on
			// detach alike.
			foreach( AnnotationObject obj in m_list )
			{
				obj.SetOwner( this );
			}

			// Returns true only when detaching.
			return (container == null);
		}

		ExtensionInfo IExtensionX.ExtensionInfo
		{
			get
			{
				// A new info object is built on each read, with the fixed name "Annotation" and
				// version 0.
				ExtensionInfo ei = new ExtensionInfo();
				ei.Name = "Annotation";
				ei.Version = 0;
				return ei;
			}
		}

		bool IExtensionX.InitializeCommands( CommandCollection commands )
		{
			// Toolbar commands are added only while attached to a chart with EnableUI on; the
			// method itself always returns false.
			if (m_chart != null && m_list.IsDragging)
			{
				// attach as external command source
				m_toolBar.AddToolBarCommand( commands );
			}
			return false;
		}

		IUIObject IExtensionX.GetUIObjectFromString( string[] tags )
		{
			// Exactly one tag is expected, parsed as a list index; a tag of "3" returns List[3],
			// and a non-numeric tag makes int.Parse throw FormatException.
			if (tags.Length != 1)
				return null;

			int index = int.Parse( tags[0] );
			return this.List[index];
		}

		//////////////////////////////////////////////////////////////////////
		// IPaintX members

		bool IPaintX.PaintBackground( IGraphicsEx g1, Rectangle rc, bool design, int areaIndex, int index )
		{
			return false;
		}

		bool IPaintX.PaintBefore( IGraphicsEx gEx, Rectangle rc, bool design, int areaIndex, int index )
		{
			// The same selection drawing runs in both passes, differing only in the boolean, so
			// the list decides what is drawn before the container's content and what after.
			m_list.DrawSelection( gEx, rc, design, true, areaIndex, index );
			return false;
		}

		bool IPaintX.PaintAfter( IGraphicsEx gEx, Rectangle rc, bool design, int areaIndex, int index )
		{
			m_list.DrawSelection( gEx, rc, design, false, areaIndex, index );
			return false;
		}

		bool IPaintX.PaintRecalc( IGraphicsEx gEx, Rectangle rc, bool design )
		{
			return false;
		}

		//////////////////////////////////////////////////////////////////////
		// IMouseX members

		bool IMouseX.MouseDown( MouseEventArgs e )
		{
			// With EnableUI on, the public MouseDown event is raised before any handling, whether
			// or not the click is then consumed.
			if (m_list.IsDragging)
			{
				OnMouseDown( e );

				Keys mod = Control.ModifierKeys;
				bool result = false;

				// Double-clicks: left completes a capture or follows a link, right consumes the
				// event if any object is hit; other buttons return false.
				if (e.Clicks > 1)
				{
					switch( e.Button )
					{
						case MouseButtons.Left:
							result = this.TryFinishCapture( e.X, e.Y, mod );
							break;
						case MouseButtons.Right:
							result = this.HasSelectedObject( e.X, e.Y, mod );
							break;
					}
				}
				else
				{
					switch( e.Button )
					{
						case MouseButtons.Left:
							result = this.TrySelectAt( e.X, e.Y, mod );
							break;
						case MouseButtons.Right:
							result = this.TrySelectHitObject( e.X, e.Y, mod );
							break;
					}
				}
				return result;
			}

			// With EnableUI off, only a left click on an object with a non-empty link does
			// anything.
			if (e.Button == MouseButtons.Left)
			{
				AnnotationObject hitObject = this.HitTest( e.X, e.Y );
				return this.HandleHyperlink( hitObject, false );
			}
			return false;
		}

		bool IMouseX.MouseUp( MouseEventArgs e )
		{
			if (m_list.IsDragging)
			{
				Keys mod = Control.ModifierKeys;
				bool result = false;

				OnMouseUp( e );

				switch( e.Button )
				{
					case MouseButtons.Left:
						result = this.TryCreateObjectAt( e.X, e.Y, mod );
						break;
					case MouseButtons.Right:
						result = this.TryAddObjectAt( e.X, e.Y, mod );
						break;
				}
				return result;
			}
			return false;
		}

		bool IMouseX.MouseMove( MouseEventArgs e )
		{
			// The hit test runs first because both the drag branch and the hyperlink hover below
			// need it.
			AnnotationObject hitObject = this.HitTest( e.X, e.Y );

			if (m_list.IsDragging)
			{
				// Dragging proceeds when nothing is hit or the hit object can be modified or
				// moved; a locked object falls through to hyperlink hover.
				if (hitObject == null || hitObject.AllowModify || hitObject.AllowMove)
				{
					OnMouseMove( e );

					System.Windows.Forms.Keys keyData = Control.ModifierKeys;
					System.Drawing.Point mousePoint = new System.Drawing.Point( 0, 0 );
					mousePoint.X = e.X;
					mousePoint.Y = e.Y;

					// The Shift state is passed to the list's drag update; the event is consumed
					// only when the list reports the drag was handled.
					if (m_list.UpdateDrag( mousePoint, ((keyData & Keys.Shift) == Keys.Shift) ))
						return true;

					return false;
				}
			}

			// Hovering over a linked object notifies the container with hover set to true and
			// switches to the hand cursor.
			if (this.HandleHyperlink( hitObject, true ))
			{
				this.OnMouseMove();
				return true;
			}
			return false;
		}

		//////////////////////////////////////////////////////////////////////
		// Mouse events

		private void OnMouseMove()
		{
			// NOTE: Cursor throws a SecurityException under partial trust.
			try
			{
				((System.Windows.Forms.Control)this.Container.Window).Cursor = System.Windows.Forms.Cursors.Hand;
			}
			catch (SecurityException)
			{
				// ignore
			}
		}

		// returns true to consume event
		internal bool TrySelectAt( int x, int y, Keys mod )
		{
			// Steps run in order: an active capture takes the click; otherwise a new object may be
			// placed; otherwise a locked hit object may follow its link; then a drag is tried;
			// finally the selection is cleared.
			System.Drawing.Point mousePoint = new System.Drawing.Point( x, y );

			// Is there a capture?
			if (m_list.HitObject != null && (m_list.HitState & HitFlag.Capture) == HitFlag.Capture)
			{
				m_list.HitObject.GetHitFlag( x, y );
				// Both the last point and the drag start are reset to the click, so the next drag
				// measures from here.
				m_list.LastMousePoint = m_list.DragStartPoint = mousePoint;
				return true;
			}

			// Check for "new object" mode
			AnnotationObject newObject = m_list.CreateObject( m_list.DefaultObjectType, x, y, 0, 0 );
			if (newObject != null)
			{
				m_list.HitObject = newObject;
				// Starts from a fixed flag combination and then ORs in the flag the new object
				// reports for the click point.
				m_list.HitState = (HitFlag)2662;
				m_list.HitState |= m_list.HitObject.GetHitFlag( x, y );
			}
			else
			{
				AnnotationObject hitObject = m_list.HitObject;
				// A hit object that allows neither modifying nor moving acts only as a link.
				if (hitObject != null && !hitObject.AllowModify && !hitObject.AllowMove)
				{
					if (HandleHyperlink( hitObject, false ))
						return true;
				}
			}

			// Move hit top-most object
			if (m_list.BeginDrag( mousePoint, mod == Keys.Shift ))
				return true;

			if ((mod & Keys.Shift) != Keys.Shift)
			{
				m_list.ClearActiveObject();
				OnSelectionChanged( EventArgs.Empty );
				m_toolBar.UpdateCommandStates();
			}
			return false;
		}

		// returns true to consume event
		internal bool TryCreateObjectAt( int x, int y, Keys mod )
		{
			System.Drawing.Point mousePoint = new System.Drawing.Point( x, y );
			// The list decides whether this mouse up completes an operation; if not, the event is
			// not consumed.
			if (!m_list.HandleMouseUp( mousePoint, mod == Keys.Shift ))
				return false;

			// ObjectCreated is raised only in creation mode, before the mode is reset, so handlers
			// still see NewObjectType set and get the new object as HitObject.
			if (m_list.DefaultObjectType != null)
				OnObjectCreated( new AnnotationEventArgs( m_list.HitObject ) );

			OnSelectionChanged( EventArgs.Empty );
			m_list.DefaultObjectType = null; // restore normal mode
			m_toolBar.UpdateCommandStates();

			return true;
		}

		// returns true to consume event
		internal bool TrySelectHitObject( int x, int y, Keys mod )
		{
			if (m_list.HitObject == null)
				return false;

			// Only a hit in a modifiable region selects; Shift extends the current selection.
			if ((m_list.HitState & HitFlag.Modify) != HitFlag.Modify)
				return false;

			m_list.SelectObject( m_list.HitObject, (mod & Keys.Shift) == Keys.Shift, true );
			OnSelectionChanged( EventArgs.Empty );
			return true;
		}

		// returns true to consume event
		internal bool TryAddObjectAt( int x, int y, Keys mod )
		{
			Point mousePoint = Point.Empty;
			if (m_list.HitObject != null)
			{
				// Right button up over a modifiable hit shows the toolbar's context menu at the
				// mouse point.
				if ((m_list.HitState & HitFlag.Modify) != 0)
				{
					mousePoint.X = x;
					mousePoint.Y = y;
					m_toolBar.ShowContextMenu( mousePoint, ToolKind.Tool9 );
					m_toolBar.UpdateCommandStates();
					return true;
				}
				return false;
			}
			return false;
		}

		// returns true to consume event
		internal bool TryFinishCapture( int x, int y, Keys mod )
		{
			// A left double-click during a capture clears the capture flag and completes creation
			// through TryCreateObjectAt; it returns true whatever that call returns.
			if ((m_list.HitState & HitFlag.Capture) == HitFlag.Capture)
			{
				m_list.HitState &= ~HitFlag.Capture;
				this.TryCreateObjectAt( x, y, mod );
				return true;
			}

			// Without a capture, the double-click follows the current hit object's link, if any.
			return HandleHyperlink( m_list.HitObject, false );
		}

		// returns true to consume event
		internal bool HasSelectedObject( int x, int y, Keys mod )
		{
			// Coordinates and modifiers are ignored; any current hit object consumes the right
			// double-click.
			if (m_list.HitObject != null)
				return true;

			return false;
		}

		private bool HandleHyperlink( AnnotationObject obj, bool hover )
		{
			// A null object, a null link or an empty link all return false without navigating.
			ILink link = null;
			if (obj != null)
			{
				link = obj.Link;
			}

			if (link != null && !link.IsEmpty)
			{
				this.Container.NavigateToHyperlink( link, hover );
				return true;
			}
			else
				return false;
		}

		//////////////////////////////////////////////////////////////////////
		// IKeyboardX members

		bool IKeyboardX.KeyDown( KeyEventArgs kea )
		{
			// Keys are handled only with EnableUI on.
			if (!m_list.IsDragging)
				return false;

			Keys keyData = kea.KeyData;
			Keys keyCode = kea.KeyCode;

			// Tests only the Control bit, so Ctrl+Shift+C also copies.
			bool controlKey = (keyData & Keys.Control) != 0;
			System.Drawing.Point mousePoint = System.Drawing.Point.Empty;

			switch( keyCode )
			{
				case Keys.Escape:
				{
					mousePoint.X = mousePoint.Y = 0;
					// The three-argument overload with true is sent with the origin as the point;
					// the key is consumed only if the list reports it acted.
					if (m_list.HandleMouseUp( mousePoint, false, true ))
						return true;
					return false;
				}
				case Keys.Insert:
				{
					// Get pointer position
					System.Windows.Forms.Control control = (System.Windows.Forms.Control)this.Container.Window;
					// Insert places the object at the current pointer position, converted from
					// screen to the container window's client coordinates.
					mousePoint = control.PointToClient( System.Windows.Forms.Control.MousePosition );

					// Add object
					AnnotationObject hitObject = m_list.CreateObject( m_list.DefaultObjectType, mousePoint.X, mousePoint.Y, 50, 50 );
					if (hitObject != null)
					{
						OnObjectCreated( new AnnotationEventArgs( hitObject ) );
						m_list.SelectObject( hitObject, false, false );
						OnSelectionChanged( EventArgs.Empty );
						m_toolBar.UpdateCommandStates();
					}
					return true;
				}
				case Keys.Delete:
				{
					// Events and toolbar refresh happen only when something was actually deleted.
					if (!m_list.DeleteSelection())
						return false;

					OnSelectionDeleted( EventArgs.Empty );
					m_toolBar.UpdateCommandStates();
					return true;
				}
				case Keys.C:
				{
					// Copy object
					if (controlKey)
						m_list.CopySelectionToClipboard();
					// Copy, paste and cut return false, so the keystroke is not reported as
					// consumed.
					return false;
				}
				case Keys.V:
				{
					// Paste object
					if (controlKey)
						m_list.PasteFromClipboard();
					return false;
				}
				case Keys.X:
				{
					// Cut object
					if (controlKey)
					{
						m_list.CopySelectionToClipboard();
						m_list.DeleteSelection();
						OnSelectionDeleted( EventArgs.Empty );
					}
					return false;
				}
			}
			return false;
		}

		bool IKeyboardX.KeyUp( KeyEventArgs kea )
		{
			return false;
		}

		bool IKeyboardX.SetFocus( bool focus )
		{
			return false;
		}

		/////////////////////////////////////////////////////////////////////

		internal static string GetQualifiedResourceName( string name )
		{
			// Prefixes the namespace, so "Strings" becomes "DravoTec.WinForms.Annotation.Strings",
			// the manifest name looked up in this assembly.
			return typeof( Annotations ).Namespace + "." + name;
		}

		internal static ResourceManager CreateResourceManager( string name, Type type )
		{
			return new System.Resources.ResourceManager( GetQualifiedResourceName( name ), typeof( Annotations ).Assembly, type );
		}

		internal ResourceSet LoadResourceSet( string name, Type type )
		{
			ResourceManager rc = CreateResourceManager( name, type );
			// Asks for the current UI culture, creating the set if needed and falling back through
			// parent cultures.
			return rc.GetResourceSet( CultureInfo.CurrentUICulture, true, true );
		}

		internal void EnsureResourcesLoaded()
		{
			if (m_rs == null)
				m_rs = LoadResourceSet( "Strings", null );
		}

		internal string GetString( string str )
		{
			// The set is loaded once, so strings stay in the UI culture active at the first call.
			if (m_rs == null)
				EnsureResourcesLoaded();

			return m_rs.GetString( str );
		}

		internal IContainerX Container
		{
			get
			{
				return m_chart;
			}
		}

		internal bool HasEvent
		{
			get
			{
				// Click is private and raised only through OnClick, so this is the only outside
				// view of whether anyone listens.
				return Click != null;
			}
		}

		/////////////////////////////////////////////////////////////////////
		// public members

		[Browsable( false )]
		public Chart Chart
		{
			get
			{
				return m_chart;
			}
			set
			{
				// The setter never stores the value itself; it moves this component between the
				// charts' Extensions collections, and m_chart changes only in Attach.
				if (m_chart != value)
				{
					if (m_chart != null)
						m_chart.Extensions.Remove( this );

					if (value != null)
						value.Extensions.Add( this );
				}
			}
		}

		/// <summary>NewObjectType, sets the currently selected type to create</summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public System.Type NewObjectType
		{
			get
			{
				return m_list.DefaultObjectType;
			}

			// A non-null type puts mouse-down and Insert into creation mode; mouse-up creation
			// resets it to null.
			set
			{
				m_list.DefaultObjectType = value;
				m_toolBar.UpdateCommandStates();
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AnnotationList List
		{
			get
			{
				return m_list;
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AnnotationListBase SelectionList
		{
			get
			{
				return m_list.Selection;
			}
		}

		/// <summary>
		/// EnableUI, determines whether to enable predefined user interface
		/// When set to false (default) no user interface for adding shapes is available.
		/// </summary>
		[DefaultValue( false )]
		public bool EnableUI
		{
			get
			{
				return m_list.IsDragging;
			}

			// Switches mouse and keyboard editing and the toolbar commands on or off; persisted
			// under "Enabled".
			set
			{
				m_list.IsDragging = value;
				m_toolBar.UpdateCommandStates();
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ToolBar ToolBar
		{
			get
			{
				return m_toolBar.GetToolBar();
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CommandCollection Commands
		{
			get
			{
				return m_toolBar.GetCommandCollection();
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Color DefaultFillColor
		{
			get
			{
				return m_list.DefaultFillColor;
			}
			set
			{
				m_list.DefaultFillColor = value;
				m_toolBar.UpdateCommandStates();
			}
		}

		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Color DefaultBorderColor
		{
			get
			{
				return m_list.DefaultBorderColor;
			}
			set
			{
				m_list.DefaultBorderColor = value;
				m_toolBar.UpdateCommandStates();
			}
		}

		/// <summary>
		/// Passes straight through to the list's dirty field.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsDirty
		{
			get
			{
				return m_list.dirty;
			}
			set
			{
				m_list.dirty = value;
			}
		}

		/// <summary>
		/// HitTest, returns the annotation object which is hit by the mouse
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AnnotationObject HitTest( int x, int y )
		{
			// The hit flag filled in by HitTest2 is discarded; only the object, or null, is
			// returned.
			HitFlag hitFlag = HitFlag.NoHit;
			return List.HitTest2( new System.Drawing.Point( x, y ), ref hitFlag );
		}

		//////////////////////////////////////////////////////////////////////
		// .NET events

		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event MouseEventHandler MouseMove;
		/// <summary>
		/// Raised after mouse-up creation and after the Insert key creates an object.
		/// </summary>
		public event AnnotationEventHandler ObjectCreated;
		public event EventHandler SelectionChanged;
		public event EventHandler SelectionDeleted;

		/// <summary>
		/// Private, so only code in this class can subscribe; HasEvent and OnClick are the only
		/// users shown.
		/// </summary>
		private event AnnotationEventHandler Click;

		public event AnnotationCommandEventHandler InternalCommand;
		public event AnnotationCommandEventHandler UserCommand;

		/// <summary>
		/// The On methods are protected internal and virtual so subclasses can override them and
		/// other classes in the assembly can raise the events. Each invokes its event only when a
		/// handler is attached.
		/// </summary>
		protected internal virtual void OnMouseDown( MouseEventArgs e )
		{
			if (this.MouseDown != null)
			{
				this.MouseDown( this, e );
			}
		}

		protected internal virtual void OnMouseUp( MouseEventArgs e )
		{
			if (this.MouseUp != null)
			{
				this.MouseUp( this, e );
			}
		}

		protected internal virtual void OnMouseMove( MouseEventArgs e )
		{
			if (this.MouseMove != null)
			{
				this.MouseMove( this, e );
			}
		}

		protected internal virtual void OnObjectCreated( AnnotationEventArgs e )
		{
			if (this.ObjectCreated != null)
			{
				this.ObjectCreated( this, e );
			}
		}

		protected internal virtual void OnSelectionChanged( EventArgs e )
		{
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged( this, e );
			}
		}

		protected internal virtual void OnSelectionDeleted( EventArgs e )
		{
			if (this.SelectionDeleted != null)
			{
				this.SelectionDeleted( this, e );
			}
		}

		protected internal virtual void OnInternalCommand( AnnotationCommandEventArgs e )
		{
			if (this.InternalCommand != null)
			{
				this.InternalCommand( this, e );
			}
		}

		protected internal virtual void OnUserCommand( AnnotationCommandEventArgs e )
		{
			if (this.UserCommand != null)
			{
				this.UserCommand( this, e );
			}
		}

		protected internal virtual void OnClick( AnnotationEventArgs e )
		{
			if (this.Click != null)
			{
				this.Click( this, e );
			}
		}
	}
}
