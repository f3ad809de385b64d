using System.ComponentModel;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The 3D view of the chart: whether it is shown in 3D, clustered or rotated, its angles,
	/// depth, wall thickness, perspective and shadow.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class Attributes3D : IPersistable, IRequiresAmbient
	{
		IAmbient ambient;
		bool enabled, cluster, rotated;
		int angleX = 30, angleY = 45, perspective, depth = 100, boxThickness = 8;
		Shadow shadow = Shadow.None;

		Attributes3D() : this(null) { }

		internal Attributes3D(IAmbient ambient)
		{
			this.ambient = ambient;
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient) { this.ambient = ambient; }

		void Repaint(RepaintFlags flags)
		{
			if (ambient != null)
				ambient.Repaint(flags);
		}

		/// <summary>Returns a copy, not bound to a chart.</summary>
		internal Attributes3D CloneUnbound()
		{
			Attributes3D copy = (Attributes3D)MemberwiseClone();
			copy.ambient = null;
			return copy;
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Enabled { get { return enabled; } set { enabled = value; Repaint(RepaintFlags.RedrawMulti | RepaintFlags.AllCalcs); } }

		/// <summary>Gets or sets whether the series are shown one behind the other.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Cluster { get { return cluster; } set { cluster = value; Repaint(RepaintFlags.RedrawMulti | RepaintFlags.AllCalcs); } }

		/// <summary>Gets or sets whether the view uses AngleX and AngleY instead of the oblique view.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Rotated { get { return rotated; } set { rotated = value; Repaint(RepaintFlags.AllCalcs); } }

		[DefaultValue(30), NotifyParentProperty(true)]
		public int AngleX { get { return angleX; } set { angleX = value; Repaint(RepaintFlags.AllCalcs); } }

		[DefaultValue(45), NotifyParentProperty(true)]
		public int AngleY { get { return angleY; } set { angleY = value; Repaint(RepaintFlags.AllCalcs); } }

		[DefaultValue(0), NotifyParentProperty(true)]
		public int Perspective { get { return perspective; } set { perspective = value; Repaint(RepaintFlags.AllCalcs); } }

		/// <summary>Gets or sets the depth of the series, in percent of their width.</summary>
		[DefaultValue(100), NotifyParentProperty(true)]
		public int Depth { get { return depth; } set { depth = value; Repaint(RepaintFlags.AllCalcs); } }

		/// <summary>Gets or sets the thickness of the 3D walls.</summary>
		[DefaultValue(8), NotifyParentProperty(true)]
		public int BoxThickness { get { return boxThickness; } set { boxThickness = value; Repaint(RepaintFlags.AllCalcs); } }

		[DefaultValue(Shadow.None), NotifyParentProperty(true)]
		public Shadow Shadow { get { return shadow; } set { shadow = value; Repaint(RepaintFlags.AllCalcs); } }

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Enabled", ref enabled, false);
			persist.Serialize("Cluster", ref cluster, false);
			persist.Serialize("Rotated", ref rotated, false);
			persist.Serialize("AngleX", ref angleX, 30);
			persist.Serialize("AngleY", ref angleY, 45);
			persist.Serialize("Perspective", ref perspective, 0);
			persist.Serialize("Depth", ref depth, 100);
			persist.Serialize("BoxThickness", ref boxThickness, 8);
			shadow = (Shadow)persist.Serialize("Shadow", shadow, Shadow.None);
		}

		public override string ToString() { return string.Empty; }
	}
}
