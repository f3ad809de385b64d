/*
 * Paints command bar buttons, menu and list items, separators, command images and check glyphs
 * with GDI+, using gradient fills from the colorHot, colorPushed, colorMenu and colorChecked
 * fields. OnDrawItem turns a draw event into a call to the public Paint with the static
 * sharedPaint, and IUIPaint.PaintImage paints image-only buttons. The public Paint draws in a
 * fixed order: list gap, separator or background, owner-draw item or image and check glyph, text,
 * then the interactive hook. Images come from one horizontal strip given to SetImage, whose cell
 * size also sets fullWidth, fullHeight and textGap, which OnMeasureItem and the layout code read,
 * so SetImage must run before images are painted. Image color effects are ImageAttributes objects
 * cached per ImageMode and released by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DravoTec.WinForms.Internal
{
	public sealed partial class PaintXP : ICommandPaint, IUIPaint
	{
    #region private data
    /// <summary>
    /// Width in pixels of the drop-down arrow strip at the right edge of selector commands;
    /// SelectorBox returns it and owner-drawn selectors lose this much width.
    /// </summary>
    const int SPACE_GAP = 11;
    /// <summary>
    /// Padding around an image in screen pixels, scaled from 2 logical pixels; a negative image gap
    /// in CommandPaint or CalcSize falls back to it.
    /// </summary>
    readonly int         defaultGap;
		readonly int         separatorGap;
    /// <summary>
    /// One cached ImageAttributes per ImageMode index, built on first use in the private Paint;
    /// slot 0 is also the one used when overlaying the inactive image.
    /// </summary>
    readonly ImageAttributes[] imageAttributes = new ImageAttributes[3];
    readonly VisualStyle visualStyle = VisualStyle.Professional;
    /// <summary>
    /// fullWidth and fullHeight are the button cell size; textGap is the x offset where list text
    /// starts, two pixels past the image column.
    /// </summary>
    int                  fullWidth, fullHeight, textGap;
    /// <summary>
    /// Size of one cell in the image strip; image N starts at source x N * imageWidth.
    /// </summary>
    int                  imageWidth, imageHeight;       // image size
    /// <summary>
    /// Copy of the strip with the key color range made transparent, built on the first Disabled
    /// paint and dropped by SetImage and Dispose.
    /// </summary>
    Bitmap               inactiveImage = null;   // inactive image
    Image                image = null;   // image
    /// <summary>
    /// Strip of 7x6 glyph cells indexed by CheckGlyph, loaded on first use by Draw3D.
    /// </summary>
    internal Bitmap      CheckBitmap = null;   // check image
    //
    Font                 font = null;
    /// <summary>
    /// Only the Plain bit is tested, in the private Paint, where it decides whether Disabled mode
    /// is kept.
    /// </summary>
    CommandPaintStyle    style = CommandPaintStyle.Plain;
    //
    Brush                brushHot = null, brushPushed = null, brushChecked = null;
    //
    Color                colorBack = new Color(), colorHot1 = new Color(), colorHot2 = new Color(), colorHot3 = new Color();
    /// <summary>
    /// Gradient stops used by Draw3D; a rectangle gets a gradient only when its third color is not
    /// Color.Empty.
    /// </summary>
    Color                colorPushed1 = new Color(), colorPushed2 = new Color(), colorPushed3 = new Color();
    Color                colorMenu1 = new Color(), colorMenu2 = new Color(), colorMenu3 = new Color();
    /// <summary>
    /// Solid fill for checked items that are neither hot nor pushed.
    /// </summary>
    Color                colorChecked = new Color();
    Pen                  penBorder = null;
    //
    bool                 systemSynced = false;
    //
    static StringFormat  formatCenter = null, formatVertical = null, formatList = null;
    /// <summary>
    /// Shared by every OnDrawItem call and passed by reference, so pens and brushes stored in it
    /// persist across items; SyncSystem(true, ...) runs while its brushBack is null.
    /// </summary>
    static CommandPaint  sharedPaint = new CommandPaint();
    /// <summary>
    /// Subtracted from the measured width of non-text items in OnMeasureItem.
    /// </summary>
    static int           widthAdjust = 0;
    /// <summary>
    /// Source of the menu font when no Font has been set.
    /// </summary>
    internal static ICommandUI CommandUi;
    #endregion

    #region public interface
    #region Constructor/Destructor, Draw Chains
    /// <summary>
    /// Sizes start from a 22 logical pixel cell before any image is set; at a scale of 1 this gives
    /// fullWidth 22 and textGap 24.
    /// </summary>
    public PaintXP()
		{
			defaultGap = ScaleInfoBase.LogicalToScreen(2);
			separatorGap = ScaleInfoBase.LogicalToScreen(4);
      fullWidth = fullHeight = ScaleInfoBase.LogicalToScreen(22);
			textGap = fullWidth + 2;
    }
    /// <summary>
    /// Releases the inactive image, the check bitmap, the cached attributes and the brushes and
    /// pen.
    /// </summary>
    public void Dispose()
    {
      DisposeInactiveImage();
      if (CheckBitmap != null) { CheckBitmap.Dispose(); CheckBitmap = null; }
      
      Normalize();
    }
    void DisposeInactiveImage()
    {
      if (inactiveImage != null)
      {
        inactiveImage.Dispose();
        inactiveImage = null;
      }
    }
    /// <summary>
    /// Disposes the cached ImageAttributes and nulls the slots, so a later Paint builds them again.
    /// </summary>
    void Normalize()
    {
      for (int index = 0; index < 3; index++)
      {
        if (imageAttributes[index] != null)
        {
          imageAttributes[index].Dispose();
          imageAttributes[index] = null;
        }
      }
      //
      if (brushHot != null) brushHot.Dispose();
      if (brushPushed != null) brushPushed.Dispose();
      if (brushChecked != null) brushChecked.Dispose();
      //
      if (penBorder != null) penBorder.Dispose();
    }
    #endregion
    #region ICommandPaint interface
    Font ICommandPaint.Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
    }
    CommandPaintStyle ICommandPaint.Style
    {
      get
      {
        return style;
      }
      set
      {
        style = value;
      }
    }
		#endregion
		#region IUIPaint interface
    /// <summary>
    /// Background comes first: hot or checked buttons get a Draw3D fill, Off buttons get the plain
    /// background. An imageId of -1 stops after the background. The image sits gap + 1 pixels
    /// inside r, and its source x is imageId * imageWidth, for example 3 * 16 = 48.
    /// </summary>
    void IUIPaint.PaintImage(IGraphicsEx gx, int imageId, HiliteFlags hiliteFlags, CommandStates cmdState, ref Rectangle r, ref CommandPaint cmdPaint)
		{
      bool bOn = (hiliteFlags & HiliteFlags.On) != 0;
      bool bPushed = (hiliteFlags & HiliteFlags.Pushed) != 0;
      bool bChecked = (cmdState & CommandStates.Checked) != 0;
      bool bDisabled = (cmdState & CommandStates.Disabled) != 0;
			int gap = 0;
			ImageMode icolor = ImageMode.Normal;

      if (bOn || bChecked)
      { // highlighted or checked button
        // Colors and brushes are synced once, before the first hot or checked fill.
        if (systemSynced == false)
          SyncSystem(false, CommandStyles.None);
        Draw3D(gx, r.X, r.Y, r.Width, r.Height, bOn, bPushed, false);
      }
      else if ((hiliteFlags & HiliteFlags.Off) != 0)
      {
        // The background is grown by one pixel so it also covers the right and bottom edge; r is
        // passed by ref, so it is restored for the caller.
        r.Width += 1;
        r.Height += 1;
        cmdPaint.DrawBackground(gx, r);
        r.Width -= 1;
        r.Height -= 1;
      }

      if (imageId == -1)
        return;

			gap = cmdPaint.imageGap;
      // A negative imageGap in the CommandPaint means the default gap.
      if (gap < 0)
				gap = defaultGap;

			Rectangle rImage = new Rectangle(r.X + gap + 1, r.Y + gap + 1, imageWidth, imageHeight);
			int inx = imageId * imageWidth;

			//draw image
			if (bDisabled == false)
				icolor = ImageMode.Normal;
			else
				icolor = ImageMode.Grayscale;

			Paint(gx, ref rImage, inx, icolor);

      // Drop-down commands get the arrow strip on top of the image.
      if ((cmdState & CommandStates.DropDown) != 0)
        DrawModifiers(gx, r.X, r.Y, r.Width, r.Height, bOn, bDisabled);
    }
    Size IUIPaint.CalcSize(int gap)
    {
			// A negative gap is already in screen pixels; any other gap is logical and gets
			// scaled.
			if (gap < 0)
				gap = defaultGap;
			else
				gap = ScaleInfoBase.LogicalToScreen(gap);
			return CalcSize(gap);
    }
		/// <summary>
		/// Scaled image plus the gap on both sides plus a one-pixel border each side; a 16x16 image
		/// with gap 2 at scale 1 gives 22x22.
		/// </summary>
		Size CalcSize(int gap)
		{ // button image size: image plus border
			return new Size(ScaleInfoBase.LogicalToScreen(imageWidth) + 2 * gap + 2, ScaleInfoBase.LogicalToScreen(imageHeight) + 2 * gap + 2);
		}
		/// <summary>
		/// Stores the strip, recomputes the cell size and text offset from the default gap, and
		/// drops the inactive image because it was built from the previous strip.
		/// </summary>
		public void SetImage(Image img, int wImg, int hImg)
		{
			image = img;
			imageWidth = wImg;
			imageHeight = hImg;
			Size size = CalcSize(defaultGap);
			fullWidth = size.Width;
			fullHeight = size.Height;
			textGap = fullWidth + 2;
			DisposeInactiveImage();
		}
		#endregion
		#region subfunctions
    /// <summary>
    /// The arrow glyph is centered in a SPACE_GAP-wide strip at the right edge; a hot item also
    /// gets a border line at the strip's left side.
    /// </summary>
    void DrawModifiers(IGraphicsEx gx, int x, int y, int w, int h, bool bOn, bool bGray)
		{ // drop-down arrow at the right side
			int xx = x + w - SPACE_GAP;
			Draw3D(gx, CheckGlyph.Arrow, xx, y, SPACE_GAP, h, bGray);
			if (bOn)
				gx.DrawLine(penBorder, xx, y, xx, y + h);
		}
    /// <summary>
    /// w and h are the end point of the line, not a size; Professional style adds a light line one
    /// pixel down and right of the dark one.
    /// </summary>
    void DrawBorders(IGraphicsEx gx, int x, int y, int w, int h, ref CommandPaint cmdPaint)
    {
      gx.DrawLine(cmdPaint.penSeparatorDark, x, y, w, h);
      if (visualStyle == VisualStyle.Professional)
      { // light line next to the dark one
        x++; w++;
        y++; h++;
        gx.DrawLine(cmdPaint.penSeparatorLight, x, y, w, h);
      }
    }
		#endregion
    #region ICommandPaint.DoPaint
    /// <summary>
    /// Draws one command into r. Separators (cmd null) return after their line. Other commands get
    /// background, owner-draw output or image and check glyph, then text, and finally the
    /// interactive hook. hiliteFlags chooses hot, pushed or plain background.
    /// </summary>
    public void Paint(ICommandCollection cmds, IGraphicsEx gx, ref Rectangle r, CommandPaintFlags flags, ICommand cmd, HiliteFlags hiliteFlags, ref CommandPaint cmdPaint, int nCmd, int nExtra)
		{
			Rectangle rr;
      int x = r.X, y = r.Y, w = r.Width, h = r.Height;
      bool bList = (flags & CommandPaintFlags.List) != 0;
      bool bCombo = (flags & CommandPaintFlags.Combo) != 0;
      bool bComboEdit = (flags & CommandPaintFlags.ComboEdit) != 0;

      if (bList)
      { // list gap background
        int gapWidth = textGap;
        // With MenuFixes the item is moved 4 pixels left and the gap fill spans the whole item
        // width plus one.
        if ((flags & CommandPaintFlags.MenuFixes) != 0)
        {
          x -= 4;
          w += 4;
          gapWidth = w + 1;
        }
        bool bDispose = false;
        Brush brush;
        if ((flags & CommandPaintFlags.MenuBar) == 0)
          brush = cmdPaint.brushBack;
        else if (visualStyle != VisualStyle.Classic)
        { // the gradient spans the list gap
          bDispose = true;
          // A new gradient brush is made for each call and disposed after the fill.
          brush = GetMenuBrush(false, x, y, gapWidth, h, colorMenu1, colorMenu2, colorMenu3);
        }
        else
          brush = SystemBrushes.Control;
        gx.FillRectangle(brush, x, y, gapWidth, h);
        if (bDispose)
          brush.Dispose();
      }

			if (cmd == null)
      { // separator
        // Separator pens are created once and kept in the CommandPaint, so later items reuse them.
        if (cmdPaint.penSeparatorDark == null)
        {
          if (visualStyle != VisualStyle.Classic)
          {
            cmdPaint.penSeparatorDark = new Pen(ProfessionalColors.SeparatorDark);
            cmdPaint.penSeparatorLight = new Pen(ProfessionalColors.SeparatorLight);
          }
          else
            cmdPaint.penSeparatorDark = new Pen(SystemColors.ControlDark);
        }

        if (bList)
        {
          int xx = x + textGap;
          // A list separator repaints the area right of the gap; the dark line is drawn only when
          // the Text flag is set, starting at xGapText.
          rr = new Rectangle(xx, y, w - textGap + 1, h + 1);
          gx.FillRectangle(cmdPaint.brushBack, rr);
          if ((flags & CommandPaintFlags.Text) != 0)
            /* horizontal separator */
            gx.DrawLine(cmdPaint.penSeparatorDark, x + cmdPaint.xGapText, y, r.Right, y);
        }
        else if ((flags & CommandPaintFlags.Horz) != 0)
        { // vertical separator
          // In a horizontal bar the separator is a vertical line in the middle of separatorGap,
          // from 3 pixels below the top to fullHeight - 5.
          int xx = x + separatorGap / 2;
          DrawBorders(gx, xx, y + 3, xx, y + fullHeight - 5, ref cmdPaint);
        }
        else
        { // horizontal separator
          int yy = y + separatorGap / 2;
          DrawBorders(gx, x, yy, x + fullWidth, yy, ref cmdPaint);
        }
        return;
			}

      // Non-combo items are two pixels shorter than their bounds.
      if (bCombo == false)
        h -= 2;

      CommandStyles cmdStyle = cmd.Style;
      CommandStates cmdState = cmd.State;
      ISubCommandList subCmds = cmd.SubCommands;
      //
      bool bChecked = ((cmdState & CommandStates.Checked) != 0) && (flags & CommandPaintFlags.NoCheck) == 0;
      // Disabled comes from the command state or from ForceDisabled, and a disabled item is never
      // drawn hot.
      bool bDisabled = (cmdState & CommandStates.Disabled) != 0 ? true : (flags & CommandPaintFlags.ForceDisabled) != 0;
      bool bOn = (hiliteFlags & HiliteFlags.On) != 0;
      bool bPushed = (hiliteFlags & HiliteFlags.Pushed) != 0;
      bool bSelector = (cmdStyle & CommandStyles.Selector) != 0 && (flags & CommandPaintFlags.NoSelector) == 0;

      if (bDisabled)
        bOn = false;

      #region background
      if (bOn || bChecked)
      {
        // brushPushed still null means SyncSystem has not run for this instance.
        if (brushPushed == null)
          SyncSystem(false, CommandStyles.None);

        // A checked list item highlights the whole row when hot, otherwise only the text area;
        // then a square check box of min(w, h) is drawn at the left.
        if (bChecked && bList)
        { // checked list item
          if (bOn)
            Draw3D(gx, x, y, w, h, true, false, bCombo);
          else
            gx.FillRectangle(cmdPaint.brushBack, x + textGap, y, w + 1 - textGap, h + 1);
          Draw3D(gx, x, y, Math.Min(w, h), h, bOn, false, bCombo);
        }
        else
        {
          cmdPaint.DrawBackground(gx, r);
          Draw3D(gx, x, y, w, h, bOn, bPushed, bCombo);
        }
      }
      else if ((hiliteFlags & HiliteFlags.Off) != 0)
      {
        // An Off item repaints its background one pixel wider; list items start after the gap so
        // the gap fill stays.
        rr = new Rectangle(x, y, r.Width + 1, r.Height);
        if (bList)
        {
          rr.X += textGap;
          rr.Width -= textGap; // starting after list gap
        }
        cmdPaint.DrawBackground(gx, rr);
      }
      #endregion

      bool bText = (flags & CommandPaintFlags.Text) != 0;

      // Separator (ShowTextOnly) styled commands, from either the shared paint (a text-only bar)
      // or the command, always show their text and skip the image and owner-draw paths.
      if (((cmdPaint.cmdStyle | cmdStyle) & CommandStyles.Separator) != 0)
        bText = true;
      else
      {
        // Owner-drawn items get a state from the hilite and flags. ChildImage uses the sub-command
        // at the selected index as the item, and a VirtualList combo edit uses the selected index
        // unless NoListSel. A selector's width shrinks by SPACE_GAP during the call so the owner
        // does not paint over the arrow.
        if ((cmdStyle & CommandStyles.OwnerDraw) != 0 || (flags & CommandPaintFlags.ForceOwnerDraw) != 0)
        {
          int nItem = nCmd;
          DrawItemCmdState state = DrawItemCmdState.Default;
          if (bOn)
            state |= DrawItemCmdState.Selected;
          if ((flags & CommandPaintFlags.Toolbar) != 0)
            state |= DrawItemCmdState.Toolbar;
          if ((cmdStyle & CommandStyles.ChildImage) != 0)
            nItem = subCmds[subCmds.SelectedIndex];
          else if ((cmdStyle & CommandStyles.VirtualList) != 0 && bComboEdit)
          { // choice index
            if ((flags & CommandPaintFlags.NoListSel) == 0)
              nItem = subCmds.SelectedIndex;
            state |= DrawItemCmdState.ComboBoxEdit;
          }
          if (bDisabled)
            state |= DrawItemCmdState.Disabled;

          if (bSelector)
            w -= SPACE_GAP;
          cmds.OnDrawItem(gx.Graphics, cmdPaint.fontText, cmd.ID, nItem, x, y, w, h, state, nExtra);
          if (bSelector)
            w += SPACE_GAP;
        }

        int imageIndex = cmd.ImageIndex;
        // NoImage suppresses the image even when the command has one.
        if ((flags & CommandPaintFlags.NoImage) != 0) // no image needed
          imageIndex = -1;

        if (imageIndex != -1)
        { /* if there is an image, paint it */
          int srcX = imageIndex * imageWidth;
          int xx, yy;
          // Combo images sit at x 1 in the edit part or 3 in the list, with no top offset; other
          // images are inset by defaultGap + 1.
          if (bCombo)
          {
            xx = bComboEdit ? 1 : 3;
            yy = 0;
          }
          else
          {
            xx = defaultGap + 1;
            yy = defaultGap + 1;
          }
          rr = new Rectangle(x + xx, y + yy, imageWidth, imageHeight);
          ImageMode c;
          if (bDisabled == false)
            c = ImageMode.Normal;
          else
            c = ImageMode.Grayscale;
          Paint(gx, ref rr, srcX, c);
        }
        else
        {
          // Without an image, a checked list item shows the check glyph in the image cell, and a
          // non-owner-draw command always shows its text.
          if (bList && bChecked)
            Draw3D(gx, CheckGlyph.Check, x, y, fullWidth, fullHeight, bDisabled);
          if ((cmdStyle & CommandStyles.OwnerDraw) == 0)
            bText = true;
        }

        if (bSelector)
          DrawModifiers(gx, x, y, w, h, bOn, bDisabled);
      }

      if (bText)
      { /* text */
        string caption = cmd.Text;
        // Gray only when disabled and not default; a disabled default command keeps the normal
        // brush.
        bool bGray = (cmdState & (CommandStates.Disabled | CommandStates.IsDefault)) == CommandStates.Disabled;

        if (bList)
        { /* list item */
          if (formatList == null)
          {
            formatList = new StringFormat();
            formatList.LineAlignment = StringAlignment.Center;
            formatList.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
          }
          int xx;
          // Text starts at 20 or 21 in combos, at xGapText in a menu bar, otherwise at textGap;
          // IndentText adds 12 more.
          if (bCombo)
            xx = bComboEdit ? 20 : 21;
          else
            xx = (flags & CommandPaintFlags.MenuBar) != 0 ? cmdPaint.xGapText : textGap;
          if ((flags & CommandPaintFlags.IndentText) != 0)
            xx += 12;

          Font font = cmdPaint.fontText;
          // Default commands get a temporary bold font, disposed right after drawing; the shared
          // fontText is left alone.
          if ((cmdState & CommandStates.IsDefault) != 0)
          { /* default command */
            font = new Font(font, FontStyle.Bold);
          }
          // y is the vertical middle of r, and the format centers the line on it.
          gx.DrawString(caption, font, bGray ? cmdPaint.brushTextDisabled : cmdPaint.brushText, x + xx, y + r.Height / 2, formatList);
          if ((cmdState & CommandStates.IsDefault) != 0)
            font.Dispose();
        }
        else
        { /* button text */
          if (formatCenter == null)
          {
            formatCenter = new StringFormat();
            formatCenter.LineAlignment = StringAlignment.Center;
            formatCenter.Alignment = StringAlignment.Center;
            formatCenter.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            // The vertical format copies the centered one and adds DirectionVertical; it is used
            // when the Horz flag is absent.
            formatVertical = new StringFormat(formatCenter);
            formatVertical.FormatFlags |= StringFormatFlags.DirectionVertical;
          }
          gx.DrawString(caption, cmdPaint.fontText, bGray ? cmdPaint.brushTextDisabled : cmdPaint.brushText, r, (flags & CommandPaintFlags.Horz) != 0 ? formatCenter : formatVertical);
          if (bSelector)
            DrawModifiers(gx, x, y, w, h, bOn, bDisabled);
        }
      }
    	OnDrawItem(cmds, gx, cmd, r, bSelector);
    }
    /// <summary>
    /// Does nothing unless the collection is interactive. It passes the command's rectangle,
    /// without the selector strip, to RenderToolBarCommand, fills it with a transparent brush and
    /// then clears CurrentObject.
    /// </summary>
    void OnDrawItem(ICommandCollection cmds, IGraphicsEx gx, ICommand cmd, Rectangle r, bool bSelector)
    {
      if (cmds.Interactive == false)
        return;
      if (bSelector)
        r.Width -= SelectorBox;
      gx.RenderToolBarCommand(cmd.ID, null, r);
      gx.FillRectangle(Brushes.Transparent, r);
      gx.CurrentObject = null;
    }
    #endregion
    #region ICommandPaint.MeasurecmdCmd
    /// <summary>
    /// Separators measure 3 logical pixels square. Text items are fullHeight + 1 high and as wide
    /// as the text gap plus the measured caption, with ListGapText plus 12 logical pixels in a menu
    /// bar. Other items use the owner's measure or the cell size, less widthAdjust and 4; a 22
    /// pixel cell with widthAdjust 0 gives 18.
    /// </summary>
    public void OnMeasureItem(ICommandCollection cmds, MeasureItemCmdEventArgs e, CommandPaintFlags flags, ICommand cmd, int nCmd)
    {
      Size size;

      e.font = font == null ? CommandUi.MenuFont : font;

      if (cmd == null)
      {
        e.ItemWidth = e.ItemHeight = ScaleInfoBase.LogicalToScreen(3);
        return;
      }

      bool bText = (flags & CommandPaintFlags.Text) != 0;
      if (bText)
      {
        e.ItemHeight = fullHeight + 1;
        if ((flags & CommandPaintFlags.MenuBar) != 0)
          e.ItemWidth = ListGapText;
        else
          e.ItemWidth = textGap;

        if ((flags & CommandPaintFlags.MenuBar) != 0)
          e.ItemWidth += ScaleInfoBase.LogicalToScreen(12);

        e.ItemWidth += (int)e.Graphics.MeasureString(cmd.Text, e.Font).Width;
        return;
      }

      if ((cmd.Style & CommandStyles.OwnerDraw) != 0)
      {
        cmds.OnMeasureItem(e);
        size = new Size(e.ItemWidth, e.ItemHeight);
      }
      else
      {
        size = new Size(fullWidth, fullHeight);
      }
      e.ItemWidth = size.Width - widthAdjust - 4;
      e.ItemHeight = size.Height;
    }
    #endregion
    #region ICommandPaint.DrawItem
    /// <summary>
    /// Turns a draw event into a Paint call: Selected maps to On, anything else to Off. Non-combo
    /// items lose one pixel of width. The event Graphics is wrapped in a GraphicsEx that is
    /// disposed after painting.
    /// </summary>
    public void OnDrawItem(ICommandCollection cmds, DrawItemCmdEventArgs e, CommandPaintFlags flags, ICommand cmd, int nCmd)
    {
      HiliteFlags hiliteFlags;

      Rectangle bounds = e.Bounds;
      if ((e.State & DrawItemCmdState.Selected) != 0)
        hiliteFlags = HiliteFlags.On;
      else
        hiliteFlags = HiliteFlags.Off;
      if ((flags & CommandPaintFlags.Combo) == 0)
        bounds.Width -= 1;
      if (sharedPaint.brushBack == null)
        SyncSystem(true, CommandStyles.None);
      using (GraphicsEx gx = new GraphicsEx(e.Graphics, false))
        this.Paint(cmds, gx, ref bounds, flags, cmd, hiliteFlags, ref sharedPaint, nCmd, 0);
    }
    #endregion
    #region properties
    /// <summary>
    /// Half an image past the text gap; textGap 24 and imageWidth 16 give 32.
    /// </summary>
    public int ListGapText {
      get {
        return textGap + imageWidth / 2;
      }
    }
    public Size SizeFull {
      get {
        return new Size(fullWidth, fullHeight);
      }
    }
    public Size SizeGap {
      get {
        return new Size(defaultGap, defaultGap);
      }
    }
    public int SeparatorGap {
      get {
        return separatorGap;
      }
    }
    public int SelectorBox {
      get {
        return SPACE_GAP;
      }
    }
    #endregion
    #region static helpers
    /// <summary>
    /// The glyph is cell kind * 7 of CheckBitmap, centered in the box; an 11x22 box puts it at
    /// offset (2, 8). For gray, the matrix's translation row adds the GrayText components to each
    /// pixel, so black pixels take the GrayText color.
    /// </summary>
    void Draw3D(IGraphicsEx gx, CheckGlyph kind, int x, int y, int w, int h, bool bGray)
		{
			const int w0 = 7, h0 = 6;
			if (CheckBitmap != null)
			{
				if (bGray == false)
					gx.DrawImage(CheckBitmap, x + (w - w0) / 2, y + (h - h0) / 2, new Rectangle((int)kind * w0, 0, w0, h0));
				else
				{
					ImageAttributes attr = new ImageAttributes();
					ColorMatrix cm = new ColorMatrix();
					Color c = SystemColors.GrayText;
					cm.Matrix40 = c.R / (float)0xff;
					cm.Matrix41 = c.G / (float)0xff;
					cm.Matrix42 = c.B / (float)0xff;
					attr.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
					gx.DrawImage(
						CheckBitmap,
						new Rectangle(x + (w - w0) / 2, y + (h - h0) / 2, w0, h0),
						w0 * (int)kind, 0, w0, h0,
						GraphicsUnit.Pixel, attr
					);
					attr.Dispose();
				}
			}
			else
			{
				// The glyph strip is loaded from a resource next to the Chart type; the recursive
				// call then finds it and draws.
				CheckBitmap = new Bitmap(typeof(Chart), "Res.Check.png");
				Draw3D(gx, kind, x, y, w, h, bGray);
			}
		}

		static SolidBrush
    Brush3D(Color color, int percent)
    {
      return new SolidBrush(Color3D(color, percent));
    }

    /// <summary>
    /// Blends toward white by percent out of 255: channel * p / 255 + 255 - p. Black with p 64
    /// gives 191, and p 255 returns the color unchanged; p outside 0 to 255 can leave the byte
    /// range.
    /// </summary>
    static Color
    Color3D(Color color, int percent)
    {
      return Color.FromArgb(color.R * percent / 0xff + 0xff - percent, color.G * percent / 0xff + 0xff - percent, color.B * percent / 0xff + 0xff - percent);
    }

    /// <summary>
    /// Drops the alpha channel and keeps RGB.
    /// </summary>
    static Color Opaque(Color color)
    {
      int red = color.R;
      int green = color.G;
      int blue = color.B;
      return Color.FromArgb(red, green, blue);
    }

    /// <summary>
    /// Linear gradient from c1 to c3 over the rectangle; a non-empty c2 becomes a middle stop at
    /// 0.5. The caller owns the returned brush.
    /// </summary>
    static Brush GetMenuBrush(bool vertical, int x, int y, int width, int height, Color c1, Color c2, Color c3)
    {
      Rectangle r = new Rectangle(x, y, width, height);
      LinearGradientBrush linearBrush = new LinearGradientBrush(r, c1, c3, vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);
      if (c2.IsEmpty == false)
      {
        ColorBlend cb = new ColorBlend(3);
        cb.Colors = new Color[3] { c1, c2, c3 };
        cb.Positions = new float[3] { 0, .5f, 1 };
        linearBrush.InterpolationColors = cb;
      }

      return linearBrush;
    }
    //
    void Draw3D(IGraphicsEx gx, int x, int y, int w, int h, bool bOn, bool bPushed, bool bNoBorder)
    {
      Brush brush = null;
      bool bDispose = false;

      if (visualStyle != VisualStyle.Classic)
      {
        Color c1, c2, c3;
        if (bPushed)
        {
          c1 = colorPushed1; c2 = colorPushed2; c3 = colorPushed3;
        }
        else if (bOn)
        {
          c1 = colorHot1; c2 = colorHot2; c3 = colorHot3;
        }
        else
        {
          c1 = colorChecked; c2 = c3 = Color.Empty;
        }
        bDispose = true;
        if (c3.IsEmpty == false)
          brush = GetMenuBrush(true, x, y, w, h, c1, c2, c3);
        else
          brush = new SolidBrush(c1);
      }
      else if (bOn == false)
        brush = brushChecked;
      else if (bPushed == false)
        brush = brushHot;
      else
        brush = brushPushed;

      gx.FillRectangle(brush, x, y, w, h);
      if (bNoBorder == false)
        gx.DrawRectangle(penBorder, x, y, w, h);
      if (bDispose)
        brush.Dispose();
    }
		/// <summary>
		/// Draws r through attr into a new bitmap as wide as the stored image and imageHeight tall;
		/// the caller owns the bitmap.
		/// </summary>
		Bitmap CreateInactiveImage(Image r, ImageAttributes attr)
    {
      int width = image.Size.Width;
      Rectangle dst = new Rectangle(0, 0, width, imageHeight);
      Bitmap bmp = new Bitmap(width, imageHeight);
      Graphics g = Graphics.FromImage(bmp);
      g.DrawImage(r, dst, 0, 0, width, imageHeight, GraphicsUnit.Pixel, attr);
      g.Dispose();
      return bmp;
    }
    /// <summary>
    /// Sets a one-entry remap table that swaps oldColor for newColor.
    /// </summary>
    static void SetAttributes(ImageAttributes attr, Color oldColor, Color newColor)
    {
      ColorMap[] map = new ColorMap[1];
      map[0] = new ColorMap();
      map[0].OldColor = oldColor;
      map[0].NewColor = newColor;
      attr.SetRemapTable(map);
    }
    /// <summary>
    /// Draws the strip cell at srcX into r scaled to screen pixels, through the cached attributes
    /// for kind. Disabled applies only with the Plain style. Disabled keeps colors at 75% alpha;
    /// Grayscale uses 0.30/0.59/0.11 luminance weights at 50% alpha. Disabled then overlays the
    /// inactive image, in which the key color range is transparent.
    /// </summary>
    void Paint(IGraphicsEx gx, ref Rectangle r, int srcX, ImageMode kind)
    {
      ImageAttributes attr = null;
      Rectangle dst;

      if (kind == ImageMode.Disabled && (style & CommandPaintStyle.Plain) == 0)
        kind = ImageMode.Normal;

      attr = imageAttributes[(int)kind];
      if (attr == null)
      {
        Color icolor = Color.Empty;
        ColorMatrix cm = null;
        attr = new ImageAttributes();
        switch (kind)
        {
          case ImageMode.Disabled:
            cm = new ColorMatrix();
            cm.Matrix00 = 1;
            cm.Matrix11 = 1;
            cm.Matrix22 = 1;
            cm.Matrix33 = (float)0.75;
            cm.Matrix44 = 1;
            break;
          case ImageMode.Grayscale:
            float[][] colorMatrixElements ={
																				 new float[] {.30f,  .30f,  .30f,  0, 0},
																				 new float[] {.59f,  .59f,  .59f,  0, 0},
																				 new float[] {.11f,  .11f,  .11f,  0, 0},
																				 new float[] {0,     0,     0,     1, 0, 0},
																				 new float[] {0,     0,     0,     0, 1, 0},
																				 new float[] {0,     0,     0,     0, 0, 1}};
            cm = new ColorMatrix(colorMatrixElements);
            cm.Matrix33 = (float)0.5;
            break;
        }
        if (cm != null)
        {
          attr.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
          // Creating any matrix also fills slot 0, which the inactive-image overlay below draws
          // with.
          if (imageAttributes[0] == null)
            imageAttributes[0] = new ImageAttributes();
        }
        if (icolor.IsEmpty == false)
          SetAttributes(attr, Color.Black, icolor);
        imageAttributes[(int)kind] = attr;
      }

      dst = r;
      // r holds a logical size, and only the destination is scaled; the source stays one cell of
      // imageWidth by imageHeight pixels.
      dst.Width = ScaleInfoBase.LogicalToScreen(r.Width);
      dst.Height = ScaleInfoBase.LogicalToScreen(r.Height);
      gx.DrawImage(image, dst, srcX, 0, imageWidth, imageHeight, GraphicsUnit.Pixel, attr);

      if (kind == ImageMode.Disabled)
      {
        if (inactiveImage == null)
        {
          ImageAttributes keyAttr = new ImageAttributes();
          keyAttr.SetColorKey(Color.Black, Color.FromArgb(0xff, 0xff, 0xf8));
          this.inactiveImage = CreateInactiveImage(image, keyAttr);
					keyAttr.Dispose();
        }
        gx.DrawImage(inactiveImage, dst, srcX, 0, imageWidth, imageHeight, GraphicsUnit.Pixel, imageAttributes[0]);
      }
    }

    /// <summary>
    /// Each value is an index into imageAttributes.
    /// </summary>
    enum ImageMode : int { Normal = 0, Disabled = 1, Grayscale = 2, Selected = 3, }/* index for image attributes array */
    #endregion
    #endregion
  }
}
