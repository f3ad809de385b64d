/*
 * Paints a gradient background for a host by building a GDI+ linear, angled or radial brush from a
 * stored type, a list of colors and optional position and factor lists. ColorCollection keeps the
 * colors in order, and its first and last entries act as the start and end colors. FloatCollection
 * holds either blend positions or blend factors. The host assigns Host, RecalcLayout stores the
 * layout rectangle, and Draw turns the collections into a brush and fills the area. Property
 * setters call the host's OnAdornmentDirty so it can repaint, and the IPersistable Serialize
 * method passes every setting by name with its default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using EldevexDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

namespace DravoTec.WinForms.Adornments
{
	[TypeConverter(typeof(DravoTec.WinForms.Internal.InstanceDescriptorConverter))]
	public class GradientBackground : MarshalByRefObject, DravoTec.WinForms.Internal.IAdornment, DravoTec.WinForms.Internal.IPersistable, IBackgroundAdornment
	{
		/// <summary>
		/// Ordered color list in which index 0 is the start color and, once there are at least two
		/// entries, the last index is the end color. With more than two entries Draw switches to a
		/// multi-color blend.
		/// </summary>
		public class ColorCollection : ICollection
		{
			internal DravoTec.WinForms.Internal.IAdornmentHost adornmentHost = null;
			internal ArrayList colorList = null;

			public ColorCollection()
			{
				colorList = new ArrayList();
			}

			/// <summary>
			/// Reading past the end returns Color.Empty instead of throwing. Writing past the end
			/// first pads with Color.Empty, so on an empty list setting [2] adds entries 0, 1 and 2
			/// and then stores at index 2, leaving Count at 3.
			/// </summary>
			public Color this[int n]
			{
				get
				{
					if (n < colorList.Count)
						return (Color)colorList[n];
					return Color.Empty;
				}
				set
				{
					int length = colorList.Count;
					while (length <= n)
					{
						colorList.Add(Color.Empty);
						++length;
					}
					colorList[n] = value;
				}
			}
			/// <summary>
			/// Setting this on an empty list appends, so Count becomes 1 and the value is the start
			/// color.
			/// </summary>
			internal Color ColorFrom
			{
				get
				{
					if (colorList.Count > 0)
						return (Color)colorList[0];
					return Color.Empty;
				}
				set
				{
					if (colorList.Count > 0)
						colorList[0] = value;
					else
						colorList.Add(value);
				}
			}
			/// <summary>
			/// The getter returns Empty when there is only one entry, because that entry is the
			/// start color. The setter pads an empty list with an Empty start so the end lands at
			/// index 1. With Count 1 it appends, and otherwise it overwrites the last entry; for
			/// example, Count 0 gives [Empty, value].
			/// </summary>
			internal Color ColorTo
			{
				get
				{
					int length = colorList.Count;
					if (length > 1)
						return (Color)colorList[colorList.Count - 1];
					return Color.Empty;
				}
				set
				{
					if (colorList.Count == 0)
						colorList.Add(Color.Empty);
					if (colorList.Count > 1)
						colorList[colorList.Count - 1] = value;
					else
						colorList.Add(value);
				}
			}
			/// <summary>
			/// Copies the entries into a new typed Color array.
			/// </summary>
			internal Color[] Array
			{
				get
				{
					return (Color[])colorList.ToArray(typeof(Color));
				}
			}

			public void Clear()
			{
				colorList.Clear();
			}
			public void Add(Color color)
			{
				colorList.Add(color);
			}
#region ICollection Members

			void System.Collections.ICollection.CopyTo(System.Array array, int index)
			{
				colorList.CopyTo(array, index);
			}

			public int Count
			{
				get { return colorList.Count; }
			}

			bool System.Collections.ICollection.IsSynchronized
			{
				get { return colorList.IsSynchronized; }
			}

			object System.Collections.ICollection.SyncRoot
			{
				get { return colorList.SyncRoot; }
			}

#endregion

#region IEnumerable Members

			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return colorList.GetEnumerator();
			}

#endregion
			public void CopyTo(Color[] array, int index)
			{
				colorList.CopyTo(array, index);
			}
		}
		/// <summary>
		/// Float list with the same pad-on-write and default-on-read behavior as ColorCollection,
		/// here using 0.0f. It backs both the Position and the Factor lists.
		/// </summary>
		public class FloatCollection : ICollection
		{
			internal ArrayList floatList = null;

			public FloatCollection()
			{
				floatList = new ArrayList();
			}

			public float this[int n]
			{
				get
				{
					if (n < floatList.Count)
						return (float)floatList[n];
					return 0.0f;
				}
				set
				{
					int length = floatList.Count;
					while (length <= n)
					{
						floatList.Add(0.0f);
						++length;
					}
					floatList[n] = value;
				}
			}
			public void Clear()
			{
				floatList.Clear();
			}
			public void Add(float f)
			{
				floatList.Add(f);
			}

#region ICollection Members

			void System.Collections.ICollection.CopyTo(Array array, int index)
			{
				floatList.CopyTo(array, index);
			}

			public int Count
			{
				get { return floatList.Count; }
			}

			bool System.Collections.ICollection.IsSynchronized
			{
				get { return floatList.IsSynchronized; }
			}

			object System.Collections.ICollection.SyncRoot
			{
				get { return floatList.SyncRoot; }
			}

#endregion

#region IEnumerable Members

			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return floatList.GetEnumerator();
			}

#endregion
			public void CopyTo(float[] array, int index)
			{
				floatList.CopyTo(array, index);
			}
		}

		/// <summary>
		/// Percentage of the brush over which a two-color gradient reaches its end color when no
		/// explicit lists are given. With 20, Draw uses positions {0, 0.2, 1} and factors {0, 1,
		/// 1}, so the color ramps over the first fifth and then holds.
		/// </summary>
		private const int DEFAULT_EFFECT_AREA	= 20;
		private const float DEFAULT_ANGLE		= 45.0f;

		/// <summary>
		/// iColors always exists. iPosition and iFactor stay null until the Position or Factor
		/// getter or Serialize creates them, which is why Draw checks them for null.
		/// </summary>
		private ColorCollection iColors = new ColorCollection();
		private FloatCollection iPosition, iFactor;

		/// <summary>
		/// Last layout rectangle passed to RecalcLayout; when it is empty, Draw sizes the brush to
		/// the area being painted.
		/// </summary>
		private Rectangle rectProperties = new Rectangle();
		
		private DravoTec.WinForms.Internal.IAdornmentHost iHost = null;
		private GradientType eType;
		private float fAngle;
		private int iEffectArea;

		public GradientBackground() : this(GradientType.Vertical)
		{}

		public GradientBackground(GradientType type)
		{
			this.eType = type;
			this.fAngle = DEFAULT_ANGLE;
			this.iEffectArea = DEFAULT_EFFECT_AREA;
		}
		public override string ToString()
		{
			return "Gradient";
		}
#region IPersist Members
		/// <summary>
		/// bSerialize is not read here, so the direction is left to iPersist. Each call passes a
		/// name, the current field and a default, and for Type and the three collections the
		/// returned object replaces the field.
		/// </summary>
		void DravoTec.WinForms.Internal.IPersistable.Serialize(bool bSerialize, DravoTec.WinForms.Internal.IPersistBase iPersist)
		{
			this.eType = (GradientType)iPersist.Serialize("Type", this.eType, GradientType.Vertical);
			iPersist.Serialize("Angle", ref fAngle, DEFAULT_ANGLE);
			iPersist.Serialize("EffectArea", ref this.iEffectArea, DEFAULT_EFFECT_AREA);
			iColors = (ColorCollection)iPersist.Serialize("Colors", iColors, null, (DravoTec.WinForms.Internal.ObjFlags)68);
			iPosition = (FloatCollection)iPersist.Serialize("Position", iPosition, null, (DravoTec.WinForms.Internal.ObjFlags)68);
			this.iFactor = (FloatCollection)iPersist.Serialize("Factor", this.iFactor, null, (DravoTec.WinForms.Internal.ObjFlags)68);
		}
#endregion
#region IAdornment Members
		/// <summary>
		/// Wraps the Graphics in a GraphicsEx with fresh info structures and routes the call to the
		/// explicit IAdornment.Draw. It then clears gx.Graphics so the wrapper no longer refers to
		/// the caller's Graphics.
		/// </summary>
		public void Draw(Graphics g, Rectangle r, Color clrExternal)
		{
			DravoTec.WinForms.Internal.GraphicsEx gx = new DravoTec.WinForms.Internal.GraphicsEx(g);
			DravoTec.WinForms.Internal.AdornmentInfo ai = new DravoTec.WinForms.Internal.AdornmentInfo();
			ai.clrExternal = clrExternal;
			DravoTec.WinForms.Internal.PaintInfo pi = new DravoTec.WinForms.Internal.PaintInfo();
			pi.adornment = this;
			pi.gx = gx;
			((DravoTec.WinForms.Internal.IAdornment)this).Draw(DravoTec.WinForms.Internal.AdornmentItem.No, gx, ref r, ref ai, ref pi);
			gx.Graphics = null;
		}

		/// <summary>
		/// Works in stages: pick the brush rectangle, build a ColorBlend (for more than two colors)
		/// or a Blend (for two or fewer), create the brush for eType, fill rParent and dispose the
		/// brush. Every path returns the flag value 1.
		/// </summary>
		DravoTec.WinForms.Internal.AdornmentFlags DravoTec.WinForms.Internal.IAdornment.Draw(DravoTec.WinForms.Internal.AdornmentItem eItem, DravoTec.WinForms.Internal.IGraphicsEx gx, ref Rectangle rParent, ref DravoTec.WinForms.Internal.AdornmentInfo ai, ref DravoTec.WinForms.Internal.PaintInfo pi)
		{
			Rectangle rectBrush = new Rectangle();
			Blend blend = null;
			ColorBlend colorBlend = null;
			float[] arrPositions = null;
			Color[] arrColors = null;
			float fRatio = 0.0f;
			int i = 0;
			float[] arrFactors = null, arrIntPositions = null;

			Brush brush = null;
			Color colorFrom = Color.Empty, colorTo = Color.Empty;
			bool fRadial = false;
			LinearGradientMode linearMode = LinearGradientMode.Horizontal;

			LinearGradientBrush vbrush = null, hbrush = null;
			GraphicsPath path = null;
			PathGradientBrush vRadialBrush = null;
			// With no stored layout rectangle the brush spans the area being painted. A stored
			// rectangle is shifted by the offset so the gradient keeps its position when only part
			// of the area is repainted.
			if (this.rectProperties.IsEmpty)
				rectBrush = rParent;
			else
			{
				rectBrush = this.rectProperties;
				// With bit 512 of paintBar clear, the stored rectangle is shifted by the offset.
				// With 512 set and 4 clear, the painted area is used instead. With both bits set,
				// the stored rectangle is used unshifted.
				if (((int)pi.paintBar & 512) == 0)
				{
					rectBrush.X = this.rectProperties.X - ai.ptOffset.X;
					rectBrush.Y = this.rectProperties.Y - ai.ptOffset.Y;
				}
				else if (((int)pi.paintBar & 4) == 0)
					rectBrush = rParent;
			}
			// Returns before any brush is built, because LinearGradientBrush rejects a rectangle
			// with zero width or height.
			if (rectBrush.Width == 0 || rectBrush.Height == 0)
				return (DravoTec.WinForms.Internal.AdornmentFlags)1;

			// Multi-color path: stored positions are used only when their count matches the color
			// count; otherwise the positions are spread evenly. For four colors the ratio is 1/3,
			// giving 0, 0.333 and 0.667, and the last position is then forced to exactly 1.0
			// because ColorBlend positions must end at 1.
			if (this.iColors.Count > 2) 
			{
				arrColors = new Color[this.iColors.Count];
				this.iColors.CopyTo(arrColors, 0);
				if (iPosition == null || iPosition.Count != arrColors.Length) 
				{
					arrPositions = new float[arrColors.Length];
					fRatio = 1.0f / (arrPositions.Length - 1);
					for (i = 0; i < arrPositions.Length; i++)
						arrPositions[i] = i * fRatio;
					arrPositions[arrPositions.Length - 1] = 1.0f;
				}
				else
				{
					arrPositions = new float[iPosition.Count];
					iPosition.CopyTo(arrPositions, 0);
				}
				colorBlend = new ColorBlend(arrColors.Length);
				colorBlend.Colors = arrColors;
				colorBlend.Positions = arrPositions;
			}
			else
			{
				// Two-color path: positions and factors come from the stored lists, or else from
				// the EffectArea triple. When EffectArea is 100 and no lists are stored, both stay
				// null and the brush keeps its plain linear ramp. A Blend is applied only when
				// both arrays exist and have the same length; for example, EffectArea 50 gives
				// positions {0, 0.5, 1} with factors {0, 1, 1}.
				arrIntPositions = arrFactors = null;
				if (iPosition != null && iPosition.Count > 0)
				{
					arrIntPositions = new float[iPosition.Count];
					iPosition.CopyTo(arrIntPositions, 0);
				}
				else if (this.iEffectArea != 100)
					arrIntPositions = new float[]{0, this.iEffectArea / 100f, 1.0f};
				if (this.iFactor != null && this.iFactor.Count > 0)
				{
					arrFactors = new float[this.iFactor.Count];
					this.iFactor.CopyTo(arrFactors, 0);
				}
				else if (this.iEffectArea != 100)
					arrFactors = new float[]{0, 1.0f, 1.0f};
				if (arrFactors != null && arrIntPositions != null && arrFactors.Length == arrIntPositions.Length)
				{
					blend = new Blend(arrIntPositions.Length);
					blend.Factors = arrFactors;
					blend.Positions = arrIntPositions;
				}
			}

			// Uses the public properties so that empty stored colors fall back to the host's
			// ambient light and dark colors.
			colorFrom = this.ColorFrom;
			colorTo = this.ColorTo;
			switch (this.eType)
			{
				case GradientType.Horizontal:
					linearMode = LinearGradientMode.Horizontal;
					break;
				case GradientType.Vertical:
					linearMode = LinearGradientMode.Vertical;
					break;
				case GradientType.BackwardDiagonal:
					linearMode = LinearGradientMode.BackwardDiagonal;
					break;
				case GradientType.ForwardDiagonal:
					linearMode = LinearGradientMode.ForwardDiagonal;
					break;
				// The angled brush is built here with fAngle, which is why the linear block below
				// skips GradientType.Angled.
				case GradientType.Angled:
					hbrush = new LinearGradientBrush(rectBrush, colorFrom, colorTo, this.fAngle, true);
					if (blend != null)
						hbrush.Blend = blend;
					else if (colorBlend != null)
						hbrush.InterpolationColors = colorBlend;
					brush = hbrush;
					break;
				// The ellipse is inscribed in the brush rectangle, with colorFrom at its edge and
				// colorTo at its center. The path is disposed once the brush has been created from
				// it.
				case GradientType.Radial:
					path = new GraphicsPath();
					path.AddEllipse(rectBrush);
					vRadialBrush = new PathGradientBrush(path);
					if (blend != null)
						vRadialBrush.Blend = blend;
					else if (colorBlend != null)
						vRadialBrush.InterpolationColors = colorBlend;
					brush = vRadialBrush;
					vRadialBrush.SurroundColors = new Color[]{colorFrom};
					vRadialBrush.CenterColor = colorTo;
					path.Dispose();
					fRadial = true;
					break;
				// An unknown type paints nothing.
				default:
					return (DravoTec.WinForms.Internal.AdornmentFlags)1;
			}

			if (!fRadial && this.eType != GradientType.Angled) 
			{
				vbrush = new LinearGradientBrush(rectBrush, colorFrom, colorTo, linearMode);
				if (blend != null)
					vbrush.Blend = blend;
				else if (colorBlend != null)
					vbrush.InterpolationColors = colorBlend;
				brush = vbrush;
			}

			// A path gradient paints only inside the ellipse, so the rectangle is first filled
			// with the edge color to cover the corners outside it.
			if (fRadial) 
			{
				SolidBrush solidBrush = new SolidBrush(colorFrom);
				gx.FillRectangle(solidBrush, rParent);
				solidBrush.Dispose();
			}
			// Fills the painted area rParent while the gradient stays aligned to rectBrush, so
			// only part of a larger gradient may show.
			gx.FillRectangle(brush, rParent);
			brush.Dispose();
			return (DravoTec.WinForms.Internal.AdornmentFlags)1;
		}
		/// <summary>
		/// Only stores rParent for later Draw calls; rUsed is left unchanged.
		/// </summary>
		void DravoTec.WinForms.Internal.IAdornment.RecalcLayout(DravoTec.WinForms.Internal.AdornmentItem eItem, ref Rectangle rUsed, ref Rectangle rParent, int nLayoutBorder)
		{
			this.rectProperties = rParent;
		}
		void DravoTec.WinForms.Internal.IAdornment.GetInternalOffset(DravoTec.WinForms.Internal.IAdornment ia, DockArea eDockArea, out int dx, out int dy)
		{
			dy = dx = 0;
		}
		DravoTec.WinForms.Internal.AdornmentFlags DravoTec.WinForms.Internal.IAdornment.Flags
		{
			get { return 0; }
		}
		/// <summary>
		/// Also hands the host to the color collection.
		/// </summary>
		DravoTec.WinForms.Internal.IAdornmentHost DravoTec.WinForms.Internal.IAdornment.Host
		{
			get
			{
				return iHost;
			}
			set
			{
				this.iHost = value;
				iColors.adornmentHost = value;
			}
		}
		/// <summary>
		/// The getter returns the stored start entry with no ambient fallback, and the setter
		/// writes the end entry.
		/// </summary>
		Color DravoTec.WinForms.Internal.IAdornment.Color
		{
			get
			{
				return iColors.ColorFrom;
			}
			set
			{
				iColors.ColorTo = value;
			}
		}
#endregion
		/// <summary>
		/// Reports the name of the assembly that declares the runtime type. The setter ignores its
		/// value, and ShouldSerializeAssemblyName keeps the property out of designer output.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName
		{
			get
			{
				return this.GetType().Assembly.GetName().Name;
			}
			set
			{
			}
		}
		/// <summary>
		/// When the stored start color is empty and the host has a FrameAmbient, the getter returns
		/// the ambient Light color. The stored entry stays empty, so the color keeps following the
		/// ambient.
		/// </summary>
		[NotifyParentProperty(true), EldevexDescription("GradientBackground.ColorFrom")]
		public Color ColorFrom
		{
			get
			{
				Color color = iColors.ColorFrom;
				if (color.IsEmpty && this.iHost != null && this.iHost.FrameAmbient != null)
					return this.iHost.FrameAmbient.GetElementColor(DravoTec.WinForms.Internal.ElementColor.Light);
				return color;
			}
			set
			{
				iColors.ColorFrom = value;
				if (this.iHost != null)
					this.iHost.OnAdornmentDirty(false, false);
			}
		}
		/// <summary>
		/// Same fallback as ColorFrom, but using the ambient Dark color.
		/// </summary>
		[NotifyParentProperty(true), EldevexDescription("GradientBackground.ColorTo")]
		public Color ColorTo
		{
			get
			{
				Color color = iColors.ColorTo;
				if (color.IsEmpty && this.iHost != null && this.iHost.FrameAmbient != null)
					return this.iHost.FrameAmbient.GetElementColor(DravoTec.WinForms.Internal.ElementColor.Dark);
				return color;
			}
			set
			{
				iColors.ColorTo = value;
				if (this.iHost != null)
					this.iHost.OnAdornmentDirty(false, false);
			}
		}
		/// <summary>
		/// Returns the live collection. Changing it directly does not notify the host.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColorCollection Colors
		{
			get
			{
				return this.iColors;
			}
		}
		/// <summary>
		/// Created on first access, which lets designers and callers fill it without a null check.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FloatCollection Position
		{
			get
			{
				if (this.iPosition == null)
					this.iPosition = new FloatCollection();
				return this.iPosition;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FloatCollection Factor
		{
			get
			{
				if (this.iFactor == null)
					this.iFactor = new FloatCollection();
				return this.iFactor;
			}
		}
		[DefaultValue(DEFAULT_ANGLE), EldevexDescription("GradientBackground.Angle"), NotifyParentProperty(true)]
		public float Angle
		{
			get
			{
				return this.fAngle;
			}
			set
			{
				this.fAngle = value;
				if (this.iHost != null)
					this.iHost.OnAdornmentDirty(false, false);
			}
		}
		[DefaultValue(GradientType.Vertical), EldevexDescription("GradientBackground.Type"), NotifyParentProperty(true)]
		public GradientType Type
		{
			get
			{
				return this.eType;
			}
			set
			{
				this.eType = value;
				if (this.iHost != null)
					this.iHost.OnAdornmentDirty(false, false);
			}
		}
		/// <summary>
		/// Clamped to the range 0–100, so 150 becomes 100 and -5 becomes 0. A value of 100 turns
		/// off the default two-color blend in Draw.
		/// </summary>
		[DefaultValue(20), EldevexDescription( "GradientBackground.Type"), NotifyParentProperty(true)]
		public int EffectArea
		{
			get
			{
				return this.iEffectArea;
			}
			set
			{
				this.iEffectArea = Math.Min(value, 100);
				this.iEffectArea = Math.Max(this.iEffectArea, 0);
				if (this.iHost != null)
				{
					this.iHost.OnAdornmentDirty(false, false);
				}
			}
		}
		/// <summary>
		/// Designer hook: only a stored non-empty start entry is persisted, never the ambient
		/// fallback. The matching reset empties the entry but keeps it, so Count does not change.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColorFrom()
		{
			if (iColors.Count == 0)
				return false;
			return !iColors[0].IsEmpty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorFrom()
		{
			if (iColors.Count != 0)
				iColors[0] = Color.Empty;
		}
		/// <summary>
		/// Needs at least two entries, matching the ColorTo getter, so a lone start color is never
		/// treated as the end color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColorTo()
		{
			int length = iColors.Count;
			if (length <= 1)
				return false;
			return !iColors[length - 1].IsEmpty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorTo()
		{
			int length = iColors.Count;
			if (length > 1)
				iColors[length - 1] = Color.Empty;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAssemblyName()
		{
			return false;
		}
#region IDisposable Members

		void IDisposable.Dispose()
		{
			// nothing to do
		}

#endregion
	}
}
