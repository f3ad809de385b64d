/*
 * Mutable event data with settable Index, SubIndex, InnerHtml and ImageName; the parameterless
 * constructor leaves the strings null and the indices 0, so handlers fill in what they need.
 */
using System;

namespace DravoTec.WinForms.Internal
{
	public sealed class RenderItemCmdEventArgs : EventArgs
	{
		private string _innerHtml;
		private int _nIndex;
		private int _nSubIndex;
		private string _imageName;

		public RenderItemCmdEventArgs()
		{
		}

		public string InnerHtml
		{
			get
			{
				return _innerHtml;
			}
			set
			{
				_innerHtml = value;
			}
		}

		public int Index
		{
			get
			{
				return _nIndex;
			}
			set
			{
				_nIndex = value;
			}
		}


		public int SubIndex
		{
			get
			{
				return _nSubIndex;
			}
			set
			{
				_nSubIndex = value;
			}
		}

		public string ImageName
		{
			get
			{
				return _imageName;
			}
			set
			{
				_imageName = value;
			}
		}
	}
}
