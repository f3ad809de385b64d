/*
 * Carves one slice out of the chart's plot rectangle and draws, hit-tests and persists that slice
 * together with its own Y-axis collection, optional title and background. Layout runs in a fixed
 * order: LayoutOffset measures the title and separator space into extraSide, UpdateOffsets turns
 * the pane's proportion into the two trim values, and GetBounds and GetTitleBounds read those
 * values back, as does axis painting. Painting goes through PaintFrame (flat or 3D frame), then
 * PaintAxes and ResolveAxisPaint, which draws the title in the Before pass. A hidden pane returns
 * early from painting and has empty bounds.
 */
namespace DravoTec.WinForms {
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using DravoTec.WinForms.Internal;
	using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;

	/// <summary>
	/// Represents a pane of the chart.
	/// </summary>
	[TypeConverter( typeof( InstanceDescriptorConverter ) )]
	public class Pane : MarshalByRefObject, IRequiresAmbient, IRequiresIndex, IPersistable, IUIObject , IDisposable {
		// ====================================================== DATA 

		// constants ====================================
		const int SEPARATOR_HEIGHT = 15;
		/// <summary>
		/// Space kept under a title when Separation is negative; SEPARATOR_HEIGHT is used instead
		/// when there is no title and no separation in a vertical layout.
		/// </summary>
		private const int DIVIDER_HEIGHT = 4;


		// chart access
		private IAmbient ambient;

		// scalar variables =============================
		private AmbientColor backColor;
		private Title title;

		/// <summary>
		/// Pixels trimmed from the min and max ends of m_rcChart along the stacking direction;
		/// written by UpdateOffsets, zeroed by ResetOffsets.
		/// </summary>
		private int decreaseFactorFromMin;
		private int decreaseFactorFromMax;
		/// <summary>
		/// Weight of this pane against the total weight passed to UpdateOffsets; defaults to 1.
		/// </summary>
		private double proportion;
		/// <summary>
		/// Negative means automatic: the divider under a title, or the default separator when there
		/// is no title.
		/// </summary>
		private int separation;
		/// <summary>
		/// Title plus separator space from the last LayoutOffset call; -1 until the first layout.
		/// </summary>
		private int extraSide;

		private AxisYCollection axes;

		// encapsulated members =========================	

		private IAdornment background;
		/// <summary>
		/// -1 when built from an ambient; assigned later through IRequiresIndex.
		/// </summary>
		private int index;
		private bool fVisible;

		/// <summary>
		/// Initializes a new instance of the Pane class.
		/// </summary>
		public Pane() : this(null) {
		}

		/// <summary>
		/// Initializes a new instance of the Pane class.
		/// </summary>
		/// <param name="index">The index of the Pane.</param>
		public Pane(int index) : this(null) {
			// The chained constructor has already set index to -1 and left the ambient null, so
			// this pane is not attached until SetAmbient runs.
			this.index = index;
		}

		/// <summary>
		/// backColor starts as the ambient Pane element color, so BackColor follows the chart until
		/// it is set explicitly.
		/// </summary>
		internal Pane(IAmbient pAmbient) {
			ambient = pAmbient;
			index = -1;
			separation = -1;
			proportion = 1;
			extraSide = -1;
			axes = new AxisYCollection(pAmbient, this);
			backColor = new AmbientColor(ElementColor.Pane);
			fVisible = true;
		}

		void IRequiresAmbient.SetAmbient (IAmbient ambient) {
			this.ambient = ambient;
			AmbientUtils.SetAmbient(axes, ambient);
			AmbientUtils.SetAmbient(title, ambient);

			// Restores the Near default alignment on every attach, matching the default the Title
			// getter gives a newly created title.
			if (this.title != null) {
				this.title.AlignmentDefault = StringAlignment.Near;
			}
		}

		void IRequiresIndex.SetIndex (int value) {
			index = value;
		}

