/*
 * Carries a rectangle through a layout pass: the constructor seeds m_rect, m_rectFull and
 * m_rectDraw from one input, and ApplyLayout later lets the adornment adjust m_rect.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public sealed class BarLayoutEventArgs : System.EventArgs
	{
		public IAdornment	m_adornment;
		public IAdornmentHost m_host;
		public Rectangle m_rect;
		public Rectangle m_rectBack;
		public Rectangle m_rectFull;
		public Rectangle m_rectDraw;
		public IGraphicsEx m_gx;
		public Rectangle m_rectLastBar;
		public Rectangle m_rectLastBarClient;
		public bool m_bCalcDraw;
		public bool m_bFixDraw;
		public LayoutFlag m_flags;

		public BarLayoutEventArgs(IAdornment adornment, IAdornmentHost host, ref Rectangle r, IGraphicsEx gx, LayoutFlag flags)
		{
			m_adornment = adornment;
			m_host = host;
			m_rectDraw = r;
			m_rect = r;
			m_rectFull = r;
			m_gx = gx;
			m_bFixDraw = true;
			m_bCalcDraw = true;
			m_flags = flags;
		}

		/// <summary>
		/// m_rectDraw keeps m_rect as it was before adjustment, and RecalcLayout gets a local copy
		/// of m_rect as its full rectangle, so whatever it writes there is discarded.
		/// </summary>
		internal void ApplyLayout()
		{
			m_rectDraw = m_rect;
			m_bCalcDraw = false;
			if (m_bFixDraw)
			{
				if (m_adornment != null)
				{
					Rectangle rFullBackup = m_rect;
					m_adornment.RecalcLayout(AdornmentItem.None, ref m_rect, ref rFullBackup, 1);
				}
			}
		}
	}
}
