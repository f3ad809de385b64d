/*
 * Shows a modal tabbed dialog whose pages come from a PagesResource, and on OK or Apply validates
 * and refreshes the pages the user has opened, sends a command to the owning Chart and rebuilds
 * it. Every page is bound to the edited object in the constructor, and the loaded flags record
 * which pages were the start page or were later selected; only those pages take part in validation
 * and transfer. The static helpers build Windows Forms controls from a ResourceLookup. Each enters
 * a named control section, applies the shared properties through ApplyControlProperties, then sets
 * its type-specific properties only where the resource holds a value, so missing entries keep the
 * control's defaults.
 */
#nullable disable
namespace DravoTec.WinForms.Internal.UI
{
  using System;
  using System.Drawing;
  using System.Resources;
  using System.ComponentModel;
  using System.Text;
  using System.Windows.Forms;
  
  sealed internal partial class ControlFactory : System.Windows.Forms.Form
  {
    /// <summary>
    /// Command id carried by the CommandUIEventArgs that TransferDataToObject sends to the chart
    /// after the pages have been refreshed.
    /// </summary>
    private const int PropertyChangedCommand = 29696;

    private TabControl tc;
    private Button btnOk;
    private Button btnCancel;
    private Button btnApply;
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// One flag per entry of _pages, at the same index. A flag turns true for the start page and
    /// for each tab once it is selected, and never turns false again.
    /// </summary>
    private bool[] loaded;
    /// <summary>
    /// The object being edited. TransferDataToObject tries to cast it to Chart so it can notify and
    /// rebuild it.
    /// </summary>
    private readonly object _container;
    private AxisPageBase[] _pages;
    private System.Resources.ResourceSet m_resources;
    private IUIObject _uio;
    private int m_currentPageIndex;

    /// <summary>
    /// activePageIndex must lie within the range of pages returned by pages.GetPages, or marking it
    /// as loaded throws.
    /// </summary>
    public ControlFactory(object Container, IUIObject o, PagesResource pages,
      System.Resources.ResourceSet resources, int activePageIndex)
    {
      // This must be set before InitializeComponent, which builds its ResourceLookup from this
      // field.
      this.m_resources = resources;

      this.InitializeComponent();
      // These two lines run after InitializeComponent, so they override any AutoScaleBaseSize
      // value that ApplyFormProperties took from the resources.
      AutoScaleDimensions = new SizeF(96f, 96f);
      AutoScaleMode = AutoScaleMode.Dpi;
      _pages = pages.GetPages(this);
      loaded = new bool[_pages.Length];
      _container = Container;
      _uio = o;

      // Each page becomes a tab and is bound once here, getting the container, the UI object and
      // this dialog before it is ever shown.
      foreach(AxisPageBase page in _pages)
      {
        this.tc.Controls.Add(page);
        page.Bind(_container, _uio, this);
      }

      // The page is flagged before SelectedIndex is set. The SelectedIndexChanged handler is
      // already wired, so setting the index will not bind this page a second time.
      this.loaded[activePageIndex] = true;
      this.m_currentPageIndex = activePageIndex; 
      this.tc.SelectedIndex = m_currentPageIndex;

      FormBorderStyle = FormBorderStyle.FixedDialog;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region -Component Designer generated code-

    /// <summary>
    /// Creates the three buttons and the tab control from their resource sections, wires their
    /// handlers, and then applies the "$this" section to the form. Each Create call switches the
    /// lookup's current section, and ApplyFormProperties enters "$this" itself, so the order of
    /// these calls does not leak settings between controls.
    /// </summary>
    private void InitializeComponent()
    {
      ResourceLookup table = new ResourceLookup(this.m_resources, typeof(ControlFactory));

      this.SuspendLayout();

      this.btnOk = CreateButton(table, "btnOk");
      this.btnCancel = CreateButton(table, "btnCancel");
      this.btnApply = CreateButton(table, "btnApply");
      this.tc = CreateTabControl(table, "tabPages");
      
      this.btnOk.Click += new EventHandler(this.btnOk_Click);
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      this.btnApply.Click += new EventHandler(this.btnApply_Click);
      this.tc.SelectedIndexChanged += new EventHandler(this.tc_SelectedIndexChanged);

      ApplyFormProperties(table, this);

      Control[] controls = new Control[] {
        btnCancel, 
        btnOk, 
        btnApply,
        tc };
      
      this.Controls.AddRange(controls);
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Allows the user to alter the specified object
    /// </summary>
    internal static bool VisualEdit(object owner, object container,
      IUIObject uiobject, int pageIndex, System.Resources.ResourceSet resources)
    {
      // Returns false without showing anything when the owner is not a PagesResource. Otherwise
      // the result is true only when ShowDialog reports OK.
      PagesResource pages = owner as PagesResource;
      if (pages == null) return false;

      ControlFactory ce = new ControlFactory(container, uiobject, pages, resources, pageIndex);
      bool result = (ce.ShowDialog() == DialogResult.OK);
      ce.Dispose();
      return result;

    }

    /// <summary>
    /// Runs the selection handler once at load, so the tab that is selected when the form appears
    /// gets flagged and bound if it is not already.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      tc_SelectedIndexChanged(null,null);
    }

    /// <summary>
    /// On the first visit to a tab, its flag is set and its page is bound again. Later visits to
    /// the same tab do nothing.
    /// </summary>
    private void tc_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      int tabindex = tc.SelectedIndex;
      if(!loaded[tabindex])
      {
        loaded[tabindex] = true;
        _pages[tabindex].Bind(_container, _uio, this);
      }
    }

