/*
 * Keeps an ordered list of docked bars and lays them out and paints them around a client area
 * owned by an IFrameClient. LayoutContents collects the bars' edge gaps and lets the border
 * adornment adjust the outside rectangle. It then passes one BarLayoutEventArgs through every
 * visible bar in list order and hands what is left to the client. Painting reuses the rectangles
 * and flags left by the last layout, so a layout must run before Paint. PaintToGraphics chains
 * BeginPaint, DoPaint and EndPaint to do both for an off-screen target. Serialize writes the bars
 * in list order, then the border and background adornments.
 */
namespace DravoTec.WinForms.Internal
{
	using System;
	using System.Collections;
	using System.Drawing;
	using DravoTec.WinForms;
	using DravoTec.WinForms.Adornments;
	public abstract class DockableFrameCore : IPersistable, IFrame
	{
		/// <summary>
		/// The client that supplies adornment info, lays out and paints the client area, and is
		/// repainted after an on-screen layout.
		/// </summary>
		readonly IFrameClient	frameClient;
		/// <summary>
		/// Per-edge external gaps, rebuilt from the visible bars by RecalcGaps on every layout.
		/// </summary>
		RECT					dock;
		/// <summary>
		/// The same client seen as an IAdornmentHost, or null when it does not implement that
		/// interface; every border gets it as Host.
		/// </summary>
		readonly IAdornmentHost	blockSerialize;
		IAdornment				border;
		IAdornment				background;
		/// <summary>
		/// Rectangle the border is drawn in and the background is laid out against, set by the last
		/// LayoutContents.
		/// </summary>
		Rectangle				redoLayoutBack;
		Rectangle				redoLayoutBackWithoutBounds;
		Point					origin;
		/// <summary>
		/// Bit a is set when the border raises BackgroundEvent; b when the background rectangle
		/// came from the bars; c is HasSize; d marks a full layout requested while c was clear.
		/// </summary>
		FrameFlags				flags;
		/// <summary>
		/// Client rectangle left after the bars; Paint returns it through r.
		/// </summary>
		Rectangle				draw;
		/// <summary>
		/// Layout lock counter; any nonzero value makes LayoutContents return at once.
		/// </summary>
		int						nowork;
		/// <summary>
		/// Title handed in by AddObjectToShow; its visibility flags are cleared during the next
		/// paint.
		/// </summary>
		DravoTec.WinForms.Title	diagData;
		/// <summary>
		/// Bars kept sorted by ZOrder by Add; layout, painting, events and persistence all walk it
		/// in this order.
		/// </summary>
		ArrayList				bars;

		protected DockableFrameCore(IFrameClient frameClient)
		{
			this.frameClient = frameClient;
			blockSerialize = frameClient as IAdornmentHost;
			origin = new Point(0,0);
			bars = new ArrayList();
		}

		public abstract void PostAdd(IDockableBar bar);

		public void Dispose()
		{
			// Raising the lock makes any layout after disposal a no-op.
			IgnoreLayout++;
			if(border != null)
			{
				border.Dispose();
				border = null;
			}
			if(background != null)
			{
				background.Dispose();
				background = null;
			}
		}

		public IAdornment Border
		{
			// Assigning a border re-hosts it, recomputes flag a from its BackgroundEvent bit and
			// forces a full relayout through the host.
			set
			{
				border = value;
				if(border != null)
				{
					border.Host = blockSerialize;
				}
				GetAdornmentInfo(border);
				if(blockSerialize != null)
				{
					blockSerialize.RecalcLayout(true);
				}
			}
			get
			{
				return border;
			}
		}		

		public IAdornment Background
		{
			// Only lays the new background out against the rectangles from the last layout; no
			// relayout is started.
			set
			{
				background = value;
				if(background != null)
				{
					background.RecalcLayout(AdornmentItem.PaintBack,
						ref redoLayoutBack, ref redoLayoutBackWithoutBounds, 0);
				}
			}
			get
			{
				return background;
			}
		}

		public IFrameAmbient Ambient
		{
			get
			{
				return frameClient;
			}
		}


		public bool FullBorder
		{
			get
			{
				return (flags & FrameFlags.b) != 0;
			}
		}

		public bool HasSize
		{
			set
			{
				if(value)
				{
					flags |= FrameFlags.c;
				}
				else
				{
					flags &= ~FrameFlags.c;
				}
			}
			get
			{
				return (flags & FrameFlags.c) != 0;
			}
		}

