namespace DravoTec.WinForms.Internal.UI
{
  using System.Resources;
  using System.Windows.Forms;

  sealed internal partial class ControlFactory
  {
    /// <summary>
    /// Shows the chart's properties dialog (pages: 0 general, 1 series, 2 axis).
    /// </summary>
    internal static bool ShowDialog(object owner, object container, IUIObject uiobject, int pageIndex, ResourceSet resources)
    {
      return VisualEdit(new PagesResource(resources), container, uiobject, pageIndex, resources);
    }

    internal static void a(ResourceLookup table, Form f) { ApplyFormProperties(table, f); }
    internal static GroupBox a(ResourceLookup table, string name, Control[] controls) { return CreateGroupBox(table, name, controls); }
    internal static CommandComboBox a(ResourceLookup table, string name, CommandCollection commands, int command, int address, int index) { return CreateCommandComboBox(table, name, commands, command, address, index); }
    internal static CommandDropDown a(ResourceLookup table, string name, CommandCollection commands, int command, int address) { return CreateCommandEditor(table, name, commands, command, address); }
    internal static PictureBox a(ResourceLookup table, string name) { return CreatePictureBox(table, name); }
    internal static NumericUpDown b(ResourceLookup table, string name) { return CreateNumericUpDown(table, name); }
    internal static RadioButton e(ResourceLookup table, string name) { return CreateRadioButton(table, name); }
    internal static CheckBox f(ResourceLookup table, string name) { return CreateCheckBox(table, name); }
    internal static Button i(ResourceLookup table, string name) { return CreateButton(table, name); }
    internal static Label j(ResourceLookup table, string name) { return CreateLabel(table, name); }
    internal static ComboBox jf(ResourceLookup table, string name) { return CreateComboBox(table, name); }
  }
}