		void IPersistable.Serialize ( bool bWrite, IPersistBase pPersist ) {

			// The FileContents bits decide which groups travel: colors and background only with
			// ColorsAndStyles, the title only with Titles; index, proportion, separation, axes and
			// visibility always.
			FileContents dwBit = (FileContents) pPersist.FileContents;

			pPersist.Serialize("Index", ref index, 0);
			pPersist.Serialize("Proportion", ref proportion, 1d);
			pPersist.Serialize("Separation", ref separation, -1);

			if ((dwBit & FileContents.ColorsAndStyles) != 0) {
				backColor.Serialize("BackColor", pPersist);
				background = (IAdornment) pPersist.Serialize("InsideBackground", background, null, ObjFlags.Quotes);
			}

			// The returned object is assigned back, so a load can replace the axis collection as
			// well as fill it.
			axes = (AxisYCollection) pPersist.Serialize("Axes", axes, "AxisYCollection", ObjFlags.Owned | ObjFlags.Defaultable | ObjFlags.Embeddable);

			if ((dwBit & FileContents.Titles) != 0) {
				title = (Title) pPersist.Serialize("Title", title, "Title", ObjFlags.None);
			}

			pPersist.Serialize("Visible", ref fVisible, true);
		}

		/// <summary>
		/// The title is disposed only if it was ever created.
		/// </summary>
		void IDisposable.Dispose () {
			axes.Dispose();
			if (title != null)
				((IDisposable)title).Dispose();
		}

		/// <summary>
		/// Both repaint helpers do nothing while no ambient is attached, so property setters can
		/// run before the pane joins a chart.
		/// </summary>
		private void RepaintNoClient () {
			if (ambient != null) 
				ambient.Repaint(RepaintFlags.Avoid3D);
		}

		private void Repaint (RepaintFlags dwRules) {
			if (ambient != null)
				ambient.Repaint(dwRules);
		}

		// inserts the separation in the plotarea and accumulates the margins
		internal int LayoutOffset ( IGraphicsEx gx, bool bHorizontal )
		{
			// Examples: a 20 px title with Separation -1 gives 24; no title with Separation 10
			// gives 10; no title with Separation -1 gives 15 when vertical and 0 when horizontal.
			int iCont = 0;
				
			// title
			if (title != null) {
				iCont = title.MeasureHeight ( gx );
			}

			if (iCont > 0) {
				// separator
				if (separation >= 0)
					iCont += separation;
				else
					// space reserved for the mark of divider
					iCont += DIVIDER_HEIGHT;
			}
			else if (separation >= 0) {
				iCont += separation;
			}
			else {
				iCont += bHorizontal ? 0 : SEPARATOR_HEIGHT;
			}

			// all
			extraSide = iCont;
		
			return extraSide;
		}

		internal void PaintAxes ( ScaleInfoBase pScaleInfo, IGraphicsEx gx, RepaintFlags wPaint, ref Rectangle pClip )
		{
			// A hidden pane leaves pClip untouched and lays out none of its axes.
			if (!fVisible) {
				return;
			}
			axes.LayoutAxes ( pScaleInfo, gx, wPaint, ref pClip );
		}

		internal void PaintAxisItems ( ScaleInfoBase si, IGraphicsEx gx, int iHoles, int iParts )
		{
			if (!fVisible) {
				return;
			}
			foreach ( Axis pAxis in axes ) {
				// The pane's offsets confine each axis to this pane's slice of the plot area.
				pAxis.PaintAxis ( si, gx, iHoles, iParts, this.decreaseFactorFromMin, this.decreaseFactorFromMax );
			}
		}

		internal AxisPaint ResolveAxisPaint ( SeriesMarkPainter pm, Rectangle[] prcObjects, AxisPaint paintFlags )
		{
			if (!fVisible) {
				return AxisPaint.None;
			}

			// The title is drawn only in the Before pass, so it appears once even though this
			// method runs for several passes.
			if ((paintFlags & AxisPaint.Before) != 0) {
				this.PaintTitle(pm);
			}
			return axes.PaintAxes ( pm, prcObjects, paintFlags );
		}