    /// <summary>
    /// Works in two passes so that no page is refreshed unless every loaded page is valid. For
    /// example, with three pages, loaded = {true, false, true}, and page 2 invalid, it returns
    /// false before any Refresh; page 1 is never checked. If the chart's command handler sets
    /// Handled, it returns false and no rebuild happens.
    /// </summary>
    private bool TransferDataToObject()
    {
      for (int i = 0; i < _pages.Length; i++)
      {
        if (loaded[i] && !_pages[i].IsValid())
          return false;
      }

      for (int i = 0; i < _pages.Length; i++)
      {
        if (loaded[i])
          _pages[i].Refresh();
      }

      Chart crt = _container as Chart;

      if (crt != null)
      {
        CommandUIEventArgs e = new CommandUIEventArgs(PropertyChangedCommand, _uio);
        crt.OnInternalCommand(e);
        if (e.Handled) return false;
        crt.Rebuild();
      }
      
      return true;
    }

    /// <summary>
    /// Applies the "$this" section to a form. It sets the shared control properties first, then the
    /// form-only ones, each only when the resource holds a value.
    /// </summary>
    internal static void ApplyFormProperties(ResourceLookup table, Form f)
    {
      table.EnterControl("$this");
      ApplyControlProperties(table, f);
      object value = table.GetObject("AutoScaleBaseSize");
      if (value != null) f.AutoScaleDimensions = (Size)value;
      value = table.GetObject("AutoScroll");
      if (value != null) f.AutoScroll = (bool)value;
      value = table.GetObject("AutoScrollMargin");
      if (value != null) f.AutoScrollMargin = (Size)value;
      value = table.GetObject("AutoScrollMinSize");
      if (value != null) f.AutoScrollMinSize = (Size)value;
      value = table.GetObject("BackgroundImage");
      if (value != null) f.BackgroundImage = (Image)value;
      value = table.GetObject("ClientSize");
      if (value != null) f.ClientSize = (Size)value;
      value = table.GetObject("Icon");
      if (value != null) f.Icon = (Icon)value;
      value = table.GetObject("MaximumSize");
      if (value != null) f.MaximumSize = (Size)value;
      value = table.GetObject("MinimumSize");
      if (value != null) f.MinimumSize = (Size)value;
      value = table.GetObject("StartPosition");
      if (value != null) f.StartPosition = (FormStartPosition)value;
    }
    
    /// <summary>
    /// Reads from whichever section the caller last entered. The accessible name and description
    /// are always assigned, so they become null when missing, while Text is kept unless present.
    /// The name comes from the lookup rather than from a resource value.
    /// </summary>
    internal static void ApplyControlProperties(ResourceLookup table, Control c)
    {
      object value = table.GetObject("Location");
      if (value != null) c.Location = (Point)value;
      value = table.GetObject("Size");
      if (value != null) c.Size = (Size)value;
      value = table.GetObject("TabIndex");
      if (value != null) c.TabIndex = (int)value;
      c.AccessibleDescription = table.GetString("AccessibleDescription");
      c.AccessibleName = table.GetString("AccessibleName");
      string text = table.GetString("Text");
      if (text != null) c.Text = text;
      value = table.GetObject("Anchor");
      if (value != null) c.Anchor = (AnchorStyles)value;
      value = table.GetObject("Cursor");
      if (value != null) c.Cursor = (Cursor)value;
      value = table.GetObject("Dock");
      if (value != null) c.Dock = (DockStyle)value;
      value = table.GetObject("Enabled");
      if (value != null) c.Enabled = (bool)value;
      value = table.GetObject("Font");
      if (value != null) c.Font = (Font)value;
      value = table.GetObject("ImeMode");
      if (value != null) c.ImeMode = (ImeMode)value;
      value = table.GetObject("RightToLeft");
      if (value != null) c.RightToLeft = (RightToLeft)value;
      value = table.GetObject("Visible");
      if (value != null) c.Visible = (bool)value;
      c.Name = table.Name;
      // Scaling runs after Location and Size are set. For example, at 144 DPI the scale is 1.5, so
      // a control at (10,20) with size 80×24 becomes (15,30) with size 120×36.
      if (ScaleInfoBase.ScreenDpi != 96)
      {
        float scale = (float)(ScaleInfoBase.ScreenDpi / 96d);
        c.Scale(new SizeF(scale, scale));
      }
    }

