/*
 * Saves and loads an AdjustableArrowCap's settings as named values. Each setting is copied into a
 * local variable, passed by reference to pers, and written back. Saving stores the current value,
 * and loading replaces it with the stored value or the given default.
 */
using System.Drawing.Drawing2D;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Annotation
{
	public sealed class SerializableArrowCap : IPersistable
	{
		internal AdjustableArrowCap arrowCap;
		public SerializableArrowCap()
		{
		}

		public SerializableArrowCap(AdjustableArrowCap adjustableArrow)
		{
			arrowCap = adjustableArrow;
		}

		#region IPersistable Members

		void IPersistable.Serialize(bool saving, IPersistBase pers)
		{
			// An instance made with the parameterless constructor has no cap yet. This starts it
			// from a 5 by 5 cap that loading then overwrites.
			if (arrowCap == null)
			{
				arrowCap = new AdjustableArrowCap(5,5);
			}

			// These setting names and their defaults have to stay in step with data that was
			// already saved.
			arrowCap.BaseCap = (LineCap)pers.Serialize("BaseCap", arrowCap.BaseCap, LineCap.Triangle);
			float bInset = arrowCap.BaseInset;
			pers.Serialize("BaseInset", ref bInset, 1);
			arrowCap.BaseInset = bInset;
			bool filled = arrowCap.Filled;
			pers.Serialize("Filled", ref filled, true);
			arrowCap.Filled = filled;
			float height = arrowCap.Height;
			pers.Serialize("Height", ref height, 5.0f);
			arrowCap.Height = height;
			float width = arrowCap.Width;
			pers.Serialize("Width", ref width, 5.0f);
			arrowCap.Width = width;
			float mInset = arrowCap.MiddleInset;
			pers.Serialize("MiddleInset", ref mInset, 0);
			arrowCap.MiddleInset = mInset;
			arrowCap.StrokeJoin = (LineJoin)pers.Serialize("StrokeJoin", arrowCap.StrokeJoin, LineJoin.Miter);
			float wScale = arrowCap.WidthScale;
			pers.Serialize("WidthScale", ref wScale, 1);
			arrowCap.WidthScale = wScale;
		}

		#endregion
	}
}
