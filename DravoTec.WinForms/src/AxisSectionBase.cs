using System;
using System.ComponentModel;
using System.Drawing;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	// What an axis shares with its sections: the ambient, the grid lines and the text colour,
	// their persistence and the grid and colour commands.
	public abstract class AxisSectionBase
	{
		private IAmbient ambient;
		private Grids grids = new Grids();
		private AmbientColor textColor = new AmbientColor(ElementColor.Text);

		protected AxisSectionBase(IAmbient ambient = null)
		{
			SetAmbient(ambient);
		}

		[Browsable(false)]
		public IAmbient Ambient
		{
			get { return ambient; }
		}

		public Grids Grids
		{
			get { return grids; }
		}

		public Color TextColor
		{
			get { return textColor.Get(ambient); }
			set
			{
				textColor.Set(value);
				Repaint(RepaintFlags.Redraw);
			}
		}

		public void SetAmbient(IAmbient ambient)
		{
			this.ambient = ambient;
			AmbientUtils.SetAmbient(grids, ambient);
		}

		public void Repaint(RepaintFlags flags = RepaintFlags.Redraw)
		{
			if (ambient != null)
			{
				ambient.Repaint(flags);
			}
		}

		protected void SerializeSectionBase(IPersistBase persist)
		{
			grids = (Grids)persist.Serialize("Grids", grids, "Grids", ObjFlags.None);
			if ((((FileContents)persist.FileContents) & FileContents.ColorsAndStyles) != 0)
			{
				textColor.Serialize("TextColor", persist);
			}
		}

		// Grid and text colour commands; any other command is left for the next handler.
		protected void OnCommand(object sender, CommandsEventArgs e)
		{
			switch ((CommandId)e.nID)
			{
				case CommandId.AxisGrid:
					grids.Major.Visible = !grids.Major.Visible;
					break;
				case CommandId.TextColor:
					TextColor = AxisFormatHelper.ApplyAlpha(TextColor.A, ambient.GetPaletteColor(e.nID2));
					break;
				default:
					e.bContinue = true;
					break;
			}
		}

		// The text colour is the value an axis and its sections give the command UI.
		public object GetValue(UIValue what)
		{
			return what == UIValue.TextColor ? TextColor : null;
		}
	}
}
