/*
 * Receives UDP telemetry datagrams on a background thread and keeps only the newest one, parsed
 * into an OutGaugePacket, for callers to poll. The constructor arms a timer and calls Start, which
 * runs Listen on a new thread that binds the port and loops on ReceiveFrom. Stop aborts that
 * thread and closes the socket. The timer callback chains Stop and Start when Reset is set.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BririRo.Plugins.Simulators.F1_2012
{
    internal class OutGaugePacketReader
    {
        private readonly int port;
        private readonly Timer timer;
        private Socket listener;
        private Thread listenerThread;
        /// <summary>
        /// Built from an empty array so callers get a zero packet, not null, before Listen stores a
        /// parsed datagram.
        /// </summary>
        private OutGaugePacket outGauge = new OutGaugePacket(new byte[0]);
        private EndPoint remoteEP;
        private bool _Reset;
        private readonly IPAddress[] localIPs;
        public OutGaugePacketReader(int port)
        {
            this.port = port;
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            this.localIPs = host.AddressList;
            this.timer = new Timer(this.timer_callback);
            // First tick after 5000 ms, then one every 5000 ms; Stop does not halt the timer.
            this.timer.Change(5000, 5000);
            this.Start();
        }

        public bool Reset
        {
            get
            {
                return this._Reset;
            }

            private set
            {
                this._Reset = value;
            }
        }
        public IPAddress[] LocalIPs
        {
            get
            {
                return this.localIPs;
            }
        }

        /// <summary>
        /// The newest packet; all zeros until the first datagram arrives.
        /// </summary>
        public OutGaugePacket OutGauge
        {
            get
            {
                return this.outGauge;
            }
        }

        public IPAddress RemoteIP
        {
            get
            {
                return ((IPEndPoint)this.remoteEP).Address;
            }
        }

        /// <summary>
        /// Clears Reset before stopping, so the next tick does not restart again. It then waits
        /// 1000 ms and starts a fresh thread that binds anew. With Reset false, a tick does
        /// nothing.
        /// </summary>
        private void timer_callback(object state)
        {
            if (this.Reset)
            {
                this.Reset = false;
                this.Stop();
                Thread.Sleep(1000);
                this.Start();
            }
        }

        private void Listen()
        {
            // A starting value only; ReceiveFrom replaces it with each sender's address.
            this.remoteEP = new IPEndPoint(IPAddress.Loopback, this.port);
            EndPoint localEP = new IPEndPoint(IPAddress.Any, this.port);
            this.listener = new Socket(localEP.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            // Shared address use lets another program listen on the same port without Bind failing.
            this.listener.ExclusiveAddressUse = false;
            this.listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            this.listener.Bind(localEP);
            while (true)
            {
                // The buffer is always 1024 bytes, so the 19-byte test in OutGaugePacket always
                // passes and bytes past a short datagram read as 0. A larger datagram makes
                // ReceiveFrom throw, which ends this loop and the thread, as closing the socket
                // does.
                byte[] buffer = new byte[1024];
                this.listener.ReceiveFrom(buffer, SocketFlags.None, ref this.remoteEP);
                this.outGauge = new OutGaugePacket(buffer);
            }
        }

        public void Start()
        {
            this.listenerThread = new Thread(new ThreadStart(this.Listen));
            this.listenerThread.IsBackground = true;
            this.listenerThread.Start();
        }

        public void Stop()
        {
            // Close also releases the port, so the next Listen can bind it again.
            this.listenerThread.Abort();
            this.listener.Close();
        }
    }
}
