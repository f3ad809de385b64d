/*
 * Lays out chart legend entries in a grid inside a docked bar, paints each entry's marker or key
 * beside its text, and maps mouse points back to entries for hit testing and highlighting. Layout
 * is lazy: events and setters set the Layout bit in _dirtyLegend, and the next paint or size query
 * runs getCxyMax. That method measures each shown collection through measureCollection, then calls
 * getCxCyCount to fix the column and row counts. Painting walks the collections from
 * getCollections in order and moves one shared row/column cursor through painting. getHitPoint
 * rebuilds the same cell grid from the stored _plotAreaRectangle and walks the same order to find
 * the entry in a cell. Most layout, paint and hit paths read scale and settings from the ambient
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DravoTec.WinForms
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[ToolboxItem(false)]
	public sealed class LegendBox : DockableBar, Internal.IRequiresAmbient, Internal.IPersistable, IDisposable, Internal.IUIObject, Internal.IHitTest, Internal.IUIObjPaint, Internal.IDockableBarMouse, Internal.Highlight.IHighlightSource, IHighlightTarget
	{
		#region Fields
		/// <summary>
		/// Default vertical margin in logical units; also the fallback for MarginY when loading.
		/// </summary>
		private const int _cyText = 7;
		/// <summary>
		/// Default horizontal margin in logical units; also the fallback for MarginX when loading.
		/// </summary>
		private const int _cxDotSpace = 5;
		/// <summary>
		/// Passed to the base as ExternalGap, and subtracted from the usable height in getCxCyCount
		/// when HidePartial is set.
		/// </summary>
		private const int _Margin = 10;
		/// <summary>
		/// Added to the numeric value of Dock to form the command id that GetCommandMenu marks as
		/// checked.
		/// </summary>
		private const int DockCommandBase = 29540;
		private Internal.IAmbient _ambient;
		/// <summary>
		/// Total visible entries across all shown collections, summed by measureCollection; zero
		/// makes getCxCyCount report an empty grid.
		/// </summary>
		private int _itemCount;
		/// <summary>
		/// Width of the widest marker or key area plus half a character; in left-to-right layout
		/// each cell's text starts this far right of the cell edge.
		/// </summary>
		private int _cxMarker;
		/// <summary>
		/// Column count (_cxMax) and row count (_cyMax) from the last layout; a zero in either
		/// makes painting and hit testing do nothing.
		/// </summary>
		private int _cxMax;
		private int _cyMax;
		/// <summary>
		/// Size of one grid cell in pixels: once getCxyMax finishes, the width includes the marker
		/// area and the height includes one row gap.
		/// </summary>
		private int _cxMaxDot;
		private int _cyMaxDot;
		/// <summary>
		/// Font height, used as the gap between rows; getCxCyLogical subtracts it once so the last
		/// row carries no trailing gap.
		/// </summary>
		private int _cyDotSpace;
		/// <summary>
		/// Width of "o" in the current font, never less than 8 pixels; used for spacing around keys
		/// and markers.
		/// </summary>
		private int _cxChar;
		/// <summary>
		/// Half the font height; used as the marker size and as the marker's vertical offset from a
		/// row's top.
		/// </summary>
		private int _cyMarker;
		private LegendBoxStyles _flag;
		private Internal.AmbientColor _textcolor;
		private Internal.AmbientFont _font;
		private ContentLayout _contentLayout;
		/// <summary>
		/// Layout means the cached sizes are stale; DockChanged holds a dock change until the next
		/// client change event.
		/// </summary>
		private RefreshFlags _dirtyLegend;
		/// <summary>
		/// Inner rectangle (bounds minus margins) from the last paint; getHitPoint relies on it, so
		/// hit testing reflects the most recent paint.
		/// </summary>
		private Rectangle _plotAreaRectangle;
		private CustomLegendItemCollection _customItems;
		private LegendItemAttributesCollection _itemAttr;
		private int _xMargin;
		private int _yMargin;
		/// <summary>
		/// Result of the last HitTest call; null when no entry was under the point, which HitType
		/// reports as None.
		/// </summary>
		private Internal.SeriesPointIndex _hitPoint;
		private HighlightLegendAttributes _highlightAttr;
		#endregion Fields

		public LegendBox() : this(null)
		{
		}

		/// <summary>
		/// With a null ambient (the public constructor), highlight setup waits for SetAmbient,
		/// which calls check_highlight.
		/// </summary>
		internal LegendBox(Internal.IAmbient ambient)
			: base(Internal.ElementColor.Fill)
		{
			this._ambient = ambient;
			this._flag = LegendBoxStyles.ShowMenu;
			this._contentLayout = ContentLayout.Center;
			this._textcolor = new Internal.AmbientColor(Internal.ElementColor.Text);
			this._font = new Internal.AmbientFont();
			// Starts dirty so the first paint or size query measures the entries.
			this._dirtyLegend = RefreshFlags.Layout;
			if (this._ambient != null)
				this.check_highlight();
			base.PlotAreaOnly = true;
			base.AutoSize = true;
			base.Dock = DockArea.Bottom;
			base.Compact = true;
			base.Border = DockBorder.None;
			base.ExternalGap = _Margin;
			base.Flags |= Internal.BarFlags.SupportTitles;
			this._xMargin = _cxDotSpace;
			this._yMargin = _cyText;
			this.ZOrder = 30;
		}

		/// <summary>
		/// Rebinds the highlight attributes and both child collections to the new ambient, then
		/// marks layout stale because font and scale can come from the ambient.
		/// </summary>
		void Internal.IRequiresAmbient.SetAmbient(Internal.IAmbient ambient)
		{
			this._ambient = ambient;
			this.check_highlight();
			Internal.AmbientUtils.SetAmbient(this._itemAttr, ambient);
			Internal.AmbientUtils.SetAmbient(this._customItems, ambient);
			this._dirtyLegend |= RefreshFlags.Layout;
		}

		/// <summary>
		/// One routine for both load and save: each persist.Serialize call returns the value to
		/// keep, and its trailing argument is the default. Entries inside the FileVersion checks
		/// are read only from files of version 3 or 4 and up; loading an older file leaves those
		/// fields as they were.
		/// </summary>
		void Internal.IPersistable.Serialize(bool saving, Internal.IPersistBase persist)
		{
			base.Serialize(saving, persist);
			this._font.Serialize("Font", persist);
			this._contentLayout = (ContentLayout)persist.Serialize("ContentLayout", this._contentLayout, ContentLayout.Center);
			this._flag = (LegendBoxStyles)persist.Serialize("Flags", this._flag, LegendBoxStyles.ShowMenu);
			this._textcolor.Serialize("TextColor", persist);
			this._highlightAttr = (HighlightLegendAttributes)persist.Serialize("Highlight", this._highlightAttr, "HighlightLegendAttributes", Internal.ObjFlags.Empty);
			persist.Serialize("MarginX", ref this._xMargin, _cxDotSpace);
			persist.Serialize("MarginY", ref this._yMargin, _cyText);
			this._itemAttr = (LegendItemAttributesCollection)persist.Serialize("ItemAttributes", this._itemAttr, "LegendItemAttributesCollection", Internal.ObjFlags.ClearLoad);
			if (persist.FileVersion >= 3)
			{
				this._customItems = (CustomLegendItemCollection)persist.Serialize("CustomItems", this._customItems, "CustomLegendItemCollection", Internal.ObjFlags.ClearLoad);
			}
			if (persist.FileVersion >= 4)
			{
				// PlotAreaOnly is a property and cannot be passed by ref, so it goes through a
				// local and is written back only when loading.
				bool plotAreaOnly = base.PlotAreaOnly;
				persist.Serialize("PlotAreaOnly", ref plotAreaOnly, true);
				if (!saving)
					base.PlotAreaOnly = plotAreaOnly;
			}
			// Compact is not stored; after loading it is rebuilt from ContentLayout with the same
			// rule as the ContentLayout setter.
			if (!saving)
			{
				base.Compact = !(this._contentLayout == ContentLayout.Spread);
			}
		}

		#region Private Methods
		/// <summary>
		/// Creates the highlight attributes on first use, or points existing ones (for example
		/// loaded ones) at this bar, then hands them the ambient and the host control.
		/// </summary>
		private void check_highlight()
		{
			if (this._highlightAttr == null)
			{
				this._highlightAttr = new HighlightLegendAttributes(this);
			}
			else
			{
				this._highlightAttr.Target = this;
			}
			Internal.AmbientUtils.SetAmbient(this._highlightAttr, this._ambient);
			this._highlightAttr.Control = base.Control;
		}
		/// <summary>
		/// Disposes the owned font wrapper and custom items after the base has torn down the bar.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			this._font.Dispose();
			AxisFormatHelper.DisposeObject(this._customItems);
		}
		/// <summary>
		/// Does nothing while no ambient is set, so it can be called during construction or
		/// loading.
		/// </summary>
		private void repaint(Internal.RepaintFlags repaintFlags)
		{
			if (this._ambient != null)
			{
				this._ambient.Repaint(repaintFlags);
			}
		}
		#endregion Private Methods
		/// <summary>
		/// Every event returns 0; only visibility, dock, client, size, graphics preparation and
		/// best-size events do any work here.
		/// </summary>
		protected override int OnBarEvent(Internal.BarEvent barEvent, object param)
		{
			switch (barEvent)
			{
				case Internal.BarEvent.Init:
					break;
				case Internal.BarEvent.VisibleChanged:
					// The new visible flag resets the highlight's mouse state before the legend is
					// recalculated.
					if (this._highlightAttr != null)
						this._highlightAttr.resetMouse((bool)param);
					this.repaint(Internal.RepaintFlags.RecalcLegend);
					break;
				case Internal.BarEvent.ChangeDock:
					// A dock change does not relayout at once; the DockChanged bit waits for the
					// next ChangeClient event.
					this._dirtyLegend |= RefreshFlags.Layout | RefreshFlags.DockChanged;
					break;
				case Internal.BarEvent.ChangeClient:
					// A client change forces relayout when its flag is true or a dock change is
					// pending, and clears the pending dock flag in either case.
					if ((bool)param || (this._dirtyLegend & RefreshFlags.DockChanged) != 0)
					{
						this._dirtyLegend |= RefreshFlags.Layout;
						this._dirtyLegend &= ~RefreshFlags.DockChanged;
					}
					break;
				case Internal.BarEvent.SizeChanged:
					// A nonzero parameter repaints at once; the layout is marked stale either way.
					if (((int)param) != 0)
					{
						this.Repaint();
					}
					this._dirtyLegend |= RefreshFlags.Layout;
					break;
				case Internal.BarEvent.ChangeColors:
					break;
				case Internal.BarEvent.SetDoubleBuffer:
					break;
				case Internal.BarEvent.ShowContextMenu:
					break;
				case Internal.BarEvent.PrepareGraphics:
					if (this._ambient != null)
						this._ambient.PrepareGraphics(param as Internal.IGraphicsEx);
					break;
				case Internal.BarEvent.ParentVisible:
					break;
				case Internal.BarEvent.Repaint:
					break;
				case Internal.BarEvent.BestSize:
					// Best size: measure the entries, take twice each margin (converted to pixels)
					// off the offered size, fit the grid for the proposed dock without limiting,
					// and convert the counts back to a size. If the counts differ from the cached
					// ones, layout is marked stale so the next paint recomputes them.
					Internal.BarBestSize bestSize = (Internal.BarBestSize)param;
					Size sizeAvail = bestSize.sizeAvail;
					Rectangle rect = new Rectangle(0, 0, sizeAvail.Width, sizeAvail.Height);
					this.getCxyMax(bestSize.gx, ref rect, bestSize.printing);
					int cxMargin = this._ambient.ScaleInfo.LogicalToPhysical(this._xMargin * 2);
					int cyMargin = this._ambient.ScaleInfo.LogicalToPhysical(this._yMargin * 2);
					sizeAvail.Width -= cxMargin;
					sizeAvail.Height -= cyMargin;
					int rows;
					int columns;
					this.getCxCyCount(bestSize.nDockPos, ref sizeAvail, out rows, out columns, false);
					bestSize.size = this.getCxCyLogical(columns, rows);
					if (rows != this._cyMax || columns != this._cxMax)
					{
						this._dirtyLegend |= RefreshFlags.Layout;
					}
					break;
			}
			return 0;
		}
		/// <summary>
		/// Recomputes layout only when it is stale and bit 1 of the paint flags is set; rMain is
		/// passed so scale info is updated against the main rectangle.
		/// </summary>
		protected override bool PaintClient(Internal.PaintBar paint, ref Internal.PaintInfo paintInfo)
		{
			Internal.IGraphicsEx gx = paintInfo.gx;
			bool printPaintSurface = ((int)paint & 12288) != 0;
			Rectangle boundsRect = paintInfo.rClient;
			if ((this._dirtyLegend & RefreshFlags.Layout) != 0 && ((int)paint & 1) != 0)
			{
				this.getCxyMax(gx, ref boundsRect, printPaintSurface, ref paintInfo.rMain);
			}
			return this.DravoTec_Paint(gx, boundsRect);
		}
		/// <summary>
		/// Relayouts if stale, then reports the cached grid as a size together with the current
		/// content layout.
		/// </summary>
		protected override Size GetCompactDisplaySizeAndLayout(Internal.IGraphicsEx gx, Rectangle r, out ContentLayout layout)
		{
			if ((_dirtyLegend & RefreshFlags.Layout) != 0)
			{
				this.getCxyMax(gx, ref r, false);
			}
			layout = _contentLayout;
			return this.getCxCyLogical(this._cxMax, this._cyMax);
		}

		/// <summary>
		/// Turns a column and row count into pixels. Example at scale 1: 3 columns of 80 with
		/// MarginX 5 give 3*80+10+1 = 251 wide; 2 rows of 30 (15 of which is gap) with MarginY 7
		/// give 2*30+14-15+1 = 60 high, so the last row's gap is dropped.
		/// </summary>
		private Size getCxCyLogical(int cx, int cy)
		{
			int cxMargin = this._ambient.ScaleInfo.LogicalToPhysical(this._xMargin * 2);
			int cyMargin = this._ambient.ScaleInfo.LogicalToPhysical(this._yMargin * 2);
			return new Size(cx * this._cxMaxDot + cxMargin + 1, cy * this._cyMaxDot + cyMargin - this._cyDotSpace + 1);
		}

		bool Internal.IDockableBarMouse.OnMouseDown(MouseEventArgs e)
		{
			return false;
		}
		bool Internal.IDockableBarMouse.OnMouseMove(MouseEventArgs e)
		{
			// Mouse move, up, leave, enter and hover all go to the highlight attributes; the bool
			// handlers return false in every case.
			_highlightAttr.mouseMove(e, this);
			return false;
		}
		bool Internal.IDockableBarMouse.OnMouseUp(MouseEventArgs e)
		{
			_highlightAttr.mouseUp(e, this);
			return false;
		}

		void Internal.IDockableBarMouse.OnMouseLeave()
		{
			this._highlightAttr.mouseLeave(this);
		}

		void Internal.IDockableBarMouse.OnMouseEnter()
		{
			this._highlightAttr.mouseEnter(this);
		}

		void Internal.IDockableBarMouse.OnMouseHover()
		{
			this._highlightAttr.mouseHover(this);
		}

		void Internal.IDockableBarMouse.OnCancel()
		{
		}

		/// <summary>
		/// True only when the point lands on an entry and that entry's collection fills the
		/// highlight arguments for its index.
		/// </summary>
		bool Internal.Highlight.IHighlightSource.IsHighlight(Chart source, Point mousePoint, Internal.Highlight.HighlightEventArgs args)
		{
			Internal.ILegendItemCollection collection;
			ILegendBoxItem item;
			int index;
			return getHitPoint(mousePoint, out collection, out item, out index) && collection.GetHighlightArgs(source, index, args);
		}

		void Internal.Highlight.IHighlightSource.ResetMouse()
		{
			ResetMouseEventArgs();
		}

		/// <summary>
		/// Global mode changes go to the highlight attributes; other changes repaint unless they
		/// are transitions.
		/// </summary>
		void IHighlightTarget.OnHighlight(object sender, Internal.Highlight.HighlightEventArgs args)
		{
			Internal.Highlight.HighlightModes mode = args.Mode;
			if ((mode & Internal.Highlight.HighlightModes.GlobalChange) == 0)
			{
				if ((mode & Internal.Highlight.HighlightModes.Transition) == 0)
				{
					this.Repaint();
				}
			}
			else
			{
				this._highlightAttr.ChangeMode(mode);
			}
		}

		void Internal.IUIObjPaint.GetPaintLocation(out object control, out Rectangle rectPaint)
		{
			control = base.Control;
			rectPaint = base.PaintRectangle;
		}
		/// <summary>
		/// Always returns this bar; the outcome is kept in _hitPoint and read back through HitType
		/// and ContextData.
		/// </summary>
		Internal.IHitTestElement Internal.IHitTest.HitTest(int x, int y)
		{
			Internal.ILegendItemCollection coll;
			ILegendBoxItem boxItem;
			int pointFlags;
			this._hitPoint = null;
			if (this.getHitPoint(new Point(x, y), out coll, out boxItem, out pointFlags))
			{
				// The entry index found by getHitPoint becomes the first value of the point index;
				// the second is always 0.
				this._hitPoint = new Internal.SeriesPointIndex(pointFlags, 0);
			}
			return this;
		}


		HitType Internal.IHitTestElement.HitType
		{
			get
			{
				if (this._hitPoint == null)
				{
					return HitType.None;
				}
				return HitType.LegendItem;
			}
		}

		object Internal.IHitTestElement.ContextData
		{
			get
			{
				return this._hitPoint;
			}
		}

		int Internal.IUIObject.GetCommandMenu()
		{
			// The command id for the current dock is the base value plus the DockArea value; that
			// command is marked checked before the menu id is returned.
			CommandId cmdDockLeft = (CommandId)(DockCommandBase + (int)Dock);
			Internal.ICommand command = this._ambient.GetCommand(cmdDockLeft);
			command.Checked = true;
			return 99;
		}

		void Internal.IUIObject.OnCommandEvent(object sender, Internal.CommandsEventArgs ce, ref bool processed)
		{
			// ToolLeft carries the chosen dock in nID2; Font asks the user for a new font starting
			// from the current one.
			CommandId id = (CommandId)ce.nID;
			switch (id)
			{
				case CommandId.ToolLeft:
					this.Dock = (DockArea)ce.nID2;
					break;
				case CommandId.Font:
					this.Font = AxisFormatHelper.QueryFont(this.Font, ref processed);
					break;
			}
		}

		string Internal.IUIObject.GetString(Internal.UIString uiString)
		{
			if (uiString == Internal.UIString.Name)
			{
				return GetId();
			}
			return null;
		}

		object Internal.IUIObject.GetValue(Internal.UIValue uiValue)
		{
			return null;
		}

		bool Internal.IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}
		/// <summary>
		/// Returns true without drawing when the grid has no rows or columns; otherwise draws all
		/// collections and returns false.
		/// </summary>
		private bool DravoTec_Paint(Internal.IGraphicsEx gx, Rectangle rect)
		{
			if (this._cyMax == 0 || this._cxMax == 0)
			{
				return true;
			}
			Rectangle atr = rect;
			Internal.ScaleInfoBase scaleInfo = this._ambient.ScaleInfo;
			int cxMarginPixels = scaleInfo.LogicalToPhysical(this._xMargin);
			int cyMarginPixels = scaleInfo.LogicalToPhysical(this._yMargin);
			// The inner rectangle is stored before drawing so hit testing uses exactly the area
			// that was painted.
			rect.Inflate(-cxMarginPixels, -cyMarginPixels);
			this._plotAreaRectangle = rect;
			SeriesMarkPainter paintMark = new SeriesMarkPainter(this._ambient as Chart, gx);
			paintMark.AttributesGlobal.markerSize = (short)this._cyMarker;
			Rectangle rectText = Rectangle.Empty;
			// rect2 is the key/marker rectangle; it starts at the same top-left corner as the text
			// rectangle.
			Rectangle rect2 = rectText;
			rectText.X = rect2.X = rect.X;
			rectText.Y = rect2.Y = rect.Y;
			int num;
			int num2;
			this.getNumOrColumnCount(rect, out num, out num2);
			Internal.DrawTextStyles styles = Internal.DrawTextStyles.None;
			if ((this._flag & LegendBoxStyles.Wordbreak) != 0)
			{
				styles |= Internal.DrawTextStyles.WordBreak;
			}
			else
			{
				styles |= Internal.DrawTextStyles.SingleLine;
			}
			// Spread with single-line text centers text in a stretched row: a 40-pixel row with a
			// 30-pixel cell moves text down (40-30)/2 = 5.
			if (this._contentLayout == ContentLayout.Spread && (this._flag & LegendBoxStyles.Wordbreak) == 0)
			{
				rectText.Y += (num2 - this._cyMaxDot) / 2;
			}
			// Left-to-right layout leaves the marker column on the left, so text starts after it.
			if (!this.IsRightToLeft)
			{
				rectText.X += this._cxMarker;
			}
			int row = 0;
			int column = 0;
			IEnumerator enumerator = this.getCollections().GetEnumerator();
			try
			{
				while (true)
				{
					if (!enumerator.MoveNext())
					{
						break;
					}
					Internal.ILegendItemCollection legendItemCollection = (Internal.ILegendItemCollection)enumerator.Current;
					// row and column are passed by ref so each collection continues the grid where
					// the previous one stopped.
					this.painting(paintMark, legendItemCollection, rect, ref rectText, ref rect2, ref row, ref column, num, num2, styles, ref atr);
				}
			}
			finally
			{
				if (enumerator is IDisposable)
				{
					(enumerator as IDisposable).Dispose();
				}
			}
			paintMark.DisposeResources();
			return false;
		}

		/// <summary>
		/// Draws one collection's entries into the shared grid, starting at the cursor given by row
		/// and column. Returns true only in detection mode when DetectCheck reports a hit; the
		/// return value is false otherwise, including when the whole collection is skipped.
		/// </summary>
		private bool painting(SeriesMarkPainter paintMark, Internal.ILegendItemCollection legendItemCollection, 
			Rectangle rectClip, ref Rectangle rectText, ref Rectangle rectDot, ref int row, ref int column, 
			int columnWidth, int rowHeight, Internal.DrawTextStyles streamText, 
			ref Rectangle rectAttr)
		{
			bool result = false;
			bool hasLines = false;
			int lineHeight = 0;
			int height = rectAttr.Bottom;
			Font font = this.Font;
			Font baseFont = font;
			bool ownsBaseFont = false;
			// Monochrome charts always draw legend text in black.
			Color textColor = paintMark.IsStyle(ChartStyles.Monochrome) ? Color.Black : this.TextColor;
			bool inverted = false;
			if (this._itemAttr != null)
			{
				// Collection-level attributes may swap color and font; a font created here is
				// owned by this call and disposed before it returns.
				LegendItemAttributes collectionAttr = this._itemAttr.GetItemAttributes(legendItemCollection);
				if (collectionAttr != null)
				{
					applyItemAttributes(collectionAttr, ref textColor, ref font);
					if (font != baseFont)
					{
						ownsBaseFont = true;
						baseFont = font;
					}
					inverted = collectionAttr.Inverted;
				}
			}
			StringAlignment alignment = this.IsRightToLeft ? StringAlignment.Far : StringAlignment.Near;
			StringAlignment lineAlignment = StringAlignment.Near;
			paintMark.InitializePaint(false);
			legendItemCollection.BeforeLoop(paintMark, inverted, true, ref hasLines);
			// Only collections that draw lines get a nonzero line height for their markers.
			if (hasLines)
			{
				lineHeight = rowHeight;
			}
			// The text height is clipped to the bottom of the attribute rectangle.
			rectText.Height = Math.Min(rowHeight, height - rectText.Y);
			// With HidePartial, the whole collection is skipped when its first row (less the row
			// gap) would extend past the bottom.
			if ((this._flag & LegendBoxStyles.HidePartial) != 0 && rectText.Y + rowHeight - this._cyDotSpace > height)
			{
				legendItemCollection.AfterLoop(paintMark);
				if (ownsBaseFont)
				{
					baseFont.Dispose();
				}
				return result;
			}
			Internal.DrawText drawText = new Internal.DrawText(textColor, alignment, lineAlignment, streamText);
			Internal.DrawText drawKey = new Internal.DrawText(textColor, StringAlignment.Near, StringAlignment.Near);
			paintMark.m_flags |= Internal.PaintMarkFlags.NoHighlightAttr;
			Internal.IGraphicsEx gx = paintMark.m_gx;
			string key;
			string text;
			ILegendBoxItem item;
			int index;
			while (legendItemCollection.NextItem(paintMark, false, out key, out text, out item, out index))
			{
				// Entries with empty text and entries hidden by item attributes take no cell, the
				// same rule getHitPoint applies when counting.
				if (string.IsNullOrEmpty(text))
				{
					continue;
				}
				if (rectText.Y > rectClip.Bottom)
				{
					break;
				}
				Color itemColor = textColor;
				if (this._itemAttr != null)
				{
					LegendItemAttributes itemAttr = this._itemAttr.GetItemAttributes(legendItemCollection, index);
					if (itemAttr != null)
					{
						if (!itemAttr.Visible)
						{
							continue;
						}
						applyItemAttributes(itemAttr, ref itemColor, ref font);
					}
				}
				// Right-to-left text has its marker on the right, so the marker width comes off
				// after clipping; left-to-right text loses it before clipping.
				if (alignment == StringAlignment.Far)
				{
					rectText.Width = Math.Min(columnWidth, rectClip.Right - rectText.X) - this._cxMarker + 1;
				}
				else
				{
					rectText.Width = Math.Min(columnWidth - this._cxMarker, rectClip.Right - rectText.X) + 1;
				}
				if (paintMark.m_highlightState == HighlightState.Dimmed)
				{
					itemColor = paintMark.DimmedColor(itemColor);
				}
				// In detection mode the measured text area is filled with the painter's fill brush
				// instead of drawing text, so DetectCheck can test it.
				if (paintMark.m_bDetecting)
				{
					Size textSize = gx.MeasureString(text, font).ToSize();
					Rectangle textRect = AxisFormatHelper.AlignRectangle(ref rectText, ref textSize, alignment, lineAlignment, false, alignment == StringAlignment.Far);
					gx.FillRectangle(paintMark.m_brushFill, textRect);
				}
				else
				{
					drawText.DrawString(gx, font, text, ref rectText, itemColor);
				}
				if (legendItemCollection.HasKeyLegends)
				{
					// The colon goes on the side of the key that faces the text.
					if (alignment == StringAlignment.Far)
					{
						key = ":" + key;
					}
					else
					{
						key += ":";
					}
					if (alignment == StringAlignment.Far)
					{
						// Right-to-left keys sit right of the text after one character's gap;
						// left-to-right keys sit in the marker column to the left.
						rectDot.X = rectText.Right + this._cxChar;
						rectDot.Width = Math.Min(this._cxMarker, rectClip.Right - rectDot.X) - 1 - this._cxChar / 4;
					}
					else
					{
						rectDot.X = rectText.Left - this._cxMarker + this._cxChar / 4;
						rectDot.Width = Math.Min(this._cxMarker, rectClip.Right - rectDot.X) - 1;
					}
					if (paintMark.m_bDetecting)
					{
						Size keySize = gx.MeasureString(key, font).ToSize();
						Rectangle keyRect = AxisFormatHelper.AlignRectangle(ref rectDot, ref keySize, StringAlignment.Near, StringAlignment.Near, false, alignment == StringAlignment.Far);
						gx.FillRectangle(paintMark.m_brushFill, keyRect);
					}
					else
					{
						drawKey.DrawString(gx, font, key, ref rectDot, itemColor);
					}
				}
				else if ((this._flag & LegendBoxStyles.NoColor) == 0)
				{
					int markerX;
					if (alignment == StringAlignment.Far)
					{
						// Marker x: right-to-left puts it past the text's right edge (at least the
						// clip's left edge); left-to-right centers it in the marker column.
						markerX = Math.Max(rectText.Right + this._cxChar, rectClip.X) + this._cyMarker - this._cxChar / 4;
					}
					else
					{
						markerX = rectText.X - (this._cxMarker + this._cxChar / 2) / 2;
					}
					// The marker sits half a font height below the row top; a 16-pixel font gives
					// an offset of 8.
					int markerY = rectText.Y + this._cyMarker;
					paintMark.DrawSeriesMarker(markerX, markerY, this._cyMarker, lineHeight, legendItemCollection.DrawLine(paintMark));
				}
				// A per-item font is released right away so the next item starts from the
				// collection font.
				if (font != baseFont)
				{
					font.Dispose();
					font = baseFont;
				}
				if (paintMark.m_bDetecting && paintMark.DetectCheck())
				{
					result = true;
					break;
				}
				// Advance the cursor across columns; with _cxMax 3, the third item makes column 3,
				// which wraps to the left edge (after the marker column) one row lower.
				column++;
				if (column < this._cxMax)
				{
					rectText.X += columnWidth;
					continue;
				}
				rectText.X = rectClip.X;
				if (alignment != StringAlignment.Far)
				{
					rectText.X += this._cxMarker;
				}
				rectText.Y += rowHeight;
				// With HidePartial, drawing stops when the next row would not fit.
				if ((this._flag & LegendBoxStyles.HidePartial) != 0 && rectText.Bottom - this._cyDotSpace > height)
				{
					break;
				}
				rectText.Height = Math.Min(rowHeight, height - rectText.Y);
				rectDot.Y = rectText.Y;
				rectDot.Height = rectText.Height;
				column = 0;
				row++;
				// Entries beyond the computed row count are not drawn.
				if (row >= this._cyMax)
				{
					break;
				}
			}
			legendItemCollection.AfterLoop(paintMark);
			paintMark.DisposeResources();
			drawText.Dispose();
			drawKey.Dispose();
			if (ownsBaseFont)
			{
				baseFont.Dispose();
			}
			gx.CurrentObject = null;
			return result;
		}

		private void getCxyMax(Internal.IGraphicsEx gx, ref Rectangle rect, bool printing)
		{
			Rectangle mainRect = Rectangle.Empty;
			this.getCxyMax(gx, ref rect, printing, ref mainRect);
		}

		/// <summary>
		/// Measures all shown entries and fixes the grid for the current dock. The Layout bit is
		/// cleared first. A null gx makes this method create a temporary graphics that it disposes
		/// at the end, and an empty rect means the bar's display rectangle. Example: font height 15
		/// and widest text 70 with a 25-pixel marker give cells of 95 by 30.
		/// </summary>
		private void getCxyMax(Internal.IGraphicsEx gx, ref Rectangle rect, bool printing, ref Rectangle mainRect)
		{
			if (this._ambient == null)
			{
				return;
			}
			this._ambient.UpdateScaleInfo(gx, printing, mainRect);
			Internal.ScaleInfoBase scaleInfo = this._ambient.ScaleInfo;
			this._dirtyLegend &= ~RefreshFlags.Layout;
			bool createdGraphics = false;
			if (gx == null)
			{
				gx = CreateGraphics();
				createdGraphics = true;
			}
			Rectangle area = rect.IsEmpty ? DisplayRectangle : rect;
			int cxMargin = scaleInfo.LogicalToPhysical(this.MarginX * 2);
			int cyMargin = scaleInfo.LogicalToPhysical(this.MarginY * 2);
			Size sizeAvail = new Size(area.Width - cxMargin, area.Height - cyMargin);
			Font font = this.Font;
			int fontHeight = (int)gx.GetFontHeight(font);
			// Cell height and row gap both start at the font height; measureCollection may raise
			// the cell height.
			this._cyDotSpace = this._cyMaxDot = fontHeight;
			this._cyMarker = fontHeight / 2;
			Size charSize = gx.MeasureString("o", font).ToSize();
			this._cxChar = Math.Max(charSize.Width, 8);
			this._itemCount = 0;
			this._cxMaxDot = 0;
			this._cxMarker = 0;
			foreach (Internal.ILegendItemCollection legendItemCollection in this.getCollections())
			{
				this.measureCollection(legendItemCollection, gx, printing);
			}
			// Width gains the marker column and height gains one row gap only after all
			// collections are measured.
			this._cxMaxDot += this._cxMarker;
			this._cyMaxDot += this._cyDotSpace;
			this.getCxCyCount(Dock, ref sizeAvail, out this._cyMax, out this._cxMax, true);
			if (createdGraphics)
			{
				gx.Dispose();
			}
		}

		/// <summary>
		/// Folds one collection's visible count, text extent and marker width into the running
		/// maxima; collections with no visible entries add nothing. Without keys, the marker area
		/// is three marker sizes plus half a character: cyMarker 7 and cxChar 8 give 21+4 = 25.
		/// </summary>
		private void measureCollection(Internal.ILegendItemCollection legendItemCollection, Internal.IGraphicsEx gx, bool printing)
		{
			int count = this.count_visible(legendItemCollection);
			if (count == 0)
			{
				return;
			}
			Font font = this.Font;
			bool scaled;
			Size keySize;
			Size textSize = legendItemCollection.GetTextExtent(gx, font, out scaled, out keySize);
			int textWidth = textSize.Width;
			int keyWidth = 0;
			if (legendItemCollection.HasKeyLegends)
			{
				keyWidth = keySize.Width + this._cxChar;
			}
			// Printed extents that the collection did not scale are converted from logical to
			// physical units.
			if (printing && !scaled)
			{
				Internal.ScaleInfoBase scaleInfo = this._ambient.ScaleInfo;
				textWidth = scaleInfo.LogicalToPhysical(textWidth);
				keyWidth = scaleInfo.LogicalToPhysical(keyWidth);
			}
			// When IsHorizontal is true, one character of spacing is added to each column's text
			// width.
			if (IsHorizontal)
			{
				textWidth += this._cxChar;
			}
			int markerWidth;
			if (legendItemCollection.HasKeyLegends)
			{
				markerWidth = keyWidth;
			}
			else
			{
				markerWidth = this._cyMarker * 3;
			}
			markerWidth += this._cxChar / 2;
			this._itemCount += count;
			this._cxMaxDot = Math.Max(this._cxMaxDot, textWidth);
			this._cxMarker = Math.Max(this._cxMarker, markerWidth);
			this._cyMaxDot = Math.Max(this._cyMaxDot, textSize.Height);
		}

		/// <summary>
		/// Turns the available size into rows and columns. Vertical docks fill columns first: 7
		/// items with room for 3 rows and 5 columns give ceil(7/3) = 3 columns, then ceil(7/3) = 3
		/// rows. Horizontal docks fill rows first: 7 items with room for 3 columns and 2 rows give
		/// 3 rows, which is more than 2, so columns are capped at 3. With limit set, rows drop to
		/// 2.
		/// </summary>
		private void getCxCyCount(DockArea dock, ref Size size, out int rows, out int columns, bool limit)
		{
			if (this._itemCount == 0)
			{
				rows = columns = 0;
				return;
			}
			int height;
			if ((this._flag & LegendBoxStyles.HidePartial) != 0)
			{
				// Without HidePartial, one row gap is added to the height because the last row
				// needs no trailing gap.
				height = size.Height + this._yMargin - ExternalGap;
			}
			else
			{
				height = size.Height + this._cyDotSpace;
			}
			int maxColumns = Math.Min(this._itemCount, size.Width / this._cxMaxDot);
			int maxRows = Math.Min(this._itemCount, height / this._cyMaxDot);
			if (AxisFormatHelper.IsVerticalDock(dock))
			{
				if (maxRows == 0)
				{
					rows = columns = 0;
					return;
				}
				columns = (this._itemCount + maxRows - 1) / maxRows;
				if (columns == 0)
				{
					rows = 0;
					return;
				}
				if (columns > maxColumns)
				{
					rows = Math.Min(this._itemCount, maxRows);
				}
				else
				{
					rows = (this._itemCount + columns - 1) / columns;
				}
			}
			else
			{
				if (maxColumns == 0)
				{
					rows = columns = 0;
					return;
				}
				rows = (this._itemCount + maxColumns - 1) / maxColumns;
				if (rows == 0)
				{
					columns = 0;
					return;
				}
				if (rows > maxRows)
				{
					columns = Math.Min(this._itemCount, maxColumns);
				}
				else
				{
					columns = (this._itemCount + rows - 1) / rows;
				}
			}
			if (limit)
			{
				rows = Math.Min(rows, maxRows);
				columns = Math.Min(columns, maxColumns);
			}
			// Unless only HidePartial is set without Wordbreak, at least one column is kept even
			// when the width is too small.
			if (columns == 0 && ((this._flag & LegendBoxStyles.Wordbreak) != 0 || (this._flag & LegendBoxStyles.HidePartial) == 0))
			{
				columns = 1;
			}
		}

		/// <summary>
		/// Outputs column width and row height. Horizontal docks or Spread stretch rows to fill the
		/// height (height 100 with 2 rows and 30-pixel cells gives 50); vertical docks or Spread
		/// stretch columns in the same way.
		/// </summary>
		private void getNumOrColumnCount(Rectangle rect, out int columnWidth, out int rowHeight)
		{
			rowHeight = this._cyMaxDot;
			if (AxisFormatHelper.IsHorizontalDock(Dock) || this._contentLayout == ContentLayout.Spread)
			{
				rowHeight = Math.Max(rowHeight, rect.Height / this._cyMax);
			}
			columnWidth = this._cxMaxDot;
			if (AxisFormatHelper.IsVerticalDock(Dock) || this._contentLayout == ContentLayout.Spread)
			{
				columnWidth = Math.Max(columnWidth, rect.Width / this._cxMax);
			}
		}

		/// <summary>
		/// Collections shown in the legend and not hidden by attributes, sorted by the attributes'
		/// comparer when attributes exist; layout, paint and hit testing all use this order, so
		/// grid cells map to the same entries.
		/// </summary>
		private ICollection getCollections()
		{
			Internal.ILegendItemCollection[] items = this._ambient.LegendBoxItems;
			ArrayList list = new ArrayList();
			foreach (Internal.ILegendItemCollection legendItemCollection in items)
			{
				if (!legendItemCollection.ShowInLegend)
				{
					continue;
				}
				bool visible = true;
				if (this._itemAttr != null)
				{
					LegendItemAttributes attributes = this._itemAttr.GetItemAttributes(legendItemCollection);
					if (attributes != null && !attributes.Visible)
					{
						visible = false;
					}
				}
				if (visible)
				{
					list.Add(legendItemCollection);
				}
			}
			if (this._itemAttr != null)
			{
				list.Sort(this._itemAttr.GetComparer());
			}
			return list;
		}

		/// <summary>
		/// Starts from the collection's own visible count and subtracts labelled entries hidden by
		/// item attributes; empty labels are not checked.
		/// </summary>
		private int count_visible(Internal.ILegendItemCollection legendItemCollection)
		{
			int num = legendItemCollection.CountVisible();
			if (this._itemAttr != null)
			{
				Internal.ILabelCollection labels = legendItemCollection.Labels;
				if (labels != null)
				{
					for (int i = 0; i < labels.Count; i++)
					{
						if (string.IsNullOrEmpty(labels[i]))
						{
							continue;
						}
						LegendItemAttributes legendItemAttributes = this._itemAttr.GetItemAttributes(legendItemCollection, i);
						if (legendItemAttributes != null && !legendItemAttributes.Visible)
						{
							num--;
						}
					}
				}
			}
			return num;
		}

		/// <summary>
		/// An empty color keeps the current color and a FontStyle of -1 keeps the font; any other
		/// style creates a new Font that the caller must dispose.
		/// </summary>
		private static void applyItemAttributes(LegendItemAttributes attributes, ref Color color, ref Font font)
		{
			if (!attributes.TextColor.IsEmpty)
			{
				color = attributes.TextColor;
			}
			if (attributes.FontStyle != (FontStyle)(-1))
			{
				font = new Font(font, attributes.FontStyle);
			}
		}

		/// <summary>
		/// Maps a point to an entry. Row and column from the stored grid give a cell index of row *
		/// _cxMax + column: in a 3-column grid, row 1 column 2 is 5. Walking collections with
		/// visible counts 4 and 3 leaves 1, the second shown entry of the second collection.
		/// Division is skipped for a single column or row.
		/// </summary>
		private bool getHitPoint(Point mouse, out Internal.ILegendItemCollection coll, out ILegendBoxItem item, out int pointFlags)
		{
			coll = null;
			item = null;
			pointFlags = -1;
			if (this._cyMax == 0 || this._cxMax == 0)
			{
				return false;
			}
			if (!this._plotAreaRectangle.Contains(mouse))
			{
				return false;
			}
			int columnWidth;
			int rowHeight;
			this.getNumOrColumnCount(this._plotAreaRectangle, out columnWidth, out rowHeight);
			int column = 0;
			if (this._cxMax > 1)
			{
				column = (mouse.X - this._plotAreaRectangle.Left) / columnWidth;
			}
			int row = 0;
			if (this._cyMax > 1)
			{
				row = (mouse.Y - this._plotAreaRectangle.Top) / rowHeight;
			}
			int num = row * this._cxMax + column;
			foreach (Internal.ILegendItemCollection legendItemCollection in this.getCollections())
			{
				int countVisible = this.count_visible(legendItemCollection);
				if (countVisible > num)
				{
					coll = legendItemCollection;
					break;
				}
				num -= countVisible;
			}
			if (coll == null)
			{
				return false;
			}
			bool inverted = false;
			if (this._itemAttr != null)
			{
				LegendItemAttributes collectionAttr = this._itemAttr.GetItemAttributes(coll);
				if (collectionAttr != null)
				{
					inverted = collectionAttr.Inverted;
				}
			}
			// Uses a detecting painter on a graphics wrapper built with null, so entries are
			// iterated without drawing.
			SeriesMarkPainter paintMark = new SeriesMarkPainter(this._ambient as Chart, new Internal.GraphicsEx(null));
			paintMark.m_bDetecting = true;
			paintMark.InitializePaint(false);
			bool hasLines = false;
			coll.BeforeLoop(paintMark, inverted, true, ref hasLines);
			string key;
			string text;
			ILegendBoxItem currentItem = null;
			int index = 0;
			while (coll.NextItem(paintMark, false, out key, out text, out currentItem, out index))
			{
				if (text == null || text.Length == 0)
				{
					continue;
				}
				if (this._itemAttr != null)
				{
					LegendItemAttributes itemAttr = this._itemAttr.GetItemAttributes(coll, index);
					if (itemAttr != null && !itemAttr.Visible)
					{
						continue;
					}
				}
				// Counts down over shown entries only, skipping empty and hidden ones as painting
				// does.
				if (num == 0)
				{
					break;
				}
				num--;
			}
			pointFlags = index;
			coll.AfterLoop(paintMark);
			item = currentItem;
			paintMark.DisposeResources();
			return true;
		}
		private bool IsRightToLeft
		{
			get
			{
				// Right-to-left comes from the ambient or from the RightAlign style.
				return _ambient.RightToLeft || (_flag & LegendBoxStyles.RightAlign) != 0;
			}
		}

		protected override DockBorder DefaultDockBorder
		{
			get
			{
				return DockBorder.None;
			}
		}

		protected override DockArea DefaultDock
		{
			get
			{
				return DockArea.Bottom;
			}
		}

		protected override bool DefaultVisible
		{
			get
			{
				return true;
			}
		}

		public override string ToString()
		{
			return "Legend Box";
		}

		#region Design-Time Support Properties
		[NotifyParentProperty(true)]
		public Color TextColor
		{
			// The getter falls back to the ambient's text color; the setter only repaints, since
			// color does not affect layout.
			get
			{
				return _textcolor.Get(_ambient);
			}
			set
			{
				_textcolor.Set(value);
				Repaint();
			}
		}

		[Browsable(false)]
		public Font Font
		{
			get
			{
				return _font.Get(_ambient);
			}
			// A new font changes every measurement, so the frame layout is recalculated.
			set
			{
				_font.Set(value);
				RecalcFrameLayout(true);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LegendBoxStyles Style
		{
			get
			{
				return _flag;
			}
			// HidePartial and Wordbreak change row and column counts, so layout is marked stale.
			set
			{
				_flag = value;
				_dirtyLegend |= RefreshFlags.Layout;
				Repaint();
			}
		}

		[DefaultValue(ContentLayout.Center), NotifyParentProperty(true)]
		[Internal.EldevexDescription("LegendBox.ContentLayout")]
		public ContentLayout ContentLayout
		{
			get
			{
				return _contentLayout;
			}
			// Spread turns Compact off so the bar can stretch cells; any other layout turns it
			// back on.
			set
			{
				_contentLayout = value;
				Compact = !(_contentLayout == ContentLayout.Spread);
				_dirtyLegend |= RefreshFlags.Layout;
				Repaint();
			}
		}

		[DefaultValue(true), NotifyParentProperty(true)]
		[Internal.EldevexDescription("LegendBox.PlotAreaOnly")]
		public new bool PlotAreaOnly
		{
			get
			{
				return base.PlotAreaOnly;
			}
			set
			{
				base.PlotAreaOnly = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MarginX
		{
			get
			{
				return _xMargin;
			}
			// Margins are logical units, converted to pixels through the ambient's scale info
			// wherever they are applied.
			set
			{
				_xMargin = value;
				RecalcFrameLayout(true);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MarginY
		{
			get
			{
				return _yMargin;
			}
			set
			{
				_yMargin = value;
				RecalcFrameLayout(true);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HighlightLegendAttributes Highlight
		{
			get
			{
				return _highlightAttr;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CustomLegendItemCollection CustomItems
		{
			// Created on first access and then kept; ShouldSerializeCustomItems reports true from
			// then on.
			get
			{
				if (this._customItems == null)
				{
					this._customItems = new CustomLegendItemCollection(this._ambient);
				}
				return this._customItems;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LegendItemAttributesCollection ItemAttributes
		{
			// Created on first access; while it is null, no item attributes, hiding or sorting
			// apply to the legend.
			get
			{
				if (this._itemAttr == null)
				{
					this._itemAttr = new LegendItemAttributesCollection(this._ambient);
				}
				return this._itemAttr;
			}
		}

		[Internal.EldevexDescription("LegendBox.Titles"), NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[EditorAttribute("DravoTec.Designer.CfxCollectionEditor,DravoTec.Designer, Version=7.0.2893.24841", typeof(System.Drawing.Design.UITypeEditor))]
		public new TitleCollection Titles
		{
			get
			{
				return base.Titles;
			}
		}
		#endregion Design-Time Support Properties

		#region Public Methods

		/// <summary>
		/// Asks the ambient for a frame relayout with preferred-size calculation.
		/// </summary>
		public void SizeToFit()
		{
			_ambient.Repaint(Internal.RepaintFlags.RecalcFrameLayout | Internal.RepaintFlags.CalcPreferredSize);
		}
		#endregion Public methods
		#region Persistence

		/// <summary>
		/// Font and text color are saved only when set on this legend rather than taken from the
		/// ambient.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont()
		{
			return !_font.IsFromAmbient;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTextColor()
		{
			return !_textcolor.IsFromAmbient;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeCustomItems()
		{
			return _customItems != null;
		}
		#endregion Persistence
	}
}