		public int IgnoreLayout
		{
			set { nowork = value; }
			get { return nowork; }
		}

		public Point Origin
		{
			get
			{
				return origin;
			}
		}

		public Rectangle InsideRectangle
		{
			get
			{
				return draw;
			}
		}

		public RECT Gaps
		{
			get
			{
				return dock;
			}
		}

		public IAdornment GetAdornmentInfo(ref AdornmentInfo info)
		{
			// Fills info from the client but returns the frame's own border, not a built-in one.
			frameClient.GetAdornmentInfo(ref info);
			return border;
		}

		public void RecalcLayout(IGraphicsEx gx, LayoutFlag flags)
		{
			Rectangle outside = this.OutsideRectangle;
			LayoutContents(gx, flags, ref outside);
		}

		internal void LayoutContents(IGraphicsEx gx, LayoutFlag layoutFlags, 
			ref Rectangle outsideRect)
		{
			// Returns while IgnoreLayout is nonzero, for example after Dispose.
			if (nowork != 0)
			{
				return;
			}
			IAdornment adornment;
			RECT dockOld;
			bool rectangle3, rectangle2;
			BarLayoutEventArgs evt;
			IDockableBar db;
			adornment = border;
			// Without HasSize nothing is laid out. A full-layout request is kept in flag d so the
			// first sized layout still refreshes flag a.
			if ((this.flags & FrameFlags.c) == 0)
			{
				if ((layoutFlags & LayoutFlag.FullLayout) != 0)
				{
					this.flags |= FrameFlags.d;
				}
				return;
			}
			// An empty outside area leaves draw, origin and the gaps untouched.
			if ((outsideRect.Width == 0) || (outsideRect.Height == 0))
			{
				return;
			}
			// BuiltinBorder uses a fresh SimpleBorder for this pass only and forces a full layout
			// so flag a is taken from it.
			if ((layoutFlags & LayoutFlag.BuiltinBorder) != 0)
			{
				adornment = CreateDefaultBorder();
				layoutFlags |= LayoutFlag.FullLayout;
			}
			if (((layoutFlags & LayoutFlag.FullLayout) != 0) || ((this.flags & FrameFlags.d) != 0))
			{
				this.flags &= ~FrameFlags.d;
				GetAdornmentInfo(adornment);
			}
			dockOld = this.dock;
			RecalcGaps();
			// rectangle2 stays "border raises BackgroundEvent". rectangle3 starts equal to it and
			// turns true once a background rectangle has been chosen.
			rectangle3 = rectangle2 = (this.flags & FrameFlags.a) != 0;
			this.redoLayoutBack = outsideRect;
			this.redoLayoutBackWithoutBounds = outsideRect;
			if (adornment != null)
			{
				adornment.RecalcLayout(0, 
					ref outsideRect, ref redoLayoutBackWithoutBounds, 0);
			}
			evt = new BarLayoutEventArgs(adornment, blockSerialize, ref outsideRect,
				gx, layoutFlags);
			evt.m_rectBack = redoLayoutBackWithoutBounds;
			if (rectangle2)
			{
				evt.m_bFixDraw = false;
			}
			// PreLayout is sent only when some edge gap changed, e.g. a left bar's ExternalGap
			// going from 0 to 8.
			if (!this.dock.Equals(dockOld))
			{
				frameClient.LayoutClient(evt, LayoutClientState.PreLayout);
			}
			if ((layoutFlags & LayoutFlag.IgnoreBars) == 0)
			{
				IEnumerator ie_1 = bars.GetEnumerator();
				try
				{
					while (ie_1.MoveNext())
					{
						db = ((IDockableBar)(ie_1.Current));
						{
							if (db != null)
							{
								// Bars lay themselves out against the shared evt one after
								// another. The first one after which m_bCalcDraw is false supplies
								// the background rectangle from m_rectDraw, unless a
								// BackgroundEvent border already claimed it.
								if (db.Visible && db.PaintTest((PaintBar)layoutFlags))
								{
									db.RecalcLayout(evt);
									if (!rectangle3 && !evt.m_bCalcDraw)
									{
										rectangle3 = true;
										redoLayoutBack = evt.m_rectDraw;
									}
								}
							}
						}
					}
				}
				finally{IDisposable ie_1_withdoidx = ie_1 as IDisposable; if (ie_1_withdoidx != null){ie_1_withdoidx.Dispose();}}
			}
			// If no bar settled the drawing rectangle, ApplyLayout computes it and it becomes the
			// background rectangle.
			if (!rectangle2 && evt.m_bCalcDraw)
			{
				evt.ApplyLayout();
				rectangle3 = true;
				redoLayoutBack = evt.m_rectDraw;
			}
			// In a print-like pass with no rectangle chosen, the background covers the client
			// rectangle and the border adjusts a copy of it in mode 1.
			if (((layoutFlags & LayoutFlag.PrintLike) != 0) && !rectangle2 && !rectangle3)
			{
				Rectangle r = evt.m_rect;
				redoLayoutBack = evt.m_rect;
				if (adornment != null)
				{
					adornment.RecalcLayout(0, ref evt.m_rect, ref r, 1);
				}
			}
			// Flag b decides later painting: Paint draws the border only when b or paint bit 0x4
			// is set, and PaintInClient returns early when b is set.
			if (rectangle3)
			{
				this.flags |= FrameFlags.b;
			}
			else
			{
				this.flags &= ~FrameFlags.b;
			}
			if (background != null)
			{
				background.RecalcLayout(AdornmentItem.PaintBack, 
					ref redoLayoutBack, ref redoLayoutBackWithoutBounds, 0);
			}
			this.origin = evt.m_rect.Location;
			// With NoVisible the client is laid out for painting and draw takes the whole
			// rectangle without a repaint. Otherwise only draw's size changes and its location is
			// kept.
			if ((layoutFlags & LayoutFlag.NoVisible) != 0)
			{
				frameClient.LayoutClient(evt, LayoutClientState.LayoutPaint);
				this.draw = evt.m_rect;
				return;
			}
			frameClient.LayoutClient(evt, LayoutClientState.Layout);
			frameClient.Repaint();
			this.draw.Size = evt.m_rect.Size;
		}

