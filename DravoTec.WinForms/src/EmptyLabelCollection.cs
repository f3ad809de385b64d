/*
 * Implements the label-collection interface as a collection that holds nothing: both counts are
 * zero, it reports empty, reads return an empty string, and writes and Clear do nothing.
 * GetInstance creates one shared object on first call and returns it afterwards.
 */
using System.Drawing;
using DravoTec.WinForms;

namespace DravoTec.WinForms
{
	internal sealed class EmptyLabelCollection: DravoTec.WinForms.Internal.ILabelCollection
	{
		private static DravoTec.WinForms.Internal.ILabelCollection instance;

		internal static DravoTec.WinForms.Internal.ILabelCollection GetInstance()
		{
			if (instance == null)
			{
				instance = new EmptyLabelCollection();
			}
			return instance;
		}
		int DravoTec.WinForms.Internal.ILabelCollection.Count
		{
			get { return 0; }
		}

		int DravoTec.WinForms.Internal.ILabelCollection.CountNotEmpty
		{
			get
			{
				return 0;
			}
		}
		Size DravoTec.WinForms.Internal.ILabelCollection.GetTextExtent(DravoTec.WinForms.Internal.IGraphicsEx graphics, Font font, bool option, out bool resultFlag)
		{
			// With no text to measure, the extent is zero and the flag is false for any font.
			resultFlag = false;
			return Size.Empty;
		}
	    
		bool DravoTec.WinForms.Internal.ILabelCollection.IsEmpty
		{
			get
			{
				return true;
			}
		}
	    
		string DravoTec.WinForms.Internal.ILabelCollection.this[int index]
		{
			get { return string.Empty; }
			// Assignments are discarded, so a read at the same index still yields an empty string.
			set {}
		}

		void DravoTec.WinForms.Internal.ILabelCollection.Clear()
		{
		}
	}
}
