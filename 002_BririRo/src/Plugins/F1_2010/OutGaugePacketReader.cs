using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BririRo.Plugins.F1_2010
{
    /// <summary>
    /// Owns a socket, a listener thread and a System.Threading.Timer. The timer runs timer_callback
    /// on a thread-pool thread, so it can overlap with Listen on listenerThread. Any field both of
    /// them touch is shared across threads.
    /// </summary>
    internal class OutGaugePacketReader
    {
        /// <summary>
        /// Readonly and set at construction, so listening on another port needs a new reader.
        /// </summary>
        private readonly int port;
        private readonly Timer timer;
        private Socket listener;
        private Thread listenerThread;
        private OutGaugePacket outGauge;
        private EndPoint remoteEP;
        private bool _Reset;
        private readonly IPAddress[] localIPs;
        public OutGaugePacketReader(int port)
        {
        }

        public bool Reset
        {
            get
            {
                return true;
            }

            private set
            {
            }
        }
        public IPAddress[] LocalIPs
        {
            get
            {
                return null;
            }
        }

        public OutGaugePacket OutGauge
        {
            get
            {
                return null;
            }
        }

        public IPAddress RemoteIP
        {
            get
            {
                return null;
            }
        }

        private void timer_callback(object state)
        {
        }

        private void Listen()
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
