/*
 * Builds three WinForms controls that show commands from an ICommandCollection and hand all
 * painting and measuring to the collection's Painter. CommandMenuItem makes owner-drawn menu items
 * and lays out submenus as a list or a grid; one CommandContext is shared by all items of a
 * submenu. A click either pushes the command to the collection or goes to the context's click
 * handler. CommandComboBox stores collection indices as its items, and CommandDropDown paints one
 * command like a combo box and pushes it on mouse-down, with a callback that records the chosen
 * id.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Security;

	using DravoTec.WinForms.Internal;

	///////////////////////////////////////////////////////////////////
	internal sealed class CommandMenuItem : MenuItem
	{
		/// <summary>
		/// Normally a collection index; -1 marks a placeholder cell, and in virtual-list mode it
		/// holds the raw sub-list entry while cmd is the parent command.
		/// </summary>
		private ICommand		cmd;
		private int				nID;
		private CommandContext	context;
		/// <summary>
		/// When non-zero, IndentText is added to the paint flags for both drawing and measuring;
		/// BuildMenuItems assigns it.
		/// </summary>
		private Int32			nSize;

		/// <summary>
		/// nID is a collection index when cmd is given, and a command ID to resolve when cmd is
		/// null.
		/// </summary>
		internal CommandMenuItem(ICommandCollection commands, CommandContext context, ICommand cmd, Int32 nID) {
			this.context = context;
			OwnerDraw = true;
			// Mono measures an owner-drawn item through OnMeasureItem only when MeasureItem has a
			// handler; else it measures the empty Text and the menu is a few pixels wide.
			MeasureItem += delegate { };

			// -1 comes from grid cells past the last subcommand, so the item is a disabled blank
			// and cmd stays null.
			if (nID == -1) {
				this.nID = -1;
				Enabled = false;
				return;
				}

			if ((context.Style & CommandStyles.VirtualList) != 0) {
				this.nID = nID;
				this.cmd = context.Command;
				return;
				}

			if (cmd != null) {
				this.nID = nID;
				this.cmd = cmd;
				}
			else {
				this.nID = commands.GetCommandIndexFromID(nID);
				this.cmd = commands.GetCommandFromIndex(this.nID);
				}

			// Nested submenus are built recursively with the same handlers and UI object as this
			// context.
			Enabled = this.cmd.Enabled;
			ISubCommandList scl = this.cmd.SubCommands;
			if (scl != null && scl.Count != 0)
				BuildMenuItems(commands, this.cmd, this, context.ClickHandler, context.IsExternalHandler, context.ItemHandler, context.UIObject);
			}

		/// <summary>
		/// Without PreferImage the layout is one row of cCmd cells with no column breaks, so the
		/// result is a plain list.
		/// </summary>
		internal static void  BuildMenuItems(ICommandCollection commands, ICommand cmd, Menu parent, CommandEventHandler onClick, bool bCheckItem, CommandEventHandler dynamicMenu, IUIObject uiObject) {
			Menu.MenuItemCollection items = parent.MenuItems;
			CommandContext menu = new CommandContext(commands, cmd, onClick, bCheckItem, dynamicMenu, uiObject);
			Int32 nSize = 0;

			int cWi, cHt;
			ISubCommandList	scl			= menu.Command.SubCommands;
			Int32			cCmd		= scl.Count;

			bool fTransposed = (menu.Style & CommandStyles.Transposed) != 0;
			bool fGrid;

			if ((menu.Style & CommandStyles.PreferImage) == 0)
				{ fGrid = false; cWi = cCmd; cHt = 1; }
			else
				{
				/////////////////////
				CommandsEventArgs commmandsEventArgs = new CommandsEventArgs(menu.Command.ID, -1);
				// The Size notification lets the dynamic-menu handler choose the grid dimensions;
				// an empty size falls back to IntegerSqrtBounds.
				commmandsEventArgs.nNotify = CommandEventNotify.Size;

				if (dynamicMenu != null)
					dynamicMenu(null, commmandsEventArgs);

				if (!commmandsEventArgs.size.IsEmpty) {
					cWi = commmandsEventArgs.size.Width;
					cHt = commmandsEventArgs.size.Height;
					}
				else
					GeometryHelper.IntegerSqrtBounds(cCmd, out cWi, out cHt);
				fGrid = true;
				/////////////////////
				}

			int nCol = 0;
			int nRow = 0;
			// cCells can exceed cCmd, and the surplus cells become -1 placeholders.
			int cCells = cWi * cHt;

			for (Int32 n = 0; n < cCells; n++) {
				// Transposed fills by column: with cWi=3 and cHt=2, n=1 gives nCol=1, nRow=0, so
				// index 1*2+0=2, and the first group holds entries 0, 2, 4.
				int nIndex = fTransposed ? (nCol * cHt) + nRow : n;
				Int32 nCmdID = (nIndex < cCmd) ? scl[nIndex] : -1;

				Command	cmdItem;
				Int32	nCmd;
				if (nCmdID == -1 || (menu.Style & CommandStyles.VirtualList) != 0) {
					cmdItem = null;
					nCmd = nCmdID;
					}
				else {
					nCmd = commands.GetCommandIndexFromID(nCmdID);
					cmdItem = commands.GetCommandFromIndex(nCmd);
					// A SmartList with a single subcommand shows that subcommand directly; its ID
					// goes to the constructor with a null cmd so it is resolved there.
					if ((cmdItem.Style & CommandStyles.SmartList) != 0 && cmdItem.SubCommands.Count == 1) {
						nCmd		= cmdItem.SubCommands[0];
						cmdItem		= null;
						}
					}

				CommandMenuItem mi = new CommandMenuItem(commands, menu, cmdItem, nCmd);
				mi.nSize = nSize;
				// Break starts a new menu column, so each group of cWi cells appears as one
				// displayed column.
				if (fGrid && nCol == 0)
					mi.Break = true;
				items.Add(mi);

				nCol++;
				if (nCol == cWi) {
					nCol = 0;
					nRow++;
					}
				}
			}

		internal static void  SyncSystemPainter(ICommandCollection commands, CommandStyles style) {
			commands.Painter.SyncSystem(true, style);
			}

		protected override void  OnDrawItem(DrawItemEventArgs e) {
			CommandPaintFlags flags = context.PaintFlags;

			if (nSize != 0)
				flags |= CommandPaintFlags.IndentText;

			context.Commands.Painter.OnDrawItem(context.Commands, AxisFormatHelper.CreateDrawItemArgs(e, null, nID), flags, cmd, nID);
			}

		/// <summary>
		/// An owner-draw context measures as the context's command rather than this item's.
		/// </summary>
		private void CommandQuery(out ICommand cmd, out int nID) {
			if (context.IsOwnerDraw) {
				cmd			= context.Command;
				nID			= context.CommandId;
				return;
				}
			cmd			= this.cmd;
			nID			= this.nID;
			}

		protected override void OnMeasureItem(MeasureItemEventArgs e) {
			ICommand cmd;
			Int32	 nID;
			CommandQuery(out cmd, out nID);

			MeasureItemCmdEventArgs me = AxisFormatHelper.CreateMeasureItemArgs(e, null, nID, e.Index);
			CommandPaintFlags flags = context.PaintFlags;

			if (nSize != 0) 
				flags |= CommandPaintFlags.IndentText;

			context.Commands.Painter.OnMeasureItem(context.Commands, me, flags, cmd, nID);
			e.ItemWidth = me.ItemWidth;
			e.ItemHeight = me.ItemHeight;
			}

		/// <summary>
		/// In virtual-list mode the entry is negated, so entry 5 is pushed as -5 to mark it as
		/// virtual.
		/// </summary>
		protected override void OnClick(EventArgs e) {
			int					virtualIndex;
			CommandsEventArgs	commandsEventArgs;
			Object				sender;

			virtualIndex = this.nID;
			if ((context.Style & CommandStyles.VirtualList) != 0)
				virtualIndex = -this.nID;

			if (context.ClickHandler == null) {
				context.Commands.PushCommand(null, virtualIndex, cmd, true, context.UIObject);
				return;
				}

			// An internal handler gets the command ID and item index. An external handler gets the
			// result of ProcessPush: the parent ID plus the pushed ID for commands with
			// subcommands, otherwise the pushed ID and its index.
			if (!context.IsExternalHandler) {
				commandsEventArgs = new CommandsEventArgs(null, cmd.ID, this.nID, -1, -1);
				sender = null;
				}
			else {
				int nPushIndex;
				int nPushID = context.Commands.ProcessPush(this, virtualIndex, cmd, out nPushIndex);
				ISubCommandList scl = cmd.SubCommands;
				if (scl != null && scl.Count != 0)
					commandsEventArgs = new CommandsEventArgs(cmd.ID, nPushID);
				else
					commandsEventArgs = new CommandsEventArgs(nPushID, nPushIndex);
				sender = GetContextMenu().SourceControl;
				}

			commandsEventArgs.uiObject = context.UIObject;
			context.ClickHandler(sender, commandsEventArgs);
			}
		}

	///////////////////////////////////////////////////////////////////
	internal sealed class CommandComboBox : ComboBox {
		private ICommandCollection		_Commands;

		public CommandComboBox(ICommandCollection commands) {
			DrawMode	= DrawMode.OwnerDrawFixed;
			_Commands	= commands;
			}

#region PopulateItems
		/// <summary>
		/// With nCount -1, walks from nIndex while commands are in a Group, stopping at the next
		/// GroupHead after the first. Otherwise it takes nCount consecutive indices. An expanded
		/// Selector limits the items to its subcommands, and each checked command becomes the
		/// selection, so the last one wins.
		/// </summary>
		public void  PopulateItems(int nSelectedCmdIndex, Int32 nIndex, Int32 nCount) {
			ObjectCollection coll = Items;
			ISubCommandList	scl		= null;
			Command			cmd;

			if (nSelectedCmdIndex != -1) {
				cmd = _Commands.GetCommandFromIndex(nSelectedCmdIndex);
				if ((cmd.Style & CommandStyles.Selector) != 0 &&
					((int)cmd.State & (int)CommandStates.Expanded) != 0)
					scl = cmd.SubCommands;
				}

			int n = 0;
			while (true) {
				cmd = _Commands.GetCommandFromIndex(nIndex);
				if (nCount == -1) {
					if (cmd == null || (cmd.Style & CommandStyles.Group) == 0)
						break;
					// All GroupHead bits must be set; n != 0 keeps the starting head itself in the
					// list.
					if ((cmd.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead && n != 0)
						break;
					}

				bool fInclude;
				if (scl == null)
					fInclude = true;
				else {
					fInclude = false;
					Int32 nCmdID = cmd.ID;
					foreach (Int32 nSubID in scl) {
						if (nSubID == nCmdID) {
							fInclude = true;
							break;
							}
						}
					}

				if (fInclude) {
					int iNew = coll.Add(nIndex);
					if (cmd.Checked)
						SelectedIndex = iNew;
					}

				nIndex++;
				n++;
				if (nCount != -1 && n >= nCount)
					break;
				}

			if (scl == null)
				return;

			// Subcommands outside the walked range are appended; Contains compares the boxed ints
			// by value.
			foreach (Int32 nSubID in scl) {
				Int32 nCmd = _Commands.GetCommandIndexFromID(nSubID);
				if (!coll.Contains(nCmd)) {
					cmd = _Commands.GetCommandFromIndex(nCmd);
					int iNew = coll.Add(nCmd);
					if (cmd.Checked)
						SelectedIndex = iNew;
					}
				}
			}
#endregion

		/// <summary>
		/// Index -1 means there is no item to draw. Each item holds a collection index, and
		/// ComboEdit marks drawing in the edit portion.
		/// </summary>
		protected override void  OnDrawItem(DrawItemEventArgs e) {
			int		cmdIndex = e.Index;
			Command	cmd;
			CommandPaintFlags flags;

			if (cmdIndex == -1) return;
			int nID = (int)Items[cmdIndex];
			cmd			= _Commands.GetCommandFromIndex(nID);
			flags		=
				CommandPaintFlags.List |
				CommandPaintFlags.NoSelector |
				CommandPaintFlags.NoCheck |
				CommandPaintFlags.Text |
				CommandPaintFlags.Combo;

			if ((e.State & DrawItemState.ComboBoxEdit) != 0)
				flags |= CommandPaintFlags.ComboEdit;
			_Commands.Painter.OnDrawItem(_Commands, AxisFormatHelper.CreateDrawItemArgs(e, null, nID), flags, cmd, nID);
			}

		/// <summary>
		/// Uses the same flags as drawing except Combo and ComboEdit.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e) {
			int				cmdIndex	= e.Index;
			Command	cmd;
			if (cmdIndex == -1) return;
			int nID = (int)Items[cmdIndex];
			cmd			= _Commands.GetCommandFromIndex(nID);

			CommandPaintFlags flags = 
				CommandPaintFlags.List |
				CommandPaintFlags.NoSelector |
				CommandPaintFlags.NoCheck |
				CommandPaintFlags.Text;

			_Commands.Painter.OnMeasureItem(_Commands, AxisFormatHelper.CreateMeasureItemArgs(e, null, nID, e.Index), flags, cmd, nID);
			}
		}

	///////////////////////////////////////////////////////////////////
	internal sealed class CommandDropDown : Control {
		private ICommandCollection		_Commands;
		private ICommand				cmd;
		private int						nID;
		private bool					fFocussed;
		/// <summary>
		/// Stays -1 until the push callback reports a selection.
		/// </summary>
		private int						nOverrideCmd;
		/// <summary>
		/// Passed through to the Painter and returned unchanged by GetFlags.
		/// </summary>
		private int						nPage;

		public CommandDropDown(
			ICommandCollection	commands,
			int				nCmd,
			int				nPage
			) {
			_Commands			= commands;
			cmd					= commands.GetCommandFromIndex(nCmd);
			nID					= nCmd;
			nOverrideCmd		= -1;
			this.nPage			= nPage;
			}

		/// <summary>
		/// Background follows Enabled, and the highlight is on only while focused. The rectangle
		/// loses one pixel on the right and one on every side before painting.
		/// </summary>
		private void  OnPaint(System.Drawing.Graphics gr) {
			Rectangle				rt;
			HiliteFlags		flags;
			CommandPaint CommandPaint;

			rt			= ClientRectangle;
			rt			= AxisFormatHelper.FreezeRectangle(gr, rt, Enabled);
			if (Focused)
				flags = HiliteFlags.On;
			else
				flags = HiliteFlags.Off;

			CommandPaint = default(CommandPaint);
			CommandPaint.brushBack =
				Enabled ? SystemBrushes.Window : SystemBrushes.Control;
			rt.Width		-= 1;
			rt.Inflate(-1, -1);
			IGraphicsEx gx = new GraphicsEx(gr);
			_Commands.Painter.Paint(
				_Commands,
				gx,
				ref rt,
				CommandPaintFlags.NoSelector |
				CommandPaintFlags.NoListSel |
				CommandPaintFlags.ComboEdit |
				CommandPaintFlags.Combo,
				cmd,
				flags,
				ref CommandPaint,
				nOverrideCmd,
				nPage
				);
			}

		protected override void  OnPaint(PaintEventArgs e) {
			OnPaint(e.Graphics);
			}

		/// <summary>
		/// Called back by PushCommand with the chosen item; it stores the item, repaints and
		/// notifies listeners.
		/// </summary>
		private void  CommandsEventHandler(object sender, CommandsEventArgs e) {
			nOverrideCmd		= e.nID;
			Refresh();
			RaiseSelectionChanged(EventArgs.Empty);
			}

		protected override void  OnMouseDown(MouseEventArgs e) {
			// The flag toggles on each press, so every second press only resets it and opens
			// nothing.
			fFocussed = !fFocussed;
			if (!fFocussed)
				return;

			// A SecurityException from Focus is ignored, and the push still happens.
			try {
				Focus();
				}
			catch (SecurityException) {
				}

			// The popup is anchored at the control's bottom-left corner.
			_Commands.PushCommand(this, nID, cmd, new Point(0, ClientSize.Height), new CommandEventHandler(CommandsEventHandler), 0);
			}

		private void  OnFocus() {
			// Repaints at once with a temporary Graphics so the highlight follows focus without
			// waiting for an invalidation.
			Graphics gr = CreateGraphics();
			OnPaint(gr);
			gr.Dispose();
			}

		protected override void  OnLostFocus(EventArgs e) {
			OnFocus();
			}

		protected override void  OnGotFocus(EventArgs e) {
			OnFocus();
			}

		public Int32 GetSelectedId() {
			return nOverrideCmd;
			}

		public Int32 GetFlags() {
			return nPage;
			}

#region Event
		/// <summary>
		/// Private; listeners attach only through the Add and Remove methods below.
		/// </summary>
		event EventHandler SelectionChanged;

		internal void AddSelectionChanged(EventHandler value) {
			SelectionChanged += value;
			}

		internal void RemoveSelectionChanged(EventHandler value) {
			SelectionChanged -= value;
			}

		internal void RaiseSelectionChanged(EventArgs e) {
			if (SelectionChanged != null)
				SelectionChanged(this, e);
			}
#endregion
		}
	}