        internal void PaintFrame(SeriesMarkPainter pm, IAdornment insideBackground, bool rotateView)
        {
            if (!this.fVisible)
            {
                return;
            }
            // The 3D path draws walls and a floor instead of filling the pane rectangle.
            if (pm.IsFlag(AttributesFlags.Show3D))
            {
                this.Paint3D(pm);
            }
            else
            {
                this.Paint(pm, insideBackground);
            }
            if (rotateView)
            {
                 axes.ApplyAmbient(pm);
            }
        }


        private void Paint ( PaintMarkBase pm, IAdornment insideBackground )
		{
			// background
			Color crBack;
			bool bFill;
			Rectangle rcLocal;
			bool bTop, bBottom, bLeft, bRight;
			UsedMargins	TOP, BOTTOM, LEFT, RIGHT;
			Color crBorder;
			Axis	axis;
			AxesStyle stAxes;

			if (pm.IsStyle(ChartStyles.Monochrome)) {
				crBack = Color.Transparent;
			} 
			else {
				crBack = BackColor;
			}

			// The pane's own background takes precedence over the chart-wide one passed in.
			if (Background != null) {
				insideBackground = background;
			}

			// Monochrome forces a transparent color, so only an adornment can cause a fill there.
			if (crBack != Color.Transparent) {
				bFill = true;
			}
			else {
				bFill = insideBackground != null;
			}

			rcLocal = GetBounds(pm.m_scaleInfo);

			// Fills only during the background paint pass, tagging the drawing with this pane and
			// clearing the tag afterwards.
			if (bFill && (pm.m_wPaintBar & PaintBar.Background) != 0) {
				pm.m_gx.CurrentObject = this;
				AxisFormatHelper.FillBackground(pm.m_gx, ref rcLocal, insideBackground, crBack);
				pm.m_gx.CurrentObject = null;
			}

			stAxes = pm.m_axesStyle;
			switch (stAxes) {
				case AxesStyle.None:
					return;
				// In color mode the rectangle grows by one pixel to include its right and bottom
				// edges, and the border uses the pane color unless that color is fully
				// transparent. In monochrome the case falls through to the flat lines.
				case AxesStyle.Frame3D:
					if (!pm.IsStyle(ChartStyles.Monochrome)) {
						rcLocal.Width += 1;
						rcLocal.Height += 1;
						Color crFrame = BackColor;
						if (crFrame.A != 0) {
							crBorder = BackColor;
						}
						else {
							crBorder = Ambient.GetElementColor(ElementColor.ChartBorder);
						}
						SimpleBorderCore.DrawEdge(pm.m_gx, ref rcLocal, BorderCoreType.Frame3D, BorderCoreFlag.Rect, crBorder, false);
						return;
					}
					break;
				case AxesStyle.Math:
				case AxesStyle.FlatFrame:
					break;
				default:
					return;
			}

			// Math style draws only the edges whose margins are set in m_usedMargins. In
			// horizontal charts the mapping is rotated, so for example a used Left margin turns on
			// the bottom edge.
			if (pm.m_axesStyle != AxesStyle.Math) {
				bLeft = bRight = bBottom = bTop = true;
			}
			else {
				if (pm.m_scaleInfo.m_bHorizontal) {
					LEFT = UsedMargins.Bottom;
					RIGHT = UsedMargins.Top;
					BOTTOM = UsedMargins.Left;
					TOP = UsedMargins.Right;
				}
				else {
					LEFT = UsedMargins.Left;
					RIGHT = UsedMargins.Right;
					BOTTOM = UsedMargins.Bottom;
					TOP = UsedMargins.Top;
				}

				bLeft = (pm.m_scaleInfo.m_usedMargins & LEFT) != 0;
				bRight = (pm.m_scaleInfo.m_usedMargins & RIGHT) != 0;
				bBottom = (pm.m_scaleInfo.m_usedMargins & BOTTOM) != 0;
				bTop = (pm.m_scaleInfo.m_usedMargins & TOP) != 0;
			}

			// Monochrome forces black lines; otherwise Color.Empty is passed to CreatePen.
			if (pm.IsStyle(ChartStyles.Monochrome)) {
				crBorder = Color.Black;
			}
			else {
				crBorder = Color.Empty;
			}

			// The Y axis pen draws the vertical edges, with start and end swapped when that axis
			// is inverted.
			axis = pm.m_axisY;
			using (Pen penAxis = axis.Line.CreatePen(crBorder)) {
				if (bLeft) {
					if ((axis.Style & AxisStyles.Inverted) == 0) {
						pm.m_gx.DrawLine(penAxis, rcLocal.Left, rcLocal.Bottom, rcLocal.Left, rcLocal.Top);
					} else {
						pm.m_gx.DrawLine(penAxis, rcLocal.Left, rcLocal.Top, rcLocal.Left, rcLocal.Bottom);
					}
				}
				if (bRight) {
					if ((axis.Style & AxisStyles.Inverted) == 0) {
						pm.m_gx.DrawLine(penAxis, rcLocal.Right, rcLocal.Bottom, rcLocal.Right, rcLocal.Top);
					} else {
						pm.m_gx.DrawLine(penAxis, rcLocal.Right, rcLocal.Top, rcLocal.Right, rcLocal.Bottom);
					}
				}
			}

			// The X axis pen draws the horizontal edges, with start and end swapped when that axis
			// is inverted.
			axis = pm.m_axisX;
			using (Pen penAxis = axis.Line.CreatePen(crBorder)) {
				if (bTop) {
					if ((axis.Style & AxisStyles.Inverted) == 0) {
						pm.m_gx.DrawLine(penAxis, rcLocal.Left, rcLocal.Top, rcLocal.Right, rcLocal.Top);
					} else {
						pm.m_gx.DrawLine(penAxis, rcLocal.Right, rcLocal.Top, rcLocal.Left, rcLocal.Top);
					}
				}
				if (bBottom) {
					if ((axis.Style & AxisStyles.Inverted) == 0) {
						pm.m_gx.DrawLine(penAxis, rcLocal.Left, rcLocal.Bottom, rcLocal.Right, rcLocal.Bottom);
					} else {
						pm.m_gx.DrawLine(penAxis, rcLocal.Right, rcLocal.Bottom, rcLocal.Left, rcLocal.Bottom);
					}
				}
			}
		}

