/*
 * Starts Dpinst64.exe on a 64-bit operating system, or Dpinst32.exe otherwise, with the argument
 * /q. The installer is looked up in the folder that holds this executable. The program waits for
 * the installer to exit, then ends with exit code 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace DriverPackageInstallAction
{
    internal static class Program
    {
        [ DllImport( "User32.dll" ) ]
        private static extern Boolean SetForegroundWindow( IntPtr hWnd );

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Application.ExecutablePath is the full path of the executable file itself, so this
            // object wraps that file and its Parent is the folder containing it.
            DirectoryInfo driverDirectory = new DirectoryInfo( Application.ExecutablePath );
            DirectoryInfo installDirectory = driverDirectory.Parent;

            string strCmdLine = "/q";
            string strCmdText = installDirectory.FullName + "\\Dpinst32.exe";
            // This tests the operating system, not this process, so a 32-bit build of this program
            // still starts the 64-bit installer on 64-bit Windows.
            if( Environment.Is64BitOperatingSystem )
            {
                strCmdText = installDirectory.FullName + "\\Dpinst64.exe";
            }

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.Arguments = strCmdLine;
            psi.FileName = strCmdText;

            // Execute the command

            using( Process process = Process.Start( psi ) )
            {
                SetForegroundWindow( process.MainWindowHandle );

                // Wait for the installation process to exit before exiting ourselves.
                process.WaitForExit();

                int exitCode = process.ExitCode;
            }
            Environment.ExitCode = 0;
        }
    }
}
