/*
 * Holds the axis's scale, layout and scroll state, plus helpers that snap the visible range,
 * measure date labels and size, place and paint the embedded scroll bar. UpdateScrollBar creates
 * and configures the bar. PaintEmbeddedScrollBar and the mouse-tracking members then use it
 * without a null check, so it must run first. A drag moves the bar, and UpdateScrollPosition
 * writes the new position back and notifies the chart. The same fields feed the context menu, the
 * UI strings and highlighting, with isMouseTracking switching hit testing and highlighting to
 * scroll-bar behaviour.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms
{
	/// <summary>
	/// Axis rendering and location properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract partial class Axis : AxisSectionBase, IPersistable, ILegendItemCollection, IScrollBarContainer, IUIObjPaint, IUIObjectTrack, IHighlightObject, IRequiresAmbient, IRequiresIndex, IDisposable
	{
		#region Fields privati

		internal const int DefaultLabelWidth = 40;
		internal const int TickLength = 6;
		const int ROUND = 1;
		const int ROUND_FACTOR = 100;
		const int TICK_WALL = 4;
		const double STRETCH = 1.5;

		bool isYAxis;
		int axisIndex;
		AmbientFont ambientFont;
		Line tickLine;
		AxisPosition axisPosition;
		int groupIndex;
		bool isLayoutValid;
		RepaintFlags repaintFlags;
		AxisStyles axisStyles;
		double valueRange;
		double scaleOrigin;
		double minimumValue;
		double maximumValue;
		double visibleMinimum;
		double visibleMaximum;
		double stepBase;
		double logicalOrigin;
		double stepSize;
		AxisCache layoutCache;
		double tickOffset;
		double minimumStep;
		double zoomStart;
		double[] tickPositions;
		int scrollMode;
		int scrollBarPosition;
		EmbeddedScrollBar scrollBar;
		bool isScrollEnabled;
		double labelOffset;
		ValueFormat valueFormat;
		ValueFormat labelFormat;
		double pixelsPerUnit;
		double tickSpacing;
		int lastWidth;
		short angleDegrees;
		double labelSpacing;
		int maxLabelLines;
		StringTrimming labelTrimming;
		Title axisTitle;
		ILabelCollection majorLabels;
		ILabelCollection customLabels;
		AxisSectionCollection sections;
		CustomGridLineCollection customGridLines;

		int leftPadding, rightPadding;
		Rectangle paintBounds;
		bool isMouseTracking;
		double contextValue;
		#endregion

		#region Metodi privati

		/// <summary>
		/// When scrollable, returns the smaller of min and l divided by the physical size of
		/// logicalOrigin; e.g. l=200, pix=50 gives 4, so min=10 becomes 4. Otherwise min comes back
		/// unchanged.
		/// </summary>
		double ComputeScaledValue(ScaleInfoBase scaleInfo, double min, int l)
		{
			if (this.IsScrollable(scaleInfo))
			{
				double pix = scaleInfo.LogicalToPhysical(this.logicalOrigin);
				double value = l / pix;

				if (value < min)
				{
					min = value;
				}
			}

			return min;
		}

		/// <summary>
		/// Counts the steps of size max still needed beyond the l/pix units that fit: delta=20,
		/// l=200, pix=50, max=4 gives (20-4)/4=4. It is rounded up and clamped at 0, and it is 0
		/// when the axis is not scrollable or max is 0.
		/// </summary>
		int ComputeMaxLabelCount(ScaleInfoBase scaleInfo, int l, double max)
		{
			int i = 0;

			if (this.IsScrollable(scaleInfo))
			{
				double delta = Math.Abs(this.ToLogScale(this.maximumValue) - this.ToLogScale(this.minimumValue));

				if (max != 0)
				{
					double pix = scaleInfo.LogicalToPhysical(this.logicalOrigin);
					i = (int)GeometryHelper.CeilingWithTolerance((delta - l / pix) / max);
					i = Math.Max(i, 0);
				}
			}

			return i;
		}

		bool ShouldShowScrollBar(ScaleInfoBase scaleInfo)
		{
			// Printed output never gets a scroll bar, and the chart must also carry the ScrollBars
			// style.
			if (scaleInfo.IsPrinting)
			{
				return false;
			}

			if (!scaleInfo.IsStyle(ChartStyles.ScrollBars))
			{
				return false;
			}

			// A zero scrollMode means there is nothing to scroll, so no bar is used.
			return this.scrollMode != 0;
		}

		void UpdateScrollBar(ScaleInfoBase scaleInfo, int phase)
		{
			EmbeddedScrollBar.Flags flags;

			// Created lazily on first layout and reused afterwards, so later calls only
			// reconfigure it.
			if (this.scrollBar == null)
			{
				this.scrollBar = new EmbeddedScrollBar(this);
			}

			flags = EmbeddedScrollBar.Flags.DrawBox;

			if (this.IsHorizontal(scaleInfo))
			{
				flags |= EmbeddedScrollBar.Flags.Horz;
			}

			this.scrollBar.Position = this.scrollBarPosition;
			// The second argument is the visible fraction of the full range; visible 0..25 of
			// 0..100 passes 0.25.
			this.scrollBar.Initialize(phase, (this.visibleMaximum - this.visibleMinimum) / (this.maximumValue - this.minimumValue), this.scrollMode, flags);
		}

		void PaintEmbeddedScrollBar(SeriesMarkPainter w, Rectangle rect, ref AxisPaintInfo pi)
		{
			ScaleInfoBase scaleInfo;

			int iLine;
			bool exists;
			Rectangle rect1;
			Color backColor;
			Color color;

			scaleInfo = w.m_scaleInfo;

			// Insets the bar by the paddings along the axis direction; the vertical case shifts Y
			// by rightPadding.
			if (scaleInfo.m_bHorizontal)
			{
				rect.X += this.leftPadding;
				rect.Width -= this.leftPadding + this.rightPadding;
			}
			else
			{
				rect.Y += this.rightPadding;
				rect.Height -= this.leftPadding + this.rightPadding;
			}

			iLine = pi.xyAxis;

			if (pi.bEmbeddedScroll)
			{
				// iLine starts at the axis line and moves by the wall thickness when the scroll
				// bar is embedded, in opposite directions for horizontal and vertical axes.
				iLine += pi.bHorz ? pi.nWall : -pi.nWall;
			}

			exists = this.ScrollBarFollowsDepth(scaleInfo);

			if (exists)
			{
				// A bar that follows depth is shifted right and up by the depth offset, like the
				// front plane.
				rect.Offset(scaleInfo.m_zDesp, -scaleInfo.m_zDesp);

				if (pi.bHorz)
				{
					iLine -= scaleInfo.m_zDesp;
				}
				else
				{
					iLine += scaleInfo.m_zDesp;
				}
			}

			// The bar is 8 pixels thick with a 1-pixel gap from iLine, on a side chosen by
			// orientation and depth; e.g. horizontal, not following depth, iLine=300 gives Y=291,
			// ending one pixel above the line.
			if (pi.bHorz)
			{
				if (exists)
				{
					rect1 = new Rectangle(rect.X, iLine + 1, rect.Width, 8);
				}
				else
				{
					rect1 = new Rectangle(rect.X, iLine - 8 - 1, rect.Width, 8);
				}
			}
			else
			{
				if (exists)
				{
					rect1 = new Rectangle(iLine - 8 - 1, rect.Y, 8, rect.Height);
				}
				else
				{
					rect1 = new Rectangle(iLine + 1, rect.Y, 8, rect.Height);
				}
			}

			backColor = this.Ambient.GetElementColor(ElementColor.ScrollbarText);

			// A fully transparent scroll-bar text colour counts as unset and falls back to the
			// background colour.
			if (backColor.A == 0)
			{
				backColor = this.Ambient.GetElementColor(ElementColor.Background);
			}

			if (this.tickLine != null)
			{
				color = this.tickLine.Color;
			}
			else
			{
				color = this.Ambient.GetElementColor(ElementColor.Scrollbar);
			}

			this.scrollBar.Paint(w.m_gx, backColor, color, ref rect1);
		}

		/// <summary>
		/// Estimates the largest size any date label can take by measuring sample dates with vf;
		/// width and height are each maxed separately, so they may come from different samples.
		/// </summary>
		Size MeasureLabels(IGraphicsEx qgr, Font pLogFont, ValueFormat vf)
		{
			Size size;
			Size sizeTest;
			DateTime date;
			DateTime l2;
			DateTime widestMonth;
			bool doDay;
			int i;

			string pText;
			CultureInfo culture;

			date = new DateTime(1970, 12, 21);
			l2 = date;
			doDay = false;
			sizeTest = this.MeasureValueText(qgr, pLogFont, AxisFormatHelper.FromDateTime(date), 0, vf);
			culture = new CultureInfo("en-US");
			// The en-US formatting is only inspected for the letters M and D to decide which
			// variations to measure.
			pText = vf.FormatDateTime(date, culture);

			if (pText.IndexOf('M') != -1)
			{
				doDay = true;

				// Together with the start date this covers seven consecutive days, keeping in l2
				// the date whose label grew the width.
				for (i = 0; i < 6; i++)
				{
					date = date.AddDays(1);
					size = this.MeasureValueText(qgr, pLogFont, AxisFormatHelper.FromDateTime(date), 0, vf);

					if (size.Width > sizeTest.Width)
					{
						l2 = date;
					}

					sizeTest = new Size(Math.Max(size.Width, sizeTest.Width), Math.Max(size.Height, sizeTest.Height));
				}
			}

			if (pText.IndexOf('D') != -1)
			{
				widestMonth = l2;

				for (i = 1; i <= 12; i++)
				{
					// l2's day is between 21 and 27, which every month has, so this constructor
					// always gets a valid date.
					date = new DateTime(l2.Year, i, l2.Day);
					size = this.MeasureValueText(qgr, pLogFont, AxisFormatHelper.FromDateTime(date), 0, vf);

					if (size.Width > sizeTest.Width)
					{
						widestMonth = date;
					}

					sizeTest = new Size(Math.Max(size.Width, sizeTest.Width), Math.Max(size.Height, sizeTest.Height));
				}

				if (doDay)
				{
					// Walks from the 12th of the widest month to the first day sharing l2's
					// weekday, measuring the widest month and widest day together.
					date = new DateTime(1970, widestMonth.Month, 12);

					for (i = 0; i < 7; i++)
					{
						if (date.DayOfWeek == l2.DayOfWeek)
						{
							break;
						}

						date = date.AddDays(1);
					}

					size = this.MeasureValueText(qgr, pLogFont, AxisFormatHelper.FromDateTime(date), 0, vf);
					sizeTest = new Size(Math.Max(size.Width, sizeTest.Width), Math.Max(size.Height, sizeTest.Height));
				}
			}

			return sizeTest;
		}

		LabelCollection CreateLabelCollection()
		{
			LabelCollection labs;

			labs = new LabelCollection(this.Ambient);
			labs.UseData = true;

			return labs;
		}

		void CalculateVisibleRange()
		{
			// A zero minimum step leaves the visible range as it is.
			double step = Math.Abs(this.minimumStep);

			if (step == 0)
			{
				return;
			}

			if (this.stepSize != 0)
			{
				// With a fixed step the bounds are rounded outward to whole units and clamped to
				// the log-scaled limits.
				this.visibleMinimum = Math.Max(this.ToLogScale(this.minimumValue), Math.Floor(this.visibleMinimum));
				this.visibleMaximum = Math.Min(this.ToLogScale(this.maximumValue), Math.Ceiling(this.visibleMaximum));
				return;
			}

			if (this.minimumValue < this.maximumValue)
			{
				// Snaps outward to multiples of step counted from minimumValue: min 0, step 5,
				// visible 7..13 becomes 5..15. A reversed axis swaps floor and ceiling so the
				// rounding still widens the range.
				this.visibleMinimum = this.minimumValue + GeometryHelper.FloorWithTolerance((this.visibleMinimum - this.minimumValue) / step) * step;
				this.visibleMaximum = this.minimumValue + GeometryHelper.CeilingWithTolerance((this.visibleMaximum - this.minimumValue) / step) * step;
			}
			else
			{
				this.visibleMinimum = this.minimumValue + GeometryHelper.CeilingWithTolerance((this.visibleMinimum - this.minimumValue) / step) * step;
				this.visibleMaximum = this.minimumValue + GeometryHelper.FloorWithTolerance((this.visibleMaximum - this.minimumValue) / step) * step;
			}
		}

		void IScrollBarContainer.UpdateScrollPosition(EmbeddedScrollBar bar)
		{
			// The position is stored before the chart is notified, so scroll handlers see the new
			// value.
			this.ScrollPosition = bar.Position;
			((Chart)this.Ambient).OnUserScroll(new AxisEventArgs(this));
		}

		void IUIObjPaint.GetPaintLocation(out object uiObj, out Rectangle rc)
		{
			uiObj = ((IContainerX)this.Ambient).Window;
			rc = this.paintBounds;
		}

		#endregion

		#region IHitTestElement

		HitType IHitTestElement.HitType
		{
			// While the scroll bar is being dragged, hits report as the scroll bar rather than the
			// axis.
			get { return this.isMouseTracking ? HitType.ScrollBar : HitType.Axis; }
		}

		object IHitTestElement.ContextData
		{
			get { return this.contextValue; }
		}

		#endregion

		#region IUIObject

		int IUIObject.GetCommandMenu()
		{
			ICommand commandMenu;
			int idx;
			bool isDate;
			bool ignoreDirtyOrig;

			Ambient.GetCommand(CommandId.AxisGrid).Checked = this.Grids.Major.Visible;
			Ambient.GetCommand(CommandId.Axis2Levels).Checked = this.HasStyle(AxisStyles.Show2Levels);
			Ambient.GetCommand(CommandId.AxisVertical).Checked = (this.angleDegrees == 90);
			Ambient.GetCommand(CommandId.AxisInterlaced).Checked = this.Grids.Interlaced;

			// Title editing is disabled only for a rich-text title; with no title it stays
			// enabled.
			Ambient.GetCommand(CommandId.EditTitle).Enabled = (this.axisTitle == null) ? true : !this.axisTitle.RichText;

			commandMenu = Ambient.GetCommand(CommandId.ContextMenuAxis);
			idx = commandMenu.SubCommands.IndexOf((int)CommandId.Compact);

			isDate = this.LabelsFromValues() && this.valueFormat.IsDate;

			// Menu edits are made with IgnoreDirty set and the previous value restored afterwards.
			ignoreDirtyOrig = commandMenu.Commands.IgnoreDirty;
			commandMenu.Commands.IgnoreDirty = true;

			// Compact is inserted before the last two entries only for date labels taken from
			// values, and removed otherwise.
			if (idx < 0)
			{
				if (isDate)
				{
					commandMenu.SubCommands.Insert(commandMenu.SubCommands.Count - 2, (int)CommandId.Compact);
				}
			}
			else if (!isDate)
			{
				commandMenu.SubCommands.RemoveAt(idx);
			}

			commandMenu.Commands.IgnoreDirty = ignoreDirtyOrig;

			return 35;
		}

		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool changed)
		{
			CommandId nId = (CommandId)e.nID;

			switch (nId)
			{
			case CommandId.AxisShowLabels:
				if ((this.Style & AxisStyles.HideText) != 0)
				{
					this.Style &= ~AxisStyles.HideText;
				}
				else
				{
					this.Style |= AxisStyles.HideText;
				}
				break;

			case CommandId.AxisVertical:
				// Any nonzero angle, such as 45, toggles back to 0; only 0 becomes 90.
				LabelAngle = ((LabelAngle == 0)) ? (short)90 : (short)0;
				break;

			case CommandId.Font:
				this.Font = AxisFormatHelper.QueryFont(this.Font, ref changed);
				break;

			case CommandId.Options:
				// Opening a dialog or the title editor reports no change here.
				changed = false;
				Ambient.ShowPropertiesDialog(this, 2);
				break;

			case CommandId.EditTitle:
				changed = false;
				this.Title.BeginEdit();
				break;

			case CommandId.CompactDay:
			case CommandId.CompactMonth:
			case CommandId.CompactQuarter:
			case CommandId.CompactYear:
				if (this.LabelsFromValues() && this.valueFormat.IsDate)
				{
					// Compact commands continue to later handling only for date labels from
					// values.
					e.bContinue = true;
				}
				break;

			case CommandId.Axis2Levels:
				this.Staggered = !this.Staggered;
				break;

			case CommandId.AxisInterlaced:
				this.Grids.Interlaced = !this.Grids.Interlaced;
				break;

			case CommandId.AxisVisible:
				Visible = !Visible;
				break;

			default:
				// Unhandled command ids go to the base handler.
				base.OnCommand(sender, e);
				break;
			}
		}

		string IUIObject.GetString(UIString idsName)
		{
			AxisY pAY;

			switch (idsName)
			{
			case UIString.ObjName:
				pAY = this as AxisY;

				if (pAY != null)
				{
					// Builds an identifier such as Y,<pane>,<index> for value axes and X,<index>
					// otherwise.
					return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", 'Y', pAY.Pane.Index, this.axisIndex);
				}

				return string.Format(CultureInfo.InvariantCulture, "{0},{1}", 'X', this.axisIndex);

			case UIString.ObjHelp:
				if (!double.IsNaN(this.contextValue) && HasLegends)
				{
					// Maps the context value to the nearest custom label: min 0, pixelsPerUnit 1,
					// value 2.6 gives floor(3.1)=3.
					int pos = (int)GeometryHelper.FloorWithTolerance((this.contextValue - this.minimumValue) / this.pixelsPerUnit + 0.5);
					return this.customLabels[pos];
				}

				if (this.axisTitle != null)
				{
					return this.axisTitle.Text;
				}

				// Without a title, the help text is a table string chosen by axis kind; other ids
				// yield null.
				return Ambient.GetStringFromTable(this.isYAxis ? "YAxis" : "XAxis");
			}

			return null;
		}

		#endregion

		#region IUIObjectTrack

		bool IUIObject.MouseTrack(int x, int y)
		{
			return(this.isMouseTracking);
		}

		UITrackDirection IUIObjectTrack.BeginMouseTrack(int x, int y)
		{
			// Tracking is delegated to the scroll bar, which must already exist.
			return(this.scrollBar.BeginTrack(x, y));
		}

		void IUIObjectTrack.MouseTracking(int x, int y)
		{
			this.scrollBar.Track(x, y);
		}

		void IUIObjectTrack.EndMouseTrack(int x, int y)
		{
			this.scrollBar.EndTrack();
			// Clearing the flag returns hit testing and highlighting to normal axis behaviour.
			this.isMouseTracking = false;
		}

		#endregion

		#region IHighlightObject

		bool IHighlightObject.IsHighlight(Chart ownerChart, object context, HighlightEventArgs e)
		{
			double pos;
			IGalleryType gallery;
			double pixels;
			double sectionRatio;
			int count;
			int index;

			// No highlighting while the scroll bar is being dragged.
			if (this.isMouseTracking)
			{
				return false;
			}

			// A pressed button highlights the whole axis immediately, before the context value is
			// consulted.
			if (e.MouseButton != MouseButtons.None)
			{
				e.Resolver = new AxisResolver(this);
				e.Mode |= HighlightModes.Immediate;
				return true;
			}

			if (context == null)
			{
				return false;
			}

			pos = (double)context;

			// Unless IsFirstAndNotY holds, the value itself is highlighted, by value only when the
			// HighlightValues style is set.
			if (!this.IsFirstAndNotY(Ambient.ScaleInfo.m_bUseXData))
			{
				e.Resolver = new AxisValueResolver(ownerChart, this, pos,
					((this.axisStyles & AxisStyles.HighlightValues) != 0) ? HighlightCondition.Value : HighlightCondition.None, true);
				e.Mode |= HighlightModes.Immediate;
				return true;
			}

			gallery = ownerChart.GalleryAttributes as IGalleryType;
			this.GetUnitSections(out pixels, out sectionRatio, true);

			// The section ratio is truncated to a point count; connected galleries centre points
			// half a unit later and have one fewer slot.
			count = (int)sectionRatio;

			if ((gallery.GetProperties(0) & GalleryProp.Connected) != 0)
			{
				pos -= 0.5;
				count--;
			}

			// E.g. pos 2.3 gives index 2, or index 1 for a connected gallery (1.8); indices
			// outside 0..count-1 highlight nothing.
			index = (int)GeometryHelper.CeilingWithTolerance(pos) - 1;

			if (index < 0 || index >= count)
			{
				return false;
			}

			e.Resolver = new SeriesPointResolver(ownerChart, -1, index, null, true, true);
			e.Mode |= HighlightModes.Immediate;
			return true;
		}

		#endregion
	}
}