    /// <summary>
    /// Properties, and with them DPI scaling, are applied before the child controls are added.
    /// Because Control.Scale also scales children, adding them afterward keeps children, already
    /// scaled by their own Create call, from being scaled twice.
    /// </summary>
    internal static GroupBox CreateGroupBox(ResourceLookup table, string controlName, Control[] controls)
    {
      GroupBox gb = new GroupBox();
      table.EnterControl(controlName);
      ApplyControlProperties(table, gb);
      object value = table.GetObject("BackgroundImage");
      if (value != null) gb.BackgroundImage = (Image)value;
      gb.TabStop = false;
      gb.SuspendLayout();
      gb.Controls.AddRange(controls);
      gb.ResumeLayout();
      return gb;
    }

    internal static Label CreateLabel(ResourceLookup table, string controlName)
    {
      Label label = new Label();
      table.EnterControl(controlName);
      
      // AutoSize is set before the shared properties, so the Size and Text that follow are applied
      // with that setting already in effect.
      object value = table.GetObject("AutoSize");
      if (value != null) label.AutoSize = (bool)value;
      ApplyControlProperties(table, label);
      value = table.GetObject("Image");
      if (value != null) label.Image = (Image)value;
      value = table.GetObject("ImageAlign");
      if (value != null) label.ImageAlign = (ContentAlignment)value;
      value = table.GetObject("ImageIndex");
      if (value != null) label.ImageIndex = (int)value;
      value = table.GetObject("TextAlign");
      if (value != null) label.TextAlign = (ContentAlignment)value;
      return label;
    }
    
    internal static Button CreateButton(ResourceLookup table, string controlName)
    {
      Button b = new Button();
      table.EnterControl(controlName);
      ApplyControlProperties(table, b);
      object value = table.GetObject("BackgroundImage");
      if (value != null) b.BackgroundImage = (Image)value;
      value = table.GetObject("FlatStyle");
      if (value != null) b.FlatStyle = (FlatStyle)value;
      value = table.GetObject("Image");
      if (value != null) b.Image = (Image)value;
      value = table.GetObject("ImageAlign");
      if (value != null) b.ImageAlign = (ContentAlignment)value;
      value = table.GetObject("ImageIndex");
      if (value != null) b.ImageIndex = (int)value;
      value = table.GetObject("TextAlign");
      if (value != null) b.TextAlign = (ContentAlignment)value;
      return b;
    }
    
    private static TabControl CreateTabControl(ResourceLookup table, string controlName)
    {
      TabControl tc = new TabControl();
      table.EnterControl(controlName);
      ApplyControlProperties(table, tc);
      object value = table.GetObject("Alignment");
      if (value != null) tc.Alignment = (TabAlignment)value;
      value = table.GetObject("Appearance");
      if (value != null) tc.Appearance = (TabAppearance)value;
      value = table.GetObject("BackgroundImage");
      if (value != null) tc.BackgroundImage = (Image)value;
      value = table.GetObject("ItemSize");
      if (value != null) tc.ItemSize = (Size)value;
      value = table.GetObject("Padding");
      if (value != null) tc.Padding = (Point)value;
      value = table.GetObject("SelectedIndex");
      if (value != null) tc.SelectedIndex = (int)value;
      value = table.GetObject("ShowToolTips");
      if (value != null) tc.ShowToolTips = (bool)value;
      return tc;
    }