		public PaintBar Paint(IGraphicsEx gx, ref Rectangle r, PaintBar paintBarBase)
		{
			// Returns the incoming flags with 0x8 removed when 0x2 is set. For example 0x2 becomes
			// 0xA for the bars, while 0x2 is returned.
			PaintInfo pp = new PaintInfo();
			pp.gx = gx;
			pp.rMain = draw;
			bool noBack = (flags & FrameFlags.a) != 0;
			IAdornment adornment = border;
			// Same test as BeginPaint's BuiltinBorder case, so painting uses the temporary border
			// the layout was built with, and noBack is forced.
			if (((paintBarBase & (PaintBar)0x10) == 0) && ((paintBarBase & (PaintBar)0x3000) != 0) &&
				(adornment != null) && ((adornment.Flags & AdornmentFlags.TestOnly) == 0))
			{
				adornment = CreateDefaultBorder();
				noBack = true;
			}
			if ((paintBarBase & (PaintBar)0x2) != 0)
			{
				paintBarBase |= (PaintBar)0x8;
			}
			PaintBar result = paintBarBase;
			pp.adornment = adornment;
			frameClient.GetAdornmentInfo(ref pp.adornmentInfo);
			Color clrBack = pp.adornmentInfo.clrBack;
			IAdornment adornmentBack = pp.adornmentInfo.adornmentBack;
			pp.adornmentBack = adornmentBack;
			// In the background pass with no border, the helper paints into
			// redoLayoutBackWithoutBounds. With noBack, the border first finds the inner rectangle
			// of r in mode 1 and its location becomes the paint offset.
			if ((paintBarBase & (PaintBar)0x2) != 0)
			{
				result &= ~(PaintBar)0x8;
				pp.paintBar = paintBarBase | (PaintBar)0x20;
				if (diagData != null)
				{
					// The true form also drops the Title, so the reset at the end of Paint is
					// skipped in this pass.
					ResetTitleFlags(true);
				}
				if (adornment == null)
				{
					AxisFormatHelper.PrintBack(ref pp, ref redoLayoutBackWithoutBounds, background, clrBack);
				}
				else if (noBack)
				{
					pp.adornmentInfo.rBack = r;
					Rectangle rOuter = r;
					adornment.RecalcLayout(0, ref rOuter, ref pp.adornmentInfo.rBack, 1);
					pp.adornmentInfo.ptOffset = pp.adornmentInfo.rBack.Location;
					pp.paintBar |= (PaintBar)0x280;
					AxisFormatHelper.PrintBack(ref pp, ref redoLayoutBackWithoutBounds, background, clrBack);
					pp.paintBar &= ~(PaintBar)0x201;
				}
			}
			if (((flags & FrameFlags.b) != 0) || ((paintBarBase & (PaintBar)0x4) != 0))
			{
				pp.adornmentInfo.clrBack = clrBack;
				pp.adornmentInfo.bNoBack = noBack;
				if (noBack)
				{
					pp.adornmentInfo.adornmentBack = adornmentBack;
				}
				pp.adornmentInfo.dockBorder = 0;
				// r is overwritten with the border rectangle from layout before the border draws
				// into it.
				r = redoLayoutBack;
				if (adornment != null)
				{
					adornment.Draw(0, pp.gx, ref r, ref pp.adornmentInfo, ref pp);
				}
			}
			if (diagData != null)
			{
				ResetTitleFlags(false);
			}
			// Bars get the caller's flags plus 0x20 and 0x10, and 0x80 when noBack; pp.r is the
			// rectangle as left by the border's Draw.
			pp.paintBar = paintBarBase | (PaintBar)0x20 | (PaintBar)0x10 | PaintBar.Layout;
			if (noBack)
			{
				pp.paintBar |= (PaintBar)0x80;
			}
			pp.r = r;
			PaintPrivate(paintBarBase, ref pp);
			r = draw;
			return result;
		}