		private void Paint3D(PaintMarkBase pm) {
			Color crBack;
			Rectangle boundingRec;
			bool fEdge;
			Pen penEdge;

			ScaleInfoBase si = pm.m_scaleInfo;
			bool bf = si.HasFloor;

			if (pm.IsStyle(ChartStyles.Monochrome)) {
				crBack = Color.Transparent;
			}
			else {
				crBack = BackColor;
			}

			// Wall thickness is kept in logical units and converted to pixels here.
			int iWidth = pm.m_scaleInfo.LogicalToPhysical(si.m_wallWidth);
			boundingRec = GetBounds(si);
			pm.m_gx.CurrentObject = null;

			switch (pm.m_axesStyle) {
				case AxesStyle.None:
					return;
				case AxesStyle.FlatFrame:
				case AxesStyle.Frame3D:
					if (!pm.IsStyle(ChartStyles.Monochrome)) {
						// A fully transparent pane color is replaced by the chart border color so
						// the walls stay visible.
						if (crBack.A == 0) {
							crBack = Ambient.GetElementColor(ElementColor.ChartBorder);
						}
					}
					// penEdge is disposed below only when fEdge reports that it was created for
					// this call.
					penEdge = pm.CreateBorderPen(crBack, BorderEffect.Opposite, out fEdge);
					Brush brushBack = new SolidBrush(crBack);
					pm.m_engine3D.SelectColor(pm.m_gx, brushBack, crBack, BorderEffect.None);

					// When scrolling is on and an axis scrolls automatically, the matching wall is
					// at least 8 px thick; for example, iWidth 3 becomes 8.
					bool bScroll = si.IsStyle(ChartStyles.ScrollBars) && si.IsStyle(ChartStyles.AllowScroll);
					int horiz = bScroll && pm.m_axisY.AutoScroll ? Math.Max ( iWidth, 8 ) : iWidth;
					int vert  = bScroll && pm.m_axisX.AutoScroll ? Math.Max ( iWidth, 8 ) : iWidth;

					pm.m_gx.CurrentObject = this;

					// Side wall at m_xWall, extended by horiz in the X3DSign direction and
					// spanning the pane height plus the floor depth when there is a floor. Its
					// depth is widened by iWidth on the side given by ZSign.
					Point3D ptIni = new Point3D(), ptEnd = new Point3D();
					ptIni.x = si.m_xWall;
					ptEnd.x = si.m_xWall + horiz * si.X3DSign;
					ptIni.y = boundingRec.Y;
					ptEnd.y = boundingRec.Bottom + (bf ? vert : 0);
					ptIni.z = si.ZSign > 0 ? 0 : -iWidth;
					ptEnd.z = si.ZSign > 0 ? si.m_zMax + iWidth : si.m_zMax;
					pm.m_engine3D.Cuboid(pm.m_gx, ptIni, ptEnd, brushBack, penEdge, null, Face.All, Flag3D.None);

					// Back wall across the pane width at m_zWall, with iWidth thickness in the
					// ZSign direction; the y range is reused from the side wall.
					ptIni.x = boundingRec.Left;
					ptEnd.x = boundingRec.Right;
					ptIni.z = si.m_zWall;
					ptEnd.z = si.m_zWall + iWidth * si.ZSign;

					pm.m_engine3D.Cuboid(pm.m_gx, ptIni, ptEnd, brushBack, penEdge, null, Face.All, Flag3D.None);

					// Floor under the pane's bottom edge, vert pixels thick, spanning the full
					// depth.
					if (bf) {
						ptIni.x = boundingRec.Left;
						ptEnd.x = boundingRec.Right;
						ptIni.y = boundingRec.Bottom;
						ptEnd.y = boundingRec.Bottom + vert;
						ptIni.z = 0;
						ptEnd.z = si.m_zMax;
						pm.m_engine3D.Cuboid(pm.m_gx, ptIni, ptEnd, brushBack, penEdge, null, Face.All, Flag3D.None);
					}
					brushBack.Dispose();
					if (fEdge) {
						penEdge.Dispose();
					}
					pm.m_gx.CurrentObject = null;
					return;
				case AxesStyle.Math:
					break;
				default:
					return;
			}

			// lines
			if (pm.IsStyle(ChartStyles.Monochrome)) {
				crBack = Color.Black;
			}
			else {
				crBack = Color.Empty;
			}
			Axis axis = pm.m_axisY;
			Pen penAxis = axis.Line.CreatePen(crBack);
			pm.m_engine3D.DrawLine(pm.m_gx, penAxis, si.m_xWall, boundingRec.Y - 1, 0, si.m_xWall, boundingRec.Bottom, 0);
			penAxis.Dispose();
			axis = pm.m_axisX;
			penAxis = axis.Line.CreatePen(crBack);
			pm.m_engine3D.DrawLine(pm.m_gx, penAxis, boundingRec.Left, boundingRec.Bottom, 0, boundingRec.Right + 1, boundingRec.Bottom, 0);
			pm.m_engine3D.DrawLine(pm.m_gx, penAxis, si.m_xWall, boundingRec.Bottom, 0, si.m_xWall, boundingRec.Bottom, si.m_zMax);
			penAxis.Dispose();
		}

