/*
 * Edge-based rectangle that also serves as four margin widths for inflating or deflating a
 * Rectangle, and converts implicitly to Rectangle.
 */
using System;
using System.Drawing;

namespace DravoTec.WinForms.Internal
{
	// !!! IMPORTANT !!! RECT is a value type
	public struct RECT
	{
		public int    left;
		public int    top;
		public int    right;
		public int    bottom;

		//
		// Methods
		//

		public RECT(int l, int t, int r, int b)
		{
			left = l;
			top = t;
			right = r;
			bottom = b;
		}
		/// <summary>
		/// Empty only when both width and height are zero; a zero-width rectangle that has height
		/// still counts as non-empty.
		/// </summary>
		public bool IsEmpty()
		{
			return left == right && top == bottom;
		}
		public int Width
		{
			get
			{
				return right - left;
			}
		}

		public int Height
		{
			get
			{
				return bottom - top;
			}
		}
		public void Inflate(int nx, int ny)
		{
			left   -= nx;
			right  += nx;
			top    -= ny;
			bottom += ny;
		}

		/// <summary>
		/// Converts edges to width and height, e.g. RECT(10,20,30,50) becomes
		/// Rectangle(10,20,20,30).
		/// </summary>
		static public implicit operator Rectangle(RECT r)
		{
			return new Rectangle(r.left, r.top, r.right - r.left, r.bottom - r.top);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0},{1},{2},{3}",
				left, top, right, bottom);
		}
		public void SetEmpty()
		{
			left = top = right = bottom = 0;
		}
		public void SetRect(int l, int t, int r, int b)
		{
			left = l;
			top = t;
			right = r;
			bottom = b;
		}
		/// <summary>
		/// Inclusive on all four edges, so (right, bottom) itself is inside, unlike
		/// Rectangle.Contains.
		/// </summary>
		public bool Contains(int x, int y)
		{
			return x >= left && x <= right && y >= top && y <= bottom;
		}
		/// <summary>
		/// Treats the fields as margins: left 2 and right 3 turn X 10, Width 50 into X 8, Width 55.
		/// </summary>
		public void InflateRectangle(ref Rectangle r)
		{
			r.X -= left;
			r.Y -= top;
			r.Width += left + right;
			r.Height += top + bottom;
		}
		public void DeflateRectangle(ref Rectangle r)
		{
			r.X += left;
			r.Y += top;
			r.Width -= left + right;
			r.Height -= top + bottom;
		}
		/// <summary>
		/// Same as the two-argument overload, but applies only the horizontal margins, the vertical
		/// ones, or both.
		/// </summary>
		public void DeflateRectangle(ref Rectangle r, bool bHorz, bool bVert)
		{
			if (bHorz)
			{
				r.X += left;
				r.Width -= left + right;
			}
			if (bVert)
			{
				r.Y += top;
				r.Height -= top + bottom;
			}
		}
		/// <summary>
		/// Sum of the fields, so RECT(1,2,3,4) and RECT(4,3,2,1) collide, while equal rectangles
		/// still hash equal.
		/// </summary>
		public override int GetHashCode()
		{
			return left + top + right + bottom;
		}
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
				return false;
			RECT r = (RECT)obj;
			return Equals(ref r);
		}
		public bool Equals(ref RECT r)
		{
			if (left != r.left)
				return false;
			if (top != r.top)
				return false;
			if (right != r.right)
				return false;
			if (bottom != r.bottom)
				return false;
			return true;
		}
		public static bool operator == (RECT a, RECT b)
		{
			return a.Equals(ref b);
		}

		public static bool operator != (RECT a, RECT b)
		{
			return !a.Equals(ref b);
		}
	}
}
