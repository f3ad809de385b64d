// Stand-in for the Dpinst32.exe / Dpinst64.exe driver installers that DriverPackageInstallAction starts.
// No driver is installed here: it appends the arguments it was given to Dpinst.log beside itself and
// exits with a non-zero code, as the real installer does with its result bit mask.
using System;
using System.IO;

namespace Dpinst
{
    internal static class Program
    {
        static int Main( string[] args )
        {
            string exe = System.Reflection.Assembly.GetEntryAssembly().Location;
            File.AppendAllText( Path.Combine( Path.GetDirectoryName( exe ), "Dpinst.log" ),
                Path.GetFileName( exe ) + " " + string.Join( " ", args ) + Environment.NewLine );
            return 1;
        }
    }
}