        private void PaintTitle(SeriesMarkPainter pm)
		{
			ScaleInfoBase si = pm.m_scaleInfo;
			if (!IsTitleVisible(pm)) {
				return;
			}
			Rectangle rcLocal = GetTitleBounds(si);
			HighlightState hs = HighlightState.Never;
			// The highlight state is looked up only while highlighting is active; otherwise the
			// title is painted as never highlighted.
			if (pm.m_modeHighlight != 0) {
				hs = pm.m_highlightManager.Resolver.GetState(Internal.Highlight.HighlightType.Pane, this);
			}
			title.Paint(pm, null, ref rcLocal, true, hs);
		}

		private bool IsTitleVisible(PaintMarkBase pm) {
			// Titles are neither painted nor hit-tested in rotated views.
			return title != null && !pm.m_rotatedView;
		}

		internal IUIObject HitTest ( SeriesMarkPainter pm, Rectangle[] prcObjects, int x, int y, bool flags ) {
			Rectangle rcTitle, rect;

			// regular scanning
			IUIObject ui = axes.FindObjectAt(pm, prcObjects, x, y, flags);
			if (ui != null) {
				return ui;
			}

			if (!flags) {
				rect = GetBounds( pm.m_scaleInfo );
				if (rect.Contains(x, y))
					return this;
			}

			// titles
			if (!fVisible || !IsTitleVisible(pm))
				return null;
			rcTitle = GetTitleBounds( pm.m_scaleInfo );
			if (rcTitle.Contains(x, y))
				return title;
			return null;
		}

