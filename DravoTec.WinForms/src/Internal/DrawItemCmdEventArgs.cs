/*
 * Read-only event data for drawing one command item: the constructor captures the Graphics, font,
 * bounds, index, state, sub-index and an extra integer, and each property returns one of them
 * unchanged.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	public class DrawItemCmdEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the Graphics passed to the constructor, exposed as Graphics.
		/// </summary>
		private Graphics _group;
		private int _nIndex;
		private Rectangle _bounds;
		private DrawItemCmdState _nState;
		private int _nSubIndex;
		private int _nParam;
		private Font _font;

		/// <summary>
		/// Nothing is validated, so a null Graphics or font is stored as given.
		/// </summary>
		public DrawItemCmdEventArgs(Graphics g, Font font, Rectangle r, int nIndex, DrawItemCmdState nState, int nSubIndex, int nParam)
		{
			this._group = g;
			this._nIndex = nIndex;
			this._bounds = r;
			this._nState = nState;
			this._nSubIndex = nSubIndex;
			this._nParam = nParam;
			this._font = font;
		}

		public Graphics Graphics
		{
			get
			{
				return _group;
			}
		}

		public int Index
		{
			get
			{
				return _nIndex;
			}
		}

		public Rectangle Bounds
		{
			get
			{
				return _bounds;
			}
		}

		public DrawItemCmdState State
		{
			get
			{
				return _nState;
			}
		}

		public int SubIndex
		{
			get
			{
				return _nSubIndex;
			}
		}

		public int Param
		{
			get
			{
				return _nParam;
			}
		}

		public Font Font
		{
			get
			{
				return _font;
			}
		}
	}
}
