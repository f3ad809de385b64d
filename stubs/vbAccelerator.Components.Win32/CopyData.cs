// Stand-in for vbAccelerator.Components.Win32.CopyData, which passed data between programs with
// WM_COPYDATA; that message does not cross processes under Mono. Here a CopyData that was given a window
// handle receives: each channel added to it is registered as a file named after a loopback port it
// listens on, under a per-user folder named after the channel. Send delivers to every receiver
// registered on the channel (dropping registrations nobody listens on any more), and DataReceived is
// raised on the thread of the window whose handle was assigned. Data travels as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace vbAccelerator.Components.Win32
{
    public delegate void DataReceivedEventHandler(object sender, DataReceivedEventArgs e);

    public class DataReceivedEventArgs : EventArgs
    {
        public DataReceivedEventArgs(string channelName, object data)
        {
            ChannelName = channelName;
            Data = data;
        }

        public string ChannelName { get; private set; }
        public object Data { get; private set; }
    }

    public class CopyData
    {
        private readonly CopyDataChannels channels;
        private IntPtr handle = IntPtr.Zero;
        private TcpListener listener;

        public CopyData()
        {
            channels = new CopyDataChannels(this);
        }

        public event DataReceivedEventHandler DataReceived;

        public CopyDataChannels Channels { get { return channels; } }

        // The window on whose thread DataReceived is raised; channels added from now on receive.
        public void AssignHandle(IntPtr windowHandle)
        {
            handle = windowHandle;
        }

        internal int Port { get { return listener == null ? 0 : ((IPEndPoint)listener.LocalEndpoint).Port; } }

        internal static string ChannelFolder(string channelName)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CopyData", channelName);
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal void Register(string channelName)
        {
            if (handle == IntPtr.Zero) return;
            if (listener == null)
            {
                listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Thread thread = new Thread(Listen);
                thread.IsBackground = true;
                thread.Start();
            }
            File.WriteAllText(Path.Combine(ChannelFolder(channelName), Port.ToString()), "");
        }

        private void Listen()
        {
            while (true)
            {
                string channelName, data;
                using (TcpClient client = listener.AcceptTcpClient())
                using (BinaryReader reader = new BinaryReader(client.GetStream()))
                {
                    try
                    {
                        channelName = reader.ReadString();
                        data = reader.ReadString();
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                }
                Control window = Control.FromHandle(handle);
                if (window == null || !channels.Contains(channelName)) continue;
                try
                {
                    window.BeginInvoke((MethodInvoker)delegate
                    {
                        DataReceivedEventHandler received = DataReceived;
                        if (received != null) received(this, new DataReceivedEventArgs(channelName, data));
                    });
                }
                catch (InvalidOperationException)
                {
                    // The window closed meanwhile.
                }
            }
        }
    }

    public class CopyDataChannels
    {
        private readonly CopyData owner;
        private readonly Dictionary<string, CopyDataChannel> channels = new Dictionary<string, CopyDataChannel>();

        internal CopyDataChannels(CopyData owner)
        {
            this.owner = owner;
        }

        public CopyDataChannel this[string channelName] { get { return channels[channelName]; } }

        public CopyDataChannel Add(string channelName)
        {
            CopyDataChannel channel = new CopyDataChannel(owner, channelName);
            channels[channelName] = channel;
            owner.Register(channelName);
            return channel;
        }

        internal bool Contains(string channelName)
        {
            return channels.ContainsKey(channelName);
        }
    }

    public class CopyDataChannel
    {
        private readonly CopyData owner;
        private readonly string name;

        internal CopyDataChannel(CopyData owner, string name)
        {
            this.owner = owner;
            this.name = name;
        }

        // Returns the number of receivers the data reached.
        public int Send(object obj)
        {
            int sent = 0;
            foreach (string file in Directory.GetFiles(CopyData.ChannelFolder(name)))
            {
                int port;
                if (!int.TryParse(Path.GetFileName(file), out port) || port == owner.Port) continue;
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        BinaryWriter writer = new BinaryWriter(client.GetStream());
                        writer.Write(name);
                        writer.Write(Convert.ToString(obj));
                        writer.Flush();
                    }
                    sent++;
                }
                catch (SocketException)
                {
                    File.Delete(file);
                }
            }
            return sent;
        }
    }
}
