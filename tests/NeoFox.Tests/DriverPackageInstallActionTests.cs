/*
 * Runs the built DriverPackageInstallAction.exe under mono in its Debug output folder, expects
 * exit code zero within a minute, and checks that Dpinst.log holds one quiet (/q) run of the 32-
 * or 64-bit installer.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NeoFox.Tests
{
    public class DriverPackageInstallActionTests
    {
        // Runs the built program as its users do, beside the Dpinst stand-in, which exits non-zero.
        [Fact]
        public void RunsTheInstallerQuietlyAndExitsZero()
        {
            string dir = Path.Combine( Repo.Root, "DriverPackageInstallAction/bin/Debug/net48" );
            string log = Path.Combine( dir, "Dpinst.log" );
            // Removing the old log means the final match can pass only on what this run writes.
            File.Delete( log );
            var psi = new ProcessStartInfo( "mono", "DriverPackageInstallAction.exe" ) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            // With MONO_IOMAP set to all, Mono resolves paths with backslashes or differing case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using( Process p = Process.Start( psi ) )
            {
                Assert.True( p.WaitForExit( 60000 ) );
                // Redirected standard error becomes the failure message.
                Assert.True( p.ExitCode == 0, p.StandardError.ReadToEnd() );
            }
            Assert.Matches( @"^Dpinst(32|64)\.exe /q\s*$", File.ReadAllText( log ) );
        }
    }
}
