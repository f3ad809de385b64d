/*
 * Builds and runs the annotation toolbar and its command set, and routes every command those
 * commands raise to the annotation list. The constructor creates the command collection and a
 * hidden toolbar. `PersistToolBarState` can then replace both with a restored toolbar.
 * `AttachToContainer` and `DetachFromContainer` add or remove the bar in a host.
 * `AddToolBarCommand` puts a show/hide entry into the host's own collection. `CmdEvent` filters
 * each command through `OnInternalCommand`, applies it to the current selection, and then calls
 * `UpdateCommandStates`. That method recomputes enabled, checked and selected-index states from
 * the selection, so the UI keeps up with the list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	internal class AnnotationToolBar
	{
		#region Fields

		private ToolBar toolBar;
		private CommandCollection commands;
		private Annotations annotations;
		private IContainerX container;
		/// <summary>
		/// Id reserved in the host's collection for the show/hide command; 0 means none is
		/// registered, which `AttachToContainer` tests and `DetachFromContainer` restores.
		/// </summary>
		private int toolBarCommandId;

        /// <summary>
        /// Drawing tool types in command order: slot i belongs to command 25856 + i, so
        /// `AnnotationCircle` at index 2 maps to 25858. Slot 0 is null.
        /// </summary>
        Type[] objectTypes = new Type[] { 
			null, 
			typeof(AnnotationRectangle), 
			typeof(AnnotationCircle), 
			typeof(AnnotationArrow), 
			typeof(AnnotationArc),
			typeof(AnnotationPicture),
			typeof(AnnotationText),
			typeof(AnnotationBalloon),
			typeof(AnnotationPolygon)
		};

		#endregion

		#region Constructors
		public AnnotationToolBar( Annotations owner )
		{
			annotations = owner;
			// `Init` runs while `container` is still null, so `CreateCommands` passes a null
			// `ILinkHost` here.
			Init( );
			toolBarCommandId = 0;
		}

		#endregion

		#region Properties

		internal ToolBar GetToolBar( )
		{
			return toolBar;
		}

		internal CommandCollection GetCommandCollection( )
		{
			return commands;
		}

		#endregion

		#region Methods

		internal void PersistToolBarState( bool saving, IPersistBase persist )
		{
			CommandCollection cmdsTmp;

			// `Serialize` returns the toolbar to keep, which on load can be a different instance
			// from the one passed in.
			toolBar = (ToolBar)persist.Serialize( "ToolBar", toolBar, null, 0 );

			// Saving needs nothing further; a null result leaves nothing to set up.
			if( saving || toolBar == null )
				return;

			// A restored toolbar without items takes over the collection it carries and gets the
			// default layout from `InitToolBar`.
			if( !((IToolBar)toolBar).HasItems )
			{
				cmdsTmp = commands;
				commands = toolBar.Commands;

				// Command setup is repeated when this is not a load, or when the restored
				// collection differs from the one already prepared.
				if( commands != null && ( ( persist.Flags & PersFlags.Load ) == 0 || commands != cmdsTmp ) )
					CreateCommands( );

				InitToolBar( );
			}

			// Hooks whichever toolbar instance `Serialize` returned.
			toolBar.VisibleChanged += new EventHandler( CmdBarVisibleChanged );
		}

		internal void Release( )
		{
			DetachFromContainer( );

			if( commands != null )
				commands.Dispose( );
		}

		void Init( )
		{
			commands = new CommandCollection( );
			CreateCommands( );

			toolBar = new ToolBar();
			((IToolBar)toolBar).Commands = commands;
			InitToolBar( );

			// The bar starts hidden; showing it later turns on `EnableUI` through
			// `CmdBarVisibleChanged`.
			toolBar.Visible = false;
			toolBar.VisibleChanged += new EventHandler( CmdBarVisibleChanged );
		}

		private void CmdBarVisibleChanged( object sender, EventArgs e )
		{
			// Only ever switches `EnableUI` on; hiding the bar leaves it unchanged.
			if( toolBar.Visible )
				annotations.EnableUI = true;
		}
		private void CreateCommands( )
		{
			ICommandCollection cmdsInt = commands;
			// Every command from this collection goes through `CmdEvent`; owner-drawn items go to
			// `OnDrawItem` and `OnMeasureItem`.
			cmdsInt.CommandEvent += new CommandEventHandler( CmdEvent );
			cmdsInt.Init( annotations.LoadResourceSet( "Commands", null ), 16, 25856, 26112, 26111, container as ILinkHost );
			cmdsInt.DrawItem += new DrawItemCmdEventHandler( OnDrawItem );
			cmdsInt.MeasureItem += new MeasureItemCmdEventHandler( OnMeasureItem );
			cmdsInt.Interactive = false;
		}
		private void InitToolBar( )
		{
			// Command ids in toolbar order, with -1 entries interleaved, handed as-is to
			// `IToolBar.Init`.
			int[] anDef = new int[]{
									   25856,
									   25857,
									   25858,
									   25859,
									   25860,
									   25861,
									   25862,
									   25863,
									   25864,
									   -1,
									   25865,
									   25866,
									   -1,
									   25868,
									   25869,
									   -1,
									   25870,
									   25871,
									   -1,
									   25872,
									   25873,
									   -1,
									   25874,
									   25875,
									   25876,
									   25877
								   };

			((IToolBar)toolBar).Init( anDef );
		}

		internal void AddToolBarCommand( CommandCollection cmds )
		{
			ICommandCollection cmdsInt = cmds;
			// The id comes from the host collection, not from this class's own commands, so it
			// can't clash with the host's ids.
			toolBarCommandId = cmdsInt.ReserveCommands( 1 );

			Command cmd = new Command( toolBarCommandId );
			cmds.Add( cmd );
			{
				cmd.Text = annotations.GetString( "Toolbar" );	            
				cmd.Style = CommandStyles.Tool;
				cmd.ImageIndex = -1;
				// The checked state mirrors current visibility; `AttachToContainer` refreshes it
				// again once a host is set.
				cmd.Checked = toolBar.Visible;
			}

			Command cmdViewItem = cmds[ 29478 ];
			cmdViewItem.SubCommands.Add( toolBarCommandId );

			// `OnToggleCommand` ignores every id but `toolBarCommandId`, so sharing the host's
			// event is harmless.
			cmdsInt.CommandEvent += new CommandEventHandler( OnToggleCommand );
		}

		internal void AttachToContainer( IContainerX win )
		{
			// When `DelayedInit` reports true, the bar is sent a `FontChange` event before it is
			// added to the host.
			if( ((ICommandCollection)commands).DelayedInit( true ) )
				((IDockableBar)toolBar).BarEvent( BarEvent.FontChange, null );

			container = win;
			container.AddBar( toolBar, false );

			if( toolBarCommandId != 0 )
				win.Commands[ toolBarCommandId ].Checked = toolBar.Visible;

			UpdateCommandStates( );
		}

		internal void DetachFromContainer( )
		{
			if( container == null )
				return;

			CommandCollection cmds = container.Commands;
			ICommandCollection cmdsInt = cmds;
			// The current `IgnoreDirty` value is saved here and restored after the removal, so the
			// edits below run with it on and the host's own setting survives.
			bool ignoreDirty = cmdsInt.IgnoreDirty;
			cmdsInt.IgnoreDirty = true;
			Command cmdViewItem = cmds[ 29478 ];
			// `IndexOf` returns -1 when the entry was never added, and the removal is then
			// skipped.
			int nIndex = cmdViewItem.SubCommands.IndexOf( toolBarCommandId );

			if( nIndex >= 0 )
				cmdViewItem.SubCommands.RemoveAt( nIndex );

			container.RemoveBar( toolBar );
			cmdsInt.IgnoreDirty = ignoreDirty;
			container = null;
			cmdsInt.CommandEvent -= new CommandEventHandler( OnToggleCommand );
			// Reset so a later `AttachToContainer` doesn't touch a stale id.
			toolBarCommandId = 0;
		}

		internal void OnToggleCommand( object sender, CommandsEventArgs e )
		{
			// Only an activation (`nNotify` 0) of the reserved command toggles; notifications are
			// ignored.
			if( e.nID != toolBarCommandId || e.nNotify != 0 )
				return;

			toolBar.Visible = !toolBar.Visible;
		}

		private bool OnInternalCommand( CommandsEventArgs e )
		{
			// Notifications return true so `CmdEvent` can still answer them, for example the
			// `GetSize` queries.
			if( e.nNotify != 0 )
				return true;

			int nID = e.nID;

			// A sub-item index is folded into the id the owner sees; e.g. `nID` 25856 with `nID2`
			// 3 reports 25859.
			if( e.nID2 > 0 )
				nID += e.nID2;

			AnnotationCommandEventArgs args = new AnnotationCommandEventArgs( nID );

			// Ids below 25856 go to `OnUserCommand` only, and returning false stops `CmdEvent`
			// from handling them.
			if( e.nID < 25856 )
			{
				annotations.OnUserCommand( args );

				return false;
			}

			annotations.OnInternalCommand( args );

			// An owner that sets `Cancel` suppresses the built-in handling below.
			return !args.Cancel;
		}

		private void CmdEvent( object sender, CommandsEventArgs e )
		{
			// A null sender bypasses the owner callbacks and runs the built-in action directly.
			if( sender != null && !OnInternalCommand( e ) )
				return;

			AnnCommandID id = (AnnCommandID)e.nID;

            switch( id )
			{
				case AnnCommandID.FillColor:
				case AnnCommandID.BorderColor:
					if( e.nNotify == 0 )
						annotations.List.SetPaletteColor( e.nID2, e.nID == 25865 );
					return;
				case AnnCommandID.BorderWidth:
					if( e.nNotify == 0 )
					{
						// Sub-item 0 means width 1, matching `DrawBorderSample` and the `Width -
						// 1` index set in `UpdateCommandStates`.
						annotations.List.Selection.SetAttribute( StdAttr.BorderWidth, 0, e.nID2 + 1 );
						annotations.List.ClearSelection( true );
						return;
					}
					if( e.nNotify == CommandEventNotify.GetSize )
						e.size = new Size( 5, 1 );
					return;
				case AnnCommandID.FirstCommand:
					// `nID2` indexes `objectTypes` directly; index 0 stores a null default type.
					annotations.List.DefaultObjectType = objectTypes[e.nID2];
					return;
				case AnnCommandID.Delete :
					annotations.List.DeleteSelection( );
					annotations.OnSelectionDeleted( EventArgs.Empty );
					UpdateCommandStates( );
					return;
				case AnnCommandID.ChangeFont:
				{
					// Any exception is swallowed, including the failed cast when the first
					// selected object is not an `AnnotationText`, so the command then does
					// nothing.
					try
					{
						AnnotationText asTex = (AnnotationText)(annotations.List.Selection[0]);
						FontDialog f = new FontDialog( );
						f.ShowColor = true;
						f.Color = asTex.TextColor;
						f.Font = asTex.Font;

						if( f.ShowDialog( ) != DialogResult.OK )
							return;

						asTex.Font = f.Font;
						asTex.TextColor = f.Color;
						asTex.Refresh( );
					}
					catch
					{
					}
					return;
				}
				case AnnCommandID.Detach:
					annotations.List.Selection.Attach( (AttachMode)e.nID2 );
					return;
				case AnnCommandID.Copy:
					annotations.List.CopySelectionToClipboard( );
					UpdateCommandStates( );
					// Copying refreshes the enabled state of the paste command (25869) from the
					// clipboard.
					OnPasteCommand( );
					return;
				case AnnCommandID.BorderStyle:
				{
					if( e.nNotify == 0 )
					{
						annotations.List.Selection.SetAttribute( StdAttr.BorderStyle, 0, (DashStyle)e.nID2 );
						annotations.List.ClearSelection( true );
						return;
					}
					if( e.nNotify == CommandEventNotify.GetSize )
						e.size = new Size( 5, 1 );
					return;
				}
				case AnnCommandID.Ungroup:
					annotations.List.UngroupSelection( );
					annotations.OnSelectionChanged( EventArgs.Empty );
					UpdateCommandStates( );
					return;
				case AnnCommandID.FlipVertical:
					annotations.List.ClearSelection( true );
					annotations.List.Selection.UpdateState( false, -1 );
					annotations.List.ClearSelection( false );
					return;
				case AnnCommandID.BringToFront:
					annotations.List.BringSelectionToFront( );
					return;
				case AnnCommandID.Cut:
					annotations.List.CopySelectionToClipboard( );
					annotations.List.DeleteSelection( );
					annotations.OnSelectionDeleted( EventArgs.Empty );
					UpdateCommandStates( );
					return;
				case AnnCommandID.Paste:
					// `OnPasteCommand` both refreshes the paste command's enabled state and
					// decides whether pasting goes ahead.
					if( !OnPasteCommand( ) )
						return;
					annotations.List.PasteFromClipboard( );
					annotations.OnSelectionChanged( EventArgs.Empty );
					UpdateCommandStates( );
					return;
				case AnnCommandID.SendToBack:
					annotations.List.SendSelectionToBack( );
					return;
				case AnnCommandID.Group:
					annotations.List.GroupSelection( );
					annotations.OnSelectionChanged( EventArgs.Empty );
					UpdateCommandStates( );
					return;
				case AnnCommandID.Lock:
				{
					ScaleMode val;

					// Lock toggles: if it is checked, both flags are set again; otherwise moving
					// (Scale1) is cleared.
					if( commands[ 25882 ].Checked )
						val = ScaleMode.Scale1 | ScaleMode.Scale2;
					else
						val = ScaleMode.Scale2;

					annotations.List.Selection.SetAttribute( StdAttr.Enable, 0, val );
					UpdateCommandStates( );
					return;
				}
				case AnnCommandID.RotateRight:
					annotations.List.ClearSelection( true );
					annotations.List.Selection.SetStateAt( true, Point.Empty );
					annotations.List.ClearSelection( false );
					return;
				case AnnCommandID.RotateLeft:
					annotations.List.ClearSelection( true );
					annotations.List.Selection.SetStateAt( false, Point.Empty );
					annotations.List.ClearSelection( false );
					return;
				case AnnCommandID.FlipHorizontal:
					annotations.List.ClearSelection( true );
					annotations.List.Selection.UpdateState( true, -1 );
					annotations.List.ClearSelection( false );
					return;
				case AnnCommandID.LoadPicture:
				{
					try
					{
						AnnotationPicture asPic = (AnnotationPicture)(annotations.List.Selection[0]);
						OpenFileDialog d = new OpenFileDialog( );
						d.Filter = annotations.GetString( "PictureFilter" );

						if( d.ShowDialog( ) != DialogResult.OK )
							return;

						asPic.Refresh( );
						Stream str = d.OpenFile( );
						asPic.LoadFromStream( str );
						
						// Only pictures in `Original` mode are resized to the loaded image.
						if( asPic.Mode == AnnImageMode.Original )
							asPic.SizeToFit( );

						asPic.Refresh( );
					}
					catch
					{
					}
					return;
				}
				default : return;
			}
		}

		internal void OnMeasureItem( object sender, MeasureItemCmdEventArgs e )
		{
			switch( (AnnCommandID)e.Index )
			{
				case AnnCommandID.BorderWidth:
				case AnnCommandID.BorderStyle:
					// The width and style lists are widened to 90 so their line samples fit.
					e.ItemWidth = 90;
					break;
				default : break;
			}
		}

		internal void OnDrawItem( object sender, DrawItemCmdEventArgs e )
		{
			AnnCommandID cmdID = (AnnCommandID) e.Index;
			switch( cmdID )
			{
				case AnnCommandID.FillColor:
				case AnnCommandID.BorderColor:
					DrawColorSwatch( e, cmdID );
					break;
				case AnnCommandID.BorderWidth:
				case AnnCommandID.BorderStyle:
					DrawBorderSample( e, cmdID);
					break;
			}
		}

		internal void DrawColorSwatch( DrawItemCmdEventArgs e, AnnCommandID id )
		{
			Rectangle rct = e.Bounds;
			int nSub = e.SubIndex;

			// A negative sub-index, which is the button itself rather than a list entry, shows
			// palette colour 0.
			Color color = container.GetPaletteColors( )[ nSub < 0 ? 0 : nSub ];    

			// Squared to the item's height; e.g. a 20-pixel-high menu entry is inset by 3 to a
			// 14×14 swatch at offset 3.
			rct.Width = rct.Height;

			// On the toolbar button the colour shows only as a 5-pixel strip at the bottom instead of
			// the full square.
			if( ( e.State & DrawItemCmdState.Toolbar ) == 0 )
				rct.Inflate( -3, -3);
			else
			{
				rct.X += 2;
				rct.Y = rct.Bottom - 5;
				rct.Width -= 4;
				rct.Height = 5;
			}

			Brush brush = new SolidBrush( color );
			e.Graphics.FillRectangle( brush, rct );
			e.Graphics.DrawRectangle( SystemPens.ControlDark, rct );
			brush.Dispose( );
		}

		internal void DrawBorderSample( DrawItemCmdEventArgs e, AnnCommandID id )
		{
			Rectangle rct;
			Pen pen;

			// Nothing is drawn for the button itself, only for list entries.
			if( e.SubIndex < 0 )
				return;

			rct = e.Bounds;

			if( ( e.State & DrawItemCmdState.Toolbar ) != 0 )
				rct.Width = rct.Height;

			if( id == AnnCommandID.BorderWidth )
				pen = new Pen( Color.Black, ( e.SubIndex + 1 ) );
			else
			{
				pen = new Pen( Color.Black, 2 );
				// Style entries are drawn with a 2-pixel pen whose `DashStyle` is the sub-index
				// value.
				pen.DashStyle = (DashStyle)e.SubIndex;
			}

			// Vertical midpoint, e.g. Y 10 and Bottom 30 give 20; the line leaves a 2-pixel margin
			// at each end.
			int y = ( rct.Y + rct.Bottom ) / 2;
			e.Graphics.DrawLine( pen, rct.X + 2, y, rct.Right - 2, y );
			pen.Dispose( );
		}

		private bool OnPasteCommand( )
		{
			bool bCD = false;

			try
			{
				// The clipboard is only checked while `EnableUI` is on; any clipboard exception
				// leaves paste disabled.
				if( annotations.EnableUI )
					bCD = Clipboard.GetDataObject( ).GetDataPresent( typeof( SelectionClipboardData ) );
			}
			catch
			{
			}

			commands[ 25869 ].Enabled = bCD;
			return bCD;
		}

		internal void UpdateCommandStates( )
		{
			int nID, nIndex;
			ScaleMode gEnable;
			Color cFill, cBorder;
			Color[ ] aColors;

			// The tool command of the current default type gets its check; a type missing from
			// `objectTypes` gives -1 and changes nothing.
			nIndex = Array.IndexOf( objectTypes, annotations.List.DefaultObjectType );

			if( nIndex >= 0 )
				commands[ 25856 + nIndex ].Checked = true;

			gEnable = ScaleMode.Scale1 | ScaleMode.Scale2;
			bool bAct = annotations.List.HasSelection( );

			if( bAct )
			{
				// `gEnable` keeps only the flags shared by all selected objects. A single object
				// without `Scale2` disables the selection commands.
				foreach( AnnotationObject obj in annotations.List.Selection )
				{
					ScaleMode gObj = (ScaleMode)obj.GetAttribute( StdAttr.Enable, 0 );
					gEnable &= gObj;

					if( ( gObj & ScaleMode.Scale2 ) == 0 )
						bAct = false;
				}
			}

			for( nID = 25870; nID <= 25881; nID++ )
				commands[ nID ].Enabled = bAct;

			for( nID = 25883; nID <= 25888; nID++ )
				commands[ nID ].Enabled = bAct;

			commands[ 25883 ].Enabled = bAct;
			commands[ 25867 ].Enabled = bAct;
			commands[ 25868 ].Enabled = bAct;

			bool bTmp = ( gEnable & ScaleMode.Scale2 ) != 0;
			commands[ 25865 ].Enabled = bTmp;
			commands[ 25866 ].Enabled = bTmp;

			bool bSel = annotations.List.HasMultipleObjects( );

			// Palette indices are synced only for a single selected object, or for the list
			// defaults when selection commands are disabled. A colour not in the palette leaves
			// the index alone.
			if( !bAct || !bSel )
			{
				if( bAct )
				{
					AnnotationObject asFirst = annotations.List.Selection[0];
					cFill = asFirst.Color;
					cBorder = asFirst.Border.Color;
				}
				else
				{
					cFill = annotations.List.DefaultFillColor;
					cBorder = annotations.List.DefaultBorderColor;
				}

				if( container != null )
				{
					aColors = container.GetPaletteColors( );
					nIndex = Array.IndexOf( aColors, cFill );

					if( nIndex >= 0 )
						commands[ 25865 ].SubCommands.SelectedIndex = nIndex;

					nIndex = Array.IndexOf( aColors, cBorder );

					if( nIndex >= 0 )
						commands[ 25866 ].SubCommands.SelectedIndex = nIndex;
				}
			}

			if( !bAct )
				return;

			bool bDel = annotations.List.CanModifySelection( );

			commands[ 25872 ].Enabled = bSel;
			commands[ 25873 ].Enabled = bDel;
			commands[ 25872 ].Checked = bDel;
			// Checked when any selected object lacks `Scale1`; the `Lock` case in `CmdEvent` reads
			// this state back.
			commands[ 25882 ].Checked = ( gEnable & ScaleMode.Scale1 ) == 0;

			if( !bSel )
			{
				AnnotationObject asObj = annotations.List.Selection[0];
				int nAtt = (int)(asObj.AttachedPosition);
				// Attach position options are consecutive ids from 25879, offset by the enum
				// value.
				commands[ 25879 + nAtt ].Checked = true;

				commands[ 25885 ].SubCommands.SelectedIndex = asObj.Border.Width - 1;
				commands[ 25886 ].SubCommands.SelectedIndex = (int)(asObj.Border.Style);

				// The font command is enabled only for text objects, and the picture command
				// (25888) only for pictures.
				commands[ 25887 ].Enabled = asObj is AnnotationText; //  depend on type!
				commands[ 25888 ].Enabled = asObj is AnnotationPicture;
			}

			((ICommandCollection)commands).OnCommandChange( null, -1, -1, -1, -1 );
		}

		internal void ShowContextMenu( Point pt, ToolKind kind )
		{
			// States are refreshed first so the menu reflects the current selection.
			UpdateCommandStates( );
			((ICommandCollection)commands).ShowCommandMenu( null, 28, container.Window, pt, null, 0, null );
		}

		#endregion
	}
}
