/*
 * Mutable bag of public fields grouping sizes, dock positions, a bounding rectangle, graphics and
 * a printing flag.
 */
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public sealed class BarBestSize
	{
		public Size		size;
		public Size		sizeAvail;
		public DockArea		nDockPos;
		public DockArea		nCurrDockPos;
		public Rectangle		rTotal;
		public IGraphicsEx	gx;
		public bool		printing;
	}
}
