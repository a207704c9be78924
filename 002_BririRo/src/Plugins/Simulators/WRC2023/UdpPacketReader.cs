using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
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
        }

        /// <summary>
        /// Starts true, and only this class can change it.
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
