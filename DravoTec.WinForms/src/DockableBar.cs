/*
 * Lays out and paints a panel docked to one side of a chart frame. The frame drives it through
 * IDockableBar. RecalcLayout cuts the bar's strip out of the remaining layout rectangle and
 * positions the hosted control. Paint draws the frame, background and titles, then the derived
 * class's client content, and narrows the paint rectangle for the next bar. Adornment and title
 * margins are cached and recomputed only when the fAdornment or fAdornLabel state bits are set,
 * and the fAutoSize bit asks the derived class for a best size through OnBarEvent. The
 * ignoreLayoutChanges counter holds back frame relayouts while settings change in bulk.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DravoTec.WinForms;
using DravoTec.WinForms.Adornments;
using DravoTec.WinForms.Internal;
using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

namespace DravoTec.WinForms
{
	// Serializable class representing a dockable bar.
	/// <include file='doc/Bar.xml' path='CsBar/DockableBar/ClassAll1/*'/>
	public abstract class DockableBar : IDockableBar, IToolTipProvider, IRequiresFrameAmbient, IFrameAmbient, IDisposable
	{
		// constructor/destructor several
		
		/// <include file='doc/None.xml' path='None/Bar/Bar/All1/*'/>
		protected DockableBar(ElementColor backColor)
		{
			// Layout requests are held back while defaults are set and the host control is
			// created; afterwards the counter is reset to zero rather than decremented.
			ignoreLayoutChanges++;
			InitBar(backColor);
			bar = new DockableBarHost(this);
			ignoreLayoutChanges = 0;
		}

		private void FireBarChangeAmbient()
		{
			// The ambient is passed on only when it is a MouseRouter; otherwise the 'as' cast
			// hands the host null.
			bar.SetMouseRouter(Ambient as MouseRouter);
		}
		
		// serialization support
		
		/// <include file='doc/None.xml' path='None/Bar/Serialize/All1/*'/>
		protected void Serialize(bool saving, IPersistBase persistence)
		{
			// Reads or writes all layout settings first; the steps below apply only on load.
			SerializeLayout(saving, persistence);
			if (!saving)
			{
				// A popup load re-applies the fixed sizes read by SerializeLayout, where negative
				// values mean none is stored. The counter is held nonzero meanwhile, so
				// RecalcFrameLayout does not ask the frame for a relayout.
				ignoreLayoutChanges++;
				if ((persistence.Flags & PersFlags.Popup) != 0)
				{
					if (fixedWidth >= 0) 
						SetFixedSize(fixedWidth, true);
				
					if (fixedHeight >= 0) 
						SetFixedSize(fixedHeight, false);
				}
				ignoreLayoutChanges--;
			}
		}

		/// <include file='doc/None.xml' path='None/Bar/CreateGraphics/All1/*'/>
		protected IGraphicsEx CreateGraphics()		
		{ 
			// The result wraps a new Graphics of the host control; callers dispose it, as
			// SetAdornLabelMargin does.
			return new GraphicsEx(bar.CreateGraphics());
		}
		
		/// <include file='doc/None.xml' path='None/Bar/ControlGetter/All1/*'/>
		protected internal Control Control {
			get { return bar; }
		}
		
		/// <include file='doc/None.xml' path='None/Bar/Repaint/AllRect1/*'/>
		protected void Repaint(Rectangle rect) 
		{ 
			bar.Invalidate(rect); 
		}

		/// <include file='doc/None.xml' path='None/Bar/ResetMouseEventArgs/All1/*'/>
		protected void ResetMouseEventArgs()
		{
			bar.ResetMouse();
		}
		
		private void SetFixedSize(int size, bool isWidth)
		{
			// A fixed size turns auto-sizing off and clears the fAutoSize bit, so RecalcLayout
			// uses this value instead of asking for a best size.
			AutoSize = false;
			
			// The stored size includes adornment and title margins. With adornment margins 2 + 2
			// and label margins 5 + 0, a width of 100 becomes 109. The margins are the ones cached
			// at call time.
			Size diffSize = AddAdornmentMargin();
			
			if (isWidth)
			{
				display.Width = size + diffSize.Width;
				fixedWidth = display.Width;
			}
			else
			{
				display.Height = size + diffSize.Height;
				fixedHeight = display.Height;
			}
		}
		
		/// <include file='doc/None.xml' path='None/Bar/CaptureProperty/All1/*'/>
		protected bool Capture
		{
			get { return( (state & DockBarState.fCapture) != 0 ); }
			set
			{
				if( value ) state |= DockBarState.fCapture;
				else	     state &= ~DockBarState.fCapture;
			}
		}
		
		private PaintInfo CreatePaintInfo(IGraphicsEx gx)
		{
			PaintInfo paint = new PaintInfo();
			paint.gx = gx;
			// All three rectangles start as the whole host client area; callers narrow them.
			paint.r = paint.rAll = paint.rClient = bar.ClientRectangle;
			if( (frame != null) ) 
			{
				paint.adornment = frame.GetAdornmentInfo( ref paint.adornmentInfo );
			}

			// set some default values, fill structure PaintInfo
			paint.adornmentInfo.clrExternal = paint.adornmentInfo.clrBack;
			paint.adornmentInfo.ptOffset = offset;
			paint.adornmentInfo.dockBorder = this.border;

			return paint;
		}
			
		internal void DoPaint(IGraphicsEx gx, Rectangle r)
		{
			PaintInfo paint = CreatePaintInfo(gx);
			paint.r = r;
			
			// Only the background is painted here. An Internal border fills the rectangle with
			// BackColor; other borders let the adornment host paint its background.
			if (border == DockBorder.Internal)
				BarLayout.FillRect(ref paint, ref paint.r, paint.adornmentBack, BackColor);
			else
				paint.adornmentInfo.host.PaintBackground(ref paint, ref paint.r, border);
		}

        /// <summary>
        /// Performs painting on the Gfx object.
        /// </summary>
        internal void DoPaint(IGraphicsEx gx, PaintBar paintBar)
        {
            // Builds fresh paint state from the host client area and runs the full Paint sequence
            // on it.
            PaintInfo paint = CreatePaintInfo(gx);
            Paint(paintBar, ref paint);
        }
		
		internal Rectangle ClientRectangle { get { return clientRect; } }
		internal Rectangle DisplayRectangle { get { return bar.DisplayRectangle; } }
		internal Rectangle DisplayRectangleWithBorders { 
			get { return display; }
			set { display = value; }
		}

		internal bool IgnoreResize
		{
			get
			{
				// Resizes are ignored while layout is held back, when the bar is not auto-sizing,
				// or before a frame is attached; otherwise the frame's own IgnoreLayout count
				// decides.
				if (ignoreLayoutChanges != 0 || (state & DockBarState.fAutoSize) == 0 || frame == null)
					return true;
				return frame.IgnoreLayout != 0;
			}
		}
		
		protected string GetId()
		{
			return null;
		}

		void IDockableBar.RecalcLayout(BarLayoutEventArgs e)
		{
			// The strip is computed from the current display size; the result says whether the
			// size came from content.
			bool bNeedAutoSize = RecalcLayout(e, display.Size);

			// A pass flagged NoVisible only measures; the host control is neither moved nor
			// repainted.
			if ((e.m_flags & LayoutFlag.NoVisible) == 0)
			{
				// For auto-sized bars the counter is raised around SetBounds, so IgnoreResize
				// reports true while the host control is moved.
				if (bNeedAutoSize)
					ignoreLayoutChanges++;

				bar.SetBounds(e.m_rectLastBarClient.X, e.m_rectLastBarClient.Y,
					e.m_rectLastBarClient.Width, e.m_rectLastBarClient.Height);

				if (bNeedAutoSize)
					ignoreLayoutChanges--;

				Repaint();
			}
		}

		bool IDockableBar.Paint(PaintBar paintBar, ref PaintInfo paintInfo)
		{
			return this.Paint(paintBar, ref paintInfo);
		}

		bool IDockableBar.PaintTest(PaintBar paintBar)
		{
			// Bars marked InteractiveOnly take no part in Mini or MiniAxis paint passes; every
			// other pass is accepted.
			if( (barFlags & BarFlags.InteractiveOnly) != 0 ) {
				if( ((paintBar & (PaintBar.Mini | PaintBar.MiniAxis)) != 0) ) {
					return false;
				}
			}
			return true;
		}

		int IDockableBar.BarEvent(BarEvent evt, object param) 
		{
			// Repaint, parent visibility and double buffering are handled here and return 0; every
			// other event goes to the derived class's OnBarEvent.
			switch (evt)
			{
			case BarEvent.Repaint:
				Repaint();
				return 0;	// Don't pass down

			case BarEvent.ParentVisible:
				{
					if( !(bool)param ) state &= ~DockBarState.fParentVisible;
					else		  state |= DockBarState.fParentVisible;
				}
				return 0;

			case BarEvent.SetDoubleBuffer:
				bar.SetDoubleBuffering((bool)param);
				return 0;
			}

			return OnBarEvent(evt, param);
		}

		internal bool HitTest(int x, int y)
		{
			// Tests against the content rectangle stored by the last Paint, not the current
			// layout.
			return paintRect.Contains(x, y);
		}

		object IDockableBar.Control
		{
			get { return bar; }
		}

		IHitTestElement IHitTest.HitTest(int x, int y)
		{
			return null;
		}
	
		bool IToolTipProvider.HasToolTips()
		{
			return false;
		}

		string IToolTipProvider.GetToolTipText(Point ptPosition)
		{
			return null;
		}

		// properties/methods
        /// <summary>
        /// Whether the control is visible.</summary>
		/// <remarks>Setting to false hides the control. 
		/// <b>NOTE:</b> This object is initially non-visible, thus you must set this member to true explicitly.</remarks>
		[
			NotifyParentProperty(true),
			SfxDescription("DockableBar.Visible")			
		]
		public virtual bool Visible
		{
			set
			{
				// The host control's visibility follows the field, and VisibleChanged is raised on
				// every set, even when the value is unchanged.
				visible = value;
				bar.Visible = visible;
				OnVisibleChanged(EventArgs.Empty);
			}
			get	{ return visible; }
		}
		
		/// <summary>
		/// Whether the control is adjusted to given docking area (returns true). 
		/// Or whether the size in the given direction is back to its DisplayRectangle.WidthHeight (returns false). 
		/// This is a working member variable not a designable property!
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoSize
		{
			set 
			{ 
				// Turning auto-size on marks the adornment and size for recomputation and asks the
				// frame for a new layout. Turning it off only clears the fAutoSize bit, with no
				// relayout.
				autoSize = value; 
				if (value) RecalcFrameLayout(true);
				else state &= ~DockBarState.fAutoSize;
			}
			get { return autoSize; }
		}

        /// <summary>
        /// <para>This property may be used to fix the DockableControl width.</para>
        /// </summary>
        /// <remarks><b>NOTE:</b> Use this property ONLY if you know precisely what your are doing. 
        /// In most cases you should use magnetic docking, without using fixedWidth/fixedHeight. 
        /// These properties are reserved for applications that need a finer bar control.</remarks>
		[ 
			Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		] 
		public int Width 
		{ 
			set 
			{ 
                // Fixes the width, adding the current margins, then relays out without forcing
                // auto-size. The getter reads the host control, so it shows the new width only
                // after layout has moved the control.
                SetFixedSize(value, true); 
                RecalcFrameLayout(false); 
			} 
			get { return bar.Width; }
		}
	
        /// <summary>
        /// <para>This property may be used to fix the DockableControl height.</para>
        /// </summary>		
        /// <remarks><b>NOTE:</b> Use this property ONLY if you know precisely what your are doing. In most cases 
        /// you should use magnetic docking, without using fixedWidth/fixedHeight. These 
        /// properties are reserved for applications that need a finer bar control.</remarks>
		[ 
			Browsable(false), 
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
		] 
		public int Height 
		{ 
			set 
			{ 
				// Same as Width, applied to the height.
				SetFixedSize(value, false); 
                RecalcFrameLayout(false); 
            } 
			get { return bar.Height; }
		}
		
        /// <summary>
        /// Sets the position of the control in the frame.
        /// </summary>
		[ 
			NotifyParentProperty(true),
			SfxDescription("DockableBar.DockArea")
		]
		public DockArea Dock
		{
			set
			{ 
				dock = value; 
				// A new side invalidates the cached rectangle and both margin sets, because
				// ChangeDock, SetAdornMargin and the layout all depend on the dock.
				state |= DockBarState.fCalcRect | DockBarState.fAdornLabel | DockBarState.fAdornment;
				RecalcFrameLayout(true); 
			}
			get	{ return dock; }
		}

		/// <include file='doc/Bar.xml' path='CsBar/DockableBar/Repaint/All1/*'/>
		protected internal void Repaint() { bar.Invalidate(); }

		// implements the IDisposable interface
		void IDisposable.Dispose()
		{
			this.Dispose(true);
		}

		/// <include file='doc/None.xml' path='None/Bar/Dispose/All1/*'/>
		protected virtual void Dispose(bool disposing)
		{
			// Titles exist only after Titles or a load created them; the host control is always
			// disposed.
			if (titles != null)
				titles.Dispose();
			bar.Dispose();
		}
		
		/// <include file='doc/None.xml' path='None/Bar/InitBar/All1/*'/>
		private void InitBar(ElementColor backColor)
		{
			// New bars start hidden and docked at the top, with rectangle and adornment margins
			// pending; border keeps its field default.
			visible = false;
			barFlags = BarFlags.New;
			dock = DockArea.Top;
			state = DockBarState.fCalcRect | DockBarState.fAdornment;
			display = new Rectangle();
			backElement = new AmbientColor(backColor);
		}
		
		// serialization support ... layout part
        /// <include file='doc/None.xml' path='None/Bar/SerializeLayout/All1/*'/>
		private void SerializeLayout(bool saving, IPersistBase persistence)
		{
			barFlags &= ~BarFlags.NoCreateLocalTitleCollection;

			persistence.Serialize("Visible", ref visible, DefaultVisible);
			persistence.Serialize("ZOrder", ref zOrder, zOrder);
			backElement.Serialize("BackColor", persistence);
			dock = (DockArea)persistence.Serialize("Dock", dock, DefaultDock);
			border = (DockBorder)persistence.Serialize("DockBorder", border, DefaultDockBorder);

			// Titles are persisted only for bars that support them.
			if ((barFlags & BarFlags.SupportTitles) != 0)
				titles = (TitleCollection)persistence.Serialize("Titles", titles, "TitleCollection", ObjFlags.CreateInstance);
			
			persistence.Serialize("AutoSize", ref autoSize, true);
			bool popup = (persistence.Flags & PersFlags.Popup) != 0;

			// On a popup load of an auto-sized bar, fixed sizes are cleared before reading. On a
			// popup save of an auto-sized bar, Width and Height are not written. A popup round
			// trip of an auto-sized bar therefore keeps no stale fixed size.
			if (popup && !saving && autoSize)
				fixedWidth = fixedHeight = -1;

			if (!(popup && saving && autoSize)) 
			{
				persistence.Serialize("Width", ref fixedWidth, -1);
				persistence.Serialize("Height", ref fixedHeight, -1);
			}

			if (saving)
				return;

			if (popup)
			{
				// After a popup load, any stored fixed dimension turns auto-sizing off.
				if (fixedWidth != -1 || fixedHeight != -1)
					autoSize = false;

				if (!autoSize)
					state &= ~DockBarState.fAutoSize;
			}

			// Recomputes the compact-paint flag, marks margins (and size, when auto) for
			// recomputation, then hooks the loaded titles to this bar as their ambient.
			FireBarChange();
			AmbientUtils.SetFrameAmbient(titles, this);
		}

        /// <include file='doc/None.xml' path='None/Bar/PaintAdornment/All1/*'/>
		private void PaintAdornment(PaintBar paintBar, AdornmentItem adornmentItem, 
						            ref Rectangle r, ref PaintInfo paintInfo, bool newData)
		{
			IAdornment adornment = paintInfo.adornment;
			IAdornment adornmentBack = paintInfo.adornmentInfo.adornmentBack;
			if (newData)
			{
				// newData is Paint's fillBack. Without a fill pass, the adornment draws with a
				// transparent back and bNoBack set.
				paintInfo.adornmentInfo.clrBack = BackColor;
			}
			else
			{
				paintInfo.adornmentInfo.clrBack = Color.Transparent;
				paintInfo.adornmentInfo.bNoBack = true;
			}

			paintInfo.adornmentInfo.bNoAdornment = ((paintBar & PaintBar.Adornment) == 0);
			paintInfo.adornmentInfo.dockBorder = border;

			// The layout offset is used only for a background pass without client content; client
			// passes draw at the origin.
			if ((paintInfo.paintBar & PaintBar.Client) == 0 && (paintInfo.paintBar & PaintBar.Back) != 0)
				paintInfo.adornmentInfo.ptOffset = offset;
			else
				paintInfo.adornmentInfo.ptOffset = new Point(0, 0);

			// The adornment receives the dock side as its integer parameter.
			paintInfo.adornmentInfo.nParam = (int)dock;
		
			// paint the adornment item
			if (adornment != null)
				adornment.Draw(adornmentItem, paintInfo.gx, ref r, ref paintInfo.adornmentInfo, ref paintInfo);

			// in case the adornment has changed it, change it back for paging the others
			paintInfo.adornmentInfo.adornmentBack = adornmentBack;
		}

        /// <include file='doc/None.xml' path='None/Bar/AddAdornmentMargin/All1/*'/>
		private Size AddAdornmentMargin()
		{
			// margins do not depend on inner values
			
		    return new Size
			(
				(adornMargin.left + adornMargin.right + adornLabelMargin.left + adornLabelMargin.right), 
				(adornMargin.top + adornMargin.bottom + adornLabelMargin.top + adornLabelMargin.bottom)
			);
		}
		
        /// <include file='doc/None.xml' path='None/Bar/SetAdornLabelMargin/All1/*'/>
		private void SetAdornLabelMargin(IGraphicsEx gx)
		{
			Rectangle r;
			bool bCreatedGraphics;

			// The pending bit is cleared first, so measuring runs once until something sets
			// fAdornLabel again.
			state &= ~DockBarState.fAdornLabel;
	
			if (titles == null)
			{
				// "zero" rect means not used ...
				adornLabelMargin = new DravoTec.WinForms.Internal.RECT(0, 0, 0, 0);
			}
			else
			{
				// With UpdateMaskMargin, the X, Y, Width and Height of r become the left, top,
				// right and bottom label margins. The returned width is kept as the minimum
				// content width for RecalcLayout's best size.
				r = new Rectangle(0, 0, 0, 0);
				// Measures with the caller's graphics when one is given; otherwise a temporary one
				// is created and disposed after measuring.
				if (gx != null)
					bCreatedGraphics = false;
				else
				{
					gx = CreateGraphics ();
					bCreatedGraphics = true;
				}
				
				// ask labels for proper size
				adornLabelItemWidth = titles.DoPaint(gx, RepaintFlags.UpdateMaskMargin, ref r);

				// create margins from rect
				adornLabelMargin.left   = r.X;
				adornLabelMargin.top    = r.Y;
				adornLabelMargin.right  = r.Width;
				adornLabelMargin.bottom = r.Height; 

				if (bCreatedGraphics)
					gx.Dispose();
			}
		}
		
		// use next method to change ADORNMENT MARGIN
        /// <include file='doc/None.xml' path='None/Bar/SetAdornMargin/All1/*'/>
		private void SetAdornMargin(IAdornment adornment)
		{
			// The pending bit is cleared first, so the work runs once per request.
			state &= ~DockBarState.fAdornment;

			if (adornment == null) 
			{
				// No adornment means zero margins and no internal line.
				adornMargin = new DravoTec.WinForms.Internal.RECT(0, 0, 0, 0);
				barFlags &= ~BarFlags.InternalLine;
				return;
			}

			Rectangle r = new Rectangle(0, 0, 0, 0);
			Rectangle adornFrameBounds = r;

			// With no border both rectangles stay empty, so every margin and adornFrameSize end up
			// zero.
			if (border != DockBorder.None)
			{
				// Compact painting measures the bar-client item instead of the whole frame.
				AdornmentItem item = ((barFlags & BarFlags.CompactPaint) != 0) ? AdornmentItem.BarClient : AdornmentItem.Frame;
				adornment.RecalcLayout(item, ref r, ref adornFrameBounds, (int)dock);
			}

			if ((adornment.Flags & AdornmentFlags.InternalLine) != 0)
				barFlags |= BarFlags.InternalLine;
			else
				barFlags &= ~BarFlags.InternalLine;

			// The adornment returns an inset rectangle relative to an empty one, and its negative
			// size turns into right and bottom margins. For r = (3, 4, -6, -8): left 3, top 4,
			// right 6 - 3 = 3, bottom 8 - 4 = 4.
			adornMargin.left   = r.X;
			adornMargin.top    = r.Y;
			adornMargin.right  = -r.Width - r.X;
			adornMargin.bottom = -r.Height - r.Y;

			// adornFrameSize is the frame thickness across the dock axis; RecalcLayout uses it to
			// overlap the background rectangle with the bar.
			if (IsVertical)
				adornFrameSize = -adornFrameBounds.Width;
			else if (IsHorizontal)
				adornFrameSize = -adornFrameBounds.Height;
		}

		internal void DeflateMargins(ref Rectangle r, bool includeAdornment)
		{
			// Title margins always apply; adornment margins apply only when asked.
			if (includeAdornment)
				adornMargin.DeflateRectangle(ref r);
			adornLabelMargin.DeflateRectangle(ref r);
		}

		private void FireBarChange()
		{
			// CompactPaint holds when the bar is Compact or PlotAreaOnly and its border is not
			// Internal. It also controls whether ExternalGap reports a gap.
			if (border != DockBorder.Internal && (barFlags & (BarFlags.Compact | BarFlags.PlotAreaOnly)) != 0)
				barFlags |= BarFlags.CompactPaint;
			else
				barFlags &= ~BarFlags.CompactPaint;

			// Any change here needs new adornment margins, and a new best size when auto-sizing.
			state |= DockBarState.fAdornment;
			if (autoSize)
				state |= DockBarState.fAutoSize;
		}
		
        /// <include file='doc/None.xml' path='None/Bar/RecalcLayout/All1/*'/>
		private bool RecalcLayout(BarLayoutEventArgs e, Size size)
		{
			// size starts as the display size with borders. Only the thickness across the dock
			// axis is computed; the length follows the available rectangle.
			int dockSize = 0;
			bool bNeedAutoSize = false;
			bool isHoriz = IsHorizontal;
			bool isVert = IsVertical;
			bool sizeToContent = autoSize;

			// Runs once after a dock change. The derived class may return a fixed thickness for
			// the new side through ChangeDock. Without one, a non-auto bar uses its fixed height
			// (Top or Bottom) or width (Left or Right), and sizes to content when that is zero.
			if ((state & DockBarState.fCalcRect) != 0)
			{
				state &= ~DockBarState.fCalcRect;
				dockSize = OnBarEvent(BarEvent.ChangeDock, null);

				if (!autoSize && dockSize == 0)
				{
					if (isHoriz)
					{
						if (fixedHeight != 0) size.Height = fixedHeight;
						else sizeToContent = true;
					}
					else if (isVert)
					{
						if (fixedWidth != 0) size.Width = fixedWidth;
						else sizeToContent = true;
					}
				}
			}

			// Drawing passes apply the pending layout first, except for Internal borders.
			if (e.m_bCalcDraw && border != DockBorder.Internal)
				e.ApplyLayout();

			// Without content sizing, the old margins are taken out of the thickness here. The
			// newly measured ones are added back below, so a margin change keeps the content size.
			Size sizeAdornFrame = AddAdornmentMargin();
			if (isHoriz)
			{
				size.Width = e.m_rect.Width;
				if (dockSize != 0) size.Height = dockSize;
				else if (!sizeToContent) size.Height -= sizeAdornFrame.Height;
			}
			else if (isVert)
			{
				size.Height = e.m_rect.Height;
				if (dockSize != 0) size.Width = dockSize;
				else if (!sizeToContent) size.Width -= sizeAdornFrame.Width;
			}

			IAdornment adorn = e.m_adornment;
			// A full layout always remeasures adornment margins.
			if ((e.m_flags & LayoutFlag.FullLayout) != 0) state |= DockBarState.fAdornment;
			if (sizeToContent) state |= DockBarState.fAutoSize;

			if ((state & DockBarState.fAdornment) != 0)
				SetAdornMargin(adorn);
			if ((state & DockBarState.fAdornLabel) != 0)
				SetAdornLabelMargin(e.m_gx);

			// Summed again because the remeasure above may have changed the margins.
			sizeAdornFrame = AddAdornmentMargin();

		    // ask derived class for size
			if ((state & DockBarState.fAutoSize) != 0)
			{
				// The derived class gets the available area, minus plot-area gaps along the bar
				// and minus margins, and writes its preferred size back into bbs.size.
				state &= ~DockBarState.fAutoSize;

				BarBestSize bbs = new BarBestSize();
				bbs.rTotal = e.m_rect;

				Size minGap = new Size(0, 0);
				Size maxGap = new Size(0, 0);
				if ((barFlags & BarFlags.PlotAreaOnly) != 0 && ambient != null)
					ambient.GetMargins(ref minGap, ref maxGap);

				bbs.nDockPos = bbs.nCurrDockPos = dock;

				if (isHoriz)
					bbs.size = new Size(size.Width - minGap.Width - maxGap.Width, size.Height);
				else if (isVert)
					bbs.size = new Size(size.Width, size.Height - minGap.Height - maxGap.Height);

				// object size
				bbs.size.Width  -= sizeAdornFrame.Width;
				bbs.size.Height -= sizeAdornFrame.Height;

				// available size == maximum size - margin size
				bbs.sizeAvail	 = bbs.size;				

				bbs.gx			 = e.m_gx;
				bbs.printing	 = ((e.m_flags & LayoutFlag.Print) != 0);
				
				OnBarEvent(BarEvent.BestSize, bbs);
				
				// Content is never narrower than the title item width measured in
				// SetAdornLabelMargin.
				bbs.size.Width = System.Math.Max(bbs.size.Width, adornLabelItemWidth);

				// Thickness is content plus margins plus the gap in physical units. Content 30,
				// margins 6 and gap 4 give 40.
				int gap = ambient.LogicalToPhysical(fixedGap);
				if (isHoriz)
					size.Height = bbs.size.Height + sizeAdornFrame.Height + gap;
				else if (isVert)
					size.Width = bbs.size.Width + sizeAdornFrame.Width + gap;

				bNeedAutoSize = true;
			}
			else if (sizeToContent)
				bNeedAutoSize = true;
			else if (isHoriz)
				size.Height += sizeAdornFrame.Height;
			else if (isVert)
				size.Width += sizeAdornFrame.Width;

			// display keeps this unclamped size, while the placed rectangles are clamped to the
			// available area.
			Size sizeBarMargin = size;
			size.Width  = System.Math.Min(size.Width, e.m_rect.Width);
			size.Height = System.Math.Min(size.Height, e.m_rect.Height);
			e.m_rectLastBarClient.Size = size;

			int lastBarX = e.m_rect.X;
			int lastBarY = e.m_rect.Y;
			int pad;
			int edge;

			// Cuts the bar out of e.m_rect. In (0, 0, 400, 300), a Top bar 50 thick sits at Y 0
			// and leaves (0, 50, 400, 250). A Bottom bar sits at Y 250 and leaves (0, 0, 400,
			// 250).
			if (isHoriz)
			{
				pad = size.Height;
				if (dock == DockArea.Bottom)
				{
					lastBarY = e.m_rect.Bottom - pad;
					edge = e.m_rect.Y - e.m_rectBack.Y;
				}
				else
				{
					edge = e.m_rectBack.Bottom;
					e.m_rect.Y += pad;
					// The background rectangle starts right after the bar when the adornment has
					// an internal line. Otherwise it starts earlier and overlaps the bar by
					// adornFrameSize.
					if (e.m_bCalcDraw)
					{
						if ((barFlags & BarFlags.InternalLine) != 0)
							e.m_rectBack.Y = e.m_rect.Y;
						else
							e.m_rectBack.Y += pad - adornFrameSize;
					}
				}

				e.m_rect.Height -= pad;
				// With an internal line, the background height is rebuilt from the saved edge
				// instead of shrunk by the overlap.
				if (e.m_bCalcDraw)
				{
					if ((barFlags & BarFlags.InternalLine) == 0)
						e.m_rectBack.Height -= pad - adornFrameSize;
					else if (dock == DockArea.Top)
						e.m_rectBack.Height = edge - e.m_rectBack.Y;
					else
						e.m_rectBack.Height = e.m_rect.Height + edge;
				}
			}
			else if (isVert)
			{
				// Same cut along X for Left and Right docks.
				pad = size.Width;
				if (dock == DockArea.Right)
				{
					lastBarX = e.m_rect.Right - pad;
					edge = e.m_rect.X - e.m_rectBack.X;
				}
				else
				{
					edge = e.m_rectBack.Right;
					e.m_rect.X += pad;
					if (e.m_bCalcDraw)
					{
						if ((barFlags & BarFlags.InternalLine) != 0)
							e.m_rectBack.X = e.m_rect.X;
						else
							e.m_rectBack.X += pad - adornFrameSize;
					}
				}

				e.m_rect.Width -= pad;
				if (e.m_bCalcDraw)
				{
					if ((barFlags & BarFlags.InternalLine) == 0)
						e.m_rectBack.Width -= pad - adornFrameSize;
					else if (dock == DockArea.Left)
						e.m_rectBack.Width = edge - e.m_rectBack.X;
					else
						e.m_rectBack.Width = e.m_rect.Width + edge;
				}
			}

			int barClientX = lastBarX;
			int barClientY = lastBarY;
			// For an Internal border, the hosted client rectangle is moved and shrunk inside the
			// adornment margins.
			if (border == DockBorder.Internal)
			{
				e.m_rectLastBarClient.Height -= adornMargin.top + adornMargin.bottom;
				e.m_rectLastBarClient.Width -= adornMargin.left + adornMargin.right;
				barClientY += adornMargin.top;
				barClientX += adornMargin.left;
			}

			e.m_rectLastBar.Location = new Point(lastBarX, lastBarY);
			e.m_rectLastBar.Size = size;
			e.m_rectLastBarClient.Location = new Point(barClientX, barClientY);
			display.Location = e.m_rectLastBar.Location;
			display.Size = sizeBarMargin;
			clientRect = e.m_rectLastBarClient;
			// offset feeds CreatePaintInfo and PaintAdornment for background passes.
			offset = e.m_rectLastBarClient.Location;

			return bNeedAutoSize;
		}
		
        /// <include file='doc/None.xml' path='None/Bar/RecalcFrameLayout/All1/*'/>
		internal protected void RecalcFrameLayout(bool bNeedAutoSize)
		{
			// Adornment and size are marked for recomputation only when auto-sizing is on. The
			// frame relayout is skipped while ignoreLayoutChanges is nonzero.
			if (bNeedAutoSize && autoSize)
				state |= DockBarState.fAdornment | DockBarState.fAutoSize;

			if ((ambient != null) && (ignoreLayoutChanges == 0))
				ambient.RecalcLayout();
		}

		internal protected BarFlags Flags
		{
			get { return barFlags; }
			set { barFlags = value; }
		}
		
		internal DockBarState State 
		{
			get { return state; }
			set { state = value; }
		}

		/// <summary>
		/// Parents place additional (ExternalGap?) space between bars.
		/// </summary>
		protected int ExternalGap
		{
			set { fixedGap = value; }
			// The gap is reported to the frame only for compact-painted bars, but Paint and
			// RecalcLayout use fixedGap in every case.
			get { return ((barFlags & BarFlags.CompactPaint) == 0) ? 0 : fixedGap; }
		}
				
		protected System.Drawing.Size InternalGap
		{
			set { fixedInternalGap = value; }
			get { return fixedInternalGap; }
		}
				
		/// <include file='doc/None.xml' path='None/Bar/CompactProperty/All1/*'/>
		protected bool Compact
		{
			set
			{
				if (value) barFlags |= BarFlags.Compact;
				else	   barFlags &= ~BarFlags.Compact;
			
				// Compact feeds the CompactPaint flag, so that flag is recomputed; the bar is then
				// repainted without a relayout.
				FireBarChange();
				Repaint();
			}
			get { return ((barFlags & BarFlags.Compact) != 0); }
		}
		
		/// <include file='doc/None.xml' path='None/Bar/TitlesProperty/All1/*'/>
		protected TitleCollection Titles
		{
			get 
			{ 
				if( titles == null ) 
				{
					titles = new TitleCollection();
					AmbientUtils.SetFrameAmbient(titles, this);
				}
				return titles;
			}
		}
		
        /// <include file='doc/None.xml' path='None/Bar/Ambient/All1/*'/>
		internal protected IAmbientDisplay Ambient 
		{
			get { return ambient; }
		}

		protected bool PlotAreaOnly
		{
			set
			{
				if (value) barFlags |= BarFlags.PlotAreaOnly;
				else	    barFlags &= ~BarFlags.PlotAreaOnly;
				
				// PlotAreaOnly changes both the compact-paint flag and the best-size gaps, so the
				// frame relays out.
				FireBarChange();
				RecalcFrameLayout(true);
			}
			get { return (barFlags & BarFlags.PlotAreaOnly) != 0; }
		}
		
		protected bool Paint(PaintBar paintBar, ref PaintInfo paintInfo)
		{
			Rectangle rc, savedRect;
            Region regClip = null, oldRegion = null;

			// Nothing is painted while the ambient is serializing, and false is returned.
			if (ambient.IsSerializing)
				return false;

			savedRect = paintInfo.r;
			// A Layout pass paints in the bar's own display rectangle. The caller's rectangle is
			// restored before it is advanced at the end.
			if ((paintBar & PaintBar.Layout) != 0)
				paintInfo.r = display;

			// Frame work happens on every pass except a background-only one. A background fill
			// paints the host background when the border is not Internal or BackColor is not fully
			// opaque. A bar that paints its background fills it when its host control paints it
			// alone, outside the frame's pass (Back).
			bool paintsFrame = (paintBar & PaintBar.Back) == 0 || (paintBar & PaintBar.Client) != 0;
			bool fillBack = (paintBar & PaintBar.Fill) != 0
				|| ((barFlags & BarFlags.PaintBackground) != 0 && (paintBar & PaintBar.Back) == 0);
			bool external = border == DockBorder.External;
			bool paintBackground = false;
			if (fillBack && (paintBar & PaintBar.Client) == 0)
				paintBackground = border != DockBorder.Internal || BackColor.A != 255;

		    if (paintsFrame)
            {
				if (border == DockBorder.Internal && (paintBar & PaintBar.Adornment) != 0)
				{
					Rectangle frameRect = paintInfo.r;
					this.PaintAdornment(paintBar, AdornmentItem.Frame, ref frameRect, ref paintInfo, fillBack);
				}

				// A frame-only pass stops here, after drawing an Internal border's frame.
				if ((paintBar & PaintBar.Client) == 0)
					return true;
			}
			else if (paintBackground)
				paintInfo.adornmentInfo.host.PaintBackground(ref paintInfo, ref paintInfo.r, border);

			paintInfo.adornmentBack = null;
			// The fill uses BackColor with no back adornment and is skipped for External borders.
			if (fillBack && !external)
				BarLayout.FillRect(ref paintInfo, ref paintInfo.r, paintInfo.adornmentBack, BackColor);

			bool isHoriz = IsHorizontal;
			bool isVert = IsVertical;
			IAdornment adornment = paintInfo.adornment;

			// Margins are remeasured here too if no layout pass has done it yet.
			if ((state & DockBarState.fAdornment) != 0)
				SetAdornMargin(adornment);
			if ((state & DockBarState.fAdornLabel) != 0)
				SetAdornLabelMargin(paintInfo.gx);

			Size minGap = new Size(0, 0);
			Size maxGap = new Size(0, 0);
			rc = paintInfo.r;

			// From here rc shrinks to the content rectangle: first by Internal adornment margins
			// on client passes, then by plot-area gaps, then by title margins and (for External)
			// adornment margins along the bar.
			if ((paintBar & PaintBar.Client) != 0 && border == DockBorder.Internal)
				adornMargin.DeflateRectangle(ref rc);

			if ((barFlags & BarFlags.PlotAreaOnly) != 0 && ambient != null)
			{
				ambient.GetMargins(ref minGap, ref maxGap);
				if (isHoriz)
				{
					rc.X += minGap.Width;
					rc.Width -= minGap.Width + maxGap.Width;
				}
				else if (isVert)
				{
					rc.Y += minGap.Height;
					rc.Height -= minGap.Height + maxGap.Height;
				}
			}

			minGap.Width = adornLabelMargin.left;
			minGap.Height = adornLabelMargin.top;
			maxGap.Width = adornLabelMargin.right;
			maxGap.Height = adornLabelMargin.bottom;

			if (external)
			{
				minGap.Width += adornMargin.left;
				minGap.Height += adornMargin.top;
				maxGap.Width += adornMargin.right;
				maxGap.Height += adornMargin.bottom;
			}

			// exclude margins for clipping
			if (isHoriz)
			{
				rc.X += minGap.Width;
				rc.Width -= minGap.Width + maxGap.Width;
			}
			else if (isVert)
			{
				rc.Y += minGap.Height;
				rc.Height -= minGap.Height + maxGap.Height;
			}

			if ((barFlags & BarFlags.Compact) != 0)
				DrawCompactRect(paintInfo.gx, dock, ref rc);

			// The logical gap is converted to physical units. External bars put the whole gap
			// before the content when docked Top or Left, and after it otherwise. Other borders
			// split it: a gap of 6 shifts rc by 3.
			if (fixedGap != 0)
			{
				int physGap = ambient.LogicalToPhysical(fixedGap);
				int shift = external ? physGap : physGap / 2;

				if (isHoriz)
				{
					rc.Height -= physGap;
					if (!external || dock == DockArea.Top)
						rc.Y += shift;
				}
				else if (isVert)
				{
					rc.Width -= physGap;
					if (!external || dock == DockArea.Left)
						rc.X += shift;
				}
			}

			// paintRect is the content area used by HitTest and PaintRectangle.
			paintRect = rc;

			// The margins are added back, so the External adornment and the titles get the full
			// area.
			if (isHoriz)
			{
				rc.X -= minGap.Width;
				rc.Width += minGap.Width + maxGap.Width;
			}
			else if (isVert)
			{
				rc.Y -= minGap.Height;
				rc.Height += minGap.Height + maxGap.Height;
			}

			if (external)
				PaintAdornment(paintBar, AdornmentItem.BarClient, ref rc, ref paintInfo, fillBack);

			OnBarEvent(BarEvent.PrepareGraphics, paintInfo.gx);

			// Client passes clip to the paint rectangle; afterwards the previous clip is restored
			// and both regions are disposed.
			if ((paintBar & PaintBar.Client) != 0 && paintInfo.gx.Graphics != null)
			{
				oldRegion = paintInfo.gx.Clip;
				regClip = new Region( paintInfo.r );
				paintInfo.gx.Clip = regClip;
			}

			if( titles != null )
			{
				// Titles are drawn in the parts around the inner text rectangle, which then
				// becomes the client area.
				Rectangle textRect = rc;
				adornLabelMargin.DeflateRectangle(ref textRect);
				Rectangle[] aRects = BarLayout.GetParts(ref rc, ref textRect, 0);
				titles.Draw(new SeriesMarkPainter(paintInfo.gx), aRects);
				rc = textRect;
			}

			paintInfo.rClient = rc;
			bool painted = PaintClient(paintBar, ref paintInfo);

			if (regClip != null)
			{
				paintInfo.gx.Clip = oldRegion;
				if (oldRegion != null)
					oldRegion.Dispose();
				regClip.Dispose();
			}

			if ((paintBar & PaintBar.Layout) != 0)
				paintInfo.r = savedRect;

			// Advances the caller's rectangle past this bar, so the next bar paints in what
			// remains. A Top bar with display height 40 moves Y down by 40 and shrinks Height by
			// 40; a Bottom bar only shrinks Height.
			if (IsHorizontal)
			{
				int height = display.Height;
				if (dock == DockArea.Top)
					paintInfo.r.Y += height;
				paintInfo.r.Height -= height;
			}
			else if (IsVertical)
			{
				int width = display.Width;
				if (dock == DockArea.Left)
					paintInfo.r.X += width;
				paintInfo.r.Width -= width;
			}

			return painted;
		}
		
		private void DrawCompactRect(IGraphicsEx gx, DockArea dockPos, ref Rectangle r)
		{
			ContentLayout layout;
			int length;
			int endPoint;

			// The derived class reports content size and alignment. The base returns an empty size
			// with Near alignment, which collapses r to zero length at its start.
			Size size = GetCompactDisplaySizeAndLayout(gx, r, out layout);
			bool horizontal = BarLayout.IsHorizontal(dockPos);

			if (horizontal) 
			{
				length = size.Width;
				// Content longer than the space leaves r unchanged.
				if (length > r.Width)
					return;
				endPoint = r.Right;
				r.Width = length;
			}
			else 
			{
				length = size.Height;
				if (length > r.Height)
					return;
				endPoint = r.Bottom;
				r.Height = length;
			}

			// Center example: r from X 10 to 110 with length 40 gives X = 10 + (110 - 10 - 40 + 1)
			// / 2 = 40; Far gives X = 70.
			switch (layout)
			{
				case ContentLayout.Near:
					break;
				case ContentLayout.Center:
					if (horizontal)
						r.X += (endPoint - r.X - length + 1) / 2;
					else
						r.Y += (endPoint - r.Y - length + 1) / 2;
					break;
				case ContentLayout.Far:
					if (horizontal)
						r.X = endPoint - length;
					else
						r.Y = endPoint - length;
					break;
			}
		}

		/// <include file='doc/None.xml' path='None/Bar/IgnoreLayoutChanges/All1/*'/>
		protected int IgnoreLayout 
		{ 
			set { ignoreLayoutChanges = value; }
			get { return ignoreLayoutChanges; }
		}
 		
		/// <include file='doc/None.xml' path='None/Bar/PaintRectangle/All1/*'/>
		protected Rectangle PaintRectangle { get { return paintRect; } }

		void IDockableBar.AddToFrame(IFrame frame)
		{
			// Relayouts are held back while the frame is set and the derived class handles Init.
			ignoreLayoutChanges++;
			this.frame = frame;
			OnBarEvent(BarEvent.Init, null);
			ignoreLayoutChanges--;
		}
			
		int IDockableBar.ExternalGap
		{
			get { return ExternalGap; }
		}

		IFrame IDockableBar.Frame
		{
			get { return frame; }
		}
		
		/// <summary>
		/// If the control is docked at the left or right of the parent.
		/// </summary>
		internal bool IsVertical
		{
			get { return (dock == DockArea.Left || dock == DockArea.Right); }
		}
		
		/// <summary>
		/// If the control is docked at the top or bottom of the parent.
		/// </summary>
		internal bool IsHorizontal
		{
			get { return (dock == DockArea.Top || dock == DockArea.Bottom); }
		}

		void IRequiresFrameAmbient.SetAmbient(IFrameAmbient ambient)
		{
			// Re-assigning Visible pushes the stored value onto the host control and raises
			// VisibleChanged.
			this.ambient = ambient;
			// just make sure that visible is synchronized
			Visible = visible;

			FireBarChangeAmbient();
		}

		Font IAmbientDisplay.AmbientFont
		{
			get
			{
				if (ambient != null)
					return ambient.AmbientFont;
				return null;
			}
		}

		void IAmbientDisplay.Repaint()
		{
			Repaint();
		}

		Color IAmbientDisplay.GetElementColor(ElementColor element)
		{
			return ambient.GetElementColor(element);
		}

		int IAmbientDisplay.LogicalToPhysical(int value)
		{
			return ambient.LogicalToPhysical(value);
		}

		void IAmbientDisplay.ShowContextMenu(Point point, IUIObject uiObject, bool keyboard)
		{
		}
		
		void IFrameAmbient.UpdateMargin(RepaintFlags repaint)
		{
			// A title margin change remeasures labels, resizes when auto-sizing, relays out and
			// tells the derived class its client changed; every call repaints.
			if ((repaint & RepaintFlags.UpdateMaskMargin) != 0)
			{
				state |= DockBarState.fAdornLabel;
				if (autoSize) state |= DockBarState.fAutoSize;
				RecalcFrameLayout(true);
				OnBarEvent(BarEvent.ChangeClient, true);
			}
			Repaint();  
		}

		void IFrameAmbient.GetMargins(ref System.Drawing.Size ptMinGap, ref System.Drawing.Size ptMaxGap)
		{
			// Titles inside a bar get no plot-area gaps.
			ptMinGap.Width = ptMinGap.Height = 0;
			ptMaxGap.Width = ptMaxGap.Height = 0;
		}

		bool IFrameAmbient.IsSerializing
		{
			get { return ambient.IsSerializing; }
		}

		void IAmbientDisplay.RecalcLayout()
		{
			if (ambient != null) ambient.RecalcLayout();
		}
		protected virtual bool DefaultVisible { get { return false; } }
		protected virtual Size GetCompactDisplaySizeAndLayout(IGraphicsEx gx, Rectangle r, out ContentLayout layout)
		{
			layout = ContentLayout.Near;
			return Size.Empty;
		}
		
		/// <summary>This property may be used to specify the color used to paint the interior of the control.</summary>
		[
			NotifyParentProperty(true),
			SfxDescription("DockableBar.BackColor")
		]
		public Color BackColor
		{
			// Resolved against the current ambient on every read.
			get { return backElement.Get(ambient); }
			set
			{
				backElement.Set(value);
				Repaint();
			}
		}

		/// <summary>this property may be used to specify the border effect of the control.</summary>
		[
			NotifyParentProperty(true),
			SfxDescription("DockableBar.Border")
		]
		public DockBorder Border
		{
			set
			{ 
				border = value; 
				// The border affects compact painting and margins, so both are recomputed before
				// relayout.
				FireBarChange();
				RecalcFrameLayout(true);
			}
			
			get	{ return border; }
		}
        /// <summary>
        /// Specifies the position of the DockableBar child in its parent container.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ZOrder
		{
			set
			{ 
				zOrder = value; 
				RecalcFrameLayout(true);
			}
			get	{ return zOrder; }
		}				

		// implements the IShouldSerialize interface

		/// <include file='doc/None.xml' path='None/Bar/ShouldSerializeBackColor/All1/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackColor()	
		{
			return !backElement.IsFromAmbient;
		}

		/// <include file='doc/None.xml' path='None/Bar/ResetBackColor/All1/*'/>
		public void ResetBackColor()
		{
			BackColor = Color.Empty;
		}

		/// <include file='doc/None.xml' path='None/Bar/ShouldSerializeVisible/All1/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeVisible()				
		{ 
			return (visible != DefaultVisible); 
		}

		/// <include file='doc/None.xml' path='None/Bar/ShouldSerializeBorder/All1/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBorder()				
		{ 
			return Border != DefaultDockBorder; 
		}
		
		/// <include file='doc/None.xml' path='None/Bar/ShouldSerializeDock/All1/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDock()				
		{ 
			return Dock != DefaultDock; 
		}
		
		/// <summary>
		/// Occurs when the visibility of the control changed.
		/// </summary>
		[Browsable(false)]
		public event EventHandler VisibleChanged;

		/// <summary>
		/// Raises the <see cref="VisibleChanged"/> event.
		/// </summary>
		/// <param name="e">event argument.</param>
		protected virtual void OnVisibleChanged(EventArgs e)
		{
			VisibleChanged?.Invoke(this, e);
		}

		// member variables
		private DockableBarHost bar;
		/// <summary>
		/// Set by SetAmbient; supplies colors, fonts, unit conversion, plot margins and relayouts.
		/// </summary>
		private IFrameAmbient ambient;
		/// <summary>
		/// Set by AddToFrame; until then IgnoreResize reports true.
		/// </summary>
		private IFrame frame;
		private AmbientColor backElement;
		private DockArea dock;
		private DockBorder border;
		private bool visible;
		private bool autoSize;
		/// <summary>
		/// Fixed sizes include margins; -1 means none is stored.
		/// </summary>
		private int fixedWidth;
		private int fixedHeight;
		private TitleCollection titles;
		/// <summary>
		/// Nonzero holds back frame relayouts and makes IgnoreResize true; raised and lowered in
		/// pairs.
		/// </summary>
		private int ignoreLayoutChanges;
		/// <summary>
		/// Adornment margins, recomputed by SetAdornMargin when fAdornment is set.
		/// </summary>
		private DravoTec.WinForms.Internal.RECT adornMargin;
		/// <summary>
		/// Title margins from SetAdornLabelMargin, all zero without titles.
		/// </summary>
		private DravoTec.WinForms.Internal.RECT adornLabelMargin;
		private int adornLabelItemWidth;
		/// <summary>
		/// Bar bounds from the last layout, with the unclamped size including margins.
		/// </summary>
		private Rectangle display;
		/// <summary>
		/// Hosted control bounds from the last layout.
		/// </summary>
		private Rectangle clientRect;
		private Rectangle paintRect;
		private BarFlags barFlags;
		private DockBarState state;
		/// <summary>
		/// Gap between bars in logical units, converted with LogicalToPhysical.
		/// </summary>
		private int fixedGap;
		private Size fixedInternalGap;
		/// <summary>
		/// Frame thickness across the dock axis, from SetAdornMargin.
		/// </summary>
		private int adornFrameSize;
		private int zOrder;
		/// <summary>
		/// Location of the client rectangle from the last layout.
		/// </summary>
		private Point offset;

		/// <summary>
		/// Draws the bar's content into paintInfo.rClient; its result becomes Paint's result.
		/// </summary>
		protected abstract bool PaintClient(PaintBar paint, ref PaintInfo paintInfo);
		/// <summary>
		/// Receives Init, ChangeDock, BestSize, PrepareGraphics, ChangeClient and the frame events
		/// not handled here. For ChangeDock, a nonzero result fixes the bar's thickness.
		/// </summary>
		protected abstract int OnBarEvent(BarEvent barEvent, object param);
		protected abstract DockBorder DefaultDockBorder { get; }
		protected abstract DockArea DefaultDock { get; }
	}
}
