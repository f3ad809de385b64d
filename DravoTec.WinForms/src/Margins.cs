/*
 * Holds four integer margins where all zeros means automatic. Every setter and Reset writes the
 * fields, then asks the ambient object given at construction to repaint, with flags naming which
 * sides changed. Values persist through a store keyed by side name.
 */
namespace DravoTec.WinForms
{
	using System.Globalization;
	using System.ComponentModel;
	using DravoTec.WinForms.Internal;

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Margins : IPersistable
	{
		IAmbient _ambient;

		public Margins(IAmbient ambient)
		{
			_ambient = ambient;
		}

		/// <summary>
		/// Each side goes through one ref call with default 0, in the same order whether reading or
		/// writing.
		/// </summary>
		void IPersistable.Serialize(bool writing, IPersistBase store)
		{
			store.Serialize("Left", ref m_left, 0);
			store.Serialize("Top", ref m_top, 0);
			store.Serialize("Right", ref m_right, 0);
			store.Serialize("Bottom", ref m_bottom, 0);
		}

		/// <summary>
		/// True only when all four sides are 0; any nonzero side turns automatic margins off.
		/// </summary>
		internal bool Auto
		{
			get
			{
				if (m_left != 0) return false;
				if (m_top != 0) return false;
				if (m_right != 0) return false;
				if (m_bottom != 0) return false;
				return true;
			}
		}

        public override string ToString()
        {
            // Invariant culture keeps the text the same across locales; for example, Left=5 with
            // the rest 0 gives "Left=5,Top=0,Right=0,Bottom=0".
            if (Auto) return "Auto";
            return string.Format(CultureInfo.InvariantCulture, "Left={0},Top={1},Right={2},Bottom={3}", this.m_left, this.m_top, this.m_right, this.m_bottom);
        }

		[EldevexDescription("Margins.Left")]
		[DefaultValue(0), NotifyParentProperty(true)]
		public int Left { get { return this.m_left; } set { this.m_left = value; _ambient.Repaint(RepaintFlags.ResetObjects | RepaintFlags.RefreshMarginAutoCalc | RepaintFlags.MarginLeft); } }

		[EldevexDescription("Margins.Right")]
		[DefaultValue(0), NotifyParentProperty(true)]
		public int Right { get { return this.m_right; } set { this.m_right = value; _ambient.Repaint(RepaintFlags.ResetObjects | RepaintFlags.RefreshMarginAutoCalc | RepaintFlags.MarginRight); } }

		[EldevexDescription("Margins.Top")]
		[DefaultValue(0), NotifyParentProperty(true)]
		public int Top { get { return this.m_top; } set { this.m_top = value; _ambient.Repaint(RepaintFlags.ResetObjects | RepaintFlags.RefreshMarginAutoCalc | RepaintFlags.MarginTop); } }

		[EldevexDescription("Margins.Bottom")]
		[DefaultValue(0), NotifyParentProperty(true)]
		public int Bottom { get { return this.m_bottom; } set { this.m_bottom = value; _ambient.Repaint(RepaintFlags.ResetObjects | RepaintFlags.RefreshMarginAutoCalc | RepaintFlags.MarginBottom); } }

		public void Reset()
		{
			this.m_left = this.m_right = this.m_top = this.m_bottom = 0;
			// Fields are written directly, so a single repaint carries all four side flags.
			_ambient.Repaint(RepaintFlags.ResetObjects | RepaintFlags.RefreshMarginAutoCalc | RepaintFlags.MarginLeft | RepaintFlags.MarginTop | RepaintFlags.MarginRight | RepaintFlags.MarginBottom);
		}

		int m_left, m_top, m_right, m_bottom;
	}
}