		/// <summary>
		/// Example, vertical: m_rcChart Y=0, H=300, min=200, max=0 gives Y=0, H=100. A hidden pane
		/// returns an empty rectangle, which hit tests never contain.
		/// </summary>
		internal Rectangle GetBounds(ScaleInfoBase scaleInfo) {
			if (!fVisible) {
				return Rectangle.Empty;
			}
			Rectangle r;
			if (scaleInfo.m_bHorizontal) {
				r = (Rectangle)scaleInfo.m_rcChart;
				r.X += decreaseFactorFromMin;
				r.Width -= (decreaseFactorFromMin + decreaseFactorFromMax);
			} else {
				r = (Rectangle)scaleInfo.m_rcChart;
				r.Y += decreaseFactorFromMax;
				r.Height -= (decreaseFactorFromMin + decreaseFactorFromMax);
			}

			return r;
		}

		/// <summary>
		/// The title strip sits just beyond the pane's max edge and is shifted by m_zDesp.
		/// </summary>
		private Rectangle GetTitleBounds(ScaleInfoBase pScaleInfo) {
			Rectangle atrRect;
			if (pScaleInfo.m_bHorizontal) {
				atrRect = (Rectangle)pScaleInfo.m_rcChart;
				atrRect.Y -= pScaleInfo.m_zDesp;
				atrRect.X += pScaleInfo.m_zDesp;
				int	iCont = extraSide;
				atrRect.X = atrRect.Right - decreaseFactorFromMax - 1;
				atrRect.Width = iCont;
			} else {
				atrRect = (Rectangle)pScaleInfo.m_rcChart;
				atrRect.Y -= pScaleInfo.m_zDesp;
				atrRect.X += pScaleInfo.m_zDesp;
				int	iCont = extraSide;
				// Example: chart Y=50, m_zDesp=10, max=100, extraSide=24 gives Y = 40 + 100 - 24 +
				// 1 = 117 and a height of 24.
				atrRect.Y = atrRect.Y + decreaseFactorFromMax - iCont + 1;
				atrRect.Height = iCont;
			}		
			return atrRect;
		}

		internal void ApplyTitleDock ( ScaleInfoBase pSi) {
			if (title != null) {
				// The title runs along the strip GetTitleBounds gives it: turned on the left in
				// horizontal charts, across the top in vertical ones.
				title.Dock = (pSi.m_bHorizontal) ? DockArea.Left : DockArea.Top;
			}
		}

		/// <summary>
		/// Callers pass the running sum of proportions including this pane, and the shared dec_min
		/// and dec_max accumulate each pane's extraSide for the panes that follow. Example: stage
		/// 300, total 2, two panes of proportion 1 with no extra space give the first pane min=0,
		/// max=150 and the second min=150, max=0. Casts truncate, and total must be non-zero or the
		/// division yields a non-finite double.
		/// </summary>
		internal void UpdateOffsets ( int stage, double cummulative, double total, ref int dec_min, ref int dec_max ) {
			dec_min += extraSide;
			dec_max -= extraSide;
			decreaseFactorFromMin = (int) ( ( cummulative - proportion ) * stage / total + dec_max );
			decreaseFactorFromMax = (int) ( ( total - cummulative ) * stage / total + dec_min );
		}

