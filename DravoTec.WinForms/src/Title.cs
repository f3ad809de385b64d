/*
 * Holds a chart title's text, colors, font, alignment, spacing and dock side, and persists them,
 * reserves layout space for the title, paints it and lets the user edit it in place. The host
 * first calls SetAmbient, which supplies colors, fonts, unit scaling and the margin and repaint
 * callbacks. Setters that change the title's size call UpdateMargin, and the others call Repaint.
 * During layout, ApplyMargin shrinks the plot rectangle, then Paint cuts the title rectangle out
 * of rcSurround and stores it in m_rect. SetupEditing later places a temporary TextBox over
 * m_rect, and HandleLostFocus writes the edited text back and removes the box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DravoTec.WinForms.Internal;
using SfxDescription = DravoTec.WinForms.Internal.EldevexDescriptionAttribute;
namespace DravoTec.WinForms
{

	// =========================================================================
	/// <summary>
	/// The <b>Title</b> class provides you with title properties of a chart.
	/// </summary>
	/// <remarks>
	/// A title is a text that is displayed somewhere on the chart and is
	/// delimited to a visual area specified by <see cref="DockArea"/>, which
	/// can either take the whole chart width or just the horizontal or
	/// vertical axes height on the left, right, top or bottom.
	/// </remarks>
	[DefaultProperty("Text")]
	public class Title : MarshalByRefObject,
		IRequiresAmbient, IRequiresFrameAmbient, IPersistable, IUIObject, IRequiresIndex,
		IDisposable
	{
		/// <summary>
		/// Logical units, added to the measured text height in TextSize and also used as the
		/// persistence default.
		/// </summary>
		const int				DefaultSeparation	= 2;
		const int				DefaultIndentation	= 0;

		/// <summary>
		/// Set only by the full-ambient SetAmbient and cleared by the frame-only one, so commands,
		/// in-place editing and link setup work only while it is non-null.
		/// </summary>
		IAmbient				m_ambient;
		IFrameAmbient			m_ambientFrame;
		IUIObject				m_owner;
		/// <summary>
		/// Null or empty means Paint draws no text and TextSize returns Size.Empty, so the title
		/// takes no space.
		/// </summary>
		string 					m_text;
		AmbientColor			m_clrText			= new AmbientColor(ElementColor.Text);
		AmbientColor			m_clrBack			= new AmbientColor(ElementColor.ListBack);
		/// <summary>
		/// Besides naming the side, its integer value indexes rcSurround in Paint and picks the bit
		/// returned by GetRepaintFlags.
		/// </summary>
		DockArea 				m_area				= DockArea.Top;
		AmbientFont				m_ambientFont;

		StringAlignment			m_alignment			= StringAlignment.Center;
		/// <summary>
		/// The defaults that persistence and the ShouldSerialize methods compare the current
		/// alignments against.
		/// </summary>
		StringAlignment			m_alignmentDefault	= StringAlignment.Center;
		StringAlignment			m_lineAlignment		= StringAlignment.Center;
		StringAlignment			m_lineAlignmentDefault= StringAlignment.Center;
		/// <summary>
		/// A bit set that Paint, ApplyMargin, Dock and RichText read: Hidden, Collapsed,
		/// PlotAreaOnly, RichText and DockLocked.
		/// </summary>
		PlotFlags				m_flags				= PlotFlags.PlotAreaOnly;
		int						m_cySpacing			= DefaultSeparation;
		int						m_cxIndent			= DefaultIndentation;
		Link					m_link;

		/// <summary>
		/// Last rectangle painted with colors (not during hit detection), which SetupEditing uses
		/// to place the edit box; it stays empty until the first such paint.
		/// </summary>
		Rectangle				m_rect				= Rectangle.Empty;
		/// <summary>
		/// Stays -1 until SetIndex; used in the ObjectLink string when there is no owner.
		/// </summary>
		int						m_nIndex			= -1;

		EventHandler			m_handlerLostFocus;        		// These are kept so we can detach them safely.
		KeyEventHandler			m_handlerKeyDown;

		/// <summary>
		/// Marks that the current edit counts as a user change, so HandleLostFocus calls
		/// AfterUserChange once and then clears the flag.
		/// </summary>
		bool					underEdit			= false;

		// .....................................................................
		/// <summary>
		/// Constructs a default Title.
		/// </summary>
		public Title() 
		{
			m_area = DockArea.Top;
		}

		// .....................................................................
		void IDisposable.Dispose()
		{
			m_ambientFont.Dispose();
		}


		// .....................................................................
		void IRequiresAmbient.SetAmbient(IAmbient ambient) 
		{
			// The full ambient is also stored as the frame ambient, so color, font and scaling
			// lookups work through either setter.
			m_ambient = ambient;
			m_ambientFrame = ambient;
			if (m_link != null)
			{
				// An existing link is rebound to the new ambient; if no link exists yet, the Link
				// getter creates one later with whatever m_ambient holds then.
				m_link.Init(this, ambient);
			}
			// Fonts and colors may now resolve differently, so the host is asked to lay out this
			// dock side again.
			UpdateMargin();
		}

		// .....................................................................
		void IRequiresFrameAmbient.SetAmbient(IFrameAmbient ambient)
		{
			// A frame-only host clears m_ambient, which turns off the command menu, command
			// handling and BeginEdit.
			m_ambient = null;
			m_ambientFrame = ambient;
			UpdateMargin();
		}

		// .....................................................................
		void IPersistable.Serialize(bool bSerializing, IPersistBase persist)
		{
			// Each block runs only when the persist object's FileContents has the matching bit
			// set; a colors-only pass, for example, touches just TextColor and BackColor.
			FileContents fc = (FileContents)persist.FileContents;
			if ((fc & FileContents.General) != 0)
			{
				// DefaultDock is virtual, and in this class it returns the current m_area.
				m_area = (DockArea)persist.Serialize("Dock", m_area, DefaultDock);
				m_alignment = (StringAlignment)persist.Serialize("Alignment", m_alignment, m_alignmentDefault);
				m_lineAlignment = (StringAlignment)persist.Serialize("LineAlignment", m_lineAlignment, m_lineAlignmentDefault);
				m_link = Link.SerializeLink(persist, m_link);
				// Local persistence keeps PlotAreaOnly and RichText as two separate entries, each
				// against its own bit; otherwise the whole flag word goes into one "Flags" entry
				// whose default is PlotAreaOnly.
				if ((persist.Flags & PersFlags.Local) != 0)
				{
					m_flags = (PlotFlags)AxisFormatHelper.Persist(persist, "PlotAreaOnly", (uint)m_flags, (uint)PlotFlags.PlotAreaOnly, true, true);
					m_flags = (PlotFlags)AxisFormatHelper.Persist(persist, "RichText", (uint)m_flags, (uint)PlotFlags.RichText, false, true);
				}
				else
				{
					m_flags = (PlotFlags)persist.Serialize("Flags", m_flags, PlotFlags.PlotAreaOnly);
				}
				persist.Serialize("Indentation", ref m_cxIndent, DefaultIndentation);
				persist.Serialize("Separation", ref m_cySpacing, DefaultSeparation);
			}
			// Either a full text pass or a titles-only text pass carries the title string.
			if ((fc & (FileContents.Text | FileContents.TitlesText)) != 0)
			{
				persist.Serialize("Text", ref m_text);
			}
			if ((fc & FileContents.ColorsAndStyles) != 0)
			{
				m_clrText.Serialize("TextColor", persist);
				m_clrBack.Serialize("BackColor", persist);
			}
			if ((fc & FileContents.Fonts) != 0)
			{
				m_ambientFont.Serialize("Font", persist);
			}
		}

		// .....................................................................
		void IRequiresIndex.SetIndex(int nIndex)
		{
			// The index only feeds the "T,<index>" object link used when the title has no owner.
			m_nIndex = nIndex;
		}


		#region IHitTestElement Members
		HitType IHitTestElement.HitType
		{
			get
			{
				return HitType.Title;
			}
		}

		object IHitTestElement.ContextData
		{
			get
			{
				return null;
			}
		}
		#endregion

		#region IUIObject Members

		/// <summary>
		/// Without a full ambient, -1 is returned. With one, EditTitle is enabled only for
		/// plain-text titles before the edit menu is offered.
		/// </summary>
		int IUIObject.GetCommandMenu()
		{
			if (m_ambient != null)
			{
				m_ambient.GetCommand(CommandId.EditTitle).Enabled = !RichText;
				return (int)PopupMenus.EditElement;
			}
			return -1;
		}

		/// <summary>
		/// The command ID picks the action, and IDs not handled here set bContinue so the caller
		/// may pass them on.
		/// </summary>
		void IUIObject.OnCommandEvent(object sender, CommandsEventArgs e, ref bool bModified)
		{
			switch ((CommandId)e.nID)
			{
				case CommandId.EditTitle:
					// No change is reported yet, because the edit reports itself later through
					// AfterUserChange in HandleLostFocus.
					bModified = false;
					this.BeginEdit();
					break;

				case CommandId.TextColor:
					Color clr = TextColor;
					// The palette entry chosen by nID2 is applied with the current text color's
					// alpha, so transparency stays as it was.
					TextColor = AxisFormatHelper.ApplyAlpha(clr.A, m_ambient.GetPaletteColor(e.nID2));
					break;

				case CommandId.Font:
					Font = AxisFormatHelper.SelectFont(Font, ref bModified);
					break;

				default:
					e.bContinue = true;
					break;
			}
		}

		/// <summary>
		/// ID gives the plain text, with rich-text codes removed when RichText is set. ObjectLink
		/// gives "T,&lt;index&gt;" for a standalone title (index 2 gives "T,2"), or "t,0," followed
		/// by the owner's own link.
		/// </summary>
		string IUIObject.GetString(UIString what)
		{
			switch (what)
			{
				case UIString.ID:
					return (RichText ? DrawText.RichTextToPlainText(m_text) : m_text);

				case UIString.ObjectLink:
					if (m_owner == null)
					{
						return string.Format(CultureInfo.InvariantCulture, "T,{0}", m_nIndex);
					}
					return string.Format(CultureInfo.InvariantCulture, "t,0,{0}", m_owner.GetString(UIString.ObjectLink));
				
				default:
					return null;
			}
		}

		/// <summary>
		/// ObjectColor and TextColor both report the text color, Link reports the link field
		/// (possibly null), and anything else gives null.
		/// </summary>
		object IUIObject.GetValue(UIValue what)
		{
			switch (what)
			{
				case UIValue.Link:
					return m_link;

				case UIValue.ObjectColor:
				case UIValue.TextColor:
					return TextColor;
			}
			return null;
		}

		bool IUIObject.MouseTrack(int x, int y)
		{
			return false;
		}
		#endregion

		/// <summary>
		/// Moving focus back to the chart raises LostFocus on the box, and HandleLostFocus commits
		/// the edit from there.
		/// </summary>
		void HandleKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape:
					TextBox text = (TextBox)sender;
					// Escape first restores the box to the current Text, so the commit that
					// follows sees no difference and reports no change.
					text.Text = this.Text;
					m_ambient.SetFocus();
					break;

				case Keys.Enter:
					m_ambient.SetFocus();
					break;
			}		
		}

		// .....................................................................
		void HandleLostFocus(object sender, EventArgs e) 
		{
			TextBox text = (TextBox)sender;
			string s = text.Text;
			string result = null;
			// Text that differs from the current title marks a user change. underEdit may already
			// be true if BeginEdit inserted placeholder text.
			if (!underEdit && s != Text)
			{
				underEdit = true;
			}
			// An emptied box stores null, so the title draws nothing and reserves no space.
			if (s.Length != 0)
			{
				result = s;
			}
			Text = result;
			try
			{
				// The stored delegates are removed before focus moves and the box is disposed, so
				// this handler does not run again for the same box.
				text.LostFocus -= m_handlerLostFocus;
				text.KeyDown -= m_handlerKeyDown;
			}
			catch (System.Security.SecurityException)
			{
			}
			m_ambient.SetFocus();
			try
			{
				// The temporary box is hidden, taken off its parent and disposed, which ends the
				// edit.
				text.Hide();
				text.Parent.Controls.Remove(text);
				text.Dispose();
			}
			catch (System.Security.SecurityException)
			{
			}
			if (underEdit)
			{
				m_ambient.AfterUserChange();
				underEdit = false;
			}
		}

		// .....................................................................
		internal void BeginEdit()
		{
			Control parent = null;
			if (m_ambient == null)
				return;
			// Needs a full ambient that is also an IContainerX whose Window is a Control;
			// otherwise the cast throws.
			parent = (Control)((IContainerX)m_ambient).Window;
			if (string.IsNullOrEmpty(m_text))
			{
				// An empty title gets a placeholder from the string table, and the edit counts as
				// a change even if the user keeps it.
				Text = m_ambient.GetStringFromTable("Title");
				underEdit = true;
				// Forces any pending repaint to run now, before SetupEditing reads m_rect.
				parent.Update();
			}
			SetupEditing(parent);
		}

		void SetupEditing(Control parent)
		{
			bool vertical = IsVertical;
			TextBox textEdit = new TextBox();
			string s = m_text;
			textEdit.Text = s;
			textEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textEdit.ForeColor = TextColor;
			Color clrBack = BackColor;
			try
			{
				// An opaque title background is reused, while a translucent or transparent one
				// falls back to the ambient Background color.
				textEdit.BackColor = clrBack.A == 0xFF ? clrBack : m_ambientFrame.GetElementColor(ElementColor.Background);
			}
			catch (System.Security.SecurityException) 
			{
			}

			// Far alignment makes the box right-to-left, so typing lines up with the right end of
			// the text.
			textEdit.RightToLeft = (Alignment == StringAlignment.Far) ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.Inherit;

			if (!vertical)
			{
				textEdit.Left = m_rect.X;
				textEdit.Top = m_rect.Y;
				textEdit.Size = new Size(m_rect.Width, m_rect.Height);
			}
			else
			{
				// For vertical docks the box lies horizontally across the title's middle, swapping
				// width and height. Example: a left-docked rect of (10,50,20,100) gives Left 10,
				// Top (50+150)/2 = 100 and a size of 100x20.
				int cx = (m_area == DockArea.Left) ? m_rect.X : m_rect.Right - m_rect.Height;
				textEdit.Left = cx;
				textEdit.Top = (m_rect.Y + m_rect.Bottom) / 2;
				textEdit.Size = new Size(m_rect.Height, m_rect.Width);
			}

			textEdit.Font = Font;
			textEdit.Parent = parent;
			textEdit.Show();
			// The delegates are kept in fields so HandleLostFocus can remove these same instances.
			m_handlerLostFocus = new EventHandler(HandleLostFocus);
			m_handlerKeyDown = new KeyEventHandler(HandleKeyDown);

			// -------Set up the event handlers and focus
			try
			{
				textEdit.Focus();
				textEdit.SelectAll();	// set the selection (before registering the event handler)
				
				textEdit.LostFocus += m_handlerLostFocus;
				textEdit.KeyDown += m_handlerKeyDown;
			}
			catch ( System.Security.SecurityException )
			{
			}
		}

		// .....................................................................
		internal IUIObject Owner
		{
			get
			{
				return m_owner;
			}
			set
			{
				m_owner = value;
			}
		}

		// .....................................................................
		internal void Paint(SeriesMarkPainter info, Rectangle[] rcSurround, ref Rectangle rcRepaint, 
			bool bWorldLimits, HighlightState highlightState)
		{
			// With world limits only Hidden suppresses painting; otherwise Collapsed does as well.
			PlotFlags nFlags = bWorldLimits ? PlotFlags.Hidden : (PlotFlags.Hidden | PlotFlags.Collapsed);
			IGraphicsEx g = info.m_gx;
			if ((m_flags & nFlags) != 0)
			{
				return;
			}
			Size szText = TextSize(g, true);
			int nSurround = (int)m_area;
			bool bVertical = IsVertical;
			Rectangle rc;
			Color colorText, clrBackground;
			// With a repaint rectangle or no surround array, the title is centered across the
			// repaint rectangle at its text thickness. Example: a horizontal repaint spanning Y 0
			// to 100 with a text height of 20 gives rc.Y = 40 and a height of 20.
			if ((!rcRepaint.IsEmpty) || (rcSurround == null))
			{
				if (bVertical)
				{
					rc = new Rectangle((rcRepaint.Left + rcRepaint.Right - szText.Width) / 2, rcRepaint.Y, szText.Width, rcRepaint.Height);
				}
				else
				{
					rc = new Rectangle(rcRepaint.X, (rcRepaint.Top + rcRepaint.Bottom - szText.Height) / 2, rcRepaint.Width, szText.Height);
				}
			}
			else
			{
				// The slot for this dock side gives the title its leading strip, and the slot's X
				// or Y moves past it and shrinks by the same amount, so a later title in the same
				// slot starts after this one.
				rc = rcSurround[nSurround];
				switch (m_area)
				{
					case DockArea.Left:
					case DockArea.Right:
						rcSurround[nSurround].X += szText.Width;
						rcSurround[nSurround].Width -= szText.Width;
						rc.Width = szText.Width;
						break;

					case DockArea.Top:
					case DockArea.Bottom:
						rcSurround[nSurround].Y += szText.Height;
						rcSurround[nSurround].Height -= szText.Height;
						rc.Height = szText.Height;
						break;
				}
				// Without PlotAreaOnly, the title's span along its side comes from rcSurround[4]
				// instead of its own slot.
				if ((m_flags & PlotFlags.PlotAreaOnly) == 0)
				{
					if (bVertical)
					{
						rc.Y = rcSurround[4].Top;
						rc.Height = rcSurround[4].Height;
					}
					else
					{
						rc.X = rcSurround[4].Left; 
						rc.Width = rcSurround[4].Width;
					}
				}
			}

			g.CurrentObject = this;
			if (info.m_bDetecting)
			{
				// The hit-detection pass only fills the area with the detection brush; it draws no
				// text and leaves m_rect alone.
				g.FillRectangle(info.m_brushFill, rc);
			}
			else
			{
				colorText = TextColor;
				clrBackground = BackColor;
				if (highlightState == HighlightState.Dimmed)
				{
					clrBackground = info.DimmedColor(clrBackground);
					colorText = info.DimmedColor(colorText);
				}

				//
				// Beware! In case of Monochrome, we swap the Text and
				// Background instead of using a white image (that because there
				// are no white printers).
				// 
				if (info.IsStyle(ChartStyles.Monochrome))
				{
					// A transparent background stays transparent, so only the text turns black.
					if (clrBackground != Color.Transparent)
					{
						clrBackground = Color.Black;
						colorText = Color.White;
					}
					else
					{
						colorText = Color.Black;
					}
				}

				if (clrBackground != Color.Transparent)
				{
					Brush brush = new SolidBrush(clrBackground);
					g.FillRectangle(brush, rc);
					brush.Dispose();
				}

				// Saved here so in-place editing can cover exactly the area just drawn.
				m_rect = rc;
				DrawTitle(info, rc, bVertical, colorText);
			}
			g.CurrentObject = null;
		}

		// .....................................................................
		void DrawTitle(SeriesMarkPainter info, Rectangle rc, bool bVertical, Color colorText)
		{
			if (string.IsNullOrEmpty(m_text))
			{
				return;
			}

			// The indent is converted from logical to physical units, using the painter's scale
			// info first and the frame ambient second. With neither, it stays in logical units.
			int cxIndent = m_cxIndent, nAngle;
			if (info.m_scaleInfo != null)
			{
				cxIndent = info.m_scaleInfo.LogicalToPhysical(cxIndent);
			}
			else if (m_ambientFrame != null)
			{
				cxIndent = m_ambientFrame.LogicalToPhysical(cxIndent);
			}

			if (bVertical)
			{
				// Near alignment moves the start by the indent, Far shortens the end by it, and
				// Center leaves the rectangle alone.
				if (m_alignment == StringAlignment.Near)
				{
					rc.Y += cxIndent;
					rc.Height -= cxIndent;
				}
				else if (m_alignment == StringAlignment.Far)
				{
					rc.Height -= cxIndent;
				}
				// Vertical titles are transposed before drawing, so the rectangle matches the
				// rotated text.
				AxisFormatHelper.Transpose(ref rc);
			}
			else
			{
				if (m_alignment == StringAlignment.Near)
				{
					rc.X += cxIndent;
					rc.Width -= cxIndent;
				}
				else if (m_alignment == StringAlignment.Far)
				{
					rc.Width -= cxIndent;
				}
			}

			// Left and right docks pass different nonzero angles to DrawText, while top and bottom
			// draw unrotated.
			switch (m_area)
			{
				case DockArea.Left:
					nAngle = 900;
					break;

				case DockArea.Right:
					nAngle = 2700;
					break;

				default:
					nAngle = 0;
					break;
			}
			int nFlags;
			if (RichText)
				nFlags = (int)DrawTextStyles.RichText;
			else
				nFlags = (int)DrawTextStyles.PlainText;

			DrawText text = new DrawText(colorText, m_alignment, m_lineAlignment, (DrawTextStyles)nFlags, nAngle, true);
			text.DrawString(info.m_gx, Font, m_text, ref rc);
			text.Dispose();
		}

		// .....................................................................
		Size TextSize(IGraphicsEx g, bool bOriented)
		{
			if (string.IsNullOrEmpty(m_text))
				return Size.Empty;

			// The measured size is padded with the indentation in width and the separation in
			// height, both converted through the frame ambient, and is not padded without one.
			// Example: text of 80x14 with a separation of 2 at 1:1 scale gives 80x16, or 16x80
			// once oriented for a vertical dock.
			SizeF szf = g.MeasureString(m_text, Font);
			Size sz = szf.ToSize();
			if (m_ambientFrame != null)
			{
				sz.Width += m_ambientFrame.LogicalToPhysical(m_cxIndent);
				sz.Height += m_ambientFrame.LogicalToPhysical(m_cySpacing);
			}
			if (bOriented && IsVertical)
			{
				AxisFormatHelper.Transpose(ref sz);
			}
			return sz;
		}

		// .....................................................................
		internal int MeasureHeight(IGraphicsEx g)
		{
			// Unoriented, so for vertical docks this is still the title's thickness, the text
			// height plus separation.
			Size sz = TextSize(g, false);
			return sz.Height;
		}

		// .....................................................................
		internal void ApplyMargin(IGraphicsEx g, RepaintFlags what, ref Rectangle rect, ref int nMaxWidth)
		{
			// Acts only when the requested flags include this title's dock bit and the title is
			// neither Hidden nor Collapsed. It then narrows what to that bit, raises nMaxWidth to
			// the text width and shrinks rect by the text thickness.
			if (((what & GetRepaintFlags(m_area)) != 0) && ((m_flags & (PlotFlags.Hidden | PlotFlags.Collapsed)) == 0))
			{
				what &= GetRepaintFlags(m_area);
				Size sz = TextSize(g, false);
				nMaxWidth = Math.Max(nMaxWidth, sz.Width);
				AxisFormatHelper.InflateShrink(ref rect, what, sz.Height);
			}
		}

		// .....................................................................
		internal static RepaintFlags GetRepaintFlags(DockArea area)
		{
			// One bit per dock area: an area whose integer value is 2 gives a flag value of 4.
			return (RepaintFlags)(1 << (int)area);
		}

		// .....................................................................
		protected void UpdateMargin()
		{
			if (m_ambientFrame != null)
			{
				// Tells the frame to recompute the margin for this title's dock side, since its
				// size may have changed.
				m_ambientFrame.UpdateMargin(GetRepaintFlags(m_area));
			}
		}
		
		// .....................................................................
		protected void Repaint()
		{
			if (m_ambientFrame != null)
			{
				m_ambientFrame.Repaint();
			}
		}

		// .....................................................................
		internal PlotFlags Flags
		{
			get
			{
				return m_flags;
			}
			set
			{
				m_flags = value;
			}
		}

		// .....................................................................
		internal StringAlignment LineAlignmentDefault
		{
			get
			{
				return m_lineAlignmentDefault;
			}
			set
			{
				m_lineAlignmentDefault = value;
			}
		}

		// .....................................................................
		internal StringAlignment AlignmentDefault
		{
			get
			{
				return m_alignmentDefault;
			}
			set
			{
				m_alignmentDefault = value;
			}
		}

		// .....................................................................
		protected virtual DockArea DefaultDock
		{
			get
			{
				// Returns the current dock, so derived classes can supply a fixed default for
				// persistence.
				return m_area;
			}
		}

		// .....................................................................
		/// <summary>
		/// Gets whether the title is docked on a vertical side of the chart.
		/// </summary>
		bool IsVertical
		{
			get
			{
				return AxisFormatHelper.IsVertical(m_area);
			}
		}

		// .....................................................................
		/// <summary>
		/// Get or set the area (top, bottom, left or right) reserved for this title.
		/// </summary>
		internal DockArea Dock
		{
			get
			{
				return m_area;
			}
			set
			{
				// A locked dock makes the setter silently ignore new values.
				if (((m_flags & PlotFlags.DockLocked) != 0))
					return;
				m_area = value;
			}
		}

		// .....................................................................
		public override string ToString()
		{
			return (!string.IsNullOrEmpty(m_text)) ? m_text : "<empty>";
		}
		
		// =====================================================================
		// Properties
		
		#region Properties
		/// <summary>
		/// Title's text color.
		/// </summary>
		[SfxDescription("Title.TextColor")]
		[NotifyParentProperty(true)]
		public Color TextColor
		{
			get
			{
				// Resolved through the frame ambient on every read, so a color that was never set
				// explicitly can follow the ambient.
				return m_clrText.Get(m_ambientFrame);
			}
			set
			{
				m_clrText.Set(value);
				Repaint();
			}
		}

		/// <summary>
		/// The title's text.
		/// </summary>
		[SfxDescription("Title.Text")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value;
				// New text changes the measured size, so the margin is recomputed rather than only
				// repainted.
				UpdateMargin();
			}
		}

		/// <summary>
		/// Title's background color.
		/// </summary>
		[SfxDescription("Title.BackColor")]
		[NotifyParentProperty(true)]
		public Color BackColor
		{
			get
			{
				return m_clrBack.Get(m_ambientFrame);
			}
			set
			{
				m_clrBack.Set(value);
				Repaint();
			}
		}

		/// <summary>
		/// If docked horizontally, specifies the horizontal alignment of the title, either to the left, to the right or centered.
		/// If docked vertically, specifies the vertical alignment of the title, either to the top, to the bottom or centered.
		/// </summary>
		[SfxDescription("Title.Alignment")]
		[NotifyParentProperty(true)]
		public StringAlignment Alignment
		{
			get
			{
				return m_alignment;
			}
			set
			{
				m_alignment = value;
				Repaint();
			}
		}

		/// <summary>
		/// If docked horizontally, specifies the vertical alignment of the title, either to the top, to the bottom or centered.
		/// If docked vertically, specifies the horizontal alignment of the title, either to the left, to the right or centered.
		/// </summary>
		[SfxDescription("Title.LineAlignment")]
		[NotifyParentProperty(true)]
		public StringAlignment LineAlignment
		{
			get
			{
				return m_lineAlignment;
			}
			set
			{
				m_lineAlignment = value;
				Repaint();
			}
		}

		/// <summary>
		/// Title's font.
		/// </summary>
		[SfxDescription("Title.Font")]
		[NotifyParentProperty(true)]
		public Font Font
		{
			get
			{
				return m_ambientFont.Get(m_ambientFrame);
			}
			set
			{
				m_ambientFont.Set(value);
				UpdateMargin();
			}
		}
		
		/// <summary>
		/// Returns or set the <see cref="DravoTec.WinForms.Link"/> object associated with this title.
		/// </summary>
		/// <remarks>
		/// Links are a general way to embed hypertext links on DravoTec elements.
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Link Link
		{
			get
			{
				if (m_link == null)
				{
					// Created on first access with the current m_ambient, which may still be null;
					// SetAmbient initializes it later.
					m_link = new Link(this, m_ambient, false);
				}
				return m_link;
			}
		}

		/// <summary>
		/// Get or set the separation between the title text and the axes or data area.
		/// </summary>
		[SfxDescription("Title.Separation")]
		[NotifyParentProperty(true)]
		[DefaultValue(2)]
		public int Separation
		{
			get
			{
				return m_cySpacing;
			}
			set
			{
				m_cySpacing = value;
				UpdateMargin();
			}
		}

		/// <summary>
		/// Get or set additional spacing between the title text and the left or top axes end points (depending on the title is vertically or horizontally docked).
		/// </summary>
		[SfxDescription("Title.Indentation")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		public int Indentation
		{
			get
			{
				return m_cxIndent;
			}
			set
			{
				m_cxIndent = value;
				UpdateMargin();
			}
		}

		/// <summary>
		/// Assign this property a <b>true</b> value if you need to draw the title text with rich text formatting codes.
		/// </summary>
		[SfxDescription("Title.RichText")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool RichText
		{
			get
			{
				// Kept as a flag bit, so it persists with the flags and is not a separate field.
				return (Flags & PlotFlags.RichText) != 0;
			}
			set
			{
				if (value)
					Flags |= PlotFlags.RichText;
				else
					Flags &= ~PlotFlags.RichText;
				Repaint();
			}
		}
		#endregion

		// =====================================================================
		// Serialization support
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTextColor()
		{
			// Follows the WinForms ShouldSerialize pattern: colors and the font are written only
			// when explicitly set rather than taken from the ambient.
			return !m_clrText.IsFromAmbient;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBackColor()
		{
			return !m_clrBack.IsFromAmbient;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFont()
		{
			return !m_ambientFont.IsFromAmbient;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAlignment()
		{
			// Alignments are written only when they differ from the per-instance defaults, which
			// owners can change through AlignmentDefault and LineAlignmentDefault.
			return m_alignment != m_alignmentDefault;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLineAlignment()
		{
			return m_lineAlignment != m_lineAlignmentDefault;
		}
	}
}
