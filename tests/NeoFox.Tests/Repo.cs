using System.IO;

// The viewer's tests share the program's static state (its AppData, main form and masters), so
// the test classes run one after another.
[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

namespace NeoFox.Tests
{
    static class Repo
    {
        // The checkout's root: the folder above tests/.
        public static readonly string Root = Path.GetFullPath( Path.Combine( System.AppDomain.CurrentDomain.BaseDirectory, "../../../../.." ) );
    }
}