		private void PaintPrivate(PaintBar paintBarOrZero, 
			ref PaintInfo pp)
		{
			// Bit 0x400 skips all bars. PaintTest sees the caller's flags while Paint gets
			// pp.paintBar.
			if (((int)paintBarOrZero & 0x0400) != 0)
			{
				return;
			}
			IEnumerator ie_1 = bars.GetEnumerator();
			try
			{
				while (ie_1.MoveNext())
				{
					IDockableBar db = ((IDockableBar)(ie_1.Current));
					{
						if (db != null)
						{
							if (db.Visible && db.PaintTest(paintBarOrZero))
								db.Paint(pp.paintBar, ref pp);
						}
					}
				}
			}
			finally{IDisposable ie_1_withdoidx = ie_1 as IDisposable; if (ie_1_withdoidx != null){ie_1_withdoidx.Dispose();}}
		}

		public void SendBarEvent(BarEvent barEvent, object objParam)
		{
			// Broadcasts in list order; entries that are not bars are skipped.
			IEnumerator ie_1 = this.bars.GetEnumerator();
			try
			{
				while (ie_1.MoveNext())
				{
					IDockableBar bar = ie_1.Current as IDockableBar;
					if (bar != null)
					{
						bar.BarEvent(barEvent, objParam);
					}
				}
			}
			finally{IDisposable ie_1_withdoidx = ie_1 as IDisposable; if (ie_1_withdoidx != null){ie_1_withdoidx.Dispose();}}
		}

		public virtual void Add(IDockableBar bar, bool designMode)
		{
			// The ambient is set before the position is chosen. A -1 from GetBarPosition (ZOrder
			// 0) appends, and AddToFrame runs only after the bar is in the list.
			AmbientUtils.SetFrameAmbient(bar, frameClient);
			int pos = GetBarPosition(bar);
			if(pos != -1)
			{
				bars.Insert(pos, bar);
			}
			else
			{
				bars.Add(bar);
			}
			bar.AddToFrame(this);
		}

		public virtual void RemoveBar(IDockableBar barImpl)
		{
			bars.Remove(barImpl);
			// Relayout with no graphics object so the freed edge space is reclaimed.
			RecalcLayout(null, LayoutFlag.FullLayout);
		}

		public virtual void DeleteAll(bool disposing, object controlMain)
		{
			bars.Clear();
			RecalcLayout(null, LayoutFlag.FullLayout);
		}
				
		public abstract Rectangle OutsideRectangle
		{
			get;
			set;
		}

		public virtual PaintBar PaintInClient(IGraphicsEx gx, ref Rectangle r, PaintBar paint)
		{
			// Runs only when the background rectangle did not come from the bars. The border draws
			// straight into r with bit 512 added, using info filled by the client.
			if((flags & FrameFlags.b) != 0)
				return paint;

			if(border != null)
			{
				PaintInfo pt = new PaintInfo();
				pt.gx = gx;
				pt.paintBar = paint | (PaintBar)512;
				GetAdornmentInfo(ref pt.adornmentInfo);

				if(diagData != null)
				{
					ResetTitleFlags(true);
				}

				border.Draw(0, gx, ref r, ref pt.adornmentInfo, ref pt);
			}
			return paint;
		}

