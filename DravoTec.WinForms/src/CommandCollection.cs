/*
 * Keeps a growable array of Command objects indexed by position. The first max_count slots map
 * directly to IDs starting at low and are built lazily from a resource table. Later slots hold
 * merged or added commands and are found by searching their IDs. Init reads the table and icon
 * strip from a ResourceSet, Merge appends another set's commands and icons, and pushes run through
 * PushCommandInternal, which toggles or moves check state and then raises CommandChange and
 * CommandEvent. ValidateCommandId and image edits set flags that decide what Serialize writes, and
 * Init must run before any lookup because it sets low, max_count and the buffer.
 */
namespace DravoTec.WinForms 
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Drawing;
	using System.Collections;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using DravoTec.WinForms.Internal;
	using System.ComponentModel;

	/// <summary>
	/// Encapsulates the commands available in the application. Its primarily a collection of Command objects, but additionically the collection is used to store command images placed in the control.
	/// </summary>
	public sealed class CommandCollection : MarshalByRefObject, ICollection, ICommandCollection, IDisposable, IPersistable
	{
		/// <summary>
		/// Shared resource state holding the current ResourceSet plus a stream and reader over its
		/// "Commands" bytes; commands built by reference to it read their data in sequence from
		/// that reader.
		/// </summary>
		ResourceState ims;
		/// <summary>
		/// Number of used slots in cmd, which can be fewer than cmd.Length and can include null
		/// holes left by Remove.
		/// </summary>
		int count;
		/// <summary>
		/// Command count read as the first Int32 of the resource table; a position below it maps to
		/// ID low + position.
		/// </summary>
		int max_count;
		Command[] cmd;
		/// <summary>
		/// Together with high, bounds the directly mapped ID range; IsIdInRange checks both ends
		/// inclusively.
		/// </summary>
		int low;
		int high;
		/// <summary>
		/// Start and current end of IDs handed out by ReserveCommands; both begin at the
		/// max_commandId passed to Init.
		/// </summary>
		int min_cmdid;
		int max_cmdid;
		/// <summary>
		/// Horizontal icon strip where icon n starts at x = width * n, e.g. width 16 puts icon 3 at
		/// x 48.
		/// </summary>
		Image image;
		int width;
		int height;
		ICommandPaint cmdp;
		CommandFlags flags;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ICommandUI CmdUI {
			get { return _CmdUI; }
			// Setting also caches IsClient in the static clientUI, which gates lazy image loading
			// and CommandChange for every instance, and hands the UI to PaintXP.
			set {
				_CmdUI = value;
				clientUI = _CmdUI.IsClient;
				PaintXP.CommandUi = value;
			}
		}

		[Flags]
		internal enum CommandFlags {
			None = 0,
			Selected = 1,
			ImageChanged = 2,
			OutOfRange = 4,
			IgnoreDirty = 16,
			Interactive = 32,
			InteractiveAlias = 32
		}

		static ICommandUI _CmdUI;
		static bool clientUI;

		// constructor
		/// <summary>
		/// Constructs a new command collection
		/// </summary>
		public CommandCollection() 
		{
			// Invariant culture keeps position-based resource keys such as "3" the same under any
			// user culture.
			cmdp = new PaintXP();
			culture = CultureInfo.InvariantCulture;
			flags = CommandFlags.Interactive;
		}

		/// <summary>
		/// Releases all resources used.
		/// </summary>
		public void Dispose()
		{
			// Releases the painter, the strip and the table reader; the reader check covers a
			// collection whose Init never ran.
			if (cmdp != null) {
				cmdp.Dispose();
				cmdp = null;
			}
			if (image != null) {
				image.Dispose();
				image = null;
			}
			if (ims.reader != null) {
				ims.reader.Close();
				ims.stream.Close();
			}
		}

		#region Serialize

		/// <summary>
		/// Processes persistence request from the host.
		/// </summary>
		/// <param name="isWriting">Indicates if it should be writing data.</param>
		/// <param name="persistBase">Holds the persistance object of the host.</param>
		void IPersistable.Serialize(bool isWriting, IPersistBase persistBase) {
			int i, count;

			// Persistence that comes from the designer is skipped entirely.
			if ((persistBase.Flags & PersFlags.Designer) != 0)
				return;
			// Flags are exchanged first so that a reader knows whether command data and a picture
			// follow.
			flags = (CommandFlags)persistBase.Serialize("Flags", flags, CommandFlags.Interactive);

			// Command data exists only after ValidateCommandId has marked some command as changed.
			if ((flags & (CommandFlags.Selected | CommandFlags.OutOfRange)) != 0) {
				// Writes CommandCount and then each Dirty command, starting at 0 when an in-range
				// command changed and otherwise at max_count so only appended slots are scanned,
				// and ends with a terminator Command at position -1.
				if (isWriting) {
					count = this.count;
					if ((flags & CommandFlags.Selected) != 0)
						i = 0;
					else
						i = max_count;
					persistBase.Serialize("CommandCount", ref this.count, 0);
					for (; i < count; ++i) {
						ICommand cmd = this.cmd[i];
						if (cmd != null && (cmd.State & CommandStates.Dirty) != 0)
							persistBase.Serialize("Command", cmd, null, 0);
					}
					ICommand terminator = new Command(this, -1, 0);
					persistBase.Serialize("Command", terminator, null, 0);
				}
				else {
					// Reads the stored count, grows the buffer when it exceeds the current count
					// (e.g. 40 stored against 30 grows to 40), then reads commands into their own
					// Position slots until one comes back with Position -1.
					count = 0;
					persistBase.Serialize("CommandCount", ref count, 0);
					if (count > this.count)
						GrowBuffer(count);
					this.count = count;
					while (true) {
						Command cmd = new Command(this);
						persistBase.Serialize("Command", cmd, "Command", 0);
						if (cmd.Position == -1)
							break;
						this.cmd[cmd.Position] = cmd;
					}
				}
			}

			// The strip is saved only after ReplaceImage or AppendImage marked it changed.
			if ((flags & CommandFlags.ImageChanged) != 0)
				persistBase.Serialize("Picture", ref image);
		}

		#endregion

		Image ReadImage(string s) {
			return (Image)ims.rs.GetObject(s);
		}

		/// <summary>
		/// Keeps an image that is already set, such as one restored by Serialize, and otherwise
		/// reads "Image"; the strip height becomes the icon height given to the painter along with
		/// width.
		/// </summary>
		void Load() {
			if (image == null) {
				image = ReadImage("Image");
			}
			this.height = image.Size.Height;
			cmdp.SetImage(image, width, this.height);
		}

		/// <summary>
		/// Allocates exactly nsize slots and copies the first count entries; count is left
		/// unchanged, so nsize must not be less than count.
		/// </summary>
		void GrowBuffer(int nsize) {
			Command[] tcmd = new Command[nsize];
			if (cmd != null) {
				Array.Copy(cmd, 0, tcmd, 0, count);
			}
			cmd = tcmd;
		}

		/// <summary>
		/// indicates whether irder (commandId) is generated on the fly. 
		/// </summary>
		/// <param name="commandId"></param>
		/// <returns></returns>
		internal bool IsIdInRange(int commandId) {
			// Both bounds are inclusive, e.g. low 100 and high 150 accept 100 and 150 but reject
			// 151.
			return commandId >= low && !(commandId > high);
		}

		/// <summary>
		/// Records whether the command is in the generated range or outside of it.
		/// </summary>
		/// <param name="commandId">Command ID</param>
		/// <returns>False if changes are ignored, true otherwise.</returns>
		internal bool ValidateCommandId(int commandId) {
			// When IgnoreDirty is set, the flags are left untouched, so Serialize will not write
			// command data for this change.
			if ((flags & CommandFlags.IgnoreDirty) != 0) {
				return false;
			}
			if (IsIdInRange(commandId))
				flags |= CommandFlags.Selected;
			else
				flags |= CommandFlags.OutOfRange;
			return true;
		}

		CultureInfo culture;

		internal CultureInfo Culture {
			get {
				return culture;
			}
		}

		#region ICommandCollection Members

		ICommandPaint ICommandCollection.Painter {
			get {
				return this.cmdp;
			}
			set {
				this.cmdp = value;
			}
		}

		bool ICommandCollection.DelayedInit(bool forceLoad) {
			// Loads the strip once only, and only when forced or when the UI is a client; true
			// tells the caller a load happened.
			if (image == null && (forceLoad || clientUI)) {
				Load();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The table may arrive either as a base64 string or as raw bytes; either way a read-only
		/// stream and reader are opened over it.
		/// </summary>
		void ICommandCollection.Init(ResourceSet rs, int imageWidth, int root_cmd_low, int root_cmd_high, int max_commandId, ILinkHost linkHost) {
			ResourceSet oldRS = ims.rs;
			this.ims.rs = rs;
			object obcmd = ims.rs.GetObject("Commands");
			string s = obcmd as string;
			
			byte[] cmdb;
			if (s != null) 
				cmdb = Convert.FromBase64String(s);
			else
				cmdb = (byte[])obcmd;
			ims.stream = new MemoryStream(cmdb, false);
			ims.reader = new BinaryReader(ims.stream);
			// On re-initialisation with root_cmd_low -1, only the Text of existing commands is
			// refreshed, from strings keyed by position (key "3" for position 3), and nothing else
			// is read.
			if (oldRS != null && root_cmd_low == -1) {
				for (int commandPosition = 0; commandPosition < max_count; ++commandPosition) {
					ICommand c = cmd[commandPosition];
					if (c != null)
						c.Text = rs.GetString(commandPosition.ToString(Culture));
				}
				return;
			}
			max_count = ims.reader.ReadInt32();
			if (this.count == 0)
				this.count = max_count;
			this.low = root_cmd_low;
			// A high of -1 means the mapped range ends at max_count.
			this.high = root_cmd_high == -1 ? max_count : root_cmd_high;
			// Equal min and max mean no IDs are reserved yet.
			this.max_cmdid = this.min_cmdid = max_commandId;
			// The buffer is sized to count, which is already larger than max_count when commands
			// were read by Serialize first.
			if (cmd == null)
				cmd = new Command[count];
			this.width = imageWidth;
			this.Load();
			this.linkHost = linkHost;
		}

		int ICommandCollection.Merge(ResourceSet rs, int merge_count) {
			// The current resource state is saved here so the other set can be read through ims
			// and restored afterwards.
			ResourceSet oldRS = ims.rs;
			MemoryStream oldstream = ims.stream;
			BinaryReader oldreader = ims.reader;
			int imageHandle;

			((ICommandCollection)this).DelayedInit(true);
			ims.rs = rs;
			object obcmd = ims.rs.GetObject("Commands");
			if (obcmd is string) {
				byte[] cmdb =Convert.FromBase64String((string)obcmd);
				this.ims.stream = new MemoryStream(cmdb, false);
			} else
				this.ims.stream = new MemoryStream((byte[])obcmd, false);
			this.ims.reader = new BinaryReader(this.ims.stream);
			Image img = ReadImage("Image");
			// Merged commands reference icons from this base index, e.g. an own strip of 160 px
			// with width 16 gives 10.
			imageHandle = this.AppendImage(img);
			img.Dispose();
			int reserved_low = ((ICommandCollection)this).ReserveCommands(merge_count);
			int insertPosition = this.count;
			GrowBuffer(this.count + merge_count);
			// Commands read the other table in order, so they are built one by one before its
			// stream is closed.
			for (int i = 0; i < merge_count; ++i) {
				Command c = new Command(this, ref ims, this.count, i, reserved_low, imageHandle);
				this.cmd[this.count++] = c;
			}
			ims.stream.Close();
			ims.reader.Close();
			this.ims.rs = oldRS;
			this.ims.stream = oldstream;
			this.ims.reader = oldreader;

			// Selector commands are processed in a second pass, once every merged command is in
			// the buffer.
			for (int i = 0; i < merge_count; ++i) {
				Command c = this.cmd[insertPosition + i];
				if ((c.Style & CommandStyles.Selector) != 0) {
					c.SubCommands.SelectCheckedChild(insertPosition + i);
				}
			}
			return reserved_low;
		}

		void ICommandCollection.Remove(int position) {
			// The argument is treated as an ID. A cleared slot below max_count is rebuilt from the
			// table by GetOrCreateCommand, while count shrinks only when the last slot is cleared.
			int index = GetCommandIndexFromID(position);
			if (index == -1)
				return;
			cmd[index] = null;
			if (index == this.count - 1)
				this.count--;
		}

		ILinkHost linkHost;

		ILinkHost ICommandCollection.LinkHost {
			get {
				return linkHost;
			}
		}

		int ICommandCollection.GetCommandIndexFromID(int commandId) {
			return GetCommandIndexFromID(commandId);
		}

		int GetCommandIndexFromID(int commandId) {
			// IDs in the mapped range resolve arithmetically, e.g. low 100 and max_count 50 send
			// ID 120 to position 20.
			if (commandId >= low) {
				int rc = commandId - low;
				if (rc < max_count)
					return rc;
			}
			// Any other ID is found by a linear search of the appended slots, skipping null holes;
			// -1 means no match.
			for (int i = max_count; i < count; ++i) {
				Command c = cmd[i];
				if (c == null)
					continue;
				if (c.ID == commandId)
					return i;
			}
			return -1;
		}

		#region GetCommand

		Command ICommandCollection.GetCommandFromIndex(int position) {
			return GetOrCreateCommand(position);
		}

		internal Command GetOrCreateCommand(int position) {
			Command ret = this.cmd[position];
			// Table commands are created on first access, reading their data from the shared
			// resource stream.
			if (ret == null)
				this.cmd[position] = ret = new Command(this, ref ims, position, position, low,0);
			return ret;
		}

		#endregion

		#region ProcessPush

		/// <summary>
		/// Returns the ID that the command event reports and sets srcIndex to the offset within a
		/// group.
		/// </summary>
		int ICommandCollection.ProcessPush(object ev_source, int push_path, ICommand cmd, out int srcIndex) {
			return this.PushCommandInternal(ev_source, 
				push_path,
				cmd,
				out srcIndex);
		}

		internal int PushCommandInternal(
			object ev_source, 
			int push_path,
			ICommand cmd, 
			out int srcIndex
			) {
			int cmdId = cmd.ID;
			bool changed = false;
			int prevIndex = -1;
			int prevId = -1;
			int result;
			ICommand parent = null;
			srcIndex = 0;

			// For a virtual list the selected index is set to -push_path, and that same value is
			// returned.
			if ((cmd.Style & CommandStyles.VirtualList) != 0) {
				cmd.SubCommands.SelectedIndex = -push_path;
				changed = true;
				result = -push_path;
			} else {
				result = cmdId;
				if ((cmd.Style & (CommandStyles.TwoState | CommandStyles.Group)) != 0) {
					bool isGroup = (cmd.Style & CommandStyles.Group) != 0;
					if (cmd.ParentIndex != 0)
						parent = GetOrCreateCommand(cmd.ParentIndex);

					// A Searched command clears the first checked sibling in its parent's
					// sub-command list, checks itself, and reports the parent's ID with its own ID
					// as srcIndex.
					if ((cmd.State & CommandStates.Searched) != 0) {
						foreach (int commandId in parent.SubCommands) {
							int index = GetCommandIndexFromID(commandId);
							ICommand c = this.cmd[index];
							if ((c.State & CommandStates.Checked) != 0) {
								prevIndex = index;
								prevId = commandId;
								c.State &= ~CommandStates.Checked;
								break;
							}
						}
						cmd.State |= CommandStates.Checked;
						srcIndex = cmdId;
						result = parent.ID;
					} else if ((cmd.State & CommandStates.Checked) != 0 && !isGroup) {
						cmd.State &= ~CommandStates.Checked;
					} else {
						if (isGroup) {
							int k;
							// push_path is used as a buffer position. The walk goes back to the
							// GroupHead, unchecking any checked member, and srcIndex becomes the
							// distance, e.g. a head at 10 and a push at 13 give 3.
							for (k = push_path; k >= 0; --k) {
								ICommand c = GetOrCreateCommand(k);
								if ((c.State & CommandStates.Checked) != 0) {
									c.State &= ~CommandStates.Checked;
									prevIndex = k;
									prevId = c.ID;
								}
								if ((c.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead) {
									srcIndex = push_path - k;
									break;
								}
							}
							// When nothing checked was found before, the walk goes forward until
							// the next head or a non-group command and clears the first checked
							// one.
							if (prevIndex == -1) {
								for (k = push_path + 1; k < count; ++k) {
									ICommand c = GetOrCreateCommand(k);
									if ((c.Style & CommandStyles.GroupHead) == CommandStyles.GroupHead)
										break;
									if ((c.Style & CommandStyles.Group) == 0)
										break;
									if ((c.State & CommandStates.Checked) != 0) {
										c.State &= ~CommandStates.Checked;
										prevIndex = k;
										prevId = c.ID;
										break;
									}
								}
							}
						}
						cmd.State |= CommandStates.Checked;
						// The result is the ID of the group head (position minus srcIndex), or the
						// command's own ID when srcIndex is 0.
						result = this.cmd[cmd.Position - srcIndex].ID;
					}
					changed = true;

					// A Selector parent tracks the pushed child as its selected item and, with
					// ChildImage, shows that child's icon.
					if (parent != null && (parent.Style & CommandStyles.Selector) != 0) {
						parent.SubCommands.SelectedIndex = parent.SubCommands.IndexOf(cmdId);
						if ((parent.Style & CommandStyles.ChildImage) != 0)
							parent.ImageIndex = cmd.ImageIndex;
					}
				}
			}

			// CommandChange is raised only for a state change and only under a client UI.
			if (changed && clientUI && this.CommandChange != null)
				this.on_command_change(ev_source, cmd.Position, cmdId, prevIndex, prevId);
			return result;
		}

		bool ICommandCollection.PushCommand(object ev_source, int push_path, ICommand cmd, bool selectComponentOnly, IUIObject uiObject) {
			int srindx;
			int pushPathOut;
			if (cmd == null)
				return false;
			pushPathOut = this.PushCommandInternal(ev_source, push_path, cmd, out srindx);
			ISubCommandList v = cmd.SubCommands;
			// A command without sub-commands raises CommandEvent with the push result and returns
			// false.
			if (v == null || v.Count == 0) {
				this.on_command_event(pushPathOut, srindx, uiObject);
				return false;
			}
			// Returning true tells the caller to open the sub-command menu instead of raising an
			// event.
			if (!selectComponentOnly)
				return true;
			this.on_command_event(cmd.ID, pushPathOut, uiObject);
			return false;
		}

		void ICommandCollection.PushCommand(object ev_source, int push_path, ICommand cmd, Point location, CommandEventHandler handler, CommandMenuFlags menuFlags) {
			ICommandCollection commands = this;
			// The menu opens only when the push reports sub-commands.
			if (!commands.PushCommand(ev_source, push_path, cmd, false, null))
				return;
			commands.ShowCommandMenu(cmd, push_path, ev_source, location, handler, menuFlags, null);
		}

		void ICommandCollection.ShowCommandMenu(ICommand cmd, int position, object ev_source, Point location, CommandEventHandler handler, CommandMenuFlags menuFlags, IUIObject uiObject) {
			if (cmd == null)
				cmd = GetOrCreateCommand(position);
			// Passing CommandEvent lets choices made in the menu reach the same handlers.
			_CmdUI.ShowMenu(ev_source, location, this, cmd, handler, menuFlags, this.CommandEvent, uiObject);
		}

		int ICommandCollection.ReserveCommands(int reserveCount) {
			// Hands out a block and advances the end, e.g. with max 1000, reserving 5 returns 1000
			// and leaves max at 1005.
			int first = max_cmdid;
			max_cmdid += reserveCount;
			return first;
		}

		void ICommandCollection.ResetReserved() {
			max_cmdid = min_cmdid;
		}

		bool ICommandCollection.IgnoreDirty {
			get {
				return (this.flags & CommandFlags.IgnoreDirty) != 0;
			}
			set {
				if (value) {
					flags |= CommandFlags.IgnoreDirty;
				} else {
					flags = flags & ~CommandFlags.IgnoreDirty;
				}
			}
		}
		#endregion
		#endregion

		#region push functions / command event

		void ICommandCollection.OnCommandEvent(CommandsEventArgs ev) {
			this.RaiseCommandEvent(ev);
		}

		internal void RaiseCommandEvent(CommandsEventArgs ev) {
			if (this.CommandEvent != null)
				this.CommandEvent(this, ev);
		}

		private void on_command_event(int commandPosition, int srcIndex, IUIObject uiObject) {
			if (this.CommandEvent == null)
				return;
			CommandsEventArgs evargs = new CommandsEventArgs(commandPosition, srcIndex);
			evargs.uiObject = uiObject;
			this.CommandEvent(this, evargs);
		}

		void ICommandCollection.OnCommandChange(
			object ev_source, 
			int position,
			int commandId, 
			int prevIndex, 
			int prevId
			) {
			on_command_change(ev_source, position, commandId, prevIndex, prevId);
		}

		private void on_command_change(object ev_source, int position, int commandId, int prevIndex, int prevId) {
			// Copying the delegate to a local keeps the null check and the call on the same
			// handler list.
			CommandEventHandler change = this.CommandChange;
			if (change != null)
				change(
					this, 
					new CommandsEventArgs(ev_source, position, commandId, prevIndex, prevId));
		}

		void ICommandCollection.OnDrawItem(
			Graphics gr,
			Font fnt,
			int appImage, 
			int comandImage, 
			int left,
			int top,
			int width,
			int height,
			DrawItemCmdState state,
			int commandId) {
			if (this.DrawItem != null)
				this.DrawItem(this, new DrawItemCmdEventArgs(gr, fnt,new Rectangle(left,top,width,height), appImage, state, comandImage, commandId));
		}

		void ICommandCollection.OnMeasureItem(MeasureItemCmdEventArgs ev) {
			// Defaults to 18 logical units scaled to the screen, which handlers may then override.
			ev.ItemWidth = ev.ItemHeight = ScaleInfoBase.LogicalToScreen(18);
			if (this.MeasureItem != null)
				this.MeasureItem(this, ev);
		}

		void ICommandCollection.OnRederItem(RenderItemCmdEventArgs ev) {
			if (RenderItem != null)
				RenderItem(this, ev);
		}

		#endregion

		#region misc

		Image ICommandCollection.LoadImage(string name) {
			return ReadImage(name);
		}

		bool ICommandCollection.IsReserved(int commandId) {
			if (commandId < min_cmdid)
				return false;
			// The upper bound is exclusive, so with min 1000 and max 1005 the ID 1005 is not
			// reserved.
			return commandId < max_cmdid;
		}

		bool ICommandCollection.Interactive {
			get {
				return (this.flags & CommandFlags.Interactive) != 0;
			}
			set {
				if (value) {
					flags |= CommandFlags.Interactive;
				} else {
					flags = flags & ~CommandFlags.Interactive;
				}
			}
		}

		int ICommandCollection.GetGroupHead(ICommand cmd, out int relativePosition) {
			// Walks back from the command's position to the nearest GroupHead and returns its ID
			// and distance; it returns -1 when no head is found, including for an unknown ID.
			relativePosition = 0;
			int index = this.GetCommandIndexFromID(cmd.ID);
			int i = index;

			while (true) {
				if (i < 0)
					return -1;

				if ((GetOrCreateCommand(i).Style & CommandStyles.GroupHead) == CommandStyles.GroupHead) {
					relativePosition = index - i;
					return this.cmd[i].ID;
				}
				--i;
			}
		}

		#endregion


		#region EVTS

		event CommandEventHandler CommandEvent;
		event CommandEventHandler CommandChange;
		event DrawItemCmdEventHandler DrawItem;
		event MeasureItemCmdEventHandler MeasureItem;
		event RenderItemCmdEventHandler RenderItem;

		/// <summary>
		/// The explicit interface events forward to the private events that the raise methods use.
		/// </summary>
		event CommandEventHandler ICommandCollection.CommandEvent {
			add {
				this.CommandEvent += value;
			}
			remove {
				this.CommandEvent -= value;
			}

		}

		event CommandEventHandler ICommandCollection.CommandChange {
			add {
				this.CommandChange += value;
			}
			remove {
				this.CommandChange -= value;
			}
		}

		event DrawItemCmdEventHandler ICommandCollection.DrawItem {
			add {
				this.DrawItem += value;
			}
			remove {
				this.DrawItem -= value;
			}
		}

		event MeasureItemCmdEventHandler ICommandCollection.MeasureItem {
			add {
				this.MeasureItem += value;
			}
			remove {
				this.MeasureItem -= value;
			}
		}

		event RenderItemCmdEventHandler ICommandCollection.RenderItem {
			add {
				this.RenderItem += value;
			}
			remove {
				this.RenderItem -= value;
			}
		}
		#endregion

		#region Font
		/// <summary>
		/// Enables the user to change the font the commands are drawn with.
		/// </summary>
		public Font Font {
			get {
				// The font lives on the painter, so replacing the painter also changes this value.
				return cmdp.Font;
			}
			set {				
				cmdp.Font = value;
			}
		}
		#endregion

		/// <summary>
		/// Retrieves the command with the id commandId
		/// </summary>
		public Command this[CommandId commandId] {
			get {
				return this[(int)commandId];
			}
		}

		/// <summary>
		/// Retrieves the command with the id commandId
		/// </summary>
		public Command this[int commandId] {
			get { 
				int position;
				// Mapped IDs create their table command on demand; other IDs return the stored
				// command, or null when none matches.
				if (commandId >= low) {
					position = commandId - low;
					if (position < max_count)
						return GetOrCreateCommand(position);
				}
				position = GetCommandIndexFromID(commandId);
				if (position != -1)
					return cmd[position];
				return null;
			}
		}

		#region Image handling

		/// <summary>
		/// Before using this method you must assign the images to be manipulated to the Image property with the appropriate image width then call Add.
		/// </summary>
		/// <param name="index">The index of the image to be replaced.</param>
		/// <param name="image">New image. Its assumed that the image width is the same as the image in the collection.</param>
		public void ReplaceImage(int index, Image image) {
			((ICommandCollection)this).DelayedInit(true);
			// Replacement is recorded for Serialize unless IgnoreDirty is set.
			if ((flags & CommandFlags.IgnoreDirty) == 0)
				flags |= CommandFlags.ImageChanged;
			Graphics gr = Graphics.FromImage(this.image);
			// The new icon is drawn over slot index at x = width * index without clearing it
			// first, so transparent pixels keep the old icon.
			gr.DrawImageUnscaled(image, width * index, 0, image.Width, this.image.Height);
			gr.Dispose();
		}

		/// <summary>
		/// Prior to adding any new images the user should assign them to the image property and set the image width.
		/// </summary>
		/// <param name="image">The assigned images are appended to the existing image set (even with insufficiant width - may result in strange image).</param>
		/// <returns>The index of the image.</returns>
		public int AppendImage(Image image) {
			((ICommandCollection)this).DelayedInit(true);
			if ((flags & CommandFlags.IgnoreDirty) == 0)
				flags |= CommandFlags.ImageChanged;
			// The new bitmap keeps the old strip height and adds the full width of the appended
			// image.
			int owidth = this.image.Width;
			int height = this.image.Height, nwidth = image.Width;
			Bitmap nimage = new Bitmap(owidth + nwidth, height);
			Graphics gr = Graphics.FromImage(nimage);
			gr.DrawImageUnscaled(this.image, 0, 0, owidth, height);
			gr.DrawImageUnscaled(image, owidth, 0, nwidth, height);
			gr.Dispose();
			// The old strip is disposed only after it has been copied, and the painter then
			// receives the new one.
			this.image.Dispose();
			this.image = nimage;
			cmdp.SetImage(this.image, width, this.height);
			// Returns the index of the first appended icon, e.g. 160 / 16 = 10.
			return owidth / width;
		}

		/// <summary>
		/// Retrieves the entire image associated the command.
		/// </summary>
		/// <remarks>Use the Command.ImageIndex to retreive the image corrosponding to the command (if the command has one).</remarks>
		public Image Image {
			get {
				return image;
			}
		}
		#endregion

		#region API

		/// <summary>
		/// Adds a range of commands to the collection
		/// </summary>
		/// <param name="items">Array of commands to add.</param>
		public void AddRange(Command[] items) {
			// Growing once to the exact size means Add never needs to regrow inside the loop.
			GrowBuffer(count + items.Length);
			foreach (Command item in items) {
				this.Add(item);
			}
		}

		/// <summary>
		/// Adds a command to the collection.
		/// </summary>
		/// <param name="command">The command to be added.</param>
		public void Add(Command command) {
			// When the buffer is full it grows by 10 slots; Register then gives the command its
			// position.
			if (cmd == null || count == cmd.Length) {
				GrowBuffer(count + 10);
			}
			cmd[count] = command;
			command.Register(this, count);
			count++;
		}

		/// <summary>
		/// Copies the contents of the collection to the destination array starting at the index position specified.
		/// </summary>
		/// <param name="items">[in] Destination array.</param>
		/// <param name="index">[in] Index to start insertion.</param>
		public void CopyTo(Command[] items, int index) {
			Array.Copy(this.cmd, 0, items, index, count);
		}

		/// <summary>
		/// Gets the number of commands in the array.
		/// </summary>
		public int Count { 
			get {
				// Counts used slots, including any null holes.
				return count;
			}
		}

		/// <summary>
		/// Used by forms internal.
		/// </summary>
		/// <returns>A command enumerator.</returns>
		IEnumerator IEnumerable.GetEnumerator() {
			return new CommandEnumerator(this);
		}

		/// <summary>
		/// Copies the CommandCollection to a Specified One-Dimensional Array
		/// </summary>
		/// <param name="ary">The array to be copied to.</param>
		/// <param name="index">The index in the aBrray that will be used as start position.</param>
		void ICollection.CopyTo(Array ary, int index) {
			Array.Copy(cmd, 0, ary, index, count);
		}

		/// <summary>
		/// Returns a value indicating if the CommandCollection is a synchronized object. This is used bye the internal machinery.
		/// </summary>
		bool ICollection.IsSynchronized {
			get {
				return cmd.IsSynchronized;
			}
		}

		/// <summary>
		/// returns the object associated with the command array.
		/// </summary>
		object ICollection.SyncRoot {
			get {
				return cmd.SyncRoot;
			}
		}
		#endregion
	}

	
}
