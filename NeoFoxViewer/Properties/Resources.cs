/*
 * Loads the application icon from the embedded resources through one shared resource manager.
 */
namespace NeoFoxViewer.Properties
{
    /// <summary>
    /// The resources of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("NeoFoxViewer.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Icon NeoFoxViewer
        {
            // A missing entry makes GetObject return null, so this property returns null.
            get { return (System.Drawing.Icon)resourceMan.GetObject("NeoFoxViewer"); }
        }
    }
}