		void IPersistable.Serialize(bool bStoreOrLoad, IPersistBase persistCtx)
		{
			// Each stored bar is preceded by "_Pos" = 1 and the list ends with "_Pos" = 0. Loading
			// reads bars until that 0 and adds each through Add, so ZOrder decides its place.
			short hasMore = 1;
			if(bStoreOrLoad)
			{
				IEnumerator ie_1 = this.bars.GetEnumerator();
				try
				{
					while (ie_1.MoveNext())
					{
						IDockableBar db = ((IDockableBar)(ie_1.Current));
						{
							if (db != null)
							{
								persistCtx.Serialize("_Pos", ref hasMore, 0);
								persistCtx.Serialize("_Contents", db, null, (ObjFlags)72);
							}
						}
					}
				}
				finally{IDisposable ie_1_withdoidx = ie_1 as IDisposable; if (ie_1_withdoidx != null){ie_1_withdoidx.Dispose();}}
				hasMore = 0;
				persistCtx.Serialize("_Pos", ref hasMore, 0);
			}
			else
			{
				persistCtx.Serialize("_Pos", ref hasMore, 0);
				while(hasMore != 0)
				{
					IDockableBar db = (IDockableBar)persistCtx.Serialize("_Contents", null, null, (ObjFlags)72);
					Add(db, false);
					persistCtx.Serialize("_Pos", ref hasMore, 0);
				}
			}
			this.border = (IAdornment)persistCtx.Serialize("_Adornment", this.border, null, (ObjFlags)72);
			this.background = (IAdornment)persistCtx.Serialize("_AdornmentBack", this.background, null, (ObjFlags)72);
			// After loading, the border is re-hosted and flag a refreshed; no layout is started.
			if(!bStoreOrLoad)
			{
				if(border != null)
				{
					border.Host = blockSerialize;
				}
				GetAdornmentInfo(border);
			}
		}

		public void BeginPaint(IGraphicsEx gx, ref Rectangle r,
			PaintBar paintBar, out LayoutFlag layoutPaint,
			out LayoutFlag layoutReset)
		{
			// For example bit 0x1000 with a border that is not TestOnly gives
			// NoVisible|ClientImage|PrintLike|Print|BuiltinBorder, with layoutReset
			// NoVisible|FullLayout so EndPaint relays out with the real border.
			layoutPaint = LayoutFlag.NoVisible | LayoutFlag.ClientImage | LayoutFlag.PrintLike;
			layoutReset = LayoutFlag.NoVisible;
			if(((int)paintBar & 0x1000) != 0)
			{
				layoutPaint |= LayoutFlag.Print;
			}
			if((((int)paintBar & 0x0010) == 0) && ((paintBar & (PaintBar)0x3000) != 0))
			{
				if((border != null) && ((border.Flags & AdornmentFlags.TestOnly) == 0))
				{
					layoutPaint |= LayoutFlag.BuiltinBorder;
				}
				layoutReset |= LayoutFlag.FullLayout;
			}
			// The layout runs on a copy, so the caller's r is not changed here.
			Rectangle r2 = r;
			LayoutContents(gx, layoutPaint, ref r2);

			BarLayoutEventArgs evt = new BarLayoutEventArgs(border, blockSerialize,
				ref draw, gx, layoutPaint);
			frameClient.LayoutClient(evt, LayoutClientState.PreLayoutPaint);
		}

		public void DoPaint(IGraphicsEx gx, ref Rectangle r,
			PaintBar paintBar, LayoutFlag layoutPaint)
		{
			// Background and Client are always added, and the client paints into the draw
			// rectangle from BeginPaint's layout.
			PaintBar palTemp = Paint(gx, ref r,
				paintBar | PaintBar.Background | PaintBar.Client);
			frameClient.PaintClient(palTemp, gx, ref draw);
		}

		public void EndPaint(IGraphicsEx gx, LayoutFlag layoutReset)
		{
			RecalcLayout(gx, layoutReset);
		}

		public void AddObjectToShow(object objToShow)
		{
			// Anything that is not a Title clears the pending title.
			diagData = objToShow as DravoTec.WinForms.Title;
		}

		public System.Collections.IEnumerable Bars
		{
			get
			{
				return bars;
			}
		}

		internal IAdornment CreateDefaultBorder()
		{
			IAdornment adornment = new SimpleBorder();
			adornment.Host = blockSerialize;
			return adornment;
		}

		internal void ResetTitleFlags(bool bPaint)
		{
			if(bPaint)
			{
				// True clears only VisibleOnce2 and forgets the title. False clears all
				// VisibleFlags and keeps it.
				diagData.Flags &= ~PlotFlags.VisibleOnce2;
				diagData = null;
			}
			else
			{
				diagData.Flags &= ~PlotFlags.VisibleFlags;
			}
		}

