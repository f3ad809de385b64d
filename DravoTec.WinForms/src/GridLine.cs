/*
 * Describes one level of gridlines and tick marks as a Line whose Visible and TickMark setters
 * repaint. The major flag picks the defaults: a major line defaults to visible and dotted, and a
 * minor one to hidden and solid. Style attributes are persisted under ColorsAndStyles, and Visible
 * and TickMark under General.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class GridLine: Line, IPersistable
	{
		private bool major;
		private bool visible;
		private TickMark tickMark;

		public GridLine(): this(null)
		{ }


		/// <summary>
		/// The tick mark starts as Outside, which matches the DefaultValue attribute and the
		/// default used when persisting.
		/// </summary>
		internal GridLine(IAmbient aAmbient): base(aAmbient, ElementColor.GridLines)
		{
			this.tickMark = TickMark.Outside;
		}


		void IPersistable.Serialize(bool writeMode, IPersistBase rv)
		{
			FileContents fc = (FileContents)rv.FileContents;

			if ((fc & FileContents.ColorsAndStyles) != 0)
			{
				Serialize(rv);
			}
			if ((fc & FileContents.General) != 0)
			{
				rv.Serialize("Visible", ref visible, DefaultVisible);
				// The returned value is assigned back, so after a load the field holds what was
				// read, with Outside as the default.
				this.tickMark = (TickMark)rv.Serialize("TickMark", this.tickMark, TickMark.Outside);
			}
		}

		/// <summary>
		/// Default visibility follows Major, so a major line shows unless turned off, and a minor
		/// line stays hidden unless turned on.
		/// </summary>
		private bool DefaultVisible
		{ get { return major; } }

		internal bool Major
		{
			get
			{
				return major;
			}

			set
			{
				major = value;
			}
		}

		protected override DashStyle DefaultStyle
		{
			get
			{
				if (major)
					return DashStyle.Dot;
				else
					return DashStyle.Solid;
			}
		}

		public override string ToString()
		{
			return "Gridlines and Tickmarks attributes";
		}

		/// <summary>
		/// Determines whether to display these grid lines and TickMarks.
		/// </summary>
		[
		EldevexDescription("GridLine.Visible"),
		NotifyParentProperty(true)
		]
		public bool Visible
		{
			get { return this.visible; }

			set
			{
				this.visible = value;
				Repaint();
			}
		}

		/// <summary>
		/// Determines grid TickMarks.
		/// </summary>
		[
		EldevexDescription("GridLine.TickMark"),
		DefaultValue(TickMark.Outside),
		NotifyParentProperty(true)
		]
		public TickMark TickMark
		{
			get { return this.tickMark; }

			set
			{
				this.tickMark = value;
				Repaint();
			}
		}

		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool ShouldSerializeVisible()
		{
			// For example, a minor line set visible compares true with a default of false, so the
			// designer persists it.
			return this.visible != DefaultVisible;
		}
	}
}
