using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BririRo.Plugins.Simulators.WRC_Generations
{
    /// <summary>
    /// Each game has its own reader in its own namespace, so the two plugins never share a reader
    /// type.
    /// </summary>
    internal class UdpPacketReader
    {
        private readonly int port;
        /// <summary>
        /// This is a System.Threading.Timer, so its callback runs on a thread-pool thread, not the
        /// UI thread.
        /// </summary>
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
        }

        /// <summary>
        /// Starts true. The setter is private, so only this reader can clear it.
        /// </summary>
        public bool Reset { get; private set; } = true;

        private void timer_callback(Object state)
        {
        }

        public Data Data => null;

        #region Listener stuff
        private void Listen()
        {
        }

        public void Start()
        {

        }

        public void Stop()
        {
        }
        #endregion
    }
}
