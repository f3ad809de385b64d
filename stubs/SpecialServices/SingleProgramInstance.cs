// Stand-in for SpecialServices.SingleProgramInstance: one running copy per user and identifier.
// A named Mutex does not cross processes under Mono, so the first copy holds a lock on a file named
// after the identifier (released by the system when the process ends) and listens on a loopback port
// whose number it writes into that file; RaiseOtherProcess connects to that port, and the first copy
// then brings its main window forward.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace SpecialServices
{
    public class SingleProgramInstance
    {
        // The locked byte lies past the port number at the start, so a second copy can still read it.
        private const long LockOffset = 64;
        private readonly FileStream lockFile;
        private readonly bool isSingle;

        public SingleProgramInstance(string identifier)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Directory.CreateDirectory(dir);
            lockFile = new FileStream(Path.Combine(dir, identifier + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                lockFile.Lock(LockOffset, 1);
                isSingle = true;
            }
            catch (IOException)
            {
                return;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            byte[] port = System.Text.Encoding.ASCII.GetBytes(((IPEndPoint)listener.LocalEndpoint).Port.ToString().PadRight((int)LockOffset));
            lockFile.SetLength(0);
            lockFile.Write(port, 0, port.Length);
            lockFile.Flush();
            Thread thread = new Thread(() => Listen(listener));
            thread.IsBackground = true;
            thread.Start();
        }

        public bool IsSingleInstance { get { return isSingle; } }

        // Asks the copy that holds the lock to bring its main window forward.
        public void RaiseOtherProcess()
        {
            try
            {
                lockFile.Position = 0;
                byte[] text = new byte[LockOffset];
                int read = lockFile.Read(text, 0, text.Length);
                int port = int.Parse(System.Text.Encoding.ASCII.GetString(text, 0, read).Trim());
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                }
            }
            catch (Exception)
            {
                // The other copy is still starting or has just ended: there is nothing to raise.
            }
        }

        private static void Listen(TcpListener listener)
        {
            while (true)
            {
                listener.AcceptTcpClient().Close();
                Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                if (main == null || !main.IsHandleCreated) continue;
                try
                {
                    main.BeginInvoke((MethodInvoker)delegate
                    {
                        if (main.WindowState == FormWindowState.Minimized) main.WindowState = FormWindowState.Normal;
                        main.Activate();
                    });
                }
                catch (InvalidOperationException)
                {
                    // The window closed meanwhile.
                }
            }
        }
    }
}
