/*
 * Event data for measuring a command item: the raiser supplies Graphics, font, index and
 * sub-index, and handlers write the size into ItemWidth and ItemHeight.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public sealed class MeasureItemCmdEventArgs : EventArgs
	{
		private Graphics _g;
		private int _nIndex;
		private int _nItemWidth;
		private int _nItemHeight;
		/// <summary>
		/// Internal rather than private, so code in the assembly can read or replace the font that
		/// Font returns.
		/// </summary>
		internal Font font;
		private int _nSubIndex;

		/// <summary>
		/// ItemWidth and ItemHeight stay 0 until a handler sets them.
		/// </summary>
		public MeasureItemCmdEventArgs(Graphics g, Font font, int nIndex, int nSubIndex )
		{
			this._g           = g;
			this._nIndex      = nIndex;
			this.font         = font;
			this._nSubIndex = nSubIndex;
		}

		public Graphics Graphics
		{
			get
			{
				return _g;
			}
		}

		public int Index
		{
			get
			{
				return _nIndex;
			}
		}

		public int ItemWidth
		{
			get
			{
				return _nItemWidth;
			}
			set
			{
				_nItemWidth = value;
			}
		}

		public int ItemHeight
		{
			get
			{
				return _nItemHeight;
			}
			set
			{
				_nItemHeight = value;
			}
		}
		public Font Font
		{
			get
			{
				return font;
			}
		}
		
		public int SubIndex
		{
			get
			{
				return _nSubIndex;
			}
		}
	}
}
