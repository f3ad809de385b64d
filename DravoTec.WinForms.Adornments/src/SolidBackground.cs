/*
 * Fills a rectangle with one colour, or with the colour the caller passes in when its own colour
 * is empty; the public Draw and IAdornment.Draw follow the same rule. Its colour is persisted as
 * Color. Setting it through the public property marks the host dirty, while setting it through the
 * IAdornment interface does not.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using EldevexDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// A background of one colour.
	/// </summary>
	[TypeConverter(typeof(DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
	public class SolidBackground : MarshalByRefObject, DravoTec.WinForms.Internal.IAdornment, DravoTec.WinForms.Internal.IPersistable, IBackgroundAdornment
	{
		private Color color = Color.Empty;
		private DravoTec.WinForms.Internal.IAdornmentHost iHost = null;

		public override string ToString()
		{
			return "Solid";
		}

		/// <summary>
		/// bSerialize is not read here, and Color is the only value persisted.
		/// </summary>
		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool bSerialize, DravoTec.WinForms.Internal.IPersistBase iPersist)
		{
			iPersist.Serialize("Color", ref color);
		}

		public void Draw(Graphics g, Rectangle r, Color clrExternal)
		{
			using (Brush brush = new SolidBrush(color.IsEmpty ? clrExternal : color))
				g.FillRectangle(brush, r);
		}

		DravoTec.WinForms.Internal.AdornmentFlags DravoTec.WinForms.Internal.IAdornment.Draw(DravoTec.WinForms.Internal.AdornmentItem eItem, DravoTec.WinForms.Internal.IGraphicsEx gx, ref Rectangle rParent, ref DravoTec.WinForms.Internal.AdornmentInfo ai, ref DravoTec.WinForms.Internal.PaintInfo pi)
		{
			// An empty colour paints the colour the host passes in.
			using (Brush brush = new SolidBrush(color.IsEmpty ? ai.clrExternal : color))
				gx.FillRectangle(brush, rParent);
			return (DravoTec.WinForms.Internal.AdornmentFlags)1;
		}
		/// <summary>
		/// A plain fill has no layout to compute, and its internal offset is always zero.
		/// </summary>
		void DravoTec.WinForms.Internal.IAdornment.RecalcLayout(DravoTec.WinForms.Internal.AdornmentItem eItem, ref Rectangle rUsed, ref Rectangle rParent, int nLayoutBorder)
		{
		}
		void DravoTec.WinForms.Internal.IAdornment.GetInternalOffset(DravoTec.WinForms.Internal.IAdornment ia, DockArea eDockArea, out int dx, out int dy)
		{
			dy = dx = 0;
		}
		DravoTec.WinForms.Internal.AdornmentFlags DravoTec.WinForms.Internal.IAdornment.Flags
		{
			get { return 0; }
		}
		DravoTec.WinForms.Internal.IAdornmentHost DravoTec.WinForms.Internal.IAdornment.Host
		{
			get { return iHost; }
			set { iHost = value; }
		}
		Color DravoTec.WinForms.Internal.IAdornment.Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// The getter returns the name of this type's assembly, and the setter discards its value.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName
		{
			get { return this.GetType().Assembly.GetName().Name; }
			set { }
		}
		[NotifyParentProperty(true), EldevexDescription("SolidBackground.Color")]
		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				// The dirty notice is sent only while a host is attached.
				if (iHost != null)
					iHost.OnAdornmentDirty(false, true);
			}
		}

		/// <summary>
		/// Nothing needs releasing, since each brush is created and disposed within its draw call.
		/// </summary>
		void IDisposable.Dispose()
		{
		}
	}
}