    /// <summary>
    /// Shared by CreateComboBox and CreateCommandComboBox, so both kinds of combo box read the same
    /// resource keys.
    /// </summary>
    private static void FormatComboBox(ComboBox cb, ResourceLookup table , string controlName)
    {
      table.EnterControl(controlName);
      ApplyControlProperties(table, cb);
      object value = table.GetObject("BackgroundImage");
      if (value != null) cb.BackgroundImage = (Image)value;
      value = table.GetObject("IntegralHeight");
      if (value != null) cb.IntegralHeight = (bool)value;
      value = table.GetObject("MaxLength");
      if (value != null) cb.MaxLength = (int)value;
      value = table.GetObject("ItemHeight");
      // ItemHeight passes through ScaleInfoBase.LogicalToScreen, unlike the other values read
      // here.
      if (value != null) cb.ItemHeight = ScaleInfoBase.LogicalToScreen((int)value);
      value = table.GetObject("MaxDropDownItems");
      if (value != null) cb.MaxDropDownItems = (int)value;
      // This is always forced to DropDownList whatever the resources say, so the user can pick
      // only listed items and cannot type free text.
      cb.DropDownStyle = ComboBoxStyle.DropDownList;
    }
    
    internal static ComboBox CreateComboBox(ResourceLookup table, string controlName)
    {
      ComboBox cb = new ComboBox();
      FormatComboBox(cb, table, controlName);
      return cb;
    }

    /// <summary>
    /// The combo box is formatted like a plain one, then filled from the command collection using
    /// the given command, address and index.
    /// </summary>
    internal static CommandComboBox CreateCommandComboBox(ResourceLookup table, string controlName,
      CommandCollection commands, int command, int address, int index)
    {
      CommandComboBox cb = new CommandComboBox(commands);
      FormatComboBox(cb, table, controlName);
      cb.PopulateItems(command, address, index);
      return cb;
    }

    /// <summary>
    /// Only the shared properties are applied to this control; none of its own properties are read
    /// from the resources.
    /// </summary>
    internal static CommandDropDown CreateCommandEditor(ResourceLookup table, string controlName,
      CommandCollection commands, int command, int address)
    {
      CommandDropDown tv = new CommandDropDown(commands, command, address);
      table.EnterControl(controlName);
      ApplyControlProperties(table, tv);
      return tv;
    }

    /// <summary>
    /// Adds the strings stored under baseString followed by 0, 1, 2 and so on from the given
    /// ResourceSet, stopping at the first missing key. For example, with baseString "Color", if
    /// "Color0" and "Color1" exist but "Color2" does not, the list gets two items and any later
    /// keys are ignored. If key 0 is missing, the list stays empty.
    /// </summary>
    internal static ComboBox CreateListComboBox(ResourceLookup table, string controlName,
      System.Resources.ResourceSet resources, string baseString)
    {
      ComboBox cb = CreateComboBox(table, controlName);
      ComboBox.ObjectCollection items = cb.Items;
      StringBuilder sb = new StringBuilder(baseString);
      int baseLength = baseString.Length;
      int colors = 0;
      string color = null;
      // The builder is cut back to the base prefix before each number is appended, so keys never
      // accumulate digits.
      sb.Length = baseLength;
      sb.Append(colors);
      while ((color = resources.GetString(sb.ToString())) != null)
      {
        items.Add(color);
        colors++;
        sb.Length = baseLength;
        sb.Append(colors);
      }

      return cb;
    }

    /// <summary>
    /// Reads the same set of keys as CreateRadioButton, beyond the shared properties.
    /// </summary>
    internal static CheckBox CreateCheckBox(ResourceLookup table, string controlName)
    {
      CheckBox checkbox = new CheckBox();
      table.EnterControl(controlName);
      ApplyControlProperties(table, checkbox);
      object value = table.GetObject("Appearance");
      if (value != null) checkbox.Appearance = (Appearance)value;
      value = table.GetObject("BackgroundImage");
      if (value != null) checkbox.BackgroundImage = (Image)value;
      value = table.GetObject("CheckAlign");
      if (value != null) checkbox.CheckAlign = (ContentAlignment)value;
      value = table.GetObject("FlatStyle");
      if (value != null) checkbox.FlatStyle = (FlatStyle)value;
      value = table.GetObject("Image");
      if (value != null) checkbox.Image = (Image)value;
      value = table.GetObject("ImageAlign");
      if (value != null) checkbox.ImageAlign = (ContentAlignment)value;
      value = table.GetObject("ImageIndex");
      if (value != null) checkbox.ImageIndex = (int)value;
      value = table.GetObject("TextAlign");
      if (value != null) checkbox.TextAlign = (ContentAlignment)value;
      return checkbox;
    }
    
