using System.Drawing;
using DravoTec.WinForms.Internal;
namespace DravoTec.WinForms 
{
	/// <summary>
	/// Represents an item of the chart toolbar bound to a command.
	/// </summary>
	public sealed class ToolBarItem : Internal.IPersistable
	{
		ToolBar m_toolBar;
		int m_commandIndex;
		ICommand m_command;
		internal Rectangle bounds;
		/// <summary>
		/// Construct an empty toolbar item
		/// </summary>
		public ToolBarItem() {
		}
		/// <summary>
		/// Construct a toolbar item for the specified command
		/// </summary>
		public ToolBarItem(int commandId) {
			m_commandIndex = commandId;
		}
		/// <summary>
		/// Construct a toolbar item for the specified command
		/// </summary>
		public ToolBarItem(CommandId commandId) : this((int)commandId) {
		}
		internal ToolBarItem(ToolBar toolBar) {
			m_toolBar = toolBar;
		}
		internal ToolBarItem(ToolBar toolBar, int commandId) : this(toolBar) {
			this.CommandId = commandId;
		}
		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool writing, DravoTec.WinForms.Internal.IPersistBase ps) {
			int cmd = 0;
			if (writing)
				cmd = (m_command == null) ? -1 : m_command.ID;
			ps.Serialize("Cmd", ref cmd, 0);
			// Reading goes through CommandId so the stored id is resolved against the toolbar's
			// commands.
			if (!writing)
				this.CommandId = cmd;
		}
		internal int CommandIndex {
			get {
				return m_commandIndex;
			}
		}
		internal ICommand Command {
			get {
				return m_command;
			}
		}
		internal ToolBar ToolBar {
			get {
				return m_toolBar;
			}
			set {
				if (m_toolBar != value) {
					m_toolBar = value;
					// Re-resolves the pending id against the new toolbar's command collection.
					this.CommandId = (m_command != null) ? m_command.ID : m_commandIndex;
				}
			}
		}
		/// <summary>
		/// Gets or sets the identifier of the command shown by this item
		/// </summary>
		public int CommandId {
			get {
				if (m_command == null)
					return -1;
				return m_command.ID;
			}
			set {
				if (value == -1) {
					m_commandIndex = -1;
					m_command = null;
					return;
				}
				// Without a toolbar the id is only remembered; ToolBar's setter resolves it later.
				if (m_toolBar == null) {
					m_commandIndex = value;
					return;
				}
				ICommandCollection commands = ((IToolBar)m_toolBar).Commands;
				// The id is turned into an index first, and the command is then looked up by that
				// index.
				m_commandIndex = commands.GetCommandIndexFromID(value);
				m_command = commands.GetCommandFromIndex(m_commandIndex);
				if ((m_command != null) && ((m_command.Style & CommandStyles.Selector) != 0)) {
					ISubCommandList subCommands = m_command.SubCommands;
					// Selector commands mark the toolbar attached before any selection is applied
					// to it.
					m_toolBar.MarkAttached();
					if ((m_command.Style & CommandStyles.VirtualList) != 0)
						subCommands.SelectedIndex = 0;
					else {
						int count = subCommands.Count;
						for (int i = 0; i < count; i++) {
							ICommand subCommand = commands[subCommands[i]];
							// Applies the selection for each checked subcommand in order, so when
							// several are checked the last one wins.
							if (subCommand.Checked)
								m_toolBar.ApplyCommandSelection(m_command, i);
						}
					}
				}
				m_toolBar.Repaint();
			}
		}
	}
}
