/*
 * A command of a CommandCollection: its id, text, image, style, state and sub-commands.
 * Commands of a resource table are read from the "Commands" bytes of the ResourceSet, laid out as:
 *   int32 count, then count int32 offsets (from the start of the bytes), one a command;
 *   at each offset: int32 style (CommandStyles), int32 state (CommandStates), int32 image index
 *   (-1 for none), int32 parent position (0 for none), int32 n, then n int32 sub-command ids,
 *   each relative to the first id of the table (a virtual list's are its item positions, read as
 *   they stand).
 * The text of command n is the string resource named n.
 */
namespace DravoTec.WinForms
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using DravoTec.WinForms.Internal;

	/// <summary>
	/// Represents a command shown in the toolbar, the menus and the context menus of a chart.
	/// </summary>
	public class Command : ICommand, IPersistable
	{
		CommandCollection commands;
		int id;
		int position;
		int parentIndex;
		int imageIndex = -1;
		string text;
		CommandStyles style;
		CommandStates state;
		SubCommandList subCommands;

		/// <summary>
		/// Creates a command with the given id; add it to a CommandCollection to use it.
		/// </summary>
		public Command(int id)
		{
			this.id = id;
			subCommands = new SubCommandList(this);
		}

		internal Command(CommandCollection commands) : this(commands, 0, 0) { }

		internal Command(CommandCollection commands, int position, int id) : this(id)
		{
			this.commands = commands;
			this.position = position;
		}

		/// <summary>
		/// Reads entry index of the resource table; the command stands at position and its id is
		/// low + index. Image indexes are offset by imageHandle.
		/// </summary>
		internal Command(CommandCollection commands, ref ResourceState resources, int position, int index, int low, int imageHandle)
			: this(commands, position, low + index)
		{
			System.IO.BinaryReader reader = resources.reader;
			resources.stream.Position = 0;
			if (index >= reader.ReadInt32())
				return;
			resources.stream.Position = 4 + 4 * index;
			resources.stream.Position = reader.ReadInt32();
			style = (CommandStyles)reader.ReadInt32();
			state = (CommandStates)reader.ReadInt32();
			imageIndex = reader.ReadInt32();
			if (imageIndex >= 0)
				imageIndex += imageHandle;
			parentIndex = reader.ReadInt32();
			if (parentIndex != 0)
				parentIndex += position - index;
			for (int n = reader.ReadInt32(); n > 0; n--)
				subCommands.Add(((style & CommandStyles.VirtualList) != 0 ? 0 : low) + reader.ReadInt32());
			text = resources.rs.GetString(index.ToString(commands.Culture));
		}

		internal void Register(CommandCollection commands, int position)
		{
			this.commands = commands;
			this.position = position;
		}

		/// <summary>Marks the command changed so the collection persists it.</summary>
		void SetDirty()
		{
			if (commands != null && commands.ValidateCommandId(id))
				state |= CommandStates.Dirty;
		}

		void SetState(CommandStates bit, bool on)
		{
			CommandStates old = state;
			if (on)
				state |= bit;
			else
				state &= ~bit;
			if (state != old)
				SetDirty();
		}

		/// <summary>Gets the id of the command.</summary>
		public int ID { get { return id; } }

		/// <summary>Gets the position of the command in its collection.</summary>
		public int Position { get { return position; } }

		/// <summary>Gets the position of the parent command, or 0 if there is none.</summary>
		public int ParentIndex { get { return parentIndex; } }

		/// <summary>Gets the collection the command belongs to.</summary>
		public ICommandCollection Commands { get { return commands; } }

		/// <summary>Gets or sets the text of the command.</summary>
		public string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;
				text = value;
				SetDirty();
			}
		}

		/// <summary>Gets or sets the index of the command's image in the collection image, -1 for none.</summary>
		public int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				if (imageIndex == value)
					return;
				imageIndex = value;
				SetDirty();
			}
		}

		/// <summary>Gets or sets whether the command can be used.</summary>
		public bool Enabled
		{
			get { return (state & CommandStates.Disabled) == 0; }
			set { SetState(CommandStates.Disabled, !value); }
		}

		/// <summary>Gets or sets whether the command is checked.</summary>
		public bool Checked
		{
			get { return (state & CommandStates.Checked) != 0; }
			set { SetState(CommandStates.Checked, value); }
		}

		/// <summary>Gets or sets the style of the command.</summary>
		public CommandStyles Style
		{
			get { return style; }
			set
			{
				if (style == value)
					return;
				style = value;
				SetDirty();
			}
		}

		/// <summary>Gets or sets the state bits of the command.</summary>
		public CommandStates State
		{
			get { return state; }
			set { state = value; }
		}

		/// <summary>Gets the ids of the sub-commands.</summary>
		public ISubCommandList SubCommands { get { return subCommands; } }

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Position", ref position, 0);
			if (position == -1)
				return;
			persist.Serialize("ID", ref id, 0);
			persist.Serialize("Text", ref text);
			persist.Serialize("ImageIndex", ref imageIndex, -1);
			persist.Serialize("ParentIndex", ref parentIndex, 0);
			style = (CommandStyles)persist.Serialize("Style", style, CommandStyles.None);
			state = (CommandStates)persist.Serialize("State", state, (CommandStates)0);
			int count = subCommands.Count;
			persist.Serialize("SubCount", ref count, 0);
			for (int i = 0; i < count; i++)
			{
				int sub = isWriting ? subCommands[i] : 0;
				persist.Serialize("Sub" + i, ref sub, 0);
				if (!isWriting)
					subCommands.Add(sub);
			}
		}

		/// <summary>
		/// The ids of a command's sub-commands, and which of them is selected.
		/// </summary>
		sealed class SubCommandList : ISubCommandList, IEnumerable
		{
			Command owner;
			List<int> ids = new List<int>();
			int selectedIndex = -1;

			internal SubCommandList(Command owner) { this.owner = owner; }

			public int Count { get { return ids.Count; } }

			public int this[int index] { get { return ids[index]; } }

			public int IndexOf(int id) { return ids.IndexOf(id); }

			public bool Contains(int id) { return ids.Contains(id); }

			public int SelectedIndex
			{
				get { return selectedIndex; }
				set { selectedIndex = value; }
			}

			public void Add(int id) { ids.Add(id); owner.SetDirty(); Adopt(id); }

			/// <summary>
			/// A radio item added outside the table's id range has the parent's sub-commands for its
			/// group, not a GroupHead: it is marked Searched, and a push reports the parent's id
			/// with its own.
			/// </summary>
			void Adopt(int id)
			{
				Command child = owner.commands == null || owner.commands.IsIdInRange(id) ? null : owner.commands[id];
				if (child == null || (child.style & CommandStyles.GroupHead) != CommandStyles.Group)
					return;
				child.parentIndex = owner.position;
				child.state |= CommandStates.Searched;
			}

			public void AddRange(int[] items) { ids.AddRange(items); owner.SetDirty(); }

			public void Insert(int index, int id) { ids.Insert(index, id); owner.SetDirty(); }

			public void RemoveAt(int index) { ids.RemoveAt(index); owner.SetDirty(); }

			public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }

			/// <summary>
			/// Selects the first checked sub-command of the selector at position, as a selector
			/// shows its selected child.
			/// </summary>
			public void SelectCheckedChild(int position)
			{
				ICommandCollection commands = owner.commands;
				for (int i = 0; i < ids.Count; i++)
				{
					int index = commands.GetCommandIndexFromID(ids[i]);
					Command child = index == -1 ? null : commands.GetCommandFromIndex(index);
					if (child != null && child.Checked)
					{
						selectedIndex = i;
						if ((owner.style & CommandStyles.ChildImage) != 0)
							commands.GetCommandFromIndex(position).imageIndex = child.ImageIndex;
						return;
					}
				}
			}
		}
	}

	/// <summary>
	/// Enumerates the commands of a CommandCollection by position.
	/// </summary>
	internal sealed class CommandEnumerator : IEnumerator
	{
		CommandCollection commands;
		int index = -1;

		internal CommandEnumerator(CommandCollection commands)
		{
			this.commands = commands;
		}

		public object Current { get { return ((ICommandCollection)commands).GetCommandFromIndex(index); } }

		public bool MoveNext() { return ++index < commands.Count; }

		public void Reset() { index = -1; }
	}
}
