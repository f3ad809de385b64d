using System.ComponentModel;

namespace NeoFoxViewer
{
    /// <summary>
    /// A list the property grid edits as a collection and XmlSerializer saves with the settings.
    /// </summary>
    public class MyBindingList<T> : BindingList<T>
    {
    }
}
