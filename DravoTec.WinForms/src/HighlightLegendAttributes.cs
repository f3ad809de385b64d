using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Highlighting settings of a bar (legend box, data grid): when enabled, the bar's mouse
	/// events are handed to the chart's highlight manager, and the bar (its Target) hears of the
	/// chart's highlight changes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HighlightLegendAttributes : IRequiresAmbient, IPersistable
	{
		IAmbient ambient;
		IHighlightTarget target;
		Control control;
		bool enabled = true;

		internal HighlightLegendAttributes() : this(null) { }

		internal HighlightLegendAttributes(IHighlightTarget target)
		{
			this.target = target;
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			Unhook();
			this.ambient = ambient;
			Hook();
		}

		void Hook()
		{
			if (HighlightManager != null && target != null)
				HighlightManager.Highlighted += new HighlightEventHandler(target.OnHighlight);
		}

		void Unhook()
		{
			if (HighlightManager != null && target != null)
				HighlightManager.Highlighted -= new HighlightEventHandler(target.OnHighlight);
		}

		internal IHighlightTarget Target
		{
			get { return target; }
			set { Unhook(); target = value; Hook(); }
		}

		/// <summary>The control the bar is shown on; hover positions are read against it.</summary>
		internal Control Control { get { return control; } set { control = value; } }

		internal IHighlightManager HighlightManager
		{
			get { return ambient == null ? null : ambient.HighlightManager; }
		}

		/// <summary>Gets or sets whether the mouse over the bar highlights chart elements.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (!value && HighlightManager != null)
					HighlightManager.ClearHighlight(target);
			}
		}

		bool Active { get { return enabled && HighlightManager != null; } }

		internal void mouseMove(MouseEventArgs e, IHighlightSource source)
		{
			if (Active)
				HighlightManager.OnMouseMove(e.X, e.Y, source);
		}

		/// <summary>A left click highlights what is under the mouse at once.</summary>
		internal void mouseUp(MouseEventArgs e, IHighlightSource source)
		{
			if (!Active || e.Button != MouseButtons.Left)
				return;
			HighlightEventArgs args = new HighlightEventArgs();
			if (source.IsHighlight(ambient as Chart, new Point(e.X, e.Y), args))
				HighlightManager.HighlightItem(source, args);
		}

		internal void mouseLeave(IHighlightSource source)
		{
			if (Active)
				HighlightManager.OnMouseLeave(source);
		}

		internal void mouseEnter(IHighlightSource source)
		{
			if (Active)
				HighlightManager.OnMouseEnter(source);
		}

		internal void mouseHover(IHighlightSource source)
		{
			if (Active && control != null)
				HighlightManager.OnMouseHover(control, source);
		}

		/// <summary>A bar that is hidden drops the highlight it started.</summary>
		internal void resetMouse(bool visible)
		{
			if (!visible && HighlightManager != null)
				HighlightManager.ClearHighlight(target);
		}

		/// <summary>A chart-wide highlight change repaints the bar.</summary>
		internal void ChangeMode(HighlightModes mode)
		{
			if (control != null)
				control.Invalidate();
		}

		/// <summary>Locks (positive change) or unlocks highlighting, e.g. while a cell is edited.</summary>
		internal void Lock(int change)
		{
			if (HighlightManager != null)
				HighlightManager.Lock(change);
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Enabled", ref enabled, true);
		}

		public override string ToString() { return string.Empty; }
	}

	/// <summary>
	/// Highlighting settings of the data grid: which cells highlight and whether at once.
	/// </summary>
	public sealed class HighlightDataGridAttributes : HighlightLegendAttributes, IPersistable
	{
		DataGridHighlightStyle dataCells = DataGridHighlightStyle.Auto;
		bool immediate;

		HighlightDataGridAttributes() : base(null) { }

		internal HighlightDataGridAttributes(IHighlightTarget target) : base(target) { }

		/// <summary>Gets or sets what a value cell under the mouse highlights.</summary>
		[DefaultValue(DataGridHighlightStyle.Auto), NotifyParentProperty(true)]
		public DataGridHighlightStyle DataCells { get { return dataCells; } set { dataCells = value; } }

		/// <summary>Gets or sets whether cells highlight as soon as the mouse reaches them.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Immediate { get { return immediate; } set { immediate = value; } }

		/// <summary>Highlights a series or point of the chart as the grid's selected cell.</summary>
		internal void Highlight(Chart chart, int series, int point)
		{
			if (HighlightManager == null)
				return;
			HighlightEventArgs args = new HighlightEventArgs();
			bool connected = series >= 0 && (chart.Series[series].TypeProp & GalleryProp.Connected) != 0;
			args.Resolver = new SeriesPointResolver(chart, series, point, null, false, connected);
			HighlightManager.HighlightItem(Target, args);
		}

		internal void ClearHighlight()
		{
			if (HighlightManager != null)
				HighlightManager.ClearHighlight(Target);
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			bool enabled = Enabled;
			persist.Serialize("Enabled", ref enabled, true);
			Enabled = enabled;
			dataCells = (DataGridHighlightStyle)persist.Serialize("DataCells", dataCells, DataGridHighlightStyle.Auto);
			persist.Serialize("Immediate", ref immediate, false);
		}
	}
}
