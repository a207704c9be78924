/*
 * Runs a blocking UDP receive loop on a background thread and keeps the newest parsed packet in
 * OutGauge for callers to poll. The constructor starts the loop. Stop aborts the thread and closes
 * the socket, and Start works afterwards since Listen creates a new socket each time. A timer
 * looks at Reset every five seconds and, if it is set, clears it and restarts the loop after a
 * one-second pause.
 */
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Diagnostics;

namespace BririRo.Plugins.DirtRally2
{
    /// <summary>
    /// Receives UDP datagrams on a background thread and keeps only the latest parsed packet.
    /// OutGauge reads all zeros until the first one arrives.
    /// </summary>
    class OutGaugePacketReader
    {
        private Socket listener;
        private Thread listenerThread;
        private readonly IPAddress[] localIPs;
        private OutGaugePacket outGauge = new OutGaugePacket(new byte[0]);
        private int port;
        private EndPoint remoteEP;
        private System.Threading.Timer timer;

        public OutGaugePacketReader(int port)
        {
            this.port = port;
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            this.localIPs = host.AddressList;
            this.timer = new System.Threading.Timer(this.timer_callback);
            // The timer stays idle until this schedules its first callback at 5000 ms and repeats
            // it every 5000 ms after that.
            this.timer.Change(5000, 5000);

            this.Start();
        }

        private bool reset;

        private void timer_callback(object state)
        {
            if (this.Reset)
            {
                this.Reset = false;
                Debug.WriteLine("Restarting");
                this.Stop();
                Thread.Sleep(1000);
                this.Start();
            }
        }

        public bool Reset
        {
            get { return this.reset; }
            private set { this.reset = value; }
        }

        private void Listen()
        {
            // remoteEP starts as loopback. ReceiveFrom overwrites it with each datagram's sender,
            // which is what RemoteIP returns.
            this.remoteEP = new IPEndPoint(IPAddress.Parse("127.0.0.1"), this.port);
            // The socket is bound to all local IPv4 addresses on the configured port.
            EndPoint localEP = new IPEndPoint(IPAddress.Any, this.port);
            this.listener = new Socket(localEP.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            this.listener.ExclusiveAddressUse = false;
            this.listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            this.listener.Bind(localEP);
            byte[] buffer;
            while (true)
            {
                // A new zeroed array each pass means bytes beyond a short datagram read as 0
                // instead of as the previous datagram's data.
                buffer = new byte[1024];
                int bytes = this.listener.ReceiveFrom(buffer, SocketFlags.None, ref this.remoteEP);
                // The whole reference is replaced, so OutGauge callers see fields from one
                // datagram only.
                this.outGauge = new OutGaugePacket(buffer);
            }
        }

        public void Start()
        {
            this.listenerThread = new Thread(new ThreadStart(this.Listen));
            // The thread is a background thread, so the never-ending loop does not keep the
            // process running at exit.
            this.listenerThread.IsBackground = true;
            this.listenerThread.Start();
        }

        public void Stop()
        {
            this.listenerThread.Abort();
            this.listener.Close();
        }

        public IPAddress[] LocalIPs
        {
            get { return this.localIPs; }
        }

        public OutGaugePacket OutGauge
        {
            get { return this.outGauge; }
        }

        public IPAddress RemoteIP
        {
            get { return ((IPEndPoint)this.remoteEP).Address; }
        }

    }
}
