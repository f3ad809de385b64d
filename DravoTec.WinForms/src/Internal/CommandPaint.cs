/*
 * Groups the resources for painting commands; DrawBackground uses painterBack when it is set and
 * otherwise fills with brushBack, and Dispose releases some of the owned GDI objects.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public struct CommandPaint : IDisposable
	{
		public IPainter painterBack;
		public Brush brushBack;
		public Pen penSeparatorDark;
		public Pen penSeparatorLight;
		public Brush brushText;
		public SolidBrush brushTextDisabled;
		public Font fontText;
		public int xGapText;
		public CommandStyles cmdStyle;
		public int imageGap;

		public void DrawBackground(IGraphicsEx gx, Rectangle r)
		{
			if (painterBack != null)
				painterBack.Paint(gx, r);
			else
				gx.FillRectangle(brushBack, r);
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes brushBack, brushTextDisabled and both separator pens, nulling each so a repeat
		/// call skips them; painterBack, brushText and fontText are not disposed here.
		/// </summary>
		public void Dispose()
		{
			if (brushBack != null)
			{
				brushBack.Dispose();
				brushBack = null;
			}
			if (brushTextDisabled != null)
			{
				brushTextDisabled.Dispose();
				brushTextDisabled = null;
			}
			if (penSeparatorDark != null)
			{
				penSeparatorDark.Dispose();
				penSeparatorDark=null;
			}
			if(penSeparatorLight!=null)
			{
				penSeparatorLight.Dispose();
				penSeparatorLight=null;
			}
		}

		#endregion
	}
}