		internal int OffsetFromMin {
			get {
				return decreaseFactorFromMin;
			}
		}

		internal int OffsetFromMax {
			get {
				return decreaseFactorFromMax;
			}
		}

		/// <summary>
		/// Afterwards GetBounds returns the whole m_rcChart.
		/// </summary>
		internal void ResetOffsets () {
			decreaseFactorFromMin = decreaseFactorFromMax = 0;
		}

		/// <summary>
		/// Pane index.
		/// </summary>
		internal int Index {
			get {
				return index;
			}
		}

		internal IAmbient Ambient {
			get {
				return ambient;
			}
		}

		// ================================================== IUIObject / IElement
		
		HitType IHitTestElement.HitType {
			get {
				return HitType.Pane;
			}
		}

		// Object identifier
		object IHitTestElement.ContextData {
			get {
				return null;
			}
		}

		int IUIObject.GetCommandMenu () {
			// This needs an attached ambient. Edit Title is enabled only when title changes are
			// allowed and the title is not rich text.
			ICommand itmTitle = ambient.GetCommand(CommandId.EditTitle);
			itmTitle.Enabled = ambient.ScaleInfo.IsChangeAllowed(AllowChanges.Titles) && (title == null || !title.RichText);
			return (int)PopupMenus.Pane;
		}

		void IUIObject.OnCommandEvent ( object sender, CommandsEventArgs e, ref bool activate ) {
			switch ((CommandId)e.nID) {
				case CommandId.EditTitle:
					activate = false;
					// Going through the Title property creates the title if it does not exist yet.
					Title.BeginEdit();
					break;
					
				case CommandId.Color:
					Color oldColor = BackColor;
					Color newColor = ambient.GetPaletteColor(e.nID2);

					// A fully transparent pane passes the picked color to the chart's BackColor
					// instead.
					if (oldColor.A == 0) {
						((Chart) ambient).BackColor = newColor;
						break;
					}

					// While the pane color comes from the ambient, the chart's PlotAreaColor is
					// changed instead, keeping its alpha.
					if (backColor.IsFromAmbient) {
						Chart c = (Chart) ambient;
						Color cr = ((Chart) ambient).PlotAreaColor;
						c.PlotAreaColor = AxisFormatHelper.GetModifiedColorWithAlpha(cr.A, ambient.GetPaletteColor(e.nID2));
						return;
					}

					// An explicit pane color keeps its own alpha and takes the palette color's
					// RGB.
					BackColor = AxisFormatHelper.GetModifiedColorWithAlpha(backColor.Get(null).A, newColor);
					break;
				
				default:
					// Commands not handled here are passed on.
					e.bContinue = true;
					break;
			}
		}

		string IUIObject.GetString(UIString what) {
			switch (what) {
				case UIString.Tip:
					if (title == null)
						return string.Empty;
					return title.Text;
				case UIString.HelpHint:
					// Produces, for example, "B,2" for index 2.
					return string.Format(CultureInfo.InvariantCulture, "{0},{1}", 'B', index);
				default:
					return string.Empty;
			} // switch
		}

		object IUIObject.GetValue(UIValue what) {
			switch (what) {
				case UIValue.BackColor:
					return BackColor;
			} // switch
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y) {
			return false;
		}