		protected void RecalcGaps()
		{
			// Each edge takes the ExternalGap of the last visible bar docked there, not a sum.
			// Bars on other dock areas add nothing.
			dock.left = dock.top = dock.right = dock.bottom = 0;
			IEnumerator ie_1 = bars.GetEnumerator();
			try
			{
				while (ie_1.MoveNext())
				{
					IDockableBar db = ((IDockableBar)(ie_1.Current));
					{
						if (db != null)
						{
							if (db.Visible)
							{
								switch (db.Dock)
								{
									case DravoTec.WinForms.DockArea.Left:
									{
										dock.left = db.ExternalGap;
									} break;

									case DravoTec.WinForms.DockArea.Top:
									{
										dock.top = db.ExternalGap;
									} break;

									case DravoTec.WinForms.DockArea.Right:
									{
										dock.right = db.ExternalGap;
									} break;

									case DravoTec.WinForms.DockArea.Bottom:
									{
										dock.bottom = db.ExternalGap;
									} break;
								}
							}
						}
					}
				}
			}
			finally{IDisposable ie_1_withdoidx = ie_1 as IDisposable; if (ie_1_withdoidx != null){ie_1_withdoidx.Dispose();}}
		}

		protected void GetAdornmentInfo(IAdornment adornment)
		{
			if((adornment != null) && ((adornment.Flags & AdornmentFlags.BackgroundEvent) != 0))
			{
				this.flags |= FrameFlags.a;
			}
			else
			{
				this.flags &= ~FrameFlags.a;
			}
		}

		/// <summary>
		/// Returns the index of the first bar with a larger ZOrder, so equal values go after
		/// existing ones. For example ZOrders [1,3,5] and a new 3 give index 2. A null entry stops
		/// the scan at its index.
		/// </summary>
		protected int GetBarPosition(IDockableBar barNew)
		{
			int posIndex = 0;
			int pos = barNew.ZOrder;
			if(pos == 0)
			{
				return -1;
			}
			IEnumerator ie_1 = bars.GetEnumerator();
			try
			{
				while (ie_1.MoveNext())
				{
					IDockableBar db = ((IDockableBar)(ie_1.Current));
					{
						if (db == null)
						{
							break;
						}
						if(db.ZOrder > pos)
						{
							return posIndex;
						}
						posIndex++;
					}
				}
			}
			finally{IDisposable ie_1_withdoidx = ie_1 as IDisposable; if (ie_1_withdoidx != null){ie_1_withdoidx.Dispose();}}
			return posIndex;
		}

		public void PaintToGraphics(IGraphicsEx gx, ref Rectangle r,
			PaintBar paintBar)
		{
			// HasSize is set, and stays set, so the layouts inside are not skipped.
			this.HasSize = true;
			LayoutFlag layoutPaint, lf;
			BeginPaint(gx, ref r, paintBar, out layoutPaint, out lf);
			DoPaint(gx, ref r, paintBar, layoutPaint);
			EndPaint(gx, lf);
		}

		public Bitmap PaintToBitmap(Size size, PaintBar paintBar)
		{
			GraphicsBuffer sb = new DravoTec.WinForms.BitmapGraphicsBuffer();
			Rectangle rClip = new Rectangle(0, 0, size.Width, size.Height);
			Graphics gr = sb.RequestBuffer(null, size.Width, size.Height);
			GraphicsEx gx = new GraphicsEx(gr);
			PaintToGraphics(gx, ref rClip, paintBar);
			// The bitmap is taken before the graphics wrapper and buffer are disposed.
			Bitmap output = sb.PaintBuffer(true);
			gx.Dispose();
			sb.Dispose();
			return output;
		}

		public void PaintToMetafile(System.Drawing.Imaging.Metafile mf, System.Drawing.Size size)
		{
			Graphics gr = Graphics.FromImage(mf);
			GraphicsEx gx = new GraphicsEx(gr);

			Rectangle rClip = new Rectangle(0, 0, size.Width, size.Height);
			// The fill reaches one pixel past the size on both axes, and a fixed set of paint
			// flags is used.
			gx.FillRectangle(Brushes.Transparent, 0, 0, size.Width + 1, size.Height + 1);
			PaintToGraphics(gx, ref rClip, (PaintBar)8466);

			gx.Dispose();
		}

	}
}
