using System;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms.Internal
{
	public delegate void CommandEventHandler(object sender, CommandsEventArgs e);
	public delegate void DrawItemCmdEventHandler(object sender, DrawItemCmdEventArgs e);
	public delegate void MeasureItemCmdEventHandler(object sender, MeasureItemCmdEventArgs e);
	public delegate void RenderItemCmdEventHandler(object sender, RenderItemCmdEventArgs e);
	public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);
	public delegate void HighlightingEventHandler(object sender, HighlightingEventArgs e);

	// A command event: nID is the command, nID2 the sub-command or position, nNotify asks for
	// more than the command itself (its size); the object that handles it sets bContinue to pass
	// it on.
	public class CommandsEventArgs : EventArgs
	{
		public int nID, nID2, nPos, nPos2;
		public CommandEventNotify nNotify;
		public bool bContinue;
		public object control;
		public Size size;
		public IUIObject uiObject;

		public CommandsEventArgs(int id, int id2)
		{
			nID = id;
			nID2 = id2;
		}

		public CommandsEventArgs(object control, int pos, int id, int pos2, int id2) : this(id, id2)
		{
			this.control = control;
			nPos = pos;
			nPos2 = pos2;
		}
	}

	// What is about to be highlighted; a handler may replace the Resolver.
	public class HighlightingEventArgs : EventArgs
	{
		public HighlightingEventArgs(MouseEventArgs mouse, IHitTestElement element)
		{
			Mouse = mouse;
			Object = element;
		}

		public HighlightingEventArgs(object obj)
		{
			Object = obj;
		}

		public MouseEventArgs Mouse { get; private set; }
		public object Object { get; private set; }
		public IHighlightResolver Resolver { get; set; }
	}
}

namespace DravoTec.WinForms.Internal.Highlight
{
	public delegate void HighlightEventHandler(object sender, HighlightEventArgs e);
}
