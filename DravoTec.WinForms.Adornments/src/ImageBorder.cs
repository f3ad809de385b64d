/*
 * Paints a skinned border around a rectangle from bitmap pieces, and works out the client areas
 * that lie inside it. The border type indexes a static per-type cache, so instances of the same
 * type reuse one loaded painter host, while each instance gets its own painter for colour and
 * ambient settings. Drawing comes in through IAdornment.Draw, which takes the cached mutex and
 * picks the whole-border, docked-area or inner-rectangle path. Each path builds a
 * BorderLayoutState and calls LayoutBorder, which calls DrawRow and DrawColumn to place the
 * corners and tiled edges. RecalcLayout repeats the same margin arithmetic without painting, so
 * the insets it computes match what the draw paths consume.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using System.Threading;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms.Adornments
{
	/// <summary>
	/// Holds two painter objects: the host (painter), which owns the loaded bitmaps, margins and
	/// flags, and the per-instance painter (objPainter), which owns colour and ambient state.
	/// bResource records whether the host came from the shared static cache, and Dispose reads it
	/// to decide whether the host may be disposed.
	/// </summary>
	[TypeConverter(typeof(ImageBorderTypeConverter))]
	public sealed class ImageBorder : MarshalByRefObject, IAdornment, IPersistable, IBorderAdornment
	{
		#region ---- Fields -----------------------------------------------------------

		internal const string BorderFileName = "border01.bmp";
		internal const string MaskFileName = "mask01.bmp";
		internal const string MaskExternalFileName = "maskExt01.bmp";

		// paintBar bit that asks for the border to be painted through an off-screen bitmap
		const int k_nBufferedBar = 0x100;

		/// <summary>
		/// Per-instance painter created from the host; UpdateImage replaces it and carries the old
		/// base colour and frame ambient across to the new one.
		/// </summary>
		BorderPainterBase objPainter;
		/// <summary>
		/// Host that supplies the bitmaps, flags, margins, tile offsets and elements; it can be
		/// shared with other instances of the same type.
		/// </summary>
		ImageBorderHost painter;
		/// <summary>
		/// True when painter came from the static cache (UpdateImage), false when it was loaded
		/// from a file by this instance.
		/// </summary>
		bool bResource;
		ImageBorderType eTheme;
		IAdornmentHost surface;
		/// <summary>
		/// Index into k_arrThemesStatic for the mutex lookup; -1 for borders loaded from a file,
		/// which then draw without taking a mutex.
		/// </summary>
		int nFileIndex;
		/// <summary>
		/// One cached state per ImageBorderType value, indexed by the enum's integer value.
		/// </summary>
		static BorderState[] k_arrThemesStatic;
		/// <summary>
		/// Set by the static constructor; UpdateImage and Draw use the cache and its mutex only
		/// while it is true.
		/// </summary>
		static bool k_bStatic;

		#endregion

		#region ---- Public -----------------------------------------------------------

		/// <summary>
		/// Sizes the cache from the number of enum values and, by default, gives each entry its own
		/// type as the resource kind. Some entries are then remapped so they load from a shared
		/// resource set: values 3 to 5 load from Arch, 7 to 13 from Solid, and 17 to 19 from
		/// Rounded. This relies on the enum holding at least 20 values numbered from 0.
		/// </summary>
		static ImageBorder()
		{
			k_bStatic = true;
			int nCount = Enum.GetValues(typeof(ImageBorderType)).Length;
			k_arrThemesStatic = new BorderState[nCount];
			for (int n = 0; n < nCount; n++)
				k_arrThemesStatic[n].BorderKind = (ImageBorderType)n;

			k_arrThemesStatic[3].BorderKind = ImageBorderType.Arch;
			k_arrThemesStatic[4].BorderKind = ImageBorderType.Arch;
			k_arrThemesStatic[5].BorderKind = ImageBorderType.Arch;
			k_arrThemesStatic[7].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[8].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[9].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[10].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[11].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[12].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[13].BorderKind = ImageBorderType.Solid;
			k_arrThemesStatic[17].BorderKind = ImageBorderType.Rounded;
			k_arrThemesStatic[18].BorderKind = ImageBorderType.Rounded;
			k_arrThemesStatic[19].BorderKind = ImageBorderType.Rounded;
		}

		/// <summary>
		/// Defaults to the RoundedShadow type with no colour override.
		/// </summary>
		public ImageBorder(): this(ImageBorderType.RoundedShadow)
		{
		}

		public override string ToString()
		{
			return "Image Skin";
		}

		#endregion

		#region ---- IPersistable Members ---------------------------------------------

		/// <summary>
		/// One method handles both directions: container.Serialize stores or returns Type and
		/// Color, with RoundedShadow as the default type. After a read, the painter is rebuilt for
		/// the loaded type, and the old host is released first because bDirty is true.
		/// </summary>
		void IPersistable.Serialize(bool bWrite, IPersistBase container)
		{
			eTheme = (ImageBorderType)container.Serialize("Type", eTheme, ImageBorderType.RoundedShadow);
			container.Serialize("Color", ref objPainter.BaseColor);
			if (!bWrite)
				UpdateImage(eTheme, true);
		}

		#endregion // IPersistable members

		public ImageBorder(ImageBorderType type): this(type, Color.Empty)
		{
		}

		/// <summary>
		/// An empty color keeps the colour that the loaded skin supplies; any other color overrides
		/// it.
		/// </summary>
		public ImageBorder(ImageBorderType type, Color color)
		{
			UpdateImage(type, false);
			if (color.IsEmpty == false)
				objPainter.SetBorderColor(color);
		}

		/// <summary>
		/// Loads the skin from a .resources file instead of the shared cache. Any other extension
		/// leaves objTheme null and throws. The per-file resource source is disposed once the host
		/// has been built.
		/// </summary>
		public ImageBorder(string fileName)
		{
			nFileIndex = -1;

			ImageBorderHost objTheme = null;
			string strExtension = Path.GetExtension(fileName).ToLower(CultureInfo.CurrentCulture);

			bResource = false;
			if (strExtension == ".resources")
			{
				ResourceFileSource resources = new ResourceFileSource(null, fileName);

				try
				{
					// The painter host reads the bitmap named BorderFileName, plus a text file
					// named after the resource file, from this resource source.
					objTheme = new BitmapBorderPainter(resources, null, resources, BorderFileName, 
						Path.GetFileNameWithoutExtension(fileName) + ".txt", null);
				}
				finally
				{
					resources.Dispose();
				}
			}

			if (objTheme == null)
				throw new Exception();

			objPainter = objTheme.CreatePainter();
			painter = objTheme;
		}

		#region ---- IDisposable Members ----------------------------------------------

		/// <summary>
		/// Resets the painter's attributes. The host is disposed only when this instance loaded it
		/// from a file, because cached hosts are shared with other instances.
		/// </summary>
		void IDisposable.Dispose()
		{
			objPainter.ResetAttributes();

			if (bResource == false)
				painter.Dispose();
		}

		#endregion

		#region ---- Internals --------------------------------------------------------

		/// <summary>
		/// Switches to the skin for type. It saves the current base colour and frame ambient,
		/// releases the old painter when bDirty is set, and reuses the cached host if one exists.
		/// Otherwise it loads the host from the resource set named by the entry's BorderKind and
		/// caches it. A new painter is then created, and the saved colour and ambient are applied
		/// to it.
		/// </summary>
		void UpdateImage(ImageBorderType type, bool bDirty)
		{
			int nIndex = (int)type;
			Color colorExt = Color.Empty;
			IFrameAmbient trueAmbient = null;

			// objPainter is null on the first call from a constructor, so there is nothing to
			// carry over yet.
			if (objPainter != null)
			{
				colorExt = objPainter.BaseColor;
				trueAmbient = objPainter.FrameAmbient;
			}

			if (bDirty)
				((IDisposable)this).Dispose();

			eTheme = type;
			nFileIndex = nIndex;
			BorderState state = k_arrThemesStatic[nIndex];

			ImageBorderHost objTheme;
			if (state.Owner != null)
				objTheme = state.Owner;
			else
			{
				string strName = type.ToString();
				IResourceSource resources = new ResourceFileSource("Res.", state.BorderKind.ToString());
				IResourceSource resourcesBase = resources;

				string strRedirect;
				// The border.txt flags can name a redirect; when they do, bitmaps are read through
				// the redirected source, while resourcesBase stays the base source.
				ImageBorderHost.ReadFlags(resources, "border.txt", out strRedirect);
				if (!string.IsNullOrEmpty(strRedirect))
					resources = BorderHelpers.Redirect(resources, strRedirect);

				objTheme = new BitmapBorderPainter(resources, null, resourcesBase, strName, null, null);
				if (k_bStatic)
					k_arrThemesStatic[nIndex].Initialize(objTheme);

				// Both sources are disposed once the host has been built, and the redirected one
				// only if it is a different object, so that no source is disposed twice.
				resourcesBase.Dispose();
				if (resources != resourcesBase)
					resources.Dispose();
			}

			objPainter = objTheme.CreatePainter();
			painter = objTheme;
			// The host may now be shared through the cache, so Dispose must not release it.
			bResource = true;

			if (!colorExt.IsEmpty)
				objPainter.BaseColor = colorExt;

			objPainter.FrameAmbient = trueAmbient;
			SyncAmbient();
		}

		/// <summary>
		/// Paints one horizontal row: left corner, tiled centre, right corner. For example, with a
		/// left corner of 10x8, a right corner of 12x8 and r.Width 100, the centre tiles across 78
		/// pixels starting at r.Left+10, and the right corner sits at r.Left+88. Bottom rows align
		/// each piece's bottom to state.RowTop, but never above r.Top+TopHeight, so on a short
		/// rectangle the bottom row cannot overlap the top row. nHeight returns the row height, and
		/// nRightHeight the right corner's height.
		/// </summary>
		void DrawRow(ref PaintInfo paintInfo, ref Rectangle r, ref BorderLayoutState state,
			AdornmentPosition posLeft, AdornmentPosition posCenter, AdornmentPosition posRight,
			out int nHeight, out int nRightHeight)
		{
			Size sizeLeft	= objPainter.GetSideSize(posLeft);
			Size sizeCenter	= objPainter.GetSideSize(posCenter);
			Size sizeRight	= objPainter.GetSideSize(posRight);
			bool bBottom	= (posLeft & AdornmentPosition.BottomFlag) != 0;

			int nLeftWidth	= sizeLeft.Width;
			int nRowHeight	= sizeLeft.Height;
			int nTop		= state.RowTop;
			Rectangle rect	= new Rectangle(r.Left, nTop, nLeftWidth, nRowHeight);
			int nMinTop		= r.Top + state.TopHeight;
			Bitmap bmp = null;
			IGraphicsEx gxOriginal = null;
			Point location = rect.Location;

			// In buffered mode the row is painted into a bitmap as tall as its tallest piece, with
			// local coordinates, so bottom alignment is measured from the bitmap's bottom edge
			// (nTop = row height, nMinTop = 0).
			if (((int)paintInfo.paintBar & k_nBufferedBar) != 0)
			{
				nRowHeight = Math.Max(Math.Max(sizeLeft.Height, sizeCenter.Height), sizeRight.Height);
				bmp = new Bitmap(r.Width, nRowHeight);
				gxOriginal = paintInfo.gx;
				Graphics altG = Graphics.FromImage(bmp);
				paintInfo.gx = new GraphicsEx(altG);
				rect.X = 0;
				rect.Y = 0;
				nTop = nRowHeight;
				nMinTop = 0;
			}

			if (bBottom)
				rect.Y = Math.Max(nTop - sizeLeft.Height, nMinTop);
			objPainter.DrawSide(paintInfo.gx, posLeft, ref rect);

			rect.Offset(nLeftWidth, 0);
			rect.Width = r.Width - nLeftWidth - sizeRight.Width;
			rect.Height = sizeCenter.Height;
			if (bBottom)
				rect.Y = Math.Max(nTop - sizeCenter.Height, nMinTop);
			objPainter.DrawTiled(paintInfo.gx, posCenter, ref rect,
				bBottom ? painter.TileOffsets.Height : painter.TileOffsets.Top, true);

			rect.X = rect.Right;
			rect.Size = sizeRight;
			if (bBottom)
				rect.Y = Math.Max(nTop - sizeRight.Height, nMinTop);
			objPainter.DrawSide(paintInfo.gx, posRight, ref rect);

			nHeight = nRowHeight;
			nRightHeight = sizeRight.Height;

			// Only the inner-rectangle path sets TrackWidths; it keeps the widest left and right
			// corners seen.
			if ((state.Flags & LayoutFlags.TrackWidths) != 0)
			{
				state.LeftWidth = Math.Max(state.LeftWidth, nLeftWidth);
				state.RightWidth = Math.Max(state.RightWidth, sizeRight.Width);
			}

			// Copies the bitmap back to the original graphics and restores paintInfo.gx. For
			// bottom rows, location.Y is RowTop, so the bitmap is raised by its height and ends
			// exactly at RowTop.
			if (gxOriginal != null)
			{
				if (bBottom)
					location.Y -= nRowHeight;
				gxOriginal.DrawImage(bmp, location.X, location.Y);
				paintInfo.gx.Dispose();
				paintInfo.gx = gxOriginal;
				bmp.Dispose();
			}
		}

		/// <summary>
		/// Tiles one vertical edge into r, where r.X is the left edge, or for right-side positions
		/// the right edge. The piece's own width replaces r.Width. Nothing is painted when r.Height
		/// is 0 or negative, but the piece height is still returned for the caller's layout.
		/// </summary>
		int DrawColumn(ref PaintInfo paintInfo, 
			ref Rectangle r, int nOffset, AdornmentPosition pos, ref BorderLayoutState state)
		{
			Size sizeMask = objPainter.GetSideSize(pos);

			if (r.Height > 0)
			{
				int nTileOffset;
				if ((pos & AdornmentPosition.RightFlag) != 0)
					nTileOffset = painter.TileOffsets.Width;
				else
					nTileOffset = painter.TileOffsets.Left;

				// Right-side callers pass the outer right edge, so the piece is moved left by its
				// own width to sit inside it.
				if ((pos & AdornmentPosition.RightFlag) != 0)
					r.X -= sizeMask.Width;

				r.Width = sizeMask.Width;
				Bitmap bmp = null;
				IGraphicsEx gxOriginal = null;
				Point location = r.Location;

				if (((int)paintInfo.paintBar & k_nBufferedBar) != 0)
				{
					bmp = new Bitmap(sizeMask.Width, r.Height);
					gxOriginal = paintInfo.gx;
					Graphics altG = Graphics.FromImage(bmp);
					paintInfo.gx = new GraphicsEx(altG);
					r.X = 0;
					r.Y = 0;
				}

				objPainter.DrawTiled(paintInfo.gx, pos, ref r, nTileOffset, false);

				if (gxOriginal != null)
				{
					gxOriginal.DrawImage(bmp, location.X, location.Y);
					paintInfo.gx.Dispose();
					paintInfo.gx = gxOriginal;
					bmp.Dispose();
				}
			}
			return sizeMask.Height;
		}

		/// <summary>
		/// Lays out the full frame in order: the top row, then the left and right columns between
		/// the top and bottom corners, then the bottom row placed at r.Bottom. For example, with
		/// r.Height 100, a top-left corner 8 high and a bottom-left corner 8 high, the left column
		/// starts 8 below r.Top and is 84 high. The state records TopHeight, InnerTop, RowTop and
		/// BottomHeight for the steps that follow it.
		/// </summary>
		void LayoutBorder(ref PaintInfo paintInfo, ref Rectangle r, ref BorderLayoutState state)
		{
			int nLeftHeight, nRightHeight;
			Rectangle rectSide = new Rectangle(0, 0, 0, 0);

			// r is shrunk to the painted border area before any piece is placed, so rows and
			// columns use the adjusted bounds.
			objPainter.AdjustForBorders(ref r, painter);

			DrawRow(ref paintInfo, ref r, ref state, state.TopLeft, state.Top, state.TopRight, out nLeftHeight, out nRightHeight);
			// DrawRow for the bottom row reads TopHeight as its lower limit, so it must be set
			// before the bottom row is drawn.
			state.TopHeight = Math.Max(nLeftHeight, nRightHeight);

			rectSide.X = r.Left;
			rectSide.Y = r.Top + nLeftHeight;
			rectSide.Height = r.Height - (nLeftHeight + objPainter.GetSideSize(state.BottomLeft).Height);
			int nSideHeight = DrawColumn(ref paintInfo, ref rectSide, nLeftHeight, state.Left, ref state);

			rectSide.X = r.Right;
			rectSide.Y = r.Top + nRightHeight;
			rectSide.Height = r.Height - (nRightHeight + objPainter.GetSideSize(state.BottomRight).Height);
			DrawColumn(ref paintInfo, ref rectSide, nLeftHeight, state.Right, ref state);

			nLeftHeight += nSideHeight;
			state.InnerTop = nLeftHeight;
			// Bottom rows align upward from RowTop, so it is moved to the bottom edge here.
			state.RowTop = r.Bottom;

			DrawRow(ref paintInfo, ref r, ref state, state.BottomLeft, state.Bottom, state.BottomRight, out nLeftHeight, out nRightHeight);
			state.BottomHeight = Math.Max(nLeftHeight, nRightHeight);
		}

		/// <summary>
		/// Paints the whole border. The order is: the optional gradient behind the border cells,
		/// the external-colour margin strips, the background inside ContentMargins, then the frame,
		/// then the host elements, and last the inset applied to r. rectOuter keeps the original
		/// bounds, and r ends up as the inner area.
		/// </summary>
		void DrawBorder(ref AdornmentInfo adornmentInfo, ref PaintInfo paintInfo, ref Rectangle r, bool bDrawElements)
		{
			Rectangle rectOuter = r;
			IGraphicsEx gx = paintInfo.gx;

			if ((painter.Flags & PainterFlags.GradientList) != 0)
			{
				Rectangle[] rects = objPainter.LayoutCells(painter.GradientCells, r);
				if (rects != null)
				{
					Color clrStart;
					if (objPainter.BaseColor.IsEmpty)
						clrStart = objPainter.FrameAmbient.GetElementColor(painter.BaseColor);
					else
						clrStart = objPainter.BaseColor;

					Color clrEnd = objPainter.FrameAmbient.GetElementColor(painter.GradientEnd);
					Brush brGradient = new LinearGradientBrush(rectOuter, clrStart, clrEnd, painter.GradientMode);
					paintInfo.gx.FillRectangles(brGradient, rects);
					brGradient.Dispose();
				}
			}

			objPainter.UpdateColor(painter, adornmentInfo.clrExternal);
			objPainter.AdjustForBorders(ref r, painter);
			// The width and height removed by AdjustForBorders are added to the right and bottom
			// margin strips, so the external fill also covers the area the adjustment cut off.
			int nWOffset = rectOuter.Width - r.Width;
			int nHOffset = rectOuter.Height - r.Height;

			// Margin strips are filled only where the matching OuterMargins side is non-zero; the
			// Width and Height fields are the right and bottom margins.
			if (adornmentInfo.clrExternal != Color.Transparent)
			{
				Brush br = new SolidBrush(adornmentInfo.clrExternal);
				Rectangle rectMargins = painter.OuterMargins;
				Rectangle rectFill;

				if (rectMargins.Top != 0)
				{
					rectFill = new Rectangle(rectOuter.Left, rectOuter.Top, rectOuter.Width, rectMargins.Top);
					gx.FillRectangle(br, rectFill);
				}
				if (rectMargins.Left != 0)
				{
					rectFill = new Rectangle(rectOuter.Left, rectOuter.Top, rectMargins.Left, rectOuter.Height);
					gx.FillRectangle(br, rectFill);
				}
				if (rectMargins.Height != 0)
				{
					rectFill = new Rectangle(rectOuter.Left, rectOuter.Bottom - rectMargins.Height - nHOffset, rectOuter.Width, rectMargins.Height + nHOffset);
					gx.FillRectangle(br, rectFill);
				}
				if (rectMargins.Width != 0)
				{
					rectFill = new Rectangle(rectOuter.Right - rectMargins.Width - nWOffset, rectOuter.Top, rectMargins.Width + nWOffset, rectOuter.Height);
					gx.FillRectangle(br, rectFill);
				}
				br.Dispose();

				if ((painter.Flags & PainterFlags.ExternalCorners) != 0)
					objPainter.Paint(ref paintInfo, ref rectOuter);
			}

			Rectangle rectBack = objPainter.InsetRectangle(ref r, ref painter.ContentMargins);
			if (!adornmentInfo.bNoBack)
			{
				// When the item and the painter share a background adornment, one fill is enough.
				// Otherwise each fill runs only when the back colour's alpha allows it: the first
				// unless alpha is 255, the second unless alpha is 0.
				if (adornmentInfo.adornmentBack == paintInfo.adornmentBack)
					BorderHelpers.FillBack(ref paintInfo, ref rectBack, paintInfo.adornmentBack, adornmentInfo.clrBack);
				else
				{
					if (adornmentInfo.clrBack.A != 255)
						BorderHelpers.FillBack(ref paintInfo, ref rectBack, adornmentInfo.adornmentBack, adornmentInfo.clrBack);
					if (adornmentInfo.clrBack.A != 0)
						BorderHelpers.FillBack(ref paintInfo, ref rectBack, paintInfo.adornmentBack, adornmentInfo.clrBack);
				}
			}

			// DrawExternals later reads this background rectangle and shrinks it for each docked
			// area.
			adornmentInfo.rBack = rectBack;

			BorderLayoutState state = new BorderLayoutState();
			state.InnerTop = 0;
			state.RowTop = r.Top;
			state.BackColor = adornmentInfo.clrBack;
			state.ExternalColor = adornmentInfo.clrExternal;
			state.TopLeft = AdornmentPosition.TopLeft;
			state.Top = AdornmentPosition.Top;
			state.TopRight = AdornmentPosition.TopRight;
			state.BottomLeft = AdornmentPosition.BottomLeft;
			state.Bottom = AdornmentPosition.Bottom;
			state.BottomRight = AdornmentPosition.BottomRight;
			state.Left = AdornmentPosition.Left;
			state.Right = AdornmentPosition.Right;
			LayoutBorder(ref paintInfo, ref r, ref state);

			if (bDrawElements && adornmentInfo.host != null && painter.Elements != null)
			{
				AdornmentElementDrawer[] elements = painter.Elements;
				for (int n = 0; n < elements.Length; n++)
					elements[n].DrawWithinBounds(adornmentInfo.host, paintInfo.gx, ref r);
			}

			objPainter.TryApplyInset(ref r, false, painter);
		}

		/// <summary>
		/// Paints a docked area's part of the border and shrinks innerArea by the space it uses.
		/// With MaskExternal, a strip of ExternalWidth or ExternalHeight on the side away from the
		/// dock edge is filled with the external colour, and the border is redrawn in the rest
		/// without elements. Otherwise it fills the area's background, moves adornmentInfo.rBack
		/// past it, and draws a three-piece separator.
		/// </summary>
		void DrawExternals(ref PaintInfo paintInfo, ref Rectangle innerArea,
			DockArea area, ref AdornmentInfo adornmentInfo)
		{
			if ((painter.Flags & PainterFlags.MaskExternal) != 0)
			{
				int nSize, nPos;
				Rectangle rectExternal;

				if (BorderHelpers.IsVertical(area))
				{
					nSize = painter.ExternalWidth;
					innerArea.Width -= nSize;
					if (area == DockArea.Right)
					{
						nPos = innerArea.X;
						innerArea.X += nSize;
					}
					else
						nPos = innerArea.Right;
					rectExternal = new Rectangle(nPos, innerArea.Y, nSize, innerArea.Height);
				}
				else
				{
					nSize = painter.ExternalHeight;
					innerArea.Height -= nSize;
					if (area == DockArea.Bottom)
					{
						nPos = innerArea.Y;
						innerArea.Y += nSize;
					}
					else
						nPos = innerArea.Bottom;
					rectExternal = new Rectangle(innerArea.X, nPos, innerArea.Width, nSize);
				}

				BorderHelpers.FillBack(ref paintInfo, ref rectExternal, null, adornmentInfo.clrExternal);
				DrawBorder(ref adornmentInfo, ref paintInfo, ref innerArea, false);
				return;
			}

			#region Background
			int nOffset;
			// rectDraw starts as the recorded background and is clipped to the part that belongs
			// to this area; nOffset is how far rBack then moves so that later areas do not overlap
			// it.
			Rectangle rectDraw = adornmentInfo.rBack;
			if (BorderHelpers.IsVertical(area))
			{
				if (area == DockArea.Left)
				{
					// InternalLine makes the background end exactly at the inner area's far edge,
					// without ExternalInsets or ExternalOffsets.
					if ((painter.Flags & PainterFlags.InternalLine) != 0)
					{
						rectDraw.Width = innerArea.Left - rectDraw.Left + innerArea.Width;
						nOffset = rectDraw.Width;
					}
					else
					{
						rectDraw.Width = rectDraw.Left - innerArea.Left + innerArea.Width;
						rectDraw.Width += painter.ExternalInsets.Left;
						nOffset = rectDraw.Width + painter.ExternalOffsets.Left;
					}
					adornmentInfo.rBack.X += nOffset;
				}
				else
				{
					rectDraw.Width = rectDraw.Right - innerArea.Right + innerArea.Width - painter.ExternalInsets.Width;
					rectDraw.X = adornmentInfo.rBack.Right - rectDraw.Width;
					nOffset = rectDraw.Width + painter.ExternalOffsets.Width;
				}
				adornmentInfo.rBack.Width -= nOffset;
			}
			else
			{
				if (area == DockArea.Top)
				{
					if ((painter.Flags & PainterFlags.InternalLine) != 0)
					{
						rectDraw.Height = innerArea.Top - rectDraw.Top + innerArea.Height;
						nOffset = rectDraw.Height;
					}
					else
					{
						rectDraw.Height = rectDraw.Top - innerArea.Top + innerArea.Height;
						rectDraw.Height += painter.ExternalInsets.Top;
						nOffset = rectDraw.Height + painter.ExternalOffsets.Top;
					}
					adornmentInfo.rBack.Y += nOffset;
				}
				else
				{
					rectDraw.Height = rectDraw.Bottom - innerArea.Bottom + innerArea.Height - painter.ExternalInsets.Height;
					rectDraw.Y = adornmentInfo.rBack.Bottom - rectDraw.Height;
					nOffset = rectDraw.Height + painter.ExternalOffsets.Height;
				}
				adornmentInfo.rBack.Height -= nOffset;
			}

			if (!adornmentInfo.bNoBack)
				BorderHelpers.FillBack(ref paintInfo, ref rectDraw, paintInfo.adornmentBack, adornmentInfo.clrBack);
			#endregion

			#region Separator
			// The separator is drawn as an end cap, a tiled centre and an end cap along the inner
			// edge, extended outward by VerticalMargins or HorizontalMargins. When bNoAdornment is
			// set it is skipped, but its space is still reserved.
			rectDraw = innerArea;
			if (BorderHelpers.IsVertical(area))
			{
				if (!adornmentInfo.bNoAdornment)
				{
					Size sizeTop = objPainter.GetSideSize(AdornmentPosition.VerticalTop);
					Size sizeBottom = objPainter.GetSideSize(AdornmentPosition.VerticalBottom);

					if (area == DockArea.Left)
						rectDraw.X = rectDraw.Right - painter.ExternalWidth;
					else
						rectDraw.X += painter.VerticalMargins.Left;

					rectDraw.Y -= painter.VerticalMargins.Top;
					rectDraw.Size = sizeTop;
					objPainter.DrawSide(paintInfo.gx, AdornmentPosition.VerticalTop, ref rectDraw);

					rectDraw.Y += sizeTop.Height;
					rectDraw.Height = innerArea.Height + painter.VerticalMargins.Top + painter.VerticalMargins.Height - (sizeTop.Height + sizeBottom.Height);
					rectDraw.Width = objPainter.GetSideSize(AdornmentPosition.VerticalCenter).Width;
					objPainter.DrawTiled(paintInfo.gx, AdornmentPosition.VerticalCenter, ref rectDraw, painter.TileOffsets.Left, false);

					rectDraw.Y = innerArea.Bottom - sizeBottom.Height + painter.VerticalMargins.Height;
					rectDraw.Size = sizeBottom;
					objPainter.DrawSide(paintInfo.gx, AdornmentPosition.VerticalBottom, ref rectDraw);
				}

				int nWidth = painter.VerticalMargins.Width;
				if (area == DockArea.Right)
					innerArea.X += nWidth;
				innerArea.Width -= nWidth;
			}
			else
			{
				if (!adornmentInfo.bNoAdornment)
				{
					Size sizeLeft = objPainter.GetSideSize(AdornmentPosition.HorizontalLeft);
					Size sizeRight = objPainter.GetSideSize(AdornmentPosition.HorizontalRight);

					if (area == DockArea.Top)
						rectDraw.Y = rectDraw.Bottom - painter.ExternalHeight;
					else
						rectDraw.Y += painter.HorizontalMargins.Top;

					rectDraw.X -= painter.HorizontalMargins.Left;
					rectDraw.Size = sizeLeft;
					objPainter.DrawSide(paintInfo.gx, AdornmentPosition.HorizontalLeft, ref rectDraw);

					rectDraw.X += sizeLeft.Width;
					rectDraw.Width = innerArea.Width + painter.HorizontalMargins.Left + painter.HorizontalMargins.Width - (sizeLeft.Width + sizeRight.Width);
					rectDraw.Height = objPainter.GetSideSize(AdornmentPosition.HorizontalCenter).Height;
					objPainter.DrawTiled(paintInfo.gx, AdornmentPosition.HorizontalCenter, ref rectDraw, painter.TileOffsets.Left, true);

					rectDraw.X = innerArea.Right - sizeRight.Width + painter.HorizontalMargins.Width;
					rectDraw.Size = sizeRight;
					objPainter.DrawSide(paintInfo.gx, AdornmentPosition.HorizontalRight, ref rectDraw);
				}

				int nHeight = painter.HorizontalMargins.Height;
				if (area == DockArea.Bottom)
					innerArea.Y += nHeight;
				innerArea.Height -= nHeight;
			}
			#endregion
		}

		/// <summary>
		/// Draws the inner rectangle and leaves r as the content area. When the painter has a
		/// nested adornment, drawing goes to that adornment instead. Its external colour is swapped
		/// for this border's colour during the call and then restored.
		/// </summary>
		void DrawInternal(ref PaintInfo paintInfo, 
			ref Rectangle r, ref AdornmentInfo adornmentInfo)
		{
			IAdornment adornment = objPainter.Adornment;
			if (adornment != null)
			{
				Color clrExternal = adornmentInfo.clrExternal;
				adornmentInfo.clrExternal = objPainter.BorderColor();
				adornment.Draw(AdornmentItem.Whole, paintInfo.gx, ref r, ref adornmentInfo, ref paintInfo);
				adornmentInfo.clrExternal = clrExternal;
				return;
			}

			objPainter.AdjustForBorders(ref r, painter);

			AdornmentPosition posTop, posLeft, posRight, posBottom;
			// InternalRectExtra selects dedicated inner edge bitmaps; without it, the separator
			// centre pieces are reused for the edges.
			if ((painter.Flags & PainterFlags.InternalRectExtra) != 0)
			{
				posTop		= AdornmentPosition.InnerTop;
				posLeft		= AdornmentPosition.InnerLeft;
				posRight	= AdornmentPosition.InnerRight;
				posBottom	= AdornmentPosition.InnerBottom;
			}
			else
			{
				posTop		= AdornmentPosition.HorizontalCenter;
				posLeft		= AdornmentPosition.VerticalCenter;
				posRight	= AdornmentPosition.VerticalCenter;
				posBottom	= AdornmentPosition.HorizontalCenter;
			}

			BorderLayoutState state = new BorderLayoutState();
			state.Flags = LayoutFlags.Inner;

			// The back colour is filled only when it differs from the external colour and is not
			// transparent, and only over the cells the painter lays out.
			bool bFillBack = adornmentInfo.clrBack != adornmentInfo.clrExternal && adornmentInfo.clrBack != Color.Transparent;
			if (bFillBack)
				state.Flags |= LayoutFlags.TrackWidths;

			state.InnerTop		= 0;
			state.RowTop		= r.Top;
			state.BackColor		= adornmentInfo.clrBack;
			state.ExternalColor	= adornmentInfo.clrExternal;
			state.TopLeft		= AdornmentPosition.InnerTopLeft;
			state.Top			= posTop;
			state.TopRight		= AdornmentPosition.InnerTopRight;
			state.BottomLeft	= AdornmentPosition.InnerBottomLeft;
			state.Bottom		= posBottom;
			state.BottomRight	= AdornmentPosition.InnerBottomRight;
			state.Left			= posLeft;
			state.Right			= posRight;

			if (bFillBack)
			{
				Rectangle[] rects = objPainter.LayoutCells(painter.InnerCells, r);
				if (rects != null)
				{
					Brush br = new SolidBrush(adornmentInfo.clrBack);
					paintInfo.gx.FillRectangles(br, rects);
					br.Dispose();
				}
			}

			LayoutBorder(ref paintInfo, ref r, ref state);
			RecalcInner(ref r);
		}

		/// <summary>
		/// Applies the same reductions as DrawExternals without painting, so layout and drawing
		/// agree. clientRect shrinks by the external strip, or by the separator margin, and moves
		/// only for right or bottom docking. r shrinks by the matching ExternalOffsets value.
		/// </summary>
		void RecalcArea(ref Rectangle clientRect, ref Rectangle r, DockArea area)
		{
			int nSize;
			int nOffset;
			bool bMaskExternal = (painter.Flags & PainterFlags.MaskExternal) != 0;

			if (bMaskExternal)
				objPainter.TryApplyInset(ref clientRect, true, painter);

			if (BorderHelpers.IsVertical(area))
			{
				if (bMaskExternal)
					nSize = painter.ExternalWidth;
				else
					nSize = painter.VerticalMargins.Width;

				if (area == DockArea.Right)
				{
					nOffset = painter.ExternalOffsets.Width;
					clientRect.X += nSize;
					r.X += nOffset;
				}
				else
					nOffset = painter.ExternalOffsets.Left;

				clientRect.Width -= nSize;
				r.Width -= nOffset;
			}
			else
			{
				if (bMaskExternal)
					nSize = painter.ExternalHeight;
				else
					nSize = painter.HorizontalMargins.Height;

				if (area == DockArea.Bottom)
				{
					nOffset = painter.ExternalOffsets.Height;
					clientRect.Y += nSize;
					r.Y += nOffset;
				}
				else
					nOffset = painter.ExternalOffsets.Top;

				clientRect.Height -= nSize;
				r.Height -= nOffset;
			}
		}

		/// <summary>
		/// A nested adornment computes the inner area itself; otherwise r is inset by the host's
		/// InnerMargins.
		/// </summary>
		void RecalcInner(ref Rectangle r)
		{
			IAdornment adornment = objPainter.Adornment;
			if (adornment != null)
			{
				Rectangle rectInner = r;
				adornment.RecalcLayout(AdornmentItem.Whole, ref r, ref rectInner, 0);
				return;
			}

			r = objPainter.InsetRectangle(ref r, ref painter.InnerMargins);
		}

		/// <summary>
		/// Read-only in effect: the setter ignores its value, and ShouldSerializeAssemblyName keeps
		/// it out of serialization.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public string AssemblyName
		{
			set
			{}
			get 
			{
				return GetType().Assembly.GetName().Name;
			}
		}

		[EldevexDescriptionAttribute("ImageBorder.Color")]
		[NotifyParentProperty(true)]
		public Color Color
		{
			// Notifies the host with both arguments false, unlike Type, which passes true, true
			// because it replaces the whole skin.
			set
			{
				objPainter.SetBorderColor(value);
				if (surface != null)
					surface.OnAdornmentDirty(false, false);
			}
			get
			{
				return objPainter.BorderColor();
			}
		}

		[EldevexDescriptionAttribute("ImageBorder.Type")]
		[NotifyParentProperty(true)]
		[DefaultValue(ImageBorderType.RoundedShadow)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ImageBorderType Type
		{
			get { return eTheme; }
			set
			{
				// The skin is rebuilt only when the type actually changes, so assigning the same
				// value does not reload anything or notify the host.
				if (eTheme != value)
				{
					UpdateImage(value, true);
					if (surface != null)
						surface.OnAdornmentDirty(true, true);
				}
			}
		}

		#endregion

		#region ---- IAdornment Members (Other) ----------------------------------------------

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IBorderPainter GetPainter(Color colorExternal)
		{
			// The colour is refreshed against colorExternal before the shared painter is handed
			// out, and callers get this instance's painter object itself.
			objPainter.UpdateColor(painter, colorExternal);
			return objPainter;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColor()
		{
			return !objPainter.BaseColor.IsEmpty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAssemblyName()
		{
			return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor()
		{
			// Goes through the Color setter, so the host is notified as well.
			Color = Color.Empty;
		}
		#endregion

		#region ---- IAdornment Instance Code -----------------------------------------

		/// <summary>
		/// Convenience entry for a plain Graphics. It paints the whole border with no background,
		/// in the given external colour, through the IAdornment path.
		/// </summary>
		public void Draw(Graphics g, Rectangle r, Color clrExternal)
		{
			GraphicsEx gx = new GraphicsEx(g);
			AdornmentInfo ai = new AdornmentInfo();
			ai.bNoBack = true;
			ai.clrExternal = clrExternal;
			PaintInfo pi = new PaintInfo();
			pi.adornment = this;
			pi.gx = gx;
			pi.adornmentInfo = ai;

			((IAdornment)this).Draw(AdornmentItem.Whole, gx, ref r, ref ai, ref pi);

			gx.Graphics = null;	// release
		}

		/// <summary>
		/// Smoothing is turned off while the pieces are drawn and restored afterwards. A cached
		/// type that has a mutex in its cache entry is drawn while holding that mutex, and the
		/// finally block releases it even if drawing throws. Every call returns Drawn, even when
		/// the Inner item is skipped because the host lacks InternalRect.
		/// </summary>
		AdornmentFlags IAdornment.Draw(AdornmentItem item,
			IGraphicsEx g, ref Rectangle r, ref AdornmentInfo adornment, ref PaintInfo paintInfo)
		{
			SmoothFlags sf = g.Smooth;
			g.Smooth = SmoothFlags.None;

			Mutex mx = null;
			if (k_bStatic && nFileIndex != -1)
			{
				mx = k_arrThemesStatic[nFileIndex].Gate;
				if (mx != null)
					mx.WaitOne();
			}

			try
			{
				switch (item)
				{
					case AdornmentItem.Whole:
						DrawBorder(ref adornment, ref paintInfo, ref r, true);
						break;
					case AdornmentItem.Area:
						// For Area items, adornment.nParam carries the DockArea of the area being
						// drawn.
						DrawExternals(ref paintInfo, ref r, (DockArea)adornment.nParam, ref adornment);
						break;
					case AdornmentItem.Inner:
						if ((painter.Flags & PainterFlags.InternalRect) != 0)
							DrawInternal(ref paintInfo, ref r, ref adornment);
						break;
				}
			}
			finally
			{
				if (mx != null)
					mx.ReleaseMutex();
			}

			g.Smooth = sf;
			return AdornmentFlags.Drawn;
		}
		
		/// <summary>
		/// Computes areas without painting. For Whole, the host elements are drawn onto the
		/// surface, then r becomes the content area inset by ContentMargins. clientRect receives
		/// the inset when nParam is 0 without MaskExternal, or when nParam is non-zero with
		/// MaskExternal. Area passes nParam through as the DockArea.
		/// </summary>
		void IAdornment.RecalcLayout(AdornmentItem item, ref Rectangle clientRect, 
			ref Rectangle r, int nParam)
		{
			switch (item)
			{
				case AdornmentItem.Whole:
					if (surface != null && painter.Elements != null)
					{
						AdornmentElementDrawer[] elements = painter.Elements;
						for (int n = 0; n < elements.Length; n++)
							elements[n].Draw(surface);
					}

					if ((painter.Flags & PainterFlags.MaskExternal) == 0)
					{
						r = objPainter.InsetRectangle(ref clientRect, ref painter.ContentMargins);
						if (nParam == 0)
							objPainter.TryApplyInset(ref clientRect, true, painter);
					}
					else if (nParam != 0)
						objPainter.TryApplyInset(ref clientRect, true, painter);
					break;

				case AdornmentItem.Area:
					RecalcArea(ref clientRect, ref r, (DockArea)nParam);
					break;

				case AdornmentItem.Inner:
					if ((painter.Flags & PainterFlags.InternalRect) != 0)
						RecalcInner(ref clientRect);
					break;
			}
		}

		/// <summary>
		/// Reports the offset and size of the separator margin for a docked part; both branches
		/// read VerticalMargins.
		/// </summary>
		void IAdornment.GetInternalOffset(IAdornment outer, DockArea part, out int offset, out int size)
		{
			if (BorderHelpers.IsVertical(part))
			{
				offset = painter.VerticalMargins.Top;
				size = painter.VerticalMargins.Height;
				return;
			}

			offset = painter.VerticalMargins.Left;
			size = painter.VerticalMargins.Width;
		}

		/// <summary>
		/// Every border reports RectExtra; the host's painter flags add DrawSkin, Clip (only
		/// without MaskExternal) and Outer.
		/// </summary>
		AdornmentFlags IAdornment.Flags
		{
			get 
			{
				AdornmentFlags flags = AdornmentFlags.RectExtra;

				if ((painter.Flags & PainterFlags.AdvancedDib) != 0)
					flags |= AdornmentFlags.DrawSkin;

				if ((painter.Flags & PainterFlags.MaskExternal) == 0)
					flags |= AdornmentFlags.Clip;

				if ((painter.Flags & PainterFlags.InternalLine) != 0)
					flags |= AdornmentFlags.Outer;

				return flags;
			}
		}

		/// <summary>
		/// The setter takes the new host's frame ambient and tells the host which element colour
		/// this adornment uses.
		/// </summary>
		IAdornmentHost IAdornment.Host
		{
			get {return surface;}
			set
			{
				surface = value;
				objPainter.FrameAmbient = value.FrameAmbient;

				SyncAmbient();
			}
		}
		
		/// <summary>
		/// Does nothing until a host is attached. The host is given the painter's own base colour
		/// when the painter has the full UseHost flag set, and the Back element otherwise.
		/// </summary>
		void SyncAmbient()
		{
			if (surface == null)
				return;

			ElementColor m = ElementColor.Back;
			if ((painter.Flags & PainterFlags.UseHost) == PainterFlags.UseHost)
				m = painter.BaseColor;

			surface.SetElementInfo(AdornmentElement.Adornment, m);
		}
		#endregion
	}
}
