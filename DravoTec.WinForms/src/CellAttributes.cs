using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The look of data grid cells: colors, border and font style. Empty colors, a border width
	/// of 1 and the regular style leave the grid's own look.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class CellAttributes : IPersistable
	{
		internal int row = -1, column = -1;
		Color backColor = Color.Empty, textColor = Color.Empty, borderColor = Color.Empty;
		int borderWidth = 1;
		FontStyle fontStyle = FontStyle.Regular;

		public Color BackColor { get { return backColor; } set { backColor = value; } }
		public Color TextColor { get { return textColor; } set { textColor = value; } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; } }
		[DefaultValue(1)]
		public int BorderWidth { get { return borderWidth; } set { borderWidth = value; } }
		[DefaultValue(FontStyle.Regular)]
		public FontStyle FontStyle { get { return fontStyle; } set { fontStyle = value; } }

		/// <summary>Copies the members this object sets over those of target.</summary>
		internal void ApplyTo(CellAttributes target)
		{
			if (!backColor.IsEmpty)
				target.backColor = backColor;
			if (!textColor.IsEmpty)
				target.textColor = textColor;
			if (!borderColor.IsEmpty)
				target.borderColor = borderColor;
			if (borderWidth != 1)
				target.borderWidth = borderWidth;
			if (fontStyle != FontStyle.Regular)
				target.fontStyle = fontStyle;
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Row", ref row, -1);
			persist.Serialize("Column", ref column, -1);
			persist.Serialize("BackColor", ref backColor);
			persist.Serialize("TextColor", ref textColor);
			persist.Serialize("BorderColor", ref borderColor);
			persist.Serialize("BorderWidth", ref borderWidth, 1);
			fontStyle = (FontStyle)persist.Serialize("FontStyle", fontStyle, FontStyle.Regular);
		}
	}

	/// <summary>
	/// The cell attributes of a data grid, by row and column; row or column -1 stands for all
	/// rows or all columns.
	/// </summary>
	public sealed class CellAttributesCollection : IRequiresAmbient, IPersistable
	{
		IAmbient ambient;
		ArrayList items = new ArrayList();

		CellAttributesCollection() : this(null) { }

		internal CellAttributesCollection(IAmbient ambient)
		{
			this.ambient = ambient;
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient) { this.ambient = ambient; }

		/// <summary>
		/// Gets the attributes of a cell, of a whole row (column -1) or of a whole column (row -1),
		/// creating them when there are none.
		/// </summary>
		public CellAttributes this[int row, int column]
		{
			get
			{
				CellAttributes attr = Find(row, column);
				if (attr == null)
				{
					attr = new CellAttributes();
					attr.row = row;
					attr.column = column;
					items.Add(attr);
					if (ambient != null)
						ambient.Repaint(RepaintFlags.Redraw);
				}
				return attr;
			}
		}

		public int Count { get { return items.Count; } }

		public void Clear()
		{
			items.Clear();
			if (ambient != null)
				ambient.Repaint(RepaintFlags.Redraw);
		}

		CellAttributes Find(int row, int column)
		{
			foreach (CellAttributes attr in items)
				if (attr.row == row && attr.column == column)
					return attr;
			return null;
		}

		/// <summary>
		/// Applies to attr the attributes of the cell's column, then its row, then the cell itself;
		/// false when none exist.
		/// </summary>
		internal bool ApplyCellAttributes(CellAttributes attr, int row, int column)
		{
			bool found = false;
			CellAttributes[] order = { Find(-1, column), Find(row, -1), Find(row, column) };
			foreach (CellAttributes item in order)
			{
				if (item == null)
					continue;
				item.ApplyTo(attr);
				found = true;
			}
			return found;
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			int count = items.Count;
			persist.Serialize("Count", ref count, 0);
			if (!isWriting)
				items.Clear();
			for (int i = 0; i < count; i++)
			{
				CellAttributes attr = isWriting ? (CellAttributes)items[i] : new CellAttributes();
				attr = (CellAttributes)persist.Serialize("Cell" + i, attr, "CellAttributes", ObjFlags.None);
				if (!isWriting)
					items.Add(attr);
			}
		}
	}
}
