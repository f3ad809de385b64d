using System.IO;

namespace NeoFox.Tests
{
    static class Repo
    {
        // The checkout's root: the folder above tests/.
        public static readonly string Root = Path.GetFullPath( Path.Combine( System.AppDomain.CurrentDomain.BaseDirectory, "../../../../.." ) );
    }
}
