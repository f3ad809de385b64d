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
  }
}
