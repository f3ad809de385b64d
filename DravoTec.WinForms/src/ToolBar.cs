using System.Windows.Forms;
using System.Drawing;
using System;
using System.ComponentModel;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Keeps a tool bar which can be placed on docking control.
	/// </summary>
	[
	ToolboxItem(false),
	TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
	]
	public sealed partial class ToolBar : DockableBar, IDockableBarMouse, IToolBar, IPersistable, IHitTest, System.Collections.IEnumerable, IPainter, IHitTestElement, IToolTipProvider
	{
		/// <summary>
		/// Value returned from OnBarEvent for ChangeDock, telling the base bar that the dock change
		/// was handled here; every other event returns 0.
		/// </summary>
		private const int BarEventHandled = 28;

		private ToolBarItem[]			items		= null;
		private ICommandCollection		commands	= null;
		private int						current		= -1;
		private	int						buttonDown	= -1;
		private int						emphasize	= -1;
		private HiliteFlags				hiliteState	= HiliteFlags.None;
		private	Rectangle				rectDispl;
		private System.Drawing.Size		gapText;
		private ToolBarFlags			state;

		/// <summary>
		/// Gets the length of this tool bar.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Length
		{
			get {return items.Length;}
		}

		/// <summary>
		/// Gets or sets the toolbar item at the specific index.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ToolBarItem this [int n]
		{
			get {return items[n];}
			set 
			{
				items[n] = value;
				value.ToolBar = this;
				DumpItems();
				state |= ToolBarFlags.c;
			}
		}

		/// <summary>
		/// Gets or sets whether user asked to show images, when possible.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool ShowImages
		{
			get {return (state & ToolBarFlags.b) == 0;}
			set
			{
				if (value)
					state &= ~ToolBarFlags.b;
				else
					state |= ToolBarFlags.b;
			}
		}

		/// <summary>
		/// Gets the commands shown by this tool bar.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public CommandCollection Commands
		{
			get {return commands as CommandCollection;}
		}

		/// <summary>
		/// Creates the instance.
		/// </summary>
		public ToolBar() : base(ElementColor._3DFace)
		{
			current				= -1;
			buttonDown			= current;
			emphasize			= current;
			Flags				|= BarFlags.PaintBackground | BarFlags.AdornmentGrabber | BarFlags.InteractiveOnly;
			Border				= DockBorder.None;
			ZOrder				= 10;
			AutoSize			= true;
		}

		internal ToolBar(IFrameAmbient ambient) : this()
		{
			((IRequiresFrameAmbient)this).		SetAmbient(ambient);
		}

		/// <summary>
		/// Returns the string representing this instance.
		/// </summary>
		/// <returns>The string desccribing the instance.</returns>
		public override string ToString  ()
		{
			return "ToolBar";
		}

		/// <summary>
		/// Disables tool bar ahead of the control's Init() is finished.
		/// </summary>
		private void DisableInit()
		{
			if ((state & ToolBarFlags.e) != 0)
			{
				Visible = false;
			}
		}

		void IPersistable.Serialize(bool save, IPersistBase persist)
		{
			Serialize(save, persist);

			if ((persist.Flags & PersFlags.SerializeVersions)	!= 0)
				return;

			#region Flags
			// Flags are read before Items, because the c bit read here decides whether Items is in
			// the stream at all.
			state	= (ToolBarFlags)persist.Serialize("Flags", state, (ToolBarFlags)0);
			#endregion

			#region Commands
			commands = persist.Serialize("Commands", commands, null, 0) as ICommandCollection;
			#endregion

			#region Items
			// Items are saved and loaded only when the dirty flag c is set; otherwise the layout
			// is rebuilt from IToolBar.Init.
			if ((state & ToolBarFlags.c) != 0)
			{
				items = persist.Serialize("Items", items, null, ObjFlags.NoSerProvider) as ToolBarItem[];

				if (!save)
				{
					foreach (ToolBarItem item in items)
						item.ToolBar = this;
				}
			}

			if (!save)
			{
				// Clears any running-command flag restored from the stream, so mouse-up is not
				// blocked after loading.
				state &= ~ToolBarFlags.f;
				// Loading replaces the collection, so the handler is attached to the new
				// collection here.
				commands.CommandChange	+= new CommandEventHandler(CommandChanged);
				DumpItems();
			}
			#endregion
		}

		#region IEnumerable interface
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return items == null ? (new ToolBarItem[0]).GetEnumerator() : items.GetEnumerator();
		}
		#endregion 

		/// <summary>
		/// Returns a hit element object.
		/// </summary>
		/// <param name="x">The x coordinates of the point.</param>
		/// <param name="y">The y coordinates of the point.</param>
		/// <returns>The element located in the point of stay.</returns>
		IHitTestElement IHitTest.HitTest(int x, int y)
		{
			return this;
		}

		/// <summary>
		///  Keeps the type of the hit test element.
		/// </summary>
		HitType IHitTestElement.HitType
		{
			get {return HitType.ToolBarBar;}
		}

		/// <summary>
		/// Provides the opportunity for the user to tag informations 
		/// to this specific metaobject.
		/// </summary>
		object IHitTestElement.ContextData
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Paints tools items.
		/// </summary>
		/// <param name="g">The graphics class.</param>
		/// <param name="client">The client's rectangle.</param>
		private void PaintItems(IGraphicsEx g, Rectangle client)
		{
			Rectangle	rectItem;
			CommandPaint	paintScheme;
			CommandPaintFlags	flags;

			if (items != null)
			{
				flags = GetPaintScheme(out paintScheme);

				int	x	= 0;
				
				ICommandPaint painter	= commands.Painter;

				painter.SyncSystem(false, CommandStyles.None);

				for (int i=0; i<items.Length; i++, x++)
				{
					ToolBarItem toolItem = items[i];

					rectItem = toolItem.bounds;

					// Items with empty bounds, such as ones not laid out yet, are not drawn.
					if (rectItem.IsEmpty)
						continue;

					HiliteFlags	hilite = HiliteFlags.None;

					// x moves in step with i, so emphasize and buttonDown are compared against the
					// item index.
					if (x == emphasize)
						hilite |= HiliteFlags.On;
					
					if (x == buttonDown)
						hilite |= HiliteFlags.Pushed;

					rectItem.Offset(client.Location);

					painter.Paint(commands, g, ref rectItem, flags, toolItem.Command, hilite, ref paintScheme,
						toolItem.CommandIndex, 0);
				}

				// The scheme holds brushes made in GetPaintScheme and is disposed once all items
				// are drawn.
				paintScheme.Dispose();
			}
		}

		/// <summary>
		/// Calls the system to paint background.
		/// </summary>
		/// <param name="paint">The paint information object.</param>
		/// <param name="paintInfo">The paint information.</param>
		protected override bool PaintClient(PaintBar paint, ref PaintInfo paintInfo)
		{
			PaintItems(paintInfo.gx, paintInfo.r);
			return true;
		}

		/// <summary>
		/// Initialize the bar.
		/// </summary>
		protected override int OnBarEvent(BarEvent barEvent, object param)
		{
			switch (barEvent)
			{
				case BarEvent.Init:
					DisableInit();
					break;
				
				case BarEvent.VisibleChanged:
				{
					IAmbient	ambient = Ambient as IAmbient;

					if (ambient != null)
						ambient.Repaint(RepaintFlags.Layout);
					break;
				}

				case BarEvent.ChangeClient:
					DumpItems();
					break;
				
				case BarEvent.ChangeDock:
					if (IsHorizontal)
						state &= ~ToolBarFlags.d;
					else
						state |= ToolBarFlags.d;
					return BarEventHandled;
			}
			return 0;
		}

		#region Interface IToolTipProvider
		bool IToolTipProvider.HasToolTips()		{return (state & ToolBarFlags.b) == 0;}

		string IToolTipProvider.GetToolTipText(Point port)
		{
			// current is the last emphasized index; -1 means no tooltip.
			if (current < 0)
				return null;
			
			ICommand	command = items[current].Command;

			return command == null ? null : command.Text;
		}
		#endregion

		/// <summary>
		/// Marks the tool bar as attached to its commands.
		/// </summary>
		internal void MarkAttached()
		{
			state |= ToolBarFlags.a;
		}

		/// <summary>
		/// Selects the child command of a parent command and, when the parent
		/// shows the image of its child, takes over the child's image.
		/// </summary>
		/// <param name="parentImage">The parent command.</param>
		/// <param name="child">The child command (of a parent).</param>
		internal void ApplyCommandSelection(ICommand parentImage, int child)
		{
			// A virtual list has no fixed sub command list, so there is no selection to change.
			if ((parentImage.Style & CommandStyles.VirtualList) != 0)
				return;

			ISubCommandList	cmdList	= parentImage.SubCommands;

			cmdList.SelectedIndex	= child;

			if ((parentImage.Style & CommandStyles.ChildImage) != 0)
				parentImage.ImageIndex	= commands[cmdList[child]].ImageIndex;
		}

		#region IToolBar interface implementation

		void IToolBar.Init(int[] positions)
		{
			int		length	= positions.Length;

			items	= new ToolBarItem[length];

			for (int i=0; i<length; i++)
				items[i] = new ToolBarItem(this, positions[i]);

			DumpItems();
		}

		bool IToolBar.HasItems {get {return items != null;}}

		ICommandCollection IToolBar.Commands
		{
			get {return commands;}
			set
			{
				commands	= value;
				commands.CommandChange += new CommandEventHandler(CommandChanged);
			}
		}
		
		bool IToolBar.Dirty
		{
			get {return (state & ToolBarFlags.c) != 0;}
			set
			{
				if (value)
					state |= ToolBarFlags.c;
				else
					state &= ~ToolBarFlags.c;
			}
		}

		System.Collections.ICollection IToolBar.Items {get {return items;}}
		#endregion

		/// <summary>
		/// Returns the font of the commands or the ambient font.
		/// </summary>
		private System.Drawing.Font Font
		{
			get
			{
				System.Drawing.Font font = commands.Font;

				if (font != null)
					return font;

				return Ambient.AmbientFont;
			}
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		public void Clear()
		{
			DumpItems(null);
		}

		/// <summary>
		/// Removes a range of items.
		/// </summary>
		/// <param name="position">The position of the first item.</param>
		/// <param name="count">The number of items to remove.</param>
		public void RemoveAt(int position, int count)
		{
			int length	= items.Length;

			int counted;

			// A start past the end is ignored. A count that runs past the end is clamped, so
			// RemoveAt(3, 10) on 5 items removes items 3 and 4.
			if (position >= length)
				return;

			counted	= position + count;

			if (counted > length)
				counted	= length;

			count	= counted - position;

			ToolBarItem [] newItems	= new ToolBarItem[length - count];

			Array.Copy(items, 0, newItems, 0, position);
			Array.Copy(items, counted, newItems, position, length - counted);

			DumpItems(newItems);
		}

		/// <summary>
		/// Removes the item at the position.
		/// </summary>
		/// <param name="position">The position of the item.</param>
		public void RemoveAt(int position)
		{
			RemoveAt(position, 1);
		}

		/// <summary>
		/// Inserts an item at the position.
		/// </summary>
		/// <param name="position">The position of the item.</param>
		/// <param name="item">The item to insert.</param>
		public void Insert(int position, ToolBarItem item)
		{
			item.ToolBar	= this;

			// With no items yet, the array is padded with placeholder items up to the position, so
			// Insert(3, x) gives three placeholders and then x.
			if (items	== null)
			{
				items	= new ToolBarItem[position + 1];
				InitItems(items, 0, position + 1);
				items[position] = item;
				DumpItems(items);
			}
			else
			{
				int length	= items.Length;

				// A position past the end appends the item.
				position		= Math.Min(position, length);

				ToolBarItem[] newItems	= new ToolBarItem[length + 1];

				Array.Copy(items, 0, newItems, 0, position);

				if (position < length)
					Array.Copy(items, position, newItems, position + 1, length - position);

				newItems[position]	= item;

				item.ToolBar	= this;

				DumpItems(newItems);
			}
		}

		/// <summary>
		/// Find command by id
		/// </summary>
		public int FindCommand(CommandId id)
		{
			return FindCommand((int)id);
		}

		/// <summary>
		/// Find initial command by id
		/// </summary>
		public int FindCommand(int id)
		{
			if (items != null)
			{
				int nID = 0;

				ToolBarItem[] array = items;

				for (int i=0; i<array.Length; i++)
				{
					ToolBarItem item = array[i];

					if (item.CommandId == id)
					{
						// nID moves in step with i, so the returned value is the item index.
						return nID;
					}

					nID++;
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns the default location for this control.
		/// </summary>
		protected override DockBorder DefaultDockBorder
		{
			get {return DockBorder.None;}
		}

		/// <summary>
		/// Returns the default docking for this control.
		/// </summary>
		protected override DockArea DefaultDock
		{
			get {return DockArea.Top;}
		}

		private void InitItems(ToolBarItem [] newItems, int index, int count)
		{
			for (int i=0; i<count; i++, index++)
				newItems[index]	= new ToolBarItem(this, -1);
		}

		/// <summary>
		/// Calculates the bounds of the tool bar items.
		/// </summary>
		private void DumpItems()
		{
			if (items == null)
				return;

			if (Ambient == null)
				return;

			// Layout is skipped while the bar has no area, so items keep their old bounds until
			// ChangeClient runs again.
			rectDispl	= DisplayRectangle;

			if (rectDispl.Width == 0 || rectDispl.Height == 0)
				return;

			AdjustBarView(ref rectDispl);

			Rectangle		clRect		= rectDispl;

			Size	size	= new Size(0, 0);

			Graphics	graphics	= null;

			int sepGap		= commands.Painter.SeparatorGap;
			int selectorBox	= commands.Painter.SelectorBox;

			bool	textOnly	= (state & ToolBarFlags.b) != 0;

			System.Drawing.Font font	= null;

			int	textGap	= 0;

			foreach (ToolBarItem item in items)
			{
				ICommand	command	= item.Command;

				int	width;

				if (command	== null)
				{
					width	= sepGap;
				}
				else
				{
					int	imageIndex	= command.ImageIndex;

					if (textOnly)
						imageIndex	= -1;

					// Image buttons are square across the bar: vertical bars use the height of the
					// view, horizontal bars its width. ShowTextOnly always forces text width.
					if ((imageIndex != -1 || (command.Style & CommandStyles.PreferImage) != 0) &&
						(command.Style & CommandStyles.ShowTextOnly) == 0)
					{
						if ((state & ToolBarFlags.d) != 0)
							width	= clRect.Height;
						else
							width	= clRect.Width;
					}
					else
					{
						// One Graphics is created lazily, only when some item needs text
						// measurement, and is disposed after the loop.
						if (graphics == null)
						{
							graphics	= CreateGraphics().Graphics;
							font = Font;
							gapText	= graphics.MeasureString(" ", font).ToSize();
							textGap	= graphics.MeasureString("W", font).ToSize().Width;

							// A full "W" of padding is used in text-only mode and half of it
							// otherwise. For example, if "W" measures 12 px, a text button gets 12
							// px of padding, or 6 px when it also has an image.
							if (!textOnly)
								textGap	/= 2;
						}

						if ((command.Style & CommandStyles.OwnerDraw) != 0)
						{
							int cmdId	= command.ID;

							// For a ChildImage command, the owner measures the selected child's
							// id, because that child is what gets drawn.
							if ((command.Style & CommandStyles.ChildImage) != 0)
								cmdId	= command.SubCommands[command.SubCommands.SelectedIndex];

							MeasureItemCmdEventArgs	args = new MeasureItemCmdEventArgs(graphics, font, cmdId, 0);
							commands.OnMeasureItem(args);

							if ((state & ToolBarFlags.d) != 0)
								width	= args.ItemHeight;
							else
								width	= args.ItemWidth;
						}
						else
						{
							SizeF	sizeText	= graphics.MeasureString(command.Text, font);

							size	= sizeText.ToSize();

							width	= size.Width + textGap;
						}
					}

					if ((command.Style & CommandStyles.Selector) != 0 && !textOnly)
						width	+= selectorBox;
				}

				if ((state & ToolBarFlags.d) != 0)
				{
					item.bounds	= new Rectangle(clRect.X, clRect.Y, clRect.Width, width);
					// Each item starts one pixel past the end of the previous one. For example,
					// item bounds 0..23 put the next item at 24.
					clRect.Y =  item.bounds.Bottom + 1;
				}
				else
				{
					item.bounds	= new Rectangle(clRect.X, clRect.Y, width, clRect.Height);
					clRect.X =  item.bounds.Right + 1;
				}
			}

			if (graphics != null)
				graphics.Dispose();
		}

		private void DumpItems(ToolBarItem [] itemsToDump)
		{
			// Any replacement of the items marks the bar dirty, so the items are saved.
			state	|= ToolBarFlags.c;

			items	= itemsToDump;

			DumpItems();

			Repaint();
		}

		#region IPainter interface implementation
		void IPainter.Paint(IGraphicsEx gx, Rectangle region)
		{
			DoPaint(gx, region);
		}
		#endregion

		/// <summary>
		/// Returns the color templates from the scheme
		/// </summary>
		private CommandPaintFlags GetPaintScheme(out CommandPaint paintScheme)
		{
			CommandPaintFlags flags;

			paintScheme = new CommandPaint();

			Color	bkc	= BackColor;

			Color	shadow,
					light;

			AxisFormatHelper.GetBackColors(bkc, out shadow, out light);

			paintScheme.painterBack	= this;
			paintScheme.brushBack	= new SolidBrush(bkc);
			paintScheme.penSeparatorDark	= null;
			paintScheme.penSeparatorLight	= null;
			paintScheme.fontText			= Font;
			paintScheme.xGapText			= gapText.Width / 2;

			paintScheme.brushText			= SystemBrushes.ControlText;
			paintScheme.brushTextDisabled	= new SolidBrush(SystemColors.GrayText);
			paintScheme.cmdStyle			= CommandStyles.None;
			paintScheme.imageGap			= 0;

			if ((state & ToolBarFlags.b) != 0)
				paintScheme.cmdStyle	|= CommandStyles.ShowTextOnly;

			flags = CommandPaintFlags.ComboEdit | CommandPaintFlags.Toolbar;

			if ((state & ToolBarFlags.d) == 0)
				flags |= CommandPaintFlags.Horz;

			return flags;
		}

		/// <summary>
		/// Adjusts bar view rectangle
		/// </summary>
		/// <param name="rect">Button vew, calculated.</param>
		private void AdjustBarView(ref Rectangle rect)
		{
			int	gap;

			Size size	= commands.Painter.SizeFull;
			Size sizeGap	= commands.Painter.SizeGap;

			if ((state & ToolBarFlags.d) != 0)
			{
				// Centers the button strip across the bar. For example, a width of 30 with a
				// button width of 22 gives an offset of 4. The strip is then cut to the painter's
				// SizeFull.
				gap	= (rect.Width - size.Width) / 2;

				rect.X	+= gap;

				rect.Y	+= sizeGap.Height;
			}
			else
			{
				gap = (rect.Height	- size.Height) / 2;

				rect.X	+= sizeGap.Width;

				rect.Y	+= gap;
			}

			rect.Size = size;
		}

		/// <summary>
		/// Repaints the item at the position.
		/// </summary>
		private void SetItemInternal(int position)
		{
			// Grown by one pixel so the hilite border drawn around the item is repainted as well.
			Rectangle update	= items[position].bounds;
			update.Inflate(1, 1);
			Repaint(update);
		}

		/// <summary>
		/// Repaints the items whose emphasis or hilite state changed.
		/// </summary>
		private void SetItem(int oldEmphasize, HiliteFlags oldHilite)
		{
			// Only the old and the new emphasized items are repainted, and only when something
			// changed.
			if (emphasize == oldEmphasize && hiliteState == oldHilite)
				return;

			if (oldEmphasize != -1)
				SetItemInternal(oldEmphasize);

			if (emphasize != -1)
				SetItemInternal(emphasize);
		}

		#region IDockableBarMouse
		bool IDockableBarMouse.OnMouseMove(MouseEventArgs e)
		{
			bool	inside;
			int		oldEmphasize;
			HiliteFlags		oldHilite;
			int		mouseX	= e.X;
			int		mouseY	= e.Y;

			Rectangle	clRect	= DisplayRectangle;

			if (buttonDown == -1 && !clRect.Contains(mouseX, mouseY))
				return false;

			if (items == null)
				return false;

			// Tests only the axis across the bar against the laid-out strip, so a drag that goes
			// past the end of the bar still counts as inside while a button is held.
			if ((state & ToolBarFlags.d) != 0)
				inside	= mouseX >= rectDispl.Left && mouseX < rectDispl.Right;
			else
				inside	= mouseY >= rectDispl.Top && mouseY < rectDispl.Bottom;

			oldEmphasize		= emphasize;
			oldHilite			= hiliteState;
			hiliteState			= HiliteFlags.On;

			// Outside the strip the held button stays emphasized but loses Pushed, so it draws
			// raised until the pointer comes back over it.
			if (!inside)
			{
				emphasize		= buttonDown;
			}
			else if (buttonDown	!= -1)
			{
				ToolBarItem item = items[buttonDown];

				if (item.bounds.Contains(mouseX, mouseY))
					hiliteState		|= HiliteFlags.Pushed;

				emphasize		= buttonDown;
			}
			else
			{
				emphasize		= ButtonHitTest(mouseX, mouseY);
			}

			// Set before the disabled check, so a disabled command still gets its tooltip text
			// while it is drawn without emphasis.
			current		= emphasize;

			if (emphasize != -1 && emphasize != buttonDown)
			{
				ICommand	command	= items[emphasize].Command;

				if (command != null && !command.Enabled)
					emphasize	= -1;
			}

			SetItem(oldEmphasize, oldHilite);

			return true;
		}

		bool IDockableBarMouse.OnMouseDown(MouseEventArgs e)
		{
			if (e.Button	!= MouseButtons.Left)
				return false;

			Rectangle	clRect	= DisplayRectangle;

			if (clRect.Contains(e.X, e.Y))
			{
				if (emphasize != -1)
				{
					// The button is pressed only if a move already emphasized it; a disabled
					// command has emphasize set to -1 and cannot be pressed.
					buttonDown			= emphasize;
					hiliteState		    = HiliteFlags.On|HiliteFlags.Pushed;
					SetItemInternal(emphasize);
				
					return true;
				}
			}

			return false;
		}

		bool IDockableBarMouse.OnMouseUp(MouseEventArgs e)
		{
			// Flag f is set while PushCommand runs, so a mouse-up that arrives during a modal menu
			// or command is ignored instead of running the command a second time.
			if ((state & ToolBarFlags.f) != 0)
				return false;

			if (buttonDown == -1)
				return false;

			if ((hiliteState & HiliteFlags.Pushed) != 0 && emphasize != -1)
			{
				CommandMenuFlags	tpmFlags =  0;
				ToolBarItem tbiPtr = items[emphasize];

				// Set before PushCommand and cleared after it; OnMouseLeave also checks it and
				// keeps the emphasis while the command is running.
				state |= ToolBarFlags.f;

				if ((state & ToolBarFlags.b) != 0)
					tpmFlags	|=	CommandMenuFlags.TopMenu;

				// The menu or drop-down opens at the item's bottom-left corner; the bounds are in
				// bar coordinates, as laid out by DumpItems.
				commands.PushCommand(Control, tbiPtr.CommandIndex, 
					tbiPtr.Command, new Point(tbiPtr.bounds.Left, tbiPtr.bounds.Bottom), 
					null, tpmFlags);

				SetItemInternal(emphasize);

				state &= ~ToolBarFlags.f;
			}
			else if (emphasize != -1)
			{
				SetItemInternal(emphasize);
			}

			// Always clears both, so the next move starts a new hit test from scratch.
			buttonDown	= emphasize = -1;
			return true;
		}

		void IDockableBarMouse.OnMouseLeave()
		{
			if ((state & ToolBarFlags.f) == 0)
			{
				if (emphasize != -1)
				{
					SetItemInternal(emphasize);
					emphasize = -1;
				}
			}
		}

		void IDockableBarMouse.OnMouseEnter()
		{
		}

		void IDockableBarMouse.OnMouseHover()
		{
		}

		void IDockableBarMouse.OnCancel()
		{
		}
		#endregion

		/// <summary>
		/// Finds the item that holds the command, directly or as a sub command.
		/// </summary>
		/// <param name="position">The command index.</param>
		/// <param name="id">The id of the sub command.</param>
		/// <param name="cid">The index of the found sub command.</param>
		/// <returns>The position of the item, -1 if not found.</returns>
		private int FindItemPosition(int position, int id, out int cid)
		{
			cid = -1;

			if (items == null)
				return -1;

			int length	= items.Length;

			// Sub commands are searched only when attached; until then GetCommandFromIndex is not
			// used for lookups.
			bool	attached	= (state & ToolBarFlags.a) != 0;

			for (int i=0; i<length; i++)
			{
				int index = items[i].CommandIndex;

				// An index of -1 marks a placeholder item, like the ones InitItems creates.
				if (index == -1)
					continue;

				if (index == position)
					return i;

				if (!attached)
					continue;

				ICommand	itemCmd	= commands.GetCommandFromIndex(index);

				if ((itemCmd.Style & CommandStyles.Selector) == 0)
					continue;

				ISubCommandList	cmdList	= itemCmd.SubCommands;

				int cIndex	= cmdList.IndexOf(id);

				if (cIndex != -1)
				{
					cid	= cIndex;
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Returns the position of the item under the point, starting from the emphasized one.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <returns>The position of the item, -1 if none.</returns>
		private int ButtonHitTest(int x, int y)
		{
			int length	= items.Length;

			bool vertical	= (state & ToolBarFlags.d) != 0;

			int coord;

			if (vertical)
				coord	= y;
			else
				coord	= x;

			int position;

			ToolBarItem item;

			// With nothing emphasized this does a linear scan; otherwise it walks out from the
			// emphasized item toward the pointer. The walk relies on DumpItems laying items out in
			// increasing order along the bar.
			if (emphasize == -1)
			{
				for (position = 0; position < length; position++)
				{
					if (items[position].bounds.Contains(x, y))
						return position;
				}

				return -1;
			}

			position	= emphasize;
			item		= items[position];

			if (item.bounds.Contains(x, y))
				return position;

			bool before;

			if (vertical)
				before	= coord < item.bounds.Top;
			else
				before	= coord < item.bounds.Left;

			while (true)
			{
				if (before)
				{
					position--;

					if (position < 0)
						return -1;
				}
				else
				{
					position++;

					if (position >= length)
						return -1;
				}

				item	= items[position];

				if (item.bounds.Contains(x, y))
					return position;

				if (before)
				{
					// Once the pointer lies past the far edge of the item just passed, it is in a
					// gap between items, so the search stops.
					if (vertical ? coord >= item.bounds.Bottom : coord >= item.bounds.Right)
						return -1;
				}
				else
				{
					if (vertical ? coord < item.bounds.Top : coord < item.bounds.Left)
						return -1;
				}
			}
		}

		#region ICommandCollection interface implementation

		private void CommandChanged(object sender, CommandsEventArgs args)
		{
			if (IgnoreLayout != 0)
				return;

			if (args.nID == -1)
			{
				Repaint();
				return;
			}

			bool attached = (state & ToolBarFlags.a) != 0;

			// A change made by this bar itself is skipped unless the bar is attached, because the
			// bar already repainted the item when it pushed the command.
			if (args.control != this || attached)
			{
				int foundCmdIndex;

				int position = FindItemPosition(args.nPos, args.nID, out foundCmdIndex);

				if (position != -1)
				{
					if (attached)
					{
						ICommand command = items[position].Command;

						if ((command.Style & CommandStyles.Selector) != 0 && foundCmdIndex >= 0)
						{
							ApplyCommandSelection(command, foundCmdIndex);
						}
						else if (args.control == this)
						{
							// A plain, non-selector command changed by this bar needs no repaint
							// here.
							return;
						}
					}

					SetItemInternal(position);
				}
			}

			// A second command in the same change, for example one being unselected, is repainted
			// on its own.
			if (args.nID2 != -1)
			{
				int foundCmdIndex2;

				int position2 = FindItemPosition(args.nPos2, args.nID2, out foundCmdIndex2);

				if (position2 != -1)
					SetItemInternal(position2);
			}
		}
		#endregion
	}
}
