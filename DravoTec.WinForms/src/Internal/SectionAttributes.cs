/*
 * Collects per-section drawing settings, including font, text drawer, grid pen, tick mark and
 * style flags, and disposes the owned objects when done.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public struct SectionAttributes : IDisposable
	{
		public Font font;
		public DrawText udt;
		public Color colorInterlaced;
		public bool showGrid;
		public Pen penGrid;
		public TickMark tickMark;
		public bool major, interlaced, dashLine;
		/// <summary>
		/// Passes the grid line's own tick mark and visibility on to ReadLineInfo.
		/// </summary>
		public void ReadGridInfo(PaintMarkBase pms, GridLine gridLine, HighlightState highlightState)
		{
			ReadLineInfo(pms, gridLine, gridLine.TickMark, gridLine.Visible, highlightState);
		}
		public void ReadLineInfo(PaintMarkBase pms, Line line, TickMark tick, bool visible, HighlightState highlightState)
		{
			tickMark = tick;
			showGrid = visible;
			penGrid = pms.CreatePenWithDimming(line, highlightState);
			// dashLine is true only when 3D is off and the pen is not solid; in 3D it is always
			// false.
			dashLine = !pms.IsFlag(AttributesFlags.Show3D) ? !penGrid.IsSolidPen() : false;
		}

		#region IDisposable Members

		public void Dispose()
		{
			if (udt != null)
			{
				udt.Dispose();
				udt=null;
			}
			if (font != null)
			{
				font.Dispose();
				font=null;
			}
			if (penGrid != null)
			{
				penGrid.Dispose();
				penGrid=null;
			}
		}

		#endregion
	}
}