    internal static RadioButton CreateRadioButton(ResourceLookup table, string controlName)
    {
      RadioButton rb = new RadioButton();
      table.EnterControl(controlName);
      ApplyControlProperties(table, rb);
      object value = table.GetObject("Appearance");
      if (value != null) rb.Appearance = (Appearance)value;
      value = table.GetObject("BackgroundImage");
      if (value != null) rb.BackgroundImage = (Image)value;
      value = table.GetObject("CheckAlign");
      if (value != null) rb.CheckAlign = (ContentAlignment)value;
      value = table.GetObject("FlatStyle");
      if (value != null) rb.FlatStyle = (FlatStyle)value;
      value = table.GetObject("Image");
      if (value != null) rb.Image = (Image)value;
      value = table.GetObject("ImageAlign");
      if (value != null) rb.ImageAlign = (ContentAlignment)value;
      value = table.GetObject("ImageIndex");
      if (value != null) rb.ImageIndex = (int)value;
      value = table.GetObject("TextAlign");
      if (value != null) rb.TextAlign = (ContentAlignment)value;
      return rb;
    }
    
    /// <summary>
    /// As with labels, AutoSize is applied before the shared Size and Text.
    /// </summary>
    internal static TextBox CreateTextBox(ResourceLookup table, string controlName)
    {
      TextBox tb = new TextBox();
      table.EnterControl(controlName);
      object value = table.GetObject("AutoSize");
      if (value != null) tb.AutoSize = (bool)value;
      ApplyControlProperties(table, tb);
      value = table.GetObject("BackgroundImage");
      if (value != null) tb.BackgroundImage = (Image)value;
      value = table.GetObject("TextAlign");
      if (value != null) tb.TextAlign = (HorizontalAlignment)value;
      value = table.GetObject("MaxLength");
      if (value != null) tb.MaxLength = (int)value;
      value = table.GetObject("Multiline");
      if (value != null) tb.Multiline = (bool)value;
      value = table.GetObject("PasswordChar");
      if (value != null) tb.PasswordChar = (char)value;
      value = table.GetObject("ScrollBars");
      if (value != null) tb.ScrollBars = (ScrollBars)value;
      value = table.GetObject("WordWrap");
      if (value != null) tb.WordWrap = (bool)value;
      return tb;
    }
    
    /// <summary>
    /// Only the scrolling settings and the background image are read on top of the shared
    /// properties.
    /// </summary>
    internal static Panel CreatePanel(ResourceLookup table, string controlName)
    {
      Panel panel = new Panel();
      table.EnterControl(controlName);
      ApplyControlProperties(table, panel);
      object value = table.GetObject("AutoScroll");
      if (value != null) panel.AutoScroll = (bool)value;
      value = table.GetObject("AutoScrollMargin");
      if (value != null) panel.AutoScrollMargin = (Size)value;
      value = table.GetObject("AutoScrollMinSize");
      if (value != null) panel.AutoScrollMinSize = (Size)value;
      value = table.GetObject("BackgroundImage");
      if (value != null) panel.BackgroundImage = (Image)value;
      return panel;
    }
    
    /// <summary>
    /// Minimum, Maximum and Value are not read from the resources, so callers must set them.
    /// </summary>
    internal static NumericUpDown CreateNumericUpDown(ResourceLookup table, string controlName)
    {
      NumericUpDown nud = new NumericUpDown();
      table.EnterControl(controlName);
      ApplyControlProperties(table, nud);
      object value = table.GetObject("TextAlign");
      if (value != null) nud.TextAlign = (HorizontalAlignment)value;
      value = table.GetObject("ThousandsSeparator");
      if (value != null) nud.ThousandsSeparator = (bool)value;
      value = table.GetObject("UpDownAlign");
      if (value != null) nud.UpDownAlign = (LeftRightAlignment)value;
      return nud;
    }
    
    internal static PictureBox CreatePictureBox(ResourceLookup table, string controlName)
    {
      PictureBox picture = new PictureBox();
      table.EnterControl(controlName);
      ApplyControlProperties(table, picture);
      object value = table.GetObject("BackgroundImage");
      if (value != null) picture.BackgroundImage = (Image)value;
      value = table.GetObject("Image");
      if (value != null) picture.Image = (Image)value;
      value = table.GetObject("SizeMode");
      if (value != null) picture.SizeMode = (PictureBoxSizeMode)value;
      // Picture boxes never take keyboard focus through the Tab key.
      picture.TabStop = false;
      return picture;
    }
    
    /// <summary>
    /// The dialog closes only when the transfer succeeds. If a page is invalid or the chart reports
    /// the command as handled, it stays open.
    /// </summary>
    private void btnOk_Click(object sender, System.EventArgs e)
    {
      if (TransferDataToObject())
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    /// <summary>
    /// The transfer result is ignored, and the dialog stays open either way.
    /// </summary>
    private void btnApply_Click(object sender, System.EventArgs e)
    {
      TransferDataToObject();
    }

    /// <summary>
    /// Closes without transferring anything. Changes already pushed by an earlier Apply stay on the
    /// object.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      Close();
    }
  }
}
