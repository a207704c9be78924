using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace BririRo.Plugins.Simulators.WRC2023
{
    /// <summary>
    /// Same shape as the Generations reader, but in this namespace Data resolves to the WRC2023
    /// Data class.
    /// </summary>
    internal class UdpPacketReader
    {
        private readonly int port;
        private readonly Timer timer;
        private Socket listener;
        private Thread listenerThread;
        private EndPoint remoteEP;
        private Data data;
        private readonly int packetHeaderSize;
        private readonly int packetSessionDatasize;
        private bool dataHasBeenReceivedAtLeastOnce = false;

        // constructor
        public UdpPacketReader(int port)
        {
            this.port = port;
            this.data = new Data();
            this.timer = new Timer(timer_callback, null, 1000, 1000);
        }

        /// <summary>
        /// Starts true, and only this class can change it. Each datagram clears it; a whole timer
        /// period (1 s) without one sets it again.
        /// </summary>
        public bool Reset { get; private set; } = true;

        private void timer_callback(Object state)
        {
            if (!dataHasBeenReceivedAtLeastOnce)
                Reset = true;
            dataHasBeenReceivedAtLeastOnce = false;
        }

        /// <summary>
        /// The newest snapshot; all zeros until the first datagram.
        /// </summary>
        public Data Data => data;

        #region Listener stuff
        private void Listen()
        {
            remoteEP = new IPEndPoint(IPAddress.Any, 0);
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                listener.Bind(new IPEndPoint(IPAddress.Any, port));
            }
            catch (SocketException)
            {
                // The port is taken: this thread ends, and not the program.
                return;
            }
            int size = Marshal.SizeOf(typeof(Data));
            byte[] message = new byte[2048];
            while (true)
            {
                int bytes = listener.ReceiveFrom(message, ref remoteEP);
                // A shorter datagram is another packet of the game's and is skipped.
                if (bytes < size)
                    continue;

                GCHandle handle = GCHandle.Alloc(message, GCHandleType.Pinned);
                Data received = new Data();
                Marshal.PtrToStructure(handle.AddrOfPinnedObject(), received);
                handle.Free();
                data = received;
                dataHasBeenReceivedAtLeastOnce = true;
                Reset = false;
            }
        }

        public void Start()
        {
            listenerThread = new Thread(Listen);
            listenerThread.IsBackground = true;
            listenerThread.Start();
        }

        public void Stop()
        {
            listenerThread.Abort();
            listener.Close();
        }
        #endregion
    }
}
