/*
 * Draws one built-in edge style, either around a whole rectangle or as a strip along one docked
 * side. The chosen style is turned into edge-type bits (BuiltinType, BuiltinTypeOpp) and side
 * flags (BorderFlags), which SimpleBorderCore uses both to paint (IAdornment.Draw) and to measure
 * (RecalcLayout). Both paths take the thickness out of the rectangle they are given. The host is
 * set through IAdornment.Host and may be null. When present, it supplies the fallback border color
 * and is told through OnAdornmentDirty whenever a property changes. IPersistable.Serialize reads
 * and writes the same three fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Microsoft.Win32;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;
using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// A class of adorment that draws a border.
	/// </summary>
	[TypeConverter (typeof (SimpleBorderConverter))]
	public sealed class SimpleBorder : MarshalByRefObject, IAdornment, IPersistable, IBorderAdornment
	{
		/// <summary>
		/// Selected style; None makes Draw skip every edge and makes RecalcLayout return without
		/// shrinking anything.
		/// </summary>
		SimpleBorderType	borderType;
		/// <summary>
		/// Explicit color; Color.Empty means fall back to the host's ambient border color, or
		/// during drawing to the caller's external color.
		/// </summary>
		Color				clr;
		bool				intOpp;
		/// <summary>
		/// Null until assigned through IAdornment.Host; while null, setters notify nobody and Color
		/// returns the stored value.
		/// </summary>
		IAdornmentHost		host;

		/// <summary>
		/// Defaults to the Color style with an empty color, so the border takes its color from the
		/// host or the caller.
		/// </summary>
		public SimpleBorder ()
			: this (SimpleBorderType.Color)
		{
		}

		public SimpleBorder (SimpleBorderType type, Color clr)
		{
			borderType = type;
			this.clr = clr;
		}

		public SimpleBorder (SimpleBorderType type)
			:this (type, Color.Empty)
		{
		}

		void IPersistable.Serialize (bool writeMode, IPersistBase p)
		{
			// The same three calls serve both directions: Type is taken from the returned value,
			// while Color and InternalOpposite are passed by ref.
			borderType = (SimpleBorderType) p.Serialize ("Type", borderType, SimpleBorderType.Color);
			p.Serialize ("Color", ref clr);
			p.Serialize ("InternalOpposite", ref intOpp, false);
		}

		// IAdornment
		AdornmentFlags IAdornment.Flags
		{
			// Containable is always set; Shadable is added only for styles ordered at or before
			// Light in the enum.
			get { return AdornmentFlags.Containable | (borderType <= SimpleBorderType.Light ? AdornmentFlags.Shadable : 0); }
		}
		IAdornmentHost IAdornment.Host
		{
			get { return host; }
			set { this.host = value; }
		}

		/// <summary>
		/// r is a value copy, so the caller's rectangle is not changed; bNoBack keeps the
		/// background unpainted unless the clear-back condition below holds.
		/// </summary>
		public void Draw (Graphics g, Rectangle r, Color clrExternal)
		{
			GraphicsEx gx = new GraphicsEx (g);
			AdornmentInfo	inf;

			inf = new AdornmentInfo ();
			inf.clrExternal = clrExternal;
			inf.bNoBack = true;

			PaintInfo	pai;

			pai = new PaintInfo ();
			pai.adornment = this;
			pai.gx = gx;

			((IAdornment) this).Draw (AdornmentItem.Border, gx, ref r, ref inf, ref pai);
			// Detaches the caller's Graphics from the wrapper once painting ends.
			gx.Graphics = null;
		}
		AdornmentFlags IAdornment.Draw (AdornmentItem item, IGraphicsEx gx, ref Rectangle rect, ref AdornmentInfo inf, ref PaintInfo pai)
		{
			DockArea			dockBorder;
			BorderCoreFlag		edgef;
			BorderCoreType		edge;
			Color				clr;
			Rectangle			rPaint0, rPaint;
			int					adornMoveX, adornMoveY;
			int					extsx, extsy;
			BorderCoreType		edgeOpp;
			bool				bClearBackOk;
			bool				bClearBack;

			if (borderType != SimpleBorderType.None)
			{
				// For dock borders nParam carries the docked side as an int.
				dockBorder		= (DockArea) inf.nParam;

				edgef	= this.BorderFlags (item, dockBorder);
				edge	= this.BuiltinType;
				clr		= this.Color;

				// The Color getter has already tried the host, so this last fallback only applies
				// with no host and no explicit color.
				if (clr.IsEmpty)
					clr = inf.clrExternal;

				switch (item)
				{
					case AdornmentItem.Border:
						SimpleBorderCore.DrawEdge (gx, ref rect, edge, edgef, clr, false);
						break;

					case AdornmentItem.DockBorder:
						// CalcEdge on a zero rectangle yields the edge size as a negative width
						// and height, so negating them gives the strip thickness.
						rPaint0 = new Rectangle (0, 0, 0, 0);
						rPaint = rect;
						bClearBackOk = true;

						// Concave styles draw only their Left or Top side and skip the
						// outside-offset stretch below.
						if (edge == (BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter) ||
							edge == (BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter))
							// if a concave border, we must draw over it to get a good border (this will eliminate ugly white lines)
						{
							bClearBackOk = false;
							edgef &= ~(BorderCoreFlag.Right | BorderCoreFlag.Bottom);
						}
						else if ((edge & BorderCoreType.Flat) == 0)
						{
							edgef |= BorderCoreFlag.Swap;
						}
						else
						{
							edgef &= ~(BorderCoreFlag.Right | BorderCoreFlag.Bottom);
						}

						SimpleBorderCore.CalcEdge (ref rPaint0, edge, edgef, true);
						extsx = - rPaint0.Width;
						extsy = - rPaint0.Height;

						// Narrows rPaint to a strip of the measured thickness, placed on the far
						// side for Left and Top docks; e.g. rect X=0, Width=100, thickness 2, Left
						// dock gives X=98, Width=2.
						if (BorderHelpers.IsVertical (dockBorder))
						{
							if (dockBorder == DockArea.Left)
								rPaint.X = rPaint.Right - extsx;
							rPaint.Width = extsx;
						}
						else
						{
							if (dockBorder == DockArea.Top)
								rPaint.Y = rPaint.Bottom - extsy;
							rPaint.Height = extsy;
						}

						// Stretches the strip along its length by the outer adornment's offsets so
						// it reaches that container's own edges.
						if (inf.adornmentOutside != null && bClearBackOk)
						{
							inf.adornmentOutside.GetInternalOffset (this, dockBorder, out adornMoveX, out adornMoveY);

							if (BorderHelpers.IsVertical (dockBorder))
							{
								rPaint.Y -= adornMoveX;
								rPaint.Height += adornMoveX + adornMoveY;
							}
							else
							{
								rPaint.X -= adornMoveX;
								rPaint.Width += adornMoveX + adornMoveY;
							}
						}

						SimpleBorderCore.DrawEdge (gx, ref rPaint, edge, edgef, clr, false);

						// Removes the painted strip from rect: a Right dock moves X forward, a
						// Left dock only loses width, matching where rPaint was placed.
						if (BorderHelpers.IsVertical (dockBorder))
						{
							if (dockBorder == DockArea.Right)
								rect.X += extsx;
							rect.Width -= extsx;
						}
						else
						{
							if (dockBorder == DockArea.Bottom)
								rect.Y += extsy;
							rect.Height -= extsy;
						}
						break;

					case AdornmentItem.InternalBorder:
						// With InternalOpposite the opposite style replaces the normal one and is
						// drawn once; otherwise a non-flat style draws the opposite edge first and
						// the normal edge inside it, as rect is passed by ref.
						edgeOpp = this.BuiltinTypeOpp ();

						if (InternalOpposite)
							edge = edgeOpp;
						else if ((edge & BorderCoreType.Flat) == 0)
							SimpleBorderCore.DrawEdge (gx, ref rect, edgeOpp, edgef, clr, false);

						SimpleBorderCore.DrawEdge (gx, ref rect, edge, edgef, clr, false);
						break;
				}
			}

			// Clears the background only for an internal dock border whose back color differs from
			// the external color and is not transparent, and only when bit 4 of paintBar is set; a
			// false bNoBack always clears.
			bClearBack = inf.dockBorder == DockBorder.Internal &&
						 inf.clrBack != inf.clrExternal &&
						 inf.clrBack != Color.Transparent;

			if (!inf.bNoBack || (bClearBack && ((int) pai.paintBar & 4) != 0))
			{
				BorderHelpers.PaintBackground (ref pai, ref rect, pai.adornmentBack, inf.clrBack);
			}

			// Reports Drawn even for the None style.
			return	AdornmentFlags.Drawn;
		}
		/// <summary>
		/// Shrinks outside by the thickness that Draw will paint, clearing Right and Bottom under
		/// the same style conditions as Draw.
		/// </summary>
		void IAdornment.RecalcLayout (AdornmentItem item, ref Rectangle outside, ref Rectangle inside, int dockArea)
		{
			if (borderType == SimpleBorderType.None)
				return;

			DockArea dockBorder = (DockArea) dockArea;

			BorderCoreFlag edgef;
			BorderCoreType edge;
			// Keeps the original position so that Left and Top docks take their thickness from the
			// far side, as Draw places their strip there.
			Rectangle rtTemp = outside;

			edgef = this.BorderFlags (item, dockBorder);
			edge = this.BuiltinType;

			if (item == AdornmentItem.DockBorder)
			{
				if (edge == (BorderCoreType.RaisedInner |
							 BorderCoreType.SunkenOuter) ||
					edge == (BorderCoreType.SunkenInner |
							 BorderCoreType.RaisedOuter) ||
					(edge & BorderCoreType.Flat) != 0)
				{
					edgef &= ~(BorderCoreFlag.Right | BorderCoreFlag.Bottom);
				}
			}

			SimpleBorderCore.CalcEdge (ref outside, edge, edgef, true);

			if (item == AdornmentItem.DockBorder)
			{
				if (dockBorder == DockArea.Left)
					outside.X = rtTemp.X;
				else if (dockBorder == DockArea.Top)
					outside.Y = rtTemp.Y;
			}
			else if (item == AdornmentItem.InternalBorder && !intOpp && (edge & BorderCoreType.Flat) == 0)
			{
				// A second inset for the two-layer internal border, under the same condition in
				// which Draw paints the extra opposite edge.
				SimpleBorderCore.CalcEdge (ref outside, edge, edgef, true);
			}
		}
		/// <summary>
		/// Counts the Outer and Inner bits (0 to 2) as the offset; for Top and Left the end offset
		/// is one less, e.g. with both bits present start is 2 and end is 1.
		/// </summary>
		void IAdornment.GetInternalOffset (IAdornment adornContainer, DockArea dockBorder, out int start, out int end)
		{
			BorderCoreFlag edgef;
			edgef = this.BorderFlags (AdornmentItem.DockBorder, dockBorder);
			BorderCoreType edge = this.BuiltinType;

			int iStart = 0;

			if ((edge & BorderCoreType.Outer) != 0)
			{
				iStart += 1;
			}

			if ((edge & BorderCoreType.Inner) != 0)
			{
				iStart += 1;
			}

			start = iStart;
			end = iStart;
			if (dockBorder == DockArea.Top ||
				dockBorder == DockArea.Left)
			{
				end -= 1;
			}
		}

		// IDisposable
		void IDisposable.Dispose ()
		{
		}

		public override string ToString ()
		{
			return "Simple Border";
		}

		[Browsable (false),
		 EditorBrowsable (EditorBrowsableState.Never)]
		 public string AssemblyName
		{
			// Returns the simple name of the assembly defining this type; assignments are ignored.
			get { return this.GetType ().Assembly.GetName ().Name; }
			set {}
		}
		
		[SfxDescription ("SimpleBorder.Color"),
		System.ComponentModel.DesignerSerializationVisibility (
			System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.NotifyParentProperty (true)]
		public Color Color
		{
			get
			{
				// With no explicit color and no host, Color.Empty is returned.
				if (this.clr.IsEmpty)
				{
					if (this.host != null)
					{
						return this.host.FrameAmbient.GetElementColor (ElementColor.Border);
					}
				}
				return clr;
			}
			set
			{
				this.clr = value;
				if (this.host != null)
				{
					// Color changes notify with false,false; Type and InternalOpposite, which
					// change what RecalcLayout measures, notify with true,true.
					this.host.OnAdornmentDirty (false, false);
				}
			}
		}

		[DefaultValue (false),
		 SfxDescription ("SimpleBorder.InternalOpposite")]
		public bool InternalOpposite
		{
			get { return intOpp; }
			set 
			{ 
				this.intOpp = value;
				if (this.host != null)
				{
					this.host.OnAdornmentDirty (true, true);
				}
			}
		}

		[DefaultValue (SimpleBorderType.Color), 
		SfxDescription ("SimpleBorder.Type"),
		System.ComponentModel.DesignerSerializationVisibility (System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.NotifyParentProperty (true)]
		public SimpleBorderType Type
		{
			get
			{
				return this.borderType;
			}
			set
			{
				this.borderType = value;
				if (this.host != null)
				{
					this.host.OnAdornmentDirty (true, true);
				}
			}
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		public bool ShouldSerializeColor ()
		{
			// Only an explicit color is written, so the host's ambient fallback is never persisted
			// as a fixed value.
			return !this.clr.IsEmpty;
		}

		// helper functions

		private BorderCoreFlag BorderFlags (AdornmentItem item, DockArea dockIn)
		{
			// Dock borders get only the pair of sides across their docking axis; Left and Right
			// docks share one flag set, as do Top and Bottom. Every other item gets all four
			// sides.
			if (item == AdornmentItem.DockBorder)
			{
				switch (dockIn)
				{
					case DockArea.Left:
						return	BorderCoreFlag.Left  | BorderCoreFlag.Right | BorderCoreFlag.Adjust;
					case DockArea.Right:
						return	BorderCoreFlag.Left  | BorderCoreFlag.Right | BorderCoreFlag.Adjust;
					case DockArea.Top:
						return	BorderCoreFlag.Top | BorderCoreFlag.Bottom | BorderCoreFlag.Adjust;
					case DockArea.Bottom:
						return	BorderCoreFlag.Top | BorderCoreFlag.Bottom | BorderCoreFlag.Adjust;
				}
			}
			return	BorderCoreFlag.Top | BorderCoreFlag.Left | BorderCoreFlag.Right | BorderCoreFlag.Bottom | BorderCoreFlag.Adjust;
		}

		/// <summary>
		/// Maps the style to edge bits; None and any unlisted value give 0, meaning no edge.
		/// </summary>
		private BorderCoreType BuiltinType
		{
			get
			{
				switch (borderType)
				{
					default: return 0;
					case SimpleBorderType.SunkenOuter:
						return BorderCoreType.SunkenOuter;
					case SimpleBorderType.SunkenInner:
						return BorderCoreType.SunkenInner;
					case SimpleBorderType.RaisedOuter:
						return BorderCoreType.RaisedOuter;
					case SimpleBorderType.RaisedInner:
						return BorderCoreType.RaisedInner;
					case SimpleBorderType.Raised:
						return BorderCoreType.RaisedInner | BorderCoreType.RaisedOuter;
					case SimpleBorderType.Etched:
						return BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter;
					case SimpleBorderType.Bump:
						return BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter;
					case SimpleBorderType.Sunken:
						return BorderCoreType.SunkenInner | BorderCoreType.SunkenOuter;
					case SimpleBorderType.Dark:
						return BorderCoreType.DarkOuter;
					case SimpleBorderType.Light:
						return BorderCoreType.LightOuter;
					case SimpleBorderType.Color:
						return BorderCoreType.Outer | BorderCoreType.Flat;
				}
			}
		}

		/// <summary>
		/// Swaps raised and sunken for each one-sided or fully raised or sunken style; Etched,
		/// Bump, Dark, Light and Color map to the same bits as BuiltinType.
		/// </summary>
		private BorderCoreType BuiltinTypeOpp ()
		{
			switch (borderType)
			{
				default: return 0;
				case SimpleBorderType.SunkenOuter:
					return BorderCoreType.RaisedOuter;
				case SimpleBorderType.SunkenInner:
					return BorderCoreType.RaisedInner;
				case SimpleBorderType.RaisedOuter:
					return BorderCoreType.SunkenOuter;
				case SimpleBorderType.RaisedInner:
					return BorderCoreType.SunkenInner;
				case SimpleBorderType.Raised:
					return BorderCoreType.SunkenInner | BorderCoreType.SunkenOuter;
				case SimpleBorderType.Etched:
					return BorderCoreType.RaisedInner | BorderCoreType.SunkenOuter;
				case SimpleBorderType.Bump:
					return BorderCoreType.SunkenInner | BorderCoreType.RaisedOuter;
				case SimpleBorderType.Sunken:
					return BorderCoreType.RaisedInner | BorderCoreType.RaisedOuter;
				case SimpleBorderType.Dark:
					return BorderCoreType.DarkOuter;
				case SimpleBorderType.Light:
					return BorderCoreType.LightOuter;
				case SimpleBorderType.Color:
					return BorderCoreType.Outer | BorderCoreType.Flat;
			}
		}
	};
}