		/// <summary>
		/// Returns pane.
		/// </summary>
		/// <returns>Returns pane.</returns>
		public override String ToString() {
			// Shown one-based, so index 0 reads "Pane #1".
			return "Pane #" + (index + 1).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the pane is visible.
		/// </summary>
		[SfxDescription("Pane.Visible")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool Visible {
			get {
				return fVisible;
			}
			set {
				fVisible = value;
				// Changing visibility moves the space of other panes, so an update is requested
				// without a full recalculation.
				Repaint(RepaintFlags.NoRecalc | RepaintFlags.SoftRecalc | RepaintFlags.Avoid3D | RepaintFlags.NoChart | RepaintFlags.Update);
			}
		}


		/// <summary>
		/// The collection of axes which belongs to the pane.
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AxisYCollection Axes {
			get {
				return axes;
			}
		}

		/// <summary>
		/// The Y axis, for the one-dimensional scenario.
		/// </summary>
		[SfxDescription("Pane.AxisY")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public AxisY AxisY {
			get {
				return axes[0];
			}
		}

		/// <summary>
		/// Gets or sets the relationship between this pane and the ones below.
		/// The available size for a given pane is the relationship between its own proportion and the sum of the proportions of the ones above and below.
		/// </summary>
		/// <seealso cref="Separation"/>
		[SfxDescription("Pane.Proportion")]
		[DefaultValue(1d)]
		[NotifyParentProperty(true)]
		public double Proportion {
			get {
				return proportion;
			}
			set {
				proportion = value;
				Repaint(RepaintFlags.Update | RepaintFlags.NoChart);
			}
		}

		/// <summary>
		/// Gets or sets the value to separate this pane from the one below, in pixels.
		/// If the value is minor than zero, no visible division is created.
		/// </summary>
		/// <seealso cref="Proportion"/>
		/// <seealso cref="Title"/>
		/// <remarks>
		/// See also <see cref="AxisY.LabelSized"/> to see how axis labels' size influences the pane separation.
		/// <para>If enough space exists in the Pane, no separation is useful.</para>
		/// </remarks>
		[SfxDescription("Pane.Separation")]
		[DefaultValue(-1)]
		[NotifyParentProperty(true)]
		public int Separation {
			get {
				return separation;
			}
			set {
				separation = value;
				Repaint(RepaintFlags.Update | RepaintFlags.NoChart);
			}
		}

		/// <summary>
		/// Gets the title properties for the pane.
		/// </summary>
		/// <remarks>
		/// Titles provide a surface where the user can place tips about the chart pane.
		/// </remarks>
		[SfxDescription("Pane.Title")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public Title Title {
			get {
				if (title == null) {
					// Reading Title creates it lazily, which also makes ShouldSerializeTitle
					// return true from then on.
					title = new Title();
					title.Alignment = title.AlignmentDefault = StringAlignment.Near;
					AmbientUtils.SetAmbient ( title, ambient );
				}
				return title;
			}
			set {
				title = value;
				Repaint(RepaintFlags.Update | RepaintFlags.NoChart);
			}
		}

		/// <summary>
		/// Gets or sets a value to assign a background configuration (surface style) to the plot area.
		/// </summary>
		[Browsable ( false )]
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public IAdornment Background {
			get {
				return background;
			}
			set {
				background = value;
				if (background != null)
					background.Host = Ambient as IAdornmentHost;	// assign host
				RepaintNoClient();
			}
		}

		/// <summary>
		/// Gets or sets the color of the Back area of the Pane object.
		/// </summary>
		[SfxDescription("Pane.BackColor")]
		public Color BackColor {
			get {
				// Resolved against the ambient, so an unset color tracks the chart's Pane element
				// color.
				return backColor.Get(ambient);
			}
			set {
				backColor.Set(value);
				RepaintNoClient();
			}
		}

		/// <summary>
		/// Gets a rectangle that encloses the whole pane.
		/// This property only takes into account the main (X/Y) surface of the pane.
		/// </summary>
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public Rectangle BoundingRectangle {
			get {
				// Scale info is refreshed first, so the rectangle is current even outside a paint.
				ambient.UpdateScaleInfo ( null, false, Rectangle.Empty );
				return GetBounds(ambient.ScaleInfo);
			}
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackColor () {
			return !backColor.IsFromAmbient;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor() {
			backColor.Set(Color.Empty);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTitle() {
			return title != null;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAxisY() {
			// The first pane's AxisY is never serialized here.
			return index > 0;
		}
	}
}
