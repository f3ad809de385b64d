using System.Collections;
using System.ComponentModel;
using System.Drawing;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Keeps point labels from covering each other: while enabled, the painter hands it the
	/// labels of a paint, and after the markers are drawn it places each label at the first free
	/// spot around its point, joins a moved label to its point with a line, and draws it.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class PointLabelOrganizer : IRequiresAmbient, IPersistable
	{
		sealed class Label
		{
			internal DrawText drawText;
			internal string text;
			internal Point point;
			internal int markerOffset;
			internal Font font;
			internal Brush fill;
			internal Pen border;
		}

		IAmbient ambient;
		bool enabled;
		bool tracking;
		ArrayList labels;

		void IRequiresAmbient.SetAmbient(IAmbient ambient) { this.ambient = ambient; }

		/// <summary>Gets or sets whether point labels are moved apart when they overlap.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (ambient != null)
					ambient.Repaint(RepaintFlags.Redraw);
			}
		}

		internal void Init()
		{
			labels = new ArrayList();
		}

		/// <summary>Queues a label; drawText is copied, as the painter changes it for the next series.</summary>
		internal void AddLabel(DrawText drawText, string text, Point point, int markerOffset, Font font, Brush fill, Pen border)
		{
			Label label = new Label();
			label.drawText = new DrawText(drawText, drawText.Color);
			label.text = text;
			label.point = point;
			label.markerOffset = markerOffset;
			label.font = font;
			label.fill = fill == null ? null : (Brush)fill.Clone();
			label.border = border == null ? null : (Pen)border.Clone();
			labels.Add(label);
		}

		/// <summary>
		/// Places and draws the queued labels. While a point is dragged the labels stay where the
		/// painter put them.
		/// </summary>
		internal void DrawBackLines(IGraphicsEx gx, bool connected)
		{
			ArrayList placed = new ArrayList();
			foreach (Label label in labels)
			{
				Rectangle bounds;
				label.drawText.GetTextBounds(gx, label.font, label.text, label.point, out bounds);
				Point offset = tracking ? Point.Empty : FindFreeSpot(bounds, label.markerOffset, placed);
				bounds.Offset(offset);
				placed.Add(bounds);
				Point at = label.point;
				at.Offset(offset);
				if (offset != Point.Empty)
				{
					Point edge = new Point(System.Math.Max(bounds.Left, System.Math.Min(label.point.X, bounds.Right)),
						System.Math.Max(bounds.Top, System.Math.Min(label.point.Y, bounds.Bottom)));
					gx.DrawLine(label.border != null ? label.border : Pens.Gray, label.point.X, label.point.Y, edge.X, edge.Y);
				}
				Rectangle box;
				Point[] polygon = label.drawText.GetTextBounds(gx, label.font, label.text, at, out box);
				if (label.fill != null)
				{
					if (polygon != null)
						gx.FillPolygon(label.fill, polygon);
					else
						gx.FillRectangle(label.fill, box);
				}
				if (label.border != null)
				{
					if (polygon != null)
						gx.DrawPolygon(label.border, polygon);
					else
						gx.DrawRectangle(label.border, box);
				}
				label.drawText.DrawString(gx, label.font, label.text, at);
			}
		}

		/// <summary>
		/// The first of the spots around the label's place (above, below, beside, then further
		/// out) where it overlaps no label placed before; its own place when none is free.
		/// </summary>
		static Point FindFreeSpot(Rectangle bounds, int markerOffset, ArrayList placed)
		{
			int w = bounds.Width + markerOffset, h = bounds.Height + markerOffset;
			for (int ring = 0; ring < 4; ring++)
			{
				Point[] spots = ring == 0 ? new Point[] { Point.Empty } : new Point[] {
					new Point(0, -h * ring), new Point(0, h * ring), new Point(w * ring, 0), new Point(-w * ring, 0),
					new Point(w * ring, -h * ring), new Point(-w * ring, -h * ring), new Point(w * ring, h * ring), new Point(-w * ring, h * ring) };
				foreach (Point spot in spots)
				{
					Rectangle r = bounds;
					r.Offset(spot);
					bool free = true;
					foreach (Rectangle other in placed)
					{
						if (other.IntersectsWith(r))
						{
							free = false;
							break;
						}
					}
					if (free)
						return spot;
				}
			}
			return Point.Empty;
		}

		internal void Release()
		{
			if (labels == null)
				return;
			foreach (Label label in labels)
			{
				label.drawText.Dispose();
				if (label.fill != null)
					label.fill.Dispose();
				if (label.border != null)
					label.border.Dispose();
			}
			labels = null;
		}

		/// <summary>A point starts being dragged: labels stop moving until it is dropped.</summary>
		internal void BeginTracking()
		{
			tracking = true;
		}

		/// <summary>The dragged point is dropped: labels are placed again.</summary>
		internal void EndTracking()
		{
			tracking = false;
			if (ambient != null)
				ambient.Repaint(RepaintFlags.Redraw);
		}

		void IPersistable.Serialize(bool isWriting, IPersistBase persist)
		{
			persist.Serialize("Enabled", ref enabled, false);
		}

		public override string ToString() { return string.Empty; }
	}
}
