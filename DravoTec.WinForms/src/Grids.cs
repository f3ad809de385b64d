/*
 * Holds the major and minor GridLine plus settings for filling alternating bands, and passes its
 * ambient on to the lines. The major line is created at construction as a major, visible, dotted
 * line. The minor line is created only when Minor is first read, and the designer persists it only
 * after that. Setters repaint through the ambient, and they do nothing while no ambient is set.
 * Persisting goes through IPersistable.Serialize, which also restores the major flag after a load.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class Grids: IRequiresAmbient, IPersistable
	{
		private IAmbient ambient;
		private GridLine major;
		private GridLine minor;
		private AmbientColor interlacedColor;
		private bool interlaced;

		public Grids()
		{
			// Major is set before Visible so that DefaultVisible is already true; Visible = true
			// then matches the default, and ShouldSerializeVisible returns false for it.
			this.major = new GridLine(); this.major.Major = true;
			this.major.Visible = true;
			this.major.Style = DashStyle.Dot;

			this.interlacedColor = new AmbientColor(ElementColor.GridInterlaced);
		}


		internal Grids(IAmbient aAmbient): this()
		{
			ambient = aAmbient;
			// Only the major line exists here. A minor line created later through Minor gets the
			// ambient from its constructor.
			AmbientUtils.SetAmbient(this.major, aAmbient);
		}


		void IRequiresAmbient.SetAmbient(IAmbient aAmbient)
		{
			ambient = aAmbient;
			AmbientUtils.SetAmbient(this.major, aAmbient);
			AmbientUtils.SetAmbient(this.minor, aAmbient);
		}


		void IPersistable.Serialize(bool writeMode, IPersistBase rv)
		{
			FileContents fc = (FileContents)rv.FileContents;

			// Both results are assigned back, so after a load the fields hold whatever objects the
			// reader returned, and Minor may still be null.
			this.major = (GridLine)rv.Serialize("Major", this.major, "GridLine", ObjFlags.None);
			this.minor = (GridLine)rv.Serialize("Minor", this.minor, "GridLine", ObjFlags.None);
			// On load, the line read as Major is flagged Major.
			if (!writeMode)
				this.major.Major = true;

			if ((fc & FileContents.General) != 0)
			{
				rv.Serialize("Interlaced", ref this.interlaced, false);
			}

			if ((fc & FileContents.ColorsAndStyles) != 0)
			{
				this.interlacedColor.Serialize("InterlacedColor", rv);
			}
		}

		private void Repaint(RepaintFlags flags)
		{
			if (ambient != null)
				ambient.Repaint(flags);
		}

		public override string ToString()
		{
			return "Gridlines and Tickmarks";
		}

		/// <summary>
		/// Exposes the <see cref="DravoTec.WinForms.GridLine">GridLine</see> used for 1st-level gridlines/tickmarks drawing.
		/// </summary>
		[
		EldevexDescription("Grids.Major"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public GridLine Major
		{
			get { return this.major; }
		}

		/// <summary>
		/// Exposes the <see cref="DravoTec.WinForms.GridLine">GridLine</see> used for 2nd-level gridlines/tickmarks drawing.
		/// </summary>
		[
		EldevexDescription("Grids.Minor"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true)
		]
		public GridLine Minor
		{
			get
			{
				if (this.minor == null)
				{
					// Reading Minor creates the line with the current ambient, and after that
					// ShouldSerializeMinor returns true.
					this.minor = new GridLine(ambient);
				}
				return this.minor;
			}
		}

		/// <summary>
		/// Determines whether to display alternating rows or columns.
		/// </summary>
		[
		EldevexDescription("Axis.Interlaced"),
		NotifyParentProperty(true),
		DefaultValue(false)
		]
		public bool Interlaced
		{
			get { return this.interlaced; }

			set
			{
				this.interlaced = value;
				Repaint(RepaintFlags.RepaintAxes);
			}
		}

		/// <summary>
		/// Determines the fill color of the alternating rows or columns.
		/// </summary>
		[
		EldevexDescription("Axis.InterlacedColor"),
		NotifyParentProperty(true)
		]
		public Color InterlacedColor
		{
			// ShouldSerializeInterlacedColor persists the value only when it was not taken from
			// the ambient.
			get { return this.interlacedColor.Get(ambient); }

			set
			{
				this.interlacedColor.Set(value);
				Repaint(RepaintFlags.RepaintAccumulator);
			}
		}

		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool ShouldSerializeMinor()
		{
			return this.minor != null;
		}

		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool ShouldSerializeInterlacedColor()
		{
			return !this.interlacedColor.IsFromAmbient;
		}
	}
}
